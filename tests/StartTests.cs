using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>The start: login, main window and its menu, the first-run wizard, the message dialog.</summary>
public class StartTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so settings are reloaded before each one.
    /// </summary>
    public StartTests()
    {
        Program.LoadSettings();
    }

    /// <summary>When a modal form of type T is open, hands it to <paramref name="inspect"/> and closes it.</summary>
    static void CloseNext<T>(Action<T> inspect) where T : Form
    {
        // A Windows Forms timer ticks on the UI thread, so it still fires while the caller sits in
        // a modal call that pumps messages; it must be started before that call.
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
            if (form != null)
            {
                // Stopping first means only one form is inspected and closed, even if another tick
                // comes while inspect runs.
                timer.Stop();
                inspect(form);
                form.Close();
            }
        };
        timer.Start();
    }

    /// <summary>Lets the message loop run until the condition holds (at most ten seconds).</summary>
    static void PumpUntil(Func<bool> done)
    {
        // The ten-second cap keeps a test from hanging; callers assert the condition themselves
        // afterwards.
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }

    [Fact]
    public void WrongPasswordIsRefusedAndTheSeededUserReachesTheMainWindowWhoseMenuOpensForms()
    {
        string message;
        using (LoginDialog login = new LoginDialog())
        {
            login.ucy("admin", "wrong");
            Assert.Equal(LoginDialog.Refused, login.ucy(out message));
            Assert.NotEqual(string.Empty, message);
            login.ucy("admin", "admin");
            Assert.Equal(LoginDialog.SignedIn, login.ucy(out message));
        }
        Assert.Equal("admin", AccessChecker.AccessLevel2);
        Assert.Equal(AppSettings.AccessMode.Administrator, AppSettings.CurrentAccessMode);

        using (MainWindow window = new MainWindow())
        {
            window.Show();
            ToolStripMenuItem tools = (ToolStripMenuItem)window.MainMenuStrip.Items["toolsMenu"];
            ToolStripItem item = tools.DropDownItems["TransferForm"];
            item.PerformClick();
            Assert.IsType<TransferForm>(window.MdiChildren.Single());
            Assert.Same(window, MainWindow.vvc());
        }
    }

    [Fact]
    public void CancellingTheFirstRunWizardGivesExitCode5()
    {
        // A per-run file under the temp folder, so the wizard does not touch the real data file.
        DataStore.FilePath = Path.Combine(Path.GetTempPath(), "servers" + DataLayerTests.Run + ".xml");
        using (MainForm2 wizard = new MainForm2())
        {
            wizard.Show();
            // the checks run first; their end shows the start panel with its buttons
            Control start = wizard.Controls.Find("-1291906883", true).Single();
            // The start panel appears only after the checks finish, so the message loop must run
            // until then.
            PumpUntil(() => start.Visible);
            Assert.True(start.Visible);
            ((Button)wizard.Controls.Find("-1292825069", true).Single()).PerformClick();
            Assert.Equal(5, wizard.GetExitCode());
            Assert.True(wizard.IsDisposed || !wizard.Visible);
        }
        File.Delete(DataStore.FilePath);
    }

    [Fact]
    public void DialogLauncherShowsItsMessage()
    {
        string caption = null, shown = null;
        // Armed before the call, because ShowMessageDialog blocks until the form is closed.
        CloseNext<MessageForm>(form =>
        {
            caption = form.Text;
            shown = form.Controls.Find("messageBox", true).Single().Text;
        });
        DialogLauncher.ShowMessageDialog("Title", "The details");
        // The values were captured inside the callback, before the form closed.
        Assert.Equal("Title", caption);
        Assert.Equal("The details", shown);
    }
}
