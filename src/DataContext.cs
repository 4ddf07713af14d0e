using System;
using System.Data;
using System.Data.SQLite;

/// <summary>
/// A local SQLite database file (a package or the program's local profile) that scripts run on:
/// Connect(path) names the file, Connect() opens it, ExecuteCommand runs a statement, Close closes it.
/// </summary>
internal sealed partial class DataContext
{
    private string path = string.Empty;
    private SQLiteConnection connection;

    public DataContext()
    {
    }

    public DataContext(string path)
    {
        this.path = path;
    }

    /// <summary>Names the database file that Connect() opens.</summary>
    public void Connect(string path)
    {
        this.path = path;
    }

    public void Open(string path) { this.Connect(path); }

    /// <summary>Opens the file (created when it does not exist yet): 0 when open, 1 when it cannot be.</summary>
    public int Connect()
    {
        try
        {
            if (this.connection == null || this.connection.State != ConnectionState.Open)
            {
                this.connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = this.path }.ConnectionString);
                this.connection.Open();
            }
            return 0;
        }
        catch (Exception)
        {
            this.Close();
            return 1;
        }
    }

    public int Open() { return this.Connect(); }
    public int Prepare() { return this.Connect(); }

    public void Close()
    {
        if (this.connection != null)
        {
            this.connection.Dispose();
            this.connection = null;
        }
    }

    public void Disconnect() { this.Close(); }

    /// <summary>Runs the statement on the open file: 0 when it ran, 1 when it failed or the file is not open.</summary>
    public int ExecuteCommand(string sql)
    {
        if (this.connection == null)
        {
            return 1;
        }
        try
        {
            using (SQLiteCommand command = new SQLiteCommand(sql, this.connection))
            {
                command.ExecuteNonQuery();
            }
            return 0;
        }
        catch (Exception)
        {
            return 1;
        }
    }
}
