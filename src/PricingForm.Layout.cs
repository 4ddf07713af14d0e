using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

/// <summary>
/// What PricingForm's pieces use and none of them declares: the constructor, the fields and
/// controls, InitializeComponent with each handler attached to its control, the form's Load, the
/// way DialogRunner runs it without showing it, and the small members the pieces call under names
/// no piece defines (totals, balances, mode and button state, clearing the form and its tables,
/// the next number). Its designer piece (PricingForm.Designer.cs) holds a grid handler, so this is
/// the layout part.
/// </summary>
public sealed partial class PricingForm : DevExpress.XtraEditors.XtraForm
{
    // ---- services the pieces call through these names
    private AccessChecker accessChecker;
    private PriceCalculator journalPoster;
    private PriceCalculator termCalculator;
    private DefaultOptions ledgerWriter;
    private ComboBinder comboLoader;
    private DataAccess gateway;
    private DocumentValidator lockService;
    private CodeTracker codeStore;
    private CodeTracker nameStore;
    private DetailSource summaries;
    private ProductData detailPresenter = new ProductData();

    /// <summary>The item the grid's code editor has just found, until the cell handler writes it into the row.</summary>
    private ProductData ProductData = new ProductData();

    /// <summary>The typed code's alias and the quantity and unit it stands for (barcodes of a pack).</summary>
    private RateProvider RateProvider;

    /// <summary>Whether the period check of the save (AccessChecker2) is made.</summary>
    private bool userRights = true;

    // ---- the document
    /// <summary>The document type (the action code it was opened with: AccountTypes.accz, acda...).</summary>
    private string branchCode = string.Empty;
    private DataHelper.EditMode mode = DataHelper.EditMode.View;
    private string documentNumber = string.Empty;
    private string documentType = string.Empty;
    private DataTable entryTable;
    private DataTable itemsTable;
    private DataTable detailTable;
    private DataTable gridTable;
    private int maxLineNumber;
    private int entryCounter;
    private int aaer;

    /// <summary>The tables the header, the lines and the archived headers are kept in; no piece names them.</summary>
    private string secondaryLedgerKey = string.Empty;
    private string primaryLedgerKey = string.Empty;
    private string historyLedgerKey = string.Empty;

    // state flags
    /// <summary>Set while DialogRunner runs the form without showing it: no messages, no screen refresh.</summary>
    private bool isLocked2;
    private bool isLocked;
    private bool clearPrevious;
    private bool skipRegistration;
    private bool canEdit = true;
    private bool isDirty;
    private bool hasChanges;
    private bool documentLoaded;
    private bool needsRefresh;
    private bool isNewRow;
    private bool priceChanged;
    private bool aajm;
    private string licenseKey = string.Empty;

    // codes and accounts of the header that are kept beside the editors
    private string contraAccount = string.Empty;
    private string packageCode = string.Empty;
    private string batchCode = string.Empty;
    private string lotCode = string.Empty;
    private string serialCode = string.Empty;
    private string previousPackageCode = string.Empty;
    private string previousBatchCode = string.Empty;
    private string previousLotCode = string.Empty;
    private string previousSerialCode = string.Empty;
    private string firstNote = string.Empty;
    private string secondNote = string.Empty;
    private string thirdNote = string.Empty;
    private string fourthNote = string.Empty;
    private string selectedCode = string.Empty;
    private string selectedCode2 = string.Empty;
    private string sourceCode = string.Empty;
    private string defaultSource = string.Empty;
    private string referenceCode = string.Empty;
    private string discountAccount = string.Empty;
    private string remarkText = string.Empty;
    private string reasonCode = string.Empty;
    private string extraCostAccount1 = string.Empty;
    private string extraCostAccount2 = string.Empty;
    private string extraCostAccount3 = string.Empty;
    private string priceAccount = string.Empty;
    private string downPaymentAccount = string.Empty;
    private string taxAccount = string.Empty;
    private string totalAccount = string.Empty;
    private string returnAccount = string.Empty;
    private string returnType = string.Empty;
    private string extraCostRef1 = string.Empty;
    private string extraCostRef2 = string.Empty;
    private string extraCostRef3 = string.Empty;
    private string extraCostInfo1 = string.Empty;
    private string extraCostInfo2 = string.Empty;
    private string extraCostInfo3 = string.Empty;
    private string customField1 = string.Empty;
    private string customField2 = string.Empty;
    private string customField3 = string.Empty;
    private string customField4 = string.Empty;
    private string customField5 = string.Empty;
    private string termCode = string.Empty;
    private int termDays;
    private string sourceAddress = string.Empty;
    private string batchKey = string.Empty;
    private string defaultRate = string.Empty;
    private string currencyCode1 = string.Empty;
    private string currencyCode2 = string.Empty;
    private string offsetCode = string.Empty;
    private string headerCode = string.Empty;
    private string lastItemCode = string.Empty;
    private string branchCode2 = string.Empty;
    private string warehouseCode = string.Empty;
    private string ledgerCode = string.Empty;
    private string accountCode = string.Empty;
    private decimal baseAmount;

    // what LoadRecord reads beside the editors
    private string netAmountText = string.Empty;
    private string netAmountText1 = string.Empty;
    private string netAmountText2 = string.Empty;
    private string netAmountText3 = string.Empty;
    private string shipName = string.Empty;
    private string shipContact = string.Empty;
    private string shipInfo1 = string.Empty;
    private string shipInfo2 = string.Empty;
    private string documentRemark = string.Empty;
    private string paymentRef1 = string.Empty;
    private string paymentRef2 = string.Empty;
    private string paymentRef3 = string.Empty;
    private string paymentRef4 = string.Empty;
    private string paymentRef5 = string.Empty;
    private string prefix = string.Empty;
    private string referenceText = string.Empty;
    private string referenceKey = string.Empty;
    private string extraCode1 = string.Empty;
    private string extraCode2 = string.Empty;
    private string extraCode3 = string.Empty;
    private string extraCode4 = string.Empty;
    private string extraCode5 = string.Empty;
    private string extraCode6 = string.Empty;
    private decimal extraQuantity;
    private decimal receivedTotal;
    private decimal extraAmount1;
    private decimal extraAmount2;
    private decimal extraAmount3;
    private decimal referenceAmount;
    private decimal secondaryPrice;
    private decimal originalPrice;
    private decimal balance;
    private decimal originalBalance;
    private decimal currencyOffset;
    private DateTime documentDate;
    private DateTime savedDate;

