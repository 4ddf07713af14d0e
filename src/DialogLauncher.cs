/*
 * Two static helpers each build a form and show it modally, returning only after the user closes
 * it. The second helper puts the message in AboutForm's ExtraInfo and the title in its caption.
 */
using System.Windows.Forms;

internal sealed class DialogLauncher
{
    public DialogLauncher()
    {
    }

    public static void ShowMessageDialog(string title, string message)
    {
        MessageForm messageForm = new MessageForm(title, message);
        messageForm.ShowDialog();
    }
    public static void ShowTitledDialog(string title, string message)
    {
        AboutForm aboutForm = new AboutForm();
        aboutForm.ExtraInfo = message;
        aboutForm.Text = title;
        aboutForm.ShowDialog();
    }
}
