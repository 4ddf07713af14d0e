using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// Joins the item document's two field sets: the controls its designer part creates (declared
/// here, since no piece declares them), the controls its first piece declares under other names
/// (joined to the designer's control doing their job at the end of InitializeComponent, or made
/// here where the designer has none), and the fields, helpers and methods the other pieces reach
/// under obfuscated names (one-line aliases of the first piece's). The handlers no piece attaches
/// are attached to the control and event their bodies tell of.
/// </summary>
public sealed partial class EntryEditForm
{
    // ---------------------------------------------------------------- the designer part's controls

    private LookUpEdit accountLookup;
    private SimpleButton addButton;
    private LabelControl amountCaption;
    private GridColumn amountColumn;
    private GridColumn auxColumn1;
    private GridColumn auxColumn2;
    private GridColumn auxColumn3;
    private GridColumn branchColumn;
    private SimpleButton browseButton;
    private GridColumn checkColumn;
    private GridColumn codeColumn;
    private GridColumn codeColumn2;
    private RepositoryItemTextEdit codeRepository;
    private Panel containerPanel;
    private GridColumn dateColumn;
    private RepositoryItemDateEdit dateRepository;
    private SimpleButton deleteButton;
    private GridControl detailGrid;
    private GridView detailGridView;
    private GridColumn discountColumn;
    private LabelControl discountLabel;
    private GridColumn extraColumn;
    private LabelControl fieldCaption1;
    private LabelControl fieldCaption2;
    private LabelControl fieldCaption3;
    private LabelControl fieldCaption4;
    private GridColumn flagColumn;
    private LabelControl grossLabel;
    private GridColumn groupColumn;
    private GridColumn heightColumn;
    private SimpleButton hiddenButton;
    private PictureEdit imageEdit;
    private LabelControl infoLabel;
    private Panel leftPanel;
    private GridView lookupGridView;
    private GridView mainGridView;
    private GridColumn nameColumn;
    private SimpleButton newButton;
    private SimpleButton newButton2;
    private GridColumn noteColumn;
    private MemoEdit noticeMemo;
    private LabelControl officeCaption;
    private ComboBoxEdit officeCombo;
    private SimpleButton primaryButton;
    private LabelControl quantityCaption;
    private GridColumn quantityColumn;
    private GridColumn quantityColumn2;
    private TextEdit quantityEdit;
    private RepositoryItemTextEdit rateRepository;
    private RepositoryItemTextEdit readOnlyRepository;
    private TextEdit recordIdEdit;
    private Timer refreshTimer;
    private SimpleButton reloadButton;
    private GridColumn remarkColumn;
    private MemoEdit remarksMemo;
    private Panel rightPanel;
    private RepositoryItemComboBox rowTypeRepository;
    private SimpleButton searchButton;
    private TextEdit secondTotalEdit;
    private TextEdit secondaryIdEdit;
    private ComboBoxEdit selectionCombo;
    private GridColumn serialColumn;
    private LabelControl stateCaption;
    private ComboBoxEdit stateCombo;
    private LabelControl statusCaption;
    private GridColumn statusColumn;
    private ComboBoxEdit statusCombo;
    private LabelControl statusLabel;
    private TextEdit thirdTotalEdit;
    private LabelControl totalCaption;
    private TextEdit totalQuantityEdit;
    private GridColumn typeColumn;
    private GridColumn typeNameColumn;
    private GridColumn unitPriceColumn;

    // ---------------------------------------------------------------- what the pieces keep beside the controls

