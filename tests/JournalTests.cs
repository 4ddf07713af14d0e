using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

/// <summary>
/// The journal, voucher and transaction group's forms, driven as the program opens them. Every
/// modal window that opens while a test works (a message box, a dialog) is answered by the test's
/// own <see cref="Answer"/> helper, so none stays open.
/// </summary>
public class JournalTests : IDisposable
{
    static readonly string LineStatusNew = StringResolver.sen(-1292793909);

    /// <summary>Takes away the rows the test added (their codes end in this run's mark).</summary>
    public void Dispose()
    {
        if (AppContext.ConnectionString != null)
        {
            Sql("DELETE FROM account WHERE code LIKE '%' || @p0", Run);
            Sql("DELETE FROM currency WHERE code = @p0", Currency);
            Sql("DELETE FROM warehouse WHERE code = @p0", "W" + Run);
            Sql("DELETE FROM item WHERE code = @p0", "I" + Run);
        }
    }

    [Fact]
    public void DetailForm2MovesThePickedUnitIntoTheLinesTableOnOk()
    {
        SignIn();
        DataTable chosen = SerialTable();
        DataTable available = SerialTable();
        available.Rows.Add(null, null, null, "ITEM-1", "SN-1", 12.5m);
        available.Rows.Add(null, null, null, "ITEM-1", "SN-2", 13m);
        available.Rows.Add(null, null, null, "ITEM-2", "SN-9", 1m);
        available.AcceptChanges();
        DetailForm2 form = new DetailForm2("ITEM-1", "LINE-1", "ALT-1", string.Empty, 1m, "kind", LineStatusNew, chosen, available);
        List<string> shown = Answer(() => form.ShowDialog(), (Action<Form>)(f =>
        {
            ListBox list = Field<ListBox>(f, "availableListBox");
            Assert.Equal(new object[] { "SN-1", "SN-2" }, list.Items.Cast<object>().ToArray());
            list.SelectedIndex = 1;
            Field<Button>(f, "addButton").PerformClick();
            Field<Button>(f, "okButton").PerformClick();
        }));
        Assert.Single(shown);
        Assert.True(form.HasCommitted());
        DataRow row = chosen.Rows.Cast<DataRow>().Single();
        Assert.Equal("SN-2", row[StringResolver.sen(-1292149093)]);
        Assert.Equal("LINE-1", row[StringResolver.sen(-1292813052)]);
        Assert.Equal(13m, DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
        Assert.Equal(DataRowState.Deleted, available.Rows[1].RowState);
    }

    [Fact]
    public void DetailForm2sSearchAddsTheTypedUnitAndOkMovesItIntoTheLinesTable()
    {
        SignIn();
        DataTable chosen = SerialTable();
        DataTable available = SerialTable();
        available.Rows.Add(null, null, null, "ITEM-1", "SN-1", 12.5m);
        available.Rows.Add(null, null, null, "ITEM-1", "SN-2", 13m);
        available.AcceptChanges();
        DetailForm2 form = new DetailForm2("ITEM-1", "LINE-1", "ALT-1", string.Empty, 1m, "kind", LineStatusNew, chosen, available);
        List<string> shown = Answer(() => form.ShowDialog(), (Action<Form>)(f =>
        {
            // The unit's number typed into the search box (with the spaces a scanner may leave) and Enter pressed.
            TextEdit search = Field<TextEdit>(f, "searchTextEdit");
            search.Text = " SN-2 ";
            Invoke(f, "SearchTextEdit_KeyDown", search, new KeyEventArgs(Keys.Return));
            Assert.Equal(new object[] { "SN-2" }, Field<ListBox>(f, "chosenListBox").Items.Cast<object>().ToArray());
            Field<Button>(f, "okButton").PerformClick();
        }));
        Assert.Single(shown);
        DataRow row = chosen.Rows.Cast<DataRow>().Single();
        Assert.Equal("SN-2", row[StringResolver.sen(-1292149093)]);
        Assert.Equal(DataRowState.Deleted, available.Rows[1].RowState);
    }

    [Fact]
    public void DetailForm2RefusesAUnitBeyondTheLineQuantity()
    {
        SignIn();
        DataTable chosen = SerialTable();
        chosen.Rows.Add("LINE-1", null, LineStatusNew, "ITEM-1", "SN-1", 12.5m);
        DataTable available = SerialTable();
        available.Rows.Add(null, null, null, "ITEM-1", "SN-2", 13m);
        DetailForm2 form = new DetailForm2("ITEM-1", "LINE-1", "ALT-1", string.Empty, 1m, "kind", LineStatusNew, chosen, available);
        List<string> shown = Answer(() => form.ShowDialog(), (Action<Form>)(f =>
        {
            Field<ListBox>(f, "availableListBox").SelectedIndex = 0;
            Field<Button>(f, "addButton").PerformClick();
            Assert.Equal(1, form.GetChosenCount());
            Field<Button>(f, "cancelButton").PerformClick();
        }), "OK");
        Assert.Equal(2, shown.Count);
        Assert.Single(chosen.Rows);
        Assert.Equal(DataRowState.Added, available.Rows[0].RowState);
    }

    [Fact]
    public void JournalEntryFormFillsALineFromTheTypedAccount()
    {
        With(OpenVoucher(), form =>
        {
            GridView view = Field<GridView>(form, "grdvwItms");
            Type(Field<GridControl>(form, "grdItms"), Field<GridColumn>(form, "grdclAcct"), "L" + Run);
            Assert.Equal("Rent " + Run, view.GetRowCellValue(GridControl.NewItemRowHandle, StringResolver.sen(-1292813240)));
            Assert.Equal(Currency, view.GetRowCellValue(GridControl.NewItemRowHandle, StringResolver.sen(-1292812728)));
            Assert.Equal(LineStatusNew, view.GetRowCellValue(GridControl.NewItemRowHandle, StringResolver.sen(-1292789343)));
        });
    }

    [Fact]
    public void JournalEntryFormRefusesASaveWithoutLines()
    {
        With(OpenVoucher(), form => ClickSays(form, "btnSave", StringResolver.sen(-1292782358)));
    }

    [Fact]
    public void JournalEntryFormsSaveReachesTheServerAndItsRefusalIsShown()
    {
        With(OpenVoucher(), form =>
        {
            DataTable lines = (DataTable)Field<GridControl>(form, "grdItms").DataSource;
            DataRow line = lines.NewRow();
            line[StringResolver.sen(-1292813052)] = "-1";
            line[StringResolver.sen(-1292789343)] = LineStatusNew;
            line[StringResolver.sen(-1292803230)] = 1;
            line[StringResolver.sen(-1292812401)] = "L" + Run;
            line[StringResolver.sen(-1292812728)] = Currency;
            line[StringResolver.sen(-1292789326)] = false;
            line[StringResolver.sen(-1292803073)] = 1m;
            line[StringResolver.sen(-1292803198)] = 25m;
            lines.Rows.Add(line);
            Invoke(form, "fmGetsSums");
            Field<TextEdit>(form, "txtAmt").EditValue = 25m;
            Assert.Equal(25m, Convert.ToDecimal(Field<TextEdit>(form, "txtTot").EditValue));
            List<string> shown = Answer(() => Field<SimpleButton>(form, "btnSave").PerformClick(), "OK");
            // The voucher's tables are named by the string table, so the server refuses the batch
            // and the form's failure message (-1292803278) says so; the voucher stays unsaved.
            Assert.Single(shown);
            Assert.StartsWith(StringResolver.sen(-1292803278), shown[0]);
            Assert.Equal(DataHelper.EditMode.New, Field<DataHelper.EditMode>(form, "editMode"));
        });
    }

    [Fact]
    public void JournalEntryFormSaysWhenAnOpenedVouchersStoredLinesCannotBeRead()
    {
        With(OpenVoucher("V" + Run), form =>
        {
            DataTable lines = (DataTable)Field<GridControl>(form, "grdItms").DataSource;
            DataRow line = lines.NewRow();
            line[StringResolver.sen(-1292813052)] = "-1";
            line[StringResolver.sen(-1292789343)] = LineStatusNew;
            line[StringResolver.sen(-1292803230)] = 1;
            line[StringResolver.sen(-1292812401)] = "L" + Run;
            line[StringResolver.sen(-1292812728)] = Currency;
            line[StringResolver.sen(-1292789326)] = false;
            line[StringResolver.sen(-1292803073)] = 1m;
            line[StringResolver.sen(-1292803198)] = 25m;
            lines.Rows.Add(line);
            Invoke(form, "fmGetsSums");
            Field<TextEdit>(form, "txtCod").EditValue = "V" + Run;
            Field<TextEdit>(form, "txtAmt").EditValue = 25m;
            // The stored lines' read is a hidden string, which the server refuses: the save
            // stops with the form's failure message (-1292803278).
            Assert.Equal(new[] { StringResolver.sen(-1292803278) }, Answer(() => Field<SimpleButton>(form, "btnSave").PerformClick(), "OK"));
        });
    }

    [Fact]
    public void JournalEntryFormAsksBeforeClosingAnUnsavedVoucher()
    {
        JournalEntryForm form = OpenVoucher();
        Assert.Equal(new[] { StringResolver.sen(-1292800074) }, Answer(() => form.Close(), "Cancel"));
        Assert.True(form.Visible);
        Close(form, "No");
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void VoucherEntryForm2RefusesAVoucherWhoseDebitsAndCreditsDiffer()
    {
        With(OpenJournalVoucher(10m, 5m), form =>
        {
            Assert.Equal(new[] { StringResolver.sen(-1292794116) }, Answer(() => Field<SimpleButton>(form, "btnSave").PerformClick(), "OK"));
        });
    }

    [Fact]
    public void VoucherEntryForm2sSaveReachesTheServerAndItsRefusalIsShown()
    {
        With(OpenJournalVoucher(10m, 10m), form =>
        {
            List<string> shown = Answer(() => Field<SimpleButton>(form, "btnSave").PerformClick(), "OK");
            // The voucher table is named by the string table, so the server refuses the insert.
            Assert.Single(shown);
            Assert.StartsWith(StringResolver.sen(-1292803278), shown[0]);
            Assert.Equal(DataHelper.EditMode.New, Field<DataHelper.EditMode>(form, "editMode"));
        });
    }

    [Fact]
    public void VoucherEntryForm2SaysWhenAnOpenedVouchersStoredLinesCannotBeRead()
    {
        With(OpenJournalVoucher(10m, 10m, "J" + Run), form =>
        {
            Field<TextEdit>(form, "txtNumber").EditValue = "J" + Run;
            // The stored lines' read is a hidden string, which the server refuses: the save
            // stops with the form's failure message (-1292803278).
            Assert.Equal(new[] { StringResolver.sen(-1292803278) }, Answer(() => Field<SimpleButton>(form, "btnSave").PerformClick(), "OK"));
        });
    }

    /// <summary>
    /// A journal voucher, new or opened by its number, with a debit line and a credit line of the
    /// given amounts.
    /// </summary>
    static VoucherEntryForm2 OpenJournalVoucher(decimal debit, decimal credit, string number = null)
    {
        SignIn();
        VoucherEntryForm2 form = number == null ? new VoucherEntryForm2() : new VoucherEntryForm2(number);
        Assert.Empty(Answer(() => { form.Show(); Application.DoEvents(); }));
        DataTable lines = (DataTable)Field<GridControl>(form, "gridDetail").DataSource;
        int line = 0;
        foreach (decimal[] amounts in new[] { new[] { debit, 0m }, new[] { 0m, credit } })
        {
            DataRow row = lines.NewRow();
            row[StringResolver.sen(-1292813052)] = "-" + (++line);
            row[StringResolver.sen(-1292789343)] = LineStatusNew;
            row[StringResolver.sen(-1292803230)] = line;
            row[StringResolver.sen(-1292812401)] = "A" + line + Run;
            row[StringResolver.sen(-1292813612)] = amounts[0];
            row[StringResolver.sen(-1292813608)] = amounts[1];
            row[StringResolver.sen(-1292813570)] = 1m;
            row[StringResolver.sen(-1292813691)] = 0m;
            row[StringResolver.sen(-1292789326)] = false;
            lines.Rows.Add(row);
        }
        Invoke(form, "CalculateTotals");
        return form;
    }

    [Fact]
    public void MonthlyReportFormPreviewsTheYearsReport()
    {
        SignIn();
        MonthlyReportForm form = new MonthlyReportForm();
        Answer(() => { form.Show(); Application.DoEvents(); });
        try
        {
            DataSet shown = null;
            Action<Form> look = preview => shown = ((PreviewForm)preview).Rows;
            // The report holds the company header, with the year as its filter, beside the year's sales.
            Assert.Single(Answer(() => Field<SimpleButton>(form, "cmdPreview").PerformClick(), look));
            DataTable header = shown.Tables.Cast<DataTable>().Single(table => table.Columns.Contains("hdr9"));
            Assert.Equal("org_fin = " + DateTime.Today.Year, header.Rows[0]["hdr9"]);
        }
        finally
        {
            form.Close();
        }
    }

    [Fact]
    public void MonthlyReportFormExportsTheReportToAWorkbookInTheReportsFolder()
    {
        SignIn();
        string workbook = Path.Combine(Application.StartupPath, "Reports", "CashFlowStatement.xls");
        File.Delete(workbook);
        MonthlyReportForm form = new MonthlyReportForm();
        Answer(() => { form.Show(); Application.DoEvents(); });
        try
        {
            Assert.Empty(Answer(() => Field<SimpleButton>(form, "ComdPdfExcel").PerformClick()));
            Assert.Contains("org_fin = " + DateTime.Today.Year, File.ReadAllText(workbook));
        }
        finally
        {
            form.Close();
            File.Delete(workbook);
        }
    }

    [Fact]
    public void MonthlyReportFormKeepsItsPreviewFromAReadOnlyUser()
    {
        SignIn();
        string viewer = "viewer" + Run;
        Sql("INSERT INTO users (name, password_hash) VALUES (@p0, 'x')", viewer);
        Sql("INSERT INTO user_rights (user_id, right_key, access_level) SELECT id, 'CashFlowStatement', 'View' FROM users WHERE name = @p0", viewer);
        try
        {
            AppContext.UserId = viewer;
            MonthlyReportForm form = new MonthlyReportForm();
            Answer(() => { form.Show(); Application.DoEvents(); });
            Assert.False(Field<SimpleButton>(form, "cmdPreview").Enabled);
            form.Close();
        }
        finally
        {
            Sql("DELETE FROM users WHERE name = @p0", viewer);
            AppContext.UserId = "admin";
        }
    }

    [Fact]
    public void JournalEntryForm2ShowsTheHistoryOfTheChosenDatesReadOnly()
    {
        With(OpenStockCount(), form =>
        {
            DateTime from = DateTime.Today.AddDays(-40);
            Action<Form> pickRange = dialog =>
            {
                dialog.Controls.Find("startDate", true).Cast<DateTimePicker>().Single().Value = from;
                dialog.Controls.Find("okButton", true).Cast<Button>().Single().PerformClick();
            };
            Assert.Equal(new[] { "DateRangeDialog: Dates" }, Answer(() => Field<CheckButton>(form, "chkHistory").Checked = true, pickRange));
            // The history's query is hidden, so the server refuses it and the list stays empty;
            // the form is in its history mode: no saving, no new line.
            Assert.Equal(from, Field<DateTime>(form, "rangeStart"));
            Assert.False(Field<SimpleButton>(form, "btnSave").Enabled);
            Assert.Equal(NewItemRowPosition.None, Field<GridView>(form, "gridViewEntries").OptionsView.NewItemRowPosition);
            Assert.Empty(((DataTable)Field<GridControl>(form, "gridEntries").DataSource).Rows);
        });
    }

    [Fact]
    public void JournalEntryForm2RefusesToSaveAnEmptyCount()
    {
        With(OpenStockCount(), form => ClickSays(form, "btnSave", StringResolver.Resolve(-1292103001)));
    }

    [Fact]
    public void JournalEntryForm2sSaveReachesTheServerAndItsRefusalIsShown()
    {
        With(OpenStockCount(), form =>
        {
            DataTable lines = (DataTable)Field<GridControl>(form, "gridEntries").DataSource;
            AddCountLine(lines);
            // The count's table is named by the string table, so the server refuses the batch and
            // the form shows the server's reason in its result dialog; the rows stay to be saved again.
            List<string> shown = Answer(() => Field<SimpleButton>(form, "btnSave").PerformClick());
            Assert.Equal(new[] { "ResultDialog: " + StringResolver.Resolve(-1292102658) }, shown);
            Assert.Single(lines.Rows);
        });
    }

    [Fact]
    public void VoucherEntryFormFillsACountLineFromTheTypedItemCode()
    {
        With(OpenOpname(), form =>
        {
            Type(Field<GridControl>(form, "gridControl"), Field<GridColumn>(form, "colItemCode"), "I" + Run);
            GridView view = Field<GridView>(form, "gridView");
            int line = GridControl.NewItemRowHandle;
            Assert.Equal("Bolt " + Run, view.GetRowCellValue(line, StringResolver.sen(-1292782629)));
            Assert.Equal("W" + Run, view.GetRowCellValue(line, StringResolver.sen(-1292883443)));
            Assert.Equal(LineStatusNew, view.GetRowCellValue(line, StringResolver.sen(-1292789343)));
        });
    }

    [Fact]
    public void VoucherEntryFormsCountLineKeptWithoutAnItemStaysNewAndTakesTheItemTypedAfter()
    {
        With(OpenOpname(), form =>
        {
            Assert.Equal("Bolt " + Run, KeepWithoutItemThenType(form, Field<GridControl>(form, "gridControl"), Field<GridColumn>(form, "colPhysicalQty"), "7", Field<GridColumn>(form, "colItemCode")));
        });
    }

    [Fact]
    public void VoucherEntryFormsImportAsksForTheWarehouseFirst()
    {
        With(OpenOpname(), form =>
        {
            Field<ComboBoxEdit>(form, "warehouseCombo").EditValue = string.Empty;
            Assert.Equal(new[] { StringResolver.sen(-1291982599) }, Answer(() => Field<SimpleButton>(form, "importButton").PerformClick(), "OK"));
        });
    }

    [Fact]
    public void VoucherEntryFormsSaveWithNoWarehouseChosenSaysSo()
    {
        With(OpenOpname(), form =>
        {
            Field<ComboBoxEdit>(form, "warehouseCombo").EditValue = null;
            DataTable lines = (DataTable)Field<GridControl>(form, "gridControl").DataSource;
            AddCountLine(lines);
            Assert.Equal(new[] { StringResolver.sen(-1292202740) + StringResolver.sen(-1292203314) }, Answer(() => Field<SimpleButton>(form, "saveButton").PerformClick()));
            Assert.Single(lines.Rows);
        });
    }

    [Theory]
    [InlineData(7)]
    [InlineData(13)]
    public void VoucherEntryFormsSaveReachesTheServerAndItsRefusalIsShown(int counted)
    {
        With(OpenOpname(), form =>
        {
            DataTable lines = (DataTable)Field<GridControl>(form, "gridControl").DataSource;
            AddCountLine(lines, counted);
            // The count's table is named by the string table, so the server refuses the batch and
            // the result dialog shows the server's reason; the rows stay to be saved again.
            Assert.Equal(new[] { "ResultDialog: " + StringResolver.sen(-1292102658) }, Answer(() => Field<SimpleButton>(form, "saveButton").PerformClick()));
            Assert.Single(lines.Rows);
        });
    }

    [Fact]
    public void VoucherEntryFormsSerialsOfASurplusOpenAtTheLinesUnitCost()
    {
        With(OpenOpname(), form =>
        {
            DataTable lines = (DataTable)Field<GridControl>(form, "gridControl").DataSource;
            AddCountLine(lines, 13);
            lines.Rows[0][StringResolver.sen(-1292658103)] = StringResolver.sen(-1292826780);
            lines.Rows[0][StringResolver.sen(-1292764389)] = 2.5m;
            Field<GridView>(form, "gridView").FocusedRowHandle = 0;
            decimal price = -1m;
            Answer(() => Field<SimpleButton>(form, "detailButton").PerformClick(), (Action<Form>)(dialog => price = Field<decimal>(dialog, "price")));
            // A serial line without its serials keeps the count from closing.
            lines.Rows.Clear();
            Assert.Equal(2.5m, price);
        });
    }

    /// <summary>
    /// Adds a new, unsaved count line of the test's item to the count's lines: 10 in the books,
    /// 7 counted unless said (a shortage of 3), of the one category whose lines the counts write.
    /// </summary>
    static void AddCountLine(DataTable lines, decimal counted = 7m)
    {
        DataRow line = lines.NewRow();
        line[StringResolver.sen(-1292813052)] = "E" + Run;
        line[StringResolver.sen(-1292789343)] = LineStatusNew;
        line[StringResolver.sen(-1292764032)] = "I" + Run;
        line[StringResolver.sen(-1292806155)] = StringResolver.sen(-1292812448);
        line[StringResolver.sen(-1292507638)] = 10m;
        line[StringResolver.sen(-1292507621)] = counted;
        line[StringResolver.sen(-1292507606)] = counted - 10m;
        lines.Rows.Add(line);
    }

    /// <summary>
    /// The text typed into the column's cell of the grid's new line, Down pressed (the line is
    /// refused for its empty item code and stays new), then the test's item code typed into that
    /// line: the item name the line then holds.
    /// </summary>
    static object KeepWithoutItemThenType(Form form, GridControl grid, GridColumn column, string text, GridColumn itemColumn)
    {
        Type(grid, column, text);
        Answer(() => LineGridKeysTests.Press(form, Keys.Down));
        Type(grid, itemColumn, "I" + Run);
        return ((GridView)grid.MainView).GetRowCellValue(GridControl.NewItemRowHandle, StringResolver.sen(-1292782629));
    }

    /// <summary>A stock count (opname) opened by the administrator on the test's own warehouse and item.</summary>
    static VoucherEntryForm OpenOpname()
    {
        AddWarehouseAndItem();
        VoucherEntryForm form = new VoucherEntryForm();
        Assert.Empty(Answer(() => { form.Show(); Application.DoEvents(); }));
        Field<ComboBoxEdit>(form, "warehouseCombo").EditValue = "W" + Run;
        return form;
    }

    /// <summary>A stock count opened by the administrator, on an open warehouse of the test's own, with an item of its own.</summary>
    static JournalEntryForm2 OpenStockCount()
    {
        AddWarehouseAndItem();
        JournalEntryForm2 form = new JournalEntryForm2();
        Assert.Empty(Answer(() => { form.Show(); Application.DoEvents(); }));
        Field<ComboBoxEdit>(form, "cbWarehouse").EditValue = "W" + Run;
        return form;
    }

    [Fact]
    public void TransactionFormRefusesToSaveAnEmptyDocument()
    {
        With(OpenOpeningStock(), form => ClickSays(form, "saveButton", StringResolver.sen(-1292091375)));
    }

    [Fact]
    public void TransactionFormsLineKeptWithoutAnItemStaysNewAndTakesTheItemTypedAfter()
    {
        AddWarehouseAndItem();
        With(OpenOpeningStock(), form =>
        {
            Assert.Equal("Bolt " + Run, KeepWithoutItemThenType(form, Field<GridControl>(form, "grid"), Field<GridColumn>(form, "quantityColumn"), "2", Field<GridColumn>(form, "itemCodeColumn")));
        });
    }

    [Fact]
    public void TransactionFormsSaveStopsAtASerialLineWithoutItsOrderRowsAndLogsIt()
    {
        With(OpenOpeningStock(), form =>
        {
            DataTable lines = (DataTable)Field<GridControl>(form, "grid").DataSource;
            DataRow line = lines.NewRow();
            line[StringResolver.sen(-1292813052)] = "R" + Run;
            line[StringResolver.sen(-1292789343)] = LineStatusNew;
            line[StringResolver.sen(-1292658103)] = StringResolver.sen(-1292826780);
            line[StringResolver.sen(-1292764032)] = "I" + Run;
            line[StringResolver.sen(-1292803198)] = 2m;
            line[StringResolver.sen(-1292202894)] = 1m;
            lines.Rows.Add(line);
            // Two serial-tracked units need two order rows; the line has none, so the save stops
            // with the warning and the mismatches go to the log under the local application data.
            List<string> shown = Answer(() => Field<SimpleButton>(form, "saveButton").PerformClick(), "OK");
            Assert.Single(shown);
            Assert.Contains("I" + Run, shown[0]);
            string log = Field<string>(form, "logFilePath");
            try
            {
                Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), log);
                Assert.Contains("I" + Run, File.ReadAllText(log));
            }
            finally
            {
                // The log's name is joined to its folder's without a separator (hidden strings),
                // so the file lies beside the folder.
                File.Delete(log);
                Directory.Delete(Field<string>(form, "logFolder"), true);
            }
        });
    }

