/*
 * Handles three grid actions on the form: deleting the selected row, editing it in a dialog, and
 * reacting when the selection changes. Each handler reads cells of the first selected row of
 * gridView inside a try block, then acts on those values. Deletion runs access checks through
 * AccessControl.aop and asks for confirmation. It then removes the row and related data, renumbers
 * the rows, recalculates and refreshes, and writes an audit entry. Selection changes copy row
 * values into selectionDetails and form fields, and set which buttons are enabled.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.Data;

public sealed partial class CostingForm : DevExpress.XtraEditors.XtraForm
{
    #region Actions

    private void DeleteSelectedEntry(object @as, EventArgs by)
    {
        // Receives the out value of each access check. The last check that runs decides what
        // AuditLog.Write gets as its final argument.
        string @for = string.Empty;
        if (AccessControl.aop(StringResolver.sen(-1292021534), AccessChecker.AccessLevel.beow, true, out @for) == false)
        {
            return;
        }

        // Because of short-circuiting, this second check is called only in Edit mode when
        // currentKey differs from the resolved string. If it is called, it overwrites @for from
        // the first check.
        if (editMode == DataHelper.EditMode.Edit && !currentKey.Equals(StringResolver.sen(-1292021670)) && AccessControl.aop(StringResolver.sen(-1292035396), AccessChecker.AccessLevel.beox, true, out @for) == false)
        {
            return;
        }

        int @do = -1;
        string @if = string.Empty, @in = string.Empty, @is = string.Empty,
            on = string.Empty, @or = string.Empty, @add = string.Empty;

        bool @and = false;

        //
        //? Get current values.
        //
        @add = documentNumber.Trim();
        // With no selected row, GetSelectedRows()[0] throws and every value stays empty, so the
        // check on @if ends the method. A null cell makes ToString throw, which leaves that
        // variable and all later ones at their defaults.
        try
        {
            @do = gridView.GetSelectedRows()[0];
            @if = gridView.GetRowCellValue(@do, StringResolver.sen(-1292764032)).ToString();
            @is = gridView.GetRowCellValue(@do, StringResolver.sen(-1292813052)).ToString();
            gridView.GetRowCellValue(@do, StringResolver.sen(-1292819850)).ToString();
            @in = gridView.GetRowCellValue(@do, StringResolver.sen(-1292022968)).ToString();
            @or = gridView.GetRowCellValue(@do, StringResolver.sen(-1292022872)).ToString();
            on = gridView.GetRowCellValue(@do, StringResolver.sen(-1292022952)).ToString();
            @and = Convert.ToBoolean(gridView.GetRowCellValue(@do, StringResolver.sen(-1292742063)));
        }
        catch (Exception) { }
        if (@if.Equals(string.Empty) == true)
        {
            return;
        }

        if (@or.Equals(StringResolver.sen(-1292826780)) == true)
        {
            MessageBox.Show(StringResolver.sen(-1292012911), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // Under the costing method AppInfo.idu.ie, any nonzero result from CheckBalance for @is
        // and the trimmed document number blocks the delete.
        if (AppSettings.CostingMethod == AppInfo.idu.ie && PricingCalculator.CheckBalance(@is, @add, true) != 0)
        {
            return;
        }

        //
        //? Confirm delete!
        //
        if (MessageBox.Show(string.Format(StringResolver.sen(-1292794777), @if), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
        {
            // The row is deleted before the new selection is chosen. Deleting index 3 selects
            // index 2. Deleting index 0 selects index 0 again, which is now the row that moved up.
            gridView.DeleteRow(@do);

            //? Select the previous row.

            if (@do > 0)
            {
                gridView.SelectRow(@do - 1);
            }
            else
            {
                gridView.SelectRow(@do);
            }

            // Related rows are removed only when @in is non-empty. The @and flag chooses between
            // the two removal methods, and both take @in and on.
            if (@in.Equals(string.Empty) == false)
            {
                if (@and == false)
                {
                    RemoveRowByKey(@in, on);
                }
                else
                {
                    RemoveIncludedRowByKey(@in, on);
                }
            }

            Messages.RemoveRows(itemTable, @is);

            // Rows are renumbered after all removals and before totals are recalculated and the
            // display refreshed, so both of those see the final numbering.
            DataHelper.RenumberRows((DataTable)gridControl.DataSource);

            RecalculateTotals();

            RefreshDisplay();

            // In New mode no audit entry is written. Otherwise the entry records the deleted @if,
            // the trimmed document number and the access-check output.
            if (editMode != DataHelper.EditMode.New)
            {
                string @get = string.Format(StringResolver.sen(-1292012991), @if);

                AuditLog.Write(AuditLog.AuditAction.kdt, companyCode2, @get,
                    string.Empty, @add, AuditLog.AuditSource.cda,
                    AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, @for);
            }

            codeEdit2.Focus();
        }
    }
    private void EditSelectedEntry(object @as, EventArgs by)
    {
        int @do = -1;

        string @if = string.Empty, @in = string.Empty,
            @is = string.Empty, on = string.Empty;
        decimal @or = 0, add = 0;

        // The same shared try pattern is used here: a missing selection or a null cell leaves the
        // remaining values empty or zero.
        try
        {
            @do = gridView.GetSelectedRows()[0];
            @if = gridView.GetRowCellValue(@do, StringResolver.sen(-1292764032)).ToString();
            on = gridView.GetRowCellValue(@do, StringResolver.sen(-1292813052)).ToString();
            gridView.GetRowCellValue(@do, StringResolver.sen(-1292763996)).ToString();
            @in = gridView.GetRowCellValue(@do, StringResolver.sen(-1292658103)).ToString();

            // These conversions read a null cell as zero. Because of the shared try, a failure
            // here also leaves @is empty.
            @or = DataHelper.ToDecimal(gridView.GetRowCellValue(@do, StringResolver.sen(-1292803198)));
            add = DataHelper.ToDecimal(gridView.GetRowCellValue(@do, StringResolver.sen(-1292202894)));

            @is = gridView.GetRowCellValue(@do, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception) { }
        if (@if.Equals(string.Empty) == true)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190666)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        if (@in.Equals(StringResolver.sen(-1292826732)) == true)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190243)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        // The two decimals are multiplied for the dialog. For example, add 3 and @or 12.50 give
        // 37.50, passed as the fifth constructor argument.
        decimal @get = add * @or;

        DetailForm2 @int = new DetailForm2(@if, on, (string)null, documentNumber, @get, companyCode2, @is, itemTable, groupTable);
        @int.SetSearchText(categoryCombo.Text);
        // ShowDialog blocks until the dialog closes, so HasCommitted is read only after the user
        // has finished.
        @int.ShowDialog();

        if (@int.HasCommitted() == true)
        {
            RefreshDisplay();

            // hasChanges is set only when the dialog reports a commit. Cancelling leaves it
            // unchanged.
            hasChanges = true;
        }
    }
    #endregion Actions

    #region Event

    private void OnSelectionChanged(object @as, SelectionChangedEventArgs by)
    {
        int @do = -1;
        string @if = string.Empty, @in = string.Empty,
            @is = string.Empty, on = string.Empty,
            @or = string.Empty, @add = string.Empty;

        @in = @is = string.Empty;

        decimal @and = 0, @for = 0, @get = 0, @int = 0, let = 0;

        // Convert.ToDecimal turns a null cell into 0. A non-numeric value throws, which skips the
        // selectionDetails setters below.
        try
        {
            @do = gridView.GetSelectedRows()[0];
            @if = gridView.GetRowCellValue(@do, StringResolver.sen(-1292764032)).ToString();
            on = gridView.GetRowCellValue(@do, StringResolver.sen(-1292658103)).ToString();
            @add = gridView.GetRowCellValue(@do, StringResolver.sen(-1292819850)).ToString();
            @in = gridView.GetRowCellValue(@do, StringResolver.sen(-1292763996)).ToString();
            @or = gridView.GetRowCellValue(@do, StringResolver.sen(-1292658165)).ToString();
            @is = gridView.GetRowCellValue(@do, StringResolver.sen(-1292022872)).ToString();

            @and = Convert.ToDecimal(gridView.GetRowCellValue(@do, StringResolver.sen(-1292764141)));
            @for = Convert.ToDecimal(gridView.GetRowCellValue(@do, StringResolver.sen(-1292874886)));
            @get = Convert.ToDecimal(gridView.GetRowCellValue(@do, StringResolver.sen(-1292875628)));
            @int = Convert.ToDecimal(gridView.GetRowCellValue(@do, StringResolver.sen(-1292875691)));
            let = Convert.ToDecimal(gridView.GetRowCellValue(@do, StringResolver.sen(-1292875758)));

            //* Save value

            selectionDetails.SetItemCode(@if);
            selectionDetails.SetUnit(@in);
            selectionDetails.SetCategory(@add);
        }
        catch (Exception) { }

        // A pending recalculation runs on any selection change, even when no row ends up selected,
        // and the flag is then cleared.
        if (isDirty == true)
        {
            RecalculateTotals();

            isDirty = false;
        }

        //? Check button

        if (@if.Equals(string.Empty) == true) //Unselect or no have item.
        {
            deleteButton.Enabled = false;
            printButton2.Enabled = false;
        }
        else
        {
            // Delete is enabled only when this column equals the resolved string.
            // DeleteSelectedEntry tests a different column against the same string.
            if (on.Equals(StringResolver.sen(-1292826780)) == true)
            {
                deleteButton.Enabled = true;
            }
            else
            {
                deleteButton.Enabled = false;
            }

            // isLocked takes precedence, so printing stays disabled whatever the column value is.
            if (isLocked == true)
            {
                printButton2.Enabled = false;
            }
            else if (@or.Equals(StringResolver.sen(-1292035264)) == true)
            {
                printButton2.Enabled = true;
            }
            else
            {
                printButton2.Enabled = false;
            }

            // There are three cases. A match on the first string disables both buttons, the second
            // enables only edit, and any other value enables both.
            if (@is.Equals(StringResolver.sen(-1292826780)) == true)
            {
                editButton.Enabled = false;
                historyButton.Enabled = false;
            }
            else if (@is.Equals(StringResolver.sen(-1292826692)) == true)
            {
                editButton.Enabled = true;
                historyButton.Enabled = false;
            }
            else
            {
                editButton.Enabled = true;
                historyButton.Enabled = true;
            }

            // These form fields are updated only when a row with a non-empty @if is selected. An
            // empty selection leaves the previous values in place.
            amountPaid = @and;
            savedUnitPrice = @for;
            discount = @get;
            balance = @int;
            grandTotal2 = let;
            lastAnalysisKey = @in;

            //? Show image

            DataLoader.ShowPicture(@if, imageEdit, statusLabel);

            //* Set group selected

            comboFiller.FillUnits(gridComboRepository, @if);
        }
    }
    #endregion Event
}
