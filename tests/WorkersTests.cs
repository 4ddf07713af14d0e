using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>The package workers, reporting to the MainForm that runs them.</summary>
public class WorkersTests
{
    public WorkersTests()
    {
        Program.LoadSettings();
    }

    /// <summary>
    /// A package check run off the form's thread, as the workers are meant to run: its steps reach
    /// MainForm's list through Invoke, and the run's closing status is the list's last line, with
    /// the bar sized to the keys and the form free to close again.
    /// </summary>
    [Fact]
    public void PackageCheckReportsToMainFormsList()
    {
        string package = Path.Combine(Path.GetTempPath(), "workers-test-" + Guid.NewGuid().ToString("N") + ".db");
        File.WriteAllBytes(package, new byte[0]);
        using (MainForm form = new MainForm())
        {
            form.Show();
            BatchProcessor worker = new BatchProcessor(AppContext.Connection, form, new DataContext(), package);
            worker.SetPendingKeys(new ArrayList { "item", "unit" });
            Thread run = new Thread(worker.RunBatch);
            run.Start();
            DateTime end = DateTime.Now.AddSeconds(20);
            while (run.IsAlive && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }

            Assert.False(run.IsAlive);
            Assert.Equal(2, form.ProgressBar.Properties.Maximum);
            Assert.NotEqual(0, form.utgdInfoListBox.Items.Count);
            Assert.Equal(form.StatusLabel.Text, form.utgdInfoListBox.Items[form.utgdInfoListBox.Items.Count - 1]);
            Assert.True(form.CloseButton.Enabled);
        }
        File.Delete(package);
    }
}
