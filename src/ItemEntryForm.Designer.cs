using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// What ItemEntryForm's three pieces use and none of them declares: the constructor, the fields
/// and controls, InitializeComponent with each handler attached to its control, the form's Load,
/// and the members the pieces call under names no piece defines: saving the package and its three
/// sections of lines, deleting it, clearing the form, reloading its lists, and marking it changed.
/// The first commit's NotifyStateChanged/NotifyTotalsChanged(object[]) stay as they are; the calls
/// the pieces make without arguments, or with the name, go to the overloads here.
/// </summary>
public sealed partial class ItemEntryForm : XtraForm
{
    // ---- services the pieces call through these names (sle1 names its own copies aead, aeac, aeat)
    private AccessChecker accessChecker = new AccessChecker();
    private ComboBinder comboLoader;
    private DefaultOptions editBinder = new DefaultOptions();
    private PriceCalculator priceCalculator;
    private PriceCalculator aeac;
    private DetailSource detailSource;
    private DetailSource aead;
    private DataAccess dbCommand;
    private DataAccess2 itemData = new DataAccess2();
    private DataAccess2 aeat = new DataAccess2();

    // ---- the package
    private DataHelper.EditMode mode = DataHelper.EditMode.New;
    /// <summary>The name the package was saved under; the save renames what was stored under it.</summary>
    private string lastSearchText = string.Empty;
    private string originalCode = string.Empty;
    private bool originalChecked;
    private string codePromptResult = string.Empty;
    private string checkPromptResult = string.Empty;
    private string auditTag = string.Empty;
    private decimal defaultAmount;
    private int rowCounter;
    private int lineCounter;
    private int aeag;
    private bool newRowPending;
    private bool recalcPending;
    private bool aear;
    /// <summary>The three sections of lines; the .2 piece calls the second one lineTable.</summary>
    private DataTable itemTable;
    private DataTable extraItemTable;
    private DataTable lineTable;
    private DataTable itemTable2;

    // ---- controls
    private IContainer components;
    private TextEdit nameEdit;
    private TextEdit codeEdit;
    private ComboBoxEdit modeCombo;
    private MemoEdit descriptionEdit;
    private TextEdit recordIdEdit;
    private TextEdit originalIdEdit;
    private TextEdit discountEdit;
    private TextEdit netAmountEdit;
    private TextEdit taxPercentEdit;
    private TextEdit grossAmountEdit;
    private TextEdit taxEdit;
    private TextEdit amountEdit;
    private TextEdit quantityEdit;
    private TextEdit convertedAmountEdit;
    private TextEdit totalEdit;
    private TextEdit subtotalEdit;
    private ComboBoxEdit currencyComboBox;
    private ComboBoxEdit priceModeCombo;
    private CheckEdit manualAmountCheck;
    private CheckEdit activeCheck;
    private LookUpEdit periodCombo;
    private LookUpEdit statusEdit;
    private LookUpEdit firstLookup;
    private LookUpEdit secondLookup;
    private LookUpEdit thirdLookup;
    private LookUpEdit fourthLookup;
    private LookUpEdit fifthLookup;
    private LookUpEdit firstLookupEdit;
    private LookUpEdit secondLookupEdit;
    private LookUpEdit eighthLookup;
    private LabelControl firstLabel;
    private LabelControl secondLabel;
    private LabelControl thirdLabel;
    private LabelControl fourthLabel;
    private LabelControl fifthLabel;
    private LabelControl firstLookupLabel;
    private LabelControl secondLookupLabel;
    private LabelControl thirdLookupLabel;
    private PictureEdit itemPictureEdit;
    private OpenFileDialog openFileDialog;
    private GridView detailGridView;
    private GridView lineGridView;
    private GridView itemGridView;
    private GridView summaryGridView;
    private GridView aeds;
    private RepositoryItemComboBox unitCombo;
    private RepositoryItemComboBox statusCombo;
    private RepositoryItemComboBox kindCombo;
    private RepositoryItemComboBox subtypeCombo;
    private RepositoryItemComboBox unitComboEditor;
    private SimpleButton saveButton;
    private SimpleButton deleteButton;

