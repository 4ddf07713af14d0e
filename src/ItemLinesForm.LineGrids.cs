/*
 * Edits the line items of a form that holds a main grid and two further item grids, and keeps the
 * form's totals current by calling RecalculateTotals after nearly every change. In each of the two
 * item grids, the editor-validation handler resolves a typed code through itemResolver and caches
 * the details in lineRecord. The cell-changed handler that runs next reads that cache to fill the
 * row, then keeps rate and amount in step with quantity and unit. The shared newRowPending flag is
 * set when a new row starts and cleared once a row is accepted or an existing one is selected, so
 * the duplicate-code check runs only for new rows. A line deleted from the main grid while editing
 * an existing document is copied into auditTable, and refreshPending lets a recalculation wait
 * until a grid regains focus or changes selection.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

public sealed partial class ItemLinesForm : XtraForm
{
    /// <summary>
    /// Method to delete the selected row
    /// </summary>
    private void DeleteMainRow(object sender, System.EventArgs e)
    {
        // The handle starts at -1 and the strings start empty, so any read that fails in the try
        // below leaves them in a state the checks after it can detect.
        int intFocusedRowHandle = -1;
        DataRow drNew;
        string strItemId = string.Empty;
        string strItemCode = string.Empty;
        string strItemNametamil = string.Empty;
        string strItemName = string.Empty;
        string strItemCostpriceom = string.Empty;
        string strItemSaleprice = string.Empty;
        string strItemQty = string.Empty;
        string strItemAmt = string.Empty;
        string strItemCp = string.Empty;
        strItemCode = string.Empty;
        string strItemRate = string.Empty;
        try
        {
            // Get selected rows
            intFocusedRowHandle = mainGridView.GetSelectedRows()[0];
            // Cells are read in this order, and the first failing read ends the block. Either no
            // row is selected, so GetSelectedRows()[0] throws, or a cell is null, so ToString
            // throws. If the rate or id read fails, the code is never read and stays empty, which
            // triggers the message below.
            strItemRate = mainGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292791929)).ToString();
            strItemId = mainGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292764193)).ToString();
            strItemCode = mainGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292764272)).ToString();
            strItemAmt = mainGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292656447)).ToString();
            strItemName = mainGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292656398)).ToString();
            strItemNametamil = mainGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292656392)).ToString();
            strItemQty = mainGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292656498)).ToString();
            strItemSaleprice = mainGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292656492)).ToString();
            strItemCostpriceom = mainGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292656486)).ToString();
            strItemCp = mainGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292656480)).ToString();
        }
        catch (Exception ex)
        {
            // NOTE: No need to show error to delete the row.
        }
        // An empty code means nothing usable was selected. The user is told, and nothing is
        // deleted or recorded.
        if (strItemCode.Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.Get(-1292807696), AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        // Only a document that already exists (Edit or Import) needs permission to delete a line
        // and a check against receipts. A new document in Add mode skips both.
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Import)
        {
            // Authorize returns false when the user is refused or cancels, and the row stays.
            // selectedKey receives the key chosen in the dialog.
            if (!lookupDialog.Authorize(StringResolver.Get(-1292661703), AccessChecker.AccessLevel.All, true, out selectedKey))
            {
                return;
            }
            // A result of 0 from CheckReceiptItem for this document reference and item code blocks
            // the deletion. Any other value lets it go on.
            if (amountCalculator.CheckReceiptItem(referenceEdit.Text.ToString(), strItemCode, true) == 0)
            {
                return;
            }
        }


        // A line whose amount cell equals this resolved string cannot be deleted. The user gets a
        // warning instead.
        if (strItemAmt.Equals(StringResolver.Get(-1292654145)))
        {
            MessageBox.Show(StringResolver.Get(-1292642309), AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // The confirmation text puts the item code between two resolved fragments. Answering No
        // leaves the grid and auditTable unchanged.
        if (MessageBox.Show(StringResolver.Get(-1292642543) + strItemCode + StringResolver.Get(-1292642508), AppInfo.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            return;
        }

        // The row is removed before the audit row is built. This is why every value was copied
        // into local strings first: the handle no longer points at this line afterwards.
        mainGridView.DeleteRow(intFocusedRowHandle);
        RecalculateTotals();



        // In Add mode the line was never saved, so nothing needs to be recorded as removed.
        if (editMode == DataHelper.EditMode.Add)
        {
            return;
        }

        // Insert the row to deleted datasource
        drNew = auditTable.NewRow();
        drNew[StringResolver.Get(-1292764193)] = strItemId;
        drNew[StringResolver.Get(-1292764272)] = strItemCode;
        drNew[StringResolver.Get(-1292656152)] = strItemRate;
        drNew[StringResolver.Get(-1292656133)] = strItemName;
        drNew[StringResolver.Get(-1292656241)] = strItemNametamil;
        drNew[StringResolver.Get(-1292656237)] = strItemQty;
        drNew[StringResolver.Get(-1292656217)] = strItemSaleprice;
        drNew[StringResolver.Get(-1292656213)] = strItemCostpriceom;
        drNew[StringResolver.Get(-1292656193)] = strItemCp;
        auditTable.Rows.Add(drNew);

        // Totals are recomputed a second time after the audit row is added, so on the Edit and
        // Import path RecalculateTotals runs twice.
        RecalculateTotals();
    }

    /// <summary>
    /// Method to set the value to allow only positive value
    /// </summary>
    private void NormalizeRateEdit(object sender, System.EventArgs e)
    {
        // Convert.ToDecimal turns a null EditValue into 0. A value that is not numeric throws, and
        // nothing here catches it.
        decimal decValue = System.Convert.ToDecimal(this.rateEdit.EditValue);
        // Only the sign is dropped, so -12.5 becomes 12.5. Zero stays zero.
        decValue = System.Math.Abs(decValue);
        this.rateEdit.EditValue = decValue;
        RecalculateTotals();
    }

    /// <summary>
    /// Event: when fields edited, value is passed to subtotal
    ///         and NetAmount computation method.
    /// </summary>        
    private void RecalculateTotals(object sender, System.EventArgs e)
    {
        // This overload only hands over to the parameterless RecalculateTotals, so one method can
        // be wired to many editors' change events.
        RecalculateTotals();
    }

    /// <summary>
    /// Deletes the selected row of the first item grid after the user confirms.
    /// </summary>
    private void DeleteFirstGridRow(object sender, System.EventArgs e)
    {
        int intFocusedRowHandle = -1;
        try
        {
            // Reading the -1292813052 cell is used only as a test. If there is no selection or the
            // cell is null, an exception leads to the message below, and nothing is deleted.
            intFocusedRowHandle = firstGridView.GetSelectedRows()[0];
            firstGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292813052)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.Get(-1292665883), AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        //Condition to Delete the Row
        if (MessageBox.Show(System.String.Format(StringResolver.Get(-1292664476), new object[0]), AppInfo.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            firstGridView.DeleteRow(intFocusedRowHandle);
        }
        // Totals are recomputed whether the user confirmed or not.
        RecalculateTotals();
    }


    /// <summary>
    /// Mirrors DeleteFirstGridRow for secondGridView, using the same messages and cell test. Unlike
    /// the main grid, nothing is copied to an audit table.
    /// </summary>
    private void DeleteSecondGridRow(object sender, System.EventArgs e)
    {
        int intFocusedRowHandle = -1;
        try
        {
            intFocusedRowHandle = secondGridView.GetSelectedRows()[0];
            secondGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292813052)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.Get(-1292665883), AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (MessageBox.Show(System.String.Format(StringResolver.Get(-1292664476), new object[0]), AppInfo.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            secondGridView.DeleteRow(intFocusedRowHandle);
        }
        RecalculateTotals();
    }

    /// <summary>
    /// With KeyPreview off, key presses go straight to the focused control instead of passing
    /// through the form's key handlers first.
    /// </summary>
    private void DisableKeyPreview(object sender, System.EventArgs e)
    {
        base.KeyPreview = false;
    }

    /// <summary>
    /// Restores form-level key handling. It also runs a recalculation that was deferred through
    /// refreshPending, then clears the flag so it runs only once.
    /// </summary>
    private void EnableKeyPreviewAndRefresh(object sender, System.EventArgs e)
    {
        base.KeyPreview = true;
        if (refreshPending)
        {
            RecalculateTotals();
            refreshPending = false;
        }
    }

    /// <summary>
    /// NoAction stops the grid from showing its own error handling for a row that failed
    /// validation. The row handlers below report problems through e.Valid and SendKeys instead.
    /// </summary>
    private void SetInvalidRowExceptionMode(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }

    /// <summary>
    /// Any change to a row object, such as one being added or removed, refreshes the totals.
    /// </summary>
    private void RecalculateOnRowObjectChange(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
    {
        RecalculateTotals();
    }

    /// <summary>
    /// Rejects a row in the first grid when its code cell (-1292658218) or its unit cell
    /// (-1292763996) is blank or made only of spaces.
    /// </summary>
    private void ValidateFirstGridRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
    {
        string strItemCode = string.Empty;
        string strItemUnit = string.Empty;

        try
        {
            // If either cell is null, ToString throws and the handler returns early. e.Valid is
            // left at its incoming value, so the row is not rejected here.
            strItemCode = firstGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658218)).ToString();
            strItemUnit = firstGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996)).ToString();
        }
        catch (Exception)
        {
            return;
        }

        if (strItemCode.Trim().Equals(string.Empty))
        {
            // Both checks can fail on the same row, and then the resolved key sequence is sent
            // twice.
            e.Valid = false;
            SendKeys.Send(StringResolver.Get(-1292794871));
        }
        if (strItemUnit.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.Get(-1292794871));
        }

        // The flag is cleared once the row is accepted; a row rejected above stays new for the
        // code typed next.
        if (e.Valid)
        {
            newRowPending = false;
        }
    }

    /// <summary>
    /// Setting Allow to false turns off the grid's context menu for every area it would appear in.
    /// </summary>
    private void DisablePopupMenu(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    /// <summary>
    /// InitNewRow with a negative handle marks the start of a new row. The flag is set only if it
    /// is not already set. A non-negative handle clears it.
    /// </summary>
    private void TrackNewRowState(object sender, InitNewRowEventArgs e)
    {
        if (e.RowHandle < 0)
        {
            if (!newRowPending)
            {
                newRowPending = true;
                return;
            }
        }
        else
        {
            newRowPending = false;
        }
    }

    /// <summary>
    /// The -1292763996-style first column can be edited only while the focused handle is negative,
    /// which is the grid's new-item row. For a saved row at handle 3, AllowEdit becomes false, so a
    /// saved line's code can't be retyped.
    /// </summary>
    private void UpdateFirstColumnEditable(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
        if (e.FocusedRowHandle < 0)
        {
            firstColumn.OptionsColumn.AllowEdit = true;
            return;
        }
        firstColumn.OptionsColumn.AllowEdit = false;
    }

    /// <summary>
    /// Resolves a code typed into the first grid before the grid accepts it. It works only on the
    /// code column (-1292658218), and the matching cell-changed handler depends on what it leaves
    /// in lineRecord.
    /// </summary>
    private void ValidateFirstGridEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
        string strEnteredValue = string.Empty;

        int intFocusedRowHandle = -1;
        string strFieldName = string.Empty;
        try
        {
            // Only the focused column's field name is used later. The three cell reads that follow
            // discard their results, and any exception they raise is swallowed.
            strFieldName = firstGridView.FocusedColumn.FieldName;
            // Get selected row handle
            intFocusedRowHandle = firstGridView.GetSelectedRows()[0];
            // Get Values
            firstGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292789343)).ToString();
            firstGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292658218)).ToString();
            firstGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292813052)).ToString();
        }
        catch (Exception)
        {
        }
        // The choice is made by the focused column rather than the edited value, so editing any
        // other column skips all the work below.
        if (strFieldName.Equals(StringResolver.Get(-1292658218)))
        {
            try
            {
                // Get new value
                strEnteredValue = e.Value.ToString().Trim();
            }
            catch (Exception)
            {
            }
            // A blank entry is accepted as it is, without a lookup or a duplicate check.
            if (strEnteredValue.ToString().Equals(string.Empty))
            {
                return;
            }

            string strCode = string.Empty, strName = string.Empty, strRate = string.Empty, strAmt = string.Empty;
            string strCostpriceom = string.Empty, strSaleprice = string.Empty, strNametamil = string.Empty;
            decimal decCp = 0;
            // ChkItemDetails looks up the trimmed entry and returns the item's details through the
            // ref parameters. Results 0 and 1 are handled as found, and any other value as not
            // found.
            int intResult = itemResolver.ChkItemDetails(strEnteredValue
                                          , false
                                          , true
                                          , ref strCode
                                          , ref strName
                                          , ref strRate
                                          , ref strAmt
                                          , ref decCp
                                          , ref strCostpriceom
                                          , ref strSaleprice
                                          );

            if (intResult == 0 || intResult == 1)
            {
                // The details are cached in lineRecord because the CellValueChanged handler for
                // the same column reads them back right after this validation succeeds. Changing
                // that order would fill the row from stale data.
                lineRecord.SetItemCode(strCode);
                lineRecord.SetItemName(strName);
                lineRecord.SetDescription(strRate);
                lineRecord.SetUnit(strAmt);
                lineRecord.SetCostPrice(strCostpriceom);
                lineRecord.SetPrice(decCp);
                lineRecord.SetSalePrice(strSaleprice);
                lineRecord.SetLocalName(strNametamil);
                if (intResult == 0)
                {
                    // Either way the cell receives the code returned by the lookup, not the text
                    // typed in, so the stored value is the resolved form.
                    e.Value = strCode;
                }
                else
                {
                    e.Value = strCode;
                }
            }
            else
            {
                // For an unknown code the editor is cleared and marked invalid with
                // Messages.InvalidCode, and the resolved key sequence is sent twice.
                SendKeys.Send(StringResolver.Get(-1292794871));
                SendKeys.Send(StringResolver.Get(-1292794871));
                e.ErrorText = Messages.InvalidCode;
                e.Value = null;
                e.Valid = false;
            }


            try
            {
                // Get new value
                strEnteredValue = e.Value.ToString().Trim();
            }
            catch (Exception ex)
            {
            }
            // A resolved code that is empty ends validation here, after the key sequence is sent.
            if (strEnteredValue.Equals(string.Empty))
            {
                SendKeys.Send(StringResolver.Get(-1292794871));
                return;
            }

            // Existing rows skip the duplicate check. Only a row started through TrackNewRowState
            // is compared with the other lines.
            if (!newRowPending)
            {
                return;
            }

            if (DataHelper.GetItemRowCount(primaryCodeTable, StringResolver.Get(-1292658218), strEnteredValue) > 0)
            {
                e.ErrorText = Messages.CodeInAnotherRow;
                e.Valid = false;
                return;
            }


        }

    }

    /// <summary>
    /// Runs after a cell in the first grid changes and fills or recomputes the other cells of that
    /// row, depending on which column changed. It ends with a total recalculation whatever the
    /// branch.
    /// </summary>
    private void HandleFirstGridCellChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        decimal decTempQty1;
        decimal decTempPp;
        decimal decTempPtq;

        string strItemQty;
        string strItemCode;
        string strItemPp;
        string strItemStatus;

        object ObjValue = e.Value;
        decTempQty1 = 0;
        decTempPp = 0;
        strItemQty = string.Empty;
        strItemCode = string.Empty;
        strItemPp = string.Empty;
        strItemStatus = string.Empty;

        int intFocusedRowHandle = -1;

        try
        {
            // The status cell is read up front so that the branches below can decide whether to
            // overwrite it. If the read fails, it stays empty.
            strItemStatus = firstGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343)).ToString();
        }
        catch (Exception ex)
        {
        }

        // When the code column changes, the row is filled from the details that
        // ValidateFirstGridEditor stored in lineRecord.
        if (e.Column.FieldName.Equals(StringResolver.Get(-1292658218)))
        {
            strItemCode = lineRecord.GetItemCode();
            strItemQty = lineRecord.GetDescription();
            strItemPp = lineRecord.GetUnit();
            decTempPp = lineRecord.GetPrice();

            // One is the fallback quantity. Convert.ToDecimal throws on a DBNull cell, which keeps
            // the 1, but it turns a null object into 0.
            decTempQty1 = System.Decimal.One;

            try
            {
                decTempQty1 = System.Convert.ToDecimal(firstGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198)));
            }
            catch (Exception ex)
            {
            }

            // The rate comes from amountCalculator for this item and unit at
            // AppSettings.PriceLevel, replacing the price taken from lineRecord.
            decTempPp = amountCalculator.GetRate(strItemCode, strItemPp, AppSettings.PriceLevel, System.Decimal.One);

            string strMFGDate = string.Empty;

            // This branch sets the status cell to the -1292793909 value only when it is empty. It
            // also clears the -1292813052 cell and writes the description, unit, quantity and
            // rate.
            if (intFocusedRowHandle <= 0)
            {
                if (strItemStatus.Equals(string.Empty))
                {
                    firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793909));
                }
                firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292813052), strMFGDate);
                firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292782629), strItemQty);
                firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996), strItemPp);
                firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198), decTempQty1);
                firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), decTempPp);
            }
            else
            {
                firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292782629), strItemQty);
                firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996), strItemPp);
                firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198), decTempQty1);
                firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), decTempPp);
            }
            // The unit drop-down is rebound to the units of the resolved item, so the unit column
            // offers choices for this code only.
            comboLoader.BindUnits(firstComboBox, strItemCode);
        }
        else if (e.Column.FieldName.Equals(StringResolver.Get(-1292803198)))
        {
            // Compute and set Pp
            try
            {
                // When the quantity column (-1292803198) changes, the code and unit are read back
                // from the row to get a fresh rate.
                strItemCode = firstGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658218)).ToString();
                strItemPp = firstGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996)).ToString();
                // The quantity is taken as an absolute value before multiplying: a rate of 12.50
                // and a quantity of -4 give an amount of 50.00 in the -1292790349 column.
                decTempQty1 = System.Math.Abs(System.Convert.ToDecimal(ObjValue));
                decTempPp = amountCalculator.GetRate(strItemCode, strItemPp, AppSettings.PriceLevel, System.Decimal.One);
                decTempPtq = decTempPp * decTempQty1;
                // SetRowCellValue raises CellValueChanged again, so writing the rate re-enters
                // this handler in the rate branch. That branch recomputes the amount from the rate
                // and the quantity cell.
                firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), decTempPp);
                firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292790349), decTempPtq);
                // A row whose status is -1292793909 keeps it. Any other status becomes -1292793913
                // once the quantity or rate is edited.
                if (!strItemStatus.Equals(StringResolver.Get(-1292793909)))
                {
                    firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793913));
                }
            }
            catch (Exception ex)
            {
            }
        }

        else if (e.Column.FieldName.Equals(StringResolver.Get(-1292764141)))
        {
            // Compute and set Pp
            try
            {
                // In the rate branch the new rate and the quantity cell are both taken as absolute
                // values. For example, 2.5 and 3 give an amount of 7.5.
                decTempQty1 = System.Math.Abs(System.Convert.ToDecimal(ObjValue));
                decTempPp = System.Math.Abs(System.Convert.ToDecimal(firstGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198))));
                decTempPtq = decTempQty1 * decTempPp;
                firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292790349), decTempPtq);
                if (!strItemStatus.Equals(StringResolver.Get(-1292793909)))
                {
                    firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793913));
                }
            }
            catch (Exception ex)
            {
            }

        }
        RecalculateTotals();
    }

    /// <summary>
    /// A second cell-changed handler on the first grid that reprices the row when the unit changes.
    /// </summary>
    private void SyncFirstGridAmount(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        string strItemCode = string.Empty;
        string strItemTaxId = string.Empty;
        decimal decItemPp;

        decItemPp = System.Decimal.Zero;
        try
        {
            // Convert.ToString gives an empty string for null or DBNull, so a row without a code
            // ends at the check below. The quantity conversion's result is discarded.
            strItemCode = System.Convert.ToString(firstGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658218)));
            System.Convert.ToDecimal(firstGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198)));
            strItemTaxId = firstGridView.FocusedColumn.FieldName;
        }
        catch (Exception ex)
        {
        }
        if (strItemCode.Equals(string.Empty))
        {
            return;
        }

        string strFieldValue;

        // The focused column is tested rather than e.Column, so the repricing happens only while
        // the unit column (-1292763996) holds focus.
        if (strItemTaxId.Equals(StringResolver.Get(-1292763996)))
        {
            strFieldValue = System.Convert.ToString(e.Value);
            // The rate is looked up with the newly chosen unit. Writing it fires the rate branch
            // of HandleFirstGridCellChanged, which updates the amount.
            decItemPp = amountCalculator.GetRate(strItemCode, strFieldValue, AppSettings.PriceLevel, System.Decimal.One);
            firstGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), decItemPp);

            RecalculateTotals();
        }
    }

    /// <summary>
    /// Keeps state in step when the selection in the first grid changes.
    /// </summary>
    private void HandleFirstGridSelection(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        string strItemCode = string.Empty;
        int intFocusedRowHandle = -1;

        try
        {
            intFocusedRowHandle = firstGridView.GetSelectedRows()[0];
            strItemCode = firstGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292658218)).ToString();
        }
        catch (Exception ex)
        {
        }

        // Selecting a saved row (handle 0 or above) ends any pending new row, so the
        // duplicate-code check will not run for edits to it.
        if (intFocusedRowHandle >= 0)
        {
            newRowPending = false;
        }

        // With no selection strItemCode stays empty, and the unit combo is bound for an empty
        // code.
        comboLoader.BindUnits(firstComboBox, strItemCode);

        // Another point where a deferred recalculation runs and clears refreshPending.
        if (refreshPending)
        {
            RecalculateTotals();
            refreshPending = false;
        }
    }
    /// <summary>
    /// Same KeyPreview handling as for the first grid, applied for secondGridView.
    /// </summary>
    private void DisableSecondKeyPreview(object sender, System.EventArgs e)
    {
        base.KeyPreview = false;
    }

    /// <summary>
    /// Restores KeyPreview and runs a recalculation that was waiting in refreshPending, the same
    /// way as the first grid's handler.
    /// </summary>
    private void EnableSecondKeyPreviewAndRefresh(object sender, System.EventArgs e)
    {
        base.KeyPreview = true;
        if (refreshPending)
        {
            RecalculateTotals();
            refreshPending = false;
        }
    }

    /// <summary>
    /// Gives secondGridView the same NoAction handling of invalid rows as the first grid.
    /// </summary>
    private void SetSecondInvalidRowExceptionMode(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }

    /// <summary>
    /// Keeps the totals current when row objects in the second grid change.
    /// </summary>
    private void RecalculateOnSecondRowObjectChange(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
    {
        RecalculateTotals();
    }

    /// <summary>
    /// Applies the first grid's row rule to secondGridView: the code cell (-1292658218) and the
    /// -1292763996 cell must not be blank.
    /// </summary>
    private void ValidateSecondGridRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
    {
        string strItemCode = string.Empty;
        string strItemAmt = string.Empty;
        try
        {
            // If either cell is null, the handler returns and leaves e.Valid unchanged.
            strItemCode = secondGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658218)).ToString();
            strItemAmt = secondGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996)).ToString();
        }
        catch (Exception ex)
        {
            return;
        }
        if (strItemCode.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            // Each failed check sends the resolved key sequence, so two blank cells send it twice.
            SendKeys.Send(StringResolver.Get(-1292794871));
        }

        if (strItemAmt.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.Get(-1292794871));
        }
        // The flag is shared with the first grid, so validating a row here also clears a pending
        // new row there. It is cleared once the row is accepted; a rejected row stays new.
        if (e.Valid)
        {
            newRowPending = false;
        }
    }

    /// <summary>
    /// Turns off the context menu of the second grid as well.
    /// </summary>
    private void DisableSecondPopupMenu(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    /// <summary>
    /// Same new-row tracking as TrackNewRowState. Both grids set and clear the one newRowPending
    /// field.
    /// </summary>
    private void TrackSecondNewRowState(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
    {
        if (e.RowHandle < 0)
        {
            if (!newRowPending)
            {
                newRowPending = true;
                return;
            }
        }
        else
        {
            newRowPending = false;
        }
    }

    /// <summary>
    /// Allows editing the second grid's key column only on the new-item row, which has a negative
    /// handle.
    /// </summary>
    private void UpdateSecondColumnEditable(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
        if (e.FocusedRowHandle < 0)
        {
            secondColumn.OptionsColumn.AllowEdit = true;
            return;
        }
        secondColumn.OptionsColumn.AllowEdit = false;
    }

    /// <summary>
    /// Mirrors ValidateFirstGridEditor for secondGridView. It caches lookup details in the same
    /// lineRecord, so the two grids share that cache.
    /// </summary>
    private void ValidateSecondGridEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
        string strEnteredValue = string.Empty;

        int intFocusedRowHandle = -1;
        string strFieldName = string.Empty;

        try
        {
            // As in the first grid, only the focused field name matters here. The other reads are
            // discarded.
            strFieldName = secondGridView.FocusedColumn.FieldName;
            // Get selected row handle
            intFocusedRowHandle = secondGridView.GetSelectedRows()[0];
            // Get Values
            secondGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292789343)).ToString();
            secondGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292658218)).ToString();
            secondGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292813052)).ToString();
        }
        catch (Exception ex)
        {
        }

        // Only edits to the code column (-1292658218) run the lookup.
        if (strFieldName.Equals(StringResolver.Get(-1292658218)))
        {

            try
            {
                // Get new value
                strEnteredValue = e.Value.ToString().Trim();
            }
            catch (Exception ex)
            {
            }

            // A blank code is accepted without a lookup.
            if (strEnteredValue.ToString().Equals(string.Empty))
            {
                return;
            }


            string strCode = string.Empty, strName = string.Empty, strRate = string.Empty, strAmt = string.Empty;
            string strCostpriceom = string.Empty, strSaleprice = string.Empty, strNametamil = string.Empty;
            decimal decCp = 0;
            // Same lookup as the first grid: results 0 and 1 are treated as found.
            int intResult = itemResolver.ChkItemDetails(strEnteredValue
                                          , false
                                          , true
                                          , ref strCode
                                          , ref strName
                                          , ref strRate
                                          , ref strAmt
                                          , ref decCp
                                          , ref strCostpriceom
                                          , ref strSaleprice
                                          );

            if (intResult == 0 || intResult == 1)
            {
                // These values must be in place before HandleSecondGridCellChanged runs for this
                // edit, because that handler fills the row from lineRecord.
                lineRecord.SetItemCode(strCode);

                lineRecord.SetItemName(strName);
                lineRecord.SetDescription(strRate);
                lineRecord.SetUnit(strAmt);
                lineRecord.SetCostPrice(strCostpriceom);
                lineRecord.SetPrice(decCp);
                lineRecord.SetSalePrice(strSaleprice);
                lineRecord.SetLocalName(strNametamil);
                if (intResult == 0)
                {
                    e.Value = strCode;
                }
                else
                {
                    e.Value = strCode;
                }
            }
            else
            {
                // An unknown code clears the editor, sets Messages.InvalidCode and marks it
                // invalid, and the resolved key sequence is sent twice.
                SendKeys.Send(StringResolver.Get(-1292794871));
                SendKeys.Send(StringResolver.Get(-1292794871));
                e.ErrorText = Messages.InvalidCode;
                e.Value = null;
                e.Valid = false;
            }


            try
            {
                // Get new value
                strEnteredValue = e.Value.ToString().Trim();
            }
            catch (Exception ex)
            {
            }
            if (strEnteredValue.Equals(string.Empty))
            {
                SendKeys.Send(StringResolver.Get(-1292794871));
                return;
            }

            // As in the first grid, the duplicate check is limited to rows started while
            // newRowPending was set.
            if (!newRowPending)
            {
                return;
            }

            // The duplicate check here searches secondaryCodeTable, not primaryCodeTable, so codes
            // are unique within each grid separately.
            if (DataHelper.GetItemRowCount(secondaryCodeTable, StringResolver.Get(-1292658218), strEnteredValue) > 0)
            {
                e.ErrorText = Messages.CodeInAnotherRow;
                e.Valid = false;
                return;
            }
        }


    }

    /// <summary>
    /// Mirrors HandleFirstGridCellChanged for secondGridView: it fills the row from lineRecord on a
    /// code change and recomputes rate and amount on quantity or rate changes.
    /// </summary>
    private void HandleSecondGridCellChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        decimal decTempQty1;
        decimal decTempPp;
        decimal decTempPtq;

        string strItemQty;
        string strItemCode;
        string strItemPp;
        string strItemStatus;

        object ObjValue = e.Value;
        decTempQty1 = 0;
        decTempPp = 0;
        strItemQty = string.Empty;
        strItemCode = string.Empty;
        strItemPp = string.Empty;
        strItemStatus = string.Empty;

        int intFocusedRowHandle = -1;

        try
        {
            strItemStatus = secondGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343)).ToString();
        }
        catch (Exception ex)
        {
        }

        if (e.Column.FieldName.Equals(StringResolver.Get(-1292658218)))
        {
            strItemCode = System.Convert.ToString(e.Value);
            // The item code, description, unit and price used below all come from the lineRecord
            // cache filled during editor validation.
            strItemCode = lineRecord.GetItemCode();
            strItemQty = lineRecord.GetDescription();
            strItemPp = lineRecord.GetUnit();
            decTempPp = lineRecord.GetPrice();

            decTempQty1 = System.Decimal.One;

            try
            {
                // A DBNull quantity makes the conversion throw and keeps the default of 1. A null
                // object would convert to 0.
                decTempQty1 = System.Convert.ToDecimal(secondGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198)));

            }
            catch (Exception ex)
            {
            }
            // The rate is recalculated for the cached unit at AppSettings.PriceLevel.
            decTempPp = amountCalculator.GetRate(strItemCode, strItemPp, AppSettings.PriceLevel, System.Decimal.One);

            string strMFGDate = string.Empty;

            // This branch fills the row in full and stamps the -1292793909 status only when the
            // status cell was empty.
            if (intFocusedRowHandle <= 0)
            {
                if (strItemStatus.Equals(string.Empty))
                {
                    secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793909));
                }
                secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292813052), strMFGDate);
                secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292782629), strItemQty);
                secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996), strItemPp);
                secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198), decTempQty1);
                secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), decTempPp);
            }
            else
            {
                secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292782629), strItemQty);
                secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996), strItemPp);
                secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198), decTempQty1);
                secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), decTempPp);
            }
            // Rebinds the second grid's unit combo to the units of the resolved item.
            comboLoader.BindUnits(secondComboBox, strItemCode);
        }
        else if (e.Column.FieldName.Equals(StringResolver.Get(-1292803198)))
        {
            // Compute and set Pp
            try
            {
                strItemCode = secondGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658218)).ToString();
                strItemPp = secondGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996)).ToString();
                // Negative quantities are made positive before the amount is computed. A quantity
                // of -2 at rate 10 gives 20.
                decTempQty1 = System.Math.Abs(System.Convert.ToDecimal(ObjValue));
                decTempPp = amountCalculator.GetRate(strItemCode, strItemPp, AppSettings.PriceLevel, System.Decimal.One);
                decTempPtq = decTempPp * decTempQty1;
                // Writing the rate raises CellValueChanged, which recomputes the amount once more
                // in the rate branch below.
                secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), decTempPp);
                secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292790349), decTempPtq);
                if (!strItemStatus.Equals(StringResolver.Get(-1292793909)))
                {
                    secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793913));
                }
            }
            catch (Exception ex)
            {
            }

        }

        else if (e.Column.FieldName.Equals(StringResolver.Get(-1292764141)))
        {
            // Compute and set Pp
            try
            {

                // The amount is the absolute new rate times the absolute quantity cell. For
                // example, 7 and -3 give 21.
                decTempQty1 = System.Math.Abs(System.Convert.ToDecimal(ObjValue));
                decTempPp = System.Math.Abs(System.Convert.ToDecimal(secondGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198))));
                decTempPtq = decTempQty1 * decTempPp;
                secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292790349), decTempPtq);
                // As in the first grid, a -1292793909 status is kept. Any other status becomes
                // -1292793913.
                if (!strItemStatus.Equals(StringResolver.Get(-1292793909)))
                {
                    secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793913));
                }
            }
            catch (Exception ex)
            {
            }

        }
        RecalculateTotals();
    }

    /// <summary>
    /// Reprices a row of the second grid when its unit column holds focus and a cell changes.
    /// </summary>
    private void SyncSecondGridAmount(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        string strItemCode = string.Empty;
        string strItemTaxId = string.Empty;
        decimal decItemPp;

        decItemPp = System.Decimal.Zero;
        try
        {
            strItemCode = System.Convert.ToString(secondGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658218)));
            System.Convert.ToDecimal(secondGridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198)));
            strItemTaxId = secondGridView.FocusedColumn.FieldName;
        }
        catch (Exception ex)
        {
        }
        // Rows without a code are skipped.
        if (strItemCode.Equals(string.Empty))
        {
            return;
        }

        string strFieldValue;

        if (strItemTaxId.Equals(StringResolver.Get(-1292763996)))
        {
            strFieldValue = System.Convert.ToString(e.Value);
            // The rate is looked up for the chosen unit and written to the rate column. That
            // triggers the amount update in HandleSecondGridCellChanged.
            decItemPp = amountCalculator.GetRate(strItemCode, strFieldValue, AppSettings.PriceLevel, System.Decimal.One);
            secondGridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), decItemPp);

            RecalculateTotals();
        }
    }

    /// <summary>
    /// Keeps the second grid's state in step when its selection changes, the same way
    /// HandleFirstGridSelection does.
    /// </summary>
    private void HandleSecondGridSelection(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        string strItemCode = string.Empty;
        int intFocusedRowHandle = -1;

        try
        {
            intFocusedRowHandle = secondGridView.GetSelectedRows()[0];
            strItemCode = secondGridView.GetRowCellValue(intFocusedRowHandle, StringResolver.Get(-1292658218)).ToString();
        }
        catch (Exception ex)
        {
        }
        // Selecting a saved row clears newRowPending for both grids, because the flag is shared.
        if (intFocusedRowHandle >= 0)
        {
            newRowPending = false;
        }
        // The unit combo follows the selected item. With no selection it is bound for an empty
        // code.
        comboLoader.BindUnits(secondComboBox, strItemCode);
        // Runs a deferred recalculation and clears the flag so it does not repeat.
        if (refreshPending)
        {
            RecalculateTotals();
            refreshPending = false;
        }
    }

    /// <summary>
    /// Method to set the value to allow only positive value
    /// </summary>
    private void NormalizeQuantityEdit(object sender, System.EventArgs e)
    {
        // A null EditValue converts to 0, and text that is not numeric throws. The absolute value
        // then replaces the entry, so -3 becomes 3.
        decimal decValue = System.Convert.ToDecimal(this.quantityEdit.EditValue);
        decValue = System.Math.Abs(decValue);
        this.quantityEdit.EditValue = decValue;
        RecalculateTotals();
    }
    /// <summary>
    /// Method to set the name from lookup edit
    /// </summary>
    private void UpdateSourceLabel(object sender, System.EventArgs e)
    {
        // A null EditValue is passed as an empty id. The net amount is recomputed after the label
        // is updated.
        this.sourceLabel.Text = descriptionResolver.GetNameById(System.Convert.ToString(this.sourceLookup.EditValue));
        RecalculateTotals();
    }

    /// <summary>
    /// Method to set the name from lookup edit
    /// </summary>
    private void UpdateTargetLabel(object sender, System.EventArgs e)
    {
        // Same lookup as UpdateSourceLabel, applied to targetLookup and targetLabel, followed by a
        // recalculation.
        this.targetLabel.Text = descriptionResolver.GetNameById(System.Convert.ToString(this.targetLookup.EditValue));
        RecalculateTotals();
    }


}
