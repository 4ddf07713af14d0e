using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// The entry forms' look-ups: the cashier's open cash fund (EntryForm4, DetailsDialog), the stock
/// check of a settlement's consumed items (EntryForm2), and the sale's checks, customer facts,
/// record hold, receipt mark and distribution of its lines (EntryEditForm5).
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

    // ---- the sale (EntryEditForm5)

    public bool IsWarehouseActive(string warehouse) { return this.IsWarehouseOpen(warehouse); }

    public bool IsAccountActive(string account) { return this.IsOwnerActive(account); }

    public string CheckDate(DateTime date) { return this.GetPeriodNotice(date); }

    /// <summary>The serials the sale's linked rows take out that are not in stock (empty when all are).</summary>
    public string CheckDate(DataTable serials, DateTime date) { return this.ebd(serials, date); }

    /// <summary>The closed-period notice of the sale's date (the same for each of its lines).</summary>
    public string CheckPeriod(DataTable lines, DateTime date, string documentKind) { return this.GetPeriodNotice(date); }

    public void UnlockRecord(string document, string table, bool hold, string station, string userId) { this.SetLock(document, table, hold, station, userId); }

    public void GetRate(string currency, ref decimal rate, ref string first, ref string second, ref string third, ref string fourth) { this.ParseRate(currency, ref rate, ref first, ref second, ref third, ref fourth); }

    /// <summary>The currency the customer is billed in: his account's, or the base currency when it has none.</summary>
    public string GetCategory(string customer)
    {
        string name, currency;
        decimal limit;
        this.CustomerFacts(customer, out name, out currency, out limit);
        return currency.Length > 0 ? currency : AppSettings.BaseCurrency;
    }

    /// <summary>
    /// What a sale takes from its customer (GetAccountInfo): code, name, billing currency, payment
    /// method, credit days and limit. The party table keeps no supplier, price mode, unit rate,
    /// discount mode or fixed price for a customer: those come back empty.
    /// </summary>
    public void GetCustomerInfo(string customer, out string code, out string name, out string currency, out string paymentType, out string supplier,
        out int days, out decimal limit, out string priceMode, out decimal unitRate, out string discountMode, out string fixedPrice)
    {
        string info, extra, terms;
        decimal carriedBase, carriedAmount, carriedTax;
        this.GetAccountInfo(customer, out code, out info, out name, out paymentType, out extra, out days, out limit, out carriedBase, out carriedAmount, out carriedTax, out terms);
        currency = this.GetCategory(customer);
        supplier = priceMode = discountMode = fixedPrice = string.Empty;
        unitRate = 0m;
    }

    /// <summary>Notes that the sale's receipt was printed (again): when, and how many times.</summary>
    public void MarkPrinted(string documentNo)
    {
        this.Run("INSERT INTO receipt_print (document_no) VALUES (@document) " +
            "ON CONFLICT (document_no) DO UPDATE SET printed_at = now(), times = receipt_print.times + 1", "document", documentNo);
    }

    /// <summary>
    /// Spreads the sale's lines over their items into <paramref name="totals"/> (item code, and its
    /// net amount twice): each live line's amount less the header discount's percent of it. The
    /// removed rows, the credit left, the data access, payment kind, fixed price and the rounding
    /// flag take no part in the spread.
    /// </summary>
    public static void Distribute(DataTable lines, ref DataTable totals, DataTable removed, decimal percent, decimal left, DataAccess database,
        string paymentKind, string fixedPrice, bool round)
    {
        string codeColumn = StringResolver.Get(-1292165310);
        string amountColumn = StringResolver.Get(-1292165291);
        string secondColumn = StringResolver.Get(-1292165277);
        if (totals == null)
        {
            totals = new DataTable(StringResolver.Get(-1292184756));
            totals.Columns.Add(codeColumn);
            totals.Columns.Add(amountColumn, typeof(decimal));
            totals.Columns.Add(secondColumn, typeof(decimal));
        }
        totals.Rows.Clear();
        if (lines == null)
        {
            return;
        }
        foreach (DataRow line in lines.Rows)
        {
            if (line.RowState == DataRowState.Deleted)
            {
                continue;
            }
            string item = DataHelper.ToText(line[StringResolver.Get(-1292764032)]);
            decimal amount = DataHelper.ToDecimal(line[StringResolver.Get(-1292790349)]);
            amount -= amount * percent / 100m;
            DataRow total = null;
            foreach (DataRow row in totals.Rows)
            {
                if (DataHelper.ToText(row[codeColumn]) == item)
                {
                    total = row;
                }
            }
            total = total ?? totals.Rows.Add(item, 0m, 0m);
            total[amountColumn] = DataHelper.ToDecimal(total[amountColumn]) + amount;
            total[secondColumn] = total[amountColumn];
        }
    }

    // ---- the sales invoice (EntryEditForm4)

    /// <summary>Holds the invoice for the user at the station while it is open, or frees it (SetLock).</summary>
    public void LogView(string document, string table, bool hold, string station, string userId) { this.SetLock(document, table, hold, station, userId); }

    // ---- the item document (EntryEditForm)

    /// <summary>
    /// The document's four units: each one's factor to the base unit as the unit table gives it for
    /// any item (1 for an empty or unknown unit). The unit table keeps no unit options: those stay
    /// as they were.
    /// </summary>
    public void ebb(string unit1, string unit2, string unit3, string unit4, ref decimal factor1, ref decimal factor2, ref decimal factor3,
        ref decimal factor4, ref int option1, ref int option2, ref int option3, ref int option4, ref int option5, ref int option6,
        ref int option7, ref int option8)
    {
        factor1 = this.UnitFactor(unit1);
        factor2 = this.UnitFactor(unit2);
        factor3 = this.UnitFactor(unit3);
        factor4 = this.UnitFactor(unit4);
    }

    private decimal UnitFactor(string unit)
    {
        DataRow row = string.IsNullOrEmpty(unit) ? null : this.First("SELECT max(factor) AS factor FROM item_unit WHERE unit = @unit", "unit", unit);
        return row == null || row["factor"] == DBNull.Value ? 1m : DataHelper.ToDecimal(row["factor"]);
    }
}
