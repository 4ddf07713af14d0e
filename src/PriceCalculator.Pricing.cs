using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// The pricing form's postings and look-ups (PricingForm): a line's price for the document's price
/// level and exchange rate, the document's tax code, a party's deposit (its fund balance) and what a
/// document takes of it, the stock cards and stock of its lines under batch costing, the removal of
/// a voided document's postings, and the open items a document's batch key holds.
/// </summary>
internal sealed partial class PriceCalculator
{
    // ---------------------------------------------------------------- prices and taxes

    /// <summary>
    /// A line's price: the item's price per unit at the document's price level for the quantity,
    /// in the document's currency (divided by its exchange rate; a rate of 0 or 1 leaves it).
    /// The customer does not change the price list's price.
    /// </summary>
    public decimal GetPrice(string item, string customer, string unit, decimal quantity, string level, decimal rate)
    {
        decimal price = this.GetPrice(item, unit, level, quantity);
        return rate > 0m && rate != 1m ? price / rate : price;
    }

    /// <summary>The same price at the line's own price level (<paramref name="lineLevel"/>) instead of the document's.</summary>
    public decimal GetPrice(string item, string customer, string unit, decimal quantity, string level, decimal rate, string lineLevel)
    {
        return this.GetPrice(item, customer, unit, quantity, lineLevel, rate);
    }

    public decimal CalculatePrice(string item, string customer, string unit, decimal quantity, string level, decimal rate) { return this.GetPrice(item, customer, unit, quantity, level, rate); }
    public decimal CalculatePrice(string item, string customer, string unit, decimal quantity, string level, decimal rate, string lineLevel) { return this.GetPrice(item, customer, unit, quantity, level, rate, lineLevel); }
    public decimal sew(string item, string customer, string unit, decimal quantity, string level, decimal rate) { return this.GetPrice(item, customer, unit, quantity, level, rate); }
    public decimal sew(string item, string customer, string unit, decimal quantity, string level, decimal rate, string lineLevel) { return this.GetPrice(item, customer, unit, quantity, level, rate, lineLevel); }

    /// <summary>The standard price a line's net price is checked against: the price list's price at the level.</summary>
    public decimal GetStandardPrice(string item, string unit, string level, decimal rate) { return this.sey(item, unit, level, rate); }

    /// <summary>A discount amount of a line: the percentage of its gross.</summary>
    public decimal CalculateDiscount(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }

    /// <summary>The units of one line unit, with the given fallback for a unit the item does not have.</summary>
    public decimal GetUnitFactor(string item, string unit, decimal fallback)
    {
        return this.Ask("SELECT factor FROM item_unit WHERE item_code = @p0 AND unit = @p1", fallback, item, unit);
    }

    /// <summary>The rate of a tax code (table tax_rate; 0 for an unknown code), and the code itself.</summary>
    public decimal GetDocumentTaxRate(string taxCode, out string code)
    {
        code = taxCode ?? string.Empty;
        return this.Ask("SELECT rate FROM tax_rate WHERE code = @p0", 0m, code);
    }

    /// <summary>The item's first price level (price_level); empty when it has none.</summary>
    public string appk(string item)
    {
        return this.Ask("SELECT min(level_code) FROM price_level WHERE item_code = @p0", string.Empty, item);
    }

    /// <summary>The item's name, category, type and base unit (empty for an unknown item).</summary>
    public void GetItemInfo(string item, string unit, out string name, out string category, out string type, out string baseUnit)
    {
        name = this.Ask("SELECT name FROM item WHERE code = @p0", string.Empty, item);
        category = this.Ask("SELECT category FROM item WHERE code = @p0", string.Empty, item);
        type = this.Ask("SELECT item_type FROM item WHERE code = @p0", string.Empty, item);
        baseUnit = this.GetBaseUnit(item);
    }

