/*
 * Loads a document's header, grid lines and pending rows through dataGateway, reprices and retaxes
 * the grid lines, and queues database changes through a shared BatchWriter. Each loader sets a
 * query, adds parameters and calls Fill, and a positive result from Fill ends the method before
 * anything is cleared. A state column on each row carries a marker: the loaders set one marker,
 * the recalculation methods and BuildPendingRows set others, and WritePendingEntries reads the
 * markers to choose an update, an insert or nothing. SaveDocument checks access, the posted
 * amount, confirmation and approval, then queues deletes of the journal, entries and header rows
 * in one batch and commits it once. Form fields such as editMode, currentId, documentType,
 * dataTable and lineTable are shared by all of these methods.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Management;
using Microsoft.Win32;

using Npgsql;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using DevExpress.Utils.Menu;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;

public sealed partial class DocumentEditForm2 : DevExpress.XtraEditors.XtraForm
{
    // queues the removal of every entry stored for a document line
    private void WriteLineEntries(string documentCode, string lineCode, ref BatchWriter batch)
    {
        // entryKey is declared outside the loop and overwritten for each stored entry.
        string entryKey = string.Empty;
        dataGateway.SetQuery(StringResolver.sen(-1292017473));
        dataGateway.AddParameter(StringResolver.sen(-1292803658), documentCode);
        dataGateway.AddParameter(StringResolver.sen(-1292017627), lineCode);
        DataTable entries = null;
        // A positive result from Fill ends the method with nothing queued, so the caller's batch
        // is left as it was. A zero result with rows queues one delete per row.
        if (dataGateway.Fill(StringResolver.sen(-1292815181), ref entries, true) > 0)
        {
            return;
        }

        foreach (DataRow entry in entries.Rows)
        {
            // Each stored entry is deleted by its own key value, so only rows returned by this
            // query are targeted.
            entryKey = DataHelper.ToText(entry[StringResolver.sen(-1292813052)]);
            // Every Begin/EndStatement group opens one statement, adds its key condition and closes it. EndStatement
            // must follow each group, or the next statement would merge with this one.
            batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292017616));
            batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), entryKey, string.Empty);
            batch.EndStatement();
        }
    }

    // queues the removed, changed and added pending rows
    private void WritePendingEntries(ref BatchWriter batch)
    {
        // lineQuantity and lineUnit live outside the loop and are passed by ref to Messages.vbe
        // for each pending row. Whatever they hold afterwards goes into that row's update or
        // insert.
        decimal lineQuantity = default(decimal);
        string lineUnit = string.Empty;
        // The saved-entry query is keyed by currentId, while inserted rows below take documentCode
        // from documentCodeEdit, so the two values come from different sources.
        string currentCode = currentId.Trim();
        dataGateway.SetQuery(StringResolver.sen(-1292017205));
        dataGateway.AddParameter(StringResolver.sen(-1292803658), currentCode);
        DataTable savedEntries = null;
        if (dataGateway.Fill(StringResolver.sen(-1292815181), ref savedEntries, true) > 0)
        {
            return;
        }

        // First pass: a saved entry whose key no longer appears in dataTable's key column
        // (FindRowIndex returns -1) is deleted, so rows removed from the pending table disappear
        // from the database. These deletes are queued ahead of every update and insert.
        foreach (DataRow savedEntry in savedEntries.Rows)
        {
            string savedKey = DataHelper.ToText(savedEntry[StringResolver.sen(-1292813052)]);
            if (DataHelper.FindRowIndex(dataTable, StringResolver.sen(-1292813052), savedKey) == -1)
            {
                batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292017616));
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), savedKey, string.Empty);
                batch.EndStatement();
            }
        }

        string documentCode = documentCodeEdit.Text.Trim();
        // Second pass: only the changed marker and the new marker (the one BuildPendingRows sets)
        // produce statements. Rows still carrying the marker that LoadPendingRows assigns are
        // skipped entirely.
        foreach (DataRow pendingRow in dataTable.Rows)
        {
            string entryKey = DataHelper.ToText(pendingRow[StringResolver.sen(-1292813052)]);
            string lineKey = DataHelper.ToText(pendingRow[StringResolver.sen(-1292233167)]);
            Messages.vbe(lineTable, lineKey, ref lineQuantity, ref lineUnit);
            string rowState = DataHelper.ToText(pendingRow[StringResolver.sen(-1292789343)]);

            // A changed row becomes an update matched on its entry key as stored in the row, with
            // no prefix. The key column is rewritten with that same value.
            if (rowState.Equals(StringResolver.sen(-1292793913)))
            {
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292017616));
                batch.AddValue(StringResolver.sen(-1292813052), DataHelper.ToText(pendingRow[StringResolver.sen(-1292813052)]));
                batch.AddValue(StringResolver.sen(-1292233167), DataHelper.ToText(pendingRow[StringResolver.sen(-1292233167)]));
                batch.AddValue(StringResolver.sen(-1292813033), documentCode);
                batch.AddValue(StringResolver.sen(-1292819850), documentType);
                batch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(pendingRow[StringResolver.sen(-1292764032)]));
                batch.AddValue(StringResolver.sen(-1292658218), DataHelper.ToText(pendingRow[StringResolver.sen(-1292658218)]));
                batch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(pendingRow[StringResolver.sen(-1292803198)]));
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(pendingRow[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(pendingRow[StringResolver.sen(-1292764141)]));
                batch.AddValue(StringResolver.sen(-1292025940), lineQuantity);
                batch.AddValue(StringResolver.sen(-1292025924), lineUnit);
                batch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(pendingRow[StringResolver.sen(-1292790349)]));
                // DateTime.Now is read once per statement, so rows in one batch can carry slightly
                // different times.
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                // The pending row's type column is written to a differently named database column.
                // LoadPendingRows maps it back the other way, so the two mappings must change
                // together.
                batch.AddValue(StringResolver.sen(-1292033223), DataHelper.ToText(pendingRow[StringResolver.sen(-1292801657)]));
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), entryKey, string.Empty);
                batch.EndStatement();
            }
            else if (rowState.Equals(StringResolver.sen(-1292793909)))
            {
                // New rows get the document code prefixed to both keys; for example, code D1 and
                // entry key K7 give D1K7.
                string newEntryKey = documentCode + DataHelper.ToText(pendingRow[StringResolver.sen(-1292813052)]);
                string newLineKey = documentCode + DataHelper.ToText(pendingRow[StringResolver.sen(-1292233167)]);
                batch.Begin(BatchWriter.BatchOperation.Insert, StringResolver.sen(-1292017616));
                batch.AddValue(StringResolver.sen(-1292813052), newEntryKey);
                batch.AddValue(StringResolver.sen(-1292233167), newLineKey);
                batch.AddValue(StringResolver.sen(-1292813033), documentCode);
                batch.AddValue(StringResolver.sen(-1292819850), documentType);
                batch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(pendingRow[StringResolver.sen(-1292764032)]));
                batch.AddValue(StringResolver.sen(-1292658218), DataHelper.ToText(pendingRow[StringResolver.sen(-1292658218)]));
                batch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(pendingRow[StringResolver.sen(-1292803198)]));
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(pendingRow[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(pendingRow[StringResolver.sen(-1292764141)]));
                batch.AddValue(StringResolver.sen(-1292025940), lineQuantity);
                batch.AddValue(StringResolver.sen(-1292025924), lineUnit);
                batch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(pendingRow[StringResolver.sen(-1292790349)]));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                batch.AddValue(StringResolver.sen(-1292033223), DataHelper.ToText(pendingRow[StringResolver.sen(-1292801657)]));
                // The insert has no where condition; EndStatement closes it before the next row
                // opens its own statement.
                batch.EndStatement();
            }
        }
    }

    // populate the header fields of a document
    private void LoadDocument(string documentCode)
    {
        // A positive result from Fill returns before ClearFields, so the form keeps whatever it
        // showed before.
        dataGateway.SetQuery(StringResolver.sen(-1292175881));
        dataGateway.AddParameter(StringResolver.sen(-1292803658), documentCode);
        DataTable header = null;
        if (dataGateway.Fill(StringResolver.sen(-1292815181), ref header, true) > 0)
        {
            return;
        }

        // Fields are cleared before refilling, so a query that returns no header row leaves the
        // form empty and editMode unchanged.
        ClearFields();
        if (!skipAudit)
        {
            // The lock uses insertActionName and runs before the row count is checked, so it is
            // set even when no header row comes back.
            auditLog.SetLock(documentCode, insertActionName, true, DataHelper.GetMachineName(), AccessChecker.AccessLevel2);
        }

        if (header != null && header.Rows.Count > 0)
        {
            // Only the first returned row is used; any further rows are ignored.
            DataRow headerRow = header.Rows[0];
            documentCodeEdit.EditValue = DataHelper.ToText(headerRow[StringResolver.sen(-1292813033)]);
            descriptionEdit.EditValue = DataHelper.ToText(headerRow[StringResolver.sen(-1292803106)]);
            // The same column feeds both currency and groupComboBox.
            currency = DataHelper.ToText(headerRow[StringResolver.sen(-1292199449)]);
            groupComboBox.EditValue = DataHelper.ToText(headerRow[StringResolver.sen(-1292199449)]);
            documentDateEdit.EditValue = DataHelper.ToDbValue(headerRow[StringResolver.sen(-1292807496)]);
            accountLookup.EditValue = DataHelper.ToText(headerRow[StringResolver.sen(-1292803160)]);
            // These owner fields read the same columns as the original* fields further down. One
            // copy serves as the current value and the other keeps the value as loaded.
            ownerCode = DataHelper.ToText(headerRow[StringResolver.sen(-1292181257)]);
            ownerName = DataHelper.ToText(headerRow[StringResolver.sen(-1292026482)]);
            ownerGroup = DataHelper.ToText(headerRow[StringResolver.sen(-1292026465)]);
            ownerClass = DataHelper.ToText(headerRow[StringResolver.sen(-1292026452)]);
            itemLookUp.EditValue = DataHelper.ToText(headerRow[StringResolver.sen(-1292181257)]);
            valueDateEdit.EditValue = DataHelper.ToDbValue(headerRow[StringResolver.sen(-1292197375)]);
            statusComboBox.EditValue = DataHelper.ToText(headerRow[StringResolver.sen(-1292812728)]);
            amountEdit.EditValue = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292803073)]);
            remarksEdit.EditValue = DataHelper.ToText(headerRow[StringResolver.sen(-1292807592)]);
            rateEdit.EditValue = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292782082)]);
            discountTextEdit.EditValue = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292209551)]);
            discountEdit.EditValue = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292875567)]);
            lineNetEdit.EditValue = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292203579)]);
            typeComboBox.EditValue = Messages.Translate(DataHelper.ToText(headerRow[StringResolver.sen(-1292801657)]));
            unitEdit.EditValue = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292203979)]);

            // When the boolean column holds a value, bool.ToString gives True or False, lowered
            // here to true or false. A null there falls back to the text column.
            if (DataHelper.ToNullableBool(headerRow[StringResolver.sen(-1292209282)]).HasValue)
            {
                string methodText = DataHelper.ToBool(headerRow[StringResolver.sen(-1292209282)]).ToString();
                paymentMethod = methodText.ToLower();
            }
            else
            {
                paymentMethod = DataHelper.ToText(headerRow[StringResolver.sen(-1292209400)]);
            }

            taxRateEdit.EditValue = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292153344)]);
            actionComboBox.EditValue = DataHelper.ToText(headerRow[StringResolver.sen(-1292745119)]);
            originalOwnerCode = DataHelper.ToText(headerRow[StringResolver.sen(-1292181257)]);
            originalOwnerName = DataHelper.ToText(headerRow[StringResolver.sen(-1292026482)]);
            originalOwnerGroup = DataHelper.ToText(headerRow[StringResolver.sen(-1292026465)]);
            originalOwnerClass = DataHelper.ToText(headerRow[StringResolver.sen(-1292026452)]);
            unitCost = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292027328)]);
            unitPrice = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292027310)]);
            discountAmount = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292027292)]);
            taxAmount = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292027274)]);
            defaultUnit = DataHelper.ToText(headerRow[StringResolver.sen(-1292657885)]);
            // totalEdit and totalAmount both start from the same column.
            totalEdit.EditValue = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292478179)]);
            totalAmount = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292478179)]);
            notes = DataHelper.ToText(headerRow[StringResolver.sen(-1292209663)]);
            reference = DataHelper.ToText(headerRow[StringResolver.sen(-1292210157)]);
            // attachmentPath is assigned only when the column text is non-empty; otherwise this
            // method leaves it as it was.
            if (!string.IsNullOrEmpty(DataHelper.ToText(headerRow[StringResolver.sen(-1292209607)])))
            {
                attachmentPath = DataHelper.ToText(headerRow[StringResolver.sen(-1292209607)]);
            }
            // accountLookup was set a few lines earlier, so selectedCustomer equals the header's
            // account text.
            selectedCustomer = accountLookup.EditValue.ToString();
            warehouseCode = DataHelper.ToText(headerRow[StringResolver.sen(-1292430117)]);

            // RefreshOwnerInfo runs after every owner field is set, and the grid lines load before
            // the posted-amount lock and the mode change.
            RefreshOwnerInfo();
            LoadLineItems(documentCode);

            // Controls are locked only when the mode is still Edit at this point and the posted
            // amount is above zero. A posted amount of 0, for example, locks nothing.
            decimal postedAmount = DataHelper.ToDecimal(headerRow[StringResolver.sen(-1292176051)]);
            if (editMode == DataHelper.EditMode.Edit && postedAmount > decimal.Zero)
            {
                accountLookup.Properties.ReadOnly = true;
                referenceEdit.Properties.ReadOnly = true;
                deleteButton.Enabled = false;
                addButton.Enabled = false;
                documentCodeEdit.Properties.ReadOnly = true;
                actionComboBox.Enabled = false;
                taxRateEdit.Properties.ReadOnly = true;
                discountTextEdit.Properties.ReadOnly = true;
                taxEdit.Properties.ReadOnly = true;
                postButton.Enabled = false;
            }

            // editMode becomes Loaded only after the lock test, so that test sees the mode in
            // force when loading began. LoadDocument2 runs last, with the mode already Loaded.
            editMode = DataHelper.EditMode.Loaded;
            UpdateControls();
            OnSelectionChanged(null, null);
            LoadDocument2(documentCode);
        }
    }

    // populate the grid with the lines of a document
    private void LoadLineItems(string documentCode)
    {
        int lineSequence = 0;
        dataGateway.SetQuery(StringResolver.sen(-1292017262));
        dataGateway.AddParameter(StringResolver.sen(-1292803658), documentCode);
        DataTable lines = null;
        // A positive result from Fill leaves lineTable and the grid exactly as they were.
        if (dataGateway.Fill(StringResolver.sen(-1292815181), ref lines, true) > 0)
        {
            return;
        }

        ClearLineTable();
        if (lines != null)
        {
            for (int index = 0; index < lines.Rows.Count; index++)
            {
                DataRow source = lines.Rows[index];
                DataRow line = lineTable.NewRow();
                // The number DataHelper.ExtractNumber takes from the entry key is compared with
                // maxSequence after the row is added.
                lineSequence = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(source[StringResolver.sen(-1292813052)])));
                line[StringResolver.sen(-1292813052)] = DataHelper.ToText(source[StringResolver.sen(-1292813052)]);
                // Every loaded line gets the loaded marker. RecalculateLineTotals and
                // RecalculateTaxAndDiscounts replace it with the changed marker.
                line[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                line[StringResolver.sen(-1292658103)] = DataHelper.ToText(source[StringResolver.sen(-1292658103)]);
                line[StringResolver.sen(-1292819850)] = DataHelper.ToText(source[StringResolver.sen(-1292819850)]);
                line[StringResolver.sen(-1292803230)] = DataHelper.ToInt(source[StringResolver.sen(-1292803230)]);
                line[StringResolver.sen(-1292764032)] = DataHelper.ToText(source[StringResolver.sen(-1292764032)]);
                line[StringResolver.sen(-1292782629)] = DataHelper.ToText(source[StringResolver.sen(-1292782629)]);
                line[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292803198)]);
                line[StringResolver.sen(-1292175477)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292175477)]);
                // Two target columns receive the same source column.
                line[StringResolver.sen(-1292175461)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292175477)]);
                line[StringResolver.sen(-1292763996)] = DataHelper.ToText(source[StringResolver.sen(-1292763996)]);
                line[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292764141)]);
                line[StringResolver.sen(-1292874886)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292874886)]);
                line[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292790349)]);
                line[StringResolver.sen(-1292875567)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292875567)]);
                line[StringResolver.sen(-1292219442)] = DataHelper.ToText(source[StringResolver.sen(-1292219442)]);
                line[StringResolver.sen(-1292764251)] = DataHelper.ToText(source[StringResolver.sen(-1292764251)]);
                line[StringResolver.sen(-1292825454)] = DataHelper.ToText(source[StringResolver.sen(-1292825454)]);
                // The tax column is recomputed with priceCalculator.sex from the stored amount,
                // rate and code column rather than read directly. This is the same call shape
                // RecalculateTaxAndDiscounts uses.
                line[StringResolver.sen(-1292725084)] = priceCalculator.sex(
                    DataHelper.ToDecimal(source[StringResolver.sen(-1292790349)]),
                    DataHelper.ToDecimal(source[StringResolver.sen(-1292875567)]),
                    DataHelper.ToText(source[StringResolver.sen(-1292657885)]));
                line[StringResolver.sen(-1292658063)] = DataHelper.ToText(source[StringResolver.sen(-1292658063)]);
                // This target is filled from a differently named source column.
                line[StringResolver.sen(-1292658165)] = DataHelper.ToText(source[StringResolver.sen(-1292740312)]);
                line[StringResolver.sen(-1292744732)] = DataHelper.ToDbValue(source[StringResolver.sen(-1292744732)]);
                line[StringResolver.sen(-1292660283)] = DataHelper.ToText(source[StringResolver.sen(-1292660283)]);
                // The code column that RecalculateTaxAndDiscounts later reads is filled from the
                // same source column passed to sex above.
                line[StringResolver.sen(-1292745024)] = DataHelper.ToText(source[StringResolver.sen(-1292657885)]);
                line[StringResolver.sen(-1292203008)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292875567)]);

                // A stored factor of zero or less is replaced by priceCalculator.ConvertQuantity
                // for the item and unit with quantity 1. If that is also zero or less, the factor
                // is 1. Example: stored 0 and a conversion of 0 give 1, so the column always ends
                // up positive.
                decimal conversionFactor = DataHelper.ToDecimal(source[StringResolver.sen(-1292202894)]);
                if (conversionFactor <= decimal.Zero)
                {
                    conversionFactor = priceCalculator.ConvertQuantity(
                        DataHelper.ToText(source[StringResolver.sen(-1292764032)]),
                        DataHelper.ToText(source[StringResolver.sen(-1292763996)]),
                        decimal.One);
                    if (conversionFactor <= decimal.Zero)
                    {
                        conversionFactor = decimal.One;
                    }
                }
                line[StringResolver.sen(-1292202894)] = conversionFactor;

                lineTable.Rows.Add(line);
                // maxSequence is only raised here, never lowered or reset.
                if (lineSequence > maxSequence)
                {
                    maxSequence = lineSequence;
                }
            }
        }

        // The grid is rebound to lineTable before UpdateTotals runs.
        gridControl.DataSource = lineTable;
        UpdateTotals();
    }

    // populate the pending rows of a document
    private void LoadPendingRows(string documentCode)
    {
        // Pending rows are filtered by both the document code and documentType.
        dataGateway.SetQuery(StringResolver.sen(-1292013937));
        dataGateway.AddParameter(StringResolver.sen(-1292803658), documentCode);
        dataGateway.AddParameter(StringResolver.sen(-1292727336), documentType);
        DataTable pending = null;
        if (dataGateway.Fill(StringResolver.sen(-1292815181), ref pending, true) > 0)
        {
            return;
        }

        // The pending table is cleared only after Fill succeeds.
        ClearPendingTable();
        if (pending != null)
        {
            for (int index = 0; index < pending.Rows.Count; index++)
            {
                DataRow source = pending.Rows[index];
                DataRow row = dataTable.NewRow();
                row[StringResolver.sen(-1292813052)] = DataHelper.ToText(source[StringResolver.sen(-1292813052)]);
                row[StringResolver.sen(-1292233167)] = DataHelper.ToText(source[StringResolver.sen(-1292233167)]);
                // Loaded rows get the marker WritePendingEntries skips, so they are rewritten only
                // after their marker changes.
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                row[StringResolver.sen(-1292658103)] = DataHelper.ToText(source[StringResolver.sen(-1292658103)]);
                row[StringResolver.sen(-1292764032)] = DataHelper.ToText(source[StringResolver.sen(-1292764032)]);
                row[StringResolver.sen(-1292658218)] = DataHelper.ToText(source[StringResolver.sen(-1292658218)]);
                row[StringResolver.sen(-1292782629)] = DataHelper.ToText(source[StringResolver.sen(-1292782629)]);
                row[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292803198)]);
                row[StringResolver.sen(-1292763996)] = DataHelper.ToText(source[StringResolver.sen(-1292763996)]);
                // The quantity and unit columns that WritePendingEntries fills from Messages.vbe
                // are read back here.
                row[StringResolver.sen(-1292025940)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292025940)]);
                row[StringResolver.sen(-1292025924)] = DataHelper.ToText(source[StringResolver.sen(-1292025924)]);
                row[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292764141)]);
                row[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(source[StringResolver.sen(-1292790349)]);
                // This reverses the type-column mapping used by both branches of
                // WritePendingEntries.
                row[StringResolver.sen(-1292801657)] = DataHelper.ToText(source[StringResolver.sen(-1292033223)]);
                dataTable.Rows.Add(row);
            }
        }
    }

    // reprice every line of the grid
    private void RecalculateLineTotals()
    {
        // The grid's DataSource is cast directly to DataTable.
        DataTable lines = (DataTable)gridControl.DataSource;
        string itemCode = string.Empty;
        string promoCode = string.Empty;
        string unitCode = string.Empty;
        decimal price = default(decimal);
        decimal quantity = default(decimal);

        // amountEdit is enabled only when the status text differs from AppSettings.BaseCurrency,
        // and this runs even when the grid has no data.
        amountEdit.Enabled = !statusComboBox.Text.Equals(AppSettings.BaseCurrency);

        if (lines == null)
        {
            return;
        }

        foreach (DataRow line in lines.Rows)
        {
            line.BeginEdit();
            itemCode = DataHelper.ToText(line[StringResolver.sen(-1292764032)]);
            unitCode = DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
            quantity = DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);
            promoCode = DataHelper.ToText(line[StringResolver.sen(-1292658063)]);
            price = DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]);

            // For acem and acen documents the row's existing price is kept, but it is still
            // rounded and the line amount is recomputed.
            if (!documentType.Equals(AccountTypes.acem) && !documentType.Equals(AccountTypes.acen))
            {
                // An empty promo code selects the Calculate overload without a promo argument.
                if (promoCode.Equals(string.Empty))
                {
                    price = priceCalculator.Calculate(itemCode, accountLookup.EditValue.ToString(), unitCode, quantity, statusComboBox.Text, Convert.ToDecimal(amountEdit.EditValue));
                }
                else
                {
                    price = priceCalculator.Calculate(itemCode, accountLookup.EditValue.ToString(), unitCode, quantity, statusComboBox.Text, Convert.ToDecimal(amountEdit.EditValue), promoCode);
                }
            }

            // Math.Round uses round-half-to-even by default; for example, 2.345 rounded to two
            // places gives 2.34.
            price = Math.Round(price, AppSettings.DecimalPlaces);
            line[StringResolver.sen(-1292764141)] = price;
            decimal discountPercent = DataHelper.ToDecimal(line[StringResolver.sen(-1292874886)]);
            // Line amount is price less percent discount, times quantity. Example: price 10,
            // discount 5 and quantity 3 give (10 − 0.5) × 3 = 28.5, then rounded.
            line[StringResolver.sen(-1292790349)] = Math.Round((price - discountPercent / 100m * price) * DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]), AppSettings.DecimalPlaces);
            // Every row gets the changed marker here, whatever marker it held before.
            line[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
            line.EndEdit();
        }

        // Totals and the percent handler run once, after all rows are repriced.
        UpdateTotals();
        OnPercentChanged(null, null);
    }

    // reapply the tax of every line of the grid
    private void RecalculateTaxAndDiscounts()
    {
        DataTable lines = (DataTable)gridControl.DataSource;
        string itemCode = string.Empty;
        string taxCode = string.Empty;
        decimal taxRate = default(decimal);

        if (lines == null)
        {
            return;
        }

        foreach (DataRow line in lines.Rows)
        {
            line.BeginEdit();
            itemCode = DataHelper.ToText(line[StringResolver.sen(-1292764032)]);
            taxCode = DataHelper.ToText(line[StringResolver.sen(-1292745024)]);

            // string.Equals is an ordinal, case-sensitive comparison, so the combo text must match
            // exactly.
            if (actionComboBox.Text.Equals(StringResolver.sen(-1292612818)))
            {
                decimal lineAmount = DataHelper.ToDecimal(line[StringResolver.sen(-1292790349)]);
                decimal lineTax = default(decimal);
                // entryMode chooses where rate and code come from: the item's code via sew, the
                // form's baseAmount and defaultUnit, the description text via sew, or the
                // application defaults.
                if (entryMode.Equals(StringResolver.sen(-1292812448)))
                {
                    taxRate = priceCalculator.sew(itemCode, out taxCode);
                    lineTax = priceCalculator.sex(lineAmount, taxRate, taxCode);
                }
                else if (entryMode.Equals(StringResolver.sen(-1292827428)))
                {
                    // defaultUnit was read from the header in LoadDocument.
                    taxRate = baseAmount;
                    taxCode = defaultUnit;
                    lineTax = priceCalculator.sex(lineAmount, taxRate, taxCode);
                }
                else if (entryMode.Equals(StringResolver.sen(-1292827420)))
                {
                    string foundCode;
                    // Here the lookup is keyed by descriptionEdit's text, not by the line's item
                    // code.
                    taxRate = priceCalculator.sew(descriptionEdit.Text, out foundCode);
                    taxCode = foundCode;
                    lineTax = priceCalculator.sex(lineAmount, taxRate, taxCode);
                }
                else
                {
                    taxRate = AppSettings.DefaultTaxRate;
                    taxCode = AppSettings.DefaultTaxCode;
                    lineTax = priceCalculator.sex(lineAmount, taxRate, taxCode);
                }

                // The rate, the tax computed by priceCalculator.sex and the code are written back
                // together.
                line[StringResolver.sen(-1292875567)] = taxRate;
                line[StringResolver.sen(-1292725084)] = lineTax;
                line[StringResolver.sen(-1292745024)] = taxCode;
            }
            else if (actionComboBox.Text.Equals(StringResolver.sen(-1292730028)))
            {
                line[StringResolver.sen(-1292875567)] = 0;
                line[StringResolver.sen(-1292725084)] = 0;
                line[StringResolver.sen(-1292745024)] = string.Empty;
            }
            else
            {
                line[StringResolver.sen(-1292875567)] = 0;
                line[StringResolver.sen(-1292725084)] = 0;
                line[StringResolver.sen(-1292745024)] = string.Empty;
            }

            // A row carrying the new marker keeps it so it stays an insert; every other row
            // becomes changed.
            if (!DataHelper.ToText(line[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
            {
                line[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
            }
            line.EndEdit();
        }

        UpdateTotals();
        OnPercentChanged(null, null);
    }

    // add a pending row for each component of an item
    private void BuildPendingRows(string itemCode, string lineKey)
    {
        // sequence starts at 1 and rises by one for each component.
        int sequence = 1;
        // One pending row is added per row lineRepository.GetComponents returns for the item.
        foreach (DataRow component in lineRepository.GetComponents(itemCode).Rows)
        {
            string componentType = DataHelper.ToText(component[StringResolver.sen(-1292801657)]);
            string componentCode = DataHelper.ToText(component[StringResolver.sen(-1292658218)]);
            string unitCode = DataHelper.ToText(component[StringResolver.sen(-1292763996)]);
            string accountCode = accountLookup.EditValue.ToString();
            decimal quantity = DataHelper.ToDecimal(component[StringResolver.sen(-1292803198)]);
            decimal amountValue = Convert.ToDecimal(amountEdit.EditValue);
            // Each component is priced separately with its own code, unit and quantity.
            decimal price = priceCalculator.Calculate(componentCode, accountCode, unitCode, quantity, statusComboBox.Text, amountValue);
            price = Math.Round(price, AppSettings.DecimalPlaces);
            // The amount is not rounded; for example, 2.5 × 1.23 gives 3.075.
            decimal lineAmount = quantity * price;
            string separator = StringResolver.sen(-1292815795);
            // With separator s, description D, item I, ticks T and sequence 2 the key reads
            // sDsIsTs2. The sequence keeps keys from one call distinct even when Ticks repeats.
            string entryKey = separator + descriptionEdit.Text + separator + itemCode + separator + DateTime.Now.Ticks.ToString() + separator + sequence.ToString();

            DataRow row = dataTable.NewRow();
            // The item column holds the parent itemCode, while the component's own code goes to a
            // separate column.
            row[StringResolver.sen(-1292764032)] = itemCode;
            row[StringResolver.sen(-1292658103)] = DataHelper.ToText(component[StringResolver.sen(-1292658103)]);
            // The new marker makes WritePendingEntries insert this row with the document code
            // prefixed to its keys.
            row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793909);
            row[StringResolver.sen(-1292813052)] = entryKey;
            row[StringResolver.sen(-1292233167)] = lineKey;
            row[StringResolver.sen(-1292658218)] = DataHelper.ToText(component[StringResolver.sen(-1292658218)]);
            row[StringResolver.sen(-1292782629)] = DataHelper.ToText(component[StringResolver.sen(-1292782629)]);
            row[StringResolver.sen(-1292803198)] = quantity;
            row[StringResolver.sen(-1292763996)] = unitCode;
            row[StringResolver.sen(-1292764141)] = price;
            row[StringResolver.sen(-1292790349)] = lineAmount;
            row[StringResolver.sen(-1292801657)] = componentType;
            dataTable.Rows.Add(row);
            sequence++;
        }
    }

    // removes the current document after the checks and the approval
    private void SaveDocument(bool askConfirmation)
    {
        string message = string.Empty;

        // The access and posted-amount checks apply only in Edit or Loaded mode.
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Loaded)
        {
            if (documentType.Equals(AccountTypes.aceq) || documentType.Equals(AccountTypes.acer))
            {
                // The access check writes SelectedValue through out, and that value is later
                // passed to AuditLog.Write.
                if (!accessChecker.aop(StringResolver.sen(-1292017070), AccessChecker.AccessLevel.Delete, true, out SelectedValue))
                {
                    return;
                }
            }

            decimal postedAmount = default(decimal);
            // The posted amount is re-read from the database by currentId, not taken from the
            // form. Any value above zero stops the method with a message.
            DataTable header = dataGateway.GetRows(StringResolver.sen(-1292880966), StringResolver.sen(-1292813033), currentId);
            if (header != null && header.Rows.Count > 0)
            {
                postedAmount = DataHelper.ToDecimal(header.Rows[0][StringResolver.sen(-1292176051)]);
            }
            if (postedAmount > decimal.Zero)
            {
                message = StringResolver.sen(-1292176706);
                MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        string currentCode = currentId.Trim();
        string documentCode = documentCodeEdit.Text.Trim();
        DataHelper.SetProgress(0);

        // In a mode other than New, Edit or Loaded the message stays empty, but the dialog is
        // still shown.
        if (askConfirmation)
        {
            if (editMode == DataHelper.EditMode.New)
            {
                message = string.Format(StringResolver.sen(-1292779760), documentCode);
            }
            else if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Loaded)
            {
                message = string.Format(StringResolver.sen(-1292780352), documentCode);
            }

            if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
        }

        // New mode writes nothing to the database. It only calls notifier when the code differs
        // from a resolver constant, then switches to View.
        if (editMode == DataHelper.EditMode.New)
        {
            DataHelper.SetProgress(50);
            if (documentCodeEdit.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
            {
                notifier.WriteValue(documentCode);
            }
            editMode = DataHelper.EditMode.View;
            UpdateControls();
            DataHelper.SetProgress(100);
            return;
        }

        // Modes other than New, Edit and Loaded reach no further branch, so nothing else happens.
        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Loaded)
        {
            ConfirmDialog approval = new ConfirmDialog(AppContext.CurrentUser);
            // A cancelled approval returns before any batch is built.
            if (approval.RequestApproval(this, documentType, DataHelper.EditMode.Delete, currentCode) == ConfirmDialog.ApprovalResult.Cancelled)
            {
                return;
            }

            // The deletes are queued in a fixed order: journal, then entries (acem and acen only),
            // then the saveActionName rows, then the insertActionName rows. All are sent by a
            // single Commit.
            BatchWriter batch = new BatchWriter();
            string errorText = string.Empty;
            documentLoader.DeleteJournal(currentCode, ref batch);
            DataHelper.SetProgress(20);

            if (documentType.Equals(AccountTypes.acem) || documentType.Equals(AccountTypes.acen))
            {
                WriteDocumentKey(currentCode, ref batch);
            }
            DataHelper.SetProgress(30);

            batch.Begin(BatchWriter.BatchOperation.Delete, saveActionName);
            batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), currentCode, string.Empty);
            batch.EndStatement();
            DataHelper.SetProgress(50);

            batch.Begin(BatchWriter.BatchOperation.Delete, insertActionName);
            batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), currentCode, string.Empty);
            batch.EndStatement();
            DataHelper.SetProgress(80);

            // A Commit result of 0 counts as success. Any other result shows the error text and
            // leaves the form as it is.
            int result = batch.Commit(out errorText);
            if (result == 0)
            {
                AuditLog.Write(AuditLog.AuditAction.Delete, documentType, StringResolver.sen(-1292013610), string.Empty, currentCode,
                    AuditLog.AuditSource.Form, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode,
                    DateTime.Now, AppInfo.ProductName, Application.ProductVersion, SelectedValue);
                // The approval is recorded only when the access mode is Approval.
                if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Approval)
                {
                    approval.RecordApproval(documentType, DataHelper.EditMode.Delete, currentCode, string.Empty);
                }

                ClearFields();
                // documentCode was captured before ClearFields, so the value written is the one
                // shown before clearing. The test itself reads the control's current text.
                if (documentCodeEdit.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
                {
                    notifier.WriteValue(documentCode);
                }
                editMode = DataHelper.EditMode.View;
                UpdateControls();
                DataHelper.SetProgress(100);
                return;
            }

            message = StringResolver.sen(-1292800505) + errorText;
            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    // queues the removal of the entries of a document
    private void WriteDocumentKey(string documentCode, ref BatchWriter batch)
    {
        // All entries with this document code are removed in one statement, unlike
        // WriteLineEntries, which deletes entry by entry.
        batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292017616));
        batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), documentCode, string.Empty);
        batch.EndStatement();
    }

    /// <summary>
    /// Runs ValidateAndSave between DataHelper.BeginWait and DataHelper.EndWait.
    /// </summary>
    private void HandleCloseRequest(object sender, System.EventArgs e)
    {
        DataHelper.BeginWait();
        ValidateAndSave();
        DataHelper.EndWait();
    }
}
