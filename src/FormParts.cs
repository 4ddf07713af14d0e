using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;

/// <summary>
/// What the layout parts of the pricing and handler-host forms share: controls named after the
/// fields that hold them, tables made of StringResolver-named columns, and the grid's open edit
/// ended before its table is read.
/// </summary>
internal static class FormParts
{
    /// <summary>Every control a field of the form holds gets the field's name (the first field, where two hold one control).</summary>
    public static void NameControls(Form form)
    {
        foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
        {
            Control control = field.GetValue(form) as Control;
            if (control != null && string.IsNullOrEmpty(control.Name))
            {
                control.Name = field.Name;
            }
        }
    }

    /// <summary>Adds the columns of the keys (their StringResolver texts) of one type that the table lacks.</summary>
    public static void AddColumns(DataTable table, Type type, params int[] keys)
    {
        foreach (int key in keys)
        {
            string name = StringResolver.Get(key);
            if (!table.Columns.Contains(name))
            {
                table.Columns.Add(name, type);
            }
        }
    }

    /// <summary>Ends the edit open in the grid and every row's pending edit, so its table holds what was last typed.</summary>
    public static void EndEdits(GridControl grid)
    {
        if (grid.IsCurrentCellInEditMode)
        {
            grid.EndEdit();
        }
        DataTable table = grid.DataSource as DataTable;
        if (table == null)
        {
            return;
        }
        foreach (DataRow row in table.Rows)
        {
            if (row.RowState != DataRowState.Deleted)
            {
                row.EndEdit();
            }
        }
    }
}
