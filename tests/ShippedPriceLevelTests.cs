using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

/// <summary>
/// The line grids as the main window opens them, on an item whose price stands at the
/// shipped price level only (its own list price is another): each line comes at that level's price.
/// </summary>
public class ShippedPriceLevelTests : IDisposable
{
    private static readonly string Run = DataLayerTests.Run;
    private readonly string item = "ISL" + Run;
    private readonly string customer = "CSL" + Run;
    private readonly string assembly = "ASL" + Run;

    public ShippedPriceLevelTests()
    {
        Program.LoadSettings();
        // Set for every test and cleared in Dispose so other classes do not run with it.
        AccessChecker.AccessLevel2 = "admin";
        ItemAndEntryFormsTests.Sql("INSERT INTO party (kind, code, name) VALUES ('customer', @p0, 'customer of the shipped level')", this.customer);
        // The item's own price is 1 and its price at level IDR is 7, so a line at 7 proves the
        // level's price was taken.
        ItemAndEntryFormsTests.Sql("INSERT INTO item (code, name, unit, price, item_type) VALUES (@p0, 'item of the shipped level', 'PCS', 1, '-1292804136');"
            + "INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'PCS', 1);"
            + "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'PCS', 'IDR', 0, 7)", this.item);
        // The assembly gets a warehouse under its own code holding one in stock.
        ItemAndEntryFormsTests.Sql("INSERT INTO item (code, name, unit, item_type) VALUES (@p0, 'assembly of the shipped level', 'PCS', '-1292827420');"
            + "INSERT INTO warehouse (code) VALUES (@p0); INSERT INTO stock_on_hand (item_code, location, quantity) VALUES (@p0, @p0, 1)", this.assembly);
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = null;
        // Forms a test left open are disposed before its rows are deleted.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
        // Rows naming the item are deleted before the item row itself.
        ItemAndEntryFormsTests.Sql("DELETE FROM item_discount WHERE item_code = @p0; DELETE FROM item_price WHERE item_code = @p0; DELETE FROM item_unit WHERE item_code = @p0; DELETE FROM item WHERE code = @p0", this.item);
        ItemAndEntryFormsTests.Sql("DELETE FROM party WHERE code = @p0", this.customer);
        ItemAndEntryFormsTests.Sql("DELETE FROM stock_on_hand WHERE item_code = @p0; DELETE FROM warehouse WHERE code = @p0; DELETE FROM item WHERE code = @p0", this.assembly);
    }

    [Fact]
    public void ACustomerVouchersLineComesAtThePriceOfTheShippedLevel()
    {
        DocumentTotalsForm form = new DocumentTotalsForm(string.Empty, AccountTypes.accv);
        Modals.Run(() => form.Show());
        Modals.Run(() => ItemsTests.Field<SimpleButton>(form, "finishButton").PerformClick());
        ItemsTests.Field<LookUpEdit>(form, "customerLookup").EditValue = this.customer;
        GridView view = ItemsTests.Field<GridView>(form, "gridView");
        Modals.Run(() => ItemAndEntryFormsTests.Type(view.GridControl, StringResolver.sen(-1292764032), this.item));
        Assert.Equal(7m, view.GetRowCellValue(view.FocusedRowHandle, StringResolver.sen(-1292764141)));
    }

    [Fact]
    public void AnInvoicesTypedLinesComeAtThePriceOfTheShippedLevel()
    {
        EntryEditForm4 invoice = EntryTests.OpenNewInvoice();
        // a customer with no account row: his currency is the base currency
        ItemsTests.Field<LookUpEdit>(invoice, "itemLookup").EditValue = this.customer;
        DevExpress.XtraGrid.GridControl grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(invoice, "itemsGrid");
        EntryTypedLinesTests.TypeLine(grid, "cxidbarang", this.item);
        // Typed twice: the second line must also come at the level's price.
        EntryTypedLinesTests.TypeLine(grid, "cxidbarang", this.item);
        Assert.Equal(new object[] { 7m, 7m }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(row => row["cxhargaper"]));
        // each at quantity 1
        Assert.Equal(new object[] { 1m, 1m }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(row => row["cxjumlah"]));
    }

