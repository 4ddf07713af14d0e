using System;

/// <summary>
/// The item forms' names and argument orders for PriceCalculator's postings (the item movement
/// form, ItemEditForm): each is the member named in its summary, or a short combination of them.
/// </summary>
internal sealed partial class PriceCalculator
{
    /// <summary>
    /// A movement from one warehouse to another: the first quantity at the first warehouse, then the
    /// second at the second (the caller gives the signs), each in its unit or in base units as its
    /// flag says (PostStock).
    /// </summary>
    public void MoveStock(string item, string fromLocation, string fromUnit, decimal fromQuantity, decimal fromCost, bool fromInUnit,
        string toLocation, string toUnit, decimal toQuantity, decimal toCost, string category, bool toInUnit, ref BatchWriter batch)
    {
        this.PostStock(item, fromLocation, fromUnit, fromQuantity, fromCost, category, fromInUnit, ref batch);
        this.PostStock(item, toLocation, toUnit, toQuantity, toCost, category, toInUnit, ref batch);
    }

    /// <summary>
    /// A transfer line reversed at average cost: the quantity (negative, as the caller passes it)
    /// goes back into the first warehouse and out of the second.
    /// </summary>
    public void sex(string lineId, string documentNo, string fromLocation, string toLocation, string item, decimal quantity, string unit, ref BatchWriter batch)
    {
        this.PostStock(item, fromLocation, unit, -quantity, 0m, string.Empty, true, ref batch);
        this.PostStock(item, toLocation, unit, quantity, 0m, string.Empty, true, ref batch);
    }

    /// <summary>A line's cost layer (PostCostLayer); a returned line brings its layer back the same way.</summary>
    public void PostCost(string lineId, string documentNo, DateTime date, string user, string category, string location, string item, decimal quantity, string unit, decimal cost, ref BatchWriter batch) { this.PostCostLayer(lineId, documentNo, date, user, category, location, item, quantity, unit, cost, ref batch); }
    public void PostReturnCost(string lineId, string documentNo, DateTime date, string user, string category, string location, string item, decimal quantity, string unit, decimal cost, ref BatchWriter batch) { this.PostCostLayer(lineId, documentNo, date, user, category, location, item, quantity, unit, cost, ref batch); }

    /// <summary>A removed line's cost layer goes (DeleteCostLayer).</summary>
    public void RemoveCost(string lineId, string documentNo, string item, ref BatchWriter batch) { this.DeleteCostLayer(lineId, documentNo, item, ref batch); }
    public void RemoveStockEntry(string lineId, string documentNo, string item, ref BatchWriter batch) { this.DeleteCostLayer(lineId, documentNo, item, ref batch); }

    /// <summary>A posting applied to the document's stock cards (ReversePosting).</summary>
    public void RemoveStock(string lineId, string documentNo, string docType, PostingFlag flag, ref BatchWriter batch) { this.ReversePosting(lineId, documentNo, docType, flag, ref batch); }

    /// <summary>Whether the document's goods can be taken back (CheckStockReversal): 0 lets it go ahead.</summary>
    public int CheckStock(string lineId, string documentNo, string docType, string party) { return this.CheckStockReversal(lineId, documentNo, docType, party); }

    /// <summary>Whether the document's cost layers can be taken back (CheckCostReversal): 0 lets it go ahead.</summary>
    public int sew(string lineId, string documentNo, string docType, string party) { return this.CheckCostReversal(lineId, documentNo, docType, party, string.Empty); }

    /// <summary>The document's stock value (GetDocumentTotal) with the sign given as a number.</summary>
    public decimal GetDocumentTotal(string documentNo, string docType, decimal sign, string item, string location, ref BatchWriter batch)
    {
        return this.GetDocumentTotal(documentNo, docType, (int)sign, item, location, ref batch);
    }

    /// <summary>The stock value of the document's lines at a warehouse (GetDocumentTotal), in the movement form's order.</summary>
    public decimal sez(string documentNo, string docType, int sign, string location, string kind, ref BatchWriter batch)
    {
        return this.GetDocumentTotal(documentNo, docType, sign, string.Empty, location, ref batch);
    }

    /// <summary>The average cost of a quantity of the item in the unit (GetAverageCost of one, times the quantity).</summary>
    public decimal sew(string item, string unit, decimal quantity, ref BatchWriter batch)
    {
        return this.GetAverageCost(item, unit, 1, ref batch) * quantity;
    }

    /// <summary>
    /// A counted line's stock card (AddStockCard): what it moved at the warehouse, at its price and
    /// cost. The posting accounts and the row key are the line's own and not part of the card.
    /// </summary>
    public void sew(string firstAccount, string secondAccount, string lineId, string documentNo, DateTime date, string docType, string location,
        string item, decimal quantity, string unit, decimal price, decimal tax, decimal extra, string rowKey, decimal cost, ref BatchWriter batch)
    {
        this.AddStockCard(lineId, documentNo, date, docType, location, item, quantity, unit, price, cost, tax, extra, ref batch);
    }

