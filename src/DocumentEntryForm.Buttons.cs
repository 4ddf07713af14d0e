/*
 * Prices, taxes and saves the lines of the document shown in the grid, and handles the form's
 * toolbar and grid buttons. RecalculateLines and ApplyTaxMode rewrite each row of the grid's bound
 * DataTable between BeginEdit and EndEdit, set the row's status column and finish with
 * UpdateTotals. For a document in Edit or Open mode, SaveDocument checks access and the lock value
 * read through dataAccess. It then passes one BatchWriter by ref to ApplyLineCharges and
 * RebuildLinesFromQuery, which queue work into it before the final deletes and a single Commit.
 * The handlers share editMode, authorizationCode, linesTable and detailsTable with these methods,
 * and read the first selected row inside an empty catch, so a missing selection leaves their
 * locals at their defaults.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

public sealed partial class DocumentEntryForm : DevExpress.XtraEditors.XtraForm
{

    #region Calculation

    /// <summary>
    /// Reprices every row of the grid's table and, for assembly or disassembly documents, every row
    /// of linesTable, then refreshes totals. It returns before touching any control when
    /// pricingEnabled is false, and returns after UpdateQuantityState when the grid has no table.
    /// </summary>
    private void RecalculateLines()
    {
        decimal nPrice;

        string sItemCode;
        string sUnitCode;
        decimal nQty;

        string sTaxCode;

        DataTable dt = (DataTable)gridControl.DataSource;

        sItemCode = string.Empty;
        sTaxCode = string.Empty;
        sUnitCode = string.Empty;
        nPrice = 0;
        nQty = 0;

        if (!pricingEnabled)
        {

            return;

        }

        // Runs before the null-table check, so the price editor's enabled state follows
        // categoryCombo even when the grid is empty.
        UpdateQuantityState();

        if (dt == null)
        { return; }

        foreach (DataRow dr in dt.Rows)
        {

            dr.BeginEdit();
            sItemCode = DataHelper.ToText(dr[StringResolver.Resolve(-1292764032)]);
            sUnitCode = DataHelper.ToText(dr[StringResolver.Resolve(-1292763996)]);
            nQty = DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292803198)]);
            sTaxCode = DataHelper.ToText(dr[StringResolver.Resolve(-1292658063)]);

            // For assembly and disassembly documents no price is computed in this loop, so nPrice
            // keeps the 0 set above and every grid row gets price 0 and amount 0; those documents
            // are priced through linesTable further down.
            if (!accountType.Equals(AccountTypes.Assembly) && !accountType.Equals(AccountTypes.Disassembly))
            {

                // An empty tax code picks the CalculatePrice overload without a tax code; any
                // other value is passed as the extra last argument.
                if (sTaxCode.Equals(string.Empty))
                {

                    // customerLookup.EditValue has ToString called on it for every row, so the
                    // customer editor must hold a value whenever repricing runs with pricing
                    // enabled.
                    nPrice = priceCalculator.CalculatePrice(sItemCode, customerLookup.EditValue.ToString(), sUnitCode, nQty, categoryCombo.Text, Convert.ToDecimal(priceEdit.EditValue));

                }
                else
                {

                    nPrice = priceCalculator.CalculatePrice(sItemCode, customerLookup.EditValue.ToString(), sUnitCode, nQty, categoryCombo.Text, Convert.ToDecimal(priceEdit.EditValue), sTaxCode);

                }

            }

            // Math.Round uses banker's rounding by default: with DecimalDigits 2, 12.345 becomes
            // 12.34 and 12.355 becomes 12.36.
            nPrice = Math.Round(nPrice, AppSettings.DecimalDigits);

            dr[StringResolver.Resolve(-1292764141)] = nPrice;
            // The amount is (price - value / 100 * price) * nQty-column, rounded to DecimalDigits,
            // because division and multiplication bind before the subtraction. Example: price 20,
            // value 10, quantity 3 gives (20 - 2) * 3 = 54.
            dr[StringResolver.Resolve(-1292790349)] = Math.Round((nPrice - DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292874886)]) / 100 * nPrice) * DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292803198)]), AppSettings.DecimalDigits);

            // Overwrites the status column unconditionally; ApplyTaxMode writes the same marker
            // but leaves rows carrying the marker that CopyLinesToTable assigns, whereas this line
            // replaces that one too.
            dr[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793913);

            dr.EndEdit();

        }

        // The second pass reads the item code from a different column than the grid loop and
        // always uses the CalculatePrice overload without a tax code.
        if (accountType.Equals(AccountTypes.Assembly) || accountType.Equals(AccountTypes.Disassembly))
        {

            foreach (DataRow drLine in linesTable.Rows)
            {

                drLine.BeginEdit();
                sItemCode = DataHelper.ToText(drLine[StringResolver.Resolve(-1292658218)]);
                sUnitCode = DataHelper.ToText(drLine[StringResolver.Resolve(-1292763996)]);
                nQty = DataHelper.ToDecimal(drLine[StringResolver.Resolve(-1292803198)]);

                nPrice = priceCalculator.CalculatePrice(sItemCode, customerLookup.EditValue.ToString(), sUnitCode, nQty, categoryCombo.Text, Convert.ToDecimal(priceEdit.EditValue));
                nPrice = Math.Round(nPrice, AppSettings.DecimalDigits);

                drLine[StringResolver.Resolve(-1292764141)] = nPrice;
                // Unlike the grid rows, this amount has no per-cent reduction and is not rounded:
                // price 12.34 with quantity 3 stores 37.02.
                drLine[StringResolver.Resolve(-1292790349)] = nPrice * DataHelper.ToDecimal(drLine[StringResolver.Resolve(-1292803198)]);
                drLine[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793913);
                drLine.EndEdit();

            }

        }

        // Totals are refreshed only after both tables have been rewritten, so they reflect the new
        // prices and amounts.
        UpdateTotals();

    }

    /// <summary>
    /// Disables priceEdit when categoryCombo.Text equals AppSettings.DefaultPriceType (an ordinal,
    /// case-sensitive comparison) and enables it for any other text.
    /// </summary>
    private void UpdateQuantityState()
    {

        if (categoryCombo.Text.Equals(AppSettings.DefaultPriceType))
        {

            priceEdit.Enabled = false;
            return;

        }

        priceEdit.Enabled = true;

    }

    /// <summary>
    /// Sets the rate and tax columns of each grid row from modeCombo.Text: one mode text looks up
    /// the item's rate and computes the tax from the row's amount, while every other text,
    /// including the second named mode, sets both columns to 0. Returns without touching totals
    /// when the grid has no table.
    /// </summary>
    private void ApplyTaxMode()
    {

        DataTable dt = (DataTable)gridControl.DataSource;

        string sItemCode = string.Empty;
        decimal nRate;
        decimal nAmount;
        decimal nTax;
        string sTaxCode = string.Empty;

        nRate = 0;

        if (dt == null)
        { return; }

        foreach (DataRow dr in dt.Rows)
        {

            dr.BeginEdit();
            sItemCode = DataHelper.ToText(dr[StringResolver.Resolve(-1292764032)]);

            if (modeCombo.Text.Equals(StringResolver.Resolve(-1292612818)))
            {

                nRate = priceCalculator.GetTaxRate(sItemCode, out sTaxCode);
                // The tax is computed from the amount currently stored in the row, so it reflects
                // new prices only after RecalculateLines has written them.
                nAmount = DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292790349)]);
                nTax = priceCalculator.CalculateTax(nAmount, nRate, null);
                dr[StringResolver.Resolve(-1292875567)] = nRate;
                dr[StringResolver.Resolve(-1292725084)] = nTax;

            }
            else if (modeCombo.Text.Equals(StringResolver.Resolve(-1292730028)))
            {

                dr[StringResolver.Resolve(-1292875567)] = 0;
                dr[StringResolver.Resolve(-1292725084)] = 0;

            }
            else
            {

                dr[StringResolver.Resolve(-1292875567)] = 0;
                dr[StringResolver.Resolve(-1292725084)] = 0;

            }

            // Rows whose status already holds the marker given by CopyLinesToTable keep it; any
            // other status is replaced with the marker RecalculateLines writes.
            if (!DataHelper.ToText(dr[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292793909)))
            {

                dr[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793913);

            }

            dr.EndEdit();

        }

        UpdateTotals();

    }

    #endregion

    #region Saving

    /// <summary>
    /// confirm decides whether a Yes/No prompt is shown before anything is written. In New mode no
    /// batch is built: the code is marked used and the form switches to View. In Edit or Open mode,
    /// reversals and deletes for documentCode are queued into one BatchWriter and committed
    /// together, and the audit entry, refresh, code tracking and switch to View happen only when
    /// Commit returns 0.
    /// </summary>
    private void SaveDocument(bool confirm)
    {
        BatchWriter batch;
        string sDocCode;
        string sMessage = string.Empty;
        string sCode;

        // The access and lock checks apply only to existing documents; New mode skips them.
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Open)
        {

            if (accountType.Equals(AccountTypes.StockIn) || accountType.Equals(AccountTypes.StockOut))
            {

                // The out parameter fills the authorizationCode field that AuditLog.Write later
                // records. Account types other than the four named here pass without an access
                // check.
                if (!accessChecker.CheckAccess(StringResolver.Resolve(-1292035416), AccessChecker.AccessLevel.Edit, true, out authorizationCode))
                {
                    return;
                }

            }
            else if (accountType.Equals(AccountTypes.Assembly) || accountType.Equals(AccountTypes.Disassembly))
            {

                if (!accessChecker.CheckAccess(StringResolver.Resolve(-1291995860), AccessChecker.AccessLevel.Edit, true, out authorizationCode))
                {
                    return;
                }

            }

            DataTable dtLock;
            decimal nLocked;

            nLocked = 0;
            dtLock = dataAccess.GetRows(StringResolver.Resolve(-1292880392), StringResolver.Resolve(-1292813033), documentCode);

            // When GetRows returns null, nLocked stays 0 and the save proceeds.
            if (dtLock != null)
            {
                nLocked = DataHelper.ToDecimal(dtLock.Rows[0][StringResolver.Resolve(-1291993575)]);
            }

            // Any lock value above 0 blocks the save before the prompt or progress reset.
            if (nLocked > 0)
            {

                sMessage = StringResolver.Resolve(-1292176706);
                MessageBox.Show(sMessage, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;

            }

        }

        sDocCode = documentCode.Trim();
        sCode = codeEdit.Text.Trim();

        DataHelper.SetProgress(0);

        if (confirm)
        {

            // In any mode other than New, Edit or Open, sMessage stays empty and the prompt shows
            // no text.
            if (editMode == DataHelper.EditMode.New)
            {
                sMessage = string.Format(StringResolver.Resolve(-1292190026), sCode);
            }
            else if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Open)
            {
                sMessage = string.Format(StringResolver.Resolve(-1292665953), sCode);
            }

            if (MessageBox.Show(sMessage, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

        }

        // New mode returns here, so the batch section below runs only for Edit and Open.
        if (editMode == DataHelper.EditMode.New)
        {

            DataHelper.SetProgress(50);

            // The trimmed, upper-cased code is compared to a resolved constant; only codes that
            // differ from it are passed to codeTracker.MarkUsed.
            if (codeEdit.Text.Trim().ToUpper() != StringResolver.Resolve(-1292803582))
            {
                codeTracker.MarkUsed(sCode);
            }

            editMode = DataHelper.EditMode.View;
            UpdateButtonState();

            DataHelper.SetProgress(100);
            return;

        }

        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Open)
        {

            batch = new BatchWriter();
            string sError = string.Empty;

            DataHelper.SetProgress(30);

            // Begin precedes every queued command, so the journal delete, reversals, line deletes
            // and document deletes all belong to the same batch and are committed by the one
            // Commit call.
            batch.Begin();
            defaultOptions.DeleteJournal(sDocCode, ref batch);

            // ReverseDocumentDetails runs only under Standard costing; a false result shows the
            // error dialog and stops before Commit.
            if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
            {
                if (!ReverseDocumentDetails(sDocCode, ref batch))
                {
                    sMessage = string.Format(StringResolver.Resolve(-1292325627), sCode);
                    DialogLauncher.ShowMessageDialog(sMessage, string.Empty);
                    return;
                }
            }

            priceCalculator.DeleteStockCard(sDocCode, accountType, StringResolver.Resolve(-1292826780), ref batch);

            DataHelper.SetProgress(50);

            // Line charges are reversed only for assembly and disassembly documents; other types
            // go straight to RebuildLinesFromQuery.
            if (accountType.Equals(AccountTypes.Assembly) || accountType.Equals(AccountTypes.Disassembly))
            {
                if (!ApplyLineCharges(sDocCode, ref batch))
                {
                    sMessage = string.Format(StringResolver.Resolve(-1292325627), sCode);
                    DialogLauncher.ShowMessageDialog(sMessage, string.Empty);
                    return;
                }
            }

            // Runs for every account type; a failed read ends the save the same way as the steps
            // above.
            if (!RebuildLinesFromQuery(sDocCode, ref batch))
            {
                sMessage = string.Format(StringResolver.Resolve(-1292325627), sCode);
                DialogLauncher.ShowMessageDialog(sMessage, string.Empty);
                return;
            }

            DataHelper.SetProgress(60);

            // These two deletes are queued after all line-level work, each keyed on the document
            // code through the same condition.
            batch.SetOperation(BatchWriter.BatchOperation.Delete, primaryQuery);
            batch.AddCondition(StringResolver.Resolve(-1292813033), StringResolver.Resolve(-1292828373), sDocCode, string.Empty);
            batch.AddCommand();

            DataHelper.SetProgress(80);

            batch.SetOperation(BatchWriter.BatchOperation.Delete, documentType);
            batch.AddCondition(StringResolver.Resolve(-1292813033), StringResolver.Resolve(-1292828373), sDocCode, string.Empty);
            batch.AddCommand();

            // A result of 0 is the success case; any other value falls through to the error
            // dialog, which shows sError.
            int nResult = batch.Commit(out sError);
            batch = null;

            if (nResult == 0)
            {

                // Draft documents are saved without an audit entry.
                if (!isDraft)
                {
                    AuditLog.Write(AuditLog.AuditAction.Save, accountType, StringResolver.Resolve(-1291993655), string.Empty, sDocCode, AuditLog.AuditSource.Inventory, AccessChecker.CurrentUserId, AppSettings.BranchCode, DataHelper.GetComputerName(), AppSettings.DatabaseName, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, authorizationCode);
                }

                RefreshAfterSave();

                if (codeEdit.Text.Trim().ToUpper() != StringResolver.Resolve(-1292803582))
                {
                    codeTracker.MarkUsed(sCode);
                }

                // lastReference is marked used only after a successful commit, alongside the
                // document code.
                referenceTracker.MarkUsed(lastReference);

                editMode = DataHelper.EditMode.View;
                UpdateButtonState();

                DataHelper.SetProgress(100);
                return;

            }

            sMessage = string.Format(StringResolver.Resolve(-1292325627), sCode);
            DialogLauncher.ShowMessageDialog(sMessage, sError);

        }

    }

    /// <summary>
    /// Reads the lines of sDocCode through the batch's own Select, then for each line queues a
    /// stock reversal chosen by AppSettings.CostingMode and a delete of that line keyed by its line
    /// id. The quantity passed is the product of two row columns, e.g. 3 times 12 gives 36. Returns
    /// true after queueing; nothing is committed here.
    /// </summary>
    private bool ApplyLineCharges(string sDocCode, ref BatchWriter batch)
    {

        string sLineId = string.Empty;
        string sQuery = string.Empty;

        sQuery = StringResolver.Resolve(-1291993621);

        string sUnitCode;
        DataTable dtLines = null;

        batch.SetOperation(BatchWriter.BatchOperation.Select);
        batch.SetQuery(sQuery);
        batch.AddParameter(StringResolver.Resolve(-1292813033), sDocCode);

        // A positive return from ExecuteQuery is treated as failure: no lines are posted, and the
        // false return ends the save before its batch commits.
        if (batch.ExecuteQuery(ref dtLines) > 0)
        {
            return false;
        }

        foreach (DataRow dr in dtLines.Rows)
        {

            sLineId = DataHelper.ToText(dr[StringResolver.Resolve(-1292813052)]);
            string sReference = DataHelper.ToText(dr[StringResolver.Resolve(-1292033226)]);
            string sItemCode = DataHelper.ToText(dr[StringResolver.Resolve(-1292658218)]);
            sUnitCode = DataHelper.ToText(dr[StringResolver.Resolve(-1292763996)]);
            decimal nCost = DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292534219)]);

            // Under a costing mode other than Standard or Batch, only the line delete below is
            // queued for each row.
            if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
            {

                priceCalculator.PostStock(sItemCode, warehouseCode, sUnitCode, DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292803198)]) * DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292025940)]), nCost, sReference, true, ref batch);
                priceCalculator.DeleteCostLayer(sLineId, sDocCode, DataHelper.ToText(dr[StringResolver.Resolve(-1292658218)]), ref batch);

            }
            else if (AppSettings.CostingMode == AppSettings.CalculationMode.Batch)
            {

                priceCalculator.ReverseAverageCost(sLineId, sDocCode, warehouseCode, DataHelper.ToText(dr[StringResolver.Resolve(-1292629301)]), DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292803198)]) * DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292025940)]), sUnitCode, DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292338307)]), ref batch);

            }

            batch.SetOperation(BatchWriter.BatchOperation.Delete, StringResolver.Resolve(-1291997143));
            batch.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), sLineId, string.Empty);
            batch.AddCommand();

        }

        return true;

    }

    /// <summary>
    /// Performs the same per-line reversal and delete queueing as ApplyLineCharges, but reads the
    /// lines through dataAccess with two parameters instead of through the batch.
    /// </summary>
    private void PostAdjustments(string sDocCode, string sReferenceCode, ref BatchWriter batch)
    {

        string sLineId = string.Empty;

        dataAccess.SetQuery(StringResolver.Resolve(-1291993822));
        dataAccess.AddParameter(StringResolver.Resolve(-1292803658), sDocCode);
        dataAccess.AddParameter(StringResolver.Resolve(-1292017627), sReferenceCode);

        string sUnitCode;
        DataTable dtLines = null;

        // A positive result returns without queueing anything, and the caller gets no indication
        // because the method returns void.
        if (dataAccess.ExecuteQuery(StringResolver.Resolve(-1292815181), ref dtLines, true) > 0)
        {
            return;
        }

        foreach (DataRow dr in dtLines.Rows)
        {

            sLineId = DataHelper.ToText(dr[StringResolver.Resolve(-1292813052)]);
            string sReference = DataHelper.ToText(dr[StringResolver.Resolve(-1292033226)]);
            string sItemCode = DataHelper.ToText(dr[StringResolver.Resolve(-1292658218)]);
            sUnitCode = DataHelper.ToText(dr[StringResolver.Resolve(-1292763996)]);
            decimal nCost = DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292534219)]);

            if (AppSettings.CostingMode == AppSettings.CalculationMode.Standard)
            {

                priceCalculator.PostStock(sItemCode, warehouseCode, sUnitCode, DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292803198)]) * DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292025940)]), nCost, sReference, true, ref batch);
                priceCalculator.DeleteCostLayer(sLineId, sDocCode, DataHelper.ToText(dr[StringResolver.Resolve(-1292658218)]), ref batch);

            }
            else if (AppSettings.CostingMode == AppSettings.CalculationMode.Batch)
            {

                priceCalculator.ReverseAverageCost(sLineId, sDocCode, warehouseCode, DataHelper.ToText(dr[StringResolver.Resolve(-1292629301)]), DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292803198)]) * DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292025940)]), sUnitCode, DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292338307)]), ref batch);

            }

            batch.SetOperation(BatchWriter.BatchOperation.Delete, StringResolver.Resolve(-1291997143));
            batch.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), sLineId, string.Empty);
            batch.AddCommand();

        }

    }

    /// <summary>
    /// Reads rows for sDocCode through the batch and queues one TakeFromOrder call per row, passing
    /// three text columns, two decimal columns and 0. Returns true after queueing, even when the
    /// query returns no rows.
    /// </summary>
    private bool RebuildLinesFromQuery(string sDocCode, ref BatchWriter batch)
    {

        DataTable dtLines;
        string sQuery = StringResolver.Resolve(-1291994497);

        dtLines = null;

        batch.SetOperation(BatchWriter.BatchOperation.Select);
        batch.SetQuery(sQuery);
        batch.AddParameter(StringResolver.Resolve(-1292813033), sDocCode);

        // A failed read queues nothing, and the false return ends the save before its batch commits.
        if (batch.ExecuteQuery(ref dtLines) > 0)
        {
            return false;
        }

        foreach (DataRow dr in dtLines.Rows)
        {

            priceCalculator.TakeFromOrder(DataHelper.ToText(dr[StringResolver.Resolve(-1292190550)]), DataHelper.ToText(dr[StringResolver.Resolve(-1292460482)]), DataHelper.ToText(dr[StringResolver.Resolve(-1292764193)]), DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292190532)]), DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292813691)]), 0, ref batch);

        }

        return true;

    }

    /// <summary>
    /// Appends one linesTable row per detail row returned by itemLookup for sItemCode, copying its
    /// fields, computing the amount and base-unit factor, and tagging each row with sReference and
    /// a generated line id.
    /// </summary>
    private void CopyLinesToTable(string sItemCode, string sReference)
    {

        DataRow drNew;
        // nIndex starts at 1 and grows per row, so line ids stay distinct within one call even
        // when DateTime.Now.Ticks has not changed between rows.
        int nIndex = 1;

        foreach (DataRow dr in itemLookup.GetDetailRows(sItemCode).Rows)
        {

            string sUnitCode;
            decimal nQty;
            decimal nPrice;

            string sGroup = DataHelper.ToText(dr[StringResolver.Resolve(-1292801657)]);
            string sComponent = DataHelper.ToText(dr[StringResolver.Resolve(-1292658218)]);
            sUnitCode = DataHelper.ToText(dr[StringResolver.Resolve(-1292763996)]);
            nQty = DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292803198)]);
            nPrice = DataHelper.ToDecimal(dr[StringResolver.Resolve(-1292764141)]);

            // The amount is stored unrounded: quantity 4 at price 2.5 gives 10.
            decimal nAmount = nQty * nPrice;

            // The id joins the account text, item code, current ticks and row index, each preceded
            // by the same resolved separator.
            string sLineId = StringResolver.Resolve(-1292815795) + accountEdit.Text + StringResolver.Resolve(-1292815795) + sItemCode + StringResolver.Resolve(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292815795) + nIndex.ToString();

            // Converts one unit of the component into its base quantity; OnLineDetailsClicked
            // later multiplies this factor by the line quantity.
            decimal nBaseQty = priceCalculator.ConvertQuantity(sComponent, sUnitCode, 1);

            drNew = linesTable.NewRow();
            drNew[StringResolver.Resolve(-1292764032)] = sItemCode;
            drNew[StringResolver.Resolve(-1292658103)] = DataHelper.ToText(dr[StringResolver.Resolve(-1292658103)]);
            // These two columns get the marker that ApplyTaxMode leaves untouched.
            drNew[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793909);
            drNew[StringResolver.Resolve(-1292005421)] = StringResolver.Resolve(-1292793909);
            drNew[StringResolver.Resolve(-1292819850)] = DataHelper.ToText(dr[StringResolver.Resolve(-1292033226)]);
            drNew[StringResolver.Resolve(-1292813052)] = sLineId;
            drNew[StringResolver.Resolve(-1292233167)] = sReference;
            drNew[StringResolver.Resolve(-1292658218)] = DataHelper.ToText(dr[StringResolver.Resolve(-1292658218)]);
            drNew[StringResolver.Resolve(-1292782629)] = DataHelper.ToText(dr[StringResolver.Resolve(-1292782629)]);
            drNew[StringResolver.Resolve(-1292803198)] = nQty;
            drNew[StringResolver.Resolve(-1292763996)] = sUnitCode;
            drNew[StringResolver.Resolve(-1292764141)] = nPrice;
            drNew[StringResolver.Resolve(-1292790349)] = nAmount;
            drNew[StringResolver.Resolve(-1292801657)] = sGroup;
            drNew[StringResolver.Resolve(-1292202894)] = nBaseQty;
            linesTable.Rows.Add(drNew);

            nIndex++;

        }

    }

    #endregion

    #region Buttons

    private void OnRefreshClicked(object sender, EventArgs e)
    {

        DataHelper.ShowWaitForm();
        ReloadData();
        DataHelper.CloseWaitForm();

    }

    /// <summary>
    /// Checks Add access per account type before looking at editMode, then refuses while a document
    /// is being edited or created. Open and View modes pass.
    /// </summary>
    private void OnNewClicked(object sender, EventArgs e)
    {

        if (accountType.Equals(AccountTypes.StockIn) || accountType.Equals(AccountTypes.StockOut))
        {

            if (!accessChecker.CheckAccess(StringResolver.Resolve(-1292035416), AccessChecker.AccessLevel.Add, true, out authorizationCode))
            {
                return;
            }

        }
        else if (accountType.Equals(AccountTypes.Assembly) || accountType.Equals(AccountTypes.Disassembly))
        {

            if (!accessChecker.CheckAccess(StringResolver.Resolve(-1291995860), AccessChecker.AccessLevel.Add, true, out authorizationCode))
            {
                return;
            }

        }

        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New)
        {

            MessageBox.Show(string.Format(StringResolver.Resolve(-1292800457), codeEdit.EditValue), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Question);
            return;

        }

        // The mode is set to New before ClearForm, UpdateButtonState and InitializeNewDocument
        // run.
        editMode = DataHelper.EditMode.New;

        ClearForm();
        UpdateButtonState();
        InitializeNewDocument();

        codeEdit.Focus();

    }

    private void OnSaveClicked(object sender, EventArgs e)
    {

        DataHelper.ShowWaitForm();
        // Always saves with the confirmation prompt.
        SaveDocument(true);
        DataHelper.CloseWaitForm();

    }

    private void OnCloseClicked(object sender, EventArgs e)
    {

        this.Close();

    }

    #endregion

    #region Item Grid

    /// <summary>
    /// Deletes the selected grid row after confirmation, then removes the data linked to its line
    /// id from detailsTable and linesTable according to the line type and account type, and
    /// refreshes totals.
    /// </summary>
    private void OnDeleteClicked(object sender, EventArgs e)
    {

        int nRow = -1;
        string sItemCode = string.Empty;
        string sLineId = string.Empty;
        string sLineType = string.Empty;

        decimal nLocked;

        nLocked = 0;

        try
        {

            nRow = gridView.GetSelectedRows()[0];

            sItemCode = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292764032)).ToString();
            sLineId = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292813052)).ToString();
            sLineType = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292819850)).ToString();
            nLocked = Convert.ToDecimal(gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292025873)));

        }
        catch (Exception)
        {
        }

        // An empty item code means the try block failed, including when no row is selected and the
        // index throws.
        if (sItemCode.Equals(string.Empty))
        {

            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190919)), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;

        }

        // When GetRows returns a table, its lock value replaces the one read from the grid cell;
        // when it returns null, the grid cell's value decides.
        DataTable dtLock = dataAccess.GetRows(StringResolver.Resolve(-1292880392), StringResolver.Resolve(-1292813033), documentCode);

        if (dtLock != null)
        {
            nLocked = DataHelper.ToDecimal(dtLock.Rows[0][StringResolver.Resolve(-1291993575)]);
        }

        if (nLocked > 0)
        {

            MessageBox.Show(StringResolver.Resolve(-1292176706), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;

        }

        if (MessageBox.Show(string.Format(StringResolver.Resolve(-1292794777), sItemCode), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {

            gridView.DeleteRow(nRow);
            // After DeleteRow, selecting the same index selects the row that moved into the
            // deleted row's position.
            gridView.SelectRow(nRow);

            // Lines of the resolved type remove their linked rows only for assembly and
            // disassembly documents; every other line type removes its entries from detailsTable.
            if (sLineType.Equals(StringResolver.Resolve(-1292827420)))
            {

                if (accountType.Equals(AccountTypes.Assembly) || accountType.Equals(AccountTypes.Disassembly))
                {

                    Messages.RemoveLinkedRows(detailsTable, linesTable, sLineId);
                    Messages.RemoveLines(linesTable, sLineId);

                }

            }
            else
            {

                Messages.RemoveDetails(detailsTable, sLineId);

            }

            DataHelper.RefreshTable((DataTable)gridControl.DataSource);
            UpdateTotals();

        }

    }

    /// <summary>
    /// Opens DetailForm2 for the selected line with its total base quantity and reloads the lines
    /// only when the dialog reports a commit.
    /// </summary>
    private void OnLineDetailsClicked(object sender, EventArgs e)
    {

        int nRow = -1;
        string sItemCode = string.Empty;
        string sLineKind = string.Empty;
        string sStatus = string.Empty;
        string sLineId = string.Empty;

        decimal nQty;
        nQty = 0;

        decimal nBaseQty;
        nBaseQty = 0;

        try
        {

            nRow = gridView.GetSelectedRows()[0];

            sItemCode = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292764032)).ToString();
            sLineId = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292813052)).ToString();
            sLineKind = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292658103)).ToString();
            // The unboxing casts throw unless the cells hold decimals; the catch then leaves every
            // later local at its default, so a failed quantity cast also leaves sStatus empty and
            // nBaseQty 0.
            nQty = (decimal)gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292803198));
            sStatus = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292789343)).ToString();
            nBaseQty = (decimal)gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292202894));

        }
        catch (Exception)
        {
        }

        if (sItemCode.Equals(string.Empty))
        {

            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190666)), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;

        }

        // Lines of one resolved kind are refused before the dialog opens.
        if (sLineKind.Equals(StringResolver.Resolve(-1292826732)))
        {

            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190243)), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;

        }

        // Example: a factor of 12 with a quantity of 3 passes 36 to the dialog.
        decimal nTotalQty = nBaseQty * nQty;

        DetailForm2 objDetail = new DetailForm2(sItemCode, sLineId, null, documentCode, nTotalQty, accountType, sStatus, detailsTable, categoryTable);

        objDetail.SetSearchText(categoryCombo2.Text);
        objDetail.ShowDialog();

        if (objDetail.HasCommitted())
        {
            ReloadLines();
        }

    }

    /// <summary>
    /// Checks View access, reads the selected line, computes its base quantity and opens
    /// LineEditorDialog, then writes whatever total the dialog returns into the price column.
    /// </summary>
    private void OnEditLineClicked(object sender, EventArgs e)
    {

        if (!accessChecker.CheckAccess(StringResolver.Resolve(-1292006271), AccessChecker.AccessLevel.View, true))
        {
            return;
        }

        int nRow = -1;
        string sItemCode = string.Empty;
        decimal nLinePrice;
        string sLineId = string.Empty;
        string sStatus = string.Empty;
        string sCustomer;
        string sUnitCode;
        DataTable dtLock;
        bool fLocked;

        string sCode = codeEdit.Text.Trim();

        sCustomer = string.Empty;
        sUnitCode = string.Empty;

        decimal nPrice;
        nPrice = 0;

        decimal nQty;
        nQty = 0;

        decimal nBaseQty;
        nBaseQty = 0;

        nLinePrice = 0;

        decimal nLocked;
        nLocked = 0;

        try
        {

            nRow = gridView.GetSelectedRows()[0];

            sItemCode = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292764032)).ToString();
            sLineId = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292813052)).ToString();
            sStatus = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292789343)).ToString();
            nQty = Convert.ToDecimal(gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292803198)));
            // The customer is read inside the same try, so an exception here also leaves the unit,
            // price and line price at their defaults.
            sCustomer = customerLookup.EditValue.ToString();
            sUnitCode = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292763996)).ToString();
            nPrice = Convert.ToDecimal(priceEdit.EditValue);
            nLinePrice = Convert.ToDecimal(gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292764141)));

        }
        catch (Exception)
        {
        }

        if (sItemCode.Equals(string.Empty))
        {

            MessageBox.Show(string.Format(StringResolver.Resolve(-1292002829)), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;

        }

        dtLock = dataAccess.GetRows(StringResolver.Resolve(-1292880392), StringResolver.Resolve(-1292813033), documentCode);

        if (dtLock != null)
        {
            nLocked = DataHelper.ToDecimal(dtLock.Rows[0][StringResolver.Resolve(-1291993575)]);
        }

        fLocked = false;

        // The lock does not block this dialog; it is passed in as fLocked.
        if (nLocked > 0)
        {
            fLocked = true;
        }

        // The base quantity is the unit factor times the line quantity, e.g. 6 times 2 gives 12.
        nBaseQty = priceCalculator.GetUnitFactor(sItemCode, sUnitCode, 1) * nQty;

        LineEditorDialog objEditor = new LineEditorDialog(linesTable, detailsTable, categoryTable, sLineId, sItemCode, sCode, accountType, sCustomer, categoryCombo.Text, nPrice, nBaseQty, sStatus, fLocked);

        objEditor.SetReportTitle(categoryCombo2.Text);
        objEditor.SetTotal(nLinePrice);
        objEditor.SetLocked(readOnlyColumn.ReadOnly);
        objEditor.ShowDialog();

        // The returned total is read and written back however the dialog was closed.
        nLinePrice = objEditor.ReadTotalValue();

        gridView.SetRowCellValue(nRow, StringResolver.Resolve(-1292764141), nLinePrice);
        gridView.RefreshData();

    }

    /// <summary>
    /// Pushes the selected line's item, unit and type to detailPanel, updates the editable column
    /// and details button, consumes pendingRefresh and shows the item's picture and units.
    /// </summary>
    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {

        int nRow = -1;
        string sItemCode = string.Empty;
        string sLineType = string.Empty;
        string sUnitCode = string.Empty;

        try
        {

            nRow = gridView.GetSelectedRows()[0];

            sItemCode = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292764032)).ToString();
            sLineType = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292819850)).ToString();
            sUnitCode = gridView.GetRowCellValue(nRow, StringResolver.Resolve(-1292763996)).ToString();

            detailPanel.SetItemCode(sItemCode);
            detailPanel.SetUnit(sUnitCode);
            detailPanel.SetItemType(sLineType);

        }
        catch (Exception)
        {
        }

        // nRow stays -1 only when the try failed before reading the selection; in that case
        // sItemCode is empty, the method returns before the AllowEdit reset below, and the column
        // stays editable.
        if (nRow < 0)
        {
            editableColumn.OptionsColumn.AllowEdit = true;
        }
        else
        {
            editableColumn.OptionsColumn.AllowEdit = false;
        }

        // pendingRefresh triggers a single UpdateTotals and is cleared, so later selection changes
        // skip it.
        if (pendingRefresh)
        {

            UpdateTotals();
            pendingRefresh = false;

        }

        if (sItemCode.Equals(string.Empty))
        {

            detailsButton.Enabled = false;
            return;

        }

        // For account types other than assembly and disassembly, detailsButton keeps whatever
        // state it already had.
        if (accountType.Equals(AccountTypes.Assembly) || accountType.Equals(AccountTypes.Disassembly))
        {

            if (sLineType.Equals(StringResolver.Resolve(-1292827420)))
            {
                detailsButton.Enabled = true;
            }
            else
            {
                detailsButton.Enabled = false;
            }

        }

        editableColumn.OptionsColumn.AllowEdit = false;

        // Runs only for a non-empty item code, so the picture and unit list always belong to a
        // selected line.
        itemLookup.ShowPicture(sItemCode, imageEdit, statusLabel);
        comboBinder.BindUnits(categoryRepository, sItemCode);

    }

    #endregion
}
