using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Columns;

/// <summary>
/// The plain layout the entry forms' designer parts (EntryEditForm4, EntryEditForm5) give their
/// controls: header editors one under another with a caption on their left, a small button beside
/// an editor, and the grid's columns by their field keys.
/// </summary>
internal static class EntryLayout
{
    /// <summary>Adds an editor under a caption (the text of a string key) at the running top of the form.</summary>
    public static void PlaceHeader(Control form, string name, Control editor, ref int top, int caption)
    {
        LabelControl label = new LabelControl();
        label.Location = new Point(8, top + 3);
        label.Size = new Size(96, 16);
        label.Text = StringResolver.sen(caption);
        editor.Name = name;
        editor.Location = new Point(110, top);
        editor.Size = new Size(200, 20);
        form.Controls.Add(label);
        form.Controls.Add(editor);
        top += 24;
    }

    /// <summary>Adds a small button at the right of another control.</summary>
    public static void PlaceButton(Control form, string name, SimpleButton button, Control beside, string text)
    {
        button.Name = name;
        button.Text = text;
        button.Location = new Point(beside.Right + 4, beside.Top);
        button.Size = new Size(28, 20);
        form.Controls.Add(button);
    }

    /// <summary>Names a grid column after its field (a string key), editable or not, visible at its place.</summary>
    public static void PlaceColumn(GridColumn column, string name, string field, bool editable)
    {
        column.Name = name;
        column.FieldName = field;
        column.Caption = field;
        column.OptionsColumn.AllowEdit = editable;
        column.Visible = true;
        column.VisibleIndex = column.View == null ? 0 : column.View.Columns.IndexOf(column);
    }

    /// <summary>Puts number editors (numeric mask: an emptied box is 0) in two columns of captioned rows on the panel, each starting at 0.</summary>
    public static void PlaceAmounts(Control panel, TextEdit[] amounts)
    {
        int left = 8;
        int row = 8;
        foreach (TextEdit amount in amounts)
        {
            amount.EditValue = 0m;
            amount.Properties.Mask.MaskType = MaskType.Numeric;
            amount.Location = new Point(left + 110, row);
            amount.Size = new Size(150, 20);
            LabelControl caption = new LabelControl();
            caption.Location = new Point(left, row + 3);
            caption.Size = new Size(100, 16);
            caption.Text = amount.Name;
            panel.Controls.Add(caption);
            panel.Controls.Add(amount);
            row += 24;
            if (row > 200)
            {
                row = 8;
                left += 280;
            }
        }
    }
}
