/*
 * Handles grid and editor events on an item editing form: it validates rows, deletes rows after
 * confirmation, fills and recalculates rate, quantity and amount cells, converts between markup
 * and price, and shows or hides controls by mode. Item edits in nhi flow through
 * rateCalculator.sey into the row's rate and amount cells, and then RecalculateGrandTotals sums
 * the amount column of categoryTable, itemsTable and brandTable into the total editors. Rows carry
 * a state cell that is set to one of two markers from StringResolver. A row that already holds the
 * first marker keeps it, and other rows are switched to the second. In njn, the flags nfj and nfk
 * are set while the price or markup branch runs. This stops the other branch from writing its
 * partner cell back or generating a row id. Most handlers end by calling npm.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

public sealed partial class ItemEditForm2 : DevExpress.XtraEditors.XtraForm
{
    #region methods
    /// <summary>
    /// Lets the row pass when its description cell can't be read. The row is rejected only when the
    /// description is non-empty but made wholly of whitespace, so "" passes and "   " fails with a
    /// message.
    /// </summary>
    private void ValidateDescriptionOnRow(object sender, ValidateRowEventArgs e)
    {
        string description = string.Empty;
        try
        {
            // A null cell makes ToString throw, and the catch returns with e.Valid untouched, so
            // the row is accepted.
            description = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292657191)).ToString();
        }
        catch (Exception)
        {
            return;
        }
        if (description.Equals(string.Empty))
            return;
        if (description.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            MessageBox.Show(StringResolver.sen(-1292664364), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
    }
    /// <summary>
    /// NoAction stops the grid from showing its own invalid-row dialog, so the handler's message
    /// box is the only feedback.
    /// </summary>
    private void SetExceptionModeOnInvalidRow(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = ExceptionMode.NoAction;
    }
    /// <summary>
    /// Deletes the first selected gridView row from storage by its id and then from the grid, after
    /// a Yes/No prompt.
    /// </summary>
    private void DeleteSelectedRowWithConfirm(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string rowId = string.Empty;
        try
        {
            // With nothing selected the array is empty, and indexing it throws into the catch,
            // which shows a message and returns.
            rowHandle = gridView.GetSelectedRows()[0];
            rowId = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.sen(-1292665883), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
        if (MessageBox.Show(string.Format(StringResolver.sen(-1292664324)), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
        {
            try
            {
                // BeginCommand must come before AddWhere, which restricts the delete to the id
                // read above, and both must precede ExecuteCommand.
                dataClient.BeginCommand(DataAccess.CommandKind.Delete, StringResolver.sen(-1292884939));
                dataClient.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), (object)rowId, string.Empty);

                // The audit entry is written only when ExecuteCommand returns 0. The grid row is removed
                // whatever that result is, as long as no exception was thrown.
                if (dataClient.ExecuteCommand() == 0)
                {
                    AuditLog.Write(AuditLog.TelemetryEvent.Delete, nameEdit.Text, StringResolver.sen(-1292664501), AuditLog.AuditSource.Local, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, nfg);
                }

                // When ExecuteCommand or the audit write throws, control jumps to the catch, so
                // the grid row stays visible.
                gridView.DeleteRow(rowHandle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(StringResolver.sen(-1292807932), ex.Message), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        // Runs after both Yes and No and after a failed delete, but not after the early return for
        // a missing selection.
        npm();
    }
    /// <summary>
    /// Reacts to a change in one of three nhi columns: the item code column, the quantity column or
    /// the rate column. A new item code fills group, unit, quantity and rate and reloads units. A
    /// quantity change looks up the rate and computes the amount. A rate change computes the amount
    /// from the typed rate. Every path ends in a grand-total recalculation.
    /// </summary>
    private void HandleItemCellChange(object sender, CellValueChangedEventArgs e)
    {
        decimal rate, quantity;
        string unit, itemCode, state;
        decimal amount;
        string group;
        object value = e.Value;
        quantity = decimal.Zero;
        rate = decimal.Zero;
        amount = decimal.Zero;
        group = string.Empty;
        unit = string.Empty;
        itemCode = string.Empty;
        state = string.Empty;

        try
        {
            // The state stays empty when the cell is null, because ToString throws and the
            // exception is swallowed.
            state = nhi.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception) { }

        if (e.Column.FieldName.Equals(StringResolver.sen(-1292658218)))
        {
            itemCode = Convert.ToString(e.Value);
            group = lineFields.GetName();
            unit = lineFields.GetUnit();
            rate = lineFields.GetPrice();
            // Quantity stays 1 only if the conversion below throws, as it does for a DBNull cell;
            // Convert.ToDecimal(null) gives 0 instead.
            quantity = decimal.One;
            try
            {
                quantity = Convert.ToDecimal(nhi.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            }
            catch (Exception) { }
            // The rate comes from rateCalculator.sey for one unit of the base currency, keyed by
            // item code and unit.
            rate = rateCalculator.sey(itemCode, unit, AppSettings.BaseCurrency, decimal.One);

            string rowId = string.Empty;
            // Only a row with no state gets the first marker here. The quantity and rate branches
            // keep that marker, so the row holds it after later edits.
            if (state.Equals(string.Empty))
                nhi.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));

            // rowId is still empty at this point, so changing the item code always clears the
            // row's id cell.
            nhi.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), rowId);
            nhi.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), group);
            nhi.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unit);
            nhi.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
            nhi.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), rate);
            // Reloads the unit choices in nnn for the newly chosen item code.
            comboLoader.FillUnits(nnn, itemCode);
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)))
        {
            try
            {
                itemCode = nhi.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658218)).ToString();
                unit = nhi.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)).ToString();
                // Math.Abs is used only for the calculation and the quantity cell is not written
                // back. For example, a typed -3 with a rate of 2.5 gives an amount of 7.5, while
                // the cell still shows -3.
                quantity = Math.Abs(Convert.ToDecimal(value));
                // The rate is fetched again, so any hand-edited rate on this row is replaced when
                // the quantity changes.
                rate = rateCalculator.sey(itemCode, unit, AppSettings.BaseCurrency, decimal.One);
                amount = rate * quantity;
                nhi.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), rate);
                nhi.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
                // A row holding the first marker keeps it; any other state, including empty,
                // becomes the second marker.
                if (!state.Equals(StringResolver.sen(-1292793909)))
                {
                    nhi.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception) { }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292764141)))
        {
            try
            {
                // Uses the typed rate without calling rateCalculator. For example, a rate of 4 and
                // a quantity of 2.5 give an amount of 10.
                rate = Math.Abs(Convert.ToDecimal(value));
                quantity = Math.Abs(Convert.ToDecimal(nhi.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                amount = rate * quantity;
                nhi.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
                if (!state.Equals(StringResolver.sen(-1292793909)))
                {
                    nhi.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception) { }
        }
        // Runs for every column change, including columns not matched above.
        RecalculateGrandTotals();
    }
    /// <summary>
    /// Acts only when the focused column, not e.Column, is the unit column. It then looks up the
    /// rate for the new unit and writes it. The amount cell is not recalculated in this method.
    /// </summary>
    private void UpdateTotalOnValueChange(object sender, CellValueChangedEventArgs e)
    {
        string itemCode = string.Empty;
        string unit = string.Empty;
        string focusedField = string.Empty;
        decimal rate = decimal.Zero;
        try
        {
            itemCode = Convert.ToString(nhi.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658218)));
            // The result is discarded. If the quantity can't be converted, the exception skips
            // reading the focused column, so focusedField stays empty and no branch runs.
            Convert.ToDecimal(nhi.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            focusedField = nhi.FocusedColumn.FieldName;
        }
        catch (Exception) { }

        // Convert.ToString(null) gives an empty string, so rows without an item code end here.
        if (itemCode.Equals(string.Empty))
            return;

        if (focusedField.Equals(StringResolver.sen(-1292763996)))
        {
            unit = Convert.ToString(e.Value);
            rate = rateCalculator.sey(itemCode, unit, AppSettings.BaseCurrency, decimal.One);
            nhi.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), rate);
            RecalculateGrandTotals();
        }
    }
    #endregion
    /// <summary>
    /// Sums the amount column over all rows of the three tables. For example, amounts of 10, 5.5
    /// and 4.5 give 20. The sum goes to both nkf and nmf, and also to secondaryEdit when nfo
    /// matches the given string and nou is unchecked.
    /// </summary>
    private void RecalculateGrandTotals()
    {
        decimal total = 0;
        foreach (DataRow row in categoryTable.Rows)
        {
            total += DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
        }
        foreach (DataRow row in itemsTable.Rows)
        {
            total += DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
        }
        foreach (DataRow row in brandTable.Rows)
        {
            total += DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
        }
        nkf.EditValue = total;
        nmf.EditValue = total;

        if (nfo.EditValue.ToString().Equals(StringResolver.sen(-1292827420)) && !nou.Checked)
        {
            secondaryEdit.EditValue = total;
        }

        npm();
    }
    /// <summary>
    /// Requires both item code and unit to be non-blank after trimming. Each blank field separately
    /// marks the row invalid and sends keys, so a row with both blank sends them twice.
    /// </summary>
    private void ValidateRequiredFieldsOnRow(object sender, ValidateRowEventArgs e)
    {
        string itemCode = string.Empty;
        string unit = string.Empty;
        try
        {
            itemCode = Convert.ToString(nhi.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658218)));
            unit = Convert.ToString(nhi.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)));
        }
        catch (Exception)
        {
            return;
        }
        if (itemCode.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.sen(-1292794871));
        }
        if (unit.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.sen(-1292794871));
        }
        // The adding flag is cleared only once the row is accepted.
        if (e.Valid)
            addingRow = false;
    }
    /// <summary>
    /// Keeps the totals in step whenever the grid raises this row event.
    /// </summary>
    private void RefreshTotalsOnRowChange(object sender, RowObjectEventArgs e)
    {
        RecalculateGrandTotals();
    }
    /// <summary>
    /// Suppresses the grid's own dialog for rows rejected by validation.
    /// </summary>
    private void SuppressInvalidRowDialog(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = ExceptionMode.NoAction;
    }
    private void ResetAndRecalculate(object sender, EventArgs e)
    {
        // nqb runs before npm.
        nqb();
        npm();
    }
    /// <summary>
    /// Removes the first selected nhi row from the grid only; no data command is issued here.
    /// Totals are recalculated even when the user answers No.
    /// </summary>
    private void ConfirmDeleteSelectedRow(object sender, EventArgs e)
    {
        int rowHandle = -1;
        try
        {
            rowHandle = nhi.GetSelectedRows()[0];
            // The value is discarded; the read only forces a throw when the id cell is null, which
            // leads to the message and an early return.
            nhi.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.sen(-1292665883), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
        if (MessageBox.Show(string.Format(StringResolver.sen(-1292664476)), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
        {
            nhi.DeleteRow(rowHandle);
        }
        RecalculateGrandTotals();
    }
    /// <summary>
    /// Writes the labelFormatter.aqeg result for nll into nhx. The next four handlers follow the
    /// same pattern with their own editor and label. Convert.ToString turns a null EditValue into
    /// an empty string.
    /// </summary>
    private void ShowFirstFormattedValue(object sender, EventArgs e)
    {
        nhx.Text = labelFormatter.aqeg(Convert.ToString(nll.EditValue));
        npm();
    }
    private void ShowSecondFormattedValue(object sender, EventArgs e)
    {
        nia.Text = labelFormatter.aqeg(Convert.ToString(nhw.EditValue));
        npm();
    }
    private void ShowThirdFormattedValue(object sender, EventArgs e)
    {
        nhz.Text = labelFormatter.aqeg(Convert.ToString(nhv.EditValue));
        npm();
    }
    private void ShowFourthFormattedValue(object sender, EventArgs e)
    {
        nhy.Text = labelFormatter.aqeg(Convert.ToString(nhu.EditValue));
        npm();
    }
    private void ShowFifthFormattedValue(object sender, EventArgs e)
    {
        nlr.Text = labelFormatter.aqeg(Convert.ToString(nls.EditValue));
        npm();
    }
    private void OnPlaceholderChanged(object sender, EventArgs e)
    { }
    /// <summary>
    /// Return sends keys and then falls through to the switch. F11 and F12 are marked handled even
    /// when their buttons are disabled, so the key is consumed either way. End is consumed only
    /// with Control held.
    /// </summary>
    private void HandleFunctionKeys(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            SendKeys.Send(StringResolver.sen(-1292820178));
        }
        switch (e.KeyCode)
        {
            case Keys.F11:
                {
                    e.Handled = true;
                    if (nfy.Enabled)
                    {
                        // Calls the handler directly with null sender and arguments.
                        HandleRefreshClick((object)null, (EventArgs)null);
                    }
                    break;
                }
            case Keys.F12:
                {
                    e.Handled = true;
                    if (nfw.Enabled)
                    {
                        ConfirmSave((object)null, (EventArgs)null);
                    }
                    break;
                }
            case Keys.End:
                {
                    if (e.Control)
                    {
                        e.Handled = true;
                        HandleCloseClick((object)null, (EventArgs)null);
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// Computes price = base + base × markup / 100. For example, a base of 200 and a markup of 15
    /// give 230. A base of zero or less sets the price to 0.
    /// </summary>
    private void ComputePriceFromMarkup(TextEdit baseEdit, TextEdit markupEdit, TextEdit priceEdit)
    {
        decimal basePrice = Convert.ToDecimal(baseEdit.EditValue);
        decimal markup = Convert.ToDecimal(markupEdit.EditValue);
        if (basePrice > decimal.Zero)
        {
            priceEdit.EditValue = basePrice + (basePrice * (markup / 100));
        }
        else
        {
            priceEdit.EditValue = 0m;
        }
        npm();
    }
    /// <summary>
    /// Computes markup = price / base × 100 − 100, the inverse of ComputePriceFromMarkup. For
    /// example, a base of 200 and a price of 230 give 15. The base &gt; 0 check keeps the division
    /// from hitting zero.
    /// </summary>
    private void ComputeMarkupFromPrice(TextEdit baseEdit, TextEdit markupEdit, TextEdit priceEdit)
    {
        decimal basePrice = Convert.ToDecimal(baseEdit.EditValue);
        decimal price = Convert.ToDecimal(priceEdit.EditValue);
        if (basePrice > decimal.Zero)
        {
            markupEdit.EditValue = (price / basePrice * 100) - 100;
        }
        else
        {
            markupEdit.EditValue = 0m;
            // On this path the price editor just receives its own value again.
            priceEdit.EditValue = price;
        }
        npm();
    }
    private void NormalizeAmountAndRefresh(object sender, EventArgs e)
    {
        // A negative base such as −50 is stored back as 50 before the price is recomputed from the
        // markup in niy.
        decimal amount = Convert.ToDecimal(secondaryEdit.EditValue);
        amount = Math.Abs(amount);
        secondaryEdit.EditValue = amount;
        ComputePriceFromMarkup(secondaryEdit, niy, niz);
        npm();
        NotifyDataChanged();
    }
    private void NotifyDataChanged()
    { }
    private void ApplyModeSelectionChanged(object sender, EventArgs e)
    {
        ApplyModeVisibility();
        npm();
    }
    /// <summary>
    /// Picks one of four layouts by the value of niu. The first shows niw and hides the njl, now
    /// and nox group. The second and third show njm or njb with that group and call npp or npq. The
    /// fourth shows nkh with that group and enables njl. Each sets the nlz caption. An unmatched
    /// value changes nothing.
    /// </summary>
    private void ApplyModeVisibility()
    {
        string mode = niu.EditValue.ToString();
        if (mode == StringResolver.sen(-1292764961))
        {
            nkh.Visible = false;
            niw.Visible = true;
            njb.Visible = false;
            njm.Visible = false;
            njl.Visible = false;
            now.Visible = false;
            nox.Visible = false;
            nlz.Text = StringResolver.sen(-1292664515);
        }
        else if (mode == StringResolver.sen(-1292826852))
        {
            nkh.Visible = false;
            niw.Visible = false;
            njb.Visible = false;
            njm.Visible = true;
            njl.Visible = true;
            now.Visible = true;
            nox.Visible = true;
            nlz.Text = StringResolver.sen(-1292661173);
            // Calls npp directly with null sender and arguments.
            npp((object)null, (FocusedRowChangedEventArgs)null);
        }
        else if (mode == StringResolver.sen(-1292826836))
        {
            nkh.Visible = false;
            niw.Visible = false;
            njb.Visible = true;
            njm.Visible = false;
            njl.Visible = true;
            now.Visible = true;
            nox.Visible = true;
            nlz.Text = StringResolver.sen(-1292660768);
            // Calls npq directly with null sender and arguments.
            npq((object)null, (FocusedRowChangedEventArgs)null);
        }
        else if (mode == StringResolver.sen(-1292826700))
        {
            // nkq is reloaded only when typeCombo has text.
            if (!typeCombo.Text.Equals(string.Empty))
            {
                comboLoader.ebf(nkq);
            }
            nkh.Visible = true;
            niw.Visible = false;
            njb.Visible = false;
            njm.Visible = false;
            njl.Visible = true;
            now.Visible = true;
            nox.Visible = true;
            nlz.Text = StringResolver.sen(-1292660937);
            njl.Enabled = true;
        }
    }
    private void RecomputePriceOnMarkupChange(object sender, EventArgs e)
    {
        ComputePriceFromMarkup(secondaryEdit, niy, niz);
    }
    /// <summary>
    /// Makes the typed price non-negative and stores it back before deriving the markup from it.
    /// </summary>
    private void RecomputeMarkupOnPriceChange(object sender, EventArgs e)
    {
        decimal price = Convert.ToDecimal(niz.EditValue);
        price = Math.Abs(price);
        niz.EditValue = price;
        ComputeMarkupFromPrice(secondaryEdit, niy, niz);
    }
    /// <summary>
    /// Chooses creditGridView, njn or nki according to the mode in niu. It reads the selected row's
    /// code and builds a confirmation prompt. After a Yes it deletes that row from the same grid.
    /// For the mode shown by niw there is no branch, so code stays empty and the method returns.
    /// </summary>
    private void DeleteSelectedItemByMode(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string label = string.Empty;
        string code = string.Empty;
        string mode = string.Empty;
        string prompt = string.Empty;
        mode = niu.EditValue.ToString();
        try
        {
            if (mode.Equals(StringResolver.sen(-1292826836)))
            {
                // With no selection, indexing throws before code is set, so the later empty-code
                // check returns silently.
                rowHandle = creditGridView.GetSelectedRows()[0];
                code = creditGridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
                creditGridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
                label = creditGridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292657552)).ToString();
                prompt = string.Format(StringResolver.sen(-1292661595), label);
            }
            else if (mode.Equals(StringResolver.sen(-1292826852)))
            {
                rowHandle = njn.GetSelectedRows()[0];
                code = njn.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
                njn.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
                label = njn.GetRowCellValue(rowHandle, StringResolver.sen(-1292657601)).ToString();
                prompt = string.Format(StringResolver.sen(-1292661678), label);
            }
            else if (mode.Equals(StringResolver.sen(-1292826700)))
            {
                rowHandle = nki.GetSelectedRows()[0];
                // In this mode the unit column serves as the code, and the prompt shows that
                // value.
                code = nki.GetRowCellValue(rowHandle, StringResolver.sen(-1292763996)).ToString();
                nki.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
                prompt = string.Format(StringResolver.sen(-1292661749), code);
            }
        }
        catch (Exception) { }

        if (code.Equals(string.Empty))
            return;

        if (MessageBox.Show(prompt, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            return;

        if (mode.Equals(StringResolver.sen(-1292826836)))
        {
            creditGridView.DeleteRow(rowHandle);
            // After a deletion in this mode the remaining rows of njb's table are re-marked.
            MarkRowsWithDefaultFlag((DataTable)njb.DataSource);
        }
        else if (mode.Equals(StringResolver.sen(-1292826852)))
        {
            njn.DeleteRow(rowHandle);
        }
        else if (mode.Equals(StringResolver.sen(-1292826700)))
        {
            nki.DeleteRow(rowHandle);
        }
        npm();
    }
    /// <summary>
    /// Sets the second marker on every row not already holding the first marker. A row with an
    /// empty state also gets the second marker. A null table is ignored.
    /// </summary>
    private void MarkRowsWithDefaultFlag(DataTable table)
    {
        if (table == null)
            return;
        foreach (DataRow row in table.Rows)
        {
            if (!DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
            {
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
            }
        }
    }
    /// <summary>
    /// Handles njn cells against the base value in secondaryEdit. A markup edit writes the derived
    /// price. A price edit writes the derived markup. Label and unit edits only update the state. A
    /// row with no state gets the first marker, and markup or price edits also give it a generated
    /// id.
    /// </summary>
    private void HandleEditableCellChange(object sender, CellValueChangedEventArgs e)
    {
        string state;
        decimal basePrice;
        string rowId;
        decimal markup, price;
        object value = e.Value;
        basePrice = Convert.ToDecimal(secondaryEdit.EditValue);
        markup = decimal.Zero;
        price = decimal.Zero;
        state = string.Empty;
        rowId = string.Empty;
        try
        {
            state = njn.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception) { }

        if (e.Column.FieldName.Equals(StringResolver.sen(-1292657601)))
        {
            if (state.Equals(string.Empty))
            {
                if (!nfj)
                {
                    njn.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                    // rowId is empty here, so a new row edited through this column gets an empty
                    // id.
                    njn.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), rowId);
                }
            }
            else if (!state.Equals(StringResolver.sen(-1292793909)))
            {
                njn.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292657660)))
        {
            // While nfk is set, a call for the price column that re-enters this handler writes no
            // markup back and generates no id.
            nfk = true;
            markup = Convert.ToDecimal(value);
            if (basePrice > decimal.Zero)
            {
                price = basePrice + basePrice * (markup / 100);
            }
            else
            {
                price = decimal.Zero;
            }
            if (!nfj)
            {
                njn.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292657643), price);
            }
            if (state.Equals(string.Empty))
            {
                if (!nfj)
                {
                    secondaryInsertCount++;
                    // The id joins the trimmed name, the current tick count and the incremented
                    // counter, with a separator between each. A counter of 3 gives the name, ticks
                    // and "3" in that order.
                    rowId = nameEdit.Text.Trim() + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + secondaryInsertCount.ToString();
                    njn.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                    njn.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), rowId);
                }
            }
            else if (!state.Equals(StringResolver.sen(-1292793909)))
            {
                njn.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
            }
            nfk = false;
        }
        if (e.Column.FieldName.Equals(StringResolver.sen(-1292657643)))
        {
            // nfj plays the same part for the markup branch that nfk plays above.
            nfj = true;
            price = Convert.ToDecimal(value);
            if (basePrice > decimal.Zero)
            {
                // For example, a base of 200 and a price of 250 give a markup of 25.
                markup = price / basePrice * 100 - 100;
            }
            else
            {
                markup = decimal.Zero;
            }
            if (!nfk)
            {
                njn.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292657660), markup);
            }
            if (state.Equals(string.Empty))
            {
                if (!nfk)
                {
                    secondaryInsertCount++;
                    rowId = nameEdit.Text.Trim() + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + secondaryInsertCount.ToString();
                    njn.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                    njn.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), rowId);
                }
            }
            else if (!state.Equals(StringResolver.sen(-1292793909)))
            {
                njn.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
            }
            nfj = false;
        }
        // A unit change sets only the state and writes neither a price nor an id.
        if (e.Column.FieldName.Equals(StringResolver.sen(-1292763996)))
        {
            if (state.Equals(string.Empty))
            {
                njn.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
            }
            else if (!state.Equals(StringResolver.sen(-1292793909)))
            {
                njn.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
            }
        }
        npm();
    }
    private void LoadSelectedItemIntoEditor(object sender, EventArgs e)
    {
        // ebf loads nkq before typeCombo's value is copied into ngi.
        comboLoader.ebf(nkq);
        ngi.EditValue = typeCombo.EditValue;
    }
    /// <summary>
    /// Checks only the unit column of nki. A value is rejected when DataHelper.FindRowIndex finds
    /// it in pricesTable at an index above zero and it differs from the cell's current value, so
    /// entering the same value again passes.
    /// </summary>
    private void ValidateEditorValueUnique(object sender, BaseContainerValidateEditorEventArgs e)
    {
        string fieldName = string.Empty;
        string newValue = string.Empty;
        string currentValue = string.Empty;
        try
        {
            fieldName = nki.FocusedColumn.FieldName;
            newValue = e.Value.ToString().Trim();
            int rowHandle = nki.GetSelectedRows()[0];
            currentValue = nki.GetRowCellValue(rowHandle, StringResolver.sen(-1292763996)).ToString();
        }
        catch (Exception)
        {
        }
        if (fieldName.Equals(StringResolver.sen(-1292763996)) && DataHelper.FindRowIndex(pricesTable, StringResolver.sen(-1292763996), newValue) > 0 && !currentValue.Equals(newValue))
        {
            e.ErrorText = Messages.uyy;
            e.Valid = false;
        }
    }
    /// <summary>
    /// Suppresses the grid's default dialog, leaving the column error set by validation as the
    /// feedback.
    /// </summary>
    private void SkipInvalidRowDialog(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = ExceptionMode.NoAction;
    }
    /// <summary>
    /// Rejects a row whose name cell is empty or unreadable and attaches the error to that column.
    /// The name is not trimmed, so a name of only spaces passes.
    /// </summary>
    private void ValidateNameOnRowAndSetError(object sender, ValidateRowEventArgs e)
    {
        string name = string.Empty;
        // The column is looked up before the try so that the error can still be attached when the
        // cell read fails.
        GridColumn nameColumn = nki.Columns[StringResolver.sen(-1292763996)];
        try
        {
            name = nki.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)).ToString();
        }
        catch (Exception)
        {
        }
        if (name.Equals(string.Empty))
        {
            e.Valid = false;
            nki.SetColumnError(nameColumn, Messages.uyu);
        }
    }
}
