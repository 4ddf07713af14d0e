using System.Collections.Generic;
using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

/// <summary>
/// The invoice editor's lookups (document forms,
/// part 2): its account (a customer or supplier of the party table), and the names under which it calls the binder's location, period and hold checks.
/// </summary>
internal sealed partial class ComboBinder
{
    public bool Exists(string location) { return this.IsWarehouseOpen(location); }
    public string GetReminder(DateTime date) { return this.GetPeriodNotice(date); }
    public string CheckDateLocked(string document, DateTime date) { return this.GetPeriodNotice(date); }
    public string CheckDocumentLocked(string document, DateTime date, string documentType) { return this.CheckEditable(document, date, documentType); }
    public void SetDocumentLock(string document, string table, bool hold, string station, string userId) { this.SetLock(document, table, hold, station, userId); }

    /// <summary>Whether a line's price may go into its item's price list: empty when the item exists, else why not.</summary>
    public string ebk(string itemCode)
    {
        return this.First("SELECT 1 FROM item WHERE code = @code", "code", itemCode) == null ? Messages.ItemNotFound + ": " + itemCode : string.Empty;
    }

    /// <summary>Shows the account's code in the format of its kind of party (a customer's or a supplier's).</summary>
    public void ApplyLookupFormat(TextEdit editor, string format)
    {
        editor.Properties.DisplayFormat.FormatString = format;
        editor.Properties.EditFormat.FormatString = format;
    }

    /// <summary>The account's name (a customer or supplier of that code); empty when there is none.</summary>
    public string GetAccountName(string code)
    {
        DataRow row = this.First("SELECT name FROM party WHERE code = @code ORDER BY kind LIMIT 1", "code", code);
        return row == null ? string.Empty : DataHelper.ToText(row["name"]);
    }

    /// <summary>
    /// The defaults of the party of that name: its price level, section and region; values the
    /// party does not hold (and the two texts) are left as they are.
    /// </summary>
    public void GetAccountDefaults(string name, ref decimal priceLevel, ref string section, ref string text, ref string region, ref string secondText)
    {
        DataRow row = this.First("SELECT price_level, section, region FROM party WHERE name = @name ORDER BY kind, code LIMIT 1", "name", name);
        if (row == null)
        {
            return;
        }
        priceLevel = DataHelper.ToDecimal(row["price_level"]);
        section = DataHelper.ToText(row["section"]);
        region = DataHelper.ToText(row["region"]);
    }

    /// <summary>
    /// What an invoice takes from its account: the party's code as reference, its address and phone
    /// as the account's line, its name, payment method and credit days, and its credit limit at the
    /// session's branch. The party table keeps no carried balances or terms: those come back empty.
    /// </summary>
    public void GetAccountInfo(string account, out string reference, out string info, out string name, out string method, out string extra,
        out int days, out decimal limit, out decimal carriedBase, out decimal carriedAmount, out decimal carriedTax, out string terms)
    {
        reference = info = name = method = extra = terms = string.Empty;
        days = 0;
        limit = carriedBase = carriedAmount = carriedTax = 0m;
        DataRow row = this.First("SELECT code, name, address, phone, payment_method, credit_days FROM party WHERE code = @code ORDER BY kind LIMIT 1", "code", account);
        if (row == null)
        {
            return;
        }
        reference = DataHelper.ToText(row["code"]);
        name = DataHelper.ToText(row["name"]);
        info = (DataHelper.ToText(row["address"]) + " " + DataHelper.ToText(row["phone"])).Trim();
        method = DataHelper.ToText(row["payment_method"]);
        days = DataHelper.ToInt(row["credit_days"]);
        DataRow credit = this.First("SELECT credit_limit FROM customer_credit WHERE customer_code = @code AND branch = @branch", "code", account, "branch", AppSettings.BranchCode);
        limit = credit == null ? 0m : DataHelper.ToDecimal(credit["credit_limit"]);
    }

    /// <summary>
    /// The customer voucher's settlement rows (<paramref name="settled"/>: source document, amount,
    /// amount again) rebuilt from its lines: each live line's received amount summed under the
    /// source document it settles. A source whose lines were removed (<paramref name="removed"/>)
    /// keeps a row with nothing settled, so that its balance is posted back. The margin, the
    /// percent, the data access and the note take no part in the sums.
    /// </summary>
    public static void ebb(DataTable lines, ref DataTable settled, DataTable removed, decimal margin, decimal percent,
        DataAccess database, string note)
    {
        string codeColumn = StringResolver.sen(-1292165310);
        string amountColumn = StringResolver.sen(-1292165291);
        string loadedColumn = StringResolver.sen(-1292165277);
        if (settled == null)
        {
            settled = new DataTable();
            settled.Columns.Add(codeColumn);
            settled.Columns.Add(amountColumn, typeof(decimal));
            settled.Columns.Add(loadedColumn, typeof(decimal));
        }
        List<string> removedCodes = new List<string>();
        if (removed != null)
        {
            foreach (DataRow row in removed.Rows)
            {
                removedCodes.Add(DataHelper.ToText(row[codeColumn]));
            }
        }
        settled.Rows.Clear();
        foreach (string code in removedCodes)
        {
            settled.Rows.Add(code, 0m, 0m);
        }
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
            string code = DataHelper.ToText(line[StringResolver.sen(-1292127566)]);
            if (code.Length == 0)
            {
                continue;
            }
            decimal amount = DataHelper.ToDecimal(line[StringResolver.sen(-1292127633)]);
            DataRow total = null;
            foreach (DataRow row in settled.Rows)
            {
                if (DataHelper.ToText(row[codeColumn]) == code)
                {
                    total = row;
                }
            }
            total = total ?? settled.Rows.Add(code, 0m, 0m);
            total[amountColumn] = DataHelper.ToDecimal(total[amountColumn]) + amount;
            total[loadedColumn] = total[amountColumn];
        }
    }

    // ---- the customer voucher (DocumentTotalsForm)

    /// <summary>The serials the voucher gives out that are not in stock (empty when all are).</summary>
    public string ebc(DataTable serials, DateTime date) { return this.ebd(serials, date); }

    /// <summary>The closed-period notice of the voucher's date (the same for each of its lines).</summary>
    public string ebc(DataTable lines, DateTime date, string documentKind) { return this.GetPeriodNotice(date); }

    /// <summary>
    /// The voucher's currency defaults: the currency's rate. The currency table keeps no accounts
    /// and no tags, so those the caller holds stay as they are.
    /// </summary>
    public void ebb(string currency, ref decimal rate, ref string firstAccount, ref string firstTag, ref string secondAccount, ref string secondTag)
    {
        rate = this.GetRate(currency);
    }

    /// <summary>The customer's defaults without the carrier and tax code.</summary>
    public void ebb(string customer, out string address, out string contact, out string currency, out string taxMode, out string account,
        out int creditDays, out decimal creditLimit, out string taxRule, out decimal taxRate, out string name, out string company)
    {
        string carrier, taxCode;
        this.ebb(customer, out address, out contact, out currency, out taxMode, out account, out creditDays, out creditLimit, out taxRule,
            out taxRate, out name, out company, out carrier, out taxCode);
    }
}
