/*
 * Keeps a document's item lines in step with stored rows and drives the item and detail grids.
 * Grid edit handlers mark rows with a state, reprice lines and recompute totals. ImportDetailRows,
 * ExportHeaderRows and ExportLinesByType turn stored rows and the three line tables into Insert,
 * Update and Delete operations queued on a BatchWriter passed by ref; nothing here runs them. The
 * first two act only when the reference typed in referenceEdit differs from currentDocNumber, and
 * each assigns a fresh DataAccess to queryExecutor. ExportLinesByType reuses whatever
 * queryExecutor already holds. The other handlers open dialogs, load images, validate rows, lay
 * out controls and map shortcut keys.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public sealed partial class ItemLinesForm : XtraForm
{
    /// <summary>
    /// Queues one Update per stored detail row of the given invoice type, giving each row an id
    /// built from the branch code and the new reference. Returns -1 when Query gives a positive
    /// result, and 0 otherwise, including when the reference is unchanged and nothing is queued.
    /// </summary>
    private int ImportDetailRows(ref BatchWriter writer, string invoiceType)
    {
        string str;
        string str2 = string.Empty;
        string str3;
        string str4;
        string str5 = string.Empty;
        str = string.Empty;
        // Only a changed reference leads to a query or to queued operations. With an unchanged
        // reference the method falls straight through to return 0.
        if (!this.referenceEdit.Text.Trim().Equals(this.currentDocNumber))
        {
            // The invoice type picks one of two stored commands. Any type other than the one
            // compared here gets the second command.
            if (invoiceType.Trim().Equals(StringResolver.Get(-1292795527)))
            {
                str2 = StringResolver.Get(-1292664238);
            }
            else
            {
                str2 = StringResolver.Get(-1292663870);
            }
            // The DataAccess created here stays in queryExecutor after the method ends, and
            // ExportLinesByType picks it up from there.
            this.queryExecutor = new DataAccess(AppContext.CurrentUser);
            this.queryExecutor.LoadCommand(str2);
            // Rows are read under currentDocNumber, the number they are stored under until the new
            // id is written.
            this.queryExecutor.SetParameter(StringResolver.Get(-1292768598), this.currentDocNumber);
            this.queryExecutor.SetParameter(StringResolver.Get(-1292663991), invoiceType);
            DataTable table = null;
            if (this.queryExecutor.Query(StringResolver.Get(-1292884508), ref table, true) > 0)
            {
                return -1;
            }
            // Resetting the counter makes the count appended to third-kind ids start at 1 in each
            // call.
            this.detailRowCount = 0;
            foreach (DataRow row in table.Rows)
            {
                this.detailRowCount++;
                // str5 keeps the row's current id, which becomes the match condition of the update
                // below.
                str5 = DataHelper.ToText(row[StringResolver.Get(-1292791929)]);
                str3 = DataHelper.ToText(row[StringResolver.Get(-1292663962)]);
                str4 = DataHelper.ToText(row[StringResolver.Get(-1292764272)]);
                decimal amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292663957)]);
                decimal num2 = DataHelper.ToDecimal(row[StringResolver.Get(-1292663937)]);
                // The kind column chooses the id layout. The first kind joins the branch code, the
                // separator, the reference, a fixed piece and the str4 value. The second kind also
                // puts the amount between them. The third kind uses num2 formatted with a resolved
                // format string, followed by the tick count and the running row count. Example:
                // with branch B, reference R and str4 value V, the first layout reads B,
                // separator, R, fixed piece, V.
                if (str3.Equals(StringResolver.Get(-1292826700)))
                {
                    str = AppSettings.BranchCode + StringResolver.Get(-1292815795) + this.referenceEdit.Text.Trim() + StringResolver.Get(-1292664049) + str4;
                }
                else if (str3.Equals(StringResolver.Get(-1292826836)))
                {
                    str = AppSettings.BranchCode + StringResolver.Get(-1292815795) + this.referenceEdit.Text.Trim() + StringResolver.Get(-1292664043) + amount.ToString() + StringResolver.Get(-1292815795) + str4;
                }
                else if (str3.Equals(StringResolver.Get(-1292826852)))
                {
                    // Ends the id with DateTime.Now.Ticks so repeated ids differ. Ticks can repeat
                    // for rows written in quick succession, so the running row count is added too.
                    str = AppSettings.BranchCode + StringResolver.Get(-1292815795) + this.referenceEdit.Text.Trim() + StringResolver.Get(-1292664037) + num2.ToString(StringResolver.Get(-1292664031)) + StringResolver.Get(-1292815795) + str4 + StringResolver.Get(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Get(-1292815795) + this.detailRowCount.ToString();
                }
                // Each row becomes its own Update on the table that was queried. It sets the id
                // column to the new string where the id equals the old one. EndOperation closes
                // the operation before the next row begins.
                writer.AddOperation(BatchWriter.BatchOperation.Update, StringResolver.Get(-1292884508));
                writer.SetValue(StringResolver.Get(-1292791929), str);
                writer.AddCondition(StringResolver.Get(-1292791929), StringResolver.Get(-1292828373), str5, string.Empty);
                writer.EndOperation();
            }
        }
        return 0;
    }

    /// <summary>
    /// Renumbers the stored header rows of the current document. Each row's id becomes the branch
    /// code, the new reference, the current tick count and a running count, joined by the
    /// separator. Returns -1 when Query gives a positive result, and 0 otherwise.
    /// </summary>
    private int ExportHeaderRows(ref BatchWriter writer)
    {
        DataTable table = null;
        string commandName = string.Empty;
        int num = -1;
        if (!this.referenceEdit.Text.Trim().Equals(this.currentDocNumber))
        {
            commandName = StringResolver.Get(-1292654303);
            this.queryExecutor = new DataAccess(AppContext.CurrentUser);
            this.queryExecutor.LoadCommand(commandName);
            this.queryExecutor.SetParameter(StringResolver.Get(-1292658613), this.currentDocNumber);
            table = null;
            if (this.queryExecutor.Query(StringResolver.Get(-1292884532), ref table, true) > 0)
            {
                return num;
            }
            // The counter starts at 0 and is raised before use, so the first row gets 1. Example:
            // two rows read within the same tick T end in T then 1, and T then 2, so they still
            // differ.
            this.detailRowCount = 0;
            foreach (DataRow row in table.Rows)
            {
                this.detailRowCount++;
                string newId = AppSettings.BranchCode + StringResolver.Get(-1292815795) + this.referenceEdit.Text.Trim() + StringResolver.Get(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Get(-1292815795) + this.detailRowCount.ToString();
                writer.AddOperation(BatchWriter.BatchOperation.Update, StringResolver.Get(-1292884532));
                writer.SetValue(StringResolver.Get(-1292791929), newId);
                // The old id read from the stored row is the update's condition, so each operation
                // targets the row that carried that id.
                writer.AddCondition(StringResolver.Get(-1292791929), StringResolver.Get(-1292828373), DataHelper.ToText(row[StringResolver.Get(-1292791929)]), string.Empty);
                writer.EndOperation();
            }
        }
        num = 0;
        return num;
    }

    /// <summary>
    /// Syncs one line type. The type picks stockInTable, primaryCodeTable or secondaryCodeTable.
    /// Stored lines of that type are read, stored lines absent from the table are queued for
    /// deletion, and each table row is then queued according to its state column. An unrecognised
    /// type leaves lines null, and the method returns 0 after the delete pass.
    /// </summary>
    private int ExportLinesByType(ref BatchWriter writer, string lineType)
    {
        DataTable lines = null;
        if (lineType.Equals(StringResolver.Get(-1292817345)))
        {
            lines = this.stockInTable;
        }
        else if (lineType.Equals(StringResolver.Get(-1292657589)))
        {
            lines = this.primaryCodeTable;
        }
        else if (lineType.Equals(StringResolver.Get(-1292657583)))
        {
            lines = this.secondaryCodeTable;
        }
        // The separator, key column and table name are resolved once and reused in every id, value
        // and condition below.
        string separator = StringResolver.Get(-1292815795);
        string keyColumn = StringResolver.Get(-1292813052);
        string tableName = StringResolver.Get(-1292884491);
        string lineId = string.Empty;
        string state = string.Empty;
        string productCode = string.Empty;
        // This method does not create a DataAccess. queryExecutor must already hold one when it is
        // called.
        this.queryExecutor.LoadCommand(StringResolver.Get(-1292642684));
        // Stored lines are looked up under currentDocNumber, the number they are still saved
        // under when the reference was changed.
        this.queryExecutor.SetParameter(StringResolver.Get(-1292658613), this.currentDocNumber);
        this.queryExecutor.SetParameter(StringResolver.Get(-1292768695), lineType);
        DataTable stored = null;
        // A failed query returns -1, so the caller can tell that nothing was synced.
        if (this.queryExecutor.Query(tableName, ref stored, true) > 0)
        {
            return -1;
        }
        // A null result table skips the delete pass without error.
        if (stored != null)
        {
            foreach (DataRow storedRow in stored.Rows)
            {
                string storedId = DataHelper.ToText(storedRow[keyColumn]);
                // A stored line whose id is not found in the grid table is queued for deletion. If
                // lines is null, every stored line of this type is deleted, as long as FindRowIndex
                // returns -1 for a null table.
                if (DataHelper.FindRowIndex(lines, keyColumn, storedId) == -1)
                {
                    writer.AddOperation(BatchWriter.BatchOperation.Delete, tableName);
                    writer.AddCondition(keyColumn, StringResolver.Get(-1292828373), storedId, string.Empty);
                    writer.EndOperation();
                }
            }
        }
        // Returning here keeps the loop below from reading a null table. Any deletions already
        // queued stay in the writer.
        if (lines == null)
        {
            return 0;
        }
        // itemRowCount restarts on each call, so the count in generated ids runs from 1 within
        // each line type.
        this.itemRowCount = 0;
        foreach (DataRow row in lines.Rows)
        {
            state = DataHelper.ToText(row[StringResolver.Get(-1292789343)]);
            productCode = DataHelper.ToText(row[StringResolver.Get(-1292658218)]);
            this.itemRowCount++;
            string reference = this.referenceEdit.Text.Trim();
            // generatedId is built for every row, whatever its state. Example: branch B, reference
            // R, type T, product P, ticks K and count 3 give B, R, T, P, K and 3 joined by the
            // separator.
            string generatedId = AppSettings.BranchCode + separator + reference + separator + lineType + separator + productCode + separator + DateTime.Now.Ticks.ToString() + separator + this.itemRowCount.ToString();
            // Rows in the new state become Inserts with a freshly generated id. They carry the
            // current reference, the columns copied from the grid row, the current time and the
            // line type.
            if (state.Equals(StringResolver.Get(-1292793909)))
            {
                lineId = generatedId;
                writer.AddOperation(BatchWriter.BatchOperation.Insert, tableName);
                writer.SetValue(keyColumn, lineId);
                writer.SetValue(StringResolver.Get(-1292764032), reference);
                writer.SetValue(StringResolver.Get(-1292658218), DataHelper.ToText(row[StringResolver.Get(-1292658218)]));
                writer.SetValue(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
                writer.SetValue(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
                writer.SetValue(StringResolver.Get(-1292764141), DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]));
                writer.SetValue(StringResolver.Get(-1292790349), DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]));
                writer.SetValue(StringResolver.Get(-1292820357), DateTime.Now);
                writer.SetValue(StringResolver.Get(-1292801657), lineType);
                writer.EndOperation();
            }
            else if (state.Equals(StringResolver.Get(-1292793913)))
            {
                // Rows in the changed state are updated where the key equals the id they carry in
                // the grid. They receive a new generated id along with every copied column and a
                // fresh timestamp.
                lineId = DataHelper.ToText(row[keyColumn]);
                writer.AddOperation(BatchWriter.BatchOperation.Update, tableName);
                writer.SetValue(StringResolver.Get(-1292764032), reference);
                writer.SetValue(keyColumn, generatedId);
                writer.SetValue(StringResolver.Get(-1292658218), DataHelper.ToText(row[StringResolver.Get(-1292658218)]));
                writer.SetValue(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
                writer.SetValue(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
                writer.SetValue(StringResolver.Get(-1292764141), DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]));
                writer.SetValue(StringResolver.Get(-1292790349), DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]));
                writer.SetValue(StringResolver.Get(-1292820357), DateTime.Now);
                writer.SetValue(StringResolver.Get(-1292801657), lineType);
                writer.AddCondition(keyColumn, StringResolver.Get(-1292828373), lineId, string.Empty);
                writer.EndOperation();
            }
            else if (state.Equals(StringResolver.Get(-1292794809)))
            {
                // The grid row's existing id is again the match condition, so the stored line is
                // found before its key is replaced.
                lineId = DataHelper.ToText(row[keyColumn]);
                // This branch writes only the new key and the reference and leaves the line's
                // other columns as they are.
                writer.AddOperation(BatchWriter.BatchOperation.Update, tableName);
                writer.SetValue(StringResolver.Get(-1292764032), reference);
                writer.SetValue(keyColumn, generatedId);
                writer.AddCondition(keyColumn, StringResolver.Get(-1292828373), lineId, string.Empty);
                writer.EndOperation();
            }
        }
        // Rows whose state matches none of the three values queue nothing.
        return 0;
    }

    private void OnSearchClicked(object sender, EventArgs e)
    {
        this.RunSearch();
    }

    private void OnCloseClicked(object sender, EventArgs e)
    {
        base.Close();
    }

    /// <summary>
    /// View access to the category screen is checked first, and a failed check returns without
    /// opening anything. After the list form closes, the category combo is reloaded and the button
    /// states are refreshed.
    /// </summary>
    private void OnOpenCategoryClicked(object sender, EventArgs e)
    {
        if (!this.lookupDialog.CheckAccess(StringResolver.Get(-1292664740), AccessChecker.AccessLevel.View, true))
        {
            return;
        }
        RecordListForm form = new RecordListForm();
        form.ShowDialog();
        this.comboLoader.LoadCategories(this.categoryKey);
        this.UpdateButtons();
    }

    /// <summary>
    /// Works like the category handler, but for units. It checks access, shows the form modally,
    /// then reloads the unit combo from unitKey.
    /// </summary>
    private void OnOpenUnitClicked(object sender, EventArgs e)
    {
        if (!this.lookupDialog.CheckAccess(StringResolver.Get(-1292664735), AccessChecker.AccessLevel.View, true))
        {
            return;
        }
        MainForm4 form = new MainForm4();
        form.ShowDialog();
        this.comboLoader.LoadUnits(this.unitKey);
        this.UpdateButtons();
    }

    private void OnOpenReportClicked(object sender, EventArgs e)
    {
        ReportForm4 form = new ReportForm4();
        form.ShowDialog();
    }

    private void OnBrowseImageClicked(object sender, EventArgs e)
    {
        // Clearing FileName first means a cancelled dialog leaves it empty, so the current picture
        // is kept.
        this.imageDialog.FileName = string.Empty;
        this.imageDialog.Title = StringResolver.Get(-1292664718);
        this.imageDialog.Multiselect = false;
        this.imageDialog.Filter = StringResolver.Get(-1292664823);
        this.imageDialog.ShowDialog();
        if (!this.imageDialog.FileName.Trim().Equals(string.Empty))
        {
            ImageResizer resizer = new ImageResizer();
            string info = string.Empty;
            // The chosen file goes through ImageResizer with 300 as its size argument, and the
            // result replaces the picture.
            this.productPicture.Image = resizer.ResizeFromFile(this.imageDialog.FileName, 300, out info);
        }
        this.UpdateButtons();
    }

    private void OnClearImageClicked(object sender, EventArgs e)
    {
        this.productPicture.Image = null;
        this.UpdateButtons();
    }

    /// <summary>
    /// Any answer other than No goes ahead. In Add mode the form is only cleared. In every other
    /// mode it is cleared and the document is reloaded under currentDocNumber, which drops the
    /// unsaved edits.
    /// </summary>
    private void OnResetClicked(object sender, EventArgs e)
    {
        if (MessageBox.Show(string.Format(StringResolver.Get(-1292664798), new object[0]), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
        {
            if (this.editMode == DataHelper.EditMode.Add)
            {
                this.ClearForm();
            }
            else
            {
                this.ClearForm();
                this.LoadDocument(this.currentDocNumber);
            }
        }
    }

    /// <summary>
    /// Marks a detail row after an edit. Edits to the key, state and reference columns are skipped;
    /// the handler writes two of these itself, so its own writes do not re-mark the row. A row
    /// without a key gets the separator string as its reference and the new state. A keyed row that
    /// is not already new gets the changed state.
    /// </summary>
    private void OnGridCellChanged(object sender, CellValueChangedEventArgs e)
    {
        object newValue = e.Value;
        string key = string.Empty;
        string str2 = string.Empty;
        string str3 = string.Empty;
        // If a cell is null, ToString throws. The exception is swallowed and key stays empty, so
        // the row is handled as a new one.
        try
        {
            str3 = e.Column.FieldName;
            key = this.detailGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292813052)).ToString();
            str2 = this.detailGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }
        if (!((str3 == StringResolver.Get(-1292813052)) || (str3 == StringResolver.Get(-1292789343)) || (str3 == StringResolver.Get(-1292764032))))
        {
            if (key.Equals(string.Empty))
            {
                this.detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764032), StringResolver.Get(-1292815795));
                this.detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793909));
            }
            else if (!str2.Equals(StringResolver.Get(-1292793909)))
            {
                this.detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793913));
            }
        }
        this.UpdateButtons();
    }

    /// <summary>
    /// Rejects a row whose cell is non-empty but holds only whitespace. Example: two spaces fail,
    /// while an empty cell or "A" passes. If reading the cell throws, as with a null value, the row
    /// is left valid.
    /// </summary>
    private void OnValidateRowEntry(object sender, ValidateRowEventArgs e)
    {
        string str = string.Empty;
        try
        {
            str = this.detailGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292657191)).ToString();
        }
        catch (Exception)
        {
            return;
        }
        if (!str.Equals(string.Empty) && str.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            MessageBox.Show(StringResolver.Get(-1292664364), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    /// <summary>
    /// NoAction keeps the grid from taking its own action on a row that the validator rejected.
    /// </summary>
    private void OnInvalidRowIgnored(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = ExceptionMode.NoAction;
    }

    /// <summary>
    /// For four numeric columns, a negative cell value is written back as its absolute value, so -5
    /// becomes 5. Null and DBNull cells are left alone. Positive values are not written again, so
    /// no further change events are raised for them.
    /// </summary>
    private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
        string fieldName = e.Column.FieldName;
        int rowHandle = e.RowHandle;
        object obj2 = e.CellValue;
        if (obj2 != null)
        {
            if (obj2 != DBNull.Value)
            {
                decimal num3;
                if (((fieldName.Equals(StringResolver.Get(-1292657176)) || fieldName.Equals(StringResolver.Get(-1292657153))) || fieldName.Equals(StringResolver.Get(-1292657278))) || fieldName.Equals(StringResolver.Get(-1292657271)))
                {
                    num3 = 0M;
                    num3 = Convert.ToDecimal(obj2);
                    if (num3 < 0M)
                    {
                        num3 = Math.Abs(num3);
                        this.detailGridView.SetRowCellValue(rowHandle, fieldName, num3);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Deletes the selected detail row from storage by its key, and then from the grid. With no
    /// selection, GetSelectedRows()[0] throws; the handler then shows a message and returns.
    /// </summary>
    private void OnDeleteSelectedClicked(object sender, EventArgs e)
    {
        int selectedRow = -1;
        string str = string.Empty;
        try
        {
            selectedRow = this.detailGridView.GetSelectedRows()[0];
            str = this.detailGridView.GetRowCellValue(selectedRow, StringResolver.Get(-1292813052)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.Get(-1292665883), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (MessageBox.Show(string.Format(StringResolver.Get(-1292664324), new object[0]), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            try
            {
                this.queryExecutor.BeginCommand(DataAccess.CommandKind.Delete, StringResolver.Get(-1292884939));
                this.queryExecutor.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), str, string.Empty);
                // The audit entry is written only when Execute returns 0. The grid row is removed
                // whatever Execute returns, but not when it throws.
                if (this.queryExecutor.Execute() == 0)
                {
                    AuditLog.Write(AuditLog.TelemetryEvent.Delete, this.referenceEdit.Text, StringResolver.Get(-1292664501), AuditLog.AuditSource.System, AccessChecker.AccessLevel2, AppSettings.UserCode, DataHelper.GetHostName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, this.logSource);
                }
                this.detailGridView.DeleteRow(selectedRow);
            }
            catch (Exception exception)
            {
                MessageBox.Show(string.Format(StringResolver.Get(-1292807932), exception.Message), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        this.UpdateButtons();
    }

    /// <summary>
    /// Handles edits to three item-grid columns and then recomputes totals. Choosing a product
    /// fills the row from lineRecord and amountCalculator. Editing the count or the price sets the
    /// line amount to price times count and marks a row that is not new as changed.
    /// </summary>
    private void OnItemCellChanged(object sender, CellValueChangedEventArgs e)
    {
        decimal num;
        decimal num2;
        string unit;
        string str2;
        decimal num3;
        string str3;
        object newValue = e.Value;
        num2 = 0M;
        num = 0M;
        num3 = 0M;
        str3 = string.Empty;
        unit = string.Empty;
        str2 = string.Empty;
        string str6 = string.Empty;
        int rowHandle = -1;
        try
        {
            str6 = this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }
        if (e.Column.FieldName.Equals(StringResolver.Get(-1292658218)))
        {
            str2 = Convert.ToString(e.Value);
            str2 = this.lineRecord.GetCode();
            str3 = this.lineRecord.GetDescription();
            unit = this.lineRecord.GetUnit();
            num2 = this.lineRecord.GetPrice();
            // The count defaults to 1 only when the conversion throws, as it does for DBNull. A
            // null cell converts to 0.
            num3 = 1M;
            try
            {
                num3 = Convert.ToDecimal(this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198)));
            }
            catch (Exception)
            {
            }
            // The price from lineRecord is replaced by amountCalculator's unit price for this code
            // and unit, with 1 as the last argument.
            num2 = this.amountCalculator.GetUnitPrice(str2, unit, AppSettings.ServerVersion, 1M);
            string key = string.Empty;
            if (rowHandle <= 0)
            {
                if (!str6.Equals(StringResolver.Get(-1292793909)))
                {
                    this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793909));
                }
                // Clears the key so that an existing line switched to another item is treated by
                // id as unsaved. Its state is set to new as well.
                this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292813052), key);
                this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292782629), str3);
                this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996), unit);
                this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198), num3);
                this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), num2);
            }
            else
            {
                this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292782629), str3);
                this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996), unit);
                this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198), num3);
                this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), num2);
            }
            // The item combo is reloaded with the chosen code once the row has been filled.
            this.comboLoader.LoadItems(this.itemCodeKey, str2);
        }
        else if (e.Column.FieldName.Equals(StringResolver.Get(-1292803198)))
        {
            try
            {
                str2 = this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658218)).ToString();
                unit = this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996)).ToString();
                // A negative count is made positive before use. Example: an entry of -3 with unit
                // price 2.50 stores 2.50 as the price and 7.50 as the amount.
                num3 = Math.Abs(Convert.ToDecimal(newValue));
                num2 = this.amountCalculator.GetUnitPrice(str2, unit, AppSettings.ServerVersion, 1M);
                num = num2 * num3;
                this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), num2);
                this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292790349), num);
                if (!str6.Equals(StringResolver.Get(-1292793909)))
                {
                    this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.Get(-1292764141)))
        {
            try
            {
                // Both price and count are made positive before they are multiplied. Text that is
                // not a number throws, and that exception is swallowed before any cell is written,
                // so the amount stays as it was.
                num2 = Math.Abs(Convert.ToDecimal(newValue));
                num3 = Math.Abs(Convert.ToDecimal(this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198))));
                num = num2 * num3;
                this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292790349), num);
                if (!str6.Equals(StringResolver.Get(-1292793909)))
                {
                    this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        // Totals are recomputed after every cell change, including changes to columns not handled
        // above.
        this.RecalculateTotals();
    }

    /// <summary>
    /// Reprices a row only when a product code is present and the focused column, rather than
    /// e.Column, is the unit column. The new unit comes from the event value. The amount column is
    /// not recomputed here.
    /// </summary>
    private void OnItemQuantityChanged(object sender, CellValueChangedEventArgs e)
    {
        string str = string.Empty;
        string unit = string.Empty;
        string str3 = string.Empty;
        decimal num4;
        num4 = 0M;
        try
        {
            str = Convert.ToString(this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658218)));
            Convert.ToDecimal(this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198)));
            str3 = this.itemGridView.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }
        if (!str.Equals(string.Empty))
        {
            if (str3.Equals(StringResolver.Get(-1292763996)))
            {
                unit = Convert.ToString(e.Value);
                num4 = this.amountCalculator.GetUnitPrice(str, unit, AppSettings.ServerVersion, 1M);
                this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), num4);
                this.RecalculateTotals();
            }
        }
    }

    /// <summary>
    /// Sums the amount column over all three line tables into a single figure. Example: amounts 10,
    /// 5 and 2.5 spread across the tables give 17.5.
    /// </summary>
    private void RecalculateTotals()
    {
        decimal num = 0M;
        foreach (DataRow row in this.stockInTable.Rows)
        {
            num += DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]);
        }
        foreach (DataRow row2 in this.primaryCodeTable.Rows)
        {
            num += DataHelper.ToDecimal(row2[StringResolver.Get(-1292790349)]);
        }
        foreach (DataRow row3 in this.secondaryCodeTable.Rows)
        {
            num += DataHelper.ToDecimal(row3[StringResolver.Get(-1292790349)]);
        }
        this.subtotalEdit.EditValue = num;
        this.totalEdit.EditValue = num;
        // The final total follows the sum only for one resolved payment type, and only while the
        // override box is unchecked. Otherwise it keeps its value.
        if (this.paymentTypeEdit.EditValue.ToString().Equals(StringResolver.Get(-1292827420)) && !this.overrideCheck.Checked)
        {
            this.finalTotalEdit.EditValue = num;
        }
        this.UpdateButtons();
    }

    /// <summary>
    /// Both the product code and the unit must be non-blank. Each failing check marks the row
    /// invalid and sends the key sequence, so the keys are sent twice when both fail. newRowPending
    /// is cleared even for a rejected row, but not when reading a cell throws.
    /// </summary>
    private void OnItemRowValidating(object sender, ValidateRowEventArgs e)
    {
        string str = string.Empty;
        string str2 = string.Empty;
        try
        {
            str = this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658218)).ToString();
            str2 = this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996)).ToString();
        }
        catch (Exception)
        {
            return;
        }
        if (str.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.Get(-1292794871));
        }
        if (str2.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.Get(-1292794871));
        }
        this.newRowPending = false;
    }

    private void OnItemRowUpdated(object sender, RowObjectEventArgs e)
    {
        this.RecalculateTotals();
    }

    private void OnItemInvalidRow(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = ExceptionMode.NoAction;
    }

    private void OnRefreshItems(object sender, EventArgs e)
    {
        this.ReloadItems();
        this.UpdateButtons();
    }

    /// <summary>
    /// Removes the selected row from the grid only, with no storage call. A missing selection or a
    /// null key throws, which shows a message and returns. Totals are recomputed even when the user
    /// answers No.
    /// </summary>
    private void OnDeleteItemClicked(object sender, EventArgs e)
    {
        int selectedRow = -1;
        try
        {
            selectedRow = this.itemGridView.GetSelectedRows()[0];
            this.itemGridView.GetRowCellValue(selectedRow, StringResolver.Get(-1292813052)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.Get(-1292665883), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (MessageBox.Show(string.Format(StringResolver.Get(-1292664476), new object[0]), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            this.itemGridView.DeleteRow(selectedRow);
        }
        this.RecalculateTotals();
    }

    /// <summary>
    /// Each of these five handlers puts the text that descriptionResolver returns for its editor's
    /// value into the paired label, then refreshes the buttons.
    /// </summary>
    private void OnPrefixEdited(object sender, EventArgs e)
    {
        this.prefixLabel.Text = this.descriptionResolver.Resolve(Convert.ToString(this.prefixEdit.EditValue));
        this.UpdateButtons();
    }

    private void OnSuffixEdited(object sender, EventArgs e)
    {
        this.suffixLabel.Text = this.descriptionResolver.Resolve(Convert.ToString(this.suffixEdit.EditValue));
        this.UpdateButtons();
    }

    private void OnCodeEdited(object sender, EventArgs e)
    {
        this.codeLabel.Text = this.descriptionResolver.Resolve(Convert.ToString(this.codeEdit.EditValue));
        this.UpdateButtons();
    }

    private void OnBarcodeEdited(object sender, EventArgs e)
    {
        this.barcodeLabel.Text = this.descriptionResolver.Resolve(Convert.ToString(this.barcodeEdit.EditValue));
        this.UpdateButtons();
    }

    private void OnNoteEdited(object sender, EventArgs e)
    {
        this.noteLabel.Text = this.descriptionResolver.Resolve(Convert.ToString(this.noteEdit.EditValue));
        this.UpdateButtons();
    }

    private void OnResizeLayout(object sender, EventArgs e)
    {
        this.ArrangeControls();
    }

    /// <summary>
    /// Stretches the item grid to the panel width minus 26 pixels and down to 50 pixels above the
    /// panel's bottom edge. It then places four buttons 5 pixels below the grid. Example: a
    /// 500-pixel-high panel with the grid at top 100 gives a height of 350 and buttons at top 455.
    /// Exceptions are swallowed.
    /// </summary>
    private void ArrangeControls()
    {
        try
        {
            this.itemGrid.Width = this.containerPanel.Width - 0x1a;
            this.itemGrid.Height = this.containerPanel.Height - (this.itemGrid.Top + 50);
            this.saveButton.Top = (this.itemGrid.Top + this.itemGrid.Height) + 5;
            this.cancelButton.Top = (this.itemGrid.Top + this.itemGrid.Height) + 5;
            this.printButton.Top = (this.itemGrid.Top + this.itemGrid.Height) + 5;
            this.exportButton.Top = (this.itemGrid.Top + this.itemGrid.Height) + 5;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Return sends a resolved key sequence and then reaches the default case, which acts only on
    /// Ctrl+End. F11 runs the search while addMenuItem is enabled, and F12 runs the reset prompt
    /// while saveMenuItem is enabled. Both keys are marked handled either way.
    /// </summary>
    private void OnKeyDownShortcut(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            SendKeys.Send(StringResolver.Get(-1292820178));
        }
        switch (e.KeyCode)
        {
            case Keys.F11:
                e.Handled = true;
                if (this.addMenuItem.Enabled)
                {
                    this.OnSearchClicked(null, null);
                }
                return;

            case Keys.F12:
                e.Handled = true;
                if (this.saveMenuItem.Enabled)
                {
                    this.OnResetClicked(null, null);
                }
                return;

            default:
                if (e.KeyCode == Keys.End && e.Control)
                {
                    e.Handled = true;
                    this.OnCloseClicked(null, null);
                }
                return;
        }
    }

    /// <summary>
    /// The price is the cost plus the given percent of the cost. Example: cost 80 and percent 25
    /// give 100. A cost of zero or less sets the price to 0. Convert.ToDecimal turns a null
    /// EditValue into 0.
    /// </summary>
    private void ComputeSellingPrice(TextEdit costEdit, TextEdit percentEdit, TextEdit priceEdit)
    {
        decimal num = Convert.ToDecimal(costEdit.EditValue);
        decimal num2 = Convert.ToDecimal(percentEdit.EditValue);
        if (num > 0M)
        {
            priceEdit.EditValue = num + (num * (num2 / 100M));
        }
        else
        {
            priceEdit.EditValue = (decimal) 0M;
        }
        this.UpdateButtons();
    }

    /// <summary>
    /// Works back from price to percent as price / cost × 100 − 100. Example: price 100 over cost
    /// 80 gives 25. When the cost is zero or less, the percent becomes 0 and the converted price is
    /// written back, which turns a null price into 0.
    /// </summary>
    private void ComputeMarkupPercent(TextEdit costEdit, TextEdit percentEdit, TextEdit priceEdit)
    {
        decimal num = Convert.ToDecimal(costEdit.EditValue);
        decimal num2 = Convert.ToDecimal(priceEdit.EditValue);
        if (num > 0M)
        {
            percentEdit.EditValue = ((num2 / num) * 100M) - 100M;
        }
        else
        {
            percentEdit.EditValue = (decimal) 0M;
            priceEdit.EditValue = num2;
        }
        this.UpdateButtons();
    }

    private void OnPlaceholderInit()
    {
    }

    /// <summary>
    /// CheckPendingEntry reads previousMode, so it must run before previousMode is set to Idle at
    /// the end. The record loads only in Edit or View mode, and access rules, layout and button
    /// states are applied after it.
    /// </summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
        this.CheckPendingEntry();
        if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.View)
        {
            this.LoadRecord();
        }
        this.ApplyAccess();
        this.ArrangeControls();
        this.UpdateButtons();
        this.previousMode = DataHelper.EditMode.Idle;
    }

    /// <summary>
    /// Shows a message and calls ResetPending only when both editMode and previousMode are Edit.
    /// </summary>
    private void CheckPendingEntry()
    {
        if (this.editMode == DataHelper.EditMode.Edit && this.previousMode == DataHelper.EditMode.Edit)
        {
            MessageBox.Show(StringResolver.Get(-1292642736), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.ResetPending();
        }
    }
}
