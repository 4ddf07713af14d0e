using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

/// <summary>
/// Shows on a form's status label whose session the form runs in and for how long: the logged-in
/// user, this computer and the time since tracking began, refreshed every second until Release.
/// DocumentEditForm starts it once its header is loaded and releases it when the form closes.
/// </summary>
internal sealed partial class SessionTracker
{
    private readonly LabelControl label;

    private Timer timer;

    private DateTime startedAt;

    public SessionTracker(LabelControl label)
    {
        this.label = label;
    }

    /// <summary>Begins tracking now: shows the session at once and keeps the time running.</summary>
    public void Start()
    {
        this.Release();
        this.startedAt = DateTime.Now;
        this.timer = new Timer();
        this.timer.Interval = 1000;
        this.timer.Tick += new EventHandler(this.OnTick);
        this.Show();
        this.timer.Start();
    }

    /// <summary>Stops the running time; the label keeps its last text. Safe to call twice.</summary>
    public void Release()
    {
        if (this.timer == null)
        {
            return;
        }
        this.timer.Stop();
        this.timer.Tick -= new EventHandler(this.OnTick);
        this.timer.Dispose();
        this.timer = null;
    }

    private void OnTick(object sender, EventArgs e)
    {
        this.Show();
    }

    private void Show()
    {
        if (this.label == null || this.label.IsDisposed)
        {
            this.Release();
            return;
        }
        TimeSpan elapsed = DateTime.Now - this.startedAt;
        this.label.Text = string.Format("{0} @ {1}  {2:00}:{3:00}:{4:00}", AccessChecker.UserName,
            DataHelper.GetComputerName(), (int)elapsed.TotalHours, elapsed.Minutes, elapsed.Seconds);
    }
}
