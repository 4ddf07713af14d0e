/*
 * Builds record forms and lists the way the records menu or their parent form does, fills their
 * edit boxes through ItemsTests.Field, and runs their private click handlers by reflection through
 * Click. Every step that can open a window goes through Modals.Run, which returns the texts those
 * windows showed, so most assertions compare lists of messages; the overload with a callback lets
 * a test work inside a dialog before it is dismissed. New rows carry a code made of a letter and
 * the shared Run value, so Dispose and the tests themselves can delete exactly what they added.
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
/// The record and small forms, made as the records menu makes them (or as the form that opens
/// them does) and run through their own handlers on values the test types; every modal window a
/// job opens is answered by <see cref="Modals"/>.
/// </summary>
public class RecordsTests : IDisposable
{
    /// <summary>
    /// Taken from DataLayerTests so the codes built here, such as "P" + Run, match the ones Dispose
    /// removes.
    /// </summary>
    private static readonly string Run = DataLayerTests.Run;

    public RecordsTests()
    {
        // xUnit makes a fresh instance per test, so settings are loaded and the admin user is set
        // before every form or DataAccess the test creates.
        Program.LoadSettings();
        AppContext.UserId = "admin";
    }

    public void Dispose()
    {
        // Runs after every test, whether it passed or not, and whether or not it added a master or
        // partner type; the rows are removed by their code column.
        DataLayerTests.Remove("listmodal", "kmodal", "M" + Run);
        DataLayerTests.Remove("pos_partner_type", "partner_type", "P" + Run);
    }

    [Fact]
    public void TheRecordsMenuOpensThePartnerTypeListAsAChildOfTheMainWindow()
    {
        using (MainWindow window = new MainWindow())
        {
            ToolStripMenuItem records = (ToolStripMenuItem)window.MainMenuStrip.Items["recordsMenu"];
            window.Show();
            // The click is wrapped so any window the list raises while loading is answered; Single
            // then fails if the click opened no MDI child or more than one.
            Modals.Run(() => records.DropDownItems["RecordPickerForm2"].PerformClick());
            Form list = Assert.IsType<RecordPickerForm2>(window.MdiChildren.Single());
            list.Close();
        }
    }

    [Fact]
    public void RecordEditFormRefusesAnEmptyCodeAndShowsTheServersRefusalOfASave()
    {
        RecordEditForm form = new RecordEditForm();
        Modals.Run(() => form.Show());
        // With both boxes empty exactly one message appears, so the code check stops the save
        // before any other check runs.
        Assert.Equal(new[] { StringResolver.Get(-1292780973) }, Modals.Run(() => Click(form, "SaveButton")));
        ItemsTests.Field<TextEdit>(form, "codeEdit").Text = "R" + Run;
        ItemsTests.Field<TextEdit>(form, "nameEdit").Text = "record";
        // The table's name is a string-table key, so the server refuses the insert and the
        // form's error dialog names the code.
        Assert.Equal(new[] { string.Format(StringResolver.Get(-1292780612), "R" + Run) }, Modals.Run(() => Click(form, "SaveButton")));
        form.Close();
    }

    [Fact]
    public void DesignerFormFromThePartnerTypeListAddsAPartnerType()
    {
        DesignerForm form = new DesignerForm();
        Modals.Run(() => form.Show());
        ItemsTests.Field<TextEdit>(form, "txtCode").Text = "P" + Run;
        // A code with no description gives this one message and nothing is saved.
        Assert.Equal(new[] { "Please input description" }, Modals.Run(() => Click(form, "btnSave")));
        ItemsTests.Field<TextEdit>(form, "txtName").Text = "wholesale";
        // The message from this save is not checked; the row read back from the database shows the
        // save happened.
        Modals.Run(() => Click(form, "btnSave"));
        DataTable rows = new DataAccess(AppContext.CurrentUser).GetRows("pos_partner_type", "partner_type", "P" + Run);
        // Rows[0] throws if the save wrote no row with this code.
        Assert.Equal("wholesale", rows.Rows[0]["description"]);
        // The dialog stays open and empty for the next partner type.
        Assert.Equal(string.Empty, ItemsTests.Field<TextEdit>(form, "txtCode").Text);
        form.Close();
    }

    [Fact]
    public void ThePartnerTypeListsEditWithNoRowSaysSo()
    {
        RecordPickerForm2 list = new RecordPickerForm2();
        Modals.Run(() => list.Show());
        // No grid row is selected, so the modify handler shows one message instead of opening an
        // editor.
        Assert.Equal(new[] { StringResolver.sen(-1292807696) }, Modals.Run(() => Click(list, "btn_CustomerModify")));
        list.Close();
    }

    [Fact]
    public void TheCodeListsSearchButtonSearchesAndKeepsTheTypedText()
    {
        RecordPickerForm3 list = new RecordPickerForm3();
        Modals.Run(() => list.Show());
        TextEdit search = ItemsTests.Field<TextEdit>(list, "txtSearch");
        search.Text = "abc";
        // The fields' names are crossed: btnClear, at the left, is the search button.
        Modals.Run(() => ItemsTests.Field<SimpleButton>(list, "btnClear").PerformClick());
        Assert.Equal("abc", search.Text);
        // The button named btnSearch empties the search box.
        Modals.Run(() => ItemsTests.Field<SimpleButton>(list, "btnSearch").PerformClick());
        Assert.Equal(string.Empty, search.Text);
        list.Close();
    }

    [Fact]
    public void TheCodeListsF11AndF12RunNoHiddenEditOrDeleteInDoctorModeOrAsAPicker()
    {
        // Each key gets a fresh list, so F11 cannot leave state behind for F12; an empty list
        // means no window of any kind appeared.
        Assert.Empty(EntryTests.PressInMode(new RecordPickerForm3(), AppSettings.AccessMode.Doctor, Keys.F11));
        Assert.Empty(EntryTests.PressInMode(new RecordPickerForm3(), AppSettings.AccessMode.Doctor, Keys.F12));
        RecordPickerForm3 picker = new RecordPickerForm3();
        // The picker is captured by the lambda, so PressInPicker shows and closes the same
        // instance it reads the grid from.
        Assert.Empty(PressInPicker(picker, () => picker.ShowAsPicker(), "grdMain", Keys.F11, Keys.F12));
    }

    /// <summary>What the keys pressed on its grid show while the list is open as a picker; the picker is closed after.</summary>
    internal static List<string> PressInPicker(Form list, Action showAsPicker, string gridField, params Keys[] keys)
    {
        List<string> said = new List<string>();
        // The callback runs on the window that showAsPicker opens, so the keys are pressed while
        // the picker is up.
        Modals.Run(showAsPicker, form =>
        {
            Control grid = ItemsTests.Field<Control>(list, gridField);
            // The inner call collects every message the keys raise, in the order they were
            // pressed.
            said.AddRange(Modals.Run(() => { foreach (Keys key in keys) CostingLinesTests.Press(grid, key); }));
            // Closing the list inside the callback lets showAsPicker return, so this method does
            // not hang.
            list.Close();
        });
        return said;
    }

    [Fact]
    public void SimpleEditFormRefusesAnEmptyNameAndShowsTheServersRefusalOfASave()
    {
        SimpleEditForm form = new SimpleEditForm();
        Modals.Run(() => form.Show());
        ItemsTests.Field<TextEdit>(form, "codeEdit").Text = "S" + Run;
        // Only the code is set, so the name check refuses the save; the message text is not fixed
        // here, only its count.
        List<string> refused = Modals.Run(() => Click(form, "saveButton"));
        Assert.Single(refused);
        ItemsTests.Field<TextEdit>(form, "nameEdit").Text = "simple";
        // Now the server is reached and refuses, giving a second single message that must differ
        // from the first.
        List<string> failed = Modals.Run(() => Click(form, "saveButton"));
        Assert.Single(failed);
        Assert.NotEqual(refused, failed);
        form.Close();
    }

    [Fact]
    public void CodeEditFormAddsAMasterAndTheOpenMasterListShowsIt()
    {
        // The list is opened first because the assertion below reads its grid, so the form's save
        // has to refresh a list that is already open.
        ItemListForm2 list = new ItemListForm2();
        Modals.Run(() => list.Show());
        CodeEditForm form = new CodeEditForm();
        Modals.Run(() => form.Show());
        Assert.Equal(new[] { "MODAL masih kosong." }, Modals.Run(() => Click(form, "bSimpan")));
        ItemsTests.Field<TextEdit>(form, "tKodeModal").Text = "M" + Run;
        ItemsTests.Field<TextEdit>(form, "tNamaModal").Text = "float";
        // EditValue takes a decimal; the check below converts the column with Convert.ToDecimal,
        // so either an integer or a numeric column passes.
        ItemsTests.Field<TextEdit>(form, "tNominalModal").EditValue = 150m;
        Assert.Equal(new[] { string.Format("MODAL : {0} telah berhasil DITAMBAH.", "M" + Run) }, Modals.Run(() => Click(form, "bSimpan")));
        DataTable shown = (DataTable)ItemsTests.Field<DevExpress.XtraGrid.GridControl>(list, "gridControl").DataSource;
        DataRow row = shown.Select("kmodal = 'M" + Run + "'").Single();
        Assert.Equal(150m, Convert.ToDecimal(row["nominal"]));
        form.Close();
        list.Close();
    }

    [Fact]
    public void AmountEntryFormsSaveIsRefusedByTheServerSaysSoAndCloses()
    {
        // Starts with an amount of 0 and today's date.
        AmountEntryForm form = new AmountEntryForm(0m, DateTime.Today);
        Modals.Run(() => form.Show());
        // The button is clicked directly, so its own Click event handlers run rather than a
        // handler looked up by name.
        List<string> shown = Modals.Run(() => ItemsTests.Field<SimpleButton>(form, "btnSimpan").PerformClick());
        Assert.Single(shown);
        // After the refused save the form reports 1 and has disposed itself.
        Assert.Equal(1, form.GetDialogResult());
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void ANewCashOrderWithoutANumberIsRefused()
    {
        RecordEditForm4 form = new RecordEditForm4(AccountTypes.CashPayment);
        Modals.Run(() => form.Show());
        // Cleared after Show, so any number the form filled in on showing is gone.
        ItemsTests.Field<TextEdit>(form, "textNumber").Text = string.Empty;
        List<string> shown = Modals.Run(() => Click(form, "buttonSave"));
        // Contains, not Equal: other messages may appear beside this one.
        Assert.Contains(StringResolver.sen(-1292802673), shown);
        // Closing raises a question; the callback answers it with No.
        Modals.Run(() => form.Close(), f => f.DialogResult = DialogResult.No);
    }

    [Fact]
    public void ReportDataSetBuilderGivesNothingWhenTheInvoiceCannotBeRead()
    {
        // No invoice has this code, so BuildDataSet returns null instead of throwing.
        Assert.Null(new ReportDataSetBuilder("C" + Run).BuildDataSet());
    }

    [Fact]
    public void TheSettingsScreenFromTheMenuShowsTheStoredOptionsAndHidesTheTwoPairs()
    {
        string key = StringResolver.sen(-1292805554);
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        // PostgreSQL upsert: the option row is written whether or not the key already exists.
        access.SetQuery("INSERT INTO app_option (key, value) VALUES (@key, @value) ON CONFLICT (key) DO UPDATE SET value = @value");
        access.AddParameter("key", key);
        access.AddParameter("value", "D" + Run);
        access.ExecuteCommand();
        try
        {
            using (MainWindow window = new MainWindow())
            {
                ToolStripMenuItem records = (ToolStripMenuItem)window.MainMenuStrip.Items["recordsMenu"];
                window.Show();
                Modals.Run(() => records.DropDownItems["LookupSettingsForm"].PerformClick());
                LookupSettingsForm form = Assert.IsType<LookupSettingsForm>(window.MdiChildren.Single());
                Assert.Equal("D" + Run, ItemsTests.Field<ComboBoxEdit>(form, "aeoq").EditValue);
                Assert.Equal(string.Empty, ItemsTests.Field<ComboBoxEdit>(form, "aeot").EditValue);
                Assert.False(ItemsTests.Field<ComboBoxEdit>(form, "aewr").Visible);
                Assert.False(ItemsTests.Field<LabelControl>(form, "aewq").Visible);
                Assert.True(ItemsTests.Field<ComboBoxEdit>(form, "aeoq").Visible);
                form.Close();
            }
        }
        finally
        {
            // The option is deleted even when an assertion above fails.
            DataLayerTests.Remove("app_option", "key", key);
        }
    }

    [Fact]
    public void TheGroupDialogFromTheGroupListsAddRefusesAnEmptyCategoryOnF11AndShowsTheServersRefusalOfAnInsert()
    {
        string account = "G" + Run;
        DataAccess insert = new DataAccess(AppContext.CurrentUser);
        // An account row is inserted first so the dialog's category lookup has a value to select.
        insert.BeginCommand(DataAccess.CommandKind.Insert, "account");
        insert.AddParameter("code", account);
        insert.AddParameter("name", "group category");
        insert.ExecuteCommand();
        EntryForm list = new EntryForm();
        list.Show();
        List<string> refused = null;
        List<string> failed = null;
        // The add handler is invoked by reflection; the callback works inside the group dialog it
        // opens.
        List<string> said = Modals.Run(() => list.GetType().GetMethod("buttonAdd_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { null, EventArgs.Empty }), dialog =>
        {
            ItemsTests.Field<TextEdit>(dialog, "txt_GroupCode").Text = "G" + Run;
            ItemsTests.Field<TextEdit>(dialog, "txt_GroupName").Text = "group";
            // F11 with a box focused saves, as the save button does
            refused = Modals.Run(() => CostingLinesTests.Press(ItemsTests.Field<TextEdit>(dialog, "txt_GroupName"), Keys.F11));
            // With a category chosen, the save passes the client checks and reaches the server.
            ItemsTests.Field<LookUpEdit>(dialog, "GET_Category").EditValue = account;
            failed = Modals.Run(() => Click(dialog, "btnSave"));
            // Cancel dismisses the dialog so the outer call can return.
            dialog.DialogResult = DialogResult.Cancel;
        });
        // Only one message is reported for the outer call besides what the inner calls collected.
        Assert.Single(said);
        Assert.Equal(new[] { "กรุณาเลือก หมวดหมู่ ของกลุ่ม ก่อน" }, refused);
        // The table's name is a string-table key, so the server refuses the insert and the
        // dialog's error window names the code.
        Assert.Equal(new[] { "การเพิ่ม รหัสสินค้า G" + Run + " มีปัญหา" }, failed);
        list.Close();
        DataLayerTests.Remove("account", "code", account);
    }

    [Fact]
    public void EscPosImageEncoderPacksEachColumnOfAStripeIntoThreeBytesTopDotFirst()
    {
        using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(4, 2))
        {
            image.SetPixel(0, 0, System.Drawing.Color.Black);
            image.SetPixel(0, 1, System.Drawing.Color.Black);
            image.SetPixel(1, 0, System.Drawing.Color.Red);
            image.SetPixel(2, 1, System.Drawing.Color.Black);
            image.SetPixel(3, 0, System.Drawing.Color.White);
            image.SetPixel(3, 1, System.Drawing.Color.White);
            image.SetPixel(1, 1, System.Drawing.Color.White);
            image.SetPixel(2, 0, System.Drawing.Color.White);
            EscPosImageEncoder encoder = new EscPosImageEncoder();
            // The target width equals the bitmap's width, so the stripe's width bytes are 4 and 0.
            encoder.SetTargetWidth(4);
            // Column 0 has both dots black, giving bits 7 and 6, 0xC0; column 1 has red on top,
            // 0x80; column 2 has only its lower dot, 0x40; column 3 is white, 0. The 22 dots below
            // the two-pixel image are zero.
            byte[] expected =
            {
                27, 64, 27, 51, 24,
                27, 42, 33, 4, 0, 0xC0, 0, 0, 0x80, 0, 0, 0x40, 0, 0, 0, 0, 0, 10,
                27, 51, 30,
            };
            // One char a byte: ESC @, ESC 3 24, one stripe ESC * 33 with the width 4, three bytes
            // a column (top dot in the high bit; red is dark), LF, then ESC 3 30.
            Assert.Equal(new string(expected.Select(b => (char)b).ToArray()), encoder.ConvertImage(image));
        }
    }

    private static void Click(Form form, string button)
    {
        // "SaveButton" becomes "SaveButton_Click", while a name that already ends in "_Click" is
        // used as it is.
        string name = button.EndsWith("_Click") ? button : button + "_Click";
        // The handler must be a private instance method, and it gets a null sender; an exception
        // it throws comes back wrapped in a TargetInvocationException.
        form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
    }
}
