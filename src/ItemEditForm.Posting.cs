/*
 * Loads, checks, posts and deletes an item record and the three row tables behind its grid.
 * LoadRecord fills the header controls and then priceTable, auxTable and countTable, and sets
 * countTable as the grid's data source. The save and delete paths read these tables back and queue
 * their statements on one BatchWriter, passed by ref through PostCountRows, SavePriceRows,
 * ReverseLinkedEntries and ReverseMovements. DeleteRecord writes its queued statements with a
 * single Commit at the end. closeAction holds the edit mode that picks which branches run.
 * AppSettings.CostingMethod picks between the Primary and Secondary calculator calls.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Windows.Forms;

public sealed partial class ItemEditForm : XtraForm {

    /// <summary>
    /// Returns 0 to let the caller go on and 1 to stop it. It compares each marked count row's
    /// expected quantity with the number of priceTable rows that carry its code. It returns 0
    /// without any message when countTable is null or nothing mismatches.
    /// </summary>
    private int CheckPriceCounts(bool askToContinue) {
        string message;
        int expected, result, mismatches;
        string name = string.Empty;
        string code = string.Empty;
        int actual;
        decimal factor;
        result = 0;
        mismatches = 0;
        if (countTable == null) {
            return 0;
        }
        // The message starts with a header text, and each mismatched row adds one line to it.
        message = StringResolver.sen(-1292191987);
        foreach (DataRow row in countTable.Rows) {
            code = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
            expected = DataHelper.ToInt(row[StringResolver.sen(-1292803198)]);
            name = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
            factor = DataHelper.ToDecimal(row[StringResolver.sen(-1292202894)]);
            // Convert.ToInt32 rounds the factor to the nearest integer, with halves going to the
            // even neighbour, before it multiplies. For example, a quantity of 3 with a factor of
            // 2.5 gives 3 × 2 = 6, not 7.5.
            expected *= Convert.ToInt32(factor);
            // Only rows whose column equals this marker are checked. Every other row is skipped,
            // whatever its counts.
            if (DataHelper.ToText(row[StringResolver.sen(-1292658103)]).Equals(StringResolver.sen(-1292826780))) {
                // actual comes from a full scan of priceTable for each checked row, so the work
                // grows with both table sizes.
                actual = CountPriceRows(code);
                if (expected != actual) {
                    message = message + StringResolver.sen(-1292507418) + name + StringResolver.sen(-1292822653) + DataHelper.ToText(row[StringResolver.sen(-1292782629)]) + StringResolver.sen(-1292192566);
                    mismatches++;
                }
            }
        }
        // The footer is always appended, but the text is shown only when at least one row
        // mismatched.
        message += StringResolver.sen(-1292192557);
        if (askToContinue) {
            message += StringResolver.sen(-1292192607);
        }
        // When askToContinue is false, the outcome is fixed at 1 and the OK box is skipped in
        // silentMode. When it is true, the user's answer decides: Yes gives 0 and No gives 1.
        if (mismatches > 0) {
            if (!askToContinue) {
                if (!silentMode) {
                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                result = 1;
            } else if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
                result = 0;
            } else {
                result = 1;
            }
        }
        return result;
    }

    /// <summary>
    /// Counts the priceTable rows whose code column text equals code under ordinal, case-sensitive
    /// string equality. It returns 0 when none match. priceTable must already be filled, as
    /// LoadPriceRows does.
    /// </summary>
    private int CountPriceRows(string code) {
        int count = 0;
        foreach (object row in priceTable.Rows) {
            if (DataHelper.ToText(((DataRow)row)[StringResolver.sen(-1292813052)]).Equals(code)) {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Classifies code against the grid's current table. It returns -1 when there is no table or no
    /// rows, and 0 when no row decides. It returns 1 for an exact code match with the first status.
    /// It returns 2 for an exact match with the second status, or for a prefixed match with the
    /// third status. The first deciding row wins.
    /// </summary>
    private int GetRowState(string code, string prefix) {
        int state = -1;
        // This is a direct cast, so a data source that is not a DataTable throws
        // InvalidCastException, while a null source gives null.
        DataTable table = (DataTable)gridControl.DataSource;
        if (table == null) {
            return state;
        }
        if (table.Rows.Count == 0) {
            return state;
        }
        state = 0;
        foreach (DataRow row in table.Rows) {
            string rowCode = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
            // prefixedCode joins the caller's prefix to the row's code. For example, a prefix "D7"
            // and a row code "03" give "D703", which is then compared with code.
            string prefixedCode = prefix + DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
            string rowStatus = DataHelper.ToText(row[StringResolver.sen(-1292789343)]);
            if (code.Equals(rowCode)) {
                if (rowStatus.Equals(StringResolver.sen(-1292793913))) {
                    state = 1;
                    break;
                }
                // An exact match with any other status goes to the next row through continue. That
                // row then never reaches the prefixed test below.
                if (!rowStatus.Equals(StringResolver.sen(-1292127580))) {
                    continue;
                }
                state = 2;
                break;
            }
            if (code.Equals(prefixedCode) && rowStatus.Equals(StringResolver.sen(-1292793909))) {
                state = 2;
                break;
            }
        }
        return state;
    }

    /// <summary>
    /// Queries the rows stored for code and posts each through the calculator in the same batch. In
    /// Add mode every row is posted. In Edit mode GetRowState decides: state 1 reverses the posting
    /// under oldCode and then re-posts, state 2 only posts, and states -1 and 0 post nothing. Other
    /// modes post nothing.
    /// </summary>
    private void PostCountRows(string code, string oldCode, string reference, ref BatchWriter batch) {
        string itemCode, unit, rowKey, firstAccount, secondAccount;
        decimal quantity, price, cost;
        string altCode, rowCode, flag;
        string query = string.Empty;
        query = StringResolver.sen(-1292000330);
        DataTable rows = null;
        batch.mdu(BatchWriter.BatchOperation.Query);
        batch.SetSql(query);
        batch.AddValue(StringResolver.sen(-1292163751), (object)code);
        // A nonzero Query result or a null table ends the method quietly with nothing queued, so
        // the caller cannot tell that no row was posted.
        if (batch.Query(ref rows) != 0) {
            return;
        }
        if (rows == null) {
            return;
        }
        foreach (DataRow row in rows.Rows) {
            firstAccount = DataHelper.ToText(row[StringResolver.sen(-1292001096)]);
            secondAccount = DataHelper.ToText(row[StringResolver.sen(-1292001193)]);
            altCode = DataHelper.ToText(row[StringResolver.sen(-1292791929)]);
            rowCode = DataHelper.ToText(row[StringResolver.sen(-1292001178)]);
            itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764193)]);
            quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292882605)]);
            price = DataHelper.ToDecimal(row[StringResolver.sen(-1292882591)]);
            unit = DataHelper.ToText(row[StringResolver.sen(-1292882562)]);
            flag = DataHelper.ToText(row[StringResolver.sen(-1292638781)]);
            rowKey = DataHelper.ToText(row[StringResolver.sen(-1292745097)]);
            // cost is worked out for each row before the mode test, so the call runs even when the
            // row is not posted afterwards.
            cost = calculator.sew(itemCode, unit, decimal.One, ref batch);
            if (closeAction == DataHelper.EditMode.Add) {
                // The flag picks which stored code the posting uses: rowCode when the flag equals
                // the marker, otherwise altCode.
                if (flag.Equals(StringResolver.sen(-1292826780))) {
                    calculator.sew(firstAccount, secondAccount, rowCode, code, dateEdit.DateTime, itemKind, categoryComboBox.Text, itemCode, quantity, unit, price, decimal.Zero, decimal.Zero, rowKey, cost, ref batch);
                } else {
                    calculator.sew(firstAccount, secondAccount, altCode, code, dateEdit.DateTime, itemKind, categoryComboBox.Text, itemCode, quantity, unit, price, decimal.Zero, decimal.Zero, rowKey, cost, ref batch);
                }
            } else if (closeAction == DataHelper.EditMode.Edit) {
                // The state is looked up by the row key, with the document code as the prefix. The
                // grid table must therefore still hold the rows as edited.
                int state = GetRowState(rowKey, code);
                if (state == 1) {
                    if (flag.Equals(StringResolver.sen(-1292826780))) {
                        // The reversal uses oldCode, so entries written under the code in force
                        // before the edit are undone before the new posting goes in under code.
                        calculator.ReversePosting(rowCode, oldCode, itemKind, PriceCalculator.PostingFlag.Add, ref batch);
                        calculator.sew(firstAccount, secondAccount, rowCode, code, dateEdit.DateTime, itemKind, categoryComboBox.Text, itemCode, quantity, unit, price, decimal.Zero, decimal.Zero, rowKey, cost, ref batch);
                    } else {
                        calculator.ReversePosting(altCode, oldCode, itemKind, PriceCalculator.PostingFlag.Add, ref batch);
                        calculator.sew(firstAccount, secondAccount, altCode, code, dateEdit.DateTime, itemKind, categoryComboBox.Text, itemCode, quantity, unit, price, decimal.Zero, decimal.Zero, rowKey, cost, ref batch);
                    }
                } else if (state == 2) {
                    if (flag.Equals(StringResolver.sen(-1292826780))) {
                        calculator.sew(firstAccount, secondAccount, rowCode, code, dateEdit.DateTime, itemKind, categoryComboBox.Text, itemCode, quantity, unit, price, decimal.Zero, decimal.Zero, rowKey, cost, ref batch);
                    } else {
                        calculator.sew(firstAccount, secondAccount, altCode, code, dateEdit.DateTime, itemKind, categoryComboBox.Text, itemCode, quantity, unit, price, decimal.Zero, decimal.Zero, rowKey, cost, ref batch);
                    }
                }
                // lastDate and currentCode hold what was loaded. A change to the date or the code
                // re-dates the line under altCode. In Edit mode this runs for each row, whatever
                // its state.
                if (!lastDate.Equals(dateEdit.DateTime) || !currentCode.Equals(codeEdit.Text)) {
                    calculator.UpdateLineDate(dateEdit.DateTime, altCode, codeEdit.EditValue.ToString(), ref batch);
                }
            }
        }
    }

    /// <summary>
    /// Queries the rows linked to code and queues two serial-entry deletions for each one. The key
    /// is the price key, then a fixed separator, then the unit code for the first deletion and the
    /// linked code for the second. With a separator s, a key "P1" and a unit "U" give "P1" + s +
    /// "U". Nothing is queued when the query fails or returns null.
    /// </summary>
    private void ReverseLinkedEntries(string code, ref BatchWriter batch) {
        string priceKey;
        string query = string.Empty;
        priceKey = string.Empty;
        query = StringResolver.sen(-1292001165);
        DataTable rows = null;
        batch.mdu(BatchWriter.BatchOperation.Query);
        batch.SetSql(query);
        batch.AddValue(StringResolver.sen(-1292163751), (object)code);
        if (batch.Query(ref rows) != 0) {
            return;
        }
        if (rows == null) {
            return;
        }
        foreach (DataRow row in rows.Rows) {
            priceKey = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
            string unitCode = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
            string linkedCode = DataHelper.ToText(row[StringResolver.sen(-1292234194)]);
            // The same separator text is passed to DeleteStockCard in DeleteRecord, so keys built
            // here and there share one form.
            calculator.DeleteSerialEntry(priceKey + StringResolver.sen(-1292815795) + unitCode, DataHelper.ToText(row[StringResolver.sen(-1292813033)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), ref batch);
            calculator.DeleteSerialEntry(priceKey + StringResolver.sen(-1292815795) + linkedCode, DataHelper.ToText(row[StringResolver.sen(-1292813033)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), ref batch);
        }
    }

    /// <summary>
    /// Runs two passes over one batch for the code typed in codeEdit. First, stored rows whose
    /// price key no longer appears in priceTable are deleted and their postings undone. Second,
    /// priceTable rows with either of two statuses are posted again as stock out and stock in.
    /// </summary>
    private void SavePriceRows(ref BatchWriter batch) {
        string priceKey;
        string code = codeEdit.Text.Trim();
        priceKey = string.Empty;
        string status;
        string newCode = string.Empty;
        status = string.Empty;
        string unitCode, accountCode;
        DataTable rows;
        string query = StringResolver.sen(-1292001217);
        rows = null;
        batch.mdu(BatchWriter.BatchOperation.Query);
        batch.SetSql(query);
        batch.AddValue(StringResolver.sen(-1292813033), (object)code);
        // If the lookup fails, or the table is null, the method returns before the second pass, so
        // no row is re-posted either.
        if (batch.Query(ref rows) != 0) {
            return;
        }
        if (rows == null) {
            return;
        }
        foreach (DataRow row in rows.Rows) {
            priceKey = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
            unitCode = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
            string itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764193)]);
            accountCode = DataHelper.ToText(row[StringResolver.sen(-1292817311)]);
            // FindRowIndex returning -1 means the user removed that row in the form. The deletion
            // is matched on the code, the price key and itemKind together.
            if (DataHelper.FindRowIndex(priceTable, StringResolver.sen(-1292149093), priceKey) == -1) {
                batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292534099));
                batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), (object)code, StringResolver.sen(-1292878063));
                batch.AddWhere(StringResolver.sen(-1292149093), StringResolver.sen(-1292828373), (object)priceKey, StringResolver.sen(-1292878063));
                batch.AddWhere(StringResolver.sen(-1292819850), StringResolver.sen(-1292828373), (object)itemKind, string.Empty);
                batch.EndStatement();
                // The serial entry and the posting are undone only under Primary costing. The sex
                // call below runs under either method.
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Primary) {
                    calculator.DeleteSerialEntry(priceKey + StringResolver.sen(-1292815795) + unitCode, accountCode, itemCode, ref batch);
                    calculator.ReversePosting(priceKey + StringResolver.sen(-1292815795) + unitCode, accountCode, itemKind, PriceCalculator.PostingFlag.Add, ref batch);
                }
                calculator.sex(accountCode, priceKey, unitCode, itemKind, string.Empty, ref batch);
            }
        }
        // When dev is set, every priceTable row is given the status that the next loop treats as
        // the bare-unit-code case, so all rows are processed again.
        if (dev) {
            foreach (object row in priceTable.Rows) {
                ((DataRow)row)[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292139050);
            }
        }
        foreach (DataRow row in priceTable.Rows) {
            priceKey = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
            status = DataHelper.ToText(row[StringResolver.sen(-1292789343)]);
            if (status.Equals(StringResolver.sen(-1292793909)) || status.Equals(StringResolver.sen(-1292139050))) {
                // newCode depends on the status. For the first status it is the document code
                // joined to the unit code, so "D7" and "03" give "D703". For the other status it
                // is the unit code alone.
                if (status.Equals(StringResolver.sen(-1292793909))) {
                    newCode = code + DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                } else if (status.Equals(StringResolver.sen(-1292139050))) {
                    newCode = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                }
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Primary) {
                    calculator.PostSerialEntry(priceKey, newCode, code, dateEdit.DateTime, itemKind, categoryEdit.EditValue.ToString(), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), ref batch);
                }
                // Under dev, a delete keyed on the price key is queued for each row before the
                // stock-out and stock-in calls. The batch keeps that order.
                if (dev) {
                    priceKey = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
                    batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292534099));
                    batch.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), (object)priceKey, StringResolver.sen(-1292827653));
                    batch.EndStatement();
                }
                calculator.AddStockOut(priceKey, DataHelper.ToText(row[StringResolver.sen(-1292764032)]), newCode, (string)null, (string)null, code, itemKind, StringResolver.sen(-1292826692), ref batch);
                calculator.AddStockIn(DataHelper.ToText(row[StringResolver.sen(-1292149093)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), newCode, code, itemKind, Convert.ToString(categoryComboBox.EditValue), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), ref batch);
                // KeepStockIn runs only for the bare-unit-code status, after the stock-in for the
                // same row has been queued.
                if (status.Equals(StringResolver.sen(-1292139050))) {
                    calculator.KeepStockIn(newCode, DataHelper.ToText(row[StringResolver.sen(-1292149093)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), code, ref batch);
                }
            }
        }
    }

    /// <summary>
    /// A Fill result above zero ends the load before any field is cleared. Otherwise the form is
    /// cleared, and unless skipAudit is set, the lock is taken before the rows are checked. So a
    /// code with no record still gets the lock, and its fields stay empty.
    /// </summary>
    private void LoadRecord(string code) {
        dataAccess.SetQuery(StringResolver.sen(-1292000875));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), (object)code);
        DataTable record = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref record, true) > 0) {
            return;
        }
        ClearFields();
        if (!skipAudit) {
            auditLogger.SetLock(code, originalCode, true, DataHelper.GetMachineName(), AccessChecker.AccessLevel2);
        }
        if (record != null && record.Rows.Count > 0) {
            // Only the first returned row is read, even if the query returns more.
            codeEdit.EditValue = DataHelper.ToText(record.Rows[0][StringResolver.sen(-1292813033)]);
            nameEdit.EditValue = DataHelper.ToText(record.Rows[0][StringResolver.sen(-1292803106)]);
            categoryEdit.EditValue = DataHelper.ToText(record.Rows[0][StringResolver.sen(-1292199483)]);
            // del and categoryComboBox come from the same column. del is later passed to the
            // calculator by ReverseMovements.
            del = DataHelper.ToText(record.Rows[0][StringResolver.sen(-1292199449)]);
            categoryComboBox.EditValue = DataHelper.ToText(record.Rows[0][StringResolver.sen(-1292199449)]);
            dateEdit.EditValue = DataHelper.ToDbValue(record.Rows[0][StringResolver.sen(-1292807496)]);
            nameEdit2.EditValue = DataHelper.ToText(record.Rows[0][StringResolver.sen(-1292807592)]);
            accountLookUp.EditValue = DataHelper.ToText(record.Rows[0][StringResolver.sen(-1292785645)]);
            // typeCode is taken from the editor's text after its value is set. lastDate keeps the
            // loaded date, which PostCountRows compares with the edited date.
            typeCode = categoryEdit.Text;
            lastDate = dateEdit.DateTime;
            if (itemKind.Equals(AccountTypes.accm)) {
                subCategoryComboBox.EditValue = DataHelper.ToText(record.Rows[0][StringResolver.sen(-1291999911)]);
            }
            // The price rows load before the count rows, and the aux query uses categoryEdit.Text,
            // which is set above. LoadCountRows binds countTable to the grid last, and only then
            // is the mode set to View and the controls updated.
            LoadPriceRows(code);
            LoadAuxRows(code);
            LoadCountRows(code);
            closeAction = DataHelper.EditMode.View;
            UpdateControlState();
            GridView_SelectionChanged(null, (SelectionChangedEventArgs)null);
        }
    }

    /// <summary>
    /// Copies the stored count rows into countTable and binds it to the grid. dhk is called first,
    /// before any row is added. dec keeps the largest number extracted from a unit code so far. It
    /// is never lowered here, so after codes "05" and "12" it holds at least 12.
    /// </summary>
    private void LoadCountRows(string code) {
        DataTable rows;
        int number = 0;
        dataAccess.SetQuery(StringResolver.sen(-1292000927));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), (object)code);
        rows = null;
        // When Fill reports a failure, the grid keeps its previous data source and MarkEdited is
        // not called. A null table still rebinds the grid.
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref rows, true) > 0) {
            return;
        }
        dhk();
        if (rows != null) {
            for (int i = 0; i < rows.Rows.Count; i++) {
                DataRow newRow = countTable.NewRow();
                number = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292813052)])));
                newRow[StringResolver.sen(-1292813052)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292813052)]);
                // The status is set as follows: outside silentMode it takes the first value; in
                // silentMode it takes a second value when dev is set, and the first value
                // otherwise.
                if (!silentMode) {
                    newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                } else if (dev) {
                    newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292127580);
                } else {
                    newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                }
                newRow[StringResolver.sen(-1292658103)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292658103)]);
                newRow[StringResolver.sen(-1292819850)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292819850)]);
                newRow[StringResolver.sen(-1292803230)] = DataHelper.ToInt(rows.Rows[i][StringResolver.sen(-1292803230)]);
                newRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292764032)]);
                newRow[StringResolver.sen(-1292782629)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292782629)]);
                newRow[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(rows.Rows[i][StringResolver.sen(-1292803198)]);
                newRow[StringResolver.sen(-1292763996)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292763996)]);
                newRow[StringResolver.sen(-1292202894)] = DataHelper.ToDecimal(rows.Rows[i][StringResolver.sen(-1292202894)]);
                newRow[StringResolver.sen(-1292219442)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292219442)]);
                newRow[StringResolver.sen(-1292764251)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292764251)]);
                newRow[StringResolver.sen(-1292825454)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292825454)]);
                newRow[StringResolver.sen(-1292744732)] = DataHelper.ToDbValue(rows.Rows[i][StringResolver.sen(-1292744732)]);
                newRow[StringResolver.sen(-1292660283)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292660283)]);
                countTable.Rows.Add(newRow);
                if (number > dec) {
                    dec = number;
                }
            }
        }
        gridControl.DataSource = countTable;
        MarkEdited();
    }

    /// <summary>
    /// Fills priceTable from the stored rows for code after calling dhm. Each added row gets the
    /// same status value. Nothing is added when Fill reports a failure or returns null.
    /// </summary>
    private void LoadPriceRows(string code) {
        dataAccess.SetQuery(StringResolver.sen(-1292184486));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), (object)code);
        DataTable rows = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref rows, true) > 0) {
            return;
        }
        dhm();
        if (rows != null) {
            for (int i = 0; i < rows.Rows.Count; i++) {
                DataRow newRow = priceTable.NewRow();
                newRow[StringResolver.sen(-1292813052)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292813052)]);
                newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                newRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292764032)]);
                newRow[StringResolver.sen(-1292149093)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292149093)]);
                newRow[StringResolver.sen(-1292193815)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292193815)]);
                newRow[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(rows.Rows[i][StringResolver.sen(-1292764141)]);
                priceTable.Rows.Add(newRow);
            }
        }
    }

    /// <summary>
    /// Fills auxTable after calling dhl. The query parameter is categoryEdit.Text, so that editor
    /// must be set first, as LoadRecord does. Each row gets the same status value as in
    /// LoadPriceRows.
    /// </summary>
    private void LoadAuxRows(string code) {
        dataAccess.SetQuery(StringResolver.sen(-1291997621));
        dataAccess.AddParameter(StringResolver.sen(-1292534707), (object)categoryEdit.Text);
        DataTable rows = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref rows, true) > 0) {
            return;
        }
        dhl();
        if (rows != null) {
            for (int i = 0; i < rows.Rows.Count; i++) {
                DataRow newRow = auxTable.NewRow();
                newRow[StringResolver.sen(-1292813052)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292813052)]);
                newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                newRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292764032)]);
                newRow[StringResolver.sen(-1292149093)] = DataHelper.ToText(rows.Rows[i][StringResolver.sen(-1292149093)]);
                newRow[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(rows.Rows[i][StringResolver.sen(-1292764141)]);
                auxTable.Rows.Add(newRow);
            }
        }
    }

    /// <summary>
    /// Deletes the open record. In Edit or View mode it first checks the delete right for a
    /// permission picked by itemKind; other kinds check an empty permission name. Either costing
    /// check returning nonzero stops the deletion before any prompt. In Add mode nothing is written
    /// to the database.
    /// </summary>
    private void DeleteRecord(bool confirm) {
        string code;
        BatchWriter batch;
        string message, newCode;
        if (closeAction == DataHelper.EditMode.Edit || closeAction == DataHelper.EditMode.View) {
            string permission = string.Empty;
            if (itemKind.Equals(AccountTypes.accj)) {
                permission = StringResolver.sen(-1291999458);
            } else if (itemKind.Equals(AccountTypes.accl) || itemKind.Equals(AccountTypes.acck)) {
                permission = StringResolver.sen(-1291999446);
            }
            if (!permissionChecker.aop(permission, AccessChecker.AccessLevel.Delete, true, out runReference)) {
                return;
            }
        }
        message = string.Empty;
        code = currentCode.Trim();
        newCode = codeEdit.Text.Trim();
        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Primary) {
            // Under Secondary costing, the reversal check is skipped when CostingOption equals the
            // fixed option text.
            if (calculator.CheckStockReversal(string.Empty, code, itemKind, string.Empty) != 0) {
                return;
            }
        } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Secondary && !AppSettings.CostingOption.Equals(StringResolver.sen(-1292824272)) && calculator.CheckCostReversal(string.Empty, code, itemKind, categoryComboBox.Text.Trim(), string.Empty) != 0) {
            return;
        }
        DataHelper.SetProgress(0);
        // Without confirm, no question is asked. In a mode other than Add, Edit or View, the
        // message stays empty.
        if (confirm) {
            if (closeAction == DataHelper.EditMode.Add) {
                message = string.Format(StringResolver.sen(-1292190026), (object)newCode);
            } else if (closeAction == DataHelper.EditMode.Edit || closeAction == DataHelper.EditMode.View) {
                message = string.Format(StringResolver.sen(-1292665953), (object)newCode);
            }
            if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                return;
            }
        }
        if (closeAction == DataHelper.EditMode.Add) {
            DataHelper.SetProgress(50);
            // The code is compared upper-cased with one fixed text, so the code tracker is updated
            // only for other codes.
            if (codeEdit.Text.Trim().ToUpper() != StringResolver.sen(-1292803582)) {
                voucherService.WriteValue(newCode);
            }
            closeAction = DataHelper.EditMode.None;
            UpdateControlState();
            DataHelper.SetProgress(100);
            return;
        }
        if (closeAction == DataHelper.EditMode.Edit || closeAction == DataHelper.EditMode.View) {
            DataHelper.SetProgress(15);
            batch = new BatchWriter();
            string error = string.Empty;
            batch.Reset();
            // Journal entries are deleted for kinds accl, accm and acck, and for accj only when
            // SeparateReturnAccount is set.
            if (itemKind.Equals(AccountTypes.accl) || itemKind.Equals(AccountTypes.accm) || itemKind.Equals(AccountTypes.acck)) {
                editStateHelper.DeleteJournal(code, ref batch);
            } else if (itemKind.Equals(AccountTypes.accj) && AppSettings.SeparateReturnAccount) {
                editStateHelper.DeleteJournal(code, ref batch);
            }
            // Stock, linked entries, the stock card and the movements are queued before the rows
            // they read are deleted. The queries in ReverseLinkedEntries and ReverseMovements run
            // while the detail and header rows still exist.
            calculator.ReverseStock(code, itemKind, ref batch);
            ReverseLinkedEntries(code, ref batch);
            calculator.DeleteStockCard(code, itemKind, StringResolver.sen(-1292815795), ref batch);
            DataHelper.SetProgress(45);
            ReverseMovements(code, ref batch);
            DataHelper.SetProgress(60);
            batch.Begin(BatchWriter.BatchOperation.Delete, detailTableName);
            batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), (object)code, string.Empty);
            batch.EndStatement();
            DataHelper.SetProgress(80);
            // The header delete targets the table named by originalCode, the same field passed to
            // auditLogger.SetLock in LoadRecord.
            batch.Begin(BatchWriter.BatchOperation.Delete, originalCode);
            batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), (object)code, string.Empty);
            batch.EndStatement();
            // All queued statements are applied by this one Commit. A nonzero result shows the
            // error dialog and leaves closeAction and the form unchanged.
            int result = batch.Commit(out error);
            batch = null;
            if (result == 0) {
                if (!silentMode) {
                    // The audit entry is written only after a successful commit, and not in
                    // silentMode.
                    AuditLog.Write(AuditLog.AuditAction.Delete, itemKind, StringResolver.sen(-1291997674), string.Empty, code, AuditLog.AuditSource.Application, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, runReference);
                }
                RefreshDocumentList();
                if (codeEdit.Text.Trim().ToUpper() != StringResolver.sen(-1292803582)) {
                    voucherService.WriteValue(newCode);
                }
                closeAction = DataHelper.EditMode.None;
                UpdateControlState();
                DataHelper.SetProgress(100);
                return;
            }
            message = string.Format(StringResolver.sen(-1292325627), (object)newCode);
            DialogLauncher.ShowMessageDialog(message, error);
        }
    }

    /// <summary>
    /// Undoes the movements stored for code, row by row, in the shared batch. The query is chosen
    /// by itemKind and, for acck, by the language mode. Each row's own kind and the costing method
    /// pick the calculator calls, and the quantity is passed negated, so 4 becomes −4. typeCode and
    /// del must already hold the values that LoadRecord set.
    /// </summary>
    private void ReverseMovements(string code, ref BatchWriter batch) {
        string unit;
        decimal quantity;
        string kind;
        decimal price;
        string name, itemType;
        string query = string.Empty;
        if (itemKind.Equals(AccountTypes.acck)) {
            if (AppSettings.ajta == AppSettings.LanguageMode.Alternate) {
                query = StringResolver.sen(-1291997655);
            } else {
                query = StringResolver.sen(-1291998009);
            }
        } else {
            query = StringResolver.sen(-1291997707);
        }
        DataTable rows = null;
        batch.mdu(BatchWriter.BatchOperation.Query);
        batch.SetSql(query);
        batch.AddValue(StringResolver.sen(-1292813033), (object)code);
        if (batch.Query(ref rows) != 0) {
            return;
        }
        if (rows == null) {
            return;
        }
        foreach (DataRow row in rows.Rows) {
            name = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
            unit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
            quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
            itemType = DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
            kind = DataHelper.ToText(row[StringResolver.sen(-1291998496)]);
            price = default(decimal);
            // Rows of kind acck have no price read and keep a price of 0.
            if (!kind.Equals(AccountTypes.acck)) {
                price = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);
            }
            if (kind.Equals(AccountTypes.accj)) {
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Primary) {
                    calculator.DeleteCostLayer(DataHelper.ToText(row[StringResolver.sen(-1292791929)]), code, DataHelper.ToText(row[StringResolver.sen(-1292764193)]), ref batch);
                    calculator.ReversePosting(string.Empty, code, kind, PriceCalculator.PostingFlag.Remove, ref batch);
                    calculator.AdjustStock(name, typeCode, unit, quantity, price, del, unit, decimal.MinusOne * quantity, price, itemType, false, ref batch);
                } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Secondary) {
                    calculator.sex(DataHelper.ToText(row[StringResolver.sen(-1292791929)]), code, typeCode, del, name, quantity * decimal.MinusOne, unit, ref batch);
                }
            } else if (kind.Equals(AccountTypes.acck)) {
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Primary) {
                    calculator.ReversePosting(string.Empty, code, kind, PriceCalculator.PostingFlag.Remove, ref batch);
                    // For acck under Primary costing, restricted access mode uses a single
                    // PostStock call. Other modes adjust the stock and delete the cost layer under
                    // the row's linked code.
                    if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Restricted) {
                        calculator.PostStock(name, del, unit, decimal.MinusOne * quantity, price, itemType, false, ref batch);
                    } else {
                        calculator.AdjustStock(name, typeCode, unit, quantity, price, del, unit, decimal.MinusOne * quantity, price, itemType, false, ref batch);
                        string linkedCode = DataHelper.ToText(row[StringResolver.sen(-1291998468)]);
                        calculator.DeleteCostLayer(linkedCode, code, DataHelper.ToText(row[StringResolver.sen(-1292764193)]), ref batch);
                    }
                } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Secondary) {
                    calculator.sex(DataHelper.ToText(row[StringResolver.sen(-1292791929)]), code, typeCode, del, name, quantity * decimal.MinusOne, unit, ref batch);
                }
            } else if (kind.Equals(AccountTypes.accl)) {
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Primary) {
                    calculator.DeleteCostLayer(DataHelper.ToText(row[StringResolver.sen(-1292791929)]), code, DataHelper.ToText(row[StringResolver.sen(-1292764193)]), ref batch);
                    calculator.ReversePosting(DataHelper.ToText(row[StringResolver.sen(-1292791929)]), code, kind, PriceCalculator.PostingFlag.Remove, ref batch);
                    calculator.AdjustStock(name, typeCode, unit, quantity, price, del, unit, decimal.MinusOne * quantity, price, itemType, false, ref batch);
                } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Secondary) {
                    calculator.sex(DataHelper.ToText(row[StringResolver.sen(-1292791929)]), code, typeCode, del, name, quantity * decimal.MinusOne, unit, ref batch);
                }
            } else if (kind.Equals(AccountTypes.accm)) {
                calculator.DeleteCostLayer(DataHelper.ToText(row[StringResolver.sen(-1292791929)]), code, DataHelper.ToText(row[StringResolver.sen(-1292764193)]), ref batch);
                calculator.ReversePosting(DataHelper.ToText(row[StringResolver.sen(-1292791929)]), code, kind, PriceCalculator.PostingFlag.Remove, ref batch);
                calculator.AdjustStock(name, typeCode, unit, quantity, price, del, unit, decimal.MinusOne * quantity, price, itemType, false, ref batch);
            }
        }
    }

    /// <summary>
    /// Queues one delete of the rows for code on a fixed table. Nothing is written until the batch
    /// is committed.
    /// </summary>
    private void DeleteDetailRows(string code, ref BatchWriter batch) {
        batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1291997143));
        batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), (object)code, string.Empty);
        batch.EndStatement();
    }

    private void SaveButton_Click(object sender, EventArgs e) {
        DataHelper.BeginWait();
        string result = string.Empty;
        // The text returned through result is not used here.
        SaveDocument(true, out result);
        DataHelper.EndWait();
    }

    private void NewButton_Click(object sender, EventArgs e) {
        string permission = string.Empty;
        if (itemKind.Equals(AccountTypes.accj)) {
            permission = StringResolver.sen(-1291999458);
        } else if (itemKind.Equals(AccountTypes.accl) || itemKind.Equals(AccountTypes.acck)) {
            permission = StringResolver.sen(-1291999446);
        }
        // The permission is picked by itemKind as in DeleteRecord, and other kinds check an empty
        // permission name.
        if (!permissionChecker.aop(permission, AccessChecker.AccessLevel.Add, true, out runReference)) {
            return;
        }
        // A record open in Edit or Add mode blocks a new one. The message names the current code
        // and returns without changing the mode.
        if (closeAction == DataHelper.EditMode.Edit || closeAction == DataHelper.EditMode.Add) {
            MessageBox.Show(string.Format(StringResolver.sen(-1292800457), codeEdit.EditValue), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Question);
            return;
        }
        // The kind and the code tracker are switched only once the new entry is allowed, so a
        // refused one leaves the open entry's kind in place.
        if (itemKind.Equals(AccountTypes.acck)) {
            itemKind = ViewModes.ahcw;
            voucherService = new CodeTracker(itemKind);
        }
        // The mode is set before the fields are cleared and the controls updated, and the defaults
        // are applied last, so the clearing does not wipe them.
        closeAction = DataHelper.EditMode.Add;
        ClearFields();
        UpdateControlState();
        NewDocumentDefaults();
    }

    private void DeleteButton_Click(object sender, EventArgs e) {
        DataHelper.BeginWait();
        // Passing true makes DeleteRecord ask for confirmation before it deletes.
        DeleteRecord(true);
        DataHelper.EndWait();
    }

    private void CloseButton_Click(object sender, EventArgs e) {
        Close();
    }

    /// <summary>
    /// Removes the selected grid row after confirmation. With no selection, the lookup throws, and
    /// the empty catch leaves name empty, so the method returns.
    /// </summary>
    private void DeleteRowButton_Click(object sender, EventArgs e) {
        int rowHandle = -1;
        string name = string.Empty;
        string unitCode = string.Empty;
        string message = string.Empty;
        string code = currentCode.Trim();
        try {
            rowHandle = gridView.GetSelectedRows()[0];
            name = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            unitCode = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
        } catch (Exception) {
        }
        if (name.Equals(string.Empty)) {
            return;
        }
        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Primary) {
            // Under Primary costing a nonzero result from this check stops the removal before the
            // prompt. message is still empty when passed.
            if (calculator.sew(unitCode, code, itemKind, message) != 0) {
                return;
            }
        }
        message = string.Format(StringResolver.sen(-1292794777), (object)name);
        if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
            // The same handle is selected again after the delete, which moves the selection to the
            // row now at that position.
            gridView.DeleteRow(rowHandle);
            gridView.SelectRow(rowHandle);
            // The matching priceTable rows are removed by unit code. The grid's table is
            // renumbered, and the form is marked as edited.
            Messages.RemoveRows(priceTable, unitCode);
            DataHelper.RenumberRows((DataTable)gridControl.DataSource);
            MarkEdited();
        }
    }
}
