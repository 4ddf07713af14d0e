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

    public decimal CalculatePrice(string item, string customer, string unit, decimal quantity, string currency, decimal rate) { return this.GetPrice(item, customer, unit, quantity, currency, rate); }
    public decimal CalculatePrice(string item, string customer, string unit, decimal quantity, string currency, decimal rate, string level) { return this.GetPrice(item, customer, unit, quantity, currency, rate, level); }

    /// <summary>The standard price a line's net price is checked against: the price list's price at the level.</summary>
    public decimal GetStandardPrice(string item, string unit, string level, decimal rate) { return this.sey(item, unit, level, rate); }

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

    public decimal sex(string documentNo, string currency, decimal rate, string account, string kind, ref BatchWriter batch) { return this.sew(documentNo, currency, rate, account, kind, ref batch); }
    public decimal ComputeTaxAlt(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }
    public decimal CalculateCostShare(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }
    public decimal CalculateCost(decimal price, decimal units) { return this.PerBaseUnit(price, units); }
    public int GetMutationStatus(string documentNo, string item, string lineId, string docType) { return this.GetDetailState(documentNo, item, lineId, docType); }
    public int GetDocumentStatus(string documentNo, string docType) { return this.GetPostingState(documentNo, docType); }
    public int ValidatePosting(string lineId, string documentNo, string docType, string party) { return this.ValidateUsage(lineId, documentNo, false); }

    /// <summary>The item's stock over all its locations, in the given unit.</summary>
    public decimal GetOpeningStock(string item, string unit)
    {
        decimal baseQuantity = this.Ask("SELECT sum(quantity) FROM stock_on_hand WHERE item_code = @p0", 0m, item);
        return this.PerBaseUnit(baseQuantity, this.sey(item, unit));
    }

    /// <summary>The rate and kind of a voucher code (table voucher; 0 and empty for an unknown one).</summary>
    public decimal GetVoucherRate(string code, out string kind)
    {
        kind = this.Ask("SELECT kind FROM voucher WHERE code = @p0", string.Empty, code);
        return this.Ask("SELECT rate FROM voucher WHERE code = @p0", 0m, code);
    }

    /// <summary>The item's own first discount rate, at no price level (item_discount), and its kind (none).</summary>
    public decimal GetDiscountRate(string item, out string kind)
    {
        kind = string.Empty;
        return this.Ask("SELECT discount1 FROM item_discount WHERE item_code = @p0 AND price_level = ''", 0m, item);
    }

    /// <summary>A voucher taken on a document is written as its payment entry (PostPayment).</summary>
    public void PostVoucher(string documentNo, string account, DateTime date, string docType, decimal amount, string customer, string branch, string note, ref BatchWriter batch)
    {
        this.PostPayment(documentNo, account, date, docType, amount, customer, branch, note, ref batch);
    }

    public void CancelVoucher(string documentNo, string docType, string kind, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }
    public void ReverseTotals(string documentNo, string docType, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }
    public void ReverseReference(string documentNo, string docType, string kind, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }
    public void ReverseHeader(string documentNo, string docType, ref BatchWriter batch) { this.ReverseStock(documentNo, docType, ref batch); }
    public void ReverseDetail(string documentNo, string lineId, string docType, string kind, ref BatchWriter batch) { this.RemoveStockOut(documentNo, lineId, docType, kind, ref batch); }
    public void ReverseReturnLine(string documentNo, string lineId, string docType, string kind, ref BatchWriter batch) { this.RemoveStockOut(documentNo, lineId, docType, kind, ref batch); }
    public void ReverseSaleLine(string documentNo, string item, string lineId, string docType, ref BatchWriter batch) { this.DeleteStockCard(documentNo, item, lineId, docType, ref batch); }
    public void DeleteReturnLine(string lineId, string documentNo, string item, ref BatchWriter batch) { this.DeleteCostLayer(lineId, documentNo, item, ref batch); }
    public void ReleaseSerial(string serialAndLine, string documentNo, string item, ref BatchWriter batch) { this.DeleteSerialEntry(serialAndLine, documentNo, item, ref batch); }
    public void PostStatus(string lineId, string documentNo, string docType, PostingFlag flag, ref BatchWriter batch) { this.ReversePosting(lineId, documentNo, docType, flag, ref batch); }
    public void PostStockMovement(string item, string location, string unit, decimal quantity, decimal cost, string category, bool inUnit, ref BatchWriter batch) { this.PostStock(item, location, unit, quantity, cost, category, inUnit, ref batch); }

    /// <summary>A line taken back by the document's save: its stock card is marked reversed.</summary>
    public void SetPostingFlag(string lineId, string documentNo, string docType, global::PostingFlag flag, ref BatchWriter batch)
    {
        this.MarkStockCard(lineId, documentNo, docType, PostingFlag.Reverse, ref batch);
    }

    /// <summary>The line's stock card of the document goes.</summary>
    public void sff(string documentNo, string lineId, string docType, string kind, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM stock_card WHERE document_no = @document AND line_id = @line AND doc_type = @type",
            "document", documentNo, "line", lineId, "type", docType);
    }

    /// <summary>A sale line's stock card: the goods it takes out, its amount and its discounts.</summary>
    public void PostSaleLine(string lineId, string documentNo, DateTime date, string docType, string location, string item, decimal quantity, string unit,
        decimal amount, decimal lineDiscount, decimal discount, decimal netQuantity, ref BatchWriter batch)
    {
        this.AddStockCard(lineId, documentNo, date, docType, location, item, -quantity, unit, amount, 0m, 0m, lineDiscount + discount, ref batch);
    }

    public void PostSaleLineDeferred(string lineId, string documentNo, DateTime date, string docType, string location, string item, decimal quantity,
        string unit, decimal amount, decimal lineDiscount, decimal discount, ref BatchWriter batch)
    {
        this.PostSaleLine(lineId, documentNo, date, docType, location, item, quantity, unit, amount, lineDiscount, discount, quantity, ref batch);
    }

    /// <summary>A changed sale line's stock card, written again.</summary>
    public void UpdateSaleLine(string lineId, string documentNo, DateTime date, string docType, string location, string item, decimal quantity, string unit,
        decimal amount, decimal lineDiscount, decimal discount, decimal netQuantity, ref BatchWriter batch)
    {
        this.UpdateStockCard(lineId, documentNo, date, docType, location, item, -quantity, unit, amount, 0m, 0m, lineDiscount + discount, ref batch);
    }

    /// <summary>A return line's stock card: the goods it brings back.</summary>
    public void PostReturnLine(string lineId, string documentNo, DateTime date, string docType, string user, string location, string item, decimal quantity,
        string unit, decimal netQuantity, ref BatchWriter batch)
    {
        this.AddStockCard(lineId, documentNo, date, docType, location, item, quantity, unit, 0m, 0m, 0m, 0m, ref batch);
    }

    /// <summary>A return line's goods come back into the location's stock.</summary>
    public void QueueReturnLine(string lineId, string documentNo, string location, string user, string item, decimal quantity, string place, ref BatchWriter batch)
    {
        this.PostStock(item, location, string.Empty, quantity, 0m, place, false, ref batch);
    }

    /// <summary>A changed return line: its old goods leave the old location again and the new ones come into the new.</summary>
    public void QueueReturnChange(string lineId, string documentNo, string item, string user, string oldLocation, decimal oldQuantity, string oldPlace,
        decimal oldBaseQuantity, string newLocation, decimal newQuantity, string newPlace, ref BatchWriter batch)
    {
        this.PostStock(item, oldLocation, string.Empty, -oldQuantity, 0m, oldPlace, false, ref batch);
        this.PostStock(item, newLocation, string.Empty, newQuantity, 0m, newPlace, false, ref batch);
    }

    /// <summary>A removed return line's goods leave the location again.</summary>
    public void QueueReturnReversal(string lineId, string documentNo, string location, string item, decimal quantity, string place, decimal baseQuantity, ref BatchWriter batch)
    {
        this.PostStock(item, location, string.Empty, -quantity, 0m, place, false, ref batch);
    }

    /// <summary>A changed sale line: its old goods come back to the old location and the new ones go out of the new.</summary>
    public void QueueSaleChange(string lineId, string documentNo, string item, string oldLocation, decimal oldQuantity, string oldPlace, decimal oldAmount,
        decimal oldDiscount, string newLocation, decimal newQuantity, string newPlace, decimal newAmount, decimal newDiscount, ref BatchWriter batch)
    {
        this.PostStock(item, oldLocation, string.Empty, oldQuantity, 0m, oldPlace, false, ref batch);
        this.PostStock(item, newLocation, string.Empty, -newQuantity, 0m, newPlace, false, ref batch);
    }

    /// <summary>A removed sale line's goods come back to the location (in its unit).</summary>
    public void QueueSaleReversal(string lineId, string documentNo, string location, string item, decimal quantity, string unit, decimal amount,
        decimal discount, ref BatchWriter batch)
    {
        this.PostStock(item, location, unit, quantity, 0m, string.Empty, true, ref batch);
    }

    /// <summary>A purchase line's cost layer under periodic stock (PostCostLayer).</summary>
    public void PostTransfer(string lineId, string documentNo, string location, string item, decimal quantity, string unit, decimal batchQuantity, ref BatchWriter batch)
    {
        this.PostCostLayer(lineId, documentNo, this.GetServerTime(), string.Empty, string.Empty, location, item, quantity, unit, 0m, ref batch);
    }

    /// <summary>A voided document's goods come back to the location at their unit cost.</summary>
    public void PostAverageStock(string location, string documentNo, string batchNumber, string item, decimal quantity, string series, decimal totalCost,
        decimal unitCost, ref BatchWriter batch)
    {
        this.PostStock(item, location, string.Empty, quantity, unitCost, string.Empty, false, ref batch);
    }
}
