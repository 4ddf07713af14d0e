/*
 * Manages the pricing form's entry grid and its button handlers. Entry rows are loaded or appended
 * from queries sent through the shared gateway: SetQuery, then AddParameter, then ExecuteQuery,
 * where a result above zero stops the method. ApplyPricing and RecalculateTotals rewrite prices,
 * amounts and tax on every grid row, then call UpdateTotals and CalculatePercentAmount. SaveRecord
 * uses the mode field: a new document only updates its stores, while an edited or revised one has
 * its ledger, journal, stock and balance records removed through one BatchWriter that runs at the
 * end. OnSelectionChanged caches the selected row's values and enables buttons from its flags.
 */
using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;

public sealed partial class PricingForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Replaces the grid's contents with the rows the gateway returns for documentNo and the form's
    /// branchCode. A failed query returns before ClearGrid, so the rows already in the grid stay
    /// visible. Row keys and parent keys are copied from the source, so loaded rows keep their
    /// stored hierarchy.
    /// </summary>
    private void LoadEntries(string documentNo)
    {
        this.gateway.SetQuery(StringResolver.Get(-1292033052));
        this.gateway.AddParameter(StringResolver.Get(-1292803658), documentNo);
        this.gateway.AddParameter(StringResolver.Get(-1292727336), this.branchCode);
        DataTable source = null;
        // ExecuteQuery fills source by reference. Any result above zero is treated as failure
        // here, and also in AppendEntryRows and SaveRecord.
        if (this.gateway.ExecuteQuery(StringResolver.Get(-1292815181), ref source, true) > 0)
        {
            return;
        }
        // The grid is cleared only after a successful query. A successful query that yields a null
        // table still leaves the grid empty.
        this.ClearGrid();
        if (source != null)
        {
            for (int i = 0; i < source.Rows.Count; i++)
            {
                DataRow row = this.gridTable.NewRow();
                row[StringResolver.Get(-1292813052)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292813052)]);
                row[StringResolver.Get(-1292233167)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292233167)]);
                // Loaded rows all get the same fixed status value, not one read from the source.
                // RecalculateTotals later overwrites this status unless it equals the value that
                // appended and copied rows receive.
                row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
                row[StringResolver.Get(-1292658103)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292658103)]);
                row[StringResolver.Get(-1292819850)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292033226)]);
                row[StringResolver.Get(-1292764032)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292764032)]);
                row[StringResolver.Get(-1292658218)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292658218)]);
                row[StringResolver.Get(-1292782629)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292782629)]);
                // Numeric columns go through ToDecimal and the rest through ToText, so the grid
                // holds typed decimals for the later arithmetic in ApplyPricing.
                row[StringResolver.Get(-1292803198)] = DataHelper.ToDecimal(source.Rows[i][StringResolver.Get(-1292803198)]);
                row[StringResolver.Get(-1292763996)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292763996)]);
                row[StringResolver.Get(-1292025940)] = DataHelper.ToDecimal(source.Rows[i][StringResolver.Get(-1292025940)]);
                row[StringResolver.Get(-1292025924)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292025924)]);
                row[StringResolver.Get(-1292764141)] = DataHelper.ToDecimal(source.Rows[i][StringResolver.Get(-1292764141)]);
                row[StringResolver.Get(-1292790349)] = DataHelper.ToDecimal(source.Rows[i][StringResolver.Get(-1292790349)]);
                row[StringResolver.Get(-1292801657)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292033223)]);
                this.gridTable.Rows.Add(row);
            }
        }
        source = null;
    }

    /// <summary>
    /// Adds rows for one item under an existing parent row without clearing the grid. Unlike
    /// LoadEntries, it takes the branch as a parameter, filters by itemCode, and gives each row a
    /// freshly generated key instead of the stored one.
    /// </summary>
    private void AppendEntryRows(string documentNo, string itemCode, string parentKey, string branch)
    {
        this.gateway.SetQuery(StringResolver.Get(-1292033834));
        this.gateway.AddParameter(StringResolver.Get(-1292803658), documentNo);
        this.gateway.AddParameter(StringResolver.Get(-1292727336), branch);
        this.gateway.AddParameter(StringResolver.Get(-1292033993), itemCode);
        DataTable source = null;
        // On a failed query nothing is appended and the grid is left unchanged.
        if (this.gateway.ExecuteQuery(StringResolver.Get(-1292815181), ref source, true) > 0)
        {
            return;
        }
        if (source != null)
        {
            for (int i = 0; i < source.Rows.Count; i++)
            {
                DataRow row;
                string code = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292764032)]);
                // The key joins the separator, the form's code text, the row's item code, the
                // current tick count and the loop index. For example, with code text A1, item X
                // and index 2, the parts are A1, X, the ticks and 2. The index keeps keys distinct
                // within one call even when two rows read the same tick value.
                string key = StringResolver.Get(-1292815795) + this.codeEdit.Text + StringResolver.Get(-1292815795) + code + StringResolver.Get(-1292815795) + System.DateTime.Now.Ticks.ToString() + StringResolver.Get(-1292815795) + i.ToString();
                row = this.gridTable.NewRow();
                row[StringResolver.Get(-1292813052)] = key;
                // Every appended row points to the caller's parentKey, which is how these rows are
                // grouped under the row that requested them.
                row[StringResolver.Get(-1292233167)] = parentKey;
                // This status value is the one RecalculateTotals leaves untouched. CopyEntries
                // assigns the same value.
                row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292793909);
                row[StringResolver.Get(-1292658103)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292658103)]);
                row[StringResolver.Get(-1292819850)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292033226)]);
                row[StringResolver.Get(-1292764032)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292764032)]);
                row[StringResolver.Get(-1292658218)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292658218)]);
                row[StringResolver.Get(-1292782629)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292782629)]);
                row[StringResolver.Get(-1292803198)] = DataHelper.ToDecimal(source.Rows[i][StringResolver.Get(-1292803198)]);
                row[StringResolver.Get(-1292763996)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292763996)]);
                row[StringResolver.Get(-1292025940)] = DataHelper.ToDecimal(source.Rows[i][StringResolver.Get(-1292025940)]);
                row[StringResolver.Get(-1292025924)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292025924)]);
                row[StringResolver.Get(-1292764141)] = DataHelper.ToDecimal(source.Rows[i][StringResolver.Get(-1292764141)]);
                row[StringResolver.Get(-1292790349)] = DataHelper.ToDecimal(source.Rows[i][StringResolver.Get(-1292790349)]);
                row[StringResolver.Get(-1292801657)] = DataHelper.ToText(source.Rows[i][StringResolver.Get(-1292033223)]);
                this.gridTable.Rows.Add(row);
            }
        }
        source = null;
    }

    /// <summary>
    /// Reprices every grid row from journalPoster.GetPrice, using the form's account, mode and
    /// amount, then recomputes each row's amount. It does nothing when canEdit is false. Both exits
    /// come before any row is touched, but UpdateRateEnabled only runs after the canEdit check.
    /// </summary>
    private void ApplyPricing()
    {
        decimal price;
        string itemCode,
               priceCode,
               unit;
        // The grid's DataSource is cast to DataTable. If it is not a DataTable, the cast throws.
        // If it is null, the method returns after updating the amount field's enabled state.
        DataTable table = (DataTable)this.grid.DataSource;
        itemCode = string.Empty;
        priceCode = string.Empty;
        unit = string.Empty;
        price = 0m;
        decimal quantity;
        quantity = 0m;
        if (!this.canEdit)
        {
            return;
        }
        this.UpdateRateEnabled();
        if (table == null)
        {
            return;
        }
        foreach (DataRow row in table.Rows)
        {
            // BeginEdit and EndEdit group the row's writes, so per-column change events arrive
            // once per row rather than once per assignment.
            row.BeginEdit();
            itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
            unit = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
            quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
            priceCode = DataHelper.ToText(row[StringResolver.Get(-1292658063)]);
            // An empty price code selects the GetPrice overload without it. Otherwise the row's
            // own price code is passed as the extra argument.
            if (priceCode.Equals(string.Empty))
            {
                // accountLookup.EditValue must be non-null, because ToString is called on it
                // directly. amountEdit.EditValue must also be convertible by Convert.ToDecimal, or
                // the loop stops with an exception partway through the rows.
                price = this.journalPoster.GetPrice(itemCode, ((object)this.accountLookup.EditValue).ToString(), unit, quantity, this.modeCombo.Text, System.Convert.ToDecimal(this.amountEdit.EditValue));
            }
            else
            {
                price = this.journalPoster.GetPrice(itemCode, ((object)this.accountLookup.EditValue).ToString(), unit, quantity, this.modeCombo.Text, System.Convert.ToDecimal(this.amountEdit.EditValue), priceCode);
            }
            // The price is rounded to AppSettings.AmountDecimals before it is stored and used in
            // the amount. The amount is therefore built from the rounded price.
            price = System.Math.Round(price, AppSettings.AmountDecimals);
            row[StringResolver.Get(-1292764141)] = price;
            // The amount is the price reduced by the row's percentage column, times the quantity,
            // then rounded. With price 200, percentage 10 and quantity 3: 10 / 100 * 200 = 20, 200
            // - 20 = 180, and 180 * 3 = 540. Division and multiplication bind before the
            // subtraction, so only the percentage share is subtracted.
            row[StringResolver.Get(-1292790349)] = System.Math.Round((price - DataHelper.ToDecimal(row[StringResolver.Get(-1292874886)]) / 100m * price) * DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), AppSettings.AmountDecimals);
            row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292793913);
            row.EndEdit();
        }
        // Totals are recomputed once after all rows are updated, then the percentage amount is
        // refreshed with null sender and args.
        this.UpdateTotals();
        this.CalculatePercentAmount(null, null);
    }

    /// <summary>
    /// The amount field is editable only when the mode combo's text differs from
    /// AppSettings.DefaultPriceLevel. The comparison is exact and case-sensitive.
    /// </summary>
    private void UpdateRateEnabled()
    {
        if (this.modeCombo.Text.Equals(AppSettings.DefaultPriceLevel))
        {
            this.amountEdit.Enabled = false;
        }
        else
        {
            this.amountEdit.Enabled = true;
        }
    }

    /// <summary>
    /// Sets tax rate, tax amount and tax code on every grid row, choosing the rate source from
    /// aape.Text and branchCode2. It then marks rows with a status and refreshes the totals.
    /// </summary>
    private void RecalculateTotals()
    {
        string taxCode;
        decimal rate, tax, amount;
        DataTable table = (DataTable)this.grid.DataSource;
        string itemCode = string.Empty;
        taxCode = string.Empty;
        rate = 0m;
        if (table == null)
        {
            return;
        }
        foreach (DataRow row in table.Rows)
        {
            row.BeginEdit();
            itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
            DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
            taxCode = DataHelper.ToText(row[StringResolver.Get(-1292745024)]);
            // Only when aape.Text matches this first value is tax actually computed. The other two
            // branches zero the tax columns, and the last one also zeroes one more column.
            if (this.aape.Text.Equals(StringResolver.Get(-1292612818)))
            {
                // Tax is computed on the row's amount column, which ApplyPricing has already
                // reduced by the percentage and multiplied by the quantity.
                amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]);
                tax = 0m;
                if (this.branchCode2.Equals(StringResolver.Get(-1292812448)))
                {
                    // In this branch the rate comes per item, and GetTaxRate also supplies the tax
                    // code through its out parameter, replacing the code read from the row.
                    rate = this.journalPoster.GetTaxRate(itemCode, out taxCode);
                    tax = this.journalPoster.CalculateTax(amount, rate, taxCode);
                }
                else if (this.branchCode2.Equals(StringResolver.Get(-1292827428)))
                {
                    // In this branch every row gets the same form-level rate and code, stored in
                    // baseAmount and defaultRate.
                    rate = this.baseAmount;
                    taxCode = this.defaultRate;
                    tax = this.journalPoster.CalculateTax(amount, rate, taxCode);
                }
                else if (this.branchCode2.Equals(StringResolver.Get(-1292827420)))
                {
                    string sourceTaxCode;
                    // In this branch the rate and code come from the document identified by
                    // codeEdit's text. Every row in the grid therefore gets the same values.
                    rate = this.journalPoster.GetDocumentTaxRate(this.codeEdit.Text, out sourceTaxCode);
                    taxCode = sourceTaxCode;
                    tax = this.journalPoster.CalculateTax(amount, rate, taxCode);
                }
                else
                {
                    // When branchCode2 matches none of the three values, application-wide defaults
                    // supply the rate and code.
                    rate = AppSettings.DefaultTaxRate;
                    taxCode = AppSettings.DefaultTaxCode;
                    tax = this.journalPoster.CalculateTax(amount, rate, taxCode);
                }
                row[StringResolver.Get(-1292875567)] = rate;
                row[StringResolver.Get(-1292725084)] = tax;
                row[StringResolver.Get(-1292745024)] = taxCode;
            }
            else if (this.aape.Text.Equals(StringResolver.Get(-1292730028)))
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
                row[StringResolver.Get(-1292025973)] = 0;
            }
            // Rows that carry the status assigned by AppendEntryRows and CopyEntries keep it.
            // Every other row gets the status value that ApplyPricing also writes.
            if (!DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793909)))
            {
                row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292793913);
            }
            row.EndEdit();
        }
        this.UpdateTotals();
        this.CalculatePercentAmount(null, null);
    }

    /// <summary>
    /// In New mode it commits the number stores and switches the form to View. In Edit or Revise
    /// mode it removes the document's records through one batch that runs at the end. The confirm
    /// argument controls both the lock validation call and whether a Yes/No prompt is shown.
    /// </summary>
    private void SaveRecord(bool confirm)
    {
        // Edit and Revise require the Delete access level. A refusal returns before any progress
        // is reported. The out argument refreshes licenseKey, which is later passed to the audit
        // entry.
        if (this.mode == DataHelper.EditMode.Edit || this.mode == DataHelper.EditMode.Revise)
        {
            if (!this.accessChecker.HasAccess(StringResolver.Get(-1292035416), AccessChecker.AccessLevel.Delete, true, out this.licenseKey))
            {
                return;
            }
        }
        string documentNo;
        BatchWriter batch;
        string message = string.Empty;
        documentNo = this.documentNumber.Trim();
        string number = this.aaks.Text.Trim();
        DataHelper.SetProgress(0);
        // A validation result of 2 stops the method. Any other result continues.
        if (this.lockService.Validate(documentNo, confirm, 0) == 2)
        {
            return;
        }
        if (confirm)
        {
            // The prompt text depends on the mode. Modes other than New, Edit and Revise leave
            // message empty and still show the dialog.
            if (this.mode == DataHelper.EditMode.New)
            {
                message = string.Format(StringResolver.Get(-1292190026), number);
            }
            else if (this.mode == DataHelper.EditMode.Edit || this.mode == DataHelper.EditMode.Revise)
            {
                message = string.Format(StringResolver.Get(-1292665953), number);
            }
            if (System.Windows.Forms.MessageBox.Show(message, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
        }
        if (this.mode == DataHelper.EditMode.New)
        {
            DataHelper.SetProgress(50);
            // The number is written to codeStore only when the upper-cased, trimmed text differs
            // from the resolved value. nameStore is written in every case.
            if (this.aaks.Text.Trim().ToUpper() != StringResolver.Get(-1292803582))
            {
                this.codeStore.WriteValue(number);
            }
            this.nameStore.WriteValue(this.offsetCode);
            // The batch reservation held under batchKey is released before the form switches to
            // View.
            this.journalPoster.ReleaseBatch(this.batchKey);
            this.mode = DataHelper.EditMode.View;
            this.UpdateControls();
            DataHelper.SetProgress(100);
            return;
        }
        if (this.mode == DataHelper.EditMode.Edit || this.mode == DataHelper.EditMode.Revise)
        {
            ConfirmDialog dialog = new ConfirmDialog(AppContext.CurrentUser);
            // A Rejected result from the approval dialog stops the method before any batch exists.
            // The same dialog object is reused after success to record the approval.
            if (dialog.RequestApproval(this, this.branchCode, DataHelper.EditMode.Delete, documentNo) == ConfirmDialog.ApprovalResult.Rejected)
            {
                return;
            }
            // Under perpetual stock mode, a non-zero result from ValidateUsage for the whole
            // document blocks the removal.
            if (AppSettings.StockMode == AppSettings.CalculationMode.Perpetual && this.journalPoster.ValidateUsage(string.Empty, documentNo, true) != 0)
            {
                return;
            }
            batch = new BatchWriter();
            decimal balance;
            DataTable balances;
            string error = string.Empty;
            batch.Begin();
            DataHelper.SetProgress(30);
            this.ledgerWriter.RemoveDocument(documentNo, ref batch);
            if (AppSettings.StockMode == AppSettings.CalculationMode.Perpetual)
            {
                this.PostAccountLines(documentNo, ref batch);
            }
            this.journalPoster.RemoveJournal(documentNo, this.branchCode, ref batch);
            this.journalPoster.RemoveLedger(documentNo, this.branchCode, StringResolver.Get(-1292826780), ref batch);
            this.journalPoster.RemoveEntries(this.documentNumber, ref batch);
            DataHelper.SetProgress(50);
            // PostDetails may set batch to null when its query fails, which the check below
            // catches before any more steps are queued.
            this.PostDetails(documentNo, ref batch);
            // error is still empty at this point, because nothing has run yet.
            if (batch == null)
            {
                DialogLauncher.ShowMessageDialog(string.Format(StringResolver.Get(-1292325627), number), error);
                return;
            }
            // The linked document's number is this document's number with a fixed suffix, and it
            // is removed under a separate resolved type.
            string linkedNo = documentNo + StringResolver.Get(-1292027364);
            this.journalPoster.RemoveLinked(linkedNo, this.branchCode, StringResolver.Get(-1292027358), ref batch);
            balance = 0m;
            this.gateway.SetQuery(StringResolver.Get(-1292033586));
            this.gateway.AddParameter(StringResolver.Get(-1292803658), documentNo);
            this.gateway.AddParameter(StringResolver.Get(-1292189754), this.aama.Text);
            balances = null;
            // Only a successful query with a table is used. If several rows come back, the loop
            // keeps the last row's value.
            if (this.gateway.ExecuteQuery(StringResolver.Get(-1292815181), ref balances, true) == 0 && balances != null)
            {
                foreach (object item in balances.Rows)
                {
                    balance = DataHelper.ToDecimal(((DataRow)item)[StringResolver.Get(-1292153344)]);
                }
                // A non-zero balance is reversed by adjusting with its negation. For example, a
                // balance of 150 becomes an adjustment of -150, and a balance of -40 becomes +40.
                if (balance != decimal.Zero)
                {
                    this.journalPoster.AdjustBalance(this.aama.Text, balance * decimal.MinusOne, ref batch);
                }
            }
            DataHelper.SetProgress(60);
            // Both ledger tables are deleted by the same column condition on documentNo. Each
            // table needs its own StartTable, AddCondition and AddStatement sequence.
            batch.StartTable(BatchWriter.BatchOperation.Delete, this.primaryLedgerKey);
            batch.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), documentNo, string.Empty);
            batch.AddStatement();
            DataHelper.SetProgress(80);
            batch.StartTable(BatchWriter.BatchOperation.Delete, this.secondaryLedgerKey);
            batch.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), documentNo, string.Empty);
            batch.AddStatement();
            // Execute returns 0 on success. batch is set to null afterwards, so the writer is not
            // reused.
            int result = batch.Execute(out error);
            batch = null;
            if (result == 0)
            {
                this.journalPoster.ReleaseBatch(this.batchKey);
                // An audit entry is written only when isLocked2 is false.
                if (!this.isLocked2)
                {
                    AuditLog.Write(AuditLog.AuditAction.Delete, this.branchCode, StringResolver.Get(-1292033610), string.Empty, documentNo, AuditLog.AuditSource.Transaction, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.CompanyCode, System.DateTime.Now, AppInfo.ModuleName, System.Windows.Forms.Application.ProductVersion, this.licenseKey);
                }
                // The approval is recorded only when the connection mode is Approval.
                if (AppSettings.ConnectionMode == AppSettings.AccessMode.Approval)
                {
                    dialog.RecordApproval(this.branchCode, DataHelper.EditMode.Delete, documentNo, string.Empty);
                }
                // After success, the form is reset, the number stores are written as in New mode,
                // and other open forms are refreshed.
                this.ResetForm();
                if (this.aaks.Text.Trim().ToUpper() != StringResolver.Get(-1292803582))
                {
                    this.codeStore.WriteValue(number);
                }
                this.nameStore.WriteValue(this.offsetCode);
                this.mode = DataHelper.EditMode.View;
                this.UpdateControls();
                DataHelper.SetProgress(100);
                this.RefreshOpenForms();
                return;
            }
            // Any non-zero Execute result shows the failure message together with the error text
            // returned by Execute.
            message = string.Format(StringResolver.Get(-1292325627), number);
            DialogLauncher.ShowMessageDialog(message, error);
        }
    }

    /// <summary>
    /// Queues stock reversals on the caller's batch for each detail row of documentNo. For purchase
    /// and purchase-return branch codes it also queues movement and cost reversals (perpetual mode)
    /// or transfer reversals (periodic mode). It queues only and never executes the batch.
    /// </summary>
    private void PostDetails(string documentNo, ref BatchWriter batch)
    {
        DataTable table;
        string query = StringResolver.Get(-1292033715);
        table = null;
        // The batch is switched to Select for this query. The same batch then continues to receive
        // the reversal statements.
        batch.SetOperation(BatchWriter.BatchOperation.Select);
        batch.SetCommand(query);
        batch.AddParameter(StringResolver.Get(-1292813033), documentNo);
        // A query result above zero clears the batch, so the caller stops without executing it.
        // No table queues no reversals, and the caller's batch still goes ahead.
        if (batch.Query(ref table) > 0)
        {
            batch = null;
            return;
        }
        if (table == null)
        {
            return;
        }
        foreach (DataRow row in table.Rows)
        {
            // Every detail row gets a stock reversal whatever the branch code, with the final
            // amount argument fixed at zero.
            this.journalPoster.ReverseStock(DataHelper.ToText(row[StringResolver.Get(-1292190550)]), DataHelper.ToText(row[StringResolver.Get(-1292460482)]), DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292190532)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292813691)]), 0m, ref batch);
            // Branch codes other than Purchase and PurchaseReturn get only the stock reversal
            // above.
            if (this.branchCode.Equals(AccountTypes.Purchase) || this.branchCode.Equals(AccountTypes.PurchaseReturn))
            {
                if (AppSettings.StockMode == AppSettings.CalculationMode.Perpetual)
                {
                    this.journalPoster.ReverseMovement(DataHelper.ToText(row[StringResolver.Get(-1292791929)]), documentNo, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), ref batch);
                    this.journalPoster.ReverseCost(DataHelper.ToText(row[StringResolver.Get(-1292764193)]), this.contraAccount, DataHelper.ToText(row[StringResolver.Get(-1292764272)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292813691)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]), DataHelper.ToText(row[StringResolver.Get(-1292819850)]), false, ref batch);
                }
                else if (AppSettings.StockMode == AppSettings.CalculationMode.Periodic)
                {
                    this.journalPoster.ReverseTransfer(DataHelper.ToText(row[StringResolver.Get(-1292791929)]), DataHelper.ToText(row[StringResolver.Get(-1292817311)]), DataHelper.ToText(row[StringResolver.Get(-1292426256)]), DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292813691)]), DataHelper.ToText(row[StringResolver.Get(-1292764272)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292338307)]), ref batch);
                }
            }
        }
        table = null;
    }

    /// <summary>
    /// Adds one grid row for each component row that summaries.GetComponents returns for itemCode,
    /// all under parentKey. Each row is priced with GetPrice without a price code.
    /// </summary>
    private void CopyEntries(string itemCode, string parentKey)
    {
        DataRow newRow;
        decimal quantity;
        // index starts at 1 and goes into the generated key, keeping keys distinct within one call
        // when the tick values are equal.
        int index = 1;
        foreach (DataRow source in this.summaries.GetComponents(itemCode).Rows)
        {
            string unit;
            decimal price;
            string accountId = DataHelper.ToText(source[StringResolver.Get(-1292801657)]);
            string component = DataHelper.ToText(source[StringResolver.Get(-1292658218)]);
            unit = DataHelper.ToText(source[StringResolver.Get(-1292763996)]);
            // accountLookup.EditValue must be non-null here too. It is re-read on every iteration.
            string account = ((object)this.accountLookup.EditValue).ToString();
            quantity = DataHelper.ToDecimal(source[StringResolver.Get(-1292803198)]);
            decimal amount = System.Convert.ToDecimal(this.amountEdit.EditValue);
            price = this.journalPoster.GetPrice(component, account, unit, quantity, this.modeCombo.Text, amount);
            // The total is the plain product, with no rounding and no percentage reduction. For
            // example, 2.5 * 4.20 = 10.50. ApplyPricing recomputes it later in its own way.
            decimal total = quantity * price;
            string key = StringResolver.Get(-1292815795) + this.codeEdit.Text + StringResolver.Get(-1292815795) + itemCode + StringResolver.Get(-1292815795) + System.DateTime.Now.Ticks.ToString() + StringResolver.Get(-1292815795) + index.ToString();
            newRow = this.gridTable.NewRow();
            newRow[StringResolver.Get(-1292764032)] = itemCode;
            newRow[StringResolver.Get(-1292658103)] = DataHelper.ToText(source[StringResolver.Get(-1292658103)]);
            newRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292793909);
            newRow[StringResolver.Get(-1292819850)] = DataHelper.ToText(source[StringResolver.Get(-1292033226)]);
            newRow[StringResolver.Get(-1292813052)] = key;
            newRow[StringResolver.Get(-1292233167)] = parentKey;
            newRow[StringResolver.Get(-1292658218)] = DataHelper.ToText(source[StringResolver.Get(-1292658218)]);
            newRow[StringResolver.Get(-1292782629)] = DataHelper.ToText(source[StringResolver.Get(-1292782629)]);
            newRow[StringResolver.Get(-1292803198)] = quantity;
            newRow[StringResolver.Get(-1292763996)] = unit;
            newRow[StringResolver.Get(-1292764141)] = price;
            newRow[StringResolver.Get(-1292790349)] = total;
            newRow[StringResolver.Get(-1292801657)] = accountId;
            this.gridTable.Rows.Add(newRow);
            index++;
        }
    }

    /// <summary>
    /// Calls SaveVoucher with its flag set to true and shows the wait cursor while it runs. The
    /// error text it returns is not used here.
    /// </summary>
    private void OnSyncClicked(object sender, EventArgs e)
    {
        DataHelper.ShowWaitCursor();
        string error = string.Empty;
        this.SaveVoucher(true, out error);
        DataHelper.HideWaitCursor();
    }

    /// <summary>
    /// Requires Create access. While the form is in Edit or New mode it only shows a message.
    /// Otherwise it switches to New, clears the fields, updates the controls, prepares a new
    /// document and focuses aaks.
    /// </summary>
    private void OnCancelClicked(object sender, EventArgs e)
    {
        if (!this.accessChecker.HasAccess(StringResolver.Get(-1292035416), AccessChecker.AccessLevel.Create, true, out this.licenseKey))
        {
            return;
        }
        // Revise and View modes are not blocked here, so a form in either mode goes straight to
        // New.
        if (this.mode == DataHelper.EditMode.Edit || this.mode == DataHelper.EditMode.New)
        {
            System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.Get(-1292800457), this.aaks.EditValue), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question);
            return;
        }
        this.mode = DataHelper.EditMode.New;
        this.ClearFields();
        this.UpdateControls();
        this.PrepareNew();
        this.aaks.Focus();
    }

    /// <summary>
    /// Runs SaveRecord with the confirmation prompt enabled, between the wait-cursor calls.
    /// </summary>
    private void OnSaveClicked(object sender, EventArgs e)
    {
        DataHelper.ShowWaitCursor();
        this.SaveRecord(true);
        DataHelper.HideWaitCursor();
    }

    private void OnCloseClicked(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Deletes the selected grid row after a usage check and a confirmation. For rows whose type
    /// differs from one resolved value, it also removes the matching rows from itemsTable by the
    /// row key.
    /// </summary>
    private void OnDeleteClicked(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        string rowKey = string.Empty;
        string type = string.Empty;
        string documentNo = this.documentNumber.Trim();
        try
        {
            // With no selected row, indexing the selection array throws. The empty catch then
            // leaves itemCode empty, which leads to the message below. A null cell value also
            // throws, so fields after that cell keep their empty defaults.
            rowHandle = this.gridView.GetSelectedRows()[0];
            itemCode = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
            rowKey = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292813052)).ToString();
            type = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292819850)).ToString();
        }
        catch (System.Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.Get(-1292190919)), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            return;
        }
        // Under perpetual stock mode, usage of this row key within the document blocks the delete.
        if (AppSettings.StockMode == AppSettings.CalculationMode.Perpetual && this.journalPoster.ValidateUsage(rowKey, documentNo, true) != 0)
        {
            return;
        }
        if (System.Windows.Forms.MessageBox.Show(string.Format(
                StringResolver.Get(-1292794777), itemCode), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
        {
            // The same handle is selected again after the delete, so the row that moved into that
            // position becomes the selection.
            this.gridView.DeleteRow(rowHandle);
            this.gridView.SelectRow(rowHandle);
            if (!type.Equals(StringResolver.Get(-1292827420)))
            {
                Messages.RemoveRows(this.itemsTable, rowKey);
            }
            // Accepting changes commits the deletion, so the removed row no longer shows as
            // Deleted in the grid's table.
            DataHelper.AcceptChanges((DataTable)this.grid.DataSource);
            this.UpdateTotals();
            this.gridView.SelectRow(rowHandle);
        }
    }

    /// <summary>
    /// Opens DetailForm2 for the selected row, passing the product of unit price and quantity as
    /// the line total. It refreshes the details and sets hasChanges only if the dialog committed.
    /// </summary>
    private void OnEditClicked(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        string editFlag = string.Empty;
        string status = string.Empty;
        string rowKey = string.Empty;
        decimal quantity;
        quantity = 0m;
        decimal unitPrice;
        unitPrice = 0m;
        this.aaks.Text.Trim();
        try
        {
            rowHandle = this.gridView.GetSelectedRows()[0];
            itemCode = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
            rowKey = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292813052)).ToString();
            this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292763996)).ToString();
            editFlag = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292658103)).ToString();
            // These casts require decimal cell values. A failed cast is swallowed, leaving the
            // remaining values at their defaults while itemCode is already set.
            quantity = (decimal)this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292803198));
            unitPrice = (decimal)this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292202894));
            status = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292789343)).ToString();
        }
        catch (System.Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.Get(-1292190666)), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            return;
        }
        // Rows whose edit flag equals this resolved value are refused with a message before the
        // dialog opens.
        if (editFlag.Equals(StringResolver.Get(-1292826732)))
        {
            System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.Get(-1292190243)), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            return;
        }
        // For example, a unit price of 12.5 and a quantity of 4 pass a line total of 50.
        decimal lineTotal = unitPrice * quantity;
        DetailForm2 detailForm = new DetailForm2(itemCode, rowKey, null, this.documentNumber, lineTotal, this.branchCode, status, this.itemsTable, this.detailTable);
        detailForm.SetSearchText(this.bankEdit.Text);
        detailForm.ShowDialog();
        if (detailForm.HasCommitted())
        {
            this.RefreshDetails();
            this.hasChanges = true;
        }
    }

    private void OnNoOpClicked(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Reads the newly selected row, hands its item code, unit and type to detailPresenter, and
    /// sets which buttons and which column are enabled. For rows with an item code, it caches the
    /// row's numbers in the selected* fields.
    /// </summary>
    private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty,
               unit,
               editFlag = string.Empty,
               detailFlag = string.Empty;
        string postFlag = string.Empty;
        string type = string.Empty;
        unit = string.Empty;
        decimal total,
                rate,
                value,
                cost,
                extra;
        total = 0m;
        rate = 0m;
        value = 0m;
        cost = 0m;
        extra = 0m;
        try
        {
            rowHandle = this.gridView.GetSelectedRows()[0];
            itemCode = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
            editFlag = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292658103)).ToString();
            detailFlag = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292658086)).ToString();
            type = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292819850)).ToString();
            unit = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292763996)).ToString();
            // Convert.ToDecimal turns a null cell into 0. A null on any of the ToString calls
            // throws, and the empty catch leaves the later values at their defaults.
            total = System.Convert.ToDecimal(this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764141)));
            rate = System.Convert.ToDecimal(this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292874886)));
            value = System.Convert.ToDecimal(this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292875628)));
            cost = System.Convert.ToDecimal(this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292875691)));
            extra = System.Convert.ToDecimal(this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292875758)));
            postFlag = this.gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292658165)).ToString();
            this.detailPresenter.SetItemCode(itemCode);
            this.detailPresenter.SetUnit(unit);
            this.detailPresenter.SetType(type);
        }
        catch (System.Exception)
        {
        }
        if (rowHandle < 0)
        {
            if (this.aany.SelectedTabPage == this.listTab)
            {
                this.editableColumn.OptionsColumn.AllowEdit = true;
            }
            else
            {
                this.editableColumn.OptionsColumn.AllowEdit = false;
            }
        }
        else
        {
            this.editableColumn.OptionsColumn.AllowEdit = false;
        }
        // A pending refresh is handled here on the next selection change, and the flag is cleared
        // so totals are recomputed only once.
        if (this.needsRefresh)
        {
            this.UpdateTotals();
            this.needsRefresh = false;
        }
        // Without an item code, all four row buttons are disabled. The method then returns before
        // the cached values, image or unit list are updated, so the previous row's values stay
        // cached.
        if (itemCode.Equals(string.Empty))
        {
            this.editButton.Enabled = false;
            this.editButton2.Enabled = false;
            this.deleteButton.Enabled = false;
            this.postButton.Enabled = false;
            return;
        }
        // The two edit buttons follow the row's own flags. Each is enabled only when its flag
        // equals the same resolved value.
        if (editFlag.Equals(StringResolver.Get(-1292826780)))
        {
            this.editButton.Enabled = true;
        }
        else
        {
            this.editButton.Enabled = false;
        }
        if (detailFlag.Equals(StringResolver.Get(-1292826780)))
        {
            this.editButton2.Enabled = true;
        }
        else
        {
            this.editButton2.Enabled = false;
        }
        // isLocked disables the post button whatever the row's post flag holds.
        if (this.isLocked)
        {
            this.postButton.Enabled = false;
        }
        else if (postFlag.Equals(StringResolver.Get(-1292035264)))
        {
            this.postButton.Enabled = true;
        }
        else
        {
            this.postButton.Enabled = false;
        }
        this.editableColumn.OptionsColumn.AllowEdit = false;
        this.selectedTotal = total;
        this.selectedRate = rate;
        this.selectedValue = value;
        this.selectedCost = cost;
        this.selectedExtra = extra;
        // selectedKey receives the row's unit value.
        this.selectedKey = unit;
        this.summaries.ShowImage(itemCode, this.imageBox, this.aamp);
        // The unit repository is rebound for the selected item, so unit choices match that item.
        this.comboLoader.BindUnits(this.statusRepository, itemCode);
    }
}
