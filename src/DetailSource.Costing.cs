using DevExpress.XtraEditors;

/// <summary>The allocation form's item lookup, in the order its line editor hands the values on.</summary>
internal sealed partial class DetailSource
{
    /// <summary>
    /// Looks the input up by code or barcode, shows it, and hands back code, second code, name,
    /// unit, price, type, category, unit group and tax (Lookup); the last value is not the item
    /// table's and stays as it was.
    /// </summary>
    public int uxx(string input, PictureEdit picture, LabelControl label, ref string code, ref string second, ref string name, ref string unit,
        ref decimal price, ref string type, ref string category, ref string unitGroup, ref string tax, ref string extra)
    {
        return this.Lookup(input, picture, label, ref code, ref second, ref name, ref unit, ref price, ref type, ref category, ref tax, ref unitGroup);
    }
}
