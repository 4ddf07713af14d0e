using System;
using System.Data;
using System.Text.RegularExpressions;
using Npgsql;

/// <summary>
/// Runs one statement at a time on a database: a given SQL text with named parameters, or an
/// INSERT, UPDATE or DELETE built on a named table (BeginCommand, values, AddWhere). Reads come
/// back as a DataTable with 0, or 1 on failure; the builder's run (ExecuteCommand) gives 0 or throws
/// DataAccessException, Execute(bool, out string) gives 0 or 1 and the error.
/// The obfuscated and alternative names that the forms use are one-line aliases of these members.
/// </summary>
internal sealed class DataAccess
{
    /// <summary>What a built statement does.</summary>
    public enum CommandKind
    {
        Insert,
        Update,
        Delete,
        UpdateWhere = Update,
        generatesql = Insert,
        updatesql = Update,
        aju = Delete,
        jtAdd = Insert,
        jtModify = Update,
        jtDelete = Delete,
        as_INSERT = Insert,
        as_UPDATE = Update
    }

    private readonly Connection connection;
    private SqlStatement statement;

    public DataAccess(Connection connection)
    {
        this.connection = connection;
    }

    public DataAccess(string connectionString)
        : this(new Connection(connectionString))
    {
    }

    // ---- the statement's text ----

    /// <summary>Starts a new statement that runs the given SQL.</summary>
    public void SetQuery(string sql)
    {
        this.statement = new SqlStatement(sql);
    }

    /// <summary>Starts a new statement that reads every row of the table.</summary>
    public void SetTable(string table)
    {
        this.SetQuery("SELECT * FROM " + table);
    }

    /// <summary>Appends text to the statement's SQL.</summary>
    public void Add(string sql)
    {
        this.Current.AppendText(sql);
    }

    /// <summary>Appends text and, after it, a placeholder for the value.</summary>
    public void Add(string sql, object value)
    {
        this.Current.AppendText(sql);
        this.Current.AppendValue(value);
    }
    public void SetSql(string sql) { this.SetQuery(sql); }
    public void SetCommandText(string sql) { this.SetQuery(sql); }
    public void SetCommand(string sql) { this.SetQuery(sql); }
    public void LoadCommand(string sql) { this.SetQuery(sql); }
    public void PrepareQuery(string sql) { this.SetQuery(sql); }
    public void Prepare(string sql) { this.SetQuery(sql); }
    public void Query(string sql) { this.SetQuery(sql); }
    public void Execute(string sql) { this.SetQuery(sql); }
    public void Run(string sql) { this.SetQuery(sql); }
    public void jtOpenQuery(string sql) { this.SetQuery(sql); }
    public void as_perintahSQL(string sql) { this.SetQuery(sql); }

    // ---- a built statement ----

    /// <summary>Starts a new INSERT, UPDATE or DELETE on the table.</summary>
    public void BeginCommand(CommandKind kind, string table)
    {
        SqlStatement.Kind built = kind == CommandKind.Insert ? SqlStatement.Kind.Insert
            : kind == CommandKind.Update ? SqlStatement.Kind.Update : SqlStatement.Kind.Delete;
        this.statement = new SqlStatement(built, table);
    }
    public void Begin(CommandKind kind, string table) { this.BeginCommand(kind, table); }
    public void SetCommand(CommandKind kind, string table) { this.BeginCommand(kind, table); }
    public void Add(CommandKind kind, string table) { this.BeginCommand(kind, table); }
    public void jtAddData(CommandKind kind, string table) { this.BeginCommand(kind, table); }
    public void as_perintahSQL(CommandKind kind, string table) { this.BeginCommand(kind, table); }

    // ---- values: a column of the INSERT/UPDATE, or a named parameter of the SQL text ----

