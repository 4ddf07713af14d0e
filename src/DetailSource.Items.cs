using DevExpress.XtraEditors;

/// <summary>The item forms' piece of DetailSource: the line lookup in the movement form's argument order and under the other item forms' names.</summary>
internal sealed partial class DetailSource
{
    /// <summary>As Lookup, by code or barcode (the entry mode does not narrow it), showing the item's picture and name.</summary>
    public int uxx(string input, DataHelper.InputMode mode, PictureEdit picture, LabelControl label, ref string code, ref string second, ref string name,
        ref string unit, ref decimal price, ref string type, ref string category, ref string extra1, ref string extra2)
    {
        return this.uxx(input, picture, label, true, ref code, ref second, ref name, ref unit, ref price, ref type, ref category, ref extra1, ref extra2);
    }

    /// <summary>Looks the input up by code and, or, barcode (FindItem), in the item lines form's name.</summary>
    public int ChkItemDetails(string input, bool byCode, bool byBarcode, ref string code, ref string second, ref string name, ref string unit,
        ref decimal price, ref string type, ref string category)
    {
        return this.FindItem(input, byCode, byBarcode, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
    }

    public int LookupItem(string input, bool byCode, bool byBarcode, ref string code, ref string second, ref string name, ref string unit,
        ref decimal price, ref string type, ref string category)
    {
        return this.FindItem(input, byCode, byBarcode, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
    }

    /// <summary>Shows the item's picture and name (ShowPicture), as the sale entry form calls it.</summary>
    public void ShowPreview(string itemCode, PictureEdit picture, LabelControl label) { this.ShowPicture(itemCode, picture, label); }

    /// <summary>
    /// As the lookup by code or barcode (uxx), in the sale entry form's argument order, each slot
    /// as that form keeps it: the item's code, second code (its id), name (the line's description),
    /// unit, sale price, type and category. The catalogue holds no cost price, description, note or
    /// tax code, so those keep what the caller passed.
    /// </summary>
    public int uxx(string input, PictureEdit picture, LabelControl label, bool byBarcode, ref string code, ref string second, ref string name, ref string unit,
        ref decimal salePrice, ref decimal costPrice, ref string type, ref string category, ref string description, ref string note, ref string taxCode)
    {
        string extra1 = string.Empty, extra2 = string.Empty;
        return this.uxx(input, picture, label, byBarcode, ref code, ref second, ref name, ref unit, ref salePrice, ref type, ref category, ref extra1, ref extra2);
    }

    /// <summary>The item's component rows (GetComponents), which the sale entry form turns into batch rows.</summary>
    public System.Data.DataTable GetBatches(string itemCode) { return this.GetComponents(itemCode); }
}
