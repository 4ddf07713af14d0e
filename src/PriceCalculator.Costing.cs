using System;

/// <summary>
/// The allocation form's postings under the names it calls them by: a document's advance payment,
/// the tax of a code, and goods going out FIFO: a line takes its quantity from the item's oldest
/// cost layers at the location (of the batch's receipt, when the line names one), and what it took
/// is kept (table cost_use) so that a changed or removed line gives back exactly that.
/// </summary>
internal sealed partial class PriceCalculator
{
    public void sew(string documentNo, string account, DateTime date, string docType, decimal amount, string customer, string branch, string note, ref BatchWriter batch) { this.PostPayment(documentNo, account, date, docType, amount, customer, branch, note, ref batch); }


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

    public void sey(string lineId, string documentNo, string reference, string location, string item, decimal quantity, string unit, ref BatchWriter batch) { this.TakeFromLayers(lineId, documentNo, reference, location, item, quantity, unit, ref batch); }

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

    public void sez(string lineId, string documentNo, string reference, string location, string item, decimal quantity, string unit, ref BatchWriter batch) { this.GiveBackToLayers(lineId, documentNo, reference, location, item, quantity, unit, ref batch); }

    /// <summary>A FIFO line changed: it gives back what it took and takes its new quantity.</summary>
    public void ChangeLayerUse(string lineId, string documentNo, string reference, string item, string oldLocation, decimal oldQuantity, string oldUnit,
        string location, decimal quantity, string unit, ref BatchWriter batch)
    {
        this.GiveBackToLayers(lineId, documentNo, reference, oldLocation, item, oldQuantity, oldUnit, ref batch);
        this.TakeFromLayers(lineId, documentNo, reference, location, item, quantity, unit, ref batch);
    }

    public void sew(string lineId, string documentNo, string reference, string item, string oldLocation, decimal oldQuantity, string oldUnit,
        string location, decimal quantity, string unit, ref BatchWriter batch) { this.ChangeLayerUse(lineId, documentNo, reference, item, oldLocation, oldQuantity, oldUnit, location, quantity, unit, ref batch); }
}
