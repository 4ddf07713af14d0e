/*
 * Validates and recalculates rows of the costing grid as they are edited, and keeps three edit
 * boxes non-negative before totals are recomputed. OnInitNewRow raises isNewRow for the grid's new
 * row; the editor and row validation read this flag, and OnValidateRow clears it once the row
 * passes. A typed code is checked by loading the item into resultRecord and selectionDetails. A
 * later change to the one column OnCellValueChanged watches then reprices the row, splits the
 * amount over four cells, and settles its entry, tax and unit price. Row validation finally
 * normalises quantity and amounts, and hasPendingEdits and hasUnsavedChanges record that edits
 * happened.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

public sealed partial class CostingForm : XtraForm
{
    // Methods
    private void OnValidateRow(object sender, ValidateRowEventArgs e)
    {
        decimal qty = 0m;
        decimal amt = 0m;
        decimal txamt = 0m;
        decimal price = 0m;
        string idrange2 = string.Empty;
        string taxtype = string.Empty;
        string series = string.Empty;
        string id = string.Empty;
        string catcode = string.Empty;
        string item = string.Empty;
        string memo = string.Empty;
        try
        {
            // Every read shares the empty catch below, so the first read that throws ends the
            // block and each later local keeps its default of zero or empty string.
            // Convert.ToString turns a null cell into an empty string, and the catcode check below
            // relies on that.
            qty = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292803198)));
            amt = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292764141)));
            txamt = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292874886)));
            idrange2 = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292658103)));
            catcode = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292764032)));
            item = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292763996)));
            memo = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292813052)));
            taxtype = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292789343)));
            series = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292658165)));
            // Unlike the Convert.ToString reads, ToString throws on a null cell. That skips the
            // price read after it and leaves price at zero.
            id = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292658063)).ToString();
            price = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292202894)));
        }
        catch (Exception)
        {
        }
        // A row with no code is refused, but the method carries on, so the cells are still
        // normalised and the summary refreshed. Because e.Valid stays false, isNewRow is not
        // cleared at the end. SetColumnError puts the message on the code column.
        if (catcode.Equals(string.Empty))
        {
            GridColumn gc = this.gridView.Columns[StringResolver.GetString(-1292764032)];
            e.Valid = false;
            this.gridView.SetColumnError(gc, Messages.InvalidItem);
            SendKeys.Send(StringResolver.GetString(-1292794871));
        }
        if (this.isLocked)
        {
            // While locked, series is replaced by a fixed value before the series test below, so
            // the row's own series cell does not decide that test.
            series = StringResolver.GetString(-1292030452);
            if (this.isNewRow)
            {
                this.hasPendingEdits = true;
                // The four pricing-mode branches differ only in the mode value handed to
                // Calculate, which is the same value that matched PricingMode. If PricingMode
                // matches none of them, amt keeps the value read from the grid.
                if (AppSettings.PricingMode.Equals(StringResolver.GetString(-1292764961)))
                {
                    amt = this.PricingCalculator.Calculate(catcode, this.itemLookup.EditValue.ToString(), item, qty, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue), StringResolver.GetString(-1292764961));
                }
                else if (AppSettings.PricingMode.Equals(StringResolver.GetString(-1292826700)))
                {
                    amt = this.PricingCalculator.Calculate(catcode, this.itemLookup.EditValue.ToString(), item, qty, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue), StringResolver.GetString(-1292826700));
                }
                else if (AppSettings.PricingMode.Equals(StringResolver.GetString(-1292826852)))
                {
                    amt = this.PricingCalculator.Calculate(catcode, this.itemLookup.EditValue.ToString(), item, qty, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue), StringResolver.GetString(-1292826852));
                }
                else if (AppSettings.PricingMode.Equals(StringResolver.GetString(-1292826836)))
                {
                    amt = this.PricingCalculator.Calculate(catcode, this.itemLookup.EditValue.ToString(), item, qty, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue), StringResolver.GetString(-1292826836));
                }
            }
        }
        // This runs only for a new row whose series matches. The lookup is keyed by catcode and
        // seeded with the row's id, and a Load result of zero counts as success. On success amt is
        // repriced, passing the reference only when it is not empty, and the reference is written
        // back into the same id cell it was read from. Any other Load result leaves amt and the id
        // cell as they were.
        if (series.Equals(StringResolver.GetString(-1292035264)) && this.isNewRow)
        {
            this.hasPendingEdits = true;
            CodeLookup2 lookup = new CodeLookup2(catcode);
            lookup.SetReference(id);
            if (lookup.Load() == 0)
            {
                if (lookup.GetReference().Equals(string.Empty))
                {
                    amt = this.PricingCalculator.Calculate(catcode, this.itemLookup.EditValue.ToString(), item, qty, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue));
                }
                else
                {
                    amt = this.PricingCalculator.Calculate(catcode, this.itemLookup.EditValue.ToString(), item, qty, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue), lookup.GetReference());
                }
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292658063), lookup.GetReference());
            }
        }
        // Floor before the Abs below moves negative values by a whole unit: 2.7 floors to 2, but
        // -2.3 floors to -3 and is then stored as 3.
        if (idrange2.Equals(StringResolver.GetString(-1292826780)))
        {
            qty = System.Math.Floor(qty);
            if (this.isNewRow)
            {
                // price comes from the unit-price cell that OnCellValueChanged fills by pricing a
                // quantity of one, so with price 4.50 and qty 3 the dialog receives 13.50. The
                // dialog is modal, so validation waits until it closes.
                decimal amt2 = price * qty;
                DetailForm2 detailForm = new DetailForm2(catcode, memo, null, this.documentNumber, amt2, this.companyCode2, taxtype, this.itemTable, this.groupTable);
                detailForm.SetSearchText(this.categoryCombo.Text);
                detailForm.ShowDialog();
            }
        }
        // Math.Round uses its default to-even rule, so with two decimal places -12.345 becomes
        // -12.34, and Abs then makes it 12.34. Quantity, amount and tax amount are always stored
        // non-negative, whatever the pricing or typed values were.
        amt = System.Math.Round(amt, AppSettings.DecimalPlaces);
        qty = System.Math.Abs(qty);
        amt = System.Math.Abs(amt);
        txamt = System.Math.Abs(txamt);
        // The normalised values are written back even when the row was refused above.
        this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292803198), qty);
        this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292764141), amt);
        this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292874886), txamt);
        // The summary is refreshed after the row cells are written, so it includes the values
        // normalised above. Clearing isNewRow last keeps the new-row branches above active for
        // this pass; a row refused above stays new for the code typed next.
        this.UpdateSummary(true);
        if (e.Valid)
        {
            this.isNewRow = false;
        }
    }
    /// <summary>
    /// Runs before an editor value is accepted and branches on the focused column's field name.
    /// Each branch either returns early or falls through to the amount handling at the end.
    /// </summary>
    private void OnValidateEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
        int index = -1;
        string focusfield = string.Empty;
        int validitem;
        string itemCode = string.Empty;
        string itemName = string.Empty;
        string itemType = string.Empty;
        string description = string.Empty;
        decimal unitPrice = 0m;
        string category = string.Empty;
        string brand = string.Empty;
        string model = string.Empty;
        string groupCode = string.Empty;
        string location = string.Empty;
        string taxCode = string.Empty;
        string remarks = string.Empty;
        decimal taxRate = 0m;
        decimal qty = 0m;
        decimal amt = 0m;
        decimal txamt = 0m;
        decimal cost = 0m;
        decimal amount = 0m;
        decimal taxamount = 0m;
        try
        {
            // focusfield is read first, so the branch choice still works when no row is selected.
            // In that case indexing the selection throws, index stays -1, and every value after it
            // keeps its default.
            focusfield = this.gridView.FocusedColumn.FieldName;
            index = this.gridView.GetSelectedRows()[0];
            this.gridView.GetRowCellValue(index, StringResolver.GetString(-1292789343)).ToString();
            this.gridView.GetRowCellValue(index, StringResolver.GetString(-1292764032)).ToString();
            this.gridView.GetRowCellValue(index, StringResolver.GetString(-1292813052)).ToString();
            qty = Convert.ToDecimal(this.gridView.GetRowCellValue(index, StringResolver.GetString(-1292025861)));
            // The five amount cells are read only in Edit or New mode. That is the same condition
            // under which they are copied into form fields at the end.
            if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.New)
            {
                amt = Convert.ToDecimal(this.gridView.GetRowCellValue(index, StringResolver.GetString(-1292764141)));
                txamt = Convert.ToDecimal(this.gridView.GetRowCellValue(index, StringResolver.GetString(-1292874886)));
                cost = Convert.ToDecimal(this.gridView.GetRowCellValue(index, StringResolver.GetString(-1292875628)));
                amount = Convert.ToDecimal(this.gridView.GetRowCellValue(index, StringResolver.GetString(-1292875691)));
                taxamount = Convert.ToDecimal(this.gridView.GetRowCellValue(index, StringResolver.GetString(-1292875758)));
            }
        }
        catch (Exception)
        {
        }
        if (focusfield.Equals(StringResolver.GetString(-1292764032)))
        {
            string catcode = string.Empty;
            try
            {
                // A null editor value becomes an empty code. An empty code returns at once without
                // marking the value invalid, so clearing the cell is accepted without a lookup.
                catcode = ((e.Value != null) ? e.Value.ToString().Trim() : string.Empty);
            }
            catch (Exception)
            {
            }
            if (catcode.ToString().Equals(string.Empty))
            {
                return;
            }
            // The code of an existing row cannot be changed; only a row that OnInitNewRow flagged
            // as new may take a new code.
            if (!this.isNewRow)
            {
                e.ErrorText = Messages.CannotChangeItem;
                e.Valid = false;
                this.selectionDetails.GetCode();
                return;
            }
            validitem = -1;
            // When the parser recognises the typed text, the code it extracts is loaded with the
            // last argument true; otherwise the raw text is loaded with false. LoadItem fills the
            // ref locals, and a result of 0 or 1 counts as a found item while any other result
            // counts as not found.
            this.codeParser.Parse(catcode);
            if (this.codeParser.HasMatch())
            {
                string catcode2 = this.codeParser.GetCode();
                validitem = this.DataLoader.LoadItem(catcode2, string.Empty, this.imageEdit, this.statusLabel, ref itemCode, ref itemName, ref itemType, ref description, ref unitPrice, ref category, ref brand, ref model, ref groupCode, ref location, ref taxCode, ref remarks, ref taxRate, true);
            }
            else
            {
                validitem = this.DataLoader.LoadItem(catcode, string.Empty, this.imageEdit, this.statusLabel, ref itemCode, ref itemName, ref itemType, ref description, ref unitPrice, ref category, ref brand, ref model, ref groupCode, ref location, ref taxCode, ref remarks, ref taxRate, false);
            }
            if (validitem == 0 || validitem == 1)
            {
                // The loaded item goes into resultRecord, and its key, description and location go
                // into selectionDetails. The quantity checks here and in the quantity branch read
                // them back from selectionDetails.
                this.resultRecord.SetCode(itemCode);
                this.resultRecord.SetName(itemName);
                this.resultRecord.SetType(itemType);
                this.resultRecord.SetDescription(description);
                this.resultRecord.SetCategory(category);
                this.resultRecord.SetPrice(unitPrice);
                this.resultRecord.SetLocation(location);
                this.resultRecord.SetBrand(brand);
                this.resultRecord.SetModel(model);
                this.resultRecord.SetGroup(groupCode);
                if (this.actionCombo.Text.Equals(StringResolver.GetString(-1292612818)))
                {
                    this.resultRecord.SetTax(taxRate);
                }
                else if (this.actionCombo.Text.Equals(StringResolver.GetString(-1292730028)))
                {
                    this.resultRecord.SetTax(decimal.Zero);
                }
                else
                {
                    this.resultRecord.SetTax(decimal.Zero);
                }
                this.selectionDetails.SetCode(itemCode);
                this.selectionDetails.SetDescription(description);
                this.selectionDetails.SetLocation(location);
                this.resultRecord.SetTax(taxCode);
                this.resultRecord.SetRemarks(remarks);
                // A new item is checked with a quantity of one against the row's current qty. If
                // the check fails, the edit is refused and the method returns before
                // hasUnsavedChanges is set.
                if (!this.PricingCalculator.CheckQuantity(this.selectionDetails.GetKey(), decimal.One, this.selectionDetails.GetDescription(), this.categoryCombo.Text, this.selectionDetails.GetLocation(), this.editMode, qty))
                {
                    SendKeys.Send(StringResolver.GetString(-1292794871));
                    e.Valid = false;
                    return;
                }
                if (validitem == 0)
                {
                    // The cell receives the code returned by LoadItem rather than the text that
                    // was typed.
                    e.Value = itemCode;
                }
                else
                {
                    e.Value = itemCode;
                }
            }
            else
            {
                SendKeys.Send(StringResolver.GetString(-1292794871));
                SendKeys.Send(StringResolver.GetString(-1292794871));
                // A failed lookup clears the editor value and refuses it with the invalid-item
                // message.
                e.ErrorText = Messages.InvalidItem;
                e.Value = null;
                e.Valid = false;
            }
            // Both an accepted lookup and a refused one mark the form as changed.
            this.hasUnsavedChanges = true;
            return;
        }
        if (focusfield.Equals(StringResolver.GetString(-1292803198)))
        {
            // A null value skips the check but still marks the form as changed.
            if (e.Value != null)
            {
                string idrange2 = string.Empty;
                try
                {
                    idrange2 = this.gridView.GetRowCellValue(index, StringResolver.GetString(-1292763996)).ToString();
                }
                catch (Exception)
                {
                }
                // When the row's cell in the column OnValidateRow reads as item is empty, the
                // description of the last item chosen into selectionDetails is used instead.
                if (idrange2.Equals(string.Empty))
                {
                    idrange2 = this.selectionDetails.GetDescription();
                }
                // The new quantity from the editor is checked together with the row's stored qty.
                // A failure refuses the value, but unlike the code branch it still sets
                // hasUnsavedChanges.
                if (!this.PricingCalculator.CheckQuantity(this.selectionDetails.GetKey(), Convert.ToDecimal(e.Value), idrange2, this.categoryCombo.Text, this.selectionDetails.GetLocation(), this.editMode, qty))
                {
                    SendKeys.Send(StringResolver.GetString(-1292794871));
                    e.Valid = false;
                }
            }
            this.hasUnsavedChanges = true;
            return;
        }
        // Edits to this column only set both flags here. The repricing for this column happens in
        // OnCellValueChanged once the value is posted.
        if (focusfield.Equals(StringResolver.GetString(-1292763996)))
        {
            this.hasUnsavedChanges = true;
            this.hasPendingEdits = true;
            return;
        }
        else if (!focusfield.Equals(StringResolver.GetString(-1292764141)) && !focusfield.Equals(StringResolver.GetString(-1292874886)) && !focusfield.Equals(StringResolver.GetString(-1292875628)) && !focusfield.Equals(StringResolver.GetString(-1292875691)) && !focusfield.Equals(StringResolver.GetString(-1292875758)))
        {
            return;
        }
        // For the five amount columns, the values read at the top from the selected row's cells
        // are kept in form fields, but only in Edit or New mode.
        this.hasPendingEdits = true;
        if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.New)
        {
            this.amountPaid = amt;
            this.savedUnitPrice = txamt;
            this.discount = cost;
            this.balance = amount;
            this.grandTotal2 = taxamount;
            this.lastAnalysisKey = description;
        }
    }
    /// <summary>
    /// Cancelling the event stops the focused cell from being edited. The check covers the quantity
    /// column, the column OnValidateRow reads as item, and the five amount columns; every other
    /// column stays editable.
    /// </summary>
    private void OnCheckCancelEdit(object sender, CancelEventArgs e)
    {
        GridView gridView = (GridView)sender;
        string fieldName = gridView.FocusedColumn.FieldName;
        if (fieldName.Equals(StringResolver.GetString(-1292803198)) || fieldName.Equals(StringResolver.GetString(-1292763996)) || fieldName.Equals(StringResolver.GetString(-1292764141)) || fieldName.Equals(StringResolver.GetString(-1292874886)) || fieldName.Equals(StringResolver.GetString(-1292875628)) || fieldName.Equals(StringResolver.GetString(-1292875691)) || fieldName.Equals(StringResolver.GetString(-1292875758)))
        {
            string taxcode = string.Empty;
            try
            {
                taxcode = this.GetRowCode(gridView, gridView.FocusedRowHandle);
            }
            catch (Exception)
            {
            }
            // The first of these two values is also the one that makes OnValidateRow floor the
            // quantity, so such rows keep their computed figures.
            if (taxcode.Equals(StringResolver.GetString(-1292826780)) || taxcode.Equals(StringResolver.GetString(-1292826692)))
            {
                e.Cancel = true;
            }
        }
    }
    /// <summary>
    /// Convert.ToString gives an empty string for a null cell, so a row without this value yields
    /// empty text rather than null.
    /// </summary>
    private string GetRowCode(GridView gridView, int index)
    {
        GridColumn column = gridView.Columns[StringResolver.GetString(-1292022872)];
        return Convert.ToString(gridView.GetRowCellValue(index, column));
    }
    private void OnInitNewRow(object sender, InitNewRowEventArgs e)
    {
        string fieldName = this.gridView.FocusedColumn.FieldName;
        // A negative handle is the grid's new-item row. The flag is set, and the summary possibly
        // refreshed, only on the first entry into the new-row state, so repeated calls before
        // validation do nothing more. OnValidateRow clears the flag once the row passes.
        if (e.RowHandle < 0)
        {
            if (!this.isNewRow)
            {
                if (fieldName.Equals(StringResolver.GetString(-1292764032)))
                {
                    // The summary is refreshed only when the code column has focus, with false
                    // passed where OnValidateRow passes true.
                    this.UpdateSummary(false);
                }
                this.isNewRow = true;
            }
        }
        else
        {
            this.isNewRow = false;
        }
    }
    /// <summary>
    /// Adds up one column over every row of detailTable whose code text equals code, and returns
    /// zero when nothing matches. For example, rows coded A with 5 and 2.5 and a row coded B with 1
    /// give 7.5 for A.
    /// </summary>
    private decimal SumByCode(string code)
    {
        decimal num = 0m;
        foreach (DataRow dataRow in this.detailTable.Rows)
        {
            if (DataHelper.ToText(dataRow[StringResolver.GetString(-1292233167)]).Equals(code))
            {
                num += DataHelper.ToDecimal(dataRow[StringResolver.GetString(-1292790349)]);
            }
        }
        return num;
    }
    /// <summary>
    /// Recomputes a row after a value is posted. The changed column is taken from the focused
    /// column, not from e.Column, and only one column triggers any work.
    /// </summary>
    private void OnCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        string rowCellValue = string.Empty;
        string catcode = string.Empty;
        string text5 = string.Empty;
        string item = string.Empty;
        string taxcode = string.Empty;
        string memo = string.Empty;
        string fieldName = string.Empty;
        string rowPostingMethod = string.Empty;
        string a = string.Empty;
        string taxcode2 = string.Empty;
        string text3 = string.Empty;
        string text6;
        decimal amt = 0m;
        decimal num = 0m;
        decimal cost = 0m;
        decimal rowTaxRate = 0m;
        decimal currentTaxRate = 0m;
        decimal num9 = 0m;
        decimal num10 = 0m;
        decimal num11 = 0m;
        decimal num12 = 0m;
        bool taxIncluded = false;
        bool flag = false;
        bool flag2 = false;
        DataTable dataTable = new DataTable();
        try
        {
            // A throw on any read leaves the remaining locals at their defaults. The five amounts
            // and currentDescription are cached in form fields before the change is applied. flag
            // holds whether the row's existing entry is tax-included, and it picks both the
            // message and the remover below.
            rowCellValue = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292813052)));
            catcode = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292764032)));
            num = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292803198)));
            memo = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292658063)));
            currentTaxRate = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292022856)));
            this.lastQuantity = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292764141)));
            this.lastBaseCost = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292874886)));
            this.lastLaborCost = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292875628)));
            this.lastOverhead = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292875691)));
            this.lastProfit = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292875758)));
            this.currentDescription = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292763996)));
            item = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292022968)));
            taxcode = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292022952)));
            flag = Convert.ToBoolean(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292742063)));
            // codeEdit3's value is trimmed and upper-cased before GetCostBreakdown receives it as
            // the posting method.
            rowPostingMethod = this.codeEdit3.EditValue.ToString().Trim().ToUpper();
            fieldName = this.gridView.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }
        // A row without a code has nothing to price, so the change is ignored.
        if (catcode.Equals(string.Empty))
        {
            return;
        }
        if (fieldName.Equals(StringResolver.GetString(-1292763996)))
        {
            // text5 is the newly posted value. In this method item reads a different cell, one of
            // the four entry cells written below, and together with taxcode it keys the row's
            // existing entry.
            text5 = Convert.ToString(e.Value);
            // Repricing follows the same rules as OnValidateRow. While locked, the matching
            // pricing mode is passed on; otherwise memo, read from the id cell that OnValidateRow
            // fills from its lookup, is passed as the reference when it is not empty.
            if (this.isLocked)
            {
                if (AppSettings.PricingMode.Equals(StringResolver.GetString(-1292764961)))
                {
                    amt = this.PricingCalculator.Calculate(catcode, this.itemLookup.EditValue.ToString(), text5, num, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue), StringResolver.GetString(-1292764961));
                }
                else if (AppSettings.PricingMode.Equals(StringResolver.GetString(-1292826700)))
                {
                    amt = this.PricingCalculator.Calculate(catcode, this.itemLookup.EditValue.ToString(), text5, num, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue), StringResolver.GetString(-1292826700));
                }
                else if (AppSettings.PricingMode.Equals(StringResolver.GetString(-1292826852)))
                {
                    amt = this.PricingCalculator.Calculate(catcode, this.itemLookup.EditValue.ToString(), text5, num, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue), StringResolver.GetString(-1292826852));
                }
                else if (AppSettings.PricingMode.Equals(StringResolver.GetString(-1292826836)))
                {
                    amt = this.PricingCalculator.Calculate(catcode, this.itemLookup.EditValue.ToString(), text5, num, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue), StringResolver.GetString(-1292826836));
                }
            }
            else if (memo.Equals(string.Empty))
            {
                amt = this.PricingCalculator.Calculate(catcode, this.itemLookup.EditValue.ToString(), text5, num, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue));
            }
            else
            {
                amt = this.PricingCalculator.Calculate(catcode, this.itemLookup.EditValue.ToString(), text5, num, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue), memo);
            }
            // The amount is rounded before it is written and before it is broken down, so the
            // breakdown starts from the stored figure.
            amt = System.Math.Round(amt, AppSettings.DecimalPlaces);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292764141), amt);
            // GetCostBreakdown splits the rounded amount into four values, which go into the four
            // amount cells. GetTransactionOptions fills the entry fields a, cost, taxcode2,
            // taxIncluded and rowTaxRate, plus text3 and dataTable, which decide whether a picker
            // is offered.
            this.comboFiller.GetCostBreakdown(catcode, this.companyCode, text5, this.GetPricingContext(), amt, ref num9, ref num10, ref num11, ref num12, rowPostingMethod);
            this.comboFiller.GetTransactionOptions(catcode, text5, this.GetPricingContext(), num, ref cost, ref a, ref taxcode2, ref taxIncluded, ref rowTaxRate, ref text3, ref dataTable);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292874886), num9);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292875628), num10);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292875691), num11);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292875758), num12);
            // The picker is shown only when text3 matches and dataTable has rows. A ShowPicker
            // result of 1 counts as a choice; any other result keeps the values from
            // GetTransactionOptions.
            if (text3 == StringResolver.GetString(-1292827428) && dataTable != null && dataTable.Rows.Count > 0)
            {
                RowPickerForm picker = new RowPickerForm(dataTable);
                if (picker.ShowPicker() == 1)
                {
                    // When the row already has a different, non-empty entry code, replacing it
                    // needs confirmation. The message prefix depends on whether that old entry is
                    // tax-included.
                    if (item != picker.GetCode() && item != string.Empty)
                    {
                        text6 = string.Empty;
                        if (flag)
                        {
                            text6 = StringResolver.GetString(-1292012995) + item + StringResolver.GetString(-1292012548);
                        }
                        else
                        {
                            text6 = StringResolver.GetString(-1292012646) + item + StringResolver.GetString(-1292012548);
                        }
                        if (MessageBox.Show(text6, AppInfo.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                        {
                            // On OK the picked entry is used, and flag2 records that the old entry
                            // must be removed once the new one is stored.
                            a = picker.GetCode();
                            cost = picker.GetFirstAmount();
                            taxcode2 = picker.GetName();
                            taxIncluded = picker.GetFlag();
                            rowTaxRate = picker.GetSecondAmount();
                            flag2 = true;
                        }
                        else
                        {
                            // On Cancel the old entry is restored by finding the option row whose
                            // code, name and inclusion flag equal the row's current ones. The
                            // first match wins; if none matches, the values from
                            // GetTransactionOptions remain.
                            foreach (DataRow dataRow in dataTable.Rows)
                            {
                                string text7 = DataHelper.ToText(dataRow[StringResolver.GetString(-1292741912)]);
                                string text8 = DataHelper.ToText(dataRow[StringResolver.GetString(-1292741994)]);
                                bool flag3 = DataHelper.ToBoolean(dataRow[StringResolver.GetString(-1292742063)]);
                                if (item == text7 && taxcode == text8 && flag == flag3)
                                {
                                    a = text7;
                                    taxcode2 = text8;
                                    cost = DataHelper.ToDecimal(dataRow[StringResolver.GetString(-1292741979)]);
                                    taxIncluded = flag3;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no previous entry, or the same code picked again, the choice is
                        // taken without asking.
                        a = picker.GetCode();
                        cost = picker.GetFirstAmount();
                        taxcode2 = picker.GetName();
                        taxIncluded = picker.GetFlag();
                        rowTaxRate = picker.GetSecondAmount();
                    }
                }
            }
            // A non-empty code stores the entry, using the rate-taking variant when it is
            // tax-included, and then writes the four entry cells. item and taxcode were read
            // before these writes, so the removals below still see the previous keys.
            if (!a.Equals(string.Empty))
            {
                if (!taxIncluded)
                {
                    this.AddOrUpdateEntry(rowCellValue, cost, a, taxcode2, currentTaxRate);
                }
                else
                {
                    this.AddOrUpdateEntryWithRate(rowCellValue, cost, a, taxcode2, currentTaxRate, rowTaxRate);
                }
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292022856), cost);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292022968), a);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292022952), taxcode2);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292742063), taxIncluded);
            }
            else
            {
                // With no entry code, the four cells are reset and the row's previous entry is
                // removed with the remover that matches its old inclusion flag.
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292022856), 0);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292022968), string.Empty);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292022952), string.Empty);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292742063), false);
                if (!flag)
                {
                    this.RemoveRowByKey(item, taxcode);
                }
                else
                {
                    this.RemoveIncludedRowByKey(item, taxcode);
                }
            }
            // After a confirmed replacement, the old entry is removed only after the new one has
            // been added.
            if (flag2)
            {
                if (!flag)
                {
                    this.RemoveRowByKey(item, taxcode);
                }
                else
                {
                    this.RemoveIncludedRowByKey(item, taxcode);
                }
                flag2 = false;
            }
            // Tax is recalculated from two of the row's cells and its tax type after the entry
            // cells are written.
            decimal num13 = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292790349)));
            decimal num14 = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292875567)));
            string taxType = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292745024)));
            decimal num15 = this.PricingCalculator.CalculateTax(num13, num14, taxType);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292725084), num15);
            // The unit price is the price of a quantity of one for the new value. OnValidateRow
            // multiplies it by the floored quantity for the detail dialog.
            decimal num16 = this.PricingCalculator.Calculate(catcode, text5, decimal.One);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292202894), num16);
            return;
        }
    }
    private void OnQuantityEditChanged(object sender, EventArgs e)
    {
        // The discount box is forced non-negative before totals are recomputed, so -15 becomes 15.
        this.discountEdit.EditValue = System.Math.Abs(Convert.ToDecimal(this.discountEdit.EditValue));
        this.RecalculateTotals();
    }
    private void OnMarkupEditChanged(object sender, EventArgs e)
    {
        // The markup box follows the same rule: its value is made non-negative before
        // RecalculateTotals runs.
        this.markupEdit.EditValue = System.Math.Abs(Convert.ToDecimal(this.markupEdit.EditValue));
        this.RecalculateTotals();
    }
    private void OnPercentEditChanged(object sender, EventArgs e)
    {
        this.percentEdit.EditValue = System.Math.Abs(Convert.ToDecimal(this.percentEdit.EditValue));
        // The balance is a percentage of the base amount, so 12.5 percent of 840 gives 105,
        // rounded to AppSettings.DecimalPlaces. The percentage has already been made non-negative,
        // so -10 is used as 10.
        decimal num = Convert.ToDecimal(this.percentEdit.EditValue) / new decimal(100) * Convert.ToDecimal(this.baseAmountEdit.EditValue);
        this.balanceEdit.EditValue = System.Math.Round(num, AppSettings.DecimalPlaces);
        this.RecalculateTotals();
    }
}
