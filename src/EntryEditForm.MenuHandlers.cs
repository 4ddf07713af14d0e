/*
 * Event handlers for an entry-editing form built on DevExpress grids and editors: keyboard
 * shortcuts, lookup and option dialogs, and actions on rows of the item grid alpo. Most row
 * actions follow one pattern. They read the first selected row's cells inside a try that swallows
 * failures, and treat an empty item code as "no usable row". They then open a dialog, or compute
 * values and write them back to the same row handle. Search, filter and row-object changes call
 * SumGridRows so totals follow edits, and a pending isDirty flag triggers one recompute when key
 * preview is reattached. Menu items mostly set or clear the status text through
 * DataHelper.SetStatus.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

public sealed partial class EntryEditForm : XtraForm
{
    #region Event Handlers
    private void OnSearchTextChanged(object sender, EventArgs e)
    {
        // Recomputing on every search change keeps the summed totals in step with the rows the
        // grid currently shows.
        SumGridRows();
    }

    private void OnFilterValueChanged(object sender, EventArgs e)
    {
        SumGridRows();
    }

    private void OnFormKeyDown(object sender, KeyEventArgs e)
    {
        #region Kısayollar
        // Return is replaced by a key sequence resolved through StringResolver and sent to the
        // active control. The switch below still runs for the same key, so Return gets no shortcut
        // of its own.
        if (e.KeyCode == Keys.Return)
        {
            SendKeys.Send(StringResolver.sen(-1292820178));
        }
        switch (e.KeyCode)
        {
            case Keys.F7:
                break;
            case Keys.F8:
                break;
            case Keys.F9:
                // Each shortcut runs its action only while the matching button is enabled, so a
                // shortcut can't reach an action the form has currently disabled.
                if (!newButton2.Enabled)
                {
                    break;
                }
                HandleEditClick(null, null);
                break;
            case Keys.F10:
                break;
            case Keys.F11:
                // Focus moves to the remarks memo before the enabled check, so F11 always shifts
                // focus even when the reload itself is skipped.
                e.Handled = true;
                remarksMemo.Focus();
                if (!alpm.Enabled)
                {
                    break;
                }
                HandleReloadClick(null, null);
                break;
            case Keys.F12:
                e.Handled = true;
                if (!addButton.Enabled)
                {
                    break;
                }
                HandleSaveClick(null, null);
                break;
            case Keys.P:
                // Ctrl+P opens details only when deleteButton is enabled; a plain P falls through
                // and is handled as normal typing.
                if (!e.Control || !deleteButton.Enabled)
                {
                    break;
                }
                OpenDetails(null, null);
                break;
            case Keys.End:
                if (!e.Control)
                {
                    break;
                }
                HandleCloseClick(null, null);
                break;
            // Page Down toggles between two stops: the first press focuses alpn, and a press while
            // alpn already has focus moves on to the remarks memo.
            case Keys.Next:
                if (!alpn.Focused)
                {
                    alpn.Focus();
                    return;
                }
                remarksMemo.Focus();
                break;
            case Keys.Prior:
                alps.Focus();
                return;
        }
        #endregion
    }

    private void OnLookupButtonClick(object sender, EventArgs e)
    {
        LookupDialog lookupDialog = new LookupDialog();
        // Any result other than 1 counts as a cancel and also clears the account editor, so a
        // cancelled lookup leaves no stale account behind.
        if (lookupDialog.ShowPicker() != 1)
        {
            accountLookup.EditValue = string.Empty;
            return;
        }

        // The editor is bound before its value is assigned, and alpt is then filled from the
        // status alnk reports for the same selected result.
        alnk.Bind(accountLookup, StringResolver.sen(-1292802192));
        accountLookup.EditValue = lookupDialog.GetSelectedResult();
        alpt.EditValue = alnk.GetStatus(lookupDialog.GetSelectedResult());
        ReturnToEditMode();
    }

    private void OnGridKeyNavigate(object sender, KeyEventArgs e)
    {
        // Delete removes the row and then still falls through to OnFormKeyDown below, because only
        // Page Down returns early here.
        if (e.KeyCode == Keys.Delete)
        {
            HandleDeleteRowClick(null, null);
        }
        if (e.KeyCode == Keys.Next)
        {
            remarksMemo.Focus();
            return;
        }
        // Other keys are forwarded so the form's shortcuts keep working while the grid has focus.
        OnFormKeyDown(sender, e);
    }
    private void OnReportOneClick(object sender, EventArgs e)
    {
        // Each of these menu handlers only places one Messages entry in the status area; the Reset
        // handlers further down clear it by passing an empty string.
        DataHelper.SetStatus(Messages.uzl);
    }

    private void OnReportTwoClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzm);
    }

    private void OnReportThreeClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzn);
    }

    private void OnReportFourClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vao);
    }

    private void OnReportFiveClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzp);
    }

    private void OnReportSixClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzq);
    }

    private void OnDetachKeyPreview(object sender, EventArgs e)
    {
        // Turning KeyPreview off stops OnFormKeyDown from seeing keys first while this state
        // lasts; OnAttachKeyPreview turns it back on.
        KeyPreview = false;
        DataHelper.SetStatus(Messages.uzz);
    }

    private void OnAttachKeyPreview(object sender, EventArgs e)
    {
        KeyPreview = true;
        // A recompute that was flagged while preview was off runs once here, and the flag is
        // cleared so the next attach doesn't repeat it.
        if (isDirty)
        {
            SumGridRows();
            isDirty = false;
        }
    }

    private void OnReportSevenClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaf);
    }

    private void OnReportEightClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vag);
    }

    private void OnReportNineClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vah);
    }

    private void OnReportTenClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vai);
    }

    private void OnReportElevenClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vak);
    }

    private void OnReportTwelveClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.van);
    }

    private void OnNoOpClick(object sender, EventArgs e)
    {
    }

    private void OnReportFourteenClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void OnReportFifteenClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void OnReportSixteenClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void OnReportSeventeenClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void OnReportEighteenClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void OnResetOneClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void OnResetTwoClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void OnResetThreeClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void OnResetFourClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void OnResetFiveClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void OnResetSixClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void OnReportNineteenClick(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vau);
    }

    private void OnInvalidRow(object sender, InvalidRowExceptionEventArgs e)
    {
        // NoAction tells the grid to skip its built-in response to an invalid row, so no error
        // message is raised from here.
        e.ExceptionMode = ExceptionMode.NoAction;
    }

    private void OnNextKeyPressed(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Next)
        {
            remarksMemo.Focus();
        }
    }

    private void OnRowObjectChanged(object sender, RowObjectEventArgs e)
    {
        SumGridRows();
    }

    private void OnEditNoteClick(object sender, EventArgs e)
    {
        // The dialog is seeded with the stored option and alob text. Only a result of 1 stores the
        // chosen option back, and then totals are recomputed for it.
        FilterDialog filterDialog = new FilterDialog(false);
        filterDialog.SetOption(lastState);
        filterDialog.SetText(alob);
        if (filterDialog.ShowEditor() != 1)
        {
            return;
        }

        lastState = filterDialog.GetOption();
        SumGridRows();
        ReturnToEditMode();
    }

    private void OnOpenDetailClick(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        try
        {
            // With no selected row the index throws, and a null cell throws on ToString; both are
            // swallowed and leave itemCode empty, so the method simply returns.
            rowHandle = alpo.GetSelectedRows()[0];
            itemCode = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
        }
        catch (Exception)
        {
        }

        if (itemCode.Equals(string.Empty))
        {
            return;
        }

        DetailForm3 detailForm = new DetailForm3(itemCode);
        detailForm.ShowDialog();
    }

    private void OnAddRowClick(object sender, EventArgs e)
    {
        // Nothing happens unless alpe.aop grants the resolved key at level bcf; the third argument
        // is passed as true.
        if (!alpe.aop(StringResolver.sen(-1292006271), AccessChecker.AccessLevel.bcf, true))
        {
            return;
        }
        int rowHandle = -1;
        string itemCode = string.Empty;
        decimal amount;
        string itemName = string.Empty;
        string discount = string.Empty;
        string accountCode, rateCode;
        string customerText = alps.Text.Trim();
        accountCode = string.Empty;
        rateCode = string.Empty;
        decimal quantity;
        decimal price;
        decimal total;
        quantity = default(decimal);
        price = default(decimal);
        total = default(decimal);
        amount = default(decimal);
        // Cells are read in order, and a failure stops the reads at that point. Fields read
        // earlier keep their values, later ones keep their defaults, and only an empty item code
        // is treated as an error.
        try
        {
            rowHandle = alpo.GetSelectedRows()[0];
            itemCode = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            itemName = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
            price = Convert.ToDecimal(alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292803198)));
            accountCode = accountLookup.EditValue.ToString();
            rateCode = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292763996)).ToString();
            quantity = Convert.ToDecimal(quantityEdit.EditValue);
            amount = Convert.ToDecimal(alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292764141)));
            discount = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }
        // A non-empty item code implies that rowHandle was set from the selection, so the
        // write-back at the end targets a real row.
        if (itemCode.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292002829)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // The line total passed to the dialog is alnn.sey's factor for this item and rate times
        // the row price; for example, a factor of 2 and a price of 15 give 30.
        total = alnn.sey(itemCode, rateCode) * price;
        // The document's lines are not the dialog's linked tables: handed over, they were emptied
        // and then put back twice. The dialog gets empty tables of their layout.
        LineEditorDialog lineEditor = new LineEditorDialog(detailTable, itemTable.Clone(), itemTable.Clone(), itemName, itemCode, customerText, formMode, accountCode, alpt.Text, quantity, total, discount, false);
        lineEditor.SetReportTitle(alro.Text);
        lineEditor.SetAddRowButtonVisible(false);
        // The row's current amount seeds the dialog. Whatever ReadTotalValue returns after the
        // modal dialog closes is written back to the same column of the same row.
        lineEditor.SetTotal(amount);
        lineEditor.SetLocked(quantityColumn2.ReadOnly);
        lineEditor.ShowDialog();
        amount = lineEditor.ReadTotalValue();
        alpo.SetRowCellValue(rowHandle, StringResolver.sen(-1292764141), amount);
    }

    private void OnSpinUpHandled(object sender, SpinEventArgs e)
    {
        // Marking spin events handled stops the editor's built-in increment and decrement, so the
        // value changes only by typing.
        e.Handled = true;
    }

    private void OnSpinDownHandled(object sender, SpinEventArgs e)
    {
        e.Handled = true;
    }

    private void OnSpinMiddleHandled(object sender, SpinEventArgs e)
    {
        e.Handled = true;
    }

    private void OnCustomerTextChanged(object sender, EventArgs e)
    {
        // Only under one specific ConfirmMode setting, alpd caches the trimmed account value
        // whenever that value differs from what alpd last held.
        if (AppSettings.ConfirmMode.Equals(StringResolver.sen(-1292812448)) && !Convert.ToString(accountLookup.EditValue).Trim().Equals(alpd.Trim()))
        {
            alpd = Convert.ToString(accountLookup.EditValue).Trim();
        }
    }
    #region Methods

    /// <summary>
    /// Adds up one amount column over every row of detailTable whose key column text equals code
    /// exactly. No match, or an empty table, gives zero.
    /// </summary>
    private decimal ComputeLedgerTotal(string code)
    {
        decimal total;
        total = default(decimal);
        foreach (DataRow row in detailTable.Rows)
        {
            if (DataHelper.ToText(row[StringResolver.sen(-1292233167)]).Equals(code))
            {
                total += DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
            }
        }
        return total;
    }

    /// <summary>
    /// Formüle Göre Fiyat Hesapla
    /// </summary>
    private decimal ComputeNetAmount(decimal quantity, decimal price, decimal discountRate, decimal unused1, decimal unused2, decimal unused3)
    {
        // The discount is a percentage taken off the unit price before multiplying by quantity.
        // For example, quantity 3, price 200 and rate 10 give (200 - 20) × 3 = 540, rounded to
        // AppSettings.DecimalPlaces.
        decimal result = Math.Round((price - discountRate / 100 * price) * quantity, AppSettings.DecimalPlaces);
        return result;
    }
    #endregion

    private void OnEmptyHandler(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Detay Popup Menu >
    /// </summary>
    private void OnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        // Setting Allow to false suppresses the grid's context menu for every target.
        e.Allow = false;
    }

    private void OnOptionsClick(object sender, EventArgs e)
    {
        // The dialog is seeded with aloa and lastNote under two resolved labels. A result of 1
        // copies both values back; any other result keeps the previous ones.
        SelectionDialog selectionDialog = new SelectionDialog(StringResolver.sen(-1292013709), aloa, StringResolver.sen(-1292013769), lastNote);
        if (selectionDialog.ShowAndGetResult() != 1)
        {
            return;
        }

        lastNote = selectionDialog.ReadTargetValue();
        aloa = selectionDialog.ReadUserValue();
        ReturnToEditMode();
    }

    /// <summary>
    /// Kalem Bilgi Düzenlenebilirliği >
    /// </summary>
    private void OnCellEditValidating(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // The sender is cast with as and used directly, so this handler expects to be attached
        // only to a GridView.
        GridView view = sender as GridView;
        // Only edits to the same price, rate and amount columns that the row actions read are
        // guarded; any other column passes.
        if (view.FocusedColumn.FieldName != StringResolver.sen(-1292803198) && view.FocusedColumn.FieldName != StringResolver.sen(-1292763996) && view.FocusedColumn.FieldName != StringResolver.sen(-1292764141))
        {
            return;
        }
        if (IsPositiveAmountRow(view, view.FocusedRowHandle))
        {
            // Cancelling keeps the editor from committing a value in a row whose locked column
            // holds a positive amount.
            e.Cancel = true;
        }
    }

    private bool IsPositiveAmountRow(GridView view, int rowHandle)
    {
        decimal value;
        value = default(decimal);
        GridColumn column = view.Columns[StringResolver.sen(-1292175477)];
        // A DBNull cell leaves value at zero, so such rows count as not locked.
        if (view.GetRowCellValue(rowHandle, column) != DBNull.Value)
        {
            value = Convert.ToDecimal(view.GetRowCellValue(rowHandle, column));
        }
        return value > decimal.Zero;
    }

    /// <summary>
    /// Boyut değiştirince açıklamayı da boyutlandoır.
    /// </summary>
    private void OnMemoResize(object sender, EventArgs e)
    {
        try
        {
            // The memo stretches to the form's right edge, less alra's width and a 10-pixel
            // margin; for example, Width 800, Left 120 and alra 200 give 470. Any exception is
            // ignored so resizing never fails.
            alsb.Width = Width - alsb.Left - alra.Width - 10;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Düzenle >
    /// </summary>
    private void OnSaveRowClick(object sender, EventArgs e)
    {
        RecordEntity entity;
        int rowHandle = -1;
        string itemCode = string.Empty;
        string itemName = string.Empty;
        string unitText = string.Empty;
        string groupText = string.Empty;
        string rateCode = string.Empty;
        decimal price;
        price = default(decimal);
        decimal amount, lineTotal, netTotal, secondQuantity, extraAmount, lockedAmount, reserved4;
        reserved4 = default(decimal);
        amount = default(decimal);
        lineTotal = default(decimal);
        netTotal = default(decimal);
        secondQuantity = default(decimal);
        decimal reserved1;
        reserved1 = default(decimal);
        decimal reserved2;
        reserved2 = default(decimal);
        decimal reserved3;
        reserved3 = default(decimal);
        extraAmount = default(decimal);
        lockedAmount = default(decimal);
        try
        {
            rowHandle = alpo.GetSelectedRows()[0];
            itemCode = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            itemName = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
            unitText = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292819850)).ToString();
            groupText = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292782629)).ToString();
            rateCode = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292763996)).ToString();
            price = Convert.ToDecimal(alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292803198)));
            secondQuantity = Convert.ToDecimal(alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292874886)));
            reserved1 = default(decimal);
            reserved2 = default(decimal);
            reserved3 = default(decimal);
            amount = Convert.ToDecimal(alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292764141)));
            lineTotal = Convert.ToDecimal(alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292790349)));
            extraAmount = Convert.ToDecimal(alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292202894)));
            netTotal = Convert.ToDecimal(alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292875567)));
            lockedAmount = Convert.ToDecimal(alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292175477)));
        }
        catch (Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190919)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // The locked column is read again outside the try. An earlier conversion failure would
        // have left lockedAmount at zero, and this re-read still honours the lock in that case.
        object lockedValue = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292175477));
        if (lockedValue != null && lockedValue != DBNull.Value)
        {
            lockedAmount = Convert.ToDecimal(lockedValue);
        }
        if (lockedAmount > decimal.Zero)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292176631)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // The entity is filled from the row, the header editors and the quantity editor. Setters
        // with the same name take either text or decimal values.
        entity = new RecordEntity(itemName, itemCode, alsf.EditValue.ToString());
        entity.eiq(formMode);
        entity.eio(groupText);
        entity.eip(unitText);
        entity.eit(accountLookup.EditValue.ToString());
        entity.eis(alpt.EditValue.ToString());
        entity.eio(Convert.ToDecimal(quantityEdit.EditValue));
        entity.eiu(rateCode);
        entity.eip(price);
        entity.eiq(secondQuantity);
        entity.eir(reserved1);
        entity.eis(reserved2);
        entity.eit(reserved3);
        entity.eiu(reserved4);
        entity.eiv(amount);
        entity.eiw(lineTotal);
        entity.eix(netTotal);
        entity.eiy(extraAmount);
        // Results are written back only when aoxi returns RecordEntity.a.t; any other result
        // leaves the row unchanged.
        if (entity.aoxi() != RecordEntity.a.t)
        {
            return;
        }

        // Each getter's value goes into a fixed column, and RefreshData afterwards makes the grid
        // show all seven new values at once.
        alpo.SetRowCellValue(rowHandle, StringResolver.sen(-1292763996), entity.eio());
        alpo.SetRowCellValue(rowHandle, StringResolver.sen(-1292803198), entity.aoxh());
        alpo.SetRowCellValue(rowHandle, StringResolver.sen(-1292874886), entity.eip());
        alpo.SetRowCellValue(rowHandle, StringResolver.sen(-1292764141), entity.eiu());
        alpo.SetRowCellValue(rowHandle, StringResolver.sen(-1292790349), entity.eiv());
        alpo.SetRowCellValue(rowHandle, StringResolver.sen(-1292875567), entity.eiw());
        alpo.SetRowCellValue(rowHandle, StringResolver.sen(-1292202894), entity.eix());
        alpo.RefreshData();
    }

    private void OnEmptyClick(object sender, EventArgs e)
    {
    }

    private void OnRefreshDataClick(object sender, EventArgs e)
    {
        // Totals are recomputed before ReturnToEditMode, so the form resumes editing with current
        // sums.
        SumGridRows();
        ReturnToEditMode();
    }

    private void OnSearchTextCheck(object sender, EventArgs e)
    {
        alps.Text.Trim().Equals(currentCode);
    }

    private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
        decimal price;
        string fieldName = e.Column.FieldName;
        object cellValue;
        decimal quantity;
        int rowHandle = e.RowHandle;
        cellValue = e.CellValue;
        // Null or DBNull cells are skipped, since Convert.ToDecimal would otherwise yield zero or
        // throw.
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
            price = default(decimal);
            price = Convert.ToDecimal(cellValue);
            // Under the matching QuantityRule setting a zero price becomes one and is written
            // back. A negative price always becomes its absolute value, so -5 becomes 5, while
            // without that rule a zero stays zero.
            if (price <= decimal.Zero)
            {
                if (AppSettings.QuantityRule.Equals(StringResolver.sen(-1292827428)))
                {
                    if (price == decimal.Zero)
                    {
                        price = decimal.One;
                    }
                    alpo.SetRowCellValue(rowHandle, fieldName, price);
                }
                if (price < decimal.Zero)
                {
                    price = Math.Abs(price);
                    alpo.SetRowCellValue(rowHandle, fieldName, price);
                    return;
                }
            }
        }
        else if (fieldName.Equals(StringResolver.sen(-1292764141)) || fieldName.Equals(StringResolver.sen(-1292874886)))
        {
            quantity = default(decimal);
            quantity = Convert.ToDecimal(cellValue);
            // For the amount and second-quantity columns only negative values are corrected: -3 is
            // written back as 3, and zero is kept.
            if (quantity < decimal.Zero)
            {
                quantity = Math.Abs(quantity);
                alpo.SetRowCellValue(rowHandle, fieldName, quantity);
            }
        }
    }

    private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        // Negative handles, such as the grid's new-item row, leave the code column editable. Once
        // focus is on an existing data row the code can no longer be changed.
        if (e.FocusedRowHandle < 0)
        {
            codeColumn.OptionsColumn.AllowEdit = true;
            return;
        }
        codeColumn.OptionsColumn.AllowEdit = false;
    }

    private void OnRecalculateClick(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        CodeLookup2 lookup;
        decimal amount;
        string rateCode;
        string lookupCode = string.Empty;
        rateCode = string.Empty;
        amount = default(decimal);
        decimal price;
        price = default(decimal);
        try
        {
            rowHandle = alpo.GetSelectedRows()[0];
            itemCode = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
            lookupCode = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292658063)).ToString();
            rateCode = alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292763996)).ToString();
            price = Convert.ToDecimal(alpo.GetRowCellValue(rowHandle, StringResolver.sen(-1292803198)));
        }
        catch (Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190919)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        lookup = new CodeLookup2(itemCode);
        lookup.SetCode(lookupCode);
        // The row is updated only when Find returns f.i. An empty resolved code calls Calculate
        // without it, otherwise the code is passed as an extra argument.
        if (lookup.Find() == CodeLookup2.f.i)
        {
            if (lookup.GetCode().Equals(string.Empty))
            {
                amount = alnn.Calculate(itemCode, accountLookup.EditValue.ToString(), rateCode, price, alpt.Text, Convert.ToDecimal(quantityEdit.EditValue));
            }
            else
            {
                amount = alnn.Calculate(itemCode, accountLookup.EditValue.ToString(), rateCode, price, alpt.Text, Convert.ToDecimal(quantityEdit.EditValue), lookup.GetCode());
            }
            // Rounding uses AppSettings.DecimalPlaces; with 2 places, 12.3456 becomes 12.35 before
            // it is stored together with the lookup code.
            amount = Math.Round(amount, AppSettings.DecimalPlaces);
            alpo.SetRowCellValue(rowHandle, StringResolver.sen(-1292764141), amount);
            alpo.SetRowCellValue(rowHandle, StringResolver.sen(-1292658063), lookup.GetCode());
            alpo.RefreshData();
        }
    }

    public decimal ComputeBalance(string code, string account, decimal factor)
    {
        new BatchWriter();
        DataAccess dataAccess = new DataAccess(AppContext.CurrentUser);
        dataAccess.SetQuery(StringResolver.sen(-1292031354));
        dataAccess.AddParameter(StringResolver.sen(-1292768598), code);
        dataAccess.AddParameter(StringResolver.sen(-1292644603), account);
        DataTable table = null;
        // The query runs with the code and account parameters and fills a table under the resolved
        // name.
        dataAccess.Fill(StringResolver.sen(-1292815181), ref table, true);
        decimal value;
        value = default(decimal);
        // Each row overwrites value, so the last row wins and an empty result gives zero. For
        // example, a last value of 40 and a factor of 1.5 return 60.
        foreach (DataRow row in table.Rows)
        {
            value = DataHelper.ToDecimal(row[StringResolver.sen(-1292656412)]);
        }
        return value * factor;
    }

    protected override void Dispose(bool disposing)
    {
        // alph is released only on an explicit dispose, and base.Dispose always runs afterwards.
        if (disposing && alph != null)
        {
            alph.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion
}
