using System;
using System.Data;
using System.Drawing;
using System.IO;
using DevExpress.XtraEditors;

/// <summary>
/// Looks up the item that is typed into a line (table item): by its code, or else by its barcode.
/// A lookup gives 0 when the code matched, 1 when the barcode did (the item's code is then handed
/// back in its place), -1 when no item matches and -2 when the items cannot be read. The found
/// values come back through the ref arguments, in the order code, second code, name, unit, price,
/// type, category: the forms keep the third as the line's name and the fourth as its unit. The
/// second is the barcode, and in the lookups that show the item its id (the code), which the
/// stock check and the units take. Values the item table does not hold come back empty.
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

    /// <summary>
    /// Finds the item: by code when byCode, by barcode when byBarcode; with a type, only items of
    /// that type count.
    /// </summary>
    private Item Find(string input, bool byCode, bool byBarcode, string type)
    {
        Item item = new Item();
        DataTable rows = DataAccess.ReadRows(this.connection,
            "SELECT code, barcode, name, unit, price, item_type, category, picture, code = @input AS by_code FROM item " +
            "WHERE ((@byCode AND code = @input) OR (@byBarcode AND barcode = @input)) AND (@type = '' OR item_type = @type) " +
            "ORDER BY by_code DESC LIMIT 1",
            "input", input ?? string.Empty, "byCode", byCode, "byBarcode", byBarcode, "type", type ?? string.Empty);
        if (rows == null)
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

    /// <summary>
    /// Looks the input up by its code and, with byBarcode, by its barcode too. The first flag does
    /// not narrow it: the line grids pass (false, true) or (true, false) for an item code typed in.
    /// </summary>
    public int FindItem(string input, bool byCode, bool byBarcode, ref string code, ref string second, ref string name, ref string unit, ref decimal price, ref string type, ref string category)
    {
        return Give(this.Find(input, true, byBarcode, null), ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
    }

    /// <summary>Looks the input up by code or barcode among the items of one type; the price at the price level (PriceAtLevel).</summary>
    public int FindItem(string input, string itemType, ref string code, ref string second, ref string name, ref string unit, ref decimal price, ref string type, ref string category)
    {
        int result = Give(this.Find(input, true, true, itemType), ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
        price = this.PriceAtLevel(code, unit, price);
        return result;
    }

    /// <summary>Looks the input up by its code only (InputMode.ByCode).</summary>
    public int LookupItem(string input, ref string code, ref string second, ref string name, ref string unit, ref decimal price, ref string type, ref string category, InputMode mode)
    {
        return this.FindItem(input, true, false, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
    }

    /// <summary>Looks the input up by code or barcode (the entry mode does not narrow it).</summary>
    public int uxx(string input, ref string code, ref string second, ref string name, ref string unit, ref decimal price, ref string type, ref string category, DataHelper.InputMode mode)
    {
        return this.FindItem(input, true, true, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
    }
    /// <summary>Shows the found item's picture and name; a lookup that found nothing clears both.</summary>
    private static void Show(Item item, PictureEdit picture, LabelControl label)
    {
        bool found = item.Result == 0 || item.Result == 1;
        Image image = null;
        if (found && item.Picture != null)
        {
            using (MemoryStream stream = new MemoryStream(item.Picture))
            {
                image = new Bitmap(Image.FromStream(stream));
            }
        }
        picture.EditValue = image;
        label.Text = found ? item.Name : string.Empty;
    }

    /// <summary>Shows the picture and the name of the item with this code.</summary>
    public void ShowPicture(string itemCode, PictureEdit picture, LabelControl label)
    {
        Show(this.Find(itemCode, true, false, null), picture, label);
    }

    /// <summary>The item's price for the unit at the price level in use (item_price), else the given list price.</summary>
    private decimal PriceAtLevel(string code, string unit, decimal listPrice)
    {
        decimal levelPrice = new PriceCalculator(this.connection).GetPrice(code, unit, AppSettings.PriceLevel, 1m);
        return levelPrice != 0m ? levelPrice : listPrice;
    }

    /// <summary>
    /// Looks the input up by code or barcode, shows the item's picture and name, and hands its values
    /// back, the price at the price level (PriceAtLevel); tax and unitGroup, which the item table does
    /// not hold, come back empty.
    /// </summary>
    public int Lookup(string input, PictureEdit picture, LabelControl label, ref string code, ref string second, ref string name, ref string unit, ref decimal price, ref string type, ref string category, ref string tax, ref string unitGroup)
    {
        int result = this.uxx(input, picture, label, true, ref code, ref second, ref name, ref unit, ref price, ref type, ref category, ref tax, ref unitGroup);
        price = this.PriceAtLevel(code, unit, price);
        return result;
    }

    /// <summary>As Lookup; with byBarcode false the input is matched by code only. The second value is the item's id (its code).</summary>
    public int uxx(string input, PictureEdit picture, LabelControl label, bool byBarcode, ref string code, ref string second, ref string name, ref string unit, ref decimal price, ref string type, ref string category, ref string extra1, ref string extra2)
    {
        Item item = this.Find(input, true, byBarcode, null);
        Show(item, picture, label);
        int result = Give(item, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
        if (result == 0 || result == 1)
        {
            second = item.Code;
            extra1 = string.Empty;
            extra2 = string.Empty;
        }
        return result;
    }
}
