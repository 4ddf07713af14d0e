/*
 * Handles cell edits and row validation in a grid of priced line items. OnCellValueChanged
 * branches on the edited column. Choosing an item fills the row from mainBuffer and prices it.
 * Quantity, price, discount and rate edits recompute the amount and profit cells, and the
 * remaining listed columns only update the row-state cell. Form fields carry state between calls:
 * hasChanges arms a single cost-versus-price check, and afut and previousQuantity hold the values
 * restored when that check is cancelled. OnRowValidating refuses rows without an item code, then
 * writes back non-negative quantity, price and discount, and those writes run back through
 * OnCellValueChanged.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

public sealed partial class DocumentEntryForm : XtraForm
{
    /// <summary>
    /// Runs after any cell in the grid is edited. It branches on the edited column's field name,
    /// rewrites dependent cells in the same row, then always calls UpdateTotals() and sets pendingRefresh.
    /// Every SetRowCellValue made here can raise this handler again for the target column, so each
    /// branch only writes columns whose branches do not write back to the edited column.
    /// </summary>
    private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        // Locals get defaults up front because most reads below sit in a try whose catch swallows
        // the failure. A failed read leaves its value at zero, empty or, for vv_auto, -1, and the
        // branch carries on with that default.
        decimal vv_price, vv_qty;
        string vv_batch, vv_stockcode;
        decimal vv_rate, vv_profitper, vv_discamt, vv_amount;
        string vv_rowstate;
        decimal vv_cost, vv_disc2amt, vv_disc3amt, vv_disc4amt;
        string vv_serialmode, vv_pricecode;
        object xval = e.Value;
        vv_qty = vv_price = vv_discamt = vv_disc2amt = vv_disc3amt = vv_disc4amt = vv_amount = vv_cost = vv_rate = 0;
        int vv_rowno;
        string vv_linekey;
        DialogResult vv_confirmation, vv_confirmation2;
        string vv_name, vv_group, vv_extra1, vv_extra2, vv_remark, vv_remarkserial;
        vv_name = vv_batch = vv_stockcode = vv_group = vv_extra1 = vv_extra2 = string.Empty;
        vv_rowstate = vv_serialmode = vv_remark = vv_remarkserial = vv_pricecode = string.Empty;
        string vv_warning, vv_pricewarning, vv_discwarning;
        int vv_auto;
        decimal vv_baseprice;
        vv_baseprice = 0;
        vv_profitper = 0;
        vv_rowno = 0;
        vv_auto = -1;
        try
        {
            // If the row-state cell is null, ToString throws and both vv_rowstate and vv_pricecode
            // stay empty, because the second read is skipped. An empty price code then selects the
            // Calculate overload that takes no code.
            vv_rowstate = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
            vv_pricecode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658063)).ToString();
        }
        catch (Exception)
        {
        }
        // Item selection branch: the row's content comes from mainBuffer, not from e.Value, so
        // mainBuffer must already hold the chosen item when this column changes.
        if (e.Column.FieldName.Equals(StringResolver.sen(-1292764032)))
        {
            vv_stockcode = mainBuffer.GetItemCode();
            vv_name = mainBuffer.GetName();
            vv_batch = mainBuffer.GetUnit();
            vv_group = mainBuffer.GetItemType();
            // For account types accx and accy the price comes from apct and is kept unless the
            // serial-mode step below replaces it. For every other type this GetPrice value is
            // replaced by afth.Calculate below.
            if (afty.Equals(AccountTypes.accx) || afty.Equals(AccountTypes.accy))
            {
                vv_price = mainBuffer.apct();
            }
            else
            {
                vv_price = mainBuffer.GetPrice();
            }
            vv_serialmode = mainBuffer.GetCategory();
            vv_remark = mainBuffer.GetUnitGroup();
            vv_remarkserial = mainBuffer.GetTax();
            mainBuffer.GetItemId();
            vv_extra1 = mainBuffer.GetItemType();
            vv_extra2 = mainBuffer.jmy();
            // Only the first mode text loads a rate from apcz; the two remaining cases both zero
            // the rate and profit.
            if (modeCombo.Text.Equals(StringResolver.sen(-1292612818)))
            {
                vv_rate = mainBuffer.apcz();
                vv_profitper = 0;
            }
            else if (modeCombo.Text.Equals(StringResolver.sen(-1292730028)))
            {
                vv_rate = 0;
                vv_profitper = 0;
            }
            else
            {
                vv_rate = 0;
                vv_profitper = 0;
            }
            mainBuffer.GetItemCode();
            // vv_rowno starts from the highest line number in aftl and is raised by one only for a
            // new row, so with a maximum of 4 the new row gets 5.
            vv_rowno = DataHelper.MaxLineNumber(aftl);
            vv_qty = 1;
            // Convert.ToDecimal and Convert.ToInt32 return 0 for a null cell, so vv_qty keeps its
            // default of 1 only when a conversion throws. A null or zero row number gives vv_auto
            // 0, and a throw before that read leaves -1; both take the new-row path.
            try
            {
                vv_qty = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
                vv_auto = Convert.ToInt32(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230)));
            }
            catch (Exception)
            {
            }
            if (!afty.Equals(AccountTypes.accx) && !afty.Equals(AccountTypes.accy))
            {
                if (vv_pricecode.Equals(string.Empty))
                {
                    vv_price = afth.Calculate(vv_stockcode, customerLookup.EditValue.ToString(), vv_batch, vv_qty, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue));
                }
                else
                {
                    vv_price = afth.Calculate(vv_stockcode, customerLookup.EditValue.ToString(), vv_batch, vv_qty, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue), vv_pricecode);
                }
                // Math.Round on decimals rounds half to even, so with two decimal places 12.345
                // becomes 12.34 and 12.355 becomes 12.36.
                vv_price = Math.Round(vv_price, AppSettings.DecimalPlaces);
                // Here profit is derived from the unit price, while the quantity, price, discount
                // and rate branches derive it from the amount.
                vv_profitper = afth.sex(vv_price, vv_rate, (string)null);
                vv_profitper = Math.Round(vv_profitper, AppSettings.DecimalPlaces);
                // The flag is set and then tested, so the block below is entered for every
                // non-accx/accy selection, and the flag is left false. A later price or discount
                // edit then skips its own cost check until hasChanges is set again, for example by
                // OnRowValidating.
                hasChanges = true;
                if (hasChanges)
                {
                    // The cost check runs only when AppSettings.CostCheckMode matches the resolved
                    // mode string; a null or empty result from ebb means there is nothing to warn
                    // about.
                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        vv_cost = afth.sey(vv_stockcode, vv_batch, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue));
                        vv_warning = aftd.ebb(vv_price, vv_cost, true);
                        if (vv_warning != null && vv_warning != string.Empty)
                        {
                            MessageBox.Show(vv_warning, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // This path only informs: both boxes offer OK alone and nothing is
                            // reverted. The second box appears when the price does not exceed
                            // cost, for example price 10 and cost 10.
                            if (vv_price <= vv_cost)
                            {
                                MessageBox.Show(Messages.vbc, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    hasChanges = false;
                }
            }
            // vv_baseprice is afth.ConvertQuantity for one unit. It is stored in the row, and
            // OnRowValidating multiplies it by the quantity to get the total passed to
            // DetailForm2.
            vv_baseprice = afth.ConvertQuantity(vv_stockcode, vv_batch, 1m);
            vv_linekey = string.Empty;
            // A vv_auto at or below zero marks a row without a row number, which gets a new line
            // key and row number. A row that already has one keeps both and only has its item
            // fields rewritten.
            if (vv_auto <= 0)
            {
                // maxRowNumber is a form-level counter that grows with each new row and ends the
                // line key, so two keys built in the same DateTime tick still differ.
                maxRowNumber++;
                vv_rowno++;
                vv_linekey = StringResolver.sen(-1292815795) + accountEdit.Text + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + maxRowNumber.ToString();
                // The row state is set only when empty. The other branches test for this same
                // value and leave such rows alone, while any other row is switched to a second
                // state value on edit.
                if (vv_rowstate.Equals(string.Empty))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                }
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), vv_linekey);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), vv_rowno);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), vv_name);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), vv_batch);
                // Each write here raises OnCellValueChanged for its column. Quantity goes before
                // price because the quantity branch rewrites the price cell, and the price write
                // that follows puts back the value computed here. For non-accx/accy rows
                // hasChanges is already false, so the nested price branch skips its cost check.
                // The discount and rate writes likewise recompute amount and profit before the
                // profit write below replaces the profit.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), vv_qty);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), vv_price);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), vv_discamt);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), vv_rate);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), vv_group);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658086), vv_extra1);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658165), vv_extra2);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), vv_serialmode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), vv_remarkserial);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), vv_remark);
                // Clearing this column runs its branch, which only updates the row state.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), vv_profitper);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), vv_baseprice);
                if (AppSettings.TrackUpdates)
                {
                    // The timestamp goes into a column whose branch only updates the row state.
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292744732), DateTime.Now);
                }
                // Once a new row has its item, editableColumn is locked; OnRowValidating unlocks
                // it again only for a row with a negative handle.
                editableColumn.OptionsColumn.AllowEdit = false;
                // For accx/accy rows in this serial mode, the lines are copied under the new line
                // key, and the price is replaced by aqfh's result for that same key.
                if (vv_serialmode.Equals(StringResolver.sen(-1292827420)) && (afty.Equals(AccountTypes.accx) || afty.Equals(AccountTypes.accy)))
                {
                    CopyLinesToTable(vv_stockcode, vv_linekey);
                    vv_price = aqfh(vv_linekey);
                    vv_price = Math.Round(vv_price, AppSettings.DecimalPlaces);
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), vv_price);
                }
            }
            else
            {
                // Existing row: the line key and row number are kept, and profit is written as
                // computed, as on a new row. Extra2 is written to the same field here as on a new
                // row.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), vv_name);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), vv_batch);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), vv_qty);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), vv_price);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), vv_discamt);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), vv_rate);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), vv_group);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658086), vv_extra1);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658165), vv_extra2);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), vv_serialmode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), vv_remarkserial);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), vv_remark);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), vv_profitper);
            }
            // FillUnits runs for the item code on both new and existing rows, before the snapshot
            // fields are taken.
            aftd.FillUnits(categoryRepository, vv_stockcode);
            // These snapshots are what a cancelled cost check restores: afut goes back into price
            // and previousQuantity into discount. vv_discamt and the other three discount locals
            // keep their zero defaults in this branch, so a discount cancelled after a fresh item
            // selection returns to 0.
            afut = vv_price;
            previousQuantity = vv_discamt;
            savedInt = vv_disc2amt;
            savedLet = vv_disc3amt;
            savedNew = vv_disc4amt;
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)))
        {
            // A failure in the reads, such as a null item code cell, skips every write below and
            // leaves the row's price, amount and profit untouched.
            try
            {
                vv_price = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
                vv_stockcode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)).ToString();
                vv_batch = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)).ToString();
                // Math.Abs makes the quantity used here positive, so -3 becomes 3, but the cell
                // keeps the typed -3 until OnRowValidating writes the absolute value.
                vv_qty = Math.Abs(Convert.ToDecimal(xval));
                vv_discamt = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
                vv_disc2amt = 0;
                vv_disc3amt = 0;
                vv_disc4amt = 0;
                vv_serialmode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850)).ToString();
                // For accx and accy the price is taken from the cell unchanged. Other types re-run
                // afth.Calculate with the new quantity, using the price code when one is set.
                if (!afty.Equals(AccountTypes.accx) && !afty.Equals(AccountTypes.accy))
                {
                    if (vv_pricecode.Equals(string.Empty))
                    {
                        vv_price = afth.Calculate(vv_stockcode, customerLookup.EditValue.ToString(), vv_batch, vv_qty, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue));
                    }
                    else
                    {
                        vv_price = afth.Calculate(vv_stockcode, customerLookup.EditValue.ToString(), vv_batch, vv_qty, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue), vv_pricecode);
                    }
                }
                vv_price = Math.Round(vv_price, AppSettings.DecimalPlaces);
                // The three extra discounts are zero on this path, so CalculateNet sees only the
                // single discount cell.
                vv_amount = Messages.CalculateNet(vv_qty, vv_price, vv_discamt, vv_disc2amt, vv_disc3amt, vv_disc4amt);
                // This write re-enters OnCellValueChanged in the price branch. That branch
                // recomputes amount and profit and, if hasChanges is true, runs the cost check
                // with its prompts before the amount write here.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), vv_price);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), vv_amount);
                // Rows holding the state given to new rows keep it; any other row is marked with
                // the second state value.
                if (!vv_rowstate.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
                vv_rate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                // The rate comes from the cell, and profit is derived from the net amount just
                // computed rather than from the unit price.
                vv_profitper = afth.sex(vv_amount, vv_rate, (string)null);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), vv_profitper);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292025873)))
        {
            // This column and the next one affect nothing but the row-state cell, under the same
            // rule as the other branches.
            try
            {
                if (!vv_rowstate.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292219442)))
        {
            try
            {
                if (!vv_rowstate.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292764141)))
        {
            try
            {
                // The typed price is made positive only for the computation here; the cell keeps
                // the typed value until OnRowValidating writes it back.
                vv_price = Math.Abs(Convert.ToDecimal(xval));
                vv_qty = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                vv_discamt = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
                vv_disc2amt = 0;
                vv_disc3amt = 0;
                vv_disc4amt = 0;
                vv_price = Math.Round(vv_price, AppSettings.DecimalPlaces);
                vv_amount = Messages.CalculateNet(vv_qty, vv_price, vv_discamt, vv_disc2amt, vv_disc3amt, vv_disc4amt);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), vv_amount);
                // The cost check needs hasChanges to be true, and the flag is cleared after the
                // check whatever the user answers, so it runs once per arming.
                if (!afty.Equals(AccountTypes.accx) && !afty.Equals(AccountTypes.accy) && hasChanges)
                {
                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            vv_stockcode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
                            vv_batch = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {
                        }
                        // CalculateCost derives the effective unit price after the discounts; that net
                        // value, not the entered price, is compared with cost.
                        vv_price = Messages.CalculateCost(vv_qty, vv_price, vv_discamt, vv_disc2amt, vv_disc3amt, vv_disc4amt);
                        vv_cost = afth.sey(vv_stockcode, vv_batch, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue));
                        vv_pricewarning = aftd.ebb(vv_price, vv_cost, true);
                        if (vv_pricewarning != null && vv_pricewarning != string.Empty)
                        {
                            vv_confirmation = MessageBox.Show(vv_pricewarning, AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            // The second prompt appears only after OK, and only when the net price
                            // does not exceed cost. Its answer replaces the first, so Cancel on
                            // either prompt leads to the revert.
                            if (vv_confirmation == DialogResult.OK && vv_price <= vv_cost)
                            {
                                vv_confirmation = MessageBox.Show(Messages.vbc + StringResolver.sen(-1292002916), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                            }
                            if (vv_confirmation == DialogResult.Cancel || vv_confirmation == DialogResult.Ignore)
                            {
                                // The revert compares the snapshot with the net unit price from
                                // CalculateCost, not the typed price; with afut 10 and a net of
                                // 9.5 the price cell is set back to 10. That write re-enters this
                                // branch before hasChanges is cleared, so the restored price goes
                                // through the cost check too.
                                if (afut != vv_price)
                                {
                                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), afut);
                                }
                            }
                        }
                    }
                    hasChanges = false;
                }
                if (!vv_rowstate.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
                vv_rate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                vv_profitper = afth.sex(vv_amount, vv_rate, (string)null);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), vv_profitper);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292874886)))
        {
            try
            {
                vv_price = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
                vv_qty = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                // The typed discount is made positive for the computation; the price comes from
                // the cell and is rounded before CalculateNet.
                vv_discamt = Math.Abs(Convert.ToDecimal(xval));
                vv_disc2amt = 0;
                vv_disc3amt = 0;
                vv_disc4amt = 0;
                vv_price = Math.Round(vv_price, AppSettings.DecimalPlaces);
                vv_amount = Messages.CalculateNet(vv_qty, vv_price, vv_discamt, vv_disc2amt, vv_disc3amt, vv_disc4amt);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), vv_amount);
                if (!afty.Equals(AccountTypes.accx) && !afty.Equals(AccountTypes.accy) && hasChanges)
                {
                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            vv_stockcode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
                            vv_batch = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {
                        }
                        // As in the price branch, the net unit price after the discount is what is
                        // compared with cost.
                        vv_price = Messages.CalculateCost(vv_qty, vv_price, vv_discamt, vv_disc2amt, vv_disc3amt, vv_disc4amt);
                        vv_cost = afth.sey(vv_stockcode, vv_batch, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue));
                        vv_discwarning = aftd.ebb(vv_price, vv_cost, true);
                        if (vv_discwarning != null && vv_discwarning != string.Empty)
                        {
                            vv_confirmation2 = MessageBox.Show(vv_discwarning, AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (vv_confirmation2 == DialogResult.OK && vv_price <= vv_cost)
                            {
                                vv_confirmation2 = MessageBox.Show(Messages.vbc + StringResolver.sen(-1292002916), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                            }
                            if (vv_confirmation2 == DialogResult.Cancel || vv_confirmation2 == DialogResult.Ignore)
                            {
                                // The revert tests afut against the net unit price, not the
                                // discount. With afut 10 and a net price of 9, the discount cell
                                // goes back to previousQuantity; a net price equal to afut writes
                                // nothing.
                                if (afut != vv_price)
                                {
                                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), previousQuantity);
                                }
                            }
                        }
                    }
                    // Cleared here so the next discount or price edit skips the cost check until
                    // hasChanges is set again.
                    hasChanges = false;
                }
                if (!vv_rowstate.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
                vv_rate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                vv_profitper = afth.sex(vv_amount, vv_rate, (string)null);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), vv_profitper);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875567)))
        {
            try
            {
                // The rate branch does not recompute the amount. It rounds the stored amount cell
                // and derives profit from it and the positive rate, so a typed rate of -5 is used
                // as 5.
                vv_amount = Math.Round(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349))), AppSettings.DecimalPlaces);
                vv_rate = Math.Abs(Convert.ToDecimal(xval));
                vv_profitper = afth.sex(vv_amount, vv_rate, (string)null);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), vv_profitper);
                if (!vv_rowstate.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292744732)) || e.Column.FieldName.Equals(StringResolver.sen(-1292660283)))
        {
            // Either of these columns, including the timestamp written for new rows, only updates
            // the row state.
            try
            {
                if (!vv_rowstate.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        // Runs at the end of every branch, including each nested run caused by the writes above,
        // so totals are recomputed once per handler call.
        UpdateTotals();
        pendingRefresh = true;
    }

    /// <summary>
    /// Runs before a row change is accepted. It reads the row's cells, refuses a row without an
    /// item code, and can reprice the row through CodeLookup2 and open DetailForm2. It then writes
    /// back non-negative quantity, price and discount.
    /// </summary>
    private void OnRowValidating(object sender, ValidateRowEventArgs e)
    {
        decimal vv_qty = 0;
        decimal vv_price = 0;
        string vv_stockcode;
        CodeLookup2 vv_lookup;
        decimal vv_discamt = 0;
        string vv_batch, vv_group, vv_rowstate, vv_extra2, vv_pricecode, vv_linekey;
        decimal vv_baseprice = 0;
        vv_group = string.Empty;
        vv_rowstate = string.Empty;
        vv_extra2 = string.Empty;
        vv_pricecode = string.Empty;
        vv_batch = string.Empty;
        vv_stockcode = string.Empty;
        vv_linekey = string.Empty;
        try
        {
            // A failed read stops the remaining reads. A failure before the item code read leaves
            // vv_stockcode empty, so the row is refused as if it had no item. A null price-code
            // cell makes ToString throw, so vv_baseprice stays 0 and the DetailForm2 total becomes
            // 0.
            vv_qty = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            vv_price = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
            vv_discamt = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
            vv_group = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103)));
            vv_stockcode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            vv_batch = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)));
            vv_linekey = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052)));
            vv_rowstate = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)));
            vv_extra2 = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658165)));
            vv_pricecode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658063)).ToString();
            vv_baseprice = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894)));
        }
        catch (Exception)
        {
        }
        // An empty item code invalidates the row and returns at once, so the row stays new for
        // the code entered afterwards.
        if (vv_stockcode.Equals(string.Empty))
        {
            // Setting the column error together with e.Valid false keeps the row open and marks
            // the item code column with Messages.uys.
            GridColumn ct_gridview = gridView.Columns[StringResolver.sen(-1292764032)];
            e.Valid = false;
            gridView.SetColumnError(ct_gridview, Messages.uys);
            SendKeys.Send(StringResolver.sen(-1292794871));
            return;
        }
        // afts appears to gate this per-row work and is cleared at the end of every validation
        // that gets past the item code check.
        if (vv_extra2.Equals(StringResolver.sen(-1292035264)) && afts)
        {
            // Arming hasChanges here means the cell writes at the end of this method can run the
            // price branch's cost check and its prompts.
            hasChanges = true;
            vv_lookup = new CodeLookup2(vv_stockcode);
            vv_lookup.SetCode(vv_pricecode);
            // Only a Find result of 0 reprices the row and stores the looked-up code; the computed
            // price then replaces the one read from the cell.
            if (vv_lookup.Find() == 0)
            {
                // An empty found code selects the Calculate overload without a code, as
                // OnCellValueChanged does for an empty price code.
                if (vv_lookup.GetCode().Equals(string.Empty))
                {
                    vv_price = afth.Calculate(vv_stockcode, customerLookup.EditValue.ToString(), vv_batch, vv_qty, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue));
                }
                else
                {
                    vv_price = afth.Calculate(vv_stockcode, customerLookup.EditValue.ToString(), vv_batch, vv_qty, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue), vv_lookup.GetCode());
                }
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658063), vv_lookup.GetCode());
            }
        }
        if (vv_group.Equals(StringResolver.sen(-1292826780)))
        {
            // Quantities in this group are floored before the sign is dropped, so 2.7 becomes 2,
            // and -2.5 becomes -3 and then 3.
            vv_qty = Math.Floor(vv_qty);
            if (afts)
            {
                // The total passed to DetailForm2 is the base price times the floored quantity,
                // for example 1.5 × 4 = 6. ShowDialog holds validation until the dialog closes.
                decimal vv_total = vv_baseprice * vv_qty;
                DetailForm2 vo_dd = new DetailForm2(vv_stockcode, vv_linekey, (string)null, afua, vv_total, afty, vv_rowstate, detailsTable, categoryTable);
                vo_dd.SetSearchText(categoryCombo2.Text);
                vo_dd.ShowDialog();
            }
        }
        vv_price = Math.Round(vv_price, AppSettings.DecimalPlaces);
        vv_qty = Math.Abs(vv_qty);
        vv_price = Math.Abs(vv_price);
        vv_discamt = Math.Abs(vv_discamt);
        // These writes run back through OnCellValueChanged. Quantity goes first because its branch
        // rewrites the price cell, and the price write after it leaves this method's rounded,
        // positive price in place.
        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), vv_qty);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), vv_price);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), vv_discamt);
        afzn(true);
        // A negative handle, as the grid uses for its new-item row, unlocks editableColumn, which
        // the item branch locked when the item was chosen.
        if (e.RowHandle < 0)
        {
            editableColumn.OptionsColumn.AllowEdit = true;
        }
        afts = false;
    }
}
