/// <summary>The quantities that documents take of their order lines (document forms, part 2).</summary>
internal sealed partial class PriceCalculator
{
    /// <summary>
    /// The quantity that a document takes of the order line it comes from goes from
    /// <paramref name="oldQuantity"/> to <paramref name="newQuantity"/> (0 when the line or its
    /// document goes): what is used of the order line (its open item, keyed by the line and its
    /// order) moves by the difference, in the caller's batch. <paramref name="item"/> and
    /// <paramref name="ordered"/> name the line's item and the quantity it was ordered with.
    /// </summary>
    public void TakeFromOrder(string orderLine, string order, string item, decimal ordered, decimal oldQuantity, decimal newQuantity, ref BatchWriter batch)
    {
        new DocumentValidator().PostMovement(orderLine, order, newQuantity - oldQuantity, 0m, ref batch);
    }

    public void ProcessPurchase(string orderLine, string order, string item, decimal ordered, decimal oldQuantity, decimal newQuantity, ref BatchWriter batch) { this.TakeFromOrder(orderLine, order, item, ordered, oldQuantity, newQuantity, ref batch); }
    public void ProcessSales(string orderLine, string order, string item, decimal ordered, decimal oldQuantity, decimal newQuantity, ref BatchWriter batch) { this.TakeFromOrder(orderLine, order, item, ordered, oldQuantity, newQuantity, ref batch); }
}
