/*
 * Grid and form event handlers keep each row's derived cells in step as cells change and control
 * how rows are created, validated and closed. A code edit first passes ValidateEditor, which looks
 * the code up through alno.uxx and caches the result in aloy. OnCellValueChanged then copies that
 * cache into the row and gives an unnumbered row a line number and a generated key. Edits to the
 * other numeric columns recompute the line amount and the alnn.sex value, and every change ends in
 * RecalculateTotals with the form marked dirty. The alod flag is set by OnInitNewRow and cleared
 * by ValidateRow, and it decides whether codes may be entered at all.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using System.Windows.Forms;

public sealed partial class EntryEditForm : XtraForm {

    /// <summary>
    /// Branches on the changed column's field name. Each branch reads other cells of the same row
    /// through alpo and writes derived cells back. Every path, including a column that matches no
    /// branch, ends in RecalculateTotals and isDirty.
    /// </summary>
    private void OnCellValueChanged(object @as, CellValueChangedEventArgs by) {
        System.Decimal @do, @if, @in, @is;
        string on;
        System.Decimal @or;
        string @add, @and;
        System.Decimal @for;
        string @get;
        // @int holds the new cell value. The numeric branches take its absolute value, so a typed
        // -5 is used as 5.
        object @int = by.Value;
        @is = 0;
        @do = 0;
        @for = 0;
        @if = 0;
        @in = 0;
        int let;
        string @new, @not, @out, @ref, @set, @try, @var;
        int aqrs;
        decimal aqrt = 0;
        @new = string.Empty;
        @add = string.Empty;
        @and = string.Empty;
        @not = string.Empty;
        @get = string.Empty;
        @out = string.Empty;
        @ref = string.Empty;
        @set = string.Empty;
        on = string.Empty;
        @var = string.Empty;
        let = 0;
        // aqrs stays -1 when the row's line number can't be read, and that counts as an unnumbered
        // line below.
        aqrs = -1;
        @or = 0;
        // If a cell is null, ToString throws into the empty catch, so `on` stays an empty string
        // rather than null for the marker checks later.
        try {
            on = alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292789343)).ToString();
            Convert.ToString(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292813052)));
            @var = alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292658063)).ToString();
        } catch (Exception) {
        }

        // Change of the code column. ValidateEditor has already run for this edit and filled aloy,
        // so this branch copies that cached lookup into the row without querying again.
        if (by.Column.FieldName.Equals(StringResolver.sen(-1292764032))) {
            @and = aloy.GetItemCode();
            @new = aloy.GetName();
            @add = aloy.GetUnit();
            @not = aloy.GetItemType();
            @set = aloy.jmy();
            @do = aloy.GetPrice();
            @out = aloy.GetTax();
            @ref = aloy.GetUnitGroup();
            @get = aloy.GetCategory();
            // Only when alsf.Text equals the first resolved value does the row take aloy.apcz();
            // any other text gives zero.
            if (alsf.Text.Equals(StringResolver.sen(-1292612818))) {
                @in = aloy.apcz();
                @or = System.Decimal.Zero;
            } else if (alsf.Text.Equals(StringResolver.sen(-1292730028))) {
                @in = System.Decimal.Zero;
                @or = System.Decimal.Zero;
            } else {
                @in = System.Decimal.Zero;
                @or = System.Decimal.Zero;
            }

            aloy.GetItemCode();
            let = DataHelper.MaxLineNumber(entryTable);
            @is = System.Decimal.One;
            try {
                // The row's stored count and line number replace the defaults of 1 and -1 when
                // readable. A fresh row keeps the defaults.
                @is = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292803198)));
                aqrs = Convert.ToInt32(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292803230)));
            } catch (Exception) {
            }

            // The value from aloy.GetPrice is replaced by alnn.sey's result from the code, unit,
            // alpt.Text and quantityEdit, then rounded to AppSettings.DecimalPlaces; with 2
            // places, 12.345 becomes 12.34 under decimal Math.Round's to-even rule.
            @do = alnn.sey(@and, @add, alpt.Text, Convert.ToDecimal(quantityEdit.EditValue));
            @do = Math.Round(@do, AppSettings.DecimalPlaces);
            // aqrt is the conversion for one of the unit. It is written into the row only on the
            // new-line path.
            aqrt = alnn.GetConversion(@and, @add, 1);
            // A line number of zero or less means the row has not been numbered yet, so it is
            // filled as a new line.
            if (aqrs <= 0) {
                // alns is a form-level counter bumped for each new line, so two lines created
                // within the same tick still get different keys.
                alns++;
                let++;
                // A row with no marker gets the first marker value; a row that already has one
                // keeps it.
                if (on.Equals(string.Empty)) {
                    alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                }

                // The key joins alqr.Text, the current tick count and alns, each preceded by the
                // same resolved separator. BuildDetailRows and ComputeLedgerTotal find this line's
                // detail rows by it.
                var _rf = DateTime.Now.Ticks.ToString();
                @try = StringResolver.sen(-1292815795) + alqr.Text + StringResolver.sen(-1292815795) + _rf + StringResolver.sen(-1292815795) + alns.ToString();
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292813052), @try);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292803230), let);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292782629), @new);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292763996), @add);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292803198), @is);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292764251), @out);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292825454), @ref);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292219442), string.Empty);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292764141), @do);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292874886), 0);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292875567), @in);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292658103), @not);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292819850), @get);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292725084), @or);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292658165), @set);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292202894), aqrt);
                // The timestamp cell is set only while AppSettings.TrackUpdates is on.
                if (AppSettings.TrackUpdates == true) {
                    alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292744732), DateTime.Now);
                }

                // Once a line is numbered its code column is locked. ValidateRow reopens it only
                // for the new row.
                codeColumn.OptionsColumn.AllowEdit = false;
                // For this item kind the price is rebuilt from detail rows stored under the new
                // row key, so BuildDetailRows must run before ComputeLedgerTotal reads them.
                if (@get.Equals(StringResolver.sen(-1292827420))) {
                    BuildDetailRows(@and, @try);
                    @do = ComputeLedgerTotal(@try);
                    @do = Math.Round(@do, AppSettings.DecimalPlaces);
                    alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292764141), @do);
                }
            } else {
                // An already numbered line keeps its key, line number, count and conversion. Only
                // the item-derived cells are overwritten, and its alnn.sex cell is reset to 0.
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292782629), @new);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292763996), @add);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292764251), @out);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292825454), @ref);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292219442), string.Empty);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292803198), @is);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292764141), @do);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292874886), 0);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292875567), @in);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292658103), @not);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292819850), @get);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292725084), 0);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292030348), @set);
            }


            // Refills rowTypeRepository with the units of the chosen code, for later edits in the
            // unit column.
            alnk.FillUnits(rowTypeRepository, @and);
        } else if (by.Column.FieldName.Equals(StringResolver.sen(-1292803198))) {
            // Change of the count column. The line amount is @is × (@do − @for/100 × @do),
            // rounded; with @is 3, @do 10.00 and @for 20 that is 3 × (10 − 2) = 24.00. alnn.sex
            // then derives its cell from that amount and another row cell.
            try {
                @do = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292764141)));
                // A null cell here throws into the empty catch, which skips the rest of this
                // branch while totals are still recalculated.
                @and = alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292764032)).ToString();
                @add = alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292763996)).ToString();
                @get = alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292819850)).ToString();
                @is = Math.Abs(Convert.ToDecimal(@int));
                @for = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292874886)));
                @do = Math.Round(@do, AppSettings.DecimalPlaces);
                @if = Math.Round(@is * (@do - @for / 100 * @do), AppSettings.DecimalPlaces);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292764141), @do);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292790349), @if);
                @in = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292875567)));
                @or = alnn.sex(@if, @in, null);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292725084), @or);
                // An edited row without the first marker gets the second one, so a row marked at
                // creation keeps its marker through later edits.
                if (!on.Equals(StringResolver.sen(-1292793909))) {
                    alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            } catch (Exception) {
            }
        } else if (by.Column.FieldName.Equals(StringResolver.sen(-1292175477))) {
            // This column and the next one change no computed cells; they only update the row
            // marker.
            try {
                if (!on.Equals(StringResolver.sen(-1292793909))) {
                    alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            } catch (Exception) {
            }
        } else if (by.Column.FieldName.Equals(StringResolver.sen(-1292219442))) {
            try {
                if (!on.Equals(StringResolver.sen(-1292793909))) {
                    alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            } catch (Exception) {
            }
        } else if (by.Column.FieldName.Equals(StringResolver.sen(-1292764141))) {
            try {
                // Change of the rate column. The new value is made positive and rounded for the
                // same formula, but this branch doesn't write it back, so the cell keeps the value
                // as typed.
                @do = Math.Abs(Convert.ToDecimal(@int));
                @is = Math.Abs(Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292803198))));
                @for = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292874886)));
                @do = Math.Round(@do, AppSettings.DecimalPlaces);
                @if = Math.Round(@is * (@do - @for / 100 * @do), AppSettings.DecimalPlaces);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292790349), @if);
                @in = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292875567)));
                @or = alnn.sex(@if, @in, null);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292725084), @or);
                if (!on.Equals(StringResolver.sen(-1292793909))) {
                    alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            } catch (Exception) {
            }
        } else if (by.Column.FieldName.Equals(StringResolver.sen(-1292874886))) {
            try {
                // Change of the percentage column, using the same formula with the new percentage
                // made positive: 15 on a rate of 40 and a count of 2 gives 2 × (40 − 6) = 68.
                @do = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292764141)));
                @is = Math.Abs(Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292803198))));
                @for = Math.Abs(Convert.ToDecimal(@int));
                @do = Math.Round(@do, AppSettings.DecimalPlaces);
                @if = Math.Round(@is * (@do - @for / 100 * @do), AppSettings.DecimalPlaces);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292790349), @if);
                @in = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292875567)));
                @or = alnn.sex(@if, @in, null);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292725084), @or);
                if (!on.Equals(StringResolver.sen(-1292793909))) {
                    alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            } catch (Exception) {
            }
        } else if (by.Column.FieldName.Equals(StringResolver.sen(-1292875567))) {
            try {
                // Only the alnn.sex cell is recomputed here, from the stored line amount and the
                // new value. The line amount itself is unchanged.
                @if = Math.Round(Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292790349))), AppSettings.DecimalPlaces);
                @in = Math.Abs(Convert.ToDecimal(@int));
                @or = alnn.sex(@if, @in, null);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292725084), @or);
                if (!on.Equals(StringResolver.sen(-1292793909))) {
                    alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            } catch (Exception) {
            }
        } else if (by.Column.FieldName.Equals(StringResolver.sen(-1292744732))
                        || by.Column.FieldName.Equals(StringResolver.sen(-1292660283))) {
            // Edits to either of these two columns only update the row marker.
            try {
                if (!on.Equals(StringResolver.sen(-1292793909))) {
                    alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            } catch (Exception) {
            }
        }

        // Runs for every cell change, including unmatched columns and branches that failed inside
        // their try.
        RecalculateTotals();
        isDirty = true;
    }

    /// <summary>
    /// Recomputes the rate after a change in the unit column. It tests alpo.FocusedColumn rather
    /// than by.Column, so it acts only while that column holds focus. Rows without a code return at
    /// once.
    /// </summary>
    private void RecalculateRow(object @as, CellValueChangedEventArgs by) {
        System.Decimal @do;
        string @if = string.Empty;
        string @in = string.Empty;
        string @is;
        string on = string.Empty;
        string @or = string.Empty;
        @is = string.Empty;
        string @add = string.Empty;
        @do = 0;
        System.Decimal @and;
        @and = 0;
        System.Decimal @for;
        @for = 0;
        try {
            @or = Convert.ToString(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292813052)));
            @if = Convert.ToString(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292764032)));
            on = Convert.ToString(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292819850)));
            @and = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292803198)));
            @is = Convert.ToString(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292658063)));
            @add = alpo.FocusedColumn.FieldName;
        } catch (Exception) {
        }


        if (@if.Equals(string.Empty)) {
            return;
        }

        if (@add.Equals(StringResolver.sen(-1292763996))) {
            // For this category, the rate is the ledger total for the row's key times alnn.sey's
            // result for the new unit, e.g. 50 × 12 = 600. The product is written without
            // rounding.
            if (on.Equals(StringResolver.sen(-1292827420))) {
                @in = Convert.ToString(by.Value);
                @do = ComputeLedgerTotal(@or);
                @do = Math.Round(@do, AppSettings.DecimalPlaces);
                @for = alnn.sey(@if, @in);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292764141), (@do * @for));
            } else {
                @in = Convert.ToString(by.Value);
                // The overload that takes @is is used only when the cell read into @is is
                // non-empty.
                if (@is.Equals(string.Empty)) {
                    @do = alnn.Calculate(@if, accountLookup.EditValue.ToString(), @in, @and, alpt.Text, Convert.ToDecimal(quantityEdit.EditValue));
                } else {
                    @do = alnn.Calculate(@if, accountLookup.EditValue.ToString(), @in, @and, alpt.Text, Convert.ToDecimal(quantityEdit.EditValue), @is);
                }

                @do = Math.Round(@do, AppSettings.DecimalPlaces);
                alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292764141), @do);
            }

            // Recomputes the alnn.sex cell from the stored line amount and the conversion cell
            // from ConvertQuantity for one of the new unit. The line amount itself isn't
            // recomputed here.
            System.Decimal @get = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292790349)));
            System.Decimal @int = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292875567)));
            System.Decimal let = alnn.sex(@get, @int, null);
            alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292725084), let);
            System.Decimal @new = alnn.ConvertQuantity(@if, @in, System.Decimal.One);
            alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292202894), @new);
        }
    }

    /// <summary>
    /// Checks a value typed into the code column before it is committed; other columns pass
    /// untouched. The selected row handle stays -1 if nothing can be read.
    /// </summary>
    private void ValidateEditor(object @as, BaseContainerValidateEditorEventArgs by) {
        string @do;
        int @if;
        string @in = string.Empty;
        string @is;
        int on = -1;
        System.Decimal @or;
        @or = 0;
        @is = string.Empty;
        string @add = string.Empty;
        string @and = string.Empty;
        string @for = string.Empty;
        string @get = string.Empty;
        string @int = string.Empty;
        string let = string.Empty;
        @do = string.Empty;
        string @new = string.Empty;
        string @not = string.Empty;
        decimal @out = 0;
        try {
            @in = alpo.FocusedColumn.FieldName;
            on = alpo.GetSelectedRows()[0];
            alpo.GetRowCellValue(on, StringResolver.sen(-1292789343)).ToString();
        } catch (Exception) {
        }

        if (@in.Equals(StringResolver.sen(-1292764032))) {
            try {
                @do = by.Value.ToString();
            } catch (Exception) {
            }

            // An empty or unreadable value is accepted without a lookup.
            if (@do.ToString().Equals(string.Empty)) {
                return;
            }

            @do = @do.Trim();
            // Codes are accepted only while alod is true, i.e. after OnInitNewRow has put the grid
            // in new-row mode. Otherwise the edit is refused with Messages.uyx.
            if (alod != true) {
                by.ErrorText = Messages.uyx;
                by.Valid = false;
                return;
            }

            @if = -1;
            // alno gets the branch from alro before the lookup. formMode selects the uxx overload,
            // and all three fill the same ref outputs.
            alno.SetBranch(alro.EditValue.ToString());
            if (formMode.Equals(StringResolver.sen(-1292813469))) {
                @if = alno.uxx(@do, imageEdit, statusLabel, ref @is, ref @add, ref @and, ref @for, ref @or,
                        ref @get, ref @int, ref let, DataHelper.LookupMode.Visibility, ref @new, ref @not,
                                                        ref @out);
            } else if (formMode.Equals(AccountTypes.acem) || formMode.Equals(AccountTypes.acen)) {
                @if = alno.uxx(@do, StringResolver.sen(-1292792615), imageEdit, statusLabel, ref @is, ref @add, ref @and, ref @for,
                        ref @or, ref @get, ref @int, ref let, ref @new, ref @not, ref @out);
            } else {
                @if = alno.uxx(@do, string.Empty, imageEdit, statusLabel, ref @is, ref @add, ref @and, ref @for, ref @or,
                        ref @get, ref @int, ref let, ref @new, ref @not, ref @out);
            }

            // A result of 0 or 1 means the lookup succeeded. Its outputs are cached in aloy for
            // OnCellValueChanged, and the editor value becomes the returned code @is, so the cell
            // stores the code as the lookup returned it.
            if (@if == 0 || @if == 1) {
                aloy.SetItemCode(@is);
                aloy.SetItemId(@add);
                aloy.SetName(@and);
                aloy.SetUnit(@for);
                aloy.SetItemType(@get);
                aloy.SetModel(@int);
                // In the two AccountTypes modes the looked-up amount goes through aloy.jmp instead
                // of SetPrice.
                if (formMode.Equals(AccountTypes.acem) || formMode.Equals(AccountTypes.acen)) {
                    aloy.jmp(@or);
                } else {
                    aloy.SetPrice(@or);
                }

                aloy.SetCategory(let);
                aloy.SetUnitGroup(@new);
                aloy.SetTax(@not);
                // Same rule as in OnCellValueChanged: only the first resolved alsf.Text passes
                // @out through; any other text gives zero.
                if (alsf.Text.Equals(StringResolver.sen(-1292612818))) {
                    aloy.jmu(@out);
                } else if (alsf.Text.Equals(StringResolver.sen(-1292730028))) {
                    aloy.jmu(System.Decimal.Zero);
                } else {
                    aloy.jmu(System.Decimal.Zero);
                }

                if (@if == 0) {
                    by.Value = @is;
                    return;
                }

                by.Value = @is;
            } else {
                // Any other result refuses the value, clears the editor and sends the resolved key
                // sequence twice.
                System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
                System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
                by.ErrorText = Messages.uys;
                by.Value = null;
                by.Valid = false;
            }

        }
    }

    /// <summary>
    /// Runs when the grid starts a row. A negative handle is the grid's new-item row: the first
    /// such call sets alod, and calls SetColumnFocus(false) first if the code column has focus. A
    /// non-negative handle clears alod.
    /// </summary>
    private void OnInitNewRow(object @as, InitNewRowEventArgs by) {
        string _Column;
        _Column = string.Empty;
        _Column = alpo.FocusedColumn.FieldName;
        if (by.RowHandle < 0) {
            if (alod != true) {
                if (_Column.Equals(StringResolver.sen(-1292764032))) {
                    SetColumnFocus(false);
                }

                alod = true;
            }
        } else {
            alod = false;
        }
    }

    /// <summary>
    /// Normalises a row before it is accepted. A row without a code is refused, and the count, rate
    /// and percentage are made positive and written back.
    /// </summary>
    private void ValidateRow(object @as, ValidateRowEventArgs by) {
        System.Decimal _quantity;
        _quantity = 0;
        System.Decimal _cost;
        _cost = 0;
        string @include = string.Empty;
        string @prodClass = string.Empty;
        System.Decimal _discount;
        _discount = 0;
        string @do;
        string @if = string.Empty;
        string @in = string.Empty;
        @do = string.Empty;
        @if = string.Empty;
        try {
            _quantity = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292803198)));
            _cost = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292764141)));
            _discount = Convert.ToDecimal(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292874886)));
            @in = alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292658103)).ToString();
            @do = Convert.ToString(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292764032)));
            @if = Convert.ToString(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292763996)));
            @include = Convert.ToString(alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292658165)));
            @prodClass = alpo.GetRowCellValue(by.RowHandle, StringResolver.sen(-1292658063)).ToString();
        } catch (Exception) {
        }

        // by.Valid is set false but the method goes on, so the refused row is still normalised
        // below.
        if (@do.Equals(string.Empty)) {
            by.Valid = false;
            System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
        }

        // Only in new-row mode, and when the cell read into @include equals the resolved value,
        // CodeLookup2 looks up a code. If Find returns 0, the rate is recalculated through
        // alnn.Calculate, passing that code when it is non-empty, and the code is written into the
        // row.
        if (@include.Equals(StringResolver.sen(-1292035264))) {
            if (alod == true) {
                CodeLookup2 _prodClass;
                _prodClass = new CodeLookup2(@do);
                _prodClass.SetCode(@prodClass);
                if ((int)_prodClass.Find() == 0) {
                    if (_prodClass.GetCode().Equals(string.Empty)) {
                        _cost = alnn.Calculate(@do, accountLookup.EditValue.ToString(), @if, _quantity, alpt.Text,
                                                            Convert.ToDecimal(quantityEdit.EditValue));
                    } else {
                        _cost = alnn.Calculate(@do, accountLookup.EditValue.ToString(), @if, _quantity, alpt.Text,
                                                                    Convert.ToDecimal(quantityEdit.EditValue), _prodClass.GetCode());
                    }

                    alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292658063), _prodClass.GetCode());
                }
            }
        }

        // For this item type the count is floored before its sign is dropped: 2.7 becomes 2, and
        // -2.5 becomes -3 and then 3.
        if (@in.Equals(StringResolver.sen(-1292826780))) {
            _quantity = Math.Floor(_quantity);
        }

        _quantity = Math.Abs(_quantity);
        _cost = Math.Abs(_cost);
        _discount = Math.Abs(_discount);
        alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292803198), _quantity);
        alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292764141), _cost);
        alpo.SetRowCellValue(by.RowHandle, StringResolver.sen(-1292874886), _discount);
        // For the new row, the code column is reopened after OnCellValueChanged locked it.
        SetColumnFocus(true);
        if (by.RowHandle < 0) {
            codeColumn.OptionsColumn.AllowEdit = true;
        }

        // Leaves new-row mode so the next code edit needs a fresh InitNewRow. A refused row stays
        // the new row, so it stays in new-row mode for the code typed into it next.
        if (by.Valid) {
            alod = false;
        }
    }

    private void UpdateClock(object @as, System.EventArgs by) {
        // Shows the current time in alpu using a resolved format string.
        alpu.Text = DateTime.Now.ToString(StringResolver.sen(-1292800089));
    }

    private void OnFormClosing(object @as, FormClosingEventArgs by) {
        DialogResult _dresult;
        // While alpc is Edit or New, closing asks about saving the document shown in alps. Yes
        // saves and still cancels the close, so the form stays open; Cancel keeps it open; No lets
        // it close, first calling SaveRecord(false) for a new record.
        if (alpc == DataHelper.EditMode.Edit || alpc == DataHelper.EditMode.New) {
            _dresult = MessageBox.Show(string.Format(StringResolver.sen(-1292800074), alps.EditValue), AppInfo.ProductName,
                System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                System.Windows.Forms.MessageBoxIcon.Question);
            if (_dresult == System.Windows.Forms.DialogResult.Yes) {
                SaveDocument();
                by.Cancel = true;
                return;
            } else if (_dresult == System.Windows.Forms.DialogResult.Cancel) {
                by.Cancel = true;
                return;
            } else if (_dresult == System.Windows.Forms.DialogResult.No) {
                if (alpc == DataHelper.EditMode.New) {
                    SaveRecord(false);
                }
            }
        }

        // Reached on No or when nothing is being edited; Yes and Cancel return before it.
        DataHelper.SetStatus(Messages.uzh);
    }

    private void OpenDetails(object @as, System.EventArgs by) {
        // Opens DetailDialog modally for the trimmed currentCode and formMode, with a resolved
        // report name.
        var _ucSelect = new DetailDialog(currentCode.Trim(), formMode);
        _ucSelect.SetReportName(StringResolver.sen(-1292006166));
        _ucSelect.ShowDialog();
    }

    private void LoadLookupValue(object @as, System.EventArgs by) {
        // quantityEdit, which alnn.sey and alnn.Calculate read in this file, takes alnk's rate for
        // alpt.Text. RecalculateEntries runs after it.
        quantityEdit.EditValue = alnk.GetRate(alpt.Text);
        RecalculateEntries();
    }

    private void OnRefreshRequested(object @as, System.EventArgs by) {
        // This handler and those below all end in alsv; OnQuantityLeave repairs its value first.
        alsv();
    }

    private void OnDataChanged(object @as, System.EventArgs by) {
        alsv();
    }

    private void OnQuantityLeave(object @as, System.EventArgs by) {
        // A value of zero or less is replaced by 1 before the entries are recalculated. This
        // includes a null editor value, which Convert.ToDecimal turns into 0.
        if (Convert.ToDecimal(quantityEdit.EditValue) <= System.Decimal.Zero) {
            quantityEdit.EditValue = new System.Decimal(1);
        }

        RecalculateEntries();
        alsv();
    }

    private void OnEditorChanged(object @as, System.EventArgs by) {
        alsv();
    }

    private void OnFormActivated(object @as, System.EventArgs by) {
        alsv();
    }

    private void OnSettingsChanged(object @as, System.EventArgs by) {
        alsv();
    }
}
