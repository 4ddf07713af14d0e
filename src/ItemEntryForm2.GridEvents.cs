/*
 * Grid event handlers for an item-entry line grid: each change to a cell recomputes dependent
 * cells in the same row and writes them back through gridView.SetRowCellValue. A change in the
 * column keyed by sen(-1292764032) fills the whole row from itemData and calculator. Changes in
 * other handled columns recompute only the net amount and the value from calculator.sex, and set
 * the row's marker column. HandleValidateRow rejects rows with an empty value in that same column
 * and strips signs from three numeric cells. It can also open an EntryDialog. RecalculateRow
 * re-prices a row when the unit is changed, and SumByKey totals one column of rowsTable for a
 * given key.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

public sealed partial class ItemEntryForm2 : XtraForm
{
    /// <summary>
    /// Dispatches on e.Column.FieldName; every column key is a fixed sen number reused across all
    /// handlers. d11, d12 and d13 are never assigned, so every CalculateNet call here receives zero
    /// for its last three arguments.
    /// </summary>
    private void HandleCellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        object value = e.Value;
        decimal num5 = 0;
        decimal d3 = 0;
        decimal num6 = 0;
        string text = string.Empty;
        string text2 = string.Empty;
        string text3 = string.Empty;
        string text4 = string.Empty;
        string text6 = string.Empty;
        string text7 = string.Empty;
        string text8 = string.Empty;
        string text9 = string.Empty;
        string text10 = string.Empty;
        string text13 = string.Empty;
        string text14 = string.Empty;
        decimal d4 = 0;
        decimal d5 = 0;
        decimal d6 = 0;
        string text16 = string.Empty;
        decimal d7 = 0;
        decimal d8 = 0;
        decimal d9 = 0;
        decimal d10 = 0;
        decimal d11 = 0;
        decimal d12 = 0;
        decimal d13 = 0;
        int num7 = 0;
        try
        {
            // Reads the row's marker cell into text. If the cell is null, ToString throws and text
            // stays empty, which the branches below treat as a row not yet marked.
            text = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }
        // When the item column itself changes, the row is filled from the item currently held by
        // itemData; e.Value is not used in this branch.
        if (e.Column.FieldName.Equals(StringResolver.sen(-1292764032)))
        {
            text3 = this.itemData.GetItemCode();
            text2 = this.itemData.GetName();
            text6 = this.itemData.GetUnit();
            text8 = this.itemData.GetItemType();
            d3 = this.itemData.apcw();
            text10 = this.itemData.GetCategory();
            text9 = this.itemData.GetTax();
            text7 = this.itemData.GetUnitGroup();
            text14 = this.itemData.GetBatchCode();
            text13 = this.itemData.GetBrandCode();
            text16 = this.itemData.GetUnit();
            d6 = this.itemData.apcw();
            d7 = this.itemData.GetVolume();
            d8 = this.itemData.apde();
            d5 = this.itemData.GetDiscountPercent();
            // The rate d4 and its code text4 depend on modeCombo and calcMethod: either itemData's
            // apcz and jnf, the form's defaultPrice and fallbackUnit, a rate from
            // calculator.GetDocumentRate for codeEdit2, or the AppSettings defaults. In both other
            // modes the rate is zero.
            if (this.modeCombo.Text.Equals(StringResolver.sen(-1292612818)))
            {
                if (this.calcMethod.Equals(StringResolver.sen(-1292812448)))
                {
                    d4 = this.itemData.apcz();
                    text4 = this.itemData.jnf();
                }
                else if (this.calcMethod.Equals(StringResolver.sen(-1292827428)))
                {
                    d4 = this.defaultPrice;
                    text4 = this.fallbackUnit;
                }
                else if (this.calcMethod.Equals(StringResolver.sen(-1292827420)))
                {
                    d4 = this.calculator.GetDocumentRate(this.codeEdit2.Text, out text4);
                }
                else
                {
                    d4 = AppSettings.DefaultTaxRate;
                    text4 = AppSettings.DefaultTaxCode;
                }
                d9 = default(decimal);
            }
            else if (this.modeCombo.Text.Equals(StringResolver.sen(-1292730028)))
            {
                d4 = default(decimal);
                d9 = default(decimal);
            }
            else
            {
                d4 = default(decimal);
                d9 = default(decimal);
            }

            this.itemData.GetItemCode();

            // The new line number is one past the highest already in entriesTable; for example, a
            // maximum of 4 gives 5 after the increment below.
            num7 = DataHelper.MaxLineNumber(this.entriesTable);

            // Quantity falls back to 1 when the row's cell cannot be converted and the conversion
            // throws; a null cell converts to 0 instead.
            num5 = decimal.One;
            try
            {
                num5 = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            }
            catch (Exception)
            {
            }
            // Replaces the apcw price read above with the customer-, unit- and category-specific
            // price, then rounds it. A null customerLookUp.EditValue throws here, outside any try.
            d3 = this.calculator.Calculate(text3, this.customerLookUp.EditValue.ToString(), text6, num5, this.categoryCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue));
            d3 = Math.Round(d3, AppSettings.DecimalPlaces);
            // The net amount feeds calculator.sex together with the rate, and ConvertQuantity
            // gives the conversion for one unit of the chosen unit.
            num6 = Messages.CalculateNet(num5, d3, d5, d11, d12, d13);
            d9 = this.calculator.sex(num6, d4, text4);
            d10 = this.calculator.ConvertQuantity(text3, text6, decimal.One);

            string text20 = string.Empty;
            this.lineCounter++;
            num7++;
            // Builds the row key from three parts, each preceded by the same resolved separator:
            // the codeEdit2 text, the current tick count, and lineCounter. Because lineCounter is
            // incremented on every fill, two rows filled within the same tick still get different
            // keys.
            text20 = StringResolver.sen(-1292815795) + this.codeEdit2.Text + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + this.lineCounter.ToString();
            // Only an empty marker is set to the sen(-1292793909) value, so a row that was already
            // marked keeps its marker when the item is swapped.
            if (text.Equals(string.Empty))
            {
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
            }
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), text20);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), num7);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), text2);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), text6);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), num5);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), d3);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), d5);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), num6);
            // These three columns are reset to zero every time an item is chosen, whatever values
            // they held for the previous item.
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628), 0);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691), 0);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758), 0);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), d4);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), text8);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), text10);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), text9);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), text7);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), d9);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), d10);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024), text4);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292127566), text13);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292149384), text14);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292741925), d7);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292741942), text16);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292127650), d8);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292886874), d6);
            // The timestamp cell is written only when AppSettings.TrackUpdates is on.
            if (AppSettings.TrackUpdates)
            {
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292744732), DateTime.Now);
            }
            // Locks the amount column once an item is chosen. HandleValidateRow unlocks it again
            // after validating a new row.
            this.amountColumn.OptionsColumn.AllowEdit = false;
            // Loads the units for the chosen item code into comboRepository through
            // auditLogger.FillUnits.
            this.auditLogger.FillUnits(this.comboRepository, text3);
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)))
        {
            // Quantity edit: the new value is taken from e.Value without its sign, so -3 becomes
            // 3. Any failed read, such as a null cell's ToString, abandons the rest silently and
            // leaves earlier writes in place.
            try
            {
                d3 = Math.Round(Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                text3 = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)).ToString();
                text6 = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)).ToString();
                num5 = Math.Abs(Convert.ToDecimal(value));
                d5 = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
                text4 = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)).ToString();
                text10 = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850)).ToString();
                num6 = Messages.CalculateNet(num5, d3, d5, d11, d12, d13);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), d3);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), num6);
                // Rows whose marker is not the sen(-1292793909) value get sen(-1292793913). Rows
                // marked at fill time keep their first marker through later edits.
                if (!text.Equals(StringResolver.sen(-1292793909)))
                {
                    this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
                d4 = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                d9 = this.calculator.sex(num6, d4, text4);
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), d9);
            }
            catch (Exception)
            {
            }

        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292219442)))
        {

            // An edit to the column cleared at fill time only updates the marker; no amounts are
            // recomputed.
            try
            {
                if (!text.Equals(StringResolver.sen(-1292793909)))
                {
                    this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (!e.Column.FieldName.Equals(StringResolver.sen(-1292764141)))
        {
            // Edits to the price column skip this whole block and reach only UpdateTotals below.
            // Discount edits recompute the net from the stored price and quantity and the unsigned
            // new discount, then recompute the sex value.
            if (e.Column.FieldName.Equals(StringResolver.sen(-1292874886)))
            {
                try
                {
                    d3 = Math.Round(Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                    num5 = Math.Abs(Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                    d5 = Math.Abs(Convert.ToDecimal(value));
                    text4 = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)).ToString();
                    num6 = Messages.CalculateNet(num5, d3, d5, d11, d12, d13);
                    this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), num6);
                    if (!text.Equals(StringResolver.sen(-1292793909)))
                    {
                        this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                    }
                    d4 = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                    d9 = this.calculator.sex(num6, d4, text4);
                    this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), d9);
                }
                catch (Exception)
                {
                }
            }
            else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875567)))
            {
                // Rate edit: the stored net is rounded and reused rather than recomputed, and only
                // the sex value changes.
                try
                {
                    num6 = Math.Round(Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349))), AppSettings.DecimalPlaces);
                    d4 = Math.Abs(Convert.ToDecimal(value));
                    text4 = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
                    d9 = this.calculator.sex(num6, d4, text4);
                    this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), d9);
                    if (!text.Equals(StringResolver.sen(-1292793909)))
                    {
                        this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                    }
                }
                catch (Exception)
                {
                }
            }
            else if (e.Column.FieldName.Equals(StringResolver.sen(-1292744732)) || e.Column.FieldName.Equals(StringResolver.sen(-1292660283)))
            {
                // Edits to the timestamp column or to the sen(-1292660283) column only update the
                // marker.
                try
                {
                    if (!text.Equals(StringResolver.sen(-1292793909)))
                    {
                        this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        // Every path, including columns not handled above, ends by refreshing totals and flagging
        // the form as changed.
        this.UpdateTotals();
        this.hasChanged = true;
    }

    /// <summary>
    /// Applies the line discount to the unit price, multiplies by quantity, then applies up to
    /// three further percentage reductions in turn, each on the already-reduced amount and skipped
    /// when zero or negative. Example: num 2, hna 100, disc 10 gives 180; pot 5 gives 171; potrp 0
    /// is skipped; ksg 10 gives 153.9; the result is then rounded to AppSettings.DecimalPlaces.
    /// </summary>
    private decimal CalculateNetAmount(decimal num, decimal hna, decimal disc, decimal pot, decimal potrp, decimal ksg)
    {
        decimal result = default(decimal);
        result = (hna - disc / 100m * hna) * num;
        if (pot > decimal.Zero)
        {
            result -= pot / 100m * result;
        }
        if (potrp > decimal.Zero)
        {
            result -= potrp / 100m * result;
        }
        if (ksg > decimal.Zero)
        {
            result -= ksg / 100m * result;
        }
        return Math.Round(result, AppSettings.DecimalPlaces);
    }

    /// <summary>
    /// Validates a row before the grid commits it. An empty item column rejects the row. Otherwise
    /// quantity, price and discount are stored without sign, and for one item type an EntryDialog
    /// may be shown.
    /// </summary>
    private void HandleValidateRow(object sender, ValidateRowEventArgs e)
    {
        decimal d = 0;
        decimal num = 0;
        decimal d2 = 0;
        string text = string.Empty;
        string text2 = string.Empty;
        string text3 = string.Empty;
        string text4 = string.Empty;
        string text5 = string.Empty;
        string text6 = string.Empty;
        decimal jumlahnya = 0;
        try
        {
            // All reads share one try, so a failure stops the remaining reads and leaves their
            // locals empty or zero. A failure on the first read therefore also leaves the item
            // column empty and rejects the row.
            d = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            num = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
            d2 = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
            text5 = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103)));
            text2 = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            text3 = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)));
            text4 = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052)));
            text = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)));
            text6 = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292149384)));
            this.calculator.sey(text4, text3, this.categoryCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue));
            jumlahnya = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894)));
        }
        catch (Exception)
        {
        }
        // A missing unit code marks the row invalid and ends the validation, so the row stays new
        // and nothing read is written back. It is also treated as missing when the read failed.
        if (text2.Equals(string.Empty))
        {
            // Marks the item column with the Messages.uys error and sends the resolved keystrokes
            // before returning.
            GridColumn column = this.gridView.Columns[StringResolver.sen(-1292764032)];
            e.Valid = false;
            this.gridView.SetColumnError(column, Messages.uys);
            SendKeys.Send(StringResolver.sen(-1292794871));
            return;
        }
        // For rows whose type cell, filled from GetItemType, equals this value, the quantity is
        // floored to a whole number, so 2.7 becomes 2.
        if (text5.Equals(StringResolver.sen(-1292826780)))
        {
            d = Math.Floor(d);
            // When showDetailsOnValidate is set, pending items for the row's batch code are loaded
            // first. A modal EntryDialog then opens with the total jumlahnya times quantity, for
            // example 12 × 2 = 24, and its per-base-unit value from calculator.PerBaseUnit.
            if (this.showDetailsOnValidate)
            {
                this.LoadPendingItems(text6);
                decimal num2 = jumlahnya * d;
                decimal num3 = this.calculator.PerBaseUnit(num, num2);

                var frm = new EntryDialog(text2, text4, null, num2, this.currencyCode, text, num3, this.detailsTable);
                frm.ShowDialog();
            }
        }

        // Signs are removed after flooring, so a quantity of -2.5 floors to -3 and is stored as 3.
        d = Math.Abs(d);
        num = Math.Abs(num);
        d2 = Math.Abs(d2);
        this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), d);
        this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), num);
        this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), d2);
        this.hasChanged = true;
        // A negative row handle means the row being validated is new. For such a row the amount
        // column locked when the item was chosen becomes editable again.
        if (e.RowHandle < 0)
        {
            this.amountColumn.OptionsColumn.AllowEdit = true;
        }
        // The flag is cleared after every validation that gets this far. It must be set again
        // before the dialog can appear on a later validation.
        this.showDetailsOnValidate = false;
    }

    /// <summary>
    /// Acts on gridView.FocusedColumn rather than e.Column, so it re-prices only when the focused
    /// column is the unit column. Rows with an empty item column, including rows whose item read
    /// failed, are ignored.
    /// </summary>
    private void RecalculateRow(object sender, CellValueChangedEventArgs e)
    {
        string text = string.Empty;
        string text2 = string.Empty;
        string text3 = string.Empty;
        decimal num = 0;
        decimal num2 = 0;
        try
        {
            text = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            num = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            text3 = this.gridView.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }
        if (text.Equals(string.Empty))
        {
            return;
        }
        if (text3.Equals(StringResolver.sen(-1292763996)))
        {
            // The new unit comes from e.Value; a null value throws here, outside the try.
            text2 = e.Value.ToString();
            // Re-prices the line for the newly chosen value with the current quantity. The net
            // amount is recomputed below from the new price.
            num2 = this.calculator.Calculate(text, this.customerLookUp.EditValue.ToString(), text2, num, this.categoryCombo.Text, Convert.ToDecimal(this.rateEdit.EditValue));
            num2 = Math.Round(num2, AppSettings.DecimalPlaces);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), num2);
            // The net uses the row's stored discount and zero for the three extra reductions. It
            // then feeds the sex value, which is computed with the row's own rate and rate code.
            decimal num3 = Messages.CalculateNet(num, num2, Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886))), decimal.Zero, decimal.Zero, decimal.Zero);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), num3);
            decimal d = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
            string text4 = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
            decimal num4 = this.calculator.sex(num3, d, text4);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), num4);
            // Refreshes the one-unit conversion that HandleValidateRow reads as jumlahnya, so the
            // dialog total there follows the new unit.
            decimal d2 = this.calculator.ConvertQuantity(text, text2, decimal.One);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), d2);
        }
    }

    /// <summary>
    /// Sums the net column over the rowsTable rows whose key cell, read as text, equals strCd
    /// exactly. The match is ordinal and case-sensitive, and the result is 0 when no row matches.
    /// </summary>
    private decimal SumByKey(string strCd)
    {
        decimal num = 0;
        foreach (DataRow dataRow in this.rowsTable.Rows)
        {
            if (DataHelper.ToText(dataRow[StringResolver.sen(-1292233167)]).Equals(strCd))
            {
                num += DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292790349)]);
            }
        }
        return num;
    }
}
