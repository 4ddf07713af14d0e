using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The grid stand-in's keys as a key press reaches the focused control: Escape after a
/// refused item code drops the new line and keeps the grid focused on the fresh one, and Ctrl+Home
/// in an empty list does nothing. The line typed then, changed to a box of ten, comes at ten times its
/// price. Kept with Enter, it stays the only line after Ctrl+End's close prompt is
/// cancelled, and the lines stay as they are after a line is removed: the empty new line is no line.
/// </summary>
public class LineGridKeysTests : IDisposable
{
    private static readonly string Run = DataLayerTests.Run;
    private readonly string item = "IGK" + Run;
    private readonly string customer = "CGK" + Run;

    public LineGridKeysTests()
    {
        Program.LoadSettings();
        AppContext.UserId = "admin";
        AccessChecker.AccessLevel2 = "admin";
        ItemAndEntryFormsTests.Sql("INSERT INTO party (kind, code, name) VALUES ('customer', @p0, 'customer of the line grid keys')", this.customer);
        ItemAndEntryFormsTests.Sql("INSERT INTO item (code, name, unit) VALUES (@p0, 'item of the line grid keys', 'PCS');"
            + "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'PCS', 'IDR', 0, 7);"
            + "INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'PCS', 1), (@p0, 'BOX', 10)", this.item);
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = null;
        ItemAndEntryFormsTests.Sql("DELETE FROM party WHERE code = @p0", this.customer);
        ItemAndEntryFormsTests.Sql("DELETE FROM item_price WHERE item_code = @p0; DELETE FROM item_unit WHERE item_code = @p0; DELETE FROM item WHERE code = @p0", this.item);
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
    }

