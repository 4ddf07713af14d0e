using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>The controls of the inventory document form; DocumentEntryForm.8 creates and lays them out.</summary>
public sealed partial class DocumentEntryForm
{
    private IContainer components = null;
    private DevExpress.XtraEditors.LookUpEdit customerLookup;
    private DevExpress.XtraEditors.SimpleButton cancelButton;
    private DevExpress.XtraEditors.TextEdit accountEdit;
    private DevExpress.XtraEditors.TextEdit descriptionEdit;
    private DevExpress.XtraEditors.TextEdit priceEdit;
    private DevExpress.XtraEditors.PictureEdit imageEdit;
    private DevExpress.XtraEditors.SimpleButton importButton;
    private DevExpress.XtraEditors.LabelControl titleLabel;
    private DevExpress.XtraEditors.SimpleButton saveButton;
    private DevExpress.XtraEditors.TextEdit percentEdit;
    private DevExpress.XtraEditors.TextEdit categoryEdit;
    private DevExpress.XtraEditors.TextEdit timestampEdit;
    private DevExpress.XtraEditors.ComboBoxEdit categoryCombo;
    private DevExpress.XtraEditors.DateEdit dateEdit;
    private DevExpress.XtraEditors.TextEdit codeEdit;
    private DevExpress.XtraGrid.GridControl gridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView;
    private DevExpress.XtraGrid.Columns.GridColumn colPrice;
    private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
    private DevExpress.XtraGrid.Columns.GridColumn colHidden;
    private DevExpress.XtraGrid.Columns.GridColumn colSupplier;
    private DevExpress.XtraGrid.Columns.GridColumn colSequence;
    private DevExpress.XtraGrid.Columns.GridColumn editableColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit taxRepository;
    private DevExpress.XtraGrid.Columns.GridColumn colCode;
    private DevExpress.XtraGrid.Columns.GridColumn colCategory;
    private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
    private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;
    private DevExpress.XtraGrid.Columns.GridColumn colDate;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit noteRepository;
    private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit quantityRepository;
    private DevExpress.XtraGrid.Columns.GridColumn colExpiry;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit expiryRepository;
    private DevExpress.XtraGrid.Columns.GridColumn colChoice;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox categoryRepository;
    private DevExpress.XtraGrid.Columns.GridColumn readOnlyColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit readOnlyRepository;
    private DevExpress.XtraGrid.Columns.GridColumn colTax;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit priceRepository;
    private DevExpress.XtraGrid.Columns.GridColumn colNote;
    private DevExpress.XtraGrid.Columns.GridColumn colStatus;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit locationRepository;
    private DevExpress.XtraGrid.Columns.GridColumn colExtra;
    private DevExpress.XtraGrid.Columns.GridColumn colReference;
    private DevExpress.XtraGrid.Columns.GridColumn colBatch;
    private DevExpress.XtraGrid.Columns.GridColumn colLot;
    private DevExpress.XtraGrid.Columns.GridColumn colWeight;
    private DevExpress.XtraGrid.Columns.GridColumn colFreight;
    private DevExpress.XtraGrid.Columns.GridColumn colDeadline;
    private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit deadlineRepository;
    private DevExpress.XtraGrid.Columns.GridColumn colApproval;
    private DevExpress.XtraEditors.PanelControl topPanel;
    private DevExpress.XtraEditors.SimpleButton runButton;
    private DevExpress.XtraEditors.SimpleButton reportButton;
    private DevExpress.XtraEditors.SimpleButton printButton;
    private System.Windows.Forms.Panel contentPanel;
    private DevExpress.XtraEditors.SimpleButton closeButton;
    private DevExpress.XtraEditors.SimpleButton refreshButton;
    private System.Windows.Forms.Timer refreshTimer;
    private System.Windows.Forms.Panel headerPanel;
    private DevExpress.XtraEditors.SimpleButton reportButton2;
    private DevExpress.XtraEditors.SimpleButton detailsButton;
    private DevExpress.XtraEditors.TextEdit noteEdit;
    private DevExpress.XtraEditors.LabelControl noteCaptionLabel;
    private System.Windows.Forms.Panel footerPanel;
    private DevExpress.XtraEditors.TextEdit discountEdit;
    private DevExpress.XtraEditors.LabelControl weightLabel;
    private DevExpress.XtraEditors.TextEdit subtotalEdit;
    private System.Windows.Forms.Panel entryPanel;
    private DevExpress.XtraEditors.MemoEdit infoMemo;
    private DevExpress.XtraEditors.LabelControl typeLabel;
    private DevExpress.XtraEditors.ComboBoxEdit categoryCombo2;
    private DevExpress.XtraEditors.LabelControl noteLabel;
    private DevExpress.XtraEditors.LabelControl locationLabel;
    private DevExpress.XtraEditors.LabelControl amountLabel;
    private DevExpress.XtraEditors.LabelControl statusLabel2;
    private DevExpress.XtraEditors.LabelControl customerLabel;
    private DevExpress.XtraEditors.LabelControl codeLabel;
    private System.Windows.Forms.Panel rightPanel;
    private DevExpress.XtraEditors.ComboBoxEdit modeCombo;
    private DevExpress.XtraEditors.LabelControl paymentLabel;
    private DevExpress.XtraEditors.LabelControl subtotalLabel;
    private DevExpress.XtraEditors.LabelControl taxLabel;
    private DevExpress.XtraEditors.LabelControl totalLabel;
    private System.Windows.Forms.Panel imagePanel;
    private DevExpress.XtraEditors.LabelControl statusLabel;
    private System.Windows.Forms.Panel leftPanel;
    private System.Windows.Forms.Panel footerBar;
    private DevExpress.XtraEditors.LabelControl footerLabel;
    private System.Windows.Forms.MenuStrip mainMenu;

