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
/// What ItemEditForm's three pieces use and none of them declares: the constructor, the fields and
/// controls, InitializeComponent with each handler attached to its control, the form's Load, the
/// headless run that DialogRunner makes, and the small members the pieces call under names no
/// piece defines (mode and button state, clearing the form and its tables, the new document's
/// defaults, marking the document changed).
/// </summary>
public sealed partial class ItemEditForm : XtraForm
{
    // ---- services the pieces call through these names
    private PriceCalculator calculator;
    private ComboBinder auditLogger;
    private DefaultOptions editStateHelper;
    private DataAccess dataAccess;
    private DataAccess2 fieldCache = new DataAccess2();
    private DetailSource rowValidator;
    private AccessChecker permissionChecker = new AccessChecker();
    private CodeTracker voucherService;

    // ---- the document
    /// <summary>The kind of movement (AccountTypes accj, acck, accl or accm).</summary>
    private string itemKind;
    private DataHelper.EditMode closeAction = DataHelper.EditMode.None;
    /// <summary>The document table of the kind, and the table of its lines (also the second table a new code must be free in).</summary>
    private string originalCode;
    private string detailTableName = StringResolver.sen(-1291997143);
    private string linkedTableName = StringResolver.sen(-1291997143);
    /// <summary>The saved document's code, categories and date, which an update compares against.</summary>
    private string currentCode = string.Empty;
    private string typeCode = string.Empty;
    private string targetTypeCode = string.Empty;
    private DateTime lastDate;
    private string del = string.Empty;
    private string defaultGroup = string.Empty;
    private string targetGroup = string.Empty;
    private string referenceCode = string.Empty;
    /// <summary>The reason or approval that an access check hands back; stored with the document.</summary>
    private string runReference = string.Empty;
    private int sequenceNumber;
    /// <summary>The highest line key number met, so that new lines get distinct keys.</summary>
    private int dec;
    private DataTable countTable;
    private DataTable priceTable;
    private DataTable auxTable;
    private DataTable itemTable = new DataTable();

    // ---- how the form runs: headless (DialogRunner) or with the user
    private bool silentMode;
    private bool skipAuthorization;
    private bool skipAudit;
    /// <summary>Whether the second access check (AccessChecker2) is on; a headless save turns it off.</summary>
    private bool moduleCode = true;
    /// <summary>A headless reload marks the loaded lines for posting again.</summary>
    private bool dev;
    private bool isDirty;
    private bool isNewRow;

    // ---- controls
    private IContainer components;
    private TextEdit codeEdit;
    private DateEdit dateEdit;
    private TextEdit dateEdit2;
    private TextEdit nameEdit;
    private TextEdit nameEdit2;
    private ComboBoxEdit categoryEdit;
    private ComboBoxEdit categoryComboBox;
    private ComboBoxEdit subCategoryComboBox;
    private LookUpEdit accountLookUp;
    private TextEdit userEdit;
    private PictureEdit imageEdit;
    private LabelControl statusLabel;
    private GridControl gridControl;
    private GridView gridView;
    private GridColumn keyColumn;
    private RepositoryItemComboBox unitRepository;
    private SimpleButton addButton;
    private SimpleButton saveButton;
    private SimpleButton deleteButton;
    private SimpleButton previewButton;
    private SimpleButton openDetailButton;

    /// <summary>
    /// The movement document of the kind with this code; an empty code starts a new one. This is
    /// the shape DialogRunner makes it in (the number it runs, the action code).
    /// </summary>
    public ItemEditForm(string documentCode, string itemKind)
    {
        this.InitializeComponent();
        this.itemKind = itemKind ?? string.Empty;
        this.currentCode = (documentCode ?? string.Empty).Trim();
        this.originalCode = AccountTypes.GetName(this.itemKind);
        this.calculator = new PriceCalculator(AppContext.CurrentUser);
        this.auditLogger = new ComboBinder(AppContext.CurrentUser);
        this.editStateHelper = new DefaultOptions();
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.rowValidator = new DetailSource(AppContext.CurrentUser);
        this.voucherService = new CodeTracker(this.itemKind);
        this.NewTables();
    }

