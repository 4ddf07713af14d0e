/*
 * Recalculates the item grid's per-row prices and rates, saves the record, and handles the grid's
 * delete, edit and selection events. RecalculateRows and ApplyRates rewrite columns of the
 * DataTable bound to itemsGrid through the calculator, then recompute totals and refresh.
 * SaveRecord branches on the connection mode: New only writes the product code, while Edit and
 * Revise queue deletes and postings on one BatchWriter and commit them once. DeleteSelectedRow and
 * OpenEditDialog read the first selected grid row. The refreshPending flag defers a totals
 * recalculation to the next selection change.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Data;
using System.Windows.Forms;

public sealed partial class AllocationForm : XtraForm
{
    /// <summary>
    /// When true, the next selection change recalculates totals once and then clears this flag.
    /// </summary>
    private bool refreshPending;

    /// <summary>
    /// Reprices every grid row from its product id and allocation, the status combo text and the
    /// amount editor value, then stores a derived line value. For example, a price of 20, a
    /// percentage column of 10 and a multiplier column of 3 give (20 − 0.10 × 20) × 3 = 54, rounded
    /// to AppSettings.DecimalPlaces.
    /// </summary>
    private void RecalculateRows()
    {
        string productId;
        string allocation;
        decimal price;
        DataTable dataSource = (DataTable) this.itemsGrid.DataSource;
        productId = string.Empty;
        allocation = string.Empty;
        price=0;
        // Runs even when the grid has no data source, so the amount editor's enabled state always
        // follows the status combo.
        this.UpdateAmountEnabled();
        if (dataSource != null)
        {
            foreach (DataRow row in dataSource.Rows)
            {
                // BeginEdit and EndEdit bracket the row so its column changes are committed
                // together at EndEdit.
                row.BeginEdit();
                productId = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                allocation = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                // Convert.ToDecimal returns 0 for a null EditValue and throws for text that is not
                // a number.
                price = this.calculator.sey(productId, allocation, this.statusCombo.Text, Convert.ToDecimal(this.amountEdit2.EditValue));
                // The price is rounded before it is stored, so the derived value on the next lines
                // uses the rounded figure.
                price = System.Math.Round(price, AppSettings.DecimalPlaces);
                row[StringResolver.sen(-1292764141)] = price;
                // The percentage column is divided by 100 and the discounted price is multiplied
                // by the second column, then rounded again.
                row[StringResolver.sen(-1292790349)] = System.Math.Round((price - ((DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]) / 100m) * price)) * DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), AppSettings.DecimalPlaces);
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
                row.EndEdit();
            }
            // Totals are recalculated only once, after all rows are updated, and only when a data
            // source exists.
            this.RecalculateTotals();
            this.RefreshUnlessSuppressed(null, null);
        }
    }

    /// <summary>
    /// The amount editor is disabled only when the status text equals AppSettings.BaseCurrency
    /// exactly, using an ordinal, case-sensitive comparison.
    /// </summary>
    private void UpdateAmountEnabled()
    {
        if (this.statusCombo.Text.Equals(AppSettings.BaseCurrency))
        {
            this.amountEdit2.Enabled = false;
        }
        else
        {
            this.amountEdit2.Enabled = true;
        }
    }

    private void ApplyRates()
    {
        string productId;
        string discountText;
        decimal discount;
        decimal endPrice;
        DataTable dataSource = (DataTable) this.itemsGrid.DataSource;
        productId = string.Empty;
        discount = 0;
        discountText = string.Empty;
        if (dataSource != null)
        {
            foreach (DataRow row in dataSource.Rows)
            {
                row.BeginEdit();
                productId = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                DataHelper.ToText(row[StringResolver.sen(-1292149384)]);
                // The row's existing rate text is read first, so the branch that uses
                // defaultUnitPrice keeps that text unchanged.
                discountText = DataHelper.ToText(row[StringResolver.sen(-1292745024)]);
                if (this.modeCombo.Text.Equals(StringResolver.sen(-1292612818)))
                {
                    decimal basePrice = DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
                    endPrice = 0;
                    if (this.rateMode.Equals(StringResolver.sen(-1292812448)))
                    {
                        // The calculator returns the product's rate and, through the out
                        // parameter, replaces the rate text.
                        discount = this.calculator.sew(productId, out discountText);
                        endPrice = this.calculator.sex(basePrice, discount, discountText);
                    }
                    else
                    {
                        string parsedText;
                        if (this.rateMode.Equals(StringResolver.sen(-1292827428)))
                        {
                            discount = this.defaultUnitPrice;
                            endPrice = this.calculator.sex(basePrice, discount, discountText);
                        }
                        else if (this.rateMode.Equals(StringResolver.sen(-1292827420)))
                        {
                            // The document rate is looked up from codeEdit2's text, and its parsed
                            // text replaces the row's rate text.
                            discount = this.calculator.GetDocumentRate(this.codeEdit2.Text, out parsedText);
                            discountText = parsedText;
                            endPrice = this.calculator.sex(basePrice, discount, discountText);
                        }
                        else
                        {
                            discount = AppSettings.DefaultTaxRate;
                            discountText = AppSettings.DefaultTaxCode;
                            endPrice = this.calculator.sex(basePrice, discount, discountText);
                        }
                    }
                    row[StringResolver.sen(-1292875567)] = discount;
                    row[StringResolver.sen(-1292725084)] = endPrice;
                    row[StringResolver.sen(-1292745024)] = discountText;
                }
                else if (this.modeCombo.Text.Equals(StringResolver.sen(-1292730028)))
                {
                    row[StringResolver.sen(-1292875567)] = 0;
                    row[StringResolver.sen(-1292725084)] = 0;
                    row[StringResolver.sen(-1292745024)] = string.Empty;
                }
                else
                {
                    row[StringResolver.sen(-1292875567)] = 0;
                    row[StringResolver.sen(-1292725084)] = 0;
                    row[StringResolver.sen(-1292745024)] = string.Empty;
                }
                // The row state is overwritten with the marker value unless it already holds the
                // value compared here.
                if (!DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
                {
                    row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
                }
                row.EndEdit();
            }
            this.RecalculateTotals();
            this.RefreshUnlessSuppressed(null, null);
        }
    }

    /// <summary>
    /// Saves the current record according to the connection mode. Edit and Revise first need edit
    /// access, and that check also fills StatusMessage, which later goes into the audit log. When
    /// confirm is true the user must answer Yes. New only writes the product code and switches to
    /// View. Edit and Revise build one batch and stay in their mode if the commit fails.
    /// </summary>
    private void SaveRecord(bool confirm)
    {
        string documentNo;
        string errorMessage;
        BatchWriter writer;
        if ((this.connection == DataHelper.EditMode.Edit) || (this.connection == DataHelper.EditMode.Revise))
        {
            if (!this.accessChecker.aop(StringResolver.sen(-1292193941), AccessChecker.AccessLevel.Edit, true, out this.StatusMessage))
            {
                return;
            }
        }
        string message = string.Empty;
        documentNo = this.currentNumber;
        string productCode = this.codeEdit.Text.Trim();
        // Progress runs from 0 to 100 in fixed steps while the save proceeds.
        DataHelper.SetProgress(0);
        if (confirm)
        {
            if (this.connection == DataHelper.EditMode.New)
            {
                message = string.Format(StringResolver.sen(-1292190026), productCode);
            }
            else if ((this.connection == DataHelper.EditMode.Edit) || (this.connection == DataHelper.EditMode.Revise))
            {
                message = string.Format(StringResolver.sen(-1292665953), productCode);
            }
            if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
        }
        if (this.connection == DataHelper.EditMode.New)
        {
            DataHelper.SetProgress(50);
            // The product code is written only when its trimmed, upper-cased text differs from the
            // compared marker.
            if (this.codeEdit.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
            {
                this.itemUpdater.WriteValue(productCode);
            }
            this.connection = DataHelper.EditMode.View;
            this.UpdateControlStates();
            DataHelper.SetProgress(100);
        }
        else if ((this.connection == DataHelper.EditMode.Edit) || (this.connection == DataHelper.EditMode.Revise))
        {
            errorMessage = string.Empty;
            writer = new BatchWriter();
            writer.Reset();
            // The existing journal delete is queued ahead of the payment and journal postings that
            // replace it, all on the same writer.
            this.recordLoader.DeleteJournal(documentNo, ref writer);
            this.PostPaymentJournal(documentNo, ref writer);
            DataHelper.SetProgress(30);
            // Journal lines are filled only under the Standard costing method.
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
            {
                this.FillJournalLines(documentNo, ref writer);
            }
            this.calculator.DeletePayment(documentNo, this.accountCode, ref writer);
            this.calculator.DeleteStockCard(documentNo, this.accountCode, StringResolver.sen(-1292826780), ref writer);
            // Stock reversals for the document are queued on the same writer before the two
            // journal updates.
            this.PostUnitPrices(documentNo, ref writer);
            DataHelper.SetProgress(60);
            writer.Begin(BatchWriter.BatchOperation.Update, this.postingJournal);
            writer.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), documentNo, string.Empty);
            writer.EndStatement();
            DataHelper.SetProgress(80);
            writer.Begin(BatchWriter.BatchOperation.Update, this.summaryJournal);
            writer.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), documentNo, string.Empty);
            writer.EndStatement();
            // A result of 0 is treated as success. Any other value shows errorMessage, and the
            // mode stays Edit or Revise.
            int result = writer.Commit(out errorMessage);
            writer = null;
            if (result == 0)
            {
                // No audit entry is written while the form is closing, although the other form
                // refreshes and the product code write still run.
                if (!this.isClosing)
                {
                    AuditLog.Write(AuditLog.AuditAction.Update, string.Empty, StringResolver.sen(-1292184251), string.Empty, documentNo, AuditLog.AuditSource.Transaction, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, this.StatusMessage);
                }
                this.RefreshOpenForms();
                if (this.codeEdit.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
                {
                    this.itemUpdater.WriteValue(productCode);
                }
                this.connection = DataHelper.EditMode.View;
                this.UpdateControlStates();
                DataHelper.SetProgress(100);
            }
            else
            {
                message = string.Format(StringResolver.sen(-1292325627), productCode);
                DialogLauncher.ShowMessageDialog(message, errorMessage);
            }
        }
    }

    /// <summary>
    /// Queries the document's lines through the writer with the document number as a parameter,
    /// then queues a stock reversal for each returned row. Under Standard costing it deletes the
    /// cost layer and reposts stock with the flag false. Under Alternate costing it returns the
    /// quantity to the layers. Rows are processed only when Query returns zero or less.
    /// </summary>
    private void PostUnitPrices(string documentNo, ref BatchWriter writer)
    {
        string query;
        DataTable dataTable;
        query = StringResolver.sen(-1292184222);
        dataTable = null;
        writer.mdu(BatchWriter.BatchOperation.Query);
        writer.SetSql(query);
        writer.AddValue(StringResolver.sen(-1292813033), documentNo);
        if (writer.Query(ref dataTable) <= 0)
        {
            if (dataTable != null)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    if (AppSettings.CostingMethod == AppSettings.CalculationMode.Standard)
                    {
                        this.calculator.DeleteCostLayer(DataHelper.ToText(row[StringResolver.sen(-1292791929)]), documentNo, DataHelper.ToText(row[StringResolver.sen(-1292764193)]), ref writer);
                        this.calculator.PostStock(DataHelper.ToText(row[StringResolver.sen(-1292764193)]), this.departmentCode, DataHelper.ToText(row[StringResolver.sen(-1292764272)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]), DataHelper.ToText(row[StringResolver.sen(-1292819850)]), false, ref writer);
                    }
                    else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Alternate)
                    {
                        this.calculator.GiveBackToLayers(DataHelper.ToText(row[StringResolver.sen(-1292791929)]), DataHelper.ToText(row[StringResolver.sen(-1292817311)]), DataHelper.ToText(row[StringResolver.sen(-1292195147)]), DataHelper.ToText(row[StringResolver.sen(-1292490902)]), DataHelper.ToText(row[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]), DataHelper.ToText(row[StringResolver.sen(-1292764272)]), ref writer);
                    }
                }
            }
            dataTable = null;
        }
    }

    /// <summary>
    /// Runs the two-argument SaveRecord with confirmation between BeginWait and EndWait.
    /// </summary>
    private void ReloadData(object sender, EventArgs e)
    {
        string message;
        DataHelper.BeginWait();
        message = string.Empty;
        this.SaveRecord(true, out message);
        DataHelper.EndWait();
    }

    /// <summary>
    /// Starts a new entry only if the user has add access and the form is not already in Edit,
    /// Revise or New mode. Otherwise it shows a message containing the current code.
    /// </summary>
    private void ResetEntry(object sender, EventArgs e)
    {
        if (!this.accessChecker.aop(StringResolver.sen(-1292193941), AccessChecker.AccessLevel.Add, true, out this.StatusMessage))
        {
            return;
        }
        if ((this.connection != DataHelper.EditMode.Edit) && (this.connection != DataHelper.EditMode.Revise) && (this.connection != DataHelper.EditMode.New))
        {
            // The mode is set to New before ClearInputs and UpdateControlStates run, so both see
            // the new mode.
            this.connection = DataHelper.EditMode.New;
            this.editMode = DataHelper.EditMode3.Open;
            this.ClearInputs();
            this.UpdateControlStates();
            this.ResetReferenceNumber();
        }
        else
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292800457), this.codeEdit.EditValue), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
    }

    private void OnSaveClicked(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        // Saves with confirmation between BeginWait and EndWait.
        this.SaveRecord(true);
        DataHelper.EndWait();
    }

    private void OnCloseClicked(object sender, EventArgs e)
    {
        base.Close();
    }

    private void HandleNoAction(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Deletes the first selected grid row after the user confirms. It returns the row's quantity
    /// to the summary table unless the row state equals the compared marker, removes matching rows
    /// from itemsTable by product name, renumbers the rows and recalculates totals.
    /// </summary>
    private void DeleteSelectedRow(object sender, EventArgs e)
    {
        int rowHandle=0;
        string productId;
        string productName;
        string allocationKey;
        decimal quantity;
        string rowState;
        rowHandle = -1;
        productId = string.Empty;
        productName = string.Empty;
        allocationKey = string.Empty;
        quantity=0;
        rowState = string.Empty;
        // Any failure while reading cells, such as having no selected row, is swallowed, and the
        // fields not yet read keep their empty defaults. An empty product id then makes the method
        // do nothing.
        try
        {
            rowHandle = this.gridView.GetSelectedRows()[0];
            productId = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            productName = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
            allocationKey = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292127566)).ToString();
            quantity = Convert.ToDecimal(this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292127617)));
            rowState = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }
        if (!productId.Equals(string.Empty))
        {
            if (MessageBox.Show(string.Format(StringResolver.sen(-1292794777), productId), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.gridView.DeleteRow(rowHandle);
                // After the delete, the same handle points at the row that moved into its place,
                // which becomes selected.
                this.gridView.SelectRow(rowHandle);
                if (!(rowState == StringResolver.sen(-1292793909)))
                {
                    this.AccumulateSummary(allocationKey, quantity);
                }
                Messages.RemoveRows(this.itemsTable, productName);
                DataHelper.RenumberRows((DataTable) this.itemsGrid.DataSource);
                this.RecalculateTotals();
            }
        }
    }

    /// <summary>
    /// Adds an amount to the summary row whose key matches, or creates one holding it. For example,
    /// an existing total of 5 plus an amount of 3 becomes 8. The filter text is built by placing
    /// the key between two fixed fragments.
    /// </summary>
    private void AccumulateSummary(string key, decimal amount)
    {
        DataRow row;
        DataRow[] matches = this.summaryTable.Select(StringResolver.sen(-1292127677) + key + StringResolver.sen(-1292823333));
        if (matches.Length == 0)
        {
            row = this.summaryTable.NewRow();
            row[StringResolver.sen(-1292165310)] = key;
            row[StringResolver.sen(-1292127650)] = amount;
            this.summaryTable.Rows.Add(row);
        }
        else
        {
            // Only the first matching row is updated, even if several rows match.
            DataRow row2 = matches[0];
            decimal current = DataHelper.ToDecimal(row2[StringResolver.sen(-1292127650)]);
            row2[StringResolver.sen(-1292127650)] = current + amount;
        }
    }

    /// <summary>
    /// Opens DetailForm2 for the first selected row. It shows a message instead when no product id
    /// could be read or when the row status equals the compared marker. Items are reloaded only if
    /// the dialog reports a commit.
    /// </summary>
    private void OpenEditDialog(object sender, EventArgs e)
    {
        int rowHandle;
        string productId;
        string status;
        string rowState;
        string productName;
        string allocationName;
        string allocationKey;
        decimal volume;
        decimal unitPrice;
        rowHandle = -1;
        productId = string.Empty;
        status = string.Empty;
        rowState = string.Empty;
        productName = string.Empty;
        allocationName = string.Empty;
        allocationKey = string.Empty;
        volume = 0;
        unitPrice = 0;
        // The decimal casts need the cells to hold boxed decimals. Any failure is swallowed,
        // leaving the remaining values at their defaults.
        try
        {
            rowHandle = this.gridView.GetSelectedRows()[0];
            productId = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            productName = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
            allocationName = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292149384)).ToString();
            this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292763996)).ToString();
            status = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292658103)).ToString();
            volume = (decimal) this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292803198));
            rowState = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();
            allocationKey = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292127566)).ToString();
            unitPrice = (decimal) this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292202894));
        }
        catch (Exception)
        {
        }
        if (productId.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190666), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        else if (status.Equals(StringResolver.sen(-1292826732)))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190243), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        else
        {
            // The line amount passed to the dialog is unit price times volume, for example 12.5 ×
            // 4 = 50.
            decimal lineAmount = unitPrice * volume;
            DetailForm2 dialog = new DetailForm2(productId, productName, null, allocationName, this.currentNumber, allocationKey, lineAmount, this.accountCode, rowState, this.itemsTable, this.lookupTable);
            dialog.SetSearchText(this.rateTypeCombo.Text);
            dialog.ShowDialog();
            if (dialog.HasCommitted())
            {
                this.ReloadItems();
            }
        }
    }

    /// <summary>
    /// Updates column editing, the action button, the product picture and the units list for the
    /// newly selected row. A pending totals refresh is also run here.
    /// </summary>
    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        int rowHandle = -1;
        string productId = string.Empty;
        string status = string.Empty;
        // With no selection the read fails, rowHandle stays -1 and productId stays empty.
        try
        {
            rowHandle = this.gridView.GetSelectedRows()[0];
            productId = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            status = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292658103)).ToString();
        }
        catch (Exception)
        {
        }
        // The column can be edited only when no row handle was obtained.
        if (rowHandle < 0)
        {
            this.allowEditColumn.OptionsColumn.AllowEdit = true;
        }
        else
        {
            this.allowEditColumn.OptionsColumn.AllowEdit = false;
        }
        if (this.refreshPending)
        {
            this.RecalculateTotals();
            this.refreshPending = false;
        }
        // Without a product id the action button is disabled, and the method returns before the
        // picture and units are loaded.
        if (productId.Equals(string.Empty))
        {
            this.actionButton.Enabled = false;
            return;
        }
        // The action button is enabled only when the row status equals the compared marker.
        if (status.Equals(StringResolver.sen(-1292826780)))
        {
            this.actionButton.Enabled = true;
        }
        else
        {
            this.actionButton.Enabled = false;
        }
        // Whenever a product id was read, the column ends up non-editable.
        this.allowEditColumn.OptionsColumn.AllowEdit = false;
        this.pictureLoader.ShowPicture(productId, this.photoBox, this.infoLabel);
        // Fills the units repository with the units for the selected product.
        this.lookupBinder.FillUnits(this.comboRepository, productId);
    }
}
