using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class PricingForm : XtraForm
{
    private void OnCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        var price = 0.0M;
        var quantity = 0.0M;
        var unit = "";
        var itemCode = "";
        decimal discount1 = 0, discount2 = 0, discount3 = 0, discount4 = 0;
        var taxCode = "";
        decimal priceLimit = 0, taxRate = 0, subtotal = 0, taxAmount = 0;
        var rowStatus = "";
        var newValue = e.Value;
        var itemType = "";
        var discountMode = "";
        var priceLevel = "";
        var answer = DialogResult.None;
        var itemName = "";
        var itemAttr1 = "";
        var itemAttr2 = "";
        var itemAttr3 = "";
        var itemAttr4 = "";
        var itemAttr5 = "";
        var itemAttr6 = "";
        var message = "";
        var itemValue = 0.0M;
        var taxFlag = "";
        var rowId = -1;
        var rowKey = "";
        decimal netPrice = 0, unitCost = 0;
        var rowNumber = 0;
        try
        {
            rowStatus = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
            priceLevel = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658063)).ToString();
            taxFlag = taxCodeEdit.EditValue.ToString().Trim().ToUpper();
        }
        catch (Exception)
        {
        }
        if (e.Column.FieldName.Equals(StringResolver.sen(-1292764032)))
        {
            itemCode = ProductData.apcs();
            itemName = ProductData.jms();
            unit = ProductData.jmt();
            itemAttr1 = ProductData.jmw();
            price = ProductData.apcv();
            itemType = ProductData.jna();
            itemAttr5 = ProductData.jmu();
            itemAttr6 = ProductData.jmv();
            ProductData.jmr();
            itemAttr2 = ProductData.jmx();
            itemAttr3 = ProductData.jmy();
            itemAttr4 = ProductData.jmz();
            itemValue = ProductData.apcy();
            if (aape.Text.Equals(StringResolver.sen(-1292612818)))
            {
                if (branchCode2.Equals(StringResolver.sen(-1292812448)))
                {
                    taxRate = ProductData.apcz();
                    taxCode = ProductData.jnf();
                }
                else if (branchCode2.Equals(StringResolver.sen(-1292827428)))
                {
                    taxRate = baseAmount;
                    taxCode = defaultRate;
                }
                else if (branchCode2.Equals(StringResolver.sen(-1292827420)))
                {
                    taxRate = journalPoster.GetDocumentTaxRate(codeEdit.Text, out var defaultTaxCode);
                    taxCode = defaultTaxCode;
                }
                else
                {
                    taxRate = AppSettings.DefaultTaxRate;
                    taxCode = AppSettings.DefaultTaxCode;
                }

                taxAmount = 0;
            }
            else if (aape.Text.Equals(StringResolver.sen(-1292730028)))
            {
                taxRate = 0;
                taxAmount = 0;
                taxCode = "";
            }
            else
            {
                taxRate = 0;
                taxAmount = 0;
                taxCode = "";
            }

            ProductData.jmp();
            rowNumber = DataHelper.MaxLineNumber(entryTable);
            quantity = 1;
            try
            {
                if (RateProvider.aqfz())
                {
                    quantity = RateProvider.aqga();
                    RateProvider.agkz(unit, ref price, ref quantity);
                }
                else
                {
                    quantity = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
                }

                rowId = Convert.ToInt32(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230)));
            }
            catch (Exception)
            {
            }

            if (isLocked)
            {
                if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292764961)))
                {
                    price = journalPoster.Calculate(itemCode, accountLookup.EditValue.ToString(), unit, quantity, Convert.ToString(modeCombo.Text),
                        Convert.ToDecimal(amountEdit.EditValue), StringResolver.sen(-1292764961));
                }
                else if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292826700)))
                {
                    price = journalPoster.Calculate(itemCode, accountLookup.EditValue.ToString(), unit, quantity, Convert.ToString(modeCombo.Text),
                        Convert.ToDecimal(amountEdit.EditValue), StringResolver.sen(-1292826700));
                }
                else if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292826852)))
                {
                    price = journalPoster.Calculate(itemCode, accountLookup.EditValue.ToString(), unit, quantity, Convert.ToString(modeCombo.Text),
                        Convert.ToDecimal(amountEdit.EditValue), StringResolver.sen(-1292826852));
                }
                else if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292826836)))
                {
                    price = journalPoster.Calculate(itemCode, accountLookup.EditValue.ToString(), unit, quantity, Convert.ToString(modeCombo.Text),
                        Convert.ToDecimal(amountEdit.EditValue), StringResolver.sen(-1292826836));
                }
            }
            else if (priceLevel.Equals(""))
            {
                price = journalPoster.Calculate(itemCode, accountLookup.EditValue.ToString(), unit, quantity, Convert.ToString(modeCombo.Text),
                    Convert.ToDecimal(amountEdit.EditValue));
            }
            else
            {
                price = journalPoster.Calculate(itemCode, accountLookup.EditValue.ToString(), unit, quantity, Convert.ToString(modeCombo.Text),
                    Convert.ToDecimal(amountEdit.EditValue), priceLevel);
            }

            price = Math.Round(price, AppSettings.DecimalPlaces);
            RateProvider.agkz(unit, ref price, ref quantity);
            comboLoader.ebb(accountLookup.EditValue.ToString(), itemCode, out discountMode, out discount1, out discount2, out discount3, out discount4);
            if (discountMode.Equals(StringResolver.sen(-1292726279)))
            {
                quantityEdit.EditValue = discount1;
                discount1 = 0;
            }

            comboLoader.GetCostBreakdown(itemCode, ledgerCode, unit, GetPriceLevel(), price, ref discount1, ref discount2, ref discount3, ref discount4, taxFlag);
            taxAmount = journalPoster.sex(Messages.CalculateNet(quantity, price, discount1, discount2, discount3, discount4), taxRate, taxCode);
            aajm = true;
            if (aajm)
            {
                if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                {
                    netPrice = Messages.CalculateCost(quantity, price, discount1, discount2, discount3, discount4);
                    priceLimit = journalPoster.sey(itemCode, unit, Convert.ToString(modeCombo.Text), Convert.ToDecimal(amountEdit.EditValue));
                    message = comboLoader.ebb(netPrice, priceLimit, false);
                    if (message != null && message != "")
                    {
                        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        if (netPrice <= priceLimit)
                        {
                            MessageBox.Show(Messages.vbc, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }

                aajm = false;
            }

            unitCost = journalPoster.GetConversion(itemCode, unit, 1);
            rowKey = "";
            if (rowId <= 0)
            {
                aaer++;
                rowNumber++;
                rowKey = StringResolver.sen(-1292815795) + codeEdit.Text + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() +
                         StringResolver.sen(-1292815795) + aaer.ToString();
                if (rowStatus.Equals(""))
                {
                    gridView.SetRowCellValue(e.RowHandle,
                        StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                }

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), rowKey);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), rowNumber);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), itemName);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unit);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202932), itemValue);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), discount1);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628), discount2);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691), discount3);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758), discount4);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), taxRate);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), itemAttr1);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658086), itemAttr2);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658165), itemAttr3);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292663351), itemAttr4);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), itemType);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), itemAttr5);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), itemAttr6);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), "");
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), unitCost);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024), taxCode);
                if (AppSettings.TrackUpdates)
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292744732),
                        DateTime.Now);
                }

                editableColumn.OptionsColumn.AllowEdit = false;
            }
            else
            {
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), itemName);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unit);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202932), itemValue);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), discount1);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628), discount2);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691), discount3);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758), discount4);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), taxRate);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), itemAttr1);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658086), itemAttr2);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292030348), itemAttr3);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292663351), itemAttr4);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), itemType);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), itemAttr5);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), itemAttr6);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), "");
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024), taxCode);
            }

            comboLoader.FillUnits(statusRepository, itemCode);
            selectedTotal = price;
            selectedRate = discount1;
            selectedValue = discount2;
            selectedCost = discount3;
            selectedExtra = discount4;
            selectedKey = unit;
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)))
        {
            try
            {
                price = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle,
                    StringResolver.sen(-1292764141)));
                itemCode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)).ToString();
                unit = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)).ToString();
                quantity = Math.Abs(Convert.ToDecimal(newValue));
                discount1 = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle,
                    StringResolver.sen(-1292874886)));
                discount2 = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle,
                    StringResolver.sen(-1292875628))));
                discount3 = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle,
                    StringResolver.sen(-1292875691))));
                discount4 = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle,
                    StringResolver.sen(-1292875758))));
                itemType = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850)).ToString();
                taxCode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)).ToString();
                if (isLocked)
                {
                    if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292764961)))
                    {
                        price = journalPoster.Calculate(itemCode, accountLookup.EditValue.ToString(), unit, quantity, Convert.ToString(modeCombo.Text),
                            Convert.ToDecimal(amountEdit.EditValue), StringResolver.sen(-1292764961));
                    }
                    else if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292826700)))
                    {
                        price = journalPoster.Calculate(itemCode, accountLookup.EditValue.ToString(), unit, quantity, Convert.ToString(modeCombo.Text),
                            Convert.ToDecimal(amountEdit.EditValue), StringResolver.sen(-1292826700));
                    }
                    else if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292826852)))
                    {
                        price = journalPoster.Calculate(itemCode, accountLookup.EditValue.ToString(), unit, quantity, Convert.ToString(modeCombo.Text),
                            Convert.ToDecimal(amountEdit.EditValue), StringResolver.sen(-1292826852));
                    }
                    else if (AppSettings.PriceLevel.Equals(StringResolver.sen(-1292826836)))
                    {
                        price = journalPoster.Calculate(itemCode, accountLookup.EditValue.ToString(), unit, quantity, Convert.ToString(modeCombo.Text),
                            Convert.ToDecimal(amountEdit.EditValue), StringResolver.sen(-1292826836));
                    }
                }
                else if (priceLevel.Equals(""))
                {
                    if (journalPoster.appk(itemCode).Equals(StringResolver.sen(-1292826852)))
                    {
                        price = journalPoster.Calculate(itemCode, accountLookup.EditValue.ToString(), unit, quantity, Convert.ToString(modeCombo.Text),
                            Convert.ToDecimal(amountEdit.EditValue));
                    }
                }
                else if (priceLevel.Equals(StringResolver.sen(-1292826852)))
                {
                    price = journalPoster.Calculate(itemCode, accountLookup.EditValue.ToString(), unit, quantity, Convert.ToString(modeCombo.Text),
                        Convert.ToDecimal(amountEdit.EditValue), priceLevel);
                }

                price = Math.Round(price, AppSettings.DecimalPlaces);
                subtotal = Messages.CalculateNet(quantity, price, discount1, discount2, discount3, discount4);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), subtotal);
                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle,
                        StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                taxRate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle,
                    StringResolver.sen(-1292875567)));
                taxAmount = journalPoster.sex(subtotal, taxRate, taxCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292219442)))
        {
            try
            {
                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle,
                        StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292763996)))
        {
            try
            {
                price = Math.Round(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))),
                    AppSettings.DecimalPlaces);
                quantity = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                discount1 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886))));
                discount2 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                discount3 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                discount4 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));
                selectedTotal = price;
                if (aajm)
                {
                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            itemCode = Convert.ToString(gridView.GetRowCellValue(
                                e.RowHandle, StringResolver.sen(-1292764032)));
                            unit = Convert.ToString(newValue);
                        }
                        catch (Exception)
                        {
                        }

                        price = Messages.CalculateCost(quantity, price, discount1, discount2, discount3, discount4);
                        priceLimit = journalPoster.sey(itemCode, unit, Convert.ToString(modeCombo.Text), Convert.ToDecimal(amountEdit.EditValue));
                        message = comboLoader.ebb(price, priceLimit, true);
                        if (message != null && message != "")
                        {
                            answer = MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Question);
                            if (answer == DialogResult.OK && price <= priceLimit)
                            {
                                answer = MessageBox.Show(Messages.vbc, AppInfo.ProductName, MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Asterisk);
                            }

                            if (answer == DialogResult.Cancel || answer == DialogResult.Ignore)
                            {
                                if (selectedTotal != price)
                                {
                                    aajm = false;
                                    gridView.SetRowCellValue(e.RowHandle,
                                        StringResolver.sen(-1292763996), selectedKey);
                                    gridView.SetRowCellValue(e.RowHandle,
                                        StringResolver.sen(-1292764141), selectedTotal);
                                    gridView.SetRowCellValue(e.RowHandle,
                                        StringResolver.sen(-1292874886), selectedRate);
                                    gridView.SetRowCellValue(e.RowHandle,
                                        StringResolver.sen(-1292875628), selectedValue);
                                    gridView.SetRowCellValue(e.RowHandle,
                                        StringResolver.sen(-1292875691), selectedCost);
                                    gridView.SetRowCellValue(e.RowHandle,
                                        StringResolver.sen(-1292875758), selectedExtra);
                                }
                            }
                        }
                    }

                    aajm = false;
                }

                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle,
                        StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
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
                price = Math.Abs(Convert.ToDecimal(newValue));
                price = Math.Round(price, AppSettings.DecimalPlaces);
                quantity = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                discount1 = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle,
                    StringResolver.sen(-1292874886)));
                discount2 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                discount3 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                discount4 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));
                taxCode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)).ToString();
                subtotal = Messages.CalculateNet(quantity, price, discount1, discount2, discount3, discount4);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), subtotal);
                if (aajm)
                {
                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            itemCode = Convert.ToString(gridView.GetRowCellValue(
                                e.RowHandle, StringResolver.sen(-1292764032)));
                            unit = Convert.ToString(gridView.GetRowCellValue(
                                e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {
                        }

                        price = Messages.CalculateCost(quantity, price, discount1, discount2, discount3, discount4);
                        priceLimit = journalPoster.sey(itemCode, unit, Convert.ToString(modeCombo.Text), Convert.ToDecimal(amountEdit.EditValue));
                        message = comboLoader.ebb(price, priceLimit, true);
                        if (message != null && message != "")
                        {
                            answer = MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (answer == DialogResult.OK && price <= priceLimit)
                            {
                                answer = MessageBox.Show(Messages.vbc, AppInfo.ProductName, MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Asterisk);
                            }

                            if (answer == DialogResult.Cancel || answer == DialogResult.Ignore)
                            {
                                if (selectedTotal != price)
                                {
                                    aajm = false;
                                    gridView.SetRowCellValue(e.RowHandle,
                                        StringResolver.sen(-1292764141), selectedTotal);
                                }
                            }
                        }
                    }

                    aajm = false;
                }

                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle,
                        StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                taxRate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle,
                    StringResolver.sen(-1292875567)));
                taxAmount = journalPoster.sex(subtotal, taxRate, taxCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292874886)))
        {
            try
            {
                price = Math.Round(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))),
                    AppSettings.DecimalPlaces);
                quantity = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                discount1 = Math.Abs(Convert.ToDecimal(newValue));
                discount2 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                discount3 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                discount4 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));
                taxCode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)).ToString();
                subtotal = Messages.CalculateNet(quantity, price, discount1, discount2, discount3, discount4);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), subtotal);
                if (aajm)
                {
                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            itemCode = Convert.ToString(gridView.GetRowCellValue(
                                e.RowHandle, StringResolver.sen(-1292764032)));
                            unit = Convert.ToString(gridView.GetRowCellValue(
                                e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {
                        }

                        price = Messages.CalculateCost(quantity, price, discount1, discount2, discount3, discount4);
                        priceLimit = journalPoster.sey(itemCode, unit, Convert.ToString(modeCombo.Text), Convert.ToDecimal(amountEdit.EditValue));
                        message = comboLoader.ebb(price, priceLimit, true);
                        if (message != null && message != "")
                        {
                            answer = MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (answer == DialogResult.OK && price <= priceLimit)
                            {
                                answer = MessageBox.Show(Messages.vbc, AppInfo.ProductName, MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Asterisk);
                            }

                            if (answer == DialogResult.Cancel || answer == DialogResult.Ignore)
                            {
                                if (selectedTotal != price)
                                {
                                    aajm = false;
                                    gridView.SetRowCellValue(e.RowHandle,
                                        StringResolver.sen(-1292874886), selectedRate);
                                }
                            }
                        }
                    }

                    aajm = false;
                }

                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle,
                        StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                taxRate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle,
                    StringResolver.sen(-1292875567)));
                taxAmount = journalPoster.sex(subtotal, taxRate, taxCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875628)))
        {
            try
            {
                price = Math.Round(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))),
                    AppSettings.DecimalPlaces);
                quantity = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                discount1 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886))));
                discount2 = Math.Abs(Convert.ToDecimal(newValue));
                discount3 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                discount4 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));
                taxCode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)).ToString();
                subtotal = Messages.CalculateNet(quantity, price, discount1, discount2, discount3, discount4);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), subtotal);
                if (aajm)
                {
                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            itemCode = Convert.ToString(gridView.GetRowCellValue(
                                e.RowHandle, StringResolver.sen(-1292764032)));
                            unit = Convert.ToString(gridView.GetRowCellValue(
                                e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {
                        }

                        price = Messages.CalculateCost(quantity, price, discount1, discount2, discount3, discount4);
                        priceLimit = journalPoster.sey(itemCode, unit, Convert.ToString(modeCombo.Text), Convert.ToDecimal(amountEdit.EditValue));
                        message = comboLoader.ebb(price, priceLimit, true);
                        if (message != null && message != "")
                        {
                            answer = MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (answer == DialogResult.OK && price <= priceLimit)
                            {
                                answer = MessageBox.Show(Messages.vbc, AppInfo.ProductName, MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Asterisk);
                            }

                            if (answer == DialogResult.Cancel || answer == DialogResult.Ignore)
                            {
                                if (selectedTotal != price)
                                {
                                    aajm = false;
                                    gridView.SetRowCellValue(e.RowHandle,
                                        StringResolver.sen(-1292875628), selectedValue);
                                }
                            }
                        }
                    }

                    aajm = false;
                }

                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle,
                        StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                taxRate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle,
                    StringResolver.sen(-1292875567)));
                taxAmount = journalPoster.sex(subtotal, taxRate, taxCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875691)))
        {
            try
            {
                price = Math.Round(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))),
                    AppSettings.DecimalPlaces);
                quantity = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                discount1 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886))));
                discount2 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                discount3 = Math.Abs(Convert.ToDecimal(newValue));
                discount4 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875758))));
                taxCode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)).ToString();
                subtotal = Messages.CalculateNet(quantity, price, discount1, discount2, discount3, discount4);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), subtotal);
                if (aajm)
                {
                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            itemCode = Convert.ToString(gridView.GetRowCellValue(
                                e.RowHandle, StringResolver.sen(-1292764032)));
                            unit = Convert.ToString(gridView.GetRowCellValue(
                                e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {
                        }

                        price = Messages.CalculateCost(quantity, price, discount1, discount2, discount3, discount4);
                        priceLimit = journalPoster.sey(itemCode, unit, Convert.ToString(modeCombo.Text), Convert.ToDecimal(amountEdit.EditValue));
                        message = comboLoader.ebb(price, priceLimit, true);
                        if (message != null && message != "")
                        {
                            answer = MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (answer == DialogResult.OK && price <= priceLimit)
                            {
                                answer = MessageBox.Show(Messages.vbc, AppInfo.ProductName, MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Asterisk);
                            }

                            if (answer == DialogResult.Cancel || answer == DialogResult.Ignore)
                            {
                                if (selectedTotal != price)
                                {
                                    aajm = false;
                                    gridView.SetRowCellValue(e.RowHandle,
                                        StringResolver.sen(-1292875691), selectedCost);
                                }
                            }
                        }
                    }

                    aajm = false;
                }

                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle,
                        StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                taxRate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle,
                    StringResolver.sen(-1292875567)));
                taxAmount = journalPoster.sex(subtotal, taxRate, taxCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875758)))
        {
            try
            {
                price = Math.Round(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141))),
                    AppSettings.DecimalPlaces);
                quantity = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                discount1 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886))));
                discount2 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875628))));
                discount3 = Math.Abs(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875691))));
                discount4 = Math.Abs(Convert.ToDecimal(newValue));
                taxCode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)).ToString();
                subtotal = Messages.CalculateNet(quantity, price, discount1, discount2, discount3, discount4);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), subtotal);
                if (aajm)
                {
                    if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        try
                        {
                            itemCode = Convert.ToString(gridView.GetRowCellValue(
                                e.RowHandle, StringResolver.sen(-1292764032)));
                            unit = Convert.ToString(gridView.GetRowCellValue(
                                e.RowHandle, StringResolver.sen(-1292763996)));
                        }
                        catch (Exception)
                        {
                        }

                        price = Messages.CalculateCost(quantity, price, discount1, discount2, discount3, discount4);
                        priceLimit = journalPoster.sey(itemCode, unit, Convert.ToString(modeCombo.Text), Convert.ToDecimal(amountEdit.EditValue));
                        message = comboLoader.ebb(price, priceLimit, true);
                        if (message != null && message != "")
                        {
                            answer = MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (answer == DialogResult.OK && price <= priceLimit)
                            {
                                answer = MessageBox.Show(Messages.vbc, AppInfo.ProductName, MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Asterisk);
                            }

                            if (answer == DialogResult.Cancel || answer == DialogResult.Ignore)
                            {
                                if (selectedTotal != price)
                                {
                                    aajm = false;
                                    gridView.SetRowCellValue(e.RowHandle,
                                        StringResolver.sen(-1292875758), selectedExtra);
                                }
                            }
                        }
                    }

                    aajm = false;
                }

                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle,
                        StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }

                taxRate = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle,
                    StringResolver.sen(-1292875567)));
                taxAmount = journalPoster.sex(subtotal, taxRate, taxCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875567)))
        {
            try
            {
                subtotal = Math.Round(
                    Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349))),
                    AppSettings.DecimalPlaces);
                itemType = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850)).ToString();
                taxCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle,
                    StringResolver.sen(-1292745024)));
                taxRate = Math.Abs(Convert.ToDecimal(newValue));
                taxAmount = journalPoster.sex(subtotal, taxRate, taxCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle,
                        StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292744732)) ||
                 e.Column.FieldName.Equals(StringResolver.sen(-1292660283)))
        {
            try
            {
                if (!rowStatus.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle,
                        StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }

        UpdateTotals();
        needsRefresh = true;
    }
}
