using System;

/// <summary>
/// The sale's postings (EntryEditForm5) in the shapes its pieces call them: a sale takes its lines'
/// stock out (the caller gives a removed or reversed line with the quantity negated), writes each
/// line's stock card, takes FIFO lines from the cost layers, moves the serials the lines took out,
/// and keeps the deposit as a payment; with the checks and conversions the form asks for.
/// </summary>
internal sealed partial class PriceCalculator
{
    // ---------------------------------------------------------------- stock

    /// <summary>A sale line's stock out of the location (a negative quantity gives it back).</summary>
    public void Post(string item, string location, string unit, decimal quantity, decimal cost, string category, bool inUnit, ref BatchWriter batch)
    {
        this.PostStock(item, location, unit, -quantity, cost, category, inUnit, ref batch);
    }

    public void PostWarehouseMovement(string item, string location, string unit, decimal quantity, decimal cost, string category, bool inUnit, ref BatchWriter batch) { this.Post(item, location, unit, quantity, cost, category, inUnit, ref batch); }

    /// <summary>A changed sale line: the old quantity (given negated) comes back at the old location, the new one goes out at the new location.</summary>
    public void Post(string item, string oldLocation, string oldUnit, decimal oldQuantity, decimal oldCost, string newLocation, string newUnit, decimal newQuantity, decimal newCost, string category, bool inUnit, ref BatchWriter batch)
    {
        this.Post(item, oldLocation, oldUnit, oldQuantity, oldCost, category, inUnit, ref batch);
        this.Post(item, newLocation, newUnit, newQuantity, newCost, category, inUnit, ref batch);
    }

    /// <summary>
    /// The consigned stock of the line's parent (the supplier the item is held for): the sale takes
    /// the quantity out of the parent's holding (kept as a location of that code); nothing when the
    /// line has no parent.
    /// </summary>
    public void Post(string parent, string project, string item, decimal quantity, string unit, decimal cost, ref BatchWriter batch)
    {
        if (!string.IsNullOrEmpty(parent))
        {
            this.PostStock(item, parent, unit, -quantity, cost, project, false, ref batch);
        }
    }

    public void PostStockMovement(string parent, string project, string item, decimal quantity, string unit, decimal cost, ref BatchWriter batch) { this.Post(parent, project, item, quantity, unit, cost, ref batch); }

    // ---------------------------------------------------------------- the lines' stock cards

    /// <summary>A sale line's stock card: the quantity out of the location at its cost (average costing).</summary>
    public void Post(string lineId, string documentNo, string parent, string docType, string category, string location, string item, decimal quantity, string unit, decimal cost, ref BatchWriter batch)
    {
        this.UpdateStockCard(lineId, documentNo, this.GetServerTime(), docType, location, item, -quantity, unit, 0m, cost, 0m, 0m, ref batch);
    }

