/*
 * Handles the grid and header-editor events of a document form whose line items are edited in a
 * DevExpress grid. OnCellValueChanged does most of the work. Picking an item fills the row from
 * rowValues. Editing the multiplier, price, percentage or num2 cell recomputes the line amount and
 * passes it through priceCalculator.sex. OnValidateRow then checks the row, makes its numeric
 * cells non-negative and unlocks editableColumn again. Header editors mostly call ResetModeToEdit
 * and RecalculateTotals. The fields skipNextChange and dialogPending carry one-shot state from one
 * handler to another, and OnFormClosing offers to save before dataLinker.SetLock releases the
 * lock.
 */
using MRG.Controls.UI;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

public sealed partial class DocumentTotalsForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Dispatches on the name of the changed column; each branch reads the other cells it needs
    /// from the same row and writes derived cells back. Whatever branch runs, or none, the handler
    /// finishes with RecalculateTotals and sets isDirty. Most branches wrap their work in empty
    /// catches, so a cell that fails to convert just leaves that step undone.
    /// </summary>
    private void OnCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        decimal num;
        decimal num2;
        decimal num3;
        decimal num4;
        string str2;
        decimal num6;
        decimal num7;
        decimal num8;
        decimal num9;
        decimal num10;
        string str3;
        // The new cell value is kept aside, because several branches use it in place of a fresh
        // read of the edited column.
        object obj2 = e.Value;
        // All amounts start at zero and all texts at empty, so a value a branch never fills is
        // written to the grid as 0 or empty rather than left unassigned.
        num6 = num7 = num8 = num4 = num2 = num = 0M;
        string str = str2 = string.Empty;
        string str4 = string.Empty;
        string str5 = string.Empty;
        string str6 = string.Empty;
        string str7 = string.Empty;
        string str8 = string.Empty;
        num9 = 0M;
        string str9 = str3 = string.Empty;
        string str10 = string.Empty;
        string str13 = string.Empty;
        num10 = 0M;
        // -1 here means "no line number found". It stays -1 unless the later read of column
        // -1292803230 succeeds, and that is what routes a row into the new-row path.
        int num13 = -1;
        string str11 = string.Empty;
        num3 = 0M;
        try
        {
            // Status cell of the row (column -1292789343). If the cell is null, ToString throws
            // and str11 stays empty, which the item branch treats as a fresh row.
            str11 = ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }

        // Item column changed: every item property is pulled from rowValues and copied into the
        // row.
        if (e.Column.FieldName.Equals(StringResolver.sen(-1292764032)))
        {
            str2 = ((object)e.Value).ToString();
            str2 = this.rowValues.GetItemCode();
            str = this.rowValues.GetName();
            str4 = this.rowValues.GetUnit();
            str5 = this.rowValues.GetItemType();
            num = this.rowValues.GetPrice();
            str6 = this.rowValues.GetCategory();
            str7 = this.rowValues.GetTax();
            str8 = this.rowValues.GetUnitGroup();
            str9 = this.rowValues.GetBatchCode();
            str10 = this.rowValues.GetBrandCode();
            str13 = this.rowValues.GetUnit();
            num9 = this.rowValues.GetWeight();
            num6 = this.rowValues.GetVolume();
            num8 = this.rowValues.apde();
            this.rowValues.GetLocationCode();
            num7 = this.rowValues.GetDiscountPercent();
            // The discount type combo's text picks the source of num2 and str3. Only the first
            // match takes them from rowValues. The other two cases leave both at zero and the text
            // empty, so sex then runs with num2 = 0.
            if (((System.Windows.Forms.Control)this.discountTypeCombo).Text.Equals(StringResolver.sen(-1292612818)))
            {
                num2 = this.rowValues.apcz();
                num3 = 0M;
                str3 = this.rowValues.jnf();
            }
            else if (((System.Windows.Forms.Control)this.discountTypeCombo).Text.Equals(StringResolver.sen(-1292730028)))
            {
                num2 = 0M;
                num3 = 0M;
            }
            else
            {
                num2 = 0M;
                num3 = 0M;
            }
            // The current highest line number in itemsTable; a new row gets one more than this.
            int num12 = DataHelper.MaxLineNumber(this.itemsTable);
            // Defaults to 1 so a blank row still prices one unit. If the cell holds DBNull, the
            // conversion throws before the assignment, num10 stays 1 and num13 stays -1.
            num10 = 1M;
            try
            {
                num10 = System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
                num13 = System.Convert.ToInt32(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230)));
            }
            catch (Exception)
            {
            }

            // Prices are rounded to AppSettings.DecimalPlaces before any arithmetic, so stored and
            // computed amounts agree to the same precision.
            num = Math.Round(num, AppSettings.DecimalPlaces);
            num9 = Math.Round(num9, AppSettings.DecimalPlaces);
            // A non-zero num9 takes precedence over num as the base. Example: num = 10, num9 = 0,
            // num10 = 2 gives 20 as the first argument to sex. With num9 = 12, the same row gives
            // 24.
            num3 = this.priceCalculator.sex(((num9 != 0M) ? num9 : num) * num10, num2, str3);
            num3 = Math.Round(num3, AppSettings.DecimalPlaces);
            // The quantity conversion always starts from 1, and the result is stored only for new
            // rows, in column -1292202894.
            decimal num14 = this.priceCalculator.ConvertQuantity(str2, str, 1M);
            string str12 = string.Empty;
            // A row without a positive line number is treated as new. It gets a line number, a
            // generated key and its full set of item columns.
            if (num13 <= 0)
            {
                // rowCounter only ever increases on this form, so two rows created within the same
                // clock tick still get different keys.
                this.rowCounter++;
                num12++;
                // The key is made of separator, prefix text, separator, DateTime.Now.Ticks,
                // separator and rowCounter. The same resolved string is used for all three
                // separators.
                str12 = StringResolver.sen(-1292815795) + ((System.Windows.Forms.Control)this.codePrefixEdit).Text + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + this.rowCounter.ToString();
                // The new-row status marker is set only when the status cell was empty; an
                // existing status is left unchanged.
                if (str11.Equals(string.Empty))
                {
                    ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                }
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), str12);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), num12);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), str);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), str4);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), num10);
                // The price cell gets the same base value that was passed to sex: num9 when it is
                // non-zero, otherwise num.
                if (num9 != 0M)
                {
                    ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), num9);
                }
                else
                {
                    ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), num);
                }
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), num7);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), num2);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), str5);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), str6);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), str7);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), str8);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), num3);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292127566), str10);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292149384), str9);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292194179), num6);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292194294), str13);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292194277), num9);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292127650), num8);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), num14);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024), str3);
                // The timestamp column is filled only when AppSettings.TrackUpdates is on.
                if (AppSettings.TrackUpdates)
                {
                    ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292744732), DateTime.Now);
                }
                // After a new row is filled, the item column is locked. OnValidateRow unlocks it
                // again for negative row handles.
                this.editableColumn.OptionsColumn.AllowEdit = false;
            }
            else
            {
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), str);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), str4);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), num10);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), (num9 != 0M) ? num9 : num);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), num7);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), num2);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), str5);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), str6);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), str7);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), str8);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), num3);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292127566), str10);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292149384), str9);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292194179), num6);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292194294), str13);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292194277), num9);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292127650), num8);
            }
            // The unit dropdown is refilled for the item just chosen, so its choices match the new
            // item.
            this.dataLinker.FillUnits(this.repositoryCombo, str2);
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292219442)))
        {
            // A row still carrying the new-row status marker keeps it. Any other row is switched
            // to the marker from -1292793913, and every branch below follows the same rule.
            try
            {
                if (!str11.Equals(StringResolver.sen(-1292793909)))
                {
                    ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }

        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)))
        {
            // Multiplier column changed: the line amount (column -1292790349) is rebuilt as
            // multiplier × price less its percentage.
            try
            {
                num = Math.Round(Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                // Negative entries count as positive here; OnValidateRow later writes the absolute
                // value back into the cell.
                num10 = Math.Abs(Convert.ToDecimal(obj2));
                num7 = Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
                // Example: price 10, percentage 20, multiplier 3 gives 3 × (10 − 0.2 × 10) = 24,
                // rounded to DecimalPlaces.
                num4 = Math.Round(num10 * (num - ((num7 / 100M) * num)), AppSettings.DecimalPlaces);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), num4);
                if (!str11.Equals(StringResolver.sen(-1292793909)))
                {
                    ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
                // num2 and str3 are read back from the row rather than from rowValues. This branch
                // therefore uses whatever the item branch or the user stored.
                num2 = Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                str3 = Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
                // Here sex gets the discounted line amount, whereas the item branch passes the
                // undiscounted base × multiplier.
                num3 = this.priceCalculator.sex(num4, num2, str3);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), num3);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292764141)))
        {
            // Price column changed: same formula as the multiplier branch, with the new price
            // taken from the event value.
            try
            {
                num = Math.Abs(Convert.ToDecimal(obj2));
                num10 = Math.Abs(Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                num7 = Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
                num = Math.Round(num, AppSettings.DecimalPlaces);
                num4 = Math.Round(num10 * (num - ((num7 / 100M) * num)), AppSettings.DecimalPlaces);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), num4);
                if (!str11.Equals(StringResolver.sen(-1292793909)))
                {
                    ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
                str3 = Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
                num2 = Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                num3 = this.priceCalculator.sex(num4, num2, str3);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), num3);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292874886)))
        {
            // Percentage column changed: same formula, with the new percentage taken from the
            // event value.
            try
            {
                num = Math.Round(Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                num10 = Math.Abs(Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                num7 = Math.Abs(Convert.ToDecimal(obj2));
                num4 = Math.Round(num10 * (num - ((num7 / 100M) * num)), AppSettings.DecimalPlaces);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), num4);
                if (!str11.Equals(StringResolver.sen(-1292793909)))
                {
                    ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
                // The flag is set before marginEdit is zeroed. The next time OnLeaveChange runs,
                // it clears the flag instead of recalculating once.
                this.skipNextChange = true;
                ((DevExpress.XtraEditors.BaseEdit)this.marginEdit).EditValue = 0M;
                str3 = Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
                num2 = Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                num3 = this.priceCalculator.sex(num4, num2, str3);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), num3);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875567)))
        {
            // num2 column changed. Unlike the other branches, this one reads the stored line
            // amount and does not recompute it, so it relies on that cell already being current.
            try
            {
                num4 = Math.Round(Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349))), AppSettings.DecimalPlaces);
                num2 = Math.Abs(Convert.ToDecimal(obj2));
                str3 = Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
                num3 = this.priceCalculator.sex(num4, num2, str3);
                ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), num3);
                if (!str11.Equals(StringResolver.sen(-1292793909)))
                {
                    ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292744732)) || e.Column.FieldName.Equals(StringResolver.sen(-1292660283)))
        {
            // Edits to these two columns only mark the row as changed; no amounts are recomputed.
            try
            {
                if (!str11.Equals(StringResolver.sen(-1292793909)))
                {
                    ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        this.RecalculateTotals();
        this.isDirty = true;
    }

    /// <summary>
    /// Sets NoAction so the grid shows no prompt of its own when OnValidateRow rejects a row; the
    /// row simply is not accepted.
    /// </summary>
    private void OnInvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }

    /// <summary>
    /// Runs before the grid accepts a row. It rejects rows without an item. For one item type it
    /// truncates the multiplier and may open DetailForm2. It writes absolute values back into three
    /// numeric cells.
    /// </summary>
    private void OnValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
    {
        decimal num;
        decimal num2;
        decimal num3;
        string str2;
        decimal num4;
        string str3;
        string str5;
        string str6;
        string str7;
        string str8;
        num = num2 = num3 = num4 = 0M;
        str2 = str3 = str5 = str6 = str7 = str8 = string.Empty;
        // All cells are read in one try. If a conversion throws, the values read before it are
        // kept and the rest stay at their zero or empty defaults.
        try
        {
            num = Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            num2 = Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
            num3 = Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
            str2 = Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103)));
            str3 = Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            str5 = Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052)));
            str6 = Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292149384)));
            str7 = Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)));
            str8 = Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292127566)));
            num4 = Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894)));
        }
        catch (Exception)
        {
        }

        // An empty item cell makes the row invalid. The key sequence from StringResolver is then
        // sent to the active window.
        if (str3.Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.sen(-1292794871));
        }
        // For the item type matched here, the multiplier is truncated to a whole number, e.g. 2.7
        // becomes 2 (and -2.7 becomes -3 before the Abs below).
        if (str2.Equals(StringResolver.sen(-1292826780)))
        {
            num = Math.Floor(num);
            if (this.dialogPending)
            {
                // DetailForm2 receives column -1292202894 times the truncated multiplier. Example:
                // 6 × 2 = 12.
                decimal num5 = num4 * num;
                DetailForm2 form = new DetailForm2(str3, str5, null, str6, this.tmp, str8, num5, this.parentCode, str7, this.lookupTable, this.historyTable);
                form.SetSearchText(((System.Windows.Forms.Control)this.currencyCombo).Text);
                form.ShowDialog();
            }
        }
        // Negative multiplier, price and percentage values are flipped to positive and written
        // back before the row is accepted.
        num = Math.Abs(num);
        num2 = Math.Abs(num2);
        num3 = Math.Abs(num3);
        ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), num);
        ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), num2);
        ((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), num3);
        this.SetColumnsAllowFocus(true);
        // Negative handles are the grid's new-item row (and group rows), so editing of the item
        // column is restored for the next entry.
        if (e.RowHandle < 0)
        {
            this.editableColumn.OptionsColumn.AllowEdit = true;
        }
        // The pending flag is cleared on every accepted validation, so the dialog shows at most
        // once per request; a row refused for its empty item keeps it for the item typed next.
        if (e.Valid)
        {
            this.dialogPending = false;
        }
    }

    /// <summary>
    /// The extra-charge editor is forced non-negative before totals are recomputed. A null value
    /// converts to 0.
    /// </summary>
    private void OnQuantityChanged(object sender, EventArgs e)
    {
        ((DevExpress.XtraEditors.BaseEdit)this.extraChargeEdit).EditValue = Math.Abs(Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.extraChargeEdit).EditValue));
        this.RecalculateTotals();
    }

    /// <summary>
    /// Consumes the one-shot skipNextChange flag set by the percentage branch. When the flag is
    /// set, exactly one recalculation is skipped.
    /// </summary>
    private void OnLeaveChange(object sender, EventArgs e)
    {
        if (this.skipNextChange)
        {
            this.skipNextChange = false;
        }
        else
        {
            this.RecalculateTotals();
        }
    }

    /// <summary>
    /// The discount percentage editor is forced non-negative before totals are recomputed.
    /// </summary>
    private void OnCalculationRequested(object sender, EventArgs e)
    {
        ((DevExpress.XtraEditors.BaseEdit)this.discountPercentEdit).EditValue = Math.Abs(Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.discountPercentEdit).EditValue));
        this.RecalculateTotals();
    }

    private void OnNothingChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Writes the current time into timeStampEdit, using the format string from StringResolver.
    /// </summary>
    private void OnRefreshTimestamp(object sender, EventArgs e)
    {
        ((System.Windows.Forms.Control)this.timeStampEdit).Text = DateTime.Now.ToString(StringResolver.sen(-1292800089));
    }

    /// <summary>
    /// Closing is blocked when CheckQuantityMismatches(true) returns 1. In Edit or New mode, the
    /// user is asked whether to save.
    /// </summary>
    private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        if (this.CheckQuantityMismatches(true) == 1)
        {
            e.Cancel = true;
        }
        else
        {
            if ((this.editMode == DataHelper.EditMode.Edit) || (this.editMode == DataHelper.EditMode.New))
            {
                System.Windows.Forms.DialogResult result1 = System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.sen(-1292800074), ((DevExpress.XtraEditors.BaseEdit)this.documentNumberEdit).EditValue), AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
                // Yes saves and still cancels this close, so the form stays open after saving.
                // That path returns before the lock is released.
                if (result1 == System.Windows.Forms.DialogResult.Yes)
                {
                    string str1 = string.Empty;
                    this.SaveVoucher(true, out str1);
                    e.Cancel = true;
                    return;
                }
                if (result1 == System.Windows.Forms.DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                // No closes without saving; a New document additionally goes through
                // ConfirmAndPost(false).
                if ((result1 == System.Windows.Forms.DialogResult.No) && (this.editMode == DataHelper.EditMode.New))
                {
                    this.ConfirmAndPost(false);
                }
            }
            // Reached on No or outside Edit/New mode. The lock taken on this record through
            // dataLinker is released and the status bar is updated.
            this.dataLinker.SetLock(this.tmp, this.sourceKey, false, string.Empty, string.Empty);
            DataHelper.SetStatus(Messages.uzh);
        }
    }

    /// <summary>
    /// A customer can be picked only while the grid has no rows. With rows present, a warning is
    /// shown and nothing changes.
    /// </summary>
    private void OnNewItemClicked(object sender, EventArgs e)
    {
        DataTable dataSource = (DataTable)this.dataGrid.DataSource;
        if (dataSource != null)
        {
            if (dataSource.Rows.Count > 0)
            {
                System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292185079), AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            else
            {
                RecordPickerForm picker = new RecordPickerForm();
                // A result of 1 from the picker means a record was chosen; any other result clears
                // the customer lookup.
                if (picker.ShowSelectionDialog() == 1)
                {
                    this.dataLinker.Bind(this.customerLookup, StringResolver.sen(-1292802915));
                    ((DevExpress.XtraEditors.BaseEdit)this.customerLookup).EditValue = picker.GetSelectedValue();
                    ((DevExpress.XtraEditors.BaseEdit)this.categoryCombo).EditValue = this.dataLinker.GetStatus(picker.GetSelectedValue());
                }
                else
                {
                    ((DevExpress.XtraEditors.BaseEdit)this.customerLookup).EditValue = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// totalsDirty is set before ResetModeToEdit and RecalculateTotals run, so both already see the
    /// pending change.
    /// </summary>
    private void OnDataChanged(object sender, EventArgs e)
    {
        this.totalsDirty = true;
        this.ResetModeToEdit();
        this.RecalculateTotals();
    }

    private void OpenHelpTopic(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.van);
    }

    /// <summary>
    /// With autoCalcCheck on, cashReceivedEdit is set to net minus cost minus adjustment, floored
    /// at zero. Example: 100 − 30 − 20 gives 50, while 100 − 80 − 40 gives 0.
    /// </summary>
    private void OnSubtotalChanged(object sender, EventArgs e)
    {
        decimal num;
        decimal num2;
        decimal num3;
        num = num2 = num3 = 0M;
        num = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.netTotalEdit).EditValue);
        num2 = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.costEdit).EditValue);
        num3 = Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.adjustmentEdit).EditValue);
        if (this.autoCalcCheck.Checked)
        {
            if ((num - num2) - num3 > 0M)
            {
                ((DevExpress.XtraEditors.BaseEdit)this.cashReceivedEdit).EditValue = (num - num2) - num3;
            }
            else
            {
                ((DevExpress.XtraEditors.BaseEdit)this.cashReceivedEdit).EditValue = 0M;
            }
        }
        this.ResetModeToEdit();
        this.RecalculateTotals();
    }

    /// <summary>
    /// Like the other one-line handlers below, an edit to this header field only routes through
    /// ResetModeToEdit.
    /// </summary>
    private void OnCostChanged(object sender, EventArgs e)
    {
        this.ResetModeToEdit();
    }

    private void OpenNoteDialog(object sender, EventArgs e)
    {
        DetailDialog dialog = new DetailDialog(this.tmp, this.parentCode);
        dialog.SetReportName(StringResolver.sen(-1292191217));
        dialog.ShowDialog();
    }

    private void OnMarginChanged(object sender, EventArgs e)
    {
        this.ResetModeToEdit();
    }

    /// <summary>
    /// Only in multi-currency mode is a value looked up for the category text. taxCode and unitCode
    /// are filled by reference, the looked-up value goes into unitPriceEdit, and RecalculatePrices
    /// then runs.
    /// </summary>
    private void FetchPriceFromSource(object sender, EventArgs e)
    {
        if (AppSettings.MultiCurrency)
        {
            decimal num;
            num = 0M;
            string tag = string.Empty;
            this.dataLinker.ebb(((System.Windows.Forms.Control)this.categoryCombo).Text, ref num, ref this.taxCode, ref tag, ref this.unitCode, ref tag);
            ((DevExpress.XtraEditors.BaseEdit)this.unitPriceEdit).EditValue = num;
            this.RecalculatePrices();
        }
    }

    private void OnRateChanged(object sender, EventArgs e)
    {
        this.ResetModeToEdit();
    }

    private void OnCategoryChanged(object sender, EventArgs e)
    {
        this.ResetModeToEdit();
    }

    /// <summary>
    /// Fills the header from the customer chosen in customerLookup. groupCode, unitRate, stageCode
    /// and noteText are written directly by the out arguments of ebb.
    /// </summary>
    private void LoadSelectedEntry(object sender, EventArgs e)
    {
        string str = string.Empty;
        string str2 = string.Empty;
        string str3 = string.Empty;
        string str4 = string.Empty;
        string str5 = string.Empty;
        int num = 0;
        decimal num2;
        num2 = 0M;
        this.dataLinker.ebb(Convert.ToString(((DevExpress.XtraEditors.BaseEdit)this.customerLookup).EditValue), out str2, out str, out str3, out str4, out str5, out num, out num2, out this.groupCode, out this.unitRate, out this.stageCode, out this.noteText);
        ((DevExpress.XtraEditors.BaseEdit)this.categoryCombo).EditValue = str3;
        ((System.Windows.Forms.Control)this.noteMemo).Text = str;
        ((DevExpress.XtraEditors.BaseEdit)this.discountTypeCombo).EditValue = str4;
        // UpdateModeVisibility runs only when the discount type editor, read back, still holds the
        // value just assigned.
        if ((((DevExpress.XtraEditors.BaseEdit)this.discountTypeCombo).EditValue != null) && ((DevExpress.XtraEditors.BaseEdit)this.discountTypeCombo).EditValue.ToString().Equals(str4))
        {
            this.UpdateModeVisibility(null, null);
        }
        this.ResetModeToEdit();
    }

    /// <summary>
    /// A unit price of zero or less, or an empty one (which converts to 0), is replaced by 1 before
    /// prices are recomputed.
    /// </summary>
    private void OnUnitPriceLeave(object sender, EventArgs e)
    {
        if (Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.unitPriceEdit).EditValue) <= 0M)
        {
            ((DevExpress.XtraEditors.BaseEdit)this.unitPriceEdit).EditValue = 1M;
        }
        this.RecalculatePrices();
        this.ResetModeToEdit();
    }

    private void OnFeeChanged(object sender, EventArgs e)
    {
        this.ResetModeToEdit();
    }

    private void OnTaxChanged(object sender, EventArgs e)
    {
        this.ResetModeToEdit();
    }

    private void OnNoteChanged(object sender, EventArgs e)
    {
        this.ResetModeToEdit();
    }

    /// <summary>
    /// Rebuilds the sub-items with a null argument, then returns the form to edit mode.
    /// </summary>
    private void OnResetClicked(object sender, EventArgs e)
    {
        this.RebuildSubItems(null);
        this.ResetModeToEdit();
    }
}
