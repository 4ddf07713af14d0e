using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

public sealed partial class CostingForm : XtraForm
{
private void LoadItems(string documentKey)
{
    this.SqlExecutor.SetCommand(StringResolver.Get(-1292011650));
    this.SqlExecutor.AddParameter(StringResolver.Get(-1292803658), documentKey);
    int num = 0;
    System.Data.DataTable dataTable = null;
    int num2 = this.SqlExecutor.ExecuteQuery(StringResolver.Get(-1292815181), ref dataTable, true);
    // A non-zero result from ExecuteQuery means the query failed. The method returns before the
    // cached rows are reset, so the previous grid contents stay bound.
    if (num2 > 0)
    {
        return;
    }
    // The cache is cleared only after a successful query. An empty or null result therefore leaves
    // an empty grid.
    this.ResetCachedRows();
    if (dataTable != null)
    {
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            System.Data.DataRow dataRow = this.cachedRows.NewRow();
            // The numeric part of each row key is read here so that idSequence can follow the
            // largest one. A key with no digits fails the Int32 conversion here.
            num = System.Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292813052)])));
            dataRow[StringResolver.Get(-1292813052)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292813052)]);
            // Only rows loaded for an import that is also a return get the second state value.
            // Every other combination gets the same value as a non-import.
            if (!this.isImport)
            {
                dataRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
            }
            else if (this.isReturn)
            {
                dataRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292127580);
            }
            else
            {
                dataRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
            }
            dataRow[StringResolver.Get(-1292658103)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292658103)]);
            dataRow[StringResolver.Get(-1292819850)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292819850)]);
            dataRow[StringResolver.Get(-1292803230)] = DataHelper.ToInteger(dataTable.Rows[i][StringResolver.Get(-1292803230)]);
            dataRow[StringResolver.Get(-1292764032)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292764032)]);
            dataRow[StringResolver.Get(-1292803198)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292803198)]);
            dataRow[StringResolver.Get(-1292025861)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292803198)]);
            dataRow[StringResolver.Get(-1292202932)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292745066)]);
            dataRow[StringResolver.Get(-1292202819)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292202819)]);
            dataRow[StringResolver.Get(-1292763996)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292763996)]);
            dataRow[StringResolver.Get(-1292764141)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292764141)]);
            dataRow[StringResolver.Get(-1292874886)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292874886)]);
            dataRow[StringResolver.Get(-1292875628)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292875628)]);
            dataRow[StringResolver.Get(-1292875691)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292875691)]);
            dataRow[StringResolver.Get(-1292875758)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292875758)]);
            dataRow[StringResolver.Get(-1292790349)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292790349)]);
            dataRow[StringResolver.Get(-1292790349)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292790349)]);
            dataRow[StringResolver.Get(-1292875567)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292875567)]);
            dataRow[StringResolver.Get(-1292202913)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292202913)]);
            dataRow[StringResolver.Get(-1292219442)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292219442)]);
            dataRow[StringResolver.Get(-1292764251)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292764251)]);
            dataRow[StringResolver.Get(-1292825454)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292825454)]);
            dataRow[StringResolver.Get(-1292658086)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292658086)]);
            // The commission is computed from the values in the source row, not from the columns
            // already copied into dataRow.
            dataRow[StringResolver.Get(-1292725084)] = this.PricingCalculator.CalculateCommission(DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292790349)]), DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292875567)]), DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292657885)]));
            dataRow[StringResolver.Get(-1292658063)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292658063)]);
            dataRow[StringResolver.Get(-1292658165)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292740312)]);
            dataRow[StringResolver.Get(-1292663351)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292663351)]);
            dataRow[StringResolver.Get(-1292022872)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292022872)]);
            dataRow[StringResolver.Get(-1292022856)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292022856)]);
            dataRow[StringResolver.Get(-1292022968)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292022968)]);
            dataRow[StringResolver.Get(-1292022952)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292022952)]);
            dataRow[StringResolver.Get(-1292742063)] = DataHelper.ToDateTime(dataTable.Rows[i][StringResolver.Get(-1292742063)]);
            // A suffix is appended to the text column only when the row's status column matches
            // one of the two compared values. Any other status copies the text unchanged.
            if (DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292022872)]).Equals(StringResolver.Get(-1292826780)))
            {
                dataRow[StringResolver.Get(-1292782629)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292782629)]) + StringResolver.Get(-1292012543);
            }
            else if (DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292022872)]).Equals(StringResolver.Get(-1292826692)))
            {
                dataRow[StringResolver.Get(-1292782629)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292782629)]) + StringResolver.Get(-1292012515);
            }
            else
            {
                dataRow[StringResolver.Get(-1292782629)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292782629)]);
            }
            dataRow[StringResolver.Get(-1292202894)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292202894)]);
            dataRow[StringResolver.Get(-1292744732)] = DataHelper.ToDbValue(dataTable.Rows[i][StringResolver.Get(-1292744732)]);
            dataRow[StringResolver.Get(-1292660283)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292660283)]);
            dataRow[StringResolver.Get(-1292745024)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292657885)]);
            dataRow[StringResolver.Get(-1292203008)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292875567)]);
            dataRow[StringResolver.Get(-1292025973)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292025973)]);
            this.cachedRows.Rows.Add(dataRow);
            // idSequence only ever rises in this loop, and it is not reset beforehand. After a
            // load it holds at least the largest numeric key seen so far.
            if (num > this.idSequence)
            {
                this.idSequence = num;
            }
        }
    }
    // The grid is rebound to the refreshed cache before the totals are recomputed, so the totals
    // read the new rows.
    this.gridControl.DataSource = this.cachedRows;
    this.UpdateTotals();
    dataTable = null;
}
private void LoadSummaryRows(string documentKey)
{
    this.SqlExecutor.SetCommand(StringResolver.Get(-1292184486));
    this.SqlExecutor.AddParameter(StringResolver.Get(-1292803658), documentKey);
    System.Data.DataTable dataTable = null;
    int num = this.SqlExecutor.ExecuteQuery(StringResolver.Get(-1292815181), ref dataTable, true);
    if (num > 0)
    {
        return;
    }
    this.ResetItemTable();
    if (dataTable != null)
    {
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            System.Data.DataRow dataRow = this.itemTable.NewRow();
            dataRow[StringResolver.Get(-1292813052)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292813052)]);
            dataRow[StringResolver.Get(-1292234194)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292234194)]);
            dataRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
            dataRow[StringResolver.Get(-1292764032)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292764032)]);
            dataRow[StringResolver.Get(-1292149093)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292149093)]);
            dataRow[StringResolver.Get(-1292193815)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292193815)]);
            dataRow[StringResolver.Get(-1292764141)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292764141)]);
            this.itemTable.Rows.Add(dataRow);
        }
    }
    dataTable = null;
}
private void LoadGroupRows(string documentKey)
{
    this.SqlExecutor.SetCommand(StringResolver.Get(-1292184526));
    // The rows are filtered by the current text of categoryCombo, not by documentKey. LoadHeader
    // sets that combo, so it must run first for the filter to match the document.
    this.SqlExecutor.AddParameter(StringResolver.Get(-1292534707), this.categoryCombo.Text);
    System.Data.DataTable dataTable = null;
    int num = this.SqlExecutor.ExecuteQuery(StringResolver.Get(-1292815181), ref dataTable, true);
    if (num > 0)
    {
        return;
    }
    this.ResetGroupTable();
    if (dataTable != null)
    {
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            System.Data.DataRow dataRow = this.groupTable.NewRow();
            dataRow[StringResolver.Get(-1292813052)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292813052)]);
            dataRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
            dataRow[StringResolver.Get(-1292764032)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292764032)]);
            dataRow[StringResolver.Get(-1292149093)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292149093)]);
            dataRow[StringResolver.Get(-1292764141)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292764141)]);
            this.groupTable.Rows.Add(dataRow);
        }
    }
    dataTable = null;
}
#if REPEATED_MEMBER
// LoadHeader(String) of CostingForm.Posting.cs is built; LoadRecord there already fills these editors.
private void LoadHeader(string documentKey)
{
    this.SqlExecutor.SetCommand(StringResolver.Get(-1292032693));
    this.SqlExecutor.AddParameter(StringResolver.Get(-1292803658), documentKey);
    this.SqlExecutor.AddParameter(StringResolver.Get(-1292768695), this.companyCode2);
    System.Data.DataTable dataTable = null;
    int num = this.SqlExecutor.ExecuteQuery(StringResolver.Get(-1292815181), ref dataTable, true);
    if (num > 0)
    {
        return;
    }
    // If no header row comes back, every editor and snapshot field keeps its previous value.
    if (dataTable != null && dataTable.Rows.Count > 0)
    {
        this.itemLookup.EditValue = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292803160)]);
        this.snapshotCode = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292181257)]);
        this.snapshotName = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292026482)]);
        this.snapshotGroup = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292026465)]);
        this.snapshotUnit = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292026452)]);
        this.accountLookup.EditValue = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292181257)]);
        this.typeCombo.EditValue = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292812728)]);
        this.rateEdit.EditValue = DataHelper.ToDecimal(dataTable.Rows[0][StringResolver.Get(-1292803073)]);
        this.categoryCombo.EditValue = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292199449)]);
        this.focusEdit.EditValue = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292807592)]);
        this.baseAmountEdit.EditValue = DataHelper.ToDecimal(dataTable.Rows[0][StringResolver.Get(-1292782082)]);
        this.percentEdit.EditValue = DataHelper.ToDecimal(dataTable.Rows[0][StringResolver.Get(-1292209551)]);
        this.totalEdit.EditValue = DataHelper.ToDecimal(dataTable.Rows[0][StringResolver.Get(-1292875567)]);
        this.costEdit.EditValue = DataHelper.ToDecimal(dataTable.Rows[0][StringResolver.Get(-1292203579)]);
        this.actionCombo.EditValue = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292745119)]);
        this.discountEdit.EditValue = DataHelper.ToDecimal(dataTable.Rows[0][StringResolver.Get(-1292478179)]);
        // The baseline fields are read from the same columns as the snapshot fields above. The two
        // copies start out equal when the header is loaded.
        this.baselineCode = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292181257)]);
        this.baselineName = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292026482)]);
        this.baselineGroup = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292026465)]);
        this.baselineUnit = DataHelper.ToText(dataTable.Rows[0][StringResolver.Get(-1292026452)]);
        this.markupEdit.EditValue = DataHelper.ToDecimal(dataTable.Rows[0][StringResolver.Get(-1292203979)]);
        this.amountOne = DataHelper.ToDecimal(dataTable.Rows[0][StringResolver.Get(-1292027328)]);
        this.amountTwo = DataHelper.ToDecimal(dataTable.Rows[0][StringResolver.Get(-1292027310)]);
        this.amountThree = DataHelper.ToDecimal(dataTable.Rows[0][StringResolver.Get(-1292027292)]);
        this.amountFour = DataHelper.ToDecimal(dataTable.Rows[0][StringResolver.Get(-1292027274)]);
    }
}
#endif
private void LoadLedgerRows(string documentKey)
{
    this.SqlExecutor.SetCommand(StringResolver.Get(-1292033052));
    this.SqlExecutor.AddParameter(StringResolver.Get(-1292803658), documentKey);
    this.SqlExecutor.AddParameter(StringResolver.Get(-1292727336), this.companyCode2);
    System.Data.DataTable dataTable = null;
    int num = this.SqlExecutor.ExecuteQuery(StringResolver.Get(-1292815181), ref dataTable, true);
    if (num > 0)
    {
        return;
    }
    // The detail table is cleared only after the query succeeds. A failed query keeps the rows
    // already present.
    this.ResetDetailTable();
    if (dataTable != null)
    {
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            System.Data.DataRow dataRow = this.detailTable.NewRow();
            dataRow[StringResolver.Get(-1292813052)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292813052)]);
            dataRow[StringResolver.Get(-1292233167)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292233167)]);
            dataRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
            dataRow[StringResolver.Get(-1292658103)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292658103)]);
            dataRow[StringResolver.Get(-1292819850)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292033226)]);
            dataRow[StringResolver.Get(-1292764032)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292764032)]);
            dataRow[StringResolver.Get(-1292658218)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292658218)]);
            dataRow[StringResolver.Get(-1292782629)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292782629)]);
            dataRow[StringResolver.Get(-1292803198)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292803198)]);
            dataRow[StringResolver.Get(-1292763996)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292763996)]);
            dataRow[StringResolver.Get(-1292025940)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292025940)]);
            dataRow[StringResolver.Get(-1292025924)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.Get(-1292025924)]);
            dataRow[StringResolver.Get(-1292764141)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292764141)]);
            dataRow[StringResolver.Get(-1292790349)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.Get(-1292790349)]);
            this.detailTable.Rows.Add(dataRow);
        }
    }
    dataTable = null;
}
private void RecalculateRows()
{
    System.Data.DataTable dataTable = (System.Data.DataTable)this.gridControl.DataSource;
    string text = string.Empty;
    string text2 = string.Empty;
    string text3 = string.Empty;
    decimal num = 0m;
    decimal num2 = default(decimal);
    // Recalculation runs only when isPosted is set. Otherwise the grid rows and the rate editor's
    // enabled state are left exactly as they were.
    if (!this.isPosted)
    {
        return;
    }
    this.UpdateAmountEnabled();
    if (dataTable == null)
    {
        return;
    }
    foreach (System.Data.DataRow dataRow in dataTable.Rows)
    {
        dataRow.BeginEdit();
        text = DataHelper.ToText(dataRow[StringResolver.Get(-1292764032)]);
        text3 = DataHelper.ToText(dataRow[StringResolver.Get(-1292763996)]);
        num2 = DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292803198)]);
        text2 = DataHelper.ToText(dataRow[StringResolver.Get(-1292658063)]);
        if (text2.Equals(string.Empty))
        {
            // The overload without the extra argument is used when the row's code column is empty.
            // The extended overload receives that code.
            num = this.PricingCalculator.GetPrice(text, ((object)this.itemLookup.EditValue).ToString(), text3, num2, this.typeCombo.Text, System.Convert.ToDecimal(this.rateEdit.EditValue));
        }
        else
        {
            num = this.PricingCalculator.GetPrice(text, ((object)this.itemLookup.EditValue).ToString(), text3, num2, this.typeCombo.Text, System.Convert.ToDecimal(this.rateEdit.EditValue), text2);
        }
        // The price is rounded before it is stored, so the line amount below is built from the
        // rounded value rather than the raw one.
        num = System.Math.Round(num, AppSettings.PriceDecimals);
        dataRow[StringResolver.Get(-1292764141)] = num;
        // Each row's line amount is the rounded unit price less the row's own percentage of that
        // price, times the value read into num2. For example, price 200, percentage 10 and num2 3
        // give (200 - 20) * 3 = 540, which is then rounded to AppSettings.PriceDecimals.
        dataRow[StringResolver.Get(-1292790349)] = System.Math.Round((num - DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292874886)]) / 100.0m * num) * DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292803198)]), AppSettings.PriceDecimals);
        // Every recalculated row gets the same state marker so that later steps treat it as
        // changed.
        dataRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292793913);
        dataRow.EndEdit();
    }
    this.UpdateTotals();
    // The handler is called directly with null sender and args. It must not rely on either of
    // them.
    this.OnPercentEditChanged(null, null);
}
private void UpdateAmountEnabled()
{
    if (this.typeCombo.Text.Equals(AppSettings.FixedRateType))
    {
        this.rateEdit.Enabled = false;
        return;
    }
    this.rateEdit.Enabled = true;
}
private void ApplyActionToRows()
{
    System.Data.DataTable dataTable = (System.Data.DataTable)this.gridControl.DataSource;
    string text = string.Empty;
    string text2 = string.Empty;
    string text3 = string.Empty;
    decimal num = 0m;
    if (dataTable == null)
    {
        return;
    }
    foreach (System.Data.DataRow dataRow in dataTable.Rows)
    {
        dataRow.BeginEdit();
        text = DataHelper.ToText(dataRow[StringResolver.Get(-1292764032)]);
        text2 = DataHelper.ToText(dataRow[StringResolver.Get(-1292022872)]);
        DataHelper.ToText(dataRow[StringResolver.Get(-1292819850)]);
        text3 = DataHelper.ToText(dataRow[StringResolver.Get(-1292745024)]);
        // The action selects one of three outcomes. The first recomputes the rate and commission
        // for the customer type, the second clears them, and any other action also clears the
        // extra column.
        if (this.actionCombo.Text.Equals(StringResolver.Get(-1292612818)))
        {
            decimal num2 = DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292790349)]);
            decimal num3 = default(decimal);
            if (this.customerCode.Equals(StringResolver.Get(-1292812448)))
            {
                // For this customer type both the rate and the unit code come from the item
                // itself, through the out parameter.
                num = this.PricingCalculator.GetItemCommission(text, out text3);
                num3 = this.PricingCalculator.CalculateCommission(num2, num, text3);
            }
            else if (this.customerCode.Equals(StringResolver.Get(-1292827428)))
            {
                num = this.defaultAmount;
                text3 = this.fixedUnit;
                num3 = this.PricingCalculator.CalculateCommission(num2, num, text3);
            }
            else if (this.customerCode.Equals(StringResolver.Get(-1292827420)))
            {
                string text4;
                // For this customer type the rate is looked up by the description text. The code
                // is returned through text4.
                num = this.PricingCalculator.GetCommissionByCode(this.descriptionEdit.Text, out text4);
                text3 = text4;
                num3 = this.PricingCalculator.CalculateCommission(num2, num, text3);
            }
            else
            {
                num = AppSettings.DefaultCommissionRate;
                text3 = AppSettings.DefaultCommissionCode;
                num3 = this.PricingCalculator.CalculateCommission(num2, num, text3);
            }
            // Rows with this status always end with zero rate and zero commission, whichever
            // branch computed them.
            if (text2 == StringResolver.Get(-1292826780))
            {
                num = default(decimal);
                num3 = default(decimal);
            }
            dataRow[StringResolver.Get(-1292875567)] = num;
            dataRow[StringResolver.Get(-1292725084)] = num3;
            dataRow[StringResolver.Get(-1292745024)] = text3;
        }
        else if (this.actionCombo.Text.Equals(StringResolver.Get(-1292730028)))
        {
            dataRow[StringResolver.Get(-1292875567)] = 0;
            dataRow[StringResolver.Get(-1292725084)] = 0;
            dataRow[StringResolver.Get(-1292745024)] = string.Empty;
        }
        else
        {
            dataRow[StringResolver.Get(-1292875567)] = 0;
            dataRow[StringResolver.Get(-1292725084)] = 0;
            dataRow[StringResolver.Get(-1292745024)] = string.Empty;
            // Only the fallback branch also zeroes this column. The clearing branch above leaves
            // it as it was.
            dataRow[StringResolver.Get(-1292025973)] = 0;
        }
        // A row already carrying this marker keeps it. Every other row is flagged with the same
        // changed marker that RecalculateRows uses.
        if (!DataHelper.ToText(dataRow[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793909)))
        {
            dataRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292793913);
        }
        dataRow.EndEdit();
    }
    this.UpdateTotals();
    this.OnPercentEditChanged(null, null);
}
private void SaveRecord(bool askConfirmation)
{
    // Editing or amending needs Approve access unless currentKey equals the compared value. A
    // refusal ends the save before any validation runs.
    if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.Amend)
    {
        if (!this.currentKey.Equals(StringResolver.Get(-1292021670)) && !this.AccessControl.HasAccess(StringResolver.Get(-1292035396), AccessChecker.AccessLevel.Approve, true, out this.authorizationReference))
        {
            return;
        }
    }
    string text3 = string.Empty;
    string text = this.documentNumber.Trim();
    string text2 = this.codeEdit.Text.Trim();
    DataHelper.SetProgress(0);
    // A result of 2 from Validate aborts the save. Any other result continues.
    if (this.InputValidator.Validate(text, askConfirmation, 0) == 2)
    {
        return;
    }
    if (askConfirmation)
    {
        if (this.editMode == DataHelper.EditMode.New)
        {
            text3 = string.Format(StringResolver.Get(-1292190026), text2);
        }
        else if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.Amend)
        {
            text3 = string.Format(StringResolver.Get(-1292665953), text2);
        }
        if (MessageBox.Show(text3, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
        {
            return;
        }
    }
    // A new record writes no batch here. It only reports the code, clears the hold and switches
    // the form to view mode.
    if (this.editMode == DataHelper.EditMode.New)
    {
        DataHelper.SetProgress(50);
        // The status value is written only when the upper-cased code differs from the compared
        // value.
        if (this.codeEdit.Text.Trim().ToUpper() != StringResolver.Get(-1292803582))
        {
            this.StatusReporter.WriteValue(text2);
        }
        this.PricingCalculator.ClearHold(this.holdReason);
        this.editMode = DataHelper.EditMode.View;
        this.ApplyEditMode();
        DataHelper.SetProgress(100);
        return;
    }
    if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.Amend)
    {
        ConfirmDialog confirmDialog = new ConfirmDialog(AppContext.CurrentUser);
        // Approval is asked for before the balance check, so a cancelled approval never reaches
        // the database check.
        if (confirmDialog.RequestApproval(this, this.companyCode2, DataHelper.EditMode.Post, text) == ConfirmDialog.ApprovalResult.Cancelled)
        {
            return;
        }
        // The balance check runs only in Standard mode. A non-zero result stops the save before
        // any batch is built.
        if (AppSettings.CalcMode == AppSettings.CalculationMode.Standard && this.PricingCalculator.CheckBalance(string.Empty, text, true) != 0)
        {
            return;
        }
        BatchWriter batchWriter = new BatchWriter();
        string text4 = string.Empty;
        // Every statement added from here on goes into one transaction, and nothing is applied
        // until Commit. A failure therefore leaves the stored document unchanged.
        batchWriter.BeginTransaction();
        DataHelper.SetProgress(30);
        // The delete commands are appended before the detail, stock, status and post commands, so
        // the rewritten rows replace the old ones within the same batch.
        this.JournalService.AppendDeleteCommands(text, ref batchWriter);
        if (AppSettings.CalcMode == AppSettings.CalculationMode.Standard)
        {
            this.ReleaseDeliveryItems(text, ref batchWriter);
        }
        this.PricingCalculator.AppendStockCommands(text, this.companyCode2, ref batchWriter);
        this.PricingCalculator.AppendStatusCommands(text, this.companyCode2, StringResolver.Get(-1292826780), ref batchWriter);
        this.PricingCalculator.AppendPostCommands(this.documentNumber, ref batchWriter);
        DataHelper.SetProgress(50);
        this.WriteDocumentDetails(text, ref batchWriter);
        // The link key is the document number with a fixed suffix appended.
        string linkKey = text + StringResolver.Get(-1292027364);
        this.PricingCalculator.AppendLinkCommands(linkKey, this.companyCode2, StringResolver.Get(-1292021688), ref batchWriter);
        DataHelper.SetProgress(60);
        // Both tables are cleared by the document number as the final statements before the
        // commit.
        batchWriter.AddStatement(BatchWriter.BatchOperation.Delete, this.primaryCode);
        batchWriter.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), text, string.Empty);
        batchWriter.EndStatement();
        DataHelper.SetProgress(80);
        batchWriter.AddStatement(BatchWriter.BatchOperation.Delete, this.secondaryCode);
        batchWriter.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), text, string.Empty);
        batchWriter.EndStatement();
        // Commit returns 0 on success. On failure text4 carries the message shown in the dialog
        // below, and the form stays in its current mode.
        int num = batchWriter.Commit(out text4);
        batchWriter = null;
        if (num == 0)
        {
            // The hold is cleared only after a successful commit.
            this.PricingCalculator.ClearHold(this.holdReason);
            // No audit entry is written for imports. Otherwise the entry type depends on whether
            // currentKey matches the compared value.
            if (!this.isImport)
            {
                if (this.currentKey.Equals(StringResolver.Get(-1292021670)))
                {
                    AuditLog.Write(AuditLog.AuditAction.ApprovedConfirm, this.companyCode2, StringResolver.Get(-1292012504), string.Empty, text, AuditLog.AuditSource.Document, AccessChecker.AccessLevel2, AppSettings.TerminalId, DataHelper.GetMachineName(), AppSettings.BranchId, System.DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, this.authorizationReference);
                }
                else
                {
                    AuditLog.Write(AuditLog.AuditAction.Confirm, this.companyCode2, StringResolver.Get(-1292012066), string.Empty, text, AuditLog.AuditSource.Document, AccessChecker.AccessLevel2, AppSettings.TerminalId, DataHelper.GetMachineName(), AppSettings.BranchId, System.DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, this.authorizationReference);
                }
            }
            // A notification is sent only in Synchronized access mode, and only after the commit
            // has succeeded.
            if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Synchronized)
            {
                confirmDialog.SendNotification(this.companyCode2, DataHelper.EditMode.Post, text, string.Empty);
            }
            this.RefreshAfterSave();
            if (this.codeEdit.Text.Trim().ToUpper() != StringResolver.Get(-1292803582))
            {
                this.StatusReporter.WriteValue(text2);
            }
            this.editMode = DataHelper.EditMode.View;
            this.ApplyEditMode();
            DataHelper.SetProgress(100);
            return;
        }
        text3 = string.Format(StringResolver.Get(-1292325627), text2);
        DialogLauncher.ShowMessageDialog(text3, text4);
    }
}
private void AddLedgerEntries(string documentKey, string batchNumber)
{
    int num = 1;
    foreach (System.Data.DataRow dataRow in this.DataLoader.GetLines(documentKey).Rows)
    {
        string text = DataHelper.ToText(dataRow[StringResolver.Get(-1292658218)]);
        string text2 = DataHelper.ToText(dataRow[StringResolver.Get(-1292763996)]);
        string text3 = ((object)this.itemLookup.EditValue).ToString();
        decimal num3 = DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292803198)]);
        decimal num2 = System.Convert.ToDecimal(this.rateEdit.EditValue);
        // The price is computed fresh from the current header editors, not taken from the stored
        // line.
        decimal num4 = this.PricingCalculator.GetPrice(text, text3, text2, num3, this.typeCombo.Text, num2);
        // Unlike RecalculateRows, this amount is quantity times price with no rounding and no
        // percentage deduction.
        decimal num5 = num3 * num4;
        // Each line key joins the description, the document key, the current tick count and a
        // running counter. The counter keeps keys distinct when several rows are built within the
        // same tick.
        string text4 = StringResolver.Get(-1292815795) + this.descriptionEdit.Text + StringResolver.Get(-1292815795) + documentKey + StringResolver.Get(-1292815795) + System.DateTime.Now.Ticks.ToString() + StringResolver.Get(-1292815795) + num.ToString();
        // The new rows are added only to detailTable. Nothing is written to the database here.
        System.Data.DataRow dataRow2 = this.detailTable.NewRow();
        dataRow2[StringResolver.Get(-1292764032)] = documentKey;
        dataRow2[StringResolver.Get(-1292658103)] = DataHelper.ToText(dataRow[StringResolver.Get(-1292658103)]);
        dataRow2[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292793909);
        dataRow2[StringResolver.Get(-1292819850)] = DataHelper.ToText(dataRow[StringResolver.Get(-1292033226)]);
        dataRow2[StringResolver.Get(-1292813052)] = text4;
        dataRow2[StringResolver.Get(-1292233167)] = batchNumber;
        dataRow2[StringResolver.Get(-1292658218)] = DataHelper.ToText(dataRow[StringResolver.Get(-1292658218)]);
        dataRow2[StringResolver.Get(-1292782629)] = DataHelper.ToText(dataRow[StringResolver.Get(-1292782629)]);
        dataRow2[StringResolver.Get(-1292803198)] = num3;
        dataRow2[StringResolver.Get(-1292763996)] = text2;
        dataRow2[StringResolver.Get(-1292764141)] = num4;
        dataRow2[StringResolver.Get(-1292790349)] = num5;
        this.detailTable.Rows.Add(dataRow2);
        num++;
    }
}
private void WriteDocumentDetails(string documentKey, ref BatchWriter batchWriter)
{
    string cmdTxt = StringResolver.Get(-1292012033);
    System.Data.DataTable dataTable = null;
    batchWriter.SetOperation(BatchWriter.BatchOperation.Select);
    batchWriter.SetCommandText(cmdTxt);
    batchWriter.AddParameter(StringResolver.Get(-1292813033), documentKey);
    // The select runs through the batch writer. A non-zero result or a null table skips all event
    // and commission commands without raising an error.
    if (batchWriter.ExecuteQuery(ref dataTable) > 0)
    {
        return;
    }
    if (dataTable == null)
    {
        return;
    }
    foreach (System.Data.DataRow dataRow in dataTable.Rows)
    {
        // A calculation mode other than Standard or Extended appends nothing for these rows.
        if (AppSettings.CalcMode == AppSettings.CalculationMode.Standard)
        {
            this.PricingCalculator.AppendEventCommands(DataHelper.ToText(dataRow[StringResolver.Get(-1292791929)]), documentKey, DataHelper.ToText(dataRow[StringResolver.Get(-1292764193)]), ref batchWriter);
            this.PricingCalculator.AppendCommissionCommands(DataHelper.ToText(dataRow[StringResolver.Get(-1292764193)]), this.branchCode, DataHelper.ToText(dataRow[StringResolver.Get(-1292764272)]), DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292813691)]), DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292534219)]), DataHelper.ToText(dataRow[StringResolver.Get(-1292819850)]), false, ref batchWriter);
        }
        else if (AppSettings.CalcMode == AppSettings.CalculationMode.Extended)
        {
            this.PricingCalculator.AppendCommissionEntry(DataHelper.ToText(dataRow[StringResolver.Get(-1292791929)]), DataHelper.ToText(dataRow[StringResolver.Get(-1292817311)]), DataHelper.ToText(dataRow[StringResolver.Get(-1292426256)]), DataHelper.ToText(dataRow[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292813691)]), DataHelper.ToText(dataRow[StringResolver.Get(-1292764272)]), DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292338307)]), ref batchWriter);
        }
    }
    dataTable = null;
}
private void OnExportClick(object sender, EventArgs e)
{
    DataHelper.BeginWait();
    string text = string.Empty;
    this.SaveVoucher(true, false, out text);
    DataHelper.EndWait();
}
private void OnCancelClick(object sender, EventArgs e)
{
    // Create access is checked before the mode test, so a refused check shows no message about
    // pending edits.
    if (!this.AccessControl.HasAccess(StringResolver.Get(-1292035396), AccessChecker.AccessLevel.Create, true, out this.authorizationReference))
    {
        return;
    }
    // A new blank record cannot be started while an edit or another new record is open. The user
    // is told to finish it first.
    if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.New)
    {
        MessageBox.Show(string.Format(StringResolver.Get(-1292800457), this.codeEdit.EditValue), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Question);
        return;
    }
    this.editMode = DataHelper.EditMode.New;
    this.ClearForm();
    // When suppressReset is set, the cache is not refreshed before defaults are loaded.
    if (!this.suppressReset)
    {
        CacheManager.Refresh();
    }
    this.ApplyEditMode();
    this.LoadDefaults();
    this.codeEdit2.Focus();
}
private void OnNewClick(object sender, EventArgs e)
{
    DataHelper.BeginWait();
    // Save access is required before SaveRecord runs. SaveRecord itself still applies its own
    // Approve check when editing.
    if (!this.AccessControl.HasAccess(StringResolver.Get(-1292021534), AccessChecker.AccessLevel.Save, true, out this.authorizationReference))
    {
        // The wait cursor is ended on a refusal too; it stayed on before.
        DataHelper.EndWait();
        return;
    }
    this.SaveRecord(true);
    DataHelper.EndWait();
}
private void OnCloseClick(object sender, EventArgs e)
{
    this.Close();
}
}