    /// <summary>
    /// A discount of a kind that a document's payments carry: what its payments of that kind to the
    /// account come to, in the home currency (times the document's rate; 0 or 1 leaves it).
    /// Nothing is queued; the caller posts the amount.
    /// </summary>
    public decimal sew(string documentNo, string currency, decimal rate, string account, string kind, ref BatchWriter batch)
    {
        decimal amount = this.Ask("SELECT sum(amount) FROM payment WHERE document_no = @p0 AND account = @p1 AND doc_type = @p2", 0m,
            documentNo, account, kind);
        return rate > 0m ? amount * rate : amount;
    }

    /// <summary>
    /// What the customer has outstanding with this document: his payments and credit entries up to
    /// the document's date and the document's amount. A document without lines adds nothing.
    /// </summary>
    public decimal GetDueDate(DateTime date, string customer, decimal amount, ArrayList lines)
    {
        decimal open = this.Ask("SELECT sum(amount) FROM payment WHERE customer_code = @p0 AND entry_date <= @p1", 0m, customer, date);
        return lines == null || lines.Count == 0 ? open : open + amount;
    }

    // ---------------------------------------------------------------- a party's deposit

    /// <summary>The party's deposit: the balance of its fund.</summary>
    public decimal GetCurrencyOffset(string party)
    {
        return this.Ask("SELECT amount FROM fund_balance WHERE fund_code = @p0", 0m, party);
    }

    /// <summary>What is left of the party's deposit after <paramref name="amount"/> is taken; below 0 when it does not reach.</summary>
    public decimal GetAvailableDeposit(string party, decimal amount)
    {
        return this.GetCurrencyOffset(party) - amount;
    }

    /// <summary>Whether the deposit a document uses goes beyond what the document comes to without it.</summary>
    public bool ExceedsDeposit(string party, decimal documentAmount, decimal deposit)
    {
        return deposit > documentAmount;
    }

    /// <summary>A document takes <paramref name="amount"/> of the party's deposit (a negative amount gives it back).</summary>
    public void PostDeposit(string party, decimal amount, ref BatchWriter batch)
    {
        this.UpdateFund(party, -amount, ref batch);
    }

    /// <summary>An account's balance moves by the amount (negative to take it off).</summary>
    public void AdjustBalance(string account, decimal amount, ref BatchWriter batch)
    {
        this.UpdateFund(account, amount, ref batch);
    }

    // ---------------------------------------------------------------- what a document takes of its order lines

    /// <summary>
    /// The quantity that a document's line takes of the order line it comes from goes from
    /// <paramref name="oldQuantity"/> to <paramref name="newQuantity"/> (TakeFromOrder).
    /// </summary>
    public void PostOrderQuantity(string orderLine, string party, string item, decimal ordered, decimal oldQuantity, decimal newQuantity, ref BatchWriter batch)
    {
        this.TakeFromOrder(orderLine, party, item, ordered, oldQuantity, newQuantity, ref batch);
    }

    // ---------------------------------------------------------------- stock cards and stock of the lines

    /// <summary>A serial item's line takes goods out of the location: its stock card, at its cost.</summary>
    public void PostItemMovement(string lineId, string documentNo, DateTime date, string docType, string warehouse, string location,
        string item, decimal quantity, string unit, decimal cost, ref BatchWriter batch)
    {
        this.AddStockCard(lineId, documentNo, date, docType, location, item, -quantity, unit, cost, cost, 0m, 0m, ref batch);
    }

