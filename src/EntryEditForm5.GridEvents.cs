/*
 * Keeps each row of the entry grid behind the view off consistent as cells change. Dependent cells
 * are refilled or recomputed, with the net amount from Messages.CalculateNet and the value from
 * calculator.sex written back. An item-code lookup runs in OnEditorValidating and parks its
 * results in rowData. The cell change that follows on the same column copies them into the row, so
 * the lookup has to finish before that change is raised. OnGridInitNewRow sets isAddingRow and
 * OnGridValidateRow clears it; the flag decides whether a lookup is allowed and whether
 * DetailForm2 opens. Every column name is resolved at run time through StringResolver.sen.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

public sealed partial class EntryEditForm5 : DevExpress.XtraEditors.XtraForm {

    /// <summary>
    /// Dispatches on the changed column's field name, with each branch recomputing only what
    /// depends on that column. Every path ends by refreshing the buttons and setting
    /// hasPendingChanges, even when a branch's try block failed and wrote nothing.
    /// </summary>
    private void OnGridCellValueChanged(object sender, CellValueChangedEventArgs e) {
        decimal pprice;
        decimal taxrate;
        string taxtype;
        decimal qty1;
        decimal amount;
        string str;
        decimal amt;
        decimal discs;
        string unit;
        string mugrp;
        string itemno;
        int seqno;
        // The new cell value, read by the quantity, discount and rate branches instead of reading
        // the cell again.
        object obj = e.Value;
        qty1 = 0;
        pprice = 0;
        discs = 0;
        string itemname;
        string serial;
        string colorcd;
        string sizename;
        string sacctcode;
        string pbrandcd;
        string mulv;
        decimal mulvqty;
        decimal unitrate;
        string rowkey;
        decimal disc2;
        disc2 = 0;
        decimal disc3;
        disc3 = 0;
        decimal disc4;
        disc4 = 0;
        amount = 0;
        taxrate = 0;
        itemname = string.Empty;
        unit = string.Empty;
        itemno = string.Empty;
        serial = string.Empty;
        colorcd = string.Empty;
        sizename = string.Empty;
        str = string.Empty;
        mugrp = string.Empty;
        decimal unitfactor;
        unitfactor = 0;
        decimal basecost;
        basecost = 0;
        mulvqty = 0;
        unitrate = 0;
        sacctcode = string.Empty;
        pbrandcd = string.Empty;
        mulv = string.Empty;
        taxtype = string.Empty;
        amt = 0;
        seqno = 0;
        // The row's status cell is read before any branch. A null cell makes ToString throw, the
        // catch leaves str empty, and the item branch then treats the row as having no status.
        try {
            str = ((object)(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)))).ToString();
        } catch (System.Exception) {
        }
        // Item column changed: the row is refilled from rowData, which OnEditorValidating loaded
        // during the lookup that produced this value.
        if (e.Column.FieldName.Equals(StringResolver.sen(-1292764032))) {
            itemno = this.rowData.GetItemCode();
            itemname = this.rowData.GetName();
            unit = this.rowData.GetUnit();
            serial = this.rowData.GetItemType();
            pprice = this.rowData.apcw();
            mugrp = this.rowData.GetCategory();
            colorcd = this.rowData.GetTax();
            sizename = this.rowData.GetUnitGroup();
            pbrandcd = this.rowData.GetBatchCode();
            sacctcode = this.rowData.GetBrandCode();
            mulv = this.rowData.GetUnit();
            basecost = this.rowData.GetWeight();
            mulvqty = this.rowData.GetVolume();
            unitrate = this.rowData.apde();
            discs = this.rowData.GetDiscountPercent();
            // Tax rate and tax type come from rowData only when actionCombo's text matches the
            // -1292612818 string. Both other cases leave the rate at zero and the tax type empty.
            if (((string)(this.actionCombo.Text)).Equals(StringResolver.sen(-1292612818))) {
                taxrate = this.rowData.apcz();
                taxtype = this.rowData.jnf();
                amt = 0;
            } else if (((string)(this.actionCombo.Text)).Equals(StringResolver.sen(-1292730028))) {
                taxrate = 0;
                amt = 0;
            } else {
                taxrate = 0;
                amt = 0;
            }
            this.rowData.GetItemCode();
            // seqno starts at the highest line number already in itemsTable and is incremented
            // below, so a table whose maximum is 4 gives this row 5.
            seqno = DataHelper.MaxLineNumber(this.itemsTable);
            // Quantity defaults to one. A quantity already in the row replaces it, but if reading
            // or converting that cell throws, one is kept.
            qty1 = decimal.One;
            try {
                qty1 = System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            } catch (System.Exception) {
            }
            // The price is rounded before the net amount is computed, so the stored price and the
            // amount use the same precision.
            pprice = System.Math.Round(pprice, AppSettings.DecimalPlaces);
            // Here the tax helper is given the line amount after quantity and item discount.
            amount = Messages.CalculateNet(qty1, pprice, discs, disc2, disc3, disc4);
            amt = this.calculator.sex(amount, taxrate, taxtype);
            // Conversion factor for one unit of the item's unit, stored in the row and later
            // multiplied by the quantity in OnGridValidateRow.
            unitfactor = this.calculator.ConvertQuantity(itemno, unit, decimal.One);
            // Incrementing documentCounter keeps row keys distinct even when two rows are created
            // within the same clock tick.
            this.documentCounter++;
            seqno++;
            // The row key joins the -1292815795 separator, codeEdit2's text, the current tick
            // count and documentCounter. OnGridValidateRow later passes it to calculator.sey and
            // DetailForm2.
            rowkey = StringResolver.sen(-1292815795) + this.codeEdit2.Text + StringResolver.sen(-1292815795) + System.DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + this.documentCounter.ToString();
            // Only an empty status gets the -1292793909 marker. Later edits write -1292793913 only
            // when the status is not that marker, so the marker set here survives them.
            if (str.Equals(string.Empty)) {
                ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
            }
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), rowkey);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), seqno);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), itemname);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unit);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), qty1);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), pprice);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), discs);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628), 0);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691), 0);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758), 0);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), taxrate);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), serial);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), mugrp);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), colorcd);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), sizename);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), amt);
            // The timestamp cell is written only when AppSettings.TrackUpdates is on; otherwise it
            // keeps whatever it held.
            if (AppSettings.TrackUpdates) {
                ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292744732), System.DateTime.Now);
            }
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292127566), sacctcode);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292149384), pbrandcd);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292741925), mulvqty);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292741942), mulv);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292127650), unitrate);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292886874), basecost);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), unitfactor);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024), taxtype);
            // The amount column is locked while a looked-up row is being filled; OnGridValidateRow
            // unlocks it again for a negative row handle.
            this.amountColumn.OptionsColumn.AllowEdit = false;
            // Refills categoryRepository with the entries for this item code, so the row's editor
            // offers choices for the new item.
            this.categoryLookup.FillUnits(this.categoryRepository, itemno);

        } else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198))) {
            //--- 訂購數量 ---
            try {
                // The price is re-read, rounded and written back below, so a price held with more
                // decimals is trimmed at this point.
                pprice = System.Math.Round(System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                itemno = ((object)(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)))).ToString();
                unit = ((object)(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)))).ToString();
                // Only the absolute quantity enters the amount, but the quantity cell keeps what
                // was typed until OnGridValidateRow writes the absolute value back.
                qty1 = System.Math.Abs(System.Convert.ToDecimal(obj));
                discs = System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
                taxtype = ((object)(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)))).ToString();
                mugrp = ((object)(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850)))).ToString();
                // disc2 to disc4 are still zero here, so only the row's own discount cell affects
                // the net amount.
                amount = Messages.CalculateNet(qty1, pprice, discs, disc2, disc3, disc4);
                ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), pprice);
                ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
                if (!str.Equals(StringResolver.sen(-1292793909))) {
                    ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
                // The rate is read from the row after the new amount is stored, and calculator.sex
                // then works on that fresh amount.
                taxrate = System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                amt = this.calculator.sex(amount, taxrate, taxtype);
                ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), amt);
            } catch (System.Exception) {
            }

        } else if (e.Column.FieldName.Equals(StringResolver.sen(-1292219442))) {
            // This column affects no figures; an edit only updates the status marker.
            try {
                if (!str.Equals(StringResolver.sen(-1292793909))) {
                    ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            } catch (System.Exception) {
            }

        } else if (!e.Column.FieldName.Equals(StringResolver.sen(-1292764141))) {
            // A change on the price column keyed -1292764141 skips this whole block, so a price
            // edit recomputes nothing in this method.
            if (e.Column.FieldName.Equals(StringResolver.sen(-1292874886))) {
                try {
                    pprice = System.Math.Round(System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                    qty1 = System.Math.Abs(System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                    // A negative discount is turned positive before use; the discount cell itself
                    // is not rewritten here.
                    discs = System.Math.Abs(System.Convert.ToDecimal(obj));
                    taxtype = ((object)(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)))).ToString();
                    amount = Messages.CalculateNet(qty1, pprice, discs, disc2, disc3, disc4);
                    ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
                    if (!str.Equals(StringResolver.sen(-1292793909))) {
                        ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                    }
                    taxrate = System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                    amt = this.calculator.sex(amount, taxrate, taxtype);
                    ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), amt);
                } catch (System.Exception) {
                }

            } else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875567))) {
                try {
                    // The stored amount is reused rather than recomputed, so a rate change alters
                    // only the tax figure, not the net amount.
                    amount = System.Math.Round(System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349))), AppSettings.DecimalPlaces);
                    taxrate = System.Math.Abs(System.Convert.ToDecimal(obj));
                    taxtype = System.Convert.ToString(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
                    amt = this.calculator.sex(amount, taxrate, taxtype);
                    ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), amt);
                    if (!str.Equals(StringResolver.sen(-1292793909))) {
                        ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                    }
                } catch (System.Exception) {
                }

            } else if (e.Column.FieldName.Equals(StringResolver.sen(-1292744732)) || e.Column.FieldName.Equals(StringResolver.sen(-1292660283))) {
                // These two columns only update the status marker, with no recalculation.
                try {
                    if (!str.Equals(StringResolver.sen(-1292793909))) {
                        ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                    }
                } catch (System.Exception) {
                }

            }
        }
        UpdateButtonStates();
        // Set for every column change, including columns no branch handles.
        this.hasPendingChanges = true;
    }

    /// <summary>
    /// Applies disc1 to the unit price and multiplies by the quantity. disc2 to disc4 are then each
    /// applied to the running amount, only when positive, and the result is rounded once at the
    /// end. Example: qty 3, price 100, disc1 10 gives 90 × 3 = 270; disc2 5 takes off 13.5 to leave
    /// 256.5; disc3 and disc4 at zero are skipped.
    /// </summary>
    private decimal CalculateNetAmount(decimal qty1, decimal pprice, decimal disc1, decimal disc2, decimal disc3, decimal disc4) {
        decimal amount;
        amount = 0;
        amount = (pprice - ((disc1 / new decimal(100)) * pprice)) * qty1;
        // 第二折扣
        if (disc2 > System.Decimal.Zero) {
            amount = amount - ((disc2 / new decimal(100)) * amount);
        }
        if (disc3 > System.Decimal.Zero) {
            amount = amount - ((disc3 / new decimal(100)) * amount);
        }
        if (disc4 > System.Decimal.Zero) {
            amount = amount - ((disc4 / new decimal(100)) * amount);
        }
        return System.Math.Round(amount, AppSettings.DecimalPlaces);
    }

    /// <summary>
    /// Runs when a row is committed. It reads the row's cells and passes the row key, unit,
    /// typeCombo text and rateEdit value to calculator.sey, and rejects a row with no item code.
    /// For a matching item type on a row being added it opens DetailForm2. It then writes back
    /// absolute quantity, price and discount and recomputes the totals.
    /// </summary>
    private void OnGridValidateRow(object sender, ValidateRowEventArgs e) {
        decimal qty1;
        decimal pprice;
        decimal discs;
        string itemno;
        string rowkey;
        string pbrandcd;
        string serial;
        string status;
        string unit;
        string sacctcode;
        decimal unitfactor;
        qty1 = 0;
        pprice = 0;
        discs = 0;
        unitfactor = 0;
        serial = string.Empty;
        status = string.Empty;
        unit = string.Empty;
        itemno = string.Empty;
        rowkey = string.Empty;
        pbrandcd = string.Empty;
        sacctcode = string.Empty;
        // All reads share one try block, so a failure leaves that variable and every later one at
        // its default. That includes an empty itemno, which makes the row invalid below.
        try {
            qty1 = System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            pprice = System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
            discs = System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
            serial = System.Convert.ToString(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103)));
            itemno = System.Convert.ToString(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            unit = System.Convert.ToString(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)));
            rowkey = System.Convert.ToString(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052)));
            status = System.Convert.ToString(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)));
            pbrandcd = System.Convert.ToString(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292149384)));
            sacctcode = System.Convert.ToString(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292127566)));
            // If rateEdit's value cannot be converted, sey is not called and unitfactor is never
            // read, staying zero.
            this.calculator.sey(rowkey, unit, this.typeCombo.Text, System.Convert.ToDecimal(this.rateEdit.EditValue));
            unitfactor = System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894)));
        } catch (System.Exception) {
        }
        // A row with no item code is rejected and an error is shown on the item-code column;
        // the rest of the method is skipped for the invalid row.
        if (itemno.Equals(string.Empty)) {
            DevExpress.XtraGrid.Columns.GridColumn col = ((ColumnView)(this.off)).Columns[StringResolver.sen(-1292764032)];
            e.Valid = false;
            ((ColumnView)(this.off)).SetColumnError(col, Messages.uys);
            // Sends the -1292794871 key sequence to the focused control after the column error is
            // set.
            System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
            return;
        }
        // For the item type matching -1292826780, the quantity is floored to a whole number: 2.7
        // becomes 2, and -2.3 becomes -3 before Abs below turns it into 3.
        if (serial.Equals(StringResolver.sen(-1292826780))) {
            qty1 = System.Math.Floor(qty1);
            if (this.isAddingRow) {
                // LoadItems runs with the row's pbrandcd value before the dialog opens.
                LoadItems(pbrandcd);
                decimal qty2;
                // The quantity passed on is in base units: a unitfactor of 12 and a quantity of 3
                // give 36.
                qty2 = (unitfactor * qty1);
                DetailForm2 modi = new DetailForm2(itemno, rowkey, (string)null, pbrandcd, this.currentNumber, sacctcode, qty2, this.companyId, status, this.customersTable, this.entryRows);
                // Shown modally, so row validation waits until the dialog closes.
                modi.ShowDialog();
            }
        }
        // Applied after the dialog, so the floored quantity is what gets written back. The row
        // keeps only magnitudes, and -5 becomes 5.
        qty1 = System.Math.Abs(qty1);
        pprice = System.Math.Abs(pprice);
        discs = System.Math.Abs(discs);
        ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), qty1);
        ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), pprice);
        ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), discs);
        // Totals are recomputed only after the corrected values are in the row.
        UpdateTotals(true);
        // A negative handle marks a row not yet added to the data, so the amount column locked
        // during the lookup becomes editable again.
        if (e.RowHandle < 0) {
            this.amountColumn.OptionsColumn.AllowEdit = true;
        }
        // Clearing the flag makes OnEditorValidating refuse item-code changes until
        // OnGridInitNewRow sets it again.
        this.isAddingRow = false;
    }

    /// <summary>
    /// Acts only when the focused column is the unit column keyed -1292763996 and the row has an
    /// item code. calculator.sex computes a new price from the item code, the stored -1292741942
    /// value, the new unit and the -1292886874 cost. Amount, tax figure and conversion factor are
    /// then refreshed from that price.
    /// </summary>
    private void RecalculateRowTotals(object sender, CellValueChangedEventArgs e) {
        string itemno = string.Empty;
        string unit = string.Empty;
        decimal pprice;
        string mulv = string.Empty;
        string cf = string.Empty;
        pprice = 0;
        decimal basecost;
        basecost = 0;
        decimal qty1;
        // A failed read leaves itemno or cf empty, and either case ends the method without
        // changes.
        try {
            itemno = System.Convert.ToString(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            qty1 = System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            mulv = System.Convert.ToString(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292741942)));
            basecost = System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292886874)));
            cf = ((ColumnView)(this.off)).FocusedColumn.FieldName;
        } catch (System.Exception) {
        }
        if (itemno.Equals(string.Empty)) {
            return;
        }
        // Tests the focused column rather than e.Column, so a change made while another column has
        // focus is ignored.
        if (cf.Equals(StringResolver.sen(-1292763996))) {
            unit = System.Convert.ToString(e.Value);
            pprice = this.calculator.sex(itemno, mulv, unit, basecost);
            pprice = System.Math.Round(pprice, AppSettings.DecimalPlaces);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), pprice);
            // Only the row's first discount is applied, with zeros for the rest, and quantity and
            // discount are taken as absolute values. These conversions sit outside any try, so an
            // unconvertible cell throws to the caller.
            decimal amount = Messages.CalculateNet(System.Math.Abs(System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)))), pprice, System.Math.Abs(System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)))), 0, 0, 0);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
            decimal taxrate = System.Convert.ToDecimal(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
            string taxtype = System.Convert.ToString(((ColumnView)(this.off)).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
            // Uses the line amount recalculated above for the new price, so the tax figure
            // follows the new amount.
            decimal amt = this.calculator.sex(amount, taxrate, taxtype);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), amt);
            // The factor is recomputed for one unit of the newly chosen unit, matching how the
            // item branch stores it.
            decimal unitfactor = this.calculator.ConvertQuantity(itemno, unit, decimal.One);
            ((ColumnView)(this.off)).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), unitfactor);
        }
    }

    /// <summary>
    /// Adds the amount cell of each detailRows row whose -1292233167 cell, as text, equals
    /// erpvendorno. No match returns zero. Example: three rows with amounts 10, 20 and 5 where the
    /// first and last match give 15.
    /// </summary>
    private decimal SumAmountByCode(string erpvendorno) {
        decimal amount;
        amount = 0;
        foreach (DataRow dr in this.detailRows.Rows) {
            if (DataHelper.ToText(dr[StringResolver.sen(-1292233167)]).Equals(erpvendorno)) {
                amount = amount + DataHelper.ToDecimal(dr[StringResolver.sen(-1292790349)]);
            }
        }
        return amount;
    }

    /// <summary>
    /// Checks only values typed into the item-code column. An empty value passes unchanged, a row
    /// not being added is refused, and otherwise itemViewer.uxx looks the value up and loads
    /// rowData for OnGridCellValueChanged.
    /// </summary>
    private void OnEditorValidating(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e) {
        string cf = string.Empty;
        int iRow = -1;
        string denyc = string.Empty;
        int iret;
        string itemno = string.Empty;
        string itemname = string.Empty;
        string unit = string.Empty;
        string spec = string.Empty;
        decimal pprice = 0;
        string serial = string.Empty;
        string mugrp = string.Empty;
        decimal taxrate = 0;
        string colorcd = string.Empty;
        string sizename = string.Empty;
        string pbrandcd = string.Empty;
        decimal discs = 0;
        string sacctcode = string.Empty;
        string premark = string.Empty;
        string taxtype = string.Empty;
        decimal mulv1 = 0;
        decimal mulv2 = 0;
        decimal mulv3 = 0;
        decimal mulv4 = 0;
        // cf is assigned before the selected row is read, so an empty selection still leaves cf
        // set.
        try {
            // 目前欄位名稱
            cf = ((ColumnView)(this.off)).FocusedColumn.FieldName;

            //--- 目前列 ---
            iRow = ((ColumnView)(this.off)).GetSelectedRows()[0];
        } catch (System.Exception) {
        }
        if (cf.Equals(StringResolver.sen(-1292764032))) {
            try {
                denyc = ((object)(e.Value)).ToString();
            } catch (System.Exception) {
            }
            if (denyc.ToString().Equals(string.Empty)) {
                return;
            }

            // The trimmed text is what gets looked up. The cell receives the code returned by the
            // lookup, not the typed text.
            denyc = denyc.Trim();

            // Only a row started through OnGridInitNewRow may take an item code; an existing row
            // gets the error text from Messages.uyx.
            if (!this.isAddingRow) {
                e.ErrorText = Messages.uyx;
                e.Valid = false;
                return;
            }
            // typeComboBox's value is handed to itemViewer.SetBranch before the lookup, so the
            // lookup runs with it.
            this.itemViewer.SetBranch(((object)(this.typeComboBox.EditValue)).ToString());
            // The ref arguments receive the lookup results. A return of 0 or 1 counts as found,
            // and any other value as failure.
            iret = this.itemViewer.uxx(denyc, this.picture, this.statusLabel, ref itemno, ref itemname, ref unit, ref spec, ref pprice, ref serial, ((object)(this.customerLookUp.EditValue)).ToString(), ((string)(this.actionCombo.Text)), ref mugrp, DataHelper.LookupMode.one, true, ref taxrate, ref colorcd, ref sizename, ref pbrandcd, ref discs, ref mulv1, ref mulv2, ref mulv3, ref mulv4, DataHelper.EditMode2.two, StringResolver.sen(-1292813731), ((object)(this.supplierLookUp.EditValue)).ToString(), string.Empty, string.Empty, System.Convert.ToDateTime(this.dateEdit.EditValue), ref sacctcode, ref premark, ref taxtype);
            switch (iret) {
                case 0:
                case 1:
                    // Each local is stored through the setter shown here and read back by
                    // OnGridCellValueChanged through its own getters. Changing one side needs the
                    // matching change on the other.
                    this.rowData.SetItemCode(itemno);
                    this.rowData.SetItemId(itemname);
                    this.rowData.SetName(unit);
                    this.rowData.SetUnit(spec);
                    this.rowData.SetItemType(serial);
                    this.rowData.jmr(pprice);
                    this.rowData.SetCategory(mugrp);
                    this.rowData.SetUnitGroup(premark);
                    this.rowData.SetTax(sacctcode);
                    this.rowData.jnb(colorcd);
                    this.rowData.jnc(sizename);
                    this.rowData.jnd(pbrandcd);
                    this.rowData.jmv(discs);
                    this.rowData.jmx(mulv2);
                    this.rowData.jmw(mulv1);
                    this.rowData.jmy(mulv3);
                    this.rowData.jmz(mulv4);
                    // Tax rate and tax type are stored only for the -1292612818 action. Other
                    // actions store a zero rate and do not set the tax type.
                    if (((string)(this.actionCombo.Text)).Equals(StringResolver.sen(-1292612818))) {
                        this.rowData.jmu(taxrate);
                        this.rowData.jnf(taxtype);
                    } else if (((string)(this.actionCombo.Text)).Equals(StringResolver.sen(-1292730028))) {
                        this.rowData.jmu(Decimal.Zero);
                    } else {
                        this.rowData.jmu(Decimal.Zero);
                    }
                    //--- 成功 ---
                    e.Value = itemno;
                    break;
                // A failed lookup sends the -1292794871 key sequence twice, clears the value, and
                // marks the editor invalid with Messages.uys.
                default:
                    //--- 失敗 ---
                    System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
                    System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
                    e.ErrorText = Messages.uys;
                    e.Value = null;
                    e.Valid = false;
                    break;
            }
        }
    }

    /// <summary>
    /// Sets isAddingRow when a row with a negative handle starts. On the first such call with the
    /// item-code column focused, UpdateTotals(false) runs, and a non-negative handle clears the
    /// flag.
    /// </summary>
    private void OnGridInitNewRow(object sender, InitNewRowEventArgs e) {
        string cf = string.Empty;
        cf = ((ColumnView)(this.off)).FocusedColumn.FieldName;

        if (e.RowHandle < 0) {
            if (!this.isAddingRow) {
                if (cf.Equals(StringResolver.sen(-1292764032))) {
                    this.UpdateTotals(false);
                }
                this.isAddingRow = true;
            }
        } else {
            this.isAddingRow = false;
        }
    }

    /// <summary>
    /// Keeps amountEdit non-negative: -12.5 becomes 12.5 and a null value becomes 0, then the
    /// button states are refreshed.
    /// </summary>
    private void OnAmountEditChanged(object sender, System.EventArgs e) {
        this.amountEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(this.amountEdit.EditValue));
        this.UpdateButtonStates();
    }
}
