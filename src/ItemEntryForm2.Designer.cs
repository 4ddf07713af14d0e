using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// What ItemEntryForm2's five pieces use and none of them declares: the constructor of
/// DialogRunner's shape, the fields and controls, InitializeComponent with the handlers attached,
/// and DialogRunner's headless load and save.
/// </summary>
public sealed partial class ItemEntryForm2 : XtraForm
{
    // ---- services the pieces call through these names
    private ComboBinder auditLogger;
    private DocumentValidator balancePoster = new DocumentValidator();
    private PriceCalculator calculator;
    private DataAccess dataAccess;
    private DataAccess2 itemData = new DataAccess2();
    private DefaultOptions journalWriter = new DefaultOptions();
    private AccessChecker licenseGuard = new AccessChecker();
    private DetailSource setupRepository;
    private CodeTracker stockUpdater;

    // ---- the document
    private string userName = string.Empty;
    private DataHelper.EditMode editMode = DataHelper.EditMode.None;
    private DataHelper.EditMode3 saveStage = DataHelper.EditMode3.View;
    private bool auditSuppressed;
    private bool reloadRequested;
    private bool skipAudit;
    private bool depositPending;
    private bool hasChanged;
    private bool showDetailsOnValidate;
    private string actionCode = string.Empty;
    /// <summary>Whether the branch-level access check (AccessChecker2) applies: off in DialogRunner's headless pass.</summary>
    private bool moduleKey = true;
    private string searchKey = string.Empty;
    private string licenseStatus = string.Empty;
    private string branchCode = string.Empty;
    private string branchCode2 = string.Empty;
    private string warehouseCode = string.Empty;
    private string currencyCode = string.Empty;
    private string fallbackUnit = string.Empty;
    private string calcMethod = string.Empty;
    private string accountCode = string.Empty;
    private string accountName = string.Empty;
    private string creditAccount = string.Empty;
    private string debitAccount = string.Empty;
    private string archiveTable = string.Empty;
    private string roundingAccount = string.Empty;
    private string linkedReference = string.Empty;
    private string referenceOne = string.Empty;
    private string referenceTwo = string.Empty;
    private string customerKey = string.Empty;
    private string statusText = string.Empty;
    private string addressLine = string.Empty;
    private string bankName = string.Empty;
    private string cityName = string.Empty;
    private string contactName = string.Empty;
    private string emailAddress = string.Empty;
    private string faxNumber = string.Empty;
    private string phoneNumber = string.Empty;
    private string postalCode = string.Empty;
    private string payeeCity = string.Empty;
    private string payeeFax = string.Empty;
    private string payeeName = string.Empty;
    private string payeePhone = string.Empty;
    private string supplierCity = string.Empty;
    private string supplierFax = string.Empty;
    private string supplierName = string.Empty;
    private string supplierPhone = string.Empty;
    private decimal defaultPrice;
    private string priceLevel = string.Empty;
    private decimal balanceAmount;
    private decimal receivedAmount;
    private decimal deductedTotal;
    private decimal discountOne;
    private decimal discountTwo;
    private decimal discountThree;
    private decimal discountFour;
    private decimal baseOne;
    private decimal baseTwo;
    private decimal baseThree;
    private decimal baseFour;
    private int modeOne;
    private int modeTwo;
    private int modeThree;
    private int modeFour;
    private int typeOne;
    private int typeTwo;
    private int typeThree;
    private int typeFour;
    private int sequenceNumber;
    private int lineCounter;
    private DateTime transactionDateValue;
    private DataTable detailsTable;
    private DataTable entriesTable;
    private DataTable pendingTable;
    private DataTable pendingTable2;
    private DataTable rowsTable;
    private DataTable totalsTable;

