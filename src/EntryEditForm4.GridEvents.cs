/*
 * Handles editing of an entry's item grid and a few header fields. An item is picked in two steps.
 * OnGridCellValidating looks up the typed code through imageLoader.uxx and stores the results in
 * cwg. OnGridCellValueChanged then reads cwg back, prices the line through amountCalculator and
 * fills the row's cells. Edits to quantity, unit price, percent discount or cxdiskonha recompute
 * cxtotalha and cxtotharga, and edits to a row not marked INT-000001 set its cxbarcode to
 * INT-000002. OnInitNewRow, OnValidateRow and OnShowingGridEditor share isNewRowPending,
 * suppressRecalc and the codeColumn edit flag to lock and unlock editing around a new row.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;


public sealed partial class EntryEditForm4 : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Recomputes a row after one of its cells changes, choosing the work by e.Column.FieldName.
    /// Every call ends in RecalculateTotals and sets isDirty, even when no branch matches.
    /// </summary>
    private void OnGridCellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        decimal unitPrice = 0;
        decimal discountValue = 0;
        string location = "";
        decimal total = 0;
        decimal quantity = 0, subtotal = 0, discountPercent = 0;
        string marker = "";
        string itemCode = "";
        object newValue = e.Value;
        string itemId = "", itemKey = "", currency = "", currencyName = "", spmValue = "";
        decimal stock = 0;
        int rowId = 0;
        int commandId = -1;

        itemKey = "";
        itemCode = "";
        itemId = "";
        currency = "";
        currencyName = "";
        spmValue = "";
        marker = "";

        // The marker stays empty when reading cxbarcode throws, for example on a null cell, and an
        // empty marker counts as not INT-000001 in the checks below.
        try
        {
            marker = gridView.GetRowCellValue(e.RowHandle, "cxbarcode").ToString();
        }
        catch (Exception)
        {

        }

        // This branch runs after OnGridCellValidating accepted an item code, so the cwg getters
        // return what that lookup stored.
        if (e.Column.FieldName.Equals("cxidbarang"))
        {
            itemId = cwg.GetItemCode();
            itemKey = cwg.GetName();
            itemCode = cwg.GetUnit();
            currency = cwg.GetItemType();
            unitPrice = cwg.GetPrice();
            currencyName = cwg.GetTax();
            spmValue = cwg.GetUnitGroup();

            // The action combo and pricingMode pick the cxdiskonha value and the location passed
            // to amountCalculator.sex. pricingMode, fixedAmount and rate are filled by
            // OnLoadRecord, and every action other than this one uses a value of 0.
            if (actionCombo.Text.Equals("NON PAJAK"))
            {
                if (pricingMode.Equals(StringResolver.sen(-1292812448)))
                {
                    discountValue = cwg.apcz();
                    location = cwg.jnf();
                }
                else if (pricingMode.Equals(StringResolver.sen(-1292827428)))
                {
                    discountValue = fixedAmount;
                    location = rate;
                }
                else if (pricingMode.Equals(StringResolver.sen(-1292827420)))
                {
                    discountValue = amountCalculator.GetDocumentRate(codeEdit2.Text, out location);
                }
                else
                {
                    discountValue = AppSettings.DefaultTaxRate;
                    location = AppSettings.DefaultTaxCode;
                }

                total = 0;
            }
            else if (actionCombo.Text.Equals("JUAL RUGI"))
            {
                discountValue = 0;
                total = 0;
            }
            else
            {
                discountValue = 0;
                total = 0;
            }

            cwg.GetItemCode();

            // rowId starts at the highest line number in itemTable and is raised by one before a
            // new row uses it.
            rowId = DataHelper.MaxLineNumber(itemTable);
            quantity = 1;

            // If reading either cell throws, quantity stays 1 and commandId stays -1, so the row
            // is handled as new below.
            try
            {
                quantity = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxjumlah"));
                commandId = Convert.ToInt32(gridView.GetRowCellValue(e.RowHandle, "cxid_cmd_brg"));
            }
            catch (Exception)
            {

            }

            // The price taken from cwg above is replaced here by one computed for the item, unit,
            // currency and percentEdit2 rate, rounded to AppSettings.DecimalPlaces.
            unitPrice = amountCalculator.sey(itemId, itemCode, currencyCombo.Text, System.Convert.ToDecimal(percentEdit2.EditValue));
            unitPrice = System.Math.Round(unitPrice, AppSettings.DecimalPlaces);

            // sex receives the gross line amount. With a unit price of 10000 and a quantity of 3
            // it gets 30000, together with the chosen discount value and location.
            total = amountCalculator.sex(unitPrice * quantity, discountValue, location);
            total = System.Math.Round(total, AppSettings.DecimalPlaces);

            stock = amountCalculator.GetConversion(itemId, itemCode, 1);

            // A row with no positive cxid_cmd_brg is new and gets a fresh line id, a command key
            // and a stock value. An existing row keeps these and gets only the item, price and
            // discount fields.
            if (commandId <= 0)
            {
                lineCounter++;
                rowId++;

                // The key joins the header code, the current tick count and lineCounter, so two
                // rows added in the same tick still differ by the counter.
                string commandKey = "-" + codeEdit2.Text + "-" + System.DateTime.Now.Ticks.ToString() + "-" + lineCounter.ToString();

                // The marker is written before the other cells. Each later SetRowCellValue can
                // re-raise this handler, which reads the marker afresh and leaves INT-000001 in
                // place.
                if (marker.Equals(""))
                {
                    gridView.SetRowCellValue(e.RowHandle, "cxbarcode", "INT-000001");
                }

                gridView.SetRowCellValue(e.RowHandle, "cxkode_cmd", commandKey);
                gridView.SetRowCellValue(e.RowHandle, "cxid_cmd_brg", rowId);
                gridView.SetRowCellValue(e.RowHandle, "cxid_brg", itemKey);
                gridView.SetRowCellValue(e.RowHandle, "cxkode_brg", itemCode);
                gridView.SetRowCellValue(e.RowHandle, "cxjumlah", quantity);
                gridView.SetRowCellValue(e.RowHandle, "cxhargaper", unitPrice);

                gridView.SetRowCellValue(e.RowHandle, "cxdiskon", 0);
                gridView.SetRowCellValue(e.RowHandle, "cxdiskonha", discountValue);

                gridView.SetRowCellValue(e.RowHandle, "cxmatauang", currency);
                gridView.SetRowCellValue(e.RowHandle, "cxmauang", currencyName);
                gridView.SetRowCellValue(e.RowHandle, "cxspm", spmValue);

                gridView.SetRowCellValue(e.RowHandle, "cxketbrg", "");

                gridView.SetRowCellValue(e.RowHandle, "cxtotharga", total);
                gridView.SetRowCellValue(e.RowHandle, "cxstok", stock);

                if (AppSettings.TrackUpdates)
                {
                    gridView.SetRowCellValue(e.RowHandle, "cxwaktu", System.DateTime.Now);
                }

                gridView.SetRowCellValue(e.RowHandle, "cxlokasi", location);

                // The code column stays read-only until OnValidateRow accepts the new row.
                codeColumn.OptionsColumn.AllowEdit = false;
            }
            else
            {
                gridView.SetRowCellValue(e.RowHandle, "cxid_brg", itemKey);
                gridView.SetRowCellValue(e.RowHandle, "cxkode_brg", itemCode);
                gridView.SetRowCellValue(e.RowHandle, "cxjumlah", quantity);
                gridView.SetRowCellValue(e.RowHandle, "cxhargaper", unitPrice);

                gridView.SetRowCellValue(e.RowHandle, "cxdiskon", 0);
                gridView.SetRowCellValue(e.RowHandle, "cxdiskonha", discountValue);

                gridView.SetRowCellValue(e.RowHandle, "cxmatauang", currency);
                gridView.SetRowCellValue(e.RowHandle, "cxmauang", currencyName);
                gridView.SetRowCellValue(e.RowHandle, "cxspm", spmValue);

                gridView.SetRowCellValue(e.RowHandle, "cxketbrg", "");

                // For an existing row the total computed above is stored as well.
                gridView.SetRowCellValue(e.RowHandle, "cxtotharga", total);

                gridView.SetRowCellValue(e.RowHandle, "cxlokasi", location);
            }

            // Refreshes the units held for the chosen item, using categoryRepository.
            historyLog.FillUnits(categoryRepository, itemId);
        }
        else if (e.Column.FieldName.Equals("cxjumlah"))
        {
            // Any conversion failure in this branch ends it quietly, leaving the rest of the row
            // unchanged.
            try
            {
                unitPrice = System.Math.Round(System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxhargaper")), AppSettings.DecimalPlaces);

                quantity = System.Math.Abs(System.Convert.ToDecimal(newValue));
                discountPercent = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxdiskon"));

                // Applies the percent discount per unit. With quantity 3, price 10000 and 10
                // percent the result is 3 × (10000 − 1000) = 27000.
                subtotal = quantity * (unitPrice - (discountPercent / 100) * (unitPrice));
                subtotal = System.Math.Round(subtotal, AppSettings.DecimalPlaces);

                location = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, "cxlokasi"));

                gridView.SetRowCellValue(e.RowHandle, "cxtotalha", subtotal);

                discountValue = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxdiskonha"));

                total = amountCalculator.sex(subtotal, discountValue, location);

                gridView.SetRowCellValue(e.RowHandle, "cxtotharga", total);

                // Rows marked INT-000001 keep that marker. Any other row, including one with an
                // empty marker, is set to INT-000002 after an edit.
                if (!marker.Equals("INT-000001"))
                {
                    gridView.SetRowCellValue(e.RowHandle, "cxbarcode", "INT-000002");
                }
            }
            catch (Exception)
            {

            }
        }
        else if (e.Column.FieldName.Equals("cxketbrg"))
        {
            try
            {
                if (!marker.Equals("INT-000001"))
                {
                    gridView.SetRowCellValue(e.RowHandle, "cxbarcode", "INT-000002");
                }
            }
            catch (Exception)
            {

            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292175477)))
        {
            try
            {
                if (!marker.Equals("INT-000001"))
                {
                    gridView.SetRowCellValue(e.RowHandle, "cxbarcode", "INT-000002");
                }
            }
            catch (Exception)
            {

            }
        }
        else if (e.Column.FieldName.Equals("cxhargaper"))
        {
            try
            {
                // Negative entries are turned positive with Math.Abs before the subtotal is
                // formed, as in the quantity and discount branches.
                unitPrice = System.Math.Abs(System.Convert.ToDecimal(newValue));

                quantity = System.Math.Abs(System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxjumlah")));
                discountPercent = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxdiskon"));

                unitPrice = System.Math.Round(unitPrice, AppSettings.DecimalPlaces);

                subtotal = quantity * (unitPrice - (discountPercent / 100) * (unitPrice));
                subtotal = System.Math.Round(subtotal, AppSettings.DecimalPlaces);

                location = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, "cxlokasi"));

                gridView.SetRowCellValue(e.RowHandle, "cxtotalha", subtotal);

                discountValue = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxdiskonha"));

                total = amountCalculator.sex(subtotal, discountValue, location);

                gridView.SetRowCellValue(e.RowHandle, "cxtotharga", total);

                if (!marker.Equals("INT-000001"))
                {
                    gridView.SetRowCellValue(e.RowHandle, "cxbarcode", "INT-000002");
                }
            }
            catch (Exception)
            {

            }
        }
        else if (e.Column.FieldName.Equals("cxdiskon"))
        {
            try
            {
                unitPrice = System.Math.Round(System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxhargaper")), AppSettings.DecimalPlaces);
                quantity = System.Math.Abs(System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxjumlah")));
                discountPercent = System.Math.Abs(System.Convert.ToDecimal(newValue));

                subtotal = quantity * (unitPrice - (discountPercent / 100) * (unitPrice));
                subtotal = System.Math.Round(subtotal, AppSettings.DecimalPlaces);

                location = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, "cxlokasi"));

                gridView.SetRowCellValue(e.RowHandle, "cxtotalha", subtotal);


                discountValue = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxdiskonha"));

                total = amountCalculator.sex(subtotal, discountValue, location);

                gridView.SetRowCellValue(e.RowHandle, "cxtotharga", total);

                // suppressRecalc stays set until OnValidateRow clears it, and costEdit is reset to
                // 0 whenever a percent discount is entered on a row.
                suppressRecalc = true;
                this.costEdit.EditValue = 0m;

                if (!marker.Equals("INT-000001"))
                {
                    gridView.SetRowCellValue(e.RowHandle, "cxbarcode", "INT-000002");
                }
            }
            catch (Exception)
            {

            }
        }
        else if (e.Column.FieldName.Equals("cxdiskonha"))
        {
            try
            {
                // Only the total is redone here, from the subtotal already stored in cxtotalha,
                // because cxdiskonha does not enter the subtotal formula.
                subtotal = System.Math.Round(System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxtotalha")), AppSettings.DecimalPlaces);

                discountValue = System.Math.Abs(System.Convert.ToDecimal(newValue));

                location = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, "cxlokasi"));

                total = amountCalculator.sex(subtotal, discountValue, location);

                gridView.SetRowCellValue(e.RowHandle, "cxtotharga", total);

                if (!marker.Equals("INT-000001"))
                {
                    gridView.SetRowCellValue(e.RowHandle, "cxbarcode", "INT-000002");
                }
            }
            catch (Exception)
            {

            }
        }
        else if (e.Column.FieldName.Equals("cxwaktu") || e.Column.FieldName.Equals("cxtgl_plg"))
        {
            try
            {
                if (!marker.Equals("INT-000001"))
                {
                    gridView.SetRowCellValue(e.RowHandle, "cxbarcode", "INT-000002");
                }
            }
            catch (Exception)
            {

            }
        }

        RecalculateTotals();
        isDirty = true;
    }
    /// <summary>
    /// Reprices a row when its unit code in cxkode_brg is changed, and does nothing for rows that
    /// have no item in cxidbarang.
    /// </summary>
    private void SetNewRowMode(object sender, CellValueChangedEventArgs e)
    {
        string itemId = "";
        string itemCode = "";
        string fieldName = "";
        decimal price = 0;

        try
        {
            itemId = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, "cxidbarang"));
            fieldName = gridView.FocusedColumn.FieldName;
        }
        catch (Exception)
        {

        }

        if (itemId.Equals(""))
        {
            return;
        }

        // The column is taken from the focused column, not from e.Column.
        if (fieldName.Equals("cxkode_brg"))
        {
            itemCode = System.Convert.ToString(e.Value);
            // Uses the same pricing call as OnGridCellValueChanged, with the new unit code in
            // place of the stored one.
            price = amountCalculator.sey(itemId, itemCode, currencyCombo.Text, System.Convert.ToDecimal(percentEdit2.EditValue));
            price = System.Math.Round(price, AppSettings.DecimalPlaces);

            gridView.SetRowCellValue(e.RowHandle, "cxhargaper", price);

            // The total uses the cxtotalha stored on the row, which the price cell's own change
            // (OnGridCellValueChanged) has just computed with the new price.
            decimal subtotal = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxtotalha"));
            decimal dis = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxdiskonha"));
            string lok = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, "cxlokasi"));

            decimal tot = amountCalculator.sex(subtotal, dis, lok);

            gridView.SetRowCellValue(e.RowHandle, "cxtotharga", tot);

            // Stock is converted for one unit of the new unit code.
            decimal stock = amountCalculator.GetConversion(itemId, itemCode, 1);

            gridView.SetRowCellValue(e.RowHandle, "cxstok", stock);
        }
    }

    /// <summary>
    /// Checks a typed item code before the grid accepts it. It looks the code up, stores the item's
    /// data in cwg for OnGridCellValueChanged, and rejects unknown codes or out-of-stock items that
    /// the user declines.
    /// </summary>
    private void OnGridCellValidating(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
        string fieldName = "";
        int rowHandle = -1;

        try
        {
            fieldName = gridView.FocusedColumn.FieldName;
            // Only the first selected row is read, and any failure here leaves fieldName empty so
            // no check is made.
            rowHandle = gridView.GetSelectedRows()[0];

            gridView.GetRowCellValue(rowHandle, "cxbarcode").ToString();
        }
        catch (Exception)
        {

        }

        if (fieldName.Equals("cxidbarang"))
        {
            string code = "";
            string itemId = "";
            string itemName = "";
            string itemKey = "";
            string itemCode = "";
            decimal stock = 0;
            string currency = "";

            string currencyName = "";
            string spmValue = "";
            decimal discount = 0;

            string unit = "";
            string location = "";

            int result;
            DataHelper.LookupMode mode;

            try
            {
                code = e.Value.ToString();
            }
            catch (Exception)
            {

            }

            // An empty entry is let through unchanged, with e.Valid left as it was.
            if(code.ToString().Equals(""))
            {
                return;
            }

            code = code.Trim();

            // Two account types get the Limited lookup mode, and every other role gets Full.
            if (userRole.Equals(AccountTypes.acek) || userRole.Equals(AccountTypes.acel))
            {
                mode = DataHelper.LookupMode.Limited;
            }
            else
            {
                mode = DataHelper.LookupMode.Full;
            }

            imageLoader.SetBranch(categoryCombo.EditValue.ToString());

            // uxx fills the ref variables from the trimmed code. Result 0 or 1 means it was found,
            // and any other value means rejection.
            result = imageLoader.uxx("", code, photoEdit, statusLabel, ref itemId, ref itemName, ref itemKey, ref itemCode, ref stock, ref currency, itemLookup.EditValue.ToString(), ref unit, mode, allowOverride, ref currencyName, ref spmValue, ref discount, ref location);

            if (result == 0 || result == 1)
            {
                cwg.SetItemCode(itemId);
                cwg.SetItemId(itemName);
                cwg.SetName(itemKey);
                cwg.SetUnit(itemCode);
                cwg.SetItemType(currency);
                cwg.SetPrice(stock);
                cwg.SetCategory(unit);
                cwg.SetTax(currencyName);
                cwg.SetUnitGroup(spmValue);

                // A stock of zero or less asks the user to confirm. Answering No sends Escape and
                // marks the value invalid before anything further is stored in cwg.
                if (stock <= 0)
                {
                    if (MessageBox.Show("Stok untuk item " + itemId + " sudah habis...." + "\n" + "Tetap tampilkan...?", AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                    {
                        SendKeys.Send("{ESC}");
                        e.Valid = false;
                        return;
                    }
                }

                // Sets the cwg value that OnGridCellValueChanged reads with apcz; only this action
                // also stores the location.
                if (actionCombo.Text.Equals("NON PAJAK"))
                {
                    cwg.jmu(discount);
                    cwg.jnf(location);
                }
                else if (actionCombo.Text.Equals("JUAL RUGI"))
                {
                    cwg.jmu(0m);
                }
                else
                {
                    cwg.jmu(0m);
                }

                // For both accepted results the cell ends up holding the item id returned by uxx
                // instead of the text the user typed.
                if (result == 0)
                {
                    e.Value = itemId;
                }
                else
                {
                    e.Value = itemId;
                }
            }
            else
            {
                // Two Escape presses are sent, the error text comes from Messages.uys, and the
                // cell value is cleared.
                SendKeys.Send("{ESC}");
                SendKeys.Send("{ESC}");

                e.ErrorText = Messages.uys;
                e.Value = null;
                e.Valid = false;
            }
        }
    }
    /// <summary>
    /// Tracks when the grid starts a new row. Only the first initialisation of a new row locks
    /// editing, and only if the item column is focused.
    /// </summary>
    private void OnInitNewRow(object sender, InitNewRowEventArgs e)
    {
        string fieldName = "";
        fieldName = gridView.FocusedColumn.FieldName;

        // Negative handles are rows not yet committed. isNewRowPending keeps a repeated
        // initialisation from locking again, and any other handle clears it.
        if (e.RowHandle < 0)
        {
            if (!isNewRowPending)
            {
                if (fieldName.Equals("cxidbarang"))
                {
                    SetGridEditState(false);
                }

                isNewRowPending = true;
            }
        }
        else
        {
            isNewRowPending = false;
        }
    }
    /// <summary>
    /// Normalises a row before the grid commits it, then undoes the locks set while the row was
    /// being entered.
    /// </summary>
    private void OnValidateRow(object sender, ValidateRowEventArgs e)
    {
        decimal quantity = 0, price = 0, discount = 0;
        string currency = "";
        string itemId = "";

        try
        {
            quantity = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxjumlah"));
            price = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxhargaper"));
            discount = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, "cxdiskon"));
            currency = gridView.GetRowCellValue(e.RowHandle, "cxmatauang").ToString();
            itemId = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, "cxidbarang"));
        }
        catch (Exception)
        {

        }

        // A row with no item is rejected with Escape, but the normalisation and resets below still
        // run.
        if (itemId.Equals(""))
        {
            e.Valid = false;
            SendKeys.Send("{ESC}");
        }

        // For this currency the quantity is floored before Math.Abs, so 2.7 becomes 2 and −2.7
        // becomes 3.
        if (currency.Equals("AUTO POIN"))
        {
            quantity = System.Math.Floor(quantity);
        }

        quantity = System.Math.Abs(quantity);
        price = System.Math.Abs(price);
        discount = System.Math.Abs(discount);

        gridView.SetRowCellValue(e.RowHandle, "cxjumlah", quantity);
        gridView.SetRowCellValue(e.RowHandle, "cxhargaper", price);
        gridView.SetRowCellValue(e.RowHandle, "cxdiskon", discount);

        // Restores the edit state locked by OnInitNewRow and clears the suppressRecalc flag set by
        // the percent-discount branch.
        SetGridEditState(true);

        suppressRecalc = false;

        // Re-enables the code column that OnGridCellValueChanged locked for a new row.
        if (e.RowHandle < 0)
        {
            codeColumn.OptionsColumn.AllowEdit = true;
        }

        isNewRowPending = false;
    }
    /// <summary>
    /// Returns true when the row's cell in the column named by StringResolver.sen(-1292175477)
    /// holds a value above 0. DBNull and 0 both give false.
    /// </summary>
    private bool IsPositiveAmount(GridView view, int rowHandle)
    {
        decimal amount = 0;
        GridColumn column = view.Columns[StringResolver.sen(-1292175477)];

        if (view.GetRowCellValue(rowHandle, column) != DBNull.Value)
        {
            amount = System.Convert.ToDecimal(view.GetRowCellValue(rowHandle, column));
        }

        return amount > 0;
    }
    /// <summary>
    /// Blocks editing of quantity, unit code, percent discount, unit price and cxdiskonha on rows
    /// where IsPositiveAmount is true.
    /// </summary>
    private void OnShowingGridEditor(object sender, System.ComponentModel.CancelEventArgs e)
    {
        GridView view = sender as GridView;

        if (view.FocusedColumn.FieldName == "cxjumlah"
            || view.FocusedColumn.FieldName == "cxkode_brg"
            || view.FocusedColumn.FieldName == "cxdiskon"
            || view.FocusedColumn.FieldName == "cxhargaper"
            || view.FocusedColumn.FieldName == "cxdiskonha")
        {
            if (IsPositiveAmount(view, view.FocusedRowHandle))
            {
                e.Cancel = true;
            }
        }
    }

    /// <summary>
    /// Forces the percent to be non-negative and turns it into an amount of baseTotalEdit. For
    /// example, 5 percent of 200000 gives 10000, rounded to AppSettings.DecimalPlaces.
    /// </summary>
    private void OnPercentChanged(object sender, System.EventArgs e)
    {
        this.percentEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(this.percentEdit.EditValue));
        decimal amount = (System.Convert.ToDecimal(this.percentEdit.EditValue) / 100) * System.Convert.ToDecimal(this.baseTotalEdit.EditValue);

        this.discountAmountEdit.EditValue = System.Math.Round(amount, AppSettings.DecimalPlaces);

        RecalculateTotals();
    }
    /// <summary>
    /// Forces the amount to be non-negative before totals are redone.
    /// </summary>
    private void OnAmountChanged(object sender, System.EventArgs e)
    {
        this.amountEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(this.amountEdit.EditValue));
        RecalculateTotals();
    }
    /// <summary>
    /// Works the percent back from the amount. 10000 of 200000 gives 5, with no rounding. When
    /// either value is 0 or less, both fields are reset to 0.
    /// </summary>
    private void OnDiscountAmountChanged(object sender, System.EventArgs e)
    {
        this.discountAmountEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(this.discountAmountEdit.EditValue));

        decimal discountAmount = System.Convert.ToDecimal(this.discountAmountEdit.EditValue);
        decimal baseTotal = System.Convert.ToDecimal(this.baseTotalEdit.EditValue);

        if (discountAmount > 0 && baseTotal > 0)
        {
            decimal percent = discountAmount / baseTotal * 100;
            this.percentEdit.EditValue = percent;
        }
        else
        {
            this.percentEdit.EditValue = 0m;
            this.discountAmountEdit.EditValue = 0m;
        }

        RecalculateTotals();
    }
    /// <summary>
    /// Shows the current local time in timeEdit in a fixed year-month-day and 24-hour format.
    /// </summary>
    private void OnTimerTick(object sender, System.EventArgs e)
    {
        this.timeEdit.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }
    /// <summary>
    /// Asks about the record only in Edit or New mode. Yes saves through SaveEntry and keeps the
    /// form open, Cancel keeps it open, and No in New mode calls SaveRecord(false) and closes.
    /// </summary>
    private void OnClosingPrompt(object sender, FormClosingEventArgs e)
    {
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New)
        {
            DialogResult answer = MessageBox.Show(string.Format("Jual Faktur {0} Ovy.. ??", this.codeEdit.EditValue), AppInfo.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (answer == DialogResult.Yes)
            {
                SaveEntry();
                e.Cancel = true;
                return;
            }
            else if (answer == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            else if (answer == DialogResult.No && editMode == DataHelper.EditMode.New)
            {
                SaveRecord(false);
            }
        }

        // Reached only when closing goes ahead: calls SetLock with false for currentCode and
        // recordKey and sets the status text.
        historyLog.SetLock(currentCode, recordKey, false, "", "");
        DataHelper.SetStatus(Messages.uzh);
    }

    /// <summary>
    /// Opens DetailDialog modally for the trimmed current code and the user's role.
    /// </summary>
    private void OpenDetailForm(object sender, System.EventArgs e)
    {
        DetailDialog dialog = new DetailDialog(currentCode.Trim(), userRole);
        dialog.SetReportName("Jual");
        dialog.ShowDialog();
    }

    /// <summary>
    /// Does nothing unless AppSettings.MultiCurrency is set. Otherwise it loads the rate for the
    /// selected currency into percentEdit2, the rate the pricing calls in the grid handlers read,
    /// and then calls UpdatePricing.
    /// </summary>
    private void FillPriceFromCatalog(object sender, System.EventArgs e)
    {
        if (!AppSettings.MultiCurrency)
        {
            return;
        }

        this.percentEdit2.EditValue = historyLog.GetRate(currencyCombo.Text);
        UpdatePricing();
    }
    /// <summary>
    /// Both filter handlers only call ApplyDiscounts.
    /// </summary>
    private void OnFilterChanged(object sender, System.EventArgs e)
    {
        ApplyDiscounts();
    }
    private void OnSecondFilterChanged(object sender, System.EventArgs e)
    {
        ApplyDiscounts();
    }
    /// <summary>
    /// Loads header data for the item in itemLookup. Besides the local fields, ebb fills
    /// pricingMode, fixedAmount, categoryCode and rate, which OnGridCellValueChanged later reads
    /// when pricing a new item.
    /// </summary>
    private void OnLoadRecord(object sender, System.EventArgs e)
    {
        string notes = "", code = "", currency = "", action = "", extra = "";
        int count = 0;
        decimal amount = 0;

        historyLog.ebb(System.Convert.ToString(itemLookup.EditValue), out code, out notes, out currency, out action, out extra, out count, out amount, out pricingMode, out fixedAmount, out categoryCode, out rate);

        currencyCombo.EditValue = currency;
        notesEdit.Text = notes;
        actionCombo.EditValue = action;
        codeValue = code;

        if (actionCombo.EditValue != null && actionCombo.EditValue.ToString().Equals(action))
        {
            ApplyDiscounts();
        }

        ApplyDiscounts();
    }
}
