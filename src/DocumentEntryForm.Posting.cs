/*
 * Checks document line quantities against detail rows and builds the database statements that post
 * a document's details, lines and journal entries. ValidateLineCounts reads the aftl, afto and
 * detailsTable tables and only reports mismatches. The other methods take one BatchWriter by
 * reference, add statements to it, and run select queries through it to read what is stored under
 * a document code. PostDetails and SyncDetailLines branch on AppSettings.CostingMethod and hand
 * each row to afth helpers. PostAccountEntries adds journal lines through afte and advances the
 * shared entryCounter field.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class DocumentEntryForm : XtraForm {
    /// <summary>
    /// Returns 0 when nothing mismatches, when aftl is null, or when the user answers Yes. Returns
    /// 1 when there are mismatches and either askToContinue is false or the user answers No. Each
    /// aftl header whose status column matches the checked value must have as many detailsTable
    /// rows carrying its code as its converted quantity. For headers of the matching type, and only
    /// when afty is accx or accy, each matching child row in afto is also checked against details
    /// found by its own code in the second-code column.
    /// </summary>
    private int ValidateLineCounts(bool askToContinue) {
        string message;
        int quantity;
        string itemCode = string.Empty;
        message = string.Empty;
        int errorCount;
        string unit = string.Empty;
        int result, actualCount;
        string lineCode = string.Empty;
        decimal factor;
        factor = 0m;
        result = 0;
        actualCount = 0;
        quantity = 0;
        errorCount = 0;
        int parentQuantity = 0;
        // With no header table there is nothing to check, so 0 counts as passing and no message is
        // shown.
        if (aftl == null) {
            return 0;
        }
        // The message starts with a fixed heading; one text is appended per mismatch, and a footer
        // is added after the loop.
        message = StringResolver.sen(-1292191987);
        foreach (System.Data.DataRow header in aftl.Rows) {
            // Both quantities are reset for each header so that a value from the previous row
            // cannot carry over.
            quantity = 0;
            parentQuantity = 0;
            lineCode = DataHelper.ToText(header[StringResolver.sen(-1292813052)]);
            quantity = DataHelper.ToInt(header[StringResolver.sen(-1292803198)]);
            itemCode = DataHelper.ToText(header[StringResolver.sen(-1292764032)]);
            unit = DataHelper.ToText(header[StringResolver.sen(-1292763996)]);
            // The factor is for one unit of this item in this unit. Convert.ToInt32 rounds it to
            // the nearest integer, with ties going to even: a factor of 12 turns quantity 3 into
            // 36 expected details, while a factor of 2.5 becomes 2.
            factor = afth.ConvertQuantity(itemCode, unit, 1m);
            quantity *= System.Convert.ToInt32(factor);
            // parentQuantity keeps the header's converted quantity for scaling its child rows
            // below, because quantity itself is reused for each child.
            parentQuantity = quantity;
            // Only headers whose status column equals this value are counted against detailsTable
            // by their own code.
            if (DataHelper.ToText(header[StringResolver.sen(-1292658103)]).Equals(StringResolver.sen(-1292826780))) {
                actualCount = CountDetailsByCode(lineCode);
                if (quantity != actualCount) {
                    // Each mismatch appends a line naming the item code and one more column of the
                    // header row, and bumps errorCount so that the message below is shown.
                    message = message + StringResolver.sen(-1292507418) + itemCode + StringResolver.sen(-1292822653) + DataHelper.ToText(header[StringResolver.sen(-1292782629)]) + StringResolver.sen(
                       -1292192566);
                    errorCount++;
                }
            }
            if (DataHelper.ToText(header[StringResolver.sen(-1292819850)]).Equals(StringResolver.sen(-1292827420))) {
                // Child rows are only checked for the two account types accx and accy; for any
                // other afty the header check above is the only one.
                if (afty.Equals(AccountTypes.accx) || afty.Equals(AccountTypes.accy)) {
                    foreach (DataRow line in afto.Rows) {
                        quantity = 0;
                        // A child belongs to this header when its parent column equals the
                        // header's code and it carries the same status value checked above.
                        if (DataHelper.ToText(line[StringResolver.sen(-1292233167)]).Equals(lineCode) && DataHelper.ToText(line[StringResolver.sen(-1292658103)]).Equals(StringResolver.sen(
                           -1292826780))) {
                            quantity = DataHelper.ToInt(line[StringResolver.sen(-1292803198)]);
                            itemCode = DataHelper.ToText(line[StringResolver.sen(-1292658218)]);
                            unit = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                            actualCount = CountDetailsBySecondCode(DataHelper.ToText(line[StringResolver.sen(-1292813052)]));
                            factor = afth.ConvertQuantity(itemCode, unit, 1m);
                            // Expected details are child quantity times its rounded factor times
                            // the header's converted quantity. For example, a header of 2 at
                            // factor 1 with a child of 3 at factor 4 expects 24 rows whose second
                            // code is the child's code.
                            if (quantity * (Convert.ToInt32(factor)) * parentQuantity != actualCount) {
                                message = message + StringResolver.sen(-1291996248) + itemCode + StringResolver.sen(-1292822653) + DataHelper.ToText(line[StringResolver.sen(-1292782629)]) + StringResolver.sen(-1292192566);
                                errorCount++;
                            }
                        }
                    }
                }
            }
        }
        // The footer is appended whether or not a mismatch was found, but the message is only
        // shown when errorCount is above zero.
        message += StringResolver.sen(-1292192557);
        if (askToContinue) {
            message += StringResolver.sen(-1292192607);
        }
        if (errorCount > 0) {
            if (!askToContinue) {
                // Without a prompt, the message is shown only when isDraft is false, yet 1 is
                // returned either way.
                if (!isDraft) {
                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                result = 1;
            } else if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) ==
                       DialogResult.Yes) {
                result = 0;
            } else {
                result = 1;
            }
        }
        return result;
    }
    /// <summary>
    /// Counts detailsTable rows whose code column equals the given code, using an exact,
    /// case-sensitive string compare. Returns 0 for an empty table or when no row matches.
    /// </summary>
    private int CountDetailsByCode(string code) {
        int count = 0;
        foreach (var row in detailsTable.Rows) {
            if (DataHelper.ToText(((DataRow)row)[StringResolver.sen(-1292813052)]).Equals(code)) {
                count++;
            }
        }
        return count;
    }
    /// <summary>
    /// Same count as CountDetailsByCode, but matched on the second-code column; ValidateLineCounts
    /// uses it to tie child lines to detail rows.
    /// </summary>
    private int CountDetailsBySecondCode(string code) {
        int count = 0;
        foreach (var row in detailsTable.Rows) {
            if (DataHelper.ToText(((DataRow)row)[StringResolver.sen(-1292234194)]).Equals(code)) {
                count++;
            }
        }
        return count;
    }
    /// <summary>
    /// Adds one Execute statement to the batch passed by reference. It carries a fixed SQL text and
    /// three named values: the amount, the code and the item code.
    /// </summary>
    private void InsertCostRecord(ref BatchWriter batch, string code, string itemCode, decimal amount) {
        string sql = string.Empty;
        sql = StringResolver.sen(-1291996330);
        batch.Begin(BatchWriter.BatchOperation.Execute, StringResolver.sen(-1292820105));
        batch.SetSql(sql);
        batch.AddValue(StringResolver.sen(-1291996976), amount);
        batch.AddValue(StringResolver.sen(-1292791929), code);
        batch.AddValue(StringResolver.sen(-1292764193), itemCode);
        batch.EndStatement();
    }
    /// <summary>
    /// Adds statements to the batch in three steps. First, a delete for each detail row by id when
    /// includeSummaries is set. Second, when editing, a reversal of the stored document and a stock
    /// card delete. Third, under average costing only, a cost posting, a stock-out and a cost
    /// record for each detail row. Under any other costing method the row loop builds codes but
    /// adds nothing.
    /// </summary>
    private void PostDetails(ref BatchWriter batch) {
        string documentCode = string.Empty;
        string detailId = string.Empty;
        string secondCode;
        string firstCode = string.Empty;
        secondCode = string.Empty;
        // Each detail row id gets its own delete statement, so a table of n rows adds n deletes.
        if (includeSummaries) {
            foreach (var item in detailsTable.Rows) {
                detailId = DataHelper.ToText(((DataRow)item)[StringResolver.sen(-1292149093)]);
                batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292534099));
                batch.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), detailId, StringResolver.sen(-1292827653));
                batch.EndStatement();
            }
        }
        // In edit mode the earlier postings are removed under the code held in afua, before the
        // current rows are posted. The reversal runs only for average costing; the stock card
        // delete runs for every costing method.
        if (editMode == DataHelper.EditMode.Edit) {
            documentCode = afua;
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
                ReverseDocumentDetails(documentCode, ref batch);
            }
            afth.DeleteStockCard(documentCode, afty, StringResolver.sen(-1292826780), ref batch);
        }
        foreach (System.Data.DataRow row in detailsTable.Rows) {
            // The code is re-read from the edit box for every row, and from here on it replaces
            // afua as documentCode.
            documentCode = codeEdit.Text.Trim();
            detailId = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
            // Rows in this state get codes prefixed with the document code; for example, document
            // D1 and row code 7 give D17. The else branch keeps the codes as stored.
            if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909))) {
                firstCode = documentCode + DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                secondCode = string.Empty;
                // The second code stays empty when the row has none, so no prefix is added to a
                // blank.
                if (!DataHelper.ToText(row[StringResolver.sen(-1292234194)]).Equals(string.Empty)) {
                    secondCode = documentCode + DataHelper.ToText(row[StringResolver.sen(-1292234194)]);
                }
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
                    decimal cost;
                    cost = 0m;
                    // The cost is posted under the second code when there is one, and under the
                    // first code otherwise.
                    if (!DataHelper.ToText(row[StringResolver.sen(-1292234194)]).Equals(string.Empty)) {
                        cost = afth.PostSerialCost(detailId, secondCode, documentCode, dateEdit.DateTime, afty, categoryCombo2.EditValue.ToString(),
                            DataHelper.ToText(row[StringResolver.sen(-1292764032)]),
                            DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), ref batch);
                    } else {
                        cost = afth.PostSerialCost(detailId, firstCode, documentCode, dateEdit.DateTime, afty, categoryCombo2.EditValue.ToString(),
                            DataHelper.ToText(row[StringResolver.sen(-1292764032)]),
                            DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), ref batch);
                    }
                    // The stock-out is given both codes, even when the second one is empty,
                    // together with the document code, afty and a fixed text.
                    afth.AddStockOut(detailId, DataHelper.ToText(row[StringResolver.sen(-1292764032)]), firstCode, secondCode, null, documentCode, afty,
                        StringResolver.sen(-1292826692), ref batch);
                    // The cost record is keyed by secondCode, which is empty for rows without a
                    // second code.
                    InsertCostRecord(ref batch, secondCode, DataHelper.ToText(row[StringResolver.sen(-1292764032)]), cost);
                }
            } else {
                // Rows in any other state use their codes unprefixed; the steps that follow are
                // the same as in the branch above.
                firstCode = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                secondCode = DataHelper.ToText(row[StringResolver.sen(-1292234194)]);
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
                    decimal cost;
                    cost = 0m;
                    if (!DataHelper.ToText(row[StringResolver.sen(-1292234194)]).Equals(string.Empty)) {
                        cost = afth.PostSerialCost(detailId, secondCode, documentCode, dateEdit.DateTime, afty, categoryCombo2.EditValue.ToString(),
                            DataHelper.ToText(row[StringResolver.sen(-1292764032)]),
                            DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), ref batch);
                    } else {
                        cost = afth.PostSerialCost(detailId, firstCode, documentCode, dateEdit.DateTime, afty, categoryCombo2.EditValue.ToString(),
                            DataHelper.ToText(row[StringResolver.sen(-1292764032)]),
                            DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), ref batch);
                    }
                    afth.AddStockOut(detailId, DataHelper.ToText(row[StringResolver.sen(-1292764032)]), firstCode, secondCode, null, documentCode, afty,
                        StringResolver.sen(-1292826692), ref batch);
                    InsertCostRecord(ref batch, secondCode, DataHelper.ToText(row[StringResolver.sen(-1292764032)]), cost);
                }
            }
        }
    }
    /// <summary>
    /// Selects the stored detail rows for documentCode through the batch. For each row it asks afth
    /// to delete two serial entries: one keyed by the row id joined to its first code, one by the
    /// id joined to its second code. Returns true once the loop ends, including when no rows were
    /// found.
    /// </summary>
    private bool ReverseDocumentDetails(string documentCode, ref BatchWriter batch) {
        string detailId;
        string sql = string.Empty;
        detailId = string.Empty;
        sql = StringResolver.sen(-1292027411);
        System.Data.DataTable table = null;
        // Every query in this file follows the same order: mdu with Select, then SetSql and
        // AddValue, then Query fills the table.
        batch.mdu(BatchWriter.BatchOperation.Select);
        batch.SetSql(sql);
        batch.AddValue(StringResolver.sen(-1292027432), documentCode);
        // A return value above zero from the select is treated as failure. The table is then not
        // read, nothing is reversed, and the false return tells the caller so.
        if (batch.Query(ref table) > 0) {
            return false;
        }
        foreach (System.Data.DataRow row in table.Rows) {
            detailId = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
            string firstCode = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
            string secondCode = DataHelper.ToText(row[StringResolver.sen(-1292234194)]);
            // The same separator text joins the id to each code, so a row's two entries differ
            // only by code. An empty second code still produces a delete call.
            afth.DeleteSerialEntry(detailId + StringResolver.sen(-1292815795) + firstCode, DataHelper.ToText(row[StringResolver.sen(-1292813033)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]),
                ref batch);
            afth.DeleteSerialEntry(detailId + StringResolver.sen(-1292815795) + secondCode, DataHelper.ToText(row[StringResolver.sen(-1292813033)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]),
                ref batch);
        }
        return true;
    }
    /// <summary>
    /// Brings the stored line rows for documentCode in line with the afto table. The first pass
    /// reverses stock or cost for every stored row whose code no longer appears in afto, and
    /// deletes that row. The second pass routes each afto row by its state column to one of four
    /// actions: a full update, an insert, a smaller update of factor, unit name, cost and rate, or
    /// an update that also rewrites the document code. Cost comes from the row's price for two cost
    /// sources and from afth otherwise; date is passed to appj.
    /// </summary>
    private void SyncDetailLines(ref BatchWriter batch, string documentCode, System.DateTime date) {
        decimal factor;
        string lineCode;
        string code = string.Empty;
        lineCode = string.Empty;
        string costSource;
        System.Data.DataRow storedRow;
        decimal cost, newCost;
        System.Data.DataRow existingRow;
        decimal otherCost;
        string unitName;
        System.Data.DataTable storedTable;
        System.Data.DataRow removedRow;
        string newLineCode, lineState, lineType;
        decimal lineRate;
        string newLineType;
        decimal newLineRate;
        string otherLineType;
        decimal otherLineRate;
        string sql = string.Empty;
        factor = 0m;
        unitName = string.Empty;
        code = documentCode;
        // The select uses documentCode, the code the rows are stored under; further down, code is
        // switched to the text of codeEdit.
        sql = StringResolver.sen(-1291996955);
        storedTable = null;
        batch.mdu(BatchWriter.BatchOperation.Select);
        batch.SetSql(sql);
        batch.AddValue(StringResolver.sen(-1292813033), code);
        // A result above zero from Query ends the sync before anything is reversed, deleted or
        // written.
        if (batch.Query(ref storedTable) > 0) {
            return;
        }
        string storedUnit, lineUnit;
        decimal storedQuantity, lineQuantity, storedFactor;
        string newParentCode, newItemCode, newUnit;
        decimal newQuantity, changedRate, changedCost;
        string otherStoredUnit, otherUnit;
        decimal otherStoredQuantity, otherQuantity, otherStoredFactor;
        foreach (System.Data.DataRow storedLine in storedTable.Rows) {
            lineCode = DataHelper.ToText(storedLine[StringResolver.sen(-1292813052)]);
            string previousItemCode = DataHelper.ToText(storedLine[StringResolver.sen(-1292658218)]);
            string previousUnit = DataHelper.ToText(storedLine[StringResolver.sen(-1292763996)]);
            string previousType = DataHelper.ToText(storedLine[StringResolver.sen(-1292033226)]);
            decimal previousRate = DataHelper.ToDecimal(storedLine[StringResolver.sen(-1292534219)]);
            // A FindRowIndex result of -1 means no afto row has this code, so the stored line is
            // treated as removed.
            if (DataHelper.FindRowIndex(afto, StringResolver.sen(-1292813052), lineCode) == -1) {
                removedRow = DataHelper.FindRow(storedTable, StringResolver.sen(-1292813052), lineCode);
                decimal removedQuantity = DataHelper.ToDecimal(removedRow[StringResolver.sen(-1292803198)]);
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
                    // Average costing returns stock for the stored quantity times the stored
                    // factor (5 units at factor 12 give 60), then deletes the line's cost layer.
                    afth.PostStock(previousItemCode, afub, previousUnit, DataHelper.ToDecimal(storedLine[StringResolver.sen(-1292803198)]) * (DataHelper.ToDecimal(storedLine[StringResolver.sen(-1292025940)])),
                        previousRate, previousType, true, ref batch);
                    afth.DeleteCostLayer(lineCode, DataHelper.ToText(storedLine[StringResolver.sen(-1292813033)]), DataHelper.ToText(storedLine[StringResolver.sen(-1292658218)]), ref batch);
                } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
                    // FIFO costing hands afth.ReverseAverageCost the removed row's quantity times
                    // the stored factor, along with its item, unit and stored price.
                    string removedItemCode = DataHelper.ToText(removedRow[StringResolver.sen(-1292658218)]);
                    string removedUnit = DataHelper.ToText(removedRow[StringResolver.sen(-1292763996)]);
                    decimal removedPrice = DataHelper.ToDecimal(removedRow[StringResolver.sen(-1292338307)]);
                    afth.ReverseAverageCost(lineCode, documentCode, afub, removedItemCode, (removedQuantity * (DataHelper.ToDecimal(storedLine[StringResolver.sen(-1292025940)]))), removedUnit, removedPrice, ref batch);
                }
                // The stored row is deleted by its code whatever the costing method.
                batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1291997143));
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineCode, string.Empty);
                batch.EndStatement();
            }
        }
        // From here on, code is the current edit box text, so updated and inserted rows carry the
        // document's current code.
        code = codeEdit.Text.Trim();
        foreach (System.Data.DataRow line in afto.Rows) {
            lineCode = DataHelper.ToText(line[StringResolver.sen(-1292813052)]);
            string parentCode = DataHelper.ToText(line[StringResolver.sen(-1292233167)]);
            // Messages.vbe is given aftl and the parent code and sets factor and unitName by
            // reference. Both then feed every cost and stored value of this line.
            Messages.vbe(aftl, parentCode, ref factor, ref unitName);
            costSource = DataHelper.ToText(line[StringResolver.sen(-1292801657)]);
            lineState = DataHelper.ToText(line[StringResolver.sen(-1292789343)]);
            // Rows in this state have a stored counterpart, which is looked up so that its old
            // quantity can be reversed against the new one.
            if (lineState.Equals(StringResolver.sen(-1292793913))) {
                storedRow = DataHelper.FindRow(storedTable, StringResolver.sen(-1292813052), lineCode);
                string storedItem = DataHelper.ToText(storedRow[StringResolver.sen(-1292658218)]);
                string lineItem = DataHelper.ToText(line[StringResolver.sen(-1292658218)]);
                storedUnit = DataHelper.ToText(storedRow[StringResolver.sen(-1292763996)]);
                lineUnit = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                storedQuantity = DataHelper.ToDecimal(storedRow[StringResolver.sen(-1292803198)]);
                lineQuantity = DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                lineType = DataHelper.ToText(line[StringResolver.sen(-1292819850)]);
                string lineStatus = DataHelper.ToText(line[StringResolver.sen(-1292658103)]);
                storedFactor = DataHelper.ToDecimal(storedRow[StringResolver.sen(-1292025940)]);
                decimal storedLineRate = DataHelper.ToDecimal(storedRow[StringResolver.sen(-1292534219)]);
                lineRate = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);
                cost = 0m;
                // Cost is only computed when the line's status column holds this value; any other
                // status stores a cost of zero.
                if (lineStatus.Equals(StringResolver.sen(-1292826732))) {
                    if (costSource.Equals(StringResolver.sen(-1292657589)) || costSource.Equals(StringResolver.sen(-1292657583))) {
                        // For the two listed cost sources, cost is price times factor times
                        // quantity, for example 1.50 × 12 × 4 = 72. Otherwise appj computes it
                        // from the converted quantity, but only under average costing.
                        cost = DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]) * factor * DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                    } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
                        cost = afth.appj(DataHelper.ToText(line[StringResolver.sen(-1292813052)]), code, date, afty, lineType,
                            categoryCombo2.EditValue.ToString(), DataHelper.ToText(line[StringResolver.sen(-1292658218)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]) * factor,
                            DataHelper.ToText(line[StringResolver.sen(-1292763996)]), lineRate, ref batch);
                    }
                }
                else {
                    cost = 0m;
                }
                // The update rewrites every column of the row, keyed by its line code. This
                // includes the current document code, the type from afty, a timestamp from
                // DateTime.Now, the factor and the unit name.
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1291997143));
                batch.AddValue(StringResolver.sen(-1292813052), DataHelper.ToText(line[StringResolver.sen(-1292813052)]));
                batch.AddValue(StringResolver.sen(-1292233167), DataHelper.ToText(line[StringResolver.sen(-1292233167)]));
                batch.AddValue(StringResolver.sen(-1292813033), code);
                batch.AddValue(StringResolver.sen(-1292819850), afty);
                batch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(line[StringResolver.sen(-1292764032)]));
                batch.AddValue(StringResolver.sen(-1292658218), DataHelper.ToText(line[StringResolver.sen(-1292658218)]));
                batch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]));
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(line[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]));
                batch.AddValue(StringResolver.sen(-1292025940), factor);
                batch.AddValue(StringResolver.sen(-1292025924), unitName);
                batch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(line[StringResolver.sen(-1292790349)]));
                batch.AddValue(StringResolver.sen(-1292820357), System.DateTime.Now);
                batch.AddValue(StringResolver.sen(-1292033223), costSource);
                batch.AddValue(StringResolver.sen(-1291996731), cost);
                batch.AddValue(StringResolver.sen(-1292534219), lineRate);
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineCode, string.Empty);
                batch.EndStatement();
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
                    // Both the old stored quantity times the stored factor and the negated new
                    // converted quantity are passed; for example, stored 5 at 12 and new 4 at 12
                    // give 60 and -48.
                    afth.AdjustStock(storedItem, afub, storedUnit, (storedQuantity * (storedFactor)), storedLineRate, categoryCombo2.Text, lineUnit,
                        (decimal.MinusOne * lineQuantity * factor), lineRate, lineType, true, ref batch);
                }
                else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
                    // Under FIFO the average cost is adjusted first. Then appv supplies a unit
                    // cost, which is scaled by factor and quantity and written to the cost column
                    // by a second update.
                    decimal storedPrice = DataHelper.ToDecimal(storedRow[StringResolver.sen(-1292338307)]);
                    afth.AdjustAverageCost(lineCode, code, lineItem, lineType, afub, (storedQuantity * (storedFactor)), storedUnit, storedPrice, categoryCombo2.EditValue.ToString(),
                        (lineQuantity * factor), lineUnit, ref batch);
                    cost = afth.appv(DataHelper.ToText(line[StringResolver.sen(-1292658218)]), categoryCombo2.EditValue.ToString(), ref batch);
                    cost = cost * factor * DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                    batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1291997143));
                    batch.AddValue(StringResolver.sen(-1291996731), cost);
                    batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineCode, string.Empty);
                    batch.EndStatement();
                }
            } else if (lineState.Equals(StringResolver.sen(-1292793909))) {
                newLineCode = code + DataHelper.ToText(line[StringResolver.sen(-1292813052)]);
                newParentCode = code + DataHelper.ToText(line[StringResolver.sen(-1292233167)]);
                string parentState = DataHelper.ToText(line[StringResolver.sen(-1292005421)]);
                // When editing, and the parent is not itself in the new state, the parent code is
                // taken unprefixed, as it stands in the row.
                if (editMode == DataHelper.EditMode.Edit && !parentState.Equals(StringResolver.sen(-1292793909))) {
                    newParentCode = DataHelper.ToText(line[StringResolver.sen(-1292233167)]);
                }
                newItemCode = DataHelper.ToText(line[StringResolver.sen(-1292658218)]);
                newUnit = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                newQuantity = DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                newLineType = DataHelper.ToText(line[StringResolver.sen(-1292819850)]);
                string newLineStatus = DataHelper.ToText(line[StringResolver.sen(-1292658103)]);
                newLineRate = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);
                newCost = 0m;
                if (newLineStatus.Equals(StringResolver.sen(-1292826732))) {
                    if (costSource.Equals(StringResolver.sen(-1292657589)) || costSource.Equals(StringResolver.sen(-1292657583))) {
                        newCost = DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]) * factor * DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                    } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
                        newCost = afth.appj(newLineCode, code, date, afty, newLineType, categoryCombo2.EditValue.ToString(),
                            DataHelper.ToText(line[StringResolver.sen(-1292658218)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]) * factor,
                            DataHelper.ToText(line[StringResolver.sen(-1292763996)]), newLineRate, ref batch);
                    }
                }
                else {
                    newCost = 0m;
                }
                // The insert carries the same columns as the full update above, but with the
                // prefixed codes and no key condition.
                batch.Begin(BatchWriter.BatchOperation.Insert, StringResolver.sen(-1291997143));
                batch.AddValue(StringResolver.sen(-1292813052), newLineCode);
                batch.AddValue(StringResolver.sen(-1292233167), newParentCode);
                batch.AddValue(StringResolver.sen(-1292813033), code);
                batch.AddValue(StringResolver.sen(-1292819850), afty);
                batch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(line[StringResolver.sen(-1292764032)]));
                batch.AddValue(StringResolver.sen(-1292658218), DataHelper.ToText(line[StringResolver.sen(-1292658218)]));
                batch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]));
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(line[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]));
                batch.AddValue(StringResolver.sen(-1292025940), factor);
                batch.AddValue(StringResolver.sen(-1292025924), unitName);
                batch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(line[StringResolver.sen(-1292790349)]));
                batch.AddValue(StringResolver.sen(-1292820357), System.DateTime.Now);
                batch.AddValue(StringResolver.sen(-1292033223), costSource);
                batch.AddValue(StringResolver.sen(-1291996731), newCost);
                batch.AddValue(StringResolver.sen(-1292534219), newLineRate);
                batch.EndStatement();
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
                    // Average costing posts the negated converted quantity (4 at factor 12 gives
                    // -48) under categoryCombo2.Text.
                    afth.PostStock(newItemCode, categoryCombo2.Text, newUnit, (decimal.MinusOne * newQuantity * factor), newLineRate, newLineType, true, ref batch);
                }
                else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
                    // Under FIFO the cost posting runs before appv is asked for the unit cost. A
                    // separate update keyed by the new prefixed code then writes the scaled cost.
                    afth.PostAverageCost(newLineCode, code, categoryCombo2.EditValue.ToString(), newLineType, newItemCode, (newQuantity * factor), newUnit, ref batch);
                    newCost = afth.appv(DataHelper.ToText(line[StringResolver.sen(-1292658218)]), categoryCombo2.EditValue.ToString(), ref batch);
                    newCost = newCost * factor * DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                    batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1291997143));
                    batch.AddValue(StringResolver.sen(-1291996731), newCost);
                    batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), newLineCode, string.Empty);
                    batch.EndStatement();
                }
            } else if (lineState.Equals(StringResolver.sen(-1292127580))) {
                // Rows in this state refresh only factor, unit name, cost and rate; item, quantity
                // and stock are not touched.
                string changedCode = DataHelper.ToText(line[StringResolver.sen(-1292813052)]);
                DataHelper.ToText(line[StringResolver.sen(-1292233167)]);
                string changedItem = DataHelper.ToText(line[StringResolver.sen(-1292658218)]);
                string changedUnit = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                decimal changedQuantity = DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                string changedType = DataHelper.ToText(line[StringResolver.sen(-1292819850)]);
                string changedStatus = DataHelper.ToText(line[StringResolver.sen(-1292658103)]);
                changedRate = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);
                changedCost = 0m;
                if (changedStatus.Equals(StringResolver.sen(-1292826732))) {
                    if (costSource.Equals(StringResolver.sen(-1292657589)) || costSource.Equals(StringResolver.sen(-1292657583))) {
                        changedCost = DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]) * factor * DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                    }
                    else {
                        // Unlike the other branches, appj is called here whenever the cost source
                        // is neither listed value, with no check of the costing method.
                        changedCost = afth.appj(changedCode, code, date, afty, changedType, categoryCombo2.EditValue.ToString(),
                            changedItem, (changedQuantity * factor), changedUnit, changedRate, ref batch);
                    }
                }
                else {
                    changedCost = 0m;
                }
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1291997143));
                batch.AddValue(StringResolver.sen(-1292025940), factor);
                batch.AddValue(StringResolver.sen(-1292025924), unitName);
                batch.AddValue(StringResolver.sen(-1291996731), changedCost);
                batch.AddValue(StringResolver.sen(-1292534219), changedRate);
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineCode, string.Empty);
                batch.EndStatement();
            }
            else {
                // Every other state is handled like an existing line: the stored row is looked up
                // and its quantity reversed against the new one. Its document code is rewritten,
                // so a renamed document keeps it.
                existingRow = DataHelper.FindRow(storedTable, StringResolver.sen(-1292813052), lineCode);
                // The stored row's item, unit, quantity, factor and rate feed the stock or cost
                // adjustment below, just as in the edit branch.
                string otherStoredItem = DataHelper.ToText(existingRow[StringResolver.sen(-1292658218)]);
                string otherItem = DataHelper.ToText(line[StringResolver.sen(-1292658218)]);
                otherStoredUnit = DataHelper.ToText(existingRow[StringResolver.sen(-1292763996)]);
                otherUnit = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                otherStoredQuantity = DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292803198)]);
                otherQuantity = DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                otherLineType = DataHelper.ToText(line[StringResolver.sen(-1292819850)]);
                string otherStatus = DataHelper.ToText(line[StringResolver.sen(-1292658103)]);
                otherStoredFactor = DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292025940)]);
                decimal otherStoredRate = DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292534219)]);
                otherLineRate = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);
                otherCost = 0m;
                if (otherStatus.Equals(StringResolver.sen(-1292826732))) {
                    if (costSource.Equals(StringResolver.sen(-1292657589)) || costSource.Equals(StringResolver.sen(-1292657583))) {
                        otherCost = DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]) * factor * DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                    } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
                        otherCost = afth.appj(DataHelper.ToText(line[StringResolver.sen(-1292813052)]), code, date, afty, otherLineType,
                            categoryCombo2.EditValue.ToString(), DataHelper.ToText(line[StringResolver.sen(-1292658218)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]) * factor,
                            DataHelper.ToText(line[StringResolver.sen(-1292763996)]), otherLineRate, ref batch);
                    }
                }
                else {
                    otherCost = 0m;
                }
                // Unlike the full update in the edit branch, only document code, factor, unit
                // name, cost and rate are written.
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1291997143));
                batch.AddValue(StringResolver.sen(-1292813033), code);
                batch.AddValue(StringResolver.sen(-1292025940), factor);
                batch.AddValue(StringResolver.sen(-1292025924), unitName);
                batch.AddValue(StringResolver.sen(-1291996731), otherCost);
                batch.AddValue(StringResolver.sen(-1292534219), otherLineRate);
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineCode, string.Empty);
                batch.EndStatement();
                // Stock or cost is then adjusted with the same arguments as in the edit branch:
                // the stored converted quantity against the negated new one.
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
                    afth.AdjustStock(otherStoredItem, afub, otherStoredUnit, (otherStoredQuantity * (otherStoredFactor)), otherStoredRate, categoryCombo2.Text, otherUnit,
                        (decimal.MinusOne * otherQuantity * factor), otherLineRate, otherLineType, true, ref batch);
                }
                else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
                    decimal otherStoredPrice = DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292338307)]);
                    afth.AdjustAverageCost(lineCode, code, otherItem, otherLineType, afub, (otherStoredQuantity * (otherStoredFactor)), otherStoredUnit, otherStoredPrice, categoryCombo2.EditValue.ToString(),
                        (otherQuantity * factor), otherUnit, ref batch);
                    otherCost = afth.appv(DataHelper.ToText(line[StringResolver.sen(-1292658218)]), categoryCombo2.EditValue.ToString(), ref batch);
                    otherCost = otherCost * factor * DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                    batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1291997143));
                    batch.AddValue(StringResolver.sen(-1291996731), otherCost);
                    batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineCode, string.Empty);
                    batch.EndStatement();
                }
            }
        }
    }
    /// <summary>
    /// Chooses a table and column from five known entryType values and selects amounts and account
    /// codes for the current document code. It then adds one journal line for each row with a
    /// positive amount. For the first two entry types that amount comes from afth.sew instead of
    /// the row. Each added line takes the next value of entryCounter.
    /// </summary>
    private void PostAccountEntries(ref BatchWriter batch, string reference, string entryType, string description, DateTime date) {
        string tableName, columnName;
        string code = string.Empty;
        decimal amount;
        string accountCode;
        string sql = string.Empty;
        amount = 0m;
        accountCode = string.Empty;
        tableName = string.Empty;
        columnName = string.Empty;
        if (entryType.Equals(StringResolver.sen(-1292804116))) {
            tableName = StringResolver.sen(-1292507306);
            columnName = StringResolver.sen(-1292507295);
        } else if (entryType.Equals(StringResolver.sen(-1292813270))) {
            tableName = StringResolver.sen(-1292507277);
            columnName = StringResolver.sen(-1292507295);
        } else if (entryType.Equals(StringResolver.sen(-1292507371))) {
            tableName = StringResolver.sen(-1292507368);
            columnName = StringResolver.sen(-1292507334);
        } else if (entryType.Equals(StringResolver.sen(-1292507960))) {
            tableName = StringResolver.sen(-1292507937);
            columnName = StringResolver.sen(-1292507913);
        } else if (entryType.Equals(StringResolver.sen(-1292507907))) {
            tableName = StringResolver.sen(-1292508018);
            columnName = StringResolver.sen(-1292507986);
        }
        code = codeEdit.Text.Trim();
        // The SQL is built from fixed text plus the chosen table and column names; only the
        // document code is passed as a named value.
        sql = StringResolver.sen(-1291996720) + tableName + StringResolver.sen(-1292207232) + columnName + StringResolver.sen(-1292207301) + tableName;
        decimal computedAmount;
        System.Data.DataTable table = null;
        batch.mdu(BatchWriter.BatchOperation.Select);
        batch.SetSql(sql);
        batch.AddValue(StringResolver.sen(-1292813033), code);
        // A result above zero from Query stops the method before any journal line is added.
        if (batch.Query(ref table) > 0) {
            return;
        }
        computedAmount = 0m;
        foreach (System.Data.DataRow row in table.Rows) {
            amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292507873)]);
            // Rounded to `AppSettings.DecimalPlaces` decimals, with halves going away from zero. Worked
            // number: 2.345 at 2 decimals gives 2.35, and -2.345 gives -2.35.
            amount = System.Math.Round(amount, AppSettings.DecimalPlaces, System.MidpointRounding.AwayFromZero);
            accountCode = DataHelper.ToText(row[StringResolver.sen(-1292507858)]);
            // For the first two entry types the rounded row amount is not used. afth.sew computes
            // the amount from the code, category text, afxe value and account, and a result of
            // zero or less adds nothing.
            if (entryType.Equals(StringResolver.sen(-1292804116)) || entryType.Equals(StringResolver.sen(-1292813270))) {
                computedAmount = afth.sew(code, categoryCombo.Text, System.Convert.ToDecimal(afxe.EditValue), accountCode, entryType, ref batch);
                if (computedAmount > 0m) {
                    // entryCounter is a field, so numbering continues from its value before the
                    // call. It is only incremented when a line is added, so skipped rows leave no
                    // gap.
                    entryCounter++;
                    afte.AddJournalLine(accountCode, computedAmount, description, entryCounter, code, StringResolver.sen(-1292826708), date, StringResolver.sen(-1292814171), reference,
                        System.Convert.ToString(accountEdit.EditValue),
                        System.Convert.ToString(categoryCombo.EditValue), System.Convert.ToDecimal(afxe.EditValue), DefaultOptions.aeyk,
                        string.Empty, ref batch);
                }
            } else if (amount > 0m) {
                // Other entry types post the rounded row amount only when it is above zero; for
                // example, 0.004 at 2 decimals rounds to 0.00 and is skipped.
                entryCounter++;
                afte.AddJournalLine(accountCode, amount, description, entryCounter, code, StringResolver.sen(-1292826708), date, StringResolver.sen(-1292814171), reference,
                    System.Convert.ToString(accountEdit.EditValue),
                    System.Convert.ToString(categoryCombo.EditValue), System.Convert.ToDecimal(afxe.EditValue), DefaultOptions.aeyk,
                    string.Empty, ref batch);
            }
        }
    }
}