    /// <summary>
    /// Fills the pick lists, then opens the document given (in View) or starts a new one (Add)
    /// with its defaults.
    /// </summary>
    private void ItemEditForm_Load(object sender, EventArgs e)
    {
        this.FillLists();
        if (this.currentCode.Length > 0)
        {
            this.LoadRecord(this.currentCode);
        }
        else
        {
            this.closeAction = DataHelper.EditMode.Add;
            this.ClearFields();
            this.NewDocumentDefaults();
        }
        this.UpdateControlState();
        this.clockTimer.Start();
    }

    /// <summary>DialogRunner's first step: the document is read without the user, ready to be saved again.</summary>
    public void LoadSilently()
    {
        this.silentMode = true;
        this.skipAuthorization = true;
        this.skipAudit = true;
        this.moduleCode = false;
        this.dev = true;
        this.FillLists();
        this.LoadRecord(this.currentCode);
        this.closeAction = this.currentCode.Length > 0 ? DataHelper.EditMode.Edit : DataHelper.EditMode.Add;
    }

    /// <summary>DialogRunner's second step: the save without messages; 0 when it ran, with its message.</summary>
    public int SaveSilently(out string message)
    {
        return this.SaveDocument(false, out message);
    }

    private void FillLists()
    {
        this.auditLogger.BindBranches(this.categoryEdit, false);
        this.auditLogger.BindBranches(this.categoryComboBox, false);
        this.editStateHelper.aeyl(this.accountLookUp, string.Empty, true, false);
    }

    /// <summary>Empty line, price and serial tables; the grid shows the new line table.</summary>
    private void NewTables()
    {
        this.dhk();
        this.dhm();
        this.dhl();
    }

    /// <summary>A new line table (the grid's), with the columns LoadCountRows fills and the save reads.</summary>
    private void dhk()
    {
        this.countTable = NewTable(typeof(string), -1292813052, -1292789343, -1292658103, -1292819850);
        AddColumns(this.countTable, typeof(int), -1292803230);
        AddColumns(this.countTable, typeof(string), -1292764032, -1292782629);
        AddColumns(this.countTable, typeof(decimal), -1292803198);
        AddColumns(this.countTable, typeof(string), -1292763996);
        AddColumns(this.countTable, typeof(decimal), -1292202894, -1292534219);
        AddColumns(this.countTable, typeof(string), -1292219442, -1292764251, -1292825454);
        AddColumns(this.countTable, typeof(DateTime), -1292744732);
        AddColumns(this.countTable, typeof(string), -1292660283);
        this.gridControl.DataSource = this.countTable;
    }

    /// <summary>A new table of the lines' chosen serials and prices (LoadPriceRows, DetailForm2's chosen rows).</summary>
    private void dhm()
    {
        this.priceTable = NewTable(typeof(string), -1292813052, -1292234194, -1292789343, -1292764032, -1292149093, -1292193815);
        AddColumns(this.priceTable, typeof(decimal), -1292764141);
    }

    /// <summary>A new table of the serials on hand in the source category (LoadAuxRows, DetailForm2's available rows).</summary>
    private void dhl()
    {
        this.auxTable = NewTable(typeof(string), -1292813052, -1292789343, -1292764032, -1292149093);
        AddColumns(this.auxTable, typeof(decimal), -1292764141);
    }

    private static DataTable NewTable(Type type, params int[] keys)
    {
        DataTable table = new DataTable(StringResolver.sen(-1292815181));
        AddColumns(table, type, keys);
        return table;
    }

    private static void AddColumns(DataTable table, Type type, params int[] keys)
    {
        foreach (int key in keys)
        {
            table.Columns.Add(StringResolver.sen(key), type);
        }
    }

