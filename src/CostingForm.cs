/*
 * Saves the costing voucher shown on the form as one batch of database work. It checks
 * permissions, header fields, the line grid and several amount limits, then gathers every change
 * into a single BatchWriter and submits it with one Commit call. For a new voucher the batch
 * inserts the header and each grid line. For an existing one it updates the header, deletes stored
 * lines that are missing from the grid, and inserts, updates or re-posts the rest according to
 * each row's state column. Stock, cost-layer, payment and journal helpers receive the same batch
 * by ref, so their statements join it before that one Commit. State is shared through form fields
 * such as editMode, documentNumber, branchCode, modifiedDate, isSaved, hasChanges and lineCounter,
 * and most of them are rewritten only after a successful commit.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class CostingForm : XtraForm
{
    /// <summary>
    /// Returns -1 for every stop before a commit: a failed check, a rejected approval, an aborted
    /// helper, or an edit mode that is neither New nor Edit. It returns 0 after a successful commit
    /// and 1 when Commit reports an error. showErrors gates only some dialogs: the period check,
    /// the pending-line message from ebe, and the failure dialogs around the line query and Commit.
    /// Most field checks show their warning box whatever it is set to. showSuccess gates only the
    /// final confirmation box. resultMessage carries text back to callers such as imports.
    /// </summary>
    private int SaveVoucher(bool showErrors, bool showSuccess, out string resultMessage)
    {
        // Assigned first because an out parameter must be set on every path; early returns that
        // set no text leave the caller this empty string.
        resultMessage = string.Empty;
        // Stays -1 on every early return and changes only to 0 or 1 once Commit has run.
        int result = -1;
        // Scratch text for the dialogs. It is reset to empty before each owner check and is still
        // empty when a successful save appends the period notice to it.
        string message;
        // Trimmed number from the code box. It is compared with the documentNumber field, the
        // number the record was loaded or last saved with, to detect a renumbered voucher.
        string documentNo;
        // Reused for several integer results in turn: existence counts, CheckUnscannedItems and
        // Commit.
        int status;
        // Set by each mode branch and stamped on the header, the stock and cost postings, the
        // payments and every journal line.
        DateTime postDate;
        // Only one of these is used per save, chosen by mode. Each is created fresh, collects
        // statements and is released after Commit.
        BatchWriter updateBatch, insertBatch;
        DataTable lines;
        // chargeRef carries the journal charge reference for the commission lines and errorText
        // receives Commit's error text. The return numbers are the voucher number followed by a
        // resolved suffix.
        string chargeRef,
            existingSerial,
            errorText = string.Empty,
            queryName,
            currencyText,
            returnNo,
            oldReturnNo,
            newReturnNo;
        // Edit-mode flags. needsSave decides whether WriteReleaseOrder is added. hasDeleted and
        // hasModified record whether the first pass deleted a stored line or the second pass met a
        // row in its full-update branch; both feed the rule that can clear needsSave.
        bool needsSave,
            hasDeleted,
            hasModified;
        // openAmount is the journal amount derived from subtotalA. debitAmount and creditAmount
        // each hold one side of the commission journal pair.
        decimal openAmount,
            debitAmount,
            creditAmount;

        // Created only in Edit mode and kept, so that the same instance that requested approval
        // also records it after a successful commit.
        ConfirmDialog confirmDialog;
        // Stored line matched by serial during the second edit pass.
        DataRow existingRow;
        // Stored line about to be deleted during the first edit pass.
        DataRow deletedRow;

        // Filled by the line query in Edit mode with the lines currently stored under the loaded
        // number. It is null until then and is cleared again after both passes.
        DataTable existingLines;

        // Counts processed lines for the progress updates and is reset before each loop.
        int rowCount = 0;
        // A form field reset at the start of every call, before any check, so it reads zero even
        // after an attempt that stops early.
        runningDiscountTotal = 0;

        // Edit permission is checked only when editing an existing voucher whose currentKey
        // differs from the resolved key, and never for imports or returns. aop fills
        // authorizationReference through its out argument, and a non-empty reference is later
        // written to the header. A refusal returns -1 with no message from this method.
        if (editMode == DataHelper.EditMode.Edit && !currentKey.Equals(StringResolver.sen(-1292021670)) && !isImport && !isReturn)
        {
            if (!AccessControl.aop(StringResolver.sen(-1292035396), AccessChecker.AccessLevel.Edit, true, out authorizationReference))
            {
                return result;
            }
        }

        // A second access check by uwq runs for every mode, including imports and returns, with
        // secondaryCode and companyCode2. A false result stops the save with -1 and no message
        // here.
        AccessChecker2 accessChecker = new AccessChecker2(AppContext.CurrentUser, chh);

        if (!accessChecker.uwq(secondaryCode, StringResolver.sen(-1292817311), StringResolver.sen(-1292806155), companyCode2))
        {
            return result;
        }

        // cnz runs once both access checks have passed and before any field is validated.
        cnz();

        message = string.Empty;
        documentNo = codeEdit.Text.Trim();

        status = -1;

        // The posting period of the order date is the first field check and the only one that
        // passes showErrors on. The callee fills resultMessage when it fails.
        if (!Messages.CheckPeriod(orderDate.DateTime, showErrors, out resultMessage))
        {
            return result;
        }

        // Whitespace-only numbers count as empty. The box is refocused and given the trimmed
        // value, so stray spaces are removed before the user types again.
        if (codeEdit.Text.Trim().Equals(string.Empty))
        {
            message = StringResolver.sen(-1292802673);

            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            codeEdit.Focus();
            codeEdit.EditValue = documentNo;
            return result;
        }

        // A null EditValue means no date is set. Later steps build postDate and the stored
        // modifiedDate from orderDate.DateTime.
        if (orderDate.EditValue == null)
        {
            message = StringResolver.sen(-1292802648);

            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            orderDate.Focus();
            return result;
        }

        // Imports are judged by the bound EditValue and interactive saves by the displayed text;
        // both fail with the same message and refocus the lookup. Later steps call
        // itemLookup.EditValue.ToString(), which relies on a value being present.
        if (isImport)
        {
            if (Convert.ToString(itemLookup.EditValue).Trim().Equals(string.Empty))
            {
                message = StringResolver.sen(-1292023578);

                MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                itemLookup.Focus();
                return result;
            }
        }
        else
        {
            if (itemLookup.Text.Trim().Equals(string.Empty))
            {
                message = StringResolver.sen(-1292023578);

                MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                itemLookup.Focus();
                return result;
            }
        }

        // A type must be chosen. Its EditValue is written to the header and passed as text to
        // every journal line.
        if (typeCombo.EditValue == null)
        {
            message = StringResolver.sen(-1292803440);

            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            typeCombo.Focus();
            return result;
        }

        // The grid's DataSource is cast straight to DataTable, so any other source type throws
        // InvalidCastException here instead of reaching the message below.
        lines = (DataTable)gridControl.DataSource;

        // A missing table and a table with no rows give the same warning, so a voucher cannot be
        // saved without lines.
        if (lines == null)
        {
            message = StringResolver.sen(-1292782358);

            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return result;
        }

        // Counts every row in the table, whatever its state column holds.
        if (lines.Rows.Count == 0)
        {
            message = StringResolver.sen(-1292782358);

            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return result;
        }

        // Owner and warehouse checks are skipped for imports. When editing, a value is checked
        // again only if it differs from the one the voucher was loaded with. For a new voucher
        // every non-empty value is checked, and the category is always checked.
        if (!isImport)
        {
            if (editMode == DataHelper.EditMode.Edit)
            {
                // branchCode holds the category the voucher was loaded or last saved with. An
                // empty value skips the category check in Edit mode entirely.
                if (branchCode != string.Empty)
                {
                    if (categoryCombo.EditValue.ToString() != branchCode)
                    {
                        // Category uses its own lookup method, while code, name, group and unit
                        // all go through IsOwnerActive.
                        var categoryValid = comboFiller.IsWarehouseOpen(categoryCombo.EditValue.ToString());

                        message = string.Empty;

                        if (!categoryValid)
                        {
                            // The message is the resolved prefix, then the rejected value, then
                            // the resolved suffix; the same suffix closes every owner message
                            // below.
                            message = StringResolver.sen(-1292202740) + categoryCombo.EditValue.ToString() + StringResolver.sen(-1292203314);
                            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return result;
                        }
                    }
                }

                // Each owner value pairs a baseline with a snapshot. Only a changed baseline is
                // sent to IsOwnerActive, so a voucher whose stored owner has since become inactive
                // still passes while that value is left unchanged.
                if (baselineCode != string.Empty)
                {
                    if (snapshotCode != baselineCode)
                    {
                        var codeValid = comboFiller.IsOwnerActive(baselineCode);

                        message = string.Empty;

                        if (!codeValid)
                        {
                            message = StringResolver.sen(-1292174707) + baselineCode + StringResolver.sen(-1292203314);
                            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return result;
                        }
                    }
                }

                // Same pattern for the name value. Code, name, group and unit share one message
                // prefix.
                if (baselineName != string.Empty)
                {
                    if (snapshotName != baselineName)
                    {
                        var nameValid = comboFiller.IsOwnerActive(baselineName);

                        message = string.Empty;

                        if (!nameValid)
                        {
                            message = StringResolver.sen(-1292174707) + baselineName + StringResolver.sen(-1292203314);
                            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return result;
                        }
                    }
                }

                if (baselineGroup != string.Empty)
                {
                    if (snapshotGroup != baselineGroup)
                    {
                        var groupValid = comboFiller.IsOwnerActive(baselineGroup);

                        message = string.Empty;

                        if (!groupValid)
                        {
                            message = StringResolver.sen(-1292174707) + baselineGroup + StringResolver.sen(-1292203314);
                            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return result;
                        }
                    }
                }

                // Unit is the last owner check. Any failure up to here returns -1 before progress
                // is shown.
                if (baselineUnit != string.Empty)
                {
                    if (snapshotUnit != baselineUnit)
                    {
                        var unitValid = comboFiller.IsOwnerActive(baselineUnit);

                        message = string.Empty;

                        if (!unitValid)
                        {
                            message = StringResolver.sen(-1292174707) + baselineUnit + StringResolver.sen(-1292203314);
                            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return result;
                        }
                    }
                }
            }
            else
            {
                // For a new voucher the category is always checked, with no comparison against
                // branchCode.
                var categoryValid = comboFiller.IsWarehouseOpen(categoryCombo.EditValue.ToString());

                message = string.Empty;

                if (!categoryValid)
                {
                    message = StringResolver.sen(-1292202740) + categoryCombo.EditValue.ToString() + StringResolver.sen(-1292203314);
                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return result;
                }

                // Non-empty owner values are each checked once in the order code, name, group,
                // unit; empty ones are skipped.
                if (baselineCode != string.Empty)
                {
                    var codeValid = comboFiller.IsOwnerActive(baselineCode);

                    message = string.Empty;

                    if (!codeValid)
                    {
                        message = StringResolver.sen(-1292174707) + baselineCode + StringResolver.sen(-1292203314);
                        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return result;
                    }
                }

                if (baselineName != string.Empty)
                {
                    var nameValid = comboFiller.IsOwnerActive(baselineName);

                    message = string.Empty;

                    if (!nameValid)
                    {
                        message = StringResolver.sen(-1292174707) + baselineName + StringResolver.sen(-1292203314);
                        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return result;
                    }
                }

                if (baselineGroup != string.Empty)
                {
                    var groupValid = comboFiller.IsOwnerActive(baselineGroup);

                    message = string.Empty;

                    if (!groupValid)
                    {
                        message = StringResolver.sen(-1292174707) + baselineGroup + StringResolver.sen(-1292203314);
                        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return result;
                    }
                }

                if (baselineUnit != string.Empty)
                {
                    var unitValid = comboFiller.IsOwnerActive(baselineUnit);

                    message = string.Empty;

                    if (!unitValid)
                    {
                        message = StringResolver.sen(-1292174707) + baselineUnit + StringResolver.sen(-1292203314);
                        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return result;
                    }
                }
            }
        }

        if (!isImport)
        {
            // Progress is shown only for interactive saves, and every later progress call has the
            // same guard.
            DataHelper.SetProgress(10);
        }

        decimal totalCost = 0;

        // Convert.ToDecimal turns a null EditValue into 0, which the zero-total check below then
        // rejects; text that is not a number throws instead.
        totalCost = Convert.ToDecimal(costEdit.EditValue);
        // These totals feed only the journal entries. The header stores the editors' raw EditValue
        // objects instead.
        var balanceTotal = Convert.ToDecimal(balanceEdit.EditValue);
        var saleTotal = Convert.ToDecimal(totalEdit.EditValue);
        var markupTotal = Convert.ToDecimal(markupEdit.EditValue);
        var sourceTotal = Convert.ToDecimal(cms.EditValue);

        // Negative totals get their own message. Zero passes here and is rejected by the amount
        // check further down, after the limit checks.
        if (totalCost < 0)
        {
            message = StringResolver.sen(-1292203289);

            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return result;
        }

        // Subtotals B to F together may not exceed the total. Example: a total of 100 with B 60, C
        // 30, D 10, E 0 and F 0 sums to exactly 100 and passes this check.
        if (subtotalB + subtotalC + subtotalD + subtotalE + subtotalF > totalCost)
        {
            message = StringResolver.sen(-1292026689);

            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return result;
        }

        // Continuing the example: when B to F use up the whole total, any positive subtotalA is
        // refused with the same message, because nothing is left for it.
        if (subtotalB + subtotalC + subtotalD + subtotalE + subtotalF == totalCost && subtotalA > 0)
        {
            message = StringResolver.sen(-1292026689);

            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return result;
        }

        // check inventory limit
        if (!isImport)
        {
            // Interactive saves read a limit for the item through aoww. A limit of zero blocks
            // nothing: subtotalC 500 passes against a limit of 0 but is refused against a limit of
            // 400.
            var maxQty = comboFiller.aoww(itemLookup.EditValue.ToString());

            if (subtotalC > maxQty)
            {
                if (maxQty != 0)
                {
                    message = StringResolver.sen(-1292026865);

                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return result;
                }
            }

            // When subtotalC is positive, its difference from sourceCode is checked by pun, and a
            // result of zero or more stops the save with no message from this method. Example:
            // subtotalC 300 and sourceCode 100 pass 200 to pun.
            if (subtotalC > 0)
            {
                var qtyDiff = subtotalC - sourceCode;

                if (InputValidator.pun(itemLookup.EditValue.ToString(), qtyDiff) >= 0)
                {
                    return result;
                }
            }
        }

        // check amount
        if (totalCost <= 0)
        {
            message = StringResolver.sen(-1292023679);

            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return result;
        }

        // The total may equal grandTotal but may not exceed it.
        if (totalCost > grandTotal)
        {
            message = StringResolver.sen(-1292203356);

            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return result;
        }

        if (!isImport)
        {
            // Interactive saves only: puq's value for the voucher number must not exceed
            // subtotalC.
            if (InputValidator.puq(documentNo) > subtotalC)
            {
                message = StringResolver.sen(-1292203063);

                MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return result;
            }
        }

        // CheckUnscannedItems is called with false, and only a result of 1 stops the save. Imports
        // get the resolved message in resultMessage; interactive saves return with no text set
        // here.
        status = CheckUnscannedItems(false);

        if (status == 1)
        {
            if (isImport)
            {
                message = StringResolver.sen(-1292203864);
                resultMessage = message;
            }

            return result;
        }

        // Default posting time; both mode branches overwrite it before it is used.
        postDate = DateTime.Now;

        rowCount = 0;

        // Every grid line, whatever its state, becomes one item record holding two text fields and
        // one decimal. The list is passed to CostCalculator2.psn to compute a header value.
        var itemRows = new ArrayList();

        foreach (DataRow itemLine in lines.Rows)
        {
            Records.ItemRow item;

            item = new Records.ItemRow();
            item.pso = DataHelper.ToText(itemLine[StringResolver.sen(-1292764032)]);
            item.psp = DataHelper.ToText(itemLine[StringResolver.sen(-1292764272)]);
            item.psq = DataHelper.ToDecimal(itemLine[StringResolver.sen(-1292813691)]);
            itemRows.Add(item);
        }

        // Only New and Edit are handled. Any other mode leaves the switch with result still -1 and
        // no message.
        switch (editMode)
        {
            // New is the mode OnCancelClick gives a blank voucher (Add was never set, so a new one never saved).
            case DataHelper.EditMode.New:
                // When the code equals the resolved constant, cnu runs and documentNo is read
                // again from the box, so the duplicate checks and every statement below use the
                // refreshed number.
                if (codeEdit.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
                {
                    cnu();
                    documentNo = codeEdit.Text.Trim();
                }

                // The number must be free in both secondaryCode and ccr. Only a count of exactly 1
                // is treated as taken, and both checks use the same message.
                status = SqlExecutor.Count(secondaryCode, StringResolver.sen(-1292813033), documentNo);

                if (status == 1)
                {
                    message = string.Format(StringResolver.sen(-1292803575), documentNo);
                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    codeEdit.Focus();
                    return result;
                }

                status = SqlExecutor.Count(ccr, StringResolver.sen(-1292813033), documentNo);

                if (status == 1)
                {
                    message = string.Format(StringResolver.sen(-1292803575), documentNo);
                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    codeEdit.Focus();
                    return result;
                }

                // With an editable date box, postDate takes the day from the box and the time from
                // the local clock: a chosen day with a clock reading of 14:05:09 gives that day at
                // 14:05:09. A read-only box uses PricingCalculator.GetServerTime instead and
                // ignores the box.
                if (!orderDate.Properties.ReadOnly)
                {
                    postDate = new DateTime(orderDate.DateTime.Year, orderDate.DateTime.Month, orderDate.DateTime.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                }
                else
                {
                    postDate = PricingCalculator.GetServerTime();
                }

                // ebe is consulted only when the grid holds changed lines. A non-empty reply stops
                // the save; it is always returned in resultMessage and shown only when showErrors
                // is set.
                if (DataHelper.HasChangedLines(lines))
                {
                    var pendingMessage = comboFiller.ebe(itemTable, postDate);

                    if (pendingMessage != string.Empty)
                    {
                        message = pendingMessage;
                        resultMessage = message;

                        if (showErrors)
                        {
                            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        return result;
                    }
                }

                // A fresh writer is reset before the first statement. Every statement below is
                // added to it and submitted by the single Commit call near the end of this case.
                insertBatch = new BatchWriter();

                insertBatch.Reset();

                // The header insert targets the secondaryCode table. Empty optional lookups and
                // empty name, group and unit baselines are left out of the statement, whereas the
                // bill address fields further down are written as null.
                insertBatch.Begin(BatchWriter.BatchOperation.Insert, secondaryCode);
                insertBatch.AddValue(StringResolver.sen(-1292813033), documentNo);
                insertBatch.AddValue(StringResolver.sen(-1292803106), descriptionEdit.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292199483), categoryCombo.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292807496), postDate);
                insertBatch.AddValue(StringResolver.sen(-1292819850), companyCode2);
                if (!Convert.ToString(itemLookup.EditValue).Trim().Equals(string.Empty))
                {
                    insertBatch.AddValue(StringResolver.sen(-1292803160), itemLookup.EditValue);
                }

                if (!Convert.ToString(accountLookup.EditValue).Trim().Equals(string.Empty))
                {
                    insertBatch.AddValue(StringResolver.sen(-1292181257), accountLookup.EditValue);
                }

                if (!baselineName.Trim().Equals(string.Empty))
                {
                    insertBatch.AddValue(StringResolver.sen(-1292026482), baselineName);
                }

                if (!baselineGroup.Trim().Equals(string.Empty))
                {
                    insertBatch.AddValue(StringResolver.sen(-1292026465), baselineGroup);
                }

                if (!baselineUnit.Trim().Equals(string.Empty))
                {
                    insertBatch.AddValue(StringResolver.sen(-1292026452), baselineUnit);
                }

                // Editor values are passed as their raw EditValue objects, except focusEdit, which
                // is written as a string.
                insertBatch.AddValue(StringResolver.sen(-1292812728), typeCombo.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292803073), rateEdit.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292807592), focusEdit.EditValue.ToString());
                insertBatch.AddValue(StringResolver.sen(-1292203910), cgh);
                insertBatch.AddValue(StringResolver.sen(-1292204022), cgi);
                insertBatch.AddValue(StringResolver.sen(-1292782082), baseAmountEdit.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292209551), percentEdit.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292426856), balanceEdit.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292875567), totalEdit.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292203979), markupEdit.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292203579), costEdit.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292803177), cii.EditValue);
                // This stamp uses the local clock at the time the batch is built, separately from
                // postDate.
                insertBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                insertBatch.AddValue(StringResolver.sen(-1292203566), regionFilter);
                insertBatch.AddValue(StringResolver.sen(-1292203551), categoryFilter);
                insertBatch.AddValue(StringResolver.sen(-1292203535), brandFilter);
                insertBatch.AddValue(StringResolver.sen(-1292203635), channelFilter);
                insertBatch.AddValue(StringResolver.sen(-1292203619), shipMethod);
                insertBatch.AddValue(StringResolver.sen(-1292512559), termsCode);
                insertBatch.AddValue(StringResolver.sen(-1292026435), layoutName);
                insertBatch.AddValue(StringResolver.sen(-1292026547), cdf);
                insertBatch.AddValue(StringResolver.sen(-1292026535), taxCode);
                insertBatch.AddValue(StringResolver.sen(-1292026519), priceList);
                insertBatch.AddValue(StringResolver.sen(-1292026502), currencyCode);
                insertBatch.AddValue(StringResolver.sen(-1292203605), tagFilter);
                insertBatch.AddValue(StringResolver.sen(-1292026613), lastFolder);
                // All six subtotals are stored on the header, including subtotalA, which the
                // journal uses only through openAmount.
                insertBatch.AddValue(StringResolver.sen(-1292209373), subtotalA);
                insertBatch.AddValue(StringResolver.sen(-1292203705), subtotalB);
                insertBatch.AddValue(StringResolver.sen(-1292511963), subtotalC);
                insertBatch.AddValue(StringResolver.sen(-1292026591), subtotalD);
                insertBatch.AddValue(StringResolver.sen(-1292026576), subtotalE);
                insertBatch.AddValue(StringResolver.sen(-1292027196), subtotalF);

                // Only the date part of dueDate is stored.
                insertBatch.AddValue(StringResolver.sen(-1292203675), dueDate.Date);
                if (!billAddress.Trim().Equals(string.Empty))
                {
                    insertBatch.AddValue(StringResolver.sen(-1292027180), billAddress);
                }
                else
                {
                    insertBatch.AddValue(StringResolver.sen(-1292027180), null);
                }
                if (!billCity.Trim().Equals(string.Empty))
                {
                    insertBatch.AddValue(StringResolver.sen(-1292027167), billCity);
                }
                else
                {
                    insertBatch.AddValue(StringResolver.sen(-1292027167), null);
                }
                if (!billRegion.Trim().Equals(string.Empty))
                {
                    insertBatch.AddValue(StringResolver.sen(-1292027137), billRegion);
                }
                else
                {
                    insertBatch.AddValue(StringResolver.sen(-1292027137), null);
                }
                // The ship address fields and the four amounts are written as they are, with no
                // empty-to-null step.
                insertBatch.AddValue(StringResolver.sen(-1292027255), shipAddress);
                insertBatch.AddValue(StringResolver.sen(-1292027228), shipCity);
                insertBatch.AddValue(StringResolver.sen(-1292027212), shipRegion);
                insertBatch.AddValue(StringResolver.sen(-1292027328), amountOne);
                insertBatch.AddValue(StringResolver.sen(-1292027310), amountTwo);
                insertBatch.AddValue(StringResolver.sen(-1292027292), amountThree);
                insertBatch.AddValue(StringResolver.sen(-1292027274), amountFour);
                insertBatch.AddValue(StringResolver.sen(-1292209400), tagSelection);
                insertBatch.AddValue(StringResolver.sen(-1292803173), AppSettings.UserName);
                insertBatch.AddValue(StringResolver.sen(-1292507589), DataHelper.GetMachineName());
                // psn receives postDate, the item value, the cost total and the item list built
                // before the switch, so it sees every grid line.
                insertBatch.AddValue(StringResolver.sen(-1292699722), CostCalculator2.psn(postDate, itemLookup.EditValue.ToString(), Convert.ToDecimal(costEdit.EditValue), itemRows));

                insertBatch.AddValue(StringResolver.sen(-1292478179), discountEdit.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292745119), actionCombo.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292430117), sourceId);
                insertBatch.AddValue(StringResolver.sen(-1292027272), holdReason);
                insertBatch.AddValue(StringResolver.sen(-1292426937), cms.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292706406), codeEdit3.EditValue);
                insertBatch.AddValue(StringResolver.sen(-1292423538), referenceNumber);
                insertBatch.AddValue(StringResolver.sen(-1292423437), commissionRate);
                insertBatch.AddValue(StringResolver.sen(-1292209339), remark);
                // fixedUnit and cnc's text are written as null when empty, so an empty string
                // never reaches these columns.
                if (!string.IsNullOrEmpty(fixedUnit))
                {
                    insertBatch.AddValue(StringResolver.sen(-1292657885), fixedUnit);
                }
                else
                {
                    insertBatch.AddValue(StringResolver.sen(-1292657885), null);
                }
                if (!string.IsNullOrEmpty(cnc.Text))
                {
                    insertBatch.AddValue(StringResolver.sen(-1292038313), cnc.Text);
                }
                else
                {
                    insertBatch.AddValue(StringResolver.sen(-1292038313), null);
                }
                // The reference is added only when it is set. In New mode the permission check
                // that fills it does not run, so this writes whatever value the field already
                // holds.
                if (!string.IsNullOrEmpty(authorizationReference))
                {
                    insertBatch.AddValue(StringResolver.sen(-1292803254), authorizationReference);
                }

                // EndStatement closes the header, and each Begin below opens the next statement in
                // the same batch.
                insertBatch.EndStatement();

                // When ccg is true, SaveHeader adds its own statements to this batch for the item
                // and the new number.
                if (ccg.Equals(true))
                {
                    SaveHeader(itemLookup.EditValue.ToString(), documentNo, ref insertBatch);
                }

                if (!isImport)
                {
                    DataHelper.SetProgress(20);
                }

                // One insert into primaryCode per grid line, whatever the line's state.
                foreach (DataRow line in lines.Rows)
                {
                    var entryCode = DataHelper.ToText(line[StringResolver.sen(-1292764032)]);
                    var subCode = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                    var entryQty = DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                    var appCode = DataHelper.ToText(line[StringResolver.sen(-1292819850)]);
                    var channelClass = DataHelper.ToText(line[StringResolver.sen(-1292658103)]);

                    // The stored serial is the voucher number followed by the line's serial text,
                    // so number V100 and line serial 3 give V1003. The composed value is used both
                    // for the row and for its cost layer.
                    var lineSerial = documentNo + DataHelper.ToText(line[StringResolver.sen(-1292813052)]);

                    var linePrice = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);

                    insertBatch.Begin(BatchWriter.BatchOperation.Insert, primaryCode);
                    insertBatch.AddValue(StringResolver.sen(-1292813052), lineSerial);
                    // The line number is converted with ToInt. The remaining columns are copied
                    // from the grid under the same resolved names they are stored under.
                    insertBatch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(line[StringResolver.sen(-1292803230)]));
                    insertBatch.AddValue(StringResolver.sen(-1292813033), documentNo);
                    insertBatch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(line[StringResolver.sen(-1292764032)]));
                    insertBatch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]));
                    insertBatch.AddValue(StringResolver.sen(-1292202819), DataHelper.ToDecimal(line[StringResolver.sen(-1292202819)]));
                    insertBatch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(line[StringResolver.sen(-1292763996)]));
                    insertBatch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]));
                    insertBatch.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(line[StringResolver.sen(-1292874886)]));
                    insertBatch.AddValue(StringResolver.sen(-1292875628), DataHelper.ToDecimal(line[StringResolver.sen(-1292875628)]));
                    insertBatch.AddValue(StringResolver.sen(-1292875691), DataHelper.ToDecimal(line[StringResolver.sen(-1292875691)]));
                    insertBatch.AddValue(StringResolver.sen(-1292875758), DataHelper.ToDecimal(line[StringResolver.sen(-1292875758)]));
                    insertBatch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(line[StringResolver.sen(-1292790349)]));
                    insertBatch.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(line[StringResolver.sen(-1292875567)]));
                    insertBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                    insertBatch.AddValue(StringResolver.sen(-1292202913), DataHelper.ToText(line[StringResolver.sen(-1292202913)]));
                    insertBatch.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(line[StringResolver.sen(-1292219442)]));
                    insertBatch.AddValue(StringResolver.sen(-1292658063), DataHelper.ToText(line[StringResolver.sen(-1292658063)]));
                    insertBatch.AddValue(StringResolver.sen(-1292022872), DataHelper.ToText(line[StringResolver.sen(-1292022872)]));
                    insertBatch.AddValue(StringResolver.sen(-1292022856), DataHelper.ToDecimal(line[StringResolver.sen(-1292022856)]));
                    insertBatch.AddValue(StringResolver.sen(-1292022968), DataHelper.ToText(line[StringResolver.sen(-1292022968)]));
                    insertBatch.AddValue(StringResolver.sen(-1292742063), DataHelper.ToBool(line[StringResolver.sen(-1292742063)]));
                    insertBatch.AddValue(StringResolver.sen(-1292022952), DataHelper.ToText(line[StringResolver.sen(-1292022952)]));
                    insertBatch.AddValue(StringResolver.sen(-1292534219), linePrice);
                    // ToDbValue is used for this one column, unlike the typed ToText, ToDecimal
                    // and ToBool conversions around it.
                    insertBatch.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(line[StringResolver.sen(-1292744732)]));
                    insertBatch.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(line[StringResolver.sen(-1292660283)]));

                    // The line's value from one column goes into the column the header uses for
                    // fixedUnit, and is written as null when empty.
                    if (!string.IsNullOrEmpty(DataHelper.ToText(line[StringResolver.sen(-1292745024)])))
                    {
                        insertBatch.AddValue(StringResolver.sen(-1292657885), DataHelper.ToText(line[StringResolver.sen(-1292745024)]));
                    }
                    else
                    {
                        insertBatch.AddValue(StringResolver.sen(-1292657885), null);
                    }

                    insertBatch.AddValue(StringResolver.sen(-1292025973), DataHelper.ToDecimal(line[StringResolver.sen(-1292025973)]));

                    insertBatch.EndStatement();

                    // Standard costing posts the line to stock with its quantity negated, so a
                    // quantity of 5 is passed as -5, under the selected category's text. A cost
                    // layer follows only for lines whose channel class equals the resolved value.
                    // Detailed costing posts an average cost with the quantity unchanged. Any
                    // other costing mode posts no stock for the line.
                    if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
                    {
                        PricingCalculator.PostStock(entryCode, categoryCombo.Text, subCode, decimal.MinusOne * entryQty, linePrice, appCode, true, ref insertBatch);

                        if (channelClass.Equals(StringResolver.sen(-1292826732)))
                        {
                            PricingCalculator.PostCostLayer(lineSerial, documentNo, postDate, companyCode2, appCode, categoryCombo.EditValue.ToString(), DataHelper.ToText(line[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]), DataHelper.ToText(line[StringResolver.sen(-1292763996)]), linePrice, ref insertBatch);
                        }
                    }
                    else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Detailed)
                    {
                        PricingCalculator.PostAverageCost(lineSerial, documentNo, categoryCombo.Text, appCode, entryCode, entryQty, subCode, ref insertBatch);
                    }

                    // Counts the lines added so far for the progress bar.
                    rowCount++;

                    if (!isImport)
                    {
                        DataHelper.UpdateProgress(lines.Rows.Count, rowCount, 20, 80);
                    }
                }

                // When the number in the box differs from the one the form was opened with, that
                // change is reported through BuildDeleteQuery in the same batch.
                if (!documentNumber.Equals(documentNo))
                {
                    StatusReporter.BuildDeleteQuery(documentNumber, documentNo, ref insertBatch);
                }

                // A -1 from WriteReleaseOrder stops the save before Commit is reached, so this
                // method never commits the batch.
                if (WriteReleaseOrder(ref insertBatch) == -1)
                {
                    return result;
                }

                // isSaved is consumed once the commit succeeds. The posting is added only for a
                // non-zero subtotalB.
                if (isSaved.Equals(true))
                {
                    // A zero subtotalB posts no payment.
                    if (subtotalB != 0)
                    {
                        PricingCalculator.PostPayment(documentNo, shipMethod, postDate, companyCode2, subtotalB, itemLookup.EditValue.ToString(), descriptionEdit.EditValue.ToString(), StringResolver.sen(-1292023726), ref insertBatch);
                    }
                }

                // A positive commissionRate with the matching reference posts a second payment
                // under the number plus the resolved suffix. The edit path deletes and re-posts a
                // payment under the same kind of number.
                if (commissionRate > 0)
                {
                    if (referenceNumber.Equals(StringResolver.sen(-1292812448)))
                    {
                        returnNo = documentNo + StringResolver.sen(-1292027364);

                        PricingCalculator.PostPayment(returnNo, shipMethod, postDate, companyCode2, commissionRate, itemLookup.EditValue.ToString(), descriptionEdit.EditValue.ToString(), StringResolver.sen(-1292021688), ref insertBatch);
                    }
                }

                // When the action text matches, the balance is zeroed for the journal only; the
                // header has already stored balanceEdit's value.
                if (actionCombo.Text.Equals(StringResolver.sen(-1292612818)))
                {
                    balanceTotal = 0;
                }

                // openAmount is subtotalA capped at what is left of the total after subtotalB.
                // Example: a total of 100 and B 30 leave 70, so A 50 gives 50 and A 80 gives 70.
                // The two tests below exclude each other, and an A of zero or less leaves
                // openAmount at 0.
                openAmount = 0;

                if (subtotalA > 0)
                {
                    if (totalCost - subtotalB >= subtotalA)
                    {
                        openAmount = subtotalA;
                    }

                    if (totalCost - subtotalB < subtotalA)
                    {
                        openAmount = totalCost - subtotalB;
                    }
                }

                // The journal uses focusEdit's display text, while the header stored its
                // EditValue.
                currencyText = focusEdit.Text;

                // Four adjustment postings with fixed keys, each on one of the two resolved sides
                // and all dated postDate.
                PostAdjustmentEntries(ref insertBatch, currencyText, StringResolver.sen(-1292813270), StringResolver.sen(-1292826844), postDate);
                PostAdjustmentEntries(ref insertBatch, currencyText, StringResolver.sen(-1292804116), StringResolver.sen(-1292826764), postDate);
                PostAdjustmentEntries(ref insertBatch, currencyText, StringResolver.sen(-1292507960), StringResolver.sen(-1292826844), postDate);
                PostAdjustmentEntries(ref insertBatch, currencyText, StringResolver.sen(-1292507371), StringResolver.sen(-1292826844), postDate);

                if (!isImport)
                {
                    // UpdateDiscounts runs for interactive saves only.
                    UpdateDiscounts(ref insertBatch);
                }

                // AddEntry takes lineCounter by ref and advances it. Each later call increments it
                // first, so the journal lines stay numbered in sequence. The account-and-amount
                // pairs carry the totals and subtotals computed above, including openAmount and a
                // balanceTotal that may have been zeroed.
                JournalService.AddEntry(string.Empty, 0, string.Empty, ref lineCounter, categoryFilter, saleTotal, StringResolver.sen(-1292826844), 0, brandFilter, markupTotal, StringResolver.sen(-1292826764), 0, tagSelection, tagFilter, StringResolver.sen(-1292826844), 0, regionFilter, balanceTotal, StringResolver.sen(-1292826764), 0, channelFilter, openAmount, StringResolver.sen(-1292826764), 0, termsCode, subtotalC, StringResolver.sen(-1292826764), 0, taxCode, subtotalD, StringResolver.sen(-1292826764), 0, priceList, subtotalE, StringResolver.sen(-1292826764), 0, shipMethod, subtotalB, StringResolver.sen(-1292826764), 0, cdm, markupTotal, StringResolver.sen(-1292826844), 0, chu, markupTotal, string.Empty, 0, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, Convert.ToString(descriptionEdit.EditValue), Convert.ToString(typeCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyf, companyCode2, ref insertBatch);
                chargeRef = string.Empty;

                lineCounter++;
                // subtotalF goes to the currencyCode account and sourceTotal to lastFolder, on
                // opposite sides.
                JournalService.AddJournalLine(currencyCode, subtotalF, StringResolver.sen(-1292826764), lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, Convert.ToString(descriptionEdit.EditValue), Convert.ToString(typeCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyf, string.Empty, ref insertBatch);

                lineCounter++;
                JournalService.AddJournalLine(lastFolder, sourceTotal, StringResolver.sen(-1292826844), lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, Convert.ToString(descriptionEdit.EditValue), Convert.ToString(typeCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyf, string.Empty, ref insertBatch);

                lineCounter++;
                // The four amounts are posted as one sum to layoutName and as the same sum to cdf
                // on the other side, so the pair balances: 10, 20, 0 and 5 give 35 on each side.
                JournalService.AddJournalLine(layoutName, amountOne + amountTwo + amountThree + amountFour, StringResolver.sen(-1292826764), lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, Convert.ToString(descriptionEdit.EditValue), Convert.ToString(typeCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyf, string.Empty, ref insertBatch);
                lineCounter++;
                JournalService.AddJournalLine(cdf, amountOne + amountTwo + amountThree + amountFour, StringResolver.sen(-1292826844), lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, Convert.ToString(descriptionEdit.EditValue), Convert.ToString(typeCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyf, string.Empty, ref insertBatch);

                // Commission journal pair: commissionRate is debited to channelFilter, then
                // credited either to shipMethod or, for the other reference value, to remark. No
                // pair is posted when the rate is zero or the reference matches neither value.
                if (commissionRate > 0)
                {
                    if (referenceNumber.Equals(StringResolver.sen(-1292812448)))
                    {
                        debitAmount = 0;
                        creditAmount = 0;

                        debitAmount = commissionRate;
                        creditAmount = 0;

                        chargeRef = string.Empty;
                        // The charge reference is cdq only for accounts that aqeh accepts and
                        // empty otherwise. It is worked out again for each line of the pair.
                        if (JournalService.aqeh(channelFilter))
                        {
                            chargeRef = cdq;
                        }

                        lineCounter++;

                        JournalService.aeyl(lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, channelFilter, StringResolver.sen(-1292826764), debitAmount, creditAmount, Convert.ToString(descriptionEdit.EditValue), StringResolver.sen(-1292814154), 1, DefaultOptions.aeyf, chargeRef, ref insertBatch);

                        debitAmount = 0;
                        creditAmount = commissionRate;

                        lineCounter++;

                        chargeRef = string.Empty;
                        if (JournalService.aqeh(shipMethod))
                        {
                            chargeRef = cdq;
                        }

                        JournalService.aeyl(lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, shipMethod, StringResolver.sen(-1292826844), debitAmount, creditAmount, Convert.ToString(descriptionEdit.EditValue), StringResolver.sen(-1292814154), 1, DefaultOptions.aeyf, chargeRef, ref insertBatch);
                    }
                    else if (referenceNumber.Equals(StringResolver.sen(-1292827428)))
                    {
                        debitAmount = 0;
                        creditAmount = 0;

                        debitAmount = commissionRate;
                        creditAmount = 0;

                        // This variant uses cdp for the debit line and passes no charge reference
                        // on the credit line to remark.
                        chargeRef = string.Empty;

                        if (JournalService.aqeh(channelFilter))
                        {
                            chargeRef = cdp;
                        }

                        lineCounter++;

                        JournalService.aeyl(lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, channelFilter, StringResolver.sen(-1292826764), debitAmount, creditAmount, Convert.ToString(descriptionEdit.EditValue), StringResolver.sen(-1292814154), 1, DefaultOptions.aeyf, chargeRef, ref insertBatch);

                        debitAmount = 0;
                        creditAmount = commissionRate;

                        lineCounter++;

                        JournalService.aeyl(lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, remark, StringResolver.sen(-1292826844), debitAmount, creditAmount, Convert.ToString(descriptionEdit.EditValue), StringResolver.sen(-1292814154), 1, DefaultOptions.aeyf, string.Empty, ref insertBatch);
                    }
                }

                // lineCounter is a form field. Resetting it before Commit makes the next save
                // number its journal from zero, whatever this commit returns.
                lineCounter = 0;

                // Commit returns 0 on success and fills errorText otherwise; every statement
                // gathered above goes through this one call.
                status = insertBatch.Commit(out errorText);

                // The writer is released on both outcomes.
                insertBatch = null;

                if (status == 0)
                {
                    isSaved = false;

                    if (!isImport)
                    {
                        // Audit entries are written for interactive saves only. They are tagged as
                        // an add and carry authorizationReference.
                        AuditLog.Write(AuditLog.AuditAction.Save, companyCode2, StringResolver.sen(-1292023706), string.Empty, documentNo, AuditLog.AuditSource.Add, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, authorizationReference);
                    }

                    // In approval mode a new ConfirmDialog records the save, with documentNo
                    // passed as both the old and the new number.
                    if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Approval)
                    {
                        var notifier = new ConfirmDialog(AppContext.CurrentUser);
                        notifier.RecordApproval(companyCode2, editMode, documentNo, documentNo);
                    }

                    // These fields become the baseline for the next edit: documentNumber for
                    // detecting a renumber, branchCode for category moves and modifiedDate for
                    // date changes.
                    documentNumber = documentNo;
                    branchCode = categoryCombo.Text;
                    modifiedDate = orderDate.DateTime;

                    // Only the add path reloads the record after saving.
                    LoadRecord(documentNo);

                    // message is still empty at this point, so the box shows only the period
                    // notice.
                    if (showErrors && !isImport)
                    {
                        var noticeText = comboFiller.GetPeriodNotice(postDate);

                        if (noticeText != string.Empty)
                        {
                            message += noticeText;
                            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                    // The success text replaces any notice and is always returned in
                    // resultMessage.
                    message = string.Format(StringResolver.sen(-1292803327), documentNo);
                    resultMessage = message;

                    if (showSuccess)
                    {
                        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // After success the form switches to View, and ApplyEditMode and cnt refresh it. In the
                    // add path cnt also runs for imports.
                    editMode = DataHelper.EditMode.View;
                    ApplyEditMode();

                    cnt();

                    if (!isImport)
                    {
                        DataHelper.SetStatus(Messages.uzk);
                    }

                    result = 0;
                }
                else
                {
                    // Only in the add path does a status of -2 move the form into Edit mode, so a
                    // later save goes through the update branch.
                    if (status == -2)
                    {
                        editMode = DataHelper.EditMode.Edit;
                    }

                    message = string.Format(StringResolver.sen(-1292203743), documentNo);

                    // resultMessage gets the raw error text, while the dialog shows the formatted
                    // message together with that text.
                    resultMessage = errorText;

                    if (showErrors)
                    {
                        DialogLauncher.ShowMessageDialog(message, errorText);
                    }

                    // 1 tells the caller that Commit failed, as opposed to -1 for a stop before
                    // it.
                    result = 1;
                }

                break;

            case DataHelper.EditMode.Edit:
                // needsSave starts true. Only the unchanged-row rule in the second pass can clear
                // it, and later rows can set it again.
                needsSave = true;
                hasDeleted = false;
                hasModified = false;

                // This dialog requests approval now and records it after a successful commit.
                confirmDialog = new ConfirmDialog(AppContext.CurrentUser);

                // Approval is requested against the loaded number. A rejection returns -1 with no
                // message here.
                if (confirmDialog.RequestApproval(this, companyCode2, editMode, documentNumber) == ConfirmDialog.ApprovalResult.Rejected)
                {
                    return result;
                }

                // In Edit mode the resolved constant code is refused, where the add path would run
                // cnu instead. The message is returned in resultMessage and shown only for
                // interactive saves.
                if (codeEdit.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
                {
                    message = string.Format(StringResolver.sen(-1292803850), documentNo);

                    resultMessage = message;

                    if (!isImport)
                    {
                        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        codeEdit.Focus();
                    }

                    return result;
                }

                // The voucher must still be stored under its loaded number. If it is not, the form
                // drops to EditMode.None and the save stops.
                status = SqlExecutor.Count(secondaryCode, StringResolver.sen(-1292813033), documentNumber);

                if (status == 0)
                {
                    message = string.Format(StringResolver.sen(-1292803927), documentNumber);

                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    editMode = DataHelper.EditMode.None;
                    ApplyEditMode();

                    return result;
                }

                // A renumbered voucher needs the new number to be free in both tables. It is also
                // refused while the grid holds changed lines, and in that case the box is set back
                // to the loaded number.
                if (!documentNo.Equals(documentNumber))
                {
                    status = SqlExecutor.Count(secondaryCode, StringResolver.sen(-1292813033), documentNo);

                    if (status == 1)
                    {
                        message = string.Format(StringResolver.sen(-1292803575), documentNo);
                        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        codeEdit.Focus();
                        return result;
                    }

                    status = SqlExecutor.Count(ccr, StringResolver.sen(-1292813033), documentNo);

                    if (status == 1)
                    {
                        message = string.Format(StringResolver.sen(-1292803575), documentNo);
                        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        codeEdit.Focus();
                        return result;
                    }

                    if (DataHelper.HasChangedLines(lines))
                    {
                        message = string.Format(StringResolver.sen(-1292192043), documentNo);
                        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        codeEdit.Focus();
                        codeEdit.Text = documentNumber;
                        return result;
                    }
                }

                // While currentKey still equals originalKey, postDate follows the add-path rule.
                // Otherwise the full date and time come from the box: a box holding 09:30:00 gives
                // 09:30:00, whatever the clock reads.
                if (currentKey.Equals(originalKey))
                {
                    if (!orderDate.Properties.ReadOnly)
                    {
                        postDate = new DateTime(orderDate.DateTime.Year, orderDate.DateTime.Month, orderDate.DateTime.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                    }
                    else
                    {
                        postDate = PricingCalculator.GetServerTime();
                    }
                }
                else
                {
                    postDate = new DateTime(orderDate.DateTime.Year, orderDate.DateTime.Month, orderDate.DateTime.Day, orderDate.DateTime.Hour, orderDate.DateTime.Minute, orderDate.DateTime.Second);
                }

                // Same ebe gate as the add path, checked after the renumber rules.
                if (DataHelper.HasChangedLines(lines))
                {
                    var pendingMessage = comboFiller.ebe(itemTable, postDate);

                    if (pendingMessage != string.Empty)
                    {
                        message = pendingMessage;
                        resultMessage = message;

                        if (showErrors)
                        {
                            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        return result;
                    }
                }

                // A fresh writer for the update. All edit statements, reversals and postings are
                // added to it and submitted by one Commit.
                updateBatch = new BatchWriter();

                updateBatch.Reset();

                // The header update writes documentNo into the number column and finds the row
                // through the WHERE on documentNumber below, so a renumber happens inside this
                // same statement.
                updateBatch.Begin(BatchWriter.BatchOperation.Update, secondaryCode);
                updateBatch.AddValue(StringResolver.sen(-1292813033), documentNo);
                updateBatch.AddValue(StringResolver.sen(-1292807496), postDate);
                updateBatch.AddValue(StringResolver.sen(-1292819850), companyCode2);
                // Unlike the insert, empty optional values are written as null here, so clearing a
                // field on the form clears it in the stored header.
                if (!Convert.ToString(itemLookup.EditValue).Trim().Equals(string.Empty))
                {
                    updateBatch.AddValue(StringResolver.sen(-1292803160), itemLookup.EditValue);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.sen(-1292803160), null);
                }

                if (!Convert.ToString(accountLookup.EditValue).Trim().Equals(string.Empty))
                {
                    updateBatch.AddValue(StringResolver.sen(-1292181257), accountLookup.EditValue);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.sen(-1292181257), null);
                }

                if (!baselineName.Trim().Equals(string.Empty))
                {
                    updateBatch.AddValue(StringResolver.sen(-1292026482), baselineName);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.sen(-1292026482), null);
                }

                if (!baselineGroup.Trim().Equals(string.Empty))
                {
                    updateBatch.AddValue(StringResolver.sen(-1292026465), baselineGroup);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.sen(-1292026465), null);
                }

                if (!baselineUnit.Trim().Equals(string.Empty))
                {
                    updateBatch.AddValue(StringResolver.sen(-1292026452), baselineUnit);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.sen(-1292026452), null);
                }

                updateBatch.AddValue(StringResolver.sen(-1292812728), typeCombo.EditValue);
                updateBatch.AddValue(StringResolver.sen(-1292803073), rateEdit.EditValue);
                // The category is written from its EditValue, while branchCode is later set from
                // the combo's text.
                updateBatch.AddValue(StringResolver.sen(-1292199483), categoryCombo.EditValue);
                updateBatch.AddValue(StringResolver.sen(-1292807592), focusEdit.EditValue.ToString());
                updateBatch.AddValue(StringResolver.sen(-1292203910), cgh);
                updateBatch.AddValue(StringResolver.sen(-1292204022), cgi);
                updateBatch.AddValue(StringResolver.sen(-1292782082), baseAmountEdit.EditValue);
                updateBatch.AddValue(StringResolver.sen(-1292209551), percentEdit.EditValue);
                updateBatch.AddValue(StringResolver.sen(-1292426856), balanceEdit.EditValue);
                updateBatch.AddValue(StringResolver.sen(-1292875567), totalEdit.EditValue);
                updateBatch.AddValue(StringResolver.sen(-1292203979), markupEdit.EditValue);
                updateBatch.AddValue(StringResolver.sen(-1292203579), costEdit.EditValue);

                // Imports leave these two columns untouched in the update.
                if (!isImport)
                {
                    updateBatch.AddValue(StringResolver.sen(-1292804050), cii.EditValue);
                    updateBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                }

                updateBatch.AddValue(StringResolver.sen(-1292203566), regionFilter);
                updateBatch.AddValue(StringResolver.sen(-1292203551), categoryFilter);
                updateBatch.AddValue(StringResolver.sen(-1292203535), brandFilter);
                updateBatch.AddValue(StringResolver.sen(-1292203635), channelFilter);
                updateBatch.AddValue(StringResolver.sen(-1292203619), shipMethod);
                updateBatch.AddValue(StringResolver.sen(-1292512559), termsCode);
                updateBatch.AddValue(StringResolver.sen(-1292026435), layoutName);
                updateBatch.AddValue(StringResolver.sen(-1292026547), cdf);
                updateBatch.AddValue(StringResolver.sen(-1292026535), taxCode);
                updateBatch.AddValue(StringResolver.sen(-1292026519), priceList);

                // currencyCode and lastFolder are written as null when empty in the update; the
                // insert writes them as they are.
                if (!currencyCode.Trim().Equals(string.Empty))
                {
                    updateBatch.AddValue(StringResolver.sen(-1292026502), currencyCode);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.sen(-1292026502), null);
                }

                if (!lastFolder.Trim().Equals(string.Empty))
                {
                    updateBatch.AddValue(StringResolver.sen(-1292026613), lastFolder);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.sen(-1292026613), null);
                }

                updateBatch.AddValue(StringResolver.sen(-1292203605), tagFilter);
                updateBatch.AddValue(StringResolver.sen(-1292209373), subtotalA);
                updateBatch.AddValue(StringResolver.sen(-1292203705), subtotalB);
                updateBatch.AddValue(StringResolver.sen(-1292511963), subtotalC);
                updateBatch.AddValue(StringResolver.sen(-1292026591), subtotalD);
                updateBatch.AddValue(StringResolver.sen(-1292026576), subtotalE);
                updateBatch.AddValue(StringResolver.sen(-1292027196), subtotalF);
                updateBatch.AddValue(StringResolver.sen(-1292203675), dueDate.Date);
                if (!billAddress.Trim().Equals(string.Empty))
                {
                    updateBatch.AddValue(StringResolver.sen(-1292027180), billAddress);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.sen(-1292027180), null);
                }
                if (!billCity.Trim().Equals(string.Empty))
                {
                    updateBatch.AddValue(StringResolver.sen(-1292027167), billCity);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.sen(-1292027167), null);
                }
                if (!billRegion.Trim().Equals(string.Empty))
                {
                    updateBatch.AddValue(StringResolver.sen(-1292027137), billRegion);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.sen(-1292027137), null);
                }
                updateBatch.AddValue(StringResolver.sen(-1292027255), shipAddress);
                updateBatch.AddValue(StringResolver.sen(-1292027228), shipCity);
                updateBatch.AddValue(StringResolver.sen(-1292027212), shipRegion);
                updateBatch.AddValue(StringResolver.sen(-1292027328), amountOne);
                updateBatch.AddValue(StringResolver.sen(-1292027310), amountTwo);
                updateBatch.AddValue(StringResolver.sen(-1292027292), amountThree);
                updateBatch.AddValue(StringResolver.sen(-1292027274), amountFour);
                updateBatch.AddValue(StringResolver.sen(-1292209400), tagSelection);

                // psn is computed again only for interactive saves that are not returns; otherwise
                // the stored value is kept.
                if (!isReturn && !isImport)
                {
                    updateBatch.AddValue(StringResolver.sen(-1292699722), CostCalculator2.psn(postDate, itemLookup.EditValue.ToString(), Convert.ToDecimal(costEdit.EditValue), itemRows));
                }

                updateBatch.AddValue(StringResolver.sen(-1292478179), discountEdit.EditValue);
                updateBatch.AddValue(StringResolver.sen(-1292745119), actionCombo.EditValue);
                updateBatch.AddValue(StringResolver.sen(-1292430117), sourceId);
                updateBatch.AddValue(StringResolver.sen(-1292027272), holdReason);
                updateBatch.AddValue(StringResolver.sen(-1292426937), cms.EditValue);
                updateBatch.AddValue(StringResolver.sen(-1292706406), codeEdit3.EditValue);
                updateBatch.AddValue(StringResolver.sen(-1292423538), referenceNumber);
                updateBatch.AddValue(StringResolver.sen(-1292423437), commissionRate);
                updateBatch.AddValue(StringResolver.sen(-1292209339), remark);
                if (!string.IsNullOrEmpty(fixedUnit))
                {
                    updateBatch.AddValue(StringResolver.sen(-1292657885), fixedUnit);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.sen(-1292657885), null);
                }
                if (!string.IsNullOrEmpty(cnc.Text))
                {
                    updateBatch.AddValue(StringResolver.sen(-1292038313), cnc.Text);
                }
                else
                {
                    updateBatch.AddValue(StringResolver.sen(-1292038313), null);
                }
                if (!string.IsNullOrEmpty(authorizationReference))
                {
                    updateBatch.AddValue(StringResolver.sen(-1292803254), authorizationReference);
                }

                // The WHERE uses the loaded number, which is the key of the stored row until a
                // renumber is committed.
                updateBatch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), documentNumber, string.Empty);
                updateBatch.EndStatement();

                // Same SaveHeader step as the add path, keyed by the new number.
                if (ccg.Equals(true))
                {
                    SaveHeader(itemLookup.EditValue.ToString(), documentNo, ref updateBatch);
                }

                if (!isImport)
                {
                    DataHelper.SetProgress(20);
                }

                // The select text comes from the resolved query name and takes the loaded number
                // as its argument.
                queryName = StringResolver.sen(-1292023804);

                existingLines = null;

                updateBatch.mdu(BatchWriter.BatchOperation.Select);
                updateBatch.SetSql(queryName);
                updateBatch.AddValue(StringResolver.sen(-1292813033), documentNumber);

                // The document's current lines are read inside the same batch object. A positive
                // return shows the save's failure and aborts the save before anything is written.
                // The lookup uses the loaded documentNumber, so for a renumbered document it reads
                // lines stored under the old number.
                if (updateBatch.Query(ref existingLines) > 0)
                {
                    message = string.Format(StringResolver.sen(-1292203743), documentNo);
                    resultMessage = message;

                    if (showErrors)
                    {
                        DialogLauncher.ShowMessageDialog(message, string.Empty);
                    }

                    return result;
                }

                // Progress count for the deletion pass.
                rowCount = 0;

                // First pass: each stored line whose serial no longer appears in the grid is
                // reversed and deleted. A null result from the query skips both passes.
                if (existingLines != null)
                {
                    foreach (DataRow existingLine in existingLines.Rows)
                    {
                        existingSerial = DataHelper.ToText(existingLine[StringResolver.sen(-1292813052)]);
                        var existingAppCode = DataHelper.ToText(existingLine[StringResolver.sen(-1292819850)]);

                        if (DataHelper.FindRowIndex(lines, StringResolver.sen(-1292813052), existingSerial) == -1)
                        {
                            // deletedRow is the same stored line fetched again by serial, and its
                            // quantity drives the reversal.
                            deletedRow = DataHelper.FindRow(existingLines, StringResolver.sen(-1292813052), existingSerial);

                            var existingQty = DataHelper.ToDecimal(deletedRow[StringResolver.sen(-1292803198)]);

                            // Standard costing puts the stored quantity back into stock, positive
                            // and with the false flag, under branchCode, then removes the line's
                            // cost layer. Detailed costing reverses the average cost using the
                            // stored sequence value.
                            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
                            {
                                PricingCalculator.PostStock(DataHelper.ToText(existingLine[StringResolver.sen(-1292764032)]), branchCode, DataHelper.ToText(existingLine[StringResolver.sen(-1292763996)]), DataHelper.ToDecimal(existingLine[StringResolver.sen(-1292803198)]), DataHelper.ToDecimal(existingLine[StringResolver.sen(-1292534219)]), existingAppCode, false, ref updateBatch);
                                PricingCalculator.DeleteCostLayer(existingSerial, DataHelper.ToText(existingLine[StringResolver.sen(-1292813033)]), DataHelper.ToText(existingLine[StringResolver.sen(-1292764032)]), ref updateBatch);
                            }
                            else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Detailed)
                            {
                                var existingCode = DataHelper.ToText(deletedRow[StringResolver.sen(-1292764032)]);
                                var existingSubCode = DataHelper.ToText(deletedRow[StringResolver.sen(-1292763996)]);
                                var existingSerNo = DataHelper.ToDecimal(deletedRow[StringResolver.sen(-1292338307)]);
                                PricingCalculator.ReverseAverageCost(existingSerial, documentNo, branchCode, existingCode, existingQty, existingSubCode, existingSerNo, ref updateBatch);
                            }

                            // The line is deleted by its stored serial alone.
                            updateBatch.Begin(BatchWriter.BatchOperation.Delete, primaryCode);
                            updateBatch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), existingSerial, string.Empty);
                            updateBatch.EndStatement();

                            rowCount++;

                            if (!isImport)
                            {
                                DataHelper.UpdateProgress(lines.Rows.Count, rowCount, 20, 20);
                            }

                            // Marks that the pass deleted something, which keeps the unchanged-row
                            // rule from clearing needsSave.
                            hasDeleted = true;
                            needsSave = true;
                        }
                    }
                }

                // Second pass: each grid line is handled according to the resolved value in its
                // state column. One branch does a full update, one inserts, one posts only a cost
                // layer, and a fallback handles unchanged rows. Grid serials are matched against
                // stored serials as they are, without the number prefix that inserts add.
                if (existingLines != null)
                {
                    rowCount = 0;

                    foreach (DataRow line in lines.Rows)
                    {
                        var serialNo = DataHelper.ToText(line[StringResolver.sen(-1292813052)]);

                        if (DataHelper.ToText(line[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793913)))
                        {
                            // The stored copy of the row supplies the old code, sub-code, quantity
                            // and price.
                            existingRow = DataHelper.FindRow(existingLines, StringResolver.sen(-1292813052), serialNo);

                            DataHelper.ToText(line[StringResolver.sen(-1292202913)]);
                            var oldCode = DataHelper.ToText(existingRow[StringResolver.sen(-1292764032)]);
                            var newCode = DataHelper.ToText(line[StringResolver.sen(-1292764032)]);
                            var oldSubCode = DataHelper.ToText(existingRow[StringResolver.sen(-1292763996)]);
                            var newSubCode = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                            var oldQty = DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292803198)]);
                            var newQty = DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                            var oldPrice = DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292534219)]);
                            var lineAppCode = DataHelper.ToText(line[StringResolver.sen(-1292819850)]);
                            var lineChannel = DataHelper.ToText(line[StringResolver.sen(-1292658103)]);
                            var newPrice = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);

                            // Full update of the row, keyed by serial and including documentNo, so
                            // the row follows a renumbered header.
                            updateBatch.Begin(BatchWriter.BatchOperation.Update, primaryCode);
                            updateBatch.AddValue(StringResolver.sen(-1292813052), serialNo);
                            updateBatch.AddValue(StringResolver.sen(-1292813033), documentNo);
                            updateBatch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(line[StringResolver.sen(-1292803230)]));
                            updateBatch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(line[StringResolver.sen(-1292764032)]));
                            updateBatch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]));
                            updateBatch.AddValue(StringResolver.sen(-1292202819), DataHelper.ToDecimal(line[StringResolver.sen(-1292202819)]));
                            updateBatch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(line[StringResolver.sen(-1292763996)]));
                            updateBatch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]));
                            updateBatch.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(line[StringResolver.sen(-1292874886)]));
                            updateBatch.AddValue(StringResolver.sen(-1292875628), DataHelper.ToDecimal(line[StringResolver.sen(-1292875628)]));
                            updateBatch.AddValue(StringResolver.sen(-1292875691), DataHelper.ToDecimal(line[StringResolver.sen(-1292875691)]));
                            updateBatch.AddValue(StringResolver.sen(-1292875758), DataHelper.ToDecimal(line[StringResolver.sen(-1292875758)]));
                            updateBatch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(line[StringResolver.sen(-1292790349)]));
                            updateBatch.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(line[StringResolver.sen(-1292875567)]));
                            updateBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                            updateBatch.AddValue(StringResolver.sen(-1292202913), DataHelper.ToText(line[StringResolver.sen(-1292202913)]));
                            updateBatch.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(line[StringResolver.sen(-1292219442)]));
                            updateBatch.AddValue(StringResolver.sen(-1292658063), DataHelper.ToText(line[StringResolver.sen(-1292658063)]));
                            updateBatch.AddValue(StringResolver.sen(-1292022872), DataHelper.ToText(line[StringResolver.sen(-1292022872)]));
                            updateBatch.AddValue(StringResolver.sen(-1292022856), DataHelper.ToDecimal(line[StringResolver.sen(-1292022856)]));
                            updateBatch.AddValue(StringResolver.sen(-1292022968), DataHelper.ToText(line[StringResolver.sen(-1292022968)]));
                            updateBatch.AddValue(StringResolver.sen(-1292742063), DataHelper.ToBool(line[StringResolver.sen(-1292742063)]));
                            updateBatch.AddValue(StringResolver.sen(-1292022952), DataHelper.ToText(line[StringResolver.sen(-1292022952)]));
                            updateBatch.AddValue(StringResolver.sen(-1292534219), newPrice);
                            updateBatch.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(line[StringResolver.sen(-1292744732)]));
                            updateBatch.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(line[StringResolver.sen(-1292660283)]));

                            if (!string.IsNullOrEmpty(DataHelper.ToText(line[StringResolver.sen(-1292745024)])))
                            {
                                updateBatch.AddValue(StringResolver.sen(-1292657885), DataHelper.ToText(line[StringResolver.sen(-1292745024)]));
                            }
                            else
                            {
                                updateBatch.AddValue(StringResolver.sen(-1292657885), null);
                            }

                            updateBatch.AddValue(StringResolver.sen(-1292025973), DataHelper.ToDecimal(line[StringResolver.sen(-1292025973)]));

                            updateBatch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), serialNo, string.Empty);

                            updateBatch.EndStatement();

                            // Stock is adjusted only when quantity, sub-code or price changed; a
                            // change of code alone adjusts nothing. Example: quantity 5 to 5 with
                            // price 10 to 12 still adjusts.
                            if (oldQty != newQty || oldSubCode != newSubCode || oldPrice != newPrice)
                            {
                                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
                                {
                                    // AdjustStock takes the old line in branchCode and the new
                                    // line in the current category with its quantity negated, so a
                                    // category move and a quantity change are handled in one call.
                                    PricingCalculator.AdjustStock(oldCode, branchCode, oldSubCode, oldQty, oldPrice, categoryCombo.Text, newSubCode, decimal.MinusOne * newQty, newPrice, lineAppCode, true, ref updateBatch);

                                    if (lineChannel.Equals(StringResolver.sen(-1292826732)))
                                    {
                                        PricingCalculator.PostCostLayer(DataHelper.ToText(line[StringResolver.sen(-1292813052)]), documentNo, postDate, companyCode2, lineAppCode, categoryCombo.EditValue.ToString(), DataHelper.ToText(line[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]), DataHelper.ToText(line[StringResolver.sen(-1292763996)]), newPrice, ref updateBatch);
                                    }
                                }
                                else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Detailed)
                                {
                                    // Detailed costing adjusts the average cost using the stored
                                    // sequence value together with both the old and the new
                                    // quantity and sub-code.
                                    var oldSerNo = DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292338307)]);
                                    PricingCalculator.AdjustAverageCost(serialNo, documentNo, newCode, lineAppCode, branchCode, oldQty, oldSubCode, oldSerNo, categoryCombo.EditValue.ToString(), newQty, newSubCode, ref updateBatch);
                                }

                                needsSave = true;
                            }

                            // hasModified is set for every row in this branch, even when no stock
                            // changed.
                            hasModified = true;
                        }
                        else if (DataHelper.ToText(line[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
                        {
                            var addedCode = DataHelper.ToText(line[StringResolver.sen(-1292764032)]);
                            var addedSubCode = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                            var addedQty = DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                            var addedAppCode = DataHelper.ToText(line[StringResolver.sen(-1292819850)]);
                            var addedChannel = DataHelper.ToText(line[StringResolver.sen(-1292658103)]);

                            // New rows get the number prefix, as in the add path; rows already
                            // stored keep their serial.
                            var addedSerial = documentNo + DataHelper.ToText(line[StringResolver.sen(-1292813052)]);

                            var addedPrice = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);

                            updateBatch.Begin(BatchWriter.BatchOperation.Insert, primaryCode);
                            updateBatch.AddValue(StringResolver.sen(-1292813052), addedSerial);
                            updateBatch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(line[StringResolver.sen(-1292803230)]));
                            updateBatch.AddValue(StringResolver.sen(-1292813033), documentNo);
                            updateBatch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(line[StringResolver.sen(-1292764032)]));
                            updateBatch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]));
                            updateBatch.AddValue(StringResolver.sen(-1292202819), DataHelper.ToDecimal(line[StringResolver.sen(-1292202819)]));
                            updateBatch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(line[StringResolver.sen(-1292763996)]));
                            updateBatch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]));
                            updateBatch.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(line[StringResolver.sen(-1292874886)]));
                            updateBatch.AddValue(StringResolver.sen(-1292875628), DataHelper.ToDecimal(line[StringResolver.sen(-1292875628)]));
                            updateBatch.AddValue(StringResolver.sen(-1292875691), DataHelper.ToDecimal(line[StringResolver.sen(-1292875691)]));
                            updateBatch.AddValue(StringResolver.sen(-1292875758), DataHelper.ToDecimal(line[StringResolver.sen(-1292875758)]));
                            updateBatch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(line[StringResolver.sen(-1292790349)]));
                            updateBatch.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(line[StringResolver.sen(-1292875567)]));
                            updateBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                            updateBatch.AddValue(StringResolver.sen(-1292202913), DataHelper.ToText(line[StringResolver.sen(-1292202913)]));
                            updateBatch.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(line[StringResolver.sen(-1292219442)]));
                            updateBatch.AddValue(StringResolver.sen(-1292658063), DataHelper.ToText(line[StringResolver.sen(-1292658063)]));
                            updateBatch.AddValue(StringResolver.sen(-1292022872), DataHelper.ToText(line[StringResolver.sen(-1292022872)]));
                            updateBatch.AddValue(StringResolver.sen(-1292022856), DataHelper.ToDecimal(line[StringResolver.sen(-1292022856)]));
                            updateBatch.AddValue(StringResolver.sen(-1292022968), DataHelper.ToText(line[StringResolver.sen(-1292022968)]));
                            updateBatch.AddValue(StringResolver.sen(-1292742063), DataHelper.ToBool(line[StringResolver.sen(-1292742063)]));
                            updateBatch.AddValue(StringResolver.sen(-1292022952), DataHelper.ToText(line[StringResolver.sen(-1292022952)]));
                            updateBatch.AddValue(StringResolver.sen(-1292534219), addedPrice);
                            updateBatch.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(line[StringResolver.sen(-1292744732)]));
                            updateBatch.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(line[StringResolver.sen(-1292660283)]));

                            if (!string.IsNullOrEmpty(DataHelper.ToText(line[StringResolver.sen(-1292745024)])))
                            {
                                updateBatch.AddValue(StringResolver.sen(-1292657885), DataHelper.ToText(line[StringResolver.sen(-1292745024)]));
                            }
                            else
                            {
                                updateBatch.AddValue(StringResolver.sen(-1292657885), null);
                            }

                            updateBatch.AddValue(StringResolver.sen(-1292025973), DataHelper.ToDecimal(line[StringResolver.sen(-1292025973)]));

                            updateBatch.EndStatement();

                            // Same stock rule as the add path: Standard posts the negated quantity
                            // and a cost layer for the matching channel class, and Detailed posts
                            // an average cost.
                            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
                            {
                                PricingCalculator.PostStock(addedCode, categoryCombo.Text, addedSubCode, decimal.MinusOne * addedQty, addedPrice, addedAppCode, true, ref updateBatch);

                                if (addedChannel.Equals(StringResolver.sen(-1292826732)))
                                {
                                    PricingCalculator.PostCostLayer(addedSerial, documentNo, postDate, companyCode2, addedAppCode, categoryCombo.EditValue.ToString(), DataHelper.ToText(line[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]), DataHelper.ToText(line[StringResolver.sen(-1292763996)]), addedPrice, ref updateBatch);
                                }
                            }
                            else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Detailed)
                            {
                                PricingCalculator.PostAverageCost(addedSerial, documentNo, categoryCombo.Text, addedAppCode, addedCode, addedQty, addedSubCode, ref updateBatch);
                            }

                            needsSave = true;
                        }
                        else if (DataHelper.ToText(line[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292127580)))
                        {
                            // This branch writes no statement for the row itself. For the matching
                            // channel class it posts a cost layer with the row's own serial and
                            // values.
                            needsSave = true;
                            var deletedCode = DataHelper.ToText(line[StringResolver.sen(-1292764032)]);
                            var deletedSubCode = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                            var deletedQty = DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                            var deletedAppCode = DataHelper.ToText(line[StringResolver.sen(-1292819850)]);
                            var deletedChannel = DataHelper.ToText(line[StringResolver.sen(-1292658103)]);

                            var deletedSerial = DataHelper.ToText(line[StringResolver.sen(-1292813052)]);

                            var deletedPrice = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);

                            if (deletedChannel.Equals(StringResolver.sen(-1292826732)))
                            {
                                PricingCalculator.PostCostLayer(deletedSerial, documentNo, postDate, companyCode2, deletedAppCode, categoryCombo.EditValue.ToString(), deletedCode, deletedQty, deletedSubCode, deletedPrice, ref updateBatch);
                            }
                        }
                        else
                        {
                            // Unchanged rows rewrite only their document number (which follows a
                            // renumbered header) and line number by serial. The stored row is
                            // looked up so that old values can drive a category move.
                            var prevRow = DataHelper.FindRow(existingLines, StringResolver.sen(-1292813052), serialNo);

                            var prevCode = DataHelper.ToText(prevRow[StringResolver.sen(-1292764032)]);
                            DataHelper.ToText(line[StringResolver.sen(-1292764032)]);
                            var prevSubCode = DataHelper.ToText(prevRow[StringResolver.sen(-1292763996)]);
                            var curSubCode = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                            var prevQty = DataHelper.ToDecimal(prevRow[StringResolver.sen(-1292803198)]);
                            var curQty = DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
                            var curAppCode = DataHelper.ToText(line[StringResolver.sen(-1292819850)]);
                            var curChannel = DataHelper.ToText(line[StringResolver.sen(-1292658103)]);
                            var prevPrice = DataHelper.ToDecimal(prevRow[StringResolver.sen(-1292534219)]);
                            var curPrice = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);

                            updateBatch.Begin(BatchWriter.BatchOperation.Update, primaryCode);
                            updateBatch.AddValue(StringResolver.sen(-1292813052), serialNo);
                            updateBatch.AddValue(StringResolver.sen(-1292813033), documentNo);
                            updateBatch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(line[StringResolver.sen(-1292803230)]));
                            updateBatch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), serialNo, string.Empty);
                            updateBatch.EndStatement();

                            // needsSave is cleared when no stored line was deleted, no row has
                            // reached the full-update branch yet and hasChanges is false. A later
                            // added or third-branch row sets it again, and so does a date or
                            // number change just below.
                            if (hasDeleted == false && hasModified == false && hasChanges == false)
                            {
                                needsSave = false;
                            }

                            // When the category differs from the loaded one under Standard
                            // costing, each unchanged line is moved: AdjustStock takes it out of
                            // branchCode and posts it, negated, to the new category.
                            if (!branchCode.Equals(categoryCombo.Text))
                            {
                                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
                                {
                                    PricingCalculator.AdjustStock(prevCode, branchCode, prevSubCode, prevQty, prevPrice, categoryCombo.Text, curSubCode, decimal.MinusOne * curQty, curPrice, curAppCode, true, ref updateBatch);
                                }
                            }

                            // A changed order date or number re-posts the cost layer of matching
                            // lines under Standard costing and forces needsSave. The number test
                            // reads the raw box text, not the trimmed documentNo.
                            if (!modifiedDate.Equals(orderDate.DateTime) || !documentNumber.Equals(codeEdit.Text))
                            {
                                if (curChannel.Equals(StringResolver.sen(-1292826732)) && AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
                                {
                                    PricingCalculator.PostCostLayer(DataHelper.ToText(line[StringResolver.sen(-1292813052)]), documentNo, postDate, companyCode2, curAppCode, categoryCombo.EditValue.ToString(), DataHelper.ToText(line[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]), DataHelper.ToText(line[StringResolver.sen(-1292763996)]), curPrice, ref updateBatch);
                                }

                                needsSave = true;
                            }
                        }

                        rowCount++;

                        if (!isImport)
                        {
                            DataHelper.UpdateProgress(lines.Rows.Count, rowCount, 20, 80);
                        }
                    }
                }

                // Released once both passes are done.
                existingLines = null;

                // The renumber is reported in this batch, as in the add path.
                if (!documentNumber.Equals(documentNo))
                {
                    StatusReporter.BuildDeleteQuery(documentNumber, documentNo, ref updateBatch);
                }

                // WriteReleaseOrder is added only while needsSave is true, and a -1 from it stops
                // the save before Commit.
                if (needsSave.Equals(true))
                {
                    if (WriteReleaseOrder(ref updateBatch) == -1)
                    {
                        return result;
                    }
                }

                // Only when isSaved is set, the previous payment is deleted under the loaded
                // number and posted again under the current one. A zero subtotalB leaves it
                // deleted.
                if (isSaved.Equals(true))
                {
                    PricingCalculator.DeletePayment(documentNumber, companyCode2, StringResolver.sen(-1292023726), ref updateBatch);

                    if (subtotalB != 0)
                    {
                        PricingCalculator.PostPayment(documentNo, shipMethod, postDate, companyCode2, subtotalB, itemLookup.EditValue.ToString(), descriptionEdit.EditValue.ToString(), StringResolver.sen(-1292023726), ref updateBatch);
                    }
                }

                // The commission payment under the old number plus suffix is deleted on every edit
                // save, so turning the commission off removes it. It is posted again under the new
                // number only for a positive rate with the matching reference.
                oldReturnNo = documentNumber + StringResolver.sen(-1292027364);
                PricingCalculator.DeletePayment(oldReturnNo, companyCode2, StringResolver.sen(-1292021688), ref updateBatch);

                if (commissionRate > 0)
                {
                    if (referenceNumber.Equals(StringResolver.sen(-1292812448)))
                    {
                        newReturnNo = documentNo + StringResolver.sen(-1292027364);

                        PricingCalculator.PostPayment(newReturnNo, shipMethod, postDate, companyCode2, commissionRate, itemLookup.EditValue.ToString(), descriptionEdit.EditValue.ToString(), StringResolver.sen(-1292021688), ref updateBatch);
                    }
                }

                // puo and pup receive the loaded number and add their work to this batch.
                InputValidator.puo(documentNumber, ref updateBatch);
                InputValidator.pup(documentNumber, ref updateBatch);

                if (!isImport)
                {
                    DataHelper.SetProgress(100);
                }

                // The stored journal of the loaded number is deleted and rebuilt below under
                // documentNo, so journal lines are replaced as a whole rather than patched.
                JournalService.DeleteJournal(documentNumber, ref updateBatch);

                // Same balance and openAmount rules as the add path, worked out from the totals
                // read before the switch.
                if (actionCombo.Text.Equals(StringResolver.sen(-1292612818)))
                {
                    balanceTotal = 0;
                }

                openAmount = 0;

                if (subtotalA > 0)
                {
                    if (totalCost - subtotalB >= subtotalA)
                    {
                        openAmount = subtotalA;
                    }

                    if (totalCost - subtotalB < subtotalA)
                    {
                        openAmount = totalCost - subtotalB;
                    }
                }

                currencyText = string.Empty;
                currencyText = focusEdit.Text;

                // The rebuilt journal mirrors the add path entry for entry and in the same order,
                // so both paths need matching changes.
                PostAdjustmentEntries(ref updateBatch, currencyText, StringResolver.sen(-1292813270), StringResolver.sen(-1292826844), postDate);
                PostAdjustmentEntries(ref updateBatch, currencyText, StringResolver.sen(-1292804116), StringResolver.sen(-1292826764), postDate);
                PostAdjustmentEntries(ref updateBatch, currencyText, StringResolver.sen(-1292507960), StringResolver.sen(-1292826844), postDate);
                PostAdjustmentEntries(ref updateBatch, currencyText, StringResolver.sen(-1292507371), StringResolver.sen(-1292826844), postDate);

                if (!isImport)
                {
                    UpdateDiscounts(ref updateBatch);
                }

                JournalService.AddEntry(string.Empty, 0, string.Empty, ref lineCounter, categoryFilter, saleTotal, StringResolver.sen(-1292826844), 0, brandFilter, markupTotal, StringResolver.sen(-1292826764), 0, tagSelection, tagFilter, StringResolver.sen(-1292826844), 0, regionFilter, balanceTotal, StringResolver.sen(-1292826764), 0, channelFilter, openAmount, StringResolver.sen(-1292826764), 0, termsCode, subtotalC, StringResolver.sen(-1292826764), 0, taxCode, subtotalD, StringResolver.sen(-1292826764), 0, priceList, subtotalE, StringResolver.sen(-1292826764), 0, shipMethod, subtotalB, StringResolver.sen(-1292826764), 0, cdm, markupTotal, StringResolver.sen(-1292826844), 0, chu, markupTotal, string.Empty, 0, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, Convert.ToString(descriptionEdit.EditValue), Convert.ToString(typeCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyf, companyCode2, ref updateBatch);
                chargeRef = string.Empty;

                lineCounter++;
                JournalService.AddJournalLine(currencyCode, subtotalF, StringResolver.sen(-1292826764), lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, Convert.ToString(descriptionEdit.EditValue), Convert.ToString(typeCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyf, string.Empty, ref updateBatch);

                lineCounter++;
                JournalService.AddJournalLine(lastFolder, sourceTotal, StringResolver.sen(-1292826844), lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, Convert.ToString(descriptionEdit.EditValue), Convert.ToString(typeCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyf, string.Empty, ref updateBatch);

                lineCounter++;
                JournalService.AddJournalLine(layoutName, amountOne + amountTwo + amountThree + amountFour, StringResolver.sen(-1292826764), lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, Convert.ToString(descriptionEdit.EditValue), Convert.ToString(typeCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyf, string.Empty, ref updateBatch);
                lineCounter++;
                JournalService.AddJournalLine(cdf, amountOne + amountTwo + amountThree + amountFour, StringResolver.sen(-1292826844), lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, Convert.ToString(descriptionEdit.EditValue), Convert.ToString(typeCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyf, string.Empty, ref updateBatch);

                if (commissionRate > 0)
                {
                    if (referenceNumber.Equals(StringResolver.sen(-1292812448)))
                    {
                        debitAmount = 0;
                        creditAmount = 0;

                        debitAmount = commissionRate;
                        creditAmount = 0;

                        chargeRef = string.Empty;
                        if (JournalService.aqeh(channelFilter))
                        {
                            chargeRef = cdq;
                        }

                        lineCounter++;

                        JournalService.aeyl(lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, channelFilter, StringResolver.sen(-1292826764), debitAmount, creditAmount, Convert.ToString(descriptionEdit.EditValue), StringResolver.sen(-1292814154), 1, DefaultOptions.aeyf, chargeRef, ref updateBatch);

                        debitAmount = 0;
                        creditAmount = commissionRate;

                        chargeRef = string.Empty;
                        if (JournalService.aqeh(shipMethod))
                        {
                            chargeRef = cdq;
                        }

                        lineCounter++;

                        JournalService.aeyl(lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, shipMethod, StringResolver.sen(-1292826844), debitAmount, creditAmount, Convert.ToString(descriptionEdit.EditValue), StringResolver.sen(-1292814154), 1, DefaultOptions.aeyf, chargeRef, ref updateBatch);
                    }
                    else if (referenceNumber.Equals(StringResolver.sen(-1292827428)))
                    {
                        debitAmount = 0;
                        creditAmount = 0;

                        debitAmount = commissionRate;
                        creditAmount = 0;

                        chargeRef = string.Empty;

                        if (JournalService.aqeh(channelFilter))
                        {
                            chargeRef = cdp;
                        }

                        lineCounter++;

                        JournalService.aeyl(lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, channelFilter, StringResolver.sen(-1292826764), debitAmount, creditAmount, Convert.ToString(descriptionEdit.EditValue), StringResolver.sen(-1292814154), 1, DefaultOptions.aeyf, chargeRef, ref updateBatch);

                        debitAmount = 0;
                        creditAmount = commissionRate;

                        lineCounter++;

                        JournalService.aeyl(lineCounter, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), currencyText, remark, StringResolver.sen(-1292826844), debitAmount, creditAmount, Convert.ToString(descriptionEdit.EditValue), StringResolver.sen(-1292814154), 1, DefaultOptions.aeyf, string.Empty, ref updateBatch);
                    }
                }

                // Same reset as the add path, so the next save numbers its journal from zero.
                lineCounter = 0;

                // One Commit submits the header update, the line changes, the reversals, the
                // payments and the rebuilt journal.
                status = updateBatch.Commit(out errorText);

                updateBatch = null;

                if (status == 0)
                {
                    // Pending header changes and the payment count as saved only from here on.
                    hasChanges = false;
                    isSaved = false;

                    if (!isImport)
                    {
                        AuditLog.Write(AuditLog.AuditAction.Save, companyCode2, StringResolver.sen(-1292023428), string.Empty, documentNo, AuditLog.AuditSource.Edit, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, authorizationReference);
                    }

                    if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Approval)
                    {
                        // RecordApproval gets the new number and the loaded number, so it has to
                        // run before documentNumber is overwritten just below.
                        confirmDialog.RecordApproval(companyCode2, editMode, documentNo, documentNumber);
                    }

                    // The new baseline for the next edit, as in the add path.
                    documentNumber = documentNo;
                    branchCode = categoryCombo.Text;
                    modifiedDate = orderDate.DateTime;

                    if (showErrors && !isImport)
                    {
                        var noticeText = comboFiller.GetPeriodNotice(postDate);

                        if (noticeText != string.Empty)
                        {
                            message += noticeText;
                            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                    message = string.Format(StringResolver.sen(-1292803327), documentNo);

                    resultMessage = message;

                    if (showSuccess)
                    {
                        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // The edit path switches to View without reloading the record, and runs cnt
                    // only for interactive saves.
                    editMode = DataHelper.EditMode.View;
                    ApplyEditMode();

                    if (!isImport)
                    {
                        cnt();
                    }

                    if (!isImport)
                    {
                        DataHelper.SetStatus(Messages.uzk);
                    }

                    if (!isImport)
                    {
                        // The bar is set to 100 again after success.
                        DataHelper.SetProgress(100);
                    }

                    result = 0;
                }
                else
                {
                    // No status value changes the mode on failure here, unlike the -2 case in the
                    // add path, so the form stays in Edit mode.
                    resultMessage = errorText;

                    message = string.Format(StringResolver.sen(-1292203743), documentNo);

                    if (showErrors)
                    {
                        DialogLauncher.ShowMessageDialog(message, errorText);
                    }

                    result = 1;
                }

                break;
        }

        // Reached after either case, or directly for any other mode, carrying -1, 0 or 1.
        return result;
    }
}
