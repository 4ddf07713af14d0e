/*
 * Handles keyboard, menu, dialog and grid events for a document-entry form whose line items sit in
 * a grid bound to a DataTable. HandleKeyDown routes function keys and shortcuts to the save, post,
 * new, note and close handlers or moves focus, and most menu handlers pass a fixed Messages
 * command to DataHelper.RunCommand. The value-editing dialog handlers copy an accepted value back
 * into a form field and then call ResetModeToEdit. The grid handlers look up items, convert prices
 * when the unit changes, turn negative numbers positive and write computed line totals back into
 * row cells. Shared state includes itemsTable, allRows, noteText and previousCustomer, plus flags
 * such as isDirty and dialogPending that link one event to a later one.
 */
using System;
using System.Windows.Forms;
using System.Data;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.LookAndFeel;

public sealed partial class DocumentTotalsForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Central shortcut dispatcher, also reached from HandleDeleteKey for every key except Delete.
    /// Each action is gated on the matching button's Enabled state, so a shortcut can do only what
    /// the toolbar allows at that moment.
    /// </summary>
    private void HandleKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {

        // Return sends a keystroke sequence from StringResolver through SendKeys. Return has no
        // case in the switch below, so nothing else happens for it.
        if (e.KeyCode == System.Windows.Forms.Keys.Return)
        {
            System.Windows.Forms.SendKeys.Send(StringResolver.Resolve(-1292820178));
        }
        switch (e.KeyCode)
        {
            // F9 leaves e.Handled false, unlike F11 and F12, so the key still reaches the focused
            // control after the save runs.
            case System.Windows.Forms.Keys.F9:
                if (this.saveButton.Enabled)
                {
                    this.OnSaveClick(null, null);
                }
                return;
            case System.Windows.Forms.Keys.F11:
                e.Handled = true;
                // Focus moves to paymentEdit before the enabled check, so F11 shifts focus even
                // when posting is not allowed.
                this.paymentEdit.Focus();
                if (this.postButton.Enabled)
                {
                    this.OnPostClick(null, null);
                }
                return;
            case System.Windows.Forms.Keys.F12:
                e.Handled = true;
                if (this.finishButton.Enabled)
                {
                    // F12 is gated on finishButton but starts OnNewClick.
                    this.OnNewClick(null, null);
                }
                return;
            case System.Windows.Forms.Keys.P:
                // A plain P is not handled here, so it types normally; only Ctrl+P opens the note
                // dialog, and only while noteButton is enabled.
                if (e.Control && this.noteButton.Enabled)
                {
                    this.OpenNoteDialog(null, null);
                }
                return;
            case System.Windows.Forms.Keys.End:
                // Ctrl+End closes the form. A plain End jumps to marginEdit only while that editor
                // is enabled.
                if (e.Control)
                {
                    this.OnCloseClick(null, null);
                    return;
                }
                if (this.marginEdit.Enabled)
                {
                    this.marginEdit.Focus();
                }
                return;
            case System.Windows.Forms.Keys.Next:
                // Keys.Next is Page Down. It moves focus into the grid from anywhere else, and
                // from the grid it moves on to paymentEdit.
                if (!this.dataGrid.Focused)
                {
                    this.dataGrid.Focus();
                    return;
                }
                this.paymentEdit.Focus();
                return;
            case System.Windows.Forms.Keys.Prior:
                // Keys.Prior is Page Up and always returns focus to the document number.
                this.documentNumberEdit.Focus();
                return;
            // F10 is swallowed by this explicit empty case.
            case System.Windows.Forms.Keys.F10:
                return;
        }
        return;
    }
    /// <summary>
    /// Despite the handler's name, this resizes noteMemo so its right edge stops 10 pixels short of
    /// sidePanel. For example, form width 800, memo left 100 and panel width 200 give 800 - 100 -
    /// 200 - 10 = 490. Any exception from the assignment is swallowed, so resizing never raises.
    /// </summary>
    private void ResizeGridToForm(object sender, System.EventArgs e)
    {
        try
        {
            this.noteMemo.Width = this.Width - this.noteMemo.Left - this.sidePanel.Width - 10;
        }
        catch (System.Exception)
        {
        }
    }
    private void HandleDeleteKey(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // Delete calls OnRemoveItemClick and stops there. Every other key falls through to
        // HandleKeyDown, so this control shares the form's shortcuts.
        if (e.KeyCode == System.Windows.Forms.Keys.Delete)
        {
            this.OnRemoveItemClick(null, null);
            return;
        }
        this.HandleKeyDown(sender, e);
    }
    /// <summary>
    /// Each RunCommand handler ignores its arguments and passes one Messages command constant to
    /// DataHelper.RunCommand.
    /// </summary>
    private void RunCommandUzl(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandUzl);
    }
    private void RunCommandUzm(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandUzm);
    }
    private void RunCommandUzn(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandUzn);
    }
    private void RunCommandVao(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVao);
    }
    private void RunCommandUzp(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandUzp);
    }
    private void RunCommandUzq(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandUzq);
    }
    private void RunCommandUzrAndDisablePreview(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandUzr);
        // Turning KeyPreview off after the command stops the form from seeing keys before its
        // controls. EnableKeyPreview or OnActivatedRefresh turns it back on.
        this.KeyPreview = false;
    }
    private void EnableKeyPreview(object sender, System.EventArgs e)
    {
        this.KeyPreview = true;
    }
    private void RunCommandUzs(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandUzs);
    }
    private void RunCommandUzt(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandUzt);
    }
    private void RunCommandUzu(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandUzu);
    }
    private void RunCommandUzxAndDisablePreview(object sender, System.EventArgs e)
    {
        // Here KeyPreview is turned off before the command runs, the reverse of the order in
        // RunCommandUzrAndDisablePreview.
        this.KeyPreview = false;
        DataHelper.RunCommand(Messages.CommandUzx);
    }
    private void RunCommandVaf(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVaf);
    }
    private void RunCommandVag(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVag);
    }
    private void RunCommandVah(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVah);
    }
    private void RunCommandVaiAndRefresh(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVai);
        // After the command, RecalculateValue opens the amount dialog, so this menu entry always
        // ends in that prompt.
        this.RecalculateValue(sender, e);
    }
    private void RunCommandVak(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVak);
    }
    private void RunCommandVan(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVan);
    }
    private void RunCommandVaj(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVaj);
    }
    private void RunCommandVap(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVap);
    }
    /// <summary>
    /// RunCommandVapAlt1 through RunCommandVapAlt4 all send the same command as RunCommandVap.
    /// </summary>
    private void RunCommandVapAlt1(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVap);
    }
    private void RunCommandVapAlt2(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVap);
    }
    private void RunCommandVapAlt3(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVap);
    }
    private void RunCommandVapAlt4(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVap);
    }
    private void RunEmptyCommand1(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(string.Empty);
    }
    private void RunEmptyCommand2(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(string.Empty);
    }
    private void RunEmptyCommand3(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(string.Empty);
    }
    private void RunEmptyCommand4(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(string.Empty);
    }
    private void RunEmptyCommand5(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(string.Empty);
    }
    /// <summary>
    /// These alternate handlers repeat the commands of RunCommandVaf, RunCommandVak and
    /// RunCommandVan, and also send CommandVal and CommandVam.
    /// </summary>
    private void RunCommandVafAlt(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVaf);
    }
    private void RunCommandVakAlt(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVak);
    }
    private void RunCommandValAlt(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVal);
    }
    private void RunCommandVamAlt(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVam);
    }
    private void RunCommandVanAlt1(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVan);
    }
    private void RunCommandVanAlt2(object sender, System.EventArgs e)
    {
        DataHelper.RunCommand(Messages.CommandVan);
    }
    private void EditTmvValue(object sender, System.EventArgs e)
    {
        // The dialog opens seeded with the current referenceCode. Only a Prompt result of 1 stores
        // the edited value and puts the form back into edit mode; any other result leaves the
        // field unchanged.
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.Resolve(-1292191193), this.referenceCode);
        if (dialog.Prompt() == 1)
        {
            this.referenceCode = dialog.GetValue();
            this.ResetModeToEdit();
        }
    }
    private void EditTmwValue(object sender, System.EventArgs e)
    {
        // Same pattern as EditTmvValue, for projectCode.
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.Resolve(-1292190775), this.projectCode);
        if (dialog.Prompt() == 1)
        {
            this.projectCode = dialog.GetValue();
            this.ResetModeToEdit();
        }
    }
    private void EditTmxValue(object sender, System.EventArgs e)
    {
        // Same pattern as EditTmvValue, for departmentCode.
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.Resolve(-1292190724), this.departmentCode);
        if (dialog.Prompt() == 1)
        {
            this.departmentCode = dialog.GetValue();
            this.ResetModeToEdit();
        }
    }
    private void EditTmyValue(object sender, System.EventArgs e)
    {
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.Resolve(-1292190804), this.unitCode);
        dialog.Prompt(Messages.UnitPrompt());
        // unitCode changes, and edit mode resets, only when this Prompt call returns 1.
        if (dialog.Prompt() == 1)
        {
            this.unitCode = dialog.GetValue();
            this.ResetModeToEdit();
        }
    }
    private void EditTnaValue(object sender, System.EventArgs e)
    {
        // Same pattern as EditTmvValue, for taxCode.
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.Resolve(-1292190893), this.taxCode);
        if (dialog.Prompt() == 1)
        {
            this.taxCode = dialog.GetValue();
            this.ResetModeToEdit();
        }
    }
    private void SaveEntryAmount(object sender, System.EventArgs e)
    {
        // Convert.ToDecimal turns a null EditValue into 0, so an empty cash editor fails the
        // amount check below, not the conversion.
        decimal amount = System.Convert.ToDecimal(this.cashReceivedEdit.EditValue);
        // Validation order matters: a missing customer is reported and focused first, then a
        // non-positive amount. For example, an amount of 0 or -5 shows the second message and
        // returns without opening the editor.
        if (this.customerLookup.Text.Trim().Equals(string.Empty))
        {
            System.Windows.Forms.MessageBox.Show(StringResolver.Resolve(-1292184596), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            this.customerLookup.Focus();
            return;
        }
        if (amount <= decimal.Zero)
        {
            System.Windows.Forms.MessageBox.Show(StringResolver.Resolve(-1292184691), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            return;
        }
        LineItemEditor editor = null;
        // On the first call there are no saved rows, so the editor starts empty. After that, the
        // rows returned earlier are handed back so that edits build on them.
        if (this.allRows == null)
        {
            editor = new LineItemEditor(this.editMode, this.parentCode, this.locationCode);
        }
        else
        {
            editor = new LineItemEditor(this.allRows, StringResolver.Resolve(-1292184756), this.editMode, this.parentCode, this.locationCode);
        }
        editor.SetSourceId(this.sourceIdEdit.EditValue.ToString().Trim());
        editor.SetInput(this.customerLookup.EditValue.ToString());
        editor.SetCategory(this.categoryCombo.Text);
        editor.SetInput(System.Convert.ToDecimal(this.cashReceivedEdit.EditValue));
        editor.SetDocumentNumber(this.documentNumberEdit.Text.Trim());
        // A result of 1 keeps the returned rows. A result of 3 also keeps them, unlocks the lookup
        // button and the customer, unit price and category editors, and zeroes entryAmount. Any
        // other result discards the editor's rows and leaves allRows as it was.
        int result = editor.ShowEditor();
        if (result == 1)
        {
            this.allRows = editor.GetRows();
            this.ResetModeToEdit();
            return;
        }
        if (result == 3)
        {
            this.allRows = editor.GetRows();
            this.ResetModeToEdit();
            this.lookupButton.Enabled = true;
            this.customerLookup.Properties.ReadOnly = false;
            this.unitPriceEdit.Properties.ReadOnly = false;
            this.categoryCombo.Properties.ReadOnly = false;
            this.entryAmount = 0m;
        }
    }
    /// <summary>
    /// Coordinates the grid's new-item row through dialogPending. The first init with a negative
    /// row handle sets the flag and, if the focused column is the item-code field that
    /// ValidateGridEditor looks up, stops the other columns from taking focus. Further
    /// negative-handle inits while the flag is set do nothing, and any non-negative handle clears
    /// the flag.
    /// </summary>
    private void HandleInitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
    {
        string fieldName = string.Empty;
        fieldName = this.gridView.FocusedColumn.FieldName;
        if (e.RowHandle < 0)
        {
            if (!this.dialogPending)
            {
                if (fieldName.Equals(StringResolver.Resolve(-1292764032)))
                {
                    this.SetColumnsAllowFocus(false);
                }
                this.dialogPending = true;
                return;
            }
        }
        else
        {
            this.dialogPending = false;
        }
    }
    /// <summary>
    /// Resolves a typed item code into a full row when the item-code column's editor is validated.
    /// A successful lookup fills rowValues and replaces the typed text with the canonical code. A
    /// failed lookup rejects the value with ItemNotFound.
    /// </summary>
    private void ValidateGridEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
        string code;
        int rowHandle;
        string itemCode, accountType;
        int result;
        string fieldName = string.Empty;
        // -1 stands for "no selected row" if reading the selection below fails.
        rowHandle = -1;
        DataHelper.EditMode2 mode;
        string itemName;
        string unitName;
        string groupName;
        string taxText;
        string remark;
        string costText;
        string discountText;
        string attribute1;
        string attribute2;
        string attribute3;
        string discountNote;
        decimal price = 0m;
        itemCode = string.Empty;
        itemName = string.Empty;
        unitName = string.Empty;
        groupName = string.Empty;
        taxText = string.Empty;
        code = string.Empty;
        remark = string.Empty;
        costText = string.Empty;
        discountText = string.Empty;
        attribute1 = string.Empty;
        attribute2 = string.Empty;
        attribute3 = string.Empty;
        decimal costValue = 0m;
        decimal taxValue = 0m;
        decimal rate1 = 0m;
        decimal rate2 = 0m;
        decimal discountValue = 0m;
        decimal rate3 = 0m;
        accountType = string.Empty;
        discountNote = string.Empty;
        // Any failure here leaves fieldName empty, so the lookup branch below is skipped and the
        // editor's value is accepted unchanged.
        try
        {
            fieldName = this.gridView.FocusedColumn.FieldName;
            rowHandle = this.gridView.GetSelectedRows()[0];
            this.gridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292789343)).ToString();
            this.gridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292764032)).ToString();
            this.gridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292813052)).ToString();
        }
        catch (System.Exception)
        {
        }
        if (fieldName.Equals(StringResolver.Resolve(-1292764032)))
        {
            try
            {
                code = e.Value.ToString();
            }
            catch (System.Exception)
            {
            }
            // A null or empty editor value leaves code empty, so validation passes without a
            // lookup.
            if (code.ToString().Equals(string.Empty))
            {
                return;
            }
            code = code.Trim();
            // The auto-calc checkbox chooses the account type and lookup mode: Standard when it is
            // unchecked, Automatic with a resolved account type otherwise.
            if (this.autoCalcCheck.EditValue.Equals(false))
            {
                accountType = AccountTypes.Standard;
                mode = DataHelper.EditMode2.Standard;
            }
            else
            {
                accountType = StringResolver.Resolve(-1292788778);
                mode = DataHelper.EditMode2.Automatic;
            }
            this.itemLookup.SetCurrency(this.currencyCombo.EditValue.ToString());
            // LookupItem fills the ref locals. A result of 0 or 1 means the item was found; any
            // other value takes the rejection path below.
            result = this.itemLookup.LookupItem(code, this.warehouseCode, this.priceLevel, ref itemCode, ref itemName, ref unitName, ref groupName, ref price, ref taxText, this.customerLookup.EditValue.ToString(), this.discountTypeCombo.Text, ref remark, DataHelper.LookupMode.None, true, ref discountValue, ref attribute1, ref attribute2, ref attribute3, ref costValue, ref taxValue, ref rate1, ref rate2, ref rate3, mode, accountType, string.Empty, string.Empty, string.Empty, System.Convert.ToDateTime(this.documentDateEdit.EditValue), ref costText, ref discountText, ref discountNote);
            if (result == 0 || result == 1)
            {
                this.rowValues.SetItemCode(itemCode);
                this.rowValues.SetItemName(itemName);
                this.rowValues.SetUnit(unitName);
                this.rowValues.SetGroup(groupName);
                this.rowValues.SetTax(taxText);
                this.rowValues.SetPrice(price);
                this.rowValues.SetRemark(remark);
                this.rowValues.SetCost(costText);
                this.rowValues.SetDiscount(discountText);
                this.rowValues.SetAttribute1(attribute1);
                this.rowValues.SetAttribute2(attribute2);
                this.rowValues.SetAttribute3(attribute3);
                // SetCost and SetTax are called a second time here with the decimal values, after
                // their text forms above.
                this.rowValues.SetCost(costValue);
                this.rowValues.SetRate1(rate1);
                this.rowValues.SetTax(taxValue);
                this.rowValues.SetRate2(rate2);
                this.rowValues.SetRate3(rate3);
                // Only the first discount type carries the looked-up discount and its note into
                // the row. The second type and every other type store a discount of zero.
                if (this.discountTypeCombo.Text.Equals(StringResolver.Resolve(-1292612818)))
                {
                    this.rowValues.SetDiscount(discountValue);
                    this.rowValues.SetDiscountNote(discountNote);
                }
                else if (this.discountTypeCombo.Text.Equals(StringResolver.Resolve(-1292730028)))
                {
                    this.rowValues.SetDiscount(decimal.Zero);
                }
                else
                {
                    this.rowValues.SetDiscount(decimal.Zero);
                }
                if (result == 0)
                {
                    e.Value = itemCode;
                    return;
                }
                e.Value = itemCode;
                return;
            }
            // The same keystroke sequence is sent twice before the value is marked invalid.
            System.Windows.Forms.SendKeys.Send(StringResolver.Resolve(-1292794871));
            System.Windows.Forms.SendKeys.Send(StringResolver.Resolve(-1292794871));
            e.ErrorText = Messages.ItemNotFound;
            // Clearing the value and setting Valid to false rejects the entry, and ErrorText gives
            // the grid the not-found message to show.
            e.Value = null;
            e.Valid = false;
        }
    }
    private void HandleNextKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // Lets Page Down jump straight to paymentEdit from the control this handler is attached
        // to.
        if (e.KeyCode == System.Windows.Forms.Keys.Next)
        {
            this.paymentEdit.Focus();
        }
    }
    /// <summary>
    /// When the unit cell of a row changes, this recomputes that row's price, line total and unit
    /// factor. Each value is written back with SetRowCellValue.
    /// </summary>
    private void HandleCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        string itemCode = string.Empty;
        string newUnit = string.Empty;
        decimal convertedPrice;
        string currentUnit = string.Empty;
        string fieldName = string.Empty;
        convertedPrice = 0m;
        decimal currentPrice;
        currentPrice = 0m;
        // Read failures are swallowed. An item code that stays empty then makes the method return
        // without changes.
        try
        {
            itemCode = System.Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764032)));
            currentUnit = System.Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292194294)));
            currentPrice = System.Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292194277)));
            fieldName = this.gridView.FocusedColumn.FieldName;
        }
        catch (System.Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            return;
        }
        // The branch is chosen by the focused column, not by e.Column.
        if (fieldName.Equals(StringResolver.Resolve(-1292763996)))
        {
            newUnit = System.Convert.ToString(e.Value);
            convertedPrice = this.priceCalculator.sex(itemCode, currentUnit, newUnit, currentPrice);
            // The converted price is rounded to AppSettings.DecimalPlaces before it is stored; for
            // example, 12.34567 with two places becomes 12.35.
            convertedPrice = System.Math.Round(convertedPrice, AppSettings.DecimalPlaces);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764141), convertedPrice);
            decimal quantity = System.Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292790349)));
            decimal amount = System.Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875567)));
            string amountNote = System.Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292745024)));
            // The line total is rebuilt from quantity, amount and amount note using the same
            // Calculate overload as HandleRowCellClick, so both paths agree.
            decimal lineTotal = this.priceCalculator.Calculate(quantity, amount, amountNote);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292725084), lineTotal);
            // The unit factor is the new unit's result from Calculate for a quantity of one.
            decimal unitFactor = this.priceCalculator.Calculate(itemCode, newUnit, decimal.One);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292202894), unitFactor);
        }
    }
    private void OnActivatedRefresh(object sender, System.EventArgs e)
    {
        // Restores the KeyPreview that two command handlers switch off. Totals are recomputed only
        // when isDirty is set, and clearing the flag stops repeated activations from recomputing.
        this.KeyPreview = true;
        if (this.isDirty)
        {
            this.RecalculateTotals();
            this.isDirty = false;
        }
    }
    private void RefreshOnRowObject(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
    {
        // Recomputes totals for every row-object event the grid raises.
        this.RecalculateTotals();
    }
    private void OnRefreshClick(object sender, System.EventArgs e)
    {
        // Refresh reuses the leave-change handler, passing null arguments.
        this.OnLeaveChange(null, null);
    }
    private void EditNiSettings(object sender, System.EventArgs e)
    {
        // The filter dialog opens seeded with the current payment kind and filter value. On a
        // result of 1 both are copied back, and totals are recalculated before ResetModeToEdit.
        FilterDialog dialog = new FilterDialog(false);
        dialog.Setup(this.paymentKind);
        dialog.Extra(this.filterValue);
        dialog.Setup(false);
        if (dialog.ShowFilter() == 1)
        {
            this.paymentKind = dialog.GetPaymentKind();
            this.filterValue = dialog.Extra();
            this.RecalculateTotals();
            this.ResetModeToEdit();
        }
    }
    private void SuppressSpinEvent1(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
    {
        // Marking the spin as handled stops the editor's built-in increment and decrement, so
        // values change only by typing. The same applies to the three handlers below.
        e.Handled = true;
    }
    private void SuppressSpinEvent2(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
    {
        e.Handled = true;
    }
    private void SuppressSpinEvent3(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
    {
        e.Handled = true;
    }
    private void SuppressSpinEvent4(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
    {
        e.Handled = true;
    }
    private void DisablePopupMenu(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        // The grid's context menu is never shown.
        e.Allow = false;
    }
    private void ImportFromDialog(object sender, System.EventArgs e)
    {
        // The grid's DataSource is cast to a DataTable, and the import relies on it being one.
        System.Data.DataTable table = (System.Data.DataTable)this.dataGrid.DataSource;
        // Import is refused while the header is in Edit mode and whenever the grid already holds
        // rows, so it can only fill an empty document.
        if (this.headerEditMode == DataHelper.EditMode3.Edit)
        {
            System.Windows.Forms.MessageBox.Show(StringResolver.Resolve(-1292184747), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            return;
        }
        if (table.Rows.Count > 0)
        {
            System.Windows.Forms.MessageBox.Show(StringResolver.Resolve(-1292185351), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            return;
        }
        RecordBrowserForm browser = new RecordBrowserForm(StringResolver.Resolve(-1292815947));
        if (browser.ShowSelectDialog() == 1)
        {
            // On a selection result of 1, the chosen record's id, number and name fill the source
            // id, customer and discount type fields.
            this.sourceIdEdit.EditValue = browser.GetSelectedId();
            this.customerLookup.EditValue = browser.GetSelectedNumber();
            this.discountTypeCombo.EditValue = browser.GetSelectedName();
        }
    }
    private void OpenLookupDialog(object sender, System.EventArgs e)
    {
        // A source id that is blank after trimming counts as empty and blocks the lookup.
        if (this.sourceIdEdit.Text.Trim().Equals(string.Empty))
        {
            System.Windows.Forms.MessageBox.Show(StringResolver.Resolve(-1292185499), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            return;
        }
        LookupDialog2 dialog = new LookupDialog2(this.sourceIdEdit.Text, this.parentCode);
        if (dialog.ShowLookup() == 1)
        {
            this.InsertNewRecord(dialog.GetSelectedCode(), dialog.GetSelectedKey());
        }
    }
    /// <summary>
    /// Adds one line built from a query result for the given key. A key already present in
    /// itemsTable is refused with a message.
    /// </summary>
    private void InsertNewRecord(string code, string key)
    {
        System.Data.DataRow row;
        System.Data.DataTable result;
        int index, sequence;
        string lineKey = string.Empty;
        sequence = 0;
        if (DataHelper.FindRowIndex(this.itemsTable, StringResolver.Resolve(-1292149384), key) > -1)
        {
            System.Windows.Forms.MessageBox.Show(StringResolver.Resolve(-1292185572), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            return;
        }
        // The three Query calls run in sequence: one with a resolved string, one with the key,
        // then the one that fills result. A return value above zero aborts before any row is added
        // and before totals are recalculated.
        this.queryRunner.Query(StringResolver.Resolve(-1292185127));
        this.queryRunner.Query(StringResolver.Resolve(-1292755013), key);
        result = null;
        if (this.queryRunner.Query(StringResolver.Resolve(-1292815181), ref result, true) > 0)
        {
            return;
        }
        if (result != null)
        {
            index = 0;
            // rowCounter is incremented before it is used in the line key, so two lines created
            // within the same tick still get different keys.
            this.rowCounter++;
            // The new sequence is one past the current maximum; for example, a maximum of 4 gives
            // the new line sequence 5.
            sequence = DataHelper.GetMaxSequence(this.itemsTable);
            lineKey = StringResolver.Resolve(-1292815795) + this.codePrefixEdit.Text + StringResolver.Resolve(-1292815795) + System.DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292815795) + this.rowCounter.ToString();
            sequence++;
            // Only the first row of the query result is used.
            string itemCode = DataHelper.AsString(result.Rows[index][StringResolver.Resolve(-1292819850)]);
            row = this.itemsTable.NewRow();
            row[StringResolver.Resolve(-1292813052)] = lineKey;
            row[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793909);
            row[StringResolver.Resolve(-1292658103)] = DataHelper.AsString(result.Rows[index][StringResolver.Resolve(-1292658103)]);
            row[StringResolver.Resolve(-1292819850)] = itemCode;
            row[StringResolver.Resolve(-1292803230)] = sequence;
            row[StringResolver.Resolve(-1292764032)] = DataHelper.AsString(result.Rows[index][StringResolver.Resolve(-1292764032)]);
            row[StringResolver.Resolve(-1292782629)] = DataHelper.AsString(result.Rows[index][StringResolver.Resolve(-1292782629)]);
            // Both quantity-type columns start at zero on the new line.
            row[StringResolver.Resolve(-1292803198)] = 0;
            row[StringResolver.Resolve(-1292763996)] = DataHelper.AsString(result.Rows[index][StringResolver.Resolve(-1292763996)]);
            row[StringResolver.Resolve(-1292764141)] = DataHelper.AsDecimal(result.Rows[index][StringResolver.Resolve(-1292764141)]);
            row[StringResolver.Resolve(-1292874886)] = DataHelper.AsDecimal(result.Rows[index][StringResolver.Resolve(-1292874886)]);
            row[StringResolver.Resolve(-1292790349)] = 0;
            row[StringResolver.Resolve(-1292875567)] = DataHelper.AsDecimal(result.Rows[index][StringResolver.Resolve(-1292875567)]);
            row[StringResolver.Resolve(-1292202913)] = DataHelper.AsString(result.Rows[index][StringResolver.Resolve(-1292202913)]);
            // The column checked for duplicates at the top is filled here from a differently named
            // result column, so later duplicate checks compare against this stored value.
            row[StringResolver.Resolve(-1292149384)] = DataHelper.AsString(result.Rows[index][StringResolver.Resolve(-1292791929)]);
            row[StringResolver.Resolve(-1292745024)] = DataHelper.AsString(result.Rows[index][StringResolver.Resolve(-1292657885)]);
            this.itemsTable.Rows.Add(row);
        }
        // Totals are recalculated whether or not a row was added.
        this.RecalculateTotals();
        result = null;
    }
    private void HandleNoOp(object sender, System.EventArgs e)
    {
    }
    /// <summary>
    /// Switches the discount UI by discount type. The first type shows the line-total column right
    /// after the price column (price at visible index 3 puts it at 4) and locks
    /// discountPercentEdit. The second type hides the column and unlocks the percent, filling it
    /// from priceCalculator when groupCode matches, otherwise from unitRate. Any other type hides
    /// the column, locks the percent and clears noteText.
    /// </summary>
    private void UpdateModeVisibility(object sender, System.EventArgs e)
    {
        if (this.discountTypeCombo.Text.Equals(StringResolver.Resolve(-1292612818)))
        {
            this.colLineTotal.Visible = true;
            this.discountPercentEdit.Enabled = false;
            int index = this.colPrice.VisibleIndex;
            this.colLineTotal.VisibleIndex = index + 1;
        }
        else if (this.discountTypeCombo.Text.Equals(StringResolver.Resolve(-1292730028)))
        {
            this.colLineTotal.Visible = false;
            this.discountPercentEdit.Enabled = true;
            if (this.groupCode.Equals(StringResolver.Resolve(-1292827420)))
            {
                this.discountPercentEdit.EditValue = this.priceCalculator.Calculate(this.codePrefixEdit.Text, out this.noteText);
            }
            else
            {
                this.discountPercentEdit.EditValue = this.unitRate;
            }
        }
        else
        {
            this.colLineTotal.Visible = false;
            this.discountPercentEdit.Enabled = false;
            this.noteText = string.Empty;
        }
        // Discounts are recomputed after every branch, including when the type has not changed.
        this.RecalculateDiscounts();
    }
    private void RefreshAndSave(object sender, System.EventArgs e)
    {
        // Recomputes totals before ResetModeToEdit; no save happens in this handler.
        this.RecalculateTotals();
        this.ResetModeToEdit();
    }
    private void CompareHeaderText(object sender, System.EventArgs e)
    {
        this.documentNumberEdit.Text.Trim().Equals(this.originalDocumentNumber);
    }
    /// <summary>
    /// A validating handler that blocks a customer change once lines exist. It compares against the
    /// value CacheCurrentCode stored, so that handler must have run first. If the value is
    /// unchanged or the grid has no DataTable, the change is allowed.
    /// </summary>
    private void ConfirmCodeChange(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (this.previousCustomer.Equals(this.customerLookup.EditValue.ToString()))
        {
            return;
        }
        System.Data.DataTable table = (System.Data.DataTable)this.dataGrid.DataSource;
        if (table == null)
        {
            return;
        }
        if (table.Rows.Count > 0)
        {
            System.Windows.Forms.MessageBox.Show(StringResolver.Resolve(-1292185079), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            // The previous customer is put back and Cancel is set, so the lookup keeps focus until
            // the user leaves it unchanged.
            this.customerLookup.EditValue = this.previousCustomer;
            e.Cancel = true;
            return;
        }
    }
    private void CacheCurrentCode(object sender, System.EventArgs e)
    {
        this.previousCustomer = this.customerLookup.EditValue.ToString();
    }
    private void UpdateColumnEditable(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
        // Only the new-item row, which has a negative handle, may edit editableColumn; focusing an
        // existing row locks that column.
        if (e.FocusedRowHandle < 0)
        {
            this.editableColumn.OptionsColumn.AllowEdit = true;
            return;
        }
        this.editableColumn.OptionsColumn.AllowEdit = false;
    }
    /// <summary>
    /// Corrects number cells as their editor is assigned. Null and DBNull cells are skipped.
    /// </summary>
    private void NormalizeCellValue(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
    {
        decimal quantity;
        string fieldName = e.Column.FieldName;
        object value;
        decimal amount;
        int rowHandle = e.RowHandle;
        value = e.CellValue;
        if (value == null)
        {
            return;
        }
        if (value == System.DBNull.Value)
        {
            return;
        }
        if (fieldName.Equals(StringResolver.Resolve(-1292803198)))
        {
            quantity = System.Convert.ToDecimal(value);
            // For the quantity field, a matching QuantityRule first turns 0 into 1. Negatives are
            // then made positive whatever the rule. For example, -3 becomes 3, and 0 stays 0 when
            // the rule does not match.
            if (quantity <= decimal.Zero)
            {
                if (AppSettings.QuantityRule.Equals(StringResolver.Resolve(-1292827428)))
                {
                    if (quantity == decimal.Zero)
                    {
                        quantity = decimal.One;
                    }
                    this.gridView.SetRowCellValue(rowHandle, fieldName, quantity);
                }
                if (quantity < decimal.Zero)
                {
                    quantity = System.Math.Abs(quantity);
                    this.gridView.SetRowCellValue(rowHandle, fieldName, quantity);
                    return;
                }
            }
        }
        else if (fieldName.Equals(StringResolver.Resolve(-1292764141)) || fieldName.Equals(StringResolver.Resolve(-1292874886)) || fieldName.Equals(StringResolver.Resolve(-1292875567)))
        {
            amount = System.Convert.ToDecimal(value);
            if (amount < decimal.Zero)
            {
                amount = System.Math.Abs(amount);
                this.gridView.SetRowCellValue(rowHandle, fieldName, amount);
            }
        }
    }
    private void EditGiRecord(object sender, System.EventArgs e)
    {
        // The selection dialog opens seeded with the stored selection, the code prefix and the
        // customer. On a result of 1 it stores the choice, resets edit mode and sets totalsDirty.
        SelectionDialog2 dialog = new SelectionDialog2(StringResolver.Resolve(-1292191526), this.selectionData, this.codePrefixEdit.EditValue.ToString(), this.customerLookup.EditValue.ToString());
        if (dialog.ShowSelection() == 1)
        {
            this.selectionData = dialog.GetSelection();
            this.ResetModeToEdit();
            this.totalsDirty = true;
        }
    }
    private void ToggleSecondaryPanel(object sender, System.EventArgs e)
    {
        // secondaryPanel is shown exactly while autoCalcCheck is checked.
        if (this.autoCalcCheck.Checked)
        {
            this.secondaryPanel.Visible = true;
            return;
        }
        this.secondaryPanel.Visible = false;
    }
    /// <summary>
    /// Opens the amount dialog when a cell in the amount column is clicked, then writes the result
    /// back into the row.
    /// </summary>
    private void HandleRowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
    {
        AmountDialog dialog;
        decimal amount;
        string amountNote, fieldName;
        decimal quantity;
        quantity = 0m;
        amount = 0m;
        fieldName = string.Empty;
        amountNote = string.Empty;
        // If reading the column name fails, the empty name makes the method return.
        try
        {
            fieldName = e.Column.FieldName;
        }
        catch (System.Exception)
        {
            fieldName = string.Empty;
        }
        if (string.IsNullOrEmpty(fieldName))
        {
            return;
        }
        if (fieldName == StringResolver.Resolve(-1292875567))
        {
            // Read failures are swallowed, so the dialog still opens with whatever was read,
            // falling back to an empty note and zero quantity and amount.
            try
            {
                amountNote = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292745024)).ToString();
                quantity = System.Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292790349)));
                amount = System.Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875567)));
                System.Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292203008)));
            }
            catch (System.Exception)
            {
            }
            dialog = new AmountDialog();
            dialog.Input(amountNote);
            dialog.Input(amount);
            // IsLineMode is set only here; RecalculateValue opens the same dialog without it.
            dialog.IsLineMode = true;
            if (dialog.ShowAmount() == 1)
            {
                amountNote = dialog.Input();
                amount = dialog.GetAmount();
                // On a result of 1, the line total is rebuilt from the unchanged quantity and the
                // new amount and note. The amount is written to two columns, and totals are
                // recomputed last so they include this row.
                decimal lineTotal = this.priceCalculator.Calculate(quantity, amount, amountNote);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292745024), amountNote);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292875567), amount);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292203008), amount);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292725084), lineTotal);
                this.RecalculateTotals();
            }
        }
    }
    private void HandleNoOpClick(object sender, System.EventArgs e)
    {
    }
    private void RecalculateOnChange(object sender, System.EventArgs e)
    {
        this.RecalculateValue(sender, e);
    }
    /// <summary>
    /// Opens the amount dialog with noteText and the current discount percent. On a result of 1, it
    /// writes both back and triggers OnCalculationRequested; any other result changes nothing.
    /// RecalculateOnChange and RunCommandVaiAndRefresh both route here.
    /// </summary>
    private void RecalculateValue(object sender, System.EventArgs e)
    {
        decimal discount = System.Convert.ToDecimal(this.discountPercentEdit.EditValue);
        AmountDialog dialog = new AmountDialog();
        dialog.Input(this.noteText);
        dialog.Input(discount);
        if (dialog.ShowAmount() == 1)
        {
            this.noteText = dialog.Input();
            this.discountPercentEdit.EditValue = dialog.GetAmount();
            this.OnCalculationRequested(null, null);
        }
    }
    protected override void Dispose(bool disposing)
    {
        // Designer components are released only on an explicit dispose, not from a finalizer, and
        // base cleanup always runs afterwards.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
}