    /// <summary>A new package (bundle item) with empty sections.</summary>
    public ItemEntryForm()
    {
        this.InitializeComponent();
        this.comboLoader = new ComboBinder(AppContext.CurrentUser);
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.aeac = this.priceCalculator;
        this.detailSource = new DetailSource(AppContext.CurrentUser);
        this.aead = this.detailSource;
        this.dbCommand = new DataAccess(AppContext.CurrentUser);
        this.NotifyTotalsChanged();
    }

    /// <summary>Fills the pick lists for a new package.</summary>
    private void ItemEntryForm_Load(object sender, EventArgs e)
    {
        this.ReloadForm();
        this.mode = DataHelper.EditMode.New;
    }

    /// <summary>The pick lists are read again, each keeping its choice; the totals follow the lines.</summary>
    private void ReloadForm()
    {
        this.comboLoader.ebm(this.modeCombo);
        this.comboLoader.ebh(this.currencyComboBox);
        this.comboLoader.LoadPeriods(this.periodCombo);
        this.comboLoader.LoadStatuses(this.statusEdit);
        this.ReloadLookupData();
        this.RecalculateTotals();
    }

    private void ReloadLookupData() { this.RestoreLookupValues(this, EventArgs.Empty); }

    private void NotifyStateChanged() { this.MarkModified(); }

    /// <summary>A value of the package changed: a saved package (Browse) becomes Edit, which the close asks to save.</summary>
    private void MarkModified()
    {
        if (this.mode == DataHelper.EditMode.Browse)
        {
            this.mode = DataHelper.EditMode.Edit;
        }
    }

    private void NotifyTotalsChanged() { this.ClearForm(); }

    /// <summary>Empties the header and the sections for a new package (the saved name stays until the package is deleted).</summary>
    private void ClearForm()
    {
        foreach (TextEdit edit in new TextEdit[] { this.nameEdit, this.codeEdit, this.recordIdEdit, this.originalIdEdit, this.descriptionEdit })
        {
            edit.EditValue = string.Empty;
        }
        foreach (TextEdit number in new TextEdit[] { this.discountEdit, this.netAmountEdit, this.taxPercentEdit, this.grossAmountEdit,
            this.taxEdit, this.amountEdit, this.quantityEdit, this.convertedAmountEdit, this.totalEdit, this.subtotalEdit })
        {
            number.EditValue = 0m;
        }
        foreach (LookUpEdit lookup in new LookUpEdit[] { this.periodCombo, this.statusEdit, this.firstLookup, this.secondLookup, this.thirdLookup,
            this.fourthLookup, this.fifthLookup, this.firstLookupEdit, this.secondLookupEdit, this.eighthLookup })
        {
            lookup.EditValue = string.Empty;
        }
        this.modeCombo.EditValue = string.Empty;
        this.priceModeCombo.EditValue = StringResolver.Resolve(-1292827420);
        this.currencyComboBox.EditValue = string.Empty;
        this.activeCheck.Checked = true;
        this.itemPictureEdit.Image = null;
        this.originalCode = string.Empty;
        this.originalChecked = true;
        this.itemTable = NewLines();
        this.lineTable = this.extraItemTable = NewLines();
        this.itemTable2 = NewLines();
        this.detailGridView.GridControl.DataSource = this.itemTable;
        this.lineGridView.GridControl.DataSource = this.extraItemTable;
        this.itemGridView.GridControl.DataSource = this.itemTable2;
        this.summaryGridView.GridControl.DataSource = NewLines();
        this.aeds.GridControl.DataSource = NewLines();
        this.mode = DataHelper.EditMode.New;
    }

    /// <summary>A section's lines: the columns the line handlers fill and WriteDetailRows stores.</summary>
    private static DataTable NewLines()
    {
        DataTable lines = new DataTable(StringResolver.Resolve(-1292884491));
        foreach (int key in new int[] { -1292813052, -1292789343, -1292764032, -1292658218, -1292782629 })
        {
            lines.Columns.Add(StringResolver.Resolve(key), typeof(string));
        }
        lines.Columns.Add(StringResolver.Resolve(-1292803230), typeof(int));
        lines.Columns.Add(StringResolver.Resolve(-1292803198), typeof(decimal));
        lines.Columns.Add(StringResolver.Resolve(-1292763996), typeof(string));
        lines.Columns.Add(StringResolver.Resolve(-1292764141), typeof(decimal));
        lines.Columns.Add(StringResolver.Resolve(-1292790349), typeof(decimal));
        return lines;
    }

