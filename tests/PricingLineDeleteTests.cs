using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The grid stand-in's commit of a cell whose value did not change, run from
/// PricingForm as the main window opens it, on a warehouse and two items in stock there of the
/// test's own, priced at level IDR.
/// </summary>
public class PricingLineDeleteTests : IDisposable
{
    private static readonly string Run = DataLayerTests.Run;
    private readonly string store = "WLD" + Run;
    private readonly string[] items = { "ALD" + Run, "BLD" + Run };

    public PricingLineDeleteTests()
    {
        Program.LoadSettings();
        AccessChecker.AccessLevel2 = "admin";
        ItemAndEntryFormsTests.Sql("INSERT INTO warehouse (code, is_open) VALUES (@p0, true)", this.store);
        foreach (string item in this.items)
        {
            ItemAndEntryFormsTests.Sql("INSERT INTO item (code, name, unit) VALUES (@p0, 'item of the pricing line delete', 'PCS');"
                + "INSERT INTO item_price (item_code, unit, price_level, price) VALUES (@p0, 'PCS', 'IDR', 7);"
                + "INSERT INTO stock_on_hand (item_code, location, quantity) VALUES (@p0, @p1, 10)", item, this.store);
        }
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = null;
        foreach (string item in this.items)
        {
            ItemAndEntryFormsTests.Sql("DELETE FROM stock_on_hand WHERE item_code = @p0; DELETE FROM item_price WHERE item_code = @p0; DELETE FROM item WHERE code = @p0", item);
        }
        ItemAndEntryFormsTests.Sql("DELETE FROM warehouse WHERE code = @p0", this.store);
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
    }

    [Fact]
    public void AStoredLineKeepsItsValuesWhenItsCodeCellIsEnteredAndItsDeleteAnsweredNo()
    {
        PricingForm form = this.OpenWithTheTwoLines();
        DevExpress.XtraGrid.GridControl grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(form, "grid");
        string code = StringResolver.sen(-1292764032);
        DataRow line = ((DataTable)grid.DataSource).Rows[1];
        object[] typed = line.ItemArray;
        // Two clicks from the new row into the code cell of line 2 open its editor on its code.
        Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == code).Index, 1, false);
        MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
        foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseDown", "OnMouseUp" })
        {
            typeof(DataGridView).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { click });
        }
        Assert.Equal(this.items[1], grid.EditingControl.Text);
        // A click on the line delete button, answered No.
        DevExpress.XtraEditors.SimpleButton delete = ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(form, "lineDeleteButton");
        Assert.Equal(new[] { StringResolver.sen(-1292794777) }, Modals.Run(() => { delete.Focus(); delete.PerformClick(); }, DialogResult.No));
        Assert.Equal(typed, line.ItemArray);
    }

    /// <summary>
    /// End pressed in the grid on a kept line: the form's shortcut runs once, not from the
    /// form's key preview and the grid's KeyDown both: one delete prompt, and Yes removes one line.
    /// </summary>
    [Fact]
    public void EndInTheGridAsksOnceAndYesRemovesOneLine()
    {
        PricingForm form = this.OpenWithTheTwoLines();
        DevExpress.XtraGrid.GridControl grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(form, "grid");
        grid.CurrentCell = grid.Rows[0].Cells[grid.CurrentCell.ColumnIndex];
        Assert.Equal(new[] { StringResolver.sen(-1292794777) }, Modals.Run(() => LineGridKeysTests.Press(form, Keys.End), DialogResult.Yes));
        Assert.Single(((DataTable)grid.DataSource).Rows);
    }

    /// <summary>PricingForm as the main window opens it, in the test's store, with the two items typed as its lines.</summary>
    private PricingForm OpenWithTheTwoLines()
    {
        PricingForm form = new PricingForm(AccessChecker.AccessLevel2, AccountTypes.accz);
        Modals.Run(() => form.Show());
        ItemsTests.Field<DevExpress.XtraEditors.ComboBoxEdit>(form, "bankEdit").EditValue = this.store;
        foreach (string item in this.items)
        {
            EntryTypedLinesTests.TypeLine(ItemsTests.Field<DevExpress.XtraGrid.GridControl>(form, "grid"), StringResolver.sen(-1292764032), item);
        }
        return form;
    }
}
