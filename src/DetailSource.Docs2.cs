using System;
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

    // ---- the customer voucher's line lookup (DocumentTotalsForm)

    private string currency = string.Empty;

    /// <summary>The currency the next lookups give their prices in (the home currency when empty).</summary>
    public void SetCurrency(string value)
    {
        this.currency = value ?? string.Empty;
    }

    /// <summary>
    /// Looks an item up for a voucher line as the invoice editor's lookup does (all item types,
    /// by code or barcode), with the price turned into the currency set last (the currency table's
    /// rate applied backwards), the tax rate and its note, the category as the first attribute and
    /// that price again as the line's base price (cost), which a unit change converts from; 0 or 1
    /// when found, else what the lookup gives. The item table keeps no remark, second and third
    /// attribute or rates, which stay as the caller gave them.
    /// </summary>
    public int LookupItem(string input, string warehouse, string priceLevel, ref string code, ref string name, ref string unit, ref string group,
        ref decimal price, ref string taxText, string customer, string discountType, ref string remark, DataHelper.LookupMode mode, bool showMessage,
        ref decimal discount, ref string attribute1, ref string attribute2, ref string attribute3, ref decimal cost, ref decimal taxRate,
        ref decimal rate1, ref decimal rate2, ref decimal rate3, DataHelper.EditMode2 editMode, string accountType, string extra1, string extra2,
        string extra3, DateTime date, ref string costText, ref string discountText, ref string discountNote)
    {
        string category = string.Empty;
        string barcode = string.Empty;
        int result = this.LookupItem(string.Empty, input, warehouse, priceLevel, ref code, ref name, ref unit, ref category, ref price, ref group,
            customer, ref barcode, mode, this.branch, ref taxText, ref discountText, ref discount, ref discountNote);
        if (result != 0 && result != 1)
        {
            return result;
        }
        ComboBinder rates = new ComboBinder(this.connection);
        if (this.currency.Length > 0)
        {
            decimal rate = rates.GetRate(this.currency);
            if (rate != 0m)
            {
                price = rates.ebf(this.currency) == "/" ? price * rate : price / rate;
            }
        }
        PriceCalculator prices = new PriceCalculator(this.connection);
        string note;
        taxRate = prices.sew(code, out note);
        cost = price;
        costText = cost.ToString(System.Globalization.CultureInfo.CurrentCulture);
        attribute1 = category;
        return result;
    }
}
