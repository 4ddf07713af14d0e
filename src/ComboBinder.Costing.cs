using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

/// <summary>
/// The allocation form's pick lists and customer facts under the names it calls them by: the
/// customer look-up, an item's units, the warehouse lock, the document hold, a customer's currency,
/// credit limit and name (chart of accounts, customer_credit), a currency's rate, and the serials a
/// sale takes out that are not in stock.
/// </summary>
internal sealed partial class ComboBinder
{
    public void FillLookup(LookUpEdit lookup, string sql) { this.Bind(lookup, sql); }

    public void FillUnitItems(RepositoryItemComboBox units, string itemCode) { this.FillUnits(units, itemCode); }

    public static void ebb(ComboBoxEdit combo, bool locked, int lineCount) { UpdateWarehouseState(combo, locked, lineCount); }

    public void UpdateEntryState(string document, string table, bool hold, string station, string userId) { this.SetLock(document, table, hold, station, userId); }

    /// <summary>The currency a customer's documents are kept in: his account's, else the home currency.</summary>
    public string GetStatus(string customer)
    {
        DataRow row = this.First("SELECT currency FROM account WHERE code = @code", "code", customer ?? string.Empty);
        string currency = row == null ? string.Empty : DataHelper.ToText(row["currency"]);
        return currency.Length > 0 ? currency : AppSettings.ajlh;
    }

    /// <summary>The currency's exchange rate (GetRate); the other values are not the currency's and stay as they are.</summary>
    public void ReadRate(string currency, ref decimal rate, ref string first, ref string second, ref string third, ref string fourth)
    {
        rate = this.GetRate(currency);
    }

    /// <summary>
    /// What a sale takes from its customer: the name and currency of his account and his credit
    /// limit at the session's branch. The chart holds none of the other defaults (memo, tax mode,
    /// address, tax rule and rate, terms, tax code), which come back empty or 0.
    /// </summary>
    public void ReadRecord(string customer, out string name, out string memo, out string currency, out string taxMode, out string address,
        out int count, out decimal creditLimit, out string taxRule, out decimal taxRate, out string terms, out string taxCode)
    {
        name = memo = currency = taxMode = address = taxRule = terms = taxCode = string.Empty;
        count = 0;
        creditLimit = taxRate = 0m;
        DataRow row = this.First("SELECT name, currency FROM account WHERE code = @code", "code", customer ?? string.Empty);
        if (row != null)
        {
            name = DataHelper.ToText(row["name"]);
            currency = DataHelper.ToText(row["currency"]);
        }
        DataRow credit = this.First("SELECT credit_limit FROM customer_credit WHERE customer_code = @code AND branch = @branch",
            "code", customer ?? string.Empty, "branch", AppSettings.ajlf);
        if (credit != null)
        {
            creditLimit = DataHelper.ToDecimal(credit["credit_limit"]);
        }
    }

    /// <summary>
    /// The serials (the table's serial column) that a sale would take out but that are not in stock
    /// (taken in no more often than out), comma separated; empty when all are.
    /// </summary>
    public string ebe(DataTable serials, DateTime date)
    {
        string column = StringResolver.sen(-1292149093);
        List<string> codes = new List<string>();
        if (serials != null && serials.Columns.Contains(column))
        {
            foreach (DataRow row in serials.Rows)
            {
                if (row.RowState != DataRowState.Deleted && DataHelper.ToText(row[column]).Length > 0)
                {
                    codes.Add(DataHelper.ToText(row[column]));
                }
            }
        }
        if (codes.Count == 0)
        {
            return string.Empty;
        }
        object[] missing = this.List("SELECT s.code FROM unnest(@codes) AS s(code) WHERE (SELECT count(*) FILTER (WHERE direction = 'in') "
            + "- count(*) FILTER (WHERE direction = 'out') FROM serial_entry WHERE serial_no = s.code) <= 0", "codes", codes.ToArray());
        return string.Join(", ", missing);
    }
}
