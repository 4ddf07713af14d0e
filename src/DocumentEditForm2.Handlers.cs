/*
 * Handles the editing events of a document form whose lines sit in a DevExpress grid. Item-code
 * validation fills a new line from a repository lookup, a change to one column re-prices the row,
 * and row validation makes quantity and prices non-negative before the row is committed. The grid
 * handlers share the isRowStarted and isRecalculating flags: HandleInitNewRow sets isRowStarted
 * for a new row, ValidateEditorValue refuses an item code until it is set, and ValidateRow clears
 * it after a commit. Header edits feed RefreshPricing, RecalculateLineTotals or UpdateSummary, and
 * keyboard and toolbar handlers route shortcuts and status-bar hints.
 */
#region "Using"

using System;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Editors;
using DevExpress.XtraGrid.Views.Grid;

using System.Diagnostics;
using iResLib;

#endregion


public sealed partial class DocumentEditForm2 : XtraForm
{
    #region " Implementations "

    /// <summary>
    /// Resource keys are resolved through StringResolver each time a lookup runs. Their order sets
    /// the priority, because FindLockedPriceLevel returns the first resolved level that equals
    /// AppSettings.PriceLevel.
    /// </summary>
    private static readonly int[] LockedPriceLevelKeys = { -1292764961, -1292826700, -1292826852, -1292826836 };

    /// <summary>
    /// Returns the resolved string that matches AppSettings.PriceLevel, or null when none does.
    /// That null makes CalculateRowPrice use the calculator overload without a price level. Equals
    /// is called on AppSettings.PriceLevel, so that setting must not be null.
    /// </summary>
    private string FindLockedPriceLevel()
    {
        foreach (int key in LockedPriceLevelKeys)
        {
            string level = StringResolver.Get(key);
            if (AppSettings.PriceLevel.Equals(level))
            {
                return level;
            }
        }
        return null;
    }

    /// <summary>
    /// Reads the account, status text and header quantity from the form controls on every call, so
    /// each price reflects the current header state. accountLookup.EditValue must be non-null
    /// because ToString is called on it, and a null amountEdit value converts to a quantity of 0. A
    /// null priceLevel selects the overload without a level; any other value is passed through.
    /// </summary>
    private decimal CalculateRowPrice(string itemId, string unit, decimal factor, string priceLevel)
    {
        string account = accountLookup.EditValue.ToString();
        string status = statusComboBox.Text;
        decimal quantity = Convert.ToDecimal(amountEdit.EditValue);
        if (priceLevel == null)
        {
            return priceCalculator.Calculate(itemId, account, unit, factor, status, quantity);
        }
        return priceCalculator.Calculate(itemId, account, unit, factor, status, quantity, priceLevel);
    }

    /// <summary>
    /// Runs after a cell commits and only reacts when the changed column is the unit column. It
    /// then re-derives the price, the line total and the per-unit price for that row, in that
    /// order, because the line total reads the price written just before it.
    /// </summary>
    private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        string stId = string.Empty;
        string satuan = string.Empty;
        decimal _valI, _valII;
        string angkaTipe, salesType;
        string stIdPack = string.Empty;
        string isiSatuan = string.Empty;

        angkaTipe = string.Empty;

        decimal jmlStok;

        jmlStok = 0;
        salesType = string.Empty;
        _valI = 0;
        _valII = 0;

