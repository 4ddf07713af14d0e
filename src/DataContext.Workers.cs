using System;
using System.Data;
using System.Data.SQLite;

/// <summary>
/// The reads, with values, that the package workers (ColumnResolver, afd,
/// ImportStepRunner) run on the open package file. The values are named parameters @p0, @p1 ...
/// in the order given.
/// </summary>
internal sealed partial class DataContext
{
    /// <summary>
    /// Reads the rows of the query into table: 0, or 1 with the error when the file is not open or
    /// the query fails (table is then left as it was).
    /// </summary>
    public int Fill(string sql, ref DataTable table, out string error, params object[] values)
    {
        error = string.Empty;
        if (this.connection == null)
        {
            error = "The package file is not open: " + this.path;
            return 1;
        }
        try
        {
            using (SQLiteCommand command = this.CreateCommand(sql, values))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(command))
            {
                DataTable rows = new DataTable();
                adapter.Fill(rows);
                table = rows;
            }
            return 0;
        }
        catch (Exception ex)
        {
            error = ex.Message;
            return 1;
        }
    }

    /// <summary>A table or column name quoted for SQL (SQLite and PostgreSQL alike): "name".</summary>
    public static string QuoteName(string name)
    {
        return "\"" + name.Replace("\"", "\"\"") + "\"";
    }

    private SQLiteCommand CreateCommand(string sql, object[] values)
    {
        SQLiteCommand command = new SQLiteCommand(sql, this.connection);
        for (int i = 0; i < values.Length; i++)
        {
            command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
        }
        return command;
    }
}
