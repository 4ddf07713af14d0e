/*
 * Validates and recalculates the line-item grid on HandlerHostForm and keeps the form's summary
 * editors consistent. ValidateEditor checks a single cell before it is committed, ValidateRow then
 * normalises and reprices the whole row, and OnCellValueChanged reprices when the unit changes.
 * InitNewRow and ValidateRow share the addingRow flag: InitNewRow sets it for the new-item row and
 * ValidateRow clears it at the end, so pricing lookups and tracking dialogs run once per new row.
 * The summary editors are each forced non-negative before RecalculateAmount runs. OnFormClosing
 * chains access, warning, validation and save checks, and any one of them can cancel the close.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;

partial class HandlerHostForm
{
    /// <summary>
    /// Row-level check raised when the user leaves a grid row; e.Valid decides whether the row can
    /// be committed. The method reads every needed cell, rejects rows with no item code, optionally
    /// reprices new rows, opens a tracking dialog for new rows of a matching item kind, then writes
    /// absolute, rounded values back before re-enabling the form through abet(true).
    /// </summary>
    private void ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
    {
        decimal qty        = default(decimal);
        decimal price      = default(decimal);
        decimal amount     = default(decimal);
        string  itemKind   = string.Empty, itemCode = string.Empty, unitName = string.Empty, stockRef = string.Empty, priceMode = string.Empty;
        string  lineId     = string.Empty;
        var     trackingType = string.Empty;
        var     priceLevel = string.Empty;
        decimal unitFactor = default(decimal);
        // Convert turns a null cell into an empty string or zero, but priceLevel uses ToString
        // directly. If that throws, unitFactor is never read and stays zero, because the catch
        // leaves every later variable at its default.
        try
        {
            qty= Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            price= Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
            amount= Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
            itemKind= Convert.ToString(gridView.GetRowCellValue(e.RowHandle  , StringResolver.sen(-1292658103)));
            Convert.ToString(gridView.GetRowCellValue(e.RowHandle            , StringResolver.sen(-1292658086)));
            itemCode= Convert.ToString(gridView.GetRowCellValue(e.RowHandle  , StringResolver.sen(-1292764032)));
            unitName= Convert.ToString(gridView.GetRowCellValue(e.RowHandle  , StringResolver.sen(-1292763996)));
            lineId= Convert.ToString(gridView.GetRowCellValue(e.RowHandle    , StringResolver.sen(-1292813052)));
            trackingType= Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292801657)));
            stockRef= Convert.ToString(gridView.GetRowCellValue(e.RowHandle  , StringResolver.sen(-1292789343)));
            priceMode= Convert.ToString(gridView.GetRowCellValue(e.RowHandle , StringResolver.sen(-1292658165)));
            priceLevel= gridView.GetRowCellValue(e.RowHandle                 , StringResolver.sen(-1292658063)).ToString();
            unitFactor= Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894)));
        }
        catch (Exception)
        {
        }

        // A row without an item code cannot be committed. Setting e.Valid to false keeps the row
        // focused, the error icon goes on the item-code column, and SendKeys pushes the resolved
        // key sequence to the grid.
        if (itemCode.Equals(string.Empty))
        {
            var column = gridView.Columns[StringResolver.sen(-1292764032)];
            e.Valid = false;
            gridView.SetColumnError(column, Messages.uys);
            SendKeys.Send(StringResolver.sen(-1292794871));
            return;
        }

        // Repricing happens only while a new row is being entered and its price mode matches the
        // resolved value. Existing rows keep whatever price is already in their cell. hasChanges
        // is raised before the lookup, so it is set even if Find fails.
        if (priceMode.Equals(StringResolver.sen(-1292035264)) && addingRow)
        {
            hasChanges = true;
            var lookup = new CodeLookup2(itemCode);
            lookup.SetCode(priceLevel);
            // Only a Find result of zero counts as a hit; any other result leaves price as read
            // from the cell.
            if (lookup.Find() == 0)
            {
                // The overload without a price level is used when the lookup returns an empty
                // code, and the seven-argument overload passes that code to
                // ledgerService.Calculate.
                if (lookup.GetCode().Equals(string.Empty))
                {
                    price = ledgerService.Calculate(itemCode, customerLookup.EditValue.ToString(), unitName, qty, currencyEdit.Text, Convert.ToDecimal(abaz.EditValue));
                }
                else
                {
                    price = ledgerService.Calculate(itemCode, customerLookup.EditValue.ToString(), unitName, qty, currencyEdit.Text, Convert.ToDecimal(abaz.EditValue), lookup.GetCode());
                }
                // Stores the resolved level in the price-level cell, so the next call to
                // OnCellValueChanged for this row prices with the same level.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658063), lookup.GetCode());
            }
        }

        // For a matching item kind, the tracking type picks one of two entry paths. Both paths
        // truncate the quantity to a whole number, for example 2.7 becomes 2, even when the row is
        // not new.
        if (itemKind.Equals(StringResolver.sen(-1292826780)))
        {
            if (trackingType.Equals(StringResolver.sen(-1292788691)))
            {
                qty = Math.Floor(qty);
                if (addingRow)
                {
                    // baseQty converts the row quantity to base units using the factor stored by
                    // OnCellValueChanged. For example, a factor of 12 with a quantity of 2 gives
                    // 24, which DetailForm2 receives along with detailTable and lookupTable.
                    decimal baseQty = unitFactor * qty;
                    var detailForm = new DetailForm2(itemCode, lineId, (string)null, accountCode, baseQty, currentUser, stockRef, detailTable, lookupTable);
                    detailForm.SetSearchText(abcd.Text);
                    detailForm.ShowDialog();
                }
            }
            else if (trackingType.Equals(StringResolver.sen(-1292787851)))
            {
                qty = Math.Floor(qty);
                if (addingRow)
                {
                    decimal baseQty = unitFactor * qty;
                    // PerBaseUnit derives a value from the row price and the base quantity, and
                    // EntryDialog receives it together with the aave table.
                    decimal value = ledgerService.PerBaseUnit(price, baseQty);
                    var dialog = new EntryDialog(itemCode, lineId, null, baseQty, currentUser, stockRef, value, aave);
                    dialog.ShowDialog();
                }
            }
        }

        // Rounding happens before taking the absolute value, so with two decimal places a price of
        // -3.456 becomes -3.46 and then 3.46. Negative input in these three columns is never
        // stored.
        price = Math.Round(price, AppSettings.DecimalPlaces);
        qty = Math.Abs(qty);
        price = Math.Abs(price);
        amount = Math.Abs(amount);

        // Writes the floored quantity and the repriced price back into the row; without this the
        // changes above would exist only in local variables.
        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), qty);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), amount);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292801657), trackingType);

        abet(true);

        // DevExpress uses a negative handle for the new-item row, so abak becomes editable again
        // only after a new row has been validated.
        if (e.RowHandle < 0)
        {
            abak.OptionsColumn.AllowEdit = true;
        }

        // Clearing the flag here ends the new-row phase that InitNewRow started, so the next
        // validation of this row does not reprice it or reopen a dialog.
        addingRow = false;
    }

    /// <summary>
    /// Reacts only when the focused column is the unit column and the row has an item code. It then
    /// reprices the row, recomputes the rate amount and stores the conversion factor that
    /// ValidateRow later multiplies by quantity.
    /// </summary>
    private void OnCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        var itemCode     = string.Empty;
        var unitName     = string.Empty;
        var priceLevel   = string.Empty;
        var column       = string.Empty;
        var trackingType = string.Empty;
        decimal qty      = default(decimal);
        decimal price    = default(decimal);
        try
        {
            Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052)));
            Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850)));
            itemCode     = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            qty          = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            priceLevel   = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658063)));
            trackingType = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292801657)));
            // The column is taken from the grid's focused column rather than from the event
            // arguments, so a change made by code while another column has focus is ignored here.
            column       = gridView.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }

        if (itemCode.Equals(string.Empty))
        {
            return;
        }

        // e.Value carries the newly chosen unit, because the row cell may not yet reflect it when
        // the event is handled.
        if (column.Equals(StringResolver.sen(-1292763996)))
        {
            unitName = Convert.ToString(e.Value);
            // For the first tracking type the price comes from Calculate, with the stored price
            // level when there is one. For the second it comes from ledgerService.sey. For any
            // other type price stays at its default of zero, and zero is what gets written.
            if (trackingType.Equals(StringResolver.sen(-1292788691)))
            {
                price = priceLevel.Equals(string.Empty) ? (ledgerService.Calculate(itemCode, customerLookup.EditValue.ToString(), unitName, qty, currencyEdit.Text, Convert.ToDecimal(abaz.EditValue))) :
                    (ledgerService.Calculate(itemCode, customerLookup.EditValue.ToString(), unitName, qty, currencyEdit.Text, Convert.ToDecimal(abaz.EditValue), priceLevel));
            }
            else if (trackingType.Equals(StringResolver.sen(-1292787851)))
            {
                price = ledgerService.sey(itemCode, unitName, currencyEdit.Text, Convert.ToDecimal(abaz.EditValue));
            }
            price = Math.Round(price, AppSettings.DecimalPlaces);

            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
            // After the price is written, the rate amount is recomputed from the row's line
            // amount, rate and rate kind through ledgerService.sex and stored in its own column.
            var lineAmount = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349)));
            var rate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
            var rateKind = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
            var rateAmount = ledgerService.sex(lineAmount, rate, rateKind);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), rateAmount);
            // Converts a quantity of one in the chosen unit and stores the result as the row's
            // unit factor; ValidateRow multiplies qty by this value to get baseQty.
            var unitFactor = ledgerService.ConvertQuantity(itemCode, unitName, decimal.One);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), unitFactor);
            return;
        }
    }

    /// <summary>
    /// Totals the amount column over every row of allRows whose key column text equals key exactly.
    /// If no row matches, it returns zero.
    /// </summary>
    private decimal SumByKey(string key)
    {
        decimal sum = default(decimal);
        foreach (System.Data.DataRow dr in allRows.Rows)
        {
            if (DataHelper.ToText(dr[StringResolver.sen(-1292233167)]).Equals(key))
            {
                sum += DataHelper.ToDecimal(dr[StringResolver.sen(-1292790349)]);
            }
        }
        return sum;
    }

    /// <summary>
    /// Checks a cell editor's value before the grid accepts it. The branch is chosen by the focused
    /// column: item code, quantity, unit, the amount-related columns or price. For item codes it
    /// resolves the item through detailPresenter.uxx, fills primaryItem and secondaryItem, and
    /// checks stock.
    /// </summary>
    private void ValidateEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
        string[]    dt              = new string[4];
        int[]       index           = new int[3];
        var         column          = string.Empty;
        var         text            = string.Empty;
        var         itemCode        = string.Empty;
        var         itemName        = string.Empty;
        var         itemGroup       = string.Empty;
        var         unit            = string.Empty;
        var         brand           = string.Empty;
        var         itemNote        = string.Empty;
        var         itemSpec        = string.Empty;
        var         extraInfo       = string.Empty;
        var         stockType       = string.Empty;
        var         discountPcsEach = string.Empty;
        var         discountMode    = string.Empty;
        var         lineId          = string.Empty;
        var         trackingType    = string.Empty;
        decimal     price           = default(decimal);
        decimal     discount        = default(decimal);
        decimal     availableStock  = default(decimal);
        decimal     lineTotal       = default(decimal);
        var         rowHandle       = -1;
        try
        {
            column          = gridView.FocusedColumn.FieldName;
            // The first selected row is the one validated. If nothing is selected, indexing
            // throws, rowHandle stays -1 and every later value keeps its default.
            rowHandle       = gridView.GetSelectedRows()[0];
            gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();
            gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            lineId          = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
            availableStock  = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292025861)));
            trackingType    = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292801657)).ToString();
            // Price and line total are read only in Revise or Edit mode, because only those modes
            // copy them into savedTotal or quantity below.
            if (editMode == DataHelper.EditMode.Revise || editMode == DataHelper.EditMode.Edit)
            {
                price       = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764141)));
                lineTotal   = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292874886)));
            }
        }
        catch (Exception)
        {
        }

        if (column.Equals(StringResolver.sen(-1292764032)))
        {
            try
            {
                text   =      e.Value.ToString().Trim();
            }
            catch (Exception)
            {
            }

            // An empty code passes validation unchanged; ValidateRow rejects the row later if the
            // code is still empty.
            if (text.ToString().Equals(string.Empty))
            {
                return;
            }

            // Once a row is past its new-row phase, its item code cannot be replaced; the edit is
            // rejected with Messages.uyx.
            if (!addingRow)
            {
                e.ErrorText = Messages.uyx;
                e.Valid     = false;
                secondaryItem.GetItemCode();
                return;
            }

            // Splits the entered text into three fixed-width segments and a remainder, using
            // lengths from AppSettings. With lengths 2, 5 and 3, totalLength is 10 and the start
            // indexes are 0, 2 and 7, so "AB12345XYZ99" gives "AB", "12345", "XYZ" and "99".
            var totalLength = int.Parse(AppSettings.ajrx) + int.Parse(AppSettings.ajry) + int.Parse(AppSettings.ajrz);
            index[0] = 0;
            index[1] = int.Parse(AppSettings.ajrx) + index[0];
            index[2] = int.Parse(AppSettings.ajrx) + int.Parse(AppSettings.ajry);
            // Segmenting applies only when ajsd is on and the text is at least totalLength long;
            // shorter input falls through to a lookup of the whole text.
            if (AppSettings.ajsd && text.Length >= totalLength)
            {
                dt[0] = text.Substring(index[0], int.Parse(AppSettings.ajrx));
                dt[1] = text.Substring(index[1], int.Parse(AppSettings.ajry));
                dt[2] = text.Substring(index[2], int.Parse(AppSettings.ajrz));
                dt[3] = text.Substring(totalLength);

                // When the first segment equals one of the three configured prefixes, the second
                // segment is passed by ref as the code, the final argument is true, and the
                // resolved code comes back in dt[1].
                if (dt[0].Equals(AppSettings.ajsa) || dt[0].Equals(AppSettings.ajsb) || dt[0].Equals(AppSettings.ajsc))
                {
                    var row = detailPresenter.uxx(text, string.Empty, abay, detailLabel,
                        ref dt[1],
                        ref itemName, ref itemGroup, ref unit, ref price,
                        ref brand, ref itemNote, ref itemSpec,
                        ref extraInfo, ref stockType,
                        ref discountPcsEach, ref discountMode, ref discount, true
                    );

                    // A uxx result of 0 or 1 is treated as a match; any other result rejects the
                    // entry.
                    if (row == 0 || row == 1)
                    {
                        primaryItem.SetCode(dt[1]);
                        primaryItem.SetColor(itemName);
                        primaryItem.SetName(itemGroup);
                        primaryItem.SetUnit(unit);
                        primaryItem.SetType(brand);
                        primaryItem.SetPrice(price);
                        primaryItem.SetCategory(stockType);
                        primaryItem.SetBrand(itemNote);
                        primaryItem.SetSupplier(itemSpec);

                        // The looked-up discount is used only when discountTypeEdit shows the
                        // resolved value; otherwise the discount is set to zero.
                        if (discountTypeEdit.Text.Equals(StringResolver.sen(-1292612818)))
                        {
                            primaryItem.SetDiscount(discount);
                        }
                        else
                        {
                            primaryItem.SetDiscount(discountTypeEdit.Text.Equals(StringResolver.sen(-1292730028)) ? decimal.Zero : decimal.Zero);
                        }

                        // secondaryItem keeps the code, unit and category of the accepted item,
                        // and the quantity branch below reads them to check stock for the same
                        // item.
                        secondaryItem.SetItemCode(dt[1]);
                        secondaryItem.SetUnit(unit);
                        secondaryItem.SetCategory(stockType);
                        primaryItem.SetGroup(discountPcsEach);
                        primaryItem.SetLocation(discountMode);
                        // For the first tracking type, even one unit must pass CheckStock against
                        // availableStock before the code is accepted.
                        if (trackingType.Equals(StringResolver.sen(-1292788691)))
                        {
                            if (!ledgerService.CheckStock(secondaryItem.GetItemCode(), decimal.One, secondaryItem.GetUnit(), abcd.Text, secondaryItem.GetCategory(),
                                    editMode, availableStock))
                            {
                                SendKeys.Send(StringResolver.sen(-1292794871));
                                e.Valid = false;
                                return;
                            }
                        }

                        if (row == 0)
                        {
                            // The cell receives the extracted code segment rather than the full
                            // scanned text.
                            e.Value = dt[1];
                        }
                        else
                        {
                            e.Value = dt[1];
                        }
                    }
                    else
                    {
                        // On a failed lookup the editor value is cleared and an error is shown, so
                        // the user must enter a different code.
                        SendKeys.Send(StringResolver.sen(-1292794871));
                        SendKeys.Send(StringResolver.sen(-1292794871));
                        e.ErrorText = Messages.uys;
                        e.Value     = null;
                        e.Valid     = false;
                    }
                }
                else
                {
                    // When no prefix matches, the whole text is looked up with the final argument
                    // false, and the resolved code is returned in itemCode.
                    var row = detailPresenter.uxx(text, string.Empty, abay, detailLabel,
                        ref itemCode,
                        ref itemName, ref itemGroup, ref unit, ref price,
                        ref brand, ref itemNote, ref itemSpec,
                        ref extraInfo, ref stockType,
                        ref discountPcsEach, ref discountMode, ref discount, false
                    );

                    if (row == 0 || row == 1)
                    {
                        primaryItem.SetCode(itemCode);
                        primaryItem.SetColor(itemName);
                        primaryItem.SetName(itemGroup);
                        primaryItem.SetUnit(unit);
                        primaryItem.SetType(brand);
                        primaryItem.SetPrice(price);
                        primaryItem.SetCategory(stockType);
                        primaryItem.SetBrand(itemNote);
                        primaryItem.SetSupplier(itemSpec);

                        if (discountTypeEdit.Text.Equals(StringResolver.sen(-1292612818)))
                        {
                            primaryItem.SetDiscount(discount);
                        }
                        else
                        {
                            primaryItem.SetDiscount(discountTypeEdit.Text.Equals(StringResolver.sen(-1292730028)) ? decimal.Zero : decimal.Zero);
                        }

                        secondaryItem.SetItemCode(itemCode);
                        secondaryItem.SetUnit(unit);
                        secondaryItem.SetCategory(stockType);
                        primaryItem.SetGroup(discountPcsEach);
                        primaryItem.SetLocation(discountMode);
                        if (trackingType.Equals(StringResolver.sen(-1292788691)))
                        {
                            if (!ledgerService.CheckStock(secondaryItem.GetItemCode(), decimal.One, secondaryItem.GetUnit(), abcd.Text, secondaryItem.GetCategory(),
                                    editMode, availableStock))
                            {
                                SendKeys.Send(StringResolver.sen(-1292794871));
                                e.Valid = false;
                                return;
                            }
                        }

                        if (row == 0)
                        {
                            e.Value = itemCode;
                        }
                        else
                        {
                            e.Value = itemCode;
                        }
                    }
                    else
                    {
                        SendKeys.Send(StringResolver.sen(-1292794871));
                        SendKeys.Send(StringResolver.sen(-1292794871));
                        e.ErrorText = Messages.uys;
                        e.Value     = null;
                        e.Valid     = false;
                    }
                }
            }
            else
            {
                // Same lookup and assignment as the unmatched-prefix case, used when segmenting is
                // off or the text is shorter than totalLength.
                var row = detailPresenter.uxx(text, string.Empty, abay, detailLabel,
                    ref itemCode,
                    ref itemName, ref itemGroup, ref unit, ref price,
                    ref brand, ref itemNote, ref itemSpec,
                    ref extraInfo, ref stockType,
                    ref discountPcsEach, ref discountMode, ref discount, false
                );

                if (row == 0 || row == 1)
                {
                    primaryItem.SetCode(itemCode);
                    primaryItem.SetColor(itemName);
                    primaryItem.SetName(itemGroup);
                    primaryItem.SetUnit(unit);
                    primaryItem.SetType(brand);
                    primaryItem.SetPrice(price);
                    primaryItem.SetCategory(stockType);
                    primaryItem.SetBrand(itemNote);
                    primaryItem.SetSupplier(itemSpec);

                    if (discountTypeEdit.Text.Equals(StringResolver.sen(-1292612818)))
                    {
                        primaryItem.SetDiscount(discount);
                    }
                    else
                    {
                        primaryItem.SetDiscount(discountTypeEdit.Text.Equals(StringResolver.sen(-1292730028)) ? decimal.Zero : decimal.Zero);
                    }

                    secondaryItem.SetItemCode(itemCode);
                    secondaryItem.SetUnit(unit);
                    secondaryItem.SetCategory(stockType);
                    primaryItem.SetGroup(discountPcsEach);
                    primaryItem.SetLocation(discountMode);
                    if (trackingType.Equals(StringResolver.sen(-1292788691)))
                    {
                        if (!ledgerService.CheckStock(secondaryItem.GetItemCode(), decimal.One, secondaryItem.GetUnit(), abcd.Text, secondaryItem.GetCategory(), editMode,
                                availableStock))
                        {
                            SendKeys.Send(StringResolver.sen(-1292794871));
                            e.Valid = false;
                            return;
                        }
                    }

                    if (row == 0)
                    {
                        e.Value = itemCode;
                    }
                    else
                    {
                        e.Value = itemCode;
                    }
                }
                else
                {
                    SendKeys.Send(StringResolver.sen(-1292794871));
                    SendKeys.Send(StringResolver.sen(-1292794871));
                    e.ErrorText = Messages.uys;
                    e.Value     = null;
                    e.Valid     = false;
                }
            }
        }
        else if (column.Equals(StringResolver.sen(-1292803198)))
        {
            // A quantity edit is stock-checked against the item held in secondaryItem, so it
            // relies on that item having been set by an earlier item-code validation.
            if (e.Value != null)
            {
                if (trackingType.Equals(StringResolver.sen(-1292788691)))
                {
                    if (!ledgerService.CheckStock(secondaryItem.GetItemCode(), Convert.ToDecimal(e.Value), secondaryItem.GetUnit(), abcd.Text,
                            secondaryItem.GetCategory(), editMode, availableStock))
                    {
                        SendKeys.Send(StringResolver.sen(-1292794871));
                        e.Valid = false;
                        return;
                    }
                }
            }
        }
        else if (column.Equals(StringResolver.sen(-1292763996)))
        {
            // A unit edit only marks the document changed; repricing for it happens in
            // OnCellValueChanged.
            hasChanges = true;
            return;
        }
        else if (column.Equals(StringResolver.sen(-1292874886)) || column.Equals(StringResolver.sen(-1292875628)) || column.Equals(StringResolver.sen(-1292875691)) ||
                 column.Equals(StringResolver.sen(-1292875758)))
        {
            // In Revise or Edit mode, the row's line total read earlier is kept in savedTotal.
            hasChanges = true;
            if (editMode == DataHelper.EditMode.Revise || editMode == DataHelper.EditMode.Edit)
            {
                savedTotal  = lineTotal;
                currentUnit = unit;
            }
        }
        else if (column.Equals(StringResolver.sen(-1292764141)))
        {
            hasChanges = true;
            if (editMode == DataHelper.EditMode.Revise || editMode == DataHelper.EditMode.Edit)
            {
                quantity    = price;
                currentUnit = unit;
            }

            // A price edit is refused when any aave row with this line id has a non-empty value in
            // the resolved column. The user gets a warning box and the editor value is cleared.
            foreach (System.Data.DataRow dr in aave.Rows)
            {
                if (DataHelper.ToText(dr[StringResolver.sen(-1292813052)]).Equals(lineId))
                {
                    if (!DataHelper.ToText(dr[StringResolver.sen(-1292149093)]).Equals(string.Empty))
                    {
                        System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292002972), AppInfo.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning
                        );
                        SendKeys.Send(StringResolver.sen(-1292794871));
                        SendKeys.Send(StringResolver.sen(-1292794871));
                        e.ErrorText = Messages.uys;
                        e.Value     = null;
                        e.Valid     = false;
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks the start of a new-row phase. On the first initialisation of the new-item row,
    /// addingRow is set, and when focus is on the item-code column abet(false) is called;
    /// ValidateRow calls abet(true) afterwards.
    /// </summary>
    private void InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
    {
        var column = string.Empty;
        column = gridView.FocusedColumn.FieldName;

        if (e.RowHandle < 0)
        {
            if (!addingRow)
            {
                if (column.Equals(StringResolver.sen(-1292764032)))
                {
                    abet(false);
                }

                addingRow = true;
            }
        }
        else
        {
            // A non-negative handle is an existing row, so any pending new-row phase is ended.
            addingRow = false;
        }
    }

    /// <summary>
    /// Each summary-editor handler below first replaces its editor's value with its absolute value
    /// and then calls RecalculateAmount, so the recalculation never sees a negative input from that
    /// editor.
    /// </summary>
    private void OnDiscountEdited(object sender, System.EventArgs e)
    {
        abbd.EditValue = Math.Abs(
            Convert.ToDecimal(abbd.EditValue)
        );
        RecalculateAmount();
    }

    private void OnPercentEdited(object sender, System.EventArgs e)
    {
        abab.EditValue = Math.Abs(
            Convert.ToDecimal(abab.EditValue)
        );
        var percent = Convert.ToDecimal(abab.EditValue);
        var baseAmount = Convert.ToDecimal(abaf.EditValue);
        // Converts the percentage into an amount on the base in abaf; for example, 15 percent of
        // 200 gives 30, rounded to AppSettings.DecimalPlaces.
        decimal amount = percent / 100 * baseAmount;
        abae.EditValue = Math.Round(amount, AppSettings.DecimalPlaces);
        RecalculateAmount();
    }

    private void OnQuantityEdited(object sender, System.EventArgs e)
    {
        abaa.EditValue = Math.Abs(
            Convert.ToDecimal(abaa.EditValue)
        );
        RecalculateAmount();
    }

    private void OnTotalEdited(object sender, System.EventArgs e)
    {
        abec.EditValue = Math.Abs(
            Convert.ToDecimal(abec.EditValue)
        );
        RecalculateAmount();
    }

    private void OnAmountEdited(object sender, System.EventArgs e)
    {
        abae.EditValue = Math.Abs(
            Convert.ToDecimal(abae.EditValue)
        );
        var amount = Convert.ToDecimal(abae.EditValue);
        var baseAmount = Convert.ToDecimal(abaf.EditValue);
        // This is the reverse of OnPercentEdited: 30 on a base of 200 gives a percentage of 15,
        // left unrounded. If the amount or the base is zero, both editors are reset to zero, which
        // also avoids dividing by zero.
        if (amount > decimal.Zero && baseAmount > decimal.Zero)
        {
            var percent = amount / baseAmount * 100;
            abab.EditValue = percent;
        }
        else
        {
            abab.EditValue = decimal.Zero;
            abae.EditValue = decimal.Zero;
        }

        RecalculateAmount();
    }

    private void OnTimerTick(object sender, System.EventArgs e)
    {
        // Shows the current local time using the resolved format string.
        timeEdit.Text = DateTime.Now.ToString(StringResolver.sen(-1292800089));
    }

    private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        // Each check can veto the close, in this order: the access gate, BuildPostingWarnings
        // returning 1, and ValidateEntries returning 1. Only when all three pass does the save
        // prompt appear.
        if (!accessGate.aop(StringResolver.sen(-1292012720), AccessChecker.AccessLevel.Lock, true))
        {
            e.Cancel = true;
            return;
        }

        if (BuildPostingWarnings(true) == 1)
        {
            e.Cancel = true;
            return;
        }

        if (ValidateEntries() == 1)
        {
            e.Cancel = true;
            return;
        }

        // Only Edit and New documents prompt to save. Choosing Yes saves and still cancels the
        // close, so the form stays open. Choosing Cancel keeps it open. Choosing No on a New
        // document calls ReverseDocument(false) before closing.
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New)
        {
            var answer = MessageBox.Show(
                string.Format(StringResolver.sen(-1292800074), docNumberEdit.EditValue),
                AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question
            );
            if (answer == System.Windows.Forms.DialogResult.Yes)
            {
                string number = string.Empty;
                SaveEntry(true, out number);

                e.Cancel = true;
                return;
            }
            else if (answer == System.Windows.Forms.DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            else if (answer == System.Windows.Forms.DialogResult.No)
            {
                if (editMode == DataHelper.EditMode.New)
                {
                    ReverseDocument(false);
                }
            }
        }

        // Reached only when the close goes ahead. It releases the lock held for accountCode and
        // ownerKey, updates the status text and calls AuditLogger.aqqg.
        catalogService.SetLock(accountCode, ownerKey, false, string.Empty, string.Empty);
        DataHelper.SetStatus(Messages.uzh);
        AuditLogger.aqqg();
    }

    private void OnPartnerSelect(object sender, System.EventArgs e)
    {
        var dialog = new LookupDialog();
        // A ShowPicker result of 1 means a selection was made. customerLookup is rebound before
        // the selection is assigned, and currencyEdit is then set from catalogService.GetStatus
        // for the same result.
        if (dialog.ShowPicker() == 1)
        {
            catalogService.Bind(customerLookup, StringResolver.sen(-1292802192));
            customerLookup.EditValue = dialog.GetSelectedResult();
            currencyEdit.EditValue = catalogService.GetStatus(dialog.GetSelectedResult());
        }
    }
}

#pragma warning restore 1591
