using System.Collections.Generic;
using System.Data;

/// <summary>
/// The entry forms' look-ups: the cashier's open cash fund (EntryForm4, DetailsDialog) and the
/// stock check of a settlement's consumed items (EntryForm2).
/// </summary>
internal sealed partial class ComboBinder
{
    /// <summary>
    /// The number of the cash fund that is open for the user at this computer under this name (the
    /// latest one when there are several); empty when none is open or the funds cannot be read.
    /// </summary>
    public string GetOpenFund(string userId, string station, string userName)
    {
        DataRow row = this.First("SELECT fund_no FROM cash_fund WHERE user_id = @user AND station = @station AND user_name = @name AND is_open " +
            "ORDER BY opened_at DESC LIMIT 1", "user", userId ?? string.Empty, "station", station ?? string.Empty, "name", userName ?? string.Empty);
        return row == null ? string.Empty : DataHelper.ToText(row["fund_no"]);
    }

    public string aoxa(string userId, string station, string userName) { return this.GetOpenFund(userId, station, userName); }

    /// <summary>
    /// The lines of a document that consume more of an item than is in stock (over all locations):
    /// "item (stock)" for each, comma separated; empty when every line is covered. The lines give
    /// the item in the product column and the quantity in the consumed column; lines of one item
    /// are added up first.
    /// </summary>
    public string CheckStock(DataTable lines, System.DateTime date, string documentKind)
    {
        string itemColumn = StringResolver.Get(-1292165235);
        string quantityColumn = StringResolver.Get(-1292511947);
        Dictionary<string, decimal> needed = new Dictionary<string, decimal>();
        if (lines == null || !lines.Columns.Contains(itemColumn) || !lines.Columns.Contains(quantityColumn))
        {
            return string.Empty;
        }
        foreach (DataRow line in lines.Rows)
        {
            if (line.RowState == DataRowState.Deleted)
            {
                continue;
            }
            string item = DataHelper.ToText(line[itemColumn]);
            decimal quantity = DataHelper.ToDecimal(line[quantityColumn]);
            if (item.Length > 0 && quantity > 0m)
            {
                decimal sum;
                needed.TryGetValue(item, out sum);
                needed[item] = sum + quantity;
            }
        }
        List<string> short_ = new List<string>();
        foreach (KeyValuePair<string, decimal> item in needed)
        {
            DataRow row = this.First("SELECT COALESCE(sum(quantity), 0) AS quantity FROM stock_on_hand WHERE item_code = @item", "item", item.Key);
            decimal stock = row == null ? 0m : DataHelper.ToDecimal(row["quantity"]);
            if (stock < item.Value)
            {
                short_.Add(item.Key + " (" + stock.ToString("n") + ")");
            }
        }
        return string.Join(", ", short_);
    }
}
