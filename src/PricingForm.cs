/*
 * Validates a voucher form and saves it as one batched database write. Header, item rows, stock
 * and order postings, deposit, payment and journal lines are all queued on a single BatchWriter
 * and passed to one Commit. Checks run first: access, period, required fields, reference codes,
 * amount balance, shipping, deposit and costing mismatch. Most failures return -1 before any batch
 * exists. The New branch inserts the header and every grid row; the Edit branch updates the header
 * under the stored documentNumber, diffs stored item rows against the grid, then reverses and
 * reposts deposit, payment and journal data. After a successful commit, documentNumber,
 * contraAccount and savedDate become the baseline the next Edit save compares against, and the
 * isLocked2 flag suppresses many checks, progress updates, audit writes and the record reload.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Npgsql;

using MRG.Controls.UI;
using iResLib;

public sealed partial class PricingForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Returns -1 when a check stops the save, 0 on a successful commit and 1 when the commit
    /// fails. In Edit mode it also returns 0 when approval is still pending, with nothing written.
    /// showMessage only governs some of the message boxes: the date check, the stock period check,
    /// the success message and, in Edit mode, the failure dialog. Most other checks show their box
    /// regardless. errorMessage receives the text of some failures and also the success message.
    /// </summary>
    private int SaveVoucher(bool showMessage, out string errorMessage)
    {
        // The out parameter is given a value first, so every return path hands back a defined
        // string. Only some paths fill it with text: the date check, stock period, mismatch under
        // isLocked2, the placeholder number in Edit mode, and the commit outcome.
        errorMessage = string.Empty;

        string message, number;
        // The result stays -1 through every early return. It is set to 0 only after a successful
        // commit and to 1 after a failed one. The pending-approval path returns 0 directly
        // instead.
        int result = -1;

        // The field is zeroed at the start of every attempt, before any check. Whatever a previous
        // save left in it does not carry into this one, even if this attempt stops early.
        discountTotal = 0;

        // The access check runs only for Edit mode when neither isLocked2 nor clearPrevious is
        // set. Authorize also fills licenseKey through its out parameter. That value is written
        // into the header later if it is non-empty. On New saves licenseKey keeps whatever value
        // it already held. A refusal returns -1 without any message from this method.
        if (mode == DataHelper.EditMode.Edit && isLocked2 == false && clearPrevious == false && accessChecker.Authorize(StringResolver.Resolve(-1292035416), AccessChecker.AccessLevel.Edit, true, out licenseKey) == false)
        {
            return result;
        }

        // This period check runs in every mode against secondaryLedgerKey and branchCode. A
        // refusal returns -1 silently here, so any message must come from CanModify itself.
        AccessChecker2 periodChecker = new AccessChecker2(AppContext.CurrentUser, userRights);
        if (periodChecker.CanModify(secondaryLedgerKey, StringResolver.Resolve(-1292817311), StringResolver.Resolve(-1292806155), branchCode) == false)
        {
            return result;
        }

        // This call comes before the grid's DataSource is read below. Whatever it does to the
        // grid's state is therefore in place before the empty-table check and the item loops read
        // the rows.
        EndGridEdit();

        message = string.Empty;
        DateTime transDate;
        int status;
        string remark;
        DataTable items;
        int counter;
        string accountCurrency;
        status = -1;
        // The trimmed number is captured once. In New mode it is re-read after GenerateNumber
        // replaces a placeholder. In Edit mode it is compared with documentNumber to detect a
        // rename.
        number = ((DevExpress.XtraEditors.BaseEdit)numberEdit).Text.Trim();

        // Only this check and a few later ones let showMessage decide whether a box appears. The
        // text also goes into errorMessage through the out parameter.
        if (Messages.ValidateDate(dateEdit.DateTime, showMessage, out errorMessage) == false)
        {
            return result;
        }

        // A whitespace-only number is rejected. Because number was already trimmed, the box is
        // then given the trimmed value. For example, a number of three spaces trims to an empty
        // string, and the editor is cleared to that empty string.
        if (((DevExpress.XtraEditors.BaseEdit)numberEdit).Text.Trim().Equals(string.Empty) == true)
        {
            message = StringResolver.Resolve(-1292802673);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            ((DevExpress.XtraEditors.BaseEdit)numberEdit).Focus();
            ((DevExpress.XtraEditors.BaseEdit)numberEdit).EditValue = number;
            return result;
        }

        // A null EditValue is rejected with its own message and focus on the date box, separately
        // from the date validation above, which read DateTime.
        if (((DevExpress.XtraEditors.BaseEdit)dateEdit).EditValue == null)
        {
            message = StringResolver.Resolve(-1292802648);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            ((DevExpress.XtraEditors.BaseEdit)dateEdit).Focus();
            return result;
        }

        // Convert.ToString turns a null EditValue into an empty string, so both a null and a blank
        // account lookup fail this test.
        if (Convert.ToString(((DevExpress.XtraEditors.BaseEdit)accountLookup).EditValue).Trim().Equals(string.Empty) == true)
        {
            message = StringResolver.Resolve(-1292026745);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            ((DevExpress.XtraEditors.BaseEdit)accountLookup).Focus();
            return result;
        }

        // The mode combo must have a value, because its EditValue is written into the header and
        // passed to every ledger call later.
        if (((DevExpress.XtraEditors.BaseEdit)modeCombo).EditValue == null)
        {
            message = StringResolver.Resolve(-1292803440);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            ((DevExpress.XtraEditors.BaseEdit)modeCombo).Focus();
            return result;
        }

        // The explicit cast throws if the DataSource holds something other than a DataTable. A
        // null DataSource yields null, which the next check reports.
        items = (DataTable)grid.DataSource;

        // A missing table and an empty table get the same message, and the save stops before
        // anything is queued.
        if (items == null)
        {
            message = StringResolver.Resolve(-1292782358);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return result;
        }

        if (items.Rows.Count == 0)
        {
            message = StringResolver.Resolve(-1292782358);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return result;

        }

        // Reference-code validation is skipped entirely under isLocked2. In Edit mode only values
        // that differ from their loaded counterparts are rechecked. In New mode the bank is always
        // checked, and every non-empty code is checked.
        if (isLocked2 == false)
        {

            if (mode == DataHelper.EditMode.Edit)
            {
                // The bank is rechecked only when a previous contra account exists and the current
                // bank value differs from it. contraAccount is reset to the bank text after each
                // successful commit.
                if (contraAccount != string.Empty && ((DevExpress.XtraEditors.BaseEdit)bankEdit).EditValue.ToString() != contraAccount)
                {
                    bool bankValid = comboLoader.IsBankValid(((DevExpress.XtraEditors.BaseEdit)bankEdit).EditValue.ToString());
                    message = string.Empty;
                    if (bankValid == false)
                    {
                        // The bank message wraps the bank value between two resolved strings. The
                        // package, batch, lot and serial messages share a different prefix but the
                        // same suffix.
                        message = StringResolver.Resolve(-1292202740) + ((DevExpress.XtraEditors.BaseEdit)bankEdit).EditValue.ToString() + StringResolver.Resolve(-1292203314);
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }

                // Package, batch, lot and serial codes are each checked with IsCodeValid only when
                // non-empty and changed from their previous value. For example, an unchanged
                // package code skips the lookup even if it would now fail it.
                if (packageCode != string.Empty && previousPackageCode != packageCode)
                {
                    bool packageValid = comboLoader.IsCodeValid(packageCode);
                    message = string.Empty;
                    if (packageValid == false)
                    {
                        message = StringResolver.Resolve(-1292174707) + packageCode + StringResolver.Resolve(-1292203314);
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }

                if (batchCode != string.Empty && previousBatchCode != batchCode)
                {
                    bool batchValid = comboLoader.IsCodeValid(batchCode);
                    message = string.Empty;
                    if (batchValid == false)
                    {
                        message = StringResolver.Resolve(-1292174707) + batchCode + StringResolver.Resolve(-1292203314);
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }

                if (lotCode != string.Empty && previousLotCode != lotCode)
                {
                    bool lotValid = comboLoader.IsCodeValid(lotCode);
                    message = string.Empty;
                    if (lotValid == false)
                    {
                        message = StringResolver.Resolve(-1292174707) + lotCode + StringResolver.Resolve(-1292203314);
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }

                if (serialCode != string.Empty && previousSerialCode != serialCode)
                {
                    bool serialValid = comboLoader.IsCodeValid(serialCode);
                    message = string.Empty;
                    if (serialValid == false)
                    {
                        message = StringResolver.Resolve(-1292174707) + serialCode + StringResolver.Resolve(-1292203314);
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }

            }
            else
            {
                // Unlike the Edit branch, the bank is validated unconditionally here, even when it
                // has no value to compare with.
                bool bankValid = comboLoader.IsBankValid(((DevExpress.XtraEditors.BaseEdit)bankEdit).EditValue.ToString());
                message = string.Empty;
                if (bankValid == false)
                {
                    message = StringResolver.Resolve(-1292202740) + ((DevExpress.XtraEditors.BaseEdit)bankEdit).EditValue.ToString() + StringResolver.Resolve(-1292203314);
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return result;
                }

                // In New mode each non-empty code is validated with no comparison against a
                // previous value, so every code the form carries is looked up once.
                if (packageCode != string.Empty)
                {

                    bool packageValid = comboLoader.IsCodeValid(packageCode);
                    message = string.Empty;
                    if (packageValid == false)
                    {
                        message = StringResolver.Resolve(-1292174707) + packageCode + StringResolver.Resolve(-1292203314);
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }

                if (batchCode != string.Empty)
                {
                    bool batchValid = comboLoader.IsCodeValid(batchCode);
                    message = string.Empty;
                    if (batchValid == false)
                    {
                        message = StringResolver.Resolve(-1292174707) + batchCode + StringResolver.Resolve(-1292203314);
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }

                if (lotCode != string.Empty)
                {
                    bool lotValid = comboLoader.IsCodeValid(lotCode);
                    message = string.Empty;
                    if (lotValid == false)
                    {
                        message = StringResolver.Resolve(-1292174707) + lotCode + StringResolver.Resolve(-1292203314);
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }

                if (serialCode != string.Empty)
                {
                    bool serialValid = comboLoader.IsCodeValid(serialCode);
                    message = string.Empty;
                    if (serialValid == false)
                    {
                        message = StringResolver.Resolve(-1292174707) + serialCode + StringResolver.Resolve(-1292203314);
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }
            }

        }

        if (isLocked2 == false)
        {
            // Progress moves to 10 only after every input check has passed. Under isLocked2 no
            // progress is reported at any stage.
            DataHelper.SetProgress(10);
        }

        decimal sppkp;
        // Convert.ToDecimal returns 0 for a null EditValue, so an empty amount editor takes part
        // in the checks below as zero rather than failing.
        sppkp = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)balanceEdit).EditValue);

        decimal total;
        total = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)newPriceEdit).EditValue);
        decimal bea_kirim;
        bea_kirim = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)shippingEdit).EditValue);


        decimal netto;
        netto = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)netEdit).EditValue);
        decimal dp;
        dp = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)downPaymentEdit).EditValue);


        decimal ppn;
        ppn = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)vatEdit).EditValue);
        decimal dpp;
        dpp = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)taxBaseEdit).EditValue);
        decimal pph;
        pph = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)incomeTaxEdit).EditValue);

        decimal pni;
        // pni is read from totalEdit. It is passed several times to the journal writer below, and
        // the header separately stores the raw totalEdit value.
        pni = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)totalEdit).EditValue);

        decimal ot;
        // ot comes from priceEdit and is later the amount of the priceAccount ledger entry.
        ot = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)priceEdit).EditValue);


        // A negative net amount is rejected before any balance comparison.
        if (netto < 0)
        {
            message = StringResolver.Resolve(-1292203289);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return result;
        }


        // The sum of every part, sppkp included, must reach netto. For example, netto 500 with
        // total 300, bea_kirim 50, no extra costs, dp 100 and sppkp 0 gives 450, which is
        // rejected. With sppkp 50 the sum reaches 500 and the check passes. This comparison uses
        // dp before rounding.
        if ((sppkp + total + bea_kirim + extraCost1 + extraCost2 + extraCost3 + dp) < netto)
        {
            message = StringResolver.Resolve(-1292203356);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return result;
        }

        // dp is rounded to the configured decimal places before the next checks and is passed in
        // this form to ExceedsDeposit and WriteJournal. Math.Round rounds midpoints to even by
        // default, so with two places 10.125 becomes 10.12.
        dp = Math.Round(dp, AppSettings.DecimalPlaces);

        // Without sppkp, the parts may not exceed netto once both sides are rounded. Together with
        // the check above, sppkp must cover exactly the gap. With netto 500 and parts summing to
        // 450, the parts pass here and sppkp must be at least 50.
        if (Math.Round(total + bea_kirim + extraCost1 + extraCost2 + extraCost3 + dp, AppSettings.DecimalPlaces) > Math.Round(netto, AppSettings.DecimalPlaces))
        {
            message = StringResolver.Resolve(-1292026689);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return result;
        }

        // If the unrounded parts already equal netto, any positive sppkp is rejected with the same
        // message as the check above. For example, parts of 500 against netto 500 with sppkp 20
        // fail.
        if ((total + bea_kirim + extraCost1 + extraCost2 + extraCost3 + dp) == netto && sppkp > 0)
        {
            message = StringResolver.Resolve(-1292026689);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return result;
        }


        decimal limit;
        decimal shippingDiff;
        if (isLocked2 == false)
        {
            // The limit is looked up per account. A limit of 0 disables the check, so bea_kirim of
            // any size passes. With a limit of 500, a bea_kirim of 600 is rejected.
            limit = comboLoader.GetShippingLimit(((DevExpress.XtraEditors.BaseEdit)accountLookup).EditValue.ToString());

            if ((bea_kirim > limit) && (limit != 0))
            {
                message = StringResolver.Resolve(-1292026865);
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return result;
            }

            // Only the increase over previousShippingCost is sent to the credit check. For
            // example, a previous 200 and a current 350 pass 150. A non-negative result from
            // CheckCreditLimit stops the save with no message shown here.
            if (bea_kirim > 0)
            {
                shippingDiff = bea_kirim - previousShippingCost;
                if (lockService.CheckCreditLimit(((DevExpress.XtraEditors.BaseEdit)accountLookup).EditValue.ToString(), shippingDiff) >= 0)
                {
                    return result;
                }
            }
        }

        if (isLocked2 == false)
        {
            // The entered shipping may not fall below the amount GetPaidShipping reports for this
            // voucher number. The check is skipped under isLocked2.
            if (lockService.GetPaidShipping(number) > bea_kirim)
            {
                message = StringResolver.Resolve(-1292203063);
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return result;
            }
        }


        decimal piutang;
        decimal depositBase;
        if (isLocked2 == false)
        {
            // piutang is read again from the editor without the rounding applied to dp. It only
            // decides whether the deposit checks run: a zero skips both.
            piutang = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)downPaymentEdit).EditValue);

            if (piutang != 0)
            {
                if (mode == DataHelper.EditMode.New)
                {
                    // The available-deposit lookup runs only for new vouchers. It is given the
                    // partner text and the unrounded down payment, and a negative result rejects
                    // the save with the partner named in the message.
                    if (journalPoster.GetAvailableDeposit(((DevExpress.XtraEditors.BaseEdit)partnerEdit).Text, Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)downPaymentEdit).EditValue)) < 0)
                    {
                        message = StringResolver.Resolve(-1292203180) + ((DevExpress.XtraEditors.BaseEdit)partnerEdit).Text + StringResolver.Resolve(-1292203223);
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return result;
                    }
                }

                // The base for the deposit check leaves out both dp and sppkp. ExceedsDeposit then
                // receives this base together with the rounded dp, in New and Edit mode alike.
                depositBase = total + bea_kirim + extraCost1 + extraCost2 + extraCost3;

                if (journalPoster.ExceedsDeposit(((DevExpress.XtraEditors.BaseEdit)partnerEdit).Text, depositBase, dp))
                {
                    message = StringResolver.Resolve(-1292203180) + ((DevExpress.XtraEditors.BaseEdit)partnerEdit).Text + StringResolver.Resolve(-1292203799);
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return result;
                }

            }

        }

        // The mismatch check runs only under Standard costing. A status of 1 stops the save.
        // errorMessage is filled only under isLocked2; otherwise any message is left to
        // CheckMismatches. The status variable is reused for existence checks and the commit
        // result afterwards.
        if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
        {
            status = CheckMismatches(false);
            if (status == 1)
            {
                if (isLocked2 == true)
                {
                    message = StringResolver.Resolve(-1292203864);
                    errorMessage = message;
                }
                return result;
            }
        }

        // Now is only a default. New mode replaces it with the editor's day plus the current time,
        // or with the server time. Edit mode replaces it with the editor's full date and time.
        transDate = System.DateTime.Now;

        counter = 0;

        // itemRows is built from every grid row and is used only as input to
        // termCalculator.GetDueDate for the due-date column, in both branches.
        ArrayList itemRows = new ArrayList();

        foreach (DataRow itemRow in items.Rows)
        {
            Records.ItemRow entry = new Records.ItemRow();
            entry.ItemCode = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764032)]);
            entry.Unit = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764272)]);
            entry.Amount = DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292813691)]);

            itemRows.Add(entry);
        }

        string commitMessage = string.Empty;

        if (mode == DataHelper.EditMode.New)
        {

            // A number equal to the resolved placeholder, compared in upper case, is replaced by
            // GenerateNumber before any existence check. number is then re-read so every later
            // write uses the generated value. The Edit branch rejects the same placeholder
            // instead.
            if (((DevExpress.XtraEditors.BaseEdit)numberEdit).Text.Trim().ToUpper() == StringResolver.Resolve(-1292803582))
            {
                GenerateNumber();
                number = ((DevExpress.XtraEditors.BaseEdit)numberEdit).Text.Trim();
            }

            // The number must be absent from both the secondaryLedgerKey and the historyLedgerKey
            // tables. A status of 1 from CheckExists is treated as "already present", and focus
            // returns to the number box.
            status = gateway.CheckExists(secondaryLedgerKey, StringResolver.Resolve(-1292813033), number);
            if (status == 1)
            {
                message = string.Format(StringResolver.Resolve(-1292803575), number);
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ((DevExpress.XtraEditors.BaseEdit)numberEdit).Focus();
                return result;
            }

            status = gateway.CheckExists(historyLedgerKey, StringResolver.Resolve(-1292813033), number);
            if (status == 1)
            {
                message = string.Format(StringResolver.Resolve(-1292803575), number);
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ((DevExpress.XtraEditors.BaseEdit)numberEdit).Focus();
                return result;
            }


            // With an editable date, the day comes from the editor and the hour, minute and second
            // from the local clock. A day picked at midnight is stored at the time of saving. A
            // read-only date box uses the server time instead.
            if (((DevExpress.XtraEditors.Repository.RepositoryItem)dateEdit.Properties).ReadOnly == false)
            {
                transDate = new System.DateTime(dateEdit.DateTime.Year, dateEdit.DateTime.Month, dateEdit.DateTime.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
            }
            else
            {
                transDate = journalPoster.GetServerTime();
            }

            // The stock period check runs only when the grid table has pending changes. It is
            // given the itemsTable field and transDate. A non-empty result goes into errorMessage
            // and is shown only when showMessage is set.
            if (DataHelper.HasChanges(items) == true)
            {
                string stockMessage = comboLoader.CheckStockPeriod(itemsTable, transDate);
                if (stockMessage != string.Empty)
                {
                    message = stockMessage;
                    errorMessage = message;
                    if (showMessage == true)
                    {
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return result;
                }
            }


            // Every write below, in this branch and through the helper calls that take the batch
            // by ref, is added to this one writer and handed over by the single Commit call
            // further down.
            BatchWriter batch = new BatchWriter();

            batch.Clear();

            // The header insert goes into the table named by secondaryLedgerKey, the same table
            // the existence check just searched. Column names are resolved at run time, like every
            // other column in this method.
            batch.SetTable(BatchWriter.BatchOperation.Insert, secondaryLedgerKey);
            batch.Add(StringResolver.Resolve(-1292813033), number);
            batch.Add(StringResolver.Resolve(-1292706406), ((DevExpress.XtraEditors.BaseEdit)taxCodeEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292803106), ((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue);

            batch.Add(StringResolver.Resolve(-1292199483), ((DevExpress.XtraEditors.BaseEdit)bankEdit).EditValue);

            batch.Add(StringResolver.Resolve(-1292807496), transDate);
            batch.Add(StringResolver.Resolve(-1292819850), branchCode);
            batch.Add(StringResolver.Resolve(-1292803160), ((DevExpress.XtraEditors.BaseEdit)accountLookup).EditValue);


            // In this insert an empty category, batch, lot or serial code is simply left out of
            // the column list. The Edit branch writes null explicitly for the same fields.
            if (Convert.ToString(((DevExpress.XtraEditors.BaseEdit)categoryLookUp).EditValue).Trim().Equals(string.Empty) != true)
            {
                batch.Add(StringResolver.Resolve(-1292181257), ((DevExpress.XtraEditors.BaseEdit)categoryLookUp).EditValue);
            }


            if (batchCode.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292026482), batchCode);
            }

            if (lotCode.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292026465), lotCode);
            }

            if (serialCode.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292026452), serialCode);
            }

            batch.Add(StringResolver.Resolve(-1292203923), ((DevExpress.XtraEditors.BaseEdit)partnerEdit).EditValue);

            batch.Add(StringResolver.Resolve(-1292812728), ((DevExpress.XtraEditors.BaseEdit)modeCombo).EditValue);
            batch.Add(StringResolver.Resolve(-1292803073), ((DevExpress.XtraEditors.BaseEdit)amountEdit).EditValue);
            // The memo's EditValue is turned into a string here, while the journal remark later
            // uses the memo's Text.
            batch.Add(StringResolver.Resolve(-1292807592), ((DevExpress.XtraEditors.BaseEdit)remarkMemo).EditValue.ToString());

            batch.Add(StringResolver.Resolve(-1292203910), termCode);
            batch.Add(StringResolver.Resolve(-1292204022), termDays);
            batch.Add(StringResolver.Resolve(-1292782082), ((DevExpress.XtraEditors.BaseEdit)grossEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292209551), ((DevExpress.XtraEditors.BaseEdit)quantityEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292426856), ((DevExpress.XtraEditors.BaseEdit)vatEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292875567), ((DevExpress.XtraEditors.BaseEdit)taxBaseEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292203979), ((DevExpress.XtraEditors.BaseEdit)totalEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292203579), ((DevExpress.XtraEditors.BaseEdit)netEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292803177), ((DevExpress.XtraEditors.BaseEdit)operatorEdit).EditValue);
            // The stamp is the client clock's Now, even when transDate came from the server.
            batch.Add(StringResolver.Resolve(-1292820357), System.DateTime.Now);
            batch.Add(StringResolver.Resolve(-1292203566), firstNote);
            batch.Add(StringResolver.Resolve(-1292203551), secondNote);
            batch.Add(StringResolver.Resolve(-1292203535), thirdNote);
            batch.Add(StringResolver.Resolve(-1292203635), fourthNote);
            batch.Add(StringResolver.Resolve(-1292203619), selectedCode2);
            batch.Add(StringResolver.Resolve(-1292512559), sourceCode);
            batch.Add(StringResolver.Resolve(-1292026435), referenceCode);
            batch.Add(StringResolver.Resolve(-1292026547), discountAccount);
            batch.Add(StringResolver.Resolve(-1292203605), remarkText);
            batch.Add(StringResolver.Resolve(-1292026535), extraCostAccount1);
            batch.Add(StringResolver.Resolve(-1292026519), extraCostAccount2);
            batch.Add(StringResolver.Resolve(-1292026502), extraCostAccount3);
            batch.Add(StringResolver.Resolve(-1292026613), priceAccount);
            batch.Add(StringResolver.Resolve(-1292209373), ((DevExpress.XtraEditors.BaseEdit)balanceEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292203705), ((DevExpress.XtraEditors.BaseEdit)newPriceEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292511963), ((DevExpress.XtraEditors.BaseEdit)shippingEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292203692), ((DevExpress.XtraEditors.BaseEdit)feeEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292209663), downPaymentAccount);
            batch.Add(StringResolver.Resolve(-1292153344), ((DevExpress.XtraEditors.BaseEdit)downPaymentEdit).EditValue);

            // A missing due date falls back to today's date with no time part. Otherwise the
            // editor's date is stored without its time.
            if (((DevExpress.XtraEditors.BaseEdit)dueDateEdit).EditValue == null)
            {
                batch.Add(StringResolver.Resolve(-1292203675), System.DateTime.Today);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292203675), dueDateEdit.DateTime.Date);
            }

            batch.Add(StringResolver.Resolve(-1292026591), extraCost1);
            batch.Add(StringResolver.Resolve(-1292026576), extraCost2);
            batch.Add(StringResolver.Resolve(-1292027196), extraCost3);

            // The reference fields are tested after Trim but stored untrimmed when non-blank. For
            // example, " R1 " is stored as " R1 ", and a value of spaces only becomes null.
            if (extraCostRef1.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292027180), extraCostRef1);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292027180), null);
            }

            if (extraCostRef2.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292027167), extraCostRef2);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292027167), null);
            }

            if (extraCostRef3.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292027137), extraCostRef3);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292027137), null);
            }

            batch.Add(StringResolver.Resolve(-1292027255), extraCostInfo1);
            batch.Add(StringResolver.Resolve(-1292027228), extraCostInfo2);
            batch.Add(StringResolver.Resolve(-1292027212), extraCostInfo3);
            batch.Add(StringResolver.Resolve(-1292027328), cashDiscount);
            batch.Add(StringResolver.Resolve(-1292027310), volumeDiscount);
            batch.Add(StringResolver.Resolve(-1292027292), specialDiscount);
            batch.Add(StringResolver.Resolve(-1292027274), earlyPayDiscount);
            batch.Add(StringResolver.Resolve(-1292209400), reasonCode);
            batch.Add(StringResolver.Resolve(-1292803173), AppSettings.UserName);
            batch.Add(StringResolver.Resolve(-1292507589), DataHelper.GetHostName());
            // The due date is computed from transDate, the account, the net amount and the
            // itemRows list built above. In Edit mode it is recomputed only when clearPrevious and
            // isLocked2 are both false.
            batch.Add(StringResolver.Resolve(-1292699722), termCalculator.GetDueDate(transDate, ((DevExpress.XtraEditors.BaseEdit)accountLookup).EditValue.ToString(), Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)netEdit).EditValue), itemRows));
            batch.Add(StringResolver.Resolve(-1292478179), ((DevExpress.XtraEditors.BaseEdit)paymentTermEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292478186), ((DevExpress.XtraEditors.BaseEdit)deliveryEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292745119), ((DevExpress.XtraEditors.BaseEdit)taxTypeCombo).EditValue);
            batch.Add(StringResolver.Resolve(-1292430117), sourceAddress);
            batch.Add(StringResolver.Resolve(-1292027272), batchKey);
            // This column is written with a constant false on insert only. The Edit update never
            // sets it.
            batch.Add(StringResolver.Resolve(-1292802013), false);
            batch.Add(StringResolver.Resolve(-1292426937), ((DevExpress.XtraEditors.BaseEdit)priceEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292423538), returnType);
            batch.Add(StringResolver.Resolve(-1292423437), returnAmount);
            batch.Add(StringResolver.Resolve(-1292209339), returnAccount);

            // These optional strings use IsNullOrEmpty without trimming. A value of spaces is
            // therefore stored as is, unlike the Trim-based reference fields above.
            if (string.IsNullOrEmpty(defaultRate) == false)
            {
                batch.Add(StringResolver.Resolve(-1292657885), defaultRate);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292657885), null);
            }

            if (string.IsNullOrEmpty(referenceEdit.Text) == false)
            {
                batch.Add(StringResolver.Resolve(-1292038313), referenceEdit.Text);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292038313), null);
            }

            if (string.IsNullOrEmpty(customField1) == false)
            {
                batch.Add(StringResolver.Resolve(-1292038311), customField1);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292038311), null);
            }

            if (string.IsNullOrEmpty(customField2) == false)
            {
                batch.Add(StringResolver.Resolve(-1292038293), customField2);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292038293), null);
            }

            if (string.IsNullOrEmpty(customField3) == false)
            {
                batch.Add(StringResolver.Resolve(-1292038277), customField3);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292038277), null);
            }

            if (string.IsNullOrEmpty(customField4) == false)
            {
                batch.Add(StringResolver.Resolve(-1292038387), customField4);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292038387), null);
            }

            if (string.IsNullOrEmpty(customField5) == false)
            {
                batch.Add(StringResolver.Resolve(-1292038375), customField5);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292038375), null);
            }

            // licenseKey is added only when it holds a value. In Edit mode it comes from the
            // Authorize call at the start.
            if (string.IsNullOrEmpty(licenseKey) == false)
            {
                batch.Add(StringResolver.Resolve(-1292803254), licenseKey);
            }


            // AddCommand closes the header insert, so the columns added so far form one statement
            // before the next SetTable starts another.
            batch.AddCommand();

            if (isLocked2 == false)
            {
                DataHelper.SetProgress(20);
            }


            // When documentLoaded is set, SaveDocument adds its own commands to the same batch
            // under the account and the possibly generated number.
            if (documentLoaded == true)
            {
                SaveDocument(((DevExpress.XtraEditors.BaseEdit)accountLookup).EditValue.ToString(), number, ref batch);
            }


            if (isLocked2 == false)
            {
                DataHelper.SetProgress(20);
            }

            string itemCode, unit, warehouse, itemType, detailKey;
            decimal quantity, cost;

            // Each grid row becomes one detail insert, one order-quantity posting and, depending
            // on the costing mode, a stock posting. Progress runs from 20 toward 80 as rows are
            // processed.
            foreach (DataRow itemRow in items.Rows)
            {
                itemCode = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764032)]);
                unit = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292763996)]);
                quantity = DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292803198)]);
                warehouse = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292819850)]);
                itemType = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292658103)]);
                // The stored detail key is the voucher number with the row's key appended. For
                // example, number INV01 and row key 3 give INV013. In Edit mode, rows marked new
                // are prefixed the same way, while other rows keep their stored key.
                detailKey = number + DataHelper.ToText(itemRow[StringResolver.Resolve(-1292813052)]);
                // The cost is read from the grid's cost column. It is stored in the detail row and
                // passed to PostStock and PostItemMovement.
                cost = DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292202894)]);

                batch.SetTable(BatchWriter.BatchOperation.Insert, primaryLedgerKey);
                batch.Add(StringResolver.Resolve(-1292813052), detailKey);
                batch.Add(StringResolver.Resolve(-1292803230), DataHelper.ToInt(itemRow[StringResolver.Resolve(-1292803230)]));
                batch.Add(StringResolver.Resolve(-1292813033), number);

                batch.Add(StringResolver.Resolve(-1292764032), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764032)]));

                batch.Add(StringResolver.Resolve(-1292803198), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292803198)]));

                batch.Add(StringResolver.Resolve(-1292202819), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292202819)]));
                batch.Add(StringResolver.Resolve(-1292025873), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292025873)]));
                batch.Add(StringResolver.Resolve(-1292763996), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292763996)]));
                batch.Add(StringResolver.Resolve(-1292764141), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292764141)]));

                batch.Add(StringResolver.Resolve(-1292874886), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292874886)]));
                batch.Add(StringResolver.Resolve(-1292875628), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292875628)]));
                batch.Add(StringResolver.Resolve(-1292875691), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292875691)]));
                batch.Add(StringResolver.Resolve(-1292875758), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292875758)]));
                batch.Add(StringResolver.Resolve(-1292790349), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292790349)]));
                batch.Add(StringResolver.Resolve(-1292875567), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292875567)]));

                batch.Add(StringResolver.Resolve(-1292820357), System.DateTime.Now);

                batch.Add(StringResolver.Resolve(-1292202913), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292202913)]));
                batch.Add(StringResolver.Resolve(-1292219442), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292219442)]));
                batch.Add(StringResolver.Resolve(-1292658063), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292658063)]));
                batch.Add(StringResolver.Resolve(-1292534219), cost);
                batch.Add(StringResolver.Resolve(-1292744732), DataHelper.ToBooleanValue(itemRow[StringResolver.Resolve(-1292744732)]));
                batch.Add(StringResolver.Resolve(-1292660283), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292660283)]));


                if (string.IsNullOrEmpty(DataHelper.ToText(itemRow[StringResolver.Resolve(-1292745024)])) == false)
                {
                    batch.Add(StringResolver.Resolve(-1292657885), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292745024)]));
                }
                else
                {
                    batch.Add(StringResolver.Resolve(-1292657885), null);
                }

                batch.Add(StringResolver.Resolve(-1292025973), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292025973)]));


                // This closes the detail insert before PostOrderQuantity and the stock helpers add
                // their own commands to the batch.
                batch.AddCommand();

                // The two quantity arguments are an old and a new quantity: 0 and the row's
                // quantity here. The Edit branch passes the stored quantity and 0 for a removed
                // row, and the stored and grid quantities for a modified one.
                journalPoster.PostOrderQuantity(DataHelper.ToText(itemRow[StringResolver.Resolve(-1292202913)]), ((DevExpress.XtraEditors.BaseEdit)partnerEdit).Text, DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764032)]), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292202819)]), 0, DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292803198)]), ref batch);

                if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
                {
                    // Under Standard costing the row quantity is posted negated with the flag
                    // true. For example, 5 units post as -5 against the bank text. A removed row
                    // in the Edit branch posts the stored quantity positive with false.
                    journalPoster.PostStock(itemCode, ((DevExpress.XtraEditors.BaseEdit)bankEdit).Text, unit, ((quantity) * -1), cost, warehouse, true, ref batch);

                    // A movement record is added only for rows whose item type equals the resolved
                    // value, and only under Standard costing.
                    if (itemType.Equals(StringResolver.Resolve(-1292826732)))
                    {
                        journalPoster.PostItemMovement(detailKey, number, transDate, branchCode, warehouse, ((DevExpress.XtraEditors.BaseEdit)bankEdit).EditValue.ToString(), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764032)]), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292803198)]), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292763996)]), cost, ref batch);
                    }
                }
                else if (AppSettings.CostingMode == AppSettings.CalculationMode.Batch)
                {
                    // Under Batch costing the positive quantity goes to PostBatchStock. Under any
                    // other costing mode no stock posting is made for the row.
                    journalPoster.PostBatchStock(detailKey, number, ((DevExpress.XtraEditors.BaseEdit)bankEdit).Text,
                        warehouse, itemCode, quantity, unit, ref batch);
                }

                counter++;

                if (isLocked2 == false)
                {
                    // UpdateProgress gets the total row count and the rows done so far. With 4
                    // rows, the second row reports half of the span between its two bounds.
                    DataHelper.UpdateProgress(items.Rows.Count, counter, 20, 80);
                }

            }


            // When documentNumber differs from the number being saved, RenameDocument adds
            // commands that move documentNumber's data to the new number in the same batch.
            if (documentNumber.Equals(number) == false)
            {
                codeStore.RenameDocument(documentNumber, number, ref batch);
            }

            // A -1 from PostEntries ends the save before Commit. Everything queued so far is
            // dropped with the local batch, and the method returns -1.
            if (PostEntries(ref batch) == -1)
            {
                return result;
            }


            // A non-zero down payment is posted as a deposit for the partner. The value is kept in
            // previousDownPayment, so a later Edit save can reverse exactly this amount.
            if (Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)downPaymentEdit).EditValue) != 0)
            {
                journalPoster.PostDeposit(((DevExpress.XtraEditors.BaseEdit)partnerEdit).Text, Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)downPaymentEdit).EditValue), ref batch);
                previousDownPayment = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)downPaymentEdit).EditValue);
            }

            // When isDirty is set, a payment is posted only if the newPriceEdit amount is
            // non-zero, under the resolved payment type.
            if (isDirty.Equals(true))
            {
                if (Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)newPriceEdit).EditValue) != 0)
                {
                    journalPoster.PostPayment(number, selectedCode2, transDate, branchCode, Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)newPriceEdit).EditValue), ((DevExpress.XtraEditors.BaseEdit)accountLookup).EditValue.ToString(), ((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue.ToString(), StringResolver.Resolve(-1292027383), ref batch);
                }

                // The payment is posted only when isDirty is set; the flag is cleared once the
                // commit succeeds, so it is not posted again.
            }


            string returnNumber;
            // A return payment is posted only for a positive returnAmount with the first return
            // type. Its number is the voucher number plus a resolved suffix, the same derived
            // number the Edit branch deletes before reposting.
            if ((returnAmount > 0) && (returnType.Equals(StringResolver.Resolve(-1292812448))))
            {
                returnNumber = number + StringResolver.Resolve(-1292027364);
                journalPoster.PostPayment(returnNumber, selectedCode2, transDate, branchCode, returnAmount, ((DevExpress.XtraEditors.BaseEdit)accountLookup).EditValue.ToString(), ((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue.ToString(), StringResolver.Resolve(-1292027358), ref batch);
            }


            // When the tax type text matches the resolved value, ppn is zeroed for the journal
            // only. The header has already stored vatEdit's value, so a VAT of 110 stays in the
            // header while the journal receives 0.
            if (((DevExpress.XtraEditors.BaseEdit)taxTypeCombo).Text.Equals(StringResolver.Resolve(-1292612818)))
            {
                ppn = 0;
            }

            remark = string.Empty;
            // The memo text becomes the remark on every discount posting and journal line below.
            remark = ((DevExpress.XtraEditors.BaseEdit)remarkMemo).Text;

            // Four discount postings share the remark and transDate and differ in the pair of
            // resolved values. The first, third and fourth calls pass one side value, and the
            // second call passes the other. This is the same pair the ledger calls below alternate
            // between.
            PostDiscounts(ref batch, remark,
                StringResolver.Resolve(-1292813270),
                StringResolver.Resolve(-1292826844),
                transDate);

            PostDiscounts(ref batch, remark,
                StringResolver.Resolve(-1292804116),
                StringResolver.Resolve(-1292826764),
                transDate);

            PostDiscounts(ref batch, remark,
                StringResolver.Resolve(-1292507960),
                StringResolver.Resolve(-1292826844),
                transDate);

            PostDiscounts(ref batch, remark,
                StringResolver.Resolve(-1292507371),
                StringResolver.Resolve(-1292826844),
                transDate);

            if (isLocked2 == false)
            {

                // SaveTotals adds its commands only when isLocked2 is false, before the journal
                // lines are written.
                SaveTotals(ref batch);

            }


            // WriteJournal receives groups of account, amount, side value and counter slot, and
            // advances entryCounter through the ref argument. The WriteEntry calls after it
            // therefore continue the numbering. One of its amounts is sppkp minus pph: sppkp 1000
            // and pph 20 give 980.
            ledgerWriter.WriteJournal(downPaymentAccount, dp, StringResolver.Resolve(-1292826764), ref entryCounter, secondNote, dpp, StringResolver.Resolve(-1292826844), 0, thirdNote, pni, StringResolver.Resolve(-1292826764), 0, reasonCode, remarkText, StringResolver.Resolve(-1292826844), 0, firstNote, ppn, StringResolver.Resolve(-1292826764), 0, fourthNote,
                              sppkp - pph, StringResolver.Resolve(-1292826764), 0, sourceCode, bea_kirim, StringResolver.Resolve(-1292826764), 0, extraCostAccount1, extraCost1, StringResolver.Resolve(-1292826764), 0, extraCostAccount2, extraCost2, StringResolver.Resolve(-1292826764), 0, selectedCode2, total, StringResolver.Resolve(-1292826764), 0, taxAccount, pni, StringResolver.Resolve(-1292826844), 0, totalAccount,
                              pni,
                              string.Empty, 0, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)modeCombo).EditValue), System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)amountEdit).EditValue), DefaultOptions.CurrencyCode, branchCode, ref batch);



            accountCurrency = string.Empty;

            entryCounter += 1;
            // The third extra cost is written as its own entry rather than inside WriteJournal, on
            // the same side value as the first two extra costs.
            ledgerWriter.WriteEntry(extraCostAccount3, extraCost3, StringResolver.Resolve(-1292826764), entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)modeCombo).EditValue), System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)amountEdit).EditValue), DefaultOptions.CurrencyCode, string.Empty, ref batch);

            entryCounter += 1;
            ledgerWriter.WriteEntry(priceAccount, ot, StringResolver.Resolve(-1292826844), entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)modeCombo).EditValue), System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)amountEdit).EditValue), DefaultOptions.CurrencyCode, string.Empty, ref batch);

            entryCounter += 1;
            // The four discounts are summed and written twice with equal amounts: once to
            // referenceCode and once to discountAccount, on opposite side values. For example, 10
            // + 5 + 0 + 2 gives 17 on each line.
            ledgerWriter.WriteEntry(referenceCode, cashDiscount + volumeDiscount + specialDiscount + earlyPayDiscount, StringResolver.Resolve(-1292826764), entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)modeCombo).EditValue), System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)amountEdit).EditValue), DefaultOptions.CurrencyCode, string.Empty, ref batch);

            entryCounter += 1;
            ledgerWriter.WriteEntry(discountAccount, cashDiscount + volumeDiscount + specialDiscount + earlyPayDiscount, StringResolver.Resolve(-1292826844), entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)modeCombo).EditValue), System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)amountEdit).EditValue), DefaultOptions.CurrencyCode, string.Empty, ref batch);

            // A positive return writes one debit line to fourthNote and one equal credit line.
            // Under the first return type the credit line goes to selectedCode2; under the second
            // it goes to returnAccount. Any other type writes no return lines.
            if (returnAmount > 0)
            {
                if (returnType.Equals(StringResolver.Resolve(-1292812448)))
                {
                    decimal debit;
                    decimal credit;

                    debit = returnAmount;
                    credit = 0;

                    entryCounter += 1;
                    accountCurrency = string.Empty;
                    // The account currency is filled only when IsForeignCurrency reports the
                    // account as foreign, and is left empty otherwise. This branch uses
                    // currencyCode2, while the second return type uses currencyCode1 for
                    // fourthNote.
                    if (ledgerWriter.IsForeignCurrency(fourthNote) == true)
                    {
                        accountCurrency = currencyCode2;
                    }
                    ledgerWriter.WriteLine(entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, fourthNote, StringResolver.Resolve(-1292826764), debit, credit, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), StringResolver.Resolve(-1292814154), 1, DefaultOptions.CurrencyCode, accountCurrency, ref batch);


                    debit = 0;
                    credit = returnAmount;

                    entryCounter += 1;
                    accountCurrency = string.Empty;
                    if (ledgerWriter.IsForeignCurrency(selectedCode2) == true)
                    {
                        accountCurrency = currencyCode2;
                    }
                    ledgerWriter.WriteLine(entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, selectedCode2, StringResolver.Resolve(-1292826844), debit, credit, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), StringResolver.Resolve(-1292814154), 1, DefaultOptions.CurrencyCode, accountCurrency, ref batch);

                }
                else if (returnType.Equals(StringResolver.Resolve(-1292827428)))
                {
                    decimal debit;
                    decimal credit;

                    debit = returnAmount;
                    credit = 0;

                    entryCounter += 1;
                    accountCurrency = string.Empty;
                    if (ledgerWriter.IsForeignCurrency(fourthNote) == true)
                    {
                        accountCurrency = currencyCode1;
                    }
                    ledgerWriter.WriteLine(entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, fourthNote, StringResolver.Resolve(-1292826764), debit, credit, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), StringResolver.Resolve(-1292814154), 1, DefaultOptions.CurrencyCode, accountCurrency, ref batch);


                    debit = 0;
                    credit = returnAmount;

                    entryCounter += 1;
                    // The returnAccount credit line is always written with an empty account
                    // currency, with no foreign-currency test.
                    ledgerWriter.WriteLine(entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, returnAccount, StringResolver.Resolve(-1292826844), debit, credit, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), StringResolver.Resolve(-1292814154), 1, DefaultOptions.CurrencyCode, string.Empty, ref batch);

                }

            }

            // The whole batch is submitted at once. The local reference is dropped and
            // entryCounter is reset whatever the outcome, so the next save starts numbering
            // afresh.
            status = batch.Commit(out commitMessage);
            batch = null;
            entryCounter = 0;
            if (status == 0)
            {
                if (isLocked2 == false)
                {
                    // On success the insert is audited with the user, host, database, machine and
                    // licenseKey, unless isLocked2 is set.
                    AuditLog.Write(AuditLog.AuditAction.Save, branchCode, StringResolver.Resolve(-1292027337), string.Empty, number, AuditLog.AuditSource.Insert, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetHostName(), AppSettings.DatabaseName, System.DateTime.Now, AppInfo.ComputerName, Application.ProductVersion, licenseKey);
                }


                if (AppSettings.ApprovalMode == AppSettings.AccessMode.Approval)
                {
                    ConfirmDialog approvalDialog = new ConfirmDialog(AppContext.CurrentUser);
                    // In a New save the old and new numbers passed to CompleteApproval are the
                    // same. The Edit branch passes the new number and the previous documentNumber.
                    approvalDialog.CompleteApproval(branchCode, mode, number, number);

                }

                // Only isDirty is reset in this branch. hasChanges keeps its value, whereas a
                // successful Edit save resets both.
                isDirty = false;

                // These three fields become the baseline the next Edit save compares against:
                // documentNumber for rename detection, contraAccount for a bank change, and
                // savedDate for a date change.
                documentNumber = number;
                contraAccount = ((DevExpress.XtraEditors.BaseEdit)bankEdit).Text;
                savedDate = dateEdit.DateTime;


                if (isLocked2 == false)
                {
                    // The saved record is reloaded by its final number unless isLocked2 is set.
                    LoadRecord(number);
                }


                // The success text is returned through errorMessage even though nothing failed. A
                // period warning is appended only when the box is shown and isLocked2 is false.
                message = string.Format(StringResolver.Resolve(-1292803327), number);
                errorMessage = message;
                if (showMessage == true)
                {
                    if (isLocked2 == false)
                    {
                        string warning = comboLoader.GetPeriodWarning(transDate);
                        if (warning != string.Empty)
                        {
                            message += warning;
                        }
                    }
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // After a successful insert the form switches to View, and ApplyMode and
                // UpdateButtons run unconditionally here.
                mode = DataHelper.EditMode.View;

                ApplyMode();

                UpdateButtons();

                if (isLocked2 == false)
                {
                    DataHelper.ShowStatus(Messages.Saved);
                }

                result = 0;

                if (isLocked2 == false)
                {
                    // Other open forms are refreshed only when isLocked2 is false.
                    RefreshOpenForms();
                }


            }
            else
            {

                // A commit status of -2 switches the form to Edit mode, so a retried save takes
                // the Edit branch. In the New branch the failure dialog is shown whether or not
                // showMessage is set, errorMessage receives the commit message, and the result is
                // 1.
                if (status == -2)
                {
                    mode = DataHelper.EditMode.Edit;
                }

                message = string.Format(StringResolver.Resolve(-1292203743), number);
                DialogLauncher.ShowMessageDialog(message, commitMessage);
                errorMessage = commitMessage;
                result = 1;
            }

        }
        else if (mode == DataHelper.EditMode.Edit)
        {

            // changed starts true and decides whether PostEntries runs after the item loops.
            // deleted and modified record whether any stored row was removed or any grid row was
            // marked modified.
            bool changed;
            changed = true;
            bool deleted;
            deleted = false;
            bool modified;
            modified = false;
            ConfirmDialog approvalDialog = new ConfirmDialog(AppContext.CurrentUser);


            // A pending approval returns 0, the same code as a successful save, with nothing
            // queued or written.
            if (approvalDialog.RequestApproval(this, branchCode, mode, documentNumber) == ConfirmDialog.ApprovalResult.Pending)
            {
                return 0;
            }


            // In Edit mode the placeholder number is refused rather than replaced. The box and
            // focus appear only when isLocked2 is false, but errorMessage is always filled.
            if (((DevExpress.XtraEditors.BaseEdit)numberEdit).Text.Trim().ToUpper() == StringResolver.Resolve(-1292803582))
            {
                message = string.Format(StringResolver.Resolve(-1292803850), number);
                errorMessage = message;
                if (isLocked2 == false)
                {
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ((DevExpress.XtraEditors.BaseEdit)numberEdit).Focus();
                }
                return result;
            }

            // The record being edited must still exist under its stored number. If CheckExists
            // reports 0, the form is switched to Empty and the save stops.
            status = gateway.CheckExists(secondaryLedgerKey, StringResolver.Resolve(-1292813033), documentNumber);
            if (status == 0)
            {
                message = string.Format(StringResolver.Resolve(-1292803927), documentNumber);
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                mode = DataHelper.EditMode.Empty;

                ApplyMode();

                return result;
            }

            // A rename needs the new number to be free in both tables. A rename while the grid has
            // pending changes is refused and the box is set back to documentNumber, so renaming
            // and item edits cannot be saved together.
            if (number.Equals(documentNumber) == false)
            {
                status = gateway.CheckExists(secondaryLedgerKey, StringResolver.Resolve(-1292813033), number);
                if (status == 1)
                {
                    message = string.Format(StringResolver.Resolve(-1292803575), number);
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ((DevExpress.XtraEditors.BaseEdit)numberEdit).Focus();
                    return result;
                }

                status = gateway.CheckExists(historyLedgerKey, StringResolver.Resolve(-1292813033), number);
                if (status == 1)
                {
                    message = string.Format(StringResolver.Resolve(-1292803575), number);
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ((DevExpress.XtraEditors.BaseEdit)numberEdit).Focus();
                    return result;
                }

                if (DataHelper.HasChanges(items) == true)
                {
                    message = string.Format(StringResolver.Resolve(-1292192043), number);
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ((DevExpress.XtraEditors.BaseEdit)numberEdit).Focus();
                    ((DevExpress.XtraEditors.BaseEdit)numberEdit).Text = documentNumber;
                    return result;
                }
            }

            // Unlike the New branch, transDate keeps the editor's own hour, minute and second.
            transDate = new System.DateTime(dateEdit.DateTime.Year, dateEdit.DateTime.Month, dateEdit.DateTime.Day, dateEdit.DateTime.Hour, dateEdit.DateTime.Minute, dateEdit.DateTime.Second);

            // The same stock period check as for new vouchers runs, only when the grid table has
            // pending changes.
            if (DataHelper.HasChanges(items) == true)
            {
                string stockMessage = comboLoader.CheckStockPeriod(itemsTable, transDate);
                if (stockMessage != string.Empty)
                {
                    message = stockMessage;
                    errorMessage = message;
                    if (showMessage == true)
                    {
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return result;
                }

            }


            BatchWriter batch = new BatchWriter();

            batch.Clear();

            // The header update is keyed by the old documentNumber through the condition added
            // below. The number column can thus be set to a new value: a record stored as A1 and
            // renamed to A2 is found by A1 and written as A2.
            batch.SetTable(BatchWriter.BatchOperation.Update, secondaryLedgerKey);
            batch.Add(StringResolver.Resolve(-1292813033), number);
            batch.Add(StringResolver.Resolve(-1292807496), transDate);

            batch.Add(StringResolver.Resolve(-1292706406), ((DevExpress.XtraEditors.BaseEdit)taxCodeEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292819850), branchCode);
            batch.Add(StringResolver.Resolve(-1292803160), ((DevExpress.XtraEditors.BaseEdit)accountLookup).EditValue);

            // Here empty optional fields are written as null, so clearing a value on the form
            // clears it in the stored row. The insert path simply omits them.
            if (Convert.ToString(((DevExpress.XtraEditors.BaseEdit)categoryLookUp).EditValue).Trim().Equals(string.Empty) != true)
            {
                batch.Add(StringResolver.Resolve(-1292181257), ((DevExpress.XtraEditors.BaseEdit)categoryLookUp).EditValue);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292181257), null);
            }

            if (batchCode.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292026482), batchCode);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292026482), null);
            }

            if (lotCode.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292026465), lotCode);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292026465), null);
            }

            if (serialCode.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292026452), serialCode);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292026452), null);
            }

            batch.Add(StringResolver.Resolve(-1292203923), ((DevExpress.XtraEditors.BaseEdit)partnerEdit).EditValue);

            batch.Add(StringResolver.Resolve(-1292812728), ((DevExpress.XtraEditors.BaseEdit)modeCombo).EditValue);
            batch.Add(StringResolver.Resolve(-1292803073), ((DevExpress.XtraEditors.BaseEdit)amountEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292199483), ((DevExpress.XtraEditors.BaseEdit)bankEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292807592), ((DevExpress.XtraEditors.BaseEdit)remarkMemo).EditValue.ToString());

            batch.Add(StringResolver.Resolve(-1292203910), termCode);
            batch.Add(StringResolver.Resolve(-1292204022), termDays);
            batch.Add(StringResolver.Resolve(-1292782082), ((DevExpress.XtraEditors.BaseEdit)grossEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292209551), ((DevExpress.XtraEditors.BaseEdit)quantityEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292426856), ((DevExpress.XtraEditors.BaseEdit)vatEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292875567), ((DevExpress.XtraEditors.BaseEdit)taxBaseEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292203979), ((DevExpress.XtraEditors.BaseEdit)totalEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292203579), ((DevExpress.XtraEditors.BaseEdit)netEdit).EditValue);

            // The modifier and timestamp columns are updated only when isLocked2 is false. A
            // locked save leaves them as stored.
            if (isLocked2 == false)
            {
                batch.Add(StringResolver.Resolve(-1292804050), ((DevExpress.XtraEditors.BaseEdit)operatorEdit).EditValue);
                batch.Add(StringResolver.Resolve(-1292820357), System.DateTime.Now);
            }
            batch.Add(StringResolver.Resolve(-1292203566), firstNote);
            batch.Add(StringResolver.Resolve(-1292203551), secondNote);
            batch.Add(StringResolver.Resolve(-1292203535), thirdNote);
            batch.Add(StringResolver.Resolve(-1292203635), fourthNote);
            batch.Add(StringResolver.Resolve(-1292203619), selectedCode2);
            batch.Add(StringResolver.Resolve(-1292512559), sourceCode);
            batch.Add(StringResolver.Resolve(-1292026435), referenceCode);
            batch.Add(StringResolver.Resolve(-1292026547), discountAccount);
            batch.Add(StringResolver.Resolve(-1292203605), remarkText);
            batch.Add(StringResolver.Resolve(-1292026535), extraCostAccount1);
            batch.Add(StringResolver.Resolve(-1292026519), extraCostAccount2);

            // In this update an empty extraCostAccount3 or priceAccount becomes null. The insert
            // writes both as they are.
            if (extraCostAccount3.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292026502), extraCostAccount3);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292026502), null);
            }

            if (priceAccount.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292026613), priceAccount);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292026613), null);
            }

            batch.Add(StringResolver.Resolve(-1292209373), ((DevExpress.XtraEditors.BaseEdit)balanceEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292203705), ((DevExpress.XtraEditors.BaseEdit)newPriceEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292511963), ((DevExpress.XtraEditors.BaseEdit)shippingEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292203692), ((DevExpress.XtraEditors.BaseEdit)feeEdit).EditValue);

            if (((DevExpress.XtraEditors.BaseEdit)dueDateEdit).EditValue == null)
            {
                batch.Add(StringResolver.Resolve(-1292203675), System.DateTime.Today);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292203675), dueDateEdit.DateTime.Date);
            }

            batch.Add(StringResolver.Resolve(-1292026591), extraCost1);
            batch.Add(StringResolver.Resolve(-1292026576), extraCost2);
            batch.Add(StringResolver.Resolve(-1292027196), extraCost3);

            if (extraCostRef1.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292027180), extraCostRef1);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292027180), null);
            }

            if (extraCostRef2.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292027167), extraCostRef2);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292027167), null);
            }

            if (extraCostRef3.Trim().Equals(string.Empty) == false)
            {
                batch.Add(StringResolver.Resolve(-1292027137), extraCostRef3);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292027137), null);
            }

            batch.Add(StringResolver.Resolve(-1292027255), extraCostInfo1);
            batch.Add(StringResolver.Resolve(-1292027228), extraCostInfo2);
            batch.Add(StringResolver.Resolve(-1292027212), extraCostInfo3);
            batch.Add(StringResolver.Resolve(-1292027328), cashDiscount);
            batch.Add(StringResolver.Resolve(-1292027310), volumeDiscount);
            batch.Add(StringResolver.Resolve(-1292027292), specialDiscount);
            batch.Add(StringResolver.Resolve(-1292027274), earlyPayDiscount);
            batch.Add(StringResolver.Resolve(-1292209400), reasonCode);

            // The due date is recomputed only when clearPrevious and isLocked2 are both false.
            // Otherwise the update leaves that column out.
            if (clearPrevious == false && isLocked2 == false)
            {
                batch.Add(StringResolver.Resolve(-1292699722), termCalculator.GetDueDate(transDate, ((DevExpress.XtraEditors.BaseEdit)accountLookup).EditValue.ToString(), Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)netEdit).EditValue), itemRows));
            }

            batch.Add(StringResolver.Resolve(-1292478179), ((DevExpress.XtraEditors.BaseEdit)paymentTermEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292478186), ((DevExpress.XtraEditors.BaseEdit)deliveryEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292745119), ((DevExpress.XtraEditors.BaseEdit)taxTypeCombo).EditValue);
            // Unlike the insert, the update adds no code, user name, host name or constant false
            // flag column.
            batch.Add(StringResolver.Resolve(-1292209663), downPaymentAccount);
            batch.Add(StringResolver.Resolve(-1292153344), ((DevExpress.XtraEditors.BaseEdit)downPaymentEdit).EditValue);

            batch.Add(StringResolver.Resolve(-1292430117), sourceAddress);
            batch.Add(StringResolver.Resolve(-1292027272), batchKey);

            batch.Add(StringResolver.Resolve(-1292426937), ((DevExpress.XtraEditors.BaseEdit)priceEdit).EditValue);
            batch.Add(StringResolver.Resolve(-1292423538), returnType);
            batch.Add(StringResolver.Resolve(-1292423437), returnAmount);
            batch.Add(StringResolver.Resolve(-1292209339), returnAccount);

            if (string.IsNullOrEmpty(defaultRate) == false)
            {
                batch.Add(StringResolver.Resolve(-1292657885), defaultRate);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292657885), null);
            }

            if (string.IsNullOrEmpty(referenceEdit.Text) == false)
            {
                batch.Add(StringResolver.Resolve(-1292038313), referenceEdit.Text);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292038313), null);
            }

            if (string.IsNullOrEmpty(customField1) == false)
            {
                batch.Add(StringResolver.Resolve(-1292038311), customField1);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292038311), null);
            }

            if (string.IsNullOrEmpty(customField2) == false)
            {
                batch.Add(StringResolver.Resolve(-1292038293), customField2);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292038293), null);
            }

            if (string.IsNullOrEmpty(customField3) == false)
            {
                batch.Add(StringResolver.Resolve(-1292038277), customField3);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292038277), null);
            }

            if (string.IsNullOrEmpty(customField4) == false)
            {
                batch.Add(StringResolver.Resolve(-1292038387), customField4);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292038387), null);
            }

            if (string.IsNullOrEmpty(customField5) == false)
            {
                batch.Add(StringResolver.Resolve(-1292038375), customField5);
            }
            else
            {
                batch.Add(StringResolver.Resolve(-1292038375), null);
            }

            if (string.IsNullOrEmpty(licenseKey) == false)
            {
                batch.Add(StringResolver.Resolve(-1292803254), licenseKey);
            }

            // The condition matches the header row by the previous documentNumber, not the
            // possibly renamed number.
            batch.AddCondition(StringResolver.Resolve(-1292813033), StringResolver.Resolve(-1292828373), documentNumber, string.Empty);

            batch.AddCommand();

            if (isLocked2 == false)
            {
                DataHelper.SetProgress(20);
            }

            if (documentLoaded)
            {
                SaveDocument(((DevExpress.XtraEditors.BaseEdit)accountLookup).EditValue.ToString(), number, ref batch);
            }


            string sql;
            DataTable oldItems;

            // The resolved query is run with the previous documentNumber, so the stored item rows
            // are fetched under the number they were saved with before any rename.
            sql = StringResolver.Resolve(-1292026933);

            oldItems = null;

            batch.SetOperation(BatchWriter.BatchOperation.Select);
            batch.SetSql(sql);
            batch.Add(StringResolver.Resolve(-1292813033), documentNumber);

            // A positive query result shows the save's failure and aborts the save before any
            // item is processed.
            if (batch.Query(ref oldItems) > 0)
            {
                message = string.Format(StringResolver.Resolve(-1292203743), number);
                errorMessage = message;
                if (showMessage == true)
                {
                    DialogLauncher.ShowMessageDialog(message, string.Empty);
                }
                return result;
            }


            string detailKey, itemCode, unit, warehouse, itemType;
            decimal quantity, cost;

            // The counter restarts here for the removal pass and again before the grid pass, so
            // each pass reports its own progress.
            counter = 0;
            // If the query returned no table, both diff passes are skipped. No detail row is then
            // written, but changed stays true, so PostEntries still runs.
            if (oldItems != null)
            {
                foreach (DataRow oldRow in oldItems.Rows)
                {
                    detailKey = DataHelper.ToText(oldRow[StringResolver.Resolve(-1292813052)]);
                    warehouse = DataHelper.ToText(oldRow[StringResolver.Resolve(-1292819850)]);

                    // A stored row counts as removed when its detail key is missing from the grid
                    // (IndexOf returns -1). With stored keys K1, K2 and K3 and grid keys K1 and
                    // K3, only K2 is reversed and deleted.
                    if (DataHelper.IndexOf(items, StringResolver.Resolve(-1292813052), detailKey) == -1)
                    {

                        DataRow removedRow = DataHelper.FindRow(oldItems, StringResolver.Resolve(-1292813052), detailKey);
                        decimal removedQuantity;

                        removedQuantity = DataHelper.ToDecimal(removedRow[StringResolver.Resolve(-1292803198)]);

                        // The order quantity goes from the stored quantity back to 0, undoing what
                        // the original insert posted.
                        journalPoster.PostOrderQuantity(DataHelper.ToText(removedRow[StringResolver.Resolve(-1292202913)]), ((DevExpress.XtraEditors.BaseEdit)partnerEdit).Text, DataHelper.ToText(oldRow[StringResolver.Resolve(-1292764032)]), DataHelper.ToDecimal(removedRow[StringResolver.Resolve(-1292202819)]), removedQuantity, 0, ref batch);

                        if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
                        {
                            // Under Standard costing the stored quantity is posted positive with
                            // false against contraAccount, the bank that was in force when the row
                            // was saved. A row saved as -5 is thus answered with +5. Its movement
                            // record is deleted afterwards.
                            journalPoster.PostStock(DataHelper.ToText(oldRow[StringResolver.Resolve(-1292764032)]), contraAccount, DataHelper.ToText(oldRow[StringResolver.Resolve(-1292763996)]), DataHelper.ToDecimal(oldRow[StringResolver.Resolve(-1292803198)]), DataHelper.ToDecimal(oldRow[StringResolver.Resolve(-1292534219)]), warehouse, false, ref
                                batch);

                            journalPoster.DeleteItemMovement(detailKey, DataHelper.ToText(oldRow[StringResolver.Resolve(-1292813033)]), DataHelper.ToText(oldRow[StringResolver.Resolve(-1292764032)]), ref batch);
                        }
                        else if (AppSettings.CostingMode == AppSettings.CalculationMode.Batch)
                        {
                            string removedCode, removedUnit;
                            decimal removedBatchQuantity;

                            removedCode = DataHelper.ToText(removedRow[StringResolver.Resolve(-1292764032)]);
                            removedUnit = DataHelper.ToText(removedRow[StringResolver.Resolve(-1292763996)]);
                            // Batch costing also needs the stored row's batch quantity column,
                            // which ReverseBatchStock receives along with the quantity and unit.
                            removedBatchQuantity = DataHelper.ToDecimal(removedRow[StringResolver.Resolve(-1292338307)]);


                            journalPoster.ReverseBatchStock(detailKey, number, contraAccount, removedCode, removedQuantity, removedUnit, removedBatchQuantity, ref batch);
                        }

                        // The detail row itself is deleted by its key only after its order
                        // quantity and stock have been reversed.
                        batch.SetTable(BatchWriter.BatchOperation.Delete, primaryLedgerKey);
                        batch.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), detailKey, string.Empty);
                        batch.AddCommand();


                        // Once set, deleted prevents a later unchanged row from clearing the
                        // changed flag.
                        deleted = true;

                        counter++;

                        if (isLocked2 == false)
                        {
                            DataHelper.UpdateProgress(items.Rows.Count, counter, 20, 20);
                        }
                        deleted = true;
                        changed = true;
                    }

                }
            }


            if (oldItems != null)
            {

                // Each grid row is classified by its status column against three resolved values:
                // modified, new, and a third kind that only reposts a movement. Any other value is
                // treated as unchanged.
                counter = 0;

                foreach (DataRow itemRow in items.Rows)
                {
                    detailKey = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292813052)]);
                    // A modified row is rewritten in place under its existing detail key, and its
                    // order quantity and stock are adjusted from the stored values to the grid
                    // values.
                    if (DataHelper.ToText(itemRow[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292793913)))
                    {
                        DataRow oldRow = DataHelper.FindRow(oldItems, StringResolver.Resolve(-1292813052), detailKey);
                        string oldItemCode, newItemCode, oldUnit, newUnit;
                        decimal oldQuantity, newQuantity, oldCost, newCost;

                        oldItemCode = DataHelper.ToText(oldRow[StringResolver.Resolve(-1292764032)]);
                        newItemCode = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764032)]);
                        oldUnit = DataHelper.ToText(oldRow[StringResolver.Resolve(-1292763996)]);
                        newUnit = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292763996)]);
                        oldQuantity = DataHelper.ToDecimal(oldRow[StringResolver.Resolve(-1292803198)]);
                        newQuantity = DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292803198)]);
                        oldCost = DataHelper.ToDecimal(oldRow[StringResolver.Resolve(-1292534219)]);
                        warehouse = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292819850)]);
                        itemType = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292658103)]);
                        newCost = DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292534219)]);


                        batch.SetTable(BatchWriter.BatchOperation.Update, primaryLedgerKey);


                        batch.Add(StringResolver.Resolve(-1292813052), detailKey);
                        batch.Add(StringResolver.Resolve(-1292813033), number);
                        batch.Add(StringResolver.Resolve(-1292803230), DataHelper.ToInt(itemRow[StringResolver.Resolve(-1292803230)]));

                        batch.Add(StringResolver.Resolve(-1292764032), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764032)]));

                        batch.Add(StringResolver.Resolve(-1292803198), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292803198)]));

                        batch.Add(StringResolver.Resolve(-1292202819), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292202819)]));
                        batch.Add(StringResolver.Resolve(-1292025873), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292025873)]));
                        batch.Add(StringResolver.Resolve(-1292763996), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292763996)]));
                        batch.Add(StringResolver.Resolve(-1292764141), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292764141)]));

                        batch.Add(StringResolver.Resolve(-1292874886), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292874886)]));
                        batch.Add(StringResolver.Resolve(-1292875628), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292875628)]));
                        batch.Add(StringResolver.Resolve(-1292875691), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292875691)]));
                        batch.Add(StringResolver.Resolve(-1292875758), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292875758)]));
                        batch.Add(StringResolver.Resolve(-1292790349), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292790349)]));
                        batch.Add(StringResolver.Resolve(-1292875567), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292875567)]));

                        batch.Add(StringResolver.Resolve(-1292820357), System.DateTime.Now);

                        batch.Add(StringResolver.Resolve(-1292202913), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292202913)]));
                        batch.Add(StringResolver.Resolve(-1292219442), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292219442)]));
                        batch.Add(StringResolver.Resolve(-1292658063), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292658063)]));
                        batch.Add(StringResolver.Resolve(-1292534219), newCost);
                        batch.Add(StringResolver.Resolve(-1292744732), DataHelper.ToBooleanValue(itemRow[StringResolver.Resolve(-1292744732)]));
                        batch.Add(StringResolver.Resolve(-1292660283), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292660283)]));


                        if (string.IsNullOrEmpty(DataHelper.ToText(itemRow[StringResolver.Resolve(-1292745024)])) == false)
                        {
                            batch.Add(StringResolver.Resolve(-1292657885), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292745024)]));
                        }
                        else
                        {
                            batch.Add(StringResolver.Resolve(-1292657885), null);
                        }

                        batch.Add(StringResolver.Resolve(-1292025973), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292025973)]));

                        batch.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), detailKey, string.Empty);

                        batch.AddCommand();


                        // The order quantity moves from the stored to the grid quantity: 5 to 8
                        // posts the change from 5 to 8. The stored item code and stored reference
                        // are used, together with the grid row's price column.
                        journalPoster.PostOrderQuantity(DataHelper.ToText(oldRow[StringResolver.Resolve(-1292202913)]), ((DevExpress.XtraEditors.BaseEdit)partnerEdit).Text, oldItemCode, DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292202819)]), oldQuantity, newQuantity, ref batch);

                        // Stock is adjusted only for branch codes equal to AccountTypes.Primary or
                        // Secondary, and only when quantity, unit or cost differ. For example,
                        // quantity 5 to 5 with cost 10 to 12 is adjusted, while identical values
                        // are not.
                        if (branchCode.Equals(AccountTypes.Primary) || branchCode.Equals(AccountTypes.Secondary))
                        {
                            if ((oldQuantity != newQuantity) || (oldUnit != newUnit) || (oldCost != newCost))
                            {
                                if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
                                {
                                    // AdjustStock gets the stored side (item, contraAccount, unit,
                                    // quantity, cost) and the new side (current bank text, unit,
                                    // negated quantity, cost). A move from 5 to 8 units therefore
                                    // passes 5 and -8.
                                    journalPoster.AdjustStock(oldItemCode, contraAccount, oldUnit, oldQuantity, oldCost, ((DevExpress.XtraEditors.BaseEdit)bankEdit).Text, newUnit, ((newQuantity) * -1), newCost, warehouse, true, ref batch);

                                    // The movement record for a modified row is reposted only for
                                    // the matching item type and only when isLocked2 is false.
                                    if (itemType.Equals(StringResolver.Resolve(-1292826732)) && isLocked2 == false)
                                    {
                                        journalPoster.PostItemMovement(DataHelper.ToText(itemRow[StringResolver.Resolve(-1292813052)]), number, transDate, branchCode, warehouse, ((DevExpress.XtraEditors.BaseEdit)bankEdit).EditValue.ToString(), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764032)]), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292803198)]), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292763996)]), newCost, ref batch);
                                    }


                                }
                                else if (AppSettings.CostingMode == AppSettings.CalculationMode.Batch)
                                {
                                    decimal oldBatchQuantity;
                                    oldBatchQuantity = DataHelper.ToDecimal(oldRow[StringResolver.Resolve(-1292338307)]);
                                    // Under Batch costing, AdjustBatchStock gets the stored
                                    // quantity, unit and batch quantity together with the new item
                                    // code, quantity and unit.
                                    journalPoster.AdjustBatchStock(detailKey, number, newItemCode, warehouse, contraAccount, oldQuantity, oldUnit, oldBatchQuantity, ((DevExpress.XtraEditors.BaseEdit)bankEdit).EditValue.ToString(), newQuantity, newUnit, ref batch);
                                }

                                changed = true;
                            }
                        }


                        // modified is set for every modified row, whether or not its quantities
                        // changed. Later unchanged rows then keep changed as true.
                        modified = true;
                    }
                    else if (DataHelper.ToText(itemRow[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292793909)))
                    {
                        changed = true;
                        itemCode = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764032)]);
                        unit = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292763996)]);
                        quantity = DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292803198)]);
                        warehouse = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292819850)]);
                        itemType = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292658103)]);
                        // A new row's key is prefixed with the voucher number, exactly as on
                        // insert.
                        string newDetailKey = number + DataHelper.ToText(itemRow[StringResolver.Resolve(-1292813052)]);
                        cost = DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292202894)]);

                        batch.SetTable(BatchWriter.BatchOperation.Insert, primaryLedgerKey);
                        batch.Add(StringResolver.Resolve(-1292813052), newDetailKey);
                        batch.Add(StringResolver.Resolve(-1292803230), DataHelper.ToInt(itemRow[StringResolver.Resolve(-1292803230)]));
                        batch.Add(StringResolver.Resolve(-1292813033), number);

                        batch.Add(StringResolver.Resolve(-1292764032), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764032)]));

                        batch.Add(StringResolver.Resolve(-1292803198), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292803198)]));

                        batch.Add(StringResolver.Resolve(-1292202819), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292202819)]));
                        batch.Add(StringResolver.Resolve(-1292025873), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292025873)]));
                        batch.Add(StringResolver.Resolve(-1292763996), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292763996)]));
                        batch.Add(StringResolver.Resolve(-1292764141), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292764141)]));

                        batch.Add(StringResolver.Resolve(-1292874886), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292874886)]));
                        batch.Add(StringResolver.Resolve(-1292875628), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292875628)]));
                        batch.Add(StringResolver.Resolve(-1292875691), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292875691)]));
                        batch.Add(StringResolver.Resolve(-1292875758), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292875758)]));
                        batch.Add(StringResolver.Resolve(-1292790349), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292790349)]));
                        batch.Add(StringResolver.Resolve(-1292875567), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292875567)]));

                        batch.Add(StringResolver.Resolve(-1292820357), System.DateTime.Now);

                        batch.Add(StringResolver.Resolve(-1292219442), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292219442)]));
                        batch.Add(StringResolver.Resolve(-1292658063), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292658063)]));
                        batch.Add(StringResolver.Resolve(-1292202913), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292202913)]));
                        batch.Add(StringResolver.Resolve(-1292534219), cost);
                        batch.Add(StringResolver.Resolve(-1292744732), DataHelper.ToBooleanValue(itemRow[StringResolver.Resolve(-1292744732)]));
                        batch.Add(StringResolver.Resolve(-1292660283), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292660283)]));


                        if (string.IsNullOrEmpty(DataHelper.ToText(itemRow[StringResolver.Resolve(-1292745024)])) == false)
                        {
                            batch.Add(StringResolver.Resolve(-1292657885), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292745024)]));
                        }
                        else
                        {
                            batch.Add(StringResolver.Resolve(-1292657885), null);
                        }

                        batch.Add(StringResolver.Resolve(-1292025973), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292025973)]));


                        batch.AddCommand();


                        // Stock for a new row is posted only for the Primary or Secondary branch
                        // codes, following the same Standard and Batch split as the insert path.
                        if (branchCode.Equals(AccountTypes.Primary) || branchCode.Equals(AccountTypes.Secondary))
                        {
                            if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
                            {
                                journalPoster.PostStock(itemCode, ((DevExpress.XtraEditors.BaseEdit)bankEdit).Text, unit, ((quantity) * -1), cost, warehouse, true, ref
                                         batch);

                                if (itemType.Equals(StringResolver.Resolve(-1292826732)))
                                {
                                    journalPoster.PostItemMovement(newDetailKey, number, transDate, branchCode, warehouse, ((DevExpress.XtraEditors.BaseEdit)bankEdit).EditValue.ToString(), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764032)]), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292803198)]), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292763996)]), cost, ref batch);
                                }
                            }
                            else if (AppSettings.CostingMode == AppSettings.CalculationMode.Batch)
                            {
                                journalPoster.PostBatchStock(newDetailKey, number, ((DevExpress.XtraEditors.BaseEdit)bankEdit).Text, warehouse, itemCode, quantity, unit, ref batch);
                            }
                        }

                    }
                    else if (DataHelper.ToText(itemRow[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292127580)))
                    {
                        // Rows of this status are not written to the detail table. They only get a
                        // movement record, for the matching item type and the two branch codes.
                        changed = true;
                        itemCode = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764032)]);
                        unit = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292763996)]);
                        quantity = DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292803198)]);
                        warehouse = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292819850)]);
                        itemType = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292658103)]);
                        string rowKey = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292813052)]);
                        cost = DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292534219)]);

                        if ((branchCode.Equals(AccountTypes.Primary) || branchCode.Equals(AccountTypes.Secondary)) && itemType.Equals(StringResolver.Resolve(-1292826732)))
                        {
                            journalPoster.PostItemMovement(rowKey, number, transDate, branchCode, warehouse, ((DevExpress.XtraEditors.BaseEdit)bankEdit).EditValue.ToString(), itemCode, quantity, unit, cost, ref batch);
                        }
                    }
                    else
                    {
                        DataRow oldRow = DataHelper.FindRow(oldItems, StringResolver.Resolve(-1292813052), detailKey);
                        string oldItemCode, oldUnit, newUnit;
                        decimal oldQuantity, newQuantity, oldCost, newCost;

                        oldItemCode = DataHelper.ToText(oldRow[StringResolver.Resolve(-1292764032)]);
                        oldUnit = DataHelper.ToText(oldRow[StringResolver.Resolve(-1292763996)]);
                        newUnit = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292763996)]);
                        oldQuantity = DataHelper.ToDecimal(oldRow[StringResolver.Resolve(-1292803198)]);
                        newQuantity = DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292803198)]);
                        warehouse = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292819850)]);
                        itemType = DataHelper.ToText(itemRow[StringResolver.Resolve(-1292658103)]);
                        oldCost = DataHelper.ToDecimal(oldRow[StringResolver.Resolve(-1292534219)]);
                        newCost = DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292534219)]);


                        // Unchanged rows only have their document number (which follows a renamed
                        // header) and their line number rewritten, since the grid may have
                        // reordered them.
                        batch.SetTable(BatchWriter.BatchOperation.Update, primaryLedgerKey);
                        batch.Add(StringResolver.Resolve(-1292813052), detailKey);
                        batch.Add(StringResolver.Resolve(-1292813033), number);
                        batch.Add(StringResolver.Resolve(-1292803230), DataHelper.ToInt(itemRow[StringResolver.Resolve(-1292803230)]));
                        batch.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), detailKey, string.Empty);
                        batch.AddCommand();

                        // An unchanged row clears changed only when no row was removed, no earlier
                        // row was marked modified and hasChanges is false. The value left after
                        // the loop decides whether PostEntries runs.
                        if (deleted == false && modified == false && hasChanges == false)
                        {
                            changed = false;
                        }

                        if (branchCode.Equals(AccountTypes.Primary) || branchCode.Equals(AccountTypes.Secondary))
                        {
                            // When the bank text differs from contraAccount under Standard
                            // costing, the row's stock is moved by AdjustStock from the old bank
                            // to the new one, with the same quantities on both sides.
                            if (contraAccount.Equals(((DevExpress.XtraEditors.BaseEdit)bankEdit).Text) == false && AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
                            {
                                journalPoster.AdjustStock(oldItemCode, contraAccount, oldUnit, oldQuantity, oldCost, ((DevExpress.XtraEditors.BaseEdit)bankEdit).Text, newUnit, ((newQuantity) * -1), newCost, warehouse, true, ref batch);
                            }

                            // A change of date (compared exactly with savedDate, time included) or
                            // of the raw number text reposts the movement record for the matching
                            // item type, and marks the save as changed.
                            if (savedDate.Equals(dateEdit.DateTime) == false || documentNumber.Equals(((DevExpress.XtraEditors.BaseEdit)numberEdit).Text) == false)
                            {
                                if (itemType.Equals(StringResolver.Resolve(-1292826732)) && AppSettings.CostingMode == AppSettings.CalculationMode.Standard && isLocked2 == false)
                                {
                                    journalPoster.PostItemMovement(DataHelper.ToText(itemRow[StringResolver.Resolve(-1292813052)]), number, transDate, branchCode, warehouse, ((DevExpress.XtraEditors.BaseEdit)bankEdit).EditValue.ToString(), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292764032)]), DataHelper.ToDecimal(itemRow[StringResolver.Resolve(-1292803198)]), DataHelper.ToText(itemRow[StringResolver.Resolve(-1292763996)]), newCost, ref batch);
                                }

                                changed = true;
                            }

                        }

                    }

                    counter++;

                    if (isLocked2 == false)
                    {
                        DataHelper.UpdateProgress(items.Rows.Count, counter, 20, 80);
                    }
                }
            }


            // The stored rows are no longer needed once both passes have queued their commands.
            oldItems = null;


            if (isLocked2 == false)
            {
                DataHelper.SetProgress(100);
            }


            // A renamed voucher gets its related data moved by RenameDocument in the same batch,
            // after all the item commands.
            if (documentNumber.Equals(number) == false)
            {
                codeStore.RenameDocument(documentNumber, number, ref batch);
            }

            // PostEntries runs only if the diff found something to post. A -1 from it abandons the
            // whole batch and returns -1.
            if (changed == true)
            {
                if (PostEntries(ref batch) == -1)
                {
                    return result;
                }
            }


            // The previous deposit is reversed by posting its negative, then the current one is
            // posted. For example, previous 300 and now 500 post -300 and then +500. Previous 300
            // and now 0 post -300 and then 0. previousDownPayment then holds the new value.
            if (Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)downPaymentEdit).EditValue) != 0 || previousDownPayment != 0)
            {
                journalPoster.PostDeposit(((DevExpress.XtraEditors.BaseEdit)partnerEdit).Text, previousDownPayment * -1, ref batch);
                journalPoster.PostDeposit(((DevExpress.XtraEditors.BaseEdit)partnerEdit).Text, Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)downPaymentEdit).EditValue), ref batch);
                previousDownPayment = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)downPaymentEdit).EditValue);
            }

            if (isDirty.Equals(true))
            {
                // With isDirty set, the payment under the old number is deleted first. It is then
                // reposted under the current number only if newPriceEdit is non-zero.
                journalPoster.DeletePayment(documentNumber, branchCode, StringResolver.Resolve(-1292027383), ref batch);

                if (Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)newPriceEdit).EditValue) != 0)
                {
                    journalPoster.PostPayment(number, selectedCode2, transDate, branchCode, Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)newPriceEdit).EditValue), ((DevExpress.XtraEditors.BaseEdit)accountLookup).EditValue.ToString(), ((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue.ToString(), StringResolver.Resolve(-1292027383),
                    ref batch);
                }
            }

            string oldReturnNumber;
            // The return payment derived from the old number is deleted on every Edit save. It is
            // reposted under the current number only when it still applies, so a zero amount or a
            // changed return type leaves none.
            oldReturnNumber = documentNumber + StringResolver.Resolve(-1292027364);

            journalPoster.DeletePayment(oldReturnNumber, branchCode, StringResolver.Resolve(-1292027358), ref batch);

            string returnNumber;
            if ((returnAmount > 0) && (returnType.Equals(StringResolver.Resolve(-1292812448))))
            {
                returnNumber = number + StringResolver.Resolve(-1292027364);

                journalPoster.PostPayment(returnNumber, selectedCode2, transDate, branchCode, returnAmount, ((DevExpress.XtraEditors.BaseEdit)accountLookup).EditValue.ToString(), ((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue.ToString(), StringResolver.Resolve(-1292027358), ref batch);
            }


            // Payments and allocations recorded under the old number are removed, and so is its
            // journal. The journal is then rebuilt from the current values below rather than
            // patched.
            lockService.DeletePayments(documentNumber, ref batch);
            lockService.DeleteAllocations(documentNumber, ref batch);


            ledgerWriter.DeleteJournal(documentNumber, ref batch);


            // As in the New branch, this tax type zeroes ppn for the journal only.
            if (((DevExpress.XtraEditors.BaseEdit)taxTypeCombo).Text.Equals(StringResolver.Resolve(-1292612818)))
            {
                ppn = 0;
            }

            remark = string.Empty;
            remark = ((DevExpress.XtraEditors.BaseEdit)remarkMemo).Text;

            PostDiscounts(ref batch, remark,
                StringResolver.Resolve(-1292813270),
                StringResolver.Resolve(-1292826844),
                transDate);

            PostDiscounts(ref batch, remark,
                StringResolver.Resolve(-1292804116),
                StringResolver.Resolve(-1292826764),
                transDate);

            PostDiscounts(ref batch, remark,
                StringResolver.Resolve(-1292507960),
                StringResolver.Resolve(-1292826844),
                transDate);

            PostDiscounts(ref batch, remark,
                StringResolver.Resolve(-1292507371),
                StringResolver.Resolve(-1292826844),
                transDate);

            if (isLocked2 == false)
            {

                SaveTotals(ref batch);

            }


            // The journal is rewritten with the same arguments as for a new voucher, under the
            // current number. WriteJournal again advances entryCounter through ref.
            ledgerWriter.WriteJournal(downPaymentAccount, dp, StringResolver.Resolve(-1292826764), ref entryCounter, secondNote, dpp, StringResolver.Resolve(-1292826844), 0, thirdNote, pni, StringResolver.Resolve(-1292826764), 0, reasonCode, remarkText, StringResolver.Resolve(-1292826844), 0, firstNote, ppn, StringResolver.Resolve(-1292826764), 0, fourthNote,
                             sppkp - pph, StringResolver.Resolve(-1292826764), 0, sourceCode, bea_kirim, StringResolver.Resolve(-1292826764), 0, extraCostAccount1, extraCost1, StringResolver.Resolve(-1292826764), 0, extraCostAccount2, extraCost2, StringResolver.Resolve(-1292826764), 0, selectedCode2, total, StringResolver.Resolve(-1292826764), 0, taxAccount, pni, StringResolver.Resolve(-1292826844), 0, totalAccount,
                             pni,
                             string.Empty, 0, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)modeCombo).EditValue), System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)amountEdit).EditValue), DefaultOptions.CurrencyCode, branchCode, ref batch);



            accountCurrency = string.Empty;

            entryCounter += 1;
            // The four extra entries follow the same numbering and amounts as in the New branch:
            // extra cost 3, price, and the two balancing discount lines.
            ledgerWriter.WriteEntry(extraCostAccount3, extraCost3, StringResolver.Resolve(-1292826764), entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)modeCombo).EditValue), System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)amountEdit).EditValue), DefaultOptions.CurrencyCode, string.Empty, ref batch);

            entryCounter += 1;
            ledgerWriter.WriteEntry(priceAccount, ot, StringResolver.Resolve(-1292826844), entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)modeCombo).EditValue), System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)amountEdit).EditValue), DefaultOptions.CurrencyCode, string.Empty, ref batch);

            entryCounter += 1;
            ledgerWriter.WriteEntry(referenceCode, cashDiscount + volumeDiscount + specialDiscount + earlyPayDiscount, StringResolver.Resolve(-1292826764), entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)modeCombo).EditValue), System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)amountEdit).EditValue), DefaultOptions.CurrencyCode, string.Empty, ref batch);

            entryCounter += 1;
            ledgerWriter.WriteEntry(discountAccount, cashDiscount + volumeDiscount + specialDiscount + earlyPayDiscount, StringResolver.Resolve(-1292826844), entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)modeCombo).EditValue), System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)amountEdit).EditValue), DefaultOptions.CurrencyCode, string.Empty, ref batch);


            // The return lines are rebuilt exactly as in the New branch: a debit to fourthNote and
            // a credit to selectedCode2 or returnAccount, depending on the return type.
            if (returnAmount > 0)
            {
                if (returnType.Equals(StringResolver.Resolve(-1292812448)))
                {
                    decimal debit;
                    decimal credit;

                    debit = returnAmount;
                    credit = 0;

                    entryCounter += 1;
                    accountCurrency = string.Empty;
                    if (ledgerWriter.IsForeignCurrency(fourthNote) == true)
                    {
                        accountCurrency = currencyCode2;
                    }

                    ledgerWriter.WriteLine(entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, fourthNote, StringResolver.Resolve(-1292826764), debit, credit, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), StringResolver.Resolve(-1292814154), 1, DefaultOptions.CurrencyCode, accountCurrency, ref batch);


                    debit = 0;
                    credit = returnAmount;

                    entryCounter += 1;
                    accountCurrency = string.Empty;
                    if (ledgerWriter.IsForeignCurrency(selectedCode2) == true)
                    {
                        accountCurrency = currencyCode2;
                    }

                    ledgerWriter.WriteLine(entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, selectedCode2, StringResolver.Resolve(-1292826844), debit, credit, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), StringResolver.Resolve(-1292814154), 1, DefaultOptions.CurrencyCode, accountCurrency, ref batch);

                }
                else if (returnType.Equals(StringResolver.Resolve(-1292827428)))
                {
                    decimal debit;
                    decimal credit;

                    debit = returnAmount;
                    credit = 0;

                    entryCounter += 1;
                    accountCurrency = string.Empty;
                    if (ledgerWriter.IsForeignCurrency(fourthNote) == true)
                    {
                        accountCurrency = currencyCode1;
                    }

                    ledgerWriter.WriteLine(entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, fourthNote, StringResolver.Resolve(-1292826764), debit, credit, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), StringResolver.Resolve(-1292814154), 1, DefaultOptions.CurrencyCode, accountCurrency, ref batch);


                    debit = 0;
                    credit = returnAmount;

                    entryCounter += 1;
                    ledgerWriter.WriteLine(entryCounter, number, StringResolver.Resolve(-1292826708), transDate, StringResolver.Resolve(-1292814171), remark, returnAccount, StringResolver.Resolve(-1292826844), debit, credit, System.Convert.ToString(((DevExpress.XtraEditors.BaseEdit)codeEdit).EditValue), StringResolver.Resolve(-1292814154), 1, DefaultOptions.CurrencyCode, string.Empty, ref batch);

                }

            }


            // In this branch the counter is reset before the commit rather than after it. Either
            // way, the next save starts numbering from zero.
            entryCounter = 0;


            // Everything queued since the batch was created is submitted at once, including the
            // deletions of the old journal, payments and allocations.
            status = batch.Commit(out commitMessage);
            batch = null;


            if (status == 0)
            {
                // The changes count as saved only once the commit succeeded.
                hasChanges = false;
                // The payment logic driven by isDirty will not repost on the next save unless the
                // flag is set again.
                isDirty = false;

                if (isLocked2 == false)
                {
                    // The update is audited under its own resolved label and source unless
                    // isLocked2 is set.
                    AuditLog.Write(AuditLog.AuditAction.Save, branchCode, StringResolver.Resolve(-1292027664), string.Empty, number, AuditLog.AuditSource.Update, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetHostName(), AppSettings.DatabaseName, System.DateTime.Now, AppInfo.ComputerName, Application.ProductVersion, licenseKey);
                }


                if (AppSettings.ApprovalMode == AppSettings.AccessMode.Approval)
                {
                    // documentNumber still holds the old number at this point, so CompleteApproval
                    // receives both the new and the old number of a renamed voucher.
                    approvalDialog.CompleteApproval(branchCode, mode, number, documentNumber);
                }

                // The baselines move to the saved values only now, after the approval call has
                // used the old number.
                documentNumber = number;
                contraAccount = ((DevExpress.XtraEditors.BaseEdit)bankEdit).Text;
                savedDate = dateEdit.DateTime;

                if (isLocked2 == false)
                {
                    // The record is reloaded by its final number unless isLocked2 is set.
                    LoadRecord(number);
                }

                message = string.Format(StringResolver.Resolve(-1292803327), number);
                errorMessage = message;
                if (showMessage == true)
                {
                    if (isLocked2 == false)
                    {
                        string warning = comboLoader.GetPeriodWarning(transDate);
                        if (warning != string.Empty)
                        {
                            message += warning;
                        }
                    }

                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                mode = DataHelper.EditMode.View;

                ApplyMode();


                if (isLocked2 == false)
                {
                    // Unlike the New branch, the buttons are updated only when isLocked2 is false.
                    UpdateButtons();
                }


                if (isLocked2 == false)
                {
                    DataHelper.ShowStatus(Messages.Saved);
                }


                if (isLocked2 == false)
                {
                    // Progress is set to 100 again after success, having already reached 100
                    // before the commit.
                    DataHelper.SetProgress(100);
                }

                result = 0;

                if (isLocked2 == false)
                {
                    RefreshOpenForms();
                }

            }
            else
            {
                // On failure, errorMessage receives the commit message rather than the formatted
                // text. The dialog appears only when showMessage is set, the mode is left
                // unchanged, and the result is 1.
                message = string.Format(StringResolver.Resolve(-1292203743), number);
                errorMessage = commitMessage;
                if (showMessage == true)
                {
                    DialogLauncher.ShowMessageDialog(message, commitMessage);
                }
                result = 1;
            }


        }

        // The result reaching this point is 0 after a successful commit or 1 after a failed one. A
        // mode other than New or Edit falls straight through with -1.
        return result;
    }
}
