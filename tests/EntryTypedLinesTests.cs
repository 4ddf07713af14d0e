/*
 * Drives the entry forms and the item card through their grids the way a user types. A cell is
 * filled with ItemAndEntryFormsTests.Type under Modals, and a line is kept by sending Enter to the
 * grid's non-public key handler. The constructor inserts a customer, an open warehouse and an item
 * with one unit row (factor 1) and one price row of 7, each with a code ending in the shared run
 * tag. Dispose deletes those rows and disposes every form still open, so each test starts with its
 * own rows and no leftover windows.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The entry and item forms, each job run from the form as the main window opens it,
/// on a customer, an open warehouse and an item of the test's own.
/// </summary>
public class EntryTypedLinesTests : IDisposable
{
    /// <summary>
    /// Shared run tag from DataLayerTests, appended to every code below so the codes belong to this
    /// run's tag.
    /// </summary>
    private static readonly string Run = DataLayerTests.Run;
    private readonly string customer = "CTL" + Run;
    private readonly string store = "WTL" + Run;
    private readonly string item = "ITL" + Run;

    public EntryTypedLinesTests()
    {
        Program.LoadSettings();
        // Every form in these tests is opened with admin access; Dispose puts the level back to
        // null.
        AccessChecker.AccessLevel2 = "admin";
        // Three rows are made, each under a code ending in the run tag: a customer, an open
        // warehouse, and an item whose single unit row (factor 1) and price row (7) back the
        // values the fill tests read back from the grids.
        ItemAndEntryFormsTests.Sql("INSERT INTO party (kind, code, name) VALUES ('customer', @p0, 'customer of the typed lines')", this.customer);
        ItemAndEntryFormsTests.Sql("INSERT INTO warehouse (code, is_open) VALUES (@p0, true)", this.store);
        // of the type the item document's lookup asks for
        ItemAndEntryFormsTests.Sql("INSERT INTO item (code, name, unit, price, item_type) VALUES (@p0, 'item of the typed lines', 'PCS', 7, @p1);"
            + "INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'PCS', 1);"
            + "INSERT INTO item_price (item_code, unit, price_level, price) VALUES (@p0, 'PCS', 'IDR', 7)", this.item, StringResolver.sen(-1292792615));
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = null;
        ItemAndEntryFormsTests.Sql("DELETE FROM party WHERE code = @p0", this.customer);
        ItemAndEntryFormsTests.Sql("DELETE FROM warehouse WHERE code = @p0", this.store);
        // The price and unit rows are deleted in one batch before the item row they name.
        ItemAndEntryFormsTests.Sql("DELETE FROM item_price WHERE item_code = @p0; DELETE FROM item_unit WHERE item_code = @p0; DELETE FROM item WHERE code = @p0", this.item);
        // Copied with ToList because disposing a form takes it out of Application.OpenForms while
        // the loop runs.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
    }

    [Fact]
    public void ItemDocumentTakesTwoTypedLines()
    {
        EntryEditForm document = new EntryEditForm(string.Empty, AccountTypes.acem);
        // Shown under Modals so any window the form opens while loading is answered Cancel instead
        // of blocking the test.
        Modals.Run(() => document.Show());
        this.TypeTwoLines(ItemsTests.Field<DevExpress.XtraGrid.GridControl>(document, "detailGrid"));
    }

    [Fact]
    public void ItemDocumentLineKeptWithoutAnItemStaysNewAndTakesTheItemTypedAfter()
    {
        EntryEditForm document = new EntryEditForm(string.Empty, AccountTypes.acem);
        Modals.Run(() => document.Show());
        DevExpress.XtraGrid.Views.Grid.GridView view = ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(document, "mainGridView");
        // A quantity typed into the new line and Down pressed: the line is refused for its empty
        // item code and stays new; the code typed into it next is taken.
        Modals.Run(() =>
        {
            // Typing and Down run in one Modals call so the refusal raised on Down is answered;
            // the line stays the new row, and the code typed next goes into that same row.
            ItemAndEntryFormsTests.Type(view.GridControl, StringResolver.sen(-1292803198), "2");
            LineGridKeysTests.Press(document, Keys.Down);
        });
        Modals.Run(() => ItemAndEntryFormsTests.Type(view.GridControl, StringResolver.sen(-1292764032), this.item));
        // The item's name, looked up through the typed code, is read off the focused row under a
        // column name resolved by StringResolver.
        Assert.Equal("item of the typed lines", view.GetRowCellValue(view.FocusedRowHandle, StringResolver.sen(-1292782629)));
    }

    [Fact]
    public void SaleTakesTwoTypedLines()
    {
        EntryEditForm5 sale = new EntryEditForm5(string.Empty, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        // The warehouse list holds the open warehouses, none chosen.
        DevExpress.XtraEditors.LookUpEdit warehouses = ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(sale, "typeComboBox");
        // The lookup's data source is a DataTable whose first column holds warehouse codes; the
        // open warehouse made by the constructor must be among them.
        Assert.Contains(this.store, ((DataTable)warehouses.Properties.DataSource).Rows.Cast<DataRow>().Select(row => row[0]));
        // An empty string, not null, is the value while no warehouse is chosen.
        Assert.Equal(string.Empty, warehouses.EditValue);
        this.TypeTwoLines(ItemsTests.Field<DevExpress.XtraGrid.GridControl>(sale, "gridControl"));
    }

    [Fact]
    public void SaleTakesTheCustomerSetInItsList()
    {
        EntryEditForm5 sale = new EntryEditForm5(string.Empty, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        // The customer is set straight on the lookup's EditValue, without opening its popup.
        ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(sale, "customerLookUp").EditValue = this.customer;
        TypeLine(ItemsTests.Field<DevExpress.XtraGrid.GridControl>(sale, "gridControl"), StringResolver.Get(-1292764032), this.item);
        // Quantity 2 is set on row 0 through the view, after the typed line has been kept.
        ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(sale, "gridView").SetRowCellValue(0, StringResolver.Get(-1292803198), 2m);
        // A paid amount of 4 is filled in before the line-items button is pressed.
        ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(sale, "paidEdit").EditValue = 4m;
        // The customer's lines open in the line editor (cancelled here).
        Assert.Equal(new[] { new LineItemEditor(DataHelper.EditMode.Add, string.Empty, string.Empty).Text },
            Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(sale, "lineItemsButton").PerformClick()));
    }

    [Fact]
    public void SalesInvoiceDeletesATypedLine()
    {
        EntryEditForm4 invoice = EntryTests.OpenNewInvoice();
        DevExpress.XtraGrid.GridControl grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(invoice, "itemsGrid");
        // The same code typed twice gives two lines, so the delete has one to leave behind.
        TypeLine(grid, "cxidbarang", this.item);
        TypeLine(grid, "cxidbarang", this.item);
        // Row 0 is focused so the delete targets the first line.
        ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(invoice, "gridView").FocusedRowHandle = 0;
        // The confirmation text is the resolved format string filled with the item code; answering
        // Yes lets the delete go through.
        Assert.Equal(new[] { string.Format(StringResolver.Get(-1292794777), this.item) },
            Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(invoice, "deleteRowButton").PerformClick(), DialogResult.Yes));
        // DataTable.Select() with no filter returns only current rows, so a row marked deleted but
        // not yet accepted is not counted.
        Assert.Single(((DataTable)grid.DataSource).Select());
    }

    [Fact]
    public void SalesInvoiceTakesTheDiscountPercentTypedOnce()
    {
        EntryEditForm4 invoice = EntryTests.OpenNewInvoice();
        TypeLine(ItemsTests.Field<DevExpress.XtraGrid.GridControl>(invoice, "itemsGrid"), "cxidbarang", this.item);
        // Quantity 6 at the item's price of 7 makes the base total 42.
        ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(invoice, "gridView").SetRowCellValue(0, "cxjumlah", 6m);
        DevExpress.XtraEditors.TextEdit percent = ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(invoice, "percentEdit");
        DevExpress.XtraEditors.TextEdit amount = ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(invoice, "discountAmountEdit");
        // "1", then "0", typed into the percent box, which is then left for the amount box.
        percent.Focus();
        // Each SelectedText assignment inserts at the caret, so "1" then "0" builds "10" in two
        // edits, as two keystrokes would.
        percent.SelectedText = "1";
        percent.SelectedText = "0";
        amount.Focus();
        // Expected: 6 × 7 = 42; the percent stays 10; 42 × 10 / 100 = 4.2 in the amount box.
        Assert.Equal(42m, ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(invoice, "baseTotalEdit").EditValue);
        Assert.Equal(10m, percent.EditValue);
        Assert.Equal(4.2m, amount.EditValue);
    }

    [Fact]
    public void ItemCardFillsALineFromTheCodeTyped()
    {
        ItemEditForm2 card = new ItemEditForm2();
        Modals.Run(() => card.Show());
        DevExpress.XtraGrid.Views.Grid.GridView lines = ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(card, "lineGridView");
        // The code is typed into a resolved column of the card's lines grid under Modals; the
        // row's other cells are filled from the rows the constructor made.
        Modals.Run(() => ItemAndEntryFormsTests.Type(lines.GridControl, StringResolver.sen(-1292658218), this.item));
        // The four resolved columns must hold, in order, the item's name, PCS, 1 and 7, matching
        // the unit factor and price rows inserted above.
        Assert.Equal(new object[] { "item of the typed lines", "PCS", 1m, 7m },
            new[] { -1292782629, -1292763996, -1292803198, -1292764141 }.Select(field => lines.GetRowCellValue(lines.FocusedRowHandle, StringResolver.sen(field))));
    }

    [Fact]
    public void SaleEntryFillsALineFromTheCodeTyped()
    {
        ItemEntryForm2 sale = OpenSaleEntry();
        DevExpress.XtraGrid.Views.Grid.GridView lines = ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(sale, "gridView");
        // OpenSaleEntry has already typed the code; three resolved columns of the focused row must
        // hold the name, PCS and 7.
        Assert.Equal(new object[] { "item of the typed lines", "PCS", 7m },
            new[] { -1292782629, -1292763996, -1292764141 }.Select(field => lines.GetRowCellValue(lines.FocusedRowHandle, StringResolver.sen(field))));
    }

    [Fact]
    public void SaleEntryReachesItsSaveWithALine()
    {
        ItemEntryForm2 sale = OpenSaleEntry();
        // The charge is set to 7, the price of the single line.
        ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(sale, "chargeEdit").EditValue = 7m;
        ItemsTests.Field<DevExpress.XtraEditors.ComboBoxEdit>(sale, "typeCombo").EditValue = this.customer;
        // Paid by the charge, with an active cashier: every check passes and the save reads the line, on to the server's refusal of its hidden table.
        Assert.Equal(new[] { StringResolver.Get(-1292203743) }, Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(sale, "generateButton").PerformClick()));
    }

    /// <summary>A new sale entry for the customer with a line of the item (the item list the first code opens is cancelled).</summary>
    private ItemEntryForm2 OpenSaleEntry()
    {
        ItemEntryForm2 sale = new ItemEntryForm2(AppSettings.UserName, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        // Cancel is pressed under Modals before any line is typed, so any window that press opens
        // is answered.
        Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(sale, "cancelButton").PerformClick());
        ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(sale, "customerLookUp").EditValue = this.customer;
        DataGridView cells = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(sale, "itemGrid");
        // The code is typed twice in separate Modals runs, each answering Cancel to whatever
        // window the typing opens; callers then read the focused row.
        Modals.Run(() => ItemAndEntryFormsTests.Type(cells, StringResolver.Get(-1292764032), this.item));
        Modals.Run(() => ItemAndEntryFormsTests.Type(cells, StringResolver.Get(-1292764032), this.item));
        return sale;
    }

    /// <summary>Types the item's code on two new lines of the grid, each kept with the code.</summary>
    private void TypeTwoLines(DevExpress.XtraGrid.GridControl grid)
    {
        // The column name is resolved once and used both to type each line and to read both rows
        // back.
        string code = StringResolver.sen(-1292764032);
        TypeLine(grid, code, this.item);
        TypeLine(grid, code, this.item);
        // Rows are read from the grid's DataTable, so both lines must have been committed to it,
        // not only shown.
        Assert.Equal(new object[] { this.item, this.item }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(row => row[code]));
    }

    /// <summary>Types the code into the grid's new row, as ItemAndEntryFormsTests.Type does, and presses Enter, which keeps the line.</summary>
    internal static void TypeLine(DataGridView grid, string column, string code)
    {
        // Typed under Modals so a list or message the code opens is answered; Enter is then sent
        // through reflection to the grid's non-public ProcessDataGridViewKey to keep the row.
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, column, code));
        typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Enter) });
    }
}
