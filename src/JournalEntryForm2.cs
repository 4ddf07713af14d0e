/*
 * Records stock-count journal entries in a DevExpress form. The user types item codes into a grid
 * bound to the in-memory entryTable. The form fills in book and counted quantities from a query
 * and recomputes the difference and amount whenever the counted quantity changes. For items of one
 * resolved type, serial-level detail rows are kept in inDetailTable or outDetailTable, depending
 * on the sign of the difference, and are checked against that difference times a unit factor
 * before saving or closing. SaveEntries puts the row inserts and the stock-in and stock-out detail
 * writes into one BatchWriter batch and runs them together. A history toggle reloads the rows of a
 * chosen date range and turns off saving, and editMode keeps the buttons and the close prompt in
 * step.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Sealed form whose fields are shared by every handler below: the three detail/stock tables, the
/// entry table, the edit mode and the new-row flag all change as grid events fire, so the order of
/// those events matters.
/// </summary>
public sealed class JournalEntryForm2 : XtraForm
{
    private DataAccess dataAccess;
    private ComboBinder comboBinder;
    private DefaultOptions defaultOptions;
    private PriceCalculator priceCalculator;
    private AccessChecker accessChecker;
    private CodeTracker codeTracker;
    private DetailSource detailSource;
    /// <summary>
    /// Data source of the grid. It is rebuilt by CreateEntryTable on every reset and load, and its
    /// rows are cleared after a successful save. Its column names must match the FieldName values
    /// given to the grid columns in InitializeComponent.
    /// </summary>
    private System.Data.DataTable entryTable;
    /// <summary>
    /// Detail rows for entries with a positive difference, keyed by entry id in the first column.
    /// CountInDetails counts them, AddDetailRows writes them, and the same instance is handed to
    /// EntryDialog.
    /// </summary>
    private System.Data.DataTable inDetailTable;
    /// <summary>
    /// Detail rows for entries with a negative difference. This table has one more column than the
    /// in table and is handed to DetailForm2 together with stockTable.
    /// </summary>
    private System.Data.DataTable outDetailTable;
    /// <summary>
    /// Stock rows for the selected warehouse, filled by LoadStock and passed to DetailForm2 so out
    /// details can be picked from it.
    /// </summary>
    private System.Data.DataTable stockTable;
    /// <summary>
    /// Set to zero by CreateEntryTable and increased once for each item code entered. New entry ids
    /// are built from the warehouse, code, clock ticks and user number, not from this counter.
    /// </summary>
    private int entryCounter;
    /// <summary>
    /// Start and end of the range that LoadEntries queries. ResetForm sets them to the current
    /// month, and the DateRangeDialog replaces them when history mode is switched on.
    /// </summary>
    private DateTime rangeStart;
    private DateTime rangeEnd;
    /// <summary>
    /// Set true by InitNewRow for the new-item row and set false by ValidateRow and on existing
    /// rows. ValidatingEditor rejects a typed item code while it is false.
    /// </summary>
    private bool newRowReady;
    /// <summary>
    /// Read by ApplyEditMode for button states and by FormClosing to decide whether to ask about
    /// saving; MarkEdited moves Idle and Modified to Edited.
    /// </summary>
    private EditMode editMode;
    private System.ComponentModel.IContainer components;
    private PanelControl panelButtons;
    private Panel panelClose;
    private SimpleButton btnRefresh;
    private SimpleButton btnClose;
    private SimpleButton btnSave;
    private GridControl gridEntries;
    private GridView gridViewEntries;
    private GridView gridViewSpare;
    private TextEdit edTime;
    private TextEdit edOperator;
    private GridColumn colItemCode;
    private GridColumn colItemName;
    private GridColumn colUnit;
    private SimpleButton btnPrint;
    private SimpleButton btnDelete;
    private GridColumn colEntryId;
    private GridColumn colStatus;
    private System.Windows.Forms.Timer clockTimer;
    private TextEdit edSearchText;
    private SimpleButton btnDetail;
    private GridColumn colItemType;
    private Panel panelBottom;
    private Panel panelSpacer;
    private Panel panelTop;
    private Panel panelInfo;
    private LabelControl lblOperator;
    private LabelControl lblTime;
    private RepositoryItemTextEdit repositoryCodeEdit;
    private GridColumn colBookQty;
    private GridColumn colActualQty;
    private GridColumn colDifference;
    private GridColumn colPrice;
    private GridColumn colAmount;
    private RepositoryItemTextEdit repositoryQuantityEdit;
    private LabelControl lblHint;
    private DateEdit edDate;
    private LabelControl lblDate;
    private GridColumn colTotal1;
    private GridColumn colTotal2;
    private GridColumn colTotal3;
    private LabelControl lblWarehouse;
    private ComboBoxEdit cbWarehouse;
    private GridColumn colWarehouse;
    private GridColumn colOriginalDifference;
    private GridColumn colDate;
    private GridColumn colCategory;
    private CheckButton chkHistory;
    /// <summary>
    /// Carries the item lookup result from ValidatingEditor to CellValueChanged, so the editor
    /// validation must run before the value-changed handler reads it.
    /// </summary>
    private DataAccess2 itemInfo = new DataAccess2();
    /// <summary>
    /// Table that GetQuantities and LoadEntries query and that the save and delete batches insert
    /// into and delete from.
    /// </summary>
    private string tableName = StringResolver.Resolve(-1291986211);
    /// <summary>
    /// Journal code passed to CodeTracker and to every detail query and stock-in/stock-out call,
    /// which ties detail rows to this journal.
    /// </summary>
    private string journalCode = StringResolver.Resolve(-1292151863);
    private string defaultValue = string.Empty;

    /// <summary>
    /// InitializeComponent must run first because ApplyEditMode touches the buttons it creates. All
    /// helpers are built for AppContext.CurrentUser, and the form starts Idle.
    /// </summary>
    public JournalEntryForm2()
    {
        this.InitializeComponent();
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.defaultOptions = new DefaultOptions();
        this.accessChecker = new AccessChecker();
        this.codeTracker = new CodeTracker(this.journalCode);
        this.detailSource = new DetailSource(AppContext.CurrentUser);
        this.editMode = EditMode.Idle;
        this.ApplyEditMode();
    }

    /// <summary>
    /// ResetForm builds the tables and binds the grid; editMode is then set to New without calling
    /// ApplyEditMode again, so the buttons keep the state set for Idle in the constructor.
    /// </summary>
    private void JournalEntryForm2_Load(object sender, EventArgs e)
    {
        this.ResetForm();
        this.editMode = EditMode.New;
        DataHelper.ApplyStyle(this.panelButtons);
        DataHelper.ApplyStyle(this.btnRefresh);
        DataHelper.ApplyStyle(this.btnSave);
        DataHelper.ApplyStyle(this.btnRefresh);
        DataHelper.ApplyStyle(this.btnPrint);
        DataHelper.ApplyStyle(this.btnClose);
        DataHelper.ApplyGridStyle(this.gridViewEntries);
        DataHelper.ApplyColumnStyle(this.colItemCode);
        DataHelper.ApplyColumnStyle(this.colItemName);
        DataHelper.ApplyColumnStyle(this.colUnit);
        DataHelper.ApplyColumnStyle(this.colWarehouse);
        DataHelper.ApplyColumnStyle(this.colDate);
        DataHelper.ApplyColumnStyle(this.colBookQty);
        DataHelper.ApplyColumnStyle(this.colActualQty);
        DataHelper.ApplyColumnStyle(this.colDifference);
    }

    /// <summary>
    /// Document number of the current date; every row in one save and every detail write share it.
    /// </summary>
    private string GetDocumentNo()
    {
        return this.BuildDocumentNo();
    }

    /// <summary>
    /// Resolved prefix plus edDate in a resolved format, so the same date always gives the same
    /// number. btnDelete_Click rebuilds a number from a row's date with the same prefix and format,
    /// and the two must stay in step.
    /// </summary>
    private string BuildDocumentNo()
    {
        return StringResolver.Resolve(-1291986192) + this.edDate.DateTime.ToString(StringResolver.Resolve(-1292507433));
    }

    /// <summary>
    /// The first ten columns have no type given, so DataTable makes them strings; the next nine are
    /// decimal and the last is DateTime. Quantities, difference, price and amount are among the
    /// decimal columns, which is why the grid handlers can convert them with Convert.ToDecimal.
    /// </summary>
    private void CreateEntryTable()
    {
        this.entryTable = null;
        this.entryTable = new System.Data.DataTable(StringResolver.Resolve(-1292789348));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292813052));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292789343));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292658103));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292806155));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292803230));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292764032));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292102598));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292782629));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292883443));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292764272));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1291986303), typeof(decimal));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292343759), typeof(decimal));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292343775), typeof(decimal));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292507638), typeof(decimal));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292507621), typeof(decimal));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292507606), typeof(decimal));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1291986269), typeof(decimal));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292764389), typeof(decimal));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292878778), typeof(decimal));
        this.entryTable.Columns.Add(StringResolver.Resolve(-1292813003), typeof(DateTime));
        this.entryCounter = 0;
    }

    /// <summary>
    /// Same table name and same six columns as inDetailTable; LoadStock fills it.
    /// </summary>
    private void CreateStockTable()
    {
        this.stockTable = null;
        this.stockTable = new System.Data.DataTable(StringResolver.Resolve(-1292638781));
        this.stockTable.Columns.Add(StringResolver.Resolve(-1292813052));
        this.stockTable.Columns.Add(StringResolver.Resolve(-1292234194));
        this.stockTable.Columns.Add(StringResolver.Resolve(-1292789343));
        this.stockTable.Columns.Add(StringResolver.Resolve(-1292764032));
        this.stockTable.Columns.Add(StringResolver.Resolve(-1292149093));
        this.stockTable.Columns.Add(StringResolver.Resolve(-1292764141));
    }

    /// <summary>
    /// Both tables are replaced, not cleared, so references held elsewhere keep the old instances.
    /// The out table has one column between serial and price that the in table lacks; LoadDetails
    /// and AddDetailRows read it only for out rows.
    /// </summary>
    private void CreateDetailTables()
    {
        this.inDetailTable = null;
        this.inDetailTable = new System.Data.DataTable(StringResolver.Resolve(-1292638781));
        this.inDetailTable.Columns.Add(StringResolver.Resolve(-1292813052));
        this.inDetailTable.Columns.Add(StringResolver.Resolve(-1292234194));
        this.inDetailTable.Columns.Add(StringResolver.Resolve(-1292789343));
        this.inDetailTable.Columns.Add(StringResolver.Resolve(-1292764032));
        this.inDetailTable.Columns.Add(StringResolver.Resolve(-1292149093));
        this.inDetailTable.Columns.Add(StringResolver.Resolve(-1292764141));
        this.outDetailTable = null;
        this.outDetailTable = new System.Data.DataTable(StringResolver.Resolve(-1291986241));
        this.outDetailTable.Columns.Add(StringResolver.Resolve(-1292813052));
        this.outDetailTable.Columns.Add(StringResolver.Resolve(-1292234194));
        this.outDetailTable.Columns.Add(StringResolver.Resolve(-1292789343));
        this.outDetailTable.Columns.Add(StringResolver.Resolve(-1292764032));
        this.outDetailTable.Columns.Add(StringResolver.Resolve(-1292149093));
        this.outDetailTable.Columns.Add(StringResolver.Resolve(-1292193815));
        this.outDetailTable.Columns.Add(StringResolver.Resolve(-1292764141));
    }

    /// <summary>
    /// Syncs buttons with editMode. New and Idle disable print and detail, and New also calls
    /// SetInputEnabled, whose body is empty. Edited and Modified only enable print, and Idle also
    /// resets the status text.
    /// </summary>
    private void ApplyEditMode()
    {
        switch (this.editMode)
        {
            case EditMode.New:
                this.btnPrint.Enabled = false;
                this.btnDetail.Enabled = false;
                this.btnRefresh.Image = iResLib.Properties.Resources.refresh_16;
                this.btnRefresh.Text = StringResolver.Resolve(-1292816689);
                this.SetInputEnabled(false);
                return;

            case EditMode.Edited:
                this.btnPrint.Enabled = true;
                this.btnRefresh.Image = iResLib.Properties.Resources.refresh_16;
                return;

            case EditMode.Modified:
                this.btnPrint.Enabled = true;
                this.btnRefresh.Image = iResLib.Properties.Resources.refresh_16;
                return;

            case EditMode.Idle:
                this.btnPrint.Enabled = false;
                this.btnDetail.Enabled = false;
                this.btnRefresh.Image = iResLib.Properties.Resources.refresh_16;
                DataHelper.SetStatus(Messages.StatusReady);
                return;

            default:
                return;
        }
    }

    /// <summary>
    /// Rebuilds the whole screen for a fresh entry. If the history toggle was on, setting it off
    /// raises chkHistory_CheckedChanged, which runs ResetForm once more and sets editMode to New
    /// before this call goes on.
    /// </summary>
    private void ResetForm()
    {
        this.defaultOptions = new DefaultOptions();
        // Month range from the first day to the last second: for any day in March, start is March
        // 1 00:00:00 and end is April 1 minus one second, March 31 23:59:59.
        DateTime start = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        DateTime end = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        end = end.AddMonths(1).AddSeconds(-1.0);
        this.rangeStart = start;
        this.rangeEnd = end;
        this.chkHistory.Checked = false;
        this.edSearchText.EditValue = AppSettings.SearchText;
        this.defaultValue = this.defaultOptions.GetValue(StringResolver.Resolve(-1292805627));
        // Detaches the grid while its tables are replaced; it is rebound to the new entryTable at
        // the end of this method.
        this.gridEntries.DataSource = null;
        this.edOperator.EditValue = AccessChecker.AccessLevel2;
        DataHelper.SetStatus(Messages.StatusDefault);
        // The warehouse combo is bound before LoadStock because LoadStock reads cbWarehouse.Text
        // as its query parameter, and the stock table must exist before it is filled.
        this.comboBinder.Bind(this.cbWarehouse, true);
        this.CreateEntryTable();
        this.CreateDetailTables();
        this.CreateStockTable();
        this.LoadStock(null);
        // With history off this raises edDate_EditValueChanged but does not reload; with history
        // on it reloads entries.
        this.edDate.DateTime = DateTime.Today;
        DataHelper.ApplyEditorStyle(this.repositoryQuantityEdit);
        DataHelper.ApplyNumberFormat(this.colTotal1);
        DataHelper.ApplyNumberFormat(this.colTotal2);
        DataHelper.ApplyNumberFormat(this.colTotal3);
        DataHelper.ApplyNumberFormat(this.colBookQty);
        DataHelper.ApplyNumberFormat(this.colActualQty);
        DataHelper.ApplyNumberFormat(this.colBookQty);
        DataHelper.ApplyNumberFormat(this.colDifference);
        this.gridEntries.DataSource = this.entryTable;
        this.lblHint.Visible = false;
    }

    private void SetInputEnabled(bool enabled)
    {
    }

    private void SetRowEditing(bool editing)
    {
    }

    /// <summary>
    /// Only Idle and Modified change. New stays New and Edited stays Edited, so a form that was
    /// never reset keeps the New prompt on close.
    /// </summary>
    private void MarkEdited()
    {
        if ((this.editMode == EditMode.Idle) || (this.editMode == EditMode.Modified))
        {
            this.editMode = EditMode.Edited;
            this.ApplyEditMode();
        }
    }

    /// <summary>
    /// Locks the warehouse combo while the grid has any row, so all rows share one warehouse;
    /// GetQuantities, LoadStock and new entry ids all depend on it. Every call also runs
    /// MarkEdited, so selection changes, leaving the grid and row updates move an Idle form to
    /// Edited.
    /// </summary>
    private void UpdateWarehouseLock()
    {
        System.Data.DataTable table = (System.Data.DataTable)this.gridEntries.DataSource;
        if (table == null)
        {
            return;
        }
        if (table.Rows.Count > 0)
        {
            this.cbWarehouse.Enabled = false;
        }
        else
        {
            this.cbWarehouse.Enabled = true;
        }
        this.MarkEdited();
    }

    /// <summary>
    /// Looks up book and counted quantity for one item in the selected warehouse from the first day
    /// of the configured period. It returns zeros when no warehouse is chosen (after warning and
    /// focusing the combo), when the query reports an error, or when no row comes back.
    /// </summary>
    private void GetQuantities(string itemCode, out decimal bookQty, out decimal actualQty)
    {
        actualQty = 0M;
        bookQty = 0M;
        if (this.cbWarehouse.Text.ToString().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.Resolve(-1291982599), AppInfo.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.cbWarehouse.Focus();
            actualQty = 0M;
            bookQty = 0M;
            return;
        }
        System.Data.DataTable table;
        DateTime periodStart = new DateTime(AppSettings.PeriodYear, AppSettings.PeriodMonth, 1);
        this.dataAccess.SetCommand(StringResolver.Resolve(-1292102198));
        this.dataAccess.AddParameter(StringResolver.Resolve(-1292768598), itemCode);
        this.dataAccess.AddParameter(StringResolver.Resolve(-1292534707), this.cbWarehouse.EditValue);
        this.dataAccess.AddParameter(StringResolver.Resolve(-1292806178), periodStart);
        table = null;
        // A non-zero result from ExecuteQuery is treated as failure here and in the other loaders,
        // and zeros are returned.
        if (this.dataAccess.ExecuteQuery(this.tableName, ref table, true) > 0)
        {
            bookQty = 0M;
            actualQty = 0M;
            return;
        }
        if (table != null)
        {
            // If several rows come back, the last one wins.
            foreach (DataRow row in table.Rows)
            {
                bookQty = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292103020)]);
                actualQty = DataHelper.ToDecimal(row[StringResolver.Resolve(-1291986285)]);
            }
            table = null;
        }
    }

    /// <summary>
    /// Saves new count rows. It stops with a message when the grid is empty or the warehouse fails
    /// the combo check, and it stops silently when CheckDetails finds detail counts that do not
    /// match. Otherwise every qualifying row and its details go into one batch that runs once at
    /// the end.
    /// </summary>
    private void SaveEntries()
    {
        BatchWriter writer;
        System.Data.DataTable table;
        string entryId;
        int processed = 0;
        int saved = 0;
        decimal difference;
        string itemCode;
        decimal actualQty;
        decimal bookQty;
        string category;
        string message = string.Empty;
        table = (System.Data.DataTable)this.gridEntries.DataSource;
        if (table == null)
        {
            return;
        }
        if (table.Rows.Count <= 0)
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292103001), new object[0]), AppInfo.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (!this.comboBinder.IsValid(this.cbWarehouse.EditValue.ToString()))
        {
            MessageBox.Show(StringResolver.Resolve(-1292202740) + this.cbWarehouse.EditValue.ToString() + StringResolver.Resolve(-1292203314), AppInfo.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        entryId = string.Empty;
        itemCode = string.Empty;
        difference = 0M;
        actualQty = 0M;
        bookQty = 0M;
        category = string.Empty;
        // Passing false shows the mismatch list with OK only, so any mismatch cancels the save.
        if (this.CheckDetails(false) == 1)
        {
            return;
        }
        // Computed once so every inserted row and its detail rows carry the same document number.
        string documentNo = this.GetDocumentNo();
        writer = new BatchWriter();
        foreach (DataRow row in table.Rows)
        {
            entryId = DataHelper.ToText(row[StringResolver.Resolve(-1292813052)]);
            itemCode = DataHelper.ToText(row[StringResolver.Resolve(-1292764032)]);
            string status = DataHelper.ToText(row[StringResolver.Resolve(-1292789343)]);
            difference = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292507606)]);
            actualQty = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292507621)]);
            bookQty = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292507638)]);
            category = DataHelper.ToText(row[StringResolver.Resolve(-1292806155)]);
            DateTime entryDate = this.edDate.DateTime;
            // Only rows with the status marker that CellValueChanged gives new rows, the resolved
            // category, and a counted quantity that differs from the book quantity are saved. Rows
            // loaded by LoadEntries carry another marker and are skipped.
            if (status.Equals(StringResolver.Resolve(-1292793909)) && category.Equals(StringResolver.Resolve(-1292812448)) && (actualQty != bookQty))
            {
                saved++;
                writer.Begin(BatchOperation.Insert, this.tableName);
                writer.SetValue(StringResolver.Resolve(-1292813052), entryId);
                writer.SetValue(StringResolver.Resolve(-1292507528), documentNo);
                writer.SetValue(StringResolver.Resolve(-1292807496), entryDate);
                writer.SetValue(StringResolver.Resolve(-1292764032), itemCode);
                writer.SetValue(StringResolver.Resolve(-1292883443), DataHelper.ToText(row[StringResolver.Resolve(-1292883443)]));
                writer.SetValue(StringResolver.Resolve(-1292764272), DataHelper.ToText(row[StringResolver.Resolve(-1292764272)]));
                writer.SetValue(StringResolver.Resolve(-1292507638), bookQty);
                writer.SetValue(StringResolver.Resolve(-1292507621), actualQty);
                writer.SetValue(StringResolver.Resolve(-1292507606), difference);
                writer.SetValue(StringResolver.Resolve(-1292764389), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292764389)]));
                writer.SetValue(StringResolver.Resolve(-1292878778), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292878778)]));
                writer.SetValue(StringResolver.Resolve(-1292507589), DataHelper.GetUserNo());
                writer.SetValue(StringResolver.Resolve(-1292803177), this.edOperator.EditValue);
                writer.SetValue(StringResolver.Resolve(-1292820357), DateTime.Now);
                writer.EndRow();
                // The sign of the difference picks the detail table: positive writes stock-in rows
                // from inDetailTable, negative writes stock-out rows from outDetailTable, and both
                // go into the same writer.
                if (difference > 0M)
                {
                    this.AddDetailRows(entryId, StringResolver.Resolve(-1292787851), ref writer);
                }
                else if (difference < 0M)
                {
                    this.AddDetailRows(entryId, StringResolver.Resolve(-1292788691), ref writer);
                }
            }
            processed++;
            // Progress counts every row, including rows that are skipped.
            DataHelper.ShowProgress(table.Rows.Count, processed, 1, 100);
        }
        // When no row qualifies, nothing is executed and the writer is dropped.
        if (saved == 0)
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292103104), new object[0]), AppInfo.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            writer = null;
            return;
        }
        // Writer.Execute returns 0 on success; any other value comes with a message. The grid rows
        // are cleared only on success, so rows from a failed save stay on screen to be saved again.
        int result = writer.Execute(out message);
        writer = null;
        if (result == 0)
        {
            this.editMode = EditMode.Idle;
            this.ApplyEditMode();
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292103144), new object[0]), AppInfo.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.entryTable.Rows.Clear();
            return;
        }
        // On failure editMode becomes Idle without ApplyEditMode, and the writer's message is
        // shown in a ResultDialog.
        this.editMode = EditMode.Idle;
        ResultDialog dialog = new ResultDialog(StringResolver.Resolve(-1292102658), message);
        dialog.ShowDialog();
    }

    /// <summary>
    /// Checks that each detailed-type entry has one detail row per base unit of its difference. The
    /// expected count is |difference| times the unit factor from ConvertQuantity for one unit, both
    /// as integers. Example: difference -3 and factor 12 give 36, so 30 out-detail rows would list
    /// the item. Returns 1 to block and 0 to allow.
    /// </summary>
    private int CheckDetails(bool askToContinue)
    {
        string message;
        int quantity;
        int result;
        int detailCount;
        string itemCode = string.Empty;
        message = string.Empty;
        int mismatches;
        string unit = string.Empty;
        decimal factor;
        factor = 0M;
        result = 0;
        detailCount = 0;
        quantity = 0;
        mismatches = 0;
        // With no entry table there is nothing to check and the caller may go on.
        if (this.entryTable == null)
        {
            return 0;
        }
        message = StringResolver.Resolve(-1292191987);
        foreach (DataRow row in this.entryTable.Rows)
        {
            quantity = 0;
            if (DataHelper.ToText(row[StringResolver.Resolve(-1292658103)]).Equals(StringResolver.Resolve(-1292826780)))
            {
                quantity = DataHelper.ToInt(row[StringResolver.Resolve(-1292507606)]);
                itemCode = DataHelper.ToText(row[StringResolver.Resolve(-1292764032)]);
                unit = DataHelper.ToText(row[StringResolver.Resolve(-1292764272)]);
                // A zero difference expects zero detail rows, so such rows always match.
                if (quantity > 0)
                {
                    detailCount = this.CountInDetails(DataHelper.ToText(row[StringResolver.Resolve(-1292813052)]));
                }
                else if (quantity < 0)
                {
                    detailCount = this.CountOutDetails(DataHelper.ToText(row[StringResolver.Resolve(-1292813052)]));
                }
                else
                {
                    detailCount = 0;
                }
                quantity = Math.Abs(quantity);
                factor = this.priceCalculator.ConvertQuantity(itemCode, unit, decimal.One);
                // Convert.ToInt32 rounds a fractional decimal factor to the nearest integer, with
                // halves going to the even neighbour, so a factor of 2.5 counts as 2.
                quantity *= Convert.ToInt32(factor);
                if (quantity != detailCount)
                {
                    message = message + StringResolver.Resolve(-1292507418) + itemCode + StringResolver.Resolve(-1292822653) + DataHelper.ToText(row[StringResolver.Resolve(-1292782629)]) + StringResolver.Resolve(-1292192566);
                    mismatches++;
                }
            }
        }
        message += StringResolver.Resolve(-1292192557);
        // With askToContinue the message gets a question and a Yes/No dialog, and Yes lets the
        // caller go on despite mismatches. Without it the dialog is OK only and any mismatch
        // returns 1.
        if (askToContinue)
        {
            message += StringResolver.Resolve(-1292192607);
        }
        if (mismatches > 0)
        {
            if (!askToContinue)
            {
                MessageBox.Show(message, AppInfo.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                result = 1;
            }
            else if (MessageBox.Show(message, AppInfo.MessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
        }
        return result;
    }

    /// <summary>
    /// Linear scan of inDetailTable, counting rows whose first column matches entryId by exact
    /// ordinal string comparison.
    /// </summary>
    private int CountInDetails(string entryId)
    {
        int count = 0;
        foreach (DataRow row in this.inDetailTable.Rows)
        {
            if (DataHelper.ToText(row[StringResolver.Resolve(-1292813052)]).Equals(entryId))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Same count over outDetailTable; used for negative differences.
    /// </summary>
    private int CountOutDetails(string entryId)
    {
        int count = 0;
        foreach (DataRow row in this.outDetailTable.Rows)
        {
            if (DataHelper.ToText(row[StringResolver.Resolve(-1292813052)]).Equals(entryId))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Adds the stored stock movements for one entry to the caller's batch, so they commit or fail
    /// with the row insert. Only detail rows carrying the new-row status marker are written; rows
    /// put in by LoadDetails carry the loaded marker and are skipped. A direction matching neither
    /// resolved value adds nothing.
    /// </summary>
    private void AddDetailRows(string entryId, string direction, ref BatchWriter writer)
    {
        string detailId;
        string serialNo;
        string documentNo = string.Empty;
        serialNo = string.Empty;
        detailId = string.Empty;
        documentNo = this.GetDocumentNo();
        if (direction.Equals(StringResolver.Resolve(-1292787851)))
        {
            foreach (DataRow row in this.inDetailTable.Rows)
            {
                if (DataHelper.ToText(row[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292793909)))
                {
                    detailId = DataHelper.ToText(row[StringResolver.Resolve(-1292813052)]);
                    serialNo = DataHelper.ToText(row[StringResolver.Resolve(-1292149093)]);
                    if (entryId.Equals(detailId))
                    {
                        // Stock-in uses the detail row's item code and price column and the
                        // combo's warehouse value.
                        this.priceCalculator.AddStockIn(serialNo, DataHelper.ToText(row[StringResolver.Resolve(-1292764032)]), entryId, documentNo, this.journalCode, Convert.ToString(this.cbWarehouse.EditValue), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292764141)]), ref writer);
                    }
                }
            }
        }
        else if (direction.Equals(StringResolver.Resolve(-1292788691)))
        {
            foreach (DataRow row in this.outDetailTable.Rows)
            {
                if (DataHelper.ToText(row[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292793909)))
                {
                    detailId = DataHelper.ToText(row[StringResolver.Resolve(-1292813052)]);
                    serialNo = DataHelper.ToText(row[StringResolver.Resolve(-1292149093)]);
                    if (entryId.Equals(detailId))
                    {
                        // Stock-out passes the column that only the out table has and a fixed
                        // resolved value in place of a warehouse.
                        this.priceCalculator.AddStockOut(serialNo, DataHelper.ToText(row[StringResolver.Resolve(-1292764032)]), detailId, DataHelper.ToText(row[StringResolver.Resolve(-1292234194)]), (string)null, documentNo, this.journalCode, StringResolver.Resolve(-1292826692), ref writer);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Both branches set the same visible column order. History mode also hides the new-item row
    /// and locks the item code column, so loaded rows can't be retyped; normal mode shows the
    /// new-item row at the bottom.
    /// </summary>
    private void ApplyColumnLayout()
    {
        if (!this.chkHistory.Checked)
        {
            this.gridViewEntries.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.colItemCode.VisibleIndex = 0;
            this.colItemName.VisibleIndex = 1;
            this.colUnit.VisibleIndex = 2;
            this.colWarehouse.VisibleIndex = 3;
            this.colDate.VisibleIndex = 4;
            this.colBookQty.VisibleIndex = 5;
            this.colActualQty.VisibleIndex = 6;
            this.colDifference.VisibleIndex = 7;
            return;
        }
        this.colItemCode.OptionsColumn.AllowEdit = false;
        this.gridViewEntries.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
        this.colItemCode.VisibleIndex = 0;
        this.colItemName.VisibleIndex = 1;
        this.colUnit.VisibleIndex = 2;
        this.colWarehouse.VisibleIndex = 3;
        this.colDate.VisibleIndex = 4;
        this.colBookQty.VisibleIndex = 5;
        this.colActualQty.VisibleIndex = 6;
        this.colDifference.VisibleIndex = 7;
    }

    /// <summary>
    /// Loads stored entries between rangeStart and rangeEnd; the documentNo argument is not part of
    /// the query. The grid rows are cleared before the query, so a failed query leaves the grid
    /// empty with the old detail tables kept.
    /// </summary>
    private void LoadEntries(string documentNo)
    {
        this.entryTable.Rows.Clear();
        this.ApplyColumnLayout();
        System.Data.DataTable table;
        int i;
        DataRow newRow;
        string entryId = string.Empty;
        decimal difference;
        string itemType = string.Empty;
        difference = 0M;
        this.dataAccess.SetCommand(StringResolver.Resolve(-1292102745));
        this.dataAccess.AddParameter(StringResolver.Resolve(-1292103437), this.rangeStart);
        this.dataAccess.AddParameter(StringResolver.Resolve(-1292103550), this.rangeEnd);
        table = null;
        if (this.dataAccess.ExecuteQuery(this.tableName, ref table, true) > 0)
        {
            return;
        }
        // All three tables are rebuilt after a successful query, so detail and stock rows from
        // earlier editing are dropped.
        this.CreateDetailTables();
        this.CreateStockTable();
        this.CreateEntryTable();
        if (table != null)
        {
            for (i = 0; i < table.Rows.Count; i++)
            {
                newRow = this.entryTable.NewRow();
                entryId = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292813052)]);
                itemType = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292658103)]);
                difference = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292507606)]);
                newRow[StringResolver.Resolve(-1292813052)] = entryId;
                // Loaded rows get the status marker that CustomDrawCell paints YellowGreen and
                // that SaveEntries and AddDetailRows skip.
                newRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
                newRow[StringResolver.Resolve(-1292658103)] = itemType;
                newRow[StringResolver.Resolve(-1292806155)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292806155)]);
                newRow[StringResolver.Resolve(-1292764032)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292764032)]);
                newRow[StringResolver.Resolve(-1292782629)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292782629)]);
                newRow[StringResolver.Resolve(-1292883443)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292883443)]);
                newRow[StringResolver.Resolve(-1292764272)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292764272)]);
                newRow[StringResolver.Resolve(-1292507638)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292507638)]);
                newRow[StringResolver.Resolve(-1292507621)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292507621)]);
                newRow[StringResolver.Resolve(-1292507606)] = difference;
                newRow[StringResolver.Resolve(-1292764389)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292764389)]);
                newRow[StringResolver.Resolve(-1292878778)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292878778)]);
                newRow[StringResolver.Resolve(-1292813003)] = DataHelper.ToDateValue(table.Rows[i][StringResolver.Resolve(-1292813003)]);
                // The original-difference column starts equal to the stored difference.
                newRow[StringResolver.Resolve(-1291986269)] = difference;
                this.entryTable.Rows.Add(newRow);
                // For the detailed type, positive differences load in-details and negative ones
                // load out-details and stock. LoadStock ignores its argument and requeries by
                // warehouse, rebuilding stockTable on each call.
                if (itemType.Equals(StringResolver.Resolve(-1292826780)))
                {
                    if (difference > 0M)
                    {
                        this.LoadDetails(entryId, StringResolver.Resolve(-1292787851));
                    }
                    else if (difference < 0M)
                    {
                        this.LoadDetails(entryId, StringResolver.Resolve(-1292788691));
                        this.LoadStock(entryId);
                    }
                }
            }
        }
        // The grid is rebound because CreateEntryTable replaced the instance. editMode is set to
        // Idle, but UpdateWarehouseLock then locks the combo when rows exist and runs MarkEdited,
        // so a loaded form ends in Edited.
        this.gridEntries.DataSource = this.entryTable;
        this.editMode = EditMode.Idle;
        this.UpdateWarehouseLock();
        table = null;
    }

    /// <summary>
    /// Queries stock by the warehouse combo's display text, where GetQuantities passes EditValue.
    /// On query failure the previous stockTable is kept; otherwise the table is rebuilt, so each
    /// call replaces the earlier rows.
    /// </summary>
    private void LoadStock(string entryId)
    {
        this.dataAccess.SetCommand(StringResolver.Resolve(-1292184526));
        this.dataAccess.AddParameter(StringResolver.Resolve(-1292534707), this.cbWarehouse.Text);
        System.Data.DataTable table = null;
        if (this.dataAccess.ExecuteQuery(StringResolver.Resolve(-1292815181), ref table, true) > 0)
        {
            return;
        }
        this.CreateStockTable();
        if (table != null)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow newRow = this.stockTable.NewRow();
                newRow[StringResolver.Resolve(-1292813052)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292813052)]);
                newRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
                newRow[StringResolver.Resolve(-1292764032)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292764032)]);
                newRow[StringResolver.Resolve(-1292149093)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292149093)]);
                newRow[StringResolver.Resolve(-1292764141)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292764141)]);
                this.stockTable.Rows.Add(newRow);
            }
        }
        table = null;
    }

    /// <summary>
    /// Appends stored detail rows for one entry and this journal to the in or out table, marked
    /// with the loaded status. It does not remove rows already present for the entry, and a failed
    /// query returns with nothing added.
    /// </summary>
    private void LoadDetails(string entryId, string direction)
    {
        System.Data.DataTable table;
        int outIndex;
        int inIndex;
        DataRow outRow;
        DataRow inRow;
        string command = string.Empty;
        if (direction.Equals(StringResolver.Resolve(-1292787851)))
        {
            command = StringResolver.Resolve(-1291982773);
            this.dataAccess.SetCommand(command);
            this.dataAccess.AddParameter(StringResolver.Resolve(-1292755013), entryId);
            this.dataAccess.AddParameter(StringResolver.Resolve(-1292193692), this.journalCode);
            table = null;
            if (this.dataAccess.ExecuteQuery(StringResolver.Resolve(-1292638781), ref table, true) > 0)
            {
                return;
            }
            if (table != null)
            {
                for (inIndex = 0; inIndex < table.Rows.Count; inIndex++)
                {
                    inRow = this.inDetailTable.NewRow();
                    inRow[StringResolver.Resolve(-1292813052)] = DataHelper.ToText(table.Rows[inIndex][StringResolver.Resolve(-1292813052)]);
                    inRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
                    inRow[StringResolver.Resolve(-1292764032)] = DataHelper.ToText(table.Rows[inIndex][StringResolver.Resolve(-1292764032)]);
                    inRow[StringResolver.Resolve(-1292149093)] = DataHelper.ToText(table.Rows[inIndex][StringResolver.Resolve(-1292149093)]);
                    inRow[StringResolver.Resolve(-1292764141)] = DataHelper.ToDecimal(table.Rows[inIndex][StringResolver.Resolve(-1292764141)]);
                    this.inDetailTable.Rows.Add(inRow);
                }
            }
        }
        else if (direction.Equals(StringResolver.Resolve(-1292788691)))
        {
            command = StringResolver.Resolve(-1291982796);
            this.dataAccess.SetCommand(command);
            this.dataAccess.AddParameter(StringResolver.Resolve(-1292755013), entryId);
            this.dataAccess.AddParameter(StringResolver.Resolve(-1292193692), this.journalCode);
            table = null;
            if (this.dataAccess.ExecuteQuery(StringResolver.Resolve(-1292638781), ref table, true) > 0)
            {
                return;
            }
            if (table != null)
            {
                for (outIndex = 0; outIndex < table.Rows.Count; outIndex++)
                {
                    outRow = this.outDetailTable.NewRow();
                    outRow[StringResolver.Resolve(-1292813052)] = DataHelper.ToText(table.Rows[outIndex][StringResolver.Resolve(-1292813052)]);
                    outRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
                    outRow[StringResolver.Resolve(-1292764032)] = DataHelper.ToText(table.Rows[outIndex][StringResolver.Resolve(-1292764032)]);
                    outRow[StringResolver.Resolve(-1292149093)] = DataHelper.ToText(table.Rows[outIndex][StringResolver.Resolve(-1292149093)]);
                    // Only out rows copy the extra column, matching the schema from
                    // CreateDetailTables.
                    outRow[StringResolver.Resolve(-1292193815)] = DataHelper.ToText(table.Rows[outIndex][StringResolver.Resolve(-1292193815)]);
                    outRow[StringResolver.Resolve(-1292764141)] = DataHelper.ToText(table.Rows[outIndex][StringResolver.Resolve(-1292764141)]);
                    this.outDetailTable.Rows.Add(outRow);
                }
            }
        }
        table = null;
    }

    /// <summary>
    /// Clears the form after an optional Yes/No prompt that shows the current document number. Both
    /// mode branches do the same thing, so any known mode resets.
    /// </summary>
    private void ResetEntries(bool confirm)
    {
        string documentNo = this.GetDocumentNo();
        DataHelper.SetProgress(0);
        if (confirm && (MessageBox.Show(string.Format(StringResolver.Resolve(-1292103533), documentNo), AppInfo.MessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
        {
            return;
        }
        bool showHistory = this.chkHistory.Checked;
        if (this.editMode == EditMode.Idle)
        {
            this.editMode = EditMode.Idle;
            this.ApplyEditMode();
            this.ResetForm();
        }
        else if ((this.editMode == EditMode.Edited) || (this.editMode == EditMode.Modified) || (this.editMode == EditMode.New))
        {
            this.editMode = EditMode.Idle;
            this.ApplyEditMode();
            this.ResetForm();
        }
        // Restoring a checked toggle raises chkHistory_CheckedChanged again, which reopens the
        // date range dialog and reloads entries.
        this.chkHistory.Checked = showHistory;
    }

    /// <summary>
    /// The wait indicator is ended only after SaveEntries returns normally.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        this.SaveEntries();
        DataHelper.EndWait();
    }

    /// <summary>
    /// Refresh asks for confirmation before resetting.
    /// </summary>
    private void btnRefresh_Click(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        this.ResetEntries(true);
        DataHelper.EndWait();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        base.Close();
    }

    /// <summary>
    /// Deletes the selected grid row after a prompt, along with its local detail rows. In history
    /// mode it also deletes the stored row and its stock movements in one batch. Any failure
    /// reading the selected row, such as no selection or a null cell, ends the method silently.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string entryId;
        string itemCode = string.Empty;
        entryId = string.Empty;
        decimal quantity;
        BatchWriter writer;
        string itemType = string.Empty;
        string documentNo = string.Empty;
        decimal difference;
        difference = 0M;
        string unit = string.Empty;
        try
        {
            rowHandle = this.gridViewEntries.GetSelectedRows()[0];
            itemCode = this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292764032)).ToString();
            entryId = this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292813052)).ToString();
            // Rebuilds the document number from the row's own date with the same prefix and format
            // as BuildDocumentNo, so loaded rows from other days match their stored detail
            // records.
            documentNo = StringResolver.Resolve(-1291986192) + Convert.ToDateTime(this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292813003))).ToString(StringResolver.Resolve(-1292507433));
            this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292789343)).ToString();
            itemType = this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292658103)).ToString();
            difference = Convert.ToDecimal(this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292507606)));
            Convert.ToDecimal(this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1291986269)));
            unit = this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292764272)).ToString();
            this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292806155)).ToString();
        }
        catch (Exception)
        {
            return;
        }
        if (itemCode.Equals(string.Empty))
        {
            return;
        }
        // A positive detailed-type entry is refused when GetDetailState returns 2 for its
        // document, code, entry and journal.
        if (itemType.Equals(StringResolver.Resolve(-1292826780)) && (difference > 0M) && (this.priceCalculator.GetDetailState(documentNo, itemCode, entryId, this.journalCode) == 2))
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190641), itemCode), AppInfo.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        quantity = 0M;
        decimal detailCount;
        detailCount = 0M;
        if (itemType.Equals(StringResolver.Resolve(-1292826780)))
        {
            quantity = difference;
            string code = itemCode;
            string unitName = unit;
            if (quantity > 0M)
            {
                detailCount = this.CountInDetails(entryId);
            }
            else if (quantity < 0M)
            {
                detailCount = this.CountOutDetails(entryId);
            }
            else
            {
                detailCount = 0M;
            }
            quantity = Math.Abs(quantity);
            decimal factor = this.priceCalculator.ConvertQuantity(code, unitName, decimal.One);
            quantity *= Convert.ToInt32(factor);
            // Runs while the row is still in the grid, so the warehouse combo stays locked even
            // when this is the last row.
            this.UpdateWarehouseLock();
        }
        if (MessageBox.Show(string.Format(StringResolver.Resolve(-1292103675), itemCode), AppInfo.MessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            // The grid row goes first. If the batch then fails, only a message is shown and the
            // row and its local details are not restored.
            this.gridViewEntries.DeleteRow(rowHandle);
            writer = new BatchWriter();
            string message = string.Empty;
            if (itemType.Equals(StringResolver.Resolve(-1292826780)))
            {
                if (difference > 0M)
                {
                    Messages.RemoveRows(this.inDetailTable, entryId);
                    if (this.chkHistory.Checked)
                    {
                        this.priceCalculator.RemoveStockIn(documentNo, itemCode, entryId, this.journalCode, ref writer);
                    }
                }
                else if (difference < 0M)
                {
                    Messages.RemoveRows(this.outDetailTable, entryId);
                    if (this.chkHistory.Checked)
                    {
                        this.priceCalculator.RemoveStockOut(documentNo, entryId, this.journalCode, StringResolver.Resolve(-1292826780), ref writer);
                    }
                }
            }
            // Outside history mode the batch has no delete for the entry row, so Execute runs with
            // only what was added above, which may be nothing.
            if (this.chkHistory.Checked)
            {
                writer.Begin(BatchOperation.Delete, this.tableName);
                writer.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), entryId, string.Empty);
                writer.EndRow();
            }
            int result = writer.Execute(out message);
            writer = null;
            if (result != 0)
            {
                DialogLauncher.ShowMessageDialog(string.Format(StringResolver.Resolve(-1292103636), new object[0]), message);
            }
        }
    }

    /// <summary>
    /// Opens the detail editor for the selected row. Positive differences open EntryDialog on
    /// inDetailTable and negative ones open DetailForm2 on outDetailTable and stockTable. The same
    /// table instances the form later counts and saves from are passed in. Read failures are
    /// swallowed, so fields read before a failing cell keep their values and the rest keep their
    /// defaults.
    /// </summary>
    private void btnDetail_Click(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        decimal quantity;
        string entryId;
        string unit;
        string status;
        decimal difference;
        DetailForm2 outForm;
        EntryDialog inDialog;
        string itemType = string.Empty;
        entryId = string.Empty;
        unit = string.Empty;
        status = string.Empty;
        difference = 0M;
        decimal baseQuantity;
        baseQuantity = 0M;
        decimal detailCount;
        decimal price;
        price = 0M;
        bool complete = false;
        try
        {
            rowHandle = this.gridViewEntries.GetSelectedRows()[0];
            itemCode = this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292764032)).ToString();
            entryId = this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292813052)).ToString();
            unit = this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292764272)).ToString();
            itemType = this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292658103)).ToString();
            difference = (decimal)this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292507606));
            status = this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292789343)).ToString();
            price = (decimal)this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292764389));
        }
        catch (Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190666), new object[0]), AppInfo.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // Rows of this second resolved item type never get a detail editor.
        if (itemType.Equals(StringResolver.Resolve(-1292826732)))
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292190243), new object[0]), AppInfo.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        quantity = 0M;
        detailCount = 0M;
        if (itemType.Equals(StringResolver.Resolve(-1292826780)))
        {
            quantity = difference;
            string code = itemCode;
            string unitName = unit;
            if (quantity > 0M)
            {
                detailCount = this.CountInDetails(entryId);
            }
            else if (quantity < 0M)
            {
                detailCount = this.CountOutDetails(entryId);
            }
            else
            {
                detailCount = 0M;
            }
            quantity = Math.Abs(quantity);
            decimal factor = this.priceCalculator.ConvertQuantity(code, unitName, decimal.One);
            quantity *= Convert.ToInt32(factor);
            // complete uses the same rule as CheckDetails: |difference| times the integer unit
            // factor equals the number of detail rows.
            if (quantity == detailCount)
            {
                complete = true;
            }
        }
        if (difference > 0M)
        {
            // The dialog gets the difference converted to base units and an amount from the row
            // price and the item's unit price.
            baseQuantity = this.priceCalculator.ConvertQuantity(itemCode, unit, difference);
            decimal unitPrice = this.priceCalculator.GetUnitPrice(itemCode, unit);
            decimal amount = this.priceCalculator.ComputeAmount(price, unitPrice);
            inDialog = new EntryDialog(itemCode, entryId, null, baseQuantity, this.journalCode, status, amount, this.inDetailTable);
            // For loaded rows, an incomplete set disables the dialog's action buttons and a
            // complete set disables its entry controls; new rows get both.
            if (status.Equals(StringResolver.Resolve(-1292794809)))
            {
                if (complete.Equals(false))
                {
                    inDialog.DisableActionButtons();
                }
                else
                {
                    inDialog.DisableEntryControls();
                }
            }
            inDialog.ShowEntry();
            if (inDialog.HasCommitted())
            {
                this.MarkEdited();
                return;
            }
        }
        else if (difference < 0M)
        {
            // The out quantity is passed as a positive base-unit amount, and the dialog's search
            // box is seeded from the hidden search text.
            baseQuantity = this.priceCalculator.ConvertQuantity(itemCode, unit, Math.Abs(difference));
            outForm = new DetailForm2(itemCode, entryId, (string)null, this.GetDocumentNo(), baseQuantity, this.journalCode, status, this.outDetailTable, this.stockTable);
            if (status.Equals(StringResolver.Resolve(-1292794809)))
            {
                if (complete.Equals(false))
                {
                    outForm.DisableActionButtons();
                }
                else
                {
                    outForm.DisableEntryControls();
                }
            }
            outForm.SetSearchText(this.edSearchText.Text);
            outForm.ShowDialog();
            if (outForm.HasCommitted())
            {
                this.MarkEdited();
                return;
            }
        }
        else
        {
            MessageBox.Show(string.Format(StringResolver.Resolve(-1292102023), new object[0]), AppInfo.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
    }

    /// <summary>
    /// Enables the detail button only for the detailed item type and disables it when no row is
    /// selected (GetSelectedRows()[0] throws and is caught) or the code is empty. It then locks the
    /// code column and rechecks the warehouse lock.
    /// </summary>
    private void gridViewEntries_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        string itemType = string.Empty;
        try
        {
            rowHandle = this.gridViewEntries.GetSelectedRows()[0];
            if (rowHandle >= 0)
            {
                itemCode = this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292764032)).ToString();
                itemType = this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292658103)).ToString();
            }
        }
        catch (Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            this.btnDetail.Enabled = false;
            return;
        }
        if (itemType.Equals(StringResolver.Resolve(-1292826780)))
        {
            this.btnDetail.Enabled = true;
        }
        else
        {
            this.btnDetail.Enabled = false;
        }
        this.colItemCode.OptionsColumn.AllowEdit = false;
        this.UpdateWarehouseLock();
    }

    /// <summary>
    /// Reacts to two columns. A new item code fills the whole row from itemInfo and the database. A
    /// new counted quantity recomputes difference and amount and moves the detail rows to match the
    /// new sign. Both paths, and any other column, end with MarkEdited and UpdateWarehouseLock.
    /// </summary>
    private void gridViewEntries_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        decimal difference;
        string entryId;
        string itemType;
        decimal price;
        string itemCode;
        string unit;
        string status;
        decimal oldDifference;
        string name;
        string category;
        object newValue = e.Value;
        price = 0M;
        decimal bookQty;
        bookQty = 0M;
        difference = 0M;
        oldDifference = 0M;
        decimal amount;
        amount = 0M;
        decimal storedBookQty;
        decimal storedActualQty;
        decimal total1;
        total1 = 0M;
        decimal total2;
        total2 = 0M;
        decimal total3;
        total3 = 0M;
        storedBookQty = 0M;
        storedActualQty = 0M;
        name = string.Empty;
        unit = string.Empty;
        category = string.Empty;
        itemCode = string.Empty;
        itemType = string.Empty;
        status = string.Empty;
        entryId = string.Empty;
        try
        {
            status = this.gridViewEntries.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }
        if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292764032)))
        {
            // These values come from itemInfo as set by ValidatingEditor for the same code; the
            // looked-up price is then replaced by the price for the configured price level.
            itemCode = this.itemInfo.GetCode();
            name = this.itemInfo.GetItemName();
            unit = this.itemInfo.GetUnit();
            itemType = this.itemInfo.GetItemType();
            price = this.itemInfo.GetPrice();
            this.itemInfo.GetQuantity();
            category = this.itemInfo.GetCategory();
            this.itemInfo.GetItemCode();
            price = this.priceCalculator.GetUnitPrice(itemCode, unit, AppSettings.PriceLevel, decimal.One);
            this.GetQuantities(itemCode, out storedBookQty, out storedActualQty);
            string newEntryId = string.Empty;
            this.entryCounter++;
            // Entry id is warehouse text, code, current clock ticks and user number joined by
            // resolved separators, so two entries of the same item differ by their tick value.
            newEntryId = string.Concat(new string[] { this.cbWarehouse.Text, StringResolver.Resolve(-1292815795), itemCode, StringResolver.Resolve(-1292822648), DateTime.Now.Ticks.ToString(), StringResolver.Resolve(-1292822648), DataHelper.GetUserNo() });
            // Here the starting difference is counted minus book, the same sign as the difference
            // set when the counted quantity is edited.
            difference = storedActualQty - storedBookQty;
            // The new-row marker is set only when the row has no status yet, which is what later
            // lets SaveEntries pick the row up.
            if (status.Equals(string.Empty))
            {
                this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793909));
            }
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292813052), newEntryId);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292782629), name);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292883443), this.cbWarehouse.EditValue);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764272), unit);
            // New rows start with the three totals, the original difference and the amount at
            // zero; the amount is filled once the counted quantity is edited.
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1291986303), total1);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292343759), total2);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292343775), total3);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292507638), storedBookQty);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292507621), storedActualQty);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292507606), difference);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1291986269), 0);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764389), price);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292878778), 0);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292813003), this.edDate.DateTime);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658103), itemType);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292806155), category);
            if (itemType.Equals(StringResolver.Resolve(-1292826780)))
            {
                if (difference > 0M)
                {
                    this.LoadDetails(entryId, StringResolver.Resolve(-1292787851));
                }
                else if (difference < 0M)
                {
                    this.LoadDetails(entryId, StringResolver.Resolve(-1292788691));
                }
            }
            this.colItemCode.OptionsColumn.AllowEdit = false;
        }
        else if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292507621)))
        {
            try
            {
                decimal newActualQty = Convert.ToDecimal(newValue);
                entryId = this.gridViewEntries.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292813052)).ToString();
                oldDifference = Convert.ToDecimal(this.gridViewEntries.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292507606)));
                bookQty = Convert.ToDecimal(this.gridViewEntries.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292507638)));
                // Example: book 10, new count 7, price 2.5 gives difference -3 and amount 2.5 × 3
                // = 7.5; the amount always uses the absolute difference.
                difference = newActualQty - bookQty;
                price = Convert.ToDecimal(this.gridViewEntries.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764389)));
                amount = price * Math.Abs(difference);
                this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292878778), amount);
                this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292507606), difference);
                // Rows that are not new get a third resolved marker once their count is edited.
                if (!status.Equals(StringResolver.Resolve(-1292793909)))
                {
                    this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
                }
                itemType = this.gridViewEntries.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292658103)).ToString();
                if (itemType.Equals(StringResolver.Resolve(-1292826780)))
                {
                    // When the sign of the difference flips or reaches zero, the detail rows of
                    // the old direction are removed; a difference that keeps its sign keeps its
                    // rows.
                    if (oldDifference < 0M)
                    {
                        if (difference >= 0M)
                        {
                            Messages.RemoveRows(this.outDetailTable, entryId);
                        }
                    }
                    else if (oldDifference > 0M)
                    {
                        if (difference <= 0M)
                        {
                            Messages.RemoveRows(this.inDetailTable, entryId);
                        }
                    }
                }
                if (itemType.Equals(StringResolver.Resolve(-1292826780)))
                {
                    if (difference > 0M)
                    {
                        this.LoadDetails(entryId, StringResolver.Resolve(-1292787851));
                    }
                    else if (difference < 0M)
                    {
                        this.LoadDetails(entryId, StringResolver.Resolve(-1292788691));
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        this.MarkEdited();
        this.UpdateWarehouseLock();
    }

    /// <summary>
    /// Acts only while the warehouse column is focused. bookQty is never read from the row here and
    /// stays zero, so book becomes 0 and the difference equals the counted quantity: a count of 5
    /// gives book 0 and difference 5. Rows with no code are left alone.
    /// </summary>
    private void gridViewEntries_CellValueChanging(object sender, CellValueChangedEventArgs e)
    {
        string itemCode = string.Empty;
        string fieldName = string.Empty;
        decimal bookQty;
        bookQty = 0M;
        decimal difference;
        difference = 0M;
        try
        {
            itemCode = Convert.ToString(this.gridViewEntries.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764032)));
            fieldName = this.gridViewEntries.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            return;
        }
        if (fieldName.Equals(StringResolver.Resolve(-1292883443)))
        {
            e.Value.ToString();
            difference = Convert.ToDecimal(this.gridViewEntries.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292507621))) - bookQty;
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292507638), bookQty);
            this.gridViewEntries.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292507606), difference);
        }
        this.MarkEdited();
    }

    /// <summary>
    /// A row with no item code is marked invalid and a resolved key sequence is sent;
    /// InvalidRowException suppresses the grid's own error. newRowReady is cleared for valid and
    /// invalid rows alike.
    /// </summary>
    private void gridViewEntries_ValidateRow(object sender, ValidateRowEventArgs e)
    {
        string itemCode = string.Empty;
        try
        {
            itemCode = Convert.ToString(this.gridViewEntries.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292764032)));
        }
        catch (Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            SendKeys.Send(StringResolver.Resolve(-1292794871));
            e.Valid = false;
        }
        this.SetRowEditing(true);
        this.newRowReady = false;
    }

    /// <summary>
    /// Validates a typed item code in the code column only. Empty input passes unchanged, and input
    /// on a row that InitNewRow has not marked ready is refused. A lookup result of 0 or 1 accepts
    /// the code and stores the item in itemInfo for CellValueChanged; any other result rejects it
    /// with the not-found text.
    /// </summary>
    private void gridViewEntries_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
    {
        string itemCode;
        string input;
        int result;
        string fieldName = string.Empty;
        string spec;
        string name;
        string unit;
        string itemType;
        string category;
        decimal price;
        price = 0M;
        itemCode = string.Empty;
        spec = string.Empty;
        name = string.Empty;
        unit = string.Empty;
        itemType = string.Empty;
        input = string.Empty;
        category = string.Empty;
        try
        {
            fieldName = this.gridViewEntries.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }
        if (fieldName.Equals(StringResolver.Resolve(-1292764032)))
        {
            try
            {
                input = e.Value.ToString().Trim();
            }
            catch (Exception)
            {
            }
            if (input.ToString().Equals(string.Empty))
            {
                return;
            }
            if (!this.newRowReady)
            {
                e.ErrorText = Messages.NewRowRequired;
                e.Valid = false;
                return;
            }
            result = this.detailSource.LookupItem(input, ref itemCode, ref spec, ref name, ref unit, ref price, ref itemType, ref category, InputMode.ByCode);
            if ((result == 0) || (result == 1))
            {
                this.itemInfo.SetItemCode(itemCode);
                this.itemInfo.SetSpec(spec);
                this.itemInfo.SetItemName(name);
                this.itemInfo.SetUnit(unit);
                this.itemInfo.SetItemType(itemType);
                this.itemInfo.SetPrice(price);
                this.itemInfo.SetCategory(category);
                // The unit from the lookup is replaced by the item's base unit, so quantities in
                // the grid are in base units.
                this.itemInfo.SetUnit(this.priceCalculator.GetBaseUnit(itemCode));
                // A code already present in entryTable is flagged invalid with a message. The
                // lines below then set e.Value back to the code while Valid stays false.
                if (DataHelper.ContainsValue(this.entryTable, StringResolver.Resolve(-1292764032), itemCode))
                {
                    MessageBox.Show(string.Format(StringResolver.Resolve(-1292103219), itemCode), AppInfo.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    SendKeys.Send(StringResolver.Resolve(-1292794871));
                    SendKeys.Send(StringResolver.Resolve(-1292794871));
                    e.Value = null;
                    e.Valid = false;
                }
                if (result == 0)
                {
                    e.Value = itemCode;
                    return;
                }
                e.Value = itemCode;
                return;
            }
            SendKeys.Send(StringResolver.Resolve(-1292794871));
            SendKeys.Send(StringResolver.Resolve(-1292794871));
            e.ErrorText = Messages.ItemNotFound;
            e.Value = null;
            e.Valid = false;
        }
    }

    /// <summary>
    /// Runs once a second, as the timer interval is 1000 ms in InitializeComponent.
    /// </summary>
    private void clockTimer_Tick(object sender, EventArgs e)
    {
        this.edTime.Text = DateTime.Now.ToString(StringResolver.Resolve(-1292800089));
    }

    /// <summary>
    /// Closing is cancelled when detail counts don't match and the user answers No. After that,
    /// Edited and New ask whether to save: Yes saves and still cancels, so the user must close
    /// again; No resets without a prompt and closes; Cancel stays open. Idle and Modified close
    /// without asking.
    /// </summary>
    private void JournalEntryForm2_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (this.CheckDetails(true) == 1)
        {
            e.Cancel = true;
            return;
        }
        if ((this.editMode == EditMode.Edited) || (this.editMode == EditMode.New))
        {
            DialogResult answer = MessageBox.Show(StringResolver.Resolve(-1292102081), AppInfo.MessageTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes)
            {
                this.SaveEntries();
                e.Cancel = true;
                return;
            }
            if (answer == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            if (answer == DialogResult.No)
            {
                this.ResetEntries(false);
            }
        }
        DataHelper.SetStatus(Messages.StatusDefault);
    }

    private void btnPrint_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A new warehouse replaces the stock list used by DetailForm2.
    /// </summary>
    private void cbWarehouse_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.LoadStock(null);
        this.MarkEdited();
    }

    /// <summary>
    /// Form-level shortcuts: F11 saves, F12 refreshes, Ctrl+P prints, Ctrl+End closes and PageDown
    /// moves focus to the grid, or to the delete button if the grid has focus. Each shortcut
    /// respects the button's Enabled state where one is checked. The handlers are called with null
    /// arguments, which they do not read.
    /// </summary>
    private void JournalEntryForm2_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            // Enter sends a resolved key sequence before the switch, so the Enter key itself takes
            // no other action here.
            SendKeys.Send(StringResolver.Resolve(-1292820178));
        }
        switch (e.KeyCode)
        {
            case Keys.F11:
                e.Handled = true;
                if (this.btnSave.Enabled)
                {
                    this.btnSave_Click(null, null);
                }
                return;

            case Keys.F12:
                e.Handled = true;
                if (this.btnRefresh.Enabled)
                {
                    this.btnRefresh_Click(null, null);
                }
                return;

            case Keys.P:
                if (e.Control && this.btnPrint.Enabled)
                {
                    this.btnPrint_Click(null, null);
                }
                return;

            case Keys.End:
                if (e.Control)
                {
                    this.btnClose_Click(null, null);
                }
                return;

            case Keys.Next:
                if (!this.gridEntries.Focused)
                {
                    this.gridEntries.Focus();
                    return;
                }
                this.btnDelete.Focus();
                return;
        }
    }

    /// <summary>
    /// The Delete key deletes the selected row. Other keys are passed to the form handler by hand
    /// because KeyPreview is off while the grid has focus.
    /// </summary>
    private void gridEntries_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            this.btnDelete_Click(null, null);
            return;
        }
        this.JournalEntryForm2_KeyDown(sender, e);
    }

    private void gridEntries_Enter(object sender, EventArgs e)
    {
        // Turning KeyPreview off while in the grid means a key reaches the form handler once, via
        // gridEntries_KeyDown, rather than twice.
        base.KeyPreview = false;
        DataHelper.SetStatus(Messages.StatusGridEdit);
    }

    private void gridEntries_Leave(object sender, EventArgs e)
    {
        // Restores form-level shortcuts and rechecks the warehouse lock, which also runs
        // MarkEdited.
        base.KeyPreview = true;
        this.UpdateWarehouseLock();
    }

    private void btnDelete_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.HintRowAction);
    }

    private void btnDetail_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.HintRowAction);
    }

    private void btnSave_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void btnRefresh_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void btnClose_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    /// <summary>
    /// NoAction suppresses the grid's built-in message after ValidateRow marks a row invalid.
    /// </summary>
    private void gridViewEntries_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = ExceptionMode.NoAction;
    }

    /// <summary>
    /// A negative row handle is the new-item row; the first time it starts, the row is marked ready
    /// so ValidatingEditor will accept a code. Starting any other row clears the flag.
    /// </summary>
    private void gridViewEntries_InitNewRow(object sender, InitNewRowEventArgs e)
    {
        string fieldName = string.Empty;
        fieldName = this.gridViewEntries.FocusedColumn.FieldName;
        if (e.RowHandle < 0)
        {
            if (!this.newRowReady)
            {
                if (fieldName.Equals(StringResolver.Resolve(-1292764032)))
                {
                    this.SetRowEditing(false);
                }
                this.newRowReady = true;
                return;
            }
        }
        else
        {
            this.newRowReady = false;
        }
    }

    private void gridViewEntries_RowUpdated(object sender, RowObjectEventArgs e)
    {
        this.UpdateWarehouseLock();
    }

    /// <summary>
    /// Rows with the loaded status marker, meaning rows that came from LoadEntries, are painted
    /// YellowGreen; other rows keep the default look.
    /// </summary>
    private void gridViewEntries_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
        int rowHandle = e.RowHandle;
        string status = string.Empty;
        try
        {
            if (rowHandle >= 0)
            {
                status = this.gridViewEntries.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292789343)).ToString();
            }
        }
        catch (Exception)
        {
        }
        if (status.Equals(StringResolver.Resolve(-1292794809)))
        {
            e.Appearance.BackColor = Color.YellowGreen;
        }
    }

    /// <summary>
    /// Switching on asks for a date range; if ShowRange returns 0 the toggle is set back off, which
    /// raises this handler again through the off path. Switching on loads entries and disables
    /// Save; switching off clears the grid, re-enables Save, resets the form and sets editMode to
    /// New.
    /// </summary>
    private void chkHistory_CheckedChanged(object sender, EventArgs e)
    {
        if (this.chkHistory.Checked)
        {
            this.chkHistory.Image = iResLib.Properties.Resources.checkbox_yes;
            DateRangeDialog dialog = new DateRangeDialog();
            if (dialog.ShowRange() == 0)
            {
                this.chkHistory.Checked = false;
                return;
            }
            this.rangeStart = dialog.GetStartDate();
            this.rangeEnd = dialog.GetEndDate();
        }
        else
        {
            this.chkHistory.Image = iResLib.Properties.Resources.checkbox_no;
        }
        if (this.chkHistory.Checked)
        {
            this.LoadEntries(this.GetDocumentNo());
            this.btnSave.Enabled = false;
            return;
        }
        this.entryTable.Rows.Clear();
        this.ApplyColumnLayout();
        this.btnSave.Enabled = true;
        this.ResetForm();
        this.editMode = EditMode.New;
    }

    /// <summary>
    /// Reloads only in history mode; the date editor is disabled in InitializeComponent, so in
    /// practice this fires when code sets the date.
    /// </summary>
    private void edDate_EditValueChanged(object sender, EventArgs e)
    {
        if (this.chkHistory.Checked)
        {
            this.LoadEntries(this.GetDocumentNo());
        }
    }

    /// <summary>
    /// Turns off the grid's context menu.
    /// </summary>
    private void gridViewEntries_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    private void gridViewEntries_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
    }

    /// <summary>
    /// Normalizes cell values as the editor is chosen. In one quantity field, values at or below
    /// zero become their absolute value and zero becomes 1, so -4 gives 4 and 0 gives 1. In the two
    /// price fields, negatives become positive. Null and DBNull cells are skipped.
    /// </summary>
    private void gridViewEntries_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
        decimal quantity;
        string fieldName = e.Column.FieldName;
        object value;
        decimal price;
        int rowHandle = e.RowHandle;
        value = e.CellValue;
        if (value == null)
        {
            return;
        }
        if (value == DBNull.Value)
        {
            return;
        }
        if (fieldName.Equals(StringResolver.Resolve(-1292803198)))
        {
            quantity = Convert.ToDecimal(value);
            if (quantity <= 0M)
            {
                quantity = Math.Abs(quantity);
                if (quantity == 0M)
                {
                    quantity = 1M;
                }
                this.gridViewEntries.SetRowCellValue(rowHandle, fieldName, quantity);
                return;
            }
        }
        else if (fieldName.Equals(StringResolver.Resolve(-1292764141)) || fieldName.Equals(StringResolver.Resolve(-1292874886)))
        {
            price = Convert.ToDecimal(value);
            if (price < 0M)
            {
                price = Math.Abs(price);
                this.gridViewEntries.SetRowCellValue(rowHandle, fieldName, price);
            }
        }
    }

    /// <summary>
    /// Disposes designer components such as clockTimer before the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout and wiring. Grid column FieldNames use the same resolved keys as the
    /// entryTable columns, and every grid handler above is attached here. The item code column
    /// starts with editing off, multi-select is on, the date editor is disabled, the clock timer
    /// starts enabled, and KeyPreview starts true.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(JournalEntryForm2));
        this.btnDetail = new SimpleButton();
        this.edSearchText = new TextEdit();
        this.btnDelete = new SimpleButton();
        this.edOperator = new TextEdit();
        this.edTime = new TextEdit();
        this.gridEntries = new GridControl();
        this.gridViewEntries = new GridView();
        this.colEntryId = new GridColumn();
        this.colStatus = new GridColumn();
        this.colItemType = new GridColumn();
        this.colCategory = new GridColumn();
        this.colItemCode = new GridColumn();
        this.repositoryCodeEdit = new RepositoryItemTextEdit();
        this.colItemName = new GridColumn();
        this.colUnit = new GridColumn();
        this.colWarehouse = new GridColumn();
        this.colDate = new GridColumn();
        this.colTotal1 = new GridColumn();
        this.colTotal2 = new GridColumn();
        this.colTotal3 = new GridColumn();
        this.colBookQty = new GridColumn();
        this.colActualQty = new GridColumn();
        this.repositoryQuantityEdit = new RepositoryItemTextEdit();
        this.colDifference = new GridColumn();
        this.colPrice = new GridColumn();
        this.colAmount = new GridColumn();
        this.colOriginalDifference = new GridColumn();
        this.panelButtons = new PanelControl();
        this.btnPrint = new SimpleButton();
        this.btnRefresh = new SimpleButton();
        this.panelClose = new Panel();
        this.btnClose = new SimpleButton();
        this.btnSave = new SimpleButton();
        this.gridViewSpare = new GridView();
        this.clockTimer = new System.Windows.Forms.Timer(this.components);
        this.panelBottom = new Panel();
        this.panelSpacer = new Panel();
        this.panelTop = new Panel();
        this.chkHistory = new CheckButton();
        this.lblWarehouse = new LabelControl();
        this.cbWarehouse = new ComboBoxEdit();
        this.lblHint = new LabelControl();
        this.edDate = new DateEdit();
        this.lblDate = new LabelControl();
        this.panelInfo = new Panel();
        this.lblOperator = new LabelControl();
        this.lblTime = new LabelControl();
        ((ISupportInitialize)(this.edSearchText.Properties)).BeginInit();
        ((ISupportInitialize)(this.edOperator.Properties)).BeginInit();
        ((ISupportInitialize)(this.edTime.Properties)).BeginInit();
        ((ISupportInitialize)(this.gridEntries)).BeginInit();
        ((ISupportInitialize)(this.gridViewEntries)).BeginInit();
        ((ISupportInitialize)(this.repositoryCodeEdit)).BeginInit();
        ((ISupportInitialize)(this.repositoryQuantityEdit)).BeginInit();
        ((ISupportInitialize)(this.panelButtons)).BeginInit();
        this.panelButtons.SuspendLayout();
        this.panelClose.SuspendLayout();
        ((ISupportInitialize)(this.gridViewSpare)).BeginInit();
        this.panelBottom.SuspendLayout();
        this.panelTop.SuspendLayout();
        ((ISupportInitialize)(this.cbWarehouse.Properties)).BeginInit();
        ((ISupportInitialize)(this.edDate.Properties.VistaTimeProperties)).BeginInit();
        ((ISupportInitialize)(this.edDate.Properties)).BeginInit();
        this.panelInfo.SuspendLayout();
        base.SuspendLayout();
        this.btnDetail.Location = new Point(90, 6);
        this.btnDetail.Name = StringResolver.Resolve(-1292191360);
        this.btnDetail.Size = new Size(81, 23);
        this.btnDetail.TabIndex = 1;
        this.btnDetail.TabStop = false;
        this.btnDetail.Text = StringResolver.Resolve(-1292576022);
        this.btnDetail.Click += new EventHandler(this.btnDetail_Click);
        this.btnDetail.Enter += new EventHandler(this.btnDetail_Enter);
        this.edSearchText.Location = new Point(62, 58);
        this.edSearchText.Name = StringResolver.Resolve(-1292800899);
        this.edSearchText.Size = new Size(30, 20);
        this.edSearchText.TabIndex = 4;
        this.edSearchText.Visible = false;
        this.btnDelete.Location = new Point(5, 6);
        this.btnDelete.Name = StringResolver.Resolve(-1292794851);
        this.btnDelete.Size = new Size(81, 23);
        this.btnDelete.TabIndex = 0;
        this.btnDelete.TabStop = false;
        this.btnDelete.Text = StringResolver.Resolve(-1292639084);
        this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
        this.btnDelete.Enter += new EventHandler(this.btnDelete_Enter);
        this.edOperator.Enabled = false;
        this.edOperator.Location = new Point(62, 32);
        this.edOperator.Name = StringResolver.Resolve(-1292800983);
        this.edOperator.Size = new Size(63, 20);
        this.edOperator.TabIndex = 3;
        this.edTime.Enabled = false;
        this.edTime.Location = new Point(62, 9);
        this.edTime.Name = StringResolver.Resolve(-1292800963);
        this.edTime.Size = new Size(63, 20);
        this.edTime.TabIndex = 1;
        this.gridEntries.Dock = DockStyle.Fill;
        this.gridEntries.Location = new Point(0, 89);
        this.gridEntries.MainView = this.gridViewEntries;
        this.gridEntries.Name = StringResolver.Resolve(-1292807545);
        this.gridEntries.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryCodeEdit, this.repositoryQuantityEdit });
        this.gridEntries.Size = new Size(832, 254);
        this.gridEntries.TabIndex = 1;
        this.gridEntries.ViewCollection.AddRange(new BaseView[] { this.gridViewEntries });
        this.gridEntries.Enter += new EventHandler(this.gridEntries_Enter);
        this.gridEntries.KeyDown += new KeyEventHandler(this.gridEntries_KeyDown);
        this.gridEntries.Leave += new EventHandler(this.gridEntries_Leave);
        this.gridViewEntries.AppearancePrint.GroupRow.BackColor = Color.White;
        this.gridViewEntries.AppearancePrint.GroupRow.Options.UseBackColor = true;
        this.gridViewEntries.Columns.AddRange(new GridColumn[] { this.colEntryId, this.colStatus, this.colItemType, this.colCategory, this.colItemCode, this.colItemName, this.colUnit, this.colWarehouse, this.colDate, this.colTotal1, this.colTotal2, this.colTotal3, this.colBookQty, this.colActualQty, this.colDifference, this.colPrice, this.colAmount, this.colOriginalDifference });
        this.gridViewEntries.GridControl = this.gridEntries;
        this.gridViewEntries.Name = StringResolver.Resolve(-1292807544);
        this.gridViewEntries.OptionsNavigation.AutoMoveRowFocus = false;
        this.gridViewEntries.OptionsNavigation.UseTabKey = false;
        this.gridViewEntries.OptionsSelection.MultiSelect = true;
        this.gridViewEntries.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        this.gridViewEntries.OptionsView.ShowGroupPanel = false;
        this.gridViewEntries.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridViewEntries_CustomDrawCell);
        this.gridViewEntries.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.gridViewEntries_CustomRowCellEdit);
        this.gridViewEntries.PopupMenuShowing += new PopupMenuShowingEventHandler(this.gridViewEntries_PopupMenuShowing);
        this.gridViewEntries.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewEntries_SelectionChanged);
        this.gridViewEntries.InitNewRow += new InitNewRowEventHandler(this.gridViewEntries_InitNewRow);
        this.gridViewEntries.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridViewEntries_FocusedRowChanged);
        this.gridViewEntries.CellValueChanged += new CellValueChangedEventHandler(this.gridViewEntries_CellValueChanged);
        this.gridViewEntries.CellValueChanging += new CellValueChangedEventHandler(this.gridViewEntries_CellValueChanging);
        this.gridViewEntries.InvalidRowException += new InvalidRowExceptionEventHandler(this.gridViewEntries_InvalidRowException);
        this.gridViewEntries.ValidateRow += new ValidateRowEventHandler(this.gridViewEntries_ValidateRow);
        this.gridViewEntries.RowUpdated += new RowObjectEventHandler(this.gridViewEntries_RowUpdated);
        this.gridViewEntries.ValidatingEditor += new BaseContainerValidateEditorEventHandler(this.gridViewEntries_ValidatingEditor);
        this.colEntryId.Caption = StringResolver.Resolve(-1292794530);
        this.colEntryId.FieldName = StringResolver.Resolve(-1292813052);
        this.colEntryId.Name = StringResolver.Resolve(-1292794514);
        this.colEntryId.Width = 60;
        this.colStatus.Caption = StringResolver.Resolve(-1292794500);
        this.colStatus.FieldName = StringResolver.Resolve(-1292789343);
        this.colStatus.Name = StringResolver.Resolve(-1292794609);
        this.colStatus.Width = 30;
        this.colItemType.Caption = StringResolver.Resolve(-1292658103);
        this.colItemType.FieldName = StringResolver.Resolve(-1292658103);
        this.colItemType.Name = StringResolver.Resolve(-1292191485);
        this.colItemType.Width = 66;
        this.colCategory.Caption = StringResolver.Resolve(-1292819850);
        this.colCategory.FieldName = StringResolver.Resolve(-1292806155);
        this.colCategory.Name = StringResolver.Resolve(-1292191469);
        this.colItemCode.AppearanceHeader.Options.UseTextOptions = true;
        this.colItemCode.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colItemCode.Caption = StringResolver.Resolve(-1292886590);
        this.colItemCode.ColumnEdit = this.repositoryCodeEdit;
        this.colItemCode.FieldName = StringResolver.Resolve(-1292764032);
        this.colItemCode.Name = StringResolver.Resolve(-1292886574);
        this.colItemCode.OptionsColumn.AllowEdit = false;
        this.colItemCode.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colItemCode.OptionsFilter.AllowAutoFilter = false;
        this.colItemCode.OptionsFilter.AllowFilter = false;
        this.colItemCode.Visible = true;
        this.colItemCode.VisibleIndex = 0;
        this.colItemCode.Width = 58;
        this.repositoryCodeEdit.AutoHeight = false;
        this.repositoryCodeEdit.Name = StringResolver.Resolve(-1292874846);
        this.colItemName.AppearanceHeader.Options.UseTextOptions = true;
        this.colItemName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colItemName.Caption = StringResolver.Resolve(-1292807592);
        this.colItemName.FieldName = StringResolver.Resolve(-1292782629);
        this.colItemName.Name = StringResolver.Resolve(-1292792039);
        this.colItemName.OptionsColumn.AllowEdit = false;
        this.colItemName.OptionsColumn.AllowFocus = false;
        this.colItemName.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colItemName.OptionsColumn.ReadOnly = true;
        this.colItemName.OptionsFilter.AllowAutoFilter = false;
        this.colItemName.OptionsFilter.AllowFilter = false;
        this.colItemName.Visible = true;
        this.colItemName.VisibleIndex = 1;
        this.colItemName.Width = 154;
        this.colUnit.AppearanceHeader.Options.UseTextOptions = true;
        this.colUnit.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colUnit.Caption = StringResolver.Resolve(-1292763996);
        this.colUnit.FieldName = StringResolver.Resolve(-1292764272);
        this.colUnit.Name = StringResolver.Resolve(-1292886614);
        this.colUnit.OptionsColumn.AllowEdit = false;
        this.colUnit.OptionsColumn.AllowFocus = false;
        this.colUnit.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colUnit.OptionsColumn.ReadOnly = true;
        this.colUnit.OptionsFilter.AllowAutoFilter = false;
        this.colUnit.OptionsFilter.AllowFilter = false;
        this.colUnit.Visible = true;
        this.colUnit.VisibleIndex = 2;
        this.colUnit.Width = 56;
        this.colWarehouse.AppearanceCell.Options.UseTextOptions = true;
        this.colWarehouse.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
        this.colWarehouse.AppearanceHeader.Options.UseTextOptions = true;
        this.colWarehouse.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colWarehouse.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
        this.colWarehouse.Caption = StringResolver.Resolve(-1292736309);
        this.colWarehouse.FieldName = StringResolver.Resolve(-1292883443);
        this.colWarehouse.Name = StringResolver.Resolve(-1292103192);
        this.colWarehouse.OptionsColumn.AllowEdit = false;
        this.colWarehouse.OptionsColumn.AllowFocus = false;
        this.colWarehouse.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colWarehouse.OptionsColumn.ReadOnly = true;
        this.colWarehouse.OptionsFilter.AllowAutoFilter = false;
        this.colWarehouse.OptionsFilter.AllowFilter = false;
        this.colWarehouse.Visible = true;
        this.colWarehouse.VisibleIndex = 3;
        this.colWarehouse.Width = 60;
        this.colDate.AppearanceCell.Options.UseTextOptions = true;
        this.colDate.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
        this.colDate.AppearanceHeader.Options.UseTextOptions = true;
        this.colDate.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colDate.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
        this.colDate.Caption = StringResolver.Resolve(-1292638093);
        this.colDate.FieldName = StringResolver.Resolve(-1292813003);
        this.colDate.Name = StringResolver.Resolve(-1292374915);
        this.colDate.OptionsColumn.AllowEdit = false;
        this.colDate.OptionsColumn.AllowFocus = false;
        this.colDate.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colDate.OptionsColumn.ReadOnly = true;
        this.colDate.OptionsFilter.AllowAutoFilter = false;
        this.colDate.OptionsFilter.AllowFilter = false;
        this.colDate.Visible = true;
        this.colDate.VisibleIndex = 4;
        this.colDate.Width = 71;
        this.colTotal1.AppearanceHeader.Options.UseTextOptions = true;
        this.colTotal1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colTotal1.Caption = StringResolver.Resolve(-1292101873);
        this.colTotal1.FieldName = StringResolver.Resolve(-1291986303);
        this.colTotal1.Name = StringResolver.Resolve(-1292101870);
        this.colTotal1.OptionsColumn.AllowEdit = false;
        this.colTotal1.OptionsColumn.AllowFocus = false;
        this.colTotal1.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colTotal1.OptionsColumn.ReadOnly = true;
        this.colTotal1.OptionsFilter.AllowAutoFilter = false;
        this.colTotal1.OptionsFilter.AllowFilter = false;
        this.colTotal1.Width = 65;
        this.colTotal2.AppearanceHeader.Options.UseTextOptions = true;
        this.colTotal2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colTotal2.Caption = StringResolver.Resolve(-1292793507);
        this.colTotal2.FieldName = StringResolver.Resolve(-1292343759);
        this.colTotal2.Name = StringResolver.Resolve(-1292101853);
        this.colTotal2.OptionsColumn.AllowEdit = false;
        this.colTotal2.OptionsColumn.AllowFocus = false;
        this.colTotal2.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colTotal2.OptionsColumn.ReadOnly = true;
        this.colTotal2.OptionsFilter.AllowAutoFilter = false;
        this.colTotal2.OptionsFilter.AllowFilter = false;
        this.colTotal2.Width = 65;
        this.colTotal3.AppearanceHeader.Options.UseTextOptions = true;
        this.colTotal3.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colTotal3.Caption = StringResolver.Resolve(-1292793487);
        this.colTotal3.FieldName = StringResolver.Resolve(-1292343775);
        this.colTotal3.Name = StringResolver.Resolve(-1292101839);
        this.colTotal3.OptionsColumn.AllowEdit = false;
        this.colTotal3.OptionsColumn.AllowFocus = false;
        this.colTotal3.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colTotal3.OptionsColumn.ReadOnly = true;
        this.colTotal3.OptionsFilter.AllowAutoFilter = false;
        this.colTotal3.OptionsFilter.AllowFilter = false;
        this.colTotal3.Width = 65;
        this.colBookQty.AppearanceHeader.Options.UseTextOptions = true;
        this.colBookQty.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colBookQty.Caption = StringResolver.Resolve(-1292103289);
        this.colBookQty.FieldName = StringResolver.Resolve(-1292507638);
        this.colBookQty.Name = StringResolver.Resolve(-1292102452);
        this.colBookQty.OptionsColumn.AllowEdit = false;
        this.colBookQty.OptionsColumn.AllowFocus = false;
        this.colBookQty.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colBookQty.OptionsColumn.ReadOnly = true;
        this.colBookQty.OptionsFilter.AllowAutoFilter = false;
        this.colBookQty.OptionsFilter.AllowFilter = false;
        this.colBookQty.Visible = true;
        this.colBookQty.VisibleIndex = 5;
        this.colBookQty.Width = 65;
        this.colActualQty.AppearanceHeader.Options.UseTextOptions = true;
        this.colActualQty.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colActualQty.Caption = StringResolver.Resolve(-1292103276);
        this.colActualQty.ColumnEdit = this.repositoryQuantityEdit;
        this.colActualQty.FieldName = StringResolver.Resolve(-1292507621);
        this.colActualQty.Name = StringResolver.Resolve(-1292102404);
        this.colActualQty.OptionsColumn.AllowEdit = false;
        this.colActualQty.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colActualQty.OptionsFilter.AllowAutoFilter = false;
        this.colActualQty.OptionsFilter.AllowFilter = false;
        this.colActualQty.Visible = true;
        this.colActualQty.VisibleIndex = 6;
        this.colActualQty.Width = 65;
        this.repositoryQuantityEdit.AutoHeight = false;
        this.repositoryQuantityEdit.Name = StringResolver.Resolve(-1292782786);
        this.colDifference.AppearanceHeader.Options.UseTextOptions = true;
        this.colDifference.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colDifference.Caption = StringResolver.Resolve(-1292397081);
        this.colDifference.FieldName = StringResolver.Resolve(-1292507606);
        this.colDifference.Name = StringResolver.Resolve(-1292397061);
        this.colDifference.OptionsColumn.AllowEdit = false;
        this.colDifference.OptionsColumn.AllowFocus = false;
        this.colDifference.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colDifference.OptionsColumn.ReadOnly = true;
        this.colDifference.OptionsFilter.AllowAutoFilter = false;
        this.colDifference.OptionsFilter.AllowFilter = false;
        this.colDifference.Visible = true;
        this.colDifference.VisibleIndex = 7;
        this.colDifference.Width = 65;
        this.colPrice.AppearanceHeader.Options.UseTextOptions = true;
        this.colPrice.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colPrice.Caption = StringResolver.Resolve(-1292764141);
        this.colPrice.FieldName = StringResolver.Resolve(-1292764389);
        this.colPrice.Name = StringResolver.Resolve(-1292886599);
        this.colPrice.OptionsColumn.AllowEdit = false;
        this.colPrice.OptionsColumn.AllowFocus = false;
        this.colPrice.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colPrice.OptionsColumn.ReadOnly = true;
        this.colPrice.OptionsFilter.AllowAutoFilter = false;
        this.colPrice.OptionsFilter.AllowFilter = false;
        this.colAmount.AppearanceHeader.Options.UseTextOptions = true;
        this.colAmount.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colAmount.Caption = StringResolver.Resolve(-1292790349);
        this.colAmount.FieldName = StringResolver.Resolve(-1292878778);
        this.colAmount.Name = StringResolver.Resolve(-1292874968);
        this.colAmount.OptionsColumn.AllowEdit = false;
        this.colAmount.OptionsColumn.AllowFocus = false;
        this.colAmount.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colAmount.OptionsColumn.ReadOnly = true;
        this.colAmount.OptionsFilter.AllowAutoFilter = false;
        this.colAmount.OptionsFilter.AllowFilter = false;
        this.colOriginalDifference.Caption = StringResolver.Resolve(-1292103263);
        this.colOriginalDifference.FieldName = StringResolver.Resolve(-1291986269);
        this.colOriginalDifference.Name = StringResolver.Resolve(-1292102504);
        this.colOriginalDifference.OptionsColumn.AllowEdit = false;
        this.colOriginalDifference.OptionsColumn.AllowFocus = false;
        this.panelButtons.BorderStyle = BorderStyles.NoBorder;
        this.panelButtons.Controls.Add(this.btnPrint);
        this.panelButtons.Controls.Add(this.btnRefresh);
        this.panelButtons.Controls.Add(this.panelClose);
        this.panelButtons.Controls.Add(this.btnSave);
        this.panelButtons.Dock = DockStyle.Bottom;
        this.panelButtons.Location = new Point(0, 40);
        this.panelButtons.Name = StringResolver.Resolve(-1292800529);
        this.panelButtons.Size = new Size(832, 36);
        this.panelButtons.TabIndex = 3;
        this.btnPrint.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292806706));
        this.btnPrint.Location = new Point(189, 6);
        this.btnPrint.Name = StringResolver.Resolve(-1292806693);
        this.btnPrint.Size = new Size(84, 24);
        this.btnPrint.TabIndex = 2;
        this.btnPrint.Text = StringResolver.Resolve(-1292806678);
        this.btnPrint.Visible = false;
        this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
        this.btnRefresh.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292820174));
        this.btnRefresh.Location = new Point(99, 6);
        this.btnRefresh.Name = StringResolver.Resolve(-1292825069);
        this.btnRefresh.Size = new Size(84, 24);
        this.btnRefresh.TabIndex = 1;
        this.btnRefresh.Text = StringResolver.Resolve(-1292816689);
        this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
        this.btnRefresh.Enter += new EventHandler(this.btnRefresh_Enter);
        this.panelClose.Controls.Add(this.btnClose);
        this.panelClose.Dock = DockStyle.Right;
        this.panelClose.Location = new Point(730, 0);
        this.panelClose.Name = StringResolver.Resolve(-1292800605);
        this.panelClose.Size = new Size(102, 36);
        this.panelClose.TabIndex = 3;
        this.btnClose.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292806658));
        this.btnClose.Location = new Point(12, 6);
        this.btnClose.Name = StringResolver.Resolve(-1292806773);
        this.btnClose.Size = new Size(84, 24);
        this.btnClose.TabIndex = 0;
        this.btnClose.Text = StringResolver.Resolve(-1292806758);
        this.btnClose.Click += new EventHandler(this.btnClose_Click);
        this.btnClose.Enter += new EventHandler(this.btnClose_Enter);
        this.btnSave.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292816685));
        this.btnSave.Location = new Point(9, 6);
        this.btnSave.Name = StringResolver.Resolve(-1292825510);
        this.btnSave.Size = new Size(84, 24);
        this.btnSave.TabIndex = 0;
        this.btnSave.Text = StringResolver.Resolve(-1292825494);
        this.btnSave.Click += new EventHandler(this.btnSave_Click);
        this.btnSave.Enter += new EventHandler(this.btnSave_Enter);
        this.gridViewSpare.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        this.gridViewSpare.Name = StringResolver.Resolve(-1292800600);
        this.gridViewSpare.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gridViewSpare.OptionsView.ShowGroupPanel = false;
        this.clockTimer.Enabled = true;
        this.clockTimer.Interval = 1000;
        this.clockTimer.Tick += new EventHandler(this.clockTimer_Tick);
        this.panelBottom.Controls.Add(this.panelSpacer);
        this.panelBottom.Controls.Add(this.panelButtons);
        this.panelBottom.Controls.Add(this.btnDetail);
        this.panelBottom.Controls.Add(this.btnDelete);
        this.panelBottom.Dock = DockStyle.Bottom;
        this.panelBottom.Location = new Point(0, 343);
        this.panelBottom.Name = StringResolver.Resolve(-1292800674);
        this.panelBottom.Size = new Size(832, 76);
        this.panelBottom.TabIndex = 2;
        this.panelSpacer.Dock = DockStyle.Right;
        this.panelSpacer.Location = new Point(334, 0);
        this.panelSpacer.Name = StringResolver.Resolve(-1292794427);
        this.panelSpacer.Size = new Size(498, 40);
        this.panelSpacer.TabIndex = 2;
        this.panelTop.Controls.Add(this.chkHistory);
        this.panelTop.Controls.Add(this.lblWarehouse);
        this.panelTop.Controls.Add(this.cbWarehouse);
        this.panelTop.Controls.Add(this.lblHint);
        this.panelTop.Controls.Add(this.edDate);
        this.panelTop.Controls.Add(this.lblDate);
        this.panelTop.Controls.Add(this.panelInfo);
        this.panelTop.Dock = DockStyle.Top;
        this.panelTop.Location = new Point(0, 0);
        this.panelTop.Name = StringResolver.Resolve(-1292806738);
        this.panelTop.Size = new Size(832, 89);
        this.panelTop.TabIndex = 0;
        this.chkHistory.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292103236));
        this.chkHistory.Location = new Point(230, 47);
        this.chkHistory.Name = StringResolver.Resolve(-1292103342);
        this.chkHistory.Size = new Size(254, 23);
        this.chkHistory.TabIndex = 9;
        this.chkHistory.Text = StringResolver.Resolve(-1292103314);
        this.chkHistory.CheckedChanged += new EventHandler(this.chkHistory_CheckedChanged);
        this.lblWarehouse.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblWarehouse.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblWarehouse.Location = new Point(13, 52);
        this.lblWarehouse.Name = StringResolver.Resolve(-1292816460);
        this.lblWarehouse.Size = new Size(70, 13);
        this.lblWarehouse.TabIndex = 5;
        this.lblWarehouse.Text = StringResolver.Resolve(-1292793395);
        this.cbWarehouse.Location = new Point(90, 49);
        this.cbWarehouse.Name = StringResolver.Resolve(-1292796937);
        this.cbWarehouse.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.cbWarehouse.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        this.cbWarehouse.Size = new Size(129, 20);
        this.cbWarehouse.TabIndex = 6;
        this.cbWarehouse.SelectedIndexChanged += new EventHandler(this.cbWarehouse_SelectedIndexChanged);
        this.lblHint.Appearance.ForeColor = Color.Red;
        this.lblHint.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblHint.Location = new Point(230, 28);
        this.lblHint.Name = StringResolver.Resolve(-1292102589);
        this.lblHint.Size = new Size(316, 13);
        this.lblHint.TabIndex = 2;
        this.lblHint.Text = StringResolver.Resolve(-1292815795);
        this.edDate.EditValue = null;
        this.edDate.Enabled = false;
        this.edDate.Location = new Point(90, 23);
        this.edDate.Name = StringResolver.Resolve(-1292102557);
        this.edDate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.edDate.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        this.edDate.Size = new Size(129, 20);
        this.edDate.TabIndex = 1;
        this.edDate.EditValueChanged += new EventHandler(this.edDate_EditValueChanged);
        this.lblDate.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblDate.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblDate.Location = new Point(14, 27);
        this.lblDate.Name = StringResolver.Resolve(-1292825574);
        this.lblDate.Size = new Size(70, 13);
        this.lblDate.TabIndex = 0;
        this.lblDate.Text = StringResolver.Resolve(-1292801172);
        this.panelInfo.Controls.Add(this.lblOperator);
        this.panelInfo.Controls.Add(this.lblTime);
        this.panelInfo.Controls.Add(this.edTime);
        this.panelInfo.Controls.Add(this.edOperator);
        this.panelInfo.Controls.Add(this.edSearchText);
        this.panelInfo.Dock = DockStyle.Right;
        this.panelInfo.Location = new Point(697, 0);
        this.panelInfo.Name = StringResolver.Resolve(-1292806814);
        this.panelInfo.Size = new Size(135, 89);
        this.panelInfo.TabIndex = 8;
        this.lblOperator.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblOperator.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblOperator.Location = new Point(5, 35);
        this.lblOperator.Name = StringResolver.Resolve(-1292801253);
        this.lblOperator.Size = new Size(51, 13);
        this.lblOperator.TabIndex = 2;
        this.lblOperator.Text = StringResolver.Resolve(-1292801228);
        this.lblTime.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblTime.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblTime.Location = new Point(5, 12);
        this.lblTime.Name = StringResolver.Resolve(-1292801223);
        this.lblTime.Size = new Size(51, 13);
        this.lblTime.TabIndex = 0;
        this.lblTime.Text = StringResolver.Resolve(-1292801172);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(832, 419);
        base.Controls.Add(this.gridEntries);
        base.Controls.Add(this.panelTop);
        base.Controls.Add(this.panelBottom);
        base.KeyPreview = true;
        base.Name = StringResolver.Resolve(-1292103404);
        this.Text = StringResolver.Resolve(-1292103381);
        this.FormClosing += new FormClosingEventHandler(this.JournalEntryForm2_FormClosing);
        this.Load += new EventHandler(this.JournalEntryForm2_Load);
        this.KeyDown += new KeyEventHandler(this.JournalEntryForm2_KeyDown);
        ((ISupportInitialize)(this.edSearchText.Properties)).EndInit();
        ((ISupportInitialize)(this.edOperator.Properties)).EndInit();
        ((ISupportInitialize)(this.edTime.Properties)).EndInit();
        ((ISupportInitialize)(this.gridEntries)).EndInit();
        ((ISupportInitialize)(this.gridViewEntries)).EndInit();
        ((ISupportInitialize)(this.repositoryCodeEdit)).EndInit();
        ((ISupportInitialize)(this.repositoryQuantityEdit)).EndInit();
        ((ISupportInitialize)(this.panelButtons)).EndInit();
        this.panelButtons.ResumeLayout(false);
        this.panelClose.ResumeLayout(false);
        ((ISupportInitialize)(this.gridViewSpare)).EndInit();
        this.panelBottom.ResumeLayout(false);
        this.panelTop.ResumeLayout(false);
        ((ISupportInitialize)(this.cbWarehouse.Properties)).EndInit();
        ((ISupportInitialize)(this.edDate.Properties.VistaTimeProperties)).EndInit();
        ((ISupportInitialize)(this.edDate.Properties)).EndInit();
        this.panelInfo.ResumeLayout(false);
        base.ResumeLayout(false);
    }
}
