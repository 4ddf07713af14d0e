/*
 * Saves the voucher on the form. SaveVoucher checks the header fields, the grid and the totals. It
 * then collects header, line, stock, payment and journal statements on one BatchWriter and sends
 * them in a single Commit call. A new voucher inserts its header and every grid line. An existing
 * voucher updates its header under the previously saved number, reads its stored lines, and
 * matches them against the grid to delete, update, insert or re-post each line. The fields
 * savedDocumentNumber, savedCurrency, savedDocumentDate and totalsDirty carry state from one save
 * to the next, and they change only after a successful commit. suppressClose and sendResult decide
 * whether progress, dialogs, the audit entry and the follow-up form work happen, so the same path
 * runs with or without them.
 */
#region
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
#endregion

public sealed partial class DocumentTotalsForm : XtraForm
{

/// <summary>
/// Returns -1 when a check stops the save or when editMode is neither New nor Edit. Returns 0 when
/// the batch commits and 1 when Commit reports failure. sOutInfo carries a message back on some
/// stops, on success and on commit failure. sendResult and suppressClose decide which dialogs
/// appear along the way.
/// </summary>
private int SaveVoucher(bool sendResult, out string sOutInfo)
{
    string sMsg;
    string vNum;
    DateTime t;
    int result;
    int i;
    // -1 stays the result for every early return below; only the two commit outcomes overwrite it.
    int r = -1;
    // Many early returns leave this empty, so a caller cannot count on a message for every -1.
    sOutInfo = string.Empty;
    // The modify-permission check runs only for an existing voucher, and only when suppressClose
    // and skipPermissionCheck are both false. aop also fills authorizerCode through its out
    // parameter, and a non-empty code is later written into the header. In every other case
    // authorizerCode keeps whatever value the form already held.
    if (editMode == DataHelper.EditMode.Edit && !suppressClose
            && !skipPermissionCheck && !permissionChecker.aop(StringResolver.sen(-1292193941), AccessChecker.AccessLevel.Modify, true, out authorizerCode))
    {
        return r;
    }

    // This second check runs in every mode, and skipPermissionCheck does not bypass it. A false
    // answer returns -1 without any message from this method.
    AccessChecker2 checker = new AccessChecker2(AppContext.CurrentUser, formCode);
    if (!checker.uwq(sourceKey, StringResolver.sen(-1292817311), StringResolver.sen(-1292806155), parentCode))
    {
        return r;
    }

    sMsg = string.Empty;
    string execMsg = string.Empty;
    vNum = documentNumberEdit.Text.Trim();
    // The period check reads documentDateEdit.DateTime before the null check on EditValue further
    // down. It receives sendResult and fills sOutInfo itself, so its failure can carry a message
    // back to the caller.
    if (!Messages.CheckPeriod(documentDateEdit.DateTime, sendResult, out sOutInfo))
    {
        return r;
    }
    // The field checks run in this order and stop at the first failure: number, date, customer,
    // category, then grid. Each failure moves focus to its own editor, except the two grid checks.
    if (vNum.Equals(string.Empty))
    {
        sMsg = StringResolver.sen(-1292802673);
        MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        documentNumberEdit.Focus();
        // Writing the trimmed value back clears an entry that held only spaces.
        documentNumberEdit.EditValue = vNum;
        return r;
    }
    if (documentDateEdit.EditValue == null)
    {
        sMsg = StringResolver.sen(-1292802648);
        MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        documentDateEdit.Focus();
        return r;
    }
    // Convert.ToString turns a null EditValue into an empty string, so an unset customer and a
    // blank one are both rejected here.
    if (System.Convert.ToString(customerLookup.EditValue).Trim().Equals(string.Empty))
    {
        sMsg = StringResolver.sen(-1292202667);
        MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        customerLookup.Focus();
        return r;
    }
    if (categoryCombo.EditValue == null)
    {
        sMsg = StringResolver.sen(-1292803440);
        MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        categoryCombo.Focus();
        return r;
    }
    // A missing data source and an empty table get the same message. Past this point gridTable has
    // at least one row, and both line loops rely on that.
    DataTable gridTable = (DataTable)dataGrid.DataSource;
    if (gridTable == null)
    {
        sMsg = StringResolver.sen(-1292782358);
        MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return r;
    }
    if (gridTable.Rows.Count == 0)
    {
        sMsg = StringResolver.sen(-1292782358);
        MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return r;
    }
    // Both branches require net total = cost + adjustment + cash received, compared after rounding
    // to AppSettings.DecimalPlaces places. For example, with 2 places, 100.004 and 60 + 10 + 30.001 both
    // round to 100.00 and pass. With autoCalc on, cash received must also not exceed SumAmounts(),
    // and that check comes first.
    if (!autoCalcCheck.Checked)
    {
        // Convert.ToDecimal returns 0 for a null EditValue, so an empty cost, adjustment or cash
        // editor counts as zero in this sum.
        if (Math.Round(System.Convert.ToDecimal(netTotalEdit.EditValue), AppSettings.DecimalPlaces)
            != Math.Round(System.Convert.ToDecimal(costEdit.EditValue) + System.Convert.ToDecimal(adjustmentEdit.EditValue) + System.Convert.ToDecimal(cashReceivedEdit.EditValue), AppSettings.DecimalPlaces))
        {
            sMsg = StringResolver.sen(-1292194364);
            MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            amountEntryEdit.Focus();
            return r;
        }
    }
    else
    {
        // For example, with 2 places, cash received of 120.00 against SumAmounts() of 100.00
        // fails. Unlike the balance check, this one also copies its message into sOutInfo, and it
        // shows the message and moves focus only when suppressClose is false.
        if (Math.Round(System.Convert.ToDecimal(cashReceivedEdit.EditValue), AppSettings.DecimalPlaces) > Math.Round(SumAmounts(), AppSettings.DecimalPlaces))
        {
            sMsg = StringResolver.sen(-1292194376);
            sOutInfo = sMsg;
            if (!suppressClose)
            {
                MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                amountEntryEdit.Focus();
            }
            return r;
        }
        if (Math.Round(System.Convert.ToDecimal(netTotalEdit.EditValue), AppSettings.DecimalPlaces)
            != Math.Round(System.Convert.ToDecimal(costEdit.EditValue) + System.Convert.ToDecimal(adjustmentEdit.EditValue) + System.Convert.ToDecimal(cashReceivedEdit.EditValue), AppSettings.DecimalPlaces))
        {
            sMsg = StringResolver.sen(-1292194364);
            MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            amountEntryEdit.Focus();
            return r;
        }
    }
    // When suppressClose is true the currency check is skipped entirely. For an existing voucher,
    // IsWarehouseOpen is asked only when a currency was saved before and the combo now holds a
    // different value; an unchanged currency passes without a lookup.
    if (!suppressClose)
    {
        if (editMode == DataHelper.EditMode.Edit)
        {
            if (savedCurrency != string.Empty && currencyCombo.EditValue.ToString() != savedCurrency)
            {
                bool blOutput = dataLinker.IsWarehouseOpen(currencyCombo.EditValue.ToString());

                sMsg = string.Empty;
                if (!blOutput)
                {
                    sMsg = StringResolver.sen(-1292202740) + currencyCombo.EditValue.ToString() + StringResolver.sen(-1292203314);
                    MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return r;
                }
            }
        }
        else
        {
            // A new voucher always needs IsWarehouseOpen to answer true for the chosen currency.
            // The message places the currency value between two resolved strings.
            bool blOutput = dataLinker.IsWarehouseOpen(currencyCombo.EditValue.ToString());

            sMsg = string.Empty;
            if (!blOutput)
            {
                sMsg = StringResolver.sen(-1292202740) + currencyCombo.EditValue.ToString() + StringResolver.sen(-1292203314);
                MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return r;
            }
        }
    }

    // These amounts are read once here and passed to the journal call near the end of each branch.
    // The header statements take the editors' values directly, so the later zeroing of
    // discountAmount affects only the journal.
    decimal costAmount = System.Convert.ToDecimal(costEdit.EditValue);
    decimal adjustmentAmount = System.Convert.ToDecimal(adjustmentEdit.EditValue);
    decimal subtotalAmount = System.Convert.ToDecimal(subtotalEdit.EditValue);
    decimal discountAmount = System.Convert.ToDecimal(discountAmountEdit.EditValue);
    decimal cashAmount = System.Convert.ToDecimal(cashReceivedEdit.EditValue);
    decimal extraChargeAmount = System.Convert.ToDecimal(extraChargeEdit.EditValue);

    // A negative net total is refused even when it balanced against cost, adjustment and cash
    // above.
    if (System.Convert.ToDecimal(netTotalEdit.EditValue) < 0)
    {
        sMsg = StringResolver.sen(-1292203289);
        MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return r;
    }
    // Only a result of 1 stops the save. A message for the caller is set only when suppressClose
    // is true; in the other case this method shows nothing.
    result = CheckQuantityMismatches(false);
    if (result == 1)
    {
        if (suppressClose)
        {
            sMsg = StringResolver.sen(-1292203864);
            sOutInfo = sMsg;
        }
        return r;
    }

    string tempMsg;
    if (!suppressClose)
    {
        // The item check runs over the allRows field, not gridTable, and is skipped when
        // suppressClose is true. A non-empty answer is shown between two resolved strings and
        // stops the save.
        tempMsg = ledgerPoster.ValidateItems(allRows, StringResolver.sen(-1292522165));
        if (!string.IsNullOrEmpty(tempMsg))
        {
            sMsg = StringResolver.sen(-1292194501) + tempMsg + StringResolver.sen(-1292195128);
            MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return r;
        }
    }
    // t is only a default. Each branch replaces it with the voucher time it posts under, and that
    // same t goes to ebc, the payment and journal postings, and GetPeriodNotice.
    t = DateTime.Now;
    i = 0;
    if (!suppressClose)
    {
        DataHelper.SetProgress(10);
    }
    // A new voucher inserts everything, and an existing one is updated in the Edit branch below.
    // Any other editMode skips both branches and returns -1 without writing anything.
    if (editMode == DataHelper.EditMode.New)
    {
        // When the number box holds the value this comparison recognises, LoadDocumentNumber fills
        // in a number and vNum is read again. The duplicate checks that follow therefore see the
        // generated number.
        if (documentNumberEdit.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
        {
            LoadDocumentNumber();
            vNum = documentNumberEdit.Text.Trim();
        }
        // The number is checked against both sourceKey and historyTableName. A count of exactly 1
        // from either one stops the save and returns focus to the number box.
        result = queryRunner.Count(sourceKey, StringResolver.sen(-1292813033), vNum);
        if (result == 1)
        {
            sMsg = string.Format(StringResolver.sen(-1292803575), vNum);
            MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            documentNumberEdit.Focus();
            return r;
        }
        result = queryRunner.Count(historyTableName, StringResolver.sen(-1292813033), vNum);
        if (result == 1)
        {
            sMsg = string.Format(StringResolver.sen(-1292803575), vNum);
            MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            documentNumberEdit.Focus();
            return r;
        }
        // When the date editor is read-only, the voucher time comes from
        // priceCalculator.GetServerTime. Otherwise the editor supplies the day and the local clock
        // supplies hour, minute and second, so any time of day in the editor is dropped.
        if (documentDateEdit.Properties.ReadOnly)
        {
            t = priceCalculator.GetServerTime();
        }
        else
        {
            t = new DateTime(documentDateEdit.DateTime.Year, documentDateEdit.DateTime.Month, documentDateEdit.DateTime.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        }

        // The lookupTable check only runs when DataHelper.HasChangedLines reports true for the grid. The grid
        // check on the next step always runs.
        if (DataHelper.HasChangedLines(gridTable))
        {
            // A non-empty string from ebc stops the save. The message goes to sOutInfo and is
            // shown, with an information icon, only when sendResult is true.
            sMsg = dataLinker.ebc(lookupTable, t);
            if (sMsg != string.Empty)
            {
                sOutInfo = sMsg;
                if (sendResult)
                {
                    MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return r;
            }
        }
        // The grid check always runs, using the voucher time t. Its message is shown with a
        // warning icon only when sendResult is true.
        sMsg = dataLinker.ebc(gridTable, t, StringResolver.sen(-1292813317));
        if (sMsg != string.Empty)
        {
            sOutInfo = sMsg;
            if (sendResult)
            {
                MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return r;
        }
        // Every statement for this save is collected on sqlHead: the header, each line, and
        // whatever the posting helpers add through their ref parameters. Commit near the end runs
        // the collection, and only its return value decides the outcome.
        BatchWriter sqlHead = new BatchWriter();
        sqlHead.Reset();
        sqlHead.Begin(BatchWriter.BatchOperation.Insert, sourceKey);
        sqlHead.AddValue(StringResolver.sen(-1292813033), vNum);
        sqlHead.AddValue(StringResolver.sen(-1292803106), codePrefixEdit.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292199449), currencyCombo.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292807496), t);
        sqlHead.AddValue(StringResolver.sen(-1292819850), parentCode);
        sqlHead.AddValue(StringResolver.sen(-1292803160), customerLookup.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292812728), categoryCombo.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292803073), unitPriceEdit.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292195164), autoCalcCheck.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292807592), accountCombo.EditValue.ToString());
        sqlHead.AddValue(StringResolver.sen(-1292203910), sumOfAmounts);
        sqlHead.AddValue(StringResolver.sen(-1292204022), reserveAmount);
        sqlHead.AddValue(StringResolver.sen(-1292782082), grossTotalEdit.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292209551), marginEdit.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292426856), subtotalEdit.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292875567), discountAmountEdit.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292203979), extraChargeEdit.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292203579), netTotalEdit.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292803177), remarkEdit.EditValue);
        // The stamp written here is the moment of saving. It is separate from the voucher time t
        // written a few values above.
        sqlHead.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
        sqlHead.AddValue(StringResolver.sen(-1292203566), subtotalAccount);
        sqlHead.AddValue(StringResolver.sen(-1292203551), discountAccount);
        sqlHead.AddValue(StringResolver.sen(-1292203535), extraChargeAccount);
        sqlHead.AddValue(StringResolver.sen(-1292203635), unitCode);
        sqlHead.AddValue(StringResolver.sen(-1292203619), adjustmentAccount);
        sqlHead.AddValue(StringResolver.sen(-1292512559), taxCode);
        sqlHead.AddValue(StringResolver.sen(-1292203605), paymentAmount);
        sqlHead.AddValue(StringResolver.sen(-1292209373), costEdit.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292203705), adjustmentEdit.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292511963), cashReceivedEdit.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292209400), paymentKind);
        sqlHead.AddValue(StringResolver.sen(-1292803173), AppSettings.UserName);
        sqlHead.AddValue(StringResolver.sen(-1292478179), discountPercentEdit.EditValue);
        sqlHead.AddValue(StringResolver.sen(-1292745119), discountTypeCombo.EditValue);
        // The reference value is added only when the box holds non-blank text. The note value is
        // always added, as null when noteText is empty. The authorizer value is added only when
        // authorizerCode is non-empty.
        if (!referenceEdit.Text.Trim().Equals(string.Empty))
        {
            sqlHead.AddValue(StringResolver.sen(-1292195147), referenceEdit.Text);
        }
        sqlHead.AddValue(StringResolver.sen(-1292127474), headerTag);
        if (!string.IsNullOrEmpty(noteText))
        {
            sqlHead.AddValue(StringResolver.sen(-1292657885), noteText);
        }
        else
        {
            sqlHead.AddValue(StringResolver.sen(-1292657885), null);
        }
        if (!string.IsNullOrEmpty(authorizerCode))
        {
            sqlHead.AddValue(StringResolver.sen(-1292803254), authorizerCode);
        }
        // EndStatement closes the header insert, and every line statement below goes onto the same
        // writer.
        sqlHead.EndStatement();

        if (!suppressClose)
        {
            DataHelper.SetProgress(20);
        }
        // Each grid row becomes one line insert followed by its stock and ledger postings. Rows
        // are handled in table order, and i counts them for the progress bar.
        foreach (DataRow tRow in gridTable.Rows)
        {
            string itemCode = DataHelper.ToText(tRow[StringResolver.sen(-1292764032)]);
            string itemUnit = DataHelper.ToText(tRow[StringResolver.sen(-1292763996)]);
            decimal itemQty = DataHelper.ToDecimal(tRow[StringResolver.sen(-1292803198)]);
            string rowParentCode = DataHelper.ToText(tRow[StringResolver.sen(-1292819850)]);
            string rowKind = DataHelper.ToText(tRow[StringResolver.sen(-1292658103)]);
            decimal rowAmount = DataHelper.ToDecimal(tRow[StringResolver.sen(-1292534219)]);
            // The line id puts the voucher number in front of the row's own id text; for example,
            // number A100 and row id 3 give A1003. The same lineId goes to sew and TakeFromLayers,
            // so their postings refer to the inserted line.
            string lineId = vNum + DataHelper.ToText(tRow[StringResolver.sen(-1292813052)]);
            string rowAccount = DataHelper.ToText(tRow[StringResolver.sen(-1292127566)]);
            sqlHead.Begin(BatchWriter.BatchOperation.Insert, lineTableName);
            sqlHead.AddValue(StringResolver.sen(-1292813052), lineId);
            sqlHead.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(tRow[StringResolver.sen(-1292803230)]));
            sqlHead.AddValue(StringResolver.sen(-1292813033), vNum);
            sqlHead.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(tRow[StringResolver.sen(-1292764032)]));
            sqlHead.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(tRow[StringResolver.sen(-1292803198)]));
            sqlHead.AddValue(StringResolver.sen(-1292202819), DataHelper.ToDecimal(tRow[StringResolver.sen(-1292202819)]));
            sqlHead.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(tRow[StringResolver.sen(-1292763996)]));
            sqlHead.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(tRow[StringResolver.sen(-1292764141)]));
            sqlHead.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(tRow[StringResolver.sen(-1292874886)]));
            sqlHead.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(tRow[StringResolver.sen(-1292790349)]));
            sqlHead.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(tRow[StringResolver.sen(-1292875567)]));
            sqlHead.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
            sqlHead.AddValue(StringResolver.sen(-1292202913), DataHelper.ToText(tRow[StringResolver.sen(-1292202913)]));
            sqlHead.AddValue(StringResolver.sen(-1292149384), DataHelper.ToText(tRow[StringResolver.sen(-1292149384)]));
            sqlHead.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(tRow[StringResolver.sen(-1292219442)]));
            sqlHead.AddValue(StringResolver.sen(-1292127566), DataHelper.ToText(tRow[StringResolver.sen(-1292127566)]));
            sqlHead.AddValue(StringResolver.sen(-1292534219), rowAmount);
            sqlHead.AddValue(StringResolver.sen(-1292127633), DataHelper.ToDecimal(tRow[StringResolver.sen(-1292127633)]));
            sqlHead.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(tRow[StringResolver.sen(-1292744732)]));
            sqlHead.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(tRow[StringResolver.sen(-1292660283)]));
            if (!string.IsNullOrEmpty(DataHelper.ToText(tRow[StringResolver.sen(-1292745024)])))
            {
                sqlHead.AddValue(StringResolver.sen(-1292657885), DataHelper.ToText(tRow[StringResolver.sen(-1292745024)]));
            }
            else
            {
                sqlHead.AddValue(StringResolver.sen(-1292657885), null);
            }
            sqlHead.EndStatement();
            // With autoCalc off, ApplyDeltaToRows gets the row's account and amount with 0 as the
            // third value. Lines updated in the Edit branch pass a value read from the row
            // instead.
            if (!autoCalcCheck.Checked)
            {
                ApplyDeltaToRows(DataHelper.ToText(tRow[StringResolver.sen(-1292127566)]), DataHelper.ToDecimal(tRow[StringResolver.sen(-1292127633)]), 0m);
            }
            // Standard costing posts stock with the quantity negated, so a line of 5 goes to
            // PostStock as -5. It also calls sew when the row kind matches the resolved string.
            // ByBatch costing takes the quantity from layers instead. Any other costing mode posts
            // no stock for the line.
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
            {
                priceCalculator.PostStock(itemCode, currencyCombo.Text, itemUnit, decimal.MinusOne * itemQty, rowAmount, rowParentCode, true, ref sqlHead);
                if (rowKind.Equals(StringResolver.sen(-1292826732)))
                {
                    priceCalculator.sew(lineId, vNum, DataHelper.ToText(tRow[StringResolver.sen(-1292149384)]), parentCode, currencyCombo.EditValue.ToString(), DataHelper.ToText(tRow[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(tRow[StringResolver.sen(-1292803198)]), DataHelper.ToText(tRow[StringResolver.sen(-1292763996)]), rowAmount, ref sqlHead);
                }
            }
            else if (AppSettings.CostingMethod == AppSettings.CalculationMode.ByBatch)
            {
                priceCalculator.TakeFromLayers(lineId, vNum, rowAccount, currencyCombo.Text, itemCode, itemQty, itemUnit, ref sqlHead);
            }
            i++;
            if (!suppressClose)
            {
                // Line progress is reported against the grid row count with the bounds 20 and 80,
                // after the earlier steps set 10 and 20.
                DataHelper.UpdateProgress((decimal)gridTable.Rows.Count, i, 20, 80);
            }
        }

        // When vNum differs from the last saved number, BuildDeleteQuery adds statements to this
        // batch that take both the old and the new number.
        if (!savedDocumentNumber.Equals(vNum))
        {
            documentNumberProvider.BuildDeleteQuery(savedDocumentNumber, vNum, ref sqlHead);
        }
        // PostDocumentLines adds its statements to the same batch, after all the line inserts.
        PostDocumentLines(ref sqlHead);

        // With autoCalc off, balance entries are posted for the voucher. With autoCalc on,
        // differences are posted only when net total minus cost minus adjustment is above zero.
        // For example, net 100, cost 60 and adjustment 10 leave 30 and post, while 100, 70 and 30
        // leave 0 and post nothing. Under the balance rule checked earlier, that remainder equals
        // cash received, up to rounding.
        if (!autoCalcCheck.Checked)
        {
            PostBalanceEntries(ref sqlHead, vNum);
        }
        else
        {
            decimal tAmt;
            tAmt = 0;
            decimal tOAmt;
            tOAmt = 0;
            decimal nAmt = System.Convert.ToDecimal(netTotalEdit.EditValue);
            tAmt = System.Convert.ToDecimal(costEdit.EditValue);
            tOAmt = System.Convert.ToDecimal(adjustmentEdit.EditValue);
            if (nAmt - tAmt - tOAmt > 0)
            {
                PostBalanceDifferences(ref sqlHead, vNum);
            }
        }
        // The adjustment is posted only when the totals were changed and the adjustment is
        // non-zero. The flag is cleared only after the batch succeeds, so a failed save posts it
        // again on the next try.
        if (totalsDirty.Equals(true))
        {
            // Nothing was posted for a new voucher before, so no delete comes before PostPayment.
            // A zero adjustment posts no payment.
            if (System.Convert.ToDecimal(adjustmentEdit.EditValue) != 0.0m)
            {
                priceCalculator.PostPayment(vNum, adjustmentAccount, t, parentCode, System.Convert.ToDecimal(adjustmentEdit.EditValue), customerLookup.EditValue.ToString(), codePrefixEdit.EditValue.ToString(), StringResolver.sen(-1292195262), ref sqlHead);
            }
        }
        // Zeroing discountAmount here changes only the journal call below. The header already
        // carries discountAmountEdit.EditValue unchanged.
        if (discountTypeCombo.Text.Equals(StringResolver.sen(-1292612818)) && AppSettings.PaymentRule.Equals(StringResolver.sen(-1292824272)))
        {
            discountAmount = 0m;
        }
        // The account combo's display text, not its EditValue, is passed to the line entries and
        // the journal.
        string accountText = accountCombo.Text;
        // CostBasisMode picks which of two resolved pairs the first line entry uses. The second
        // PostLineEntry call is made in every case.
        if (AppSettings.CostBasisMode == AppSettings.CostBasis.Average)
        {
            PostLineEntry(ref sqlHead, accountText, StringResolver.sen(-1292203655), StringResolver.sen(-1292826764), t);
        }
        else
        {
            PostLineEntry(ref sqlHead, accountText, StringResolver.sen(-1292813270), StringResolver.sen(-1292826844), t);
        }
        PostLineEntry(ref sqlHead, accountText, StringResolver.sen(-1292507907), StringResolver.sen(-1292826844), t);
        // The journal call takes seven account and amount pairs from the values captured earlier,
        // then three empty slots, each with its own resolved marker and a 0. It also receives
        // entrySequence through its ref parameter.
        EntryPoster.aeyl(string.Empty, 0m, string.Empty, ref entrySequence,
            discountAccount, discountAmount, StringResolver.sen(-1292826844), 0,
            extraChargeAccount, extraChargeAmount, StringResolver.sen(-1292826764), 0,
            paymentKind, paymentAmount, StringResolver.sen(-1292826844), 0,
            subtotalAccount, subtotalAmount, StringResolver.sen(-1292826764), 0,
            unitCode, costAmount, StringResolver.sen(-1292826764), 0,
            taxCode, cashAmount, StringResolver.sen(-1292826764), 0,
            adjustmentAccount, adjustmentAmount, StringResolver.sen(-1292826764), 0,
            string.Empty, 0m, string.Empty, 0,
            string.Empty, 0m, string.Empty, 0,
            string.Empty, 0m, string.Empty, 0,
            vNum, StringResolver.sen(-1292826708), t, StringResolver.sen(-1292814171), accountText,
            System.Convert.ToString(codePrefixEdit.EditValue), System.Convert.ToString(categoryCombo.EditValue),
            System.Convert.ToDecimal(unitPriceEdit.EditValue), DefaultOptions.aeye, parentCode, ref sqlHead);
        // entrySequence is reset before Commit, whatever the commit result, so the next save
        // passes 0 again.
        entrySequence = 0;
        // sqlHead is dropped right after Commit. execMsg holds the text reported for a failure and
        // is only used on that path.
        result = sqlHead.Commit(out execMsg);
        sqlHead = null;
        if (result == 0)
        {
            if (!suppressClose)
            {
                // The audit entry uses the insert source and the authorizer code, and it is
                // written only when suppressClose is false.
                AuditLog.Write(AuditLog.AuditAction.Save, parentCode, StringResolver.sen(-1292195255), string.Empty, vNum, AuditLog.AuditSource.Insert, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, authorizerCode);
            }
            // These fields change only after a successful commit, and the next Edit save compares
            // against them. savedDocumentNumber keys the header update and the stored-line read.
            // savedCurrency feeds the currency check and the stock reversals. savedDocumentDate
            // decides whether sew is redone for unchanged lines. The currency is stored from the
            // combo's Text.
            totalsDirty = false;
            savedCurrency = currencyCombo.Text;
            savedDocumentDate = documentDateEdit.DateTime;
            savedDocumentNumber = vNum;
            if (!suppressClose)
            {
                // The header is reloaded from storage only when suppressClose is false.
                LoadDocumentHeader(vNum);
            }
            // sOutInfo gets the plain success message. The period notice from GetPeriodNotice is
            // added only to the shown text, and only when sendResult is true and suppressClose is
            // false.
            sMsg = string.Format(StringResolver.sen(-1292803327), vNum);
            sOutInfo = sMsg;
            if (sendResult)
            {
                if (!suppressClose)
                {
                    string timeMsg = dataLinker.GetPeriodNotice(t);
                    if (timeMsg != string.Empty)
                    {
                        sMsg += timeMsg;
                    }
                }
                MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The form returns to Browse after a successful save. For a new voucher,
            // CloseOpenChildForms runs even when suppressClose is true, unlike in the Edit branch.
            editMode = DataHelper.EditMode.Browse;
            RefreshEditState();
            CloseOpenChildForms();
            if (!suppressClose)
            {
                DataHelper.SetStatus(Messages.uzk);
            }
            r = 0;
        }
        else
        {
            // A Commit result of -2 moves a new voucher into Edit mode; any other failure leaves
            // editMode unchanged. In both cases the method returns 1 with execMsg as sOutInfo.
            if (result == -2)
            {
                editMode = DataHelper.EditMode.Edit;
            }
            r = 1;
            sOutInfo = execMsg;

            sMsg = string.Format(StringResolver.sen(-1292203743), vNum);
            if (sendResult)
            {
                DialogLauncher.ShowMessageDialog(sMsg, execMsg);
            }
        }
    }
    else if (editMode == DataHelper.EditMode.Edit)
    {
        // The value that triggers number generation for a new voucher is refused outright for an
        // existing one, with focus returned to the box unless suppressClose is true.
        if (documentNumberEdit.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
        {
            sMsg = string.Format(StringResolver.sen(-1292803850), vNum);
            sOutInfo = sMsg;
            if (!suppressClose)
            {
                MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                documentNumberEdit.Focus();
            }
            return r;
        }
        // The stored voucher is looked up by its last saved number, not by the number now typed.
        // If that voucher no longer exists, the form switches to Empty and the save stops.
        result = queryRunner.Count(sourceKey, StringResolver.sen(-1292813033), savedDocumentNumber);
        if (result == 0)
        {
            sMsg = string.Format(StringResolver.sen(-1292803927), savedDocumentNumber);
            MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            editMode = DataHelper.EditMode.Empty;
            RefreshEditState();
            return r;
        }
        // A renamed voucher must not collide with the live or history tables. It also cannot be
        // renamed at all when DataHelper.HasChangedLines reports true for the grid, and in that case the old
        // number is put back.
        if (!vNum.Equals(savedDocumentNumber))
        {
            result = queryRunner.Count(sourceKey, StringResolver.sen(-1292813033), vNum);
            if (result == 1)
            {
                sMsg = string.Format(StringResolver.sen(-1292803575), vNum);
                MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                documentNumberEdit.Focus();
                return r;
            }
            result = queryRunner.Count(historyTableName, StringResolver.sen(-1292813033), vNum);
            if (result == 1)
            {
                sMsg = string.Format(StringResolver.sen(-1292803575), vNum);
                MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                documentNumberEdit.Focus();
                return r;
            }
            if (DataHelper.HasChangedLines(gridTable))
            {
                sMsg = string.Format(StringResolver.sen(-1292192043), vNum);
                MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                documentNumberEdit.Focus();
                // Putting the saved number back means a retry saves the line changes under the old
                // number.
                documentNumberEdit.Text = savedDocumentNumber;
                return r;
            }
        }
        // Unlike the new-voucher path, both the date and the time of day come from the date
        // editor, with no clock or server time involved.
        t = new DateTime(documentDateEdit.DateTime.Year, documentDateEdit.DateTime.Month, documentDateEdit.DateTime.Day, documentDateEdit.DateTime.Hour, documentDateEdit.DateTime.Minute, documentDateEdit.DateTime.Second);
        if (DataHelper.HasChangedLines(gridTable))
        {
            sMsg = dataLinker.ebc(lookupTable, t);
            if (sMsg != string.Empty)
            {
                sOutInfo = sMsg;
                if (sendResult)
                {
                    MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return r;
            }
        }
        sMsg = dataLinker.ebc(gridTable, t, StringResolver.sen(-1292813317));
        if (sMsg != string.Empty)
        {
            sOutInfo = sMsg;
            if (sendResult)
            {
                MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return r;
        }
        // The header update, the stored-line read and all line reconciliation share one writer,
        // sqlH.
        BatchWriter sqlH = new BatchWriter();
        sqlH.Reset();
        sqlH.Begin(BatchWriter.BatchOperation.Update, sourceKey);
        sqlH.AddValue(StringResolver.sen(-1292813033), vNum);
        sqlH.AddValue(StringResolver.sen(-1292807496), t);
        sqlH.AddValue(StringResolver.sen(-1292819850), parentCode);
        sqlH.AddValue(StringResolver.sen(-1292199449), currencyCombo.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292803160), customerLookup.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292812728), categoryCombo.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292803073), unitPriceEdit.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292195164), autoCalcCheck.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292807592), accountCombo.EditValue.ToString());
        sqlH.AddValue(StringResolver.sen(-1292203910), sumOfAmounts);
        sqlH.AddValue(StringResolver.sen(-1292204022), reserveAmount);
        sqlH.AddValue(StringResolver.sen(-1292782082), grossTotalEdit.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292209551), marginEdit.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292426856), subtotalEdit.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292875567), discountAmountEdit.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292203979), extraChargeEdit.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292203579), netTotalEdit.EditValue);
        // The remark and the save stamp are added to the update only when suppressClose is false.
        if (!suppressClose)
        {
            sqlH.AddValue(StringResolver.sen(-1292804050), remarkEdit.EditValue);
            sqlH.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
        }
        sqlH.AddValue(StringResolver.sen(-1292203566), subtotalAccount);
        sqlH.AddValue(StringResolver.sen(-1292203551), discountAccount);
        sqlH.AddValue(StringResolver.sen(-1292203535), extraChargeAccount);
        sqlH.AddValue(StringResolver.sen(-1292203635), unitCode);
        sqlH.AddValue(StringResolver.sen(-1292203619), adjustmentAccount);
        sqlH.AddValue(StringResolver.sen(-1292512559), taxCode);
        sqlH.AddValue(StringResolver.sen(-1292203605), paymentAmount);
        sqlH.AddValue(StringResolver.sen(-1292209373), costEdit.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292203705), adjustmentEdit.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292511963), cashReceivedEdit.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292478179), discountPercentEdit.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292745119), discountTypeCombo.EditValue);
        sqlH.AddValue(StringResolver.sen(-1292209400), paymentKind);
        if (!referenceEdit.Text.Trim().Equals(string.Empty))
        {
            sqlH.AddValue(StringResolver.sen(-1292195147), referenceEdit.Text);
        }
        sqlH.AddValue(StringResolver.sen(-1292127474), headerTag);
        if (!string.IsNullOrEmpty(noteText))
        {
            sqlH.AddValue(StringResolver.sen(-1292657885), noteText);
        }
        else
        {
            sqlH.AddValue(StringResolver.sen(-1292657885), null);
        }
        if (!string.IsNullOrEmpty(authorizerCode))
        {
            sqlH.AddValue(StringResolver.sen(-1292803254), authorizerCode);
        }
        // The update is keyed by savedDocumentNumber while vNum is written as a value, and that is
        // how a rename reaches the stored header.
        sqlH.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), savedDocumentNumber, string.Empty);
        sqlH.EndStatement();
        if (!suppressClose)
        {
            DataHelper.SetProgress(20);
        }
        // mdu switches the same writer to a select that takes savedDocumentNumber, which reads the
        // stored lines into dtSet before Commit.
        string selectSql = StringResolver.sen(-1292195209);
        DataTable dtSet = null;
        sqlH.mdu(BatchWriter.BatchOperation.Select);
        sqlH.SetSql(selectSql);
        sqlH.AddValue(StringResolver.sen(-1292813033), savedDocumentNumber);
        // The current stored lines are read first. Any non-zero result from the read stops the
        // save with -1 and the failed-save message, before anything has been written.
        if (sqlH.Query(ref dtSet) > 0)
        {
            sMsg = string.Format(StringResolver.sen(-1292203743), vNum);
            sOutInfo = sMsg;
            if (sendResult)
            {
                DialogLauncher.ShowMessageDialog(sMsg, string.Empty);
            }
            return r;
        }
        i = 0;
        // First pass: every stored line whose id no longer appears in the grid is reversed and
        // deleted. A null dtSet skips both passes.
        if (dtSet != null)
        {
            foreach (DataRow selectRow in dtSet.Rows)
            {
                string lineId = DataHelper.ToText(selectRow[StringResolver.sen(-1292813052)]);
                // A line counts as removed when FindRowIndex finds no grid row with the same id.
                // Lines that are still in the grid are left for the second pass.
                if (DataHelper.FindRowIndex(gridTable, StringResolver.sen(-1292813052), lineId) == -1)
                {
                    // The stored row is looked up again by id within dtSet to get the quantity,
                    // item code and unit used below.
                    DataRow oldRow = DataHelper.FindRow(dtSet, StringResolver.sen(-1292813052), lineId);
                    decimal oldQty = DataHelper.ToDecimal(oldRow[StringResolver.sen(-1292803198)]);
                    string oldParentCode = DataHelper.ToText(selectRow[StringResolver.sen(-1292819850)]);
                    string oldAccount = DataHelper.ToText(selectRow[StringResolver.sen(-1292127566)]);
                    // With autoCalc off, FillReportParameters receives the line id and adds to
                    // sqlH before the stock reversal.
                    if (!autoCalcCheck.Checked)
                    {
                        FillReportParameters(DataHelper.ToText(selectRow[StringResolver.sen(-1292813052)]), ref sqlH);
                    }
                    if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
                    {
                        // Standard costing posts the stored quantity with its sign unchanged,
                        // under savedCurrency. Inserted lines use the negated quantity, so this is
                        // the opposite sign. Post then takes the line id, the stored voucher
                        // number and two other stored values.
                        priceCalculator.PostStock(DataHelper.ToText(selectRow[StringResolver.sen(-1292764032)]), savedCurrency, DataHelper.ToText(selectRow[StringResolver.sen(-1292763996)]), DataHelper.ToDecimal(selectRow[StringResolver.sen(-1292803198)]), DataHelper.ToDecimal(selectRow[StringResolver.sen(-1292534219)]), oldParentCode, true, ref sqlH);
                        priceCalculator.Post(lineId, DataHelper.ToText(selectRow[StringResolver.sen(-1292813033)]), DataHelper.ToText(selectRow[StringResolver.sen(-1292149384)]), DataHelper.ToText(selectRow[StringResolver.sen(-1292764032)]), ref sqlH);
                    }
                    else if (AppSettings.CostingMethod == AppSettings.CalculationMode.ByBatch)
                    {
                        string oldItemCode = DataHelper.ToText(oldRow[StringResolver.sen(-1292764032)]);
                        string oldUnit = DataHelper.ToText(oldRow[StringResolver.sen(-1292763996)]);
                        // ByBatch costing hands the stored quantity back to the layers, under
                        // savedCurrency and the stored account.
                        priceCalculator.GiveBackToLayers(lineId, vNum, oldAccount, savedCurrency, oldItemCode, oldQty, oldUnit, ref sqlH);
                    }
                    // The delete for the stored line comes after its reversals and is keyed by
                    // line id alone.
                    sqlH.Begin(BatchWriter.BatchOperation.Delete, lineTableName);
                    sqlH.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineId, string.Empty);
                    sqlH.EndStatement();
                    i++;
                    if (!suppressClose)
                    {
                        // Deletion progress uses the grid row count and the bounds 20 and 20,
                        // while i counts deleted stored lines.
                        DataHelper.UpdateProgress((decimal)gridTable.Rows.Count, i, 20, 20);
                    }
                }
            }
        }
        // Second pass: each grid row is routed by the text in one column, compared against three
        // resolved strings. Rows that match none of them take the final branch.
        if (dtSet != null)
        {
            i = 0;
            foreach (DataRow row in gridTable.Rows)
            {
                string lineId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);

                if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793913)))
                {
                    // First kind: the line is updated in place. The stored row supplies the old
                    // item, unit, quantity and amount, so the stock call gets both the old and the
                    // new values.
                    DataRow oldRow = DataHelper.FindRow(dtSet, StringResolver.sen(-1292813052), lineId);
                    string oldItemCode = DataHelper.ToText(oldRow[StringResolver.sen(-1292764032)]);
                    string newItemCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                    string oldUnit = DataHelper.ToText(oldRow[StringResolver.sen(-1292763996)]);
                    string newUnit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                    decimal oldQty = DataHelper.ToDecimal(oldRow[StringResolver.sen(-1292803198)]);
                    decimal newQty = DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
                    string rowParentCode = DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
                    string rowKind = DataHelper.ToText(row[StringResolver.sen(-1292658103)]);
                    decimal oldAmount = DataHelper.ToDecimal(oldRow[StringResolver.sen(-1292534219)]);
                    decimal newAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);
                    sqlH.Begin(BatchWriter.BatchOperation.Update, lineTableName);
                    sqlH.AddValue(StringResolver.sen(-1292813052), lineId);
                    sqlH.AddValue(StringResolver.sen(-1292813033), vNum);
                    sqlH.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
                    sqlH.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(row[StringResolver.sen(-1292764032)]));
                    sqlH.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
                    sqlH.AddValue(StringResolver.sen(-1292202819), DataHelper.ToDecimal(row[StringResolver.sen(-1292202819)]));
                    sqlH.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                    sqlH.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
                    sqlH.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]));
                    sqlH.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
                    sqlH.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(row[StringResolver.sen(-1292875567)]));
                    sqlH.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                    sqlH.AddValue(StringResolver.sen(-1292202913), DataHelper.ToText(row[StringResolver.sen(-1292202913)]));
                    sqlH.AddValue(StringResolver.sen(-1292149384), DataHelper.ToText(row[StringResolver.sen(-1292149384)]));
                    sqlH.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(row[StringResolver.sen(-1292219442)]));
                    sqlH.AddValue(StringResolver.sen(-1292127566), DataHelper.ToText(row[StringResolver.sen(-1292127566)]));
                    sqlH.AddValue(StringResolver.sen(-1292534219), newAmount);
                    sqlH.AddValue(StringResolver.sen(-1292127633), DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]));
                    sqlH.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(row[StringResolver.sen(-1292744732)]));
                    sqlH.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(row[StringResolver.sen(-1292660283)]));
                    if (!string.IsNullOrEmpty(DataHelper.ToText(row[StringResolver.sen(-1292745024)])))
                    {
                        sqlH.AddValue(StringResolver.sen(-1292657885), DataHelper.ToText(row[StringResolver.sen(-1292745024)]));
                    }
                    else
                    {
                        sqlH.AddValue(StringResolver.sen(-1292657885), null);
                    }
                    sqlH.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineId, string.Empty);
                    sqlH.EndStatement();
                    if (!autoCalcCheck.Checked)
                    {
                        // Here the third argument to ApplyDeltaToRows is read from a row column,
                        // where inserted lines pass 0.
                        ApplyDeltaToRows(DataHelper.ToText(row[StringResolver.sen(-1292127566)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292127617)]));
                    }
                    if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
                    {
                        // AdjustStock gets the old side with savedCurrency and the stored quantity
                        // as it is, and the new side with the combo's currency and the negated
                        // grid quantity. For example, a stored 5 and a new 7 pass 5 and -7.
                        priceCalculator.AdjustStock(oldItemCode, savedCurrency, oldUnit, oldQty, oldAmount, currencyCombo.Text, newUnit, decimal.MinusOne * newQty, newAmount, rowParentCode, true, ref sqlH);
                        if (rowKind.Equals(StringResolver.sen(-1292826732)))
                        {
                            priceCalculator.sew(lineId, vNum, DataHelper.ToText(row[StringResolver.sen(-1292149384)]), parentCode, currencyCombo.EditValue.ToString(), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), DataHelper.ToText(row[StringResolver.sen(-1292763996)]), newAmount, ref sqlH);
                        }
                    }
                    else if (AppSettings.CostingMethod == AppSettings.CalculationMode.ByBatch)
                    {
                        // ByBatch costing calls ChangeLayerUse with the old and new quantity, unit
                        // and currency, plus the new item code and the row's account.
                        priceCalculator.ChangeLayerUse(lineId, vNum, DataHelper.ToText(row[StringResolver.sen(-1292127566)]), newItemCode, savedCurrency, oldQty, oldUnit, currencyCombo.EditValue.ToString(), newQty, newUnit, ref sqlH);
                    }
                }
                else if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
                {
                    // Second kind: handled like a line of a new voucher. The line is inserted,
                    // then stock is posted with the negated quantity or taken from the layers.
                    string itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                    string itemUnit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                    decimal rowAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);
                    // newLineId, not the bare row id, is used for the insert, sew and
                    // TakeFromLayers, so all three refer to the same line.
                    string newLineId = vNum + DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                    sqlH.Begin(BatchWriter.BatchOperation.Insert, lineTableName);
                    sqlH.AddValue(StringResolver.sen(-1292813052), newLineId);
                    sqlH.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
                    sqlH.AddValue(StringResolver.sen(-1292813033), vNum);
                    sqlH.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(row[StringResolver.sen(-1292764032)]));
                    sqlH.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
                    sqlH.AddValue(StringResolver.sen(-1292202819), DataHelper.ToDecimal(row[StringResolver.sen(-1292202819)]));
                    sqlH.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                    sqlH.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
                    sqlH.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]));
                    sqlH.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
                    sqlH.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(row[StringResolver.sen(-1292875567)]));
                    sqlH.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                    sqlH.AddValue(StringResolver.sen(-1292202913), DataHelper.ToText(row[StringResolver.sen(-1292202913)]));
                    sqlH.AddValue(StringResolver.sen(-1292149384), DataHelper.ToText(row[StringResolver.sen(-1292149384)]));
                    sqlH.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(row[StringResolver.sen(-1292219442)]));
                    sqlH.AddValue(StringResolver.sen(-1292127566), DataHelper.ToText(row[StringResolver.sen(-1292127566)]));
                    sqlH.AddValue(StringResolver.sen(-1292534219), rowAmount);
                    sqlH.AddValue(StringResolver.sen(-1292127633), DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]));
                    sqlH.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(row[StringResolver.sen(-1292744732)]));
                    sqlH.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(row[StringResolver.sen(-1292660283)]));
                    if (!string.IsNullOrEmpty(DataHelper.ToText(row[StringResolver.sen(-1292745024)])))
                    {
                        sqlH.AddValue(StringResolver.sen(-1292657885), DataHelper.ToText(row[StringResolver.sen(-1292745024)]));
                    }
                    else
                    {
                        sqlH.AddValue(StringResolver.sen(-1292657885), null);
                    }
                    sqlH.EndStatement();
                    string rowParentCode = DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
                    string rowKind = DataHelper.ToText(row[StringResolver.sen(-1292658103)]);
                    if (!autoCalcCheck.Checked)
                    {
                        ApplyDeltaToRows(DataHelper.ToText(row[StringResolver.sen(-1292127566)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]), 0m);
                    }
                    if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
                    {
                        priceCalculator.PostStock(DataHelper.ToText(row[StringResolver.sen(-1292764032)]), currencyCombo.Text, DataHelper.ToText(row[StringResolver.sen(-1292763996)]), decimal.MinusOne * DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), rowAmount, rowParentCode, true, ref sqlH);
                        if (rowKind.Equals(StringResolver.sen(-1292826732)))
                        {
                            priceCalculator.sew(newLineId, vNum, DataHelper.ToText(row[StringResolver.sen(-1292149384)]), parentCode, currencyCombo.EditValue.ToString(), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), DataHelper.ToText(row[StringResolver.sen(-1292763996)]), rowAmount, ref sqlH);
                        }
                    }
                    else if (AppSettings.CostingMethod == AppSettings.CalculationMode.ByBatch)
                    {
                        priceCalculator.TakeFromLayers(newLineId, vNum, DataHelper.ToText(row[StringResolver.sen(-1292127566)]), currencyCombo.Text, itemCode, DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), itemUnit, ref sqlH);
                    }
                }
                else if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292127580)))
                {
                    // Third kind: no line statement is written. Only the ApplyDeltaToRows call
                    // and, for the matching row kind, sew are repeated.
                    decimal rowAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);
                    string rowLineId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                    string rowKind = DataHelper.ToText(row[StringResolver.sen(-1292658103)]);
                    if (!autoCalcCheck.Checked)
                    {
                        ApplyDeltaToRows(DataHelper.ToText(row[StringResolver.sen(-1292127566)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]), 0m);
                    }
                    if (rowKind.Equals(StringResolver.sen(-1292826732)))
                    {
                        priceCalculator.sew(rowLineId, vNum, DataHelper.ToText(row[StringResolver.sen(-1292149384)]), parentCode, currencyCombo.EditValue.ToString(), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), DataHelper.ToText(row[StringResolver.sen(-1292763996)]), rowAmount, ref sqlH);
                    }
                }
                else
                {
                    // Unchanged rows are re-posted and have their number and one column refreshed.
                    // The line-linked posting is redone only when the date or number changed since
                    // the last save.
                    DataRow oldRow = DataHelper.FindRow(dtSet, StringResolver.sen(-1292813052), lineId);
                    string oldItemCode = DataHelper.ToText(oldRow[StringResolver.sen(-1292764032)]);
                    string oldUnit = DataHelper.ToText(oldRow[StringResolver.sen(-1292763996)]);
                    string newUnit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                    decimal oldQty = DataHelper.ToDecimal(oldRow[StringResolver.sen(-1292803198)]);
                    decimal newQty = DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
                    string rowParentCode = DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
                    string rowKind = DataHelper.ToText(row[StringResolver.sen(-1292658103)]);
                    decimal oldAmount = DataHelper.ToDecimal(oldRow[StringResolver.sen(-1292534219)]);
                    decimal newAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);
                    if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
                    {
                        // Stock moves from stored to current values only under Standard costing;
                        // ByBatch makes no layer change for these rows.
                        priceCalculator.AdjustStock(oldItemCode, savedCurrency, oldUnit, oldQty, oldAmount, currencyCombo.Text, newUnit, decimal.MinusOne * newQty, newAmount, rowParentCode, true, ref sqlH);
                    }
                    // The update writes only the line id, the voucher number and one integer
                    // column, which carries a rename of the voucher onto every such line.
                    sqlH.Begin(BatchWriter.BatchOperation.Update, lineTableName);
                    sqlH.AddValue(StringResolver.sen(-1292813052), lineId);
                    sqlH.AddValue(StringResolver.sen(-1292813033), vNum);
                    sqlH.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
                    sqlH.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineId, string.Empty);
                    sqlH.EndStatement();
                    // savedDocumentDate is compared with the editor's full DateTime, and
                    // savedDocumentNumber with the untrimmed box text.
                    if (!savedDocumentDate.Equals(documentDateEdit.DateTime) || !savedDocumentNumber.Equals(documentNumberEdit.Text))
                    {
                        if (rowKind.Equals(StringResolver.sen(-1292826732)))
                        {
                            priceCalculator.sew(lineId, vNum, DataHelper.ToText(row[StringResolver.sen(-1292149384)]), parentCode, currencyCombo.EditValue.ToString(), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), DataHelper.ToText(row[StringResolver.sen(-1292763996)]), newAmount, ref sqlH);
                        }
                    }
                }
                // i was reset before this pass, so the progress here counts grid rows only.
                i++;
                if (!suppressClose)
                {
                    DataHelper.UpdateProgress((decimal)gridTable.Rows.Count, i, 20, 80);
                }
            }
        }
        // dtSet is released after both passes. The rename cleanup, balance postings, payment and
        // journal then follow as in the new-voucher branch.
        dtSet = null;
        if (!savedDocumentNumber.Equals(vNum))
        {
            documentNumberProvider.BuildDeleteQuery(savedDocumentNumber, vNum, ref sqlH);
        }
        PostDocumentLines(ref sqlH);
        // Same rule as for a new voucher: with autoCalc on, differences are posted only when net
        // minus cost minus adjustment is above zero.
        if (!autoCalcCheck.Checked)
        {
            PostBalanceEntries(ref sqlH, vNum);
        }
        else
        {
            decimal tAmt;
            tAmt = 0;
            decimal tOAmt;
            tOAmt = 0;
            decimal nAmt = System.Convert.ToDecimal(netTotalEdit.EditValue);
            tAmt = System.Convert.ToDecimal(costEdit.EditValue);
            tOAmt = System.Convert.ToDecimal(adjustmentEdit.EditValue);
            if (nAmt - tAmt - tOAmt > 0)
            {
                PostBalanceDifferences(ref sqlH, vNum);
            }
        }
        // The payment posted earlier under savedDocumentNumber is deleted before a non-zero
        // adjustment is posted again, so changed totals replace the old payment rather than add to
        // it.
        if (totalsDirty.Equals(true))
        {
            priceCalculator.DeletePayment(savedDocumentNumber, parentCode, ref sqlH);
            if (System.Convert.ToDecimal(adjustmentEdit.EditValue) != 0.0m)
            {
                priceCalculator.PostPayment(vNum, adjustmentAccount, t, parentCode, System.Convert.ToDecimal(adjustmentEdit.EditValue), customerLookup.EditValue.ToString(), codePrefixEdit.EditValue.ToString(), StringResolver.sen(-1292195262), ref sqlH);
            }
        }
        // The old journal is deleted on every edit save, whether or not anything changed, and the
        // full journal is then rebuilt below with the current t and vNum.
        EntryPoster.DeleteJournal(savedDocumentNumber, ref sqlH);
        if (discountTypeCombo.Text.Equals(StringResolver.sen(-1292612818)) && AppSettings.PaymentRule.Equals(StringResolver.sen(-1292824272)))
        {
            discountAmount = 0m;
        }
        string accountText = accountCombo.Text;
        if (AppSettings.CostBasisMode == AppSettings.CostBasis.Average)
        {
            PostLineEntry(ref sqlH, accountText, StringResolver.sen(-1292203655), StringResolver.sen(-1292826764), t);
        }
        else
        {
            PostLineEntry(ref sqlH, accountText, StringResolver.sen(-1292813270), StringResolver.sen(-1292826844), t);
        }
        PostLineEntry(ref sqlH, accountText, StringResolver.sen(-1292507907), StringResolver.sen(-1292826844), t);
        EntryPoster.aeyl(string.Empty, 0m, string.Empty, ref entrySequence,
            discountAccount, discountAmount, StringResolver.sen(-1292826844), 0,
            extraChargeAccount, extraChargeAmount, StringResolver.sen(-1292826764), 0,
            paymentKind, paymentAmount, StringResolver.sen(-1292826844), 0,
            subtotalAccount, subtotalAmount, StringResolver.sen(-1292826764), 0,
            unitCode, costAmount, StringResolver.sen(-1292826764), 0,
            taxCode, cashAmount, StringResolver.sen(-1292826764), 0,
            adjustmentAccount, adjustmentAmount, StringResolver.sen(-1292826764), 0,
            string.Empty, 0m, string.Empty, 0,
            string.Empty, 0m, string.Empty, 0,
            string.Empty, 0m, string.Empty, 0,
            vNum, StringResolver.sen(-1292826708), t, StringResolver.sen(-1292814171), accountText,
            System.Convert.ToString(codePrefixEdit.EditValue), System.Convert.ToString(categoryCombo.EditValue),
            System.Convert.ToDecimal(unitPriceEdit.EditValue), DefaultOptions.aeye, parentCode, ref sqlH);
        entrySequence = 0;
        // As in the new-voucher branch, only the Commit result decides success. No result gets
        // special handling here.
        result = sqlH.Commit(out execMsg);
        sqlH = null;
        if (result == 0)
        {
            if (!suppressClose)
            {
                AuditLog.Write(AuditLog.AuditAction.Save, parentCode, StringResolver.sen(-1292194967), string.Empty, vNum, AuditLog.AuditSource.Update, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, authorizerCode);
            }
            totalsDirty = false;
            savedCurrency = currencyCombo.Text;
            savedDocumentDate = documentDateEdit.DateTime;
            savedDocumentNumber = vNum;
            if (!suppressClose)
            {
                LoadDocumentHeader(vNum);
            }
            sMsg = string.Format(StringResolver.sen(-1292803327), vNum);
            sOutInfo = sMsg;
            if (sendResult)
            {
                if (!suppressClose)
                {
                    string timeMsg = dataLinker.GetPeriodNotice(t);
                    if (timeMsg != string.Empty)
                    {
                        sMsg += timeMsg;
                    }
                }
                MessageBox.Show(sMsg, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Unlike the new-voucher branch, CloseOpenChildForms is skipped when suppressClose is
            // true, and the progress bar is set to 100 only here.
            editMode = DataHelper.EditMode.Browse;
            RefreshEditState();
            if (!suppressClose)
            {
                CloseOpenChildForms();
            }
            if (!suppressClose)
            {
                DataHelper.SetStatus(Messages.uzk);
            }
            if (!suppressClose)
            {
                DataHelper.SetProgress(100);
            }
            r = 0;
        }
        else
        {
            // On failure the saved fields stay as they were, so the next attempt still keys on the
            // old number, currency and date.
            sOutInfo = execMsg;
            sMsg = string.Format(StringResolver.sen(-1292203743), vNum);
            if (sendResult)
            {
                DialogLauncher.ShowMessageDialog(sMsg, execMsg);
            }
            r = 1;
        }
    }
    // An editMode other than New or Edit reaches this point with r still -1 and nothing written.
    return r;
}
}
