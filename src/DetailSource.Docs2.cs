/// <summary>
/// The invoice editor's item lookups (document forms, part 2): an item typed into a line with the
/// price of the document's price level.
/// </summary>
internal sealed partial class DetailSource
{
    public void LookupItem(string value) { this.SetBranch(value); }

    /// <summary>
    /// Looks the typed code up among the items of the type (all types when empty), by code only
    /// in <see cref="DataHelper.LookupMode.ByCode"/>, else by code or barcode: 0 (code) or 1
    /// (barcode) with the item's values, -1 when no item matches, -2 when the items cannot be
    /// read. The price is the item's price at the price level (for one unit), else its list price;
    /// the tax type is the note on the item's tax rate. The item table holds no discount, so the
    /// discount values come back empty.
    /// </summary>
    public int LookupItem(string itemType, string input, string warehouse, string priceLevel, ref string code, ref string name, ref string unit,
        ref string category, ref decimal price, ref string group, string account, ref string barcode, DataHelper.LookupMode mode, string branch,
        ref string taxType, ref string discountText, ref decimal discount, ref string discountNote)
    {
        Item item = this.Find(input, true, mode != DataHelper.LookupMode.ByCode, itemType);
        if (item.Result != 0 && item.Result != 1)
        {
            return item.Result;
        }
        PriceCalculator prices = new PriceCalculator(this.connection);
        decimal levelPrice = prices.GetPrice(item.Code, item.Unit, priceLevel ?? string.Empty, 1m);
        code = item.Code;
        name = item.Name;
        unit = item.Unit;
        category = item.Category;
        group = item.Type;
        barcode = item.Barcode;
        price = levelPrice != 0m ? levelPrice : item.Price;
        prices.sew(item.Code, out taxType);
        discountText = string.Empty;
        discount = 0m;
        discountNote = string.Empty;
        return item.Result;
    }

    public int LookupItem(string itemType, string input, string warehouse, string priceLevel, ref string code, ref string name, ref string unit,
        ref string category, ref decimal price, ref string group, string account, ref string barcode, DataHelper.LookupMode mode, string branch,
        ref string taxType, ref string discountText, ref decimal discount)
    {
        string discountNote = string.Empty;
        return this.LookupItem(itemType, input, warehouse, priceLevel, ref code, ref name, ref unit, ref category, ref price, ref group, account,
            ref barcode, mode, branch, ref taxType, ref discountText, ref discount, ref discountNote);
    }
}
