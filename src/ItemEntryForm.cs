/*
 * Saves a header record and its detail lines through a shared BatchWriter, and keeps the grids,
 * totals and amount fields in step while the user edits. Grid cell handlers write one of two
 * resolved markers into each row's state column, and WriteDetailRows later reads that column to
 * choose an insert, a full update or a key-only update. Stored lines that no longer appear in the
 * in-memory table are deleted. RecalculateTotals sums the amount column over three in-memory
 * tables and feeds the total fields. The net and gross amount editors are linked through a tax
 * percent, so leaving one recomputes the other. Most handlers end with NotifyStateChanged.
 */
using System;
using System.Data;
using System.Windows.Forms;

using MRG.Controls.UI;
using DevExpress.XtraGrid.Views.Layout;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Paint;
using DevExpress.XtraPrinting;
using Newtonsoft.Json;
using DevExpress.XtraEditors;
using System.Web;

using DevExpress.XtraBars;

public sealed partial class ItemEntryForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Writes the header row, then optionally rewrites keys of rows found under the previous name.
    /// An empty recordIdEdit selects an insert; otherwise an update matched on originalIdEdit and
    /// the fixed status value. Returns -1 only when the rename lookup's Fill reports a positive
    /// code, and 0 otherwise. The writer is passed by ref so the caller keeps using the same batch
    /// for later writes such as WriteDetailRows.
    /// </summary>
    private int SaveDocument(ref BatchWriter batch)
    {
        int result;
        System.Data.DataTable table = null;
        string sql = string.Empty;
        string newId = string.Empty;
        // Starts at -1 so the early return after a failed Fill reports failure; it becomes 0 only
        // at the end.
        result = -1;
        if (recordIdEdit.Text.Equals(string.Empty))
        {
            // This increment does not feed the insert key; the rename branch resets the counter to
            // 0 before using it.
            rowCounter++;
            // The key joins branch code, trimmed name and the current tick count with resolved
            // separators. Ticks make two saves differ: saves one second apart differ by about
            // 10,000,000 ticks.
            newId = AppSettings.BranchCode + StringResolver.Resolve(-1292815795) + nameEdit.Text.Trim() + StringResolver.Resolve(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292664066);
            batch.Begin(BatchOperation.Insert, StringResolver.Resolve(-1292884532));
            batch.SetValue(StringResolver.Resolve(-1292813052), newId);

            batch.SetValue(StringResolver.Resolve(-1292764032), nameEdit.Text.Trim());
            batch.SetValue(StringResolver.Resolve(-1292763996), modeCombo.EditValue.ToString());
            batch.SetValue(StringResolver.Resolve(-1292657233), discountEdit.EditValue);
            batch.SetValue(StringResolver.Resolve(-1292657230), 1);
            // A description that is blank after trimming is stored as DBNull rather than as
            // whitespace.
            if (!descriptionEdit.Text.Trim().Equals(string.Empty)) { batch.SetValue(StringResolver.Resolve(-1292763918), descriptionEdit.Text); }
            else { batch.SetValue(StringResolver.Resolve(-1292763918), DBNull.Value); }
            batch.SetValue(StringResolver.Resolve(-1292657341), netAmountEdit.EditValue);

            batch.SetValue(StringResolver.Resolve(-1292657328), taxEdit.EditValue);
            // The resolved status value written here is the same one the update condition matches,
            // so a later save finds this row only while it still carries that value.
            batch.SetValue(StringResolver.Resolve(-1292819850), StringResolver.Resolve(-1292826764));
            batch.SetValue(StringResolver.Resolve(-1292820357), DateTime.Now);
            batch.Commit();
        }
        else
        {
            // An existing record also gets a freshly generated key on every save. The row is still
            // located by originalIdEdit, not by this new key.
            string updatedId = AppSettings.BranchCode + StringResolver.Resolve(-1292815795) + nameEdit.Text.Trim() + StringResolver.Resolve(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292664066);

            batch.Begin(BatchOperation.Update, StringResolver.Resolve(-1292884532));

            batch.SetValue(StringResolver.Resolve(-1292764032), nameEdit.Text.Trim());
            batch.SetValue(StringResolver.Resolve(-1292813052), updatedId);
            batch.SetValue(StringResolver.Resolve(-1292763996), modeCombo.EditValue.ToString());
            batch.SetValue(StringResolver.Resolve(-1292657233), discountEdit.EditValue);
            batch.SetValue(StringResolver.Resolve(-1292657230), 1);
            if (!descriptionEdit.Text.Trim().Equals(string.Empty)) { batch.SetValue(StringResolver.Resolve(-1292763918), descriptionEdit.Text); }
            else { batch.SetValue(StringResolver.Resolve(-1292763918), DBNull.Value); }
            batch.SetValue(StringResolver.Resolve(-1292657341), netAmountEdit.EditValue);

            batch.SetValue(StringResolver.Resolve(-1292657328), taxEdit.EditValue);

            batch.SetValue(StringResolver.Resolve(-1292819850), StringResolver.Resolve(-1292826764));
            batch.SetValue(StringResolver.Resolve(-1292820357), DateTime.Now);

            // Both conditions must hold: the key equals the original id and the status column
            // holds the fixed value written at insert time.
            batch.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), originalIdEdit.Text, StringResolver.Resolve(-1292878063));
            batch.AddCondition(StringResolver.Resolve(-1292819850), StringResolver.Resolve(-1292828373), StringResolver.Resolve(-1292826764), string.Empty);

            batch.Commit();
        }

        // Key rewriting runs only when the trimmed name no longer matches lastSearchText.
        if (!nameEdit.Text.Trim().Equals(lastSearchText))
        {
            sql = StringResolver.Resolve(-1292640752);
            dbCommand = new DataAccess(AppContext.CurrentUser);
            dbCommand.SetSql(sql);
            dbCommand.AddParameter(StringResolver.Resolve(-1292658613), lastSearchText);
            table = null;
            // A positive Fill result returns -1 before any rename. Otherwise the loop below relies
            // on table having been filled.
            if (dbCommand.Fill(StringResolver.Resolve(-1292884532), ref table, true) > 0) { return result; }
            rowCounter = 0;
            foreach (DataRow row in table.Rows)
            {
                rowCounter++;
                // rowCounter is appended so rows renamed within the same tick still get distinct
                // keys. With three rows, the suffixes are 1, 2 and 3.
                string renamedId = AppSettings.BranchCode + StringResolver.Resolve(-1292815795) + nameEdit.Text.Trim() + StringResolver.Resolve(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292815795) + rowCounter.ToString();
                batch.Begin(BatchOperation.Update, StringResolver.Resolve(-1292884532));
                batch.SetValue(StringResolver.Resolve(-1292791929), renamedId);

                // Each update is matched on the column's current value from the fetched row before
                // it is replaced.
                batch.AddCondition(StringResolver.Resolve(-1292791929), StringResolver.Resolve(-1292828373), DataHelper.ToText(row[StringResolver.Resolve(-1292791929)]), string.Empty);
                batch.Commit();
            }
        }

        result = 0; return result;
    }

    /// <summary>
    /// Synchronises stored detail lines for one section with its in-memory table. First it deletes
    /// stored lines whose key is absent from the table, then it writes each table row according to
    /// its state marker. Returns 0 on every path, including when the lookup Fill reports a positive
    /// code.
    /// </summary>
    private int WriteDetailRows(ref BatchWriter batch, string section)
    {

        System.Data.DataTable source = null;
        // The section string selects one of three tables. A section matching none leaves source
        // null.
        if (section.Equals(StringResolver.Resolve(-1292817345))) { source = itemTable; }
        else if (section.Equals(StringResolver.Resolve(-1292657589))) { source = extraItemTable; }
        else if (section.Equals(StringResolver.Resolve(-1292657583))) { source = itemTable2; }
        string lineId;
        string rowState = string.Empty; lineId = string.Empty;
        string itemCode = string.Empty;
        // Uses the shared dbCommand field to fetch the stored lines filtered by trimmed name and
        // section.
        dbCommand.SetSql(StringResolver.Resolve(-1292664011));
        dbCommand.AddParameter(StringResolver.Resolve(-1292658613), nameEdit.Text.Trim());
        dbCommand.AddParameter(StringResolver.Resolve(-1292768695), section);

        System.Data.DataTable savedRows = null;
        // A positive Fill result stops before any delete or write, and still returns 0.
        if (dbCommand.Fill(StringResolver.Resolve(-1292884491), ref savedRows, true) > 0) { return 0; }
        if (savedRows != null)
        {
            foreach (var savedRow in savedRows.Rows)
            {
                string savedId = DataHelper.ToText(((DataRow)savedRow)[StringResolver.Resolve(-1292813052)]);
                // FindRowIndex returns -1 when the stored key is absent from the in-memory table, which
                // marks the stored line as removed by the user.
                if (DataHelper.FindRowIndex(source, StringResolver.Resolve(-1292813052), savedId) == -1)
                {
                    batch.Begin(BatchOperation.Delete, StringResolver.Resolve(-1292884491));
                    batch.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), savedId, string.Empty);
                    batch.Commit();
                }
            }
        }
        // A section that matched no table ends here, after the deletion pass.
        if (source == null) return 0;

        // The counter restarts per call, so line suffixes begin at 1 within each section.
        lineCounter = 0;
        foreach (DataRow row in source.Rows)
        {
            // The state marker drives the three branches below. Rows with any other marker,
            // including empty, are not written.
            rowState = DataHelper.ToText(row[StringResolver.Resolve(-1292789343)]);
            itemCode = DataHelper.ToText(row[StringResolver.Resolve(-1292658218)]);
            lineCounter++;

            if (rowState.Equals(StringResolver.Resolve(-1292793909)))
            {
                // The new line key adds section, item code, tick count and running line number.
                // For example, the third row in the section ends in separator plus 3.
                lineId = AppSettings.BranchCode + StringResolver.Resolve(-1292815795) + nameEdit.Text.Trim() + StringResolver.Resolve(-1292815795) + section + StringResolver.Resolve(-1292815795) + itemCode + StringResolver.Resolve(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292815795) + lineCounter.ToString();
                batch.Begin(BatchOperation.Insert, StringResolver.Resolve(-1292884491));
                batch.SetValue(StringResolver.Resolve(-1292813052), lineId);
                batch.SetValue(StringResolver.Resolve(-1292764032), nameEdit.Text.Trim());
                batch.SetValue(StringResolver.Resolve(-1292658218), DataHelper.ToText(row[StringResolver.Resolve(-1292658218)]));
                batch.SetValue(StringResolver.Resolve(-1292803198), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292803198)]));
                batch.SetValue(StringResolver.Resolve(-1292763996), DataHelper.ToText(row[StringResolver.Resolve(-1292763996)]));

                batch.SetValue(StringResolver.Resolve(-1292764141), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292764141)]));
                batch.SetValue(StringResolver.Resolve(-1292790349), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292790349)]));
                batch.SetValue(StringResolver.Resolve(-1292820357), DateTime.Now);
                batch.SetValue(StringResolver.Resolve(-1292801657), section);
                batch.Commit();
            }
            else if (rowState.Equals(StringResolver.Resolve(-1292793913)))
            {
                // The old key is read first because the update below is matched on it while the
                // key column itself is replaced.
                lineId = DataHelper.ToText(row[StringResolver.Resolve(-1292813052)]);


                string updatedId = AppSettings.BranchCode + StringResolver.Resolve(-1292815795) + nameEdit.Text.Trim() + StringResolver.Resolve(-1292815795) + section + StringResolver.Resolve(-1292815795) + itemCode + StringResolver.Resolve(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292815795) + lineCounter.ToString();

                batch.Begin(BatchOperation.Update, StringResolver.Resolve(-1292884491));


                batch.SetValue(StringResolver.Resolve(-1292764032), nameEdit.Text.Trim());
                batch.SetValue(StringResolver.Resolve(-1292813052), updatedId);
                batch.SetValue(StringResolver.Resolve(-1292658218), DataHelper.ToText(row[StringResolver.Resolve(-1292658218)]));
                batch.SetValue(StringResolver.Resolve(-1292803198), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292803198)]));
                batch.SetValue(StringResolver.Resolve(-1292763996), DataHelper.ToText(row[StringResolver.Resolve(-1292763996)]));

                batch.SetValue(StringResolver.Resolve(-1292764141), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292764141)]));
                batch.SetValue(StringResolver.Resolve(-1292790349), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292790349)]));

                batch.SetValue(StringResolver.Resolve(-1292820357), DateTime.Now);

                batch.SetValue(StringResolver.Resolve(-1292801657), section);

                batch.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), lineId, string.Empty);
                batch.Commit();

            }
            else if (rowState.Equals(StringResolver.Resolve(-1292794809)))
            {
                lineId = DataHelper.ToText(row[StringResolver.Resolve(-1292813052)]);
                string renamedId = AppSettings.BranchCode + StringResolver.Resolve(-1292815795) + nameEdit.Text.Trim() + StringResolver.Resolve(-1292815795) + section + StringResolver.Resolve(-1292815795) + itemCode + StringResolver.Resolve(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292815795) + lineCounter.ToString();
                batch.Begin(BatchOperation.Update, StringResolver.Resolve(-1292884491));
                batch.SetValue(StringResolver.Resolve(-1292764032), nameEdit.Text.Trim());
                batch.SetValue(StringResolver.Resolve(-1292813052), renamedId);
                batch.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), lineId, string.Empty);
                batch.Commit();

            }
        }

        return 0;
    }

    /// <summary>
    /// Saving is delegated entirely to SaveForm.
    /// </summary>
    private void OnSaveClick(object sender, EventArgs e)
    {
        SaveForm();
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Requires view access for the resolved area before opening the list dialog. After the modal
    /// dialog closes, the period combo is reloaded so changes made there appear.
    /// </summary>
    private void OnOpenProductClick(object sender, EventArgs e)
    {
        if (!accessChecker.HasAccess(StringResolver.Resolve(-1292664740), AccessLevel.View, true)) return;

        RecordListForm listForm = new RecordListForm();
        listForm.ShowDialog();

        comboLoader.LoadPeriods(periodCombo);
        NotifyStateChanged();
    }

    /// <summary>
    /// Same pattern as the product button: check access, show the dialog modally, then reload the
    /// status editor.
    /// </summary>
    private void OnOpenCustomerClick(object sender, EventArgs e)
    {
        if (!accessChecker.HasAccess(StringResolver.Resolve(-1292664735), AccessLevel.View, true)) return;


        MainForm4 mainForm = new MainForm4();
        mainForm.ShowDialog();

        comboLoader.LoadStatuses(statusEdit);
        NotifyStateChanged();
    }

    private void OnOpenHelpClick(object sender, EventArgs e)
    {
        ReportForm4 reportForm = new ReportForm4();
        reportForm.ShowDialog();
    }

    /// <summary>
    /// FileName is cleared first so a cancelled dialog leaves it empty and the current image
    /// untouched. Image.FromFile keeps the file open for the image's lifetime.
    /// </summary>
    private void OnBrowseImageClick(object sender, EventArgs e)
    {
        openFileDialog.FileName = string.Empty;
        openFileDialog.Title = StringResolver.Resolve(-1292664718);
        openFileDialog.Multiselect = false;
        openFileDialog.Filter = StringResolver.Resolve(-1292664823);
        openFileDialog.ShowDialog();
        if (!(openFileDialog.FileName.Trim().Equals(string.Empty)))
        {
            itemPictureEdit.Image = System.Drawing.Image.FromFile(openFileDialog.FileName);
        }
        NotifyStateChanged();
    }

    private void OnClearImageClick(object sender, EventArgs e)
    {
        itemPictureEdit.Image = null;
        NotifyStateChanged();
    }

    /// <summary>
    /// Nothing happens unless the user answers Yes. In New mode only the totals notification fires.
    /// Otherwise the state notification also receives lastSearchText.
    /// </summary>
    private void OnDeleteDocumentClick(object sender, EventArgs e)
    {
        if (MessageBox.Show(String.Format(StringResolver.Resolve(-1292664798)), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
        if (mode == DataHelper.EditMode.New)
        {
            NotifyTotalsChanged();
        }
        else
        {
            NotifyTotalsChanged();
            NotifyStateChanged(lastSearchText);
        }
    }

    /// <summary>
    /// Marks a summary grid row for the next save. Edits to the key, state or name columns are
    /// ignored so that the handler's own writes do not re-mark the row.
    /// </summary>
    private void OnLineCellChanged(object sender, CellValueChangedEventArgs e)
    {
        object newValue;
        newValue = e.Value;
        string lineId = string.Empty; string rowState = string.Empty; string fieldName = string.Empty;
        // Null cells on a fresh row make ToString throw. The exception is swallowed and the
        // strings stay empty, which routes the row to the new-row branch.
        try
        {
            fieldName = e.Column.FieldName;
            lineId = summaryGridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292813052)).ToString();
            rowState = summaryGridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343)).ToString();
        }
        catch (Exception) { }

        if (!(fieldName == StringResolver.Resolve(-1292813052) || fieldName == StringResolver.Resolve(-1292789343) || fieldName == StringResolver.Resolve(-1292764032)))
        {
            // A row without a key gets a resolved name value and the new marker. An existing row
            // becomes changed unless it is still new, so an unsaved row stays an insert.
            if (lineId.Equals(string.Empty))
            {
                summaryGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764032), StringResolver.Resolve(-1292815795));
                summaryGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793909));
            }
            else
            {
                if (!rowState.Equals(StringResolver.Resolve(-1292793909))) summaryGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
            }

        }

        NotifyStateChanged();

    }

    /// <summary>
    /// Rejects a row whose checked column holds only whitespace. A null cell throws, and the row
    /// then passes. An empty string also passes.
    /// </summary>
    private void ValidateLineRow(object sender, ValidateRowEventArgs e)
    {
        string value = string.Empty;

        try
        {
            value = summaryGridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292657191)).ToString();
        }
        catch (Exception)
        {
            return;
        }

        if (value.Equals(string.Empty)) return;

        if (value.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            MessageBox.Show(StringResolver.Resolve(-1292664364), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
    }

    /// <summary>
    /// NoAction suppresses the grid's own error dialog, so the message box from the validator is
    /// the only feedback shown.
    /// </summary>
    private void HandleInvalidLineRow(object sender, InvalidRowExceptionEventArgs e)
    {
        (e).ExceptionMode = ExceptionMode.NoAction;
    }

    /// <summary>
    /// Deletes the selected summary line from the database immediately rather than at save. With no
    /// selection, indexing the empty array throws and the user sees the resolved message.
    /// </summary>
    private void OnDeleteLineClick(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string lineId = string.Empty;
        try
        {
            rowHandle = summaryGridView.GetSelectedRows()[0];
            lineId = summaryGridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292813052)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.Resolve(-1292665883), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }


        if (MessageBox.Show(String.Format(StringResolver.Resolve(-1292664324)), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            try
            {
                dbCommand.Begin(CommandKind.Delete, StringResolver.Resolve(-1292884939));
                dbCommand.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), lineId, string.Empty);
                // An audit entry is written only when Execute returns 0. The grid row is removed
                // whatever Execute returns, but not when it throws.
                if (dbCommand.Execute() == 0)
                {
                    AuditLog.Write(TelemetryEvent.Delete, nameEdit.Text, StringResolver.Resolve(-1292664501), AuditSource.Form, AccessChecker.CurrentLevel, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, System.Windows.Forms.Application.ProductVersion, auditTag);
                }
                summaryGridView.DeleteRow(rowHandle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(StringResolver.Resolve(-1292807932), ex.Message), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        NotifyStateChanged();
    }

    /// <summary>
    /// Keeps a detail row consistent after an edit to the item code, quantity or price column, then
    /// recomputes totals. The state marker is read first so later branches know whether the row is
    /// still new.
    /// </summary>
    private void OnItemCellChanged(object sender, CellValueChangedEventArgs e)
    {
        decimal price, quantity;
        string unit, itemCode, rowState;
        decimal amount;
        string itemName;
        object newValue = e.Value;

        quantity = 0; price = 0; amount = 0; itemName = string.Empty;
        unit = string.Empty; itemCode = string.Empty; rowState = string.Empty;
        int lineNumber = -1;
        try
        {
            rowState = detailGridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343)).ToString();
        }
        catch (Exception) { }

        // For an item code edit, the name, unit and price come from itemData, and its code
        // replaces the typed value.
        if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292658218)))
        {
            itemCode = Convert.ToString(e.Value);
            itemCode = itemData.GetItemCode();
            itemName = itemData.GetItemName();
            unit = itemData.GetUnit();
            price = itemData.GetPrice();
            quantity = 1;
            // Quantity is read before the line number. If the quantity conversion throws,
            // lineNumber stays -1 and the row is treated as new.
            try
            {
                quantity = Convert.ToDecimal(detailGridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198)));
                lineNumber = Convert.ToInt32(detailGridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803230)));
            }
            catch (Exception) { }
            // The price is looked up for the item, unit and configured price group, replacing the
            // price from itemData.
            price = priceCalculator.GetPrice(itemCode, unit, AppSettings.PriceGroup, 1);

            string newId = string.Empty;
            // A line number of zero or less means an unsaved row. It gets the new marker if it has
            // none and its key is set to empty.
            if (lineNumber <= 0)
            {

                if (rowState.Equals(string.Empty)) { detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793909)); }

                detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292813052), newId);

                detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292782629), itemName);
                detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996), unit);
                detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198), quantity);
                detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
            }
            else
            {
                detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292782629), itemName);
                detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996), unit);
                detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198), quantity);
                detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
            }
            // The unit combo is reloaded for the chosen item so only that item's units are
            // offered.
            comboLoader.LoadUnits(unitCombo, itemCode);
        }
        else if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292803198)))
        {
            try
            {
                itemCode = detailGridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658218)).ToString();
                unit = detailGridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996)).ToString();
                // Negative quantities are made positive and the price is looked up again. For
                // example, -3 at 12.50 gives an amount of 37.50.
                quantity = System.Math.Abs(System.Convert.ToDecimal(newValue));
                price = priceCalculator.GetPrice(itemCode, unit, AppSettings.PriceGroup, 1);
                amount = price * quantity;
                detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
                detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292790349), amount);

                if (!rowState.Equals(StringResolver.Resolve(-1292793909))) detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
            }
            catch (Exception) { }
        }
        else if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292764141)))
        {
            try
            {
                // A typed price is also made positive and multiplied by the current quantity. No
                // lookup replaces it.
                price = System.Math.Abs(System.Convert.ToDecimal(newValue));
                quantity = System.Math.Abs(System.Convert.ToDecimal(detailGridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198))));
                amount = price * quantity;
                detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292790349), amount);
                if (!rowState.Equals(StringResolver.Resolve(-1292793909))) detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
            }
            catch (Exception) { }
        }
        RecalculateTotals();
    }

    /// <summary>
    /// Reprices a row only when the focused column is the unit column and the row has an item code.
    /// If the discarded quantity conversion throws, focusedField stays empty and nothing changes.
    /// </summary>
    private void OnQuantityCellChanged(object sender, CellValueChangedEventArgs e)
    {

        string itemCode = string.Empty; string unit = string.Empty; string focusedField = string.Empty;
        decimal price;
        price = 0;
        try
        {
            itemCode = Convert.ToString(detailGridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658218)));
            Convert.ToDecimal(detailGridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292803198)));
            focusedField = detailGridView.FocusedColumn.FieldName;
        }
        catch (Exception) { }

        if (itemCode.Equals(string.Empty)) return;
        if (focusedField.Equals(StringResolver.Resolve(-1292763996)))
        {
            unit = Convert.ToString(e.Value);
            price = priceCalculator.GetPrice(itemCode, unit, AppSettings.PriceGroup, 1);
            detailGridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), price);
            RecalculateTotals();
        }
    }

    /// <summary>
    /// Sums the amount column across all three detail tables. For example, 37.50 + 10 + 2.50 gives
    /// 50. Net amount follows the total only in the resolved price mode with the manual check
    /// cleared.
    /// </summary>
    private void RecalculateTotals()
    {
        decimal total;
        total = 0;
        foreach (DataRow row in itemTable.Rows)
        {
            total += DataHelper.ToDecimal(row[StringResolver.Resolve(-1292790349)]);
        }
        foreach (DataRow row in extraItemTable.Rows)
        {
            total += DataHelper.ToDecimal(row[StringResolver.Resolve(-1292790349)]);
        }

        foreach (DataRow row in itemTable2.Rows)
        {
            total += DataHelper.ToDecimal(row[StringResolver.Resolve(-1292790349)]);
        }
        totalEdit.EditValue = total;
        subtotalEdit.EditValue = total;
        if (priceModeCombo.EditValue.ToString().Equals(StringResolver.Resolve(-1292827420)) && !manualAmountCheck.Checked)
        {
            netAmountEdit.EditValue = total;
        }

        NotifyStateChanged();

    }

    /// <summary>
    /// Rejects rows missing an item code or a unit. Each failed check sends the resolved key
    /// sequence, so a row missing both sends it twice. A null cell makes ToString throw, and the
    /// row then passes.
    /// </summary>
    private void ValidateItemRow(object sender, ValidateRowEventArgs e)
    {
        string itemCode = string.Empty;
        string unit = string.Empty;
        try
        {
            itemCode = detailGridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658218)).ToString();
            unit = detailGridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292763996)).ToString();
        }
        catch (Exception)
        {
            return;
        }
        if (itemCode.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            System.Windows.Forms.SendKeys.Send(StringResolver.Resolve(-1292794871));
        }
        if (unit.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            System.Windows.Forms.SendKeys.Send(StringResolver.Resolve(-1292794871));
        }
        // Cleared once the row is accepted; a row rejected above stays new for the code typed next.
        if (e.Valid)
        {
            newRowPending = false;
        }
    }

    /// <summary>
    /// Any change to a row's object triggers a full recount of totals.
    /// </summary>
    private void OnRowObjectChanged(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
    {
        RecalculateTotals();
    }

    /// <summary>
    /// As with the summary grid, NoAction keeps the grid from showing its own error for a rejected
    /// row.
    /// </summary>
    private void HandleInvalidItemRow(object sender, InvalidRowExceptionEventArgs e)
    {
        (e).ExceptionMode = ExceptionMode.NoAction;
    }

    private void OnRefreshClick(object sender, EventArgs e)
    {
        ReloadForm();
        NotifyStateChanged();
    }

    /// <summary>
    /// Removes the selected detail row from the grid only; nothing is written to the database here.
    /// Reading the key cell makes an empty selection or a null key fall into the message path.
    /// </summary>
    private void OnRemoveItemClick(object sender, EventArgs e)
    {
        int rowHandle = -1;
        try
        {
            rowHandle = detailGridView.GetSelectedRows()[0];
            detailGridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292813052)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.Resolve(-1292665883), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            return;
        }


        if (MessageBox.Show(String.Format(StringResolver.Resolve(-1292664476)), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            detailGridView.DeleteRow(rowHandle);
        // Totals are recomputed even when the user answers No.
        RecalculateTotals();
    }

    /// <summary>
    /// This and the four handlers below each format one lookup's value through editBinder into its
    /// paired label, then notify.
    /// </summary>
    private void OnAmountEditChanged(object sender, EventArgs e)
    {
        firstLabel.Text = editBinder.Format(Convert.ToString(firstLookup.EditValue));
        NotifyStateChanged();
    }

    private void OnTaxEditChanged(object sender, EventArgs e)
    {
        secondLabel.Text = editBinder.Format(Convert.ToString(secondLookup.EditValue));
        NotifyStateChanged();
    }

    private void OnFeeEditChanged(object sender, EventArgs e)
    {
        thirdLabel.Text = editBinder.Format(Convert.ToString(thirdLookup.EditValue));
        NotifyStateChanged();
    }

    private void OnDiscountEditChanged(object sender, EventArgs e)
    {
        fourthLabel.Text = editBinder.Format(Convert.ToString(fourthLookup.EditValue));
        NotifyStateChanged();
    }

    private void OnNoteEditChanged(object sender, EventArgs e)
    {
        fifthLabel.Text = editBinder.Format(Convert.ToString(fifthLookup.EditValue));
        NotifyStateChanged();
    }

    /// <summary>
    /// Bound to a control but deliberately left empty.
    /// </summary>
    private void OnNoOpClick(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Return sends a resolved key sequence before the switch runs. F11 saves and F12 deletes only
    /// while the matching button is enabled. Ctrl+End closes the form. Null arguments are passed
    /// because the called handlers do not read them.
    /// </summary>
    private void OnFormKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return) { System.Windows.Forms.SendKeys.Send(StringResolver.Resolve(-1292820178)); }
        switch (e.KeyCode)
        {
            case Keys.F11:
                e.Handled = true;
                if (saveButton.Enabled) { OnSaveClick(null, null); }
                break;
            case Keys.F12:
                e.Handled = true;
                if (deleteButton.Enabled) { OnDeleteDocumentClick(null, null); }
                break;
            case Keys.End:
                if (e.Control) { e.Handled = true; OnCloseClick(null, null); }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Computes result = base + base × percent / 100. For example, 200 at 15 gives 230. A base of
    /// zero or less yields 0. Null values convert to 0, while non-numeric text throws.
    /// </summary>
    private void ComputePriceWithTax(TextEdit baseEdit, TextEdit percentEdit, TextEdit resultEdit)
    {
        decimal baseValue, percent;
        baseValue = System.Convert.ToDecimal(baseEdit.EditValue);
        percent = System.Convert.ToDecimal(percentEdit.EditValue);
        if (baseValue > 0)
        {
            resultEdit.EditValue = baseValue + baseValue * (percent / 100);
        }
        else { resultEdit.EditValue = 0m; }

        NotifyStateChanged();
    }

    /// <summary>
    /// Inverse of ComputePriceWithTax: percent = result / base × 100 − 100. For example, 230 over
    /// 200 gives 15. A base of zero or less sets the percent to 0 and writes the result back
    /// unchanged.
    /// </summary>
    private void ComputeTaxPercent(TextEdit baseEdit, TextEdit percentEdit, TextEdit resultEdit)
    {
        decimal baseValue, resultValue;
        baseValue = System.Convert.ToDecimal(baseEdit.EditValue);
        resultValue = System.Convert.ToDecimal(resultEdit.EditValue);
        if (baseValue > 0)
        {
            percentEdit.EditValue = (resultValue / baseValue) * 100 - 100;
        }
        else
        {
            percentEdit.EditValue = 0m;
            resultEdit.EditValue = resultValue;
        }
        NotifyStateChanged();
    }

    /// <summary>
    /// Forces the net amount positive, for example -200 becomes 200, and then derives the gross
    /// amount from it and the tax percent.
    /// </summary>
    private void OnNetAmountLeave(object sender, EventArgs e)
    {
        decimal amount = System.Convert.ToDecimal(netAmountEdit.EditValue);
        amount = System.Math.Abs(amount);
        netAmountEdit.EditValue = amount;
        ComputePriceWithTax(netAmountEdit, taxPercentEdit, grossAmountEdit);
        NotifyStateChanged();
        NoOpRefresh();

    }

    private void NoOpRefresh()
    {

    }

    /// <summary>
    /// Recomputes the gross amount from net and percent, the same direction as leaving the net
    /// field.
    /// </summary>
    private void OnGrossAmountChanged(object sender, EventArgs e)
    {
        ComputePriceWithTax(netAmountEdit, taxPercentEdit, grossAmountEdit);
    }

    /// <summary>
    /// Forces the gross amount positive and derives the tax percent from gross and net, so the
    /// percent follows a typed gross.
    /// </summary>
    private void OnTaxAmountLeave(object sender, EventArgs e)
    {
        decimal amount = System.Convert.ToDecimal(grossAmountEdit.EditValue);
        amount = System.Math.Abs(amount);
        grossAmountEdit.EditValue = amount;
        ComputeTaxPercent(netAmountEdit, taxPercentEdit, grossAmountEdit);
    }

    /// <summary>
    /// Marks every row not already new as changed, so the next WriteDetailRows updates each of
    /// them. A null table is ignored.
    /// </summary>
    private void MarkRowsChanged(System.Data.DataTable table)
    {
        int count = 0;
        if (table == null) return;
        foreach (DataRow row in table.Rows)
        {
            count++;
            if (!DataHelper.ToText(row[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292793909)))
            {
                row[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793913);
            }
        }
    }
}
