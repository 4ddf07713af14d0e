using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The plain layout of the document windows whose designer parts were missing (DocumentEditorForm,
/// DocumentTotalsForm): each editor under its caption, in a flowing panel of fields.
/// </summary>
internal static class FormFieldLayout
{
    /// <summary>Adds an editor under its caption to a panel of fields.</summary>
    public static void AddField(FlowLayoutPanel panel, string caption, Control editor, int width)
    {
        Label label = new Label();
        label.Text = caption;
        label.AutoSize = false;
        label.Size = new Size(width, 14);
        editor.Width = width;
        FlowLayoutPanel pair = new FlowLayoutPanel();
        pair.FlowDirection = FlowDirection.TopDown;
        pair.AutoSize = true;
        pair.Margin = new Padding(2);
        pair.Controls.Add(label);
        pair.Controls.Add(editor);
        panel.Controls.Add(pair);
    }
}
