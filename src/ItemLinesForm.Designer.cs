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
/// What ItemLinesForm's two pieces use and neither declares: the constructors, the fields and
/// controls, InitializeComponent with each handler attached to its control, and the members the
/// pieces call under names no piece defines: opening a document's lines (LoadRecord,
/// LoadDocument, RunSearch), clearing the form, reloading its lists, the access modes and the
/// buttons' state.
/// </summary>
public sealed partial class ItemLinesForm : XtraForm
{
    // ---- services the pieces call through these names
    private DataAccess queryExecutor;
    private ComboBinder comboLoader;
    private DefaultOptions descriptionResolver = new DefaultOptions();
    private DetailSource itemResolver;
    private PriceCalculator amountCalculator;
    private AccessChecker lookupDialog = new AccessChecker();
    private DataAccess2 lineRecord = new DataAccess2();

    // ---- the document
    private DataHelper.EditMode editMode = DataHelper.EditMode.Add;
    private DataHelper.EditMode previousMode = DataHelper.EditMode.Idle;
    /// <summary>The reference the lines were loaded under; the export rekeys them when the reference changes.</summary>
    private string currentDocNumber = string.Empty;
    private string selectedKey = string.Empty;
    private string logSource = string.Empty;
    private int detailRowCount;
    private int itemRowCount;
    private bool newRowPending;
    private bool refreshPending;
    private DataTable stockInTable;
    private DataTable primaryCodeTable;
    private DataTable secondaryCodeTable;
    private DataTable auditTable;

    // ---- controls
    private IContainer components;
    private Panel containerPanel;
    private TextEdit referenceEdit;
    private TextEdit prefixEdit;
    private TextEdit suffixEdit;
    private TextEdit codeEdit;
    private TextEdit barcodeEdit;
    private TextEdit noteEdit;
    private LabelControl prefixLabel;
    private LabelControl suffixLabel;
    private LabelControl codeLabel;
    private LabelControl barcodeLabel;
    private LabelControl noteLabel;
    private LookUpEdit sourceLookup;
    private LookUpEdit targetLookup;
    private LabelControl sourceLabel;
    private LabelControl targetLabel;
    private LookUpEdit categoryKey;
    private LookUpEdit unitKey;
    private ComboBoxEdit paymentTypeEdit;
    private CheckEdit overrideCheck;
    private TextEdit rateEdit;
    private TextEdit quantityEdit;
    private TextEdit subtotalEdit;
    private TextEdit totalEdit;
    private TextEdit finalTotalEdit;
    private PictureEdit productPicture;
    private OpenFileDialog imageDialog;
    private GridControl itemGrid;
    private GridView itemGridView;
    private GridView detailGridView;
    private GridView firstGridView;
    private GridView secondGridView;
    private GridView mainGridView;
    private GridColumn firstColumn;
    private GridColumn secondColumn;
    private RepositoryItemComboBox itemCodeKey;
    private RepositoryItemComboBox firstComboBox;
    private RepositoryItemComboBox secondComboBox;
    private SimpleButton saveButton;
    private SimpleButton cancelButton;
    private SimpleButton printButton;
    private SimpleButton exportButton;
    private ToolStripMenuItem addMenuItem;
    private ToolStripMenuItem saveMenuItem;

    /// <summary>New lines (Add).</summary>
    public ItemLinesForm() : this(string.Empty)
    {
    }

    /// <summary>The lines stored under the reference (Edit); an empty reference starts new ones.</summary>
    public ItemLinesForm(string reference)
    {
        this.InitializeComponent();
        this.queryExecutor = new DataAccess(AppContext.CurrentUser);
        this.comboLoader = new ComboBinder(AppContext.CurrentUser);
        this.itemResolver = new DetailSource(AppContext.CurrentUser);
        this.amountCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.ClearForm();
        this.currentDocNumber = (reference ?? string.Empty).Trim();
        this.referenceEdit.EditValue = this.currentDocNumber;
        this.editMode = this.currentDocNumber.Length > 0 ? DataHelper.EditMode.Edit : DataHelper.EditMode.Add;
    }

