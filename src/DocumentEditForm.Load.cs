/*
 * Loads a document header and its stored lines from the database into the form, or copies header
 * values and lines from a source document as new lines. It then keeps line prices, amounts, rates
 * and tax columns in step with the header's currency, exchange rate and adjustment setting.
 * LoadHeader and LoadFromSource fill the editors and pass to a line loader, which adds rows to
 * lineRows, binds them to gridControl and recalculates totals. isLoaded stays false while
 * LoadHeader runs, so RecalculateLines does nothing mid-load. CommitEntry checks permissions and
 * posting state, then for an existing document runs journal deletion and stock reversals and adds
 * two keyed statements on one BatchWriter before a single Commit. ValidateRows, CountHistoryRows
 * and the line-delete handler keep lineRows and historyRows consistent per line key.
 */
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Windows.Forms;

public sealed partial class DocumentEditForm : XtraForm
{
    /// <summary>
    /// Returns 1 when at least one checked line's history row count disagrees with its quantity
    /// times factor, and 0 otherwise, including when lineRows is null. Unless suppressMessages is
    /// set, all failing lines are reported together in one message box.
    /// </summary>
    private int ValidateRows()
    {
        string message;
        int errorCount;
        string itemCode = string.Empty;

        message = string.Empty;
        int result, historyCount;
        decimal factor;
        factor = 0;
        result = 0;
        historyCount = 0;
        errorCount = 0;

        if (lineRows == null) { return 0; }

        // The message starts with a fixed header, gets one fragment per failing line and a fixed
        // footer after the loop. It is shown only when errorCount is above zero, so the header and
        // footer are never displayed alone.
        message = StringResolver.sen(-1292191987);

        foreach (DataRow row in lineRows.Rows)
        {
            // Only rows whose column equals this resolved marker are checked. The string
            // comparison is ordinal and case-sensitive, so any other value, including an empty
            // cell, skips the row.
            if (DataHelper.ToText(row[StringResolver.sen(-1292658103)]).Equals(StringResolver.sen(-1292826780)))
            {
                // DataHelper.ToInt makes the quantity a whole number before it is multiplied by
                // the decimal factor.
                int quantity = DataHelper.ToInt(row[StringResolver.sen(-1292803198)]);
                itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                // History rows are matched by the line key column, so a line with no history rows
                // counts 0 and fails unless quantity times factor rounds to 0.
                historyCount = CountHistoryRows(DataHelper.ToText(row[StringResolver.sen(-1292813052)]));
                // Math.Round on a decimal rounds halves to even by default, so quantity 1 with
                // factor 2.5 expects 2 history rows, and quantity 3 with factor 0.5 also expects
                // 2.
                factor = DataHelper.ToDecimal(row[StringResolver.sen(-1292202894)]);
                // Each line must have quantity × factor history rows, rounded to whole rows as the
                // serial dialog rounds its cap, so quantity 2 with factor 2.5 expects 5.
                if (Math.Round(quantity * factor, 0) != historyCount)
                {
                    // Each failing line adds its item code and the value of a second column
                    // between fixed text fragments.
                    message = message + StringResolver.sen(-1292507418) + itemCode + StringResolver.sen(-1292822653) + DataHelper.ToText(row[StringResolver.sen(-1292782629)]) + StringResolver.sen(-1292192566);
                    errorCount++;
                }
            }
        }
        message += StringResolver.sen(-1292192557);

        if (errorCount > 0)
        {
            if (!suppressMessages)
            {
                MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // The result is 1 whether or not the message was shown, so callers running with
            // suppressMessages still see the failure.
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Scans all of historyRows on every call and counts entries whose key column equals lineKey,
    /// using an ordinal comparison. historyRows is read without a null check.
    /// </summary>
    private int CountHistoryRows(string lineKey)
    {
        int count = 0;
        foreach (object item in historyRows.Rows)
        {
            if (DataHelper.ToText(((DataRow)item)[StringResolver.sen(-1292813052)]).Equals(lineKey)) { count++; }
        }
        return count;
    }

    /// <summary>
    /// Runs the query with item, store and batch key parameters on the caller's BatchWriter and
    /// returns the amount column. If no rows come back it returns 0, and a positive result from
    /// Query also returns 0 without reading table.
    /// </summary>
    private decimal LookupAmount(ref BatchWriter batch, string batchKey, string itemKey, string storeKey)
    {
        decimal amount;
        string query = StringResolver.sen(-1292006880);
        amount = 0;
        DataTable table = null;

        // In every query here, mdu is called with ImportOne before SetSql and AddValue, preparing
        // the writer before the statement and its parameters are given.
        batch.mdu(BatchWriter.BatchOperation.ImportOne);
        batch.SetSql(query);
        batch.AddValue(StringResolver.sen(-1292817311), itemKey);
        batch.AddValue(StringResolver.sen(-1292764193), storeKey);
        batch.AddValue(StringResolver.sen(-1292745097), batchKey);
        if (batch.Query(ref table) > 0) { return amount; }

        // If several rows come back, each one overwrites amount, so the last row's value is
        // returned.
        foreach (object item in table.Rows)
        {
            amount = DataHelper.ToDecimal(((DataRow)item)[StringResolver.sen(-1292878778)]);
        }
        return amount;
    }

    /// <summary>
    /// Same as the overload above but without the batch key parameter: a different query text,
    /// looked up by item and store only.
    /// </summary>
    private decimal LookupAmount(ref BatchWriter batch, string itemKey, string storeKey)
    {
        decimal amount;
        string query = StringResolver.sen(-1292006585);
        amount = 0;
        DataTable table = null;

        batch.mdu(BatchWriter.BatchOperation.ImportOne);
        batch.SetSql(query);
        batch.AddValue(StringResolver.sen(-1292817311), itemKey);
        batch.AddValue(StringResolver.sen(-1292764193), storeKey);
        if (batch.Query(ref table) > 0) { return amount; }

        foreach (object item in table.Rows)
        {
            amount = DataHelper.ToDecimal(((DataRow)item)[StringResolver.sen(-1292878778)]);
        }

        return amount;
    }

    /// <summary>
    /// Reads amount and account rows for the code in referenceEdit and adds one journal line for
    /// each row whose rounded amount is positive. Each line is numbered by incrementing the
    /// entryCount field, so numbering continues across calls that share that field.
    /// </summary>
    private void PostLedgerEntries(ref BatchWriter batch, string reference, string postingType, string accountCode, DateTime postingDate)
    {
        decimal amount;
        string account;
        string code = string.Empty;
        string suffix;
        string query = string.Empty;
        amount = 0;
        account = string.Empty;
        suffix = string.Empty;
        string joinClause = string.Empty;
        // For this posting type, the same suffix is appended at two places in the query text, with
        // a join clause inserted between them. For any other type both stay empty and the
        // fragments join directly.
        if (postingType.Equals(StringResolver.sen(-1292813270)))
        {
            suffix = StringResolver.sen(-1292507277);
            joinClause = StringResolver.sen(-1292507295);
        }

        // The query code comes from the reference editor, not from the reference parameter; that
        // parameter is passed unchanged to each journal line.
        code = referenceEdit.Text.Trim();
        query = StringResolver.sen(-1292007226) + suffix + StringResolver.sen(-1292007261) + joinClause + StringResolver.sen(-1292193188) + suffix;

        DataTable table = null;
        batch.mdu(BatchWriter.BatchOperation.ImportOne);
        batch.SetSql(query);
        batch.AddValue(StringResolver.sen(-1292813033), code);
        // A positive result from Query ends the method with nothing posted.
        if (batch.Query(ref table) > 0) { return; }
        foreach (DataRow row in table.Rows)
        {
            amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292507873)]);
            // Rounded to AppSettings.DecimalPlaces with halves away from zero, so with 2 places
            // 10.125 becomes 10.13 and -10.125 becomes -10.13.
            amount = Math.Round(amount, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
            account = DataHelper.ToText(row[StringResolver.sen(-1292507858)]);
            // Under the rounding cost basis, and only for this posting type, the account read from
            // the row is replaced by the default for the form's accountType.
            if (AppSettings.CostBasisMode == AppSettings.CostBasis.Rounding && postingType.Equals(StringResolver.sen(-1292817345))) { account = DefaultOptions.aeym(AccountTypes.acez(accountType)); }
            // Rows whose rounded amount is zero or negative are skipped and do not advance
            // entryCount.
            if (amount > 0)
            {
                // This override comes after the cost-basis one, so when both conditions hold the
                // account from journal.aeyp for the category value is used.
                if (AppSettings.SeparateReturnAccount && postingType.Equals(StringResolver.sen(-1292813270))) { account = journal.aeyp(categoryEdit.EditValue.ToString()); }
                // entryCount rises before the call, so when it starts at 0 the first posted line
                // is numbered 1.
                entryCount++;
                journal.AddJournalLine(account, amount, accountCode, entryCount, code, StringResolver.sen(-1292826708), postingDate, StringResolver.sen(-1292814171), reference, Convert.ToString(codePrefixEdit.EditValue), Convert.ToString(rateCombo.EditValue), Convert.ToDecimal(exchangeRateEdit.EditValue), DefaultOptions.aeyk, string.Empty, ref batch);
            }
        }

        return;
    }

    /// <summary>
    /// Loads the header row for id into the editors and fields, then its lines, then sets
    /// ProcessState and locks editors according to stored amounts and the code field. If the query
    /// fails, the method returns before touching isLoaded.
    /// </summary>
    private void LoadHeader(string id)
    {
        database.SetQuery(StringResolver.sen(-1292192828));
        database.AddParameter(StringResolver.sen(-1292803658), id);
        DataTable header = null;
        // A positive result from Fill means the query failed, and the form is left as it was.
        if (database.Fill(selectCommand, ref header, true) > 0) { return; }
        isLoaded = false;

        // The form is reset first, so when no header row comes back it stays a blank new record
        // while isLoaded still ends true.
        LoadNewRecord();
        if (header != null && 0 < header.Rows.Count)
        {
            referenceEdit.EditValue = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292813033)]);
            codePrefixEdit.EditValue = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292803106)]);
            // originalCode and categoryEdit are filled from the same column. originalCode keeps
            // the stored value, and ReverseStockPostings posts against it even after the user
            // changes categoryEdit.
            originalCode = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292199449)]);
            categoryEdit.EditValue = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292199449)]);
            dateEdit.EditValue = DataHelper.ToDbValue(header.Rows[0][StringResolver.sen(-1292807496)]);
            categoryLookup.EditValue = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292803160)]);
            codeEdit.EditValue = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292203923)]);
            rateCombo.EditValue = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292795280)]);
            exchangeRateEdit.EditValue = DataHelper.ToDecimal(header.Rows[0][StringResolver.sen(-1292803073)]);
            noteEdit.EditValue = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292807592)]);
            rateEdit.EditValue = DataHelper.ToDecimal(header.Rows[0][StringResolver.sen(-1292782082)]);
            projectCode = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292203566)]);

            costCenter = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292203551)]);
            department = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292203535)]);

            branch = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292203635)]);
            region = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292203619)]);
            owner = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292512559)]);
            memo = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292203605)]);
            remark = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292209663)]);

            // When the column has a boolean value, unitName becomes "true" or "false", the
            // lowercased bool.ToString result. When it has no value, the text of another column is
            // used instead.
            if (DataHelper.ToNullableBool(header.Rows[0][StringResolver.sen(-1292209282)]).HasValue)
            {
                string text = DataHelper.ToBool(header.Rows[0][StringResolver.sen(-1292209282)]).ToString();
                unitName = text.ToLower();
            }
            else
            {
                unitName = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292209400)]);
            }
            adjustmentEdit.EditValue = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292745119)]);

            // originalBalance keeps the stored balance, while balance adds what calculator.appl
            // returns for the code text. For example, a stored 100 with a result of 20 gives
            // balance 120 and originalBalance 100.
            balance = DataHelper.ToDecimal(header.Rows[0][StringResolver.sen(-1292153344)]);
            originalBalance = balance;
            balance = calculator.appl(codeEdit.Text) + balance;

            lineAmount = DataHelper.ToDecimal(header.Rows[0][StringResolver.sen(-1292203705)]);

            // Lines are loaded before the mode is set and ApplyModeState runs, so the mode state
            // is applied with the grid already bound.
            LoadLines(id);

            editMode = DataHelper.EditMode.ProcessState;

            ApplyModeState();

            decimal paidAmount, settledAmount;
            paidAmount = DataHelper.ToDecimal(header.Rows[0][StringResolver.sen(-1292511947)]);
            settledAmount = DataHelper.ToDecimal(header.Rows[0][StringResolver.sen(-1292512573)]);

            // When the stored paid and settled amounts add up to more than zero, the category,
            // currency and exchange rate become read-only and submitButton is disabled. A sum of
            // zero or less leaves them as ApplyModeState set them.
            if (paidAmount + settledAmount > 0)
            {
                categoryLookup.Properties.ReadOnly = true;
                submitButton.Enabled = false;
                rateCombo.Properties.ReadOnly = true;
                exchangeRateEdit.Properties.ReadOnly = true;
            }

            // A non-blank code disables the category, browse, code and submit controls. This also
            // runs after ApplyModeState, so these settings take precedence over it.
            if (!codeEdit.Text.Trim().Equals(string.Empty))
            {
                categoryLookup.Enabled = false;
                browseButton.Enabled = false;
                codeEdit.Enabled = false;
                submitButton.Enabled = false;
            }

            // The selection handler is called directly with a null sender and null arguments, so
            // it must not depend on either.
            OnSelectionChanged(null, null);
            UpdateQuantityState();
        }
        // Set to true both after a loaded header and when the query returned no row.
        isLoaded = true;
    }

    /// <summary>
    /// Calls CreateItemsTable, then adds a row to lineRows for each stored line of id, copying most
    /// columns one to one, binds the grid and recalculates totals. A failed query returns before
    /// any of this.
    /// </summary>
    private void LoadLines(string id)
    {
        DataTable table;
        int lineNumber = 0;

        database.SetQuery(StringResolver.sen(-1292192875));
        database.AddParameter(StringResolver.sen(-1292803658), id);
        table = null;
        if (database.Fill(selectCommand, ref table, true) > 0) { return; }

        CreateItemsTable();
        if (table != null)
        {
            for (int index = 0; index < table.Rows.Count; index++)
            {
                DataRow row = lineRows.NewRow();
                // The numeric part of each stored line key is extracted so that maxLineNumber
                // tracks the highest number seen.
                lineNumber = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292813052)])));
                row[StringResolver.sen(-1292813052)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292813052)]);
                // The row state column gets one of two markers, depending on isReturn.
                if (!isReturn)
                {
                    row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                }
                else
                {
                    row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292127580);
                }
                row[StringResolver.sen(-1292658103)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292658103)]);
                row[StringResolver.sen(-1292819850)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292819850)]);
                row[StringResolver.sen(-1292803230)] = DataHelper.ToInt(table.Rows[index][StringResolver.sen(-1292803230)]);
                row[StringResolver.sen(-1292764032)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292764032)]);
                row[StringResolver.sen(-1292782629)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292782629)]);
                row[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292803198)]);
                row[StringResolver.sen(-1292202819)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292202819)]);
                row[StringResolver.sen(-1292006287)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292006287)]);
                row[StringResolver.sen(-1292763996)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292763996)]);
                row[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292764141)]);
                row[StringResolver.sen(-1292874886)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292874886)]);
                row[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292790349)]);
                row[StringResolver.sen(-1292875567)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292875567)]);
                row[StringResolver.sen(-1292202913)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292202913)]);
                row[StringResolver.sen(-1292219442)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292219442)]);
                row[StringResolver.sen(-1292764251)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292764251)]);
                row[StringResolver.sen(-1292825454)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292825454)]);
                // Loaded lines get this fixed marker, while lines copied in LoadSourceLines get a
                // different one in the same column.
                row[StringResolver.sen(-1292202911)] = StringResolver.sen(-1292826732);

                // Here calculator.sex receives the stored amount and rate columns of the database
                // row, not values recomputed on the form.
                row[StringResolver.sen(-1292725084)] = calculator.sex(DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292790349)]), DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292875567)]), null);

                row[StringResolver.sen(-1292202894)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292202894)]);
                row[StringResolver.sen(-1292744732)] = DataHelper.ToDbValue(table.Rows[index][StringResolver.sen(-1292744732)]);
                row[StringResolver.sen(-1292660283)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292660283)]);
                lineRows.Rows.Add(row);
                // maxLineNumber is only ever raised here, so a lower number on a later row leaves
                // it unchanged.
                if (lineNumber > maxLineNumber) { maxLineNumber = lineNumber; }
            }
        }
        // The grid is bound to lineRows even when table is null.
        gridControl.DataSource = lineRows;
        RecalculateTotals();
        table = null;
    }

    /// <summary>
    /// Copies the source document's header values into the editors and loads its lines as new
    /// lines. A failed query or empty result leaves the form unchanged.
    /// </summary>
    private void LoadFromSource(string sourceId)
    {
        database.SetQuery(StringResolver.sen(-1292006950));
        database.AddParameter(StringResolver.sen(-1292803658), sourceId);
        DataTable table = null;
        // This Fill call takes a resolved command name instead of selectCommand, so the source is
        // read through a different command.
        if (database.Fill(StringResolver.sen(-1292822807), ref table, true) > 0) { return; }
        if (table != null && 0 < table.Rows.Count)
        {
            categoryLookup.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292803160)]);
            rateCombo.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292795280)]);
            exchangeRateEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292803073)]);
            categoryEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292199483)]);
            noteEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292807592)]);
            rateEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292782082)]);
            adjustmentEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292745119)]);
            DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292153344)]);
            originalBalance = balance;
            LoadSourceLines(sourceId);
        }
    }

    /// <summary>
    /// Builds new lines from the source document's lines: each gets a fresh key and a recomputed
    /// amount, and a failed query returns before CreateItemsTable is called.
    /// </summary>
    private void LoadSourceLines(string sourceId)
    {
        database.SetQuery(StringResolver.sen(-1292007006));
        database.AddParameter(StringResolver.sen(-1292803658), sourceId);
        DataTable table = null;
        if (database.Fill(StringResolver.sen(-1292822807), ref table, true) > 0) { return; }

        CreateItemsTable();
        if (table != null)
        {
            for (int index = 0; index < table.Rows.Count; index++)
            {
                DataRow row = lineRows.NewRow();
                string itemCode = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292764032)]);
                // Keys are the resolved fragment, the code prefix text, the item code, the
                // fragment again and the 1-based row position. The third source row always gets
                // position 3, whatever its key was in the source.
                string lineKey = StringResolver.sen(-1292815795) + codePrefixEdit.Text + itemCode + StringResolver.sen(-1292815795) + Convert.ToString(index + 1);

                decimal price, quantity, discount;
                price = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292764141)]);
                quantity = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292190010)]);
                discount = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292874886)]);

                row[StringResolver.sen(-1292813052)] = lineKey;
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793909);
                row[StringResolver.sen(-1292658103)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292658103)]);
                row[StringResolver.sen(-1292819850)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292819850)]);
                row[StringResolver.sen(-1292803230)] = DataHelper.ToInt(table.Rows[index][StringResolver.sen(-1292803230)]);
                row[StringResolver.sen(-1292764032)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292764032)]);
                row[StringResolver.sen(-1292782629)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292782629)]);
                // Both quantity columns start at the source quantity. The next column takes the
                // source's value from the column that holds quantity in this form's lines.
                row[StringResolver.sen(-1292803198)] = quantity;
                row[StringResolver.sen(-1292202819)] = quantity;
                row[StringResolver.sen(-1292006287)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292803198)]);
                row[StringResolver.sen(-1292763996)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292763996)]);
                row[StringResolver.sen(-1292764141)] = price;
                row[StringResolver.sen(-1292874886)] = discount;
                // The amount is price less the discount percentage, times quantity: price 50,
                // discount 10 and quantity 3 give (50 - 5) × 3 = 135. Math.Round here uses default
                // halves-to-even rounding.
                row[StringResolver.sen(-1292790349)] = Math.Round(((price - (discount / 100) * price) * quantity), AppSettings.DecimalPlaces);
                row[StringResolver.sen(-1292875567)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292875567)]);
                // The source line's own key goes into a separate column, because the key column
                // receives the new lineKey.
                row[StringResolver.sen(-1292202913)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292813052)]);
                // Copied lines get this marker in the column that LoadLines fills with a different
                // fixed value.
                row[StringResolver.sen(-1292202911)] = StringResolver.sen(-1292826780);
                row[StringResolver.sen(-1292219442)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292219442)]);
                row[StringResolver.sen(-1292764251)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292764251)]);
                row[StringResolver.sen(-1292825454)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292825454)]);
                // Tax is taken from the amount just recomputed for this line, not from the
                // source's stored amount.
                row[StringResolver.sen(-1292725084)] = calculator.sex(DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]), DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292875567)]), null);
                row[StringResolver.sen(-1292202894)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292202894)]);
                row[StringResolver.sen(-1292744732)] = DataHelper.ToDbValue(table.Rows[index][StringResolver.sen(-1292744732)]);
                row[StringResolver.sen(-1292660283)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292660283)]);
                lineRows.Rows.Add(row);
                // maxLineNumber is assigned, not maximised, so after the loop it equals the number
                // of source rows. With no rows it keeps its previous value.
                maxLineNumber = index + 1;
            }
        }
        gridControl.DataSource = lineRows;
        RecalculateTotals();
        table = null;
    }

    /// <summary>
    /// Re-prices every line with calculator.sey for the current currency and exchange rate, then
    /// recomputes each amount with the same discount formula as LoadSourceLines. It does nothing
    /// while isLoaded is false, so values assigned during LoadHeader don't trigger it.
    /// </summary>
    private void RecalculateLines()
    {
        DataTable table = (DataTable)gridControl.DataSource;

        string itemCode = string.Empty;
        string unit;
        decimal price;

        price = 0;

        if (!isLoaded) { return; }
        // UpdateQuantityState runs before the null check, so the exchange rate editor is updated
        // even when no grid table is bound.
        UpdateQuantityState();

        if (table == null) { return; }
        foreach (DataRow row in table.Rows)
        {
            itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
            unit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
            // Convert.ToDecimal turns a null exchange rate into 0 before the price lookup.
            price = calculator.sey(itemCode, unit, rateCombo.Text, Convert.ToDecimal(exchangeRateEdit.EditValue));
            // The price is rounded before it is stored and used, so the amount comes from the
            // rounded price. With 2 places, 9.996 becomes 10.00, and quantity 3 gives 30.00.
            price = Math.Round(price, AppSettings.DecimalPlaces);
            row[StringResolver.sen(-1292764141)] = price;
            row[StringResolver.sen(-1292790349)] = Math.Round((price - (DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]) / 100) * price) * DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), AppSettings.DecimalPlaces);
            // Every re-priced row gets this marker, replacing whatever marker it had when loaded
            // or copied.
            row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
        }

        RecalculateTotals();
    }

    /// <summary>
    /// Sets the rate and tax columns of each line from the adjustment editor's text. For one value,
    /// the rate comes from calculator.sew for the item and the tax from calculator.sex on the line
    /// amount; for any other text both become 0.
    /// </summary>
    private void ApplyTaxMode()
    {
        DataTable table = (DataTable)gridControl.DataSource;
        string itemCode = string.Empty;
        decimal taxRate, amount, taxAmount;
        string taxCode = string.Empty;

        taxRate = 0;
        if (table == null) { return; }
        foreach (DataRow row in table.Rows)
        {
            // BeginEdit and EndEdit wrap each row's changes so they are committed to the row
            // together.
            row.BeginEdit();
            itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
            if (adjustmentEdit.Text.Equals(StringResolver.sen(-1292612818)))
            {
                // The tax code returned through the out parameter is not stored on the row.
                taxRate = calculator.sew(itemCode, out taxCode);
                amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
                taxAmount = calculator.sex(amount, taxRate, null);
                row[StringResolver.sen(-1292875567)] = taxRate;
                row[StringResolver.sen(-1292725084)] = taxAmount;
            }
            else if (adjustmentEdit.Text.Equals(StringResolver.sen(-1292730028)))
            {
                row[StringResolver.sen(-1292875567)] = 0;
                row[StringResolver.sen(-1292725084)] = 0;
            }
            else
            {
                row[StringResolver.sen(-1292875567)] = 0;
                row[StringResolver.sen(-1292725084)] = 0;
            }

            // Rows that carry the marker from LoadSourceLines keep it, and every other row gets
            // the marker that RecalculateLines uses.
            if (!DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909))) { row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913); }
            row.EndEdit();
        }

        RecalculateTotals();
    }

    /// <summary>
    /// Enables the exchange rate editor only when the currency text differs from
    /// AppSettings.BaseCurrency. The comparison is ordinal, so a difference in letter case counts
    /// as a different currency.
    /// </summary>
    private void UpdateQuantityState()
    {
        if (rateCombo.Text.Equals(AppSettings.BaseCurrency))
        {
            exchangeRateEdit.Enabled = false;
        }
        else
        {
            exchangeRateEdit.Enabled = true;
        }
    }

    /// <summary>
    /// Finishes a new record without a batch, or saves an edit by reversing and rewriting the
    /// document's postings, ending in one BatchWriter Commit. The guards run in order: permission,
    /// costing reversal check, posting state, usage check and, when confirm is true, a Yes/No
    /// prompt; any of them can stop the save.
    /// </summary>
    private void CommitEntry(bool confirm)
    {
        // Permission is checked only when editing or processing, per accountType group. The code
        // it returns is later written to the audit log.
        if (editMode == DataHelper.EditMode.EditState || editMode == DataHelper.EditMode.ProcessState)
        {
            if (accountType.Equals(AccountTypes.accn) || accountType.Equals(AccountTypes.acco))
            {
                if (!authorizer.aop(StringResolver.sen(-1292202544), AccessChecker.AccessLevel.Insert, true, out authorizationCode)) { return; }
            }
            else if (accountType.Equals(AccountTypes.acct) || accountType.Equals(AccountTypes.accu))
            {
                if (!authorizer.aop(StringResolver.sen(-1292202524), AccessChecker.AccessLevel.Insert, true, out authorizationCode)) { return; }
            }
        }

        string id;
        BatchWriter batch;
        string message = string.Empty;
        id = documentId;
        string code = referenceEdit.Text.Trim();
        string category = categoryEdit.EditValue.ToString();
        // Under locked costing, any nonzero result from the stock reversal check aborts. Under
        // serial costing, the cost reversal check runs unless CostingOption equals a resolved
        // value.
        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Locked)
        {
            if (calculator.CheckStockReversal(string.Empty, id, accountType, string.Empty) != 0) { return; }
        }
        else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Serial)
        {
            if (!AppSettings.CostingOption.Equals(StringResolver.sen(-1292824272)))
            {
                if (calculator.CheckCostReversal(string.Empty, id, accountType, category, string.Empty) != 0) { return; }
            }
        }
        // The posting state check is skipped when the trimmed, upper-cased document id equals a
        // resolved value. A state of 2 stops the commit, with a message only when confirm is true.
        if (documentId.Trim().ToUpper() != StringResolver.sen(-1292803582))
        {
            if (calculator.GetPostingState(id, accountType) == 2)
            {
                if (confirm)
                {
                    message = string.Format(StringResolver.sen(-1292189994), code);
                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return;
            }
        }

        DataHelper.SetProgress(0);
        // A usage check result of 2 aborts the commit without any message from this method.
        if (validator.CheckUsage(id, confirm) == 2) { return; }
        if (confirm)
        {
            if (editMode == DataHelper.EditMode.NewState)
            {
                message = string.Format(StringResolver.sen(-1292190026), code);
            }
            else if (editMode == DataHelper.EditMode.EditState || editMode == DataHelper.EditMode.ProcessState)
            {
                message = string.Format(StringResolver.sen(-1292665953), code);
            }
            if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { return; }
        }

        // A new record only writes the reference code through receipts, unless it equals the
        // resolved value, and then moves to SuccessState; no batch is built.
        if (editMode == DataHelper.EditMode.NewState)
        {
            DataHelper.SetProgress(50);
            if (referenceEdit.Text.Trim().ToUpper() != StringResolver.sen(-1292803582)) { receipts.WriteValue(code); }
            editMode = DataHelper.EditMode.SuccessState;
            ApplyModeState();
            DataHelper.SetProgress(100);
            return;
        }
        else if (editMode == DataHelper.EditMode.EditState || editMode == DataHelper.EditMode.ProcessState)
        {
            DataHelper.SetProgress(30);

            string error = string.Empty;

            // The journal deletion, both stock reversals and both statements below are given this
            // one writer, and Commit is called once after all of them.
            batch = new BatchWriter();
            journal.DeleteJournal(id, ref batch);
            calculator.ReverseStock(id, accountType, ref batch);
            ReverseStockPostings(id, ref batch);
            DataHelper.SetProgress(50);

            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Locked)
            {
                // Only locked costing adds the offset posting reversal.
                calculator.ReversePosting(string.Empty, id, accountType, PriceCalculator.PostingFlag.Offset, ref batch);
            }

            // Two statements keyed by the document id follow the reversals: first against
            // selectCommand, then against insertCommand.
            batch.Begin(BatchWriter.BatchOperation.Near, selectCommand);
            batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), id, string.Empty);
            batch.EndStatement();
            DataHelper.SetProgress(80);

            batch.Begin(BatchWriter.BatchOperation.Near, insertCommand);
            batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), id, string.Empty);
            batch.EndStatement();

            // Commit returns 0 on success. Any other result shows a dialog with the error text
            // from Commit and leaves editMode unchanged.
            int result = batch.Commit(out error);
            batch = null;
            if (result == 0)
            {
                if (!suppressMessages)
                {
                    // The audit entry is skipped when suppressMessages is set. It carries the
                    // authorization code from the permission check at the start.
                    AuditLog.Write(AuditLog.AuditAction.Edit, accountType, StringResolver.sen(-1291995480), string.Empty, id, AuditLog.AuditSource.Machine, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, authorizationCode);
                }
                RefreshOpenViews();
                if (referenceEdit.Text.Trim().ToUpper() != StringResolver.sen(-1292803582)) { receipts.WriteValue(code); }
                editMode = DataHelper.EditMode.SuccessState;
                ApplyModeState();
                DataHelper.SetProgress(100);
                return;
            }

            message = string.Format(StringResolver.sen(-1292325627), code);
            DialogLauncher.ShowMessageDialog(message, error);
        }
    }

    /// <summary>
    /// Reverses the stock effect of each stored row for id on the caller's batch. Each row gets a
    /// ledger or detail update by accountType group, then either a negated stock posting or a batch
    /// removal, depending on the costing method. A failed query or null table adds nothing.
    /// </summary>
    private void ReverseStockPostings(string id, ref BatchWriter batch)
    {
        database.SetQuery(StringResolver.sen(-1291995571));
        database.AddParameter(StringResolver.sen(-1292803658), id);
        DataTable table = null;

        if (database.Fill(selectCommand, ref table, true) > 0) { return; }
        if (table == null) { return; }

        foreach (DataRow row in table.Rows)
        {
            if (accountType.Equals(AccountTypes.accn) || accountType.Equals(AccountTypes.acco))
            {
                calculator.UpdateLedger(DataHelper.ToText(row[StringResolver.sen(-1292190550)]), DataHelper.ToText(row[StringResolver.sen(-1292460482)]), DataHelper.ToText(row[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292190532)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]), 0, ref batch);
            }
            else if (accountType.Equals(AccountTypes.acct) || accountType.Equals(AccountTypes.accu))
            {
                calculator.UpdateDetail(DataHelper.ToText(row[StringResolver.sen(-1292190550)]), DataHelper.ToText(row[StringResolver.sen(-1292460482)]), DataHelper.ToText(row[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292190532)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]), 0, ref batch);
            }
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Locked)
            {
                // The quantity is negated, so a stored 5 is posted as -5. The category used is
                // originalCode from LoadHeader, not the current editor value.
                calculator.PostStock(DataHelper.ToText(row[StringResolver.sen(-1292764193)]), originalCode, DataHelper.ToText(row[StringResolver.sen(-1292764272)]), ((-1) * DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)])), DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]), DataHelper.ToText(row[StringResolver.sen(-1292819850)]), false, ref batch);
            }
            else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Serial)
            {
                // The net amount subtracts what calculator.sew returns for the row's amount and
                // rate. For example, an amount of 110 with a result of 10 gives 100.
                decimal netAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292764389)]) - calculator.sew(DataHelper.ToDecimal(row[StringResolver.sen(-1292764389)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292745129)]), null);
                decimal cost = DataHelper.ToDecimal(row[StringResolver.sen(-1292745063)]);

                string serialKey = DataHelper.ToText(row[StringResolver.sen(-1292791929)]);
                string batchKey = DataHelper.ToText(row[StringResolver.sen(-1292490902)]);
                string itemKey = DataHelper.ToText(row[StringResolver.sen(-1292764272)]);
                string storeKey = DataHelper.ToText(row[StringResolver.sen(-1292764193)]);
                decimal quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]);
                calculator.RemoveBatch(serialKey, id, batchKey, storeKey, quantity, itemKey, netAmount, cost, ref batch);
            }
        }
        table = null;
        return;
    }

    /// <summary>
    /// Runs SaveEntry with confirmation between the wait calls; the entry id it returns is ignored.
    /// </summary>
    private void OnSaveClick(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        string entryId = string.Empty;
        SaveEntry(true, out entryId);
        DataHelper.EndWait();
    }

    /// <summary>
    /// Starts a new record after a Delete-level permission check for the accountType group. While
    /// the form is in edit or new mode it refuses and shows a message with the current reference.
    /// </summary>
    private void OnNewClick(object sender, EventArgs e)
    {
        if (accountType.Equals(AccountTypes.accn) || accountType.Equals(AccountTypes.acco))
        {
            if (!authorizer.aop(StringResolver.sen(-1292202544), AccessChecker.AccessLevel.Delete, true, out authorizationCode)) { return; }
        }
        else if (accountType.Equals(AccountTypes.acct) || accountType.Equals(AccountTypes.accu))
        {
            if (!authorizer.aop(StringResolver.sen(-1292202524), AccessChecker.AccessLevel.Delete, true, out authorizationCode)) { return; }
        }

        if (editMode == DataHelper.EditMode.EditState || editMode == DataHelper.EditMode.NewState)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292800457), referenceEdit.EditValue), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Question);
            return;
        }
        // The mode is set before LoadNewRecord and ApplyModeState, and ApplyDefaultNumber runs
        // last, after the form is reset.
        editMode = DataHelper.EditMode.NewState;
        LoadNewRecord();
        ApplyModeState();
        ApplyDefaultNumber();
    }

    /// <summary>
    /// Runs CommitEntry with confirmation prompts between the wait calls.
    /// </summary>
    private void OnCommitClick(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        CommitEntry(true);
        DataHelper.EndWait();
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Deletes the selected grid line after locked-costing and detail-state checks on that one
    /// line. It then removes the line's history rows, renumbers the grid table and recalculates
    /// totals.
    /// </summary>
    private void OnDeleteLineClick(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        string lineKey = string.Empty;
        string id = documentId;

        try
        {
            // Any exception here, such as no selected rows or a null cell, is swallowed and leaves
            // itemCode empty. The next check then returns silently.
            rowHandle = gridView.GetSelectedRows()[0];
            itemCode = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            lineKey = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
        }
        catch (Exception) { }

        if (itemCode.Equals(string.Empty)) { return; }

        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Locked)
        {
            if (calculator.CheckStockReversal(lineKey, id, accountType, string.Empty) != 0) { return; }
        }

        if (documentId.Trim().ToUpper() != StringResolver.sen(-1292803582))
        {
            // A detail state of 2 blocks deleting the line, unless the document id equals the
            // resolved value that skips this check.
            if (calculator.GetDetailState(id, itemCode, lineKey, accountType) == 2)
            {
                MessageBox.Show(string.Format(StringResolver.sen(-1292190641), itemCode), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        if (MessageBox.Show(string.Format(StringResolver.sen(-1292794777), itemCode), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            gridView.DeleteRow(rowHandle);

            // lineKey was read before the row was deleted, so the history rows removed are those
            // of the deleted line, before the remaining rows are renumbered.
            Messages.RemoveRows(historyRows, lineKey);
            DataHelper.RenumberRows((DataTable)gridControl.DataSource);
            RecalculateTotals();
        }
    }
}