    // amounts of the save
    private decimal discountTotal;
    private decimal cashDiscount;
    private decimal volumeDiscount;
    private decimal specialDiscount;
    private decimal earlyPayDiscount;
    private decimal discountAmount2;
    private decimal discountAmount3;
    private decimal secondDiscount;
    private decimal thirdDiscount;
    private decimal aagr;
    private decimal aags;
    private int cashDiscountKind;
    private int cashDiscountBasis;
    private decimal cashDiscountRate;
    private int tradeDiscountKind;
    private int tradeDiscountBasis;
    private decimal tradeDiscountRate;
    private int volumeDiscountKind;
    private int volumeDiscountBasis;
    private decimal volumeDiscountRate;
    private int earlyPayDiscountKind;
    private int earlyPayDiscountBasis;
    private decimal earlyPayDiscountRate;
    private decimal extraCost1;
    private decimal extraCost2;
    private decimal extraCost3;
    private decimal returnAmount;
    private decimal previousShippingCost;
    private decimal previousDownPayment;

    // the customer header of the document (SaveDocument, LoadDocument, CustomerRecord)
    private string documentId = string.Empty;
    private string customerName = string.Empty;
    private string customerStreet = string.Empty;
    private string customerCity = string.Empty;
    private string customerPostCode = string.Empty;
    private string customerRegion = string.Empty;
    private string aaid = string.Empty;
    private string aaie = string.Empty;
    private string aail = string.Empty;
    private string aain = string.Empty;
    private string aaio = string.Empty;
    private string aais = string.Empty;
    private string aait = string.Empty;
    private string contactEmail = string.Empty;
    private string contactWeb = string.Empty;
    private string referenceTwo = string.Empty;
    private string noteTwo = string.Empty;
    private string paymentTerms = string.Empty;
    private string remarks = string.Empty;
    private int dueDays;
    private int aaig;
    private decimal taxAmount;
    private decimal netAmount;
    private decimal baseAmount2;
    private bool flagOne;

    // the selected line as it was before an edit
    private decimal selectedTotal;
    private decimal selectedRate;
    private decimal selectedValue;
    private decimal selectedCost;
    private decimal selectedExtra;
    private string selectedKey = string.Empty;

    // ---- controls
    private IContainer components;
    private Panel headerPanel;
    private Panel totalsPanel;
    private Panel buttonPanel;
    private TextEdit numberEdit;
    private TextEdit aaks;
    private TextEdit headerEdit;
    private TextEdit voucherEdit;
    private TextEdit codeEdit;
    private DateEdit dateEdit;
    private DateEdit dueDateEdit;
    private SpinEdit lineCountSpin;
    private LookUpEdit accountLookup;
    private LookUpEdit categoryLookUp;
    private ComboBoxEdit bankEdit;
    private TextEdit documentEdit;
    private TextEdit filterEdit;
    private TextEdit partnerEdit;
    private TextEdit currencyEdit;
    private ComboBoxEdit modeCombo;
    private ComboBoxEdit unitCombo;
    private ComboBoxEdit taxTypeCombo;
    private ComboBoxEdit aape;
    private ComboBoxEdit priceModeEdit;
    private ComboBoxEdit localVatEdit;
    private TextEdit amountEdit;
    private TextEdit taxCodeEdit;
    private TextEdit operatorEdit;
    private TextEdit paymentTermEdit;
    private TextEdit deliveryEdit;
    private TextEdit referenceEdit;
    private TextEdit extraCodeEdit;
    private TextEdit commissionEdit;
    private TextEdit payerNameEdit;
    private TextEdit aama;
    private MemoEdit remarkMemo;
    private MemoEdit memoEdit;
    private TextEdit grossEdit;
    private TextEdit quantityEdit;
    private TextEdit percentAmountEdit;
    private TextEdit percentEdit;
    private TextEdit taxBaseEdit;
    private TextEdit vatRateEdit;
    private TextEdit vatEdit;
    private TextEdit vatAmountEdit;
    private TextEdit incomeTaxEdit;
    private TextEdit totalEdit;
    private TextEdit netEdit;
    private TextEdit netAmountEdit;
    private TextEdit shippingEdit;
    private TextEdit feeEdit;
    private TextEdit priceEdit;
    private TextEdit downPaymentEdit;
    private TextEdit balanceEdit;
    private TextEdit newPriceEdit;
    private TextEdit paidEdit;
    private TextEdit returnEdit;
    private TextEdit changeEdit;
    private TextEdit shortageEdit;
    private TextEdit differenceEdit;
    private TextEdit rateEdit;
    private TextEdit receivedEdit;
    private TextEdit receivedOtherEdit;
    private TextEdit extraQuantityEdit;
    private LabelControl batchLabel;
    private LabelControl differenceLabel;
    private LabelControl shortageLabel;
    private LabelControl statusLabel;
    private LabelControl clockLabel;
    private LabelControl aamp;
    private PictureEdit imageBox;
    private XtraTabControl aany;
    private XtraTabPage listTab;
    private XtraTabPage componentTab;
    private GridControl grid;
    private GridView gridView;
    private GridColumn editableColumn;
    private RepositoryItemComboBox statusRepository;
    private SimpleButton historyButton;
    private SimpleButton exportButton;
    private SimpleButton printButton;
    private SimpleButton noteButton;
    private SimpleButton addButton;
    private SimpleButton editButton;
    private SimpleButton editButton2;
    private SimpleButton deleteButton;
    private SimpleButton lineDeleteButton;
    private SimpleButton postButton;
    private SimpleButton findButton;
    private SimpleButton pickButton;
    private SimpleButton loadButton;
    private SimpleButton offsetButton;
    private SimpleButton currencyButton;
    private Timer clockTimer;

