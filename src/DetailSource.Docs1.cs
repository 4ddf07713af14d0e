using DevExpress.XtraEditors;

/// <summary>
/// DocumentEditForm's item lookup among the items of a type, which shows the found item and hands
/// back its tax rate too.
/// </summary>
internal sealed partial class DetailSource
{
    /// <summary>
    /// Looks the input up among the items of a type (any type when empty), shows it, and hands back
    /// code, second code, name, unit, price, type (the line's detail flag) and category, with the
    /// item's tax rate. The name filter, specification, mode and storage code are not part of the
    /// item table and leave those values as they were.
    /// </summary>
    public int uxx(string itemType, string input, PictureEdit picture, LabelControl label, ref string code, ref string second,
        ref string name, ref string unit, ref decimal price, ref string type, string filter, ref string specification,
        DataHelper.LookupMode mode, bool show, ref string storage, ref string category, ref decimal taxRate)
    {
        Item item = this.Find(input, true, true, itemType);
        if (show)
        {
            this.ShowPicture(item.Code, picture, label);
        }
        int result = Give(item, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
        if (result == 0 || result == 1)
        {
            string note;
            taxRate = new PriceCalculator(this.connection).sew(item.Code, out note);
        }
        return result;
    }
}
