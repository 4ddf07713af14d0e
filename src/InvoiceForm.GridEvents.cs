/*
 * Handles events from three DevExpress grid views (itemGridView, lineGridView and amountGridView)
 * and from the form's header editors, keeping row values consistent and calling RefreshSummary
 * after changes. In the item and line grids, an editor validator resolves a typed code through
 * lookupService.FindItem, stores the details in the shared itemData buffer and rewrites the cell
 * to the resolved code. The matching cell-change handler then reads itemData to fill the row,
 * prices it through rateCalculator.sey and recomputes amount from price and quantity.
 * HandleInitNewRow sets isNewRowPending, and row validation or selecting a real row clears it;
 * both grids share it, and it limits duplicate-code checks to rows being added. refreshPending
 * lets a deferred RefreshSummary run on the next selection change or when key preview is turned
 * back on.
 */
using Npgsql;
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

public sealed partial class InvoiceForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Validates the code typed into the item grid before it is committed, and leaves the looked-up
    /// item details in itemData for HandleItemCellChanged to read.
    /// </summary>
    private void ValidateItemEditor(object sender, BaseContainerValidateEditorEventArgs e)
    {
        string fieldName = string.Empty;
        string code = string.Empty;
        string resolvedCode = string.Empty;
        string name = string.Empty;
        string unitLabel = string.Empty;
        string unit = string.Empty;
        string group = string.Empty;
        string barcode = string.Empty;
        string note = string.Empty;
        decimal price = default(decimal);
        int result;

        try
        {
            // With no focused column the exception leaves fieldName empty, so the method returns
            // below.
            fieldName = itemGridView.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }

        // Only the code column is checked; edits in any other column pass through untouched.
        if (!fieldName.Equals(StringResolver.sen(-1292658218)))
            return;

        try
        {
            // A null editor value throws here and leaves code empty, so a blank cell is accepted
            // without a lookup.
            code = e.Value.ToString().Trim();
        }
        catch (Exception)
        {
        }
        if (code.Equals(string.Empty))
            return;

        // FindItem fills the ref variables; results 0 and 1 are both taken as a match, and any
        // other result refuses the edit.
        result = lookupService.FindItem(code, false, true, ref resolvedCode, ref name, ref unitLabel, ref unit, ref price, ref group, ref barcode);
        if (result == 0 || result == 1)
        {
            itemData.SetItemCode(resolvedCode);
            itemData.SetItemId(name);
            itemData.SetName(unitLabel);
            itemData.SetUnit(unit);
            itemData.SetItemType(group);
            itemData.SetPrice(price);
            itemData.SetCategory(barcode);
            // note is never assigned in this method, so SetTax always receives an empty string
            // here.
            itemData.SetTax(note);
            // The cell keeps the resolved code rather than the text typed, so later handlers and
            // the duplicate check see the same form of the code.
            e.Value = resolvedCode;
        }
        else
        {
            // The key sequence from sen(-1292794871) is sent twice before the edit is refused with
            // Messages.uys and the value is cleared.
            SendKeys.Send(StringResolver.sen(-1292794871));
            SendKeys.Send(StringResolver.sen(-1292794871));
            e.ErrorText = Messages.uys;
            e.Value = null;
            e.Valid = false;
        }

        try
        {
            // Re-reads the value after the lookup. After a refused lookup e.Value is null, so
            // ToString throws and code keeps the typed text.
            code = e.Value.ToString().Trim();
        }
        catch (Exception)
        {
        }
        if (code.Equals(string.Empty))
        {
            SendKeys.Send(StringResolver.sen(-1292794871));
            return;
        }

        // The duplicate check applies only while a new row is being added, so changing the code of
        // an existing row skips it.
        if (!isNewRowPending)
            return;

        // When FindRowIndex returns a value above zero for this code in itemTable, the edit is
        // refused with Messages.uyw.
        if (DataHelper.FindRowIndex(itemTable, StringResolver.sen(-1292658218), code) > 0)
        {
            e.ErrorText = Messages.uyw;
            e.Valid = false;
        }
    }

    /// <summary>
    /// Keeps a row's price, quantity and amount consistent after one of its cells is committed,
    /// then refreshes the totals through RefreshSummary.
    /// </summary>
    private void HandleItemCellChanged(object sender, CellValueChangedEventArgs e)
    {
        decimal price = default(decimal);
        decimal quantity = default(decimal);
        decimal amount = default(decimal);
        string itemCode = string.Empty;
        string unit = string.Empty;
        string unitLabel = string.Empty;
        string status = string.Empty;
        object newValue = e.Value;

        try
        {
            // A missing status cell leaves status empty. Below, an empty status marks the row with
            // sen(-1292793909).
            status = itemGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }

        if (e.Column.FieldName.Equals(StringResolver.sen(-1292658218)))
        {
            // These values come from itemData as ValidateItemEditor left them when it accepted the
            // code.
            itemCode = itemData.GetItemCode();
            unitLabel = itemData.GetName();
            unit = itemData.GetUnit();
            price = itemData.GetPrice();
            quantity = decimal.One;
            try
            {
                // If the quantity cell can't be converted (DBNull, for example), quantity keeps
                // its default of 1.
                quantity = System.Convert.ToDecimal(itemGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            }
            catch (Exception)
            {
            }
            // The price written to the row is the one sey returns for this code and unit in
            // AppSettings.BaseCurrency, with decimal.One as its last argument.
            price = rateCalculator.sey(itemCode, unit, AppSettings.BaseCurrency, decimal.One);

            if (status.Equals(string.Empty))
            {
                itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
            }
            itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), string.Empty);
            itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), unitLabel);
            itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unit);
            // This branch writes no amount itself. SetRowCellValue raises CellValueChanged, so
            // when this handler is wired to that event, the quantity and price writes come back
            // through the branches that compute the amount.
            itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
            itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
            // Reloads itemComboBox with the units that belong to the new code.
            comboLoader.FillUnits(itemComboBox, itemCode);
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)))
        {
            try
            {
                itemCode = itemGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658218)).ToString();
                unit = itemGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)).ToString();
                // Negative quantities count as positive. Entering -3 with sey returning 2.50
                // stores price 2.50 and amount 7.50.
                quantity = Math.Abs(System.Convert.ToDecimal(newValue));
                price = rateCalculator.sey(itemCode, unit, AppSettings.BaseCurrency, decimal.One);
                amount = price * quantity;
                itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
                // A row already marked with sen(-1292793909) keeps that mark. Any other row is
                // marked sen(-1292793913) after its quantity or price changes.
                if (!status.Equals(StringResolver.sen(-1292793909)))
                {
                    itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292764141)))
        {
            try
            {
                // Example: a price of -12.5 with quantity 4 gives an amount of 50. Any conversion
                // failure skips the whole branch, but the summary below is still refreshed.
                price = Math.Abs(System.Convert.ToDecimal(newValue));
                quantity = Math.Abs(System.Convert.ToDecimal(itemGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                amount = price * quantity;
                itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
                if (!status.Equals(StringResolver.sen(-1292793909)))
                {
                    itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }

        RefreshSummary();
    }

    /// <summary>
    /// Reprices a row when its unit cell is changed, using the unit just entered.
    /// </summary>
    private void RecalculateItemAmount(object sender, CellValueChangedEventArgs e)
    {
        string itemCode = string.Empty;
        string unit = string.Empty;
        string fieldName = string.Empty;
        decimal price = default(decimal);

        try
        {
            itemCode = System.Convert.ToString(itemGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658218)));
            // The converted quantity is discarded. If the conversion throws, the focused column is
            // never read and fieldName stays empty, so nothing happens.
            System.Convert.ToDecimal(itemGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            fieldName = itemGridView.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }

        if (itemCode.Equals(string.Empty))
            return;

        // This handler checks the focused column rather than e.Column, so it acts only when the
        // change arrives while the unit column has focus.
        if (fieldName.Equals(StringResolver.sen(-1292763996)))
        {
            unit = System.Convert.ToString(e.Value);
            price = rateCalculator.sey(itemCode, unit, AppSettings.BaseCurrency, decimal.One);
            itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
            RefreshSummary();
        }
    }

    /// <summary>
    /// Handles a selection change in the item grid: reloads the unit list for the selected row's
    /// code and runs a deferred summary refresh if one is waiting.
    /// </summary>
    private void OnItemSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        string itemCode = string.Empty;
        int rowHandle = -1;

        try
        {
            // With no selected row the indexer throws, rowHandle stays -1 and FillUnits gets an
            // empty code.
            rowHandle = itemGridView.GetSelectedRows()[0];
            itemCode = itemGridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292658218)).ToString();
        }
        catch (Exception)
        {
        }

        // Only a real data row (handle 0 or above) ends the new-row state. The grid's new-item row
        // has a negative handle, so it keeps the state.
        if (rowHandle >= 0)
            isNewRowPending = false;

        comboLoader.FillUnits(itemComboBox, itemCode);
        if (refreshPending)
        {
            RefreshSummary();
            refreshPending = false;
        }
    }

    /// <summary>
    /// Turns KeyPreview off, so key presses go straight to the focused control without first
    /// reaching the form's key handlers.
    /// </summary>
    private void DisableKeyPreview(object sender, EventArgs e)
    {
        base.KeyPreview = false;
    }

    private void EnableKeyPreview(object sender, EventArgs e)
    {
        // Turns KeyPreview back on, then runs any summary refresh that was deferred through
        // refreshPending.
        base.KeyPreview = true;
        if (refreshPending)
        {
            RefreshSummary();
            refreshPending = false;
        }
    }

    private void SetInvalidRowExceptionMode(object sender, InvalidRowExceptionEventArgs e)
    {
        // NoAction stops the grid from showing its own message when a row fails validation, so a
        // refused row stays as ValidateLineRequiredFields left it.
        e.ExceptionMode = ExceptionMode.NoAction;
    }

    private void OnRowObjectChanged(object sender, RowObjectEventArgs e)
    {
        RefreshSummary();
    }

    /// <summary>
    /// Refuses a line row that has an empty code or an empty unit.
    /// </summary>
    private void ValidateLineRequiredFields(object sender, ValidateRowEventArgs e)
    {
        string itemCode = string.Empty;
        string unit = string.Empty;

        try
        {
            itemCode = lineGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658218)).ToString();
            unit = lineGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)).ToString();
        }
        catch (Exception)
        {
            // If either cell is null, ToString throws and the row is accepted without further
            // checks.
            return;
        }

        if (itemCode.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            // When both cells are empty, the key sequence is sent twice, once for each check.
            SendKeys.Send(StringResolver.sen(-1292794871));
        }
        if (unit.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.sen(-1292794871));
        }
        // The pending flag is cleared only when the row passes, so a refused new row is still
        // checked as new when its code is typed.
        if (e.Valid)
            isNewRowPending = false;
    }

    private void DisablePopupMenu(object sender, PopupMenuShowingEventArgs e)
    {
        // Suppresses the grid's context menu for every menu type the event reports.
        e.Allow = false;
    }

    private void HandleInitNewRow(object sender, InitNewRowEventArgs e)
    {
        // A negative handle is the row being added, so duplicate checks are turned on;
        // initializing any other row turns them off.
        if (e.RowHandle < 0)
        {
            if (!isNewRowPending)
                isNewRowPending = true;
        }
        else
        {
            isNewRowPending = false;
        }
    }

    /// <summary>
    /// Same validation as ValidateItemEditor, applied to lineGridView and checked against
    /// lineTable. It writes the same itemData buffer and reads the same isNewRowPending flag as the
    /// item grid.
    /// </summary>
    private void ValidateLineEditor(object sender, BaseContainerValidateEditorEventArgs e)
    {
        string fieldName = string.Empty;
        string code = string.Empty;
        string resolvedCode = string.Empty;
        string name = string.Empty;
        string unitLabel = string.Empty;
        string unit = string.Empty;
        string group = string.Empty;
        string barcode = string.Empty;
        string note = string.Empty;
        decimal price = default(decimal);
        int result;

        try
        {
            fieldName = lineGridView.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }

        if (!fieldName.Equals(StringResolver.sen(-1292658218)))
            return;

        try
        {
            code = e.Value.ToString().Trim();
        }
        catch (Exception)
        {
        }
        if (code.Equals(string.Empty))
            return;

        // As in the item grid, results 0 and 1 are accepted; the details go to itemData for
        // HandleLineCellChanged to read.
        result = lookupService.FindItem(code, false, true, ref resolvedCode, ref name, ref unitLabel, ref unit, ref price, ref group, ref barcode);
        if (result == 0 || result == 1)
        {
            itemData.SetItemCode(resolvedCode);
            itemData.SetItemId(name);
            itemData.SetName(unitLabel);
            itemData.SetUnit(unit);
            itemData.SetItemType(group);
            itemData.SetPrice(price);
            itemData.SetCategory(barcode);
            itemData.SetTax(note);
            e.Value = resolvedCode;
        }
        else
        {
            SendKeys.Send(StringResolver.sen(-1292794871));
            SendKeys.Send(StringResolver.sen(-1292794871));
            e.ErrorText = Messages.uys;
            e.Value = null;
            e.Valid = false;
        }

        try
        {
            // After a refused lookup e.Value is null and code keeps the typed text, so the checks
            // below still run on it.
            code = e.Value.ToString().Trim();
        }
        catch (Exception)
        {
        }
        if (code.Equals(string.Empty))
        {
            SendKeys.Send(StringResolver.sen(-1292794871));
            return;
        }

        if (!isNewRowPending)
            return;

        // A value above zero from FindRowIndex for this code in lineTable refuses the edit with
        // Messages.uyw.
        if (DataHelper.FindRowIndex(lineTable, StringResolver.sen(-1292658218), code) > 0)
        {
            e.ErrorText = Messages.uyw;
            e.Valid = false;
        }
    }

    /// <summary>
    /// Line-grid version of HandleItemCellChanged: fills a row from itemData when its code changes
    /// and recomputes amount when quantity or price changes, then refreshes the totals.
    /// </summary>
    private void HandleLineCellChanged(object sender, CellValueChangedEventArgs e)
    {
        decimal price = default(decimal);
        decimal quantity = default(decimal);
        decimal amount = default(decimal);
        string itemCode = string.Empty;
        string unit = string.Empty;
        string unitLabel = string.Empty;
        string status = string.Empty;
        object newValue = e.Value;

        try
        {
            status = lineGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }

        if (e.Column.FieldName.Equals(StringResolver.sen(-1292658218)))
        {
            itemCode = System.Convert.ToString(e.Value);
            // The code, unit label, unit and price are taken from itemData as ValidateLineEditor
            // left them.
            itemCode = itemData.GetItemCode();
            unitLabel = itemData.GetName();
            unit = itemData.GetUnit();
            price = itemData.GetPrice();
            quantity = decimal.One;
            try
            {
                quantity = System.Convert.ToDecimal(lineGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            }
            catch (Exception)
            {
            }
            // The price comes from rateCalculator.sey for the code and unit in
            // AppSettings.BaseCurrency.
            price = rateCalculator.sey(itemCode, unit, AppSettings.BaseCurrency, decimal.One);

            if (status.Equals(string.Empty))
            {
                lineGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
            }
            lineGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), string.Empty);
            lineGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), unitLabel);
            lineGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unit);
            lineGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
            lineGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
            comboLoader.FillUnits(lineComboBox, itemCode);
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)))
        {
            try
            {
                itemCode = lineGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658218)).ToString();
                unit = lineGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)).ToString();
                // Example: a quantity of -2 with sey returning 10 stores price 10 and amount 20.
                // Any failure skips the branch silently.
                quantity = Math.Abs(System.Convert.ToDecimal(newValue));
                price = rateCalculator.sey(itemCode, unit, AppSettings.BaseCurrency, decimal.One);
                amount = price * quantity;
                lineGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                lineGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
                if (!status.Equals(StringResolver.sen(-1292793909)))
                {
                    lineGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292764141)))
        {
            try
            {
                // The absolute price is multiplied by the absolute quantity, so the amount is
                // never negative.
                price = Math.Abs(System.Convert.ToDecimal(newValue));
                quantity = Math.Abs(System.Convert.ToDecimal(lineGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                amount = price * quantity;
                lineGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
                if (!status.Equals(StringResolver.sen(-1292793909)))
                {
                    lineGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }

        RefreshSummary();
    }

    /// <summary>
    /// Line-grid version of RecalculateItemAmount: when the unit column has focus, the row is
    /// repriced through sey for the new unit.
    /// </summary>
    private void HandleLineAmountChanged(object sender, CellValueChangedEventArgs e)
    {
        string itemCode = string.Empty;
        string unit = string.Empty;
        string fieldName = string.Empty;
        decimal price = default(decimal);

        try
        {
            itemCode = System.Convert.ToString(lineGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658218)));
            // If this conversion throws, fieldName stays empty and the row is left unchanged.
            System.Convert.ToDecimal(lineGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            fieldName = lineGridView.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }

        if (itemCode.Equals(string.Empty))
            return;

        if (fieldName.Equals(StringResolver.sen(-1292763996)))
        {
            unit = System.Convert.ToString(e.Value);
            price = rateCalculator.sey(itemCode, unit, AppSettings.BaseCurrency, decimal.One);
            lineGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
            RefreshSummary();
        }
    }

    private void OnLineSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        string itemCode = string.Empty;
        int rowHandle = -1;

        try
        {
            // With nothing selected, rowHandle stays -1 and lineComboBox is loaded for an empty
            // code.
            rowHandle = lineGridView.GetSelectedRows()[0];
            itemCode = lineGridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292658218)).ToString();
        }
        catch (Exception)
        {
        }

        // The new-item row has a negative handle, so selecting it does not end the new-row state.
        if (rowHandle >= 0)
            isNewRowPending = false;

        comboLoader.FillUnits(lineComboBox, itemCode);
        if (refreshPending)
        {
            RefreshSummary();
            refreshPending = false;
        }
    }

    private void OnFirstAmountEditChanged(object sender, EventArgs e)
    {
        // A null value converts to 0. Text that isn't a number throws here and is not caught.
        decimal amount = System.Convert.ToDecimal(amountEdit.EditValue);
        amount = Math.Abs(amount);
        // Writes the absolute value back, so -25 becomes 25 before the totals are refreshed.
        amountEdit.EditValue = amount;
        
        RefreshSummary();
    }

    private void OnFirstLookUpChanged(object sender, EventArgs e)
    {
        // A look-up without a value is passed on as an empty string.
        firstValueLabel.Text = this.textFormatter.aqeg(System.Convert.ToString(firstLookUp.EditValue));
        RefreshSummary();
    }

    private void OnSecondLookUpChanged(object sender, EventArgs e)
    {
        // Shows the aqeg text for the chosen value in secondValueLabel, then refreshes the totals.
        secondValueLabel.Text = this.textFormatter.aqeg(System.Convert.ToString(secondLookUp.EditValue));
        RefreshSummary();
    }

    private void OnThirdLookUpChanged(object sender, EventArgs e)
    {
        // Shows the aqeg text for the chosen value in thirdValueLabel, then refreshes the totals.
        thirdValueLabel.Text = this.textFormatter.aqeg(System.Convert.ToString(thirdLookUp.EditValue));
        RefreshSummary();
    }

    private void OnSummaryRefresh(object sender, EventArgs e)
    {
        
        RefreshSummary();
    }

    private void OnSecondAmountEditChanged(object sender, EventArgs e)
    {
        // Same normalization as the first amount editor: a null value gives 0 and a negative value
        // is stored as positive.
        decimal amount = System.Convert.ToDecimal(secondAmountEdit.EditValue);
        amount = Math.Abs(amount);
        secondAmountEdit.EditValue = amount;
        RefreshSummary();
    }

    private void OnFirstAmountEditValidated(object sender, EventArgs e)
    {
        // Runs after the editor is validated, so a negative amount is turned positive once the
        // user leaves the field.
        decimal amount = System.Convert.ToDecimal(firstAmountEdit.EditValue);
        amount = Math.Abs(amount);
        firstAmountEdit.EditValue = amount;
        RefreshSummary();
    }

    private void OnHeaderValueChanged(object sender, EventArgs e)
    {
        RefreshSummary();
    }

    /// <summary>
    /// Flips a negative quantity or price cell in amountGridView to positive in the row before it
    /// is edited; null and DBNull cells are skipped.
    /// </summary>
    private void NormalizeNegativeAmountCells(object sender, CustomRowCellEditEventArgs e)
    {
        string fieldName = e.Column.FieldName;
        int rowHandle = e.RowHandle;
        object cellValue = e.CellValue;

        if (cellValue == null)
            return;
        if (cellValue == DBNull.Value)
            return;

        if (fieldName.Equals(StringResolver.sen(-1292803198)) || fieldName.Equals(StringResolver.sen(-1292764141)))
        {
            // A value that can't be converted throws here and is not caught.
            decimal value = System.Convert.ToDecimal(cellValue);
            if (value < decimal.Zero)
            {
                value = Math.Abs(value);
                // Example: a cell holding -2 is set to 2. Zero and positive values are left as
                // they are.
                amountGridView.SetRowCellValue(rowHandle, fieldName, value);
            }
        }
    }

    /// <summary>
    /// Same normalization as NormalizeNegativeAmountCells, applied to the quantity and price cells
    /// of itemGridView.
    /// </summary>
    private void NormalizeNegativeItemCells(object sender, CustomRowCellEditEventArgs e)
    {
        string fieldName = e.Column.FieldName;
        int rowHandle = e.RowHandle;
        object cellValue = e.CellValue;

        if (cellValue == null)
            return;
        if (cellValue == DBNull.Value)
            return;

        if (fieldName.Equals(StringResolver.sen(-1292803198)) || fieldName.Equals(StringResolver.sen(-1292764141)))
        {
            decimal value = System.Convert.ToDecimal(cellValue);
            if (value < decimal.Zero)
            {
                value = Math.Abs(value);
                itemGridView.SetRowCellValue(rowHandle, fieldName, value);
            }
        }
    }

    /// <summary>
    /// Same normalization, applied to the quantity and price cells of lineGridView.
    /// </summary>
    private void NormalizeNegativeLineCells(object sender, CustomRowCellEditEventArgs e)
    {
        string fieldName = e.Column.FieldName;
        int rowHandle = e.RowHandle;
        object cellValue = e.CellValue;

        if (cellValue == null)
            return;
        if (cellValue == DBNull.Value)
            return;

        if (fieldName.Equals(StringResolver.sen(-1292803198)) || fieldName.Equals(StringResolver.sen(-1292764141)))
        {
            decimal value = System.Convert.ToDecimal(cellValue);
            if (value < decimal.Zero)
            {
                value = Math.Abs(value);
                lineGridView.SetRowCellValue(rowHandle, fieldName, value);
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes the components container only on an explicit dispose, then lets the base form
        // release its own resources.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
