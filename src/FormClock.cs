using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// The clock of a document window (the time shown in its status bar): it ticks while the window
/// is open, and the window stops it when it closes (hjs).
/// </summary>
internal sealed class FormClock : Timer
{
    public FormClock(IContainer container)
        : base(container)
    {
    }

    /// <summary>Stops the clock.</summary>
    public void hjs()
    {
        this.Stop();
    }
}
