/*
 * Loads a saved document into the form and queues its posting statements onto a shared
 * BatchWriter. ValidateAllocations checks each flagged entry row: its per-unit count times its
 * quantity must equal the number of itemsTable rows with the same code. The posting methods take
 * the batch by ref and only queue statements through Begin, AddValue, AddWhere and EndStatement.
 * Reads inside posting go through the batch (mdu, SetSql, AddValue, Query), while loading and
 * balance lookups use dataAccess (SetQuery, AddParameter, Fill); both paths go on only when the
 * call returns zero or less. LoadDocument fills the header controls and then calls LoadLines,
 * LoadTaxLines, RebuildGrid and LoadBalances in that order, filling itemsTable, lookupTable,
 * entryTable and lineTable, which the later methods read.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class AllocationForm : XtraForm
{
    /// <summary>
    /// Returns 0 when every flagged entry row matches, or when the user accepts the warning with
    /// Yes, and 1 otherwise. Each mismatch adds one line to the message and one to errorCount. For
    /// example, with perUnit 2 and quantity 3 the row needs 6 matching itemsTable rows; finding 5
    /// makes it a mismatch.
    /// </summary>
    private int ValidateAllocations(bool confirm)
    {
        int result;
        int perUnit;
        int errorCount;
        string message;
        string itemName = string.Empty;
        message = string.Empty;
        int counted;
        decimal quantity;
        quantity = 0M;
        result = 0;
        counted = 0;
        errorCount = 0;
        // With no entryTable there is nothing to check, so the method returns the passing value 0.
        if (entryTable == null)
        {
            return 0;
        }
        // The message starts from a fixed resolved text and gains one line per mismatched row. It
        // is only shown when errorCount ends above zero.
        message = StringResolver.sen(-1292191987);
        foreach (DataRow row in entryTable.Rows)
        {
            // Only rows whose column equals the resolved marker value are checked; every other row
            // is skipped.
            if (!DataHelper.ToText(row[StringResolver.sen(-1292658103)]).Equals(StringResolver.sen(-1292826780)))
            {
                continue;
            }
            perUnit = DataHelper.ToInt(row[StringResolver.sen(-1292803198)]);
            itemName = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
            // counted comes from CountRowsFor, a full scan of itemsTable for rows carrying this
            // entry row's code.
            counted = CountRowsFor(DataHelper.ToText(row[StringResolver.sen(-1292813052)]));
            quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292202894)]);
            // Convert.ToInt32 rounds the decimal quantity to the nearest whole number, with ties
            // going to the even number. A quantity of 2.5 with perUnit 3 therefore expects 6 rows,
            // not 7.5 or 9.
            if ((perUnit * Convert.ToInt32(quantity)) != counted)
            {
                message += StringResolver.sen(-1292507418) + itemName + StringResolver.sen(-1292822653) + DataHelper.ToText(row[StringResolver.sen(-1292782629)]) + StringResolver.sen(-1292192566);
                errorCount++;
            }
        }
        message += StringResolver.sen(-1292192557);
        // In confirm mode a further text is appended so that the Yes/No box can ask whether to go
        // on.
        if (confirm)
        {
            message = message + StringResolver.sen(-1292192607);
        }
        if (errorCount > 0)
        {
            if (confirm)
            {
                // Yes keeps result at 0, so the caller continues despite the mismatches; No
                // returns 1.
                if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }
            }
            else
            {
                // Without confirm the warning is not shown while isClosing is set, but result is
                // still 1.
                if (!isClosing)
                {
                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                result = 1;
            }
        }
        return result;
    }

    /// <summary>
    /// Counts the itemsTable rows whose code column equals code, using an ordinal, case-sensitive
    /// string.Equals. It returns 0 when no row matches or the table is empty.
    /// </summary>
    private int CountRowsFor(string code)
    {
        int count = 0;
        foreach (DataRow row in itemsTable.Rows)
        {
            if (DataHelper.ToText(row[StringResolver.sen(-1292813052)]).Equals(code))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Queries rows for documentCode through the batch and hands each row to
    /// calculator.DeleteSerialEntry. Because the batch is passed on by ref, the calculator queues
    /// its statements onto the same batch as the caller.
    /// </summary>
    private void FillJournalLines(string documentCode, ref BatchWriter batch)
    {
        string sql;
        string prefix;
        sql = string.Empty;
        sql = StringResolver.sen(-1292195063);
        DataTable data = null;
        // The batch is put into Query mode before SetSql and AddValue; Query below relies on this
        // order.
        batch.mdu(BatchWriter.BatchOperation.Query);
        batch.SetSql(sql);
        batch.AddValue(StringResolver.sen(-1292195628), documentCode);
        // Rows are processed only when Query returns zero or less; any other result leaves the
        // batch without these deletions.
        if (batch.Query(ref data) <= 0)
        {
            foreach (DataRow row in data.Rows)
            {
                prefix = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
                string code = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                // The first key is the prefix column, then a resolved separator, then the code
                // column, concatenated in that order.
                calculator.DeleteSerialEntry(prefix + StringResolver.sen(-1292815795) + code, DataHelper.ToText(row[StringResolver.sen(-1292813033)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), ref batch);
            }
        }
    }

    private void PostJournal(ref BatchWriter batch)
    {
        // A closing form posts nothing unless zkx is set.
        if (isClosing && !zkx)
        {
            return;
        }
        string code = string.Empty;
        string lineId = string.Empty;
        string itemCode = string.Empty;
        string parentCode = string.Empty;
        // When zkx is set, one Delete statement is queued per itemsTable row, keyed by the row's
        // line id. These are queued before the postings below, so they come first in the batch.
        if (zkx)
        {
            foreach (DataRow row in itemsTable.Rows)
            {
                lineId = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
                batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292534099));
                batch.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), lineId, StringResolver.sen(-1292827653));
                batch.EndStatement();
            }
        }
        // Only a new document posts the header entry. That entry is keyed by currentNumber rather
        // than the code field, and its journal lines are filled only in server calculation mode.
        // New is the mode ResetEntry gives a blank document (Add was never set, so a new one never saved).
        if (connection == DataHelper.EditMode.New)
        {
            code = currentNumber;
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Server)
            {
                FillJournalLines(code, ref batch);
            }
            // DeleteStockCard is queued for a new document in every costing mode, after the
            // server-only FillJournalLines step.
            calculator.DeleteStockCard(code, accountCode, StringResolver.sen(-1292826780), ref batch);
        }
        foreach (DataRow row2 in itemsTable.Rows)
        {
            // The per-row code is reread from the trimmed codeEdit text. The header step above
            // used currentNumber instead, so the two can differ.
            code = this.codeEdit.Text.Trim();
            lineId = DataHelper.ToText(row2[StringResolver.sen(-1292149093)]);
            // Rows whose column equals the resolved marker get item codes prefixed with the
            // document code. For example, code "D1" and row code "05" give itemCode "D105". A
            // parent code is built the same way when the parent column is not empty.
            if (DataHelper.ToText(row2[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
            {
                itemCode = code + DataHelper.ToText(row2[StringResolver.sen(-1292813052)]);
                if (!DataHelper.ToText(row2[StringResolver.sen(-1292234194)]).Equals(string.Empty))
                {
                    parentCode = code + DataHelper.ToText(row2[StringResolver.sen(-1292234194)]);
                }
                // Both calculator calls happen only in server mode; in any other mode the loop
                // only computes codes and queues nothing.
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Server)
                {
                    // rateTypeCombo.EditValue must be non-null here, since ToString is called on
                    // it directly.
                    calculator.PostSerialEntry(lineId, itemCode, code, this.zlp.DateTime, accountCode, this.rateTypeCombo.EditValue.ToString(), DataHelper.ToText(row2[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(row2[StringResolver.sen(-1292764141)]), ref batch);
                    calculator.AddStockOut(lineId, DataHelper.ToText(row2[StringResolver.sen(-1292764032)]), itemCode, parentCode, null, code, accountCode, StringResolver.sen(-1292826692), ref batch);
                }
                // continue skips the plain-row branch below, so a marked row is posted once with
                // its prefixed code.
                continue;
            }
            // Unmarked rows use the row's own code unchanged, with no document prefix.
            itemCode = DataHelper.ToText(row2[StringResolver.sen(-1292813052)]);
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Server)
            {
                calculator.PostSerialEntry(lineId, itemCode, code, this.zlp.DateTime, accountCode, this.rateTypeCombo.EditValue.ToString(), DataHelper.ToText(row2[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(row2[StringResolver.sen(-1292764141)]), ref batch);
                calculator.AddStockOut(lineId, DataHelper.ToText(row2[StringResolver.sen(-1292764032)]), itemCode, parentCode, null, code, accountCode, StringResolver.sen(-1292826692), ref batch);
            }
        }
    }

    /// <summary>
    /// Chooses an amount column and an account column from paymentType and queries the matching
    /// amounts for the current document. Each row whose rounded amount is above zero becomes a
    /// journal line through recordLoader.AddJournalLine on the shared batch.
    /// </summary>
    private void PostPaymentLine(ref BatchWriter batch, string reference, string paymentType, string description, DateTime date)
    {
        string amountColumn;
        string accountColumn;
        decimal amount;
        string account;
        string code = string.Empty;
        string sql = string.Empty;
        amount = 0M;
        account = string.Empty;
        amountColumn = string.Empty;
        accountColumn = string.Empty;
        // If paymentType matches none of the six values, both column names stay empty strings and
        // are concatenated into the SQL as they are.
        if (paymentType.Equals(StringResolver.sen(-1292804116)))
        {
            amountColumn = StringResolver.sen(-1292507306);
            accountColumn = StringResolver.sen(-1292507295);
        }
        else if (paymentType.Equals(StringResolver.sen(-1292813270)))
        {
            amountColumn = StringResolver.sen(-1292507277);
            accountColumn = StringResolver.sen(-1292507295);
        }
        else if (paymentType.Equals(StringResolver.sen(-1292507371)))
        {
            amountColumn = StringResolver.sen(-1292507368);
            accountColumn = StringResolver.sen(-1292507334);
        }
        else if (paymentType.Equals(StringResolver.sen(-1292507960)))
        {
            amountColumn = StringResolver.sen(-1292507937);
            accountColumn = StringResolver.sen(-1292507913);
        }
        else if (paymentType.Equals(StringResolver.sen(-1292507907)))
        {
            amountColumn = StringResolver.sen(-1292508018);
            accountColumn = StringResolver.sen(-1292507986);
        }
        else if (paymentType.Equals(StringResolver.sen(-1292203655)))
        {
            // This branch uses the same columns as the first one; the difference comes later, when
            // the account is replaced near the end of the row loop.
            amountColumn = StringResolver.sen(-1292507306);
            accountColumn = StringResolver.sen(-1292507295);
        }
        code = this.codeEdit.Text.Trim();
        // Server and Local mode differ only in the leading SQL fragments. In any other mode sql
        // stays empty and is still passed to SetSql.
        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Server)
        {
            // The column names and the AppSettings.DecimalPlaces count are concatenated into the
            // SQL text. Only the document code is passed as a parameter.
            sql = StringResolver.sen(-1292192703) + amountColumn + StringResolver.sen(-1292192298) + AppSettings.DecimalPlaces.ToString() + StringResolver.sen(-1292192483) + accountColumn + StringResolver.sen(-1292193188) + amountColumn;
        }
        else
        {
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Local)
            {
                sql = StringResolver.sen(-1292195623) + amountColumn + StringResolver.sen(-1292195731) + AppSettings.DecimalPlaces.ToString() + StringResolver.sen(-1292192483) + accountColumn + StringResolver.sen(-1292193188) + amountColumn;
            }
        }
        DataTable data = null;
        batch.mdu(BatchWriter.BatchOperation.Query);
        batch.SetSql(sql);
        batch.AddValue(StringResolver.sen(-1292813033), code);
        if (batch.Query(ref data) <= 0)
        {
            foreach (DataRow row in data.Rows)
            {
                amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292507873)]);
                // The amount is rounded away from zero before the positive check. With 2 places,
                // 10.125 becomes 10.13, and 0.004 becomes 0 and is skipped.
                amount = Math.Round(amount, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
                account = DataHelper.ToText(row[StringResolver.sen(-1292507858)]);
                if (paymentType.Equals(StringResolver.sen(-1292203655)))
                {
                    // For this payment type the row's account is replaced by a default derived
                    // from accountCode.
                    account = DefaultOptions.aeym(AccountTypes.acez(accountCode));
                }
                if (amount > 0M)
                {
                    // The deduction is rounded the same way and subtracted only when both the
                    // setting and the modeCombo text match. The positive check has already passed,
                    // so 100.00 minus 15.50 posts 84.50, and a result of zero or below is still
                    // posted.
                    decimal deduction = Math.Round(DataHelper.ToDecimal(row[StringResolver.sen(-1292725084)]), AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
                    if (AppSettings.PaymentRule.Equals(StringResolver.sen(-1292812448)) && this.modeCombo.Text.Equals(StringResolver.sen(-1292612818)))
                    {
                        amount -= deduction;
                    }
                    // With SeparateReturnAccount on, this payment type takes its account from
                    // recordLoader based on rateTypeCombo, overriding the row's account.
                    if (AppSettings.SeparateReturnAccount && paymentType.Equals(StringResolver.sen(-1292813270)))
                    {
                        account = recordLoader.aeyp(this.rateTypeCombo.EditValue.ToString());
                    }
                    // zjo is a member counter raised before each line, so every posted line gets
                    // the next sequence number and the numbering carries over between calls.
                    zjo++;
                    recordLoader.AddJournalLine(account, amount, description, zjo, code, StringResolver.sen(-1292826708), date, StringResolver.sen(-1292814171), reference, Convert.ToString(this.codeEdit2.EditValue), Convert.ToString(this.statusCombo.EditValue), Convert.ToDecimal(this.amountEdit2.EditValue), DefaultOptions.aeye, string.Empty, ref batch);
                }
            }
        }
    }

    /// <summary>
    /// Reconciles the rows stored for documentCode with lineTable, posting each change to
    /// ledgerAccount through ledgerPoster. A stored account missing from lineTable is reversed and
    /// deleted. A new account is inserted and its full amount posted. An account that exists is
    /// updated, and only the difference is posted. For example, stored 100 and new 120 posts +20,
    /// while a stored 50 for an account no longer in lineTable posts -50.
    /// </summary>
    private void PostAllocations(ref BatchWriter batch, string documentCode)
    {
        decimal amount;
        string accountId;
        string key;
        string code = string.Empty;
        accountId = string.Empty;
        key = string.Empty;
        string sql = string.Empty;
        amount = 0M;
        DataTable data;
        decimal newAmount;
        decimal existing;
        existing = 0M;
        code = documentCode;
        sql = StringResolver.sen(-1292194715);
        data = null;
        batch.mdu(BatchWriter.BatchOperation.Query);
        batch.SetSql(sql);
        batch.AddValue(StringResolver.sen(-1292194738), code);
        if (batch.Query(ref data) <= 0)
        {
            foreach (DataRow row in data.Rows)
            {
                accountId = DataHelper.ToText(row[StringResolver.sen(-1292165310)]);
                amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292194736)]);
                key = code;
                // FindRowIndex returns -1 when lineTable has no row for this account id.
                if (DataHelper.FindRowIndex(lineTable, StringResolver.sen(-1292165310), accountId) == -1)
                {
                    // The stored amount is negated, so the ledger movement cancels what was posted
                    // before.
                    ledgerPoster.PostMovement(accountId, ledgerAccount, amount * -1M, 0M, ref batch);
                    batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292194776));
                    batch.AddWhere(StringResolver.sen(-1292194738), StringResolver.sen(-1292828373), key, StringResolver.sen(-1292878063));
                    batch.AddWhere(StringResolver.sen(-1292165310), StringResolver.sen(-1292828373), accountId, string.Empty);
                    batch.EndStatement();
                }
            }
            foreach (DataRow row2 in lineTable.Rows)
            {
                accountId = DataHelper.ToText(row2[StringResolver.sen(-1292165310)]);
                newAmount = DataHelper.ToDecimal(row2[StringResolver.sen(-1292165291)]);
                key = code;
                // existing is passed by ref and is not reset between rows. When no stored row is
                // found the method continues before reading it, so an earlier row's value is never
                // used.
                if (!TryGetBalance(key, accountId, ref existing))
                {
                    ledgerPoster.PostMovement(accountId, ledgerAccount, newAmount, 0M, ref batch);
                    batch.Begin(BatchWriter.BatchOperation.Insert, StringResolver.sen(-1292194776));
                    batch.AddValue(StringResolver.sen(-1292194738), key);
                    batch.AddValue(StringResolver.sen(-1292165310), accountId);
                    batch.AddValue(StringResolver.sen(-1292194736), newAmount);
                    batch.EndStatement();
                    continue;
                }
                // Only the change from the stored amount is posted. Stored 80 and new 50 posts
                // -30.
                amount = newAmount - existing;
                ledgerPoster.PostMovement(accountId, ledgerAccount, amount, 0M, ref batch);
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292194776));
                batch.AddValue(StringResolver.sen(-1292194736), newAmount);
                batch.AddWhere(StringResolver.sen(-1292194738), StringResolver.sen(-1292828373), key, StringResolver.sen(-1292878063));
                batch.AddWhere(StringResolver.sen(-1292165310), StringResolver.sen(-1292828373), accountId, string.Empty);
                batch.EndStatement();
            }
            // A final Delete removes rows whose amount column equals 0, such as an account updated
            // to 0 above. Its only condition is the amount.
            batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292194776));
            batch.AddWhere(StringResolver.sen(-1292194736), StringResolver.sen(-1292828373), 0, string.Empty);
            batch.EndStatement();
        }
    }

    /// <summary>
    /// Follows the same reconciliation as PostAllocations, with the same query, table and
    /// ledgerAccount, but without the closing zero-amount Delete. An account updated to 0 here
    /// keeps its stored row.
    /// </summary>
    private void PostReversals(ref BatchWriter batch, string documentCode)
    {
        decimal amount;
        string accountId;
        string key;
        string code = string.Empty;
        accountId = string.Empty;
        key = string.Empty;
        string sql = string.Empty;
        amount = 0M;
        DataTable data;
        decimal newAmount;
        decimal existing;
        existing = 0M;
        code = documentCode;
        sql = StringResolver.sen(-1292194715);
        data = null;
        batch.mdu(BatchWriter.BatchOperation.Query);
        batch.SetSql(sql);
        batch.AddValue(StringResolver.sen(-1292194738), code);
        if (batch.Query(ref data) <= 0)
        {
            foreach (DataRow row in data.Rows)
            {
                accountId = DataHelper.ToText(row[StringResolver.sen(-1292165310)]);
                amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292194736)]);
                key = code;
                if (DataHelper.FindRowIndex(lineTable, StringResolver.sen(-1292165310), accountId) == -1)
                {
                    ledgerPoster.PostMovement(accountId, ledgerAccount, amount * -1M, 0M, ref batch);
                    batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292194776));
                    batch.AddWhere(StringResolver.sen(-1292194738), StringResolver.sen(-1292828373), key, StringResolver.sen(-1292878063));
                    batch.AddWhere(StringResolver.sen(-1292165310), StringResolver.sen(-1292828373), accountId, string.Empty);
                    batch.EndStatement();
                }
            }
            foreach (DataRow row2 in lineTable.Rows)
            {
                accountId = DataHelper.ToText(row2[StringResolver.sen(-1292165310)]);
                newAmount = DataHelper.ToDecimal(row2[StringResolver.sen(-1292165291)]);
                key = code;
                if (!TryGetBalance(key, accountId, ref existing))
                {
                    ledgerPoster.PostMovement(accountId, ledgerAccount, newAmount, 0M, ref batch);
                    batch.Begin(BatchWriter.BatchOperation.Insert, StringResolver.sen(-1292194776));
                    batch.AddValue(StringResolver.sen(-1292194738), key);
                    batch.AddValue(StringResolver.sen(-1292165310), accountId);
                    batch.AddValue(StringResolver.sen(-1292194736), newAmount);
                    batch.EndStatement();
                    continue;
                }
                amount = newAmount - existing;
                ledgerPoster.PostMovement(accountId, ledgerAccount, amount, 0M, ref batch);
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292194776));
                batch.AddValue(StringResolver.sen(-1292194736), newAmount);
                batch.AddWhere(StringResolver.sen(-1292194738), StringResolver.sen(-1292828373), key, StringResolver.sen(-1292878063));
                batch.AddWhere(StringResolver.sen(-1292165310), StringResolver.sen(-1292828373), accountId, string.Empty);
                batch.EndStatement();
            }
        }
    }

    /// <summary>
    /// Returns true and sets amount from the first returned row only when Fill returns zero or less
    /// and at least one row comes back. In every other case it returns false and leaves amount as
    /// the caller passed it. Additional rows are ignored.
    /// </summary>
    private bool TryGetBalance(string documentCode, string accountId, ref decimal amount)
    {
        DataTable data;
        bool found = false;
        dataAccess.SetQuery(StringResolver.sen(-1292195517));
        dataAccess.AddParameter(StringResolver.sen(-1292194791), documentCode);
        dataAccess.AddParameter(StringResolver.sen(-1292195556), accountId);
        data = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref data, true) <= 0)
        {
            if (data == null)
            {
                return found;
            }
            if (data.Rows.Count > 0)
            {
                found = true;
                amount = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292194736)]);
            }
        }
        return found;
    }

    /// <summary>
    /// Works like TryGetBalance but with a different query: true with amount from the first row,
    /// otherwise false with amount unchanged.
    /// </summary>
    private bool TryGetOpeningBalance(string documentCode, string accountId, ref decimal amount)
    {
        DataTable data;
        bool found = false;
        dataAccess.SetQuery(StringResolver.sen(-1292195540));
        dataAccess.AddParameter(StringResolver.sen(-1292194791), documentCode);
        dataAccess.AddParameter(StringResolver.sen(-1292195556), accountId);
        data = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref data, true) <= 0)
        {
            if (data == null)
            {
                return found;
            }
            if (data.Rows.Count > 0)
            {
                found = true;
                amount = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292194736)]);
            }
        }
        return found;
    }

    /// <summary>
    /// Adds the amount column of every lineTable row; an empty table gives 0, and rows of 10 and
    /// 2.5 give 12.5.
    /// </summary>
    private decimal SumAmounts()
    {
        decimal total;
        total = 0M;
        foreach (DataRow row in lineTable.Rows)
        {
            total += DataHelper.ToDecimal(row[StringResolver.sen(-1292165291)]);
        }
        return total;
    }

    /// <summary>
    /// Reads the document header. Unless zkz is set, it sets a lock on documentCode through
    /// lookupBinder, tagged with the machine name. When a row is found it fills the controls and
    /// member fields and loads the child tables, then switches connection to Edit.
    /// </summary>
    private void LoadDocument(string documentCode)
    {
        dataAccess.SetQuery(StringResolver.sen(-1292192828));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), documentCode);
        DataTable data = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref data, true) <= 0)
        {
            // The lock is set as soon as the query succeeds, before checking whether any row came
            // back.
            if (!zkz)
            {
                lookupBinder.SetLock(documentCode, summaryJournal, true, DataHelper.GetMachineName(), AccessChecker.AccessLevel2);
            }
            if ((data != null) && (data.Rows.Count > 0))
            {
                this.codeEdit.EditValue = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292813033)]);
                this.codeEdit2.EditValue = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292803106)]);
                this.zlp.EditValue = DataHelper.ToDbValue(data.Rows[0][StringResolver.sen(-1292807496)]);
                this.customerLookup.EditValue = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292803160)]);
                // The same column feeds both departmentCode and rateTypeCombo.
                departmentCode = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292199449)]);
                this.rateTypeCombo.EditValue = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292199449)]);
                this.statusCombo.EditValue = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292812728)]);
                this.amountEdit2.EditValue = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292803073)]);
                this.notesEdit.EditValue = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292807592)]);
                this.subtotalEdit.EditValue = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292782082)]);
                this.netEdit.EditValue = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292209551)]);
                this.taxAmountEdit.EditValue = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292875567)]);
                this.payableEdit.EditValue = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292203579)]);
                this.payableEdit.EditValue = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292203579)]);
                this.shippingEdit.EditValue = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292203979)]);
                this.modeCombo.EditValue = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292745119)]);
                // When the boolean column has a value, paymentMode becomes the lower-cased bool
                // text, "true" or "false". Otherwise it is copied from a separate text column.
                if (DataHelper.ToNullableBool(data.Rows[0][StringResolver.sen(-1292209282)]).HasValue)
                {
                    string mode = DataHelper.ToBool(data.Rows[0][StringResolver.sen(-1292209282)]).ToString();
                    paymentMode = mode.ToLower();
                }
                else
                {
                    paymentMode = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292209400)]);
                }
                addressText = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292203566)]);
                phoneText = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292203551)]);
                emailText = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292203535)]);
                taxText = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292203635)]);
                noteText = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292203619)]);
                contactText = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292512559)]);
                this.paidEdit.EditValue = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292209373)]);
                this.advanceEdit.EditValue = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292203705)]);
                this.changeEdit.EditValue = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292511963)]);
                discountText = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292657885)]);
                this.amountEdit.EditValue = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292478179)]);
                // zld keeps the loaded amount separately from the editable control.
                zld = DataHelper.ToDecimal(data.Rows[0][StringResolver.sen(-1292478179)]);
                this.nameEdit.EditValue = DataHelper.ToText(data.Rows[0][StringResolver.sen(-1292195147)]);
                // zkc and customerName hold the loaded date and customer as they were when the
                // document was read.
                zkc = this.zlp.DateTime;
                customerName = this.customerLookup.EditValue.ToString();
                // The order matters. LoadTaxLines reads the rateTypeCombo text set above, and the
                // discountAmount check below needs LoadBalances to have run. connection only
                // changes to Edit after all four loads.
                LoadLines(documentCode);
                LoadTaxLines(documentCode);
                RebuildGrid(documentCode);
                LoadBalances(documentCode);
                connection = DataHelper.EditMode.Edit;
                SetControlState();
                OnSelectionChanged(null, null);
                // discountAmount is the sum LoadBalances computed. When it is above zero, saving
                // and the main header fields are locked.
                if (discountAmount > 0M)
                {
                    this.saveButton.Enabled = false;
                    this.rateTypeCombo.Enabled = false;
                    this.customerLookup.Properties.ReadOnly = true;
                    this.amountEdit2.Properties.ReadOnly = true;
                    this.statusCombo.Properties.ReadOnly = true;
                }
                UpdateAmountEnabled();
            }
            // RebuildGrid clears zla before loading, so the message and zqd run only when zla is
            // set again by the time of this check and the form is not closing. If no row was
            // found, zla keeps its earlier value.
            if (zla && !isClosing)
            {
                MessageBox.Show(StringResolver.sen(-1292183930), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                zqd();
            }
        }
    }

    /// <summary>
    /// Copies three values from the first returned row into the ref arguments. If the query fails
    /// or returns no rows, the caller's values stay as they were.
    /// </summary>
    private void LoadHeader(string documentCode, ref decimal amount, ref string unitName, ref decimal quantity)
    {
        dataAccess.SetQuery(StringResolver.sen(-1292184052));
        dataAccess.AddParameter(StringResolver.sen(-1292152701), documentCode);
        DataTable data = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref data, true) <= 0)
        {
            if (data == null || data.Rows.Count == 0)
            {
                return;
            }
            DataRow row = data.Rows[0];
            amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]);
            unitName = DataHelper.ToText(row[StringResolver.sen(-1292764272)]);
            quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292764389)]);
        }
    }

    /// <summary>
    /// Same shape as LoadHeader but with a different query; the ref arguments change only when a
    /// first row exists.
    /// </summary>
    private void LoadTotals(string documentCode, ref decimal amount, ref string unitName, ref decimal quantity)
    {
        dataAccess.SetQuery(StringResolver.sen(-1292183554));
        dataAccess.AddParameter(StringResolver.sen(-1292152701), documentCode);
        DataTable data = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref data, true) <= 0)
        {
            if (data == null || data.Rows.Count == 0)
            {
                return;
            }
            DataRow row = data.Rows[0];
            amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]);
            unitName = DataHelper.ToText(row[StringResolver.sen(-1292764272)]);
            quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292764389)]);
        }
    }

    /// <summary>
    /// Clears zla and calls zpv, then appends one entryTable row per returned row. Afterwards it
    /// rebinds itemsGrid, sets zjp and recalculates totals. RecalculateTotals runs even when data
    /// is null, as long as Fill succeeded.
    /// </summary>
    private void RebuildGrid(string documentCode)
    {
        DataTable data;
        int index;
        DataRow row;
        int lineNumber = 0;
        string emptyText;
        decimal zeroAmount;
        decimal zeroBalance;
        zeroAmount = 0M;
        zeroBalance = 0M;
        emptyText = string.Empty;
        zla = false;
        dataAccess.SetQuery(StringResolver.sen(-1292183682));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), documentCode);
        data = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref data, true) <= 0)
        {
            zpv();
            if (data != null)
            {
                for (index = 0; index < data.Rows.Count; index++)
                {
                    row = entryTable.NewRow();
                    // The number extracted from each row's code can only raise entryCounter. Codes
                    // yielding 3, 7 and 5 leave it at 7 if it started lower.
                    lineNumber = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292813052)])));
                    row[StringResolver.sen(-1292813052)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292813052)]);
                    // The marker column gets one of two resolved values depending on zkx; it is
                    // not copied from the source.
                    if (!zkx)
                    {
                        row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                    }
                    else
                    {
                        row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292127580);
                    }
                    row[StringResolver.sen(-1292658103)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292658103)]);
                    row[StringResolver.sen(-1292819850)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292819850)]);
                    row[StringResolver.sen(-1292803230)] = DataHelper.ToInt(data.Rows[index][StringResolver.sen(-1292803230)]);
                    row[StringResolver.sen(-1292764032)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292764032)]);
                    row[StringResolver.sen(-1292782629)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292782629)]);
                    row[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(data.Rows[index][StringResolver.sen(-1292803198)]);
                    row[StringResolver.sen(-1292202819)] = DataHelper.ToDecimal(data.Rows[index][StringResolver.sen(-1292202819)]);
                    row[StringResolver.sen(-1292763996)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292763996)]);
                    row[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(data.Rows[index][StringResolver.sen(-1292764141)]);
                    row[StringResolver.sen(-1292874886)] = DataHelper.ToDecimal(data.Rows[index][StringResolver.sen(-1292874886)]);
                    row[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(data.Rows[index][StringResolver.sen(-1292790349)]);
                    row[StringResolver.sen(-1292875567)] = DataHelper.ToDecimal(data.Rows[index][StringResolver.sen(-1292875567)]);
                    row[StringResolver.sen(-1292202913)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292202913)]);
                    row[StringResolver.sen(-1292149384)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292149384)]);
                    row[StringResolver.sen(-1292219442)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292219442)]);
                    row[StringResolver.sen(-1292764251)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292764251)]);
                    row[StringResolver.sen(-1292825454)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292825454)]);
                    // The discount column is not copied from the source; calculator.sex computes
                    // it from two source amounts and the discount text.
                    row[StringResolver.sen(-1292725084)] = calculator.sex(DataHelper.ToDecimal(data.Rows[index][StringResolver.sen(-1292790349)]), DataHelper.ToDecimal(data.Rows[index][StringResolver.sen(-1292875567)]), DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292657885)]));
                    row[StringResolver.sen(-1292127566)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292127566)]);
                    // Three columns are reset to zero or empty for every loaded row, whatever the
                    // database holds.
                    row[StringResolver.sen(-1292194179)] = zeroAmount;
                    row[StringResolver.sen(-1292194294)] = emptyText;
                    row[StringResolver.sen(-1292194277)] = zeroBalance;
                    // The same source column is copied into two different target columns.
                    row[StringResolver.sen(-1292127633)] = DataHelper.ToDecimal(data.Rows[index][StringResolver.sen(-1292127633)]);
                    row[StringResolver.sen(-1292127617)] = DataHelper.ToDecimal(data.Rows[index][StringResolver.sen(-1292127633)]);
                    row[StringResolver.sen(-1292202894)] = DataHelper.ToDecimal(data.Rows[index][StringResolver.sen(-1292202894)]);
                    row[StringResolver.sen(-1292744732)] = DataHelper.ToDbValue(data.Rows[index][StringResolver.sen(-1292744732)]);
                    row[StringResolver.sen(-1292660283)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292660283)]);
                    // This text column is filled from the source discount text, and the next line
                    // fills a decimal from the source tax column.
                    row[StringResolver.sen(-1292745024)] = DataHelper.ToText(data.Rows[index][StringResolver.sen(-1292657885)]);
                    row[StringResolver.sen(-1292203008)] = DataHelper.ToDecimal(data.Rows[index][StringResolver.sen(-1292875567)]);
                    entryTable.Rows.Add(row);
                    if (lineNumber > entryCounter)
                    {
                        entryCounter = lineNumber;
                    }
                }
            }
            itemsGrid.DataSource = entryTable;
            zjp = true;
            RecalculateTotals();
        }
    }

    /// <summary>
    /// Calls zpx and then appends one itemsTable row per returned row. Every loaded row gets the
    /// same resolved marker value, so PostJournal treats loaded rows as unmarked unless the value
    /// is changed later.
    /// </summary>
    private void LoadLines(string documentCode)
    {
        DataTable data;
        dataAccess.SetQuery(StringResolver.sen(-1292184486));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), documentCode);
        data = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref data, true) <= 0)
        {
            zpx();
            if (data != null)
            {
                foreach (DataRow source in data.Rows)
                {
                    DataRow row = itemsTable.NewRow();
                    row[StringResolver.sen(-1292813052)] = DataHelper.ToText(source[StringResolver.sen(-1292813052)]);
                    row[StringResolver.sen(-1292149384)] = DataHelper.ToText(source[StringResolver.sen(-1292149384)]);
                    row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                    row[StringResolver.sen(-1292764032)] = DataHelper.ToText(source[StringResolver.sen(-1292764032)]);
                    row[StringResolver.sen(-1292149093)] = DataHelper.ToText(source[StringResolver.sen(-1292149093)]);
                    row[StringResolver.sen(-1292193815)] = DataHelper.ToText(source[StringResolver.sen(-1292193815)]);
                    row[StringResolver.sen(-1292764141)] = DataHelper.ToText(source[StringResolver.sen(-1292764141)]);
                    itemsTable.Rows.Add(row);
                }
            }
        }
    }

    /// <summary>
    /// Calls zpw and fills lookupTable. The query is parameterized with the rateTypeCombo text,
    /// which LoadDocument sets before calling this method.
    /// </summary>
    private void LoadTaxLines(string documentCode)
    {
        DataTable data;
        dataAccess.SetQuery(StringResolver.sen(-1292184526));
        dataAccess.AddParameter(StringResolver.sen(-1292534707), this.rateTypeCombo.Text);
        data = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref data, true) <= 0)
        {
            zpw();
            if (data != null)
            {
                foreach (DataRow source in data.Rows)
                {
                    DataRow row = lookupTable.NewRow();
                    row[StringResolver.sen(-1292813052)] = DataHelper.ToText(source[StringResolver.sen(-1292813052)]);
                    // Several target columns take their values from source columns under different
                    // names, so the two tables' schemas do not line up one to one.
                    row[StringResolver.sen(-1292194248)] = DataHelper.ToText(source[StringResolver.sen(-1292534664)]);
                    row[StringResolver.sen(-1292193834)] = DataHelper.ToText(source[StringResolver.sen(-1292806155)]);
                    row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                    row[StringResolver.sen(-1292764032)] = DataHelper.ToText(source[StringResolver.sen(-1292764032)]);
                    row[StringResolver.sen(-1292149093)] = DataHelper.ToText(source[StringResolver.sen(-1292149093)]);
                    row[StringResolver.sen(-1292764141)] = DataHelper.ToText(source[StringResolver.sen(-1292764141)]);
                    row[StringResolver.sen(-1292193831)] = DataHelper.ToText(source[StringResolver.sen(-1292817311)]);
                    lookupTable.Rows.Add(row);
                }
            }
        }
    }

    /// <summary>
    /// Calls zpy and refills lineTable with one row per stored account. Both amount columns get the
    /// stored amount, and discountAmount is reset and then summed over the rows. Rows of 30 and 20
    /// give 50, which makes LoadDocument lock the form.
    /// </summary>
    private void LoadBalances(string documentCode)
    {
        DataTable data;
        dataAccess.SetQuery(StringResolver.sen(-1292184192));
        dataAccess.AddParameter(StringResolver.sen(-1292194791), documentCode);
        data = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref data, true) <= 0)
        {
            zpy();
            discountAmount = 0M;
            foreach (DataRow source in data.Rows)
            {
                DataRow row = lineTable.NewRow();
                row[StringResolver.sen(-1292165310)] = DataHelper.ToText(source[StringResolver.sen(-1292165310)]);
                row[StringResolver.sen(-1292165291)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292194736)]);
                row[StringResolver.sen(-1292165277)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292194736)]);
                discountAmount += DataHelper.ToDecimal(source[StringResolver.sen(-1292194736)]);
                lineTable.Rows.Add(row);
            }
        }
    }
}
