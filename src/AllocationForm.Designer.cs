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

/// <summary>
/// What AllocationForm's pieces use and none of them declares: the constructor, the fields and
/// controls, InitializeComponent with each handler attached to its control, the form's Load, the
/// two calls DialogRunner makes (zpu, zpt) and the small members the pieces call under names no
/// piece defines (the mode and its controls, clearing the form, the new line and allocation tables).
/// </summary>
public sealed partial class AllocationForm : XtraForm
{
    // ---- services the pieces call through these names
    private AccessChecker accessChecker;
    private DataAccess dataAccess;
    private PriceCalculator calculator;
    private DocumentValidator ledgerPoster;
    private CodeTracker itemUpdater;
    private ComboBinder lookupBinder;
    private DefaultOptions recordLoader;
    private DetailSource pictureLoader;
    /// <summary>The item that OnValidatingEditor found, until OnCellValueChanged copies it into the row.</summary>
    private DataAccess2 itemRecord = new DataAccess2();

    // ---- the document
    /// <summary>The edit mode: New (a blank document), Edit (a loaded one), View (after a save), None.</summary>
    private DataHelper.EditMode connection = DataHelper.EditMode.None;
    private DataHelper.EditMode3 editMode = DataHelper.EditMode3.Default;
    /// <summary>The document kind (DialogRunner's action code); it keys the numbering, the rights and the journal.</summary>
    private string accountCode = string.Empty;
    /// <summary>The number as it was loaded or last saved (the number to open, from the constructor).</summary>
    private string currentNumber = string.Empty;
    /// <summary>The rate type as it was loaded or last saved.</summary>
    private string departmentCode = string.Empty;
    private DateTime savedDate = DateTime.MinValue;
    /// <summary>The user who saves the document, stored with the header.</summary>
    private string userCode = string.Empty;

    /// <summary>The tables the pieces write the header, the lines and the numbers in use to; no piece names them.</summary>
    private string summaryJournal = "allocation_header";
    private string postingJournal = "allocation_line";
    private string historyJournal = "allocation_history";
    /// <summary>The ledger account the allocations are posted against.</summary>
    private string ledgerAccount = string.Empty;

    /// <summary>The authorization code an access check hands back; stored with the header.</summary>
    public string StatusMessage = string.Empty;
    /// <summary>False for the headless run (zpu): the lock check of the save lets everything pass.</summary>
    private bool moduleName = true;
    /// <summary>Access already granted: the headless run skips the edit-rights check.</summary>
    private bool isAuthorized
    {
        get { return !this.moduleName; }
    }
    /// <summary>The headless run (zpu/zpt): no dialogs, focus changes, audit entries or refreshes.</summary>
    private bool isClosing;
    /// <summary>The headless run reposts: loaded lines are marked for reposting and their postings rebuilt.</summary>
    private bool zkx;
    /// <summary>The headless run loads without taking the record lock.</summary>
    private bool zkz;
    private bool zla;
    private bool zjp;
    private int zjo;
    private decimal zld;
    private DateTime zkc;

    // header texts kept beside the editors
    private string paymentMode = string.Empty;
    private string discountText = string.Empty;
    private string rateMode = string.Empty;
    private string termsText = string.Empty;
    private string customerName = string.Empty;
    private string addressText = string.Empty;
    private string phoneText = string.Empty;
    private string emailText = string.Empty;
    private string taxText = string.Empty;
    private string noteText = string.Empty;
    private string contactText = string.Empty;
    private string reasonText = string.Empty;
    private decimal defaultUnitPrice;
    /// <summary>The allocated total of the loaded document; a positive one locks the header.</summary>
    private decimal discountAmount;
    private decimal itemsTotal;
    private decimal commissionTotal;
    private int entryCounter;
    private int journalSequence;
    private bool noteChanged;
    private bool newRowPending;
    private bool skipNextRefresh;
    private bool showAllItems;

    // the tables
    private DataTable entryTable;
    private DataTable itemsTable;
    private DataTable lookupTable;
    private DataTable lineTable;
    private DataTable summaryTable;

