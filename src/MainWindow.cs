using System.Windows.Forms;

/// <summary>
/// The program's MDI main window; its menu opens the forms that nothing else in the code opens.
/// </summary>
internal partial class MainWindow : Form
{
    static MainWindow current;

    public MainWindow()
    {
        InitializeComponent();
        current = this;
    }

    /// <summary>The open main window, which the forms use as their MDI parent.</summary>
    public static Form vvc()
    {
        return current;
    }
}
