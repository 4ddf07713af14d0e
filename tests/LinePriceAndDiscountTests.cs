using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Xunit;

/// <summary>
/// AllocationForm's typed lines and the sale's (EntryEditForm5) discount boxes
/// as the main window opens them, on an item whose price stands at the shipped price level
/// (its own list price is another): each line comes at that level's price, and an allocation line
/// whose unit cell is changed to a box of ten comes at the box's price there, its currency box empty; a typed
/// line removed with Delete line leaves the other and the totals follow.
/// </summary>
public class LinePriceAndDiscountTests : IDisposable
{
    private static readonly string Run = DataLayerTests.Run;
    private readonly string item = "ILP" + Run;

    public LinePriceAndDiscountTests()
    {
        Program.LoadSettings();
        AccessChecker.AccessLevel2 = "admin";
        ItemAndEntryFormsTests.Sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, 'item of the line price and discount', 'PCS', 1);"
            + "INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'PCS', 1), (@p0, 'BOX', 10);"
            + "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'PCS', 'IDR', 0, 7), (@p0, 'BOX', 'IDR', 0, 65)", this.item);
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = null;
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
        ItemAndEntryFormsTests.Sql("DELETE FROM item_price WHERE item_code = @p0; DELETE FROM item_unit WHERE item_code = @p0; DELETE FROM item WHERE code = @p0", this.item);
    }

    [Fact]
    public void AnAllocationsTypedLinesComeAtThePriceOfTheShippedLevel()
    {
        AllocationForm form = new AllocationForm(string.Empty, AccountTypes.accv);
        Modals.Run(() => form.Show());
        Modals.Run(() => ItemsTests.Field<SimpleButton>(form, "newButton").PerformClick());
        GridControl grid = ItemsTests.Field<GridControl>(form, "itemsGrid");
        EntryTypedLinesTests.TypeLine(grid, StringResolver.sen(-1292764032), this.item);
        EntryTypedLinesTests.TypeLine(grid, StringResolver.sen(-1292764032), this.item);
        Assert.Equal(new object[] { 7m, 7m }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(line => line[StringResolver.sen(-1292764141)]));
        // The second line's unit cell changed in its editor to BOX, then back to PCS: its price and amount follow.
        DataRow second = ((DataTable)grid.DataSource).Rows[1];
        Modals.Run(() => TypeUnit(grid, 1, "BOX"));
        Assert.Equal(new object[] { 65m, 65m }, new[] { second[StringResolver.sen(-1292764141)], second[StringResolver.sen(-1292790349)] });
        Modals.Run(() => TypeUnit(grid, 1, "PCS"));
        Assert.Equal(new object[] { 7m, 7m }, new[] { second[StringResolver.sen(-1292764141)], second[StringResolver.sen(-1292790349)] });
        // The first line chosen and removed with Delete line, its question answered Yes: the second is left, and the totals follow.
        DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
        view.FocusedRowHandle = 0;
        view.SelectRow(0);
        Assert.Single(Modals.Run(() => ItemsTests.Field<SimpleButton>(form, "deleteButton").PerformClick(), DialogResult.Yes));
        Assert.Equal(new[] { second }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>());
        Assert.Equal(7m, ItemsTests.Field<TextEdit>(form, "subtotalEdit").EditValue);
    }

    /// <summary>Types the unit into the unit cell of the grid's line at that index through the cell's editor, as a user picks it.</summary>
    internal static void TypeUnit(DataGridView grid, int line, string unit)
    {
        TypeUnit(grid, line, unit, StringResolver.sen(-1292763996));
    }

    /// <summary>As TypeUnit, in the grid whose unit cell is that column.</summary>
    internal static void TypeUnit(DataGridView grid, int line, string unit, string column)
    {
        grid.Focus();
        grid.CurrentCell = grid.Rows[line].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == column).Index];
        grid.BeginEdit(true);
        grid.EditingControl.Text = unit;
        grid.NotifyCurrentCellDirty(true);
        grid.EndEdit();
        Application.DoEvents();
    }

    [Fact]
    public void AnInvoicesLineChangedToABoxComesAtTheBoxsPriceWithItsAmountAndTax()
    {
        EntryEditForm4 invoice = EntryTests.OpenNewInvoice();
        GridControl grid = ItemsTests.Field<GridControl>(invoice, "itemsGrid");
        EntryTypedLinesTests.TypeLine(grid, "cxidbarang", this.item);
        DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
        view.SetRowCellValue(0, "cxjumlah", 2m);
        view.SetRowCellValue(0, "cxdiskonha", 10m);
        // The line's unit cell changed in its editor to BOX: two boxes at 65, and 10 % tax on them.
        Modals.Run(() => TypeUnit(grid, 0, "BOX", "cxkode_brg"));
        DataRow line = ((DataTable)grid.DataSource).Rows[0];
        Assert.Equal(new object[] { 65m, 130m, 13m }, new[] { line["cxhargaper"], line["cxtotalha"], line["cxtotharga"] });
        Assert.Equal(130m, ItemsTests.Field<TextEdit>(invoice, "baseTotalEdit").EditValue);
    }

    [Fact]
    public void ASalesDiscountPercentAndAmountAreTakenWhenTheirBoxIsLeft()
    {
        EntryEditForm5 sale = new EntryEditForm5(string.Empty, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        // A line of the item at quantity 6 (7 each), kept with Enter.
        DevExpress.XtraGrid.GridControl grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(sale, "gridControl");
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292764032), this.item));
        EntryTypedLinesTests.TypeLine(grid, StringResolver.Get(-1292803198), "6");
        TextEdit percent = ItemsTests.Field<TextEdit>(sale, "percentEdit");
        TextEdit amount = ItemsTests.Field<TextEdit>(sale, "percentAmountEdit");
        // On the payment page, "10" typed key by key into the percent box, which is then left for the amount box: 10 % of 42.
        ItemsTests.Field<DevExpress.XtraTab.XtraTabControl>(sale, "tabControl").SelectedTabPage = ItemsTests.Field<DevExpress.XtraTab.XtraTabPage>(sale, "paymentPage");
        percent.Focus();
        percent.SelectAll();
        foreach (string key in new[] { "1", "0" })
        {
            percent.SelectedText = key;
        }
        amount.Focus();
        Assert.Equal(42m, ItemsTests.Field<TextEdit>(sale, "baseAmountEdit").EditValue);
        Assert.Equal(10m, Convert.ToDecimal(percent.EditValue));
        Assert.Equal(4.2m, Convert.ToDecimal(amount.EditValue));
        // The totals follow at once: a discount of 4.2 leaves 37.8.
        Assert.Equal(new object[] { 4.2m, 37.8m }, new[] { "discountEdit", "totalEdit" }.Select(name => ItemsTests.Field<TextEdit>(sale, name).EditValue));
        // "8.4" typed into the amount box, which is then left: 20 % of 42.
        amount.SelectAll();
        foreach (string key in new[] { "8", ".", "4" })
        {
            amount.SelectedText = key;
        }
        percent.Focus();
        Assert.Equal(8.4m, Convert.ToDecimal(amount.EditValue));
        Assert.Equal(20m, Convert.ToDecimal(percent.EditValue));
        Assert.Equal(new object[] { 8.4m, 33.6m }, new[] { "discountEdit", "totalEdit" }.Select(name => ItemsTests.Field<TextEdit>(sale, name).EditValue));
    }
}
