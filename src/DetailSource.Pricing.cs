using DevExpress.XtraEditors;

/// <summary>
/// The pricing form's item look-up (PricingForm): the item found by code or barcode and shown, with
/// the values the item table holds; the brand, supplier, location, size, colour and discount it does
/// not hold are left as they were.
/// </summary>
internal sealed partial class DetailSource
{
    /// <summary>The warehouse the form works in (SetBranch).</summary>
    public void SetBank(string warehouse) { this.SetBranch(warehouse); }

    /// <summary>Shows the item's picture and name (ShowPicture).</summary>
    public void ShowImage(string itemCode, PictureEdit picture, LabelControl label) { this.ShowPicture(itemCode, picture, label); }

    /// <summary>
    /// Looks the input up by code or barcode among the items of a type (any when empty), shows it
    /// when asked, and hands back its code, name, unit, group (its type), price, type and category.
    /// 0 found by code, 1 by barcode, -1 not found, -2 the items could not be read.
    /// </summary>
    public int FindItem(string input, string itemType, PictureEdit picture, LabelControl label, ref string code, ref string name,
        ref string unit, ref string group, ref decimal price, ref string brand, ref string type, ref string supplier, ref string location,
        ref string category, ref string size, ref string color, ref decimal discount, ref string discountCode, bool show)
    {
        string second = string.Empty;
        int result = this.FindItem(input, itemType, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
        if (result == 0 || result == 1)
        {
            group = type;
        }
        if (show)
        {
            this.ShowPicture(code, picture, label);
        }
        return result;
    }
}
