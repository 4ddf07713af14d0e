using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

/// <summary>
/// Collects the statements of one save and runs them in a single transaction: all of them, or none
/// when one fails, in which case Commit hands back the error and the statement that failed. A
/// statement is begun on a table (Begin), given its values and WHERE conditions, and queued
/// (EndStatement). Reads that a save needs on the way (Begin(Select), SetSql, values as parameters,
/// Query) run at once. The save steps of a form pass one BatchWriter along by ref.
/// The obfuscated and alternative names that the forms use are one-line aliases of these members.
/// </summary>
internal sealed class BatchWriter
{
    /// <summary>What a statement does.</summary>
    public enum BatchOperation
    {
        Insert = 0,
        Update = 1,
        Delete = 2,
        /// <summary>A given SQL text that changes data; it joins the batch.</summary>
        Execute = 3,
        /// <summary>A given SQL text that reads rows; it runs at once through Query.</summary>
        Select = 4,
        Query = Select,
        ImportOne = Select,
        Near = Delete,
        UPDATE = Update,
        Modify = Update,
        AddNew = Insert,
        Add = Insert
    }

    private readonly Connection connection;
    private readonly List<SqlStatement> queue = new List<SqlStatement>();
    private SqlStatement current;

    /// <summary>A batch on the session's database.</summary>
    public BatchWriter()
    {
        this.connection = AppContext.Connection;
    }

    /// <summary>Drops every queued statement and the one being built.</summary>
    public void Reset()
    {
        this.queue.Clear();
        this.current = null;
    }
    public void Begin() { this.Reset(); }
    public void grpCreate() { this.Reset(); }
    public void Clear() { this.Reset(); }
    public void BeginTransaction() { this.Reset(); }