    /// <summary>Removes the stock card of a line taken off the sale.</summary>
    public void Post(string lineId, string documentNo, string parent, string item, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM stock_card WHERE line_id = @line AND document_no = @document AND item_code = @item",
            "line", lineId, "document", documentNo, "item", item);
    }

    public void PostItemLink(string lineId, string documentNo, string parent, string item, ref BatchWriter batch) { this.Post(lineId, documentNo, parent, item, ref batch); }

    /// <summary>
    /// A FIFO sale line: the quantity is taken from the oldest cost layers (of the batch when the
    /// line names one) and the line's stock card is written at its net price and cost.
    /// </summary>
    public void Post(string lineId, string documentNo, string batchNo, DateTime date, string docType, string location, string item, decimal quantity, string unit,
        decimal netPrice, decimal rate, decimal cost, ref BatchWriter batch)
    {
        this.TakeFromLayers(lineId, documentNo, batchNo, location, item, quantity, unit, ref batch);
        this.UpdateStockCard(lineId, documentNo, date, docType, location, item, -quantity, unit, netPrice, cost, rate, 0m, ref batch);
    }

    /// <summary>A FIFO line taken off the sale: what it took goes back to its cost layers, and its stock card goes.</summary>
    public void Post(string batchNo, string lineId, string documentNo, string location, string item, decimal quantity, string unit, decimal netPrice, decimal rate, ref BatchWriter batch)
    {
        this.GiveBackToLayers(lineId, documentNo, batchNo, location, item, quantity, unit, ref batch);
        this.Post(lineId, documentNo, batchNo, item, ref batch);
    }

    public void PostCost(string batchNo, string lineId, string documentNo, string location, string item, decimal quantity, string unit, decimal netPrice, decimal rate, ref BatchWriter batch) { this.Post(batchNo, lineId, documentNo, location, item, quantity, unit, netPrice, rate, ref batch); }

    /// <summary>A changed FIFO line: the old quantity goes back to the layers, the new one is taken again, and the stock card follows.</summary>
    public void Post(string lineId, string documentNo, string batchNo, string item, string oldLocation, decimal oldQuantity, string oldUnit, decimal oldNetPrice,
        decimal oldRate, string location, decimal quantity, string unit, decimal netPrice, decimal rate, ref BatchWriter batch)
    {
        this.GiveBackToLayers(lineId, documentNo, batchNo, oldLocation, item, oldQuantity, oldUnit, ref batch);
        this.Post(lineId, documentNo, batchNo, this.GetServerTime(), string.Empty, location, item, quantity, unit, netPrice, rate, 0m, ref batch);
    }

    // ---------------------------------------------------------------- serials and the deposit

    /// <summary>A serial the sale line takes out of the warehouse (linked rows of the line).</summary>
    public void sex(string serial, string item, string lineId, string parent, string documentNo, string docType, string location, decimal price, ref BatchWriter batch)
    {
        this.AddStockOut(serial, item, lineId, parent, location, documentNo, docType, string.Empty, ref batch);
    }

    /// <summary>Before a serial is taken out again (a repost), its earlier movement on this sale goes.</summary>
    public void sew(string lineId, string documentNo, string parent, string docType, string location, string item, string serial, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM serial_entry WHERE serial_no = @serial AND document_no = @document AND line_id = @line AND direction = 'out'",
            "serial", serial, "document", documentNo, "line", lineId);
    }

    /// <summary>Removes every serial movement of a sale line (before the document's lines are posted anew).</summary>
    public void sew(string lineId, string documentNo, string parent, string item, ref BatchWriter batch)
    {
        this.RemoveStockOut(documentNo, lineId, string.Empty, string.Empty, ref batch);
    }

    /// <summary>The deposit taken on the sale, kept as the customer's payment on the deposit account.</summary>
    public void Post(string documentNo, string account, DateTime date, string docType, decimal amount, string customer, string branch, string note, ref BatchWriter batch)
    {
        this.PostPayment(documentNo, account, date, docType, amount, customer, branch, note, ref batch);
    }

    public void Remove(string documentNo, string docType, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }

    public void ReverseJournal(string documentNo, string docType, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }

    // ---------------------------------------------------------------- checks, prices and rates

    public int CheckDocumentStatus(string documentNo, string docType) { return this.GetPostingState(documentNo, docType); }

    public int CheckItemStatus(string documentNo, string item, string lineId, string docType) { return this.GetDetailState(documentNo, item, lineId, docType); }

    public decimal ConvertAmount(decimal amount, decimal rate, string kind) { return this.ComputeTax(amount, rate, kind); }

    public decimal CalculateDiscount(decimal amount, decimal rate, string kind) { return this.GetDiscount(amount, rate, kind); }

    public decimal GetItemRate(string item, out string note) { return this.GetTaxRate(item, out note); }

    /// <summary>The tax rate of the line's parent (the supplier it is held for) when the parent has one, else the item's.</summary>
    public decimal GetSupplierRate(string item, string parent, out string note)
    {
        decimal rate = this.GetTaxRate(parent, out note);
        return rate > 0m ? rate : this.GetTaxRate(item, out note);
    }

    /// <summary>The price in another unit of what costs <paramref name="baseCost"/> in <paramref name="baseUnit"/>.</summary>
    public decimal sex(string item, string baseUnit, string unit, decimal baseCost)
    {
        decimal baseFactor = this.GetConversion(item, baseUnit, 1);
        return baseFactor == 0m ? baseCost : baseCost / baseFactor * this.GetConversion(item, unit, 1);
    }

    /// <summary>
    /// What the sale's lines of a product family come to (PostDistribution's "VD" and "CE" shares):
    /// the sale's stock cards of items under the family's code, at their price, in the currency at the rate.
    /// </summary>
    public decimal sfb(string documentNo, string currency, decimal rate, string family, string entryType, ref BatchWriter batch)
    {
        decimal value = this.Ask("SELECT COALESCE(sum(-quantity * price), 0) FROM stock_card WHERE document_no = @p0 AND item_code LIKE @p1",
            0m, documentNo, (family ?? string.Empty) + "%");
        return rate > 0m ? value / rate : value;
    }

    // ---------------------------------------------------------------- the sales invoice (EntryEditForm4)

    public decimal GetItemTax(string item, out string note) { return this.GetTaxRate(item, out note); }

    /// <summary>The tax rate kept for the party's code (item_tax), with its note.</summary>
    public decimal GetPartyTax(string party, out string note) { return this.GetTaxRate(party, out note); }
}
