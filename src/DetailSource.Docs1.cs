using System.Data;
using DevExpress.XtraEditors;

/// <summary>
/// The document forms' item lookups that show the found item and hand back its tax rate too
/// (DocumentEditForm, DocumentEditForm2), and an item's components.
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

    /// <summary>
    /// DocumentEditForm2's lookup: the item by code or barcode, shown, with its values in the order
    /// code, name, barcode, unit, price (at the price level: PriceAtLevel), category, type, tax code
    /// and tax rate (item_tax). The item table holds no discounts, which are left as they were.
    /// </summary>
    public int LookupItem(string input, PictureEdit picture, LabelControl label, ref string code, ref string name, ref string barcode,
        ref string unit, ref decimal price, ref string category, ref string type, ref string taxCode, DataHelper.LookupMode mode,
        ref string discount, ref string discountType, ref decimal taxRate, ref string promoCode)
    {
        return this.LookupItem(input, string.Empty, picture, label, ref code, ref name, ref barcode, ref unit, ref price, ref category,
            ref type, ref taxCode, ref discount, ref discountType, ref taxRate, ref promoCode);
    }

    /// <summary>The same lookup among the items of a type (any type when empty).</summary>
    public int LookupItem(string input, string itemType, PictureEdit picture, LabelControl label, ref string code, ref string name,
        ref string barcode, ref string unit, ref decimal price, ref string category, ref string type, ref string taxCode,
        ref string discount, ref string discountType, ref decimal taxRate, ref string promoCode)
    {
        Item item = this.Find(input, true, true, itemType);
        this.ShowPicture(item.Code, picture, label);
        if (item.Result != 0 && item.Result != 1)
        {
            return item.Result;
        }
        code = item.Code;
        name = item.Name;
        barcode = item.Barcode;
        unit = item.Unit;
        price = this.PriceAtLevel(item.Code, item.Unit, item.Price);
        category = item.Category;
        type = item.Type;
        taxRate = new PriceCalculator(this.connection).sew(item.Code, out taxCode);
        return item.Result;
    }

    /// <summary>
    /// The components an item is made of (table item_component), under the column names the
    /// document forms read: component type, code, unit, quantity, detail flag and name. Empty when
    /// it has none or they cannot be read.
    /// </summary>
    public DataTable GetComponents(string itemCode)
    {
        DataTable components = new DataTable("item_component");
        int[] keys = { -1292801657, -1292658218, -1292763996, -1292803198, -1292658103, -1292782629 };
        foreach (int key in keys)
        {
            components.Columns.Add(StringResolver.Get(key), key == -1292803198 ? typeof(decimal) : typeof(string));
        }
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery("SELECT component_type, component_code, unit, quantity, detail_flag, name FROM item_component "
            + "WHERE item_code = @item ORDER BY position");
        access.AddParameter("item", itemCode ?? string.Empty);
        DataTable rows = null;
        if (access.Fill("item_component", ref rows, true) > 0)
        {
            return components;
        }
        foreach (DataRow row in rows.Rows)
        {
            components.Rows.Add(DataHelper.ToText(row[0]), DataHelper.ToText(row[1]), DataHelper.ToText(row[2]),
                DataHelper.ToDecimal(row[3]), DataHelper.ToText(row[4]), DataHelper.ToText(row[5]));
        }
        return components;
    }
}
