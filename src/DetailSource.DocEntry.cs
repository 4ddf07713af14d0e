using System.Data;

/// <summary>The inventory document's item look-ups (DocumentEntryForm): an item's components with their prices.</summary>
internal sealed partial class DetailSource
{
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