    [Fact]
    public void TransactionFormsTypedLineCanBeRemovedAndTheSaveOfAnotherGoesOnToTheServer()
    {
        AddWarehouseAndItem();
        With(OpenOpeningStock(), form =>
        {
            DataTable lines = (DataTable)Field<GridControl>(form, "grid").DataSource;
            foreach (string code in new[] { "R" + Run, "S" + Run })
            {
                DataRow line = lines.NewRow();
                line[StringResolver.sen(-1292813052)] = code;
                line[StringResolver.sen(-1292789343)] = LineStatusNew;
                line[StringResolver.sen(-1292764032)] = "I" + Run;
                line[StringResolver.sen(-1292803198)] = 2m;
                line[StringResolver.sen(-1292202894)] = 1m;
                lines.Rows.Add(line);
            }
            Field<GridView>(form, "gridView").FocusedRowHandle = 0;
            Assert.Single(Answer(() => Field<SimpleButton>(form, "removeButton").PerformClick(), "Yes"));
            Assert.Equal("S" + Run, Assert.Single(lines.Rows.Cast<DataRow>())[StringResolver.sen(-1292813052)]);
            // The line's insert is a hidden table's, so the server refuses it and the failure is shown.
            List<string> shown = Answer(() => Field<SimpleButton>(form, "saveButton").PerformClick(), "OK");
            Assert.StartsWith("MessageForm: ", Assert.Single(shown));
        });
    }

