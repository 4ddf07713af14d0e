/*
 * Reacts to each committed cell edit in the costing grid. One CellValueChanged handler branches on
 * the edited column's field name and rewrites the dependent cells of the same row. Picking an item
 * fills the row from resultRecord, prices it through PricingCalculator, takes discounts, taxes and
 * batch data from comboFiller, and then either starts a new line or overwrites an existing one.
 * Edits to quantity, unit, price, the discounts, the taxes and the cost recompute net amount and
 * margin, and can be rolled back to values kept in form fields when a minimum-price check is
 * refused. Because SetRowCellValue raises this event again, flags are cleared before such writes.
 */
using System;
using System.Data;
using Microsoft.Win32;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Management;
using DevExpress.XtraReports.UI;
using Npgsql;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Mask;
using DevExpress.Utils;



public sealed partial class CostingForm : DevExpress.XtraEditors.XtraForm
{

    #region Events
    //====================================================================================================//
    private void HandleCellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        //Variables Sections
        decimal price, quantity;
        string itemCode, unitCode;
        decimal discountValue, dppDiscount, vatAmount, luxuryTaxAmount, minimumPrice, costPrice, netAmount;
        string costBasis;
        decimal margin;
        string rowStatus, batchCode;
        RowPickerForm picker;
        string currentBatchCode;
        decimal batchAmount;
        string batchName;
        // newValue is the value the user just committed to the edited cell. Each column branch
        // takes the edited quantity, unit, price, discount, tax or cost from it and reads every
        // other input of the line back from the row.
        object newValue = e.Value;
        // The numeric inputs start at zero and the strings start empty further down, so a branch
        // that never reads a value still passes a defined 0 or empty string to the calls and cells
        // that use it.
        quantity = 0;
        price = 0;
        discountValue = 0;
        dppDiscount = 0;
        vatAmount = 0;
        luxuryTaxAmount = 0;
        netAmount = 0;
        minimumPrice = 0;
        costPrice = 0;
        bool batchFlag;
        string priceGroup, currentBatchName;
        DataTable batchTable;
        RowPickerForm batchPicker;
        string itemName, priceSource, taxCode;
        decimal rowBatchAmount;
        bool currentBatchFlag;
        DialogResult unitAnswer, priceAnswer, discountAnswer, dppAnswer, vatAnswer, luxuryTaxAnswer;
        decimal batchRate;
        bool batchChanged;
        int rowNumber;
        bool unitAllowed, priceAllowed, discountAllowed, dppAllowed, vatAllowed, luxuryTaxAllowed;
        string groupCode, subGroupCode, brandCode, warehouseCode, locationCode, lowPriceWarning, unitWarning, confirmText, priceWarning, discountWarning, dppWarning, vatWarning, luxuryTaxWarning;
        decimal stockQuantity;
        stockQuantity = 0;
        string entryCode, batchMode;
        int existingRowNumber;
        string rowKey;
        decimal effectivePrice;
        string rowBatchCode, rowBatchName;
        bool rowBatchFlag;
        decimal unitBasePrice;
        unitBasePrice = 0;

        //Variable Assignment
        itemName = string.Empty;
        unitCode = string.Empty;
        itemCode = string.Empty;
        groupCode = string.Empty;
        subGroupCode = string.Empty;
        priceSource = string.Empty;
        brandCode = string.Empty;
        entryCode = string.Empty;
        rowStatus = string.Empty;
        taxCode = string.Empty;
        string discountMode = string.Empty;
        warehouseCode = string.Empty;
        locationCode = string.Empty;
        priceGroup = string.Empty;
        // rowBatchAmount is read from the row only in the quantity branch; in the item branch it
        // keeps this 0 when it is handed to AddOrUpdateEntry or AddOrUpdateEntryWithRate.
        rowBatchAmount = 0;
        currentBatchCode = string.Empty;
        currentBatchFlag = false;
        currentBatchName = string.Empty;
        costBasis = string.Empty;
        batchAmount = 0;
        batchCode = string.Empty;
        batchName = string.Empty;
        batchRate = 0;
        batchMode = string.Empty;
        batchFlag = false;
        batchChanged = false;
        margin = 0;
        // batchTable starts as an empty table rather than null so it can be passed by reference to
        // GetTransactionOptions; the null checks further down only matter if that call sets it to
        // null.
        batchTable = new DataTable();
        rowNumber = 0;
        // -1 means no row number was read. The item branch treats it, like 0, as a line that has
        // not been added to the grid yet.
        existingRowNumber = -1;

        // entryCode is trimmed and upper-cased before it reaches GetCostBreakdown. This read sits
        // outside every try block, so a null EditValue on codeEdit3 ends the handler with an
        // exception before any branch runs.
        entryCode = codeEdit3.EditValue.ToString().Trim().ToUpper();