    /// <summary>Begins a statement on the table (Insert, Update, Delete), or one whose SQL SetSql gives.</summary>
    public void Begin(BatchOperation operation, string table)
    {
        switch (operation)
        {
            case BatchOperation.Insert:
                this.current = new SqlStatement(SqlStatement.Kind.Insert, table);
                break;
            case BatchOperation.Update:
                this.current = new SqlStatement(SqlStatement.Kind.Update, table);
                break;
            case BatchOperation.Delete:
                this.current = new SqlStatement(SqlStatement.Kind.Delete, table);
                break;
            default:
                this.current = new SqlStatement(null);
                break;
        }
    }
    public void SetTable(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void SetCommand(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void SetOperation(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void Command(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void grpCreate(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void Prepare(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void StartCommand(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void BeginStatement(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void Start(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void Define(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void AddOperation(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void BeginCommand(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void BeginOperation(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void StartTable(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void AddCommand(BatchOperation operation, string table) { this.Begin(operation, table); }
    public void AddStatement(BatchOperation operation, string table) { this.Begin(operation, table); }

    public void mdu(BatchOperation operation) { this.Begin(operation, null); }
    public void SetCommand(BatchOperation operation) { this.Begin(operation, null); }
    public void SetOperation(BatchOperation operation) { this.Begin(operation, null); }
    public void Command(BatchOperation operation) { this.Begin(operation, null); }
    public void grpCreate(BatchOperation operation) { this.Begin(operation, null); }
    public void Prepare(BatchOperation operation) { this.Begin(operation, null); }
    public void StartCommand(BatchOperation operation) { this.Begin(operation, null); }
    public void AddCommand(BatchOperation operation) { this.Begin(operation, null); }

    /// <summary>Gives the statement its SQL text; the values then become its named parameters.</summary>
    public void SetSql(string sql)
    {
        this.Current.SetText(sql);
    }
    public void SetQuery(string sql) { this.SetSql(sql); }
    public void SetCommandText(string sql) { this.SetSql(sql); }
    public void SetCommand(string sql) { this.SetSql(sql); }
    public void Command(string sql) { this.SetSql(sql); }
    public void grpAdd(string sql) { this.SetSql(sql); }

    /// <summary>A column value of the statement, or a named parameter of its SQL text.</summary>
    public void AddValue(string name, object value)
    {
        this.Current.AddValue(name, value);
    }
    public void Set(string name, object value) { this.AddValue(name, value); }
    public void Add(string name, object value) { this.AddValue(name, value); }
    public void SetValue(string name, object value) { this.AddValue(name, value); }
    public void grpAdd(string name, object value) { this.AddValue(name, value); }
    public void Field(string name, object value) { this.AddValue(name, value); }
    public void AddParameter(string name, object value) { this.AddValue(name, value); }

    /// <summary>Adds "field op value" to the statement's WHERE clause; join links it to the next condition.</summary>
    public void AddWhere(string field, string op, object value, string join)
    {
        this.Current.AddCondition(field, op, value, join);
    }
    public void AddCondition(string field, string op, object value, string join) { this.AddWhere(field, op, value, join); }
    public void Where(string field, string op, object value, string join) { this.AddWhere(field, op, value, join); }
    public void Command(string field, string op, object value, string join) { this.AddWhere(field, op, value, join); }
    public void grpAdd(string field, string op, object value, string join) { this.AddWhere(field, op, value, join); }
    public void Define(string field, string op, object value, string join) { this.AddWhere(field, op, value, join); }

    /// <summary>Queues the statement being built; nothing runs before Commit.</summary>
    public void EndStatement()
    {
        if (this.current != null)
        {
            this.queue.Add(this.current);
            this.current = null;
        }
    }
    public void EndCommand() { this.EndStatement(); }
    public void EndOperation() { this.EndStatement(); }
    public void AddStatement() { this.EndStatement(); }
    public void AddCommand() { this.EndStatement(); }
    public void AddRow() { this.EndStatement(); }
    public void EndRow() { this.EndStatement(); }
    public void Queue() { this.EndStatement(); }
    public void Flush() { this.EndStatement(); }
    public void Next() { this.EndStatement(); }
    public void Add() { this.EndStatement(); }
    public void Commit() { this.EndStatement(); }
    public void Execute() { this.EndStatement(); }
    public void grpExec() { this.EndStatement(); }

    /// <summary>
    /// Runs the queued statements in one transaction and empties the queue: 0 when all of them ran
    /// and were committed; 1 when one failed, the whole batch rolled back, and error holds the
    /// server's message and the statement that failed.
    /// </summary>
    public int Commit(out string error)
    {
        error = string.Empty;
        List<SqlStatement> statements = new List<SqlStatement>(this.queue);
        this.Reset();
        if (statements.Count == 0)
        {
            return 0;
        }
        SqlStatement running = null;
        try
        {
            this.connection.Use(db =>
            {
                using (NpgsqlTransaction transaction = db.BeginTransaction())
                {
                    foreach (SqlStatement statement in statements)
                    {
                        running = statement;
                        using (NpgsqlCommand command = statement.CreateCommand(db, transaction))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    running = null;
                    transaction.Commit();
                }
                return 0;
            });
            return 0;
        }
        catch (Exception ex)
        {
            error = DataAccessException.Describe(ex, running == null ? string.Empty : running.Sql);
            return 1;
        }
    }
    public int Execute(out string error) { return this.Commit(out error); }
    public int grpExec(out string error) { return this.Commit(out error); }

    /// <summary>Runs the read being built at once and hands its rows back: 0, or 1 when it fails.</summary>
    public int Query(ref DataTable table)
    {
        SqlStatement read = this.current;
        this.current = null;
        try
        {
            table = this.connection.Use(db => DataAccess.Read(read, db, null));
            return 0;
        }
        catch (Exception)
        {
            return 1;
        }
    }
    public int Fill(ref DataTable table) { return this.Query(ref table); }
    public int Command(ref DataTable table) { return this.Query(ref table); }
    public int ExecuteQuery(ref DataTable table) { return this.Query(ref table); }
    public int grpSel(ref DataTable table) { return this.Query(ref table); }

    /// <summary>The statement being built; a text statement is started when there is none.</summary>
    private SqlStatement Current
    {
        get { return this.current ?? (this.current = new SqlStatement(null)); }
    }
}
