using System;
using System.Windows.Forms;

/// <summary>
/// The allocation form's postings under the names it calls them by: a document's advance payment,
/// the tax of a code, and goods going out FIFO: a line takes its quantity from the item's oldest
/// cost layers at the location (of the batch's receipt, when the line names one), and what it took
/// is kept (table cost_use) so that a changed or removed line gives back exactly that.
/// </summary>
internal sealed partial class PriceCalculator
{


    public decimal GetTaxRate(string code, out string note) { return this.sew(code, out note); }
    public decimal ComputeTax(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }
    public decimal GetUnitFactor(string item, string unit, int fallback) { return this.GetConversion(item, unit, fallback); }

    /// <summary>
    /// A line takes <paramref name="quantity"/> of <paramref name="unit"/> out of the location:
    /// the stock goes down, and the quantity in base units is taken from the oldest cost layers
    /// that still hold some (only the batch's receipt when <paramref name="reference"/> names one).
    /// </summary>
    public void TakeFromLayers(string lineId, string documentNo, string reference, string location, string item, decimal quantity, string unit, ref BatchWriter batch)
    {
        this.PostStock(item, location, unit, -quantity, 0m, string.Empty, true, ref batch);
        Queue(batch, "WITH layer AS (SELECT line_id, document_no, remaining, COALESCE(sum(remaining) OVER (ORDER BY entry_date, document_no, line_id "
            + "ROWS BETWEEN UNBOUNDED PRECEDING AND 1 PRECEDING), 0) AS before FROM cost_layer WHERE item_code = @item AND location = @location "
            + "AND remaining > 0 AND (@reference = '' OR document_no = @reference)), "
            + "taken AS (INSERT INTO cost_use (line_id, document_no, layer_line, layer_document, quantity) "
            + "SELECT @line, @document, line_id, document_no, LEAST(remaining, @quantity - before) FROM layer WHERE before < @quantity "
            + "RETURNING layer_line, layer_document, quantity) "
            + "UPDATE cost_layer c SET remaining = c.remaining - t.quantity FROM taken t WHERE c.line_id = t.layer_line AND c.document_no = t.layer_document",
            "item", item, "location", location, "reference", reference ?? string.Empty, "line", lineId, "document", documentNo,
            "quantity", this.ConvertQuantity(item, unit, quantity));
    }

    /// <summary>
    /// A line that took goods out FIFO is removed: its quantity comes back into the location's stock
    /// and what it took of the cost layers goes back to them.
    /// </summary>
    public void GiveBackToLayers(string lineId, string documentNo, string reference, string location, string item, decimal quantity, string unit, ref BatchWriter batch)
    {
        this.PostStock(item, location, unit, quantity, 0m, string.Empty, true, ref batch);
        Queue(batch, "WITH given AS (DELETE FROM cost_use WHERE line_id = @line AND document_no = @document RETURNING layer_line, layer_document, quantity), "
            + "total AS (SELECT layer_line, layer_document, sum(quantity) AS quantity FROM given GROUP BY layer_line, layer_document) "
            + "UPDATE cost_layer c SET remaining = c.remaining + t.quantity FROM total t WHERE c.line_id = t.layer_line AND c.document_no = t.layer_document",
            "line", lineId, "document", documentNo);
    }

    /// <summary>A FIFO line changed: it gives back what it took and takes its new quantity.</summary>
    public void ChangeLayerUse(string lineId, string documentNo, string reference, string item, string oldLocation, decimal oldQuantity, string oldUnit,
        string location, decimal quantity, string unit, ref BatchWriter batch)
    {
        this.GiveBackToLayers(lineId, documentNo, reference, oldLocation, item, oldQuantity, oldUnit, ref batch);
        this.TakeFromLayers(lineId, documentNo, reference, location, item, quantity, unit, ref batch);
    }

    // ---------------------------------------------------------------- the sale voucher's names (CostingForm)

    /// <summary>A line's price for the customer in the currency at the rate (the price level given, or the default one).</summary>
    public decimal GetPrice(string item, string customer, string unit, decimal quantity, string currency, decimal rate) { return this.Calculate(item, customer, unit, quantity, currency, rate); }
    public decimal GetPrice(string item, string customer, string unit, decimal quantity, string currency, decimal rate, string level) { return this.Calculate(item, customer, unit, quantity, currency, rate, level); }

    public decimal GetConversionFactor(string item, string unit, decimal quantity) { return this.ConvertQuantity(item, unit, quantity); }
    public decimal CalculateCommission(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }
    public decimal CalculateDeduction(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }
    public decimal CalculateTaxAmount(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }
    public decimal GetItemCommission(string item, out string note) { return this.sew(item, out note); }
    public decimal GetCommissionByCode(string code, out string note) { return this.sew(code, out note); }
    public decimal GetDefaultDiscount(string code, out string note) { return this.sew(code, out note); }

    public bool CheckQuantity(string item, decimal quantity, string unit, string location, string category, DataHelper.EditMode mode, decimal lineBaseQuantity) { return this.CheckStock(item, quantity, unit, location, category, mode, lineBaseQuantity); }

    /// <summary>The price level the item is priced at by default (the first of its price list); empty when it has none.</summary>
    public string appk(string item)
    {
        return this.Ask("SELECT min(price_level) FROM item_price WHERE item_code = @p0", string.Empty, item);
    }

