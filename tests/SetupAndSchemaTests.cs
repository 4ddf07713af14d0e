using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Npgsql;
using Xunit;

/// <summary>The setup's start, package files, the schema's report objects and the run way in.</summary>
public class SetupAndSchemaTests
{
    public SetupAndSchemaTests()
    {
        Program.LoadSettings();
    }

    static string NewPackagePath()
    {
        return Path.Combine(Path.GetTempPath(), "setup-package-" + Guid.NewGuid().ToString("N") + ".db");
    }

    /// <summary>A package file opens under Mono: the validator's open, then a write and a read on it.</summary>
    [Fact]
    public void PackageFileOpensWritesAndReads()
    {
        string path = NewPackagePath();
        Assert.Equal(0, new ProfileValidator(AppContext.Connection).SubmitValue(path));
        DataContext package = new DataContext(path);
        Assert.Equal(0, package.Connect());
        Assert.Equal(0, package.ExecuteCommand("CREATE TABLE item (code text); INSERT INTO item VALUES ('sas')"));
        DataTable rows = null;
        string error;
        Assert.Equal(0, package.Fill("SELECT code FROM item WHERE code = @p0", ref rows, out error, "sas"));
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
        AppContext.ConnectionString = new NpgsqlConnectionStringBuilder(configured) { Database = "no_such_database_setup" }.ConnectionString;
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
        package.ExecuteCommand("CREATE TABLE sas_first (code text); CREATE TABLE sas_second (code text)");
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
                Assert.Contains("sas_first", (string)form.utgdInfoListBox.Items[2]);
                Assert.Contains("sas_second", (string)form.utgdInfoListBox.Items[3]);
                Assert.Equal(form.StatusLabel.Text, form.utgdInfoListBox.Items[4]);
            }
        }
        finally
        {
            AppSettings.BackupFileName = previous;
            File.Delete(path);
        }
    }

    /// <summary>ProgressForm.QueryRecordValue reads a district's working days from m_distrik.</summary>
    [Fact]
    public void ProgressFormReadsTheDistrictsWorkingDays()
    {
        Sql("INSERT INTO m_distrik (kode_distrik, hari_kerja) VALUES ('sas-d', '5')");
        try
        {
            using (ProgressForm form = new ProgressForm())
            {
                Assert.Equal("5", form.QueryRecordValue("sas-d"));
            }
        }
        finally
        {
            Sql("DELETE FROM m_distrik WHERE kode_distrik = 'sas-d'");
        }
    }

    /// <summary>
    /// The monthly report's routine, called by name with the form's four named dates: a party's
    /// charges and credits of the month, and of the year before it.
    /// </summary>
    [Fact]
    public void TheSalesByMonthRoutineSumsTheMonthAndTheYear()
    {
        Sql("INSERT INTO party (kind, code, name, credit_days) VALUES ('customer', 'sas-p', 'Ana', 30);"
            + "INSERT INTO journal (document_no, line_no, posting_date, account, party, side, debit, credit, description, branch, currency, rate, journal_type, status, posting, reference) VALUES "
            + "('sas-1', 1, '2025-03-05', '', 'sas-p', 'D', 100, 0, '', '', '', 1, '', '', '', ''),"
            + "('sas-2', 1, '2025-03-20', '', 'sas-p', 'C', 0, 30, '', '', '', 1, '', '', '', ''),"
            + "('sas-3', 1, '2025-01-10', '', 'sas-p', 'D', 70, 0, '', '', '', 1, '', '', '', '')");
        try
        {
            // As MonthlyReportForm asks for it: the routine's name, then its four named values.
            DataAccess access = new DataAccess(AppContext.CurrentUser);
            access.SetQuery("sp_da_sales_by_month");
            access.AddParameter("fromdate", new DateTime(2025, 1, 1));
            access.AddParameter("todate", new DateTime(2025, 3, 1).AddMilliseconds(-1));
            access.AddParameter("fromdateslp", new DateTime(2025, 3, 1));
            access.AddParameter("todateslp", new DateTime(2025, 3, 31));
            DataTable rows = null;
            Assert.Equal(0, access.Fill("dt_Report", ref rows, true));
            DataRow row = rows.Select("salesman_initial = 'sas-p'")[0];

            Assert.Equal("Ana|y|100.0000|30.0000|70.0000", string.Join("|", row["salesman_name"], row["is_creditarea"], row["total_serial_qty"], row["total_return_serial_qty"], row["year_serial_qty"]));
        }
        finally
        {
            Sql("DELETE FROM journal WHERE document_no IN ('sas-1', 'sas-2', 'sas-3'); DELETE FROM party WHERE code = 'sas-p'");
        }
    }

    static void Sql(string sql)
    {
        using (NpgsqlConnection connection = new NpgsqlConnection(AppContext.ConnectionString))
        using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
        {
            connection.Open();
            command.ExecuteNonQuery();
        }
    }

    static void Click(Form form, string button)
    {
        ((Button)form.GetType().GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
        Application.DoEvents();
    }
}
