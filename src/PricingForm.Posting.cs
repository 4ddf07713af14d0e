/*
 * Validates a pricing document's entry rows against its item rows, then queues the statements that
 * post it into a BatchWriter passed by reference, and loads the saved header back into form
 * fields. Each write follows the same sequence: Begin with an operation and table, AddValue per
 * column, optional AddWhere, then EndStatement; queries use mdu, SetSql, AddValue and Query, and
 * stop early when Query returns a positive value. PostEntries, PostDiscounts and SaveTotals use
 * fields shared across calls: discountTotal is added to in PostDiscounts and subtracted in
 * SaveTotals, and entryCounter numbers journal lines. LoadDocument fills documentId and aaig,
 * which SaveDocument later uses to choose between update and insert and to replace a negative
 * due-days value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class PricingForm : XtraForm
{
    /// <summary>
    /// Returns 0 to go on and 1 to stop. A null entryTable or zero mismatches returns 0 with no
    /// message. With mismatches, askToContinue false shows an OK message (unless isLocked2) and
    /// returns 1. askToContinue true asks Yes/No instead: Yes gives 0 and No gives 1.
    /// </summary>
    private int CheckMismatches(bool askToContinue)
    {
        string message;
        int quantity;
        int counted;
        int mismatchCount;
        string itemName = "";
        message = "";
        string itemKey = "";
        int result;
        decimal factor = 0;

        counted = 0;
        result = 0;
        quantity = 0;
        mismatchCount = 0;

        if (entryTable == null)
            return 0;

        // The message is built in three parts: this header, one appended line per mismatching row,
        // then a closing part and, only when asking, a prompt. It is shown only if mismatchCount
        // ends above zero.
        message = StringResolver.sen(-1292191987);

        foreach (DataRow dr in entryTable.Rows)
        {
            quantity = 0;
            itemKey = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
            quantity = DataHelper.ToInt(dr[StringResolver.sen(-1292803198)]);
            itemName = DataHelper.ToText(dr[StringResolver.sen(-1292764032)]);
            DataHelper.ToText(dr[StringResolver.sen(-1292763996)]);
            factor = DataHelper.ToDecimal(dr[StringResolver.sen(-1292202894)]);
            // Convert.ToInt32 rounds the decimal factor to the nearest integer, with halves going
            // to the even neighbour, before multiplying. A factor of 2.5 becomes 2, so a quantity
            // of 3 is expected as 6, not 7.5. A factor of 3.5 becomes 4.
            quantity = quantity * Convert.ToInt32(factor);
            // Only rows whose column holds this marker value are compared. Other rows are skipped
            // whatever their quantity, so they never add to mismatchCount.
            if (DataHelper.ToText(dr[StringResolver.sen(-1292658103)]).Equals(StringResolver.sen(-1292826780)))
            {
                // CountByKey scans all of itemsTable for each checked entry row. Example: quantity
                // 2 with factor 3 expects 6 item rows with this key, and finding 4 appends one
                // mismatch line.
                counted = CountByKey(itemKey);
                if (quantity != counted)
                {
                    message += StringResolver.sen(-1292507418) + itemName + StringResolver.sen(-1292822653) + DataHelper.ToText(dr[StringResolver.sen(-1292782629)]) + StringResolver.sen(-1292192566);
                    mismatchCount++;
                }
            }
        }
        message += StringResolver.sen(-1292192557);
        if (askToContinue)
        {
            message += StringResolver.sen(-1292192607);
        }

        if (mismatchCount > 0)
        {
            if (!askToContinue)
            {
                // When isLocked2 is set the message is suppressed, but result is still 1, so the
                // caller is still told to stop.
                if (!isLocked2)
                {
                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                result = 1;
            }
            else
            {
                if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Counts the item rows whose key column, read as text, equals key exactly. string.Equals is
    /// ordinal and case-sensitive. Zero means no row carries the key.
    /// </summary>
    private int CountByKey(string key)
    {
        int t = 0;
        foreach (object row in itemsTable.Rows)
        {
            if (DataHelper.ToText(((DataRow)row)[StringResolver.sen(-1292813052)]).Equals(key))
            {
                t++;
            }
        }

        return t;
    }

    /// <summary>
    /// Same counting as CountByKey, but on the column that PostEntries uses to build pairKey.
    /// </summary>
    private int CountByOtherKey(string key)
    {
        int t = 0;
        foreach (object row in itemsTable.Rows)
        {
            if (DataHelper.ToText(((DataRow)row)[StringResolver.sen(-1292234194)]).Equals(key))
            {
                t++;
            }
        }

        return t;
    }

    /// <summary>
    /// Returns 0 when posting statements were queued or nothing needed doing. Returns -1 when a new
    /// document holds a row whose type column does not match the marker. With isLocked2 set and
    /// clearPrevious not set it queues nothing. Statements already added to batch before a -1
    /// return stay in batch; this method does not remove them.
    /// </summary>
    private int PostEntries(ref BatchWriter batch)
    {
        if (isLocked2 && !clearPrevious) return 0;

        string number, itemCode, entryKey;
        string pairKey = string.Empty;

        // Queues one delete per item row, keyed on that row's item code, so the same code
        // appearing twice yields two identical statements.
        if (clearPrevious)
        {
            foreach (object row in itemsTable.Rows)
            {
                itemCode = DataHelper.ToText(((DataRow)row)[StringResolver.sen(-1292149093)]);
                batch.Begin(BatchOperation.Delete, StringResolver.sen(-1292534099));
                batch.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), itemCode, StringResolver.sen(-1292827653));
                batch.EndStatement();
            }
        }

        // In Edit mode earlier postings are reversed first, under documentNumber. The loop below
        // instead reads the number from the aaks text each time.
        if (mode == DataHelper.EditMode.Edit)
        {
            number = documentNumber;

            // Serial entries are removed only under serial costing, but DeleteStockCard is queued
            // in Edit mode whatever the costing method.
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Serial) PostAccountLines(number, ref batch);

            journalPoster.DeleteStockCard(number, branchCode, StringResolver.sen(-1292826780), ref batch);
        }

        foreach (DataRow dr in itemsTable.Rows)
        {
            number = aaks.Text.Trim();
            itemCode = DataHelper.ToText(dr[StringResolver.sen(-1292149093)]);
            entryKey = string.Empty;
            // Both keys are reset for every row, so a pairKey from an earlier row never leaks into
            // the next one.
            pairKey = string.Empty;

            // Matching rows get keys prefixed by the document number, for example number A1 and
            // row key 7 give entryKey A17. Non-matching rows take the else branch.
            if (DataHelper.ToText(dr[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
            {
                entryKey = number + DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
                if (!DataHelper.ToText(dr[StringResolver.sen(-1292234194)]).Equals(string.Empty))
                {
                    // pairKey is only set when the row has a paired key, so a row without one
                    // keeps the empty pairKey set at the start of this row.
                    pairKey = number + DataHelper.ToText(dr[StringResolver.sen(-1292234194)]);
                }

                // Under any other costing method a matching row queues nothing here.
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Serial)
                {
                    journalPoster.PostSerialEntry(itemCode, entryKey, number, dateEdit.DateTime, branchCode, bankEdit.EditValue.ToString(), DataHelper.ToText(dr[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(dr[StringResolver.sen(-1292764141)]), ref batch);
                    journalPoster.AddStockOut(itemCode, DataHelper.ToText(dr[StringResolver.sen(-1292764032)]), entryKey, pairKey, null, number, branchCode, StringResolver.sen(-1292826692), ref batch);
                }
            }
            else
            {
                // A new document must not hold a non-matching row. The message shows the row's
                // value and the value found in entryTable for the same column lookup, and the
                // whole post stops with -1.
                if (mode == DataHelper.EditMode.New)
                {
                    string expected = string.Empty;
                    if (entryTable != null)
                    {
                        // expected stays empty when entryTable is null, so the message then shows
                        // no expected value.
                        expected = DataHelper.ToText(DataHelper.FindRow(entryTable, StringResolver.sen(-1292027754), DataHelper.ToText(dr[StringResolver.sen(-1292764032)]))[StringResolver.sen(-1292789343)]);
                    }

                    MessageBox.Show(StringResolver.sen(-1292027751) + DataHelper.ToText(dr[StringResolver.sen(-1292789343)]) + StringResolver.sen(-1292027904) + expected, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return -1;
                }

                // In Edit mode a non-matching row uses its raw key without the number prefix, and
                // pairKey stays empty from the reset above.
                entryKey = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);

                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Serial)
                {
                    journalPoster.PostSerialEntry(itemCode, entryKey, number, dateEdit.DateTime, branchCode, bankEdit.EditValue.ToString(), DataHelper.ToText(dr[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(dr[StringResolver.sen(-1292764141)]), ref batch);
                    journalPoster.AddStockOut(itemCode, DataHelper.ToText(dr[StringResolver.sen(-1292764032)]), entryKey, pairKey, null, number, branchCode, StringResolver.sen(-1292826692), ref batch);
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Queries the rows stored for number, binding it as the single parameter. A positive return
    /// from Query ends the method before table is read. The loop reads three columns per row
    /// without storing them, so no statement is queued and no field changes.
    /// </summary>
    private void ScanEntries(string number, ref BatchWriter batch)
    {
        string query = string.Empty;
        query = StringResolver.sen(-1292027866);
        DataTable table = null;
        batch.mdu(BatchOperation.Query);
        batch.SetSql(query);
        batch.AddValue(StringResolver.sen(-1292027432), number);
        if (batch.Query(ref table) > 0)
        {
            return;
        }

        foreach (DataRow dr in table.Rows)
        {
            DataHelper.ToText(dr[StringResolver.sen(-1292149093)]);
            DataHelper.ToText(dr[StringResolver.sen(-1292534664)]);
            DataHelper.ToText(dr[StringResolver.sen(-1292534678)]);
        }
    }

    /// <summary>
    /// For every row stored under number, queues two serial-entry deletions. One is keyed on item
    /// code, separator and entry key, the other on item code, separator and pair key. Example: item
    /// X with entry key 5 gives X, the separator, then 5. The pair-key call is made even when the
    /// pair key is empty.
    /// </summary>
    private void PostAccountLines(string number, ref BatchWriter batch)
    {
        string itemCode;
        string query = string.Empty;
        itemCode = string.Empty;
        query = StringResolver.sen(-1292027411);
        DataTable table = null;
        batch.mdu(BatchOperation.Query);
        batch.SetSql(query);
        batch.AddValue(StringResolver.sen(-1292027432), number);
        if (batch.Query(ref table) > 0)
        {
            return;
        }

        foreach (DataRow dr in table.Rows)
        {
            itemCode = DataHelper.ToText(dr[StringResolver.sen(-1292149093)]);
            string entryKey = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
            string pairKey = DataHelper.ToText(dr[StringResolver.sen(-1292234194)]);

            journalPoster.DeleteSerialEntry(itemCode + StringResolver.sen(-1292815795) + entryKey, DataHelper.ToText(dr[StringResolver.sen(-1292813033)]), DataHelper.ToText(dr[StringResolver.sen(-1292764032)]), ref batch);
            journalPoster.DeleteSerialEntry(itemCode + StringResolver.sen(-1292815795) + pairKey, DataHelper.ToText(dr[StringResolver.sen(-1292813033)]), DataHelper.ToText(dr[StringResolver.sen(-1292764032)]), ref batch);
        }
    }

    /// <summary>
    /// Posts journal lines for one discount kind. The kind picks the table and amount column from
    /// five known values; any other kind leaves both names empty and still builds a query. Kinds
    /// one and two get their amount from journalPoster.sew. The others take the stored amount, post
    /// it only when positive, and may reduce it by a percentage and a rate-based deduction first.
    /// </summary>
    private void PostDiscounts(ref BatchWriter batch, string sourceType, string discountKind, string reference, DateTime postDate)
    {
        decimal amount;
        string tableName, columnName;
        string number = string.Empty;
        string account;
        string query = string.Empty;
        amount = 0;
        account = string.Empty;
        decimal deduction, rate;
        rate = 0;
        string basis;
        decimal computed, percent;
        deduction = 0;
        basis = string.Empty;
        tableName = string.Empty;
        columnName = string.Empty;
        if (discountKind.Equals(StringResolver.sen(-1292804116)))
        {
            tableName = StringResolver.sen(-1292507306);
            columnName = StringResolver.sen(-1292507295);
        }
        else if (discountKind.Equals(StringResolver.sen(-1292813270)))
        {
            tableName = StringResolver.sen(-1292507277);
            columnName = StringResolver.sen(-1292507295);
        }
        else if (discountKind.Equals(StringResolver.sen(-1292507371)))
        {
            tableName = StringResolver.sen(-1292507368);
            columnName = StringResolver.sen(-1292507334);
        }
        else if (discountKind.Equals(StringResolver.sen(-1292507960)))
        {
            tableName = StringResolver.sen(-1292507937);
            columnName = StringResolver.sen(-1292507913);
        }
        else if (discountKind.Equals(StringResolver.sen(-1292507907)))
        {
            tableName = StringResolver.sen(-1292508018);
            columnName = StringResolver.sen(-1292507986);
        }

        number = aaks.Text.Trim();
        // Two query templates exist: the third and fourth kinds use one, all other kinds the
        // other. Both are built by joining the template parts with tableName and columnName.
        if (discountKind.Equals(StringResolver.sen(-1292507371)) || discountKind.Equals(StringResolver.sen(-1292507960)))
        {
            query = StringResolver.sen(-1292027480) + tableName + StringResolver.sen(-1292206736) + columnName + StringResolver.sen(-1292027585) + tableName;
        }
        else
        {
            query = StringResolver.sen(-1292207597) + tableName + StringResolver.sen(-1292206736) + columnName + StringResolver.sen(-1292207301) + tableName;
        }

        computed = 0;
        DataTable table = null;
        batch.mdu(BatchOperation.Query);
        batch.SetSql(query);
        batch.AddValue(StringResolver.sen(-1292813033), number);
        if (batch.Query(ref table) > 0)
        {
            return;
        }

        foreach (DataRow dr in table.Rows)
        {
            amount = DataHelper.ToDecimal(dr[StringResolver.sen(-1292507873)]);
            account = DataHelper.ToText(dr[StringResolver.sen(-1292507858)]);
            if (discountKind.Equals(StringResolver.sen(-1292804116)) || discountKind.Equals(StringResolver.sen(-1292813270)))
            {
                computed = journalPoster.sew(number, modeCombo.Text, Convert.ToDecimal(amountEdit.EditValue), account, discountKind, ref batch);

                // Only the first kind adds to discountTotal, which SaveTotals later subtracts from
                // the gross amount before working out percentage discounts.
                if (discountKind.Equals(StringResolver.sen(-1292804116)))
                {
                    discountTotal += computed;
                }

                if (computed > 0)
                {
                    // && binds tighter than ||, so this reads (SeparateReturnAccount and second
                    // kind) or (branch is acda and second kind). The account is therefore swapped
                    // only for the second kind.
                    if (AppSettings.SeparateReturnAccount && discountKind.Equals(StringResolver.sen(-1292813270)) || branchCode.Equals(AccountTypes.acda) && discountKind.Equals(StringResolver.sen(-1292813270)))
                    {
                        account = ledgerWriter.aeyp(bankEdit.EditValue.ToString());
                    }

                    // entryCounter is a field, so line numbers continue from its current value
                    // across calls. Each posted line takes the next number.
                    entryCounter += 1;
                    ledgerWriter.AddJournalLine(account, computed, reference, entryCounter, number, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), sourceType, Convert.ToString(codeEdit.EditValue), Convert.ToString(modeCombo.EditValue), Convert.ToDecimal(amountEdit.EditValue), DefaultOptions.aeyf, string.Empty, ref batch);
                }
            }
            else if (amount > 0)
            {
                // The reduction below applies only when aape's text equals this marker; otherwise
                // the stored amount goes straight to rounding.
                if (aape.Text.Equals(StringResolver.sen(-1292612818)))
                {
                    percent = Convert.ToDecimal(quantityEdit.EditValue);
                    if (percent > 0)
                    {
                        // Example: amount 200 with percent 10 gives reduction 20 and amount 180.
                        // The reduction is rounded with the default midpoint-to-even rule before
                        // it is subtracted.
                        decimal reduction = (percent / 100) * amount;
                        amount = amount - (Math.Round(reduction, AppSettings.DecimalPlaces));
                    }

                    if (discountKind.Equals(StringResolver.sen(-1292507371)) || discountKind.Equals(StringResolver.sen(-1292507960)))
                    {
                        rate = DataHelper.ToDecimal(dr[StringResolver.sen(-1292745129)]);
                        basis = DataHelper.ToText(dr[StringResolver.sen(-1292657885)]);
                        deduction = journalPoster.sex(amount, rate, basis);
                        amount = Math.Round(amount, AppSettings.DecimalPlaces);
                        // The deduction from journalPoster.sex is subtracted only for a positive
                        // rate. With rate 0 the amount stays as rounded.
                        if (rate > 0)
                        {
                            amount = amount - deduction;
                        }
                    }
                }

                // This final rounding sends halves away from zero, unlike the earlier Math.Round
                // calls. With two places, 2.345 becomes 2.35 here, where to-even rounding would
                // give 2.34.
                amount = Math.Round(amount, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
                entryCounter += 1;
                ledgerWriter.AddJournalLine(account, amount, reference, entryCounter, number, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), sourceType, Convert.ToString(codeEdit.EditValue), Convert.ToString(modeCombo.EditValue), Convert.ToDecimal(amountEdit.EditValue), DefaultOptions.aeyf, string.Empty, ref batch);
            }
        }
    }

    /// <summary>
    /// Each of the four discounts is recomputed only when its kind is 5; any other kind leaves its
    /// field as already set. Basis 1 means a percentage of gross minus discountTotal, floored at
    /// zero. Any other basis uses the rate itself as a fixed amount. Example: rate 2, gross 1000
    /// and discountTotal 100 give 18. One update then writes all four values to the row matching
    /// the aaks number.
    /// </summary>
    private void SaveTotals(ref BatchWriter batch)
    {
        if (cashDiscountKind == 5)
        {
            if (cashDiscountBasis == 1)
            {
                // If discountTotal exceeds gross, or the rate is negative, the product is negative
                // and is clamped to 0 below.
                cashDiscount = (cashDiscountRate / 100) * (Convert.ToDecimal(grossEdit.EditValue) - discountTotal);
                if (cashDiscount < 0)
                {
                    cashDiscount = 0;
                }
            }
            else
            {
                cashDiscount = cashDiscountRate;
            }
        }

        if (tradeDiscountKind == 5)
        {
            if (tradeDiscountBasis == 1)
            {
                aagr = (tradeDiscountRate / 100) * (Convert.ToDecimal(grossEdit.EditValue) - discountTotal);
                if (aagr < 0) aagr = 0;
            }
            else
            {
                aagr = tradeDiscountRate;
            }
        }

        if (volumeDiscountKind == 5)
        {
            if (volumeDiscountBasis == 1)
            {
                aags = (volumeDiscountRate / 100) * (Convert.ToDecimal(grossEdit.EditValue) - discountTotal);
                if (aags < 0)
                {
                    aags = 0;
                }
            }
            else
            {
                aags = volumeDiscountRate;
            }
        }

        if (earlyPayDiscountKind == 5)
        {
            if (earlyPayDiscountBasis == 1)
            {
                earlyPayDiscount = (earlyPayDiscountRate / 100) * (Convert.ToDecimal(grossEdit.EditValue) - discountTotal);
                if (earlyPayDiscount < 0)
                {
                    earlyPayDiscount = 0;
                }
            }
            else
            {
                earlyPayDiscount = earlyPayDiscountRate;
            }
        }

        string number = aaks.Text.Trim();

        batch.Begin(BatchOperation.Update, StringResolver.sen(-1292880392));
        batch.AddValue(StringResolver.sen(-1292209358), cashDiscount);
        batch.AddValue(StringResolver.sen(-1292209980), aagr);
        batch.AddValue(StringResolver.sen(-1292209962), aags);
        batch.AddValue(StringResolver.sen(-1292209960), earlyPayDiscount);
        batch.AddWhere(StringResolver.sen(-1292817311), StringResolver.sen(-1292828373), number, string.Empty);
        batch.EndStatement();
    }

    /// <summary>
    /// An empty documentId means a new header: a number is drawn from comboLoader.NextNumber and an
    /// insert is queued. Otherwise the header is updated by documentId. Optional text fields are
    /// added only when non-empty, so on update an empty field is left out of the statement.
    /// </summary>
    private void SaveDocument(string sourceType, string number, ref BatchWriter batch)
    {
        if (documentId.Trim().Equals(string.Empty))
        {
            // documentId is set before the insert is queued, so the detail statements below use
            // the new id. A second call in the same session takes the update path.
            documentId = comboLoader.NextNumber(StringResolver.sen(-1292881308), StringResolver.sen(-1292771887));

            batch.Begin(BatchOperation.Insert, StringResolver.sen(-1292881308));
            batch.AddValue(StringResolver.sen(-1292771887), documentId);
            batch.AddValue(StringResolver.sen(-1292032370), accountLookup.EditValue);
            batch.AddValue(StringResolver.sen(-1292670627), customerName);
            batch.AddValue(StringResolver.sen(-1292670610), customerStreet);
            batch.AddValue(StringResolver.sen(-1292670605), customerCity);
            batch.AddValue(StringResolver.sen(-1292659573), customerPostCode);
            batch.AddValue(StringResolver.sen(-1292659674), customerRegion);
            batch.AddValue(StringResolver.sen(-1292659657), aaid);
            batch.AddValue(StringResolver.sen(-1292670551), aaie);
            batch.AddValue(StringResolver.sen(-1292883443), AppSettings.BranchCode);

            if (!string.IsNullOrEmpty(aain)) batch.AddValue(StringResolver.sen(-1292659560), aain);
            if (!string.IsNullOrEmpty(aaio)) batch.AddValue(StringResolver.sen(-1292659532), aaio);
            if (!string.IsNullOrEmpty(contactEmail)) batch.AddValue(StringResolver.sen(-1292659594), contactEmail);
            if (!string.IsNullOrEmpty(contactWeb)) batch.AddValue(StringResolver.sen(-1292659711), contactWeb);
            if (!string.IsNullOrEmpty(referenceTwo)) batch.AddValue(StringResolver.sen(-1292659634), referenceTwo);
            if (!string.IsNullOrEmpty(aais)) batch.AddValue(StringResolver.sen(-1292659619), aais);
            if (!string.IsNullOrEmpty(aait)) batch.AddValue(StringResolver.sen(-1292659262), aait);
            if (!string.IsNullOrEmpty(noteTwo)) batch.AddValue(StringResolver.sen(-1292659238), noteTwo);

            batch.EndStatement();
        }
        else
        {
            batch.Begin(BatchOperation.Update, StringResolver.sen(-1292881308));
            batch.AddValue(StringResolver.sen(-1292032370), accountLookup.EditValue);
            batch.AddValue(StringResolver.sen(-1292670627), customerName);
            batch.AddValue(StringResolver.sen(-1292670610), customerStreet);
            batch.AddValue(StringResolver.sen(-1292670605), customerCity);
            batch.AddValue(StringResolver.sen(-1292659573), customerPostCode);
            batch.AddValue(StringResolver.sen(-1292659674), customerRegion);
            batch.AddValue(StringResolver.sen(-1292659657), aaid);
            batch.AddValue(StringResolver.sen(-1292670551), aaie);
            if (!string.IsNullOrEmpty(aain)) batch.AddValue(StringResolver.sen(-1292659560), aain);
            if (!string.IsNullOrEmpty(aaio)) batch.AddValue(StringResolver.sen(-1292659532), aaio);
            if (!string.IsNullOrEmpty(contactEmail)) batch.AddValue(StringResolver.sen(-1292659594), contactEmail);
            if (!string.IsNullOrEmpty(contactWeb)) batch.AddValue(StringResolver.sen(-1292659711), contactWeb);
            if (!string.IsNullOrEmpty(referenceTwo)) batch.AddValue(StringResolver.sen(-1292659634), referenceTwo);
            if (!string.IsNullOrEmpty(aais)) batch.AddValue(StringResolver.sen(-1292659619), aais);
            if (!string.IsNullOrEmpty(aait)) batch.AddValue(StringResolver.sen(-1292659262), aait);
            if (!string.IsNullOrEmpty(noteTwo)) batch.AddValue(StringResolver.sen(-1292659238), noteTwo);

            batch.AddWhere(StringResolver.sen(-1292771887), StringResolver.sen(-1292828373), documentId, StringResolver.sen(-1292827653));
            batch.EndStatement();
        }

        // The detail record is inserted in New mode or when comboLoader.aowz returns false for
        // number; otherwise it is updated. Only the insert writes the three fixed values after
        // flagOne.
        if (!comboLoader.aowz(number) || mode == DataHelper.EditMode.New)
        {
            batch.Begin(BatchOperation.Insert, StringResolver.sen(-1292880809));
            batch.AddValue(StringResolver.sen(-1292880829), number);
            batch.AddValue(StringResolver.sen(-1292880925), documentId);
            batch.AddValue(StringResolver.sen(-1292431137), aail);
            batch.AddValue(StringResolver.sen(-1292430556), dueDays);
            batch.AddValue(StringResolver.sen(-1292430529), paymentTerms);
            batch.AddValue(StringResolver.sen(-1292430549), taxAmount);
            batch.AddValue(StringResolver.sen(-1292032353), netAmount);
            batch.AddValue(StringResolver.sen(-1292878778), baseAmount2);
            batch.AddValue(StringResolver.sen(-1292431167), flagOne);
            batch.AddValue(StringResolver.sen(-1292038097), StringResolver.sen(-1292499843));
            batch.AddValue(StringResolver.sen(-1292038083), string.Empty);
            batch.AddValue(StringResolver.sen(-1292037682), string.Empty);

            batch.AddValue(StringResolver.sen(-1292034513), remarks);
            batch.EndStatement();
        }
        else
        {
            batch.Begin(BatchOperation.Update, StringResolver.sen(-1292880809));
            batch.AddValue(StringResolver.sen(-1292880829), number);
            batch.AddValue(StringResolver.sen(-1292880925), documentId);
            batch.AddValue(StringResolver.sen(-1292431137), aail);
            // In Edit mode a negative dueDays is replaced by aaig, the value LoadDocument read
            // from the same column. For example dueDays -1 with aaig 30 stores 30.
            if (mode == DataHelper.EditMode.Edit && dueDays < 0)
            {
                batch.AddValue(StringResolver.sen(-1292430556), aaig);
            }
            else
            {
                batch.AddValue(StringResolver.sen(-1292430556), dueDays);
            }

            batch.AddValue(StringResolver.sen(-1292430529), paymentTerms);
            batch.AddValue(StringResolver.sen(-1292430549), taxAmount);
            batch.AddValue(StringResolver.sen(-1292032353), netAmount);
            batch.AddValue(StringResolver.sen(-1292878778), baseAmount2);
            batch.AddValue(StringResolver.sen(-1292431167), flagOne);
            batch.AddValue(StringResolver.sen(-1292034513), remarks);
            // The update matches on documentNumber while writing number into the number column, so
            // the stored number changes when the two differ.
            batch.AddWhere(StringResolver.sen(-1292880829), StringResolver.sen(-1292828373), documentNumber, string.Empty);
            batch.EndStatement();
        }
    }

    /// <summary>
    /// Reads one document by number into the form fields. A positive Fill result or an empty table
    /// returns with every field unchanged. Only the first row is read. markLoaded sets
    /// documentLoaded to true only when a row was found, and this method never sets it to false.
    /// </summary>
    private void LoadDocument(string number, bool markLoaded)
    {
        gateway.SetQuery(StringResolver.sen(-1292032349));
        gateway.AddParameter(StringResolver.sen(-1292803658), number);

        DataTable table = null;
        if (gateway.Fill(StringResolver.sen(-1292815181), ref table, true) > 0)
        {
            return;
        }

        if (table != null && table.Rows.Count > 0)
        {
            documentId = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292032205)]);
            customerName = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292670627)]);
            customerStreet = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292670610)]);
            customerCity = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292670605)]);
            customerPostCode = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292659573)]);
            customerRegion = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292659674)]);
            aaid = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292659657)]);
            aaie = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292670551)]);
            taxAmount = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292430549)]);
            netAmount = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292032353)]);
            aail = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292431137)]);
            // dueDays and aaig are read from the same column. dueDays may change on the form,
            // while aaig keeps the loaded value that SaveDocument falls back to.
            dueDays = DataHelper.ToInt(table.Rows[0][StringResolver.sen(-1292430556)]);
            aaig = DataHelper.ToInt(table.Rows[0][StringResolver.sen(-1292430556)]);
            paymentTerms = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292430529)]);
            baseAmount2 = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292878778)]);
            flagOne = DataHelper.ToBool(table.Rows[0][StringResolver.sen(-1292431167)]);
            contactEmail = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292659594)]);
            contactWeb = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292659711)]);
            referenceTwo = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292659634)]);
            aais = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292659619)]);
            aait = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292659262)]);
            noteTwo = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292659238)]);
            aain = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292659560)]);
            aaio = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292659532)]);
            remarks = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292034513)]);
            if (markLoaded)
            {
                documentLoaded = true;
            }
        }
    }
}
