using System;
using System.Data;
using System.Windows.Forms;

public sealed partial class DocumentEditForm2 : DevExpress.XtraEditors.XtraForm
{
    private void RecalculateSelectedRow(object sender, EventArgs e)
    {
        if (!this.accessChecker.HasAccess(StringResolver.Resolve(-1292026092), AccessChecker.AccessLevel.View, true))
        {
            return;
        }
        int num = -1;
        string str = string.Empty;
        decimal cost = 0M;
        string lookupCode = string.Empty;
        string gdsCd = string.Empty;
        decimal totSamt = 0M;
        try
        {
            num = this.gridView.GetSelectedRows()[0];
            str = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292764032)).ToString();
            this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292813052)).ToString();
            lookupCode = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292658063)).ToString();
            gdsCd = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292763996)).ToString();
            totSamt = Convert.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292803198)));
        }
        catch (Exception)
        {
        }
        if (str.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190919), new object[0]), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
        CodeLookup2 gUser = new CodeLookup2(str);
        gUser.Code(lookupCode);
        if (((int) gUser.Find()) == 0)
        {
            if (gUser.Code().Equals(string.Empty))
            {
                cost = this.priceCalculator.Calculate(str, this.accountLookup.EditValue.ToString(), gdsCd, totSamt, this.statusComboBox.Text, Convert.ToDecimal(this.amountEdit.EditValue));
            }
            else
            {
                cost = this.priceCalculator.Calculate(str, this.accountLookup.EditValue.ToString(), gdsCd, totSamt, this.statusComboBox.Text, Convert.ToDecimal(this.amountEdit.EditValue), gUser.Code());
            }
            cost = Math.Round(cost, AppSettings.AmountDecimals);
            this.gridView.SetRowCellValue(num, StringResolver.Resolve(-1292764141), cost);
            this.gridView.SetRowCellValue(num, StringResolver.Resolve(-1292658063), gUser.Code());
            this.gridView.RefreshData();
        }
    }

    public decimal CalculateAmount(string asd, string gdsCd, decimal cust_cnt)
    {
        new BatchWriter();
        DataAccess gQuery = new DataAccess(AppContext.CurrentUser);
        gQuery.Query(StringResolver.Resolve(-1292031354));
        gQuery.Query(StringResolver.Resolve(-1292768598), asd);
        gQuery.Query(StringResolver.Resolve(-1292644603), gdsCd);
        DataTable dt = null;
        gQuery.Query(StringResolver.Resolve(-1292815181), ref dt, true);
        decimal num = 0M;
        foreach (object obj1 in dt.Rows)
        {
            num = DataHelper.ToDecimal(((DataRow) obj1)[StringResolver.Resolve(-1292656412)]);
        }
        return (num * cust_cnt);
    }

    private void BuildSaveRequest(string inoutKind, string stdDate, ref BatchWriter q)
    {
        if (this.documentNumber.Trim().Equals(string.Empty))
        {
            this.documentNumber = this.auditLog.NextNumber(StringResolver.Resolve(-1292881308), StringResolver.Resolve(-1292771887));
            q.Define(BatchWriter.BatchOperation.Insert, StringResolver.Resolve(-1292881308));
            q.Field(StringResolver.Resolve(-1292771887), this.documentNumber);
            q.Field(StringResolver.Resolve(-1292032370), this.accountLookup.EditValue);
            q.Field(StringResolver.Resolve(-1292670627), this.customerCode);
            q.Field(StringResolver.Resolve(-1292670610), this.customerName);
            q.Field(StringResolver.Resolve(-1292670605), this.vendorCode);
            q.Field(StringResolver.Resolve(-1292659573), this.itemCode);
            q.Field(StringResolver.Resolve(-1292659674), this.itemName);
            q.Field(StringResolver.Resolve(-1292659657), this.unitOfMeasure);
            q.Field(StringResolver.Resolve(-1292670551), this.location);
            q.Field(StringResolver.Resolve(-1292883443), AppSettings.StoreCode);
            if (!string.IsNullOrEmpty(this.noteOne))
            {
                q.Field(StringResolver.Resolve(-1292659560), this.noteOne);
            }
            if (!string.IsNullOrEmpty(this.noteTwo))
            {
                q.Field(StringResolver.Resolve(-1292659532), this.noteTwo);
            }
            if (!string.IsNullOrEmpty(this.noteThree))
            {
                q.Field(StringResolver.Resolve(-1292659594), this.noteThree);
            }
            if (!string.IsNullOrEmpty(this.noteFour))
            {
                q.Field(StringResolver.Resolve(-1292659711), this.noteFour);
            }
            if (!string.IsNullOrEmpty(this.noteFive))
            {
                q.Field(StringResolver.Resolve(-1292659634), this.noteFive);
            }
            if (!string.IsNullOrEmpty(this.noteSix))
            {
                q.Field(StringResolver.Resolve(-1292659619), this.noteSix);
            }
            if (!string.IsNullOrEmpty(this.noteSeven))
            {
                q.Field(StringResolver.Resolve(-1292659262), this.noteSeven);
            }
            if (!string.IsNullOrEmpty(this.noteEight))
            {
                q.Field(StringResolver.Resolve(-1292659238), this.noteEight);
            }
            q.Flush();
        }
        else
        {
            q.Define(BatchWriter.BatchOperation.Update, StringResolver.Resolve(-1292881308));
            q.Field(StringResolver.Resolve(-1292032370), this.accountLookup.EditValue);
            q.Field(StringResolver.Resolve(-1292670627), this.customerCode);
            q.Field(StringResolver.Resolve(-1292670610), this.customerName);
            q.Field(StringResolver.Resolve(-1292670605), this.vendorCode);
            q.Field(StringResolver.Resolve(-1292659573), this.itemCode);
            q.Field(StringResolver.Resolve(-1292659674), this.itemName);
            q.Field(StringResolver.Resolve(-1292659657), this.unitOfMeasure);
            q.Field(StringResolver.Resolve(-1292670551), this.location);
            if (!string.IsNullOrEmpty(this.noteOne))
            {
                q.Field(StringResolver.Resolve(-1292659560), this.noteOne);
            }
            if (!string.IsNullOrEmpty(this.noteTwo))
            {
                q.Field(StringResolver.Resolve(-1292659532), this.noteTwo);
            }
            if (!string.IsNullOrEmpty(this.noteThree))
            {
                q.Field(StringResolver.Resolve(-1292659594), this.noteThree);
            }
            if (!string.IsNullOrEmpty(this.noteFour))
            {
                q.Field(StringResolver.Resolve(-1292659711), this.noteFour);
            }
            if (!string.IsNullOrEmpty(this.noteFive))
            {
                q.Field(StringResolver.Resolve(-1292659634), this.noteFive);
            }
            if (!string.IsNullOrEmpty(this.noteSix))
            {
                q.Field(StringResolver.Resolve(-1292659619), this.noteSix);
            }
            if (!string.IsNullOrEmpty(this.noteSeven))
            {
                q.Field(StringResolver.Resolve(-1292659262), this.noteSeven);
            }
            if (!string.IsNullOrEmpty(this.noteEight))
            {
                q.Field(StringResolver.Resolve(-1292659238), this.noteEight);
            }
            q.Define(StringResolver.Resolve(-1292771887), StringResolver.Resolve(-1292828373), this.documentNumber, StringResolver.Resolve(-1292827653));
            q.Flush();
        }
        if ((this.dataGateway.Exists(StringResolver.Resolve(-1292880809), StringResolver.Resolve(-1292880829), stdDate) <= 0) || (this.editMode == DataHelper.EditMode.New))
        {
            q.Define(BatchWriter.BatchOperation.Insert, StringResolver.Resolve(-1292880809));
            q.Field(StringResolver.Resolve(-1292880829), stdDate);
            q.Field(StringResolver.Resolve(-1292880925), this.documentNumber);
            q.Field(StringResolver.Resolve(-1292431137), this.description);
            q.Field(StringResolver.Resolve(-1292430556), this.position);
            q.Field(StringResolver.Resolve(-1292430529), this.reference2);
            q.Field(StringResolver.Resolve(-1292430549), this.quantity);
            q.Field(StringResolver.Resolve(-1292032353), this.discountAmount2);
            q.Field(StringResolver.Resolve(-1292878778), this.taxAmount2);
            q.Field(StringResolver.Resolve(-1292431167), this.isPosted);
            q.Field(StringResolver.Resolve(-1292038097), StringResolver.Resolve(-1292499843));
            q.Field(StringResolver.Resolve(-1292038083), string.Empty);
            q.Field(StringResolver.Resolve(-1292037682), string.Empty);
            q.Field(StringResolver.Resolve(-1292034513), this.remarks);
            q.Flush();
        }
        else
        {
            q.Define(BatchWriter.BatchOperation.Update, StringResolver.Resolve(-1292880809));
            q.Field(StringResolver.Resolve(-1292880829), stdDate);
            q.Field(StringResolver.Resolve(-1292880925), this.documentNumber);
            q.Field(StringResolver.Resolve(-1292431137), this.description);
            if ((this.editMode == DataHelper.EditMode.Edit) && (this.position < 0))
            {
                q.Field(StringResolver.Resolve(-1292430556), this.fallbackPosition);
            }
            else
            {
                q.Field(StringResolver.Resolve(-1292430556), this.position);
            }
            q.Field(StringResolver.Resolve(-1292430529), this.reference2);
            q.Field(StringResolver.Resolve(-1292430549), this.quantity);
            q.Field(StringResolver.Resolve(-1292032353), this.discountAmount2);
            q.Field(StringResolver.Resolve(-1292878778), this.taxAmount2);
            q.Field(StringResolver.Resolve(-1292431167), this.isPosted);
            q.Field(StringResolver.Resolve(-1292034513), this.remarks);
            q.Define(StringResolver.Resolve(-1292880829), StringResolver.Resolve(-1292828373), this.currentId, string.Empty);
            q.Flush();
        }
    }

    private void LoadDocument2(string asd)
    {
        this.dataGateway.Query(StringResolver.Resolve(-1292032349));
        this.dataGateway.Query(StringResolver.Resolve(-1292803658), asd);
        DataTable returnDT = null;
        if (this.dataGateway.Query(StringResolver.Resolve(-1292815181), ref returnDT, true) <= 0)
        {
            if ((returnDT != null) && (returnDT.Rows.Count > 0))
            {
                this.documentNumber = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292032205)]);
                this.customerCode = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292670627)]);
                this.customerName = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292670610)]);
                this.vendorCode = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292670605)]);
                this.itemCode = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292659573)]);
                this.itemName = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292659674)]);
                this.unitOfMeasure = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292659657)]);
                this.location = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292670551)]);
                this.quantity = DataHelper.ToDecimal(returnDT.Rows[0][StringResolver.Resolve(-1292430549)]);
                this.discountAmount2 = DataHelper.ToDecimal(returnDT.Rows[0][StringResolver.Resolve(-1292032353)]);
                this.description = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292431137)]);
                this.position = DataHelper.ToInt(returnDT.Rows[0][StringResolver.Resolve(-1292430556)]);
                this.fallbackPosition = DataHelper.ToInt(returnDT.Rows[0][StringResolver.Resolve(-1292430556)]);
                this.reference2 = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292430529)]);
                this.taxAmount2 = DataHelper.ToDecimal(returnDT.Rows[0][StringResolver.Resolve(-1292878778)]);
                this.isPosted = DataHelper.ToBool(returnDT.Rows[0][StringResolver.Resolve(-1292431167)]);
                this.noteThree = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292659594)]);
                this.noteFour = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292659711)]);
                this.noteFive = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292659634)]);
                this.noteSix = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292659619)]);
                this.noteSeven = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292659262)]);
                this.noteEight = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292659238)]);
                this.noteOne = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292659560)]);
                this.noteTwo = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292659532)]);
                this.remarks = DataHelper.ToText(returnDT.Rows[0][StringResolver.Resolve(-1292034513)]);
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
}
