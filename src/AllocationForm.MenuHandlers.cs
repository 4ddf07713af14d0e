/*
 * Handles the allocation form's events: menu commands that show a status message, dialogs that
 * edit header text fields and notes, and grid events that check item codes, recompute line prices
 * and amounts, and keep entered numbers non-negative. Line data lives in tables the form holds
 * (entryTable, lineTable and the grid's DataTable). Most edits end with RecalculateTotals and/or
 * UpdateInfoPanel so totals and the info panel follow the new state. Two menu commands turn
 * KeyPreview off; OnKeyPreviewEnable and OnFormActivated turn it back on. The flags newRowPending
 * and refreshPending carry state from one event to a later one.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

public sealed partial class AllocationForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Stretches memoBox across the space between its own left edge and sidePanel, leaving a
    /// 10-pixel gap; for example, a form width of 800, a memo left of 20 and a panel width of 200
    /// give 800 - 20 - 200 - 10 = 570. Any exception, such as a control that does not exist yet, is
    /// swallowed and the width stays as it was.
    /// </summary>
    void OnFormResize(object sender, EventArgs e)
    {
        try
        {
            memoBox.Width = Width - memoBox.Left - sidePanel.Width - 10;
        }
        catch (Exception)
        { }
    }

    /// <summary>
    /// Delete removes the selected row and returns at once, so HandleKeyShortcuts never sees that
    /// key; every other key goes to HandleKeyShortcuts. DeleteSelectedRow is called with a null
    /// sender and null arguments.
    /// </summary>
    void OnGridKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            DeleteSelectedRow(null, null);
            return;
        }
        HandleKeyShortcuts(sender, e);
    }

    /// <summary>
    /// Each of these menu handlers only writes a message from Messages into the status area through
    /// DataHelper.SetStatus.
    /// </summary>
    void OnMenuCommand1Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzl);
    }

    void OnMenuCommand2Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzm);
    }

    void OnMenuCommand3Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzn);
    }

    void OnMenuCommand4Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vao);
    }

    void OnMenuCommand5Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzp);
    }

    void OnMenuCommand6Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzq);
    }

    /// <summary>
    /// Besides setting the status, this turns off form-level key previewing. It stays off until
    /// OnKeyPreviewEnable runs or the form is activated again.
    /// </summary>
    void OnMenuCommand7Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzr);
        KeyPreview = false;
    }

    void OnKeyPreviewEnable(object sender, EventArgs e)
    {
        KeyPreview = true;
    }

    void OnMenuCommand8Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzs);
    }

    void OnMenuCommand9Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzt);
    }

    void OnMenuCommand10Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzu);
    }

    /// <summary>
    /// Same effect as command 7, but KeyPreview is turned off before the status is set.
    /// </summary>
    void OnMenuCommand11Click(object sender, EventArgs e)
    {
        KeyPreview = false;
        DataHelper.SetStatus(Messages.uzx);
    }

    void OnMenuCommand12Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaf);
    }

    void OnMenuCommand13Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vag);
    }

    void OnMenuCommand14Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vah);
    }

    /// <summary>
    /// After the status is set, this opens the amount dialog through OnAmountChanged, passing on
    /// its own sender and arguments.
    /// </summary>
    void OnMenuCommand15Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vai);
        OnAmountChanged(sender, e);
    }

    void OnMenuCommand16Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vak);
    }

    void OnMenuCommand17Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.van);
    }

    void OnMenuCommand18Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaj);
    }

    void OnMenuCommand19Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    void OnMenuCommand20Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    void OnMenuCommand21Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    void OnMenuCommand22Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    void OnMenuCommand23Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    /// <summary>
    /// These handlers clear the status text by setting it to an empty string.
    /// </summary>
    void OnClearCommand1Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    void OnClearCommand2Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    void OnClearCommand3Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    void OnClearCommand4Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    void OnClearCommand5Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    void OnMenuCommand24Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaf);
    }

    void OnMenuCommand25Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vak);
    }

    void OnMenuCommand26Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.val);
    }

    void OnMenuCommand27Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vam);
    }

    void OnMenuCommand28Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.van);
    }

    void OnMenuCommand29Click(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.van);
    }

    /// <summary>
    /// The editor opens with the current value. Only a return of 1 stores the edited text and
    /// redraws the info panel; any other result leaves addressText as it was. The phone, e-mail,
    /// tax and contact handlers below follow the same pattern.
    /// </summary>
    void OnEditAddressClick(object sender, EventArgs e)
    {
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292191193), addressText);
        if (dialog.ShowEditor() == 1)
        {
            addressText = dialog.GetValue();
            UpdateInfoPanel();
        }
    }

    void OnEditPhoneClick(object sender, EventArgs e)
    {
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292190775), phoneText);
        if (dialog.ShowEditor() == 1)
        {
            phoneText = dialog.GetValue();
            UpdateInfoPanel();
        }
    }

    void OnEditEmailClick(object sender, EventArgs e)
    {
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292190724), emailText);
        if (dialog.ShowEditor() == 1)
        {
            emailText = dialog.GetValue();
            UpdateInfoPanel();
        }
    }

    void OnEditTaxClick(object sender, EventArgs e)
    {
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292190804), taxText);
        // Only the tax editor gets a hint, and it is set before the dialog is shown.
        dialog.SetHint(Messages.vbe());
        if (dialog.ShowEditor() == 1)
        {
            taxText = dialog.GetValue();
            UpdateInfoPanel();
        }
    }

    void OnEditContactClick(object sender, EventArgs e)
    {
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292190893), contactText);
        if (dialog.ShowEditor() == 1)
        {
            contactText = dialog.GetValue();
            UpdateInfoPanel();
        }
    }

    /// <summary>
    /// A null change value converts to 0, so an empty change field fails the check below just as 0
    /// or a negative number does.
    /// </summary>
    void OnSaveItemClick(object sender, EventArgs e)
    {
        decimal change = Convert.ToDecimal(changeEdit.EditValue);
        // The customer check runs first. A blank or whitespace-only customer gives a warning,
        // moves focus back to the lookup and ends the method before the editor is opened.
        if (customerLookup.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.sen(-1292184596), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            customerLookup.Focus();
            return;
        }
        if (change <= 0)
        {
            MessageBox.Show(StringResolver.sen(-1292184691), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        LineItemEditor editor;
        // With no lines yet, the editor starts empty. Otherwise it is built on the existing
        // lineTable, so earlier lines can be edited again.
        if (lineTable == null)
        {
            editor = new LineItemEditor(connection, accountCode, userCode);
        }
        else
        {
            editor = new LineItemEditor(lineTable, StringResolver.sen(-1292184756), connection, accountCode, userCode);
        }
        editor.SetOrderNumber(Convert.ToString(nameEdit.EditValue).Trim());
        editor.SetCustomer(customerLookup.EditValue.ToString());
        editor.SetCategory(statusCombo.Text);
        editor.SetAmount(Convert.ToDecimal(changeEdit.EditValue));
        editor.SetDocumentCode(codeEdit.Text.Trim());
        // A result of 1 keeps the edited rows and refreshes the panel. A result of 3 also keeps
        // the rows, then enables the save button, unlocks the customer, amount and status editors,
        // and resets discountAmount to 0. Any other result leaves lineTable untouched.
        int result = editor.ShowEditor();
        if (result == 1)
        {
            lineTable = editor.GetRows();
            UpdateInfoPanel();
            return;
        }
        if (result != 3)
        {
            return;
        }
        lineTable = editor.GetRows();
        UpdateInfoPanel();
        saveButton.Enabled = true;
        customerLookup.Properties.ReadOnly = false;
        amountEdit2.Properties.ReadOnly = false;
        statusCombo.Properties.ReadOnly = false;
        discountAmount = default(decimal);
    }

    /// <summary>
    /// Works with newRowPending so that only the first initialisation on the new-item row (a
    /// negative handle) is acted on. PrepareNewRow(false) runs only when the focused column is the
    /// item-code column that OnValidatingEditor also checks. Later calls while the flag is set do
    /// nothing. Initialising a real row (handle 0 or above) clears the flag.
    /// </summary>
    void OnInitNewRow(object sender, InitNewRowEventArgs e)
    {
        string fieldName = string.Empty;
        fieldName = gridView.FocusedColumn.FieldName;
        if (e.RowHandle < 0)
        {
            if (!newRowPending)
            {
                if (fieldName.Equals(StringResolver.sen(-1292764032)))
                {
                    PrepareNewRow(false);
                }
                newRowPending = true;
                return;
            }
        }
        else
        {
            newRowPending = false;
        }
    }

    void OnValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
    {
        string currentFieldName = string.Empty;
        string value = string.Empty;
        int result;
        string param_itemCode = string.Empty;
        string param_itemName = string.Empty;
        string param_barcode = string.Empty;
        string param_origin = string.Empty;
        decimal param_eachPrice = 0m;
        string param_unitCode = string.Empty;
        string param_statusCode = string.Empty;
        string param_groupCode = string.Empty;
        string param_taxTypeCode = string.Empty;
        string param_currentItemCode = string.Empty;
        string param_brandCode = string.Empty;
        string param_packUnitCode = string.Empty;
        decimal param_profitRatio = 0m;
        decimal param_profitPrice = 0m;
        decimal param_retailPrice = 0m;
        decimal param_profitRatio2 = 0m;
        decimal param_priceFix = 0m;
        decimal param_priceFixQuantity = 0m;
        string param_priceFixPackUnitCode = string.Empty;
        try
        {
            // If there is no focused column, the name stays empty and the check below skips all
            // validation.
            currentFieldName = gridView.FocusedColumn.FieldName;
        }
        catch (Exception)
        { }
        if (currentFieldName.Equals(StringResolver.sen(-1292764032)))
        {
            try
            {
                value = e.Value.ToString();
            }
            catch (Exception)
            { }
            // An empty value is accepted unchanged; only text that is not empty is looked up.
            if (value.Equals(string.Empty))
            {
                return;
            }
            value = value.Trim();
            // The branch is taken from rateTypeCombo before the lookup, so the lookup runs against
            // the currently chosen branch.
            pictureLoader.SetBranch(rateTypeCombo.EditValue.ToString());
            // pictureLoader.uxx fills the ref outputs and returns a code. Codes 0 and 1 accept the
            // entry; any other code rejects it.
            result = pictureLoader.uxx(value, photoBox, infoLabel, ref param_itemCode, ref param_itemName,
                ref param_barcode, ref param_origin, ref param_eachPrice,
                ref param_unitCode, ref param_statusCode, ref param_groupCode,
                ref param_taxTypeCode, ref param_priceFixPackUnitCode);
            if (result == 0 || result == 1)
            {
                // Copies the lookup results into itemRecord. Values that were not passed to uxx
                // keep their starting empty string or zero.
                itemRecord.SetItemCode(param_itemCode);
                itemRecord.SetItemId(param_itemName);
                itemRecord.SetName(param_barcode);
                itemRecord.SetUnit(param_origin);
                itemRecord.SetItemType(param_unitCode);
                itemRecord.SetPrice(param_eachPrice);
                itemRecord.SetCategory(param_statusCode);
                itemRecord.SetTax(param_taxTypeCode);
                itemRecord.SetUnitGroup(param_groupCode);
                itemRecord.jnb(param_currentItemCode);
                itemRecord.jnc(param_brandCode);
                itemRecord.jnd(param_packUnitCode);
                itemRecord.jmv(param_profitRatio);
                itemRecord.jmx(param_retailPrice);
                itemRecord.jmw(param_profitPrice);
                itemRecord.jmy(param_profitRatio2);
                itemRecord.jmz(param_priceFixQuantity);
                // The price fix and its pack unit are kept only in the first mode. The second mode
                // and every other mode set the fixed price to zero.
                if (modeCombo.Text.Equals(StringResolver.sen(-1292612818)))
                {
                    itemRecord.jmu(param_priceFix);
                    itemRecord.jnf(param_priceFixPackUnitCode);
                }
                else if (modeCombo.Text.Equals(StringResolver.sen(-1292730028)))
                {
                    itemRecord.jmu(decimal.Zero);
                }
                else
                {
                    itemRecord.jmu(decimal.Zero);
                }
                // With either accepted code, the cell is given the item code returned by the
                // lookup, which replaces whatever text was typed.
                if (result == 0)
                {
                    e.Value = param_itemCode;
                    return;
                }
                e.Value = param_itemCode;
                return;
            }
            // On rejection, two keystrokes are sent, then the error text is set, the cell is
            // cleared and Valid is set to false, so the grid shows the error and keeps the editor
            // open.
            SendKeys.Send(StringResolver.sen(-1292794871));
            SendKeys.Send(StringResolver.sen(-1292794871));
            e.ErrorText = Messages.uys;
            e.Value = null;
            e.Valid = false;
        }
    }

    /// <summary>
    /// PageDown (Keys.Next) moves focus from this control to notesEdit.
    /// </summary>
    void OnPageDownKey(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Next)
        {
            notesEdit.Focus();
        }
    }

    void OnLineCellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        string itemCode = string.Empty;
        string unitCode = string.Empty;
        string fieldName = string.Empty;
        decimal price = 0m;
        // Failures here are swallowed. Values read before the failure are kept, and an item code
        // that is still empty ends the handler below.
        try
        {
            itemCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            fieldName = gridView.FocusedColumn.FieldName;
            Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292194294)));
            Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292194277)));
        }
        catch (Exception)
        { }
        if (itemCode.Equals(string.Empty))
        {
            return;
        }
        // Prices are recomputed only when the focused column is the one whose new value is taken
        // as unitCode. The rounding uses Math.Round's default midpoint-to-even rule; for example,
        // 12.345 with 2 decimal places becomes 12.34.
        if (fieldName.Equals(StringResolver.sen(-1292763996)))
        {
            unitCode = Convert.ToString(e.Value);
            price = calculator.sey(itemCode, unitCode, statusCombo.Text, Convert.ToDecimal(amountEdit2.EditValue));
            price = Math.Round(price, AppSettings.DecimalPlaces);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
            decimal quantity = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349)));
            decimal discount = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
            string discountType = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
            // The line amount is rebuilt from the row's quantity, discount and discount type with
            // calculator.sex. The conversion ratio is what ConvertQuantity returns for one unit of
            // the chosen unit code.
            decimal lineAmount = calculator.sex(quantity, discount, discountType);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), lineAmount);
            decimal unitRatio = calculator.ConvertQuantity(itemCode, unitCode, decimal.One);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), unitRatio);
        }
    }

    /// <summary>
    /// Activation always turns KeyPreview back on, which undoes commands 7 and 11. A pending
    /// refresh runs RecalculateTotals once, and the flag is cleared so the next activation does not
    /// repeat it.
    /// </summary>
    void OnFormActivated(object sender, EventArgs e)
    {
        KeyPreview = true;
        if (refreshPending)
        {
            RecalculateTotals();
            refreshPending = false;
        }
    }

    /// <summary>
    /// Totals are recalculated after every committed row update.
    /// </summary>
    void OnRowUpdated(object sender, RowObjectEventArgs e)
    {
        RecalculateTotals();
    }

    void OnRefreshClick(object sender, EventArgs e)
    {
        RefreshUnlessSuppressed(null, null);
    }

    void OnEditReasonClick(object sender, EventArgs e)
    {
        // The dialog is seeded with the current payment mode and reason text. SetOption is then
        // called again with false before the dialog is shown.
        FilterDialog dialog = new FilterDialog(false);
        dialog.SetOption(paymentMode);
        dialog.SetText(reasonText);
        dialog.SetOption(false);
        // Only a result of 1 copies the option and text back. Totals are recalculated before the
        // info panel is redrawn, so the panel shows the new totals.
        if (dialog.ShowEditor() == 1)
        {
            paymentMode = dialog.GetOption();
            reasonText = dialog.GetText();
            RecalculateTotals();
            UpdateInfoPanel();
        }
    }

    /// <summary>
    /// Marking the spin event as handled stops the editor from changing its value on spin input.
    /// The three handlers below do the same for other editors.
    /// </summary>
    void SuppressSpin1(object sender, SpinEventArgs e)
    {
        e.Handled = true;
    }

    void SuppressSpin2(object sender, SpinEventArgs e)
    {
        e.Handled = true;
    }

    void SuppressSpin3(object sender, SpinEventArgs e)
    {
        e.Handled = true;
    }

    void SuppressSpin4(object sender, SpinEventArgs e)
    {
        e.Handled = true;
    }

    /// <summary>
    /// Setting Allow to false stops the grid's context menu from opening.
    /// </summary>
    void OnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    /// <summary>
    /// The grid's data source is cast to DataTable. Import is refused in Edit mode first, and then
    /// whenever the grid already has any rows.
    /// </summary>
    void OnImportClick(object sender, EventArgs e)
    {
        DataTable dataTable = (DataTable)itemsGrid.DataSource;
        if (editMode == DataHelper.EditMode3.Edit)
        {
            MessageBox.Show(StringResolver.sen(-1292184747), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        if (dataTable.Rows.Count > 0)
        {
            MessageBox.Show(StringResolver.sen(-1292182093), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        RecordBrowserForm browser = new RecordBrowserForm(StringResolver.sen(-1292815947));
        // On a result of 1, the selected id, number and name go into nameEdit, customerLookup and
        // modeCombo.
        if (browser.ShowSelectDialog() == 1)
        {
            nameEdit.EditValue = browser.GetSelectedId();
            customerLookup.EditValue = browser.GetSelectedNumber();
            modeCombo.EditValue = browser.GetSelectedName();
        }
    }

    /// <summary>
    /// A name is required before the lookup. The dialog is built with that name and accountCode,
    /// and on a result of 1 the chosen code and key are added as a line.
    /// </summary>
    void OnLookupCustomerClick(object sender, EventArgs e)
    {
        if (nameEdit.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.sen(-1292185499), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        LookupDialog2 dialog = new LookupDialog2(nameEdit.Text, accountCode);
        if (dialog.ShowLookup() == 1)
        {
            AddLookupLine(dialog.GetSelectedCode(), dialog.GetSelectedKey());
        }
    }

    /// <summary>
    /// Adds one line to entryTable from a query keyed by key. A key already in entryTable's key
    /// column gives a warning and adds nothing. The same column is filled at the end of this method
    /// from the fetched row.
    /// </summary>
    void AddLookupLine(string code, string key)
    {
        DataRow dataRow;
        DataTable dataTable;
        int rowIndex;
        int lineNumber;
        string entryId = string.Empty;
        lineNumber = 0;
        if (DataHelper.FindRowIndex(entryTable, StringResolver.sen(-1292149384), key) > -1)
        {
            MessageBox.Show(StringResolver.sen(-1292185572), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        dataAccess.SetQuery(StringResolver.sen(-1292182244));
        dataAccess.AddParameter(StringResolver.sen(-1292755013), key);
        dataTable = null;
        // A positive return from Fill ends the method with no row added and no recalculation.
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref dataTable, true) > 0)
        {
            return;
        }
        if (dataTable != null)
        {
            // Only the first fetched row is used.
            rowIndex = 0;
            // The entry id combines codeEdit2's text, the current tick count and entryCounter,
            // with a fixed separator between the parts. The counter keeps two lines added within
            // the same tick distinct.
            entryCounter++;
            lineNumber = DataHelper.MaxLineNumber(entryTable);
            entryId = StringResolver.sen(-1292815795) + codeEdit2.Text + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + entryCounter.ToString();
            // The new line number is one more than the highest in entryTable; for example, a
            // highest number of 4 gives 5.
            lineNumber++;
            string item = DataHelper.ToText(dataTable.Rows[rowIndex][StringResolver.sen(-1292819850)]);
            dataRow = entryTable.NewRow();
            dataRow[StringResolver.sen(-1292813052)] = entryId;
            dataRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793909);
            dataRow[StringResolver.sen(-1292658103)] = DataHelper.ToText(dataTable.Rows[rowIndex][StringResolver.sen(-1292658103)]);
            dataRow[StringResolver.sen(-1292819850)] = item;
            dataRow[StringResolver.sen(-1292803230)] = lineNumber;
            dataRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(dataTable.Rows[rowIndex][StringResolver.sen(-1292764032)]);
            dataRow[StringResolver.sen(-1292782629)] = DataHelper.ToText(dataTable.Rows[rowIndex][StringResolver.sen(-1292782629)]);
            dataRow[StringResolver.sen(-1292801657)] = DataHelper.ToText(dataTable.Rows[rowIndex][StringResolver.sen(-1292801657)]);
            dataRow[StringResolver.sen(-1292763991)] = DataHelper.ToText(dataTable.Rows[rowIndex][StringResolver.sen(-1292763991)]);
            // This column is set to 1. The next columns copy fetched values, and one is computed
            // by Messages.CalculateNet with a first argument of 1, two fetched amounts and zeros
            // for the rest.
            dataRow[StringResolver.sen(-1292803198)] = 1;
            dataRow[StringResolver.sen(-1292763996)] = DataHelper.ToText(dataTable.Rows[rowIndex][StringResolver.sen(-1292763996)]);
            dataRow[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(dataTable.Rows[rowIndex][StringResolver.sen(-1292764141)]);
            dataRow[StringResolver.sen(-1292874886)] = DataHelper.ToDecimal(dataTable.Rows[rowIndex][StringResolver.sen(-1292874886)]);
            dataRow[StringResolver.sen(-1292790349)] = Messages.CalculateNet(decimal.One, DataHelper.ToDecimal(dataTable.Rows[rowIndex][StringResolver.sen(-1292764141)]), DataHelper.ToDecimal(dataTable.Rows[rowIndex][StringResolver.sen(-1292874886)]), decimal.Zero, decimal.Zero, decimal.Zero);
            dataRow[StringResolver.sen(-1292875567)] = DataHelper.ToDecimal(dataTable.Rows[rowIndex][StringResolver.sen(-1292875567)]);
            dataRow[StringResolver.sen(-1292202913)] = DataHelper.ToText(dataTable.Rows[rowIndex][StringResolver.sen(-1292202913)]);
            // The key column is filled from a different column of the fetched row; this is the
            // column the duplicate check above searches.
            dataRow[StringResolver.sen(-1292149384)] = DataHelper.ToText(dataTable.Rows[rowIndex][StringResolver.sen(-1292791929)]);
            entryTable.Rows.Add(dataRow);
        }
        // Totals are recalculated even when no row was fetched.
        RecalculateTotals();
        dataTable = null;
    }

    /// <summary>
    /// Recalculates totals first, then redraws the info panel from them.
    /// </summary>
    void OnReloadClick(object sender, EventArgs e)
    {
        RecalculateTotals();
        UpdateInfoPanel();
    }

    /// <summary>
    /// Three outcomes depend on the mode text. The first mode shows extraColumn directly after
    /// anchorColumn (anchor at visible index 3 puts it at 4) and locks amountEdit. The second mode
    /// hides the column, unlocks amountEdit and fills it. Any other mode hides the column and locks
    /// amountEdit. ApplyRates runs after every branch.
    /// </summary>
    void OnTypeChanged(object sender, EventArgs e)
    {
        if (modeCombo.Text.Equals(StringResolver.sen(-1292612818)))
        {
            extraColumn.Visible = true;
            amountEdit.Enabled = false;
            int visibleIndex = anchorColumn.VisibleIndex;
            extraColumn.VisibleIndex = visibleIndex + 1;
        }
        else if (modeCombo.Text.Equals(StringResolver.sen(-1292730028)))
        {
            extraColumn.Visible = false;
            amountEdit.Enabled = true;
            // When rateMode matches, the amount comes from the document rate, and GetDocumentRate
            // also sets discountText through its out parameter. Otherwise defaultUnitPrice is
            // used.
            if (rateMode.Equals(StringResolver.sen(-1292827420)))
            {
                amountEdit.EditValue = calculator.GetDocumentRate(codeEdit2.Text, out discountText);
            }
            else
            {
                amountEdit.EditValue = defaultUnitPrice;
            }
        }
        else
        {
            extraColumn.Visible = false;
            amountEdit.Enabled = false;
        }
        ApplyRates();
    }

    void OnRecalculateClick(object sender, EventArgs e)
    {
        RecalculateTotals();
        UpdateInfoPanel();
    }

    void OnSearchTextChanged(object sender, EventArgs e)
    {
    }

    void OnEditorValidating(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }

    /// <summary>
    /// Convert.ToString turns a null EditValue into an empty string, so customerName is never null
    /// here.
    /// </summary>
    void OnCustomerChanged(object sender, EventArgs e)
    {
        customerName = Convert.ToString(customerLookup.EditValue);
    }

    /// <summary>
    /// The column can be edited only on rows with a negative handle, such as the new-item row; it
    /// is read-only on existing rows.
    /// </summary>
    void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        if (e.FocusedRowHandle < 0)
        {
            allowEditColumn.OptionsColumn.AllowEdit = true;
            return;
        }
        allowEditColumn.OptionsColumn.AllowEdit = false;
    }

    /// <summary>
    /// Null and DBNull cells are skipped. In the quantity column, zero becomes 1 when
    /// AppSettings.QuantityRule matches a certain value, and a negative quantity always becomes its
    /// absolute value; for example, -3 gives 3, and 0 gives 1 only under that rule. In the three
    /// amount columns, negatives are made positive, so -2.5 gives 2.5.
    /// </summary>
    void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
        string fieldName = e.Column.FieldName;
        int rowHandle = e.RowHandle;
        object cellValue = e.CellValue;
        if (cellValue == null)
        {
            return;
        }
        if (cellValue == DBNull.Value)
        {
            return;
        }
        if (fieldName.Equals(StringResolver.sen(-1292803198)))
        {
            decimal quantity = default(decimal);
            quantity = Convert.ToDecimal(cellValue);
            if (quantity <= decimal.Zero)
            {
                if (AppSettings.QuantityRule.Equals(StringResolver.sen(-1292827428)))
                {
                    if (quantity == decimal.Zero)
                    {
                        quantity = decimal.One;
                    }
                    gridView.SetRowCellValue(rowHandle, fieldName, quantity);
                }
                if (quantity < decimal.Zero)
                {
                    quantity = Math.Abs(quantity);
                    gridView.SetRowCellValue(rowHandle, fieldName, quantity);
                    return;
                }
            }
        }
        else if (fieldName.Equals(StringResolver.sen(-1292764141)) || fieldName.Equals(StringResolver.sen(-1292874886)) || fieldName.Equals(StringResolver.sen(-1292875567)))
        {
            decimal amount = default(decimal);
            amount = Convert.ToDecimal(cellValue);
            if (amount < decimal.Zero)
            {
                amount = Math.Abs(amount);
                gridView.SetRowCellValue(rowHandle, fieldName, amount);
            }
        }
    }

    void OnNoteClick(object sender, EventArgs e)
    {
        // The dialog is seeded with the current note, the document code and the customer value. On
        // a result of 1 the note is stored, the panel is redrawn and noteChanged is set so the
        // change can be noticed later.
        SelectionDialog2 dialog = new SelectionDialog2(StringResolver.sen(-1292191526), noteText, codeEdit2.EditValue.ToString(), customerLookup.EditValue.ToString());
        if (dialog.hkt() == 1)
        {
            noteText = dialog.apbg();
            UpdateInfoPanel();
            noteChanged = true;
        }
    }

    void OnRowCellClick(object sender, RowCellClickEventArgs e)
    {
        decimal quantity = 0m;
        decimal discount = 0m;
        string fieldName = string.Empty;
        string discountType = string.Empty;
        // A click that has no column leaves the name empty and ends the handler.
        try
        {
            fieldName = e.Column.FieldName;
        }
        catch (Exception)
        {
            fieldName = string.Empty;
        }
        if (string.IsNullOrEmpty(fieldName))
        {
            return;
        }
        if (fieldName == StringResolver.sen(-1292875567))
        {
            // Values that cannot be read keep their defaults of empty and 0, and the dialog opens
            // with those.
            try
            {
                discountType = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)).ToString();
                quantity = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349)));
                discount = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
            }
            catch (Exception)
            { }
            AmountDialog dialog = new AmountDialog();
            dialog.SetCode(discountType);
            dialog.SetValue(discount);
            // On a result of 1, the discount type and value are written back. The discount goes
            // into two columns, the line amount is recomputed from the row's quantity, and then
            // totals are recalculated.
            if (dialog.ShowEntry() == 1)
            {
                discountType = dialog.GetCode();
                discount = dialog.GetValue();
                decimal lineAmount = calculator.sex(quantity, discount, discountType);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024), discountType);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), discount);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292203008), discount);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), lineAmount);
                RecalculateTotals();
            }
        }
    }

    /// <summary>
    /// Also called from menu command 15. The dialog is seeded with discountText and the current
    /// amount. On a result of 1 both are updated and ClampLineAmountAndRefresh is called with null
    /// arguments.
    /// </summary>
    void OnAmountChanged(object sender, EventArgs e)
    {
        decimal amount = Convert.ToDecimal(amountEdit.EditValue);
        AmountDialog dialog = new AmountDialog();
        dialog.SetCode(discountText);
        dialog.SetValue(amount);
        if (dialog.ShowEntry() == 1)
        {
            discountText = dialog.GetCode();
            amountEdit.EditValue = dialog.GetValue();
            ClampLineAmountAndRefresh(null, null);
        }
    }

    void OnEmptyHandler(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The designer's components container is disposed only on an explicit dispose (disposing
    /// true); the base form's disposal always runs afterwards.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
