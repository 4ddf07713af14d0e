using System;
using System.Configuration;
using System.Windows.Forms;
using Npgsql;

/// <summary>
/// The program's start: reads the database settings from the config file and hands them to
/// AppContext; runs the first-run wizard when the program's database does not exist yet; then
/// the login and the main window. `App.exe run &lt;number&gt; &lt;actionCode&gt; [variant]` instead
/// signs in as the settings' user, runs one action through DialogRunner, prints its result code
/// and message and exits with the code.
/// </summary>
internal static partial class Program
{
    /// <summary>PostgreSQL's code for a database that does not exist.</summary>
    const string NoSuchDatabase = "3D000";

    /// <summary>The wizard's exit code when the user cancels it.</summary>
    const int WizardCancelled = 5;

    [STAThread]
    static int Main(string[] args)
    {
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        Application.ThreadException += ShowError;
        LoadSettings();
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        if (args.Length > 0 && args[0] == "run")
        {
            int code = -1;
            RunAction(args, ref code);
            return code;
        }
        if (!DatabaseExists())
        {
            int code = RunWizard();
            if (code == WizardCancelled)
            {
                return code;
            }
        }
        using (LoginDialog login = new LoginDialog())
        {
            if (login.ShowDialog() != DialogResult.OK)
            {
                return 1;
            }
        }
        Application.Run(new MainWindow());
        return 0;
    }

    /// <summary>An exception in a handler: its message is shown and the program goes on.</summary>
    static void ShowError(object sender, System.Threading.ThreadExceptionEventArgs e)
    {
        MessageBox.Show(e.Exception.Message);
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

    /// <summary>
    /// Whether the program's database exists: false only when the server says it does not; a
    /// server that cannot be reached counts as existing, and the login then shows its error.
    /// </summary>
    internal static bool DatabaseExists()
    {
        try
        {
            using (NpgsqlConnection db = new NpgsqlConnection(AppContext.ConnectionString))
            {
                db.Open();
            }
            return true;
        }
        catch (PostgresException ex)
        {
            return ex.SqlState != NoSuchDatabase;
        }
        catch (Exception)
        {
            return true;
        }
    }

    /// <summary>Runs the first-run wizard and hands back its exit code (5: cancelled).</summary>
    internal static int RunWizard()
    {
        using (MainForm2 wizard = new MainForm2())
        {
            wizard.ShowDialog();
            return wizard.GetExitCode();
        }
    }

    /// <summary>
    /// `run &lt;number&gt; &lt;actionCode&gt; [variant]`: runs one action through DialogRunner and sets
    /// the exit code (Program.Run.cs, which comes into the build with DialogRunner).
    /// </summary>
    static partial void RunAction(string[] args, ref int code);
}