    /// <summary>The warehouse the document was loaded with (a changed one is checked again on save).</summary>
    private string alny = string.Empty;
    private string aloa = string.Empty;
    private string alob = string.Empty;
    private string alpd = string.Empty;
    private string lastState = string.Empty;
    private string lastNote = string.Empty;
    private string alof = string.Empty;
    private string alog = string.Empty;
    private string aloh = string.Empty;
    private decimal aloi;
    private decimal aloj;
    private decimal alok;
    private decimal alol;
    private string aloz = string.Empty;
    private string alpa = string.Empty;
    /// <summary>Whether a new line is being entered in the grid.</summary>
    private bool alod;
    /// <summary>The note of the access check that let the user in; it goes with the header and the audit entry.</summary>
    private string alpg = string.Empty;
    private bool isDirty;
    private SimpleButton noteButton;
    private SimpleButton optionsButton;
    private SimpleButton recalculateButton;

    // ---------------------------------------------------------------- the other pieces' names

    private TextEdit alps { get { return this.numberEdit; } }
    private TextEdit alqr { get { return this.recordIdEdit; } }
    private ComboBoxEdit alro { get { return this.officeCombo; } }
    private DateEdit alpr { get { return this.dateEdit; } }
    private ComboBoxEdit alpt { get { return this.selectionCombo; } }
    private TextEdit alsk { get { return this.thirdTotalEdit; } }
    private ComboBoxEdit alrl { get { return this.statusCombo; } }
    private ComboBoxEdit alsf { get { return this.stateCombo; } }
    private GridControl alpn { get { return this.detailGrid; } }
    private GridView alpo { get { return this.mainGridView; } }
    private SimpleButton alpm { get { return this.reloadButton; } }
    private SimpleButton alrt { get { return this.hiddenButton; } }
    private MemoEdit alsb { get { return this.noticeMemo; } }
    private Panel alra { get { return this.infoPanel; } }
    private LabelControl alpu { get { return this.infoLabel; } }
    private System.ComponentModel.IContainer alph { get { return this.components; } }
    /// <summary>
    /// Reads and writes both go to editMode, so setting alpc is setting editMode.
    /// </summary>
    private DataHelper.EditMode alpc { get { return this.editMode; } set { this.editMode = value; } }
    private AccessChecker alpe { get { return this.accessChecker; } }
    private ComboBinder alnk { get { return this.comboBinder; } }
    private PriceCalculator alnn { get { return this.priceCalculator; } }
    private DetailSource alno { get { return this.detailSource; } }
    private DataAccess2 aloy { get { return this.dataAccess2; } }
    private CodeTracker historyRecorder { get { return this.codeTracker; } }
    private DefaultOptions recordLoader { get { return this.defaultOptions; } }
    private System.Data.DataTable entryTable { get { return this.itemTable; } }
    /// <summary>
    /// Writing currentCode writes recordNumber; the two names never hold different values.
    /// </summary>
    private string currentCode { get { return this.recordNumber; } set { this.recordNumber = value; } }
    private string formMode { get { return this.codeKey; } }
    private string alnt { get { return this.configKey1; } }
    private string lineKey { get { return this.configKey2; } }
    private string archiveKey { get { return this.configKey3; } }
    /// <summary>
    /// Writing alns writes itemCounter.
    /// </summary>
    private int alns { get { return this.itemCounter; } set { this.itemCounter = value; } }
    /// <summary>
    /// These forward to the first piece's methods, so both names always run the same code.
    /// </summary>
    private void SumGridRows() { this.RecalculateTotals(); }
    private void ReturnToEditMode() { this.LeavePendingMode(); }

    /// <summary>Something of the document changed: the close asks whether to keep it.</summary>
    private void alsv()
    {
        this.isModified = true;
    }

    // ---------------------------------------------------------------- the join

