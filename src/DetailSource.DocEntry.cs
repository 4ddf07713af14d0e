using System.Data;
using DevExpress.XtraEditors;

/// <summary>The inventory document's item look-ups (DocumentEntryForm): its short item look-up and an item's components with their prices.</summary>
internal sealed partial class DetailSource
{
    /// <summary>
    /// The assembly line's item look-up: the item by code or barcode, its picture shown; its code,
    /// barcode, name, unit, price, type and category come back. The item table keeps no tax type,
    /// currency, rate or weight, which stay as the caller gave them.
    /// </summary>
    public int uxx(string input, string itemType, PictureEdit picture, LabelControl label, ref string code, ref string barcode, ref string name,
        ref string unit, ref decimal price, ref string type, ref string category, ref string taxType, ref string currency, ref string rate, ref decimal weight)
    {
        int result = this.FindItem(input, itemType, ref code, ref barcode, ref name, ref unit, ref price, ref type, ref category);
        this.ShowPicture(code, picture, label);
        return result;
    }

    /// <summary>
    /// An item's components (GetComponents) with each one's price for its unit at the default price
    /// level and its type, as an assembly's component lines take them.
    /// </summary>
    public DataTable GetDetailRows(string itemCode)
    {
        DataTable components = this.GetComponents(itemCode);
        string price = StringResolver.Get(-1292764141);
        string type = StringResolver.Get(-1292033226);
        components.Columns.Add(price, typeof(decimal));
        components.Columns.Add(type, typeof(string));
        PriceCalculator prices = new PriceCalculator(this.connection);
        foreach (DataRow row in components.Rows)
        {
            string component = DataHelper.ToText(row[StringResolver.Get(-1292658218)]);
            string unit = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
            row[price] = prices.GetPrice(component, unit, AppSettings.DefaultPriceType, 1m);
            row[type] = row[StringResolver.Get(-1292801657)];
        }
        return components;
    }
}
