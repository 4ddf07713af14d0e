/*
 * Event handlers for ItemEntryForm that keep its header editors, its line grids and its running
 * totals in step as the user edits. Most header editors only call NotifyStateChanged. The code
 * combo and the active check first undo a change unless accessChecker.aop and a priceCalculator
 * call both accept it. In the grids, cell validation looks an entered code up through
 * detailSource.FindItem and caches the match in itemData; the CellValueChanged handling then reads
 * itemData back, asks priceCalculator.sey for a price, fills the row and calls RecalculateTotals.
 * All the new-row, selection and row-validation handlers share one newRowPending flag, which turns
 * on the duplicate-code check, while recalcPending lets focus and selection handlers run a
 * deferred RecalculateTotals once and clear it.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Windows.Forms;
using MRG.Controls.UI;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.Utils;

public sealed partial class ItemEntryForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// In Edit or Browse mode, a change away from originalCode must pass two checks or the combo is
    /// set back: aop must return true, with its out value stored in codePromptResult, and sex,
    /// given the untrimmed name text and originalCode, must return non-zero. New mode skips both
    /// checks. If setting the value back raises this handler again, the value now equals
    /// originalCode, so the checks are skipped and nothing loops.
    /// </summary>
    private void CodeComboChanged(object sender, EventArgs e)
    {
        if (mode == DataHelper.EditMode.Edit || mode == DataHelper.EditMode.Browse)
        {
            // EditValue must be non-null here, because ToString on null throws out of the handler.
            if (modeCombo.EditValue.ToString() != originalCode)
            {
                if (!accessChecker.aop(StringResolver.GetString(-1292661703), AccessChecker.AccessLevel.Default, true, out codePromptResult))
                {
                    modeCombo.EditValue = originalCode;
                }
                else if (priceCalculator.sex(nameEdit.Text.ToString(), originalCode, true) == 0)
                {
                    modeCombo.EditValue = originalCode;
                }
            }
        }
        // This runs in every mode and after any revert, so codeEdit always ends up showing the
        // combo's final value.
        codeEdit.EditValue = modeCombo.EditValue;
        NotifyStateChanged();
    }

    /// <summary>
    /// NoAction stops the grid from showing its default error dialog when a row fails validation.
    /// The validators below report problems through ErrorText or sent keys instead, and the other
    /// Suppress handlers do the same for their views.
    /// </summary>
    private void SuppressMainGridInvalidRow(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }

    /// <summary>
    /// While KeyPreview is false, the form's own key handlers no longer see keystrokes before the
    /// focused control does. The paired Enable handlers turn it back on when focus moves away.
    /// </summary>
    private void DisableKeyPreviewOnEnter(object sender, EventArgs e)
    {
        KeyPreview = false;
    }

    private void EnableKeyPreviewOnLeave(object sender, EventArgs e)
    {
        KeyPreview = true;
    }

    /// <summary>
    /// KeyPreview is turned off before comboLoader.ebf reloads statusCombo, so the list is refilled
    /// each time this fires.
    /// </summary>
    private void DisableKeyPreviewLoadStatus(object sender, EventArgs e)
    {
        KeyPreview = false;
        comboLoader.ebf(statusCombo);
    }

    private void EnableKeyPreviewForStatus(object sender, EventArgs e)
    {
        KeyPreview = true;
    }

    /// <summary>
    /// This matches the status handler above, but reloads kindCombo instead.
    /// </summary>
    private void DisableKeyPreviewLoadKind(object sender, EventArgs e)
    {
        KeyPreview = false;
        comboLoader.ebf(kindCombo);
    }

    private void EnableKeyPreviewForKind(object sender, EventArgs e)
    {
        KeyPreview = true;
    }

    private void DisableKeyPreviewOnFocusLeave(object sender, EventArgs e)
    {
        KeyPreview = false;
    }

    private void EnableKeyPreviewOnFocusEnter(object sender, EventArgs e)
    {
        KeyPreview = true;
    }

    private void SuppressDetailGridInvalidRow(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }

    private void SuppressItemGridInvalidRow(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }

    /// <summary>
    /// Only edits in the code column of detailGridView are checked; edits to any other column pass
    /// through untouched. If there is no focused column or no selected row, the first try swallows
    /// the exception, fieldName can stay empty, and every check is skipped.
    /// </summary>
    private void ValidateMainGridCell(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
        string fieldName = string.Empty;
        int rowHandle = -1;
        string enteredCode = string.Empty;
        string resolvedCode = string.Empty, nameValue = string.Empty, descriptionValue = string.Empty, unitValue = string.Empty;
        string categoryValue = string.Empty, typeValue = string.Empty, extraValue = string.Empty;
        decimal amountValue = 0;
        try
        {
            fieldName = detailGridView.FocusedColumn.FieldName;
            // GetSelectedRows returns an empty array when nothing is selected. The [0] then
            // throws, and the catch below handles it.
            rowHandle = detailGridView.GetSelectedRows()[0];
            detailGridView.GetRowCellValue(rowHandle, StringResolver.GetString(-1292789343)).ToString();
            detailGridView.GetRowCellValue(rowHandle, StringResolver.GetString(-1292658218)).ToString();
            detailGridView.GetRowCellValue(rowHandle, StringResolver.GetString(-1292813052)).ToString();
        }
        catch (Exception) { }

        if (fieldName.Equals(StringResolver.GetString(-1292658218)))
        {
            try
            {
                enteredCode = e.Value.ToString().Trim();
            }
            catch (Exception)
            {
            }

            // Blank or whitespace input, or a null e.Value that made ToString throw, is accepted
            // without any lookup.
            if (enteredCode.ToString().Equals(string.Empty))
            {
                return;
            }

            // FindItem fills the ref outputs from the entered code. A result of 0 or 1 counts as a
            // match, and anything else rejects the value. The two flags passed here are true and
            // false, the reverse of those in ValidateDetailGridCell.
            int lookupResult = detailSource.FindItem(enteredCode, true, false, ref resolvedCode, ref nameValue, ref descriptionValue, ref unitValue, ref amountValue, ref categoryValue, ref typeValue);
            if (lookupResult == 0 || lookupResult == 1)
            {
                // itemData caches the matched item. The CellValueChanged handling runs after the
                // editor value is accepted, and it can then read the name, unit and price without
                // a second lookup.
                itemData.SetItemCode(resolvedCode);
                itemData.SetItemId(nameValue);
                itemData.SetName(descriptionValue);
                itemData.SetUnit(unitValue);
                itemData.SetItemType(categoryValue);
                itemData.SetPrice(amountValue);
                itemData.SetCategory(typeValue);
                itemData.SetTax(extraValue);

                if (lookupResult == 0)
                {
                    e.Value = resolvedCode;
                }
                else
                {
                    e.Value = resolvedCode;
                }
            }
            else
            {
                // When there is no match, the resolved key sequence is sent twice, the value is
                // cleared, and the editor is marked invalid with Messages.uys.
                SendKeys.Send(StringResolver.GetString(-1292794871));
                SendKeys.Send(StringResolver.GetString(-1292794871));
                e.ErrorText = Messages.uys;
                e.Value = null;
                e.Valid = false;
            }

            // The value is read again after the lookup. After a match it holds the resolved code.
            // After a failure e.Value is null, ToString throws, and enteredCode keeps the trimmed
            // entry, so control still reaches the duplicate check below.
            try
            {
                enteredCode = e.Value.ToString().Trim();
            }
            catch (Exception)
            {
            }

            // A match that resolved to an empty code stops here, after sending the key sequence
            // once more.
            if (enteredCode.Equals(string.Empty))
            {
                SendKeys.Send(StringResolver.GetString(-1292794871));
                return;
            }
            // Duplicate codes are checked only while a row is being added; an edit on an existing
            // row returns here.
            if (!newRowPending)
            {
                return;
            }
            // A positive result from CurrentUserId for itemTable, this column and the code rejects
            // the value with Messages.uyw.
            if (DataHelper.CurrentUserId(itemTable, StringResolver.GetString(-1292658218), enteredCode) > 0)
            {
                e.ErrorText = Messages.uyw;
                e.Valid = false;
            }
        }
    }

    private void DisableKeyPreviewOnCodeLeave(object sender, EventArgs e)
    {
        KeyPreview = false;
    }

    /// <summary>
    /// When recalcPending is set, RecalculateTotals runs once and the flag is cleared, so the next
    /// focus or selection event does not repeat the work. The two Flush handlers further down and
    /// both selection handlers follow the same pattern.
    /// </summary>
    private void EnableKeyPreviewFlushRefresh(object sender, EventArgs e)
    {
        KeyPreview = true;
        if (recalcPending)
        {
            RecalculateTotals();
            recalcPending = false;
        }
    }

    /// <summary>
    /// On a selection change, this reads the code of the first selected row in detailGridView and
    /// refills unitCombo for that code through comboLoader.FillUnits. If nothing is selected or the
    /// cell is null, the exception is swallowed and FillUnits receives an empty code.
    /// </summary>
    private void LoadSelectedRowSubtype(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        string code = string.Empty;
        int rowHandle = -1;
        try
        {
            rowHandle = detailGridView.GetSelectedRows()[0];
            code = detailGridView.GetRowCellValue(rowHandle, StringResolver.GetString(-1292658218)).ToString();
        }
        catch (Exception)
        {
        }

        // Selecting a real row, one with a non-negative handle, means the user is no longer on a
        // row being added, so newRowPending is cleared and the duplicate check stops.
        if (rowHandle >= 0)
        {
            newRowPending = false;
        }

        comboLoader.FillUnits(unitCombo, code);
        if (recalcPending)
        {
            RecalculateTotals();
            recalcPending = false;
        }
    }

    /// <summary>
    /// InitNewRow with a negative handle marks the start of a new row by setting newRowPending,
    /// which turns on the duplicate-code check in the cell validators. A non-negative handle clears
    /// the flag.
    /// </summary>
    private void TrackNewRowPending(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
    {
        if (e.RowHandle < 0)
        {
            if (!newRowPending)
            {
                newRowPending = true;
            }
        }
        else
        {
            newRowPending = false;
        }
    }

    private void RefreshTotalsOnEnter(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void SuppressLookupInvalidRow(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }

    /// <summary>
    /// Only Edit and New modes ask before closing; Browse closes without a prompt. The prompt
    /// formats nameEdit.Text into the resolved message. Yes calls SaveChanges and still cancels
    /// this close, so the form stays open after saving. Cancel also keeps the form open.
    /// </summary>
    private void ConfirmSaveOnClose(object sender, FormClosingEventArgs e)
    {
        if (mode == DataHelper.EditMode.Edit || mode == DataHelper.EditMode.New)
        {
            DialogResult result = MessageBox.Show(string.Format(StringResolver.GetString(-1292773480), nameEdit.Text),
                                AppInfo.ProductName, MessageBoxButtons.YesNoCancel,
                                MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                SaveChanges();
                e.Cancel = true;
                return;
            }
            else if (result == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
        }
        // Control reaches here when the mode needs no prompt or the user chose No. The status line
        // is cleared before the close proceeds.
        DataHelper.SetStatus(string.Empty);
    }

    /// <summary>
    /// Like the other RefreshOn handlers, this only calls NotifyStateChanged, so an edit to any of
    /// these fields goes through the same state update.
    /// </summary>
    private void RefreshOnReferenceChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnDateChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnNameChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnCodeChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnUnitChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnTypeChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnStatusChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnRemarkChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    /// <summary>
    /// This applies the same guard as CodeComboChanged to activeCheck. In Edit or Browse mode, a
    /// toggle away from originalChecked is undone unless aop returns true, with its out value
    /// stored in checkPromptResult, and sew, given the trimmed name, returns non-zero. After the
    /// undo, Checked equals originalChecked, so a repeated call skips the checks.
    /// </summary>
    private void ActiveCheckChanged(object sender, EventArgs e)
    {
        if (mode == DataHelper.EditMode.Edit || mode == DataHelper.EditMode.Browse)
        {
            if (activeCheck.Checked != originalChecked)
            {
                if (!accessChecker.aop(StringResolver.GetString(-1292661304), AccessChecker.AccessLevel.Default, true, out checkPromptResult))
                {
                    activeCheck.Checked = originalChecked;
                }
                else if (priceCalculator.sew(nameEdit.Text.Trim(), true) == 0)
                {
                    activeCheck.Checked = originalChecked;
                }
            }
        }
        NotifyStateChanged();
    }

    private void RefreshOnFactorChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnRateChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnLimitChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    /// <summary>
    /// This uses a new AccessChecker rather than the accessChecker field, and returns without
    /// opening anything when aop refuses. On approval, the out value is set on DetailForm4's ndo
    /// before the dialog opens. ShowDialog blocks, so ReloadLookupData and NotifyStateChanged run
    /// only after the dialog closes.
    /// </summary>
    private void OpenDetailDialog(object sender, EventArgs e)
    {
        AccessChecker checker = new AccessChecker();
        string approvedBy;

        if (!checker.aop(StringResolver.GetString(-1292661285), AccessChecker.AccessLevel.Default, true, out approvedBy))
        {
            return;
        }
        new DetailForm4 { ndo = approvedBy }.ShowDialog();

        ReloadLookupData();
        NotifyStateChanged();
    }

    /// <summary>
    /// This forces amountEdit to a non-negative value. For example, -12.50 becomes 12.50, and a
    /// null EditValue converts to 0. A value that Convert.ToDecimal cannot convert throws out of
    /// the handler.
    /// </summary>
    private void AbsoluteAmountChanged(object sender, EventArgs e)
    {
        decimal amount = Convert.ToDecimal(amountEdit.EditValue);
        amount = Math.Abs(amount);
        amountEdit.EditValue = amount;
        NotifyStateChanged();
    }

    private void RefreshOnQuantityChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnPriceChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnDiscountChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnTaxChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnFeeChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnSurchargeChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnTotalChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnNoteChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnCommentChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void RefreshOnCountChange(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    /// <summary>
    /// comboLoader.LoadUnits fills statusEdit here, and the handler below fills periodCombo through
    /// LoadCategories.
    /// </summary>
    private void LoadUnitLookup(object sender, EventArgs e)
    {
        comboLoader.LoadUnits(statusEdit);
    }

    private void LoadPeriodLookup(object sender, EventArgs e)
    {
        comboLoader.LoadCategories(periodCombo);
    }

    private void DisableKeyPreviewOnGridEnter(object sender, EventArgs e)
    {
        KeyPreview = false;
    }

    private void EnableKeyPreviewOnGridLeave(object sender, EventArgs e)
    {
        KeyPreview = true;
    }

    /// <summary>
    /// This puts Messages.vaz on the status line. ConfirmSaveOnClose sets it back to an empty
    /// string when the close goes ahead.
    /// </summary>
    private void ShowSaveHelp(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaz);
    }

    /// <summary>
    /// The current values of eight editors are captured, aeyl is called on each editor, and the
    /// captured values are then written back. Whatever aeyl does to an editor, each one ends with
    /// the value it had on entry. Four editors get a resolved string as aeyl's second argument and
    /// four get an empty string.
    /// </summary>
    private void RestoreLookupValues(object sender, EventArgs e)
    {
        // Each EditValue must be non-null. ToString on null throws before any aeyl call, which
        // leaves every editor untouched.
        string firstValue = firstLookup.EditValue.ToString();
        string secondValue = secondLookup.EditValue.ToString();
        string thirdValue = thirdLookup.EditValue.ToString();
        string fourthValue = fourthLookup.EditValue.ToString();
        string fifthValue = fifthLookup.EditValue.ToString();
        string sixthValue = firstLookupEdit.EditValue.ToString();
        string seventhValue = secondLookupEdit.EditValue.ToString();
        string eighthValue = eighthLookup.EditValue.ToString();
        editBinder.aeyl(firstLookup, StringResolver.GetString(-1292826828), true);
        editBinder.aeyl(secondLookup, StringResolver.GetString(-1292827412), true);
        editBinder.aeyl(thirdLookup, StringResolver.GetString(-1292812448), true);
        editBinder.aeyl(fourthLookup, StringResolver.GetString(-1292827412), true);
        editBinder.aeyl(fifthLookup, string.Empty, true);
        editBinder.aeyl(firstLookupEdit, string.Empty, true);
        editBinder.aeyl(secondLookupEdit, string.Empty, true);
        editBinder.aeyl(eighthLookup, string.Empty, true);
        // The values are written back as strings, whatever type each EditValue held before.
        firstLookup.EditValue = firstValue;
        secondLookup.EditValue = secondValue;
        thirdLookup.EditValue = thirdValue;
        fourthLookup.EditValue = fourthValue;
        fifthLookup.EditValue = fifthValue;
        firstLookupEdit.EditValue = sixthValue;
        secondLookupEdit.EditValue = seventhValue;
        eighthLookup.EditValue = eighthValue;
    }

    /// <summary>
    /// comboLoader.ebm fills modeCombo; CodeComboChanged then compares its value with originalCode.
    /// </summary>
    private void LoadModeCombo(object sender, EventArgs e)
    {
        comboLoader.ebm(modeCombo);
    }

    private void CheckFocusedFieldName(object sender, FocusedColumnChangedEventArgs e)
    {
        e.FocusedColumn.FieldName.Equals(StringResolver.GetString(-1292763996));
    }

    /// <summary>
    /// statusCombo is reloaded through ebf only when focus moves onto the unit column, the field
    /// that RecalculateDetailTotals fills with the item's unit.
    /// </summary>
    private void LoadStatusOnFocusChange(object sender, FocusedColumnChangedEventArgs e)
    {
        if (e.FocusedColumn.FieldName.Equals(StringResolver.GetString(-1292763996)))
        {
            comboLoader.ebf(statusCombo);
        }
    }

    private void CheckDetailFocusedField(object sender, FocusedColumnChangedEventArgs e)
    {
        e.FocusedColumn.FieldName.Equals(StringResolver.GetString(-1292763996));
    }

    /// <summary>
    /// This matches LoadStatusOnFocusChange, but reloads kindCombo when focus moves onto the unit
    /// column.
    /// </summary>
    private void LoadKindOnFocusChange(object sender, FocusedColumnChangedEventArgs e)
    {
        if (e.FocusedColumn.FieldName.Equals(StringResolver.GetString(-1292763996)))
        {
            comboLoader.ebf(kindCombo);
        }
    }

    /// <summary>
    /// Setting Allow to false keeps the grid from showing its built-in context menu. Each Block
    /// Popup handler does the same for its own view.
    /// </summary>
    private void BlockMainGridPopup(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    private void BlockDetailGridPopup(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    private void BlockSecondaryGridPopup(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    private void BlockItemGridPopup(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    private void BlockLookupPopup(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    private void BlockTotalPopup(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    /// <summary>
    /// This applies the rule of AbsoluteAmountChanged to convertedAmountEdit: -3 becomes 3, and
    /// NotifyStateChanged follows.
    /// </summary>
    private void AbsoluteTotalChanged(object sender, EventArgs e)
    {
        decimal amount = Convert.ToDecimal(convertedAmountEdit.EditValue);
        amount = Math.Abs(amount);
        convertedAmountEdit.EditValue = amount;
        NotifyStateChanged();
    }

    private void RefreshOnTotalEdit(object sender, EventArgs e)
    {
        NotifyStateChanged();
    }

    private void OnNoOpChanged(object sender, EventArgs e)
    {
    }

    private void WarnEmptyName(object sender, EventArgs e)
    {
        // This is only a notice when AppSettings.CurrentName is blank or whitespace; it blocks nothing.
        if (AppSettings.CurrentName.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.GetString(-1292661444), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
    }

    private void DisableKeyPreviewOnNoticeLeave(object sender, EventArgs e)
    {
        KeyPreview = false;
    }

    private void EnableKeyPreviewFlushOnLeave(object sender, EventArgs e)
    {
        KeyPreview = true;
        if (recalcPending)
        {
            RecalculateTotals();
            recalcPending = false;
        }
    }

    private void EnableKeyPreviewFlushOnEnter(object sender, EventArgs e)
    {
        KeyPreview = true;
        if (recalcPending)
        {
            RecalculateTotals();
            recalcPending = false;
        }
    }

    private void DisableKeyPreviewOnExit(object sender, EventArgs e)
    {
        KeyPreview = false;
    }

    /// <summary>
    /// This follows the same flow as ValidateMainGridCell, but on lineGridView. FindItem's two
    /// flags are false and true, and the duplicate check runs against lineTable.
    /// </summary>
    private void ValidateDetailGridCell(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
        string fieldName = string.Empty;
        int rowHandle = -1;
        string enteredCode = string.Empty;
        string resolvedCode = string.Empty, nameValue = string.Empty, descriptionValue = string.Empty, unitValue = string.Empty;
        string categoryValue = string.Empty, typeValue = string.Empty, extraValue = string.Empty;
        decimal amountValue = 0;
        try
        {
            fieldName = lineGridView.FocusedColumn.FieldName;
            rowHandle = lineGridView.GetSelectedRows()[0];
            lineGridView.GetRowCellValue(rowHandle, StringResolver.GetString(-1292789343)).ToString();
            lineGridView.GetRowCellValue(rowHandle, StringResolver.GetString(-1292658218)).ToString();
            lineGridView.GetRowCellValue(rowHandle, StringResolver.GetString(-1292813052)).ToString();
        }
        catch (Exception) { }

        if (fieldName.Equals(StringResolver.GetString(-1292658218)))
        {
            try
            {
                enteredCode = e.Value.ToString().Trim();
            }
            catch (Exception)
            {
            }

            if (enteredCode.ToString().Equals(string.Empty))
            {
                return;
            }

            // On a match, itemData holds the values that RecalculateDetailTotals reads when this
            // column's value is posted.
            int lookupResult = detailSource.FindItem(enteredCode, false, true, ref resolvedCode, ref nameValue, ref descriptionValue, ref unitValue, ref amountValue, ref categoryValue, ref typeValue);
            if (lookupResult == 0 || lookupResult == 1)
            {
                itemData.SetItemCode(resolvedCode);
                itemData.SetItemId(nameValue);
                itemData.SetName(descriptionValue);
                itemData.SetUnit(unitValue);
                itemData.SetItemType(categoryValue);
                itemData.SetPrice(amountValue);
                itemData.SetCategory(typeValue);
                itemData.SetTax(extraValue);

                if (lookupResult == 0)
                {
                    e.Value = resolvedCode;
                }
                else
                {
                    e.Value = resolvedCode;
                }
            }
            else
            {
                SendKeys.Send(StringResolver.GetString(-1292794871));
                SendKeys.Send(StringResolver.GetString(-1292794871));
                e.ErrorText = Messages.uys;
                e.Value = null;
                e.Valid = false;
            }

            try
            {
                enteredCode = e.Value.ToString().Trim();
            }
            catch (Exception)
            {
            }

            if (enteredCode.Equals(string.Empty))
            {
                SendKeys.Send(StringResolver.GetString(-1292794871));
                return;
            }
            if (!newRowPending)
            {
                return;
            }
            if (DataHelper.CurrentUserId(lineTable, StringResolver.GetString(-1292658218), enteredCode) > 0)
            {
                e.ErrorText = Messages.uyw;
                e.Valid = false;
            }
        }
    }

    /// <summary>
    /// This mirrors LoadSelectedRowSubtype for lineGridView and refills subtypeCombo for the
    /// selected row's code. RecalculateDetailTotals refills the same combo when a code is entered.
    /// </summary>
    private void LoadDetailSubtypeOnSelect(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        string code = string.Empty;
        int rowHandle = -1;
        try
        {
            rowHandle = lineGridView.GetSelectedRows()[0];
            code = lineGridView.GetRowCellValue(rowHandle, StringResolver.GetString(-1292658218)).ToString();
        }
        catch (Exception)
        {
        }

        if (rowHandle >= 0)
        {
            newRowPending = false;
        }

        comboLoader.FillUnits(subtypeCombo, code);
        if (recalcPending)
        {
            RecalculateTotals();
            recalcPending = false;
        }
    }

    /// <summary>
    /// This reprices a line when the focused column is the unit column. The new unit from e.Value
    /// and the row's code go to sey with AppSettings.BaseCurrency and one, the result is written to
    /// the price column, and totals are recomputed. The test uses the focused column rather than
    /// e.Column, so a change that arrives while another column is focused does nothing. A row
    /// without a code returns early.
    /// </summary>
    private void RecalculateDetailRowOnValue(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        string code = string.Empty, unit = string.Empty, fieldName = string.Empty;
        decimal price = 0;
        try
        {
            code = Convert.ToString(lineGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292658218)));
            Convert.ToDecimal(lineGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292803198)));
            fieldName = lineGridView.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }
        if (code.Equals(string.Empty))
        {
            return;
        }
        if (fieldName.Equals(StringResolver.GetString(-1292763996)))
        {
            unit = Convert.ToString(e.Value);
            price = priceCalculator.sey(code, unit, AppSettings.BaseCurrency, decimal.One);
            lineGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292764141), price);
            RecalculateTotals();
        }
    }

    /// <summary>
    /// This keeps a line's derived cells in step with the column that changed, then always calls
    /// RecalculateTotals. Status is read first; if that cell is null, the read throws and status
    /// stays empty.
    /// </summary>
    private void RecalculateDetailTotals(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        decimal price, quantity;
        string unit, code, status;
        decimal total;
        string description;
        object newValue = e.Value;
        quantity = 0;
        price = 0;
        total = 0;
        description = string.Empty;
        unit = string.Empty;
        code = string.Empty;
        status = string.Empty;
        try
        {
            status = lineGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }

        // Entering a code fills the row from itemData. ValidateDetailGridCell set itemData during
        // editor validation, just before this value was posted.
        if (e.Column.FieldName.Equals(StringResolver.GetString(-1292658218)))
        {
            code = Convert.ToString(e.Value);
            description = itemData.GetName();
            unit = itemData.GetUnit();
            price = itemData.GetPrice();
            // Quantity starts at one and is replaced by the row's quantity cell when that cell
            // converts. Convert.ToDecimal turns a null cell into 0, while a DBNull or non-numeric
            // cell throws and leaves the one.
            quantity = decimal.One;

            try
            {
                quantity = Convert.ToDecimal(lineGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292803198)));
            }
            catch (Exception)
            {
            }

            // The row price always comes from sey for this code and unit, with AppSettings.BaseCurrency
            // and decimal.One.
            price = priceCalculator.sey(code, unit, AppSettings.BaseCurrency, decimal.One);

            string emptyValue = string.Empty;
            // A blank status is given the first resolved status value, and an existing status is
            // kept. The quantity and price branches never overwrite that first value.
            if (status.Equals(string.Empty))
            {
                lineGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292789343), StringResolver.GetString(-1292793909));
            }
            // One further column is blanked each time a code is entered.
            lineGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292813052), emptyValue);
            lineGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292782629), description);
            // The unit is written before quantity and price. SetRowCellValue raises
            // CellValueChanged, so when this handler is wired to that event, those writes re-enter
            // the quantity and price branches. The quantity branch reads the unit from the row and
            // needs it already in place.
            lineGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292763996), unit);
            lineGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292803198), quantity);
            lineGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292764141), price);

            // subtypeCombo is refilled with the units for the new code.
            comboLoader.FillUnits(subtypeCombo, code);
        }
        else if (e.Column.FieldName.Equals(StringResolver.GetString(-1292803198)))
        {
            try
            {
                code = lineGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292658218)).ToString();
                unit = lineGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292763996)).ToString();
                // Only the total uses the absolute quantity; the quantity cell keeps the sign as
                // entered. For example, an entry of -3 with a sey price of 2.50 gives a total of
                // 7.50. The price is always fetched again from sey for the row's code and unit.
                quantity = Math.Abs(Convert.ToDecimal(newValue));
                price = priceCalculator.sey(code, unit, AppSettings.BaseCurrency, decimal.One);
                total = price * quantity;

                lineGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292764141), price);
                lineGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292790349), total);

                // Any status other than the first resolved value is replaced by a second resolved
                // value, so a row that still holds the first value keeps it.
                if (!status.Equals(StringResolver.GetString(-1292793909)))
                {
                    lineGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292789343), StringResolver.GetString(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.GetString(-1292764141)))
        {
            try
            {
                // Here the typed price is kept and not replaced by sey. Price and quantity are
                // both made absolute for the total, so a price of -10 with a quantity of 4 gives
                // 40.
                price = Math.Abs(Convert.ToDecimal(newValue));
                quantity = Math.Abs(Convert.ToDecimal(lineGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292803198))));
                total = price * quantity;
                lineGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292790349), total);

                if (!status.Equals(StringResolver.GetString(-1292793909)))
                {
                    lineGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292789343), StringResolver.GetString(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        // This runs for every column change, including one that no branch matched or a branch
        // whose exception was swallowed after some cells were already written.
        RecalculateTotals();
    }

    /// <summary>
    /// This is the same as TrackNewRowPending. Because newRowPending is one shared field, a new row
    /// started in any grid turns on the duplicate check in both cell validators.
    /// </summary>
    private void TrackNewDetailRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
    {
        if (e.RowHandle < 0)
        {
            if (!newRowPending)
            {
                newRowPending = true;
            }
        }
        else
        {
            newRowPending = false;
        }
    }

    private void BlockMainFooterPopup(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    /// <summary>
    /// A row in lineGridView is rejected when its code or unit is blank or whitespace. The key
    /// sequence is sent once for each blank field, so a row missing both sends it twice. If either
    /// cell cannot be read, the handler returns and leaves e.Valid as it was.
    /// </summary>
    private void ValidateMainGridRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
    {
        string code = string.Empty, unit = string.Empty;
        try
        {
            code = lineGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292658218)).ToString();
            unit = lineGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292763996)).ToString();
        }
        catch (Exception)
        {
            return;
        }
        if (code.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.GetString(-1292794871));
        }
        if (unit.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.GetString(-1292794871));
        }
        // newRowPending is cleared only when the row passed; a rejected row stays new.
        if (e.Valid)
        {
            newRowPending = false;
        }
    }

    /// <summary>
    /// Row-object events recompute the totals at once instead of deferring through recalcPending.
    /// </summary>
    private void RefreshOnRowObjectChange(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
    {
        RecalculateTotals();
    }

    private void SuppressHeaderInvalidRow(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }

    private void SuppressFooterInvalidRow(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }

    private void RefreshOnRowObjectDelete(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
    {
        RecalculateTotals();
    }

    /// <summary>
    /// This applies the rule of ValidateMainGridRow to itemGridView, and a row that passes clears
    /// the same shared newRowPending flag.
    /// </summary>
    private void ValidateDetailRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
    {
        string code = string.Empty, unit = string.Empty;
        try
        {
            code = itemGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292658218)).ToString();
            unit = itemGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292763996)).ToString();
        }
        catch (Exception)
        {
            return;
        }
        if (code.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.GetString(-1292794871));
        }
        if (unit.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.GetString(-1292794871));
        }
        if (e.Valid)
        {
            newRowPending = false;
        }
    }

    private void BlockDetailFooterPopup(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    /// <summary>
    /// This is the third copy of the new-row tracking. All three write the one newRowPending field,
    /// so the latest InitNewRow, selection or passed row validation in any grid decides its value.
    /// </summary>
    private void TrackNewItemRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
    {
        if (e.RowHandle < 0)
        {
            if (!newRowPending)
            {
                newRowPending = true;
            }
        }
        else
        {
            newRowPending = false;
        }
    }
}