    private void SaveChanges() { this.SaveForm(); }

    /// <summary>
    /// Saves the package in one batch: its header (SaveDocument), the lines of its three sections
    /// (WriteDetailRows) and the renamed group rows (BuildSuggestionRows). A saved package is
    /// Browse; a batch that fails shows the server's error.
    /// </summary>
    private void SaveForm()
    {
        BatchWriter batch = new BatchWriter();
        if (this.SaveDocument(ref batch) != 0)
        {
            return;
        }
        foreach (int section in new int[] { -1292817345, -1292657589, -1292657583 })
        {
            this.WriteDetailRows(ref batch, StringResolver.Resolve(section));
        }
        if (this.BuildSuggestionRows(ref batch) != 0)
        {
            return;
        }
        string error;
        if (batch.Execute(out error) != 0)
        {
            DialogLauncher.ShowMessageDialog(string.Format(StringResolver.Get(-1292203743), this.nameEdit.Text.Trim()), error);
            return;
        }
        this.lastSearchText = this.nameEdit.Text.Trim();
        this.mode = DataHelper.EditMode.Browse;
        DataHelper.ShowStatus(Messages.RecordSaved);
    }

    /// <summary>
    /// Deletes the package saved under the name, with its lines (tables of SaveDocument and
    /// WriteDetailRows), and writes the audit entry; a delete that fails shows the server's error.
    /// </summary>
    private void NotifyStateChanged(string name)
    {
        BatchWriter batch = new BatchWriter();
        foreach (int table in new int[] { -1292884491, -1292884532 })
        {
            batch.Begin(BatchOperation.Delete, StringResolver.Resolve(table));
            batch.AddCondition(StringResolver.Resolve(-1292764032), StringResolver.Resolve(-1292828373), name, string.Empty);
            batch.Commit();
        }
        string error;
        if (batch.Execute(out error) != 0)
        {
            DialogLauncher.ShowMessageDialog(string.Format(StringResolver.Resolve(-1292807932), name), error);
            return;
        }
        AuditLog.Write(TelemetryEvent.Delete, name, StringResolver.Resolve(-1292664501), AuditSource.Form, AccessChecker.CurrentLevel, AppSettings.UserName,
            DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, this.auditTag);
        this.lastSearchText = string.Empty;
    }

