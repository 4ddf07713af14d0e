using System;
using System.Configuration;
using System.Windows.Forms;
using Npgsql;

/// <summary>
/// The program's start: reads the database settings from the config file, hands them to AppContext
/// and opens the main window.
/// </summary>
internal static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        LoadSettings();
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new MainWindow());
        return 0;
    }

    /// <summary>Reads host, port, database, user and password from the config file's appSettings.</summary>
    internal static void LoadSettings()
    {
        var settings = ConfigurationManager.AppSettings;
        var builder = new NpgsqlConnectionStringBuilder
        {
            Host = settings["DbHost"] ?? "127.0.0.1",
            Port = int.Parse(settings["DbPort"] ?? "5432"),
            Database = settings["DbName"] ?? "app",
            Username = settings["DbUser"] ?? "app",
            Password = settings["DbPassword"] ?? string.Empty
        };
        AppContext.ConnectionString = builder.ConnectionString;
        AppSettings.Load();
    }
}
