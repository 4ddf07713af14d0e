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
/// What DocumentEditForm2's pieces use and none of them declares: the constructors, the fields and
/// controls, InitializeComponent with each handler attached to its control, the form's Load, and
/// the small members the pieces call under names no piece defines (mode and button state, totals,
/// clearing the form and its tables, the next number). Its designer piece (DocumentEditForm2.Designer.cs)
/// holds other members, so this is the layout part.
/// </summary>
public sealed partial class DocumentEditForm2 : DevExpress.XtraEditors.XtraForm
{
    // ---- services the pieces call through these names
    private AccessChecker accessChecker;
    private ComboBinder auditLog;
    private PriceCalculator priceCalculator;
    private DataAccess dataGateway;
    private RecordEntity lineProvider;
    private DetailSource lineRepository;
    private DefaultOptions documentLoader;
    private CodeTracker notifier;

    // ---- the document
    private string documentType = string.Empty;
    private string currentId = string.Empty;
    private DataHelper.EditMode editMode = DataHelper.EditMode.View;
    private DataTable lineTable;
    private DataTable dataTable;
    private int maxSequence;

    /// <summary>The tables the pieces write the header, lines and archived headers to; no piece names them.</summary>
    private string insertActionName = string.Empty;
    private string saveActionName = string.Empty;
    private string archiveActionName = string.Empty;

    /// <summary>The authorization code an access check hands back; stored with the header.</summary>
    private string SelectedValue = string.Empty;

    // header values that are kept beside the editors
    private string currency = string.Empty;
    private string ownerCode = string.Empty;
    private string ownerName = string.Empty;
    private string ownerGroup = string.Empty;
    private string ownerClass = string.Empty;
    private string originalOwnerCode = string.Empty;
    private string originalOwnerName = string.Empty;
    private string originalOwnerGroup = string.Empty;
    private string originalOwnerClass = string.Empty;
    private string paymentMethod = string.Empty;
    private string notes = string.Empty;
    private string reference = string.Empty;
    private string attachmentPath = string.Empty;
    private string warehouseCode = string.Empty;
    private string defaultUnit = string.Empty;
    private string selectedCustomer = string.Empty;
    private string sourceCode = string.Empty;
    private string sourceName = string.Empty;
    private string counterAccount = string.Empty;
    private string entryMode = string.Empty;
    private string secondaryMode = string.Empty;
    private string lookupCode = string.Empty;
    private string lastItemCode = string.Empty;
    private decimal unitCost;
    private decimal unitPrice;
    private decimal discountAmount;
    private decimal taxAmount;
    private decimal totalAmount;
    private decimal baseAmount;
    private decimal amount;
    private decimal lastDiscountRate;
    private bool linkAccount;

    // the linked record that BuildSaveRequest writes and LoadDocument2 reads
    private string documentNumber = string.Empty;
    private string customerCode = string.Empty;
    private string customerName = string.Empty;
    private string vendorCode = string.Empty;
    private string itemCode = string.Empty;
    private string itemName = string.Empty;
    private string unitOfMeasure = string.Empty;
    private string location = string.Empty;
    private string noteOne = string.Empty;
    private string noteTwo = string.Empty;
    private string noteThree = string.Empty;
    private string noteFour = string.Empty;
    private string noteFive = string.Empty;
    private string noteSix = string.Empty;
    private string noteSeven = string.Empty;
    private string noteEight = string.Empty;
    private string description = string.Empty;
    private string reference2 = string.Empty;
    private string remarks = string.Empty;
    private decimal quantity;
    private decimal discountAmount2;
    private decimal taxAmount2;
    private int position = -1;
    private int fallbackPosition = -1;
    private bool isPosted;

    // line entry state
    private bool isRowStarted;
    private bool isRecalculating;
    private bool isInitialized = true;
    private bool isLocked;
    private bool canEditValue;
    private bool skipAudit;