    /// <summary>
    /// A named value; a text that holds its own @name (ProgressForm's "where KODE_DISTRIK =
    /// @KODE_DISTRIK") is appended to the SQL and the value bound to that name.
    /// </summary>
    public void AddParameter(string name, object value)
    {
        Match own = Regex.Match(name, @"\s@(\w+)");
        if (own.Success)
        {
            this.Current.AppendText(" " + name);
            name = own.Groups[1].Value;
        }
        this.Current.AddValue(name, value);
    }
    public void SetParameter(string name, object value) { this.AddParameter(name, value); }
    public void Query(string name, object value) { this.AddParameter(name, value); }
    public void Execute(string name, object value) { this.AddParameter(name, value); }
    public void Run(string name, object value) { this.AddParameter(name, value); }
    public void AddPar(string name, object value) { this.AddParameter(name, value); }
    public void SetPar(string name, object value) { this.AddParameter(name, value); }
    public void as_tambahParameter(string name, object value) { this.AddParameter(name, value); }
    public void AddInsertValue(string name, object value) { this.AddParameter(name, value); }
    public void AddUpdateValue(string name, object value) { this.AddParameter(name, value); }
    public void AddInsertField(string name, object value) { this.AddParameter(name, value); }
    public void AddUpdateField(string name, object value) { this.AddParameter(name, value); }
    public void SetValue(string name, object value) { this.AddParameter(name, value); }
    public void Insert(string name, object value) { this.AddParameter(name, value); }
    public void Edit(string name, object value) { this.AddParameter(name, value); }
    public void jtSetUpdateData(string name, object value) { this.AddParameter(name, value); }
    public void jtSetRecordData(string name, object value) { this.AddParameter(name, value); }
    public void as_tambahField(string name, object value) { this.AddParameter(name, value); }

    // ---- WHERE conditions ----

    /// <summary>
    /// Adds "field op value" to the WHERE clause; join links it to the next condition. An op given
    /// as a condition with the value's place, ItemListForm's "ID = {0}" on its name field with the
    /// name that keys its rows (its ID cell is kept equal to the name), is "field = value".
    /// </summary>
    public void AddWhere(string field, string op, object value, string join)
    {
        if (op.EndsWith("= {0}"))
        {
            op = "=";
        }
        this.Current.AddCondition(field, op, value, join);
    }

    /// <summary>Adds "field = value" to the WHERE clause.</summary>
    public void SetCondition(string field, object value)
    {
        this.AddWhere(field, "=", value, string.Empty);
    }
    public void AddCondition(string field, string op, object value, string join) { this.AddWhere(field, op, value, join); }
    public void Where(string field, string op, object value, string join) { this.AddWhere(field, op, value, join); }
    public void jtSetQueryCondition(string field, string op, object value, string join) { this.AddWhere(field, op, value, join); }
    public void as_tambahParameterWhere(string field, string op, object value, string join) { this.AddWhere(field, op, value, join); }
    public void as_tambahParameterFilter(string field, object value) { this.SetCondition(field, value); }

    // ---- running ----

    /// <summary>
    /// Runs the statement and hands its rows back in a table of that name: 0, or 1 with the error.
    /// With reset the statement is cleared afterwards, ready for the next one.
    /// </summary>
    public int Fill(string tableName, ref DataTable table, out string error, bool reset)
    {
        error = string.Empty;
        SqlStatement current = this.statement;
        if (reset)
        {
            this.statement = null;
        }
        try
        {
            table = this.connection.Use(db => Read(current, db, tableName));
            return 0;
        }
        catch (Exception ex)
        {
            error = DataAccessException.Describe(ex, current == null ? string.Empty : current.Sql);
            return 1;
        }
    }

    public int Fill(string tableName, ref DataTable table, bool reset)
    {
        string error;
        return this.Fill(tableName, ref table, out error, reset);
    }

    public int Execute(string tableName, ref DataTable table, out string error, bool reset) { return this.Fill(tableName, ref table, out error, reset); }
    public int FillTable(string tableName, ref DataTable table, bool reset) { return this.Fill(tableName, ref table, reset); }
    public int ExecuteQuery(string tableName, ref DataTable table, bool reset) { return this.Fill(tableName, ref table, reset); }
    public int Execute(string tableName, ref DataTable table, bool reset) { return this.Fill(tableName, ref table, reset); }
    public int Query(string tableName, ref DataTable table, bool reset) { return this.Fill(tableName, ref table, reset); }
    public int Run(string tableName, ref DataTable table, bool reset) { return this.Fill(tableName, ref table, reset); }
    public int ExecQuery(string tableName, ref DataTable table, bool reset) { return this.Fill(tableName, ref table, reset); }
    public int ExecuteForDataTable(string tableName, ref DataTable table, bool reset) { return this.Fill(tableName, ref table, reset); }
    public int Select(string tableName, ref DataTable table, bool reset) { return this.Fill(tableName, ref table, reset); }
    public int jtGetDataToDataTable(string tableName, ref DataTable table, bool reset) { return this.Fill(tableName, ref table, reset); }
    public int as_jalankanPerintahDataTable(string tableName, ref DataTable table, bool reset) { return this.Fill(tableName, ref table, reset); }