    [Fact]
    public void EscapeTwiceAfterARefusedCodeDropsTheLineAndTheNextCodeComesAtOneAndInABoxAtTenTimesItsPriceAndStaysAfterACancelledClose()
    {
        DocumentTotalsForm voucher = new DocumentTotalsForm(string.Empty, AccountTypes.accv);
        Modals.Run(() => voucher.Show());
        Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(voucher, "finishButton").PerformClick());
        ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(voucher, "customerLookup").EditValue = this.customer;
        DevExpress.XtraGrid.Views.Grid.GridView view = ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(voucher, "gridView");
        DataGridView grid = view.GridControl;
        string code = StringResolver.sen(-1292764032);
        // A code that is no item is refused and its cell stays in edit: the first Escape closes the
        // cell, the second drops the line, error and all, and the grid stays on the fresh one, in
        // the code column that the refused line locked the others to.
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, code, "no item"));
        Press(voucher, Keys.Escape);
        Press(voucher, Keys.Escape);
        Assert.Equal(string.Empty, grid.CurrentCell.ErrorText);
        Assert.False(grid.CurrentCell.ReadOnly);
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, code, this.item));
        Assert.Equal(new object[] { 1m, 7m }, new[] { view.GetRowCellValue(view.FocusedRowHandle, StringResolver.sen(-1292803198)), view.GetRowCellValue(view.FocusedRowHandle, StringResolver.sen(-1292764141)) });
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, StringResolver.sen(-1292763996), "BOX"));
        Assert.Equal(new object[] { 70m, 70m }, new[] { view.GetRowCellValue(view.FocusedRowHandle, StringResolver.sen(-1292764141)), view.GetRowCellValue(view.FocusedRowHandle, StringResolver.sen(-1292790349)) });
        // Ctrl+End on the empty new line that Enter leaves, Cancel on the close prompt; then a row
        // click and the next code (Ctrl+End goes to the hidden last column, under Mono no cell).
        Press(voucher, Keys.Enter);
        Assert.Equal(StringResolver.sen(-1292800074), Modals.Run(() => Press(voucher, Keys.Control | Keys.End)).Last());
        grid.CurrentCell = grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().First(column => column.DataPropertyName == code).Index];
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, code, this.item));
        Press(voucher, Keys.Enter);
        Assert.Equal(new object[] { 70m, 7m }, ((DataTable)view.GridControl.DataSource).Rows.Cast<DataRow>().Select(line => line[StringResolver.sen(-1292790349)]));
        // A third line; the second removed from the context menu (Yes), then a click on the first:
        // the empty new line is still no line.
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, code, this.item));
        Press(voucher, Keys.Enter);
        grid.CurrentCell = grid.Rows[1].Cells[grid.CurrentCell.ColumnIndex];
        Modals.Run(() => voucher.ContextMenuStrip.Items.Cast<ToolStripItem>().First(command => command.Text == "Remove line").PerformClick(), DialogResult.Yes);
        grid.CurrentCell = grid.Rows[0].Cells[grid.CurrentCell.ColumnIndex];
        Assert.Equal(new object[] { 70m, 7m }, ((DataTable)view.GridControl.DataSource).Rows.Cast<DataRow>().Select(line => line[StringResolver.sen(-1292790349)]));
    }

    /// <summary>
    /// A kept line whose code is typed over with another item: for the discount kind
    /// that takes the item's tax rate, the line's tax is that item's price times its rate, not 0.
    /// </summary>
    [Fact]
    public void AnotherItemTypedOverAKeptLineComesWithItsTax()
    {
        string taxed = "JGK" + Run;
        ItemAndEntryFormsTests.Sql("INSERT INTO item (code, name, unit) VALUES (@p0, 'taxed item', 'PCS');"
            + "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'PCS', 'IDR', 0, 9);"
            + "INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'PCS', 1);"
            + "INSERT INTO item_tax (item_code, rate) VALUES (@p0, 10)", taxed);
        try
        {
            DocumentTotalsForm voucher = new DocumentTotalsForm(string.Empty, AccountTypes.accv);
            Modals.Run(() => voucher.Show());
            Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(voucher, "finishButton").PerformClick());
            ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(voucher, "customerLookup").EditValue = this.customer;
            ItemsTests.Field<DevExpress.XtraEditors.ComboBoxEdit>(voucher, "discountTypeCombo").EditValue = StringResolver.sen(-1292612818);
            DevExpress.XtraGrid.Views.Grid.GridView view = ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(voucher, "gridView");
            DataGridView grid = view.GridControl;
            string code = StringResolver.sen(-1292764032);
            Modals.Run(() => ItemAndEntryFormsTests.Type(grid, code, this.item));
            Press(voucher, Keys.Enter);
            Modals.Run(() =>
            {
                grid.CurrentCell = grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().First(column => column.DataPropertyName == code).Index];
                grid.BeginEdit(true);
                grid.EditingControl.Text = taxed;
                grid.NotifyCurrentCellDirty(true);
                grid.EndEdit();
                Application.DoEvents();
            });
            DataRow line = ((DataTable)view.GridControl.DataSource).Rows[0];
            Assert.Equal(new object[] { taxed, 9m, 0.9m }, new[] { line[code], line[StringResolver.sen(-1292764141)], line[StringResolver.sen(-1292725084)] });
        }
        finally
        {
            ItemAndEntryFormsTests.Sql("DELETE FROM item_tax WHERE item_code = @p0; DELETE FROM item_price WHERE item_code = @p0; DELETE FROM item_unit WHERE item_code = @p0; DELETE FROM item WHERE code = @p0", taxed);
        }
    }

    [Fact]
    public void CtrlHomeInAnEmptyListShowsNoError()
    {
        RecordPickerForm list = new RecordPickerForm();
        Modals.Run(() => list.Show());
        JournalTests.Field<DataGridView>(list, "gridControl").Focus();
        System.Threading.ThreadExceptionEventHandler shows = (System.Threading.ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(System.Threading.ThreadExceptionEventHandler),
            typeof(Program).GetMethod("ShowError", BindingFlags.NonPublic | BindingFlags.Static));
        Application.ThreadException += shows;
        try
        {
            Assert.Empty(Modals.Run(() => Press(list, Keys.Control | Keys.Home)));
            Assert.Empty(Modals.Run(() => Press(list, Keys.Control | Keys.Shift | Keys.Home)));
        }
        finally
        {
            Application.ThreadException -= shows;
        }
    }

    /// <summary>
    /// A key pressed on the keyboard: its key-down message goes to the focused control, which first
    /// pre-processes it (command and dialog keys) and otherwise takes it in its window procedure, as
    /// the message loop delivers it. Mono adds the modifier keys it reads to the message's key code.
    /// </summary>
    internal static void Press(Control form, Keys key)
    {
        Control focused = FocusedIn(form);
        if (focused == null)
            return;
        Message message = Message.Create(focused.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
        if (!focused.PreProcessMessage(ref message))
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(focused, new object[] { message });
        Application.DoEvents();
    }

    /// <summary>
    /// The text typed key by key: each key's key-down message as <see cref="Press"/> delivers it,
    /// then its character to the control that has the focus then (a cell's editor, once it opens).
    /// </summary>
    internal static void Type(Control form, string text)
    {
        foreach (char key in text)
        {
            Press(form, (Keys)char.ToUpperInvariant(key));
            Control focused = FocusedIn(form);
            Message message = Message.Create(focused.Handle, 0x102, (IntPtr)key, IntPtr.Zero);
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(focused, new object[] { message });
            Application.DoEvents();
        }
    }

    private static Control FocusedIn(Control control)
    {
        if (control.Focused)
            return control;
        return control.Controls.Cast<Control>().Select(FocusedIn).FirstOrDefault(found => found != null);
    }
}
