using System.IO;
using System.Windows.Forms;

/// <summary>Picks a folder, starting in the one given.</summary>
internal sealed class PathBrowser
{
    private readonly string startPath;

    public PathBrowser(string startPath)
    {
        this.startPath = startPath ?? string.Empty;
    }

    /// <summary>The folder picked; empty when the pick was cancelled.</summary>
    public string Browse()
    {
        using (FolderBrowserDialog dialog = new FolderBrowserDialog())
        {
            if (Directory.Exists(this.startPath))
            {
                dialog.SelectedPath = this.startPath;
            }
            return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : string.Empty;
        }
    }
}
