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
/// What ItemEditForm2's four pieces use and none of them declares: the constructors, the fields and
/// controls, InitializeComponent with each handler attached to its control, the form's Load, and
/// the members the pieces call under names no piece defines: saving the item card in one batch
/// (npn), reading it by name (npm with a name), marking it changed (npm), clearing it (nqb), the
/// refresh (nqc), the totals under their other name, and the panels' focused-row refresh (npp, npq).
/// </summary>
public sealed partial class ItemEditForm2 : XtraForm
{
    // ---- services the pieces call through these names
    private AccessChecker accessChecker = new AccessChecker();
    private ComboBinder comboLoader;
    private DefaultOptions labelFormatter = new DefaultOptions();
    private PriceCalculator rateCalculator;
    private DataAccess dataClient;
    private DetailSource detailSource;
    private DataAccess2 lineFields = new DataAccess2();

    // ---- the item card
    private DataHelper.EditMode syncMode = DataHelper.EditMode.Add;
    /// <summary>The name the card was read under; the save rekeys what is stored under it.</summary>
    private string lastFilter = string.Empty;
    private string originalTypeValue = string.Empty;
    private bool exemptChecked;
    private string accessUser = string.Empty;
    private string exemptAccessUser = string.Empty;
    private string nfg = string.Empty;
    private bool suppressRefresh;
    private bool addingRow;
    private bool refreshPending;
    private bool skipCodeCheck;
    private bool markupUpdating;
    private bool priceUpdating;
    private bool marginUpdating;
    private bool nfj;
    private bool nfk;
    private int rowIndex;
    private int detailRowIndex;
    private int primaryInsertCount;
    private int secondaryInsertCount;
    private int tertiaryInsertCount;
    /// <summary>The card's lines, its three groups, and the prices (net), options and price levels of its kinds.</summary>
    private DataTable currentTable;
    private DataTable categoryTable;
    private DataTable itemsTable;
    private DataTable brandTable;
    private DataTable net;
    private DataTable optionsTable;
    private DataTable pricesTable;

    // ---- controls
    private IContainer components;
    private TextEdit idEdit;
    private TextEdit nameEdit;
    private MemoEdit notesEdit;
    private ComboBoxEdit typeCombo;
    private TextEdit dateEdit;
    private TextEdit priceEdit;
    private TextEdit secondaryEdit;
    private TextEdit quantityEdit;
    private TextEdit balanceEdit;
    private TextEdit amountEdit;
    private TextEdit niy;
    private TextEdit niz;
    private TextEdit nkf;
    private TextEdit nmf;
    private TextEdit ngi;
    private TextEdit copyTargetEdit;
    private ComboBoxEdit copySourceLookUp;
    private ComboBoxEdit niu;
    private ComboBoxEdit nfo;
    private CheckEdit nou;
    private CheckEdit exemptCheck;
    private RadioGroup taxOptionGroup;
    private LookUpEdit categoryCombo;
    private LookUpEdit brandCombo;
    private LookUpEdit descriptionEdit;
    private LookUpEdit typeDetailEdit;
    private LookUpEdit numberEdit;
    private LookUpEdit remarkEdit;
    private LookUpEdit groupLookUp;
    private LookUpEdit unitLookUp;
    private LookUpEdit rateLookUp;
    private LookUpEdit categoryLookUp;
    private LookUpEdit withholdingLookUp;
    private LookUpEdit taxTypeLookUp;
    private LookUpEdit nll;
    private LookUpEdit nhw;
    private LookUpEdit nhv;
    private LookUpEdit nhu;
    private LookUpEdit nls;
    private LabelControl nhx;
    private LabelControl nia;
    private LabelControl nhz;
    private LabelControl nhy;
    private LabelControl nlr;
    private LabelControl nlz;
    private LabelControl unitLabel;
    private LabelControl rateLabel;
    private LabelControl categoryLabel;
    private LabelControl njl;
    private LabelControl now;
    private LabelControl nox;
    private PictureEdit imageEdit;
    private OpenFileDialog openImageDialog;
    private Panel niw;
    private GridControl debitGrid;
    private GridControl njb;
    private GridControl njm;
    private GridControl nkh;
    private GridView gridView;
    private GridView searchGridView;
    private GridView nhi;
    private GridView lineGridView;
    private GridView detailGridView;
    private GridView creditGridView;
    private GridView njn;
    private GridView nki;
    private GridView debitGridView;
    private GridView itemGridView;
    private GridView pairGridView;
    private GridColumn itemNameColumn;
    private GridColumn detailNameColumn;
    private GridColumn codeColumn;
    private RepositoryItemComboBox nkq;
    private RepositoryItemComboBox nnn;
    private RepositoryItemComboBox itemCodeLookUp;
    private RepositoryItemComboBox lineCodeLookUp;
    private RepositoryItemComboBox detailCodeLookUp;
    private RepositoryItemComboBox pairCodeLookUp;
    private RepositoryItemComboBox nameComboBox;
    private RepositoryItemComboBox detailComboBox;
    private RepositoryItemComboBox selectedCodeLabel;
    private SimpleButton nfy;
    private SimpleButton nfw;

