/*
 * Drives the entry forms against the live database reached through AppContext.Connection. Each
 * test opens a form, reaches its controls by field name through reflection, presses buttons or
 * keys, and checks the window texts collected and the rows stored. Answer is the hub: it runs one
 * step while a 50 ms timer on the UI thread records and closes every new modal window, because
 * that timer keeps ticking inside each modal loop. The constructor and Dispose share static
 * settings: they swap in the test's access level and user name and restore them afterwards. Sql
 * runs one scalar command whose parameters p0, p1 and so on come from its arguments in order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using Xunit;

/// <summary>
/// The entry forms, driven as the program opens them: each form is shown, its buttons are pressed,
/// and every modal window it opens (its dialogs and message boxes) is answered from a timer of the
/// test, which also notes what each one said.
/// </summary>
public class EntryTests : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so these capture the values in force
    /// before the test overrides them, and Dispose writes them back.
    /// </summary>
    private readonly string previousUser = AccessChecker.AccessLevel2;
    private readonly string previousName = AppSettings.UserName;

    public EntryTests()
    {
        // Called before the two overrides below, so any value it loads for them is replaced by the
        // test's own.
        Program.LoadSettings();
        AccessChecker.AccessLevel2 = "admin";
        // A random eight-hex-digit suffix, for example "till-3f9a0c1b", gives each test its own
        // user name. Cash funds the test creates can then be found and deleted by that name alone.
        AppSettings.UserName = "till-" + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    public void Dispose()
    {
        // Runs while the test's user name is still set. Restoring the name first would delete
        // under the previous user instead.
        Sql("DELETE FROM cash_fund WHERE user_name = @p0", AppSettings.UserName);
        AccessChecker.AccessLevel2 = this.previousUser;
        AppSettings.UserName = this.previousName;
        // ToList snapshots the collection first, because disposing a form removes it from
        // Application.OpenForms while it is being enumerated. Any list or dialog a test left open
        // is disposed here.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
    }

    [Fact]
    public void SelectionDialogShowsTheAccountsNameAndHandsBackThePickedAccount()
    {
        // "t" plus ten hex digits makes an eleven-character code unique to this run, so the insert
        // cannot collide with an existing account.
        string code = "t" + Guid.NewGuid().ToString("N").Substring(0, 10);
        Sql("INSERT INTO account (code, name) VALUES (@p0, 'Main till')", code);
        try
        {
            // The freshly inserted code is the second argument, and the test expects that
            // account's name to appear in sourcePasskeyText.
            SelectionDialog dialog = new SelectionDialog("from", code, "to", string.Empty);
            string shownName = null;
            // ShowAndGetResult blocks in its modal loop. The timer's fill reads the name and
            // presses OK during that loop, and the result of 1 is asserted only after the dialog
            // has closed.
            List<string> said = Answer(() => Assert.Equal(1, dialog.ShowAndGetResult()), form =>
            {
                shownName = Field<DevExpress.XtraEditors.TextEdit>(form, "sourcePasskeyText").Text;
                Field<DevExpress.XtraEditors.SimpleButton>(form, "okButton").PerformClick();
            });
            // Only the selection dialog itself may have opened; any error or message box would add
            // a second entry.
            Assert.Single(said);
            Assert.Equal("Main till", shownName);
            // Read after the dialog has closed, so this checks that the picked code outlives the
            // window.
            Assert.Equal(code, dialog.ReadUserValue());
        }
        finally
        {
            Sql("DELETE FROM account WHERE code = @p0", code);
        }
    }

    [Fact]
    public void BankListAddsABankThroughItsDialogAndListsIt()
    {
        string bank = "t" + Guid.NewGuid().ToString("N").Substring(0, 10);
        // Shown without a modal loop, so the list stays open while its Add button is pressed and
        // the timer answers the add dialog.
        EntryListForm list = new EntryListForm();
        list.Show();
        try
        {
            Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(list, "btnAdd").PerformClick(), form =>
            {
                Field<DevExpress.XtraEditors.TextEdit>(form, "nameText").Text = bank;
                Field<DevExpress.XtraEditors.TextEdit>(form, "fullNameText").Text = "Bank of Tests";
                Field<DevExpress.XtraEditors.SimpleButton>(form, "saveButton").PerformClick();
            });
            // The stored row is found by the short name typed into nameText and must carry the
            // full name typed into fullNameText.
            Assert.Equal("Bank of Tests", Sql("SELECT ชื่อธนาคาร FROM bank WHERE ธนาคาร = @p0", bank));
            DataTable shown = (DataTable)Field<DevExpress.XtraGrid.GridControl>(list, "grdData").DataSource;
            // The list must refresh once the dialog closes. Its grid table needs a row whose two
            // columns both hold the new short name.
            Assert.Contains(shown.Rows.Cast<DataRow>(), row => bank.Equals(row["ธนาคาร"]) && bank.Equals(row["ชุดรายละเอียดธนาคาร"]));
            // Exactly one audit row per added bank. Npgsql returns count(*) as a long, hence 1L.
            Assert.Equal(1L, Sql("SELECT count(*) FROM audit_log WHERE subject = @p0", bank));
        }
        finally
        {
            // Both statements share @p0 in one command text, so a single call removes the bank and
            // its audit rows.
            Sql("DELETE FROM bank WHERE ธนาคาร = @p0; DELETE FROM audit_log WHERE subject = @p0", bank);
        }
    }

    [Fact]
    public void BankListsKeysAddNothingInReadOnlyMode()
    {
        // F9 in read-only mode must open no window at all. Any dialog or message box would appear
        // in the returned list.
        Assert.Empty(PressInMode(new EntryListForm(), AppSettings.AccessMode.ReadOnly, Keys.F9));
    }

    [Fact]
    public void GroupListsKeysAddNothingAtAShortOutletCheckerStation()
    {
        // The same check for the group list, under the StationCeckerShortOutlet mode.
        Assert.Empty(PressInMode(new EntryForm(), AppSettings.AccessMode.StationCeckerShortOutlet, Keys.F9));
    }

    /// <summary>The list shown in the access mode, then the key pressed on it: what the windows it opened said.</summary>
    internal static List<string> PressInMode(Form list, AppSettings.AccessMode mode, Keys key)
    {
        // CurrentAccessMode is static, so it is restored in finally even if showing or keying
        // throws; otherwise the mode would leak into later tests.
        AppSettings.AccessMode previous = AppSettings.CurrentAccessMode;
        AppSettings.CurrentAccessMode = mode;
        try
        {
            // Wrapping Show in Answer closes any window the list opens while loading instead of
            // blocking. DoEvents lets pending load messages run before the key arrives. These
            // messages are discarded; only the key's messages are returned.
            Answer(() => { list.Show(); Application.DoEvents(); }, null);
            // OnKeyDown is protected on Control, so reflection invokes it on the list directly, as
            // if the key had arrived, without needing focus. A failure inside it surfaces wrapped
            // in a TargetInvocationException.
            return Answer(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(key) }), null);
        }
        finally
        {
            AppSettings.CurrentAccessMode = previous;
            // Closed after the mode is restored, so closing runs under the original mode.
            list.Close();
        }
    }

    [Fact]
    public void EntryEditForm2RefusesToSaveARecordWithoutACode()
    {
        EntryEditForm2 form = new EntryEditForm2();
        form.Show();
        // Save is pressed on a freshly shown, empty form.
        List<string> said = Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(form, "saveButton").PerformClick(), null);
        // Comparing whole arrays checks both the message text and that no other window appeared.
        Assert.Equal(new[] { StringResolver.sen(-1292037658) }, said);
    }

    [Fact]
    public void ShiftClosingOpensTheCashiersFundAndShowsIt()
    {
        EntryForm4 form = new EntryForm4();
        form.Show();
        // The cashier number starts empty, so the final equality proves that the fund dialog
        // filled it.
        Assert.Equal(string.Empty, Field<DevExpress.XtraEditors.TextEdit>(form, "txtCashierNo").Text);
        Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(form, "btnCashFund").PerformClick(), dialog =>
        {
            ((NumericUpDown)dialog.Controls.Find("beginningEdit", true)[0]).Value = 250m;
            // Setting DialogResult ends the modal dialog with OK. The timer then sees a result
            // other than None and leaves the dialog alone.
            dialog.DialogResult = DialogResult.OK;
        });
        // The fund is found by the test's user name and the 250 typed into the dialog.
        // ExecuteScalar gives null when no row matches, which the next assert catches.
        object fund = Sql("SELECT fund_no FROM cash_fund WHERE user_name = @p0 AND beginning = 250", AppSettings.UserName);
        Assert.NotNull(fund);
        // Assert.Equal on objects uses Equals, so this holds only if fund_no comes back as a
        // string equal to the box's text.
        Assert.Equal(fund, Field<DevExpress.XtraEditors.TextEdit>(form, "txtCashierNo").Text);
    }

    [Fact]
    public void ShiftSlipIsPrintedToThePrinterPathAtTheSlipsWidthEvenWhenTheClosingCannotBeStored()
    {
        // A temporary file is set as the printer path, so the printed slip can be read back as
        // text.
        string printer = Path.GetTempFileName();
        // The settings store must be opened before apnn or Write is used on it.
        LogWriter settings = new LogWriter();
        settings.Open();
        string[] names = { StringResolver.sen(-1292873510), StringResolver.sen(-1292873599), StringResolver.sen(-1292873700) };
        // Whatever apnn returns for each name is kept and written back in finally, so later tests
        // see the prior settings.
        string[] kept = names.Select(settings.apnn).ToArray();
        // The three values are written and saved before the form is created, so the form can read
        // them when it prints.
        settings.Write(names[0], printer);
        settings.Write(names[1], "2");
        settings.Write(names[2], StringResolver.sen(-1292713286));
        settings.Save();
        // An open fund for this user on this machine, beginning at 100. Both fund_no and user_name
        // take the user name as @p0, so Dispose deletes this row by user_name.
        Sql("INSERT INTO cash_fund (fund_no, user_id, station, user_name, beginning) VALUES (@p0, 'admin', @p1, @p0, 100)",
            AppSettings.UserName, DataHelper.GetMachineName());
        try
        {
            EntryForm4 form = new EntryForm4();
            form.Show();
            // Every window is answered with OK, including the confirmation that starts the print.
            List<string> said = Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(form, "btnPrint").PerformClick(), null);
            // The confirmation, the closing's failure (its SQL is hidden), "printing", "printed".
            Assert.Equal(4, said.Count);
            // Order matters: the second window collected must hold this text.
            Assert.Contains(StringResolver.sen(-1292046707), said[1]);
            // The slip's lines end with the line separator, a hidden string like the rest.
            string[] slip = File.ReadAllText(printer).Split(new[] { StringResolver.sen(-1292826408) }, StringSplitOptions.RemoveEmptyEntries);
            // RemoveEmptyEntries drops blank lines, so only slip lines with content count toward
            // the ten.
            Assert.True(slip.Length > 10);
            // No printed line may be wider than 40 characters.
            Assert.All(slip, line => Assert.True(line.Length <= 40));
            // One line must start with a fixed label and end with the machine name stored as the
            // fund's station.
            Assert.Contains(slip, line => line.StartsWith(StringResolver.sen(-1292326310)) && line.EndsWith(DataHelper.GetMachineName()));
            // Printing finishes by disposing the form.
            Assert.True(form.IsDisposed);
        }
        finally
        {
            // Each setting gets back the value kept earlier. Saving comes before deleting the
            // file, so the restore happens even when the file is already gone.
            for (int i = 0; i < names.Length; i++)
            {
                settings.Write(names[i], kept[i]);
            }
            settings.Save();
            File.Delete(printer);
        }
    }

    [Fact]
    public void LineEditorHandsTheEditedLinesBackOnOkAndLeavesOtherInvoicesAlone()
    {
        // Shorthand that turns a key into a column name. Every column below is addressed through
        // it.
        Func<int, string> c = key => StringResolver.Resolve(key);
        DataTable lines = new DataTable();
        // Nine untyped columns come first; the typed ones follow so decimal amounts compare equal
        // to decimal literals.
        foreach (int key in new[] { -1292813052, -1292233167, -1292658103, -1292789343, -1292005421, -1292819850, -1292764032, -1292658218, -1292782629 })
        {
            lines.Columns.Add(c(key));
        }
        lines.Columns.Add(c(-1292803198), typeof(decimal));
        lines.Columns.Add(c(-1292763996));
        lines.Columns.Add(c(-1292764141), typeof(decimal));
        lines.Columns.Add(c(-1292790349), typeof(decimal));
        lines.Columns.Add(c(-1292801657));
        lines.Columns.Add(c(-1292202894), typeof(decimal));
        // Fills only the line key, the invoice, the grid type and the amount. Every other column
        // stays DBNull.
        Action<string, string, decimal> add = (key, invoice, amount) =>
        {
            DataRow row = lines.NewRow();
            row[c(-1292813052)] = key;
            row[c(-1292233167)] = invoice;
            row[c(-1292801657)] = c(-1292817345);
            row[c(-1292790349)] = amount;
            lines.Rows.Add(row);
        };
        add("L1", "INV-1", 30m);
        add("L2", "INV-2", 70m);
        DataTable details = new DataTable();
        details.Columns.Add(c(-1292234194));
        // Opening the editor for "INV-1" takes that invoice's lines out of the caller's table in
        // the constructor itself, before any window is shown.
        LineEditorDialog editor = new LineEditorDialog(lines, details, details.Clone(), "INV-1", "W1", "REF", "kind", "C1", "retail", 0m, 1m, "K");
        // Only the INV-2 line is left behind.
        Assert.Single(lines.Rows);
        decimal shownTotal = 0m;
        // ShowDialog blocks. The fill reads the total, edits the working copy and presses OK, all
        // while the dialog is open.
        Answer(() => editor.ShowDialog(), form =>
        {
            // 30 is the amount of the only INV-1 line, read while the dialog is still open.
            shownTotal = editor.ReadTotal();
            DataTable working = (DataTable)Field<DevExpress.XtraGrid.GridControl>(form, "gridControlDetailPembelian").DataSource;
            // Row 0 of the working grid is the moved INV-1 line; its amount is raised from 30 to
            // 45.
            working.Rows[0][c(-1292790349)] = 45m;
            Field<DevExpress.XtraEditors.SimpleButton>(form, "simpleOK").PerformClick();
        });
        Assert.Equal(30m, shownTotal);
        // OK puts the edited line back, so the table holds two rows again.
        Assert.Equal(2, lines.Rows.Count);
        // Single throws if an invoice has no row or several, so this also guards against the line
        // being returned twice.
        Func<string, object> amountOf = invoice => lines.Rows.Cast<DataRow>().Single(row => invoice.Equals(row[c(-1292233167)]))[c(-1292790349)];
        Assert.Equal(45m, amountOf("INV-1"));
        Assert.Equal(70m, amountOf("INV-2"));
    }

    [Fact]
    public void LineEditorTakesOutOnlyTheLinesItsGridsHold()
    {
        Func<int, string> c = key => StringResolver.Resolve(key);
        DataTable lines = new DataTable();
        foreach (int key in new[] { -1292813052, -1292233167, -1292801657 })
        {
            lines.Columns.Add(c(key));
        }
        lines.Columns.Add(c(-1292790349), typeof(decimal));
        // A line of the invoice whose grid type none of the three grids shows comes first.
        lines.Rows.Add("L0", "INV-1", "other", 10m);
        lines.Rows.Add("L1", "INV-1", c(-1292817345), 30m);
        lines.Rows.Add("L2", "INV-2", c(-1292817345), 70m);
        DataTable details = new DataTable();
        details.Columns.Add(c(-1292234194));
        // The editor is constructed but never shown; the constructor alone removes lines.
        new LineEditorDialog(lines, details, details.Clone(), "INV-1", "W1", "REF", "kind", "C1", "retail", 0m, 1m, "K");
        // Only L1 leaves. L0 and L2 keep their original order.
        Assert.Equal(new[] { "L0", "L2" }, lines.Rows.Cast<DataRow>().Select(row => (string)row[c(-1292813052)]));
    }

    [Fact]
    public void SalesInvoiceRefusesToSaveWithoutACustomer()
    {
        // OpenNewInvoice shows the form and presses its new button, so the invoice starts blank
        // and has no customer.
        EntryEditForm4 form = OpenNewInvoice();
        // clearButton is the button whose press is checked here for the missing-customer message.
        List<string> said = Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(form, "clearButton").PerformClick(), null);
        Assert.Equal(new[] { StringResolver.Get(-1292026745) }, said);
    }

    [Fact]
    public void SalesInvoiceAddsUpItsLinesAndTaxLessTheDiscountAndStoresThemInOneBatch()
    {
        EntryEditForm4 form = OpenNewInvoice();
        // Lines are added straight into the grid's table; the grid shows them through its binding.
        DataTable lines = (DataTable)Field<DevExpress.XtraGrid.GridControl>(form, "itemsGrid").DataSource;
        DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView");
        foreach (decimal price in new[] { 60m, 80m })
        {
            DataRow line = lines.NewRow();
            line["cxidbarang"] = "ITEM-" + price;
            line["cxhargaper"] = price;
            line["cxdiskonha"] = 10m;
            lines.Rows.Add(line);
        }
        // Typing a quantity prices the line and its tax, and the header adds them up.
        view.SetRowCellValue(0, "cxjumlah", 2m);
        view.SetRowCellValue(1, "cxjumlah", 1m);
        // The discount percent is taken when its box is left.
        Field<DevExpress.XtraEditors.TextEdit>(form, "percentEdit").Focus();
        Field<DevExpress.XtraEditors.TextEdit>(form, "percentEdit").EditValue = 10m;
        Field<DevExpress.XtraEditors.TextEdit>(form, "discountAmountEdit").Focus();
        Assert.Equal(200m, Field<DevExpress.XtraEditors.TextEdit>(form, "baseTotalEdit").EditValue);
        Assert.Equal(20m, Field<DevExpress.XtraEditors.TextEdit>(form, "discountAmountEdit").EditValue);
        // The expected balance of 200 matches 200 − 20 + 20, with this 20 added back.
        Assert.Equal(20m, Field<DevExpress.XtraEditors.TextEdit>(form, "unitsEdit").EditValue);
        Assert.Equal(200m, Field<DevExpress.XtraEditors.TextEdit>(form, "balanceEdit").EditValue);
        // Each of the nine amount boxes lies inside the totals panel, where it can be seen.
        DevExpress.XtraEditors.PanelControl panel = Field<DevExpress.XtraEditors.PanelControl>(form, "totalsPanel");
        List<DevExpress.XtraEditors.TextEdit> amounts = panel.Controls.OfType<DevExpress.XtraEditors.TextEdit>().ToList();
        // Counts only the TextEdit boxes directly in the panel; exactly nine are expected.
        Assert.Equal(9, amounts.Count);
        // On failure the message names the box and its bounds.
        Assert.All(amounts, amount => Assert.True(panel.ClientRectangle.Contains(amount.Bounds), amount.Name + " " + amount.Bounds));
        // A customer is set so the customer check passes and the save reaches the database.
        Field<DevExpress.XtraEditors.LookUpEdit>(form, "itemLookup").EditValue = "C1";
        // The invoice's tables are hidden strings, so the batch fails at the server and says why.
        List<string> said = Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(form, "clearButton").PerformClick(), null);
        // One message, starting with the fixed prefix, reports the failed batch.
        Assert.Single(said);
        Assert.StartsWith(StringResolver.Get(-1292800505), said[0]);
        // The two lines stay in the grid after the failed save.
        Assert.Equal(2, lines.Rows.Count);
    }

    [Fact]
    public void SaleRefusesToSaveWithoutLines()
    {
        // An empty key opens a new sale.
        EntryEditForm5 form = new EntryEditForm5(string.Empty, AccountTypes.acdm);
        form.Show();
        Field<DevExpress.XtraEditors.LookUpEdit>(form, "customerLookUp").EditValue = "C1";
        // A customer is set but no line is added, so only the no-lines message is expected.
        List<string> said = Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(form, "refreshButton").PerformClick(), null);
        Assert.Equal(new[] { StringResolver.Get(-1292782358) }, said);
    }

    [Fact]
    public void ASalesSerialLineOfTwoUnitsOfTwoAndAHalfTakesFiveSerials()
    {
        MismatchCheckMode previous = AppSettings.MismatchCheck;
        // MismatchCheck is static and is restored in finally.
        AppSettings.MismatchCheck = MismatchCheckMode.Enabled;
        try
        {
            EntryEditForm5 form = new EntryEditForm5(string.Empty, AccountTypes.acdm);
            form.Show();
            // itemsTable is the DataTable field itself, not a grid.
            DataTable lines = Field<DataTable>(form, "itemsTable");
            DataRow line = lines.NewRow();
            line[StringResolver.Get(-1292813052)] = "L1";
            line[StringResolver.Get(-1292658103)] = "CE";
            line[StringResolver.Get(-1292803198)] = 2m;
            // 2 units × 2.5 gives the five serials that the five rows below supply, each tied to
            // line L1.
            line[StringResolver.Get(-1292202894)] = 2.5m;
            lines.Rows.Add(line);
            for (int i = 0; i < 5; i++)
            {
                Field<DataTable>(form, "customersTable").Rows.Add("L1");
            }
            // No mismatch is listed when the sale closes.
            Assert.DoesNotContain(Answer(() => form.Close(), null, DialogResult.No), text => text.StartsWith("Existem"));
        }
        finally
        {
            // Restored even when closing throws.
            AppSettings.MismatchCheck = previous;
        }
    }

    [Fact]
    public void SaleAddsUpItsLinesTaxAndDiscountAndWhatIsLeftToPay()
    {
        EntryEditForm5 form = new EntryEditForm5(string.Empty, AccountTypes.acdm);
        form.Show();
        DataTable lines = (DataTable)Field<DevExpress.XtraGrid.GridControl>(form, "gridControl").DataSource;
        DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView");
        foreach (decimal price in new[] { 100m, 50m })
        {
            DataRow line = lines.NewRow();
            line[StringResolver.Get(-1292764032)] = "ITEM-" + price;
            line[StringResolver.Get(-1292764141)] = price;
            line[StringResolver.Get(-1292875567)] = 10m;
            // no discount, as the item's code writes it (a line's discount starts empty)
            line[StringResolver.Get(-1292874886)] = 0m;
            lines.Rows.Add(line);
        }
        // Typing the quantities prices the lines and their tax; the payment then adds up the sale.
        view.SetRowCellValue(0, StringResolver.Get(-1292803198), 2m);
        view.SetRowCellValue(1, StringResolver.Get(-1292803198), 1m);
        Field<DevExpress.XtraEditors.TextEdit>(form, "percentEdit").EditValue = 10m;
        Field<DevExpress.XtraEditors.TextEdit>(form, "paidEdit").EditValue = 100m;
        Func<string, object> value = name => Field<DevExpress.XtraEditors.TextEdit>(form, name).EditValue;
        Assert.Equal(250m, value("subtotalEdit"));
        Assert.Equal(25m, value("discountEdit"));
        Assert.Equal(25m, value("taxEdit"));
        Assert.Equal(250m, value("totalEdit"));
        Assert.Equal(150m, value("balanceEdit"));
        // The paid box emptied: nothing is paid, the whole total is left.
        Field<DevExpress.XtraEditors.TextEdit>(form, "paidEdit").Text = string.Empty;
        Assert.Equal(250m, value("balanceEdit"));
    }

    [Fact]
    public void DialogRunnersSaleResaveSaysNothingWhenTheSaleCannotBeRead()
    {
        string message = null;
        int result = 0;
        // DialogRunner's two calls. The sale is read by hidden SQL, so the unattended run finds
        // nothing to save and shows nothing.
        EntryEditForm5 form = new EntryEditForm5("S-1", AccountTypes.acdm);
        List<string> said = Answer(() =>
        {
            // ojy is called before ojx, the order these two calls are made in here.
            form.ojy();
            result = form.ojx(out message);
        }, null);
        Assert.Empty(said);
        // -1 with an empty message, and no window shown, is the result when the sale cannot be
        // read.
        Assert.Equal(-1, result);
        Assert.Equal(string.Empty, message);
    }

    [Fact]
    public void ItemDocumentDeletesTheSelectedLineAndAddsUpTheRest()
    {
        EntryEditForm form = new EntryEditForm(string.Empty, AccountTypes.acem);
        form.Show();
        // A new document's number box starts with a fixed text.
        Assert.Equal(StringResolver.sen(-1292802568), Field<DevExpress.XtraEditors.TextEdit>(form, "numberEdit").Text);
        DataTable lines = (DataTable)Field<DevExpress.XtraGrid.GridControl>(form, "detailGrid").DataSource;
        foreach (decimal amount in new[] { 70m, 30m })
        {
            DataRow line = lines.NewRow();
            line[StringResolver.sen(-1292813052)] = "L" + amount;
            line[StringResolver.sen(-1292764032)] = "ITEM-" + amount;
            line[StringResolver.sen(-1292790349)] = amount;
            line[StringResolver.sen(-1292803198)] = 1m;
            line[StringResolver.sen(-1292175477)] = 0m;
            lines.Rows.Add(line);
        }
        // Row 0 holds the 70 line, which is the one to be removed.
        Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "mainGridView").SelectRow(0);
        // The question is answered Yes. The only text collected is the question, formatted with
        // ITEM-70.
        List<string> said = Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(form, "searchButton").PerformClick(), null, DialogResult.Yes);
        Assert.Equal(new[] { string.Format(StringResolver.sen(-1292794777), "ITEM-70") }, said);
        // DataTable.Select() with no filter skips rows marked Deleted, so this passes whether the
        // row was removed or only marked.
        Assert.Single(lines.Select());
        // 30 is the sum of the one line left.
        Assert.Equal(30m, Field<DevExpress.XtraEditors.TextEdit>(form, "thirdTotalEdit").EditValue);
    }

    /// <summary>
    /// A stored item document opened by its number (its own read is hidden SQL, so its fields are
    /// typed in) and saved with a line: the save says that it failed.
    /// </summary>
    [Fact]
    public void ItemDocumentsEditSaveSaysWhenItsSavedLinesCannotBeRead()
    {
        EntryEditForm form = new EntryEditForm("E-1", AccountTypes.acem);
        // Loading an existing number may open windows, so Show runs inside Answer.
        Answer(() => form.Show(), null);
        Field<DevExpress.XtraEditors.TextEdit>(form, "numberEdit").Text = "E-1";
        Field<DevExpress.XtraEditors.DateEdit>(form, "dateEdit").EditValue = DateTime.Today;
        DevExpress.XtraEditors.LookUpEdit account = Field<DevExpress.XtraEditors.LookUpEdit>(form, "accountLookup");
        DataTable accounts = new DataTable();
        accounts.Columns.Add("code");
        accounts.Columns.Add("name");
        accounts.Rows.Add("E-A", "Entry");
        // The lookup needs a source holding "E-A" before EditValue can resolve to it.
        account.Properties.DataSource = accounts;
        account.Properties.ValueMember = "code";
        account.Properties.DisplayMember = "name";
        account.EditValue = "E-A";
        Field<DevExpress.XtraEditors.ComboBoxEdit>(form, "selectionCombo").EditValue = "IDR";
        Field<DevExpress.XtraEditors.MemoEdit>(form, "remarksMemo").EditValue = string.Empty;
        DataTable lines = (DataTable)Field<DevExpress.XtraGrid.GridControl>(form, "detailGrid").DataSource;
        DataRow line = lines.NewRow();
        line[StringResolver.sen(-1292813052)] = "L1";
        line[StringResolver.sen(-1292764032)] = "ITEM-1";
        lines.Rows.Add(line);
        // The stored lines' read is a hidden string, which the server refuses.
        List<string> said = Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(form, "reloadButton").PerformClick(), null);
        Assert.Equal(new[] { StringResolver.sen(-1292803278) }, said);
    }

    [Fact]
    public void ReceiptRefusesToSaveWithoutACustomer()
    {
        EntryForm2 form = new EntryForm2(AccountTypes.ReceiptDocument);
        form.Show();
        List<string> said = Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(form, "saveButton").PerformClick(), null);
        // A receipt saved with no customer gives exactly this one message.
        Assert.Equal(new[] { StringResolver.Get(-1292202667) }, said);
    }

    [Fact]
    public void TheEntriesMenuOpensTheGroupListWhoseHiddenQueryFailsAtTheServerAndLeavesItEmpty()
    {
        // The using block disposes the window and its MDI children even if an assertion fails.
        using (MainWindow window = new MainWindow())
        {
            // Single finds the one top-level menu holding an item keyed "EntryForm". Cast throws
            // if any top item is not a ToolStripMenuItem.
            ToolStripMenuItem entries = window.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                .Single(menu => menu.DropDownItems.ContainsKey("EntryForm"));
            window.Show();
            List<string> said = Answer(() => entries.DropDownItems["EntryForm"].PerformClick(), null);
            Assert.Empty(said);
            // The list must open as the window's only MDI child.
            EntryForm list = Assert.IsType<EntryForm>(window.MdiChildren.Single());
            // The failed load leaves the grid with no data source, and no message was shown.
            Assert.Null(Field<DevExpress.XtraGrid.GridControl>(list, "gridControl").DataSource);
            // Under the admin access level set in the constructor, the add button is visible.
            Assert.True(Field<DevExpress.XtraEditors.SimpleButton>(list, "buttonAdd").Visible);
            list.Close();
        }
    }

    [Fact]
    public void GroupListsEditWithNoRowSaysSo()
    {
        EntryForm list = new EntryForm();
        list.Show();
        // Edit with no row selected must say so in exactly one message.
        List<string> said = Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(list, "buttonEdit").PerformClick(), null);
        Assert.Equal(new[] { StringResolver.sen(-1292786070) }, said);
    }

    [Fact]
    public void GroupListsDeleteAsksFirstThenSaysNoRowWasPicked()
    {
        EntryForm list = new EntryForm();
        list.Show();
        // Yes answers the confirmation, so the second message, about no picked row, follows.
        List<string> said = Answer(() => Field<DevExpress.XtraEditors.SimpleButton>(list, "buttonDelete").PerformClick(), null, DialogResult.Yes);
        // The confirmation is formatted with an empty string because no row supplies a name.
        Assert.Equal(new[] { string.Format(StringResolver.sen(-1292660433), string.Empty), StringResolver.sen(-1292807696) }, said);
    }

    internal static EntryEditForm4 OpenNewInvoice()
    {
        EntryEditForm4 form = new EntryEditForm4();
        form.Show();
        // Pressing the new button leaves a blank invoice ready for lines.
        Field<DevExpress.XtraEditors.SimpleButton>(form, "newButton").PerformClick();
        return form;
    }

    /// <summary>
    /// Runs the action while a timer answers each modal window that opens: <paramref name="fill"/>
    /// answers the first window that is not a message box (the form's own dialog); a message box, or
    /// any window when there is no fill, is answered with OK. Gives back what each window said:
    /// a message box's text, a message form's message, or the window's caption.
    /// </summary>
    private static List<string> Answer(Action action, Action<Form> fill)
    {
        return Answer(action, fill, DialogResult.OK);
    }

    /// <summary>As Answer, with the button that answers each message box (OK, or Yes to a question).</summary>
    private static List<string> Answer(Action action, Action<Form> fill, DialogResult boxAnswer)
    {
        List<string> said = new List<string>();
        HashSet<Form> seen = new HashSet<Form>();
        Exception error = null;
        // A Windows Forms timer ticks on the UI thread, including inside the nested loops of
        // ShowDialog and message boxes. That is how a blocked action gets answered.
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            // The snapshot lets forms open or close during the loop without breaking the
            // enumeration.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Non-modal forms, such as the form under test, are skipped. seen.Add is false for
                // a window already handled, so each window is recorded once even if it stays open
                // across ticks.
                if (!form.Modal || !form.Visible || !seen.Add(form))
                {
                    continue;
                }
                // Message box windows are recognised by the prefix of their type name.
                bool messageBox = form.GetType().FullName.StartsWith("System.Windows.Forms.MessageBox");
                // The text is recorded before fill runs, so it reflects the window as it opened.
                said.Add(Said(form));
                try
                {
                    if (fill != null && !messageBox && !(form is MessageForm))
                    {
                        Action<Form> answer = fill;
                        // Cleared before the call, so fill runs at most once even if it throws;
                        // later dialogs just get OK.
                        fill = null;
                        answer(form);
                    }
                }
                catch (Exception answerError)
                {
                    // Throwing from a tick would escape into the message loop, so only the first
                    // error is kept and raised after the action returns.
                    error = error ?? answerError;
                }
                // Windows that fill already closed, or set a result for, are left alone.
                if (form.Visible && form.Modal && form.DialogResult == DialogResult.None)
                {
                    form.DialogResult = messageBox ? boxAnswer : DialogResult.OK;
                }
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            // Stopped in finally, so the timer never keeps answering windows into a later step or
            // test.
            timer.Stop();
            timer.Dispose();
        }
        if (error != null)
        {
            // Reached only if the action itself returned, so an exception from the action wins
            // over an answering error.
            throw new InvalidOperationException("A window could not be answered.", error);
        }
        return said;
    }

    private static string Said(Form form)
    {
        if (form is MessageForm)
        {
            // For a MessageForm, the caption and the text of its messageBox control are joined by
            // ": ".
            return form.Text + ": " + form.Controls.Find("messageBox", true)[0].Text;
        }
        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        // Message boxes keep their text in a private msgbox_text field. Other windows fall back to
        // their caption.
        return text == null ? form.Text : (string)text.GetValue(form);
    }

    /// <summary>A control of the form by the name of its field.</summary>
    private static T Field<T>(Form form, string name)
    {
        // An unknown name makes GetField return null, which throws here. A wrong T throws
        // InvalidCastException.
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    private static object Sql(string sql, params object[] values)
    {
        // The command runs on the connection AppContext.Connection.Use passes in, and its result
        // is returned to the caller.
        return AppContext.Connection.Use(db =>
        {
            using (NpgsqlCommand command = new NpgsqlCommand(sql, db))
            {
                // Values are named p0, p1 and so on by position, matching @p0 and @p1 in the SQL.
                // The same value can be reused by repeating its name.
                command.Parameters.AddRange(values.Select((value, i) => new NpgsqlParameter("p" + i, value)).ToArray());
                // Returns the first column of the first row, or null when no row comes back.
                return command.ExecuteScalar();
            }
        });
    }
}
