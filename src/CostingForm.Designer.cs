using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

/// <summary>
/// What CostingForm's pieces use and none of them declares: the constructor, the fields and
/// controls, InitializeComponent with each handler attached to its control, the form's Load, the
/// calls DialogRunner makes (cng, cnf, cng(out)) and the small members the pieces call under names
/// no piece defines (the mode and its controls, the totals, clearing the form and its tables, the
/// next number). Several values go under two names in the pieces (the sale's and the invoice's save
/// paths name them differently); each is one field here and the other name a one-line alias.
/// </summary>
public sealed partial class CostingForm : XtraForm
{
    // ---- services the pieces call through these names
    private AccessChecker AccessControl;
    private DataAccess SqlExecutor;
    private PriceCalculator PricingCalculator;
    private DocumentValidator InputValidator;
    private CodeTracker StatusReporter;
    private DefaultOptions JournalService;
    private ComboBinder comboFiller;
    private DetailSource DataLoader;
    /// <summary>The item that the line editor has found, until the cell handler writes it into the row.</summary>
    private DataAccess2 resultRecord = new DataAccess2();
    /// <summary>The line picked in the batch picker, until the cell handler writes it into the row.</summary>
    private DataAccess2 selectionDetails = new DataAccess2();
    /// <summary>Reads scale codes typed or scanned into the item cell.</summary>
    private BarcodeParser codeParser = new BarcodeParser();

    // ---- the document
    private DataHelper.EditMode editMode = DataHelper.EditMode.None;
    /// <summary>The document kind (DialogRunner's action code): it keys the numbering, the rights and the journal.</summary>
    private string companyCode2 = string.Empty;
    /// <summary>The number as it was loaded or last saved (the number to open, from the constructor).</summary>
    private string documentNumber = string.Empty;
    /// <summary>The tables the pieces write the header, the lines and the numbers in use to; no piece names them:
    /// the schema's voucher tables, whose header keeps the document kind (companyCode2) beside the number.</summary>
    private string secondaryCode = "voucher_header";
    private string primaryCode = "voucher_line";
    private string tertiaryCode = "voucher_history";
    /// <summary>The headless run (cng): no dialogs, audit entries or list refreshes; the lines are reposted.</summary>
    private bool isImport;
    /// <summary>False for the headless run: the lock check of the save lets everything pass.</summary>
    private bool chh = true;
    /// <summary>The headless run loads without holding the document.</summary>
    private bool skipSave;
    /// <summary>The headless run keeps the item cache as it is.</summary>
    private bool suppressReset;
    private bool isReturn;
    private bool isPosted;
    private bool isLocked;
    private bool isNewRow;
    private bool isDirty;
    private bool hasChanges;
    private bool hasPendingEdits;
    private bool hasUnsavedChanges;
    private bool hasFocusedOnce;
    private bool suppressRefresh;
    /// <summary>The payment dialog has given the voucher its payment: the header record is written with it.</summary>
    private bool isSaved;
    private string authorizationReference = string.Empty;
    private string currentKey = string.Empty;
    private string originalKey = string.Empty;
    private string branchCode = string.Empty;
    private DateTime modifiedDate = DateTime.MinValue;
    private DateTime dueDate = DateTime.Now;
    private int lineCounter;
    private int idSequence;

    // header values kept beside the editors
    private string snapshotCode = string.Empty, snapshotName = string.Empty, snapshotGroup = string.Empty, snapshotUnit = string.Empty;
    private string baselineCode = string.Empty, baselineName = string.Empty, baselineGroup = string.Empty, baselineUnit = string.Empty;
    private decimal amountOne, amountTwo, amountThree, amountFour;
    private string regionFilter = string.Empty, categoryFilter = string.Empty, brandFilter = string.Empty, channelFilter = string.Empty;
    private string shipMethod = string.Empty, termsCode = string.Empty, layoutName = string.Empty, classCode = string.Empty;
    private string taxCode = string.Empty, priceList = string.Empty, currencyCode = string.Empty, tagFilter = string.Empty;
    private string tagSelection = string.Empty, lastFolder = string.Empty, remark = string.Empty, holdReason = string.Empty;
    private decimal subtotalA, subtotalB, subtotalC, subtotalD, subtotalE, subtotalF, grandTotal;
    private decimal sourceCode;
    private string sourceId = string.Empty;
    private string billAddress = string.Empty, billCity = string.Empty, billRegion = string.Empty;
    private string shipAddress = string.Empty, shipCity = string.Empty, shipRegion = string.Empty;
    private string fixedUnit = string.Empty, lastCustomer = string.Empty, referenceNumber = string.Empty, noteText = string.Empty;
    private decimal discountValue, commissionRate, commissionBase, runningDiscountTotal;
    private string customerCode = string.Empty, customerName = string.Empty, companyCode = string.Empty, carrierName = string.Empty;
    private decimal defaultAmount;
    private decimal optionOne, optionTwo;
    /// <summary>The journal's markup accounts and the sub-accounts its charge lines carry.</summary>
    private string markupAccount = string.Empty, markupOffsetAccount = string.Empty, addSubAccount = string.Empty, deductSubAccount = string.Empty;

    // the header record (LoadHeader, SaveHeader)
    private string headerCode = string.Empty;
    private string headerValue1 = string.Empty, headerValue2 = string.Empty, headerValue3 = string.Empty, headerValue4 = string.Empty;
    private string headerValue5 = string.Empty, headerValue6 = string.Empty, headerValue7 = string.Empty;
    private decimal detailAmount1, detailAmount2, detailAmount3;
    private string detailType = string.Empty, detailNote = string.Empty, detailText = string.Empty;
    private int detailCount, originalDetailCount;
    private object detailValue;
    private string extraField1 = string.Empty, extraField2 = string.Empty, extraField3 = string.Empty, extraField4 = string.Empty;
    private string extraField5 = string.Empty, extraField6 = string.Empty, extraField7 = string.Empty, extraField8 = string.Empty;

    // the header discounts (UpdateDiscounts)
    private int discount1Type, discount2Type, discount3Type, discount4Type;
    private int discount1IsPercent, discount2IsPercent, discount3IsPercent, discount4IsPercent;
    private decimal discount1Value, discount2Value, discount3Value, discount4Value;

