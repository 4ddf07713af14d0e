/*
 * Saves the costing document on this form, either inserting a new one or updating the one already
 * loaded, and returns -1 for an early exit, 0 for a committed save and 1 for a failed commit.
 * After checking the inputs, it queues the header row, one row per grid line, stock postings
 * chosen by AppSettings.CostingMode, payments and journal lines on one BatchWriter and calls
 * Commit once at the end. In edit mode it first reads the stored lines through the same batch and
 * compares them with the grid to reverse removed lines, rewrite changed ones and insert added
 * ones. After a successful commit it stores the saved code, branch and date as the baseline for
 * the next edit, reloads the record and switches the form to view mode. The isImport flag
 * suppresses progress updates, the audit entry and the list refresh.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

public sealed partial class CostingForm : DevExpress.XtraEditors.XtraForm {
    /// <summary>
    /// The interactive flag only decides whether success, commit-failure and empty-grid messages
    /// are shown; several input checks show a message box either way. The message out value is the
    /// success text, the commit error text or a failure text on some exits, and stays empty on the
    /// other early returns.
    /// </summary>
    private int SaveEntry(bool interactive, out string message) {
        // The out value must be assigned before any return, so every early exit that does not set
        // a text hands the caller an empty string.
        message = string.Empty;
        BatchWriter updateBatch, insertBatch;
        string code;
        string text;
        DateTime postDate;

        // The result stays -1 on every return before a Commit; only the two commit outcomes change
        // it to 0 or 1.
        int result = -1;
        text = string.Empty;
        int status;
        string journalText, editJournalText;
        int progress;
        DateTime dateParts;
        DataTable lines;
        string subAccount, editSubAccount;
        decimal costValue;
        DataTable storedLines;
        string lineNo;
        decimal markupValue;
        string storedLineNo;
        DataRow oldRow;
        string errorText = string.Empty;
        DataRow storedRow;
        string rowUser, rowLineNo;
        decimal rowCost;
        string lineUser;
        decimal newCost;
        string addUser, addLineNo;
        decimal addCost, balanceValue, totalValue, paymentTypeValue;
        decimal creditAmount;
        string itemCode, unitCode;
        decimal quantity, roundDebit, roundCredit, deductDebit, deductCredit, editCreditAmount;
        string oldUnit, newUnit;
        decimal oldQty, newQty;
        string addItem, addUnit;
        decimal addQty;
        string currentUser;
        decimal currentCost, editRoundDebit, editRoundCredit, editDeductDebit, editDeductCredit;
        string rowMovementType, roundingCode, linesQuery, storedUser;
        decimal storedQty;
        string storedItem, storedUnit;
        decimal storedFifoCost;
        string oldItem, newItem, movementType;
        decimal oldCost, oldFifoCost;
        string addMovementType;
        DataRow deletedRow;
        string deletedItem, deletedUnit;
        decimal deletedQty;
        string deletedUser, deletedLineNo;
        decimal deletedCost;
        string currentItem, currentOldUnit, currentUnit;
        decimal currentOldQty, currentQty;
        string currentMovementType;
        decimal currentOldCost;
        string editRoundingCode;

        status = -1;
        // This is the trimmed code; in New mode it is read again after a number is generated, and
        // it becomes the key of the header and the prefix of new line keys.
        code = this.codeEdit.Text.Trim();

        // The period check runs before all other checks; when it fails, the method returns -1 with
        // the message that ValidatePeriod produced.
        if (Messages.ValidatePeriod(this.orderDate.DateTime, interactive, out message) == false)
        {
            return result;
        }

        // This check and the next two always show a message box, whatever interactive is, and
        // return -1.
        if (this.codeEdit.Text.Trim().Equals(string.Empty))
        {
            text = StringResolver.Get(-1292802673);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.codeEdit.Focus();
            // Writing the trimmed code back clears a code made only of spaces: "   " trims to ""
            // and the editor then holds "".
            this.codeEdit.EditValue = code;
            return result;
        }

        if (this.orderDate.EditValue == null)
        {
            text = StringResolver.Get(-1292802648);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.orderDate.Focus();
            return result;
        }

        // In import mode the item is judged by its EditValue, otherwise by its displayed Text;
        // both paths reject a blank with the same message.
        if (this.isImport == true)
        {
            if (Convert.ToString(this.itemLookup.EditValue).Trim().Equals(string.Empty))
            {
                text = StringResolver.Get(-1292023578);
                MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.itemLookup.Focus();
                return result;
            }
        }
        else
        {
            if (this.itemLookup.Text.Trim().Equals(string.Empty))
            {
                text = StringResolver.Get(-1292023578);
                MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.itemLookup.Focus();
                return result;
            }
        }

        // The grid source is cast straight to DataTable, so a source of another type throws here
        // instead of reaching the null check.
        lines = (DataTable)this.gridControl.DataSource;
        if (lines == null)
        {
            text = StringResolver.Get(-1292782358);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return result;
        }

        // An empty grid is rejected in both modes, but the message box appears only when
        // interactive is true.
        if (lines.Rows.Count == 0)
        {
            if (interactive == true)
            {
                text = StringResolver.Get(-1292782358);
                MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return result;
            }
            return result;
        }

        if (this.isImport == false)
        {
            // Every progress and status call in this method is skipped in import mode.
            DataHelper.SetProgress(10);
        }

        costValue = 0m;

        // Convert.ToDecimal turns a null EditValue into 0 and throws on text that is not a number,
        // so these reads can end the save with an exception.
        costValue = Convert.ToDecimal(this.costEdit.EditValue);
        balanceValue = Convert.ToDecimal(this.balanceEdit.EditValue);
        totalValue = Convert.ToDecimal(this.totalEdit.EditValue);
        markupValue = Convert.ToDecimal(this.markupEdit.EditValue);
        paymentTypeValue = Convert.ToDecimal(this.paymentTypeEdit.EditValue);

        costValue = Convert.ToDecimal(this.costEdit.EditValue);

        // Only a negative cost is rejected; a cost of zero passes.
        if (costValue < 0)
        {
            text = StringResolver.Get(-1292203289);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return result;
        }

        // This default is replaced in New mode by the combined or server time and in Edit mode by
        // the order date.
        postDate = DateTime.Now;

        progress = 0;

        // Builds one ItemRow per grid line holding its item code, description and quantity, in
        // grid order.
        ArrayList itemRows = new ArrayList();
        foreach (DataRow gridRow in lines.Rows)
        {
            Records.ItemRow item;
            item = new Records.ItemRow();
            item.ItemCode = DataHelper.ToText(gridRow[StringResolver.Get(-1292764032)]);
            item.Description = DataHelper.ToText(gridRow[StringResolver.Get(-1292764272)]);
            item.Quantity = DataHelper.ToDecimal(gridRow[StringResolver.Get(-1292813691)]);
            itemRows.Add(item);
        }

        // Only New and Edit do any work; any other mode falls through to return -1 without
        // touching the database.
        switch (this.editMode)
        {
            case DataHelper.EditMode.New:

                // When the upper-cased code equals a resolved string, GenerateDocumentNumber is
                // called and the code is read back from the editor, so the new number is the one
                // used for the checks and the insert.
                if (this.codeEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582))
                {
                    this.GenerateDocumentNumber();
                    code = this.codeEdit.Text.Trim();
                }

                // The code must be free in both secondaryCode and tertiaryCode; only a status of 1
                // rejects it, and any other status lets the save go on.
                status = this.SqlExecutor.CheckDuplicate(this.secondaryCode, StringResolver.Get(-1292813033), code);
                if (status == 1)
                {
                    text = string.Format(StringResolver.Get(-1292803575), code);
                    MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.codeEdit.Focus();
                    return result;
                }

                status = this.SqlExecutor.CheckDuplicate(this.tertiaryCode, StringResolver.Get(-1292813033), code);
                if (status == 1)
                {
                    text = string.Format(StringResolver.Get(-1292803575), code);
                    MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.codeEdit.Focus();
                    return result;
                }

                // With an editable date, the post date takes the day from orderDate and the time
                // from the clock: a chosen day with the clock at 14:05:33 gives that day at
                // 14:05:33.
                if (this.orderDate.Properties.ReadOnly == false)
                {
                    dateParts = this.orderDate.DateTime;
                    int year = dateParts.Year;
                    dateParts = this.orderDate.DateTime;
                    int month = dateParts.Month;
                    dateParts = this.orderDate.DateTime;
                    int day = dateParts.Day;
                    dateParts = System.DateTime.Now;
                    int hour = dateParts.Hour;
                    dateParts = System.DateTime.Now;
                    int minute = dateParts.Minute;
                    dateParts = System.DateTime.Now;
                    postDate = new System.DateTime(year, month, day, hour, minute, dateParts.Second);
                }
                else
                {
                    // When the date is read-only, the whole post date comes from the time returned
                    // by PricingCalculator.GetServerTime instead of the local clock.
                    postDate = this.PricingCalculator.GetServerTime();
                }

                insertBatch = new BatchWriter();
                // Every command below is queued between StartCommand and EndCommand on this one
                // batch, and the batch is committed only near the end of this case.
                insertBatch.Begin();

                // The header insert goes to the storage named by secondaryCode, and the line
                // inserts below go to primaryCode.
                insertBatch.StartCommand(BatchWriter.BatchOperation.Insert, this.secondaryCode);

                insertBatch.AddValue(StringResolver.Get(-1292813033), code);
                insertBatch.AddValue(StringResolver.Get(-1292803106), this.descriptionEdit.EditValue);
                insertBatch.AddValue(StringResolver.Get(-1292199483), this.categoryCombo.EditValue);
                insertBatch.AddValue(StringResolver.Get(-1292807496), postDate);
                insertBatch.AddValue(StringResolver.Get(-1292819850), this.originalKey);
                // On insert, a blank item, account or baseline value leaves its column out of the
                // command completely, while the bill fields below are sent as explicit nulls.
                if (Convert.ToString(this.itemLookup.EditValue).Trim().Equals(string.Empty) == false)
                {
                    insertBatch.AddValue(StringResolver.Get(-1292803160), this.itemLookup.EditValue);
                }
                if (this.accountLookup.Text.Trim().Equals(string.Empty) == false)
                {
                    insertBatch.AddValue(StringResolver.Get(-1292181257), this.accountLookup.EditValue);
                }
                if (this.baselineName.Trim().Equals(string.Empty) == false)
                {
                    insertBatch.AddValue(StringResolver.Get(-1292026482), this.baselineName);
                }
                if (this.baselineGroup.Trim().Equals(string.Empty) == false)
                {
                    insertBatch.AddValue(StringResolver.Get(-1292026465), this.baselineGroup);
                }
                if (this.baselineUnit.Trim().Equals(string.Empty) == false)
                {
                    insertBatch.AddValue(StringResolver.Get(-1292026452), this.baselineUnit);
                }
                insertBatch.AddValue(StringResolver.Get(-1292812728), this.typeCombo.EditValue);
                insertBatch.AddValue(StringResolver.Get(-1292803073), this.rateEdit.EditValue);

                // ToString is called on the EditValue directly, so a null focus value throws here.
                insertBatch.AddValue(StringResolver.Get(-1292807592), this.focusEdit.EditValue.ToString());
                insertBatch.AddValue(StringResolver.Get(-1292203910), this.optionOne);
                insertBatch.AddValue(StringResolver.Get(-1292204022), this.optionTwo);

                insertBatch.AddValue(StringResolver.Get(-1292782082), this.baseAmountEdit.EditValue);

                insertBatch.AddValue(StringResolver.Get(-1292209551), this.percentEdit.EditValue);
                insertBatch.AddValue(StringResolver.Get(-1292426856), this.balanceEdit.EditValue);
                insertBatch.AddValue(StringResolver.Get(-1292875567), this.totalEdit.EditValue);
                insertBatch.AddValue(StringResolver.Get(-1292203979), this.markupEdit.EditValue);
                insertBatch.AddValue(StringResolver.Get(-1292203579), this.costEdit.EditValue);
                insertBatch.AddValue(StringResolver.Get(-1292803177), this.transferEdit.EditValue);

                // This timestamp is the local clock at the moment of queuing, not postDate.
                insertBatch.AddValue(StringResolver.Get(-1292820357), System.DateTime.Now );
                insertBatch.AddValue(StringResolver.Get(-1292203566), this.regionFilter);
                insertBatch.AddValue(StringResolver.Get(-1292203551), this.categoryFilter);
                insertBatch.AddValue(StringResolver.Get(-1292203535), this.brandFilter);
                insertBatch.AddValue(StringResolver.Get(-1292203635), this.channelFilter);
                insertBatch.AddValue(StringResolver.Get(-1292203619), this.shipMethod);

                insertBatch.AddValue(StringResolver.Get(-1292512559), this.termsCode);
                insertBatch.AddValue(StringResolver.Get(-1292026435), this.layoutName);
                insertBatch.AddValue(StringResolver.Get(-1292026547), this.classCode);
                insertBatch.AddValue(StringResolver.Get(-1292026535), this.taxCode);
                insertBatch.AddValue(StringResolver.Get(-1292026519), this.priceList);

                insertBatch.AddValue(StringResolver.Get(-1292026502), this.currencyCode);

                insertBatch.AddValue(StringResolver.Get(-1292203605), this.tagFilter);
                insertBatch.AddValue(StringResolver.Get(-1292026613), this.lastFolder);

                insertBatch.AddValue(StringResolver.Get(-1292209373), this.subtotalA);

                insertBatch.AddValue(StringResolver.Get(-1292203705), this.subtotalB);
                insertBatch.AddValue(StringResolver.Get(-1292511963), this.subtotalC);
                insertBatch.AddValue(StringResolver.Get(-1292026591), this.subtotalD);
                insertBatch.AddValue(StringResolver.Get(-1292026576), this.subtotalE);
                insertBatch.AddValue(StringResolver.Get(-1292027196), this.subtotalF);
                insertBatch.AddValue(StringResolver.Get(-1292203675), this.dueDate.Date);

                // A blank bill address, city or region is written as null rather than as an empty
                // or space-filled string.
                if (this.billAddress.Trim().Equals(string.Empty) == false)
                {
                    insertBatch.AddValue(StringResolver.Get(-1292027180), this.billAddress);
                }
                else
                {
                    insertBatch.AddValue(StringResolver.Get(-1292027180), null);
                }
                if (this.billCity.Trim().Equals(string.Empty) == false)
                {
                    insertBatch.AddValue(StringResolver.Get(-1292027167), this.billCity);
                }
                else
                {
                    insertBatch.AddValue(StringResolver.Get(-1292027167), null);
                }
                if (this.billRegion.Trim().Equals(string.Empty) == false)
                {
                    insertBatch.AddValue(StringResolver.Get(-1292027137), this.billRegion);
                }
                else
                {
                    insertBatch.AddValue(StringResolver.Get(-1292027137), null);
                }

                insertBatch.AddValue(StringResolver.Get(-1292027255), this.shipAddress);
                insertBatch.AddValue(StringResolver.Get(-1292027228), this.shipCity);
                insertBatch.AddValue(StringResolver.Get(-1292027212), this.shipRegion);

                insertBatch.AddValue(StringResolver.Get(-1292027328), this.amountOne);
                insertBatch.AddValue(StringResolver.Get(-1292027310), this.amountTwo);
                insertBatch.AddValue(StringResolver.Get(-1292027292), this.amountThree);
                insertBatch.AddValue(StringResolver.Get(-1292027274), this.amountFour);

                insertBatch.AddValue(StringResolver.Get(-1292209400), this.tagSelection);

                // The branch and device recorded on the header come from the application settings
                // and the local machine, not from the form.
                insertBatch.AddValue(StringResolver.Get(-1292803173), AppSettings.BranchId);
                insertBatch.AddValue(StringResolver.Get(-1292507589), DataHelper.GetDeviceName());
                insertBatch.AddValue(StringResolver.Get(-1292478179), this.discountEdit.EditValue);
                insertBatch.AddValue(StringResolver.Get(-1292745119), this.actionCombo.EditValue);
                insertBatch.AddValue(StringResolver.Get(-1292430117), this.sourceId);
                insertBatch.AddValue(StringResolver.Get(-1292426937), this.paymentTypeEdit.EditValue);

                insertBatch.AddValue(StringResolver.Get(-1292423538), this.referenceNumber);
                insertBatch.AddValue(StringResolver.Get(-1292423437), this.commissionRate);
                insertBatch.AddValue(StringResolver.Get(-1292209339), this.remark);

                // A null or empty fixedUnit is written as null.
                if (string.IsNullOrEmpty(this.fixedUnit) == false)
                {
                    insertBatch.AddValue(StringResolver.Get(-1292657885), this.fixedUnit);
                }
                else
                {
                    insertBatch.AddValue(StringResolver.Get(-1292657885), null);
                }
                if (String.IsNullOrEmpty(this.linkedNameBox.Text) == false)
                {
                    insertBatch.AddValue(StringResolver.Get(-1292038313), this.linkedNameBox.Text);
                }
                else
                {
                    insertBatch.AddValue(StringResolver.Get(-1292038313), null);
                }

                // EndCommand closes the header insert; the line inserts follow inside the same
                // batch.
                insertBatch.EndCommand();

                if (this.isImport == false)
                {
                    DataHelper.SetProgress(20);
                }

                // Each grid row becomes one insert into primaryCode, followed by its stock posting
                // under the costing mode in effect.
                foreach (DataRow newRow in lines.Rows)
                {
                    itemCode = DataHelper.ToText(newRow[StringResolver.Get(-1292764032)]);
                    unitCode = DataHelper.ToText(newRow[StringResolver.Get(-1292763996)]);
                    quantity = DataHelper.ToDecimal(newRow[StringResolver.Get(-1292803198)]);
                    rowUser = DataHelper.ToText(newRow[StringResolver.Get(-1292819850)]);
                    rowMovementType = DataHelper.ToText(newRow[StringResolver.Get(-1292658103)]);

                    // The stored line key is the document code followed by the row's own line
                    // value, for example code A100 and line value 001 give A100001.
                    rowLineNo = code + DataHelper.ToText(newRow[StringResolver.Get(-1292813052)]);
                    rowCost = DataHelper.ToDecimal(newRow[StringResolver.Get(-1292534219)]);

                    insertBatch.StartCommand(BatchWriter.BatchOperation.Insert, this.primaryCode);
                    insertBatch.AddValue(StringResolver.Get(-1292813052), rowLineNo);
                    // Each column is copied from the grid column of the same resolved name through
                    // the DataHelper conversion for its type, so a DBNull or missing value is
                    // passed on in whatever form that helper returns.
                    insertBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(newRow[StringResolver.Get(-1292803230)]));
                    insertBatch.AddValue(StringResolver.Get(-1292813033), code);
                    insertBatch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToText(newRow[StringResolver.Get(-1292764032)]));
                    insertBatch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDecimal(newRow[StringResolver.Get(-1292803198)]));
                    insertBatch.AddValue(StringResolver.Get(-1292202819), DataHelper.ToDecimal(newRow[StringResolver.Get(-1292202819)]));
                    insertBatch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToText(newRow[StringResolver.Get(-1292763996)]));
                    insertBatch.AddValue(StringResolver.Get(-1292764141), DataHelper.ToDecimal(newRow[StringResolver.Get(-1292764141)]));
                    insertBatch.AddValue(StringResolver.Get(-1292874886), DataHelper.ToDecimal(newRow[StringResolver.Get(-1292874886)]));
                    insertBatch.AddValue(StringResolver.Get(-1292875628), DataHelper.ToDecimal(newRow[StringResolver.Get(-1292875628)]));
                    insertBatch.AddValue(StringResolver.Get(-1292875691), DataHelper.ToDecimal(newRow[StringResolver.Get(-1292875691)]));
                    insertBatch.AddValue(StringResolver.Get(-1292875758), DataHelper.ToDecimal(newRow[StringResolver.Get(-1292875758)]));
                    insertBatch.AddValue(StringResolver.Get(-1292790349), DataHelper.ToDecimal(newRow[StringResolver.Get(-1292790349)]));
                    insertBatch.AddValue(StringResolver.Get(-1292875567), DataHelper.ToDecimal(newRow[StringResolver.Get(-1292875567)]));
                    // Every line is stamped with its own local clock reading, so lines of one save
                    // can carry slightly different times.
                    insertBatch.AddValue(StringResolver.Get(-1292820357), System.DateTime.Now);
                    insertBatch.AddValue(StringResolver.Get(-1292202913), DataHelper.ToText(newRow[StringResolver.Get(-1292202913)]));
                    insertBatch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToText(newRow[StringResolver.Get(-1292219442)]));
                    insertBatch.AddValue(StringResolver.Get(-1292658063), DataHelper.ToText(newRow[StringResolver.Get(-1292658063)]));
                    insertBatch.AddValue(StringResolver.Get(-1292022872), DataHelper.ToText(newRow[StringResolver.Get(-1292022872)]));
                    insertBatch.AddValue(StringResolver.Get(-1292022856), DataHelper.ToDecimal(newRow[StringResolver.Get(-1292022856)]));
                    insertBatch.AddValue(StringResolver.Get(-1292022968), DataHelper.ToText(newRow[StringResolver.Get(-1292022968)]));
                    insertBatch.AddValue(StringResolver.Get(-1292742063), DataHelper.ToLong(newRow[StringResolver.Get(-1292742063)]));
                    insertBatch.AddValue(StringResolver.Get(-1292022952), DataHelper.ToText(newRow[StringResolver.Get(-1292022952)]));
                    insertBatch.AddValue(StringResolver.Get(-1292534219), rowCost);
                    insertBatch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToBool(newRow[StringResolver.Get(-1292744732)]));
                    insertBatch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToText(newRow[StringResolver.Get(-1292660283)]));

                    // The value read from one grid column is stored under the column name that the
                    // header uses for fixedUnit, and an empty value becomes null.
                    if (string.IsNullOrEmpty(DataHelper.ToText(newRow[StringResolver.Get(-1292745024)])) == false)
                    {
                        insertBatch.AddValue(StringResolver.Get(-1292657885), DataHelper.ToText(newRow[StringResolver.Get(-1292745024)]));
                    }
                    else
                    {
                        insertBatch.AddValue(StringResolver.Get(-1292657885), null);
                    }

                    insertBatch.EndCommand();

                    // Average costing posts the quantity negated, so 5 units go out as -5 at
                    // rowCost, and adds an inventory movement when the row's movement type equals
                    // a resolved string. FIFO posts the positive quantity against the line key,
                    // and any other mode posts no stock.
                    if (AppSettings.CostingMode == AppSettings.CalculationMode.Average)
                    {
                        this.PricingCalculator.PostStock(itemCode, this.categoryCombo.Text, unitCode, (-1) * quantity, rowCost, rowUser, true, ref insertBatch);
                        if (rowMovementType.Equals(StringResolver.Get(-1292826732)) == true)
                        {
                            this.PricingCalculator.PostInventoryMovement(rowLineNo, code, postDate, this.originalKey, rowUser, this.categoryCombo.EditValue.ToString(), DataHelper.ToText(newRow[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(newRow[StringResolver.Get(-1292803198)]), DataHelper.ToText(newRow[StringResolver.Get(-1292763996)]), rowCost, ref insertBatch);
                        }
                    }
                    else if (AppSettings.CostingMode == AppSettings.CalculationMode.Fifo)
                    {
                        this.PricingCalculator.PostFifoStock(rowLineNo, code, this.categoryCombo.Text, rowUser, itemCode, quantity, unitCode, ref insertBatch);
                    }

                    // The counter counts finished rows and drives the progress display; it is not
                    // used for anything else.
                    progress = progress + 1;
                    if (this.isImport == false)
                    {
                        DataHelper.UpdateProgress(lines.Rows.Count, progress, 20, 80);
                    }
                }

                // When the held documentNumber differs from the code being saved, the rename is
                // queued on the same batch so it commits together with the insert.
                if (this.documentNumber.Equals(code) == false)
                {
                    this.StatusReporter.Rename(this.documentNumber, code, ref insertBatch);
                }

                // A -1 from WriteReleaseOrder returns -1 before Commit is called, so none of the
                // commands queued so far is committed.
                if (this.WriteReleaseOrder(ref insertBatch) == -1)
                {
                    return result;
                }

                // A payment for subtotalB is queued only when isSaved is true and subtotalB is not
                // zero.
                if ((bool)this.isSaved == true)
                {
                    if (this.subtotalB != 0)
                    {
                        this.PricingCalculator.PostPayment(code, this.shipMethod, postDate, this.companyCode2, this.subtotalB, this.itemLookup.EditValue.ToString(), this.descriptionEdit.EditValue.ToString(), StringResolver.Get(-1292023726), ref insertBatch);
                    }
                }

                // A second payment of commissionRate is queued under the code plus a resolved
                // suffix only when the rate is positive and referenceNumber equals the first of
                // two resolved strings.
                if (this.commissionRate > 0 && this.referenceNumber.Equals(StringResolver.Get(-1292812448)) == true)
                {
                    roundingCode = code + StringResolver.Get(-1292027364);
                    this.PricingCalculator.PostPayment(roundingCode, this.shipMethod, postDate, this.companyCode2, this.commissionRate, this.itemLookup.EditValue.ToString(), this.descriptionEdit.EditValue.ToString(), StringResolver.Get(-1292021688), ref insertBatch);
                }

                // When the action text equals a resolved string, the balance line is posted to the
                // journal as zero, while the header above still holds balanceEdit's value.
                if (this.actionCombo.Text.Equals(StringResolver.Get(-1292612818)) == true)
                {
                    balanceValue = 0m;
                }

                // The credit is subtotalA capped at cost minus subtotalB: with cost 100 and
                // subtotalB 30, subtotalA 50 gives 50 and subtotalA 80 gives 70. Cost 20 with
                // subtotalB 30 gives -10, and subtotalA of zero or less gives 0.
                creditAmount = 0;
                if (this.subtotalA > 0)
                {
                    if (costValue - this.subtotalB >= this.subtotalA)
                    {
                        creditAmount = this.subtotalA;
                    }
                    if (costValue - this.subtotalB < this.subtotalA)
                    {
                        creditAmount = costValue - this.subtotalB;
                    }
                }

                journalText = string.Empty;
                subAccount = string.Empty;
                // The journal text is a resolved prefix, the code, a resolved separator and the
                // focus editor's text, shared by every journal line of this save.
                journalText = StringResolver.Get(-1292013537) + code + StringResolver.Get(-1292503569) + this.focusEdit.Text;

                // Four adjustment postings are queued with the same journal text and post date,
                // each with a different pair of resolved strings.
                this.PostAdjustmentEntries(ref insertBatch, journalText, StringResolver.Get(-1292813270), StringResolver.Get(-1292826844), postDate);
                this.PostAdjustmentEntries(ref insertBatch, journalText, StringResolver.Get(-1292804116), StringResolver.Get(-1292826764), postDate);
                this.PostAdjustmentEntries(ref insertBatch, journalText, StringResolver.Get(-1292507960), StringResolver.Get(-1292826844), postDate);
                this.PostAdjustmentEntries(ref insertBatch, journalText, StringResolver.Get(-1292507371), StringResolver.Get(-1292826844), postDate);

                // PostLines takes each account with its amount and side string, and receives
                // lineCounter by reference so it can advance it. The two PostLine calls then
                // increment the counter before each line to keep numbering going from where
                // PostLines left it.
                this.JournalService.PostLines(string.Empty, 0m, string.Empty, ref this.lineCounter, this.categoryFilter, totalValue, StringResolver.Get(-1292826844), 0, this.brandFilter, markupValue, StringResolver.Get(-1292826844), 0, this.tagSelection, this.tagFilter, StringResolver.Get(-1292826764), 0, this.regionFilter, balanceValue, StringResolver.Get(-1292826764), 0, this.channelFilter, creditAmount, StringResolver.Get(-1292826764), 0, this.termsCode, this.subtotalC, StringResolver.Get(-1292826764), 0, this.taxCode, this.subtotalD, StringResolver.Get(-1292826764), 0, this.priceList, this.subtotalE, StringResolver.Get(-1292826764), 0, this.shipMethod, this.subtotalB, StringResolver.Get(-1292826764), 0, this.markupAccount, markupValue, StringResolver.Get(-1292826844), 0, this.markupOffsetAccount, markupValue, string.Empty, 0, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), journalText, Convert.ToString(this.descriptionEdit.EditValue), Convert.ToString(this.typeCombo.EditValue), Convert.ToDecimal(this.rateEdit.EditValue), DefaultOptions.BaseCurrency, this.companyCode2, ref insertBatch);
                this.lineCounter++;
                // The currency line carries subtotalF, and the next line posts paymentTypeValue
                // against lastFolder.
                this.JournalService.PostLine(this.currencyCode, this.subtotalF, StringResolver.Get(-1292826764), this.lineCounter, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), journalText, Convert.ToString(this.descriptionEdit.EditValue), Convert.ToString(this.typeCombo.EditValue), Convert.ToDecimal(this.rateEdit.EditValue), DefaultOptions.BaseCurrency, string.Empty, ref insertBatch);
                this.lineCounter++;
                this.JournalService.PostLine(this.lastFolder, paymentTypeValue, StringResolver.Get(-1292826844), this.lineCounter, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), journalText, Convert.ToString(this.descriptionEdit.EditValue), Convert.ToString(this.typeCombo.EditValue), Convert.ToDecimal(this.rateEdit.EditValue), DefaultOptions.BaseCurrency, string.Empty, ref insertBatch);

                // With a positive commissionRate, a pair of entries of equal debit and credit is
                // added. With the first resolved reference the credit goes to shipMethod; with the
                // second it goes to remark. Any other reference adds no pair.
                if (this.commissionRate > 0)
                {
                    if (this.referenceNumber.Equals(StringResolver.Get(-1292812448)) == true)
                    {
                        roundDebit = 0m;
                        roundCredit = 0m;

                        roundDebit = this.commissionRate;
                        roundCredit = 0m;

                        subAccount = string.Empty;
                        // A sub-account is attached only when JournalService reports that the
                        // account needs one; otherwise the entry gets an empty string.
                        if ((bool)this.JournalService.RequiresSubAccount(this.channelFilter) == true)
                        {
                            subAccount = this.addSubAccount;
                        }
                        this.lineCounter++;
                        // Both entries of a pair use a rate of 1 and the base currency, unlike the
                        // PostLine calls, which pass rateEdit and typeCombo.
                        this.JournalService.PostEntry(this.lineCounter, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), journalText, this.channelFilter, StringResolver.Get(-1292826764), roundDebit, roundCredit, Convert.ToString(this.descriptionEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.BaseCurrency, subAccount, ref insertBatch);

                        roundDebit = 0m;
                        roundCredit = this.commissionRate;
                        this.lineCounter++;

                        subAccount = string.Empty;
                        if ((bool)this.JournalService.RequiresSubAccount(this.shipMethod) == true)
                        {
                            subAccount = this.addSubAccount;
                        }
                        this.JournalService.PostEntry(this.lineCounter, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), journalText, this.shipMethod, StringResolver.Get(-1292826844), roundDebit, roundCredit, Convert.ToString(this.descriptionEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.BaseCurrency, subAccount, ref insertBatch);
                    }
                    else if (this.referenceNumber.Equals(StringResolver.Get(-1292827428)) == true)
                    {
                        deductDebit = 0m;
                        deductCredit = 0m;

                        deductDebit = this.commissionRate;
                        deductCredit = 0m;

                        subAccount = string.Empty;
                        if ((bool)this.JournalService.RequiresSubAccount(this.channelFilter) == true)
                        {
                            subAccount = this.deductSubAccount;
                        }
                        this.lineCounter++;
                        // In this branch the debit side takes deductSubAccount when required, and
                        // the credit to remark is always posted without a sub-account.
                        this.JournalService.PostEntry(this.lineCounter, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), journalText, this.channelFilter, StringResolver.Get(-1292826764), deductDebit, deductCredit, Convert.ToString(this.descriptionEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.BaseCurrency, subAccount, ref insertBatch);

                        deductDebit = 0m;
                        deductCredit = this.commissionRate;

                        this.lineCounter++;
                        this.JournalService.PostEntry(this.lineCounter, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), journalText, this.remark, StringResolver.Get(-1292826844), deductDebit, deductCredit, Convert.ToString(this.descriptionEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.BaseCurrency, string.Empty, ref insertBatch);
                    }
                }
                // Commit returns 0 on success and fills errorText on failure; the value -2 is
                // handled specially below.
                status = insertBatch.Commit(out errorText);
                insertBatch = null;

                // On success the saved code, branch and date become the baseline that the next
                // edit compares against, and the payment counts as posted.
                if (status == 0)
                {
                    this.isSaved = false;
                    this.documentNumber = code;
                    this.branchCode = this.categoryCombo.Text;
                    this.modifiedDate = this.orderDate.DateTime;

                    if (this.isImport == false)
                    {
                        // The audit entry is written only after a successful commit and outside
                        // the batch, and it is skipped in import mode.
                        AuditLog.Write(AuditLog.AuditAction.Invoice, this.originalKey, StringResolver.Get(-1292013514), string.Empty, code, AuditLog.AuditSource.Add, AccessChecker.AccessLevel2, AppSettings.BranchId, DataHelper.GetDeviceName(), AppSettings.UserName, System.DateTime.Now, AppInfo.ProductName, System.Windows.Forms.Application.ProductVersion, this.authorizationReference);
                    }

                    // Reloading by the saved code makes the form show what was stored, including
                    // any generated number, before it switches to view mode.
                    this.LoadRecord(code);

                    text = string.Format(StringResolver.Get(-1292803327), code);
                    // The message is set whatever the interactive flag is, so a caller without
                    // dialogs still receives the success text.
                    message = text;
                    if (interactive == true)
                    {
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // Switching to View before UpdateControlState lets the controls reflect a
                    // saved record.
                    this.editMode = DataHelper.EditMode.View;
                    this.UpdateControlState();

                    if (this.isImport == false)
                    {
                        this.RefreshList();
                    }

                    if (this.isImport == false)
                    {
                        DataHelper.SetStatus(Messages.StatusReady);
                    }

                    result = 0;
                }
                else
                {
                    // A status of -2 moves the form into Edit mode, so the next save takes the
                    // update path instead of inserting again; other failures leave the mode as
                    // New.
                    if (status == -2)
                    {
                        this.editMode = DataHelper.EditMode.Edit;
                    }

                    // The caller receives the raw commit error text, while the dialog shows a
                    // formatted text with the code and that error as details.
                    message = errorText;
                    text = string.Format(StringResolver.Get(-1292203743), code);

                    if (interactive == true)
                    {
                        DialogLauncher.ShowMessageDialog(text, errorText);
                    }

                    result = 1;
                }
                break;

            // The Edit case updates the document whose stored code is documentNumber, and it may
            // also change that code to the one now in the editor.
            case DataHelper.EditMode.Edit:

                // Here the resolved string is rejected instead of replaced. The message box is
                // skipped only in import mode, while the message is returned in both modes.
                if (this.codeEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582))
                {
                    text = string.Format(StringResolver.Get(-1292803850), code);
                    message = text;
                    if (this.isImport == false)
                    {
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.codeEdit.Focus();
                    }
                    return result;
                }

                // The duplicate checks run only when the code was changed; keeping the same code
                // skips them.
                if (code.Equals(this.documentNumber) == false)
                {
                    status = this.SqlExecutor.CheckDuplicate(this.secondaryCode, StringResolver.Get(-1292813033), code);
                    if (status == 1)
                    {
                        text = string.Format(StringResolver.Get(-1292803575), code);
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.codeEdit.Focus();
                        return result;
                    }

                    status = this.SqlExecutor.CheckDuplicate(this.tertiaryCode, StringResolver.Get(-1292813033), code);
                    if (status == 1)
                    {
                        text = string.Format(StringResolver.Get(-1292803575), code);
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.codeEdit.Focus();
                        return result;
                    }
                }

                // In Edit mode the whole post date, time included, comes from orderDate truncated
                // to whole seconds: 10:15:42.750 becomes 10:15:42.000.
                dateParts = this.orderDate.DateTime;
                int editYear = dateParts.Year;
                dateParts = this.orderDate.DateTime;
                int editMonth = dateParts.Month;
                dateParts = this.orderDate.DateTime;
                int editDay = dateParts.Day;
                dateParts = this.orderDate.DateTime;
                int editHour = dateParts.Hour;
                dateParts = this.orderDate.DateTime;
                int editMinute = dateParts.Minute;
                dateParts = this.orderDate.DateTime;
                postDate = new System.DateTime(editYear, editMonth, editDay, editHour, editMinute, dateParts.Second);

                updateBatch = new BatchWriter();
                updateBatch.Begin();

                // Unlike the insert, the update sends every optional column and sets a blank one
                // to null, so clearing a field on the form clears it in storage.
                updateBatch.StartCommand(BatchWriter.BatchOperation.Update, this.secondaryCode);

                updateBatch.AddValue(StringResolver.Get(-1292813033), code);
                updateBatch.AddValue(StringResolver.Get(-1292807496), postDate);
                updateBatch.AddValue(StringResolver.Get(-1292819850), this.originalKey);
                if (Convert.ToString(this.itemLookup.EditValue).Trim().Equals(string.Empty) == false)
                {
                    updateBatch.AddValue(StringResolver.Get(-1292803160), this.itemLookup.EditValue);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.Get(-1292803160), null);
                }
                if (this.accountLookup.Text.Trim().Equals(string.Empty) == false)
                {
                    updateBatch.AddValue(StringResolver.Get(-1292181257), this.accountLookup.EditValue);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.Get(-1292181257), null);
                }
                if (this.baselineName.Trim().Equals(string.Empty) == false)
                {
                    updateBatch.AddValue(StringResolver.Get(-1292026482), this.baselineName);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.Get(-1292026482), null);
                }
                if (this.baselineGroup.Trim().Equals(string.Empty) == false)
                {
                    updateBatch.AddValue(StringResolver.Get(-1292026465), this.baselineGroup);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.Get(-1292026465), null);
                }
                if (this.baselineUnit.Trim().Equals(string.Empty) == false)
                {
                    updateBatch.AddValue(StringResolver.Get(-1292026452), this.baselineUnit);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.Get(-1292026452), null);
                }
                updateBatch.AddValue(StringResolver.Get(-1292812728), this.typeCombo.EditValue);
                updateBatch.AddValue(StringResolver.Get(-1292803073), this.rateEdit.EditValue);
                updateBatch.AddValue(StringResolver.Get(-1292199483), this.categoryCombo.EditValue);

                updateBatch.AddValue(StringResolver.Get(-1292807592), this.focusEdit.EditValue.ToString());
                updateBatch.AddValue(StringResolver.Get(-1292203910), this.optionOne);
                updateBatch.AddValue(StringResolver.Get(-1292204022), this.optionTwo);

                updateBatch.AddValue(StringResolver.Get(-1292782082), this.baseAmountEdit.EditValue);

                updateBatch.AddValue(StringResolver.Get(-1292209551), this.percentEdit.EditValue);
                updateBatch.AddValue(StringResolver.Get(-1292426856), this.balanceEdit.EditValue);
                updateBatch.AddValue(StringResolver.Get(-1292875567), this.totalEdit.EditValue);
                updateBatch.AddValue(StringResolver.Get(-1292203979), this.markupEdit.EditValue);
                updateBatch.AddValue(StringResolver.Get(-1292203579), this.costEdit.EditValue);

                // In import mode the transfer value and the modification timestamp are not
                // written, so the stored values remain.
                if (this.isImport == false)
                {
                    updateBatch.AddValue(StringResolver.Get(-1292804050), this.transferEdit.EditValue);
                    updateBatch.AddValue(StringResolver.Get(-1292820357), System.DateTime.Now);
                }

                updateBatch.AddValue(StringResolver.Get(-1292203566), this.regionFilter);
                updateBatch.AddValue(StringResolver.Get(-1292203551), this.categoryFilter);
                updateBatch.AddValue(StringResolver.Get(-1292203535), this.brandFilter);
                updateBatch.AddValue(StringResolver.Get(-1292203635), this.channelFilter);
                updateBatch.AddValue(StringResolver.Get(-1292203619), this.shipMethod);

                updateBatch.AddValue(StringResolver.Get(-1292512559), this.termsCode);
                updateBatch.AddValue(StringResolver.Get(-1292026435), this.layoutName);
                updateBatch.AddValue(StringResolver.Get(-1292026547), this.classCode);
                updateBatch.AddValue(StringResolver.Get(-1292026535), this.taxCode);
                updateBatch.AddValue(StringResolver.Get(-1292026519), this.priceList);

                // A blank currency code is stored as null here, while the insert writes
                // currencyCode as it stands.
                if (this.currencyCode.Trim().Equals(string.Empty) == false)
                {
                    updateBatch.AddValue(StringResolver.Get(-1292026502), this.currencyCode);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.Get(-1292026502), null);
                }

                updateBatch.AddValue(StringResolver.Get(-1292203605), this.tagFilter);

                updateBatch.AddValue(StringResolver.Get(-1292209373), this.subtotalA);

                updateBatch.AddValue(StringResolver.Get(-1292203705), this.subtotalB);
                updateBatch.AddValue(StringResolver.Get(-1292511963), this.subtotalC);
                updateBatch.AddValue(StringResolver.Get(-1292026591), this.subtotalD);
                updateBatch.AddValue(StringResolver.Get(-1292026576), this.subtotalE);
                updateBatch.AddValue(StringResolver.Get(-1292027196), this.subtotalF);
                updateBatch.AddValue(StringResolver.Get(-1292203675), this.dueDate.Date);

                if (this.billAddress.Trim().Equals(string.Empty) == false)
                {
                    updateBatch.AddValue(StringResolver.Get(-1292027180), this.billAddress);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.Get(-1292027180), null);
                }
                if (this.billCity.Trim().Equals(string.Empty) == false)
                {
                    updateBatch.AddValue(StringResolver.Get(-1292027167), this.billCity);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.Get(-1292027167), null);
                }
                if (this.billRegion.Trim().Equals(string.Empty) == false)
                {
                    updateBatch.AddValue(StringResolver.Get(-1292027137), this.billRegion);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.Get(-1292027137), null);
                }
                // A blank lastFolder is stored as null here, while the insert writes it as it
                // stands.
                if (this.lastFolder.Trim().Equals(string.Empty) == false)
                {
                    updateBatch.AddValue(StringResolver.Get(-1292026613), this.lastFolder);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.Get(-1292026613), null);
                }
                updateBatch.AddValue(StringResolver.Get(-1292027255), this.shipAddress);
                updateBatch.AddValue(StringResolver.Get(-1292027228), this.shipCity);
                updateBatch.AddValue(StringResolver.Get(-1292027212), this.shipRegion);
                updateBatch.AddValue(StringResolver.Get(-1292027328), this.amountOne);
                updateBatch.AddValue(StringResolver.Get(-1292027310), this.amountTwo);
                updateBatch.AddValue(StringResolver.Get(-1292027292), this.amountThree);
                updateBatch.AddValue(StringResolver.Get(-1292027274), this.amountFour);

                updateBatch.AddValue(StringResolver.Get(-1292209400), this.tagSelection);

                updateBatch.AddValue(StringResolver.Get(-1292478179), this.discountEdit.EditValue);
                updateBatch.AddValue(StringResolver.Get(-1292745119), this.actionCombo.EditValue);
                updateBatch.AddValue(StringResolver.Get(-1292430117), this.sourceId);
                updateBatch.AddValue(StringResolver.Get(-1292426937), this.paymentTypeEdit.EditValue);

                updateBatch.AddValue(StringResolver.Get(-1292423538), this.referenceNumber);
                updateBatch.AddValue(StringResolver.Get(-1292423437), this.commissionRate);
                updateBatch.AddValue(StringResolver.Get(-1292209339), this.remark);

                if (string.IsNullOrEmpty(this.fixedUnit) == false)
                {
                    updateBatch.AddValue(StringResolver.Get(-1292657885), this.fixedUnit);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.Get(-1292657885), null);
                }
                if (String.IsNullOrEmpty(this.linkedNameBox.Text) == false)
                {
                    updateBatch.AddValue(StringResolver.Get(-1292038313), this.linkedNameBox.Text);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.Get(-1292038313), null);
                }

                // The row is matched by the old documentNumber, so a changed code is written into
                // the key column of the same row.
                updateBatch.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), this.documentNumber, string.Empty);
                updateBatch.EndCommand();

                if (this.isImport == false)
                {
                    DataHelper.SetProgress(20);
                }

                // The stored lines are read through the batch with the old documentNumber as the
                // parameter, so they are found even when the code is being changed.
                linesQuery = StringResolver.Get(-1292013091);
                storedLines = null;
                updateBatch.StartCommand(BatchWriter.BatchOperation.Select);
                updateBatch.SetCommandText(linesQuery);
                updateBatch.AddValue(StringResolver.Get(-1292813033), this.documentNumber);
                // A Fill result above zero shows the save's failure and ends the method here with
                // -1, and the updateBatch already holds the header update without a commit. The
                // Fill runs inside the same batch, so a read failure here leaves the pending header
                // update uncommitted.
                if (updateBatch.Fill(ref storedLines) > 0)
                {
                    text = string.Format(StringResolver.Get(-1292203743), code);

                    if (interactive == true)
                    {
                        DialogLauncher.ShowMessageDialog(text, string.Empty);
                    }

                    message = text;
                    return result;
                }

                // The counter is reset so the first pass reports progress only for lines it
                // removes.
                progress = 0;

                // The first pass removes every stored line whose key is missing from the grid. It
                // reverses its stock, then queues a delete by its line key.
                if (storedLines != null)
                {
                    foreach (DataRow storedLine in storedLines.Rows)
                    {
                        storedLineNo = DataHelper.ToText(storedLine[StringResolver.Get(-1292813052)]);
                        storedUser = DataHelper.ToText(storedLine[StringResolver.Get(-1292819850)]);

                        if (DataHelper.FindRowIndex(lines, StringResolver.Get(-1292813052), storedLineNo) == -1)
                        {
                            storedRow = DataHelper.FindRow(storedLines, StringResolver.Get(-1292813052), storedLineNo);
                            storedQty = DataHelper.ToDecimal(storedRow[StringResolver.Get(-1292803198)]);

                            if (AppSettings.CostingMode == AppSettings.CalculationMode.Average)
                            {
                                // Average costing puts the stored quantity back as a positive
                                // amount on the previous branchCode with the flag false, then
                                // deletes the line's stock record. FIFO reverses the stored
                                // quantity using the FIFO cost kept on the stored row.
                                this.PricingCalculator.PostStock(DataHelper.ToText(storedLine[StringResolver.Get(-1292764032)]), this.branchCode, DataHelper.ToText(storedLine[StringResolver.Get(-1292763996)]), DataHelper.ToDecimal(storedLine[StringResolver.Get(-1292803198)]), DataHelper.ToDecimal(storedLine[StringResolver.Get(-1292534219)]), storedUser, false, ref updateBatch);

                                this.PricingCalculator.DeleteStock(storedLineNo, DataHelper.ToText(storedLine[StringResolver.Get(-1292813033)]), DataHelper.ToText(storedLine[StringResolver.Get(-1292764032)]), ref updateBatch);
                            }
                            else if (AppSettings.CostingMode == AppSettings.CalculationMode.Fifo)
                            {
                                storedItem = DataHelper.ToText(storedRow[StringResolver.Get(-1292764032)]);
                                storedUnit = DataHelper.ToText(storedRow[StringResolver.Get(-1292763996)]);
                                storedFifoCost = DataHelper.ToDecimal(storedRow[StringResolver.Get(-1292338307)]);
                                this.PricingCalculator.ReverseFifoStock(storedLineNo, code, this.branchCode, storedItem, storedQty, storedUnit, storedFifoCost, ref updateBatch);
                            }

                            updateBatch.StartCommand(BatchWriter.BatchOperation.Delete, this.primaryCode);
                            updateBatch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), storedLineNo, string.Empty);
                            updateBatch.EndCommand();

                            progress = progress + 1;
                            if (this.isImport == false)
                            {
                                // Here the bounds passed are 20 and 20, while the second pass
                                // passes 20 and 80.
                                DataHelper.UpdateProgress(lines.Rows.Count, progress, 20, 20);
                            }
                        }
                    }
                }

                // The second pass handles each grid row by the value in its state column, which is
                // compared with three resolved strings, and treats any other value as an unchanged
                // row. It runs only when the stored lines were read.
                if (storedLines != null)
                {
                    progress = 0;

                    foreach (DataRow lineRow in lines.Rows)
                    {
                        lineNo = DataHelper.ToText(lineRow[StringResolver.Get(-1292813052)]);

                        // A changed row rewrites all its columns under its existing key, which
                        // already includes the code prefix, and moves its stock from the old
                        // values to the new ones.
                        if (DataHelper.ToText(lineRow[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793913)) == true)
                        {
                            oldRow = DataHelper.FindRow(storedLines, StringResolver.Get(-1292813052), lineNo);
                            DataHelper.ToText(lineRow[StringResolver.Get(-1292202913)]);
                            oldItem = DataHelper.ToText(oldRow[StringResolver.Get(-1292764032)]);
                            newItem = DataHelper.ToText(lineRow[StringResolver.Get(-1292764032)]);
                            oldUnit = DataHelper.ToText(oldRow[StringResolver.Get(-1292763996)]);
                            newUnit = DataHelper.ToText(lineRow[StringResolver.Get(-1292763996)]);
                            oldQty = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292803198)]);
                            newQty = DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292803198)]);
                            lineUser = DataHelper.ToText(lineRow[StringResolver.Get(-1292819850)]);
                            movementType = DataHelper.ToText(lineRow[StringResolver.Get(-1292658103)]);

                            oldCost = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292534219)]);
                            newCost = DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292534219)]);

                            updateBatch.StartCommand(BatchWriter.BatchOperation.Update, this.primaryCode);
                            updateBatch.AddValue(StringResolver.Get(-1292813052), lineNo);
                            updateBatch.AddValue(StringResolver.Get(-1292813033), code);
                            updateBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(lineRow[StringResolver.Get(-1292803230)]));
                            updateBatch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToText(lineRow[StringResolver.Get(-1292764032)]));
                            updateBatch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292803198)]));
                            updateBatch.AddValue(StringResolver.Get(-1292202819), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292202819)]));
                            updateBatch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToText(lineRow[StringResolver.Get(-1292763996)]));
                            updateBatch.AddValue(StringResolver.Get(-1292764141), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292764141)]));
                            updateBatch.AddValue(StringResolver.Get(-1292874886), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292874886)]));
                            updateBatch.AddValue(StringResolver.Get(-1292875628), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292875628)]));
                            updateBatch.AddValue(StringResolver.Get(-1292875691), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292875691)]));
                            updateBatch.AddValue(StringResolver.Get(-1292875758), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292875758)]));
                            updateBatch.AddValue(StringResolver.Get(-1292790349), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292790349)]));
                            updateBatch.AddValue(StringResolver.Get(-1292875567), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292875567)]));
                            updateBatch.AddValue(StringResolver.Get(-1292820357), System.DateTime.Now);
                            updateBatch.AddValue(StringResolver.Get(-1292202913), DataHelper.ToText(lineRow[StringResolver.Get(-1292202913)]));
                            updateBatch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToText(lineRow[StringResolver.Get(-1292219442)]));
                            updateBatch.AddValue(StringResolver.Get(-1292658063), DataHelper.ToText(lineRow[StringResolver.Get(-1292658063)]));
                            updateBatch.AddValue(StringResolver.Get(-1292022872), DataHelper.ToText(lineRow[StringResolver.Get(-1292022872)]));
                            updateBatch.AddValue(StringResolver.Get(-1292022856), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292022856)]));
                            updateBatch.AddValue(StringResolver.Get(-1292022968), DataHelper.ToText(lineRow[StringResolver.Get(-1292022968)]));
                            updateBatch.AddValue(StringResolver.Get(-1292742063), DataHelper.ToLong(lineRow[StringResolver.Get(-1292742063)]));
                            updateBatch.AddValue(StringResolver.Get(-1292022952), DataHelper.ToText(lineRow[StringResolver.Get(-1292022952)]));
                            updateBatch.AddValue(StringResolver.Get(-1292534219), newCost);
                            updateBatch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToBool(lineRow[StringResolver.Get(-1292744732)]));
                            updateBatch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToText(lineRow[StringResolver.Get(-1292660283)]));

                            if (string.IsNullOrEmpty(DataHelper.ToText(lineRow[StringResolver.Get(-1292745024)])) == false)
                            {
                                updateBatch.AddValue(StringResolver.Get(-1292657885), DataHelper.ToText(lineRow[StringResolver.Get(-1292745024)]));
                            }
                            else
                            {
                                updateBatch.AddValue(StringResolver.Get(-1292657885), null);
                            }

                            updateBatch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineNo, string.Empty);
                            updateBatch.EndCommand();

                            if (AppSettings.CostingMode == AppSettings.CalculationMode.Average)
                            {
                                // Average costing transfers the stored item, unit, quantity and
                                // cost out of the previous branchCode and posts the new unit, the
                                // negated new quantity and the new cost to the branch now
                                // selected.
                                this.PricingCalculator.TransferStock(oldItem, this.branchCode, oldUnit, oldQty, oldCost, this.categoryCombo.Text, newUnit, (-1) * newQty, newCost, lineUser, true, ref updateBatch);
                                if (movementType.Equals(StringResolver.Get(-1292826732)) == true)
                                {
                                    this.PricingCalculator.PostInventoryMovement(DataHelper.ToText(lineRow[StringResolver.Get(-1292813052)]), code, postDate, this.originalKey, lineUser, this.categoryCombo.EditValue.ToString(), DataHelper.ToText(lineRow[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292803198)]), DataHelper.ToText(lineRow[StringResolver.Get(-1292763996)]), newCost, ref updateBatch);
                                }
                            }
                            else if (AppSettings.CostingMode == AppSettings.CalculationMode.Fifo)
                            {
                                // FIFO costing passes the old quantity, unit and FIFO cost with
                                // the new quantity and unit, so UpdateFifoStock can adjust the
                                // line by the difference.
                                oldFifoCost = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292338307)]);
                                this.PricingCalculator.UpdateFifoStock(lineNo, code, newItem, lineUser, this.branchCode, oldQty, oldUnit, oldFifoCost, this.categoryCombo.EditValue.ToString(), newQty, newUnit, ref updateBatch);
                            }
                        }
                        else if (DataHelper.ToText(lineRow[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793909)) == true)
                        {
                            addItem = DataHelper.ToText(lineRow[StringResolver.Get(-1292764032)]);
                            addUnit = DataHelper.ToText(lineRow[StringResolver.Get(-1292763996)]);
                            addQty = DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292803198)]);
                            addUser = DataHelper.ToText(lineRow[StringResolver.Get(-1292819850)]);
                            addMovementType = DataHelper.ToText(lineRow[StringResolver.Get(-1292658103)]);
                            addLineNo = code + DataHelper.ToText(lineRow[StringResolver.Get(-1292813052)]);

                            addCost = DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292534219)]);

                            updateBatch.StartCommand(BatchWriter.BatchOperation.Insert, this.primaryCode);
                            updateBatch.AddValue(StringResolver.Get(-1292813052), addLineNo);
                            updateBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(lineRow[StringResolver.Get(-1292803230)]));
                            updateBatch.AddValue(StringResolver.Get(-1292813033), code);
                            updateBatch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToText(lineRow[StringResolver.Get(-1292764032)]));
                            updateBatch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292803198)]));
                            updateBatch.AddValue(StringResolver.Get(-1292202819), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292202819)]));
                            updateBatch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToText(lineRow[StringResolver.Get(-1292763996)]));
                            updateBatch.AddValue(StringResolver.Get(-1292764141), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292764141)]));
                            updateBatch.AddValue(StringResolver.Get(-1292874886), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292874886)]));
                            updateBatch.AddValue(StringResolver.Get(-1292875628), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292875628)]));
                            updateBatch.AddValue(StringResolver.Get(-1292875691), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292875691)]));
                            updateBatch.AddValue(StringResolver.Get(-1292875758), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292875758)]));
                            updateBatch.AddValue(StringResolver.Get(-1292790349), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292790349)]));
                            updateBatch.AddValue(StringResolver.Get(-1292875567), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292875567)]));
                            updateBatch.AddValue(StringResolver.Get(-1292820357), System.DateTime.Now);
                            updateBatch.AddValue(StringResolver.Get(-1292202913), DataHelper.ToText(lineRow[StringResolver.Get(-1292202913)]));
                            updateBatch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToText(lineRow[StringResolver.Get(-1292219442)]));
                            updateBatch.AddValue(StringResolver.Get(-1292658063), DataHelper.ToText(lineRow[StringResolver.Get(-1292658063)]));
                            updateBatch.AddValue(StringResolver.Get(-1292022872), DataHelper.ToText(lineRow[StringResolver.Get(-1292022872)]));
                            updateBatch.AddValue(StringResolver.Get(-1292022856), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292022856)]));
                            updateBatch.AddValue(StringResolver.Get(-1292022968), DataHelper.ToText(lineRow[StringResolver.Get(-1292022968)]));
                            updateBatch.AddValue(StringResolver.Get(-1292742063), DataHelper.ToLong(lineRow[StringResolver.Get(-1292742063)]));
                            updateBatch.AddValue(StringResolver.Get(-1292022952), DataHelper.ToText(lineRow[StringResolver.Get(-1292022952)]));
                            updateBatch.AddValue(StringResolver.Get(-1292534219), addCost);
                            updateBatch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToBool(lineRow[StringResolver.Get(-1292744732)]));
                            updateBatch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToText(lineRow[StringResolver.Get(-1292660283)]));

                            if (string.IsNullOrEmpty(DataHelper.ToText(lineRow[StringResolver.Get(-1292745024)])) == false)
                            {
                                updateBatch.AddValue(StringResolver.Get(-1292657885), DataHelper.ToText(lineRow[StringResolver.Get(-1292745024)]));
                            }
                            else
                            {
                                updateBatch.AddValue(StringResolver.Get(-1292657885), null);
                            }

                            updateBatch.EndCommand();

                            if (AppSettings.CostingMode == AppSettings.CalculationMode.Average)
                            {
                                this.PricingCalculator.PostStock(addItem, this.categoryCombo.Text, addUnit, (-1) * addQty, addCost, addUser, true, ref updateBatch);

                                if (addMovementType.Equals(StringResolver.Get(-1292826732)) == true)
                                {
                                    this.PricingCalculator.PostInventoryMovement(addLineNo, code, postDate, this.originalKey, addUser, this.categoryCombo.EditValue.ToString(), DataHelper.ToText(lineRow[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292803198)]), DataHelper.ToText(lineRow[StringResolver.Get(-1292763996)]), addCost, ref updateBatch);
                                }
                            }
                            else if (AppSettings.CostingMode == AppSettings.CalculationMode.Fifo)
                            {
                                this.PricingCalculator.PostFifoStock(addLineNo, code, this.categoryCombo.Text, addUser, addItem, addQty, addUnit, ref updateBatch);
                            }
                        }
                        else if (DataHelper.ToText(lineRow[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292127580)) == true)
                        {
                            deletedRow = DataHelper.FindRow(storedLines, StringResolver.Get(-1292813052), lineNo);
                            deletedItem = DataHelper.ToText(lineRow[StringResolver.Get(-1292764032)]);
                            deletedUnit = DataHelper.ToText(lineRow[StringResolver.Get(-1292763996)]);
                            deletedQty = DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292803198)]);
                            deletedUser = DataHelper.ToText(lineRow[StringResolver.Get(-1292819850)]);
                            string deletedMovementType = DataHelper.ToText(lineRow[StringResolver.Get(-1292658103)]);
                            deletedLineNo = DataHelper.ToText(lineRow[StringResolver.Get(-1292813052)]);
                            deletedCost = DataHelper.ToDecimal(deletedRow[StringResolver.Get(-1292534219)]);

                            if (deletedMovementType.Equals(StringResolver.Get(-1292826732)) == true)
                            {
                                this.PricingCalculator.PostInventoryMovement(deletedLineNo, code, postDate, this.originalKey, deletedUser, this.categoryCombo.EditValue.ToString(), deletedItem, deletedQty, deletedUnit, deletedCost, ref updateBatch);
                            }
                        }
                        else
                        {
                            System.Data.DataRow currentRow = DataHelper.FindRow(storedLines, StringResolver.Get(-1292813052), lineNo);
                            currentItem = DataHelper.ToText(currentRow[StringResolver.Get(-1292764032)]);
                            DataHelper.ToText(lineRow[StringResolver.Get(-1292764032)]);
                            currentOldUnit = DataHelper.ToText(currentRow[StringResolver.Get(-1292763996)]);
                            currentUnit = DataHelper.ToText(lineRow[StringResolver.Get(-1292763996)]);
                            currentOldQty = DataHelper.ToDecimal(currentRow[StringResolver.Get(-1292803198)]);
                            currentQty = DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292803198)]);
                            currentUser = DataHelper.ToText(lineRow[StringResolver.Get(-1292819850)]);
                            currentMovementType = DataHelper.ToText(lineRow[StringResolver.Get(-1292658103)]);
                            currentOldCost = DataHelper.ToDecimal(currentRow[StringResolver.Get(-1292534219)]);
                            currentCost = DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292534219)]);

                            updateBatch.StartCommand(BatchWriter.BatchOperation.Update, this.primaryCode);
                            updateBatch.AddValue(StringResolver.Get(-1292813052), lineNo);
                            updateBatch.AddValue(StringResolver.Get(-1292813033), code);
                            updateBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(lineRow[StringResolver.Get(-1292803230)]));
                            updateBatch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineNo, string.Empty);
                            updateBatch.EndCommand();

                            // Stock is transferred for an unchanged row only under Average costing
                            // and only when the branch changed from branchCode to the current
                            // selection.
                            if (this.branchCode.Equals(this.categoryCombo.Text) == false && AppSettings.CostingMode == AppSettings.CalculationMode.Average)
                            {
                                this.PricingCalculator.TransferStock(currentItem, this.branchCode, currentOldUnit, currentOldQty, currentOldCost, this.categoryCombo.Text, currentUnit, (-1) * currentQty, currentCost, currentUser, true, ref updateBatch);
                            }

                            if (currentMovementType.Equals(StringResolver.Get(-1292826732)) == true && AppSettings.CostingMode == AppSettings.CalculationMode.Average)
                            {
                                this.PricingCalculator.PostInventoryMovement(DataHelper.ToText(lineRow[StringResolver.Get(-1292813052)]), code, postDate, this.originalKey, currentUser, this.categoryCombo.EditValue.ToString(), DataHelper.ToText(lineRow[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292803198)]), DataHelper.ToText(lineRow[StringResolver.Get(-1292763996)]), currentCost, ref updateBatch);
                            }
                        }

                        progress = progress + 1;
                        if (this.isImport == false)
                        {
                            DataHelper.UpdateProgress(lines.Rows.Count, progress, 20, 80);
                        }
                    }
                }

                // With both passes queued, the stored table is no longer needed and progress jumps
                // to 100 before the rename and the postings.
                storedLines = null;
                if (this.isImport == false)
                {
                    DataHelper.SetProgress(100);
                }

                // The rename, release order and payment postings follow the same rules as in New
                // mode, except that old payments are deleted first.
                if (this.documentNumber.Equals(code) == false)
                {
                    this.StatusReporter.Rename(this.documentNumber, code, ref updateBatch);
                }

                if (this.WriteReleaseOrder(ref updateBatch) == -1)
                {
                    return result;
                }

                if ((bool)this.isSaved == true)
                {
                    // Payments under the old documentNumber are deleted before the new one is
                    // posted, so a re-save replaces them instead of adding another.
                    this.PricingCalculator.DeletePayments(this.documentNumber, this.companyCode2, ref updateBatch);

                    if (this.subtotalB != 0)
                    {
                        this.PricingCalculator.PostPayment(code, this.shipMethod, postDate, this.companyCode2, this.subtotalB, this.itemLookup.EditValue.ToString(), this.descriptionEdit.EditValue.ToString(), StringResolver.Get(-1292023726), ref updateBatch);
                    }
                }

                if (this.commissionRate > 0 && this.referenceNumber.Equals(StringResolver.Get(-1292812448)) == true)
                {
                    editRoundingCode = code + StringResolver.Get(-1292027364);
                    this.PricingCalculator.PostPayment(editRoundingCode, this.shipMethod, postDate, this.companyCode2, this.commissionRate, this.itemLookup.EditValue.ToString(), this.descriptionEdit.EditValue.ToString(), StringResolver.Get(-1292021688), ref updateBatch);
                }

                // All journal entries of the old documentNumber are deleted before the journal is
                // posted again, so the lines below replace the earlier ones.
                this.JournalService.DeleteEntries(this.documentNumber, ref updateBatch);

                if (this.actionCombo.Text.Equals(StringResolver.Get(-1292612818)) == true)
                {
                    balanceValue = 0m;
                }

                // The same capped credit is used as on insert: cost 60, subtotalB 10 and subtotalA
                // 40 give 40, while subtotalA 70 gives 50.
                editCreditAmount = 0;
                if (this.subtotalA > 0)
                {
                    if (costValue - this.subtotalB >= this.subtotalA)
                    {
                        editCreditAmount = this.subtotalA;
                    }
                    if (costValue - this.subtotalB < this.subtotalA)
                    {
                        editCreditAmount = costValue - this.subtotalB;
                    }
                }

                editJournalText = string.Empty;
                editSubAccount = string.Empty;
                editJournalText = StringResolver.Get(-1292013537) + code + StringResolver.Get(-1292503569) + this.focusEdit.Text;

                this.PostAdjustmentEntries(ref updateBatch, editJournalText, StringResolver.Get(-1292813270), StringResolver.Get(-1292826844), postDate);
                this.PostAdjustmentEntries(ref updateBatch, editJournalText, StringResolver.Get(-1292804116), StringResolver.Get(-1292826764), postDate);
                this.PostAdjustmentEntries(ref updateBatch, editJournalText, StringResolver.Get(-1292507960), StringResolver.Get(-1292826844), postDate);
                this.PostAdjustmentEntries(ref updateBatch, editJournalText, StringResolver.Get(-1292507371), StringResolver.Get(-1292826844), postDate);

                // The journal is rebuilt with the same calls and amounts as on insert, and
                // lineCounter carries on from its current field value.
                this.JournalService.PostLines(string.Empty, 0m, string.Empty, ref this.lineCounter, this.categoryFilter, totalValue, StringResolver.Get(-1292826844), 0, this.brandFilter, markupValue, StringResolver.Get(-1292826844), 0, this.tagSelection, this.tagFilter, StringResolver.Get(-1292826764), 0, this.regionFilter, balanceValue, StringResolver.Get(-1292826764), 0, this.channelFilter, editCreditAmount, StringResolver.Get(-1292826764), 0, this.termsCode, this.subtotalC, StringResolver.Get(-1292826764), 0, this.taxCode, this.subtotalD, StringResolver.Get(-1292826764), 0, this.priceList, this.subtotalE, StringResolver.Get(-1292826764), 0, this.shipMethod, this.subtotalB, StringResolver.Get(-1292826764), 0, this.markupAccount, markupValue, StringResolver.Get(-1292826844), 0, this.markupOffsetAccount, markupValue, string.Empty, 0, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), editJournalText, Convert.ToString(this.descriptionEdit.EditValue), Convert.ToString(this.typeCombo.EditValue), Convert.ToDecimal(this.rateEdit.EditValue), DefaultOptions.BaseCurrency, this.companyCode2, ref updateBatch);
                this.lineCounter++;
                this.JournalService.PostLine(this.currencyCode, this.subtotalF, StringResolver.Get(-1292826764), this.lineCounter, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), editJournalText, Convert.ToString(this.descriptionEdit.EditValue), Convert.ToString(this.typeCombo.EditValue), Convert.ToDecimal(this.rateEdit.EditValue), DefaultOptions.BaseCurrency, string.Empty, ref updateBatch);
                this.lineCounter++;
                this.JournalService.PostLine(this.lastFolder, paymentTypeValue, StringResolver.Get(-1292826844), this.lineCounter, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), editJournalText, Convert.ToString(this.descriptionEdit.EditValue), Convert.ToString(this.typeCombo.EditValue), Convert.ToDecimal(this.rateEdit.EditValue), DefaultOptions.BaseCurrency, string.Empty, ref updateBatch);

                // The commission pair follows the same rules as on insert, so an edit re-posts it
                // after the delete above.
                if (this.commissionRate > 0)
                {
                    if (this.referenceNumber.Equals(StringResolver.Get(-1292812448)) == true)
                    {
                        editRoundDebit = 0m;
                        editRoundCredit = 0m;

                        editRoundDebit = this.commissionRate;
                        editRoundCredit = 0m;

                        editSubAccount = string.Empty;
                        if ((bool)this.JournalService.RequiresSubAccount(this.channelFilter) == true)
                        {
                            editSubAccount = this.addSubAccount;
                        }
                        this.lineCounter++;
                        this.JournalService.PostEntry(this.lineCounter, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), editJournalText, this.channelFilter, StringResolver.Get(-1292826764), editRoundDebit, editRoundCredit, Convert.ToString(this.descriptionEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.BaseCurrency, editSubAccount, ref updateBatch);

                        editRoundDebit = 0m;
                        editRoundCredit = this.commissionRate;

                        this.lineCounter++;
                        editSubAccount = string.Empty;
                        if ((bool)this.JournalService.RequiresSubAccount(this.shipMethod) == true)
                        {
                            editSubAccount = this.addSubAccount;
                        }
                        this.JournalService.PostEntry(this.lineCounter, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), editJournalText, this.shipMethod, StringResolver.Get(-1292826844), editRoundDebit, editRoundCredit, Convert.ToString(this.descriptionEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.BaseCurrency, editSubAccount, ref updateBatch);
                    }
                    else if (this.referenceNumber.Equals(StringResolver.Get(-1292827428)) == true)
                    {
                        editDeductDebit = 0m;
                        editDeductCredit = 0m;

                        editDeductDebit = this.commissionRate;
                        editDeductCredit = 0m;

                        editSubAccount = string.Empty;
                        if ((bool)this.JournalService.RequiresSubAccount(this.channelFilter) == true)
                        {
                            editSubAccount = this.deductSubAccount;
                        }
                        this.lineCounter++;
                        this.JournalService.PostEntry(this.lineCounter, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), editJournalText, this.channelFilter, StringResolver.Get(-1292826764), editDeductDebit, editDeductCredit, Convert.ToString(this.descriptionEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.BaseCurrency, editSubAccount, ref updateBatch);

                        editDeductDebit = 0m;
                        editDeductCredit = this.commissionRate;

                        this.lineCounter++;
                        this.JournalService.PostEntry(this.lineCounter, code, StringResolver.Get(-1292826708), postDate, StringResolver.Get(-1292814171), editJournalText, this.remark, StringResolver.Get(-1292826844), editDeductDebit, editDeductCredit, Convert.ToString(this.descriptionEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.BaseCurrency, string.Empty, ref updateBatch);
                    }
                }
                // This single commit carries the header update, the line changes, the stock
                // postings, the deletes and the new payments and journal lines together.
                status = updateBatch.Commit(out errorText);
                updateBatch = null;

                if (status == 0)
                {
                    // On success the same baseline is stored as after an insert, so the next edit
                    // compares against the code, branch and date just saved.
                    this.isSaved = false;
                    this.documentNumber = code;
                    this.branchCode = this.categoryCombo.Text;
                    this.modifiedDate = this.orderDate.DateTime;

                    if (this.isImport == false)
                    {
                        AuditLog.Write(AuditLog.AuditAction.Invoice, this.originalKey, StringResolver.Get(-1292009777), string.Empty, code, AuditLog.AuditSource.Edit, AccessChecker.AccessLevel2, AppSettings.BranchId, DataHelper.GetDeviceName(), AppSettings.UserName, System.DateTime.Now, AppInfo.ProductName, System.Windows.Forms.Application.ProductVersion, this.authorizationReference);
                    }

                    this.LoadRecord(code);

                    text = string.Format(StringResolver.Get(-1292803327), code);
                    message = text;
                    if (interactive == true)
                    {
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    this.editMode = DataHelper.EditMode.View;
                    this.UpdateControlState();

                    if (this.isImport == false)
                    {
                        this.RefreshList();
                    }

                    if (this.isImport == false)
                    {
                        DataHelper.SetStatus(Messages.StatusReady);
                    }

                    // Progress is set to 100 a second time after the reload and the list refresh.
                    if (this.isImport == false)
                    {
                        DataHelper.SetProgress(100);
                    }

                    result = 0;
                }
                else
                {
                    // A failed edit leaves editMode unchanged for every status, unlike the insert
                    // path, and returns 1 with the commit error as the message.
                    text = string.Format(StringResolver.Get(-1292203743), code);

                    if (interactive == true)
                    {
                        DialogLauncher.ShowMessageDialog(text, errorText);
                    }

                    message = errorText;
                    result = 1;
                }

                break;
        }

        // Only the two commit branches reach this return with 0 or 1; a mode other than New or
        // Edit returns the initial -1.
        return result;
    }
}
