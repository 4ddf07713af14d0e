using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The inventory document form (DocumentEntryForm) as MainWindow opens it (user, document kind):
/// its new, delete and line buttons, its checks, its totals and DialogRunner's save.
/// </summary>
public class DocEntryTests : FormDriver
{
    private static DocumentEntryForm NewForm()
    {
        return new DocumentEntryForm(AccessChecker.AccessLevel2, AccountTypes.StockIn);
    }

    [Fact]
    public void ANewDocumentOpensTheFieldsAndASecondNewIsRefusedWhileItIsOpen()
    {
        DocumentEntryForm form = NewForm();
        bool readOnlyBefore = false, readOnlyAfter = true;
        this.WhenShown(f => f == form, f => { }, f =>
        {
            readOnlyBefore = ((DevExpress.XtraEditors.TextEdit)Edit(f, "codeEdit")).Properties.ReadOnly;
            Click(f, "runButton");
            readOnlyAfter = ((DevExpress.XtraEditors.TextEdit)Edit(f, "codeEdit")).Properties.ReadOnly;
            Click(f, "runButton");
            f.Close();
        });

        form.ShowDialog();

        // The second New is refused; closing a new document asks, and No discards it.
        Assert.True(readOnlyBefore);
        Assert.False(readOnlyAfter);
        Assert.Equal(new[] { "-1292800457", "-1292800074" }, this.messages.ToArray());
    }

    [Fact]
    public void DialogRunnersSaveIsRefusedWithoutACodeAndThenWithoutLines()
    {
        this.StartCloser();
        DocumentEntryForm form = NewForm();
        form.afzn();
        string message;
        int first = form.afzm(out message);
        Edit(form, "codeEdit").EditValue = "DE-1";
        Choose(form, "customerLookup", "C-1");
        int second = form.afzm(out message);
        form.Dispose();

        Assert.Equal(-1, first);
        Assert.Equal(-1, second);
        Assert.Equal(new[] { "-1292802673", "-1292782358" }, this.messages.ToArray());
    }

    [Fact]
    public void TheLineButtonsWithNoLineSelectedSaySo()
    {
        DocumentEntryForm form = NewForm();
        this.WhenShown(f => f == form, f => Click(f, "runButton"), f =>
        {
            Click(f, "importButton");
            Click(f, "reportButton2");
            Click(f, "detailsButton");
            this.answer = DialogResult.Cancel;
            f.Close();
            this.answer = DialogResult.No;
            f.Close();
        });

        form.ShowDialog();

        // Remove line, serial details and line editor; then the close prompt, Cancel keeping the form, No leaving.
        Assert.Equal(new[] { "-1292190919", "-1292190666", "-1292002829", "-1292800074", "-1292800074" }, this.messages.ToArray());
    }

