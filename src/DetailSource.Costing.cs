using System.Data;
using DevExpress.XtraEditors;

/// <summary>
/// The allocation and sale forms' item lookups, in the orders their line editors hand the values on,
/// and the lines of a document as its stock cards hold them.
/// </summary>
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

    /// <summary>
    /// The sale's item lookup: the input (a scale code's item code when <paramref name="parsed"/>,
    /// looked up by code only; else by code or barcode) among the items of the type, shown, with its
    /// code, name, type, unit, price and category, and its tax rate and tax note (item_tax). Brand,
    /// model, group, location and remarks are not the item table's and stay as they were.
    /// </summary>
    public int LoadItem(string input, string itemType, PictureEdit picture, LabelControl label, ref string code, ref string name, ref string type,
        ref string unit, ref decimal price, ref string category, ref string brand, ref string model, ref string group, ref string location,
        ref string taxCode, ref string remarks, ref decimal taxRate, bool parsed)
    {
        Item item = this.Find(input, true, !parsed, itemType);
        Show(item, picture, label);
        string second = string.Empty;
        int result = Give(item, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
        if (result == 0 || result == 1)
        {
            taxRate = new PriceCalculator(this.connection).sew(item.Code, out taxCode);
        }
        return result;
    }

    /// <summary>
    /// An included line's item by code or barcode: its name, unit, price, type, category and barcode;
    /// the unit asked for is the one the line keeps.
    /// </summary>
    public int LookupItem(string code, string unit, ref string name, ref string unitName, ref decimal price, ref string type, ref string category, ref string barcode)
    {
        string found = string.Empty;
        return Give(this.Find(code, true, true, null), ref found, ref barcode, ref name, ref unitName, ref price, ref type, ref category);
    }

    /// <summary>
    /// The lines of a document as its stock cards hold them: item, unit, quantity, the item's type and
    /// name, and the location; empty when it has none or they cannot be read.
    /// </summary>
    public DataTable GetLines(string documentNo)
    {
        DataTable lines = new DataTable("stock_card");
        int[] keys = { -1292658218, -1292763996, -1292803198, -1292658103, -1292782629, -1292033226 };
        foreach (int key in keys)
        {
            lines.Columns.Add(StringResolver.sen(key), key == -1292803198 ? typeof(decimal) : typeof(string));
        }
        DataTable rows = DataAccess.ReadRows(this.connection, "SELECT c.item_code, c.unit, c.quantity, i.item_type, i.name, c.location FROM stock_card c "
            + "LEFT JOIN item i ON i.code = c.item_code WHERE c.document_no = @document ORDER BY c.line_id", "document", documentNo ?? string.Empty);
        if (rows != null)
        {
            foreach (DataRow row in rows.Rows)
            {
                lines.Rows.Add(DataHelper.ToText(row[0]), DataHelper.ToText(row[1]), DataHelper.ToDecimal(row[2]), DataHelper.ToText(row[3]),
                    DataHelper.ToText(row[4]), DataHelper.ToText(row[5]));
            }
        }
        return lines;
    }
}
