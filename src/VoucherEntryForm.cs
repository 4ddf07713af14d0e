/*
 * Runs a stock-count entry screen. The user picks a warehouse and a date, then types item codes
 * into the grid. Each code is resolved to an item, and its opening, in, out and system quantities
 * are fetched for that warehouse and period. Typing a physical quantity sets the row's difference
 * and value, and rows with a nonzero difference can carry serial detail rows, held in separate in
 * and out tables keyed by the row id. Saving checks detail counts, writes qualifying rows with
 * their stock and serial postings in one batch commit, then rebuilds the document's journal in a
 * second commit. Ticking the posted box shows the month's saved rows instead, and deleting one
 * reverses its postings; editMode decides when closing or toggling asks to save.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using iResLib.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

public sealed class VoucherEntryForm : XtraForm
{
    /// <summary>
    /// Shared query object used by every lookup in the form. Each use calls SetQuery, then
    /// AddParameter for each parameter, then Fill, in that order. A positive return from Fill is
    /// treated as failure everywhere, and the caller returns without touching its tables.
    /// </summary>
    private DataAccess dataAccess;
    private ComboBinder comboBinder;
    private DefaultOptions defaultOptions;
    /// <summary>
    /// Stock, cost and serial postings go through this object. Each call appends statements to a
    /// BatchWriter passed by ref, so nothing reaches the server until that batch is committed.
    /// </summary>
    private PriceCalculator priceCalculator;
    private AccessChecker accessChecker;
    private CodeTracker codeTracker;
    private DetailSource detailSource;
    /// <summary>
    /// Source of the main grid. CreateMainTable replaces it, and callers must rebind
    /// gridControl.DataSource afterwards, because the grid keeps the old instance.
    /// </summary>
    private System.Data.DataTable opnameTable;
    /// <summary>
    /// In-side and out-side serial detail rows, linked to main rows through the shared id column.
    /// They are counted by CountInDetails and CountOutDetails, filled by LoadDetails and the detail
    /// dialogs, and written by SaveDetails.
    /// </summary>
    private System.Data.DataTable inDetailTable;
    private System.Data.DataTable outDetailTable;
    /// <summary>
    /// Stock rows for the selected warehouse, reloaded by LoadStockDetails and handed to the
    /// out-side detail dialog.
    /// </summary>
    private System.Data.DataTable stockDetailTable;
    /// <summary>
    /// Carries the item resolved in GridView_ValidatingEditor over to GridView_CellValueChanged,
    /// which reads it back to fill the rest of the new row. The two handlers therefore must run in
    /// that order for the same edit.
    /// </summary>
    private DataAccess2 itemLookup;
    private string tableName;
    private string transactionType;
    private string optionValue;
    private int itemCounter;
    /// <summary>
    /// Running journal line number. It is incremented by PostJournal for every line it adds, so the
    /// lines from both PostJournal calls in one batch are numbered in one sequence. It is reset to
    /// 0 after each journal commit and in ResetForm.
    /// </summary>
    private int journalLine;
    /// <summary>
    /// True while the grid's new-item row is being filled. GridView_InitNewRow sets it,
    /// GridView_ValidateRow clears it once a row passes, and GridView_ValidatingEditor refuses item
    /// codes while it is false.
    /// </summary>
    private bool isNewRow;
    /// <summary>
    /// Screen state used by ApplyEditMode, MarkModified, NewDocument and the close and toggle
    /// prompts.
    /// </summary>
    private DataHelper.EditMode editMode;
    private IContainer components;
    private PanelControl buttonPanel;
    private Panel closePanel;
    private SimpleButton newButton;
    private SimpleButton closeButton;
    private SimpleButton saveButton;
    private GridControl gridControl;
    private GridView gridView;
    private GridView spareGridView;
    private TextEdit timeEdit;
    private TextEdit userEdit;
    private GridColumn colItemCode;
    private GridColumn colItemName;
    private GridColumn colUnit;
    private SimpleButton printButton;
    private SimpleButton deleteButton;
    private GridColumn colId;
    private GridColumn colStatus;
    private Timer clockTimer;
    private TextEdit branchEdit;
    private SimpleButton detailButton;
    private GridColumn colItemType;
    private Panel bottomPanel;
    private Panel bottomRightPanel;
    private Panel topPanel;
    private Panel infoPanel;
    private LabelControl userLabel;
    private LabelControl timeLabel;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit itemCodeEditor;
    private LabelControl accountLabel;
    private LookUpEdit accountLookUp;
    private GridColumn colSystemQty;
    private GridColumn colPhysicalQty;
    private GridColumn colDifference;
    private GridColumn colUnitCost;
    private GridColumn colTotalValue;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit quantityEditor;
    private CheckEdit postedCheck;
    private LabelControl periodLabel;
    private DateEdit dateEdit;
    private LabelControl dateLabel;
    private GridColumn colOpeningStock;
    private GridColumn colStockIn;
    private GridColumn colStockOut;
    private LabelControl warehouseLabel;
    private ComboBoxEdit warehouseCombo;
    private GridColumn colWarehouse;
    private GridColumn colOriginalDifference;
    private GridColumn colDate;
    private GridColumn colStockFlag;
    private SimpleButton importButton;
    /// <summary>
    /// transactionType is assigned before CodeTracker is built from it. The user-bound helpers are
    /// created only after InitializeComponent, and ApplyEditMode runs last because it touches
    /// buttons that InitializeComponent creates.
    /// </summary>
    public VoucherEntryForm()
    {
        this.itemLookup = new DataAccess2();
        this.tableName = StringResolver.sen(-1292507537);
        this.transactionType = StringResolver.sen(-1292502127);
        this.optionValue = string.Empty;
        this.InitializeComponent();
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.detailSource = new DetailSource(AppContext.CurrentUser);
        this.defaultOptions = new DefaultOptions();
        this.accessChecker = new AccessChecker();
        this.codeTracker = new CodeTracker(this.transactionType);
        this.editMode = DataHelper.EditMode.Saved;
        this.ApplyEditMode();
    }
    /// <summary>
    /// ResetForm does not set editMode itself, so the mode is put back to Saved afterwards and the
    /// close prompt does not fire for an untouched screen.
    /// </summary>
    private void Form_Load(object sender, EventArgs e)
    {
        this.ResetForm();
        this.editMode = DataHelper.EditMode.Saved;
    }
    private string GetDocumentNumber()
    {
        return this.BuildDocumentNumber();
    }
    /// <summary>
    /// The number is a resolved prefix followed by the selected date in a resolved format. Every
    /// row saved for one date therefore shares one number, and changing the date changes the number
    /// used by later saves, journal rebuilds and deletes.
    /// </summary>
    private string BuildDocumentNumber()
    {
        return StringResolver.sen(-1292507451) + this.dateEdit.DateTime.ToString(StringResolver.sen(-1292507433));
    }
    /// <summary>
    /// The first ten columns are untyped (string), the next nine are decimal and the last is a
    /// DateTime. These names must match the grid columns' FieldName values and the names
    /// SaveOpname, LoadPostedData and the grid handlers read, or those reads fail at run time.
    /// </summary>
    private void CreateMainTable()
    {
        this.opnameTable = null;
        this.opnameTable = new System.Data.DataTable(StringResolver.sen(-1292789348));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292813052));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292789343));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292658103));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292806155));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292803230));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292764032));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292102598));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292782629));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292883443));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292764272));
        this.opnameTable.Columns.Add(StringResolver.sen(-1291986303), typeof(decimal));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292343759), typeof(decimal));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292343775), typeof(decimal));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292507638), typeof(decimal));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292507621), typeof(decimal));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292507606), typeof(decimal));
        this.opnameTable.Columns.Add(StringResolver.sen(-1291986269), typeof(decimal));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292764389), typeof(decimal));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292878778), typeof(decimal));
        this.opnameTable.Columns.Add(StringResolver.sen(-1292813003), typeof(DateTime));
        this.itemCounter = 0;
    }
    /// <summary>
    /// Uses the same six column names as the in-side detail table, so rows from both can be read
    /// with the same keys.
    /// </summary>
    private void CreateStockDetailTable()
    {
        this.stockDetailTable = null;
        this.stockDetailTable = new System.Data.DataTable(StringResolver.sen(-1292638781));
        this.stockDetailTable.Columns.Add(StringResolver.sen(-1292813052));
        this.stockDetailTable.Columns.Add(StringResolver.sen(-1292234194));
        this.stockDetailTable.Columns.Add(StringResolver.sen(-1292789343));
        this.stockDetailTable.Columns.Add(StringResolver.sen(-1292764032));
        this.stockDetailTable.Columns.Add(StringResolver.sen(-1292149093));
        this.stockDetailTable.Columns.Add(StringResolver.sen(-1292764141));
    }
    /// <summary>
    /// The out-side table has one extra column, filled by LoadDetails and passed to AddStockOut as
    /// its source id. Both tables are recreated empty, which drops any detail rows entered so far.
    /// </summary>
    private void CreateDetailTables()
    {
        this.inDetailTable = null;
        this.inDetailTable = new System.Data.DataTable(StringResolver.sen(-1292638781));
        this.inDetailTable.Columns.Add(StringResolver.sen(-1292813052));
        this.inDetailTable.Columns.Add(StringResolver.sen(-1292234194));
        this.inDetailTable.Columns.Add(StringResolver.sen(-1292789343));
        this.inDetailTable.Columns.Add(StringResolver.sen(-1292764032));
        this.inDetailTable.Columns.Add(StringResolver.sen(-1292149093));
        this.inDetailTable.Columns.Add(StringResolver.sen(-1292764141));
        this.outDetailTable = null;
        this.outDetailTable = new System.Data.DataTable(StringResolver.sen(-1291986241));
        this.outDetailTable.Columns.Add(StringResolver.sen(-1292813052));
        this.outDetailTable.Columns.Add(StringResolver.sen(-1292234194));
        this.outDetailTable.Columns.Add(StringResolver.sen(-1292789343));
        this.outDetailTable.Columns.Add(StringResolver.sen(-1292764032));
        this.outDetailTable.Columns.Add(StringResolver.sen(-1292149093));
        this.outDetailTable.Columns.Add(StringResolver.sen(-1292193815));
        this.outDetailTable.Columns.Add(StringResolver.sen(-1292764141));
    }
    /// <summary>
    /// New disables print and details, restores the new button's caption and unlocks the account
    /// lookup, subject to SetAccountReadOnly's access check. Modified and Opened only enable print.
    /// Saved disables print and details and sets the status text. Any other mode changes nothing.
    /// </summary>
    private void ApplyEditMode()
    {
        switch (this.editMode)
        {
            case DataHelper.EditMode.New:
                this.printButton.Enabled = false;
                this.detailButton.Enabled = false;
                this.newButton.Image = Resources.refresh_16;
                this.newButton.Text = StringResolver.sen(-1292816689);
                this.SetAccountReadOnly(false);
                return;
            case DataHelper.EditMode.Modified:
                this.printButton.Enabled = true;
                this.newButton.Image = Resources.refresh_16;
                return;
            case DataHelper.EditMode.Opened:
                this.printButton.Enabled = true;
                this.newButton.Image = Resources.refresh_16;
                return;
            case DataHelper.EditMode.Saved:
                this.printButton.Enabled = false;
                this.detailButton.Enabled = false;
                this.newButton.Image = Resources.refresh_16;
                DataHelper.SetStatus(Messages.uzj);
                return;
            default:
                return;
        }
    }
    /// <summary>
    /// Rebuilds the screen for a fresh count. The grid is detached first and rebound to the new
    /// opnameTable only at the end, so it never shows a half-built table. The three local tables
    /// are recreated before the warehouse stock list is reloaded.
    /// </summary>
    private void ResetForm()
    {
        this.defaultOptions = new DefaultOptions();
        this.postedCheck.Checked = false;
        this.branchEdit.EditValue = AppSettings.BranchCode;
        // Default account and option value come from a freshly built DefaultOptions, so option
        // changes made elsewhere are picked up on every reset.
        this.accountLookUp.EditValue = this.defaultOptions.aqee(StringResolver.sen(-1292805211));
        this.optionValue = this.defaultOptions.aqee(StringResolver.sen(-1292805627));
        this.gridControl.DataSource = null;
        this.userEdit.EditValue = AccessChecker.AccessLevel2;
        DataHelper.SetStatus(Messages.uzh);
        // The account lookup is bound with the same arguments in both access modes, except the
        // fourth, which is false for Single and Standalone and true otherwise.
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Single || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Standalone)
        {
            this.defaultOptions.aeyl(this.accountLookUp, string.Empty, true, false);
        }
        else
        {
            this.defaultOptions.aeyl(this.accountLookUp, string.Empty, true, true);
        }
        this.comboBinder.BindBranches(this.warehouseCombo, true);
        this.CreateMainTable();
        this.CreateDetailTables();
        this.CreateStockDetailTable();
        this.LoadStockDetails(null);
        this.journalLine = 0;
        this.dateEdit.DateTime = System.DateTime.Today;
        DataHelper.FormatQuantityItem(this.quantityEditor);
        DataHelper.FormatQuantityColumn(this.colOpeningStock);
        DataHelper.FormatQuantityColumn(this.colStockIn);
        DataHelper.FormatQuantityColumn(this.colStockOut);
        DataHelper.FormatQuantityColumn(this.colSystemQty);
        DataHelper.FormatQuantityColumn(this.colPhysicalQty);
        DataHelper.FormatQuantityColumn(this.colSystemQty);
        DataHelper.FormatQuantityColumn(this.colDifference);
        // Binding happens after the table is rebuilt, because CreateMainTable replaces the
        // instance the grid would otherwise keep showing.
        this.gridControl.DataSource = this.opnameTable;
        this.colItemCode.OptionsColumn.AllowEdit = true;
    }
    /// <summary>
    /// When the aop access check returns true, the lookup is forced read-only whatever the
    /// argument. Otherwise the argument is applied as given.
    /// </summary>
    private void SetAccountReadOnly(bool readOnly)
    {
        if (this.accessChecker.aop(StringResolver.sen(-1292202598), AccessChecker.AccessLevel.Edit, false))
        {
            this.accountLookUp.Properties.ReadOnly = true;
            return;
        }
        this.accountLookUp.Properties.ReadOnly = readOnly;
    }
    private void SetRowEditable(bool editable)
    {
    }
    /// <summary>
    /// Shows the end of the selected day. The date part is taken, one day is added and one second
    /// is subtracted, so day 15 gives day 15 at 23:59:59. The posted box caption is rebuilt from
    /// ajtm of the month and the year.
    /// </summary>
    private void UpdatePeriodLabels()
    {
        DateTime periodEnd = new DateTime(this.dateEdit.DateTime.Year, this.dateEdit.DateTime.Month, this.dateEdit.DateTime.Day);
        periodEnd = periodEnd.AddDays(1.0).AddSeconds(-1.0);
        this.periodLabel.Text = StringResolver.sen(-1291982625) + periodEnd.ToString();
        this.postedCheck.Text = StringResolver.sen(-1292099902) + DataHelper.ajtm(this.dateEdit.DateTime.Month) + StringResolver.sen(-1292822653) + this.dateEdit.DateTime.Year.ToString();
    }
    /// <summary>
    /// Only Saved and Opened move to Modified. New and Modified stay as they are, and ApplyEditMode
    /// runs only when the mode actually changes.
    /// </summary>
    private void MarkModified()
    {
        if (this.editMode == DataHelper.EditMode.Saved || this.editMode == DataHelper.EditMode.Opened)
        {
            this.editMode = DataHelper.EditMode.Modified;
            this.ApplyEditMode();
        }
    }
    /// <summary>
    /// Builds the movement subquery from resolved fragments, repeated copies of GetQueryPart and
    /// account codes from AccountTypes.acfa. It takes no screen input; its parameters are bound
    /// later in GetStockPosition.
    /// </summary>
    private string BuildStockMovementQuery()
    {
        return StringResolver.sen(-1292099948) + this.GetQueryPart() + StringResolver.sen(-1292099825) + AccountTypes.acfa(StringResolver.sen(-1292815942)) + StringResolver.sen(-1292825853) + AccountTypes.acfa(StringResolver.sen(-1292816056)) + StringResolver.sen(-1292100592) + this.GetQueryPart() + StringResolver.sen(-1292100210) + AccountTypes.acfa(StringResolver.sen(-1292814144)) + StringResolver.sen(-1292825853) + AccountTypes.acfa(StringResolver.sen(-1292761415)) + StringResolver.sen(-1292100982) + this.GetQueryPart() + StringResolver.sen(-1292101008) + this.GetQueryPart() + StringResolver.sen(-1292101424) + this.GetQueryPart() + StringResolver.sen(-1292101196) + AccountTypes.acfa(StringResolver.sen(-1292761899)) + StringResolver.sen(-1292106056) + this.GetQueryPart() + StringResolver.sen(-1292105780) + AccountTypes.acfa(StringResolver.sen(-1292761899)) + StringResolver.sen(-1292106544) + this.GetQueryPart() + StringResolver.sen(-1292106651) + AccountTypes.acfa(StringResolver.sen(-1292815942)) + StringResolver.sen(-1292825853) + AccountTypes.acfa(StringResolver.sen(-1292816056)) + StringResolver.sen(-1292106390) + this.GetQueryPart() + StringResolver.sen(-1292107055) + AccountTypes.acfa(StringResolver.sen(-1292816034)) + StringResolver.sen(-1292106851) + this.GetQueryPart() + StringResolver.sen(-1292107006) + this.GetQueryPart() + StringResolver.sen(-1292107314) + this.GetQueryPart() + StringResolver.sen(-1292104060) + this.GetQueryPart() + StringResolver.sen(-1291979981);
    }
    /// <summary>
    /// Returns the same fragment on each call. The query builders splice it in at many points, so
    /// changing it changes every one of those spots.
    /// </summary>
    private string GetQueryPart()
    {
        return StringResolver.sen(-1292300306);
    }
    /// <summary>
    /// Wraps BuildStockMovementQuery in the outer stock query. The current warehouseCombo text is
    /// concatenated into the query text here, and GetStockPosition also binds it as a parameter.
    /// </summary>
    private string BuildStockQuery()
    {
        return StringResolver.sen(-1292103869) + this.warehouseCombo.Text + StringResolver.sen(-1292104704) + this.BuildStockMovementQuery() + StringResolver.sen(-1292099825) + AccountTypes.acfa(StringResolver.sen(-1292815942)) + StringResolver.sen(-1292825853) + AccountTypes.acfa(StringResolver.sen(-1292816056)) + StringResolver.sen(-1292104434) + this.GetQueryPart() + StringResolver.sen(-1292100210) + AccountTypes.acfa(StringResolver.sen(-1292814144)) + StringResolver.sen(-1292825853) + AccountTypes.acfa(StringResolver.sen(-1292761415)) + StringResolver.sen(-1292104976) + this.GetQueryPart() + StringResolver.sen(-1292105126) + this.GetQueryPart() + StringResolver.sen(-1292104911) + AccountTypes.acfa(StringResolver.sen(-1292814144)) + StringResolver.sen(-1292825853) + AccountTypes.acfa(StringResolver.sen(-1292761415)) + StringResolver.sen(-1292825853) + AccountTypes.acfa(StringResolver.sen(-1292816034)) + StringResolver.sen(-1292104976) + this.GetQueryPart() + StringResolver.sen(-1292105780) + AccountTypes.acfa(StringResolver.sen(-1292761899)) + StringResolver.sen(-1292105274) + this.GetQueryPart() + StringResolver.sen(-1292101196) + AccountTypes.acfa(StringResolver.sen(-1292761899)) + StringResolver.sen(-1292105393) + this.GetQueryPart() + StringResolver.sen(-1292106651) + AccountTypes.acfa(StringResolver.sen(-1292815942)) + StringResolver.sen(-1292825853) + AccountTypes.acfa(StringResolver.sen(-1292816056)) + StringResolver.sen(-1292093737) + this.GetQueryPart() + StringResolver.sen(-1292107055) + AccountTypes.acfa(StringResolver.sen(-1292816034)) + StringResolver.sen(-1292093762) + this.GetQueryPart() + StringResolver.sen(-1292093925) + this.GetQueryPart() + StringResolver.sen(-1292094245) + this.GetQueryPart() + StringResolver.sen(-1292094059) + this.GetQueryPart() + StringResolver.sen(-1291982012) + StringResolver.sen(-1292094892);
    }
    /// <summary>
    /// Computes the four quantities for one item at the selected warehouse and date. The outputs
    /// start at zero and stay zero when no warehouse is chosen, when Fill reports failure, or when
    /// no row comes back. Only the resulting row values ever replace them.
    /// </summary>
    private void GetStockPosition(string itemCode, out decimal openingStock, out decimal stockIn, out decimal stockOut, out decimal systemStock)
    {
        string query = string.Empty;
        openingStock = default(decimal);
        stockIn = default(decimal);
        stockOut = default(decimal);
        systemStock = default(decimal);
        int periodMonth = 0;
        int periodYear = 0;
        int previousMonth = 0;
        int previousYear = 0;
        int year = this.dateEdit.DateTime.Year;
        int month = this.dateEdit.DateTime.Month;
        // periodEnd becomes the selected day at 23:59:59 (day plus one day minus one second).
        // selectedDate keeps the midnight value, and monthStart is the first day of that month.
        DateTime periodEnd = new DateTime(year, month, this.dateEdit.DateTime.Day);
        DateTime selectedDate = periodEnd;
        DateTime nextDay = periodEnd.AddDays(1.0);
        periodEnd = nextDay.AddSeconds(-1.0);
        DateTime monthStart = new DateTime(periodEnd.Year, periodEnd.Month, 1);
        periodMonth = periodEnd.Month;
        periodYear = periodEnd.Year;
        // Month 1 rolls back to month 12 of the previous year. Any other month just subtracts one,
        // so month 7 gives month 6 of the same year.
        if (periodEnd.Month == 1)
        {
            previousYear = periodEnd.Year - 1;
            previousMonth = 12;
        }
        else
        {
            previousYear = periodEnd.Year;
            previousMonth = periodEnd.Month - 1;
        }
        DateTime openingDate;
        // The opening date depends on the year. A year matching AppSettings.ajmb starts at
        // ajmb/ajmc day 1. A year matching AppSettings.PeriodYear starts at PeriodYear/PeriodMonth
        // day 1. Any other year starts at the first day of the selected month.
        if (periodYear == AppSettings.ajmb)
        {
            openingDate = new DateTime(AppSettings.ajmb, AppSettings.ajmc, 1);
        }
        else
        {
            if (periodYear == AppSettings.PeriodYear)
            {
                openingDate = new DateTime(AppSettings.PeriodYear, AppSettings.PeriodMonth, 1);
            }
            else
            {
                openingDate = new DateTime(periodYear, periodMonth, 1);
            }
        }
        // openingEnd is the last day of the previous month at 23:59:59. For day 15 of month 3,
        // monthStart is day 1 of month 3 and openingEnd is the last day of month 2.
        DateTime previousDay = monthStart.AddDays(-1.0);
        DateTime openingEnd = new DateTime(previousDay.Year, previousDay.Month, previousDay.Day, 23, 59, 59);
        // Without a warehouse the query cannot be scoped, so the user is told, focus moves to the
        // combo, and all four outputs stay zero.
        if (this.warehouseCombo.Text.ToString().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.sen(-1291982599), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.warehouseCombo.Focus();
            openingStock = default(decimal);
            stockIn = default(decimal);
            stockOut = default(decimal);
            systemStock = default(decimal);
            return;
        }
        query = this.BuildStockQuery();
        this.dataAccess.SetQuery(query);
        this.dataAccess.AddParameter(StringResolver.sen(-1292328257), openingDate);
        this.dataAccess.AddParameter(StringResolver.sen(-1292328372), openingEnd);
        this.dataAccess.AddParameter(StringResolver.sen(-1292806178), monthStart);
        this.dataAccess.AddParameter(StringResolver.sen(-1292817932), periodEnd);
        this.dataAccess.AddParameter(StringResolver.sen(-1291982682), selectedDate);
        this.dataAccess.AddParameter(StringResolver.sen(-1291982665), previousMonth);
        this.dataAccess.AddParameter(StringResolver.sen(-1291982663), previousYear);
        this.dataAccess.AddParameter(StringResolver.sen(-1292816155), this.warehouseCombo.Text);
        this.dataAccess.AddParameter(StringResolver.sen(-1292768598), itemCode);
        System.Data.DataTable dataTable = null;
        if (this.dataAccess.Fill(this.tableName, ref dataTable, true) > 0)
        {
            openingStock = default(decimal);
            stockIn = default(decimal);
            stockOut = default(decimal);
            systemStock = default(decimal);
            return;
        }
        if (dataTable != null)
        {
            // Each returned row overwrites the outputs, so if several rows come back, the last
            // one's values are the ones returned.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                openingStock = DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292485451)]);
                stockIn = DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292788769)]);
                stockOut = DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292788765)]);
                systemStock = DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292507638)]);
            }
            dataTable = null;
        }
    }
    /// <summary>
    /// Saves the grid as one count document. It checks the warehouse and the detail counts, then
    /// queues every qualifying row with its stock, serial and cost postings. It commits that batch,
    /// then deletes and rebuilds the document's in and out journals in a second batch. On full
    /// success it logs, resets the mode and empties the grid.
    /// </summary>
    private void SaveOpname()
    {
        int result = -1;
        int processedCount = 0;
        int savedCount = 0;
        System.Data.DataTable dataTable = (System.Data.DataTable)this.gridControl.DataSource;
        if (dataTable == null)
        {
            return;
        }
        string errorText = string.Empty;
        string rowId = string.Empty;
        string itemCode = string.Empty;
        string itemType = string.Empty;
        decimal difference = default(decimal);
        decimal physicalQty = default(decimal);
        decimal systemQty = default(decimal);
        string unit = string.Empty;
        string stockFlag = string.Empty;
        // Nothing is saved for a warehouse that IsWarehouseOpen rejects; the message includes the
        // warehouse value.
        if (!this.comboBinder.IsWarehouseOpen(Convert.ToString(this.warehouseCombo.EditValue)))
        {
            MessageBox.Show(StringResolver.sen(-1292202740) + Convert.ToString(this.warehouseCombo.EditValue) + StringResolver.sen(-1292203314), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        // ValidateDetailCounts shows its own message listing mismatched items before returning 1,
        // so this path returns silently.
        result = this.ValidateDetailCounts();
        if (result == 1)
        {
            return;
        }
        string documentNumber = this.GetDocumentNumber();
        BatchWriter batch = new BatchWriter();
        foreach (DataRow dataRow in dataTable.Rows)
        {
            rowId = DataHelper.ToText(dataRow[StringResolver.sen(-1292813052)]);
            itemCode = DataHelper.ToText(dataRow[StringResolver.sen(-1292764032)]);
            string status = DataHelper.ToText(dataRow[StringResolver.sen(-1292789343)]);
            difference = DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292507606)]);
            itemType = DataHelper.ToText(dataRow[StringResolver.sen(-1292658103)]);
            physicalQty = DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292507621)]);
            systemQty = DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292507638)]);
            unit = DataHelper.ToText(dataRow[StringResolver.sen(-1292764272)]);
            stockFlag = DataHelper.ToText(dataRow[StringResolver.sen(-1292806155)]);
            DateTime date = this.dateEdit.DateTime;
            // A row is written only when its status equals one resolved value, its stock flag
            // equals another, and the physical count differs from the system count. For example,
            // system 40 and physical 40 is skipped, while system 40 and physical 37 is written.
            // Rows loaded from the server carry a different status, so re-saving does not write
            // them again.
            if (status.Equals(StringResolver.sen(-1292793909)) && stockFlag.Equals(StringResolver.sen(-1292812448)) && physicalQty != systemQty)
            {
                savedCount++;
                // Inserts into the table named by the same resolved id that tableName holds. The
                // row id, shared document number and date are stored alongside quantities, cost,
                // value, selected account, machine, user and time.
                batch.Begin(BatchWriter.BatchOperation.Insert, StringResolver.sen(-1292507537));
                batch.AddValue(StringResolver.sen(-1292813052), rowId);
                batch.AddValue(StringResolver.sen(-1292507528), documentNumber);
                batch.AddValue(StringResolver.sen(-1292807496), date);
                batch.AddValue(StringResolver.sen(-1292764032), itemCode);
                batch.AddValue(StringResolver.sen(-1292883443), DataHelper.ToText(dataRow[StringResolver.sen(-1292883443)]));
                batch.AddValue(StringResolver.sen(-1292764272), DataHelper.ToText(dataRow[StringResolver.sen(-1292764272)]));
                batch.AddValue(StringResolver.sen(-1292507638), systemQty);
                batch.AddValue(StringResolver.sen(-1292507621), physicalQty);
                batch.AddValue(StringResolver.sen(-1292507606), difference);
                batch.AddValue(StringResolver.sen(-1292764389), DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292764389)]));
                batch.AddValue(StringResolver.sen(-1292878778), DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292878778)]));
                batch.AddValue(StringResolver.sen(-1292812401), this.accountLookUp.EditValue);
                batch.AddValue(StringResolver.sen(-1292507589), DataHelper.GetMachineName());
                batch.AddValue(StringResolver.sen(-1292803177), this.userEdit.EditValue);
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                batch.EndStatement();
                // difference is read from the row's stored column, not recomputed here;
                // GridView_CellValueChanged keeps it as physical minus system. A positive value
                // posts in-side serials, a stock card at the row's unit cost, and an increase of
                // that amount.
                if (difference > 0m)
                {
                    this.SaveDetails(rowId, StringResolver.sen(-1292787851), ref batch);
                    decimal unitCost = DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292764389)]);
                    this.priceCalculator.AddStockCard(DataHelper.ToText(dataRow[StringResolver.sen(-1292813052)]), documentNumber, date, this.transactionType, this.warehouseCombo.Text, DataHelper.ToText(dataRow[StringResolver.sen(-1292764032)]), difference, DataHelper.ToText(dataRow[StringResolver.sen(-1292764272)]), unitCost, 0m, 0m, 1m, ref batch);
                    this.priceCalculator.PostStock(itemCode, this.warehouseCombo.Text, unit, difference, 1m, stockFlag, false, ref batch);
                }
                else
                {
                    // A negative value posts the out-side serials and a stock movement of its
                    // absolute size: difference -3 gives 3. A cost layer is added only for the
                    // item type checked next.
                    if (difference < 0m)
                    {
                        this.SaveDetails(rowId, StringResolver.sen(-1292788691), ref batch);
                        this.priceCalculator.PostStock(itemCode, this.warehouseCombo.Text, unit, Math.Abs(difference), 1m, stockFlag, false, ref batch);
                        if (itemType.Equals(StringResolver.sen(-1292826732)))
                        {
                            this.priceCalculator.PostCostLayer(DataHelper.ToText(dataRow[StringResolver.sen(-1292813052)]), documentNumber, date, this.transactionType, stockFlag, this.warehouseCombo.Text, DataHelper.ToText(dataRow[StringResolver.sen(-1292764032)]), Math.Abs(difference), DataHelper.ToText(dataRow[StringResolver.sen(-1292764272)]), 1m, ref batch);
                        }
                    }
                }
            }
            // Progress counts every row, written or skipped. With 10 rows of which 3 qualify,
            // savedCount ends at 3 while progress reaches 10 of 10.
            processedCount++;
            DataHelper.UpdateProgress((decimal)dataTable.Rows.Count, processedCount, 1, 100);
        }
        // When no row qualified, nothing is committed and the screen and mode are left as they
        // are.
        if (savedCount == 0)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292094946), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            batch = null;
            return;
        }
        result = batch.Commit(out errorText);
        batch = null;
        // Captured before result is reused for the journal commit. It lets the failure path below
        // tell a refused count commit apart from a failed journal.
        bool countsWritten = result == 0;
        if (result == 0)
        {
            batch = new BatchWriter();
            string description = StringResolver.sen(-1292094481) + documentNumber;
            // Each journal is deleted by document number plus suffix before being rebuilt.
            // PostJournal then reads amounts stored on the server under the document number, so
            // the rebuilt journal reflects what the first commit wrote, together with earlier
            // saves on the same date.
            this.defaultOptions.DeleteJournal(documentNumber + StringResolver.sen(-1292787851), ref batch);
            this.PostJournal(ref batch, description, StringResolver.sen(-1292813270), StringResolver.sen(-1292826764), StringResolver.sen(-1292787851), this.dateEdit.DateTime);
            this.defaultOptions.DeleteJournal(documentNumber + StringResolver.sen(-1292788691), ref batch);
            this.PostJournal(ref batch, description, StringResolver.sen(-1292813270), StringResolver.sen(-1292826844), StringResolver.sen(-1292788691), this.dateEdit.DateTime);
            result = batch.Commit(out errorText);
            batch = null;
            // Restarts numbering for the next document, since journalLine was advanced across both
            // PostJournal calls.
            this.journalLine = 0;
        }
        if (result == 0)
        {
            // rowId here holds the id of the last grid row the loop read, which is the id written
            // to the audit entry.
            AuditLog.Write(AuditLog.AuditAction.StockCount, string.Empty, StringResolver.sen(-1292094585), rowId, string.Empty, AuditLog.AuditSource.Insert, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion);
            this.editMode = DataHelper.EditMode.Saved;
            this.ApplyEditMode();
            MessageBox.Show(string.Format(StringResolver.sen(-1292094567), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Clearing the rows rather than replacing the table keeps the grid bound to the same
            // opnameTable instance.
            this.opnameTable.Rows.Clear();
            return;
        }
        // On failure the mode is set to Saved and the grid cleared only when the counts were written
        // and just their journal failed; counts the server refused stay on screen to be saved again.
        ResultDialog resultDialog = new ResultDialog(StringResolver.sen(-1292102658), errorText);
        resultDialog.ShowDialog();
        if (countsWritten)
        {
            this.editMode = DataHelper.EditMode.Saved;
            this.opnameTable.Rows.Clear();
        }
    }
    /// <summary>
    /// Queues journal lines for one side of the document. journalType picks the source table and
    /// key column from five known values; any other value leaves both empty. suffix picks the
    /// amount column: the in suffix uses one name and every other suffix uses a second.
    /// </summary>
    private void PostJournal(ref BatchWriter batch, string description, string journalType, string direction, string suffix, DateTime date)
    {
        string documentNumber = string.Empty;
        decimal amount = default(decimal);
        decimal total = default(decimal);
        string accountCode = string.Empty;
        string sourceName = string.Empty;
        string keyName = string.Empty;
        string valueName = string.Empty;
        if (journalType.Equals(StringResolver.sen(-1292804116)))
        {
            sourceName = StringResolver.sen(-1292507306);
            keyName = StringResolver.sen(-1292507295);
        }
        else
        {
            if (journalType.Equals(StringResolver.sen(-1292813270)))
            {
                sourceName = StringResolver.sen(-1292507277);
                keyName = StringResolver.sen(-1292507295);
            }
            else
            {
                if (journalType.Equals(StringResolver.sen(-1292507371)))
                {
                    sourceName = StringResolver.sen(-1292507368);
                    keyName = StringResolver.sen(-1292507334);
                }
                else
                {
                    if (journalType.Equals(StringResolver.sen(-1292507960)))
                    {
                        sourceName = StringResolver.sen(-1292507937);
                        keyName = StringResolver.sen(-1292507913);
                    }
                    else
                    {
                        if (journalType.Equals(StringResolver.sen(-1292507907)))
                        {
                            sourceName = StringResolver.sen(-1292508018);
                            keyName = StringResolver.sen(-1292507986);
                        }
                    }
                }
            }
        }
        if (suffix.Equals(StringResolver.sen(-1292787851)))
        {
            valueName = StringResolver.sen(-1292507984);
        }
        else
        {
            valueName = StringResolver.sen(-1292508089);
        }
        documentNumber = this.GetDocumentNumber();
        // The query is assembled from resolved fragments plus the chosen names, with the document
        // number bound as a parameter. If Fill fails, nothing is queued and journalLine is
        // unchanged.
        string query = StringResolver.sen(-1292508086) + sourceName + StringResolver.sen(-1291985962) + keyName + StringResolver.sen(-1292507825) + valueName + StringResolver.sen(-1292507785) + sourceName;
        this.dataAccess.SetQuery(query);
        this.dataAccess.AddParameter(StringResolver.sen(-1292803658), documentNumber);
        System.Data.DataTable dataTable = null;
        if (this.dataAccess.Fill(StringResolver.sen(-1292815181), ref dataTable, true) > 0)
        {
            return;
        }
        foreach (DataRow dataRow in dataTable.Rows)
        {
            amount = DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292507873)]);
            // Amounts are rounded to AppSettings.DecimalPlaces away from zero. With 2 places,
            // 12.345 becomes 12.35 and -12.345 becomes -12.35.
            amount = Math.Round(amount, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
            accountCode = DataHelper.ToText(dataRow[StringResolver.sen(-1292507858)]);
            // Only positive amounts get their own line, but every amount, including zero and
            // negative ones, is added to total.
            if (amount > 0m)
            {
                this.journalLine++;
                this.defaultOptions.AddJournalLine(accountCode, amount, direction, this.journalLine, documentNumber + suffix, StringResolver.sen(-1292826708), date, StringResolver.sen(-1292814171), description, Convert.ToString(this.branchEdit.EditValue), StringResolver.sen(-1292814154), 1m, DefaultOptions.DefaultPosting, string.Empty, ref batch);
            }
            total += amount;
        }
        // The balancing entry takes the opposite direction. The value compared here is switched to
        // the other resolved value, and any other input becomes the compared value.
        if (direction.Equals(StringResolver.sen(-1292826764)))
        {
            direction = StringResolver.sen(-1292826844);
        }
        else
        {
            direction = StringResolver.sen(-1292826764);
        }
        // One balancing line for the summed total goes to the account chosen in accountLookUp. For
        // example, rows of 100 and 50 give two lines in the given direction, then line three of
        // 150 in the opposite direction. A total of zero or less adds no balancing line.
        if (total > 0m)
        {
            this.journalLine++;
            this.defaultOptions.AddJournalLine(this.accountLookUp.EditValue.ToString(), total, direction, this.journalLine, documentNumber + suffix, StringResolver.sen(-1292826708), date, StringResolver.sen(-1292814171), description, Convert.ToString(this.branchEdit.EditValue), StringResolver.sen(-1292814154), 1m, DefaultOptions.DefaultPosting, string.Empty, ref batch);
        }
    }
    /// <summary>
    /// Returns 1 after showing a message when any row of the checked item type has a number of
    /// serial detail rows that differs from its converted difference. It returns 0 when opnameTable
    /// is null or everything matches. Saving and closing both stop on 1.
    /// </summary>
    private int ValidateDetailCounts()
    {
        int result = 0;
        if (this.opnameTable == null)
        {
            return 0;
        }
        string message = StringResolver.sen(-1292191987);
        string itemCode = string.Empty;
        int quantity = 0;
        int detailCount = 0;
        int mismatchCount = 0;
        string unit = string.Empty;
        decimal factor = 0m;
        foreach (DataRow dataRow in this.opnameTable.Rows)
        {
            quantity = 0;
            // Only rows of this item type need detail rows; other rows are never counted as
            // mismatched.
            if (DataHelper.ToText(dataRow[StringResolver.sen(-1292658103)]).Equals(StringResolver.sen(-1292826780)))
            {
                quantity = DataHelper.ToInt(dataRow[StringResolver.sen(-1292507606)]);
                itemCode = DataHelper.ToText(dataRow[StringResolver.sen(-1292764032)]);
                unit = DataHelper.ToText(dataRow[StringResolver.sen(-1292764272)]);
                // The sign picks the table: positive counts in-side details, negative counts
                // out-side details, and zero expects none.
                if (quantity > 0)
                {
                    detailCount = this.CountInDetails(DataHelper.ToText(dataRow[StringResolver.sen(-1292813052)]));
                }
                else
                {
                    if (quantity < 0)
                    {
                        detailCount = this.CountOutDetails(DataHelper.ToText(dataRow[StringResolver.sen(-1292813052)]));
                    }
                    else
                    {
                        detailCount = 0;
                    }
                }
                quantity = Math.Abs(quantity);
                // The unit factor from ConvertQuantity for one unit is turned into an int by
                // Convert.ToInt32, which rounds to nearest, halves to even. A difference of -2
                // with a factor of 12 expects 24 out-side detail rows carrying this row id.
                factor = this.priceCalculator.ConvertQuantity(itemCode, unit, 1m);
                quantity *= Convert.ToInt32(factor);
                if (quantity != detailCount)
                {
                    message = message + StringResolver.sen(-1292507418) + itemCode + StringResolver.sen(-1292822653) + DataHelper.ToText(dataRow[StringResolver.sen(-1292782629)]) + StringResolver.sen(-1292192566);
                    mismatchCount++;
                }
            }
        }
        // The message is a header, one entry per mismatched item with its code and name, then a
        // footer. It is shown only when at least one mismatch was found.
        message += StringResolver.sen(-1292192557);
        if (mismatchCount > 0)
        {
            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Linear scan counting in-side detail rows whose id equals rowId exactly. Rows of every status
    /// are counted.
    /// </summary>
    private int CountInDetails(string rowId)
    {
        int count = 0;
        foreach (DataRow dataRow in this.inDetailTable.Rows)
        {
            if (DataHelper.ToText(dataRow[StringResolver.sen(-1292813052)]).Equals(rowId))
            {
                count++;
            }
        }
        return count;
    }
    /// <summary>
    /// Same count over the out-side detail table.
    /// </summary>
    private int CountOutDetails(string rowId)
    {
        int count = 0;
        foreach (DataRow dataRow in this.outDetailTable.Rows)
        {
            if (DataHelper.ToText(dataRow[StringResolver.sen(-1292813052)]).Equals(rowId))
            {
                count++;
            }
        }
        return count;
    }
    /// <summary>
    /// Queues the serial postings for one main row. Only detail rows with the same status value
    /// SaveOpname requires on main rows, and with a matching row id, are posted. The in direction
    /// posts stock-in entries with each row's amount. The out direction posts a serial entry and
    /// then a stock-out entry carrying the row's source id. Any other direction queues nothing.
    /// </summary>
    private void SaveDetails(string rowId, string direction, ref BatchWriter batch)
    {
        string detailRowId = string.Empty;
        string serialNumber = string.Empty;
        string documentNumber = this.GetDocumentNumber();
        if (direction.Equals(StringResolver.sen(-1292787851)))
        {
            foreach (DataRow dataRow in this.inDetailTable.Rows)
            {
                if (DataHelper.ToText(dataRow[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
                {
                    detailRowId = DataHelper.ToText(dataRow[StringResolver.sen(-1292813052)]);
                    serialNumber = DataHelper.ToText(dataRow[StringResolver.sen(-1292149093)]);
                    if (rowId.Equals(detailRowId))
                    {
                        this.priceCalculator.AddStockIn(serialNumber, DataHelper.ToText(dataRow[StringResolver.sen(-1292764032)]), rowId, documentNumber, this.transactionType, Convert.ToString(this.warehouseCombo.EditValue), DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292764141)]), ref batch);
                    }
                }
            }
            return;
        }
        if (direction.Equals(StringResolver.sen(-1292788691)))
        {
            foreach (DataRow dataRow in this.outDetailTable.Rows)
            {
                if (DataHelper.ToText(dataRow[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
                {
                    detailRowId = DataHelper.ToText(dataRow[StringResolver.sen(-1292813052)]);
                    serialNumber = DataHelper.ToText(dataRow[StringResolver.sen(-1292149093)]);
                    if (rowId.Equals(detailRowId))
                    {
                        this.priceCalculator.PostSerialEntry(serialNumber, detailRowId, documentNumber, this.dateEdit.DateTime, this.transactionType, this.warehouseCombo.EditValue.ToString(), DataHelper.ToText(dataRow[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(dataRow[StringResolver.sen(-1292764141)]), ref batch);
                        this.priceCalculator.AddStockOut(serialNumber, DataHelper.ToText(dataRow[StringResolver.sen(-1292764032)]), detailRowId, DataHelper.ToText(dataRow[StringResolver.sen(-1292234194)]), (string)null, documentNumber, this.transactionType, StringResolver.sen(-1292826692), ref batch);
                    }
                }
            }
            return;
        }
    }
    /// <summary>
    /// Unchecked gives the entry layout: opening, in and out columns visible, code and physical
    /// quantity editable, a new-item row at the bottom, and positions 0 to 10. Checked hides those
    /// three columns, locks both edits, removes the new-item row and renumbers the rest 0 to 7.
    /// </summary>
    private void ApplyColumnLayout()
    {
        if (!this.postedCheck.Checked)
        {
            this.colOpeningStock.Visible = true;
            this.colStockIn.Visible = true;
            this.colStockOut.Visible = true;
            this.colItemCode.OptionsColumn.AllowEdit = true;
            this.colPhysicalQty.OptionsColumn.AllowEdit = true;
            this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.colItemCode.VisibleIndex = 0;
            this.colItemName.VisibleIndex = 1;
            this.colUnit.VisibleIndex = 2;
            this.colWarehouse.VisibleIndex = 3;
            this.colDate.VisibleIndex = 4;
            this.colOpeningStock.VisibleIndex = 5;
            this.colStockIn.VisibleIndex = 6;
            this.colStockOut.VisibleIndex = 7;
            this.colSystemQty.VisibleIndex = 8;
            this.colPhysicalQty.VisibleIndex = 9;
            this.colDifference.VisibleIndex = 10;
            return;
        }
        this.colOpeningStock.Visible = false;
        this.colStockIn.Visible = false;
        this.colStockOut.Visible = false;
        this.colItemCode.OptionsColumn.AllowEdit = false;
        this.colPhysicalQty.OptionsColumn.AllowEdit = false;
        this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
        this.colItemCode.VisibleIndex = 0;
        this.colItemName.VisibleIndex = 1;
        this.colUnit.VisibleIndex = 2;
        this.colWarehouse.VisibleIndex = 3;
        this.colDate.VisibleIndex = 4;
        this.colSystemQty.VisibleIndex = 5;
        this.colPhysicalQty.VisibleIndex = 6;
        this.colDifference.VisibleIndex = 7;
    }
    /// <summary>
    /// Replaces the grid with the rows saved for the selected month. The query is bound by the
    /// date's year and month, so every day of that month is included. If Fill fails, the rows are
    /// already cleared and the old detail tables are kept.
    /// </summary>
    private void LoadPostedData(string documentNumber)
    {
        this.opnameTable.Rows.Clear();
        this.ApplyColumnLayout();
        decimal difference = default(decimal);
        this.dataAccess.SetQuery(StringResolver.sen(-1292094602));
        this.dataAccess.AddParameter(StringResolver.sen(-1292788344), this.dateEdit.DateTime.Year);
        this.dataAccess.AddParameter(StringResolver.sen(-1292788347), this.dateEdit.DateTime.Month);
        System.Data.DataTable dataTable = null;
        if (this.dataAccess.Fill(this.tableName, ref dataTable, true) > 0)
        {
            return;
        }
        // The detail tables are recreated before the loop because LoadDetails appends rather than
        // replaces.
        this.CreateDetailTables();
        this.CreateStockDetailTable();
        this.CreateMainTable();
        if (dataTable != null)
        {
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = this.opnameTable.NewRow();
                string rowId = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292813052)]);
                string itemType = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292658103)]);
                difference = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.sen(-1292507606)]);
                dataRow[StringResolver.sen(-1292813052)] = rowId;
                // Loaded rows get the status that GridView_CustomDrawCell paints and that the
                // detail dialogs open in restricted mode. SaveOpname does not write rows with this
                // status.
                dataRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                dataRow[StringResolver.sen(-1292658103)] = itemType;
                dataRow[StringResolver.sen(-1292806155)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292806155)]);
                dataRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292764032)]);
                dataRow[StringResolver.sen(-1292782629)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292782629)]);
                dataRow[StringResolver.sen(-1292883443)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292883443)]);
                dataRow[StringResolver.sen(-1292764272)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292764272)]);
                dataRow[StringResolver.sen(-1292507638)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.sen(-1292507638)]);
                dataRow[StringResolver.sen(-1292507621)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.sen(-1292507621)]);
                dataRow[StringResolver.sen(-1292507606)] = difference;
                dataRow[StringResolver.sen(-1292764389)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.sen(-1292764389)]);
                dataRow[StringResolver.sen(-1292878778)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.sen(-1292878778)]);
                dataRow[StringResolver.sen(-1292813003)] = DataHelper.ToDbValue(dataTable.Rows[i][StringResolver.sen(-1292813003)]);
                // The original-difference column gets the stored difference as well.
                // DeleteButton_Click reverses stock using this column, so it must match what was
                // posted.
                dataRow[StringResolver.sen(-1291986269)] = difference;
                this.opnameTable.Rows.Add(dataRow);
                // Detail rows are fetched only for this item type: in-side for a positive
                // difference, out-side plus the warehouse stock list for a negative one.
                if (itemType.Equals(StringResolver.sen(-1292826780)))
                {
                    if (difference > 0m)
                    {
                        this.LoadDetails(rowId, StringResolver.sen(-1292787851));
                    }
                    else
                    {
                        if (difference < 0m)
                        {
                            this.LoadDetails(rowId, StringResolver.sen(-1292788691));
                            this.LoadStockDetails(rowId);
                        }
                    }
                }
            }
        }
        this.gridControl.DataSource = this.opnameTable;
        // The mode is set without calling ApplyEditMode, so the buttons keep whatever state they
        // had.
        this.editMode = DataHelper.EditMode.Saved;
        dataTable = null;
    }
    /// <summary>
    /// Reloads the stock rows for the warehouse in warehouseCombo; the filter uses only that text.
    /// If Fill fails, the previous table is kept. Otherwise it is recreated and every row gets the
    /// loaded status value.
    /// </summary>
    private void LoadStockDetails(string rowId)
    {
        this.dataAccess.SetQuery(StringResolver.sen(-1292184526));
        this.dataAccess.AddParameter(StringResolver.sen(-1292534707), this.warehouseCombo.Text);
        System.Data.DataTable dataTable = null;
        if (this.dataAccess.Fill(StringResolver.sen(-1292815181), ref dataTable, true) > 0)
        {
            return;
        }
        this.CreateStockDetailTable();
        if (dataTable != null)
        {
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dataRow = this.stockDetailTable.NewRow();
                dataRow[StringResolver.sen(-1292813052)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292813052)]);
                dataRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                dataRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292764032)]);
                dataRow[StringResolver.sen(-1292149093)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292149093)]);
                dataRow[StringResolver.sen(-1292764141)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292764141)]);
                this.stockDetailTable.Rows.Add(dataRow);
            }
        }
        dataTable = null;
    }
    /// <summary>
    /// Appends one main row's saved serial rows to the in or out table, selected by direction and
    /// filtered by row id and transactionType. The target table is not cleared here. In-side
    /// amounts are stored as decimals, while out-side values go in as text.
    /// </summary>
    private void LoadDetails(string rowId, string direction)
    {
        System.Data.DataTable dataTable = null;
        if (direction.Equals(StringResolver.sen(-1292787851)))
        {
            string cmdText = StringResolver.sen(-1291982773);
            this.dataAccess.SetQuery(cmdText);
            this.dataAccess.AddParameter(StringResolver.sen(-1292755013), rowId);
            this.dataAccess.AddParameter(StringResolver.sen(-1292193692), this.transactionType);
            dataTable = null;
            if (this.dataAccess.Fill(StringResolver.sen(-1292638781), ref dataTable, true) > 0)
            {
                return;
            }
            if (dataTable != null)
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    DataRow dataRow = this.inDetailTable.NewRow();
                    dataRow[StringResolver.sen(-1292813052)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292813052)]);
                    dataRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                    dataRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292764032)]);
                    dataRow[StringResolver.sen(-1292149093)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292149093)]);
                    dataRow[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(dataTable.Rows[i][StringResolver.sen(-1292764141)]);
                    this.inDetailTable.Rows.Add(dataRow);
                }
                return;
            }
        }
        else
        {
            if (direction.Equals(StringResolver.sen(-1292788691)))
            {
                string cmdText = StringResolver.sen(-1291982796);
                this.dataAccess.SetQuery(cmdText);
                this.dataAccess.AddParameter(StringResolver.sen(-1292755013), rowId);
                this.dataAccess.AddParameter(StringResolver.sen(-1292193692), this.transactionType);
                dataTable = null;
                if (this.dataAccess.Fill(StringResolver.sen(-1292638781), ref dataTable, true) > 0)
                {
                    return;
                }
                if (dataTable != null)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow dataRow = this.outDetailTable.NewRow();
                        dataRow[StringResolver.sen(-1292813052)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292813052)]);
                        dataRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                        dataRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292764032)]);
                        dataRow[StringResolver.sen(-1292149093)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292149093)]);
                        dataRow[StringResolver.sen(-1292193815)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292193815)]);
                        dataRow[StringResolver.sen(-1292764141)] = DataHelper.ToText(dataTable.Rows[i][StringResolver.sen(-1292764141)]);
                        this.outDetailTable.Rows.Add(dataRow);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Starts a new document, optionally after a yes/no prompt that shows the current document
    /// number. Saved, Modified and Opened all lead to a full ResetForm. In New mode nothing is
    /// reset.
    /// </summary>
    private void NewDocument(bool confirm)
    {
        string documentNumber = this.GetDocumentNumber();
        DataHelper.SetProgress(0);
        if (confirm && MessageBox.Show(string.Format(StringResolver.sen(-1292095410), documentNumber), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            return;
        }
        // ResetForm clears the posted box, so its value is saved and restored. Restoring true
        // raises CheckedChanged, which reloads the month's posted rows.
        bool @checked = this.postedCheck.Checked;
        if (this.editMode == DataHelper.EditMode.Saved)
        {
            this.editMode = DataHelper.EditMode.Saved;
            this.ApplyEditMode();
            this.ResetForm();
        }
        else
        {
            if (this.editMode == DataHelper.EditMode.Modified || this.editMode == DataHelper.EditMode.Opened)
            {
                this.editMode = DataHelper.EditMode.Saved;
                this.ApplyEditMode();
                this.ResetForm();
            }
        }
        this.postedCheck.Checked = @checked;
    }
    /// <summary>
    /// Both button handlers wrap their work in the application's wait indicator.
    /// </summary>
    private void SaveButton_Click(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        this.SaveOpname();
        DataHelper.EndWait();
    }
    private void NewButton_Click(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        this.NewDocument(true);
        DataHelper.EndWait();
    }
    private void CloseButton_Click(object sender, EventArgs e)
    {
        base.Close();
    }
    /// <summary>
    /// Queues removal of cost layers for every serial recorded against the row. Two keys are built
    /// per serial from the same resolved separator: serial plus detail row id, and serial plus
    /// source row id. For serial S1 with ids D and X, both S1-sep-D and S1-sep-X are removed. If
    /// Fill fails, nothing is queued.
    /// </summary>
    private void RestoreDetails(string rowId, ref BatchWriter batch)
    {
        string serialNumber = string.Empty;
        this.dataAccess.SetQuery(StringResolver.sen(-1291982467));
        this.dataAccess.AddParameter(StringResolver.sen(-1292021747), rowId);
        System.Data.DataTable dataTable = null;
        if (this.dataAccess.Fill(StringResolver.sen(-1292815181), ref dataTable, true) > 0)
        {
            return;
        }
        foreach (DataRow dataRow in dataTable.Rows)
        {
            serialNumber = DataHelper.ToText(dataRow[StringResolver.sen(-1292149093)]);
            string detailRowId = DataHelper.ToText(dataRow[StringResolver.sen(-1292813052)]);
            string sourceRowId = DataHelper.ToText(dataRow[StringResolver.sen(-1292234194)]);
            this.priceCalculator.DeleteCostLayer(serialNumber + StringResolver.sen(-1292815795) + detailRowId, DataHelper.ToText(dataRow[StringResolver.sen(-1292813033)]), DataHelper.ToText(dataRow[StringResolver.sen(-1292764032)]), ref batch);
            this.priceCalculator.DeleteCostLayer(serialNumber + StringResolver.sen(-1292815795) + sourceRowId, DataHelper.ToText(dataRow[StringResolver.sen(-1292813033)]), DataHelper.ToText(dataRow[StringResolver.sen(-1292764032)]), ref batch);
        }
    }
    /// <summary>
    /// Deletes the first selected row. For a posted row it also reverses its serials, stock, cost
    /// layers and journal, deletes it from the table, and rebuilds the document's journals as
    /// SaveOpname does. When nothing is selected, indexing the empty selection throws, and the
    /// handler returns.
    /// </summary>
    private void DeleteButton_Click(object sender, EventArgs e)
    {
        int selectedRow = -1;
        string itemCode = string.Empty;
        string rowId = string.Empty;
        string documentNumber = string.Empty;
        string itemType = string.Empty;
        decimal difference = default(decimal);
        string unit = string.Empty;
        string stockFlag = string.Empty;
        decimal originalDifference;
        try
        {
            selectedRow = this.gridView.GetSelectedRows()[0];
        }
        catch (System.Exception)
        {
            return;
        }
        itemCode = Convert.ToString(this.gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292764032)));
        rowId = Convert.ToString(this.gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292813052)));
        documentNumber = this.GetDocumentNumber();
        itemType = Convert.ToString(this.gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292658103)));
        difference = Convert.ToDecimal(this.gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292507606)));
        originalDifference = Convert.ToDecimal(this.gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1291986269)));
        unit = Convert.ToString(this.gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292764272)));
        stockFlag = Convert.ToString(this.gridView.GetRowCellValue(selectedRow, StringResolver.sen(-1292806155)));
        if (itemCode.Equals(string.Empty))
        {
            return;
        }
        // A positive-difference row of this item type is refused with a message when
        // GetDetailState returns 2 for it.
        if (itemType.Equals(StringResolver.sen(-1292826780)) && difference > 0m && this.priceCalculator.GetDetailState(documentNumber, itemCode, rowId, this.transactionType) == 2)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190641), itemCode), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // A positive difference is also refused, without a message, when CheckStockReversal
        // reports anything other than 0 for the document.
        if (difference > 0m && this.priceCalculator.CheckStockReversal(string.Empty, documentNumber, this.transactionType, string.Empty) != 0)
        {
            return;
        }
        if (MessageBox.Show(string.Format(StringResolver.sen(-1292095436), itemCode), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            // The grid row is removed from the bound table as soon as the user confirms, before
            // the batch is built or committed.
            this.gridView.DeleteRow(selectedRow);
            BatchWriter batch = new BatchWriter();
            string errorText = string.Empty;
            // Local detail rows for this row id are dropped in every case. The server-side serial
            // reversals are queued only when the posted box is ticked.
            if (itemType.Equals(StringResolver.sen(-1292826780)))
            {
                if (difference > 0m)
                {
                    Messages.RemoveRows(this.inDetailTable, rowId);
                    if (this.postedCheck.Checked)
                    {
                        this.priceCalculator.RemoveStockIn(documentNumber, itemCode, rowId, this.transactionType, ref batch);
                    }
                }
                else
                {
                    if (difference < 0m)
                    {
                        Messages.RemoveRows(this.outDetailTable, rowId);
                        if (this.postedCheck.Checked)
                        {
                            this.priceCalculator.RemoveStockOut(documentNumber, rowId, this.transactionType, StringResolver.sen(-1292826780), ref batch);
                        }
                    }
                }
            }
            if (this.postedCheck.Checked)
            {
                this.defaultOptions.DeleteJournal(rowId, ref batch);
                // Stock is reversed by the negated original difference, so an original +5 posts -5
                // and an original -3 posts +3. The current difference still picks which reversal
                // branch runs.
                this.priceCalculator.PostStock(itemCode, this.warehouseCombo.Text, unit, decimal.MinusOne * originalDifference, 1m, stockFlag, false, ref batch);
                if (difference > 0m)
                {
                    this.priceCalculator.ReversePosting(string.Empty, documentNumber, this.transactionType, PriceCalculator.PostingFlag.Delete, ref batch);
                }
                else
                {
                    if (difference < 0m)
                    {
                        this.RestoreDetails(rowId, ref batch);
                        this.priceCalculator.DeleteCostLayer(rowId, documentNumber, itemCode, ref batch);
                    }
                }
                // The count row itself is deleted by its id in the same batch as its reversals, so
                // they commit together.
                batch.Begin(BatchWriter.BatchOperation.Delete, this.tableName);
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), rowId, string.Empty);
                batch.EndStatement();
            }
            int result = batch.Commit(out errorText);
            batch = null;
            // Journals are rebuilt only after the first batch succeeded and only for posted rows.
            // Numbering then restarts from 0 as in SaveOpname.
            if (result == 0 && this.postedCheck.Checked)
            {
                batch = new BatchWriter();
                string description = StringResolver.sen(-1292094481) + documentNumber;
                this.defaultOptions.DeleteJournal(documentNumber + StringResolver.sen(-1292787851), ref batch);
                this.PostJournal(ref batch, description, StringResolver.sen(-1292813270), StringResolver.sen(-1292826764), StringResolver.sen(-1292787851), this.dateEdit.DateTime);
                this.defaultOptions.DeleteJournal(documentNumber + StringResolver.sen(-1292788691), ref batch);
                this.PostJournal(ref batch, description, StringResolver.sen(-1292813270), StringResolver.sen(-1292826844), StringResolver.sen(-1292788691), this.dateEdit.DateTime);
                result = batch.Commit(out errorText);
                batch = null;
                this.journalLine = 0;
            }
            if (result == 0)
            {
                AuditLog.Write(AuditLog.AuditAction.StockCount, this.transactionType, StringResolver.sen(-1292095002), string.Empty, rowId, AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion);
                return;
            }
            DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292094981), new object[0]), errorText);
        }
    }
    /// <summary>
    /// Opens the serial detail dialog for the selected row. Cell reads stop at the first failure,
    /// and fields read after it keep their defaults. An empty code or the cost-layer item type only
    /// shows a message, and a zero difference shows another.
    /// </summary>
    private void DetailButton_Click(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        string rowId = string.Empty;
        string unit = string.Empty;
        string itemType = string.Empty;
        string status = string.Empty;
        decimal difference = default(decimal);
        decimal quantity = default(decimal);
        decimal unitCost = default(decimal);
        bool isComplete = false;
        try
        {
            rowHandle = this.gridView.GetSelectedRows()[0];
            itemCode = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            rowId = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
            unit = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764272)).ToString();
            itemType = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292658103)).ToString();
            difference = (decimal)this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292507606));
            status = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();
            unitCost = (decimal)this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764389));
        }
        catch (System.Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190666), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (itemType.Equals(StringResolver.sen(-1292826732)))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190243), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        decimal expectedCount = default(decimal);
        decimal detailCount = 0m;
        // Completeness is computed as in ValidateDetailCounts, but in decimal: |difference| times
        // the int-converted unit factor must equal the detail row count. Other item types leave
        // isComplete false.
        if (itemType.Equals(StringResolver.sen(-1292826780)))
        {
            expectedCount = difference;
            if (expectedCount > 0m)
            {
                detailCount = (decimal)this.CountInDetails(rowId);
            }
            else
            {
                if (expectedCount < 0m)
                {
                    detailCount = (decimal)this.CountOutDetails(rowId);
                }
                else
                {
                    detailCount = 0m;
                }
            }
            expectedCount = Math.Abs(expectedCount);
            decimal factor = this.priceCalculator.ConvertQuantity(itemCode, unit, 1m);
            expectedCount *= Convert.ToInt32(factor);
            if (expectedCount == detailCount)
            {
                isComplete = true;
            }
        }
        // The in-side dialog gets the quantity converted to base units and a per-base-unit price.
        // That price comes from PerBaseUnit of the row's unit cost and the factor returned by sey,
        // and the dialog edits inDetailTable directly.
        if (difference > 0m)
        {
            quantity = this.priceCalculator.ConvertQuantity(itemCode, unit, difference);
            decimal unitFactor = this.priceCalculator.sey(itemCode, unit);
            decimal unitPrice = this.priceCalculator.PerBaseUnit(unitCost, unitFactor);
            EntryDialog entryDialog = new EntryDialog(itemCode, rowId, null, quantity, this.transactionType, status, unitPrice, this.inDetailTable);
            // Rows with the loaded status open restricted: an incomplete set disables the action
            // buttons, and a complete set disables entry instead.
            if (status.Equals(StringResolver.sen(-1292794809)))
            {
                if (!isComplete)
                {
                    entryDialog.DisableActionButtons();
                }
                else
                {
                    entryDialog.DisableEntryControls();
                }
            }
            entryDialog.ShowEntry();
            // MarkModified runs only when the dialog reports a commit, so browsing details leaves
            // the mode unchanged.
            if (entryDialog.HasCommitted())
            {
                this.MarkModified();
                return;
            }
        }
        else
        {
            // The out-side dialog works on outDetailTable and picks from stockDetailTable, with
            // the hidden branch text as its initial search text.
            if (difference < 0m)
            {
                quantity = this.priceCalculator.ConvertQuantity(itemCode, unit, Math.Abs(difference));
                DetailForm2 detailForm = new DetailForm2(itemCode, rowId, (string)null, this.GetDocumentNumber(), quantity, this.transactionType, status, this.outDetailTable, this.stockDetailTable);
                if (status.Equals(StringResolver.sen(-1292794809)))
                {
                    if (!isComplete)
                    {
                        detailForm.DisableActionButtons();
                    }
                    else
                    {
                        detailForm.ShowRemoveMode();
                    }
                }
                detailForm.SetSearchText(this.branchEdit.Text);
                detailForm.ShowDialog();
                if (detailForm.HasCommitted())
                {
                    this.MarkModified();
                    return;
                }
            }
            else
            {
                MessageBox.Show(string.Format(StringResolver.sen(-1292102023), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }
    }
    /// <summary>
    /// Sets which columns can be edited and whether the detail button is enabled, based on the
    /// first selected row. When nothing is selected, indexing the selection throws, and rowHandle
    /// stays -1.
    /// </summary>
    private void GridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        string itemType = string.Empty;
        string status = string.Empty;
        try
        {
            rowHandle = this.gridView.GetSelectedRows()[0];
            if (rowHandle >= 0)
            {
                itemCode = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
                itemType = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292658103)).ToString();
            }
        }
        catch (System.Exception)
        {
        }
        try
        {
            if (rowHandle >= 0)
            {
                status = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();
            }
        }
        catch (System.Exception)
        {
        }
        // With the posted box clear, a negative handle (no real row) unlocks code and quantity. A
        // row with the entry status allows only the quantity, and any other status locks both.
        // With the box ticked, both are locked.
        if (!this.postedCheck.Checked)
        {
            if (rowHandle < 0)
            {
                this.colItemCode.OptionsColumn.AllowEdit = true;
                this.colPhysicalQty.OptionsColumn.AllowEdit = true;
            }
            else
            {
                if (!status.Equals(StringResolver.sen(-1292793909)))
                {
                    this.colItemCode.OptionsColumn.AllowEdit = false;
                    this.colPhysicalQty.OptionsColumn.AllowEdit = false;
                }
                else
                {
                    this.colItemCode.OptionsColumn.AllowEdit = false;
                    this.colPhysicalQty.OptionsColumn.AllowEdit = true;
                }
            }
        }
        else
        {
            this.colItemCode.OptionsColumn.AllowEdit = false;
            this.colPhysicalQty.OptionsColumn.AllowEdit = false;
        }
        // Only rows with a code of the serial item type enable the detail button. Whenever a code
        // exists, the code column ends up locked regardless of the branches above.
        if (itemCode.Equals(string.Empty))
        {
            this.detailButton.Enabled = false;
            return;
        }
        if (itemType.Equals(StringResolver.sen(-1292826780)))
        {
            this.detailButton.Enabled = true;
        }
        else
        {
            this.detailButton.Enabled = false;
        }
        this.colItemCode.OptionsColumn.AllowEdit = false;
    }
    /// <summary>
    /// Reacts to two columns. A new item code fills the rest of the row from itemLookup and a fresh
    /// stock query. A new physical quantity recomputes difference and value and resyncs the serial
    /// details. Every change, to any column, ends in MarkModified.
    /// </summary>
    private void GridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        string rowId = string.Empty;
        string itemType = string.Empty;
        decimal difference = default(decimal);
        object value = e.Value;
        string status = string.Empty;
        try
        {
            status = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (System.Exception)
        {
        }
        if (e.Column.FieldName.Equals(StringResolver.sen(-1292764032)))
        {
            string itemCode = this.itemLookup.GetItemCode();
            string itemName = this.itemLookup.GetName();
            string unit = this.itemLookup.GetUnit();
            itemType = this.itemLookup.GetItemType();
            decimal unitCost = this.itemLookup.GetPrice();
            this.itemLookup.GetItemId();
            string stockFlag = this.itemLookup.GetCategory();
            this.itemLookup.GetItemCode();
            // The cost taken from the lookup is replaced by the value sey returns for the item,
            // its unit, AppSettings.BaseCurrency and a factor of 1.
            unitCost = this.priceCalculator.sey(itemCode, unit, AppSettings.BaseCurrency, 1m);
            decimal openingStock;
            decimal stockIn;
            decimal stockOut;
            decimal systemStock;
            this.GetStockPosition(itemCode, out openingStock, out stockIn, out stockOut, out systemStock);
            this.itemCounter++;
            // The row id is built from the warehouse, a resolved separator, the item code, a
            // second separator, the current tick count and the machine name. The tick count keeps
            // ids for the same item on the same machine distinct.
            string[] parts = new string[7];
            parts[0] = this.warehouseCombo.Text;
            parts[1] = StringResolver.sen(-1292815795);
            parts[2] = itemCode;
            parts[3] = StringResolver.sen(-1292822648);
            parts[4] = DateTime.Now.Ticks.ToString();
            parts[5] = StringResolver.sen(-1292822648);
            parts[6] = DataHelper.GetMachineName();
            string newRowId = string.Concat(parts);
            // Only a row without a status gets the entry status, so a status set earlier is kept.
            if (status.Equals(string.Empty))
            {
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
            }
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), newRowId);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), itemName);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292883443), this.warehouseCombo.EditValue);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764272), unit);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1291986303), openingStock);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292343759), stockIn);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292343775), stockOut);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292507638), systemStock);
            // The physical count starts equal to the system count, so a new row's difference and
            // value start at 0 until the user changes the physical quantity.
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292507621), systemStock);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292507606), 0);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1291986269), 0);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764389), unitCost);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292878778), 0);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813003), this.dateEdit.DateTime);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), itemType);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292806155), stockFlag);
            this.colItemCode.OptionsColumn.AllowEdit = false;
        }
        else
        {
            if (e.Column.FieldName.Equals(StringResolver.sen(-1292507621)))
            {
                try
                {
                    decimal physicalQty = Convert.ToDecimal(value);
                    rowId = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052)).ToString();
                    decimal previousDifference = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292507606)));
                    decimal systemQty = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292507638)));
                    // Difference is physical minus system, and value is unit cost times its
                    // absolute size. For system 40, physical 37 and cost 8, the difference is -3
                    // and the value is 24.
                    difference = physicalQty - systemQty;
                    decimal unitCost = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764389)));
                    decimal totalValue = unitCost * Math.Abs(difference);
                    this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292878778), totalValue);
                    this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292507606), difference);
                    // Any status other than the entry status is changed to a third value once the
                    // quantity is edited.
                    if (!status.Equals(StringResolver.sen(-1292793909)))
                    {
                        this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                    }
                    itemType = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103)).ToString();
                    if (itemType.Equals(StringResolver.sen(-1292826780)))
                    {
                        // When the sign changes, the detail rows of the old side are dropped.
                        // Negative to zero or positive clears out-side rows, and positive to zero
                        // or negative clears in-side rows. A row that stays on the same side keeps
                        // its details.
                        if (previousDifference < 0m)
                        {
                            if (difference >= 0m)
                            {
                                Messages.RemoveRows(this.outDetailTable, rowId);
                            }
                        }
                        else
                        {
                            if (previousDifference > 0m)
                            {
                                if (difference <= 0m)
                                {
                                    Messages.RemoveRows(this.inDetailTable, rowId);
                                }
                            }
                        }
                    }
                    // The saved serial rows for the new side are then appended from the server.
                    // Any exception in this block is swallowed, leaving the row as far as it got.
                    if (itemType.Equals(StringResolver.sen(-1292826780)))
                    {
                        if (difference > 0m)
                        {
                            this.LoadDetails(rowId, StringResolver.sen(-1292787851));
                        }
                        else
                        {
                            if (difference < 0m)
                            {
                                this.LoadDetails(rowId, StringResolver.sen(-1292788691));
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }
        this.MarkModified();
    }
    /// <summary>
    /// Runs only when the row has an item code. If the focused column is the warehouse column, the
    /// system quantity is set to 0 and the difference becomes the physical quantity, so physical 12
    /// gives difference 12.
    /// </summary>
    private void GridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
    {
        string itemCode = string.Empty;
        string fieldName = string.Empty;
        try
        {
            itemCode = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            fieldName = this.gridView.FocusedColumn.FieldName;
        }
        catch (System.Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            return;
        }
        if (fieldName.Equals(StringResolver.sen(-1292883443)))
        {
            decimal systemQty = 0m;
            decimal difference = Convert.ToDecimal(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292507621))) - systemQty;
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292507638), systemQty);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292507606), difference);
        }
        this.MarkModified();
    }
    /// <summary>
    /// A row without an item code is refused. GridView_InvalidRowException suppresses the grid's
    /// own error, so the refusal shows only as the row staying in edit.
    /// </summary>
    private void GridView_ValidateRow(object sender, ValidateRowEventArgs e)
    {
        string itemType = string.Empty;
        string itemCode = string.Empty;
        try
        {
            itemType = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103)));
            itemCode = Convert.ToString(this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
        }
        catch (System.Exception)
        {
        }
        if (itemCode.Equals(string.Empty))
        {
            SendKeys.Send(StringResolver.sen(-1292794871));
            e.Valid = false;
        }
        this.SetRowEditable(true);
        // A negative handle is the new-item row, where the code must stay editable for the next
        // entry.
        if (e.RowHandle < 0)
        {
            this.colItemCode.OptionsColumn.AllowEdit = true;
        }
        // A row refused above stays new for the item code typed next.
        if (e.Valid)
        {
            this.isNewRow = false;
        }
    }
    /// <summary>
    /// Resolves a typed item code through uxx, which also fills the barcode, name, unit, cost, type
    /// and stock flag. Other columns pass through untouched, and an empty input is accepted without
    /// a lookup.
    /// </summary>
    private void GridView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
        string fieldName = string.Empty;
        string input = string.Empty;
        string itemCode = string.Empty;
        string barcode = string.Empty;
        string itemName = string.Empty;
        string unit = string.Empty;
        string itemType = string.Empty;
        string stockFlag = string.Empty;
        decimal cost = default(decimal);
        try
        {
            fieldName = this.gridView.FocusedColumn.FieldName;
        }
        catch (System.Exception)
        {
        }
        if (fieldName.Equals(StringResolver.sen(-1292764032)))
        {
            try
            {
                input = e.Value.ToString().Trim();
            }
            catch (System.Exception)
            {
            }
            if (input.ToString().Equals(string.Empty))
            {
                return;
            }
            // Codes are accepted only on a new row. Changing the code of an existing row is
            // refused with Messages.uyx.
            if (!this.isNewRow)
            {
                e.ErrorText = Messages.uyx;
                e.Valid = false;
                return;
            }
            int found = this.detailSource.uxx(input, ref itemCode, ref barcode, ref itemName, ref unit, ref cost, ref itemType, ref stockFlag, DataHelper.InputMode.Default);
            // A return of 0 or 1 counts as found and loads itemLookup for
            // GridView_CellValueChanged. The unit is then overwritten with the item's base unit
            // from GetBaseUnit.
            if (found == 0 || found == 1)
            {
                this.itemLookup.SetItemCode(itemCode);
                this.itemLookup.SetItemId(barcode);
                this.itemLookup.SetName(itemName);
                this.itemLookup.SetUnit(unit);
                this.itemLookup.SetItemType(itemType);
                this.itemLookup.SetPrice(cost);
                this.itemLookup.SetCategory(stockFlag);
                this.itemLookup.SetUnit(this.priceCalculator.GetBaseUnit(itemCode));
                // An item already in the grid shows a message and marks the value invalid. The
                // code below still writes the resolved code into e.Value afterwards while Valid
                // stays false.
                if (DataHelper.ContainsValue(this.opnameTable, StringResolver.sen(-1292764032), itemCode))
                {
                    MessageBox.Show(string.Format(StringResolver.sen(-1292095069), itemCode), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    SendKeys.Send(StringResolver.sen(-1292794871));
                    SendKeys.Send(StringResolver.sen(-1292794871));
                    e.Value = null;
                    e.Valid = false;
                }
                // Both found results end by replacing the typed input with the resolved item code.
                if (found == 0)
                {
                    e.Value = itemCode;
                    return;
                }
                e.Value = itemCode;
                return;
            }
            // Any other lookup result clears the value and refuses it with Messages.uys.
            SendKeys.Send(StringResolver.sen(-1292794871));
            SendKeys.Send(StringResolver.sen(-1292794871));
            e.ErrorText = Messages.uys;
            e.Value = null;
            e.Valid = false;
        }
    }
    /// <summary>
    /// Fires every 1000 ms, as set in InitializeComponent, and shows the current time in a resolved
    /// format.
    /// </summary>
    private void ClockTimer_Tick(object sender, EventArgs e)
    {
        this.timeEdit.Text = DateTime.Now.ToString(StringResolver.sen(-1292800089));
    }
    /// <summary>
    /// Closing is blocked while detail counts mismatch, whatever the mode. In Modified or New mode
    /// the user is asked to save. Yes saves and still cancels the close, so the form stays open.
    /// Cancel keeps it open. No resets the screen without a prompt and lets it close.
    /// </summary>
    private void Form_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (this.ValidateDetailCounts() == 1)
        {
            e.Cancel = true;
            return;
        }
        if (this.editMode == DataHelper.EditMode.Modified || this.editMode == DataHelper.EditMode.New)
        {
            DialogResult dialogResult = MessageBox.Show(StringResolver.sen(-1292102081), AppInfo.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                this.SaveOpname();
                e.Cancel = true;
                return;
            }
            if (dialogResult == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            if (dialogResult == DialogResult.No)
            {
                this.NewDocument(false);
            }
        }
        DataHelper.SetStatus(Messages.uzh);
    }
    private void PrintButton_Click(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Only the warehouse stock list is reloaded. Rows already in the grid keep quantities fetched
    /// for the previous warehouse.
    /// </summary>
    private void WarehouseCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.LoadStockDetails(null);
        this.MarkModified();
    }
    /// <summary>
    /// Form-level shortcuts, active only while KeyPreview is on. Enter sends a resolved key string.
    /// PageDown moves focus into the grid, or from the grid to the delete button. Ctrl+End closes.
    /// F11 saves and F12 starts a new document, each only if its button is enabled, and Ctrl+P
    /// prints when enabled.
    /// </summary>
    private void Form_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            SendKeys.Send(StringResolver.sen(-1292820178));
        }
        switch (e.KeyCode)
        {
            case Keys.Next:
                if (!this.gridControl.Focused)
                {
                    this.gridControl.Focus();
                    return;
                }
                this.deleteButton.Focus();
                return;
            case Keys.End:
                if (!e.Control)
                {
                    return;
                }
                this.CloseButton_Click(null, null);
                return;
            case Keys.F11:
                e.Handled = true;
                if (this.saveButton.Enabled)
                {
                    this.SaveButton_Click(null, null);
                }
                return;
            case Keys.F12:
                e.Handled = true;
                if (this.newButton.Enabled)
                {
                    this.NewButton_Click(null, null);
                }
                return;
            case Keys.P:
                if (!e.Control || !this.printButton.Enabled)
                {
                    return;
                }
                this.PrintButton_Click(null, null);
                return;
            default:
                return;
        }
    }
    /// <summary>
    /// While the grid has focus, KeyPreview is off, so this handler forwards every key except
    /// Delete to Form_KeyDown. Delete runs the row delete.
    /// </summary>
    private void GridControl_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode != Keys.Delete)
        {
            this.Form_KeyDown(sender, e);
            return;
        }
        this.DeleteButton_Click(null, null);
    }
    /// <summary>
    /// Turning KeyPreview off keeps form shortcuts from seeing keys typed into grid cells.
    /// GridControl_Leave turns it back on.
    /// </summary>
    private void GridControl_Enter(object sender, EventArgs e)
    {
        base.KeyPreview = false;
        DataHelper.SetStatus(Messages.uzx);
    }
    private void GridControl_Leave(object sender, EventArgs e)
    {
        base.KeyPreview = true;
    }
    private void AccountLookUp_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vat);
    }
    private void DeleteButton_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }
    private void DetailButton_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }
    private void SaveButton_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }
    private void NewButton_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }
    private void CloseButton_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }
    /// <summary>
    /// NoAction keeps a refused row in edit without the grid's default error message.
    /// </summary>
    private void GridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }
    /// <summary>
    /// A negative handle is the new-item row. The first time it is initialised, isNewRow becomes
    /// true so GridView_ValidatingEditor will accept a code. Any other handle clears the flag.
    /// </summary>
    private void GridView_InitNewRow(object sender, InitNewRowEventArgs e)
    {
        string fieldName = string.Empty;
        fieldName = this.gridView.FocusedColumn.FieldName;
        if (e.RowHandle < 0)
        {
            if (!this.isNewRow)
            {
                if (fieldName.Equals(StringResolver.sen(-1292764032)))
                {
                    this.SetRowEditable(false);
                }
                this.isNewRow = true;
                return;
            }
        }
        else
        {
            this.isNewRow = false;
        }
    }
    private void GridView_RowUpdated(object sender, RowObjectEventArgs e)
    {
    }
    /// <summary>
    /// Rows with the loaded status are painted YellowGreen. New or edited rows keep the default
    /// colour.
    /// </summary>
    private void GridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
        int rowHandle = e.RowHandle;
        string status = string.Empty;
        try
        {
            if (rowHandle >= 0)
            {
                status = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();
            }
        }
        catch (System.Exception)
        {
        }
        if (status.Equals(StringResolver.sen(-1292794809)))
        {
            e.Appearance.BackColor = Color.YellowGreen;
        }
    }
    /// <summary>
    /// Ticking the box loads the month's posted rows and disables save. Clearing it empties the
    /// grid, restores the entry layout and enables save. The detail tables are not cleared here.
    /// </summary>
    private void PostedCheck_CheckedChanged(object sender, EventArgs e)
    {
        if (this.postedCheck.Checked)
        {
            this.LoadPostedData(this.GetDocumentNumber());
            this.saveButton.Enabled = false;
            return;
        }
        this.opnameTable.Rows.Clear();
        this.ApplyColumnLayout();
        this.saveButton.Enabled = true;
    }
    /// <summary>
    /// Before the box changes, unsaved work in Modified or New mode prompts the user. Yes saves and
    /// lets the change go ahead, even if the save did not complete. Cancel cancels the toggle. No
    /// discards the changes. In every case that is not cancelled, the grid rows are cleared.
    /// </summary>
    private void PostedCheck_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
    {
        if (this.editMode == DataHelper.EditMode.Modified || this.editMode == DataHelper.EditMode.New)
        {
            DialogResult dialogResult = MessageBox.Show(StringResolver.sen(-1292102081), AppInfo.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                this.SaveOpname();
            }
            else
            {
                if (dialogResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }
        this.opnameTable.Rows.Clear();
    }
    /// <summary>
    /// The document number follows the date, so a date change updates the labels and, in posted
    /// view, reloads that month's rows.
    /// </summary>
    private void DateEdit_EditValueChanged(object sender, EventArgs e)
    {
        this.UpdatePeriodLabels();
        if (this.postedCheck.Checked)
        {
            this.LoadPostedData(this.GetDocumentNumber());
        }
    }
    private void GridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }
    /// <summary>
    /// The code column is editable only on the new-item row, which has a negative handle; focusing
    /// any existing row locks it.
    /// </summary>
    private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        if (e.FocusedRowHandle < 0)
        {
            this.colItemCode.OptionsColumn.AllowEdit = true;
            return;
        }
        this.colItemCode.OptionsColumn.AllowEdit = false;
    }
    /// <summary>
    /// Normalises values as editors are assigned. A non-positive value in the first named column
    /// becomes its absolute value, with 0 raised to 1: -3 gives 3 and 0 gives 1. A negative value
    /// in either of the other two named columns becomes its absolute value. Positive values, null
    /// and DBNull are left alone.
    /// </summary>
    private void GridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
        string fieldName = e.Column.FieldName;
        int rowHandle = e.RowHandle;
        object cellValue = e.CellValue;
        if (cellValue == null)
        {
            return;
        }
        if (cellValue == DBNull.Value)
        {
            return;
        }
        if (fieldName.Equals(StringResolver.sen(-1292803198)))
        {
            decimal quantity = default(decimal);
            quantity = Convert.ToDecimal(cellValue);
            if (quantity <= 0m)
            {
                quantity = Math.Abs(quantity);
                if (quantity == 0m)
                {
                    quantity = 1m;
                }
                this.gridView.SetRowCellValue(rowHandle, fieldName, quantity);
                return;
            }
        }
        else
        {
            if (fieldName.Equals(StringResolver.sen(-1292764141)) || fieldName.Equals(StringResolver.sen(-1292874886)))
            {
                decimal amount = default(decimal);
                amount = Convert.ToDecimal(cellValue);
                if (amount < 0m)
                {
                    amount = Math.Abs(amount);
                    this.gridView.SetRowCellValue(rowHandle, fieldName, amount);
                    return;
                }
            }
        }
    }
    /// <summary>
    /// Stops with the same warehouse message as GetStockPosition when no warehouse is chosen.
    /// </summary>
    private void ImportButton_Click(object sender, EventArgs e)
    {
        if (this.warehouseCombo.Text.ToString().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.sen(-1291982599), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.warehouseCombo.Focus();
            return;
        }
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the layout: a grid filling the middle between a top panel and a bottom panel. The top
    /// panel holds date, account, warehouse, the posted box and user and time fields. The bottom
    /// panel holds delete, detail and action buttons. Multi-select is on, but handlers only use the
    /// first selected row. The hidden branch field supplies the branch for journal lines, the print
    /// button starts invisible, and the form starts with KeyPreview on and the clock timer running.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(VoucherEntryForm));
        this.detailButton = new SimpleButton();
        this.branchEdit = new TextEdit();
        this.deleteButton = new SimpleButton();
        this.userEdit = new TextEdit();
        this.timeEdit = new TextEdit();
        this.gridControl = new GridControl();
        this.gridView = new GridView();
        this.colId = new GridColumn();
        this.colStatus = new GridColumn();
        this.colItemType = new GridColumn();
        this.colStockFlag = new GridColumn();
        this.colItemCode = new GridColumn();
        this.itemCodeEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colItemName = new GridColumn();
        this.colUnit = new GridColumn();
        this.colWarehouse = new GridColumn();
        this.colDate = new GridColumn();
        this.colOpeningStock = new GridColumn();
        this.colStockIn = new GridColumn();
        this.colStockOut = new GridColumn();
        this.colSystemQty = new GridColumn();
        this.colPhysicalQty = new GridColumn();
        this.quantityEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colDifference = new GridColumn();
        this.colUnitCost = new GridColumn();
        this.colTotalValue = new GridColumn();
        this.colOriginalDifference = new GridColumn();
        this.buttonPanel = new PanelControl();
        this.importButton = new SimpleButton();
        this.printButton = new SimpleButton();
        this.newButton = new SimpleButton();
        this.closePanel = new Panel();
        this.closeButton = new SimpleButton();
        this.saveButton = new SimpleButton();
        this.spareGridView = new GridView();
        this.clockTimer = new Timer(this.components);
        this.bottomPanel = new Panel();
        this.bottomRightPanel = new Panel();
        this.topPanel = new Panel();
        this.warehouseLabel = new LabelControl();
        this.warehouseCombo = new ComboBoxEdit();
        this.periodLabel = new LabelControl();
        this.dateEdit = new DateEdit();
        this.dateLabel = new LabelControl();
        this.postedCheck = new CheckEdit();
        this.accountLabel = new LabelControl();
        this.accountLookUp = new LookUpEdit();
        this.infoPanel = new Panel();
        this.userLabel = new LabelControl();
        this.timeLabel = new LabelControl();
        ((ISupportInitialize)this.branchEdit.Properties).BeginInit();
        ((ISupportInitialize)this.userEdit.Properties).BeginInit();
        ((ISupportInitialize)this.timeEdit.Properties).BeginInit();
        ((ISupportInitialize)this.gridControl).BeginInit();
        ((ISupportInitialize)this.gridView).BeginInit();
        ((ISupportInitialize)this.itemCodeEditor).BeginInit();
        ((ISupportInitialize)this.quantityEditor).BeginInit();
        ((ISupportInitialize)this.buttonPanel).BeginInit();
        this.buttonPanel.SuspendLayout();
        this.closePanel.SuspendLayout();
        ((ISupportInitialize)this.spareGridView).BeginInit();
        this.bottomPanel.SuspendLayout();
        this.topPanel.SuspendLayout();
        ((ISupportInitialize)this.warehouseCombo.Properties).BeginInit();
        ((ISupportInitialize)this.dateEdit.Properties.VistaTimeProperties).BeginInit();
        ((ISupportInitialize)this.dateEdit.Properties).BeginInit();
        ((ISupportInitialize)this.postedCheck.Properties).BeginInit();
        ((ISupportInitialize)this.accountLookUp.Properties).BeginInit();
        this.infoPanel.SuspendLayout();
        base.SuspendLayout();
        this.detailButton.Location = new Point(90, 6);
        this.detailButton.Name = StringResolver.sen(-1292191360);
        this.detailButton.Size = new Size(81, 23);
        this.detailButton.TabIndex = 1;
        this.detailButton.TabStop = false;
        this.detailButton.Text = StringResolver.sen(-1292576022);
        this.detailButton.Click += this.DetailButton_Click;
        this.detailButton.Enter += this.DetailButton_Enter;
        this.branchEdit.Location = new Point(62, 58);
        this.branchEdit.Name = StringResolver.sen(-1292800899);
        this.branchEdit.Size = new Size(30, 20);
        this.branchEdit.TabIndex = 4;
        this.branchEdit.Visible = false;
        this.deleteButton.Location = new Point(5, 6);
        this.deleteButton.Name = StringResolver.sen(-1292794851);
        this.deleteButton.Size = new Size(81, 23);
        this.deleteButton.TabIndex = 0;
        this.deleteButton.TabStop = false;
        this.deleteButton.Text = StringResolver.sen(-1292095150);
        this.deleteButton.Click += this.DeleteButton_Click;
        this.deleteButton.Enter += this.DeleteButton_Enter;
        this.userEdit.Enabled = false;
        this.userEdit.Location = new Point(62, 32);
        this.userEdit.Name = StringResolver.sen(-1292800983);
        this.userEdit.Size = new Size(63, 20);
        this.userEdit.TabIndex = 3;
        this.timeEdit.Enabled = false;
        this.timeEdit.Location = new Point(62, 9);
        this.timeEdit.Name = StringResolver.sen(-1292800963);
        this.timeEdit.Size = new Size(63, 20);
        this.timeEdit.TabIndex = 1;
        this.gridControl.Dock = DockStyle.Fill;
        this.gridControl.Location = new Point(0, 95);
        this.gridControl.MainView = this.gridView;
        this.gridControl.Name = StringResolver.sen(-1292807545);
        this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
        {
            this.itemCodeEditor,
            this.quantityEditor
        });
        this.gridControl.Size = new Size(832, 255);
        this.gridControl.TabIndex = 1;
        this.gridControl.ViewCollection.AddRange(new BaseView[]
        {
            this.gridView
        });
        this.gridControl.Enter += this.GridControl_Enter;
        this.gridControl.KeyDown += this.GridControl_KeyDown;
        this.gridControl.Leave += this.GridControl_Leave;
        this.gridView.AppearancePrint.GroupRow.BackColor = Color.White;
        this.gridView.AppearancePrint.GroupRow.Options.UseBackColor = true;
        this.gridView.Columns.AddRange(new GridColumn[]
        {
            this.colId,
            this.colStatus,
            this.colItemType,
            this.colStockFlag,
            this.colItemCode,
            this.colItemName,
            this.colUnit,
            this.colWarehouse,
            this.colDate,
            this.colOpeningStock,
            this.colStockIn,
            this.colStockOut,
            this.colSystemQty,
            this.colPhysicalQty,
            this.colDifference,
            this.colUnitCost,
            this.colTotalValue,
            this.colOriginalDifference
        });
        this.gridView.GridControl = this.gridControl;
        this.gridView.Name = StringResolver.sen(-1292807544);
        this.gridView.OptionsNavigation.AutoMoveRowFocus = false;
        this.gridView.OptionsNavigation.UseTabKey = false;
        this.gridView.OptionsSelection.MultiSelect = true;
        this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.gridView.CustomDrawCell += this.GridView_CustomDrawCell;
        this.gridView.CustomRowCellEdit += this.GridView_CustomRowCellEdit;
        this.gridView.PopupMenuShowing += this.GridView_PopupMenuShowing;
        this.gridView.SelectionChanged += this.GridView_SelectionChanged;
        this.gridView.InitNewRow += this.GridView_InitNewRow;
        this.gridView.FocusedRowChanged += this.GridView_FocusedRowChanged;
        this.gridView.CellValueChanged += this.GridView_CellValueChanged;
        this.gridView.CellValueChanging += this.GridView_CellValueChanging;
        this.gridView.InvalidRowException += this.GridView_InvalidRowException;
        this.gridView.ValidateRow += this.GridView_ValidateRow;
        this.gridView.RowUpdated += this.GridView_RowUpdated;
        this.gridView.ValidatingEditor += this.GridView_ValidatingEditor;
        this.colId.Caption = StringResolver.sen(-1292794530);
        this.colId.FieldName = StringResolver.sen(-1292813052);
        this.colId.Name = StringResolver.sen(-1292794514);
        this.colId.Visible = true;
        this.colId.VisibleIndex = 11;
        this.colId.Width = 60;
        this.colStatus.Caption = StringResolver.sen(-1292794500);
        this.colStatus.FieldName = StringResolver.sen(-1292789343);
        this.colStatus.Name = StringResolver.sen(-1292794609);
        this.colStatus.Width = 30;
        this.colItemType.Caption = StringResolver.sen(-1292658103);
        this.colItemType.FieldName = StringResolver.sen(-1292658103);
        this.colItemType.Name = StringResolver.sen(-1292191485);
        this.colItemType.Width = 66;
        this.colStockFlag.Caption = StringResolver.sen(-1292819850);
        this.colStockFlag.FieldName = StringResolver.sen(-1292806155);
        this.colStockFlag.Name = StringResolver.sen(-1292191469);
        this.colItemCode.AppearanceHeader.Options.UseTextOptions = true;
        this.colItemCode.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colItemCode.Caption = StringResolver.sen(-1292886590);
        this.colItemCode.ColumnEdit = this.itemCodeEditor;
        this.colItemCode.FieldName = StringResolver.sen(-1292764032);
        this.colItemCode.Name = StringResolver.sen(-1292886574);
        this.colItemCode.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colItemCode.OptionsFilter.AllowAutoFilter = false;
        this.colItemCode.OptionsFilter.AllowFilter = false;
        this.colItemCode.Visible = true;
        this.colItemCode.VisibleIndex = 0;
        this.colItemCode.Width = 58;
        this.itemCodeEditor.AutoHeight = false;
        this.itemCodeEditor.Name = StringResolver.sen(-1292874846);
        this.colItemName.AppearanceHeader.Options.UseTextOptions = true;
        this.colItemName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colItemName.Caption = StringResolver.sen(-1292807592);
        this.colItemName.FieldName = StringResolver.sen(-1292782629);
        this.colItemName.Name = StringResolver.sen(-1292792039);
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
        this.colUnit.Caption = StringResolver.sen(-1292763996);
        this.colUnit.FieldName = StringResolver.sen(-1292764272);
        this.colUnit.Name = StringResolver.sen(-1292886614);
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
        this.colWarehouse.Caption = StringResolver.sen(-1292736309);
        this.colWarehouse.FieldName = StringResolver.sen(-1292883443);
        this.colWarehouse.Name = StringResolver.sen(-1292103192);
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
        this.colDate.Caption = StringResolver.sen(-1292095135);
        this.colDate.FieldName = StringResolver.sen(-1292813003);
        this.colDate.Name = StringResolver.sen(-1292374915);
        this.colDate.OptionsColumn.AllowEdit = false;
        this.colDate.OptionsColumn.AllowFocus = false;
        this.colDate.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colDate.OptionsColumn.ReadOnly = true;
        this.colDate.OptionsFilter.AllowAutoFilter = false;
        this.colDate.OptionsFilter.AllowFilter = false;
        this.colDate.Visible = true;
        this.colDate.VisibleIndex = 4;
        this.colDate.Width = 71;
        this.colOpeningStock.AppearanceHeader.Options.UseTextOptions = true;
        this.colOpeningStock.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colOpeningStock.Caption = StringResolver.sen(-1292101873);
        this.colOpeningStock.FieldName = StringResolver.sen(-1291986303);
        this.colOpeningStock.Name = StringResolver.sen(-1292101870);
        this.colOpeningStock.OptionsColumn.AllowEdit = false;
        this.colOpeningStock.OptionsColumn.AllowFocus = false;
        this.colOpeningStock.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colOpeningStock.OptionsColumn.ReadOnly = true;
        this.colOpeningStock.OptionsFilter.AllowAutoFilter = false;
        this.colOpeningStock.OptionsFilter.AllowFilter = false;
        this.colOpeningStock.Visible = true;
        this.colOpeningStock.VisibleIndex = 5;
        this.colOpeningStock.Width = 65;
        this.colStockIn.AppearanceHeader.Options.UseTextOptions = true;
        this.colStockIn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colStockIn.Caption = StringResolver.sen(-1292793507);
        this.colStockIn.FieldName = StringResolver.sen(-1292343759);
        this.colStockIn.Name = StringResolver.sen(-1292101853);
        this.colStockIn.OptionsColumn.AllowEdit = false;
        this.colStockIn.OptionsColumn.AllowFocus = false;
        this.colStockIn.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colStockIn.OptionsColumn.ReadOnly = true;
        this.colStockIn.OptionsFilter.AllowAutoFilter = false;
        this.colStockIn.OptionsFilter.AllowFilter = false;
        this.colStockIn.Visible = true;
        this.colStockIn.VisibleIndex = 6;
        this.colStockIn.Width = 65;
        this.colStockOut.AppearanceHeader.Options.UseTextOptions = true;
        this.colStockOut.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colStockOut.Caption = StringResolver.sen(-1292793487);
        this.colStockOut.FieldName = StringResolver.sen(-1292343775);
        this.colStockOut.Name = StringResolver.sen(-1292101839);
        this.colStockOut.OptionsColumn.AllowEdit = false;
        this.colStockOut.OptionsColumn.AllowFocus = false;
        this.colStockOut.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colStockOut.OptionsColumn.ReadOnly = true;
        this.colStockOut.OptionsFilter.AllowAutoFilter = false;
        this.colStockOut.OptionsFilter.AllowFilter = false;
        this.colStockOut.Visible = true;
        this.colStockOut.VisibleIndex = 7;
        this.colStockOut.Width = 65;
        this.colSystemQty.AppearanceHeader.Options.UseTextOptions = true;
        this.colSystemQty.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colSystemQty.Caption = StringResolver.sen(-1292095105);
        this.colSystemQty.FieldName = StringResolver.sen(-1292507638);
        this.colSystemQty.Name = StringResolver.sen(-1292102452);
        this.colSystemQty.OptionsColumn.AllowEdit = false;
        this.colSystemQty.OptionsColumn.AllowFocus = false;
        this.colSystemQty.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colSystemQty.OptionsColumn.ReadOnly = true;
        this.colSystemQty.OptionsFilter.AllowAutoFilter = false;
        this.colSystemQty.OptionsFilter.AllowFilter = false;
        this.colSystemQty.Visible = true;
        this.colSystemQty.VisibleIndex = 8;
        this.colSystemQty.Width = 65;
        this.colPhysicalQty.AppearanceHeader.Options.UseTextOptions = true;
        this.colPhysicalQty.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colPhysicalQty.Caption = StringResolver.sen(-1292102424);
        this.colPhysicalQty.ColumnEdit = this.quantityEditor;
        this.colPhysicalQty.FieldName = StringResolver.sen(-1292507621);
        this.colPhysicalQty.Name = StringResolver.sen(-1292102404);
        this.colPhysicalQty.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colPhysicalQty.OptionsFilter.AllowAutoFilter = false;
        this.colPhysicalQty.OptionsFilter.AllowFilter = false;
        this.colPhysicalQty.Visible = true;
        this.colPhysicalQty.VisibleIndex = 9;
        this.colPhysicalQty.Width = 65;
        this.quantityEditor.AutoHeight = false;
        this.quantityEditor.Name = StringResolver.sen(-1292782786);
        this.colDifference.AppearanceHeader.Options.UseTextOptions = true;
        this.colDifference.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colDifference.Caption = StringResolver.sen(-1292397081);
        this.colDifference.FieldName = StringResolver.sen(-1292507606);
        this.colDifference.Name = StringResolver.sen(-1292397061);
        this.colDifference.OptionsColumn.AllowEdit = false;
        this.colDifference.OptionsColumn.AllowFocus = false;
        this.colDifference.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colDifference.OptionsColumn.ReadOnly = true;
        this.colDifference.OptionsFilter.AllowAutoFilter = false;
        this.colDifference.OptionsFilter.AllowFilter = false;
        this.colDifference.Visible = true;
        this.colDifference.VisibleIndex = 10;
        this.colDifference.Width = 65;
        this.colUnitCost.AppearanceHeader.Options.UseTextOptions = true;
        this.colUnitCost.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colUnitCost.Caption = StringResolver.sen(-1292764141);
        this.colUnitCost.FieldName = StringResolver.sen(-1292764389);
        this.colUnitCost.Name = StringResolver.sen(-1292886599);
        this.colUnitCost.OptionsColumn.AllowEdit = false;
        this.colUnitCost.OptionsColumn.AllowFocus = false;
        this.colUnitCost.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colUnitCost.OptionsColumn.ReadOnly = true;
        this.colUnitCost.OptionsFilter.AllowAutoFilter = false;
        this.colUnitCost.OptionsFilter.AllowFilter = false;
        this.colTotalValue.AppearanceHeader.Options.UseTextOptions = true;
        this.colTotalValue.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        this.colTotalValue.Caption = StringResolver.sen(-1292790349);
        this.colTotalValue.FieldName = StringResolver.sen(-1292878778);
        this.colTotalValue.Name = StringResolver.sen(-1292874968);
        this.colTotalValue.OptionsColumn.AllowEdit = false;
        this.colTotalValue.OptionsColumn.AllowFocus = false;
        this.colTotalValue.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colTotalValue.OptionsColumn.ReadOnly = true;
        this.colTotalValue.OptionsFilter.AllowAutoFilter = false;
        this.colTotalValue.OptionsFilter.AllowFilter = false;
        this.colOriginalDifference.Caption = StringResolver.sen(-1292103263);
        this.colOriginalDifference.FieldName = StringResolver.sen(-1291986269);
        this.colOriginalDifference.Name = StringResolver.sen(-1292102504);
        this.colOriginalDifference.OptionsColumn.AllowEdit = false;
        this.colOriginalDifference.OptionsColumn.AllowFocus = false;
        this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.buttonPanel.Controls.Add(this.importButton);
        this.buttonPanel.Controls.Add(this.printButton);
        this.buttonPanel.Controls.Add(this.newButton);
        this.buttonPanel.Controls.Add(this.closePanel);
        this.buttonPanel.Controls.Add(this.saveButton);
        this.buttonPanel.Dock = DockStyle.Bottom;
        this.buttonPanel.Location = new Point(0, 33);
        this.buttonPanel.Name = StringResolver.sen(-1292800529);
        this.buttonPanel.Size = new Size(832, 36);
        this.buttonPanel.TabIndex = 3;
        this.importButton.Image = (Image)componentResourceManager.GetObject(StringResolver.sen(-1292635851));
        this.importButton.Location = new Point(279, 6);
        this.importButton.Name = StringResolver.sen(-1292632369);
        this.importButton.Size = new Size(104, 24);
        this.importButton.TabIndex = 77;
        this.importButton.Text = StringResolver.sen(-1292632353);
        this.importButton.Click += this.ImportButton_Click;
        this.printButton.Image = (Image)componentResourceManager.GetObject(StringResolver.sen(-1292806706));
        this.printButton.Location = new Point(189, 6);
        this.printButton.Name = StringResolver.sen(-1292806693);
        this.printButton.Size = new Size(84, 24);
        this.printButton.TabIndex = 2;
        this.printButton.Text = StringResolver.sen(-1292806678);
        this.printButton.Visible = false;
        this.printButton.Click += this.PrintButton_Click;
        this.newButton.Image = (Image)componentResourceManager.GetObject(StringResolver.sen(-1292820174));
        this.newButton.Location = new Point(99, 6);
        this.newButton.Name = StringResolver.sen(-1292825069);
        this.newButton.Size = new Size(84, 24);
        this.newButton.TabIndex = 1;
        this.newButton.Text = StringResolver.sen(-1292816689);
        this.newButton.Click += this.NewButton_Click;
        this.newButton.Enter += this.NewButton_Enter;
        this.closePanel.Controls.Add(this.closeButton);
        this.closePanel.Dock = DockStyle.Right;
        this.closePanel.Location = new Point(730, 0);
        this.closePanel.Name = StringResolver.sen(-1292800605);
        this.closePanel.Size = new Size(102, 36);
        this.closePanel.TabIndex = 3;
        this.closeButton.Image = (Image)componentResourceManager.GetObject(StringResolver.sen(-1292806658));
        this.closeButton.Location = new Point(12, 6);
        this.closeButton.Name = StringResolver.sen(-1292806773);
        this.closeButton.Size = new Size(84, 24);
        this.closeButton.TabIndex = 0;
        this.closeButton.Text = StringResolver.sen(-1292806758);
        this.closeButton.Click += this.CloseButton_Click;
        this.closeButton.Enter += this.CloseButton_Enter;
        this.saveButton.Image = (Image)componentResourceManager.GetObject(StringResolver.sen(-1292816685));
        this.saveButton.Location = new Point(9, 6);
        this.saveButton.Name = StringResolver.sen(-1292825510);
        this.saveButton.Size = new Size(84, 24);
        this.saveButton.TabIndex = 0;
        this.saveButton.Text = StringResolver.sen(-1292825494);
        this.saveButton.Click += this.SaveButton_Click;
        this.saveButton.Enter += this.SaveButton_Enter;
        this.spareGridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        this.spareGridView.Name = StringResolver.sen(-1292800600);
        this.spareGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.spareGridView.OptionsView.ShowGroupPanel = false;
        this.clockTimer.Enabled = true;
        this.clockTimer.Interval = 1000;
        this.clockTimer.Tick += this.ClockTimer_Tick;
        this.bottomPanel.Controls.Add(this.bottomRightPanel);
        this.bottomPanel.Controls.Add(this.buttonPanel);
        this.bottomPanel.Controls.Add(this.detailButton);
        this.bottomPanel.Controls.Add(this.deleteButton);
        this.bottomPanel.Dock = DockStyle.Bottom;
        this.bottomPanel.Location = new Point(0, 350);
        this.bottomPanel.Name = StringResolver.sen(-1292800674);
        this.bottomPanel.Size = new Size(832, 69);
        this.bottomPanel.TabIndex = 2;
        this.bottomRightPanel.Dock = DockStyle.Right;
        this.bottomRightPanel.Location = new Point(334, 0);
        this.bottomRightPanel.Name = StringResolver.sen(-1292794427);
        this.bottomRightPanel.Size = new Size(498, 33);
        this.bottomRightPanel.TabIndex = 2;
        this.topPanel.Controls.Add(this.warehouseLabel);
        this.topPanel.Controls.Add(this.warehouseCombo);
        this.topPanel.Controls.Add(this.periodLabel);
        this.topPanel.Controls.Add(this.dateEdit);
        this.topPanel.Controls.Add(this.dateLabel);
        this.topPanel.Controls.Add(this.postedCheck);
        this.topPanel.Controls.Add(this.accountLabel);
        this.topPanel.Controls.Add(this.accountLookUp);
        this.topPanel.Controls.Add(this.infoPanel);
        this.topPanel.Dock = DockStyle.Top;
        this.topPanel.Location = new Point(0, 0);
        this.topPanel.Name = StringResolver.sen(-1292806738);
        this.topPanel.Size = new Size(832, 95);
        this.topPanel.TabIndex = 0;
        this.warehouseLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.warehouseLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
        this.warehouseLabel.Location = new Point(13, 63);
        this.warehouseLabel.Name = StringResolver.sen(-1292816460);
        this.warehouseLabel.Size = new Size(70, 13);
        this.warehouseLabel.TabIndex = 5;
        this.warehouseLabel.Text = StringResolver.sen(-1292793395);
        this.warehouseCombo.Location = new Point(90, 60);
        this.warehouseCombo.Name = StringResolver.sen(-1292796937);
        this.warehouseCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        this.warehouseCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        this.warehouseCombo.Size = new Size(129, 20);
        this.warehouseCombo.TabIndex = 6;
        this.warehouseCombo.SelectedIndexChanged += this.WarehouseCombo_SelectedIndexChanged;
        this.periodLabel.Appearance.ForeColor = Color.Red;
        this.periodLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
        this.periodLabel.Location = new Point(230, 17);
        this.periodLabel.Name = StringResolver.sen(-1292102589);
        this.periodLabel.Size = new Size(316, 13);
        this.periodLabel.TabIndex = 2;
        this.periodLabel.Text = StringResolver.sen(-1292815795);
        this.dateEdit.EditValue = null;
        this.dateEdit.Location = new Point(90, 12);
        this.dateEdit.Name = StringResolver.sen(-1292102557);
        this.dateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        this.dateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton()
        });
        this.dateEdit.Size = new Size(129, 20);
        this.dateEdit.TabIndex = 1;
        this.dateEdit.EditValueChanged += this.DateEdit_EditValueChanged;
        this.dateLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.dateLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
        this.dateLabel.Location = new Point(14, 16);
        this.dateLabel.Name = StringResolver.sen(-1292825574);
        this.dateLabel.Size = new Size(70, 13);
        this.dateLabel.TabIndex = 0;
        this.dateLabel.Text = StringResolver.sen(-1292801172);
        this.postedCheck.Location = new Point(228, 61);
        this.postedCheck.Name = StringResolver.sen(-1292095230);
        this.postedCheck.Properties.Caption = StringResolver.sen(-1292095215);
        this.postedCheck.Size = new Size(551, 19);
        this.postedCheck.TabIndex = 7;
        this.postedCheck.CheckedChanged += this.PostedCheck_CheckedChanged;
        this.postedCheck.EditValueChanging += this.PostedCheck_EditValueChanging;
        this.accountLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.accountLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
        this.accountLabel.Location = new Point(14, 39);
        this.accountLabel.Name = StringResolver.sen(-1292825150);
        this.accountLabel.Size = new Size(71, 13);
        this.accountLabel.TabIndex = 3;
        this.accountLabel.Text = StringResolver.sen(-1292783461);
        this.accountLookUp.Location = new Point(90, 36);
        this.accountLookUp.Name = StringResolver.sen(-1292807163);
        this.accountLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        this.accountLookUp.Properties.NullText = string.Empty;
        this.accountLookUp.Size = new Size(129, 20);
        this.accountLookUp.TabIndex = 4;
        this.accountLookUp.Enter += this.AccountLookUp_Enter;
        this.infoPanel.Controls.Add(this.userLabel);
        this.infoPanel.Controls.Add(this.timeLabel);
        this.infoPanel.Controls.Add(this.timeEdit);
        this.infoPanel.Controls.Add(this.userEdit);
        this.infoPanel.Controls.Add(this.branchEdit);
        this.infoPanel.Dock = DockStyle.Right;
        this.infoPanel.Location = new Point(697, 0);
        this.infoPanel.Name = StringResolver.sen(-1292806814);
        this.infoPanel.Size = new Size(135, 95);
        this.infoPanel.TabIndex = 8;
        this.userLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.userLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
        this.userLabel.Location = new Point(5, 35);
        this.userLabel.Name = StringResolver.sen(-1292801253);
        this.userLabel.Size = new Size(51, 13);
        this.userLabel.TabIndex = 2;
        this.userLabel.Text = StringResolver.sen(-1292801228);
        this.timeLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.timeLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
        this.timeLabel.Location = new Point(5, 12);
        this.timeLabel.Name = StringResolver.sen(-1292801223);
        this.timeLabel.Size = new Size(51, 13);
        this.timeLabel.TabIndex = 0;
        this.timeLabel.Text = StringResolver.sen(-1292801172);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(832, 419);
        base.Controls.Add(this.gridControl);
        base.Controls.Add(this.topPanel);
        base.Controls.Add(this.bottomPanel);
        base.KeyPreview = true;
        base.Name = StringResolver.sen(-1292091695);
        this.Text = StringResolver.sen(-1292091667);
        base.FormClosing += this.Form_FormClosing;
        base.Load += this.Form_Load;
        base.KeyDown += this.Form_KeyDown;
        ((ISupportInitialize)this.branchEdit.Properties).EndInit();
        ((ISupportInitialize)this.userEdit.Properties).EndInit();
        ((ISupportInitialize)this.timeEdit.Properties).EndInit();
        ((ISupportInitialize)this.gridControl).EndInit();
        ((ISupportInitialize)this.gridView).EndInit();
        ((ISupportInitialize)this.itemCodeEditor).EndInit();
        ((ISupportInitialize)this.quantityEditor).EndInit();
        ((ISupportInitialize)this.buttonPanel).EndInit();
        this.buttonPanel.ResumeLayout(false);
        this.closePanel.ResumeLayout(false);
        ((ISupportInitialize)this.spareGridView).EndInit();
        this.bottomPanel.ResumeLayout(false);
        this.topPanel.ResumeLayout(false);
        ((ISupportInitialize)this.warehouseCombo.Properties).EndInit();
        ((ISupportInitialize)this.dateEdit.Properties.VistaTimeProperties).EndInit();
        ((ISupportInitialize)this.dateEdit.Properties).EndInit();
        ((ISupportInitialize)this.postedCheck.Properties).EndInit();
        ((ISupportInitialize)this.accountLookUp.Properties).EndInit();
        this.infoPanel.ResumeLayout(false);
        base.ResumeLayout(false);
    }
}