    // ---- controls
    private IContainer components;
    private Panel headerPanel;
    private Panel totalsPanel;
    private Panel buttonPanel;
    private TextEdit documentCodeEdit;
    private DateEdit documentDateEdit;
    private DateEdit valueDateEdit;
    private LookUpEdit accountLookup;
    private LookUpEdit itemLookUp;
    private ComboBoxEdit statusComboBox;
    private ComboBoxEdit groupComboBox;
    private ComboBoxEdit actionComboBox;
    private ComboBoxEdit typeComboBox;
    private TextEdit amountEdit;
    private TextEdit descriptionEdit;
    private TextEdit referenceEdit;
    private MemoEdit remarksEdit;
    private TextEdit rateEdit;
    private TextEdit discountTextEdit;
    private TextEdit taxEdit;
    private TextEdit totalEdit;
    private TextEdit unitEdit;
    private TextEdit discountEdit;
    private TextEdit lineNetEdit;
    private TextEdit taxRateEdit;
    private TextEdit balanceEdit;
    private PictureEdit previewPicture;
    private LabelControl captionLabel;
    private LabelControl nameLabel;
    private LabelControl clockLabel;
    private GridControl gridControl;
    private GridView gridView;
    private GridColumn editableColumn;
    private GridColumn nameColumn;
    private GridColumn quantityColumn;
    private GridColumn unitColumn;
    private GridColumn valueColumn;
    private GridColumn discountColumn;
    private GridColumn amountColumn;
    private GridColumn taxRateColumn;
    private GridColumn taxColumn;
    private RepositoryItemComboBox categoryComboBox;
    private SimpleButton saveButton;
    private SimpleButton clearButton;
    private SimpleButton refreshButton;
    private SimpleButton printButton;
    private SimpleButton holdButton;
    private SimpleButton addButton;
    private SimpleButton postButton;
    private SimpleButton deleteButton;
    private SimpleButton deleteButton2;
    private SimpleButton closeButton;
    private Timer clockTimer;

    /// <summary>A new document of the given type (a receipt, payment or advance type of AccountTypes).</summary>
    public DocumentEditForm2(string documentType) : this(string.Empty, documentType)
    {
    }

    /// <summary>The saved document with this code, of the given type; an empty code starts a new one.</summary>
    public DocumentEditForm2(string documentCode, string documentType)
    {
        this.InitializeComponent();
        // Null codes and types become empty, so the later Length, Trim and Equals calls on them
        // need no null check.
        this.documentType = documentType ?? string.Empty;
        this.currentId = documentCode ?? string.Empty;
        this.accessChecker = new AccessChecker();
        this.auditLog = new ComboBinder(AppContext.CurrentUser);
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.dataGateway = new DataAccess(AppContext.CurrentUser);
        // lineProvider and notifier take the document type, so they are built only after it is
        // stored above.
        this.lineProvider = new RecordEntity(string.Empty, string.Empty, this.documentType);
        this.lineRepository = new DetailSource(AppContext.CurrentUser);
        this.documentLoader = new DefaultOptions();
        this.notifier = new CodeTracker(this.documentType);
        // Only the code decides the starting mode: empty gives New, anything else gives Edit until
        // LoadDocument makes it Loaded.
        this.editMode = this.currentId.Length == 0 ? DataHelper.EditMode.New : DataHelper.EditMode.Edit;
    }

