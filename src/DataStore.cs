using System;
using System.Data;
using System.IO;

/// <summary>
/// The local store of database servers found on the network, which the first-run wizard fills
/// while it probes and lists in its server menu. It is a small XML table in the program's folder
/// under the user's local application data (the program's own database may not exist yet), with
/// one row per address: the address and the name the server answered with. Every member hands
/// back 0 on success, or 1 with the reason in the out message.
/// </summary>
internal static class DataStore
{
    private static readonly object sync = new object();

    /// <summary>The store's file; a test may point it elsewhere.</summary>
    internal static string FilePath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        typeof(DataStore).Assembly.GetName().Name), "servers.xml");

    private static string AddressColumn
    {
        get { return StringResolver.Get(-1292678206); }
    }

    private static string NameColumn
    {
        get { return StringResolver.Get(-1292667702); }
    }

    /// <summary>Removes every stored server.</summary>
    public static int ClearServers(out string message)
    {
        return Run(delegate { Save(NewTable()); }, out message);
    }

    /// <summary>Stores a server, replacing the name of one already stored under that address.</summary>
    public static int SaveServer(string address, string name, out string message)
    {
        return Run(delegate
        {
            DataTable table = Load();
            DataRow row = table.Rows.Find(address);
            if (row == null)
            {
                table.Rows.Add(address, name);
            }
            else
            {
                row[NameColumn] = name;
            }
            Save(table);
        }, out message);
    }

    /// <summary>Hands back the stored servers (an empty table when none is stored yet).</summary>
    public static int LoadServers(out DataTable servers, out string message)
    {
        DataTable table = null;
        int result = Run(delegate { table = Load(); }, out message);
        servers = table;
        return result;
    }

    private static int Run(Action action, out string message)
    {
        message = string.Empty;
        try
        {
            lock (sync)
            {
                action();
            }
            return 0;
        }
        catch (Exception ex)
        {
            message = ex.Message;
            return 1;
        }
    }

    private static DataTable NewTable()
    {
        DataTable table = new DataTable("servers");
        DataColumn address = table.Columns.Add(AddressColumn, typeof(string));
        table.Columns.Add(NameColumn, typeof(string));
        table.PrimaryKey = new DataColumn[] { address };
        return table;
    }

    private static DataTable Load()
    {
        DataTable table = NewTable();
        if (File.Exists(FilePath))
        {
            table.ReadXml(FilePath);
        }
        return table;
    }

    private static void Save(DataTable table)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        table.WriteXml(FilePath, XmlWriteMode.WriteSchema);
    }
}