    private static SimpleButton Button(Control parent, string name, string text, int index, EventHandler click)
    {
        SimpleButton button = new SimpleButton();
        button.Name = name;
        button.Text = text;
        button.Location = new Point(6, 6 + index * 28);
        button.Size = new Size(110, 24);
        button.Click += click;
        parent.Controls.Add(button);
        return button;
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.nameEdit = new TextEdit();
        this.codeEdit = new TextEdit();
        this.modeCombo = new ComboBoxEdit();
        this.descriptionEdit = new MemoEdit();
        this.recordIdEdit = new TextEdit();
        this.originalIdEdit = new TextEdit();
        this.discountEdit = new TextEdit();
        this.netAmountEdit = new TextEdit();
        this.taxPercentEdit = new TextEdit();
        this.grossAmountEdit = new TextEdit();
        this.taxEdit = new TextEdit();
        this.amountEdit = new TextEdit();
        this.quantityEdit = new TextEdit();
        this.convertedAmountEdit = new TextEdit();
        this.totalEdit = new TextEdit();
        this.subtotalEdit = new TextEdit();
        this.currencyComboBox = new ComboBoxEdit();
        this.priceModeCombo = new ComboBoxEdit();
        this.manualAmountCheck = new CheckEdit();
        this.activeCheck = new CheckEdit();
        this.periodCombo = new LookUpEdit();
        this.statusEdit = new LookUpEdit();
        this.firstLookup = new LookUpEdit();
        this.secondLookup = new LookUpEdit();
        this.thirdLookup = new LookUpEdit();
        this.fourthLookup = new LookUpEdit();
        this.fifthLookup = new LookUpEdit();
        this.firstLookupEdit = new LookUpEdit();
        this.secondLookupEdit = new LookUpEdit();
        this.eighthLookup = new LookUpEdit();
        this.firstLabel = new LabelControl();
        this.secondLabel = new LabelControl();
        this.thirdLabel = new LabelControl();
        this.fourthLabel = new LabelControl();
        this.fifthLabel = new LabelControl();
        this.firstLookupLabel = new LabelControl();
        this.secondLookupLabel = new LabelControl();
        this.thirdLookupLabel = new LabelControl();
        this.itemPictureEdit = new PictureEdit();
        this.openFileDialog = new OpenFileDialog();
        this.unitCombo = new RepositoryItemComboBox();
        this.statusCombo = new RepositoryItemComboBox();
        this.kindCombo = new RepositoryItemComboBox();
        this.subtypeCombo = new RepositoryItemComboBox();
        this.unitComboEditor = new RepositoryItemComboBox();
        Panel header = new Panel();
        Panel buttons = new Panel();
        TabControl pages = new TabControl();
        this.SuspendLayout();

        // header: the package's fields in three columns, each named for its field
        Control[] fields = { this.nameEdit, this.codeEdit, this.modeCombo, this.periodCombo, this.statusEdit, this.activeCheck,
            this.discountEdit, this.netAmountEdit, this.taxPercentEdit, this.grossAmountEdit, this.taxEdit, this.priceModeCombo,
            this.manualAmountCheck, this.amountEdit, this.quantityEdit, this.currencyComboBox, this.convertedAmountEdit, this.totalEdit,
            this.subtotalEdit, this.firstLookup, this.firstLabel, this.secondLookup, this.secondLabel, this.thirdLookup, this.thirdLabel,
            this.fourthLookup, this.fourthLabel, this.fifthLookup, this.fifthLabel, this.firstLookupEdit, this.firstLookupLabel,
            this.secondLookupEdit, this.secondLookupLabel, this.eighthLookup, this.thirdLookupLabel, this.descriptionEdit };
        string[] names = { "nameEdit", "codeEdit", "modeCombo", "periodCombo", "statusEdit", "activeCheck", "discountEdit", "netAmountEdit",
            "taxPercentEdit", "grossAmountEdit", "taxEdit", "priceModeCombo", "manualAmountCheck", "amountEdit", "quantityEdit",
            "currencyComboBox", "convertedAmountEdit", "totalEdit", "subtotalEdit", "firstLookup", "firstLabel", "secondLookup",
            "secondLabel", "thirdLookup", "thirdLabel", "fourthLookup", "fourthLabel", "fifthLookup", "fifthLabel", "firstLookupEdit",
            "firstLookupLabel", "secondLookupEdit", "secondLookupLabel", "eighthLookup", "thirdLookupLabel", "descriptionEdit" };
        for (int i = 0; i < fields.Length; i++)
        {
            fields[i].Name = names[i];
            fields[i].Location = new Point(8 + (i % 3) * 200, 8 + (i / 3) * 24);
            fields[i].Size = new Size(190, 20);
            fields[i].TabIndex = i;
            header.Controls.Add(fields[i]);
        }
        foreach (TextEdit number in new TextEdit[] { this.discountEdit, this.netAmountEdit, this.taxPercentEdit, this.grossAmountEdit, this.taxEdit,
            this.amountEdit, this.quantityEdit, this.convertedAmountEdit, this.totalEdit, this.subtotalEdit })
        {
            number.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        }
        this.totalEdit.Properties.ReadOnly = true;
        this.subtotalEdit.Properties.ReadOnly = true;
        this.activeCheck.Text = "activeCheck";
        this.manualAmountCheck.Text = "manualAmountCheck";
        this.priceModeCombo.Properties.Items.AddRange(new object[] { StringResolver.Resolve(-1292827420), StringResolver.Resolve(-1292826828) });
        this.itemPictureEdit.Name = "itemPictureEdit";
        this.itemPictureEdit.Location = new Point(610, 8);
        this.itemPictureEdit.Size = new Size(120, 120);
        header.Controls.Add(this.itemPictureEdit);
        this.recordIdEdit.Visible = false;
        this.originalIdEdit.Visible = false;
        header.Controls.Add(this.recordIdEdit);
        header.Controls.Add(this.originalIdEdit);
        header.Dock = DockStyle.Top;
        header.Height = 8 + ((fields.Length + 2) / 3) * 24 + 8;

        // the sections of lines, the summary and the removed lines, one page each
        this.detailGridView = ItemFormGrids.AddPage(pages, "detailGrid", new GridControl());
        this.lineGridView = ItemFormGrids.AddPage(pages, "lineGrid", new GridControl());
        this.itemGridView = ItemFormGrids.AddPage(pages, "itemGrid", new GridControl());
        this.summaryGridView = ItemFormGrids.AddPage(pages, "summaryGrid", new GridControl());
        this.aeds = ItemFormGrids.AddPage(pages, "removedGrid", new GridControl());
        this.detailGridView.GridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.unitCombo, this.statusCombo });
        this.lineGridView.GridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.kindCombo, this.subtypeCombo });
        this.itemGridView.GridControl.RepositoryItems.Add(this.unitComboEditor);
        pages.Dock = DockStyle.Fill;

        // buttons down the right side
        this.saveButton = Button(buttons, "saveButton", "Save", 0, this.OnSaveClick);
        this.deleteButton = Button(buttons, "deleteButton", "Delete", 1, this.OnDeleteDocumentClick);
        Button(buttons, "refreshButton", "Refresh", 2, this.OnRefreshClick);
        Button(buttons, "productButton", "List", 3, this.OnOpenProductClick);
        Button(buttons, "customerButton", "Names", 4, this.OnOpenCustomerClick);
        Button(buttons, "detailButton", "Items", 5, this.OpenDetailDialog);
        Button(buttons, "helpButton", "Report", 6, this.OnOpenHelpClick);
        Button(buttons, "browseButton", "Picture", 7, this.OnBrowseImageClick);
        Button(buttons, "clearImageButton", "No picture", 8, this.OnClearImageClick);
        Button(buttons, "removeItemButton", "Remove line", 9, this.OnRemoveItemClick);
        Button(buttons, "deleteItemButton", "Remove item", 10, this.DeleteItemRow);
        Button(buttons, "deleteDetailButton", "Remove removed", 11, this.DeleteDetailRow);
        Button(buttons, "deleteLineButton", "Delete summary", 12, this.OnDeleteLineClick);
        Button(buttons, "closeButton", "Close", 13, this.OnCloseClick);
        buttons.Dock = DockStyle.Right;
        buttons.Width = 122;

        // the first section (detailGridView, itemTable): items looked up by code, priced and totalled
        this.detailGridView.ValidatingEditor += this.ValidateMainGridCell;
        this.detailGridView.CellValueChanged += this.OnItemCellChanged;
        this.detailGridView.CellValueChanging += this.OnQuantityCellChanged;
        this.detailGridView.ValidateRow += this.ValidateItemRow;
        this.detailGridView.SelectionChanged += this.LoadSelectedRowSubtype;
        this.detailGridView.InitNewRow += this.TrackNewRowPending;
        this.detailGridView.RowUpdated += this.OnRowObjectChanged;
        this.detailGridView.InvalidRowException += this.HandleInvalidItemRow;
        this.detailGridView.InvalidRowException += this.SuppressMainGridInvalidRow;
        this.detailGridView.FocusedColumnChanged += this.CheckFocusedFieldName;
        this.detailGridView.FocusedColumnChanged += this.LoadStatusOnFocusChange;
        this.detailGridView.PopupMenuShowing += this.BlockMainGridPopup;
        this.detailGridView.CustomRowCellEdit += this.NormalizeDetailGridCells;
        this.detailGridView.GridControl.Enter += this.DisableKeyPreviewLoadStatus;
        this.detailGridView.GridControl.Leave += this.EnableKeyPreviewForStatus;

        // the second section (lineGridView, lineTable)
        this.lineGridView.ValidatingEditor += this.ValidateDetailGridCell;
        this.lineGridView.CellValueChanged += this.RecalculateDetailTotals;
        this.lineGridView.CellValueChanging += this.RecalculateDetailRowOnValue;
        this.lineGridView.ValidateRow += this.ValidateMainGridRow;
        this.lineGridView.SelectionChanged += this.LoadDetailSubtypeOnSelect;
        this.lineGridView.InitNewRow += this.TrackNewDetailRow;
        this.lineGridView.RowUpdated += this.RefreshOnRowObjectChange;
        this.lineGridView.InvalidRowException += this.SuppressDetailGridInvalidRow;
        this.lineGridView.FocusedColumnChanged += this.CheckDetailFocusedField;
        this.lineGridView.FocusedColumnChanged += this.LoadKindOnFocusChange;
        this.lineGridView.PopupMenuShowing += this.BlockDetailGridPopup;
        this.lineGridView.GridControl.Enter += this.DisableKeyPreviewLoadKind;
        this.lineGridView.GridControl.Leave += this.EnableKeyPreviewFlushOnLeave;
        this.lineGridView.GridControl.Leave += this.EnableKeyPreviewForKind;

        // the third section (itemGridView, itemTable2)
        this.itemGridView.ValidatingEditor += this.ValidateItemCode;
        this.itemGridView.CellValueChanged += this.HandleGridCellChanged;
        this.itemGridView.CellValueChanging += this.HandlePriceCellChanged;
        this.itemGridView.ValidateRow += this.ValidateDetailRow;
        this.itemGridView.SelectionChanged += this.HandleGridSelectionChanged;
        this.itemGridView.InitNewRow += this.TrackNewItemRow;
        this.itemGridView.RowUpdated += this.RefreshOnRowObjectDelete;
        this.itemGridView.InvalidRowException += this.SuppressItemGridInvalidRow;
        this.itemGridView.PopupMenuShowing += this.BlockItemGridPopup;
        this.itemGridView.CustomRowCellEdit += this.NormalizeItemGridCells;
        this.itemGridView.GridControl.Enter += this.DisableKeyPreviewOnCodeLeave;
        this.itemGridView.GridControl.Leave += this.EnableKeyPreviewFlushRefresh;

        // the summary lines (deleted at once in the database) and the removed lines
        this.summaryGridView.CellValueChanged += this.OnLineCellChanged;
        this.summaryGridView.ValidateRow += this.ValidateLineRow;
        this.summaryGridView.InvalidRowException += this.HandleInvalidLineRow;
        this.summaryGridView.InvalidRowException += this.SuppressLookupInvalidRow;
        this.summaryGridView.PopupMenuShowing += this.BlockSecondaryGridPopup;
        this.summaryGridView.PopupMenuShowing += this.BlockMainFooterPopup;
        this.summaryGridView.CustomRowCellEdit += this.NormalizeSummaryGridCells;
        this.summaryGridView.GridControl.Enter += this.DisableKeyPreviewOnFocusLeave;
        this.summaryGridView.GridControl.Leave += this.EnableKeyPreviewOnFocusEnter;
        this.aeds.InvalidRowException += this.SuppressHeaderInvalidRow;
        this.aeds.InvalidRowException += this.SuppressFooterInvalidRow;
        this.aeds.PopupMenuShowing += this.BlockLookupPopup;
        this.aeds.PopupMenuShowing += this.BlockTotalPopup;
        this.aeds.PopupMenuShowing += this.BlockDetailFooterPopup;
        this.aeds.CustomRowCellEdit += this.NormalizeDeletedGridCells;
        this.aeds.GridControl.Enter += this.DisableKeyPreviewOnGridEnter;
        this.aeds.GridControl.Leave += this.EnableKeyPreviewOnGridLeave;

        // the header: a change marks the package changed; the look-ups show their names
        this.modeCombo.EditValueChanged += this.CodeComboChanged;
        this.modeCombo.Enter += this.LoadModeCombo;
        this.activeCheck.CheckedChanged += this.ActiveCheckChanged;
        this.periodCombo.Enter += this.LoadPeriodLookup;
        this.statusEdit.Enter += this.LoadUnitLookup;
        this.firstLookup.EditValueChanged += this.OnAmountEditChanged;
        this.secondLookup.EditValueChanged += this.OnTaxEditChanged;
        this.thirdLookup.EditValueChanged += this.OnFeeEditChanged;
        this.fourthLookup.EditValueChanged += this.OnDiscountEditChanged;
        this.fifthLookup.EditValueChanged += this.OnNoteEditChanged;
        this.firstLookupEdit.EditValueChanged += this.ShowFirstLookupText;
        this.secondLookupEdit.EditValueChanged += this.ShowSecondLookupText;
        this.eighthLookup.EditValueChanged += this.ShowThirdLookupText;
        this.firstLookup.Enter += this.RestoreLookupValues;
        this.netAmountEdit.Leave += this.OnNetAmountLeave;
        this.taxPercentEdit.EditValueChanged += this.OnGrossAmountChanged;
        this.grossAmountEdit.Leave += this.OnTaxAmountLeave;
        this.amountEdit.EditValueChanged += this.AbsoluteAmountChanged;
        this.convertedAmountEdit.EditValueChanged += this.AbsoluteTotalChanged;
        this.currencyComboBox.EditValueChanged += this.UpdateConvertedAmount;
        this.quantityEdit.Leave += this.NormalizeQuantityEdit;
        this.discountEdit.Leave += this.NormalizeDiscountEdit;
        this.taxEdit.Leave += this.NormalizeTaxEdit;
        this.totalEdit.Enter += this.RefreshTotalsOnEnter;
        this.subtotalEdit.EditValueChanged += this.RefreshOnTotalEdit;
        this.nameEdit.Leave += this.WarnEmptyName;
        this.descriptionEdit.Enter += this.DisableKeyPreviewOnEnter;
        this.descriptionEdit.Leave += this.EnableKeyPreviewOnLeave;
        this.codeEdit.Enter += this.DisableKeyPreviewOnNoticeLeave;
        this.codeEdit.Leave += this.EnableKeyPreviewFlushOnEnter;
        this.recordIdEdit.Enter += this.DisableKeyPreviewOnExit;
        this.saveButton.Enter += this.ShowSaveHelp;
        this.itemPictureEdit.DoubleClick += this.BrowseImageFile;
        this.itemPictureEdit.Click += this.RefreshPreview;
        header.Click += this.OnNoOpClick;
        this.originalIdEdit.EditValueChanged += this.OnNoOpChanged;
        this.manualAmountCheck.CheckedChanged += this.RefreshView;
        EventHandler[] marks = { this.RefreshOnReferenceChange, this.RefreshOnDateChange, this.RefreshOnNameChange, this.RefreshOnCodeChange,
            this.RefreshOnUnitChange, this.RefreshOnTypeChange, this.RefreshOnStatusChange, this.RefreshOnRemarkChange, this.RefreshOnFactorChange,
            this.RefreshOnRateChange, this.RefreshOnLimitChange, this.RefreshOnQuantityChange, this.RefreshOnPriceChange,
            this.RefreshOnDiscountChange, this.RefreshOnTaxChange, this.RefreshOnFeeChange, this.RefreshOnSurchargeChange,
            this.RefreshOnTotalChange, this.RefreshOnNoteChange, this.RefreshOnCommentChange, this.RefreshOnCountChange,
            this.NotifyFooterChanged, this.NotifyHeaderChanged };
        BaseEdit[] marked = { this.recordIdEdit, this.priceModeCombo, this.nameEdit, this.codeEdit, this.modeCombo, this.periodCombo,
            this.statusEdit, this.descriptionEdit, this.taxPercentEdit, this.convertedAmountEdit, this.grossAmountEdit, this.quantityEdit,
            this.netAmountEdit, this.discountEdit, this.taxEdit, this.amountEdit, this.secondLookupEdit, this.totalEdit, this.firstLookupEdit,
            this.eighthLookup, this.subtotalEdit, this.fifthLookup, this.currencyComboBox };
        for (int i = 0; i < marks.Length; i++)
        {
            ChangedEvent(marked[i], marks[i]);
        }

        this.ClientSize = new Size(1000, 680);
        this.Controls.Add(pages);
        this.Controls.Add(buttons);
        this.Controls.Add(header);
        this.KeyPreview = true;
        this.Name = "ItemEntryForm";
        this.Text = "ItemEntryForm";
        this.Load += this.ItemEntryForm_Load;
        this.FormClosing += this.ConfirmSaveOnClose;
        this.KeyDown += this.OnFormKeyDown;
        this.ResumeLayout(false);
    }

    /// <summary>Attaches the handler to the editor's value change.</summary>
    private static void ChangedEvent(BaseEdit edit, EventHandler handler)
    {
        if (edit is TextEdit)
        {
            ((TextEdit)edit).EditValueChanged += handler;
        }
        else if (edit is ComboBoxEdit)
        {
            ((ComboBoxEdit)edit).EditValueChanged += handler;
        }
        else if (edit is LookUpEdit)
        {
            ((LookUpEdit)edit).EditValueChanged += handler;
        }
    }
}