    /// <summary>Empties the header and the tables and forgets the saved document's values.</summary>
    private void ClearFields()
    {
        foreach (TextEdit edit in new TextEdit[] { this.codeEdit, this.nameEdit, this.nameEdit2, this.userEdit })
        {
            edit.EditValue = string.Empty;
        }
        this.subCategoryComboBox.EditValue = string.Empty;
        this.accountLookUp.EditValue = string.Empty;
        this.dateEdit.EditValue = DateTime.Now;
        this.imageEdit.Image = null;
        this.statusLabel.Text = string.Empty;
        this.currentCode = this.typeCode = this.targetTypeCode = this.del = this.runReference = string.Empty;
        this.sequenceNumber = 0;
        this.dec = 0;
        this.isDirty = false;
        this.isNewRow = false;
        this.NewTables();
    }

    /// <summary>
    /// A new document's defaults: the placeholder code (the real one is drawn at the save,
    /// GenerateCode), today, the user, and the first category as source and target.
    /// </summary>
    private void NewDocumentDefaults()
    {
        this.codeEdit.EditValue = StringResolver.sen(-1292803582);
        this.dateEdit.EditValue = this.dateEdit.Properties.ReadOnly ? this.calculator.GetServerDate() : DateTime.Now;
        this.userEdit.EditValue = AppSettings.UserName;
        if (this.categoryEdit.Properties.Items.Count > 0)
        {
            this.categoryEdit.EditValue = this.categoryEdit.Properties.Items[0];
            this.categoryComboBox.EditValue = this.categoryEdit.Properties.Items[0];
        }
        this.codeEdit.Focus();
    }

    /// <summary>The document takes the tracker's next number.</summary>
    private void GenerateCode()
    {
        this.codeEdit.Text = this.voucherService.ReadValue();
    }

    /// <summary>
    /// The buttons and editors for the mode: a new or changed document (Add, Edit) can be saved, a
    /// saved one (View, Edit) previewed, any open one deleted (a new one is discarded), and a new
    /// one started only when none is being entered; with no document (None) only New works.
    /// </summary>
    private void UpdateControlState()
    {
        bool open = this.closeAction == DataHelper.EditMode.Add || this.closeAction == DataHelper.EditMode.Edit;
        bool saved = this.closeAction == DataHelper.EditMode.View || this.closeAction == DataHelper.EditMode.Edit;
        this.saveButton.Enabled = open;
        this.deleteButton.Enabled = open || saved;
        this.previewButton.Enabled = saved;
        this.addButton.Enabled = !open;
        bool none = this.closeAction == DataHelper.EditMode.None;
        foreach (Control edit in new Control[] { this.codeEdit, this.dateEdit, this.nameEdit, this.nameEdit2, this.categoryEdit,
            this.categoryComboBox, this.subCategoryComboBox, this.accountLookUp, this.gridControl })
        {
            edit.Enabled = !none;
        }
    }

    /// <summary>The open document lists read their rows again.</summary>
    private void RefreshDocumentList()
    {
        foreach (Form form in Application.OpenForms)
        {
            OpenFormBase list = form as OpenFormBase;
            if (list != null)
            {
                list.RefreshData();
            }
        }
    }

    /// <summary>A value or line of the document changed: a viewed document becomes Edit, so it can be saved.</summary>
    private void MarkEdited()
    {
        if (this.closeAction == DataHelper.EditMode.View)
        {
            this.closeAction = DataHelper.EditMode.Edit;
            this.UpdateControlState();
        }
    }

    /// <summary>
    /// While a new line is begun from its code, its other cells take no focus until the row is
    /// valid (false); afterwards they do again (true).
    /// </summary>
    private void dhj(bool editable)
    {
        foreach (GridColumn column in this.gridView.Columns)
        {
            if (column != this.keyColumn)
            {
                column.OptionsColumn.AllowFocus = editable;
            }
        }
    }

    private Timer clockTimer;

