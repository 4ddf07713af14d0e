using System;

/// <summary>
/// The postings of the invoice editor and the order lists (document forms, part 2): the quantities
/// that documents take of their order lines, a party's advance and credit, the price list a
/// confirmed line price goes into, and the names under which they call the stock, stock-card,
/// cost and payment postings.
/// </summary>
internal sealed partial class PriceCalculator
{
    // ---------------------------------------------------------------- quantities taken of order lines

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
    public void PostIssue(string orderLine, string order, string item, decimal ordered, decimal oldQuantity, decimal newQuantity, ref BatchWriter batch) { this.TakeFromOrder(orderLine, order, item, ordered, oldQuantity, newQuantity, ref batch); }

    /// <summary>A return line gives back to the line it returns what it takes: the used quantity moves the other way.</summary>
    public void ReturnToOrder(string orderLine, string order, string item, decimal ordered, decimal oldQuantity, decimal newQuantity, ref BatchWriter batch)
    {
        this.TakeFromOrder(orderLine, order, item, ordered, newQuantity, oldQuantity, ref batch);
    }

    public void PostReturn(string orderLine, string order, string item, decimal ordered, decimal oldQuantity, decimal newQuantity, ref BatchWriter batch) { this.ReturnToOrder(orderLine, order, item, ordered, oldQuantity, newQuantity, ref batch); }

    // ---------------------------------------------------------------- a party's advance and credit

    public void PostAdvance(string party, decimal amount, ref BatchWriter batch) { this.UpdateFund(party, amount, ref batch); }

    /// <summary>What is left of the party's advance (its fund balance) after <paramref name="amount"/> is taken from it.</summary>
    public decimal GetAvailableCredit(string party, decimal amount)
    {
        return this.Ask("SELECT amount FROM fund_balance WHERE fund_code = @p0", 0m, party) - amount;
    }

    /// <summary>Whether the part of the advance that is not paid goes beyond the party's credit limit at the branch.</summary>
    public bool ExceedsLimit(string party, decimal paid, decimal advance)
    {
        return !this.CheckCreditLimit(party, advance - paid, AppSettings.BranchCode, false);
    }

    /// <summary>The rate and currency of a document's journal lines (rate 1 and no currency when it has none).</summary>
    public decimal GetDocumentRate(string documentNo, out string currency)
    {
        currency = this.Ask("SELECT min(currency) FROM journal WHERE document_no = @p0", string.Empty, documentNo);
        return this.Ask("SELECT max(rate) FROM journal WHERE document_no = @p0", 1m, documentNo);
    }

    // ---------------------------------------------------------------- prices and amounts

    public decimal CalculateVat(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }
    public decimal CalculateTax(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }
    public decimal CalculatePrice(string item, string unit, string customer, decimal quantity) { return this.GetPrice(item, unit, AppSettings.PriceLevel, quantity); }
    public decimal ConvertQuantity(decimal price, decimal units) { return this.PerBaseUnit(price, units); }

    /// <summary>
    /// Puts a line's confirmed price into the item's price list for the price level and the
    /// quantity from which it holds: the price itself, or with the option the price after the
    /// line's four discounts.
    /// </summary>
    public void UpdateItemPrice(string item, string unit, decimal price, decimal discount1, decimal discount2, decimal discount3, decimal discount4,
        string level, decimal minimumQuantity, bool afterDiscounts, ref BatchWriter batch)
    {
        decimal listPrice = afterDiscounts ? Messages.CalculateNet(1m, price, discount1, discount2, discount3, discount4) : price;
        Queue(batch, "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@item, @unit, @level, @quantity, @price) "
            + "ON CONFLICT (item_code, unit, price_level, min_quantity) DO UPDATE SET price = EXCLUDED.price",
            "item", item, "unit", unit, "level", level ?? string.Empty, "quantity", minimumQuantity, "price", listPrice);
    }

    // ---------------------------------------------------------------- stock cards and stock of a line

    /// <summary>A line's stock card: the net price, what the line holds in stock value and tax, and its other charge.</summary>
    public void PostLineCost(string lineId, string documentNo, DateTime date, string docType, string location, string item, decimal quantity, string unit,
        decimal netPrice, decimal amount, decimal discount, decimal tax, decimal charge, decimal headerTax, decimal unitCost, ref BatchWriter batch)
    {
        this.AddStockCard(lineId, documentNo, date, docType, location, item, quantity, unit, netPrice, unitCost, tax, charge, ref batch);
    }

    public void PostLineCost(string lineId, string documentNo, DateTime date, string docType, string location, string item, decimal quantity, string unit,
        decimal netPrice, decimal amount, decimal discount, decimal tax, decimal charge, decimal headerTax, ref BatchWriter batch)
    {
        this.PostLineCost(lineId, documentNo, date, docType, location, item, quantity, unit, netPrice, amount, discount, tax, charge, headerTax, 0m, ref batch);
    }