    [Fact]
    public void TransactionFormsDeleteAsksAndShowsTheServersRefusal()
    {
        With(OpenOpeningStock(), form =>
        {
            // No approval is needed in the default access mode; the reversal's SQL is hidden, so
            // the server refuses it and DialogLauncher's message says so.
            List<string> shown = Answer(() => Field<SimpleButton>(form, "deleteButton").PerformClick(), "Yes");
            Assert.Equal(2, shown.Count);
            Assert.Equal(StringResolver.sen(-1292087451), shown[0]);
            Assert.StartsWith("MessageForm: ", shown[1]);
        });
    }

    [Fact]
    public void TransactionFormsReportWindowShowsTheReportOfTheTypedDocument()
    {
        With(OpenOpeningStock(), form =>
        {
            Action<Form> report = dialog =>
            {
                dialog.Controls.Find("documentEdit", true).Single().Text = "OS-1";
                dialog.Controls.Find("okButton", true).Cast<Button>().Single().PerformClick();
            };
            List<string> shown = Answer(() => Field<SimpleButton>(form, "reportButton").PerformClick(), report);
            Assert.Equal(new[] { "ReportDialog: Report", "PreviewForm: Preview " + StringResolver.sen(-1292788778) + " OS-1" }, shown);
        });
    }

