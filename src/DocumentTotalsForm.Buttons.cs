using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;

public sealed partial class DocumentTotalsForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Loads the source rows for the given code into allRows and sums one numeric column into tms.
    /// </summary>
    private void LoadAllRows(string code)
    {
        queryRunner.SetQuery(StringResolver.sen(-1292184192));

        queryRunner.AddParameter(StringResolver.sen(-1292194791), code);

        System.Data.DataRow da;
        DataTable dt = null;
        // A non-zero return from the query runner means the query failed. The method then returns
        // before tsr() and before tms is reset, so the earlier rows and total stay as they were.
        if (queryRunner.Fill(StringResolver.sen(-1292815181), ref dt, true) > 0) return;
        tsr();
        tms = 0;

        foreach (System.Data.DataRow da1 in dt.Rows)
        {

            da = allRows.NewRow();
            da[StringResolver.sen(-1292165310)] = DataHelper.ToText(da1[StringResolver.sen(-1292165310)]);
            // The same source value fills both this column and the next one. The two start out
            // equal, so they can later be compared to see what changed.
            da[StringResolver.sen(-1292165291)] = DataHelper.ToDecimal(da1[StringResolver.sen(-1292194736)]);

            da[StringResolver.sen(-1292165277)] = DataHelper.ToDecimal(da1[StringResolver.sen(-1292194736)]);

            // tms is the running total of that source column over every row loaded here.
            tms += DataHelper.ToDecimal(da1[StringResolver.sen(-1292194736)]);
            allRows.Rows.Add(da);
        }
    }

    private void RecalculatePrices()
    { // cal price pp 
        DataTable TabP;
        TabP = (DataTable)dataGrid.DataSource;
        string pcode = String.Empty;
        string pname = String.Empty;
        decimal psum = 0;

        // Runs before the null check, so the unit price editor's enabled state follows the
        // category even when the grid has no data.
        UpdateUnitPriceEditState();
        if (TabP == null)
            return;
        foreach (DataRow row in TabP.Rows)
        {
            // Keeps each row's changes in one edit so that grid events do not fire for every
            // column write.
            row.BeginEdit(); // avoid exception

            pcode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
            pname = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
            psum = priceCalculator.sey(pcode, pname, categoryCombo.Text, Convert.ToDecimal(unitPriceEdit.EditValue));
            // Rounded to AppSettings.DecimalPlaces places before it is stored and before the line total is
            // derived from it.
            psum = Math.Round(psum, AppSettings.DecimalPlaces);

            row[StringResolver.sen(-1292764141)] = psum;
            // Division binds tighter than subtraction, so this is (price minus pct/100 of price)
            // times the quantity column. For example, price 10, pct 20 and quantity 3 give (10 -
            // 2) * 3 = 24. That result is rounded again to the same number of places.
            row[StringResolver.sen(-1292790349)] = Math.Round((psum - DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]) / 100 * psum) * DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), AppSettings.DecimalPlaces);

            // Every line recalculated here gets the same flag value, which marks it as repriced.
            row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);

            row.EndEdit(); // avoid exception
        }

        // Totals and the leave handler run once, after every row is updated, not once per row.
        RecalculateTotals();
        OnLeaveChange(null, null);
    }

    private void UpdateUnitPriceEditState()
    {
        // Unit price cannot be edited while the category matches AppSettings.BaseCurrency. Any other
        // category enables it.
        if (((ComboBoxEdit)categoryCombo).Text.Equals(AppSettings.BaseCurrency))
            unitPriceEdit.Enabled = false;
        else
            unitPriceEdit.Enabled = true;
    }

    private void RecalculateDiscounts()
    { // cal price dd
        DataTable TabD;
        TabD = (DataTable)dataGrid.DataSource;
        string pcode = String.Empty;
        string pname = String.Empty;
        decimal dsum = 0;
        decimal newpsum;
        decimal newdsum;
        string dbName = string.Empty;

        pcode = String.Empty;
        pname = String.Empty;
        dsum = 0;
        dbName = String.Empty;

        if (TabD == null)
            return;
        foreach (DataRow row in TabD.Rows)
        {
            row.BeginEdit(); // avoid exception

            pcode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
            pname = DataHelper.ToText(row[StringResolver.sen(-1292149384)]);
            dbName = DataHelper.ToText(row[StringResolver.sen(-1292745024)]);

            // Only one discount type computes a discount. Every other type clears the discount,
            // the discounted amount and the name to zero or empty.
            if (discountTypeCombo.Text.Equals(StringResolver.sen(-1292612818)))
            {
                // The discount is applied to the line total that RecalculatePrices stored, so
                // prices should be recalculated before discounts.
                newdsum = DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
                newpsum = 0;
                // Lines without a name take their discount rate and name from the document-level
                // group code. Named lines look up their own rate.
                if (pname.Equals(String.Empty))
                {
                    if (groupCode.Equals(StringResolver.sen(-1292812448)))
                    {
                        dsum = priceCalculator.sew(pcode, out dbName);
                        newpsum = priceCalculator.sex(newdsum, dsum, dbName);
                    }
                    else if (groupCode.Equals(StringResolver.sen(-1292827428)))
                    {
                        dsum = unitRate;
                        dbName = noteText;
                        newpsum = priceCalculator.sex(newdsum, dsum, dbName);
                    }

                    else if (groupCode.Equals(StringResolver.sen(-1292827420)))
                    {
                        string send;
                        dsum = priceCalculator.GetDocumentRate(codePrefixEdit.Text, out send);
                        dbName = send;
                        newpsum = priceCalculator.sex(newdsum, dsum, dbName);
                    }
                    else
                    {
                        dsum = AppSettings.DefaultTaxRate;
                        dbName = AppSettings.DefaultTaxCode;
                        newpsum = priceCalculator.sex(newdsum, dsum, dbName);
                    }
                }
                else
                {
                    dsum = priceCalculator.GetSupplierRate(pcode, pname, out dbName);
                    newpsum = priceCalculator.sex(newdsum, dsum, dbName);
                }

                // The rate, the discounted amount and the discount name are written together, so
                // the three stay consistent for each line.
                row[StringResolver.sen(-1292875567)] = dsum;
                row[StringResolver.sen(-1292725084)] = newpsum;
                row[StringResolver.sen(-1292745024)] = dbName;

                
            }
            else if (discountTypeCombo.Text.Equals(StringResolver.sen(-1292730028)))
            {
                row[StringResolver.sen(-1292875567)] = 0;
                row[StringResolver.sen(-1292725084)] = 0;
                row[StringResolver.sen(-1292745024)] = string.Empty;
            }
            else
            {
                row[StringResolver.sen(-1292875567)] = 0;
                row[StringResolver.sen(-1292725084)] = 0;
                row[StringResolver.sen(-1292745024)] = string.Empty;
            }

            // A line that already carries the marker value keeps it. Every other line is flagged
            // as recalculated.
            if (!DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);

            row.EndEdit(); // avoid exception
        }

        RecalculateTotals();
        OnLeaveChange(null, null);
    }

    private void ConfirmAndPost(bool confirm)
    {
        // The edit permission check only applies to Edit and Amend. New documents are confirmed
        // without it.
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Amend)
            if (!tnj.aop(StringResolver.sen(-1292193941), AccessChecker.AccessLevel.Edit, true, out authorizerCode))
                return;

        string dbName;
        BatchWriter loX;
        string msg = string.Empty;
        dbName = tmp;
        string billno = documentNumberEdit.Text.Trim();

        DataHelper.SetProgress(0);

        if (confirm)
        {
            // The prompt wording depends on the mode. In any other mode msg stays empty and the
            // dialog still shows.
            if (editMode == DataHelper.EditMode.New)
                msg = string.Format(StringResolver.sen(-1292190026), billno);
            else if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Amend)
                msg = string.Format(StringResolver.sen(-1292665953), billno);

            if (MessageBox.Show(msg, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
        }

        // New documents post nothing here. They only store the document number and switch to View.
        if (editMode == DataHelper.EditMode.New)
        {
            DataHelper.SetProgress(50);
            // The document number is written back unless it equals a fixed marker value.
            if (documentNumberEdit.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
                documentNumberProvider.WriteValue(billno);

            editMode = DataHelper.EditMode.View;
            ApplyEditMode();
            DataHelper.SetProgress(100);
            return;
        }

        // edit
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Amend)
        {
            string error = string.Empty;
            loX = new BatchWriter();
            loX.Reset();

            // Every write below is queued on this single BatchWriter and only executed by the
            // final mdu(out error) call, so all of them land together or not at all.
            tlu.DeleteJournal(dbName, ref loX);

            FillSecondaryParameters(dbName, ref loX);

            DataHelper.SetProgress(30);
            // Item records are posted only in Standard calculation mode. Stock movements are
            // posted in every mode.
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
            {
                PostItemRecords(dbName, ref loX);
            }

            priceCalculator.DeletePayment(dbName, parentCode, ref loX);
            priceCalculator.DeleteStockCard(dbName, parentCode, StringResolver.sen(-1292826780), ref loX);
            // Reads the stock rows through the same writer and queues one movement per row.
            PostStockMovements(dbName, ref loX);

            DataHelper.SetProgress(60);

            // Two updates, one against tml and one against sourceKey, each keyed on dbName. Each
            // is closed with EndStatement() before the next begins.
            loX.Begin(BatchWriter.BatchOperation.Update, tml);
            loX.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), dbName, string.Empty);
            loX.EndStatement();

            DataHelper.SetProgress(80);

            loX.Begin(BatchWriter.BatchOperation.Update, sourceKey);
            loX.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), dbName, string.Empty);
            loX.EndStatement();

            int result = loX.Commit(out error);
            loX = null;

            // A result of 0 means the batch succeeded. Anything else shows the error and leaves
            // the form in its current mode.
            if (result == 0)
            {

                // The audit entry is skipped when suppressClose is set.
                if (!suppressClose)
                {
                    AuditLog.Write(AuditLog.AuditAction.Edit, string.Empty, StringResolver.sen(-1292184251), string.Empty, dbName, AuditLog.AuditSource.Form, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, Application.ProductVersion, authorizerCode);
                }

                CloseOpenChildForms();

                if (documentNumberEdit.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
                    documentNumberProvider.WriteValue(billno);

                editMode = DataHelper.EditMode.View;
                ApplyEditMode();
                DataHelper.SetProgress(100);
                return;
            }

            msg = string.Format(StringResolver.sen(-1292325627), billno);
            DialogLauncher.ShowMessageDialog(msg, error);
        }
    }

    private void PostStockMovements(string bill, ref BatchWriter loX)
    {
        DataTable TabA;
        string tablenameA = StringResolver.sen(-1292184222);
        TabA = null;
        loX.mdu(BatchWriter.BatchOperation.Select);
        loX.SetSql(tablenameA);
        loX.AddValue(StringResolver.sen(-1292813033), bill);
        // A non-zero return means the select failed, and no movements are queued.
        if (loX.Query(ref TabA) > 0)
            return;
        if (TabA == null)
            return;
        foreach (DataRow row in TabA.Rows)
        {
            // The calculation mode is checked for each row. Standard queues two calls per row,
            // Alternate queues one, and any other mode queues none.
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
            {
                string pcode = DataHelper.ToText(row[StringResolver.sen(-1292791929)]);
                priceCalculator.Post(pcode, bill, DataHelper.ToText(row[StringResolver.sen(-1292136228)]), DataHelper.ToText(row[StringResolver.sen(-1292764193)]), ref loX);
                priceCalculator.PostStock(DataHelper.ToText(row[StringResolver.sen(-1292764193)]), tmq, DataHelper.ToText(row[StringResolver.sen(-1292764272)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]), DataHelper.ToText(row[StringResolver.sen(-1292819850)]), true, ref loX);
            }
            else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Alternate)
            {
                priceCalculator.GiveBackToLayers(DataHelper.ToText(row[StringResolver.sen(-1292791929)]), DataHelper.ToText(row[StringResolver.sen(-1292817311)]), DataHelper.ToText(row[StringResolver.sen(-1292195147)]), DataHelper.ToText(row[StringResolver.sen(-1292490902)]), DataHelper.ToText(row[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]), DataHelper.ToText(row[StringResolver.sen(-1292764272)]), ref loX);
            }
        }
        TabA = null;
    }

    private void OnSaveClick(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        string msg = string.Empty;
        SaveVoucher(true, out msg);
        DataHelper.EndWait();
    }

    private void OnNewClick(object sender, EventArgs e)
    {
        if (!tnj.aop(StringResolver.sen(-1292193941), AccessChecker.AccessLevel.Add, true, out authorizerCode))
            return;

        // A new document cannot start while one is being edited, amended or created.
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New || editMode == DataHelper.EditMode.Amend)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292800457), documentNumberEdit.EditValue), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Question);
            return;
        }

        editMode = DataHelper.EditMode.New;
        tnl = DataHelper.EditMode3.Default;

        tsu();
        ApplyEditMode();
        ResetDocumentNumber();
    }

    private void OnPostClick(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        ConfirmAndPost(true);
        DataHelper.EndWait();
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        this.Close();
    }

