using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

/// <summary>
/// What the inventory document's pieces use but none of them defines: its constructor (user, action
/// code: DialogRunner's shape), its state and its helpers under the names the pieces call them (the
/// pieces of the obfuscated dialect reach the same control or helper under a second name).
/// </summary>
public sealed partial class DocumentEntryForm
{
    // ---------------------------------------------------------------- the document and its state

    private DataHelper.EditMode editMode = DataHelper.EditMode.None;
    /// <summary>The document kind (the action code): StockIn/StockOut or Assembly/Disassembly.</summary>
    private string afty = string.Empty;
    private string accountType = string.Empty;
    /// <summary>The code of the document loaded.</summary>
    private string afua = string.Empty;
    private string documentCode = string.Empty;
    private string currentUser = string.Empty;
    private string documentType = string.Empty;
    private string secondaryTable = string.Empty;
    private string primaryQuery = string.Empty;
    private string savedCode = string.Empty;
    private string savedCategory = string.Empty;
    private string authorizationCode = string.Empty;
    private string lastCustomer = string.Empty;
    private string lastReference = string.Empty;
    private string limitSetting = string.Empty;
    private string aftt = string.Empty;
    private bool isDraft;
    private bool includeSummaries;
    private bool hasChanges;
    private bool pendingRefresh;
    private bool permissionContext;
    private bool pricingEnabled = true;
    private bool skipSave;
    /// <summary>Set while a line's component rows are being generated.</summary>
    private bool afts;
    /// <summary>False while fields are being filled, so change handlers skip reacting.</summary>
    private bool afve = true;
    private int entryCounter;
    private int maxRowNumber;

    // header values kept outside the controls
    private string afud = string.Empty;
    private string afue = string.Empty;
    private string afuf = string.Empty;
    private string afug = string.Empty;
    private string afui = string.Empty;
    private string afuk = string.Empty;
    private string aful = string.Empty;
    private string afum = string.Empty;
    private string afun = string.Empty;
    private string afup = string.Empty;
    private string afur = string.Empty;
    private string afus = string.Empty;
    private string approvedBy = string.Empty;
    private string createdBy = string.Empty;
    private string modifiedBy = string.Empty;
    private string postedBy = string.Empty;
    private string ledgerGroup = string.Empty;
    private string ledgerAccount = string.Empty;
    private string locationCode = string.Empty;
    private string locationName = string.Empty;
    private string warehouseCode = string.Empty;
    private string projectCode = string.Empty;
    private string paymentMethod = string.Empty;
    private string terminalId = string.Empty;
    private string extraField1 = string.Empty;
    private string extraField2 = string.Empty;
    private string extraField3 = string.Empty;
    private decimal afuc;
    private decimal afuy;
    private decimal afut;
    private decimal closingBalance;
    private decimal totalAmount;
    private decimal previousTotal;
    private decimal previousQuantity;
    private decimal savedInt;
    private decimal savedLet;
    private decimal savedNew;

    // the document's tables
    private DataTable detailsTable;
    private DataTable categoryTable;
    private DataTable linesTable;
    /// <summary>The product lines (header rows of the assembly).</summary>
    private DataTable aftl;
    /// <summary>The lines as they stand in the grid.</summary>
    private DataTable afto;

    // helpers
    private readonly Random randomSource = new Random();
    private readonly DataAccess dataAccess = new DataAccess(AppContext.CurrentUser);
    private readonly PriceCalculator priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    private readonly ComboBinder comboBinder = new ComboBinder(AppContext.CurrentUser);
    private readonly DetailSource itemLookup = new DetailSource(AppContext.CurrentUser);
    private readonly DataAccess2 mainBuffer = new DataAccess2();
    private readonly DataAccess2 detailPanel = new DataAccess2();
    private readonly DefaultOptions defaultOptions = new DefaultOptions();
    private readonly AccessChecker accessChecker = new AccessChecker();
    private CodeTracker codeTracker;
    private CodeTracker referenceTracker;
    private FormClock aftr;

    /// <summary>The second dialect's names of the helpers above.</summary>
    private ComboBinder aftd { get { return this.comboBinder; } }
    private PriceCalculator afth { get { return this.priceCalculator; } }
    private DefaultOptions afte { get { return this.defaultOptions; } }

    /// <summary>The second dialect's names of controls: the category's rate, the customer's info
    /// box, the refresh button and the footer bar.</summary>
    private TextEdit afxe { get { return this.priceEdit; } }
    private TextEdit rateEdit { get { return this.priceEdit; } }
    private MemoEdit afys { get { return this.infoMemo; } }
    private SimpleButton afwe { get { return this.refreshButton; } }
    private Panel afyn { get { return this.footerBar; } }

    /// <summary>Opens the form for the document kind; DialogRunner's shape (user, action code).</summary>
    public DocumentEntryForm(string userName, string actionCode)
    {
        this.InitializeComponent();
        this.currentUser = userName ?? string.Empty;
        this.afty = actionCode ?? string.Empty;
        this.accountType = this.afty;
        this.codeTracker = new CodeTracker(this.afty);
        this.referenceTracker = new CodeTracker(this.afty);
        this.aftr = new FormClock(this.components);
    }
}
