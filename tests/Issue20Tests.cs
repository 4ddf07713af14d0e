using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Npgsql;
using Xunit;

/// <summary>Issue 20: the setup's start, package files, the schema's report objects and the run way in.</summary>
public class Issue20Tests
{
    public Issue20Tests()
    {
        Program.LoadSettings();
    }

    static string NewPackagePath()
    {
        return Path.Combine(Path.GetTempPath(), "issue20-" + Guid.NewGuid().ToString("N") + ".db");
    }

    /// <summary>A package file opens under Mono: the validator's open, then a write and a read on it.</summary>
    [Fact]
    public void PackageFileOpensWritesAndReads()
    {
        string path = NewPackagePath();
        Assert.Equal(0, new ProfileValidator(AppContext.Connection).SubmitValue(path));
        DataContext package = new DataContext(path);
        Assert.Equal(0, package.Connect());
        Assert.Equal(0, package.ExecuteCommand("CREATE TABLE item (code text); INSERT INTO item VALUES ('i20')"));
        DataTable rows = null;
        string error;
        Assert.Equal(0, package.Fill("SELECT code FROM item WHERE code = @p0", ref rows, out error, "i20"));
        Assert.Single(rows.Rows);
        package.Close();
        File.Delete(path);
    }

    /// <summary>
    /// The wizard's database list (its call of QueryList, with the settings' user and password)
    /// reaches the server while the program's database does not exist yet.
    /// </summary>
    [Fact]
    public void TheWizardsDatabaseListReachesTheServerBeforeTheDatabaseExists()
    {
        string configured = AppContext.ConnectionString;
        AppContext.ConnectionString = new NpgsqlConnectionStringBuilder(configured) { Database = "no_such_database_i20" }.ConnectionString;
        try
        {
            ArrayList databases;
            string message;
            int result = Connection.QueryList("SELECT datname FROM pg_database", AppSettings.Port, AppSettings.UserName, AppSettings.Password, out databases, out message);

            Assert.Equal(string.Empty, message);
            Assert.Equal(0, result);
            Assert.Contains(new NpgsqlConnectionStringBuilder(configured).Database, databases.ToArray());
        }
        finally
        {
            AppContext.ConnectionString = configured;
        }
    }

    /// <summary>
    /// MainForm's Start runs the setup's worker on the package file (here the office's check,
    /// BatchProcessor): the scripts' and the package-wide checks' lines, one line per table of the
    /// package, then the closing status.
    /// </summary>
    [Fact]
    public void MainFormsStartChecksThePackageAndListsEachStep()
    {
        string path = NewPackagePath();
        DataContext package = new DataContext(path);
        package.Connect();
        package.ExecuteCommand("CREATE TABLE i20_first (code text); CREATE TABLE i20_second (code text)");
        package.Close();
        string previous = AppSettings.BackupFileName;
        AppSettings.BackupFileName = path;
        try
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Click(form, "utgdNextBtn1");
                Click(form, "utgdStartBtn");
                DateTime end = DateTime.Now.AddSeconds(20);
                while (form.StatusLabel.Text == StringResolver.Get(-1292201897) && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                Assert.Equal(2, form.ProgressBar.Properties.Maximum);
                Assert.Equal(5, form.utgdInfoListBox.Items.Count);
                Assert.Contains("i20_first", (string)form.utgdInfoListBox.Items[2]);
                Assert.Contains("i20_second", (string)form.utgdInfoListBox.Items[3]);
                Assert.Equal(form.StatusLabel.Text, form.utgdInfoListBox.Items[4]);
            }
        }
        finally
        {
            AppSettings.BackupFileName = previous;
            File.Delete(path);
        }
    }

    static void Click(Form form, string button)
    {
        ((Button)form.GetType().GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
        Application.DoEvents();
    }
}
