/*
 * Creates and lays out the form's controls: entry fields, the line grid, totals and button panels,
 * with their events wired to handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

public sealed partial class DocumentEntryForm : DevExpress.XtraEditors.XtraForm
{

    /// <summary>
    /// Each BeginInit or SuspendLayout call here needs its matching EndInit or ResumeLayout call
    /// near the end of this method.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentEntryForm));
        this.customerLookup = new DevExpress.XtraEditors.LookUpEdit();
        this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
        this.accountEdit = new DevExpress.XtraEditors.TextEdit();
        this.descriptionEdit = new DevExpress.XtraEditors.TextEdit();
        this.priceEdit = new DevExpress.XtraEditors.TextEdit();
        this.imageEdit = new DevExpress.XtraEditors.PictureEdit();
        this.importButton = new DevExpress.XtraEditors.SimpleButton();
        this.titleLabel = new DevExpress.XtraEditors.LabelControl();
        this.saveButton = new DevExpress.XtraEditors.SimpleButton();
        this.percentEdit = new DevExpress.XtraEditors.TextEdit();
        this.categoryEdit = new DevExpress.XtraEditors.TextEdit();
        this.timestampEdit = new DevExpress.XtraEditors.TextEdit();
        this.categoryCombo = new DevExpress.XtraEditors.ComboBoxEdit();
        this.dateEdit = new DevExpress.XtraEditors.DateEdit();
        this.codeEdit = new DevExpress.XtraEditors.TextEdit();
        this.gridControl = new DevExpress.XtraGrid.GridControl();
        this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colHidden = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colSupplier = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colSequence = new DevExpress.XtraGrid.Columns.GridColumn();
        this.editableColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.taxRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
        this.noteRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
        this.quantityRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colExpiry = new DevExpress.XtraGrid.Columns.GridColumn();
        this.expiryRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colChoice = new DevExpress.XtraGrid.Columns.GridColumn();
        this.categoryRepository = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.readOnlyColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.readOnlyRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
        this.priceRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
        this.locationRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colExtra = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colReference = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colBatch = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colLot = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colWeight = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colFreight = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colDeadline = new DevExpress.XtraGrid.Columns.GridColumn();
        this.deadlineRepository = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
        this.colApproval = new DevExpress.XtraGrid.Columns.GridColumn();
        this.topPanel = new DevExpress.XtraEditors.PanelControl();
        this.runButton = new DevExpress.XtraEditors.SimpleButton();
        this.reportButton = new DevExpress.XtraEditors.SimpleButton();
        this.printButton = new DevExpress.XtraEditors.SimpleButton();
        this.contentPanel = new System.Windows.Forms.Panel();
        this.closeButton = new DevExpress.XtraEditors.SimpleButton();
        this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
        this.refreshTimer = new System.Windows.Forms.Timer(this.components);
        this.headerPanel = new System.Windows.Forms.Panel();
        this.reportButton2 = new DevExpress.XtraEditors.SimpleButton();
        this.detailsButton = new DevExpress.XtraEditors.SimpleButton();
        this.noteEdit = new DevExpress.XtraEditors.TextEdit();
        this.noteCaptionLabel = new DevExpress.XtraEditors.LabelControl();
        this.footerPanel = new System.Windows.Forms.Panel();
        this.discountEdit = new DevExpress.XtraEditors.TextEdit();
        this.weightLabel = new DevExpress.XtraEditors.LabelControl();
        this.subtotalEdit = new DevExpress.XtraEditors.TextEdit();
        this.entryPanel = new System.Windows.Forms.Panel();
        this.infoMemo = new DevExpress.XtraEditors.MemoEdit();
        this.typeLabel = new DevExpress.XtraEditors.LabelControl();
        this.categoryCombo2 = new DevExpress.XtraEditors.ComboBoxEdit();
        this.noteLabel = new DevExpress.XtraEditors.LabelControl();
        this.locationLabel = new DevExpress.XtraEditors.LabelControl();
        this.amountLabel = new DevExpress.XtraEditors.LabelControl();
        this.statusLabel2 = new DevExpress.XtraEditors.LabelControl();
        this.customerLabel = new DevExpress.XtraEditors.LabelControl();
        this.codeLabel = new DevExpress.XtraEditors.LabelControl();
        this.rightPanel = new System.Windows.Forms.Panel();
        this.modeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
        this.paymentLabel = new DevExpress.XtraEditors.LabelControl();
        this.subtotalLabel = new DevExpress.XtraEditors.LabelControl();
        this.taxLabel = new DevExpress.XtraEditors.LabelControl();
        this.totalLabel = new DevExpress.XtraEditors.LabelControl();
        this.imagePanel = new System.Windows.Forms.Panel();
        this.statusLabel = new DevExpress.XtraEditors.LabelControl();
        this.leftPanel = new System.Windows.Forms.Panel();
        this.footerBar = new System.Windows.Forms.Panel();
        this.footerLabel = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(this.customerLookup.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.accountEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.priceEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imageEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.percentEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.categoryEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.timestampEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.categoryCombo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.taxRepository)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.noteRepository)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.quantityRepository)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.expiryRepository)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.categoryRepository)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.readOnlyRepository)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.priceRepository)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.locationRepository)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.deadlineRepository)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.deadlineRepository.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
        this.topPanel.SuspendLayout();
        this.contentPanel.SuspendLayout();
        this.headerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.noteEdit.Properties)).BeginInit();
        this.footerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.discountEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.subtotalEdit.Properties)).BeginInit();
        this.entryPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.infoMemo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.categoryCombo2.Properties)).BeginInit();
        this.rightPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.modeCombo.Properties)).BeginInit();
        this.imagePanel.SuspendLayout();
        this.leftPanel.SuspendLayout();
        this.footerBar.SuspendLayout();
        this.SuspendLayout();
        // 
        // customerLookup
        // 
        this.customerLookup.Location = new System.Drawing.Point(82, 55);
        this.customerLookup.Name = StringResolver.GetString(-1292801070);
        this.customerLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.customerLookup.Properties.NullText = "";
        this.customerLookup.Size = new System.Drawing.Size(129, 20);
        this.customerLookup.TabIndex = 3;
        this.customerLookup.EditValueChanged += new System.EventHandler(this.OnCustomerChanged);
        this.customerLookup.Enter += new System.EventHandler(this.OnFieldEntered);
        this.customerLookup.Validated += new System.EventHandler(this.OnCustomerLeave);
        // 
        // cancelButton
        // 
        this.cancelButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.GetString(-1292191268))));
        this.cancelButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.cancelButton.Location = new System.Drawing.Point(415, 7);
        this.cancelButton.Name = StringResolver.GetString(-1292191243);
        this.cancelButton.Size = new System.Drawing.Size(28, 24);
        this.cancelButton.TabIndex = 10;
        this.cancelButton.TabStop = false;
        this.cancelButton.Click += new System.EventHandler(this.OnPickDescription);
        // 
        // accountEdit
        // 
        this.accountEdit.Enabled = false;
        this.accountEdit.Location = new System.Drawing.Point(55, 55);
        this.accountEdit.Name = StringResolver.GetString(-1292800899);
        this.accountEdit.Size = new System.Drawing.Size(63, 20);
        this.accountEdit.TabIndex = 1;
        // 
        // descriptionEdit
        // 
        this.descriptionEdit.Location = new System.Drawing.Point(315, 9);
        this.descriptionEdit.Name = StringResolver.GetString(-1292191316);
        this.descriptionEdit.Properties.ReadOnly = true;
        this.descriptionEdit.Properties.ValidateOnEnterKey = true;
        this.descriptionEdit.Size = new System.Drawing.Size(96, 20);
        this.descriptionEdit.TabIndex = 9;
        this.descriptionEdit.Enter += new System.EventHandler(this.OnFieldEntered);
        this.descriptionEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnCodePreviewKeyDown);
        // 
        // priceEdit
        // 
        this.priceEdit.Location = new System.Drawing.Point(347, 78);
        this.priceEdit.Name = StringResolver.GetString(-1292801009);
        this.priceEdit.Properties.Appearance.Options.UseTextOptions = true;
        this.priceEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.priceEdit.Properties.DisplayFormat.FormatString = StringResolver.GetString(-1292826732);
        this.priceEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.priceEdit.Properties.Mask.EditMask = StringResolver.GetString(-1292801005);
        this.priceEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.priceEdit.Properties.ValidateOnEnterKey = true;
        this.priceEdit.Size = new System.Drawing.Size(96, 20);
        this.priceEdit.TabIndex = 13;
        this.priceEdit.EditValueChanged += new System.EventHandler(this.OnRateChanged);
        this.priceEdit.Enter += new System.EventHandler(this.OnFieldEntered);
        // 
        // imageEdit
        // 
        this.imageEdit.Location = new System.Drawing.Point(6, 6);
        this.imageEdit.Name = StringResolver.GetString(-1292654996);
        this.imageEdit.Properties.NullText = StringResolver.GetString(-1292654978);
        this.imageEdit.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
        this.imageEdit.Properties.ReadOnly = true;
        this.imageEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
        this.imageEdit.Size = new System.Drawing.Size(115, 104);
        this.imageEdit.TabIndex = 0;
        // 
        // importButton
        // 
        this.importButton.Location = new System.Drawing.Point(6, 6);
        this.importButton.Name = StringResolver.GetString(-1292794851);
        this.importButton.Size = new System.Drawing.Size(74, 23);
        this.importButton.TabIndex = 0;
        this.importButton.TabStop = false;
        this.importButton.Text = StringResolver.GetString(-1292794826);
        this.importButton.Click += new System.EventHandler(this.OnDeleteClicked);
        this.importButton.Enter += new System.EventHandler(this.OnFieldEntered);
        // 
        // titleLabel
        // 
        this.titleLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.titleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.titleLabel.Location = new System.Drawing.Point(374, 8);
        this.titleLabel.Name = StringResolver.GetString(-1292825574);
        this.titleLabel.Size = new System.Drawing.Size(62, 13);
        this.titleLabel.TabIndex = 29;
        this.titleLabel.Text = StringResolver.GetString(-1292875342);
        // 
        // saveButton
        // 
        this.saveButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.GetString(-1292014340))));
        this.saveButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.saveButton.Location = new System.Drawing.Point(216, 54);
        this.saveButton.Name = StringResolver.GetString(-1292014446);
        this.saveButton.Size = new System.Drawing.Size(27, 23);
        this.saveButton.TabIndex = 5;
        this.saveButton.TabStop = false;
        this.saveButton.Click += new System.EventHandler(this.OnCustomerPick);
        // 
        // percentEdit
        // 
        this.percentEdit.EditValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.percentEdit.Enabled = false;
        this.percentEdit.Location = new System.Drawing.Point(8, 6);
        this.percentEdit.Name = StringResolver.GetString(-1292782675);
        this.percentEdit.Properties.Appearance.Options.UseTextOptions = true;
        this.percentEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.percentEdit.Properties.DisplayFormat.FormatString = StringResolver.GetString(-1292826732);
        this.percentEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.percentEdit.Properties.Mask.EditMask = StringResolver.GetString(-1292826732);
        this.percentEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.percentEdit.Size = new System.Drawing.Size(125, 20);
        this.percentEdit.TabIndex = 0;
        // 
        // categoryEdit
        // 
        this.categoryEdit.Enabled = false;
        this.categoryEdit.Location = new System.Drawing.Point(55, 32);
        this.categoryEdit.Name = StringResolver.GetString(-1292800983);
        this.categoryEdit.Size = new System.Drawing.Size(63, 20);
        this.categoryEdit.TabIndex = 22;
        // 
        // timestampEdit
        // 
        this.timestampEdit.Enabled = false;
        this.timestampEdit.Location = new System.Drawing.Point(55, 9);
        this.timestampEdit.Name = StringResolver.GetString(-1292800963);
        this.timestampEdit.Size = new System.Drawing.Size(63, 20);
        this.timestampEdit.TabIndex = 21;
        // 
        // categoryCombo
        // 
        this.categoryCombo.Location = new System.Drawing.Point(347, 55);
        this.categoryCombo.Name = StringResolver.GetString(-1292816883);
        this.categoryCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.categoryCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.categoryCombo.Properties.ValidateOnEnterKey = true;
        this.categoryCombo.Size = new System.Drawing.Size(96, 20);
        this.categoryCombo.TabIndex = 12;
        this.categoryCombo.SelectedIndexChanged += new System.EventHandler(this.OnCategoryChanged);
        this.categoryCombo.Enter += new System.EventHandler(this.OnFieldEntered);
        // 
        // dateEdit
        // 
        this.dateEdit.EditValue = null;
        this.dateEdit.Location = new System.Drawing.Point(82, 32);
        this.dateEdit.Name = StringResolver.GetString(-1292800576);
        this.dateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.dateEdit.Properties.ValidateOnEnterKey = true;
        this.dateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
        this.dateEdit.Size = new System.Drawing.Size(129, 20);
        this.dateEdit.TabIndex = 2;
        this.dateEdit.EditValueChanged += new System.EventHandler(this.OnFieldChanged2);
        this.dateEdit.Enter += new System.EventHandler(this.OnFieldEntered);
        // 
        // codeEdit
        // 
        this.codeEdit.Location = new System.Drawing.Point(82, 9);
        this.codeEdit.Name = StringResolver.GetString(-1292800560);
        this.codeEdit.Properties.MaxLength = 46;
        this.codeEdit.Properties.ValidateOnEnterKey = true;
        this.codeEdit.Size = new System.Drawing.Size(129, 20);
        this.codeEdit.TabIndex = 0;
        this.codeEdit.EditValueChanged += new System.EventHandler(this.OnFieldChanged3);
        this.codeEdit.Enter += new System.EventHandler(this.OnFieldEntered);
        this.codeEdit.Leave += new System.EventHandler(this.OnFilterTextEntered);
        // 
        // gridControl
        // 
        this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridControl.Location = new System.Drawing.Point(0, 0);
        this.gridControl.MainView = this.gridView;
        this.gridControl.Name = StringResolver.GetString(-1292807545);
        this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
        this.quantityRepository,
        this.readOnlyRepository,
        this.priceRepository,
        this.noteRepository,
        this.locationRepository,
        this.categoryRepository,
        this.taxRepository,
        this.expiryRepository,
        this.deadlineRepository});
        this.gridControl.Size = new System.Drawing.Size(738, 158);
        this.gridControl.TabIndex = 1;
        this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.gridView});
        this.gridControl.Enter += new System.EventHandler(this.miErrorLog_Click);
        this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
        this.gridControl.Leave += new System.EventHandler(this.OnTotalsRequested);
        this.gridControl.Leave += new System.EventHandler(this.miLanguage_Click);
        // 
        // gridView
        // 
        this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this.colPrice,
        this.colDiscount,
        this.colHidden,
        this.colSupplier,
        this.colSequence,
        this.editableColumn,
        this.colCode,
        this.colCategory,
        this.colUnitPrice,
        this.colTaxRate,
        this.colDate,
        this.colQuantity,
        this.colExpiry,
        this.colChoice,
        this.readOnlyColumn,
        this.colTax,
        this.colNote,
        this.colStatus,
        this.colExtra,
        this.colReference,
        this.colBatch,
        this.colLot,
        this.colWeight,
        this.colFreight,
        this.colDeadline,
        this.colApproval});
        this.gridView.GridControl = this.gridControl;
        this.gridView.Name = StringResolver.GetString(-1292807544);
        this.gridView.OptionsNavigation.AutoMoveRowFocus = false;
        this.gridView.OptionsNavigation.UseTabKey = false;
        this.gridView.OptionsSelection.MultiSelect = true;
        this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnCustomRowCellEdit);
        this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.OnPopupMenuShowing);
        this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
        this.gridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnGridRowValidating);
        this.gridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.OnInitNewRow);
        this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
        this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChanged);
        this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnLineValueChanged);
        this.gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.OnInvalidRowException);
        this.gridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnRowValidating);
        this.gridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.OnRowUpdated);
        this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnCodeKeyDown);
        this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnValidatingEditor);
        // 
        // colPrice
        // 
        this.colPrice.Caption = StringResolver.GetString(-1292794530);
        this.colPrice.FieldName = StringResolver.GetString(-1292813052);
        this.colPrice.Name = StringResolver.GetString(-1292794514);
        this.colPrice.Width = 32;
        // 
        // colDiscount
        // 
        this.colDiscount.Caption = StringResolver.GetString(-1292794500);
        this.colDiscount.FieldName = StringResolver.GetString(-1292789343);
        this.colDiscount.Name = StringResolver.GetString(-1292794609);
        this.colDiscount.Width = 30;
        // 
        // colHidden
        // 
        this.colHidden.Caption = StringResolver.GetString(-1292819850);
        this.colHidden.FieldName = StringResolver.GetString(-1292819850);
        this.colHidden.Name = StringResolver.GetString(-1292191469);
        // 
        // colSupplier
        // 
        this.colSupplier.Caption = StringResolver.GetString(-1292658103);
        this.colSupplier.FieldName = StringResolver.GetString(-1292658103);
        this.colSupplier.Name = StringResolver.GetString(-1292191485);
        // 
        // colSequence
        // 
        this.colSequence.AppearanceHeader.Options.UseTextOptions = true;
        this.colSequence.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colSequence.Caption = StringResolver.GetString(-1292794593);
        this.colSequence.FieldName = StringResolver.GetString(-1292803230);
        this.colSequence.Name = StringResolver.GetString(-1292794588);
        this.colSequence.OptionsColumn.AllowEdit = false;
        this.colSequence.OptionsColumn.AllowFocus = false;
        this.colSequence.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colSequence.OptionsColumn.ReadOnly = true;
        this.colSequence.OptionsFilter.AllowAutoFilter = false;
        this.colSequence.OptionsFilter.AllowFilter = false;
        this.colSequence.Visible = true;
        this.colSequence.VisibleIndex = 0;
        this.colSequence.Width = 20;
        // 
        // editableColumn
        // 
        this.editableColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.editableColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.editableColumn.Caption = StringResolver.GetString(-1292886590);
        this.editableColumn.ColumnEdit = this.taxRepository;
        this.editableColumn.FieldName = StringResolver.GetString(-1292764032);
        this.editableColumn.Name = StringResolver.GetString(-1292886574);
        this.editableColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.editableColumn.OptionsFilter.AllowAutoFilter = false;
        this.editableColumn.OptionsFilter.AllowFilter = false;
        this.editableColumn.Visible = true;
        this.editableColumn.VisibleIndex = 1;
        this.editableColumn.Width = 45;
        // 
        // taxRepository
        // 
        this.taxRepository.AutoHeight = false;
        this.taxRepository.Name = StringResolver.GetString(-1292874846);
        // 
        // colCode
        // 
        this.colCode.AppearanceHeader.Options.UseTextOptions = true;
        this.colCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colCode.Caption = StringResolver.GetString(-1292807592);
        this.colCode.FieldName = StringResolver.GetString(-1292782629);
        this.colCode.Name = StringResolver.GetString(-1292792039);
        this.colCode.OptionsColumn.AllowEdit = false;
        this.colCode.OptionsColumn.AllowFocus = false;
        this.colCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colCode.OptionsColumn.ReadOnly = true;
        this.colCode.OptionsFilter.AllowAutoFilter = false;
        this.colCode.OptionsFilter.AllowFilter = false;
        this.colCode.Visible = true;
        this.colCode.VisibleIndex = 2;
        this.colCode.Width = 128;
        // 
        // colCategory
        // 
        this.colCategory.AppearanceHeader.Options.UseTextOptions = true;
        this.colCategory.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colCategory.Caption = StringResolver.GetString(-1292763991);
        this.colCategory.FieldName = StringResolver.GetString(-1292764251);
        this.colCategory.Name = StringResolver.GetString(-1292886533);
        this.colCategory.OptionsColumn.AllowEdit = false;
        this.colCategory.OptionsColumn.AllowFocus = false;
        this.colCategory.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colCategory.OptionsFilter.AllowAutoFilter = false;
        this.colCategory.OptionsFilter.AllowFilter = false;
        this.colCategory.Visible = true;
        this.colCategory.VisibleIndex = 3;
        this.colCategory.Width = 43;
        // 
        // colUnitPrice
        // 
        this.colUnitPrice.AppearanceHeader.Options.UseTextOptions = true;
        this.colUnitPrice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colUnitPrice.Caption = StringResolver.GetString(-1292801430);
        this.colUnitPrice.FieldName = StringResolver.GetString(-1292219442);
        this.colUnitPrice.Name = StringResolver.GetString(-1292718683);
        this.colUnitPrice.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colUnitPrice.OptionsFilter.AllowAutoFilter = false;
        this.colUnitPrice.OptionsFilter.AllowFilter = false;
        this.colUnitPrice.Visible = true;
        this.colUnitPrice.VisibleIndex = 4;
        this.colUnitPrice.Width = 43;
        // 
        // colTaxRate
        // 
        this.colTaxRate.AppearanceHeader.Options.UseTextOptions = true;
        this.colTaxRate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colTaxRate.Caption = StringResolver.GetString(-1292801657);
        this.colTaxRate.FieldName = StringResolver.GetString(-1292825454);
        this.colTaxRate.Name = StringResolver.GetString(-1292886697);
        this.colTaxRate.OptionsColumn.AllowEdit = false;
        this.colTaxRate.OptionsColumn.AllowFocus = false;
        this.colTaxRate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colTaxRate.OptionsFilter.AllowAutoFilter = false;
        this.colTaxRate.OptionsFilter.AllowFilter = false;
        this.colTaxRate.Visible = true;
        this.colTaxRate.VisibleIndex = 5;
        this.colTaxRate.Width = 45;
        // 
        // colDate
        // 
        this.colDate.AppearanceHeader.Options.UseTextOptions = true;
        this.colDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colDate.Caption = StringResolver.GetString(-1292202546);
        this.colDate.ColumnEdit = this.noteRepository;
        this.colDate.FieldName = StringResolver.GetString(-1292202819);
        this.colDate.Name = StringResolver.GetString(-1292191451);
        this.colDate.OptionsColumn.AllowEdit = false;
        this.colDate.OptionsColumn.AllowFocus = false;
        this.colDate.OptionsColumn.ReadOnly = true;
        this.colDate.OptionsFilter.AllowAutoFilter = false;
        this.colDate.OptionsFilter.AllowFilter = false;
        this.colDate.Visible = true;
        this.colDate.VisibleIndex = 6;
        this.colDate.Width = 40;
        // 
        // noteRepository
        // 
        this.noteRepository.Appearance.Options.UseTextOptions = true;
        this.noteRepository.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.noteRepository.AutoHeight = false;
        this.noteRepository.DisplayFormat.FormatString = StringResolver.GetString(-1292826732);
        this.noteRepository.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.noteRepository.Mask.EditMask = StringResolver.GetString(-1292826732);
        this.noteRepository.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.noteRepository.Name = StringResolver.GetString(-1292875313);
        // 
        // colQuantity
        // 
        this.colQuantity.AppearanceHeader.Options.UseTextOptions = true;
        this.colQuantity.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colQuantity.Caption = StringResolver.GetString(-1292803198);
        this.colQuantity.ColumnEdit = this.quantityRepository;
        this.colQuantity.DisplayFormat.FormatString = StringResolver.GetString(-1292826732);
        this.colQuantity.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colQuantity.FieldName = StringResolver.GetString(-1292803198);
        this.colQuantity.Name = StringResolver.GetString(-1292886647);
        this.colQuantity.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colQuantity.OptionsFilter.AllowAutoFilter = false;
        this.colQuantity.OptionsFilter.AllowFilter = false;
        this.colQuantity.Visible = true;
        this.colQuantity.VisibleIndex = 7;
        this.colQuantity.Width = 40;
        // 
        // quantityRepository
        // 
        this.quantityRepository.AutoHeight = false;
        this.quantityRepository.Mask.EditMask = StringResolver.GetString(-1292826732);
        this.quantityRepository.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.quantityRepository.Name = StringResolver.GetString(-1292874832);
        // 
        // colExpiry
        // 
        this.colExpiry.AppearanceHeader.Options.UseTextOptions = true;
        this.colExpiry.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colExpiry.Caption = StringResolver.GetString(-1292031375);
        this.colExpiry.ColumnEdit = this.expiryRepository;
        this.colExpiry.DisplayFormat.FormatString = StringResolver.GetString(-1292826732);
        this.colExpiry.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colExpiry.FieldName = StringResolver.GetString(-1292025873);
        this.colExpiry.Name = StringResolver.GetString(-1292031473);
        this.colExpiry.OptionsColumn.AllowEdit = false;
        this.colExpiry.OptionsColumn.AllowFocus = false;
        this.colExpiry.OptionsColumn.AllowIncrementalSearch = false;
        this.colExpiry.OptionsColumn.ReadOnly = true;
        this.colExpiry.OptionsFilter.AllowAutoFilter = false;
        this.colExpiry.OptionsFilter.AllowFilter = false;
        this.colExpiry.Visible = true;
        this.colExpiry.VisibleIndex = 8;
        this.colExpiry.Width = 39;
        // 
        // expiryRepository
        // 
        this.expiryRepository.AutoHeight = false;
        this.expiryRepository.Mask.EditMask = StringResolver.GetString(-1292826732);
        this.expiryRepository.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.expiryRepository.Name = StringResolver.GetString(-1292031450);
        // 
        // colChoice
        // 
        this.colChoice.AppearanceHeader.Options.UseTextOptions = true;
        this.colChoice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colChoice.Caption = StringResolver.GetString(-1292763996);
        this.colChoice.ColumnEdit = this.categoryRepository;
        this.colChoice.FieldName = StringResolver.GetString(-1292763996);
        this.colChoice.Name = StringResolver.GetString(-1292886614);
        this.colChoice.OptionsColumn.AllowIncrementalSearch = false;
        this.colChoice.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colChoice.OptionsFilter.AllowAutoFilter = false;
        this.colChoice.OptionsFilter.AllowFilter = false;
        this.colChoice.Visible = true;
        this.colChoice.VisibleIndex = 9;
        this.colChoice.Width = 38;
        // 
        // categoryRepository
        // 
        this.categoryRepository.AutoHeight = false;
        this.categoryRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.categoryRepository.Name = StringResolver.GetString(-1292874929);
        // 
        // readOnlyColumn
        // 
        this.readOnlyColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.readOnlyColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.readOnlyColumn.Caption = StringResolver.GetString(-1292764141);
        this.readOnlyColumn.ColumnEdit = this.readOnlyRepository;
        this.readOnlyColumn.DisplayFormat.FormatString = StringResolver.GetString(-1292826732);
        this.readOnlyColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.readOnlyColumn.FieldName = StringResolver.GetString(-1292764141);
        this.readOnlyColumn.Name = StringResolver.GetString(-1292886599);
        this.readOnlyColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.readOnlyColumn.OptionsFilter.AllowAutoFilter = false;
        this.readOnlyColumn.OptionsFilter.AllowFilter = false;
        this.readOnlyColumn.Visible = true;
        this.readOnlyColumn.VisibleIndex = 10;
        this.readOnlyColumn.Width = 69;
        // 
        // readOnlyRepository
        // 
        this.readOnlyRepository.AutoHeight = false;
        this.readOnlyRepository.Mask.EditMask = StringResolver.GetString(-1292826732);
        this.readOnlyRepository.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.readOnlyRepository.Name = StringResolver.GetString(-1292874913);
        // 
        // colTax
        // 
        this.colTax.AppearanceHeader.Options.UseTextOptions = true;
        this.colTax.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colTax.Caption = StringResolver.GetString(-1292874904);
        this.colTax.ColumnEdit = this.priceRepository;
        this.colTax.DisplayFormat.FormatString = StringResolver.GetString(-1292826732);
        this.colTax.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colTax.FieldName = StringResolver.GetString(-1292874886);
        this.colTax.Name = StringResolver.GetString(-1292874995);
        this.colTax.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colTax.OptionsFilter.AllowAutoFilter = false;
        this.colTax.OptionsFilter.AllowFilter = false;
        this.colTax.Visible = true;
        this.colTax.VisibleIndex = 11;
        this.colTax.Width = 30;
        // 
        // priceRepository
        // 
        this.priceRepository.AutoHeight = false;
        this.priceRepository.Mask.EditMask = StringResolver.GetString(-1292826732);
        this.priceRepository.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.priceRepository.Name = StringResolver.GetString(-1292874979);
        // 
        // colNote
        // 
        this.colNote.AppearanceHeader.Options.UseTextOptions = true;
        this.colNote.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colNote.Caption = StringResolver.GetString(-1292790349);
        this.colNote.DisplayFormat.FormatString = StringResolver.GetString(-1292826732);
        this.colNote.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colNote.FieldName = StringResolver.GetString(-1292790349);
        this.colNote.Name = StringResolver.GetString(-1292874968);
        this.colNote.OptionsColumn.AllowEdit = false;
        this.colNote.OptionsColumn.AllowFocus = false;
        this.colNote.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colNote.OptionsColumn.ReadOnly = true;
        this.colNote.OptionsFilter.AllowAutoFilter = false;
        this.colNote.OptionsFilter.AllowFilter = false;
        this.colNote.Visible = true;
        this.colNote.VisibleIndex = 12;
        this.colNote.Width = 90;
        // 
        // colStatus
        // 
        this.colStatus.AppearanceHeader.Options.UseTextOptions = true;
        this.colStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colStatus.Caption = StringResolver.GetString(-1292875578);
        this.colStatus.ColumnEdit = this.locationRepository;
        this.colStatus.DisplayFormat.FormatString = StringResolver.GetString(-1292875576);
        this.colStatus.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colStatus.FieldName = StringResolver.GetString(-1292875567);
        this.colStatus.Name = StringResolver.GetString(-1292875547);
        this.colStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colStatus.OptionsFilter.AllowAutoFilter = false;
        this.colStatus.OptionsFilter.AllowFilter = false;
        this.colStatus.OptionsFilter.ImmediateUpdateAutoFilter = false;
        this.colStatus.Visible = true;
        this.colStatus.VisibleIndex = 13;
        this.colStatus.Width = 50;
        // 
        // locationRepository
        // 
        this.locationRepository.AutoHeight = false;
        this.locationRepository.Mask.EditMask = StringResolver.GetString(-1292826732);
        this.locationRepository.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.locationRepository.Name = StringResolver.GetString(-1292875531);
        // 
        // colExtra
        // 
        this.colExtra.Caption = StringResolver.GetString(-1292202913);
        this.colExtra.FieldName = StringResolver.GetString(-1292202913);
        this.colExtra.Name = StringResolver.GetString(-1292196150);
        // 
        // colReference
        // 
        this.colReference.Caption = StringResolver.GetString(-1292658086);
        this.colReference.FieldName = StringResolver.GetString(-1292658086);
        this.colReference.Name = StringResolver.GetString(-1292031439);
        // 
        // colBatch
        // 
        this.colBatch.Caption = StringResolver.GetString(-1292196218);
        this.colBatch.FieldName = StringResolver.GetString(-1292725084);
        this.colBatch.Name = StringResolver.GetString(-1292196202);
        // 
        // colLot
        // 
        this.colLot.Caption = StringResolver.GetString(-1292031028);
        this.colLot.FieldName = StringResolver.GetString(-1292658063);
        this.colLot.Name = StringResolver.GetString(-1292031009);
        // 
        // colWeight
        // 
        this.colWeight.Caption = StringResolver.GetString(-1292658165);
        this.colWeight.FieldName = StringResolver.GetString(-1292658165);
        this.colWeight.Name = StringResolver.GetString(-1292031000);
        // 
        // colFreight
        // 
        this.colFreight.Caption = StringResolver.GetString(-1292196189);
        this.colFreight.DisplayFormat.FormatString = StringResolver.GetString(-1292826732);
        this.colFreight.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colFreight.FieldName = StringResolver.GetString(-1292202894);
        this.colFreight.Name = StringResolver.GetString(-1292196162);
        this.colFreight.OptionsColumn.AllowEdit = false;
        this.colFreight.OptionsColumn.ReadOnly = true;
        // 
        // colDeadline
        // 
        this.colDeadline.AppearanceCell.Options.UseTextOptions = true;
        this.colDeadline.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colDeadline.AppearanceHeader.Options.UseTextOptions = true;
        this.colDeadline.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colDeadline.Caption = StringResolver.GetString(-1292744750);
        this.colDeadline.ColumnEdit = this.deadlineRepository;
        this.colDeadline.FieldName = StringResolver.GetString(-1292744732);
        this.colDeadline.Name = StringResolver.GetString(-1292196266);
        this.colDeadline.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colDeadline.OptionsFilter.AllowAutoFilter = false;
        this.colDeadline.OptionsFilter.AllowFilter = false;
        this.colDeadline.Visible = true;
        this.colDeadline.VisibleIndex = 14;
        // 
        // deadlineRepository
        // 
        this.deadlineRepository.AutoHeight = false;
        this.deadlineRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.deadlineRepository.Name = StringResolver.GetString(-1292196251);
        this.deadlineRepository.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
        // 
        // colApproval
        // 
        this.colApproval.AppearanceCell.Options.UseTextOptions = true;
        this.colApproval.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colApproval.AppearanceHeader.Options.UseTextOptions = true;
        this.colApproval.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colApproval.Caption = StringResolver.GetString(-1292744727);
        this.colApproval.FieldName = StringResolver.GetString(-1292660283);
        this.colApproval.Name = StringResolver.GetString(-1292196233);
        this.colApproval.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colApproval.OptionsFilter.AllowAutoFilter = false;
        this.colApproval.OptionsFilter.AllowFilter = false;
        this.colApproval.Visible = true;
        this.colApproval.VisibleIndex = 15;
        // 
        // topPanel
        // 
        this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.topPanel.Controls.Add(this.runButton);
        this.topPanel.Controls.Add(this.reportButton);
        this.topPanel.Controls.Add(this.printButton);
        this.topPanel.Controls.Add(this.contentPanel);
        this.topPanel.Controls.Add(this.refreshButton);
        this.topPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.topPanel.Location = new System.Drawing.Point(0, 64);
        this.topPanel.Name = StringResolver.GetString(-1292800529);
        this.topPanel.Size = new System.Drawing.Size(864, 36);
        this.topPanel.TabIndex = 7;
        // 
        // runButton
        // 
        this.runButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.GetString(-1292800524))));
        this.runButton.Location = new System.Drawing.Point(7, 6);
        this.runButton.Name = StringResolver.GetString(-1292800626);
        this.runButton.Size = new System.Drawing.Size(84, 24);
        this.runButton.TabIndex = 0;
        this.runButton.Text = StringResolver.GetString(-1292800610);
        this.runButton.Click += new System.EventHandler(this.OnNewClicked);
        this.runButton.Enter += new System.EventHandler(this.OnFieldEntered);
        // 
        // reportButton
        // 
        this.reportButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.GetString(-1292806706))));
        this.reportButton.Location = new System.Drawing.Point(277, 6);
        this.reportButton.Name = StringResolver.GetString(-1292806693);
        this.reportButton.Size = new System.Drawing.Size(84, 24);
        this.reportButton.TabIndex = 3;
        this.reportButton.Text = StringResolver.GetString(-1292806678);
        this.reportButton.Click += new System.EventHandler(this.OnShowDetail);
        this.reportButton.Enter += new System.EventHandler(this.OnFieldEntered);
        // 
        // printButton
        // 
        this.printButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.GetString(-1292820174))));
        this.printButton.Location = new System.Drawing.Point(187, 6);
        this.printButton.Name = StringResolver.GetString(-1292825069);
        this.printButton.Size = new System.Drawing.Size(84, 24);
        this.printButton.TabIndex = 2;
        this.printButton.Text = StringResolver.GetString(-1292816689);
        this.printButton.Click += new System.EventHandler(this.OnSaveClicked);
        this.printButton.Enter += new System.EventHandler(this.OnFieldEntered);
        // 
        // contentPanel
        // 
        this.contentPanel.Controls.Add(this.closeButton);
        this.contentPanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.contentPanel.Location = new System.Drawing.Point(762, 0);
        this.contentPanel.Name = StringResolver.GetString(-1292800605);
        this.contentPanel.Size = new System.Drawing.Size(102, 36);
        this.contentPanel.TabIndex = 5;
        // 
        // closeButton
        // 
        this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.GetString(-1292806658))));
        this.closeButton.Location = new System.Drawing.Point(12, 6);
        this.closeButton.Name = StringResolver.GetString(-1292806773);
        this.closeButton.Size = new System.Drawing.Size(84, 24);
        this.closeButton.TabIndex = 0;
        this.closeButton.Text = StringResolver.GetString(-1292806758);
        this.closeButton.Click += new System.EventHandler(this.OnCloseClicked);
        this.closeButton.Enter += new System.EventHandler(this.OnFieldEntered);
        // 
        // refreshButton
        // 
        this.refreshButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.GetString(-1292816685))));
        this.refreshButton.Location = new System.Drawing.Point(97, 6);
        this.refreshButton.Name = StringResolver.GetString(-1292825510);
        this.refreshButton.Size = new System.Drawing.Size(84, 24);
        this.refreshButton.TabIndex = 1;
        this.refreshButton.Text = StringResolver.GetString(-1292825494);
        this.refreshButton.Click += new System.EventHandler(this.OnRefreshClicked);
        this.refreshButton.Enter += new System.EventHandler(this.OnFieldEntered);
        // 
        // refreshTimer
        // 
        this.refreshTimer.Enabled = true;
        this.refreshTimer.Interval = 1000;
        this.refreshTimer.Tick += new System.EventHandler(this.OnUpdateTimestamp);
        // 
        // headerPanel
        // 
        this.headerPanel.Controls.Add(this.reportButton2);
        this.headerPanel.Controls.Add(this.detailsButton);
        this.headerPanel.Controls.Add(this.noteEdit);
        this.headerPanel.Controls.Add(this.noteCaptionLabel);
        this.headerPanel.Controls.Add(this.footerPanel);
        this.headerPanel.Controls.Add(this.topPanel);
        this.headerPanel.Controls.Add(this.importButton);
        this.headerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.headerPanel.Location = new System.Drawing.Point(0, 284);
        this.headerPanel.Name = StringResolver.GetString(-1292800674);
        this.headerPanel.Size = new System.Drawing.Size(864, 100);
        this.headerPanel.TabIndex = 2;
        // 
        // reportButton2
        // 
        this.reportButton2.Location = new System.Drawing.Point(166, 6);
        this.reportButton2.Name = StringResolver.GetString(-1292196029);
        this.reportButton2.Size = new System.Drawing.Size(74, 23);
        this.reportButton2.TabIndex = 102;
        this.reportButton2.TabStop = false;
        this.reportButton2.Text = StringResolver.GetString(-1292196013);
        this.reportButton2.Click += new System.EventHandler(this.OnLineDetailsClicked);
        // 
        // detailsButton
        // 
        this.detailsButton.Location = new System.Drawing.Point(86, 6);
        this.detailsButton.Name = StringResolver.GetString(-1292031175);
        this.detailsButton.Size = new System.Drawing.Size(74, 23);
        this.detailsButton.TabIndex = 98;
        this.detailsButton.TabStop = false;
        this.detailsButton.Text = StringResolver.GetString(-1292579280);
        this.detailsButton.Click += new System.EventHandler(this.OnEditLineClicked);
        // 
        // noteEdit
        // 
        this.noteEdit.Location = new System.Drawing.Point(85, 35);
        this.noteEdit.Name = StringResolver.GetString(-1292794464);
        this.noteEdit.Size = new System.Drawing.Size(189, 20);
        this.noteEdit.TabIndex = 10;
        this.noteEdit.EditValueChanged += new System.EventHandler(this.OnFieldChanged4);
        this.noteEdit.Enter += new System.EventHandler(this.OnFieldEntered);
        // 
        // noteCaptionLabel
        // 
        this.noteCaptionLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.noteCaptionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.noteCaptionLabel.Location = new System.Drawing.Point(6, 38);
        this.noteCaptionLabel.Name = StringResolver.GetString(-1292806978);
        this.noteCaptionLabel.Size = new System.Drawing.Size(75, 13);
        this.noteCaptionLabel.TabIndex = 60;
        this.noteCaptionLabel.Text = StringResolver.GetString(-1292800665);
        // 
        // footerPanel
        // 
        this.footerPanel.Controls.Add(this.discountEdit);
        this.footerPanel.Controls.Add(this.weightLabel);
        this.footerPanel.Controls.Add(this.subtotalEdit);
        this.footerPanel.Controls.Add(this.percentEdit);
        this.footerPanel.Controls.Add(this.titleLabel);
        this.footerPanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.footerPanel.Location = new System.Drawing.Point(366, 0);
        this.footerPanel.Name = StringResolver.GetString(-1292794427);
        this.footerPanel.Size = new System.Drawing.Size(498, 64);
        this.footerPanel.TabIndex = 6;
        // 
        // discountEdit
        // 
        this.discountEdit.EditValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.discountEdit.Enabled = false;
        this.discountEdit.Location = new System.Drawing.Point(440, 31);
        this.discountEdit.Name = StringResolver.GetString(-1291994247);
        this.discountEdit.Properties.Appearance.Options.UseTextOptions = true;
        this.discountEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.discountEdit.Properties.DisplayFormat.FormatString = StringResolver.GetString(-1292826732);
        this.discountEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.discountEdit.Properties.Mask.EditMask = StringResolver.GetString(-1292826732);
        this.discountEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.discountEdit.Size = new System.Drawing.Size(50, 20);
        this.discountEdit.TabIndex = 75;
        // 
        // weightLabel
        // 
        this.weightLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.weightLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.weightLabel.Location = new System.Drawing.Point(374, 34);
        this.weightLabel.Name = StringResolver.GetString(-1292825150);
        this.weightLabel.Size = new System.Drawing.Size(62, 13);
        this.weightLabel.TabIndex = 74;
        this.weightLabel.Text = StringResolver.GetString(-1291994345);
        // 
        // subtotalEdit
        // 
        this.subtotalEdit.EditValue = new decimal(new int[] {
        0,
        0,
        0,
        0});
        this.subtotalEdit.Enabled = false;
        this.subtotalEdit.Location = new System.Drawing.Point(440, 5);
        this.subtotalEdit.Name = StringResolver.GetString(-1292196849);
        this.subtotalEdit.Properties.Appearance.Options.UseTextOptions = true;
        this.subtotalEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.subtotalEdit.Properties.DisplayFormat.FormatString = StringResolver.GetString(-1292826732);
        this.subtotalEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.subtotalEdit.Properties.Mask.EditMask = StringResolver.GetString(-1292826732);
        this.subtotalEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.subtotalEdit.Size = new System.Drawing.Size(50, 20);
        this.subtotalEdit.TabIndex = 73;
        // 
        // entryPanel
        // 
        this.entryPanel.Controls.Add(this.infoMemo);
        this.entryPanel.Controls.Add(this.typeLabel);
        this.entryPanel.Controls.Add(this.categoryCombo2);
        this.entryPanel.Controls.Add(this.noteLabel);
        this.entryPanel.Controls.Add(this.locationLabel);
        this.entryPanel.Controls.Add(this.amountLabel);
        this.entryPanel.Controls.Add(this.statusLabel2);
        this.entryPanel.Controls.Add(this.customerLabel);
        this.entryPanel.Controls.Add(this.codeLabel);
        this.entryPanel.Controls.Add(this.rightPanel);
        this.entryPanel.Controls.Add(this.descriptionEdit);
        this.entryPanel.Controls.Add(this.codeEdit);
        this.entryPanel.Controls.Add(this.dateEdit);
        this.entryPanel.Controls.Add(this.categoryCombo);
        this.entryPanel.Controls.Add(this.customerLookup);
        this.entryPanel.Controls.Add(this.cancelButton);
        this.entryPanel.Controls.Add(this.priceEdit);
        this.entryPanel.Controls.Add(this.saveButton);
        this.entryPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.entryPanel.Location = new System.Drawing.Point(0, 0);
        this.entryPanel.Name = StringResolver.GetString(-1292806738);
        this.entryPanel.Size = new System.Drawing.Size(864, 104);
        this.entryPanel.TabIndex = 0;
        // 
        // infoMemo
        // 
        this.infoMemo.Location = new System.Drawing.Point(449, 5);
        this.infoMemo.Name = StringResolver.GetString(-1292197171);
        this.infoMemo.Properties.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
        this.infoMemo.Properties.Appearance.Options.UseBackColor = true;
        this.infoMemo.Properties.ReadOnly = true;
        this.infoMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
        this.infoMemo.Size = new System.Drawing.Size(204, 93);
        this.infoMemo.TabIndex = 72;
        this.infoMemo.TabStop = false;
        // 
        // typeLabel
        // 
        this.typeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.typeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.typeLabel.Location = new System.Drawing.Point(248, 35);
        this.typeLabel.Name = StringResolver.GetString(-1292816436);
        this.typeLabel.Size = new System.Drawing.Size(63, 13);
        this.typeLabel.TabIndex = 67;
        this.typeLabel.Text = StringResolver.GetString(-1292020199);
        // 
        // categoryCombo2
        // 
        this.categoryCombo2.Location = new System.Drawing.Point(315, 32);
        this.categoryCombo2.Name = StringResolver.GetString(-1292796937);
        this.categoryCombo2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.categoryCombo2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.categoryCombo2.Properties.ValidateOnEnterKey = true;
        this.categoryCombo2.Size = new System.Drawing.Size(96, 20);
        this.categoryCombo2.TabIndex = 11;
        this.categoryCombo2.SelectedIndexChanged += new System.EventHandler(this.OnCategoryReload);
        // 
        // noteLabel
        // 
        this.noteLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.noteLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.noteLabel.Location = new System.Drawing.Point(311, 81);
        this.noteLabel.Name = StringResolver.GetString(-1292801203);
        this.noteLabel.Size = new System.Drawing.Size(33, 13);
        this.noteLabel.TabIndex = 7;
        this.noteLabel.Text = StringResolver.GetString(-1292800710);
        // 
        // locationLabel
        // 
        this.locationLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.locationLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.locationLabel.Location = new System.Drawing.Point(280, 58);
        this.locationLabel.Name = StringResolver.GetString(-1292816792);
        this.locationLabel.Size = new System.Drawing.Size(63, 13);
        this.locationLabel.TabIndex = 59;
        this.locationLabel.Text = StringResolver.GetString(-1292816769);
        // 
        // amountLabel
        // 
        this.amountLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.amountLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.amountLabel.Location = new System.Drawing.Point(248, 12);
        this.amountLabel.Name = StringResolver.GetString(-1292875080);
        this.amountLabel.Size = new System.Drawing.Size(63, 13);
        this.amountLabel.TabIndex = 58;
        this.amountLabel.Text = StringResolver.GetString(-1292202946);
        // 
        // statusLabel2
        // 
        this.statusLabel2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.statusLabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.statusLabel2.Location = new System.Drawing.Point(4, 58);
        this.statusLabel2.Name = StringResolver.GetString(-1292875233);
        this.statusLabel2.Size = new System.Drawing.Size(76, 13);
        this.statusLabel2.TabIndex = 57;
        this.statusLabel2.Text = StringResolver.GetString(-1292802206);
        // 
        // customerLabel
        // 
        this.customerLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.customerLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.customerLabel.Location = new System.Drawing.Point(4, 35);
        this.customerLabel.Name = StringResolver.GetString(-1292801200);
        this.customerLabel.Size = new System.Drawing.Size(76, 13);
        this.customerLabel.TabIndex = 56;
        this.customerLabel.Text = StringResolver.GetString(-1292801172);
        // 
        // codeLabel
        // 
        this.codeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.codeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.codeLabel.Location = new System.Drawing.Point(4, 12);
        this.codeLabel.Name = StringResolver.GetString(-1292816831);
        this.codeLabel.Size = new System.Drawing.Size(76, 13);
        this.codeLabel.TabIndex = 55;
        this.codeLabel.Text = StringResolver.GetString(-1292801156);
        // 
        // rightPanel
        // 
        this.rightPanel.Controls.Add(this.modeCombo);
        this.rightPanel.Controls.Add(this.paymentLabel);
        this.rightPanel.Controls.Add(this.subtotalLabel);
        this.rightPanel.Controls.Add(this.taxLabel);
        this.rightPanel.Controls.Add(this.totalLabel);
        this.rightPanel.Controls.Add(this.timestampEdit);
        this.rightPanel.Controls.Add(this.categoryEdit);
        this.rightPanel.Controls.Add(this.accountEdit);
        this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.rightPanel.Location = new System.Drawing.Point(738, 0);
        this.rightPanel.Name = StringResolver.GetString(-1292806814);
        this.rightPanel.Size = new System.Drawing.Size(126, 104);
        this.rightPanel.TabIndex = 54;
        // 
        // modeCombo
        // 
        this.modeCombo.Location = new System.Drawing.Point(55, 78);
        this.modeCombo.Name = StringResolver.GetString(-1292716075);
        this.modeCombo.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.GetString(-1292815042), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.modeCombo.Properties.Appearance.Options.UseFont = true;
        this.modeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.modeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.modeCombo.Size = new System.Drawing.Size(63, 20);
        this.modeCombo.TabIndex = 73;
        this.modeCombo.SelectedIndexChanged += new System.EventHandler(this.HandlePlaceholderClick);
        this.modeCombo.EditValueChanged += new System.EventHandler(this.HandleBlankEvent);
        // 
        // paymentLabel
        // 
        this.paymentLabel.Appearance.Font = new System.Drawing.Font(StringResolver.GetString(-1292815042), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.paymentLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.paymentLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.paymentLabel.Location = new System.Drawing.Point(16, 81);
        this.paymentLabel.Name = StringResolver.GetString(-1292662775);
        this.paymentLabel.Size = new System.Drawing.Size(35, 13);
        this.paymentLabel.TabIndex = 74;
        this.paymentLabel.Text = StringResolver.GetString(-1292483335);
        // 
        // subtotalLabel
        // 
        this.subtotalLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.subtotalLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.subtotalLabel.Location = new System.Drawing.Point(0, 58);
        this.subtotalLabel.Name = StringResolver.GetString(-1292794555);
        this.subtotalLabel.Size = new System.Drawing.Size(51, 13);
        this.subtotalLabel.TabIndex = 62;
        this.subtotalLabel.Text = StringResolver.GetString(-1292801271);
        // 
        // taxLabel
        // 
        this.taxLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.taxLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.taxLabel.Location = new System.Drawing.Point(0, 35);
        this.taxLabel.Name = StringResolver.GetString(-1292801253);
        this.taxLabel.Size = new System.Drawing.Size(51, 13);
        this.taxLabel.TabIndex = 61;
        this.taxLabel.Text = StringResolver.GetString(-1292801228);
        // 
        // totalLabel
        // 
        this.totalLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.totalLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.totalLabel.Location = new System.Drawing.Point(0, 12);
        this.totalLabel.Name = StringResolver.GetString(-1292801223);
        this.totalLabel.Size = new System.Drawing.Size(51, 13);
        this.totalLabel.TabIndex = 60;
        this.totalLabel.Text = StringResolver.GetString(-1292801838);
        // 
        // imagePanel
        // 
        this.imagePanel.Controls.Add(this.statusLabel);
        this.imagePanel.Controls.Add(this.imageEdit);
        this.imagePanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.imagePanel.Location = new System.Drawing.Point(738, 104);
        this.imagePanel.Name = StringResolver.GetString(-1292655636);
        this.imagePanel.Size = new System.Drawing.Size(126, 180);
        this.imagePanel.TabIndex = 9;
        // 
        // statusLabel
        // 
        this.statusLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.statusLabel.Location = new System.Drawing.Point(10, 116);
        this.statusLabel.Name = StringResolver.GetString(-1292201176);
        this.statusLabel.Size = new System.Drawing.Size(4, 13);
        this.statusLabel.TabIndex = 37;
        this.statusLabel.Text = StringResolver.GetString(-1292815795);
        // 
        // leftPanel
        // 
        this.leftPanel.Controls.Add(this.gridControl);
        this.leftPanel.Controls.Add(this.footerBar);
        this.leftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.leftPanel.Location = new System.Drawing.Point(0, 104);
        this.leftPanel.Name = StringResolver.GetString(-1292020171);
        this.leftPanel.Size = new System.Drawing.Size(738, 180);
        this.leftPanel.TabIndex = 1;
        // 
        // footerBar
        // 
        this.footerBar.Controls.Add(this.footerLabel);
        this.footerBar.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.footerBar.Location = new System.Drawing.Point(0, 158);
        this.footerBar.Name = StringResolver.GetString(-1292797280);
        this.footerBar.Size = new System.Drawing.Size(738, 22);
        this.footerBar.TabIndex = 4;
        // 
        // footerLabel
        // 
        this.footerLabel.Appearance.Font = new System.Drawing.Font(StringResolver.GetString(-1292815042), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.footerLabel.Appearance.ForeColor = System.Drawing.Color.Red;
        this.footerLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.footerLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.footerLabel.Location = new System.Drawing.Point(294, 0);
        this.footerLabel.Name = StringResolver.GetString(-1292763189);
        this.footerLabel.Size = new System.Drawing.Size(476, 21);
        this.footerLabel.TabIndex = 21;
        this.footerLabel.Text = StringResolver.GetString(-1292871696);
        // 
        // DocumentEntryForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(864, 384);
        this.Controls.Add(this.leftPanel);
        this.Controls.Add(this.imagePanel);
        this.Controls.Add(this.entryPanel);
        this.Controls.Add(this.headerPanel);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.GetString(-1292825111))));
        this.KeyPreview = true;
        this.Name = StringResolver.GetString(-1291994333);
        this.Text = StringResolver.GetString(-1291995780);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
        this.Load += new System.EventHandler(this.OnFormLoad);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyDown);
        this.Resize += new System.EventHandler(this.OnFormResize);
        ((System.ComponentModel.ISupportInitialize)(this.customerLookup.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.accountEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.priceEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imageEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.percentEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.categoryEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.timestampEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.categoryCombo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.taxRepository)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.noteRepository)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.quantityRepository)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.expiryRepository)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.categoryRepository)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.readOnlyRepository)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.priceRepository)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.locationRepository)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.deadlineRepository.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.deadlineRepository)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
        this.topPanel.ResumeLayout(false);
        this.contentPanel.ResumeLayout(false);
        this.headerPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.noteEdit.Properties)).EndInit();
        this.footerPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.discountEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.subtotalEdit.Properties)).EndInit();
        this.entryPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.infoMemo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.categoryCombo2.Properties)).EndInit();
        this.rightPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.modeCombo.Properties)).EndInit();
        this.imagePanel.ResumeLayout(false);
        this.imagePanel.PerformLayout();
        this.leftPanel.ResumeLayout(false);
        this.footerBar.ResumeLayout(false);
        this.ResumeLayout(false);

    }
}
