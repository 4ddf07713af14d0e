/*
 * Checks the rows of entryTable and turns them into database work written through a BatchWriter
 * that every posting method receives by ref and shares. ValidateEntries and BuildPostingWarnings
 * show warnings and return 1 to stop or 0 to go on; BuildPostingWarnings checks each entry's
 * expected row count against detailTable or aave through the Count helpers. The remaining methods
 * read form editors and fields such as editMode, isReversal and AppSettings.CostingMethod, and
 * pass work to ledgerService, ledgerWriter and cSql. PostDiscountLines and PostTaxLines share the
 * lineNumber field to number journal lines, and PostTaxLines adds to accumulatedDiscount, which
 * PostDiscountTotals later reads.
 */
using System;
using System.Data;
using System.Windows.Forms;

public sealed partial class HandlerHostForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Returns 1 after a warning when entryTable lacks either of the two resolved apply values,
    /// otherwise 0.
    /// </summary>
    int ValidateEntries()
    {
        string mApply;
        int Err = 0;
        mApply = string.Empty;
        string vInterestApply = string.Empty;
        string vDiscountApply = string.Empty;

        // An empty table returns 0 with no warning, so having no rows counts as valid.
        if (entryTable.Rows.Count == 0)
        {
            return Err;
        }
        // Each row overwrites mApply, but the two flags below only ever take the matching value,
        // so one row of each kind anywhere in the table is enough.
        foreach (DataRow drCost in entryTable.Rows)
        {
            mApply = DataHelper.ToText(drCost[StringResolver.sen(-1292801657)]);
            if (mApply.Equals(StringResolver.sen(-1292787851)))
            {
                vInterestApply = mApply;
            }
            if (mApply.Equals(StringResolver.sen(-1292788691)))
            {
                vDiscountApply = mApply;
            }
        }
        // Both kinds must be present; for example, rows of only the first kind leave
        // vDiscountApply empty, so the warning shows and 1 is returned.
        if (!vInterestApply.Equals(StringResolver.sen(-1292787851)) || !vDiscountApply.Equals(StringResolver.sen(-1292788691)))
        {
            MessageBox.Show(StringResolver.sen(-1292005040), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Err = 1;
        }
        return Err;
    }

    /// <summary>
    /// Builds one message that lists every entry whose expected row count differs from the rows
    /// actually found, then lets the user stop or go on depending on Terminal.
    /// </summary>
    int BuildPostingWarnings(bool Terminal)
    {
        string mRef;
        int mInt;
        string mNextAuthorID = string.Empty;
        mRef = string.Empty;
        string mNextAuthorName = string.Empty;
        int Err, mInt1;
        string mApply;
        decimal mNextAssignAmt;
        int vRows, vDetailRows;
        string git = string.Empty;
        mApply = string.Empty;
        mNextAssignAmt = 0;
        Err = 0;
        mInt1 = 0;
        mInt = 0;
        vRows = 0;
        vDetailRows = 0;

        // A null table returns 0 with no message; an empty table also ends with 0, because no
        // counter is raised.
        if (entryTable == null)
        {
            return 0;
        }

        // mRef starts with a resolved header, and each mismatch below appends the entry's author
        // ID and another column from the row.
        mRef = StringResolver.sen(-1292191987);
        foreach (DataRow drCost in entryTable.Rows)
        {
            mApply = DataHelper.ToText(drCost[StringResolver.sen(-1292801657)]);
            git = DataHelper.ToText(drCost[StringResolver.sen(-1292813052)]);

            if (mApply.Equals(StringResolver.sen(-1292788691)))
            {
                mInt = 0;
                mInt = DataHelper.ToInt(drCost[StringResolver.sen(-1292803198)]);
                mNextAuthorID = DataHelper.ToText(drCost[StringResolver.sen(-1292764032)]);
                mNextAuthorName = DataHelper.ToText(drCost[StringResolver.sen(-1292763996)]);
                // The expected count is the row quantity times the converted factor from
                // ConvertQuantity, so quantity 3 with factor 12 expects 36 rows.
                mNextAssignAmt = ledgerService.ConvertQuantity(mNextAuthorID, mNextAuthorName, decimal.One);
                // Convert.ToInt32 on a decimal rounds a midpoint to the nearest even number, so
                // 2.5 becomes 2, and it throws OverflowException outside the int range.
                mInt *= System.Convert.ToInt32(mNextAssignAmt);

                // The count is only compared when this column holds the resolved flag value;
                // otherwise the row adds nothing to the message.
                if (DataHelper.ToText(drCost[StringResolver.sen(-1292658103)]).Equals(StringResolver.sen(-1292826780)))
                {
                    // This kind of entry is checked against detailTable, while the other kind
                    // below is checked against aave.
                    mInt1 = CountDetailRows(git);
                    if (mInt != mInt1)
                    {
                        mRef = mRef + StringResolver.sen(-1292507418) + mNextAuthorID + StringResolver.sen(-1292822653) + DataHelper.ToText(drCost[StringResolver.sen(-1292782629)]) + StringResolver.sen(-1292192566);
                        vDetailRows++;
                    }
                }
            }
            else if (mApply.Equals(StringResolver.sen(-1292787851)))
            {
                mInt = 0;
                // Unlike the branch above, quantity and factor are only read when the flag
                // matches, so mInt stays 0 for unflagged rows.
                if (DataHelper.ToText(drCost[StringResolver.sen(-1292658103)]).Equals(StringResolver.sen(-1292826780)))
                {
                    mInt = DataHelper.ToInt(drCost[StringResolver.sen(-1292803198)]);
                    mNextAuthorID = DataHelper.ToText(drCost[StringResolver.sen(-1292764032)]);
                    mNextAuthorName = DataHelper.ToText(drCost[StringResolver.sen(-1292763996)]);
                    mInt1 = CountLedgerRows(DataHelper.ToText(drCost[StringResolver.sen(-1292813052)]));
                    mNextAssignAmt = ledgerService.ConvertQuantity(mNextAuthorID, mNextAuthorName, decimal.One);
                    mInt *= System.Convert.ToInt32(mNextAssignAmt);
                    if (mInt != mInt1)
                    {
                        mRef = mRef + StringResolver.sen(-1292507418) + mNextAuthorID + StringResolver.sen(-1292822653) + DataHelper.ToText(drCost[StringResolver.sen(-1292782629)]) + StringResolver.sen(-1292192566);
                        vRows++;
                    }
                }
            }
        }
        // The closing text is always appended, but it is only shown when at least one mismatch was
        // counted.
        mRef += StringResolver.sen(-1292192557);
        if (Terminal)
        {
            mRef += StringResolver.sen(-1292192607);
        }
        if (vRows > 0 || vDetailRows > 0)
        {
            // In non-terminal mode a mismatch always returns 1, even when suppressWarnings hides
            // the message.
            if (!Terminal)
            {
                if (!suppressWarnings)
                {
                    MessageBox.Show(mRef, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Err = 1;
            }
            else
            {
                // In terminal mode the user decides: Yes returns 0 so posting can continue, while
                // No returns 1.
                if (MessageBox.Show(mRef, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    Err = 0;
                }
                else
                {
                    Err = 1;
                }
            }
        }
        return Err;
    }

    /// <summary>
    /// Counts aave rows whose key column equals cAUT with string.Equals, which is an ordinal,
    /// case-sensitive match.
    /// </summary>
    int CountLedgerRows(string cAUT)
    {
        int vRows = 0;
        foreach (DataRow dr in aave.Rows)
        {
            if (DataHelper.ToText(dr[StringResolver.sen(-1292813052)]).Equals(cAUT))
            {
                vRows++;
            }
        }
        return vRows;
    }

    /// <summary>
    /// Same ordinal count as CountLedgerRows, but over detailTable.
    /// </summary>
    int CountDetailRows(string cAUT)
    {
        int vRows = 0;
        foreach (DataRow dr in detailTable.Rows)
        {
            if (DataHelper.ToText(dr[StringResolver.sen(-1292813052)]).Equals(cAUT))
            {
                vRows++;
            }
        }
        return vRows;
    }

    /// <summary>
    /// Counts aave rows by a different column, the reference number, rather than by the key.
    /// </summary>
    int CountLedgerRowsByReference(string crefno)
    {
        int vRow = 0;
        foreach (DataRow dr in aave.Rows)
        {
            if (DataHelper.ToText(dr[StringResolver.sen(-1292234194)]).Equals(crefno))
            {
                vRow++;
            }
        }
        return vRow;
    }

    /// <summary>
    /// Counts detailTable rows by the reference-number column.
    /// </summary>
    int CountDetailRowsByReference(string crefno)
    {
        int vRow = 0;
        foreach (DataRow dr in detailTable.Rows)
        {
            if (DataHelper.ToText(dr[StringResolver.sen(-1292234194)]).Equals(crefno))
            {
                vRow++;
            }
        }
        return vRow;
    }

    /// <summary>
    /// Runs a query for caag through the database object and, for each row it returns, passes a
    /// composite key to ledgerService.DeleteCostLayer on cSql.
    /// </summary>
    void LoadAccountPostings(string caag, ref BatchWriter cSql)
    {
        string cAB = string.Empty;
        database.SetQuery(StringResolver.sen(-1292027411));
        database.AddParameter(StringResolver.sen(-1292021747), (object)caag);
        DataTable dt = null;
        // A positive result from Fill ends the method before any row is handled.
        if (database.Fill(StringResolver.sen(-1292815181), ref dt, true) > 0)
        {
            return;
        }
        foreach (DataRow dr in dt.Rows)
        {
            cAB = DataHelper.ToText(dr[StringResolver.sen(-1292149093)]);
            string credit;
            credit = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
            // The first argument joins two row columns with a resolved separator, for example the
            // ID first, then the separator, then the key.
            ledgerService.DeleteCostLayer(cAB + StringResolver.sen(-1292815795) + credit, DataHelper.ToText(dr[StringResolver.sen(-1292813033)]), DataHelper.ToText(dr[StringResolver.sen(-1292764032)]), ref cSql);
        }
    }

    /// <summary>
    /// For each grid row of the second apply kind, selects matching rows through cSql for cAUTN and
    /// that row's key, then passes each result to DeleteSerialEntry.
    /// </summary>
    void PostGridRows(string cAUTN, ref BatchWriter cSql)
    {
        foreach (DataRow dr in ((DataTable)entryGrid.DataSource).Rows)
        {
            if (DataHelper.ToText(dr[StringResolver.sen(-1292801657)]).Equals(StringResolver.sen(-1292788691)))
            {
                string cCMD = string.Empty;
                string cAB = string.Empty;
                cCMD = StringResolver.sen(-1292005110);
                DataTable dt = null;
                // mdu is called with Select before SetSql, so the batch writer is in select mode
                // when Query runs.
                cSql.mdu(BatchWriter.BatchOperation.Select);
                cSql.SetSql(cCMD);
                cSql.AddValue(StringResolver.sen(-1292027432), (object)cAUTN);
                cSql.AddValue(StringResolver.sen(-1292001565), (object)DataHelper.ToText(dr[StringResolver.sen(-1292813052)]));
                // A positive Query result returns from the whole method, so later grid rows are
                // skipped as well.
                if (cSql.Query(ref dt) > 0)
                {
                    return;
                }
                foreach (DataRow drd in dt.Rows)
                {
                    cAB = DataHelper.ToText(drd[StringResolver.sen(-1292149093)]);
                    string credit;
                    credit = DataHelper.ToText(drd[StringResolver.sen(-1292813052)]);
                    ledgerService.DeleteSerialEntry(cAB + StringResolver.sen(-1292815795) + credit, DataHelper.ToText(drd[StringResolver.sen(-1292813033)]), DataHelper.ToText(drd[StringResolver.sen(-1292764032)]), ref cSql);
                }
            }
        }
    }

    /// <summary>
    /// Queues reversal deletes, edit-mode cleanup and then stock-out postings for every detailTable
    /// row, in that order on cSql.
    /// </summary>
    void PostAllEntries(ref BatchWriter cSql)
    {
        string vCode = string.Empty;
        string vID = string.Empty;
        string vRef = string.Empty;
        string vRefNo = string.Empty;
        // Only the reversal path runs when suppressWarnings is set; when isReversal is also set,
        // everything below still runs.
        if (suppressWarnings && !isReversal)
        {
            return;
        }
        if (isReversal)
        {
            // In reversal, a delete keyed by each detail row's ID is added before the postings
            // below, so each delete comes first in the batch.
            foreach (DataRow dr in detailTable.Rows)
            {
                vID = DataHelper.ToText(dr[StringResolver.sen(-1292149093)]);
                cSql.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292534099));
                cSql.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), (object)vID, StringResolver.sen(-1292827653));
                cSql.EndStatement();
            }
        }
        if (editMode == DataHelper.EditMode.Edit)
        {
            // vCode is accountCode only for this edit-mode block; the loop below replaces it with
            // the trimmed document number.
            vCode = accountCode;
            // When AppSettings.CostingMethod is 0, the extra sew calls are made here and in the loop below.
            // Otherwise only the final sew call per row runs.
            if ((int)AppSettings.CostingMethod == 0)
            {
                PostGridRows(vCode, ref cSql);
            }
            foreach (DataRow dr in ((DataTable)entryGrid.DataSource).Rows)
            {
                if (DataHelper.ToText(dr[StringResolver.sen(-1292801657)]).Equals(StringResolver.sen(-1292788691)))
                {
                    ledgerService.sff(vCode, DataHelper.ToText(dr[StringResolver.sen(-1292813052)]), currentUser, StringResolver.sen(-1292826780), ref cSql);
                }
            }
        }
        foreach (DataRow dr in detailTable.Rows)
        {
            // The trimmed document number is read again for each row, so every posting in this
            // loop uses the form's current text.
            vCode = docNumberEdit.Text.Trim();
            vID = DataHelper.ToText(dr[StringResolver.sen(-1292149093)]);
            // Rows whose status equals the resolved value build vRef from the document number plus
            // the row key, so document A1 and key 7 give A17.
            if (DataHelper.ToText(dr[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
            {
                vRef = vCode + DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
                vRefNo = string.Empty;
                if ((int)AppSettings.CostingMethod == 0)
                {
                    ledgerService.PostSerialEntry(vID, vRef, vCode, postingDateEdit.DateTime, currentUser, abcd.EditValue.ToString(), DataHelper.ToText(dr[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(dr[StringResolver.sen(-1292764141)]), ref cSql);
                }
                // vRefNo is cleared above for a new row, so it is posted with an empty reference
                // number.
                ledgerService.AddStockOut(vID, DataHelper.ToText(dr[StringResolver.sen(-1292764032)]), vRef, vRefNo, null, vCode, currentUser, StringResolver.sen(-1292826692), ref cSql);
            }
            else
            {
                // Other rows keep their own key as vRef and their stored reference number as
                // vRefNo.
                vRef = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
                vRefNo = DataHelper.ToText(dr[StringResolver.sen(-1292234194)]);
                if ((int)AppSettings.CostingMethod == 0)
                {
                    ledgerService.PostSerialEntry(vID, vRef, vCode, postingDateEdit.DateTime, currentUser, abcd.EditValue.ToString(), DataHelper.ToText(dr[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(dr[StringResolver.sen(-1292764141)]), ref cSql);
                }
                ledgerService.AddStockOut(vID, DataHelper.ToText(dr[StringResolver.sen(-1292764032)]), vRef, vRefNo, null, vCode, currentUser, StringResolver.sen(-1292826692), ref cSql);
            }
        }
    }

    /// <summary>
    /// Removes stale stock cards in edit mode, marks every aave row for re-posting in a reversal,
    /// and then adds stock-in entries from aave.
    /// </summary>
    void PostLedgerEntries(ref BatchWriter cSql)
    {
        string vCode = string.Empty;
        string vID = string.Empty;
        string vRef;
        string cCMD = string.Empty;
        vRef = string.Empty;
        // The trimmed accountCode is used only for the cleanup query; the posting loop replaces it
        // with the document number.
        vCode = accountCode.Trim();
        foreach (DataRow dr in ((DataTable)entryGrid.DataSource).Rows)
        {
            if (DataHelper.ToText(dr[StringResolver.sen(-1292801657)]).Equals(StringResolver.sen(-1292787851)) && editMode == DataHelper.EditMode.Edit)
            {
                cCMD = StringResolver.sen(-1292001545);
                DataTable dt = null;
                cSql.mdu(BatchWriter.BatchOperation.Select);
                cSql.SetSql(cCMD);
                cSql.AddValue(StringResolver.sen(-1292149839), (object)vCode);
                cSql.AddValue(StringResolver.sen(-1292001565), (object)DataHelper.ToText(dr[StringResolver.sen(-1292813052)]));
                // A positive Query result returns at once, skipping the remaining cleanup and all
                // stock-in postings below.
                if (cSql.Query(ref dt) > 0)
                {
                    return;
                }
                foreach (DataRow drd in dt.Rows)
                {
                    vID = DataHelper.ToText(drd[StringResolver.sen(-1292149093)]);
                    // Only IDs that no longer appear in aave get DeleteStockCard, so rows that are
                    // still present are kept.
                    if (DataHelper.FindRowIndex(aave, StringResolver.sen(-1292149093), vID) == -1)
                    {
                        ledgerService.DeleteStockCard(vID, DataHelper.ToText(drd[StringResolver.sen(-1292764032)]), DataHelper.ToText(drd[StringResolver.sen(-1292813052)]), currentUser, ref cSql);
                    }
                }
            }
        }
        if (isReversal)
        {
            // In a reversal, every aave row is given the second status value, so all of them take
            // the delete-and-re-add branch below.
            foreach (DataRow dr in aave.Rows)
            {
                dr[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292139050);
            }
        }
        foreach (DataRow dr in aave.Rows)
        {
            vCode = docNumberEdit.Text.Trim();
            // Rows with the first status get a vRef of document number plus key, as in
            // PostAllEntries; rows with any other status besides these two are skipped.
            if (DataHelper.ToText(dr[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
            {
                vRef = vCode + DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
                ledgerService.AddStockIn(DataHelper.ToText(dr[StringResolver.sen(-1292149093)]), DataHelper.ToText(dr[StringResolver.sen(-1292764032)]), vRef, vCode, currentUser, Convert.ToString(abcd.EditValue), DataHelper.ToDecimal(dr[StringResolver.sen(-1292764141)]), ref cSql);
            }
            else if (DataHelper.ToText(dr[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292139050)))
            {
                vRef = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
                // In a reversal, two deletes are queued before the stock-in: one keyed by ID
                // alone, and one keyed by both ID and key.
                if (isReversal)
                {
                    vID = DataHelper.ToText(dr[StringResolver.sen(-1292149093)]);
                    cSql.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292534099));
                    cSql.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), (object)vID, StringResolver.sen(-1292827653));
                    cSql.EndStatement();
                    cSql.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292616791));
                    cSql.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), (object)vID, StringResolver.sen(-1292878063));
                    cSql.AddWhere(StringResolver.sen(-1292791929), StringResolver.sen(-1292828373), (object)vRef, StringResolver.sen(-1292827653));
                    cSql.EndStatement();
                }
                vRef = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
                ledgerService.AddStockIn(DataHelper.ToText(dr[StringResolver.sen(-1292149093)]), DataHelper.ToText(dr[StringResolver.sen(-1292764032)]), vRef, vCode, currentUser, Convert.ToString(abcd.EditValue), DataHelper.ToDecimal(dr[StringResolver.sen(-1292764141)]), ref cSql);
            }
        }
    }

    /// <summary>
    /// Reads amounts for the document with a query and, for each positive rounded amount, adds a
    /// pair of journal lines on two resolved sides.
    /// </summary>
    void PostDiscountLines(ref BatchWriter cSql, string cKey, string cType, string cLabel, DateTime dDate, out decimal mTotal)
    {
        decimal mAMT;
        string vDoc = string.Empty;
        string mAUT, vAccount;
        decimal mAmt1;
        string strSQL = string.Empty;
        mAMT = 0;
        mAUT = string.Empty;
        string vNextAuthorID = string.Empty;
        vAccount = string.Empty;
        string vColumn = string.Empty;
        mTotal = 0;
        // vAccount and vColumn are only set for this one cType value; any other value leaves both
        // empty in the query text.
        if (cType.Equals(StringResolver.sen(-1292813270)))
        {
            vAccount = StringResolver.sen(-1292001728);
            vColumn = StringResolver.sen(-1292507295);
        }
        vDoc = docNumberEdit.Text.Trim();
        strSQL = StringResolver.sen(-1292001680) + vAccount + StringResolver.sen(-1292001305) + vColumn + StringResolver.sen(-1292001489) + vAccount;
        DataTable dt = null;
        cSql.mdu(BatchWriter.BatchOperation.Select);
        cSql.SetSql(strSQL);
        cSql.AddValue(StringResolver.sen(-1292813033), (object)vDoc);
        if (cSql.Query(ref dt) > 0)
        {
            return;
        }
        foreach (DataRow dr in dt.Rows)
        {
            mAMT = DataHelper.ToDecimal(dr[StringResolver.sen(-1292507873)]);
            mAUT = DataHelper.ToText(dr[StringResolver.sen(-1292785645)]);
            vNextAuthorID = DataHelper.ToText(dr[StringResolver.sen(-1292515840)]);
            // Rounding away from zero at AppSettings.DecimalPlaces places happens before the positive test.
            // For example, with 2 places 0.004 rounds to 0.00 and is skipped, while 0.005 rounds
            // to 0.01 and is posted.
            mAMT = Math.Round(mAMT, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
            if (mAMT > decimal.Zero)
            {
                // mAmt1 may be lowered by the discount below, while mAmt2 keeps the full amount;
                // for example, 100 with a discount of 5 gives lines of 95 and 100.
                mAmt1 = mAMT;
                decimal mAmt2 = mAMT;
                if (discountTypeEdit.Text.Equals(StringResolver.sen(-1292612818)))
                {
                    decimal vDiscount = Convert.ToDecimal(abad.EditValue);
                    // The discount is only taken off when both the discount type text and
                    // AppSettings.PaymentRule match their resolved values.
                    if (AppSettings.PaymentRule.Equals(StringResolver.sen(-1292812448)))
                    {
                        mAmt1 -= vDiscount;
                    }
                }
                // When SeparateReturnAccount is set for this cType, the first line's account comes
                // from ledgerWriter.aeyp instead of the row.
                if (AppSettings.SeparateReturnAccount && cType.Equals(StringResolver.sen(-1292813270)))
                {
                    mAUT = ledgerWriter.aeyp(abcd.EditValue.ToString());
                }
                // lineNumber is a shared field raised before each line, so the two lines of a pair
                // are numbered one after the other, continuing from any earlier lines.
                lineNumber++;
                ledgerWriter.AddJournalLine(mAUT, mAmt1, StringResolver.sen(-1292826764), lineNumber, vDoc, StringResolver.sen(-1292826708), dDate, StringResolver.sen(-1292814171), cKey,
                    Convert.ToString(abbg.EditValue), Convert.ToString(currencyEdit.EditValue), Convert.ToDecimal(abaz.EditValue),
                    DefaultOptions.aeyf, string.Empty, ref cSql);
                lineNumber++;
                ledgerWriter.AddJournalLine(vNextAuthorID, mAmt2, StringResolver.sen(-1292826844), lineNumber, vDoc, StringResolver.sen(-1292826708), dDate, StringResolver.sen(-1292814171), cKey,
                    Convert.ToString(abbg.EditValue), Convert.ToString(currencyEdit.EditValue), Convert.ToDecimal(abaz.EditValue),
                    DefaultOptions.aeyf, string.Empty, ref cSql);
            }
        }
        // mTotal receives the rounded amount of the last row read, posted or not; it stays 0 when
        // there are no rows or when Query returns a positive value.
        mTotal = mAMT;
    }

    /// <summary>
    /// Adds journal lines for one of five resolved cType values, each with its own account and
    /// column pair used in the query text.
    /// </summary>
    void PostTaxLines(ref BatchWriter cSql, string cKey, string cType, string cLabel, DateTime dDate, decimal mBaseAmt = 0)
    {
        decimal mAMT;
        string vAccount;
        string vDoc = string.Empty;
        string vAuthorID, vColumn;
        decimal mAmt1;
        string strSQL = string.Empty;
        mAMT = 0;
        vAuthorID = string.Empty;
        vAccount = string.Empty;
        vColumn = string.Empty;
        if (cType.Equals(StringResolver.sen(-1292804116)))
        {
            vAccount = StringResolver.sen(-1292507306);
            vColumn = StringResolver.sen(-1292507295);
        }
        else if (cType.Equals(StringResolver.sen(-1292813270)))
        {
            vAccount = StringResolver.sen(-1292507277);
            vColumn = StringResolver.sen(-1292507295);
        }
        else if (cType.Equals(StringResolver.sen(-1292507371)))
        {
            vAccount = StringResolver.sen(-1292507368);
            vColumn = StringResolver.sen(-1292507334);
        }
        else if (cType.Equals(StringResolver.sen(-1292507960)))
        {
            vAccount = StringResolver.sen(-1292507937);
            vColumn = StringResolver.sen(-1292507913);
        }
        else if (cType.Equals(StringResolver.sen(-1292507907)))
        {
            vAccount = StringResolver.sen(-1292508018);
            vColumn = StringResolver.sen(-1292507986);
        }
        // An unmatched cType leaves vAccount and vColumn empty, so the query is built with empty
        // parts.
        vDoc = docNumberEdit.Text.Trim();
        strSQL = StringResolver.sen(-1292001680) + vAccount + StringResolver.sen(-1292002094) + vColumn + StringResolver.sen(-1292002260) + vAccount;
        mAmt1 = 0;
        DataTable dt = null;
        cSql.mdu(BatchWriter.BatchOperation.Select);
        cSql.SetSql(strSQL);
        cSql.AddValue(StringResolver.sen(-1292813033), (object)vDoc);
        if (cSql.Query(ref dt) > 0)
        {
            return;
        }
        foreach (DataRow dr in dt.Rows)
        {
            mAMT = DataHelper.ToDecimal(dr[StringResolver.sen(-1292507873)]);
            mAMT = Math.Round(mAMT, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
            vAuthorID = DataHelper.ToText(dr[StringResolver.sen(-1292507858)]);
            // For the first two types, the posted amount comes from ledgerService.sex, not from
            // the row, and a line is only added when that amount is positive.
            if (cType.Equals(StringResolver.sen(-1292804116)) || cType.Equals(StringResolver.sen(-1292813270)))
            {
                mAmt1 = ledgerService.sex(vDoc, currencyEdit.Text, Convert.ToDecimal(abaz.EditValue), vAuthorID, cType, ref cSql);
                if (mAmt1 > decimal.Zero)
                {
                    if (AppSettings.SeparateReturnAccount && cType.Equals(StringResolver.sen(-1292813270)))
                    {
                        vAuthorID = ledgerWriter.aeyp(abcd.EditValue.ToString());
                    }
                    lineNumber++;
                    ledgerWriter.AddJournalLine(vAuthorID, mAmt1, cLabel, lineNumber, vDoc, StringResolver.sen(-1292826708), dDate, StringResolver.sen(-1292814171), cKey,
                        Convert.ToString(abbg.EditValue), Convert.ToString(currencyEdit.EditValue), Convert.ToDecimal(abaz.EditValue),
                        DefaultOptions.aeyf, string.Empty, ref cSql);
                }
                // accumulatedDiscount is raised for the first type even when mAmt1 is zero or
                // negative, and PostDiscountTotals later reads this total.
                if (cType.Equals(StringResolver.sen(-1292804116)))
                {
                    accumulatedDiscount += mAmt1;
                }
            }
            else if (cType.Equals(StringResolver.sen(-1292507371)))
            {
                // For this type the row amount is replaced by mBaseAmt and adjusted; for example,
                // with base 1000, abad 50 and abeb 20 under the second discount type, the result
                // is 1030.
                mAMT = mBaseAmt;
                if (discountTypeEdit.Text.Equals(StringResolver.sen(-1292612818)))
                {
                    mAMT -= Convert.ToDecimal(abeb.EditValue);
                }
                else if (discountTypeEdit.Text.Equals(StringResolver.sen(-1292730028)))
                {
                    if (Convert.ToDecimal(abad.EditValue) > decimal.Zero)
                    {
                        mAMT += Convert.ToDecimal(abad.EditValue);
                    }
                    mAMT -= Convert.ToDecimal(abeb.EditValue);
                }

                // A matching chargeMode also subtracts abbd, so 1030 with abbd 30 becomes 1000.
                if (chargeMode.Equals(StringResolver.sen(-1292814089)))
                {
                    mAMT -= Convert.ToDecimal(abbd.EditValue);
                }

                // Unlike the other branches, this line is posted without a positive check, so a
                // zero or negative result is still written.
                lineNumber++;
                ledgerWriter.AddJournalLine(vAuthorID, mAMT, cLabel, lineNumber, vDoc, StringResolver.sen(-1292826708), dDate, StringResolver.sen(-1292814171), cKey,
                    Convert.ToString(abbg.EditValue), Convert.ToString(currencyEdit.EditValue), Convert.ToDecimal(abaz.EditValue),
                    DefaultOptions.aeyf, string.Empty, ref cSql);
            }
            else if (mAMT > decimal.Zero)
            {
                // Any remaining cType posts the rounded row amount only when it is positive.
                lineNumber++;
                ledgerWriter.AddJournalLine(vAuthorID, mAMT, cLabel, lineNumber, vDoc, StringResolver.sen(-1292826708), dDate, StringResolver.sen(-1292814171), cKey,
                    Convert.ToString(abbg.EditValue), Convert.ToString(currencyEdit.EditValue), Convert.ToDecimal(abaz.EditValue),
                    DefaultOptions.aeyf, string.Empty, ref cSql);
            }
        }
    }

    /// <summary>
    /// Works out each of the four discount amounts whose kind is 5, then queues one update that
    /// writes all four against the trimmed document number.
    /// </summary>
    void PostDiscountTotals(ref BatchWriter cSql)
    {
        // Mode 1 treats the rate as a percent of abeg minus accumulatedDiscount, so rate 10, abeg
        // 500 and 100 accumulated give 40; any other mode uses the rate as a fixed amount.
        if (discount1Kind == 5)
        {
            if (discount1Mode == 1)
            {
                discount1Amount = discount1Rate / 100 * (Convert.ToDecimal(abeg.EditValue) - accumulatedDiscount);
                // A negative base, where accumulatedDiscount is larger than abeg, would give a
                // negative amount, so it is clamped to 0.
                if (discount1Amount < decimal.Zero)
                {
                    discount1Amount = decimal.Zero;
                }
            }
            else
            {
                discount1Amount = discount1Rate;
            }
        }
        if (discount2Kind == 5)
        {
            if (discount2Mode == 1)
            {
                discount2Amount = discount2Rate / 100 * (Convert.ToDecimal(abeg.EditValue) - accumulatedDiscount);
                if (discount2Amount < decimal.Zero)
                {
                    discount2Amount = decimal.Zero;
                }
            }
            else
            {
                discount2Amount = discount2Rate;
            }
        }
        if (discount3Kind == 5)
        {
            if (discount3Mode == 1)
            {
                discount3Amount = discount3Rate / 100 * (Convert.ToDecimal(abeg.EditValue) - accumulatedDiscount);
                if (discount3Amount < decimal.Zero)
                {
                    discount3Amount = decimal.Zero;
                }
            }
            else
            {
                discount3Amount = discount3Rate;
            }
        }
        if (discount4Kind == 5)
        {
            if (discount4Mode == 1)
            {
                discount4Amount = discount4Rate / 100 * (Convert.ToDecimal(abeg.EditValue) - accumulatedDiscount);
                if (discount4Amount < decimal.Zero)
                {
                    discount4Amount = decimal.Zero;
                }
            }
            else
            {
                discount4Amount = discount4Rate;
            }
        }
        string cINV = docNumberEdit.Text.Trim();

        // Slots whose kind is not 5 keep their current field values, and those values are still
        // written here.
        cSql.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292482111));
        cSql.AddValue(StringResolver.sen(-1292209358), (object)discount1Amount);
        cSql.AddValue(StringResolver.sen(-1292209980), (object)discount2Amount);
        cSql.AddValue(StringResolver.sen(-1292209962), (object)discount3Amount);
        cSql.AddValue(StringResolver.sen(-1292209960), (object)discount4Amount);
        cSql.AddWhere(StringResolver.sen(-1292817311), StringResolver.sen(-1292828373), (object)cINV, string.Empty);
        cSql.EndStatement();
    }
}
