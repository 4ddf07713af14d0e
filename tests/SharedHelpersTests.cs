using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The shared helpers as their callers use them: an item typed by its code into a line
/// and its stock check,
/// a line's price in the document's currency, an amount box that is typed into, a new invoice's
/// save, and a delete built from a condition with its value's place in it. Rows of the test's own are taken away after.
/// </summary>
public class SharedHelpersTests : IDisposable
{
    private static readonly string Run = DataLayerTests.Run;

    private readonly List<object[]> inserted = new List<object[]>();

    public SharedHelpersTests()
    {
        Program.LoadSettings();
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = null;
        foreach (object[] row in this.inserted)
        {
            DataLayerTests.Remove((string)row[0], (string)row[1], row[2]);
        }
        DataLayerTests.Remove("audit_log", "subject", "host" + Run);
    }

    [Fact]
    public void ItemLinesFormFillsTheNameOfAnItemTypedByItsCode()
    {
        this.Insert("item", "code", "IL" + Run, "name", "Bolt " + Run, "unit", "box", "price", 3m);
        ItemLinesForm lines = new ItemLinesForm();
        Modals.Run(() => lines.Show());
        DevExpress.XtraGrid.Views.Grid.GridView view = ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(lines, "firstGridView");
        DataGridView grid = view.GridControl;
        ((TabControl)grid.Parent.Parent).SelectedTab = (TabPage)grid.Parent;
        Modals.Run(() =>
        {
            grid.Focus();
            grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[0];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "IL" + Run;
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Application.DoEvents();
        });
        Assert.Equal("Bolt " + Run, view.GetRowCellValue(0, StringResolver.Get(-1292782629)));
        Modals.Run(() => lines.Close(), DialogResult.No);
    }

    [Fact]
    public void DocumentEntryForm2TakesAnItemWithoutABarcodeThatIsInStock()
    {
        this.Insert("item", "code", "DE" + Run, "name", "Nut " + Run, "unit", "pc");
        this.Insert("warehouse", "code", "W" + Run, "name", "store " + Run);
        this.Insert("stock_on_hand", "item_code", "DE" + Run, "location", "W" + Run, "quantity", 5m);
        AccessChecker.AccessLevel2 = "admin";
        DocumentEntryForm2 form = new DocumentEntryForm2();
        Modals.Run(() => form.Show());
        ItemsTests.Field<DevExpress.XtraEditors.ComboBoxEdit>(form, "warehouseCombo").EditValue = "W" + Run;
        DevExpress.XtraGrid.Views.Grid.GridView view = ItemsTests.Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView");
        DataGridView grid = view.GridControl;
        foreach (DataGridViewColumn column in grid.Columns)
        {
            if (StringResolver.Get(-1292764032).Equals(((DevExpress.XtraGrid.Columns.GridColumn)column.Tag).FieldName))
            {
                grid.CurrentCell = grid.Rows[0].Cells[column.Index];
            }
        }
        typeof(DocumentEntryForm2).GetField("addingRow", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
        DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs typed = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs("DE" + Run);
        MethodInfo validate = typeof(DocumentEntryForm2).GetMethod("OnValidatingEditor", BindingFlags.NonPublic | BindingFlags.Instance);
        // The stock check takes the looked-up item's id: the item's code, which has stock here.
        Assert.Empty(Modals.Run(() => validate.Invoke(form, new object[] { view, typed })));
        Assert.True(typed.Valid);
        Assert.Equal("DE" + Run, typed.Value);
        Modals.Run(() => form.Close(), DialogResult.No);
    }

    [Fact]
    public void ALinesPriceIsTheItemsPriceTurnedIntoTheDocumentsCurrency()
    {
        this.Insert("item_price", "item_code", "PR" + Run, "unit", "pc", "price_level", AppSettings.PriceLevel, "min_quantity", 0m, "price", 10m);
        this.Insert("currency", "code", "C" + Run, "rate", 2m, "operation", "*");
        PriceCalculator prices = new PriceCalculator(AppContext.CurrentUser);
        // As CostingForm and HandlerHostForm call it: item, customer, unit, quantity, currency, rate.
        Assert.Equal(10m, prices.Calculate("PR" + Run, "CU" + Run, "pc", 1m, AppSettings.BaseCurrency, 1m));
        Assert.Equal(5m, prices.Calculate("PR" + Run, "CU" + Run, "pc", 1m, "C" + Run, 2m));
    }

    [Fact]
    public void AmountEntryFormsAmountCanBeTypedInto()
    {
        AmountEntryForm entry = new AmountEntryForm(0m, DateTime.Today);
        Modals.Run(() => entry.Show());
        Assert.False(ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(entry, "txtNilai").Properties.ReadOnly);
        Modals.Run(() => entry.Close(), DialogResult.No);
    }

    [Fact]
    public void ItemListFormDeletesTheEntryOfTheName()
    {
        this.Insert("w_kclb", "JBMC", "host" + Run, "MXMC", "rack 1");
        AccessChecker.AccessLevel2 = "admin";
        ItemListForm list = new ItemListForm();
        Modals.Run(() => list.Show());
        MethodInfo delete = typeof(ItemListForm).GetMethod("DeleteSingleItem", BindingFlags.NonPublic | BindingFlags.Instance);
        Modals.Run(() => delete.Invoke(list, new object[] { "host" + Run, "admin" }));
        Assert.Empty(new DataAccess(AppContext.CurrentUser).GetRows("w_kclb", "JBMC", "host" + Run).Rows);
        list.Close();
    }

    [Fact]
    public void ANewInvoiceWithALineReachesItsSave()
    {
        this.Insert("warehouse", "code", "W" + Run, "name", "store " + Run);
        AccessChecker.AccessLevel2 = "admin";
        DocumentEditorForm editor = new DocumentEditorForm(AccountTypes.accn);
        Modals.Run(() => editor.Show());
        Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(editor, "newButton").PerformClick());
        ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(editor, "accountLookUp").Text = "C" + Run;
        ItemsTests.Field<DevExpress.XtraEditors.TextEdit>(editor, "partyEdit").Text = "P" + Run;
        ItemsTests.Field<DevExpress.XtraEditors.ComboBoxEdit>(editor, "currencyComboEdit").EditValue = "W" + Run;
        System.Data.DataTable lines = (System.Data.DataTable)ItemsTests.Field<DevExpress.XtraGrid.GridControl>(editor, "dataGrid").DataSource;
        lines.Rows.Add(lines.NewRow());
        // The document's tables are named by the string table, so the server refuses the batch and
        // the save's error dialog says so; a new invoice saved nothing and said nothing before.
        List<string> shown = Modals.Run(() => ItemsTests.Field<DevExpress.XtraEditors.SimpleButton>(editor, "saveButton").PerformClick(), DialogResult.Yes);
        Assert.Equal(new[] { StringResolver.Get(-1292203743) }, shown);
        Modals.Run(() => editor.Close(), DialogResult.No);
    }

    /// <summary>Adds a row of the given columns and values (name, value, ...); Dispose takes it away by its first value.</summary>
    private void Insert(string table, params object[] namesAndValues)
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.BeginCommand(DataAccess.CommandKind.Insert, table);
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            access.AddParameter((string)namesAndValues[i], namesAndValues[i + 1]);
        }
        access.ExecuteCommand();
        this.inserted.Add(new object[] { table, namesAndValues[0], namesAndValues[1] });
    }
}
