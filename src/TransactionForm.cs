/*
 * Runs a stock transaction entry form. A DevExpress grid bound to an in-memory DataTable holds the
 * document's lines, and a second table holds the order links tied to them. LoadDocument fills both
 * tables for the code from GetDocumentCode, and the grid events keep each line's type marker,
 * amount and the footer totals current during editing. SaveEntries turns removed lines, changed
 * lines and links into statements on one BatchWriter, with PriceCalculator postings chosen by
 * AppSettings.CostingMethod, then commits and reloads. DeleteDocument reverses and deletes the
 * same way. BeginSession and PostAllEntries let callers load session rows and post them without
 * dialogs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.IO;
using System.Collections;
using System.ComponentModel;

/// <summary>
/// The form's state lives in its fields: the DataTables, the editMode/loadMode pair, and the flags
/// isNewRow, totalsPending, isBatchPost and isSession, which the event handlers read and set in
/// turn. The handlers run only through the subscriptions made in InitializeComponent, so changing a
/// subscription there changes which of these methods run and in what order.
/// </summary>
public sealed class TransactionForm : DevExpress.XtraEditors.XtraForm
{
    #region DELCARATION

    /// <summary>
    /// These helpers are built once in the constructor, most of them with AppContext.CurrentUser.
    /// ResetForm replaces defaultOptions with a new instance on every reset; the others last as
    /// long as the form.
    /// </summary>
    private DataAccess dataAccess = null;
    private ComboBinder comboBinder = null;
    private DefaultOptions defaultOptions = null;
    private CodeTracker codeTracker = null;
    private PriceCalculator priceCalculator = null;
    private DocumentValidator documentValidator = null;
    private DetailSource detailSource = null;
    private AccessChecker accessChecker = null;

    /// <summary>
    /// One row per document line. Besides the visible columns it carries a type marker and the
    /// stored location, quantity, unit and factor, which SaveEntries needs to reverse the database
    /// copy of a changed line. CreateGridTable replaces the whole table, so a reference taken
    /// earlier points to a table the grid no longer shows.
    /// </summary>
    private DataTable gridTable;//DT for Grid
    /// <summary>
    /// Lines removed since the last load or save, using the grid table's schema. SaveEntries
    /// deletes and reverses each one before it touches the grid lines.
    /// </summary>
    private DataTable removedTable;
    /// <summary>
    /// Order links of the document, matched to grid lines through the shared code column.
    /// CheckOrderCounts counts them per line, SaveOrderLinks writes them, and RemoveRow passes the
    /// table to Messages.RemoveRows when a line goes away.
    /// </summary>
    private DataTable orderTable;
    /// <summary>
    /// Codes of the lines written by the update branch of SaveEntries. It is recreated at the start
    /// of each save and handed to PreviewForm afterwards.
    /// </summary>
    private DataTable printTable = null;
    int maxRowIndex = 0;

    /// <summary>
    /// Carries the item found by OnGridValidatingEditor over to OnGridCellValueChanged. The grid
    /// validates the editor value before it raises the value change, so the buffer holds the item
    /// just typed when the row is filled.
    /// </summary>
    private DataAccess2 itemBuffer = new DataAccess2();

    /// <summary>
    /// Table names and the document type, resolved once per instance. mainTable receives the line
    /// statements, secondaryTable is touched only by DeleteDocument, and documentType goes into
    /// most posting, audit and query calls.
    /// </summary>
    private string secondaryTable = StringResolver.sen(-1292548851);
    private string mainTable = StringResolver.sen(-1292534251);
    private string documentType = StringResolver.sen(-1292788778);

    /// <summary>
    /// Code of the loaded document, set by LoadDocument.
    /// </summary>
    private string currentCode = string.Empty;

    string customValue1 = string.Empty;
    string customValue2 = string.Empty;
    string customValue3 = string.Empty;
    string customValue4 = string.Empty;
    string customValue5 = string.Empty;
    string defaultValue = string.Empty;
    /// <summary>
    /// True while the user fills the grid's new-item row. OnGridInitNewRow sets it and
    /// OnGridValidateRow clears it once the row is accepted. OnGridValidatingEditor refuses an item
    /// code typed while it is false, and OnGridValidateRow opens the entry dialog only while it is
    /// true.
    /// </summary>
    bool isNewRow;

    /// <summary>
    /// Sum of the quantity column, rebuilt from zero by each UpdateTotals call.
    /// </summary>
    decimal totalQuantity = 0.00M;


    /// <summary>
    /// editMode drives the buttons through ApplyEditMode and tells OnFormClosing whether to ask
    /// about saving. loadMode tells DeleteDocument whether the document is stored: Edit after
    /// LoadDocument, or New when it exists only in the form.
    /// </summary>
    DataHelper.EditMode editMode;
    DataHelper.EditMode loadMode;

    GridHelper gridHelper;

    /// <summary>
    /// Set after each cell change so the totals are computed once more after the grid commits the
    /// row. OnGridSelectionChanged and OnGridLeave recompute and then clear it.
    /// </summary>
    bool totalsPending;
    /// <summary>
    /// isBatchPost, set by PostAllEntries, makes SaveEntries work on a copy of the grid table and
    /// skip its dialogs, the audit entry and the reload. isSession, set by BeginSession, adds the
    /// extra deletes in SaveOrderLinks.
    /// </summary>
    bool isBatchPost, isSession;

    /// <summary>
    /// Passed to AccessChecker2 on each save; BeginSession turns it off.
    /// </summary>
    bool checkAccess = true;

    private IContainer components;
    private PanelControl buttonPanel;
    private System.Windows.Forms.Panel closePanel;
    private SimpleButton deleteButton;
    private SimpleButton closeButton;
    private SimpleButton saveButton;
    private GridControl grid;
    private GridView gridView;
    private GridView spareView1;
    private GridView spareView2;
    private TextEdit timeText;
    private TextEdit userText;
    private TextEdit totalText;
    private LabelControl totalLabel;
    private GridColumn itemCodeColumn;
    private GridColumn descriptionColumn;
    private GridColumn quantityColumn;
    private GridColumn unitColumn;
    private GridColumn priceColumn;
    private GridColumn amountColumn;
    private SimpleButton printButton;
    private SimpleButton removeButton;
    private GridColumn codeColumn;
    private GridColumn typeColumn;

    /// <summary>
    /// Rebuilt by each CheckOrderCounts call: a timestamped header followed by one line per
    /// mismatched row, with no cap on the count.
    /// </summary>
    private System.Collections.ArrayList mismatchLines;
    private string logFilePath = string.Empty;
    private System.Windows.Forms.Timer clockTimer;
    private PictureEdit itemPicture;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit quantityEditor;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit priceEditor;
    /// <summary>
    /// Set by PrepareLogPaths, which CheckOrderCounts calls before any mismatch can be written to
    /// the log.
    /// </summary>
    private string logFolder = string.Empty;
    /// <summary>
    /// Public field passed to both audit entries and handed to ReportDialog in OnReportClick.
    /// </summary>
    public string reportTitle=string.Empty;
    private TextEdit locationText;
    private SimpleButton detailButton;
    private GridColumn categoryColumn;
    private System.Windows.Forms.Panel bottomPanel;
    private System.Windows.Forms.Panel totalPanel;
    private System.Windows.Forms.Panel topPanel;
    private System.Windows.Forms.Panel picturePanel;
    private LabelControl pictureLabel;
    private System.Windows.Forms.Panel infoPanel;
    private LabelControl userLabel;
    private LabelControl timeLabel;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox unitEditor;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit itemCodeEditor;
    private GridColumn rowNumberColumn;
    private LabelControl periodLabel;
    private GridColumn locationColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox locationEditor;
    private GridColumn referenceColumn;
    private GridColumn originalLocationColumn;
    private GridColumn originalUnitColumn;
    private GridColumn originalQuantityColumn;
    private TextEdit quantityTotalText;
    private SimpleButton reportButton;
    private GridColumn statusColumn;
    private GridColumn factorColumn;

    #endregion

    #region FORM OPERATION


    /// <summary>
    /// InitializeComponent must run first because ApplyEditMode sets properties on the buttons it
    /// creates. ApplyEditMode runs here with editMode still at the enum's default value. Nothing is
    /// loaded until OnFormLoad.
    /// </summary>
    public TransactionForm()
    {
        InitializeComponent();
        dataAccess = new DataAccess(AppContext.CurrentUser);
        priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        codeTracker = new CodeTracker(documentType);
        comboBinder = new ComboBinder(AppContext.CurrentUser);
        detailSource = new DetailSource(AppContext.CurrentUser);
        defaultOptions = new DefaultOptions();
        documentValidator = new DocumentValidator();
        accessChecker = new AccessChecker();
        ApplyEditMode();
        currentCode = string.Empty;
    }

    /// <summary>
    /// ResetForm rebuilds the tables and binds the empty grid before LoadDocument fills them. The
    /// GridHelper must exist before a right-click reaches OnGridMouseUp, and OnGridCommand is
    /// handed to it as its RefreshHandler. loadMode starts as Idle here, and LoadDocument then
    /// moves it to Edit.
    /// </summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
        ResetForm();
        comboBinder.CheckLocked(StringResolver.sen(-1292891131), StringResolver.sen(-1292812448), DataHelper.GetMachineName(), AccessChecker.AccessLevel2);
        loadMode = DataHelper.EditMode.Idle;

        gridHelper = new GridHelper(this);
        gridHelper.jjn(true, true);
        gridHelper.jjn(false, false, true, false, false);
        gridHelper.jjn(new GridHelper.RefreshHandler(OnGridCommand));

        LoadDocument(GetDocumentCode());

        DataHelper.StyleControl(buttonPanel);
        DataHelper.StyleControl(deleteButton);
        DataHelper.StyleControl(saveButton);
        DataHelper.StyleControl(deleteButton);
        DataHelper.StyleControl(printButton);
        DataHelper.StyleControl(closeButton);
        DataHelper.StyleControl(reportButton);

        DataHelper.ApplyGridStyle(gridView);
        DataHelper.ApplyColumnStyle(rowNumberColumn);
        DataHelper.ApplyColumnStyle(itemCodeColumn);
        DataHelper.ApplyColumnStyle(descriptionColumn);
        DataHelper.ApplyColumnStyle(quantityColumn);
        DataHelper.ApplyColumnStyle(unitColumn);
        DataHelper.ApplyColumnStyle(locationColumn);
        DataHelper.ApplyColumnStyle(priceColumn);
        DataHelper.ApplyColumnStyle(amountColumn);
    }

    /// <summary>
    /// Only the right button is passed on. GridHelper receives the grid, the click point in grid
    /// coordinates and the screen position; OnFormLoad registered OnGridCommand with the same
    /// helper.
    /// </summary>
    private void OnGridMouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            gridHelper.jjn(grid, e.Location, MousePosition);
        }
    }

    /// <summary>
    /// Only the one command compared here does anything. It runs the same confirm-and-remove path
    /// as the remove button and the Delete key. command.ToString() throws if the helper passes
    /// null.
    /// </summary>
    private void OnGridCommand(object sender, object command)
    {
        if (command.ToString().Equals(StringResolver.sen(-1292807290)))
        {
            OnRemoveRowsClick(null, null);
        }
    }

    /// <summary>
    /// Returns the string resolved from one fixed key. Loading, saving, deleting, the removal
    /// checks and each new line code all take the document code from here, so the form works on the
    /// lines stored under that one code.
    /// </summary>
    private string GetDocumentCode()
    {
        return StringResolver.sen(-1292555641);
    }

    /// <summary>
    /// Joins the period year, the resolved separator and the month formatted with the resolved
    /// format string.
    /// </summary>
    private string GetPeriodText()
    {
        return AppSettings.PeriodYear.ToString() + StringResolver.sen(-1292815795) + AppSettings.PeriodMonth.ToString(StringResolver.sen(-1292775080));
    }

    /// <summary>
    /// Gives the first day of the configured period month. SaveEntries stores it on each line and
    /// ResetForm shows it in periodLabel. The DateTime constructor throws if PeriodMonth is outside
    /// 1 to 12.
    /// </summary>
    private DateTime GetPeriodStart()
    {
        return new DateTime(AppSettings.PeriodYear, AppSettings.PeriodMonth, 1);
    }

    /// <summary>
    /// Builds the 22-column grid schema. Eight columns are decimal; the rest are added without a
    /// type and so hold strings. The grid columns in InitializeComponent bind by these same field
    /// names, and SaveEntries, RemoveRow and the loaders index rows by them, so a renamed field
    /// must change everywhere.
    /// </summary>
    private void CreateGridTable()
    {
        gridTable = null;
        gridTable = new DataTable(StringResolver.sen(-1292789348));
        gridTable.Columns.Add(StringResolver.sen(-1292813052));
        gridTable.Columns.Add(StringResolver.sen(-1292789343));
        gridTable.Columns.Add(StringResolver.sen(-1292658103));
        gridTable.Columns.Add(StringResolver.sen(-1292819850));
        gridTable.Columns.Add(StringResolver.sen(-1292033226));
        gridTable.Columns.Add(StringResolver.sen(-1292803230));
        gridTable.Columns.Add(StringResolver.sen(-1292764032));
        gridTable.Columns.Add(StringResolver.sen(-1292102598));
        gridTable.Columns.Add(StringResolver.sen(-1292782629));
        gridTable.Columns.Add(StringResolver.sen(-1292883443));
        gridTable.Columns.Add(StringResolver.sen(-1292090561));
        gridTable.Columns.Add(StringResolver.sen(-1292803198), typeof (decimal));
        gridTable.Columns.Add(StringResolver.sen(-1292091185), typeof (decimal));
        gridTable.Columns.Add(StringResolver.sen(-1292763996));
        gridTable.Columns.Add(StringResolver.sen(-1292091169));
        gridTable.Columns.Add(StringResolver.sen(-1292764141), typeof (decimal));
        gridTable.Columns.Add(StringResolver.sen(-1292790349), typeof (decimal));
        gridTable.Columns.Add(StringResolver.sen(-1292091153));
        gridTable.Columns.Add(StringResolver.sen(-1292202894), typeof (decimal));
        gridTable.Columns.Add(StringResolver.sen(-1292091151), typeof (decimal));
        gridTable.Columns.Add(StringResolver.sen(-1292534219), typeof (decimal));
        gridTable.Columns.Add(StringResolver.sen(-1292091293), typeof (decimal));
        // The copy is taken while the table is still empty, so removedTable gets the schema only.
        // Any removal not yet saved is discarded each time this runs, for example on every reload.
        removedTable = gridTable.Copy();
        maxRowIndex = 0;

    }

    /// <summary>
    /// Six columns: the code, type, item code and price fields share their names with the grid
    /// table, and the link number is the column SaveOrderLinks compares against stored links. A
    /// link belongs to the grid line whose code it carries.
    /// </summary>
    private void CreateOrderTable()
    {
        orderTable = null;
        orderTable = new DataTable(StringResolver.sen(-1292638781));
        orderTable.Columns.Add(StringResolver.sen(-1292813052));
        orderTable.Columns.Add(StringResolver.sen(-1292234194));
        orderTable.Columns.Add(StringResolver.sen(-1292789343));
        orderTable.Columns.Add(StringResolver.sen(-1292764032));
        orderTable.Columns.Add(StringResolver.sen(-1292149093));
        orderTable.Columns.Add(StringResolver.sen(-1292764141), typeof (decimal));
    }

    /// <summary>
    /// Holds line codes only; AddPrintCode fills it during a save.
    /// </summary>
    private void CreatePrintTable()
    {
        printTable = null;
        printTable = new DataTable(StringResolver.sen(-1292091254));
        printTable.Columns.Add(StringResolver.sen(-1292813052));

    }

    /// <summary>
    /// Sets the button state for editMode. The delete button gets the same text and image in every
    /// mode. New and Idle disable print and detail. Edit and View enable print and leave the detail
    /// button to OnGridSelectionChanged. Any other value changes only the text.
    /// </summary>
    private void ApplyEditMode()
    {
        this.deleteButton.Text = StringResolver.sen(-1292090521);
        switch (editMode)
        {
            case DataHelper.EditMode.New:
                printButton.Enabled = false;
                detailButton.Enabled = false;
                deleteButton.Image = iResLib.Properties.Resources.delete;
                SetControlsEnabled(false);
                break;
            case DataHelper.EditMode.Edit:
                printButton.Enabled = true;
                deleteButton.Image = iResLib.Properties.Resources.delete;
                break;
            case DataHelper.EditMode.View:
                printButton.Enabled = true;
                deleteButton.Image = iResLib.Properties.Resources.delete;
                break;
            case DataHelper.EditMode.Idle:
                printButton.Enabled = false;
                detailButton.Enabled = false;
                deleteButton.Image = iResLib.Properties.Resources.delete;
                DataHelper.SetStatus(Messages.uzj);
                break;
        }
    }



    /// <summary>
    /// Returns the form to an empty document. The grid is unbound before the tables are rebuilt,
    /// and it is bound to the new gridTable only after the editors and columns are formatted. The
    /// location list, the default options and the period label are refreshed each time, and pending
    /// totals are dropped.
    /// </summary>
    private void ResetForm()
    {
        comboBinder.CheckLocked(StringResolver.sen(-1292891131), StringResolver.sen(-1292824272), string.Empty, string.Empty);
        defaultOptions = new DefaultOptions();
        locationText.EditValue = AppSettings.BranchCode;
        defaultValue = defaultOptions.aqee(StringResolver.sen(-1292805627));
        grid.DataSource = null;
        userText.EditValue = AccessChecker.AccessLevel2;
        totalText.EditValue = 0M;
        itemPicture.Image = null;
        DataHelper.SetStatus(Messages.uzh);
        comboBinder.ebc(locationEditor);
        CreateGridTable();
        CreateOrderTable();
        CreatePrintTable();

        picturePanel.Visible = AppSettings.ShowPicture;
        quantityTotalText.EditValue = 0.00M;
        DataHelper.FormatQuantityEdit(quantityTotalText, true);

        DataHelper.FormatAmountEdit(totalText, true);
        DataHelper.FormatAmountItem(priceEditor);
        DataHelper.FormatQuantityItem(quantityEditor);
        DataHelper.FormatQuantityColumn(quantityColumn);
        DataHelper.FormatAmountColumn(priceColumn);
        DataHelper.FormatAmountColumn(amountColumn);
        grid.DataSource = gridTable;
        itemCodeColumn.OptionsColumn.AllowEdit = true;
        periodLabel.Text = StringResolver.sen(-1292783969) + GetPeriodStart().ToString(StringResolver.sen(-1292783937));
        totalsPending = false;
    }

    private void SetControlsEnabled(bool enabled)
    {

    }

    private void SetRowEditing(bool enabled)
    {

    }
    #endregion

    /// <summary>
    /// Only Idle or View move to Edit; a New form stays New, so OnFormClosing can still delete it
    /// when the user declines to save. UpdateTotals calls this, which is why LoadDocument sets View
    /// after the lines are loaded.
    /// </summary>
    private void MarkModified()
    {

        if (editMode == DataHelper.EditMode.Idle || editMode == DataHelper.EditMode.View)
        {
            editMode = DataHelper.EditMode.Edit;
            ApplyEditMode();
        }
    }

    /// <summary>
    /// Sums amount and quantity over every row of the bound table. The amount total is rounded to
    /// AppSettings.TotalDecimals using Math.Round's default rule, which rounds halves to even:
    /// amounts 10.005 and 2.5 with two decimals give 12.505, shown as 12.50. The quantity total is
    /// not rounded. A null data source returns before the controls or the mode are touched.
    /// </summary>
    private void UpdateTotals()
    {
        DataTable table = (DataTable)grid.DataSource;
        decimal total;
        total = 0.00M;
        totalQuantity = 0.00M;

        if (table == null)
        {
            return;
        }

        foreach (DataRow row in table.Rows)
        {
            total += DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
            totalQuantity += DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
        }

        total = Math.Round(total, AppSettings.TotalDecimals);
        totalText.EditValue = total;

        quantityTotalText.EditValue = totalQuantity;

        MarkModified();
    }

    /// <summary>
    /// Writes the form's changes through one batch. It returns -1 when the access check refuses or
    /// CheckOrderCounts finds mismatched lines, 0 when Commit succeeds and 1 when Commit fails,
    /// with resultMessage carrying the text. Removed lines are queued first, then grid lines, then
    /// order links, then the single Commit. Only an interactive save (isBatchPost false) marks rows
    /// saved, clears removedTable, reloads and switches to View.
    /// </summary>
    private int SaveEntries(bool showMessage, out string resultMessage)
    {
        resultMessage = string.Empty;
        BatchWriter batch;
        string documentCode;
        string message = string.Empty;
        string error = string.Empty;
        DateTime periodStart;
        int result;

        result = -1;

        // printTable is rebuilt before the access check, so a refused save leaves it empty.
        CreatePrintTable();

        AccessChecker2 checker = new AccessChecker2(AppContext.CurrentUser, checkAccess);
        if (checker.uwq(mainTable, StringResolver.sen(-1292817311), StringResolver.sen(-1292806155), documentType) == true)
        {

            // A batch post reads its lines from a copy of gridTable rather than from the grid's
            // data source.
            documentCode = GetDocumentCode();

            DataTable rows;
            if (isBatchPost)
            {
                rows = gridTable.Copy();
            }
            else
            {
                rows = (DataTable)grid.DataSource;
            }

            // A mismatch stops the save before anything is queued and returns the initial -1. Only
            // a batch post gets text back in resultMessage; an interactive save has already seen
            // the warning shown inside CheckOrderCounts.
            if (CheckOrderCounts(false) == 1)
            {
                if (isBatchPost)
                {
                    message = StringResolver.sen(-1292091238);
                    resultMessage = message;
                }
                return (result);
            }

            periodStart = GetPeriodStart();
            batch = new BatchWriter();
            batch.Reset();

            // Each removed line is deleted by its code and its posting reversed. RemoveRow copied
            // the stored quantity, unit and location from the original-value columns, so the
            // reversal uses what the database holds rather than what was typed. In Batch mode the
            // quantity is passed negated, so a stored 5 becomes -5.
            foreach (DataRow removed in removedTable.Rows)
            {
                string rowCode = DataHelper.ToText(removed[StringResolver.sen(-1292813052)]);
                string itemCode = DataHelper.ToText(removed[StringResolver.sen(-1292764032)]);
                decimal quantity = DataHelper.ToDecimal(removed[StringResolver.sen(-1292803198)]);
                string reference = DataHelper.ToText(removed[StringResolver.sen(-1292819850)]);

                string location = DataHelper.ToText(removed[StringResolver.sen(-1292883443)]);
                string unit = DataHelper.ToText(removed[StringResolver.sen(-1292763996)]);
                decimal rate = DataHelper.ToDecimal(removed[StringResolver.sen(-1292534219)]);

                // RemoveStockIn is queued for every costing method, ahead of the line's delete
                // statement.
                priceCalculator.RemoveStockIn(documentCode, itemCode, rowCode, documentType, ref batch);

                batch.Begin(BatchWriter.BatchOperation.Delete, mainTable);
                batch.AddWhere(StringResolver.sen(-1292745097), StringResolver.sen(-1292828373), rowCode, string.Empty);

                // Each batch operation is closed with EndStatement before the next one starts. The stock
                // and cost postings below add their own operations to the same batch.
                batch.EndStatement();

                if (AppSettings.CostingMethod == AppSettings.CalculationMode.Batch)
                {
                    priceCalculator.PostStock(itemCode, location, unit, -1 * quantity, rate, reference, false, ref batch);
                    priceCalculator.ReversePosting(rowCode, documentCode, documentType, PriceCalculator.PostingFlag.RemoveLine, ref batch);
                }
                else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                {
                    decimal cost = DataHelper.ToDecimal(removed[StringResolver.sen(-1292764389)]);
                    decimal extra;
                    extra = 0.00M;
                    string sourceUnit = DataHelper.ToText(removed[StringResolver.sen(-1292764272)]);
                    string sourceItem = DataHelper.ToText(removed[StringResolver.sen(-1292764193)]);
                    decimal sourceQuantity = DataHelper.ToDecimal(removed[StringResolver.sen(-1292813691)]);


                    priceCalculator.RemoveBatch(rowCode, documentCode, location, sourceItem, sourceQuantity, sourceUnit, cost, extra, ref batch);
                }

            }


            // Each grid line is dispatched on its type marker. The marker set after a quantity or
            // price edit leads to an Update, the fresh-row marker to an Insert, and the
            // LoadSessionRows marker to an optional rate update plus a stock card. Lines carrying
            // the saved marker from loading or MarkRowsSaved match no branch and produce no
            // statement.
            foreach (DataRow row in rows.Rows)
            {
                string rowCode = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                string rowType = DataHelper.ToText(row[StringResolver.sen(-1292789343)]);

                // This rounded price goes only to the stock card calls; the statements below store
                // the unrounded cell value. With two places, 2.345 becomes 2.34 under half-to-even
                // rounding.
                decimal price = Math.Round(DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), AppSettings.DecimalPlaces);

                if (rowType.Equals(StringResolver.sen(-1292793913)))
                {
                    string itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                    string originalUnit = DataHelper.ToText(row[StringResolver.sen(-1292091169)]);
                    string unit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                    string originalLocation = DataHelper.ToText(row[StringResolver.sen(-1292090561)]);
                    string location = DataHelper.ToText(row[StringResolver.sen(-1292883443)]);
                    decimal originalQuantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292091185)]);
                    decimal quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
                    string reference = DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
                    decimal originalFactor = DataHelper.ToDecimal(row[StringResolver.sen(-1292091293)]);
                    decimal rate = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);

                    // The update rewrites the line, matched on its code, with the document code
                    // and type, the period start, the row number, item, location, quantity, unit,
                    // price, amount, the current time and the rate.
                    batch.Begin(BatchWriter.BatchOperation.Update, mainTable);
                    batch.AddValue(StringResolver.sen(-1292813033), documentCode);
                    batch.AddValue(StringResolver.sen(-1292819850), documentType);
                    batch.AddValue(StringResolver.sen(-1292807496), periodStart);
                    batch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
                    batch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(row[StringResolver.sen(-1292764032)]));
                    batch.AddValue(StringResolver.sen(-1292883443), DataHelper.ToText(row[StringResolver.sen(-1292883443)]));
                    batch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
                    batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                    batch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
                    batch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
                    batch.AddValue(StringResolver.sen(-1292534237), DateTime.Now);
                    batch.AddValue(StringResolver.sen(-1292534219), rate);
                    batch.AddWhere(StringResolver.sen(-1292745097), StringResolver.sen(-1292828373), rowCode, string.Empty);

                    batch.EndStatement();

                    if (AppSettings.CostingMethod == AppSettings.CalculationMode.Batch)
                    {
                        // AdjustStock receives the stored location and unit, the stored quantity
                        // negated and the stored factor, followed by the current location, unit,
                        // quantity and rate. A line stored as 5 and now 3 passes -5 and 3.
                        priceCalculator.AdjustStock(itemCode, originalLocation, originalUnit, -1 * originalQuantity, originalFactor, location, unit, quantity, rate, reference, false, ref batch);

                        string billCode = DataHelper.ToText(row[StringResolver.sen(-1292791929)]);
                        priceCalculator.UpdateStockCard(billCode, documentCode, periodStart, documentType, location, DataHelper.ToText(row[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), DataHelper.ToText(row[StringResolver.sen(-1292763996)]), price, 0, 0, rate, ref batch);
                    }
                    else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                    {
                        decimal newPrice = DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]);
                        decimal newExtra = 0;
                        decimal oldPrice = DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]);
                        decimal oldExtra = 0;

                        // UpdateBatch receives the line's stored location, quantity and unit
                        // alongside the current ones.
                        priceCalculator.UpdateBatch(rowCode, documentCode, itemCode, originalLocation, originalQuantity, originalUnit, newPrice, newExtra, location, quantity, unit, oldPrice, oldExtra, ref batch);
                    }

                    // Only updated lines are listed for the preview shown after an interactive
                    // save.
                    AddPrintCode(rowCode);

                }
                else if (rowType.Equals(StringResolver.sen(-1292793909)))
                {

                    string itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
                    string unit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                    decimal quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
                    string reference = DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
                    string location = DataHelper.ToText(row[StringResolver.sen(-1292883443)]);
                    decimal rate = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);

                    // The insert stores the line under the code OnGridCellValueChanged built for
                    // it, with the same document code, type and period start as the update branch.
                    batch.Begin(BatchWriter.BatchOperation.Insert, mainTable);
                    batch.AddValue(StringResolver.sen(-1292745097), rowCode);
                    batch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
                    batch.AddValue(StringResolver.sen(-1292813033), documentCode);
                    batch.AddValue(StringResolver.sen(-1292819850), documentType);
                    batch.AddValue(StringResolver.sen(-1292807496), periodStart);
                    batch.AddValue(StringResolver.sen(-1292764193), DataHelper.ToText(row[StringResolver.sen(-1292764032)]));
                    batch.AddValue(StringResolver.sen(-1292883443), DataHelper.ToText(row[StringResolver.sen(-1292883443)]));
                    batch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
                    batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                    batch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
                    batch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
                    batch.AddValue(StringResolver.sen(-1292534219), rate);
                    batch.AddValue(StringResolver.sen(-1292534237), DateTime.Now);
                    batch.EndStatement();

                    decimal firstExtra;
                    firstExtra = 0.00M;
                    decimal secondExtra;
                    secondExtra = 0.00M;

                    string lineCode = rowCode;

                    // In Batch mode the new quantity is posted as entered and a stock card is
                    // added with both extra amounts at zero. In Average mode the cost record goes
                    // through priceCalculator.sew with the same values but no rate.
                    if (AppSettings.CostingMethod == AppSettings.CalculationMode.Batch)
                    {
                        priceCalculator.PostStock(itemCode, location, unit, quantity, rate, reference, false, ref batch);
                        priceCalculator.AddStockCard(lineCode,
                            documentCode,
                            periodStart,
                            documentType,
                            location,
                            DataHelper.ToText(row[StringResolver.sen(-1292764193)]),
                            DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]),
                            DataHelper.ToText(row[StringResolver.sen(-1292763996)]),
                            price,
                            firstExtra,
                            secondExtra,
                            rate,
                            ref batch);
                    }
                    else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
                    {
                        priceCalculator.sew(lineCode,
                            documentCode,
                            periodStart,
                            documentType,
                            location,
                            DataHelper.ToText(row[StringResolver.sen(-1292764193)]),
                            DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]),
                            DataHelper.ToText(row[StringResolver.sen(-1292763996)]),
                            price,
                            firstExtra,
                            secondExtra,
                            ref batch);
                    }

                }
                else if (rowType.Equals(StringResolver.sen(-1292127580)))
                {
                    string location = DataHelper.ToText(row[StringResolver.sen(-1292883443)]);
                    decimal factor = DataHelper.ToDecimal(row[StringResolver.sen(-1292202894)]);

                    // The rate is written from the factor only when the value LoadSessionRows
                    // copied into this column is zero or less, so a positive stored value is kept.
                    if (DataHelper.ToDecimal(row[StringResolver.sen(-1292091151)]) <= 0.00M)
                    {
                        batch.Begin(BatchWriter.BatchOperation.Update, mainTable);
                        batch.AddValue(StringResolver.sen(-1292534219), factor);
                        batch.AddWhere(StringResolver.sen(-1292745097), StringResolver.sen(-1292828373), rowCode, string.Empty);
                        batch.EndStatement();
                    }

                    if (AppSettings.CostingMethod == AppSettings.CalculationMode.Batch)
                    {
                        decimal firstExtra;
                        firstExtra = 0.00M; decimal secondExtra;
                        secondExtra = 0.00M;

                        string lineCode = rowCode;
                        priceCalculator.AddStockCard(lineCode, documentCode, periodStart, documentType, location, DataHelper.ToText(row[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), DataHelper.ToText(row[StringResolver.sen(-1292763996)]), price, firstExtra, secondExtra, factor, ref batch);
                    }
                }
            }


            // Order links are queued after every line statement, into the same batch.
            SaveOrderLinks(ref batch);




            // Commit returns 0 on success; any other value sends control to the failure branch
            // along with the error text.
            int saveResult = batch.Commit(out error);
            batch = null;

            if (!isBatchPost)
            {
                DataHelper.SetProgress(100);
            }
            if (saveResult == 0)
            {
                if (!isBatchPost)
                {
                    // The audit entry is written only for interactive saves.
                    AuditLog.Write(AuditLog.AuditAction.Transaction, documentType, StringResolver.sen(-1292091268), string.Empty, documentCode, AuditLog.AuditSource.Save, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, System.Windows.Forms.Application.ProductVersion, reportTitle);
                }

                result = 0;
                message = string.Format(StringResolver.sen(-1292091375));
                resultMessage = message;

                if (!isBatchPost)
                {


                    // The row markers are reset and removedTable cleared before the reload. If
                    // LoadDocument's queries fail and it returns early, the grid still shows the
                    // lines as saved, and the removals are not queued a second time.
                    currentCode = documentCode;

                    MarkRowsSaved();

                    removedTable.Rows.Clear();

                    LoadDocument(documentCode);



                    if (showMessage == true)
                    {
                        MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // The preview of updated lines appears only in Batch costing mode, and
                        // only when the caller asked for messages.
                        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Batch)
                        {
                            PreviewForm preview = new PreviewForm(documentType, documentCode, this);
                            preview.jes(printTable);
                        }
                    }

                    editMode = DataHelper.EditMode.View;
                    ApplyEditMode();

                    if (!isBatchPost)
                    {
                        DataHelper.SetStatus(Messages.uzk);
                    }
                    DataHelper.SetProgress(100);
                }
            }
            else
            {
                // On failure the rows, markers and removedTable are left as they were, so a retry
                // queues the same statements again. resultMessage appends the error text after the
                // resolved separator.
                result = 1;
                message = string.Format(StringResolver.sen(-1292091331), documentCode);
                resultMessage = message + StringResolver.sen(-1292822653) + error;
                DialogLauncher.ShowMessageDialog(message, error);
            }
        }
        return result;
    }

    /// <summary>
    /// Gives each row the saved marker and copies its current location, quantity, unit and factor
    /// into the stored-value columns, so a later change is reversed from these values. A row edited
    /// afterwards gets the changed marker again from OnGridCellValueChanged.
    /// </summary>
    private void MarkRowsSaved()
    {
        foreach (DataRow row in gridTable.Rows)
        {
            row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
            row[StringResolver.sen(-1292090561)] = DataHelper.ToText(row[StringResolver.sen(-1292883443)]);
            row[StringResolver.sen(-1292091185)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
            row[StringResolver.sen(-1292091169)] = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
            row[StringResolver.sen(-1292091293)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292202894)]);
        }
    }


    /// <summary>
    /// Does nothing when printTable has not been created.
    /// </summary>
    private void AddPrintCode(string rowCode)
    {
        if (printTable == null)
        {
            return;
        }
        DataRow row = printTable.NewRow();
        row[StringResolver.sen(-1292813052)] = rowCode;
        printTable.Rows.Add(row);
        return;
    }

    /// <summary>
    /// Builds the folder inside the user's local application data directory, with the product name
    /// between the resolved path parts, and the log file name inside that folder.
    /// </summary>
    private void PrepareLogPaths()
    {
        logFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StringResolver.sen(-1292864294) + AppInfo.ProductName + StringResolver.sen(-1292090902);
        logFilePath = logFolder + StringResolver.sen(-1292090895);
    }

    /// <summary>
    /// Creates the folder when needed and deletes the previous file; an IOException is only written
    /// to the console. The lines are written only when the file is then gone, so a file that could
    /// not be deleted is left as it was. Finally the path is passed to DataHelper.ajtn.
    /// </summary>
    private void WriteMismatchLog()
    {
        if (!Directory.Exists(logFolder))
        {
            Directory.CreateDirectory(logFolder);
        }
        try
        {
            File.Delete(logFilePath);
        }
        catch (IOException ex)
        {
            Console.WriteLine(ex.Message);
        }

        if (!File.Exists(logFilePath))
        {
            using (StreamWriter writer = File.CreateText(logFilePath))
            {
                foreach (string line in mismatchLines)
                {
                    writer.WriteLine(line);
                }
            }
        }

        DataHelper.ajtn(logFilePath);
    }

    /// <summary>
    /// Checks that each line in the category tested below has as many order links as its quantity
    /// times its factor, both taken as integers: quantity 2 with factor 12 needs 24 rows in
    /// orderTable carrying its code. It returns 0 when all lines match. Otherwise it returns 1,
    /// unless askToContinue is set and the user answers Yes. Without askToContinue an interactive
    /// form shows a warning and writes the log; a batch post shows nothing.
    /// </summary>
    private int CheckOrderCounts(bool askToContinue)
    {
        string message;
        int result, linkedCount;
        string itemCode = string.Empty;
        message = string.Empty;

        int mismatchCount;
        decimal factor;

        factor = 0.00M;
        result = 0;
        mismatchCount = 0;
        linkedCount = 0;

        if (gridTable == null)
        {
            return 0;
        }

        PrepareLogPaths();

        mismatchLines = new System.Collections.ArrayList();
        mismatchLines.Clear();

        string line = StringResolver.sen(-1292090986) + DateTime.Now.ToString(StringResolver.sen(-1292215716));
        mismatchLines.Add(line);

        message = StringResolver.sen(-1292191987);

        foreach (DataRow row in gridTable.Rows)
        {
            if (DataHelper.ToText(row[StringResolver.sen(-1292658103)]).Equals(StringResolver.sen(-1292826780)))
            {
                // ToInt yields an int, so any fraction in the quantity is dropped before the
                // comparison with the linked order rows.
                int quantity = DataHelper.ToInt(row[StringResolver.sen(-1292803198)]);
                itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);

                linkedCount = CountOrderRows(DataHelper.ToText(row[StringResolver.sen(-1292813052)]));

                factor = DataHelper.ToDecimal(row[StringResolver.sen(-1292202894)]);

                // Convert.ToInt32 rounds the factor to the nearest integer with halves to even, so
                // 2.5 counts as 2 and 3.5 counts as 4.
                if (quantity * Convert.ToInt32(factor) != linkedCount)
                {
                    line = StringResolver.sen(-1292507418) + itemCode + StringResolver.sen(-1292822653) + DataHelper.ToText(row[StringResolver.sen(-1292782629)]);
                    // The dialog text lists at most 51 mismatched lines (counts 0 through 50),
                    // while mismatchLines keeps every one of them for the log file.
                    if (mismatchCount <= 50)
                    {
                        message = message + line + StringResolver.sen(-1292192566);
                    }

                    mismatchLines.Add(line);
                    mismatchCount += 1;
                }

            }
        }


        message += StringResolver.sen(-1292192557);
        if (askToContinue)
        {
            message += StringResolver.sen(-1292192607);
        }

        if (mismatchCount > 0)
        {
            if (!askToContinue)
            {
                if (!isBatchPost)
                {
                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    WriteMismatchLog();
                }
                result = 1;
            }
            else
            {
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
    /// Counts orderTable rows whose code equals rowCode by exact string comparison. It is called
    /// once per checked grid line, so the check scans orderTable once for each of those lines.
    /// </summary>
    private int CountOrderRows(string rowCode)
    {

        int count = 0;

        foreach (var row in orderTable.Rows)
        {
            if (DataHelper.ToText(((DataRow)row)[StringResolver.sen(-1292813052)]).Equals(rowCode))
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Returns the location and state of the first row with the given code, or empty strings when
    /// none matches. With an empty state, SaveOrderLinks skips its update branch for that link, and
    /// the other branches receive an empty location.
    /// </summary>
    private void FindRowDetails(string rowCode, out string location, out string rowState)
    {
        location = string.Empty;
        rowState = string.Empty;
        DataTable table = null;
        if (isBatchPost)
        {
            table = gridTable.Copy();
        }
        else
        {
            table = (DataTable)grid.DataSource;
        }

        foreach (DataRow row in table.Rows)
        {
            string code = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);

            if (rowCode.Equals(code))
            {
                location = DataHelper.ToText(row[StringResolver.sen(-1292883443)]);
                rowState = DataHelper.ToText(row[StringResolver.sen(-1292784134)]);
                return;
            }
        }
    }


    /// <summary>
    /// First reads the links already stored for the document through the same batch object. If that
    /// query fails the method returns without queuing any link statement, while the line statements
    /// already queued still go to Commit. Stored links whose number is missing from orderTable get
    /// DeleteStockCard. Each orderTable row is then handled by its type marker.
    /// </summary>
    private void SaveOrderLinks(ref BatchWriter batch)
    {
        string documentCode = string.Empty;
        string rowCode, linkNo;
        decimal cost;
        string rowType;
        string itemCode;
        string query = string.Empty;

        documentCode = GetDocumentCode();
        query = StringResolver.sen(-1292193275);

        System.Data.DataTable existing = null;

        batch.mdu(BatchWriter.BatchOperation.Select);
        batch.SetSql(query);
        batch.AddValue(StringResolver.sen(-1292149839), documentCode);
        if (batch.Query(ref existing) != 0)
        {
            return;
        }
        foreach (System.Data.DataRow row in existing.Rows)
        {
            linkNo = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
            if (DataHelper.FindRowIndex(orderTable, StringResolver.sen(-1292149093), linkNo) == -1)
            {
                priceCalculator.DeleteStockCard(linkNo, DataHelper.ToText(row[StringResolver.sen(-1292764032)]), DataHelper.ToText(row[StringResolver.sen(-1292813052)]), documentType, ref batch);
            }
        }

        // In a session, every row of this table is deleted, with no condition, before the session
        // links are added back.
        if (isSession)
        {
            batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292534099));
            batch.EndStatement();
        }

        foreach (DataRow row in orderTable.Rows)
        {
            rowCode = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
            itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
            rowType = DataHelper.ToText(row[StringResolver.sen(-1292789343)]);
            linkNo = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);

            cost = DataHelper.ToDecimal(row[StringResolver.sen(-1292764389)]);

            string location;
            location = string.Empty;
            string rowState;
            FindRowDetails(rowCode, out location, out rowState);

            // A link carrying the fresh-row marker, or one loaded by LoadSessionRows, becomes a
            // stock-in entry. In a session the existing record for that link number and document
            // is deleted first.
            if (rowType.Equals(StringResolver.sen(-1292793909)))
            {
                priceCalculator.AddStockIn(linkNo, itemCode, rowCode, documentCode, documentType, location, cost, ref batch);
            }
            else if (rowType.Equals(StringResolver.sen(-1292139050)))
            {
                if (isSession)
                {
                    batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292616791));
                    batch.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), linkNo, StringResolver.sen(-1292878063));
                    batch.AddWhere(StringResolver.sen(-1292817311), StringResolver.sen(-1292828373), documentCode, StringResolver.sen(-1292827653));
                    batch.EndStatement();
                }
                priceCalculator.AddStockIn(linkNo, itemCode, rowCode, documentCode, documentType, location, cost, ref batch);
            }
            else if (rowType.Equals(StringResolver.sen(-1292794809)) && rowState.Equals(StringResolver.sen(-1292793913)))
            {
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292534099));
                batch.AddValue(StringResolver.sen(-1292654245), DateTime.Now);
                batch.AddValue(StringResolver.sen(-1292883443), location);
                batch.AddValue(StringResolver.sen(-1292806155), documentType);
                batch.AddValue(StringResolver.sen(-1292817311), documentCode);
                batch.AddValue(StringResolver.sen(-1292764389), cost);
                batch.AddValue(StringResolver.sen(-1292534678), documentType);
                batch.AddValue(StringResolver.sen(-1292534664), rowCode);
                batch.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), linkNo, StringResolver.sen(-1292878063));
                batch.AddWhere(StringResolver.sen(-1292791929), StringResolver.sen(-1292828373), rowCode, StringResolver.sen(-1292827653));
                batch.EndStatement();

                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292616791));
                batch.AddValue(StringResolver.sen(-1292654245), DateTime.Now);
                batch.AddValue(StringResolver.sen(-1292883443), location);
                batch.AddValue(StringResolver.sen(-1292806155), documentType);
                batch.AddValue(StringResolver.sen(-1292817311), documentCode);
                batch.AddValue(StringResolver.sen(-1292791929), rowCode);
                batch.AddValue(StringResolver.sen(-1292764389), cost);
                batch.AddValue(StringResolver.sen(-1292534678), documentType);
                batch.AddValue(StringResolver.sen(-1292534664), rowCode);
                batch.AddWhere(StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), linkNo, StringResolver.sen(-1292878063));
                batch.AddWhere(StringResolver.sen(-1292817311), StringResolver.sen(-1292828373), documentCode, StringResolver.sen(-1292878063));
                batch.AddWhere(StringResolver.sen(-1292791929), StringResolver.sen(-1292828373), rowCode, StringResolver.sen(-1292827653));
                batch.EndStatement();
            }
        }

    }

    /// <summary>
    /// Order links load before the lines. View and loadMode Edit are set after LoadGridRows,
    /// because its UpdateTotals call moves a View form to Edit. The closing OnGridSelectionChanged
    /// call, with null arguments, brings the detail button, picture and unit list in line with the
    /// selected row.
    /// </summary>
    private void LoadDocument(string documentCode)
    {
        currentCode = documentCode;
        LoadOrderRows(documentCode);
        LoadGridRows(documentCode);
        editMode = DataHelper.EditMode.View;
        ApplyEditMode();
        loadMode = DataHelper.EditMode.Edit;
        OnGridSelectionChanged(null, null);
    }

    /// <summary>
    /// Picks the query by costing method; for any other method the query string stays empty. A Fill
    /// result above zero is treated as failure and returns before CreateGridTable, which keeps the
    /// old tables and the pending removals. Each loaded line gets the saved marker, a row number
    /// counted from 1, and stored-value columns equal to its loaded location, quantity and unit.
    /// </summary>
    private void LoadGridRows(string documentCode)
    {
        int index;
        DataTable table;
        DataRow newRow;

        decimal factor;

        string query = string.Empty;

        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Batch)
        {
            query = StringResolver.sen(-1292090974);
        }
        else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
        {
            query = StringResolver.sen(-1292087623);
        }

        dataAccess.SetQuery(query);
        dataAccess.AddParameter(StringResolver.sen(-1292803658), documentCode);
        table = null;
        if (dataAccess.Fill(mainTable, ref table, true) > 0)
        {
            return;
        }
        CreateGridTable();

        if (table != null)
        {
            for (index = 0; index <= table.Rows.Count - 1; index++)
            {
                newRow = gridTable.NewRow();
                newRow[StringResolver.sen(-1292813052)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292745097)]);
                newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                newRow[StringResolver.sen(-1292658103)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292658103)]);
                newRow[StringResolver.sen(-1292803230)] = (index + 1);
                newRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292764032)]);
                newRow[StringResolver.sen(-1292819850)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292209554)]);
                newRow[StringResolver.sen(-1292782629)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292782629)]);
                newRow[StringResolver.sen(-1292883443)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292883443)]);
                newRow[StringResolver.sen(-1292090561)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292883443)]);
                newRow[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292803198)]);
                newRow[StringResolver.sen(-1292091185)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292803198)]);
                newRow[StringResolver.sen(-1292091151)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292534219)]);
                newRow[StringResolver.sen(-1292763996)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292763996)]);
                newRow[StringResolver.sen(-1292091169)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292763996)]);
                newRow[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292764141)]);
                newRow[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292790349)]);
                // A stored factor of zero or less is replaced by the item's conversion for its
                // unit, and by 1 when that is also zero or less. A line stored with factor 0 whose
                // conversion returns 0 loads with factor 1.
                factor = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292202894)]);
                if (factor <= 0)
                {
                    factor = priceCalculator.GetConversion(DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292764032)]), DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292763996)]), 1);
                    if (factor <= 0)
                    {
                        factor = 1;
                    }
                    newRow[StringResolver.sen(-1292202894)] = factor;
                }
                else
                {
                    newRow[StringResolver.sen(-1292202894)] = factor;
                }

                // The status column gets one value when the two loaded fields are equal and the
                // other when they differ. OnGridShowingEditor refuses the location editor for the
                // second value, so a line whose two fields differ keeps its location.
                decimal firstValue = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292788769)]);
                decimal secondValue = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292584932)]);
                if (firstValue == secondValue)
                {
                    newRow[StringResolver.sen(-1292091153)] = StringResolver.sen(-1292824272);
                }
                else
                {
                    newRow[StringResolver.sen(-1292091153)] = StringResolver.sen(-1292812448);
                }

                gridTable.Rows.Add(newRow);
            }
        }
        grid.DataSource = gridTable;
        UpdateTotals();
        table = null;
    }



    /// <summary>
    /// Loads the links for the document code and type into a fresh orderTable, each with the saved
    /// marker, so SaveOrderLinks rewrites them only when their line has changed. A failed Fill
    /// leaves the previous orderTable in place.
    /// </summary>
    private void LoadOrderRows(string documentCode)
    {
        dataAccess.SetQuery(StringResolver.sen(-1291988814));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), documentCode);
        dataAccess.AddParameter(StringResolver.sen(-1292193692), documentType);
        DataTable table = null;
        if (dataAccess.Fill(StringResolver.sen(-1292638781), ref table, true) > 0)
        {
            return;
        }
        CreateOrderTable();

        if (table != null)
        {
            for (int index = 0; index <= table.Rows.Count - 1; index++)
            {
                DataRow newRow = orderTable.NewRow();
                newRow[StringResolver.sen(-1292813052)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292813052)]);
                newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                newRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292764032)]);
                newRow[StringResolver.sen(-1292149093)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292149093)]);
                newRow[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292764141)]);
                orderTable.Rows.Add(newRow);
            }
        }
        table = null;
    }

    /// <summary>
    /// Runs the Batch-mode reversal check and the posting-state check first, then, when confirm is
    /// set, the approval and a Yes/No question; only after all of these does anything change. A
    /// form whose loadMode is New is only reset. A loaded document gets its reversals and the
    /// deletes of its rows in both tables queued into one batch, then committed. OnFormClosing
    /// passes false, which skips the approval, the question and the posting-state message.
    /// </summary>
    private void DeleteDocument(bool confirm)
    {
        string documentCode = GetDocumentCode();
        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Batch)
        {
            if (priceCalculator.CheckStockReversal(string.Empty, documentCode, documentType, string.Empty) != 0)
            {
                return;
            }
        }

        // A posting state of 2 stops the delete; the message is shown only when confirm is set.
        if (priceCalculator.GetPostingState(documentCode, documentType) == 2)
        {
            if (confirm)
            {
                MessageBox.Show(string.Format(StringResolver.sen(-1292189994), documentCode), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return;
        }

        DataHelper.SetProgress(0);
        if (confirm)
        {
            ApprovalDialog approval = new ApprovalDialog();
            // RequestApproval must return 1; any other result ends the delete before the question
            // is asked.
            if (approval.RequestApproval() != 1)
            {
                return;
            }

            if (MessageBox.Show(string.Format(StringResolver.sen(-1292087451)), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
        }
        // loadMode, not editMode, picks the branch: New means nothing was stored, so resetting the
        // form is enough.
        if (loadMode == DataHelper.EditMode.New)
        {
            DataHelper.SetProgress(50);
            editMode = DataHelper.EditMode.Idle;
            loadMode = DataHelper.EditMode.New;
            ApplyEditMode();
            DataHelper.SetProgress(100);
            ResetForm();
        }
        else if (loadMode == DataHelper.EditMode.Edit || loadMode == DataHelper.EditMode.View)
        {

            BatchWriter batch = new BatchWriter();
            string error = string.Empty;

            DataHelper.SetProgress(15);

            // Reversals are queued ahead of the deletes. ReverseDocumentRows reads the stored
            // lines immediately, before the queued deletes are committed.
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Batch)
            {
                priceCalculator.ReversePosting(string.Empty, documentCode, documentType, PriceCalculator.PostingFlag.RemoveAll, ref batch);
            }
            priceCalculator.ReverseStock(documentCode, documentType, ref batch);
            DataHelper.SetProgress(30);

            ReverseDocumentRows(documentCode, ref batch);

            DataHelper.SetProgress(50);

            // Line rows are deleted by document code rather than by line code, so every stored
            // line of the document goes, including lines no longer in the grid.
            batch.Begin(BatchWriter.BatchOperation.Delete, mainTable);
            batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), documentCode, string.Empty);
            batch.EndStatement();


            DataHelper.SetProgress(80);

            batch.Begin(BatchWriter.BatchOperation.Delete, secondaryTable);
            batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), documentCode, string.Empty);
            batch.EndStatement();

            int deleteResult = batch.Commit(out error);
            batch = null;
            if (deleteResult == 0)
            {
                if (!isBatchPost)
                {
                    AuditLog.Write(AuditLog.AuditAction.Transaction, documentType, StringResolver.sen(-1292090521), string.Empty, documentCode, AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, System.Windows.Forms.Application.ProductVersion, reportTitle);
                }

                // After a committed delete the form becomes Idle with loadMode New, so a second
                // delete only resets it.
                editMode = DataHelper.EditMode.Idle;
                loadMode = DataHelper.EditMode.New;
                ApplyEditMode();
                DataHelper.SetProgress(100);
                ResetForm();
            }
            else
            {
                DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292325627), documentCode), error);
            }
        }
    }

    /// <summary>
    /// Queues one reversal per stored line. In Batch mode that is a stock posting with the stored
    /// source quantity negated; in Average mode it is RemoveBatch with the stored cost and a zero
    /// extra. A failed or null read queues nothing, and the delete proceeds without reversals.
    /// </summary>
    private void ReverseDocumentRows(string documentCode, ref BatchWriter batch)
    {
        dataAccess.SetQuery(StringResolver.sen(-1292088119));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), documentCode);
        DataTable table = null;
        if (dataAccess.Fill(mainTable, ref table, true) > 0)
        {
            return;
        }
        if (table == null)
        {
            return;
        }
        foreach (DataRow row in table.Rows)
        {
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Batch)
            {
                priceCalculator.PostStock(DataHelper.ToText(row[StringResolver.sen(-1292764193)]),
                    DataHelper.ToText(row[StringResolver.sen(-1292883443)]),
                    DataHelper.ToText(row[StringResolver.sen(-1292764272)]),
                    -1 * DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]),
                    DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]),
                    DataHelper.ToText(row[StringResolver.sen(-1292033226)]),
                    false,
                    ref batch);
            }
            else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
            {
                decimal cost = DataHelper.ToDecimal(row[StringResolver.sen(-1292764389)]);
                string rowCode = DataHelper.ToText(row[StringResolver.sen(-1292745097)]);
                string location = DataHelper.ToText(row[StringResolver.sen(-1292883443)]);
                string sourceUnit = DataHelper.ToText(row[StringResolver.sen(-1292764272)]);
                string sourceItem = DataHelper.ToText(row[StringResolver.sen(-1292764193)]);
                decimal sourceQuantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]);
                decimal extra = 0;
                priceCalculator.RemoveBatch(rowCode, documentCode,
                    location,
                    sourceItem,
                    sourceQuantity,
                    sourceUnit,
                    cost,
                    extra,
                    ref batch);
            }
        }

        table = null;
    }
    #region CONTROL EVENT

    /// <summary>
    /// Wraps an interactive save in the wait state. The result message is not needed here because
    /// showMessage true makes SaveEntries show its own dialogs.
    /// </summary>
    private void OnSaveClick(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        string message = string.Empty;
        SaveEntries(true, out message);
        DataHelper.EndWait();
    }

    /// <summary>
    /// Interactive delete, with approval and confirmation.
    /// </summary>
    private void OnDeleteClick(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        DeleteDocument(true);
        DataHelper.EndWait();
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        this.Close();
    }

    private void OnRemoveRowsClick(object sender, EventArgs e)
    {
        if (MessageBox.Show(string.Format(StringResolver.sen(-1292633633)), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            return;
        }
        // Every selected handle leads to a call for that row. The handles are taken from the
        // highest down, so a deletion does not shift the handles still to be removed.
        int[] selectedRows = gridView.GetSelectedRows();
        Array.Sort(selectedRows);
        for (int index = selectedRows.Length - 1; index >= 0; index--)
        {
            RemoveRow(GetDocumentCode(), selectedRows[index]);
        }
    }

    /// <summary>
    /// Reads the line, skips it when it has no item code, and for any line without the fresh-row
    /// marker asks PriceCalculator whether the stored line may be reversed. An exception while
    /// reading cells is swallowed, and the fields read after it keep their empty or zero defaults.
    /// The removed line is recorded with its stored values, then deleted from the view, and the
    /// remaining lines are renumbered.
    /// </summary>
    private void RemoveRow(string documentCode, int rowHandle)
    {
        DataRow removed;
        string itemCode = string.Empty;
        string rowCode = string.Empty;
        string originalUnit = string.Empty;
        string reference = string.Empty;
        string location = string.Empty;
        string rowType = string.Empty;
        decimal originalQuantity;
        decimal price;
        decimal originalFactor;

        originalQuantity = 0.00M;
        price = 0.00M;
        originalFactor = 0.00M;

        try
        {
            itemCode = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            rowCode = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
            originalQuantity = DataHelper.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292091185)));
            originalUnit = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292091169)).ToString();
            price = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764141)));
            originalFactor = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292091293)));
            reference = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292819850)).ToString();
            location = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292090561)).ToString();
            rowType = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }

        if (itemCode.Equals(string.Empty))
        {
            return;
        }

        // Lines with the fresh-row marker skip these checks, since SaveEntries has not inserted
        // them and no postings exist for them to test.
        if (!rowType.Equals(StringResolver.sen(-1292793909)))
        {
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Batch)
            {
                if (priceCalculator.CheckStockReversal(rowCode, documentCode, documentType, string.Empty) != 0)
                {
                    return;
                }
            }

            if (priceCalculator.GetDetailState(documentCode, itemCode, rowCode, documentType) == 2)
            {
                MessageBox.Show(string.Format(StringResolver.sen(-1292190641), itemCode), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        // The stored-value columns are copied instead of the edited ones because SaveEntries
        // reverses exactly these values: a line stored as 5 and edited to 8 before removal is
        // reversed as 5.
        removed = removedTable.NewRow();

        removed[StringResolver.sen(-1292813052)] = rowCode;
        removed[StringResolver.sen(-1292764032)] = itemCode;
        removed[StringResolver.sen(-1292803198)] = originalQuantity;
        removed[StringResolver.sen(-1292763996)] = originalUnit;
        removed[StringResolver.sen(-1292764141)] = price;
        removed[StringResolver.sen(-1292819850)] = reference;
        removed[StringResolver.sen(-1292883443)] = location;
        removed[StringResolver.sen(-1292534219)] = originalFactor;

        removedTable.Rows.Add(removed);

        gridView.DeleteRow(rowHandle);

        gridView.SelectRow(rowHandle);

        // The removed line's order links are handed to RemoveRows together with orderTable before the
        // grid data is refreshed.
        Messages.RemoveRows(orderTable, rowCode);
        DataHelper.RenumberRows((DataTable)grid.DataSource);
    }
    /// <summary>
    /// Opens the entry dialog for the first selected line, passing factor times quantity (quantity
    /// 2 with factor 12 gives 24) and the price converted by PerBaseUnit. The casts to decimal
    /// throw for cells that hold no decimal; the exception is swallowed, and the values after it
    /// stay zero. Only a committed dialog marks the form modified.
    /// </summary>
    private void OnDetailClick(object sender, EventArgs e)
    {

        int rowHandle = -1;
        string itemCode = string.Empty;
        string category = string.Empty;
        string rowType = string.Empty;
        string rowCode = string.Empty;

        decimal quantity;
        decimal factor;
        decimal price;

        quantity = 0.00M;
        factor = 0.00M;
        price = 0.00M;

        try
        {
            rowHandle = gridView.GetSelectedRows()[0];
            itemCode = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            rowCode = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();

            string unit = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292763996)).ToString();

            category = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292658103)).ToString();
            rowType = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();

            quantity = (decimal)gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292803198));
            price = (decimal)gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764141));
            factor = (decimal)gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292202894));

        }
        catch (Exception)
        {
        }

        if (itemCode.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190666)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        if (category.Equals(StringResolver.sen(-1292826732)))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190243)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }


        decimal amount = factor * quantity;
        decimal total = priceCalculator.PerBaseUnit(price, amount);
        EntryDialog dialog = new EntryDialog(itemCode, rowCode, null, amount, documentType, rowType, total, orderTable);
        dialog.ShowDialog();
        if (dialog.HasCommitted())
        {
            MarkModified();
        }
        return;

    }

    /// <summary>
    /// Uses the first selected row. With nothing selected the read throws, rowHandle stays -1 and
    /// item code editing is allowed. Pending totals are flushed here. The detail button is enabled
    /// only for the category that CheckOrderCounts tests, and then the picture and unit list are
    /// loaded for the item.
    /// </summary>
    private void OnGridSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        int rowHandle = -1;
        string itemCode = string.Empty;
        string category = string.Empty;
        try
        {
            rowHandle = gridView.GetSelectedRows()[0];
            itemCode = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            category = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292658103)).ToString();
        }
        catch (Exception)
        {
        }
        if (rowHandle < 0)
        {
            itemCodeColumn.OptionsColumn.AllowEdit = true;
        }
        else
        {
            itemCodeColumn.OptionsColumn.AllowEdit = false;
        }

        if (totalsPending)
        {
            UpdateTotals();
            totalsPending = false;
        }

        if (itemCode.Equals(string.Empty))
        {
            detailButton.Enabled = false;
            return;
        }

        if (category.Equals(StringResolver.sen(-1292826780)))
        {
            detailButton.Enabled = true;
        }
        else
        {
            detailButton.Enabled = false;
        }
        itemCodeColumn.OptionsColumn.AllowEdit = false;

        detailSource.ShowPicture(itemCode, itemPicture, pictureLabel);

        comboBinder.FillUnits(unitEditor, itemCode);
    }

    /// <summary>
    /// Reacts to three columns. A new item code fills the row from itemBuffer; a quantity or price
    /// change recomputes the amount and marks the line changed. Totals are recomputed at the end
    /// and once more later through totalsPending, since the edited row may not be in the table yet.
    /// </summary>
    private void OnGridCellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        decimal price;
        decimal quantity = 0;
        string itemCode;
        string description;
        string rowType = string.Empty;
        object newValue = e.Value;

        quantity = 0.00M;
        price = 0.00M;

        try
        {
            rowType = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();

        }
        catch (Exception)
        {
        }

        if (e.Column.FieldName.Equals(StringResolver.sen(-1292764032)))
        {

            // itemBuffer was filled by OnGridValidatingEditor for the code just accepted. Its
            // price is read here but replaced below by priceCalculator.sey for the item's unit in
            // the base currency.
            itemCode = itemBuffer.GetItemCode();

            description = itemBuffer.GetName();
            string unit = itemBuffer.GetUnit();
            string category = itemBuffer.GetItemType();

            price = itemBuffer.GetPrice();
            string reference = itemBuffer.GetCategory();

            itemBuffer.GetItemCode();

            // A row whose number reads as zero or less, or whose read throws, is treated as new.
            // It gets the number after DataHelper.MaxLineNumber and a code built from the document
            // code, the branch, the current ticks, DataHelper.ToDbValue(20) and that number. If
            // reading the quantity throws, the quantity stays 1.
            int rowNumber = 0;
            rowNumber = DataHelper.MaxLineNumber(gridTable);
            decimal rowQuantity = 1;
            int existingNumber = -1;
            try
            {
                rowQuantity = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
                existingNumber = Convert.ToInt32(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230)));
            }
            catch (Exception)
            {
            }

            price = priceCalculator.sey(itemCode, unit, AppSettings.BaseCurrency, 1);
            price = Math.Round(price, AppSettings.DecimalPlaces);

            decimal factor = priceCalculator.GetConversion(itemCode, unit, 1);

            string rowCode = string.Empty;
            if (existingNumber <= 0)
            {

                maxRowIndex += 1;
                rowNumber += 1;
                rowCode = GetDocumentCode() + StringResolver.sen(-1292815795) + AppSettings.BranchCode + StringResolver.sen(-1292815795) + DateTime.Now.Ticks + StringResolver.sen(-1292815795) + DataHelper.ToDbValue(20) + StringResolver.sen(-1292815795) + rowNumber;
                // The fresh-row marker is set only while the type is still empty, so a row that
                // already has a marker keeps it.
                if (rowType.Equals(string.Empty))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                }

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), rowCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), rowNumber);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), description);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), reference);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292883443), AppSettings.BranchCode);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unit);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), rowQuantity);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), category);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292091153), StringResolver.sen(-1292824272));
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), factor);
                itemCodeColumn.OptionsColumn.AllowEdit = false;
            }
            else
            {
                // An existing row keeps its code, number, location and factor; only the item
                // details, unit, quantity, price and status are refreshed.
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), description);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), reference);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unit);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), rowQuantity);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), category);
                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292091153), StringResolver.sen(-1292824272));
            }

            comboBinder.FillUnits(unitEditor, itemCode);

        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)))
        {
            // The amount is quantity times price, less a discount fixed at zero, rounded to
            // AppSettings.DecimalPlaces after the price itself is rounded: quantity 3 and price
            // 2.345 with two places give 2.34 and then 7.02. The quantity's sign is dropped for
            // the amount. A failed conversion leaves the amount as it was.
            try
            {
                price = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
                quantity = Math.Abs(Convert.ToDecimal(newValue));
                decimal discount = 0;
                price = Math.Round(price, AppSettings.DecimalPlaces);
                decimal amount = Math.Round(quantity * (price - (discount / 100) * price), AppSettings.DecimalPlaces);

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);

                // A line with the fresh-row marker keeps it, so SaveEntries still inserts it; any
                // other line gets the changed marker and is updated on save.
                if (!rowType.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292764141)))
        {
            // Mirrors the quantity branch with the roles swapped: the new price comes from the
            // event and the quantity from the cell, both made positive.
            try
            {
                price = Math.Abs(Convert.ToDecimal(newValue));
                quantity = Math.Abs(Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
                decimal discount = 0;
                price = Math.Round(price, AppSettings.DecimalPlaces);
                decimal amount = Math.Round(quantity * (price - (discount / 100) * price), AppSettings.DecimalPlaces);

                gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);

                if (!rowType.Equals(StringResolver.sen(-1292793909)))
                {
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
                }
            }
            catch (Exception)
            {
            }
        }


        UpdateTotals();
        totalsPending = true;
    }

    /// <summary>
    /// Runs while the unit combo is changing, before the value is committed, and fills in the price
    /// and factor for the new unit. Rows without an item code are left alone. The focused column is
    /// tested rather than e.Column.
    /// </summary>
    private void OnGridCellValueChanging(object sender, CellValueChangedEventArgs e)
    {
        string itemCode = string.Empty;
        string unit = string.Empty;
        string fieldName = string.Empty;
        decimal price;
        price = 0.00M;

        try
        {
            itemCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            fieldName = gridView.FocusedColumn.FieldName;
        }
        catch (Exception)
        {
        }

        if (itemCode.Equals(string.Empty))
        {
            return;
        }

        if (fieldName.Equals(StringResolver.sen(-1292763996)))
        {
            unit = Convert.ToString(e.Value);

            price = priceCalculator.sey(itemCode, unit, AppSettings.BaseCurrency, 1);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);

            decimal factor = priceCalculator.GetConversion(itemCode, unit, 1);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), factor);
        }
    }

    /// <summary>
    /// Refuses a row with no item code. For the category tested by CheckOrderCounts it floors the
    /// quantity, and for a new row it opens the entry dialog for its order links with factor times
    /// quantity. Quantity and price are then written back as absolute values, even for a refused
    /// row.
    /// </summary>
    private void OnGridValidateRow(object sender, ValidateRowEventArgs e)
    {
        decimal price, quantity;
        quantity = price = 0.00M;
        string rowType, itemCode, category;
        decimal factor = 0.00M;
        category = string.Empty;
        rowType = string.Empty;
        itemCode = string.Empty;
        string rowCode = string.Empty;

        try
        {
            quantity = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            price = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
            category = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103)));
            itemCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            rowCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052)));
            rowType = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)));
            factor = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894)));
        }
        catch (Exception)
        {
        }

        if (itemCode.Equals(string.Empty))
        {
            SendKeys.Send(StringResolver.sen(-1292794871));
            e.Valid = false;
        }

        if (category.Equals(StringResolver.sen(-1292826780)))
        {
            // Math.Floor turns 2.7 into 2, so with factor 12 the dialog gets 24. A negative -2.7
            // floors to -3 and is written back below as 3.
            quantity = Math.Floor(quantity);
            if (isNewRow)
            {
                decimal amount = factor * quantity;
                decimal total = priceCalculator.PerBaseUnit(price, amount);

                EntryDialog dialog = new EntryDialog(itemCode, rowCode, null, amount, documentType, rowType, total, orderTable);
                dialog.ShowDialog();
            }
        }
        quantity = Math.Abs(quantity);
        price = Math.Abs(price);

        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), price);

        SetRowEditing(true);

        if (e.RowHandle < 0)
        {
            itemCodeColumn.OptionsColumn.AllowEdit = true;

        }
        // Reset here, once the row is valid, so the next new-item row starts the new-row flow
        // again in OnGridInitNewRow; a row refused above stays new for the item code typed next.
        if (e.Valid)
        {
            isNewRow = false;
        }

    }

    /// <summary>
    /// Validates typed item codes only. Empty input passes, and a code typed on a row that is not
    /// new is refused with Messages.uyx. detailSource.uxx resolves the input: results 0 and 1 both
    /// fill itemBuffer and replace the editor value with the returned code, while any other result
    /// clears the value and refuses it.
    /// </summary>
    private void OnGridValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
        int selectedRow = -1;
        string input;
        string fieldName = string.Empty;
        decimal itemPrice;
        itemPrice = 0.00M;
        string itemCode = string.Empty;
        string alias = string.Empty;
        string description = string.Empty;
        string unit = string.Empty;
        string category = string.Empty;

        input = string.Empty;
        string reference = string.Empty;
        string variant = string.Empty;
        string spare = string.Empty;


        try
        {
            fieldName = gridView.FocusedColumn.FieldName;
            selectedRow = gridView.GetSelectedRows()[0];
        }
        catch (Exception)
        {

        }

        if (fieldName.Equals(StringResolver.sen(-1292764032)))
        {
            try
            {
                input = e.Value.ToString();
            }
            catch (Exception)
            {

            }
            if (input.ToString().Equals(string.Empty))
            {
                return;
            }

            input = input.Trim();

            // isNewRow is set only for the new-item row, so typing over a stored line's code ends
            // here.
            if (!isNewRow)
            {
                e.ErrorText = Messages.uyx;
                e.Valid = false;
                return;
            }

            int lookup = detailSource.uxx(input, itemPicture, pictureLabel, true, ref itemCode, ref alias, ref description, ref unit, ref itemPrice, ref category, ref reference, ref variant, ref spare);

            if (lookup == 0 || lookup == 1)
            {
                itemBuffer.SetItemCode(itemCode);
                itemBuffer.SetItemId(alias);
                itemBuffer.SetName(description);
                itemBuffer.SetUnit(unit);
                itemBuffer.SetItemType(category);
                itemBuffer.SetPrice(itemPrice);
                itemBuffer.SetCategory(reference);
                itemBuffer.SetTax(variant);

                // A price of zero or less asks for confirmation. Answering No refuses the code,
                // although itemBuffer already holds the item.
                if (itemPrice <= 0)
                {
                    if (MessageBox.Show(StringResolver.sen(-1292190980) + itemCode + StringResolver.sen(-1292191093), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        SendKeys.Send(StringResolver.sen(-1292794871));
                        e.Valid = false;
                        return;
                    }
                }

                if (lookup == 0)
                {
                    e.Value = itemCode;
                    return;
                }
                else if (lookup == 1)
                {
                    e.Value = itemCode;
                    return;
                }
            }
            else
            {
                SendKeys.Send(StringResolver.sen(-1292794871));
                SendKeys.Send(StringResolver.sen(-1292794871));
                e.ErrorText = Messages.uys;
                e.Value = null;
                e.Valid = false;
                return;
            }
        }
    }

    /// <summary>
    /// Called every 1000 ms by clockTimer, which InitializeComponent enables.
    /// </summary>
    private void OnClockTick(object sender, EventArgs e)
    {
        timeText.Text = DateTime.Now.ToString(StringResolver.sen(-1292800089));
    }
    #endregion

    /// <summary>
    /// The link-count check runs first and can cancel closing in any mode. In Edit or New the user
    /// is asked: Yes saves and keeps the form open, Cancel keeps it open, and No in New deletes
    /// without dialogs before closing. The lock and status resets at the end run only when closing
    /// goes ahead.
    /// </summary>
    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        if (CheckOrderCounts(true) == 1)
        {
            e.Cancel = true;
            return;
        }

        if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New)
        {
            DialogResult answer = MessageBox.Show(StringResolver.sen(-1292102081), AppInfo.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes)
            {
                string message = string.Empty;
                SaveEntries(true, out message);

                e.Cancel = true;
                return;
            }
            else if (answer == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            else if (answer == DialogResult.No && editMode == DataHelper.EditMode.New)
            {
                DeleteDocument(false);
            }
        }

        comboBinder.CheckLocked(StringResolver.sen(-1292891131), StringResolver.sen(-1292824272), string.Empty, string.Empty);

        DataHelper.SetStatus(Messages.uzh);
    }

    private void OnPrintClick(object sender, EventArgs e)
    {

    }

    private void OnFieldChanged(object sender, EventArgs e)
    {
        MarkModified();
    }

    private void OnFieldEdited(object sender, EventArgs e)
    {
        MarkModified();
    }

    /// <summary>
    /// Form-level shortcuts, active while KeyPreview is on; OnGridEnter turns it off, and
    /// OnGridKeyDown forwards keys instead. Return sends a resolved key string. F11 saves and F12
    /// deletes when their buttons are enabled, Ctrl+P prints, Ctrl+End closes, and Page Down moves
    /// focus to the grid or, from the grid, to the remove button.
    /// </summary>
    private void OnFormKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode.Equals(Keys.Return))
        {
            SendKeys.Send(StringResolver.sen(-1292820178));
        }
        if (e.KeyCode.Equals(Keys.F11))
        {
            e.Handled = true;
            if (saveButton.Enabled)
            {
                OnSaveClick(null, null);
            }
        }
        else if (e.KeyCode.Equals(Keys.F12))
        {
            e.Handled = true;
            if (deleteButton.Enabled)
            {
                OnDeleteClick(null, null);
            }
        }
        else if (e.KeyCode.Equals(Keys.P))
        {
            if (e.Control && printButton.Enabled)
            {
                OnPrintClick(null, null);
            }
        }
        else if (e.KeyCode.Equals(Keys.End))
        {
            if (e.Control)
            {
                OnCloseClick(null, null);
            }
        }
        else if (e.KeyCode.Equals(Keys.Next))
        {
            if (!grid.Focused)
            {
                grid.Focus();
            }
            else
            {
                removeButton.Focus();
            }
        }
    }

    /// <summary>
    /// Delete removes the selected lines after confirmation. Every other key is passed to
    /// OnFormKeyDown, because KeyPreview is off while the grid has focus.
    /// </summary>
    private void OnGridKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode.Equals(Keys.Delete))
        {
            OnRemoveRowsClick(null, null);
        }
        else
        {
            OnFormKeyDown(sender, e);
        }
    }

    /// <summary>
    /// With KeyPreview off, the grid receives keys before the form does. OnGridLeave turns it back
    /// on and flushes pending totals.
    /// </summary>
    private void OnGridEnter(object sender, EventArgs e)
    {
        KeyPreview = false;
        DataHelper.SetStatus(Messages.uzx);
    }

    private void OnGridLeave(object sender, EventArgs e)
    {
        KeyPreview = true;
        if (totalsPending)
        {
            UpdateTotals();
            totalsPending = false;
        }
    }

    private void OnInputEnter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaf);
    }

    private void OnRemoveButtonEnter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void OnDetailButtonEnter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void OnListEnter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void OnGridButtonEnter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vap);
    }

    private void OnPanelEnter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void OnSaveButtonEnter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void OnDeleteButtonEnter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void OnPrintButtonEnter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void OnCloseButtonEnter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void OnInputEnter2(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaf);
    }

    /// <summary>
    /// Only a ShowEditor result of 1 takes the edited value; any other result keeps the old one.
    /// The four methods below work the same way on their own fields.
    /// </summary>
    private void EditCustomValue1(object sender, EventArgs e)
    {
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292191193), customValue1);

        if (dialog.ShowEditor() == 1)
        {
            customValue1 = dialog.GetValue();
        }
    }

    private void EditCustomValue2(object sender, EventArgs e)
    {
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292190775), customValue2);
        if (dialog.ShowEditor() == 1)
        {
            customValue2 = dialog.GetValue();
        }
    }

    private void EditCustomValue3(object sender, EventArgs e)
    {
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292190724), customValue3);
        if (dialog.ShowEditor() == 1)
        {
            customValue3 = dialog.GetValue();
        }
    }

    private void EditCustomValue4(object sender, EventArgs e)
    {
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292190804), customValue4);
        if (dialog.ShowEditor() == 1)
        {
            customValue4 = dialog.GetValue();
        }
    }

    private void EditCustomValue5(object sender, EventArgs e)
    {
        ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292190893), customValue5);
        if (dialog.ShowEditor() == 1)
        {
            customValue5 = dialog.GetValue();
        }
    }

    /// <summary>
    /// NoAction keeps the grid from showing its own error for a refused row. The row stays in edit,
    /// and the feedback comes from OnGridValidateRow and OnGridValidatingEditor.
    /// </summary>
    private void OnGridInvalidRowException(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }

    /// <summary>
    /// A negative handle is the new-item row, where isNewRow is set once per row; a row initialized
    /// with a real handle clears the flag.
    /// </summary>
    private void OnGridInitNewRow(object sender, InitNewRowEventArgs e)
    {
        string fieldName = string.Empty;
        fieldName = gridView.FocusedColumn.FieldName;


        if (e.RowHandle < 0)
        {
            if (!isNewRow)
            {
                if (fieldName.Equals(StringResolver.sen(-1292764032)))
                {
                    SetRowEditing(false);
                }
                isNewRow = true;
            }
        }
        else
        {
            isNewRow = false;
        }

    }

    private void OnGridViewKeyDown(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// Recomputes the totals once the grid has committed an edited row to the table.
    /// </summary>
    private void OnGridRowUpdated(object sender, RowObjectEventArgs e)
    {
        UpdateTotals();
    }

    /// <summary>
    /// Turns off the grid's own context menus; right-clicks reach GridHelper through OnGridMouseUp
    /// instead.
    /// </summary>
    private void OnGridPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    /// <summary>
    /// Corrects signs as cells are opened for editing. A quantity of zero or less becomes its
    /// absolute value and zero becomes 1, so -3 turns into 3 and 0 into 1. A negative price, or a
    /// negative value in the other named column, becomes positive. Null and DBNull cells return
    /// early, so the conversions never see them.
    /// </summary>
    private void OnGridCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
        string fieldName = e.Column.FieldName;
        object cellValue = e.CellValue;
        int rowHandle = e.RowHandle;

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
            decimal value = default (decimal);
            value = Convert.ToDecimal(cellValue);
            if (value <= 0)
            {
                value = Math.Abs(value);
                if (value == 0)
                {
                    value = 1;
                }

                gridView.SetRowCellValue(rowHandle, fieldName, value);
                return;
            }
        }
        else if (fieldName.Equals(StringResolver.sen(-1292764141)) || fieldName.Equals(StringResolver.sen(-1292874886)))
        {
            decimal value = default (decimal);
            value = Convert.ToDecimal(cellValue);
            if (value < 0)
            {
                value = Math.Abs(value);
                gridView.SetRowCellValue(rowHandle, fieldName, value);
            }
        }
    }

    /// <summary>
    /// Item code editing is allowed on the new-item row, which has a negative handle, and locked on
    /// stored rows. OnGridValidatingEditor enforces the same rule through isNewRow.
    /// </summary>
    private void OnGridFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
        if (e.FocusedRowHandle < 0)
        {
            itemCodeColumn.OptionsColumn.AllowEdit = true;
        }
        else
        {
            itemCodeColumn.OptionsColumn.AllowEdit = false;
        }
    }

    /// <summary>
    /// After the report dialog closes, the document is reloaded from the database. The reload
    /// rebuilds both tables and discards edits and removals not yet saved.
    /// </summary>
    private void OnReportClick(object sender, EventArgs e)
    {
        ReportDialog dialog = new ReportDialog(StringResolver.sen(-1292788778));
        dialog.wpj = reportTitle;
        dialog.ShowDialog();

        LoadDocument(GetDocumentCode());
    }

    /// <summary>
    /// Reads the hidden status column filled in LoadGridRows and OnGridCellValueChanged.
    /// </summary>
    private string GetRowStatus(DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle)
    {

        DevExpress.XtraGrid.Columns.GridColumn column = view.Columns[StringResolver.sen(-1292091153)];
        return Convert.ToString(view.GetRowCellValue(rowHandle, column));
    }

    private bool IsLocationField(string fieldName)
    {
        bool result = false;
        if (fieldName == StringResolver.sen(-1292883443))
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Cancels the location editor on rows whose status holds the value LoadGridRows sets when its
    /// two compared fields differ. Rows filled in OnGridCellValueChanged get the other value and
    /// stay editable.
    /// </summary>
    private void OnGridShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
    {
        DevExpress.XtraGrid.Views.Grid.GridView view = sender as GridView;
        if (IsLocationField(view.FocusedColumn.FieldName))
        {
            if (GetRowStatus(view, view.FocusedRowHandle) == StringResolver.sen(-1292812448))
            {
                e.Cancel = true;
            }
        }
    }



    /// <summary>
    /// Loads lines without a document-code parameter. Lines get the session marker and order links
    /// the session link marker, so SaveEntries and SaveOrderLinks take their session branches. The
    /// status column is not set here, and a failed line Fill returns before the order links are
    /// read.
    /// </summary>
    private void LoadSessionRows()
    {
        dataAccess.SetQuery(StringResolver.sen(-1292088308));

        DataTable table = null;
        if (dataAccess.Fill(mainTable, ref table, true) > 0)
        {

            return;
        }
        CreateGridTable();

        if (table != null)
        {
            for (int index = 0; index <= table.Rows.Count - 1; index++)
            {
                DataRow newRow = gridTable.NewRow();
                newRow[StringResolver.sen(-1292813052)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292745097)]);
                newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292127580);
                newRow[StringResolver.sen(-1292658103)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292658103)]);
                newRow[StringResolver.sen(-1292803230)] = (index + 1);
                newRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292764032)]);
                newRow[StringResolver.sen(-1292819850)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292209554)]);
                newRow[StringResolver.sen(-1292782629)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292782629)]);
                newRow[StringResolver.sen(-1292883443)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292883443)]);
                newRow[StringResolver.sen(-1292090561)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292883443)]);
                newRow[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292803198)]);
                newRow[StringResolver.sen(-1292091185)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292803198)]);

                newRow[StringResolver.sen(-1292091151)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292534219)]);

                newRow[StringResolver.sen(-1292763996)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292763996)]);
                newRow[StringResolver.sen(-1292091169)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292763996)]);
                newRow[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292764141)]);
                newRow[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292790349)]);
                decimal factor = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292202894)]);

                if (factor <= 0)
                {
                    factor = priceCalculator.GetConversion(DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292764032)]), DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292763996)]), 1);
                    if (factor <= 0)
                    {
                        factor = 1;
                    }
                    newRow[StringResolver.sen(-1292202894)] = factor;
                }
                else
                {
                    newRow[StringResolver.sen(-1292202894)] = factor;
                }

                gridTable.Rows.Add(newRow);
            }
        }

        table = null;

        dataAccess.SetQuery(StringResolver.sen(-1292087956));
        dataAccess.AddParameter(StringResolver.sen(-1292751873), StringResolver.sen(-1292788778));
        table = null;

        if (dataAccess.Fill(StringResolver.sen(-1292638781), ref table, true) > 0)
        {
            return;
        }
        CreateOrderTable();
        if (table != null)
        {
            for (int index = 0; index <= table.Rows.Count - 1; index++)
            {
                DataRow newRow = orderTable.NewRow();
                newRow[StringResolver.sen(-1292813052)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292813052)]);
                newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292139050);
                newRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292764032)]);
                newRow[StringResolver.sen(-1292149093)] = DataHelper.ToText(table.Rows[index][StringResolver.sen(-1292149093)]);
                newRow[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(table.Rows[index][StringResolver.sen(-1292764141)]);
                orderTable.Rows.Add(newRow);
            }
        }

        table = null;
    }

    /// <summary>
    /// Loads the session rows, then sets the flags SaveEntries reads: no access check, not a batch
    /// post, session mode on.
    /// </summary>
    public void BeginSession(string sessionName)
    {
        checkAccess = false;

        LoadSessionRows();
        isBatchPost = false;
        isSession = true;
    }

    /// <summary>
    /// Saves without dialogs and returns SaveEntries' code: -1 when refused or blocked by
    /// mismatched links, 0 when committed, 1 when the commit failed, with the text in message.
    /// </summary>
    public int PostAllEntries(out string message)
    {
        int result = 0; message = string.Empty;
        isBatchPost = true;
        result = SaveEntries(false, out message);
        return result;
    }

    #region CLEAN UP

    /// <summary>
    /// Disposes the components container, which owns clockTimer, then the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the controls, sets up the grid for multi-select with the new-item row at the bottom,
    /// binds each column to its field name, and subscribes the handlers for the buttons, grid,
    /// timer and form. Columns never made visible (code, type, category, reference, the stored
    /// values, status and factor) still exist, so handlers can read and set them by field name. The
    /// print button starts hidden, and clockTimer starts enabled with a one-second interval.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransactionForm));
        detailButton = new SimpleButton();
        this.locationText = new DevExpress.XtraEditors.TextEdit();
        this.itemPicture = new DevExpress.XtraEditors.PictureEdit();
        this.removeButton = new DevExpress.XtraEditors.SimpleButton();
        this.totalLabel = new DevExpress.XtraEditors.LabelControl();
        this.totalText = new DevExpress.XtraEditors.TextEdit();
        this.userText = new DevExpress.XtraEditors.TextEdit();
        this.timeText = new DevExpress.XtraEditors.TextEdit();
        this.grid = new DevExpress.XtraGrid.GridControl();
        this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.codeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.typeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.categoryColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.referenceColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.rowNumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.itemCodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.itemCodeEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.originalLocationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.locationColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.locationEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.originalQuantityColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.quantityColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.quantityEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.originalUnitColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.unitColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.unitEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.priceColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.priceEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.amountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.statusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.factorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
        this.reportButton = new DevExpress.XtraEditors.SimpleButton();
        this.printButton = new DevExpress.XtraEditors.SimpleButton();
        this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
        this.closePanel = new System.Windows.Forms.Panel();
        this.closeButton = new DevExpress.XtraEditors.SimpleButton();
        this.saveButton = new DevExpress.XtraEditors.SimpleButton();
        this.spareView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.spareView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.clockTimer = new System.Windows.Forms.Timer(this.components);
        this.bottomPanel = new System.Windows.Forms.Panel();
        this.totalPanel = new System.Windows.Forms.Panel();
        this.quantityTotalText = new DevExpress.XtraEditors.TextEdit();
        this.topPanel = new System.Windows.Forms.Panel();
        this.infoPanel = new System.Windows.Forms.Panel();
        this.userLabel = new DevExpress.XtraEditors.LabelControl();
        this.timeLabel = new DevExpress.XtraEditors.LabelControl();
        this.periodLabel = new DevExpress.XtraEditors.LabelControl();
        this.picturePanel = new System.Windows.Forms.Panel();
        this.pictureLabel = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(this.locationText.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemPicture.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.totalText.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.userText.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.timeText.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemCodeEditor)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.locationEditor)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.quantityEditor)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.unitEditor)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.priceEditor)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
        this.buttonPanel.SuspendLayout();
        this.closePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.spareView1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.spareView2)).BeginInit();
        this.bottomPanel.SuspendLayout();
        this.totalPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.quantityTotalText.Properties)).BeginInit();
        this.topPanel.SuspendLayout();
        this.infoPanel.SuspendLayout();
        this.picturePanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // detailButton
        // 
        this.detailButton.Location = new System.Drawing.Point(90, 6);
        this.detailButton.Name = StringResolver.sen(-1292191360);
        this.detailButton.Size = new System.Drawing.Size(81, 23);
        this.detailButton.TabIndex = 1;
        this.detailButton.TabStop = false;
        this.detailButton.Text = StringResolver.sen(-1292576022);
        this.detailButton.Click += new System.EventHandler(this.OnDetailClick);
        this.detailButton.Enter += new System.EventHandler(this.OnDetailButtonEnter);
        // 
        // locationText
        // 
        this.locationText.Enabled = false;
        this.locationText.Location = new System.Drawing.Point(597, 9);
        this.locationText.Name = StringResolver.sen(-1292800899);
        this.locationText.Size = new System.Drawing.Size(35, 20);
        this.locationText.TabIndex = 1;
        this.locationText.Visible = false;
        // 
        // itemPicture
        // 
        this.itemPicture.Location = new System.Drawing.Point(6, 6);
        this.itemPicture.Name = StringResolver.sen(-1292654996);
        this.itemPicture.Properties.NullText = StringResolver.sen(-1292654978);
        this.itemPicture.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
        this.itemPicture.Properties.ReadOnly = true;
        this.itemPicture.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
        this.itemPicture.Size = new System.Drawing.Size(115, 104);
        this.itemPicture.TabIndex = 0;
        // 
        // removeButton
        // 
        this.removeButton.Location = new System.Drawing.Point(5, 6);
        this.removeButton.Name = StringResolver.sen(-1292794851);
        this.removeButton.Size = new System.Drawing.Size(81, 23);
        this.removeButton.TabIndex = 0;
        this.removeButton.TabStop = false;
        this.removeButton.Text = StringResolver.sen(-1292794826);
        this.removeButton.Click += new System.EventHandler(this.OnRemoveRowsClick);
        this.removeButton.Enter += new System.EventHandler(this.OnRemoveButtonEnter);
        // 
        // totalLabel
        // 
        this.totalLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.totalLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.totalLabel.Location = new System.Drawing.Point(215, 9);
        this.totalLabel.Name = StringResolver.sen(-1292825574);
        this.totalLabel.Size = new System.Drawing.Size(62, 13);
        this.totalLabel.TabIndex = 29;
        this.totalLabel.Text = StringResolver.sen(-1292875342);
        // 
        // totalText
        // 
        this.totalText.EditValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.totalText.Enabled = false;
        this.totalText.Location = new System.Drawing.Point(361, 6);
        this.totalText.Name = StringResolver.sen(-1292782675);
        this.totalText.Properties.Appearance.Options.UseTextOptions = true;
        this.totalText.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.totalText.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.totalText.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.totalText.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.totalText.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.totalText.Size = new System.Drawing.Size(125, 20);
        this.totalText.TabIndex = 0;
        // 
        // userText
        // 
        this.userText.Enabled = false;
        this.userText.Location = new System.Drawing.Point(62, 32);
        this.userText.Name = StringResolver.sen(-1292800983);
        this.userText.Size = new System.Drawing.Size(63, 20);
        this.userText.TabIndex = 1;
        // 
        // timeText
        // 
        this.timeText.Enabled = false;
        this.timeText.Location = new System.Drawing.Point(62, 9);
        this.timeText.Name = StringResolver.sen(-1292800963);
        this.timeText.Size = new System.Drawing.Size(63, 20);
        this.timeText.TabIndex = 0;
        // 
        // grid
        // 
        this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grid.Location = new System.Drawing.Point(0, 58);
        this.grid.MainView = this.gridView;
        this.grid.Name = StringResolver.sen(-1292807545);
        this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
        this.quantityEditor,
        this.priceEditor,
        this.unitEditor,
        this.itemCodeEditor,
        this.locationEditor});
        this.grid.Size = new System.Drawing.Size(649, 284);
        this.grid.TabIndex = 1;
        this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.gridView});
        this.grid.Enter += new System.EventHandler(this.OnGridEnter);
        this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
        this.grid.Leave += new System.EventHandler(this.OnGridLeave);
        // 
        // gridView
        // 
        this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this.codeColumn,
        this.typeColumn,
        this.categoryColumn,
        this.referenceColumn,
        this.rowNumberColumn,
        this.itemCodeColumn,
        this.originalLocationColumn,
        this.locationColumn,
        this.descriptionColumn,
        this.originalQuantityColumn,
        this.quantityColumn,
        this.originalUnitColumn,
        this.unitColumn,
        this.priceColumn,
        this.amountColumn,
        this.statusColumn,
        this.factorColumn});
        this.gridView.GridControl = this.grid;
        this.gridView.Name = StringResolver.sen(-1292807544);
        this.gridView.OptionsNavigation.AutoMoveRowFocus = false;
        this.gridView.OptionsNavigation.UseTabKey = false;
        this.gridView.OptionsSelection.MultiSelect = true;
        this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnGridCustomRowCellEdit);
        this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.OnGridPopupMenuShowing);
        this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnGridSelectionChanged);
        this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnGridShowingEditor);
        this.gridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.OnGridInitNewRow);
        this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnGridFocusedRowChanged);
        this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnGridCellValueChanged);
        this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnGridCellValueChanging);
        this.gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.OnGridInvalidRowException);
        this.gridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnGridValidateRow);
        this.gridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.OnGridRowUpdated);
        this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridViewKeyDown);
        this.gridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseUp);
        this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnGridValidatingEditor);
        // 
        // codeColumn
        // 
        this.codeColumn.Caption = StringResolver.sen(-1292794530);
        this.codeColumn.FieldName = StringResolver.sen(-1292813052);
        this.codeColumn.Name = StringResolver.sen(-1292794514);
        this.codeColumn.Width = 32;
        // 
        // typeColumn
        // 
        this.typeColumn.Caption = StringResolver.sen(-1292794500);
        this.typeColumn.FieldName = StringResolver.sen(-1292789343);
        this.typeColumn.Name = StringResolver.sen(-1292794609);
        this.typeColumn.Width = 30;
        // 
        // categoryColumn
        // 
        this.categoryColumn.Caption = StringResolver.sen(-1292658103);
        this.categoryColumn.FieldName = StringResolver.sen(-1292658103);
        this.categoryColumn.Name = StringResolver.sen(-1292191485);
        // 
        // referenceColumn
        // 
        this.referenceColumn.Caption = StringResolver.sen(-1292819850);
        this.referenceColumn.FieldName = StringResolver.sen(-1292819850);
        this.referenceColumn.Name = StringResolver.sen(-1292191469);
        // 
        // rowNumberColumn
        // 
        this.rowNumberColumn.Caption = StringResolver.sen(-1292794593);
        this.rowNumberColumn.FieldName = StringResolver.sen(-1292803230);
        this.rowNumberColumn.Name = StringResolver.sen(-1292794588);
        this.rowNumberColumn.OptionsColumn.AllowEdit = false;
        this.rowNumberColumn.OptionsColumn.AllowFocus = false;
        this.rowNumberColumn.OptionsFilter.AllowAutoFilter = false;
        this.rowNumberColumn.OptionsFilter.AllowFilter = false;
        this.rowNumberColumn.Visible = true;
        this.rowNumberColumn.VisibleIndex = 0;
        this.rowNumberColumn.Width = 31;
        // 
        // itemCodeColumn
        // 
        this.itemCodeColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.itemCodeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.itemCodeColumn.Caption = StringResolver.sen(-1292886590);
        this.itemCodeColumn.ColumnEdit = this.itemCodeEditor;
        this.itemCodeColumn.FieldName = StringResolver.sen(-1292764032);
        this.itemCodeColumn.Name = StringResolver.sen(-1292886574);
        this.itemCodeColumn.Visible = true;
        this.itemCodeColumn.VisibleIndex = 1;
        this.itemCodeColumn.Width = 69;
        // 
        // itemCodeEditor
        // 
        this.itemCodeEditor.AutoHeight = false;
        this.itemCodeEditor.Name = StringResolver.sen(-1292874846);
        // 
        // originalLocationColumn
        // 
        this.originalLocationColumn.Caption = StringResolver.sen(-1292088030);
        this.originalLocationColumn.FieldName = StringResolver.sen(-1292090561);
        this.originalLocationColumn.Name = StringResolver.sen(-1292088013);
        // 
        // locationColumn
        // 
        this.locationColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.locationColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.locationColumn.Caption = StringResolver.sen(-1292736309);
        this.locationColumn.ColumnEdit = this.locationEditor;
        this.locationColumn.FieldName = StringResolver.sen(-1292883443);
        this.locationColumn.Name = StringResolver.sen(-1292101761);
        this.locationColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.locationColumn.OptionsFilter.AllowAutoFilter = false;
        this.locationColumn.OptionsFilter.AllowFilter = false;
        this.locationColumn.Visible = true;
        this.locationColumn.VisibleIndex = 3;
        this.locationColumn.Width = 64;
        // 
        // locationEditor
        // 
        this.locationEditor.AutoHeight = false;
        this.locationEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.locationEditor.Name = StringResolver.sen(-1292102477);
        this.locationEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        // 
        // descriptionColumn
        // 
        this.descriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.descriptionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.descriptionColumn.Caption = StringResolver.sen(-1292807592);
        this.descriptionColumn.FieldName = StringResolver.sen(-1292782629);
        this.descriptionColumn.Name = StringResolver.sen(-1292792039);
        this.descriptionColumn.OptionsColumn.AllowEdit = false;
        this.descriptionColumn.OptionsColumn.AllowFocus = false;
        this.descriptionColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.descriptionColumn.Visible = true;
        this.descriptionColumn.VisibleIndex = 2;
        this.descriptionColumn.Width = 185;
        // 
        // originalQuantityColumn
        // 
        this.originalQuantityColumn.Caption = StringResolver.sen(-1292088626);
        this.originalQuantityColumn.FieldName = StringResolver.sen(-1292091185);
        this.originalQuantityColumn.Name = StringResolver.sen(-1292088609);
        // 
        // quantityColumn
        // 
        this.quantityColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.quantityColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.quantityColumn.Caption = StringResolver.sen(-1292803198);
        this.quantityColumn.ColumnEdit = this.quantityEditor;
        this.quantityColumn.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.quantityColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.quantityColumn.FieldName = StringResolver.sen(-1292803198);
        this.quantityColumn.Name = StringResolver.sen(-1292886647);
        this.quantityColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.quantityColumn.OptionsFilter.AllowAutoFilter = false;
        this.quantityColumn.OptionsFilter.AllowFilter = false;
        this.quantityColumn.Visible = true;
        this.quantityColumn.VisibleIndex = 4;
        this.quantityColumn.Width = 46;
        // 
        // quantityEditor
        // 
        this.quantityEditor.AutoHeight = false;
        this.quantityEditor.Mask.EditMask = StringResolver.sen(-1292826732);
        this.quantityEditor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.quantityEditor.Name = StringResolver.sen(-1292874832);
        // 
        // originalUnitColumn
        // 
        this.originalUnitColumn.Caption = StringResolver.sen(-1292088598);
        this.originalUnitColumn.FieldName = StringResolver.sen(-1292091169);
        this.originalUnitColumn.Name = StringResolver.sen(-1292088581);
        this.originalUnitColumn.Width = 73;
        // 
        // unitColumn
        // 
        this.unitColumn.AppearanceCell.Options.UseTextOptions = true;
        this.unitColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.unitColumn.Caption = StringResolver.sen(-1292763996);
        this.unitColumn.ColumnEdit = this.unitEditor;
        this.unitColumn.FieldName = StringResolver.sen(-1292763996);
        this.unitColumn.Name = StringResolver.sen(-1292886614);
        this.unitColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.unitColumn.OptionsFilter.AllowAutoFilter = false;
        this.unitColumn.OptionsFilter.AllowFilter = false;
        this.unitColumn.Visible = true;
        this.unitColumn.VisibleIndex = 5;
        this.unitColumn.Width = 54;
        // 
        // unitEditor
        // 
        this.unitEditor.AutoHeight = false;
        this.unitEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.unitEditor.Name = StringResolver.sen(-1292874929);
        // 
        // priceColumn
        // 
        this.priceColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.priceColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.priceColumn.Caption = StringResolver.sen(-1292764141);
        this.priceColumn.ColumnEdit = this.priceEditor;
        this.priceColumn.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.priceColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.priceColumn.FieldName = StringResolver.sen(-1292764141);
        this.priceColumn.Name = StringResolver.sen(-1292886599);
        this.priceColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.priceColumn.OptionsFilter.AllowAutoFilter = false;
        this.priceColumn.OptionsFilter.AllowFilter = false;
        this.priceColumn.Visible = true;
        this.priceColumn.VisibleIndex = 6;
        this.priceColumn.Width = 63;
        // 
        // priceEditor
        // 
        this.priceEditor.AutoHeight = false;
        this.priceEditor.Mask.EditMask = StringResolver.sen(-1292826732);
        this.priceEditor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.priceEditor.Name = StringResolver.sen(-1292874913);
        // 
        // amountColumn
        // 
        this.amountColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.amountColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.amountColumn.Caption = StringResolver.sen(-1292790349);
        this.amountColumn.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.amountColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.amountColumn.FieldName = StringResolver.sen(-1292790349);
        this.amountColumn.Name = StringResolver.sen(-1292874968);
        this.amountColumn.OptionsColumn.AllowEdit = false;
        this.amountColumn.OptionsColumn.AllowFocus = false;
        this.amountColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.amountColumn.OptionsColumn.ReadOnly = true;
        this.amountColumn.OptionsFilter.AllowAutoFilter = false;
        this.amountColumn.OptionsFilter.AllowFilter = false;
        this.amountColumn.Visible = true;
        this.amountColumn.VisibleIndex = 7;
        this.amountColumn.Width = 107;
        // 
        // statusColumn
        // 
        this.statusColumn.Caption = StringResolver.sen(-1292088683);
        this.statusColumn.FieldName = StringResolver.sen(-1292091153);
        this.statusColumn.Name = StringResolver.sen(-1292088680);
        // 
        // factorColumn
        // 
        this.factorColumn.Caption = StringResolver.sen(-1292196189);
        this.factorColumn.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.factorColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.factorColumn.FieldName = StringResolver.sen(-1292202894);
        this.factorColumn.Name = StringResolver.sen(-1292734890);
        this.factorColumn.OptionsColumn.AllowEdit = false;
        this.factorColumn.OptionsColumn.ReadOnly = true;
        // 
        // buttonPanel
        // 
        this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.buttonPanel.Controls.Add(this.reportButton);
        this.buttonPanel.Controls.Add(this.printButton);
        this.buttonPanel.Controls.Add(this.deleteButton);
        this.buttonPanel.Controls.Add(this.closePanel);
        this.buttonPanel.Controls.Add(this.saveButton);
        this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.buttonPanel.Location = new System.Drawing.Point(0, 41);
        this.buttonPanel.Name = StringResolver.sen(-1292800529);
        this.buttonPanel.Size = new System.Drawing.Size(775, 36);
        this.buttonPanel.TabIndex = 7;
        this.buttonPanel.Enter += new System.EventHandler(this.OnPanelEnter);
        // 
        // reportButton
        // 
        this.reportButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292635851))));
        this.reportButton.Location = new System.Drawing.Point(277, 6);
        this.reportButton.Name = StringResolver.sen(-1292632369);
        this.reportButton.Size = new System.Drawing.Size(102, 24);
        this.reportButton.TabIndex = 9;
        this.reportButton.Text = StringResolver.sen(-1292632353);
        this.reportButton.Click += new System.EventHandler(this.OnReportClick);
        // 
        // printButton
        // 
        this.printButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292806706))));
        this.printButton.Location = new System.Drawing.Point(548, 6);
        this.printButton.Name = StringResolver.sen(-1292806693);
        this.printButton.Size = new System.Drawing.Size(84, 24);
        this.printButton.TabIndex = 3;
        this.printButton.Text = StringResolver.sen(-1292806678);
        this.printButton.Visible = false;
        this.printButton.Click += new System.EventHandler(this.OnPrintClick);
        this.printButton.Enter += new System.EventHandler(this.OnPrintButtonEnter);
        // 
        // deleteButton
        // 
        this.deleteButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292820174))));
        this.deleteButton.Location = new System.Drawing.Point(99, 6);
        this.deleteButton.Name = StringResolver.sen(-1292825069);
        this.deleteButton.Size = new System.Drawing.Size(120, 24);
        this.deleteButton.TabIndex = 2;
        this.deleteButton.Text = StringResolver.sen(-1292090521);
        this.deleteButton.Click += new System.EventHandler(this.OnDeleteClick);
        this.deleteButton.Enter += new System.EventHandler(this.OnDeleteButtonEnter);
        // 
        // closePanel
        // 
        this.closePanel.Controls.Add(this.closeButton);
        this.closePanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.closePanel.Location = new System.Drawing.Point(673, 0);
        this.closePanel.Name = StringResolver.sen(-1292800605);
        this.closePanel.Size = new System.Drawing.Size(102, 36);
        this.closePanel.TabIndex = 5;
        // 
        // closeButton
        // 
        this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292806658))));
        this.closeButton.Location = new System.Drawing.Point(12, 6);
        this.closeButton.Name = StringResolver.sen(-1292806773);
        this.closeButton.Size = new System.Drawing.Size(84, 24);
        this.closeButton.TabIndex = 0;
        this.closeButton.Text = StringResolver.sen(-1292806758);
        this.closeButton.Click += new System.EventHandler(this.OnCloseClick);
        this.closeButton.Enter += new System.EventHandler(this.OnCloseButtonEnter);
        // 
        // saveButton
        // 
        this.saveButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292816685))));
        this.saveButton.Location = new System.Drawing.Point(9, 6);
        this.saveButton.Name = StringResolver.sen(-1292825510);
        this.saveButton.Size = new System.Drawing.Size(84, 24);
        this.saveButton.TabIndex = 1;
        this.saveButton.Text = StringResolver.sen(-1292825494);
        this.saveButton.Click += new System.EventHandler(this.OnSaveClick);
        this.saveButton.Enter += new System.EventHandler(this.OnSaveButtonEnter);
        // 
        // spareView1
        // 
        this.spareView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        this.spareView1.Name = StringResolver.sen(-1292800600);
        this.spareView1.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.spareView1.OptionsView.ShowGroupPanel = false;
        // 
        // spareView2
        // 
        this.spareView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        this.spareView2.Name = StringResolver.sen(-1292800690);
        this.spareView2.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.spareView2.OptionsView.ShowGroupPanel = false;
        // 
        // clockTimer
        // 
        this.clockTimer.Enabled = true;
        this.clockTimer.Interval = 1000;
        this.clockTimer.Tick += new System.EventHandler(this.OnClockTick);
        // 
        // bottomPanel
        // 
        this.bottomPanel.Controls.Add(this.totalPanel);
        this.bottomPanel.Controls.Add(this.buttonPanel);
        this.bottomPanel.Controls.Add(this.detailButton);
        this.bottomPanel.Controls.Add(this.removeButton);
        this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.bottomPanel.Location = new System.Drawing.Point(0, 342);
        this.bottomPanel.Name = StringResolver.sen(-1292800674);
        this.bottomPanel.Size = new System.Drawing.Size(775, 77);
        this.bottomPanel.TabIndex = 2;
        // 
        // totalPanel
        // 
        this.totalPanel.Controls.Add(this.quantityTotalText);
        this.totalPanel.Controls.Add(this.totalText);
        this.totalPanel.Controls.Add(this.totalLabel);
        this.totalPanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.totalPanel.Location = new System.Drawing.Point(277, 0);
        this.totalPanel.Name = StringResolver.sen(-1292794427);
        this.totalPanel.Size = new System.Drawing.Size(498, 41);
        this.totalPanel.TabIndex = 6;
        // 
        // quantityTotalText
        // 
        this.quantityTotalText.EditValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.quantityTotalText.Enabled = false;
        this.quantityTotalText.Location = new System.Drawing.Point(283, 6);
        this.quantityTotalText.Name = StringResolver.sen(-1292196849);
        this.quantityTotalText.Properties.Appearance.Options.UseTextOptions = true;
        this.quantityTotalText.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.quantityTotalText.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.quantityTotalText.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.quantityTotalText.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.quantityTotalText.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.quantityTotalText.Size = new System.Drawing.Size(72, 20);
        this.quantityTotalText.TabIndex = 85;
        // 
        // topPanel
        // 
        this.topPanel.Controls.Add(this.locationText);
        this.topPanel.Controls.Add(this.infoPanel);
        this.topPanel.Controls.Add(this.periodLabel);
        this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.topPanel.Location = new System.Drawing.Point(0, 0);
        this.topPanel.Name = StringResolver.sen(-1292806738);
        this.topPanel.Size = new System.Drawing.Size(775, 58);
        this.topPanel.TabIndex = 0;
        // 
        // infoPanel
        // 
        this.infoPanel.Controls.Add(this.userLabel);
        this.infoPanel.Controls.Add(this.timeLabel);
        this.infoPanel.Controls.Add(this.timeText);
        this.infoPanel.Controls.Add(this.userText);
        this.infoPanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.infoPanel.Location = new System.Drawing.Point(640, 0);
        this.infoPanel.Name = StringResolver.sen(-1292806814);
        this.infoPanel.Size = new System.Drawing.Size(135, 58);
        this.infoPanel.TabIndex = 2;
        // 
        // userLabel
        // 
        this.userLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.userLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.userLabel.Location = new System.Drawing.Point(5, 35);
        this.userLabel.Name = StringResolver.sen(-1292801253);
        this.userLabel.Size = new System.Drawing.Size(51, 13);
        this.userLabel.TabIndex = 61;
        this.userLabel.Text = StringResolver.sen(-1292801228);
        // 
        // timeLabel
        // 
        this.timeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.timeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.timeLabel.Location = new System.Drawing.Point(5, 12);
        this.timeLabel.Name = StringResolver.sen(-1292801223);
        this.timeLabel.Size = new System.Drawing.Size(51, 13);
        this.timeLabel.TabIndex = 60;
        this.timeLabel.Text = StringResolver.sen(-1292801172);
        // 
        // periodLabel
        // 
        this.periodLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.periodLabel.Location = new System.Drawing.Point(12, 16);
        this.periodLabel.Name = StringResolver.sen(-1292809456);
        this.periodLabel.Size = new System.Drawing.Size(486, 13);
        this.periodLabel.TabIndex = 68;
        this.periodLabel.Text = StringResolver.sen(-1292815795);
        // 
        // picturePanel
        // 
        this.picturePanel.Controls.Add(this.pictureLabel);
        this.picturePanel.Controls.Add(this.itemPicture);
        this.picturePanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.picturePanel.Location = new System.Drawing.Point(649, 58);
        this.picturePanel.Name = StringResolver.sen(-1292655636);
        this.picturePanel.Size = new System.Drawing.Size(126, 284);
        this.picturePanel.TabIndex = 9;
        // 
        // pictureLabel
        // 
        this.pictureLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.pictureLabel.Location = new System.Drawing.Point(10, 116);
        this.pictureLabel.Name = StringResolver.sen(-1292201176);
        this.pictureLabel.Size = new System.Drawing.Size(4, 13);
        this.pictureLabel.TabIndex = 37;
        this.pictureLabel.Text = StringResolver.sen(-1292815795);
        // 
        // TransactionForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(775, 419);
        this.Controls.Add(this.grid);
        this.Controls.Add(this.picturePanel);
        this.Controls.Add(this.topPanel);
        this.Controls.Add(this.bottomPanel);
        this.KeyPreview = true;
        this.Name = StringResolver.sen(-1292088663);
        this.Text = StringResolver.sen(-1292818044);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
        this.Load += new System.EventHandler(this.OnFormLoad);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.locationText.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemPicture.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.totalText.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.userText.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.timeText.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.itemCodeEditor)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.locationEditor)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.quantityEditor)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.unitEditor)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.priceEditor)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
        this.buttonPanel.ResumeLayout(false);
        this.closePanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.spareView1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.spareView2)).EndInit();
        this.bottomPanel.ResumeLayout(false);
        this.totalPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.quantityTotalText.Properties)).EndInit();
        this.topPanel.ResumeLayout(false);
        this.infoPanel.ResumeLayout(false);
        this.picturePanel.ResumeLayout(false);
        this.picturePanel.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion



}
