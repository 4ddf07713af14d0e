using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The grid stand-in's line delete and keys, and the currency operation of a currency not found,
/// each run from the form as the main window opens it, on an account of the test's own.
/// </summary>
public class VoucherGridTests : IDisposable
{
    private static readonly string Run = DataLayerTests.Run;
    private readonly string account = "LVG" + Run;
    private readonly string currency = "UVG" + Run;

    public VoucherGridTests()
    {
        Program.LoadSettings();
        AppContext.UserId = "admin";
        AccessChecker.AccessLevel2 = "admin";
        // A currency at rate 1, multiplied (the table's default operation), and a line account in it.
        ItemAndEntryFormsTests.Sql("INSERT INTO currency (code) VALUES (@p0); INSERT INTO account (code, name, currency) VALUES (@p1, 'account of the voucher grid', @p0)", this.currency, this.account);
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = null;
        ItemAndEntryFormsTests.Sql("DELETE FROM account WHERE code = @p1; DELETE FROM currency WHERE code = @p0", this.currency, this.account);
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
    }

    [Fact]
    public void DeletingTheLastOfTwoLinesLeavesTheGridOnALine()
    {
        JournalEntryForm voucher = this.OpenVoucherWithTwoLines();
        DevExpress.XtraGrid.GridControl grid = JournalTests.Field<DevExpress.XtraGrid.GridControl>(voucher, "grdItms");
        // A click on line 2 selects its cell; the focus stays on the empty new row below, which refuses to be left.
        grid.Rows[1].Cells[2].Selected = true;
        Assert.Equal(new[] { string.Format(StringResolver.sen(-1292794777), this.account) },
            JournalTests.Answer(() => JournalTests.Field<DevExpress.XtraEditors.SimpleButton>(voucher, "btnDelRw").PerformClick(), "Yes"));
        Assert.Single(((DataTable)grid.DataSource).Rows);
        Assert.InRange(grid.CurrentCellAddress.Y, 0, grid.Rows.Count - 1);
    }

    [Fact]
    public void CtrlEndInTheGridClosesTheListAndTheGridTakesTheKeyNoFurther()
    {
        RecordPickerForm2 list = new RecordPickerForm2();
        Modals.Run(() => list.Show());
        DataGridView grid = JournalTests.Field<DataGridView>(list, "sstcTranSummary");
        grid.Focus();
        // The form sees the key first (KeyPreview) and closes; then the grid processes it.
        KeyEventArgs key = new KeyEventArgs(Keys.Control | Keys.End);
        System.Threading.ThreadExceptionEventHandler shows = (System.Threading.ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(System.Threading.ThreadExceptionEventHandler),
            typeof(Program).GetMethod("ShowError", BindingFlags.NonPublic | BindingFlags.Static));
        Application.ThreadException += shows;
        try
        {
            Assert.Empty(Modals.Run(() =>
            {
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { key });
                typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { key });
            }));
        }
        finally
        {
            Application.ThreadException -= shows;
        }
        Assert.True(list.IsDisposed);
    }

    [Fact]
    public void AVoucherWithNoHeaderCurrencyTotalsItsLines()
    {
        JournalEntryForm voucher = this.OpenVoucherWithTwoLines();
        Assert.Equal(150m, JournalTests.Field<DevExpress.XtraEditors.TextEdit>(voucher, "txtTot").EditValue);
    }

    /// <summary>A new payment voucher (no header account, so no header currency) with lines of 100 and 50 typed on the account.</summary>
    private JournalEntryForm OpenVoucherWithTwoLines()
    {
        JournalEntryForm voucher = new JournalEntryForm(AccountTypes.acee);
        JournalTests.Answer(() => { voucher.Show(); Application.DoEvents(); });
        DevExpress.XtraGrid.GridControl grid = JournalTests.Field<DevExpress.XtraGrid.GridControl>(voucher, "grdItms");
        foreach (string amount in new[] { "100", "50" })
        {
            JournalTests.Answer(() =>
            {
                ItemAndEntryFormsTests.Type(grid, StringResolver.sen(-1292812401), this.account);
                ItemAndEntryFormsTests.Type(grid, StringResolver.sen(-1292803198), amount);
                typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Enter) });
            });
        }
        Assert.Equal(2, ((DataTable)grid.DataSource).Rows.Count);
        return voucher;
    }
}