    private static readonly int[] LineKeys = { -1292813052, -1292789343, -1292764032, -1292658218, -1292782629, -1292763996, 0, -1292803198, -1292764141, -1292790349 };
    private static readonly int[] KindKeys = { -1292813052, -1292789343, -1292764032, -1292763996, -1292657601, -1292657552, 0, -1292657660, -1292657643, -1292790349 };

    /// <summary>A new item card (Add).</summary>
    public ItemEditForm2() : this(string.Empty)
    {
    }

    /// <summary>The item card saved under the name (Edit); an empty name starts a new one.</summary>
    public ItemEditForm2(string name)
    {
        this.InitializeComponent();
        this.comboLoader = new ComboBinder(AppContext.CurrentUser);
        this.rateCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.dataClient = new DataAccess(AppContext.CurrentUser);
        this.detailSource = new DetailSource(AppContext.CurrentUser);
        this.lastFilter = (name ?? string.Empty).Trim();
        this.nqb();
    }

    /// <summary>Fills the lists, then reads the card given by name (Edit) or leaves the new one (Add).</summary>
    private void ItemEditForm2_Load(object sender, EventArgs e)
    {
        this.comboLoader.LoadCategories(this.categoryCombo);
        this.comboLoader.LoadUnits(this.brandCombo);
        this.comboLoader.ebm(this.typeCombo);
        this.comboLoader.ebm(this.copySourceLookUp);
        if (this.lastFilter.Length > 0)
        {
            this.npm(this.lastFilter);
        }
        this.ApplyModeVisibility();
    }

    private void RecalculateTotals() { this.RecalculateGrandTotals(); }

    /// <summary>A value of the card changed: a saved card (Saved) becomes Edit, which the close asks to save.</summary>
    private void npm()
    {
        if (this.syncMode == DataHelper.EditMode.Saved)
        {
            this.syncMode = DataHelper.EditMode.Edit;
        }
    }

    /// <summary>
    /// Reads the card saved under the name: its lines with the query the save compares them with
    /// (under the string table's names), which leaves the card as it is when the read fails.
    /// </summary>
    private void npm(string name)
    {
        this.dataClient.SetQuery(StringResolver.sen(-1292664704));
        this.dataClient.AddParameter(StringResolver.sen(-1292658613), name);
        DataTable stored = null;
        if (this.dataClient.Fill(StringResolver.sen(-1292884491), ref stored, true) > 0 || stored == null)
        {
            return;
        }
        this.nameEdit.EditValue = name;
        this.lastFilter = name;
        foreach (DataRow row in stored.Rows)
        {
            this.currentTable.ImportRow(row);
        }
        this.syncMode = DataHelper.EditMode.Saved;
    }

    private void SaveChanges() { this.npn(); }

    /// <summary>
    /// Saves the card in one batch: its header and lines (SaveRecord), its three groups
    /// (SyncDetailRecords) and its kinds (SyncAllRecords, which rekeys what is stored under the
    /// old name). A saved card is Saved; a batch that fails shows the server's error.
    /// </summary>
    private void npn()
    {
        BatchWriter batch = new BatchWriter();
        this.SaveRecord(ref batch);
        foreach (int group in new int[] { -1292817345, -1292657589, -1292657583 })
        {
            this.SyncDetailRecords(ref batch, StringResolver.sen(group));
        }
        this.SyncAllRecords(ref batch);
        string error;
        if (batch.Execute(out error) != 0)
        {
            DialogLauncher.ShowMessageDialog(string.Format(StringResolver.Get(-1292203743), this.nameEdit.Text.Trim()), error);
            return;
        }
        this.lastFilter = this.nameEdit.Text.Trim();
        this.syncMode = DataHelper.EditMode.Saved;
        DataHelper.ShowStatus(Messages.RecordSaved);
    }