    [Fact]
    public void ASalesTypedLinesComeAtThePriceOfTheShippedLevelAndAreTotalled()
    {
        EntryEditForm5 sale = new EntryEditForm5(string.Empty, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        DevExpress.XtraGrid.GridControl grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(sale, "gridControl");
        EntryTypedLinesTests.TypeLine(grid, StringResolver.Get(-1292764032), this.item);
        EntryTypedLinesTests.TypeLine(grid, StringResolver.Get(-1292764032), this.item);
        DataRow[] lines = ((DataTable)grid.DataSource).Rows.Cast<DataRow>().ToArray();
        Assert.Equal(new object[] { 7m, 7m }, lines.Select(line => line[StringResolver.Get(-1292764141)]));
        // at quantity 1, each line's amount worked out when its code is typed, and the payment page's totals
        Assert.Equal(new object[] { 1m, 1m }, lines.Select(line => line[StringResolver.Get(-1292803198)]));
        Assert.Equal(new object[] { 7m, 7m }, lines.Select(line => line[StringResolver.Get(-1292790349)]));
        // Two lines of 7 at quantity 1: each of the four boxes shows 14.
        Assert.Equal(new object[] { 14m, 14m, 14m, 14m }, new[] { "subtotalEdit", "amountEdit", "totalEdit", "balanceEdit" }
            .Select(box => ItemsTests.Field<TextEdit>(sale, box).EditValue));
    }

    [Fact]
    public void ASalesTypedLineTakesTheItemsDiscountAtTheShippedLevel()
    {
        ItemAndEntryFormsTests.Sql("INSERT INTO item_discount (item_code, price_level, discount1) VALUES (@p0, 'IDR', 10)", this.item);
        EntryEditForm5 sale = new EntryEditForm5(string.Empty, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        DevExpress.XtraGrid.GridControl grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(sale, "gridControl");
        EntryTypedLinesTests.TypeLine(grid, StringResolver.Get(-1292764032), this.item);
        DataRow line = ((DataTable)grid.DataSource).Rows[0];
        Assert.Equal(10m, line[StringResolver.Get(-1292874886)]);
        // 7 less 10 % is 6.3.
        Assert.Equal(6.3m, line[StringResolver.Get(-1292790349)]);
        // In a box of ten the line comes at ten times its price, converted from its base price.
        ItemAndEntryFormsTests.Sql("INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'BOX', 10)", this.item);
        LinePriceAndDiscountTests.TypeUnit(grid, 0, "BOX");
        Assert.Equal(70m, line[StringResolver.Get(-1292764141)]);
        // and its amount is worked out again: 70 less 10 %
        Assert.Equal(63m, line[StringResolver.Get(-1292790349)]);
    }

    [Fact]
    public void ASalesNewLineLeftBeforeItsItemIsTypedStillTakesTheItem()
    {
        EntryEditForm5 sale = new EntryEditForm5(string.Empty, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        DevExpress.XtraGrid.GridControl grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(sale, "gridControl");
        // A quantity typed first and the line kept with Enter: refused, the line has no item yet.
        EntryTypedLinesTests.TypeLine(grid, StringResolver.Get(-1292803198), "2");
        Assert.Empty(((DataTable)grid.DataSource).Rows);
        // The item typed then is taken, at the quantity typed.
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292764032), this.item));
        GridView view = ItemsTests.Field<GridView>(sale, "gridView");
        Assert.Equal(new object[] { this.item, 2m, 7m }, new[] { -1292764032, -1292803198, -1292764141 }
            .Select(field => view.GetRowCellValue(view.FocusedRowHandle, StringResolver.Get(field))));
    }

    [Fact]
    public void AnAssemblyLinesEditorOpensFromItsLineAndItsTypedLinesComeAtThePriceOfTheShippedLevel()
    {
        DocumentEntryForm form = new DocumentEntryForm(string.Empty, AccountTypes.Assembly);
        Modals.Run(() => form.Show());
        Modals.Run(() => ItemsTests.Field<SimpleButton>(form, "runButton").PerformClick());
        ItemsTests.Field<ComboBoxEdit>(form, "categoryCombo2").EditValue = this.assembly;
        GridView view = ItemsTests.Field<GridView>(form, "gridView");
        EntryTypedLinesTests.TypeLine(view.GridControl, StringResolver.sen(-1292764032), this.assembly);
        // The assembly line is focused so the details editor opens for it.
        view.FocusedRowHandle = 0;
        object[] prices = null, secondPrices = null;
        Modals.Run(() => ItemsTests.Field<SimpleButton>(form, "detailsButton").PerformClick(), editor =>
        {
            DevExpress.XtraGrid.GridControl lines = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(editor, "gridControlDetailPembelian");
            EntryTypedLinesTests.TypeLine(lines, StringResolver.sen(-1292658218), this.item);
            EntryTypedLinesTests.TypeLine(lines, StringResolver.sen(-1292658218), this.item);
            prices = ((DataTable)lines.DataSource).Rows.Cast<DataRow>().Select(row => row[StringResolver.sen(-1292764141)]).ToArray();
            // the second grid finds the items of its type
            DevExpress.XtraGrid.GridControl second = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(editor, "gridControl_Detail_Coa");
            EntryTypedLinesTests.TypeLine(second, StringResolver.sen(-1292658218), this.item);
            secondPrices = ((DataTable)second.DataSource).Rows.Cast<DataRow>().Select(row => row[StringResolver.sen(-1292764141)]).ToArray();
            // Cancelled so nothing is saved and the outer Modals.Run returns.
            editor.DialogResult = DialogResult.Cancel;
        });
        Assert.Equal(new object[] { 7m, 7m }, prices);
        // Only one line was typed into the second grid.
        Assert.Equal(new object[] { 7m }, secondPrices);
    }
}
