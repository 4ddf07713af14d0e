using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// The list windows' grid columns and the look of their button bars (document forms, part 2).
/// </summary>
internal sealed partial class DataHelper
{
    /// <summary>
    /// Adds a column to a list window's grid: its caption (the label the sort list shows too), the
    /// field it shows, the column's name, its width, whether its cells can be edited, the display
    /// format (empty for none), whether it shows, and its place: 0 puts it first; columns given
    /// the same place keep the order they were added in; a hidden column takes no place.
    /// </summary>
    public static GridColumn AddGridColumn(GridView view, string caption, string fieldName, string name, int width, bool editable, string format, bool visible, int index)
    {
        GridColumn column = new GridColumn();
        column.Caption = caption;
        column.FieldName = fieldName;
        column.Name = name;
        column.Width = width;
        column.OptionsColumn.AllowEdit = editable;
        if (!string.IsNullOrEmpty(format))
        {
            column.DisplayFormat.FormatString = format;
        }
        view.Columns.Add(column);
        column.VisibleIndex = visible ? index : -1;
        return column;
    }

    public static GridColumn ajtk(GridView view, string caption, string fieldName, string name, int width, bool editable, string format, bool visible, int index) { return AddGridColumn(view, caption, fieldName, name, width, editable, format, visible, index); }

    /// <summary>
    /// Gives a list window's button bar and its buttons their look: flat buttons on a borderless
    /// bar.
    /// </summary>
    public static void StyleControl(Control control)
    {
        ButtonBase button = control as ButtonBase;
        Panel panel = control as Panel;
        if (button != null)
        {
            button.FlatStyle = FlatStyle.Flat;
        }
        else if (panel != null)
        {
            panel.BorderStyle = BorderStyle.None;
        }
    }
}