    /// <summary>
    /// Builds the form for its mode: a new document gets cleared fields and its defaults, an
    /// existing one is read by its code (LoadDocument puts the form in Loaded).
    /// </summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
        // Clearing runs in both modes, so a loaded document starts from fresh tables rather than
        // whatever a previous one left.
        this.ClearFields();
        if (this.editMode == DataHelper.EditMode.New)
        {
            this.LoadDefaults();
        }
        else
        {
            this.LoadDocument(this.currentId);
        }
        this.UpdateControls();
        // The clock starts only once the form is filled, and it ticks every second (Interval
        // 1000).
        this.clockTimer.Start();
    }

    /// <summary>
    /// Empties the header editors and values and starts new line and pending tables; the grid shows
    /// the new line table.
    /// </summary>
    private void ClearFields()
    {
        this.documentCodeEdit.EditValue = string.Empty;
        this.descriptionEdit.EditValue = string.Empty;
        this.referenceEdit.EditValue = string.Empty;
        this.remarksEdit.EditValue = string.Empty;
        this.accountLookup.EditValue = string.Empty;
        this.itemLookUp.EditValue = string.Empty;
        this.statusComboBox.EditValue = null;
        this.groupComboBox.EditValue = string.Empty;
        this.actionComboBox.EditValue = string.Empty;
        this.typeComboBox.EditValue = string.Empty;
        this.documentDateEdit.EditValue = DateTime.Now;
        this.valueDateEdit.EditValue = DateTime.Now;
        foreach (TextEdit number in new TextEdit[] { this.amountEdit, this.rateEdit, this.discountTextEdit, this.taxEdit,
            this.totalEdit, this.unitEdit, this.discountEdit, this.lineNetEdit, this.taxRateEdit, this.balanceEdit })
        {
            number.EditValue = 0m;
        }
        this.nameLabel.Text = string.Empty;
        this.previewPicture.Image = null;
        this.currency = this.paymentMethod = this.notes = this.reference = this.attachmentPath = string.Empty;
        this.warehouseCode = this.defaultUnit = this.selectedCustomer = string.Empty;
        this.ownerCode = this.ownerName = this.ownerGroup = this.ownerClass = string.Empty;
        this.originalOwnerCode = this.originalOwnerName = this.originalOwnerGroup = this.originalOwnerClass = string.Empty;
        this.unitCost = this.unitPrice = this.discountAmount = this.taxAmount = this.totalAmount = 0m;
        this.documentNumber = string.Empty;
        this.ClearPendingTable();
        this.ClearLineTable();
        // Both tables were just replaced with new instances, so the grid is bound again; otherwise
        // it would keep showing the old line table.
        this.gridControl.DataSource = this.lineTable;
        // Any half-entered row is forgotten along with the old table.
        this.ResetEntry();
    }

    /// <summary>A new line table: the columns LoadLineItems fills and the grid shows; numbering restarts.</summary>
    private void ClearLineTable()
    {
        this.lineTable = new DataTable(StringResolver.Get(-1292789348));
        AddColumns(this.lineTable, typeof(string), -1292813052, -1292789343, -1292658103, -1292819850);
        AddColumns(this.lineTable, typeof(int), -1292803230);
        AddColumns(this.lineTable, typeof(string), -1292764032, -1292782629);
        AddColumns(this.lineTable, typeof(decimal), -1292803198, -1292175477, -1292175461);
        AddColumns(this.lineTable, typeof(string), -1292763996);
        AddColumns(this.lineTable, typeof(decimal), -1292764141, -1292874886, -1292790349, -1292875567);
        AddColumns(this.lineTable, typeof(string), -1292219442, -1292764251, -1292825454);
        AddColumns(this.lineTable, typeof(decimal), -1292725084);
        AddColumns(this.lineTable, typeof(string), -1292658063, -1292658165);
        AddColumns(this.lineTable, typeof(DateTime), -1292744732);
        AddColumns(this.lineTable, typeof(string), -1292660283, -1292745024);
        AddColumns(this.lineTable, typeof(decimal), -1292203008, -1292202894);
        // Decimal columns default to 0, so a row added through the grid's new-item row holds 0
        // rather than DBNull in the amounts the totals add up.
        foreach (DataColumn column in this.lineTable.Columns)
        {
            if (column.DataType == typeof(decimal))
            {
                column.DefaultValue = 0m;
            }
        }
        // Line numbering starts over with each new table.
        this.maxSequence = 0;
    }

    /// <summary>A new table of pending entries: the columns LoadPendingRows and BuildPendingRows fill.</summary>
    private void ClearPendingTable()
    {
        this.dataTable = new DataTable(StringResolver.Get(-1292638781));
        AddColumns(this.dataTable, typeof(string), -1292813052, -1292233167, -1292789343, -1292658103, -1292764032,
            -1292658218, -1292782629);
        AddColumns(this.dataTable, typeof(decimal), -1292803198);
        AddColumns(this.dataTable, typeof(string), -1292763996);
        AddColumns(this.dataTable, typeof(decimal), -1292025940);
        AddColumns(this.dataTable, typeof(string), -1292025924);
        AddColumns(this.dataTable, typeof(decimal), -1292764141, -1292790349);
        AddColumns(this.dataTable, typeof(string), -1292801657);
    }

    /// <summary>
    /// Columns are added in key order. A key that resolves to a name already in the table makes
    /// Columns.Add throw DuplicateNameException.
    /// </summary>
    private static void AddColumns(DataTable table, Type type, params int[] keys)
    {
        foreach (int key in keys)
        {
            table.Columns.Add(StringResolver.Get(key), type);
        }
    }

    /// <summary>
    /// A new document's defaults: today's dates, the placeholder number (the real one is drawn at
    /// the save, GenerateCode) and the account and status lists bound.
    /// </summary>
    private void LoadDefaults()
    {
        this.currentId = string.Empty;
        // This is a placeholder until the save draws the real number through GenerateCode.
        this.documentCodeEdit.EditValue = StringResolver.Get(-1292803582);
        // A read-only date takes the server's time; an editable one starts from the local clock.
        this.documentDateEdit.EditValue = this.documentDateEdit.Properties.ReadOnly ? this.priceCalculator.GetServerTime() : DateTime.Now;
        this.valueDateEdit.EditValue = this.documentDateEdit.EditValue;
        this.documentLoader.FillAccounts(this.accountLookup, string.Empty, true, true);
        // amountEdit starts at 1 here, not at the 0 that ClearFields left.
        this.amountEdit.EditValue = 1m;
        this.isInitialized = true;
    }

    /// <summary>The document takes the tracker's next number.</summary>
    private void GenerateCode()
    {
        this.documentCodeEdit.Text = this.notifier.ReadValue();
    }

    /// <summary>
    /// Sets which buttons work and whether the header can be changed, for the current mode: New and
    /// Edit can be saved; a saved document (Loaded, Edit, and View after a save) can be deleted and
    /// printed; a new one is refused while another is open.
    /// </summary>
    private void UpdateControls()
    {
        bool open = this.editMode == DataHelper.EditMode.New || this.editMode == DataHelper.EditMode.Edit;
        // A document counts as saved when it has a non-blank code (spaces alone don't count) and
        // is in any mode but Closed.
        bool saved = this.currentId.Trim().Length > 0 && this.editMode != DataHelper.EditMode.Closed;
        this.saveButton.Enabled = this.editMode != DataHelper.EditMode.New;
        this.clearButton.Enabled = open;
        this.refreshButton.Enabled = this.editMode == DataHelper.EditMode.New || saved;
        this.printButton.Enabled = saved;
        this.holdButton.Enabled = open;
        // The form is locked in every mode but New, Edit and Loaded. A loaded document's header
        // and lines stay editable, so a change can move it to Edit.
        bool locked = !open && this.editMode != DataHelper.EditMode.Loaded;
        this.documentCodeEdit.Properties.ReadOnly = locked;
        this.accountLookup.Properties.ReadOnly = locked;
        this.gridControl.Enabled = !locked;
        this.addButton.Enabled = !locked;
        this.postButton.Enabled = !locked;
        this.deleteButton.Enabled = !locked;
    }

    /// <summary>
    /// A value of the document changed: the lines are totalled again and a loaded document becomes
    /// Edit, so it can be saved.
    /// </summary>
    private void RefreshPricing()
    {
        this.UpdateTotals();
        // Only the change from Loaded to Edit needs the buttons updated; in other modes the button
        // state does not change here.
        if (this.editMode == DataHelper.EditMode.Loaded)
        {
            this.editMode = DataHelper.EditMode.Edit;
            this.UpdateControls();
        }
    }

    /// <summary>Sums the lines' amounts (rateEdit) and taxes (unitEdit), then the footer.</summary>
    private void UpdateTotals()
    {
        decimal lines = 0m;
        decimal tax = 0m;
        // The totals follow whatever table the grid shows; with no DataTable bound, both come out
        // as 0.
        DataTable table = this.gridControl.DataSource as DataTable;
        if (table != null)
        {
            foreach (DataRow row in table.Rows)
            {
                // Reading a field of a Deleted row throws, and removed lines must not count.
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                lines += DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]);
                tax += DataHelper.ToDecimal(row[StringResolver.Get(-1292725084)]);
            }
        }
        // The sums are rounded to AppSettings.DecimalPlaces here, and UpdateSummary reads these
        // rounded values back.
        this.rateEdit.EditValue = Math.Round(lines, AppSettings.DecimalPlaces);
        this.unitEdit.EditValue = Math.Round(tax, AppSettings.DecimalPlaces);
        this.UpdateSummary();
    }

    /// <summary>
    /// The footer: net = lines − discount (taxEdit) + line taxes (unitEdit) + the extra amount
    /// (totalEdit); the balance is the net less what is paid now (taxRateEdit). For example lines
    /// 100, discount 10, taxes 9, extra 1 and 50 paid give net 100 and balance 50.
    /// </summary>
    private void UpdateSummary()
    {
        decimal net = DataHelper.ToDecimal(this.rateEdit.EditValue) - DataHelper.ToDecimal(this.taxEdit.EditValue)
            + DataHelper.ToDecimal(this.unitEdit.EditValue) + DataHelper.ToDecimal(this.totalEdit.EditValue);
        // Only the net is rounded. The balance is the rounded net less taxRateEdit as entered,
        // with no rounding of its own.
        net = Math.Round(net, AppSettings.DecimalPlaces);
        this.lineNetEdit.EditValue = net;
        this.balanceEdit.EditValue = net - DataHelper.ToDecimal(this.taxRateEdit.EditValue);
    }

    /// <summary>Ends the line entry in progress: the next code typed starts a new row again.</summary>
    private void ResetEntry()
    {
        this.isRowStarted = false;
        this.isRecalculating = false;
        this.lastItemCode = string.Empty;
        this.lastDiscountRate = 0m;
        this.amount = 0m;
    }

    /// <summary>While a new row is begun from its code, the price cell takes no focus until the row is valid.</summary>
    private void SetEditingState(bool editable)
    {
        // Only the price and discount columns are switched here; the other columns keep the
        // AllowEdit set in InitializeComponent.
        this.valueColumn.OptionsColumn.AllowFocus = editable;
        this.discountColumn.OptionsColumn.AllowFocus = editable;
    }

    /// <summary>The unit factor kept on the line with this key; 1 when there is none.</summary>
    private decimal GetPackFactor(string lineKey)
    {
        foreach (DataRow row in this.lineTable.Rows)
        {
            // The first undeleted line with the key wins; Deleted rows are skipped because their
            // fields can't be read.
            if (row.RowState != DataRowState.Deleted && DataHelper.ToText(row[StringResolver.Get(-1292813052)]).Equals(lineKey))
            {
                decimal factor = DataHelper.ToDecimal(row[StringResolver.Get(-1292202894)]);
                // A factor of 0 or below counts as 1, so 0 gives 1 and 12 gives 12; the result is
                // never 0 or negative.
                return factor > 0m ? factor : 1m;
            }
        }
        return 1m;
    }

    /// <summary>The loaded owner is shown beside the account.</summary>
    private void RefreshOwnerInfo()
    {
        this.nameLabel.Text = this.ownerName;
    }

    /// <summary>The tax action changed: the lines' taxes follow it.</summary>
    private void OnActionChanged(object sender, EventArgs e)
    {
        // Taxes are recalculated before the totals, so the footer sums the new line taxes.
        this.RecalculateTaxAndDiscounts();
        this.RefreshPricing();
    }

    /// <summary>
    /// Header editors flow two to a row, at x = 8 + (i % 2) × 230 and y = 8 + (i / 2) × 26. The
    /// sixth (i = 5) sits at 238, 60, and the 14 of them make the panel 8 + 7 × 26 = 190 high. Tab
    /// order runs header 0–14, grid 50, totals 100–108 and buttons 200–208. The grid is added
    /// first, so it docks last and fills what the docked panels leave. The two CellValueChanged
    /// handlers run in attach order, OnCellValueChanged before OnCodeAccepted. KeyPreview lets
    /// HandleShortcutKeys see keys before the focused control does.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.headerPanel = new Panel();
        this.totalsPanel = new Panel();
        this.buttonPanel = new Panel();
        this.documentCodeEdit = new TextEdit();
        this.documentDateEdit = new DateEdit();
        this.valueDateEdit = new DateEdit();
        this.accountLookup = new LookUpEdit();
        this.itemLookUp = new LookUpEdit();
        this.statusComboBox = new ComboBoxEdit();
        this.groupComboBox = new ComboBoxEdit();
        this.actionComboBox = new ComboBoxEdit();
        this.typeComboBox = new ComboBoxEdit();
        this.amountEdit = new TextEdit();
        this.descriptionEdit = new TextEdit();
        this.referenceEdit = new TextEdit();
        this.remarksEdit = new MemoEdit();
        this.rateEdit = new TextEdit();
        this.discountTextEdit = new TextEdit();
        this.taxEdit = new TextEdit();
        this.totalEdit = new TextEdit();
        this.unitEdit = new TextEdit();
        this.discountEdit = new TextEdit();
        this.lineNetEdit = new TextEdit();
        this.taxRateEdit = new TextEdit();
        this.balanceEdit = new TextEdit();
        this.previewPicture = new PictureEdit();
        this.captionLabel = new LabelControl();
        this.nameLabel = new LabelControl();
        this.clockLabel = new LabelControl();
        this.gridControl = new GridControl();
        this.gridView = new GridView();
        this.editableColumn = new GridColumn();
        this.nameColumn = new GridColumn();
        this.quantityColumn = new GridColumn();
        this.unitColumn = new GridColumn();
        this.valueColumn = new GridColumn();
        this.discountColumn = new GridColumn();
        this.amountColumn = new GridColumn();
        this.taxRateColumn = new GridColumn();
        this.taxColumn = new GridColumn();
        this.categoryComboBox = new RepositoryItemComboBox();
        this.saveButton = new SimpleButton();
        this.clearButton = new SimpleButton();
        this.refreshButton = new SimpleButton();
        this.printButton = new SimpleButton();
        this.holdButton = new SimpleButton();
        this.addButton = new SimpleButton();
        this.postButton = new SimpleButton();
        this.deleteButton = new SimpleButton();
        this.deleteButton2 = new SimpleButton();
        this.closeButton = new SimpleButton();
        this.clockTimer = new Timer(this.components);
        this.SuspendLayout();

        // header: two columns of editors, each under its key as a tip
        Control[] header = { this.documentCodeEdit, this.documentDateEdit, this.accountLookup, this.addButton, this.itemLookUp,
            this.statusComboBox, this.amountEdit, this.groupComboBox, this.actionComboBox, this.typeComboBox,
            this.valueDateEdit, this.descriptionEdit, this.referenceEdit, this.nameLabel };
        for (int i = 0; i < header.Length; i++)
        {
            header[i].Location = new Point(8 + (i % 2) * 230, 8 + (i / 2) * 26);
            header[i].Size = new Size(220, 20);
            header[i].TabIndex = i;
            this.headerPanel.Controls.Add(header[i]);
        }
        this.remarksEdit.Location = new Point(468, 8);
        this.remarksEdit.Size = new Size(200, 72);
        this.remarksEdit.TabIndex = header.Length;
        this.previewPicture.Location = new Point(676, 8);
        this.previewPicture.Size = new Size(96, 96);
        this.captionLabel.Location = new Point(676, 108);
        this.captionLabel.Size = new Size(96, 20);
        this.clockLabel.Location = new Point(468, 86);
        this.clockLabel.Size = new Size(200, 20);
        this.headerPanel.Controls.Add(this.remarksEdit);
        this.headerPanel.Controls.Add(this.previewPicture);
        this.headerPanel.Controls.Add(this.captionLabel);
        this.headerPanel.Controls.Add(this.clockLabel);
        this.headerPanel.Dock = DockStyle.Top;
        this.headerPanel.Height = 8 + ((header.Length + 1) / 2) * 26;
        this.referenceEdit.Visible = false;

        // footer: the totals in a row
        TextEdit[] totals = { this.rateEdit, this.discountTextEdit, this.taxEdit, this.unitEdit, this.totalEdit,
            this.discountEdit, this.lineNetEdit, this.taxRateEdit, this.balanceEdit };
        for (int i = 0; i < totals.Length; i++)
        {
            totals[i].Location = new Point(8 + i * 86, 6);
            totals[i].Size = new Size(80, 20);
            totals[i].TabIndex = 100 + i;
            this.totalsPanel.Controls.Add(totals[i]);
        }
        this.rateEdit.Properties.ReadOnly = true;
        this.unitEdit.Properties.ReadOnly = true;
        this.lineNetEdit.Properties.ReadOnly = true;
        this.balanceEdit.Properties.ReadOnly = true;
        this.totalsPanel.Dock = DockStyle.Bottom;
        this.totalsPanel.Height = 32;

        // buttons down the right side
        SimpleButton[] buttons = { this.saveButton, this.clearButton, this.refreshButton, this.printButton, this.holdButton,
            this.postButton, this.deleteButton2, this.deleteButton, this.closeButton };
        int[] captions = { -1292800524, -1292816685, -1292820174, -1292806706, -1292196309, -1292801052, -1292794777,
            -1292807884, -1292806658 };
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].Location = new Point(6, 6 + i * 30);
            buttons[i].Size = new Size(96, 24);
            buttons[i].TabIndex = 200 + i;
            buttons[i].Text = StringResolver.Get(captions[i]);
            this.buttonPanel.Controls.Add(buttons[i]);
        }
        this.addButton.Text = StringResolver.Get(-1292801052);
        this.buttonPanel.Dock = DockStyle.Right;
        this.buttonPanel.Width = 108;

        // the lines
        GridColumn[] columns = { this.editableColumn, this.nameColumn, this.quantityColumn, this.unitColumn, this.valueColumn,
            this.discountColumn, this.amountColumn, this.taxRateColumn, this.taxColumn };
        int[] fields = { -1292764032, -1292782629, -1292803198, -1292763996, -1292764141, -1292874886, -1292790349,
            -1292875567, -1292725084 };
        for (int i = 0; i < columns.Length; i++)
        {
            columns[i].FieldName = StringResolver.Get(fields[i]);
            columns[i].Caption = columns[i].FieldName;
            columns[i].VisibleIndex = i;
        }
        this.nameColumn.OptionsColumn.AllowEdit = false;
        this.amountColumn.OptionsColumn.AllowEdit = false;
        this.taxRateColumn.OptionsColumn.AllowEdit = false;
        this.taxColumn.OptionsColumn.AllowEdit = false;
        this.unitColumn.ColumnEdit = this.categoryComboBox;
        this.gridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.categoryComboBox });
        this.gridView.Columns.AddRange(columns);
        this.gridView.GridControl = this.gridControl;
        this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.gridControl.MainView = this.gridView;
        this.gridControl.ViewCollection.AddRange(new BaseView[] { this.gridView });
        this.gridControl.Dock = DockStyle.Fill;
        this.gridControl.TabIndex = 50;

        // handlers
        this.gridView.CellValueChanged += new CellValueChangedEventHandler(this.OnCellValueChanged);
        this.gridView.CellValueChanged += new CellValueChangedEventHandler(this.OnCodeAccepted);
        this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.ValidateEditorValue);
        this.gridView.InitNewRow += new InitNewRowEventHandler(this.HandleInitNewRow);
        this.gridView.ValidateRow += new ValidateRowEventHandler(this.ValidateRow);
        this.gridView.ShowingEditor += new CancelEventHandler(this.CancelEditOnPositiveRow);
        this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
        this.gridView.RowUpdated += new RowObjectEventHandler(this.OnRowUpdated);
        this.gridControl.KeyDown += new KeyEventHandler(this.OnKeyDown);
        this.gridControl.Enter += new EventHandler(this.OnFirstActionClicked);
        this.documentCodeEdit.Enter += new EventHandler(this.OnSecondActionClicked);
        this.documentCodeEdit.EditValueChanged += new EventHandler(this.OnInputChanged);
        this.documentDateEdit.Enter += new EventHandler(this.OnThirdActionClicked);
        this.documentDateEdit.EditValueChanged += new EventHandler(this.OnSecondaryInputChanged);
        this.accountLookup.Enter += new EventHandler(this.OnFourthActionClicked);
        this.accountLookup.EditValueChanged += new EventHandler(this.ParseCodeValue);
        this.addButton.Click += new EventHandler(this.OnSelectItemClicked);
        this.itemLookUp.Enter += new EventHandler(this.OnFifthActionClicked);
        this.itemLookUp.EditValueChanged += new EventHandler(this.OnTertiaryInputChanged);
        this.statusComboBox.Enter += new EventHandler(this.OnSixthActionClicked);
        this.statusComboBox.EditValueChanged += new EventHandler(this.ApplyNameLookup);
        this.amountEdit.Enter += new EventHandler(this.OnSeventhActionClicked);
        this.amountEdit.Leave += new EventHandler(this.EnsureMinimumQuantity);
        this.groupComboBox.Enter += new EventHandler(this.OnEighthActionClicked);
        this.groupComboBox.EditValueChanged += new EventHandler(this.HandleRefreshRequest);
        this.actionComboBox.Enter += new EventHandler(this.OnNinthActionClicked);
        this.actionComboBox.SelectedIndexChanged += new EventHandler(this.OnActionChanged);
        this.typeComboBox.Enter += new EventHandler(this.OnTenthActionClicked);
        this.typeComboBox.EditValueChanged += new EventHandler(this.HandleSaveRequest);
        this.valueDateEdit.Enter += new EventHandler(this.OnEleventhActionClicked);
        this.remarksEdit.Enter += new EventHandler(this.OnTwelfthActionClicked);
        this.discountTextEdit.EditValueChanged += new EventHandler(this.OnPercentChanged);
        this.taxEdit.EditValueChanged += new EventHandler(this.OnAmountChanged);
        this.totalEdit.EditValueChanged += new EventHandler(this.OnAbsoluteValueChanged);
        this.taxRateEdit.EditValueChanged += new EventHandler(this.OnRateChanged);
        this.discountEdit.EditValueChanged += new EventHandler(this.OnQuantityChanged);
        this.saveButton.Click += new EventHandler(this.SaveEntry);
        this.clearButton.Click += new EventHandler(this.HandleCloseRequest);
        this.refreshButton.Click += new EventHandler(this.RefreshEntries);
        this.printButton.Click += new EventHandler(this.OpenDetailsDialog);
        this.printButton.Enter += new EventHandler(this.OnPrintActionClicked);
        this.holdButton.Click += new EventHandler(this.OnEmptyHandler);
        this.postButton.Click += new EventHandler(this.RecalculateSelectedRow);
        this.deleteButton2.Click += new EventHandler(this.DeleteSelectedRow);
        this.deleteButton.Click += new EventHandler(this.DeleteSelectedRow);
        this.closeButton.Click += new EventHandler(this.CloseForm);
        this.clockTimer.Interval = 1000;
        this.clockTimer.Tick += new EventHandler(this.UpdateClock);

        this.ClientSize = new Size(900, 520);
        this.Controls.Add(this.gridControl);
        this.Controls.Add(this.totalsPanel);
        this.Controls.Add(this.buttonPanel);
        this.Controls.Add(this.headerPanel);
        this.KeyPreview = true;
        this.Name = "DocumentEditForm2";
        this.Text = StringResolver.Get(-1292017070);
        this.Load += new EventHandler(this.OnFormLoad);
        this.KeyDown += new KeyEventHandler(this.HandleShortcutKeys);
        this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
        this.Activated += new EventHandler(this.OnActivateShowKeyPreview);
        this.Deactivate += new EventHandler(this.OnDeactivateHideKeyPreview);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// An item code accepted in the code cell: the values its lookup left in lineProvider
    /// (ValidateEditorValue) go into the line, the price where the lookup put it for the type.
    /// </summary>
    private void OnCodeAccepted(object sender, CellValueChangedEventArgs e)
    {
        // Only the code column is handled. The name, unit and price cells set below are other
        // columns, so setting them doesn't come back into this branch.
        if (e.Column.FieldName.Equals(StringResolver.Get(-1292764032)))
        {
            // Purchases and purchase returns take GetCodeValue as the price; every other type
            // takes GetPrice.
            bool purchase = this.documentType.Equals(AccountTypes.Purchase) || this.documentType.Equals(AccountTypes.PurchaseReturn);
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292782629), this.lineProvider.GetName());
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996), this.lineProvider.GetUnit());
            this.gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), purchase ? this.lineProvider.GetCodeValue() : this.lineProvider.GetPrice());
        }
    }

    /// <summary>A committed line changes the totals.</summary>
    private void OnRowUpdated(object sender, RowObjectEventArgs e)
    {
        // A committed row on a loaded document moves it to Edit through RefreshPricing.
        this.RefreshPricing();
    }
}