        // The cells are read in order inside one guard. If a read throws, the values read before
        // it stay and the rest keep their empty or zero defaults, so a failure before stId ends
        // the handler at the empty check below.
        try
        {
            isiSatuan = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292813052)));
            stId = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292764032)));
            stIdPack = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292819850)));
            _valII = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198)));
            angkaTipe = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658063)));

            // The field name of the changed column decides below whether any re-pricing happens at
            // all.
            salesType = e.Column.FieldName;
        }
        catch (Exception)
        {
        }

        // A row without an item code has nothing to price, so the handler stops here.
        if (stId.Equals(string.Empty))
        {
            return;
        }

        // Only a change in this one column triggers re-pricing; edits to any other column leave
        // the row untouched.
        if (salesType.Equals(StringResolver.Get(-1292763996)))
        {
            // The new cell value is the unit passed to every pricing call below.
            satuan = Convert.ToString(e.Value);

            // On purchase documents a pack row is priced as the pack factor times the unit price.
            // For example, a factor of 12 and a unit price of 1.50 give 18.00. This branch computes
            // the product directly.
            if (stIdPack.Equals(StringResolver.Get(-1292827420)) &&
                (documentType.Equals(AccountTypes.Purchase) || documentType.Equals(AccountTypes.PurchaseReturn)))
            {
                _valI = GetPackFactor(isiSatuan);
                jmlStok = priceCalculator.GetUnitPrice(stId, satuan);
                // The product is kept in _valI, so the rounded value written at the next
                // SetRowCellValue is the pack price.
                _valI = _valI * jmlStok;
            }
            else if (isLocked)
            {
                // In locked mode the configured level is used when it appears in
                // LockedPriceLevelKeys. Otherwise the row keeps the price it already holds, read
                // back from the same cell that is written after rounding.
                string priceLevel = FindLockedPriceLevel();
                if (priceLevel != null)
                {
                    _valI = CalculateRowPrice(stId, satuan, _valII, priceLevel);
                }
                else
                {
                    _valI = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141)));
                }
            }
            else if (angkaTipe.Equals(string.Empty))
            {
                // No level is stored on the row, so the price comes from the overload without a
                // level.
                _valI = CalculateRowPrice(stId, satuan, _valII, null);
            }
            else
            {
                // The level stored on the row itself is passed as the price level.
                _valI = CalculateRowPrice(stId, satuan, _valII, angkaTipe);
            }

            // Every branch is rounded to AppSettings.DecimalPlaces before writing, so with 2
            // places 18.004 becomes 18.00. Math.Round on a decimal rounds halves to even by
            // default, so 2.125 becomes 2.12.
            _valI = Math.Round(_valI, AppSettings.DecimalPlaces);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), _valI);

            decimal lineQty = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292790349)));
            decimal lineValue = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292875567)));
            string lineType = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292745024)));
            // The two cells read just above are combined by priceCalculator.Percent, and the
            // result goes into a third cell of the same row.
            decimal lineTotal = priceCalculator.Percent(lineQty, lineValue);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292725084), lineTotal);

            // Converts a quantity of one in the new unit through priceCalculator.ConvertQuantity
            // and stores the result in its own cell.
            decimal unitPrice = priceCalculator.ConvertQuantity(stId, satuan, decimal.One);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292202894), unitPrice);
        }
    }

    /// <summary>
    /// Checks the value typed into the focused cell before it is committed. For the item-code
    /// column it looks the code up and either fills lineProvider and accepts the value, or rejects
    /// it with an error. For the price-related columns it only sets isRecalculating and, in Edit or
    /// Revise mode, copies the row's earlier values into form fields.
    /// </summary>
    private void ValidateEditorValue(object sender, BaseContainerValidateEditorEventArgs e)
    {
        string stId = string.Empty;
        int selectedRecord = -1;
        int rslt;

        decimal valPpn;

        valPpn = 0;

        string val2 = string.Empty;
        string valBarcode = string.Empty;
        string val4 = string.Empty;
        string val6 = string.Empty;
        string valDiskon = string.Empty;
        string valSecondPrice = string.Empty;
        string valThirdPrices = string.Empty;
        string valRp = string.Empty;
        string satuan = string.Empty;
        decimal valInitPrice = 0, valInitPrice2 = 0;
        string valDiskonMember = string.Empty;

        // With no selected row, GetSelectedRows returns an empty array and the index throws. The
        // guard absorbs this, stId may stay empty, and then none of the branches below runs.
        try
        {
            stId = gridView.FocusedColumn.FieldName;
            selectedRecord = gridView.GetSelectedRows()[0];
            gridView.GetRowCellValue(selectedRecord, StringResolver.Get(-1292789343)).ToString();
            // Only Edit and Revise modes capture two of the row's current values; the price-column
            // branch at the end uses them.
            if (editMode == DataHelper.EditMode.Revise || editMode == DataHelper.EditMode.Edit)
            {
                valInitPrice = Convert.ToDecimal(gridView.GetRowCellValue(selectedRecord, StringResolver.Get(-1292764141)));
                valInitPrice2 = Convert.ToDecimal(gridView.GetRowCellValue(selectedRecord, StringResolver.Get(-1292874886)));
            }
        }
        catch (Exception)
        {
        }

        if (stId.Equals(StringResolver.Get(-1292764032)))
        {
            string vcode = string.Empty;
            // e.Value may be null. The guard then leaves vcode empty, and the method returns
            // without marking the value invalid.
            try
            {
                vcode = e.Value.ToString();
            }
            catch (Exception)
            {
            }

            if (vcode.ToString().Equals(string.Empty))
            {
                return;
            }

            vcode = vcode.Trim();
            // A code typed before HandleInitNewRow has flagged a new row is refused, so lookups
            // only run for a row that has been started.
            if (!isRowStarted)
            {
                e.ErrorText = Messages.RowNotReady;
                e.Valid = false;
                return;
            }

            rslt = -1;

            // The groupComboBox value is handed to lineRepository.SetBranch before any lookup. The
            // document type then picks the lookup overload and its extra argument.
            lineRepository.SetBranch(groupComboBox.EditValue.ToString());
            if (documentType.Equals(StringResolver.Get(-1292813469)))
            {
                rslt = lineRepository.LookupItem(vcode, previewPicture, captionLabel, ref val2, ref valBarcode, ref valRp, ref satuan,
                                        ref valInitPrice, ref val4, ref val6, ref valDiskon, DataHelper.LookupMode.ByCode,
                                        ref valSecondPrice, ref valThirdPrices, ref valPpn, ref valDiskonMember);
            }
            else if (documentType.Equals(AccountTypes.Purchase) || documentType.Equals(AccountTypes.PurchaseReturn))
            {
                rslt = lineRepository.LookupItem(vcode, StringResolver.Get(-1292792615), previewPicture, captionLabel, ref val2, ref valBarcode, ref valRp, ref satuan,
                                        ref valInitPrice, ref val4, ref val6, ref valDiskon, ref valSecondPrice, ref valThirdPrices, ref valPpn, ref valDiskonMember);
            }
            else
            {
                rslt = lineRepository.LookupItem(vcode, string.Empty, previewPicture, captionLabel, ref val2, ref valBarcode, ref valRp, ref satuan,
                                        ref valInitPrice, ref val4, ref val6, ref valDiskon, ref valSecondPrice, ref valThirdPrices, ref valPpn, ref valDiskonMember);
            }

            // Return values 0 and 1 both count as a hit. Any other value, including the initial
            // -1, counts as not found.
            if (rslt == 0 || rslt == 1)
            {
                // The looked-up values are pushed to lineProvider in this order. Every branch of
                // the action check below calls SetDiscount again, so the discount that remains is
                // valPpn for the first action text and 0 for any other.
                lineProvider.SetCode(val2);
                lineProvider.SetName(valBarcode);
                lineProvider.SetBarcode(valRp);
                lineProvider.SetUnit(satuan);
                lineProvider.SetCategory(val4);
                lineProvider.SetGroup(val6);

                if (documentType.Equals(AccountTypes.Purchase) || documentType.Equals(AccountTypes.PurchaseReturn))
                {
                    lineProvider.SetCode(valInitPrice);
                }
                else
                {
                    lineProvider.SetPrice(valInitPrice);
                }

                lineProvider.SetTaxCode(valDiskon);
                lineProvider.SetDiscount(valSecondPrice);
                lineProvider.SetDiscountType(valThirdPrices);

                if (actionComboBox.Text.Equals(StringResolver.Get(-1292612818)))
                {
                    lineProvider.SetDiscount(valPpn);
                    lineProvider.SetPromoCode(valDiskonMember);
                }
                else if (actionComboBox.Text.Equals(StringResolver.Get(-1292730028)))
                {
                    lineProvider.SetDiscount(0m);
                }
                else
                {
                    lineProvider.SetDiscount(0m);
                }

                if (rslt == 0)
                {
                    // The accepted cell value becomes the code returned by the lookup, not the
                    // trimmed text that was typed.
                    e.Value = val2;
                }
                else
                {
                    e.Value = val2;
                }
                return;
            }

            // On a miss, the resolved key sequence is sent twice, the cell value is cleared and
            // the editor is marked invalid with Messages.ItemNotFound.
            SendKeys.Send(StringResolver.Get(-1292794871));
            SendKeys.Send(StringResolver.Get(-1292794871));
            e.ErrorText = Messages.ItemNotFound;
            e.Value = null;
            e.Valid = false;
            return;

        }

        // For this column, validation only flags isRecalculating and accepts the value unchanged.
        if (stId.Equals(StringResolver.Get(-1292763996)))
        {
            isRecalculating = true;
            return;
        }

        // Either of these two columns sets isRecalculating. In Edit or Revise mode, amount and
        // lastDiscountRate receive the values captured from the row before the edit. satuan is
        // only filled in the item-code branch, which returns earlier, so lastItemCode receives an
        // empty string here.
        if (stId.Equals(StringResolver.Get(-1292764141)) || stId.Equals(StringResolver.Get(-1292874886)))
        {
            isRecalculating = true;

            if (editMode == DataHelper.EditMode.Revise || editMode == DataHelper.EditMode.Edit)
            {
                amount = valInitPrice;
                lastDiscountRate = valInitPrice2;
                lastItemCode = satuan;
            }
        }
    }

    /// <summary>
    /// Tracks whether a new row has been started. For a negative handle (the new-item row), the
    /// first call sets isRowStarted and also calls SetEditingState(false) when the item-code column
    /// is focused. Later calls with a negative handle do nothing while the flag is set, and a
    /// non-negative handle clears it.
    /// </summary>
    private void HandleInitNewRow(object sender, InitNewRowEventArgs e)
    {
        string stCol = string.Empty;

        stCol = gridView.FocusedColumn.FieldName;

        if (e.RowHandle < 0)
        {
            if (!isRowStarted)
            {
                if (stCol.Equals(StringResolver.Get(-1292764032)))
                {
                    SetEditingState(false);
                }
                isRowStarted = true;
                return;
            }

        }
        else
        {
            isRowStarted = false;
        }
    }

    /// <summary>
    /// Runs when a row is validated. It refuses a row without an item code and may re-price the
    /// row. It then writes quantity and the two price cells back as non-negative values, calls
    /// SetEditingState(true) and resets isRowStarted.
    /// </summary>
    private void ValidateRow(object sender, ValidateRowEventArgs e)
    {
        decimal vStQty;
        vStQty = 0;
        decimal valStH;
        valStH = 0;
        string valStIdPack;
        CodeLookup2 sd;
        decimal valInitPrice2;
        valInitPrice2 = 0;
        string valStLocationId, valSatuanLuar;
        string valDSatuan = string.Empty;
        valStLocationId = string.Empty;
        string valStname = string.Empty;
        valStIdPack = string.Empty;
        valSatuanLuar = string.Empty;

        // ToString on a null cell throws and ends the reads early. The item-code read comes after
        // one of these ToString calls, so a null there leaves valStIdPack empty and the row is
        // refused below.
        try
        {
            vStQty = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198)));
            valStH = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141)));
            valInitPrice2 = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292874886)));
            valDSatuan = gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658103)).ToString();
            valStIdPack = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292764032)));
            valSatuanLuar = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996)));
            valStLocationId = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658165)));
            valStname = gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658063)).ToString();
        }
        catch (Exception)
        {
        }

        // A row without an item code is refused; the rest is skipped, so isRowStarted stays set
        // and the row still takes an item code.
        if (valStIdPack.Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.Get(-1292794871));
            return;
        }
        // In locked mode, the location value is replaced by a resolved constant before the
        // comparison below, and a started row is flagged for recalculation.
        if (isLocked)
        {
            valStLocationId = StringResolver.Get(-1292030452);
            if (isRowStarted)
                isRecalculating = true;
        }
        // Re-pricing only happens for a started row whose location value matches this resolved
        // string. When CodeLookup2's Status() is 0, the price is recalculated with sd.UnitCode()
        // as the level, or without a level when that is empty. The result is then written to the
        // cell that valStname was read from.
        if (valStLocationId.Equals(StringResolver.Get(-1292035264)) && isRowStarted)
        {
            isRecalculating = true;
            sd = new CodeLookup2(valStIdPack);
            sd.UnitCode(valStname);
            if (sd.Status() == 0)
            {

                if (sd.UnitCode().Equals(string.Empty))
                    valStH = CalculateRowPrice(valStIdPack, valSatuanLuar, vStQty, null);
                else
                    valStH = CalculateRowPrice(valStIdPack, valSatuanLuar, vStQty, sd.UnitCode());

                gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292658063), sd.UnitCode());
            }
        }

        // For rows whose value matches this resolved string, the quantity is cut to a whole
        // number. Because Floor runs before Abs, 2.7 becomes 2, while -2.7 becomes -3 and then 3.
        if (valDSatuan.Equals(StringResolver.Get(-1292826780)))
        {
            vStQty = Math.Floor(vStQty);
        }

        // Rounding happens before Abs, and all three values are written back even when unchanged.
        // For example, -12.345 at 2 places rounds to -12.34 and is stored as 12.34.
        valStH = Math.Round(valStH, AppSettings.DecimalPlaces);
        vStQty = Math.Abs(vStQty);
        valStH = Math.Abs(valStH);
        valInitPrice2 = Math.Abs(valInitPrice2);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198), vStQty);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), valStH);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292874886), valInitPrice2);
        SetEditingState(true);
        // Only the new-item row, with its negative handle, reopens editableColumn for editing.
        if (e.RowHandle < 0)
        {
            editableColumn.OptionsColumn.AllowEdit = true;
        }
        // After this reset, the next new row must pass through HandleInitNewRow again before
        // ValidateEditorValue accepts an item code.
        isRowStarted = false;
    }

    /// <summary>
    /// Returns true only for a value above zero. A DBNull cell counts as 0, and a plain null also
    /// converts to 0.
    /// </summary>
    private bool HasPositiveAmount(GridView view, int rowHandle)
    {
        decimal nilaiKolomJmlJual = 0;
        GridColumn column = view.Columns[StringResolver.Get(-1292175477)];
        if (view.GetRowCellValue(rowHandle, column) != System.DBNull.Value)
        {
            nilaiKolomJmlJual = Convert.ToDecimal(view.GetRowCellValue(rowHandle, column));
        }
        return nilaiKolomJmlJual > 0;
    }

    /// <summary>
    /// Cancels editing of these five columns on any row where HasPositiveAmount is true; other
    /// columns stay editable. The sender is expected to be a GridView.
    /// </summary>
    private void CancelEditOnPositiveRow(object sender, CancelEventArgs e)
    {
        GridView View = sender as GridView;

        if (View.FocusedColumn.FieldName == StringResolver.Get(-1292803198) || View.FocusedColumn.FieldName == StringResolver.Get(-1292763996) ||
            View.FocusedColumn.FieldName == StringResolver.Get(-1292874886) || View.FocusedColumn.FieldName == StringResolver.Get(-1292764141) ||
            View.FocusedColumn.FieldName == StringResolver.Get(-1292875567))
        {

            if (HasPositiveAmount(View, View.FocusedRowHandle))
            {
                e.Cancel = true;
            }
        }
    }

    /// <summary>
    /// Keeps the percentage non-negative and derives the amount from it. For example, 15 percent of
    /// a rate of 200 gives 30.00 in taxEdit at 2 places.
    /// </summary>
    private void OnPercentChanged(object sender, EventArgs e)
    {

        discountTextEdit.EditValue = System.Math.Abs(Convert.ToDecimal(discountTextEdit.EditValue));
        decimal _01 = (Convert.ToDecimal(discountTextEdit.EditValue) / 100) * Convert.ToDecimal(rateEdit.EditValue);
        taxEdit.EditValue = System.Math.Round(_01, AppSettings.DecimalPlaces);
        UpdateSummary();
    }

    /// <summary>
    /// Forces totalEdit to a non-negative value, so -50 becomes 50, before the summary is
    /// recomputed.
    /// </summary>
    private void OnAbsoluteValueChanged(object sender, EventArgs e)
    {
        totalEdit.EditValue = System.Math.Abs(Convert.ToDecimal(totalEdit.EditValue));
        UpdateSummary();
    }

    /// <summary>
    /// The inverse of OnPercentChanged: the percentage is the amount divided by the rate, times
    /// 100, so 30 of 200 gives 15, left unrounded. When either value is not positive, both fields
    /// are reset to 0, which also avoids dividing by a zero rate.
    /// </summary>
    private void OnAmountChanged(object sender, EventArgs e)
    {
        taxEdit.EditValue = System.Math.Abs(Convert.ToDecimal(taxEdit.EditValue));
        decimal _01 = Convert.ToDecimal(taxEdit.EditValue);
        decimal _02 = Convert.ToDecimal(rateEdit.EditValue);
        if (_01 > 0 && _02 > 0)
        {
            decimal _03 = (_01 / _02) * 100;
            discountTextEdit.EditValue = _03;
        }
        else
        {
            discountTextEdit.EditValue = 0m;
            taxEdit.EditValue = 0m;
        }
        UpdateSummary();

    }

    /// <summary>
    /// Shows the current local time in the label, using a resolved format string.
    /// </summary>
    private void UpdateClock(object sender, EventArgs e)
    {
        clockLabel.Text = System.DateTime.Now.ToString(StringResolver.Get(-1292800089));
    }

    /// <summary>
    /// In New or Edit mode the user is asked about the document. Yes runs ValidateAndSave and keeps
    /// the form open, and Cancel keeps it open. No in New mode calls SaveDocument(false) and
    /// closes, while No in Edit mode closes directly. Whenever closing goes ahead, auditLog.SetLock
    /// is called with false for currentId and a status message is set.
    /// </summary>
    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New)
        {

            DialogResult r = MessageBox.Show(string.Format(StringResolver.Get(-1292800074), documentCodeEdit.EditValue), AppInfo.Title,
                                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (r == DialogResult.Yes)
            {
                ValidateAndSave();
                e.Cancel = true;
                return;
            }
            else if (r == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            else if (r == DialogResult.No && editMode == DataHelper.EditMode.New)
            {
                SaveDocument(false);
            }

        }

        auditLog.SetLock(currentId, insertActionName, false, string.Empty, string.Empty);
        DataHelper.SetStatusText(Messages.FormClosed);
    }

    /// <summary>
    /// Opens a modal DetailDialog for the trimmed currentId and the document type; currentId must
    /// be non-null.
    /// </summary>
    private void OpenDetailsDialog(object sender, EventArgs e)
    {
        DetailDialog detailDialog = new DetailDialog(currentId.Trim(), documentType);
        detailDialog.SetMode(StringResolver.Get(-1292181331));
        detailDialog.ShowDialog();
    }


    /// <summary>
    /// Sets amountEdit from auditLog.GetRate for the current status text, then recalculates line
    /// totals. amountEdit is also the quantity that CalculateRowPrice passes to the calculator.
    /// </summary>
    private void ApplyNameLookup(object sender, EventArgs e)
    {
        amountEdit.EditValue = auditLog.GetRate(statusComboBox.Text);
        RecalculateLineTotals();
    }

    private void HandleSaveRequest(object sender, EventArgs e)
    {
        RefreshPricing();
    }

    private void HandleRefreshRequest(object sender, EventArgs e)
    {
        RefreshPricing();
    }

    private void ParseCodeValue(object sender, EventArgs e)
    {
        string stNama = string.Empty;
        string stId = string.Empty;
        string stSatuan = string.Empty;
        string stPik = string.Empty;
        string stNTipeAngka = string.Empty;
        int stPosisi = 0;
        decimal stAwal;
        stAwal = 0;


        // auditLog.Process returns the account's details and also sets entryMode, baseAmount,
        // secondaryMode and defaultUnit through its out arguments.
        auditLog.Process(Convert.ToString(accountLookup.EditValue), out stId, out stNama, out stSatuan, out stPik, out stNTipeAngka, out stPosisi, out stAwal, out entryMode, out baseAmount, out secondaryMode, out defaultUnit);
        statusComboBox.EditValue = stSatuan;
        nameLabel.Text = stNama;
        actionComboBox.EditValue = stPik;

        lookupCode = stId;
        // When the combo holds the returned value, OnActionChanged is invoked directly with null
        // arguments, so that handler must not rely on its sender or event args.
        if (actionComboBox.EditValue != null && actionComboBox.EditValue.ToString().Equals(stPik))
        {
            OnActionChanged(null, null);
        }
        if (AppSettings.UseDefaultItem.Equals(true))
        {
            itemLookUp.EditValue = stNTipeAngka;
        }
        // Line totals are recalculated only when customer pricing mode matches and the account
        // differs from selectedCustomer. selectedCustomer is then updated, so the same account
        // does not trigger it again; it must be non-null. RefreshPricing runs in every case.
        if (AppSettings.CustomerPriceMode.Equals(StringResolver.Get(-1292827428)) &&
            !Convert.ToString(accountLookup.EditValue).Trim().Equals(selectedCustomer.Trim()))
        {
            RecalculateLineTotals();
            selectedCustomer = Convert.ToString(accountLookup.EditValue).Trim();
        }
        RefreshPricing();

    }

    /// <summary>
    /// A zero, negative or empty quantity becomes 1 before totals and pricing are refreshed, since
    /// a null EditValue converts to 0.
    /// </summary>
    private void EnsureMinimumQuantity(object sender, EventArgs e)
    {
        if (Convert.ToDecimal(amountEdit.EditValue) <= 0)
        {
            amountEdit.EditValue = 1m;
        }
        RecalculateLineTotals();

        RefreshPricing();
    }

    private void OnInputChanged(object sender, EventArgs e)
    {
        RefreshPricing();
    }

    private void OnSecondaryInputChanged(object sender, EventArgs e)
    {
        RefreshPricing();
    }

    private void OnTertiaryInputChanged(object sender, EventArgs e)
    {
        RefreshPricing();
    }

    private void OnQuantityChanged(object sender, EventArgs e)
    {
        UpdateSummary();
    }

    private void OnRateChanged(object sender, EventArgs e)
    {
        UpdateSummary();
    }

    /// <summary>
    /// Maps keys to form actions. Return sends a resolved key sequence before the switch. Save,
    /// close, refresh, print and F7 are each guarded by their button's Enabled state, so those
    /// shortcuts only act when the button is enabled.
    /// </summary>
    private void HandleShortcutKeys(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            SendKeys.Send(StringResolver.Get(-1292820178));
        }

        switch (e.KeyCode)
        {

            case Keys.F9:
                if (saveButton.Enabled)
                    SaveEntry(null, null);
                break;

            // Focus moves to remarksEdit even when clearButton is disabled and HandleCloseRequest
            // is not called.
            case Keys.F11:
                e.Handled = true;
                remarksEdit.Focus();
                if (clearButton.Enabled)
                    HandleCloseRequest(null, null);
                break;

            case Keys.F12:
                e.Handled = true;
                if (refreshButton.Enabled)
                    RefreshEntries(null, null);
                break;

            // Ctrl+P opens the details dialog; P alone does nothing here.
            case Keys.P:
                if (e.Control && printButton.Enabled)
                    OpenDetailsDialog(null, null);
                break;

            // Ctrl+End closes the form; End alone moves to discountTextEdit when it is enabled.
            case Keys.End:
                if (e.Control)
                    CloseForm(null, null);
                else if (discountTextEdit.Enabled)
                    discountTextEdit.Focus();
                break;

            case Keys.F7:
                if (holdButton.Enabled)
                    OnEmptyHandler(null, null);
                break;

            // Page Down toggles focus between the grid and valueDateEdit; Page Up always returns
            // to documentCodeEdit.
            case Keys.Next:
                if (!gridControl.Focused)
                    gridControl.Focus();
                else
                    valueDateEdit.Focus();
                break;

            case Keys.Prior:
                documentCodeEdit.Focus();
                break;

            case Keys.F8:
                break;

            case Keys.F10:
                break;

            default:
                break;
        }
    }



    /// <summary>
    /// A picker result of 1 binds accountLookup, assigns the chosen result, sets statusComboBox
    /// from documentLoader and refreshes pricing. Any other result clears the account.
    /// </summary>
    private void OnSelectItemClicked(object sender, EventArgs e)
    {
        LookupDialog f = new LookupDialog();
        if (f.ShowPicker() == 1)
        {
            auditLog.Bind(accountLookup, StringResolver.Get(-1292802192));
            accountLookup.EditValue = f.GetSelectedResult();
            statusComboBox.EditValue = documentLoader.aeyo(f.GetSelectedResult());
            RefreshPricing();
        }
        else
        {
            accountLookup.EditValue = string.Empty;
        }
    }

    /// <summary>
    /// Delete removes the selected row and then still reaches HandleShortcutKeys. Page Down here
    /// always focuses valueDateEdit and skips HandleShortcutKeys, so the toggle there does not
    /// apply.
    /// </summary>
    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            DeleteSelectedRow(null, null);
        }
        if (e.KeyCode == Keys.Next)
        {
            valueDateEdit.Focus();
        }
        else
        {
            HandleShortcutKeys(sender, e);
        }
    }

    private void OnFirstActionClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.FirstActionHint);
    }

    private void OnSecondActionClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.SecondActionHint);
    }

    private void OnThirdActionClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.ThirdActionHint);
        // referenceEdit is shown, focused and fully selected for overtyping only when
        // AppSettings.ItemLookupMode matches the resolved string.
        if (AppSettings.ItemLookupMode.Equals(StringResolver.Get(-1292613515)))
        {
            referenceEdit.Visible = true;
            referenceEdit.Focus();
            referenceEdit.SelectAll();
        }
    }

    private void OnFourthActionClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.FourthActionHint);
    }

    private void OnFifthActionClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.FifthActionHint);
    }

    private void OnSixthActionClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.SixthActionHint);

    }

    /// <summary>
    /// KeyPreview is turned off here and back on in OnActivateShowKeyPreview, so form-level key
    /// handling only applies while the form is active.
    /// </summary>
    private void OnDeactivateHideKeyPreview(object sender, EventArgs e)
    {
        this.KeyPreview = false;
        DataHelper.SetStatusText(Messages.KeyPreviewOffHint);
    }

    /// <summary>
    /// While isInitialized is set, the next activation runs UpdateSummary and then clears the flag,
    /// so this happens once.
    /// </summary>
    private void OnActivateShowKeyPreview(object sender, EventArgs e)
    {
        this.KeyPreview = true;
        if (isInitialized)
        {
            UpdateSummary();
            isInitialized = false;
        }
    }

    private void OnSeventhActionClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.SeventhActionHint);

    }

    private void OnEighthActionClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.EighthActionHint);


    }

    private void OnNinthActionClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.NinthActionHint);
    }

    /// <summary>
    /// After setting its hint, this also calls OnEmptyHandler, the same handler F7 reaches.
    /// </summary>
    private void OnTenthActionClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.TenthActionHint);
        OnEmptyHandler(sender, e);
    }

    private void OnEleventhActionClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.EleventhActionHint);
    }

    private void OnTwelfthActionClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.TwelfthActionHint);
    }

    private void OnEmptyHandler(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Each of the five print handlers only sets the same PrintHint status text.
    /// </summary>
    private void OnPrintActionClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.PrintHint);
    }

    private void OnPrintPreviewClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.PrintHint);
    }

    private void OnPrintSetupClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.PrintHint);

    }

    private void OnPrintExportClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.PrintHint);
    }

    private void OnPrintSendClicked(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.PrintHint);
    }

    /// <summary>
    /// Each of the six ShowBlankMessage handlers clears the status text.
    /// </summary>
    private void ShowBlankMessageOne(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(string.Empty);

    }

    private void ShowBlankMessageTwo(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(string.Empty);

    }

    private void ShowBlankMessageThree(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(string.Empty);

    }

    private void ShowBlankMessageFour(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(string.Empty);
    }

    private void ShowBlankMessageFive(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(string.Empty);
    }

    private void ShowBlankMessageSix(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(string.Empty);
    }
    #endregion
}
