using System.Data;

/// <summary>
/// The document forms' settlement reversals (the invoices a receipt or payment settled get their
/// paid amount and discount back, on the open items DocumentValidator keeps), the serial moves of a
/// re-posted or renumbered usage document, and a document's stock value.
/// </summary>
internal sealed partial class PriceCalculator
{
    /// <summary>
    /// A settlement line of a payable (ledger) document is reversed: the invoice it settled gets the
    /// discount and paid amount back. The location and the last amount are not part of the balance.
    /// </summary>
    public void UpdateLedger(string invoice, string fund, string location, decimal discount, decimal paid, decimal extra, ref BatchWriter batch)
    {
        new DocumentValidator().UpdateBalance(invoice, ViewModes.Ledger, -discount, -paid, ref batch);
    }

    /// <summary>The same reversal for a receivable (detail) document's settlement line.</summary>
    public void UpdateDetail(string invoice, string fund, string location, decimal discount, decimal paid, decimal extra, ref BatchWriter batch)
    {
        new DocumentValidator().UpdateBalance(invoice, ViewModes.Detail, -discount, -paid, ref batch);
    }

    /// <summary>
    /// After a serial is taken in again by a re-posted line, the document keeps only that line's
    /// record of it: other lines' in-records of the serial in the document are removed.
    /// </summary>
    public void KeepStockIn(string lineId, string serial, string item, string documentNo, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM serial_entry WHERE serial_no = @serial AND item_code = @item AND document_no = @document "
            + "AND direction = 'in' AND line_id <> @line",
            "serial", serial, "item", item, "document", documentNo, "line", lineId);
    }

    /// <summary>
    /// The stored value of a document's stock card lines (quantity × price, times the sign; lines of
    /// the item and location only when those are given). The batch's queued statements have not run.
    /// </summary>
    public decimal GetDocumentTotal(string documentNo, string docType, int sign, string item, string location, ref BatchWriter batch)
    {
        return sign * this.Ask("SELECT COALESCE(SUM(quantity * price), 0) FROM stock_card WHERE document_no = @p0 AND doc_type = @p1 "
            + "AND (@p2 = '' OR item_code = @p2) AND (@p3 = '' OR location = @p3)", 0m, documentNo, docType, item ?? string.Empty, location ?? string.Empty);
    }

    /// <summary>
    /// A line's price at the line's own price level (as CodeLookup2 resolved it) for the unit and
    /// quantity, turned from the home currency into the document's with its rate: divided by it,
    /// or multiplied for a currency converted with "/" (10 at a rate of 2 gives 5); a zero rate
    /// leaves the price as it is.
    /// </summary>
    public decimal Calculate(string item, string customer, string unit, decimal quantity, string currency, decimal rate, string level)
    {
        decimal price = this.GetPrice(item, unit, level, quantity);
        if (rate == 0m)
        {
            return price;
        }
        return new ComboBinder(this.database).ebf(currency) == "/" ? price * rate : price / rate;
    }

    /// <summary>
    /// How much of the document's open item is settled or paid already (kind 1: settled and paid
    /// together); 0 when none is, or it cannot be read.
    /// </summary>
    public decimal GetSettledAmount(string documentNo, int kind)
    {
        return this.Ask("SELECT COALESCE(SUM(settled_amount + paid_amount), 0) FROM open_item WHERE item_code = @p0", 0m, documentNo);
    }
}