    /// <summary>A changed line's stock card, written again.</summary>
    public void RepostLineCost(string lineId, string documentNo, DateTime date, string docType, string location, string item, decimal quantity, string unit,
        decimal netPrice, decimal amount, decimal discount, decimal tax, decimal charge, decimal headerTax, decimal unitCost, ref BatchWriter batch)
    {
        this.UpdateStockCard(lineId, documentNo, date, docType, location, item, quantity, unit, netPrice, unitCost, tax, charge, ref batch);
    }

    /// <summary>A document's new date on a line's stock card.</summary>
    public void UpdateLineDate(DateTime date, string lineId, string documentNo, ref BatchWriter batch)
    {
        Queue(batch, "UPDATE stock_card SET entry_date = @date WHERE line_id = @line AND document_no = @document",
            "date", date, "line", lineId, "document", documentNo);
    }

    public void ReverseLine(string documentNo, string item, string lineId, string docType, ref BatchWriter batch) { this.DeleteStockCard(documentNo, item, lineId, docType, ref batch); }
    public void RemoveLineCost(string lineId, string documentNo, string docType, PostingFlag flag, ref BatchWriter batch) { this.MarkStockCard(lineId, documentNo, docType, flag, ref batch); }
    public void MoveStock(string item, string oldLocation, string oldUnit, decimal oldQuantity, decimal oldCost, string newLocation, string newUnit, decimal newQuantity, decimal newCost, string category, bool inUnit, ref BatchWriter batch) { this.AdjustStock(item, oldLocation, oldUnit, oldQuantity, oldCost, newLocation, newUnit, newQuantity, newCost, category, inUnit, ref batch); }

    public void ReverseAverageCost(string lineId, string documentNo, string location, string item, decimal quantity, string unit, decimal netPrice,
        decimal amount, decimal discount, decimal tax, decimal charge, ref BatchWriter batch)
    {
        this.ReverseAverageCost(lineId, documentNo, location, item, quantity, unit, netPrice, ref batch);
    }

    public void MoveAverageCost(string lineId, string documentNo, string item, string oldLocation, decimal oldQuantity, string oldUnit, decimal oldNetPrice,
        decimal oldAmount, decimal oldDiscount, decimal oldTax, decimal oldCharge, string newLocation, decimal newQuantity, string newUnit, decimal newNetPrice,
        decimal newAmount, decimal newDiscount, decimal newTax, decimal newCharge, ref BatchWriter batch)
    {
        this.AdjustAverageCost(lineId, documentNo, item, string.Empty, oldLocation, oldQuantity, oldUnit, oldNetPrice, newLocation, newQuantity, newUnit, ref batch);
    }

    /// <summary>A line's serial number stays in stock under the line and document that now hold it.</summary>
    public void KeepSerialIn(string lineId, string serial, string item, string documentNo, ref BatchWriter batch)
    {
        Queue(batch, "UPDATE serial_entry SET line_id = @line, document_no = @document WHERE serial_no = @serial AND item_code = @item AND direction = 'in'",
            "line", lineId, "document", documentNo, "serial", serial, "item", item);
    }


    // ---------------------------------------------------------------- the credit note of a document

    public void PostExtension(string documentNo, string branch, DateTime date, string docType, decimal amount, string party, string reference, string account, ref BatchWriter batch) { this.PostPayment(documentNo, account, date, docType, amount, party, branch, reference, ref batch); }
    public void RemoveExtension(string documentNo, string docType, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }

    // the customer voucher's names for the line tax and the item's tax rate
    public decimal Calculate(decimal amount, decimal rate, string kind) { return this.sex(amount, rate, kind); }
    public decimal Calculate(string item, out string note) { return this.sew(item, out note); }

    // ---------------------------------------------------------------- the customer voucher's line postings

    /// <summary>The customer voucher's line on its stock card (the goods go out as on a sale), under the voucher's name.</summary>
    public void sew(string lineId, string documentNo, string parent, string docType, string location, string item, decimal quantity, string unit, decimal cost, ref BatchWriter batch) { this.Post(lineId, documentNo, parent, docType, string.Empty, location, item, quantity, unit, cost, ref batch); }

    /// <summary>The price in <paramref name="unit"/> of what costs <paramref name="baseCost"/> in <paramref name="baseUnit"/>.</summary>
    public decimal sew(string item, string baseUnit, string unit, decimal baseCost) { return this.sex(item, baseUnit, unit, baseCost); }

    /// <summary>
    /// The stock card of one serial a voucher line gives out: one unit of the item leaves the
    /// location at the serial's price (added beside the line's other serials, which keep theirs).
    /// </summary>
    public void PostSerialCard(string lineId, string documentNo, string parent, string docType, string location, string item, string serial, decimal price, ref BatchWriter batch)
    {
        this.AddStockCard(lineId, documentNo, this.GetServerTime(), docType, location, item, decimal.MinusOne, string.Empty, price, price, 0m, 0m, ref batch);
    }
}
