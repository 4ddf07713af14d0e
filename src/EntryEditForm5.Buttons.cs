/*
 * Loads a document's rows from the database into form-bound tables, recalculates prices, rates and
 * amounts on the grid rows, and saves or reverses the document by queuing statements on one
 * BatchWriter that commits at the end. Each load method sets a command and its parameters, calls
 * Fill, and returns on a positive Fill result before it clears its target table, so a failed read
 * keeps the rows already shown. SaveRecord checks permission, document status and stock
 * validation, asks the user to confirm, and in Edit or View mode queues ledger, journal, stock and
 * per-entry reversals plus deletes before a single Commit. A step that fails returns before
 * Commit. The grid handlers read the selected row inside a try block with an empty catch, so a
 * failed read leaves defaults such as an empty item code, and the handler stops on that.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class EntryEditForm5 : XtraForm
{
    /// <summary>
    /// Rebuilds entryRows from the document's query result and skips any row whose key is already
    /// in customersTable.
    /// </summary>
    private void LoadItems(string documentNo)
    {
        database.SetCommand(StringResolver.Get(-1292024377));
        database.AddParameter(StringResolver.Get(-1292152701), documentNo);
        DataTable table = null;
        if (database.Fill(StringResolver.Get(-1292815181), ref table, true) > 0)
        {
            return;
        }
        // Clearing comes after the Fill check, so entryRows is emptied only once a read has
        // succeeded.
        ClearEntryRows();
        if (table != null)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                string key = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292149093)]);
                // FindRowIndex gives -1 for a key not in customersTable, and only those rows are
                // copied; if customersTable holds key A and the query returns A and B, only B is
                // added.
                if (DataHelper.FindRowIndex(customersTable, StringResolver.Get(-1292149093), key) == -1)
                {
                    DataRow row = entryRows.NewRow();
                    row[StringResolver.Get(-1292813052)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292813052)]);
                    // This target column is filled from a different source column than the one it
                    // writes.
                    row[StringResolver.Get(-1292194248)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292534664)]);
                    row[StringResolver.Get(-1292193834)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292806155)]);
                    // Every added row gets the same fixed status value from the resolver, not a
                    // value from the query.
                    row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
                    row[StringResolver.Get(-1292764032)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292764032)]);
                    row[StringResolver.Get(-1292149093)] = key;
                    row[StringResolver.Get(-1292764141)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292764141)]);
                    row[StringResolver.Get(-1292193831)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292817311)]);
                    entryRows.Rows.Add(row);
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds customersTable from the query filtered by both the document number and companyId.
    /// </summary>
    private void LoadDetails(string documentNo)
    {
        database.SetCommand(StringResolver.Get(-1292024506));
        database.AddParameter(StringResolver.Get(-1292803658), documentNo);
        database.AddParameter(StringResolver.Get(-1292727336), companyId);
        DataTable table = null;
        if (database.Fill(StringResolver.Get(-1292638781), ref table, true) > 0)
        {
            return;
        }
        ClearCustomers();
        if (table != null)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = customersTable.NewRow();
                row[StringResolver.Get(-1292813052)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292813052)]);
                row[StringResolver.Get(-1292149384)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292149384)]);
                row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
                row[StringResolver.Get(-1292764032)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292764032)]);
                row[StringResolver.Get(-1292149093)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292149093)]);
                // This column is converted with ToDecimal, while the others on this row are stored
                // as text.
                row[StringResolver.Get(-1292764141)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Get(-1292764141)]);
                customersTable.Rows.Add(row);
            }
        }
    }

    /// <summary>
    /// Rebuilds detailRows from the document's query result, copying each source row without
    /// filtering.
    /// </summary>
    private void LoadRecords(string documentNo)
    {
        database.SetCommand(StringResolver.Get(-1292024529));
        database.AddParameter(StringResolver.Get(-1292803658), documentNo);
        DataTable table = null;
        if (database.Fill(StringResolver.Get(-1292815181), ref table, true) > 0)
        {
            return;
        }
        ClearDetailRows();
        if (table != null)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = detailRows.NewRow();
                row[StringResolver.Get(-1292813052)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292813052)]);
                row[StringResolver.Get(-1292233167)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292233167)]);
                row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
                row[StringResolver.Get(-1292658103)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292658103)]);
                // This target column is filled from a different source column than the one it
                // writes.
                row[StringResolver.Get(-1292819850)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292033226)]);
                row[StringResolver.Get(-1292764032)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292764032)]);
                row[StringResolver.Get(-1292658218)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292658218)]);
                row[StringResolver.Get(-1292782629)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292782629)]);
                row[StringResolver.Get(-1292803198)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Get(-1292803198)]);
                row[StringResolver.Get(-1292763996)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292763996)]);
                row[StringResolver.Get(-1292025940)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Get(-1292025940)]);
                row[StringResolver.Get(-1292025924)] = DataHelper.ToText(table.Rows[i][StringResolver.Get(-1292025924)]);
                row[StringResolver.Get(-1292764141)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Get(-1292764141)]);
                row[StringResolver.Get(-1292790349)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Get(-1292790349)]);
                detailRows.Rows.Add(row);
            }
        }
    }

    /// <summary>
    /// Rebuilds totalRows from the query and sums the amount column into the totalAmount field.
    /// </summary>
    private void LoadTotals(string documentNo)
    {
        database.SetCommand(StringResolver.Get(-1292025246));
        database.AddParameter(StringResolver.Get(-1292194791), documentNo);
        DataRow newRow;
        DataTable table = null;
        if (database.Fill(StringResolver.Get(-1292815181), ref table, true) > 0)
        {
            return;
        }
        ClearTotalRows();
        // The total is reset only after a successful read; a failed read returns earlier and keeps
        // the previous total.
        totalAmount = default(decimal);
        foreach (DataRow row in table.Rows)
        {
            newRow = totalRows.NewRow();
            newRow[StringResolver.Get(-1292165310)] = DataHelper.ToText(row[StringResolver.Get(-1292165310)]);
            newRow[StringResolver.Get(-1292165291)] = DataHelper.ToDecimal(row[StringResolver.Get(-1292194736)]);
            newRow[StringResolver.Get(-1292165277)] = DataHelper.ToDecimal(row[StringResolver.Get(-1292194736)]);
            // Each row adds its amount, so two rows of 10.50 and 4.25 leave totalAmount at 14.75.
            totalAmount += DataHelper.ToDecimal(row[StringResolver.Get(-1292194736)]);
            totalRows.Rows.Add(newRow);
        }
    }

    /// <summary>
    /// Reprices every row of the grid's bound table with calculator.GetPrice, using the row's item,
    /// unit and quantity with the form's customer, type and rate, and then refreshes the totals.
    /// </summary>
    private void RecalculateAmounts()
    {
        decimal price;
        DataTable table = (DataTable)gridControl.DataSource;
        string itemCode = string.Empty;
        string unit = string.Empty;
        price = default(decimal);
        decimal quantity;
        quantity = default(decimal);
        // ToggleRateEdit runs before the null check, so the rate editor's state is updated even
        // when the grid has no data source.
        ToggleRateEdit();
        if (table == null)
        {
            return;
        }
        foreach (DataRow row in table.Rows)
        {
            // BeginEdit and EndEdit group the column writes on each row into one edit.
            row.BeginEdit();
            itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
            unit = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
            quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
            // customerLookUp.EditValue is read with Convert.ToString, so a null customer is priced
            // as no customer.
            price = calculator.GetPrice(itemCode, Convert.ToString(customerLookUp.EditValue), unit, quantity, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue));
            // The price is rounded to AppSettings.AmountDecimals before it is stored and before
            // the amount is computed from it.
            price = Math.Round(price, AppSettings.AmountDecimals);
            row[StringResolver.Get(-1292764141)] = price;
            // Division binds before subtraction, so amount = (price - discount / 100 * price) *
            // quantity, rounded; price 20, discount 10, quantity 3 gives (20 - 2) * 3 = 54.
            row[StringResolver.Get(-1292790349)] = Math.Round((price - DataHelper.ToDecimal(row[StringResolver.Get(-1292874886)]) / new decimal(100) * price) * DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), AppSettings.AmountDecimals);
            // Every repriced row gets the same resolver status value that RecalculateRows writes
            // to changed rows.
            row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292793913);
            row.EndEdit();
        }
        // Totals and the percent amount are refreshed once after all rows; RecalcPercentAmount is
        // an event handler called directly with null sender and arguments.
        UpdateTotals();
        RecalcPercentAmount(null, null);
    }

    /// <summary>
    /// Disables the rate editor when the type combo text exactly equals AppSettings.BaseCurrency,
    /// with a case-sensitive comparison, and enables it otherwise.
    /// </summary>
    private void ToggleRateEdit()
    {
        if (typeCombo.Text.Equals(AppSettings.BaseCurrency))
        {
            rateEdit.Enabled = false;
            return;
        }
        rateEdit.Enabled = true;
    }

    /// <summary>
    /// For each grid row, when the action combo matches the first resolver value, looks up a rate
    /// and currency and converts the row's amount; any other action text zeroes rate and converted
    /// amount and blanks the currency.
    /// </summary>
    private void RecalculateRows()
    {
        string currency;
        decimal rate, amount, convertedAmount;
        string itemCode, parentCode;
        DataTable table = (DataTable)gridControl.DataSource;
        itemCode = string.Empty;
        parentCode = string.Empty;
        currency = string.Empty;
        rate = default(decimal);
        if (table == null)
        {
            return;
        }
        foreach (DataRow row in table.Rows)
        {
            row.BeginEdit();
            itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
            parentCode = DataHelper.ToText(row[StringResolver.Get(-1292149384)]);
            // The currency read here is replaced by each rate lookup in the first branch and
            // blanked in the others.
            currency = DataHelper.ToText(row[StringResolver.Get(-1292745024)]);
            if (actionCombo.Text.Equals(StringResolver.Get(-1292612818)))
            {
                amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]);
                convertedAmount = default(decimal);
                // Rows with no parent code take their rate from the priceMode branches; rows with
                // a parent code use GetSupplierRate with the item and parent codes.
                if (parentCode.Equals(string.Empty))
                {
                    // priceMode chooses the rate source: the item's own rate, the form's unitRate
                    // and fixedPrice fields, the rate of the document in codeEdit2, or the
                    // AppSettings defaults when no mode matches.
                    if (priceMode.Equals(StringResolver.Get(-1292812448)))
                    {
                        rate = calculator.GetItemRate(itemCode, out currency);
                        convertedAmount = calculator.ConvertAmount(amount, rate, currency);
                    }
                    else if (priceMode.Equals(StringResolver.Get(-1292827428)))
                    {
                        rate = unitRate;
                        currency = fixedPrice;
                        convertedAmount = calculator.ConvertAmount(amount, rate, currency);
                    }
                    else if (priceMode.Equals(StringResolver.Get(-1292827420)))
                    {
                        string documentCurrency;
                        // GetDocumentRate gives the currency through its out parameter, and that
                        // currency is copied into the row's currency.
                        rate = calculator.GetDocumentRate(codeEdit2.Text, out documentCurrency);
                        currency = documentCurrency;
                        convertedAmount = calculator.ConvertAmount(amount, rate, currency);
                    }
                    else
                    {
                        rate = AppSettings.DefaultRate;
                        currency = AppSettings.DefaultCurrency;
                        convertedAmount = calculator.ConvertAmount(amount, rate, currency);
                    }
                }
                else
                {
                    rate = calculator.GetSupplierRate(itemCode, parentCode, out currency);
                    convertedAmount = calculator.ConvertAmount(amount, rate, currency);
                }
                row[StringResolver.Get(-1292875567)] = rate;
                row[StringResolver.Get(-1292725084)] = convertedAmount;
                row[StringResolver.Get(-1292745024)] = currency;
            }
            else if (actionCombo.Text.Equals(StringResolver.Get(-1292730028)))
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
            // Rows already holding the status that AppendJournalRows gives to component rows keep
            // it; any other row is set to the changed status.
            if (!DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793909)))
            {
                row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292793913);
            }
            row.EndEdit();
        }
        // As in RecalculateAmounts, totals and the percent amount are refreshed after the loop.
        UpdateTotals();
        RecalcPercentAmount(null, null);
    }

    /// <summary>
    /// In Add mode, SaveRecord records the document code and switches to View. In Edit or View
    /// mode, it queues the reversal of the document on one batch and commits it. confirm controls
    /// whether the user is asked first and told about a blocked save.
    /// </summary>
    private void SaveRecord(bool confirm)
    {
        // Edit and View need Delete-level access; HasAccess also sets authorizedBy, which the
        // audit entry uses after a commit.
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.View)
        {
            if (!permissions.HasAccess(StringResolver.Get(-1292017893), AccessChecker.AccessLevel.Delete, true, out authorizedBy))
            {
                return;
            }
        }
        string message = string.Empty;
        string documentNo = currentNumber.Trim();
        string code = codeEdit.Text.Trim();
        // The status check is skipped when the current number equals the resolver value; a status
        // of 2 blocks the save, and a message is shown only when confirm is true.
        if (currentNumber.Trim().ToUpper() != StringResolver.Get(-1292803582) && calculator.CheckDocumentStatus(documentNo, companyId) == 2)
        {
            if (confirm)
            {
                message = string.Format(StringResolver.Get(-1292189994), code);
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return;
        }
        DataHelper.SetProgress(0);
        // A result of 2 from stockPoster.Validate stops the save before any prompt or batch work.
        if (stockPoster.Validate(documentNo, confirm) == 2)
        {
            return;
        }
        if (confirm)
        {
            if (editMode == DataHelper.EditMode.Add)
            {
                message = string.Format(StringResolver.Get(-1292190026), code);
            }
            else if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.View)
            {
                message = string.Format(StringResolver.Get(-1292665953), code);
            }
            // Answering No ends the save with nothing written; in a mode other than Add, Edit or
            // View the prompt text stays empty.
            if (MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
        }
        // The Add path queues no batch statements; it records the code in numberSequence unless it
        // equals the resolver value, then switches the form to View.
        if (editMode == DataHelper.EditMode.Add)
        {
            DataHelper.SetProgress(50);
            if (codeEdit.Text.Trim().ToUpper() != StringResolver.Get(-1292803582))
            {
                numberSequence.WriteValue(code);
            }
            editMode = DataHelper.EditMode.View;
            ApplyEditMode();
            DataHelper.SetProgress(100);
            return;
        }
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.View)
        {
            // From Begin to Commit, every statement the helpers queue goes into this one batch, so
            // a return before Commit leaves the database unchanged by this save.
            BatchWriter batch = new BatchWriter();
            string error = string.Empty;
            batch.Begin();
            DataHelper.SetProgress(30);
            ledgerPoster.WriteDefaults(documentNo, ref batch);
            // PostSummary runs only under Perpetual costing, and its failure ends the save before
            // the reversals are queued.
            if (AppSettings.CostingMode == AppSettings.CalculationMode.Perpetual)
            {
                if (!PostSummary(documentNo, ref batch))
                {
                    message = string.Format(StringResolver.Get(-1292325627), code);
                    DialogLauncher.ShowMessageDialog(message, string.Empty);
                    return;
                }
            }
            // Journal and stock reversals for the document and company are queued on the same
            // batch.
            calculator.ReverseJournal(documentNo, companyId, ref batch);
            calculator.ReverseStock(documentNo, companyId, ref batch);
            // The ledger, entry and commit failures show the same formatted message; a commit
            // failure also passes the error text to the dialog.
            if (!WriteLedgerEntries(documentNo, ref batch))
            {
                message = string.Format(StringResolver.Get(-1292325627), code);
                DialogLauncher.ShowMessageDialog(message, string.Empty);
                return;
            }
            DataHelper.SetProgress(50);
            if (!WriteEntries(documentNo, ref batch))
            {
                message = string.Format(StringResolver.Get(-1292325627), code);
                DialogLauncher.ShowMessageDialog(message, string.Empty);
                return;
            }
            DataHelper.SetProgress(60);
            // The document's rows in the creditAccount and debitAccount tables are queued for
            // deletion, matched on the document number.
            batch.SetTable(BatchWriter.BatchOperation.Delete, creditAccount);
            batch.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), documentNo, string.Empty);
            batch.AddStatement();
            DataHelper.SetProgress(80);
            batch.SetTable(BatchWriter.BatchOperation.Delete, debitAccount);
            batch.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), documentNo, string.Empty);
            batch.AddStatement();
            // A Commit result of 0 counts as success; any other value shows the error text and
            // leaves the form in its current mode.
            int result = batch.Commit(out error);
            if (result == 0)
            {
                // The audit entry is written with the Delete action unless suppressAudit is set.
                if (!suppressAudit)
                {
                    AuditLog.Write(AuditLog.AuditAction.Delete, companyId, StringResolver.Get(-1292018454), string.Empty, documentNo, AuditLog.AuditSource.Form, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetComputerName(), AppSettings.BranchCode, DateTime.Now, AppInfo.AppName, Application.ProductVersion, authorizedBy);
                }
                // OnSaved runs before the number sequence update and the switch to View mode.
                OnSaved();
                if (codeEdit.Text.Trim().ToUpper() != StringResolver.Get(-1292803582))
                {
                    numberSequence.WriteValue(code);
                }
                editMode = DataHelper.EditMode.View;
                ApplyEditMode();
                DataHelper.SetProgress(100);
                return;
            }
            message = string.Format(StringResolver.Get(-1292325627), code);
            DialogLauncher.ShowMessageDialog(message, error);
        }
    }

    /// <summary>
    /// Reads the document's account amounts and queues a negated balance and balance-history update
    /// for stockCode for each, then queues a delete of the document's rows.
    /// </summary>
    private bool WriteLedgerEntries(string documentNo, ref BatchWriter batch)
    {
        string accountCode = string.Empty;
        decimal amount;
        amount = default(decimal);
        database.SetCommand(StringResolver.Get(-1292019146));
        database.AddParameter(StringResolver.Get(-1292194791), documentNo);
        DataTable table = null;
        // A failed read queues nothing and returns false, and the caller ends the save before its
        // batch commits.
        if (database.Fill(StringResolver.Get(-1292815181), ref table, true) > 0)
        {
            return false;
        }
        foreach (DataRow row in table.Rows)
        {
            accountCode = DataHelper.ToText(row[StringResolver.Get(-1292165310)]);
            amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292194736)]);
            // Each amount is negated, so an account amount of 250 queues a change of -250 to both
            // the balance and its history.
            stockPoster.UpdateBalance(accountCode, stockCode, amount * decimal.MinusOne, decimal.Zero, ref batch);
            stockPoster.UpdateBalanceHistory(accountCode, stockCode, amount * decimal.MinusOne, decimal.Zero, ref batch);
        }
        // The delete is queued after the balance updates and runs in the same commit.
        batch.SetTable(BatchWriter.BatchOperation.Delete, StringResolver.Get(-1292225763));
        batch.AddCondition(StringResolver.Get(-1292194738), StringResolver.Get(-1292828373), documentNo, string.Empty);
        batch.AddStatement();
        return true;
    }

    /// <summary>
    /// Reads the document's entries through the batch itself and queues reversing postings for each
    /// entry, chosen by the costing mode.
    /// </summary>
    private bool WriteEntries(string documentNo, ref BatchWriter batch)
    {
        DataTable table;
        string entryId;
        string sql = StringResolver.Get(-1292025308);
        table = null;
        batch.SetOperation(BatchWriter.BatchOperation.Select);
        batch.SetSql(sql);
        batch.AddParameter(StringResolver.Get(-1292813033), documentNo);
        // A positive return from Fill stops the method: no per-entry reversal is queued, and the
        // false return ends the save before its batch commits.
        if (batch.Fill(ref table) > 0)
        {
            return false;
        }
        // A null table counts as success with nothing queued for entries.
        if (table == null)
        {
            return true;
        }
        foreach (DataRow row in table.Rows)
        {
            entryId = DataHelper.ToText(row[StringResolver.Get(-1292791929)]);
            // Perpetual costing queues an item link plus stock and warehouse movements with
            // negated quantities; Periodic costing queues a cost posting; any other mode queues
            // nothing for the row.
            if (AppSettings.CostingMode == AppSettings.CalculationMode.Perpetual)
            {
                calculator.PostItemLink(entryId, documentNo, DataHelper.ToText(row[StringResolver.Get(-1292136228)]), DataHelper.ToText(row[StringResolver.Get(-1292764193)]), ref batch);
                calculator.PostStockMovement(DataHelper.ToText(row[StringResolver.Get(-1292149384)]), DataHelper.ToText(row[StringResolver.Get(-1292195147)]), DataHelper.ToText(row[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]) * decimal.MinusOne, DataHelper.ToText(row[StringResolver.Get(-1292763996)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]), ref batch);
                calculator.PostWarehouseMovement(DataHelper.ToText(row[StringResolver.Get(-1292764193)]), warehouseCode, DataHelper.ToText(row[StringResolver.Get(-1292764272)]), decimal.MinusOne * DataHelper.ToDecimal(row[StringResolver.Get(-1292813691)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]), DataHelper.ToText(row[StringResolver.Get(-1292819850)]), false, ref batch);
            }
            else if (AppSettings.CostingMode == AppSettings.CalculationMode.Periodic)
            {
                // The net amount is the gross minus CalculateDiscount on that gross; if the
                // discount works out to 15 on a gross of 100, 85 is posted.
                decimal netAmount = DataHelper.ToDecimal(row[StringResolver.Get(-1292764389)]) - calculator.CalculateDiscount(DataHelper.ToDecimal(row[StringResolver.Get(-1292764389)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292745129)]), DataHelper.ToText(row[StringResolver.Get(-1292657885)]));
                string sourceCode = DataHelper.ToText(row[StringResolver.Get(-1292195147)]);
                calculator.PostCost(sourceCode, entryId, documentNo, codeEdit2.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292813691)]), DataHelper.ToText(row[StringResolver.Get(-1292764272)]), netAmount, DataHelper.ToDecimal(row[StringResolver.Get(-1292745063)]), ref batch);
            }
        }
        return true;
    }

    /// <summary>
    /// Adds one detailRows row for each component that itemViewer.GetComponents returns for
    /// itemCode, priced from the component code and tied to parentId.
    /// </summary>
    private void AppendJournalRows(string itemCode, string parentId)
    {
        DataRow newRow;
        decimal quantity;
        int index = 1;
        foreach (DataRow row in itemViewer.GetComponents(itemCode).Rows)
        {
            string unit;
            decimal price;
            string componentCode = DataHelper.ToText(row[StringResolver.Get(-1292658218)]);
            unit = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
            string customer = customerLookUp.EditValue.ToString();
            quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
            decimal rate = Convert.ToDecimal(rateEdit.EditValue);
            price = calculator.GetPrice(componentCode, customer, unit, quantity, typeCombo.Text, rate);
            // The amount is quantity times price with no rounding or discount; 2 at 7.5 gives 15.
            decimal amount = quantity * price;
            // The row id joins codeEdit2, the item code, the current ticks and a per-call index
            // that starts at 1, so rows added in one call differ even when their ticks match.
            string rowId = StringResolver.Get(-1292815795) + codeEdit2.Text + StringResolver.Get(-1292815795) + itemCode + StringResolver.Get(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Get(-1292815795) + index.ToString();
            newRow = detailRows.NewRow();
            newRow[StringResolver.Get(-1292764032)] = itemCode;
            newRow[StringResolver.Get(-1292658103)] = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
            newRow[StringResolver.Get(-1292819850)] = DataHelper.ToText(row[StringResolver.Get(-1292033226)]);
            // This status value is the one RecalculateRows leaves unchanged and the one that keeps
            // a deleted row out of the summary.
            newRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292793909);
            newRow[StringResolver.Get(-1292813052)] = rowId;
            // parentId is written to the parent-link column, which LoadRecords also fills from the
            // source rows.
            newRow[StringResolver.Get(-1292233167)] = parentId;
            newRow[StringResolver.Get(-1292658218)] = DataHelper.ToText(row[StringResolver.Get(-1292658218)]);
            newRow[StringResolver.Get(-1292782629)] = DataHelper.ToText(row[StringResolver.Get(-1292782629)]);
            newRow[StringResolver.Get(-1292803198)] = quantity;
            newRow[StringResolver.Get(-1292763996)] = unit;
            newRow[StringResolver.Get(-1292764141)] = price;
            newRow[StringResolver.Get(-1292790349)] = amount;
            detailRows.Rows.Add(newRow);
            index++;
        }
    }

    /// <summary>
    /// Calls TrySave with confirmation under a wait cursor and discards the error text it returns.
    /// </summary>
    private void HandleRefreshClick(object sender, EventArgs e)
    {
        DataHelper.ShowWaitCursor();
        string error = string.Empty;
        TrySave(true, out error);
        DataHelper.HideWaitCursor();
    }

    /// <summary>
    /// Needs Edit access; if the form is already in Edit or Add mode, it shows a message and leaves
    /// the form as it is.
    /// </summary>
    private void HandleCancelClick(object sender, EventArgs e)
    {
        if (!permissions.HasAccess(StringResolver.Get(-1292017893), AccessChecker.AccessLevel.Edit, true, out authorizedBy))
        {
            return;
        }
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Add)
        {
            MessageBox.Show(string.Format(StringResolver.Get(-1292800457), codeEdit.EditValue), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Question);
            return;
        }
        // The mode is set to Add before ResetForm and ApplyEditMode, so both run with the new
        // mode.
        editMode = DataHelper.EditMode.Add;
        ResetForm();
        viewMode = DataHelper.EditMode3.Normal;
        ApplyEditMode();
        FocusFirstEditor();
    }

    /// <summary>
    /// Runs a confirmed save under a wait cursor; every return path of SaveRecord comes back here
    /// to hide the cursor.
    /// </summary>
    private void HandleSaveClick(object sender, EventArgs e)
    {
        DataHelper.ShowWaitCursor();
        SaveRecord(true);
        DataHelper.HideWaitCursor();
    }

    private void HandleCloseClick(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Keeps a running amount per account in summaryRows: a new account adds a row, and an existing
    /// one has the amount added to its first match.
    /// </summary>
    private void AddToSummary(string accountCode, decimal amount)
    {
        DataRow newRow;
        // The filter is built by placing accountCode between two resolver strings.
        DataRow[] matches = summaryRows.Select(StringResolver.Get(-1292127677) + accountCode + StringResolver.Get(-1292823333));
        if (matches.Length == 0)
        {
            newRow = summaryRows.NewRow();
            newRow[StringResolver.Get(-1292165310)] = accountCode;
            newRow[StringResolver.Get(-1292127650)] = amount;
            summaryRows.Rows.Add(newRow);
            return;
        }
        DataRow existing = matches[0];
        decimal current = DataHelper.ToDecimal(existing[StringResolver.Get(-1292127650)]);
        // Two calls for one account, with 100 and then 40, leave 140 on its row.
        existing[StringResolver.Get(-1292127650)] = current + amount;
    }

    /// <summary>
    /// Removes the selected grid row after the user confirms, moves its amount into the summary
    /// unless it is a component row, and removes the matching customersTable row.
    /// </summary>
    private void HandleDeleteClick(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        string rowId = string.Empty;
        string status = string.Empty;
        string accountCode = string.Empty;
        decimal amount;
        amount = default(decimal);
        string documentNo = currentNumber.Trim();
        // If a cell read throws, the values not yet read keep their defaults; an empty item code
        // then ends the handler.
        try
        {
            rowHandle = gridView.GetSelectedRows()[0];
            itemCode = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
            rowId = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292813052)).ToString();
            gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292819850)).ToString();
            accountCode = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292127566)).ToString();
            status = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292789343)).ToString();
            amount = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292127317)));
        }
        catch (Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            return;
        }
        // The item status check is skipped when the current number equals the resolver value; a
        // status of 2 blocks the delete.
        if (currentNumber.Trim().ToUpper() != StringResolver.Get(-1292803582) && calculator.CheckItemStatus(documentNo, itemCode, rowId, companyId) == 2)
        {
            MessageBox.Show(string.Format(StringResolver.Get(-1292190641), itemCode), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (MessageBox.Show(string.Format(StringResolver.Get(-1292794777), itemCode), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            gridView.DeleteRow(rowHandle);
            gridView.SelectRow(rowHandle);
            // Only rows without the component status added by AppendJournalRows add their amount
            // to the summary.
            if (status != StringResolver.Get(-1292793909))
            {
                AddToSummary(accountCode, amount);
            }
            // After the matching customersTable row is removed by row id, the grid table is
            // renumbered and the totals recomputed.
            Messages.RemoveRow(customersTable, rowId);
            DataHelper.RenumberRows((DataTable)gridControl.DataSource);
            UpdateTotals();
        }
    }

    /// <summary>
    /// Opens DetailForm2 for the selected row, passing entryRows and customersTable, and reloads
    /// details when the dialog reports a commit.
    /// </summary>
    private void HandleEditRowClick(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        string parentCode;
        string type = string.Empty;
        string rowId = string.Empty;
        string unit = string.Empty;
        string status = string.Empty;
        string accountCode = string.Empty;
        parentCode = string.Empty;
        decimal quantity;
        quantity = default(decimal);
        decimal factor;
        factor = default(decimal);
        // The casts to decimal throw on a null cell; if the quantity cell is null, the item code
        // is already set, so the handler goes on with quantity, account code and factor at their
        // defaults.
        try
        {
            rowHandle = gridView.GetSelectedRows()[0];
            itemCode = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
            rowId = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292813052)).ToString();
            parentCode = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292149384)).ToString();
            unit = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292763996)).ToString();
            type = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292658103)).ToString();
            status = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292789343)).ToString();
            quantity = (decimal)gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292803198));
            _ = (decimal)gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764141));
            accountCode = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292127566)).ToString();
            calculator.GetUnitPrice(itemCode, unit, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue));
            factor = (decimal)gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292202894));
        }
        catch (Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.Get(-1292190666)), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // Rows of this type get a message and do not open the dialog.
        if (type.Equals(StringResolver.Get(-1292826732)))
        {
            MessageBox.Show(string.Format(StringResolver.Get(-1292190243)), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // entryRows is rebuilt for the parent code before it is handed to the dialog.
        LoadItems(parentCode);
        DetailForm2 detailForm;
        {
            // The dialog receives factor times quantity; a factor of 2.5 and a quantity of 4 pass
            // 10.
            decimal total = factor * quantity;
            detailForm = new DetailForm2(itemCode, rowId, null, parentCode, currentNumber, accountCode, total, companyId, status, customersTable, entryRows);
            detailForm.ShowDialog();
            if (detailForm.HasCommitted())
            {
                ReloadDetails();
            }
        }
    }

    private void HandleLoad(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Updates column editing, the delete button and the item preview for the newly selected grid
    /// row.
    /// </summary>
    private void HandleSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        string type = string.Empty;
        try
        {
            rowHandle = gridView.GetSelectedRows()[0];
            itemCode = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
            type = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292658103)).ToString();
        }
        catch (Exception)
        {
        }
        // The amount column is editable while no row handle was read; showing an item turns
        // editing off again further down.
        if (rowHandle < 0)
        {
            amountColumn.OptionsColumn.AllowEdit = true;
        }
        else
        {
            amountColumn.OptionsColumn.AllowEdit = false;
        }
        // Pending changes trigger one UpdateTotals call, and the flag is then cleared so the next
        // selection does not repeat it.
        if (hasPendingChanges)
        {
            UpdateTotals();
            hasPendingChanges = false;
        }
        if (itemCode.Equals(string.Empty))
        {
            deleteButton.Enabled = false;
            return;
        }
        // The delete button is enabled only for rows of this one type.
        if (type.Equals(StringResolver.Get(-1292826780)))
        {
            deleteButton.Enabled = true;
        }
        else
        {
            deleteButton.Enabled = false;
        }
        amountColumn.OptionsColumn.AllowEdit = false;
        // The item preview and unit list are refreshed only when a selected row has an item code.
        itemViewer.ShowItem(itemCode, picture, statusLabel);
        categoryLookup.BindUnits(categoryRepository, itemCode);
    }
}
