using System.Drawing;
using System.IO;
using DevExpress.XtraEditors;

/// <summary>
/// The document forms' item lookups that also show the found item: its picture in the form's
/// picture box and its name under it.
/// </summary>
internal sealed partial class DetailSource
{
    /// <summary>Shows the item's picture (none when it has none or is not found) and its name.</summary>
    public void ShowPicture(string itemCode, PictureEdit picture, LabelControl label)
    {
        this.Show(this.Find(itemCode, true, false, null), picture, label);
    }

    public void uxx(string itemCode, PictureEdit picture, LabelControl label) { this.ShowPicture(itemCode, picture, label); }

    private void Show(Item item, PictureEdit picture, LabelControl label)
    {
        Image image = null;
        if (item.Picture != null && item.Picture.Length > 0)
        {
            try
            {
                image = Image.FromStream(new MemoryStream(item.Picture));
            }
            catch (System.ArgumentException)
            {
                image = null;
            }
        }
        if (picture != null)
        {
            picture.Image = image;
        }
        if (label != null)
        {
            label.Text = item.Name;
        }
    }

    /// <summary>
    /// Looks the input up by code or barcode and shows the found item; the values come back in the
    /// order code, second code, name, unit, price, type, category. The item table holds nothing for
    /// the last two, which are left as they were.
    /// </summary>
    public int Lookup(string input, PictureEdit picture, LabelControl label, ref string code, ref string second, ref string name,
        ref string unit, ref decimal price, ref string type, ref string category, ref string extra, ref string group)
    {
        Item item = this.Find(input, true, true, null);
        this.Show(item, picture, label);
        return Give(item, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
    }

    /// <summary>The same lookup by code, and by barcode too when byBarcode.</summary>
    public int uxx(string input, PictureEdit picture, LabelControl label, bool byBarcode, ref string code, ref string second, ref string name,
        ref string unit, ref decimal price, ref string type, ref string category, ref string extra, ref string group)
    {
        Item item = this.Find(input, true, byBarcode, null);
        this.Show(item, picture, label);
        return Give(item, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
    }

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
            this.Show(item, picture, label);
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
