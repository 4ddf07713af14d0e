/*
 * Keeps a grid row of the document consistent after one of its cells changes. The handler picks a
 * branch by the changed column's field name and writes derived values back into the same row. When
 * the column tested first changes, the row is filled from EntryFields and CostCalculator, and it
 * gets a new line number and key if it had none. Quantity, price and the four adjustment columns
 * recompute the line amount through Messages.CalculateNet and then the charge through
 * CostCalculator.sex. The rate column recomputes only the charge. Each SetRowCellValue re-enters
 * this handler, so the form fields afar and hasNegativeAmounts carry state between the outer and
 * the nested calls.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

public sealed partial class DocumentEditorForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Handles the DevExpress CellValueChanged event for gridView. Most branches write further
    /// cells of the same row, and each of those writes runs this method again for that column
    /// before the write returns. The branches therefore rely on the order in which cells are
    /// written and on the flags set just before each write. When a branch finishes without
    /// throwing, the method always ends in the totals update, whichever column changed.
    /// </summary>
    private void HandleGridCellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        decimal price, chargeRate;
        string unit;
        decimal lineAmount, chargeAmount, quantity, firstAdjustment, secondAdjustment, thirdAdjustment, fourthAdjustment;
        string rowMark;

        string itemCode, entryCode, itemName, firstDetail, secondDetail, thirdDetail, fourthDetail;
        decimal baseValue, conversionRate;
        int nextLineNo, existingLineNo;
        string lineKey, resetMessage;

        // e.Value is the new content of the edited cell. The quantity, price, adjustment and rate
        // branches take their own column's figure from here rather than from the row.
        object value = e.Value;

        // Many locals are assigned only inside try blocks. Giving all of them a value up front
        // satisfies definite assignment and supplies defaults when a read throws and the empty
        // catch swallows it.
        quantity = 0; price = 0; firstAdjustment = 0; lineAmount = 0; chargeRate = 0; secondAdjustment = 0; thirdAdjustment = 0; fourthAdjustment = 0;

        baseValue = 0;
        conversionRate = 0;

        entryCode = string.Empty;
        itemName = string.Empty;
        itemCode = string.Empty;
        firstDetail = string.Empty;
        secondDetail = string.Empty;
        thirdDetail = string.Empty;
        fourthDetail = string.Empty;
        rowMark = string.Empty;

        nextLineNo = 0;
        // Starting at -1 means a failed read of the row's line number counts as a new row in the
        // test below. A row whose cell converts to 0 is treated the same way.
        existingLineNo = -1;
        chargeAmount = 0;
        unit = string.Empty;

        // A null cell makes ToString throw. The empty catch then leaves rowMark empty, and the
        // item branch treats an empty mark as a row that has not been marked yet.
        try
        {
            rowMark = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception)
        { }

        // Fills the whole row. None of this branch is wrapped in a try, so an exception here
        // leaves the handler without reaching the totals update at the end.
        if (e.Column.FieldName.Equals(StringResolver.sen(-1292764032)))
        {
            itemCode = EntryFields.GetItemCode();
            entryCode = EntryFields.GetName();
            itemName = EntryFields.GetUnit();
            firstDetail = EntryFields.GetItemType();
            price = EntryFields.GetPrice();
            secondDetail = EntryFields.GetCategory();
            thirdDetail = EntryFields.GetTax();
            fourthDetail = EntryFields.GetUnitGroup();
            baseValue = EntryFields.apcy();

            // Only the first method option looks up a charge rate and its unit. The other options
            // keep both at their zero and empty defaults.
            if (methodComboEdit.Text.Equals(StringResolver.sen(-1292612818)))
            {
                // afby selects where the rate and unit come from: EntryFields, the carriedAmount
                // and afco fields, a document rate for referenceEdit.Text (which also sets unit
                // through its out parameter), or the AppSettings defaults.
                if (afby.Equals(StringResolver.sen(-1292812448)))
                {
                    chargeRate = EntryFields.apcz();
                    unit = EntryFields.jnf();
                }
                else if (afby.Equals(StringResolver.sen(-1292827428)))
                {
                    chargeRate = carriedAmount;
                    unit = afco;
                }
                else if (afby.Equals(StringResolver.sen(-1292827420)))
                {
                    chargeRate = CostCalculator.GetDocumentRate(referenceEdit.Text, out unit);
                }
                else
                {
                    chargeRate = AppSettings.DefaultTaxRate;
                    unit = AppSettings.DefaultTaxCode;
                }
                chargeAmount = 0;
            }
            else if (methodComboEdit.Text.Equals(StringResolver.sen(-1292730028)))
            {
                // With no rate looked up, the charge computed further down is still passed through
                // CostCalculator.sex, but with a zero rate and an empty unit.
                chargeRate = 0;
                chargeAmount = 0;
            }
            else
            {
                chargeRate = 0;
                chargeAmount = 0;
            }

            EntryFields.GetItemCode();
            // The highest line number already in itemsTable. It is incremented only on the new-row
            // path, so when the table's highest number is 4, the new row gets 5.
            nextLineNo = DataHelper.MaxLineNumber(itemsTable);
            // The default quantity of 1 stays only if the read below throws, for example on a
            // DBNull cell. A null cell converts to 0 instead. If the quantity read throws, the
            // line-number read is skipped as well, and existingLineNo stays -1.
            quantity = 1;

            // For a row that already exists, these reads keep its quantity and reveal its line
            // number. That number decides below whether a new key is generated.
            try
            {
                quantity = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
                existingLineNo = Convert.ToInt32(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230)));
            }
            catch (Exception)
            { }

            // The price looked up from EntryFields earlier is replaced here by the
            // CostCalculator.sey result. The amountEdit2 conversion sits outside any try block.
            price = CostCalculator.sey(itemCode, itemName, afde.Text, Convert.ToDecimal(amountEdit2.EditValue));
            // Math.Round on decimal uses round-half-to-even. With DecimalPlaces at 2, 12.345 becomes 12.34
            // and 12.355 becomes 12.36.
            price = Math.Round(price, AppSettings.DecimalPlaces);

            // The charge is computed on price times quantity before any adjustment is applied. For
            // example, a price of 12.50 and a quantity of 2 pass 25.00 with the chosen rate and
            // unit.
            chargeAmount = CostCalculator.sex(price * quantity, chargeRate, unit);
            chargeAmount = Math.Round(chargeAmount, AppSettings.DecimalPlaces);

            // The conversion is written to the row only on the new-row path. An existing row keeps
            // its stored value.
            conversionRate = CostCalculator.GetConversion(itemCode, itemName, 1);

            lineKey = string.Empty;
            // The adjustment branches below prompt only while afar is false. It is set before the
            // cells are written because XtraGrid's SetRowCellValue raises CellValueChanged again
            // for each column it writes, and those nested calls must see it as true. For the same
            // reason hasNegativeAmounts is set before the price is written, so the price branch
            // does not prompt either.
            afar = true;

            // A positive line number means the row was already numbered. Such a row takes the
            // update path, which leaves its key, line number, conversion and timestamp untouched.
            if (existingLineNo <= 0)
            {
                // afam grows with every new row and forms the last segment of the key. Two rows
                // created within the same tick therefore still get different keys.
                afam += 1;
                nextLineNo += 1;
                // The key joins the reference text, the current tick count and afam, with the same
                // separator before each of the three parts.
                lineKey = StringResolver.sen(-1292815795) + referenceEdit.Text + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + afam.ToString();

                // The mark is written before any other cell. The nested calls raised by the writes
                // below then read it already set, so their check does not overwrite it with the
                // other mark.
                if (rowMark.Equals(string.Empty))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                }

                // The key and the line number are written only here. No other branch of this
                // handler changes them.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), lineKey);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), nextLineNo);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), entryCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), itemName);
                // Writing the quantity runs the quantity branch, which prices the row with
                // whatever price and adjustments the row still holds. The later price and
                // adjustment writes recompute the line amount again, so the value left behind is
                // the one computed after the fourth adjustment is zeroed.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202932), baseValue);
                hasNegativeAmounts = true;
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), 0);
                // The nested adjustment branch just run has set afar back to false. It is set to
                // true again so that the next adjustment write does not prompt either. After the
                // fourth write the nested call leaves afar false and afas true.
                afar = true;
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628), 0);
                afar = true;
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691), 0);
                afar = true;
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758), 0);
                // The rate is written after the adjustments, so the nested rate branch computes a
                // charge from the line amount that is final by then. The write to the charge
                // column further down then replaces that charge with the one computed above.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), chargeRate);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), firstDetail);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), secondDetail);
                // Unless afay equals acct or accu, the row gets the same value that the update
                // path always writes to this column.
                if ((!afay.Equals(AccountTypes.acct)) && (!afay.Equals(AccountTypes.accu)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
                }
                else
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826780));
                }
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), thirdDetail);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), fourthDetail);
                // Writing this column runs its branch, which only touches the row mark. That mark
                // is already set at this point.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), conversionRate);

                // Only a new row is stamped with the time. Editing this column later runs the
                // branch that only updates the row mark.
                if (AppSettings.TrackUpdates)
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292744732), DateTime.Now);
                }

                // Turns off editing for the afds column through its DevExpress OptionsColumn. This
                // happens only when a new row is filled.
                afds.OptionsColumn.AllowEdit = false;
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024), unit);
            }
            else
            {
                // The update path writes the same item, price, adjustment and rate cells as the
                // new-row path, but it leaves out the key, line number, conversion and timestamp.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), entryCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), itemName);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202932), baseValue);
                // The price branch sets hasNegativeAmounts back to false every time it runs, so
                // the flag has to be set again before each price write.
                hasNegativeAmounts = true;
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), 0);
                afar = true;
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628), 0);
                afar = true;
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691), 0);
                afar = true;
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758), 0);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), chargeRate);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), firstDetail);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), secondDetail);
                // On this path the column is always set to the same value, whatever afay is.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), thirdDetail);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), fourthDetail);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024), unit);
            }
            // Reloads the unit combo for the item. This runs on both the new-row and the update
            // path.
            BalanceService.FillUnits(repositoryCombo, itemCode);
        }

        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292219442)))
        {
            try
            {
                // A row that already carries the mark written when it was first filled keeps it.
                // Any other row gets the second mark, and repeated edits write that same value
                // again.
                if (!rowMark.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            { }
        }

        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)))
        {
            try
            {
                // The stored price is rounded again before use, so it has the same number of
                // places as the price branch produces.
                price = Math.Round(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                // Math.Abs makes an entered quantity of -3 count as 3, so CalculateNet never
                // receives a negative quantity from this branch.
                quantity = Math.Abs(Convert.ToDecimal(value));
                firstAdjustment = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
                secondAdjustment = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628)));
                thirdAdjustment = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691)));
                fourthAdjustment = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758)));
                lineAmount = Messages.CalculateNet(quantity, price, firstAdjustment, secondAdjustment, thirdAdjustment, fourthAdjustment);
                unit = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));

                // No branch handles the line-amount column, so the nested call raised by this
                // write only reaches the totals update.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), lineAmount);

                if (!rowMark.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                // The charge uses the local lineAmount computed just above, not a value read back
                // from the row.
                chargeRate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                chargeAmount = CostCalculator.sex(lineAmount, chargeRate, unit);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
            }
            catch (Exception)
            { }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292764141)))
        {
            try
            {
                // A price entered as -12.345 becomes 12.345 and, with two decimal places, 12.34
                // after the rounding below.
                price = Math.Abs(Convert.ToDecimal(value));
                quantity = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                firstAdjustment = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
                secondAdjustment = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628)));
                thirdAdjustment = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691)));
                fourthAdjustment = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758)));
                price = Math.Round(price, AppSettings.DecimalPlaces);
                lineAmount = Messages.CalculateNet(quantity, price, firstAdjustment, secondAdjustment, thirdAdjustment, fourthAdjustment);
                unit = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), lineAmount);

                if (!rowMark.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                // The question is asked only on a direct price edit. During an item fill,
                // hasNegativeAmounts is true when this runs.
                if (!hasNegativeAmounts)
                {
                    if (MessageBox.Show(StringResolver.sen(-1292190333), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // BalanceService.ebk receives the text of the first-tested column. A
                        // non-empty result is shown as an error and also selects the first value
                        // for the column that is set next.
                        resetMessage = BalanceService.ebk(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)).ToString());
                        if (resetMessage != string.Empty)
                        {
                            MessageBox.Show(resetMessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
                        }
                        else
                        {
                            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826780));
                        }
                    }
                    else
                    {
                        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
                    }
                }
                // Clearing the flag here means the next direct price edit prompts again.
                hasNegativeAmounts = false;

                chargeRate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                chargeAmount = CostCalculator.sex(lineAmount, chargeRate, unit);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
            }
            catch (Exception)
            { }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292874886)))
        {
            try
            {
                price = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
                quantity = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                // The edited adjustment and the other three are taken as absolute values. An entry
                // of -5 therefore counts as 5.
                firstAdjustment = Math.Abs(Convert.ToDecimal(value));
                secondAdjustment = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                thirdAdjustment = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                fourthAdjustment = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));
                price = Math.Round(price, AppSettings.DecimalPlaces);
                lineAmount = Messages.CalculateNet(quantity, price, firstAdjustment, secondAdjustment, thirdAdjustment, fourthAdjustment);
                unit = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), lineAmount);

                if (!rowMark.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                // The question is asked only while afar is false. During an item fill afar is set
                // to true before each adjustment write, so no question appears.
                if (!afar)
                {
                    if (MessageBox.Show(StringResolver.sen(-1292190350), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        resetMessage = BalanceService.ebk(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)).ToString());
                        if (resetMessage != string.Empty)
                        {
                            MessageBox.Show(resetMessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
                        }
                        else
                        {
                            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826780));
                        }
                    }
                    else
                    {
                        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
                    }
                }
                // Resetting afar makes the next direct edit of any adjustment prompt again. Only
                // this first adjustment branch also sets costEdit to zero.
                afar = false;
                afas = true;
                costEdit.EditValue = 0m;
                // The rate is read back from the row, and the charge is then computed from the
                // line amount just calculated.
                chargeRate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                chargeAmount = CostCalculator.sex(lineAmount, chargeRate, unit);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
            }
            catch (Exception)
            { }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875628)))
        {
            try
            {
                price = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
                quantity = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                firstAdjustment = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886))));
                secondAdjustment = Math.Abs(Convert.ToDecimal(value));
                thirdAdjustment = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                fourthAdjustment = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));
                price = Math.Round(price, AppSettings.DecimalPlaces);
                lineAmount = Messages.CalculateNet(quantity, price, firstAdjustment, secondAdjustment, thirdAdjustment, fourthAdjustment);
                unit = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), lineAmount);

                if (!rowMark.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                if (!afar)
                {
                    if (MessageBox.Show(StringResolver.sen(-1292190350), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        resetMessage = BalanceService.ebk(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)).ToString());
                        if (resetMessage != string.Empty)
                        {
                            MessageBox.Show(resetMessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
                        }
                        else
                        {
                            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826780));
                        }
                    }
                    else
                    {
                        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
                    }
                }
                // Clears afar so the next direct adjustment edit prompts again, and sets afas to
                // true, just as the first adjustment branch does.
                afar = false;
                afas = true;
                chargeRate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                chargeAmount = CostCalculator.sex(lineAmount, chargeRate, unit);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
            }
            catch (Exception)
            { }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875691)))
        {
            try
            {
                price = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
                quantity = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                firstAdjustment = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886))));
                secondAdjustment = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                thirdAdjustment = Math.Abs(Convert.ToDecimal(value));
                fourthAdjustment = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));
                price = Math.Round(price, AppSettings.DecimalPlaces);
                lineAmount = Messages.CalculateNet(quantity, price, firstAdjustment, secondAdjustment, thirdAdjustment, fourthAdjustment);
                unit = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), lineAmount);

                if (!rowMark.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                if (!afar)
                {
                    if (MessageBox.Show(StringResolver.sen(-1292190350), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        resetMessage = BalanceService.ebk(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)).ToString());
                        if (resetMessage != string.Empty)
                        {
                            MessageBox.Show(resetMessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
                        }
                        else
                        {
                            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826780));
                        }
                    }
                    else
                    {
                        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
                    }
                }
                afar = false;
                afas = true;
                chargeRate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                chargeAmount = CostCalculator.sex(lineAmount, chargeRate, unit);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
            }
            catch (Exception)
            { }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875758)))
        {
            try
            {
                price = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
                quantity = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                firstAdjustment = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886))));
                secondAdjustment = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                thirdAdjustment = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                // This is the last adjustment write of an item fill. The line amount computed here
                // is therefore the one the filled row keeps.
                fourthAdjustment = Math.Abs(Convert.ToDecimal(value));
                price = Math.Round(price, AppSettings.DecimalPlaces);
                lineAmount = Messages.CalculateNet(quantity, price, firstAdjustment, secondAdjustment, thirdAdjustment, fourthAdjustment);
                unit = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), lineAmount);

                if (!rowMark.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                if (!afar)
                {
                    if (MessageBox.Show(StringResolver.sen(-1292190350), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        resetMessage = BalanceService.ebk(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)).ToString());
                        if (resetMessage != string.Empty)
                        {
                            MessageBox.Show(resetMessage, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
                        }
                        else
                        {
                            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826780));
                        }
                    }
                    else
                    {
                        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
                    }
                }
                afar = false;
                afas = true;
                chargeRate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                chargeAmount = CostCalculator.sex(lineAmount, chargeRate, unit);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
            }
            catch (Exception)
            { }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875567)))
        {
            try
            {
                // The charge is based on the stored line amount, rounded again to DecimalPlaces places, and
                // not on a recomputed one. A stale line amount therefore gives a stale charge.
                lineAmount = Math.Round(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349))), AppSettings.DecimalPlaces);
                // A rate entered as -18 is used as 18.
                chargeRate = Math.Abs(Convert.ToDecimal(value));
                unit = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
                // The unit is read from the row so that the charge uses the same unit the item
                // fill wrote.
                chargeAmount = CostCalculator.sex(lineAmount, chargeRate, unit);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);

                if (!rowMark.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            { }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292744732)) || e.Column.FieldName.Equals(StringResolver.sen(-1292660283)))
        {
            try
            {
                if (!rowMark.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            { }
        }

        // The nested calls raised by SetRowCellValue also reach this point, so one item fill sets
        // the flag and recomputes the totals once for each cell it writes.
        pendingRefresh = true;
        UpdateTotals();
    }
}
