/*
 * Loads a document's pending, detail, schedule and summary rows into form-level DataTables. It
 * also recalculates prices and rate amounts on the grid's bound table and handles the save,
 * new-document, delete, details and selection events. Each Load method sets a command, adds
 * parameters and then fills a table; a fill result above 0 returns before the target table is
 * re-initialised. RecalculateAmounts and ApplyRateTypeRules rewrite every row of the bound table
 * and then refresh totals through UpdateTotals and PercentToAmountChanged. SaveChanges either
 * locks a Default-mode document after a stock write, or queues reversals and deletions for an
 * edited one in one BatchWriter, commits them together, reloads the header and locks.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;

public sealed partial class ItemEntryForm2 : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Fills pendingTable from the query for documentCode. Any fetched row whose item key already
    /// appears in detailsTable is left out, so the result depends on what detailsTable holds when
    /// this runs.
    /// </summary>
    private void LoadPendingItems(string documentCode) {
        // The one-argument call selects the command, the two-argument call binds documentCode to
        // it, and the ref call executes it.
        dataAccess.Query(StringResolver.Resolve(-1292024377));
        dataAccess.Query(StringResolver.Resolve(-1292152701), (object)documentCode);
        System.Data.DataTable result = null;
        // When the fill fails, this returns before InitPendingTable, so pendingTable keeps its
        // earlier rows.
        if (dataAccess.Query(StringResolver.Resolve(-1292815181), ref result, true)>0) {
            return;
        }
        InitPendingTable();
        if (result!=null) {
            for (int index = 0; index<result.Rows.Count; index++) {
                string itemKey = DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292149093)]);
                // An IndexOf result of -1 means the key is absent from detailsTable. Only those
                // rows are copied.
                if (DataHelper.IndexOf(detailsTable, StringResolver.Resolve(-1292149093), itemKey) == -1) {
                    System.Data.DataRow newRow = pendingTable.NewRow();
                    newRow[StringResolver.Resolve(-1292813052)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292813052)]);
                    // This column is filled from a differently named source column, as are the
                    // columns set below on the next and the last copy lines.
                    newRow[StringResolver.Resolve(-1292194248)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292534664)]);
                    newRow[StringResolver.Resolve(-1292193834)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292806155)]);
                    // Every loaded row gets the same fixed state value rather than a value from
                    // the query.
                    newRow[StringResolver.Resolve(-1292789343)] = (object)StringResolver.Resolve(-1292794809);
                    newRow[StringResolver.Resolve(-1292764032)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292764032)]);
                    newRow[StringResolver.Resolve(-1292149093)] = (object)itemKey;
                    newRow[StringResolver.Resolve(-1292764141)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292764141)]);
                    newRow[StringResolver.Resolve(-1292193831)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292817311)]);
                    pendingTable.Rows.Add(newRow);
                }
            }
        }
        result = null;
    }
    /// <summary>
    /// Fills detailsTable with the rows returned for documentCode and the form's branchCode. Unlike
    /// the other loaders, it copies rows without any duplicate check.
    /// </summary>
    private void LoadStockItems(string documentCode) {
        dataAccess.Query(StringResolver.Resolve(-1292024506));
        dataAccess.Query(StringResolver.Resolve(-1292803658), (object)documentCode);
        dataAccess.Query(StringResolver.Resolve(-1292727336), (object)branchCode);
        System.Data.DataTable result = null;
        if (dataAccess.Query(StringResolver.Resolve(-1292638781), ref result, true)>0) {
            return;
        }
        // Re-initialised only after a successful fill. On failure the existing detail rows stay as
        // they were.
        InitDetailsTable();
        if (result!=null) {
            for (int index = 0; index<result.Rows.Count; index++) {
                System.Data.DataRow newRow = detailsTable.NewRow();
                newRow[StringResolver.Resolve(-1292813052)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292813052)]);
                newRow[StringResolver.Resolve(-1292149384)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292149384)]);
                newRow[StringResolver.Resolve(-1292789343)] = (object)StringResolver.Resolve(-1292794809);
                newRow[StringResolver.Resolve(-1292764032)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292764032)]);
                newRow[StringResolver.Resolve(-1292149093)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292149093)]);
                // This column is stored as a decimal, while the other copied columns are stored as
                // text.
                newRow[StringResolver.Resolve(-1292764141)] = (object)DataHelper.ToDecimal(result.Rows[index][StringResolver.Resolve(-1292764141)]);
                detailsTable.Rows.Add(newRow);
            }
        }
        result = null;
    }
    /// <summary>
    /// Fills rowsTable for documentCode, copying text columns as text and quantity, price and
    /// amount-like columns as decimals through DataHelper.ToDecimal.
    /// </summary>
    private void LoadScheduleRows(string documentCode) {
        dataAccess.Query(StringResolver.Resolve(-1292024529));
        dataAccess.Query(StringResolver.Resolve(-1292803658), (object)documentCode);
        System.Data.DataTable result = null;
        if (dataAccess.Query(StringResolver.Resolve(-1292815181), ref result, true)>0) {
            return;
        }
        // Reached only when the fill result is 0 or below; a failed fill leaves rowsTable
        // untouched.
        InitRowsTable();
        if (result!=null) {
            for (int index = 0; index<result.Rows.Count; index++) {
                System.Data.DataRow newRow = rowsTable.NewRow();
                newRow[StringResolver.Resolve(-1292813052)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292813052)]);
                newRow[StringResolver.Resolve(-1292233167)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292233167)]);
                newRow[StringResolver.Resolve(-1292789343)] = (object)StringResolver.Resolve(-1292794809);
                newRow[StringResolver.Resolve(-1292658103)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292658103)]);
                // The target column is filled from a differently named source column.
                // GenerateSchedule uses the same mapping.
                newRow[StringResolver.Resolve(-1292819850)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292033226)]);
                newRow[StringResolver.Resolve(-1292764032)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292764032)]);
                newRow[StringResolver.Resolve(-1292658218)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292658218)]);
                newRow[StringResolver.Resolve(-1292782629)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292782629)]);
                newRow[StringResolver.Resolve(-1292803198)] = (object)DataHelper.ToDecimal(result.Rows[index][StringResolver.Resolve(-1292803198)]);
                newRow[StringResolver.Resolve(-1292763996)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292763996)]);
                newRow[StringResolver.Resolve(-1292025940)] = (object)DataHelper.ToDecimal(result.Rows[index][StringResolver.Resolve(-1292025940)]);
                newRow[StringResolver.Resolve(-1292025924)] = (object)DataHelper.ToText(result.Rows[index][StringResolver.Resolve(-1292025924)]);
                newRow[StringResolver.Resolve(-1292764141)] = (object)DataHelper.ToDecimal(result.Rows[index][StringResolver.Resolve(-1292764141)]);
                newRow[StringResolver.Resolve(-1292790349)] = (object)DataHelper.ToDecimal(result.Rows[index][StringResolver.Resolve(-1292790349)]);
                rowsTable.Rows.Add(newRow);
            }
        }
        result = null;
    }
    /// <summary>
    ///  获取汇总数据 
    /// </summary>
    private void LoadSummaryRows(string documentCode) {
        // Loads summary rows for documentCode into pendingTable2 and sums one amount column into
        // receivedAmount.
        dataAccess.Query(StringResolver.Resolve(-1292025246));
        dataAccess.Query(StringResolver.Resolve(-1292194791), (object)documentCode);
        System.Data.DataRow newRow;
        System.Data.DataTable result = null;
        if (dataAccess.Query(StringResolver.Resolve(-1292815181), ref result, true)>0) {
            return;
        }
        InitPendingTable2();
        // receivedAmount is reset before the loop, so it always equals the sum for this load only.
        // For example, rows of 10 and 5 leave it at 15.
        receivedAmount = default(decimal);
        foreach (System.Data.DataRow row in result.Rows) {
            newRow = pendingTable2.NewRow();
            newRow[StringResolver.Resolve(-1292165310)] = (object)DataHelper.ToText(row[StringResolver.Resolve(-1292165310)]);
            // Both target columns start with the same source amount.
            newRow[StringResolver.Resolve(-1292165291)] = (object)DataHelper.ToDecimal(row[StringResolver.Resolve(-1292194736)]);
            newRow[StringResolver.Resolve(-1292165277)] = (object)DataHelper.ToDecimal(row[StringResolver.Resolve(-1292194736)]);
            receivedAmount += DataHelper.ToDecimal(row[StringResolver.Resolve(-1292194736)]);
            pendingTable2.Rows.Add(newRow);
        }
    }
    /// <summary>
    /// Re-prices every row of the grid's bound table from the customer, unit, quantity, category
    /// and rate, then rebuilds the line amounts and totals.
    /// </summary>
    private void RecalculateAmounts() {
        decimal price;
        System.Data.DataTable table = (System.Data.DataTable)itemGrid.DataSource;
        string itemCode = string.Empty;
        string unit = string.Empty;
        price = default(decimal);
        decimal quantity;
        quantity = default(decimal);
        // Runs before the null check, so the rate editor's enabled state follows the category even
        // when no table is bound.
        UpdateRateEditState();
        if (table == null) {
            return;
        }
        foreach (System.Data.DataRow row in table.Rows) {
            row.BeginEdit();
            itemCode = DataHelper.ToText(row[StringResolver.Resolve(-1292764032)]);
            unit = DataHelper.ToText(row[StringResolver.Resolve(-1292763996)]);
            quantity = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292803198)]);
            // The price comes from calculator.ConvertPrice, which is given the row's item code,
            // unit and quantity together with the form's customer, category text and rate.
            price = calculator.ConvertPrice(itemCode, ((object)customerLookUp.EditValue).ToString(), unit, quantity, categoryCombo.Text, System.Convert.ToDecimal((object)rateEdit.EditValue));
            price = System.Math.Round(price, AppSettings.AmountDecimals);
            row[StringResolver.Resolve(-1292764141)] = (object)price;
            // Line amount = (price − percent / 100 × price) × quantity, rounded to AmountDecimals.
            // With price 20, 10 in the percent column and quantity 3, the amount is (20 − 2) × 3 =
            // 54.
            row[StringResolver.Resolve(-1292790349)] = (object)System.Math.Round((price-DataHelper.ToDecimal(row[StringResolver.Resolve(-1292874886)])/new decimal(100)*price)*DataHelper.ToDecimal(row[StringResolver.Resolve(-1292803198)]), AppSettings.AmountDecimals);
            // Rows in the state GenerateSchedule gives to new rows keep it. Every other recalculated
            // row is marked with this state.
            if (!DataHelper.ToText(row[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292793909))) {
                row[StringResolver.Resolve(-1292789343)] = (object)StringResolver.Resolve(-1292793913);
            }
            row.EndEdit();
        }
        // Totals are refreshed once after all rows change, not once per row.
        UpdateTotals();
        PercentToAmountChanged(null, null);
    }
    /// <summary>
    /// 结算币种是本位币时,汇率禁用
    /// </summary>
    private void UpdateRateEditState() {
        // rateEdit is disabled when the category text equals AppSettings.BaseCurrency and enabled
        // for any other value.
        if (categoryCombo.Text.Equals(AppSettings.BaseCurrency)) {
            rateEdit.Enabled = false;
            return;
        }
        rateEdit.Enabled = true;
    }
    /// <summary>
    /// Sets each row's rate, rate amount and rate unit from the mode chosen in modeCombo. Only the
    /// first mode computes values; the other two both zero the rate and rate amount and clear the
    /// unit.
    /// </summary>
    private void ApplyRateTypeRules() {
        string rateUnit;
        decimal rate, amount, rateAmount;
        string itemCode, batchCode;
        System.Data.DataTable table = (System.Data.DataTable)itemGrid.DataSource;
        itemCode = string.Empty;
        batchCode = string.Empty;
        rateUnit = string.Empty;
        rate = default(decimal);
        if (table == null) {
            return;
        }
        foreach (System.Data.DataRow row in table.Rows) {
            row.BeginEdit();
            itemCode = DataHelper.ToText(row[StringResolver.Resolve(-1292764032)]);
            batchCode = DataHelper.ToText(row[StringResolver.Resolve(-1292149384)]);
            rateUnit = DataHelper.ToText(row[StringResolver.Resolve(-1292745024)]);
            // In this mode the rate amount is always computed from the row's existing line amount,
            // so RecalculateAmounts should run first if prices have changed.
            if (modeCombo.Text.Equals(StringResolver.Resolve(-1292612818))) {
                amount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292790349)]);
                rateAmount = default(decimal);
                // Rows without a batch code take their rate from the source named by calcMethod.
                // Rows with a batch code always use the batch-specific rate.
                if (batchCode.Equals(string.Empty)) {
                    if (calcMethod.Equals(StringResolver.Resolve(-1292812448))) {
                        rate = calculator.GetItemRate(itemCode, out rateUnit);
                        rateAmount = calculator.CalculateRateAmount(amount, rate, rateUnit);
                    }
                    else if (calcMethod.Equals(StringResolver.Resolve(-1292827428))) {
                        // This branch uses the form's defaultPrice and fallbackUnit fields in
                        // place of a calculator lookup.
                        rate = defaultPrice;
                        rateUnit = fallbackUnit;
                        rateAmount = calculator.CalculateRateAmount(amount, rate, rateUnit);
                    }
                    else if (calcMethod.Equals(StringResolver.Resolve(-1292827420))) {
                        string customerUnit;
                        // The customer rate is looked up by codeEdit2.Text, not by the row's item.
                        rate = calculator.GetCustomerRate(codeEdit2.Text, out customerUnit);
                        rateUnit = customerUnit;
                        rateAmount = calculator.CalculateRateAmount(amount, rate, rateUnit);
                    }
                    else {
                        // Any other calcMethod value falls back to the application-wide default
                        // rate and unit.
                        rate = AppSettings.DefaultRate;
                        rateUnit = AppSettings.DefaultRateUnit;
                        rateAmount = calculator.CalculateRateAmount(amount, rate, rateUnit);
                    }
                }
                else {
                    rate = calculator.GetBatchRate(itemCode, batchCode, out rateUnit);
                    rateAmount = calculator.CalculateRateAmount(amount, rate, rateUnit);
                }
                row[StringResolver.Resolve(-1292875567)] = (object)rate;
                row[StringResolver.Resolve(-1292725084)] = (object)rateAmount;
                row[StringResolver.Resolve(-1292745024)] = (object)rateUnit;
            }
            else if (modeCombo.Text.Equals(StringResolver.Resolve(-1292730028))) {
                row[StringResolver.Resolve(-1292875567)] = (object)0;
                row[StringResolver.Resolve(-1292725084)] = (object)0;
                row[StringResolver.Resolve(-1292745024)] = (object)string.Empty;
            }
            else {
                row[StringResolver.Resolve(-1292875567)] = (object)0;
                row[StringResolver.Resolve(-1292725084)] = (object)0;
                row[StringResolver.Resolve(-1292745024)] = (object)string.Empty;
            }
            // As in RecalculateAmounts, rows in the GenerateSchedule state keep it and every other
            // row is re-marked.
            if (!DataHelper.ToText(row[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292793909))) {
                row[StringResolver.Resolve(-1292789343)] = (object)StringResolver.Resolve(-1292793913);
            }
            row.EndEdit();
        }
        UpdateTotals();
        PercentToAmountChanged(null, null);
    }
    /// <summary>点击保存按钮时触发
    /// editMode=0：直接保存
    /// editMode=1/2：反写库存/资金后保存
    /// 保存后editMode=3（不可操作状态）
    /// </summary>
    /// <param name="showPrompt">是否弹出窗口提示</param>
    private void SaveChanges(bool showPrompt) {
        // Only the Editing and Effective modes need Modify access. A Default-mode save skips this
        // check.
        if (editMode==DataHelper.EditMode.Editing||editMode==DataHelper.EditMode.Effective) {
            if (!licenseGuard.CheckAccess(StringResolver.Resolve(-1292017893), AccessChecker.AccessLevel.Modify, true, out licenseStatus)) {
                return;
            }
        }
        string message = string.Empty;
        string documentKey = searchKey.Trim();
        string documentCode = codeEdit.Text.Trim();
        // In Standard calculation mode, a nonzero result from ValidateDocument stops the save
        // before any prompt or write.
        if (AppSettings.CalcMode==AppSettings.CalculationMode.Standard&&calculator.ValidateDocument(string.Empty, documentKey, currencyCode, string.Empty)!=0) {
            return;
        }
        // The lock check is skipped when the trimmed, upper-cased searchKey equals the resolved
        // constant. Otherwise a CheckLocked result of 2 blocks the save, and the message appears
        // only when showPrompt is true.
        if (searchKey.Trim().ToUpper()!=StringResolver.Resolve(-1292803582)
            &&calculator.CheckLocked(documentKey, branchCode)==2) {
            if (showPrompt) {
                message = string.Format(StringResolver.Resolve(-1292189994), documentCode);
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return;
        }
        DataHelper.ShowProgress(0);
        // A Validate result of 2 from balancePoster ends the save. It runs after the progress
        // display has been set to 0.
        if (balancePoster.Validate(documentKey, showPrompt)==2) {
            return;
        }
        // When showPrompt is false, the save goes ahead without asking.
        if (showPrompt) {
            if (editMode==DataHelper.EditMode.Default) {
                message = string.Format(StringResolver.Resolve(-1292190026), documentCode);
            }
            else if (editMode==DataHelper.EditMode.Editing||editMode==DataHelper.EditMode.Effective) {
                message = string.Format(StringResolver.Resolve(-1292665953), documentCode);
            }
            if (MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No) {
                return;
            }
        }
        // In Default mode nothing is queued in a batch. Only the stock value is written, unless
        // codeEdit matches the same constant used for searchKey, and then the document is locked.
        if (editMode==DataHelper.EditMode.Default) {
            DataHelper.ShowProgress(50);
            if (codeEdit.Text.Trim().ToUpper()!=StringResolver.Resolve(-1292803582)) {
                stockUpdater.WriteValue(documentCode);
            }
            // editMode is set before ApplyEditMode so the controls reflect the Locked state.
            editMode = DataHelper.EditMode.Locked;
            ApplyEditMode();
            DataHelper.ShowProgress(100);
            return;
        }
        else if (editMode==DataHelper.EditMode.Editing||editMode==DataHelper.EditMode.Effective) {
            // All reversals and deletions below are queued on this one writer and take effect
            // together at Commit.
            BatchWriter writer = new BatchWriter();
            string error = string.Empty;
            writer.BeginTransaction();
            DataHelper.ShowProgress(30);
            if (AppSettings.CalcMode==AppSettings.CalculationMode.Standard) {
                // Posting reversal applies only in Standard calculation mode. The journal, batch
                // and stock reversals that follow run in every mode.
                calculator.ReversePostings(string.Empty, documentKey, branchCode, PriceCalculator.PostingFlag.Reverse, ref  writer);
            }
            journalWriter.DeleteEntries(documentKey, ref  writer);
            calculator.ReverseBatches(documentKey, branchCode, ref  writer);
            calculator.ReverseStock(documentKey, branchCode, ref  writer);
            // Any early return from here on skips Commit, so none of the queued reversals take
            // effect.
            if (!WritePriceAdjustments(documentKey, ref  writer)) {
                message = string.Format(StringResolver.Resolve(-1292325627), documentCode);
                DialogLauncher.ShowMessageDialog(message, string.Empty);
                return;
            }
            DataHelper.ShowProgress(50);
            if (!WriteJournalEntries(documentKey, ref  writer)) {
                message = string.Format(StringResolver.Resolve(-1292325627), documentCode);
                DialogLauncher.ShowMessageDialog(message, string.Empty);
                return;
            }
            DataHelper.ShowProgress(60);
            // Queues deletion of rows keyed by documentKey from the debitAccount table, and then
            // the same for creditAccount.
            writer.BeginCommand(BatchWriter.BatchOperation.Delete, debitAccount);
            writer.AddCondition(StringResolver.Resolve(-1292813033), StringResolver.Resolve(-1292828373), documentKey, string.Empty);
            writer.AddCommand();
            DataHelper.ShowProgress(80);
            writer.BeginCommand(BatchWriter.BatchOperation.Delete, creditAccount);
            writer.AddCondition(StringResolver.Resolve(-1292813033), StringResolver.Resolve(-1292828373), documentKey, string.Empty);
            writer.AddCommand();
            // A Commit result of 0 means success. Any other value shows the message together with
            // the error text returned by Commit.
            int result = writer.Commit(out error);
            writer = null;
            if (result==0) {
                // The audit record is skipped when auditSuppressed is set. The header reload and
                // locking happen either way.
                if (!auditSuppressed) { AuditLog.Write(AuditLog.AuditAction.Modify, branchCode, StringResolver.Resolve(-1292018454), string.Empty, documentKey, AuditLog.AuditSource.Desktop, AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetMachineName(), AppSettings.UserName, System.DateTime.Now, AppInfo.ModuleCode, Application.ProductVersion, licenseStatus); }
                LoadHeader(codeEdit.Text.Trim());
                if (codeEdit.Text.Trim().ToUpper()!=StringResolver.Resolve(-1292803582)) {
                    stockUpdater.WriteValue(documentCode);
                }
                editMode = DataHelper.EditMode.Locked;
                ApplyEditMode();
                DataHelper.ShowProgress(100);
                return;
            }
            else {
                message = string.Format(StringResolver.Resolve(-1292325627), documentCode);
                DialogLauncher.ShowMessageDialog(message, error);
            }
        }
    }
    /// <summary>
    /// 更新相关单账信息
    /// </summary>
    /// <param name="documentKey">编码</param>
    /// <param name="writer">批处理对象</param>
    private bool WritePriceAdjustments(string documentKey, ref BatchWriter writer) {
        // Queues reversing debit and credit postings for each adjustment row of the document, then
        // queues deletion of those rows. Returns false only when the read fails.
        string accountKey = string.Empty;
        decimal amount;
        amount = default(decimal);
        dataAccess.Query(StringResolver.Resolve(-1292019146));
        dataAccess.Query(StringResolver.Resolve(-1292194791), (object)documentKey);
        System.Data.DataTable result = null;
        // A result above 0 from Query means the read failed. Nothing is queued then, and the
        // false return ends the save before its batch commits.
        if (dataAccess.Query(StringResolver.Resolve(-1292815181), ref result, true)>0) {
            return false;
        }
        foreach (System.Data.DataRow row in result.Rows) {
            accountKey = DataHelper.ToText(row[StringResolver.Resolve(-1292165310)]);
            amount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292194736)]);
            // The amount is negated before posting. For example, a row amount of 120 posts −120 as
            // a debit and −120 as a credit against accountCode.
            balancePoster.PostDebit(accountKey, accountCode, amount*decimal.MinusOne, decimal.Zero, ref  writer);
            balancePoster.PostCredit(accountKey, accountCode, amount*decimal.MinusOne, decimal.Zero, ref  writer);
        }
        // The delete is queued after the reversing postings, so all of them commit in one batch.
        writer.BeginCommand(BatchWriter.BatchOperation.Delete, StringResolver.Resolve(-1292225763));
        writer.AddCondition(StringResolver.Resolve(-1292194738), StringResolver.Resolve(-1292828373), documentKey, string.Empty);
        writer.AddCommand();
        return true;
    }
    /// <summary>
    /// 更新批次库存账信息
    /// </summary>
    /// <param name="documentKey">编码</param>
    /// <param name="writer">批处理对象</param>
    private bool WriteJournalEntries(string documentKey, ref BatchWriter writer) {
        // Reverses stock or batch costs for each journal line of the document. The lines are read
        // through the same writer that carries the save's batch.
        System.Data.DataTable result;
        string sql = StringResolver.Resolve(-1292022328);
        result = null;
        writer.SetOperation(BatchWriter.BatchOperation.Select);
        writer.SetCommandText(sql);
        writer.AddParameter(StringResolver.Resolve(-1292813033), documentKey);
        // A Fill result above 0 means failure. The method then queues nothing, and the false
        // return ends the save before its batch commits.
        if (writer.Fill(ref result)>0) {
            return false;
        }
        // A successful read that returns no table counts as nothing to reverse, and the save
        // continues.
        if (result==null) {
            return true;
        }
        foreach (System.Data.DataRow row in result.Rows) {
            string lineKey = DataHelper.ToText(row[StringResolver.Resolve(-1292791929)]);
            if (AppSettings.CalcMode==AppSettings.CalculationMode.Standard) {
                // Standard mode posts the negated quantity back to stock for branchCode2.
                calculator.PostStock(DataHelper.ToText(row[StringResolver.Resolve(-1292764193)]), branchCode2, DataHelper.ToText(row[StringResolver.Resolve(-1292764272)]), decimal.MinusOne*DataHelper.ToDecimal(row[StringResolver.Resolve(-1292813691)]), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292534219)]), DataHelper.ToText(row[StringResolver.Resolve(-1292819850)]), false, ref writer);
            }
            else if (AppSettings.CalcMode==AppSettings.CalculationMode.ByBatch) {
                // Net amount = gross − CalculateDiscount(gross, …). For example, a gross of 100
                // with a computed discount of 15 gives 85, which is passed to PostBatchCost.
                decimal netAmount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292764389)])-calculator.CalculateDiscount(DataHelper.ToDecimal(row[StringResolver.Resolve(-1292764389)]), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292745129)]), DataHelper.ToText(row[StringResolver.Resolve(-1292657885)]));
                string sourceKey = DataHelper.ToText(row[StringResolver.Resolve(-1292195147)]);
                calculator.PostBatchCost(sourceKey, lineKey, documentKey, codeEdit2.Text, DataHelper.ToText(row[StringResolver.Resolve(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292813691)]), DataHelper.ToText(row[StringResolver.Resolve(-1292764272)]), netAmount, DataHelper.ToDecimal(row[StringResolver.Resolve(-1292745063)]), ref writer);
            }
        }
        result = null;
        return true;
    }
    /// <summary>
    /// 加载批次记录
    /// </summary>
    private void GenerateSchedule(string itemCode, string batchKey) {
        System.Data.DataRow newRow;
        decimal quantity;
        int sequence = 1;
        foreach (System.Data.DataRow row in setupRepository.GetBatches(itemCode).Rows) {
            string unit;
            decimal price;
            string sourceCode = DataHelper.ToText(row[StringResolver.Resolve(-1292658218)]);
            unit = DataHelper.ToText(row[StringResolver.Resolve(-1292763996)]);
            string customerCode = ((object)customerLookUp.EditValue).ToString();
            quantity = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292803198)]);
            decimal rate = System.Convert.ToDecimal((object)rateEdit.EditValue);
            // The price is converted using the batch row's own source code, not itemCode. The
            // amount below is quantity × price and is not rounded here.
            price = calculator.ConvertPrice(sourceCode, customerCode, unit, quantity, categoryCombo.Text, rate);
            decimal amount = quantity*price;
            // The line key combines codeEdit2, itemCode, the current tick count and the sequence
            // number with the resolved separator. The sequence starts at 1 and rises per row, so
            // rows created within the same tick still get distinct keys; the third batch row gets
            // 3.
            string lineKey = StringResolver.Resolve(-1292815795)+codeEdit2.Text+StringResolver.Resolve(-1292815795)+itemCode+StringResolver.Resolve(-1292815795)+System.DateTime.Now.Ticks.ToString()+StringResolver.Resolve(-1292815795)+sequence.ToString();
            newRow = rowsTable.NewRow();
            newRow[StringResolver.Resolve(-1292764032)] = (object)itemCode;
            newRow[StringResolver.Resolve(-1292658103)] = (object)DataHelper.ToText(row[StringResolver.Resolve(-1292658103)]);
            newRow[StringResolver.Resolve(-1292819850)] = (object)DataHelper.ToText(row[StringResolver.Resolve(-1292033226)]);
            newRow[StringResolver.Resolve(-1292789343)] = (object)StringResolver.Resolve(-1292793909);
            newRow[StringResolver.Resolve(-1292813052)] = (object)lineKey;
            newRow[StringResolver.Resolve(-1292233167)] = (object)batchKey;
            newRow[StringResolver.Resolve(-1292658218)] = (object)DataHelper.ToText(row[StringResolver.Resolve(-1292658218)]);
            newRow[StringResolver.Resolve(-1292782629)] = (object)DataHelper.ToText(row[StringResolver.Resolve(-1292782629)]);
            newRow[StringResolver.Resolve(-1292803198)] = (object)quantity;
            newRow[StringResolver.Resolve(-1292763996)] = (object)unit;
            newRow[StringResolver.Resolve(-1292764141)] = (object)price;
            newRow[StringResolver.Resolve(-1292790349)] = (object)amount;
            rowsTable.Rows.Add(newRow);
            sequence++;
        }
    }
    /// <summary>
    /// Runs ValidateAndSave with prompting, inside a wait indicator.
    /// </summary>
    private void OnGenerateClick(object sender, System.EventArgs e) {
        DataHelper.BeginWait();
        string message = string.Empty;
        ValidateAndSave(true, out message);
        DataHelper.EndWait();
    }
    /// <summary>
    /// 新增
    /// </summary>
    private void OnCancelClick(object sender, System.EventArgs e) {
        // Starting a new document needs Add access.
        if (!licenseGuard.CheckAccess(StringResolver.Resolve(-1292017893), AccessChecker.AccessLevel.Add, true, out licenseStatus)) {
            return;
        }
        // Blocked while the current document is in Editing or Default mode. The message names the
        // current code.
        if (editMode==DataHelper.EditMode.Editing||editMode==DataHelper.EditMode.Default) {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292800457), codeEdit.EditValue), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Question);
            return;
        }
        // The order matters: the mode is set and the form cleared before ApplyEditMode and
        // NewDocument set up the new document.
        editMode = DataHelper.EditMode.Default;
        ClearForm();
        saveStage = DataHelper.EditMode3.View;
        ApplyEditMode();
        NewDocument();
    }
    /// <summary>
    /// 保存
    /// </summary>
    private void OnSaveClick(object sender, System.EventArgs e) {
        // Saves with prompts inside a wait indicator.
        DataHelper.BeginWait();
        SaveChanges(true);
        DataHelper.EndWait();
    }
    /// <summary>
    /// 退出
    /// </summary>
    private void OnCloseClick(object sender, System.EventArgs e) {
        base.Close();
    }
    /// <summary>
    /// Adds amount to the totalsTable row for code, creating the row when the Select finds none. An
    /// existing 5 plus 3 becomes 8. When several rows match, only the first is updated.
    /// </summary>
    private void AddToTotals(string code, decimal amount) {
        System.Data.DataRow newRow;
        System.Data.DataRow[] found = totalsTable.Select(StringResolver.Resolve(-1292127677)+code+StringResolver.Resolve(-1292823333));
        if (found.Length==0) {
            newRow = totalsTable.NewRow();
            newRow[StringResolver.Resolve(-1292165310)] = (object)code;
            newRow[StringResolver.Resolve(-1292127650)] = (object)amount;
            totalsTable.Rows.Add(newRow);
            return;
        }
        System.Data.DataRow existing = found[0];
        decimal current = DataHelper.ToDecimal(existing[StringResolver.Resolve(-1292127650)]);
        existing[StringResolver.Resolve(-1292127650)] = (object)(current+amount);
    }
    /// <summary>
    /// 删除行
    /// </summary>
    private void OnDeleteClick(object sender, System.EventArgs e) {
        //行位置索引
        int rowIndex = -1;
        string itemCode = string.Empty;
        string lineKey = string.Empty;
        string rowState = string.Empty;
        string totalsCode = string.Empty;
        decimal quantity;
        quantity = default(decimal);
        string documentKey = searchKey.Trim();
        try {
            // Any exception while reading the selection, such as an empty selection or a null
            // cell, is swallowed. Values read before the failure are kept, and an empty itemCode
            // ends the method below.
            rowIndex = gridView.GetSelectedRows()[0];
            itemCode = ((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292764032))).ToString();
            lineKey = ((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292813052))).ToString();
            ((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292819850))).ToString();
            totalsCode = ((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292127566))).ToString();
            rowState = ((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292789343))).ToString();
            quantity = System.Convert.ToDecimal((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292127317)));
        }
        catch (System.Exception) {
        }
        if (itemCode.Equals(string.Empty)) {
            return;
        }
        // The same constant check as in SaveChanges. A CheckRowLocked result of 2 refuses to
        // delete this row.
        if (searchKey.Trim().ToUpper()!=StringResolver.Resolve(-1292803582)
            &&calculator.CheckRowLocked(documentKey, itemCode, lineKey, branchCode)==2) {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190641), itemCode), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (MessageBox.Show(string.Format(StringResolver.Resolve(-1292794777), itemCode), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes) {
            gridView.DeleteRow(rowIndex);
            // After the deletion, the row that moves into the same index is selected.
            gridView.SelectRow(rowIndex);
            // Rows created by GenerateSchedule do not return their quantity to totalsTable. Every
            // other deleted row adds its quantity back under its totals code.
            if (rowState!=StringResolver.Resolve(-1292793909)) {
                AddToTotals(totalsCode, quantity);
            }
            // Entries keyed by this row's line key are removed from detailsTable, then the grid
            // rows are renumbered and totals refreshed.
            Messages.RemoveByKey(detailsTable, lineKey);
            DataHelper.RenumberRows((System.Data.DataTable)itemGrid.DataSource);
            UpdateTotals();
        }
    }
    /// <summary>
    /// 编辑批次价格
    /// </summary>
    private void OnDetailsClick(object sender, System.EventArgs e) {
        //行位置索引
        int rowIndex = -1;
        string itemCode = string.Empty;
        string sourceType = string.Empty;
        string rowState = string.Empty;
        string lineKey = string.Empty;
        decimal quantity;
        quantity = default(decimal);
        decimal unitCost;
        unitCost = default(decimal);
        decimal price;
        price = default(decimal);
        try {
            // The numeric cells are unboxed directly as decimal. If a cell holds another type, the
            // exception is caught and that value and any later ones stay 0.
            rowIndex = gridView.GetSelectedRows()[0];
            itemCode = ((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292764032))).ToString();
            lineKey = ((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292813052))).ToString();
            ((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292763996))).ToString();
            sourceType = ((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292658103))).ToString();
            rowState = ((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292789343))).ToString();
            quantity = (decimal)(object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292803198));
            price = (decimal)(object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292764141));
            unitCost = (decimal)(object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292202894));
        }
        catch (System.Exception) {
        }
        if (itemCode.Equals(string.Empty)) {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190666)), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // Rows whose source type equals this constant cannot be edited here.
        if (sourceType.Equals(StringResolver.Resolve(-1292826732))) {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190243)), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // total = unit cost × quantity. For example, 4 × 5 gives 20, which is passed to the dialog
        // with the ratio of price to that total.
        decimal total = unitCost*quantity;
        decimal ratio = calculator.CalculateRatio(price, total);
        EntryDialog dialog = new EntryDialog(itemCode, lineKey, null, total, currencyCode, rowState, ratio, detailsTable);
        dialog.ShowDialog();
        // Rates are recomputed for all rows only when the dialog reports confirmation.
        if (dialog.IsConfirmed()) {
            ApplyRateTypeRules();
        }
    }
    private void OnEmptyClick(object sender, System.EventArgs e) {
    }
    /// <summary>
    /// 选中行变化时触发
    /// </summary>
    private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
        //行位置索引
        int rowIndex = -1;
        string itemCode = string.Empty;
        string sourceType = string.Empty;
        try {
            // When nothing is selected, the indexer throws before rowIndex is assigned, so
            // rowIndex stays −1.
            rowIndex = gridView.GetSelectedRows()[0];
            itemCode = ((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292764032))).ToString();
            sourceType = ((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292658103))).ToString();
            ((object)gridView.GetRowCellValue(rowIndex, StringResolver.Resolve(-1292819850))).ToString();
        }
        catch (System.Exception) {
        }
        // The amount column is editable only when no row is selected.
        if (rowIndex<0) {
            amountColumn.OptionsColumn.AllowEdit = true;
        }
        else {
            amountColumn.OptionsColumn.AllowEdit = false;
        }
        // Pending edits trigger one totals refresh, after which the flag is cleared.
        if (hasChanged) {
            UpdateTotals();
            hasChanged = false;
        }
        if (itemCode.Equals(string.Empty)) {
            actionButton.Enabled=false;
            return;
        }
        // actionButton is enabled only for this source type. It is a different constant from the
        // one OnDetailsClick rejects.
        if (sourceType.Equals(StringResolver.Resolve(-1292826780))) {
            actionButton.Enabled=true;
        }else {
            actionButton.Enabled=false;
        }
        amountColumn.OptionsColumn.AllowEdit = false;
        // The preview and the unit list load only when a row with an item code is selected.
        setupRepository.ShowPreview(itemCode, previewPicture, statusLabel);
        auditLogger.FillUnits(comboRepository, itemCode);
    }
}
