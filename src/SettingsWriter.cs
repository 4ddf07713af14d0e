using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

/// <summary>
/// Copies settings from the program's database into the station's local settings: Execute runs a
/// query with the parameters set before it on the session's database and keeps its rows as a local
/// table (an XML file under the user's local application data), keyed by a column. Each Execute
/// hands back 0, or 1 with the reason.
/// </summary>
internal sealed class SettingsWriter
{
    private readonly List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();

    /// <summary>The folder of the local tables; a test may point it elsewhere.</summary>
    internal static string Folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        typeof(SettingsWriter).Assembly.GetName().Name), "settings");

    /// <summary>Forgets the parameters of the last query.</summary>
    public void Reset()
    {
        this.parameters.Clear();
    }

    public void SetParameter(string name, object value)
    {
        this.parameters.Add(new KeyValuePair<string, object>(name, value));
    }

    /// <summary>Keeps the query's rows, whole, as the local table, replacing what it held.</summary>
    public int Execute(string query, string table, string keyColumn, out string message)
    {
        return this.Store(query, table, keyColumn, null, false, out message);
    }

    /// <summary>
    /// Keeps the key and value columns of the query's rows in the local table: appended to what
    /// it holds (a row of the same key replaced), or replacing it when <paramref name="append"/> is
    /// false.
    /// </summary>
    public int Execute(string query, string table, string keyColumn, string valueColumn, bool append, out string message)
    {
        return this.Store(query, table, keyColumn, valueColumn, append, out message);
    }

    private int Store(string query, string table, string keyColumn, string valueColumn, bool append, out string message)
    {
        DataAccess access = new DataAccess(AppContext.Connection);
        access.SetQuery(query);
        foreach (KeyValuePair<string, object> parameter in this.parameters)
        {
            access.AddParameter(parameter.Key, parameter.Value);
        }
        DataTable rows = null;
        if (access.Fill(table, ref rows, out message, true) != 0)
        {
            return 1;
        }
        try
        {
            if (valueColumn != null)
            {
                rows = rows.DefaultView.ToTable(table, false, keyColumn, valueColumn);
            }
            rows.PrimaryKey = new DataColumn[] { rows.Columns[keyColumn] };
            string path = Path.Combine(Folder, table + ".xml");
            if (append && File.Exists(path))
            {
                DataTable kept = rows.Clone();
                kept.ReadXml(path);
                kept.Merge(rows);
                rows = kept;
            }
            Directory.CreateDirectory(Folder);
            rows.WriteXml(path, XmlWriteMode.WriteSchema);
            return 0;
        }
        catch (Exception ex)
        {
            message = ex.Message;
            return 1;
        }
    }
}