    [Fact]
    public void TransactionFormsUnattendedPostingFailsWhenTheSessionRowsCannotBeRead()
    {
        SignIn();
        // DialogRunner's way: no window, BeginSession, then PostAllEntries. The session's rows are
        // read by a hidden query that the server refuses; LoadSessionRows then returns before it
        // makes the line table, and the posting stops on the missing table.
        using (TransactionForm form = new TransactionForm())
        {
            form.BeginSession("1");
            string message;
            Assert.Throws<NullReferenceException>(() => form.PostAllEntries(out message));
        }
    }

    /// <summary>The opening stock document opened by the administrator.</summary>
    static TransactionForm OpenOpeningStock()
    {
        SignIn();
        TransactionForm form = new TransactionForm();
        Assert.Empty(Answer(() => { form.Show(); Application.DoEvents(); }));
        return form;
    }

    [Fact]
    public void LookupDialogAddsACustomerThroughItsRecordWindow()
    {
        LookupDialog list = OpenCustomerList();
        try
        {
            Assert.Empty(Answer(() => Field<SimpleButton>(list, "btnAdd").PerformClick()));
            EntryEditForm3 record = Application.OpenForms.OfType<EntryEditForm3>().Single();
            record.Controls.Find("codeEdit", true).Single().Text = "K" + Run;
            record.Controls.Find("nameEdit", true).Single().Text = "Customer " + Run;
            Answer(() => record.Controls.Find("okButton", true).Cast<Button>().Single().PerformClick());
            Assert.True(record.IsDisposed);
            Assert.Equal(1, Sql("UPDATE party SET phone = phone WHERE kind = 'customer' AND code = @p0", "K" + Run));
        }
        finally
        {
            Sql("DELETE FROM party WHERE code = @p0", "K" + Run);
            list.Close();
        }
    }

