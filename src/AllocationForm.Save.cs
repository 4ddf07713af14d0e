/*
 * Saves the allocation document shown on the form. It first checks the header fields, the totals
 * and the line grid, then queues the database changes on one BatchWriter and commits it once. A
 * new document inserts the header and every grid row. An existing one updates the header by its
 * last saved number, removes stored lines that are missing from the grid, and handles the other
 * rows by their state column. Stock, cost-layer, payment, journal and allocation calls share the
 * same batch. After each successful commit, departmentCode, savedDate and currentNumber are
 * refreshed, and the next save compares against them.
 */
using System;
using System.Data;
using System.Windows.Forms;

public sealed partial class AllocationForm : DevExpress.XtraEditors.XtraForm
{
    #region method
    /// <summary>
    /// Returns -1 when a permission, lock, period or field check stops the save, or when the form
    /// is in neither New nor Edit mode. Returns 0 after the batch commits and 1 when Commit reports
    /// an error. When asilent is true the outcome is shown in a dialog, but many field checks show
    /// their dialog whatever asilent is. dbError starts empty and receives failure text on some
    /// paths, the batch error after a failed commit and the success text after a commit.
    /// </summary>
    private int SaveRecord(bool asilent, out string dbError)
    {
        // Only one of these batches is created per call: insertBatch in New mode, updateBatch in
        // Edit mode.
        BatchWriter updateBatch;
        BatchWriter insertBatch;
        string errmessage;
        string docNo;
        // ret stays -1 on every early return; only the two commit outcomes of each branch change
        // it.
        int ret = -1;
        dbError = string.Empty;
        // The edit permission check runs only in Edit mode, when the form is not closing and
        // isAuthorized is false. Its out argument fills StatusMessage, which the header insert or
        // update writes when non-empty and the audit entry carries.
        if (connection == DataHelper.EditMode.Edit && !isClosing && !isAuthorized && !accessChecker.aop(StringResolver.sen(-1292193941), AccessChecker.AccessLevel.Edit, true, out StatusMessage))
        {
            return ret;
        }
        // A second check, built for the current user and moduleName, runs in every mode against
        // summaryJournal and accountCode. A false result ends the save with -1, with no dialog or
        // dbError text from this method.
        AccessChecker2 lockChecker = new AccessChecker2(AppContext.CurrentUser, moduleName);
        if (!lockChecker.uwq(summaryJournal, StringResolver.sen(-1292817311), StringResolver.sen(-1292806155), accountCode))
        {
            return ret;
        }

        errmessage = string.Empty;
        DateTime saveDate;
        int progress;
        DataTable items;
        DataTable oldLines;
        string batchError = string.Empty;
        int errID = -1;
        // docNo is the trimmed code field and is the number the batch writes. currentNumber keeps
        // the number the document was last saved under, so the two differ when the code field has
        // been changed.
        docNo = codeEdit.Text.Trim();
        // The period check gets asilent and dbError directly, so any message and its text come
        // from Messages.CheckPeriod, and a failure returns -1 before any field check.
        if (!Messages.CheckPeriod(dateEdit.DateTime, asilent, out dbError))
        {
            return ret;
        }
        if (docNo.Equals(string.Empty))
        {
            errmessage = StringResolver.sen(-1292802673);
            MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            codeEdit.Focus();
            // Writing the trimmed value back clears a code field that held only spaces.
            codeEdit.EditValue = docNo;
            return ret;
        }
        if (dateEdit.EditValue == null)
        {
            errmessage = StringResolver.sen(-1292802648);
            MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            dateEdit.Focus();
            return ret;
        }
        // Convert.ToString turns a null value into an empty string, so an unset customer and one
        // made only of spaces both fail here.
        if (Convert.ToString(customerLookup.EditValue).Trim().Equals(string.Empty))
        {
            errmessage = StringResolver.sen(-1292202667);
            MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            customerLookup.Focus();
            return ret;
        }
        if (statusCombo.EditValue == null)
        {
            errmessage = StringResolver.sen(-1292803440);
            MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            statusCombo.Focus();
            return ret;
        }
        items = (DataTable)itemsGrid.DataSource;
        // The grid's DataSource must be a DataTable with at least one row; a null table and an
        // empty one show the same message.
        if (items == null)
        {
            errmessage = StringResolver.sen(-1292782358);
            MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return ret;
        }
        if (items.Rows.Count == 0)
        {
            errmessage = StringResolver.sen(-1292782358);
            MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return ret;
        }
        // Payable must equal paid plus advance plus change, with both sides rounded to
        // AppSettings.DecimalPlaces places. For example, with 2 places, a payable of 100.00 against 60.00 +
        // 30.00 + 10.00 passes, while 100.004 against 100.00 also passes because both sides round
        // to 100.00.
        if (Math.Round(Convert.ToDecimal(payableEdit.EditValue), AppSettings.DecimalPlaces) != Math.Round(Convert.ToDecimal(paidEdit.EditValue) + Convert.ToDecimal(advanceEdit.EditValue) + Convert.ToDecimal(changeEdit.EditValue), AppSettings.DecimalPlaces))
        {
            errmessage = StringResolver.sen(-1292194364);
            MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            paymentEdit.Focus();
            return ret;
        }
        // The change amount must match SumAmounts after both are rounded to
        // AppSettings.DecimalPlaces. Math.Round on decimal rounds midpoints to the even digit, so
        // with 2 places a change of 5.005 becomes 5.00 and matches a sum of 5.00, while 5.015
        // becomes 5.02. Unlike the payable check above, this one sets dbError and skips the dialog
        // and focus while the form is closing.
        if (Math.Round(Convert.ToDecimal(changeEdit.EditValue), AppSettings.DecimalPlaces) != Math.Round(SumAmounts(), AppSettings.DecimalPlaces))
        {
            errmessage = StringResolver.sen(-1292194376);
            dbError = errmessage;
            if (!isClosing)
            {
                MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                paymentEdit.Focus();
            }
            return ret;
        }
        // The warehouse check is skipped while closing. A new document always checks the selected
        // rateTypeCombo value with lookupBinder.IsWarehouseOpen. An edited one checks only when
        // departmentCode is non-empty and differs from the selected value, so re-saving with the
        // same selection needs no open check. departmentCode is set from rateTypeCombo.Text after
        // each successful save.
        if (!isClosing)
        {
            if (connection == DataHelper.EditMode.Edit)
            {
                if (departmentCode != string.Empty && rateTypeCombo.EditValue.ToString() != departmentCode)
                {
                    bool valid = lookupBinder.IsWarehouseOpen(rateTypeCombo.EditValue.ToString());
                    errmessage = string.Empty;
                    if (!valid)
                    {
                        // The message is the selected value placed between two resolved texts; the
                        // New branch builds it the same way.
                        errmessage = StringResolver.sen(-1292202740) + rateTypeCombo.EditValue.ToString() + StringResolver.sen(-1292203314);
                        MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return ret;
                    }
                }
            }
            else
            {
                bool valid = lookupBinder.IsWarehouseOpen(rateTypeCombo.EditValue.ToString());
                errmessage = string.Empty;
                if (!valid)
                {
                    errmessage = StringResolver.sen(-1292202740) + rateTypeCombo.EditValue.ToString() + StringResolver.sen(-1292203314);
                    MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return ret;
                }
            }
        }

        // These amounts are read once here and passed to the recordLoader.aeyl call near the end
        // of each branch. taxAmount may be set to 0 before that call, while the header still
        // stores taxAmountEdit's own value.
        decimal paidAmount = Convert.ToDecimal(paidEdit.EditValue);
        decimal advanceAmount = Convert.ToDecimal(advanceEdit.EditValue);
        decimal discountAmount = Convert.ToDecimal(discountEdit.EditValue);
        decimal taxAmount = Convert.ToDecimal(taxAmountEdit.EditValue);
        decimal changeAmount = Convert.ToDecimal(changeEdit.EditValue);
        decimal shippingAmount = Convert.ToDecimal(shippingEdit.EditValue);
        // A negative payable is refused only after the balance checks above have passed; a payable
        // of zero is accepted.
        if (Convert.ToDecimal(payableEdit.EditValue) < decimal.Zero)
        {
            errmessage = StringResolver.sen(-1292203289);
            MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return ret;
        }
        // Only a result of 1 from ValidateAllocations stops the save, and it fills dbError only
        // while closing; any other value lets the save go on. errID is reused below for the
        // duplicate counts and the commit result.
        errID = ValidateAllocations(false);
        if (errID == 1)
        {
            if (isClosing)
            {
                errmessage = StringResolver.sen(-1292203864);
                dbError = errmessage;
            }
            return ret;
        }
        if (!isClosing)
        {
            // ValidateItems works on lineTable, not on the grid's items table. A non-empty result
            // is placed between two resolved texts in the message and stops the save. The check is
            // skipped while closing.
            string pending = ledgerPoster.ValidateItems(lineTable, StringResolver.sen(-1292522165));
            if (!string.IsNullOrEmpty(pending))
            {
                errmessage = StringResolver.sen(-1292194501) + pending + StringResolver.sen(-1292195128);
                MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return ret;
            }
        }
        // saveDate starts as local time but is replaced in both the New and Edit branches before
        // anything is queued. progress counts processed rows for the progress calls.
        saveDate = DateTime.Now;
        progress = 0;
        if (!isClosing)
        {
            // Progress reaches 10 once all checks above have passed; no progress is set while
            // closing.
            DataHelper.SetProgress(10);
        }

        // New is the mode ResetEntry gives a blank document (Add was never set, so a new one never saved).
        if (connection == DataHelper.EditMode.New)
        {
            // When the upper-cased code field equals this resolved text, LoadReferenceNumber runs
            // first and docNo is read again from the field. The duplicate checks below therefore
            // test the loaded number, not the text that was typed.
            if (codeEdit.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
            {
                LoadReferenceNumber();
                docNo = codeEdit.Text.Trim();
            }
            // A count of 1 is treated as the number being taken. A new number must be free in both
            // summaryJournal and historyJournal, and a hit in either shows the same message
            // formatted with docNo.
            errID = dataAccess.Count(summaryJournal, StringResolver.sen(-1292813033), docNo);
            if (errID == 1)
            {
                errmessage = string.Format(StringResolver.sen(-1292803575), docNo);
                MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                codeEdit.Focus();
                return ret;
            }
            errID = dataAccess.Count(historyJournal, StringResolver.sen(-1292813033), docNo);
            if (errID == 1)
            {
                errmessage = string.Format(StringResolver.sen(-1292803575), docNo);
                MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                codeEdit.Focus();
                return ret;
            }
            // With an editable date, saveDate keeps the chosen day and takes its hour, minute and
            // second from the local clock, so saving at 14:07:09 stores the chosen day at
            // 14:07:09. With a read-only date the whole value comes from calculator.GetServerTime.
            // The Edit branch instead keeps the time held in the date control.
            if (!dateEdit.Properties.ReadOnly)
            {
                saveDate = new DateTime(dateEdit.DateTime.Year, dateEdit.DateTime.Month, dateEdit.DateTime.Day,
                                        DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            }
            else
            {
                saveDate = calculator.GetServerTime();
            }
            // This check on the line items runs only when DataHelper.HasChangedLines(items) is true. A
            // non-empty result stops the save, and a dialog is shown only when asilent is true.
            if (DataHelper.HasChangedLines(items))
            {
                errmessage = lookupBinder.ebe(itemsTable, saveDate);
                if (errmessage != string.Empty)
                {
                    dbError = errmessage;
                    if (asilent)
                    {
                        MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return ret;
                }
            }

            // Every statement for a new document is queued on insertBatch. The header goes first,
            // then each line with its stock or cost-layer calls, then the renumbering, journal,
            // allocation, payment and summary calls, and the single Commit below runs them.
            insertBatch = new BatchWriter();
            insertBatch.Reset();
            insertBatch.Begin(BatchWriter.BatchOperation.Insert, summaryJournal);
            insertBatch.AddValue(StringResolver.sen(-1292813033), docNo);
            insertBatch.AddValue(StringResolver.sen(-1292803106), codeEdit2.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292199449), rateTypeCombo.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292807496), saveDate);
            insertBatch.AddValue(StringResolver.sen(-1292819850), accountCode);
            insertBatch.AddValue(StringResolver.sen(-1292803160), customerLookup.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292812728), statusCombo.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292803073), amountEdit2.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292195164), false);
            insertBatch.AddValue(StringResolver.sen(-1292807592), notesEdit.EditValue.ToString());
            insertBatch.AddValue(StringResolver.sen(-1292203910), itemsTotal);
            insertBatch.AddValue(StringResolver.sen(-1292204022), commissionTotal);
            insertBatch.AddValue(StringResolver.sen(-1292782082), subtotalEdit.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292209551), netEdit.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292426856), discountEdit.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292875567), taxAmountEdit.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292203979), shippingEdit.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292203579), payableEdit.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292803177), remarkEdit.EditValue);
            // Besides saveDate, the header gets DateTime.Now as a second time value, taken when
            // this statement is built.
            insertBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
            insertBatch.AddValue(StringResolver.sen(-1292203566), addressText);
            insertBatch.AddValue(StringResolver.sen(-1292203551), phoneText);
            insertBatch.AddValue(StringResolver.sen(-1292203535), emailText);
            insertBatch.AddValue(StringResolver.sen(-1292203635), taxText);
            insertBatch.AddValue(StringResolver.sen(-1292203619), noteText);
            insertBatch.AddValue(StringResolver.sen(-1292512559), contactText);
            insertBatch.AddValue(StringResolver.sen(-1292203605), reasonText);
            insertBatch.AddValue(StringResolver.sen(-1292209373), paidEdit.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292203705), advanceEdit.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292511963), changeEdit.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292209400), paymentMode);
            // codeEdit2 and AppSettings.UserName are written only by this insert. The header
            // update in the Edit branch leaves both out, so they keep the values of the first
            // save.
            insertBatch.AddValue(StringResolver.sen(-1292803173), AppSettings.UserName);
            insertBatch.AddValue(StringResolver.sen(-1292478179), amountEdit.EditValue);
            insertBatch.AddValue(StringResolver.sen(-1292745119), modeCombo.EditValue);
            // A blank name is not written at all, rather than written as an empty string; the
            // update applies the same rule.
            if (!nameEdit.Text.Trim().Equals(string.Empty))
            {
                insertBatch.AddValue(StringResolver.sen(-1292195147), nameEdit.Text);
            }
            insertBatch.AddValue(StringResolver.sen(-1292127474), userCode);
            // An empty or null discountText is written as an explicit null; each line statement
            // applies the same rule to its own value.
            if (!string.IsNullOrEmpty(discountText))
            {
                insertBatch.AddValue(StringResolver.sen(-1292657885), discountText);
            }
            else
            {
                insertBatch.AddValue(StringResolver.sen(-1292657885), null);
            }
            // StatusMessage is written only when non-empty. In Edit mode it was filled by the
            // permission check at the top of the method.
            if (!string.IsNullOrEmpty(StatusMessage))
            {
                insertBatch.AddValue(StringResolver.sen(-1292803254), StatusMessage);
            }
            insertBatch.EndStatement();
            if (!isClosing)
            {
                // Progress stands at 20 once the header is queued, and the row loop moves it on
                // from there.
                DataHelper.SetProgress(20);
            }

            // Every grid row becomes a new line on postingJournal whatever its state column holds;
            // row states are read only in the Edit branch.
            foreach (DataRow row in items.Rows)
            {
                string productId = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                string unit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                decimal qty = DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
                string account = DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
                string lineType = DataHelper.ToText(row[StringResolver.sen(-1292658103)]);
                decimal cost = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);
                // The stored line number is docNo followed by the row's own line value. With docNo
                // A100 and a row value of 3, the line is stored as A1003.
                string lineNo = docNo + DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                string refDoc = DataHelper.ToText(row[StringResolver.sen(-1292127566)]);
                // The locals above feed the stock and cost-layer calls. The line statement reads
                // its values from the row again through the same DataHelper conversions.
                insertBatch.Begin(BatchWriter.BatchOperation.Insert, postingJournal);
                insertBatch.AddValue(StringResolver.sen(-1292813052), lineNo);
                insertBatch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
                insertBatch.AddValue(StringResolver.sen(-1292813033), docNo);
                insertBatch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(row[StringResolver.sen(-1292764032)]));
                insertBatch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
                insertBatch.AddValue(StringResolver.sen(-1292202819), DataHelper.ToDecimal(row[StringResolver.sen(-1292202819)]));
                insertBatch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                insertBatch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
                insertBatch.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]));
                insertBatch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
                insertBatch.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(row[StringResolver.sen(-1292875567)]));
                insertBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                insertBatch.AddValue(StringResolver.sen(-1292202913), DataHelper.ToText(row[StringResolver.sen(-1292202913)]));
                insertBatch.AddValue(StringResolver.sen(-1292149384), DataHelper.ToText(row[StringResolver.sen(-1292149384)]));
                insertBatch.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(row[StringResolver.sen(-1292219442)]));
                insertBatch.AddValue(StringResolver.sen(-1292127566), DataHelper.ToText(row[StringResolver.sen(-1292127566)]));
                insertBatch.AddValue(StringResolver.sen(-1292534219), cost);
                insertBatch.AddValue(StringResolver.sen(-1292127633), DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]));
                // This one value goes through DataHelper.ToDbValue instead of ToText or ToDecimal,
                // in the insert and in both update paths.
                insertBatch.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(row[StringResolver.sen(-1292744732)]));
                insertBatch.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(row[StringResolver.sen(-1292660283)]));
                if (!string.IsNullOrEmpty(DataHelper.ToText(row[StringResolver.sen(-1292745024)])))
                {
                    insertBatch.AddValue(StringResolver.sen(-1292657885), DataHelper.ToText(row[StringResolver.sen(-1292745024)]));
                }
                else
                {
                    insertBatch.AddValue(StringResolver.sen(-1292657885), null);
                }
                insertBatch.EndStatement();
                // For a new line AdjustLineAmounts gets zero as its third argument. Only the first
                // row state of the Edit branch passes a value read from another row column.
                AdjustLineAmounts(DataHelper.ToText(row[StringResolver.sen(-1292127566)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]), decimal.Zero);
                decimal lineNet = DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]) - calculator.sew(DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292875567)]), DataHelper.ToText(row[StringResolver.sen(-1292745024)]));
                decimal lineRate = DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]);
                lineNet = Math.Round(Messages.CalculateNet(decimal.One, lineNet, lineRate, decimal.Zero, decimal.Zero, decimal.Zero), AppSettings.DecimalPlaces);
                // Stock is posted per line by costing method. With Average, PostStock gets the
                // quantity negated, so a line of 5 units posts -5, and a cost layer is queued only
                // when the line type matches the resolved text. With Fifo, TakeFromLayers is
                // called under this line's number. Any other costing method queues no stock call
                // for the line.
                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                {
                    calculator.PostStock(productId, rateTypeCombo.Text, unit, decimal.MinusOne * qty, cost, account, false, ref insertBatch);
                    if (lineType.Equals(StringResolver.sen(-1292826732)))
                    {
                        calculator.PostCostLayer(lineNo, docNo, saveDate, accountCode, DataHelper.ToText(row[StringResolver.sen(-1292819850)]), rateTypeCombo.EditValue.ToString(),
                                       DataHelper.ToText(row[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]),
                                       DataHelper.ToText(row[StringResolver.sen(-1292763996)]), cost, ref insertBatch);
                    }
                }
                else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
                {
                    calculator.TakeFromLayers(lineNo, docNo, refDoc, rateTypeCombo.Text, productId, qty, unit, ref insertBatch);
                }
                // UpdateProgress gets the row count, the rows done so far and the bounds 20 and
                // 80; it is skipped while closing.
                progress++;
                if (!isClosing)
                {
                    DataHelper.UpdateProgress(items.Rows.Count, progress, 20, 80);
                }
            }
            // currentNumber holds the number from the last successful save. When it differs from
            // docNo, records filed under the old number are moved to the new one in the same
            // batch.
            if (!currentNumber.Equals(docNo))
            {
                itemUpdater.BuildDeleteQuery(currentNumber, docNo, ref insertBatch);
            }
            // PostJournal and PostAllocations add their statements to the same batch, so they run
            // in the one Commit together with the header and lines.
            PostJournal(ref insertBatch);
            PostAllocations(ref insertBatch, docNo);
            // The advance posting is queued only when the note changed and the advance is
            // non-zero. The flag is cleared only once the batch commits.
            if (noteChanged)
            {
                if (Convert.ToDecimal(advanceEdit.EditValue) != decimal.Zero)
                {
                    // The advance is posted under docNo with noteText, the customer and the
                    // codeEdit2 value. Unlike the Edit branch, a new document has no earlier
                    // payment to delete first.
                    calculator.PostPayment(docNo, noteText, saveDate, accountCode, Convert.ToDecimal(advanceEdit.EditValue), customerLookup.EditValue.ToString(), codeEdit2.EditValue.ToString(), StringResolver.sen(-1292195262), ref insertBatch);
                }
            }
            // When both resolved-text comparisons match, only the tax amount passed to aeyl
            // becomes 0; the header keeps the value from taxAmountEdit.
            if (modeCombo.Text.Equals(StringResolver.sen(-1292612818)) && AppSettings.PaymentRule.Equals(StringResolver.sen(-1292824272)))
            {
                taxAmount = 0;
            }
            string remark = notesEdit.Text;
            // PostPaymentLine runs twice. The first call's two resolved texts depend on
            // AppSettings.CostBasisMode and the second call's are fixed. Both use notesEdit.Text
            // as the remark and saveDate as the date.
            if (AppSettings.CostBasisMode == AppSettings.CostBasis.Detailed)
            {
                PostPaymentLine(ref insertBatch, remark, StringResolver.sen(-1292203655), StringResolver.sen(-1292826764), saveDate);
            }
            else
            {
                PostPaymentLine(ref insertBatch, remark, StringResolver.sen(-1292813270), StringResolver.sen(-1292826844), saveDate);
            }
            PostPaymentLine(ref insertBatch, remark, StringResolver.sen(-1292507907), StringResolver.sen(-1292826844), saveDate);
            // The call takes ten groups of text, amount, resolved text and 0. Seven groups pair
            // the header text fields with the amounts read earlier, and three are empty.
            // journalSequence is passed by ref and reset to 0 right after, before Commit, so the
            // next save starts it at zero again.
            recordLoader.aeyl(string.Empty, decimal.Zero, string.Empty, ref journalSequence,
                              phoneText, taxAmount, StringResolver.sen(-1292826844), 0,
                              emailText, shippingAmount, StringResolver.sen(-1292826764), 0,
                              paymentMode, reasonText, StringResolver.sen(-1292826844), 0,
                              addressText, discountAmount, StringResolver.sen(-1292826764), 0,
                              taxText, paidAmount, StringResolver.sen(-1292826764), 0,
                              contactText, changeAmount, StringResolver.sen(-1292826764), 0,
                              noteText, advanceAmount, StringResolver.sen(-1292826764), 0,
                              string.Empty, decimal.Zero, string.Empty, 0,
                              string.Empty, decimal.Zero, string.Empty, 0,
                              string.Empty, decimal.Zero, string.Empty, 0,
                              docNo, StringResolver.sen(-1292826708), saveDate, StringResolver.sen(-1292814171), remark,
                              Convert.ToString(codeEdit2.EditValue), Convert.ToString(statusCombo.EditValue), Convert.ToDecimal(amountEdit2.EditValue),
                              DefaultOptions.aeye, accountCode, ref insertBatch);
            journalSequence = 0;
            // Commit returns 0 on success and fills batchError otherwise. The batch reference is
            // dropped either way, so a later call builds a fresh one.
            errID = insertBatch.Commit(out batchError);
            insertBatch = null;
            if (errID == 0)
            {
                noteChanged = false;
                if (!isClosing)
                {
                    // The audit entry is written only when not closing and uses the insert source.
                    // The Edit branch writes the update source with a different resolved text.
                    AuditLog.Write(AuditLog.AuditAction.Save, accountCode, StringResolver.sen(-1292195255), string.Empty, docNo, AuditLog.AuditSource.Insert,
                                 AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName,
                                 Application.ProductVersion, StatusMessage);
                }
                // These three fields become the baseline for the next save. The warehouse check
                // compares departmentCode, the rename checks compare currentNumber, and the
                // re-post test in the Edit branch compares savedDate and currentNumber.
                departmentCode = rateTypeCombo.Text;
                savedDate = dateEdit.DateTime;
                currentNumber = docNo;
                if (!isClosing)
                {
                    LoadDocument(docNo);
                }
                // dbError receives the success text too, so a caller reading it gets a message
                // after success as well as after failure. The period notice is appended only to
                // the dialog text, and only when the form is not closing.
                errmessage = string.Format(StringResolver.sen(-1292803327), docNo);
                dbError = errmessage;
                if (asilent)
                {
                    if (!isClosing)
                    {
                        string notice = lookupBinder.GetPeriodNotice(saveDate);
                        if (notice != string.Empty)
                        {
                            errmessage += notice;
                        }
                    }
                    MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // The form moves to View mode after a successful insert. In this branch
                // RefreshOpenForms runs even while closing, while the Edit branch calls it only
                // when the form stays open.
                connection = DataHelper.EditMode.View;
                SetControlState();
                RefreshOpenForms();
                if (!isClosing)
                {
                    DataHelper.SetStatus(Messages.uzk);
                }
                ret = 0;
            }
            else
            {
                // A commit result of -2 switches the form to Edit mode, so the next save takes the
                // update path. Any non-zero result returns 1 with dbError set to batchError; the
                // Edit branch has no -2 case.
                if (errID == -2)
                {
                    connection = DataHelper.EditMode.Edit;
                }
                ret = 1;
                dbError = batchError;
                errmessage = string.Format(StringResolver.sen(-1292203743), docNo);
                if (asilent)
                {
                    DialogLauncher.ShowMessageDialog(errmessage, batchError);
                }
            }
        }
        else if (connection == DataHelper.EditMode.Edit)
        {
            // In Edit mode the code field may not hold the resolved text that makes the New branch
            // load a reference number. The refusal sets dbError and shows its dialog only when the
            // form is not closing.
            if (codeEdit.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
            {
                errmessage = string.Format(StringResolver.sen(-1292803850), docNo);
                dbError = errmessage;
                if (!isClosing)
                {
                    MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    codeEdit.Focus();
                }
                return ret;
            }
            // The stored header is looked up by currentNumber. A count of 0 means it no longer
            // exists, so the form drops to None mode, SetControlState runs and the save returns
            // -1.
            errID = dataAccess.Count(summaryJournal, StringResolver.sen(-1292813033), currentNumber);
            if (errID == 0)
            {
                errmessage = string.Format(StringResolver.sen(-1292803927), currentNumber);
                MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                connection = DataHelper.EditMode.None;
                SetControlState();
                return ret;
            }
            // Renaming is checked like an insert, against both journals. A rename is also refused
            // when DataHelper.HasChangedLines(items) holds, and the code field is set back to the old number.
            if (!docNo.Equals(currentNumber))
            {
                errID = dataAccess.Count(summaryJournal, StringResolver.sen(-1292813033), docNo);
                if (errID == 1)
                {
                    errmessage = string.Format(StringResolver.sen(-1292803575), docNo);
                    MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    codeEdit.Focus();
                    return ret;
                }
                errID = dataAccess.Count(historyJournal, StringResolver.sen(-1292813033), docNo);
                if (errID == 1)
                {
                    errmessage = string.Format(StringResolver.sen(-1292803575), docNo);
                    MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    codeEdit.Focus();
                    return ret;
                }
                if (DataHelper.HasChangedLines(items))
                {
                    errmessage = string.Format(StringResolver.sen(-1292192043), docNo);
                    MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    codeEdit.Focus();
                    codeEdit.Text = currentNumber;
                    return ret;
                }
            }
            // Unlike the New branch, saveDate keeps the full day and time of the date control down
            // to the second, and drops any fraction of a second.
            saveDate = new DateTime(dateEdit.DateTime.Year, dateEdit.DateTime.Month, dateEdit.DateTime.Day,
                                    dateEdit.DateTime.Hour, dateEdit.DateTime.Minute, dateEdit.DateTime.Second);
            // The same line check as in the New branch runs here, now with the Edit-mode saveDate.
            if (DataHelper.HasChangedLines(items))
            {
                errmessage = lookupBinder.ebe(itemsTable, saveDate);
                if (errmessage != string.Empty)
                {
                    dbError = errmessage;
                    if (asilent)
                    {
                        MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return ret;
                }
            }

            // The header update targets the row with the old number (currentNumber), so the same
            // statement also renames the document when docNo differs.
            updateBatch = new BatchWriter();
            updateBatch.Reset();
            updateBatch.Begin(BatchWriter.BatchOperation.Update, summaryJournal);
            updateBatch.AddValue(StringResolver.sen(-1292813033), docNo);
            updateBatch.AddValue(StringResolver.sen(-1292807496), saveDate);
            updateBatch.AddValue(StringResolver.sen(-1292819850), accountCode);
            updateBatch.AddValue(StringResolver.sen(-1292199449), rateTypeCombo.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292803160), customerLookup.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292812728), statusCombo.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292803073), amountEdit2.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292195164), false);
            updateBatch.AddValue(StringResolver.sen(-1292807592), notesEdit.EditValue.ToString());
            updateBatch.AddValue(StringResolver.sen(-1292203910), itemsTotal);
            updateBatch.AddValue(StringResolver.sen(-1292204022), commissionTotal);
            updateBatch.AddValue(StringResolver.sen(-1292782082), subtotalEdit.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292209551), netEdit.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292426856), discountEdit.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292875567), taxAmountEdit.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292203979), shippingEdit.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292203579), payableEdit.EditValue);
            // remarkEdit's value, under a different resolved text than in the insert, and the
            // DateTime.Now timestamp are updated only when not closing. A save made while closing
            // therefore keeps the stored remark and time.
            if (!isClosing)
            {
                updateBatch.AddValue(StringResolver.sen(-1292804050), remarkEdit.EditValue);
                updateBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
            }
            updateBatch.AddValue(StringResolver.sen(-1292203566), addressText);
            updateBatch.AddValue(StringResolver.sen(-1292203551), phoneText);
            updateBatch.AddValue(StringResolver.sen(-1292203535), emailText);
            updateBatch.AddValue(StringResolver.sen(-1292203635), taxText);
            updateBatch.AddValue(StringResolver.sen(-1292203619), noteText);
            updateBatch.AddValue(StringResolver.sen(-1292512559), contactText);
            updateBatch.AddValue(StringResolver.sen(-1292203605), reasonText);
            updateBatch.AddValue(StringResolver.sen(-1292209373), paidEdit.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292203705), advanceEdit.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292511963), changeEdit.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292478179), amountEdit.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292745119), modeCombo.EditValue);
            updateBatch.AddValue(StringResolver.sen(-1292209400), paymentMode);
            if (!nameEdit.Text.Trim().Equals(string.Empty))
            {
                updateBatch.AddValue(StringResolver.sen(-1292195147), nameEdit.Text);
            }
            updateBatch.AddValue(StringResolver.sen(-1292127474), userCode);
            if (!string.IsNullOrEmpty(discountText))
            {
                updateBatch.AddValue(StringResolver.sen(-1292657885), discountText);
            }
            else
            {
                updateBatch.AddValue(StringResolver.sen(-1292657885), null);
            }
            if (!string.IsNullOrEmpty(StatusMessage))
            {
                updateBatch.AddValue(StringResolver.sen(-1292803254), StatusMessage);
            }
            updateBatch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), currentNumber, string.Empty);
            updateBatch.EndStatement();
            if (!isClosing)
            {
                DataHelper.SetProgress(20);
            }

            // The stored lines are read inside the batch before any line is changed, by
            // currentNumber, the number they are still stored under. A positive result shows the
            // save's failure and aborts with -1, and the queued header update is never committed.
            string selectSql = StringResolver.sen(-1292182350);
            // If the query leaves oldLines null, both line passes below are skipped and no line
            // statement is queued. The header, journal, allocation and payment calls still run.
            oldLines = null;
            updateBatch.mdu(BatchWriter.BatchOperation.Select);
            updateBatch.SetSql(selectSql);
            updateBatch.AddValue(StringResolver.sen(-1292813033), currentNumber);
            if (updateBatch.Query(ref oldLines) > 0)
            {
                errmessage = string.Format(StringResolver.sen(-1292203743), docNo);
                dbError = errmessage;
                if (asilent)
                {
                    DialogLauncher.ShowMessageDialog(errmessage, string.Empty);
                }
                return ret;
            }
            progress = 0;
            // In the first pass, each stored line whose line number no longer appears in the grid
            // is reversed and then deleted. PostSalesJournal is queued for it, and stock is handed
            // back using departmentCode, the warehouse of the last save, rather than the one now
            // selected. Only then is its row deleted from postingJournal.
            if (oldLines != null)
            {
                foreach (DataRow oldRow in oldLines.Rows)
                {
                    string lineNo = DataHelper.ToText(oldRow[StringResolver.sen(-1292813052)]);
                    if (DataHelper.FindRowIndex(items, StringResolver.sen(-1292813052), lineNo) == -1)
                    {
                        // storedRow is looked up in oldLines by the same line number, so it is the
                        // row being iterated.
                        DataRow storedRow = DataHelper.FindRow(oldLines, StringResolver.sen(-1292813052), lineNo);
                        decimal storedQty = DataHelper.ToDecimal(storedRow[StringResolver.sen(-1292803198)]);
                        string account = DataHelper.ToText(oldRow[StringResolver.sen(-1292819850)]);
                        string refDoc = DataHelper.ToText(oldRow[StringResolver.sen(-1292127566)]);
                        PostSalesJournal(DataHelper.ToText(oldRow[StringResolver.sen(-1292813052)]), ref updateBatch);
                        // With Average, PostStock gets the stored quantity positive, where the
                        // insert paths negate it, and DeleteCostLayer removes the line's layer.
                        // With Fifo, GiveBackToLayers gets the stored product, quantity and unit.
                        // Any other costing method only deletes the row.
                        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                        {
                            calculator.PostStock(DataHelper.ToText(oldRow[StringResolver.sen(-1292764032)]), departmentCode, DataHelper.ToText(oldRow[StringResolver.sen(-1292763996)]),
                                           DataHelper.ToDecimal(oldRow[StringResolver.sen(-1292803198)]), DataHelper.ToDecimal(oldRow[StringResolver.sen(-1292534219)]), account, false, ref updateBatch);
                            calculator.DeleteCostLayer(lineNo, DataHelper.ToText(oldRow[StringResolver.sen(-1292813033)]), DataHelper.ToText(oldRow[StringResolver.sen(-1292764032)]), ref updateBatch);
                        }
                        else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
                        {
                            string storedProduct = DataHelper.ToText(storedRow[StringResolver.sen(-1292764032)]);
                            string storedUnit = DataHelper.ToText(storedRow[StringResolver.sen(-1292763996)]);
                            calculator.GiveBackToLayers(lineNo, docNo, refDoc, departmentCode, storedProduct, storedQty, storedUnit, ref updateBatch);
                        }
                        updateBatch.Begin(BatchWriter.BatchOperation.Delete, postingJournal);
                        updateBatch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineNo, string.Empty);
                        updateBatch.EndStatement();
                        progress++;
                        if (!isClosing)
                        {
                            DataHelper.UpdateProgress(items.Rows.Count, progress, 20, 20);
                        }
                    }
                }
            }
            // The second pass handles each grid row by its state column. The first state rewrites
            // the stored line and adjusts stock from old to new values. The second inserts a new
            // line. The third queues no postingJournal statement. Any other state gets only its
            // numbers updated.
            if (oldLines != null)
            {
                progress = 0;
                foreach (DataRow row in items.Rows)
                {
                    string lineNo = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                    if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793913)))
                    {
                        // The stored row is matched by the grid row's line number. Its product,
                        // unit, quantity and cost are the old values that the stock calls below
                        // reverse.
                        DataRow storedRow = DataHelper.FindRow(oldLines, StringResolver.sen(-1292813052), lineNo);
                        string oldProduct = DataHelper.ToText(storedRow[StringResolver.sen(-1292764032)]);
                        string newProduct = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                        string oldUnit = DataHelper.ToText(storedRow[StringResolver.sen(-1292763996)]);
                        string newUnit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                        decimal oldQty = DataHelper.ToDecimal(storedRow[StringResolver.sen(-1292803198)]);
                        decimal newQty = DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
                        string account = DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
                        string lineType = DataHelper.ToText(row[StringResolver.sen(-1292658103)]);
                        decimal newCost = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);
                        decimal oldCost = DataHelper.ToDecimal(storedRow[StringResolver.sen(-1292534219)]);
                        // The whole line is rewritten under its own line number, with docNo
                        // carrying a renumbered header into the line.
                        updateBatch.Begin(BatchWriter.BatchOperation.Update, postingJournal);
                        updateBatch.AddValue(StringResolver.sen(-1292813052), lineNo);
                        updateBatch.AddValue(StringResolver.sen(-1292813033), docNo);
                        updateBatch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
                        updateBatch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(row[StringResolver.sen(-1292764032)]));
                        updateBatch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
                        updateBatch.AddValue(StringResolver.sen(-1292202819), DataHelper.ToDecimal(row[StringResolver.sen(-1292202819)]));
                        updateBatch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                        updateBatch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
                        updateBatch.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]));
                        updateBatch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
                        updateBatch.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(row[StringResolver.sen(-1292875567)]));
                        updateBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                        updateBatch.AddValue(StringResolver.sen(-1292202913), DataHelper.ToText(row[StringResolver.sen(-1292202913)]));
                        updateBatch.AddValue(StringResolver.sen(-1292149384), DataHelper.ToText(row[StringResolver.sen(-1292149384)]));
                        updateBatch.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(row[StringResolver.sen(-1292219442)]));
                        updateBatch.AddValue(StringResolver.sen(-1292127566), DataHelper.ToText(row[StringResolver.sen(-1292127566)]));
                        updateBatch.AddValue(StringResolver.sen(-1292534219), newCost);
                        updateBatch.AddValue(StringResolver.sen(-1292127633), DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]));
                        updateBatch.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(row[StringResolver.sen(-1292744732)]));
                        updateBatch.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(row[StringResolver.sen(-1292660283)]));
                        if (!string.IsNullOrEmpty(DataHelper.ToText(row[StringResolver.sen(-1292745024)])))
                        {
                            updateBatch.AddValue(StringResolver.sen(-1292657885), DataHelper.ToText(row[StringResolver.sen(-1292745024)]));
                        }
                        else
                        {
                            updateBatch.AddValue(StringResolver.sen(-1292657885), null);
                        }
                        updateBatch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineNo, string.Empty);
                        updateBatch.EndStatement();
                        // Only in this state does AdjustLineAmounts get a third value read from
                        // the row instead of zero.
                        AdjustLineAmounts(DataHelper.ToText(row[StringResolver.sen(-1292127566)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292127617)]));
                        decimal lineNet = DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]) - calculator.sew(DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292875567)]), DataHelper.ToText(row[StringResolver.sen(-1292745024)]));
                        decimal lineRate = DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]);
                        lineNet = Math.Round(Messages.CalculateNet(decimal.One, lineNet, lineRate, decimal.Zero, decimal.Zero, decimal.Zero), AppSettings.DecimalPlaces);
                        // With Average, AdjustStock gets the stored product, unit, quantity and
                        // cost with departmentCode, and the new unit, negated quantity and cost
                        // with the selected warehouse. A change from 4 to 6 units passes 4 on the
                        // old side and -6 on the new. The cost layer is queued only when the line
                        // type matches and the form is not closing. With Fifo, ChangeLayerUse gets
                        // both quantities and units.
                        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                        {
                            calculator.AdjustStock(oldProduct, departmentCode, oldUnit, oldQty, oldCost, rateTypeCombo.Text, newUnit, decimal.MinusOne * newQty, newCost, account, true, ref updateBatch);
                            if (lineType.Equals(StringResolver.sen(-1292826732)) && !isClosing)
                            {
                                calculator.PostCostLayer(DataHelper.ToText(row[StringResolver.sen(-1292813052)]), docNo, saveDate, accountCode, account, rateTypeCombo.EditValue.ToString(),
                                               DataHelper.ToText(row[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]),
                                               DataHelper.ToText(row[StringResolver.sen(-1292763996)]), newCost, ref updateBatch);
                            }
                        }
                        else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
                        {
                            calculator.ChangeLayerUse(lineNo, docNo, DataHelper.ToText(row[StringResolver.sen(-1292127566)]), newProduct, departmentCode, oldQty, oldUnit,
                                           rateTypeCombo.EditValue.ToString(), newQty, newUnit, ref updateBatch);
                        }
                    }
                    else if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
                    {
                        string productId = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                        string unit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                        decimal cost = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);
                        // A line added while editing gets docNo prefixed to its line value, as in
                        // the New branch. It is followed by the same stock handling, except that
                        // PostStock gets true as its flag where the New branch passes false.
                        string newLineNo = docNo + DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                        updateBatch.Begin(BatchWriter.BatchOperation.Insert, postingJournal);
                        updateBatch.AddValue(StringResolver.sen(-1292813052), newLineNo);
                        updateBatch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
                        updateBatch.AddValue(StringResolver.sen(-1292813033), docNo);
                        updateBatch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(row[StringResolver.sen(-1292764032)]));
                        updateBatch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
                        updateBatch.AddValue(StringResolver.sen(-1292202819), DataHelper.ToDecimal(row[StringResolver.sen(-1292202819)]));
                        updateBatch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                        updateBatch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
                        updateBatch.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]));
                        updateBatch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
                        updateBatch.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(row[StringResolver.sen(-1292875567)]));
                        updateBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                        updateBatch.AddValue(StringResolver.sen(-1292202913), DataHelper.ToText(row[StringResolver.sen(-1292202913)]));
                        updateBatch.AddValue(StringResolver.sen(-1292149384), DataHelper.ToText(row[StringResolver.sen(-1292149384)]));
                        updateBatch.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(row[StringResolver.sen(-1292219442)]));
                        updateBatch.AddValue(StringResolver.sen(-1292127566), DataHelper.ToText(row[StringResolver.sen(-1292127566)]));
                        updateBatch.AddValue(StringResolver.sen(-1292534219), cost);
                        updateBatch.AddValue(StringResolver.sen(-1292127633), DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]));
                        updateBatch.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(row[StringResolver.sen(-1292744732)]));
                        updateBatch.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(row[StringResolver.sen(-1292660283)]));
                        if (!string.IsNullOrEmpty(DataHelper.ToText(row[StringResolver.sen(-1292745024)])))
                        {
                            updateBatch.AddValue(StringResolver.sen(-1292657885), DataHelper.ToText(row[StringResolver.sen(-1292745024)]));
                        }
                        else
                        {
                            updateBatch.AddValue(StringResolver.sen(-1292657885), null);
                        }
                        updateBatch.EndStatement();
                        string account = DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
                        string lineType = DataHelper.ToText(row[StringResolver.sen(-1292658103)]);
                        AdjustLineAmounts(DataHelper.ToText(row[StringResolver.sen(-1292127566)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]), decimal.Zero);
                        decimal lineNet = DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]) - calculator.sew(DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292875567)]), DataHelper.ToText(row[StringResolver.sen(-1292745024)]));
                        decimal lineRate = DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]);
                        lineNet = Math.Round(Messages.CalculateNet(decimal.One, lineNet, lineRate, decimal.Zero, decimal.Zero, decimal.Zero), AppSettings.DecimalPlaces);
                        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                        {
                            calculator.PostStock(productId, rateTypeCombo.Text, unit, decimal.MinusOne * DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), cost, account, true, ref updateBatch);
                            if (lineType.Equals(StringResolver.sen(-1292826732)))
                            {
                                calculator.PostCostLayer(newLineNo, docNo, saveDate, accountCode, account, rateTypeCombo.EditValue.ToString(),
                                               DataHelper.ToText(row[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]),
                                               DataHelper.ToText(row[StringResolver.sen(-1292763996)]), cost, ref updateBatch);
                            }
                        }
                        else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
                        {
                            calculator.TakeFromLayers(newLineNo, docNo, DataHelper.ToText(row[StringResolver.sen(-1292127566)]), rateTypeCombo.Text, productId,
                                           DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), unit, ref updateBatch);
                        }
                    }
                    else if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292127580)))
                    {
                        // No postingJournal statement is queued for this state. AdjustLineAmounts
                        // runs, and a cost layer is posted under the existing line number when the
                        // line type matches, whatever the costing method.
                        string productId = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                        string unit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                        decimal cost = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);
                        string existingLineNo = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                        string account = DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
                        string lineType = DataHelper.ToText(row[StringResolver.sen(-1292658103)]);
                        AdjustLineAmounts(DataHelper.ToText(row[StringResolver.sen(-1292127566)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]), decimal.Zero);
                        decimal lineNet = DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]) - calculator.sew(DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292875567)]), DataHelper.ToText(row[StringResolver.sen(-1292745024)]));
                        decimal lineRate = DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]);
                        lineNet = Math.Round(Messages.CalculateNet(decimal.One, lineNet, lineRate, decimal.Zero, decimal.Zero, decimal.Zero), AppSettings.DecimalPlaces);
                        if (lineType.Equals(StringResolver.sen(-1292826732)))
                        {
                            calculator.PostCostLayer(existingLineNo, docNo, saveDate, accountCode, account, rateTypeCombo.EditValue.ToString(), productId,
                                           DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), unit, cost, ref updateBatch);
                        }
                    }
                    else
                    {
                        DataRow storedRow = DataHelper.FindRow(oldLines, StringResolver.sen(-1292813052), lineNo);
                        string oldProduct = DataHelper.ToText(storedRow[StringResolver.sen(-1292764032)]);
                        string oldUnit = DataHelper.ToText(storedRow[StringResolver.sen(-1292763996)]);
                        string newUnit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                        decimal oldQty = DataHelper.ToDecimal(storedRow[StringResolver.sen(-1292803198)]);
                        decimal newQty = DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
                        string account = DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
                        string lineType = DataHelper.ToText(row[StringResolver.sen(-1292658103)]);
                        decimal oldCost = DataHelper.ToDecimal(storedRow[StringResolver.sen(-1292534219)]);
                        decimal newCost = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);
                        // For a line whose only change is outside these fields, the average-cost
                        // reversal still runs. The stored row then gets only its document number
                        // (which follows a renumbered header) and its line number updated.
                        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                        {
                            calculator.AdjustStock(oldProduct, departmentCode, oldUnit, oldQty, oldCost, rateTypeCombo.Text, newUnit, decimal.MinusOne * newQty, newCost, account, true, ref updateBatch);
                        }
                        updateBatch.Begin(BatchWriter.BatchOperation.Update, postingJournal);
                        updateBatch.AddValue(StringResolver.sen(-1292813052), lineNo);
                        updateBatch.AddValue(StringResolver.sen(-1292813033), docNo);
                        updateBatch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
                        updateBatch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineNo, string.Empty);
                        updateBatch.EndStatement();
                        decimal lineNet = DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]) - calculator.sew(DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292875567)]), DataHelper.ToText(row[StringResolver.sen(-1292745024)]));
                        decimal lineRate = DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]);
                        lineNet = Math.Round(Messages.CalculateNet(decimal.One, lineNet, lineRate, decimal.Zero, decimal.Zero, decimal.Zero), AppSettings.DecimalPlaces);
                        // For these lines the cost layer is re-posted only when the date control
                        // or the code field differs from savedDate or currentNumber, the values of
                        // the last save. The test reads the raw codeEdit.Text, not the trimmed
                        // docNo.
                        if (!savedDate.Equals(dateEdit.DateTime) || !currentNumber.Equals(codeEdit.Text))
                        {
                            if (lineType.Equals(StringResolver.sen(-1292826732)))
                            {
                                calculator.PostCostLayer(DataHelper.ToText(row[StringResolver.sen(-1292813052)]), docNo, saveDate, accountCode, account, rateTypeCombo.EditValue.ToString(),
                                               DataHelper.ToText(row[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]),
                                               DataHelper.ToText(row[StringResolver.sen(-1292763996)]), newCost, ref updateBatch);
                            }
                        }
                    }
                    // Progress in this pass uses the same 20 and 80 bounds as the row loop of the
                    // New branch.
                    progress++;
                    if (!isClosing)
                    {
                        DataHelper.UpdateProgress(items.Rows.Count, progress, 20, 80);
                    }
                }
            }
            // Records under the old number are moved to docNo in this batch as well, after all
            // line statements are queued.
            if (!currentNumber.Equals(docNo))
            {
                itemUpdater.BuildDeleteQuery(currentNumber, docNo, ref updateBatch);
            }
            PostJournal(ref updateBatch);
            PostAllocations(ref updateBatch, docNo);
            // When the note changed, the payment stored under currentNumber is deleted first. A
            // new one is posted under docNo only when the advance is non-zero, so an advance set
            // to zero leaves no payment.
            if (noteChanged)
            {
                calculator.DeletePayment(currentNumber, accountCode, ref updateBatch);
                if (Convert.ToDecimal(advanceEdit.EditValue) != decimal.Zero)
                {
                    calculator.PostPayment(docNo, noteText, saveDate, accountCode, Convert.ToDecimal(advanceEdit.EditValue), customerLookup.EditValue.ToString(), codeEdit2.EditValue.ToString(), StringResolver.sen(-1292195262), ref updateBatch);
                }
            }
            // Journal entries under currentNumber are deleted here. The PostPaymentLine and aeyl
            // calls after this point then queue the entries under docNo.
            recordLoader.DeleteJournal(currentNumber, ref updateBatch);
            // This is the same tax rule as in the New branch: only the amount passed to aeyl is
            // set to 0.
            if (modeCombo.Text.Equals(StringResolver.sen(-1292612818)) && AppSettings.PaymentRule.Equals(StringResolver.sen(-1292824272)))
            {
                taxAmount = 0;
            }
            string remark = notesEdit.Text;
            if (AppSettings.CostBasisMode == AppSettings.CostBasis.Detailed)
            {
                PostPaymentLine(ref updateBatch, remark, StringResolver.sen(-1292203655), StringResolver.sen(-1292826764), saveDate);
            }
            else
            {
                PostPaymentLine(ref updateBatch, remark, StringResolver.sen(-1292813270), StringResolver.sen(-1292826844), saveDate);
            }
            PostPaymentLine(ref updateBatch, remark, StringResolver.sen(-1292507907), StringResolver.sen(-1292826844), saveDate);
            recordLoader.aeyl(string.Empty, decimal.Zero, string.Empty, ref journalSequence,
                              phoneText, taxAmount, StringResolver.sen(-1292826844), 0,
                              emailText, shippingAmount, StringResolver.sen(-1292826764), 0,
                              paymentMode, reasonText, StringResolver.sen(-1292826844), 0,
                              addressText, discountAmount, StringResolver.sen(-1292826764), 0,
                              taxText, paidAmount, StringResolver.sen(-1292826764), 0,
                              contactText, changeAmount, StringResolver.sen(-1292826764), 0,
                              noteText, advanceAmount, StringResolver.sen(-1292826764), 0,
                              string.Empty, decimal.Zero, string.Empty, 0,
                              string.Empty, decimal.Zero, string.Empty, 0,
                              string.Empty, decimal.Zero, string.Empty, 0,
                              docNo, StringResolver.sen(-1292826708), saveDate, StringResolver.sen(-1292814171), remark,
                              Convert.ToString(codeEdit2.EditValue), Convert.ToString(statusCombo.EditValue), Convert.ToDecimal(amountEdit2.EditValue),
                              DefaultOptions.aeye, accountCode, ref updateBatch);
            journalSequence = 0;
            // The edit commit has one failure path. Any non-zero result returns 1 with dbError set
            // to batchError, and the form stays in Edit mode.
            errID = updateBatch.Commit(out batchError);
            updateBatch = null;
            if (errID == 0)
            {
                noteChanged = false;
                if (!isClosing)
                {
                    // The update audit entry mirrors the insert one but uses the update source and
                    // its own resolved text, and it is also skipped while closing.
                    AuditLog.Write(AuditLog.AuditAction.Save, accountCode, StringResolver.sen(-1292194967), string.Empty, docNo, AuditLog.AuditSource.Update,
                                 AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName,
                                 Application.ProductVersion, StatusMessage);
                }
                // The baseline fields move to the saved values as after an insert, so a further
                // edit compares against this save.
                departmentCode = rateTypeCombo.Text;
                savedDate = dateEdit.DateTime;
                currentNumber = docNo;
                if (!isClosing)
                {
                    LoadDocument(docNo);
                }
                errmessage = string.Format(StringResolver.sen(-1292803327), docNo);
                dbError = errmessage;
                if (asilent)
                {
                    if (!isClosing)
                    {
                        string notice = lookupBinder.GetPeriodNotice(saveDate);
                        if (notice != string.Empty)
                        {
                            errmessage += notice;
                        }
                    }
                    MessageBox.Show(errmessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // After the edit commit the form goes to View mode. RefreshOpenForms, the status
                // text and progress at 100 are skipped while closing.
                connection = DataHelper.EditMode.View;
                SetControlState();
                if (!isClosing)
                {
                    RefreshOpenForms();
                    DataHelper.SetStatus(Messages.uzk);
                    DataHelper.SetProgress(100);
                }
                ret = 0;
            }
            else
            {
                dbError = batchError;
                errmessage = string.Format(StringResolver.sen(-1292203743), docNo);
                if (asilent)
                {
                    DialogLauncher.ShowMessageDialog(errmessage, batchError);
                }
                ret = 1;
            }
        }
        // This is reached after either commit, or directly when the mode is neither New nor Edit,
        // in which case ret is still -1.
        return ret;
    }
    #endregion
}