    // the line being entered (the line editors' last values)
    private decimal amountPaid, discount, balance, grandTotal2, savedUnitPrice, lastQuantity;
    private string lastAnalysisKey = string.Empty, currentDescription = string.Empty, groupCode = string.Empty;
    private decimal lastBaseCost, lastLaborCost, lastOverhead, lastProfit;

    // the tables
    private DataTable cachedRows;
    private DataTable itemTable;
    private DataTable groupTable;
    private DataTable detailTable;

    // ---- controls
    private IContainer components;
    private Panel headerPanel;
    private Panel buttonPanel;
    private PanelControl detailPanel;
    private XtraTabControl tabControl;
    private XtraTabPage linesTab;
    private XtraTabPage detailTab;
    private TextEdit codeEdit;
    private TextEdit codeEdit2;
    private TextEdit codeEdit3;
    private TextEdit barcodeEdit;
    private TextEdit searchEdit;
    private TextEdit descriptionEdit;
    private DateEdit orderDate;
    private LookUpEdit itemLookup;
    private LookUpEdit accountLookup;
    private ComboBoxEdit typeCombo;
    private ComboBoxEdit categoryCombo;
    private ComboBoxEdit actionCombo;
    private TextEdit rateEdit;
    private MemoEdit focusEdit;
    private TextEdit noteEdit;
    private TextEdit transferEdit;
    private TextEdit paymentTypeEdit;
    private TextEdit baseAmountEdit;
    private TextEdit percentEdit;
    private TextEdit discountEdit;
    private TextEdit totalEdit;
    private TextEdit markupEdit;
    private TextEdit costEdit;
    private TextEdit balanceEdit;
    private PictureEdit imageEdit;
    private LabelControl statusLabel;
    private LabelControl statusLabel2;
    private LabelControl totalLabel;
    private GridControl gridControl;
    private GridView gridView;
    private GridColumn ciu;
    private GridColumn nameColumn;
    private GridColumn quantityColumn;
    private GridColumn unitColumn;
    private GridColumn priceColumn;
    private GridColumn discountColumn;
    private GridColumn anchorColumn;
    private GridColumn extraColumn;
    private GridColumn taxColumn;
    private RepositoryItemComboBox gridComboRepository;
    private SimpleButton findButton;
    private SimpleButton lookupButton;
    private SimpleButton browseButton;
    private SimpleButton layoutButton;
    private SimpleButton regionButton;
    private SimpleButton categoryButton;
    private SimpleButton brandButton;
    private SimpleButton channelButton;
    private SimpleButton termsButton;
    private SimpleButton tagButton;
    private SimpleButton amountButton;
    private SimpleButton holdButton;
    private SimpleButton balanceButton;
    private SimpleButton folderButton;
    private SimpleButton pathButton;
    private SimpleButton postButton;
    private SimpleButton searchButton;
    private SimpleButton saveButton;
    private SimpleButton endButton;
    private SimpleButton refreshButton;
    private SimpleButton reportButton;
    private SimpleButton exportButton;
    private SimpleButton historyButton;
    private SimpleButton printButton;
    private SimpleButton printButton2;
    private SimpleButton editButton;
    private SimpleButton deleteButton;
    private SimpleButton closeButton;
    private LabelControl sessionLabel;
    private SessionTracker sessionTracker;

    // ---- the pieces' second names of the same values and controls
    /// <summary>The table of the numbers in use (tertiaryCode).</summary>
    private string ccr { get { return this.tertiaryCode; } }
    /// <summary>The journal's class account (classCode).</summary>
    private string cdf { get { return this.classCode; } }
    private string layoutCode { get { return this.classCode; } set { this.classCode = value; } }
    private string cdm { get { return this.markupAccount; } }
    private string chu { get { return this.markupOffsetAccount; } }
    private string cdq { get { return this.addSubAccount; } }
    private string cdp { get { return this.deductSubAccount; } }
    private decimal cgh { get { return this.optionOne; } }
    private decimal cgi { get { return this.optionTwo; } }
    private bool ccg { get { return this.isSaved; } }
    private TextEdit cnc { get { return this.noteEdit; } }
    private TextEdit linkedNameBox { get { return this.noteEdit; } }
    private TextEdit cii { get { return this.transferEdit; } }
    private TextEdit cms { get { return this.paymentTypeEdit; } }

    /// <summary>
    /// The voucher with this number, of this kind (DialogRunner's user and action code arguments);
    /// an empty number opens the form blank, ready for New.
    /// </summary>
    public CostingForm(string documentNumber, string kind)
    {
        this.InitializeComponent();
        this.documentNumber = documentNumber ?? string.Empty;
        this.companyCode2 = kind ?? string.Empty;
        this.originalKey = this.companyCode2;
        this.currentKey = this.companyCode2;
        this.AccessControl = new AccessChecker();
        this.SqlExecutor = new DataAccess(AppContext.CurrentUser);
        this.PricingCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.InputValidator = new DocumentValidator();
        this.StatusReporter = new CodeTracker(this.companyCode2);
        this.JournalService = new DefaultOptions();
        this.comboFiller = new ComboBinder(AppContext.CurrentUser);
        this.DataLoader = new DetailSource(AppContext.CurrentUser);
    }