    private void LoadRecord() { this.LoadDocument(this.currentDocNumber); }

    /// <summary>
    /// Reads the stored lines of the reference into the three line tables, by their line type, with
    /// the query ExportLinesByType compares them with; a table whose read fails keeps its lines.
    /// </summary>
    private void LoadDocument(string reference)
    {
        this.currentDocNumber = reference;
        this.referenceEdit.EditValue = reference;
        int[] lineTypes = { -1292817345, -1292657589, -1292657583 };
        DataTable[] tables = { this.stockInTable, this.primaryCodeTable, this.secondaryCodeTable };
        for (int i = 0; i < tables.Length; i++)
        {
            this.queryExecutor.LoadCommand(StringResolver.Get(-1292642684));
            this.queryExecutor.SetParameter(StringResolver.Get(-1292658613), reference);
            this.queryExecutor.SetParameter(StringResolver.Get(-1292768695), StringResolver.Get(lineTypes[i]));
            DataTable stored = null;
            if (this.queryExecutor.Query(StringResolver.Get(-1292884491), ref stored, true) > 0 || stored == null)
            {
                continue;
            }
            tables[i].Rows.Clear();
            foreach (DataRow row in stored.Rows)
            {
                DataRow line = tables[i].NewRow();
                foreach (DataColumn column in tables[i].Columns)
                {
                    if (stored.Columns.Contains(column.ColumnName))
                    {
                        line[column] = row[column.ColumnName];
                    }
                }
                line[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
                tables[i].Rows.Add(line);
            }
        }
        this.RecalculateTotals();
    }

    /// <summary>The search (F11): the lines stored under the reference typed are opened for editing.</summary>
    private void RunSearch()
    {
        string reference = this.referenceEdit.Text.Trim();
        if (reference.Length == 0)
        {
            this.referenceEdit.Focus();
            return;
        }
        this.ClearForm();
        this.LoadDocument(reference);
        this.editMode = DataHelper.EditMode.Edit;
        this.UpdateButtons();
    }

    /// <summary>Empties the editors and the tables for new lines (Add).</summary>
    private void ClearForm()
    {
        this.stockInTable = ItemFormGrids.NewTable(this.itemGridView, -1292813052, -1292789343, -1292764032, -1292658218, -1292782629, -1292763996, 0, -1292803198, -1292764141, -1292790349);
        this.primaryCodeTable = ItemFormGrids.NewTable(this.firstGridView, -1292813052, -1292789343, -1292764032, -1292658218, -1292782629, -1292763996, 0, -1292803198, -1292764141, -1292790349);
        this.secondaryCodeTable = ItemFormGrids.NewTable(this.secondGridView, -1292813052, -1292789343, -1292764032, -1292658218, -1292782629, -1292763996, 0, -1292803198, -1292764141, -1292790349);
        ItemFormGrids.NewTable(this.detailGridView, -1292813052, -1292789343, -1292764032, -1292657191, 0, -1292803198, -1292657176, -1292657153, -1292657278, -1292657271);
        ItemFormGrids.NewTable(this.mainGridView, -1292791929, -1292764193, -1292764272, -1292656447, -1292656398, -1292656392, -1292656498, -1292656492, -1292656486, -1292656480);
        this.paymentTypeEdit.EditValue = StringResolver.Get(-1292827420);
        this.auditTable = ItemFormGrids.NewTable(null, -1292764193, -1292764272, -1292656152, -1292656133, -1292656241, -1292656237, -1292656217, -1292656213, -1292656193);
        foreach (TextEdit edit in new TextEdit[] { this.referenceEdit, this.prefixEdit, this.suffixEdit, this.codeEdit, this.barcodeEdit, this.noteEdit })
        {
            edit.EditValue = string.Empty;
        }
        foreach (TextEdit number in new TextEdit[] { this.rateEdit, this.quantityEdit, this.subtotalEdit, this.totalEdit, this.finalTotalEdit })
        {
            number.EditValue = 0m;
        }
        this.sourceLookup.EditValue = string.Empty;
        this.targetLookup.EditValue = string.Empty;
        this.productPicture.Image = null;
        this.currentDocNumber = string.Empty;
        this.editMode = DataHelper.EditMode.Add;
    }

    /// <summary>The item lists are read again: categories, units and the item's units.</summary>
    private void ReloadItems()
    {
        this.comboLoader.LoadCategories(this.categoryKey);
        this.comboLoader.LoadUnits(this.unitKey);
    }

    /// <summary>Stations that may only look (read-only and view-only access modes) get no search or reset and no editing in the grids.</summary>
    private void ApplyAccess()
    {
        bool readOnly = AppSettings.CurrentAccessMode == AppSettings.AccessMode.ReadOnly || AppSettings.CurrentAccessMode == AppSettings.AccessMode.ViewOnly;
        this.addMenuItem.Visible = !readOnly;
        this.saveMenuItem.Visible = !readOnly;
        foreach (GridView view in new GridView[] { this.itemGridView, this.detailGridView, this.firstGridView, this.secondGridView, this.mainGridView })
        {
            view.OptionsBehavior.Editable = !readOnly;
        }
    }

    /// <summary>The Edit that was pending from before is let go.</summary>
    private void ResetPending()
    {
        this.previousMode = DataHelper.EditMode.Idle;
    }

    /// <summary>
    /// The menu and the buttons for the mode: the search works while new lines are entered (Add)
    /// and the reset (F12) while lines are open (Add, Edit); the print needs stored lines (Edit).
    /// </summary>
    private void UpdateButtons()
    {
        bool open = this.editMode == DataHelper.EditMode.Add || this.editMode == DataHelper.EditMode.Edit;
        this.addMenuItem.Enabled = this.editMode == DataHelper.EditMode.Add;
        this.saveMenuItem.Enabled = open;
        this.saveButton.Enabled = open;
        this.printButton.Enabled = this.editMode == DataHelper.EditMode.Edit;
    }

    /// <summary>
    /// The stock-in grid's code editor: the code (or barcode) typed is looked up as the code grids'
    /// editors look theirs up, and the item kept in lineRecord, from which OnItemCellChanged fills
    /// the line; the cell takes the item's code. A code that finds no item is refused with the
    /// invalid-code text.
    /// </summary>
    private void ValidateItemGridEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
        string typed = Convert.ToString(e.Value).Trim();
        if (!this.itemGridView.FocusedColumn.FieldName.Equals(StringResolver.Get(-1292658218)) || typed.Length == 0)
        {
            return;
        }
        string code = string.Empty, second = string.Empty, name = string.Empty, unit = string.Empty, type = string.Empty, category = string.Empty;
        decimal price = 0m;
        int result = this.itemResolver.ChkItemDetails(typed, true, true, ref code, ref second, ref name, ref unit, ref price, ref type, ref category);
        if (result != 0 && result != 1)
        {
            e.ErrorText = Messages.InvalidCode;
            e.Valid = false;
            return;
        }
        this.lineRecord.SetItemCode(code);
        this.lineRecord.SetItemName(name);
        this.lineRecord.SetDescription(name);
        this.lineRecord.SetUnit(unit);
        this.lineRecord.SetPrice(price);
        e.Value = code;
    }