    /// <summary>
    /// Gives the first piece's controls the designer's control that does their job, makes the ones
    /// the designer has no control for, and attaches the handlers no piece attaches.
    /// </summary>
    private void JoinFieldSets()
    {
        // Each name on the left becomes a second reference to the designer's control, not a copy.
        // This must run after the designer has created its controls, or the left names are left
        // holding null.
        this.saveButton = this.reloadButton;
        this.closeButton = this.primaryButton;
        // From here on printButton is deleteButton, so its Leave handler below belongs to the
        // print button too.
        this.printButton = this.deleteButton;
        // addRowButton, alrt and hiddenButton now all name one button.
        this.addRowButton = this.hiddenButton;
        // removeRowButton is searchButton, which also carries a Leave handler below.
        this.removeRowButton = this.searchButton;
        // itemGrid, alpn and detailGrid now name one grid.
        this.itemGrid = this.detailGrid;
        this.itemView = this.mainGridView;
        this.lookupView = this.lookupGridView;
        this.detailView = this.detailGridView;
        // currencyCombo and alpt both reach selectionCombo, and typeCombo and alrl both reach
        // statusCombo.
        this.currencyCombo = this.selectionCombo;
        this.typeCombo = this.statusCombo;
        this.partnerLookup = this.accountLookup;
        this.userEdit = this.referenceEdit;
        this.branchEdit = this.recordIdEdit;
        this.rateEdit = this.quantityEdit;
        this.notesMemo = this.remarksMemo;
        // statusMemo and alsb both reach noticeMemo.
        this.statusMemo = this.noticeMemo;
        this.itemPicture = this.imageEdit;
        this.clockTimer = this.refreshTimer;
        this.quantityTotalEdit = this.totalQuantityEdit;
        this.secondaryTotalEdit = this.secondTotalEdit;
        this.grandTotalEdit = this.thirdTotalEdit;
        this.quantityTotalLabel = this.totalCaption;
        this.secondaryTotalLabel = this.amountCaption;
        this.dateLabel = this.fieldCaption3;
        this.partnerLabel = this.fieldCaption2;
        this.rateLabel = this.fieldCaption1;
        this.currencyLabel = this.discountLabel;
        this.branchLabel = this.grossLabel;
        this.userLabel = this.fieldCaption4;
        this.referenceLabel = this.quantityCaption;
        // notesLabel and alpu both reach infoLabel.
        this.notesLabel = this.infoLabel;
        this.typeLabel = this.statusCaption;
        this.optionLabel = this.stateCaption;
        this.numberLabel = this.totalLabel;
        this.columnCode = this.codeColumn;
        this.columnName = this.nameColumn;
        this.columnQuantity = this.quantityColumn;
        this.columnUnit = this.unitPriceColumn;
        this.columnPrice = this.quantityColumn2;
        this.columnDiscount = this.extraColumn;
        this.columnTax = this.discountColumn;
        this.columnTotal = this.remarkColumn;
        this.columnRowNumber = this.codeColumn2;
        this.columnKey = this.checkColumn;
        this.columnRemark = this.typeColumn;
        this.columnStock = this.amountColumn;
        this.columnWarehouse = this.branchColumn;
        this.columnNote = this.statusColumn;
        this.columnId = this.typeNameColumn;
        this.columnExtra1 = this.auxColumn1;
        this.columnExtra2 = this.auxColumn2;
        this.columnExtra3 = this.auxColumn3;
        this.columnHidden1 = this.flagColumn;
        this.columnHidden2 = this.serialColumn;
        this.columnHidden3 = this.noteColumn;
        this.columnHidden4 = this.heightColumn;
        this.columnBatchNo = this.groupColumn;
        this.columnExpiryDate = this.dateColumn;
        this.quantityRepository = this.amountRepository;
        this.priceRepository = this.readOnlyRepository;
        this.unitRepository = this.rowTypeRepository;
        this.expiryDateRepository = this.dateRepository;

        // what the designer has no control for: made here, kept out of sight where the layout
        // hides them anyway
        this.headerPanel = new PanelControl();
        this.middlePanel = new Panel();
        this.currencyPanel = new Panel();
        this.nameRepository = new RepositoryItemTextEdit();
        this.optionCombo = new ComboBoxEdit();
        this.categoryCombo = new ComboBoxEdit();
        this.categoryLabel = new LabelControl();
        this.copyButton = new SimpleButton();
        this.postButton = new SimpleButton();
        this.importButton = new SimpleButton();
        this.pickButton = new SimpleButton();
        // pickButton takes the place of hiddenButton, but it is hidden below, so only hiddenButton
        // shows there.
        this.pickButton.Location = this.hiddenButton.Location;
        foreach (Control hidden in new Control[] { this.optionCombo, this.categoryCombo, this.categoryLabel, this.copyButton, this.postButton, this.importButton, this.pickButton })
        {
            hidden.Visible = false;
        }

        // the buttons of the handlers no piece attaches: the note, the two look-ups of the
        // options and the line's price again
        this.noteButton = this.LeftButton("noteButton", StringResolver.sen(-1292807592), 380, new EventHandler(this.OnEditNoteClick));
        this.optionsButton = this.LeftButton("optionsButton", StringResolver.sen(-1292013709), 455, new EventHandler(this.OnOptionsClick));
        this.recalculateButton = this.LeftButton("recalculateButton", StringResolver.sen(-1292764141), 155, new EventHandler(this.OnRecalculateClick));
        // Activated is raised each time the form regains focus, so OnFormActivated runs again on
        // every return to the form, not once.
        this.Activated += new EventHandler(this.OnFormActivated);
        // EditValueChanged is raised for values set from code too, so filling numberEdit on load
        // also runs OnSearchTextChanged.
        this.numberEdit.EditValueChanged += new EventHandler(this.OnSearchTextChanged);
        this.accountLookup.EditValueChanged += new EventHandler(this.OnFilterValueChanged);
        // The handlers below run when focus enters or leaves the control, by Tab as well as by
        // mouse, not when the control is clicked.
        this.officeCombo.Enter += new EventHandler(this.OnReportFourClick);
        this.statusCombo.Enter += new EventHandler(this.OnReportEightClick);
        this.stateCombo.Enter += new EventHandler(this.OnReportNineClick);
        this.remarksMemo.Leave += new EventHandler(this.OnReportTenClick);
        this.detailGrid.Enter += new EventHandler(this.OnReportElevenClick);
        this.searchButton.Leave += new EventHandler(this.OnReportTwelveClick);
        this.hiddenButton.Enter += new EventHandler(this.OnReportFourteenClick);
        this.actionButton.Enter += new EventHandler(this.OnReportFifteenClick);
        this.extraButton.Enter += new EventHandler(this.OnReportSeventeenClick);
        this.browseButton.Enter += new EventHandler(this.OnReportEighteenClick);
        this.deleteButton.Leave += new EventHandler(this.OnResetSixClick);
    }

