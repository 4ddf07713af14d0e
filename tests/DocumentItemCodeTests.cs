using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The document and costing forms as the main window opens them: the menu items,
/// lists, first values and line columns that the parts written here give their code.
/// </summary>
public class DocumentItemCodeTests : FormDriver, IDisposable
{
    private const string Item = "DICT-ITEM";
    private const string Store = "DICT-W";
    private const string Customer = "DICT-C";

    public DocumentItemCodeTests()
    {
        // ON CONFLICT DO NOTHING lets setup pass when an earlier run left these fixed codes
        // behind.
        Sql("INSERT INTO warehouse (code, name, is_open) VALUES (@p0, '', true) ON CONFLICT (code) DO NOTHING", Store);
        // The item's only unit is PCS with factor 1, priced at 30 at price level IDR. It has 50 on
        // hand in the store at an average cost of 10.
        Sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, 'Gear', 'PCS', 30) ON CONFLICT (code) DO NOTHING;"
            + "INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'PCS', 1) ON CONFLICT DO NOTHING;"
            + "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'PCS', 'IDR', 0, 30) ON CONFLICT DO NOTHING;"
            + "INSERT INTO stock_on_hand (item_code, location, quantity, average_cost) VALUES (@p0, @p1, 50, 10) ON CONFLICT DO NOTHING", Item, Store);
    }

    /// <summary>
    /// This new Dispose hides FormDriver's. Because the class lists IDisposable itself, the
    /// interface call from xUnit reaches this method, which then calls the base.
    /// </summary>
    public new void Dispose()
    {
        Sql("DELETE FROM stock_on_hand WHERE item_code = @p0; DELETE FROM item_price WHERE item_code = @p0;"
            + "DELETE FROM item_unit WHERE item_code = @p0; DELETE FROM item WHERE code = @p0", Item);
        // Only one test creates the customer and account. For every other test these deletes match
        // nothing.
        Sql("DELETE FROM party WHERE code = @p0; DELETE FROM account WHERE code = @p0", Customer);
        Sql("DELETE FROM warehouse WHERE code = @p0", Store);
        base.Dispose();
    }

    /// <summary>Types the text into the named column of the grid's new row and leaves the cell, as the user does.</summary>
    private static void TypeInGrid(Form form, string view, string field, string text)
    {
        DevExpress.XtraGrid.Views.Grid.GridView lines = Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, view);
        DataGridView grid = lines.GridControl;
        grid.Focus();
        // The last row is the grid's new row. The grid column is the one whose Tag is the view's
        // column for the field, and First throws if there is none.
        grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == lines.Columns[field]).Index];
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        // The cell is marked dirty so that EndEdit commits the typed text as a user edit would.
        grid.NotifyCurrentCellDirty(true);
        grid.EndEdit();
        // Lets the handlers raised when the cell is left run before the row is read.
        Application.DoEvents();
    }

    /// <summary>The value of the field in the grid's focused row.</summary>
    private static object Focused(Form form, string view, int field)
    {
        DevExpress.XtraGrid.Views.Grid.GridView lines = Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, view);
        return lines.GetRowCellValue(lines.FocusedRowHandle, StringResolver.sen(field));
    }

    [Fact]
    public void AnItemCodeOnAStockLineIsLookedUpInTheWarehouseChosenFromItsList()
    {
        DocumentEntryForm form = new DocumentEntryForm(AccessChecker.AccessLevel2, AccountTypes.StockIn);
        bool listed = false;
        object price = null;
        this.WhenShown(f => f == form, f => Click(f, "runButton"), f =>
        {
            DevExpress.XtraEditors.ComboBoxEdit store = (DevExpress.XtraEditors.ComboBoxEdit)Edit(f, "categoryCombo2");
            // This checks that the store appears in the combo's list before it is chosen.
            listed = store.Properties.Items.Contains(Store);
            store.EditValue = Store;
            Choose(f, "customerLookup", "C-DIC");
            TypeInGrid(f, "gridView", StringResolver.sen(-1292764032), Item);
            price = Focused(f, "gridView", -1292764141);
            f.Close();
        });

        form.ShowDialog();

        Assert.True(listed);
        // The price is 30, taken from the item_price row.
        Assert.Equal(30m, price);
    }

    [Fact]
    public void TheStockFormsMenuOpensTheExtraFieldsEditorAndKeepsWhatIsTyped()
    {
        DocumentEntryForm form = new DocumentEntryForm(AccessChecker.AccessLevel2, AccountTypes.StockIn);
        string kept = null;
        this.WhenShown(f => f is ValueEditorDialog, f => Get<Control>(f, "valueEdit").Text = "dock 7", f => f.DialogResult = DialogResult.OK);
        this.WhenShown(f => f == form, f => { }, f =>
        {
            ((ToolStripMenuItem)f.MainMenuStrip.Items["fieldsMenu"]).DropDownItems["miExtraField3"].PerformClick();
            kept = Get<string>(f, "afuf");
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal("dock 7", kept);
    }

    [Fact]
    public void ANewCustomerVoucherStartsInTheBaseCurrencyAndATypedItemCodeBecomesALineOfOne()
    {
        DocumentTotalsForm form = new DocumentTotalsForm(string.Empty, AccountTypes.accv);
        object currency = null, name = null;
        string line = null;
        this.WhenShown(f => f == form, f => Click(f, "finishButton"), f =>
        {
            currency = Edit(f, "currencyCombo").EditValue;
            Choose(f, "customerLookup", "C-DIC");
            TypeInGrid(f, "gridView", StringResolver.sen(-1292764032), Item);
            name = Focused(f, "gridView", -1292782629);
            // A line of one, so the amount equals the price: 1 × 30 = 30.
            line = Focused(f, "gridView", -1292803198) + " " + (Focused(f, "gridView", -1292790349).Equals(Focused(f, "gridView", -1292764141)));
            // Mono's close validates every box: the customer changed once lines are typed refuses the
            // first close (ConfirmCodeChange puts the previous one back); the second one closes.
            f.Close();
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal("IDR", currency);
        Assert.Equal("Gear", name);
        Assert.Equal("1 True", line);
    }

    [Fact]
    public void TheInvoiceEditorOpenedFromTheMenuAsksForTheAccountBeforeLoadingFromADocumentAndTakesAnItemCodeAsALineOfOne()
    {
        // A box holds 10 pieces but is priced at 280, not 10 × 30 = 300. A box price of 280
        // therefore proves the price came from the price list.
        Sql("INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'BOX', 10);"
            + "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'BOX', 'IDR', 0, 280);"
            + "INSERT INTO party (kind, code, name) VALUES ('customer', @p1, 'Buyer'); INSERT INTO account (code, name, currency) VALUES (@p1, 'Buyer', 'IDR')", Item, Customer);
        DocumentEditorForm form = new DocumentEditorForm(AccountTypes.accn);
        string line = null;
        object box = null;
        object[] withAccount = null;
        this.WhenShown(f => f == form, f => Click(f, "newButton"), f =>
        {
            Click(f, "addLineButton");
            TypeInGrid(f, "gridView", StringResolver.sen(-1292764032), Item);
            line = Focused(f, "gridView", -1292782629) + " " + Focused(f, "gridView", -1292803198) + " " + Focused(f, "gridView", -1292790349);
            // kept with Enter, its unit cell typed: a box of ten
            DataGridView grid = Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridView").GridControl;
            CostingLinesTests.Press(grid, Keys.Return);
            LinePriceAndDiscountTests.TypeUnit(grid, 0, "BOX");
            DevExpress.XtraGrid.Views.Grid.GridView view = Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridView");
            box = view.GetRowCellValue(0, StringResolver.sen(-1292764141));
            // with an account chosen (its name fills the name box): back to PCS, then BOX again
            Edit(f, "accountLookUp").EditValue = Customer;
            LinePriceAndDiscountTests.TypeUnit(grid, 0, "PCS");
            object pieces = view.GetRowCellValue(0, StringResolver.sen(-1292764141));
            LinePriceAndDiscountTests.TypeUnit(grid, 0, "BOX");
            withAccount = new[] { Get<Control>(f, "accountNameEdit").Text, pieces, view.GetRowCellValue(0, StringResolver.sen(-1292764141)) };
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal("-1292191123", this.messages[0]);
        Assert.Equal("Gear 1 30.00", line);
        // a box of ten at its price at the price level, with the invoice's name box empty,
        // and with an account chosen too
        Assert.Equal(280m, box);
        Assert.Equal(new object[] { "Buyer", 30m, 280m }, withAccount);
    }

    [Fact]
    public void AnItemCodeOnAVoucherLineBringsItsNameUnitAndPrice()
    {
        DocumentEditForm2 form = new DocumentEditForm2(AccountTypes.CashReceipt);
        string line = null;
        object price = null;
        this.WhenShown(f => f == form, f => { }, f =>
        {
            TypeInGrid(f, "gridView", StringResolver.Get(-1292764032), Item);
            line = Focused(f, "gridView", -1292782629) + " " + Focused(f, "gridView", -1292763996);
            price = Focused(f, "gridView", -1292764141);
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal("Gear PCS", line);
        Assert.Equal(30m, price);
    }

    [Fact]
    public void ANewQuantityOnACostingLineGivesItsAmount()
    {
        CostingForm form = new CostingForm(string.Empty, AccountTypes.acdj);
        object amount = null;
        this.WhenShown(f => f == form, f => Click(f, "postButton"), f =>
        {
            Choose(f, "itemLookup", "C-DIC");
            DevExpress.XtraGrid.Views.Grid.GridView lines = Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridView");
            DataTable table = (DataTable)lines.GridControl.DataSource;
            DataRow row = table.NewRow();
            // as the item cell leaves a line: its amounts 0, no batch
            foreach (DataColumn column in table.Columns)
            {
                // Decimal columns get 0 and string columns get empty text. Every other column
                // keeps its default.
                row[column] = column.DataType == typeof(decimal) ? (object)0m : column.DataType == typeof(string) ? string.Empty : row[column];
            }
            row[StringResolver.sen(-1292022856)] = "0";
            row[StringResolver.sen(-1292764032)] = Item;
            row[StringResolver.sen(-1292763996)] = "PCS";
            row[StringResolver.sen(-1292803198)] = 1m;
            row[StringResolver.sen(-1292764141)] = 30m;
            table.Rows.Add(row);
            // Quantity 3 at price 30 gives an amount of 90.
            lines.SetRowCellValue(0, StringResolver.sen(-1292803198), 3m);
            amount = lines.GetRowCellValue(0, StringResolver.sen(-1292790349));
            table.Rows.Clear();
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal(90m, amount);
    }

    [Fact]
    public void AnItemCodeOnAHandlerHostLineBringsItsName()
    {
        HandlerHostForm form = new HandlerHostForm(AccessChecker.AccessLevel2, AccountTypes.acdh);
        object name = null;
        this.WhenShown(f => f == form, f => { }, f =>
        {
            TypeInGrid(f, "gridView", StringResolver.sen(-1292764032), Item);
            name = Focused(f, "gridView", -1292782629);
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal("Gear", name);
    }
}
