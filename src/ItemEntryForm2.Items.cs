using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

/// <summary>
/// The form methods the other pieces call and none of them defines: the totals and summary, the
/// editors' state per edit mode, clearing and starting a document, the empty tables the loaders
/// fill, the grid's number format, the item lookup and the supplier's details.
/// </summary>
public sealed partial class ItemEntryForm2
{
    private bool refreshingSummary;

    /// <summary>
    /// Sums the line amounts of the grid's table (deleted rows left out) into the total, rounded
    /// to the amount decimals, then refreshes the summary that is worked out from it.
    /// </summary>
    private void UpdateTotals()
    {
        DataTable table = this.itemGrid.DataSource as DataTable;
        decimal total = decimal.Zero;
        string amountName = StringResolver.Resolve(-1292790349);
        if (table != null && table.Columns.Contains(amountName))
        {
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    total += DataHelper.ToDecimal(row[amountName]);
                }
            }
        }
        this.totalEdit.EditValue = Math.Round(total, AppSettings.AmountDecimals);
        this.RefreshSummary();
    }

    /// <summary>
    /// Works the header figures out from the total: the taxable base (discountEdit, N_DPP_C) is
    /// the total less the discount amount, and the amount due (taxEdit, pembayaran) is that base
    /// plus the tip (amountEdit) less the balance carried (noteEdit), never below zero. The editors'
    /// change handlers call back here, so a nested call returns at once.
    /// </summary>
    private void RefreshSummary()
    {
        if (this.refreshingSummary)
        {
            return;
        }
        this.refreshingSummary = true;
        try
        {
            decimal total = Convert.ToDecimal(this.totalEdit.EditValue);
            decimal taxBase = total - Convert.ToDecimal(this.percentAmountEdit.EditValue);
            decimal due = taxBase + Convert.ToDecimal(this.amountEdit.EditValue) - Convert.ToDecimal(this.noteEdit.EditValue);
            this.discountEdit.EditValue = Math.Round(taxBase, AppSettings.AmountDecimals);
            this.taxEdit.EditValue = Math.Round(Math.Max(due, decimal.Zero), AppSettings.AmountDecimals);
        }
        finally
        {
            this.refreshingSummary = false;
        }
    }

    /// <summary>
    /// Lets the document be changed only while it is being entered (New, Add, Default, Edit):
    /// in View and Locked the header, the grid and the save buttons are read-only.
    /// </summary>
    private void ApplyEditMode()
    {
        bool editable = this.editMode == DataHelper.EditMode.New || this.editMode == DataHelper.EditMode.Add
            || this.editMode == DataHelper.EditMode.Default || this.editMode == DataHelper.EditMode.Edit;
        foreach (Control control in new Control[] { this.codeEdit, this.transactionDate, this.customerLookUp, this.supplierLookUp, this.categoryCombo, this.typeCombo, this.modeCombo, this.remarkEdit, this.percentAmountEdit, this.discountEdit, this.chargeEdit, this.extraEdit, this.paidEdit, this.amountEdit })
        {
            control.Enabled = editable;
        }
        this.gridView.OptionsBehavior.Editable = editable;
        this.generateButton.Enabled = editable;
        this.saveButton.Enabled = editable;
        this.actionButton.Enabled = editable;
        if (editable)
        {
            this.UpdateRateEditState();
        }
        else
        {
            this.rateEdit.Enabled = false;
        }
    }

    /// <summary>Reads the customer and supplier lists again, then empties the header editors, the amounts and the document's tables.</summary>
    private void ClearForm()
    {
        this.auditLogger.Bind(this.customerLookUp, "SELECT code, name FROM party WHERE kind = 'customer' ORDER BY code");
        this.auditLogger.Bind(this.supplierLookUp, "SELECT code, name FROM party WHERE kind = 'supplier' ORDER BY code");
        foreach (BaseEdit edit in new BaseEdit[] { this.codeEdit, this.codeEdit2, this.customerLookUp, this.supplierLookUp, this.categoryCombo, this.typeCombo, this.modeCombo, this.receiptEdit, this.remarkEdit })
        {
            edit.EditValue = string.Empty;
        }
        foreach (BaseEdit edit in new BaseEdit[] { this.totalEdit, this.discountEdit, this.percentAmountEdit, this.taxEdit, this.chargeEdit, this.extraEdit, this.adjustmentEdit, this.amountEdit, this.paidEdit, this.paymentEdit, this.balanceEdit, this.noteEdit })
        {
            edit.EditValue = decimal.Zero;
        }
        this.rateEdit.EditValue = decimal.One;
        this.transactionDate.EditValue = DateTime.Today;
        this.infoLabel.Text = string.Empty;
        this.receivedAmount = decimal.Zero;
        this.lineCounter = 0;
        this.CreateDetailsTable();
        this.InitDetailsTable();
        this.InitPendingTable();
        this.InitPendingTable2();
        this.InitRowsTable();
        this.itemGrid.DataSource = this.entriesTable;
    }

    /// <summary>
    /// Starts a blank document: the placeholder code that the save replaces with the next number
    /// (AssignNextCode), today's date, Default mode (New: the new document's mode that SaveChanges,
    /// ValidateAndSave and the close prompt handle).
    /// </summary>
    private void NewDocument()
    {
        this.codeEdit.EditValue = StringResolver.Get(-1292803582);
        this.transactionDate.EditValue = DateTime.Today;
        this.editMode = DataHelper.EditMode.Default;
        this.ApplyEditMode();
        this.UpdateTotals();
    }

    /// <summary>Puts the document type's next number (from its CodeTracker) into the code.</summary>
    private void AssignNextCode()
    {
        this.codeEdit.EditValue = this.stockUpdater.ReadValue();
    }

    /// <summary>The lines' table that LoadLines fills and the grid shows.</summary>
    private void CreateDetailsTable()
    {
        this.entriesTable = NewTable(
            new[] { "NOMORREF_RD", "INPUTTYPE_RD", "TANGGAL", "NOMORREF_REF", "KODE_ITEM", "KETERANGANRD", "HARGAPOKOK", "KABUATAN_RD", "ITEMSATUAN", "SATUAN_RD", "CUSTOM_FIELD_1", "CUSTOM_FIELD_2", "NOMORREF_C", "NOMORREF_OLD", "KODE_ITEM_ASAL", "KODE_ITEM_RESULT" },
            new[] { "JUMLAH_RD", "HARGA_SATUAN_RD", "HARGASATUAN", "DISKON_NOMINAL", "CHASH_DISCOUNT", "N_DPP_C", "NOMORREF_RDOLD", "N_HPP", "PRICING_ID", "SISASTOK", "N_NET_C", "DISKON_C", "JUMLAH_RD_RESULT" });
        this.entriesTable.Columns.Add("TANGGAL_RD", typeof(int));
        this.entriesTable.Columns.Add("ITEMSATUAN_ASAL", typeof(object));
        // the columns the grid's cell handlers, the copied lines (AddTransactionRow) and the save use
        foreach (string name in Keys(-1292813052, -1292789343, -1292764032, -1292782629, -1292763996, -1292658103, -1292819850, -1292764251,
            -1292825454, -1292219442, -1292745024, -1292127566, -1292149384, -1292741942, -1292202913, -1292660283, -1292764272, -1292764193))
        {
            this.entriesTable.Columns.Add(name, typeof(string));
        }
        foreach (string name in Keys(-1292803230, -1292803198, -1292764141, -1292874886, -1292875628, -1292875691, -1292875758, -1292875567,
            -1292725084, -1292202894, -1292741925, -1292127650, -1292886874, -1292790349, -1292202819, -1292127317, -1292813691, -1292534219, -1292127334, -1292745063))
        {
            this.entriesTable.Columns.Add(name, typeof(decimal));
        }
        this.entriesTable.Columns.Add(StringResolver.Resolve(-1292744732), typeof(DateTime));
    }

    /// <summary>The stock rows' table that LoadStockItems fills.</summary>
    private void InitDetailsTable()
    {
        this.detailsTable = NewTable(Keys(-1292813052, -1292149384, -1292789343, -1292764032, -1292149093), Keys(-1292764141));
    }

    /// <summary>The pending items' table that LoadPendingItems fills.</summary>
    private void InitPendingTable()
    {
        this.pendingTable = NewTable(Keys(-1292813052, -1292194248, -1292193834, -1292789343, -1292764032, -1292149093, -1292764141, -1292193831), new string[0]);
    }

    /// <summary>The summary amounts' table that LoadSummaryRows fills.</summary>
    private void InitPendingTable2()
    {
        this.pendingTable2 = NewTable(Keys(-1292165310), Keys(-1292165291, -1292165277));
    }

    /// <summary>The schedule rows' table that LoadScheduleRows fills.</summary>
    private void InitRowsTable()
    {
        this.rowsTable = NewTable(
            Keys(-1292813052, -1292233167, -1292789343, -1292658103, -1292819850, -1292764032, -1292658218, -1292782629, -1292763996, -1292025924),
            Keys(-1292803198, -1292025940, -1292764141, -1292790349));
    }

    /// <summary>Shows the grid's decimal columns with the amount decimals.</summary>
    private void FormatGrid()
    {
        foreach (GridColumn column in this.gridView.Columns)
        {
            if (this.entriesTable != null && this.entriesTable.Columns.Contains(column.FieldName)
                && this.entriesTable.Columns[column.FieldName].DataType == typeof(decimal))
            {
                column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                column.DisplayFormat.FormatString = "n" + AppSettings.AmountDecimals;
            }
        }
    }

    /// <summary>
    /// Picks an item in the record browser and puts its code into the focused row, or into a new
    /// row when <paramref name="newRow"/> is set. A cancelled pick changes nothing.
    /// </summary>
    private void OpenItemLookup(bool newRow)
    {
        RecordBrowserForm2 browser = new RecordBrowserForm2();
        if (browser.ShowPicker() != 1)
        {
            return;
        }
        DataTable table = this.itemGrid.DataSource as DataTable;
        if (newRow && table != null)
        {
            DataRow row = table.NewRow();
            row[StringResolver.sen(-1292764032)] = browser.GetSelectedValue();
            table.Rows.Add(row);
            return;
        }
        this.gridView.SetRowCellValue(this.gridView.FocusedRowHandle, StringResolver.sen(-1292764032), browser.GetSelectedValue());
    }

    /// <summary>The chosen supplier becomes the document's payee.</summary>
    private void ApplySupplier()
    {
        this.payeeName = this.supplierName;
        this.payeeCity = this.supplierCity;
        this.payeePhone = this.supplierPhone;
        this.payeeFax = this.supplierFax;
    }

    private static string[] Keys(params int[] keys)
    {
        return Array.ConvertAll(keys, key => StringResolver.Resolve(key));
    }

    private static DataTable NewTable(string[] textColumns, string[] amountColumns)
    {
        DataTable table = new DataTable();
        foreach (string name in textColumns)
        {
            table.Columns.Add(name, typeof(string));
        }
        foreach (string name in amountColumns)
        {
            table.Columns.Add(name, typeof(decimal));
        }
        return table;
    }
}
