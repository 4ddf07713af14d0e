using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Xunit;

/// <summary>
/// AllocationForm's typed lines (issue 37 item 1) as the main window opens it, on an item whose
/// price stands at the shipped price level (its own list price is another): each line comes at that
/// level's price.
/// </summary>
public class Issue37Tests : IDisposable
{
    private static readonly string Run = DataLayerTests.Run;
    private readonly string item = "I37" + Run;

    public Issue37Tests()
    {
        Program.LoadSettings();
        AccessChecker.AccessLevel2 = "admin";
        Issue22Tests.Sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, 'item of issue 37', 'PCS', 1);"
            + "INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'PCS', 1);"
            + "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'PCS', 'IDR', 0, 8)", this.item);
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = null;
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
        Issue22Tests.Sql("DELETE FROM item_price WHERE item_code = @p0; DELETE FROM item_unit WHERE item_code = @p0; DELETE FROM item WHERE code = @p0", this.item);
    }

    [Fact]
    public void AnAllocationsTypedLinesComeAtThePriceOfTheShippedLevel()
    {
        AllocationForm form = new AllocationForm(string.Empty, AccountTypes.accv);
        Modals.Run(() => form.Show());
        Modals.Run(() => ItemsTests.Field<SimpleButton>(form, "newButton").PerformClick());
        GridControl grid = ItemsTests.Field<GridControl>(form, "itemsGrid");
        Issue28Tests.TypeLine(grid, StringResolver.sen(-1292764032), this.item);
        Issue28Tests.TypeLine(grid, StringResolver.sen(-1292764032), this.item);
        Assert.Equal(new object[] { 8m, 8m }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(line => line[StringResolver.sen(-1292764141)]));
    }
}