    // ---- controls
    private IContainer components;
    private TextEdit codeEdit;
    private TextEdit codeEdit2;
    private DateEdit transactionDate;
    private LookUpEdit customerLookUp;
    private LookUpEdit supplierLookUp;
    private ComboBoxEdit categoryCombo;
    private ComboBoxEdit typeCombo;
    private ComboBoxEdit modeCombo;
    private TextEdit adjustmentEdit;
    private TextEdit amountEdit;
    private TextEdit balanceEdit;
    private TextEdit chargeEdit;
    private TextEdit discountEdit;
    private TextEdit extraEdit;
    private TextEdit noteEdit;
    private TextEdit paidEdit;
    private TextEdit paymentEdit;
    private TextEdit percentAmountEdit;
    private TextEdit rateEdit;
    private TextEdit receiptEdit;
    private TextEdit remarkEdit;
    private TextEdit taxEdit;
    private TextEdit totalEdit;
    private TextEdit userEdit;
    private GridControl itemGrid;
    private GridView gridView;
    private GridColumn amountColumn;
    private RepositoryItemComboBox comboRepository;
    private PictureEdit previewPicture;
    private LabelControl statusLabel;
    private LabelControl infoLabel;
    private LabelControl clockLabel;
    private Panel sidePanel;
    private SimpleButton generateButton;
    private SimpleButton saveButton;
    private SimpleButton cancelButton;
    private SimpleButton confirmButton;
    private SimpleButton actionButton;
    private SimpleButton documentButton;

