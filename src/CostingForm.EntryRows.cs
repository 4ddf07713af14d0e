/*
 * Event handlers and helpers of the costing form that manage its line-item grid: they gate actions
 * behind AccessControl permission checks, open modal dialogs and copy the values those dialogs
 * return into grid cells or form fields. Items are added or merged through AddOrUpdateEntry and
 * its fixed-rate twin. Both look the item up via DataLoader, price and stock-check it via
 * PricingCalculator, then either append a new DataRow to the grid's DataTable or update the
 * matching row in cachedRows. Column names and messages come from StringResolver.Resolve by
 * integer id. Shared state includes editMode, which several handlers read and reset to View, the
 * idSequence counter used in row keys, and the one-shot suppressRefresh flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.DXErrorProvider;


using DevExpress.XtraBars;
using System.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;

public sealed partial class CostingForm : XtraForm
{
    /// <summary>
    /// Saves the current document after a note dialog. The guards run in order: permission, a grid
    /// table that exists and has rows, a non-blank partner selection, and, in Edit or Copy mode, an
    /// unchanged key. Each failing guard shows a message and stops. Only when the dialog returns 1
    /// is the note copied back and SaveEntry run; a 0 result from SaveEntry switches the form to
    /// View mode and clears it through OnCancelClick.
    /// </summary>
    private void SubmitNewEntry(object sender, EventArgs e)
    {
        if (!this.AccessControl.HasPermission(StringResolver.Resolve(-1292023021), AccessChecker.AccessLevel.View, false))
        {
            return;
        }
        // This is a direct cast, so a DataSource of another type throws InvalidCastException here;
        // only a missing source reaches the null branch.
        DataTable table = (DataTable)this.gridControl.DataSource;
        if (table == null)
        {
            MessageBox.Show(StringResolver.Resolve(-1292009740), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        // A null table and an empty table share the same message, so a grid without rows cannot be
        // saved.
        if (table.Rows.Count == 0)
        {
            MessageBox.Show(StringResolver.Resolve(-1292009740), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        if (this.itemLookup.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.Resolve(-1292023578), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.itemLookup.Focus();
            return;
        }
        // A changed key is rejected only in Edit and Copy mode; in New mode the key may differ
        // from originalKey.
        if (!this.currentKey.Equals(this.originalKey))
        {
            if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.Copy)
            {
                MessageBox.Show(string.Format(StringResolver.Resolve(-1292009801), new object[0]), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }
        EntryDialog2 entryDialog = new EntryDialog2();
        entryDialog.SetCode(this.codeEdit.Text.Trim());
        entryDialog.SetNote(this.focusEdit.Text);
        // A return of 1 means the dialog was accepted; any other value leaves the form untouched.
        if (entryDialog.ShowEntry() == 1)
        {
            this.focusEdit.EditValue = entryDialog.GetNote();
            string text = string.Empty;
            // Only a 0 return moves the form to View mode; any other result keeps the current mode
            // and data.
            if (this.SaveEntry(true, out text) == 0)
            {
                this.editMode = DataHelper.EditMode.View;
                this.UpdateEditState();
                this.OnCancelClick(null, null);
            }
        }
    }

    /// <summary>
    /// Opens an existing record chosen from a picker. In Edit or New mode the user is asked first:
    /// No aborts. Yes in New mode asks a second confirmation and then calls SaveRecord(false),
    /// while Yes in Edit mode continues without saving. After that the picker must have rows,
    /// editMode becomes View, and a non-blank selection is loaded through ResetForm, LoadRecord and
    /// RefreshDisplay.
    /// </summary>
    private void ChooseAndOpen(object sender, EventArgs e)
    {
        if (!this.AccessControl.HasPermission(StringResolver.Resolve(-1292023021), AccessChecker.AccessLevel.View, false))
        {
            return;
        }
        if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.New)
        {
            DialogResult dialogResult = MessageBox.Show(string.Format(StringResolver.Resolve(-1292009859), this.codeEdit.EditValue), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dialogResult == DialogResult.Yes)
            {
                if (this.editMode == DataHelper.EditMode.New)
                {
                    if (MessageBox.Show(StringResolver.Resolve(-1292009533), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        return;
                    }
                    this.SaveRecord(false);
                }
            }
            else
            {
                if (dialogResult == DialogResult.No)
                {
                    return;
                }
            }
        }
        // The row count is checked before the picker is shown, so an empty list reports a message
        // instead of opening an empty dialog.
        SelectionForm selectionForm = new SelectionForm();
        if (selectionForm.GetRowCount() <= 0)
        {
            MessageBox.Show(StringResolver.Resolve(-1292009642), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // The mode is reset to View before the picker opens, so a blank selection still leaves the
        // form in View mode with its current data.
        this.editMode = DataHelper.EditMode.View;
        this.UpdateEditState();
        selectionForm.ShowPicker();
        string text = selectionForm.GetSelectedValue().Trim();
        if (text.Equals(string.Empty))
        {
            return;
        }
        this.ResetForm(false);
        this.LoadRecord(text);
        // LoadRecord runs before documentNumber is updated, so during the load this field still
        // holds the previous value.
        this.documentNumber = text;
        this.RefreshDisplay();
    }

    /// <summary>
    /// The permission check passes true as its third argument, unlike the false used by the View
    /// checks above; on success the action calls BackupService.RunBackup(false).
    /// </summary>
    private void OpenReport(object sender, EventArgs e)
    {
        if (!this.AccessControl.HasPermission(StringResolver.Resolve(-1292030941), AccessChecker.AccessLevel.View, true))
        {
            return;
        }
        BackupService.RunBackup(false);
    }

    /// <summary>
    /// Suppresses the grid's built-in context menu by clearing Allow on every popup request.
    /// </summary>
    private void DisableGridPopup(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    /// <summary>
    /// Ends the tracked session when the form closes; the null check covers a form where no tracker
    /// was created.
    /// </summary>
    private void OnFormClosed(object sender, FormClosedEventArgs e)
    {
        if (this.sessionTracker != null)
        {
            this.sessionTracker.EndSession();
        }
    }

    /// <summary>
    /// Opens the record editor for the first selected grid row and writes the edited values back.
    /// Every cell read sits in one try block with an empty catch. Any failure, such as no
    /// selection, a null cell whose ToString throws, or a non-numeric value, stops the reads at
    /// that point and leaves the remaining variables at their defaults. An empty itemCode, as when
    /// nothing is selected, produces a message instead of the editor.
    /// </summary>
    private void SaveSelectedRow(object sender, EventArgs e)
    {
        int selectedRow = -1;
        string itemCode = string.Empty;
        string lotNumber = string.Empty;
        string rowKey = string.Empty;
        string displayName = string.Empty;
        string variant = string.Empty;
        decimal quantity = 0m;
        decimal discountPercent = 0m;
        decimal discountAmount = 0m;
        decimal companyPercent = 0m;
        decimal companyAmount = 0m;
        decimal price = 0m;
        decimal amount = 0m;
        decimal conversionFactor = 0m;
        decimal taxRate = 0m;
        decimal extraAmount = 0m;
        decimal basePrice = 0m;
        string remark = string.Empty;
        string taxCode = string.Empty;
        try
        {
            // Only the first selected row is edited even when several are selected; with none
            // selected the index throws and the catch below leaves itemCode empty.
            selectedRow = this.gridView.GetSelectedRows()[0];
            itemCode = this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292764032)).ToString();
            rowKey = this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292813052)).ToString();
            lotNumber = this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292819850)).ToString();
            displayName = this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292782629)).ToString();
            variant = this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292763996)).ToString();
            quantity = Convert.ToDecimal(this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292803198)));
            discountPercent = Convert.ToDecimal(this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292874886)));
            discountAmount = Convert.ToDecimal(this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292875628)));
            companyPercent = Convert.ToDecimal(this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292875691)));
            companyAmount = Convert.ToDecimal(this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292875758)));
            price = Convert.ToDecimal(this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292764141)));
            amount = Convert.ToDecimal(this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292790349)));
            remark = this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292658063)).ToString();
            conversionFactor = Convert.ToDecimal(this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292202894)));
            taxRate = Convert.ToDecimal(this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292875567)));
            taxCode = this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292745024)).ToString();
            extraAmount = Convert.ToDecimal(this.gridView.GetRowCellValue(selectedRow, StringResolver.Resolve(-1292025973)));
        }
        catch (Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190919), new object[0]), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        else
        {
            // The record combines the row's key, item code and values with settings taken from the
            // form rather than the row: action, company, group, price type, rate and partner.
            RecordEntity record = new RecordEntity(rowKey, itemCode, this.actionCombo.EditValue.ToString());
            record.SetCompanyCode(this.companyCode2);
            record.SetGroupCode(this.groupCode);
            record.SetDisplayName(displayName);
            record.SetLotNumber(lotNumber);
            record.SetPriceType(this.typeCombo.EditValue.ToString());
            record.SetRate(Convert.ToDecimal(this.rateEdit.EditValue));
            record.SetPartnerCode(this.itemLookup.EditValue.ToString());
            record.SetVariant(variant);
            record.SetQuantity(quantity);
            record.SetDiscountPercent(discountPercent);
            record.SetDiscountAmount(discountAmount);
            record.SetCompanyPercent(companyPercent);
            record.SetCompanyAmount(companyAmount);
            record.SetBasePrice(basePrice);
            record.SetPrice(price);
            record.SetAmount(amount);
            record.SetTaxRate(taxRate);
            record.SetConversionFactor(conversionFactor);
            record.Remark = remark;
            record.SetTaxCode(taxCode);
            record.SetExtraAmount(extraAmount);
            // Here ShowEditor returning 0 means accepted, unlike the entry dialogs in this form,
            // which use 1.
            if (record.ShowEditor() == 0)
            {
                // Written back are variant, quantity, discounts, company share, price, amount, tax
                // rate, conversion factor and extra amount; key, item code, name, lot, remark and
                // tax code in the row stay as they were read.
                this.gridView.SetRowCellValue(selectedRow, StringResolver.Resolve(-1292763996), record.GetVariant());
                this.gridView.SetRowCellValue(selectedRow, StringResolver.Resolve(-1292803198), record.GetQuantity());
                this.gridView.SetRowCellValue(selectedRow, StringResolver.Resolve(-1292874886), record.GetDiscountPercent());
                this.gridView.SetRowCellValue(selectedRow, StringResolver.Resolve(-1292875628), record.GetDiscountAmount());
                this.gridView.SetRowCellValue(selectedRow, StringResolver.Resolve(-1292875691), record.GetCompanyPercent());
                this.gridView.SetRowCellValue(selectedRow, StringResolver.Resolve(-1292875758), record.GetCompanyAmount());
                this.gridView.SetRowCellValue(selectedRow, StringResolver.Resolve(-1292764141), record.GetPrice());
                this.gridView.SetRowCellValue(selectedRow, StringResolver.Resolve(-1292790349), record.GetAmount());
                this.gridView.SetRowCellValue(selectedRow, StringResolver.Resolve(-1292875567), record.GetTaxRate());
                this.gridView.SetRowCellValue(selectedRow, StringResolver.Resolve(-1292202894), record.GetConversionFactor());
                this.gridView.SetRowCellValue(selectedRow, StringResolver.Resolve(-1292025973), record.GetExtraAmount());
                // RefreshData redraws the view once, after the batch of SetRowCellValue calls.
                this.gridView.RefreshData();
            }
        }
    }

    /// <summary>
    /// Matches the extra column and the discount editor to the selected action. For the first
    /// action value the extra column is shown right after anchorColumn, but only when the user
    /// holds the permission. For the second action the discount editor is enabled and prefilled:
    /// for one specific customerCode the value comes from PricingCalculator.GetDefaultDiscount,
    /// which also sets fixedUnit, and otherwise from defaultAmount. Any other action hides the
    /// column and disables the editor.
    /// </summary>
    private void RefreshModeVisibility(object sender, EventArgs e)
    {
        bool flag = this.AccessControl.HasPermission(StringResolver.Resolve(-1292025899), AccessChecker.AccessLevel.View, false);
        if (this.actionCombo.Text.Equals(StringResolver.Resolve(-1292612818)))
        {
            if (flag)
            {
                this.extraColumn.Visible = true;
                this.discountEdit.Enabled = false;
                // Example: if anchorColumn sits at visible index 3, the extra column is placed at
                // 4.
                int visibleIndex = this.anchorColumn.VisibleIndex;
                this.extraColumn.VisibleIndex = visibleIndex + 1;
            }
            else
            {
                this.extraColumn.Visible = false;
                // VisibleIndex -1 takes the column out of the visible order as well as hiding it.
                this.extraColumn.VisibleIndex = -1;
            }
        }
        else if (this.actionCombo.Text.Equals(StringResolver.Resolve(-1292730028)))
        {
            this.extraColumn.Visible = false;
            this.discountEdit.Enabled = true;
            if (this.customerCode.Equals(StringResolver.Resolve(-1292827420)))
            {
                this.discountEdit.EditValue = this.PricingCalculator.GetDefaultDiscount(this.descriptionEdit.Text, out this.fixedUnit);
            }
            else
            {
                this.discountEdit.EditValue = this.defaultAmount;
            }
        }
        else
        {
            this.extraColumn.Visible = false;
            this.discountEdit.Enabled = false;
        }
        // The detail tab overrides whatever the action branch chose and hides the extra column.
        if (this.tabControl.SelectedTabPage == this.detailTab)
        {
            this.extraColumn.Visible = false;
            this.extraColumn.VisibleIndex = -1;
        }
        // suppressRefresh is a one-shot flag: when it is set, this call skips ApplyActionToRows
        // and clears the flag, so the following change applies the action to the rows again.
        if (!this.suppressRefresh)
        {
            this.ApplyActionToRows();
        }
        else
        {
            this.suppressRefresh = false;
        }
    }

    /// <summary>
    /// Records a balance adjustment for the selected partner. The permission call also returns the
    /// approver, which is stored on the adjustment. When BalanceMode is 2 and balanceEdit is
    /// positive the user must confirm first; mode 2 also selects a different adjustment type and
    /// copies the dialog's balance back into balanceEdit. Current and opening balance both start
    /// from the same PricingCalculator.GetBalance value.
    /// </summary>
    private void PostAdjustment(object sender, EventArgs e)
    {
        string approvedBy;
        if (!this.AccessControl.HasPermission(StringResolver.Resolve(-1292030579), AccessChecker.AccessLevel.View, true, out approvedBy))
        {
            return;
        }
        if (this.itemLookup.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.Resolve(-1292030448), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.itemLookup.Focus();
            return;
        }
        // Convert.ToDecimal turns a null EditValue into 0, so an empty balance skips this
        // confirmation.
        if (Records.BalanceMode == 2 && Convert.ToDecimal(this.balanceEdit.EditValue) > 0m && MessageBox.Show(StringResolver.Resolve(-1292030565), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
        {
            return;
        }
        // This second check, at Approve level, does not block the action; it only tells the dialog
        // whether approval is allowed.
        bool flag = this.AccessControl.HasPermission(StringResolver.Resolve(-1292030593), AccessChecker.AccessLevel.Approve, false);
        AdjustmentRecord adjustment = new AdjustmentRecord();
        adjustment.ApprovedBy = approvedBy;
        if (Records.BalanceMode == 2)
        {
            adjustment.SetAdjustmentType(StringResolver.Resolve(-1292030709));
        }
        else
        {
            adjustment.SetAdjustmentType(StringResolver.Resolve(-1292030668));
        }
        adjustment.SetPartnerCode(this.itemLookup.EditValue.ToString());
        adjustment.SetCompanyCode(Records.CompanyCode);
        adjustment.SetUserName(Records.UserName);
        adjustment.SetCanApprove(flag);
        decimal balance = this.PricingCalculator.GetBalance(this.itemLookup.EditValue.ToString());
        adjustment.SetCurrentBalance(balance);
        adjustment.SetOpeningBalance(balance);
        if (adjustment.ShowEntry() == 1)
        {
            if (Records.BalanceMode == 2)
            {
                this.balanceEdit.EditValue = adjustment.GetBalance();
            }
            // The reason from the dialog is kept in holdReason and shown after a fixed prefix in
            // statusLabel2, then RefreshStatus runs; this happens in every balance mode.
            this.holdReason = adjustment.GetReason();
            this.statusLabel2.Text = StringResolver.Resolve(-1292026005) + this.holdReason;
            this.RefreshStatus();
        }
    }

    /// <summary>
    /// Totals are recalculated before the display refresh so the refresh shows the new sums.
    /// </summary>
    private void ResetAndRefresh(object sender, EventArgs e)
    {
        this.RecalculateTotals();
        this.RefreshDisplay();
    }

    /// <summary>
    /// Adds an item to the grid, or merges it into the existing cached row for the same item and
    /// variant. The code must be non-blank, and DataLoader.LookupItem must return 0 or 1; other
    /// results end silently. A new row needs a positive quantity and a passing stock check, and is
    /// priced through PricingCalculator.GetPrice. An existing row takes its quantity from a sum
    /// over cachedRows and is removed when that sum is not positive.
    /// </summary>
    private void AddOrUpdateEntry(string reference, decimal quantity, string itemCode, string variant, decimal available)
    {
        string rowKey = string.Empty;
        string displayName = string.Empty;
        string variantName = string.Empty;
        string itemInfo = string.Empty;
        string lotNumber = string.Empty;
        string serial = string.Empty;
        string remark = string.Empty;
        decimal price = 0m;
        decimal qty = 0m;
        DataRow dataRow;
        DataRow existingRow;
        string code;
        string variantCode;
        DataTable dataTable;
        int rowNumber;

        dataTable = (DataTable)this.gridControl.DataSource;
        if (dataTable == null)
        {
            MessageBox.Show(StringResolver.Resolve(-1292782358), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        // rowNumber starts at the current count and is incremented once before use, so with 5 rows
        // the new row is numbered 6.
        rowNumber = DataHelper.CountRows(dataTable);
        code = itemCode;
        variantCode = variant;
        if (code.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.Resolve(-1292009610), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        else
        {
            // LookupItem fills the name, variant name, price, item info, lot and serial through
            // ref arguments; the price it returns is later replaced by the calculated price.
            int result = this.DataLoader.LookupItem(code, variant, ref displayName, ref variantName, ref price, ref itemInfo, ref lotNumber, ref serial);
            if (result == 0 || result == 1)
            {
                // FindRow searches cachedRows by item code, variant and a fixed type value. -1
                // means no match; any other result is used below as a one-based position (rowIndex
                // - 1).
                int rowIndex = DataHelper.FindRow(this.cachedRows, StringResolver.Resolve(-1292764032), StringResolver.Resolve(-1292763996), StringResolver.Resolve(-1292022872), code, variantCode, StringResolver.Resolve(-1292826780));
                if (rowIndex == -1)
                {
                    qty = quantity;
                    // A zero or negative quantity for an item not yet in the grid returns without
                    // a message.
                    if (quantity <= 0m)
                    {
                        return;
                    }
                    // idSequence advances for each new row, so two rows created within the same
                    // clock tick still get distinct keys. The key joins a separator, the
                    // descriptionEdit text, DateTime.Now ticks and the sequence number.
                    this.idSequence++;
                    rowNumber++;
                    rowKey = StringResolver.Resolve(-1292815795) + this.descriptionEdit.Text + StringResolver.Resolve(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292815795) + this.idSequence.ToString();
                    price = this.PricingCalculator.GetPrice(code, this.itemLookup.EditValue.ToString(), variantCode, qty, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue));
                    // Math.Round on a decimal uses banker's rounding: with AmountDecimals 2,
                    // 12.3456 becomes 12.35 and 2.345 becomes 2.34.
                    price = Math.Round(price, AppSettings.AmountDecimals);
                    decimal conversionFactor = this.PricingCalculator.GetConversionFactor(code, variantCode, 1m);
                    // The stock check runs before any row is created, so a refused quantity leaves
                    // the table unchanged; it also receives the edit mode and the available
                    // argument.
                    if (!this.PricingCalculator.CheckStock(code, qty, variantCode, this.categoryCombo.Text, lotNumber, this.editMode, available))
                    {
                        return;
                    }
                    // NewRow only builds a row from the table schema; the row joins the grid data
                    // at Rows.Add.
                    dataRow = dataTable.NewRow();
                    dataRow[StringResolver.Resolve(-1292813052)] = rowKey;
                    dataRow[StringResolver.Resolve(-1292803230)] = rowNumber;
                    dataRow[StringResolver.Resolve(-1292764032)] = code;
                    dataRow[StringResolver.Resolve(-1292782629)] = displayName + StringResolver.Resolve(-1292012543);
                    dataRow[StringResolver.Resolve(-1292763996)] = variantCode;
                    dataRow[StringResolver.Resolve(-1292803198)] = qty;
                    dataRow[StringResolver.Resolve(-1292764141)] = price;
                    dataRow[StringResolver.Resolve(-1292658103)] = itemInfo;
                    dataRow[StringResolver.Resolve(-1292819850)] = lotNumber;
                    dataRow[StringResolver.Resolve(-1292874886)] = 100;
                    dataRow[StringResolver.Resolve(-1292875628)] = 0;
                    dataRow[StringResolver.Resolve(-1292875691)] = 0;
                    dataRow[StringResolver.Resolve(-1292875758)] = 0;
                    dataRow[StringResolver.Resolve(-1292790349)] = Math.Round((price - 1m * price) * qty, AppSettings.AmountDecimals);
                    dataRow[StringResolver.Resolve(-1292658063)] = remark;
                    dataRow[StringResolver.Resolve(-1292658165)] = serial;
                    // The type column gets the same constant that FindRow matched on above.
                    dataRow[StringResolver.Resolve(-1292022872)] = StringResolver.Resolve(-1292826780);
                    dataRow[StringResolver.Resolve(-1292022856)] = 0;
                    dataRow[StringResolver.Resolve(-1292202894)] = conversionFactor;
                    dataRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793909);
                    dataTable.Rows.Add(dataRow);
                }
                else
                {
                    qty = quantity;
                    decimal total = 0m;
                    // The merge quantity is the sum of one column over each cachedRows row whose
                    // code matches and whose flag column is false.
                    foreach (DataRow row in this.cachedRows.Rows)
                    {
                        string rowCode = DataHelper.ToText(row[StringResolver.Resolve(-1292022968)]);
                        bool flagged = DataHelper.ToBool(row[StringResolver.Resolve(-1292742063)]);
                        if (rowCode.Equals(code) && !flagged)
                        {
                            total += DataHelper.ToDecimal(row[StringResolver.Resolve(-1292022856)]);
                        }
                    }
                    // FindRow's result is one-based, hence the subtraction; a result of 1
                    // addresses Rows[0].
                    existingRow = this.cachedRows.Rows[rowIndex - 1];
                    // A non-positive sum means nothing remains for this item, so its row is
                    // dropped and the grid table is renumbered.
                    if (total <= 0m)
                    {
                        this.cachedRows.Rows.Remove(existingRow);
                        DataHelper.Renumber((DataTable)this.gridControl.DataSource);
                        return;
                    }
                    // Only one specific state value is moved to another; rows in any other state
                    // keep theirs. This change happens before the stock check below, so it remains
                    // even when that check refuses.
                    string state = DataHelper.ToText(existingRow[StringResolver.Resolve(-1292789343)]);
                    if (!state.Equals(StringResolver.Resolve(-1292793913)))
                    {
                        if (state.Equals(StringResolver.Resolve(-1292794809)))
                        {
                            existingRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793913);
                        }
                    }
                    // The stock check covers the requested quantity plus the row's current
                    // quantity; 3 requested on a row holding 5 checks 8.
                    if (!this.PricingCalculator.CheckStock(code, qty + DataHelper.ToDecimal(existingRow[StringResolver.Resolve(-1292803198)]), variantCode, this.categoryCombo.Text, lotNumber, this.editMode, available))
                    {
                        return;
                    }
                    price = this.PricingCalculator.GetPrice(code, this.itemLookup.EditValue.ToString(), variantCode, qty, this.typeCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue));
                    price = Math.Round(price, AppSettings.AmountDecimals);
                    existingRow[StringResolver.Resolve(-1292803198)] = total;
                    decimal value = this.PricingCalculator.GetConversionFactor(code, variantCode, 1m);
                    existingRow[StringResolver.Resolve(-1292202894)] = value;
                    // The calculated price is logged with the item name, formatted with a format
                    // string built from a resolved prefix and AmountDecimals.
                    AuditLogger.Log(displayName, price.ToString(StringResolver.Resolve(-1292826732) + AppSettings.AmountDecimals.ToString()));
                    existingRow[StringResolver.Resolve(-1292763996)] = variant;
                    existingRow[StringResolver.Resolve(-1292764141)] = price;
                    existingRow[StringResolver.Resolve(-1292790349)] = 0;
                    existingRow[StringResolver.Resolve(-1292658063)] = remark;
                    existingRow[StringResolver.Resolve(-1292658165)] = serial;
                }
                // Both the add path and the merge path reach this point, recalculate totals and
                // mark the form dirty; the early returns skip both steps.
                this.RecalculateTotals();
                this.isDirty = true;
            }
        }
    }

    /// <summary>
    /// Reacts only to clicks on the tax-rate column. It reads the row's tax code, amount and rate,
    /// lets the user edit code and rate in AmountDialog, then computes the tax amount from the row
    /// amount through PricingCalculator.CalculateTaxAmount. Code, rate and tax amount are written
    /// back before totals are recalculated.
    /// </summary>
    private void HandleCellClick(object sender, RowCellClickEventArgs e)
    {
        string text = string.Empty;
        string taxCode = string.Empty;
        decimal amount = 0m;
        decimal taxRate = 0m;
        // A failed read, such as a null cell, stops the reads there and leaves the remaining
        // values at their defaults of empty and 0.
        try
        {
            text = e.Column.FieldName;
        }
        catch (Exception)
        {
            text = string.Empty;
        }
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        if (text == StringResolver.Resolve(-1292875567))
        {
            try
            {
                taxCode = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292745024)).ToString();
                amount = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292790349)));
                taxRate = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875567)));
            }
            catch (Exception)
            {
            }
            AmountDialog amountDialog = new AmountDialog();
            amountDialog.SetCode(taxCode);
            amountDialog.SetValue(taxRate);
            if (amountDialog.ShowEntry() == 1)
            {
                taxCode = amountDialog.GetCode();
                taxRate = amountDialog.GetValue();
                decimal taxAmount = this.PricingCalculator.CalculateTaxAmount(amount, taxRate, taxCode);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292745024), taxCode);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875567), taxRate);
                // The accepted rate is also stored in a second column, next to the tax-rate column
                // itself.
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292203008), taxRate);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292725084), taxAmount);
                this.RecalculateTotals();
            }
        }
    }

    /// <summary>
    /// Lets the user edit the discount value and its unit together. fixedUnit carries the unit
    /// between calls and is also set by RefreshModeVisibility. After acceptance,
    /// OnQuantityEditChanged is invoked with null arguments to recompute from the new value.
    /// </summary>
    private void EditAmount(object sender, EventArgs e)
    {
        // Convert.ToDecimal turns a null EditValue into 0, so an empty editor opens the dialog at
        // 0.
        decimal value = Convert.ToDecimal(this.discountEdit.EditValue);
        AmountDialog amountDialog = new AmountDialog();
        amountDialog.SetCode(this.fixedUnit);
        amountDialog.SetValue(value);
        if (amountDialog.ShowEntry() == 1)
        {
            this.fixedUnit = amountDialog.GetCode();
            this.discountEdit.EditValue = amountDialog.GetValue();
            this.OnQuantityEditChanged(null, null);
        }
    }

    /// <summary>
    /// Forwards to EditAmount with the same arguments.
    /// </summary>
    private void EditAmountClick(object sender, EventArgs e)
    {
        this.EditAmount(sender, e);
    }

    /// <summary>
    /// Follows the same add-or-merge flow as AddOrUpdateEntry, but the price comes from the rate
    /// argument instead of PricingCalculator.GetPrice. Rows are tagged with a different type
    /// constant, and new rows start with 0 in the first discount column. On both paths the amount
    /// is the rounded price times the quantity.
    /// </summary>
    private void AddOrUpdateEntryWithRate(string reference, decimal quantity, string itemCode, string variant, decimal available, decimal rate)
    {
        string rowKey = string.Empty;
        string displayName = string.Empty;
        string variantName = string.Empty;
        string itemInfo = string.Empty;
        string lotNumber = string.Empty;
        string serial = string.Empty;
        string remark = string.Empty;
        decimal price = 0m;
        decimal qty = 0m;
        DataRow dataRow;
        DataRow existingRow;
        string code;
        string variantCode;
        DataTable dataTable;
        int rowNumber;

        dataTable = (DataTable)this.gridControl.DataSource;
        if (dataTable == null)
        {
            MessageBox.Show(StringResolver.Resolve(-1292782358), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        rowNumber = DataHelper.CountRows(dataTable);
        code = itemCode;
        variantCode = variant;
        if (code.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.Resolve(-1292009705), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        else
        {
            int result = this.DataLoader.LookupItem(code, variant, ref displayName, ref variantName, ref price, ref itemInfo, ref lotNumber, ref serial);
            if (result == 0 || result == 1)
            {
                // The last argument is this method's own type constant, which is also written into
                // new rows below.
                int rowIndex = DataHelper.FindRow(this.cachedRows, StringResolver.Resolve(-1292764032), StringResolver.Resolve(-1292763996), StringResolver.Resolve(-1292022872), code, variantCode, StringResolver.Resolve(-1292826692));
                if (rowIndex == -1)
                {
                    qty = quantity;
                    if (quantity <= 0m)
                    {
                        return;
                    }
                    this.idSequence++;
                    rowNumber++;
                    rowKey = StringResolver.Resolve(-1292815795) + this.descriptionEdit.Text + StringResolver.Resolve(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292815795) + this.idSequence.ToString();
                    price = rate;
                    // Example: a rate of 2.345 with AmountDecimals 2 gives 2.34, and with qty 4
                    // the amount below is 9.36.
                    price = Math.Round(price, AppSettings.AmountDecimals);
                    decimal conversionFactor = this.PricingCalculator.GetConversionFactor(code, variantCode, 1m);
                    if (!this.PricingCalculator.CheckStock(code, qty, variantCode, this.categoryCombo.Text, lotNumber, this.editMode, available))
                    {
                        return;
                    }
                    dataRow = dataTable.NewRow();
                    dataRow[StringResolver.Resolve(-1292813052)] = rowKey;
                    dataRow[StringResolver.Resolve(-1292803230)] = rowNumber;
                    dataRow[StringResolver.Resolve(-1292764032)] = code;
                    dataRow[StringResolver.Resolve(-1292782629)] = displayName + StringResolver.Resolve(-1292012515);
                    dataRow[StringResolver.Resolve(-1292763996)] = variantCode;
                    dataRow[StringResolver.Resolve(-1292803198)] = qty;
                    dataRow[StringResolver.Resolve(-1292764141)] = price;
                    dataRow[StringResolver.Resolve(-1292658103)] = itemInfo;
                    dataRow[StringResolver.Resolve(-1292819850)] = lotNumber;
                    dataRow[StringResolver.Resolve(-1292874886)] = 0;
                    dataRow[StringResolver.Resolve(-1292875628)] = 0;
                    dataRow[StringResolver.Resolve(-1292875691)] = 0;
                    dataRow[StringResolver.Resolve(-1292875758)] = 0;
                    dataRow[StringResolver.Resolve(-1292790349)] = Math.Round(price * qty, AppSettings.AmountDecimals);
                    dataRow[StringResolver.Resolve(-1292658063)] = remark;
                    dataRow[StringResolver.Resolve(-1292658165)] = serial;
                    dataRow[StringResolver.Resolve(-1292022872)] = StringResolver.Resolve(-1292826692);
                    dataRow[StringResolver.Resolve(-1292022856)] = 0;
                    dataRow[StringResolver.Resolve(-1292202894)] = conversionFactor;
                    dataRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793909);
                    dataTable.Rows.Add(dataRow);
                }
                else
                {
                    qty = quantity;
                    decimal total = 0m;
                    // Unlike AddOrUpdateEntry, this sum counts only matching rows whose flag
                    // column is true.
                    foreach (DataRow row in this.cachedRows.Rows)
                    {
                        string rowCode = DataHelper.ToText(row[StringResolver.Resolve(-1292022968)]);
                        bool flag = DataHelper.ToBool(row[StringResolver.Resolve(-1292742063)]);
                        if (rowCode.Equals(code))
                        {
                            if (flag)
                            {
                                total += DataHelper.ToDecimal(row[StringResolver.Resolve(-1292022856)]);
                            }
                        }
                    }
                    // One-based position from FindRow, as in AddOrUpdateEntry.
                    existingRow = this.cachedRows.Rows[rowIndex - 1];
                    if (total <= 0m)
                    {
                        this.cachedRows.Rows.Remove(existingRow);
                        DataHelper.Renumber((DataTable)this.gridControl.DataSource);
                        return;
                    }
                    string state = DataHelper.ToText(existingRow[StringResolver.Resolve(-1292789343)]);
                    if (!state.Equals(StringResolver.Resolve(-1292793913)))
                    {
                        if (state.Equals(StringResolver.Resolve(-1292794809)))
                        {
                            existingRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793913);
                        }
                    }
                    if (!this.PricingCalculator.CheckStock(code, qty + DataHelper.ToDecimal(existingRow[StringResolver.Resolve(-1292803198)]), variantCode, this.categoryCombo.Text, lotNumber, this.editMode, available))
                    {
                        return;
                    }
                    price = rate;
                    price = Math.Round(price, AppSettings.AmountDecimals);
                    existingRow[StringResolver.Resolve(-1292803198)] = total;
                    decimal value = this.PricingCalculator.GetConversionFactor(code, variantCode, 1m);
                    existingRow[StringResolver.Resolve(-1292202894)] = value;
                    AuditLogger.Log(displayName, price.ToString(StringResolver.Resolve(-1292826732) + AppSettings.AmountDecimals.ToString()));
                    existingRow[StringResolver.Resolve(-1292763996)] = variant;
                    existingRow[StringResolver.Resolve(-1292764141)] = price;
                    // The amount is price times the summed quantity: price 2.50 and total 6 give
                    // 15.00.
                    existingRow[StringResolver.Resolve(-1292790349)] = Math.Round(price * total, AppSettings.AmountDecimals);
                    existingRow[StringResolver.Resolve(-1292658063)] = remark;
                    existingRow[StringResolver.Resolve(-1292658165)] = serial;
                }
                this.RecalculateTotals();
                this.isDirty = true;
            }
        }
    }

    /// <summary>
    /// Edits lastFolder through a value dialog and refreshes the display only when the dialog
    /// returns 1.
    /// </summary>
    private void PickFolder(object sender, EventArgs e)
    {
        ValueEditorDialog valueEditor = new ValueEditorDialog(StringResolver.Resolve(-1292030493), this.lastFolder);
        if (valueEditor.ShowEntry() == 1)
        {
            this.lastFolder = valueEditor.GetValue();
            this.RefreshDisplay();
        }
    }
    /// <summary>
    /// Empty paint handler; the panel keeps its default painting.
    /// </summary>
    private void PaintPanel(object sender, PaintEventArgs e)
    {
    }

    /// <summary>
    /// The browser starts at GetDefaultPath; a blank result leaves codeEdit3 and the applied path
    /// unchanged.
    /// </summary>
    private void BrowsePath(object sender, EventArgs e)
    {
        PathBrowser pathBrowser = new PathBrowser(this.GetDefaultPath());
        string text = pathBrowser.Browse();
        if (!text.Trim().Equals(string.Empty))
        {
            this.codeEdit3.EditValue = text;
            this.ApplySelectedPath();
        }
    }

    /// <summary>
    /// Recomputes the cached row for an item and variant. When a matching row exists, its quantity
    /// becomes the sum of one column over unflagged rows with the same code; if that sum is not
    /// positive, the row is removed and the grid renumbered. No match does nothing.
    /// </summary>
    private void RemoveRowByKey(string itemCode, string variant)
    {
        int rowIndex = DataHelper.FindRow(this.cachedRows, StringResolver.Resolve(-1292764032), StringResolver.Resolve(-1292763996), StringResolver.Resolve(-1292022872), itemCode, variant, StringResolver.Resolve(-1292826780));
        if (rowIndex != -1)
        {
            decimal total = 0m;
            foreach (DataRow row in this.cachedRows.Rows)
            {
                string rowCode = DataHelper.ToText(row[StringResolver.Resolve(-1292022968)]);
                bool flag = DataHelper.ToBool(row[StringResolver.Resolve(-1292742063)]);
                if (rowCode.Equals(itemCode) && !flag)
                {
                    total += DataHelper.ToDecimal(row[StringResolver.Resolve(-1292022856)]);
                }
            }
            // FindRow's result is one-based, so it is reduced by one to index Rows.
            DataRow dataRow = this.cachedRows.Rows[rowIndex - 1];
            if (total <= 0m)
            {
                this.cachedRows.Rows.Remove(dataRow);
                DataHelper.Renumber((DataTable)this.gridControl.DataSource);
            }
            else
            {
                dataRow[StringResolver.Resolve(-1292803198)] = total;
            }
        }
    }
}
