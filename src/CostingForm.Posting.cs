/*
 * Checks scanned items against cached order lines, then builds a posting by queuing commands on
 * one BatchWriter passed by ref through every step. The steps release earlier delivery items, post
 * item lines through PricingCalculator, write journal lines for adjustment kinds, recompute four
 * discount amounts, and insert or update header and detail records. The lineCounter field numbers
 * journal lines across calls, and runningDiscountTotal is added to in PostAdjustmentEntries and
 * subtracted in UpdateDiscounts, so that posting must run first for percent discounts to see it.
 * LoadRecord fills the controls and fields, then calls the header, ledger, summary, group and item
 * loaders and switches the form to View mode.
 */
using System;
using System.Data;
using System.Windows.Forms;

public sealed partial class CostingForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Returns 0 to let posting go on and 1 to stop it. A null cachedRows or no mismatches gives 0.
    /// On mismatches with confirm false, a warning is shown (unless importing) and 1 is returned.
    /// With confirm true, the answer decides: Yes gives 0 and No gives 1.
    /// </summary>
    private int CheckUnscannedItems(bool confirm)
    {
        String message = "";
        int quantity, result, mismatchCount;
        String itemName = string.Empty;
        message = "";
        string itemCode = string.Empty;
        int scannedCount;
        Decimal conversionFactor;
        conversionFactor = 0;
        result = 0;
        scannedCount = 0;
        mismatchCount = 0;
        if (cachedRows == null)
        {
            return 0;
        }
        message = "<b>Item Ditemukan Belum Discan: </b><br />";
        foreach (DataRow dr in cachedRows.Rows)
        {
            // quantity is reset for each row so no value carries over from the previous row.
            quantity = 0;
            itemCode = DataHelper.ReadString(dr["KD_BRG"]);
            quantity = DataHelper.ReadInt(dr["QTY_ITEM"]);
            itemName = DataHelper.ReadString(dr[StringResolver.GetString(-1292764032)]);
            DataHelper.ReadString(dr["NetOrdersQty"]);
            conversionFactor = DataHelper.ReadDecimal(dr["NetUOMConvFactor"]);
            // Expected count is the ordered quantity times the unit conversion factor, e.g.
            // QTY_ITEM 3 with factor 12 expects 36. Convert.ToInt32 rounds a decimal factor to the
            // nearest integer, with halves going to even, so 2.5 becomes 2 before multiplying.
            quantity = quantity * System.Convert.ToInt32(conversionFactor);
            // Only rows flagged "P" are compared; all other rows never count as mismatches.
            if (DataHelper.ReadString(dr["FLAG_DEL"]).Equals("P"))
            {
                // Each itemTable row with the same item code counts as one. If 30 such rows exist
                // against an expected 36, the row is listed and counted as a mismatch.
                scannedCount = CountItemCode(itemCode);
                if (quantity != scannedCount)
                {
                    // The listed line shows the item name and the row's QTY value, not the
                    // converted quantity used in the comparison.
                    message = message + " - " + itemName + " (" + DataHelper.ReadString(dr["QTY"]) + StringResolver.GetString(-1292192566);
                    mismatchCount++;
                }
            }
        }
        // The question is appended only when confirm is true, so a plain warning has no Yes/No
        // prompt text.
        message += "<br />";
        if (confirm)
        {
            message += "Lanjutkan Posting?";
        }
        if (mismatchCount > 0)
        {
            if (!confirm)
            {
                // In import mode the dialog is suppressed, but the result is still 1, so posting
                // stops without any message.
                if (!isImport)
                {
                    MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                result = 1;
            }
            else
            {
                if (MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    result = 0;
                }
                else
                {
                    result = 1;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Linear scan over itemTable counting rows whose KD_BRG equals the code exactly. String.Equals
    /// is ordinal and case-sensitive, and no match returns 0.
    /// </summary>
    private int CountItemCode(String code)
    {
        int count = 0;
        foreach (Object dr in itemTable.Rows)
        {
            if (DataHelper.ReadString(((DataRow)dr)["KD_BRG"]).Equals(code))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Same scan as CountItemCode, but matched on ITEM_ID. It gives the number of itemTable rows
    /// carrying that exact id.
    /// </summary>
    private int CountItemId(String itemId)
    {
        int count = 0;
        foreach (Object dr in itemTable.Rows)
        {
            if (DataHelper.ReadString(((DataRow)dr)["ITEM_ID"]).Equals(itemId))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Selects the rows tied to a delivery number and hands each to PricingCalculator.ReleaseItem
    /// on the same batch. A positive return from the select ends the method before any row is
    /// released.
    /// </summary>
    private void ReleaseDeliveryItems(String deliveryNo, ref BatchWriter batch)
    {
        string query = string.Empty;
        String storeCode = string.Empty;
        query = StringResolver.GetString(-1292027411);
        DataTable table = null;
        batch.Command(BatchOperation.SELECT);
        batch.Command(query);
        batch.AddParameter("@DELIVERY_NO", deliveryNo);

        // The select result fills table through the ref argument; the loop below depends on that
        // filled table.
        if (batch.Command(ref table) > 0)
        {
            return;
        }
        foreach (DataRow dr in table.Rows)
        {
            storeCode = DataHelper.ReadString(dr["KODE_TOKO"]);
            String itemCode = DataHelper.ReadString(dr["KD_BRG"]);

            // The first argument joins store code, " -" and item code, so store "T01" and item
            // "A9" give "T01 -A9".
            PricingCalculator.ReleaseItem(storeCode + " -" + itemCode, DataHelper.ReadString(dr["DELIVERY_NO"]), DataHelper.ReadString(dr[StringResolver.GetString(-1292764032)]), ref batch);
        }
    }

    /// <summary>
    /// Returns 0 at once for an import that is not a return, and -1 when a New document has a row
    /// that fails the line-code test. Otherwise every itemTable row is posted and 0 is returned.
    /// Calls queued on the batch before a -1 return stay queued.
    /// </summary>
    private int WriteReleaseOrder(ref BatchWriter batch)
    {
        if (isImport && !isReturn)
        {
            return 0;
        }
        string documentCode = string.Empty;
        string storeCode = string.Empty;
        String lineCode = string.Empty;
        if (isReturn)
        {
            // In return mode one DELETE keyed on the row's store code is built and executed per
            // itemTable row. Rows sharing a store code therefore run the same delete more than
            // once.
            foreach (Object dr in itemTable.Rows)
            {
                storeCode = DataHelper.ReadString(((DataRow)dr)["KODE_TOKO"]);
                batch.Command(BatchOperation.DELETE, StringResolver.GetString(-1292534099));
                batch.Command(StringResolver.GetString(-1292534693), StringResolver.GetString(-1292828373), storeCode, StringResolver.GetString(-1292827653));
                batch.Execute();
            }
        }

        // When editing, the earlier delivery items are released first (only in stock mode 0), and
        // the status is set to "P" keyed by documentNumber. This happens before the rows are
        // posted again below.
        if (editMode == DataHelper.EditMode.Edit)
        {
            documentCode = documentNumber;
            if ((int)AppSettings.StockMode == 0)
            {
                ReleaseDeliveryItems(documentCode, ref batch);
            }
            PricingCalculator.UpdateStatus(documentCode, companyCode2, "P", ref batch);
        }

        foreach (DataRow dr in itemTable.Rows)
        {
            // documentCode is reset from codeEdit on every row, replacing the documentNumber value
            // used in the edit branch above.
            documentCode = codeEdit.Text.Trim();
            storeCode = DataHelper.ReadString(dr["KODE_TOKO"]);
            // Rows that pass this column test get a line code of document code plus item code,
            // e.g. "D100" and "A9" give "D100A9". Other rows use the bare item code.
            if (DataHelper.ReadString(dr[StringResolver.GetString(-1292789343)]).Equals(StringResolver.GetString(-1292793909)))
            {
                lineCode = documentCode + DataHelper.ReadString(dr["KD_BRG"]);
            }
            else
            {
                // A New document may not contain a row that fails the test. A message is shown and
                // -1 stops posting partway through the rows.
                if (editMode == DataHelper.EditMode.New)
                {
                    MessageBox.Show(StringResolver.GetString(-1292023524), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return -1;
                }
                lineCode = DataHelper.ReadString(dr["KD_BRG"]);
            }
            // The stock-side Post call runs only in stock mode 0; the second Post call below runs
            // for every row in every mode.
            if ((int)AppSettings.StockMode == 0)
            {
                PricingCalculator.Post(storeCode, lineCode, documentCode, orderDate.DateTime, companyCode2, categoryCombo.EditValue.ToString(),
                    DataHelper.ReadString(dr[StringResolver.GetString(-1292764032)]),
                    DataHelper.ReadDecimal(dr[StringResolver.GetString(-1292764141)]),
                    ref batch);
            }
            PricingCalculator.Post(storeCode, DataHelper.ReadString(dr[StringResolver.GetString(-1292764032)]), lineCode,
                DataHelper.ReadString(dr["ITEM_ID"]), null, documentCode, companyCode2,
                StringResolver.GetString(-1292826692), ref batch);
        }

        return 0;
    }

    /// <summary>
    /// Writes journal lines for one adjustment kind. The kind picks the key column and table to
    /// read; five kinds are recognised, and any other leaves both names empty. The first two kinds
    /// take their amount from PricingCalculator.Post; the rest use the amount column of the row,
    /// optionally reduced.
    /// </summary>
    private void PostAdjustmentEntries(ref BatchWriter batch, String reference, String kind, String description, DateTime date)
    {
        string keyColumn = string.Empty;
        string tableName = string.Empty;
        if (kind.Equals(StringResolver.GetString(-1292804116)))
        {
            keyColumn = StringResolver.GetString(-1292507306);
            tableName = StringResolver.GetString(-1292507295);
        }
        else if (kind.Equals(StringResolver.GetString(-1292813270)))
        {
            keyColumn = StringResolver.GetString(-1292507277);
            tableName = StringResolver.GetString(-1292507295);
        }
        else if (kind.Equals(StringResolver.GetString(-1292507371)))
        {
            keyColumn = StringResolver.GetString(-1292507368);
            tableName = StringResolver.GetString(-1292507334);
        }
        else if (kind.Equals(StringResolver.GetString(-1292507960)))
        {
            keyColumn = StringResolver.GetString(-1292507937);
            tableName = StringResolver.GetString(-1292507913);
        }
        else if (kind.Equals(StringResolver.GetString(-1292507907)))
        {
            keyColumn = StringResolver.GetString(-1292508018);
            tableName = StringResolver.GetString(-1292507986);
        }

        string code = codeEdit.Text.Trim();
        string query;
        // The third and fourth kinds use a different query template from the others; the key
        // column and table name are concatenated into the text.
        if (kind.Equals(StringResolver.GetString(-1292507371)) || kind.Equals(StringResolver.GetString(-1292507960)))
        {
            query = StringResolver.GetString(-1292027480) + keyColumn + StringResolver.GetString(-1292207232) + tableName + StringResolver.GetString(-1292027585) + keyColumn;
        }
        else
        {
            query = StringResolver.GetString(-1292207597) + keyColumn + StringResolver.GetString(-1292207232) + tableName + StringResolver.GetString(-1292207301) + keyColumn;
        }

        DataTable table = null;
        batch.Command(BatchOperation.SELECT);
        batch.Command(query);
        batch.AddParameter("DELIVERY_NO", code);
        // A positive return from the select ends the method with no journal lines written.
        if (batch.Command(ref table) > 0)
        {
            return;
        }
        foreach (DataRow row in table.Rows)
        {
            decimal amount = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292507873)]);
            string accountCode = DataHelper.ReadString(row[StringResolver.GetString(-1292507858)]);
            // For the first two kinds the amount read from the row is not used; the posted amount
            // comes from PricingCalculator.Post and is journalled only when above zero.
            if (kind.Equals(StringResolver.GetString(-1292804116)) || kind.Equals(StringResolver.GetString(-1292813270)))
            {
                decimal lineAmount = PricingCalculator.Post(code, typeCombo.Text, Convert.ToDecimal(rateEdit.EditValue), accountCode, kind, ref batch);
                if (lineAmount > 0)
                {
                    // For the second kind the account is replaced by the category's account,
                    // either when the separate-return setting is on or when companyCode2 is the
                    // consignment type.
                    if ((AppSettings.SeparateReturnAccount && kind.Equals(StringResolver.GetString(-1292813270)))
                        || (companyCode2.Equals(AccountTypes.Consignment) && kind.Equals(StringResolver.GetString(-1292813270))))
                    {
                        accountCode = JournalService.GetAccount(categoryCombo.EditValue.ToString());
                    }
                    // lineCounter is incremented before each WriteLine, so journal line numbers
                    // keep counting across calls to this method.
                    lineCounter++;
                    JournalService.WriteLine(accountCode, lineAmount, description, lineCounter, code,
                        StringResolver.GetString(-1292826708), date, StringResolver.GetString(-1292814171), reference,
                        Convert.ToString(descriptionEdit.EditValue), Convert.ToString(typeCombo.EditValue),
                        Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.JournalSource, string.Empty, ref batch);
                }
                // The first kind adds every posted amount to runningDiscountTotal, including zero
                // or negative ones that were not journalled. UpdateDiscounts later subtracts this
                // total.
                if (kind.Equals(StringResolver.GetString(-1292804116)))
                {
                    runningDiscountTotal += lineAmount;
                }
            }
            else if (amount > 0)
            {
                if (actionCombo.Text.Equals(StringResolver.GetString(-1292612818)))
                {
                    decimal percent = Convert.ToDecimal(percentEdit.EditValue);
                    if (percent > 0)
                    {
                        // Percent reduction, e.g. 10 percent of 1,000 gives 100, leaving 900.
                        // Math.Round here uses banker's rounding to AppSettings.DecimalPlaces.
                        decimal reduction = percent / 100 * amount;
                        amount -= Math.Round(reduction, AppSettings.DecimalPlaces);
                    }
                    if (kind.Equals(StringResolver.GetString(-1292507371)) || kind.Equals(StringResolver.GetString(-1292507960)))
                    {
                        decimal rate = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292745129)]);
                        string unit = DataHelper.ReadString(row[StringResolver.GetString(-1292657885)]);
                        // The deduction is computed from the amount before it is rounded again,
                        // and is subtracted only when the row rate is above zero.
                        decimal deduction = PricingCalculator.CalculateDeduction(amount, rate, unit);
                        amount = Math.Round(amount, AppSettings.DecimalPlaces);
                        if (rate > 0)
                        {
                            amount -= deduction;
                        }
                    }
                }
                // The final rounding is away from zero, unlike the earlier default rounding to
                // even. For example, 2.345 at two places gives 2.35 here but 2.34 with to-even
                // rounding.
                amount = Math.Round(amount, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
                lineCounter++;
                JournalService.WriteLine(accountCode, amount, description, lineCounter, code,
                    StringResolver.GetString(-1292826708), date, StringResolver.GetString(-1292814171), reference,
                    Convert.ToString(descriptionEdit.EditValue), Convert.ToString(typeCombo.EditValue),
                    Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.JournalSource, string.Empty, ref batch);
            }
        }
    }

    /// <summary>
    /// For each of the four discount slots whose type is 5, the amount is recomputed: a percent of
    /// (base amount minus runningDiscountTotal), clamped at 0, or the fixed value. Other slots keep
    /// their current amount, for example as loaded by LoadRecord. All four are then written in one
    /// UPDATE.
    /// </summary>
    private void UpdateDiscounts(ref BatchWriter batch)
    {
        if (discount1Type == 5)
        {
            if (discount1IsPercent == 1)
            {
                // Example: base 1,000,000 with runningDiscountTotal 200,000 and a 5 percent
                // discount gives 40,000. If the running total is larger than the base, the
                // negative result becomes 0.
                amountOne = discount1Value / 100 * (Convert.ToDecimal(baseAmountEdit.EditValue) - runningDiscountTotal);
                if (amountOne < 0)
                {
                    amountOne = 0;
                }
            }
            else
            {
                amountOne = discount1Value;
            }
        }
        if (discount2Type == 5)
        {
            if (discount2IsPercent == 1)
            {
                amountTwo = discount2Value / 100 * (Convert.ToDecimal(baseAmountEdit.EditValue) - runningDiscountTotal);
                if (amountTwo < 0)
                {
                    amountTwo = 0;
                }
            }
            else
            {
                amountTwo = discount2Value;
            }
        }
        if (discount3Type == 5)
        {
            if (discount3IsPercent == 1)
            {
                amountThree = discount3Value / 100 * (Convert.ToDecimal(baseAmountEdit.EditValue) - runningDiscountTotal);
                if (amountThree < 0)
                {
                    amountThree = 0;
                }
            }
            else
            {
                amountThree = discount3Value;
            }
        }
        if (discount4Type == 5)
        {
            if (discount4IsPercent == 1)
            {
                amountFour = discount4Value / 100 * (Convert.ToDecimal(baseAmountEdit.EditValue) - runningDiscountTotal);
                if (amountFour < 0)
                {
                    amountFour = 0;
                }
            }
            else
            {
                amountFour = discount4Value;
            }
        }
        String code = codeEdit.Text.Trim();
        batch.Command(BatchOperation.UPDATE, StringResolver.GetString(-1292880392));
        batch.AddParameter(StringResolver.GetString(-1292209358), amountOne);
        batch.AddParameter(StringResolver.GetString(-1292209980), amountTwo);
        batch.AddParameter(StringResolver.GetString(-1292209962), amountThree);
        batch.AddParameter(StringResolver.GetString(-1292209960), amountFour);
        // The update is keyed by the trimmed codeEdit text, so it must run while codeEdit holds
        // the document code.
        batch.Command(StringResolver.GetString(-1292817311), StringResolver.GetString(-1292828373), code, String.Empty);
        batch.Execute();
    }

    /// <summary>
    /// Saves the header, then the detail record. An empty headerCode means insert with a newly
    /// generated code; otherwise it is an update keyed by headerCode.
    /// </summary>
    private void SaveHeader(String shipNumber, String detailCode, ref BatchWriter batch)
    {
        if (headerCode.Trim().Equals(string.Empty))
        {
            // The generated code is stored in headerCode before the insert, so a later call on the
            // same form takes the update branch.
            headerCode = comboFiller.NextCode(StringResolver.GetString(-1292881308), StringResolver.GetString(-1292771887));
            batch.Command(BatchOperation.INSERT, StringResolver.GetString(-1292881308));
            batch.AddParameter(StringResolver.GetString(-1292771887), headerCode);
            // The shared header parameters are added first and the optional extras after; the
            // insert alone also carries the office code.
            AddHeaderParameters(ref batch);
            batch.AddParameter(StringResolver.GetString(-1292883443), AppSettings.OfficeCode);
            AddExtraParameters(ref batch);
            batch.Execute();
        }
        else
        {
            batch.Command(BatchOperation.UPDATE, StringResolver.GetString(-1292881308));
            AddHeaderParameters(ref batch);
            AddExtraParameters(ref batch);
            batch.Command(StringResolver.GetString(-1292771887), StringResolver.GetString(-1292828373), headerCode, StringResolver.GetString(-1292827653));
            batch.Execute();
        }

        // The detail is inserted when detailCode does not exist yet or the form is New, and the
        // method then returns. Otherwise the update below is keyed by documentNumber, not by
        // detailCode.
        if (!comboFiller.Exists(detailCode) || editMode == DataHelper.EditMode.New)
        {
            batch.Command(BatchOperation.INSERT, StringResolver.GetString(-1292880809));
            batch.AddParameter(StringResolver.GetString(-1292880829), detailCode);
            batch.AddParameter(StringResolver.GetString(-1292880925), headerCode);
            batch.AddParameter(StringResolver.GetString(-1292431137), detailType);
            batch.AddParameter(StringResolver.GetString(-1292430556), detailCount);
            batch.AddParameter(StringResolver.GetString(-1292430529), detailText);
            batch.AddParameter(StringResolver.GetString(-1292430549), detailAmount1);
            batch.AddParameter(StringResolver.GetString(-1292032353), detailAmount2);
            batch.AddParameter(StringResolver.GetString(-1292878778), detailAmount3);
            batch.AddParameter(StringResolver.GetString(-1292431167), detailValue);
            // These three columns are set with fixed values on insert only; the update leaves them
            // out.
            batch.AddParameter(StringResolver.GetString(-1292038097), StringResolver.GetString(-1292499843));
            batch.AddParameter(StringResolver.GetString(-1292038083), string.Empty);
            batch.AddParameter(StringResolver.GetString(-1292037682), string.Empty);
            batch.AddParameter(StringResolver.GetString(-1292034513), detailNote);
            batch.Execute();
            return;
        }

        batch.Command(BatchOperation.UPDATE, StringResolver.GetString(-1292880809));
        batch.AddParameter(StringResolver.GetString(-1292880829), detailCode);
        batch.AddParameter(StringResolver.GetString(-1292880925), headerCode);
        batch.AddParameter(StringResolver.GetString(-1292431137), detailType);
        // In Edit mode a negative detailCount is replaced by originalDetailCount, e.g. -1 writes
        // back the count LoadHeader read.
        if (editMode == DataHelper.EditMode.Edit && detailCount < 0)
        {
            batch.AddParameter(StringResolver.GetString(-1292430556), originalDetailCount);
        }
        else
        {
            batch.AddParameter(StringResolver.GetString(-1292430556), detailCount);
        }
        batch.AddParameter(StringResolver.GetString(-1292430529), detailText);
        batch.AddParameter(StringResolver.GetString(-1292430549), detailAmount1);
        batch.AddParameter(StringResolver.GetString(-1292032353), detailAmount2);
        batch.AddParameter(StringResolver.GetString(-1292878778), detailAmount3);
        batch.AddParameter(StringResolver.GetString(-1292431167), detailValue);
        batch.AddParameter(StringResolver.GetString(-1292034513), detailNote);
        batch.Command(StringResolver.GetString(-1292880829), StringResolver.GetString(-1292828373), documentNumber, string.Empty);
        batch.Execute();
    }

    /// <summary>
    /// Adds the lookup value and the seven header values. Their column names match those LoadHeader
    /// reads back into the same fields.
    /// </summary>
    private void AddHeaderParameters(ref BatchWriter batch)
    {
        batch.AddParameter(StringResolver.GetString(-1292032370), itemLookup.EditValue);
        batch.AddParameter(StringResolver.GetString(-1292670627), headerValue1);
        batch.AddParameter(StringResolver.GetString(-1292670610), headerValue2);
        batch.AddParameter(StringResolver.GetString(-1292670605), headerValue3);
        batch.AddParameter(StringResolver.GetString(-1292659573), headerValue4);
        batch.AddParameter(StringResolver.GetString(-1292659674), headerValue5);
        batch.AddParameter(StringResolver.GetString(-1292659657), headerValue6);
        batch.AddParameter(StringResolver.GetString(-1292670551), headerValue7);
    }

    /// <summary>
    /// Each extra field is added only when it is neither null nor empty, so the parameter list
    /// varies from save to save.
    /// </summary>
    private void AddExtraParameters(ref BatchWriter batch)
    {
        if (!string.IsNullOrEmpty(extraField1))
        {
            batch.AddParameter(StringResolver.GetString(-1292659560), extraField1);
        }
        if (!string.IsNullOrEmpty(extraField2))
        {
            batch.AddParameter(StringResolver.GetString(-1292659532), extraField2);
        }
        if (!string.IsNullOrEmpty(extraField3))
        {
            batch.AddParameter(StringResolver.GetString(-1292659594), extraField3);
        }
        if (!string.IsNullOrEmpty(extraField4))
        {
            batch.AddParameter(StringResolver.GetString(-1292659711), extraField4);
        }
        if (!string.IsNullOrEmpty(extraField5))
        {
            batch.AddParameter(StringResolver.GetString(-1292659634), extraField5);
        }
        if (!string.IsNullOrEmpty(extraField6))
        {
            batch.AddParameter(StringResolver.GetString(-1292659619), extraField6);
        }
        if (!string.IsNullOrEmpty(extraField7))
        {
            batch.AddParameter(StringResolver.GetString(-1292659262), extraField7);
        }
        if (!string.IsNullOrEmpty(extraField8))
        {
            batch.AddParameter(StringResolver.GetString(-1292659238), extraField8);
        }
    }

    //load data header
    private void LoadHeader(String code)
    {
        // Three Query calls on SqlExecutor; the third fills table. A positive return leaves every
        // header field as it was.
        SqlExecutor.Query(StringResolver.GetString(-1292011793));
        SqlExecutor.Query(StringResolver.GetString(-1292803658), code);
        DataTable table = null;
        if (SqlExecutor.Query(StringResolver.GetString(-1292815181), ref table, true) > 0)
        {
            return;
        }
        if (table != null && table.Rows.Count > 0)
        {
            // Only the first row is used; an empty or null table changes nothing.
            DataRow row = table.Rows[0];
            headerCode = DataHelper.ReadString(row[StringResolver.GetString(-1292032205)]);
            headerValue1 = DataHelper.ReadString(row[StringResolver.GetString(-1292670627)]);
            headerValue2 = DataHelper.ReadString(row[StringResolver.GetString(-1292670610)]);
            headerValue3 = DataHelper.ReadString(row[StringResolver.GetString(-1292670605)]);
            headerValue4 = DataHelper.ReadString(row[StringResolver.GetString(-1292659573)]);
            headerValue5 = DataHelper.ReadString(row[StringResolver.GetString(-1292659674)]);
            headerValue6 = DataHelper.ReadString(row[StringResolver.GetString(-1292659657)]);
            headerValue7 = DataHelper.ReadString(row[StringResolver.GetString(-1292670551)]);
            detailAmount1 = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292430549)]);
            detailAmount2 = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292032353)]);
            detailType = DataHelper.ReadString(row[StringResolver.GetString(-1292431137)]);
            detailCount = DataHelper.ReadInt(row[StringResolver.GetString(-1292430556)]);
            detailNote = DataHelper.ReadString(row[StringResolver.GetString(-1292034513)]);
            // originalDetailCount reads the same column as detailCount and is kept apart as the
            // value SaveHeader falls back to for a negative count.
            originalDetailCount = DataHelper.ReadInt(row[StringResolver.GetString(-1292430556)]);
            detailText = DataHelper.ReadString(row[StringResolver.GetString(-1292430529)]);
            detailAmount3 = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292878778)]);
            detailValue = DataHelper.ReadNullableValue(row[StringResolver.GetString(-1292431167)]);
            extraField3 = DataHelper.ReadString(row[StringResolver.GetString(-1292659594)]);
            extraField4 = DataHelper.ReadString(row[StringResolver.GetString(-1292659711)]);
            extraField5 = DataHelper.ReadString(row[StringResolver.GetString(-1292659634)]);
            extraField6 = DataHelper.ReadString(row[StringResolver.GetString(-1292659619)]);
            extraField7 = DataHelper.ReadString(row[StringResolver.GetString(-1292659262)]);
            extraField8 = DataHelper.ReadString(row[StringResolver.GetString(-1292659238)]);
            extraField1 = DataHelper.ReadString(row[StringResolver.GetString(-1292659560)]);
            extraField2 = DataHelper.ReadString(row[StringResolver.GetString(-1292659532)]);
        }
    }

    /// <summary>
    /// Loads one record into controls and fields, then runs the other loaders. A positive return
    /// from the query leaves the form untouched, including isPosted. An empty result still resets
    /// the form and ends with isPosted true.
    /// </summary>
    private void LoadRecord(String code)
    {
        SqlExecutor.Query(StringResolver.GetString(-1292032827));
        SqlExecutor.Query(StringResolver.GetString(-1292803658), code);
        DataTable table = null;
        if (SqlExecutor.Query(StringResolver.GetString(-1292815181), ref table, true) > 0)
        {
            return;
        }
        // isPosted is false while the form is reset and refilled, and is set true at the end.
        isPosted = false;
        ResetForm();
        // Access is registered for the code unless skipSave is set.
        if (!skipSave)
        {
            comboFiller.RegisterAccess(code, secondaryCode, true, DataHelper.CurrentUserId(), AccessChecker.AccessLevel2);
        }
        if (table != null && table.Rows.Count > 0)
        {
            DataRow row = table.Rows[0];
            codeEdit.EditValue = DataHelper.ReadString(row["DELIVERY_NO"]);
            descriptionEdit.EditValue = DataHelper.ReadString(row[StringResolver.GetString(-1292803106)]);
            currentKey = DataHelper.ReadString(row[StringResolver.GetString(-1292819850)]);
            branchCode = DataHelper.ReadString(row[StringResolver.GetString(-1292199483)]);
            modifiedDate = Convert.ToDateTime(DataHelper.ReadDateTime(row[StringResolver.GetString(-1292807496)]));
            categoryCombo.EditValue = DataHelper.ReadString(row[StringResolver.GetString(-1292199483)]);
            // When the record's key equals originalKey the order date becomes the current time;
            // otherwise the stored date is shown.
            if (currentKey.Equals(originalKey))
            {
                orderDate.EditValue = DateTime.Now;
            }
            else
            {
                orderDate.EditValue = DataHelper.ReadDateTime(row[StringResolver.GetString(-1292807496)]);
            }
            itemLookup.EditValue = DataHelper.ReadString(row[StringResolver.GetString(-1292803160)]);

            snapshotCode = DataHelper.ReadString(row[StringResolver.GetString(-1292181257)]);
            snapshotName = DataHelper.ReadString(row[StringResolver.GetString(-1292026482)]);
            snapshotGroup = DataHelper.ReadString(row[StringResolver.GetString(-1292026465)]);
            snapshotUnit = DataHelper.ReadString(row[StringResolver.GetString(-1292026452)]);
            accountLookup.EditValue = DataHelper.ReadString(row[StringResolver.GetString(-1292181257)]);
            // The baseline fields keep a second copy of the snapshot values read just above.
            baselineCode = snapshotCode;
            baselineName = snapshotName;
            baselineGroup = snapshotGroup;
            baselineUnit = snapshotUnit;

            typeCombo.EditValue = DataHelper.ReadString(row[StringResolver.GetString(-1292812728)]);
            rateEdit.EditValue = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292803073)]);
            focusEdit.EditValue = DataHelper.ReadString(row[StringResolver.GetString(-1292807592)]);
            baseAmountEdit.EditValue = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292782082)]);
            percentEdit.EditValue = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292209551)]);
            actionCombo.EditValue = DataHelper.ReadString(row[StringResolver.GetString(-1292745119)]);
            totalEdit.EditValue = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292875567)]);
            costEdit.EditValue = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292203579)]);
            markupEdit.EditValue = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292203979)]);

            amountOne = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292027328)]);
            amountTwo = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292027310)]);
            amountThree = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292027292)]);
            amountFour = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292027274)]);

            regionFilter = DataHelper.ReadString(row[StringResolver.GetString(-1292203566)]);
            categoryFilter = DataHelper.ReadString(row[StringResolver.GetString(-1292203551)]);
            brandFilter = DataHelper.ReadString(row[StringResolver.GetString(-1292203535)]);
            channelFilter = DataHelper.ReadString(row[StringResolver.GetString(-1292203635)]);
            shipMethod = DataHelper.ReadString(row[StringResolver.GetString(-1292203619)]);
            termsCode = DataHelper.ReadString(row[StringResolver.GetString(-1292512559)]);
            layoutName = DataHelper.ReadString(row[StringResolver.GetString(-1292026435)]);
            layoutCode = DataHelper.ReadString(row[StringResolver.GetString(-1292026547)]);
            taxCode = DataHelper.ReadString(row[StringResolver.GetString(-1292026535)]);
            priceList = DataHelper.ReadString(row[StringResolver.GetString(-1292026519)]);
            currencyCode = DataHelper.ReadString(row[StringResolver.GetString(-1292026502)]);
            tagFilter = DataHelper.ReadString(row[StringResolver.GetString(-1292203605)]);
            lastFolder = DataHelper.ReadString(row[StringResolver.GetString(-1292026613)]);

            subtotalA = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292209373)]);
            subtotalB = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292203705)]);
            subtotalC = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292511963)]);
            subtotalD = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292026591)]);
            subtotalE = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292026576)]);
            subtotalF = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292027196)]);
            sourceCode = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292511963)]);
            // grandTotal is the plain sum of the six subtotals, e.g. 100 + 50 + 0 + 0 + 25 + 0
            // gives 175.
            grandTotal = subtotalA + subtotalB + subtotalC + subtotalD + subtotalE + subtotalF;

            billAddress = DataHelper.ReadString(row[StringResolver.GetString(-1292027180)]);
            billCity = DataHelper.ReadString(row[StringResolver.GetString(-1292027167)]);
            billRegion = DataHelper.ReadString(row[StringResolver.GetString(-1292027137)]);
            shipAddress = DataHelper.ReadString(row[StringResolver.GetString(-1292027255)]);
            shipCity = DataHelper.ReadString(row[StringResolver.GetString(-1292032878)]);
            shipRegion = DataHelper.ReadString(row[StringResolver.GetString(-1292027212)]);

            // When the first tag column holds a value it is lower-cased; otherwise the second
            // column is used as read.
            if (DataHelper.HasValue(row[StringResolver.GetString(-1292209282)]).HasValue)
            {
                string tag = DataHelper.ReadNullableValue(row[StringResolver.GetString(-1292209282)]).ToString();
                tagSelection = tag.ToLower();
            }
            else
            {
                tagSelection = DataHelper.ReadString(row[StringResolver.GetString(-1292209400)]);
            }
            fixedUnit = DataHelper.ReadString(row[StringResolver.GetString(-1292657885)]);
            discountEdit.EditValue = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292478179)]);
            discountValue = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292478179)]);
            holdReason = DataHelper.ReadString(row[StringResolver.GetString(-1292027272)]);
            statusLabel2.Text = StringResolver.GetString(-1292026005) + holdReason;
            balanceEdit.EditValue = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292032862)]);
            lastCustomer = itemLookup.EditValue.ToString();
            codeEdit3.EditValue = DataHelper.ReadString(row[StringResolver.GetString(-1292706406)]);
            referenceNumber = DataHelper.ReadString(row[StringResolver.GetString(-1292423538)]);
            commissionRate = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292423437)]);
            remark = DataHelper.ReadString(row[StringResolver.GetString(-1292209339)]);
            noteEdit.EditValue = DataHelper.ReadString(row[StringResolver.GetString(-1292038313)]);
            noteText = DataHelper.ReadString(row[StringResolver.GetString(-1292038313)]);
            // Any failure reading or casting the due date is swallowed, leaving dueDate unchanged.
            try
            {
                dueDate = (DateTime)DataHelper.ReadDateTime(row[StringResolver.GetString(-1292203675)]);
            }
            catch (Exception)
            {
            }
            // Totals are recalculated before the ledger, header, summary, group and item loaders
            // run. The mode then becomes View and is applied.
            RecalculateTotals();
            sourceId = DataHelper.ReadString(row[StringResolver.GetString(-1292430117)]);
            LoadLedgerRows(sourceId);
            LoadHeader(code);
            LoadSummaryRows(code);
            LoadGroupRows(code);
            LoadItems(code);
            editMode = DataHelper.EditMode.View;
            ApplyEditMode();

            decimal paidAmount = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292511947)]);
            decimal returnedAmount = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292512573)]);
            // Any paid or returned amount above zero locks the customer, search, type and rate
            // controls. This runs after ApplyEditMode, so these settings are the last ones applied
            // here.
            if (paidAmount + returnedAmount > 0)
            {
                itemLookup.Properties.ReadOnly = true;
                searchEdit.Properties.ReadOnly = true;
                findButton.Enabled = false;
                typeCombo.Properties.ReadOnly = true;
                rateEdit.Properties.ReadOnly = true;
                lookupButton.Enabled = false;
            }
            OnSelectionChanged(null, null);
            if (!isImport)
            {
                UpdateAmountEnabled();
            }
            // Unless suppressReset is set, the cache is cleared, refilled from cachedRows and the
            // view refreshed. cachedRows is the table CheckUnscannedItems compares against.
            if (!suppressReset)
            {
                CacheManager.Clear();
                CacheManager.Store(cachedRows);
                RefreshCachedView();
            }
        }
        isPosted = true;
    }
}
