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

    // ---------------------------------------------------------------- the handler-host form (HandlerHostForm)

    public void ShowItemDetail(string itemCode, PictureEdit picture, LabelControl label) { this.ShowPicture(itemCode, picture, label); }

    /// <summary>Whether the code is a known account (the customer list's code): 0 when it is, -1 when not.</summary>
    public int uxx(string code, string list)
    {
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery("SELECT code FROM account WHERE code = @code");
        access.AddParameter("code", code ?? string.Empty);
        System.Data.DataTable rows = null;
        return access.Fill("account", ref rows, true) > 0 || rows.Rows.Count == 0 ? -1 : 0;
    }

    /// <summary>
    /// The grid's item look-up: the item by code or barcode among the items of a type, shown when
    /// asked; its code, second code (barcode), name, unit, price and type come back, the name third
    /// as the grids keep it. The item table holds none of the other values, which stay as they were.
    /// </summary>
    public int uxx(string input, string itemType, PictureEdit picture, LabelControl label, ref string code, ref string second, ref string name,
        ref string unit, ref decimal price, ref string brand, ref string note, ref string specification, ref string extra, ref string type,
        ref string piecesEach, ref string discountMode, ref decimal discount, bool show)
    {
        string category = string.Empty;
        int result = this.FindItem(input, itemType, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
        if (show)
        {
            this.ShowPicture(code, picture, label);
        }
        return result;
    }

    /// <summary>
    /// The quick entry's item look-up: the item by code or barcode, shown when asked; its code,
    /// barcode, name, unit, price and description (its category) and type come back.
    /// </summary>
    public int uxx(string input, string itemType, PictureEdit picture, LabelControl label, ref string code, ref string barcode, ref string name,
        ref string unit, ref decimal price, ref string description, ref string type, ref string sequence, ref string extra, ref string remark,
        ref string alternateCode, ref string alternateUnit, ref decimal discount, ref string discountLabel, bool show)
    {
        int result = this.FindItem(input, itemType, ref code, ref barcode, ref name, ref unit, ref price, ref type, ref description);
        if (show)
        {
            this.ShowPicture(code, picture, label);
        }
        return result;
    }
}