    /// <summary>
    /// Adds a button to leftPanel at height 6, with its left edge at the given value and its click
    /// handler attached once. Calling it twice for one name makes two buttons.
    /// </summary>
    private SimpleButton LeftButton(string name, string text, int left, EventHandler click)
    {
        SimpleButton button = new SimpleButton();
        button.Name = name;
        button.Text = text;
        button.Location = new Point(left, 6);
        button.Size = new Size(72, 26);
        button.Click += click;
        this.leftPanel.Controls.Add(button);
        return button;
    }

    /// <summary>The warehouses (none chosen) and the tax actions the header's combos offer, before the form's own load fills the rest.</summary>
    protected override void OnLoad(EventArgs e)
    {
        // These run before base.OnLoad raises Load, so the form's own Load handlers find the
        // warehouse and tax-action lists already filled.
        this.comboBinder.ebc(this.officeCombo);
        // An empty value leaves no warehouse chosen until the document loads one.
        this.officeCombo.EditValue = string.Empty;
        // Clearing first leaves the list holding exactly these two entries, whatever the designer
        // put in it.
        this.stateCombo.Properties.Items.Clear();
        this.stateCombo.Properties.Items.AddRange(new object[] { StringResolver.sen(-1292612818), StringResolver.sen(-1292730028) });
        base.OnLoad(e);
    }
}