    /// <summary>The refresh: the card is read again under the name it was read or saved under.</summary>
    private void nqc()
    {
        string name = this.lastFilter;
        this.nqb();
        if (name.Length > 0)
        {
            this.npm(name);
        }
    }

    /// <summary>Empties the card for a new item (Add): the editors, and new tables bound to their grids.</summary>
    private void nqb()
    {
        int[] line = LineKeys;
        int[] kind = KindKeys;
        this.currentTable = ItemFormGrids.NewTable(this.gridView, line);
        this.categoryTable = ItemFormGrids.NewTable(this.searchGridView, line);
        this.nhi.GridControl.DataSource = this.categoryTable;
        this.itemsTable = ItemFormGrids.NewTable(this.lineGridView, line);
        this.brandTable = ItemFormGrids.NewTable(this.detailGridView, line);
        this.net = ItemFormGrids.NewTable(this.creditGridView, kind);
        this.optionsTable = ItemFormGrids.NewTable(this.njn, kind);
        this.pricesTable = ItemFormGrids.NewTable(this.nki, kind);
        ItemFormGrids.NewTable(this.debitGridView, kind);
        ItemFormGrids.NewTable(this.itemGridView, line);
        ItemFormGrids.NewTable(this.pairGridView, kind);
        this.nfo.EditValue = StringResolver.sen(-1292827420);
        this.niu.EditValue = StringResolver.sen(-1292764961);
        foreach (TextEdit edit in new TextEdit[] { this.idEdit, this.nameEdit, this.notesEdit, this.ngi, this.copyTargetEdit })
        {
            edit.EditValue = string.Empty;
        }
        foreach (TextEdit number in new TextEdit[] { this.dateEdit, this.priceEdit, this.secondaryEdit, this.quantityEdit, this.balanceEdit,
            this.amountEdit, this.niy, this.niz, this.nkf, this.nmf })
        {
            number.EditValue = 0m;
        }
        foreach (LookUpEdit lookup in new LookUpEdit[] { this.descriptionEdit, this.typeDetailEdit, this.numberEdit, this.remarkEdit, this.groupLookUp,
            this.unitLookUp, this.rateLookUp, this.categoryLookUp, this.nll, this.nhw, this.nhv, this.nhu, this.nls })
        {
            lookup.EditValue = string.Empty;
        }
        this.typeCombo.EditValue = string.Empty;
        this.imageEdit.Image = null;
        this.syncMode = DataHelper.EditMode.Add;
    }

    /// <summary>The options panel (njn) shown for its mode: its code column editable only on the new row.</summary>
    private void npp(object sender, FocusedRowChangedEventArgs e)
    {
        this.ToggleEditAllowedOnFocusedRow(sender, e ?? new FocusedRowChangedEventArgs(GridControl.InvalidRowHandle, this.njn.FocusedRowHandle));
    }

    /// <summary>The prices panel (creditGridView) shown for its mode: its code column editable only on the new row.</summary>
    private void npq(object sender, FocusedRowChangedEventArgs e)
    {
        this.ToggleEditAllowedOnFocusedRow(sender, e ?? new FocusedRowChangedEventArgs(GridControl.InvalidRowHandle, this.creditGridView.FocusedRowHandle));
    }

