using System.Windows.Forms;

/// <summary>
/// How the workers that check or import a package (BatchProcessor, BatchPostingWorker,
/// ProcessingTask, RecordImporter) report to the MainForm that started them: the range of the
/// progress bar, one line in its list per step, and the closing status. Called on the form's
/// thread, from the workers' Invoke callbacks.
/// </summary>
internal static class WorkerReport
{
    /// <summary>A run starts: the bar gets its range and the form may not close until the end.</summary>
    public static void Begin(Form form, double total)
    {
        MainForm target = (MainForm)form;
        target.SetMaximum((int)total);
        target.SetProgress(0);
        target.SetConfirmClose(true);
        target.SetAllowClose(false);
        target.CloseButton.Enabled = false;
    }

    /// <summary>A step's line goes into the list.</summary>
    public static void Add(Form form, string text)
    {
        ((MainForm)form).AddItem(text);
    }

    /// <summary>A step is done: the bar moves to it and its line goes into the list.</summary>
    public static void Advance(Form form, double done, string text)
    {
        MainForm target = (MainForm)form;
        target.SetProgress((int)done);
        target.AddItem(text);
    }

    /// <summary>The run ends, done or stopped: its status is shown and listed, and the form may close.</summary>
    public static void End(Form form, string status)
    {
        MainForm target = (MainForm)form;
        target.StatusLabel.Text = status;
        target.AddItem(status);
        target.SetAllowClose(true);
        target.CloseButton.Enabled = true;
    }
}
