using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The costing lines, each run from the form as the main window opens it, on items of
/// the test's own (priced 10.00, one of them with a discount of 25 percent, at the shipped price level)
/// in a warehouse of its own.
/// </summary>
public class CostingLinesTests : IDisposable
{
    /// <summary>
    /// Run is shared with DataLayerTests, so the item and warehouse codes are unique to this run.
    /// </summary>
    private static readonly string Run = DataLayerTests.Run;
    private readonly string item = "ICL" + Run;
    private readonly string discounted = "DCL" + Run;
    private readonly string store = "WCL" + Run;

    public CostingLinesTests()
    {
        Program.LoadSettings();
        AccessChecker.AccessLevel2 = "admin";
        ItemAndEntryFormsTests.Sql("INSERT INTO warehouse (code, name, is_open) VALUES (@p0, '', true)", this.store);
        foreach (string code in new[] { this.item, this.discounted })
        {
            // Each item is priced 10 for one PCS (factor 1) at the configured price level, with 50
            // in stock in the test's warehouse.
            ItemAndEntryFormsTests.Sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, 'item of the costing lines', 'PCS', 10);"
                + "INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'PCS', 1);"
                + "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'PCS', @p2, 0, 10);"
                + "INSERT INTO stock_on_hand (item_code, location, quantity) VALUES (@p0, @p1, 50)", code, this.store, AppSettings.PriceLevel);
        }
        // Only the second item gets a discount: 25 percent at the price level, so a unit costs 10
        // - 2.50 = 7.50.
        ItemAndEntryFormsTests.Sql("INSERT INTO item_discount (item_code, price_level, discount1) VALUES (@p0, @p1, 25)", this.discounted, AppSettings.PriceLevel);
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = null;
        foreach (string code in new[] { this.item, this.discounted })
        {
            ItemAndEntryFormsTests.Sql("DELETE FROM item_discount WHERE item_code = @p0; DELETE FROM stock_on_hand WHERE item_code = @p0;"
                + "DELETE FROM item_price WHERE item_code = @p0; DELETE FROM item_unit WHERE item_code = @p0; DELETE FROM item WHERE code = @p0", code);
        }
        ItemAndEntryFormsTests.Sql("DELETE FROM warehouse WHERE code = @p0", this.store);
        // The list is copied first, because disposing a form removes it from OpenForms during the
        // loop. The explicit <Form> picks LINQ's Cast, not the extension below.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
    }

    /// <summary>A new voucher of the costing menu's first kind, its warehouse the test's, with a line of the item (or the one given) typed into the grid.</summary>
    private CostingForm VoucherWithALine(string code = null)
    {
        CostingForm voucher = new CostingForm(string.Empty, AccountTypes.acdj);
        Modals.Run(() => voucher.Show());
        ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(voucher, "postButton").PerformClick();
        ItemsTests.Field<DevExpress.XtraEditors.ComboBoxEdit>(voucher, "categoryCombo").EditValue = this.store;
        Modals.Run(() => ItemAndEntryFormsTests.Type(ItemsTests.Field<DevExpress.XtraGrid.GridControl>(voucher, "gridControl"), StringResolver.sen(-1292764032), code ?? this.item));
        return voucher;
    }

    private static object Line(Form form, int field)
    {
        return ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView").GetRowCellValue(0, StringResolver.sen(field));
    }

    [Fact]
    public void ACostingLineIsPricedAtItsQuantityLessNoDiscountItsItemHasNot()
    {
        CostingForm voucher = this.VoucherWithALine();
        // One unit at 10 gives 10. Setting the quantity to 3 gives 30, and the undiscounted item's
        // discount stays 0.
        Assert.Equal(10m, Line(voucher, -1292790349));
        ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(voucher, "gridView").SetRowCellValue(0, StringResolver.sen(-1292803198), 3m);
        Assert.Equal(30m, Line(voucher, -1292790349));
        Assert.Equal(0m, Line(voucher, -1292875628));
    }

    [Fact]
    public void ACostingLineTakesItsItemsDiscountAtThePriceLevelNotOneUnderItsWarehouse()
    {
        // A 50 percent discount keyed by the warehouse code. The line must still take the 25
        // percent of the price level, so 10 less 25% = 7.50.
        ItemAndEntryFormsTests.Sql("INSERT INTO item_discount (item_code, price_level, discount1) VALUES (@p0, @p1, 50)", this.discounted, this.store);
        CostingForm voucher = this.VoucherWithALine(this.discounted);
        Assert.Equal(25m, Line(voucher, -1292874886));
        Assert.Equal(7.5m, Line(voucher, -1292790349));
    }

    [Fact]
    public void AHandlerHostLineTakesItsItemsDiscountIntoItsAmount()
    {
        HandlerHostForm form = new HandlerHostForm(AccessChecker.AccessLevel2, AccountTypes.acdh);
        Modals.Run(() => form.Show());
        ItemsTests.Field<DevExpress.XtraEditors.ComboBoxEdit>(form, "storeLookup").EditValue = this.store;
        Modals.Run(() => ItemAndEntryFormsTests.Type(ItemsTests.Field<DevExpress.XtraGrid.GridControl>(form, "entryGrid"), StringResolver.sen(-1292764032), this.discounted));
        // HandlerHostForm must reach the same figures: 25 percent off, 7.50 for one unit.
        Assert.Equal(25m, Line(form, -1292874886));
        Assert.Equal(7.5m, Line(form, -1292790349));
    }

    [Fact]
    public void TheLineEditorsNewQuantityGivesTheLineItsAmount()
    {
        CostingForm voucher = this.VoucherWithALine();
        Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(voucher, "historyButton").PerformClick(), editor =>
        {
            ((NumericUpDown)editor.Controls.Find("Quantity", true)[0]).Value = 4m;
            editor.DialogResult = DialogResult.OK;
        });
        Assert.Equal(4m, Line(voucher, -1292803198));
        // Four units at 10 give 40.
        Assert.Equal(40m, Line(voucher, -1292790349));
    }

    [Fact]
    public void F11SavesOnceFromTheGridAndOnceFromAHeaderBox()
    {
        CostingForm voucher = this.VoucherWithALine();
        Control grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(voucher, "gridControl");
        Control header = ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(voucher, "descriptionEdit");
        // the voucher has no customer: its save says so, once for each F11
        Assert.Equal(new[] { "-1292023578" }, Modals.Run(() => Press(grid, Keys.F11), DialogResult.OK));
        Assert.Equal(new[] { "-1292023578" }, Modals.Run(() => Press(header, Keys.F11), DialogResult.OK));
    }

    [Fact]
    public void AHeaderBarcodeAddsItsLineWhileTheQuantityColumnHasTheFocus()
    {
        CostingForm voucher = this.VoucherWithALine();
        DataGridView grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(voucher, "gridControl");
        // The quantity column of the first line becomes the current cell, so the barcode arrives
        // while that column has the focus.
        grid.CurrentCell = grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == StringResolver.sen(-1292803198)).Index];
        DevExpress.XtraEditors.TextEdit barcode = ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(voucher, "codeEdit2");
        barcode.Text = this.discounted;
        // No window at all may open. The scanned item must then land in a second row (index 1).
        Assert.Empty(Modals.Run(() => Press(barcode, Keys.Return)));
        Assert.Equal(this.discounted, ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(voucher, "gridView").GetRowCellValue(1, StringResolver.sen(-1292764032)));
    }

    /// <summary>The key pressed with the focus on the control, as the form's window delivers it (the form's key preview first).</summary>
    internal static void Press(Control control, Keys key)
    {
        control.Focus();
        // Lets the focus change be processed before the key is sent.
        Application.DoEvents();
        // 0x100 is WM_KEYDOWN. Sending it through the non-public ProcessKeyMessage takes the path
        // of a real keystroke, key preview included.
        Message down = Message.Create(control.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
        typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { down });
    }
}
