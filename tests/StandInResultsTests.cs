using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// What the grid stand-in, the text box stand-in and the data layer hand the first commit's code,
/// each job run from the form as the main window opens it, on an item of the test's own.
/// </summary>
public class StandInResultsTests : FormDriver, IDisposable
{
    private static readonly string Run = DataLayerTests.Run;
    private readonly string item = "ISR" + Run;
    private readonly string barcode = "BSR" + Run;

    public StandInResultsTests()
    {
        Sql("INSERT INTO item (code, barcode, name, unit, price) VALUES (@p0, @p1, 'item of the stand-in results', 'PCS', 4)", this.item, this.barcode);
        // ON CONFLICT covers a base currency equal to the price group; both levels are priced at
        // 4, so the price asserted does not depend on the level a form uses.
        Sql("INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'PCS', @p1, 0, 4), (@p0, 'PCS', @p2, 0, 4) ON CONFLICT DO NOTHING",
            this.item, AppSettings.BaseCurrency, AppSettings.PriceGroup);
    }

    /// <summary>
    /// Hides the base Dispose; the base runs last, after this class's rows and forms are gone.
    /// </summary>
    public new void Dispose()
    {
        Sql("DELETE FROM item_price WHERE item_code = @p0", this.item);
        Sql("DELETE FROM item WHERE code = @p0", this.item);
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
        base.Dispose();
    }

    [Fact]
    public void AnItemTypedByItsBarcodeKeepsItsCodeAndPriceAfterAQuantityChange()
    {
        InvoiceForm invoice = new InvoiceForm();
        ItemEntryForm package = new ItemEntryForm();
        ItemLinesForm stock = new ItemLinesForm();
        // The same barcode, then quantity, steps on each of the three line grids.
        foreach (Tuple<Form, string> lines in new[] { Tuple.Create((Form)invoice, "itemGridView"), Tuple.Create((Form)package, "lineGridView"), Tuple.Create((Form)stock, "itemGridView") })
        {
            Modals.Run(() => lines.Item1.Show());
            DevExpress.XtraGrid.Views.Grid.GridView view = ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(lines.Item1, lines.Item2);
            // Typed by barcode, the cell must end up holding the item's code, and the quantity
            // change after it must keep that code and the price.
            Modals.Run(() => Commit(Edit(view, -1292658218, this.barcode)));
            Modals.Run(() => Commit(Edit(view, -1292803198, "3")));
            int line = view.FocusedRowHandle;
            Assert.Equal(this.item, view.GetRowCellValue(line, StringResolver.Get(-1292658218)));
            Assert.Equal(4m, view.GetRowCellValue(line, StringResolver.Get(-1292764141)));
        }
    }

    [Fact]
    public void AnExceptionInAGridValidatorIsShownAndLeavesNoLine()
    {
        // The application's private error handler is hooked here, so an exception from the
        // validator is shown as a message window that Modals.Run collects.
        System.Threading.ThreadExceptionEventHandler shows = (System.Threading.ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(System.Threading.ThreadExceptionEventHandler),
            typeof(Program).GetMethod("ShowError", BindingFlags.NonPublic | BindingFlags.Static));
        Application.ThreadException += shows;
        try
        {
            EntryEditForm5 sale = new EntryEditForm5(string.Empty, AccountTypes.acdm);
            Modals.Run(() => sale.Show());
            DevExpress.XtraGrid.Views.Grid.GridView view = ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(sale, "gridView");
            // The sale's validator reads the warehouse's EditValue (EntryEditForm5.GridEvents.cs), none here.
            ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(sale, "typeComboBox").EditValue = null;
            DataGridView grid = Edit(view, -1292764032, this.item);
            List<string> shown = Modals.Run(() => Press(grid, Keys.Tab));
            // The message of a NullReferenceException: the line is refused rather than kept.
            Assert.Equal(new[] { "Object reference not set to an instance of an object" }, shown);
            Assert.Empty(((DataTable)view.GridControl.DataSource).Rows);
        }
        finally
        {
            Application.ThreadException -= shows;
        }
    }

    [Fact]
    public void ANewDocumentWithEmptyNotesGetsPastThemOnSave()
    {
        Sql("INSERT INTO warehouse (code, name) VALUES (@p0, 'branch of the notes save') ON CONFLICT (code) DO NOTHING", this.item);
        string branch = AppSettings.BranchCode;
        // The branch is pointed at the warehouse made above and restored in finally.
        AppSettings.BranchCode = this.item;
        try
        {
            DocumentEditForm3 form = new DocumentEditForm3();
            Modals.Run(() => form.Show());
            ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(form, "_gcAccess").EditValue = "ASR";
            DataTable lines = (DataTable)ItemsTests.Field<DevExpress.XtraGrid.GridControl>(form, "_gridControl1").DataSource;
            // An empty line is added straight to the bound table, bypassing the grid.
            lines.Rows.Add(lines.NewRow());
            // Past the notes (DocumentEditForm3.cs:686) the batch reaches the server, which refuses its hidden table.
            List<string> shown = Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(form, "_SBsimpan").PerformClick());
            Assert.Equal(new[] { StringResolver.Get(-1292203743) }, shown);
        }
        finally
        {
            AppSettings.BranchCode = branch;
            Sql("DELETE FROM warehouse WHERE code = @p0", this.item);
        }
    }

    [Fact]
    public void EachDistrictGetsItsOwnWorkingDays()
    {
        Sql("INSERT INTO m_distrik (kode_distrik, hari_kerja) VALUES (@p0, '5'), (@p1, '6')", "D1" + Run, "D2" + Run);
        try
        {
            using (ProgressForm form = new ProgressForm())
            {
                Assert.Equal("5", form.QueryRecordValue("D1" + Run));
                Assert.Equal("6", form.QueryRecordValue("D2" + Run));
            }
        }
        finally
        {
            Sql("DELETE FROM m_distrik WHERE kode_distrik IN (@p0, @p1)", "D1" + Run, "D2" + Run);
        }
    }

    /// <summary>Types the text into the field's cell of the view's last row, the cell's editor left open.</summary>
    private static DataGridView Edit(DevExpress.XtraGrid.Views.Grid.GridView view, int field, string text)
    {
        DataGridView grid = view.GridControl;
        grid.Focus();
        // The column is found by its bound field, not by its position.
        grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == StringResolver.Get(field)).Index];
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        // Marks the cell's value as changed, so EndEdit pushes the typed text to the bound row.
        grid.NotifyCurrentCellDirty(true);
        return grid;
    }

    private static void Commit(DataGridView grid)
    {
        grid.EndEdit();
        // Lets messages posted during the commit run before the caller asserts.
        Application.DoEvents();
    }

    /// <summary>Presses the key in the grid's cell editor as the message loop hands it over: preprocessed first.</summary>
    private static void Press(DataGridView grid, Keys key)
    {
        // 0x100 is WM_KEYDOWN; only the key down is sent, through preprocessing, as the message
        // loop would hand it over.
        Message down = Message.Create(grid.EditingControl.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
        grid.EditingControl.PreProcessControlMessage(ref down);
    }
}
