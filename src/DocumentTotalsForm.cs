/*
 * Keeps a document form's totals in step with its grid of lines, and queues stock movements that
 * reverse a stored document's quantities. RecalculateTotals sums the grid's DataTable rows into
 * gross, tax, received and amount figures. It then derives the net total, discount and cash or
 * cost split, and writes them back into the editors. When the grid has lines it locks the header
 * controls, and it ends by moving the form from View to Edit. FillReportParameters and
 * FillSecondaryParameters share queryRunner and ledgerPoster and add statements to the caller's
 * batch, which must be executed elsewhere.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Management;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Paint;

public sealed partial class DocumentTotalsForm : DevExpress.XtraEditors.XtraForm
{
    private void SetColumnsAllowFocus(bool allow)
    {
        // When a setting flag is true, the column stays focusable whatever allow says; only
        // columns whose flag is false follow the argument.
        if (AppSettings.ajqb) { colItemCode.OptionsColumn.AllowFocus = true; } else { colItemCode.OptionsColumn.AllowFocus = allow; }
        if (AppSettings.ajqc) { colDescription.OptionsColumn.AllowFocus = true; } else { colDescription.OptionsColumn.AllowFocus = allow; }
        if (AppSettings.ajqd) { colUnitPrice.OptionsColumn.AllowFocus = true; } else { colUnitPrice.OptionsColumn.AllowFocus = allow; }
        if (AppSettings.ajqe) { colQuantity.OptionsColumn.AllowFocus = true; } else { colQuantity.OptionsColumn.AllowFocus = allow; }
        if (AppSettings.ajqf) { colLineTotal.OptionsColumn.AllowFocus = true; } else { colLineTotal.OptionsColumn.AllowFocus = allow; }
    }

    private void ResetModeToEdit()
    {
        // Only View changes here; Edit and any other mode are left alone, so repeated calls do not
        // reapply the mode.
        if (editMode == DataHelper.EditMode.View)
        {
            editMode = DataHelper.EditMode.Edit;
            ApplyEditMode();
        }
    }

    private void CloseOpenChildForms()
    {
        // With suppressClose set, no open form is touched.
        if (suppressClose == true)
        {
            return;
        }

        for (int i = 0; i < System.Windows.Forms.Application.OpenForms.Count; i++)
        {
            System.Windows.Forms.Form form = System.Windows.Forms.Application.OpenForms[i];

            // Every open form whose Name matches is cast to ChildReportForm; a form with that name
            // but another type would throw here.
            if (form.Name.Equals(StringResolver.sen(-1292193928)))
            {
                ((ChildReportForm)form).almk();
            }
        }
    }

    private void LoadDocumentNumber()
    {
        documentNumberEdit.Text = documentNumberProvider.ReadValue();
        // Keeps a copy of the number exactly as the editor shows it after loading.
        loadedDocumentNumber = documentNumberEdit.Text;
    }

    private void ResetDocumentNumber()
    {
        documentNumberEdit.Text = StringResolver.sen(-1292802568);
        loadedDocumentNumber = documentNumberEdit.Text;
    }

    private void RecalculateTotals()
    {
        decimal netAmount, total, grossAmount, receivedAmount;
        int lineCount;

        DataTable lines = (DataTable)dataGrid.DataSource;
        grossAmount = 0;
        netAmount = 0;
        decimal settledAmount, taxAmount, taxSum, outstanding, extraCharge;

        extraCharge = 0;
        receivedAmount = 0;
        total = 0;
        settledAmount = 0;
        taxAmount = 0;
        lineCount = 0;
        taxSum = 0;

        sumOfAmounts = 0;
        reserveAmount = 0;

        // The locals and the sumOfAmounts and reserveAmount fields are zeroed before this check,
        // so they end at 0 even when the grid has no data source.
        if (lines == null)
        {
            return;
        }
        PrepareRecalculation();

        // Runs before the rows are summed, passing allRows by reference along with the margin and
        // discount-percent editor values converted to decimal.
        ComboBinder.ebb((DataTable)dataGrid.DataSource, ref allRows, sourceRows, Convert.ToDecimal(marginEdit.EditValue), Convert.ToDecimal(discountPercentEdit.EditValue), queryRunner, noteText);

        foreach (DataRow row in lines.Rows)
        {
            grossAmount += DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
            sumOfAmounts += DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
            // Each line's tax is rounded to DecimalPlaces before it is added, while the other
            // three sums are added unrounded.
            taxSum += Math.Round(DataHelper.ToDecimal(row[StringResolver.sen(-1292725084)]), AppSettings.DecimalPlaces);
            receivedAmount += DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]);
            lineCount++;
        }

        // Gross is rounded with TotalDecimals, which can differ from the DecimalPlaces used for
        // every other figure.
        grossAmount = Math.Round(grossAmount, AppSettings.TotalDecimals);

        ((BaseEdit)grossTotalEdit).EditValue = grossAmount;
        ((BaseEdit)sumEdit).EditValue = sumOfAmounts;

        // Example: gross 250.00 with a deduction of 10.004 at 2 places gives net 240.00.
        netAmount = grossAmount - Math.Round(Convert.ToDecimal(((BaseEdit)deductionEdit).EditValue), AppSettings.DecimalPlaces);

        extraCharge = Convert.ToDecimal(((BaseEdit)extraChargeEdit).EditValue);

        // In this branch the discount amount shows the summed line tax but is not added to
        // netAmount, and the percent is forced to 0.
        if (((Control)discountTypeCombo).Text.Equals(StringResolver.sen(-1292612818)))
        {
            ((BaseEdit)discountPercentEdit).EditValue = 0m;
            ((BaseEdit)discountAmountEdit).EditValue = Math.Round(taxSum, AppSettings.DecimalPlaces);
        }
        else if (((Control)discountTypeCombo).Text.Equals(StringResolver.sen(-1292730028)))
        {
            if (noteText == StringResolver.sen(-1292517188))
            {
                // Example: with net 120.00 the base is 110.00, and a 10 percent value then gives a
                // tax of 11.00.
                decimal taxBase = Math.Round(0.9166666666666666666666666667m * netAmount, AppSettings.DecimalPlaces);
                taxAmount = Math.Round(Convert.ToDecimal(((BaseEdit)discountPercentEdit).EditValue) / 100 * taxBase, AppSettings.DecimalPlaces);
            }
            else
            {
                taxAmount = Math.Round(Convert.ToDecimal(((BaseEdit)discountPercentEdit).EditValue) / 100 * netAmount, AppSettings.DecimalPlaces);
            }
            ((BaseEdit)discountAmountEdit).EditValue = taxAmount;
            // The computed amount is read back from the editor and added to net, so net 120.00
            // plus 11.00 becomes 131.00.
            netAmount = netAmount + Convert.ToDecimal(((BaseEdit)discountAmountEdit).EditValue);
        }
        else
        {
            ((BaseEdit)discountPercentEdit).EditValue = 0m;
            ((BaseEdit)discountAmountEdit).EditValue = 0m;
            netAmount = netAmount + Convert.ToDecimal(((BaseEdit)discountAmountEdit).EditValue);
        }

        // The extra charge enters the total only for the matching payment kind; otherwise it is
        // read but unused.
        if (paymentKind.Equals(StringResolver.sen(-1292814085)))
        {
            total = (netAmount + extraCharge);
        }
        else
        {
            total = netAmount;
        }

        // Unlike the earlier rounding calls, which round halves to even, this rounds halves away
        // from zero: 2.345 at 2 places becomes 2.35, not 2.34.
        total = Math.Round(total, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
        ((BaseEdit)netTotalEdit).EditValue = total;

        settledAmount = Convert.ToDecimal(((BaseEdit)costEdit).EditValue) + Convert.ToDecimal(((BaseEdit)adjustmentEdit).EditValue);

        // Unchecked: cash received is the sum of the lines' received amounts, and cost takes
        // whatever remains unpaid.
        if (autoCalcCheck.Checked != true)
        {
            receivedAmount = Math.Round(receivedAmount, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
            ((BaseEdit)cashReceivedEdit).EditValue = receivedAmount;
            if (receivedAmount <= Convert.ToDecimal(((BaseEdit)netTotalEdit).EditValue))
            {
                // Example: total 100, received 60 and adjustment 15 leave 25 as cost; a negative
                // remainder is clamped to 0.
                outstanding = Math.Round(Convert.ToDecimal(((BaseEdit)netTotalEdit).EditValue) - Convert.ToDecimal(((BaseEdit)cashReceivedEdit).EditValue) - Convert.ToDecimal(((BaseEdit)adjustmentEdit).EditValue), AppSettings.DecimalPlaces);
                if (outstanding < 0)
                {
                    ((BaseEdit)costEdit).EditValue = 0m;
                }
                else
                {
                    ((BaseEdit)costEdit).EditValue = outstanding;
                }
            }
            else
            {
                ((BaseEdit)adjustmentEdit).EditValue = 0m;
                ((BaseEdit)costEdit).EditValue = 0m;
            }
        }
        else
        {
            // Checked: cash received is the total minus cost plus adjustment, so total 100 with 30
            // and 10 gives 60; a result of 0 or below shows 0.
            if (total - settledAmount > 0)
            {
                ((BaseEdit)cashReceivedEdit).EditValue = (total - settledAmount);
            }
            else
            {
                ((BaseEdit)cashReceivedEdit).EditValue = 0m;
            }
        }

        ComboBinder.UpdateWarehouseState(currencyCombo, isFiltered, lineCount);

        // Once any line exists, customer, lookup, auto-calc and discount type are locked so totals
        // are not recomputed against changed header choices.
        if (lineCount > 0)
        {
            ((Control)customerLookup).Enabled = false;
            ((Control)lookupButton).Enabled = false;
            ((Control)autoCalcCheck).Enabled = false;
            ((Control)discountTypeCombo).Enabled = false;
        }
        else
        {
            ((Control)customerLookup).Enabled = true;
            ((Control)lookupButton).Enabled = true;
            ((Control)autoCalcCheck).Enabled = true;
            ((Control)discountTypeCombo).Enabled = true;
        }

        // Any recalculation moves a viewed document into Edit mode.
        ResetModeToEdit();
    }

    private void ApplyDeltaToRows(string code, decimal newValue, decimal oldValue)
    {
        foreach (DataRow row in allRows.Select(StringResolver.sen(-1292127677) + code + StringResolver.sen(-1292823333)))
        {
            // Only the difference is applied: old 5 and new 8 add 3 to the field of every matching
            // row, and old equal to new changes nothing.
            row[StringResolver.sen(-1292165291)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292165291)]) + (newValue - oldValue);
        }
    }

    private void FillReportParameters(string code, ref BatchWriter batch)
    {
        string itemCode, tableName;
        decimal quantity;
        itemCode = String.Empty;
        tableName = String.Empty;

        quantity = 0;

        queryRunner.SetQuery(StringResolver.sen(-1292194028));
        queryRunner.AddParameter(StringResolver.sen(-1292194612), (object)code);

        DataTable result = null;

        // A positive Fill result ends the method before any movement is posted or any statement
        // added to the batch.
        if (queryRunner.Fill(StringResolver.sen(-1292815181), ref result, true) > 0)
        {
            return;
        }

        foreach (DataRow row in result.Rows)
        {
            itemCode = DataHelper.ToText(row[StringResolver.sen(-1292127566)]);
            quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]);
            // Quantities are posted negated, so a stored 4 becomes a movement of -4 for
            // customerCode.
            ledgerPoster.PostMovement(itemCode, customerCode, quantity * decimal.MinusOne, decimal.Zero, ref batch);

            // Each row's item code and quantity are recorded.
            tableName = StringResolver.sen(-1292194593);
            // Each insert follows the order Begin, SetSql, AddValue calls, then EndStatement,
            // which closes the statement before the next row starts its own.
            batch.Begin(BatchWriter.BatchOperation.Insert, StringResolver.sen(-1292820105));
            batch.SetSql(tableName);
            batch.AddValue(StringResolver.sen(-1292194738), (object)documentNumberEdit.EditValue.ToString());
            batch.AddValue(StringResolver.sen(-1292165310), (object)itemCode);
            batch.AddValue(StringResolver.sen(-1292194736), (object)quantity);

            batch.EndStatement();
        }
    }

    private void FillSecondaryParameters(string code, ref BatchWriter batch)
    {
        string itemCode = String.Empty;
        decimal quantity;
        quantity = 0;

        queryRunner.SetQuery(StringResolver.sen(-1292194715));
        queryRunner.AddParameter(StringResolver.sen(-1292194791), (object)code);

        DataTable result = null;

        if (queryRunner.Fill(StringResolver.sen(-1292815181), ref result, true) > 0)
        {
            return;
        }

        foreach (DataRow row in result.Rows)
        {
            itemCode = DataHelper.ToText(row[StringResolver.sen(-1292165310)]);
            quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292194736)]);
            // Each stored line is reversed with its quantity negated, as in FillReportParameters,
            // but no per-row insert is queued.
            ledgerPoster.PostMovement(itemCode, customerCode, quantity * decimal.MinusOne, decimal.Zero, ref batch);
        }

        // A single delete keyed on code is queued after the loop, even when the query returned no
        // rows.
        batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292194776));
        batch.AddWhere(StringResolver.sen(-1292194738), StringResolver.sen(-1292828373), (object)code, string.Empty);

        batch.EndStatement();
    }
}
