using System;
using System.Collections;

/// <summary>
/// The cost of the goods a sale takes out, stored with its header: each line's quantity in base units
/// at the item's average cost over its locations (stock_on_hand).
/// </summary>
internal static class CostCalculator2
{
    /// <summary>
    /// The cost of the lines (Records.ItemRow: item, unit, quantity) on the date, for the customer and
    /// the sale's total; 0 for none. The average cost is the one standing now.
    /// </summary>
    public static decimal psn(DateTime date, string customer, decimal total, ArrayList lines)
    {
        decimal cost = 0m;
        if (lines == null)
        {
            return cost;
        }
        PriceCalculator calculator = new PriceCalculator(AppContext.CurrentUser);
        foreach (object line in lines)
        {
            if (!(line is Records.ItemRow))
            {
                continue;
            }
            Records.ItemRow row = (Records.ItemRow)line;
            BatchWriter unused = null;
            // The average cost of one base unit, times the line's quantity in base units.
            cost += calculator.GetAverageCost(row.ItemCode, string.Empty, 1, ref unused) * calculator.ConvertQuantity(row.ItemCode, row.UnitCode, row.Quantity);
        }
        return Math.Round(cost, AppSettings.DecimalPlaces);
    }
}
