/*
 * Drives the pricing and handler-host forms from xUnit by running each form inside its own modal
 * loop and acting on it from Windows Forms timers that tick in that loop. FormDriver holds the
 * state every test shares: the list of noted message texts, the answer given to each box, and the
 * closer timer that answers boxes as they appear. A test registers WhenShown watchers before
 * calling ShowDialog, because ShowDialog blocks until the form closes; the watcher fills the form,
 * acts on it and closes it. The test then asserts on the noted messages and on values captured
 * inside the act. Rows are seeded through Sql, mostly as upserts on fixed codes, so a rerun reuses
 * the same rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using Xunit;

/// <summary>
/// Drives the forms of the pricing group as the program shows them: a form is shown modally and a
/// timer of the test fills it and acts on it; every message box (and DialogLauncher's message
/// window) met meanwhile is noted and answered.
/// </summary>
public abstract class FormDriver : IDisposable
{
    /// <summary>
    /// A field initializer runs before the constructor body, so this captures the user in place
    /// before the constructor switches to "admin"; Dispose puts it back.
    /// </summary>
    protected readonly string previousUser = AccessChecker.AccessLevel2;

    /// <summary>
    /// Holds texts in the order they were met. Several tests compare the whole sequence, so an
    /// extra box or a caught exception text makes them fail.
    /// </summary>
    protected readonly List<string> messages = new List<string>();

    protected FormDriver()
    {
        Program.LoadSettings();
        // Every test starts as "admin". Tests that switch users must switch back before closing,
        // and Dispose restores the earlier user in any case.
        AccessChecker.AccessLevel2 = "admin";
    }

    /// <summary>
    /// Created lazily by StartCloser, at most once per test instance, and stopped in Dispose.
    /// </summary>
    protected Timer closer;

    /// <summary>How the message boxes are answered (No: the close prompt leaves without saving).</summary>
    protected DialogResult answer = DialogResult.No;

    public void Dispose()
    {
        // Stays null in a test that never started the closer.
        if (this.closer != null)
        {
            this.closer.Stop();
        }
        AccessChecker.AccessLevel2 = this.previousUser;
    }

    /// <summary>Notes and closes every message box, and the message window of DialogLauncher, that is open.</summary>
    protected void CloseMessages()
    {
        // Iterates a copy, because answering or closing a box changes Application.OpenForms, and
        // changing it during enumeration throws InvalidOperationException.
        foreach (Form form in new List<Form>(EnumerateForms()))
        {
            // Matches on the type name, so any form class whose full name contains MessageBox is
            // treated as a box, including the framework's own.
            if (form.GetType().FullName.Contains("MessageBox"))
            {
                this.messages.Add(MessageText(form));
                // Setting DialogResult on a modal form ends its ShowDialog with that result. The
                // answer field is read at each tick, so a test that changes it midway only affects
                // the boxes that appear later.
                form.DialogResult = this.answer;
            }
            else if (form is MessageForm)
            {
                // The prefix keeps the message window's caption apart from message box texts in
                // the assertions.
                this.messages.Add("MessageForm: " + form.Text);
                form.Close();
            }
        }
    }

    /// <summary>
    /// A code picked from a look-up's list. The list's own (given) SQL is refused by the server,
    /// so the test gives the list the one code.
    /// </summary>
    protected static void Choose(Form form, string lookupName, string account)
    {
        // The control is fetched through Get, so the look-up may be a field or a named child
        // control.
        DevExpress.XtraEditors.LookUpEdit lookup = (DevExpress.XtraEditors.LookUpEdit)Get<Control>(form, lookupName);
        System.Data.DataTable accounts = new System.Data.DataTable();
        accounts.Columns.Add("code");
        accounts.Rows.Add(account);
        // Value and display member are the same column, so the shown text equals the value set
        // below.
        lookup.Properties.ValueMember = lookup.Properties.DisplayMember = "code";
        // The data source must be in place before EditValue, so the value finds its row in the
        // list.
        lookup.Properties.DataSource = accounts;
        lookup.EditValue = account;
    }

    protected static DevExpress.XtraEditors.BaseEdit Edit(Form form, string name)
    {
        return (DevExpress.XtraEditors.BaseEdit)Get<Control>(form, name);
    }

    protected static ToolStripItem MenuItem(Form form, string name)
    {
        return form.ContextMenuStrip.Items[name];
    }

    /// <summary>A key pressed in the named control: its KeyDown handlers run.</summary>
    protected static void Type(Form form, string name, Keys key)
    {
        // GetMethod on Control returns the virtual method, and Invoke dispatches to the control's
        // override, so the editor's own key handling runs along with any KeyDown subscribers.
        MethodInfo raise = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
        raise.Invoke(Get<Control>(form, name), new object[] { new KeyEventArgs(key) });
    }

    protected static void InvokeHandler(Form form, string name)
    {
        // The lookup covers private methods declared on the form's runtime class and non-private
        // inherited ones. The handler receives a null sender and EventArgs.Empty, so it must not
        // read its sender.
        form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
    }

    /// <summary>
    /// Starts answering message boxes (and closing DialogLauncher's message window); made on the
    /// test's own thread, whose message loops (the forms' ShowDialog) run it.
    /// </summary>
    protected void StartCloser()
    {
        // The guard keeps a single closer per test, however many WhenShown calls start it.
        if (this.closer == null)
        {
            // A Windows Forms timer ticks only while the creating thread pumps messages: inside
            // ShowDialog, inside a message box's own loop, or during Application.DoEvents.
            this.closer = new Timer { Interval = 40 };
            this.closer.Tick += (sender, e) => this.CloseMessages();
            this.closer.Start();
        }
    }

    /// <summary>When a window matching <paramref name="match"/> shows (checked from a timer), fills it and then acts on it.</summary>
    protected void WhenShown(Func<Form, bool> match, Action<Form> fill, Action<Form> act)
    {
        this.StartCloser();
        // Each call gets its own timer, so several watchers can wait at once. The dialog tests use
        // this: one watcher waits for the dialog, another for the main form.
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form form in new List<Form>(EnumerateForms()))
            {
                // Forms that have been created but not yet shown are skipped.
                if (form.Visible && match(form))
                {
                    // The timer is stopped before fill and act run, because act often opens a
                    // modal dialog whose loop keeps ticking. Without the stop, the same form would
                    // be matched and acted on again.
                    timer.Stop();
                    try
                    {
                        fill(form);
                        act(form);
                    }
                    catch (Exception ex)
                    {
                        // The exception text is noted and the form is closed, so ShowDialog
                        // returns and the message assertion fails with the exception shown instead
                        // of the test hanging.
                        this.messages.Add(ex.ToString());
                        form.Close();
                    }
                    // Only the first matching form is handled, and the watcher then ends for good.
                    return;
                }
            }
        };
        timer.Start();
    }

    protected static IEnumerable<Form> EnumerateForms()
    {
        // Yields lazily over the live collection; callers copy it before changing any form.
        foreach (Form form in Application.OpenForms)
        {
            yield return form;
        }
    }

    protected static string MessageText(Form box)
    {
        // Looks only at the box's own runtime type. When that field is missing, the caption is
        // returned instead.
        FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
        return field == null ? box.Text : (string)field.GetValue(box);
    }

    protected static T Get<T>(object form, string field)
    {
        // Walks up the class chain, because GetField does not return private fields declared on a
        // base class.
        for (Type type = form.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (info != null)
            {
                return (T)info.GetValue(form);
            }
        }
        // Falls back to a recursive search of child controls by Name, for controls that are not
        // held in a field.
        if (form is Control && typeof(Control).IsAssignableFrom(typeof(T)))
        {
            Control[] found = ((Control)form).Controls.Find(field, true);
            // No match or several matches give default(T), as does a missing field. For bool or
            // decimal that reads as false or 0, so a misspelled name looks like a real zero.
            return found.Length == 1 ? (T)(object)found[0] : default(T);
        }
        return default(T);
    }

    protected static void Click(Form form, string name)
    {
        ((Button)Get<Control>(form, name)).PerformClick();
    }

    protected static object Sql(string sql, params object[] values)
    {
        // Each call opens its own connection outside any transaction, so every statement is
        // committed before a form reads the rows.
        using (NpgsqlConnection db = new NpgsqlConnection(AppContext.ConnectionString))
        using (NpgsqlCommand command = new NpgsqlCommand(sql, db))
        {
            for (int i = 0; i < values.Length; i++)
            {
                // The values become @p0, @p1 and so on, in argument order.
                command.Parameters.AddWithValue("p" + i, values[i]);
            }
            db.Open();
            // Runs the whole batch and returns the first column of the first row. Pure INSERT,
            // UPDATE or DELETE batches give null.
            object result = command.ExecuteScalar();
            return result is DBNull ? null : result;
        }
    }
}

/// <summary>The pricing form (PricingForm): its checks, its totals, its dialogs and DialogRunner's save.</summary>
public class PricingTests : FormDriver
{
    /// <summary>The pricing form as MainWindow opens it: a new document of the first type DialogRunner gives it.</summary>
    private static PricingForm NewForm()
    {
        // Every PricingTests case opens this same document type with the current user.
        return new PricingForm(AccessChecker.AccessLevel2, AccountTypes.accz);
    }

    [Fact]
    public void SavingWithoutAnAccountIsRefusedWithItsMessage()
    {
        PricingForm form = NewForm();
        // The watcher is registered before ShowDialog, because ShowDialog blocks until the form
        // closes.
        this.WhenShown(f => f == form, f => { }, f =>
        {
            Click(f, "exportButton");
            f.Close();
        });

        form.ShowDialog();

        // Compared as literal texts in order: the save's refusal first, then the box that Close
        // raises on the still-open document, answered No.
        Assert.Equal(new[] { "-1292026745", "-1292800074" }, this.messages.ToArray());
    }

    [Fact]
    public void ADocumentWithALineGoesThroughEveryCheckAndItsHiddenInsertIsRefusedByTheServer()
    {
        // Upserting keeps reruns working on the fixed code and reopens the warehouse if a previous
        // run left it closed.
        Sql("INSERT INTO warehouse (code, is_open) VALUES (@p0, true) ON CONFLICT (code) DO UPDATE SET is_open = true", Warehouse);
        PricingForm form = NewForm();
        this.WhenShown(f => f == form, f =>
        {
            // Choose puts "C-1" in a one-row list, so the account is set without the look-up's own
            // query.
            Choose(f, "accountLookup", "C-1");
            Edit(f, "bankEdit").EditValue = Warehouse;
            // Quantity 2 at price 5. The grid's change handler works out the amount.
            AddLine(f, "ITEM-1", 2m, 5m);
        }, f =>
        {
            Click(f, "exportButton");
            f.Close();
        });

        form.ShowDialog();

        // The batch's given SQL fails at the server: the form shows its failure window and stays a new document.
        Assert.Equal(new[] { "MessageForm: -1292203743", "-1292800074" }, this.messages.ToArray());
    }

    [Fact]
    public void APaymentTypedBeforeASaveTheServerRefusesIsStillToBePostedByTheNextSave()
    {
        Sql("INSERT INTO warehouse (code, is_open) VALUES (@p0, true) ON CONFLICT (code) DO UPDATE SET is_open = true", Warehouse);
        PricingForm form = NewForm();
        bool pending = false;
        this.WhenShown(f => f == form, f =>
        {
            Choose(f, "accountLookup", "C-1");
            Edit(f, "bankEdit").EditValue = Warehouse;
            AddLine(f, "ITEM-1", 2m, 5m);
            Edit(f, "newPriceEdit").EditValue = 4m;
        }, f =>
        {
            Click(f, "exportButton");
            // Read before Close, while the form and its fields still exist.
            pending = Get<bool>(f, "isDirty");
            f.Close();
        });

        form.ShowDialog();

        // Only the first message is fixed here; the boxes that follow are not checked.
        Assert.Equal("MessageForm: -1292203743", this.messages[0]);
        Assert.True(pending);
    }

    [Fact]
    public void AnItemTypedIntoANewLineRefusedForHavingNoneIsTaken()
    {
        // The stock row is reset to 10 on every run, whatever an earlier run left.
        Sql("INSERT INTO warehouse (code, is_open) VALUES (@p0, true) ON CONFLICT (code) DO UPDATE SET is_open = true;"
            + "INSERT INTO item (code, name, unit, price) VALUES (@p1, 'Gadget', 'PCS', 7) ON CONFLICT (code) DO UPDATE SET name = 'Gadget';"
            + "INSERT INTO stock_on_hand (item_code, location, quantity) VALUES (@p1, @p0, 10) "
            + "ON CONFLICT (item_code, location) DO UPDATE SET quantity = 10", Warehouse, LineItem);
        PricingForm form = NewForm();
        string refusal = null, code = null;
        this.WhenShown(f => f == form, f => Edit(f, "bankEdit").EditValue = Warehouse, f =>
        {
            DevExpress.XtraGrid.GridControl grid = Get<DevExpress.XtraGrid.GridControl>(f, "grid");
            // The line is begun in its price cell and left without an item: its check refuses it.
            ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292764141), "5");
            // Down keeps the line, as it does for the user.
            typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
            // Typed into the line that the price cell started and that Down kept.
            ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292764032), LineItem);
            // Read while that cell is still current. An empty text means the item was accepted.
            refusal = grid.CurrentCell.ErrorText;
            // The line is still the grid's new item row, so its code is read through
            // NewItemRowHandle.
            code = Convert.ToString(Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridView").GetRowCellValue(DevExpress.XtraGrid.GridControl.NewItemRowHandle, StringResolver.Get(-1292764032)));
            // Drops the open cell edit before Close.
            grid.CancelEdit();
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal(string.Empty, refusal);
        Assert.Equal(LineItem, code);
    }

    [Fact]
    public void TheLinesGiveTheGrossAndTheDiscountPercentTheDiscountAmountAndTheNet()
    {
        PricingForm form = NewForm();
        decimal discount = -1m, net = -1m;
        this.WhenShown(f => f == form, f =>
        {
            // Five at 50 gives a gross of 250.
            AddLine(f, "ITEM-1", 5m, 50m);
            // With 10 in quantityEdit, the expected discount is 10 percent of 250, which is 25,
            // leaving a net of 225.
            Edit(f, "quantityEdit").EditValue = 10m;
        }, f =>
        {
            discount = (decimal)Edit(f, "percentAmountEdit").EditValue;
            net = (decimal)Edit(f, "netEdit").EditValue;
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal(25m, discount);
        Assert.Equal(225m, net);
    }

    [Fact]
    public void TheDayCountGivesTheDueDateAndTheDueDateTheDayCount()
    {
        PricingForm form = NewForm();
        DateTime due = DateTime.MinValue;
        decimal days = -1m;
        // The day count is set in fill, so the due date has already followed it when act reads it.
        this.WhenShown(f => f == form, f => ((DevExpress.XtraEditors.SpinEdit)Get<Control>(f, "lineCountSpin")).Value = 30, f =>
        {
            due = ((DevExpress.XtraEditors.DateEdit)Get<Control>(f, "dueDateEdit")).DateTime.Date;
            // A due date 7 days after the document date should bring the day count back to 7.
            Edit(f, "dueDateEdit").EditValue = ((DevExpress.XtraEditors.DateEdit)Get<Control>(f, "dateEdit")).DateTime.Date.AddDays(7);
            days = ((DevExpress.XtraEditors.SpinEdit)Get<Control>(f, "lineCountSpin")).Value;
            f.Close();
        });

        form.ShowDialog();

        // The document date is expected to start at today, so 30 days give today plus 30.
        Assert.Equal(DateTime.Today.AddDays(30), due);
        Assert.Equal(7m, days);
    }

    [Fact]
    public void ANewDocumentIsRefusedWhileOneIsOpenAndDiscardingItLeavesTheFormEmpty()
    {
        PricingForm form = NewForm();
        bool newAllowedAfter = false;
        this.WhenShown(f => f == form, f => { }, f =>
        {
            // The click must raise no box; the assertion allows only the discard question.
            Click(f, "historyButton");
            // Yes is set before the discard so its question is confirmed. Nothing is open
            // afterwards, so Close asks nothing.
            this.answer = DialogResult.Yes;
            Click(f, "printButton");
            newAllowedAfter = Get<Control>(f, "historyButton").Enabled;
            f.Close();
        });

        form.ShowDialog();

        // The new button is off for a new document, so only the discard asks; afterwards nothing is open.
        Assert.Equal(new[] { "-1292190026" }, this.messages.ToArray());
        // After the discard, historyButton is expected to be enabled again.
        Assert.True(newAllowedAfter);
    }

    [Fact]
    public void DeletingOrEditingALineWithNoLineSelectedSaysSo()
    {
        PricingForm form = NewForm();
        this.WhenShown(f => f == form, f => { }, f =>
        {
            // Both actions run with no line selected, and each one notes its own text.
            Click(f, "lineDeleteButton");
            InvokeHandler(f, "OnEditClicked");
            f.Close();
        });

        form.ShowDialog();

        // The two refusals in click order, then the close box.
        Assert.Equal(new[] { "-1292190919", "-1292190666", "-1292800074" }, this.messages.ToArray());
    }

    [Fact]
    public void TheCustomerHeaderIsEditedInItsDialogAndKeptForTheSave()
    {
        PricingForm form = NewForm();
        string name = null;
        // This watcher keeps polling until the dialog appears, which happens only inside
        // offsetButton's click. It then fills the dialog and ends it with OK.
        this.WhenShown(f => f is CustomerRecord, f => Get<Control>(f, "customerNameEdit").Text = "Ana Store", f => f.DialogResult = DialogResult.OK);
        this.WhenShown(f => f == form, f => Choose(f, "accountLookup", "C-1"), f =>
        {
            Click(f, "offsetButton");
            // The form's field is read after the dialog closed with OK.
            name = Get<string>(f, "customerName");
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal("Ana Store", name);
    }

    [Fact]
    public void ANoteTypedInItsEditorIsKept()
    {
        PricingForm form = NewForm();
        string note = null;
        // Same pattern as the customer test: the editor dialog opened from the menu item is filled
        // and confirmed with OK.
        this.WhenShown(f => f is ValueEditorDialog, f => Get<Control>(f, "valueEdit").Text = "deliver by noon", f => f.DialogResult = DialogResult.OK);
        this.WhenShown(f => f == form, f => { }, f =>
        {
            MenuItem(f, "EditFirstNote").PerformClick();
            // firstNote is read after the editor returns, to check the typed note was kept.
            note = Get<string>(f, "firstNote");
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal("deliver by noon", note);
    }

    [Fact]
    public void DialogRunnersSaveShowsTheFormNothingAndIsRefusedWithoutAnAccount()
    {
        PricingForm form = NewForm();
        // Started first, so any box the save raises is answered inside that box's own loop. The
        // form is never shown here.
        this.StartCloser();
        form.aaqt();
        string message;

        // aaqs returns -1 here, with no account chosen.
        Assert.Equal(-1, form.aaqs(out message));
        // The save must not have shown the form.
        Assert.False(form.Visible);
        form.Dispose();
    }

    [Fact]
    public void APackTypedAsTheItemIsTaxedOnTheWholeLine()
    {
        // Items at 20 and 30, 50 of each in stock, taxed at 10 percent with code VAT by the helper
        // below.
        StockTaxedItems();
        // The alias stands for 3 of the first item at alias price 0, so the line should come at
        // the item's own price of 20.
        Sql("INSERT INTO item_alias (alias, item_code, quantity, price) VALUES (@p0, @p1, 3, 0) ON CONFLICT (alias) DO UPDATE SET quantity = 3, price = 0", Pack, TaxedItems[0]);
        PricingForm form = NewForm();
        object[] line = null;
        this.WhenTaxedLinesAreTyped(form, grid =>
        {
            EntryTypedLinesTests.TypeLine(grid, StringResolver.Get(-1292764032), Pack);
            // Reads quantity, amount and tax of row 0.
            line = Cells(form, 0, -1292803198, -1292790349, -1292725084);
        });

        // 3 at 20 come to 60, and 10 percent of them to 6.
        Assert.Equal(new object[] { 3m, 60m, 6m }, line);
    }

    [Fact]
    public void AnItemTypedOverALinesItemIsTaxedAtItsRateWithItsCode()
    {
        StockTaxedItems();
        PricingForm form = NewForm();
        object[] line = null;
        this.WhenTaxedLinesAreTyped(form, grid =>
        {
            EntryTypedLinesTests.TypeLine(grid, StringResolver.Get(-1292764032), TaxedItems[0]);
            // A new line begun and dropped with Escape; then the kept line's item is typed over, under another tax code.
            grid.BeginEdit(true);
            // Two Escapes: the first drops the edit and the second drops the begun new line,
            // leaving only the kept line.
            Key(grid, Keys.Escape);
            Key(grid, Keys.Escape);
            // Changed inside the helper's try, so its finally restores the code saved before the
            // test set VAT.
            AppSettings.DefaultTaxCode = "VAT2";
            // The second item costs 30, so one piece gives an amount of 30, a rate of 10 and a tax
            // of 3, under the code now in force.
            TypeAt(grid, 0, StringResolver.Get(-1292764032), TaxedItems[1]);
            line = Cells(form, 0, -1292764032, -1292790349, -1292875567, -1292725084, -1292745024);
        });

        Assert.Equal(new object[] { TaxedItems[1], 30m, 10m, 3m, "VAT2" }, line);
    }

    [Fact]
    public void AQuantityTypedAfterALineIsDeletedIsCheckedAgainstTheStockOfItsOwnLinesItem()
    {
        StockTaxedItems();
        // Leaves 3 of the first item in stock, so a quantity of 10 would be too much for it but
        // not for the second item's 50.
        Sql("UPDATE stock_on_hand SET quantity = 3 WHERE item_code = @p0 AND location = @p1", TaxedItems[0], Warehouse);
        PricingForm form = NewForm();
        object[] line = null;
        this.WhenTaxedLinesAreTyped(form, grid =>
        {
            EntryTypedLinesTests.TypeLine(grid, StringResolver.Get(-1292764032), TaxedItems[0]);
            EntryTypedLinesTests.TypeLine(grid, StringResolver.Get(-1292764032), TaxedItems[1]);
            // The first line (3 in stock) is deleted from its quantity cell; the cursor stays there, on the second (50 in stock).
            grid.CurrentCell = grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == StringResolver.Get(-1292803198)).Index];
            // Answers the delete question with Yes, so the first line goes.
            this.answer = DialogResult.Yes;
            // Raised through the form's grid control, as a key press would be.
            Type(form, "grid", Keys.Delete);
            grid.BeginEdit(true);
            // After the delete, row 0 holds the second item, and 10 is checked against that item's
            // 50 in stock.
            grid.EditingControl.Text = "10";
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Application.DoEvents();
            line = Cells(form, 0, -1292764032, -1292803198);
        });

        // Exactly one box: the delete question, with no stock refusal after it.
        Assert.Equal(new[] { StringResolver.Get(-1292794777) }, this.messages.ToArray());
        Assert.Equal(new object[] { TaxedItems[1], 10m }, line);
    }

    // ---------------------------------------------------------------- helpers

    private const string Warehouse = "PT-W1";

    /// <summary>
    /// Pack code upserted as an alias of the first taxed item.
    /// </summary>
    private const string Pack = "PT-PACK-3";

    /// <summary>Two items at 20 and 30 a piece, 50 of each in the warehouse.</summary>
    private static readonly string[] TaxedItems = { "PT-TAX-1", "PT-TAX-2" };

    /// <summary>
    /// Upserts warehouse, item, unit, price and stock, so each run starts from the same prices and
    /// quantities.
    /// </summary>
    private static void StockTaxedItems()
    {
        Sql("INSERT INTO warehouse (code, is_open) VALUES (@p0, true) ON CONFLICT (code) DO UPDATE SET is_open = true", Warehouse);
        for (int i = 0; i < TaxedItems.Length; i++)
        {
            // i = 0 gives 20 and i = 1 gives 30, matching the figures asserted above.
            Sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, 'taxed item', 'PCS', @p1) ON CONFLICT (code) DO UPDATE SET price = @p1;"
                + "INSERT INTO item_unit (item_code, unit, factor) VALUES (@p0, 'PCS', 1) ON CONFLICT DO NOTHING;"
                + "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'PCS', 'IDR', 0, @p1) "
                + "ON CONFLICT (item_code, unit, price_level, min_quantity) DO UPDATE SET price = @p1;"
                + "INSERT INTO stock_on_hand (item_code, location, quantity) VALUES (@p0, @p2, 50) ON CONFLICT (item_code, location) DO UPDATE SET quantity = 50",
                TaxedItems[i], 20m + 10m * i, Warehouse);
        }
    }

    /// <summary>
    /// The form as the main window opens it, in the warehouse and in the tax mode that taxes its
    /// lines at the default rate (10 percent, code VAT): <paramref name="type"/> types its lines;
    /// then the form goes and the settings are put back.
    /// </summary>
    private void WhenTaxedLinesAreTyped(PricingForm form, Action<DevExpress.XtraGrid.GridControl> type)
    {
        // Saves the global tax settings first, because the tests change them and later tests read
        // them.
        decimal rate = AppSettings.DefaultTaxRate;
        string code = AppSettings.DefaultTaxCode;
        AppSettings.DefaultTaxRate = 10m;
        AppSettings.DefaultTaxCode = "VAT";
        try
        {
            // Shown modelessly, so only modal boxes and DoEvents pump the closer.
            Modals.Run(() => form.Show());
            Edit(form, "bankEdit").EditValue = Warehouse;
            // aape is set to the resolved value, which selects the tax mode this helper needs.
            Edit(form, "aape").EditValue = StringResolver.Get(-1292612818);
            // The closer runs inside the boxes that the typed lines raise.
            this.StartCloser();
            type(Get<DevExpress.XtraGrid.GridControl>(form, "grid"));
        }
        finally
        {
            // The finally restores the settings and disposes the form even when the typing throws.
            AppSettings.DefaultTaxRate = rate;
            AppSettings.DefaultTaxCode = code;
            form.Dispose();
        }
    }

    /// <summary>The text typed into the line's cell of the column after two clicks on it have opened its editor.</summary>
    private static void TypeAt(DataGridView grid, int row, string column, string text)
    {
        // Finds the column by its bound property name. The clicks land 5 pixels inside the cell's
        // displayed rectangle.
        Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == column).Index, row, false);
        MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
        // Two down/up pairs: the first makes the cell current and the second opens its editor.
        foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseDown", "OnMouseUp" })
        {
            typeof(DataGridView).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { click });
        }
        grid.EditingControl.Text = text;
        // Marks the cell dirty, so EndEdit commits the text into the bound row.
        grid.NotifyCurrentCellDirty(true);
        grid.EndEdit();
        // Lets messages posted by the commit run before the caller reads the line.
        Application.DoEvents();
    }

    /// <summary>A key pressed in the grid.</summary>
    private static void Key(DataGridView grid, Keys key)
    {
        // Passes the key through the grid's own key processing, as keyboard input would reach it.
        typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(key) });
    }

    /// <summary>The line's cells (by their keys).</summary>
    private static object[] Cells(Form form, int rowHandle, params int[] keys)
    {
        DevExpress.XtraGrid.Views.Grid.GridView view = Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView");
        // Values are read through the view by row handle, with each column name resolved from its
        // key.
        return Array.ConvertAll(keys, key => view.GetRowCellValue(rowHandle, StringResolver.Get(key)));
    }

    private const string LineItem = "PT-ITEM-2";

    /// <summary>
    /// A line of the document: its item, price and no discounts stand in the line table, and its
    /// quantity is typed into the grid, whose change handler works out the amount and the totals.
    /// </summary>
    private static void AddLine(Form form, string item, decimal quantity, decimal price)
    {
        // Works on the grid's bound table directly, outside the grid's editors.
        System.Data.DataTable lines = (System.Data.DataTable)Get<DevExpress.XtraGrid.GridControl>(form, "grid").DataSource;
        System.Data.DataRow row = lines.NewRow();
        row[StringResolver.Get(-1292764032)] = item;
        row[StringResolver.Get(-1292764141)] = price;
        // The quantity and the five other figure columns start at 0, so the change handler
        // computes with numbers, not DBNull.
        foreach (int key in new[] { -1292803198, -1292874886, -1292875628, -1292875691, -1292875758, -1292875567 })
        {
            row[StringResolver.Get(key)] = 0m;
        }
        // The row is added before the quantity is set, so the set goes through the view and runs
        // its change handler.
        lines.Rows.Add(row);
        // The table index serves as the row handle, which holds while the view is neither sorted
        // nor filtered.
        Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView").SetRowCellValue(lines.Rows.Count - 1, StringResolver.Get(-1292803198), quantity);
    }

}

/// <summary>The handler-host form (HandlerHostForm): its checks, its quick line entry, its footer and DialogRunner's save.</summary>
public class HandlerHostTests : FormDriver
{
    /// <summary>The form as MainWindow opens it: a new document of the type DialogRunner gives it.</summary>
    private static HandlerHostForm NewForm()
    {
        // Each HandlerHostTests case opens the acdh document type with the current user.
        return new HandlerHostForm(AccessChecker.AccessLevel2, AccountTypes.acdh);
    }

    [Fact]
    public void SavingWithoutACustomerIsRefusedWithItsMessage()
    {
        HandlerHostForm form = NewForm();
        this.WhenShown(f => f == form, f => { }, f =>
        {
            Click(f, "aazs");
            f.Close();
        });

        form.ShowDialog();

        // Same pair as the pricing form: the refusal, then the box that Close raises.
        Assert.Equal(new[] { "-1292026745", "-1292800074" }, this.messages.ToArray());
    }

    [Fact]
    public void ANewDocumentIsRefusedWhileOneIsOpenAndVoidingItLetsANewOneStart()
    {
        HandlerHostForm form = NewForm();
        bool newAllowedAfter = false;
        this.WhenShown(f => f == form, f => { }, f =>
        {
            // The handler runs with a null sender. Its text comes first, then the void question,
            // which is answered Yes.
            InvokeHandler(f, "OnSaveClick");
            this.answer = DialogResult.Yes;
            Click(f, "aazq");
            // After voiding, abat is expected to be enabled again.
            newAllowedAfter = Get<Control>(f, "abat").Enabled;
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal(new[] { "-1292800457", "-1292190026" }, this.messages.ToArray());
        Assert.True(newAllowedAfter);
    }

    [Fact]
    public void AddRefusedToAUserWithoutTheRightEndsTheWait()
    {
        HandlerHostForm form = NewForm();
        bool waiting = true;
        // The user is switched in fill, so the form opens as admin and only the click runs as
        // "nobody".
        this.WhenShown(f => f == form, f => AccessChecker.AccessLevel2 = "nobody", f =>
        {
            Click(f, "aazq");
            waiting = Application.UseWaitCursor;
            // Switched back before Close, so closing runs with admin rights.
            AccessChecker.AccessLevel2 = "admin";
            f.Close();
        });

        form.ShowDialog();

        Assert.False(waiting);
        // The refusal text carries the user's name and the right's name.
        Assert.Equal(new[] { "nobody: -1292021534 (View)", "-1292800074" }, this.messages.ToArray());
    }

    [Fact]
    public void AnItemTypedInTheNameBoxBecomesALineAtItsListPriceAndThePercentDiscountTakesItsShareOff()
    {
        // List price 0 and level price 840, so the line's 840 can only come from the price level.
        Sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, 'Widget', 'PCS', 0) ON CONFLICT (code) DO NOTHING;"
            + "INSERT INTO item_price (item_code, unit, price_level, min_quantity, price) VALUES (@p0, 'PCS', 'IDR', 0, 840) "
            + "ON CONFLICT (item_code, unit, price_level, min_quantity) DO UPDATE SET price = 840", Item);
        HandlerHostForm form = NewForm();
        string name = null;
        decimal discount = -1m, total = -1m;
        this.WhenShown(f => f == form, f => Get<Control>(f, "nameEdit").Text = Item, f =>
        {
            // Return in the name box looks the item up and adds it as a line.
            Type(f, "nameEdit", Keys.Return);
            System.Data.DataTable lines = Get<System.Data.DataTable>(f, "entryTable");
            name = lines.Rows.Count + " " + lines.Rows[0][StringResolver.Get(-1292782629)] + " " + lines.Rows[0][StringResolver.Get(-1292763996)];
            Edit(f, "abab").EditValue = 12.5m;
            // The handler is run directly after the edit. 12.5 percent of 840 is 105, leaving 735.
            InvokeHandler(f, "OnPercentEdited");
            discount = (decimal)Edit(f, "abae").EditValue;
            total = (decimal)Edit(f, "totalEdit").EditValue;
            // The lines are cleared before Close.
            lines.Rows.Clear();
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal("1 Widget PCS", name);
        Assert.Equal(105m, discount);
        Assert.Equal(735m, total);
    }

    [Fact]
    public void ASelectedLineWithAnEmptyDiscountCellKeepsItsOtherFiguresForLaterActions()
    {
        Sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, 'Stocked', 'PCS', 5) ON CONFLICT (code) DO NOTHING", StockedItem);
        HandlerHostForm form = NewForm();
        string kept = null;
        this.WhenShown(f => f == form, f => Get<Control>(f, "nameEdit").Text = StockedItem, f =>
        {
            Type(f, "nameEdit", Keys.Return);
            System.Data.DataTable lines = Get<System.Data.DataTable>(f, "entryTable");
            lines.Rows[0][StringResolver.Get(-1292764141)] = 5m;
            // One cell is left empty while its neighbours hold numbers.
            lines.Rows[0][StringResolver.Get(-1292874886)] = DBNull.Value;
            lines.Rows[0][StringResolver.Get(-1292875628)] = 2m;
            lines.Rows[0][StringResolver.Get(-1292875691)] = 3m;
            lines.Rows[0][StringResolver.Get(-1292875758)] = 4m;
            DevExpress.XtraGrid.Views.Grid.GridView view = Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridView");
            view.FocusedRowHandle = 0;
            // Runs the selection handler on the focused row with null arguments.
            f.GetType().GetMethod("OnSelectionChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, null });
            // The values come back in the order set: 5 in quantity, the empty cell as 0 in
            // savedTotal, then 2, 3 and 4 in balance, fee and discount.
            kept = Get<decimal>(f, "quantity") + " " + Get<decimal>(f, "savedTotal") + " " + Get<decimal>(f, "balance") + " "
                + Get<decimal>(f, "fee") + " " + Get<decimal>(f, "discount");
            lines.Rows.Clear();
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal("5 0 2 3 4", kept);
    }

    [Fact]
    public void ALinesSerialsAreCappedAtItsBaseQuantityWhenItsPriceCellIsEmpty()
    {
        Sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, 'Stocked', 'PCS', 5) ON CONFLICT (code) DO NOTHING", StockedItem);
        HandlerHostForm form = NewForm();
        object cap = null;
        // Registered first. It reads the cap as soon as the serial dialog opens and then closes
        // it.
        this.WhenShown(f => f is DetailForm2, f => cap = Get<decimal>(f, "maxCount"), f => f.Close());
        this.WhenShown(f => f == form, f => Get<Control>(f, "nameEdit").Text = StockedItem, f =>
        {
            Type(f, "nameEdit", Keys.Return);
            System.Data.DataTable lines = Get<System.Data.DataTable>(f, "entryTable");
            lines.Rows[0][StringResolver.Get(-1292801657)] = StringResolver.Get(-1292788691);
            // Quantity 3 in a unit worth 2 base units, with the price cell emptied below.
            lines.Rows[0][StringResolver.Get(-1292803198)] = 3m;
            lines.Rows[0][StringResolver.Get(-1292202894)] = 2m;
            lines.Rows[0][StringResolver.Get(-1292764141)] = DBNull.Value;
            Get<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridView").FocusedRowHandle = 0;
            // Opening the line's edit shows the serial dialog, whose cap the watcher reads.
            InvokeHandler(f, "OnEditClick");
            lines.Rows.Clear();
            f.Close();
        });

        form.ShowDialog();

        // 3 units of 2 base units each
        Assert.Equal(6m, cap);
    }

    [Fact]
    public void AnExtraValueTypedInItsEditorIsKept()
    {
        HandlerHostForm form = NewForm();
        string value = null;
        this.WhenShown(f => f is ValueEditorDialog, f => Get<Control>(f, "valueEdit").Text = "gate 4", f => f.DialogResult = DialogResult.OK);
        this.WhenShown(f => f == form, f => { }, f =>
        {
            MenuItem(f, "EditFirstValue").PerformClick();
            // aavz is read after the editor returns OK, to check the typed value was kept.
            value = Get<string>(f, "aavz");
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal("gate 4", value);
    }

    [Fact]
    public void DialogRunnersSaveShowsTheFormNothingAndIsRefusedWithoutACustomer()
    {
        HandlerHostForm form = NewForm();
        this.StartCloser();
        // The form is never shown. abet and abes are then called directly, and abes is expected to
        // return -1.
        form.abet();
        string message;

        Assert.Equal(-1, form.abes(out message));
        Assert.False(form.Visible);
        form.Dispose();
    }

    [Fact]
    public void TheMainWindowsMenuOpensBothFormsAsItsChildren()
    {
        using (MainWindow window = new MainWindow())
        {
            window.Show();
            ToolStripMenuItem documents = (ToolStripMenuItem)window.MainMenuStrip.Items["documentsMenu"];
            // Menu items are keyed by form name and account type, so each key opens one document
            // type.
            documents.DropDownItems["PricingForm (" + AccountTypes.accz + ")"].PerformClick();
            documents.DropDownItems["HandlerHostForm (" + AccountTypes.acdh + ")"].PerformClick();

            // Children are listed in the order the clicks opened them.
            Assert.Equal(new[] { "PricingForm", "HandlerHostForm" }, Array.ConvertAll(window.MdiChildren, f => f.GetType().Name));
            // Started before closing, so any close box is answered inside its own loop.
            this.StartCloser();
            foreach (Form child in window.MdiChildren)
            {
                child.Close();
            }
        }
    }

    /// <summary>
    /// Fixed item code upserted by the list price test.
    /// </summary>
    private const string Item = "PT-ITEM-1";

    /// <summary>
    /// Fixed item code inserted only when absent by the two line tests.
    /// </summary>
    private const string StockedItem = "PT-STOCK-1";

}
