/*
 * Drives the document forms through their buttons against the live database and checks the
 * resulting edit mode, button states and the texts of the windows each click opens. xUnit builds
 * the class once per test: the constructor loads settings and signs in as admin, and Dispose
 * disposes any document form still open, deletes the rows whose codes start with docs1- and
 * restores the static branch and user. Tests change AccessChecker.AccessLevel2 and
 * AppSettings.BranchCode, which are static, so leaving those resets to Dispose is what keeps one
 * test from affecting the next. Every click that can open a modal window runs inside Modal.Answer,
 * whose timer answers and records those windows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

/// <summary>
/// The document forms of part 1 (DocumentEditForm, DocumentEditForm2, DocumentEditForm3,
/// DocumentListForm, DocumentEntryForm2, EntrySearchForm), driven through their buttons as the
/// program opens them, signed in as the seeded administrator. Every message box or dialog that a
/// job opens is answered by the test's own timer (Modal.Answer), so none stays open. The forms'
/// own SQL is hidden (key text) and fails at the server; where a job reaches it, the test checks
/// the code's error path.
/// </summary>
public class Docs1Tests : IDisposable
{
    /// <summary>
    /// Taken at construction, before WorkInWarehouse can change it, so Dispose can put back the
    /// branch the settings had.
    /// </summary>
    readonly string branch = AppSettings.BranchCode;

    /// <summary>
    /// Runs before every test, because xUnit creates a new instance of this class for each one.
    /// </summary>
    public Docs1Tests()
    {
        Program.LoadSettings();
        AccessChecker.AccessLevel2 = "admin";
    }

    /// <summary>
    /// xUnit calls this after each test, also after a failed assertion, so the cleanup still
    /// happens when a test fails.
    /// </summary>
    public void Dispose()
    {
        // ToList takes a snapshot first, because disposing a form removes it from
        // Application.OpenForms while the loop runs.
        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.StartsWith("Document") || f.GetType().Name == "EntrySearchForm").ToList())
        {
            form.Dispose();
        }
        Sql("DELETE FROM warehouse WHERE code = @p0", Warehouse);
        // Every open_item row a test inserts uses a docs1- code, so this one LIKE pattern removes
        // them all.
        Sql("DELETE FROM open_item WHERE item_code LIKE 'docs1-%'");
        Sql("DELETE FROM item WHERE code = @p0", Item);
        // Restores what WorkInWarehouse and the access tests changed, so the next instance starts
        // as the program would.
        AppSettings.BranchCode = this.branch;
        AccessChecker.AccessLevel2 = "admin";
    }

    const string Warehouse = "docs1-W1";
    const string Item = "docs1-I1";

    /// <summary>Runs a statement of the test's own on the program's database.</summary>
    static int Sql(string text, params object[] values)
    {
        // The command runs on the connection that Use passes to the lambda, and the number of rows
        // affected is handed back.
        return AppContext.Connection.Use(db =>
        {
            using (var command = new Npgsql.NpgsqlCommand(text, db))
            {
                // Values bind by position as p0, p1 and so on; for example, Sql("... @p0",
                // Warehouse) binds Warehouse to @p0, and one value can serve several @p0 uses in
                // the same text.
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("p" + i, values[i]);
                }
                return command.ExecuteNonQuery();
            }
        });
    }

    /// <summary>The session's branch is an open warehouse, which the stock forms take as the document's own.</summary>
    static void WorkInWarehouse()
    {
        // ON CONFLICT DO NOTHING lets several tests, or a row left by a run that was cut short,
        // insert the same warehouse without an error.
        Sql("INSERT INTO warehouse (code, name) VALUES (@p0, 'Docs1') ON CONFLICT (code) DO NOTHING", Warehouse);
        AppSettings.BranchCode = Warehouse;
    }

    static bool IsOpen<T>() where T : Form
    {
        // Only visible instances count, so a form that was created but refused, or already closed,
        // does not pass.
        return Application.OpenForms.OfType<T>().Any(f => f.Visible);
    }

    /// <summary>An open warehouse the document is posted to, picked as the user would.</summary>
    static void PickWarehouse(ComboBoxEdit combo, Action refill)
    {
        // The row has to exist before refill runs, or the refilled combo would not list it and the
        // EditValue below would match nothing.
        Sql("INSERT INTO warehouse (code, name) VALUES (@p0, 'Docs1') ON CONFLICT (code) DO NOTHING", Warehouse);
        refill();
        combo.EditValue = Warehouse;
    }

    T Open<T>(T form) where T : Form
    {
        // Show is not modal, so the timer leaves the form itself alone and answers only the
        // message boxes or dialogs the form opens while loading.
        Modal.Answer(() => form.Show());
        return form;
    }

    /// <summary>
    /// DialogRunner's way: reload a document that cannot be read, then save it unattended; the save
    /// stops at the empty number with -1 and the code still shows its message.
    /// </summary>
    static void UnattendedSaveStopsAtTheEmptyNumber(Action reload, Func<int> save)
    {
        // Starts at 0, so the -1 asserted below can only come from save.
        int result = 0;
        // Reload and save run in one Answer, so every window either of them opens is collected.
        // Exactly one message is expected, which means the reload shows none.
        List<string> shown = Modal.Answer(() =>
        {
            reload();
            result = save();
        });
        Assert.Equal(-1, result);
        Assert.Equal(new[] { "-1292802673" }, shown);
    }

    /// <summary>
    /// A quantity typed into the new line of the grid and Down pressed (the line is refused for its
    /// empty item code and stays new), then an item of the test's own typed into its code: the
    /// name the line then shows.
    /// </summary>
    static object KeepWithoutItemThenType(Form form, DevExpress.XtraGrid.Views.Grid.GridView view)
    {
        // Code and name are both Item, so the name the line shows after the lookup can be compared
        // with the code the test typed.
        Sql("INSERT INTO item (code, name, unit, price) VALUES (@p0, @p0, 'PCS', 1)", Item);
        // The quantity and Down run in their own Answer, so the refusal message is answered before
        // the item code is typed.
        Modal.Answer(() =>
        {
            ItemAndEntryFormsTests.Type(view.GridControl, StringResolver.Get(-1292803198), "2");
            LineGridKeysTests.Press(form, Keys.Down);
        });
        Modal.Answer(() => ItemAndEntryFormsTests.Type(view.GridControl, StringResolver.Get(-1292764032), Item));
        // The column is named through StringResolver, just as the typing steps above name theirs.
        return view.GetRowCellValue(view.FocusedRowHandle, StringResolver.Get(-1292782629));
    }

    static T Field<T>(object owner, string name)
    {
        // Reads public and non-public instance fields. A wrong name makes GetField return null and
        // this line throw NullReferenceException; a wrong T throws InvalidCastException.
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    // ---------------------------------------------------------------- DocumentEditForm

    [Fact]
    public void DocumentEditFormOpensANewPaymentReadyToSaveOrDrop()
    {
        DocumentEditForm form = Open(new DocumentEditForm(AccountTypes.Payment));
        // A new payment opens with accept off while cancel and refresh are on, and the status
        // label names the admin signed in by the constructor.
        Assert.Equal(DataHelper.EditMode.NewState, Field<DataHelper.EditMode>(form, "editMode"));
        Assert.False(Field<SimpleButton>(form, "acceptButton").Enabled);
        Assert.True(Field<SimpleButton>(form, "cancelButton").Enabled);
        Assert.True(Field<SimpleButton>(form, "refreshButton").Enabled);
        Assert.Contains("admin", Field<LabelControl>(form, "statusLabel").Text);
    }

    [Fact]
    public void DocumentEditFormRefusesToSaveWithoutACategory()
    {
        DocumentEditForm form = Open(new DocumentEditForm(AccountTypes.Payment));
        // With no category chosen, the click shows exactly one message and nothing else.
        List<string> shown = Modal.Answer(() => Field<SimpleButton>(form, "cancelButton").PerformClick());
        Assert.Equal(new[] { "-1292026745" }, shown);
    }

    [Fact]
    public void DocumentEditFormAsksForACategoryBeforeSearching()
    {
        DocumentEditForm form = Open(new DocumentEditForm(AccountTypes.Payment));
        List<string> shown = Modal.Answer(() => Field<SimpleButton>(form, "browseButton").PerformClick());
        Assert.Equal(new[] { "-1292030448" }, shown);
    }

    [Fact]
    public void DocumentEditFormDropsAnUnsavedDocumentAndOffersANewOne()
    {
        DocumentEditForm form = Open(new DocumentEditForm(AccountTypes.Payment));
        ComboBoxEdit warehouse = Field<ComboBoxEdit>(form, "categoryEdit");
        // The combo is refilled in NewState; the locked result is not needed here.
        PickWarehouse(warehouse, () => Field<ComboBinder>(form, "comboBinder").FillWarehouses(warehouse, DataHelper.EditMode.NewState, out bool locked));
        // The refresh click asks once and is answered Yes, which moves the form from NewState to
        // SuccessState and turns accept on.
        List<string> shown = Modal.Answer(() => Field<SimpleButton>(form, "refreshButton").PerformClick(), DialogResult.Yes);
        Assert.Equal(new[] { "-1292190026" }, shown);
        Assert.Equal(DataHelper.EditMode.SuccessState, Field<DataHelper.EditMode>(form, "editMode"));
        Assert.True(Field<SimpleButton>(form, "acceptButton").Enabled);
        // Accept in SuccessState starts a new document again, which the NewState assertion below
        // checks.
        Modal.Answer(() => Field<SimpleButton>(form, "acceptButton").PerformClick());
        Assert.Equal(DataHelper.EditMode.NewState, Field<DataHelper.EditMode>(form, "editMode"));
    }

    [Fact]
    public void DocumentEditFormSearchesTheFreeOpenItemsOfItsCategory()
    {
        DocumentEditForm form = Open(new DocumentEditForm(AccountTypes.Payment));
        // Two open items of one type; marking the first as taken leaves only docs1-INV2 free, so a
        // search that lists only free items shows one row.
        Sql("INSERT INTO open_item (item_code, item_type) VALUES ('docs1-INV1', 'docs1-T'), ('docs1-INV2', 'docs1-T')");
        Sql("UPDATE open_item SET taken_by = 'docs1-PAY' WHERE item_code = 'docs1-INV1'");
        LookUpEdit category = Field<LookUpEdit>(form, "categoryLookup");
        DataTable categories = new DataTable();
        categories.Columns.Add("code");
        categories.Rows.Add("docs1-T");
        // The lookup gets a one-row source, so setting EditValue to docs1-T matches a row rather
        // than being left unresolved.
        category.Properties.DataSource = categories;
        category.Properties.ValueMember = category.Properties.DisplayMember = "code";
        category.EditValue = "docs1-T";
        DataTable listed = null;
        // The search dialog is no message box, so Answer hands it to this callback: it keeps the
        // grid's rows and confirms with OK before Answer would close it.
        Action<Form> pick = dialog =>
        {
            listed = (DataTable)Field<DevExpress.XtraGrid.GridControl>(dialog, "gridControl").DataSource;
            Field<SimpleButton>(dialog, "okButton").PerformClick();
        };
        // Answer records a window that is no message box by its type name, so the single entry
        // shows that only the search dialog opened.
        Assert.Equal(new[] { "SearchDialog" }, Modal.Answer(() => Field<SimpleButton>(form, "browseButton").PerformClick(), pick));
        Assert.Equal(new[] { "docs1-INV2" }, listed.Rows.Cast<DataRow>().Select(r => (string)r["item_code"]));
        // Confirming the dialog copies the chosen row's code into the form.
        Assert.Equal("docs1-INV2", Field<TextEdit>(form, "codeEdit").EditValue);
    }

    // ---------------------------------------------------------------- DocumentEditForm2

    [Fact]
    public void DocumentEditForm2OpensANewReceiptAndRefusesToSaveItWithoutAnAccount()
    {
        DocumentEditForm2 form = Open(new DocumentEditForm2(AccountTypes.CashReceipt));
        // A new receipt opens in New with save off. The click on clearButton without an account
        // shows exactly one message.
        Assert.Equal(DataHelper.EditMode.New, Field<DataHelper.EditMode>(form, "editMode"));
        Assert.False(Field<SimpleButton>(form, "saveButton").Enabled);
        Assert.Equal(new[] { "-1292026745" }, Modal.Answer(() => Field<SimpleButton>(form, "clearButton").PerformClick()));
    }

    [Fact]
    public void DocumentEditForm2DropsTheNewReceiptAndStartsAnother()
    {
        DocumentEditForm2 form = Open(new DocumentEditForm2(AccountTypes.CashReceipt));
        // Answering Yes moves the form from New to View; the saveButton click that follows starts
        // a new receipt again.
        Assert.Equal(new[] { "-1292779760" }, Modal.Answer(() => Field<SimpleButton>(form, "refreshButton").PerformClick(), DialogResult.Yes));
        Assert.Equal(DataHelper.EditMode.View, Field<DataHelper.EditMode>(form, "editMode"));
        Modal.Answer(() => Field<SimpleButton>(form, "saveButton").PerformClick());
        Assert.Equal(DataHelper.EditMode.New, Field<DataHelper.EditMode>(form, "editMode"));
    }

    /// <summary>
    /// A saved receipt opened by its number and saved under a new number, with an account, a
    /// currency and a line: the messages the save shows.
    /// </summary>
    List<string> SaveReceiptUnderANewNumber(string number)
    {
        // Opens an existing receipt by number and fills it just enough to pass the account,
        // currency and line checks, then changes the document code so the save is under a new
        // number.
        DocumentEditForm2 form = Open(new DocumentEditForm2(number, AccountTypes.CashReceipt));
        LookUpEdit account = Field<LookUpEdit>(form, "accountLookup");
        DataTable accounts = new DataTable();
        accounts.Columns.Add("code");
        accounts.Columns.Add("name");
        accounts.Rows.Add("docs1-A", "Docs1");
        account.Properties.DataSource = accounts;
        account.Properties.ValueMember = "code";
        account.Properties.DisplayMember = "name";
        account.EditValue = "docs1-A";
        Field<ComboBoxEdit>(form, "statusComboBox").EditValue = "IDR";
        DataTable lines = (DataTable)Field<DevExpress.XtraGrid.GridControl>(form, "gridControl").DataSource;
        // An empty row is enough to give the receipt one line.
        lines.Rows.Add(lines.NewRow());
        Field<TextEdit>(form, "documentCodeEdit").EditValue = number + "-2";
        return Modal.Answer(() => Field<SimpleButton>(form, "clearButton").PerformClick());
    }

    [Fact]
    public void DocumentEditForm2RefusesToSaveASettledReceiptUnderANewNumber()
    {
        // A nonzero settled_amount marks docs1-R1 as settled, which gives a message different from
        // the unreadable-lines case that follows.
        Sql("INSERT INTO open_item (item_code, item_type, settled_amount) VALUES ('docs1-R1', 'docs1-T', 5)");
        Assert.Equal(new[] { "-1292017101" }, SaveReceiptUnderANewNumber("docs1-R1"));
    }

    [Fact]
    public void DocumentEditForm2SaysWhenItsSavedLinesCannotBeRead()
    {
        // The stored lines' read is a hidden string, which the server refuses.
        Assert.Equal(new[] { "-1292803278" }, SaveReceiptUnderANewNumber("docs1-R2"));
    }

    // ---------------------------------------------------------------- DocumentEditForm3

    [Fact]
    public void DocumentEditForm3RefusesToSaveWithoutAnAccount()
    {
        DocumentEditForm3 form = Open(new DocumentEditForm3());
        // With no account chosen, the click shows exactly one message.
        Assert.Equal(new[] { "-1292000108" }, Modal.Answer(() => Field<SimpleButton>(form, "_SBsimpan").PerformClick()));
    }

    [Fact]
    public void DocumentEditForm3ClosingANewDocumentWithNoDropsIt()
    {
        // The form takes the session's branch as its warehouse, which the first assertion checks.
        WorkInWarehouse();
        DocumentEditForm3 form = Open(new DocumentEditForm3());
        Assert.Equal(Warehouse, Field<ComboBoxEdit>(form, "_cbGCType").EditValue);
        // Closing a new document asks once; No drops it, and the form ends disposed.
        Assert.Equal(new[] { "-1292800074" }, Modal.Answer(() => form.Close(), DialogResult.No));
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void DocumentEditForm3sLineKeptWithoutAnItemStaysNewAndTakesTheItemTypedAfter()
    {
        WorkInWarehouse();
        DocumentEditForm3 form = Open(new DocumentEditForm3());
        // The value returned is the name the line shows, which equals Item because the item row
        // stores its code as its name.
        Assert.Equal(Item, KeepWithoutItemThenType(form, Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "_gridView1")));
    }

    [Fact]
    public void DocumentEditForm3UnattendedResaveSaysWhyItFails()
    {
        // No stored document has the number docs1-NONE, so the reload leaves the number empty,
        // which the save then refuses.
        DocumentEditForm3 form = new DocumentEditForm3("docs1-NONE", AccountTypes.Usage);
        UnattendedSaveStopsAtTheEmptyNumber(form.autoSave, () => form._Edit(out string message));
    }

    // ---------------------------------------------------------------- DocumentEntryForm2

    [Fact]
    public void DocumentEntryForm2RefusesToSaveWithoutAnAccount()
    {
        DocumentEntryForm2 form = Open(new DocumentEntryForm2());
        Assert.Equal(new[] { "-1292000108" }, Modal.Answer(() => Field<SimpleButton>(form, "saveButton").PerformClick()));
    }

    [Fact]
    public void DocumentEntryForm2DropsTheNewDocumentWhenDeleted()
    {
        // The warehouse row must exist before the form opens, because the form takes the branch as
        // its warehouse.
        WorkInWarehouse();
        DocumentEntryForm2 form = Open(new DocumentEntryForm2());
        // After the delete is confirmed, closing asks nothing and disposes the form, because the
        // new document was already dropped.
        Assert.Equal(new[] { "-1292190026" }, Modal.Answer(() => Field<SimpleButton>(form, "deleteButton").PerformClick(), DialogResult.Yes));
        Assert.Empty(Modal.Answer(() => form.Close()));
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void DocumentEntryForm2SilentSaveSaysWhyItFails()
    {
        // As for DocumentEditForm3, docs1-NONE matches no document, so the silent save stops at
        // the empty number.
        DocumentEntryForm2 form = new DocumentEntryForm2("docs1-NONE", "admin");
        UnattendedSaveStopsAtTheEmptyNumber(form.ReloadForced, () => form.SaveSilently(out string message));
    }

    // ---------------------------------------------------------------- DocumentListForm

    [Fact]
    public void DocumentListFormShowsNoRowsWhenItsQueryFails()
    {
        DocumentListForm list = Open(new DocumentListForm(ViewModes.ahdz));
        // A failed query leaves the grid with no data source rather than an empty table.
        Assert.Null(Field<DevExpress.XtraGrid.GridControl>(list, "gridDocuments").DataSource);
    }

    [Fact]
    public void DocumentListFormOpensANewDocumentOnlyForAUserWithTheRight()
    {
        DocumentListForm list = Open(new DocumentListForm(ViewModes.ahea));
        // The check reads the static user, so switching it after opening is enough; the message
        // names that user, the right key and the action refused.
        AccessChecker.AccessLevel2 = "docs1-nobody";
        Assert.Equal(new[] { "docs1-nobody: -1291985372 (Add)" }, Modal.Answer(() => Field<SimpleButton>(list, "btnNew").PerformClick()));
        Assert.False(IsOpen<DocumentEntryForm2>());
        AccessChecker.AccessLevel2 = "admin";
        // After the user is set back to admin, the same button opens the entry form, which proves
        // the refusal came from the right alone.
        Modal.Answer(() => Field<SimpleButton>(list, "btnNew").PerformClick());
        Assert.True(IsOpen<DocumentEntryForm2>());
    }

    [Fact]
    public void DocumentListFormAsksForARowToEditOrDelete()
    {
        DocumentListForm list = Open(new DocumentListForm(ViewModes.ahdz));
        // With no row selected, edit and delete each show their own message and nothing more.
        Assert.Equal(new[] { "-1292807696" }, Modal.Answer(() => Field<SimpleButton>(list, "btnEdit").PerformClick()));
        Assert.Equal(new[] { "-1292632852" }, Modal.Answer(() => Field<SimpleButton>(list, "btnDelete").PerformClick()));
    }

    [Fact]
    public void DocumentListFormDeletesOnlyWithTheDeleteRightOfItsMode()
    {
        DocumentListForm list = Open(new DocumentListForm(ViewModes.ahdz));
        AccessChecker.AccessLevel2 = "docs1-nobody";
        // The delete right is checked before any row is needed, so one message is shown even
        // though no row is selected.
        Assert.Equal(new[] { "docs1-nobody: -1291988250 (Delete)" }, Modal.Answer(() => Field<SimpleButton>(list, "btnDelete").PerformClick()));
    }

    [Fact]
    public void DocumentListFormsPickerRunsNoHiddenNewEditOrDeleteFromItsKeys()
    {
        DocumentListForm list = new DocumentListForm(ViewModes.ahdz);
        // An empty list means none of the three keys opened any modal window while the list ran as
        // a picker.
        Assert.Empty(RecordsTests.PressInPicker(list, () => list.ShowAsPicker(), "gridDocuments", Keys.F9, Keys.F11, Keys.F12));
        Assert.False(IsOpen<DocumentEntryForm2>());
    }

    /// <summary>
    /// The list in <paramref name="mode"/> with one document of <paramref name="type"/> in its grid,
    /// deleted and confirmed: the title and the detail of the failure message the delete shows.
    /// </summary>
    List<string> DeleteOneDocument(string mode, string type)
    {
        // Puts one hand-built row into the grid, so delete has a selected document without any
        // query being needed.
        DocumentListForm list = Open(new DocumentListForm(mode));
        DataTable rows = new DataTable();
        rows.Columns.Add(StringResolver.sen(-1292817311));
        rows.Columns.Add(StringResolver.sen(-1292806155));
        rows.Columns.Add(StringResolver.sen(-1292490902));
        rows.Columns.Add(StringResolver.sen(-1292426256));
        rows.Rows.Add("docs1-D1", type, "docs1-P", "docs1-P");
        Field<DevExpress.XtraGrid.GridControl>(list, "gridDocuments").DataSource = rows;
        Field<DevExpress.XtraGrid.Views.Grid.GridView>(list, "gridViewDocuments").SelectRow(0);
        List<string> failure = new List<string>();
        // Only windows without a msgbox_text field reach this callback. The Yes answers the
        // confirmation box, and Answer then closes each MessageForm with Cancel.
        Modal.Answer(() => Field<SimpleButton>(list, "btnDelete").PerformClick(), form =>
        {
            if (form is MessageForm)
            {
                failure.Add(form.Text);
                failure.Add(form.Controls.Find("messageBox", true)[0].Text);
            }
        }, DialogResult.Yes);
        return failure;
    }

    [Fact]
    public void DocumentListFormsDeleteStopsBeforeItsBatchWhenItsReversalRowsCannotBeRead()
    {
        // The reversal rows' reads are hidden strings, which the server refuses: the delete says it
        // failed with no server error, as its batch is never sent.
        string failed = string.Format(StringResolver.sen(-1292325627), "docs1-D1");
        // Two pairs of mode and account type take the same path: the title is the formatted
        // failure for docs1-D1, and the detail is empty.
        Assert.Equal(new[] { failed, string.Empty }, DeleteOneDocument(ViewModes.ahea, AccountTypes.acdq));
        Assert.Equal(new[] { failed, string.Empty }, DeleteOneDocument(ViewModes.ahdz, AccountTypes.acdo));
    }

    // ---------------------------------------------------------------- EntrySearchForm

    [Fact]
    public void EntrySearchFormAddOpensANewPayment()
    {
        EntrySearchForm search = Open(new EntrySearchForm(ViewModes.Ledger));
        // In Ledger mode the grid also starts with no data source, as its query fails.
        Assert.Null(Field<DevExpress.XtraGrid.GridControl>(search, "gridControl").DataSource);
        Modal.Answer(() => Field<SimpleButton>(search, "addButton").PerformClick());
        // Single also asserts that the click opened exactly one DocumentEditForm.
        DocumentEditForm opened = Application.OpenForms.OfType<DocumentEditForm>().Single();
        Assert.Equal(AccountTypes.Payment, Field<string>(opened, "accountType"));
    }

    [Fact]
    public void EntrySearchFormsAddIsRefusedToAUserWhoMayOnlyView()
    {
        const string viewer = "docs1-viewer";
        // Both statements share @p0. The second gives the new user only a View level on the right
        // key that the Add check later names.
        Sql("INSERT INTO users (name, password_hash) VALUES (@p0, 'x');"
            + "INSERT INTO user_rights (user_id, right_key, access_level) SELECT id, '-1292202524', 'View' FROM users WHERE name = @p0", viewer);
        // The finally removes the user row even when an assertion fails, since Dispose does not
        // delete users.
        try
        {
            EntrySearchForm search = Open(new EntrySearchForm(ViewModes.Ledger));
            AccessChecker.AccessLevel2 = viewer;
            Assert.Equal(new[] { viewer + ": -1292202524 (Add)" }, Modal.Answer(() => Field<SimpleButton>(search, "addButton").PerformClick()));
            Assert.False(IsOpen<DocumentEditForm>());
        }
        finally
        {
            Sql("DELETE FROM users WHERE name = @p0", viewer);
        }
    }

    [Fact]
    public void EntrySearchFormAsksForARowToEditOrDelete()
    {
        EntrySearchForm search = Open(new EntrySearchForm(ViewModes.Detail));
        // In Detail mode too, edit and delete each ask for a row with their own message.
        Assert.Equal(new[] { "-1292807696" }, Modal.Answer(() => Field<SimpleButton>(search, "editButton").PerformClick()));
        Assert.Equal(new[] { "-1292632852" }, Modal.Answer(() => Field<SimpleButton>(search, "deleteButton").PerformClick()));
    }
}

/// <summary>Answers the modal windows a job opens, from a timer on the test's own thread.</summary>
static class Modal
{
    /// <summary>
    /// Runs the job; each message box it shows meanwhile is answered with the next of the answers
    /// (Cancel when they run out) and its text is handed back; any other modal window is closed and
    /// its type name handed back.
    /// </summary>
    public static List<string> Answer(Action job, params DialogResult[] answers)
    {
        // No callback: windows that are not message boxes are closed with Cancel.
        return Answer(job, null, answers);
    }

    /// <summary>The same, with <paramref name="dialog"/> answering a modal window that is no message box.</summary>
    public static List<string> Answer(Action job, Action<Form> dialog, params DialogResult[] answers)
    {
        List<string> shown = new List<string>();
        Queue<DialogResult> next = new Queue<DialogResult>(answers);
        // A Windows Forms timer ticks through the message loop that a modal window runs itself, so
        // it fires on the test thread while the job is blocked inside ShowDialog.
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            // Snapshots the visible modal windows, because closing them changes
            // Application.OpenForms; the form that Open shows is not modal and is never touched.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                // A msgbox_text field is what marks a window as a message box; its text is
                // recorded, and any other window is recorded by its type name.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                shown.Add(text != null ? (string)text.GetValue(form) : form.GetType().Name);
                if (text == null && dialog != null)
                {
                    dialog(form);
                }
                // A callback that already closed or hid the window is skipped here.
                if (form.Visible)
                {
                    // Answers are used up only by message boxes, in order: with answers {Yes} and
                    // two boxes, the first gets Yes and the second Cancel. Other windows always
                    // get Cancel.
                    form.DialogResult = text != null && next.Count > 0 ? next.Dequeue() : DialogResult.Cancel;
                    form.Close();
                }
            }
        };
        timer.Start();
        try
        {
            job();
        }
        finally
        {
            // Stopped in finally, so a job that throws does not leave the timer closing windows in
            // later tests.
            timer.Stop();
            timer.Dispose();
        }
        return shown;
    }
}
