using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// ProcessingTask's import of the tables of a package (the local SQLite file read from an Excel
/// file, open in DataContext) into the program's database, three steps a table: agsj copies the
/// rows, agsk moves the table's numbering on past them, agsl checks that every row arrived. Each
/// step hands back its errors as text (empty when there are none) and their number in count.
/// </summary>
internal sealed class afd
{
    private readonly Connection connection;
    private readonly DataContext package;
    private readonly ColumnResolver resolver;

    public afd(Connection connection, DataContext package)
    {
        this.package = package;
        this.connection = connection;
        this.resolver = new ColumnResolver(connection, package);
    }

    /// <summary>
    /// Inserts every row of the package's table into the database's table named target (empty:
    /// the same name), column for column; count is the number of rows that were refused.
    /// </summary>
    public string agsj(string table, string target, out int count)
    {
        count = 1;
        DataTable rows = null;
        string error;
        if (this.package.Fill("SELECT * FROM " + DataContext.QuoteName(table), ref rows, out error) != 0)
        {
            return error;
        }
        string into = DataContext.QuoteName((string.IsNullOrEmpty(target) ? table : target).ToLowerInvariant());
        List<string> errors = new List<string>();
        DataAccess access = new DataAccess(this.connection);
        foreach (DataRow row in rows.Rows)
        {
            access.BeginCommand(DataAccess.CommandKind.Insert, into);
            foreach (DataColumn column in rows.Columns)
            {
                access.AddParameter(DataContext.QuoteName(column.ColumnName.ToLowerInvariant()), row[column]);
            }
            if (access.Execute(true, out error) != 0)
            {
                errors.Add(error);
            }
        }
        count = errors.Count;
        return string.Join("\n", errors.ToArray());
    }

    public string agsj(string table, out int count) { return this.agsj(table, string.Empty, out count); }

    /// <summary>
    /// Sets each numbering sequence of the database's table to follow the highest number its
    /// column now holds, so that new rows after the import do not collide with imported ones.
    /// </summary>
    public string agsk(string table, out int count)
    {
        count = 1;
        string name = table.ToLowerInvariant();
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery("SELECT column_name, pg_get_serial_sequence(CAST(@qualified AS text), column_name) AS seq FROM information_schema.columns WHERE table_schema = 'public' AND table_name = CAST(@table AS text) AND pg_get_serial_sequence(CAST(@qualified AS text), column_name) IS NOT NULL");
        access.AddParameter("qualified", DataContext.QuoteName(name));
        access.AddParameter("table", name);
        DataTable sequences = null;
        string error;
        if (access.Fill(string.Empty, ref sequences, out error, true) != 0)
        {
            return error;
        }
        List<string> errors = new List<string>();
        foreach (DataRow row in sequences.Rows)
        {
            access.SetQuery("SELECT setval(CAST(CAST(@seq AS text) AS regclass), COALESCE(MAX(" + DataContext.QuoteName(Convert.ToString(row["column_name"])) + "), 0) + 1, false) FROM " + DataContext.QuoteName(name));
            access.AddParameter("seq", Convert.ToString(row["seq"]));
            DataTable result = null;
            if (access.Fill(string.Empty, ref result, out error, true) != 0)
            {
                errors.Add(error);
            }
        }
        count = errors.Count;
        return string.Join("\n", errors.ToArray());
    }

    /// <summary>The table, when the database holds fewer of its rows than the package.</summary>
    public string agsl(string table, out int count)
    {
        return this.resolver.CheckRecords(table, out count);
    }
}