    /// <summary>A removed serial row: the serials its line took out go (RemoveStockOut).</summary>
    public void sex(string documentNo, string serial, string lineId, string docType, string kind, ref BatchWriter batch) { this.RemoveStockOut(documentNo, lineId, docType, kind, ref batch); }

    /// <summary>
    /// Whether a package item's unit may change from its old one: 1 while no stock card holds the
    /// item, else 0 (shown when asked).
    /// </summary>
    public int sex(string item, string oldUnit, bool showMessage)
    {
        return this.Allowed(item, this.Ask("SELECT count(*)::numeric FROM stock_card WHERE item_code = @p0", 0m, item), showMessage);
    }

    /// <summary>Whether an item may be set inactive: 1 while none of it is in stock, else 0 (shown when asked).</summary>
    public int sew(string item, bool showMessage)
    {
        return this.Allowed(item, this.Ask("SELECT COALESCE(sum(quantity), 0) FROM stock_on_hand WHERE item_code = @p0", 0m, item), showMessage);
    }

    private int Allowed(string item, decimal held, bool showMessage)
    {
        if (held == 0m)
        {
            return 1;
        }
        if (showMessage)
        {
            System.Windows.Forms.MessageBox.Show(item + ": " + held.ToString("n", System.Globalization.CultureInfo.CurrentCulture),
                System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        }
        return 0;
    }

    /// <summary>The item's price in the unit at the price level for the quantity (GetPrice), in the item lines form's name.</summary>
    public decimal GetRate(string item, string unit, string level, decimal quantity) { return this.GetPrice(item, unit, level, quantity); }

    /// <summary>
    /// Whether a document's line of the item may be removed: 1 while no stock card of the document
    /// holds the item, else 0 (shown when asked).
    /// </summary>
    public int CheckReceiptItem(string documentNo, string item, bool showMessage)
    {
        return this.Allowed(item, this.Ask("SELECT count(*)::numeric FROM stock_card WHERE document_no = @p0 AND item_code = @p1", 0m, documentNo, item), showMessage);
    }

    /// <summary>A rate's share of a line amount (Percent), as the sale entry form's rate rules work it out.</summary>
    public decimal CalculateRateAmount(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }

    /// <summary>A line's price for the customer in the document's currency (GetPrice), as the sale entry form re-prices it.</summary>
    public decimal ConvertPrice(string item, string customer, string unit, decimal quantity, string currency, decimal rate) { return this.GetPrice(item, customer, unit, quantity, currency, rate); }

    /// <summary>The customer's rate and its kind (GetTaxRate), for lines without a batch.</summary>
    public decimal GetCustomerRate(string customer, out string kind) { return this.GetTaxRate(customer, out kind); }

    /// <summary>The rate of an item's batch and its kind (GetSupplierRate with the batch as parent).</summary>
    public decimal GetBatchRate(string item, string batch, out string kind) { return this.GetSupplierRate(item, batch, out kind); }

    /// <summary>Whether the saved document's goods can be taken back before it is saved again (CheckStockReversal): 0 lets it go ahead.</summary>
    public int ValidateDocument(string lineId, string documentNo, string docType, string party) { return this.CheckStockReversal(lineId, documentNo, docType, party); }

    /// <summary>The document's postings taken back (ReversePosting).</summary>
    public void ReversePostings(string lineId, string documentNo, string docType, PostingFlag flag, ref BatchWriter batch) { this.ReversePosting(lineId, documentNo, docType, flag, ref batch); }

    /// <summary>The deposit the document held is released (DeletePayment).</summary>
    public void ClearAdvance(string documentNo, string docType, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }

    /// <summary>A line price's share of the document total, 0 when the total is 0.</summary>
    public decimal CalculateRatio(decimal price, decimal total)
    {
        return total == decimal.Zero ? decimal.Zero : price / total;
    }

    // ---- the sale entry form's (ItemEntryForm2) postings of a line, under the names and argument orders it calls them by

    /// <summary>A line's stock card (PostLineCost): net price, line quantity and discount, at the unit cost.</summary>
    public void PostStock(string lineId, string documentNo, DateTime date, string docType, string location, string item, decimal quantity, string unit,
        decimal netPrice, decimal lineQuantity, decimal discount, decimal unitCost, ref BatchWriter batch)
    {
        this.PostLineCost(lineId, documentNo, date, docType, location, item, quantity, unit, netPrice, lineQuantity, discount, 0m, 0m, 0m, unitCost, ref batch);
    }

    /// <summary>A changed line's stock card written again (RepostLineCost).</summary>
    public void RepostStock(string lineId, string documentNo, DateTime date, string docType, string location, string item, decimal quantity, string unit,
        decimal netPrice, decimal lineQuantity, decimal discount, decimal unitCost, ref BatchWriter batch)
    {
        this.RepostLineCost(lineId, documentNo, date, docType, location, item, quantity, unit, netPrice, lineQuantity, discount, 0m, 0m, 0m, unitCost, ref batch);
    }

    /// <summary>An item's stock at a warehouse moved by the quantity (PostStock).</summary>
    public void PostMovement(string item, string location, string unit, decimal quantity, decimal cost, string category, bool inUnit, ref BatchWriter batch) { this.PostStock(item, location, unit, quantity, cost, category, inUnit, ref batch); }

    /// <summary>A line's stock moved from its old warehouse, unit and quantity to the new ones (TransferStock).</summary>
    public void PostMovement(string item, string oldLocation, string oldUnit, decimal oldQuantity, decimal oldCost, string newLocation, string newUnit, decimal newQuantity, decimal newCost, string category, bool inUnit, ref BatchWriter batch) { this.TransferStock(item, oldLocation, oldUnit, oldQuantity, oldCost, newLocation, newUnit, newQuantity, newCost, category, inUnit, ref batch); }

    /// <summary>A line's posting taken back (ReversePosting).</summary>
    public void PostMovement(string lineId, string documentNo, string docType, PostingFlag flag, ref BatchWriter batch) { this.ReversePosting(lineId, documentNo, docType, flag, ref batch); }

    /// <summary>A line takes its quantity from the referenced receipt's layers (TakeFromLayers); the date, prices and discount do not change what it takes.</summary>
    public void PostMovement(string lineId, string documentNo, string reference, DateTime date, string docType, string location, string item, decimal quantity, string unit,
        decimal netPrice, decimal lineQuantity, decimal discount, ref BatchWriter batch)
    {
        this.TakeFromLayers(lineId, documentNo, reference, location, item, quantity, unit, ref batch);
    }

    /// <summary>A removed line gives its quantity back to the receipt's layers (GiveBackToLayers).</summary>
    public void PostMovement(string reference, string lineId, string documentNo, string location, string item, decimal quantity, string unit, decimal netPrice, decimal lineQuantity, ref BatchWriter batch)
    {
        this.GiveBackToLayers(lineId, documentNo, reference, location, item, quantity, unit, ref batch);
    }

    /// <summary>A changed line's use of the receipt's layers (ChangeLayerUse), from the old warehouse and quantity to the new.</summary>
    public void PostMovement(string lineId, string documentNo, string reference, string item, string oldLocation, decimal oldQuantity, string oldUnit, decimal oldPrice, decimal oldLineQuantity,
        string location, decimal quantity, string unit, decimal price, decimal lineQuantity, ref BatchWriter batch)
    {
        this.ChangeLayerUse(lineId, documentNo, reference, item, oldLocation, oldQuantity, oldUnit, location, quantity, unit, ref batch);
    }

    /// <summary>A coupon/serial line of the sale entry form taken in under its reference (AddStockIn).</summary>
    public void sex(string lineId, string item, string serial, string documentNo, string docType, string location, decimal price, ref BatchWriter batch) { this.AddStockIn(serial, item, lineId, documentNo, docType, location, price, ref batch); }

    /// <summary>As sex, for a line carried over from the earlier document (the reference): it is taken in under the new document (AddStockIn).</summary>
    public void sez(string lineId, string item, string serial, string reference, string documentNo, string docType, string location, decimal price, ref BatchWriter batch) { this.AddStockIn(serial, item, lineId, documentNo, docType, location, price, ref batch); }

    /// <summary>
    /// The stock value of the document's lines of the item (GetDocumentTotal), which the sale entry
    /// form journals per item; it is kept in the base currency, whatever the document's currency and rate.
    /// </summary>
    public decimal sfc(string documentNo, string currency, decimal rate, string item, string docType, ref BatchWriter batch) { return this.GetDocumentTotal(documentNo, docType, 1, item, string.Empty, ref batch); }

    /// <summary>The deposit the sale entry form takes with the document, as a payment (PostPayment).</summary>
    public void PostAdvance(string documentNo, string account, DateTime date, string docType, decimal amount, string customer, string branch, string note, ref BatchWriter batch) { this.PostPayment(documentNo, account, date, docType, amount, customer, branch, note, ref batch); }

    /// <summary>Whether the saved document is locked by later use of its goods: 2 when CheckStockReversal refuses, 0 otherwise.</summary>
    public int CheckLocked(string documentNo, string docType) { return this.CheckStockReversal(string.Empty, documentNo, docType, string.Empty) == 0 ? 0 : 2; }

    /// <summary>As CheckLocked, for one line of the document.</summary>
    public int CheckRowLocked(string documentNo, string item, string lineId, string docType) { return this.CheckStockReversal(lineId, documentNo, docType, string.Empty) == 0 ? 0 : 2; }

    /// <summary>Removes every cost layer of the document, before it is saved again.</summary>
    public void ReverseBatches(string documentNo, string docType, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM cost_layer WHERE document_no = @document", "document", documentNo);
    }

    /// <summary>A line's cost taken from the referenced receipt's layers (TakeFromLayers); the net amount and line quantity do not change what it takes.</summary>
    public void PostBatchCost(string reference, string lineId, string documentNo, string location, string item, decimal quantity, string unit, decimal netAmount, decimal lineQuantity, ref BatchWriter batch)
    {
        this.TakeFromLayers(lineId, documentNo, reference, location, item, quantity, unit, ref batch);
    }
}
