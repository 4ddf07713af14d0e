/*
 * Loads one stored document into the form and can reverse it. LoadDocument reads a header row into
 * editors and fields. It then fills the entry table bound to entryGrid, and from that table builds
 * the linked, detail and lookup tables. RecalculatePrices and ApplyVoucherDiscounts rewrite price,
 * amount and discount columns in every entry row, then both call RefreshGrid and OnPercentEdited.
 * ReverseDocument gathers all reversing operations, including those from ReverseStockPostings,
 * into one BatchWriter and executes it once, resetting the form on success. The shared
 * mavIsViewLoading flag is false while LoadDocument runs, and RecalculatePrices returns early
 * while it is false.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Data;
using DevExpress.XtraGrid.Columns;
using MRG.Controls.UI;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;

public sealed partial class HandlerHostForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Fills the whole form from one document number. If the header query fails, it returns before
    /// anything is cleared. Otherwise mavIsViewLoading stays false while editors are set and child
    /// tables load, and is set back to true at the end, even when no header row was found.
    /// </summary>
    private void LoadDocument(String documentNo)
    {
        // The document number is bound under the same resolved parameter name that LoadEntryRows,
        // LoadLinkedRows, LoadDetailRows and ReverseStockPostings use.
        database.PrepareQuery(StringResolver.Resolve(-1292001838));
        database.SetParameter(StringResolver.Resolve(-1292803658), documentNo);
        DataTable loDT = null;

        // ExecuteQuery fills loDT through the ref argument, and a positive return is treated as
        // failure. Returning here keeps the previous form contents, and mavIsViewLoading keeps
        // whatever value it had before the call.
        if (database.ExecuteQuery(StringResolver.Resolve(-1292815181), ref loDT, true) > 0)
        {
            return;
        }
        // The flag is lowered before ClearForm, so methods that test it, such as
        // RecalculatePrices, do nothing while the editors are cleared and repopulated.
        mavIsViewLoading = false;
        ClearForm();

        // Runs only outside delete mode. It passes ownerKey, the machine name and the access
        // level, and runs before the row check, so the open is recorded even if the query returned
        // no rows.
        if (!mblnIsDelete)
        {
            catalogService.RegisterOpen(documentNo, ownerKey, true, DataHelper.GetMachineName(), AccessChecker.AccessLevel2);
        }

        // With an empty result, the only effects are the cleared form, the open registration and
        // the restored flag. No child tables load and editMode is not changed.
        if (loDT != null && loDT.Rows.Count > 0)
        {
            // Every header value is taken from row 0 and converted with DataHelper. Some columns
            // go to both an editor and a field: locationCode and locationEdit share one column,
            // and the three sales-person targets share another.
            this.docNumberEdit.EditValue = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292813033)]);
            this.referenceEdit.EditValue = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292803106)]);
            // originalReference reads a column key that LoadEntryRows also copies for each entry
            // row.
            originalReference = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292819850)]);
            locationCode = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292199483)]);
            this.locationEdit.EditValue = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292199483)]);
            this.postingDateEdit.EditValue = DataHelper.ToDateValue(loDT.Rows[0][StringResolver.Resolve(-1292807496)]);
            this.customerLookup.EditValue = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292803160)]);
            salesPersonCode = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292181257)]);
            this.salesPersonEdit.EditValue = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292181257)]);
            originalSalesPerson = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292181257)]);
            headerText1 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292026482)]);
            headerText2 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292026465)]);
            headerText3 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292026452)]);
            this.currencyEdit.EditValue = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292812728)]);
            this.rateEdit.EditValue = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292803073)]);
            this.categoryEdit.EditValue = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292807592)]);
            this.subtotalEdit.EditValue = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292782082)]);
            this.taxAmountEdit.EditValue = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292423241)]);
            this.netAmountEdit.EditValue = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292423352)]);
            this.roundingEdit.EditValue = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292209551)]);
            this.discountTypeEdit.EditValue = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292745119)]);
            this.depositEdit.EditValue = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292004496)]);
            this.paidEdit.EditValue = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292004606)]);
            this.balanceEdit.EditValue = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292203579)]);
            this.balanceEdit.EditValue = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292203579)]);
            this.changeEdit.EditValue = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292203979)]);
            // The four discount amounts and the sixteen header texts are kept only in fields here,
            // not in editors.
            discount1Amount = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292027328)]);
            discount2Amount = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292027310)]);
            discount3Amount = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292027292)]);
            discount4Amount = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292027274)]);
            headerText4 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292203566)]);
            headerText5 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292001875)]);
            headerText6 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292203551)]);
            headerText7 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292203535)]);
            headerText8 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292203635)]);
            headerText9 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292203619)]);
            headerText10 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292512559)]);
            headerText11 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292026435)]);
            headerText12 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292026535)]);
            headerText13 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292026519)]);
            headerText14 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292026502)]);
            headerText15 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292203605)]);
            headerText16 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292026547)]);
            paymentAmount1 = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292209373)]);
            paymentAmount2 = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292203705)]);
            paymentAmount3 = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292511963)]);
            paymentAmount4 = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292026591)]);
            paymentAmount5 = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292026576)]);
            paymentAmount6 = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292027196)]);
            // pendingAmount reads the same resolved column as paymentAmount3, so the two start
            // equal.
            pendingAmount = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292511963)]);
            // The sum of the six payment amounts read above. For example, 100, 50, 0, 0, 0 and 0
            // give a paymentTotal of 150.
            paymentTotal = paymentAmount1 + paymentAmount2 + paymentAmount3 + paymentAmount4 + paymentAmount5 + paymentAmount6;
            optionText1 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292027180)]);
            optionText3 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292027167)]);
            optionText5 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292027137)]);
            optionText2 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292027255)]);
            optionText4 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292032878)]);
            optionText6 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292027212)]);

            // ldcSecondAmt is assigned only near the end, where it is added to claimed to decide
            // the read-only locks.
            decimal ldcSecondAmt;
            // If the flag column converts to a bool with a value, chargeMode becomes the bool's
            // text in lower case, so True gives "true" and False gives "false". Otherwise
            // chargeMode falls back to a separate text column.
            if (DataHelper.ToNullableBool(loDT.Rows[0][StringResolver.Resolve(-1292209282)]).HasValue)
            {
                string lsChargeMode = DataHelper.ToBool(loDT.Rows[0][StringResolver.Resolve(-1292209282)]).ToString();
                chargeMode = lsChargeMode.ToLower();
            }
            else
            {
                chargeMode = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292209400)]);
            }

            statusText1 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292005183)]);
            statusText2 = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292005158)]);
            // Each advance amount is written both to its editor and to a field from the same
            // column.
            this.advanceEdit1.EditValue = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292004587)]);
            advanceAmount1 = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292004587)]);
            this.advanceEdit2.EditValue = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292004571)]);
            advanceAmount2 = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292004571)]);
            // Takes the customer value from the editor set earlier rather than from the row, so
            // this line must stay after the customer editor is assigned.
            originalCustomer = this.customerLookup.EditValue.ToString();
            noteText = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292209339)]);
            approvalText = DataHelper.ToText(loDT.Rows[0][StringResolver.Resolve(-1292423538)]);
            approvalAmount = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292423437)]);

            // Any exception from converting or casting the lock date is swallowed, and
            // mdtLockOnDate then keeps the value it had before this load.
            try
            {
                mdtLockOnDate = (DateTime)DataHelper.ToDateValue(loDT.Rows[0][StringResolver.Resolve(-1292203675)]);
            }
            catch (Exception)
            {

            }


            // The order matters here. mdtOrderTxnDate is read from the posting date editor filled
            // above. LoadEntryRows binds entryTable to entryGrid, and LoadLinkedRows and
            // LoadDetailRows read entryGrid.DataSource back, so they must come after it.
            // LoadLookupRows is keyed by the location editor text set above.
            ApplyLoadedState();
            mdtOrderTxnDate = postingDateEdit.DateTime;
            LoadEntryRows(documentNo);
            LoadLinkedRows(documentNo);
            LoadDetailRows(documentNo);
            LoadLookupRows(documentNo);
            // editMode becomes Loaded before ApplyEditMode, and the read-only locks below are
            // applied after it, so they are the last read-only settings made here.
            editMode = DataHelper.EditMode.Loaded;
            ApplyEditMode();
            // The two amounts are summed, and any positive total locks the customer, currency and
            // rate editors and disables their buttons. For example, 0 and 25 lock them; 0 and 0,
            // or any total at or below zero, leave them as ApplyEditMode set them.
            decimal claimed = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292511947)]);
            ldcSecondAmt = DataHelper.ToDecimal(loDT.Rows[0][StringResolver.Resolve(-1292512573)]);
            if (claimed + ldcSecondAmt > 0)
            {
                this.customerLookup.Properties.ReadOnly = true;
                this.customerNameEdit.Properties.ReadOnly = true;
                this.customerSearchButton.Enabled = false;
                this.currencyEdit.Properties.ReadOnly = true;
                this.rateEdit.Properties.ReadOnly = true;
                this.rateButton.Enabled = false;
            }

            // Called with null sender and arguments to run the selection logic once for the loaded
            // state. UpdateRateEditState then sets Enabled on the rate editor, which is separate
            // from the ReadOnly lock above.
            OnSelectionChanged(null, null);
            UpdateRateEditState();
        }
        // Restored only on paths that got past the header query, whether or not a row was found.
        mavIsViewLoading = true;

    }

    /// <summary>
    /// Replaces entryTable with one row per source row and binds it to entryGrid. It also raises
    /// maiSeq to the highest sequence number seen. A failed query returns before ResetEntryTable,
    /// so the old rows and binding remain.
    /// </summary>
    private void LoadEntryRows(String documentNo)
    {
        DataTable loDT;
        int liSeq = 0;

        database.PrepareQuery(StringResolver.Resolve(-1292001864));
        database.SetParameter(StringResolver.Resolve(-1292803658), documentNo);

        loDT = null;
        if (database.ExecuteQuery(StringResolver.Resolve(-1292815181), ref loDT, true) > 0)
        {
            return;
        }

        ResetEntryTable();

        if (loDT != null)
        {
            for (int i = 0; i < loDT.Rows.Count; i++)
            {
                DataRow loRow = entryTable.NewRow();
                // The sequence text is passed through ToNumericText and converted to an int. For
                // example, if ToNumericText yields "12", liSeq becomes 12, which is later compared
                // with maiSeq.
                liSeq = Convert.ToInt32(DataHelper.ToNumericText(DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292813052)])));
                loRow[StringResolver.Resolve(-1292813052)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292813052)]);

                // The state column gets the second value only when suppressWarnings and isReversal
                // are both true. Every other combination gets the same first value that the
                // linked, detail and lookup loaders use.
                if (!suppressWarnings)
                {
                    loRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
                }
                else
                {
                    if (isReversal)
                    {
                        loRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292127580);
                    }
                    else
                    {
                        loRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
                    }
                }

                loRow[StringResolver.Resolve(-1292658103)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292658103)]);
                loRow[StringResolver.Resolve(-1292819850)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292819850)]);
                loRow[StringResolver.Resolve(-1292803230)] = DataHelper.ToNumeric(loDT.Rows[i][StringResolver.Resolve(-1292803230)]);
                loRow[StringResolver.Resolve(-1292764032)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292764032)]);
                loRow[StringResolver.Resolve(-1292782629)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292782629)]);
                loRow[StringResolver.Resolve(-1292803198)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292803198)]);
                // The column that RecalculatePrices reads as quantity is copied into two target
                // columns.
                loRow[StringResolver.Resolve(-1292025861)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292803198)]);
                loRow[StringResolver.Resolve(-1292202819)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292202819)]);
                loRow[StringResolver.Resolve(-1292763996)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292763996)]);
                loRow[StringResolver.Resolve(-1292764141)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292764141)]);
                loRow[StringResolver.Resolve(-1292874886)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292874886)]);
                loRow[StringResolver.Resolve(-1292875628)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292875628)]);
                loRow[StringResolver.Resolve(-1292875691)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292875691)]);
                loRow[StringResolver.Resolve(-1292875758)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292875758)]);
                loRow[StringResolver.Resolve(-1292790349)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292790349)]);
                loRow[StringResolver.Resolve(-1292790349)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292790349)]);
                loRow[StringResolver.Resolve(-1292875567)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292875567)]);
                loRow[StringResolver.Resolve(-1292202913)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292202913)]);
                loRow[StringResolver.Resolve(-1292219442)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292219442)]);
                loRow[StringResolver.Resolve(-1292764251)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292764251)]);
                // The target column here is filled from a source column with a different key,
                // unlike the same-key copies around it.
                loRow[StringResolver.Resolve(-1292004621)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292002749)]);
                loRow[StringResolver.Resolve(-1292658086)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292658086)]);
                // The discount amount is not read from the source. It is computed by
                // CalculateDiscount from the line amount, the rate column and the type column, the
                // same inputs ApplyVoucherDiscounts uses. The type and rate are also copied below
                // into the columns ApplyVoucherDiscounts overwrites.
                loRow[StringResolver.Resolve(-1292725084)] = ledgerService.CalculateDiscount(
                    DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292790349)]),
                    DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292875567)]),
                    DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292657885)]));
                loRow[StringResolver.Resolve(-1292202894)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292202894)]);
                loRow[StringResolver.Resolve(-1292744732)] = DataHelper.ToDateValue(loDT.Rows[i][StringResolver.Resolve(-1292744732)]);
                loRow[StringResolver.Resolve(-1292660283)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292660283)]);
                loRow[StringResolver.Resolve(-1292745024)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292657885)]);
                loRow[StringResolver.Resolve(-1292203008)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292875567)]);

                // Item type decides the flag column: rows matching the first type value get one
                // flag and all others get another. The same type value selects rows in
                // LoadLinkedRows and ReverseStockPostings.
                string lsItemType = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292801657)]);
                loRow[StringResolver.Resolve(-1292801657)] = lsItemType;
                if (lsItemType.Equals(StringResolver.Resolve(-1292787851)))
                {
                    loRow[StringResolver.Resolve(-1292004734)] = StringResolver.Resolve(-1292002743);
                }
                else
                {
                    loRow[StringResolver.Resolve(-1292004734)] = StringResolver.Resolve(-1292002710);
                }
                loRow[StringResolver.Resolve(-1292658063)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292658063)]);
                loRow[StringResolver.Resolve(-1292658165)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292740312)]);

                entryTable.Rows.Add(loRow);

                // maiSeq is only raised here, never lowered or reset, so it ends as the largest of
                // its prior value and every loaded sequence. For example, prior 5 with rows 3 and
                // 8 gives 8.
                if (liSeq > maiSeq)
                {
                    maiSeq = liSeq;
                }
            }
        }

        // Binding entryTable here is what lets the other methods cast entryGrid.DataSource back to
        // a DataTable.
        entryGrid.DataSource = entryTable;
        RefreshGrid();
        loDT = null;
    }
    /// <summary>
    /// For each entry row of the first item type, runs one query bound to the document number,
    /// currentUser and that row's sequence, then appends the results to maoGridTable2. If a query
    /// fails, the method returns at once: rows from earlier entries stay and later entries are not
    /// processed.
    /// </summary>
    private void LoadLinkedRows(String documentNo)
    {
        DataTable loDT = (DataTable)entryGrid.DataSource;

        // ResetLinkedTable runs once before the loop, and results for all matching entries are
        // appended after it.
        ResetLinkedTable();

        foreach (DataRow loRow in loDT.Rows)
        {
            if (DataHelper.ToText(loRow[StringResolver.Resolve(-1292801657)]).Equals(StringResolver.Resolve(-1292787851)))
            {
                database.PrepareQuery(StringResolver.Resolve(-1292002807));
                database.SetParameter(StringResolver.Resolve(-1292803658), documentNo);
                database.SetParameter(StringResolver.Resolve(-1292193692), currentUser);
                database.SetParameter(StringResolver.Resolve(-1292002409), DataHelper.ToText(loRow[StringResolver.Resolve(-1292813052)]));
                DataTable loDT2 = null;

                if (database.ExecuteQuery(StringResolver.Resolve(-1292815181), ref loDT2, true) > 0)
                {
                    return;
                }

                if (loDT2 != null)
                {
                    for (int i = 0; i < loDT2.Rows.Count; i++)
                    {
                        DataRow loRow2 = maoGridTable2.NewRow();
                        loRow2[StringResolver.Resolve(-1292813052)] = DataHelper.ToText(loDT2.Rows[i][StringResolver.Resolve(-1292813052)]);
                        // New linked rows get the same initial state value that LoadEntryRows
                        // gives non-reversal rows.
                        loRow2[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
                        loRow2[StringResolver.Resolve(-1292764032)] = DataHelper.ToText(loDT2.Rows[i][StringResolver.Resolve(-1292764032)]);
                        loRow2[StringResolver.Resolve(-1292149093)] = DataHelper.ToText(loDT2.Rows[i][StringResolver.Resolve(-1292149093)]);
                        loRow2[StringResolver.Resolve(-1292764141)] = DataHelper.ToDecimal(loDT2.Rows[i][StringResolver.Resolve(-1292764141)]);

                        maoGridTable2.Rows.Add(loRow2);
                    }
                }

                loDT2 = null;
            }
        }
    }
    /// <summary>
    /// Works like LoadLinkedRows for entries of the second item type, without the user parameter,
    /// and fills detailTable with two extra text columns per row. A failed query likewise returns
    /// midway through the loop.
    /// </summary>
    private void LoadDetailRows(String documentNo)
    {
        DataTable loDT = (DataTable)entryGrid.DataSource;

        ResetDetailTable();

        foreach (DataRow loRow in loDT.Rows)
        {
            // The second type value here also selects the rows that ReverseDocument passes to
            // ReverseDetail and the branch in ReverseStockPostings.
            if (DataHelper.ToText(loRow[StringResolver.Resolve(-1292801657)]).Equals(StringResolver.Resolve(-1292788691)))
            {
                database.PrepareQuery(StringResolver.Resolve(-1292002408));
                database.SetParameter(StringResolver.Resolve(-1292803658), documentNo);
                database.SetParameter(StringResolver.Resolve(-1292002409), DataHelper.ToText(loRow[StringResolver.Resolve(-1292813052)]));

                DataTable loDT2 = null;
                if (database.ExecuteQuery(StringResolver.Resolve(-1292815181), ref loDT2, true) > 0)
                {
                    return;
                }

                if (loDT2 != null)
                {
                    for (int i = 0; i < loDT2.Rows.Count; i++)
                    {
                        DataRow loRow2 = detailTable.NewRow();
                        loRow2[StringResolver.Resolve(-1292813052)] = DataHelper.ToText(loDT2.Rows[i][StringResolver.Resolve(-1292813052)]);
                        loRow2[StringResolver.Resolve(-1292234194)] = DataHelper.ToText(loDT2.Rows[i][StringResolver.Resolve(-1292234194)]);
                        loRow2[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
                        loRow2[StringResolver.Resolve(-1292764032)] = DataHelper.ToText(loDT2.Rows[i][StringResolver.Resolve(-1292764032)]);
                        loRow2[StringResolver.Resolve(-1292149093)] = DataHelper.ToText(loDT2.Rows[i][StringResolver.Resolve(-1292149093)]);
                        loRow2[StringResolver.Resolve(-1292193815)] = DataHelper.ToText(loDT2.Rows[i][StringResolver.Resolve(-1292193815)]);
                        loRow2[StringResolver.Resolve(-1292764141)] = DataHelper.ToDecimal(loDT2.Rows[i][StringResolver.Resolve(-1292764141)]);

                        detailTable.Rows.Add(loRow2);
                    }
                }
                loDT2 = null;
            }
        }
    }
    /// <summary>
    /// Refills lookupTable from a query keyed by the location editor text, so it relies on
    /// LoadDocument having set locationEdit first. A failed query returns before ResetLookupTable
    /// and leaves the old rows.
    /// </summary>
    private void LoadLookupRows(String documentNo)
    {
        database.PrepareQuery(StringResolver.Resolve(-1292184526));
        database.SetParameter(StringResolver.Resolve(-1292534707), this.locationEdit.Text);

        DataTable loDT = null;
        if (database.ExecuteQuery(StringResolver.Resolve(-1292815181), ref loDT, true) > 0)
        {
            return;
        }

        ResetLookupTable();

        if (loDT != null)
        {
            for (int i = 0; i < loDT.Rows.Count; i++)
            {
                DataRow loRow = lookupTable.NewRow();
                loRow[StringResolver.Resolve(-1292813052)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292813052)]);
                loRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
                loRow[StringResolver.Resolve(-1292764032)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292764032)]);
                loRow[StringResolver.Resolve(-1292149093)] = DataHelper.ToText(loDT.Rows[i][StringResolver.Resolve(-1292149093)]);
                loRow[StringResolver.Resolve(-1292764141)] = DataHelper.ToDecimal(loDT.Rows[i][StringResolver.Resolve(-1292764141)]);

                lookupTable.Rows.Add(loRow);
            }
        }

        loDT = null;
    }
    /// <summary>
    /// Reprices every entry row for the current customer, currency and rate. Each price is rounded
    /// to AppSettings.AmountDecimals, and the line amount is then rewritten as (price - percent /
    /// 100 * price) * quantity, rounded again. For example, price 20, percent 10 and quantity 3
    /// give (20 - 2) * 3 = 54. The state column then gets a fixed value.
    /// </summary>
    private void RecalculatePrices()
    {
        decimal ldcPrice;
        string lsPartNumber, lsTaxCode, lsDescription;

        DataTable loDT = (DataTable)entryGrid.DataSource;
        lsPartNumber = String.Empty;
        lsTaxCode = String.Empty;
        lsDescription = String.Empty;
        ldcPrice = 0;
        decimal ldcQty = 0;

        // Returns without touching rows while LoadDocument is filling the editors.
        if (!mavIsViewLoading)
        {
            return;
        }

        // Runs before the null check, so the rate editor state is updated even when no table is
        // bound.
        UpdateRateEditState();

        if (loDT == null)
        {
            return;
        }

        foreach (DataRow loRow in loDT.Rows)
        {
            loRow.BeginEdit();
            lsPartNumber = DataHelper.ToText(loRow[StringResolver.Resolve(-1292764032)]);
            lsDescription = DataHelper.ToText(loRow[StringResolver.Resolve(-1292763996)]);
            ldcQty = DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292803198)]);
            lsTaxCode = DataHelper.ToText(loRow[StringResolver.Resolve(-1292658063)]);

            // The tax code is passed to GetPrice only when it is not empty; an empty code uses the
            // overload without it.
            if (lsTaxCode.Equals(string.Empty))
            {
                ldcPrice = ledgerService.GetPrice(lsPartNumber, this.customerLookup.EditValue.ToString(),
                    lsDescription, ldcQty, this.currencyEdit.Text, Convert.ToDecimal(this.rateEdit.EditValue));
            }
            else
            {
                ldcPrice = ledgerService.GetPrice(lsPartNumber, this.customerLookup.EditValue.ToString(),
                    lsDescription, ldcQty, this.currencyEdit.Text, Convert.ToDecimal(this.rateEdit.EditValue), lsTaxCode);
            }

            ldcPrice = Math.Round(ldcPrice, AppSettings.AmountDecimals);
            loRow[StringResolver.Resolve(-1292764141)] = ldcPrice;
            // Division and multiplication bind before subtraction, so the percent is first turned
            // into an amount off the price and then subtracted from the price.
            loRow[StringResolver.Resolve(-1292790349)] = Math.Round((ldcPrice -
                DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292874886)]) / 100 * ldcPrice) * DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292803198)]), AppSettings.AmountDecimals);
            loRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793913);
            loRow.EndEdit();
        }

        // After all rows are edited, the grid is refreshed and OnPercentEdited is called with null
        // arguments, the same ending ApplyVoucherDiscounts uses.
        RefreshGrid();
        OnPercentEdited(null, null);
    }
    /// <summary>
    /// Disables the rate editor when the currency text exactly equals AppSettings.BaseCurrency (a
    /// case-sensitive comparison) and enables it for any other text, including empty text.
    /// </summary>
    private void UpdateRateEditState()
    {
        if (this.currencyEdit.Text.Equals(AppSettings.BaseCurrency))
        {
            this.rateEdit.Enabled = false;
            return;
        }

        this.rateEdit.Enabled = true;
    }
    /// <summary>
    /// Sets rate, discount amount and discount type on every entry row from the discount type
    /// editor. When that editor matches the first value, voucherIssueType picks the rate source: a
    /// per-part rate, the voucherRate and voucherType fields, a rate looked up by reference text,
    /// or the AppSettings defaults. Any other editor text zeroes the rate and amount and empties
    /// the type.
    /// </summary>
    private void ApplyVoucherDiscounts()
    {
        decimal ldcRate;
        string lsDiscType;
        decimal ldcAmt, ldcDiscAmt;

        DataTable loDT = (DataTable)entryGrid.DataSource;
        string lsPartNumber = string.Empty;
        ldcRate = 0;
        lsDiscType = string.Empty;

        if (loDT == null)
        {
            return;
        }

        foreach (DataRow loRow in loDT.Rows)
        {
            loRow.BeginEdit();
            lsPartNumber = DataHelper.ToText(loRow[StringResolver.Resolve(-1292764032)]);

            if (this.discountTypeEdit.Text.Equals(StringResolver.Resolve(-1292612818)))
            {
                // The discount base is the line amount column as RecalculatePrices or
                // LoadEntryRows last left it, so repricing first changes the discount result.
                ldcAmt = DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292790349)]);
                ldcDiscAmt = 0;

                if (voucherIssueType.Equals(StringResolver.Resolve(-1292812448)))
                {
                    ldcRate = ledgerService.GetDiscountRate(lsPartNumber, out lsDiscType);
                    ldcDiscAmt = ledgerService.CalculateDiscount(ldcAmt, ldcRate, lsDiscType);
                }
                else if (voucherIssueType.Equals(StringResolver.Resolve(-1292827428)))
                {
                    ldcRate = voucherRate;
                    lsDiscType = voucherType;
                    ldcDiscAmt = ledgerService.CalculateDiscount(ldcAmt, ldcRate, lsDiscType);
                }
                else if (voucherIssueType.Equals(StringResolver.Resolve(-1292827420)))
                {
                    string lsVoucherType;
                    // The rate is looked up by the reference editor text rather than by part, so
                    // every row gets the same rate and type on this path.
                    ldcRate = ledgerService.GetVoucherRate(this.referenceEdit.Text, out lsVoucherType);
                    lsDiscType = lsVoucherType;
                    ldcDiscAmt = ledgerService.CalculateDiscount(ldcAmt, ldcRate, lsDiscType);
                }
                else
                {
                    // Unrecognised or empty voucherIssueType values fall back to the
                    // application-wide default rate and type.
                    ldcRate = AppSettings.DefaultDiscountRate;
                    lsDiscType = AppSettings.DefaultDiscountType;
                    ldcDiscAmt = ledgerService.CalculateDiscount(ldcAmt, ldcRate, lsDiscType);
                }

                loRow[StringResolver.Resolve(-1292875567)] = ldcRate;
                loRow[StringResolver.Resolve(-1292725084)] = ldcDiscAmt;
                loRow[StringResolver.Resolve(-1292745024)] = lsDiscType;
            }
            else if (this.discountTypeEdit.Text.Equals(StringResolver.Resolve(-1292730028)))
            {
                loRow[StringResolver.Resolve(-1292875567)] = 0;
                loRow[StringResolver.Resolve(-1292725084)] = 0;
                loRow[StringResolver.Resolve(-1292745024)] = string.Empty;
            }
            else
            {
                loRow[StringResolver.Resolve(-1292875567)] = 0;
                loRow[StringResolver.Resolve(-1292725084)] = 0;
                loRow[StringResolver.Resolve(-1292745024)] = string.Empty;
            }

            // Rows whose state already equals one particular value keep it. All other rows get the
            // same state value RecalculatePrices writes.
            if (!DataHelper.ToText(loRow[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292793909)))
            {
                loRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793913);
            }

            loRow.EndEdit();
        }

        RefreshGrid();
        OnPercentEdited(null, null);
    }
    /// <summary>
    /// Reverses the current document. New documents only release their number and become Saved.
    /// Edit and Loaded documents queue every reversing step in one BatchWriter, which runs once at
    /// Execute. Modes other than New, Edit and Loaded do nothing after the checks and prompt.
    /// </summary>
    private void ReverseDocument(bool showPrompt)
    {
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Loaded)
        {
            // CheckAccess also outputs SelectedCode, which the audit entry later records. A failed
            // check returns before any change.
            if (!accessGate.CheckAccess(StringResolver.Resolve(-1292004797), AccessChecker.AccessLevel.Modify, true, out SelectedCode))
            {
                return;
            }
        }

        string lsErrMsg = string.Empty;
        // lsAccountCode keys every reversal call. lsDocNumber, from the editor, is used only in
        // messages and number release.
        string lsAccountCode = accountCode.Trim();
        string lsDocNumber = this.docNumberEdit.Text.Trim();
        DataHelper.SetProgress(0);

        // In Standard calculation mode, a nonzero ValidatePosting result aborts silently, without
        // a message.
        if (AppSettings.ActiveCalculationMode == AppSettings.CalculationMode.Standard
            && ledgerService.ValidatePosting(string.Empty, lsAccountCode, currentUser, string.Empty) != 0)
        {
            return;
        }

        // The account code is compared trimmed and upper-cased against a fixed value. Unless it
        // matches, a document status of 2 blocks the reversal, and a message is shown only when
        // showPrompt is true.
        if ((accountCode.Trim().ToUpper() != StringResolver.Resolve(-1292803582)) && (ledgerService.GetDocumentStatus(lsAccountCode, currentUser) == 2))
        {
            if (showPrompt)
            {
                lsErrMsg = string.Format(StringResolver.Resolve(-1292189994), lsDocNumber);
                MessageBox.Show(lsErrMsg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return;
        }

        // With showPrompt false, no confirmation is asked. Answering No returns with nothing
        // changed.
        if (showPrompt)
        {
            if (editMode == DataHelper.EditMode.New)
            {
                lsErrMsg = string.Format(StringResolver.Resolve(-1292190026), lsDocNumber);
            }
            else if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Loaded)
            {
                lsErrMsg = string.Format(StringResolver.Resolve(-1292665953), lsDocNumber);
            }
            if (MessageBox.Show(lsErrMsg, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
        }

        // A new document has nothing stored to reverse, so no batch is built. The number is
        // released unless the editor number equals a fixed value, the same rule used after a
        // successful reversal.
        if (editMode == DataHelper.EditMode.New)
        {
            DataHelper.SetProgress(50);
            if (this.docNumberEdit.Text.Trim().ToUpper() != StringResolver.Resolve(-1292803582))
            {
                ChangeLog.ReleaseNumber(lsDocNumber);
            }
            editMode = DataHelper.EditMode.Saved;
            ApplyEditMode();
            DataHelper.SetProgress(100);
            return;
        }

        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Loaded)
        {
            // Nothing in this method writes until loDB.Execute. Each ledger and stock step only
            // adds operations to loDB through the ref argument, in this order: entries,
            // Standard-mode postings, header, details, totals, stock, reference, Standard-mode
            // status, then two deletes.
            BatchWriter loDB = new BatchWriter();
            string lsIntegrityCheckResult = string.Empty;
            DataHelper.SetProgress(30);

            ledgerWriter.ReverseEntries(lsAccountCode, ref loDB);
            if (AppSettings.ActiveCalculationMode == AppSettings.CalculationMode.Standard)
            {
                LoadAccountPostings(lsAccountCode, ref loDB);
            }

            ledgerService.ReverseHeader(lsAccountCode, currentUser, ref loDB);

            string lsReferenceKey;

            // Only entry rows of the second item type get ReverseDetail, keyed by each row's
            // sequence.
            foreach (DataRow loRow in ((DataTable)entryGrid.DataSource).Rows)
            {
                if (DataHelper.ToText(loRow[StringResolver.Resolve(-1292801657)]).Equals(StringResolver.Resolve(-1292788691)))
                {
                    ledgerService.ReverseDetail(lsAccountCode, DataHelper.ToText(loRow[StringResolver.Resolve(-1292813052)]), currentUser,
                        StringResolver.Resolve(-1292826780), ref loDB);
                }
            }

            ledgerService.ReverseTotals(lsAccountCode, currentUser, ref loDB);

            DataHelper.SetProgress(50);
            // ReverseStockPostings adds stock operations to the same batch. If its query fails it
            // adds none, and the remaining steps still run.
            ReverseStockPostings(lsAccountCode, ref loDB);

            // The reference key is the account code with a fixed suffix appended.
            lsReferenceKey = lsAccountCode + StringResolver.Resolve(-1292027364);
            ledgerService.ReverseReference(lsReferenceKey, currentUser, StringResolver.Resolve(-1292005128), ref loDB);

            DataHelper.SetProgress(60);
            if (AppSettings.ActiveCalculationMode == AppSettings.CalculationMode.Standard)
            {
                ledgerService.PostStatus(string.Empty, lsAccountCode, currentUser, PriceCalculator.PostingFlag.Reverse, ref loDB);
            }
            // Two delete operations use the same condition on the same column and account code,
            // one against mavMdiWindow and one against ownerKey.
            loDB.BeginOperation(BatchWriter.BatchOperation.Delete, mavMdiWindow);
            loDB.AddCondition(StringResolver.Resolve(-1292813033), StringResolver.Resolve(-1292828373), lsAccountCode, string.Empty);
            loDB.EndOperation();

            DataHelper.SetProgress(80);
            loDB.BeginOperation(BatchWriter.BatchOperation.Delete, ownerKey);
            loDB.AddCondition(StringResolver.Resolve(-1292813033), StringResolver.Resolve(-1292828373), lsAccountCode, string.Empty);
            loDB.EndOperation();

            // Execute returns an error code and integrity text, and zero means success. loDB is
            // dropped either way.
            int liErrorCode = loDB.Execute(out lsIntegrityCheckResult);
            loDB = null;

            if (liErrorCode == 0)
            {
                // The audit entry is written only when suppressWarnings is false, with the
                // SelectedCode from the access check.
                if (!suppressWarnings)
                {
                    AuditLog.Write(AuditLog.AuditAction.Cancel, currentUser, StringResolver.Resolve(-1292002550),
                        string.Empty, lsAccountCode, AuditLog.AuditSource.Form, AccessChecker.AccessLevel2,
                        AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.CompanyCode, DateTime.Now,
                        AppInfo.ModuleName, Application.ProductVersion, SelectedCode);
                }

                // After a successful execute, the form is reset, the number is released under the
                // fixed-value rule, and the mode becomes Saved.
                ResetAfterPost();

                if (this.docNumberEdit.Text.Trim().ToUpper() != StringResolver.Resolve(-1292803582))
                {
                    ChangeLog.ReleaseNumber(lsDocNumber);
                }

                editMode = DataHelper.EditMode.Saved;
                ApplyEditMode();

                DataHelper.SetProgress(100);
                return;
            }

            // On failure, the integrity text is shown with the message, and editMode stays Edit or
            // Loaded so the reversal can be tried again.
            lsErrMsg = string.Format(StringResolver.Resolve(-1292325627), lsDocNumber);

            DialogLauncher.ShowMessageDialog(lsErrMsg, lsIntegrityCheckResult);
        }
    }
    /// <summary>
    /// Adds stock reversal operations to the caller's batch for each stored stock row of the
    /// document. Rows of the first type are removed from stock, rows of the second type are
    /// released and put back, and rows of other types, or in other calculation modes, add nothing.
    /// A failed or empty query adds no operations.
    /// </summary>
    private void ReverseStockPostings(String documentNo, ref BatchWriter batch)
    {
        database.PrepareQuery(StringResolver.Resolve(-1292002516));
        database.SetParameter(StringResolver.Resolve(-1292803658), documentNo);
        DataTable loDT = null;
        if (database.ExecuteQuery(StringResolver.Resolve(-1292815181), ref loDT, true) > 0)
        {
            return;
        }

        if (loDT == null)
        {
            return;
        }

        foreach (DataRow loRow in loDT.Rows)
        {
            if (DataHelper.ToText(loRow[StringResolver.Resolve(-1292825454)]).Equals(StringResolver.Resolve(-1292787851)))
            {
                if (AppSettings.ActiveCalculationMode == AppSettings.CalculationMode.Standard)
                {
                    // In Standard mode the quantity is negated with decimal.MinusOne, so a stored
                    // quantity of 4 is posted as -4 at locationCode, which LoadDocument set.
                    ledgerService.PostStock(DataHelper.ToText(loRow[StringResolver.Resolve(-1292764193)]), locationCode,
                        DataHelper.ToText(loRow[StringResolver.Resolve(-1292764272)]),
                        decimal.MinusOne * DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292813691)]),
                        DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292534219)]),
                        DataHelper.ToText(loRow[StringResolver.Resolve(-1292819850)]), false, ref batch);
                }
                else if (AppSettings.ActiveCalculationMode == AppSettings.CalculationMode.Average)
                {
                    // In Average mode the total cost is the stored cost minus the share from
                    // CalculateCostShare. For example, a cost of 200 and a returned share of 20
                    // post a total cost of 180.
                    decimal ldcTotalCost = DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292764389)])
                        - ledgerService.CalculateCostShare(DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292764389)]),
                            DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292745129)]),
                            DataHelper.ToText(loRow[StringResolver.Resolve(-1292657885)]));
                    decimal ldcUnitCost = DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292745063)]);
                    string lsAccount = DataHelper.ToText(loRow[StringResolver.Resolve(-1292791929)]);
                    string lsBatch = DataHelper.ToText(loRow[StringResolver.Resolve(-1292426256)]);
                    string lsSeries = DataHelper.ToText(loRow[StringResolver.Resolve(-1292764272)]);
                    string lsPartNumber = DataHelper.ToText(loRow[StringResolver.Resolve(-1292764193)]);
                    decimal ldcQty = DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292813691)]);

                    ledgerService.PostAverageStock(lsAccount, documentNo, lsBatch, lsPartNumber, ldcQty, lsSeries,
                        ldcTotalCost, ldcUnitCost, ref batch);
                }
            }
            else if (DataHelper.ToText(loRow[StringResolver.Resolve(-1292825454)]).Equals(StringResolver.Resolve(-1292788691)))
            {
                if (AppSettings.ActiveCalculationMode == AppSettings.CalculationMode.Standard)
                {
                    // The serial is released before the stock is posted back, and here the
                    // quantity is posted unnegated.
                    ledgerService.ReleaseSerial(DataHelper.ToText(loRow[StringResolver.Resolve(-1292791929)]), documentNo,
                        DataHelper.ToText(loRow[StringResolver.Resolve(-1292764193)]), ref batch);
                    ledgerService.PostStock(DataHelper.ToText(loRow[StringResolver.Resolve(-1292764193)]), locationCode,
                        DataHelper.ToText(loRow[StringResolver.Resolve(-1292764272)]),
                        DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292813691)]),
                        DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292534219)]),
                        DataHelper.ToText(loRow[StringResolver.Resolve(-1292819850)]), false, ref batch);
                }
                else if (AppSettings.ActiveCalculationMode == AppSettings.CalculationMode.Average)
                {
                    // In Average mode, second-type rows are posted as a transfer using two account
                    // columns, a batch, part, quantity, series and an amount, instead of the
                    // serial and stock calls.
                    ledgerService.PostTransfer(DataHelper.ToText(loRow[StringResolver.Resolve(-1292791929)]),
                        DataHelper.ToText(loRow[StringResolver.Resolve(-1292817311)]),
                        DataHelper.ToText(loRow[StringResolver.Resolve(-1292426256)]),
                        DataHelper.ToText(loRow[StringResolver.Resolve(-1292764193)]),
                        DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292813691)]),
                        DataHelper.ToText(loRow[StringResolver.Resolve(-1292764272)]),
                        DataHelper.ToDecimal(loRow[StringResolver.Resolve(-1292338307)]), ref batch);
                }
            }
        }
        loDT = null;
    }
    /// <summary>
    /// Shows the wait indicator around CheckItemCosts and hides it afterwards. The message text
    /// returned through the out argument is kept only in a local.
    /// </summary>
    private void OnCheckCostsClick(object sender, EventArgs e)
    {
        DataHelper.ShowWait();
        string lsMsg = string.Empty;
        CheckItemCosts(out lsMsg);
        DataHelper.HideWait();
    }
}