#if REPEATED_MEMBER
    // The copy built is OnRefreshClick in DocumentTotalsForm.MenuHandlers.cs.
    private void OnRefreshClick(object sender, EventArgs e)
    {
    }
#endif

    private void OnRemoveItemClick(object sender, EventArgs e)
    { // Remove product
        int selectedHandle = -1;
        string pcode = string.Empty;
        string pname = string.Empty;
        string sf = string.Empty;
        decimal total = 0;
        string isRedu = string.Empty;

        try
        {
            // With no row selected, the index or cell read throws and the catch leaves pcode
            // empty. The check that follows then aborts.
            selectedHandle = gridView.GetSelectedRows()[0];
            pcode = gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292764032)).ToString();
            pname = gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292813052)).ToString();
            sf = gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292127566)).ToString();
            total = Convert.ToDecimal(gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292127617)));
            isRedu = gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception) { }

        if (pcode.Equals(string.Empty)) return;
        DialogResult Rs = MessageBox.Show(string.Format(StringResolver.sen(-1292794777), pcode), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        if (Rs == DialogResult.Yes)
        {
            gridView.DeleteRow(selectedHandle);
            // Reselects the same handle, which now points at the row after the deleted one.
            gridView.SelectRow(selectedHandle);
            // The removed quantity goes back to the source only when the line does not carry the
            // marker value.
            if (isRedu != StringResolver.sen(-1292793909))
                AccumulateSourceQuantity(sf, total);

            Messages.RemoveRows(lookupTable, pname);
            DataHelper.RenumberRows((DataTable)dataGrid.DataSource);
            RecalculateTotals();
        }
    }

    private void AccumulateSourceQuantity(string pcode, decimal qty)
    {
        DataRow rw;
        // Builds the filter by concatenating pcode, so a pcode that contains filter syntax changes
        // the expression.
        DataRow[] found = sourceRows.Select(StringResolver.sen(-1292127677) + pcode + StringResolver.sen(-1292823333));
        // Have not
        if (found.Length == 0)
        {
            rw = sourceRows.NewRow();
            rw[StringResolver.sen(-1292165310)] = pcode;
            rw[StringResolver.sen(-1292127650)] = qty;
            sourceRows.Rows.Add(rw);
        }
        else
        {
            DataRow rf = found[0];
            decimal quantity = DataHelper.ToDecimal(rf[StringResolver.sen(-1292127650)]);
            rf[StringResolver.sen(-1292127650)] = quantity + qty;
        }
    }

    private void OnEditItemClick(object sender, EventArgs e)
    {
        int selectedHandle = -1;
        string pcode = string.Empty;
        string sfc = string.Empty;
        string isRedu = string.Empty;
        string sf = string.Empty;
        string id_str = string.Empty;
        string up_kg = string.Empty;
        decimal unitcost = 0;
        decimal qty = 0;

        try
        {
            selectedHandle = gridView.GetSelectedRows()[0];
            pcode = gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292764032)).ToString();
            sf = gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292813052)).ToString();
            id_str = gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292149384)).ToString();
            gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292763996)).ToString();
            sfc = gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292658103)).ToString();
            // A direct cast: a cell holding a non-decimal value throws, the catch swallows it, and
            // the fields read after it keep their defaults.
            unitcost = (decimal)gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292803198));
            isRedu = gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292789343)).ToString();
            up_kg = gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292127566)).ToString();
            qty = (decimal)gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292202894));
        }
        catch (Exception) { }

        if (pcode.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190666)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        else if (sfc.Equals(StringResolver.sen(-1292826732)))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190243)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        // The line total passed to the detail form, for example unit cost 4 times quantity 2.5
        // gives 10.
        decimal tt = unitcost * qty;
      
        DetailForm2 frm = new DetailForm2(pcode, sf, null, id_str, tmp, up_kg, tt, parentCode, isRedu, lookupTable, historyTable);
        frm.SetSearchText(currencyCombo.Text);
        frm.ShowDialog();
        // The form returns to Edit mode only when the detail dialog committed a change.
        if (frm.HasCommitted())
            ResetModeToEdit();
    }

    private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        int selectedHandle = -1;
        string pcode = string.Empty;
        string sf = string.Empty;

        try
        {
            selectedHandle = gridView.GetSelectedRows()[0];
            pcode = gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292764032)).ToString();
            sf = gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292658103)).ToString();
            gridView.GetRowCellValue(selectedHandle, StringResolver.sen(-1292763996)).ToString();
        }
        catch (Exception) { }

        // The column can only be edited when nothing is selected. The later assignment turns it
        // off again for every row that has a code.
        if (selectedHandle < 0)
        {
            editableColumn.OptionsColumn.AllowEdit = true;
        }
        else
        {
            editableColumn.OptionsColumn.AllowEdit = false;
        }

        // Update
        if (isDirty)
        {
            RecalculateTotals();
            isDirty = false;
        }

        if (pcode.Equals(string.Empty))
        {
            tpt.Enabled = false;
            return;
        }

        // tpt is enabled only for lines of one specific type.
        if (sf.Equals(StringResolver.sen(-1292826780)))
            tpt.Enabled = true;
        else
            tpt.Enabled = false;

        editableColumn.OptionsColumn.AllowEdit = false;
        tly.ShowPicture(pcode, tpk, tqb);
        dataLinker.FillUnits(repositoryCombo, pcode);
    }
}