    /// <summary>
    /// A new document of the given type (the action code, AccountTypes.accz or acda), entered by
    /// the given user.
    /// </summary>
    public PricingForm(string userName, string actionCode)
    {
        this.InitializeComponent();
        this.branchCode = actionCode ?? string.Empty;
        this.documentType = this.branchCode;
        this.operatorEdit.EditValue = userName ?? string.Empty;
        this.accessChecker = new AccessChecker();
        this.journalPoster = new PriceCalculator(AppContext.CurrentUser);
        this.termCalculator = this.journalPoster;
        this.ledgerWriter = new DefaultOptions();
        this.comboLoader = new ComboBinder(AppContext.CurrentUser);
        this.gateway = new DataAccess(AppContext.CurrentUser);
        this.lockService = new DocumentValidator();
        this.codeStore = new CodeTracker(this.branchCode);
        this.nameStore = new CodeTracker(this.branchCode + StringResolver.Get(-1292027364));
        this.summaries = new DetailSource(AppContext.CurrentUser);
        this.RateProvider = new RateProvider(AppContext.CurrentUser);
        this.ClearFields();
    }

    /// <summary>
    /// Prepares the form for DialogRunner, which runs it without showing it: the save then shows
    /// no message and leaves the screen alone (isLocked2), and the form is loaded as for a new
    /// document.
    /// </summary>
    public void aaqt()
    {
        this.isLocked2 = true;
        this.OnFormLoad(null, null);
    }

    /// <summary>
    /// DialogRunner's save: the form's own save (SaveVoucher) without messages, giving its result
    /// (-1 refused by a check, 0 saved, 1 the database refused it) and its message.
    /// </summary>
    public int aaqs(out string message)
    {
        this.isLocked2 = true;
        return this.SaveVoucher(false, out message);
    }