        // If the status cell is null, ToString throws before priceGroup is read, and the empty
        // catch leaves both variables empty. An empty rowStatus counts as "no status yet" in the
        // item branch and as "not the new-row status" in every other branch.
        try
        {
            rowStatus = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
            priceGroup = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658063)).ToString();
        }
        catch (Exception)
        { }

        // newValue is not read here. Every item field comes from resultRecord, so that record has
        // to describe the picked item by the time this event fires.
        if (e.Column.FieldName.Equals(StringResolver.sen(-1292764032)))
        {
            #region Product Id
            // groupCode and subGroupCode are both taken from GetItemType, so the two columns they
            // are written to end up with the same value.
            itemCode = resultRecord.GetItemCode();
            itemName = resultRecord.GetName();
            unitCode = resultRecord.GetUnit();
            groupCode = resultRecord.GetItemType();
            price = resultRecord.GetPrice();
            taxCode = resultRecord.GetCategory();
            warehouseCode = resultRecord.GetUnitGroup();
            locationCode = resultRecord.GetTax();
            resultRecord.GetItemId();
            subGroupCode = resultRecord.GetItemType();
            priceSource = resultRecord.jmy();
            brandCode = resultRecord.GetBrandCode();
            stockQuantity = resultRecord.apcy();

            // Only the first matched actionCombo value looks at customerCode to choose the cost
            // source. The four choices are resultRecord.apcz(), defaultAmount, the rate from
            // GetDocumentRate (the only call that also sets costBasis) and
            // AppSettings.DefaultTaxRate. Every other action leaves the cost at 0.
            if (actionCombo.Text.Equals(StringResolver.sen(-1292612818)))
            {
                if (customerCode.Equals(StringResolver.sen(-1292812448)))
                {
                    costPrice = resultRecord.apcz();
                }
                else if (customerCode.Equals(StringResolver.sen(-1292827428)))
                {
                    costPrice = defaultAmount;
                }
                else if (customerCode.Equals(StringResolver.sen(-1292827420)))
                {
                    costPrice = PricingCalculator.GetDocumentRate(descriptionEdit.Text, out costBasis);
                }
                else
                {
                    costPrice = AppSettings.DefaultTaxRate;
                }
                margin = 0;

            }
            else if (actionCombo.Text.Equals(StringResolver.sen(-1292730028)))
            {
                costPrice = 0;
                margin = 0;

            }
            else
            {
                costPrice = 0;
                margin = 0;
            }
            resultRecord.GetItemCode();

            rowNumber = DataHelper.MaxLineNumber(cachedRows);

            // Quantity stays at this 1 when the try below throws before assigning it. Otherwise
            // the code parser's quantity, when it has a match, takes priority over the quantity
            // already in the row.
            quantity = 1;
            try
            {
                if (codeParser.HasMatch())
                {
                    quantity = codeParser.aqga();
                }
                else
                {
                    quantity = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
                }
                // A row number of zero and an unreadable one both send the item to the add branch.
                // An exception on the quantity read also skips this line and leaves
                // existingRowNumber at -1.
                existingRowNumber = Convert.ToInt32(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230)));
            }
            catch (Exception)
            {
            }

            // In locked mode the price source is forced, and the price is looked up with the
            // setting PriceLevel passed through as-is. If PriceLevel matches none of the four values, the
            // price read from resultRecord is kept.
            if (isLocked)
            {
                priceSource = StringResolver.sen(-1292030452);
                if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292764961)))
                {
                    price = PricingCalculator.Calculate(itemCode, itemLookup.EditValue.ToString(), unitCode, quantity, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue), StringResolver.sen(-1292764961));
                }
                else if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292826700)))
                {
                    price = PricingCalculator.Calculate(itemCode, itemLookup.EditValue.ToString(), unitCode, quantity, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue), StringResolver.sen(-1292826700));
                }
                else if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292826852)))
                {
                    price = PricingCalculator.Calculate(itemCode, itemLookup.EditValue.ToString(), unitCode, quantity, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue), StringResolver.sen(-1292826852));
                }
                else if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292826836)))
                {
                    price = PricingCalculator.Calculate(itemCode, itemLookup.EditValue.ToString(), unitCode, quantity, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue), StringResolver.sen(-1292826836));
                }
            }
            else
            {

                // Outside locked mode, an empty priceGroup selects the Calculate overload without
                // a price group. Any other value passes the row's priceGroup through as it is.
                if (priceGroup.Equals(string.Empty))
                {
                    price = PricingCalculator.Calculate(itemCode, itemLookup.EditValue.ToString(), unitCode, quantity, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue));
                }
                else
                {
                    price = PricingCalculator.Calculate(itemCode, itemLookup.EditValue.ToString(), unitCode, quantity, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue), priceGroup);
                }

            }

            // Math.Round uses midpoint-to-even rounding by default. With DecimalPlaces set to 2, a
            // calculated 12.345 becomes 12.34 and 12.355 becomes 12.36.
            price = Math.Round(price, AppSettings.DecimalPlaces);

            // codeParser.agkz may change both price and quantity by reference. It runs after the
            // rounding above, so the price it leaves is written to the row without being rounded
            // again.
            codeParser.agkz(unitCode, ref price, ref quantity);
            // Here the margin comes from the unit price. The quantity, price, discount, tax and
            // cost branches pass the line's net amount to the same PricingCalculator.sex call
            // instead.
            margin = PricingCalculator.sex(price, costPrice, costBasis);


            // comboFiller.ebb supplies the discount mode and the four discount and tax amounts for
            // this item. These amounts are only starting values: GetCostBreakdown below receives
            // them by reference and can overwrite each one.
            comboFiller.ebb(itemLookup.EditValue.ToString(), itemCode, out discountMode, out discountValue, out dppDiscount, out vatAmount, out luxuryTaxAmount);

            // In the mode matched here, the discount goes to percentEdit instead. The row's own
            // discount is then zeroed, so 0 is what reaches the discount cell.
            if (discountMode.Equals(StringResolver.sen(-1292726279)))
            {
                percentEdit.EditValue = discountValue;
                discountValue = 0;
            }

            comboFiller.GetCostBreakdown(itemCode, companyCode, unitCode, aoum(), price, ref discountValue, ref dppDiscount, ref vatAmount, ref luxuryTaxAmount, entryCode);


            // The batch code, name, flag, amount, rate, mode and table of choices are all filled
            // by reference. The lookup uses the quantity as it stands after agkz.
            comboFiller.GetTransactionOptions(itemCode, unitCode, aoum(), quantity, ref batchAmount, ref batchCode, ref batchName, ref batchFlag, ref batchRate, ref batchMode, ref batchTable);


            // Only in the batch mode matched here is the user asked to choose from batchTable. In
            // any other mode, the values from GetTransactionOptions are used as they are.
            if (batchMode == StringResolver.sen(-1292827428) && batchTable != null)
            {
                batchPicker = new RowPickerForm(batchTable);
                // A ShowPicker result other than 1 keeps the batch values that
                // GetTransactionOptions returned.
                if (batchPicker.ShowPicker() == 1)
                {
                    batchCode = batchPicker.GetCode();
                    batchAmount = batchPicker.GetFirstAmount();
                    batchName = batchPicker.GetName();
                    batchFlag = batchPicker.GetFlag();
                    batchRate = batchPicker.GetSecondAmount();
                }
            }

            // In this branch the minimum-price check only informs the user; nothing is rolled
            // back, unlike in the column branches below. hasPendingEdits is false once this block
            // ends, whether or not the check ran.
            if (hasPendingEdits)
            {

                if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                {
                    effectivePrice = Messages.CalculateCost(quantity, price, discountValue, dppDiscount, vatAmount, luxuryTaxAmount);
                    minimumPrice = PricingCalculator.sey(itemCode, unitCode, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue));
                    lowPriceWarning = comboFiller.ebb(effectivePrice, minimumPrice, false);
                    // A null or empty text from comboFiller.ebb means the effective price passed,
                    // and no message appears.
                    if (lowPriceWarning != null && lowPriceWarning != string.Empty)
                    {
                        MessageBox.Show(lowPriceWarning, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // The second message follows the first only when the effective price is at
                        // or below the minimum. For example, 100 against a minimum of 100 shows
                        // both messages, while 101 shows only the warning.
                        if (effectivePrice <= minimumPrice)
                        {
                            MessageBox.Show(Messages.vbc, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                hasPendingEdits = false;
            }

            // unitBasePrice holds ConvertQuantity's result for one unit of the chosen unit. Only
            // new rows get it stored, in the add branch.
            unitBasePrice = PricingCalculator.ConvertQuantity(itemCode, unitCode, decimal.One);
            rowKey = string.Empty;
            // A line counts as new while its row number is 0 or negative. Only new lines get a row
            // key, row number, status, margin, unit base price and start date. An existing line
            // keeps those and has only its item fields replaced.
            if (existingRowNumber <= 0)
            {
                #region Add New Data
                // idSequence grows by one for each added line, so two lines added within the same
                // clock tick still get different keys.
                idSequence++;
                rowNumber++;
                // The key joins a resolved separator, the description text, the current tick count
                // and idSequence, with the separator also placed in front. For a description "A"
                // and idSequence 7, the key holds "A", the ticks and "7" in that order.
                rowKey = StringResolver.sen(-1292815795) + descriptionEdit.Text + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + idSequence.ToString();

                // The value written here is the new-row status that every other branch checks for.
                // A row that already carries any status keeps it.
                if (rowStatus.Equals(string.Empty))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                }

                // Each SetRowCellValue raises CellValueChanged again. So the quantity, price,
                // discount, tax, cost and remarks writes below each run their own branch of this
                // handler in turn, with hasPendingEdits already false.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), rowKey);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), rowNumber);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), itemName);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unitCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202932), stockQuantity);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), discountValue);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628), dppDiscount);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691), vatAmount);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758), luxuryTaxAmount);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), costPrice);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), groupCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658086), subGroupCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658165), priceSource);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292663351), brandCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), taxCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), locationCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), warehouseCode);
                // Emptying the remarks cell runs the remarks branch. That branch leaves a row
                // carrying the new-row status untouched and stamps any other row with the other
                // status value.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
                // New rows store the computed margin. Existing rows keep the one worked out in the
                // modify branch below.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), margin);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292022872), StringResolver.sen(-1292826732));
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292022856), batchAmount);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), unitBasePrice);

                // The start-date cell is filled with the current time only when the TrackUpdates setting
                // is on.
                if (AppSettings.TrackUpdates)
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292744732), DateTime.Now);
                }

                // Once a line has been added through this branch, the ciu column no longer accepts
                // edits.
                ciu.OptionsColumn.AllowEdit = false;
                // The format string is a resolved prefix followed by DecimalPlaces. With two
                // places, for example, the prefix is followed by "2".
                AuditLogger.aoav(itemName, price.ToString(StringResolver.sen(-1292826732) + AppSettings.DecimalPlaces.ToString()));
                #endregion
            }
            else
            {
                #region Modify Existing Data
                // On an existing line, the item, unit, quantity, amounts and codes are
                // overwritten. The row key, row number, status, unit base price and start date
                // stay as they were.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), itemName);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unitCode);

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202932), stockQuantity);

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), discountValue);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628), dppDiscount);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691), vatAmount);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758), luxuryTaxAmount);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), costPrice);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), groupCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658086), subGroupCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658165), priceSource);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292663351), brandCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), taxCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), locationCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), warehouseCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
                // When an item is replaced on an existing row, the margin is not written here: the
                // price, discount and cost writes above have already worked it out from the line's
                // net amount.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292022856), batchAmount);
                #endregion
            }
            // The unit choices in gridComboRepository are reloaded for the chosen item, so the
            // unit editor offers that item's units.
            comboFiller.FillUnits(gridComboRepository, itemCode);

            // When hasUnsavedChanges is set, the batch is recorded: AddOrUpdateEntryWithRate is
            // used when batchFlag is set and AddOrUpdateEntry otherwise. An empty batchCode
            // records nothing. The flag is cleared in both cases.
            if (hasUnsavedChanges)
            {
                if (!batchCode.Equals(string.Empty))
                {
                    if (batchFlag)
                    {
                        AddOrUpdateEntryWithRate(itemCode, batchAmount, batchCode, batchName, rowBatchAmount, batchRate);
                    }
                    else
                    {
                        AddOrUpdateEntry(itemCode, batchAmount, batchCode, batchName, rowBatchAmount);
                    }
                }
                hasUnsavedChanges = false;
            }

            AuditLogger.aoav(itemName, price.ToString(StringResolver.sen(-1292826732) + AppSettings.DecimalPlaces.ToString()));

            // These fields keep the values just chosen so the column branches can put a cell back
            // after a refused edit. amountPaid restores the price cell, savedUnitPrice the
            // discount cell, discount the dppDiscount cell, balance the vatAmount cell and
            // grandTotal2 the luxuryTaxAmount cell.
            amountPaid = price;
            savedUnitPrice = discountValue;
            discount = dppDiscount;
            balance = vatAmount;
            grandTotal2 = luxuryTaxAmount;
            lastAnalysisKey = unitCode;
            #endregion
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292219442)))
        {
            #region Keterangan
            try
            {
                // Editing remarks changes nothing else in the line. A row still carrying the
                // new-row status keeps it, any other row gets the other status value, and a
                // failing read or write is swallowed.
                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
            #endregion
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292763996)))
        {
            #region Kode Barang
            // This branch handles the cell that the item branch fills with unitCode. The row's
            // price and amounts are only read here, and the minimum check uses the newly chosen
            // unit.
            try
            {
                // The price is rounded, and quantity and amounts are taken as absolute values. A
                // stored -2, for example, counts as 2 in the cost check.
                price = Math.Round(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                quantity = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                discountValue = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886))));
                dppDiscount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                vatAmount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                luxuryTaxAmount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));
                // amountPaid is refreshed to the row's current price before the check. The price
                // and amount branches afterwards compare against and restore this value.
                amountPaid = price;
                if (hasPendingEdits)
                {
                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            // The unit compared is the new one from newValue, not the unit still
                            // stored in the row. If the item read throws, both itemCode and
                            // unitCode stay empty for the minimum-price lookup.
                            itemCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
                            unitCode = Convert.ToString(newValue);
                        }
                        catch (Exception)
                        {
                        }

                        // From here on, price holds the result of CalculateCost over the whole line, not the
                        // typed unit price. Both the minimum-price comparison and the rollback
                        // test use this value.
                        price = Messages.CalculateCost(quantity, price, discountValue, dppDiscount, vatAmount, luxuryTaxAmount);
                        minimumPrice = PricingCalculator.sey(itemCode, unitCode, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue));
                        // ebb is called here with true, unlike the informational check in the item
                        // branch. A null or empty text means the line passes with no prompt.
                        unitWarning = comboFiller.ebb(price, minimumPrice, true);
                        if (unitWarning != null && unitWarning != string.Empty)
                        {
                            unitAllowed = false;
                            // Trace of the prompt chain: with a warning shown, OK leads to the
                            // first AccessControl.aop check. If that passes and the cost is at or
                            // below the minimum (say 95 against 100), a second prompt and a second
                            // aop check follow. A cost of 105 that still drew a warning needs only
                            // the first approval. Cancel at either prompt counts as a refusal.
                            unitAnswer = MessageBox.Show(unitWarning + StringResolver.sen(-1292012966), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (unitAnswer == DialogResult.OK)
                            {
                                unitAllowed = AccessControl.aop(StringResolver.sen(-1292012943), default(AccessChecker.AccessLevel), true);
                                if (unitAllowed && price <= minimumPrice)
                                {
                                    unitAnswer = MessageBox.Show(Messages.vbc + StringResolver.sen(-1292013043), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                                    if (unitAnswer == DialogResult.OK)
                                    {
                                        unitAllowed = AccessControl.aop(StringResolver.sen(-1292013024), default(AccessChecker.AccessLevel), true);
                                    }
                                }
                            }
                            // A refused change is rolled back only when lastQuantity differs from
                            // the computed cost. If the two are equal, the new unit stays even
                            // though it was refused.
                            if (!(unitAllowed && unitAnswer != DialogResult.Cancel && unitAnswer != DialogResult.Ignore) && lastQuantity != price)
                            {
                                // hasPendingEdits is cleared before the writes because each write
                                // raises CellValueChanged again. Without this, the nested calls
                                // would repeat the check and the prompts.
                                hasPendingEdits = false;

                                // The rollback restores the unit cell and the five amount cells in
                                // column order. The unit comes from currentDescription, then the
                                // price, discount, dppDiscount, vatAmount and luxuryTaxAmount
                                // cells come from lastQuantity, lastBaseCost, lastLaborCost,
                                // lastOverhead and lastProfit.
                                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), currentDescription);
                                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), lastQuantity);
                                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), lastBaseCost);
                                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628), lastLaborCost);
                                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691), lastOverhead);
                                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758), lastProfit);
                            }

                        }


                    }
                    // The flag is cleared even when the cost check mode did not match or no
                    // warning appeared, so the check runs at most once each time hasPendingEdits
                    // is set.
                    hasPendingEdits = false;
                }
                // As in each column branch below, a row not carrying the new-row status is stamped
                // with the other status value after the edit.
                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
            #endregion
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)))
        {
            #region Quantity
            // A quantity change can reprice the line, reselect its batch, recompute net and
            // margin, and update the batch entries.
            try
            {
                price = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
                itemCode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)).ToString();
                unitCode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)).ToString();

                // A negative quantity is used as positive, so -3 prices as 3. The quantity cell
                // itself is not rewritten here and keeps what was typed.
                quantity = Math.Abs(Convert.ToDecimal(newValue));

                // rowBatchAmount and the current batch code, name and flag describe the batch
                // already on the row. They decide whether a different pick needs confirmation, and
                // which entry is removed further down.
                rowBatchAmount = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292022856)));
                discountValue = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
                dppDiscount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                vatAmount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                luxuryTaxAmount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));

                currentBatchCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292022968)));
                currentBatchName = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292022952)));
                currentBatchFlag = Convert.ToBoolean(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292742063)));
                costBasis = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));

                // Batch options are looked up again for the new quantity. The picker appears only
                // in the matched mode, and only when batchTable has at least one row.
                comboFiller.GetTransactionOptions(itemCode, unitCode, aoum(), quantity, ref batchAmount, ref batchCode, ref batchName, ref batchFlag, ref batchRate, ref batchMode, ref batchTable);
                if (batchMode == StringResolver.sen(-1292827428) && batchTable != null && batchTable.Rows.Count > 0)
                {
                    picker = new RowPickerForm(batchTable);
                    if (picker.ShowPicker() == 1)
                    {

                        // Confirmation is asked only when the pick differs from a non-empty
                        // current batch and the row already holds a positive batch amount. A first
                        // pick, the same pick, or a zero amount is taken directly by the else
                        // branch.
                        if (currentBatchCode != picker.GetCode() && currentBatchCode != string.Empty && rowBatchAmount > decimal.Zero)
                        {
                            confirmText = string.Empty;
                            // The question text depends on currentBatchFlag, and currentBatchCode
                            // appears between its two resolved parts.
                            if (currentBatchFlag)
                            {
                                confirmText = StringResolver.sen(-1292012995) + currentBatchCode + StringResolver.sen(-1292012548);
                            }
                            else
                            {
                                confirmText = StringResolver.sen(-1292012646) + currentBatchCode + StringResolver.sen(-1292012548);
                            }

                            if (MessageBox.Show(confirmText, AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                            {
                                batchCode = picker.GetCode();
                                batchAmount = picker.GetFirstAmount();
                                batchName = picker.GetName();
                                batchFlag = picker.GetFlag();
                                batchRate = picker.GetSecondAmount();
                                // batchChanged causes the previous batch entry to be removed after
                                // the new one has been recorded further down.
                                batchChanged = true;
                            }
                            else
                            {
                                // On Cancel, the row's existing batch is looked up in batchTable
                                // by code, name and flag together, and the first match supplies
                                // the values. batchRate keeps what GetTransactionOptions returned.
                                // If no row matches, every batch value from GetTransactionOptions
                                // stays.
                                foreach (DataRow batchRow in batchTable.Rows)
                                {
                                    rowBatchCode = DataHelper.ToText(batchRow[StringResolver.sen(-1292741912)]);
                                    rowBatchName = DataHelper.ToText(batchRow[StringResolver.sen(-1292741994)]);
                                    rowBatchFlag = DataHelper.ToBool(batchRow[StringResolver.sen(-1292742063)]);
                                    if (currentBatchCode == rowBatchCode && currentBatchName == rowBatchName && currentBatchFlag == rowBatchFlag)
                                    {
                                        batchCode = rowBatchCode;
                                        batchName = rowBatchName;
                                        batchAmount = DataHelper.ToDecimal(batchRow[StringResolver.sen(-1292741979)]);
                                        batchFlag = rowBatchFlag;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            batchCode = picker.GetCode();
                            batchAmount = picker.GetFirstAmount();
                            batchName = picker.GetName();
                            batchFlag = picker.GetFlag();
                            batchRate = picker.GetSecondAmount();
                        }
                    }
                }

                if (isLocked)
                {
                    // Repricing follows the same locked-mode rule as the item branch: the price
                    // source is forced, and an unmatched PriceLevel keeps the row's price.
                    priceSource = StringResolver.sen(-1292030452);
                    if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292764961)))
                    {
                        price = PricingCalculator.Calculate(itemCode, itemLookup.EditValue.ToString(), unitCode, quantity, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue), StringResolver.sen(-1292764961));
                    }
                    else if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292826700)))
                    {
                        price = PricingCalculator.Calculate(itemCode, itemLookup.EditValue.ToString(), unitCode, quantity, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue), StringResolver.sen(-1292826700));
                    }
                    else if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292826852)))
                    {
                        price = PricingCalculator.Calculate(itemCode, itemLookup.EditValue.ToString(), unitCode, quantity, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue), StringResolver.sen(-1292826852));
                    }
                    else if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292826836)))
                    {
                        price = PricingCalculator.Calculate(itemCode, itemLookup.EditValue.ToString(), unitCode, quantity, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue), StringResolver.sen(-1292826836));
                    }
                }
                else if (priceGroup.Equals(string.Empty))
                {
                    // With no price group on the row, the price is recalculated only when appk for
                    // the item returns the price level value matched here. Otherwise the row's
                    // price stays, and is only rounded below.
                    if (PricingCalculator.appk(itemCode).Equals(StringResolver.sen(-1292826852)))
                    {
                        price = PricingCalculator.Calculate(itemCode, itemLookup.EditValue.ToString(), unitCode, quantity, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue));
                    }
                }
                else if (priceGroup.Equals(StringResolver.sen(-1292826852)))
                {
                    // A row whose price group equals that same value is recalculated with it. Any
                    // other non-empty group keeps the row's price.
                    price = PricingCalculator.Calculate(itemCode, itemLookup.EditValue.ToString(), unitCode, quantity, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue), priceGroup);
                }

                price = Math.Round(price, AppSettings.DecimalPlaces);
                // CalculateNet combines the new quantity, the repriced and rounded unit price, and
                // the row's discount and tax amounts.
                netAmount = Messages.CalculateNet(quantity, price, discountValue, dppDiscount, vatAmount, luxuryTaxAmount);

                // Writing the price raises CellValueChanged, so the price branch runs nested
                // before the net and margin written by this call.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), netAmount);

                // With a batch chosen, its code, amount, name and flag are written to the row.
                // Without one, all four cells are reset to empty, 0, empty and false.
                if (!batchCode.Equals(string.Empty))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292022968), batchCode);
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292022856), batchAmount);
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292022952), batchName);
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292742063), batchFlag);
                }
                else
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292022968), string.Empty);
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292022856), 0);
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292022952), string.Empty);
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292742063), false);
                }

                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                // costPrice is read back from the row, so the margin uses whichever cost the item
                // branch or the cost branch last stored.
                costPrice = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));

                margin = PricingCalculator.sex(netAmount, costPrice, costBasis);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), margin);

                // Either flag starts the bookkeeping; for two bool operands, | gives the same
                // result as ||. With a batch chosen, its entry is added or updated, with or
                // without the rate depending on batchFlag. With none, the current batch entry is
                // removed through the variant matching currentBatchFlag.
                if (hasUnsavedChanges | batchChanged)
                {
                    if (!batchCode.Equals(string.Empty))
                    {
                        if (!batchFlag)
                        {
                            AddOrUpdateEntry(itemCode, batchAmount, batchCode, batchName, rowBatchAmount);
                        }
                        else
                        {
                            AddOrUpdateEntryWithRate(itemCode, batchAmount, batchCode, batchName, rowBatchAmount, batchRate);
                        }
                    }
                    else if (!currentBatchFlag)
                    {
                        RemoveRowByKey(currentBatchCode, currentBatchName);
                    }
                    else
                    {
                        RemoveIncludedRowByKey(currentBatchCode, currentBatchName);
                    }
                    hasUnsavedChanges = false;
                }

                // After a confirmed switch, the previous batch entry is removed by its code and
                // name. This happens after the new entry was recorded above, so both never go
                // missing at once.
                if (batchChanged)
                {
                    if (!currentBatchFlag)
                    {
                        RemoveRowByKey(currentBatchCode, currentBatchName);
                    }
                    else
                    {
                        RemoveIncludedRowByKey(currentBatchCode, currentBatchName);
                    }
                    batchChanged = false;
                }
            }
            catch (Exception)
            {
            }
            #endregion
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292764141)))
        {
            #region Harga
            // A typed price recomputes net and margin and may be checked against the minimum
            // price.
            try
            {
                // The typed price is made positive and rounded. With two places, -12.345 becomes
                // 12.34.
                price = Math.Round(Math.Abs(Convert.ToDecimal(newValue)), AppSettings.DecimalPlaces);
                quantity = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                discountValue = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
                dppDiscount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                vatAmount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                luxuryTaxAmount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));

                costBasis = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));

                // Net is computed and written before the check. A refused price therefore rolls
                // back only the price cell, and the nested call raised by that write computes the
                // net again.
                netAmount = Messages.CalculateNet(quantity, price, discountValue, dppDiscount, vatAmount, luxuryTaxAmount);

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), netAmount);

                if (hasPendingEdits)
                {
                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            itemCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
                            unitCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {
                        }

                        // price is replaced by the CalculateCost result, so the typed price is no
                        // longer held after this line. The refusal test below compares amountPaid
                        // with this result.
                        price = Messages.CalculateCost(quantity, price, discountValue, dppDiscount, vatAmount, luxuryTaxAmount);
                        minimumPrice = PricingCalculator.sey(itemCode, unitCode, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue));
                        priceWarning = comboFiller.ebb(price, minimumPrice, true);
                        if (priceWarning != null && priceWarning != string.Empty)
                        {
                            priceAllowed = false;
                            // The prompt chain and its two AccessControl.aop checks work as in the
                            // unit branch.
                            priceAnswer = MessageBox.Show(priceWarning + StringResolver.sen(-1292012966), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (priceAnswer == DialogResult.OK)
                            {
                                priceAllowed = AccessControl.aop(StringResolver.sen(-1292012943), default(AccessChecker.AccessLevel), true);
                                if (priceAllowed && price <= minimumPrice)
                                {
                                    priceAnswer = MessageBox.Show(Messages.vbc + StringResolver.sen(-1292013043), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                                    if (priceAnswer == DialogResult.OK)
                                    {
                                        priceAllowed = AccessControl.aop(StringResolver.sen(-1292013024), default(AccessChecker.AccessLevel), true);
                                    }
                                }
                            }
                            // A refused change is put back only when amountPaid, the last price
                            // snapshot, differs from the computed cost.
                            if (!(priceAllowed && priceAnswer != DialogResult.Cancel && priceAnswer != DialogResult.Ignore) && amountPaid != price)
                            {
                                hasPendingEdits = false;
                                // hasPendingEdits was cleared just before, so the nested call this
                                // write raises recomputes net and margin for amountPaid without
                                // prompting again.
                                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), amountPaid);
                            }
                        }

                    }

                    // Cleared whether or not a warning appeared, so each setting of
                    // hasPendingEdits covers a single edit.
                    hasPendingEdits = false;
                }

                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                // The margin uses the cost stored in the row together with the net computed above
                // from the typed price.
                costPrice = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));

                margin = PricingCalculator.sex(netAmount, costPrice, costBasis);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), margin);
            }
            catch (Exception)
            {
            }
            #endregion
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292874886)))
        {
            #region Diskon
            // A discount edit follows the same path as a price edit, with the discount from
            // newValue and the other inputs read from the row.
            try
            {
                price = Math.Round(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                quantity = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                // The typed discount is made positive, so -5 is applied as 5 in both the net and
                // the cost check.
                discountValue = Math.Abs(Convert.ToDecimal(newValue));
                dppDiscount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                vatAmount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                luxuryTaxAmount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));

                costBasis = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));

                // The net uses the stored price rounded to DecimalPlaces, not the price as stored.
                netAmount = Messages.CalculateNet(quantity, price, discountValue, dppDiscount, vatAmount, luxuryTaxAmount);

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), netAmount);

                if (hasPendingEdits)
                {

                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {

                        try
                        {
                            itemCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
                            unitCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {

                        }

                        price = Messages.CalculateCost(quantity, price, discountValue, dppDiscount, vatAmount, luxuryTaxAmount);
                        minimumPrice = PricingCalculator.sey(itemCode, unitCode, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue));
                        discountWarning = comboFiller.ebb(price, minimumPrice, true);
                        if (discountWarning != null && discountWarning != string.Empty)
                        {
                            discountAllowed = false;
                            discountAnswer = MessageBox.Show(discountWarning + StringResolver.sen(-1292012966), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (discountAnswer == DialogResult.OK)
                            {
                                discountAllowed = AccessControl.aop(StringResolver.sen(-1292012943), default(AccessChecker.AccessLevel), true);
                                if (discountAllowed && price <= minimumPrice)
                                {
                                    discountAnswer = MessageBox.Show(Messages.vbc + StringResolver.sen(-1292012966), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                                    if (discountAnswer == DialogResult.OK)
                                    {
                                        discountAllowed = AccessControl.aop(StringResolver.sen(-1292013024), default(AccessChecker.AccessLevel), true);
                                    }
                                }
                            }

                            // The refusal test compares amountPaid, the last price snapshot, with
                            // the computed cost, as in the price branch.
                            if (!(discountAllowed && discountAnswer != DialogResult.Cancel && discountAnswer != DialogResult.Ignore) && amountPaid != price)
                            {
                                hasPendingEdits = false;
                                // savedUnitPrice holds the discount chosen with the item, and it
                                // is what goes back into the discount cell.
                                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), savedUnitPrice);
                            }
                        }


                    }
                    hasPendingEdits = false;
                }
                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                costPrice = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));

                margin = PricingCalculator.sex(netAmount, costPrice, costBasis);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), margin);
            }
            catch (Exception)
            {
            }
            #endregion
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875628)))
        {
            #region Diskon DPP
            // An edit to the dppDiscount cell follows the same path as a discount edit.
            try
            {
                price = Math.Round(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                quantity = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                quantity = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                discountValue = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886))));
                // The typed value is made positive before it enters CalculateNet and
                // CalculateCost.
                dppDiscount = Math.Abs(Convert.ToDecimal(newValue));
                vatAmount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                luxuryTaxAmount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));

                costBasis = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));

                netAmount = Messages.CalculateNet(quantity, price, discountValue, dppDiscount, vatAmount, luxuryTaxAmount);

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), netAmount);

                if (hasPendingEdits)
                {

                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            itemCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
                            unitCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {
                        }

                        price = Messages.CalculateCost(quantity, price, discountValue, dppDiscount, vatAmount, luxuryTaxAmount);
                        minimumPrice = PricingCalculator.sey(itemCode, unitCode, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue));
                        dppWarning = comboFiller.ebb(price, minimumPrice, true);
                        if (dppWarning != null && dppWarning != string.Empty)
                        {
                            dppAllowed = false;
                            dppAnswer = MessageBox.Show(dppWarning + StringResolver.sen(-1292012966), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (dppAnswer == DialogResult.OK)
                            {
                                dppAllowed = AccessControl.aop(StringResolver.sen(-1292012943), default(AccessChecker.AccessLevel), true);
                                if (dppAllowed && price <= minimumPrice)
                                {
                                    dppAnswer = MessageBox.Show(Messages.vbc + StringResolver.sen(-1292012966), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                                    if (dppAnswer == DialogResult.OK)
                                    {
                                        dppAllowed = AccessControl.aop(StringResolver.sen(-1292013024), default(AccessChecker.AccessLevel), true);
                                    }
                                }
                            }

                            if (!(dppAllowed && dppAnswer != DialogResult.Cancel && dppAnswer != DialogResult.Ignore) && amountPaid != price)
                            {
                                hasPendingEdits = false;
                                // The dppDiscount cell is restored from the discount field that
                                // the item branch filled.
                                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628), discount);
                            }
                        }

                    }

                    hasPendingEdits = false;
                }

                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                costPrice = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));

                margin = PricingCalculator.sex(netAmount, costPrice, costBasis);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), margin);
            }
            catch (Exception)
            {
            }
            #endregion
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875691)))
        {
            #region PPN
            // An edit to the vatAmount cell follows the same path, with the typed tax made
            // positive.
            try
            {
                price = Math.Round(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                quantity = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                discountValue = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886))));
                dppDiscount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                vatAmount = Math.Abs(Convert.ToDecimal(newValue));
                luxuryTaxAmount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));

                costBasis = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));

                netAmount = Messages.CalculateNet(quantity, price, discountValue, dppDiscount, vatAmount, luxuryTaxAmount);

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), netAmount);

                if (hasPendingEdits)
                {

                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            itemCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
                            unitCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {
                        }

                        price = Messages.CalculateCost(quantity, price, discountValue, dppDiscount, vatAmount, luxuryTaxAmount);
                        minimumPrice = PricingCalculator.sey(itemCode, unitCode, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue));
                        vatWarning = comboFiller.ebb(price, minimumPrice, true);
                        if (vatWarning != null && vatWarning != string.Empty)
                        {
                            vatAllowed = false;
                            vatAnswer = MessageBox.Show(vatWarning + StringResolver.sen(-1292012966), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (vatAnswer == DialogResult.OK)
                            {
                                vatAllowed = AccessControl.aop(StringResolver.sen(-1292012943), default(AccessChecker.AccessLevel), true);
                                if (vatAllowed && price <= minimumPrice)
                                {
                                    vatAnswer = MessageBox.Show(Messages.vbc + StringResolver.sen(-1292012966), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                                    if (vatAnswer == DialogResult.OK)
                                    {
                                        vatAllowed = AccessControl.aop(StringResolver.sen(-1292013024), default(AccessChecker.AccessLevel), true);
                                    }
                                }
                            }
                            if (!(vatAllowed && vatAnswer != DialogResult.Cancel && vatAnswer != DialogResult.Ignore) && amountPaid != price)
                            {
                                hasPendingEdits = false;
                                // The vatAmount cell is restored from balance, set when the item
                                // was chosen.
                                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691), balance);
                            }
                        }


                    }

                    hasPendingEdits = false;
                }

                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                costPrice = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));

                margin = PricingCalculator.sex(netAmount, costPrice, costBasis);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), margin);
            }
            catch (Exception)
            {
            }
            #endregion
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875758)))
        {
            #region PPNBM
            // An edit to the luxuryTaxAmount cell follows the same path, with the typed tax made
            // positive.
            try
            {
                price = Math.Round(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))), AppSettings.DecimalPlaces);
                quantity = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                discountValue = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886))));
                dppDiscount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                vatAmount = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                luxuryTaxAmount = Math.Abs(Convert.ToDecimal(newValue));

                costBasis = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));

                netAmount = Messages.CalculateNet(quantity, price, discountValue, dppDiscount, vatAmount, luxuryTaxAmount);

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), netAmount);

                if (hasPendingEdits)
                {

                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {

                        try
                        {
                            itemCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
                            unitCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {
                        }

                        price = Messages.CalculateCost(quantity, price, discountValue, dppDiscount, vatAmount, luxuryTaxAmount);
                        minimumPrice = PricingCalculator.sey(itemCode, unitCode, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue));
                        luxuryTaxWarning = comboFiller.ebb(price, minimumPrice, true);
                        if (luxuryTaxWarning != null && luxuryTaxWarning != string.Empty)
                        {
                            luxuryTaxAllowed = false;
                            luxuryTaxAnswer = MessageBox.Show(luxuryTaxWarning + StringResolver.sen(-1292012966), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (luxuryTaxAnswer == DialogResult.OK)
                            {
                                luxuryTaxAllowed = AccessControl.aop(StringResolver.sen(-1292012943), default(AccessChecker.AccessLevel), true);
                                if (luxuryTaxAllowed && price <= minimumPrice)
                                {
                                    luxuryTaxAnswer = MessageBox.Show(Messages.vbc + StringResolver.sen(-1292012966), AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                                    if (luxuryTaxAnswer == DialogResult.OK)
                                    {
                                        luxuryTaxAllowed = AccessControl.aop(StringResolver.sen(-1292013024), default(AccessChecker.AccessLevel), true);
                                    }
                                }
                            }

                            if (!(luxuryTaxAllowed && luxuryTaxAnswer != DialogResult.Cancel && luxuryTaxAnswer != DialogResult.Ignore) && amountPaid != price)
                            {
                                hasPendingEdits = false;
                                // The luxuryTaxAmount cell is restored from grandTotal2, set when
                                // the item was chosen.
                                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758), grandTotal2);
                            }
                        }


                    }
                    hasPendingEdits = false;
                }
                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                costPrice = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));

                margin = PricingCalculator.sex(netAmount, costPrice, costBasis);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), margin);
            }
            catch (Exception)
            {
            }
            #endregion
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875567)))
        {
            #region Harga Pokok
            // A cost edit changes only the margin and the status. The net amount is not
            // recomputed.
            try
            {
                // The net is read from the row and rounded to DecimalPlaces, so the margin
                // reflects the last net any other branch wrote.
                netAmount = Math.Round(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349))), AppSettings.DecimalPlaces);
                // A null tax cell makes ToString throw here, and the empty catch then skips the
                // margin update for this edit.
                taxCode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850)).ToString();

                costBasis = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)));

                // The typed cost is made positive, so -40 is used as 40 for the margin.
                costPrice = Math.Abs(Convert.ToDecimal(newValue));

                margin = PricingCalculator.sex(netAmount, costPrice, costBasis);

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), margin);

                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
            #endregion
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292744732)) || e.Column.FieldName.Equals(StringResolver.sen(-1292660283)))
        {
            #region Tanggal Mulai - Berakhir
            // Editing either date cell changes nothing but the status, following the same new-row
            // rule as the other branches.
            try
            {
                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
            #endregion
        }
        // Reached after any branch, including edits to columns none of the branches match, unless
        // an exception escaped outside the try blocks. Nested calls raised by SetRowCellValue also
        // recalculate before returning here.
        RecalculateTotals();
        // The form is marked dirty for every cell change that reaches this point, even when a
        // refused edit was rolled back.
        isDirty = true;
    }
    //====================================================================================================//
    #endregion
}
