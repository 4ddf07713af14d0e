using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

/// <summary>
/// The price level of PricingForm's save of all lines, run from the form as the
/// main window opens it, on a customer with no account row (so the form's price mode stays empty),
/// a warehouse that holds an item of the test's own, and that item's discount row at the price
/// level in use (IDR) and another at ''.
/// </summary>
public class PricingLevelDiscountTests : IDisposable
{
    private static readonly string Run = DataLayerTests.Run;
    private readonly string item = "IPD" + Run;
    private readonly string customer = "CPD" + Run;
    private readonly string store = "WPD" + Run;

    public PricingLevelDiscountTests()
    {
        Program.LoadSettings();
        AccessChecker.AccessLevel2 = "admin";
        ItemAndEntryFormsTests.Sql("INSERT INTO party (kind, code, name) VALUES ('customer', @p0, 'customer of the level discount')", this.customer);
        ItemAndEntryFormsTests.Sql("INSERT INTO warehouse (code, name, is_open) VALUES (@p0, '', true)", this.store);
        ItemAndEntryFormsTests.Sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, 'item of the level discount', 'PCS', 7);"
            + "INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'PCS', 1);"
            + "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'PCS', 'IDR', 0, 7);"
            + "INSERT INTO stock_on_hand (item_code, location, quantity, average_cost) VALUES (@p0, @p1, 50, 5);"
            + "INSERT INTO item_discount (item_code, price_level, discount1) VALUES (@p0, 'IDR', 10), (@p0, '', 50)", this.item, this.store);
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = null;
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
        ItemAndEntryFormsTests.Sql("DELETE FROM item_discount WHERE item_code = @p0; DELETE FROM stock_on_hand WHERE item_code = @p0; DELETE FROM item_price WHERE item_code = @p0;"
            + "DELETE FROM item_unit WHERE item_code = @p0; DELETE FROM item WHERE code = @p0", this.item);
        ItemAndEntryFormsTests.Sql("DELETE FROM warehouse WHERE code = @p0", this.store);
        ItemAndEntryFormsTests.Sql("DELETE FROM party WHERE code = @p0", this.customer);
    }

    [Fact]
    public void SavingAllLinesKeepsTheDiscountOfThePriceLevelInUse()
    {
        PricingForm form = new PricingForm(AccessChecker.AccessLevel2, AccountTypes.accz);
        Modals.Run(() => form.Show());
        ItemsTests.Field<LookUpEdit>(form, "accountLookup").EditValue = this.customer;
        ItemsTests.Field<BaseEdit>(form, "bankEdit").EditValue = this.store;
        DevExpress.XtraGrid.GridControl grid = ItemsTests.Field<DevExpress.XtraGrid.GridControl>(form, "grid");
        EntryTypedLinesTests.TypeLine(grid, StringResolver.Get(-1292764032), this.item);
        EntryTypedLinesTests.TypeLine(grid, StringResolver.Get(-1292764032), this.item);
        Modals.Run(() => form.ContextMenuStrip.Items["SaveAllLines"].PerformClick());
        Assert.Equal(new object[] { 10m, 10m }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(row => row[StringResolver.Get(-1292874886)]));
    }
}
