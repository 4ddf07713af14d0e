using System;
using System.Data;

/// <summary>
/// Reads the setup scripts that ProfileValidator runs on the local database. They are options of the
/// given connection's database, kept per SQL dialect: the script <c>key</c> for SQLite is the option
/// "sqlite3.key".
/// </summary>
internal sealed class SettingReader
{
    /// <summary>The SQL dialect whose scripts are read.</summary>
    public enum ReadMode
    {
        sqlite3
    }

    private readonly Connection connection;
    private readonly ReadMode mode;

    public SettingReader(Connection connection, ReadMode mode)
    {
        this.connection = connection;
        this.mode = mode;
    }

    /// <summary>The script stored under the key for this dialect, or <paramref name="fallback"/> when there is none or it cannot be read.</summary>
    public string Read(string key, string fallback)
    {
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery("SELECT value FROM app_option WHERE key = @key");
        access.AddParameter("key", this.mode + "." + key);
        DataTable rows = null;
        if (access.Fill(string.Empty, ref rows, true) > 0 || rows.Rows.Count == 0)
        {
            return fallback;
        }
        return Convert.ToString(rows.Rows[0]["value"]);
    }
}