    // ---- controls
    private IContainer components;
    private Panel headerPanel;
    private Panel bottomPanel;
    private Panel sidePanel;
    private TextEdit codeEdit;
    private TextEdit codeEdit2;
    private DateEdit dateEdit;
    private LookUpEdit customerLookup;
    private ComboBoxEdit statusCombo;
    private ComboBoxEdit rateTypeCombo;
    private ComboBoxEdit modeCombo;
    private TextEdit nameEdit;
    private TextEdit amountEdit;
    private TextEdit amountEdit2;
    private MemoEdit notesEdit;
    private MemoEdit remarkEdit;
    private TextEdit subtotalEdit;
    private TextEdit quantityEdit;
    private TextEdit discountEdit;
    private TextEdit netEdit;
    private TextEdit taxAmountEdit;
    private TextEdit shippingEdit;
    private TextEdit payableEdit;
    private TextEdit paidEdit;
    private TextEdit advanceEdit;
    private TextEdit changeEdit;
    private MemoEdit memoBox;
    private PictureEdit photoBox;
    private LabelControl infoLabel;
    private LabelControl timeLabel;
    private GridControl itemsGrid;
    private GridView gridView;
    private GridColumn allowEditColumn;
    private GridColumn nameColumn;
    private GridColumn quantityColumn;
    private GridColumn unitColumn;
    private GridColumn priceColumn;
    private GridColumn discountColumn;
    private GridColumn anchorColumn;
    private GridColumn extraColumn;
    private GridColumn taxColumn;
    private RepositoryItemComboBox comboRepository;
    private SimpleButton customerButton;
    private SimpleButton lookupButton;
    private SimpleButton importButton;
    private SimpleButton addressButton;
    private SimpleButton phoneButton;
    private SimpleButton emailButton;
    private SimpleButton taxButton;
    private SimpleButton contactButton;
    private SimpleButton reasonButton;
    private SimpleButton noteTextButton;
    private SimpleButton discountButton;
    private SimpleButton allocateButton;
    private SimpleButton newButton;
    private SimpleButton reloadButton;
    private SimpleButton saveButton;
    private SimpleButton actionButton;
    private SimpleButton deleteButton;
    private SimpleButton noteButton;
    private SimpleButton recalculateButton;
    private SimpleButton refreshButton;
    private SimpleButton reloadLinesButton;
    private SimpleButton helpButton;
    private SimpleButton closeButton;
    private Timer clockTimer;

    /// <summary>The document's date: LoadDocument and PostJournal name the date editor so.</summary>
    private DateEdit zlp
    {
        get { return this.dateEdit; }
    }

    /// <summary>The payment editor the save's payment checks put the focus on: the amount paid.</summary>
    private TextEdit paymentEdit
    {
        get { return this.paidEdit; }
    }

    /// <summary>
    /// The document with this number, of this kind (DialogRunner's user and action code arguments);
    /// an empty number opens the form blank, ready for New.
    /// </summary>
    public AllocationForm(string documentNumber, string kind)
    {
        this.InitializeComponent();
        this.currentNumber = documentNumber ?? string.Empty;
        this.accountCode = kind ?? string.Empty;
        this.userCode = AppSettings.UserName;
        this.ledgerAccount = DefaultOptions.aeym(AccountTypes.acez(this.accountCode));
        this.accessChecker = new AccessChecker();
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.calculator = new PriceCalculator(AppContext.CurrentUser);
        this.ledgerPoster = new DocumentValidator();
        this.itemUpdater = new CodeTracker(this.accountCode);
        this.lookupBinder = new ComboBinder(AppContext.CurrentUser);
        this.recordLoader = new DefaultOptions();
        this.pictureLoader = new DetailSource(AppContext.CurrentUser);
    }

