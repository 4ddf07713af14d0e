/*
 * Loads a record and its line items into the form, reprices and retaxes those lines, deletes a
 * record, and keeps the grid's editable columns in step with the selected row. LoadRecord runs a
 * query through the shared dataAccess object and fills the header editors. It then calls LoadRows,
 * which rebuilds itemTable, binds it to itemsGrid and recalculates totals. UpdatePricing and
 * ApplyDiscounts rewrite every row of whatever table the grid is bound to, then call
 * CalculateTotals. The editMode field decides which branches run: LoadRecord leaves it at View,
 * OnNewClick sets New, and SaveRecord returns it to Idle after writing or deleting.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

public sealed partial class EntryEditForm4 : DevExpress.XtraEditors.XtraForm {

    /// <summary>
    /// Fills the form from the first row returned for code, then loads its lines, applies a posting
    /// lock, and switches the form to View.
    /// </summary>
    private void LoadRecord(string code)
    {
        // The command and its parameter are staged on the shared dataAccess object before Execute
        // runs them and fills table.
        this.dataAccess.SetCommand(StringResolver.Get(-1292175881));
        this.dataAccess.AddParameter(StringResolver.Get(-1292803658), code);
        DataTable table = null;
        // Any positive result from Execute returns before ResetForm runs, so the form keeps
        // whatever it showed before.
        if (this.dataAccess.Execute(StringResolver.Get(-1292815181), ref table, true) > 0)
        {
            return;
        }
        // The reset and the history entry happen even when the query finds no row, so an unknown
        // code leaves an empty form with a logged view.
        this.ResetForm();
        if (!this.skipHistory)
        {
            this.historyLog.LogView(code, this.recordKey, true, DataHelper.GetMachineName(), AccessChecker.AccessLevel2);
        }
        // Only row 0 is read; any further rows returned by the query are ignored.
        if ((table != null) && (table.Rows.Count > 0))
        {
            this.codeEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292813033)]);
            this.codeEdit2.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292803106)]);
            // The same column goes both into the categoryName field and into categoryCombo.
            this.categoryName = DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292199449)]);
            this.categoryCombo.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292199449)]);
            this.entryDate.EditValue = DataHelper.ToDateValue(table.Rows[0][StringResolver.Get(-1292807496)]);
            this.itemLookup.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292803160)]);
            this.dueDate.EditValue = DataHelper.ToDateValue(table.Rows[0][StringResolver.Get(-1292197375)]);
            this.currencyCombo.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292812728)]);
            this.percentEdit2.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Get(-1292803073)]);
            this.remarksEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292807592)]);
            this.baseTotalEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Get(-1292782082)]);
            this.percentEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Get(-1292203993)]);
            this.costEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Get(-1292209551)]);
            this.unitsEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Get(-1292875567)]);
            this.taxEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Get(-1292153344)]);
            this.balanceEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Get(-1292203579)]);
            this.createdEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Get(-1292203979)]);
            // When the GUID column holds a value, unitType gets its string form in lower case;
            // otherwise unitType is taken from a separate text column.
            if (DataHelper.ToNullableGuid(table.Rows[0][StringResolver.Get(-1292209282)]).HasValue)
            {
                string unitId = DataHelper.ToGuid(table.Rows[0][StringResolver.Get(-1292209282)]).ToString();
                this.unitType = unitId.ToLower();
            }
            else
            {
                this.unitType = DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292209400)]);
            }
            // This value passes through Messages.Translate before it is shown, unlike the other
            // text values.
            this.currencyCombo2.EditValue = Messages.Translate(DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292801657)]));
            this.actionCombo.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292745119)]);
            this.rate = DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292657885)]);
            this.lastReference = DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292209663)]);
            this.lastNote = DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292210157)]);
            // One column feeds both the amount editor and the rowAmount field.
            this.amountEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Get(-1292478179)]);
            this.rowAmount = DataHelper.ToDecimal(table.Rows[0][StringResolver.Get(-1292478179)]);
            // descriptionText is only overwritten when the column has text, so a blank value
            // leaves the previous descriptionText in place.
            if (!string.IsNullOrEmpty(DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292209607)])))
            {
                this.descriptionText = DataHelper.ToText(table.Rows[0][StringResolver.Get(-1292209607)]);
            }
            // Lines are loaded before the lock check and the switch to View, so the grid and
            // totals are already filled when UpdateControlStates runs.
            this.LoadRows(code);
            decimal postedAmount = DataHelper.ToDecimal(table.Rows[0][StringResolver.Get(-1292176051)]);
            // The lock only applies when the form was in Edit mode on entry and the posted amount
            // is positive. For example, a posted amount of 10 makes the item, code, tax, cost,
            // percent and discount editors read-only and disables the browse and clear buttons.
            if ((this.editMode == DataHelper.EditMode.Edit) && (postedAmount > 0M))
            {
                this.itemLookup.Properties.ReadOnly = true;
                this.browseButton.Enabled = false;
                this.codeEdit.Properties.ReadOnly = true;
                this.actionCombo.Enabled = false;
                this.taxEdit.Properties.ReadOnly = true;
                this.costEdit.Properties.ReadOnly = true;
                this.percentEdit.Properties.ReadOnly = true;
                this.discountAmountEdit.Properties.ReadOnly = true;
                this.clearButton.Enabled = false;
            }
            // View is set after the lock check whatever the previous mode was, so a later load in
            // View mode never applies the lock.
            this.editMode = DataHelper.EditMode.View;
            this.UpdateControlStates();
            // The handler is called directly, with null arguments it does not read, so the column
            // editability and the item image follow the current selection without a real selection
            // event.
            this.OnSelectionChanged(null, null);
        }
    }

    /// <summary>
    /// Rebuilds itemTable from the line rows stored for code, converting each column's type, and
    /// raises lineCounter to the highest line number seen.
    /// </summary>
    private void LoadRows(string code)
    {
        DataTable table;
        int index;
        DataRow row;
        decimal factor;
        int lineNumber = 0;
        this.dataAccess.SetCommand(StringResolver.Get(-1292176037));
        this.dataAccess.AddParameter(StringResolver.Get(-1292803658), code);
        table = null;
        // A positive result returns before ResetItemTable, so the existing table and grid binding
        // stay as they were.
        if (this.dataAccess.Execute(StringResolver.Get(-1292815181), ref table, true) > 0)
        {
            return;
        }
        this.ResetItemTable();
        if (table != null)
        {
            for (index = 0; index < table.Rows.Count; index++)
            {
                row = this.itemTable.NewRow();
                // lineNumber is the integer form of whatever DataHelper.GetDigits returns for the
                // line text. Convert.ToInt32 throws if that text is not a valid integer, which
                // stops the load partway.
                lineNumber = Convert.ToInt32(DataHelper.GetDigits(DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292813052)])));
                row[StringResolver.Get(-1292813052)] = DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292813052)]);
                // Every loaded row gets the same fixed marker in this column. UpdatePricing and
                // ApplyDiscounts later overwrite it with another value.
                row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
                row[StringResolver.Get(-1292658103)] = DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292658103)]);
                row[StringResolver.Get(-1292803230)] = DataHelper.ToInt(table.Rows[index][StringResolver.Get(-1292803230)]);
                row[StringResolver.Get(-1292764032)] = DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292764032)]);
                row[StringResolver.Get(-1292782629)] = DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292782629)]);
                row[StringResolver.Get(-1292803198)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.Get(-1292803198)]);
                // One source column fills two target columns, so both start equal.
                // OnDeleteRowClick reads the first and OnSelectionChanged reads the second as the
                // posted quantity.
                row[StringResolver.Get(-1292175477)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.Get(-1292175477)]);
                row[StringResolver.Get(-1292175461)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.Get(-1292175477)]);
                row[StringResolver.Get(-1292763996)] = DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292763996)]);
                row[StringResolver.Get(-1292764141)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.Get(-1292764141)]);
                row[StringResolver.Get(-1292874886)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.Get(-1292874886)]);
                row[StringResolver.Get(-1292790349)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.Get(-1292790349)]);
                row[StringResolver.Get(-1292790349)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.Get(-1292790349)]);
                row[StringResolver.Get(-1292875567)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.Get(-1292875567)]);
                row[StringResolver.Get(-1292219442)] = DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292219442)]);
                row[StringResolver.Get(-1292764251)] = DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292764251)]);
                row[StringResolver.Get(-1292825454)] = DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292825454)]);
                // The tax is not read from storage. It is recomputed by ComputeTax from the row's
                // amount, the rate column and the same type column that LoadRecord stores in rate.
                row[StringResolver.Get(-1292725084)] = this.amountCalculator.ComputeTax(DataHelper.ToDecimal(table.Rows[index][StringResolver.Get(-1292790349)]), DataHelper.ToDecimal(table.Rows[index][StringResolver.Get(-1292875567)]), DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292657885)]));
                row[StringResolver.Get(-1292744732)] = DataHelper.ToDateValue(table.Rows[index][StringResolver.Get(-1292744732)]);
                row[StringResolver.Get(-1292660283)] = DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292660283)]);
                // The type column that ApplyDiscounts reads as taxType is filled from that same
                // source column.
                row[StringResolver.Get(-1292745024)] = DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292657885)]);
                row[StringResolver.Get(-1292203008)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.Get(-1292875567)]);
                // A stored factor above zero is kept. Otherwise GetUnitFactor is asked for the
                // item and unit, with 1 as its default, and a result that is still zero or
                // negative becomes 1. For example, stored 0 and a lookup of 0 give 1, while stored
                // 12 stays 12.
                factor = DataHelper.ToDecimal(table.Rows[index][StringResolver.Get(-1292202894)]);
                if (factor <= 0M)
                {
                    factor = this.amountCalculator.GetUnitFactor(DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292764032)]), DataHelper.ToText(table.Rows[index][StringResolver.Get(-1292763996)]), 1M);
                    if (factor <= 0M)
                    {
                        factor = 1M;
                    }
                    row[StringResolver.Get(-1292202894)] = factor;
                }
                else
                {
                    row[StringResolver.Get(-1292202894)] = factor;
                }
                this.itemTable.Rows.Add(row);
                // lineCounter only rises; a row with a lower number never lowers it.
                if (lineNumber > this.lineCounter)
                {
                    this.lineCounter = lineNumber;
                }
            }
        }
        // The grid is rebound and totals are recalculated once, after all rows are added.
        this.itemsGrid.DataSource = this.itemTable;
        this.CalculateTotals();
        table = null;
    }

    /// <summary>
    /// In multi-currency mode, reprices every line for the selected currency and percentEdit2
    /// value, then recomputes each line amount and the totals.
    /// </summary>
    private void UpdatePricing()
    {
        decimal price;
        DataTable table = (DataTable)this.itemsGrid.DataSource;
        string itemCode = string.Empty;
        string unit = string.Empty;
        price = 0M;
        // With multi-currency off, the method returns before changing either the editor or the
        // rows.
        if (!AppSettings.MultiCurrency)
        {
            return;
        }
        // percentEdit2 is enabled only when the selected currency text differs from the base
        // currency.
        if (this.currencyCombo.Text.Equals(AppSettings.BaseCurrency))
        {
            this.percentEdit2.Enabled = false;
        }
        else
        {
            this.percentEdit2.Enabled = true;
        }
        // The editor state is updated before this check, so it changes even when no table is
        // bound.
        if (table == null)
        {
            return;
        }
        foreach (DataRow row in table.Rows)
        {
            // BeginEdit and EndEdit commit each row's column changes together.
            row.BeginEdit();
            itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
            unit = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
            // Convert.ToDecimal turns a null EditValue into 0, which is what GetPrice receives if
            // percentEdit2 is empty.
            price = this.amountCalculator.GetPrice(itemCode, unit, this.currencyCombo.Text, Convert.ToDecimal(this.percentEdit2.EditValue));
            price = Math.Round(price, AppSettings.DecimalPlaces);
            row[StringResolver.Get(-1292764141)] = price;
            // The amount is (price − P/100 × price) × Q, rounded to the configured decimal places.
            // P is the row's percent column and Q is its multiplier column. For example, price 20,
            // P 10 and Q 3 give (20 − 2) × 3 = 54.
            row[StringResolver.Get(-1292790349)] = Math.Round((price - (DataHelper.ToDecimal(row[StringResolver.Get(-1292874886)]) / 100M * price)) * DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), AppSettings.DecimalPlaces);
            row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292793913);
            row.EndEdit();
        }
        this.CalculateTotals();
    }

    /// <summary>
    /// Sets each line's tax rate, tax and tax type according to the selected action and
    /// pricingMode, then recomputes totals.
    /// </summary>
    private void ApplyDiscounts()
    {
        string taxType;
        decimal taxRate, amount, tax;
        DataTable table = (DataTable)this.itemsGrid.DataSource;
        string itemCode = string.Empty;
        taxType = string.Empty;
        taxRate = 0M;
        if (table == null)
        {
            return;
        }
        foreach (DataRow row in table.Rows)
        {
            row.BeginEdit();
            itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
            taxType = DataHelper.ToText(row[StringResolver.Get(-1292745024)]);
            // For this action, the rate source depends on pricingMode. It can be a per-item
            // lookup, the form's fixedAmount with rate as the type, a party lookup keyed by
            // codeEdit2, or the application defaults. The tax is then computed from the row amount
            // in each case.
            if (this.actionCombo.Text.Equals(StringResolver.Get(-1292612818)))
            {
                amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]);
                tax = 0M;
                if (this.pricingMode.Equals(StringResolver.Get(-1292812448)))
                {
                    taxRate = this.amountCalculator.GetItemTax(itemCode, out taxType);
                    tax = this.amountCalculator.ComputeTax(amount, taxRate, taxType);
                }
                else if (this.pricingMode.Equals(StringResolver.Get(-1292827428)))
                {
                    taxRate = this.fixedAmount;
                    taxType = this.rate;
                    tax = this.amountCalculator.ComputeTax(amount, taxRate, taxType);
                }
                else if (this.pricingMode.Equals(StringResolver.Get(-1292827420)))
                {
                    string partyTaxType;
                    taxRate = this.amountCalculator.GetPartyTax(this.codeEdit2.Text, out partyTaxType);
                    taxType = partyTaxType;
                    tax = this.amountCalculator.ComputeTax(amount, taxRate, taxType);
                }
                else
                {
                    taxRate = AppSettings.DefaultTaxRate;
                    taxType = AppSettings.DefaultTaxType;
                    tax = this.amountCalculator.ComputeTax(amount, taxRate, taxType);
                }
                // Rate, tax and type are written together so the three columns stay consistent for
                // the row.
                row[StringResolver.Get(-1292875567)] = taxRate;
                row[StringResolver.Get(-1292725084)] = tax;
                row[StringResolver.Get(-1292745024)] = taxType;
            }
            else if (this.actionCombo.Text.Equals(StringResolver.Get(-1292730028)))
            {
                row[StringResolver.Get(-1292875567)] = 0;
                row[StringResolver.Get(-1292725084)] = 0;
                row[StringResolver.Get(-1292745024)] = string.Empty;
            }
            else
            {
                row[StringResolver.Get(-1292875567)] = 0;
                row[StringResolver.Get(-1292725084)] = 0;
                row[StringResolver.Get(-1292745024)] = string.Empty;
            }
            // Rows whose marker already holds one particular value keep it; all other rows get the
            // marker that UpdatePricing also writes.
            if (!DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793909)))
            {
                row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292793913);
            }
            row.EndEdit();
        }
        this.CalculateTotals();
    }

    /// <summary>
    /// Gated by access and posting checks, with an optional prompt. In Edit or View mode it deletes
    /// the record's header and detail rows in one batch. In New mode it only writes the display
    /// code and returns to Idle.
    /// </summary>
    private void SaveRecord(bool confirm)
    {
        BatchWriter batch;
        string message = string.Empty;
        string code = this.currentCode.Trim();
        string displayCode = this.codeEdit.Text.Trim();
        DataHelper.ShowProgress(0);
        // Deleting needs Delete access. Administrators and managers are checked against a
        // different permission key from other roles, and the check also fills AuthorizationNote
        // for the audit entry.
        if ((this.editMode == DataHelper.EditMode.Edit) || (this.editMode == DataHelper.EditMode.View))
        {
            if (this.userRole.Equals(AccountTypes.Administrator) || this.userRole.Equals(AccountTypes.Manager))
            {
                if (!this.accessChecker.CheckAccess(StringResolver.Get(-1292588837), AccessChecker.AccessLevel.Delete, true, out this.AuthorizationNote))
                {
                    return;
                }
            }
            else if (!this.accessChecker.CheckAccess(StringResolver.Get(-1292175525), AccessChecker.AccessLevel.Delete, true, out this.AuthorizationNote))
            {
                return;
            }
            DataTable existing;
            decimal postedAmount;
            postedAmount = 0M;
            // A record that has a positive posted amount is refused with a message before any
            // prompt or write.
            existing = this.dataAccess.GetRecord(StringResolver.Get(-1292880966), StringResolver.Get(-1292813033), this.currentCode);
            if (existing != null)
            {
                postedAmount = DataHelper.ToDecimal(existing.Rows[0][StringResolver.Get(-1292176051)]);
            }
            if (postedAmount > 0M)
            {
                message = StringResolver.Get(-1292176706);
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }
        // The prompt text depends on the mode; in any mode other than New, Edit or View the
        // message stays empty.
        if (confirm)
        {
            if (this.editMode == DataHelper.EditMode.New)
            {
                message = string.Format(StringResolver.Get(-1292779760), displayCode);
            }
            else if ((this.editMode == DataHelper.EditMode.Edit) || (this.editMode == DataHelper.EditMode.View))
            {
                message = string.Format(StringResolver.Get(-1292780352), displayCode);
            }
            if (MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
        }
        // In New mode nothing is written to the database here. The display code goes to
        // reportPrinter unless the code equals one fixed value, and the form returns to Idle.
        if (this.editMode == DataHelper.EditMode.New)
        {
            DataHelper.ShowProgress(50);
            if (this.codeEdit.Text.Trim().ToUpper() != StringResolver.Get(-1292803582))
            {
                this.reportPrinter.WriteValue(displayCode);
            }
            this.editMode = DataHelper.EditMode.Idle;
            this.UpdateControlStates();
            DataHelper.ShowProgress(100);
            return;
        }
        if ((this.editMode == DataHelper.EditMode.Edit) || (this.editMode == DataHelper.EditMode.View))
        {
            DataHelper.ShowProgress(30);
            string error = string.Empty;
            // The batch first takes the commands from documentWriter.AddDeleteCommands. It then
            // deletes the header row and the record row by code, and each Begin, AddWhere, Next
            // group adds one statement.
            batch = new BatchWriter();
            this.documentWriter.AddDeleteCommands(code, ref batch);
            batch.Begin(BatchWriter.BatchOperation.Delete, this.headerKey);
            batch.AddWhere(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), code, string.Empty);
            batch.Next();
            DataHelper.ShowProgress(60);
            batch.Begin(BatchWriter.BatchOperation.Delete, this.recordKey);
            batch.AddWhere(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), code, string.Empty);
            batch.Next();
            int result = batch.Execute(out error);
            batch = null;
            // A result of 0 counts as success. It is followed by an audit entry, a reset, the
            // optional write to reportPrinter and a return to Idle.
            if (result == 0)
            {
                AuditLog.Write(AuditLog.AuditAction.Delete, string.Empty, StringResolver.Get(-1292176876), string.Empty, code, AuditLog.AuditSource.Client, AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, this.AuthorizationNote);
                this.ResetAfterDelete();
                if (this.codeEdit.Text.Trim().ToUpper() != StringResolver.Get(-1292803582))
                {
                    this.reportPrinter.WriteValue(displayCode);
                }
                this.editMode = DataHelper.EditMode.Idle;
                this.UpdateControlStates();
                DataHelper.ShowProgress(100);
                return;
            }
            // On failure the error text is shown and editMode is unchanged, so the record stays
            // loaded.
            message = StringResolver.Get(-1292800505) + error;
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    /// <summary>
    /// Runs SaveEntry between BeginWait and EndWait.
    /// </summary>
    private void ClearRows(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        this.SaveEntry();
        DataHelper.EndWait();
    }

    /// <summary>
    /// Starts a new entry after the Add access check, using the same role split as SaveRecord.
    /// </summary>
    private void OnNewClick(object sender, EventArgs e)
    {
        if (this.userRole.Equals(AccountTypes.Administrator) || this.userRole.Equals(AccountTypes.Manager))
        {
            if (!this.accessChecker.CheckAccess(StringResolver.Get(-1292588837), AccessChecker.AccessLevel.Add, true, out this.AuthorizationNote))
            {
                return;
            }
        }
        else if (!this.accessChecker.CheckAccess(StringResolver.Get(-1292175525), AccessChecker.AccessLevel.Add, true, out this.AuthorizationNote))
        {
            return;
        }
        // An entry already in Edit or New mode blocks starting another; only View and Idle go on.
        if ((this.editMode == DataHelper.EditMode.Edit) || (this.editMode == DataHelper.EditMode.New))
        {
            MessageBox.Show(string.Format(StringResolver.Get(-1292800457), this.codeEdit.EditValue), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Question);
            return;
        }
        this.ResetForm();
        this.editMode = DataHelper.EditMode.New;
        this.UpdateControlStates();
        // ApplyNewDefaults runs after the switch, so it sees editMode as New.
        this.ApplyNewDefaults();
    }

    private void OnSaveClick(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        // Always prompts before deleting or writing.
        this.SaveRecord(true);
        DataHelper.EndWait();
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        base.Close();
    }

    /// <summary>
    /// Removes the selected grid line after confirmation, unless it has a positive posted quantity.
    /// </summary>
    private void OnDeleteRowClick(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        this.currentCode.Trim();
        decimal postedQuantity;
        postedQuantity = 0M;
        // No selection throws IndexOutOfRangeException on [0], and a null cell throws on ToString.
        // The catch swallows either, leaving itemCode empty so the method returns.
        try
        {
            rowHandle = this.gridView.GetSelectedRows()[0];
            itemCode = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
            this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292813052)).ToString();
            postedQuantity = Convert.ToDecimal(this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292175477)));
        }
        catch (Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            return;
        }
        if (postedQuantity > 0M)
        {
            MessageBox.Show(string.Format(StringResolver.Get(-1292176843), new object[0]), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // After the row is deleted, the bound table is refreshed and the totals are recalculated.
        if (MessageBox.Show(string.Format(StringResolver.Get(-1292794777), itemCode), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            this.gridView.DeleteRow(rowHandle);
            this.gridView.SelectRow(rowHandle);
            DataHelper.RefreshTable((DataTable)this.itemsGrid.DataSource);
            this.CalculateTotals();
        }
    }

    /// <summary>
    /// Sets which grid columns can be edited for the first selected row, runs any pending totals
    /// recalculation, and loads the item's image and units. LoadRecord also calls it directly.
    /// </summary>
    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        decimal postedQuantity;
        postedQuantity = 0M;
        // Failures reading the selection are swallowed. rowHandle stays −1 when nothing is
        // selected, while itemCode stays empty if a later read fails.
        try
        {
            rowHandle = this.gridView.GetSelectedRows()[0];
            itemCode = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
            this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292658103)).ToString();
            this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292763996)).ToString();
            postedQuantity = Convert.ToDecimal(this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292175461)));
        }
        catch (Exception)
        {
        }
        // The code column can be edited only when no row is selected.
        if (rowHandle < 0)
        {
            this.codeColumn.OptionsColumn.AllowEdit = true;
        }
        else
        {
            this.codeColumn.OptionsColumn.AllowEdit = false;
        }
        // The amount column can be edited only when allowPriceEdit is set and the row's posted
        // quantity is not positive. For example, a posted quantity of 2 locks it.
        if (this.allowPriceEdit)
        {
            if (postedQuantity > 0M)
            {
                this.amountColumn.OptionsColumn.AllowEdit = false;
            }
            else
            {
                this.amountColumn.OptionsColumn.AllowEdit = true;
            }
        }
        else
        {
            this.amountColumn.OptionsColumn.AllowEdit = false;
        }
        // isDirty defers the totals recalculation to the next selection change, and the flag is
        // cleared once it has run.
        if (this.isDirty)
        {
            this.CalculateTotals();
            this.isDirty = false;
        }
        // Without an item code, the image and units are not loaded.
        if (itemCode.Equals(string.Empty))
        {
            return;
        }
        this.codeColumn.OptionsColumn.AllowEdit = false;
        this.imageLoader.LoadImage(itemCode, this.photoEdit, this.statusLabel);
        this.historyLog.FillUnits(this.categoryRepository, itemCode);
    }
}