    private void InitializeComponent()
    {
        this.components = new Container();
        this.codeEdit = new TextEdit();
        this.dateEdit = new DateEdit();
        this.dateEdit2 = new TextEdit();
        this.nameEdit = new TextEdit();
        this.nameEdit2 = new TextEdit();
        this.categoryEdit = new ComboBoxEdit();
        this.categoryComboBox = new ComboBoxEdit();
        this.subCategoryComboBox = new ComboBoxEdit();
        this.accountLookUp = new LookUpEdit();
        this.userEdit = new TextEdit();
        this.imageEdit = new PictureEdit();
        this.statusLabel = new LabelControl();
        this.gridControl = new GridControl();
        this.gridView = new GridView();
        this.keyColumn = new GridColumn();
        this.unitRepository = new RepositoryItemComboBox();
        this.addButton = new SimpleButton();
        this.saveButton = new SimpleButton();
        this.deleteButton = new SimpleButton();
        this.previewButton = new SimpleButton();
        this.openDetailButton = new SimpleButton();
        this.clockTimer = new Timer(this.components);
        SimpleButton deleteRowButton = new SimpleButton();
        SimpleButton closeButton = new SimpleButton();
        Panel header = new Panel();
        Panel buttons = new Panel();
        this.SuspendLayout();

        // header: two columns of editors, each named for its field
        Control[] fields = { this.codeEdit, this.dateEdit, this.nameEdit, this.userEdit, this.categoryEdit, this.categoryComboBox,
            this.subCategoryComboBox, this.accountLookUp, this.nameEdit2, this.dateEdit2, this.statusLabel };
        string[] names = { "codeEdit", "dateEdit", "nameEdit", "userEdit", "categoryEdit", "categoryComboBox",
            "subCategoryComboBox", "accountLookUp", "nameEdit2", "dateEdit2", "statusLabel" };
        for (int i = 0; i < fields.Length; i++)
        {
            fields[i].Name = names[i];
            fields[i].Location = new Point(8 + (i % 2) * 250, 8 + (i / 2) * 26);
            fields[i].Size = new Size(240, 20);
            fields[i].TabIndex = i;
            header.Controls.Add(fields[i]);
        }
        this.imageEdit.Name = "imageEdit";
        this.imageEdit.Location = new Point(510, 8);
        this.imageEdit.Size = new Size(140, 140);
        header.Controls.Add(this.imageEdit);
        this.dateEdit2.Properties.ReadOnly = true;
        this.userEdit.Properties.ReadOnly = true;
        header.Dock = DockStyle.Top;
        header.Height = 8 + ((fields.Length + 1) / 2) * 26 + 8;

        // buttons down the right side
        SimpleButton[] commands = { this.addButton, this.saveButton, this.deleteButton, this.previewButton, this.openDetailButton,
            deleteRowButton, closeButton };
        string[] captions = { "New", "Save", "Delete", "Preview", "Details", "Delete line", "Close" };
        string[] buttonNames = { "addButton", "saveButton", "deleteButton", "previewButton", "openDetailButton", "deleteRowButton", "closeButton" };
        for (int i = 0; i < commands.Length; i++)
        {
            commands[i].Name = buttonNames[i];
            commands[i].Text = captions[i];
            commands[i].Location = new Point(6, 6 + i * 30);
            commands[i].Size = new Size(96, 24);
            buttons.Controls.Add(commands[i]);
        }
        this.openDetailButton.Enabled = false;
        buttons.Dock = DockStyle.Right;
        buttons.Width = 108;

        // the lines: the code (keyColumn) looks the item up; the unit column picks from the item's units
        GridColumn[] columns = { this.keyColumn, new GridColumn(), new GridColumn(), new GridColumn(), new GridColumn(), new GridColumn(),
            new GridColumn(), new GridColumn() };
        int[] columnFields = { -1292764032, -1292782629, -1292803198, -1292763996, -1292202894, -1292219442, -1292744732, -1292660283 };
        for (int i = 0; i < columns.Length; i++)
        {
            columns[i].FieldName = columns[i].Caption = StringResolver.sen(columnFields[i]);
            columns[i].VisibleIndex = i;
        }
        columns[1].OptionsColumn.AllowEdit = false;
        columns[3].ColumnEdit = this.unitRepository;
        columns[4].OptionsColumn.AllowEdit = false;
        this.gridView.Columns.AddRange(columns);
        this.gridView.GridControl = this.gridControl;
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        this.gridControl.MainView = this.gridView;
        this.gridControl.RepositoryItems.Add(this.unitRepository);
        this.gridControl.Name = "gridControl";
        this.gridControl.Dock = DockStyle.Fill;

        // handlers: the grid's line entry
        this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GridView_SelectionChanged);
        this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridView_CellValueChanged);
        this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridView_UnitValueChanged);
        this.gridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.GridView_ValidateRow);
        this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.GridView_ValidatingEditor);
        this.gridView.InitNewRow += new InitNewRowEventHandler(this.GridView_InitNewRow);
        this.gridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.GridView_RowChanged);
        this.gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.GridView_InvalidRowException);
        this.gridView.PopupMenuShowing += new PopupMenuShowingEventHandler(this.GridView_PopupMenuShowing);
        this.gridControl.KeyDown += new KeyEventHandler(this.GridControl_KeyDown);
        this.gridControl.KeyUp += new KeyEventHandler(this.GridView_KeyUp);
        this.gridControl.Enter += new EventHandler(this.GridControl_Enter);
        this.gridControl.Leave += new EventHandler(this.GridControl_Leave);

        // handlers: the header marks the document changed; the categories set the account and the serials
        this.codeEdit.EditValueChanged += new EventHandler(this.RefreshOnChange1);
        this.nameEdit.EditValueChanged += new EventHandler(this.RefreshOnChange2);
        this.nameEdit2.EditValueChanged += new EventHandler(this.RefreshOnChange3);
        this.dateEdit.EditValueChanged += new EventHandler(this.RefreshOnChange4);
        this.subCategoryComboBox.EditValueChanged += new EventHandler(this.RefreshOnChange5);
        this.accountLookUp.EditValueChanged += new EventHandler(this.RefreshOnChange6);
        this.accountLookUp.Enter += new EventHandler(this.ReloadAccountLookUp);
        this.categoryEdit.EditValueChanged += new EventHandler(this.ResetOnChange);
        this.categoryComboBox.EditValueChanged += new EventHandler(this.CategoryComboBox_EditValueChanged);
        this.codeEdit.Validated += new EventHandler(this.CodeEdit_Validated);
        this.dateEdit2.EditValueChanged += new EventHandler(this.NoOpHandler);

        // handlers: the status bar hints while an editor has focus
        EventHandler[] hints = { this.ShowHint1, this.ShowHint2, this.ShowHint3, this.ShowHint4, this.ShowHint5, this.ShowHint6,
            this.ShowHint7, this.ShowHint8 };
        Control[] hinted = { this.codeEdit, this.dateEdit, this.categoryEdit, this.categoryComboBox, this.subCategoryComboBox,
            this.accountLookUp, this.nameEdit, this.nameEdit2 };
        EventHandler[] clears = { this.ClearHint1, this.ClearHint2, this.ClearHint3, this.ClearHint4, this.ClearHint5 };
        for (int i = 0; i < hinted.Length; i++)
        {
            hinted[i].Enter += hints[i];
            hinted[i].Leave += clears[Math.Min(i, clears.Length - 1)];
        }

        // handlers: the buttons, the clock and the form
        this.addButton.Click += new EventHandler(this.NewButton_Click);
        this.saveButton.Click += new EventHandler(this.SaveButton_Click);
        this.deleteButton.Click += new EventHandler(this.DeleteButton_Click);
        this.previewButton.Click += new EventHandler(this.PreviewButton_Click);
        this.openDetailButton.Click += new EventHandler(this.OpenDetailButton_Click);
        deleteRowButton.Click += new EventHandler(this.DeleteRowButton_Click);
        closeButton.Click += new EventHandler(this.CloseButton_Click);
        this.clockTimer.Interval = 1000;
        this.clockTimer.Tick += new EventHandler(this.ClockTimer_Tick);

        this.ClientSize = new Size(900, 600);
        this.Controls.Add(this.gridControl);
        this.Controls.Add(buttons);
        this.Controls.Add(header);
        this.KeyPreview = true;
        this.Name = "ItemEditForm";
        this.Text = "ItemEditForm";
        this.Load += new EventHandler(this.ItemEditForm_Load);
        this.FormClosing += new FormClosingEventHandler(this.ItemEditForm_FormClosing);
        this.KeyDown += new KeyEventHandler(this.ItemEditForm_KeyDown);
        this.ResumeLayout(false);
    }
}