    /// <summary>The document entry for the user and the action code DialogRunner passes.</summary>
    public ItemEntryForm2(string userName, string actionCode)
    {
        this.InitializeComponent();
        this.userName = userName ?? string.Empty;
        this.actionCode = actionCode ?? string.Empty;
        this.auditLogger = new ComboBinder(AppContext.CurrentUser);
        this.calculator = new PriceCalculator(AppContext.CurrentUser);
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.setupRepository = new DetailSource(AppContext.CurrentUser);
        this.stockUpdater = new CodeTracker(this.actionCode);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.codeEdit = new TextEdit();
        this.codeEdit2 = new TextEdit();
        this.transactionDate = new DateEdit();
        this.customerLookUp = new LookUpEdit();
        this.supplierLookUp = new LookUpEdit();
        this.categoryCombo = new ComboBoxEdit();
        this.typeCombo = new ComboBoxEdit();
        this.modeCombo = new ComboBoxEdit();
        this.adjustmentEdit = new TextEdit();
        this.amountEdit = new TextEdit();
        this.balanceEdit = new TextEdit();
        this.chargeEdit = new TextEdit();
        this.discountEdit = new TextEdit();
        this.extraEdit = new TextEdit();
        this.noteEdit = new TextEdit();
        this.paidEdit = new TextEdit();
        this.paymentEdit = new TextEdit();
        this.percentAmountEdit = new TextEdit();
        this.rateEdit = new TextEdit();
        this.receiptEdit = new TextEdit();
        this.remarkEdit = new TextEdit();
        this.taxEdit = new TextEdit();
        this.totalEdit = new TextEdit();
        this.userEdit = new TextEdit();
        this.itemGrid = new GridControl();
        this.gridView = new GridView();
        this.amountColumn = new GridColumn();
        this.comboRepository = new RepositoryItemComboBox();
        this.previewPicture = new PictureEdit();
        this.statusLabel = new LabelControl();
        this.infoLabel = new LabelControl();
        this.clockLabel = new LabelControl();
        this.sidePanel = new Panel();
        this.generateButton = new SimpleButton();
        this.saveButton = new SimpleButton();
        this.cancelButton = new SimpleButton();
        this.confirmButton = new SimpleButton();
        this.actionButton = new SimpleButton();
        this.documentButton = new SimpleButton();

        Control[] header =
        {
            this.codeEdit, this.codeEdit2, this.transactionDate, this.customerLookUp, this.supplierLookUp,
            this.categoryCombo, this.typeCombo, this.modeCombo, this.receiptEdit, this.remarkEdit,
            this.noteEdit, this.rateEdit, this.userEdit, this.infoLabel, this.statusLabel, this.clockLabel,
        };
        Control[] totals =
        {
            this.totalEdit, this.discountEdit, this.percentAmountEdit, this.taxEdit, this.chargeEdit,
            this.extraEdit, this.adjustmentEdit, this.amountEdit, this.paidEdit, this.paymentEdit,
            this.balanceEdit,
        };
        Control[] buttons =
        {
            this.generateButton, this.saveButton, this.cancelButton, this.confirmButton, this.actionButton,
            this.documentButton,
        };
        for (int i = 0; i < header.Length; i++)
        {
            header[i].SetBounds(8 + (i % 4) * 170, 8 + (i / 4) * 26, 160, 20);
        }
        this.sidePanel.SetBounds(690, 8, 200, 500);
        this.previewPicture.SetBounds(4, 4, 190, 150);
        this.sidePanel.Controls.Add(this.previewPicture);
        for (int i = 0; i < totals.Length; i++)
        {
            totals[i].SetBounds(4, 160 + i * 26, 190, 20);
            this.sidePanel.Controls.Add(totals[i]);
        }
        this.gridView.GridControl = this.itemGrid;
        this.itemGrid.MainView = this.gridView;
        this.itemGrid.RepositoryItems.Add(this.comboRepository);
        this.amountColumn.FieldName = StringResolver.Get(-1292127650);
        this.gridView.Columns.Add(this.amountColumn);
        // the line columns the cell handlers read and write: code, description, unit (its list),
        // quantity, price, discount, tax, amount and remark
        foreach (int field in new int[] { -1292764032, -1292782629, -1292763996, -1292803198, -1292764141, -1292874886, -1292725084, -1292790349, -1292219442 })
        {
            GridColumn column = new GridColumn();
            column.FieldName = column.Caption = StringResolver.Get(field);
            column.VisibleIndex = this.gridView.Columns.Count;
            column.ColumnEdit = field == -1292763996 ? this.comboRepository : null;
            this.gridView.Columns.Add(column);
        }
        this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        this.itemGrid.SetBounds(8, 116, 676, 360);
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].Text = StringResolver.Get(-1292764032 + i);
            buttons[i].SetBounds(8 + i * 110, 486, 100, 24);
        }
        // the header's look-ups open from the "..." beside the customer and the supplier
        SimpleButton customerButton = new SimpleButton();
        SimpleButton supplierButton = new SimpleButton();
        foreach (LookUpEdit lookUp in new LookUpEdit[] { this.customerLookUp, this.supplierLookUp })
        {
            lookUp.Width = 134;
            SimpleButton button = lookUp == this.customerLookUp ? customerButton : supplierButton;
            button.Text = "...";
            button.SetBounds(lookUp.Right + 2, lookUp.Top, 24, 20);
            this.Controls.Add(button);
        }
        customerButton.Click += this.LookupItemClick;
        supplierButton.Click += this.LookupPartner;
        this.Controls.AddRange(header);
        this.Controls.Add(this.itemGrid);
        this.Controls.Add(this.sidePanel);
        this.Controls.AddRange(buttons);

        this.generateButton.Click += this.OnGenerateClick;
        this.saveButton.Click += this.OnSaveClick;
        this.cancelButton.Click += this.OnCancelClick;
        this.confirmButton.Click += this.SaveEntryLine;
        this.actionButton.Click += this.OnDeleteClick;
        this.documentButton.Click += this.SaveDocumentClick;
        this.customerLookUp.EditValueChanged += this.ParseItemSelection;
        this.supplierLookUp.EditValueChanged += this.SelectPartner;
        this.rateEdit.Enter += this.LoadRateOnEnter;
        this.balanceEdit.EditValueChanged += this.PercentToAmountChanged;
        this.percentAmountEdit.EditValueChanged += this.AmountToPercentChanged;
        this.taxEdit.EditValueChanged += this.RecalculateOnChange;
        this.chargeEdit.EditValueChanged += this.RecalculateOnEdit;
        this.paidEdit.EditValueChanged += this.ReloadTotals;
        this.gridView.CellValueChanged += this.HandleCellValueChanged;
        this.gridView.ValidateRow += this.HandleValidateRow;
        this.gridView.RowUpdated += this.RecalculateAfterRowChange;
        this.gridView.InitNewRow += this.HandleInitNewRow;
        this.gridView.ValidatingEditor += this.ValidateGridEditor;
        this.gridView.InvalidRowException += this.SuppressRowException;
        this.gridView.PopupMenuShowing += this.DisablePopupMenu;
        this.gridView.KeyDown += this.HandleGridKeyDown;
        this.itemGrid.Enter += this.ShowSettingsHelp;
        this.itemGrid.Leave += this.EnableKeyPreview;
        this.KeyDown += this.HandleFunctionKeys;
        this.FormClosing += this.ConfirmClosing;
        this.Activated += this.RefreshOnActivate;
        this.sidePanel.Resize += this.ResizeInfoPanel;

        this.KeyPreview = true;
        this.ClientSize = new Size(900, 520);
        this.Text = StringResolver.Get(-1292827428);
    }

    /// <summary>DialogRunner's first step: the headless pass, without prompts or audit.</summary>
    public void iat()
    {
        this.auditSuppressed = true;
        this.reloadRequested = true;
        this.moduleKey = false;
    }

    /// <summary>DialogRunner's second step: the save without messages, with its message.</summary>
    public int ias(out string message)
    {
        return this.ValidateAndSave(false, out message);
    }
}
