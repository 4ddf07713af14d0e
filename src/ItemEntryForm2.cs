/*
 * Validates an item entry form and saves it as one batched transaction made of a header row,
 * detail lines, stock or cost postings, balance changes, typed entries and journal entries.
 * ValidateAndSave first runs permission, date, required-field, total and account checks, and
 * returns -1 at the first failure. Up to that point no batch exists. It then branches on editMode.
 * New inserts everything under the entered or generated code. Edit reads the stored lines for the
 * previous key in searchKey, reverses lines the grid no longer holds, updates or inserts the rest,
 * and rewrites the journal. A successful commit resets searchKey, branchCode2 and
 * transactionDateValue, which the next edit compares against.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

public sealed partial class ItemEntryForm2 : DevExpress.XtraEditors.XtraForm
{

    /// <summary>
    /// Returns -1 when a permission check, a validation or an approval stops the save, 0 when the
    /// batch commits, and 1 when the commit reports failure. The Edit path also returns -1 when
    /// reading the stored lines fails. Most validation dialogs appear whatever showMessages says.
    /// Only the date check, the period and editability checks, the success message and the
    /// Edit-mode failure dialog honour it. The message out value is filled only on some of these
    /// paths.
    /// </summary>
    private int ValidateAndSave(bool showMessages, out string message)
    {
        // message stays empty on most early returns. Callers that inspect it after a -1 result
        // cannot assume it explains the failure.
        message = string.Empty;
        // result keeps its initial -1 through every validation return. Only the commit outcome
        // sets it to 0 or 1.
        int result = -1;
        string text = string.Empty;
        string errorText = string.Empty;
        // status is reused with different meanings. For RecordExists, 1 means found and 0 means
        // missing. For ValidateLedger, 1 means stop. For Commit, 0 means success and -2 is handled
        // separately in New mode.
        int status;

        // Reset on every call before any check can return, so a value left over from an earlier
        // save never carries into this one.
        this.deductedTotal = decimal.Zero;
        // The modify-permission check runs only in Edit mode, and only when neither
        // auditSuppressed nor reloadRequested is set. Its out parameter fills licenseStatus, which
        // is later written to the header row, but only when it is non-empty.
        if (this.editMode == DataHelper.EditMode.Edit && !this.auditSuppressed && !this.reloadRequested && !this.licenseGuard.CheckPermission(StringResolver.Get(-1292017893), AccessChecker.AccessLevel.Modify, true, out this.licenseStatus))
        {
            return result;
        }

        // This access check runs in every mode. It is made against the creditAccount table name
        // and the current branch code, and a refusal returns -1 without a message from this
        // method.
        AccessChecker2 accessChecker = new AccessChecker2(AppContext.CurrentUser, this.moduleKey);
        if (!accessChecker.HasAccess(this.creditAccount, StringResolver.Get(-1292817311), StringResolver.Get(-1292806155), this.branchCode))
        {
            return result;
        }

        text = string.Empty;
        status = -1;
        // The trimmed code is captured once here. In New mode it is replaced after AssignNextCode
        // generates a code. Both branches use this value for every row they write.
        string code = this.codeEdit.Text.Trim();
        // The transaction date is checked before any field is read. The showMessages flag is
        // passed through so this check decides on its own whether to display its error.
        if (!Messages.CheckTransactionDate(this.transactionDate.DateTime, showMessages, out errorText))
        {
            return result;
        }

        // Required fields are checked in a fixed order: code, date, customer, category, then grid
        // lines. Only the first missing field is reported, and its control receives focus.
        if (this.codeEdit.Text.Trim().Equals(string.Empty))
        {
            text = StringResolver.Get(-1292802673);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.codeEdit.Focus();
            // Because code holds the trimmed text and the trimmed text is empty here, this clears
            // whitespace-only input from the box.
            this.codeEdit.EditValue = code;
            return result;
        }

        if (this.transactionDate.EditValue == null)
        {
            text = StringResolver.Get(-1292802648);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.transactionDate.Focus();
            return result;
        }

        // Convert.ToString returns an empty string for a null EditValue, so an unselected lookup
        // and a blank one both fail this check.
        if (Convert.ToString(this.customerLookUp.EditValue).Trim().Equals(string.Empty))
        {
            text = StringResolver.Get(-1292026745);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.customerLookUp.Focus();
            return result;
        }

        if (this.categoryCombo.EditValue == null)
        {
            text = StringResolver.Get(-1292803440);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.categoryCombo.Focus();
            return result;
        }

        // The cast requires the grid to be bound to a DataTable. A null source and a table with
        // zero rows are rejected with the same message.
        DataTable lines = (DataTable)this.itemGrid.DataSource;
        if (lines == null)
        {
            text = StringResolver.Get(-1292782358);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return result;
        }
        if (lines.Rows.Count == 0)
        {
            text = StringResolver.Get(-1292782358);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return result;
        }

        // Both sides are rounded to AppSettings.DecimalPlaces with Math.Round's default to-even
        // rule before comparing. With 2 places, a tax of 150.001 rounds to 150.00. A charge of
        // 100.004, extra of 0 and paid of 50 sum to 150.004, which also rounds to 150.00. The
        // values therefore match.
        if (Math.Round(Convert.ToDecimal(this.taxEdit.EditValue), AppSettings.DecimalPlaces) != Math.Round(Convert.ToDecimal(this.chargeEdit.EditValue) + Convert.ToDecimal(this.extraEdit.EditValue) + Convert.ToDecimal(this.paidEdit.EditValue), AppSettings.DecimalPlaces))
        {
            text = StringResolver.Get(-1292194364);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.paymentEdit.Focus();
            return result;
        }

        if (Math.Round(Convert.ToDecimal(this.taxEdit.EditValue), AppSettings.DecimalPlaces) < Math.Round(Convert.ToDecimal(this.paidEdit.EditValue) + Convert.ToDecimal(this.chargeEdit.EditValue) + Convert.ToDecimal(this.extraEdit.EditValue), AppSettings.DecimalPlaces))
        {
            text = StringResolver.Get(-1292018912);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.paymentEdit.Focus();
            return result;
        }

        // Paid must equal the rounded result of SumPendingAmounts. With 2 places and to-even
        // rounding, a paid value of 200 matches a pending sum of 199.995, because 199.995 rounds
        // to 200.00. The message is always set, but the dialog and refocus happen only when
        // auditSuppressed is false.
        if (Math.Round(Convert.ToDecimal(this.paidEdit.EditValue), AppSettings.DecimalPlaces) != Math.Round(this.SumPendingAmounts(), AppSettings.DecimalPlaces))
        {
            text = StringResolver.Get(-1292018912);
            message = text;
            if (!this.auditSuppressed)
            {
                MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.paymentEdit.Focus();
            }
            return result;
        }

        // The whole type and account validation block is skipped when auditSuppressed is set.
        if (!this.auditSuppressed)
        {
            // In Edit mode only values that differ from their saved baselines are re-checked, so
            // an unchanged type or supplier account is not validated again.
            if (this.editMode == DataHelper.EditMode.Edit)
            {
                // branchCode2 holds the type text from the last successful save or load. The type
                // is checked only when that baseline exists and the combo now holds something
                // else.
                if (this.branchCode2 != string.Empty && this.typeCombo.EditValue.ToString() != this.branchCode2)
                {
                    bool valid = this.auditLogger.IsTypeValid(this.typeCombo.EditValue.ToString());
                    text = string.Empty;
                    if (!valid)
                    {
                        text = StringResolver.Get(-1292018830);
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.typeCombo.Focus();
                        // On an invalid type the combo is reverted to the saved baseline, so the
                        // form returns to a value that was valid when it was stored.
                        this.typeCombo.EditValue = this.branchCode2;
                        return result;
                    }
                }
                // Each supplier field is checked only when it is non-empty and differs from its
                // payee counterpart. The error text is built from a resolved prefix, the offending
                // value and a resolved suffix.
                if (this.supplierName != string.Empty && this.payeeName != this.supplierName)
                {
                    bool valid = this.auditLogger.IsAccountValid(this.supplierName);
                    text = string.Empty;
                    if (!valid)
                    {
                        text = StringResolver.Get(-1292174707) + this.supplierName + StringResolver.Get(-1292203314);
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }
                if (this.supplierCity != string.Empty && this.payeeCity != this.supplierCity)
                {
                    bool valid = this.auditLogger.IsAccountValid(this.supplierCity);
                    text = string.Empty;
                    if (!valid)
                    {
                        text = StringResolver.Get(-1292174707) + this.supplierCity + StringResolver.Get(-1292203314);
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }
                if (this.supplierPhone != string.Empty && this.payeePhone != this.supplierPhone)
                {
                    bool valid = this.auditLogger.IsAccountValid(this.supplierPhone);
                    text = string.Empty;
                    if (!valid)
                    {
                        text = StringResolver.Get(-1292174707) + this.supplierPhone + StringResolver.Get(-1292203314);
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }
                if (this.supplierFax != string.Empty && this.payeeFax != this.supplierFax)
                {
                    bool valid = this.auditLogger.IsAccountValid(this.supplierFax);
                    text = string.Empty;
                    if (!valid)
                    {
                        text = StringResolver.Get(-1292174707) + this.supplierFax + StringResolver.Get(-1292203314);
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }
            }
            else
            {
                // Outside Edit mode the type is always validated, with no baseline comparison. On
                // failure it is still reset to branchCode2.
                bool valid = this.auditLogger.IsTypeValid(this.typeCombo.EditValue.ToString());
                text = string.Empty;
                if (!valid)
                {
                    text = StringResolver.Get(-1292018830);
                    MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.typeCombo.Focus();
                    this.typeCombo.EditValue = this.branchCode2;
                    return result;
                }
                // The name and city checks keep the payee comparison used in Edit mode.
                if (this.supplierName != string.Empty && this.payeeName != this.supplierName)
                {
                    valid = this.auditLogger.IsAccountValid(this.supplierName);
                    text = string.Empty;
                    if (!valid)
                    {
                        text = StringResolver.Get(-1292174707) + this.supplierName + StringResolver.Get(-1292203314);
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }
                if (this.supplierCity != string.Empty && this.payeeCity != this.supplierCity)
                {
                    valid = this.auditLogger.IsAccountValid(this.supplierCity);
                    text = string.Empty;
                    if (!valid)
                    {
                        text = StringResolver.Get(-1292174707) + this.supplierCity + StringResolver.Get(-1292203314);
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }
                // In this branch phone and fax are validated whenever they are non-empty, without
                // comparing them to the payee values.
                if (this.supplierPhone != string.Empty)
                {
                    valid = this.auditLogger.IsAccountValid(this.supplierPhone);
                    text = string.Empty;
                    if (!valid)
                    {
                        text = StringResolver.Get(-1292174707) + this.supplierPhone + StringResolver.Get(-1292203314);
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }
                if (this.supplierFax != string.Empty)
                {
                    valid = this.auditLogger.IsAccountValid(this.supplierFax);
                    text = string.Empty;
                    if (!valid)
                    {
                        text = StringResolver.Get(-1292174707) + this.supplierFax + StringResolver.Get(-1292203314);
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }
            }
        }

        // Progress moves to 10 once validation of form values is complete. The bar is never
        // touched when auditSuppressed is set.
        if (!this.auditSuppressed)
        {
            DataHelper.SetProgress(10);
        }

        // The amounts are read once here and reused by the checks below and by the journal
        // entries. Convert.ToDecimal turns a null EditValue into zero, so empty editors count as
        // 0.
        decimal chargeAmount = Convert.ToDecimal(this.chargeEdit.EditValue);
        decimal extraAmount = Convert.ToDecimal(this.extraEdit.EditValue);
        decimal paidAmount = Convert.ToDecimal(this.paidEdit.EditValue);
        decimal netAmount = Convert.ToDecimal(this.taxEdit.EditValue);
        decimal adjustmentAmount = Convert.ToDecimal(this.adjustmentEdit.EditValue);
        decimal discountAmount = Convert.ToDecimal(this.discountEdit.EditValue);
        decimal noteAmount = Convert.ToDecimal(this.noteEdit.EditValue);

        // A negative net amount is refused outright, whatever the other totals are.
        if (netAmount < decimal.Zero)
        {
            text = StringResolver.Get(-1292203289);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return result;
        }

        // This check compares the raw, unrounded values, unlike the rounded comparisons earlier in
        // the method.
        if (chargeAmount + extraAmount + paidAmount < netAmount)
        {
            text = StringResolver.Get(-1292203356);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return result;
        }

        // Ledger validation applies only in Standard costing mode. A status of 1 stops the save.
        // The explanatory message is set only when auditSuppressed is on, because otherwise
        // ValidateLedger is the one responsible for any feedback.
        if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
        {
            status = this.ValidateLedger(false);
            if (status == 1)
            {
                if (this.auditSuppressed)
                {
                    text = StringResolver.Get(-1292203864);
                    message = text;
                }
                return result;
            }
        }

        // FindInvalidEntry scans pendingTable2 using a resolved column name. A non-empty return
        // names the offending entry, which is placed between two resolved strings in the dialog.
        if (!this.auditSuppressed)
        {
            string invalidEntry = this.balancePoster.FindInvalidEntry(this.pendingTable2, StringResolver.Get(-1292522082));
            if (!string.IsNullOrEmpty(invalidEntry))
            {
                text = StringResolver.Get(-1292194501) + invalidEntry + StringResolver.Get(-1292019551);
                MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return result;
            }
        }

        // entryDate defaults to the local clock. New mode overwrites it with the picked date or
        // server time, and Edit mode overwrites it with the picker value.
        DateTime entryDate = DateTime.Now;
        int counter = 0;

        // itemRows collects one ItemRow per grid line, holding its code, reference and amount. It
        // is built before the mode branch because both the insert and the update pass it to
        // CostCalculator2.psn for the header.
        ArrayList itemRows = new ArrayList();
        foreach (DataRow row in lines.Rows)
        {
            Records.ItemRow item = new Records.ItemRow();
            item.Code = DataHelper.ToStr(row[StringResolver.Get(-1292764032)]);
            item.Reference = DataHelper.ToStr(row[StringResolver.Get(-1292764272)]);
            item.Amount = DataHelper.ToDec(row[StringResolver.Get(-1292813691)]);
            itemRows.Add(item);
        }

        // Only New and Edit write anything. Any other editMode falls through both branches and
        // returns -1 after all validation has passed.
        if (this.editMode == DataHelper.EditMode.New)
        {
            // The code is compared to a reserved value after Trim and ToUpper, so case does not
            // matter. AssignNextCode then writes a generated code into codeEdit, and code is
            // re-read from it.
            if (this.codeEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582))
            {
                this.AssignNextCode();
                code = this.codeEdit.Text.Trim();
            }

            // A new code must be unused in both the live table and the archive table. A status of
            // 1 from either lookup refuses the save and names the code in the message.
            status = this.dataAccess.RecordExists(this.creditAccount, StringResolver.Get(-1292813033), code);
            if (status == 1)
            {
                text = string.Format(StringResolver.Get(-1292803575), code);
                MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.codeEdit.Focus();
                return result;
            }

            status = this.dataAccess.RecordExists(this.archiveTable, StringResolver.Get(-1292813033), code);
            if (status == 1)
            {
                text = string.Format(StringResolver.Get(-1292803575), code);
                MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.codeEdit.Focus();
                return result;
            }

            // When the date picker is editable, its day is combined with the current clock time.
            // For example, a picked date of 5 March and a clock of 14:07:32 give 5 March 14:07:32.
            // A read-only picker uses the calculator's server time instead.
            if (!this.transactionDate.Properties.ReadOnly)
            {
                entryDate = new DateTime(this.transactionDate.DateTime.Year, this.transactionDate.DateTime.Month, this.transactionDate.DateTime.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            }
            else
            {
                entryDate = this.calculator.GetServerTime();
            }

            // When the grid has linked rows, the entry date must lie within the edit period
            // checked against detailsTable. The refusal text becomes message, and the dialog
            // honours showMessages.
            if (DataHelper.HasLinkedRows(lines))
            {
                string periodError = this.auditLogger.CheckEditPeriod(this.detailsTable, entryDate);
                if (periodError != string.Empty)
                {
                    text = periodError;
                    message = text;
                    if (showMessages)
                    {
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return result;
                }
            }

            // CheckEditable returns an empty string when the save may proceed. Any other text is a
            // refusal and is reused directly as the message.
            text = this.auditLogger.CheckEditable(this.searchKey, entryDate, this.branchCode);
            if (text != string.Empty)
            {
                message = text;
                if (showMessages)
                {
                    MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return result;
            }

            // From here every write is queued on this batch, and nothing reaches the database
            // until Commit. No return occurs between this point and the commit.
            BatchWriter batch = new BatchWriter();
            batch.Begin();
            // The header insert targets creditAccount. Each AddValue pairs a resolved column name
            // with a value, and AddRow closes the row.
            batch.SetTable(BatchWriter.BatchOperation.Insert, this.creditAccount);
            batch.AddValue(StringResolver.Get(-1292813033), code);
            batch.AddValue(StringResolver.Get(-1292803106), this.codeEdit2.EditValue);
            batch.AddValue(StringResolver.Get(-1292199483), this.typeCombo.EditValue);
            batch.AddValue(StringResolver.Get(-1292807496), entryDate);
            batch.AddValue(StringResolver.Get(-1292819850), this.branchCode);
            batch.AddValue(StringResolver.Get(-1292803160), this.customerLookUp.EditValue);
            // In the insert, the supplier columns are added only when their values are non-blank,
            // so a blank value is simply not part of the row.
            if (!Convert.ToString(this.supplierLookUp.EditValue).Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.Get(-1292181257), this.supplierLookUp.EditValue);
            }
            if (!this.supplierCity.Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.Get(-1292026482), this.supplierCity);
            }
            if (!this.supplierPhone.Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.Get(-1292026465), this.supplierPhone);
            }
            if (!this.supplierFax.Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.Get(-1292026452), this.supplierFax);
            }
            batch.AddValue(StringResolver.Get(-1292812728), this.categoryCombo.EditValue);
            batch.AddValue(StringResolver.Get(-1292803073), this.rateEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292807592), this.remarkEdit.EditValue.ToString());
            batch.AddValue(StringResolver.Get(-1292203910), this.referenceOne);
            batch.AddValue(StringResolver.Get(-1292204022), this.referenceTwo);
            batch.AddValue(StringResolver.Get(-1292782082), this.totalEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292209551), this.balanceEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292426856), this.adjustmentEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292875567), this.discountEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292203979), this.noteEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292203579), this.taxEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292803177), this.userEdit.EditValue);
            // This timestamp is the local clock at save time. It is separate from entryDate, which
            // may carry a picked day or server time.
            batch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
            batch.AddValue(StringResolver.Get(-1292203566), this.addressLine);
            batch.AddValue(StringResolver.Get(-1292203551), this.cityName);
            batch.AddValue(StringResolver.Get(-1292203535), this.postalCode);
            batch.AddValue(StringResolver.Get(-1292203635), this.phoneNumber);
            batch.AddValue(StringResolver.Get(-1292203619), this.faxNumber);
            batch.AddValue(StringResolver.Get(-1292512559), this.emailAddress);
            batch.AddValue(StringResolver.Get(-1292026435), this.contactName);
            batch.AddValue(StringResolver.Get(-1292026547), this.bankName);
            batch.AddValue(StringResolver.Get(-1292203605), this.accountName);
            batch.AddValue(StringResolver.Get(-1292209373), this.chargeEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292203705), this.extraEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292511963), this.paidEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292027328), this.discountOne);
            batch.AddValue(StringResolver.Get(-1292027310), this.discountTwo);
            batch.AddValue(StringResolver.Get(-1292027292), this.discountThree);
            batch.AddValue(StringResolver.Get(-1292027274), this.discountFour);
            batch.AddValue(StringResolver.Get(-1292209400), this.statusText);
            batch.AddValue(StringResolver.Get(-1292803173), AppSettings.UserId);
            batch.AddValue(StringResolver.Get(-1292507589), DataHelper.GetHostName());
            // The value from CostCalculator2.psn for the entry date, customer, tax value and item
            // list is negated before it is stored. A result of 250 is stored as -250.
            batch.AddValue(StringResolver.Get(-1292699722), CostCalculator2.psn(entryDate, this.customerLookUp.EditValue.ToString(), Convert.ToDecimal(this.taxEdit.EditValue), itemRows) * decimal.MinusOne);
            batch.AddValue(StringResolver.Get(-1292478179), this.amountEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292745119), this.modeCombo.EditValue);
            if (!this.receiptEdit.Text.Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.Get(-1292195147), this.receiptEdit.Text);
            }
            batch.AddValue(StringResolver.Get(-1292127474), this.linkedReference);
            // The unit column is always present in the row. It is written as null when
            // fallbackUnit is empty.
            if (!string.IsNullOrEmpty(this.fallbackUnit))
            {
                batch.AddValue(StringResolver.Get(-1292657885), this.fallbackUnit);
            }
            else
            {
                batch.AddValue(StringResolver.Get(-1292657885), null);
            }
            // licenseStatus comes from the permission check's out parameter. It is written only
            // when it is non-empty.
            if (!string.IsNullOrEmpty(this.licenseStatus))
            {
                batch.AddValue(StringResolver.Get(-1292803254), this.licenseStatus);
            }
            // The header row is closed before any detail rows are queued, so it comes first in the
            // batch.
            batch.AddRow();

            if (!this.auditSuppressed)
            {
                DataHelper.SetProgress(20);
            }

            // A second pass over the grid queues one detail insert per line, followed by that
            // line's stock or cost postings.
            foreach (DataRow row in lines.Rows)
            {
                string itemCode = DataHelper.ToStr(row[StringResolver.Get(-1292764032)]);
                string unit = DataHelper.ToStr(row[StringResolver.Get(-1292763996)]);
                decimal quantity = DataHelper.ToDec(row[StringResolver.Get(-1292803198)]);
                string lineBranch = DataHelper.ToStr(row[StringResolver.Get(-1292819850)]);
                decimal cost = DataHelper.ToDec(row[StringResolver.Get(-1292534219)]);
                // The stored line key is the header code followed by the grid's own key value. For
                // example, code A100 and a grid key of 3 give A1003. Postings below use the same
                // composite key.
                string lineKey = code + DataHelper.ToStr(row[StringResolver.Get(-1292813052)]);

                // The table is set again for every line because the posting calls below receive
                // the same batch by ref and can queue their own rows between detail inserts.
                batch.SetTable(BatchWriter.BatchOperation.Insert, this.debitAccount);
                batch.AddValue(StringResolver.Get(-1292813052), lineKey);
                batch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
                batch.AddValue(StringResolver.Get(-1292813033), code);
                batch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToStr(row[StringResolver.Get(-1292764032)]));
                batch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDec(row[StringResolver.Get(-1292803198)]));
                batch.AddValue(StringResolver.Get(-1292202819), DataHelper.ToDec(row[StringResolver.Get(-1292202819)]));
                batch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToStr(row[StringResolver.Get(-1292763996)]));
                batch.AddValue(StringResolver.Get(-1292764141), DataHelper.ToDec(row[StringResolver.Get(-1292764141)]));
                batch.AddValue(StringResolver.Get(-1292874886), DataHelper.ToDec(row[StringResolver.Get(-1292874886)]));
                batch.AddValue(StringResolver.Get(-1292790349), DataHelper.ToDec(row[StringResolver.Get(-1292790349)]));
                batch.AddValue(StringResolver.Get(-1292875567), DataHelper.ToDec(row[StringResolver.Get(-1292875567)]));
                batch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
                batch.AddValue(StringResolver.Get(-1292202913), DataHelper.ToStr(row[StringResolver.Get(-1292202913)]));
                batch.AddValue(StringResolver.Get(-1292149384), DataHelper.ToStr(row[StringResolver.Get(-1292149384)]));
                batch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToStr(row[StringResolver.Get(-1292219442)]));
                batch.AddValue(StringResolver.Get(-1292534219), cost);
                batch.AddValue(StringResolver.Get(-1292127566), DataHelper.ToStr(row[StringResolver.Get(-1292127566)]));
                batch.AddValue(StringResolver.Get(-1292127334), DataHelper.ToDec(row[StringResolver.Get(-1292127334)]));
                // The date column goes through ToDbDate, while the other columns use ToStr, ToDec
                // or ToInt, matching each column's stored type.
                batch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToDbDate(row[StringResolver.Get(-1292744732)]));
                batch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToStr(row[StringResolver.Get(-1292660283)]));
                // The unit column is filled from a separate source column. An empty source becomes
                // an explicit null.
                if (!string.IsNullOrEmpty(DataHelper.ToStr(row[StringResolver.Get(-1292745024)])))
                {
                    batch.AddValue(StringResolver.Get(-1292657885), DataHelper.ToStr(row[StringResolver.Get(-1292745024)]));
                }
                else
                {
                    batch.AddValue(StringResolver.Get(-1292657885), null);
                }
                batch.AddRow();

                // The net price is the line price minus whatever CalculateDiscount returns for
                // that price, the discount and the unit. A price of 100 with a computed discount
                // of 12 gives 88.
                decimal netPrice = DataHelper.ToDec(row[StringResolver.Get(-1292764141)]) - this.calculator.CalculateDiscount(DataHelper.ToDec(row[StringResolver.Get(-1292764141)]), DataHelper.ToDec(row[StringResolver.Get(-1292875567)]), DataHelper.ToStr(row[StringResolver.Get(-1292745024)]));
                decimal lineQuantity = DataHelper.ToDec(row[StringResolver.Get(-1292745063)]);
                // The balance is read from the form for every line, so all lines post against the
                // same header balance.
                decimal balance = Convert.ToDecimal(this.balanceEdit.EditValue);

                // Standard costing posts stock and then a movement for the line. Average costing
                // posts a single movement that includes the reference and unit code. Other costing
                // modes post nothing for the line.
                if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
                {
                    this.calculator.PostStock(lineKey, code, entryDate, this.branchCode, this.typeCombo.EditValue.ToString(), DataHelper.ToStr(row[StringResolver.Get(-1292764032)]), DataHelper.ToDec(row[StringResolver.Get(-1292803198)]), DataHelper.ToStr(row[StringResolver.Get(-1292763996)]), netPrice, lineQuantity, balance, cost, ref batch);
                    this.calculator.PostMovement(itemCode, this.typeCombo.Text, unit, quantity, cost, lineBranch, false, ref batch);
                }
                else if (AppSettings.CostingMode == AppSettings.CalculationMode.Average)
                {
                    string reference = DataHelper.ToStr(row[StringResolver.Get(-1292127566)]);
                    this.calculator.PostMovement(lineKey, code, reference, entryDate, this.branchCode, this.typeCombo.Text, DataHelper.ToStr(row[StringResolver.Get(-1292764193)]), DataHelper.ToDec(row[StringResolver.Get(-1292803198)]), DataHelper.ToStr(row[StringResolver.Get(-1292763996)]), netPrice, lineQuantity, balance, ref batch);
                }

                // counter is passed with the total row count to ShowProgress with bounds 20 and
                // 80, following the SetProgress(20) above.
                counter++;
                if (!this.auditSuppressed)
                {
                    DataHelper.ShowProgress((decimal)lines.Rows.Count, counter, 20, 80);
                }
            }

            // References still stored under the previous key are renamed to the new code whenever
            // the two differ.
            if (!this.searchKey.Equals(code))
            {
                this.stockUpdater.RenameReference(this.searchKey, code, ref batch);
            }

            // Lines and balance changes are queued after all detail rows and postings, still on
            // the same uncommitted batch.
            this.SaveLines(ref batch);
            this.PostBalanceChanges(ref batch, code);

            // The deposit is posted only when flagged and non-zero. The flag is cleared only after
            // the batch commits, so it is not posted twice.
            if (this.depositPending.Equals(true))
            {
                if (Convert.ToDecimal(this.extraEdit.EditValue) != decimal.Zero)
                {
                    // The advance is posted under the new code, for the extra amount, the customer
                    // and the second code field.
                    this.calculator.PostAdvance(code, this.faxNumber, entryDate, this.branchCode, Convert.ToDecimal(this.extraEdit.EditValue), this.customerLookUp.EditValue.ToString(), this.codeEdit2.EditValue.ToString(), StringResolver.Get(-1292019590), ref batch);
                }
            }

            string remark = this.remarkEdit.Text;
            // Three typed-entry groups are posted with different resolved type and side values.
            // The first and third share the same side value.
            this.PostTypedEntries(ref batch, remark, StringResolver.Get(-1292813270), StringResolver.Get(-1292826764), entryDate);
            this.PostTypedEntries(ref batch, remark, StringResolver.Get(-1292804116), StringResolver.Get(-1292826844), entryDate);
            this.PostTypedEntries(ref batch, remark, StringResolver.Get(-1292507371), StringResolver.Get(-1292826764), entryDate);

            // The summary is saved only when auditSuppressed is off. Suppressed saves commit
            // without it.
            if (!this.auditSuppressed)
            {
                this.SaveSummary(ref batch);
            }

            // Each four-value group is an account, an amount, a side value and 0. Groups with
            // empty or null accounts carry zero amounts. sequenceNumber is passed by ref, so the
            // call can advance it before the two entries that follow.
            this.journalWriter.WriteJournal(string.Empty, decimal.Zero, string.Empty, ref this.sequenceNumber,
                this.cityName, discountAmount, StringResolver.Get(-1292826764), 0,
                this.postalCode, noteAmount, StringResolver.Get(-1292826764), 0,
                this.statusText, this.accountName, StringResolver.Get(-1292826844), 0,
                this.addressLine, adjustmentAmount, StringResolver.Get(-1292826844), 0,
                this.phoneNumber, chargeAmount, StringResolver.Get(-1292826844), 0,
                this.emailAddress, paidAmount, StringResolver.Get(-1292826844), 0,
                this.faxNumber, extraAmount, StringResolver.Get(-1292826844), 0,
                string.Empty, decimal.Zero, string.Empty, 0,
                string.Empty, decimal.Zero, string.Empty, 0,
                this.roundingAccount, noteAmount, StringResolver.Get(-1292826764), 0,
                null, decimal.Zero, null, 0,
                code, StringResolver.Get(-1292826708), entryDate, StringResolver.Get(-1292814171), remark, Convert.ToString(this.codeEdit2.EditValue), Convert.ToString(this.categoryCombo.EditValue), Convert.ToDecimal(this.rateEdit.EditValue), DefaultOptions.JournalType, this.branchCode, ref batch);
            // The two entries that follow each carry the sum of the four discounts, under
            // different side values. Discounts of 10, 5, 0 and 0 give 15 in each entry.
            this.sequenceNumber++;
            this.journalWriter.WriteJournal(this.contactName, this.discountOne + this.discountTwo + this.discountThree + this.discountFour, StringResolver.Get(-1292826844), this.sequenceNumber, code, StringResolver.Get(-1292826708), entryDate, StringResolver.Get(-1292814171), remark, Convert.ToString(this.codeEdit2.EditValue), Convert.ToString(this.categoryCombo.EditValue), Convert.ToDecimal(this.rateEdit.EditValue), DefaultOptions.JournalType, string.Empty, ref batch);
            this.sequenceNumber++;
            this.journalWriter.WriteJournal(this.bankName, this.discountOne + this.discountTwo + this.discountThree + this.discountFour, StringResolver.Get(-1292826764), this.sequenceNumber, code, StringResolver.Get(-1292826708), entryDate, StringResolver.Get(-1292814171), remark, Convert.ToString(this.codeEdit2.EditValue), Convert.ToString(this.categoryCombo.EditValue), Convert.ToDecimal(this.rateEdit.EditValue), DefaultOptions.JournalType, string.Empty, ref batch);
            // The sequence is reset to 0 so the next save starts numbering journal entries from
            // the beginning.
            this.sequenceNumber = 0;

            // Commit runs the whole queued batch. A status of 0 is success, and errorText receives
            // the failure text otherwise. The local reference is cleared afterwards.
            status = batch.Commit(out errorText);
            batch = null;
            if (status == 0)
            {
                if (!this.auditSuppressed)
                {
                    // The audit record marks the entry as added and carries the user, host,
                    // workstation, module and application version. It is not written for
                    // suppressed saves.
                    AuditLog.Write(AuditLog.AuditAction.Save, this.branchCode, StringResolver.Get(-1292019711), string.Empty, code, AuditLog.AuditSource.Added, AccessChecker.AccessLevel2,
                        AppSettings.UserId, DataHelper.GetHostName(), AppSettings.Workstation, DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, this.licenseStatus);
                }
                // Under approval mode the new code is recorded as both the current and the
                // previous key.
                if (AppSettings.ApprovalMode == AppSettings.AccessMode.Approval)
                {
                    ConfirmDialog confirm = new ConfirmDialog(AppContext.CurrentUser);
                    confirm.RecordApproval(this.branchCode, this.editMode, code, code);
                }
                this.depositPending = false;
                // These three values become the baselines that the next edit compares with: the
                // key for renames, the type for movement reposting and the date for restocking.
                this.searchKey = code;
                this.branchCode2 = this.typeCombo.Text;
                this.transactionDateValue = this.transactionDate.DateTime;
                if (!this.auditSuppressed)
                {
                    // The header is reloaded from the database under the saved code, so the form
                    // shows the stored state.
                    this.LoadHeader(code);
                }

                // message is assigned before any period warning is appended, so callers receive
                // the success text without the warning that the dialog shows.
                text = string.Format(StringResolver.Get(-1292803327), code);
                message = text;
                if (showMessages)
                {
                    if (!this.auditSuppressed)
                    {
                        string warning = this.auditLogger.GetPeriodWarning(entryDate);
                        if (warning != string.Empty)
                        {
                            text += warning;
                        }
                    }
                    MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // After saving, the form switches to View mode. In New mode the summary is
                // refreshed even for suppressed saves.
                this.editMode = DataHelper.EditMode.View;
                this.ApplyEditMode();
                this.RefreshSummary();

                if (!this.auditSuppressed)
                {
                    DataHelper.SetStatus(Messages.Ready);
                }

                result = 0;
            }
            else
            {
                // A commit status of -2 switches the form to Edit mode. Any failure returns 1, and
                // in New mode the failure dialog is shown whatever showMessages says.
                if (status == -2)
                {
                    this.editMode = DataHelper.EditMode.Edit;
                }
                result = 1;

                message = errorText;
                text = string.Format(StringResolver.Get(-1292203743), code);
                DialogLauncher.ShowMessageDialog(text, errorText);
            }
        }
        else if (this.editMode == DataHelper.EditMode.Edit)
        {
            // Edit saves first ask for approval through the dialog. Cancel ends the save with -1
            // before any further check runs.
            ConfirmDialog confirm = new ConfirmDialog(AppContext.CurrentUser);
            if (confirm.RequestApproval(this, this.branchCode, this.editMode, this.searchKey) == ConfirmDialog.ApprovalResult.Cancel)
            {
                return result;
            }

            // The reserved code value that triggers generation in New mode is refused in Edit
            // mode.
            if (this.codeEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582))
            {
                text = string.Format(StringResolver.Get(-1292803850), code);
                MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.codeEdit.Focus();
                return result;
            }

            // A status of 0 means the record under the previous key no longer exists. The form
            // drops to Blank mode rather than saving.
            status = this.dataAccess.RecordExists(this.creditAccount, StringResolver.Get(-1292813033), this.searchKey);
            if (status == 0)
            {
                text = string.Format(StringResolver.Get(-1292803927), this.searchKey);
                MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.editMode = DataHelper.EditMode.Blank;
                this.ApplyEditMode();
                return result;
            }

            // A renamed code must be unused in both the live and archive tables. A rename is
            // refused outright when the lines have linked rows, and the code box is restored to
            // the previous key.
            if (!code.Equals(this.searchKey))
            {
                status = this.dataAccess.RecordExists(this.creditAccount, StringResolver.Get(-1292813033), code);
                if (status == 1)
                {
                    text = string.Format(StringResolver.Get(-1292803575), code);
                    MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.codeEdit.Focus();
                    return result;
                }

                status = this.dataAccess.RecordExists(this.archiveTable, StringResolver.Get(-1292813033), code);
                if (status == 1)
                {
                    text = string.Format(StringResolver.Get(-1292803575), code);
                    MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.codeEdit.Focus();
                    return result;
                }

                if (DataHelper.HasLinkedRows(lines))
                {
                    text = string.Format(StringResolver.Get(-1292192043), code);
                    MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.codeEdit.Focus();
                    this.codeEdit.Text = this.searchKey;
                    return result;
                }
            }

            DateTime selectedDate = this.transactionDate.DateTime;
            // The entry date copies the picker's date and time down to whole seconds, so any
            // milliseconds in the picker value are dropped.
            entryDate = new DateTime(selectedDate.Year, selectedDate.Month, selectedDate.Day, selectedDate.Hour, selectedDate.Minute, selectedDate.Second);

            if (DataHelper.HasLinkedRows(lines))
            {
                string periodError = this.auditLogger.CheckEditPeriod(this.detailsTable, entryDate);
                if (periodError != string.Empty)
                {
                    text = periodError;
                    message = text;
                    if (showMessages)
                    {
                        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return result;
                }
            }

            text = this.auditLogger.CheckEditable(this.searchKey, entryDate, this.branchCode);
            if (text != string.Empty)
            {
                message = text;
                if (showMessages)
                {
                    MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return result;
            }

            // The header update targets the row with the previous key and writes the new code into
            // the key column.
            BatchWriter batch = new BatchWriter();
            batch.Begin();
            batch.SetTable(BatchWriter.BatchOperation.Update, this.creditAccount);
            batch.AddValue(StringResolver.Get(-1292813033), code);
            batch.AddValue(StringResolver.Get(-1292807496), entryDate);
            batch.AddValue(StringResolver.Get(-1292819850), this.branchCode);
            batch.AddValue(StringResolver.Get(-1292803160), this.customerLookUp.EditValue);
            // Unlike the insert, an empty supplier lookup is written as an explicit null.
            if (!Convert.ToString(this.supplierLookUp.EditValue).Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.Get(-1292181257), this.supplierLookUp.EditValue);
            }
            else
            {
                batch.AddValue(StringResolver.Get(-1292181257), null);
            }
            if (!this.supplierCity.Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.Get(-1292026482), this.supplierCity);
            }
            if (!this.supplierPhone.Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.Get(-1292026465), this.supplierPhone);
            }
            if (!this.supplierFax.Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.Get(-1292026452), this.supplierFax);
            }
            batch.AddValue(StringResolver.Get(-1292812728), this.categoryCombo.EditValue);
            batch.AddValue(StringResolver.Get(-1292803073), this.rateEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292199483), this.typeCombo.EditValue);
            batch.AddValue(StringResolver.Get(-1292807592), this.remarkEdit.EditValue.ToString());
            batch.AddValue(StringResolver.Get(-1292203910), this.referenceOne);
            batch.AddValue(StringResolver.Get(-1292204022), this.referenceTwo);
            batch.AddValue(StringResolver.Get(-1292782082), this.totalEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292209551), this.balanceEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292426856), this.adjustmentEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292875567), this.discountEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292203979), this.noteEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292203579), this.taxEdit.EditValue);
            // The user and timestamp columns are written only for non-suppressed saves. The user
            // column used here differs from the one the insert writes.
            if (!this.auditSuppressed)
            {
                batch.AddValue(StringResolver.Get(-1292804050), this.userEdit.EditValue);
                batch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
            }
            batch.AddValue(StringResolver.Get(-1292203566), this.addressLine);
            batch.AddValue(StringResolver.Get(-1292203551), this.cityName);
            batch.AddValue(StringResolver.Get(-1292203535), this.postalCode);
            batch.AddValue(StringResolver.Get(-1292203635), this.phoneNumber);
            batch.AddValue(StringResolver.Get(-1292203619), this.faxNumber);
            batch.AddValue(StringResolver.Get(-1292512559), this.emailAddress);
            batch.AddValue(StringResolver.Get(-1292026435), this.contactName);
            batch.AddValue(StringResolver.Get(-1292026547), this.bankName);
            batch.AddValue(StringResolver.Get(-1292203605), this.accountName);
            batch.AddValue(StringResolver.Get(-1292209373), this.chargeEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292203705), this.extraEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292511963), this.paidEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292027328), this.discountOne);
            batch.AddValue(StringResolver.Get(-1292027310), this.discountTwo);
            batch.AddValue(StringResolver.Get(-1292027292), this.discountThree);
            batch.AddValue(StringResolver.Get(-1292027274), this.discountFour);
            batch.AddValue(StringResolver.Get(-1292209400), this.statusText);
            // The psn-based column is recalculated only when neither reloadRequested nor
            // auditSuppressed is set. Otherwise it is not part of the update.
            if (!this.reloadRequested && !this.auditSuppressed)
            {
                batch.AddValue(StringResolver.Get(-1292699722), CostCalculator2.psn(entryDate, this.customerLookUp.EditValue.ToString(), Convert.ToDecimal(this.taxEdit.EditValue), itemRows) * decimal.MinusOne);
            }
            batch.AddValue(StringResolver.Get(-1292478179), this.amountEdit.EditValue);
            batch.AddValue(StringResolver.Get(-1292745119), this.modeCombo.EditValue);
            if (!this.receiptEdit.Text.Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.Get(-1292195147), this.receiptEdit.Text);
            }
            batch.AddValue(StringResolver.Get(-1292127474), this.linkedReference);
            if (!string.IsNullOrEmpty(this.fallbackUnit))
            {
                batch.AddValue(StringResolver.Get(-1292657885), this.fallbackUnit);
            }
            else
            {
                batch.AddValue(StringResolver.Get(-1292657885), null);
            }
            if (!string.IsNullOrEmpty(this.licenseStatus))
            {
                batch.AddValue(StringResolver.Get(-1292803254), this.licenseStatus);
            }
            // The condition matches on the previous key, searchKey, so the row is still found when
            // the code is being renamed.
            batch.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), this.searchKey, string.Empty);
            batch.AddRow();

            if (!this.auditSuppressed)
            {
                // Progress moves to 20 once the header update is queued.
                DataHelper.SetProgress(20);
            }

            // The batch is switched to a select that reads the stored detail lines for the
            // previous key into savedLines. The old values are needed to reverse or adjust
            // postings.
            string query = StringResolver.Get(-1292021981);
            DataTable savedLines = null;
            batch.SetOperation(BatchWriter.BatchOperation.Select);
            batch.SetQuery(query);
            batch.AddValue(StringResolver.Get(-1292813033), this.searchKey);
            // If the fill returns a positive value, the save stops with the save's error, and the
            // header update already queued is never committed.
            if (batch.Fill(ref savedLines) > 0)
            {
                text = string.Format(StringResolver.Get(-1292203743), code);
                message = text;
                if (showMessages)
                {
                    DialogLauncher.ShowMessageDialog(text, string.Empty);
                }
                return result;
            }

            // counter is reset here, but the removal loop below does not advance it. Progress
            // counts only grid rows.
            counter = 0;
            if (savedLines != null)
            {
                // Stored lines whose key no longer appears in the grid are reversed and then
                // deleted.
                foreach (DataRow saved in savedLines.Rows)
                {
                    string lineKey = DataHelper.ToStr(saved[StringResolver.Get(-1292813052)]);
                    string lineBranch = DataHelper.ToStr(saved[StringResolver.Get(-1292819850)]);
                    // FindRowIndex returns -1 when no grid row carries this stored key.
                    if (DataHelper.FindRowIndex(lines, StringResolver.Get(-1292813052), lineKey) == -1)
                    {
                        // Ledger postings for the removed line are rebuilt before its stock
                        // reversal is queued.
                        this.RebuildLedgerPostings(DataHelper.ToStr(saved[StringResolver.Get(-1292813052)]), ref batch);
                        if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
                        {
                            // In Standard mode the stock movement is reversed by negating the
                            // stored quantity under the previous type, branchCode2. A second call
                            // is then queued with the Reverse flag.
                            this.calculator.PostMovement(DataHelper.ToStr(saved[StringResolver.Get(-1292764032)]), this.branchCode2, DataHelper.ToStr(saved[StringResolver.Get(-1292763996)]), decimal.MinusOne * DataHelper.ToDec(saved[StringResolver.Get(-1292803198)]), DataHelper.ToDec(saved[StringResolver.Get(-1292534219)]), lineBranch, false, ref batch);
                            this.calculator.PostMovement(lineKey, code, this.currencyCode, PriceCalculator.PostingFlag.Reverse, ref batch);
                        }
                        else if (AppSettings.CostingMode == AppSettings.CalculationMode.Average)
                        {
                            // In Average mode the reversal uses the stored line's own price,
                            // discount, unit, amount and receipt columns, not the grid values.
                            decimal netPrice = DataHelper.ToDec(saved[StringResolver.Get(-1292764389)]) - this.calculator.CalculateDiscount(DataHelper.ToDec(saved[StringResolver.Get(-1292764389)]), DataHelper.ToDec(saved[StringResolver.Get(-1292745129)]), DataHelper.ToStr(saved[StringResolver.Get(-1292657885)]));
                            decimal lineQuantity = DataHelper.ToDec(saved[StringResolver.Get(-1292745063)]);
                            string reference = DataHelper.ToStr(saved[StringResolver.Get(-1292764272)]);
                            string unitCode = DataHelper.ToStr(saved[StringResolver.Get(-1292764193)]);
                            decimal amount = DataHelper.ToDec(saved[StringResolver.Get(-1292813691)]);
                            string receipt = DataHelper.ToStr(saved[StringResolver.Get(-1292195147)]);
                            this.calculator.PostMovement(receipt, lineKey, code, this.branchCode2, unitCode, amount, reference, netPrice, lineQuantity, ref batch);
                        }
                        // The stored line is deleted by its key after its reversals are queued.
                        batch.SetTable(BatchWriter.BatchOperation.Delete, this.debitAccount);
                        batch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineKey, string.Empty);
                        batch.AddRow();
                    }
                }
            }

            // Both loops run only when the select produced a table.
            if (savedLines != null)
            {
                counter = 0;
                foreach (DataRow row in lines.Rows)
                {
                    string lineKey = DataHelper.ToStr(row[StringResolver.Get(-1292813052)]);
                    string rowState = DataHelper.ToStr(row[StringResolver.Get(-1292789343)]);
                    // Rows in this state rewrite every detail column and repost using both old and
                    // new values.
                    if (rowState.Equals(StringResolver.Get(-1292793913)))
                    {
                        // The stored copy of the line supplies the old item, unit, quantity and
                        // cost that the movement below offsets.
                        DataRow saved = DataHelper.FindRow(savedLines, StringResolver.Get(-1292813052), lineKey);
                        string oldItem = DataHelper.ToStr(saved[StringResolver.Get(-1292764032)]);
                        string newItem = DataHelper.ToStr(row[StringResolver.Get(-1292764032)]);
                        string oldUnit = DataHelper.ToStr(saved[StringResolver.Get(-1292763996)]);
                        string newUnit = DataHelper.ToStr(row[StringResolver.Get(-1292763996)]);
                        decimal oldQuantity = DataHelper.ToDec(saved[StringResolver.Get(-1292803198)]);
                        decimal newQuantity = DataHelper.ToDec(row[StringResolver.Get(-1292803198)]);
                        string lineBranch = DataHelper.ToStr(row[StringResolver.Get(-1292819850)]);
                        decimal newCost = DataHelper.ToDec(row[StringResolver.Get(-1292534219)]);
                        decimal oldCost = DataHelper.ToDec(saved[StringResolver.Get(-1292534219)]);

                        batch.SetTable(BatchWriter.BatchOperation.Update, this.debitAccount);
                        batch.AddValue(StringResolver.Get(-1292813052), lineKey);
                        batch.AddValue(StringResolver.Get(-1292813033), code);
                        batch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
                        batch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToStr(row[StringResolver.Get(-1292764032)]));
                        batch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDec(row[StringResolver.Get(-1292803198)]));
                        batch.AddValue(StringResolver.Get(-1292202819), DataHelper.ToDec(row[StringResolver.Get(-1292202819)]));
                        batch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToStr(row[StringResolver.Get(-1292763996)]));
                        batch.AddValue(StringResolver.Get(-1292764141), DataHelper.ToDec(row[StringResolver.Get(-1292764141)]));
                        batch.AddValue(StringResolver.Get(-1292874886), DataHelper.ToDec(row[StringResolver.Get(-1292874886)]));
                        batch.AddValue(StringResolver.Get(-1292790349), DataHelper.ToDec(row[StringResolver.Get(-1292790349)]));
                        batch.AddValue(StringResolver.Get(-1292875567), DataHelper.ToDec(row[StringResolver.Get(-1292875567)]));
                        batch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
                        batch.AddValue(StringResolver.Get(-1292202913), DataHelper.ToStr(row[StringResolver.Get(-1292202913)]));
                        batch.AddValue(StringResolver.Get(-1292149384), DataHelper.ToStr(row[StringResolver.Get(-1292149384)]));
                        batch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToStr(row[StringResolver.Get(-1292219442)]));
                        batch.AddValue(StringResolver.Get(-1292534219), newCost);
                        batch.AddValue(StringResolver.Get(-1292127566), DataHelper.ToStr(row[StringResolver.Get(-1292127566)]));
                        batch.AddValue(StringResolver.Get(-1292127334), DataHelper.ToDec(row[StringResolver.Get(-1292127334)]));
                        batch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToDbDate(row[StringResolver.Get(-1292744732)]));
                        batch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToStr(row[StringResolver.Get(-1292660283)]));
                        if (!string.IsNullOrEmpty(DataHelper.ToStr(row[StringResolver.Get(-1292745024)])))
                        {
                            batch.AddValue(StringResolver.Get(-1292657885), DataHelper.ToStr(row[StringResolver.Get(-1292745024)]));
                        }
                        else
                        {
                            batch.AddValue(StringResolver.Get(-1292657885), null);
                        }
                        // The update matches on the stored line key, which is written back
                        // unchanged. Grid keys for these rows already carry the code prefix.
                        batch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineKey, string.Empty);
                        batch.AddRow();

                        decimal netPrice = DataHelper.ToDec(row[StringResolver.Get(-1292764141)]) - this.calculator.CalculateDiscount(DataHelper.ToDec(row[StringResolver.Get(-1292764141)]), DataHelper.ToDec(row[StringResolver.Get(-1292875567)]), DataHelper.ToStr(row[StringResolver.Get(-1292745024)]));
                        decimal lineQuantity = DataHelper.ToDec(row[StringResolver.Get(-1292745063)]);
                        decimal balance = Convert.ToDecimal(this.balanceEdit.EditValue);

                        if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
                        {
                            this.calculator.RepostStock(lineKey, code, entryDate, this.branchCode, this.typeCombo.EditValue.ToString(), DataHelper.ToStr(row[StringResolver.Get(-1292764032)]), DataHelper.ToDec(row[StringResolver.Get(-1292803198)]), DataHelper.ToStr(row[StringResolver.Get(-1292763996)]), netPrice, lineQuantity, balance, newCost, ref batch);
                            // A single movement call carries the negated old quantity under the
                            // old type and the new quantity under the current type, so the net
                            // effect is the difference between the two.
                            this.calculator.PostMovement(oldItem, this.branchCode2, oldUnit, decimal.MinusOne * oldQuantity, oldCost, this.typeCombo.Text, newUnit, newQuantity, newCost, lineBranch, false, ref batch);
                        }
                        else if (AppSettings.CostingMode == AppSettings.CalculationMode.Average)
                        {
                            // The old net price uses the discount unit from the saved row.
                            decimal oldNetPrice = DataHelper.ToDec(saved[StringResolver.Get(-1292764141)]) - this.calculator.CalculateDiscount(DataHelper.ToDec(saved[StringResolver.Get(-1292764141)]), DataHelper.ToDec(saved[StringResolver.Get(-1292875567)]), DataHelper.ToStr(saved[StringResolver.Get(-1292657885)]));
                            decimal oldLineQuantity = DataHelper.ToDec(saved[StringResolver.Get(-1292745063)]);
                            string reference = DataHelper.ToStr(row[StringResolver.Get(-1292149384)]);
                            this.calculator.PostMovement(lineKey, code, reference, newItem, this.branchCode2, oldQuantity, oldUnit, oldNetPrice, oldLineQuantity, this.typeCombo.Text, newQuantity, newUnit, netPrice, lineQuantity, ref batch);
                        }
                    }
                    else if (rowState.Equals(StringResolver.Get(-1292793909)))
                    {
                        // Rows in this state are inserted like new lines. Their key gets the
                        // header code prefix, just as the New branch builds keys.
                        string itemCode = DataHelper.ToStr(row[StringResolver.Get(-1292764032)]);
                        string unit = DataHelper.ToStr(row[StringResolver.Get(-1292763996)]);
                        decimal quantity = DataHelper.ToDec(row[StringResolver.Get(-1292803198)]);
                        string lineBranch = DataHelper.ToStr(row[StringResolver.Get(-1292819850)]);
                        decimal cost = DataHelper.ToDec(row[StringResolver.Get(-1292534219)]);
                        // The composite key is built exactly as in the New branch. With code A100
                        // and a grid key of 7 it is A1007.
                        string newKey = code + DataHelper.ToStr(row[StringResolver.Get(-1292813052)]);

                        batch.SetTable(BatchWriter.BatchOperation.Insert, this.debitAccount);
                        batch.AddValue(StringResolver.Get(-1292813052), newKey);
                        batch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
                        batch.AddValue(StringResolver.Get(-1292813033), code);
                        batch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToStr(row[StringResolver.Get(-1292764032)]));
                        batch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDec(row[StringResolver.Get(-1292803198)]));
                        batch.AddValue(StringResolver.Get(-1292202819), DataHelper.ToDec(row[StringResolver.Get(-1292202819)]));
                        batch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToStr(row[StringResolver.Get(-1292763996)]));
                        batch.AddValue(StringResolver.Get(-1292764141), DataHelper.ToDec(row[StringResolver.Get(-1292764141)]));
                        batch.AddValue(StringResolver.Get(-1292874886), DataHelper.ToDec(row[StringResolver.Get(-1292874886)]));
                        batch.AddValue(StringResolver.Get(-1292790349), DataHelper.ToDec(row[StringResolver.Get(-1292790349)]));
                        batch.AddValue(StringResolver.Get(-1292875567), DataHelper.ToDec(row[StringResolver.Get(-1292875567)]));
                        batch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
                        batch.AddValue(StringResolver.Get(-1292202913), DataHelper.ToStr(row[StringResolver.Get(-1292202913)]));
                        batch.AddValue(StringResolver.Get(-1292149384), DataHelper.ToStr(row[StringResolver.Get(-1292149384)]));
                        batch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToStr(row[StringResolver.Get(-1292219442)]));
                        batch.AddValue(StringResolver.Get(-1292534219), cost);
                        batch.AddValue(StringResolver.Get(-1292127566), DataHelper.ToStr(row[StringResolver.Get(-1292127566)]));
                        batch.AddValue(StringResolver.Get(-1292127334), DataHelper.ToDec(row[StringResolver.Get(-1292127334)]));
                        batch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToDbDate(row[StringResolver.Get(-1292744732)]));
                        batch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToStr(row[StringResolver.Get(-1292660283)]));
                        if (!string.IsNullOrEmpty(DataHelper.ToStr(row[StringResolver.Get(-1292745024)])))
                        {
                            batch.AddValue(StringResolver.Get(-1292657885), DataHelper.ToStr(row[StringResolver.Get(-1292745024)]));
                        }
                        else
                        {
                            batch.AddValue(StringResolver.Get(-1292657885), null);
                        }
                        batch.AddRow();

                        decimal netPrice = DataHelper.ToDec(row[StringResolver.Get(-1292764141)]) - this.calculator.CalculateDiscount(DataHelper.ToDec(row[StringResolver.Get(-1292764141)]), DataHelper.ToDec(row[StringResolver.Get(-1292875567)]), DataHelper.ToStr(row[StringResolver.Get(-1292745024)]));
                        decimal lineQuantity = DataHelper.ToDec(row[StringResolver.Get(-1292745063)]);
                        decimal balance = Convert.ToDecimal(this.balanceEdit.EditValue);

                        if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
                        {
                            this.calculator.PostStock(newKey, code, entryDate, this.branchCode, this.typeCombo.EditValue.ToString(), DataHelper.ToStr(row[StringResolver.Get(-1292764032)]), DataHelper.ToDec(row[StringResolver.Get(-1292803198)]), DataHelper.ToStr(row[StringResolver.Get(-1292763996)]), netPrice, lineQuantity, balance, cost, ref batch);
                            this.calculator.PostMovement(itemCode, this.typeCombo.Text, unit, quantity, cost, lineBranch, false, ref batch);
                        }
                        else if (AppSettings.CostingMode == AppSettings.CalculationMode.Average)
                        {
                            this.calculator.PostMovement(newKey, code, DataHelper.ToStr(row[StringResolver.Get(-1292127566)]), entryDate, this.branchCode, this.typeCombo.Text, DataHelper.ToStr(row[StringResolver.Get(-1292764193)]), DataHelper.ToDec(row[StringResolver.Get(-1292803198)]), DataHelper.ToStr(row[StringResolver.Get(-1292763996)]), netPrice, lineQuantity, balance, ref batch);
                        }
                    }
                    else if (rowState.Equals(StringResolver.Get(-1292127580)))
                    {
                        // Rows in this state queue postings only, with no detail row written. In
                        // Standard mode the undiscounted price column is passed where other paths
                        // pass the net price.
                        decimal cost = DataHelper.ToDec(row[StringResolver.Get(-1292534219)]);
                        if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
                        {
                            this.calculator.PostStock(lineKey, code, entryDate, this.branchCode, this.typeCombo.EditValue.ToString(), DataHelper.ToStr(row[StringResolver.Get(-1292764032)]), DataHelper.ToDec(row[StringResolver.Get(-1292803198)]), DataHelper.ToStr(row[StringResolver.Get(-1292763996)]), DataHelper.ToDec(row[StringResolver.Get(-1292764141)]), DataHelper.ToDec(row[StringResolver.Get(-1292745063)]), Convert.ToDecimal(this.balanceEdit.EditValue), cost, ref batch);
                        }
                        else if (AppSettings.CostingMode == AppSettings.CalculationMode.Average)
                        {
                            decimal netPrice = DataHelper.ToDec(row[StringResolver.Get(-1292764141)]) - this.calculator.CalculateDiscount(DataHelper.ToDec(row[StringResolver.Get(-1292764141)]), DataHelper.ToDec(row[StringResolver.Get(-1292875567)]), DataHelper.ToStr(row[StringResolver.Get(-1292745024)]));
                            decimal lineQuantity = DataHelper.ToDec(row[StringResolver.Get(-1292745063)]);
                            decimal balance = Convert.ToDecimal(this.balanceEdit.EditValue);
                            string reference = DataHelper.ToStr(row[StringResolver.Get(-1292149384)]);
                            this.calculator.PostMovement(lineKey, code, DataHelper.ToStr(row[StringResolver.Get(-1292127566)]), entryDate, this.branchCode, this.typeCombo.Text, DataHelper.ToStr(row[StringResolver.Get(-1292764193)]), DataHelper.ToDec(row[StringResolver.Get(-1292803198)]), DataHelper.ToStr(row[StringResolver.Get(-1292763996)]), netPrice, lineQuantity, balance, ref batch);
                        }
                    }
                    else
                    {
                        // An unchanged row updates only its code and order number. Stock is moved
                        // only when the type changed, and restocked only when the date or code changed.
                        DataRow saved = DataHelper.FindRow(savedLines, StringResolver.Get(-1292813052), lineKey);
                        // The line type decides below whether a date or code change triggers a
                        // stock repost.
                        string lineType = DataHelper.ToStr(row[StringResolver.Get(-1292658103)]);
                        string oldItem = DataHelper.ToStr(saved[StringResolver.Get(-1292764032)]);
                        string oldUnit = DataHelper.ToStr(saved[StringResolver.Get(-1292763996)]);
                        string newUnit = DataHelper.ToStr(row[StringResolver.Get(-1292763996)]);
                        decimal oldQuantity = DataHelper.ToDec(saved[StringResolver.Get(-1292803198)]);
                        decimal newQuantity = DataHelper.ToDec(row[StringResolver.Get(-1292803198)]);
                        string lineBranch = DataHelper.ToStr(row[StringResolver.Get(-1292819850)]);
                        decimal newCost = DataHelper.ToDec(row[StringResolver.Get(-1292534219)]);
                        decimal oldCost = DataHelper.ToDec(saved[StringResolver.Get(-1292534219)]);

                        // Only the key, code and order columns are updated, so a renamed header
                        // code reaches every unchanged line.
                        batch.SetTable(BatchWriter.BatchOperation.Update, this.debitAccount);
                        batch.AddValue(StringResolver.Get(-1292813052), lineKey);
                        batch.AddValue(StringResolver.Get(-1292813033), code);
                        batch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
                        batch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineKey, string.Empty);
                        batch.AddRow();

                        // branchCode2 is the type at the last save. Any difference moves the
                        // line's stock from the old type to the current one.
                        if (!this.branchCode2.Equals(this.typeCombo.Text))
                        {
                            this.calculator.PostMovement(oldItem, this.branchCode2, oldUnit, decimal.MinusOne * oldQuantity, oldCost, this.typeCombo.Text, newUnit, newQuantity, newCost, lineBranch, false, ref batch);
                        }

                        // transactionDateValue and searchKey are the baselines from the last save.
                        // A changed date or code triggers the repost.
                        if (!this.transactionDateValue.Equals(this.transactionDate.DateTime) || !this.searchKey.Equals(this.codeEdit.Text))
                        {
                            // The repost happens only for lines of one resolved type and only in
                            // Standard costing mode.
                            if (lineType.Equals(StringResolver.Get(-1292826732)) && AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
                            {
                                this.calculator.RepostStock(lineKey, code, entryDate, this.branchCode, this.typeCombo.EditValue.ToString(), DataHelper.ToStr(row[StringResolver.Get(-1292764032)]), DataHelper.ToDec(row[StringResolver.Get(-1292803198)]), DataHelper.ToStr(row[StringResolver.Get(-1292763996)]), DataHelper.ToDec(row[StringResolver.Get(-1292764141)]), DataHelper.ToDec(row[StringResolver.Get(-1292745063)]), Convert.ToDecimal(this.balanceEdit.EditValue), newCost, ref batch);
                            }
                        }
                    }

                    counter++;
                    if (!this.auditSuppressed)
                    {
                        DataHelper.ShowProgress((decimal)lines.Rows.Count, counter, 20, 80);
                    }
                }
            }

            // The stored lines are released once all comparisons are queued.
            savedLines = null;

            // As in New mode, references stored under the previous key are renamed to the new code
            // when the two differ.
            if (!this.searchKey.Equals(code))
            {
                this.stockUpdater.RenameReference(this.searchKey, code, ref batch);
            }

            this.SaveLines(ref batch);
            this.PostBalanceChanges(ref batch, code);

            // In Edit mode the old advance under the previous key is cleared first. A new one is
            // posted only for a non-zero extra amount.
            if (this.depositPending.Equals(true))
            {
                this.calculator.ClearAdvance(this.searchKey, this.branchCode, ref batch);
                if (Convert.ToDecimal(this.extraEdit.EditValue) != decimal.Zero)
                {
                    this.calculator.PostAdvance(code, this.faxNumber, entryDate, this.branchCode, Convert.ToDecimal(this.extraEdit.EditValue), this.customerLookUp.EditValue.ToString(), this.codeEdit2.EditValue.ToString(), StringResolver.Get(-1292019590), ref batch);
                }
            }

            if (!this.auditSuppressed)
            {
                // Progress jumps to 100 once all line and balance work is queued, before the
                // journal is rewritten.
                DataHelper.SetProgress(100);
            }

            // The previous journal entries under the old key are deleted before the entries are
            // written again under the current code. Re-saving therefore replaces them rather than
            // adding to them.
            this.journalWriter.DeleteJournal(this.searchKey, ref batch);

            string remark = this.remarkEdit.Text;
            // The same three typed-entry groups as in New mode are posted again under the current
            // code.
            this.PostTypedEntries(ref batch, remark, StringResolver.Get(-1292813270), StringResolver.Get(-1292826764), entryDate);
            this.PostTypedEntries(ref batch, remark, StringResolver.Get(-1292804116), StringResolver.Get(-1292826844), entryDate);
            this.PostTypedEntries(ref batch, remark, StringResolver.Get(-1292507371), StringResolver.Get(-1292826764), entryDate);

            if (!this.auditSuppressed)
            {
                this.SaveSummary(ref batch);
            }

            // The journal is written with the same groups and amounts as the New branch.
            // sequenceNumber is again passed by ref and then reset after the two discount entries.
            this.journalWriter.WriteJournal(string.Empty, decimal.Zero, string.Empty, ref this.sequenceNumber,
                this.cityName, discountAmount, StringResolver.Get(-1292826764), 0,
                this.postalCode, noteAmount, StringResolver.Get(-1292826764), 0,
                this.statusText, this.accountName, StringResolver.Get(-1292826844), 0,
                this.addressLine, adjustmentAmount, StringResolver.Get(-1292826844), 0,
                this.phoneNumber, chargeAmount, StringResolver.Get(-1292826844), 0,
                this.emailAddress, paidAmount, StringResolver.Get(-1292826844), 0,
                this.faxNumber, extraAmount, StringResolver.Get(-1292826844), 0,
                string.Empty, decimal.Zero, string.Empty, 0,
                string.Empty, decimal.Zero, string.Empty, 0,
                this.roundingAccount, noteAmount, StringResolver.Get(-1292826764), 0,
                null, decimal.Zero, null, 0,
                code, StringResolver.Get(-1292826708), entryDate, StringResolver.Get(-1292814171), remark, Convert.ToString(this.codeEdit2.EditValue), Convert.ToString(this.categoryCombo.EditValue), Convert.ToDecimal(this.rateEdit.EditValue), DefaultOptions.JournalType, this.branchCode, ref batch);
            this.sequenceNumber++;
            this.journalWriter.WriteJournal(this.contactName, this.discountOne + this.discountTwo + this.discountThree + this.discountFour, StringResolver.Get(-1292826844), this.sequenceNumber, code, StringResolver.Get(-1292826708), entryDate, StringResolver.Get(-1292814171), remark, Convert.ToString(this.codeEdit2.EditValue), Convert.ToString(this.categoryCombo.EditValue), Convert.ToDecimal(this.rateEdit.EditValue), DefaultOptions.JournalType, string.Empty, ref batch);
            this.sequenceNumber++;
            this.journalWriter.WriteJournal(this.bankName, this.discountOne + this.discountTwo + this.discountThree + this.discountFour, StringResolver.Get(-1292826764), this.sequenceNumber, code, StringResolver.Get(-1292826708), entryDate, StringResolver.Get(-1292814171), remark, Convert.ToString(this.codeEdit2.EditValue), Convert.ToString(this.categoryCombo.EditValue), Convert.ToDecimal(this.rateEdit.EditValue), DefaultOptions.JournalType, string.Empty, ref batch);
            this.sequenceNumber = 0;

            // The single commit applies the header update, the deletes, the line changes, the
            // postings and the journal together.
            status = batch.Commit(out errorText);
            batch = null;
            if (status == 0)
            {
                if (!this.auditSuppressed)
                {
                    // The audit record marks the entry as modified, with the same user and host
                    // details as the insert.
                    AuditLog.Write(AuditLog.AuditAction.Save, this.branchCode, StringResolver.Get(-1292024110), string.Empty, code, AuditLog.AuditSource.Modified, AccessChecker.AccessLevel2,
                        AppSettings.UserId, DataHelper.GetHostName(), AppSettings.Workstation, DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, this.licenseStatus);
                }
                if (AppSettings.ApprovalMode == AppSettings.AccessMode.Approval)
                {
                    // This runs before searchKey is reassigned, so the approval record receives
                    // both the new code and the previous key.
                    confirm.RecordApproval(this.branchCode, this.editMode, code, this.searchKey);
                }
                this.depositPending = false;

                // The baselines are refreshed only after a successful commit. After a failed
                // commit the next attempt compares against the same old values.
                this.searchKey = code;
                this.branchCode2 = this.typeCombo.Text;
                this.transactionDateValue = this.transactionDate.DateTime;
                if (!this.auditSuppressed)
                {
                    this.LoadHeader(code);
                }

                text = string.Format(StringResolver.Get(-1292803327), code);
                message = text;
                if (showMessages)
                {
                    if (!this.auditSuppressed)
                    {
                        string warning = this.auditLogger.GetPeriodWarning(entryDate);
                        if (warning != string.Empty)
                        {
                            text += warning;
                        }
                    }
                    MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                // The preview form opens only after a successful non-suppressed edit under
                // Standard costing.
                if (!this.auditSuppressed && AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
                {
                    PreviewForm preview = new PreviewForm(this.currencyCode, this.codeEdit.Text, this);
                    preview.ShowPreview();
                }

                this.editMode = DataHelper.EditMode.View;
                this.ApplyEditMode();
                // Unlike the New branch, the summary refresh is skipped for suppressed saves.
                if (!this.auditSuppressed)
                {
                    this.RefreshSummary();
                }
                if (!this.auditSuppressed)
                {
                    DataHelper.SetStatus(Messages.Ready);
                }
                result = 0;

                // Progress is set to 100 again after the post-save steps, since the reload and
                // preview come after the earlier 100.
                if (!this.auditSuppressed)
                {
                    DataHelper.SetProgress(100);
                }
            }
            else
            {
                // A failed Edit commit leaves editMode unchanged and returns 1. Here the dialog is
                // shown only when showMessages is set, and message carries the commit error text.
                result = 1;
                text = string.Format(StringResolver.Get(-1292203743), code);
                message = errorText;
                if (showMessages)
                {
                    DialogLauncher.ShowMessageDialog(text, errorText);
                }
            }
        }

        // This is reached after either commit outcome, or with -1 when editMode was neither New
        // nor Edit.
        return result;
    }

}
