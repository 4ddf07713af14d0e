using System.Collections.Generic;
using System.Data;

/// <summary>
/// The document forms' checks: whether a document's warehouse is active, a currency's rate, and
/// the serial numbers of a document against the serial movements.
/// </summary>
internal sealed partial class ComboBinder
{
    /// <summary>The values of the query's first column, or none when it cannot be read.</summary>
    private List<string> Values(string sql, params object[] namesAndValues)
    {
        List<string> values = new List<string>();
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery(sql);
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            access.AddParameter((string)namesAndValues[i], namesAndValues[i + 1]);
        }
        DataTable rows = null;
        if (access.Fill(string.Empty, ref rows, true) > 0)
        {
            return values;
        }
        foreach (DataRow row in rows.Rows)
        {
            values.Add(DataHelper.ToText(row[0]));
        }
        return values;
    }

    /// <summary>Whether the document's warehouse is open (IsWarehouseOpen).</summary>
    public bool IsActive(string warehouse) { return this.IsWarehouseOpen(warehouse); }

    /// <summary>The currency's exchange rate (GetRate); the other values are not the currency's and stay as they are.</summary>
    public void ParseRate(string currency, ref decimal rate, ref string first, ref string second, ref string third, ref string fourth)
    {
        rate = this.GetRate(currency);
    }

    /// <summary>
    /// The serials a document takes in that are already in stock (taken in more often than out):
    /// comma separated, empty when there are none. The serials stand in the table's serial column.
    /// </summary>
    public string ValidateSerials(DataTable serials, System.DateTime date)
    {
        return this.SerialsWhere(serials, "> 0");
    }

    /// <summary>The serials a document takes out that are not in stock; empty when all are.</summary>
    public string ebd(DataTable serials, System.DateTime date)
    {
        return this.SerialsWhere(serials, "<= 0");
    }

    private string SerialsWhere(DataTable serials, string stockTest)
    {
        string column = StringResolver.Get(-1292149093);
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
        List<string> found = this.Values("SELECT s.code FROM unnest(@codes) AS s(code) WHERE (SELECT COUNT(*) FILTER (WHERE direction = 'in') "
            + "- COUNT(*) FILTER (WHERE direction = 'out') FROM serial_entry WHERE serial_no = s.code) " + stockTest, "codes", codes.ToArray());
        return string.Join(", ", found);
    }

    /// <summary>Whether the owner (an account, party or group code of a voucher) stands in the chart of accounts.</summary>
    public bool IsOwnerActive(string code)
    {
        return this.Values("SELECT code FROM account WHERE code = @code", "code", code ?? string.Empty).Count > 0;
    }

    /// <summary>
    /// The next number of the table's number column: one above the highest stored, "1" for an empty
    /// table; empty when the table cannot be read.
    /// </summary>
    public string NextNumber(string table, string column)
    {
        List<string> highest = this.Values("SELECT (COALESCE(MAX(CAST(" + column + " AS numeric)), 0) + 1)::text FROM " + table);
        return highest.Count == 0 ? string.Empty : highest[0];
    }

    /// <summary>
    /// What a voucher takes from its account: the account's code, name and currency from the chart.
    /// The chart holds none of the other defaults, which come back empty or 0.
    /// </summary>
    public void Process(string account, out string code, out string name, out string currency, out string taxAction, out string defaultItem,
        out int position, out decimal opening, out string entryMode, out decimal baseAmount, out string secondaryMode, out string defaultUnit)
    {
        code = name = currency = taxAction = defaultItem = entryMode = secondaryMode = defaultUnit = string.Empty;
        position = 0;
        opening = baseAmount = 0m;
        DataRow row = this.First("SELECT code, name, currency FROM account WHERE code = @code", "code", account ?? string.Empty);
        if (row != null)
        {
            code = DataHelper.ToText(row["code"]);
            name = DataHelper.ToText(row["name"]);
            currency = DataHelper.ToText(row["currency"]);
        }
    }
}
