using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

/// <summary>
/// The sale's controls in a plain layout: the header (number, branch, date, customer, supplier,
/// warehouse, currency and rate, payment kind, order, project, user, note), the line grid, the
/// totals and payments, and the buttons; each handler of the pieces attached to the control and
/// event its name and body tell of.
/// </summary>
public sealed partial class EntryEditForm5
{
    private IContainer components;
    private TextEdit codeEdit;
    private TextEdit codeEdit2;
    private DateEdit dateEdit;
    private LookUpEdit customerLookUp;
    private SimpleButton customerButton;
    private LabelControl customerNameLabel;
    private LookUpEdit supplierLookUp;
    private SimpleButton supplierButton;
    private LookUpEdit typeComboBox;
    private ComboBoxEdit typeCombo;
    private TextEdit rateEdit;
    private ComboBoxEdit actionCombo;
    private TextEdit orderNumberEdit;
    private SimpleButton orderButton;
    private SimpleButton ledgerButton;
    private TextEdit projectEdit;
    private TextEdit userEdit;
    private MemoEdit noteEdit;
    private XtraTabControl tabControl;
    private XtraTabPage linesPage;
    private XtraTabPage paymentPage;
    private GridControl gridControl;
    private GridView gridView;
    private GridColumn itemColumn;
    private GridColumn nameColumn;
    private GridColumn unitColumn;
    private GridColumn quantityColumn;
    private GridColumn priceColumn;
    private GridColumn discountColumn;
    private GridColumn amountColumn;
    private GridColumn taxColumn;
    private GridColumn termColumn;
    private GridColumn remarkColumn;
    private RepositoryItemComboBox categoryRepository;
    private PanelControl sidePanel;
    private PictureEdit picture;
    private LabelControl statusLabel;
    private TextEdit subtotalEdit;
    private TextEdit baseAmountEdit;
    private TextEdit percentEdit;
    private TextEdit percentAmountEdit;
    private TextEdit costEdit;
    private TextEdit discountEdit;
    private TextEdit taxEdit;
    private TextEdit amountEdit;
    private TextEdit totalEdit;
    private TextEdit grossAmountEdit;
    private TextEdit termEdit;
    private TextEdit leftAmountEdit;
    private TextEdit paymentEdit;
    private TextEdit paidEdit;
    private TextEdit cardEdit;
    private TextEdit depositEdit;
    private TextEdit balanceEdit;
    private TextEdit footerEdit;
    private SimpleButton recalcButton;
    private SimpleButton shippingButton;
    private SimpleButton installationButton;
    private SimpleButton bonusButton;
    private SimpleButton paymentButton;
    private SimpleButton changeButton;
    private SimpleButton shipToButton;
    private SimpleButton noteButton;
    private SimpleButton lineItemsButton;
    private SimpleButton editRowButton;
    private SimpleButton detailButton;
    private SimpleButton deleteButton;
    private SimpleButton refreshButton;
    private SimpleButton saveButton;
    private SimpleButton cancelButton;
    private SimpleButton printButton;
    private SimpleButton closeButton;
    private LabelControl dateStampLabel;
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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(EntryEditForm5));
        this.codeEdit = new TextEdit();
        this.codeEdit2 = new TextEdit();
        this.dateEdit = new DateEdit();
        this.customerLookUp = new LookUpEdit();
        this.customerButton = new SimpleButton();
        this.customerNameLabel = new LabelControl();
        this.supplierLookUp = new LookUpEdit();
        this.supplierButton = new SimpleButton();
        this.typeComboBox = new LookUpEdit();
        this.typeCombo = new ComboBoxEdit();
        this.rateEdit = new TextEdit();
        this.actionCombo = new ComboBoxEdit();
        this.orderNumberEdit = new TextEdit();
        this.orderButton = new SimpleButton();
        this.ledgerButton = new SimpleButton();
        this.projectEdit = new TextEdit();
        this.userEdit = new TextEdit();
        this.noteEdit = new MemoEdit();
        this.tabControl = new XtraTabControl();
        this.linesPage = new XtraTabPage();
        this.paymentPage = new XtraTabPage();
        this.gridControl = new GridControl();
        this.gridView = new GridView();
        this.itemColumn = new GridColumn();
        this.nameColumn = new GridColumn();
        this.unitColumn = new GridColumn();
        this.quantityColumn = new GridColumn();
        this.priceColumn = new GridColumn();
        this.discountColumn = new GridColumn();
        this.amountColumn = new GridColumn();
        this.taxColumn = new GridColumn();
        this.termColumn = new GridColumn();
        this.remarkColumn = new GridColumn();
        this.categoryRepository = new RepositoryItemComboBox();
        this.sidePanel = new PanelControl();
        this.picture = new PictureEdit();
        this.statusLabel = new LabelControl();
        this.subtotalEdit = new TextEdit();
        this.baseAmountEdit = new TextEdit();
        this.percentEdit = new TextEdit();
        this.percentAmountEdit = new TextEdit();
        this.costEdit = new TextEdit();
        this.discountEdit = new TextEdit();
        this.taxEdit = new TextEdit();
        this.amountEdit = new TextEdit();
        this.totalEdit = new TextEdit();
        this.grossAmountEdit = new TextEdit();
        this.termEdit = new TextEdit();
        this.leftAmountEdit = new TextEdit();
        this.paymentEdit = new TextEdit();
        this.paidEdit = new TextEdit();
        this.cardEdit = new TextEdit();
        this.depositEdit = new TextEdit();
        this.balanceEdit = new TextEdit();
        this.footerEdit = new TextEdit();
        this.recalcButton = new SimpleButton();
        this.shippingButton = new SimpleButton();
        this.installationButton = new SimpleButton();
        this.bonusButton = new SimpleButton();
        this.paymentButton = new SimpleButton();
        this.changeButton = new SimpleButton();
        this.shipToButton = new SimpleButton();
        this.noteButton = new SimpleButton();
        this.lineItemsButton = new SimpleButton();
        this.editRowButton = new SimpleButton();
        this.detailButton = new SimpleButton();
        this.deleteButton = new SimpleButton();
        this.refreshButton = new SimpleButton();
        this.saveButton = new SimpleButton();
        this.cancelButton = new SimpleButton();
        this.printButton = new SimpleButton();
        this.closeButton = new SimpleButton();
        this.dateStampLabel = new LabelControl();
        this.clockTimer = new Timer(this.components);
        ((ISupportInitialize)this.gridControl).BeginInit();
        ((ISupportInitialize)this.gridView).BeginInit();
        this.SuspendLayout();

        // header: one column of labelled editors on the left
        int top = 8;
        EntryLayout.PlaceHeader(this, "codeEdit", this.codeEdit, ref top, -1292813033);
        EntryLayout.PlaceHeader(this, "codeEdit2", this.codeEdit2, ref top, -1292803106);
        EntryLayout.PlaceHeader(this, "dateEdit", this.dateEdit, ref top, -1292807496);
        EntryLayout.PlaceHeader(this, "customerLookUp", this.customerLookUp, ref top, -1292803160);
        EntryLayout.PlaceButton(this, "customerButton", this.customerButton, this.customerLookUp, "...");
        this.customerNameLabel.Name = "customerNameLabel";
        this.customerNameLabel.Location = new Point(110, top);
        this.customerNameLabel.Size = new Size(300, 16);
        this.Controls.Add(this.customerNameLabel);
        top += 20;
        EntryLayout.PlaceHeader(this, "supplierLookUp", this.supplierLookUp, ref top, -1292181257);
        EntryLayout.PlaceButton(this, "supplierButton", this.supplierButton, this.supplierLookUp, "...");
        EntryLayout.PlaceHeader(this, "typeComboBox", this.typeComboBox, ref top, -1292199483);
        EntryLayout.PlaceHeader(this, "typeCombo", this.typeCombo, ref top, -1292812728);
        EntryLayout.PlaceHeader(this, "rateEdit", this.rateEdit, ref top, -1292803073);
        EntryLayout.PlaceHeader(this, "actionCombo", this.actionCombo, ref top, -1292745119);
        EntryLayout.PlaceHeader(this, "orderNumberEdit", this.orderNumberEdit, ref top, -1292185499);
        EntryLayout.PlaceButton(this, "orderButton", this.orderButton, this.orderNumberEdit, "...");
        EntryLayout.PlaceButton(this, "ledgerButton", this.ledgerButton, this.orderButton, "+");
        EntryLayout.PlaceHeader(this, "projectEdit", this.projectEdit, ref top, -1292195147);
        EntryLayout.PlaceHeader(this, "userEdit", this.userEdit, ref top, -1292803177);
        EntryLayout.PlaceHeader(this, "noteEdit", this.noteEdit, ref top, -1292807592);
        this.noteEdit.Height = 40;
        top += 24;
        this.userEdit.Properties.ReadOnly = true;

        // lines and payments
        this.tabControl.Name = "tabControl";
        this.tabControl.Location = new Point(8, top);
        this.tabControl.Size = new Size(760, 260);
        this.tabControl.TabPages.AddRange(new XtraTabPage[] { this.linesPage, this.paymentPage });
        this.tabControl.SelectedPageChanged += new TabPageChangedEventHandler(this.OnTabPageChanged);
        this.linesPage.Name = "linesPage";
        this.linesPage.Text = StringResolver.sen(-1292782358);
        this.paymentPage.Name = "paymentPage";
        this.paymentPage.Text = StringResolver.sen(-1292203579);
        this.gridControl.Name = "gridControl";
        this.gridControl.Dock = DockStyle.Fill;
        this.gridControl.MainView = this.gridView;
        this.gridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.categoryRepository });
        this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
        this.gridControl.KeyDown += new KeyEventHandler(this.HandleGridKeyDown);
        this.gridControl.Enter += new EventHandler(this.OpenCommandR);
        this.gridControl.Leave += new EventHandler(this.EnableKeyPreview);
        this.gridView.GridControl = this.gridControl;
        this.gridView.Name = "gridView";
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
        this.gridView.Columns.AddRange(new GridColumn[] { this.itemColumn, this.nameColumn, this.unitColumn, this.quantityColumn,
            this.priceColumn, this.discountColumn, this.amountColumn, this.taxColumn, this.termColumn, this.remarkColumn });
        EntryLayout.PlaceColumn(this.itemColumn, "itemColumn", StringResolver.sen(-1292764032), true);
        EntryLayout.PlaceColumn(this.nameColumn, "nameColumn", StringResolver.sen(-1292782629), false);
        EntryLayout.PlaceColumn(this.unitColumn, "unitColumn", StringResolver.sen(-1292763996), true);
        this.unitColumn.ColumnEdit = this.categoryRepository;
        EntryLayout.PlaceColumn(this.quantityColumn, "quantityColumn", StringResolver.sen(-1292803198), true);
        EntryLayout.PlaceColumn(this.priceColumn, "priceColumn", StringResolver.sen(-1292764141), true);
        EntryLayout.PlaceColumn(this.discountColumn, "discountColumn", StringResolver.sen(-1292874886), true);
        EntryLayout.PlaceColumn(this.amountColumn, "amountColumn", StringResolver.sen(-1292790349), false);
        EntryLayout.PlaceColumn(this.taxColumn, "taxColumn", StringResolver.sen(-1292875567), true);
        EntryLayout.PlaceColumn(this.termColumn, "termColumn", StringResolver.sen(-1292744732), true);
        this.termColumn.Visible = false;
        EntryLayout.PlaceColumn(this.remarkColumn, "remarkColumn", StringResolver.sen(-1292219442), true);
        this.categoryRepository.Name = "categoryRepository";
        this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnGridCellValueChanged);
        this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.RecalculateRowTotals);
        this.gridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnGridValidateRow);
        this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnEditorValidating);
        this.gridView.InitNewRow += new InitNewRowEventHandler(this.OnGridInitNewRow);
        this.gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.OnInvalidRowException);
        this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.HandleSelectionChanged);
        this.gridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.OnRowObjectChanged);
        this.gridView.PopupMenuShowing += new PopupMenuShowingEventHandler(this.BlockGridPopupMenu);
        this.linesPage.Controls.Add(this.gridControl);

        // the item's picture and state beside the lines
        this.sidePanel.Name = "sidePanel";
        this.sidePanel.Location = new Point(776, top);
        this.sidePanel.Size = new Size(160, 260);
        this.picture.Name = "picture";
        this.picture.Location = new Point(4, 4);
        this.picture.Size = new Size(152, 152);
        this.statusLabel.Name = "statusLabel";
        this.statusLabel.Location = new Point(4, 164);
        this.statusLabel.Size = new Size(152, 16);
        this.sidePanel.Controls.Add(this.picture);
        this.sidePanel.Controls.Add(this.statusLabel);

        // totals and payments: two columns of captioned editors on the payment page
        this.NameAmounts();
        EntryLayout.PlaceAmounts(this.paymentPage, new TextEdit[] { this.subtotalEdit, this.baseAmountEdit, this.percentEdit, this.percentAmountEdit,
            this.costEdit, this.discountEdit, this.taxEdit, this.amountEdit, this.totalEdit, this.grossAmountEdit, this.termEdit,
            this.leftAmountEdit, this.paymentEdit, this.paidEdit, this.cardEdit, this.depositEdit, this.balanceEdit, this.footerEdit });
        foreach (TextEdit readOnly in new TextEdit[] { this.subtotalEdit, this.baseAmountEdit, this.taxEdit, this.amountEdit,
            this.totalEdit, this.grossAmountEdit, this.balanceEdit })
        {
            readOnly.Properties.ReadOnly = true;
        }
        this.footerEdit.EditValue = string.Empty;
        this.footerEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
        this.percentEdit.Leave += new EventHandler(this.RecalcPercentAmount);
        this.percentAmountEdit.Leave += new EventHandler(this.ComputePercentFromAmount);
        this.percentEdit.Leave += new EventHandler(this.RecalculateOnChange);
        this.percentAmountEdit.Leave += new EventHandler(this.RecalculateOnChange);
        this.leftAmountEdit.EditValueChanged += new EventHandler(this.OnLeftAmountChanged);
        this.amountEdit.EditValueChanged += new EventHandler(this.OnAmountEditChanged);
        this.paidEdit.EditValueChanged += new EventHandler(this.UpdateBalance);
        this.depositEdit.EditValueChanged += new EventHandler(this.UpdateBalance);
        this.cardEdit.EditValueChanged += new EventHandler(this.RecalculateOnChange);
        this.discountEdit.EditValueChanged += new EventHandler(this.OnDiscountChanged);
        this.taxEdit.EditValueChanged += new EventHandler(this.OnTaxChanged);
        this.costEdit.EditValueChanged += new EventHandler(this.RecalcOnEdit);
        this.termEdit.EditValueChanged += new EventHandler(this.RecalcOnAmountEdit);
        this.rateEdit.EditValueChanged += new EventHandler(this.RecalcOnRateEdit);
        this.rateEdit.Validated += new EventHandler(this.EnsurePositiveQuantity);
        this.typeCombo.EditValueChanged += new EventHandler(this.LoadRateFromLookup);
        this.customerLookUp.EditValueChanged += new EventHandler(this.LoadSelectedRecord);
        this.supplierLookUp.EditValueChanged += new EventHandler(this.OnItemSelected);
        this.actionCombo.EditValueChanged += new EventHandler(this.UpdateNoteVisibility);
        this.typeComboBox.EditValueChanged += new EventHandler(this.IgnoreEvent);
        this.dateEdit.EditValueChanged += new EventHandler(this.IgnoreEvent2);
        this.codeEdit2.EditValueChanged += new EventHandler(this.IgnoreEvent3);

        // the hints of the status bar: shown while an editor has the focus, cleared when it leaves
        this.codeEdit.Enter += new EventHandler(this.OpenCommandL);
        this.codeEdit2.Enter += new EventHandler(this.OpenCommandM);
        this.dateEdit.Enter += new EventHandler(this.OpenCommandN);
        this.customerLookUp.Enter += new EventHandler(this.OpenCommandO);
        this.supplierLookUp.Enter += new EventHandler(this.OpenCommandP);
        this.typeComboBox.Enter += new EventHandler(this.OpenCommandQ);
        this.typeCombo.Enter += new EventHandler(this.OpenCommandS);
        this.rateEdit.Enter += new EventHandler(this.OpenCommandT);
        this.actionCombo.Enter += new EventHandler(this.OpenCommandU);
        this.noteEdit.Enter += new EventHandler(this.OpenCommandX);
        this.noteEdit.Leave += new EventHandler(this.EnableKeyPreview);
        this.orderNumberEdit.Enter += new EventHandler(this.OpenCommandF);
        this.projectEdit.Enter += new EventHandler(this.OpenCommandG);
        this.percentEdit.Enter += new EventHandler(this.OpenCommandH);
        this.percentAmountEdit.Enter += new EventHandler(this.OpenCommandI);
        this.leftAmountEdit.Enter += new EventHandler(this.OpenCommandK);
        this.paidEdit.Enter += new EventHandler(this.OpenCommandV);
        this.cardEdit.Enter += new EventHandler(this.OpenCommandJ);
        this.depositEdit.Enter += new EventHandler(this.OpenCommandW);
        this.shippingButton.Enter += new EventHandler(this.OpenCommandW2);
        this.installationButton.Enter += new EventHandler(this.OpenCommandW3);
        this.bonusButton.Enter += new EventHandler(this.OpenCommandW4);
        this.paymentButton.Enter += new EventHandler(this.OpenCommandW5);
        this.costEdit.Enter += new EventHandler(this.OpenCommandF2);
        this.termEdit.Enter += new EventHandler(this.OpenCommandK2);
        this.discountEdit.Enter += new EventHandler(this.OpenCommandC);
        this.taxEdit.Enter += new EventHandler(this.OpenCommandD);
        this.changeButton.Enter += new EventHandler(this.OpenCommandV2);
        this.shipToButton.Enter += new EventHandler(this.OpenCommandV3);
        this.codeEdit.Leave += new EventHandler(this.ClearCommandX);
        this.customerLookUp.Leave += new EventHandler(this.ClearCommandY);
        this.orderNumberEdit.Leave += new EventHandler(this.ClearCommandZ);
        this.percentEdit.Leave += new EventHandler(this.ClearCommandA);
        this.paidEdit.Leave += new EventHandler(this.ClearCommandB);

        // buttons: the line buttons under the grid, the extras on the payment page, the form's own
        // buttons at the bottom
        int buttonLeft = 8;
        int buttonTop = top + 268;
        foreach (SimpleButton button in new SimpleButton[] { this.lineItemsButton, this.editRowButton, this.detailButton, this.deleteButton,
            this.recalcButton, this.shippingButton, this.installationButton, this.bonusButton, this.paymentButton, this.changeButton,
            this.shipToButton, this.noteButton })
        {
            button.Location = new Point(buttonLeft, buttonTop);
            button.Size = new Size(72, 26);
            this.Controls.Add(button);
            buttonLeft += 76;
        }
        buttonLeft = 8;
        buttonTop += 34;
        foreach (SimpleButton button in new SimpleButton[] { this.refreshButton, this.saveButton, this.cancelButton, this.printButton, this.closeButton })
        {
            button.Location = new Point(buttonLeft, buttonTop);
            button.Size = new Size(90, 30);
            this.Controls.Add(button);
            buttonLeft += 96;
        }
        this.NameButtons();
        this.lineItemsButton.Click += new EventHandler(this.SaveRecord);
        this.editRowButton.Click += new EventHandler(this.HandleEditRowClick);
        this.detailButton.Click += new EventHandler(this.OpenSelectedRowDetail);
        this.deleteButton.Click += new EventHandler(this.HandleDeleteClick);
        this.recalcButton.Click += new EventHandler(this.RecalcPercentAmountClick);
        this.shippingButton.Click += new EventHandler(this.EditSettingI);
        this.installationButton.Click += new EventHandler(this.EditSettingJ);
        this.bonusButton.Click += new EventHandler(this.EditSettingK);
        this.paymentButton.Click += new EventHandler(this.EditSettingL);
        this.changeButton.Click += new EventHandler(this.EditSettingM);
        this.shipToButton.Click += new EventHandler(this.EditRecordFromDialog);
        this.noteButton.Click += new EventHandler(this.EditNoteDialog);
        this.customerButton.Click += new EventHandler(this.SelectRecordFromDialog);
        this.supplierButton.Click += new EventHandler(this.SelectItemFromDialog);
        this.orderButton.Click += new EventHandler(this.AddNewRecordFromDialog);
        this.ledgerButton.Click += new EventHandler(this.OpenCustomerDialog);
        this.refreshButton.Click += new EventHandler(this.HandleRefreshClick);
        this.saveButton.Click += new EventHandler(this.HandleSaveClick);
        this.cancelButton.Click += new EventHandler(this.HandleCancelClick);
        this.printButton.Click += new EventHandler(this.RefreshEditState);
        this.closeButton.Click += new EventHandler(this.HandleCloseClick);
        this.closeButton.Image = (Image)resources.GetObject(StringResolver.sen(-1292806658));

        this.dateStampLabel.Name = "dateStampLabel";
        this.dateStampLabel.Location = new Point(buttonLeft + 8, buttonTop + 8);
        this.dateStampLabel.Size = new Size(160, 16);
        this.clockTimer.Interval = 1000;
        this.clockTimer.Tick += new EventHandler(this.SetDateStamp);

        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.sidePanel);
        this.Controls.Add(this.dateStampLabel);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(944, buttonTop + 44);
        this.Icon = (Icon)resources.GetObject(StringResolver.sen(-1292825111));
        this.KeyPreview = true;
        this.Name = "EntryEditForm5";
        this.Text = StringResolver.sen(-1292017893);
        this.Load += new EventHandler(this.HandleLoad);
        this.Shown += new EventHandler(this.OnFormShownRefresh);
        this.FormClosing += new FormClosingEventHandler(this.ConfirmSaveOnClose);
        this.KeyDown += new KeyEventHandler(this.HandleFormKeyDown);
        this.Resize += new EventHandler(this.ResizeNoteBox);
        ((ISupportInitialize)this.gridView).EndInit();
        ((ISupportInitialize)this.gridControl).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private void NameAmounts()
    {
        this.subtotalEdit.Name = "subtotalEdit";
        this.baseAmountEdit.Name = "baseAmountEdit";
        this.percentEdit.Name = "percentEdit";
        this.percentAmountEdit.Name = "percentAmountEdit";
        this.costEdit.Name = "costEdit";
        this.discountEdit.Name = "discountEdit";
        this.taxEdit.Name = "taxEdit";
        this.amountEdit.Name = "amountEdit";
        this.totalEdit.Name = "totalEdit";
        this.grossAmountEdit.Name = "grossAmountEdit";
        this.termEdit.Name = "termEdit";
        this.leftAmountEdit.Name = "leftAmountEdit";
        this.paymentEdit.Name = "paymentEdit";
        this.paidEdit.Name = "paidEdit";
        this.cardEdit.Name = "cardEdit";
        this.depositEdit.Name = "depositEdit";
        this.balanceEdit.Name = "balanceEdit";
        this.footerEdit.Name = "footerEdit";
    }

    private void NameButtons()
    {
        this.lineItemsButton.Name = "lineItemsButton";
        this.editRowButton.Name = "editRowButton";
        this.detailButton.Name = "detailButton";
        this.deleteButton.Name = "deleteButton";
        this.recalcButton.Name = "recalcButton";
        this.shippingButton.Name = "shippingButton";
        this.installationButton.Name = "installationButton";
        this.bonusButton.Name = "bonusButton";
        this.paymentButton.Name = "paymentButton";
        this.changeButton.Name = "changeButton";
        this.shipToButton.Name = "shipToButton";
        this.noteButton.Name = "noteButton";
        this.refreshButton.Name = "refreshButton";
        this.saveButton.Name = "saveButton";
        this.cancelButton.Name = "cancelButton";
        this.printButton.Name = "printButton";
        this.closeButton.Name = "closeButton";
        this.lineItemsButton.Text = StringResolver.sen(-1292184756);
        this.editRowButton.Text = StringResolver.sen(-1292791155);
        this.detailButton.Text = StringResolver.sen(-1292782629);
        this.deleteButton.Text = StringResolver.sen(-1292824910);
        this.recalcButton.Text = "%";
        this.shippingButton.Text = "Ongkos Kirim";
        this.installationButton.Text = "Ongkos Pasang";
        this.bonusButton.Text = "Bonus";
        this.paymentButton.Text = "Total Bayar";
        this.changeButton.Text = "Kembalian";
        this.shipToButton.Text = StringResolver.sen(-1292181257);
        this.noteButton.Text = StringResolver.sen(-1292807592);
        this.refreshButton.Text = StringResolver.sen(-1292781067);
        this.saveButton.Text = StringResolver.sen(-1292824910);
        this.cancelButton.Text = StringResolver.sen(-1292791155);
        this.printButton.Text = "STRUK";
        this.closeButton.Text = StringResolver.sen(-1292806758);
    }
}
