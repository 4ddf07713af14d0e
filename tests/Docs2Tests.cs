/*
 * Runs the customer and supplier pickers, the list windows, and the invoice and voucher editors
 * against the live database, then checks the messages shown and the rows written. A test that
 * opens a modal window first registers WhenShown timers. Their ticks run inside that window's
 * modal loop, find the matching open form, fill it and click. A timer started in the constructor
 * records the text of every message box and closes it with the answer field. Rows are keyed by a
 * per-instance code, and Dispose deletes them and restores the access level. Get, Fill and Click
 * reach controls and private fields by name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using Xunit;

/// <summary>
/// Document forms, part 2, driven as the program joins them: the customer and supplier lists as
/// pickers and list windows, the records and payments they open. The lists' own SQL is hidden
/// (key text) and the server refuses it, so the lists stay empty; the tests check what happens
/// then. Each modal window the code opens is answered from a timer of the test.
/// </summary>
public class Docs2Tests : IDisposable
{
    /// <summary>
    /// T plus 12 hex digits of a GUID, unique to each test instance. It serves as party code,
    /// document number and audit subject, so Dispose can delete exactly the rows this test made.
    /// </summary>
    private readonly string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
    /// <summary>
    /// Read before the constructor sets the level to admin, so Dispose can put the shared value
    /// back.
    /// </summary>
    private readonly string previousUser = AccessChecker.AccessLevel2;
    /// <summary>
    /// Message texts in the order the boxes appeared. Tests compare the whole list, so any extra
    /// box fails them.
    /// </summary>
    private readonly List<string> messages = new List<string>();
    /// <summary>
    /// A WinForms timer ticks on the UI thread's message loop, including nested modal loops. That
    /// is why it can close boxes raised inside ShowDialog or a button click.
    /// </summary>
    private readonly Timer messageCloser = new Timer { Interval = 50 };
    /// <summary>
    /// No test here changes it, so every question is answered No.
    /// </summary>
    private DialogResult answer = DialogResult.No;

    public Docs2Tests()
    {
        Program.LoadSettings();
        AccessChecker.AccessLevel2 = "admin";
        this.messageCloser.Tick += (sender, e) =>
        {
            // Copied into a list first, because closing a box changes Application.OpenForms while
            // it is being walked.
            foreach (Form form in new List<Form>(EnumerateForms()))
            {
                // Matched by type name, so message box forms whose type is not public are caught
                // too.
                if (form.GetType().FullName.Contains("MessageBox"))
                {
                    this.messages.Add(MessageText(form));
                    // Setting DialogResult on a modal form ends its modal loop, so the box closes
                    // with this answer.
                    form.DialogResult = this.answer;
                }
            }
        };
        this.messageCloser.Start();
    }

    public void Dispose()
    {
        // Stops the closer before cleanup, so no later tick touches forms of another test.
        this.messageCloser.Dispose();
        AccessChecker.AccessLevel2 = this.previousUser;
        // One round trip with three statements sharing the single parameter p0.
        Sql("DELETE FROM party WHERE code = @p0; DELETE FROM payment WHERE document_no = @p0; DELETE FROM audit_log WHERE subject = @p0", this.code);
    }

    [Fact]
    public void TheCustomerListsQueryIsRefusedSoThePickerStaysEmptyAndCloseGivesNothing()
    {
        RecordPickerForm picker = new RecordPickerForm();
        // Registered before the blocking call, because the handler can only run from inside that
        // call's modal loop.
        this.WhenShown(f => f == picker, f => { }, f => ((Button)Get<Control>(f, "closeButton")).PerformClick());

        // Closing without a choice makes ShowSelectionDialog return 2 and leaves the selection
        // empty.
        Assert.Equal(2, picker.ShowSelectionDialog());
        Assert.Equal(string.Empty, picker.GetSelectedValue());
        // A null DataSource shows the refused query never bound any rows.
        Assert.Null(Get<DevExpress.XtraGrid.GridControl>(picker, "gridControl").DataSource);
    }

    [Fact]
    public void ACustomerAddedFromThePickerIsSavedAndBecomesItsSearchText()
    {
        RecordPickerForm picker = new RecordPickerForm();
        // This timer keeps ticking while the picker's handler clicks Add. The detail window opens
        // inside that click, the timer fills code and name and presses OK, and Close then runs on
        // the picker.
        this.WhenShown(f => f is DetailForm5, f => { Fill(f, "codeEdit", this.code); Fill(f, "nameEdit", "Ana"); }, f => Click(f, "okButton"));
        this.WhenShown(f => f == picker, f => { }, f =>
        {
            ((Button)Get<Control>(f, "addButton")).PerformClick();
            ((Button)Get<Control>(f, "closeButton")).PerformClick();
        });

        picker.ShowSelectionDialog();

        // After a successful add, the picker copies the new code into its search box.
        Assert.Equal(this.code, Get<Control>(picker, "searchTextEdit").Text);
        // Kind and name are joined into one scalar, so a single query checks both that the row
        // exists and that it was saved as a customer.
        Assert.Equal("customer|Ana", Sql("SELECT kind || '|' || name FROM party WHERE code = @p0", this.code));
    }

    [Fact]
    public void ARecordWithoutANameIsNotSavedAndItsWindowStaysOpen()
    {
        DetailForm5 record = new DetailForm5();
        bool stillOpen = false;
        // Only the code is filled. The name stays empty so OK must refuse the save.
        this.WhenShown(f => f == record, f => Fill(f, "codeEdit", this.code), f =>
        {
            Click(f, "okButton");
            // Read right after OK: a visible window means the save was refused without closing it.
            stillOpen = f.Visible;
            Click(f, "cancelButton");
        });

        // After Cancel, ynn gives an empty string.
        Assert.Equal(string.Empty, record.ynn());
        Assert.True(stillOpen);
        // Sql returns null both for a missing row and for a NULL name.
        Assert.Null(Sql("SELECT name FROM party WHERE code = @p0", this.code));
    }

    [Fact]
    public void EditAndDeleteWithNoCustomerSelectedSayNoRowIsSelected()
    {
        RecordPickerForm list = new RecordPickerForm();
        this.WhenShown(f => f == list, f => { }, f =>
        {
            ((Button)Get<Control>(f, "editButton")).PerformClick();
            ((Button)Get<Control>(f, "deleteButton")).PerformClick();
            // Closing the list ends ShowDialog. Without it the test would block forever.
            f.Close();
        });

        list.ShowDialog();

        // Edit's message first, then Delete's. The same two texts are checked in the supplier and
        // order list tests.
        Assert.Equal(new[] { "-1292807696", "-1292632852" }, this.messages.ToArray());
    }

    [Fact]
    public void APaymentOpenedFromTheCustomerListIsWrittenForTheBranch()
    {
        RecordPickerForm list = new RecordPickerForm();
        // Three timers: one fills and confirms the payment window, one presses the payment button,
        // and one closes the list only once no payment window is visible.
        this.WhenShown(f => f is PaymentForm, f =>
        {
            Fill(f, "numberEdit", this.code);
            Fill(f, "customerEdit", "C-1");
            Fill(f, "accountEdit", "1100");
            ((NumericUpDown)Get<Control>(f, "amountEdit")).Value = 250m;
        }, f => Click(f, "okButton"));
        this.WhenShown(f => f == list, f => { }, f =>
        {
            ((Button)Get<Control>(f, "paymentButton")).PerformClick();
        });
        this.WhenShown(f => f == list && !OpenForm<PaymentForm>(), f => { }, f => f.Close());

        list.ShowDialog();

        // The amount comes back as numeric text with four decimals. The branch must equal the
        // configured branch code.
        Assert.Equal("C-1|250.0000|" + AppSettings.BranchCode, Sql("SELECT customer_code || '|' || amount || '|' || branch FROM payment WHERE document_no = @p0", this.code));
    }

    [Fact]
    public void AUserWithoutTheRightIsRefusedANewCustomer()
    {
        // A user name that exists nowhere, unique to this run, so the rights check fails.
        AccessChecker.AccessLevel2 = "nobody-" + this.code;
        RecordPickerForm list = new RecordPickerForm();
        this.WhenShown(f => f == list, f => { }, f =>
        {
            ((Button)Get<Control>(f, "addButton")).PerformClick();
            f.Close();
        });

        list.ShowDialog();

        // Exactly one message. Its text is not checked.
        Assert.Single(this.messages);
        // No record window may be visible after the refusal.
        Assert.False(OpenForm<DetailForm5>());
    }

    [Fact]
    public void ASupplierAddedFromTheSupplierPickerIsSavedAndBecomesItsSearchText()
    {
        // The customer add flow repeated on the supplier picker, whose controls carry other names.
        RecordBrowserForm2 picker = new RecordBrowserForm2();
        this.WhenShown(f => f is RecordEditForm2, f => { Fill(f, "codeEdit", this.code); Fill(f, "nameEdit", "Supplies Ltd"); }, f => Click(f, "okButton"));
        this.WhenShown(f => f == picker, f => { }, f =>
        {
            ((Button)Get<Control>(f, "btnAdd")).PerformClick();
            ((Button)Get<Control>(f, "btnClose")).PerformClick();
        });

        picker.ShowPicker();

        // The field name is used as it stands in the form.
        Assert.Equal(this.code, Get<Control>(picker, "txtKataPencari").Text);
        Assert.Equal("supplier|Supplies Ltd", Sql("SELECT kind || '|' || name FROM party WHERE code = @p0", this.code));
    }

    [Fact]
    public void TheSupplierPickersShortcutsRunNoHiddenEditOrDelete()
    {
        RecordBrowserForm2 picker = new RecordBrowserForm2();
        this.WhenShown(f => f == picker, f => { }, f =>
        {
            Control grid = Get<Control>(f, "gridControl");
            // F11 and F12 go to the grid itself, through the key helper of another test class.
            CostingLinesTests.Press(grid, Keys.F11);
            CostingLinesTests.Press(grid, Keys.F12);
            ((Button)Get<Control>(f, "btnClose")).PerformClick();
        });

        picker.ShowPicker();

        // No message box at all shows the shortcuts ran nothing.
        Assert.Empty(this.messages);
    }

    [Fact]
    public void TheRecordsMenuOpensTheSupplierListWhoseDeleteWithNothingSelectedSaysSo()
    {
        // The main window is shown without a modal loop, so no WhenShown timer is needed. Message
        // boxes raised by clicks run their own loop, where the closer ticks.
        using (MainWindow window = new MainWindow())
        {
            window.Show();
            ToolStripMenuItem records = (ToolStripMenuItem)window.MainMenuStrip.Items["recordsMenu"];
            // The menu item is keyed by the list form's class name.
            records.DropDownItems["RecordBrowserForm2"].PerformClick();
            // Taken as the only MDI child, since nothing else was opened.
            RecordBrowserForm2 list = (RecordBrowserForm2)window.MdiChildren[0];
            ((Button)Get<Control>(list, "btnDelete")).PerformClick();
            // Pumps pending messages before the asserts.
            Application.DoEvents();

            Assert.Null(Get<DevExpress.XtraGrid.GridControl>(list, "gridControl").DataSource);
            Assert.Equal(new[] { "-1292632852" }, this.messages.ToArray());
        }
    }

    [Fact]
    public void ANewInvoiceIsNotSavedWithoutAnAccount()
    {
        // Disposed by using, because the window is shown non-modally.
        using (DocumentEditorForm editor = new DocumentEditorForm(AccountTypes.accn))
        {
            editor.Show();
            Click(editor, "newButton");
            // New fills the code box with this exact text.
            Assert.Equal("-1292803582", Get<Control>(editor, "codeEdit").Text);
            Click(editor, "saveButton");
            Application.DoEvents();

            Assert.Equal(new[] { "-1292202667" }, this.messages.ToArray());
            // Save stays enabled after the refusal, so the user can retry.
            Assert.True(Get<Control>(editor, "saveButton").Enabled);
        }
    }

    [Fact]
    public void AnInvoiceWithAnAccountButNoLinesIsNotSaved()
    {
        using (DocumentEditorForm editor = new DocumentEditorForm(AccountTypes.accn))
        {
            editor.Show();
            Click(editor, "newButton");
            // Fill sets Text, which for lookups is enough to pass the account check.
            Fill(editor, "accountLookUp", "C-1");
            Fill(editor, "partyEdit", "P-1");
            Click(editor, "saveButton");
            Application.DoEvents();

            // With an account present, the refusal now comes from the empty line list.
            Assert.Equal(new[] { "-1292782358" }, this.messages.ToArray());
        }
    }

    [Fact]
    public void AnInvoiceLinesSerialDialogKeepsTheTypedSerial()
    {
        // Quantity 1 at rate 1 makes one serial for the line.
        DocumentEditorForm editor = NewInvoiceWithASerialLine(1m, 1m);
        DevExpress.XtraGrid.Views.Grid.GridView view = Get<DevExpress.XtraGrid.Views.Grid.GridView>(editor, "gridView");
        // Focusing and selecting row 0 alone makes afer act on that line.
        view.FocusedRowHandle = 0;
        view.ClearSelection();
        view.SelectRow(0);
        // The serial dialog gets S-1, Add, then OK.
        this.WhenShown(f => f is EntryDialog, f => { Fill(f, "serialEdit", "S-1"); Click(f, "addButton"); }, f => Click(f, "okButton"));
        Click(editor, "afer");

        Assert.Empty(this.messages);
        // The first serial row holds the typed value.
        Assert.Equal("S-1", Get<System.Data.DataTable>(editor, "afal").Rows[0][StringResolver.sen(-1292149093)]);
        // Disposed by hand because it was not built in a using.
        editor.Dispose();
    }

    [Fact]
    public void DialogRunnersUnattendedSaveOfAnUnreadableInvoiceSavesNothing()
    {
        using (DocumentEditorForm editor = new DocumentEditorForm("DOC-" + this.code, AccountTypes.accn))
        {
            string message;
            // The parameterless afia runs before the overload that reports a message.
            editor.afia();
            Assert.Equal(-1, editor.afia(out message));
            Assert.Equal(string.Empty, Get<Control>(editor, "codeEdit").Text);
        }
    }

    [Fact]
    public void ClosingANewInvoiceAndAnsweringNoDiscardsIt()
    {
        // Not in a using: the test checks that Close itself disposes it.
        DocumentEditorForm editor = new DocumentEditorForm(AccountTypes.accn);
        editor.Show();
        Click(editor, "newButton");
        editor.Close();
        Application.DoEvents();

        // Close disposes a non-modal form. Answering No to the question discards the new invoice.
        Assert.True(editor.IsDisposed);
        // The first message is the close question.
        Assert.Equal("-1292800074", this.messages[0]);
    }

    [Fact]
    public void AnInvoicesSerialLineOfTwoUnitsOfTwoAndAHalfTakesFiveSerials()
    {
        // 2 units at 2.5 make 5, so five serial rows keyed to L1 are added.
        DocumentEditorForm editor = NewInvoiceWithASerialLine(2m, 2.5m);
        for (int i = 0; i < 5; i++)
        {
            Get<System.Data.DataTable>(editor, "afal").Rows.Add("L1");
        }
        editor.Close();
        Application.DoEvents();

        // No mismatch is shown: closing goes straight to the question whether to save.
        Assert.True(editor.IsDisposed);
        // Only the close question shows. No serial count mismatch is reported.
        Assert.Equal(new[] { "-1292800074" }, this.messages.ToArray());
    }

    [Fact]
    public void TheOrderListsNewOpensAnInvoiceWindowBesideIt()
    {
        using (MainWindow window = new MainWindow())
        {
            window.Show();
            ToolStripMenuItem records = (ToolStripMenuItem)window.MainMenuStrip.Items["recordsMenu"];
            // The item key is the class name with the view mode in parentheses.
            records.DropDownItems["RecordBrowserForm (" + ViewModes.Purchase + ")"].PerformClick();
            RecordBrowserForm list = (RecordBrowserForm)window.MdiChildren[0];
            Assert.Null(Get<DevExpress.XtraGrid.GridControl>(list, "recordsGrid").DataSource);
            ((Button)Get<Control>(list, "newButton")).PerformClick();
            ((Button)Get<Control>(list, "editButton")).PerformClick();
            Application.DoEvents();

            // New opens exactly one editor beside the list. Edit, with nothing selected, gives
            // only the no-row message.
            Assert.Single(window.MdiChildren, f => f is DocumentEditorForm);
            Assert.Equal(new[] { "-1292807696" }, this.messages.ToArray());
        }
    }

    [Fact]
    public void TheColumnChooserKeepsTheHiddenColumnsOnlyAfterOk()
    {
        // The setting is static and shared between tests, so it is saved here and restored in
        // finally.
        string before = AppSettings.HiddenColumns;
        try
        {
            RecordBrowserForm list = new RecordBrowserForm(ViewModes.Sales);
            // " note, date,note " becomes "note,date": entries are trimmed, the duplicate is
            // dropped and first order is kept.
            this.WhenShown(f => f is ColumnChooserForm, f => Fill(f, "columnsEdit", " note, date,note "), f => Click(f, "okButton"));
            this.WhenShown(f => f == list, f => { }, f =>
            {
                ((Button)Get<Control>(f, "columnsButton")).PerformClick();
                f.Close();
            });
            list.ShowDialog();

            Assert.Equal("note,date", AppSettings.HiddenColumns);
        }
        finally
        {
            AppSettings.HiddenColumns = before;
        }
    }

    [Fact]
    public void TheVouchersSettlementRowsSumItsLinesPerSourceAndKeepARemovedSourceAtNothing()
    {
        System.Data.DataTable lines = new System.Data.DataTable();
        lines.Columns.Add("-1292127566");
        lines.Columns.Add("-1292127633", typeof(decimal));
        // INV-1 appears twice: 40 + 2.5 = 42.5. INV-2 gives 5.
        lines.Rows.Add("INV-1", 40m);
        lines.Rows.Add("INV-2", 5m);
        lines.Rows.Add("INV-1", 2.5m);
        System.Data.DataTable removed = new System.Data.DataTable();
        removed.Columns.Add("-1292165310");
        removed.Rows.Add("INV-3");
        System.Data.DataTable settled = null;

        // Settled is null on entry, and ebb fills it through the ref.
        ComboBinder.ebb(lines, ref settled, removed, 0m, 0m, null, string.Empty);

        // The removed INV-3 comes first at 0, then the sums in first-appearance order. Decimals
        // are formatted invariantly, so 42.5 has no trailing zeros.
        Assert.Equal(new[] { "INV-3=0", "INV-1=42.5", "INV-2=5" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(
            System.Linq.Enumerable.Cast<System.Data.DataRow>(settled.Rows), r => r["-1292165310"] + "=" + ((decimal)r["-1292165291"]).ToString(System.Globalization.CultureInfo.InvariantCulture))));
    }

    [Fact]
    public void TheDocumentsMenuOpensANewVoucherWhichIsNotSavedWithoutACustomer()
    {
        using (MainWindow window = new MainWindow())
        {
            window.Show();
            ToolStripMenuItem documents = (ToolStripMenuItem)window.MainMenuStrip.Items["documentsMenu"];
            // The item key is the class name with the account type in parentheses.
            documents.DropDownItems["DocumentTotalsForm (" + AccountTypes.accv + ")"].PerformClick();
            DocumentTotalsForm voucher = (DocumentTotalsForm)window.MdiChildren[0];
            // Finish, then Save with no customer chosen, which must give the refusal below.
            Click(voucher, "finishButton");
            Click(voucher, "saveButton");
            Application.DoEvents();

            Assert.Equal(new[] { "-1292202667" }, this.messages.ToArray());
        }
    }

    [Fact]
    public void DialogRunnersUnattendedResaveOfAnUnreadableVoucherIsRefusedForItsEmptyNumber()
    {
        // The number names no stored voucher, so loading reads nothing.
        using (DocumentTotalsForm voucher = new DocumentTotalsForm("V-" + this.code, AccountTypes.accv))
        {
            string message;
            voucher.tsn();
            Assert.Equal(-1, voucher.tsm(out message));
            Assert.Equal(string.Empty, Get<Control>(voucher, "documentNumberEdit").Text);
            // The one message is the refusal for the empty document number.
            Assert.Equal(new[] { "-1292802673" }, this.messages.ToArray());
        }
    }

    [Fact]
    public void AVoucherLinesStockCardIsWrittenAsGoodsOutAndRemovedWithTheLine()
    {
        PriceCalculator prices = new PriceCalculator(AppContext.CurrentUser);
        BatchWriter batch = new BatchWriter();
        // Reset before queuing, so the batch holds only this line's writes.
        batch.Reset();
        // Queues a stock card for 3 units at cost 2.5. It is stored as -3, goods going out.
        prices.sew("L-" + this.code, this.code, "P", "VT", "W1", "I-1", 3m, string.Empty, 2.5m, ref batch);
        string error;
        // Commit returns 0 when every queued statement succeeded.
        Assert.Equal(0, batch.Commit(out error));
        // Sql returns object, so the text is converted before comparing.
        Assert.Equal("-3.0000|2.5000", Convert.ToString(Sql("SELECT quantity || '|' || cost FROM stock_card WHERE document_no = @p0", this.code)));

        // A fresh batch, so the removal is committed on its own.
        batch = new BatchWriter();
        batch.Reset();
        prices.Post("L-" + this.code, this.code, "P", "I-1", ref batch);
        Assert.Equal(0, batch.Commit(out error));
        // count(*) is bigint on the server, hence 0L.
        Assert.Equal(0L, Sql("SELECT count(*) FROM stock_card WHERE document_no = @p0", this.code));
    }

    [Fact]
    public void TheVouchersCurrencyGivesItsRate()
    {
        // Inserted before try, so finally always deletes it.
        Sql("INSERT INTO currency (code, rate) VALUES (@p0, 7.25)", this.code);
        try
        {
            decimal rate = 0m;
            string account = "A", tag = string.Empty;
            // The account and tag variables are each passed for both ref pairs. Account keeps "A"
            // while rate takes the currency's rate.
            new ComboBinder(AppContext.CurrentUser).ebb(this.code, ref rate, ref account, ref tag, ref account, ref tag);
            Assert.Equal(7.25m, rate);
            Assert.Equal("A", account);
        }
        finally
        {
            Sql("DELETE FROM currency WHERE code = @p0", this.code);
        }
    }

    // ---------------------------------------------------------------- helpers

    /// <summary>
    /// When a window matching <paramref name="match"/> shows (checked from a timer), fills it and
    /// then acts on it. Message boxes are noted and closed by the test's own closer.
    /// </summary>
    /// <summary>A new invoice with one serial line L1 of ITEM-1 at the quantity and unit rate given (price, discount and tax 1).</summary>
    private static DocumentEditorForm NewInvoiceWithASerialLine(decimal quantity, decimal rate)
    {
        // New is pressed first, so the line goes into an empty new document. It is added straight
        // to the items table, bypassing grid editing.
        DocumentEditorForm editor = new DocumentEditorForm(AccountTypes.accn);
        editor.Show();
        Click(editor, "newButton");
        System.Data.DataTable lines = Get<System.Data.DataTable>(editor, "itemsTable");
        System.Data.DataRow line = lines.NewRow();
        line[StringResolver.sen(-1292813052)] = "L1";
        line[StringResolver.sen(-1292764032)] = "ITEM-1";
        line[StringResolver.sen(-1292658103)] = StringResolver.sen(-1292826780);
        // Each of these three columns is set to 1.
        foreach (int number in new[] { -1292764141, -1292874886, -1292875567 })
        {
            line[StringResolver.sen(number)] = 1m;
        }
        line[StringResolver.sen(-1292803198)] = quantity;
        line[StringResolver.sen(-1292202894)] = rate;
        lines.Rows.Add(line);
        return editor;
    }

    private void WhenShown(Func<Form, bool> match, Action<Form> fill, Action<Form> act)
    {
        // Each call makes its own timer, so several windows can be awaited at once. It stops on
        // its first match and acts once.
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form form in new List<Form>(EnumerateForms()))
            {
                // Only visible forms match, so a form built but not yet shown is skipped.
                if (form.Visible && match(form))
                {
                    // Stopped before acting, because act may open a nested modal loop in which
                    // this timer would tick again.
                    timer.Stop();
                    fill(form);
                    act(form);
                    return;
                }
            }
        };
        timer.Start();
    }

    private static IEnumerable<Form> EnumerateForms()
    {
        // Yields lazily, so callers that close forms copy the sequence first.
        foreach (Form form in Application.OpenForms)
        {
            yield return form;
        }
    }

    private static bool OpenForm<T>() where T : Form
    {
        foreach (Form form in EnumerateForms())
        {
            // A created but hidden form does not count as open.
            if (form is T && form.Visible)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>The text of a message box (the label it shows its message in).</summary>
    private static string MessageText(Form box)
    {
        // Reads the box's private message field. When it is absent, the title text is used
        // instead.
        FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
        return field == null ? box.Text : (string)field.GetValue(box);
    }

    private static T Get<T>(object form, string field) where T : class
    {
        // Walks base types, because GetField does not return private fields declared on a base
        // class.
        for (Type type = form.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (info != null)
            {
                return (T)info.GetValue(form);
            }
        }
        // Falls back to a recursive search of child controls by Name. Only a unique match is
        // returned; none, several or the wrong type give null.
        Control[] found = ((Control)form).Controls.Find(field, true);
        return found.Length == 1 ? found[0] as T : null;
    }

    private static void Fill(Form form, string name, string text)
    {
        // A missing control gives null here, and setting Text then throws.
        Get<Control>(form, name).Text = text;
    }

    private static void Click(Form form, string name)
    {
        ((Button)Get<Control>(form, name)).PerformClick();
    }

    /// <summary>
    /// Opens a new connection per call. Values bind by position to p0, p1 and so on.
    /// </summary>
    private static object Sql(string sql, params object[] values)
    {
        using (NpgsqlConnection db = new NpgsqlConnection(AppContext.ConnectionString))
        using (NpgsqlCommand command = new NpgsqlCommand(sql, db))
        {
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("p" + i, values[i]);
            }
            db.Open();
            object result = command.ExecuteScalar();
            // DBNull becomes null. ExecuteScalar also gives null when no row comes back.
            return result is DBNull ? null : result;
        }
    }
}
