/*
 * Loads a stored document into the form, or builds a new one from a source document, and queues
 * its stock and journal entries on save. LoadDocument reads the header by code and fills the edit
 * controls and fields. It then calls LoadSourceRows to fill afal and LoadLines to fill itemsTable,
 * and only after that switches the form to edit mode. LoadHeader instead copies a source
 * document's header, and BuildLinesFromSource turns that document's lines into fresh itemsTable
 * rows. CheckAmountMismatch checks itemsTable lines against afal row counts. SaveEntries and
 * SaveLineEntries add statements to a BatchWriter passed by ref, and stop early when one of their
 * queries returns nonzero.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class DocumentEditorForm : DevExpress.XtraEditors.XtraForm
{
    #region Method

    /// <summary>
    /// Returns 0 when every checked line agrees or the user accepts the mismatch, and 1 otherwise.
    /// The bol argument chooses the dialog: false shows an OK warning and always yields 1 on
    /// mismatch; true asks a Yes/No question and lets the answer decide. Two mismatched rows give
    /// nPresentationError 2 and two item segments in one message.
    /// </summary>
    int CheckAmountMismatch(bool bol)
    {
        string message;
        int result, nPresentationError;
        string itemCode = string.Empty;
        message = string.Empty;
        int nPresentation;
        decimal rate;

        rate = 0;
        result = 0;
        nPresentation = 0;
        nPresentationError = 0;
        // With no items table there is nothing to check, so the result is 0, the same as a clean
        // check.
        if (itemsTable == null)
        {
            return 0;
        }
        // The message starts with a fixed header, gains one segment per mismatched row and ends
        // with fixed closing text. It is shown only when at least one row mismatched.
        message = StringResolver.sen(-1292191987);
        foreach (DataRow row in itemsTable.Rows)
        {
            // Only rows whose marker column equals this fixed value are checked. Every other row
            // is skipped whatever its quantity.
            if (DataHelper.ToText(row[StringResolver.sen(-1292658103)]).Equals(StringResolver.sen(-1292826780)))
            {
                int nQuantity = DataHelper.ToInt(row[StringResolver.sen(-1292803198)]);
                itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                // The expected count comes from afal through CountRowsWithCode, so afal must
                // already hold this document's rows. LoadDocument guarantees this by calling
                // LoadSourceRows.
                nPresentation = CountRowsWithCode(DataHelper.ToText(row[StringResolver.sen(-1292813052)]));
                rate = DataHelper.ToDecimal(row[StringResolver.sen(-1292202894)]);
                // The product is rounded to whole rows as the serial dialog rounds its cap, so
                // quantity 2 with rate 2.5 expects 5 linked rows.
                if (Math.Round(nQuantity * rate, 0) != nPresentation)
                {
                    message += StringResolver.sen(-1292507418) + itemCode + StringResolver.sen(-1292822653) + DataHelper.ToText(row[StringResolver.sen(-1292782629)]) + StringResolver.sen(-1292192566);
                    nPresentationError++;
                }
            }
        }
        // The closing text is always appended. The extra question text is added only when bol is
        // true, to match the Yes/No box.
        message += StringResolver.sen(-1292192557);
        if (bol)
        {
            message += StringResolver.sen(-1292192607);
        }
        // With no mismatch the result stays 0 and no box appears, even when bol is true.
        if (nPresentationError > 0)
        {
            if (!bol)
            {
                // auditSuppressed only hides the warning. The result is still set to 1, so a
                // caller still sees the mismatch.
                if (!auditSuppressed)
                {
                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                result = 1;
            }
            else if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // Yes means the user accepts the mismatch, and the check passes with 0.
                result = 0;
            }
            else
            {
                result = 1;
            }
        }
        return result;
    }

    /// <summary>
    /// Counts afal rows whose code column equals code exactly, using case-sensitive ordinal
    /// equality. Duplicate rows are each counted, and the count is 0 when none match. afal must not
    /// be null.
    /// </summary>
    private int CountRowsWithCode(string code)
    {
        int count = 0;
        foreach (DataRow row in afal.Rows)
        {
            if (DataHelper.ToText(row[StringResolver.sen(-1292813052)]).Equals(code))
            {
                count++;
            }
        }
        return count;

    }

    /// <summary>
    /// Picks a table name and key column from type, queries that table for the form's code and adds
    /// one journal line through entryWriter for each row with a positive amount. The account and
    /// amount can be adjusted per row, depending on type and the settings read below.
    /// </summary>
    void SaveLineEntries(ref BatchWriter writer, string sourceCode, string type, string accountCode, DateTime date)
    {
        string tableName, keyColumn;
        decimal amount;
        string account;
        string code = string.Empty;
        string sql = string.Empty;

        amount = 0;
        account = string.Empty;
        tableName = string.Empty;
        keyColumn = string.Empty;
        // The first matching branch wins. A type that matches none of them leaves tableName and
        // keyColumn empty.
        if (type.Equals(StringResolver.sen(-1292804116)))
        {
            tableName = StringResolver.sen(-1292507306);
            keyColumn = StringResolver.sen(-1292507295);
        }
        else if (type.Equals(StringResolver.sen(-1292813270)))
        {
            tableName = StringResolver.sen(-1292507277);
            keyColumn = StringResolver.sen(-1292507295);
        }
        else if (type.Equals(StringResolver.sen(-1292507371)))
        {
            tableName = StringResolver.sen(-1292507368);
            keyColumn = StringResolver.sen(-1292507334);
        }
        else if (type.Equals(StringResolver.sen(-1292507960)))
        {
            tableName = StringResolver.sen(-1292507937);
            keyColumn = StringResolver.sen(-1292507913);
        }
        else if (type.Equals(StringResolver.sen(-1292507907)))
        {
            tableName = StringResolver.sen(-1292508018);
            keyColumn = StringResolver.sen(-1292507986);
        }
        else if (type.Equals(StringResolver.sen(-1292203655)))
        {
            // This branch selects the same table and key column as the first one. It differs from
            // the first only at the per-row account step.
            tableName = StringResolver.sen(-1292507306);
            keyColumn = StringResolver.sen(-1292507295);
        }
        // The trimmed document code is both the query parameter and the code passed to each
        // journal line.
        code = codeEdit.Text.Trim();
        // The decimal count from AppSettings.DecimalPlaces is spliced into the SQL text as well as used for
        // rounding below, so the query and the entries stay at the same precision.
        sql = StringResolver.sen(-1292192703) + tableName + StringResolver.sen(-1292192298) + AppSettings.DecimalPlaces.ToString() + StringResolver.sen(-1292192483) + keyColumn + StringResolver.sen(-1292193188) + tableName;

        DataTable table = null;
        // The writer is put in query mode before the SQL and parameter are set. A nonzero Query
        // result returns at once with no journal lines added.
        writer.mdu(BatchWriter.BatchOperation.Query);
        writer.SetSql(sql);
        writer.AddValue(StringResolver.sen(-1292813033), (object)code);
        if (writer.Query(ref table) > 0)
        {
            return;
        }
        foreach (DataRow row in table.Rows)
        {
            amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292507873)]);
            account = DataHelper.ToText(row[StringResolver.sen(-1292507858)]);
            // For this type the row's account is discarded, and a default account derived from
            // afay is used for every row.
            if (type.Equals(StringResolver.sen(-1292203655)))
            {
                account = DefaultOptions.aeym(AccountTypes.acez(afay));
            }
            // Rows with a zero or negative amount produce no journal line and do not advance afan.
            if (amount > 0)
            {
                if (methodComboEdit.Text.Equals(StringResolver.sen(-1292612818)) && type.Equals(StringResolver.sen(-1292813270)))
                {
                    // The tax is rounded on its own before it is subtracted. With 2 decimals,
                    // amount 100 and tax 12.345, the tax becomes 12.35 and the amount 87.65. This
                    // applies only when the method combo, type and PaymentRule all match.
                    decimal tax = Math.Round(DataHelper.ToDecimal(row[StringResolver.sen(-1292725084)]), AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
                    if (AppSettings.PaymentRule.Equals(StringResolver.sen(-1292812448)))
                    {
                        amount -= tax;
                    }
                }
                // When AppSettings.SeparateReturnAccount is set, the account for this type comes from the currency
                // rather than from the row, overriding the value read above.
                if (AppSettings.SeparateReturnAccount && type.Equals(StringResolver.sen(-1292813270)))
                {
                    account = entryWriter.aeyp(((object)currencyComboEdit.EditValue).ToString());
                }
                // The final rounding is away from zero. For example, 2.5 at 0 decimals becomes 3,
                // and 87.654 at 2 decimals becomes 87.65.
                amount = Math.Round(amount, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
                // afan is a field and is not reset here, so the sequence numbers carry on across
                // rows and across calls within the same form. Each line gets the previous number
                // plus one.
                afan++;
                // The reference, afde and amountEdit2 values are read from the form on every call.
                // Convert.ToDecimal turns a null EditValue into 0.
                entryWriter.AddJournalLine(account, amount, accountCode, afan, code, StringResolver.sen(-1292826708), date, StringResolver.sen(-1292814171), sourceCode, Convert.ToString((object)referenceEdit.EditValue), Convert.ToString((object)afde.EditValue), Convert.ToDecimal((object)amountEdit2.EditValue), DefaultOptions.aeye, string.Empty, ref writer);
            }
        }
    }

    /// <summary>
    /// Queues stock changes for every afal row. In Add mode it first removes stock cards whose
    /// source code is no longer in afal. Each row is then handled by its status column: one status
    /// adds stock-in, a second deletes (when afch is set), re-adds and keeps stock-in, and any
    /// other status goes through afag.sey. The deletes are queued before the adds on the same
    /// writer.
    /// </summary>
    void SaveEntries(ref BatchWriter writer)
    {
        string code = string.Empty;
        string lineCode = string.Empty;
        string sourceCode;
        decimal nAmount;
        string sql = string.Empty;
        sourceCode = string.Empty;
        // The lookup uses currentCode rather than codeEdit, so it finds the rows stored under the
        // code the form started with.
        if (editMode == DataHelper.EditMode.Add)
        {
            code = currentCode.Trim();
            sql = StringResolver.sen(-1292193275);

            DataTable table = null;
            writer.mdu(BatchWriter.BatchOperation.Query);
            writer.SetSql(sql);
            writer.AddValue(StringResolver.sen(-1292149839), (object)code);
            // A failed query returns before any afal row is processed, so no line statements are
            // queued.
            if (writer.Query(ref table) > 0)
            {
                return;
            }
            foreach (DataRow row in table.Rows)
            {
                sourceCode = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
                // FindRowIndex returns -1 when no afal row has this source code. Only then is the
                // stock card deleted; source codes still present are kept.
                if (DataHelper.FindRowIndex(afal, StringResolver.sen(-1292149093), sourceCode) == -1)
                {
                    afag.DeleteStockCard(sourceCode, DataHelper.ToText(row[StringResolver.sen(-1292764032)]), DataHelper.ToText(row[StringResolver.sen(-1292813052)]), afay, ref writer);
                }
            }

        }
        // When afch is set, every afal row is forced into the second status. All rows then take
        // the delete-then-re-add path below.
        if (afch)
        {
            foreach (DataRow row in afal.Rows)
            {
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292139050);
            }
        }
        foreach (DataRow row in afal.Rows)
        {
            code = codeEdit.Text.Trim();
            nAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]);
            if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
            {
                // In this status the line code is the document code with the row's code appended.
                // For example, code "A" and row code "7" give "A7".
                lineCode = code + DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                afag.AddStockIn(DataHelper.ToText(row[StringResolver.sen(-1292149093)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), lineCode, code, afay, Convert.ToString((object)currencyComboEdit.EditValue), nAmount, ref writer);
            }
            else if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292139050)))
            {
                lineCode = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                // The two deletes run only when afch is set. The first deletes by source code
                // alone, the second by source code and line code. They are queued before the
                // re-add so the old rows go first.
                if (afch)
                {
                    sourceCode = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
                    writer.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292534099));
                    writer.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), (object)sourceCode, StringResolver.sen(-1292827653));
                    writer.EndStatement();
                    writer.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292616791));
                    writer.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), (object)sourceCode, StringResolver.sen(-1292878063));
                    writer.AddWhere(StringResolver.sen(-1292791929), StringResolver.sen(-1292828373), (object)lineCode, StringResolver.sen(-1292827653));
                    writer.EndStatement();

                }
                // AddStockIn is queued before KeepStockIn for the same line code, source code and
                // item.
                afag.AddStockIn(DataHelper.ToText(row[StringResolver.sen(-1292149093)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), lineCode, code, afay, Convert.ToString((object)currencyComboEdit.EditValue), nAmount, ref writer);
                afag.KeepStockIn(lineCode, DataHelper.ToText(row[StringResolver.sen(-1292149093)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), code, ref writer);
            }
            else
            {
                // For any other status the row code is used unchanged, and afag.sey receives both
                // currentCode and the current codeEdit code.
                lineCode = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                afag.sey(DataHelper.ToText(row[StringResolver.sen(-1292149093)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), lineCode, currentCode, code, afay, Convert.ToString((object)currencyComboEdit.EditValue), nAmount, ref writer);
            }
        }

    }

    /// <summary>
    /// Reads one document header by code into the controls and fields, then loads its source rows
    /// and lines and switches to edit mode. If Fill fails it returns before touching isLoaded or
    /// the form. Otherwise isLoaded is false while the fields are filled and becomes true at the
    /// end.
    /// </summary>
    void LoadDocument(string code)
    {
        afac.SetQuery(StringResolver.sen(-1292192828));
        afac.AddParameter(StringResolver.sen(-1292803658), (object)code);
        DataTable table = null;
        if (afac.Fill(afaw, ref table, true) > 0)
        {
            return;
        }
        isLoaded = false;
        // The form is cleared and the lock taken before the header row is checked. If no row came
        // back, the form stays empty but isLoaded still ends up true.
        ClearFields();
        if (!isAuditSuppressed)
        {
            // The lock records the code, the machine name and an access level. It is skipped when
            // isAuditSuppressed is set.
            afad.SetLock(code, afav, true, DataHelper.GetMachineName(), AccessChecker.AccessLevel2);
        }

        // Only the first header row is used, and any further rows are ignored.
        if (table != null && table.Rows.Count > 0)
        {
            codeEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292813033)]);
            referenceEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292803106)]);
            categoryCode = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292199449)]);
            currencyComboEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292199449)]);
            documentDateEdit.EditValue = DataHelper.ToDbValue(table.Rows[0][StringResolver.sen(-1292807496)]);
            accountLookUp.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292803160)]);
            afel.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292203923)]);
            afde.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292795280)]);
            amountEdit2.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292803073)]);
            affm.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292807592)]);
            priceEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292782082)]);
            taxAmountEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292203993)]);
            costEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292209551)]);
            balanceEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292875567)]);
            discountEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292203579)]);
            afen.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292203979)]);
            costCenter = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292203566)]);
            afbe = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292203551)]);
            departmentCode = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292203535)]);
            regionCode = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292203635)]);
            branchCode = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292203619)]);
            sectionCode = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292512559)]);
            alternateCode = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292203605)]);
            remarkText = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292209663)]);
            affr.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292209373)]);
            baseAmountEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292203705)]);
            currencyEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292511963)]);
            affu.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292203692)]);

            DateTime date;
            decimal other;
            string text;
            // When the boolean column holds a value, typeName becomes its lowercased text, "true"
            // or "false". Otherwise typeName falls back to a separate text column.
            if (DataHelper.ToNullableBool(table.Rows[0][StringResolver.sen(-1292209282)]).HasValue)
            {
                text = DataHelper.ToBool(table.Rows[0][StringResolver.sen(-1292209282)]).ToString();
                typeName = text.ToLower();
            }
            else
            {
                typeName = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292209400)]);
            }
            generatedCodeEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292478186)]);

            generatedCode = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292478186)]);
            methodComboEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292745119)]);
            afco = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292657885)]);
            // The same column fills both amountEdit and rateValue.
            amountEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292478179)]);
            rateValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292478179)]);
            totalEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292153344)]);
            totalAmount = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292153344)]);
            // initialAmount keeps the stored total before adjustment, and totalAmount then adds
            // afag.appl of afel's text. For example, a stored 100 plus 20 gives initialAmount 100
            // and totalAmount 120.
            initialAmount = totalAmount;
            adjustmentAmount = afag.appl(afel.Text);
            totalAmount = adjustmentAmount + totalAmount;
            baseAmount = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292203705)]);
            if (!generatedCode.Trim().Equals(string.Empty))
            {
                generateButton.Enabled = false;
            }
            else
            {
                generateButton.Enabled = false;
            }
            // The day count uses date parts only. A document dated the 3rd that is due on the 13th
            // gives 10. If a conversion throws, the exception is swallowed: the spin edit keeps
            // its value, while affo may already have been set.
            try
            {
                date = DataHelper.ToDateTime(table.Rows[0][StringResolver.sen(-1292203675)]);
                affo.EditValue = date.Date;
                date = DataHelper.ToDateTime(table.Rows[0][StringResolver.sen(-1292203675)]);
                DateTime dueDate = date.Date;
                date = DataHelper.ToDateTime(table.Rows[0][StringResolver.sen(-1292807496)]);
                TimeSpan span = dueDate - date.Date;
                daysSpinEdit.Value = (decimal)span.Days;
            }
            catch (Exception)
            {
            }
            // documentDate is taken from the control after it is filled, not straight from the
            // row.
            documentDate = documentDateEdit.DateTime;
            // afal is filled before itemsTable. Both are filled before edit mode is applied and
            // before the read-only rules below run.
            LoadSourceRows(code);
            LoadLines(code);
            // ApplyEditMode runs first, so the restrictions below are applied on top of whatever
            // it enables.
            editMode = DataHelper.EditMode.Edit;
            ApplyEditMode();
            decimal paid = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292511947)]);
            other = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292512573)]);
            // Any positive sum of paid and other, such as paid 0 and other 5, locks the account,
            // line adding, afde, amountEdit2 and afet. A non-empty afel locks them too.
            if (paid + other > 0 || !afel.Text.Trim().Equals(string.Empty))
            {
                accountLookUp.Properties.ReadOnly = true;
                addLineButton.Enabled = false;
                afde.Properties.ReadOnly = true;
                amountEdit2.Properties.ReadOnly = true;
                afet.Enabled = false;
            }
            // A non-empty afel already satisfied the condition above. This block re-applies part
            // of the same locks.
            if (!afel.Text.Trim().Equals(string.Empty))
            {
                afet.Enabled = false;
                accountLookUp.Properties.ReadOnly = true;
                addLineButton.Enabled = false;
            }
            // The selection handler is run once with null sender and arguments, so its dependent
            // state matches the loaded lines.
            HandleSelectionChanged(null, (DevExpress.Data.SelectionChangedEventArgs)null);
            afip();
        }
        // isLoaded is set true whether or not a header row was found.
        isLoaded = true;
    }

    /// <summary>
    /// Replaces itemsTable's rows with the stored lines for code. A Fill failure returns before
    /// afic, so the existing rows stay in place. For each row it copies the columns, sets the
    /// status by afch, computes the tax column and ensures the rate is positive. It also raises
    /// afam to the highest line number found.
    /// </summary>
    void LoadLines(string code)
    {
        DataTable table;
        int i;
        DataRow row;
        decimal rate;
        int lineNumber = 0;
        afac.SetQuery(StringResolver.sen(-1292192875));
        afac.AddParameter(StringResolver.sen(-1292803658), (object)code);
        table = null;
        if (afac.Fill(afaw, ref table, true) > 0)
        {
            return;
        }
        afic();
        if (table != null)
        {
            for (i = 0; i < table.Rows.Count; i++)
            {
                row = itemsTable.NewRow();
                // The numeric part of the line code text becomes lineNumber. Only that value is
                // compared with afam below.
                lineNumber = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292813052)])));
                row[StringResolver.sen(-1292813052)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292813052)]);
                // The status value depends on afch, the same flag SaveEntries checks when it
                // forces all afal rows into one status.
                if (!afch)
                {
                    row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                }
                else
                {
                    row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292127580);
                }
                row[StringResolver.sen(-1292658103)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292658103)]);
                row[StringResolver.sen(-1292819850)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292819850)]);
                row[StringResolver.sen(-1292803230)] = DataHelper.ToInt(table.Rows[i][StringResolver.sen(-1292803230)]);
                row[StringResolver.sen(-1292764032)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292764032)]);
                row[StringResolver.sen(-1292782629)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292782629)]);
                row[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292803198)]);
                // This destination column is filled from a different source column, not from the
                // one with its own name.
                row[StringResolver.sen(-1292202932)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292745066)]);
                row[StringResolver.sen(-1292202819)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292202819)]);
                row[StringResolver.sen(-1292763996)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292763996)]);
                row[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292764141)]);
                row[StringResolver.sen(-1292874886)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292874886)]);
                row[StringResolver.sen(-1292875628)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292875628)]);
                row[StringResolver.sen(-1292875691)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292875691)]);
                row[StringResolver.sen(-1292875758)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292875758)]);
                row[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292790349)]);
                row[StringResolver.sen(-1292875567)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292875567)]);
                row[StringResolver.sen(-1292202913)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292202913)]);
                row[StringResolver.sen(-1292219442)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292219442)]);
                row[StringResolver.sen(-1292764251)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292764251)]);
                row[StringResolver.sen(-1292825454)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292825454)]);
                row[StringResolver.sen(-1292202911)] = StringResolver.sen(-1292826732);
                // The tax column is computed by afag.sex from the amount column, the balance
                // column and a text column.
                row[StringResolver.sen(-1292725084)] = afag.sex(DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292790349)]), DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292875567)]), DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292657885)]));
                row[StringResolver.sen(-1292744732)] = DataHelper.ToDbValue(table.Rows[i][StringResolver.sen(-1292744732)]);
                row[StringResolver.sen(-1292660283)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292660283)]);
                row[StringResolver.sen(-1292745024)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292657885)]);
                row[StringResolver.sen(-1292203008)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292875567)]);
                rate = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292202894)]);
                // A rate of zero or less is replaced by ConvertQuantity of the item and unit for
                // 1. If that is still zero or less, the rate becomes 1, so every loaded row ends
                // with a positive rate. For example, a stored 0 with a conversion of 12 gives 12,
                // and with a conversion of 0 gives 1.
                if (rate <= 0)
                {
                    rate = afag.ConvertQuantity(DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292764032)]), DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292763996)]), 1m);
                    if (rate <= 0)
                    {
                        rate = 1m;
                    }
                    row[StringResolver.sen(-1292202894)] = rate;
                }
                else
                {
                    row[StringResolver.sen(-1292202894)] = rate;
                }
                itemsTable.Rows.Add(row);
                // afam is only ever raised here, and never lowered or reset.
                if (lineNumber > afam)
                {
                    afam = lineNumber;
                }
            }
        }
        // The grid is rebound to itemsTable before UpdateTotals recomputes the totals from the new
        // rows.
        dataGrid.DataSource = (object)itemsTable;
        UpdateTotals();
        table = null;
    }

    /// <summary>
    /// Loads the afal rows for code and afay into a named table. A Fill failure returns before
    /// afid, so afal keeps its old rows.
    /// </summary>
    void LoadSourceRows(string code)
    {
        afac.SetQuery(StringResolver.sen(-1292193552));
        afac.AddParameter(StringResolver.sen(-1292803658), (object)code);
        afac.AddParameter(StringResolver.sen(-1292193692), (object)afay);
        DataTable table = null;
        if (afac.Fill(StringResolver.sen(-1292638781), ref table, true) > 0)
        {
            return;
        }
        afid();
        if (table != null)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = afal.NewRow();
                row[StringResolver.sen(-1292813052)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292813052)]);
                // Every loaded row gets the same status constant that LoadLines uses when afch is
                // not set.
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                row[StringResolver.sen(-1292764032)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292764032)]);
                row[StringResolver.sen(-1292149093)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292149093)]);
                row[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292764141)]);
                afal.Rows.Add(row);
            }
        }
        table = null;
    }

    /// <summary>
    /// Copies a source document's header fields into the form, shows the outstanding amount as the
    /// total, sets afas, and then builds the lines and recalculates. The code, reference and date
    /// controls are not set here.
    /// </summary>
    void LoadHeader(string code)
    {
        afac.SetQuery(StringResolver.sen(-1292193674));
        afac.AddParameter(StringResolver.sen(-1292803658), (object)code);
        DataTable table = null;
        if (afac.Fill(StringResolver.sen(-1292822807), ref table, true) > 0)
        {
            return;
        }
        if (table != null && table.Rows.Count > 0)
        {
            decimal total, paid;
            total = 0;
            paid = 0;
            accountLookUp.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292803160)]);
            afde.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292795280)]);
            amountEdit2.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292803073)]);
            currencyComboEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292199449)]);
            affm.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292807592)]);
            priceEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292782082)]);
            taxAmountEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292203993)]);
            costEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292209551)]);
            balanceEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292875567)]);
            discountEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292203579)]);
            afen.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292203979)]);
            string text;
            if (DataHelper.ToNullableBool(table.Rows[0][StringResolver.sen(-1292209282)]).HasValue)
            {
                text = DataHelper.ToBool(table.Rows[0][StringResolver.sen(-1292209282)]).ToString();
                typeName = text.ToLower();
            }
            else
            {
                typeName = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292209400)]);
            }
            methodComboEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292745119)]);
            amountEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292478179)]);
            afco = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292657885)]);
            // alternateCode is overwritten only when the source value is non-empty. Otherwise it
            // keeps its previous value.
            if (!string.IsNullOrEmpty(DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292209607)])))
            {
                alternateCode = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292209607)]);
            }

            // The shown total is the amount still open. For example, total 500 with 200 paid shows
            // 300, and both totalAmount and initialAmount become 300.
            total = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292153344)]);
            paid = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292153328)]);
            totalEdit.EditValue = total - paid;
            // totalAmount is read back from the control rather than from the computed difference.
            totalAmount = Convert.ToDecimal((object)totalEdit.EditValue);
            initialAmount = totalAmount;
            afas = true;
            // afas is set before the lines are built and the totals are recalculated.
            BuildLinesFromSource(code);
            RecalculateTotals2(null, null);
        }
    }

    /// <summary>
    /// Rebuilds itemsTable from a source document's lines. Each row gets a new line code and a
    /// computed net amount. A Fill failure returns before afic, so the existing rows stay in place.
    /// </summary>
    void BuildLinesFromSource(string code)
    {
        afac.SetQuery(StringResolver.sen(-1292193736));
        afac.AddParameter(StringResolver.sen(-1292803658), (object)code);
        DataRow row;
        int i;
        DataTable table = null;
        if (afac.Fill(StringResolver.sen(-1292822807), ref table, true) > 0)
        {
            return;
        }
        afic();
        if (table != null)
        {
            for (i = 0; i < table.Rows.Count; i++)
            {
                decimal price, quantity, discountPercent;
                string itemCode = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292764032)]);
                // The line code is a prefix, referenceEdit's text, the item code, the prefix again
                // and the 1-based row index. The third row therefore ends in 3, which keeps two
                // lines of the same item apart.
                string lineCode = StringResolver.sen(-1292815795) + referenceEdit.Text + itemCode + StringResolver.sen(-1292815795) + (i + 1).ToString();
                row = itemsTable.NewRow();
                price = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292764141)]);
                quantity = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292190010)]);
                discountPercent = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292874886)]);
                row[StringResolver.sen(-1292813052)] = lineCode;
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793909);
                row[StringResolver.sen(-1292658103)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292658103)]);
                row[StringResolver.sen(-1292819850)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292819850)]);
                row[StringResolver.sen(-1292803230)] = DataHelper.ToInt(table.Rows[i][StringResolver.sen(-1292803230)]);
                row[StringResolver.sen(-1292764032)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292764032)]);
                row[StringResolver.sen(-1292782629)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292782629)]);
                // The source quantity fills two columns.
                row[StringResolver.sen(-1292803198)] = quantity;
                row[StringResolver.sen(-1292202819)] = quantity;
                row[StringResolver.sen(-1292763996)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292763996)]);
                row[StringResolver.sen(-1292764141)] = price;
                row[StringResolver.sen(-1292874886)] = discountPercent;
                // These three columns always start at zero for built lines.
                row[StringResolver.sen(-1292875628)] = 0m;
                row[StringResolver.sen(-1292875691)] = 0m;
                row[StringResolver.sen(-1292875758)] = 0m;
                // The net amount is the price less the discount percent, times the quantity.
                // Math.Round here uses its default to-even mode. For example, price 10, discount
                // 15 and quantity 3 give (10 − 1.5) × 3 = 25.5. At 2 decimals a midpoint such as
                // 0.125 rounds to 0.12, unlike the away-from-zero rounding in SaveLineEntries.
                row[StringResolver.sen(-1292790349)] = Math.Round((price - discountPercent / 100m * price) * quantity, AppSettings.DecimalPlaces);
                row[StringResolver.sen(-1292875567)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292875567)]);
                row[StringResolver.sen(-1292202913)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292813052)]);
                row[StringResolver.sen(-1292202911)] = StringResolver.sen(-1292826732);
                row[StringResolver.sen(-1292219442)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292219442)]);
                row[StringResolver.sen(-1292764251)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292764251)]);
                row[StringResolver.sen(-1292825454)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292825454)]);
                // The tax is computed again from the same rounded net amount, so it matches the
                // amount column.
                row[StringResolver.sen(-1292725084)] = afag.sex(Math.Round((price - discountPercent / 100m * price) * quantity, AppSettings.DecimalPlaces), DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292875567)]), DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292657885)]));
                // The rate is copied as stored. Unlike LoadLines, no replacement is made for a
                // zero rate.
                row[StringResolver.sen(-1292202894)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292202894)]);
                row[StringResolver.sen(-1292744732)] = DataHelper.ToDbValue(table.Rows[i][StringResolver.sen(-1292744732)]);
                row[StringResolver.sen(-1292660283)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292660283)]);
                row[StringResolver.sen(-1292745024)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292657885)]);
                itemsTable.Rows.Add(row);
                // afam ends equal to the number of built rows, overwriting any earlier value.
                afam = i + 1;
            }
        }
        dataGrid.DataSource = (object)itemsTable;
        UpdateTotals();
        table = null;
    }

    #endregion
}
