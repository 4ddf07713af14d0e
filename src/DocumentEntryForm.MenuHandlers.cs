/*
 * Handles the events of a document-entry form's line grid, header fields, keyboard and menus.
 * Editing a line cell prices the line again through afth, and the amount, tax and unit-factor
 * columns are written back into the same row. Validating the item-code cell looks the code up
 * through itemLookup, fills mainBuffer and detailPanel, and checks stock before the value is
 * accepted. OnInitNewRow sets the afts flag that OnValidatingEditor reads to allow or reject
 * item-code entry. Header and dialog handlers mostly end by calling afzw or refreshing totals.
 * Function keys are routed through HandleShortcut to the form's button handlers, and menu items
 * set status text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class DocumentEntryForm : DevExpress.XtraEditors.XtraForm
{
    #region "Grid Function"

    /// <summary>
    /// Prices a grid line again after one of its cells changes. It works only when the row has an
    /// item code and the focused column is the one this method watches. Cell reads that throw leave
    /// the remaining values at their defaults.
    /// </summary>
    private void OnLineValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        decimal amount;
        string itemCode = string.Empty;
        string newValue = string.Empty;
        string unitCode;
        decimal quantity;
        string lineType = string.Empty;
        string groupKey = string.Empty;
        unitCode = string.Empty;
        string focusedField = string.Empty;
        amount = 0;
        quantity = 0;
        decimal factor;
        factor = 0;

        try
        {
            // The reads run in order inside one try. A DBNull or non-numeric quantity makes
            // Convert.ToDecimal throw, and then unitCode and focusedField keep their empty
            // defaults.
            groupKey = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052)));
            lineType = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850)));
            itemCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            quantity = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            unitCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658063)));
            focusedField = gridView.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }

        // A row with no item is left untouched, so nothing is priced for an empty line.
        if (itemCode.Equals(string.Empty))
        {
            return;
        }

        // The method checks the grid's focused column, not e.Column, and reads the new value from
        // e.Value.
        if (focusedField.Equals(StringResolver.sen(-1292763996)))
        {
            // Only rows whose lineType matches this resolved value can take the grouped-sum path,
            // and only when afty is accx or accy.
            if (lineType.Equals(StringResolver.sen(-1292827420)))
            {
                // e.Value is used as given; a cleared (null) value gives an empty unit.
                newValue = Convert.ToString(e.Value);

                if (afty.Equals(AccountTypes.accx) || afty.Equals(AccountTypes.accy))
                {
                    // The amount is the sum from afto for this row's group key, scaled by
                    // afth.sey. For example, two afto rows with the key and values 3 and 2.5 give
                    // 5.5, which is then multiplied by the factor.
                    amount = SumQuantityForKey(groupKey);
                    // Math.Round on a decimal with a digit count uses banker's rounding. With
                    // AppSettings.DecimalPlaces at 2, 2.345 becomes 2.34 and 2.355 becomes 2.36.
                    amount = Math.Round(amount, AppSettings.DecimalPlaces);
                    factor = afth.sey(itemCode, newValue);
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), amount * factor);
                }
                else
                {
                    // The seven-argument overload with unitCode is used only when the row already
                    // carries a unit; otherwise the six-argument form is called.
                    if (unitCode.Equals(string.Empty))
                    {
                        amount = afth.Calculate(itemCode, customerLookup.EditValue.ToString(), newValue, quantity, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue));
                    }
                    else
                    {
                        amount = afth.Calculate(itemCode, customerLookup.EditValue.ToString(), newValue, quantity, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue), unitCode);
                    }
                    // Rounding happens before the write, so the cell always holds the amount at
                    // AppSettings.DecimalPlaces digits.
                    amount = Math.Round(amount, AppSettings.DecimalPlaces);
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), amount);
                }
            }
            else
            {
                // Other line types always use afth.Calculate, whatever afty is.
                newValue = Convert.ToString(e.Value);

                if (unitCode.Equals(string.Empty))
                {
                    amount = afth.Calculate(itemCode, customerLookup.EditValue.ToString(), newValue, quantity, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue));
                }
                else
                {
                    amount = afth.Calculate(itemCode, customerLookup.EditValue.ToString(), newValue, quantity, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue), unitCode);
                }
                amount = Math.Round(amount, AppSettings.DecimalPlaces);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), amount);
            }

            // Total and rate are read after the amount has been written, so the tax is computed
            // from the row as it stands after that write.
            decimal lineTotal = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349)));
            decimal lineRate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
            decimal lineTax = afth.sex(lineTotal, lineRate, null);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), lineTax);

            // Stores the conversion of one unit of the newly chosen value as the row's unit
            // factor; the quantity cell is not used here.
            decimal unitFactor = afth.ConvertQuantity(itemCode, newValue, decimal.One);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), unitFactor);
        }
    }

    /// <summary>
    /// Adds up one column of every afto row whose key column, read as text, equals key exactly
    /// (ordinal, case-sensitive). An empty table or a key with no match returns 0.
    /// </summary>
    private decimal SumQuantityForKey(string key)
    {
        decimal total;
        total = 0;

        foreach (DataRow row in afto.Rows)
        {
            if (DataHelper.ToText(row[StringResolver.sen(-1292233167)]).Equals(key))
            {
                total += DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
            }
        }

        return total;
    }

    #endregion

    #region "gridView Event Handling"

    /// <summary>
    /// Validates the cell being edited, before the grid posts the new value. There are three cases:
    /// the item-code column runs a lookup and a stock check, the quantity column runs a stock
    /// check, and the price and discount columns mark the document changed.
    /// </summary>
    private void OnValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
        string focusedField = string.Empty;
        int selectedRow = -1;
        string code;
        int lookupResult;
        string foundCode;
        decimal price;
        price = 0;
        foundCode = string.Empty;
        string unit, taxType;
        decimal committedQty;
        string itemName = string.Empty;
        string barCode = string.Empty;
        unit = string.Empty;
        string unitName = string.Empty;
        string extra1 = string.Empty;
        string extra2 = string.Empty;
        string currency, rate;
        string extra3 = string.Empty;
        taxType = string.Empty;
        code = string.Empty;
        currency = string.Empty;
        rate = string.Empty;
        decimal weight;
        weight = 0;
        committedQty = 0;

        try
        {
            focusedField = gridView.FocusedColumn.FieldName;
            // GetSelectedRows()[0] throws when no row is selected. The catch then leaves
            // selectedRow at -1 and the other values at their defaults.
            selectedRow = gridView.GetSelectedRows()[0];

            // Each of these three calls throws if its cell is null. That ends the try and leaves
            // committedQty and price at zero.
            gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292789343)).ToString();
            gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292764032)).ToString();
            gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292813052)).ToString();

            committedQty = Convert.ToDecimal(gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292025861)));

            // Price is read from the row only in View or Edit mode; in other modes it stays 0
            // until the lookup below fills it.
            if (editMode == DataHelper.EditMode.View || editMode == DataHelper.EditMode.Edit)
            {
                price = Convert.ToDecimal(gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292764141)));
            }
        }
        catch (Exception)
        {
        }

        if (focusedField.Equals(StringResolver.sen(-1292764032)))
        {
            try
            {
                // A null e.Value throws here. code then stays empty and the edit is accepted
                // unchanged by the return below.
                code = e.Value.ToString();
            }
            catch (Exception)
            {
            }

            if (code.ToString().Equals(string.Empty))
            {
                return;
            }

            code = code.Trim();

            // afts is set by OnInitNewRow. When it is false, any non-empty item code is rejected
            // with Messages.uyx.
            if (!afts)
            {
                e.ErrorText = Messages.uyx;
                e.Valid = false;
                detailPanel.GetItemCode();
                return;
            }

            lookupResult = -1;

            // The branch from categoryCombo2 is passed to itemLookup before the search, so the
            // lookup runs against that branch.
            itemLookup.SetBranch(categoryCombo2.EditValue.ToString());

            // The two uxx overloads differ. For accx or accy it takes a resolved string and fewer
            // ref outputs; otherwise it takes an empty string, the extra1 and extra3 outputs and a
            // trailing false.
            if (afty.Equals(AccountTypes.accx) || afty.Equals(AccountTypes.accy))
            {
                lookupResult = itemLookup.uxx(code, StringResolver.sen(-1292792615), imageEdit, statusLabel, ref foundCode, ref itemName, ref barCode, ref unit, ref price, ref unitName, ref extra2, ref taxType, ref currency, ref rate, ref weight);
            }
            else
            {
                lookupResult = itemLookup.uxx(code, string.Empty, imageEdit, statusLabel, ref foundCode, ref itemName, ref barCode, ref unit, ref price, ref unitName, ref extra1, ref extra2, ref extra3, ref taxType, ref currency, ref rate, ref weight, false);
            }

            // Results 0 and 1 both count as found. Any other result falls through to the rejection
            // at the end of this branch.
            if (lookupResult == 0 || lookupResult == 1)
            {
                // Each ref output from the lookup goes to the mainBuffer setter called here, in
                // this exact pairing. Keep the pairing when changing either side.
                mainBuffer.SetItemCode(foundCode);
                mainBuffer.SetItemId(itemName);
                mainBuffer.SetName(barCode);
                mainBuffer.SetUnit(unit);
                mainBuffer.SetItemType(unitName);
                // For accx and accy the looked-up price goes through mainBuffer.jmp; other account
                // types use SetPrice.
                if (afty.Equals(AccountTypes.accx) || afty.Equals(AccountTypes.accy))
                {
                    mainBuffer.jmp(price);
                }
                else
                {
                    mainBuffer.SetPrice(price);
                }
                mainBuffer.SetCategory(taxType);
                mainBuffer.SetTax(extra1);
                mainBuffer.SetModel(extra2);

                // Only the first resolved modeCombo text passes the looked-up weight to jmu. Any
                // other text passes zero.
                if (modeCombo.Text.Equals(StringResolver.sen(-1292612818)))
                {
                    mainBuffer.jmu(weight);
                }
                else if (modeCombo.Text.Equals(StringResolver.sen(-1292730028)))
                {
                    mainBuffer.jmu(decimal.Zero);
                }
                else
                {
                    mainBuffer.jmu(decimal.Zero);
                }

                detailPanel.SetItemCode(foundCode);
                detailPanel.SetUnit(unit);
                detailPanel.SetCategory(taxType);
                mainBuffer.SetUnitGroup(currency);
                mainBuffer.SetTax(rate);

                // Checks stock for a quantity of one in the current unit, branch text and
                // category, allowing for committedQty. On failure, a resolved key string is sent
                // and the edit is rejected without error text.
                if (!afth.CheckStock(detailPanel.GetItemCode(), decimal.One, detailPanel.GetUnit(), categoryCombo2.Text, detailPanel.GetCategory(), editMode, committedQty))
                {
                    SendKeys.Send(StringResolver.sen(-1292794871));
                    e.Valid = false;
                    return;
                }

                // Both outcomes replace the typed text with foundCode, so the cell stores the code
                // the lookup returned rather than the user's input.
                if (lookupResult == 0)
                {
                    e.Value = foundCode;
                    return;
                }

                e.Value = foundCode;
                return;
            }

            // When the code is not found, the resolved key string is sent twice, the value is
            // cleared and Messages.uys is shown.
            SendKeys.Send(StringResolver.sen(-1292794871));
            SendKeys.Send(StringResolver.sen(-1292794871));
            e.ErrorText = Messages.uys;
            e.Value = null;
            e.Valid = false;
            return;
        }

        if (focusedField.Equals(StringResolver.sen(-1292803198)))
        {
            // A null quantity skips the stock check and is accepted. Otherwise the typed quantity
            // is checked against stock in the unit held by detailPanel.
            if (e.Value != null && !afth.CheckStock(detailPanel.GetItemCode(), Convert.ToDecimal(e.Value), detailPanel.GetUnit(), categoryCombo2.Text, detailPanel.GetCategory(), editMode, committedQty))
            {
                SendKeys.Send(StringResolver.sen(-1292794871));
                e.Valid = false;
                return;
            }
        }
        else if (focusedField.Equals(StringResolver.sen(-1292764141)) || focusedField.Equals(StringResolver.sen(-1292874886)) || focusedField.Equals(StringResolver.sen(-1292875628)) || focusedField.Equals(StringResolver.sen(-1292875691)) || focusedField.Equals(StringResolver.sen(-1292875758)))
        {
            // Price or any of the four discount columns: marks the document changed. In View or
            // Edit mode it also copies the price read at the start, which is the cell's value
            // before this edit is posted, into afut.
            hasChanges = true;

            if (editMode == DataHelper.EditMode.View || editMode == DataHelper.EditMode.Edit)
            {
                afut = price;
            }
        }
    }

    /// <summary>
    /// Maintains afts for OnValidatingEditor. A new-item row (negative handle) sets it to true the
    /// first time, calling afzn(false) if the item-code column has focus; a real row sets it to
    /// false.
    /// </summary>
    private void OnInitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
    {
        string focusedField = string.Empty;

        focusedField = gridView.FocusedColumn.FieldName;

        // When afts is already true and the handle is negative, nothing changes.
        if (e.RowHandle < 0)
        {
            if (!afts)
            {
                if (focusedField.Equals(StringResolver.sen(-1292764032)))
                {
                    afzn(false);
                }

                afts = true;
                return;
            }
        }
        else
        {
            afts = false;
        }
    }

    private void OnRowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
    {
        // Every committed row change recomputes the document totals.
        UpdateTotals();
    }

    private void OnInvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
    {
        // NoAction suppresses the grid's own message for an invalid row; the validation handlers
        // above decide what the user sees.
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }

    private void OnPopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        // Turns off every context menu the grid would show.
        e.Allow = false;
    }

    private void OnGridKeyDown(object sender, KeyEventArgs e)
    {
        // Keys.Next is Page Down; here it moves focus from the grid to noteEdit.
        if (e.KeyCode == Keys.Next)
        {
            noteEdit.Focus();
        }
    }

    #endregion

    #region "Event Function"

    private void OnUpdateTimestamp(object sender, EventArgs e)
    {
        // Uses local time, formatted with a resolved format string.
        timestampEdit.Text = DateTime.Now.ToString(StringResolver.sen(-1292800089));
    }

    /// <summary>
    /// Decides whether the form may close. aqfi(true) returning 1 blocks it, and in Edit or New
    /// mode the user is asked with Yes, No or Cancel before the lock is released.
    /// </summary>
    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        codeEdit.Text.Trim();

        if (aqfi(true) == 1)
        {
            e.Cancel = true;
            return;
        }

        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New)
        {
            DialogResult dlr = MessageBox.Show(string.Format(StringResolver.sen(-1292800074), codeEdit.EditValue), AppInfo.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Yes calls aqfe and keeps the form open. Cancel keeps it open. No in New mode calls
            // SaveDocument(false) and then closes. No in Edit mode closes with no further call.
            if (dlr == DialogResult.Yes)
            {
                aqfe();
                e.Cancel = true;
                return;
            }
            else if (dlr == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            else if (dlr == DialogResult.No && editMode == DataHelper.EditMode.New)
            {
                SaveDocument(false);
            }
        }

        // Reached on every path that lets the form close, including View mode, which skips the
        // prompt.
        aftd.SetLock(afua, documentType, false, string.Empty, string.Empty);
        DataHelper.SetStatus(Messages.uzh);
    }

    /// <summary>
    /// A picker result of 1 binds and fills the customer, takes the category from the customer's
    /// status, refreshes totals and calls afzw. Any other result clears the customer.
    /// </summary>
    private void OnCustomerPick(object sender, EventArgs e)
    {
        LookupDialog frm = new LookupDialog();

        if (frm.ShowPicker() == 1)
        {
            aftd.Bind(customerLookup, StringResolver.sen(-1292802192));
            customerLookup.EditValue = frm.GetSelectedResult();
            categoryCombo.EditValue = aftd.GetStatus(frm.GetSelectedResult());
            RefreshTotals();
            afzw();
            return;
        }

        customerLookup.EditValue = string.Empty;
    }

    private void OnFieldEntered(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Needs a customer first; with none, it shows a message and focuses the customer field. Only
    /// non-blank picker text is stored, and it then drives LoadHeaderFields.
    /// </summary>
    private void OnPickDescription(object sender, EventArgs e)
    {
        if (customerLookup.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.sen(-1292030448), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            customerLookup.Focus();
            return;
        }

        TextPickerDialog picker = new TextPickerDialog(customerLookup.EditValue.ToString(), afty);
        string text = picker.apap();

        if (!text.Trim().Equals(string.Empty))
        {
            descriptionEdit.EditValue = text;
            LoadHeaderFields(text);
        }
    }

    private void OnShowDetail(object sender, EventArgs e)
    {
        // afua is trimmed before use, and the dialog is modal, so this handler returns only after
        // it closes.
        DetailDialog frm = new DetailDialog(afua.Trim(), afty);
        frm.SetReportName(StringResolver.sen(-1292006166));
        frm.ShowDialog();
    }

    private void OnFieldChanged(object sender, EventArgs e)
    {
        // Several header-field handlers below do nothing but call afzw.
        afzw();
    }

    private void OnCategoryChanged(object sender, EventArgs e)
    {
        // The category rate is only applied when AppSettings.MultiCurrency is set.
        if (!AppSettings.MultiCurrency)
        {
            return;
        }

        decimal rate;
        rate = 0;
        string unused = string.Empty;

        // ebb fills rate, afui and afug through ref. Both ref outputs named unused land in the
        // same local.
        aftd.ebb(categoryCombo.Text, ref rate, ref unused, ref afui, ref afug, ref unused);

        afxe.EditValue = rate;

        // The lines are priced again after the new rate is in afxe, since RecalculateLines runs
        // after the assignment.
        RecalculateLines();
    }

    private void OnFieldChanged2(object sender, EventArgs e)
    {
        afzw();
    }

    private void OnFieldChanged3(object sender, EventArgs e)
    {
        afzw();
    }

    private void OnCustomerChanged(object sender, EventArgs e)
    {
        // A cleared (null) customer is read as no customer.
        categoryCombo.EditValue = aftd.GetStatus(Convert.ToString(customerLookup.EditValue));
        // afys shows the account name for the same customer value.
        afys.Text = aftd.GetAccountName(Convert.ToString(customerLookup.EditValue));
        afzw();
    }

    private void OnRateChanged(object sender, EventArgs e)
    {
        // Convert.ToDecimal turns a null rate into 0. That, or a negative value such as -2, is
        // replaced by 1 before the lines are priced again.
        if (Convert.ToDecimal(afxe.EditValue) <= decimal.Zero)
        {
            afxe.EditValue = 1m;
        }

        RecalculateLines();
        afzw();
    }

    private void OnFieldChanged4(object sender, EventArgs e)
    {
        afzw();
    }

    private void OnFieldChanged5(object sender, EventArgs e)
    {
        afzw();
    }

    private void OnFieldChanged6(object sender, EventArgs e)
    {
        afzw();
    }

    private void OnCategoryReload(object sender, EventArgs e)
    {
        // Reloads the category rows with a null argument, then calls afzw.
        LoadCategoryRows(null);
        afzw();
    }

    private void OnFormActivated(object sender, EventArgs e)
    {
        // KeyPreview is set back to true on every activation, undoing the menu handlers that turn
        // it off.
        KeyPreview = true;

        // pendingRefresh causes at most one totals update per activation, because it is cleared
        // right after.
        if (pendingRefresh)
        {
            UpdateTotals();
            pendingRefresh = false;
        }
    }

    private void OnTotalsRequested(object sender, EventArgs e)
    {
        RefreshTotals();
    }

    /// <summary>
    /// RefreshTotals and OnTotalsRequested only forward to UpdateTotals.
    /// </summary>
    private void RefreshTotals()
    {
        UpdateTotals();
    }

    private void OnCustomerLeave(object sender, EventArgs e)
    {
        // Only for accz and acda, and only when ConfirmMode matches a resolved value, are totals
        // refreshed on leaving the customer field.
        if (afty.Equals(AccountTypes.accz) || afty.Equals(AccountTypes.acda))
        {
            // The trimmed customer is compared with lastCustomer and lastCustomer is then updated,
            // so leaving again with the same customer does not recompute.
            if (AppSettings.ConfirmMode.Equals(StringResolver.sen(-1292812448)) && !customerLookup.EditValue.ToString().Trim().Equals(lastCustomer.Trim()))
            {
                RefreshTotals();
                lastCustomer = customerLookup.EditValue.ToString().Trim();
            }
        }
    }

    private void OnFormResize(object sender, EventArgs e)
    {
        try
        {
            // For example, Width 1000, afys.Left 120 and rightPanel.Width 300 give afys a width of
            // 1000 - 120 - 300 - 10 = 570. Any exception from these assignments is swallowed.
            afys.Width = Width - afys.Left - rightPanel.Width - 10;
            footerLabel.Width = afyn.Width - footerLabel.Left - 5;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Opens RecordEntity for the selected line and writes the edited values back into the row when
    /// aoxi returns 0.
    /// </summary>
    private void OnEditLineClick(object sender, EventArgs e)
    {
        RecordEntity entity;
        int selectedRow = -1;
        string itemCode = string.Empty;
        string groupKey = string.Empty;
        string lineType = string.Empty;
        string itemName = string.Empty;
        string selectedOption = string.Empty;
        decimal quantity;
        quantity = 0;
        decimal price, total, rate, discount1, discount2, discount3, discount4, factor, committed, weight;
        weight = 0;
        price = 0;
        total = 0;
        rate = 0;
        discount1 = 0;
        discount2 = 0;
        discount3 = 0;
        discount4 = 0;
        factor = 0;
        committed = 0;

        // Reads share one try. A blank number cell reads as zero; a null text cell stops the reads,
        // leaving later values at zero. An empty itemCode then stops the dialog.
        try
        {
            selectedRow = gridView.GetSelectedRows()[0];
            itemCode = gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292764032)).ToString();
            groupKey = gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292813052)).ToString();
            lineType = gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292819850)).ToString();
            itemName = gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292782629)).ToString();
            selectedOption = gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292763996)).ToString();
            quantity = DataHelper.ToDecimal(gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292803198)));
            discount1 = DataHelper.ToDecimal(gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292874886)));
            discount2 = DataHelper.ToDecimal(gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292875628)));
            discount3 = DataHelper.ToDecimal(gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292875691)));
            discount4 = DataHelper.ToDecimal(gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292875758)));
            price = DataHelper.ToDecimal(gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292764141)));
            total = DataHelper.ToDecimal(gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292790349)));
            factor = DataHelper.ToDecimal(gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292202894)));
            rate = DataHelper.ToDecimal(gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292875567)));
            committed = DataHelper.ToDecimal(gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292025873)));
        }
        catch (Exception)
        {
        }

        // With no item code, a message is shown and no dialog is opened.
        if (itemCode.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190919)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        // A line with a positive committed amount cannot be edited here.
        if (committed > decimal.Zero)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292176631)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        entity = new RecordEntity(groupKey, itemCode, modeCombo.EditValue.ToString());

        // aftt is passed to the entity only for account types other than accx and accy.
        if (!afty.Equals(AccountTypes.accx) && !afty.Equals(AccountTypes.accy))
        {
            entity.eiv(aftt);
        }

        entity.eiq(afty);
        entity.eio(itemName);
        entity.eip(lineType);
        entity.eis(categoryCombo.EditValue.ToString());
        // The entity's inputs are set in this order. Several setter names are called twice with
        // different argument types, so the overload chosen depends on the argument's type.
        entity.eio(Convert.ToDecimal(afxe.EditValue));
        entity.eit(customerLookup.EditValue.ToString());
        entity.eiu(selectedOption);
        entity.eip(quantity);
        entity.eiq(discount1);
        entity.eir(discount2);
        entity.eis(discount3);
        entity.eit(discount4);
        entity.eiu(weight);
        entity.eiv(price);
        entity.eiw(total);
        entity.eix(rate);
        entity.eiy(factor);

        // Only a result of 0 writes back. Each entity getter is paired with the column shown here,
        // and RefreshData then redraws the grid.
        if (entity.aoxi() == 0)
        {
            gridView.SetRowCellValue(selectedRow, StringResolver.sen(-1292763996), entity.eio());
            gridView.SetRowCellValue(selectedRow, StringResolver.sen(-1292803198), entity.aoxh());
            gridView.SetRowCellValue(selectedRow, StringResolver.sen(-1292874886), entity.eip());
            gridView.SetRowCellValue(selectedRow, StringResolver.sen(-1292875628), entity.eiq());
            gridView.SetRowCellValue(selectedRow, StringResolver.sen(-1292875691), entity.eir());
            gridView.SetRowCellValue(selectedRow, StringResolver.sen(-1292875758), entity.eis());
            gridView.SetRowCellValue(selectedRow, StringResolver.sen(-1292764141), entity.eiu());
            gridView.SetRowCellValue(selectedRow, StringResolver.sen(-1292790349), entity.eiv());
            gridView.SetRowCellValue(selectedRow, StringResolver.sen(-1292875567), entity.eiw());
            gridView.SetRowCellValue(selectedRow, StringResolver.sen(-1292202894), entity.eix());

            gridView.RefreshData();
        }
    }

    #endregion

    #region "Keydown Event"

    /// <summary>
    /// Return sends a resolved key string before shortcut handling.
    /// </summary>
    private void OnFormKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            SendKeys.Send(StringResolver.sen(-1292820178));
        }

        bool processed = true;
        HandleShortcut(e.KeyCode, e.Control, ref processed);
        // e.Handled is written only when processed comes back false, and then it is written false;
        // this handler never marks a key handled.
        if (!processed)
        {
            e.Handled = processed;
        }
    }

    /// <summary>
    /// Maps keys to form actions and sets processed to true, except for F11. Handlers are called
    /// with null sender and args, so they must not rely on either. Button-bound actions run only
    /// while their button is enabled.
    /// </summary>
    private void HandleShortcut(Keys value, bool isControl, ref bool processed)
    {
        processed = true;
        switch (value)
        {
            case Keys.F9:
                if (runButton.Enabled == false)
                {
                    break;
                }
                OnNewClicked(null, null);
                break;

            case Keys.F11:
                // F11 reports the key as not processed and moves focus to noteEdit before running
                // the refresh.
                processed = false;
                noteEdit.Focus();
                if (afwe.Enabled == false)
                {
                    break;
                }
                OnRefreshClicked(null, null);
                break;

            case Keys.F12:
                if (printButton.Enabled == false)
                {
                    break;
                }
                OnSaveClicked(null, null);
                break;

            // P and End act only with Control held.
            case Keys.P:
                if (isControl == false)
                {
                    break;
                }
                if (reportButton.Enabled == false)
                {
                    break;
                }
                OnShowDetail(null, null);
                break;

            case Keys.End:
                if (isControl == false)
                {
                    break;
                }
                OnCloseClicked(null, null);
                break;

            case Keys.Next:
                // Page Down toggles focus between the grid and noteEdit; Page Up always returns
                // focus to codeEdit.
                if (gridControl.Focused == false)
                {
                    gridControl.Focus();
                }
                else
                {
                    noteEdit.Focus();
                }
                break;

            case Keys.Prior:
                codeEdit.Focus();
                break;
        }
    }

    private void OnCodePreviewKeyDown(object sender, KeyEventArgs e)
    {
        // F3 in the code field opens the same description picker as its button.
        if (e.KeyCode == Keys.F3)
        {
            OnPickDescription(null, null);
        }
    }

    private void OnCodeKeyDown(object sender, KeyEventArgs e)
    {
        // Delete runs the delete handler and returns, so it never reaches the shortcut handling;
        // every other key is forwarded with the same args.
        if (e.KeyCode == Keys.Delete)
        {
            OnDeleteClicked(null, null);
            return;
        }

        OnFormKeyDown(sender, e);
    }

    #endregion

    #region "Menu Event Handling"

    /// <summary>
    /// The menu handlers in this region only set status text through DataHelper.SetStatus; a few
    /// also switch KeyPreview, and several share a message.
    /// </summary>
    private void miProductManager_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzl);
    }

    private void miExceptionList_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzm);
    }

    private void miProductReport_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzn);
    }

    private void miSaleReport_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vao);
    }

    private void miConfiguration_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzp);
    }

    private void miDayClose_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzq);
    }

    private void miErrorLog_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzr);
        // With KeyPreview false, key events go only to the focused control and not to the form
        // first; miLanguage_Click or OnFormActivated sets it back to true.
        KeyPreview = false;
    }

    private void miLanguage_Click(object sender, EventArgs e)
    {
        KeyPreview = true;
    }

    private void miDayInfo_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzs);
    }

    private void miModeChange_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzt);
    }

    private void miAdmin_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzu);
    }

    private void miProductSearch_Click(object sender, EventArgs e)
    {
        // Product search also turns KeyPreview off, before setting the status text.
        KeyPreview = false;
        DataHelper.SetStatus(Messages.uzz);
    }

    private void miDefaultKeyboard_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaf);
    }

    private void miMrgUSBKeyboard_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vag);
    }

    private void miNormalCashier_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vah);
    }

    private void miColorKeyboard_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vai);
    }

    private void miMrgScannerDevice_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vak);
    }

    private void miTouchScreen_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.van);
    }

    private void miKeyUp_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaj);
    }

    private void miKeyDown_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void miKeyDelete_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void miKeyReturn_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void miKeyNextSection_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void miKeyPreviousSction_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void miKeyUser_Click(object sender, EventArgs e)
    {
        // These key-group items pass an empty text to SetStatus.
        DataHelper.SetStatus(string.Empty);
    }

    private void miKeyFunction_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void miKeySymbol_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void miKeyMiscellaneous_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void miKeyShortCut_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void miKeyScanBarcode_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaf);
    }

    private void miKeyAddQty_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vak);
    }

    private void miKeyReleaseItem_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.val);
    }

    private void miKeyWeighScale_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vam);
    }

    private void miHoldTrans_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.van);
    }

    private void miGetTrans_Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.van);
    }

    /// <summary>
    /// Each extra-field editor opens ValueEditorDialog with a resolved title and the field's
    /// current value. A result of 1 stores the new value and calls afzw; any other result leaves
    /// the field unchanged.
    /// </summary>
    private void OnEditExtraField1Click(object sender, EventArgs e)
    {
        ValueEditorDialog frm = new ValueEditorDialog(StringResolver.sen(-1292030413), afud);
        if (frm.ShowEditor() == 1)
        {
            afud = frm.GetValue();
            afzw();
        }
    }

    private void OnEditExtraField2Click(object sender, EventArgs e)
    {
        ValueEditorDialog frm = new ValueEditorDialog(StringResolver.sen(-1292029979), afue);
        if (frm.ShowEditor() == 1)
        {
            afue = frm.GetValue();
            afzw();
        }
    }

    private void OnEditExtraField3Click(object sender, EventArgs e)
    {
        ValueEditorDialog frm = new ValueEditorDialog(StringResolver.sen(-1292030072), afuf);
        if (frm.ShowEditor() == 1)
        {
            afuf = frm.GetValue();
            afzw();
        }
    }

    private void OnEditExtraField4Click(object sender, EventArgs e)
    {
        // afug is also filled by aftd.ebb in OnCategoryChanged, so a later category change can
        // replace a value set here.
        ValueEditorDialog frm = new ValueEditorDialog(StringResolver.sen(-1292030024), afug);
        if (frm.ShowEditor() == 1)
        {
            afug = frm.GetValue();
            afzw();
        }
    }

    private void OnEditExtraField5Click(object sender, EventArgs e)
    {
        // afui is likewise overwritten by aftd.ebb whenever the category changes while
        // AppSettings.MultiCurrency is set.
        ValueEditorDialog frm = new ValueEditorDialog(StringResolver.sen(-1292030097), afui);
        if (frm.ShowEditor() == 1)
        {
            afui = frm.GetValue();
            afzw();
        }
    }

    #endregion
}
