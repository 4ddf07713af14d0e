using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Exports a cashier's shift closing when receipts are exported instead of printed (EntryForm4):
/// one tab-separated line a closing, added to shift_export.txt in the program's folder.
/// </summary>
internal sealed class ExportWriter
{
    /// <summary>The file that the closings are added to.</summary>
    internal static string FilePath
    {
        get { return Path.Combine(Application.StartupPath, "shift_export.txt"); }
    }

    /// <summary>
    /// Adds the closing: user, terminal, cashier, beginning, sales, balance, ending, start and end
    /// of the shift, the export code and the cashier's fund number. A file that cannot be written
    /// is told on the status bar.
    /// </summary>
    public void wkj(string userId, string terminal, string cashier, decimal beginning, decimal sales, decimal balance, decimal ending,
        string started, string ended, string exportCode, string fundNo)
    {
        string line = string.Join("\t", new string[]
        {
            exportCode, fundNo, userId, terminal, cashier, beginning.ToString(), sales.ToString(), balance.ToString(), ending.ToString(), started, ended
        });
        try
        {
            File.AppendAllText(FilePath, line + Environment.NewLine);
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
        {
            DataHelper.SetStatus(FilePath + ": " + ex.Message);
        }
    }
}