    /// <summary>The view's columns: every field, the item code one (returned) with the unit editor's grid.</summary>
    private static GridColumn AddLineColumns(GridView view)
    {
        int[] fields = { -1292658218, -1292782629, -1292803198, -1292763996, -1292764141, -1292790349 };
        GridColumn code = null;
        for (int i = 0; i < fields.Length; i++)
        {
            GridColumn column = new GridColumn();
            column.FieldName = column.Caption = StringResolver.Get(fields[i]);
            column.VisibleIndex = i;
            view.Columns.Add(column);
            code = code ?? column;
        }
        return code;
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.containerPanel = new Panel();
        this.referenceEdit = new TextEdit();
        this.prefixEdit = new TextEdit();
        this.suffixEdit = new TextEdit();
        this.codeEdit = new TextEdit();
        this.barcodeEdit = new TextEdit();
        this.noteEdit = new TextEdit();
        this.prefixLabel = new LabelControl();
        this.suffixLabel = new LabelControl();
        this.codeLabel = new LabelControl();
        this.barcodeLabel = new LabelControl();
        this.noteLabel = new LabelControl();
        this.sourceLookup = new LookUpEdit();
        this.targetLookup = new LookUpEdit();
        this.sourceLabel = new LabelControl();
        this.targetLabel = new LabelControl();
        this.categoryKey = new LookUpEdit();
        this.unitKey = new LookUpEdit();
        this.paymentTypeEdit = new ComboBoxEdit();
        this.overrideCheck = new CheckEdit();
        this.rateEdit = new TextEdit();
        this.quantityEdit = new TextEdit();
        this.subtotalEdit = new TextEdit();
        this.totalEdit = new TextEdit();
        this.finalTotalEdit = new TextEdit();
        this.productPicture = new PictureEdit();
        this.imageDialog = new OpenFileDialog();
        this.itemGrid = new GridControl();
        this.itemCodeKey = new RepositoryItemComboBox();
        this.firstComboBox = new RepositoryItemComboBox();
        this.secondComboBox = new RepositoryItemComboBox();
        this.saveButton = new SimpleButton();
        this.cancelButton = new SimpleButton();
        this.printButton = new SimpleButton();
        this.exportButton = new SimpleButton();
        this.addMenuItem = new ToolStripMenuItem("Search");
        this.saveMenuItem = new ToolStripMenuItem("Reset");
        MenuStrip menu = new MenuStrip();
        Panel header = new Panel();
        TabControl pages = new TabControl();
        this.SuspendLayout();

        // the menu: F11's search and F12's reset
        menu.Items.AddRange(new ToolStripItem[] { this.addMenuItem, this.saveMenuItem });
        this.addMenuItem.Click += this.OnSearchClicked;
        this.saveMenuItem.Click += this.OnResetClicked;

        // header: the fields with the names they resolve to, three to a row
        Control[] fields = { this.referenceEdit, this.paymentTypeEdit, this.overrideCheck, this.prefixEdit, this.prefixLabel, this.categoryKey,
            this.suffixEdit, this.suffixLabel, this.unitKey, this.codeEdit, this.codeLabel, this.rateEdit, this.barcodeEdit, this.barcodeLabel,
            this.quantityEdit, this.noteEdit, this.noteLabel, this.subtotalEdit, this.sourceLookup, this.sourceLabel, this.totalEdit,
            this.targetLookup, this.targetLabel, this.finalTotalEdit };
        string[] names = { "referenceEdit", "paymentTypeEdit", "overrideCheck", "prefixEdit", "prefixLabel", "categoryKey", "suffixEdit",
            "suffixLabel", "unitKey", "codeEdit", "codeLabel", "rateEdit", "barcodeEdit", "barcodeLabel", "quantityEdit", "noteEdit",
            "noteLabel", "subtotalEdit", "sourceLookup", "sourceLabel", "totalEdit", "targetLookup", "targetLabel", "finalTotalEdit" };
        for (int i = 0; i < fields.Length; i++)
        {
            fields[i].Name = names[i];
            fields[i].Location = new Point(8 + (i % 3) * 200, 8 + (i / 3) * 24);
            fields[i].Size = new Size(190, 20);
            header.Controls.Add(fields[i]);
        }
        foreach (TextEdit number in new TextEdit[] { this.rateEdit, this.quantityEdit, this.subtotalEdit, this.totalEdit, this.finalTotalEdit })
        {
            number.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        }
        this.subtotalEdit.Properties.ReadOnly = true;
        this.totalEdit.Properties.ReadOnly = true;
        this.overrideCheck.Text = "overrideCheck";
        this.paymentTypeEdit.Properties.Items.AddRange(new object[] { StringResolver.Get(-1292827420), StringResolver.Get(-1292826828) });
        this.productPicture.Name = "productPicture";
        this.productPicture.Location = new Point(610, 8);
        this.productPicture.Size = new Size(120, 120);
        header.Controls.Add(this.productPicture);
        header.Dock = DockStyle.Top;
        header.Height = 8 + ((fields.Length + 2) / 3) * 24 + 8;

        // the line grids, one page each; the stock-in grid (itemGrid) is the one ArrangeControls sizes
        this.itemGridView = ItemFormGrids.AddPage(pages, "itemGrid", this.itemGrid);
        this.firstGridView = ItemFormGrids.AddPage(pages, "firstGrid", new GridControl());
        this.secondGridView = ItemFormGrids.AddPage(pages, "secondGrid", new GridControl());
        this.detailGridView = ItemFormGrids.AddPage(pages, "detailGrid", new GridControl());
        this.mainGridView = ItemFormGrids.AddPage(pages, "mainGrid", new GridControl());
        this.firstColumn = AddLineColumns(this.firstGridView);
        this.secondColumn = AddLineColumns(this.secondGridView);
        this.firstGridView.Columns[StringResolver.Get(-1292763996)].ColumnEdit = this.firstComboBox;
        this.secondGridView.Columns[StringResolver.Get(-1292763996)].ColumnEdit = this.secondComboBox;
        this.itemGrid.RepositoryItems.Add(this.itemCodeKey);
        this.firstGridView.GridControl.RepositoryItems.Add(this.firstComboBox);
        this.secondGridView.GridControl.RepositoryItems.Add(this.secondComboBox);
        pages.Dock = DockStyle.Fill;
        this.containerPanel.Dock = DockStyle.Fill;
        this.containerPanel.Controls.Add(pages);

        // Reset, Close, Report and Refresh in the 50 pixels below the stock-in grid on its page,
        // where ArrangeControls puts them; the other buttons in the panel below the pages
        this.itemGrid.Parent.Padding = new Padding(0, 0, 0, 50);
        SimpleButton[] buttons = { this.saveButton, this.cancelButton, this.printButton, this.exportButton };
        string[] buttonNames = { "saveButton", "cancelButton", "printButton", "exportButton" };
        string[] captions = { "Reset", "Close", "Report", "Refresh" };
        EventHandler[] clicks = { this.OnResetClicked, this.OnCloseClicked, this.OnOpenReportClicked, this.OnRefreshItems };
        Panel bottom = new Panel();
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].Name = buttonNames[i];
            buttons[i].Text = captions[i];
            buttons[i].Location = new Point(8 + i * 90, 6);
            buttons[i].Click += clicks[i];
            this.itemGrid.Parent.Controls.Add(buttons[i]);
        }
        string[] more = { "Categories", "Units", "Picture", "No picture", "Delete detail", "Delete item", "Delete line", "Delete first", "Delete second", "Totals" };
        EventHandler[] moreClicks = { this.OnOpenCategoryClicked, this.OnOpenUnitClicked, this.OnBrowseImageClicked, this.OnClearImageClicked,
            this.OnDeleteSelectedClicked, this.OnDeleteItemClicked, this.DeleteMainRow, this.DeleteFirstGridRow, this.DeleteSecondGridRow,
            this.RecalculateTotals };
        for (int i = 0; i < more.Length; i++)
        {
            SimpleButton button = new SimpleButton();
            button.Name = more[i];
            button.Text = more[i];
            button.Location = new Point(8 + i * 90, 6);
            button.Click += moreClicks[i];
            bottom.Controls.Add(button);
        }
        bottom.Dock = DockStyle.Bottom;
        bottom.Height = 36;

        // the stock-in lines (itemGridView)
        this.itemGridView.ValidatingEditor += this.ValidateItemGridEditor;
        this.itemGridView.CellValueChanged += this.OnItemCellChanged;
        this.itemGridView.CellValueChanging += this.OnItemQuantityChanged;
        this.itemGridView.ValidateRow += this.OnItemRowValidating;
        this.itemGridView.RowUpdated += this.OnItemRowUpdated;
        this.itemGridView.InvalidRowException += this.OnItemInvalidRow;
        // the detail lines, deleted at once in the database
        this.detailGridView.CellValueChanged += this.OnGridCellChanged;
        this.detailGridView.ValidateRow += this.OnValidateRowEntry;
        this.detailGridView.InvalidRowException += this.OnInvalidRowIgnored;
        this.detailGridView.CustomRowCellEdit += this.OnCustomRowCellEdit;
        // the primary and secondary code lines
        this.firstGridView.ValidatingEditor += this.ValidateFirstGridEditor;
        this.firstGridView.CellValueChanged += this.HandleFirstGridCellChanged;
        this.firstGridView.CellValueChanging += this.SyncFirstGridAmount;
        this.firstGridView.SelectionChanged += this.HandleFirstGridSelection;
        this.firstGridView.ValidateRow += this.ValidateFirstGridRow;
        this.firstGridView.InitNewRow += this.TrackNewRowState;
        this.firstGridView.FocusedRowChanged += this.UpdateFirstColumnEditable;
        this.firstGridView.RowUpdated += this.RecalculateOnRowObjectChange;
        this.firstGridView.InvalidRowException += this.SetInvalidRowExceptionMode;
        this.firstGridView.PopupMenuShowing += this.DisablePopupMenu;
        this.firstGridView.GridControl.Enter += this.DisableKeyPreview;
        this.firstGridView.GridControl.Leave += this.EnableKeyPreviewAndRefresh;
        this.secondGridView.ValidatingEditor += this.ValidateSecondGridEditor;
        this.secondGridView.CellValueChanged += this.HandleSecondGridCellChanged;
        this.secondGridView.CellValueChanging += this.SyncSecondGridAmount;
        this.secondGridView.SelectionChanged += this.HandleSecondGridSelection;
        this.secondGridView.ValidateRow += this.ValidateSecondGridRow;
        this.secondGridView.InitNewRow += this.TrackSecondNewRowState;
        this.secondGridView.FocusedRowChanged += this.UpdateSecondColumnEditable;
        this.secondGridView.RowUpdated += this.RecalculateOnSecondRowObjectChange;
        this.secondGridView.InvalidRowException += this.SetSecondInvalidRowExceptionMode;
        this.secondGridView.PopupMenuShowing += this.DisableSecondPopupMenu;
        this.secondGridView.GridControl.Enter += this.DisableSecondKeyPreview;
        this.secondGridView.GridControl.Leave += this.EnableSecondKeyPreviewAndRefresh;

        // the header: names beside the codes, positive rate and quantity
        this.prefixEdit.EditValueChanged += this.OnPrefixEdited;
        this.suffixEdit.EditValueChanged += this.OnSuffixEdited;
        this.codeEdit.EditValueChanged += this.OnCodeEdited;
        this.barcodeEdit.EditValueChanged += this.OnBarcodeEdited;
        this.noteEdit.EditValueChanged += this.OnNoteEdited;
        this.sourceLookup.EditValueChanged += this.UpdateSourceLabel;
        this.targetLookup.EditValueChanged += this.UpdateTargetLabel;
        this.rateEdit.Leave += this.NormalizeRateEdit;
        this.quantityEdit.Leave += this.NormalizeQuantityEdit;

        this.ClientSize = new Size(1000, 640);
        this.Controls.Add(this.containerPanel);
        this.Controls.Add(bottom);
        this.Controls.Add(header);
        this.Controls.Add(menu);
        this.MainMenuStrip = menu;
        this.KeyPreview = true;
        this.Name = "ItemLinesForm";
        this.Text = "ItemLinesForm";
        this.Load += this.OnFormLoad;
        this.Resize += this.OnResizeLayout;
        this.KeyDown += this.OnKeyDownShortcut;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
