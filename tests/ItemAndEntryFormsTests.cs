using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using Xunit;

/// <summary>
/// The item and entry forms whose controls and handlers the parts written here joined,
/// each job run from the form as the main window opens it, on a customer and items of the test's own.
/// </summary>
public class ItemAndEntryFormsTests : IDisposable
{
    /// <summary>
    /// The suffix every code made here carries, the same one DataLayerTests uses.
    /// </summary>
    private static readonly string Run = DataLayerTests.Run;
    private readonly string customer = "CIE" + Run;
    private readonly string item = "IIE" + Run;

    public ItemAndEntryFormsTests()
    {
        Program.LoadSettings();
        // Static, so it stays admin for every form these tests open until Dispose clears it.
        AccessChecker.AccessLevel2 = "admin";
        // The rows these tests rely on: the customer the lookups must list, and the item whose
        // unit BOX the lines get filled with.
        Sql("INSERT INTO party (kind, code, name) VALUES ('customer', @p0, 'customer of the item and entry forms')", this.customer);
        Sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, 'item of the item and entry forms', 'BOX', 4)", this.item);
    }

    public void Dispose()
    {
        // Cleared because the access level is static and would otherwise carry into the tests of
        // other classes.
        AccessChecker.AccessLevel2 = null;
        Sql("DELETE FROM party WHERE code = @p0", this.customer);
        Sql("DELETE FROM item WHERE code = @p0", this.item);
        // These tests never close their forms. ToList copies the list first, because disposing a
        // form removes it from Application.OpenForms while the list is being walked.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
    }

    [Fact]
    public void InvoiceFormsReportButtonOpensTheItemReport()
    {
        InvoiceForm invoice = new InvoiceForm();
        Modals.Run(() => invoice.Show());
        DevExpress.XtraEditors.SimpleButton report = ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(invoice, "mty");
        // The report button must sit on the invoice itself, not on a form of its own.
        Assert.Same(invoice, report.FindForm());
        // Exactly one modal opens, and its caption is that of a ReportForm4. That caption is read
        // from an instance made only for its Text.
        Assert.Equal(new[] { new ReportForm4().Text }, Modals.Run(() => report.PerformClick()));
    }

    [Fact]
    public void ItemLinesFormsButtonsSitInSightBelowTheStockInGrid()
    {
        ItemLinesForm lines = new ItemLinesForm();
        Modals.Run(() => lines.Show());
        DevExpress.XtraGrid.GridControl grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(lines, "itemGrid");
        foreach (string name in new[] { "saveButton", "cancelButton", "printButton", "exportButton" })
        {
            Control button = ItemsTests.Field<Control>(lines, name);
            // Each button must share the grid's container and lie wholly between the grid's bottom
            // and the container's lower edge, so it shows without scrolling.
            Assert.Same(grid.Parent, button.Parent);
            Assert.True(button.Top >= grid.Bottom && button.Bottom <= button.Parent.ClientSize.Height, name);
        }
    }

    [Fact]
    public void ItemLinesFormFillsAStockInLineFromTheCodeTyped()
    {
        ItemLinesForm lines = new ItemLinesForm();
        Modals.Run(() => lines.Show());
        DevExpress.XtraGrid.GridControl grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(lines, "itemGrid");
        // The GridControl is driven as the DataGridView that Type takes.
        DataGridView cells = grid;
        Type(cells, StringResolver.Get(-1292658218), this.item);
        DevExpress.XtraGrid.Views.Grid.GridView view = ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(lines, "itemGridView");
        Assert.Equal(this.item, view.GetRowCellValue(0, StringResolver.Get(-1292658218)));
        // BOX is the unit of the item the constructor stored.
        Assert.Equal("BOX", view.GetRowCellValue(0, StringResolver.Get(-1292763996)));
        // A code that finds no item is refused and fills nothing.
        Type(cells, StringResolver.Get(-1292658218), "none" + Run);
        Assert.Equal(Messages.InvalidCode, cells.CurrentCell.ErrorText);
    }

    [Fact]
    public void ItemEntryForm2ListsTheSavedCustomerAndTakesALineByItsCode()
    {
        ItemEntryForm2 sale = new ItemEntryForm2(AppSettings.UserName, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(sale, "cancelButton").PerformClick());
        DevExpress.XtraEditors.LookUpEdit customers = ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(sale, "customerLookUp");
        // The lookup's first column holds the customer codes.
        Assert.Contains(this.customer, ((DataTable)customers.Properties.DataSource).Rows.Cast<DataRow>().Select(row => row[0]));
        // The customer's "..." opens the customer list while the grid has no lines.
        Button lookup = sale.Controls.OfType<Button>().First(button => button.Text == "..." && button.Left > customers.Left);
        Assert.Equal(new[] { new LookupDialog().Text }, Modals.Run(() => lookup.PerformClick()));
        customers.EditValue = this.customer;
        DataGridView cells = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(sale, "itemGrid");
        // The first code typed on a new line opens the item list (cancelled here); the next is looked up.
        Modals.Run(() => Type(cells, StringResolver.Get(-1292764032), this.item));
        Modals.Run(() => Type(cells, StringResolver.Get(-1292764032), this.item));
        DevExpress.XtraGrid.Views.Grid.GridView view = ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(sale, "gridView");
        // The typed line sits in the focused row, so values are read from there.
        Assert.Equal(this.item, view.GetRowCellValue(view.FocusedRowHandle, StringResolver.Get(-1292764032)));
        Assert.Equal(1m, view.GetRowCellValue(view.FocusedRowHandle, StringResolver.Get(-1292803198)));
    }

    [Fact]
    public void SalesInvoiceListsTheSavedCustomerAndItsBrowseButtonOpensTheCustomerList()
    {
        EntryEditForm4 invoice = new EntryEditForm4();
        Modals.Run(() => invoice.Show());
        Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(invoice, "newButton").PerformClick());
        DevExpress.XtraEditors.LookUpEdit customers = ItemsTests.Field<DevExpress.XtraEditors.LookUpEdit>(invoice, "itemLookup");
        Assert.Contains(this.customer, ((DataTable)customers.Properties.DataSource).Rows.Cast<DataRow>().Select(row => row[0]));
        // Set before browsing, so the assert below shows the cancelled pick clearing it rather
        // than an empty start.
        customers.EditValue = this.customer;
        // A cancelled pick in the customer list leaves the invoice without a customer.
        Assert.Equal(new[] { new LookupDialog().Text }, Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(invoice, "browseButton").PerformClick()));
        Assert.Equal(string.Empty, customers.EditValue);
    }

    [Fact]
    public void SaleShowsTheTotalPaidAndTheChangeItLeaves()
    {
        EntryEditForm5 sale = new EntryEditForm5(string.Empty, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        DataTable lines = (DataTable)ItemsTests.Field<DevExpress.XtraGrid.GridControl>(sale, "gridControl").DataSource;
        DataRow line = lines.NewRow();
        // One line worth 30, so a payment of 50 leaves 20 in change.
        line[StringResolver.Get(-1292790349)] = 30m;
        lines.Rows.Add(line);
        Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(sale, "paymentButton").PerformClick(), dialog =>
        {
            // The search includes children because the edit can sit inside a container of the
            // dialog. Setting DialogResult is what closes the modal.
            dialog.Controls.Find("valueEdit", true)[0].Text = "50";
            dialog.DialogResult = DialogResult.OK;
        });
        Assert.Equal(50m, ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(sale, "paymentEdit").EditValue);
        Assert.Equal(20m, ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(sale, "footerEdit").EditValue);
    }

    [Fact]
    public void ShiftSlipPreviewWithoutStoredPrinterSettingsIsTheFortyColumnSlip()
    {
        LogWriter settings = new LogWriter();
        settings.Open();
        // The three stored printer settings. Blanking them makes the preview fall back to the
        // forty-column slip.
        string[] names = { StringResolver.sen(-1292873510), StringResolver.sen(-1292873599), StringResolver.sen(-1292873700) };
        // Each name's current value is kept and written back in finally, so the stored settings
        // survive a failing assert.
        Dictionary<string, string> kept = names.ToDictionary(name => name, settings.apnn);
        foreach (string name in names)
        {
            settings.Write(name, string.Empty);
        }
        settings.Save();
        try
        {
            EntryForm4 shift = new EntryForm4();
            Modals.Run(() => shift.Show());
            Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(shift, "btnPreview").PerformClick());
            Assert.Equal(40, ItemsTests.Field<int>(shift, "reportWidth"));
            // The slip carries the user's name.
            Assert.Contains(AppSettings.UserName, ItemsTests.Field<RichTextBox>(shift, "rtbReport").Text);
        }
        finally
        {
            foreach (string name in names)
            {
                settings.Write(name, kept[name]);
            }
            settings.Save();
        }
    }

    /// <summary>Types the text into the column's cell of the grid's last row and leaves the cell, as the user does.</summary>
    internal static void Type(DataGridView grid, string column, string text)
    {
        grid.Focus();
        int index = grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == column || c.DataPropertyName == column).Index;
        grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[index];
        // true selects the cell's text, so the typed text replaces it.
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        // Marks the cell as changed, so that EndEdit commits the text and the form's validation
        // and value-changed handlers run.
        grid.NotifyCurrentCellDirty(true);
        grid.EndEdit();
        // Lets the messages the edit queued run before the caller reads the grid.
        Application.DoEvents();
    }

    internal static object Sql(string sql, params object[] values)
    {
        return AppContext.Connection.Use(db =>
        {
            using (NpgsqlCommand command = new NpgsqlCommand(sql, db))
            {
                // The values bind in order to @p0, @p1, ... in the SQL.
                command.Parameters.AddRange(values.Select((value, i) => new NpgsqlParameter("p" + i, value)).ToArray());
                // Returns the first column of the first row, or null when there is no row.
                return command.ExecuteScalar();
            }
        });
    }
}
