using System;

/// <summary>
/// The inventory document's costs (DocumentEntryForm): a line's cost at the average cost, the FIFO
/// cost of the oldest open layer, and a serial's cost as it is posted.
/// </summary>
internal sealed partial class PriceCalculator
{
    /// <summary>
    /// A line's cost under average costing: <paramref name="quantity"/> base units of the item at its
    /// average cost. The stock movement itself is queued by the caller.
    /// </summary>
    public decimal appj(string lineId, string documentNo, DateTime date, string docType, string lineType, string location,
        string item, decimal quantity, string unit, decimal rate, ref BatchWriter batch)
    {
        return this.GetAverageCost(item, this.GetBaseUnit(item), 1, ref batch) * quantity;
    }

    /// <summary>
    /// The FIFO cost of one base unit of the item at the location: the cost of its oldest cost layer
    /// that still holds some, per base unit of the layer's unit; 0 when there is none.
    /// </summary>
    public decimal appv(string item, string location, ref BatchWriter batch)
    {
        return this.Ask("SELECT c.cost / COALESCE(NULLIF(u.factor, 0), 1) FROM cost_layer c "
            + "LEFT JOIN item_unit u ON u.item_code = c.item_code AND u.unit = c.unit "
            + "WHERE c.item_code = @p0 AND c.location = @p1 AND c.remaining > 0 ORDER BY c.entry_date, c.document_no, c.line_id LIMIT 1",
            0m, item, location);
    }

    /// <summary>
    /// Posts a serial of a document line (PostSerialEntry) and gives its cost: the price it came in
    /// at on its latest receipt, else <paramref name="price"/>.
    /// </summary>
    public decimal PostSerialCost(string serial, string lineId, string documentNo, DateTime date, string docType, string location, string item, decimal price, ref BatchWriter batch)
    {
        decimal cost = this.Ask("SELECT price FROM serial_entry WHERE serial_no = @p0 AND item_code = @p1 AND direction = 'in' "
            + "ORDER BY document_no DESC LIMIT 1", price, serial, item);
        this.PostSerialEntry(serial, lineId, documentNo, date, docType, location, item, price, ref batch);
        return cost;
    }
}
