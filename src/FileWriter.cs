using System;
using System.IO;
using System.Text;

/// <summary>
/// Sends raw text to a printer by its path (a port, a shared printer or, here, a file): the text
/// is added at the end of what the path holds, as a printer prints one slip after another. A path
/// that is not set or cannot be written is told on the status bar.
/// </summary>
internal static class FileWriter
{
    public static void sto(string path, string text)
    {
        if (string.IsNullOrEmpty(path))
        {
            DataHelper.SetStatus(StringResolver.Get(-1292873510));
            return;
        }
        try
        {
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(text);
            using (FileStream printer = new FileStream(path, FileMode.Append, FileAccess.Write))
            {
                printer.Write(bytes, 0, bytes.Length);
            }
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is NotSupportedException || ex is ArgumentException)
        {
            DataHelper.SetStatus(path + ": " + ex.Message);
        }
    }
}
