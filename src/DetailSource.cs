using System;
using System.Data;

/// <summary>
/// Looks up the item that is typed into a line (table item): by its code, or else by its barcode.
/// A lookup gives 0 when the code matched, 1 when the barcode did (the item's code is then handed
/// back in its place), -1 when no item matches and -2 when the items cannot be read. The found
/// values come back through the ref arguments, in the order code, second code (barcode), name,
/// unit, price, type, category; values the item table does not hold come back empty.
/// </summary>
internal sealed partial class DetailSource
{
    /// <summary>An item as the lookup found it.</summary>
    private sealed class Item
    {
        public int Result = -1;
        public string Code = string.Empty;
        public string Barcode = string.Empty;
        public string Name = string.Empty;
        public string Unit = string.Empty;
        public decimal Price;
        public string Type = string.Empty;
        public string Category = string.Empty;
        public byte[] Picture;
    }

    private readonly Connection connection;
    private string branch = string.Empty;

    public DetailSource(Connection connection)
    {
        this.connection = connection;
    }

    /// <summary>The branch or location the form works in; the lookups use it as their context.</summary>
    public void SetBranch(string value)
    {
        this.branch = value ?? string.Empty;
    }

    public void uxx(string value) { this.SetBranch(value); }

    /// <summary>
    /// Finds the item: by code when byCode, by barcode when byBarcode; with a type, only items of
    /// that type count.
    /// </summary>
    private Item Find(string input, bool byCode, bool byBarcode, string type)
    {
        Item item = new Item();
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery("SELECT code, barcode, name, unit, price, item_type, category, picture, code = @input AS by_code FROM item " +
            "WHERE ((@byCode AND code = @input) OR (@byBarcode AND barcode = @input)) AND (@type = '' OR item_type = @type) " +
            "ORDER BY by_code DESC LIMIT 1");
        access.AddParameter("input", input ?? string.Empty);
        access.AddParameter("byCode", byCode);
        access.AddParameter("byBarcode", byBarcode);
        access.AddParameter("type", type ?? string.Empty);
        DataTable rows = null;
        if (access.Fill("item", ref rows, true) > 0)
        {
            item.Result = -2;
            return item;
        }
        if (rows.Rows.Count == 0)
        {
            return item;
        }
        DataRow row = rows.Rows[0];
        item.Result = (bool)row["by_code"] ? 0 : 1;
        item.Code = DataHelper.ToText(row["code"]);
        item.Barcode = DataHelper.ToText(row["barcode"]);
        item.Name = DataHelper.ToText(row["name"]);
        item.Unit = DataHelper.ToText(row["unit"]);
        item.Price = DataHelper.ToDecimal(row["price"]);
        item.Type = DataHelper.ToText(row["item_type"]);
        item.Category = DataHelper.ToText(row["category"]);
        item.Picture = row["picture"] as byte[];
        return item;
    }

    /// <summary>Hands the found values back; a lookup that found nothing leaves the arguments as they were.</summary>
    private static int Give(Item item, ref string code, ref string second, ref string name, ref string unit, ref decimal price, ref string type, ref string category)
    {
        if (item.Result == 0 || item.Result == 1)
        {
            code = item.Code;
            second = item.Barcode;
            name = item.Name;
            unit = item.Unit;
            price = item.Price;
            type = item.Type;
            category = item.Category;
        }
        return item.Result;
    }

    /// <summary>Looks the input up by code and, or, barcode.</summary>
    public int FindItem(string input, bool byCode, bool byBarcode, ref string code, ref string second, ref string name, ref string unit, ref decimal price, ref string type, ref string category)
    {
        return Give(this.Find(input, byCode, byBarcode, null), ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
    }

    /// <summary>Looks the input up by code or barcode among the items of one type.</summary>
    public int FindItem(string input, string itemType, ref string code, ref string second, ref string name, ref string unit, ref decimal price, ref string type, ref string category)
    {
        return Give(this.Find(input, true, true, itemType), ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
    }

    public int uxx(string input, bool byCode, bool byBarcode, ref string code, ref string second, ref string name, ref string unit, ref decimal price, ref string type, ref string category)
    {
        return this.FindItem(input, byCode, byBarcode, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
    }

    /// <summary>Looks the input up by code or barcode (the entry mode does not narrow it).</summary>
    public int uxx(string input, ref string code, ref string second, ref string name, ref string unit, ref decimal price, ref string type, ref string category, DataHelper.InputMode mode)
    {
        return this.FindItem(input, true, true, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
    }
}
