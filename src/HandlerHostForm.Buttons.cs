/*
 * Button and grid-selection handlers for a form that edits a document made of entry rows. Most
 * handlers first pass an accessGate check. They then read the selected grid row's cells by
 * resolved column names inside a try whose catch swallows every error, so a missing selection or a
 * null cell leaves the default values. One row value, the kind, decides which linked table
 * (detailTable or aave) loses rows on delete, and which dialog opens on edit. Delete, edit and
 * selection all rely on an empty item code meaning that no usable row was read.
 */
using System;
using System.Data;
using System.Windows.Forms;

public sealed partial class HandlerHostForm : DevExpress.XtraEditors.XtraForm
{
    private void OnSaveClick(object sender, EventArgs e)
    {
        // A refused Create-level check ends the handler. The out value is written straight into
        // the SelectedCode field.
        if (!this.accessGate.CheckAccess(StringResolver.Resolve(-1292004797), AccessChecker.AccessLevel.Create, true, out this.SelectedCode))
        {
            return;
        }
        // A new entry is not started while an edit or a new entry is already in progress. The
        // warning includes the current document number.
        if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.New)
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292800457), this.docNumberEdit.EditValue), AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Question);
            return;
        }
        // editMode is set to New before the reset, clear and ApplyEditMode calls run.
        this.editMode = DataHelper.EditMode.New;
        this.ResetEntry();
        this.ClearDetails();
        this.ApplyEditMode();
        this.nameEdit.Focus();
    }

    private void OnAddClick(object sender, EventArgs e)
    {
        // The wait state begins before the access check, and is ended on a refusal too.
        DataHelper.BeginWait();
        if (!this.accessGate.CheckAccess(StringResolver.Resolve(-1292021534), AccessChecker.AccessLevel.View, true))
        {
            DataHelper.EndWait();
            return;
        }
        // Runs only once View access has passed. EndWait follows it on this path too.
        this.ReverseDocument(true);
        DataHelper.EndWait();
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        base.Close();
    }

    private void OnDeleteClick(object sender, EventArgs e)
    {
        string text = string.Empty;
        // text receives the access check's out value and is later passed as the last argument of
        // the audit write.
        if (!this.accessGate.CheckAccess(StringResolver.Resolve(-1292021534), AccessChecker.AccessLevel.View, true, out text))
        {
            return;
        }
        // In Edit mode a second, Edit-level check is also required, and its out value replaces
        // text.
        if (this.editMode == DataHelper.EditMode.Edit && !this.accessGate.CheckAccess(StringResolver.Resolve(-1292004797), AccessChecker.AccessLevel.Edit, true, out text))
        {
            return;
        }
        int num = -1;
        string text2 = string.Empty;
        string text3 = string.Empty;
        string text4 = string.Empty;
        string text5 = this.accountCode.Trim();
        // Any failure here leaves the remaining locals at their defaults. For example, an
        // exception at the first line leaves text2 empty, and the handler then returns silently.
        try
        {
            num = this.gridView.GetSelectedRows()[0];
            text2 = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292764032)).ToString();
            text3 = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292813052)).ToString();
            this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292819850)).ToString();
            text4 = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292801657)).ToString();
        }
        catch (Exception)
        {
        }
        if (text2.Equals(string.Empty))
        {
            return;
        }
        // For rows of this kind, a mutation status of 2 for the account, code and key blocks
        // deletion with a message naming the code.
        if (text4.Equals(StringResolver.Resolve(-1292787851)) && this.ledgerService.GetMutationStatus(text5, text2, text3, this.currentUser) == 2)
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190641), text2), AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (MessageBox.Show(string.Format(StringResolver.Resolve(-1292794777), text2), AppInfo.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            // After deletion the selection moves to the previous row. For example, deleting row 3
            // selects row 2, while deleting row 0 selects the new row 0, which is the former row
            // 1.
            this.gridView.DeleteRow(num);
            if (num > 0)
            {
                this.gridView.SelectRow(num - 1);
            }
            else
            {
                this.gridView.SelectRow(num);
            }
            // The kind value picks which linked table loses the rows keyed by text3. Any other
            // kind removes no linked rows.
            if (text4.Equals(StringResolver.Resolve(-1292788691)))
            {
                Messages.RemoveRows(this.detailTable, text3);
            }
            else if (text4.Equals(StringResolver.Resolve(-1292787851)))
            {
                Messages.RemoveRows(this.aave, text3);
            }
            // Row numbers are rebuilt before the amount and total are recalculated, so both use
            // the renumbered table.
            DataHelper.RenumberRows((DataTable)this.entryGrid.DataSource);
            this.RecalculateAmount();
            this.UpdateTotal();
            // The deletion is audited only when the form is not in New mode.
            if (this.editMode != DataHelper.EditMode.New)
            {
                string text6 = string.Format(StringResolver.Resolve(-1292012991), text2);
                AuditLog.Write(AuditLog.AuditAction.invontari, this.currentUser, text6, string.Empty, text5, AuditLog.AuditSource.hapus, AccessChecker.AccessLevel2, AppSettings.StationName, DataHelper.GetLocalAddress(), AppSettings.BranchCode, DateTime.Now, AppInfo.AppName, Application.ProductVersion, text);
            }
        }
    }

    private void OnEditClick(object sender, EventArgs e)
    {
        int num = -1;
        string text = string.Empty;
        string text2 = string.Empty;
        string text3 = string.Empty;
        string s = string.Empty;
        string text4 = string.Empty;
        decimal d = 0m;
        decimal num2 = 0m;
        decimal d2 = 0m;
        // The same swallow-on-failure read as in delete. A throw part way through leaves the later
        // values at zero or empty.
        try
        {
            num = this.gridView.GetSelectedRows()[0];
            text = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292764032)).ToString();
            text3 = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292813052)).ToString();
            this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292763996)).ToString();
            text4 = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292658103)).ToString();
            d = DataHelper.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292803198)));
            s = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292801657)).ToString();
            text2 = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292789343)).ToString();
            num2 = DataHelper.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292764141)));
            d2 = DataHelper.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292202894)));
        }
        catch (Exception)
        {
        }
        // An empty code means no row was read, so the handler shows a message and stops.
        if (text.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190666), new object[0]), AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // Rows whose flag matches this value cannot be edited.
        if (text4.Equals(StringResolver.Resolve(-1292826732)))
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190243), new object[0]), AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (s.Equals(StringResolver.Resolve(-1292787851)))
        {
            // The dialog quantity is the product of two row decimals. For example, 3 × 12 gives
            // 36, which is passed together with the cost that CalculateCost derives from num2 and
            // that quantity.
            decimal stok = d2 * d;
            decimal modal = this.ledgerService.CalculateCost(num2, stok);
            EntryDialog entryDialog = new EntryDialog(text, text3, null, stok, this.currentUser, text2, modal, this.aave);
            entryDialog.ShowDialog();
            // Entries are reloaded only if the dialog reports a save.
            if (entryDialog.IsSaved())
            {
                this.ReloadEntries();
                return;
            }
        }
        else if (s.Equals(StringResolver.Resolve(-1292788691)))
        {
            // The same product is computed for the other kind. The detail form also receives the
            // current search text before it is shown.
            decimal dituju = d2 * d;
            DetailForm2 detailForm = new DetailForm2(text, text3, null, this.accountCode, dituju, this.currentUser, text2, this.detailTable, this.lookupTable);
            detailForm.SetSearchText(this.searchCombo.Text);
            detailForm.ShowDialog();
            // A kind matching neither branch opens no dialog at all.
            if (detailForm.HasCommitted())
            {
                this.ReloadEntries();
            }
        }
    }

    private void CalculateTotal(object sender, EventArgs e)
    {
        int num = -1;
        string text = string.Empty;
        string editValue = this.docNumberEdit.Text;
        string text2 = string.Empty;
        decimal d = 0m;
        // Convert.ToDecimal throws on a value it cannot convert. That throw lands in the catch and
        // skips the reads after it, so text2 can stay empty.
        try
        {
            num = this.gridView.GetSelectedRows()[0];
            text = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292764032)).ToString();
            this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292813052)).ToString();
            d = Convert.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292803198)));
            this.customerLookup.EditValue.ToString();
            text2 = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292763996)).ToString();
            Convert.ToDecimal(this.amountEdit.EditValue);
            Convert.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292764141)));
        }
        catch (Exception)
        {
        }
        // An empty code means no row was read, so a message is shown and nothing is looked up.
        if (text.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292002829), new object[0]), AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // Opening stock is looked up by item code and the value read into text2, then multiplied
        // by the row decimal d, the same column used as a multiplier in OnEditClick.
        decimal stokAwal = this.ledgerService.GetOpeningStock(text, text2);
        decimal amount = stokAwal * d;
    }

    private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        int num = -1;
        string text = string.Empty;
        string s = string.Empty;
        string text4 = string.Empty;
        string value = string.Empty;
        string value2 = string.Empty;
        string text7 = string.Empty;
        decimal num2 = 0m;
        decimal num3 = 0m;
        decimal num4 = 0m;
        decimal num5 = 0m;
        decimal num6 = 0m;
        // The secondaryItem setters are inside the try, so a failed read earlier in it leaves
        // secondaryItem unchanged.
        try
        {
            num = this.gridView.GetSelectedRows()[0];
            text = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292764032)).ToString();
            text4 = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292658103)).ToString();
            value = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292658086)).ToString();
            value2 = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292819850)).ToString();
            s = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292763996)).ToString();
            this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292801657)).ToString();
            num2 = DataHelper.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292764141)));
            num3 = DataHelper.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292874886)));
            num4 = DataHelper.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292875628)));
            num5 = DataHelper.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292875691)));
            num6 = DataHelper.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292875758)));
            text7 = this.gridView.GetRowCellValue(num, StringResolver.Resolve(-1292658165)).ToString();
            this.secondaryItem.SetItemCode(text);
            this.secondaryItem.SetItemName(s);
            this.secondaryItem.SetItemType(value2);
        }
        catch (Exception)
        {
        }
        // num stays -1 only when no row index was read. In that case the column is editable only
        // while the new-entry tab is selected, and any read row makes it read-only.
        if (num < 0)
        {
            if (this.mainTabs.SelectedTabPage == this.newTab)
            {
                this.editableColumn.OptionsColumn.AllowEdit = true;
            }
            else
            {
                this.editableColumn.OptionsColumn.AllowEdit = false;
            }
        }
        else
        {
            this.editableColumn.OptionsColumn.AllowEdit = false;
        }
        // needsRefresh is a one-shot flag: the amount is recalculated once and the flag is
        // cleared.
        if (this.needsRefresh)
        {
            this.RecalculateAmount();
            this.needsRefresh = false;
        }
        // With no code, all four row buttons are disabled. The return skips the field copies
        // below, so the fields keep their previous values.
        if (text.Equals(string.Empty))
        {
            this.modifyButton.Enabled = false;
            this.deleteButton.Enabled = false;
            this.recipeButton.Enabled = false;
            this.printButton.Enabled = false;
            return;
        }
        else
        {
            // Modify and delete are enabled by two separate flag columns, each compared against
            // the same resolved value.
            if (text4.Equals(StringResolver.Resolve(-1292826780)))
            {
                this.modifyButton.Enabled = true;
            }
            else
            {
                this.modifyButton.Enabled = false;
            }
            if (value.Equals(StringResolver.Resolve(-1292826780)))
            {
                this.deleteButton.Enabled = true;
            }
            else
            {
                this.deleteButton.Enabled = false;
            }
            // Print and recipe are enabled by their own column values, each compared against a
            // different resolved value.
            if (text7.Equals(StringResolver.Resolve(-1292035264)))
            {
                this.printButton.Enabled = true;
            }
            else
            {
                this.printButton.Enabled = false;
            }
            if (value2.Equals(StringResolver.Resolve(-1292827420)))
            {
                this.recipeButton.Enabled = true;
            }
            else
            {
                this.recipeButton.Enabled = false;
            }
            this.editableColumn.OptionsColumn.AllowEdit = false;
        }
        // These assignments run only for a row with a non-empty code, and they copy that row's
        // decimals and unit text into form fields.
        this.quantity = num2;
        this.savedTotal = num3;
        this.balance = num4;
        this.fee = num5;
        this.discount = num6;
        this.currentUnit = s;
        // Item detail, item choices and status choices are refreshed for the selected code on
        // every non-empty selection.
        this.detailPresenter.ShowItemDetail(text, this.itemPicture, this.detailLabel);
        this.catalogService.BindItems(this.itemComboRepository, text);
        Messages.LoadStatusItems(this.statusComboRepository);
    }
}