    [Fact]
    public void LookupDialogAsksForARowBeforeEditing()
    {
        LookupDialog list = OpenCustomerList();
        Assert.Equal(new[] { rb.sen(-1292807696) }, Answer(() => Field<SimpleButton>(list, "btnEdit").PerformClick(), "OK"));
        Assert.Empty(Application.OpenForms.OfType<EntryEditForm3>());
        list.Close();
    }

    [Fact]
    public void LookupDialogsPickerGivesNothingBackWhenClosedWithoutAPick()
    {
        SignIn();
        LookupDialog picker = new LookupDialog();
        int result = 0;
        Answer(() => result = picker.ShowPicker(), (Action<Form>)(dialog => Field<SimpleButton>(dialog, "btnClose").PerformClick()));
        Assert.Equal(2, result);
        Assert.Equal(string.Empty, picker.GetSelectedResult());
    }

    [Fact]
    public void LookupDialogsKeysAddNothingInViewOnlyMode()
    {
        SignIn();
        Assert.Empty(EntryTests.PressInMode(new LookupDialog(), AppSettings.AccessMode.ViewOnly, Keys.F9));
        // The record window the add opens is not modal.
        List<EntryEditForm3> opened = Application.OpenForms.OfType<EntryEditForm3>().ToList();
        opened.ForEach(record => record.Close());
        Assert.Empty(opened);
    }

