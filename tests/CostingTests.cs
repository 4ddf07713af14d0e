using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Npgsql;
using Xunit;

/// <summary>
/// The sale allocation document (AllocationForm) and the sale voucher (CostingForm), opened from the
/// main window's costing menu as the program opens them, and driven through their buttons. The
/// message boxes and dialogs they show are answered by the test (ModalAnswers), so none stays open.
/// Their given SQL is hidden (key texts), so what reaches the server fails there: the tests check
/// what the forms then do.
/// </summary>
public class CostingTests : IDisposable
{
    private readonly string user = "c" + Guid.NewGuid().ToString("N");
    private readonly string previousUser = AccessChecker.AccessLevel2;
    private readonly MainWindow window;

    public CostingTests()
    {
        Program.LoadSettings();
        // The user is an admin, so the menu items and rights checks pass. One test turns this off
        // to see a refusal.
        Sql("INSERT INTO users (name, password_hash, is_admin) VALUES (@p0, crypt('pw', gen_salt('bf')), true)", this.user);
        AccessChecker.AccessLevel2 = this.user;
        this.window = new MainWindow();
        this.window.WindowState = FormWindowState.Normal;
        this.window.Show();
    }

    public void Dispose()
    {
        // Each close is answered No, so no question left by a test stays open and blocks Dispose.
        foreach (Form child in this.window.MdiChildren)
        {
            using (new ModalAnswers(DialogResult.No))
            {
                child.Close();
            }
        }
        this.window.Dispose();
        AccessChecker.AccessLevel2 = this.previousUser;
        Sql("DELETE FROM users WHERE name = @p0", this.user);
    }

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
            return command.ExecuteScalar();
        }
    }

    /// <summary>Opens the form the costing menu item of that text opens, as a child of the main window.</summary>
    private T Open<T>(string itemText) where T : Form
    {
        ToolStripItem item = MenuItem(this.window.MainMenuStrip.Items, itemText);
        Assert.NotNull(item);
        item.PerformClick();
        // ActiveMdiChild can be null when the window was never activated. In that case the last of
        // MdiChildren is taken. The cast throws if the active child is another form type.
        return (T)this.window.ActiveMdiChild ?? (T)this.window.MdiChildren[this.window.MdiChildren.Length - 1];
    }

    /// <summary>
    /// Depth-first over the menu and its drop-downs. The first item whose Text matches exactly
    /// wins, and null means none matched.
    /// </summary>
    private static ToolStripItem MenuItem(ToolStripItemCollection items, string text)
    {
        foreach (ToolStripItem item in items)
        {
            if (item.Text == text)
            {
                return item;
            }
            ToolStripMenuItem menu = item as ToolStripMenuItem;
            ToolStripItem found = menu == null ? null : MenuItem(menu.DropDownItems, text);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    private static T Find<T>(Control parent, string name) where T : Control
    {
        Control[] found = parent.Controls.Find(name, true);
        // A name found twice or not at all fails the test instead of picking one control.
        Assert.Single(found);
        return (T)found[0];
    }

    /// <summary>Clicks the button of that caption, answering the windows it opens; what they showed.</summary>
    private static List<string> Press(Form form, string caption, params DialogResult[] answers)
    {
        using (ModalAnswers modal = new ModalAnswers(answers))
        {
            Button(form, caption).PerformClick();
            // Shown is read before Dispose stops the timer. The click returns only after every
            // window it opened was answered.
            return modal.Shown;
        }
    }

    /// <summary>
    /// A new document of the form: its Void asks first (No keeps it open) and Yes closes it for
    /// editing (View): New works again and Save does not.
    /// </summary>
    private static void AssertVoidAsksThenCloses(Form form)
    {
        Button(form, "New (F9)").PerformClick();
        // No must keep the document new, so New stays disabled.
        Press(form, "Void (F12)", DialogResult.No);
        Assert.False(Button(form, "New (F9)").Enabled);
        Press(form, "Void (F12)", DialogResult.Yes);
        Assert.True(Button(form, "New (F9)").Enabled);
        Assert.False(Button(form, "Save (F11)").Enabled);
    }

    /// <summary>DialogRunner's headless load and save of a document that is not stored: it stops at the empty customer.</summary>
    private static void AssertSilentSaveStopsAtTheCustomer(Action load, Func<int> save, string customerMessage)
    {
        List<string> shown;
        int result;
        using (ModalAnswers answers = new ModalAnswers(DialogResult.OK))
        {
            load();
            result = save();
            shown = answers.Shown;
        }
        // The save gives -1 and exactly one message, and that message must name the missing
        // customer.
        Assert.Equal(-1, result);
        Assert.Single(shown);
        Assert.Contains(customerMessage, shown[0]);
    }

    /// <summary>
    /// Only buttons placed directly in one of the form's top-level containers are searched. A
    /// button nested deeper throws as if absent.
    /// </summary>
    private static SimpleButton Button(Form form, string caption)
    {
        foreach (Control panel in form.Controls)
        {
            foreach (Control control in panel.Controls)
            {
                if (control is SimpleButton && control.Text == caption)
                {
                    return (SimpleButton)control;
                }
            }
        }
        throw new InvalidOperationException("No button " + caption);
    }

    // ---------------------------------------------------------------- AllocationForm

    [Fact]
    public void NewAllocationStartsBlankWithThePlaceholderNumber()
    {
        AllocationForm form = this.Open<AllocationForm>("AllocationForm (accv)");
        Assert.True(Button(form, "New (F9)").Enabled);
        Assert.False(Button(form, "Save (F11)").Enabled);

        Button(form, "New (F9)").PerformClick();

        Assert.Equal("-1292802568", Find<TextEdit>(form, "codeEdit").Text);
        Assert.Equal("-1292193941 - New", form.Text);
        Assert.True(Button(form, "Save (F11)").Enabled);
        Assert.False(Button(form, "New (F9)").Enabled);
    }

    [Fact]
    public void NewAllocationIsRefusedToAUserWithoutTheRight()
    {
        Sql("UPDATE users SET is_admin = false WHERE name = @p0", this.user);
        AllocationForm form = this.Open<AllocationForm>("AllocationForm (accv)");
        List<string> shown = Press(form, "New (F9)", DialogResult.OK);
        Assert.Contains(shown, text => text.Contains("-1292193941 (Add)"));
        Assert.True(Button(form, "New (F9)").Enabled);
    }

    [Fact]
    public void AnAllocationWithoutACustomerIsNotSaved()
    {
        AllocationForm form = this.Open<AllocationForm>("AllocationForm (accv)");
        Button(form, "New (F9)").PerformClick();
        List<string> shown = Press(form, "Save (F11)", DialogResult.OK);
        Assert.Single(shown);
        Assert.Contains("-1292202667", shown[0]);
        Assert.True(Button(form, "Save (F11)").Enabled);
    }

    /// <summary>A line as the item editor leaves it: item, unit, quantity, price, discount percent and amount.</summary>
    private static void AddLine(DataTable lines, string item, decimal quantity, decimal price, decimal discount, decimal tax)
    {
        DataRow line = lines.NewRow();
        line["-1292813052"] = "L-" + item;
        line["-1292789343"] = "-1292793909";
        line["-1292658103"] = string.Empty;
        line["-1292764032"] = item;
        line["-1292763996"] = "PCS";
        line["-1292803198"] = quantity;
        line["-1292764141"] = price;
        line["-1292874886"] = discount;
        // Amount is quantity × (price less discount percent of price), rounded to cents. For
        // example, 2 × (50 - 5) = 90.
        line["-1292790349"] = Math.Round(quantity * (price - discount / 100m * price), 2);
        line["-1292725084"] = tax;
        lines.Rows.Add(line);
    }

    [Fact]
    public void AllocationTotalsAddTheLinesLessTheDiscountWithTheTaxOfTheMode()
    {
        AllocationForm form = this.Open<AllocationForm>("AllocationForm (accv)");
        Button(form, "New (F9)").PerformClick();
        DataTable lines = (DataTable)Find<DevExpress.XtraGrid.GridControl>(form, "itemsGrid").DataSource;
        AddLine(lines, "A", 2m, 50m, 10m, 0m);
        AddLine(lines, "B", 1m, 20m, 0m, 0m);
        Find<TextEdit>(form, "discountEdit").EditValue = 10m;
        // The second tax mode takes the tax rate typed after it (the mode sets the customer's default first).
        Find<ComboBoxEdit>(form, "modeCombo").EditValue = "-1292730028";
        Find<TextEdit>(form, "amountEdit").EditValue = 10m;

        // Lines: A is 2 × (50 less 10%) = 90 and B is 1 × 20 = 20, so the subtotal is 110.
        Button(form, "Totals").PerformClick();

        Assert.Equal(110m, Find<TextEdit>(form, "subtotalEdit").EditValue);
        Assert.Equal(10m, Find<TextEdit>(form, "taxAmountEdit").EditValue);
        Assert.Equal(110m, Find<TextEdit>(form, "payableEdit").EditValue);
        Assert.Equal(110m, Find<TextEdit>(form, "changeEdit").EditValue);
    }

    [Fact]
    public void ChangingALinesQuantityRepricesItAndTheTotals()
    {
        AllocationForm form = this.Open<AllocationForm>("AllocationForm (accv)");
        Button(form, "New (F9)").PerformClick();
        DevExpress.XtraGrid.GridControl grid = Find<DevExpress.XtraGrid.GridControl>(form, "itemsGrid");
        AddLine((DataTable)grid.DataSource, "A", 1m, 40m, 25m, 0m);
        DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;

        // 3 × (40 less 25%) = 3 × 30 = 90, for both the line and the subtotal.
        view.SetRowCellValue(0, "-1292803198", 3m);

        Assert.Equal(90m, view.GetRowCellValue(0, "-1292790349"));
        Assert.Equal(90m, Find<TextEdit>(form, "subtotalEdit").EditValue);
    }

    [Fact]
    public void DeletingWithNoLineChosenAsksNothingAndKeepsTheLines()
    {
        AllocationForm form = this.Open<AllocationForm>("AllocationForm (accv)");
        Button(form, "New (F9)").PerformClick();
        DataTable lines = (DataTable)Find<DevExpress.XtraGrid.GridControl>(form, "itemsGrid").DataSource;
        AddLine(lines, "A", 1m, 40m, 0m, 0m);
        List<string> shown;
        using (ModalAnswers answers = new ModalAnswers(DialogResult.Yes))
        {
            // The focus is on the grid's new-item row, which is no line.
            Button(form, "Delete line").PerformClick();
            shown = answers.Shown;
        }
        Assert.Empty(shown);
        Assert.Single(lines.Rows);
    }

    [Fact]
    public void TheFirstTaxModeShowsTheLinesTaxColumn()
    {
        AllocationForm form = this.Open<AllocationForm>("AllocationForm (accv)");
        DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)Find<DevExpress.XtraGrid.GridControl>(form, "itemsGrid").MainView;
        Assert.False(view.Columns["-1292875567"].Visible);

        Find<ComboBoxEdit>(form, "modeCombo").EditValue = "-1292612818";

        Assert.True(view.Columns["-1292875567"].Visible);
        Assert.False(Find<TextEdit>(form, "amountEdit").Enabled);
    }

    [Fact]
    public void AnAllocationLineRefusedForHavingNoItemStillOpensTheSerialsOfTheItemTypedAfter()
    {
        // An item of the kind whose new lines take their serial numbers (the hidden key text -1292826780).
        Sql("INSERT INTO item (code, name, unit, price, item_type) VALUES ('SER-1', 'Serial item', 'PCS', 8, '-1292826780') "
            + "ON CONFLICT (code) DO UPDATE SET name = 'Serial item', unit = 'PCS', price = 8, item_type = '-1292826780'");
        AllocationForm form = this.Open<AllocationForm>("AllocationForm (accv)");
        Button(form, "New (F9)").PerformClick();
        DevExpress.XtraGrid.GridControl grid = Find<DevExpress.XtraGrid.GridControl>(form, "itemsGrid");
        // ProcessDataGridViewKey is non-public, so it is called by reflection to deliver Down as
        // the grid itself handles it.
        System.Reflection.MethodInfo key = typeof(DataGridView).GetMethod("ProcessDataGridViewKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        bool serials = false;
        using (ModalAnswers answers = new ModalAnswers(DialogResult.Cancel))
        {
            // |= keeps the flag once any answered window was a DetailForm2, whatever opens later.
            answers.Fill = dialog => serials |= dialog is DetailForm2;
            // The line is begun in its price cell and left without an item (Down keeps it): its check refuses it.
            ItemAndEntryFormsTests.Type(grid, "-1292764141", "5");
            key.Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
            // The item typed into it, and the line kept with Down: its serials dialog opens.
            ItemAndEntryFormsTests.Type(grid, "-1292764032", "SER-1");
            key.Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
            Application.DoEvents();
        }
        Assert.True(serials);
    }

    [Fact]
    public void VoidingANewAllocationAsksAndThenClosesItForEditing()
    {
        AssertVoidAsksThenCloses(this.Open<AllocationForm>("AllocationForm (accv)"));
    }

    [Fact]
    public void ATypedAddressReopensAClosedAllocationForEditing()
    {
        AllocationForm form = this.Open<AllocationForm>("AllocationForm (accv)");
        Button(form, "New (F9)").PerformClick();
        Press(form, "Void (F12)", DialogResult.Yes);
        Assert.False(Button(form, "Save (F11)").Enabled);
        using (ModalAnswers answers = new ModalAnswers(DialogResult.OK))
        {
            // The dialog's box is filled before the OK answer closes it.
            answers.Fill = dialog => Find<TextBox>(dialog, "valueEdit").Text = "Main Street 1";
            Button(form, "Address...").PerformClick();
        }
        Assert.True(Button(form, "Save (F11)").Enabled);
    }

    [Fact]
    public void AnEditedAllocationsSaveSaysWhenItsSavedLinesCannotBeRead()
    {
        AllocationForm form = this.Open<AllocationForm>("AllocationForm (accv)");
        Button(form, "New (F9)").PerformClick();
        // Voided (closed for editing) and then changed, so the next save is an edit of the stored document.
        Press(form, "Void (F12)", DialogResult.Yes);
        using (ModalAnswers answers = new ModalAnswers(DialogResult.OK))
        {
            answers.Fill = dialog => Find<TextBox>(dialog, "valueEdit").Text = "Main Street 1";
            Button(form, "Address...").PerformClick();
        }
        Find<LookUpEdit>(form, "customerLookup").EditValue = "C-1";
        AddLine((DataTable)Find<DevExpress.XtraGrid.GridControl>(form, "itemsGrid").DataSource, "A", 1m, 40m, 0m, 0m);

        List<string> shown = Press(form, "Save (F11)", DialogResult.OK);

        // The stored lines' read is a hidden string, which the server refuses: the save says it failed.
        Assert.Single(shown);
        Assert.Contains("-1292203743", shown[0]);
    }

    [Fact]
    public void DialogRunnersSilentSaveOfAnAllocationStopsAtItsChecks()
    {
        using (AllocationForm form = new AllocationForm("A-404", AccountTypes.accv))
        {
            string message;
            AssertSilentSaveStopsAtTheCustomer(form.zpu, () => form.zpt(out message), "-1292202667");
        }
    }

    [Fact]
    public void ClosingANewAllocationAsksWhetherToSaveAndCancelKeepsItOpen()
    {
        AllocationForm form = this.Open<AllocationForm>("AllocationForm (accv)");
        Button(form, "New (F9)").PerformClick();
        List<string> shown;
        using (ModalAnswers answers = new ModalAnswers(DialogResult.Cancel))
        {
            form.Close();
            shown = answers.Shown;
        }
        // The close must ask whether to save. Cancel leaves the form open and still a child of the
        // main window.
        Assert.Contains("-1292800074", shown[0]);
        Assert.False(form.IsDisposed);
        Assert.Contains(form, this.window.MdiChildren);
    }

    // ---------------------------------------------------------------- CostingForm

    [Fact]
    public void ANewVoucherTakesTheDefaultsAndThePlaceholderNumber()
    {
        CostingForm form = this.Open<CostingForm>("CostingForm (acdj)");
        Assert.True(Button(form, "New (F9)").Enabled);

        Button(form, "New (F9)").PerformClick();

        Assert.Equal("-1292803582", Find<TextEdit>(form, "codeEdit").Text);
        Assert.Equal(AppSettings.BaseCurrency, Find<ComboBoxEdit>(form, "typeCombo").EditValue);
        Assert.Equal(DateTime.Today, Find<DateEdit>(form, "orderDate").DateTime.Date);
        Assert.True(Button(form, "Save (F11)").Enabled);
        Assert.False(Button(form, "New (F9)").Enabled);
    }

    [Fact]
    public void AVoucherWithoutACustomerIsNotSaved()
    {
        CostingForm form = this.Open<CostingForm>("CostingForm (acdj)");
        Button(form, "New (F9)").PerformClick();
        List<string> shown = Press(form, "Save (F11)", DialogResult.OK);
        Assert.Single(shown);
        Assert.Contains("-1292023578", shown[0]);
    }

    [Fact]
    public void VoucherTotalsAddTheLinesLessTheDiscountWithTheTaxOfTheMode()
    {
        CostingForm form = this.Open<CostingForm>("CostingForm (acdj)");
        Button(form, "New (F9)").PerformClick();
        // The first tax mode keeps the lines' own taxes (set here after the mode, which reprices the lines).
        Find<ComboBoxEdit>(form, "actionCombo").EditValue = "-1292612818";
        DataTable lines = (DataTable)Find<DevExpress.XtraGrid.GridControl>(form, "gridControl").DataSource;
        AddLine(lines, "A", 4m, 25m, 0m, 3m);
        AddLine(lines, "B", 1m, 50m, 0m, 2m);
        Find<TextEdit>(form, "balanceEdit").EditValue = 20m;

        Button(form, "Rates...").PerformClick();

        // 4 × 25 + 1 × 50 = 150; the lines' taxes are 3 + 2 = 5; 150 less the 20 typed = 130.
        Assert.Equal(150m, Find<TextEdit>(form, "baseAmountEdit").EditValue);
        Assert.Equal(5m, Find<TextEdit>(form, "totalEdit").EditValue);
        Assert.Equal(130m, Find<TextEdit>(form, "costEdit").EditValue);
    }

    [Fact]
    public void PayingNothingIsRefusedAndAPaymentCancelledChangesNothing()
    {
        CostingForm form = this.Open<CostingForm>("CostingForm (acdj)");
        Button(form, "New (F9)").PerformClick();
        List<string> shown = Press(form, "Pay (End)", DialogResult.OK);
        Assert.Contains("-1292030839", shown[0]);

        AddLine((DataTable)Find<DevExpress.XtraGrid.GridControl>(form, "gridControl").DataSource, "A", 2m, 30m, 0m, 0m);
        Button(form, "Rates...").PerformClick();
        shown = Press(form, "Pay (End)", DialogResult.Cancel);
        Assert.Single(shown);
        // The payment window shows the 2 × 30 = 60 due, with two decimals.
        Assert.Contains("60.00", shown[0]);
        Assert.True(Button(form, "Pay (End)").Enabled);
    }

    [Fact]
    public void AHoldNeedsAPartner()
    {
        CostingForm form = this.Open<CostingForm>("CostingForm (acdj)");
        Button(form, "New (F9)").PerformClick();
        List<string> shown = Press(form, "Hold...", DialogResult.OK);
        Assert.Single(shown);
        Assert.Contains("-1292030448", shown[0]);
    }

    [Fact]
    public void AScannedCodeOfAnItemBecomesALine()
    {
        Sql("INSERT INTO item (code, name, unit, price) VALUES ('SCAN-1', 'Scanned item', 'PCS', 12.5) "
            + "ON CONFLICT (code) DO UPDATE SET name = 'Scanned item', unit = 'PCS', price = 12.5;"
            + "INSERT INTO stock_on_hand (item_code, location, quantity) VALUES ('SCAN-1', 'W-COST', 10) "
            + "ON CONFLICT (item_code, location) DO UPDATE SET quantity = 10");
        CostingForm form = this.Open<CostingForm>("CostingForm (acdj)");
        Button(form, "New (F9)").PerformClick();
        Find<ComboBoxEdit>(form, "categoryCombo").EditValue = "W-COST";
        TextEdit scan = Find<TextEdit>(form, "codeEdit2");
        DataTable lines = (DataTable)Find<DevExpress.XtraGrid.GridControl>(form, "gridControl").DataSource;
        List<string> shown;
        using (ModalAnswers answers = new ModalAnswers(DialogResult.OK))
        {
            scan.Text = "SCAN-1";
            // Enter in the scan box, as the scanner ends its code.
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(scan, new object[] { new KeyEventArgs(Keys.Return) });
            shown = answers.Shown;
        }
        // No window may open, and the scan box must be emptied for the next code.
        Assert.Equal(new string[0], shown);
        Assert.Single(lines.Rows);
        Assert.Equal("SCAN-1", lines.Rows[0]["-1292764032"]);
        Assert.Equal("Scanned item", lines.Rows[0]["-1292782629"]);
        Assert.Equal(string.Empty, scan.Text);
    }

    [Fact]
    public void AnItemTypedIntoANewLineRefusedForHavingNoneIsTaken()
    {
        Sql("INSERT INTO item (code, name, unit, price) VALUES ('LINE-1', 'Typed item', 'PCS', 8) "
            + "ON CONFLICT (code) DO UPDATE SET name = 'Typed item', unit = 'PCS', price = 8;"
            + "INSERT INTO stock_on_hand (item_code, location, quantity) VALUES ('LINE-1', 'W-COST', 10) "
            + "ON CONFLICT (item_code, location) DO UPDATE SET quantity = 10");
        CostingForm form = this.Open<CostingForm>("CostingForm (acdj)");
        Button(form, "New (F9)").PerformClick();
        Find<ComboBoxEdit>(form, "categoryCombo").EditValue = "W-COST";
        DevExpress.XtraGrid.GridControl grid = Find<DevExpress.XtraGrid.GridControl>(form, "gridControl");
        string refusal;
        using (new ModalAnswers(DialogResult.OK))
        {
            // The line is begun in its price cell and left without an item (Down keeps it): its check refuses it.
            ItemAndEntryFormsTests.Type(grid, "-1292764141", "5");
            typeof(DataGridView).GetMethod("ProcessDataGridViewKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
            ItemAndEntryFormsTests.Type(grid, "-1292764032", "LINE-1");
            // ErrorText is read inside the using block, while the refusal's windows are still
            // being answered. Empty means the item cleared the earlier refusal.
            refusal = grid.CurrentCell.ErrorText;
        }
        Assert.Equal(string.Empty, refusal);
        // The typed line is still the grid's new-item row, so it is read through NewItemRowHandle.
        Assert.Equal("Typed item", ((DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView).GetRowCellValue(DevExpress.XtraGrid.GridControl.NewItemRowHandle, "-1292782629"));
    }

    [Fact]
    public void VoidingANewVoucherAsksAndThenClosesItForEditing()
    {
        AssertVoidAsksThenCloses(this.Open<CostingForm>("CostingForm (acdk)"));
    }

    [Fact]
    public void AnInvoiceWithoutLinesIsNotSubmitted()
    {
        CostingForm form = this.Open<CostingForm>("CostingForm (acdl)");
        Button(form, "New (F9)").PerformClick();
        List<string> shown = Press(form, "Invoice (F5)", DialogResult.OK);
        Assert.Single(shown);
        Assert.Contains("-1292009740", shown[0]);
    }

    [Fact]
    public void DialogRunnersSilentSaveOfAVoucherStopsAtItsChecks()
    {
        using (CostingForm form = new CostingForm("V-404", AccountTypes.acdj))
        {
            string message;
            AssertSilentSaveStopsAtTheCustomer(form.cng, () => form.cnf(out message), "-1292023578");
        }
    }

    /// <summary>Answers every modal window the code opens while it is in use, recording what each showed.</summary>
    private sealed class ModalAnswers : IDisposable
    {
        /// <summary>
        /// A WinForms timer ticks on the UI thread through the message loop, so it also fires
        /// inside the loops of ShowDialog and message boxes.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 30 };
        private readonly Queue<DialogResult> answers;
        private readonly DialogResult last;
        /// <summary>
        /// A window still open at the next tick is neither recorded nor answered a second time.
        /// </summary>
        private readonly HashSet<Form> answered = new HashSet<Form>();

        public ModalAnswers(params DialogResult[] answers)
        {
            this.answers = new Queue<DialogResult>(answers);
            // Once the queue is empty, every further window gets the last answer. With no answers
            // given, Cancel is used.
            this.last = answers.Length == 0 ? DialogResult.Cancel : answers[answers.Length - 1];
            this.timer.Tick += this.Answer;
            this.timer.Start();
        }

        /// <summary>Fills a dialog before it is answered (typing into its boxes).</summary>
        public Action<Form> Fill { get; set; }

        /// <summary>The texts of the windows answered, one string a window (its caption and its controls' texts).</summary>
        public List<string> Shown { get; } = new List<string>();

        private void Answer(object sender, EventArgs e)
        {
            // A copy, since setting DialogResult closes the form and changes OpenForms. Cast()
            // without a type argument binds to the extension below.
            foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
            {
                // Only visible modal windows are answered. The main window and its MDI children
                // are left alone.
                if (!form.Modal || !form.Visible || this.answered.Contains(form))
                {
                    continue;
                }
                this.answered.Add(form);
                this.Shown.Add(Texts(form));
                if (this.Fill != null)
                {
                    // Fill runs before DialogResult is set, because setting it ends the dialog.
                    this.Fill(form);
                }
                form.DialogResult = this.answers.Count > 0 ? this.answers.Dequeue() : this.last;
            }
        }

        private static string Texts(Control control)
        {
            // Mono's message box draws its message instead of showing it in a control.
            System.Reflection.FieldInfo message = control.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            string text = control.Text + (message == null ? string.Empty : "|" + message.GetValue(control));
            foreach (Control child in control.Controls)
            {
                text += "|" + Texts(child);
            }
            return text;
        }

        public void Dispose()
        {
            // Stopped before disposal, so nothing is answered once the using block ends.
            this.timer.Stop();
            this.timer.Dispose();
        }
    }
}

/// <summary>
/// FormCollection is not generic, so this gives a typed sequence of its forms.
/// </summary>
internal static class FormCollectionExtensions
{
    public static IEnumerable<Form> Cast(this FormCollection forms)
    {
        foreach (Form form in forms)
        {
            yield return form;
        }
    }
}
