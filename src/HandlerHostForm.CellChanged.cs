/*
 * Reacts to an edited cell in the entry grid by recomputing the dependent cells of that row and
 * updating the row's status. One handler dispatches on the edited column's field name. Changing
 * the item column loads the item's data from primaryItem, prices it through ledgerService and
 * catalogService, and then either keys a new row or overwrites an existing one. Editing unit,
 * quantity, price, discount or rate recomputes the net amount and charge from the row's other
 * cells. Item selection snapshots price, discounts and unit into form fields, and the unit, price
 * and discount branches write those back when the user cancels a minimum-price prompt; every call
 * ends with RecalculateAmount and needsRefresh.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

public sealed partial class HandlerHostForm : DevExpress.XtraEditors.XtraForm
{
    #region Grid Event

    /// <summary>
    /// Handles one changed cell on the row addressed by e.RowHandle; every read and write below
    /// goes through that handle. Most branches wrap their work in an empty catch, so a missing or
    /// non-convertible cell silently stops that branch part-way and leaves the row partly updated
    /// instead of raising.
    /// </summary>
    private void OnGridCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        // The edited value is taken from the event arguments rather than re-read from the row,
        // because several branches use it directly as the new unit, quantity, price, line discount
        // or rate.
        object newValue = e.Value;
        // Numeric locals start at zero and strings at empty; a branch that skips or fails a read
        // falls back to these defaults, e.g. chargeMode stays empty unless it is read from the row
        // or returned by GetDocumentRate.
        decimal quantityValue = default(decimal);
        decimal price = default(decimal);
        decimal lineDiscount = default(decimal);
        decimal discA = default(decimal);
        decimal discB = default(decimal);
        decimal discC = default(decimal);
        decimal amount = default(decimal);
        decimal minPrice = default(decimal);
        decimal chargeRate = default(decimal);
        decimal chargeAmount = default(decimal);
        decimal unitFactor = default(decimal);
        string itemCode = string.Empty;
        string unitCode = string.Empty;
        string productId = string.Empty;
        string itemTaxCode = string.Empty;
        string itemCategory = string.Empty;
        string itemGroup = string.Empty;
        string entryStatus = string.Empty;
        string chargeType = string.Empty;
        string discountSubType = string.Empty;
        string itemBrand = string.Empty;
        string itemModel = string.Empty;
        string tranType = string.Empty;
        string chargeMode = string.Empty;
        string entryKey;
        int lineNumber = 0;
        // Minus one marks that no run number was read; any value of zero or less later sends the
        // item branch down the new-row path.
        int existingRunNo = -1;

        // Status and transaction type are read before dispatch because almost every branch decides
        // from entryStatus whether to overwrite the status. If the status cell is null, ToString
        // throws, the catch swallows it, and both entryStatus and tranType stay empty because the
        // second read never runs.
        try
        {
            entryStatus = ((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
            tranType = Convert.ToString(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292801657)));
        }
        catch (Exception)
        {
        }
        // Item branch: runs when the column later read back as the product id changes, and
        // rebuilds the row from primaryItem, which therefore has to hold the chosen item by the
        // time this event fires.
        if (e.Column.FieldName.Equals(StringResolver.sen(-1292764032)))
        {
            // Identity, unit, tax code, price, charge type, brand, model, category and group all
            // come from primaryItem; the price read here is replaced further down by the
            // ledgerService.Calculate result.
            productId = this.primaryItem.apcs();
            itemCode = this.primaryItem.jms();
            unitCode = this.primaryItem.jmt();
            itemTaxCode = this.primaryItem.jmw();
            price = this.primaryItem.apcv();
            chargeType = this.primaryItem.jna();
            itemBrand = this.primaryItem.jmu();
            itemModel = this.primaryItem.jmv();
            this.primaryItem.jmr();
            itemCategory = this.primaryItem.jmx();
            itemGroup = this.primaryItem.jmy();
            // The charge rate depends on discountTypeEdit.Text: only for the first matched value
            // is a rate looked up, and aawt then picks its source among the item's own rate, the
            // form field aaws, a document rate for abbg.Text, or AppSettings.DefaultTaxRate as the
            // fallback.
            if (this.discountTypeEdit.Text.Equals(StringResolver.sen(-1292612818)))
            {
                if (this.aawt.Equals(StringResolver.sen(-1292812448)))
                {
                    chargeRate = this.primaryItem.apcz();
                }
                else if (this.aawt.Equals(StringResolver.sen(-1292827428)))
                {
                    chargeRate = this.aaws;
                }
                else if (this.aawt.Equals(StringResolver.sen(-1292827420)))
                {
                    // This source is the only one that also fills chargeMode, through the out
                    // parameter; the other sources leave chargeMode empty for the later sex calls.
                    chargeRate = this.ledgerService.GetDocumentRate(this.abbg.Text, out chargeMode);
                }
                else
                {
                    chargeRate = AppSettings.DefaultTaxRate;
                }
                chargeAmount = default(decimal);
            }
            else if (this.discountTypeEdit.Text.Equals(StringResolver.sen(-1292730028)))
            {
                // Both remaining discountTypeEdit values give the same result: no rate and no
                // charge.
                chargeRate = default(decimal);
                chargeAmount = default(decimal);
            }
            else
            {
                chargeRate = default(decimal);
                chargeAmount = default(decimal);
            }
            this.primaryItem.jmp();
            // Highest line number already in entryTable; it is incremented only if this row turns
            // out to be new, so an existing row keeps its number.
            lineNumber = DataHelper.MaxLineNumber(this.entryTable);
            // Fallbacks used when the row's cells can't be read: a quantity of one and the
            // transaction type resolved here.
            quantityValue = decimal.One;
            tranType = StringResolver.sen(-1292787851);
            // The reads run in order inside one try, so a failure stops the rest. If the quantity
            // cell holds DBNull, Convert.ToDecimal throws, quantity stays 1, the run number stays
            // -1 and tranType keeps its fallback, so the row is keyed as new. A null cell, by
            // contrast, converts to zero without throwing.
            try
            {
                quantityValue = Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
                existingRunNo = Convert.ToInt32(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230)));
                tranType = Convert.ToString(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292801657)));
            }
            catch (Exception)
            {
            }
            // Prices the item for the selected customer, unit, quantity, currency and abaz value,
            // then rounds to AppSettings.DecimalPlaces. These calls sit outside any try, so a null
            // customerLookup EditValue or a non-numeric abaz value propagates out of the handler.
            // The first charge computed from the unit price alone is replaced once the net amount
            // is known.
            price = this.ledgerService.Calculate(productId, ((BaseEdit)this.customerLookup).EditValue.ToString(), unitCode, quantityValue, this.currencyEdit.Text, Convert.ToDecimal(((BaseEdit)this.abaz).EditValue));
            price = Math.Round(price, AppSettings.DecimalPlaces);
            chargeAmount = this.ledgerService.sex(price, chargeRate, chargeMode);
            chargeAmount = Math.Round(chargeAmount, AppSettings.DecimalPlaces);
            // Looks up the customer's discounts for this product. When the returned sub-type
            // matches the resolved marker, the line discount is moved to the abab editor and
            // zeroed, so the row itself carries no line discount.
            this.catalogService.ebb(((BaseEdit)this.customerLookup).EditValue.ToString(), productId, out discountSubType, out lineDiscount, out discA, out discB, out discC);
            if (discountSubType.Equals(StringResolver.sen(-1292726279)))
            {
                ((BaseEdit)this.abab).EditValue = lineDiscount;
                lineDiscount = default(decimal);
            }
            // GetCostBreakdown receives all four discounts by ref and may change them before
            // CalculateNet builds the net amount from quantity, price and those discounts. The
            // charge is then recomputed from that net amount with the same rate and chargeMode.
            this.catalogService.GetCostBreakdown(productId, this.aavn, unitCode, this.apzc(), price, ref lineDiscount, ref discA, ref discB, ref discC, string.Empty);
            amount = Messages.CalculateNet(quantityValue, price, lineDiscount, discA, discB, discC);
            chargeAmount = Math.Round(this.ledgerService.sex(amount, chargeRate, chargeMode), AppSettings.DecimalPlaces);
            // The minimum-price check runs only for the matching transaction type and only while
            // hasChanges is set. Here the user can only acknowledge it, with a second notice when
            // the net cost is at or below the minimum; e.g. a cost of 8 against a minimum of 8
            // shows both messages.
            if (tranType.Equals(StringResolver.sen(-1292788691)) && this.hasChanges)
            {
                if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                {
                    decimal netPrice = Messages.CalculateCost(quantityValue, price, lineDiscount, discA, discB, discC);
                    minPrice = this.ledgerService.sey(productId, unitCode, this.currencyEdit.Text, Convert.ToDecimal(((BaseEdit)this.abaz).EditValue));
                    // ebb compares the computed cost with the minimum returned by sey and yields
                    // the warning text; a null or empty result means nothing is shown.
                    string warning = this.catalogService.ebb(netPrice, minPrice, false);
                    if (warning != null && warning != string.Empty)
                    {
                        MessageBox.Show(warning, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        if (netPrice <= minPrice)
                        {
                            MessageBox.Show(Messages.vbc, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                // hasChanges is cleared whether or not CostCheckMode enabled the check, so later
                // edits won't prompt until the flag is set again.
                this.hasChanges = false;
            }
            // Factor for one unit of this item's unit; only new rows store it.
            unitFactor = this.ledgerService.ConvertQuantity(productId, unitCode, decimal.One);
            entryKey = string.Empty;
            // A run number of zero or less, including the -1 left after a failed read, means the
            // row has not been keyed yet: it gets a fresh key, line number, status, unit factor
            // and optional timestamp. Existing rows keep those values and only have the
            // item-derived cells overwritten.
            if (existingRunNo <= 0)
            {
                // Both counters are incremented before use, so the first new row gets the value
                // returned by DataHelper.MaxLineNumber plus one.
                this.aavi++;
                lineNumber++;
                // The key joins the same resolved separator with abbg.Text, the current tick count
                // and the aavi counter, so two rows keyed within the same tick still differ by
                // counter.
                entryKey = StringResolver.sen(-1292815795) + this.abbg.Text + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + this.aavi.ToString();
                // Only an empty status is replaced with the new-row marker; a row that already has
                // a status keeps it.
                if (entryStatus.Equals(string.Empty))
                {
                    ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                }
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), entryKey);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), lineNumber);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), itemCode);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unitCode);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantityValue);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), lineDiscount);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628), discA);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691), discB);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758), discC);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), chargeRate);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), itemTaxCode);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658086), itemCategory);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), chargeType);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), itemModel);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292004621), itemBrand);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292801657), tranType);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658165), itemGroup);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), unitFactor);
                // With TrackUpdates on, the current time goes into the column that the timestamp
                // branch below watches.
                if (AppSettings.TrackUpdates)
                {
                    ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292744732), DateTime.Now);
                }
                // Once an item is keyed on a new row, the abak column is made read-only.
                this.abak.OptionsColumn.AllowEdit = false;
                // Logs the item code with the price, formatted with a resolved prefix followed by
                // the number of decimal places.
                AuditLogger.aoav(itemCode, price.ToString(StringResolver.sen(-1292826732) + AppSettings.DecimalPlaces.ToString()));
            }
            else
            {
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), itemCode);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unitCode);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantityValue);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), lineDiscount);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628), discA);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691), discB);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758), discC);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), chargeRate);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), itemTaxCode);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658086), itemCategory);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), chargeType);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), itemModel);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292004621), itemBrand);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292801657), tranType);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658165), itemGroup);
            }
            // Reloads abce with this product's units and refreshes statusComboRepository through
            // Messages.vbh.
            this.catalogService.FillUnits(this.abce, productId);
            Messages.vbh(this.statusComboRepository);
            AuditLogger.aoav(itemCode, price.ToString(StringResolver.sen(-1292826732) + AppSettings.DecimalPlaces.ToString()));
            // Snapshots price, line discount, the three further discounts and the unit into
            // quantity, savedTotal, balance, fee, discount and currentUnit. The unit, price and
            // discount branches write these back when the user cancels the minimum-price prompt.
            this.quantity = price;
            this.savedTotal = lineDiscount;
            this.balance = discA;
            this.fee = discB;
            this.discount = discC;
            this.currentUnit = unitCode;
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292219442)))
        {
            // Editing the column that new rows clear to empty only updates the status. A row still
            // carrying the new-row marker keeps it, and any other row receives the second marker;
            // the same rule closes most branches below.
            try
            {
                if (!entryStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292763996)))
        {
            // Unit branch: the price is rounded, while quantity and all four discounts are taken
            // as absolute values, so a negative entry in any of them counts as positive here.
            try
            {
                price = Math.Round(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                quantityValue = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                lineDiscount = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886))));
                discA = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                discB = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                discC = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));
                if (tranType.Equals(StringResolver.sen(-1292788691)))
                {
                    // The rounded price becomes the restore point before the check. The later
                    // comparison is between this stored price and the computed cost, so a cancel
                    // reverts whenever the two differ, e.g. a stored price of 10 against a cost of
                    // 9.
                    this.quantity = price;
                    if (this.hasChanges)
                    {
                        if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                        {
                            try
                            {
                                // The new unit comes from the edited value and the product from
                                // its cell. If either read throws, the empty defaults are passed
                                // to the minimum-price lookup.
                                productId = Convert.ToString(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
                                unitCode = Convert.ToString(newValue);
                            }
                            catch (Exception)
                            {
                            }
                            // From here price holds the computed cost, not the unit price, and
                            // that cost is what is compared with the minimum.
                            price = Messages.CalculateCost(quantityValue, price, lineDiscount, discA, discB, discC);
                            minPrice = this.ledgerService.sey(productId, unitCode, this.currencyEdit.Text, Convert.ToDecimal(((BaseEdit)this.abaz).EditValue));
                            string warning = this.catalogService.ebb(price, minPrice, true);
                            if (warning != null && warning != string.Empty)
                            {
                                // Unlike the item branch, this prompt can be cancelled. OK with a
                                // cost at or below the minimum asks a second time, and a final
                                // Cancel restores the unit and every snapshotted price and
                                // discount cell.
                                DialogResult answer = MessageBox.Show(warning, AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                                if (answer == DialogResult.OK && price <= minPrice)
                                {
                                    answer = MessageBox.Show(Messages.vbc, AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                                }
                                if (answer == DialogResult.Cancel || answer == DialogResult.Ignore)
                                {
                                    if (this.quantity != price)
                                    {
                                        // hasChanges is cleared before the restoring writes, so
                                        // any handler call raised by those writes skips the
                                        // prompt.
                                        this.hasChanges = false;
                                        ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), this.currentUnit);
                                        ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), this.quantity);
                                        ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), this.savedTotal);
                                        ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628), this.balance);
                                        ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691), this.fee);
                                        ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758), this.discount);
                                    }
                                }
                            }
                        }
                        // Cleared on every path through the check, whether confirmed, cancelled or
                        // skipped because CostCheckMode didn't match.
                        this.hasChanges = false;
                    }
                }
                if (!entryStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)))
        {
            // Quantity branch: the new quantity is the absolute edited value. The line discount is
            // used as stored, with its sign, while the other three discounts are made positive.
            try
            {
                price = Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
                productId = ((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)).ToString();
                unitCode = ((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)).ToString();
                quantityValue = Math.Abs(Convert.ToDecimal(newValue));
                lineDiscount = Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
                discA = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                discB = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                discC = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));
                // chargeMode comes from the row here, unlike the item branch, where it can only
                // come from GetDocumentRate.
                chargeMode = Convert.ToString(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
                // For the matching transaction type, the unit price is re-quoted through
                // ledgerService.Calculate at the new quantity; other types keep the price already
                // on the row.
                if (tranType.Equals(StringResolver.sen(-1292788691)))
                {
                    price = this.ledgerService.Calculate(productId, ((BaseEdit)this.customerLookup).EditValue.ToString(), unitCode, quantityValue, this.currencyEdit.Text, Convert.ToDecimal(((BaseEdit)this.abaz).EditValue));
                }
                // The price is rounded before the net amount is built, and both are written back,
                // so the row shows the price the amount came from.
                price = Math.Round(price, AppSettings.DecimalPlaces);
                amount = Messages.CalculateNet(quantityValue, price, lineDiscount, discA, discB, discC);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
                if (!entryStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
                // The charge uses the rate already stored on the row, applied to the new net
                // amount rather than to the unit price.
                chargeRate = Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                chargeAmount = this.ledgerService.sex(amount, chargeRate, chargeMode);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292764141)))
        {
            // Price branch: the entered price is made positive and rounded, and the net amount is
            // written before the minimum-price check runs.
            try
            {
                price = Math.Abs(Convert.ToDecimal(newValue));
                quantityValue = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                lineDiscount = Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
                discA = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                discB = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                discC = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));
                chargeMode = Convert.ToString(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
                price = Math.Round(price, AppSettings.DecimalPlaces);
                amount = Messages.CalculateNet(quantityValue, price, lineDiscount, discA, discB, discC);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
                if (tranType.Equals(StringResolver.sen(-1292788691)) && this.hasChanges)
                {
                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            productId = Convert.ToString(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
                            unitCode = Convert.ToString(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {
                        }
                        // Price is overwritten with the computed cost for the comparison; the
                        // charge computed afterwards still uses the net amount, not this cost.
                        price = Messages.CalculateCost(quantityValue, price, lineDiscount, discA, discB, discC);
                        minPrice = this.ledgerService.sey(productId, unitCode, this.currencyEdit.Text, Convert.ToDecimal(((BaseEdit)this.abaz).EditValue));
                        string warning = this.catalogService.ebb(price, minPrice, true);
                        if (warning != null && warning != string.Empty)
                        {
                            DialogResult answer = MessageBox.Show(warning, AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (answer == DialogResult.OK && price <= minPrice)
                            {
                                // This second prompt appends an extra resolved string to
                                // Messages.vbc, unlike the unit branch.
                                answer = MessageBox.Show(Messages.vbc + StringResolver.sen(-1292002916), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                            }
                            if (answer == DialogResult.Cancel || answer == DialogResult.Ignore)
                            {
                                // Only the price cell is restored, from the snapshot taken at item
                                // selection or at the last unit change.
                                if (this.quantity != price)
                                {
                                    this.hasChanges = false;
                                    ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), this.quantity);
                                }
                            }
                        }
                    }
                    // Cleared whatever the user answered.
                    this.hasChanges = false;
                }
                if (!entryStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
                // The charge is recomputed from the stored rate and the net amount written above,
                // including when a cancel has just restored the price cell.
                chargeRate = Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                chargeAmount = this.ledgerService.sex(amount, chargeRate, chargeMode);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292874886)))
        {
            // Discount branch: the same flow as the price branch, with the edited value taken as
            // the absolute line discount and the stored price used as is before rounding.
            try
            {
                price = Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
                quantityValue = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                lineDiscount = Math.Abs(Convert.ToDecimal(newValue));
                discA = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                discB = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                discC = Math.Abs(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));
                chargeMode = Convert.ToString(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
                price = Math.Round(price, AppSettings.DecimalPlaces);
                amount = Messages.CalculateNet(quantityValue, price, lineDiscount, discA, discB, discC);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
                // The check and its prompts match the price branch, but a cancel restores only the
                // line-discount cell, from savedTotal.
                if (tranType.Equals(StringResolver.sen(-1292788691)) && this.hasChanges)
                {
                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            productId = Convert.ToString(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
                            unitCode = Convert.ToString(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {
                        }
                        price = Messages.CalculateCost(quantityValue, price, lineDiscount, discA, discB, discC);
                        minPrice = this.ledgerService.sey(productId, unitCode, this.currencyEdit.Text, Convert.ToDecimal(((BaseEdit)this.abaz).EditValue));
                        string warning = this.catalogService.ebb(price, minPrice, true);
                        if (warning != null && warning != string.Empty)
                        {
                            DialogResult answer = MessageBox.Show(warning, AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (answer == DialogResult.OK && price <= minPrice)
                            {
                                answer = MessageBox.Show(Messages.vbc + StringResolver.sen(-1292002916), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                            }
                            if (answer == DialogResult.Cancel || answer == DialogResult.Ignore)
                            {
                                if (this.quantity != price)
                                {
                                    this.hasChanges = false;
                                    ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), this.savedTotal);
                                }
                            }
                        }
                    }
                    this.hasChanges = false;
                }
                if (!entryStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
                chargeRate = Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                chargeAmount = this.ledgerService.sex(amount, chargeRate, chargeMode);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875567)))
        {
            // Rate branch: the charge is recomputed from the rounded amount already on the row and
            // the new rate taken as an absolute value, e.g. a rate typed as -5 is used as 5. The
            // charge-type cell is read with ToString, so a null there aborts the branch before
            // anything is written.
            try
            {
                amount = Math.Round(Convert.ToDecimal(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349))), AppSettings.DecimalPlaces);
                chargeType = ((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850)).ToString();
                chargeMode = Convert.ToString(((ColumnView)this.gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));
                chargeRate = Math.Abs(Convert.ToDecimal(newValue));
                chargeAmount = this.ledgerService.sex(amount, chargeRate, chargeMode);
                ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), chargeAmount);
                if (!entryStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292801657)))
        {
            // Changing the transaction type only updates the status; price, amount and charge are
            // not recomputed.
            try
            {
                if (!entryStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292744732)) || e.Column.FieldName.Equals(StringResolver.sen(-1292660283)))
        {
            // Editing either the timestamp column filled for new rows or the second listed column
            // only updates the status.
            try
            {
                if (!entryStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    ((ColumnView)this.gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        // Runs after every branch, including edits to columns that no branch matches and branches
        // that failed part-way, so the totals are recalculated and a refresh is flagged after each
        // cell change.
        this.RecalculateAmount();
        this.needsRefresh = true;
    }

    #endregion
}