    private static SimpleButton Button(Control parent, string name, int index, EventHandler click)
    {
        SimpleButton button = new SimpleButton();
        button.Name = name;
        button.Text = name;
        button.Location = new Point(4, 4 + index * 26);
        button.Size = new Size(112, 22);
        button.Click += click;
        parent.Controls.Add(button);
        return button;
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.idEdit = new TextEdit();
        this.nameEdit = new TextEdit();
        this.notesEdit = new MemoEdit();
        this.typeCombo = new ComboBoxEdit();
        this.dateEdit = new TextEdit();
        this.priceEdit = new TextEdit();
        this.secondaryEdit = new TextEdit();
        this.quantityEdit = new TextEdit();
        this.balanceEdit = new TextEdit();
        this.amountEdit = new TextEdit();
        this.niy = new TextEdit();
        this.niz = new TextEdit();
        this.nkf = new TextEdit();
        this.nmf = new TextEdit();
        this.ngi = new TextEdit();
        this.copyTargetEdit = new TextEdit();
        this.copySourceLookUp = new ComboBoxEdit();
        this.niu = new ComboBoxEdit();
        this.nfo = new ComboBoxEdit();
        this.nou = new CheckEdit();
        this.exemptCheck = new CheckEdit();
        this.taxOptionGroup = new RadioGroup();
        this.categoryCombo = new LookUpEdit();
        this.brandCombo = new LookUpEdit();
        this.descriptionEdit = new LookUpEdit();
        this.typeDetailEdit = new LookUpEdit();
        this.numberEdit = new LookUpEdit();
        this.remarkEdit = new LookUpEdit();
        this.groupLookUp = new LookUpEdit();
        this.unitLookUp = new LookUpEdit();
        this.rateLookUp = new LookUpEdit();
        this.categoryLookUp = new LookUpEdit();
        this.withholdingLookUp = new LookUpEdit();
        this.taxTypeLookUp = new LookUpEdit();
        this.nll = new LookUpEdit();
        this.nhw = new LookUpEdit();
        this.nhv = new LookUpEdit();
        this.nhu = new LookUpEdit();
        this.nls = new LookUpEdit();
        this.nhx = new LabelControl();
        this.nia = new LabelControl();
        this.nhz = new LabelControl();
        this.nhy = new LabelControl();
        this.nlr = new LabelControl();
        this.nlz = new LabelControl();
        this.unitLabel = new LabelControl();
        this.rateLabel = new LabelControl();
        this.categoryLabel = new LabelControl();
        this.njl = new LabelControl();
        this.now = new LabelControl();
        this.nox = new LabelControl();
        this.imageEdit = new PictureEdit();
        this.openImageDialog = new OpenFileDialog();
        this.niw = new Panel();
        this.debitGrid = new GridControl();
        this.njb = new GridControl();
        this.njm = new GridControl();
        this.nkh = new GridControl();
        this.nkq = new RepositoryItemComboBox();
        this.nnn = new RepositoryItemComboBox();
        this.itemCodeLookUp = new RepositoryItemComboBox();
        this.lineCodeLookUp = new RepositoryItemComboBox();
        this.detailCodeLookUp = new RepositoryItemComboBox();
        this.pairCodeLookUp = new RepositoryItemComboBox();
        this.nameComboBox = new RepositoryItemComboBox();
        this.detailComboBox = new RepositoryItemComboBox();
        this.selectedCodeLabel = new RepositoryItemComboBox();
        Panel header = new Panel();
        Panel buttons = new Panel();
        TabControl pages = new TabControl();
        this.SuspendLayout();

        // header: the card's fields, four to a row, each named for its field
        Control[] fields = { this.idEdit, this.nameEdit, this.typeCombo, this.ngi, this.categoryCombo, this.brandCombo, this.dateEdit, this.priceEdit,
            this.secondaryEdit, this.niy, this.niz, this.quantityEdit, this.balanceEdit, this.amountEdit, this.nkf, this.nmf, this.nfo, this.nou,
            this.niu, this.exemptCheck, this.descriptionEdit, this.typeDetailEdit, this.numberEdit, this.remarkEdit, this.groupLookUp,
            this.unitLookUp, this.unitLabel, this.rateLookUp, this.rateLabel, this.categoryLookUp, this.categoryLabel, this.withholdingLookUp,
            this.taxTypeLookUp, this.nll, this.nhx, this.nhw, this.nia, this.nhv, this.nhz, this.nhu, this.nhy, this.nls, this.nlr,
            this.copySourceLookUp, this.copyTargetEdit, this.nlz, this.njl, this.now, this.nox, this.notesEdit };
        string[] names = { "idEdit", "nameEdit", "typeCombo", "ngi", "categoryCombo", "brandCombo", "dateEdit", "priceEdit", "secondaryEdit",
            "niy", "niz", "quantityEdit", "balanceEdit", "amountEdit", "nkf", "nmf", "nfo", "nou", "niu", "exemptCheck", "descriptionEdit",
            "typeDetailEdit", "numberEdit", "remarkEdit", "groupLookUp", "unitLookUp", "unitLabel", "rateLookUp", "rateLabel", "categoryLookUp",
            "categoryLabel", "withholdingLookUp", "taxTypeLookUp", "nll", "nhx", "nhw", "nia", "nhv", "nhz", "nhu", "nhy", "nls", "nlr",
            "copySourceLookUp", "copyTargetEdit", "nlz", "njl", "now", "nox", "notesEdit" };
        for (int i = 0; i < fields.Length; i++)
        {
            fields[i].Name = names[i];
            fields[i].Location = new Point(6 + (i % 4) * 160, 6 + (i / 4) * 23);
            fields[i].Size = new Size(154, 20);
            header.Controls.Add(fields[i]);
        }
        foreach (TextEdit number in new TextEdit[] { this.dateEdit, this.priceEdit, this.secondaryEdit, this.quantityEdit, this.balanceEdit,
            this.amountEdit, this.niy, this.niz, this.nkf, this.nmf })
        {
            number.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        }
        this.nou.Text = "nou";
        this.exemptCheck.Text = "exemptCheck";
        this.nfo.Properties.Items.AddRange(new object[] { StringResolver.sen(-1292827420), StringResolver.sen(-1292826828) });
        this.niu.Properties.Items.AddRange(new object[] { StringResolver.sen(-1292764961), StringResolver.sen(-1292826852),
            StringResolver.sen(-1292826836), StringResolver.sen(-1292826700) });
        foreach (int option in new int[] { -1292827420, -1292826828, -1292812448, -1292827412 })
        {
            this.taxOptionGroup.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(StringResolver.sen(option), StringResolver.sen(option)));
        }
        this.taxOptionGroup.Name = "taxOptionGroup";
        this.taxOptionGroup.Location = new Point(646, 6);
        this.taxOptionGroup.Size = new Size(150, 100);
        this.imageEdit.Name = "imageEdit";
        this.imageEdit.Location = new Point(646, 110);
        this.imageEdit.Size = new Size(120, 120);
        header.Controls.Add(this.taxOptionGroup);
        header.Controls.Add(this.imageEdit);
        header.Dock = DockStyle.Top;
        header.Height = 6 + ((fields.Length + 3) / 4) * 23 + 6;

