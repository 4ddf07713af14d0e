using System;
using System.Data;
using System.IO;

/// <summary>
/// RecordImporter's import of a source package (a local SQLite file) into the program's database:
/// Prepare opens the package and finds the table the import starts from; then each ImportStepN
/// queues the rows of the package's Nth table (by name) as inserts into the BatchWriter that the
/// import commits at the end. Each step hands back what it did, or why it could not.
/// </summary>
internal sealed class ImportStepRunner
{
    private readonly Connection connection;
    private readonly DataContext package;
    private readonly string sourcePath;

    public ImportStepRunner(Connection connection, DataContext package, string sourcePath)
    {
        this.connection = connection;
        this.package = package ?? new DataContext();
        this.sourcePath = sourcePath ?? string.Empty;
    }

    /// <summary>
    /// Opens the package and looks for the table the import starts from; it hands back that
    /// table's name. errorCode is empty when both are there, RecordImporter's code -1292215671
    /// when the package cannot be opened, and -1292215652 when it lacks the table.
    /// </summary>
    public string Prepare(string table, out string errorCode)
    {
        errorCode = string.Empty;
        this.package.Connect(this.sourcePath);
        if (!File.Exists(this.sourcePath) || this.package.Connect() != 0)
        {
            errorCode = StringResolver.Get(-1292215671);
            return table;
        }
        DataTable found = null;
        string error;
        if (this.package.Fill("SELECT name FROM sqlite_master WHERE type = 'table' AND name = @p0", ref found, out error, table) != 0
            || found.Rows.Count == 0)
        {
            errorCode = StringResolver.Get(-1292215652);
        }
        return table;
    }

    /// <summary>Queues the rows of the package's table of that name as inserts into its table in the database.</summary>
    public string ImportStep1(ref BatchWriter writer, string table)
    {
        DataTable rows = null;
        string error;
        if (this.package.Fill("SELECT * FROM " + DataContext.QuoteName(table), ref rows, out error) != 0)
        {
            return table + ": " + error;
        }
        foreach (DataRow row in rows.Rows)
        {
            writer.Begin(BatchWriter.BatchOperation.Insert, DataContext.QuoteName(table.ToLowerInvariant()));
            foreach (DataColumn column in rows.Columns)
            {
                writer.AddValue(DataContext.QuoteName(column.ColumnName.ToLowerInvariant()), row[column]);
            }
            writer.EndStatement();
        }
        return table + ": " + rows.Rows.Count;
    }

    /// <summary>
    /// Step number of the package's tables in name order: queues the rows of that table; a step
    /// past the last table has nothing to do and says nothing.
    /// </summary>
    private string ImportTable(ref BatchWriter writer, int step)
    {
        DataTable tables = null;
        string error;
        if (this.package.Fill("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%' ORDER BY name LIMIT 1 OFFSET @p0", ref tables, out error, step - 1) != 0)
        {
            return error;
        }
        if (tables.Rows.Count == 0)
        {
            return string.Empty;
        }
        return this.ImportStep1(ref writer, Convert.ToString(tables.Rows[0]["name"]));
    }

    public string ImportStep1(ref BatchWriter writer) { return this.ImportTable(ref writer, 1); }
    public string ImportStep2(ref BatchWriter writer) { return this.ImportTable(ref writer, 2); }
    public string ImportStep3(ref BatchWriter writer) { return this.ImportTable(ref writer, 3); }
    public string ImportStep4(ref BatchWriter writer) { return this.ImportTable(ref writer, 4); }
    public string ImportStep5(ref BatchWriter writer) { return this.ImportTable(ref writer, 5); }
    public string ImportStep6(ref BatchWriter writer) { return this.ImportTable(ref writer, 6); }
    public string ImportStep7(ref BatchWriter writer) { return this.ImportTable(ref writer, 7); }
    public string ImportStep8(ref BatchWriter writer) { return this.ImportTable(ref writer, 8); }
    public string ImportStep9(ref BatchWriter writer) { return this.ImportTable(ref writer, 9); }
    public string ImportStep10(ref BatchWriter writer) { return this.ImportTable(ref writer, 10); }
    public string ImportStep11(ref BatchWriter writer) { return this.ImportTable(ref writer, 11); }
    public string ImportStep12(ref BatchWriter writer) { return this.ImportTable(ref writer, 12); }
    public string ImportStep13(ref BatchWriter writer) { return this.ImportTable(ref writer, 13); }
    public string ImportStep14(ref BatchWriter writer) { return this.ImportTable(ref writer, 14); }
    public string ImportStep15(ref BatchWriter writer) { return this.ImportTable(ref writer, 15); }
}
