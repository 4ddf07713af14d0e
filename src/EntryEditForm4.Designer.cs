using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// The sales invoice's controls in a plain layout: the header (number, party, category, dates,
/// customer, currency and rate, payment kind, action, notes), the line grid with the item's
/// picture beside it, the totals, and the buttons; each handler of the pieces attached to the
/// control and event its name and body tell of.
/// </summary>
public sealed partial class EntryEditForm4
{
    private IContainer components;
    private TextEdit codeEdit;
    private TextEdit codeEdit2;
    private ComboBoxEdit categoryCombo;
    private DateEdit entryDate;
    private LookUpEdit itemLookup;
    private SimpleButton browseButton;
    private DateEdit dueDate;
    private ComboBoxEdit currencyCombo;
    private TextEdit percentEdit2;
    private ComboBoxEdit currencyCombo2;
    private ComboBoxEdit actionCombo;
    private MemoEdit remarksEdit;
    private TextEdit notesEdit;
    private TextEdit timeEdit;
    private GridControl itemsGrid;
    private GridView gridView;
    private GridColumn codeColumn;
    private GridColumn keyColumn;
    private GridColumn unitColumn;
    private GridColumn quantityColumn;
    private GridColumn priceColumn;
    private GridColumn discountColumn;
    private GridColumn taxRateColumn;
    private GridColumn taxColumn;
    private GridColumn amountColumn;
    private GridColumn remarkColumn;
    private RepositoryItemComboBox categoryRepository;
    private PictureEdit photoEdit;
    private LabelControl statusLabel;
    private TextEdit baseTotalEdit;
    private TextEdit percentEdit;
    private TextEdit discountAmountEdit;
    private TextEdit costEdit;
    private TextEdit unitsEdit;
    private TextEdit taxEdit;
    private TextEdit createdEdit;
    private TextEdit balanceEdit;
    private TextEdit amountEdit;
    private PanelControl totalsPanel;
    private SimpleButton newButton;
    private SimpleButton clearButton;
    private SimpleButton saveButton;
    private SimpleButton deleteRowButton;
    private SimpleButton printButton;
    private SimpleButton closeButton;
    private Timer clockTimer;

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(EntryEditForm4));
        this.codeEdit = new TextEdit();
        this.codeEdit2 = new TextEdit();
        this.categoryCombo = new ComboBoxEdit();
        this.entryDate = new DateEdit();
        this.itemLookup = new LookUpEdit();
        this.browseButton = new SimpleButton();
        this.dueDate = new DateEdit();
        this.currencyCombo = new ComboBoxEdit();
        this.percentEdit2 = new TextEdit();
        this.currencyCombo2 = new ComboBoxEdit();
        this.actionCombo = new ComboBoxEdit();
        this.remarksEdit = new MemoEdit();
        this.notesEdit = new TextEdit();
        this.timeEdit = new TextEdit();
        this.itemsGrid = new GridControl();
        this.gridView = new GridView();
        this.codeColumn = new GridColumn();
        this.keyColumn = new GridColumn();
        this.unitColumn = new GridColumn();
        this.quantityColumn = new GridColumn();
        this.priceColumn = new GridColumn();
        this.discountColumn = new GridColumn();
        this.taxRateColumn = new GridColumn();
        this.taxColumn = new GridColumn();
        this.amountColumn = new GridColumn();
        this.remarkColumn = new GridColumn();
        this.categoryRepository = new RepositoryItemComboBox();
        this.photoEdit = new PictureEdit();
        this.statusLabel = new LabelControl();
        this.baseTotalEdit = new TextEdit();
        this.percentEdit = new TextEdit();
        this.discountAmountEdit = new TextEdit();
        this.costEdit = new TextEdit();
        this.unitsEdit = new TextEdit();
        this.taxEdit = new TextEdit();
        this.createdEdit = new TextEdit();
        this.balanceEdit = new TextEdit();
        this.amountEdit = new TextEdit();
        this.totalsPanel = new PanelControl();
        this.newButton = new SimpleButton();
        this.clearButton = new SimpleButton();
        this.saveButton = new SimpleButton();
        this.deleteRowButton = new SimpleButton();
        this.printButton = new SimpleButton();
        this.closeButton = new SimpleButton();
        this.clockTimer = new Timer(this.components);
        ((ISupportInitialize)this.itemsGrid).BeginInit();
        ((ISupportInitialize)this.gridView).BeginInit();
        this.SuspendLayout();

        // header
        int top = 8;
        EntryLayout.PlaceHeader(this, "codeEdit", this.codeEdit, ref top, -1292813033);
        EntryLayout.PlaceHeader(this, "codeEdit2", this.codeEdit2, ref top, -1292803106);
        EntryLayout.PlaceHeader(this, "categoryCombo", this.categoryCombo, ref top, -1292199449);
        EntryLayout.PlaceHeader(this, "entryDate", this.entryDate, ref top, -1292807496);
        EntryLayout.PlaceHeader(this, "itemLookup", this.itemLookup, ref top, -1292803160);
        EntryLayout.PlaceButton(this, "browseButton", this.browseButton, this.itemLookup, "...");
        this.browseButton.Click += new EventHandler(this.OnBrowseCustomerClick);
        EntryLayout.PlaceHeader(this, "dueDate", this.dueDate, ref top, -1292197375);
        EntryLayout.PlaceHeader(this, "currencyCombo", this.currencyCombo, ref top, -1292812728);
        EntryLayout.PlaceHeader(this, "percentEdit2", this.percentEdit2, ref top, -1292803073);
        EntryLayout.PlaceHeader(this, "currencyCombo2", this.currencyCombo2, ref top, -1292801657);
        EntryLayout.PlaceHeader(this, "actionCombo", this.actionCombo, ref top, -1292745119);
        EntryLayout.PlaceHeader(this, "notesEdit", this.notesEdit, ref top, -1292210157);
        EntryLayout.PlaceHeader(this, "remarksEdit", this.remarksEdit, ref top, -1292807592);
        this.remarksEdit.Height = 40;
        top += 24;
        this.timeEdit.Name = "timeEdit";
        this.timeEdit.Location = new Point(330, 8);
        this.timeEdit.Size = new Size(150, 20);
        this.timeEdit.Properties.ReadOnly = true;
        this.Controls.Add(this.timeEdit);
        this.percentEdit2.EditValue = 1m;
        this.actionCombo.Properties.Items.AddRange(new object[] { "NON PAJAK", "JUAL RUGI", StringResolver.Get(-1292612818), StringResolver.Get(-1292730028) });

        // lines
        this.itemsGrid.Name = "itemsGrid";
        this.itemsGrid.Location = new Point(8, top);
        this.itemsGrid.Size = new Size(740, 240);
        this.itemsGrid.MainView = this.gridView;
        this.itemsGrid.RepositoryItems.AddRange(new RepositoryItem[] { this.categoryRepository });
        this.itemsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
        this.gridView.GridControl = this.itemsGrid;
        this.gridView.Name = "gridView";
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        this.gridView.Columns.AddRange(new GridColumn[] { this.codeColumn, this.keyColumn, this.unitColumn, this.quantityColumn,
            this.priceColumn, this.discountColumn, this.amountColumn, this.taxRateColumn, this.taxColumn, this.remarkColumn });
        EntryLayout.PlaceColumn(this.codeColumn, "codeColumn", "cxidbarang", true);
        EntryLayout.PlaceColumn(this.keyColumn, "keyColumn", "cxid_brg", false);
        EntryLayout.PlaceColumn(this.unitColumn, "unitColumn", "cxkode_brg", true);
        this.unitColumn.ColumnEdit = this.categoryRepository;
        EntryLayout.PlaceColumn(this.quantityColumn, "quantityColumn", "cxjumlah", true);
        EntryLayout.PlaceColumn(this.priceColumn, "priceColumn", "cxhargaper", true);
        EntryLayout.PlaceColumn(this.discountColumn, "discountColumn", "cxdiskon", true);
        EntryLayout.PlaceColumn(this.amountColumn, "amountColumn", "cxtotalha", false);
        EntryLayout.PlaceColumn(this.taxRateColumn, "taxRateColumn", "cxdiskonha", true);
        EntryLayout.PlaceColumn(this.taxColumn, "taxColumn", "cxtotharga", false);
        EntryLayout.PlaceColumn(this.remarkColumn, "remarkColumn", "cxketbrg", true);
        this.categoryRepository.Name = "categoryRepository";
        this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnGridCellValueChanged);
        this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.SetNewRowMode);
        this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnGridCellValidating);
        this.gridView.InitNewRow += new InitNewRowEventHandler(this.OnInitNewRow);
        this.gridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnValidateRow);
        this.gridView.ShowingEditor += new CancelEventHandler(this.OnShowingGridEditor);
        this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
        this.Controls.Add(this.itemsGrid);
        this.photoEdit.Name = "photoEdit";
        this.photoEdit.Location = new Point(756, top);
        this.photoEdit.Size = new Size(160, 160);
        this.statusLabel.Name = "statusLabel";
        this.statusLabel.Location = new Point(756, top + 168);
        this.statusLabel.Size = new Size(160, 16);
        this.Controls.Add(this.photoEdit);
        this.Controls.Add(this.statusLabel);
        top += 248;

        // totals
        this.totalsPanel.Name = "totalsPanel";
        this.totalsPanel.Location = new Point(8, top);
        this.totalsPanel.Size = new Size(740, 228);
        this.baseTotalEdit.Name = "baseTotalEdit";
        this.percentEdit.Name = "percentEdit";
        this.discountAmountEdit.Name = "discountAmountEdit";
        this.costEdit.Name = "costEdit";
        this.unitsEdit.Name = "unitsEdit";
        this.taxEdit.Name = "taxEdit";
        this.createdEdit.Name = "createdEdit";
        this.balanceEdit.Name = "balanceEdit";
        this.amountEdit.Name = "amountEdit";
        EntryLayout.PlaceAmounts(this.totalsPanel, new TextEdit[] { this.baseTotalEdit, this.percentEdit, this.discountAmountEdit, this.costEdit,
            this.unitsEdit, this.taxEdit, this.createdEdit, this.balanceEdit, this.amountEdit });
        foreach (TextEdit readOnly in new TextEdit[] { this.baseTotalEdit, this.unitsEdit, this.createdEdit, this.balanceEdit })
        {
            readOnly.Properties.ReadOnly = true;
        }
        this.Controls.Add(this.totalsPanel);
        top += 236;
        this.percentEdit.Leave += new EventHandler(this.OnPercentChanged);
        this.amountEdit.Leave += new EventHandler(this.OnAmountChanged);
        this.discountAmountEdit.Leave += new EventHandler(this.OnDiscountAmountChanged);
        this.currencyCombo.EditValueChanged += new EventHandler(this.FillPriceFromCatalog);
        this.categoryCombo.EditValueChanged += new EventHandler(this.OnFilterChanged);
        this.actionCombo.EditValueChanged += new EventHandler(this.OnSecondFilterChanged);
        this.itemLookup.EditValueChanged += new EventHandler(this.OnLoadRecord);

        // buttons
        int left = 8;
        foreach (SimpleButton button in new SimpleButton[] { this.newButton, this.clearButton, this.saveButton, this.deleteRowButton, this.printButton, this.closeButton })
        {
            button.Location = new Point(left, top);
            button.Size = new Size(90, 30);
            this.Controls.Add(button);
            left += 96;
        }
        this.newButton.Name = "newButton";
        this.newButton.Text = StringResolver.Get(-1292781067);
        this.newButton.Click += new EventHandler(this.OnNewClick);
        this.clearButton.Name = "clearButton";
        this.clearButton.Text = StringResolver.Get(-1292791155);
        this.clearButton.Click += new EventHandler(this.ClearRows);
        this.saveButton.Name = "saveButton";
        this.saveButton.Text = StringResolver.Get(-1292824910);
        this.saveButton.Click += new EventHandler(this.OnSaveClick);
        this.deleteRowButton.Name = "deleteRowButton";
        this.deleteRowButton.Text = "-";
        this.deleteRowButton.Click += new EventHandler(this.OnDeleteRowClick);
        this.printButton.Name = "printButton";
        this.printButton.Text = "Jual";
        this.printButton.Click += new EventHandler(this.OpenDetailForm);
        this.closeButton.Name = "closeButton";
        this.closeButton.Text = StringResolver.Get(-1292806758);
        this.closeButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292806658));
        this.closeButton.Click += new EventHandler(this.OnCloseClick);
        this.clockTimer.Interval = 1000;
        this.clockTimer.Tick += new EventHandler(this.OnTimerTick);

        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(924, top + 40);
        this.Icon = (Icon)resources.GetObject(StringResolver.Get(-1292825111));
        this.Name = "EntryEditForm4";
        this.Text = "Jual Faktur";
        this.FormClosing += new FormClosingEventHandler(this.OnClosingPrompt);
        ((ISupportInitialize)this.gridView).EndInit();
        ((ISupportInitialize)this.itemsGrid).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