    /// <summary>
    /// Fills the lists, empties the form and, when a number was given, loads that voucher (it then
    /// stands in View); without one the form waits for New.
    /// </summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
        this.comboFiller.ebh(this.typeCombo);
        this.comboFiller.ebc(this.categoryCombo);
        this.comboFiller.FillLookup(this.itemLookup, StringResolver.sen(-1292802915));
        this.comboFiller.Bind(this.accountLookup, StringResolver.sen(-1292726721));
        this.ClearForm();
        this.editMode = DataHelper.EditMode.None;
        if (this.documentNumber.Length > 0)
        {
            this.LoadRecord(this.documentNumber);
        }
        this.ApplyEditMode();
        if (!this.isImport)
        {
            this.sessionTracker = new SessionTracker(this.sessionLabel);
            this.sessionTracker.Start();
        }
    }

    /// <summary>
    /// DialogRunner's first call: the voucher is loaded for a headless repost, without access
    /// checks, the hold or dialogs.
    /// </summary>
    public void cng()
    {
        this.isImport = true;
        this.chh = false;
        this.skipSave = true;
        this.suppressReset = true;
        this.OnFormLoad(null, null);
    }

    /// <summary>DialogRunner's save of a sale: the loaded voucher is saved silently (SaveVoucher).</summary>
    public int cnf(out string message)
    {
        message = string.Empty;
        this.editMode = DataHelper.EditMode.Edit;
        this.isImport = true;
        return this.SaveVoucher(false, false, out message);
    }

    /// <summary>DialogRunner's save of an invoice: the loaded voucher is saved silently (SaveEntry).</summary>
    public int cng(out string message)
    {
        message = string.Empty;
        this.editMode = DataHelper.EditMode.Edit;
        this.isImport = true;
        return this.SaveEntry(false, out message);
    }

    /// <summary>
    /// Sets which buttons work and whether the voucher can be changed, for the current mode: New and
    /// Edit can be saved and changed; View and None only start a new one, open one or close.
    /// </summary>
    private void ApplyEditMode()
    {
        bool open = this.editMode == DataHelper.EditMode.New || this.editMode == DataHelper.EditMode.Edit;
        bool saved = this.documentNumber.Trim().Length > 0 && !open;
        this.postButton.Enabled = !open;
        this.searchButton.Enabled = open;
        this.refreshButton.Enabled = open;
        this.endButton.Enabled = open;
        this.saveButton.Enabled = open || saved;
        this.reportButton.Enabled = true;
        this.exportButton.Enabled = true;
        this.historyButton.Enabled = open;
        this.printButton.Enabled = saved;
        this.printButton2.Enabled = saved;
        this.editButton.Enabled = open;
        this.deleteButton.Enabled = open;
        this.gridControl.Enabled = open;
        this.codeEdit.Properties.ReadOnly = !open;
        this.codeEdit2.Enabled = open;
        this.orderDate.Enabled = open;
        this.findButton.Enabled = open;
        this.lookupButton.Enabled = open;
        this.browseButton.Enabled = open;
        DataHelper.SetFormTitle(this, (int)this.editMode, this.editMode.ToString(), StringResolver.sen(-1292035396), this.codeEdit.Text);
    }

    private void UpdateControlState() { this.ApplyEditMode(); }

    private void UpdateEditState() { this.ApplyEditMode(); }

    /// <summary>A value of the voucher changed: a voucher in View becomes Edit again, so it can be saved.</summary>
    private void RefreshDisplay()
    {
        if (this.editMode == DataHelper.EditMode.View)
        {
            this.editMode = DataHelper.EditMode.Edit;
            this.ApplyEditMode();
        }
    }

    private void RefreshStatus() { this.RefreshDisplay(); }

    private void ApplySelectedPath() { this.RefreshDisplay(); }

    /// <summary>Refreshes every open report window (ChildReportForm), unless the form runs headless.</summary>
    private void cnt()
    {
        if (this.isImport)
        {
            return;
        }
        for (int i = 0; i < Application.OpenForms.Count; i++)
        {
            Form form = Application.OpenForms[i];
            if (form.Name.Equals(StringResolver.sen(-1292193928)))
            {
                ((ChildReportForm)form).almk();
            }
        }
    }

    private void RefreshAfterSave() { this.cnt(); }

    private void RefreshList() { this.cnt(); }

    /// <summary>The voucher takes the next number of its kind.</summary>
    private void cnu()
    {
        this.codeEdit.Text = this.StatusReporter.ReadValue();
    }

    private void GenerateDocumentNumber() { this.cnu(); }

    /// <summary>The grid's open editor hands its value to the line before the save reads the lines.</summary>
    private void cnz()
    {
        this.gridControl.EndEdit();
    }

    /// <summary>
    /// Empties the editors and header values and starts new line, item, group and detail tables;
    /// the number shows the placeholder until the save draws the real one.
    /// </summary>
    private void ClearForm()
    {
        this.codeEdit.EditValue = StringResolver.sen(-1292802568);
        this.codeEdit2.EditValue = string.Empty;
        this.codeEdit3.EditValue = string.Empty;
        this.barcodeEdit.EditValue = string.Empty;
        this.searchEdit.EditValue = string.Empty;
        this.descriptionEdit.EditValue = AppSettings.BranchCode;
        this.focusEdit.EditValue = string.Empty;
        this.noteEdit.EditValue = string.Empty;
        this.itemLookup.EditValue = string.Empty;
        this.accountLookup.EditValue = string.Empty;
        this.typeCombo.EditValue = null;
        this.actionCombo.EditValue = string.Empty;
        this.orderDate.EditValue = this.orderDate.Properties.ReadOnly ? this.PricingCalculator.GetServerTime() : DateTime.Now;
        foreach (TextEdit number in new TextEdit[] { this.rateEdit, this.transferEdit, this.paymentTypeEdit, this.baseAmountEdit,
            this.percentEdit, this.discountEdit, this.totalEdit, this.markupEdit, this.costEdit, this.balanceEdit })
        {
            number.EditValue = 0m;
        }
        this.rateEdit.EditValue = 1m;
        this.statusLabel2.Text = string.Empty;
        this.snapshotCode = this.snapshotName = this.snapshotGroup = this.snapshotUnit = string.Empty;
        this.baselineCode = this.baselineName = this.baselineGroup = this.baselineUnit = string.Empty;
        this.regionFilter = this.categoryFilter = this.brandFilter = this.channelFilter = string.Empty;
        this.shipMethod = this.termsCode = this.layoutName = this.classCode = string.Empty;
        this.taxCode = this.priceList = this.currencyCode = this.tagFilter = this.tagSelection = this.remark = this.holdReason = string.Empty;
        this.billAddress = this.billCity = this.billRegion = this.shipAddress = this.shipCity = this.shipRegion = string.Empty;
        this.fixedUnit = this.lastCustomer = this.referenceNumber = this.noteText = this.sourceId = this.headerCode = string.Empty;
        this.amountOne = this.amountTwo = this.amountThree = this.amountFour = 0m;
        this.subtotalA = this.subtotalB = this.subtotalC = this.subtotalD = this.subtotalE = this.subtotalF = this.grandTotal = 0m;
        this.discountValue = this.commissionRate = this.commissionBase = this.runningDiscountTotal = this.sourceCode = 0m;
        this.branchCode = string.Empty;
        this.currentKey = this.originalKey;
        this.dueDate = DateTime.Now;
        this.lineCounter = 0;
        this.isSaved = this.isPosted = this.isDirty = this.hasChanges = this.hasPendingEdits = this.hasUnsavedChanges = false;
        this.ResetCachedRows();
        this.ResetItemTable();
        this.ResetGroupTable();
        this.ResetDetailTable();
        this.gridControl.DataSource = this.cachedRows;
        this.itemLookup.Properties.ReadOnly = false;
        this.searchEdit.Properties.ReadOnly = false;
        this.typeCombo.Properties.ReadOnly = false;
        this.rateEdit.Properties.ReadOnly = false;
    }

    private void ResetForm() { this.ClearForm(); }

    /// <summary>Empties the form; with refreshCache the item cache is read again as well.</summary>
    private void ResetForm(bool refreshCache)
    {
        this.ClearForm();
        if (refreshCache)
        {
            CacheManager.Refresh();
        }
    }

    /// <summary>A new voucher's defaults: today's date, the session's branch, the home currency and its rate.</summary>
    private void LoadDefaults()
    {
        this.codeEdit.EditValue = StringResolver.sen(-1292803582);
        this.orderDate.EditValue = this.orderDate.Properties.ReadOnly ? this.PricingCalculator.GetServerTime() : DateTime.Now;
        this.descriptionEdit.EditValue = AppSettings.BranchCode;
        this.typeCombo.EditValue = AppSettings.BaseCurrency;
        this.rateEdit.EditValue = this.comboFiller.GetRate(AppSettings.BaseCurrency);
        this.dueDate = this.orderDate.DateTime.AddDays((double)AppSettings.ajlg);
        this.isPosted = true;
    }

    /// <summary>A new line table: the columns the grid shows and the loads, line editors and saves read.</summary>
    private void ResetCachedRows()
    {
        this.cachedRows = new DataTable(StringResolver.sen(-1292789348));
        LineFormLayout.AddColumns(this.cachedRows, typeof(string), -1292813052, -1292789343, -1292658103, -1292819850);
        LineFormLayout.AddColumns(this.cachedRows, typeof(int), -1292803230);
        LineFormLayout.AddColumns(this.cachedRows, typeof(string), -1292764032, -1292782629);
        LineFormLayout.AddColumns(this.cachedRows, typeof(decimal), -1292803198);
        LineFormLayout.AddColumns(this.cachedRows, typeof(string), -1292763996);
        // a new line's price, discounts and amounts are 0 until its cells set them (its quantity stays empty: the item cell makes it 1)
        int[] amounts = { -1292764141, -1292874886, -1292790349, -1292875567, -1292725084, -1292875628, -1292875691, -1292875758, -1292202894,
            -1292203008, -1292202819, -1292025861, -1292025973, -1292534219, -1292338307 };
        LineFormLayout.AddColumns(this.cachedRows, typeof(decimal), amounts);
        foreach (int key in amounts)
        {
            this.cachedRows.Columns[StringResolver.sen(key)].DefaultValue = 0m;
        }
        LineFormLayout.AddColumns(this.cachedRows, typeof(string), -1292764251, -1292825454, -1292219442, -1292658063, -1292658086, -1292658165,
            -1292663351, -1292202913, -1292202932, -1292022856, -1292022872, -1292022952, -1292022968, -1292127566, -1292149384);
        LineFormLayout.AddColumns(this.cachedRows, typeof(bool), -1292742063);
        this.cachedRows.Columns[StringResolver.sen(-1292742063)].DefaultValue = false;
        LineFormLayout.AddColumns(this.cachedRows, typeof(DateTime), -1292744732);
        LineFormLayout.AddColumns(this.cachedRows, typeof(string), -1292660283, -1292745024);
        // The release and scan checks (CheckUnscannedItems) read these columns by their plain names.
        foreach (string column in new string[] { "KD_BRG", "QTY_ITEM", "NetOrdersQty", "NetUOMConvFactor", "FLAG_DEL", "QTY" })
        {
            this.cachedRows.Columns.Add(column, column == "NetUOMConvFactor" ? typeof(decimal) : typeof(string));
        }
        this.idSequence = 0;
    }

    /// <summary>A new table of the lines' serial rows (LoadItems).</summary>
    private void ResetItemTable()
    {
        this.itemTable = new DataTable(StringResolver.sen(-1292638781));
        LineFormLayout.AddColumns(this.itemTable, typeof(string), -1292813052, -1292234194, -1292789343, -1292764032, -1292149093, -1292193815);
        LineFormLayout.AddColumns(this.itemTable, typeof(decimal), -1292764141);
        // The serial release (WriteReleaseOrder) reads the item, its id and the store by their plain names.
        foreach (string column in new string[] { "KD_BRG", "ITEM_ID", "KODE_TOKO" })
        {
            this.itemTable.Columns.Add(column, typeof(string));
        }
    }

    /// <summary>A new table of the group rows (LoadGroupRows).</summary>
    private void ResetGroupTable()
    {
        this.groupTable = new DataTable(StringResolver.sen(-1292638781));
        LineFormLayout.AddColumns(this.groupTable, typeof(string), -1292813052, -1292789343, -1292764032, -1292149093);
        LineFormLayout.AddColumns(this.groupTable, typeof(decimal), -1292764141);
    }

    /// <summary>A new table of the detail rows (LoadLedgerRows, AddLedgerEntries).</summary>
    private void ResetDetailTable()
    {
        this.detailTable = new DataTable(StringResolver.sen(-1292025958));
        LineFormLayout.AddColumns(this.detailTable, typeof(string), -1292813052, -1292233167, -1292789343, -1292658103, -1292819850, -1292764032,
            -1292658218, -1292782629);
        LineFormLayout.AddColumns(this.detailTable, typeof(decimal), -1292803198);
        LineFormLayout.AddColumns(this.detailTable, typeof(string), -1292763996);
        LineFormLayout.AddColumns(this.detailTable, typeof(decimal), -1292764141, -1292790349);
    }

    /// <summary>
    /// While a new line is begun from its item code, the other cells take the focus only when the
    /// matching setting keeps them focusable.
    /// </summary>
    private void UpdateSummary(bool allow)
    {
        this.ciu.OptionsColumn.AllowFocus = AppSettings.ajqb || allow;
        this.nameColumn.OptionsColumn.AllowFocus = AppSettings.ajqc || allow;
        this.priceColumn.OptionsColumn.AllowFocus = AppSettings.ajqd || allow;
        this.quantityColumn.OptionsColumn.AllowFocus = AppSettings.ajqe || allow;
        this.anchorColumn.OptionsColumn.AllowFocus = AppSettings.ajqf || allow;
    }

    /// <summary>
    /// Totals the lines into the footer: the subtotal of the line amounts, less the header discount
    /// (balanceEdit), plus the tax by the tax mode (actionCombo: the lines' own taxes in the first
    /// mode, the tax rate on the net in the second, none otherwise) and, for the one payment kind
    /// that carries it, the shipping (markupEdit) give the payable (costEdit). Once lines exist the
    /// warehouse cannot change.
    /// </summary>
    private void RecalculateTotals()
    {
        DataTable lines = this.gridControl.DataSource as DataTable;
        decimal subtotal = 0m;
        decimal taxSum = 0m;
        int count = 0;
        if (lines == null)
        {
            return;
        }
        foreach (DataRow row in lines.Rows)
        {
            if (row.RowState == DataRowState.Deleted)
            {
                continue;
            }
            subtotal += DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
            // Each line's tax is rounded before summing, as the lines show it.
            taxSum += Math.Round(DataHelper.ToDecimal(row[StringResolver.sen(-1292725084)]), AppSettings.DecimalPlaces);
            count++;
        }
        subtotal = Math.Round(subtotal, AppSettings.TotalDecimals);
        this.baseAmountEdit.EditValue = subtotal;
        decimal net = subtotal - Math.Round(Convert.ToDecimal(this.balanceEdit.EditValue), AppSettings.DecimalPlaces);
        if (this.actionCombo.Text.Equals(StringResolver.sen(-1292612818)))
        {
            this.totalEdit.EditValue = Math.Round(taxSum, AppSettings.DecimalPlaces);
        }
        else if (this.actionCombo.Text.Equals(StringResolver.sen(-1292730028)))
        {
            decimal tax = Math.Round(Convert.ToDecimal(this.discountEdit.EditValue) / 100m * net, AppSettings.DecimalPlaces);
            this.totalEdit.EditValue = tax;
            net += tax;
        }
        else
        {
            this.totalEdit.EditValue = 0m;
        }
        decimal payable = net;
        if (this.tagSelection.Equals(StringResolver.sen(-1292814085)))
        {
            payable += Convert.ToDecimal(this.markupEdit.EditValue);
        }
        this.costEdit.EditValue = Math.Round(payable, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
        ComboBinder.UpdateWarehouseState(this.categoryCombo, false, count);
        this.RefreshDisplay();
    }

    private void UpdateTotals() { this.RecalculateTotals(); }

    private void UpdateLineTotals() { this.RecalculateTotals(); }

    /// <summary>The baseline accounts the layout or the product pick chose take effect in the totals.</summary>
    private void ApplyBaseline()
    {
        this.RecalculateTotals();
    }

    /// <summary>
    /// Like RemoveRowByKey for an included (flagged) line: the flagged amounts of the item are summed
    /// and the line is removed when nothing is left, else it takes that quantity.
    /// </summary>
    private void RemoveIncludedRowByKey(string itemCode, string variant)
    {
        int rowIndex = DataHelper.FindRow(this.cachedRows, StringResolver.Resolve(-1292764032), StringResolver.Resolve(-1292763996), StringResolver.Resolve(-1292022872), itemCode, variant, StringResolver.Resolve(-1292826780));
        if (rowIndex == -1)
        {
            return;
        }
        decimal total = 0m;
        foreach (DataRow row in this.cachedRows.Rows)
        {
            if (DataHelper.ToText(row[StringResolver.Resolve(-1292022968)]).Equals(itemCode) && DataHelper.ToBool(row[StringResolver.Resolve(-1292742063)]))
            {
                total += DataHelper.ToDecimal(row[StringResolver.Resolve(-1292022856)]);
            }
        }
        DataRow line = this.cachedRows.Rows[rowIndex - 1];
        if (total <= 0m)
        {
            this.cachedRows.Rows.Remove(line);
            DataHelper.Renumber((DataTable)this.gridControl.DataSource);
        }
        else
        {
            line[StringResolver.Resolve(-1292803198)] = total;
        }
    }

    /// <summary>The warehouse the line's discounts, taxes and batches are looked up in.</summary>
    private string aoum()
    {
        return this.categoryCombo.Text;
    }

    private string GetPricingContext() { return this.aoum(); }

    /// <summary>The customer's currency takes its exchange rate and the lines are priced again for it.</summary>
    private void LoadCustomerDefaults(string customer)
    {
        this.rateEdit.EditValue = this.comboFiller.GetRate(this.typeCombo.Text);
        this.RecalculateRows();
    }

    /// <summary>The grid shows the voucher's lines again as they now stand.</summary>
    private void RefreshCachedView()
    {
        this.gridControl.DataSource = this.cachedRows;
        this.gridView.RefreshData();
    }

    /// <summary>Prints the saved voucher: the report stand-in shows its report rows.</summary>
    private void OnPrintClick(object sender, EventArgs e)
    {
        new PreviewForm(this.companyCode2, this.codeEdit.Text.Trim(), this).ShowPreview();
    }

    /// <summary>Picks the customer from the customer list; a cancelled pick leaves the customer as it was.</summary>
    private void OpenFindDialog(object sender, EventArgs e)
    {
        RecordPickerForm picker = new RecordPickerForm();
        if (picker.ShowSelectionDialog() == 1)
        {
            this.comboFiller.FillLookup(this.itemLookup, StringResolver.sen(-1292802915));
            this.itemLookup.EditValue = picker.GetSelectedValue();
        }
    }

    /// <summary>
    /// The code scanned into codeEdit2 becomes a new line, as if typed into the grid's item cell: it
    /// is validated and looked up (OnValidateEditor), a line is added and its item cell set, so that
    /// the cell handlers fill the line, and the line is validated as the grid validates a row it
    /// leaves (OnValidateRow). A code the lookup refuses adds nothing.
    /// </summary>
    private void AddBarcodeItem()
    {
        string code = this.codeEdit2.Text.Trim();
        this.isNewRow = true;
        this.gridView.FocusedColumn = this.ciu;
        DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs args = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(code);
        this.OnValidateEditor(this.gridView, args);
        if (args.Valid && !string.IsNullOrEmpty(Convert.ToString(args.Value)))
        {
            DataRow line = this.cachedRows.NewRow();
            this.cachedRows.Rows.Add(line);
            int handle = -1;
            for (int i = 0; i < this.cachedRows.DefaultView.Count && handle < 0; i++)
            {
                if (this.cachedRows.DefaultView[i].Row == line)
                {
                    handle = i;
                }
            }
            this.gridView.SetRowCellValue(handle, this.ciu.FieldName, args.Value);
            this.OnValidateRow(this.gridView, new ValidateRowEventArgs(handle, this.cachedRows.DefaultView[handle]));
            this.gridView.RefreshData();
        }
        this.isNewRow = false;
        this.codeEdit2.EditValue = string.Empty;
        this.codeEdit2.Focus();
    }

    /// <summary>The folder the path browser starts in: the voucher's path when it names a folder, else the last folder.</summary>
    private string GetDefaultPath()
    {
        string path = Convert.ToString(this.codeEdit3.EditValue);
        return Directory.Exists(path) ? path : this.lastFolder;
    }

    private static T[] Slice<T>(T[] items, int start, int count)
    {
        T[] part = new T[count];
        Array.Copy(items, start, part, 0, count);
        return part;
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.headerPanel = new Panel();
        this.buttonPanel = new Panel();
        this.detailPanel = new PanelControl();
        this.tabControl = new XtraTabControl();
        this.linesTab = new XtraTabPage();
        this.detailTab = new XtraTabPage();
        this.codeEdit = new TextEdit();
        this.codeEdit2 = new TextEdit();
        this.codeEdit3 = new TextEdit();
        this.barcodeEdit = new TextEdit();
        this.searchEdit = new TextEdit();
        this.descriptionEdit = new TextEdit();
        this.orderDate = new DateEdit();
        this.itemLookup = new LookUpEdit();
        this.accountLookup = new LookUpEdit();
        this.typeCombo = new ComboBoxEdit();
        this.categoryCombo = new ComboBoxEdit();
        this.actionCombo = new ComboBoxEdit();
        this.rateEdit = new TextEdit();
        this.focusEdit = new MemoEdit();
        this.noteEdit = new TextEdit();
        this.transferEdit = new TextEdit();
        this.paymentTypeEdit = new TextEdit();
        this.baseAmountEdit = new TextEdit();
        this.percentEdit = new TextEdit();
        this.discountEdit = new TextEdit();
        this.totalEdit = new TextEdit();
        this.markupEdit = new TextEdit();
        this.costEdit = new TextEdit();
        this.balanceEdit = new TextEdit();
        this.imageEdit = new PictureEdit();
        this.statusLabel = new LabelControl();
        this.statusLabel2 = new LabelControl();
        this.totalLabel = new LabelControl();
        this.gridControl = new GridControl();
        this.gridView = new GridView();
        this.ciu = new GridColumn();
        this.nameColumn = new GridColumn();
        this.quantityColumn = new GridColumn();
        this.unitColumn = new GridColumn();
        this.priceColumn = new GridColumn();
        this.discountColumn = new GridColumn();
        this.anchorColumn = new GridColumn();
        this.extraColumn = new GridColumn();
        this.taxColumn = new GridColumn();
        this.gridComboRepository = new RepositoryItemComboBox();
        this.findButton = new SimpleButton();
        this.lookupButton = new SimpleButton();
        this.browseButton = new SimpleButton();
        this.layoutButton = new SimpleButton();
        this.regionButton = new SimpleButton();
        this.categoryButton = new SimpleButton();
        this.brandButton = new SimpleButton();
        this.channelButton = new SimpleButton();
        this.termsButton = new SimpleButton();
        this.tagButton = new SimpleButton();
        this.amountButton = new SimpleButton();
        this.holdButton = new SimpleButton();
        this.balanceButton = new SimpleButton();
        this.folderButton = new SimpleButton();
        this.pathButton = new SimpleButton();
        this.postButton = new SimpleButton();
        this.searchButton = new SimpleButton();
        this.saveButton = new SimpleButton();
        this.endButton = new SimpleButton();
        this.refreshButton = new SimpleButton();
        this.reportButton = new SimpleButton();
        this.exportButton = new SimpleButton();
        this.historyButton = new SimpleButton();
        this.printButton = new SimpleButton();
        this.printButton2 = new SimpleButton();
        this.editButton = new SimpleButton();
        this.deleteButton = new SimpleButton();
        this.closeButton = new SimpleButton();
        this.sessionLabel = new LabelControl();
        this.SuspendLayout();

        // header: the voucher's editors and its dialog buttons in four columns, each named by its tip
        Control[] header = { this.codeEdit, this.orderDate, this.itemLookup, this.findButton, this.typeCombo, this.rateEdit,
            this.lookupButton, this.categoryCombo, this.actionCombo, this.accountLookup, this.browseButton, this.layoutButton,
            this.descriptionEdit, this.codeEdit3, this.pathButton, this.folderButton, this.codeEdit2, this.barcodeEdit,
            this.searchEdit, this.noteEdit, this.regionButton, this.categoryButton, this.brandButton, this.channelButton,
            this.termsButton, this.tagButton, this.amountButton, this.holdButton, this.balanceButton, this.transferEdit,
            this.paymentTypeEdit };
        string[] tips = { "codeEdit", "orderDate", "itemLookup", "Find...", "typeCombo", "rateEdit", "Rates...",
            "categoryCombo", "actionCombo", "accountLookup", "Browse...", "Layout...", "descriptionEdit", "codeEdit3",
            "Path...", "Folder...", "codeEdit2", "barcodeEdit", "searchEdit", "noteEdit", "Region...", "Category...",
            "Brand...", "Channel...", "Terms...", "Tags...", "Discount...", "Hold...", "Balance...", "transferEdit",
            "paymentTypeEdit" };
        int headerHeight = LineFormLayout.PlaceInRows(this.headerPanel, header, tips, 4, 168);
        this.focusEdit.Location = new Point(716, 8);
        this.focusEdit.Size = new Size(160, 72);
        this.imageEdit.Location = new Point(884, 8);
        this.imageEdit.Size = new Size(96, 96);
        this.statusLabel.Location = new Point(716, 86);
        this.statusLabel.Size = new Size(160, 20);
        this.statusLabel2.Location = new Point(716, 110);
        this.statusLabel2.Size = new Size(264, 20);
        this.sessionLabel.Location = new Point(716, 134);
        this.sessionLabel.Size = new Size(264, 20);
        this.headerPanel.Controls.AddRange(new Control[] { this.focusEdit, this.imageEdit, this.statusLabel, this.statusLabel2, this.sessionLabel });
        this.headerPanel.Dock = DockStyle.Top;
        this.headerPanel.Height = headerHeight;
        this.searchEdit.Visible = false;
        this.rateEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.transferEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.paymentTypeEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;

        // detail panel: the totals, one under another
        TextEdit[] totals = { this.baseAmountEdit, this.percentEdit, this.discountEdit, this.totalEdit, this.markupEdit,
            this.costEdit, this.balanceEdit };
        string[] totalNames = { "baseAmountEdit", "percentEdit", "discountEdit", "totalEdit", "markupEdit", "costEdit", "balanceEdit" };
        LineFormLayout.PlaceTotals(this.detailPanel, totals, totalNames);
        this.baseAmountEdit.Properties.ReadOnly = true;
        this.totalEdit.Properties.ReadOnly = true;
        this.costEdit.Properties.ReadOnly = true;
        this.totalLabel.Location = new Point(8, 8 + totals.Length * 26);
        this.totalLabel.Size = new Size(160, 20);
        this.detailPanel.Controls.Add(this.totalLabel);
        this.detailPanel.Dock = DockStyle.Right;
        this.detailPanel.Width = 176;

        // buttons along the bottom
        SimpleButton[] buttons = { this.postButton, this.searchButton, this.refreshButton, this.endButton, this.saveButton,
            this.reportButton, this.exportButton, this.historyButton, this.printButton, this.printButton2, this.editButton,
            this.deleteButton, this.closeButton };
        string[] captions = { "New (F9)", "Save (F11)", "Invoice (F5)", "Pay (End)", "Void (F12)", "Open (F6)", "Backup (F2)",
            "Line (F7)", "Print (Ctrl+P)", "Details", "Serials", "Delete line", "Close" };
        // two rows of buttons, seven in the first
        LineFormLayout.PlaceButtons(this.buttonPanel, Slice(buttons, 0, 7), Slice(captions, 0, 7), 6);
        LineFormLayout.PlaceButtons(this.buttonPanel, Slice(buttons, 7, buttons.Length - 7), Slice(captions, 7, captions.Length - 7), 34);
        this.buttonPanel.Dock = DockStyle.Bottom;
        this.buttonPanel.Height = 64;

        // the lines; the tax column (extraColumn) shows only in the first tax mode
        GridColumn[] columns = { this.ciu, this.nameColumn, this.quantityColumn, this.unitColumn, this.priceColumn,
            this.discountColumn, this.anchorColumn, this.extraColumn, this.taxColumn };
        LineFormLayout.SetUpLines(this.gridControl, this.gridView, columns, this.gridComboRepository);
        this.gridControl.Name = "gridControl";
        this.linesTab.Controls.Add(this.gridControl);
        this.linesTab.Text = "linesTab";
        this.detailTab.Text = "detailTab";
        this.tabControl.TabPages.Add(this.linesTab);
        this.tabControl.TabPages.Add(this.detailTab);
        this.tabControl.Dock = DockStyle.Fill;

        // handlers: the grid
        this.gridView.CellValueChanged += new CellValueChangedEventHandler(this.HandleCellValueChanged);
        this.gridView.CellValueChanging += new CellValueChangedEventHandler(this.OnCellValueChanged);
        this.gridView.ValidateRow += new ValidateRowEventHandler(this.OnValidateRow);
        this.gridView.InvalidRowException += new InvalidRowExceptionEventHandler(this.OnInvalidRowException);
        this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnValidateEditor);
        this.gridView.ShowingEditor += new CancelEventHandler(this.OnCheckCancelEdit);
        this.gridView.InitNewRow += new InitNewRowEventHandler(this.OnInitNewRow);
        this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
        this.gridView.RowUpdated += new RowObjectEventHandler(this.ShowRowTotalMessage);
        this.gridView.RowCellClick += new RowCellClickEventHandler(this.HandleCellClick);
        this.gridView.PopupMenuShowing += new PopupMenuShowingEventHandler(this.DisableGridPopup);
        this.gridControl.KeyDown += new KeyEventHandler(this.OnEditorKeyDown);
        this.gridControl.Enter += new EventHandler(this.CloseDetailPanel);
        this.gridControl.Leave += new EventHandler(this.EnableKeyPreview);
        this.tabControl.SelectedPageChanged += new TabPageChangedEventHandler(this.OnTabChanged);

        // the header editors: a hint on entering, their changes
        this.codeEdit.Enter += new EventHandler(this.OnCodeEditEnter);
        this.codeEdit.Leave += new EventHandler(this.ClearStatusMessage);
        this.orderDate.Enter += new EventHandler(this.OpenOrderList);
        this.orderDate.EditValueChanged += new EventHandler(this.OnDateEditChanged);
        this.itemLookup.Enter += new EventHandler(this.OpenCustomerList);
        this.itemLookup.Leave += new EventHandler(this.ClearSearchMessage);
        this.itemLookup.EditValueChanged += new EventHandler(this.OnCustomerChanged);
        this.itemLookup.KeyDown += new KeyEventHandler(this.OnFindKeyDown);
        this.findButton.Click += new EventHandler(this.OpenFindDialog);
        this.typeCombo.Enter += new EventHandler(this.OpenCurrencyDialog);
        this.typeCombo.EditValueChanged += new EventHandler(this.OnStatusChanged);
        this.rateEdit.Enter += new EventHandler(this.OpenPriceDialog);
        this.rateEdit.Leave += new EventHandler(this.OnQuantityEditChanged2);
        this.lookupButton.Click += new EventHandler(this.ResetAndRefresh);
        this.categoryCombo.Enter += new EventHandler(this.OpenReportView);
        this.categoryCombo.EditValueChanged += new EventHandler(this.OnCustomerCleared);
        this.actionCombo.Enter += new EventHandler(this.OpenDiscountDialog);
        this.actionCombo.EditValueChanged += new EventHandler(this.RefreshModeVisibility);
        this.accountLookup.Enter += new EventHandler(this.OpenPrintPreview);
        this.accountLookup.EditValueChanged += new EventHandler(this.OnProductChanged);
        this.accountLookup.KeyDown += new KeyEventHandler(this.OnSearchKeyDown);
        this.browseButton.Click += new EventHandler(this.OpenProductPicker);
        this.layoutButton.Click += new EventHandler(this.LoadSavedLayout);
        this.descriptionEdit.Enter += new EventHandler(this.OpenHistory);
        this.descriptionEdit.EditValueChanged += new EventHandler(this.OnTotalChanged);
        this.codeEdit3.Enter += new EventHandler(this.OpenExportDialog);
        this.pathButton.Click += new EventHandler(this.BrowsePath);
        this.folderButton.Click += new EventHandler(this.PickFolder);
        // the barcode boxes run the shortcuts in OnBarcodeKeyDown, so the form's KeyPreview is off while they have the focus
        foreach (TextEdit box in new TextEdit[] { this.codeEdit2, this.barcodeEdit })
        {
            box.Enter += new EventHandler(this.CloseDetailPanel);
            box.Leave += new EventHandler(this.EnableKeyPreview);
        }
        this.codeEdit2.Enter += new EventHandler(this.OpenItemSearch);
        this.codeEdit2.KeyDown += new KeyEventHandler(this.OnBarcodeKeyDown);
        this.barcodeEdit.Enter += new EventHandler(this.OpenImportDialog);
        this.barcodeEdit.Leave += new EventHandler(this.ClearInfoMessage);
        this.barcodeEdit.KeyDown += new KeyEventHandler(this.OnBarcodeKeyDown);
        this.searchEdit.Enter += new EventHandler(this.OpenRefundDialog);
        this.searchEdit.Leave += new EventHandler(this.ClearWarningMessage);
        this.noteEdit.Enter += new EventHandler(this.OpenNoteDialog);
        this.regionButton.Click += new EventHandler(this.EditRegionFilter);
        this.regionButton.Enter += new EventHandler(this.OpenShippingDialog);
        this.categoryButton.Click += new EventHandler(this.EditCategoryFilter);
        this.categoryButton.Enter += new EventHandler(this.OpenBillingDialog);
        this.brandButton.Click += new EventHandler(this.EditBrandFilter);
        this.brandButton.Enter += new EventHandler(this.OpenPackingDialog);
        this.channelButton.Click += new EventHandler(this.EditChannelFilter);
        this.channelButton.Enter += new EventHandler(this.OpenCreditDialog);
        this.termsButton.Click += new EventHandler(this.EditTermsFilter);
        this.tagButton.Click += new EventHandler(this.EditTagSelection);
        this.tagButton.Enter += new EventHandler(this.OpenTagDialog);
        this.amountButton.Click += new EventHandler(this.EditAmountClick);
        this.amountButton.Enter += new EventHandler(this.OpenTaxDialog);
        this.holdButton.Click += new EventHandler(this.PostAdjustment);
        this.balanceButton.Click += new EventHandler(this.ResolveOpenBalance);
        this.focusEdit.Enter += new EventHandler(this.HideDetailPanel);
        this.focusEdit.Leave += new EventHandler(this.ResumeKeyPreview);
        this.focusEdit.KeyDown += new KeyEventHandler(this.OnNotesKeyDown);
        this.transferEdit.Enter += new EventHandler(this.ShowAuditTrail);
        this.transferEdit.Leave += new EventHandler(this.ResumeKeyPreview);
        this.paymentTypeEdit.Enter += new EventHandler(this.OpenExportPreview);
        this.paymentTypeEdit.Leave += new EventHandler(this.ClearErrorMessage);

        // the totals
        this.percentEdit.EditValueChanged += new EventHandler(this.OnPercentEditChanged);
        this.discountEdit.EditValueChanged += new EventHandler(this.OnQuantityEditChanged);
        this.markupEdit.EditValueChanged += new EventHandler(this.OnMarkupEditChanged);
        this.detailPanel.Resize += new EventHandler(this.ResizeDetailControls);
        this.detailPanel.Paint += new PaintEventHandler(this.PaintPanel);

        // the buttons
        this.postButton.Click += new EventHandler(this.OnCancelClick);
        this.postButton.Enter += new EventHandler(this.ShowHelpTopic);
        this.searchButton.Click += new EventHandler(this.OnExportClick);
        this.searchButton.Enter += new EventHandler(this.ShowHelpIndex);
        this.refreshButton.Click += new EventHandler(this.SubmitNewEntry);
        this.endButton.Click += new EventHandler(this.SaveOrder);
        this.endButton.Enter += new EventHandler(this.ShowHelpAbout);
        this.saveButton.Click += new EventHandler(this.OnNewClick);
        this.saveButton.Enter += new EventHandler(this.ShowHelpContents);
        this.reportButton.Click += new EventHandler(this.ChooseAndOpen);
        this.exportButton.Click += new EventHandler(this.OpenReport);
        this.historyButton.Click += new EventHandler(this.SaveSelectedRow);
        this.printButton.Click += new EventHandler(this.OnPrintClick);
        this.printButton.Enter += new EventHandler(this.ShowHelpSearch);
        this.printButton2.Click += new EventHandler(this.OpenSelectedRecord);
        this.editButton.Click += new EventHandler(this.EditSelectedEntry);
        this.deleteButton.Click += new EventHandler(this.DeleteSelectedEntry);
        this.closeButton.Click += new EventHandler(this.OnCloseClick);

        this.ClientSize = new Size(1000, 640);
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.detailPanel);
        this.Controls.Add(this.buttonPanel);
        this.Controls.Add(this.headerPanel);
        this.KeyPreview = true;
        // the shortcuts in the header; the grid turns KeyPreview off and takes its keys in OnEditorKeyDown
        this.KeyDown += new KeyEventHandler(this.OnGridKeyDown);
        this.Name = "CostingForm";
        this.Text = StringResolver.sen(-1292035396);
        this.Load += new EventHandler(this.OnFormLoad);
        this.Activated += new EventHandler(this.OnDetailActivated);
        this.FormClosed += new FormClosedEventHandler(this.OnFormClosed);
        this.ResumeLayout(false);
    }
}
