using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

/// <summary>
/// Fills the forms' pick lists (units of an item from item_unit, warehouses, currencies, look-ups
/// from a given query) and answers the small checks they make while a document is entered:
/// exchange rates (table currency), open warehouses (warehouse), closed periods (period_close),
/// documents held open by a user (document_lock) and item names. Values go in as parameters.
/// </summary>
internal sealed partial class ComboBinder
{
    private readonly Connection connection;

    public ComboBinder(Connection connection)
    {
        this.connection = connection;
    }

    public ComboBinder(string connectionString)
        : this(new Connection(connectionString))
    {
    }

    private DataRow First(string sql, params object[] namesAndValues)
    {
        return DataAccess.FirstRow(this.connection, sql, namesAndValues);
    }

    /// <summary>Runs a statement of the binder's own. Its callers report nothing: a hold or a currency that could not be stored is simply not there when it is read.</summary>
    private void Run(string sql, params object[] namesAndValues)
    {
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery(sql);
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            access.AddParameter((string)namesAndValues[i], namesAndValues[i + 1]);
        }
        string error;
        access.Execute(true, out error);
    }

    // ---- currencies ----

    /// <summary>The exchange rate of the currency; 1 for a currency with no rate stored (the home currency).</summary>
    public decimal GetRate(string currency)
    {
        DataRow row = this.First("SELECT rate FROM currency WHERE code = @code", "code", currency);
        return row == null ? 1m : DataHelper.ToDecimal(row["rate"]);
    }
    public decimal GetExchangeRate(string currency) { return this.GetRate(currency); }

    /// <summary>How an amount in the currency is converted with its rate: "*" (multiplied) or "/" (divided); "" for a currency not in the table (the empty one included).</summary>
    public string ebf(string currency)
    {
        DataRow row = this.First("SELECT operation FROM currency WHERE code = @code", "code", currency);
        return row == null ? string.Empty : DataHelper.ToText(row["operation"]);
    }

    /// <summary>The amount converted with the rate: divided for "/", multiplied otherwise; a zero rate leaves it as it is.</summary>
    public decimal ebb(string operation, decimal rate, decimal amount)
    {
        if (rate == 0m)
        {
            return amount;
        }
        return operation == "/" ? amount / rate : amount * rate;
    }

    /// <summary>Adds a currency met on a document to the currency list (rate 1) when it is not in it yet.</summary>
    public void RegisterCurrency(string currency)
    {
        if (!string.IsNullOrEmpty(currency))
        {
            this.Run("INSERT INTO currency (code) VALUES (@code) ON CONFLICT (code) DO NOTHING", "code", currency);
        }
    }

    // ---- warehouses ----

    /// <summary>Whether the warehouse (or location) exists and is open for postings.</summary>
    public bool IsWarehouseOpen(string warehouse)
    {
        DataRow row = this.First("SELECT is_open FROM warehouse WHERE code = @code", "code", warehouse);
        return row != null && DataHelper.ToBoolean(row["is_open"]);
    }
    public bool IsValid(string warehouse) { return this.IsWarehouseOpen(warehouse); }

    // ---- closed periods ----

    /// <summary>
    /// Empty when the date lies after the last closed period; otherwise the date up to which the
    /// books are closed, as the notice that the forms add to their message.
    /// </summary>
    public string GetPeriodNotice(DateTime date)
    {
        DataRow row = this.First("SELECT max(closed_until) AS closed_until FROM period_close WHERE closed_until >= @date", "date", date.Date);
        if (row == null || row["closed_until"] == DBNull.Value)
        {
            return string.Empty;
        }
        return ((DateTime)row["closed_until"]).ToShortDateString();
    }

    public string GetDateWarning(DateTime date) { return this.GetPeriodNotice(date); }
    public string GetDateNotice(DateTime date) { return this.GetPeriodNotice(date); }

    /// <summary>Whether the document dated so may still be changed: empty, or the closed period's notice.</summary>
    public string CheckEditable(string document, DateTime date, string documentType)
    {
        return this.GetPeriodNotice(date);
    }

    // ---- documents held open ----

    /// <summary>Marks the document of the table as held by the user at the station, or frees it (hold false).</summary>
    public void SetLock(string document, string table, bool hold, string station, string userId)
    {
        if (hold)
        {
            this.Run("INSERT INTO document_lock (table_name, document_code, station, user_id) VALUES (@table, @document, @station, @user) " +
                "ON CONFLICT (table_name, document_code) DO UPDATE SET station = EXCLUDED.station, user_id = EXCLUDED.user_id, locked_at = now()",
                "table", table, "document", document, "station", station, "user", userId);
        }
        else
        {
            this.Run("DELETE FROM document_lock WHERE table_name = @table AND document_code = @document", "table", table, "document", document);
        }
    }
    public void RegisterAccess(string document, string table, bool hold, string station, string userId) { this.SetLock(document, table, hold, station, userId); }

    /// <summary>
    /// Empty when nobody else holds the document; otherwise who holds it ("user / station"), or the
    /// error when the holds cannot be read.
    /// </summary>
    public string CheckLocked(string document, string table, string station, string userId)
    {
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery("SELECT user_id, station FROM document_lock WHERE table_name = @table AND document_code = @document " +
            "AND NOT (station = @station AND user_id = @user)");
        access.AddParameter("table", table);
        access.AddParameter("document", document);
        access.AddParameter("station", station);
        access.AddParameter("user", userId);
        DataTable rows = null;
        string error;
        if (access.Fill("document_lock", ref rows, out error, true) > 0)
        {
            return error;
        }
        if (rows.Rows.Count == 0)
        {
            return string.Empty;
        }
        return DataHelper.ToText(rows.Rows[0]["user_id"]) + " / " + DataHelper.ToText(rows.Rows[0]["station"]);
    }

    // ---- item names ----

    /// <summary>The item's name, empty when there is no such item.</summary>
    public string GetName(string itemCode)
    {
        DataRow row = this.First("SELECT name FROM item WHERE code = @code", "code", itemCode);
        return row == null ? string.Empty : DataHelper.ToText(row["name"]);
    }

    /// <summary>The item's base unit, empty when there is no such item.</summary>
    public string GetUnit(string itemCode)
    {
        DataRow row = this.First("SELECT unit FROM item WHERE code = @code", "code", itemCode);
        return row == null ? string.Empty : DataHelper.ToText(row["unit"]);
    }
    // ---- pick lists ----

    /// <summary>The first column of every row that the SQL reads with the parameters; empty when it fails.</summary>
    private object[] List(string sql, params object[] namesAndValues)
    {
        DataTable rows = DataAccess.ReadRows(this.connection, sql, namesAndValues);
        object[] values = new object[rows == null ? 0 : rows.Rows.Count];
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = rows.Rows[i][0];
        }
        return values;
    }

    private static void Fill(RepositoryItemComboBox properties, object[] values, bool withEmpty)
    {
        properties.Items.Clear();
        if (withEmpty)
        {
            properties.Items.Add(string.Empty);
        }
        properties.Items.AddRange(values);
    }

    /// <summary>Lists the units the item is counted in.</summary>
    public void FillUnits(RepositoryItemComboBox units, string itemCode)
    {
        Fill(units, this.List("SELECT unit FROM item_unit WHERE item_code = @item ORDER BY factor, unit", "item", itemCode), false);
    }

    public void BindUnits(RepositoryItemComboBox units, string itemCode) { this.FillUnits(units, itemCode); }

    /// <summary>Lists the warehouses (branches, locations); withEmpty puts an empty entry first, for "all".</summary>
    public void BindBranches(ComboBoxEdit combo, bool withEmpty)
    {
        Fill(combo.Properties, this.List("SELECT code FROM warehouse ORDER BY code"), withEmpty);
    }

    public void Bind(ComboBoxEdit combo, bool withEmpty) { this.BindBranches(combo, withEmpty); }
    public void ebc(ComboBoxEdit combo) { this.BindBranches(combo, false); }

    public void ebc(RepositoryItemComboBox locations)
    {
        Fill(locations, this.List("SELECT code FROM warehouse ORDER BY code"), false);
    }

    /// <summary>
    /// Lists the open warehouses for a document. locked tells whether its warehouse is fixed: it is
    /// for a document that is no longer new, whose stock has been posted there. The form is cleared when
    /// it is filled, so the list opens again unless locked.
    /// </summary>
    public void FillWarehouses(ComboBoxEdit combo, DataHelper.EditMode mode, out bool locked)
    {
        Fill(combo.Properties, this.List("SELECT code FROM warehouse WHERE is_open ORDER BY code"), false);
        locked = !(mode == DataHelper.EditMode.New || mode == DataHelper.EditMode.NewState || mode == DataHelper.EditMode.Add
            || mode == DataHelper.EditMode.AddNew || mode == DataHelper.EditMode.Addnew || mode == DataHelper.EditMode.Insert);
        UpdateWarehouseState(combo, locked, 0);
    }

    /// <summary>The warehouse can be changed only while it is not fixed and the document has no lines yet.</summary>
    public static void UpdateWarehouseState(ComboBoxEdit combo, bool locked, int lineCount)
    {
        combo.Enabled = !locked && lineCount == 0;
    }

    /// <summary>Lists the currencies.</summary>
    public void ebh(ComboBoxEdit combo)
    {
        Fill(combo.Properties, this.List("SELECT code FROM currency ORDER BY code"), false);
    }

    /// <summary>
    /// Gives the look-up the rows that the query reads: the first column is the value, the second
    /// (when there is one) is shown. A query that fails leaves the look-up empty.
    /// </summary>
    public void Bind(LookUpEdit lookup, string sql)
    {
        DataTable rows = DataAccess.ReadRows(this.connection, sql);
        lookup.Properties.ValueMember = rows == null || rows.Columns.Count == 0 ? string.Empty : rows.Columns[0].ColumnName;
        lookup.Properties.DisplayMember = rows == null || rows.Columns.Count == 0 ? string.Empty : rows.Columns[Math.Min(1, rows.Columns.Count - 1)].ColumnName;
        lookup.Properties.DataSource = rows;
    }

    public void BindLookup(LookUpEdit lookup, string sql) { this.Bind(lookup, sql); }
    public void BindCustomers(LookUpEdit lookup, string sql) { this.Bind(lookup, sql); }
}