    [Fact]
    public void BuildingLinesFromADescriptionNeedsACustomer()
    {
        DocumentEntryForm form = NewForm();
        this.WhenShown(f => f == form, f => { }, f =>
        {
            Click(f, "cancelButton");
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal(new[] { "-1292030448" }, this.messages.ToArray());
    }

    [Fact]
    public void DeletingTheDocumentAsksFirstAndNoKeepsIt()
    {
        DocumentEntryForm form = NewForm();
        string mode = null;
        this.WhenShown(f => f == form, f => Click(f, "runButton"), f =>
        {
            Click(f, "printButton");
            mode = Get<object>(f, "editMode").ToString();
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal("New", mode);
        Assert.Equal(new[] { "-1292190026", "-1292800074" }, this.messages.ToArray());
    }

    [Fact]
    public void TheFooterSumsTheLinesAmountsWhenTheGridIsLeft()
    {
        DocumentEntryForm form = NewForm();
        string total = null;
        this.WhenShown(f => f == form, f => Click(f, "runButton"), f =>
        {
            DataTable lines = (DataTable)Get<Control>(f, "gridControl").GetType().GetProperty("DataSource").GetValue(Get<Control>(f, "gridControl"));
            AddLine(lines, "ITEM-1", 2m, 12.5m);
            AddLine(lines, "ITEM-2", 1m, 7.25m);
            InvokeHandler(f, "OnTotalsRequested");
            total = Get<Control>(f, "totalLabel").Text;
            f.Close();
        });

        form.ShowDialog();

        Assert.Equal(32.25m.ToString("N" + AppSettings.DecimalPlaces), total);
    }

    [Fact]
    public void YesAtTheClosePromptSavesTheNewDocumentAndItsChecksKeepTheFormOpen()
    {
        DocumentEntryForm form = NewForm();
        bool stillOpen = false;
        this.WhenShown(f => f == form, f => Click(f, "runButton"), f =>
        {
            this.answer = DialogResult.Yes;
            f.Close();
            stillOpen = f.Visible;
            this.answer = DialogResult.No;
            f.Close();
        });

        form.ShowDialog();

        // Yes saves: the empty code stops it with its message and the form stays; No then leaves.
        Assert.True(stillOpen);
        Assert.Equal(new[] { "-1292800074", "-1292802673", "-1292800074" }, this.messages.ToArray());
    }

    [Fact]
    public void TheCustomerPickerOpensItsListAndClosingItWithoutAChoiceClearsTheCustomer()
    {
        DocumentEntryForm form = NewForm();
        bool pickerShown = false;
        object customer = "?";
        this.WhenShown(f => f is LookupDialog, f => pickerShown = true, f => f.Close());
        this.WhenShown(f => f == form, f => Choose(f, "customerLookup", "C-1"), f =>
        {
            Click(f, "saveButton");
            customer = Edit(f, "customerLookup").EditValue;
            f.Close();
        });

        form.ShowDialog();

        Assert.True(pickerShown);
        Assert.Equal(string.Empty, customer);
    }

    /// <summary>
    /// A shortcut key pressed in the line grid of a form with a line runs once, though the
    /// form previews keys: F9 refuses the second new document once, F12 asks once and Yes leaves the
    /// form in View, where its save (printButton, F12) is off and asks nothing.
    /// </summary>
    [Fact]
    public void AShortcutInTheLineGridRunsOnceAndTheSaveIsOffInView()
    {
        DocumentEntryForm form = NewForm();
        Modals.Run(() => form.Show());
        Click(form, "runButton");
        DevExpress.XtraGrid.GridControl grid = Get<DevExpress.XtraGrid.GridControl>(form, "gridControl");
        AddLine((DataTable)grid.DataSource, "ITEM-1", 2m, 12.5m);

        Assert.Equal(new[] { "-1292800457" }, Modals.Run(() => CostingLinesTests.Press(grid, Keys.F9)));
        Assert.Equal(new[] { "-1292190026" }, Modals.Run(() => CostingLinesTests.Press(grid, Keys.F12), DialogResult.Yes));
        Assert.Equal("View", Get<object>(form, "editMode").ToString());
        Assert.False(Get<Control>(form, "printButton").Enabled);
        Assert.Empty(Modals.Run(() => CostingLinesTests.Press(grid, Keys.F12)));
        form.Dispose();
    }

    [Fact]
    public void AnAssemblysStoredSaveStopsBeforeItsBatchWhenItsLinesCannotBeRead()
    {
        DocumentEntryForm form = new DocumentEntryForm(AccessChecker.AccessLevel2, AccountTypes.Assembly);
        Modals.Run(() => form.Show());
        Click(form, "runButton");
        // A stored document's own read is a hidden string, so the document is put in Edit here.
        typeof(DocumentEntryForm).GetField("editMode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, DataHelper.EditMode.Edit);
        string code = Edit(form, "codeEdit").Text.Trim();
        string detail = null;
        // The lines' read is a hidden string, which the server refuses: the save says it failed with
        // no server error, as its batch is never sent.
        Assert.Equal(new[] { string.Format(StringResolver.Resolve(-1292665953), code), string.Format(StringResolver.Resolve(-1292325627), code) },
            Modals.Run(() => Click(form, "printButton"), f =>
            {
                detail = f is MessageForm ? f.Controls.Find("messageBox", true)[0].Text : detail;
                f.DialogResult = DialogResult.Yes;
            }));
        Assert.Equal(string.Empty, detail);
        form.Dispose();
    }

    private static void AddLine(DataTable lines, string item, decimal quantity, decimal price)
    {
        DataRow row = lines.NewRow();
        row[StringResolver.sen(-1292764032)] = item;
        row[StringResolver.sen(-1292803198)] = quantity;
        row[StringResolver.sen(-1292764141)] = price;
        row[StringResolver.sen(-1292790349)] = quantity * price;
        lines.Rows.Add(row);
    }
}