    /// <summary>A removed line's stock card goes.</summary>
    public void DeleteItemMovement(string lineId, string documentNo, string item, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM stock_card WHERE line_id = @line AND document_no = @document AND item_code = @item",
            "line", lineId, "document", documentNo, "item", item);
    }

    public void ReverseMovement(string lineId, string documentNo, string item, ref BatchWriter batch) { this.DeleteItemMovement(lineId, documentNo, item, ref batch); }

    /// <summary>Under batch costing a line takes its goods out of the location (PostAverageCost).</summary>
    public void PostBatchStock(string lineId, string documentNo, string location, string warehouse, string item, decimal quantity, string unit, ref BatchWriter batch)
    {
        this.PostAverageCost(lineId, documentNo, location, warehouse, item, quantity, unit, ref batch);
    }

    /// <summary>Under batch costing a removed line gives its goods back to the location.</summary>
    public void ReverseBatchStock(string lineId, string documentNo, string location, string item, decimal quantity, string unit, decimal batchQuantity, ref BatchWriter batch)
    {
        this.ReverseAverageCost(lineId, documentNo, location, item, quantity, unit, 0m, ref batch);
    }

    /// <summary>Under batch costing a changed line gives its old goods back and takes its new ones out.</summary>
    public void AdjustBatchStock(string lineId, string documentNo, string item, string warehouse, string oldLocation, decimal oldQuantity, string oldUnit,
        decimal oldBatchQuantity, string newLocation, decimal newQuantity, string newUnit, ref BatchWriter batch)
    {
        this.ReverseBatchStock(lineId, documentNo, oldLocation, item, oldQuantity, oldUnit, oldBatchQuantity, ref batch);
        this.PostBatchStock(lineId, documentNo, newLocation, warehouse, item, newQuantity, newUnit, ref batch);
    }

    /// <summary>A voided line's goods come back to its location (in base units).</summary>
    public void ReverseStock(string lineId, string location, string item, decimal price, decimal quantity, decimal cost, ref BatchWriter batch)
    {
        this.PostStock(item, location, string.Empty, quantity, cost, string.Empty, false, ref batch);
    }

    /// <summary>A voided purchase line's goods leave the location again.</summary>
    public void ReverseCost(string item, string location, string unit, decimal quantity, decimal cost, string category, bool inUnit, ref BatchWriter batch)
    {
        this.PostStock(item, location, unit, -quantity, cost, category, inUnit, ref batch);
    }

    /// <summary>A voided purchase line's cost layer goes (periodic stock).</summary>
    public void ReverseTransfer(string lineId, string documentNo, string location, string item, decimal quantity, string unit, decimal batchQuantity, ref BatchWriter batch)
    {
        this.DeleteCostLayer(lineId, documentNo, item, ref batch);
    }

    /// <summary>
    /// Whether a document's goods (or one line's, when <paramref name="lineId"/> is given) have
    /// been used by later documents: 1 (shown when asked) when some of its cost layers are used, 0
    /// when it may go.
    /// </summary>
    public int ValidateUsage(string lineId, string documentNo, bool showMessage)
    {
        int used = this.Ask("SELECT count(*)::int FROM cost_layer WHERE document_no = @p0 AND (@p1 = '' OR line_id = @p1) AND remaining < quantity",
            0, documentNo, lineId ?? string.Empty);
        if (used == 0)
        {
            return 0;
        }
        if (showMessage)
        {
            MessageBox.Show(documentNo + " " + lineId, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        return 1;
    }

    // ---------------------------------------------------------------- a voided document's postings

    /// <summary>The document's journal lines at the branch go.</summary>
    public void RemoveJournal(string documentNo, string branch, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM journal WHERE document_no = @document AND branch = @branch", "document", documentNo, "branch", branch);
    }

    /// <summary>The document's payment entries of its type go (DeletePayment); the kind does not narrow them.</summary>
    public void RemoveLedger(string documentNo, string docType, string kind, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }

    public void RemoveLinked(string documentNo, string docType, string kind, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }

    public void DeletePayment(string documentNo, string docType, string kind, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }

    /// <summary>All the document's stock cards go.</summary>
    public void RemoveEntries(string documentNo, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM stock_card WHERE document_no = @document", "document", documentNo);
    }

    /// <summary>The open items held under a document's batch key are free again (at once).</summary>
    public void ReleaseBatch(string batchKey)
    {
        if (string.IsNullOrEmpty(batchKey))
        {
            return;
        }
        this.database.Use(db =>
        {
            using (Npgsql.NpgsqlCommand command = new Npgsql.NpgsqlCommand("UPDATE open_item SET taken_by = NULL WHERE taken_by = @key", db))
            {
                command.Parameters.AddWithValue("key", batchKey);
                return command.ExecuteNonQuery();
            }
        });
    }

    public void CancelBatch(string batchKey) { this.ReleaseBatch(batchKey); }
}