    [Fact]
    public void LookupDialogOpensThePaymentReport()
    {
        LookupDialog list = OpenCustomerList();
        Sql("INSERT INTO payment (document_no, doc_type, amount, customer_code) VALUES (@p0, 'in', 12.5, @p1)", "P" + Run, "K" + Run);
        try
        {
            Answer(() => Field<SimpleButton>(list, "btnPayment").PerformClick());
            ReportForm2 report = Application.OpenForms.OfType<ReportForm2>().Single();
            Assert.Contains(report.Rows.Tables["payment"].Rows.Cast<DataRow>(), row => (string)row["document_no"] == "P" + Run);
            report.Close();
        }
        finally
        {
            Sql("DELETE FROM payment WHERE document_no = @p0", "P" + Run);
            list.Close();
        }
    }

    [Fact]
    public void RecordLookupFormAsksForARowBeforeDeletingAndClosesWithoutAChoice()
    {
        SignIn();
        RecordLookupForm form = new RecordLookupForm("K" + Run);
        Answer(() => { form.Show(); Application.DoEvents(); });
        Assert.Equal(new[] { StringResolver.sen(-1292807696) }, Answer(() => Field<SimpleButton>(form, "deleteButton").PerformClick(), "OK"));
        Field<SimpleButton>(form, "closeButton").PerformClick();
        Assert.Equal(2, Field<int>(form, "dialogResultCode"));
        Assert.True(form.IsDisposed);
    }

    /// <summary>The customer list as the menu opens it (a list, not a picker), for the administrator.</summary>
    static LookupDialog OpenCustomerList()
    {
        SignIn();
        LookupDialog list = new LookupDialog();
        Assert.Empty(Answer(() => { list.Show(); Application.DoEvents(); }));
        return list;
    }

    [Fact]
    public void JournalEntryForm3RefusesASettlementWithoutAReference()
    {
        With(OpenSettlement(), form => ClickSays(form, "btnSave", StringResolver.sen(-1292202667)));
    }