    /// <summary>
    /// The form's menu, which InitializeComponent (DocumentEntryForm.8) does not create: an item for
    /// each mi*_Click handler, the five extra-field editors and the backup action (HandleActionClick).
    /// </summary>
    private void InitializeMenu()
    {
        this.mainMenu = new System.Windows.Forms.MenuStrip();
        this.mainMenu.Name = "mainMenu";
        this.mainMenu.Items.Add(MenuGroup("menuMenu", "&Menu",
            MenuItem("miProductManager", this.miProductManager_Click), MenuItem("miExceptionList", this.miExceptionList_Click),
            MenuItem("miProductReport", this.miProductReport_Click), MenuItem("miSaleReport", this.miSaleReport_Click),
            MenuItem("miConfiguration", this.miConfiguration_Click), MenuItem("miDayClose", this.miDayClose_Click),
            MenuItem("miErrorLog", this.miErrorLog_Click), MenuItem("miLanguage", this.miLanguage_Click),
            MenuItem("miDayInfo", this.miDayInfo_Click), MenuItem("miModeChange", this.miModeChange_Click),
            MenuItem("miAdmin", this.miAdmin_Click), MenuItem("miProductSearch", this.miProductSearch_Click),
            MenuItem("miHoldTrans", this.miHoldTrans_Click), MenuItem("miGetTrans", this.miGetTrans_Click),
            MenuItem("miBackup", this.HandleActionClick)));
        this.mainMenu.Items.Add(MenuGroup("keyboardMenu", "&Keyboard",
            MenuItem("miDefaultKeyboard", this.miDefaultKeyboard_Click), MenuItem("miMrgUSBKeyboard", this.miMrgUSBKeyboard_Click),
            MenuItem("miNormalCashier", this.miNormalCashier_Click), MenuItem("miColorKeyboard", this.miColorKeyboard_Click),
            MenuItem("miMrgScannerDevice", this.miMrgScannerDevice_Click), MenuItem("miTouchScreen", this.miTouchScreen_Click)));
        this.mainMenu.Items.Add(MenuGroup("keysMenu", "K&eys",
            MenuItem("miKeyUp", this.miKeyUp_Click), MenuItem("miKeyDown", this.miKeyDown_Click),
            MenuItem("miKeyDelete", this.miKeyDelete_Click), MenuItem("miKeyReturn", this.miKeyReturn_Click),
            MenuItem("miKeyNextSection", this.miKeyNextSection_Click), MenuItem("miKeyPreviousSction", this.miKeyPreviousSction_Click),
            MenuItem("miKeyUser", this.miKeyUser_Click), MenuItem("miKeyFunction", this.miKeyFunction_Click),
            MenuItem("miKeySymbol", this.miKeySymbol_Click), MenuItem("miKeyMiscellaneous", this.miKeyMiscellaneous_Click),
            MenuItem("miKeyShortCut", this.miKeyShortCut_Click), MenuItem("miKeyScanBarcode", this.miKeyScanBarcode_Click),
            MenuItem("miKeyAddQty", this.miKeyAddQty_Click), MenuItem("miKeyReleaseItem", this.miKeyReleaseItem_Click),
            MenuItem("miKeyWeighScale", this.miKeyWeighScale_Click)));
        this.mainMenu.Items.Add(MenuGroup("fieldsMenu", "&Fields",
            MenuItem("miExtraField1", this.OnEditExtraField1Click), MenuItem("miExtraField2", this.OnEditExtraField2Click),
            MenuItem("miExtraField3", this.OnEditExtraField3Click), MenuItem("miExtraField4", this.OnEditExtraField4Click),
            MenuItem("miExtraField5", this.OnEditExtraField5Click)));
        this.Controls.Add(this.mainMenu);
        this.MainMenuStrip = this.mainMenu;
    }

    private static ToolStripMenuItem MenuGroup(string name, string text, params ToolStripItem[] items)
    {
        ToolStripMenuItem group = new ToolStripMenuItem(text);
        group.Name = name;
        group.DropDownItems.AddRange(items);
        return group;
    }

    private static ToolStripMenuItem MenuItem(string name, EventHandler click)
    {
        ToolStripMenuItem item = new ToolStripMenuItem(name.Substring(2), null, click);
        item.Name = name;
        return item;
    }
}