    /// <summary>Opens on a new document: its defaults and a placeholder number; the clock runs.</summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
        this.mode = DataHelper.EditMode.New;
        this.ClearFields();
        this.PrepareNew();
        this.UpdateControls();
        if (!this.isLocked2)
        {
            this.clockTimer.Start();
        }
    }

    /// <summary>
    /// Empties the header editors and values and starts new line, serial and component tables; the
    /// grid shows the new line table.
    /// </summary>
    private void ClearFields()
    {
        // The tables come first: the editors' change handlers below read them.
        this.maxLineNumber = 0;
        this.ClearEntryTable();
        this.ClearItemsTable();
        this.ClearDetailTable();
        this.ClearGrid();
        this.grid.DataSource = this.entryTable;
        foreach (BaseEdit text in new BaseEdit[] { this.numberEdit, this.codeEdit, this.documentEdit, this.filterEdit, this.partnerEdit,
            this.currencyEdit, this.taxCodeEdit, this.paymentTermEdit, this.deliveryEdit, this.referenceEdit, this.extraCodeEdit,
            this.commissionEdit, this.payerNameEdit, this.aama, this.remarkMemo, this.memoEdit, this.accountLookup,
            this.categoryLookUp, this.bankEdit, this.modeCombo, this.unitCombo, this.taxTypeCombo, this.aape, this.priceModeEdit,
            this.localVatEdit })
        {
            text.EditValue = string.Empty;
        }
        foreach (TextEdit number in this.AmountEdits())
        {
            number.EditValue = 0m;
        }
        this.amountEdit.EditValue = 1m;
        this.dateEdit.EditValue = DateTime.Now;
        this.dueDateEdit.EditValue = DateTime.Today;
        this.lineCountSpin.Value = 0;
        this.batchLabel.Text = string.Empty;
        this.statusLabel.Text = string.Empty;
        this.imageBox.Image = null;
        this.differenceLabel.Visible = this.differenceEdit.Visible = false;
        this.shortageLabel.Visible = this.shortageEdit.Visible = false;
        this.documentNumber = string.Empty;
        this.contraAccount = this.packageCode = this.batchCode = this.lotCode = this.serialCode = string.Empty;
        this.previousPackageCode = this.previousBatchCode = this.previousLotCode = this.previousSerialCode = string.Empty;
        this.firstNote = this.secondNote = this.thirdNote = this.fourthNote = string.Empty;
        this.selectedCode = this.selectedCode2 = this.sourceCode = this.referenceCode = this.remarkText = this.reasonCode = string.Empty;
        this.batchKey = this.offsetCode = this.lastItemCode = this.defaultRate = string.Empty;
        this.documentId = this.customerName = this.customerStreet = this.customerCity = this.customerPostCode = this.customerRegion = string.Empty;
        this.aaid = this.aaie = this.aail = this.aain = this.aaio = this.aais = this.aait = string.Empty;
        this.contactEmail = this.contactWeb = this.referenceTwo = this.noteTwo = this.paymentTerms = this.remarks = this.sourceAddress = string.Empty;
        this.cashDiscount = this.volumeDiscount = this.specialDiscount = this.earlyPayDiscount = this.secondDiscount = this.thirdDiscount = 0m;
        this.extraCost1 = this.extraCost2 = this.extraCost3 = this.returnAmount = 0m;
        this.previousShippingCost = this.previousDownPayment = this.balance = this.originalBalance = this.originalPrice = 0m;
        this.taxAmount = this.netAmount = this.baseAmount2 = 0m;
        this.dueDays = this.aaig = 0;
        this.flagOne = false;
        this.documentLoaded = this.isDirty = this.hasChanges = this.isNewRow = this.priceChanged = false;
        this.UpdateTotals();
    }

    /// <summary>The header is read again from scratch before a saved document is loaded into it.</summary>
    private void ResetFields()
    {
        this.ClearFields();
    }

    /// <summary>After a document is voided the form is empty again.</summary>
    private void ResetForm()
    {
        this.ClearFields();
        this.UpdateControls();
    }

    /// <summary>The editors that hold amounts.</summary>
    private TextEdit[] AmountEdits()
    {
        return new TextEdit[] { this.grossEdit, this.quantityEdit, this.percentAmountEdit, this.percentEdit, this.taxBaseEdit,
            this.vatRateEdit, this.vatEdit, this.vatAmountEdit, this.incomeTaxEdit, this.totalEdit, this.netEdit, this.netAmountEdit,
            this.shippingEdit, this.feeEdit, this.priceEdit, this.downPaymentEdit, this.balanceEdit, this.newPriceEdit, this.paidEdit,
            this.returnEdit, this.changeEdit, this.shortageEdit, this.differenceEdit, this.rateEdit, this.receivedEdit,
            this.receivedOtherEdit, this.extraQuantityEdit };
    }

    /// <summary>
    /// A new document's defaults: the placeholder number (the real one is drawn at the save,
    /// GenerateNumber), today's dates (the server's when the date may not be edited), the account,
    /// category and warehouse lists and a new batch key for its postings.
    /// </summary>
    private void PrepareNew()
    {
        this.numberEdit.EditValue = StringResolver.Get(-1292803582);
        this.dateEdit.EditValue = this.dateEdit.Properties.ReadOnly ? this.journalPoster.GetServerTime() : DateTime.Now;
        this.dueDateEdit.EditValue = this.dateEdit.DateTime.Date;
        this.savedDate = this.dateEdit.DateTime;
        this.comboLoader.LoadLookup(this.accountLookup, StringResolver.Get(-1292802192));
        this.comboLoader.BindLookup(this.categoryLookUp, StringResolver.Get(-1292726721));
        this.comboLoader.BindBranches(this.bankEdit, false);
        this.batchKey = Guid.NewGuid().ToString("N");
        this.batchLabel.Text = StringResolver.Get(-1292026005) + this.batchKey;
        this.isLocked = false;
    }

    /// <summary>The document takes the tracker's next number.</summary>
    private void GenerateNumber()
    {
        this.numberEdit.Text = this.codeStore.ReadValue();
    }

    /// <summary>A new line table: the columns the grid, the loads and the save use; numbering restarts.</summary>
    private void ClearEntryTable()
    {
        this.entryTable = new DataTable(StringResolver.Get(-1292789348));
        FormParts.AddColumns(this.entryTable, typeof(string), -1292813052, -1292789343, -1292658103, -1292819850);
        FormParts.AddColumns(this.entryTable, typeof(int), -1292803230);
        FormParts.AddColumns(this.entryTable, typeof(string), -1292764032, -1292782629);
        FormParts.AddColumns(this.entryTable, typeof(decimal), -1292803198, -1292202819, -1292025861, -1292025873, -1292202932);
        FormParts.AddColumns(this.entryTable, typeof(string), -1292763996);
        FormParts.AddColumns(this.entryTable, typeof(decimal), -1292764141, -1292874886, -1292875628, -1292875691, -1292875758, -1292790349,
            -1292875567);
        FormParts.AddColumns(this.entryTable, typeof(string), -1292202913, -1292825454, -1292219442, -1292764251);
        FormParts.AddColumns(this.entryTable, typeof(decimal), -1292725084);
        FormParts.AddColumns(this.entryTable, typeof(string), -1292658063, -1292658086, -1292658165, -1292663351, -1292030348);
        FormParts.AddColumns(this.entryTable, typeof(decimal), -1292202894);
        FormParts.AddColumns(this.entryTable, typeof(DateTime), -1292744732);
        FormParts.AddColumns(this.entryTable, typeof(string), -1292660283, -1292745024);
        FormParts.AddColumns(this.entryTable, typeof(decimal), -1292203008, -1292025973, -1292813691, -1292534219);
        FormParts.AddColumns(this.entryTable, typeof(string), -1292764272);
        this.maxLineNumber = 0;
        this.aaer = 0;
    }

    /// <summary>A new table of the serials chosen for the lines (DetailForm2's chosen list).</summary>
    private void ClearItemsTable()
    {
        this.itemsTable = new DataTable(StringResolver.Get(-1292149093));
        FormParts.AddColumns(this.itemsTable, typeof(string), -1292813052, -1292234194, -1292789343, -1292764032, -1292149093, -1292193815);
        FormParts.AddColumns(this.itemsTable, typeof(decimal), -1292764141);
    }

    /// <summary>A new table of the serials in stock at the warehouse (DetailForm2's available list).</summary>
    private void ClearDetailTable()
    {
        this.detailTable = new DataTable(StringResolver.Get(-1292534707));
        FormParts.AddColumns(this.detailTable, typeof(string), -1292813052, -1292789343, -1292764032, -1292149093);
        FormParts.AddColumns(this.detailTable, typeof(decimal), -1292764141);
    }

    /// <summary>A new table of the components of the lines' packages (LoadEntries, CopyEntries).</summary>
    private void ClearGrid()
    {
        this.gridTable = new DataTable(StringResolver.Get(-1292638781));
        FormParts.AddColumns(this.gridTable, typeof(string), -1292813052, -1292233167, -1292789343, -1292658103, -1292819850, -1292764032,
            -1292658218, -1292782629);
        FormParts.AddColumns(this.gridTable, typeof(decimal), -1292803198);
        FormParts.AddColumns(this.gridTable, typeof(string), -1292763996);
        FormParts.AddColumns(this.gridTable, typeof(decimal), -1292025940);
        FormParts.AddColumns(this.gridTable, typeof(string), -1292025924);
        FormParts.AddColumns(this.gridTable, typeof(decimal), -1292764141, -1292790349);
        FormParts.AddColumns(this.gridTable, typeof(string), -1292801657);
    }

    // ---------------------------------------------------------------- totals and balances

    /// <summary>
    /// Sums the lines: their amounts into the gross and their taxes into the VAT; then the
    /// discount, net and balances follow.
    /// </summary>
    private void UpdateTotals()
    {
        decimal gross = 0m;
        decimal tax = 0m;
        DataTable table = this.grid.DataSource as DataTable;
        if (table != null)
        {
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                gross += DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]);
                tax += DataHelper.ToDecimal(row[StringResolver.Get(-1292725084)]);
            }
        }
        this.grossEdit.EditValue = Math.Round(gross, AppSettings.AmountDecimals);
        this.vatEdit.EditValue = Math.Round(tax, AppSettings.AmountDecimals);
        this.ApplyBalances();
    }

    /// <summary>
    /// The footer: the tax base is the gross less the discount amount; the net is the tax base
    /// plus VAT, less income tax, plus shipping, fee and the other amount (totalEdit). For
    /// example gross 1000, discount 100, VAT 90, shipping 10 and nothing else give net 1000.
    /// </summary>
    private void ApplyBalances()
    {
        decimal taxBase = DataHelper.ToDecimal(this.grossEdit.EditValue) - DataHelper.ToDecimal(this.percentAmountEdit.EditValue);
        decimal net = taxBase + DataHelper.ToDecimal(this.vatEdit.EditValue) - DataHelper.ToDecimal(this.incomeTaxEdit.EditValue)
            + DataHelper.ToDecimal(this.shippingEdit.EditValue) + DataHelper.ToDecimal(this.feeEdit.EditValue)
            + DataHelper.ToDecimal(this.totalEdit.EditValue);
        net = Math.Round(net, AppSettings.AmountDecimals);
        this.taxBaseEdit.EditValue = Math.Round(taxBase, AppSettings.AmountDecimals);
        this.netEdit.EditValue = net;
        this.netAmountEdit.EditValue = net;
        this.ApplySummary();
    }

    /// <summary>
    /// What the payment leaves open (balanceEdit): the net less what is paid now, the shipping,
    /// the extra costs and the down payment; never below zero. This is the amount the save's
    /// balance rules want covered.
    /// </summary>
    private void ApplySummary()
    {
        decimal parts = DataHelper.ToDecimal(this.newPriceEdit.EditValue) + DataHelper.ToDecimal(this.shippingEdit.EditValue)
            + this.extraCost1 + this.extraCost2 + this.extraCost3 + DataHelper.ToDecimal(this.downPaymentEdit.EditValue);
        decimal open = DataHelper.ToDecimal(this.netEdit.EditValue) - parts;
        this.balanceEdit.EditValue = open > 0m ? Math.Round(open, AppSettings.AmountDecimals) : 0m;
    }

    /// <summary>The net in the home currency: the net times the document's rate (amountEdit).</summary>
    private void ApplyRate()
    {
        decimal rate = DataHelper.ToDecimal(this.amountEdit.EditValue);
        this.rateEdit.EditValue = Math.Round(DataHelper.ToDecimal(this.netEdit.EditValue) * (rate > 0m ? rate : 1m), AppSettings.AmountDecimals);
    }

    /// <summary>What was received in all: the received, paid now and other received amounts and the three extra amounts.</summary>
    private void ApplyTotals()
    {
        this.receivedTotal = DataHelper.ToDecimal(this.receivedEdit.EditValue) + DataHelper.ToDecimal(this.newPriceEdit.EditValue)
            + DataHelper.ToDecimal(this.receivedOtherEdit.EditValue) + this.extraAmount1 + this.extraAmount2 + this.extraAmount3;
    }

    /// <summary>The discount amount follows the discount percent of the gross again (and the net with it).</summary>
    private void ApplyPercent()
    {
        this.CalculatePercentAmount(null, null);
    }

    /// <summary>A loaded balance changes what is left open.</summary>
    private void RecalculateBalance()
    {
        this.ApplySummary();
    }

    /// <summary>A value of the document changed: the totals again, and the buttons for the mode.</summary>
    private void UpdateDisplay()
    {
        this.UpdateTotals();
        this.UpdateButtons();
    }

    /// <summary>The grid shows the table's values again, and the totals follow.</summary>
    private void RefreshGrid()
    {
        this.gridView.RefreshData();
        this.UpdateTotals();
    }

    /// <summary>The lines' details changed (serials, payment account, customer header): the grid and totals again.</summary>
    private void RefreshDetails()
    {
        this.RefreshGrid();
    }

    /// <summary>The list tab and the selection decide whether the code column may be typed in.</summary>
    private void RefreshTabPage()
    {
        this.OnSelectionChanged(null, null);
    }

    /// <summary>The price level the lines are priced and discounted at: the document's price mode, else the price level in use.</summary>
    private string GetPriceLevel()
    {
        string level = Convert.ToString(this.modeCombo.EditValue);
        return level.Length > 0 ? level : AppSettings.PriceLevel;
    }

    /// <summary>Ends the edit open in the grid, so the line table holds what was last typed.</summary>
    private void EndGridEdit()
    {
        FormParts.EndEdits(this.grid);
    }

    /// <summary>
    /// The header codes from their editors before the item dialog shows them: the category is the
    /// package code.
    /// </summary>
    private void CollectFields()
    {
        this.packageCode = Convert.ToString(this.categoryLookUp.EditValue);
    }

    /// <summary>
    /// The package (category) chosen: its components replace those of the previous package in
    /// the component table.
    /// </summary>
    private void ApplyPackage()
    {
        string parentColumn = StringResolver.Get(-1292233167);
        for (int i = this.gridTable.Rows.Count - 1; i >= 0; i--)
        {
            if (DataHelper.ToText(this.gridTable.Rows[i][parentColumn]).Equals(this.previousPackageCode))
            {
                this.gridTable.Rows.RemoveAt(i);
            }
        }
        if (this.packageCode.Trim().Length > 0 && Convert.ToString(this.accountLookup.EditValue).Length > 0)
        {
            this.CopyEntries(this.packageCode, this.packageCode);
        }
        this.previousPackageCode = this.packageCode;
    }

    // ---------------------------------------------------------------- mode and buttons

    /// <summary>
    /// Which buttons work and whether the header may be changed, for the current mode: New and
    /// Edit can be saved; a saved document (Edit) can be voided; a new one is started from View.
    /// </summary>
    private void UpdateControls()
    {
        bool open = this.mode == DataHelper.EditMode.New || this.mode == DataHelper.EditMode.Edit;
        this.numberEdit.Properties.ReadOnly = !open;
        this.dateEdit.Properties.ReadOnly = !open;
        this.accountLookup.Properties.ReadOnly = !open;
        this.categoryLookUp.Properties.ReadOnly = !open;
        this.bankEdit.Properties.ReadOnly = !open;
        this.modeCombo.Properties.ReadOnly = !open;
        this.amountEdit.Properties.ReadOnly = !open;
        this.remarkMemo.Properties.ReadOnly = !open;
        this.grid.ReadOnly = !open;
        this.UpdateButtons();
    }

    private void ApplyMode()
    {
        this.UpdateControls();
    }

    private void ApplyEditState()
    {
        this.UpdateControls();
    }

    /// <summary>The buttons for the mode; while a line is being entered only the line's own buttons work.</summary>
    private void UpdateButtons()
    {
        bool open = this.mode == DataHelper.EditMode.New || this.mode == DataHelper.EditMode.Edit;
        this.historyButton.Enabled = !open;
        this.exportButton.Enabled = open;
        this.printButton.Enabled = open;
        this.noteButton.Enabled = this.documentNumber.Trim().Length > 0;
        this.addButton.Enabled = open;
        this.lineDeleteButton.Enabled = open;
        this.findButton.Enabled = open;
        this.pickButton.Enabled = open && !this.accountLookup.Properties.ReadOnly;
        this.loadButton.Enabled = open && !this.accountLookup.Properties.ReadOnly;
        this.currencyButton.Enabled = open;
    }

    /// <summary>
    /// While a new line is being typed (false) the document cannot be saved, voided or renewed;
    /// once the line is validated (true) the buttons follow the mode again.
    /// </summary>
    private void RefreshEntryState(bool lineDone)
    {
        if (lineDone)
        {
            this.UpdateButtons();
            return;
        }
        this.exportButton.Enabled = false;
        this.printButton.Enabled = false;
        this.historyButton.Enabled = false;
    }

    // ---------------------------------------------------------------- layout

    private void InitializeComponent()
    {
        this.components = new Container();
        this.headerPanel = new Panel();
        this.totalsPanel = new Panel();
        this.buttonPanel = new Panel();
        this.numberEdit = new TextEdit();
        this.codeEdit = new TextEdit();
        this.dateEdit = new DateEdit();
        this.dueDateEdit = new DateEdit();
        this.lineCountSpin = new SpinEdit();
        this.accountLookup = new LookUpEdit();
        this.categoryLookUp = new LookUpEdit();
        this.bankEdit = new ComboBoxEdit();
        this.documentEdit = new TextEdit();
        this.filterEdit = new TextEdit();
        this.partnerEdit = new TextEdit();
        this.currencyEdit = new TextEdit();
        this.modeCombo = new ComboBoxEdit();
        this.unitCombo = new ComboBoxEdit();
        this.taxTypeCombo = new ComboBoxEdit();
        this.aape = new ComboBoxEdit();
        this.priceModeEdit = new ComboBoxEdit();
        this.localVatEdit = new ComboBoxEdit();
        this.amountEdit = new TextEdit();
        this.taxCodeEdit = new TextEdit();
        this.operatorEdit = new TextEdit();
        this.paymentTermEdit = new TextEdit();
        this.deliveryEdit = new TextEdit();
        this.referenceEdit = new TextEdit();
        this.extraCodeEdit = new TextEdit();
        this.commissionEdit = new TextEdit();
        this.payerNameEdit = new TextEdit();
        this.aama = new TextEdit();
        this.remarkMemo = new MemoEdit();
        this.memoEdit = new MemoEdit();
        this.grossEdit = new TextEdit();
        this.quantityEdit = new TextEdit();
        this.percentAmountEdit = new TextEdit();
        this.percentEdit = new TextEdit();
        this.taxBaseEdit = new TextEdit();
        this.vatRateEdit = new TextEdit();
        this.vatEdit = new TextEdit();
        this.vatAmountEdit = new TextEdit();
        this.incomeTaxEdit = new TextEdit();
        this.totalEdit = new TextEdit();
        this.netEdit = new TextEdit();
        this.netAmountEdit = new TextEdit();
        this.shippingEdit = new TextEdit();
        this.feeEdit = new TextEdit();
        this.priceEdit = new TextEdit();
        this.downPaymentEdit = new TextEdit();
        this.balanceEdit = new TextEdit();
        this.newPriceEdit = new TextEdit();
        this.paidEdit = new TextEdit();
        this.returnEdit = new TextEdit();
        this.changeEdit = new TextEdit();
        this.shortageEdit = new TextEdit();
        this.differenceEdit = new TextEdit();
        this.rateEdit = new TextEdit();
        this.receivedEdit = new TextEdit();
        this.receivedOtherEdit = new TextEdit();
        this.extraQuantityEdit = new TextEdit();
        this.batchLabel = new LabelControl();
        this.differenceLabel = new LabelControl();
        this.shortageLabel = new LabelControl();
        this.statusLabel = new LabelControl();
        this.clockLabel = new LabelControl();
        this.aamp = new LabelControl();
        this.imageBox = new PictureEdit();
        this.aany = new XtraTabControl();
        this.listTab = new XtraTabPage();
        this.componentTab = new XtraTabPage();
        this.grid = new GridControl();
        this.gridView = new GridView();
        this.editableColumn = new GridColumn();
        this.statusRepository = new RepositoryItemComboBox();
        this.historyButton = new SimpleButton();
        this.exportButton = new SimpleButton();
        this.printButton = new SimpleButton();
        this.noteButton = new SimpleButton();
        this.addButton = new SimpleButton();
        this.editButton = new SimpleButton();
        this.editButton2 = new SimpleButton();
        this.deleteButton = new SimpleButton();
        this.lineDeleteButton = new SimpleButton();
        this.postButton = new SimpleButton();
        this.findButton = new SimpleButton();
        this.pickButton = new SimpleButton();
        this.loadButton = new SimpleButton();
        this.offsetButton = new SimpleButton();
        this.currencyButton = new SimpleButton();
        this.clockTimer = new Timer(this.components);
        this.SuspendLayout();

        // The pieces name the document number box four ways: one box.
        this.aaks = this.numberEdit;
        this.headerEdit = this.numberEdit;
        this.voucherEdit = this.numberEdit;
        FormParts.NameControls(this);

        // header: three columns of editors, each named after its field
        Control[] header = { this.numberEdit, this.dateEdit, this.codeEdit, this.accountLookup, this.pickButton, this.loadButton,
            this.modeCombo, this.amountEdit, this.unitCombo, this.categoryLookUp, this.bankEdit, this.taxCodeEdit, this.partnerEdit,
            this.currencyEdit, this.currencyButton, this.documentEdit, this.filterEdit, this.dueDateEdit, this.lineCountSpin,
            this.taxTypeCombo, this.aape, this.priceModeEdit, this.localVatEdit, this.operatorEdit, this.paymentTermEdit,
            this.deliveryEdit, this.referenceEdit, this.extraCodeEdit, this.commissionEdit, this.payerNameEdit, this.aama,
            this.offsetButton, this.batchLabel };
        for (int i = 0; i < header.Length; i++)
        {
            header[i].Location = new Point(8 + (i % 3) * 170, 8 + (i / 3) * 24);
            header[i].Size = new Size(160, 20);
            header[i].TabIndex = i;
            this.headerPanel.Controls.Add(header[i]);
        }
        this.remarkMemo.Location = new Point(520, 8);
        this.remarkMemo.Size = new Size(200, 60);
        this.memoEdit.Location = new Point(520, 72);
        this.memoEdit.Size = new Size(200, 40);
        this.imageBox.Location = new Point(728, 8);
        this.imageBox.Size = new Size(96, 96);
        this.aamp.Location = new Point(728, 108);
        this.aamp.Size = new Size(96, 20);
        this.statusLabel.Location = new Point(728, 130);
        this.statusLabel.Size = new Size(96, 20);
        this.clockLabel.Location = new Point(520, 116);
        this.clockLabel.Size = new Size(200, 20);
        this.headerPanel.Controls.Add(this.remarkMemo);
        this.headerPanel.Controls.Add(this.memoEdit);
        this.headerPanel.Controls.Add(this.imageBox);
        this.headerPanel.Controls.Add(this.aamp);
        this.headerPanel.Controls.Add(this.statusLabel);
        this.headerPanel.Controls.Add(this.clockLabel);
        this.headerPanel.Dock = DockStyle.Top;
        this.headerPanel.Height = 8 + ((header.Length + 2) / 3) * 24;
        this.filterEdit.Visible = false;
        this.dateEdit.EditValue = DateTime.Now;
        this.dueDateEdit.EditValue = DateTime.Today;
        this.lineCountSpin.Minimum = -36500;
        this.lineCountSpin.Maximum = 36500;

        // footer: the amounts in rows of eight
        TextEdit[] amounts = this.AmountEdits();
        for (int i = 0; i < amounts.Length; i++)
        {
            amounts[i].Location = new Point(8 + (i % 8) * 96, 6 + (i / 8) * 24);
            amounts[i].Size = new Size(90, 20);
            amounts[i].TabIndex = 100 + i;
            amounts[i].Properties.Mask.EditMask = "n";
            amounts[i].Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            amounts[i].EditValue = 0m;
            this.totalsPanel.Controls.Add(amounts[i]);
        }
        foreach (TextEdit shown in new TextEdit[] { this.grossEdit, this.taxBaseEdit, this.vatEdit, this.netEdit, this.netAmountEdit,
            this.balanceEdit, this.changeEdit, this.shortageEdit, this.differenceEdit, this.rateEdit })
        {
            shown.Properties.ReadOnly = true;
        }
        this.differenceLabel.Location = new Point(8 + 6 * 96, 6 + 3 * 24);
        this.shortageLabel.Location = new Point(8 + 7 * 96, 6 + 3 * 24);
        this.differenceLabel.Size = this.shortageLabel.Size = new Size(90, 20);
        this.totalsPanel.Controls.Add(this.differenceLabel);
        this.totalsPanel.Controls.Add(this.shortageLabel);
        this.totalsPanel.Dock = DockStyle.Bottom;
        this.totalsPanel.Height = 6 + ((amounts.Length + 7) / 8 + 1) * 24;

        // buttons down the right side, each captioned with its name
        SimpleButton[] buttons = { this.historyButton, this.exportButton, this.printButton, this.noteButton, this.addButton,
            this.editButton, this.editButton2, this.deleteButton, this.lineDeleteButton, this.postButton, this.findButton };
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].Location = new Point(6, 6 + i * 30);
            buttons[i].Size = new Size(100, 24);
            buttons[i].TabIndex = 200 + i;
            this.buttonPanel.Controls.Add(buttons[i]);
        }
        foreach (Control named in new Control[] { this.historyButton, this.exportButton, this.printButton, this.noteButton,
            this.addButton, this.editButton, this.editButton2, this.deleteButton, this.lineDeleteButton, this.postButton,
            this.findButton, this.pickButton, this.loadButton, this.offsetButton, this.currencyButton })
        {
            named.Text = named.Name;
        }
        this.buttonPanel.Dock = DockStyle.Right;
        this.buttonPanel.Width = 112;

        // the lines: the list tab holds the grid; the component tab shows the package components
        GridColumn[] columns = { this.editableColumn, new GridColumn(), new GridColumn(), new GridColumn(), new GridColumn(),
            new GridColumn(), new GridColumn(), new GridColumn(), new GridColumn(), new GridColumn(), new GridColumn() };
        int[] fields = { -1292764032, -1292782629, -1292803198, -1292763996, -1292764141, -1292874886, -1292875628, -1292875691,
            -1292875758, -1292790349, -1292875567 };
        for (int i = 0; i < columns.Length; i++)
        {
            columns[i].FieldName = StringResolver.Get(fields[i]);
            columns[i].Caption = columns[i].FieldName;
            columns[i].VisibleIndex = i;
        }
        columns[1].OptionsColumn.AllowEdit = false;
        columns[9].OptionsColumn.AllowEdit = false;
        columns[3].ColumnEdit = this.statusRepository;
        this.grid.RepositoryItems.AddRange(new RepositoryItem[] { this.statusRepository });
        this.gridView.Columns.AddRange(columns);
        this.gridView.GridControl = this.grid;
        this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.grid.MainView = this.gridView;
        this.grid.ViewCollection.AddRange(new BaseView[] { this.gridView });
        this.grid.Dock = DockStyle.Fill;
        this.grid.TabIndex = 50;
        this.listTab.Controls.Add(this.grid);
        this.aany.TabPages.Add(this.listTab);
        this.aany.TabPages.Add(this.componentTab);
        this.aany.Dock = DockStyle.Fill;
        this.aany.SelectedTabPage = this.listTab;

        // the view and note commands that no button carries: the form's right-click menu
        ContextMenuStrip commands = new ContextMenuStrip(this.components);
        EventHandler[] actions = { this.OpenSupplierView, this.OpenLedgerView, this.OpenAccountView, this.OpenStockView,
            this.OpenPriceView, this.OpenBudgetView, this.OpenInvoiceView, this.OpenOrderView,
            this.OpenReceiptView, this.OpenReturnView, this.OpenTransferView, this.OpenAdjustView, this.OpenCountView,
            this.OpenPaymentView, this.OpenDispatchView, this.OpenCreditView, this.OpenDebitView, this.OpenJournalView,
            this.OpenGeneralView, this.OpenSummaryView, this.OpenDetailView, this.OpenAuditView, this.OpenEmptyPageOne,
            this.OpenEmptyPageTwo, this.OpenEmptyPageThree, this.OpenEmptyPageFour, this.OpenEmptyPageFive,
            this.OpenSubLedgerView, this.OpenTaxView, this.OpenRegionView, this.OpenZoneView, this.OpenCostView,
            this.OpenProfitView, this.EditFirstNote, this.EditSecondNote, this.EditThirdNote, this.EditFourthNote,
            this.EditSourceCode, this.EditItemSelection, this.SaveRecord, this.SaveRecord2, this.SaveAllLines,
            this.OpenSelectionDialog, this.OpenVanHelp, this.RefreshItems, this.HandleSaveClick, this.HandleRefreshClick,
            this.ClearFilter, this.RecalculateAll, this.OnNoOpClicked, this.IgnoreEvent };
        foreach (EventHandler action in actions)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(action.Method.Name);
            item.Name = action.Method.Name;
            item.Click += action;
            commands.Items.Add(item);
        }
        this.ContextMenuStrip = commands;

        // handlers: the grid
        this.gridView.CellValueChanged += new CellValueChangedEventHandler(this.OnCellValueChanged);
        this.gridView.CellValueChanging += new CellValueChangedEventHandler(this.HandleCellValueChanged);
        this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.ValidateEditor);
        this.gridView.InitNewRow += new InitNewRowEventHandler(this.InitNewRow);
        this.gridView.ValidateRow += new ValidateRowEventHandler(this.ValidateRow);
        this.gridView.InvalidRowException += new InvalidRowExceptionEventHandler(this.HandleInvalidRow);
        this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
        this.gridView.RowUpdated += new RowObjectEventHandler(this.HandleRowObjectChanged);
        this.grid.KeyDown += new KeyEventHandler(this.HandleDeleteKey);
        this.grid.Enter += new EventHandler(this.OpenReportView);
        this.grid.Leave += new EventHandler(this.EnableKeyPreview);
        this.aany.SelectedPageChanged += new TabPageChangedEventHandler(this.HandleTabPageChanged);

        // the header
        this.numberEdit.KeyDown += new KeyEventHandler(this.HandleNextKeyDown);
        this.codeEdit.EditValueChanged += new EventHandler(this.HandleCodeChanged);
        this.accountLookup.EditValueChanged += new EventHandler(this.LoadItemDetails);
        this.accountLookup.KeyDown += new KeyEventHandler(this.HandleF3Key);
        this.accountLookup.Leave += new EventHandler(this.HandleLeave);
        this.pickButton.Click += new EventHandler(this.SelectItem);
        this.loadButton.Click += new EventHandler(this.LookupItemCode);
        this.findButton.Click += new EventHandler(this.LookupItemCode);
        this.modeCombo.EditValueChanged += new EventHandler(this.SaveAllLines);
        this.amountEdit.Leave += new EventHandler(this.ValidateUnitPrice);
        this.unitCombo.EditValueChanged += new EventHandler(this.ApplyUnitConversion);
        this.categoryLookUp.EditValueChanged += new EventHandler(this.HandleCategoryChanged);
        this.categoryLookUp.DoubleClick += new EventHandler(this.PickCategory);
        this.filterEdit.EditValueChanged += new EventHandler(this.HandleFilterChanged);
        this.currencyButton.Click += new EventHandler(this.OpenSelectionDialog);
        this.offsetButton.Click += new EventHandler(this.SaveRecord2);
        this.dueDateEdit.EditValueChanged += new EventHandler(this.UpdateDaysFromDate);
        this.lineCountSpin.EditValueChanged += new EventHandler(this.AddDaysToDate);
        this.aape.EditValueChanged += new EventHandler(this.OnTaxModeChanged);
        this.remarkMemo.KeyPress += new KeyPressEventHandler(this.OnKeyPress);

        // the footer
        this.quantityEdit.EditValueChanged += new EventHandler(this.CalculatePercentAmount);
        this.percentAmountEdit.Leave += new EventHandler(this.RecalculatePercent);
        this.totalEdit.EditValueChanged += new EventHandler(this.NormalizeAmount);
        this.rateEdit.EditValueChanged += new EventHandler(this.NormalizeRate);
        this.shippingEdit.EditValueChanged += new EventHandler(this.RefreshSummary);
        this.downPaymentEdit.EditValueChanged += new EventHandler(this.RefreshSummary);
        this.newPriceEdit.EditValueChanged += new EventHandler(this.ReloadAndMarkDirty);
        this.newPriceEdit.Leave += new EventHandler(this.ValidateNewPrice);
        this.paidEdit.EditValueChanged += new EventHandler(this.UpdateBalances);
        this.returnEdit.EditValueChanged += new EventHandler(this.UpdateBalances);
        this.priceEdit.EditValueChanged += new EventHandler(this.HandlePriceChanged);
        this.percentEdit.Leave += new EventHandler(this.HandleAddClick);

        // the buttons
        this.historyButton.Click += new EventHandler(this.OnCancelClicked);
        this.exportButton.Click += new EventHandler(this.OnSyncClicked);
        this.printButton.Click += new EventHandler(this.OnSaveClicked);
        this.noteButton.Click += new EventHandler(this.OpenItemNotes);
        this.addButton.Click += new EventHandler(this.HandleAddClick);
        this.editButton.Click += new EventHandler(this.OpenSelectedDetail);
        this.editButton2.Click += new EventHandler(this.OnEditClicked);
        this.deleteButton.Click += new EventHandler(this.OnDeleteClicked);
        this.lineDeleteButton.Click += new EventHandler(this.OnDeleteClicked);
        this.postButton.Click += new EventHandler(this.RecalculateSelectedRow);
        this.clockTimer.Interval = 1000;
        this.clockTimer.Tick += new EventHandler(this.UpdateClock);

        this.ClientSize = new Size(1000, 640);
        this.Controls.Add(this.aany);
        this.Controls.Add(this.totalsPanel);
        this.Controls.Add(this.buttonPanel);
        this.Controls.Add(this.headerPanel);
        this.KeyPreview = true;
        this.Name = "PricingForm";
        this.Text = StringResolver.Get(-1292035416);
        this.Load += new EventHandler(this.OnFormLoad);
        this.Shown += new EventHandler(this.HandleShown);
        this.KeyDown += new KeyEventHandler(this.HandleKeyDown);
        this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
        this.ResumeLayout(false);
    }

    /// <summary>The tax mode changed: the lines' taxes follow it.</summary>
    private void OnTaxModeChanged(object sender, EventArgs e)
    {
        this.RecalculateTotals();
    }
}