        // the grids: the lines, the three groups (two views on the first), the kinds' panels by mode
        this.gridView = ItemFormGrids.AddPage(pages, "grid", new GridControl());
        this.searchGridView = ItemFormGrids.AddPage(pages, "searchGrid", new GridControl());
        this.nhi = ItemFormGrids.AddPage(pages, "nhiGrid", new GridControl());
        this.lineGridView = ItemFormGrids.AddPage(pages, "lineGrid", new GridControl());
        this.detailGridView = ItemFormGrids.AddPage(pages, "detailGrid", new GridControl());
        this.itemGridView = ItemFormGrids.AddPage(pages, "itemGrid", new GridControl());
        this.pairGridView = ItemFormGrids.AddPage(pages, "pairGrid", new GridControl());
        pages.Dock = DockStyle.Fill;
        // the mode's panel below the pages: the debit rows (niw) or one of the kinds' grids
        Panel modes = new Panel();
        modes.Dock = DockStyle.Bottom;
        modes.Height = 180;
        this.niw.Dock = DockStyle.Fill;
        this.debitGridView = ItemFormGrids.AddView(this.niw, "debitGrid", this.debitGrid);
        this.creditGridView = ItemFormGrids.AddView(modes, "njb", this.njb);
        this.njn = ItemFormGrids.AddView(modes, "njm", this.njm);
        this.nki = ItemFormGrids.AddView(modes, "nkh", this.nkh);
        modes.Controls.Add(this.niw);
        this.itemNameColumn = AddColumns(this.lineGridView, LineKeys, -1292658218, this.nameComboBox);
        this.detailNameColumn = AddColumns(this.detailGridView, LineKeys, -1292658218, this.detailComboBox);
        this.codeColumn = AddColumns(this.creditGridView, KindKeys, -1292763996, this.nkq);
        this.nhi.GridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.nnn, this.lineCodeLookUp });
        this.searchGridView.GridControl.RepositoryItems.Add(this.selectedCodeLabel);
        this.itemGridView.GridControl.RepositoryItems.Add(this.itemCodeLookUp);
        this.debitGrid.RepositoryItems.Add(this.detailCodeLookUp);
        this.pairGridView.GridControl.RepositoryItems.Add(this.pairCodeLookUp);

        // buttons down the right side
        this.nfy = Button(buttons, "nfy", 0, this.ConfirmSave);
        this.nfw = Button(buttons, "nfw", 1, this.HandleRefreshClick);
        string[] commands = { "Close", "Categories", "Brands", "Report", "Picture", "No picture", "Delete row", "Reset", "Delete line",
            "Delete by mode", "Delete debit", "Items", "Distribute", "Lookups", "Delete line row", "Delete detail row" };
        EventHandler[] clicks = { this.HandleCloseClick, this.OpenCategoryEditor, this.OpenBrandEditor, this.OpenReportForm, this.BrowseImage,
            this.ClearImage, this.DeleteSelectedRowWithConfirm, this.ResetAndRecalculate, this.ConfirmDeleteSelectedRow,
            this.DeleteSelectedItemByMode, this.DeleteSelectedRowIfValid, this.OpenDetailDialog, this.DistributeAmountAcrossRows,
            this.SwapEditorValuesOnClick, this.DeleteLineRow, this.DeleteDetailRow };
        for (int i = 0; i < commands.Length; i++)
        {
            Button(buttons, commands[i], 2 + i, clicks[i]);
        }
        buttons.Dock = DockStyle.Right;
        buttons.Width = 122;

        // the lines (gridView)
        this.gridView.CellValueChanged += this.HandleCellValueChanged;
        this.gridView.ValidateRow += this.ValidateDescriptionOnRow;
        this.gridView.InvalidRowException += this.SetExceptionModeOnInvalidRow;
        this.gridView.PopupMenuShowing += this.DisablePopupMenuOnGridA;
        // the first group (searchGridView; the .2 piece's nhi on the same table)
        this.searchGridView.ValidatingEditor += this.ValidateSearchEditorValue;
        this.searchGridView.SelectionChanged += this.OnSelectionChangedRefresh;
        this.searchGridView.InitNewRow += this.TrackNewRowState;
        this.searchGridView.FocusedColumnChanged += this.RefreshViewOnFocusedColumnK;
        this.searchGridView.PopupMenuShowing += this.DisablePopupMenuOnGridB;
        this.searchGridView.GridControl.Enter += this.DisableKeyPreviewOnClose;
        this.searchGridView.GridControl.Leave += this.EnableKeyPreviewAndFlush;
        this.nhi.CellValueChanged += this.HandleItemCellChange;
        this.nhi.CellValueChanging += this.UpdateTotalOnValueChange;
        this.nhi.ValidateRow += this.ValidateRequiredFieldsOnRow;
        this.nhi.RowUpdated += this.RefreshTotalsOnRowChange;
        this.nhi.InvalidRowException += this.SuppressInvalidRowDialog;
        this.nhi.FocusedColumnChanged += this.RefreshViewOnFocusedColumnY;
        this.nhi.PopupMenuShowing += this.DisablePopupMenuOnGridC;
        this.nhi.GridControl.Enter += this.DisableKeyPreviewForEditorKy;
        this.nhi.GridControl.Leave += this.EnableKeyPreviewAfterEditorKy;
        // the second and third groups (lineGridView, detailGridView)
        this.lineGridView.FocusedRowChanged += this.OnLineFocusedRowChanged;
        this.lineGridView.ValidatingEditor += this.OnLineValidateEditor;
        this.lineGridView.SelectionChanged += this.OnLineSelectionChanged;
        this.lineGridView.CellValueChanging += this.OnLineRateCellChanged;
        this.lineGridView.CellValueChanged += this.OnLineCellValueChanged;
        this.lineGridView.InitNewRow += this.OnLineInitNewRow;
        this.lineGridView.PopupMenuShowing += this.OnLinePopupMenuShowing;
        this.lineGridView.ValidateRow += this.OnLineValidateRow;
        this.lineGridView.RowUpdated += this.OnLineRowObjectChanged;
        this.lineGridView.InvalidRowException += this.OnLineInvalidRow;
        this.lineGridView.GridControl.Enter += this.DisableKeyPreview;
        this.lineGridView.GridControl.Leave += this.EnableKeyPreviewAndRefresh;
        this.detailGridView.FocusedRowChanged += this.OnDetailFocusedRowChanged;
        this.detailGridView.ValidatingEditor += this.OnDetailValidateEditor;
        this.detailGridView.SelectionChanged += this.OnDetailSelectionChanged;
        this.detailGridView.CellValueChanging += this.OnDetailRateCellChanged;
        this.detailGridView.CellValueChanged += this.OnDetailCellValueChanged;
        this.detailGridView.InitNewRow += this.OnDetailInitNewRow;
        this.detailGridView.PopupMenuShowing += this.OnDetailPopupMenuShowing;
        this.detailGridView.ValidateRow += this.OnDetailValidateRow;
        this.detailGridView.RowUpdated += this.OnDetailRowObjectChanged;
        this.detailGridView.InvalidRowException += this.OnDetailInvalidRow;
        this.detailGridView.GridControl.Enter += this.DisableKeyPreviewOnLeave;
        this.detailGridView.GridControl.Leave += this.EnableKeyPreviewOnActivate;
        // the kinds' panels: prices (creditGridView on njb), options (njn on njm), price levels (nki on nkh)
        this.creditGridView.CellValueChanged += this.RecalculateDiscountOnCellChanged;
        this.creditGridView.ValidateRow += this.ValidateRequiredItemColumns;
        this.creditGridView.FocusedRowChanged += this.ToggleEditAllowedOnFocusedRow;
        this.creditGridView.CustomRowCellEdit += this.OnCreditCustomCellEdit;
        this.creditGridView.PopupMenuShowing += this.DisablePopupMenuOnGridD;
        this.njb.Enter += this.DisableKeyPreviewForEditorKq;
        this.njb.Leave += this.EnableKeyPreviewAfterEditorKq;
        this.njn.CellValueChanged += this.HandleEditableCellChange;
        this.njn.FocusedRowChanged += this.npp;
        this.njn.SelectionChanged += delegate { this.LoadSelectedItemIntoEditor(this, EventArgs.Empty); };
        this.njn.PopupMenuShowing += this.DisablePopupMenuOnGridE;
        this.nki.ValidatingEditor += this.ValidateEditorValueUnique;
        this.nki.ValidateRow += this.ValidateNameOnRowAndSetError;
        this.nki.InvalidRowException += this.SkipInvalidRowDialog;
        this.nki.PopupMenuShowing += this.DisablePopupMenuOnGridF;
        // the debit rows, the flags and the pairs
        this.debitGridView.CellValueChanged += this.ApplyCellChangeFlags;
        this.debitGridView.ValidatingEditor += this.ValidateCodeEditorValue;
        this.debitGridView.ValidateRow += this.ValidateRowNotEqualToInput;
        this.debitGridView.InvalidRowException += this.SetDetailRowExceptionNoAction;
        this.debitGridView.CustomRowCellEdit += this.OnCustomCellEditNonNegative;
        this.debitGridView.FocusedColumnChanged += this.RefreshViewOnFocusedColumnX;
        this.debitGrid.Enter += this.DisableKeyPreviewForEditorLw;
        this.debitGrid.Leave += this.EnableKeyPreviewAfterEditorLw;
        this.itemGridView.CellValueChanged += this.SyncFlagColumnsOnCellChanged;
        this.itemGridView.InvalidRowException += this.SetItemRowExceptionNoAction;
        this.itemGridView.GridControl.Enter += this.DisableKeyPreviewForEditorLy;
        this.itemGridView.GridControl.Leave += this.EnableKeyPreviewAfterEditorLy;
        this.pairGridView.ValidateRow += this.ValidateRequiredPairColumns;
        this.pairGridView.InvalidRowException += this.SetPairRowExceptionNoAction;
        this.pairGridView.FocusedColumnChanged += this.RefreshViewOnFocusedColumnW;
        this.pairGridView.GridControl.Enter += this.DisableKeyPreviewOnCommandW;
        this.pairGridView.GridControl.Leave += this.EnableKeyPreviewOnCommandX;

        // the header: names beside the look-ups, price and markup, the mode's panel, approvals
        this.nll.EditValueChanged += this.ShowFirstFormattedValue;
        this.nhw.EditValueChanged += this.ShowSecondFormattedValue;
        this.nhv.EditValueChanged += this.ShowThirdFormattedValue;
        this.nhu.EditValueChanged += this.ShowFourthFormattedValue;
        this.nls.EditValueChanged += this.ShowFifthFormattedValue;
        this.unitLookUp.EditValueChanged += this.OnUnitLookUpChanged;
        this.rateLookUp.EditValueChanged += this.OnRateLookUpChanged;
        this.categoryLookUp.EditValueChanged += this.OnCategoryLookUpChanged;
        this.ngi.EditValueChanged += this.OnPlaceholderChanged;
        this.niu.EditValueChanged += this.ApplyModeSelectionChanged;
        this.niy.EditValueChanged += this.RecomputePriceOnMarkupChange;
        this.niz.Leave += this.RecomputeMarkupOnPriceChange;
        this.secondaryEdit.Leave += this.NormalizeAmountAndRefresh;
        this.amountEdit.Leave += this.AbsoluteValueOnChange;
        this.quantityEdit.Leave += this.OnQuantityEditChanged;
        this.dateEdit.Leave += this.OnPriceEditChanged;
        this.priceEdit.Leave += this.OnTotalEditChanged;
        this.balanceEdit.Leave += this.OnBalanceEditChanged;
        this.typeCombo.EditValueChanged += this.SyncTotalEditValueOnChange;
        this.typeCombo.Enter += this.LockDetailEditor;
        this.exemptCheck.CheckedChanged += this.ToggleDisabledStateOnCheck;
        this.copySourceLookUp.EditValueChanged += this.CopyLookupValueOnChange;
        this.copySourceLookUp.Enter += this.LockLookupEditor;
        this.categoryCombo.Enter += this.RefreshViewOnCommandV;
        this.brandCombo.Enter += this.RefreshViewOnCommandU;
        this.nameEdit.Leave += this.ValidateNameNotEmpty;
        this.nfy.Enter += this.ShowStatusMessageOnCommandY;
        this.imageEdit.DoubleClick += this.HandleUnusedLoad;
        this.notesEdit.EditValueChanged += this.HandleUnusedChange;
        this.copyTargetEdit.EditValueChanged += this.HandleUnusedEdit;
        EventHandler[] totals = { this.RefreshTotalsOnButtonW, this.RefreshTotalsOnButtonX, this.RefreshTotalsOnButtonY, this.RefreshTotalsOnButtonZ,
            this.RefreshTotalsOnButtonRa, this.RefreshTotalsOnButtonRb, this.RefreshTotalsOnButtonRc, this.RefreshTotalsOnButtonRf,
            this.RefreshTotalsOnButtonRg, this.RefreshTotalsOnButtonRh, this.RefreshTotalsOnButtonRk, this.RefreshTotalsOnButtonRl,
            this.RefreshTotalsOnButtonRm, this.RefreshTotalsOnButtonRn, this.RefreshTotalsOnButtonRo, this.RefreshTotalsOnButtonRp,
            this.RefreshTotalsOnButtonRq, this.RefreshTotalsOnButtonRr, this.RefreshTotalsOnButtonRs, this.RefreshTotalsOnButtonRt,
            this.RefreshTotalsOnCommandE, this.RefreshTotalsOnCommandF, this.OnRecalcRequested, this.OnRecalcRequestedFirst,
            this.OnRecalcRequestedSecond };
        LookUpEdit[] changed = { this.descriptionEdit, this.typeDetailEdit, this.numberEdit, this.remarkEdit, this.groupLookUp, this.withholdingLookUp,
            this.taxTypeLookUp, this.categoryCombo, this.brandCombo };
        for (int i = 0; i < totals.Length; i++)
        {
            if (i < changed.Length)
            {
                changed[i].EditValueChanged += totals[i];
            }
            else
            {
                Button(buttons, "total" + i, 18 + i - changed.Length, totals[i]);
            }
        }

        this.ClientSize = new Size(1100, 720);
        this.Controls.Add(pages);
        this.Controls.Add(modes);
        this.Controls.Add(buttons);
        this.Controls.Add(header);
        this.KeyPreview = true;
        this.Name = "ItemEditForm2";
        this.Text = "ItemEditForm2";
        this.Load += this.ItemEditForm2_Load;
        this.Activated += this.RefreshTotalsOnActivate;
        this.FormClosing += this.ConfirmSaveOnClosing;
        this.KeyDown += this.HandleFunctionKeys;
        this.ResumeLayout(false);
    }

    /// <summary>
    /// The view's columns, one for each key (the 0 only separates text from decimal fields): the unit
    /// column picks from the editor, and the column of <paramref name="returned"/> is handed back.
    /// </summary>
    private static GridColumn AddColumns(GridView view, int[] keys, int returned, RepositoryItemComboBox editor)
    {
        view.GridControl.RepositoryItems.Add(editor);
        GridColumn found = null;
        foreach (int key in keys)
        {
            if (key == 0)
            {
                continue;
            }
            GridColumn column = new GridColumn();
            column.FieldName = column.Caption = StringResolver.sen(key);
            column.VisibleIndex = view.Columns.Count;
            if (key == -1292763996)
            {
                column.ColumnEdit = editor;
            }
            view.Columns.Add(column);
            if (key == returned)
            {
                found = column;
            }
        }
        return found;
    }
}
