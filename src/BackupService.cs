using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Opens the cash drawer that hangs on the receipt printer. Its callers run it after a sale paid in
/// cash, from the drawer key (F2) of the cashier's shift window, and write its command to the
/// printer themselves on ports that need it after the slip. The printer's path is the receipt
/// printer setting on this computer (LogWriter).
/// </summary>
internal static class BackupService
{
    /// <summary>The ESC/POS drawer-kick command: ESC p, drawer 0, pulse 50 ms on and 240 ms off.</summary>
    public static string biv()
    {
        return "\u001Bp\u0000\u0019\u0078";
    }

    /// <summary>
    /// Sends the drawer-kick command to the receipt printer. When the printer is not set or cannot
    /// be written, the reason goes to the status text, or to a message with <paramref name="showErrors"/>.
    /// </summary>
    public static void biu(bool showErrors)
    {
        LogWriter settings = new LogWriter();
        settings.Open();
        string printerPath = settings.apnn(StringResolver.Get(-1292873510));
        string error = string.Empty;
        if (string.IsNullOrEmpty(printerPath))
        {
            error = StringResolver.Get(-1292873510);
        }
        else
        {
            try
            {
                byte[] command = Encoding.GetEncoding(28591).GetBytes(biv());
                using (FileStream printer = new FileStream(printerPath, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    printer.Write(command, 0, command.Length);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is NotSupportedException)
            {
                error = printerPath + ": " + ex.Message;
            }
        }
        if (error.Length == 0)
        {
            return;
        }
        if (showErrors)
        {
            MessageBox.Show(error, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        else
        {
            DataHelper.SetStatus(error);
        }
    }

    public static void RunBackup(bool showErrors) { biu(showErrors); }
}
