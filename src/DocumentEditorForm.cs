/*
 * Validates and saves a sales or return document from the editor form, writing its header, detail
 * lines, stock and cost postings, advance, extension and ledger entries through one BatchWriter
 * per save. SaveEntry runs permission gates, then field and amount checks, then branches on
 * editMode. Add inserts everything from the grid. Edit updates the header, selects the stored
 * lines by currentCode and reconciles them against the grid in two passes. The fields currentCode,
 * categoryCode and documentDate hold the last successfully saved state that an Edit save compares
 * against and reverses. initialAmount holds the advance to reverse. auditSuppressed skips several
 * checks, progress, audit logging and reloads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class DocumentEditorForm : XtraForm
{
    /// <summary>
    /// Returns -1 when a permission, validation or lock check stops the save, or when Edit mode
    /// cannot select the stored lines. Returns 0 when the final batch execution reports status 0,
    /// and 1 when it reports any other status. errorMessage starts empty and may end up holding a
    /// validation text, the success message or the batch error text. Callers must therefore read
    /// the return value, not errorMessage, to tell success from failure. When editMode is neither
    /// Add nor Edit, every check still runs, nothing is written and -1 is returned.
    /// </summary>
    int SaveEntry(bool showMessage, out String errorMessage)
    {
        errorMessage = string.Empty;
        // updateBatch is used only by the Edit branch and insertBatch only by the Add branch. Each
        // is set to null right after its final grpExec, so neither survives past one save.
        BatchWriter updateBatch, insertBatch;
        string message, documentCode;
        // result stays -1 through every early return. Only the two batch outcomes in each branch
        // assign 0 or 1.
        int result = -1;
        // Only an Edit of an existing document is permission-checked here, with a different
        // resolved permission key for sales and for returns. For sales the check is skipped when
        // auditSuppressed or skipAccessCheck is set. For returns neither flag skips it. The out
        // value lands in the permissionReason field, which is later written to the header and the
        // audit entry.
        if (accountType.Equals(AccountTypes.CashSale) || accountType.Equals(AccountTypes.CreditSale))
        {
            if (editMode == DataHelper.EditMode.Edit)
            {
                if (!auditSuppressed && !skipAccessCheck && !accessControl.HasPermission(StringResolver.Get(-1292202544), AccessChecker.AccessLevel.Edit, true, out permissionReason))
                {
                    return result;
                }
            }
        }
        else if (accountType.Equals(AccountTypes.CashReturn) || accountType.Equals(AccountTypes.CreditReturn))
        {
            if (editMode == DataHelper.EditMode.Edit && !accessControl.HasPermission(StringResolver.Get(-1292202524), AccessChecker.AccessLevel.Edit, true, out permissionReason))
            {
                return result;
            }
        }

        // This per-user, per-form gate runs in every mode, before any editor value is read. It
        // receives headerTable, two resolved keys and accountType, and a false result aborts with
        // -1.
        AccessChecker2 accessChecker = new AccessChecker2(AppContext.CurrentUser, formCode);
        if (!accessChecker.CanSave(headerTable, StringResolver.Get(-1292817311), StringResolver.Get(-1292806155), accountType))
        {
            return result;
        }
        // PostEditorValues runs after both access gates and before the first read of codeEdit. All
        // later checks and writes therefore see the editor values as they stand after this call.
        PostEditorValues();

        int status, rowIndex;
        decimal cashAmount, baseAmount, currencyAmount, netAmount, totalAmount;
        decimal balanceAmount, depositAmount, feeAmount;
        DateTime documentTime;
        DataTable lines;
        string batchError = string.Empty;
        message = string.Empty;

        status = -1;
        // documentCode is the trimmed code text. In Add mode it is replaced if a generated code is
        // assigned. In Edit mode it is compared with currentCode to detect a rename.
        documentCode = codeEdit.Text.Trim();

        // The period check comes first and passes showMessage and errorMessage straight through,
        // so a rejected date returns -1 with whatever text ValidatePeriod wrote.
        if (!Messages.ValidatePeriod(documentDateEdit.DateTime, showMessage, out errorMessage))
        {
            return result;
        }

        // Each required-field check below shows a warning, focuses the offending control and
        // returns -1. They run in a fixed order, so only the first missing field is reported. The
        // account check is skipped under auditSuppressed; the code, date, party and line checks
        // are not.
        if (codeEdit.Text.Trim().Equals(string.Empty))
        {
            message = StringResolver.Get(-1292802673);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            codeEdit.Focus();
            // documentCode already holds the trimmed text, so this writes the trimmed value back
            // into the code editor before returning.
            codeEdit.EditValue = documentCode;
            return result;
        }
        if (documentDateEdit.EditValue == null)
        {
            message = StringResolver.Get(-1292802648);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            documentDateEdit.Focus();
            return result;
        }

        if (!auditSuppressed && accountLookUp.Text.Trim().Equals(string.Empty))
        {
            message = StringResolver.Get(-1292202667);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            accountLookUp.Focus();
            return result;
        }
        if (partyEdit.EditValue == null)
        {
            message = StringResolver.Get(-1292803440);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            partyEdit.Focus();
            return result;
        }

        // The grid's DataSource is cast straight to DataTable. A null source and a table with zero
        // rows raise the same message, so a document needs at least one line to be saved.
        lines = ((DataTable)dataGrid.DataSource);
        if (lines == null)
        {
            message = StringResolver.Get(-1292782358);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            dataGrid.Focus();
            return result;
        }
        if (lines.Rows.Count == 0)
        {
            message = StringResolver.Get(-1292782358);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            dataGrid.Focus();
            return result;
        }

        // The currency in currencyComboEdit must exist according to BalanceService. In Add mode it
        // is checked every time. In Edit mode it is checked only when categoryCode, the currency
        // text stored by the last successful save, is non-empty and differs from the current
        // value, so an unchanged currency is not rechecked. auditSuppressed skips both cases.
        if (!auditSuppressed)
        {
            if (editMode == DataHelper.EditMode.Edit)
            {
                if (categoryCode != string.Empty && currencyComboEdit.EditValue.ToString() != categoryCode)
                {
                    // The failure message wraps the currency value between two resolved texts. The
                    // method returns before any amount is read.
                    bool currencyExists = BalanceService.Exists(currencyComboEdit.EditValue.ToString());
                    message = string.Empty;
                    if (!currencyExists)
                    {
                        message = StringResolver.Get(-1292202740) + currencyComboEdit.EditValue.ToString() + StringResolver.Get(-1292203314);
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return result;
                    }
                }
            }
            else
            {
                bool currencyExists = BalanceService.Exists(currencyComboEdit.EditValue.ToString());
                message = string.Empty;
                if (!currencyExists)
                {
                    message = StringResolver.Get(-1292202740) + currencyComboEdit.EditValue.ToString() + StringResolver.Get(-1292203314);
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return result;
                }
            }
        }

        // The amount editors are read once here, and Convert.ToDecimal turns a null EditValue into
        // 0. netAmount is read from discountEdit and is the figure the other amounts are measured
        // against below.
        cashAmount = Convert.ToDecimal(cashEdit.EditValue);
        baseAmount = Convert.ToDecimal(baseAmountEdit.EditValue);
        currencyAmount = Convert.ToDecimal(currencyEdit.EditValue);
        netAmount = Convert.ToDecimal(discountEdit.EditValue);
        depositAmount = Convert.ToDecimal(depositEdit.EditValue);
        balanceAmount = Convert.ToDecimal(balanceEdit.EditValue);
        totalAmount = Convert.ToDecimal(totalEdit.EditValue);
        feeAmount = Convert.ToDecimal(feeEdit.EditValue);
        // Only netAmount and, further down, totalAmount are rounded to AppSettings.AmountDecimals.
        // The cash, base and currency amounts keep their entered precision until the coverage sum
        // is rounded.
        netAmount = Math.Round(netAmount, AppSettings.AmountDecimals);

        // A negative netAmount after rounding is rejected outright, with no confirmation.
        if (netAmount < 0)
        {
            message = StringResolver.Get(-1292203289);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return result;
        }

        totalAmount = Math.Round(totalAmount, AppSettings.AmountDecimals);
        // Coverage check: the rounded sum of cash, base, total and currency must reach netAmount.
        // Example with AmountDecimals 2: cash 10, base 0, total 5.004 (rounded to 5.00) and
        // currency 4.99 sum to 19.99. That is below a netAmount of 20.00, so the save stops.
        if (Math.Round(cashAmount + baseAmount + totalAmount + currencyAmount, AppSettings.AmountDecimals) < netAmount)
        {
            message = StringResolver.Get(-1292203356);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return result;
        }
        // A totalAmount above netAmount is allowed but needs confirmation. The dialog's default
        // button is No, so accepting the default cancels the save with -1.
        if (totalAmount > netAmount)
        {
            message = StringResolver.Get(-1292203440);
            if (MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return result;
            }
        }

        // The amount the validator reports as already paid under documentCode may not exceed
        // currencyAmount. auditSuppressed skips this check.
        if (!auditSuppressed && validator.GetPaidAmount(documentCode) > currencyAmount)
        {
            message = StringResolver.Get(-1292203063);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return result;
        }

        // These checks run only when totalEdit is non-zero and auditSuppressed is off. Both are
        // keyed by employeeEdit.Text. The available-credit check uses the unrounded total and runs
        // on Add only.
        if (!auditSuppressed && Convert.ToDecimal(totalEdit.EditValue) != 0)
        {
            if (editMode == DataHelper.EditMode.Add && CostCalculator.GetAvailableCredit(employeeEdit.Text, Convert.ToDecimal(totalEdit.EditValue)) < 0)
            {
                message = StringResolver.Get(-1292203180) + employeeEdit.Text + StringResolver.Get(-1292203223);
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return result;
            }
            // The limit check runs in both modes and compares the paid sum with the rounded
            // totalAmount. For example, cash 10, base 5 and currency 0 give 15.
            decimal paidAmount = cashAmount + baseAmount + currencyAmount;
            if (CostCalculator.ExceedsLimit(employeeEdit.Text, paidAmount, totalAmount))
            {
                message = StringResolver.Get(-1292203180) + employeeEdit.Text + StringResolver.Get(-1292203799);
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return result;
            }
        }

        // CheckAmountMismatch(false) is the last gate before anything is written. A result of 1
        // returns -1, and errorMessage gets a message only under auditSuppressed; any other result
        // lets the save continue.
        status = CheckAmountMismatch(false);
        if (status == 1)
        {
            if (auditSuppressed)
            {
                message = StringResolver.Get(-1292203864);
                errorMessage = message;
            }
            return result;
        }

        // documentTime starts as the local time, but both branches replace it: Add uses the date
        // editor or the server, Edit uses the date editor alone. rowIndex counts the grid rows
        // handled, for the progress display.
        documentTime = DateTime.Now;
        rowIndex = 0;
        if (editMode == DataHelper.EditMode.Add)
        {
            // When the upper-cased code text equals the resolved value, GenerateDocumentCode fills
            // codeEdit. documentCode is then re-read from the editor, so the duplicate checks
            // below test the generated code.
            if (codeEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582))
            {
                GenerateDocumentCode();
                documentCode = codeEdit.Text.Trim();
            }

            // The code must be absent from both headerTable and archiveTable. A DuplicateChecker
            // result of 1 in either table rejects the save with the same formatted message and
            // focuses the code editor.
            status = DuplicateChecker.Count(headerTable, StringResolver.Get(-1292813033), documentCode);
            if (status == 1)
            {
                message = string.Format(StringResolver.Get(-1292803575), documentCode);
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                codeEdit.Focus();
                return result;
            }
            status = DuplicateChecker.Count(archiveTable, StringResolver.Get(-1292813033), documentCode);
            if (status == 1)
            {
                message = string.Format(StringResolver.Get(-1292803575), documentCode);
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                codeEdit.Focus();
                return result;
            }

            // With an editable date, documentTime is the editor's calendar day combined with the
            // local clock's hour, minute and second; any time the editor held is dropped. For
            // example, a picked day with the clock at 14:05:09 becomes that day at 14:05:09. With
            // a read-only date, CostCalculator.GetServerTime supplies the whole value.
            if (!documentDateEdit.Properties.ReadOnly)
            {
                documentTime = new DateTime(documentDateEdit.DateTime.Year, documentDateEdit.DateTime.Month, documentDateEdit.DateTime.Day,
                        DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            }
            else
            {
                documentTime = CostCalculator.GetServerTime();
            }

            // insertBatch is the single writer for the whole Add save. Each statement is built as
            // grpCreate(operation, table), then a run of grpAdd column/value pairs, then
            // grpExec(). The CostCalculator, LinkUpdater and entry helpers below receive the same
            // writer by ref and append to it. Only the final grpExec(out batchError) returns the
            // status the method acts on.
            insertBatch = new BatchWriter();
            insertBatch.grpCreate();
            insertBatch.grpCreate(BatchWriter.BatchOperation.Insert, headerTable);
            insertBatch.grpAdd(StringResolver.Get(-1292813033), documentCode);
            insertBatch.grpAdd(StringResolver.Get(-1292803106), referenceEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292199449), currencyComboEdit.EditValue);
            // documentTime, not the raw editor value, is stored in this column. A separate column
            // further down receives DateTime.Now at the moment the statement is built.
            insertBatch.grpAdd(StringResolver.Get(-1292807496), documentTime);
            insertBatch.grpAdd(StringResolver.Get(-1292819850), accountType);
            insertBatch.grpAdd(StringResolver.Get(-1292803160), accountLookUp.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292203923), employeeEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292795280), partyEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292803073), amountEdit2.EditValue);
            // Precondition: noteEdit.EditValue must be non-null here, since ToString is called on
            // it. The other editors pass their EditValue objects unchanged.
            insertBatch.grpAdd(StringResolver.Get(-1292807592), noteEdit.EditValue.ToString());
            insertBatch.grpAdd(StringResolver.Get(-1292203910), userCode);
            insertBatch.grpAdd(StringResolver.Get(-1292204022), terminalCode);
            insertBatch.grpAdd(StringResolver.Get(-1292782082), priceEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292209551), costEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292203993), taxAmountEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292426856), depositEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292875567), balanceEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292203979), feeEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292203579), discountEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292803177), statusEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292820357), DateTime.Now);
            insertBatch.grpAdd(StringResolver.Get(-1292203566), costCenter);
            insertBatch.grpAdd(StringResolver.Get(-1292203551), cashAccount);
            insertBatch.grpAdd(StringResolver.Get(-1292203535), departmentCode);
            insertBatch.grpAdd(StringResolver.Get(-1292203635), regionCode);
            insertBatch.grpAdd(StringResolver.Get(-1292203619), branchCode);
            insertBatch.grpAdd(StringResolver.Get(-1292512559), sectionCode);
            insertBatch.grpAdd(StringResolver.Get(-1292203605), alternateCode);
            insertBatch.grpAdd(StringResolver.Get(-1292209373), cashEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292203705), baseAmountEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292511963), currencyEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292203692), extraEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292209663), remarkText);
            insertBatch.grpAdd(StringResolver.Get(-1292153344), totalEdit.EditValue);
            // A missing due date is stored as the current day. Otherwise only the date part of the
            // editor value is kept.
            if (dueDateEdit.EditValue == null)
            {
                insertBatch.grpAdd(StringResolver.Get(-1292203675), DateTime.Today);
            }
            else
            {
                insertBatch.grpAdd(StringResolver.Get(-1292203675), dueDateEdit.DateTime.Date);
            }
            insertBatch.grpAdd(StringResolver.Get(-1292209400), typeName);
            insertBatch.grpAdd(StringResolver.Get(-1292803173), AppSettings.UserCode);
            insertBatch.grpAdd(StringResolver.Get(-1292478179), amountEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292478186), generatedCodeEdit.EditValue);
            insertBatch.grpAdd(StringResolver.Get(-1292745119), methodComboEdit.EditValue);
            // An empty or null linkedCode is written as an explicit null rather than an empty
            // string. Each detail row fills the same column the same way from its own grid value.
            if (!string.IsNullOrEmpty(linkedCode))
            {
                insertBatch.grpAdd(StringResolver.Get(-1292657885), linkedCode);
            }
            else
            {
                insertBatch.grpAdd(StringResolver.Get(-1292657885), null);
            }
            // The permission reason column is added only when the earlier HasPermission call left
            // text in permissionReason. Otherwise the column is not part of the insert.
            if (!string.IsNullOrEmpty(permissionReason))
            {
                insertBatch.grpAdd(StringResolver.Get(-1292803254), permissionReason);
            }
            insertBatch.grpExec();

            // Progress starts at 20 once the header statement is built and is advanced per row
            // inside the loop. Every progress call in this method is skipped under
            // auditSuppressed.
            if (!auditSuppressed)
            {
                DataHelper.ShowProgress(20);
            }

            // Each grid row produces one detail insert followed by its cost, stock, issue or
            // return, and price postings, all on insertBatch. The stored line code is documentCode
            // followed by the row's own code. For example, a document coded D7 with a row code 3
            // stores D73, and the same composed code goes to the line-cost posting.
            foreach (DataRow line in lines.Rows)
            {
                string itemCode = DataHelper.ToText(line[StringResolver.Get(-1292764032)]);
                string branch = DataHelper.ToText(line[StringResolver.Get(-1292763996)]);
                decimal quantity = DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]);
                string lineType = DataHelper.ToText(line[StringResolver.Get(-1292819850)]);
                string itemKind = DataHelper.ToText(line[StringResolver.Get(-1292202911)]);
                string lineCode = documentCode + DataHelper.ToText(line[StringResolver.Get(-1292813052)]);
                decimal unitCost = DataHelper.ToDecimal(line[StringResolver.Get(-1292202894)]);

                insertBatch.grpCreate(BatchWriter.BatchOperation.Insert, detailTable);
                insertBatch.grpAdd(StringResolver.Get(-1292813052), lineCode);
                insertBatch.grpAdd(StringResolver.Get(-1292803230), DataHelper.ToInt(line[StringResolver.Get(-1292803230)]));
                insertBatch.grpAdd(StringResolver.Get(-1292813033), documentCode);
                insertBatch.grpAdd(StringResolver.Get(-1292764032), DataHelper.ToText(line[StringResolver.Get(-1292764032)]));
                insertBatch.grpAdd(StringResolver.Get(-1292803198), DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]));
                insertBatch.grpAdd(StringResolver.Get(-1292202819), DataHelper.ToDecimal(line[StringResolver.Get(-1292202819)]));
                insertBatch.grpAdd(StringResolver.Get(-1292763996), DataHelper.ToText(line[StringResolver.Get(-1292763996)]));
                insertBatch.grpAdd(StringResolver.Get(-1292764141), DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]));
                insertBatch.grpAdd(StringResolver.Get(-1292874886), DataHelper.ToDecimal(line[StringResolver.Get(-1292874886)]));
                insertBatch.grpAdd(StringResolver.Get(-1292875628), DataHelper.ToDecimal(line[StringResolver.Get(-1292875628)]));
                insertBatch.grpAdd(StringResolver.Get(-1292875691), DataHelper.ToDecimal(line[StringResolver.Get(-1292875691)]));
                insertBatch.grpAdd(StringResolver.Get(-1292875758), DataHelper.ToDecimal(line[StringResolver.Get(-1292875758)]));
                insertBatch.grpAdd(StringResolver.Get(-1292790349), DataHelper.ToDecimal(line[StringResolver.Get(-1292790349)]));
                insertBatch.grpAdd(StringResolver.Get(-1292875567), DataHelper.ToDecimal(line[StringResolver.Get(-1292875567)]));
                insertBatch.grpAdd(StringResolver.Get(-1292820357), DateTime.Now);
                insertBatch.grpAdd(StringResolver.Get(-1292202913), DataHelper.ToText(line[StringResolver.Get(-1292202913)]));
                insertBatch.grpAdd(StringResolver.Get(-1292219442), DataHelper.ToText(line[StringResolver.Get(-1292219442)]));
                insertBatch.grpAdd(StringResolver.Get(-1292534219), unitCost);
                insertBatch.grpAdd(StringResolver.Get(-1292744732), DataHelper.ToDbValue(line[StringResolver.Get(-1292744732)]));
                insertBatch.grpAdd(StringResolver.Get(-1292660283), DataHelper.ToText(line[StringResolver.Get(-1292660283)]));

                // As with the header, an empty row value for this column is written as null. A
                // non-empty value is written as text.
                if (!string.IsNullOrEmpty(DataHelper.ToText(line[StringResolver.Get(-1292745024)])))
                {
                    insertBatch.grpAdd(StringResolver.Get(-1292657885), DataHelper.ToText(line[StringResolver.Get(-1292745024)]));
                }
                else
                {
                    insertBatch.grpAdd(StringResolver.Get(-1292657885), null);
                }

                insertBatch.grpExec();

                // netPrice is the row's price minus what CostCalculator.CalculateVat derives from
                // that price, a second row amount and the row's VAT text. For example, a price of
                // 118 with a computed VAT of 18 gives 100.
                decimal netPrice = DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]) - CostCalculator.CalculateVat(DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292875567)]), DataHelper.ToText(line[StringResolver.Get(-1292745024)]));
                decimal lineAmount = DataHelper.ToDecimal(line[StringResolver.Get(-1292745063)]);
                decimal lineDiscount = DataHelper.ToDecimal(line[StringResolver.Get(-1292427231)]);
                decimal lineTax = DataHelper.ToDecimal(line[StringResolver.Get(-1292427215)]);
                decimal lineCharge = DataHelper.ToDecimal(line[StringResolver.Get(-1292426815)]);
                // taxAmount is the document-level tax editor value. It is read again for each row
                // and passed unchanged to every line's cost posting.
                decimal taxAmount = Convert.ToDecimal(taxAmountEdit.EditValue);
                // In Perpetual mode each line gets a line-cost posting that includes unitCost,
                // plus a stock posting for its quantity under the current currency text. In
                // Periodic mode only the line-cost posting is made, without unit cost. Any other
                // CostMode posts no cost or stock for the line.
                if (AppSettings.CostMode == AppSettings.CalculationMode.Perpetual)
                {
                    CostCalculator.PostLineCost(lineCode, documentCode, documentTime, accountType, currencyComboEdit.Text, DataHelper.ToText(line[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]), DataHelper.ToText(line[StringResolver.Get(-1292763996)]), netPrice, lineAmount, lineDiscount, lineTax, lineCharge, taxAmount, unitCost, ref insertBatch);
                    CostCalculator.PostStock(itemCode, currencyComboEdit.Text, branch, quantity, unitCost, lineType, false, ref insertBatch);
                }
                else if (AppSettings.CostMode == AppSettings.CalculationMode.Periodic)
                {
                    CostCalculator.PostLineCost(lineCode, documentCode, documentTime, accountType, currencyComboEdit.Text, DataHelper.ToText(line[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]), DataHelper.ToText(line[StringResolver.Get(-1292763996)]), netPrice, lineAmount, lineDiscount, lineTax, lineCharge, taxAmount, ref insertBatch);
                }

                // Sales post an issue and returns post a return for the row's staff code and item,
                // with the ordered quantity, then 0 as the old quantity and the row quantity as
                // the new one. The Edit branch reuses these calls with the saved quantity and 0
                // for removed lines, and the old and new quantities for changed ones.
                if (accountType.Equals(AccountTypes.CashSale) || accountType.Equals(AccountTypes.CreditSale))
                {
                    CostCalculator.PostIssue(DataHelper.ToText(line[StringResolver.Get(-1292202913)]), employeeEdit.Text, DataHelper.ToText(line[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292202819)]), 0, DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]), ref insertBatch);
                }
                else if (accountType.Equals(AccountTypes.CashReturn) || accountType.Equals(AccountTypes.CreditReturn))
                {
                    CostCalculator.PostReturn(DataHelper.ToText(line[StringResolver.Get(-1292202913)]), employeeEdit.Text, DataHelper.ToText(line[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292202819)]), 0, DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]), ref insertBatch);
                }

                // Only rows whose item kind equals the resolved key update the item's stored
                // prices from the row's price columns. The flag passed along is true only when
                // AppSettings.PriceOption equals another resolved value. The party and amountEdit2
                // values accompany every such update.
                if (itemKind.Equals(StringResolver.Get(-1292826780)))
                {
                    bool usePriceOption = false;
                    if (AppSettings.PriceOption == StringResolver.Get(-1292613417))
                    {
                        usePriceOption = true;
                    }
                    CostCalculator.UpdateItemPrice(itemCode, branch, DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]),
                     DataHelper.ToDecimal(line[StringResolver.Get(-1292874886)]),
                     DataHelper.ToDecimal(line[StringResolver.Get(-1292875628)]),
                     DataHelper.ToDecimal(line[StringResolver.Get(-1292875691)]),
                     DataHelper.ToDecimal(line[StringResolver.Get(-1292875758)]), Convert.ToString(partyEdit.EditValue), Convert.ToDecimal(amountEdit2.EditValue), usePriceOption, ref insertBatch);
                }

                rowIndex++;
                if (!auditSuppressed)
                {
                    DataHelper.UpdateProgress(lines.Rows.Count, rowIndex, 20, 80);
                }
            }

            // When currentCode differs from documentCode, LinkUpdater.RenameCode is queued from
            // the old code to the new one on the same batch, after all line statements.
            if (!currentCode.Equals(documentCode))
            {
                LinkUpdater.RenameCode(currentCode, documentCode, ref insertBatch);
            }

            // SaveEntries appends its statements after the lines. A non-zero total then queues an
            // advance for employeeEdit.Text, and initialAmount records that total so the next Edit
            // save can post its reversal before the new total. initialAmount is assigned here,
            // when the posting is queued, not after the batch result is known.
            SaveEntries(ref insertBatch);
            if (Convert.ToDecimal(totalEdit.EditValue) != 0)
            {
                CostCalculator.PostAdvance(employeeEdit.Text, Convert.ToDecimal(totalEdit.EditValue), ref insertBatch);
                initialAmount = Convert.ToDecimal(totalEdit.EditValue);
            }
            // The extension posting is written only when isDirty is set and the base amount is not
            // zero. The flag is cleared once the batch commits, whether or not anything was posted.
            if (isDirty.Equals(true))
            {
                if (Convert.ToDecimal(baseAmountEdit.EditValue) != 0)
                {
                    CostCalculator.PostExtension(documentCode, branchCode, documentTime, accountType, Convert.ToDecimal(baseAmountEdit.EditValue), accountLookUp.EditValue.ToString(), referenceEdit.EditValue.ToString(), StringResolver.Get(-1292203662), ref insertBatch);
                }
            }

            // Cash, base and total are re-read unrounded for the ledger posting, and cash is
            // capped at netAmount minus total and base. For example, netAmount 100, total 20, base
            // 30 and cash 60 give 100 − 20 − 30 = 50, which is below 60, so 50 is posted as cash.
            // A cash of 40 would stay 40.
            string note = string.Empty;
            netAmount = Convert.ToDecimal(discountEdit.EditValue);
            cashAmount = Convert.ToDecimal(cashEdit.EditValue);
            baseAmount = Convert.ToDecimal(baseAmountEdit.EditValue);
            totalAmount = Convert.ToDecimal(totalEdit.EditValue);
            if (netAmount - totalAmount - baseAmount < cashAmount)
            {
                cashAmount = netAmount - totalAmount - baseAmount;
            }

            // balanceAmount keeps the balanceEdit value read earlier unless the payment method
            // text matches the resolved value. In that case it becomes 0 when
            // AppSettings.PaymentRule matches another resolved value, and creditAmount otherwise.
            if (methodComboEdit.Text.Equals(StringResolver.Get(-1292612818)))
            {
                if (AppSettings.PaymentRule.Equals(StringResolver.Get(-1292824272)))
                {
                    balanceAmount = 0;
                }
                else
                {
                    balanceAmount = creditAmount;
                }
            }

            note = noteEdit.Text;

            // Two SaveLineEntries calls are queued. The first uses one of two resolved keys,
            // chosen by whether AppSettings.CostBasisMode is Average. The second always uses a
            // third key. Both share the note, a common resolved value and documentTime.
            if (AppSettings.CostBasisMode == AppSettings.CostBasis.Average)
            {
                SaveLineEntries(ref insertBatch, note, StringResolver.Get(-1292203655), StringResolver.Get(-1292826764), documentTime);
            }
            else
            {
                SaveLineEntries(ref insertBatch, note, StringResolver.Get(-1292813270), StringResolver.Get(-1292826764), documentTime);
            }

            SaveLineEntries(ref insertBatch, note, StringResolver.Get(-1292507907), StringResolver.Get(-1292826764), documentTime);
            // entryWriter.Post takes the amounts as groups of four arguments. The groups pair
            // remarkText with totalAmount, cashAccount with balanceAmount, departmentCode with
            // feeAmount, typeName with alternateCode, costCenter with depositAmount, regionCode
            // with cashAmount, sectionCode with currencyAmount and branchCode with baseAmount.
            // Three empty groups with zero amounts follow. entrySequence is passed by ref. The
            // trailing arguments carry documentCode, documentTime, note, reference, party,
            // amountEdit2 value, default book and accountType.
            entryWriter.Post(remarkText, totalAmount, StringResolver.Get(-1292826844), ref entrySequence,
                cashAccount, balanceAmount, StringResolver.Get(-1292826764), 0,
                departmentCode, feeAmount, StringResolver.Get(-1292826764), 0,
                typeName, alternateCode, StringResolver.Get(-1292826844), 0,
                costCenter, depositAmount, StringResolver.Get(-1292826844), 0,
                regionCode, cashAmount, StringResolver.Get(-1292826844), 0,
                sectionCode, currencyAmount, StringResolver.Get(-1292826844), 0,
                branchCode, baseAmount, StringResolver.Get(-1292826844), 0,
                string.Empty, 0, string.Empty, 0,
                string.Empty, 0, string.Empty, 0,
                string.Empty, 0, string.Empty, 0,
                documentCode, StringResolver.Get(-1292826708), documentTime, StringResolver.Get(-1292814171), note, Convert.ToString(referenceEdit.EditValue), Convert.ToString(partyEdit.EditValue), Convert.ToDecimal(amountEdit2.EditValue), DefaultOptions.DefaultBook, accountType, ref insertBatch);

            // Only this call reports the outcome: status 0 is success, and any other value is a
            // failure whose text comes back in batchError. The writer reference is dropped
            // immediately after.
            status = insertBatch.grpExec(out batchError);
            insertBatch = null;

            // On success isDirty is cleared, and currentCode, categoryCode and documentDate take
            // the saved code, currency text and editor date. These are what a later Edit save
            // compares for renames, currency changes and line dates. categoryCode is also the
            // currency under which the Edit branch reverses stock.
            if (status == 0)
            {
                isDirty = false;
                if (!auditSuppressed)
                {
                    // The audit entry is written only after the batch reported success, and it
                    // carries permissionReason. A save stopped earlier in this method writes no
                    // audit entry.
                    AuditLog.Write(AuditLog.AuditAction.Save, accountType, StringResolver.Get(-1292203763), string.Empty, documentCode, AuditLog.AuditSource.Add, AccessChecker.AccessLevel2, AppSettings.UserCode, DataHelper.GetMachineName(), AppSettings.StationName, DateTime.Now, AppInfo.ProgramName, Application.ProductVersion, permissionReason);
                }

                currentCode = documentCode;
                categoryCode = currencyComboEdit.Text;
                documentDate = documentDateEdit.DateTime;

                if (!auditSuppressed)
                {
                    // LoadDocument reloads the saved code only after the baseline fields are set,
                    // and it is skipped under auditSuppressed.
                    LoadDocument(documentCode);
                }

                // errorMessage receives the success text even on success. The dialog copy may be
                // extended with a BalanceService reminder for documentTime, but errorMessage keeps
                // the text without it.
                message = string.Format(StringResolver.Get(-1292803327), documentCode);
                errorMessage = message;
                if (showMessage)
                {
                    if (!auditSuppressed)
                    {
                        string reminder = BalanceService.GetReminder(documentTime);
                        if (reminder != string.Empty)
                        {
                            message = message + reminder;
                        }
                    }
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // The form moves to View mode and its controls and totals are refreshed before
                // result becomes 0. Other open forms are refreshed last, unless auditSuppressed is
                // set.
                editMode = DataHelper.EditMode.View;
                SetControlState();
                RefreshTotals(null, null);

                if (!auditSuppressed)
                {
                    DataHelper.SetStatus(Messages.Ready);
                }

                result = 0;
                if (!auditSuppressed)
                {
                    RefreshOpenForms();
                }
            }
            else
            {
                // A status of -2 switches the form to Edit mode, so the next SaveEntry call runs
                // the Edit branch. Every failure returns 1. The dialog shows the formatted failure
                // text with batchError as details, and errorMessage gets only batchError.
                if (status == -2)
                {
                    editMode = DataHelper.EditMode.Edit;
                }
                result = 1;
                message = string.Format(StringResolver.Get(-1292203743), documentCode);
                if (showMessage)
                {
                    DialogLauncher.ShowMessageDialog(message, batchError);
                }
                errorMessage = batchError;
            }
        }
        else if (editMode == DataHelper.EditMode.Edit)
        {
            // In Edit mode the code may not equal the resolved placeholder value. errorMessage is
            // set first, so auditSuppressed callers still get the reason, while the dialog and
            // focus change are skipped for them.
            if (codeEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582))
            {
                message = string.Format(StringResolver.Get(-1292803850), documentCode);
                errorMessage = message;
                if (!auditSuppressed)
                {
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    codeEdit.Focus();
                }
                return result;
            }

            // The stored header must still exist under currentCode. A count of 0 warns, moves the
            // form to the Empty mode and refreshes control state instead of saving.
            status = DuplicateChecker.Count(headerTable, StringResolver.Get(-1292813033), currentCode);
            if (status == 0)
            {
                message = string.Format(StringResolver.Get(-1292803927), currentCode);
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                editMode = DataHelper.EditMode.Empty;
                SetControlState();
                return result;
            }
            // A changed code must be free in both headerTable and archiveTable, and the grid must
            // have no modified rows. When rows are modified, the code editor is reset to
            // currentCode, so a rename and line edits must be saved in separate calls.
            if (!documentCode.Equals(currentCode))
            {
                status = DuplicateChecker.Count(headerTable, StringResolver.Get(-1292813033), documentCode);
                if (status == 1)
                {
                    message = string.Format(StringResolver.Get(-1292803575), documentCode);
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    codeEdit.Focus();
                    return result;
                }
                status = DuplicateChecker.Count(archiveTable, StringResolver.Get(-1292813033), documentCode);
                if (status == 1)
                {
                    message = string.Format(StringResolver.Get(-1292803575), documentCode);
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    codeEdit.Focus();
                    return result;
                }

                if (DataHelper.HasModifiedRows(lines))
                {
                    message = string.Format(StringResolver.Get(-1292192043), documentCode);
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    codeEdit.Focus();
                    codeEdit.Text = currentCode;
                    return result;
                }
            }

            // documentTime is rebuilt from the editor's full date and time to whole seconds, which
            // drops any fraction of a second. Unlike Add, the local clock and the server time are
            // not used.
            documentTime = new DateTime(documentDateEdit.DateTime.Year, documentDateEdit.DateTime.Month, documentDateEdit.DateTime.Day, documentDateEdit.DateTime.Hour, documentDateEdit.DateTime.Minute, documentDateEdit.DateTime.Second);

            // The date-lock check against documentKey runs only when the grid has modified rows.
            // The document-lock check for currentCode below runs on every Edit save. Both return
            // an empty string when the save may go on.
            if (DataHelper.HasModifiedRows(lines))
            {
                string lockMessage = BalanceService.CheckDateLocked(documentKey, documentTime);
                if (lockMessage != string.Empty)
                {
                    message = lockMessage;
                    errorMessage = message;
                    if (showMessage)
                    {
                        MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return result;
                }
            }

            message = BalanceService.CheckDocumentLocked(currentCode, documentTime, accountType);
            if (message != string.Empty)
            {
                errorMessage = message;
                if (showMessage)
                {
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return result;
            }

            // updateBatch plays the role insertBatch plays in Add: one writer collects the header
            // update, the line changes, the postings and the ledger entries. Its final grpExec(out
            // batchError) decides the result.
            updateBatch = new BatchWriter();

            updateBatch.grpCreate();
            // The header update sets the key column to documentCode, and the closing four-argument
            // grpAdd matches the row by currentCode; this is how a rename is applied to the
            // header. Unlike the insert, this statement does not list the reference value or
            // AppSettings.UserCode.
            updateBatch.grpCreate(BatchWriter.BatchOperation.Update, headerTable);
            updateBatch.grpAdd(StringResolver.Get(-1292813033), documentCode);
            updateBatch.grpAdd(StringResolver.Get(-1292807496), documentTime);
            updateBatch.grpAdd(StringResolver.Get(-1292819850), accountType);
            updateBatch.grpAdd(StringResolver.Get(-1292803160), accountLookUp.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292203923), employeeEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292795280), partyEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292803073), amountEdit2.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292199449), currencyComboEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292807592), noteEdit.EditValue.ToString());
            updateBatch.grpAdd(StringResolver.Get(-1292203910), userCode);
            updateBatch.grpAdd(StringResolver.Get(-1292204022), terminalCode);
            updateBatch.grpAdd(StringResolver.Get(-1292782082), priceEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292209551), costEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292203993), taxAmountEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292426856), depositEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292875567), balanceEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292203979), feeEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292203579), discountEdit.EditValue);
            // statusEdit and a DateTime.Now column are added only when auditSuppressed is off.
            // Otherwise they are absent from the update.
            if (!auditSuppressed)
            {
                updateBatch.grpAdd(StringResolver.Get(-1292804050), statusEdit.EditValue);
                updateBatch.grpAdd(StringResolver.Get(-1292820357), DateTime.Now);
            }
            updateBatch.grpAdd(StringResolver.Get(-1292203566), costCenter);
            updateBatch.grpAdd(StringResolver.Get(-1292203551), cashAccount);
            updateBatch.grpAdd(StringResolver.Get(-1292203535), departmentCode);
            updateBatch.grpAdd(StringResolver.Get(-1292203635), regionCode);
            updateBatch.grpAdd(StringResolver.Get(-1292203619), branchCode);
            updateBatch.grpAdd(StringResolver.Get(-1292512559), sectionCode);
            updateBatch.grpAdd(StringResolver.Get(-1292203605), alternateCode);
            updateBatch.grpAdd(StringResolver.Get(-1292209373), cashEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292203705), baseAmountEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292511963), currencyEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292203692), extraEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292209663), remarkText);
            updateBatch.grpAdd(StringResolver.Get(-1292153344), totalEdit.EditValue);
            if (dueDateEdit.EditValue == null)
            {
                updateBatch.grpAdd(StringResolver.Get(-1292203675), DateTime.Today);
            }
            else
            {
                updateBatch.grpAdd(StringResolver.Get(-1292203675), dueDateEdit.DateTime.Date);
            }
            updateBatch.grpAdd(StringResolver.Get(-1292209400), typeName);
            updateBatch.grpAdd(StringResolver.Get(-1292478179), amountEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292478186), generatedCodeEdit.EditValue);
            updateBatch.grpAdd(StringResolver.Get(-1292745119), methodComboEdit.EditValue);

            if (!string.IsNullOrEmpty(linkedCode))
            {
                updateBatch.grpAdd(StringResolver.Get(-1292657885), linkedCode);
            }
            else
            {
                updateBatch.grpAdd(StringResolver.Get(-1292657885), null);
            }

            if (!string.IsNullOrEmpty(permissionReason))
            {
                updateBatch.grpAdd(StringResolver.Get(-1292803254), permissionReason);
            }

            // This four-argument grpAdd names the key column, a resolved operator, currentCode and
            // an empty string, and it forms the row filter for the header update.
            updateBatch.grpAdd(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), currentCode, string.Empty);
            updateBatch.grpExec();

            status = 0;
            if (!auditSuppressed)
            {
                DataHelper.ShowProgress(20);
            }
            // The select text comes from the resolver and is built on the same writer as a Select
            // operation. grpSel fills savedLines by ref with the document's stored detail rows.
            string selectCommand = StringResolver.Get(-1292192166);
            DataTable savedLines = null;
            updateBatch.grpCreate(BatchWriter.BatchOperation.Select);
            updateBatch.grpAdd(selectCommand);
            updateBatch.grpAdd(StringResolver.Get(-1292813033), currentCode);
            // Saved lines are loaded by currentCode. A non-zero grpSel result shows the failed-save
            // message and returns -1 before any line is reconciled or the final grpExec runs.
            if (updateBatch.grpSel(ref savedLines) > 0)
            {
                message = string.Format(StringResolver.Get(-1292203743), documentCode);
                errorMessage = message;
                if (showMessage)
                {
                    DialogLauncher.ShowMessageDialog(message, string.Empty);
                }
                return result;
            }
            rowIndex = 0;
            // First pass: each stored line whose code no longer appears in the grid counts as
            // removed. For sales and returns its issue or return is posted with the saved quantity
            // as old and 0 as new. The line is then reversed, its cost is taken back according to
            // CostMode, and its detail row is deleted by line code. Grid rows are not changed in
            // this pass.
            if (savedLines != null)
            {
                foreach (DataRow savedLine in savedLines.Rows)
                {
                    string savedLineCode = DataHelper.ToText(savedLine[StringResolver.Get(-1292813052)]);
                    // FindRowIndex returns -1 when no grid row has this code. Any line still
                    // present in the grid is left for the second pass.
                    if (DataHelper.FindRowIndex(lines, StringResolver.Get(-1292813052), savedLineCode) == -1)
                    {
                        DataRow savedRow = DataHelper.FindRow(savedLines, StringResolver.Get(-1292813052), savedLineCode);
                        // savedRow is looked up again in savedLines by the same code. Quantity,
                        // staff code and ordered quantity are read from it; item, type and
                        // document code are read from savedLine.
                        decimal savedQuantity = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292803198)]);
                        string savedType = DataHelper.ToText(savedLine[StringResolver.Get(-1292819850)]);

                        if (accountType.Equals(AccountTypes.CashSale) || accountType.Equals(AccountTypes.CreditSale))
                        {
                            CostCalculator.PostIssue(DataHelper.ToText(savedRow[StringResolver.Get(-1292202913)]), employeeEdit.Text, DataHelper.ToText(savedLine[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292202819)]), savedQuantity, 0, ref updateBatch);
                        }
                        else if (accountType.Equals(AccountTypes.CashReturn) || accountType.Equals(AccountTypes.CreditReturn))
                        {
                            CostCalculator.PostReturn(DataHelper.ToText(savedRow[StringResolver.Get(-1292202913)]), employeeEdit.Text, DataHelper.ToText(savedLine[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292202819)]), savedQuantity, 0, ref updateBatch);
                        }

                        CostCalculator.ReverseLine(DataHelper.ToText(savedLine[StringResolver.Get(-1292813033)]), DataHelper.ToText(savedLine[StringResolver.Get(-1292764032)]), DataHelper.ToText(savedLine[StringResolver.Get(-1292813052)]), accountType, ref updateBatch);

                        // Perpetual reversal posts stock with the negated saved quantity and saved
                        // unit cost under categoryCode, the currency text from the last successful
                        // save, not the current combo text. A removed line of 5 at cost 12
                        // therefore posts -5 at 12. RemoveLineCost is then queued with the Reverse
                        // flag.
                        if (AppSettings.CostMode == AppSettings.CalculationMode.Perpetual)
                        {
                            CostCalculator.PostStock(DataHelper.ToText(savedLine[StringResolver.Get(-1292764032)]), categoryCode, DataHelper.ToText(savedLine[StringResolver.Get(-1292763996)]), -1 * DataHelper.ToDecimal(savedLine[StringResolver.Get(-1292803198)]), DataHelper.ToDecimal(savedLine[StringResolver.Get(-1292534219)]), savedType, false, ref updateBatch);
                            CostCalculator.RemoveLineCost(savedLineCode, documentCode, accountType, PriceCalculator.PostingFlag.Reverse, ref updateBatch);
                        }
                        else if (AppSettings.CostMode == AppSettings.CalculationMode.Periodic)
                        {
                            // Periodic reversal rebuilds the stored line's net price, its stored
                            // price minus the computed VAT, from stored columns. It passes this to
                            // ReverseAverageCost with the stored amount, discount, tax, charge,
                            // unit, reference and quantity.
                            decimal reverseNetPrice = DataHelper.ToDecimal(savedLine[StringResolver.Get(-1292764389)]) - CostCalculator.CalculateVat(DataHelper.ToDecimal(savedLine[StringResolver.Get(-1292764389)]), DataHelper.ToDecimal(savedLine[StringResolver.Get(-1292745129)]), DataHelper.ToText(savedLine[StringResolver.Get(-1292657885)]));
                            decimal reverseAmount = DataHelper.ToDecimal(savedLine[StringResolver.Get(-1292745063)]);
                            decimal reverseDiscount = DataHelper.ToDecimal(savedLine[StringResolver.Get(-1292427231)]);
                            decimal reverseTax = DataHelper.ToDecimal(savedLine[StringResolver.Get(-1292427215)]);
                            decimal reverseCharge = DataHelper.ToDecimal(savedLine[StringResolver.Get(-1292426815)]);
                            string reverseUnit = DataHelper.ToText(savedLine[StringResolver.Get(-1292764272)]);
                            string reverseReference = DataHelper.ToText(savedLine[StringResolver.Get(-1292764193)]);
                            decimal reverseQuantity = DataHelper.ToDecimal(savedLine[StringResolver.Get(-1292813691)]);
                            CostCalculator.ReverseAverageCost(savedLineCode, documentCode, categoryCode, reverseReference, reverseQuantity, reverseUnit, reverseNetPrice, reverseAmount, reverseDiscount, reverseTax, reverseCharge, ref updateBatch);
                        }

                        updateBatch.grpCreate(BatchWriter.BatchOperation.Delete, detailTable);
                        updateBatch.grpAdd(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), savedLineCode, string.Empty);
                        updateBatch.grpExec();

                        if (!auditSuppressed)
                        {
                            DataHelper.UpdateProgress(lines.Rows.Count, rowIndex, 20, 20);
                        }
                    }
                }
            }

            // Second pass: each grid row is handled by its row-state text. One value means
            // modified, one means added, and one means another handled state; any other value
            // updates only the document code and order field and, when needed, the date.
            if (savedLines != null)
            {
                rowIndex = 0;
                foreach (DataRow line in lines.Rows)
                {
                    // lineCode is the grid row's code exactly as it stands. Added rows below get
                    // documentCode prefixed. Modified and other rows are matched against stored
                    // lines by this value unchanged.
                    string lineCode = DataHelper.ToText(line[StringResolver.Get(-1292813052)]);
                    // For a modified row the stored copy is fetched from savedLines by lineCode.
                    // Old item, branch, quantity and unit cost come from that copy, and the new
                    // ones come from the grid, so the postings below can carry the change from old
                    // values to new.
                    if (DataHelper.ToText(line[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793913)))
                    {
                        DataRow oldRow = DataHelper.FindRow(savedLines, StringResolver.Get(-1292813052), lineCode);
                        string staffCode = DataHelper.ToText(line[StringResolver.Get(-1292202913)]);
                        string oldItemCode = DataHelper.ToText(oldRow[StringResolver.Get(-1292764032)]);
                        string newItemCode = DataHelper.ToText(line[StringResolver.Get(-1292764032)]);
                        string oldBranch = DataHelper.ToText(oldRow[StringResolver.Get(-1292763996)]);
                        string newBranch = DataHelper.ToText(line[StringResolver.Get(-1292763996)]);
                        decimal oldQuantity = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292803198)]);
                        decimal newQuantity = DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]);
                        string lineType = DataHelper.ToText(line[StringResolver.Get(-1292819850)]);
                        string itemKind = DataHelper.ToText(line[StringResolver.Get(-1292202911)]);
                        decimal oldUnitCost = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292534219)]);
                        decimal newUnitCost = DataHelper.ToDecimal(line[StringResolver.Get(-1292534219)]);

                        // The detail update rewrites every line column, including documentCode, so
                        // a renamed document carries its modified lines along. The closing
                        // four-argument grpAdd filters the update on lineCode.
                        updateBatch.grpCreate(BatchWriter.BatchOperation.Update, detailTable);
                        updateBatch.grpAdd(StringResolver.Get(-1292813052), lineCode);
                        updateBatch.grpAdd(StringResolver.Get(-1292813033), documentCode);
                        updateBatch.grpAdd(StringResolver.Get(-1292803230), DataHelper.ToInt(line[StringResolver.Get(-1292803230)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292764032), DataHelper.ToText(line[StringResolver.Get(-1292764032)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292803198), DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292202819), DataHelper.ToDecimal(line[StringResolver.Get(-1292202819)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292763996), DataHelper.ToText(line[StringResolver.Get(-1292763996)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292764141), DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292874886), DataHelper.ToDecimal(line[StringResolver.Get(-1292874886)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292875628), DataHelper.ToDecimal(line[StringResolver.Get(-1292875628)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292875691), DataHelper.ToDecimal(line[StringResolver.Get(-1292875691)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292875758), DataHelper.ToDecimal(line[StringResolver.Get(-1292875758)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292790349), DataHelper.ToDecimal(line[StringResolver.Get(-1292790349)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292875567), DataHelper.ToDecimal(line[StringResolver.Get(-1292875567)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292820357), DateTime.Now);
                        updateBatch.grpAdd(StringResolver.Get(-1292202913), staffCode);
                        updateBatch.grpAdd(StringResolver.Get(-1292219442), DataHelper.ToText(line[StringResolver.Get(-1292219442)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292534219), newUnitCost);
                        updateBatch.grpAdd(StringResolver.Get(-1292744732), DataHelper.ToDbValue(line[StringResolver.Get(-1292744732)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292660283), DataHelper.ToText(line[StringResolver.Get(-1292660283)]));

                        if (!string.IsNullOrEmpty(DataHelper.ToText(line[StringResolver.Get(-1292745024)])))
                        {
                            updateBatch.grpAdd(StringResolver.Get(-1292657885), DataHelper.ToText(line[StringResolver.Get(-1292745024)]));
                        }
                        else
                        {
                            updateBatch.grpAdd(StringResolver.Get(-1292657885), null);
                        }

                        updateBatch.grpAdd(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineCode, string.Empty);
                        updateBatch.grpExec();

                        decimal netPrice = DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]) - CostCalculator.CalculateVat(DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292875567)]), DataHelper.ToText(line[StringResolver.Get(-1292745024)]));
                        decimal lineAmount = DataHelper.ToDecimal(line[StringResolver.Get(-1292745063)]);
                        decimal lineDiscount = DataHelper.ToDecimal(line[StringResolver.Get(-1292427231)]);
                        decimal lineTax = DataHelper.ToDecimal(line[StringResolver.Get(-1292427215)]);
                        decimal lineCharge = DataHelper.ToDecimal(line[StringResolver.Get(-1292426815)]);
                        decimal taxAmount = Convert.ToDecimal(taxAmountEdit.EditValue);
                        // Perpetual mode reposts the line cost under the row's posting code and
                        // makes one MoveStock call. The call gets the old item, categoryCode, old
                        // branch, negated old quantity and old cost, then the current currency
                        // text, new branch, new quantity and new cost. For example, quantity 4 at
                        // cost 10 changed to 6 at cost 11 passes -4 at 10 and 6 at 11.
                        string postingCode = DataHelper.ToText(line[StringResolver.Get(-1292791929)]);
                        if (AppSettings.CostMode == AppSettings.CalculationMode.Perpetual)
                        {
                            CostCalculator.RepostLineCost(postingCode, documentCode, documentTime, accountType, currencyComboEdit.Text, DataHelper.ToText(line[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]), DataHelper.ToText(line[StringResolver.Get(-1292763996)]), netPrice, lineAmount, lineDiscount, lineTax, lineCharge, taxAmount, newUnitCost, ref updateBatch);
                            CostCalculator.MoveStock(oldItemCode, categoryCode, oldBranch, -1 * oldQuantity, oldUnitCost, currencyComboEdit.Text, newBranch, newQuantity, newUnitCost, lineType, false, ref updateBatch);
                        }
                        else if (AppSettings.CostMode == AppSettings.CalculationMode.Periodic)
                        {
                            // Periodic mode passes both the old and the new net price, amount,
                            // discount, tax and charge to MoveAverageCost. The old net price is
                            // computed from the stored price and amount but with the grid row's
                            // VAT text, the same text the new net price uses.
                            decimal oldNetPrice = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292764141)]) - CostCalculator.CalculateVat(DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292875567)]), DataHelper.ToText(line[StringResolver.Get(-1292745024)]));
                            decimal oldAmount = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292745063)]);
                            decimal oldDiscount = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292427231)]);
                            decimal oldTax = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292427215)]);
                            decimal oldCharge = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292426815)]);
                            decimal newNetPrice = DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]) - CostCalculator.CalculateVat(DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292875567)]), DataHelper.ToText(line[StringResolver.Get(-1292745024)]));
                            decimal newAmount = DataHelper.ToDecimal(line[StringResolver.Get(-1292745063)]);
                            decimal newDiscount = DataHelper.ToDecimal(line[StringResolver.Get(-1292427231)]);
                            decimal newTax = DataHelper.ToDecimal(line[StringResolver.Get(-1292427215)]);
                            decimal newCharge = DataHelper.ToDecimal(line[StringResolver.Get(-1292426815)]);

                            CostCalculator.MoveAverageCost(lineCode, documentCode, newItemCode, categoryCode, oldQuantity, oldBranch, oldNetPrice, oldAmount, oldDiscount, oldTax, oldCharge, currencyComboEdit.Text, newQuantity, newBranch, newNetPrice, newAmount, newDiscount, newTax, newCharge, ref updateBatch);
                        }

                        if (accountType.Equals(AccountTypes.CashSale) || accountType.Equals(AccountTypes.CreditSale))
                        {
                            // The old row's staff code and the old item code are passed, with the
                            // line's ordered quantity as on Add, then the old and new quantities.
                            CostCalculator.PostIssue(DataHelper.ToText(oldRow[StringResolver.Get(-1292202913)]), employeeEdit.Text, oldItemCode, DataHelper.ToDecimal(line[StringResolver.Get(-1292202819)]), oldQuantity, newQuantity, ref updateBatch);
                        }
                        else if (accountType.Equals(AccountTypes.CashReturn) || accountType.Equals(AccountTypes.CreditReturn))
                        {
                            CostCalculator.PostReturn(DataHelper.ToText(oldRow[StringResolver.Get(-1292202913)]), employeeEdit.Text, oldItemCode, DataHelper.ToDecimal(line[StringResolver.Get(-1292202819)]), oldQuantity, newQuantity, ref updateBatch);
                        }

                        // Price updates here use the new item code and new branch from the grid,
                        // with the same PriceOption flag rule as in Add.
                        if (itemKind.Equals(StringResolver.Get(-1292826780)))
                        {
                            bool usePriceOption = false;
                            if (AppSettings.PriceOption == StringResolver.Get(-1292613417))
                            {
                                usePriceOption = true;
                            }
                            CostCalculator.UpdateItemPrice(newItemCode, newBranch, DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]),
                            DataHelper.ToDecimal(line[StringResolver.Get(-1292874886)]),
                            DataHelper.ToDecimal(line[StringResolver.Get(-1292875628)]),
                            DataHelper.ToDecimal(line[StringResolver.Get(-1292875691)]),
                            DataHelper.ToDecimal(line[StringResolver.Get(-1292875758)]), Convert.ToString(partyEdit.EditValue), Convert.ToDecimal(amountEdit2.EditValue), usePriceOption, ref updateBatch);
                        }
                    }
                    else if (DataHelper.ToText(line[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793909)))
                    {
                        // An added row follows the same path as a line in Add mode. Its stored
                        // code is documentCode followed by the row code. It is inserted, its cost
                        // and stock are posted per CostMode, its issue or return is posted from 0
                        // to the row quantity, and its prices may be updated.
                        string itemCode = DataHelper.ToText(line[StringResolver.Get(-1292764032)]);
                        string branch = DataHelper.ToText(line[StringResolver.Get(-1292763996)]);
                        decimal quantity = DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]);
                        string lineType = DataHelper.ToText(line[StringResolver.Get(-1292819850)]);
                        string itemKind = DataHelper.ToText(line[StringResolver.Get(-1292202911)]);
                        string newLineCode = documentCode + DataHelper.ToText(line[StringResolver.Get(-1292813052)]);
                        decimal unitCost = DataHelper.ToDecimal(line[StringResolver.Get(-1292202894)]);

                        updateBatch.grpCreate(BatchWriter.BatchOperation.Insert, detailTable);
                        updateBatch.grpAdd(StringResolver.Get(-1292813052), newLineCode);
                        updateBatch.grpAdd(StringResolver.Get(-1292803230), DataHelper.ToInt(line[StringResolver.Get(-1292803230)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292813033), documentCode);
                        updateBatch.grpAdd(StringResolver.Get(-1292764032), DataHelper.ToText(line[StringResolver.Get(-1292764032)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292803198), DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292202819), DataHelper.ToDecimal(line[StringResolver.Get(-1292202819)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292763996), DataHelper.ToText(line[StringResolver.Get(-1292763996)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292764141), DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292874886), DataHelper.ToDecimal(line[StringResolver.Get(-1292874886)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292875628), DataHelper.ToDecimal(line[StringResolver.Get(-1292875628)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292875691), DataHelper.ToDecimal(line[StringResolver.Get(-1292875691)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292875758), DataHelper.ToDecimal(line[StringResolver.Get(-1292875758)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292790349), DataHelper.ToDecimal(line[StringResolver.Get(-1292790349)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292875567), DataHelper.ToDecimal(line[StringResolver.Get(-1292875567)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292820357), DateTime.Now);
                        updateBatch.grpAdd(StringResolver.Get(-1292202913), DataHelper.ToText(line[StringResolver.Get(-1292202913)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292219442), DataHelper.ToText(line[StringResolver.Get(-1292219442)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292534219), unitCost);
                        updateBatch.grpAdd(StringResolver.Get(-1292744732), DataHelper.ToDbValue(line[StringResolver.Get(-1292744732)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292660283), DataHelper.ToText(line[StringResolver.Get(-1292660283)]));

                        if (!string.IsNullOrEmpty(DataHelper.ToText(line[StringResolver.Get(-1292745024)])))
                        {
                            updateBatch.grpAdd(StringResolver.Get(-1292657885), DataHelper.ToText(line[StringResolver.Get(-1292745024)]));
                        }
                        else
                        {
                            updateBatch.grpAdd(StringResolver.Get(-1292657885), null);
                        }

                        updateBatch.grpExec();

                        decimal netPrice = DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]) - CostCalculator.CalculateVat(DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292875567)]), DataHelper.ToText(line[StringResolver.Get(-1292745024)]));
                        decimal lineAmount = DataHelper.ToDecimal(line[StringResolver.Get(-1292745063)]);
                        decimal lineDiscount = DataHelper.ToDecimal(line[StringResolver.Get(-1292427231)]);
                        decimal lineTax = DataHelper.ToDecimal(line[StringResolver.Get(-1292427215)]);
                        decimal lineCharge = DataHelper.ToDecimal(line[StringResolver.Get(-1292426815)]);
                        decimal taxAmount = Convert.ToDecimal(taxAmountEdit.EditValue);

                        if (AppSettings.CostMode == AppSettings.CalculationMode.Perpetual)
                        {
                            CostCalculator.PostLineCost(newLineCode, documentCode, documentTime, accountType, currencyComboEdit.Text, DataHelper.ToText(line[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]), DataHelper.ToText(line[StringResolver.Get(-1292763996)]), netPrice, lineAmount, lineDiscount, lineTax, lineCharge, taxAmount, unitCost, ref updateBatch);
                            CostCalculator.PostStock(itemCode, currencyComboEdit.Text, branch, quantity, unitCost, lineType, false, ref updateBatch);
                        }
                        else if (AppSettings.CostMode == AppSettings.CalculationMode.Periodic)
                        {
                            CostCalculator.PostLineCost(newLineCode, documentCode, documentTime, accountType, currencyComboEdit.Text, DataHelper.ToText(line[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]), DataHelper.ToText(line[StringResolver.Get(-1292763996)]), netPrice, lineAmount, lineDiscount, lineTax, lineCharge, taxAmount, ref updateBatch);
                        }

                        if (accountType.Equals(AccountTypes.CashSale) || accountType.Equals(AccountTypes.CreditSale))
                        {
                            CostCalculator.PostIssue(DataHelper.ToText(line[StringResolver.Get(-1292202913)]), employeeEdit.Text, DataHelper.ToText(line[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292202819)]), 0, DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]), ref updateBatch);
                        }
                        else if (accountType.Equals(AccountTypes.CashReturn) || accountType.Equals(AccountTypes.CreditReturn))
                        {
                            CostCalculator.PostReturn(DataHelper.ToText(line[StringResolver.Get(-1292202913)]), employeeEdit.Text, DataHelper.ToText(line[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292202819)]), 0, DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]), ref updateBatch);
                        }

                        if (itemKind.Equals(StringResolver.Get(-1292826780)))
                        {
                            bool usePriceOption = false;
                            if (AppSettings.PriceOption == StringResolver.Get(-1292613417))
                            {
                                usePriceOption = true;
                            }
                            CostCalculator.UpdateItemPrice(itemCode, branch, DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]),
                            DataHelper.ToDecimal(line[StringResolver.Get(-1292874886)]),
                            DataHelper.ToDecimal(line[StringResolver.Get(-1292875628)]),
                            DataHelper.ToDecimal(line[StringResolver.Get(-1292875691)]),
                            DataHelper.ToDecimal(line[StringResolver.Get(-1292875758)]), Convert.ToString(partyEdit.EditValue), Convert.ToDecimal(amountEdit2.EditValue), usePriceOption, ref updateBatch);
                        }
                    }
                    else if (DataHelper.ToText(line[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292127580)))
                    {
                        // In this state the stored unit cost is filled in only when it is zero or
                        // below. For example, a stored cost of 0 with a grid cost of 8 writes 8,
                        // while a stored cost of 5 is left as is. A line-cost posting with the
                        // grid's unit cost follows whatever CostMode is. No stock, issue, return
                        // or price postings are made.
                        DataRow oldRow = DataHelper.FindRow(savedLines, StringResolver.Get(-1292813052), lineCode);
                        string itemCode = DataHelper.ToText(line[StringResolver.Get(-1292764032)]);
                        string branch = DataHelper.ToText(line[StringResolver.Get(-1292763996)]);
                        decimal quantity = DataHelper.ToDecimal(line[StringResolver.Get(-1292803198)]);
                        string rowLineCode = DataHelper.ToText(line[StringResolver.Get(-1292813052)]);
                        decimal unitCost = DataHelper.ToDecimal(line[StringResolver.Get(-1292534219)]);

                        if (DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292534219)]) <= 0)
                        {
                            updateBatch.grpCreate(BatchWriter.BatchOperation.Update, detailTable);
                            updateBatch.grpAdd(StringResolver.Get(-1292534219), unitCost);
                            updateBatch.grpAdd(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineCode, string.Empty);
                            updateBatch.grpExec();
                        }

                        decimal netPrice = DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]) - CostCalculator.CalculateVat(DataHelper.ToDecimal(line[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(line[StringResolver.Get(-1292875567)]), DataHelper.ToText(line[StringResolver.Get(-1292745024)]));
                        decimal lineAmount = DataHelper.ToDecimal(line[StringResolver.Get(-1292745063)]);
                        decimal lineDiscount = DataHelper.ToDecimal(line[StringResolver.Get(-1292427231)]);
                        decimal lineTax = DataHelper.ToDecimal(line[StringResolver.Get(-1292427215)]);
                        decimal lineCharge = DataHelper.ToDecimal(line[StringResolver.Get(-1292426815)]);
                        decimal taxAmount = Convert.ToDecimal(taxAmountEdit.EditValue);
                        CostCalculator.PostLineCost(rowLineCode, documentCode, documentTime, accountType, currencyComboEdit.Text, itemCode, quantity, branch, netPrice, lineAmount, lineDiscount, lineTax, lineCharge, taxAmount, unitCost, ref updateBatch);
                    }
                    else
                    {
                        updateBatch.grpCreate(BatchWriter.BatchOperation.Update, detailTable);
                        updateBatch.grpAdd(StringResolver.Get(-1292813052), lineCode);
                        updateBatch.grpAdd(StringResolver.Get(-1292813033), documentCode);
                        updateBatch.grpAdd(StringResolver.Get(-1292803230), DataHelper.ToInt(line[StringResolver.Get(-1292803230)]));
                        updateBatch.grpAdd(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineCode, string.Empty);
                        updateBatch.grpExec();

                        // UpdateLineDate is queued when the editor date differs from documentDate,
                        // the value stored by the last successful save, or when the code changed.
                        // Both comparisons are exact, so a one-second difference in the date
                        // counts.
                        if (!documentDate.Equals(documentDateEdit.DateTime) || !currentCode.Equals(documentCode))
                        {
                            CostCalculator.UpdateLineDate(documentTime, lineCode, documentCode, ref updateBatch);
                        }
                    }

                    rowIndex++;
                    if (!auditSuppressed)
                    {
                        DataHelper.UpdateProgress(lines.Rows.Count, rowIndex, 20, 80);
                    }
                }
            }

            // Both passes are done, so savedLines is released. The rename is then queued from
            // currentCode to documentCode on updateBatch, as in Add.
            savedLines = null;
            if (!currentCode.Equals(documentCode))
            {
                LinkUpdater.RenameCode(currentCode, documentCode, ref updateBatch);
            }
            // The advance is re-posted as the reversal of the previous initialAmount followed by
            // the new total. For example, a saved total of 30 changed to 45 posts -30 and then
            // +45. When the new total is 0, only the reversal of a non-zero previous amount is posted.
            if (Convert.ToDecimal(totalEdit.EditValue) != 0)
            {
                CostCalculator.PostAdvance(employeeEdit.Text, initialAmount * -1, ref updateBatch);
                CostCalculator.PostAdvance(employeeEdit.Text, Convert.ToDecimal(totalEdit.EditValue), ref updateBatch);
                initialAmount = Convert.ToDecimal(totalEdit.EditValue);
            }
            else if (initialAmount != 0)
            {
                CostCalculator.PostAdvance(employeeEdit.Text, initialAmount * -1, ref updateBatch);
                initialAmount = 0;
            }
            // With isDirty set, the extension stored under currentCode is removed first. It is
            // re-posted under documentCode only when the base amount is non-zero, so a base of 0
            // leaves no extension after the save.
            if (isDirty.Equals(true))
            {
                CostCalculator.RemoveExtension(currentCode, accountType, ref updateBatch);
                if (Convert.ToDecimal(baseAmountEdit.EditValue) != 0)
                {
                    CostCalculator.PostExtension(documentCode, branchCode, documentTime, accountType, Convert.ToDecimal(baseAmountEdit.EditValue), accountLookUp.EditValue.ToString(), referenceEdit.EditValue.ToString(), StringResolver.Get(-1292203662), ref updateBatch);
                }
            }

            // SaveEntries is queued first. Then the validator postings and ledger entries stored
            // under currentCode are removed, so the entries posted below under documentCode take
            // their place instead of adding to them.
            SaveEntries(ref updateBatch);

            validator.RemovePostings(currentCode, ref updateBatch);
            entryWriter.Delete(currentCode, ref updateBatch);

            // The cash cap and the balance choice repeat the Add branch. Cash is limited to
            // netAmount minus total and base. balanceAmount changes only for the matching payment
            // method text.
            netAmount = Convert.ToDecimal(discountEdit.EditValue);
            cashAmount = Convert.ToDecimal(cashEdit.EditValue);
            baseAmount = Convert.ToDecimal(baseAmountEdit.EditValue);
            totalAmount = Convert.ToDecimal(totalEdit.EditValue);
            if (netAmount - totalAmount - baseAmount < cashAmount)
            {
                cashAmount = netAmount - totalAmount - baseAmount;
            }

            if (methodComboEdit.Text.Equals(StringResolver.Get(-1292612818)))
            {
                if (AppSettings.PaymentRule.Equals(StringResolver.Get(-1292824272)))
                {
                    balanceAmount = 0;
                }
                else
                {
                    balanceAmount = creditAmount;
                }
            }

            string note = noteEdit.Text;

            // The same three SaveLineEntries calls as in Add are queued, after the old entries
            // were removed above.
            if (AppSettings.CostBasisMode == AppSettings.CostBasis.Average)
            {
                SaveLineEntries(ref updateBatch, note, StringResolver.Get(-1292203655), StringResolver.Get(-1292826764), documentTime);
            }
            else
            {
                SaveLineEntries(ref updateBatch, note, StringResolver.Get(-1292813270), StringResolver.Get(-1292826764), documentTime);
            }
            SaveLineEntries(ref updateBatch, note, StringResolver.Get(-1292507907), StringResolver.Get(-1292826764), documentTime);

            // The ledger post uses the same argument layout as in Add, now keyed by documentCode,
            // so a renamed document's new entries carry the new code.
            entryWriter.Post(remarkText, totalAmount, StringResolver.Get(-1292826844), ref entrySequence,
                cashAccount, balanceAmount, StringResolver.Get(-1292826764), 0,
                departmentCode, feeAmount, StringResolver.Get(-1292826764), 0,
                typeName, alternateCode, StringResolver.Get(-1292826844), 0,
                costCenter, depositAmount, StringResolver.Get(-1292826844), 0,
                regionCode, cashAmount, StringResolver.Get(-1292826844), 0,
                sectionCode, currencyAmount, StringResolver.Get(-1292826844), 0,
                branchCode, baseAmount, StringResolver.Get(-1292826844), 0,
                string.Empty, 0, string.Empty, 0,
                string.Empty, 0, string.Empty, 0,
                string.Empty, 0, string.Empty, 0,
                documentCode, StringResolver.Get(-1292826708), documentTime, StringResolver.Get(-1292814171), note, Convert.ToString(referenceEdit.EditValue), Convert.ToString(partyEdit.EditValue), Convert.ToDecimal(amountEdit2.EditValue), DefaultOptions.DefaultBook, accountType, ref updateBatch);

            // Status 0 is the only success. Unlike Add, a failure here leaves editMode as it is,
            // so the form stays in Edit.
            status = updateBatch.grpExec(out batchError);
            updateBatch = null;

            // On success result is set before the audit write and refresh steps, and the baseline
            // fields are updated as in Add. The next save then compares against this document's
            // new code, currency text and date.
            if (status == 0)
            {
                result = 0;
                isDirty = false;
                if (!auditSuppressed)
                {
                    AuditLog.Write(AuditLog.AuditAction.Save, accountType, StringResolver.Get(-1292191881), string.Empty, documentCode, AuditLog.AuditSource.Edit, AccessChecker.AccessLevel2, AppSettings.UserCode, DataHelper.GetMachineName(), AppSettings.StationName, DateTime.Now, AppInfo.ProgramName, Application.ProductVersion, permissionReason);
                }

                currentCode = documentCode;
                categoryCode = currencyComboEdit.Text;
                documentDate = documentDateEdit.DateTime;
                if (!auditSuppressed)
                {
                    LoadDocument(documentCode);
                }

                message = string.Format(StringResolver.Get(-1292803327), documentCode);
                errorMessage = message;
                if (showMessage)
                {
                    if (!auditSuppressed)
                    {
                        string reminder = BalanceService.GetReminder(documentTime);
                        if (reminder != string.Empty)
                        {
                            message = message + reminder;
                        }
                    }
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // print bill
                if (!auditSuppressed && AppSettings.CostMode == AppSettings.CalculationMode.Perpetual)
                {
                    // The preview opens with codeEdit.Text after LoadDocument has run. It opens
                    // only in Perpetual cost mode with auditSuppressed off.
                    PreviewForm preview = new PreviewForm(accountType, codeEdit.Text, this);
                    preview.ShowPreview();
                }

                editMode = DataHelper.EditMode.View;
                SetControlState();
                // Unlike Add, totals are refreshed here only when auditSuppressed is off. Progress
                // is closed at 100 before other open forms are refreshed.
                if (!auditSuppressed)
                {
                    RefreshTotals(null, null);
                }

                if (!auditSuppressed)
                {
                    DataHelper.SetStatus(Messages.Ready);
                }

                if (!auditSuppressed)
                {
                    DataHelper.ShowProgress(100);
                }

                if (!auditSuppressed)
                {
                    RefreshOpenForms();
                }
            }
            else
            {
                // A failure returns 1 with batchError in errorMessage. When showMessage is set,
                // the dialog shows the formatted failure text with the batch error as details.
                result = 1;
                message = string.Format(StringResolver.Get(-1292203743), documentCode);
                if (showMessage)
                {
                    DialogLauncher.ShowMessageDialog(message, batchError);
                }
                errorMessage = batchError;
            }
        }

        // Reached with the batch result of either branch, or with -1 when editMode was neither Add
        // nor Edit and nothing was written.
        return result;
    }
}