    /// <summary>
    /// Fills the lists, empties the form and, when a number was given, loads that document (it
    /// then stands in Edit); without one the form waits for New.
    /// </summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
        this.lookupBinder.FillLookup(this.customerLookup, StringResolver.sen(-1292802915));
        this.ClearInputs();
        this.connection = DataHelper.EditMode.None;
        if (this.currentNumber.Length > 0)
        {
            this.LoadDocument(this.currentNumber);
        }
        this.SetControlState();
        if (!this.isClosing)
        {
            this.clockTimer.Start();
        }
    }

    /// <summary>
    /// DialogRunner's first call: the document is loaded for a headless repost, without access
    /// checks, the record lock or dialogs.
    /// </summary>
    public void zpu()
    {
        this.moduleName = false;
        this.isClosing = true;
        this.zkx = true;
        this.zkz = true;
        this.OnFormLoad(null, null);
    }

    /// <summary>DialogRunner's second call: saves the loaded document silently; the result of SaveRecord.</summary>
    public int zpt(out string message)
    {
        message = string.Empty;
        this.connection = DataHelper.EditMode.Edit;
        this.isClosing = true;
        return this.SaveRecord(false, out message);
    }

    /// <summary>
    /// Sets which buttons work and whether the document can be changed, for the current mode: New
    /// and Edit can be saved and changed; View and None only start a new one or close.
    /// </summary>
    private void SetControlState()
    {
        bool open = this.connection == DataHelper.EditMode.New || this.connection == DataHelper.EditMode.Edit;
        this.newButton.Enabled = !open;
        this.reloadButton.Enabled = open;
        this.saveButton.Enabled = open;
        this.noteButton.Enabled = this.currentNumber.Length > 0;
        this.deleteButton.Enabled = open;
        this.itemsGrid.Enabled = open;
        this.codeEdit.Properties.ReadOnly = !open;
        this.dateEdit.Enabled = open;
        this.customerButton.Enabled = open;
        this.importButton.Enabled = open;
        this.lookupButton.Enabled = open;
        DataHelper.SetFormTitle(this, (int)this.connection, this.connection.ToString(), StringResolver.sen(-1292193941), this.codeEdit.Text);
    }

    private void UpdateControlStates() { this.SetControlState(); }

    /// <summary>A value of the document changed: a document in View becomes Edit again, so it can be saved.</summary>
    private void zqd()
    {
        if (this.connection == DataHelper.EditMode.View)
        {
            this.connection = DataHelper.EditMode.Edit;
            this.SetControlState();
        }
    }

    private void RefreshLines() { this.zqd(); }

    private void UpdateInfoPanel() { this.zqd(); }

    private void ReloadItems() { this.zqd(); }

    /// <summary>
    /// While a new line is begun from its item code, the other cells take the focus only when the
    /// matching setting keeps them focusable.
    /// </summary>
    private void PrepareNewRow(bool allow)
    {
        this.allowEditColumn.OptionsColumn.AllowFocus = AppSettings.ajqb || allow;
        this.nameColumn.OptionsColumn.AllowFocus = AppSettings.ajqc || allow;
        this.priceColumn.OptionsColumn.AllowFocus = AppSettings.ajqd || allow;
        this.quantityColumn.OptionsColumn.AllowFocus = AppSettings.ajqe || allow;
        this.anchorColumn.OptionsColumn.AllowFocus = AppSettings.ajqf || allow;
    }

    private void UpdateSummary(bool allow) { this.PrepareNewRow(allow); }

    /// <summary>
    /// Empties the editors and header texts and starts new line, item, tax and allocation tables;
    /// the number shows the placeholder until the save draws the real one.
    /// </summary>
    private void ClearInputs()
    {
        this.codeEdit.EditValue = StringResolver.sen(-1292802568);
        this.codeEdit2.EditValue = string.Empty;
        this.nameEdit.EditValue = string.Empty;
        this.notesEdit.EditValue = string.Empty;
        this.remarkEdit.EditValue = string.Empty;
        this.memoBox.Text = string.Empty;
        this.customerLookup.EditValue = string.Empty;
        this.statusCombo.EditValue = null;
        this.rateTypeCombo.EditValue = string.Empty;
        this.modeCombo.EditValue = string.Empty;
        this.dateEdit.EditValue = this.dateEdit.Properties.ReadOnly ? this.calculator.GetServerTime() : DateTime.Now;
        foreach (TextEdit number in new TextEdit[] { this.amountEdit, this.subtotalEdit, this.quantityEdit, this.discountEdit,
            this.netEdit, this.taxAmountEdit, this.shippingEdit, this.payableEdit, this.paidEdit, this.advanceEdit, this.changeEdit })
        {
            number.EditValue = 0m;
        }
        this.amountEdit2.EditValue = 1m;
        this.paymentMode = this.discountText = this.rateMode = this.termsText = this.customerName = string.Empty;
        this.addressText = this.phoneText = this.emailText = this.taxText = this.noteText = this.contactText = this.reasonText = string.Empty;
        this.departmentCode = string.Empty;
        this.defaultUnitPrice = this.discountAmount = this.itemsTotal = this.commissionTotal = this.zld = 0m;
        this.entryCounter = this.journalSequence = this.zjo = 0;
        this.noteChanged = this.newRowPending = this.skipNextRefresh = false;
        this.zpv();
        this.zpw();
        this.zpx();
        this.zpy();
        this.summaryTable = new DataTable();
        LineFormLayout.AddColumns(this.summaryTable, typeof(string), -1292165310);
        LineFormLayout.AddColumns(this.summaryTable, typeof(decimal), -1292127650);
        this.itemsGrid.DataSource = this.entryTable;
        this.saveButton.Enabled = true;
        this.rateTypeCombo.Enabled = true;
        this.customerLookup.Properties.ReadOnly = false;
        this.amountEdit2.Properties.ReadOnly = false;
        this.statusCombo.Properties.ReadOnly = false;
    }

    /// <summary>A new line table: the columns the grid shows and RebuildGrid, AddLookupLine and the save read.</summary>
    private void zpv()
    {
        this.entryTable = new DataTable(StringResolver.sen(-1292789348));
        LineFormLayout.AddColumns(this.entryTable, typeof(string), -1292813052, -1292789343, -1292658103, -1292819850);
        LineFormLayout.AddColumns(this.entryTable, typeof(int), -1292803230);
        LineFormLayout.AddColumns(this.entryTable, typeof(string), -1292764032, -1292782629, -1292801657, -1292763991);
        LineFormLayout.AddColumns(this.entryTable, typeof(decimal), -1292803198, -1292202819);
        LineFormLayout.AddColumns(this.entryTable, typeof(string), -1292763996);
        LineFormLayout.AddColumns(this.entryTable, typeof(decimal), -1292764141, -1292874886, -1292790349, -1292875567);
        LineFormLayout.AddColumns(this.entryTable, typeof(string), -1292202913, -1292149384, -1292219442, -1292764251, -1292825454);
        LineFormLayout.AddColumns(this.entryTable, typeof(decimal), -1292725084);
        LineFormLayout.AddColumns(this.entryTable, typeof(string), -1292127566);
        LineFormLayout.AddColumns(this.entryTable, typeof(decimal), -1292194179);
        LineFormLayout.AddColumns(this.entryTable, typeof(string), -1292194294);
        LineFormLayout.AddColumns(this.entryTable, typeof(decimal), -1292194277, -1292127633, -1292127617, -1292202894, -1292127650);
        // a typed line's loaded quantity is 0 (a loaded line takes its own): the line delete reads it as a number
        this.entryTable.Columns[StringResolver.sen(-1292127617)].DefaultValue = 0m;
        LineFormLayout.AddColumns(this.entryTable, typeof(DateTime), -1292744732);
        LineFormLayout.AddColumns(this.entryTable, typeof(string), -1292660283, -1292745024);
        LineFormLayout.AddColumns(this.entryTable, typeof(decimal), -1292203008, -1292534219);
        this.entryCounter = 0;
    }

    /// <summary>A new table of the lines' tax rows (LoadTaxLines).</summary>
    private void zpw()
    {
        this.lookupTable = new DataTable(StringResolver.sen(-1292638781));
        LineFormLayout.AddColumns(this.lookupTable, typeof(string), -1292813052, -1292194248, -1292193834, -1292789343, -1292764032,
            -1292149093);
        LineFormLayout.AddColumns(this.lookupTable, typeof(decimal), -1292764141);
        LineFormLayout.AddColumns(this.lookupTable, typeof(string), -1292193831);
    }

    /// <summary>A new table of the lines' item rows (LoadLines).</summary>
    private void zpx()
    {
        this.itemsTable = new DataTable(StringResolver.sen(-1292638781));
        LineFormLayout.AddColumns(this.itemsTable, typeof(string), -1292813052, -1292149384, -1292789343, -1292764032, -1292149093,
            -1292193815, -1292234194);
        LineFormLayout.AddColumns(this.itemsTable, typeof(decimal), -1292764141);
    }

    /// <summary>A new allocation table (LoadBalances): account, amount and the amount as loaded.</summary>
    private void zpy()
    {
        this.lineTable = new DataTable(StringResolver.sen(-1292184756));
        LineFormLayout.AddColumns(this.lineTable, typeof(string), -1292165310);
        LineFormLayout.AddColumns(this.lineTable, typeof(decimal), -1292165291, -1292165277);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.headerPanel = new Panel();
        this.bottomPanel = new Panel();
        this.sidePanel = new Panel();
        this.codeEdit = new TextEdit();
        this.codeEdit2 = new TextEdit();
        this.dateEdit = new DateEdit();
        this.customerLookup = new LookUpEdit();
        this.statusCombo = new ComboBoxEdit();
        this.rateTypeCombo = new ComboBoxEdit();
        this.modeCombo = new ComboBoxEdit();
        this.nameEdit = new TextEdit();
        this.amountEdit = new TextEdit();
        this.amountEdit2 = new TextEdit();
        this.notesEdit = new MemoEdit();
        this.remarkEdit = new MemoEdit();
        this.subtotalEdit = new TextEdit();
        this.quantityEdit = new TextEdit();
        this.discountEdit = new TextEdit();
        this.netEdit = new TextEdit();
        this.taxAmountEdit = new TextEdit();
        this.shippingEdit = new TextEdit();
        this.payableEdit = new TextEdit();
        this.paidEdit = new TextEdit();
        this.advanceEdit = new TextEdit();
        this.changeEdit = new TextEdit();
        this.memoBox = new MemoEdit();
        this.photoBox = new PictureEdit();
        this.infoLabel = new LabelControl();
        this.timeLabel = new LabelControl();
        this.itemsGrid = new GridControl();
        this.gridView = new GridView();
        this.allowEditColumn = new GridColumn();
        this.nameColumn = new GridColumn();
        this.quantityColumn = new GridColumn();
        this.unitColumn = new GridColumn();
        this.priceColumn = new GridColumn();
        this.discountColumn = new GridColumn();
        this.anchorColumn = new GridColumn();
        this.extraColumn = new GridColumn();
        this.taxColumn = new GridColumn();
        this.comboRepository = new RepositoryItemComboBox();
        this.customerButton = new SimpleButton();
        this.lookupButton = new SimpleButton();
        this.importButton = new SimpleButton();
        this.addressButton = new SimpleButton();
        this.phoneButton = new SimpleButton();
        this.emailButton = new SimpleButton();
        this.taxButton = new SimpleButton();
        this.contactButton = new SimpleButton();
        this.reasonButton = new SimpleButton();
        this.noteTextButton = new SimpleButton();
        this.discountButton = new SimpleButton();
        this.allocateButton = new SimpleButton();
        this.newButton = new SimpleButton();
        this.reloadButton = new SimpleButton();
        this.saveButton = new SimpleButton();
        this.actionButton = new SimpleButton();
        this.deleteButton = new SimpleButton();
        this.noteButton = new SimpleButton();
        this.recalculateButton = new SimpleButton();
        this.refreshButton = new SimpleButton();
        this.reloadLinesButton = new SimpleButton();
        this.helpButton = new SimpleButton();
        this.closeButton = new SimpleButton();
        this.clockTimer = new Timer(this.components);
        this.SuspendLayout();

        // header: the document's editors in three columns, each named by its tip
        Control[] header = { this.codeEdit, this.dateEdit, this.customerLookup, this.customerButton, this.nameEdit,
            this.lookupButton, this.statusCombo, this.amountEdit2, this.rateTypeCombo, this.codeEdit2, this.modeCombo,
            this.amountEdit, this.importButton, this.discountButton, this.addressButton, this.phoneButton, this.emailButton,
            this.taxButton, this.contactButton, this.reasonButton, this.noteTextButton };
        string[] tips = { "codeEdit", "dateEdit", "customerLookup", "Customer...", "nameEdit", "Look up...", "statusCombo",
            "amountEdit2", "rateTypeCombo", "codeEdit2", "modeCombo", "amountEdit", "Import...", "Discount...", "Address...",
            "Phone...", "Email...", "Tax...", "Contact...", "Reason...", "Note..." };
        this.headerPanel.Height = LineFormLayout.PlaceInRows(this.headerPanel, header, tips, 3, 188);
        this.notesEdit.Location = new Point(600, 8);
        this.notesEdit.Size = new Size(180, 60);
        this.remarkEdit.Location = new Point(600, 72);
        this.remarkEdit.Size = new Size(180, 60);
        this.photoBox.Location = new Point(788, 8);
        this.photoBox.Size = new Size(96, 96);
        this.infoLabel.Location = new Point(788, 108);
        this.infoLabel.Size = new Size(96, 40);
        this.timeLabel.Location = new Point(600, 140);
        this.timeLabel.Size = new Size(180, 20);
        this.headerPanel.Controls.AddRange(new Control[] { this.notesEdit, this.remarkEdit, this.photoBox, this.infoLabel, this.timeLabel });
        this.headerPanel.Dock = DockStyle.Top;
        this.amountEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.amountEdit2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;

        // side panel: the totals and the payment split, one under another
        TextEdit[] totals = { this.subtotalEdit, this.quantityEdit, this.discountEdit, this.netEdit, this.taxAmountEdit,
            this.shippingEdit, this.payableEdit, this.paidEdit, this.advanceEdit, this.changeEdit };
        string[] totalNames = { "subtotalEdit", "quantityEdit", "discountEdit", "netEdit", "taxAmountEdit", "shippingEdit",
            "payableEdit", "paidEdit", "advanceEdit", "changeEdit" };
        LineFormLayout.PlaceTotals(this.sidePanel, totals, totalNames);
        this.subtotalEdit.Properties.ReadOnly = true;
        this.quantityEdit.Properties.ReadOnly = true;
        this.taxAmountEdit.Properties.ReadOnly = true;
        this.payableEdit.Properties.ReadOnly = true;
        this.changeEdit.Properties.ReadOnly = true;
        this.allocateButton.Location = new Point(8, 8 + totals.Length * 26);
        this.allocateButton.Size = new Size(160, 24);
        this.allocateButton.Text = "Allocate...";
        this.sidePanel.Controls.Add(this.allocateButton);
        this.sidePanel.Dock = DockStyle.Right;
        this.sidePanel.Width = 176;

        // bottom: the customer memo and the buttons
        this.memoBox.Location = new Point(8, 6);
        this.memoBox.Size = new Size(300, 48);
        this.memoBox.Properties.ReadOnly = true;
        this.bottomPanel.Controls.Add(this.memoBox);
        SimpleButton[] buttons = { this.newButton, this.reloadButton, this.saveButton, this.actionButton, this.deleteButton,
            this.noteButton, this.recalculateButton, this.refreshButton, this.reloadLinesButton, this.helpButton, this.closeButton };
        string[] captions = { "New (F9)", "Save (F11)", "Void (F12)", "Details...", "Delete line", "Notes (Ctrl+P)",
            "Recalculate", "Refresh", "Totals", "Help", "Close" };
        LineFormLayout.PlaceButtons(this.bottomPanel, buttons, captions, 58);
        this.bottomPanel.Dock = DockStyle.Bottom;
        this.bottomPanel.Height = 88;

        // the lines; the tax column (extraColumn) shows only in the first tax mode
        GridColumn[] columns = { this.allowEditColumn, this.nameColumn, this.quantityColumn, this.unitColumn, this.priceColumn,
            this.discountColumn, this.anchorColumn, this.extraColumn, this.taxColumn };
        LineFormLayout.SetUpLines(this.itemsGrid, this.gridView, columns, this.comboRepository);
        this.itemsGrid.Name = "itemsGrid";

        // handlers: the grid
        this.gridView.CellValueChanged += new CellValueChangedEventHandler(this.OnCellValueChanged);
        this.gridView.CellValueChanging += new CellValueChangedEventHandler(this.OnLineCellValueChanged);
        this.gridView.InvalidRowException += new InvalidRowExceptionEventHandler(this.HandleInvalidRow);
        this.gridView.ValidateRow += new ValidateRowEventHandler(this.ValidateRow);
        this.gridView.InitNewRow += new InitNewRowEventHandler(this.OnInitNewRow);
        this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnValidatingEditor);
        this.gridView.RowUpdated += new RowObjectEventHandler(this.OnRowUpdated);
        this.gridView.PopupMenuShowing += new PopupMenuShowingEventHandler(this.OnPopupMenuShowing);
        this.gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
        this.gridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.OnCustomRowCellEdit);
        this.gridView.RowCellClick += new RowCellClickEventHandler(this.OnRowCellClick);
        this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
        this.itemsGrid.KeyDown += new KeyEventHandler(this.OnGridKeyDown);
        this.itemsGrid.Enter += new EventHandler(this.OnMenuCommand7Click);
        this.itemsGrid.Leave += new EventHandler(this.OnKeyPreviewEnable);

        // the header editors: a hint on entering (the OnMenuCommand handlers), their changes
        this.codeEdit.Enter += new EventHandler(this.OnMenuCommand1Click);
        this.codeEdit.Leave += new EventHandler(this.OnClearCommand1Click);
        this.codeEdit.TextChanged += new EventHandler(this.RefreshOnTextChange);
        this.codeEdit.Validating += new CancelEventHandler(this.OnEditorValidating);
        this.dateEdit.Enter += new EventHandler(this.OnMenuCommand2Click);
        this.dateEdit.Leave += new EventHandler(this.OnClearCommand2Click);
        this.dateEdit.EditValueChanged += new EventHandler(this.RefreshOnSelectionChange);
        this.customerLookup.Enter += new EventHandler(this.OnMenuCommand3Click);
        this.customerLookup.Leave += new EventHandler(this.OnClearCommand3Click);
        this.customerLookup.EditValueChanged += new EventHandler(this.LoadRecordFields);
        this.customerLookup.EditValueChanged += new EventHandler(this.OnCustomerChanged);
        this.customerButton.Click += new EventHandler(this.OpenSelectionDialog);
        this.customerButton.Enter += new EventHandler(this.OnMenuCommand4Click);
        this.nameEdit.Enter += new EventHandler(this.OnMenuCommand5Click);
        this.nameEdit.Leave += new EventHandler(this.RefreshOnLeave);
        this.nameEdit.TextChanged += new EventHandler(this.OnSearchTextChanged);
        this.lookupButton.Click += new EventHandler(this.OnLookupCustomerClick);
        this.lookupButton.Enter += new EventHandler(this.OnMenuCommand6Click);
        this.statusCombo.Enter += new EventHandler(this.OnMenuCommand8Click);
        this.statusCombo.Leave += new EventHandler(this.OnClearCommand4Click);
        this.statusCombo.EditValueChanged += new EventHandler(this.ParseAndApplyRate);
        this.amountEdit2.Enter += new EventHandler(this.OnMenuCommand9Click);
        this.amountEdit2.Leave += new EventHandler(this.EnsureMinimumQuantity);
        this.rateTypeCombo.Enter += new EventHandler(this.OnMenuCommand10Click);
        this.rateTypeCombo.Leave += new EventHandler(this.RefreshOnToggle);
        this.rateTypeCombo.EditValueChanged += new EventHandler(this.ResetAndRefresh);
        this.codeEdit2.Enter += new EventHandler(this.OnMenuCommand12Click);
        this.codeEdit2.EditValueChanged += new EventHandler(this.RefreshOnChange);
        this.modeCombo.Enter += new EventHandler(this.OnMenuCommand13Click);
        this.modeCombo.EditValueChanged += new EventHandler(this.OnTypeChanged);
        this.amountEdit.Enter += new EventHandler(this.OnMenuCommand14Click);
        this.amountEdit.Leave += new EventHandler(this.ClampLineAmountAndRefresh);
        this.amountEdit.DoubleClick += new EventHandler(this.OnAmountChanged);
        this.discountButton.Click += new EventHandler(this.OnMenuCommand15Click);
        this.importButton.Click += new EventHandler(this.OnImportClick);
        this.importButton.Enter += new EventHandler(this.OnMenuCommand16Click);
        this.addressButton.Click += new EventHandler(this.OnEditAddressClick);
        this.phoneButton.Click += new EventHandler(this.OnEditPhoneClick);
        this.emailButton.Click += new EventHandler(this.OnEditEmailClick);
        this.taxButton.Click += new EventHandler(this.OnEditTaxClick);
        this.contactButton.Click += new EventHandler(this.OnEditContactClick);
        this.reasonButton.Click += new EventHandler(this.OnEditReasonClick);
        this.noteTextButton.Click += new EventHandler(this.OnNoteClick);
        this.notesEdit.Enter += new EventHandler(this.OnMenuCommand7Click);
        this.notesEdit.Leave += new EventHandler(this.OnKeyPreviewEnable);
        this.notesEdit.EditValueChanged += new EventHandler(this.RefreshOnEdit);
        this.remarkEdit.Enter += new EventHandler(this.OnMenuCommand11Click);
        this.remarkEdit.Leave += new EventHandler(this.OnKeyPreviewEnable);
        this.remarkEdit.EditValueChanged += new EventHandler(this.RefreshSummary);

        // the totals
        this.subtotalEdit.Enter += new EventHandler(this.OnMenuCommand17Click);
        this.discountEdit.Enter += new EventHandler(this.OnMenuCommand18Click);
        this.discountEdit.EditValueChanged += new EventHandler(this.RefreshAll);
        this.netEdit.Enter += new EventHandler(this.OnMenuCommand19Click);
        this.netEdit.EditValueChanged += new EventHandler(this.RefreshUnlessSuppressed);
        this.taxAmountEdit.EditValueChanged += new EventHandler(this.NoOpChanged);
        this.shippingEdit.Enter += new EventHandler(this.OnMenuCommand20Click);
        this.shippingEdit.Leave += new EventHandler(this.ClampTotalDiscountEdit);
        this.payableEdit.EditValueChanged += new EventHandler(this.OnEmptyHandler);
        this.paidEdit.Enter += new EventHandler(this.OnMenuCommand21Click);
        this.paidEdit.Leave += new EventHandler(this.OnClearCommand5Click);
        this.paidEdit.EditValueChanged += new EventHandler(this.RefreshAll);
        this.paidEdit.KeyDown += new KeyEventHandler(this.OnPageDownKey);
        this.advanceEdit.Enter += new EventHandler(this.OnMenuCommand22Click);
        this.advanceEdit.EditValueChanged += new EventHandler(this.MarkDirtyAndRefresh);
        this.changeEdit.Enter += new EventHandler(this.OnMenuCommand23Click);
        this.changeEdit.EditValueChanged += new EventHandler(this.HandleNoAction);
        this.allocateButton.Click += new EventHandler(this.OnSaveItemClick);

        // the buttons
        this.newButton.Click += new EventHandler(this.ResetEntry);
        this.newButton.Enter += new EventHandler(this.OnMenuCommand24Click);
        this.reloadButton.Click += new EventHandler(this.ReloadData);
        this.reloadButton.Enter += new EventHandler(this.OnMenuCommand25Click);
        this.saveButton.Click += new EventHandler(this.OnSaveClicked);
        this.saveButton.Enter += new EventHandler(this.OnMenuCommand26Click);
        this.actionButton.Click += new EventHandler(this.OpenEditDialog);
        this.deleteButton.Click += new EventHandler(this.DeleteSelectedRow);
        this.noteButton.Click += new EventHandler(this.OpenNoteEditor);
        this.noteButton.Enter += new EventHandler(this.OnMenuCommand27Click);
        this.recalculateButton.Click += new EventHandler(this.OnRecalculateClick);
        this.refreshButton.Click += new EventHandler(this.OnRefreshClick);
        this.reloadLinesButton.Click += new EventHandler(this.OnReloadClick);
        this.helpButton.Click += new EventHandler(this.OpenHelpTopic);
        this.helpButton.Enter += new EventHandler(this.OnMenuCommand28Click);
        this.closeButton.Click += new EventHandler(this.OnCloseClicked);
        this.closeButton.Enter += new EventHandler(this.OnMenuCommand29Click);
        this.clockTimer.Interval = 1000;
        this.clockTimer.Tick += new EventHandler(this.ShowCurrentTime);

        this.ClientSize = new Size(980, 620);
        this.Controls.Add(this.itemsGrid);
        this.Controls.Add(this.sidePanel);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.headerPanel);
        this.KeyPreview = true;
        this.Name = "AllocationForm";
        this.Text = StringResolver.sen(-1292193941);
        this.Load += new EventHandler(this.OnFormLoad);
        this.KeyDown += new KeyEventHandler(this.HandleKeyShortcuts);
        this.FormClosing += new FormClosingEventHandler(this.ConfirmFormClosing);
        this.Activated += new EventHandler(this.OnFormActivated);
        this.Resize += new EventHandler(this.OnFormResize);
        this.ResumeLayout(false);
    }
}