    /// <summary>Runs the statement: 0, or 1 with the error and the statement in error.</summary>
    public int Execute(bool reset, out string error)
    {
        error = string.Empty;
        try
        {
            this.RunStatement(reset);
            return 0;
        }
        catch (DataAccessException ex)
        {
            error = ex.Message;
            return 1;
        }
    }

    /// <summary>Runs the statement and clears it: 0, or DataAccessException when it fails.</summary>
    public int ExecuteCommand()
    {
        this.RunStatement(true);
        return 0;
    }
    public int Execute() { return this.ExecuteCommand(); }
    public int Run() { return this.ExecuteCommand(); }
    public int jtExecuteCommand() { return this.ExecuteCommand(); }
    public int as_jalankanPerintahSQL() { return this.ExecuteCommand(); }

    private void RunStatement(bool reset)
    {
        SqlStatement current = this.statement;
        if (reset)
        {
            this.statement = null;
        }
        if (current == null)
        {
            throw new DataAccessException(new InvalidOperationException("No statement to run."), string.Empty);
        }
        try
        {
            this.connection.Use(db =>
            {
                using (NpgsqlCommand command = current.CreateCommand(db, null))
                {
                    return command.ExecuteNonQuery();
                }
            });
        }
        catch (Exception ex)
        {
            throw new DataAccessException(ex, current.Sql);
        }
    }

    // ---- lookups on a table ----

    /// <summary>How many rows of the table have field = value; -1 when the count fails.</summary>
    public int Count(string table, string field, object value)
    {
        SqlStatement count = new SqlStatement("SELECT COUNT(*) FROM " + table);
        count.AddCondition(field, "=", value, string.Empty);
        try
        {
            return this.connection.Use(db =>
            {
                using (NpgsqlCommand command = count.CreateCommand(db, null))
                {
                    return Convert.ToInt32(command.ExecuteScalar());
                }
            });
        }
        catch (Exception)
        {
            return -1;
        }
    }
    public int RecordExists(string table, string field, object value) { return this.Count(table, field, value); }
    public int CountRows(string table, string field, object value) { return this.Count(table, field, value); }
    public int Exists(string table, string field, object value) { return this.Count(table, field, value); }
    public int CheckExists(string table, string field, object value) { return this.Count(table, field, value); }
    public int CheckDuplicate(string table, string field, object value) { return this.Count(table, field, value); }

    /// <summary>The rows of the table that have field = value, or null when the read fails.</summary>
    public DataTable GetRows(string table, string field, object value)
    {
        SqlStatement rows = new SqlStatement("SELECT * FROM " + table);
        rows.AddCondition(field, "=", value, string.Empty);
        try
        {
            return this.connection.Use(db => Read(rows, db, table));
        }
        catch (Exception)
        {
            return null;
        }
    }
    public DataTable GetRecord(string table, string field, object value) { return this.GetRows(table, field, value); }

    /// <summary>
    /// The rows that the SQL reads with the parameters given as name, value, name, value...; null
    /// when the read fails.
    /// </summary>
    internal static DataTable ReadRows(Connection connection, string sql, params object[] namesAndValues)
    {
        DataAccess access = new DataAccess(connection);
        access.SetQuery(sql);
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            access.AddParameter((string)namesAndValues[i], namesAndValues[i + 1]);
        }
        DataTable rows = null;
        return access.Fill(string.Empty, ref rows, true) > 0 ? null : rows;
    }

    /// <summary>The first row that ReadRows reads; null when it reads no row or fails.</summary>
    internal static DataRow FirstRow(Connection connection, string sql, params object[] namesAndValues)
    {
        DataTable rows = ReadRows(connection, sql, namesAndValues);
        return rows == null || rows.Rows.Count == 0 ? null : rows.Rows[0];
    }

    /// <summary>The statement being built; a text statement is started when there is none.</summary>
    private SqlStatement Current
    {
        get { return this.statement ?? (this.statement = new SqlStatement(null)); }
    }

    /// <summary>Reads the statement's rows into a new table of that name.</summary>
    internal static DataTable Read(SqlStatement statement, NpgsqlConnection connection, string tableName)
    {
        if (statement == null)
        {
            throw new InvalidOperationException("No statement to run.");
        }
        DataTable table = new DataTable(tableName ?? string.Empty);
        using (NpgsqlCommand command = statement.CreateCommand(connection, null))
        using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(command))
        {
            adapter.Fill(table);
        }
        return table;
    }
}
