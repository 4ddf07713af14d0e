using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// The plain layout the sale and allocation forms' designer parts (CostingForm, AllocationForm) give
/// their controls: header editors in columns, the totals one under another, a row of buttons and the
/// line grid with its standard columns (item, name, quantity, unit, price, discount, amount, tax rate,
/// tax); and the line tables' columns by their string-table keys.
/// </summary>
internal static class LineFormLayout
{
    /// <summary>The field keys of the grid's standard columns, in their order.</summary>
    private static readonly int[] LineFields = { -1292764032, -1292782629, -1292803198, -1292763996, -1292764141, -1292874886, -1292790349,
        -1292875567, -1292725084 };

    /// <summary>Adds the columns named by the keys, of the type given (a column the table has already is left as it is).</summary>
    public static void AddColumns(DataTable table, Type type, params int[] keys)
    {
        foreach (int key in keys)
        {
            if (!table.Columns.Contains(StringResolver.sen(key)))
            {
                table.Columns.Add(StringResolver.sen(key), type);
            }
        }
    }

    /// <summary>
    /// Puts the controls into the panel in rows of <paramref name="perRow"/>, each <paramref name="width"/>
    /// wide; a button shows its tip as its text, every other control takes its tip as its name.
    /// Returns the height the rows take.
    /// </summary>
    public static int PlaceInRows(Control panel, Control[] controls, string[] tips, int perRow, int width)
    {
        for (int i = 0; i < controls.Length; i++)
        {
            controls[i].Location = new Point(8 + (i % perRow) * (width + 8), 8 + (i / perRow) * 26);
            controls[i].Size = new Size(width, 20);
            controls[i].TabIndex = i;
            controls[i].Name = controls[i] is SimpleButton ? "button" + i : tips[i];
            if (controls[i] is SimpleButton)
            {
                controls[i].Text = tips[i];
            }
            panel.Controls.Add(controls[i]);
        }
        return 8 + ((controls.Length + perRow - 1) / perRow) * 26 + 8;
    }

    /// <summary>Puts the number editors one under another in the panel, named, taking numbers only.</summary>
    public static void PlaceTotals(Control panel, TextEdit[] totals, string[] names)
    {
        for (int i = 0; i < totals.Length; i++)
        {
            totals[i].Location = new Point(8, 8 + i * 26);
            totals[i].Size = new Size(160, 20);
            totals[i].TabIndex = 100 + i;
            totals[i].Name = names[i];
            totals[i].Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            panel.Controls.Add(totals[i]);
        }
    }

    /// <summary>Puts the buttons side by side in the panel, at the height given, with their captions.</summary>
    public static void PlaceButtons(Control panel, SimpleButton[] buttons, string[] captions, int top)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].Location = new Point(8 + i * 84, top);
            buttons[i].Size = new Size(80, 24);
            buttons[i].TabIndex = 200 + i;
            buttons[i].Text = captions[i];
            panel.Controls.Add(buttons[i]);
        }
    }

    /// <summary>
    /// Sets up the line grid: the nine standard columns (name, amount and tax shown only), the unit
    /// column picking from the unit list, the tax-rate column hidden (the forms show it by tax mode),
    /// and a new-item row at the bottom.
    /// </summary>
    public static void SetUpLines(GridControl grid, GridView view, GridColumn[] columns, RepositoryItemComboBox units)
    {
        for (int i = 0; i < columns.Length; i++)
        {
            columns[i].FieldName = StringResolver.sen(LineFields[i]);
            columns[i].Caption = columns[i].FieldName;
            columns[i].VisibleIndex = i;
        }
        columns[1].OptionsColumn.AllowEdit = false;
        columns[6].OptionsColumn.AllowEdit = false;
        columns[8].OptionsColumn.AllowEdit = false;
        columns[7].Visible = false;
        columns[3].ColumnEdit = units;
        grid.RepositoryItems.AddRange(new RepositoryItem[] { units });
        view.Columns.AddRange(columns);
        view.GridControl = grid;
        view.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        view.OptionsView.ShowGroupPanel = false;
        grid.MainView = view;
        grid.ViewCollection.AddRange(new BaseView[] { view });
        grid.Dock = DockStyle.Fill;
        grid.TabIndex = 50;
    }
}