    [Fact]
    public void JournalEntryForm3sBrowseClosedWithoutAPickLeavesTheReferenceEmpty()
    {
        With(OpenSettlement(), form =>
        {
            Action<Form> closePicker = picker => Field<SimpleButton>(picker, "btnClose").PerformClick();
            List<string> shown = Answer(() => Field<SimpleButton>(form, "btnBrowse").PerformClick(), closePicker);
            Assert.StartsWith("RecordBrowserForm2: ", shown.Single());
            Assert.Equal(string.Empty, Field<LookUpEdit>(form, "lookupRefer").EditValue);
        });
    }

    [Fact]
    public void JournalEntryForm3AsksForARowBeforeRemovingOne()
    {
        With(OpenSettlement(), form => ClickSays(form, "btnRemove", StringResolver.sen(-1292632852)));
    }

    [Fact]
    public void JournalEntryForm3DiscardsANewSettlementOnDelete()
    {
        JournalEntryForm3 form = OpenSettlement();
        Assert.Equal(new[] { StringResolver.sen(-1292190026) }, Answer(() => Field<SimpleButton>(form, "btnDelete").PerformClick(), "Yes"));
        Assert.Equal(DataHelper.EditMode.AddBack, Field<DataHelper.EditMode>(form, "editMode"));
        Assert.False(Field<SimpleButton>(form, "btnSave").Enabled);
        Assert.True(Field<SimpleButton>(form, "btnNew").Enabled);
        // Nothing is left unsaved, so the form closes without asking.
        Assert.Empty(Answer(() => form.Close()));
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void JournalEntryForm3SaysWhenAnOpenedSettlementsStoredRowsCannotBeRead()
    {
        SignIn();
        Sql("INSERT INTO account (code, name) VALUES (@p0, @p0) ON CONFLICT (code) DO NOTHING", "R" + Run);
        JournalEntryForm3 form = new JournalEntryForm3("S" + Run, StringResolver.sen(-1292174054));
        Answer(() => { form.Show(); Application.DoEvents(); });
        With(form, settlement =>
        {
            // The settlement's stored header is read by a hidden query, so the form opens empty:
            // its reference (an account of the test's own), warehouse, a row and its total are given here.
            foreach (string[] lookup in new[] { new[] { "lookupRefer", "R" + Run }, new[] { "lookupWarehouse", "W" + Run } })
            {
                DataTable values = new DataTable();
                values.Columns.Add("code");
                values.Rows.Add(lookup[1]);
                LookUpEdit edit = Field<LookUpEdit>(settlement, lookup[0]);
                edit.Properties.DataSource = values;
                edit.Properties.ValueMember = "code";
                edit.Properties.DisplayMember = "code";
                edit.EditValue = lookup[1];
            }
            DataTable rows = Field<DataTable>(settlement, "itemTable");
            rows.Rows.Add(rows.NewRow());
            Field<GridControl>(settlement, "gridItems").DataSource = rows;
            Field<TextEdit>(settlement, "txtCode").EditValue = "S" + Run;
            Field<TextEdit>(settlement, "txtDebit").EditValue = 10m;
            // The stored rows' read is a hidden string, which the server refuses: the save stops
            // with the form's failure message (-1292203743).
            Assert.Equal(new[] { "MessageForm: " + StringResolver.sen(-1292203743) }, Answer(() => Field<SimpleButton>(settlement, "btnSave").PerformClick(), "OK"));
        });
    }

    /// <summary>A new receiving settlement as the menu opens it, for the administrator.</summary>
    static JournalEntryForm3 OpenSettlement()
    {
        SignIn();
        JournalEntryForm3 form = new JournalEntryForm3(StringResolver.sen(-1292174054));
        Assert.Empty(Answer(() => { form.Show(); Application.DoEvents(); }));
        return form;
    }

    [Fact]
    public void TheJournalsMenuOpensTheGroupsFormsAsChildrenOfTheMainWindow()
    {
        SignIn();
        using (MainWindow window = new MainWindow())
        {
            window.Show();
            ToolStripMenuItem journals = (ToolStripMenuItem)window.MainMenuStrip.Items["journalsMenu"];
            Assert.Equal(11, journals.DropDownItems.Count);
            Answer(() => journals.DropDownItems["JournalEntryForm (" + AccountTypes.aceg + ")"].PerformClick());
            JournalEntryForm voucher = Assert.IsType<JournalEntryForm>(window.MdiChildren.Single());
            Assert.Equal(AccountTypes.aceg, Field<string>(voucher, "fmKind"));
            Close(voucher, "No");
        }
    }

    /// <summary>Signs in and adds an open warehouse and a counted item (bolts, in pieces) of the test's own.</summary>
    static void AddWarehouseAndItem()
    {
        SignIn();
        Sql("INSERT INTO warehouse (code, name) VALUES (@p0, @p0) ON CONFLICT (code) DO NOTHING", "W" + Run);
        Sql("INSERT INTO item (code, name, unit, category) VALUES (@p0, @p1, 'PCS', @p2) ON CONFLICT (code) DO NOTHING", "I" + Run, "Bolt " + Run, StringResolver.sen(-1292812448));
    }

    /// <summary>
    /// A payment voucher (AccountTypes.acee), new or opened by its code, opened by the administrator,
    /// with a cash account (the header's) and a rent account (a line's) of the test's own in the chart.
    /// </summary>
    static JournalEntryForm OpenVoucher(string code = null)
    {
        SignIn();
        // The currency's operation is blank, so a line's amount counts at its own rate.
        Sql("INSERT INTO currency (code, operation) VALUES (@p0, '') ON CONFLICT (code) DO NOTHING", Currency);
        Sql("INSERT INTO account (code, name, currency) VALUES (@p0, @p1, @p2) ON CONFLICT (code) DO NOTHING", StringResolver.sen(-1292815893) + "C" + Run, "Cash " + Run, Currency);
        Sql("INSERT INTO account (code, name, currency) VALUES (@p0, @p1, @p2) ON CONFLICT (code) DO NOTHING", "L" + Run, "Rent " + Run, Currency);
        JournalEntryForm form = code == null ? new JournalEntryForm(AccountTypes.acee) : new JournalEntryForm(code, AccountTypes.acee);
        Assert.Empty(Answer(() => { form.Show(); Application.DoEvents(); }));
        Field<SearchLookUpEdit>(form, "lkpAcct").EditValue = StringResolver.sen(-1292815893) + "C" + Run;
        Field<ComboBoxEdit>(form, "cmbCurr").EditValue = Currency;
        return form;
    }

    /// <summary>The serial-number table of document lines, in the columns DetailForm2 reads and writes.</summary>
    static DataTable SerialTable()
    {
        DataTable table = new DataTable();
        foreach (int key in new[] { -1292813052, -1292234194, -1292789343, -1292764032, -1292149093 })
        {
            table.Columns.Add(StringResolver.sen(key));
        }
        table.Columns.Add(StringResolver.sen(-1292764141), typeof(decimal));
        return table;
    }

    /// <summary>Tells this run's rows apart from those of other runs.</summary>
    static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 8);

