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
    public void sex(string lineId, string documentNo, string item, ref BatchWriter batch) { this.DeleteCostLayer(lineId, documentNo, item, ref batch); }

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

    /// <summary>A document's new date on a line's stock card (UpdateLineDate).</summary>
    public void sew(DateTime date, string lineId, string documentNo, ref BatchWriter batch) { this.UpdateLineDate(date, lineId, documentNo, ref batch); }

    /// <summary>The document's stock cards and cost layers go (ReverseStock).</summary>
    public void apps(string documentNo, string docType, ref BatchWriter batch) { this.ReverseStock(documentNo, docType, ref batch); }

    /// <summary>The document's stock cards of the type go (DeleteStockCard).</summary>
    public void sfc(string documentNo, string docType, string kind, ref BatchWriter batch) { this.DeleteStockCard(documentNo, docType, kind, ref batch); }

    /// <summary>A serial's movement on a line goes; the key is the serial and the line joined (DeleteSerialEntry).</summary>
    public void sez(string serialAndLine, string documentNo, string item, ref BatchWriter batch) { this.DeleteSerialEntry(serialAndLine, documentNo, item, ref batch); }

    /// <summary>A removed serial row: the serials its line took out go (RemoveStockOut).</summary>
    public void sex(string documentNo, string serial, string lineId, string docType, string kind, ref BatchWriter batch) { this.RemoveStockOut(documentNo, lineId, docType, kind, ref batch); }

    /// <summary>A line takes a serial in (PostSerialEntry, AddStockIn), in the movement form's orders.</summary>
    public void sex(string serial, string lineId, string documentNo, DateTime date, string user, string location, string item, decimal price, ref BatchWriter batch) { this.PostSerialEntry(serial, lineId, documentNo, date, user, location, item, price, ref batch); }
    public void sez(string serial, string item, string lineId, string documentNo, string docType, string location, decimal price, ref BatchWriter batch) { this.AddStockIn(serial, item, lineId, documentNo, docType, location, price, ref batch); }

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
}