    /// <summary>
    /// Whether the goods of a document (of one of its lines, when a line is given) are still its own:
    /// 0 when no later document has used a cost layer it brought in, else 1, with the item shown
    /// when <paramref name="showMessage"/>.
    /// </summary>
    public int CheckBalance(string lineId, string documentNo, bool showMessage)
    {
        string usedItem = this.Ask("SELECT min(item_code) FROM cost_layer WHERE document_no = @p0 AND (@p1 = '' OR line_id = @p1) AND remaining < quantity",
            string.Empty, documentNo, lineId ?? string.Empty);
        if (usedItem.Length == 0)
        {
            return 0;
        }
        if (showMessage)
        {
            MessageBox.Show(documentNo + ": " + usedItem, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        return 1;
    }

    /// <summary>What a partner's entries come to (payments, credit and approved balance adjustments).</summary>
    public decimal GetBalance(string partner)
    {
        return this.Ask("SELECT sum(amount) FROM payment WHERE customer_code = @p0", 0m, partner);
    }

    /// <summary>
    /// The hold a voucher kept is over: the balance adjustments recorded with its reason (filed under
    /// the partner's own code, AdjustmentRecord) are removed. An empty reason removes nothing.
    /// </summary>
    public void ClearHold(string reason)
    {
        if (string.IsNullOrEmpty(reason))
        {
            return;
        }
        BatchWriter batch = new BatchWriter();
        Queue(batch, "DELETE FROM payment WHERE note = @note AND document_no = customer_code", "note", reason);
        string error;
        batch.Commit(out error);
    }

    /// <summary>Removes a document's payments of one kind (the note they were written with).</summary>
    public void DeletePayment(string documentNo, string docType, string note, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM payment WHERE document_no = @document AND doc_type = @type AND note = @note",
            "document", documentNo, "type", docType, "note", note);
    }
    public void AppendLinkCommands(string documentNo, string docType, string note, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, note, ref batch); }
    public void DeletePayments(string documentNo, string docType, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }
    public void AppendStockCommands(string documentNo, string docType, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }

    /// <summary>Removes every payment and credit entry filed under the document, of any kind.</summary>
    public void AppendPostCommands(string documentNo, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM payment WHERE document_no = @document", "document", documentNo);
    }

    /// <summary>What the document's entries of one kind come to, at the currency's rate; the account is the one they are posted to.</summary>
    public decimal Post(string documentNo, string currency, decimal rate, string account, string kind, ref BatchWriter batch)
    {
        return this.Ask("SELECT sum(amount) FROM payment WHERE document_no = @p0 AND doc_type = @p1", 0m, documentNo, kind) * (rate == 0m ? 1m : rate);
    }

    public void Post(string serial, string lineId, string documentNo, DateTime date, string user, string location, string item, decimal price, ref BatchWriter batch) { this.PostSerialEntry(serial, lineId, documentNo, date, user, location, item, price, ref batch); }
    public void Post(string serial, string item, string lineId, string reference, string location, string documentNo, string docType, string kind, ref BatchWriter batch) { this.AddStockOut(serial, item, lineId, reference, location, documentNo, docType, kind, ref batch); }
    public void ReleaseItem(string serialAndLine, string documentNo, string item, ref BatchWriter batch) { this.DeleteSerialEntry(serialAndLine, documentNo, item, ref batch); }
    public void UpdateStatus(string documentNo, string docType, string kind, ref BatchWriter batch) { this.DeleteStockCard(documentNo, docType, kind, ref batch); }
    public void AppendStatusCommands(string documentNo, string docType, string kind, ref BatchWriter batch) { this.DeleteStockCard(documentNo, docType, kind, ref batch); }
    public void AppendEventCommands(string lineId, string documentNo, string item, ref BatchWriter batch) { this.DeleteCostLayer(lineId, documentNo, item, ref batch); }
    public void DeleteStock(string lineId, string documentNo, string item, ref BatchWriter batch) { this.DeleteCostLayer(lineId, documentNo, item, ref batch); }
    public void AppendCommissionCommands(string item, string location, string unit, decimal quantity, decimal cost, string category, bool inUnit, ref BatchWriter batch) { this.PostStock(item, location, unit, quantity, cost, category, inUnit, ref batch); }
    public void TransferStock(string item, string oldLocation, string oldUnit, decimal oldQuantity, decimal oldCost, string newLocation, string newUnit, decimal newQuantity, decimal newCost, string category, bool inUnit, ref BatchWriter batch) { this.AdjustStock(item, oldLocation, oldUnit, oldQuantity, oldCost, newLocation, newUnit, newQuantity, newCost, category, inUnit, ref batch); }
    public void PostInventoryMovement(string lineId, string documentNo, DateTime date, string user, string category, string location, string item, decimal quantity, string unit, decimal cost, ref BatchWriter batch) { this.PostCostLayer(lineId, documentNo, date, user, category, location, item, quantity, unit, cost, ref batch); }
    public void PostFifoStock(string lineId, string documentNo, string location, string category, string item, decimal quantity, string unit, ref BatchWriter batch) { this.PostAverageCost(lineId, documentNo, location, category, item, quantity, unit, ref batch); }
    public void ReverseFifoStock(string lineId, string documentNo, string location, string item, decimal quantity, string unit, decimal price, ref BatchWriter batch) { this.ReverseAverageCost(lineId, documentNo, location, item, quantity, unit, price, ref batch); }
    public void AppendCommissionEntry(string lineId, string documentNo, string location, string item, decimal quantity, string unit, decimal price, ref BatchWriter batch) { this.ReverseAverageCost(lineId, documentNo, location, item, quantity, unit, price, ref batch); }
    public void UpdateFifoStock(string lineId, string documentNo, string item, string category, string oldLocation, decimal oldQuantity, string oldUnit, decimal oldPrice, string newLocation, decimal newQuantity, string newUnit, ref BatchWriter batch) { this.AdjustAverageCost(lineId, documentNo, item, category, oldLocation, oldQuantity, oldUnit, oldPrice, newLocation, newQuantity, newUnit, ref batch); }
}
