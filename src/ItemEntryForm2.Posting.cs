/*
 * Posts a document's lines and coupon amounts through a BatchWriter passed by ref to each method,
 * and loads a stored INV_TEMP document back into the form. PostTypedEntries picks header and
 * detail tables by transaction type and writes journal lines, numbering them with the
 * sequenceNumber field and adding JUAL amounts to deductedTotal. SaveSummary later subtracts
 * deductedTotal from the form total when it recomputes percentage coupons. PostBalanceChanges
 * reconciles the GENERATE_COUPON rows for a document with pendingTable2, posting each change
 * through balancePoster as a paired movement and settlement. ValidateLedger compares converted
 * line quantities with detailsTable counts, SaveLines routes each detail row by its INPUTTYPE_RD
 * flag, and LoadHeader fills the controls and then calls LoadLines to rebuild entriesTable from
 * INV_TEMP_D. Every query path returns early when Query or Fill returns a positive value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class ItemEntryForm2 : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Selects the joined header and detail rows for the document number typed in codeEdit and
    /// writes one journal line per qualifying row. JUAL and RETURJUAL rows take their amount from
    /// calculator.sfc. All other types post the row's HARGA_SATUAN_RE price, and only when that
    /// price is positive. The caller's writer carries both the select and the journal statements.
    /// </summary>
    private void PostTypedEntries(ref BatchWriter writer, string userCode, string transactionType, string ledgerCode, DateTime entryDate)
    {
        string headerTable;
        decimal unitPrice = 0;
        string detailTable;
        string documentNumber = string.Empty;
        string itemCode;
        decimal amount;
        string query = string.Empty;
        itemCode = string.Empty;
        decimal basePrice = 0.0M;
        decimal adjustment = 0.0M;
        string rateCode = string.Empty;
        headerTable = string.Empty;
        detailTable = string.Empty;
        // Chooses the table pair from the transaction type. RETURJUAL reads its lines from
        // PENJUALAN_D, the same detail table as JUAL. A type not listed here leaves both names
        // empty.
        if (transactionType.Equals("JUAL"))
        {
            headerTable = "PENJUALAN";
            detailTable = "PENJUALAN_D";
        }
        else if (transactionType.Equals("RETURJUAL"))
        {
            headerTable = "RETURPENJUALAN";
            detailTable = "PENJUALAN_D";
        }
        else if ((transactionType.Equals("BELI")))
        {
            headerTable = "PEMBELIAN";
            detailTable = "PEMBELIAN_D";
        }
        else if (transactionType.Equals("RETURBELI"))
        {
            headerTable = "RETURPEMBELIAN";
            detailTable = "RETURPEMBELIAN_D";
        }
        else if (transactionType.Equals("TRANSFORMASI"))
        {
            headerTable = "TRANSFORMASI";
            detailTable = "TRANSFORMASI_D";
        }
        // This trimmed text is used both as the NOMORREF_D filter and as the document number on
        // every journal line written below.
        documentNumber = ((TextEdit)this.codeEdit).Text.Trim();
        // For BELI and RETURBELI the document filter is part of the JOIN's ON clause. For the
        // other types it is a WHERE clause. Either way the parameter ends the query.
        if (transactionType.Equals("BELI") || transactionType.Equals("RETURBELI"))
        {
            query = " SELECT * FROM " + headerTable + " A INNER JOIN " + detailTable + " B ON A.NOMORREF = B.NOMORREF AND NOMORREF_D = @NOMORREF_D ";
        }
        else
        {
            query = " SELECT * FROM " + headerTable + " A INNER JOIN " + detailTable + " B ON A.NOMORREF = B.NOMORREF WHERE NOMORREF_D = @NOMORREF_D ";
        }
        amount = 0;
        DataTable result = null;
        writer.mdu(BatchWriter.BatchOperation.Select);
        writer.SetSql(query);
        writer.AddValue("NOMORREF_D", documentNumber);
        // When Query returns a positive value the method returns before any row is read, so no
        // journal line or deductedTotal change happens for this document.
        if (writer.Query(ref result) > 0)
        {
            return;
        }
        foreach (DataRow row in result.Rows)
        {
            // The price is read for every row, but only the non-sales branch below uses it.
            unitPrice = DataHelper.ToDecimal(row["HARGA_SATUAN_RE"]);
            itemCode = DataHelper.ToText(row["KODE_ITEM"]);
            if (transactionType.Equals("JUAL") || transactionType.Equals("RETURJUAL"))
            {
                // For sales and sales returns the row price is ignored. The amount is computed per
                // item from the document number, the category text, the rate value and the
                // transaction type.
                amount = calculator.sfc(documentNumber, ((BaseEdit)this.categoryCombo).Text, System.Convert.ToDecimal(((BaseEdit)this.rateEdit).EditValue), itemCode, transactionType, ref writer);
                amount -= adjustment;
                // Only a positive amount produces a journal line. A zero or negative JUAL amount
                // still reaches deductedTotal below. For example, an amount of -5 posts nothing
                // but lowers deductedTotal by 5.
                if (amount > 0)
                {
                    // On a sales return, when AppSettings.SeparateReturnAccount is set or the branch equals
                    // AccountTypes.acdn, the item code is replaced by a code derived from
                    // typeCombo before posting.
                    if (AppSettings.SeparateReturnAccount && transactionType.Equals("RETURJUAL") || branchCode.Equals(AccountTypes.acdn) && transactionType.Equals("RETURJUAL"))
                    {
                        // itemCode is re-read from the row at the top of each iteration, so this
                        // replacement affects only the current row's journal line.
                        itemCode = journalWriter.aeyp(((BaseEdit)this.typeCombo).EditValue.ToString());
                    }

                    // sequenceNumber is a form field that is not reset here. Each journal line
                    // gets the next number, continuing from whatever earlier calls left.
                    sequenceNumber++;
                    journalWriter.AddJournalLine(itemCode, amount, ledgerCode, sequenceNumber, documentNumber, "BELANJA", entryDate, "NONKONSINYASI", userCode, System.Convert.ToString(((BaseEdit)this.codeEdit2).EditValue), System.Convert.ToString(((BaseEdit)this.categoryCombo).EditValue), System.Convert.ToDecimal(((BaseEdit)this.rateEdit).EditValue), DefaultOptions.aeyf, string.Empty, ref writer);
                }

                if (transactionType.Equals("JUAL"))
                {
                    // Only JUAL adds to deductedTotal; RETURJUAL rows are posted but not
                    // accumulated. SaveSummary subtracts this total from the form total.
                    deductedTotal += amount;
                }
            }
            else if (unitPrice > 0)
            {
                // In NAIKVALUTA mode a BELI price is rounded to AppSettings.DecimalPlaces places. It is
                // reduced by calculator.sex's adjustment only when the row's base price is
                // positive.
                if (transactionType.Equals("BELI") && this.modeCombo.Text.Equals("NAIKVALUTA"))
                {
                    basePrice = DataHelper.ToDecimal(row["HARGA_SATUAN"]);
                    rateCode = DataHelper.ToText(row["KODE_VALUTA"]);
                    // The adjustment is computed from the unrounded price, before the rounding
                    // step below. Math.Round uses banker's rounding by default, so with 2 places
                    // 10.456 becomes 10.46 and 10.445 becomes 10.44.
                    adjustment = calculator.sex(unitPrice, basePrice, rateCode);

                    unitPrice = Math.Round(unitPrice, AppSettings.DecimalPlaces);
                    if (basePrice > 0)
                    {
                        unitPrice -= adjustment;
                    }
                }

                // Non-sales rows share the same sequenceNumber counter as sales rows, so numbering
                // stays consecutive across both branches.
                sequenceNumber++;
                journalWriter.AddJournalLine(itemCode, unitPrice, ledgerCode, sequenceNumber, documentNumber, "BELANJA", entryDate, "NONKONSINYASI", userCode, System.Convert.ToString(((BaseEdit)this.codeEdit2).EditValue), System.Convert.ToString(((BaseEdit)this.categoryCombo).EditValue), System.Convert.ToDecimal(((BaseEdit)this.rateEdit).EditValue), DefaultOptions.aeyf, string.Empty, ref writer);
            }
        }
    }

    /// <summary>
    /// Recomputes each of the four coupon slots whose mode is 5 and then writes all four values to
    /// MEMBER_KUPON for the current document. Slots with any other mode keep their current field
    /// value, such as the one LoadHeader read.
    /// </summary>
    private void SaveSummary(ref BatchWriter writer)
    {
        if (modeOne == 5)
        {
            // Type 1 makes the slot a percentage of the form total less deductedTotal. Any other
            // type uses the base value directly as a fixed amount.
            if (typeOne == 1)
            {
                discountOne = baseOne / 100 * (System.Convert.ToDecimal(((BaseEdit)this.totalEdit).EditValue) - deductedTotal);
                // If deductedTotal exceeds the form total, the percentage product turns negative
                // and is clamped to zero here. The same clamp is repeated for each slot below.
                if (discountOne < 0)
                {
                    discountOne = 0;
                }
            }
            else
            {
                discountOne = baseOne;
            }
        }

        if (modeTwo == 5)
        {
            if (typeTwo == 1)
            {
                discountTwo = baseTwo / 100 * (System.Convert.ToDecimal(((BaseEdit)this.totalEdit).EditValue) - deductedTotal);
                if (discountTwo < 0)
                {
                    discountTwo = 0;
                }
            }
            else
            {
                discountTwo = baseTwo;
            }
        }

        if (modeThree == 5)
        {
            if (typeThree == 1)
            {
                discountThree = baseThree / 100 * (System.Convert.ToDecimal(((BaseEdit)this.totalEdit).EditValue) - deductedTotal);
                if (discountThree < 0)
                {
                    discountThree = 0;
                }
            }
            else
            {
                discountThree = baseThree;
            }
        }

        if (modeFour == 5)
        {
            if (typeFour == 1)
            {
                discountFour = baseFour / 100 * (System.Convert.ToDecimal(((BaseEdit)this.totalEdit).EditValue) - deductedTotal);
                if (discountFour < 0)
                {
                    discountFour = 0;
                }
            }
            else
            {
                discountFour = baseFour;
            }
        }

        string documentNumber = ((TextEdit)this.codeEdit).Text.Trim();
        // All four slot values are written in one update, keyed by the trimmed codeEdit text,
        // whether or not their modes were 5.
        writer.Begin(BatchWriter.BatchOperation.Update, "MEMBER_KUPON");
        writer.AddValue("NILAI_KUPON1_RE", discountOne);
        writer.AddValue("NILAI_KUPON2_RE", discountTwo);
        writer.AddValue("NILAI_KUPON3_RE", discountThree);
        writer.AddValue("NILAI_KUPON4_RE", discountFour);
        writer.AddWhere("WHERE", "@NOMORREF", documentNumber, string.Empty);
        writer.EndStatement();
    }

    /// <summary>
    /// Reads the MASTER_COUPON rows for a member and reverses each row's PRICING_ID amount by
    /// posting its negation as both a movement and a settlement. It then queues one GENERATE_COUPON
    /// record for the document in codeEdit.
    /// </summary>
    private void RebuildLedgerPostings(string memberNumber, ref BatchWriter writer)
    {
        string itemCode = string.Empty;
        decimal amount = 0;
        string command = string.Empty;
        dataAccess.SetQuery("MASTER_COUPON");
        dataAccess.AddParameter("NOMORMEMBER_C", memberNumber);
        DataTable result = null;
        if (dataAccess.Fill("*", ref result, true) > 0)
        {
            return;
        }

        // itemCode and amount are overwritten on every pass, so the record written after the loop
        // carries only the last row's values. With no rows the record gets an empty item code and
        // an amount of zero.
        foreach (DataRow row in result.Rows)
        {
            itemCode = DataHelper.ToText(row["NOMORREF_C"]);
            amount = DataHelper.ToDecimal(row["PRICING_ID"]);
            // Both posts use the same negated amount. A row with PRICING_ID 40 posts -40 twice,
            // once per call.
            balancePoster.PostMovement(itemCode, accountCode, amount * -1, 0, ref writer);
            balancePoster.PostSettlement(itemCode, accountCode, amount * -1, 0, ref writer);
        }

        command = "UPD";
        writer.Begin(BatchWriter.BatchOperation.AddNew, "GENERATE_COUPON");
        writer.SetSql(command);
        writer.AddValue("NOMORREF_GC", ((BaseEdit)this.codeEdit).EditValue.ToString());
        writer.AddValue("KODE_ITEM_GC", itemCode);
        writer.AddValue("JUMLAH_GC", amount);
        writer.EndStatement();
    }

    /// <summary>
    /// Brings the stored GENERATE_COUPON rows for a document in line with pendingTable2. Stored
    /// items that are missing from the pending table are reversed and deleted. Pending items are
    /// then added or updated, and each balance change goes through PostMovement and PostSettlement
    /// with the same signed amount.
    /// </summary>
    private void PostBalanceChanges(ref BatchWriter writer, string documentNumber)
    {
        string itemCode;
        decimal amount;
        string reference;
        string sourceNumber = string.Empty;
        itemCode = string.Empty;
        reference = string.Empty;
        string query = string.Empty;
        amount = 0;
        decimal difference;
        DataTable result;
        decimal existingAmount = 0;
        sourceNumber = documentNumber;
        query = "SELECT * FROM GENERATE_COUPON WHERE NOMORREF_GC = @NOMORREF ";
        result = null;
        writer.mdu(BatchWriter.BatchOperation.Select);
        writer.SetSql(query);
        writer.AddValue("NOMORREF_GC", sourceNumber);
        if (writer.Query(ref result) > 0)
        {
            return;
        }

        foreach (DataRow row in result.Rows)
        {
            itemCode = DataHelper.ToText(row["KODE_ITEM_GC"]);
            amount = DataHelper.ToDecimal(row["JUMLAH_GC"]);
            reference = sourceNumber;
            // A stored row survives this pass only if its item code is still in pendingTable2.
            // Otherwise its full amount is reversed and the row is deleted for this document and
            // item.
            if (DataHelper.FindRowIndex(pendingTable2, "KODE_ITEM_GC", itemCode) == -1)
            {
                balancePoster.PostMovement(itemCode, accountCode, amount * -1, 0, ref writer);
                balancePoster.PostSettlement(itemCode, accountCode, amount * -1, 0, ref writer);
                writer.Begin(BatchWriter.BatchOperation.Delete, "GENERATE_COUPON");
                writer.AddWhere("NOMORREF_GC", "@NOMORREF", reference, "NOMORREF_GCOLD");
                writer.AddWhere("KODE_ITEM_GC", "@NOMORREF", itemCode, string.Empty);
                writer.EndStatement();
            }
        }

        foreach (DataRow pendingRow in pendingTable2.Rows)
        {
            itemCode = DataHelper.ToText(pendingRow["KODE_ITEM_GC"]);
            amount = DataHelper.ToDecimal(pendingRow["JUMLAH_GC"]);
            reference = sourceNumber;
            // TryGetExistingBalance reads the stored amount for this document and item. When no
            // row is found, the full pending amount is posted and a new row is added.
            if (!TryGetExistingBalance(reference, itemCode, ref existingAmount))
            {
                balancePoster.PostMovement(itemCode, accountCode, amount, 0, ref writer);
                balancePoster.PostSettlement(itemCode, accountCode, amount, 0, ref writer);
                writer.Begin(BatchWriter.BatchOperation.Add, "GENERATE_COUPON");
                writer.AddValue("NOMORREF_GC", reference);
                writer.AddValue("KODE_ITEM_GC", itemCode);
                writer.AddValue("JUMLAH_GC", amount);
                writer.EndStatement();
            }
            else
            {
                // Only the change is posted. For example, a stored 100 and a pending 150 post +50
                // and set JUMLAH_GC to 150, while a pending 80 posts -20.
                difference = amount - existingAmount;
                balancePoster.PostMovement(itemCode, accountCode, difference, 0, ref writer);
                balancePoster.PostSettlement(itemCode, accountCode, difference, 0, ref writer);
                writer.Begin(BatchWriter.BatchOperation.Update, "GENERATE_COUPON");
                writer.AddValue("JUMLAH_GC", amount);
                writer.AddWhere("NOMORREF_GC", "@NOMORREF", reference, "NOMORREF_GCOLD");
                writer.AddWhere("KODE_ITEM_GC", "@NOMORREF", itemCode, string.Empty);
                writer.EndStatement();
            }
        }

        // Runs after every add and update have been queued. It removes GENERATE_COUPON rows whose
        // JUMLAH_GC is zero, such as a pending row entered with a zero amount.
        writer.Begin(BatchWriter.BatchOperation.Delete, "GENERATE_COUPON");
        writer.AddWhere("JUMLAH_GC", "@NOMORREF", 0, string.Empty);
        writer.EndStatement();
    }

    /// <summary>
    /// Returns 0 to go on and 1 to stop. It returns 0 without a message when entriesTable is null
    /// or when no MOVED ITEM row mismatches. On a mismatch it either warns and returns 1, or asks
    /// the user when askToContinue is set.
    /// </summary>
    private int ValidateLedger(bool askToContinue)
    {
        string message;
        int quantity, result;
        string unitCode = string.Empty;
        message = string.Empty;
        int mismatchCount;
        string baseUnit = string.Empty;
        string lineRef = string.Empty;
        int count;
        decimal factor = 0;
        result = 0;
        count = 0;
        quantity = 0;
        mismatchCount = 0;
        if (entriesTable == null)
        {
            return 0;
        }

        message = "# Berikut daftar komponen yang moved item satuan sudah berubah.";
        foreach (DataRow row in entriesTable.Rows)
        {
            quantity = 0;
            lineRef = DataHelper.ToText(row["NOMORREF_RD"]);
            quantity = DataHelper.ToInt(row["JUMLAH_RD"]);
            unitCode = DataHelper.ToText(row["KODE_ITEM"]);
            baseUnit = DataHelper.ToText(row["HARGAPOKOK"]);
            // Every row is converted to base units, but only MOVED ITEM rows are compared.
            // Convert.ToInt32 rounds the factor to the nearest integer, with halves going to even:
            // 2.5 becomes 2 and 3.5 becomes 4. A JUMLAH_RD of 3 with a factor of 12 gives 36.
            factor = calculator.GetConversion(unitCode, baseUnit, 1);
            quantity *= System.Convert.ToInt32(factor);
            if (DataHelper.ToText(row["TANGGAL"]).Equals("MOVED ITEM"))
            {
                // The converted quantity must equal the number of detailsTable rows sharing this
                // line's NOMORREF_RD. A quantity of 36 against 35 matching rows adds a line to the
                // message.
                count = CountByCode(lineRef);

                if (quantity != count)
                {
                    message = message + "\r\n" + unitCode + " --> " + DataHelper.ToText(row["KETERANGANRD"]) + " (salah data stok akan minus)";
                    mismatchCount++;
                }
            }
        }

        message += "\r\n";
        if (askToContinue)
        {
            message += "\r\nLanjut penyimpanan data ?";
        }

        if (mismatchCount > 0)
        {
            // Without askToContinue, a mismatch always returns 1. The warning is shown only when
            // auditSuppressed is false, so a suppressed run blocks the save silently.
            if (!askToContinue)
            {
                if (!auditSuppressed)
                {
                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                result = 1;
            }
            else
            {
                // With askToContinue, Yes returns 0 so the save proceeds despite the mismatch, and
                // No returns 1.
                if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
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
    /// Counts detailsTable rows whose NOMORREF_RD equals the code, using ordinal, case-sensitive
    /// string comparison. It returns 0 when nothing matches.
    /// </summary>
    private int CountByCode(string code)
    {
        int count = 0;
        foreach (DataRow row in detailsTable.Rows)
        {
            if (DataHelper.ToText(row["NOMORREF_RD"]).Equals(code))
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Same count as CountByCode, but matched against the NOMORREF_RDOLD column.
    /// </summary>
    private int CountByReference(string reference)
    {
        int count = 0;
        foreach (DataRow row in detailsTable.Rows)
        {
            if (DataHelper.ToText(row["NOMORREF_RDOLD"]).Equals(reference))
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Reads the stored INV_TEMP_D rows for a document and passes each row's line reference,
    /// NOMORREF_D, ITEMSATUAN and KODE_ITEM to calculator.sew on the same writer. A positive Query
    /// result stops before any call.
    /// </summary>
    private void WriteLinkedRecords(string documentNumber, ref BatchWriter writer)
    {
        string query = string.Empty;
        query = "SELECT * FROM INV_TEMP_D WHERE NOMORREF = @NOMORREF";
        DataTable result = null;
        writer.mdu(BatchWriter.BatchOperation.Select);
        writer.SetSql(query);
        writer.AddValue("@NOMORREF", documentNumber);
        if (writer.Query(ref result) > 0)
        {
            return;
        }

        foreach (DataRow row in result.Rows)
        {
            DataHelper.ToText(row["KODE_ITEM_RD"]);
            string lineRef = DataHelper.ToText(row["NOMORREF_RD"]);
            calculator.sew(lineRef, DataHelper.ToText(row["NOMORREF_D"]), DataHelper.ToText(row["ITEMSATUAN"]), DataHelper.ToText(row["KODE_ITEM"]), ref writer);
        }
    }

    /// <summary>
    /// Queues the writes for every detailsTable row. In New mode it first removes stock cards for
    /// stored lines that are gone from the grid. Each row is then dispatched on INPUTTYPE_RD: "U",
    /// "B", or anything else.
    /// </summary>
    private void SaveLines(ref BatchWriter writer)
    {
        string documentNumber = string.Empty;
        string unitRef;
        string lineKey = string.Empty;
        string query = string.Empty;
        unitRef = string.Empty;
        if (editMode == DataHelper.EditMode.New)
        {
            // In New mode the stored lines are looked up by searchKey rather than by the codeEdit
            // text used in the loop below. A positive Query result returns before any line is
            // saved.
            documentNumber = searchKey.Trim();
            query = "SELECT * FROM INV_TEMP_D WHERE NOMORREF = @NOMORREF";
            DataTable result = null;
            writer.mdu(BatchWriter.BatchOperation.Select);
            writer.SetSql(query);
            writer.AddValue("@NOMORREF", documentNumber);
            if (writer.Query(ref result) > 0)
            {
                return;
            }

            foreach (DataRow storedRow in result.Rows)
            {
                lineKey = DataHelper.ToText(storedRow["KODE_ITEM_RD"]);
                // A stored line whose KODE_ITEM_RD no longer appears in detailsTable has its stock
                // card deleted.
                if (DataHelper.FindRowIndex(detailsTable, "KODE_ITEM_RD", lineKey) == -1)
                {
                    calculator.DeleteStockCard(lineKey, DataHelper.ToText(storedRow["KODE_ITEM"]), DataHelper.ToText(storedRow["NOMORREF_RD"]), currencyCode, ref writer);
                }
            }
        }

        // A reload forces every row to "B", so while reloadRequested is set neither the "U" branch
        // nor the fallback branch runs.
        if (reloadRequested)
        {
            foreach (DataRow detailRow in detailsTable.Rows)
            {
                ((DataRow)detailRow)["INPUTTYPE_RD"] = "B";
            }
        }

        foreach (DataRow row in detailsTable.Rows)
        {
            documentNumber = ((TextEdit)this.codeEdit).Text.Trim();
            if (DataHelper.ToText(row["INPUTTYPE_RD"]).Equals("U"))
            {
                // For "U" rows the reference is the document number followed by the line's
                // NOMORREF_RD, so "INV01" and "3" give "INV013". The other branches use
                // NOMORREF_RD alone.
                unitRef = documentNumber + DataHelper.ToText(row["NOMORREF_RD"]);
                calculator.sex(DataHelper.ToText(row["KODE_ITEM_RD"]), DataHelper.ToText(row["KODE_ITEM"]), unitRef, documentNumber, currencyCode, System.Convert.ToString(((BaseEdit)this.typeCombo).EditValue), DataHelper.ToDecimal(row["HARGASATUAN"]), ref writer);
            }
            else if (DataHelper.ToText(row["INPUTTYPE_RD"]).Equals("B"))
            {
                unitRef = DataHelper.ToText(row["NOMORREF_RD"]);
                // On a reload the stored INV_TEMP_D and INV_TEMP_C rows for the line are queued
                // for deletion before calculator.sex and KeepStockIn write the line again, so the
                // deletes precede the new writes in the batch.
                if (reloadRequested)
                {
                    lineKey = DataHelper.ToText(row["KODE_ITEM_RD"]);
                    writer.Begin(BatchWriter.BatchOperation.Delete, "DELETE FROM INV_TEMP_D");
                    writer.AddWhere("NOMORREF", "@NOMORREF", lineKey, "ASC");
                    writer.EndStatement();
                    writer.Begin(BatchWriter.BatchOperation.Delete, "DELETE FROM INV_TEMP_C");
                    writer.AddWhere("NOMORREF", "@NOMORREF", lineKey, "NOMORREF_GCOLD");
                    writer.AddWhere("KODE_ITEM", "@NOMORREF", unitRef, "ASC");
                    writer.EndStatement();
                }

                calculator.sex(DataHelper.ToText(row["KODE_ITEM_RD"]), DataHelper.ToText(row["KODE_ITEM"]), unitRef, documentNumber, currencyCode, System.Convert.ToString(((BaseEdit)this.typeCombo).EditValue), DataHelper.ToDecimal(row["HARGASATUAN"]), ref writer);
                calculator.KeepStockIn(unitRef, DataHelper.ToText(row["KODE_ITEM_RD"]), DataHelper.ToText(row["KODE_ITEM"]), documentNumber, ref writer);
            }
            else
            {
                unitRef = DataHelper.ToText(row["NOMORREF_RD"]);
                // The fallback branch passes both searchKey and the current document number to
                // calculator.sez.
                calculator.sez(DataHelper.ToText(row["KODE_ITEM_RD"]), DataHelper.ToText(row["KODE_ITEM"]), unitRef, searchKey, documentNumber, currencyCode, System.Convert.ToString(((BaseEdit)this.typeCombo).EditValue), DataHelper.ToDecimal(row["HARGASATUAN"]), ref writer);
            }
        }
    }

    /// <summary>
    /// Returns true and sets amount to the first row's JUMLAH_GC when a row exists for the document
    /// and item. It returns false otherwise, including when Fill returns a positive value or no
    /// table. On false, amount keeps the caller's value.
    /// </summary>
    private bool TryGetExistingBalance(string documentNumber, string itemCode, ref decimal amount)
    {
        bool found = false;
        dataAccess.SetQuery("SELECT");
        dataAccess.AddParameter("NOMORREF", documentNumber);
        dataAccess.AddParameter("KODE_ITEM_RD", itemCode);
        DataTable result = null;
        if (dataAccess.Fill("*", ref result, true) > 0)
        {
            return found;
        }

        if (result == null)
        {
            return found;
        }

        if (result.Rows.Count > 0)
        {
            found = true;
            amount = DataHelper.ToDecimal(result.Rows[0]["JUMLAH_GC"]);
        }

        return found;
    }

    /// <summary>
    /// Sums JUMLAH_GC over every row of pendingTable2. An empty table gives 0.
    /// </summary>
    private decimal SumPendingAmounts()
    {
        decimal total;
        total = 0;
        foreach (DataRow row in pendingTable2.Rows)
        {
            total += DataHelper.ToDecimal(row["JUMLAH_GC"]);
        }

        return total;
    }

    /// <summary>
    /// Loads the INV_TEMP header for a document into the form controls and fields, then loads its
    /// stock items, lines and summary rows and switches the form to Edit mode. A positive Fill
    /// result returns before the form is cleared.
    /// </summary>
    private void LoadHeader(string documentNumber)
    {
        dataAccess.SetQuery("SELECT * FROM INV_TEMP");
        dataAccess.AddParameter("NOMORREF", documentNumber);
        DataTable header = null;
        if (dataAccess.Fill("*", ref header, true) > 0)
        {
            return;
        }

        // The form is cleared, and the lock is set unless skipAudit is on, even when no header row
        // is found. In that case the form is left empty.
        ClearForm();
        if (!skipAudit)
        {
            auditLogger.SetLock(documentNumber, creditAccount, true, DataHelper.GetMachineName(), AccessChecker.AccessLevel2);
        }

        if (header != null && (header.Rows.Count > 0))
        {
            ((BaseEdit)this.codeEdit).EditValue = DataHelper.ToText(header.Rows[0]["NOMORREF_D"]);
            ((BaseEdit)this.codeEdit2).EditValue = DataHelper.ToText(header.Rows[0]["kode_user"]);
            branchCode2 = DataHelper.ToText(header.Rows[0]["kode_kasir"]);
            ((BaseEdit)this.typeCombo).EditValue = DataHelper.ToText(header.Rows[0]["kode_kasir"]);
            ((BaseEdit)this.transactionDate).EditValue = DataHelper.ToDbValue(header.Rows[0]["TANGGAL_C"]);
            ((BaseEdit)this.customerLookUp).EditValue = DataHelper.ToText(header.Rows[0]["KODE_KONSUMEN"]);
            payeeName = DataHelper.ToText(header.Rows[0]["NAMASALESMAN"]);
            payeeCity = DataHelper.ToText(header.Rows[0]["HP"]);
            payeePhone = DataHelper.ToText(header.Rows[0]["ALAMAT"]);
            payeeFax = DataHelper.ToText(header.Rows[0]["KOTA"]);
            ((BaseEdit)this.supplierLookUp).EditValue = DataHelper.ToText(header.Rows[0]["NAMASALESMAN"]);
            supplierName = DataHelper.ToText(header.Rows[0]["NAMASALESMAN"]);
            supplierCity = DataHelper.ToText(header.Rows[0]["HP"]);
            supplierPhone = DataHelper.ToText(header.Rows[0]["ALAMAT"]);
            supplierFax = DataHelper.ToText(header.Rows[0]["KOTA"]);
            ((BaseEdit)this.categoryCombo).EditValue = DataHelper.ToText(header.Rows[0]["NILAI_KURSTUKAR"]);
            ((BaseEdit)this.rateEdit).EditValue = DataHelper.ToDecimal(header.Rows[0]["DISKONPERSEN_C"]);
            ((BaseEdit)this.remarkEdit).EditValue = DataHelper.ToText(header.Rows[0]["NAMACUSTOMER_C"]);
            ((BaseEdit)this.totalEdit).EditValue = DataHelper.ToDecimal(header.Rows[0]["TOTAL_C"]);
            ((BaseEdit)this.balanceEdit).EditValue = DataHelper.ToDecimal(header.Rows[0]["SUBTOTAL_C"]);
            ((BaseEdit)this.modeCombo).EditValue = DataHelper.ToText(header.Rows[0]["KETERANGANPOTONGAN"]);
            ((BaseEdit)this.discountEdit).EditValue = DataHelper.ToDecimal(header.Rows[0]["N_DPP_C"]);
            ((BaseEdit)this.taxEdit).EditValue = DataHelper.ToDecimal(header.Rows[0]["pembayaran"]);
            ((BaseEdit)this.taxEdit).EditValue = DataHelper.ToDecimal(header.Rows[0]["pembayaran"]);
            ((BaseEdit)this.noteEdit).EditValue = DataHelper.ToDecimal(header.Rows[0]["SALDO"]);
            // The four coupon slot fields are filled from NILAI_KUPON2 to NILAI_KUPON5.
            // SaveSummary keeps these values for any slot whose mode is not 5.
            discountOne = DataHelper.ToDecimal(header.Rows[0]["NILAI_KUPON2"]);
            discountTwo = DataHelper.ToDecimal(header.Rows[0]["NILAI_KUPON3"]);
            discountThree = DataHelper.ToDecimal(header.Rows[0]["NILAI_KUPON4"]);
            discountFour = DataHelper.ToDecimal(header.Rows[0]["NILAI_KUPON5"]);
            addressLine = DataHelper.ToText(header.Rows[0]["CatHarga_C"]);
            cityName = DataHelper.ToText(header.Rows[0]["CatDiskon_C"]);
            postalCode = DataHelper.ToText(header.Rows[0]["CatPajak_C"]);
            phoneNumber = DataHelper.ToText(header.Rows[0]["CatInclude_C"]);
            faxNumber = DataHelper.ToText(header.Rows[0]["CatPPN_C"]);
            emailAddress = DataHelper.ToText(header.Rows[0]["TIPEPPN"]);
            contactName = DataHelper.ToText(header.Rows[0]["CatKodeKonsumen"]);
            bankName = DataHelper.ToText(header.Rows[0]["CatWilayahKonsumen"]);
            accountName = DataHelper.ToText(header.Rows[0]["PENGIRIMAN"]);
            // When ISRETUR holds a boolean, statusText becomes its lower-cased text, "true" or
            // "false". When ISRETUR is null, the FTNOREF text is used instead.
            if (DataHelper.ToNullableBool(header.Rows[0]["ISRETUR"]).HasValue)
            {
                string returnFlag = DataHelper.ToBool(header.Rows[0]["ISRETUR"]).ToString();
                statusText = returnFlag.ToLower();
            }
            else
            {
                statusText = DataHelper.ToText(header.Rows[0]["FTNOREF"]);
            }

            ((BaseEdit)this.chargeEdit).EditValue = DataHelper.ToDecimal(header.Rows[0]["BAYARTUNAI"]);
            ((BaseEdit)this.extraEdit).EditValue = DataHelper.ToDecimal(header.Rows[0]["TITIPANTUNAI"]);
            ((BaseEdit)this.paidEdit).EditValue = DataHelper.ToDecimal(header.Rows[0]["CASHLESS_RF"]);
            fallbackUnit = DataHelper.ToText(header.Rows[0]["KODE_VALUTA"]);
            ((BaseEdit)this.amountEdit).EditValue = DataHelper.ToDecimal(header.Rows[0]["TIP"]);
            balanceAmount = DataHelper.ToDecimal(header.Rows[0]["TIP"]);
            ((BaseEdit)this.receiptEdit).EditValue = DataHelper.ToText(header.Rows[0]["EXSOURCE"]);
            // customerKey and transactionDateValue are copied from the controls just set, so they
            // reflect the loaded document rather than user input.
            customerKey = ((BaseEdit)this.customerLookUp).EditValue.ToString();
            transactionDateValue = transactionDate.DateTime;
            UpdateRateEditState();
            // The loaders run after every header control is filled, and editMode becomes Edit only
            // after all three have finished.
            LoadStockItems(documentNumber);
            LoadLines(documentNumber);
            LoadSummaryRows(documentNumber);
            editMode = DataHelper.EditMode.Edit;
            ApplyEditMode();
            // These restrictions are applied after ApplyEditMode, so they override whatever state
            // that call gave the save button and the three editors.
            if (receivedAmount > 0)
            {
                ((Control)this.saveButton).Enabled = false;
                ((DevExpress.XtraEditors.Repository.RepositoryItem)this.customerLookUp.Properties).ReadOnly = true;
                ((DevExpress.XtraEditors.Repository.RepositoryItem)this.rateEdit.Properties).ReadOnly = true;
                ((DevExpress.XtraEditors.Repository.RepositoryItem)this.categoryCombo.Properties).ReadOnly = true;
            }

            // The selection handler is called directly with null sender and arguments.
            // UpdateRateEditState then runs a second time, after the lines and selection are in
            // place.
            OnSelectionChanged(null, null);
            UpdateRateEditState();
        }
    }

    /// <summary>
    /// Rebuilds entriesTable from the stored INV_TEMP_D rows of a document, binds it to itemGrid
    /// and formats the grid. A positive Fill result returns before the table is recreated, so the
    /// grid keeps its previous data.
    /// </summary>
    private void LoadLines(string documentNumber)
    {
        DataTable lines;
        int index;
        DataRow newRow;
        int lineNumber = 0;
        string oldReference;
        decimal costValue;
        costValue = 0;
        decimal oldLineReference;
        oldLineReference = 0;
        oldReference = string.Empty;
        dataAccess.SetQuery("SELECT * FROM INV_TEMP_D");
        dataAccess.AddParameter("NOMORREF", documentNumber);
        lines = null;
        if (dataAccess.Fill("*", ref lines, true) > 0)
        {
            return;
        }

        CreateDetailsTable();
        if (lines != null)
        {
            for (index = 0; index < lines.Rows.Count; index++)
            {
                newRow = entriesTable.NewRow();
                // lineNumber is the numeric part of NOMORREF_RD, used only to raise lineCounter
                // below.
                lineNumber = System.Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(lines.Rows[index]["NOMORREF_RD"])));
                newRow["NOMORREF_RD"] = DataHelper.ToText(lines.Rows[index]["NOMORREF_RD"]);
                // Loaded rows are flagged "P", or "T" during a reload. These differ from the "U"
                // and "B" values that SaveLines dispatches on.
                newRow["INPUTTYPE_RD"] = "P";
                if (reloadRequested)
                {
                    newRow["INPUTTYPE_RD"] = "T";
                }

                newRow["TANGGAL"] = DataHelper.ToText(lines.Rows[index]["TANGGAL"]);
                newRow["NOMORREF_REF"] = DataHelper.ToText(lines.Rows[index]["NOMORREF_REF"]);
                newRow["TANGGAL_RD"] = DataHelper.ToInt(lines.Rows[index]["TANGGAL_RD"]);
                newRow["KODE_ITEM"] = DataHelper.ToText(lines.Rows[index]["KODE_ITEM"]);
                newRow["KETERANGANRD"] = DataHelper.ToText(lines.Rows[index]["KETERANGANRD"]);
                newRow["JUMLAH_RD"] = DataHelper.ToDecimal(lines.Rows[index]["JUMLAH_RD"]);
                newRow["HARGA_SATUAN_RD"] = DataHelper.ToDecimal(lines.Rows[index]["HARGA_SATUAN_RD"]);
                newRow["HARGAPOKOK"] = DataHelper.ToText(lines.Rows[index]["HARGAPOKOK"]);
                newRow["HARGASATUAN"] = DataHelper.ToDecimal(lines.Rows[index]["HARGASATUAN"]);
                newRow["DISKON_NOMINAL"] = DataHelper.ToDecimal(lines.Rows[index]["DISKON_NOMINAL"]);
                newRow["CHASH_DISCOUNT"] = DataHelper.ToDecimal(lines.Rows[index]["CHASH_DISCOUNT"]);
                newRow["N_DPP_C"] = DataHelper.ToDecimal(lines.Rows[index]["N_DPP_C"]);
                newRow["KABUATAN_RD"] = DataHelper.ToText(lines.Rows[index]["KABUATAN_RD"]);
                newRow["ITEMSATUAN"] = DataHelper.ToText(lines.Rows[index]["ITEMSATUAN"]);
                newRow["SATUAN_RD"] = DataHelper.ToText(lines.Rows[index]["SATUAN_RD"]);
                newRow["CUSTOM_FIELD_1"] = DataHelper.ToText(lines.Rows[index]["CUSTOM_FIELD_1"]);
                newRow["CUSTOM_FIELD_2"] = DataHelper.ToText(lines.Rows[index]["CUSTOM_FIELD_2"]);
                newRow["NOMORREF_C"] = DataHelper.ToText(lines.Rows[index]["NOMORREF_C"]);
                // NOMORREF_OLD, NOMORREF_RDOLD and N_HPP get the same constant start values on
                // every row: an empty string, 0 and 0.
                newRow["NOMORREF_OLD"] = oldReference;
                newRow["NOMORREF_RDOLD"] = oldLineReference;
                newRow["N_HPP"] = costValue;
                newRow["PRICING_ID"] = DataHelper.ToDecimal(lines.Rows[index]["PRICING_ID"]);
                // SISASTOK starts as a copy of PRICING_ID.
                newRow["SISASTOK"] = DataHelper.ToDecimal(lines.Rows[index]["PRICING_ID"]);
                // N_NET_C is computed from the stored CHASH_DISCOUNT, N_DPP_C and KODE_VALUTA
                // values rather than copied from a column.
                newRow["N_NET_C"] = calculator.sex(DataHelper.ToDecimal(lines.Rows[index]["CHASH_DISCOUNT"]), DataHelper.ToDecimal(lines.Rows[index]["N_DPP_C"]), DataHelper.ToText(lines.Rows[index]["KODE_VALUTA"]));
                newRow["DISKON_C"] = DataHelper.ToDecimal(lines.Rows[index]["DISKON_C"]);
                newRow["ITEMSATUAN_ASAL"] = DataHelper.ToDbValue(lines.Rows[index]["ITEMSATUAN_ASAL"]);
                newRow["KODE_ITEM_ASAL"] = DataHelper.ToText(lines.Rows[index]["KODE_ITEM_ASAL"]);
                newRow["KODE_ITEM_RESULT"] = DataHelper.ToText(lines.Rows[index]["KODE_VALUTA"]);
                newRow["JUMLAH_RD_RESULT"] = DataHelper.ToDecimal(lines.Rows[index]["N_DPP_C"]);
                entriesTable.Rows.Add(newRow);
                // lineCounter is a field that is not reset here, so it only grows. Lines numbered
                // 3, 7 and 5 leave it at 7 unless it already held more.
                if (lineNumber > lineCounter)
                {
                    lineCounter = lineNumber;
                }
            }
        }

        this.itemGrid.DataSource = entriesTable;
        FormatGrid();
        lines = null;
    }

    /// <summary>
    /// Reads the final balance, category code and purchase price of one MASTER_ITEM row into the
    /// ref arguments. When Fill returns a positive value, or no row is found, all three keep the
    /// values the caller passed in.
    /// </summary>
    private void ReadSummaryRow(string itemCode, ref decimal balance, ref string categoryCode, ref decimal purchasePrice)
    {
        dataAccess.SetQuery("SELECT SALDOAKHIR_I, KODE_KATEGORI, HARGABELI_I FROM " + "MASTER_ITEM");
        dataAccess.AddParameter("KODE_ITEM", itemCode);
        DataTable result = null;
        if (dataAccess.Fill("*", ref result, true) > 0)
        {
            return;
        }

        if (result == null || result.Rows.Count == 0)
        {
            return;
        }

        DataRow row = result.Rows[0];
        balance = DataHelper.ToDecimal(row["SALDOAKHIR_I"]);
        categoryCode = DataHelper.ToText(row["KODE_KATEGORI"]);
        purchasePrice = DataHelper.ToDecimal(row["HARGABELI_I"]);
    }
}
