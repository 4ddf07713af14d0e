using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

/// <summary>
/// The document forms as the main window opens them, on items priced at the shipped
/// price level (their own list price is another), a warehouse holding their stock and a customer of
/// the test's own: lines typed and kept at their prices (letters refused in a new line's quantity
/// and dropped with Escape leave no line; an emptied kept quantity keeps the line's price),
/// an item filling an invoice line without a question, a line kept without an item
/// staying new for the item typed after, a new document after a discarded one, a fresh invoice
/// closed.
/// </summary>
public class DocumentKeptLinesTests : IDisposable
{
    private static readonly string Run = DataLayerTests.Run;
    private readonly string pen = "PKL" + Run;
    private readonly string book = "BKL" + Run;
    private readonly string store = "WKL" + Run;
    private readonly string customer = "CKL" + Run;

    public DocumentKeptLinesTests()
    {
        Program.LoadSettings();
        AccessChecker.AccessLevel2 = "admin";
        ItemAndEntryFormsTests.Sql("INSERT INTO warehouse (code, name) VALUES (@p0, 'store of the kept lines')", new object[] { this.store });
        ItemAndEntryFormsTests.Sql("INSERT INTO party (kind, code, name) VALUES ('customer', @p0, 'customer of the kept lines')", new object[] { this.customer });
        foreach (object[] item in new[] { new object[] { this.pen, 5m, 2m }, new object[] { this.book, 12m, 6m } })
        {
            ItemAndEntryFormsTests.Sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, @p0, 'PCS', 1);"
                + "INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'PCS', 1);"
                + "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'PCS', 'IDR', 0, @p1);"
                + "INSERT INTO stock_on_hand (item_code, location, quantity, average_cost) VALUES (@p0, @p2, 50, @p3)",
                new object[] { item[0], item[1], this.store, item[2] });
        }
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = null;
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
        foreach (string item in new[] { this.pen, this.book })
        {
            ItemAndEntryFormsTests.Sql("DELETE FROM stock_on_hand WHERE item_code = @p0; DELETE FROM item_price WHERE item_code = @p0;"
                + "DELETE FROM item_unit WHERE item_code = @p0; DELETE FROM item WHERE code = @p0", new object[] { item });
        }
        ItemAndEntryFormsTests.Sql("DELETE FROM party WHERE code = @p0", new object[] { this.customer });
        ItemAndEntryFormsTests.Sql("DELETE FROM warehouse WHERE code = @p0", new object[] { this.store });
    }

    [Fact]
    public void AVoucherTakesTwoTypedLinesAtTheirPricesAndTotalsThem()
    {
        DocumentEditForm2 form = Open(new DocumentEditForm2(AccountTypes.CashReceipt), null);
        GridControl grid = ItemsTests.Field<GridControl>(form, "gridControl");
        GridView view = (GridView)grid.MainView;
        List<object> typed = new List<object>();
        foreach (string item in new[] { this.pen, this.book })
        {
            ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292764032), item);
            typed.Add(view.GetRowCellValue(view.FocusedRowHandle, StringResolver.Get(-1292764141)));
            ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292763996), "PCS");
            // The quantity last: Enter keeps the line and leaves the new line's quantity cell current.
            ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292803198), "2");
            LineGridKeysTests.Press(form, Keys.Enter);
        }
        Assert.Equal(new object[] { 5m, 12m }, typed);
        // Letters in the new line's quantity cell are refused on Tab; Escape drops them, Escape
        // again the new line: the kept lines stay as they are, and the next code is taken.
        LineGridKeysTests.Type(form, "abc");
        LineGridKeysTests.Press(form, Keys.Tab);
        Assert.True(grid.IsCurrentCellInEditMode);
        LineGridKeysTests.Press(form, Keys.Escape);
        LineGridKeysTests.Press(form, Keys.Escape);
        Func<IEnumerable<string>> lines = () => ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(line => line[StringResolver.Get(-1292764032)]
            + " " + line[StringResolver.Get(-1292803198)] + " " + line[StringResolver.Get(-1292764141)]);
        Assert.Equal(new[] { this.pen + " 2 5.00", this.book + " 2 12.00" }, lines());
        Assert.Equal(3, grid.Rows.Count);
        ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292764032), this.pen);
        LineGridKeysTests.Press(form, Keys.Enter);
        Assert.Equal(new[] { this.pen + " 2 5.00", this.book + " 2 12.00", this.pen + " 0 5.00" }, lines());
        // Leaving the rate box reprices the lines and totals them.
        ItemsTests.Field<TextEdit>(form, "amountEdit").Focus();
        ItemsTests.Field<TextEdit>(form, "documentCodeEdit").Focus();
        Assert.Equal(34m, ItemsTests.Field<TextEdit>(form, "rateEdit").EditValue);
        // Letters in a kept line's quantity are refused; Escape gives its value back, without the
        // error mark. Then emptied, Tab, a click on another row: no message, and the line keeps
        // its code and its price at quantity 0.
        int quantity = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == StringResolver.Get(-1292803198)).Index;
        grid.Focus();
        grid.CurrentCell = grid.Rows[1].Cells[quantity];
        LineGridKeysTests.Type(form, "abc");
        LineGridKeysTests.Press(form, Keys.Tab);
        LineGridKeysTests.Press(form, Keys.Escape);
        Assert.Equal(new[] { "2", string.Empty }, new[] { lines().ElementAt(1).Split(' ')[1], grid.CurrentCell.ErrorText });
        Assert.Empty(Modals.Run(() =>
        {
            grid.BeginEdit(true);
            grid.EditingControl.Text = string.Empty;
            grid.NotifyCurrentCellDirty(true);
            LineGridKeysTests.Press(form, Keys.Tab);
            grid.CurrentCell = grid.Rows[0].Cells[quantity];
        }));
        Assert.Equal(new[] { this.pen + " 2 5.00", this.book + " 0 12.00", this.pen + " 0 5.00" }, lines());
    }

    [Fact]
    public void AStockDocumentTakesALineWithoutACustomerAndStartsANewOneAfterADiscard()
    {
        DocumentEntryForm form = Open(new DocumentEntryForm(AccessChecker.AccessLevel2, AccountTypes.StockIn), "runButton");
        ItemsTests.Field<ComboBoxEdit>(form, "categoryCombo2").EditValue = this.store;
        GridView view = ItemsTests.Field<GridView>(form, "gridView");
        ItemAndEntryFormsTests.Type(view.GridControl, StringResolver.sen(-1292764032), this.pen);
        Assert.Equal(this.pen, view.GetRowCellValue(view.FocusedRowHandle, StringResolver.sen(-1292782629)));
        // The new document is discarded (Delete, Yes) with a customer chosen; New then empties it.
        ItemsTests.Field<LookUpEdit>(form, "customerLookup").EditValue = this.customer;
        Modals.Run(() => ItemsTests.Field<SimpleButton>(form, "printButton").PerformClick(), DialogResult.Yes);
        Modals.Run(() => ItemsTests.Field<SimpleButton>(form, "runButton").PerformClick());
        Assert.Equal(0, ((DataTable)view.GridControl.DataSource).Rows.Count);
    }

    [Fact]
    public void AFreshInvoiceOpenedFromTheMenuCloses()
    {
        List<string> errors = new List<string>();
        ThreadExceptionEventHandler shown = (sender, e) => errors.Add(e.Exception.Message);
        Application.ThreadException += shown;
        using (MainWindow window = new MainWindow())
        {
            try
            {
                Modals.Run(() => window.Show());
                Modals.Run(() => ((ToolStripMenuItem)window.MainMenuStrip.Items["documentsMenu"]).DropDownItems["DocumentEditorForm"].PerformClick());
                Form invoice = window.MdiChildren.Single();
                // Mono's close validates every box: the base amount's check reads the account and the reference.
                Modals.Run(() => invoice.Close());
                Assert.Empty(errors);
                Assert.True(invoice.IsDisposed);
            }
            finally
            {
                Application.ThreadException -= shown;
            }
        }
    }

    [Fact]
    public void ACustomerVouchersLineComesAtTheItemsPriceNotItsCost()
    {
        DocumentTotalsForm form = Open(new DocumentTotalsForm(string.Empty, AccountTypes.accv), "finishButton");
        ItemsTests.Field<LookUpEdit>(form, "customerLookup").EditValue = this.customer;
        GridView view = ItemsTests.Field<GridView>(form, "gridView");
        Modals.Run(() => ItemAndEntryFormsTests.Type(view.GridControl, StringResolver.sen(-1292764032), this.book));
        Assert.Equal(12m, view.GetRowCellValue(view.FocusedRowHandle, StringResolver.sen(-1292764141)));
    }

    [Fact]
    public void AStockTransferTakesALineAfterDeleteAndNew()
    {
        AppSettings.BranchCode = this.store;
        DocumentEntryForm2 form = Open(new DocumentEntryForm2(), null);
        GridControl grid = ItemsTests.Field<GridControl>(form, "grid");
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292764032), this.pen));
        Assert.Equal(1, ((DataTable)grid.DataSource).Rows.Count);
        Modals.Run(() => ItemsTests.Field<SimpleButton>(form, "deleteButton").PerformClick(), DialogResult.Yes);
        Modals.Run(() => ItemsTests.Field<SimpleButton>(form, "newButton").PerformClick());
        Assert.True(ItemsTests.Field<ComboBoxEdit>(form, "warehouseCombo").Enabled);
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292764032), this.book));
        Assert.Equal(new[] { this.book + " 12.00" },
            ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(line => line[StringResolver.Get(-1292764032)] + " " + line[StringResolver.Get(-1292764141)]));
    }

    [Fact]
    public void AStockTransferLinesQuantityGivesItsAmountAndTheTotal()
    {
        GridControl grid;
        DocumentEntryForm2 form = this.TransferOfTheBook(out grid);
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292803198), "3"));
        Assert.Equal(36m, ((DataTable)grid.DataSource).Rows[0][StringResolver.Get(-1292790349)]);
        Assert.Equal(36m, ItemsTests.Field<TextEdit>(form, "totalEdit").EditValue);
    }

    [Fact]
    public void AStockTransferWithATypedLineGoesOnToItsSave()
    {
        DocumentEntryForm2 form = this.TransferOfTheBook(out _);
        ItemsTests.Field<LookUpEdit>(form, "accountLookup").EditValue = this.customer;
        // The lines are read for the batch, whose hidden tables the server then refuses: the save says it failed.
        Assert.Equal(new[] { "-1292203743" }, Modals.Run(() => ItemsTests.Field<SimpleButton>(form, "saveButton").PerformClick()));
    }

    [Fact]
    public void AnInvoiceLineKeptWithoutAnItemStaysNewAndTakesTheItemTypedAfter()
    {
        DocumentEditorForm form = Open(new DocumentEditorForm(AccountTypes.accn), "newButton");
        GridView view = ItemsTests.Field<GridView>(form, "gridView");
        Assert.Equal(this.pen, KeepWithoutItemThenType(form, view, StringResolver.sen(-1292803198), "2", StringResolver.sen(-1292764032), this.pen, StringResolver.sen(-1292782629)));
    }

    [Fact]
    public void AVoucherLineKeptWithoutAnItemStaysNewAndTakesTheItemTypedAfter()
    {
        DocumentEditForm2 form = Open(new DocumentEditForm2(AccountTypes.CashReceipt), null);
        GridView view = (GridView)ItemsTests.Field<GridControl>(form, "gridControl").MainView;
        Assert.Equal(this.pen, KeepWithoutItemThenType(form, view, StringResolver.Get(-1292803198), "2", StringResolver.Get(-1292764032), this.pen, StringResolver.Get(-1292782629)));
    }

    [Fact]
    public void AnItemTypedIntoANewInvoiceLineFillsItWithoutAQuestion()
    {
        DocumentEditorForm form = Open(new DocumentEditorForm(AccountTypes.accn), "newButton");
        GridView view = ItemsTests.Field<GridView>(form, "gridView");
        Assert.Empty(Modals.Run(() => ItemAndEntryFormsTests.Type(view.GridControl, StringResolver.sen(-1292764032), this.pen)));
        Assert.Equal(this.pen, view.GetRowCellValue(view.FocusedRowHandle, StringResolver.sen(-1292782629)));
    }

    [Fact]
    public void AStockLineKeptWithoutAnItemStaysNewAndTakesTheItemTypedAfter()
    {
        DocumentEntryForm form = Open(new DocumentEntryForm(AccessChecker.AccessLevel2, AccountTypes.StockIn), "runButton");
        ItemsTests.Field<ComboBoxEdit>(form, "categoryCombo2").EditValue = this.store;
        GridView view = ItemsTests.Field<GridView>(form, "gridView");
        Assert.Equal(this.pen, KeepWithoutItemThenType(form, view, StringResolver.sen(-1292219442), "shelf 4", StringResolver.sen(-1292764032), this.pen, StringResolver.sen(-1292782629)));
    }

    [Fact]
    public void AStockTransferLineKeptWithoutAnItemStaysNewAndTakesTheItemTypedAfter()
    {
        AppSettings.BranchCode = this.store;
        DocumentEntryForm2 form = Open(new DocumentEntryForm2(), null);
        GridView view = (GridView)ItemsTests.Field<GridControl>(form, "grid").MainView;
        Assert.Equal(this.pen, KeepWithoutItemThenType(form, view, StringResolver.Get(-1292803198), "2", StringResolver.Get(-1292764032), this.pen, StringResolver.Get(-1292764032)));
    }

    [Fact]
    public void AVoucherLineKeptWithoutAnItemStaysNewAndAsksForTheDetailsOfTheItemTypedAfter()
    {
        // An item of the kind whose line the voucher asks details for (its serials) when it is kept.
        string serial = "SKL" + Run;
        ItemAndEntryFormsTests.Sql("INSERT INTO item (code, name, unit, price, item_type) VALUES (@p0, @p0, 'PCS', 1, @p1);"
            + "INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'PCS', 1);"
            + "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'PCS', 'IDR', 0, 3)",
            new object[] { serial, StringResolver.sen(-1292826780) });
        try
        {
            DocumentTotalsForm form = Open(new DocumentTotalsForm(string.Empty, AccountTypes.accv), "finishButton");
            ItemsTests.Field<LookUpEdit>(form, "customerLookup").EditValue = this.customer;
            GridView view = ItemsTests.Field<GridView>(form, "gridView");
            Modals.Run(() =>
            {
                ItemAndEntryFormsTests.Type(view.GridControl, StringResolver.sen(-1292803198), "2");
                LineGridKeysTests.Press(form, Keys.Down);
            });
            List<string> shown = Modals.Run(() =>
            {
                ItemAndEntryFormsTests.Type(view.GridControl, StringResolver.sen(-1292764032), serial);
                LineGridKeysTests.Press(form, Keys.Enter);
            });
            Assert.Equal(new[] { StringResolver.sen(-1292576022) }, shown);
        }
        finally
        {
            ItemAndEntryFormsTests.Sql("DELETE FROM item_price WHERE item_code = @p0; DELETE FROM item_unit WHERE item_code = @p0; DELETE FROM item WHERE code = @p0", new object[] { serial });
        }
    }

    /// <summary>
    /// The text typed into a cell of the new line, Down pressed (the line is refused for its empty
    /// item code and stays new), then the item code typed into it: the field's value in that line.
    /// </summary>
    private static object KeepWithoutItemThenType(Form form, GridView view, string column, string text, string code, string item, string field)
    {
        Modals.Run(() =>
        {
            ItemAndEntryFormsTests.Type(view.GridControl, column, text);
            LineGridKeysTests.Press(form, Keys.Down);
        });
        Modals.Run(() => ItemAndEntryFormsTests.Type(view.GridControl, code, item));
        return view.GetRowCellValue(view.FocusedRowHandle, field);
    }

    /// <summary>A new stock transfer from the test's store with the book typed into its first line.</summary>
    private DocumentEntryForm2 TransferOfTheBook(out GridControl grid)
    {
        AppSettings.BranchCode = this.store;
        DocumentEntryForm2 form = Open(new DocumentEntryForm2(), null);
        GridControl lines = ItemsTests.Field<GridControl>(form, "grid");
        Modals.Run(() => ItemAndEntryFormsTests.Type(lines, StringResolver.Get(-1292764032), this.book));
        grid = lines;
        return form;
    }

    /// <summary>The form shown as the main window shows it, then its New button (when named) pressed.</summary>
    private static T Open<T>(T form, string newButton) where T : Form
    {
        Modals.Run(() => form.Show());
        if (newButton != null)
        {
            Modals.Run(() => ItemsTests.Field<SimpleButton>(form, newButton).PerformClick());
        }
        return form;
    }
}
