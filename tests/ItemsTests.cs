/*
 * Tests the item forms, list windows and pickers by building each form directly, showing it under
 * Modals, and calling its private handlers and fields through reflection (Click, Invoke, Field).
 * Rows a test needs go in through Insert, which records table, first column and first value so
 * Dispose can delete them. Rows the forms themselves create are deleted by name in Dispose.
 * Modals, at the end, runs a job while a 50 ms WinForms timer answers each new modal window and
 * records its message, which is how the tests assert on the messages and dialogs a handler shows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The item forms and the list windows they open, driven the way the program joins them: each form
/// is made as its opener makes it and its jobs are run through its own handlers, on rows the test
/// makes. Every modal window a job opens (message boxes, the error dialog, list windows) is
/// answered by <see cref="Modals"/>.
/// </summary>
public class ItemsTests : IDisposable
{
    /// <summary>
    /// Run tag shared with DataLayerTests so every code made here carries this run's suffix.
    /// </summary>
    private static readonly string Run = DataLayerTests.Run;

    /// <summary>
    /// Each entry is { table, key column, key value } added by Insert; Dispose deletes the rows by
    /// these.
    /// </summary>
    private readonly List<object[]> inserted = new List<object[]>();

    public ItemsTests()
    {
        // Settings are loaded before any form is built, since the forms read them.
        Program.LoadSettings();
    }

    public void Dispose()
    {
        // The access level is cleared so no later test starts with the admin right one test gave.
        AccessChecker.AccessLevel2 = null;
        foreach (object[] row in this.inserted)
        {
            // Each row is deleted by the key column and value that Insert recorded.
            DataLayerTests.Remove((string)row[0], (string)row[1], row[2]);
        }
        // Rows not made through Insert: the w_kclb row the list test writes itself and the two
        // TTHDR names that EditRecordForm saves.
        DataLayerTests.Remove("w_kclb", "JBMC", "host" + Run);
        DataLayerTests.Remove("TTHDR", "mg_key_fname", "unit" + Run);
        DataLayerTests.Remove("TTHDR", "mg_key_fname", "box" + Run);
    }

    [Fact]
    public void EditRecordFormAddsAndRenamesARowOfMainForm4sList()
    {
        EditRecordForm add = new EditRecordForm();
        Modals.Run(() => add.Show());
        Field<DevExpress.XtraEditors.TextEdit>(add, "nameEdit").Text = "unit" + Run;
        Field<DevExpress.XtraEditors.TextEdit>(add, "listEdit").Text = "pieces";
        // A save with both a name and a list value shows no window at all.
        Assert.Empty(Modals.Run(() => Click(add, "saveButton")));

        // Constructed with the name, the form loads the stored row, as the list check below shows.
        EditRecordForm edit = new EditRecordForm("unit" + Run);
        Modals.Run(() => edit.Show());
        Assert.Equal("pieces", Field<DevExpress.XtraEditors.TextEdit>(edit, "listEdit").Text);
        Field<DevExpress.XtraEditors.TextEdit>(edit, "nameEdit").Text = "box" + Run;
        // Saving under a new name must move the row: the new name holds the old list value and the
        // old name has no row left.
        Modals.Run(() => Click(edit, "saveButton"));
        DataTable rows = new DataAccess(AppContext.CurrentUser).GetRows("TTHDR", "mg_key_fname", "box" + Run);
        Assert.Equal("pieces", rows.Rows[0]["mg_key_list"]);
        Assert.Empty(new DataAccess(AppContext.CurrentUser).GetRows("TTHDR", "mg_key_fname", "unit" + Run).Rows);
    }

    [Fact]
    public void EditRecordFormRefusesAnEmptyName()
    {
        EditRecordForm add = new EditRecordForm();
        Modals.Run(() => add.Show());
        // An empty name gives exactly one message and leaves the form open, so it is closed here.
        List<string> shown = Modals.Run(() => Click(add, "saveButton"));
        Assert.Equal(new[] { StringResolver.sen(-1292660357) }, shown);
        Assert.True(add.Visible);
        add.Close();
    }

    [Fact]
    public void LookupEditFormsSaveReachesTheServerAndItsRefusalIsShown()
    {
        LookupEditForm add = new LookupEditForm();
        Modals.Run(() => add.Show());
        Field<DevExpress.XtraEditors.TextEdit>(add, "codeEdit").Text = "C1";
        Field<DevExpress.XtraEditors.TextEdit>(add, "nameEdit").Text = "first";
        // The table is named by the string table, so the server refuses the insert; the form's
        // error dialog says so, titled with the code.
        Assert.Equal(new[] { StringResolver.Resolve(-1292735604) }, Modals.Run(() => Click(add, "saveButton")));
        // A name of a single space gives one other message.
        Assert.Equal(new[] { StringResolver.Resolve(-1292735548) }, Modals.Run(() =>
        {
            Field<DevExpress.XtraEditors.TextEdit>(add, "nameEdit").Text = " ";
            Click(add, "saveButton");
        }));
        add.Close();
    }

    [Fact]
    public void RecordListFormsMenuRunsItsAddAndItsEditAsksForARow()
    {
        AccessChecker.AccessLevel2 = "admin";
        RecordListForm list = new RecordListForm();
        Modals.Run(() => list.Show());
        // The menu items sit in the private items field of the form's GridHelper, read with Field
        // twice.
        ToolStripMenuItem[] menu = Field<ToolStripMenuItem[]>(Field<GridHelper>(list, "pm"), "items");
        // Add opens the lookup editor; Edit with no row picked asks for one.
        Assert.Equal(new[] { new LookupEditForm().Text }, Modals.Run(() => menu[0].PerformClick()));
        Assert.Equal(new[] { StringResolver.sen(-1292786070) }, Modals.Run(() => menu[1].PerformClick()));
        list.Close();
    }

    [Fact]
    public void MainForm4sAddOpensTheRecordEditorOnlyWithTheRight()
    {
        MainForm4 list = new MainForm4();
        Modals.Run(() => list.Show());
        // Without the right, the create handler shows one message containing the resolved text,
        // and no editor.
        List<string> refused = Modals.Run(() => Click(list, "mg_bt_create"));
        Assert.Single(refused);
        Assert.Contains(StringResolver.sen(-1292664735), refused[0]);
        // With AccessLevel2 set to admin, the same click opens EditRecordForm, recognised by the
        // caption of a fresh instance.
        AccessChecker.AccessLevel2 = "admin";
        Assert.Equal(new[] { new EditRecordForm().Text }, Modals.Run(() => Click(list, "mg_bt_create")));
        list.Close();
    }

    [Fact]
    public void ItemListFormShowsTheStoredEntriesAndItsAddOpensTheEntryCard()
    {
        // The row is written through DataAccess rather than Insert, so Dispose removes it
        // separately by its JBMC value.
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.BeginCommand(DataAccess.CommandKind.Insert, "w_kclb");
        access.AddParameter("ID", "host" + Run);
        access.AddParameter("JBMC", "host" + Run);
        access.AddParameter("MXMC", "rack 2");
        access.ExecuteCommand();
        AccessChecker.AccessLevel2 = "admin";
        ItemListForm list = new ItemListForm();
        Modals.Run(() => list.Show());
        DataTable shown = (DataTable)Field<DevExpress.XtraGrid.GridControl>(list, "gridControl1").DataSource;
        // The grid's DataTable must carry the row with both its MXMC and JBMC values.
        Assert.Contains(shown.Rows.Cast<DataRow>(), row => "rack 2".Equals(row["MXMC"]) && ("host" + Run).Equals(row["JBMC"]));
        // Add opens one window, whose caption is the asserted text.
        Assert.Equal(new[] { "Nhân viên" }, Modals.Run(() => Click(list, "btnAdd")));
        list.Close();
    }

    [Fact]
    public void ItemListFormsKeysAddNothingInReadOnlyMode()
    {
        AccessChecker.AccessLevel2 = "admin";
        // The current mode is saved and restored in finally, so a failing assert does not leave
        // later tests in read-only mode.
        AppSettings.AccessMode mode = AppSettings.CurrentAccessMode;
        AppSettings.CurrentAccessMode = AppSettings.AccessMode.ReadOnly;
        try
        {
            ItemListForm list = new ItemListForm();
            Modals.Run(() => list.Show());
            // F9 is sent straight into the protected OnKeyDown; in read-only mode no window may
            // open.
            Assert.Empty(Modals.Run(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.F9) })));
            list.Close();
        }
        finally
        {
            AppSettings.CurrentAccessMode = mode;
        }
    }

    [Fact]
    public void RecordEditForm5RefusesAnEmptyCode()
    {
        RecordEditForm5 card = new RecordEditForm5();
        Modals.Run(() => card.Show());
        // With no code entered, btn_Function shows one message.
        Assert.Equal(new[] { StringResolver.sen(-1292780973) }, Modals.Run(() => Click(card, "btn_Function")));
        card.Close();
    }

    [Fact]
    public void ItemPickerFormTakesTheNameOfThePickedAccountAndHandsItsRowsBack()
    {
        // The account row must exist so that picking its code can look up its name.
        Insert("account", "code", "acc" + Run, "name", "Cash " + Run);
        ItemPickerForm picker = new ItemPickerForm();
        // A row is added before the picker is shown; ShowPicker runs modally, so the answer
        // callback drives the picker's own window.
        picker.AddRow("k1", "ITEM-1", string.Empty, string.Empty, "note");
        int result = 0;
        Modals.Run(() => result = picker.ShowPicker(), form =>
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gvwSatuan");
            // The cell-changing handler is called directly with row 0, the resolved column and the
            // account code; the save click that follows is what ends the modal run here.
            Invoke(form, "gvwSatuan_CellValueChanging", view, new DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs(0,
                view.Columns[StringResolver.sen(-1292819468)], "acc" + Run));
            Field<DevExpress.XtraEditors.SimpleButton>(form, "btnSimpan").PerformClick();
        });
        // ShowPicker returns 1 after the save, and the result table's resolved column must carry
        // the account's name.
        Assert.Equal(1, result);
        Assert.Equal("Cash " + Run, picker.GetResultTable().Rows[0][StringResolver.sen(-1292813240)]);
    }

    [Fact]
    public void InvoiceFormPricesAnItemLineAndSumsItIntoTheSummary()
    {
        // A price row of 2.5 at the base currency, with minimum quantity 0.
        Insert("item_price", "item_code", "IT" + Run, "unit", "pc", "price_level", AppSettings.BaseCurrency, "min_quantity", 0m, "price", 2.5m);
        InvoiceForm sheet = new InvoiceForm();
        Modals.Run(() => sheet.Show());
        // The line is added to the form's DataTable directly, with item code and unit set under
        // resolved column names.
        DataTable items = Field<DataTable>(sheet, "itemTable");
        DataRow line = items.NewRow();
        line[StringResolver.sen(-1292658218)] = "IT" + Run;
        line[StringResolver.sen(-1292763996)] = "pc";
        items.Rows.Add(line);
        // Quantity -3 is set through the view; the expected amount 7.5 is 3 × 2.5, and the
        // summary's quantity is 3, so the sign is carried into neither.
        Field<DevExpress.XtraGrid.Views.Grid.GridView>(sheet, "itemGridView").SetRowCellValue(0, StringResolver.sen(-1292803198), -3m);
        Assert.Equal(7.5m, line[StringResolver.sen(-1292790349)]);
        DataRow total = Field<DataTable>(sheet, "mqm").Rows[0];
        // Summary row 0, columns 2, 3, 6, 7 and 8 must hold the code, the unit, quantity 3, amount
        // 7.5 and unit price 2.5.
        Assert.Equal(new object[] { "IT" + Run, "pc", 3m, 7.5m, 2.5m }, new[] { total[2], total[3], total[6], total[7], total[8] });
        sheet.Close();
    }

    [Fact]
    public void InvoiceFormsLineKeptWithoutAnItemStaysNewAndRefusesAnItemAlreadyListed()
    {
        InvoiceForm sheet = new InvoiceForm();
        Modals.Run(() => sheet.Show());
        // The tab holding the lines grid is selected first, so the grid is on a shown page.
        Field<DevExpress.XtraTab.XtraTabControl>(sheet, "pages").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(sheet, "mtx");
        DevExpress.XtraGrid.GridControl grid = Field<DevExpress.XtraGrid.GridControl>(sheet, "mwu");
        // Down is sent through the grid's non-public ProcessDataGridViewKey, as in TypeLine.
        Action down = () => typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
        // Two lines kept, each with its item.
        foreach (string code in new[] { "IT" + Run, "IU" + Run })
        {
            // Each item row is inserted before its code is typed; Down then keeps the line.
            Insert("item", "code", code, "name", code, "unit", "pc");
            Modals.Run(() => ItemAndEntryFormsTests.Type(grid, StringResolver.sen(-1292658218), code));
            Modals.Run(down);
        }
        // A quantity typed into the new line and Down pressed: refused, the line has no item yet.
        Modals.Run(() =>
        {
            // Quantity and Down run in one Modals call so the refusal shown on Down is answered.
            ItemAndEntryFormsTests.Type(grid, StringResolver.sen(-1292803198), "2");
            down();
        });
        // The second line's item typed into it is refused as already listed.
        string refusal = null;
        Modals.Run(() =>
        {
            // The error text is read inside the same run, right after typing, while the code cell
            // is still current.
            ItemAndEntryFormsTests.Type(grid, StringResolver.sen(-1292658218), "IU" + Run);
            refusal = grid.CurrentCell.ErrorText;
        });
        Assert.Equal(Messages.uyw, refusal);
        // The refused new row never reaches lineTable; only the two kept lines are there.
        Assert.Equal(2, Field<DataTable>(sheet, "lineTable").Rows.Count);
    }

    [Fact]
    public void ItemEditFormRefusesAMovementIntoTheWarehouseItLeaves()
    {
        ItemEditForm movement = this.NewMovement();
        // NewMovement leaves both warehouse editors on w1, and the save shows a single message.
        List<string> shown = Modals.Run(() => Click(movement, "SaveButton_Click"));
        Assert.Equal(new[] { StringResolver.Get(-1292000173) }, shown);
        movement.Close();
    }

    [Fact]
    public void ItemEditFormFillsALineFromTheTypedItemCode()
    {
        Insert("item", "code", "IT" + Run, "name", "Widget " + Run, "unit", "pc", "item_type", "goods");
        ItemEditForm movement = this.NewMovement();
        DevExpress.XtraGrid.GridControl grid = Field<DevExpress.XtraGrid.GridControl>(movement, "gridControl");
        // The code is typed into column 0 of the new row.
        Modals.Run(() => Type(grid, 0, "IT" + Run));
        DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(movement, "gridView");
        // Values are read through the view's new-item row handle, where the typed line still is.
        int handle = DevExpress.XtraGrid.GridControl.NewItemRowHandle;
        Assert.Equal("Widget " + Run, view.GetRowCellValue(handle, StringResolver.sen(-1292782629)));
        Assert.Equal("pc", view.GetRowCellValue(handle, StringResolver.sen(-1292763996)));
        // After the code fills the line, its quantity is 1.
        Assert.Equal(1m, view.GetRowCellValue(handle, StringResolver.sen(-1292803198)));
        movement.Close();
    }

    [Fact]
    public void ItemEditFormTakesTheCodeTypedOnANewLineThatWasLeftWithoutOne()
    {
        Insert("item", "code", "IT" + Run, "name", "Widget " + Run, "unit", "pc", "item_type", "goods");
        ItemEditForm movement = this.NewMovement();
        DevExpress.XtraGrid.GridControl grid = Field<DevExpress.XtraGrid.GridControl>(movement, "gridControl");
        // A quantity typed first; Enter leaves the line without a code, which is refused.
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, StringResolver.sen(-1292803198), "2"));
        // Enter runs under Modals so the refusal is answered; the line stays the new-item row that
        // is read below.
        Modals.Run(() => typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Enter) }));
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, StringResolver.sen(-1292764032), "IT" + Run));
        DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(movement, "gridView");
        int handle = DevExpress.XtraGrid.GridControl.NewItemRowHandle;
        Assert.Equal("IT" + Run, view.GetRowCellValue(handle, StringResolver.sen(-1292764032)));
        Assert.Equal("Widget " + Run, view.GetRowCellValue(handle, StringResolver.sen(-1292782629)));
        movement.Close();
    }

    [Fact]
    public void ItemEntryFormRefusesTheItemOfAnotherLineTypedOnANewLineThatWasLeftWithoutOne()
    {
        Insert("item", "code", "PK" + Run, "name", "Part " + Run, "unit", "pc", "item_type", "goods");
        ItemEntryForm package = new ItemEntryForm();
        Modals.Run(() => package.Show());
        // The view's GridControl is the DataGridView the helper types into.
        DataGridView grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(package, "detailGridView").GridControl;
        // A code already on a kept line, typed into the new row, must leave Messages.uyw as the
        // code cell's error.
        Assert.Equal(Messages.uyw, KeepALineThenTypeItsItemOnANewLineLeftWithoutOne(grid, "PK" + Run));
        Close(package);
    }

    [Fact]
    public void ItemLinesFormRefusesTheItemOfAnotherLineTypedOnANewLineThatWasLeftWithoutOne()
    {
        Insert("item", "code", "IL" + Run, "name", "Bolt " + Run, "unit", "box", "price", 3m);
        ItemLinesForm lines = new ItemLinesForm();
        Modals.Run(() => lines.Show());
        DataGridView grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(lines, "firstGridView").GridControl;
        ((TabControl)grid.Parent.Parent).SelectedTab = (TabPage)grid.Parent;
        // ItemLinesForm reports the same case with Messages.CodeInAnotherRow.
        Assert.Equal(Messages.CodeInAnotherRow, KeepALineThenTypeItsItemOnANewLineLeftWithoutOne(grid, "IL" + Run));
        // Closing asks about unsaved work, and No is given.
        Modals.Run(() => lines.Close(), DialogResult.No);
    }

    /// <summary>
    /// The item typed into a new line and the line kept (Enter); then a quantity typed into the
    /// next new line and Enter pressed (refused: no item), and the same item typed into that line:
    /// the error its code cell shows.
    /// </summary>
    private static string KeepALineThenTypeItsItemOnANewLineLeftWithoutOne(DataGridView grid, string item)
    {
        // Looked up once and reused for both Enter presses.
        MethodInfo key = typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance);
        Modals.Run(() =>
        {
            ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292658218), item);
            // Enter after the code keeps the first line.
            key.Invoke(grid, new object[] { new KeyEventArgs(Keys.Enter) });
        });
        Modals.Run(() =>
        {
            ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292803198), "2");
            // Enter after a quantity alone is refused, so that line stays the new row.
            key.Invoke(grid, new object[] { new KeyEventArgs(Keys.Enter) });
        });
        Modals.Run(() => ItemAndEntryFormsTests.Type(grid, StringResolver.Get(-1292658218), item));
        // The current cell here is the code cell that the last Type left current.
        return grid.CurrentCell.ErrorText;
    }

    [Fact]
    public void ItemEditFormsSaveReachesTheServerAndItsRefusalIsShown()
    {
        ItemEditForm movement = this.NewMovement();
        // The target warehouse is set to w2, so it differs from the source, w1.
        Field<DevExpress.XtraEditors.ComboBoxEdit>(movement, "categoryComboBox").EditValue = "w2" + Run;
        // A line is added to countTable directly, with 1, the code and quantity 2 under three
        // resolved columns.
        DataTable lines = Field<DataTable>(movement, "countTable");
        DataRow line = lines.NewRow();
        line[StringResolver.sen(-1292813052)] = "1";
        line[StringResolver.sen(-1292764032)] = "IT" + Run;
        line[StringResolver.sen(-1292803198)] = 2m;
        lines.Rows.Add(line);
        // The document table is named by the string table, so the server refuses the header; the
        // form's error dialog says so.
        Assert.Equal(new[] { StringResolver.Get(-1292203743) }, Modals.Run(() => Click(movement, "SaveButton_Click")));
        // The refused save leaves closeAction at Add.
        Assert.Equal(DataHelper.EditMode.Add, Field<DataHelper.EditMode>(movement, "closeAction"));
        movement.Close();
    }

    [Theory]
    [InlineData(AccountTypes.accl, "accountLookUp", -1292000108)]
    [InlineData(AccountTypes.accj, "categoryComboBox", -1292000078)]
    public void ItemEditFormsSaveWarnsOfAClearedAccountOrTargetWarehouse(string kind, string editor, int warning)
    {
        ItemEditForm movement = this.NewMovement(kind);
        // PopupBaseEdit is a base type of both the lookup and the combo editor, so one cast serves
        // both cases; the kind picks which editor is cleared.
        Field<DevExpress.XtraEditors.PopupBaseEdit>(movement, editor).EditValue = null;
        // With that editor cleared, the save shows only the warning given for that case.
        Assert.Equal(new[] { StringResolver.Get(warning) }, Modals.Run(() => Click(movement, "SaveButton_Click")));
        movement.Close();
    }

    [Fact]
    public void ItemEditFormKeepsItsKindWhenANewMovementIsRefused()
    {
        ItemEditForm movement = this.NewMovement(AccountTypes.acck);
        // The new-movement handler shows one message, answered Cancel, and itemKind must still be
        // acck afterwards.
        Assert.Equal(new[] { StringResolver.sen(-1292800457) }, Modals.Run(() => Click(movement, "NewButton_Click")));
        Assert.Equal(AccountTypes.acck, Field<string>(movement, "itemKind"));
        movement.Close();
    }

    [Fact]
    public void ItemEditFormDiscardsANewMovementOnDelete()
    {
        ItemEditForm movement = this.NewMovement();
        // Deleting a new movement asks once; Yes leaves closeAction at None and the save button
        // disabled.
        Assert.Single(Modals.Run(() => Click(movement, "DeleteButton_Click"), DialogResult.Yes));
        Assert.Equal(DataHelper.EditMode.None, Field<DataHelper.EditMode>(movement, "closeAction"));
        Assert.False(Field<DevExpress.XtraEditors.SimpleButton>(movement, "saveButton").Enabled);
        movement.Close();
    }

    [Fact]
    public void ItemEntryFormPricesATypedItemOfThePackageAndTotalsTheSections()
    {
        Insert("item", "code", "PK" + Run, "name", "Part " + Run, "unit", "pc", "item_type", "goods");
        // Priced at AppSettings.PriceGroup rather than the base currency, with minimum quantity 0
        // and price 4.
        Insert("item_price", "item_code", "PK" + Run, "unit", "pc", "price_level", AppSettings.PriceGroup, "min_quantity", 0m, "price", 4m);
        ItemEntryForm package = new ItemEntryForm();
        Modals.Run(() => package.Show());
        DevExpress.XtraGrid.Views.Grid.GridView lines = Field<DevExpress.XtraGrid.Views.Grid.GridView>(package, "detailGridView");
        // The code goes into column index 3 of the new row through the local Type helper.
        Modals.Run(() => Type((DataGridView)lines.GridControl, 3, "PK" + Run));
        int handle = DevExpress.XtraGrid.GridControl.NewItemRowHandle;
        Assert.Equal("Part " + Run, lines.GetRowCellValue(handle, StringResolver.Resolve(-1292782629)));
        Assert.Equal(4m, lines.GetRowCellValue(handle, StringResolver.Resolve(-1292764141)));
        Close(package);
    }

    [Fact]
    public void ItemEntryFormsSaveStopsWhenItCannotReadWhatWasStoredUnderTheOldName()
    {
        ItemEntryForm package = new ItemEntryForm();
        Modals.Run(() => package.Show());
        Field<DevExpress.XtraEditors.TextEdit>(package, "nameEdit").Text = "bundle" + Run;
        // The rows stored under the previous name are read by the string table's query, which the
        // server refuses; SaveDocument then stops the save before the batch runs.
        Assert.Empty(Modals.Run(() => Click(package, "OnSaveClick")));
        // No window was shown and the mode is still New, so the save stopped before changing it.
        Assert.Equal(DataHelper.EditMode.New, Field<DataHelper.EditMode>(package, "mode"));
        Close(package);
    }

    [Fact]
    public void ItemEntryFormAsksBeforeRemovingALine()
    {
        ItemEntryForm package = new ItemEntryForm();
        Modals.Run(() => package.Show());
        // The remove handler asks one question, and No is given.
        Assert.Equal(new[] { StringResolver.Resolve(-1292664476) }, Modals.Run(() => Click(package, "OnRemoveItemClick"), DialogResult.No));
        Close(package);
    }

    [Fact]
    public void DetailForm4SavesAnEditedItemForTheApprovedUser()
    {
        Insert("item", "code", "DF" + Run, "name", "old", "unit", "pc");
        AccessChecker.AccessLevel2 = "admin";
        ItemEntryForm package = new ItemEntryForm();
        Modals.Run(() => package.Show());
        // The answer callback runs on the detail window: it edits the row's name in the grid's
        // DataTable, saves, then closes the window itself.
        List<string> opened = Modals.Run(() => Click(package, "OpenDetailDialog"), form =>
        {
            DataTable items = (DataTable)Field<DevExpress.XtraGrid.GridControl>(form, "grid").DataSource;
            items.Select("code = 'DF" + Run + "'")[0]["name"] = "new";
            Field<DevExpress.XtraEditors.SimpleButton>(form, "saveButton").PerformClick();
            form.Close();
        });
        // Exactly one window opened, captioned item, and the new name reached the database.
        Assert.Equal(new[] { "item" }, opened);
        Assert.Equal("new", new DataAccess(AppContext.CurrentUser).GetRows("item", "code", "DF" + Run).Rows[0]["name"]);
        Close(package);
    }

    [Fact]
    public void ImageResizerKeepsThePicturesProportionsWithinTheSize()
    {
        string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "picture" + Run + ".png");
        // A 600 × 300 bitmap is written to a temporary PNG.
        using (System.Drawing.Bitmap wide = new System.Drawing.Bitmap(600, 300))
        {
            wide.Save(file, System.Drawing.Imaging.ImageFormat.Png);
        }
        string error;
        // Fitting into 300 scales both sides by the same factor, 300 / 600 = 0.5, giving 300 ×
        // 150.
        System.Drawing.Image picture = new ImageResizer().ResizeFromFile(file, 300, out error);
        Assert.Equal(new System.Drawing.Size(300, 150), picture.Size);
        // A missing file gives null, with a non-empty error text through the out parameter.
        Assert.Null(new ImageResizer().ResizeFromFile(file + ".missing", 300, out error));
        Assert.NotEmpty(error);
        System.IO.File.Delete(file);
    }

    [Fact]
    public void ItemEntryForm3RefusesAPaymentWithoutAParty()
    {
        AccessChecker.AccessLevel2 = "admin";
        ItemEntryForm3 payment = new ItemEntryForm3(AccountTypes.CashPayment);
        Modals.Run(() => payment.Show());
        // Saving with no party chosen shows one message.
        Assert.Equal(new[] { StringResolver.Resolve(-1292202667) }, Modals.Run(() => Click(payment, "btnSave_Click")));
        Close(payment);
    }

    [Fact]
    public void ItemEntryForm3PicksThePartyInRecordPickerForm()
    {
        AccessChecker.AccessLevel2 = "admin";
        ItemEntryForm3 payment = new ItemEntryForm3(AccountTypes.CashPayment);
        Modals.Run(() => payment.Show());
        // The find button opens RecordPickerForm, recognised by its caption; once it is answered
        // Cancel, the customer lookup stays an empty string.
        Assert.Equal(new[] { new RecordPickerForm().Text }, Modals.Run(() => Click(payment, "btnFindAccount_Click")));
        Assert.Equal(string.Empty, Field<DevExpress.XtraEditors.LookUpEdit>(payment, "lookupCustomer").EditValue);
        Close(payment);
    }

    [Fact]
    public void ItemLinesFormTotalsItsThreeLineTables()
    {
        ItemLinesForm lines = new ItemLinesForm();
        Modals.Run(() => lines.Show());
        string amount = StringResolver.Get(-1292790349);
        // One row of 2.5 goes into each of the three tables; the Totals button must sum them, 3 ×
        // 2.5 = 7.5, into both total boxes.
        foreach (string table in new[] { "stockInTable", "primaryCodeTable", "secondaryCodeTable" })
        {
            DataTable rows = Field<DataTable>(lines, table);
            DataRow row = rows.NewRow();
            row[amount] = 2.5m;
            rows.Rows.Add(row);
        }
        // Controls.Find with true searches nested containers for the control named Totals.
        Modals.Run(() => ((Button)lines.Controls.Find("Totals", true)[0]).PerformClick());
        Assert.Equal(7.5m, Field<DevExpress.XtraEditors.TextEdit>(lines, "totalEdit").EditValue);
        Assert.Equal(7.5m, Field<DevExpress.XtraEditors.TextEdit>(lines, "finalTotalEdit").EditValue);
        lines.Close();
    }

    [Fact]
    public void ItemLinesFormsSearchOpensTheTypedReferenceForEditing()
    {
        ItemLinesForm lines = new ItemLinesForm();
        Modals.Run(() => lines.Show());
        Field<DevExpress.XtraEditors.TextEdit>(lines, "referenceEdit").Text = "REF" + Run;
        // Searching with a typed reference switches the form to Edit on that number and disables
        // the add menu item.
        Modals.Run(() => Click(lines, "OnSearchClicked"));
        Assert.Equal(DataHelper.EditMode.Edit, Field<DataHelper.EditMode>(lines, "editMode"));
        Assert.Equal("REF" + Run, Field<string>(lines, "currentDocNumber"));
        Assert.False(Field<ToolStripMenuItem>(lines, "addMenuItem").Enabled);
        lines.Close();
    }

    [Fact]
    public void ItemEditForm2PricesTheItemFromItsMarkup()
    {
        ItemEditForm2 card = new ItemEditForm2();
        Modals.Run(() => card.Show());
        // 80 and 25 give 100 in niz, which fits 80 × (1 + 25 / 100) = 100.
        Field<DevExpress.XtraEditors.TextEdit>(card, "secondaryEdit").EditValue = 80m;
        Field<DevExpress.XtraEditors.TextEdit>(card, "niy").EditValue = 25m;
        Assert.Equal(100m, Field<DevExpress.XtraEditors.TextEdit>(card, "niz").EditValue);
        Close(card);
    }

    [Fact]
    public void ItemEditForm2ShowsThePanelOfTheChosenMode()
    {
        ItemEditForm2 card = new ItemEditForm2();
        Modals.Run(() => card.Show());
        // With the mode combo set to a resolved value, njb must be shown, njm hidden and the label
        // given the asserted text.
        Field<DevExpress.XtraEditors.ComboBoxEdit>(card, "niu").EditValue = StringResolver.sen(-1292826836);
        Assert.True(Field<DevExpress.XtraGrid.GridControl>(card, "njb").Visible);
        Assert.False(Field<DevExpress.XtraGrid.GridControl>(card, "njm").Visible);
        Assert.Equal(StringResolver.sen(-1292660768), Field<DevExpress.XtraEditors.LabelControl>(card, "nlz").Text);
        Close(card);
    }

    [Fact]
    public void ItemEditForm2sSaveAsksFirstThenReachesTheServerAndItsRefusalIsShown()
    {
        ItemEditForm2 card = new ItemEditForm2();
        Modals.Run(() => card.Show());
        Field<DevExpress.XtraEditors.TextEdit>(card, "nameEdit").Text = "card" + Run;
        // Yes answers the first question; the save then reaches the server, and its refusal is the
        // second message.
        List<string> shown = Modals.Run(() => Click(card, "ConfirmSave"), DialogResult.Yes);
        Assert.Equal(new[] { StringResolver.sen(-1292664798), StringResolver.Get(-1292203743) }, shown);
        // syncMode stays Add after the refusal.
        Assert.Equal(DataHelper.EditMode.Add, Field<DataHelper.EditMode>(card, "syncMode"));
        Close(card);
    }

    /// <summary>A new movement (a purchase, AccountTypes.accj, unless told) between two warehouses of the test's own, opened by the admin.</summary>
    private ItemEditForm NewMovement(string kind = AccountTypes.accj)
    {
        // NewMovement gives the admin right itself, so callers need not.
        AccessChecker.AccessLevel2 = "admin";
        // Two open warehouses are made through Insert, so Dispose removes them by code.
        Insert("warehouse", "code", "w1" + Run, "is_open", true);
        Insert("warehouse", "code", "w2" + Run, "is_open", true);
        ItemEditForm movement = new ItemEditForm(string.Empty, kind);
        Modals.Run(() => movement.Show());
        // Both warehouse editors start on w1; tests that need a different target change
        // categoryComboBox afterwards.
        Field<DevExpress.XtraEditors.ComboBoxEdit>(movement, "categoryEdit").EditValue = "w1" + Run;
        Field<DevExpress.XtraEditors.ComboBoxEdit>(movement, "categoryComboBox").EditValue = "w1" + Run;
        return movement;
    }

    /// <summary>Types the text into the first column of the grid's new row and leaves the cell, as the user does.</summary>
    private static void Type(DataGridView grid, int column, string text)
    {
        // The grid takes focus first, so the edit starts as a user's would.
        grid.Focus();
        // The last row is the grid's new row; the column argument picks the cell by index.
        grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[column];
        // BeginEdit(true) selects the cell's existing text, so the assignment replaces it.
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        // Marking the cell dirty lets EndEdit commit the text and raise the grid's validation and
        // change events.
        grid.NotifyCurrentCellDirty(true);
        grid.EndEdit();
        // DoEvents runs messages posted by those handlers before the caller checks the results.
        Application.DoEvents();
    }

    [Fact]
    public void ItemEntryForm2StartsANewDocumentAndItsSaveAsksForTheCustomer()
    {
        AccessChecker.AccessLevel2 = "admin";
        ItemEntryForm2 sale = new ItemEntryForm2(AppSettings.UserName, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        // Cancel on a fresh sale shows nothing, resets the code box and sets editMode to Default.
        List<string> shown = Modals.Run(() => Click(sale, "OnCancelClick"));
        Assert.Equal(StringResolver.Get(-1292803582), Field<DevExpress.XtraEditors.TextEdit>(sale, "codeEdit").Text);
        Assert.Equal(DataHelper.EditMode.Default, Field<DataHelper.EditMode>(sale, "editMode"));
        // Generate without a customer shows one message; both lists are checked only after both
        // clicks.
        List<string> saved = Modals.Run(() => Click(sale, "OnGenerateClick"));
        Assert.Empty(shown);
        Assert.Equal(new[] { StringResolver.Get(-1292026745) }, saved);
        Close(sale);
    }

    [Fact]
    public void ItemEntryForm2TotalsItsLinesAndTurnsTheDiscountPercentIntoTheAmountDue()
    {
        ItemEntryForm2 sale = new ItemEntryForm2(AppSettings.UserName, AccountTypes.acdm);
        Modals.Run(() => sale.Show());
        // A one-column DataTable of amounts 200 and 50 replaces the grid's source.
        DataTable lines = new DataTable();
        lines.Columns.Add(StringResolver.Resolve(-1292790349), typeof(decimal));
        lines.Rows.Add(200m);
        lines.Rows.Add(50m);
        Field<DevExpress.XtraGrid.GridControl>(sale, "itemGrid").DataSource = lines;
        Field<DevExpress.XtraEditors.TextEdit>(sale, "amountEdit").EditValue = 5m;
        // ReloadTotals is found by name and called with the click arguments.
        Modals.Run(() => Click(sale, "ReloadTotals"));
        // The balance box is set to 10 after the reload, before the values are read.
        Field<DevExpress.XtraEditors.TextEdit>(sale, "balanceEdit").EditValue = 10m;
        // The expected values work out as 200 + 50 = 250, 10 percent of 250 = 25, 250 − 25 = 225,
        // and 225 plus the 5 set in amountEdit = 230.
        Assert.Equal(250m, Convert.ToDecimal(Field<DevExpress.XtraEditors.TextEdit>(sale, "totalEdit").EditValue));
        Assert.Equal(25m, Convert.ToDecimal(Field<DevExpress.XtraEditors.TextEdit>(sale, "percentAmountEdit").EditValue));
        Assert.Equal(225m, Convert.ToDecimal(Field<DevExpress.XtraEditors.TextEdit>(sale, "discountEdit").EditValue));
        Assert.Equal(230m, Convert.ToDecimal(Field<DevExpress.XtraEditors.TextEdit>(sale, "taxEdit").EditValue));
        Close(sale);
    }

    // ---- helpers

    private static void Click(Form form, string button)
    {
        // A non-public instance method is looked up by the given name, then by that name plus
        // _Click; if neither exists, handler is null and the Invoke below throws.
        MethodInfo handler = form.GetType().GetMethod(button, BindingFlags.NonPublic | BindingFlags.Instance)
            ?? form.GetType().GetMethod(button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance);
        // Called as an event handler with a null sender and EventArgs.Empty, so the method must
        // take exactly two parameters that accept these.
        handler.Invoke(form, new object[] { null, EventArgs.Empty });
    }

    /// <summary>Closes the form, answering No to a question about unsaved work.</summary>
    private static void Close(Form form)
    {
        Modals.Run(() => form.Close(), DialogResult.No);
    }

    private static void Invoke(object form, string method, params object[] arguments)
    {
        // Only non-public instance methods are found, and the arguments must match the method's
        // parameters.
        form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, arguments);
    }

    /// <summary>Adds a row of the given columns and values (name, value, ...); Dispose takes it away by its first value.</summary>
    private void Insert(string table, params object[] namesAndValues)
    {
        // namesAndValues alternates column name and value; with an odd count the last name reads
        // past the end and throws.
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.BeginCommand(DataAccess.CommandKind.Insert, table);
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            access.AddParameter((string)namesAndValues[i], namesAndValues[i + 1]);
        }
        access.ExecuteCommand();
        // Recorded only after ExecuteCommand returns, with the first pair as the key, so a failed
        // insert leaves nothing for Dispose to remove.
        this.inserted.Add(new object[] { table, namesAndValues[0], namesAndValues[1] });
    }

    internal static T Field<T>(object form, string name)
    {
        // GetField with these flags does not find private fields of base classes; an unknown name
        // gives null, and GetValue then throws a NullReferenceException.
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }
}

/// <summary>
/// Answers the modal windows that a job opens: while the job runs, a timer finds each new modal
/// window, notes its message (a message box's text, else its caption) and closes it with the
/// answer given (Cancel unless told otherwise; a Yes/No question gets the answer given for it).
/// </summary>
internal static class Modals
{
    public static List<string> Run(Action job, DialogResult answer = DialogResult.Cancel)
    {
        // Every modal window gets the same DialogResult, which closes a form shown with
        // ShowDialog.
        return Run(job, form => form.DialogResult = answer);
    }

    /// <summary>Runs the job; each modal window it opens is handed to <paramref name="answer"/>, which must close it.</summary>
    public static List<string> Run(Action job, Action<Form> answer)
    {
        // seen collects one message per modal window, in the order the timer finds them.
        List<string> seen = new List<string>();
        // Forms already open go into before, so only windows the job opens are answered.
        HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        // A WinForms timer ticks on the UI thread through the message loop, which a modal dialog
        // keeps pumping, so it fires while job is blocked in ShowDialog.
        using (Timer timer = new Timer())
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Each form goes into before as soon as it is handled, so a window still
                    // closing is not answered twice; windows opened with Show are not modal and
                    // are left alone.
                    if (!before.Contains(form) && form.Modal && form.Visible && !form.IsDisposed)
                    {
                        before.Add(form);
                        seen.Add(MessageOf(form));
                        answer(form);
                    }
                }
            };
            timer.Start();
            // The job runs on the calling thread; unless it opens a modal loop or pumps messages,
            // no tick can fire during it.
            job();
            // Pending messages, including a due tick, are processed once before the timer is
            // disposed.
            Application.DoEvents();
        }
        return seen;
    }

    private static string MessageOf(Form form)
    {
        // Where the form's type has a private msgbox_text field, its value is the note; otherwise
        // the caption is noted.
        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        return text != null ? Convert.ToString(text.GetValue(form)) : form.Text;
    }
}