    /// <summary>A currency of the test's own.</summary>
    static readonly string Currency = "U" + Run;

    /// <summary>The session's settings, with the administrator signed in.</summary>
    static void SignIn()
    {
        Program.LoadSettings();
        AppContext.UserId = "admin";
    }

    /// <summary>Runs a statement of the test's own, its values as parameters @p0, @p1...</summary>
    static int Sql(string text, params object[] values)
    {
        return AppContext.Connection.Use(db =>
        {
            using (Npgsql.NpgsqlCommand command = new Npgsql.NpgsqlCommand(text, db))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("p" + i, values[i]);
                }
                return command.ExecuteNonQuery();
            }
        });
    }

    /// <summary>Types the text into the column's cell of the grid's new row and leaves the cell, as the user does.</summary>
    static void Type(GridControl grid, GridColumn column, string text)
    {
        Answer(() =>
        {
            grid.Focus();
            DataGridViewColumn cellColumn = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == column);
            grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[cellColumn.Index];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Application.DoEvents();
        });
    }

    /// <summary>Runs the check on the open form, then closes it, answering its save prompt No.</summary>
    static void With<T>(T form, Action<T> check) where T : Form
    {
        try
        {
            check(form);
        }
        finally
        {
            Close(form, "No");
        }
    }

    /// <summary>Clicks the form's button and checks that it says just the message (answered OK).</summary>
    static void ClickSays(Form form, string button, string message)
    {
        Assert.Equal(new[] { message }, Answer(() => Field<SimpleButton>(form, button).PerformClick(), "OK"));
    }

    /// <summary>Closes the form, answering its save prompt.</summary>
    static void Close(Form form, string answer)
    {
        if (!form.IsDisposed)
        {
            Answer(() => form.Close(), answer);
        }
    }

    /// <summary>Runs one of the form's own methods, as its handlers do.</summary>
    static void Invoke(object owner, string method, params object[] arguments)
    {
        owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, arguments);
    }

    /// <summary>
    /// Runs <paramref name="work"/> and answers, in turn, each modal window that opens meanwhile:
    /// a string answer clicks the button of that text (a message box's "OK", "Yes", "No"), an
    /// <c>Action&lt;Form&gt;</c> answer drives the window itself. A window beyond the answers is
    /// closed and counted. Hands back what every modal window seen says (see TextOf).
    /// </summary>
    internal static List<string> Answer(Action work, params object[] answers)
    {
        List<string> seen = new List<string>();
        HashSet<Form> handled = new HashSet<Form>();
        Exception error = null;
        EventHandler answerNext = (sender, e) =>
        {
            Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !handled.Contains(f));
            if (modal == null)
            {
                return;
            }
            handled.Add(modal);
            object answer = seen.Count < answers.Length ? answers[seen.Count] : null;
            seen.Add(TextOf(modal));
            // The answer runs as a message of the window's own loop, so that the timer keeps
            // ticking for a window the answer itself opens.
            modal.BeginInvoke((MethodInvoker)(() =>
            {
                try
                {
                    if (answer is Action<Form> drive)
                    {
                        drive(modal);
                    }
                    else if (answer is string text)
                    {
                        modal.Controls.OfType<Button>().First(b => b.Text.Replace("&", string.Empty) == text).PerformClick();
                    }
                }
                catch (Exception answerError)
                {
                    error = error ?? answerError;
                }
                if (modal.Visible)
                {
                    modal.Close();
                }
            }));
        };
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += answerNext;
            timer.Start();
            work();
        }
        if (error != null)
        {
            throw new InvalidOperationException("A modal window could not be answered.", error);
        }
        return seen;
    }

    /// <summary>What a modal window says: a message box's text, else the window's type and caption.</summary>
    static string TextOf(Form modal)
    {
        FieldInfo text = modal.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
        return text != null ? (string)text.GetValue(modal) : modal.GetType().Name + ": " + modal.Text;
    }

    /// <summary>The form's own field of that name (its controls are named by hidden keys).</summary>
    internal static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }
}
