using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The sale entry (ItemEntryForm2) and the sale (EntryEditForm5), each run from the form
/// as the main window opens it, on a customer, an open warehouse and an item (priced 1.70) of the test's own.
/// </summary>
public class SaleEntryTests : IDisposable
{
    private static readonly string Run = DataLayerTests.Run;
    private readonly string customer = "CSE" + Run;
    private readonly string store = "WSE" + Run;
    private readonly string item = "ISE" + Run;

    public SaleEntryTests()
    {
        Program.LoadSettings();
        AccessChecker.AccessLevel2 = "admin";
        ItemAndEntryFormsTests.Sql("INSERT INTO party (kind, code, name) VALUES ('customer', @p0, 'customer of the sale entry')", this.customer);
        ItemAndEntryFormsTests.Sql("INSERT INTO warehouse (code, is_open) VALUES (@p0, true)", this.store);
        ItemAndEntryFormsTests.Sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, 'item of the sale entry', 'PCS', 1.70);"
            + "INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'PCS', 1);"
            + "INSERT INTO item_price (item_code, unit, price_level, price) VALUES (@p0, 'PCS', @p1, 1.70)", this.item, AppSettings.PriceLevel);
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = null;
        ItemAndEntryFormsTests.Sql("DELETE FROM party WHERE code = @p0", this.customer);
        ItemAndEntryFormsTests.Sql("DELETE FROM warehouse WHERE code = @p0", this.store);
        ItemAndEntryFormsTests.Sql("DELETE FROM item_price WHERE item_code = @p0; DELETE FROM item_unit WHERE item_code = @p0; DELETE FROM item WHERE code = @p0", this.item);
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
    }

    [Fact]
    public void ANewSaleEntryWithTwoLinesRunsItsSaveAndAsksBeforeClosing()
    {
        ItemEntryForm2 sale = this.NewSaleEntry();
        ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(sale, "chargeEdit").EditValue = 3.40m;
        ItemsTests.Field<DevExpress.XtraEditors.ComboBoxEdit>(sale, "typeCombo").EditValue = this.customer;
        // The save's batch reaches the server, which refuses its hidden table; the close then asks first (cancelled).
        Assert.Equal(new[] { StringResolver.Get(-1292203743) },
            Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(sale, "generateButton").PerformClick()));
        Assert.Equal(new[] { StringResolver.sen(-1292800074) }, Modals.Run(() => sale.Close()));
    }

    [Fact]
    public void TheSaleEntryTotalsEachLineAsItIsKept()
    {
        ItemEntryForm2 sale = this.NewSaleEntry(1);
        DevExpress.XtraEditors.TextEdit total = ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(sale, "totalEdit");
        Assert.Equal(1.70m, total.EditValue);
        EntryTypedLinesTests.TypeLine(ItemsTests.Field<DevExpress.XtraGrid.GridControl>(sale, "itemGrid"), StringResolver.Get(-1292764032), this.item);
        Assert.Equal(3.40m, total.EditValue);
    }

    [Fact]
    public void TheSaleEntryDeletesATypedLineAfterItsCustomerIsChanged()
    {
        ItemEntryForm2 sale = this.NewSaleEntry(1);
        // The customer's change prices the typed line again; the line stays a new one.
        ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(sale, "customerLookUp").EditValue = string.Empty;
        ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(sale, "gridView").FocusedRowHandle = 0;
        Assert.Equal(new[] { StringResolver.sen(-1292794777) },
            Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(sale, "actionButton").PerformClick(), DialogResult.Yes));
        Assert.Empty(((System.Data.DataTable)ItemsTests.Field<DevExpress.XtraGrid.GridControl>(sale, "itemGrid").DataSource).Rows);
        Assert.Equal(0m, ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(sale, "totalEdit").EditValue);
    }

    [Fact]
    public void ASaleWithTwoItemLinesPassesTheInactiveItemCheck()
    {
        EntryEditForm5 sale = new EntryEditForm5(string.Empty, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(sale, "customerLookUp").EditValue = this.customer;
        ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(sale, "typeComboBox").EditValue = this.store;
        DevExpress.XtraGrid.GridControl grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(sale, "gridControl");
        // Two lines: the item's code, then its quantity typed (1), kept with Enter.
        for (int line = 0; line < 2; line++)
        {
            Modals.Run(() => ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292764032), this.item));
            EntryTypedLinesTests.TypeLine(grid, StringResolver.Get(-1292803198), "1");
        }
        // A 10 % discount, taken with the % button, spreads the lines over their items (ComboBinder.Distribute), whose codes the check looks up.
        ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(sale, "percentEdit").EditValue = 10m;
        ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(sale, "recalcButton").PerformClick();
        ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(sale, "paidEdit").EditValue = 3.06m;
        // Past the item check the sale's batch reaches the server, which refuses its hidden table.
        Assert.Equal(new[] { StringResolver.Get(-1292203743) },
            Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(sale, "refreshButton").PerformClick()));
    }

    [Fact]
    public void TheSaleEntrysEditSaveStopsBeforeItsBatchWhenItsSummaryRowsCannotBeRead()
    {
        ItemEntryForm2 sale = new ItemEntryForm2(AppSettings.UserName, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        // A stored entry's own read names a table the schema lacks, so the entry is put in Edit here.
        typeof(ItemEntryForm2).GetField("editMode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(sale, DataHelper.EditMode.Edit);
        string code = ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(sale, "codeEdit").Text.Trim();
        string detail = null;
        // The summary rows' read is a hidden string, which the server refuses: the save says it failed
        // with no server error, as its batch is never sent.
        Assert.Equal(new[] { string.Format(StringResolver.Resolve(-1292665953), code), string.Format(StringResolver.Resolve(-1292325627), code) },
            Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(sale, "saveButton").PerformClick(), form =>
            {
                detail = form is MessageForm ? form.Controls.Find("messageBox", true)[0].Text : detail;
                form.DialogResult = DialogResult.Yes;
            }));
        Assert.Equal(string.Empty, detail);
    }

    [Fact]
    public void TheSalesStoredSaveStopsBeforeItsBatchWhenItsEntriesCannotBeRead()
    {
        EntryEditForm5 sale = new EntryEditForm5(string.Empty, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        DevExpress.XtraEditors.SimpleButton save = ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(sale, "saveButton");
        // The first save (Yes) only takes the new sale's number and leaves it in View, where the same
        // button runs the stored sale's save.
        Modals.Run(() => save.PerformClick(), DialogResult.Yes);
        string code = ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(sale, "codeEdit").Text.Trim();
        string detail = null;
        // The entries' reads are hidden strings, which the server refuses: the save says it failed
        // with no server error, as its batch is never sent.
        Assert.Equal(new[] { string.Format(StringResolver.Get(-1292665953), code), string.Format(StringResolver.Get(-1292325627), code) },
            Modals.Run(() => save.PerformClick(), form =>
            {
                detail = form is MessageForm ? form.Controls.Find("messageBox", true)[0].Text : detail;
                form.DialogResult = DialogResult.Yes;
            }));
        Assert.Equal(string.Empty, detail);
    }

    /// <summary>ItemEntryForm2 after New, for the customer, with the item typed on <paramref name="lines"/> kept lines (the item list the first code opens is cancelled).</summary>
    private ItemEntryForm2 NewSaleEntry(int lines = 2)
    {
        ItemEntryForm2 sale = new ItemEntryForm2(AppSettings.UserName, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(sale, "cancelButton").PerformClick());
        ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(sale, "customerLookUp").EditValue = this.customer;
        DevExpress.XtraGrid.GridControl grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(sale, "itemGrid");
        for (int i = 0; i < lines; i++)
        {
            EntryTypedLinesTests.TypeLine(grid, StringResolver.Get(-1292764032), this.item);
        }
        return sale;
    }
}
