using System;
using DevExpress.XtraEditors;

/// <summary>The sale's item lookup and picture (EntryEditForm5), in the shapes its pieces call them.</summary>
internal sealed partial class DetailSource
{
    public void ShowItem(string itemCode, PictureEdit picture, LabelControl label) { this.ShowPicture(itemCode, picture, label); }

    /// <summary>
    /// Looks the input up by code or barcode and shows it (Lookup): code, second code, name, unit,
    /// price (the item's price at the price level, else its list price), type, category and discount
    /// (the item's first discount at the price level, GetCostBreakdown) come back, and the price again
    /// as the line's base price (level2), which a unit change converts from. The item table keeps no
    /// tax, colour, size, brand, other unit levels, account or remark: those stay as they were.
    /// </summary>
    public int uxx(string input, PictureEdit picture, LabelControl label, ref string code, ref string second, ref string name, ref string unit,
        ref decimal price, ref string type, string customer, string paymentKind, ref string category, DataHelper.LookupMode mode, bool showMessage,
        ref decimal taxRate, ref string colour, ref string size, ref string brand, ref decimal discount, ref decimal level1, ref decimal level2,
        ref decimal level3, ref decimal level4, DataHelper.EditMode2 entry, string documentKind, string supplier, string first, string second2,
        DateTime date, ref string account, ref string remark, ref string taxKind)
    {
        string tax = string.Empty;
        string unitGroup = string.Empty;
        int result = this.Lookup(input, picture, label, ref code, ref second, ref name, ref unit, ref price, ref type, ref category, ref tax, ref unitGroup);
        decimal discount2 = 0m, discount3 = 0m, discount4 = 0m;
        new ComboBinder(this.connection).GetCostBreakdown(code, string.Empty, unit, string.Empty, price, ref discount, ref discount2, ref discount3, ref discount4, string.Empty);
        level2 = price;
        return result;
    }

    public void LoadImage(string itemCode, PictureEdit picture, LabelControl label) { this.ShowPicture(itemCode, picture, label); }

    /// <summary>The invoice's item lookup (EntryEditForm4): the typed lookup with a storage place the item table does not keep, which stays as it was.</summary>
    public int uxx(string itemType, string input, PictureEdit picture, LabelControl label, ref string code, ref string second,
        ref string name, ref string unit, ref decimal price, ref string type, string filter, ref string specification,
        DataHelper.LookupMode mode, bool show, ref string storage, ref string category, ref decimal taxRate, ref string location)
    {
        return this.uxx(itemType, input, picture, label, ref code, ref second, ref name, ref unit, ref price, ref type, filter, ref specification,
            mode, show, ref storage, ref category, ref taxRate);
    }

    /// <summary>
    /// The item document's lookup (EntryEditForm): by code or barcode, shown, with code, second
    /// code, name, unit, price, type and category, the unit group and the tax code, and the item's
    /// tax rate. The lookup's mode and one text the item table does not keep leave theirs as they were.
    /// </summary>
    public int uxx(string input, PictureEdit picture, LabelControl label, ref string code, ref string second, ref string name, ref string unit,
        ref decimal price, ref string type, ref string unitGroup, ref string category, DataHelper.LookupMode mode, ref string tax, ref string other,
        ref decimal taxRate)
    {
        int result = this.Lookup(input, picture, label, ref code, ref second, ref name, ref unit, ref price, ref type, ref category, ref tax, ref unitGroup);
        if (result == 0 || result == 1)
        {
            string note;
            taxRate = new PriceCalculator(this.connection).GetTaxRate(code, out note);
        }
        return result;
    }

    /// <summary>The same lookup among the items of a type (any type when empty): the typed lookup of DetailSource.</summary>
    public int uxx(string input, string itemType, PictureEdit picture, LabelControl label, ref string code, ref string second, ref string name,
        ref string unit, ref decimal price, ref string type, ref string specification, ref string category, ref string storage, ref string other,
        ref decimal taxRate)
    {
        return this.uxx(itemType, input, picture, label, ref code, ref second, ref name, ref unit, ref price, ref type, string.Empty, ref specification,
            DataHelper.LookupMode.Full, true, ref storage, ref category, ref taxRate);
    }
}
