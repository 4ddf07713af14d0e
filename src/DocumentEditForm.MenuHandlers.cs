/*
 * Handles the user events of the document edit form: field changes, picker and value-editor
 * dialogs, keyboard shortcuts, grid row and cell events, and status bar hints. Most field-change
 * handlers end with ResetToEditMode, and each value editor stores its confirmed result in a form
 * field before doing so. HandleKeyShortcuts holds the form-wide shortcuts, and the F3, Delete and
 * Page Down handlers route to it or to single actions. DisableKeyPreview and EnableKeyPreview
 * switch KeyPreview off and on, and the re-enable step also runs any pending totals recalculation.
 * Grid handlers normalize quantities and amounts, recalculate the selected line, and suppress the
 * grid's own menus and error handling.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

public sealed partial class DocumentEditForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Prompts only while the form is in edit or new state; in any other state the close goes ahead
    /// and only the status text is updated.
    /// </summary>
    private void ConfirmFormClosing(object sender, FormClosingEventArgs e)
    {
        if (editMode == DataHelper.EditMode.EditState || editMode == DataHelper.EditMode.NewState)
        {
            DialogResult answer = MessageBox.Show(string.Format(StringResolver.Get(-1292800074), referenceEdit.EditValue), AppInfo.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            // Yes saves but still cancels the close, so the form stays open after saving, and the
            // message returned by SaveEntry is not used.
            if (answer == DialogResult.Yes)
            {
                string message = string.Empty;
                SaveEntry(true, out message);
                e.Cancel = true;
                return;
            }

            if (answer == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            // No in new state calls CommitEntry(false) before closing, while No in edit state
            // closes without any extra call.
            if (answer == DialogResult.No && editMode == DataHelper.EditMode.NewState)
            {
                CommitEntry(false);
            }
        }

        DataHelper.SetStatusText(Messages.ClosedHint);
    }

    /// <summary>
    /// Picks the category through a dialog that depends on the account type. Receipt and correction
    /// use RecordPickerForm and usage and issue use LookupDialog, while any other account type does
    /// nothing. In both branches a return value of 1 means a confirmed choice, and any other value
    /// clears the lookup.
    /// </summary>
    private void SelectPartFromDialog(object sender, EventArgs e)
    {
        if (accountType.Equals(AccountTypes.Receipt) || accountType.Equals(AccountTypes.Correction))
        {
            RecordPickerForm picker = new RecordPickerForm();

            if (picker.ShowSelectionDialog() == 1)
            {
                // The lookup is rebound to its list before its value is set, and the rate combo
                // takes the unit that comboBinder gives for the chosen value.
                comboBinder.Bind(categoryLookup, StringResolver.Get(-1292802915));
                categoryLookup.EditValue = picker.GetSelectedValue();
                rateCombo.EditValue = comboBinder.GetUnit(picker.GetSelectedValue());
            }
            else
            {
                categoryLookup.EditValue = string.Empty;
            }
        }
        else if (accountType.Equals(AccountTypes.Usage) || accountType.Equals(AccountTypes.Issue))
        {
            LookupDialog lookup = new LookupDialog();

            if (lookup.ShowPicker() == 1)
            {
                comboBinder.Bind(categoryLookup, StringResolver.Get(-1292802192));
                categoryLookup.EditValue = lookup.GetSelectedResult();
                rateCombo.EditValue = comboBinder.GetUnit(lookup.GetSelectedResult());
            }
            else
            {
                categoryLookup.EditValue = string.Empty;
            }
        }
    }

    private void HandlePlaceholderEvent(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Each field-change handler below that only calls ResetToEditMode exists so that editing that
    /// field puts the form back into edit mode.
    /// </summary>
    private void RefreshOnPartChange(object sender, EventArgs e)
    {
        ResetToEditMode();
    }

    /// <summary>
    /// Searches for an item within the current category, so an empty or whitespace-only category
    /// stops the search with a message and returns focus to the lookup.
    /// </summary>
    private void SearchPart(object sender, EventArgs e)
    {
        if (categoryLookup.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.Get(-1292030448), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            categoryLookup.Focus();
            return;
        }

        SearchDialog search = new SearchDialog(categoryLookup.EditValue.ToString(), ViewModes.Item);
        string result = search.GetResult();
        // A blank or whitespace result changes nothing, while a non-blank one is written to the
        // code editor and then loaded through LoadFromSource.
        if (!result.Trim().Equals(string.Empty))
        {
            codeEdit.EditValue = result;
            LoadFromSource(result);
        }
    }

    /// <summary>
    /// Opens the detail dialog for the current document id and account type, and sets its message
    /// before the dialog is shown modally.
    /// </summary>
    private void OpenReportForm(object sender, EventArgs e)
    {
        DetailDialog dialog = new DetailDialog(documentId, accountType);
        dialog.SetMessage(StringResolver.Get(-1292006166));
        dialog.ShowDialog();
    }

    private void RefreshOnQuantityChange(object sender, EventArgs e)
    {
        ResetToEditMode();
    }

    /// <summary>
    /// Does nothing unless AppSettings.ConvertUnits is on. Otherwise it parses the rate combo text,
    /// copies the parsed value into exchangeRateEdit and recalculates the lines.
    /// </summary>
    private void ApplyUnitConversion(object sender, EventArgs e)
    {
        if (!AppSettings.ConvertUnits)
        {
            return;
        }

        decimal nilai = 0;
        string satuan = string.Empty;

        // The owner and branch fields are passed by ref, so the parse can change them as well as
        // the local value.
        comboBinder.ParseRate(rateCombo.Text, ref nilai, ref owner, ref satuan, ref branch, ref satuan);
        exchangeRateEdit.EditValue = nilai;
        RecalculateLines();
    }

    private void RefreshOnResultChange(object sender, EventArgs e)
    {
        ResetToEditMode();
    }

    private void RefreshOnModeChange(object sender, EventArgs e)
    {
        ResetToEditMode();
    }

    /// <summary>
    /// Runs when the category changes: it fills the rate combo with that category's unit and the
    /// memo with its name, then returns to edit mode.
    /// </summary>
    private void LoadPartDetails(object sender, EventArgs e)
    {
        rateCombo.EditValue = comboBinder.GetUnit(Convert.ToString(categoryLookup.EditValue));

        memoEdit.Text = comboBinder.GetName(Convert.ToString(categoryLookup.EditValue));

        ResetToEditMode();
    }

    /// <summary>
    /// Keeps the exchange rate positive before lines are recalculated. Convert.ToDecimal turns a
    /// null value into 0, so a blank editor becomes 1 just as 0 or -2 would.
    /// </summary>
    private void ValidateQuantity(object sender, EventArgs e)
    {
        if (Convert.ToDecimal(exchangeRateEdit.EditValue) <= 0)
            exchangeRateEdit.EditValue = 1m;

        RecalculateLines();
        ResetToEditMode();
    }

    private void RefreshOnRemarkChange(object sender, EventArgs e)
    {
        ResetToEditMode();
    }

    private void RefreshOnNotesChange(object sender, EventArgs e)
    {
        ResetToEditMode();
    }

    private void RefreshOnFilterChange(object sender, EventArgs e)
    {
        ResetToEditMode();
    }

    private void RefreshOnStatusChange(object sender, EventArgs e)
    {
        ResetToEditMode();
    }

    /// <summary>
    /// Form-wide shortcuts. Each one checks that its button is enabled before calling the button's
    /// click handler with null arguments, so a shortcut does only what clicking that button would
    /// allow.
    /// </summary>
    private void HandleKeyShortcuts(object sender, KeyEventArgs e)
    {
        // Enter sends a key sequence through SendKeys and then still goes through the switch
        // below, although Return has no case there.
        if (e.KeyCode == Keys.Return)
        {
            SendKeys.Send(StringResolver.Get(-1292820178));
        }

        switch (e.KeyCode)
        {
            case Keys.F9:
                if (!acceptButton.Enabled) return;
                OnNewClick(null, null);
                break;
            // F11 is marked handled and moves focus to the note editor before the button check, so
            // focus moves even when the save call is skipped.
            case Keys.F11:
                e.Handled = true;

                noteEdit.Focus();

                if (!cancelButton.Enabled) return;
                OnSaveClick(null, null);
                break;
            case Keys.F12:
                e.Handled = true;
                if (!refreshButton.Enabled) return;
                OnCommitClick(null, null);
                break;
            // P and End act only together with Control, so pressing either key alone does nothing
            // here.
            case Keys.P:
                if (!e.Control) return;
                if (!deleteButton.Enabled) return;
                OpenReportForm(null, null);
                break;
            case Keys.End:
                if (!e.Control) return;
                OnCloseClick(null, null);
                break;
            // Page Down toggles focus: from anywhere outside the grid it goes to the grid, and
            // from the grid it goes to the note editor.
            case Keys.PageDown:
                if (!gridControl.Focused)
                {
                    gridControl.Focus();
                }
                else
                {
                    noteEdit.Focus();
                }
                break;
            case Keys.PageUp:
                referenceEdit.Focus();
                break;
        }
    }

    private void HandleF3Key(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.F3)
        {
            SearchPart(null, null);
        }
    }

    /// <summary>
    /// Delete removes the current line, and any other key is passed to HandleKeyShortcuts, so the
    /// form-wide shortcuts still work from this control.
    /// </summary>
    private void HandleDeleteKey(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            OnDeleteLineClick(null, null);
        }
        else
        {
            HandleKeyShortcuts(sender, e);
        }
    }

    /// <summary>
    /// This handler and the other OpenMenuItem handlers below only place a hint for the entered
    /// field or button in the status bar, and several of them share the same message.
    /// </summary>
    private void OpenMenuItemOne(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.HeaderHint);
    }

    private void OpenMenuItemTwo(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.DateHint);
    }

    private void OpenMenuItemThree(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.DescriptionHint);
    }

    private void OpenMenuItemFour(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.QuantityHint);
    }

    private void OpenMenuItemFive(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.PriceHint);
    }

    private void OpenMenuItemSix(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.UnitHint);
    }

    private void HandleEmptyEventOne(object sender, EventArgs e)
    {
    }

    private void HandleEmptyEventTwo(object sender, EventArgs e)
    {
    }

    private void HandleEmptyEventThree(object sender, EventArgs e)
    {
    }

    private void HandleEmptyEventFour(object sender, EventArgs e)
    {
    }

    private void HandleEmptyEventFive(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// With KeyPreview off, the form stops receiving key events before the focused control, so
    /// HandleKeyShortcuts no longer runs ahead of it.
    /// </summary>
    private void DisableKeyPreview(object sender, EventArgs e)
    {
        this.KeyPreview = false;
        DataHelper.SetStatusText(Messages.GridHint);
    }

    /// <summary>
    /// Turns KeyPreview back on and runs a deferred totals recalculation once, clearing
    /// refreshPending so the next call skips it.
    /// </summary>
    private void EnableKeyPreview(object sender, EventArgs e)
    {
        this.KeyPreview = true;
        if (refreshPending)
        {
            RecalculateTotals();
            refreshPending = false;
        }
    }

    private void OpenMenuItemSeven(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.CategoryHint);
    }

    private void OpenMenuItemEight(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.RegionHint());
    }

    private void OpenMenuItemNine(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.YearHint);
    }

    private void OpenMenuItemTen(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.StageHint);
    }

    private void OpenMenuItemEleven(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.StatusHint);
    }

    private void OpenMenuItemTwelve(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.OwnerHint);
    }

    private void OpenMenuItemThirteen(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.NoteHint);
    }

    private void OpenMenuItemFourteen(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.ButtonHint);
    }

    private void OpenMenuItemFifteen(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.ButtonHint);
    }

    private void OpenMenuItemSixteen(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.ButtonHint);
    }

    private void OpenMenuItemSeventeen(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.ButtonHint);
    }

    private void OpenMenuItemEighteen(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.ButtonHint);
    }

    /// <summary>
    /// The ClearNavigation handlers empty the status bar text.
    /// </summary>
    private void ClearNavigationOne(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(string.Empty);
    }

    private void ClearNavigationTwo(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(string.Empty);
    }

    private void ClearNavigationThree(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(string.Empty);
    }

    private void ClearNavigationFour(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(string.Empty);
    }

    private void ClearNavigationFive(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(string.Empty);
    }

    private void OpenMenuItemNineteen(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.CategoryHint);
    }

    private void OpenMenuItemTwenty(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.StatusHint);
    }

    private void OpenMenuItemTwentyOne(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.ReferenceHint);
    }

    private void OpenMenuItemTwentyTwo(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.RemarkHint);
    }

    private void OpenMenuItemTwentyThree(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.OwnerHint);
    }

    private void OpenMenuItemTwentyFour(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.OwnerHint);
    }

    /// <summary>
    /// Opens the shared value editor with a caption and the current projectCode. The field is
    /// replaced and the form returns to edit mode only when the editor returns 1. The Edit*Filter
    /// handlers below follow the same pattern, each for its own field.
    /// </summary>
    private void EditCategoryFilter(object sender, EventArgs e)
    {
        ValueEditorDialog editor = new ValueEditorDialog(StringResolver.Get(-1292191193), projectCode);
        if (editor.ShowEditor() == 1)
        {
            projectCode = editor.GetValue();
            ResetToEditMode();
        }
    }

    private void EditRegionFilter(object sender, EventArgs e)
    {
        // Same pattern, storing the confirmed value in costCenter.
        ValueEditorDialog editor = new ValueEditorDialog(StringResolver.Get(-1292190775), costCenter);
        if (editor.ShowEditor() == 1)
        {
            costCenter = editor.GetValue();
            ResetToEditMode();
        }
    }

    private void EditYearFilter(object sender, EventArgs e)
    {
        // Same pattern, storing the confirmed value in department.
        ValueEditorDialog editor = new ValueEditorDialog(StringResolver.Get(-1292190724), department);
        if (editor.ShowEditor() == 1)
        {
            department = editor.GetValue();
            ResetToEditMode();
        }
    }

    private void EditStageFilter(object sender, EventArgs e)
    {
        // Same pattern for branch, a field that ApplyUnitConversion can also overwrite.
        ValueEditorDialog editor = new ValueEditorDialog(StringResolver.Get(-1292190804), branch);
        if (editor.ShowEditor() == 1)
        {
            branch = editor.GetValue();
            ResetToEditMode();
        }
    }

    private void EditStatusFilter(object sender, EventArgs e)
    {
        // Same pattern for owner, a field that ApplyUnitConversion can also overwrite.
        ValueEditorDialog editor = new ValueEditorDialog(StringResolver.Get(-1292190893), owner);
        if (editor.ShowEditor() == 1)
        {
            owner = editor.GetValue();
            ResetToEditMode();
        }
    }

    private void EditOwnerFilter(object sender, EventArgs e)
    {
        // Same pattern, storing the confirmed value in remark.
        ValueEditorDialog editor = new ValueEditorDialog(StringResolver.Get(-1292190969), remark);
        if (editor.ShowEditor() == 1)
        {
            remark = editor.GetValue();
            ResetToEditMode();
        }
    }

    /// <summary>
    /// NoAction suppresses the grid's own handling of an invalid row, so no default error dialog is
    /// shown for it.
    /// </summary>
    private void HandleInvalidRow(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = ExceptionMode.NoAction;
    }

    /// <summary>
    /// Decides whether the detail step runs for a newly added row. A negative handle marks the
    /// new-item row; while showDetailDialog is false and the focused column is the item code
    /// column, column focus is moved once. The flag then blocks repeats until a row with a
    /// non-negative handle resets it.
    /// </summary>
    private void HandleNewRowInit(object sender, InitNewRowEventArgs e)
    {
        string fieldDetil = string.Empty;

        // Baca field detil sekarang
        fieldDetil = gridView.FocusedColumn.FieldName;

        // Tambah baris detil
        if (e.RowHandle < 0)
        {
            if (showDetailDialog == false)
            {
                if (fieldDetil.Equals(StringResolver.Get(-1292764032)))
                {
                    SetColumnFocus(false);
                }

                showDetailDialog = true;
            }
        }
        else
        {
            showDetailDialog = false;
        }
    }

    /// <summary>
    /// Keys.Next is the same key value as Page Down, so this handler moves focus from its control
    /// to the note editor.
    /// </summary>
    private void HandleNextKey(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Next)
        {
            noteEdit.Focus();
        }
    }

    private void RefreshOnRowObject(object sender, RowObjectEventArgs e)
    {
        RecalculateTotals();
    }

    /// <summary>
    /// Opens the filter dialog prefilled with unitName and memo. On a result of 1 both values are
    /// stored, totals are recalculated, and only then does the form return to edit mode.
    /// </summary>
    private void EditReferenceCode(object sender, EventArgs e)
    {
        FilterDialog filter = new FilterDialog(false);
        filter.SetUnit(unitName);
        filter.SetMemo(memo);

        if (filter.ShowFilter() == 1)
        {
            this.unitName = filter.GetUnit();
            this.memo = filter.GetMemo();
            RecalculateTotals();
            ResetToEditMode();
        }
    }

    /// <summary>
    /// Marking the spin event handled stops the editor from changing its value on spin, and the
    /// other HandleSpin handlers do the same.
    /// </summary>
    private void HandleSpinOne(object sender, SpinEventArgs e)
    {
        e.Handled = true;
    }

    private void HandleSpinTwo(object sender, SpinEventArgs e)
    {
        e.Handled = true;
    }

    private void HandleSpinThree(object sender, SpinEventArgs e)
    {
        e.Handled = true;
    }

    private void HandleSpinFour(object sender, SpinEventArgs e)
    {
        e.Handled = true;
    }

    /// <summary>
    /// Requires view access before doing anything. With no selected row, indexing the empty
    /// selection throws; with a null code cell, ToString throws. Both are caught, the code stays
    /// empty and the method returns without opening the viewer.
    /// </summary>
    private void OpenSelectedRowViewer(object sender, EventArgs e)
    {
        if (!authorizer.HasAccess(StringResolver.Get(-1292755234), AccessChecker.AccessLevel.View, true))
        {
            return;
        }

        int xRow = -1;
        string selectedCode = string.Empty;

        try
        {
            xRow = gridView.GetSelectedRows()[0];
            selectedCode = gridView.GetRowCellValue(xRow, StringResolver.Get(-1292764032)).ToString();
        }
        catch (Exception)
        {
        }

        if (selectedCode.Equals(string.Empty))
        {
            return;
        }

        RecordDialog viewer = new RecordDialog(selectedCode);
        viewer.ShowDialog();
    }

    /// <summary>
    /// Setting Allow to false stops the grid from showing any of its own popup menus.
    /// </summary>
    private void BlockGridPopupMenu(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    /// <summary>
    /// Fits the memo into the space left beside the body panel with a 10-pixel margin, for example
    /// a form width of 800, a memo left of 120 and a panel width of 300 give 370. Any error is
    /// swallowed so that resizing never fails.
    /// </summary>
    private void ResizeRemarkMemo(object sender, EventArgs e)
    {
        try
        {
            memoEdit.Width = this.Width - memoEdit.Left - bodyPanel.Width - 10;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Recalculates the selected line through RecordEntity and writes the results back to the grid.
    /// Description, discount and tax are not read from the grid and go in as empty or zero.
    /// </summary>
    private void SaveSelectedRowDraft(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        string groupCode = string.Empty;
        string unit = string.Empty;
        string note = string.Empty;
        string description = string.Empty;
        decimal quantity = 0;
        decimal price = 0;
        decimal discount = 0;
        decimal discountAmount = 0;
        decimal tax = 0;
        decimal taxAmount = 0;
        decimal amount = 0;
        decimal total = 0;
        decimal balance = 0;
        decimal net = 0;

        // If a read fails partway, the values read so far are kept and the rest stay at their
        // defaults. Only an empty item code stops the method.
        try
        {
            rowHandle = gridView.GetSelectedRows()[0];
            itemCode = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
            groupCode = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292813052)).ToString();
            unit = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292782629)).ToString();
            note = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292763996)).ToString();
            quantity = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292803198)));
            price = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292874886)));
            amount = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764141)));
            total = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292790349)));
            net = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292202894)));
            balance = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292875567)));
        }
        catch (Exception)
        {
        }

        if (itemCode.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.Get(-1292190919)), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        RecordEntity record = new RecordEntity(groupCode, itemCode, adjustmentEdit.EditValue.ToString());
        record.SetAccountType(accountType);
        record.SetUnit(unit);
        record.SetDescription(description);
        record.SetCategory(categoryLookup.EditValue.ToString());
        record.SetNote(note);
        record.SetQuantity(quantity);
        record.SetPrice(price);
        record.SetDiscount(discount);
        record.SetDiscountAmount(discountAmount);
        record.SetTax(tax);
        record.SetTaxAmount(taxAmount);
        record.SetAmount(amount);
        record.SetTotal(total);
        record.SetBalance(balance);
        record.SetNet(net);

        // A result of 0 from Calculate is the only case that writes back. Price and amount are
        // written only when they changed, while note, quantity, total, balance and net are always
        // written before the view is refreshed.
        if (record.Calculate() == 0)
        {
            gridView.SetRowCellValue(rowHandle, StringResolver.Get(-1292763996), record.GetNote());
            gridView.SetRowCellValue(rowHandle, StringResolver.Get(-1292803198), record.GetQuantity());

            if (price != record.GetPrice())
            {
                gridView.SetRowCellValue(rowHandle, StringResolver.Get(-1292874886), record.GetPrice());
            }

            if (amount != record.GetAmount())
            {
                gridView.SetRowCellValue(rowHandle, StringResolver.Get(-1292764141), record.GetAmount());
            }

            gridView.SetRowCellValue(rowHandle, StringResolver.Get(-1292790349), record.GetTotal());
            gridView.SetRowCellValue(rowHandle, StringResolver.Get(-1292875567), record.GetBalance());
            gridView.SetRowCellValue(rowHandle, StringResolver.Get(-1292202894), record.GetNet());
            gridView.RefreshData();
        }
    }

    /// <summary>
    /// Shows the detail column only when the adjustment text matches the first value; the second
    /// value and every other text hide it. ApplyTaxMode runs in all cases.
    /// </summary>
    private void UpdateDetailColumnVisibility(object sender, EventArgs e)
    {
        if (adjustmentEdit.Text.Equals(StringResolver.Get(-1292612818)))
        {
            detailColumn.Visible = true;
        }
        else if (adjustmentEdit.Text.Equals(StringResolver.Get(-1292730028)))
        {
            detailColumn.Visible = false;
        }
        else
        {
            detailColumn.Visible = false;
        }

        ApplyTaxMode();
    }

    private void SearchAndRefresh(object sender, EventArgs e)
    {
        RecalculateTotals();
        ResetToEditMode();
    }

    private void CompareCodeWithCurrent(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Allows editing in this column only on rows with a negative handle, such as the new-item row;
    /// existing data rows stay read-only.
    /// </summary>
    private void UpdateEditableColumn(object sender, FocusedRowChangedEventArgs e)
    {
        if (e.FocusedRowHandle < 0)
        {
            editableColumn.OptionsColumn.AllowEdit = true;
        }
        else
        {
            editableColumn.OptionsColumn.AllowEdit = false;
        }
    }

    /// <summary>
    /// Normalizes quantity, amount and price cells; null and DBNull cells are left alone.
    /// </summary>
    private void NormalizeCellValues(object sender, CustomRowCellEditEventArgs e)
    {
        string fieldName = e.Column.FieldName;
        int rowHandle = e.RowHandle;
        object cellValue = e.CellValue;

        if (cellValue == null)
        {
            return;
        }

        if (cellValue == DBNull.Value)
        {
            return;
        }

        if (fieldName.Equals(StringResolver.Get(-1292803198)))
        {
            decimal quantity = Convert.ToDecimal(cellValue);
            // With the matching quantity mode, 0 becomes 1 and -3 is first written back unchanged
            // and then as 3. Without that mode, 0 stays 0 and -3 becomes 3.
            if (quantity <= 0)
            {
                if (AppSettings.QuantityMode.Equals(StringResolver.Get(-1292827428)))
                {
                    if (quantity == 0)
                    {
                        quantity = 1;
                    }
                    gridView.SetRowCellValue(rowHandle, fieldName, quantity);
                }

                if (quantity < 0)
                {
                    quantity = Math.Abs(quantity);
                    gridView.SetRowCellValue(rowHandle, fieldName, quantity);
                    return;
                }
            }
        }
        else if (fieldName.Equals(StringResolver.Get(-1292764141)) || fieldName.Equals(StringResolver.Get(-1292874886)))
        {
            decimal amount = Convert.ToDecimal(cellValue);
            // A negative amount or price is replaced by its absolute value, for example -50
            // becomes 50. Both suppress flags are set before the cell is rewritten, so they are
            // already set when the rewrite happens.
            if (amount < 0)
            {
                amount = Math.Abs(amount);
                suppressAmountPrompt = true;
                suppressPricePrompt = true;
                gridView.SetRowCellValue(rowHandle, fieldName, amount);
            }
        }
    }

    private void HandleSpinFive(object sender, SpinEventArgs e)
    {
        e.Handled = true;
    }

    /// <summary>
    /// Releases the form tracker when the form closes, with a null check for a form that never got
    /// one.
    /// </summary>
    private void ReleaseFormTracker(object sender, FormClosedEventArgs e)
    {
        if (formTracker != null)
        {
            formTracker.Release();
        }
    }

    /// <summary>
    /// Opens the report preview for the reference number, trimmed of surrounding spaces.
    /// </summary>
    private void OpenReportPreview(object sender, EventArgs e)
    {
        ReportForm3 report = new ReportForm3(referenceEdit.Text.Trim());
        report.ShowDialog();
    }

    private void OpenMenuItemTwentyFive(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.OwnerHint);
    }

    /// <summary>
    /// Same value-editor pattern, storing the confirmed value in region.
    /// </summary>
    private void EditNoteFilter(object sender, EventArgs e)
    {
        ValueEditorDialog editor = new ValueEditorDialog(StringResolver.Get(-1292191526), region);
        if (editor.ShowEditor() == 1)
        {
            region = editor.GetValue();
            ResetToEditMode();
        }
    }

    /// <summary>
    /// The component container is disposed only on an explicit dispose, and base.Dispose is called
    /// in both cases.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && componentContainer != null)
        {
            componentContainer.Dispose();
        }
        base.Dispose(disposing);
    }
}
