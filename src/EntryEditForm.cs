/*
 * An editing form for one entry document whose item lines sit in a DataTable bound to a grid. Each
 * constructor sets editMode, New when no record number is given and Edit otherwise, builds the
 * helper objects and calls ApplyEditMode to set up the buttons. The load handler then calls
 * ResetForm, which rebuilds the three tables, rebinds the combos and ends with ApplyEntryLayout;
 * after that it either assigns an automatic number or loads the record. editMode, recordNumber,
 * itemTable and the running totals are shared across these methods. RecalculateTotals sums the
 * grid's rows into the total editors and moves a Pending document back to Edit.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

public sealed partial class EntryEditForm : DevExpress.XtraEditors.XtraForm
{ 
  /// <summary>
  /// These helpers are created in each constructor with AppContext.CurrentUser where they take it,
  /// before ApplyEditMode runs, so every later method can use them.
  /// </summary>
  private DataAccess dataAccess;private ComboBinder comboBinder;private DefaultOptions defaultOptions;
  private CodeTracker codeTracker;private PriceCalculator priceCalculator;private DetailSource detailSource;
  /// <summary>
  /// codeKey stays empty in the parameterless constructor; the second constructor sets it before
  /// passing it to CodeTracker. recordNumber holds the number shown in numberEdit once
  /// GenerateNumber or SetAutoNumber has run.
  /// </summary>
  private string configKey1 = StringResolver.GetString(-1292880966),configKey2 = 
  StringResolver.GetString(-1292881130),configKey3 = StringResolver.GetString(-1292812952), 
  codeKey = string.Empty,recordNumber = string.Empty,defaultOptionText = string.Empty,
  defaultValue1 = string.Empty,defaultValue2 = string.Empty,defaultValue3 = string.Empty, 
  defaultValue4 = string.Empty;private System.Data.DataTable itemTable, serialTable, detailTable;
  /// <summary>
  /// CreateItemTable sets itemCounter back to 0. The eight unitOption fields are only filled
  /// through the ref arguments in LoadUnitSettings.
  /// </summary>
  private int itemCounter,unitOption1,unitOption2,unitOption3,unitOption4,unitOption5,unitOption6,unitOption7,unitOption8;
  /// <summary>
  /// ResetForm zeroes the pending amounts and the two totals. RecalculateTotals rebuilds
  /// quantityTotal and secondaryTotal, and LoadUnitSettings fills the unitFactor fields by ref.
  /// </summary>
  private bool statusFlag;private decimal pendingAmount,pendingDiscount,pendingTax,pendingCost,unitFactor1,unitFactor2, 
  unitFactor3,unitFactor4,quantityTotal,secondaryTotal;private string unitCode1 = string.Empty, 
  unitCode2 = string.Empty,unitCode3 = string.Empty,unitCode4 = string.Empty;
  /// <summary>
  /// Unlike the other helpers, dataAccess2 is created by its field initializer, so it exists before
  /// either constructor body runs. ResetForm replaces the initial formatCode on every reset.
  /// </summary>
  private DataAccess2 dataAccess2 = new DataAccess2();private DataHelper.EditMode editMode;private string 
  formatCode = StringResolver.GetString(-1292826108), selectedCode = string.Empty;
  /// <summary>
  /// ResetForm clears isModified. ReturnValue is public and starts empty, so callers can read it
  /// after the form closes.
  /// </summary>
  private AccessChecker accessChecker; private bool isModified;public string ReturnValue =  
  string.Empty;

  private System.ComponentModel.IContainer components;
  private DevExpress.XtraEditors.PanelControl headerPanel;private DevExpress.XtraEditors.PanelControl buttonPanel;
  private DevExpress.XtraEditors.SimpleButton actionButton, closeButton, saveButton;
  private DevExpress.XtraGrid.GridControl itemGrid;
  private DevExpress.XtraGrid.Views.Grid.GridView itemView, lookupView, detailView;
  private DevExpress.XtraEditors.DateEdit dateEdit;private DevExpress.XtraEditors.TextEdit numberEdit;
  private DevExpress.XtraEditors.ComboBoxEdit currencyCombo;
  private DevExpress.XtraEditors.TextEdit referenceEdit, userEdit;
  /// <summary>
  /// Visibility, focus and number formatting of these columns are set at run time in ResetForm,
  /// SetColumnFocus and OnFormLoad, not only in the designer.
  /// </summary>
  private DevExpress.XtraGrid.Columns.GridColumn columnCode, columnName, columnQuantity, columnUnit, 
  columnPrice, columnDiscount, columnTax, columnTotal;
  private DevExpress.XtraEditors.SimpleButton addRowButton, copyButton, printButton;
  private DevExpress.XtraEditors.MemoEdit notesMemo;private DevExpress.XtraEditors.SimpleButton removeRowButton;
  private DevExpress.XtraGrid.Columns.GridColumn columnRowNumber, columnKey;
  private System.Windows.Forms.Timer clockTimer;private DevExpress.XtraEditors.PictureEdit itemPicture;
  private DevExpress.XtraEditors.TextEdit rateEdit;
  /// <summary>
  /// ResetForm formats these repository editors again on every reset through DataHelper.
  /// </summary>
  private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit quantityRepository, nameRepository, priceRepository;
  private DevExpress.XtraEditors.TextEdit branchEdit;private DevExpress.XtraGrid.Columns.GridColumn columnRemark;
  private DevExpress.XtraEditors.LookUpEdit partnerLookup;private DevExpress.XtraGrid.Columns.GridColumn columnStock;
  private System.Windows.Forms.Panel topPanel, middlePanel, bottomPanel, currencyPanel;
  private DevExpress.XtraEditors.LabelControl numberLabel;private System.Windows.Forms.Panel infoPanel;
  private DevExpress.XtraEditors.LabelControl dateLabel, partnerLabel, notesLabel, currencyLabel, rateLabel, 
  branchLabel, userLabel, referenceLabel;
  private DevExpress.XtraGrid.Columns.GridColumn columnWarehouse;private DevExpress.XtraEditors.LabelControl typeLabel;
  private DevExpress.XtraEditors.ComboBoxEdit typeCombo;
  private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit discountRepository;
  private DevExpress.XtraEditors.LabelControl optionLabel;private DevExpress.XtraEditors.ComboBoxEdit optionCombo;
  private DevExpress.XtraEditors.Repository.RepositoryItemComboBox unitRepository;
  private DevExpress.XtraGrid.Columns.GridColumn columnNote;
  private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit amountRepository;
  private DevExpress.XtraEditors.SimpleButton importButton, postButton;private DevExpress.XtraGrid.Columns.GridColumn columnId;
  private DevExpress.XtraEditors.SimpleButton pickButton;private DevExpress.XtraEditors.TextEdit quantityTotalEdit;
  private DevExpress.XtraEditors.LabelControl quantityTotalLabel;private DevExpress.XtraEditors.TextEdit secondaryTotalEdit;
  private DevExpress.XtraEditors.LabelControl secondaryTotalLabel, totalLabel;
  private DevExpress.XtraEditors.MemoEdit statusMemo;private DevExpress.XtraEditors.SimpleButton extraButton;
  private DevExpress.XtraGrid.Columns.GridColumn columnExtra2, columnExtra1;
  private DevExpress.XtraEditors.ComboBoxEdit categoryCombo;private DevExpress.XtraEditors.LabelControl categoryLabel;
  private DevExpress.XtraGrid.Columns.GridColumn columnHidden1, columnHidden2, columnHidden3;
  private DevExpress.XtraEditors.TextEdit grandTotalEdit;
  private DevExpress.XtraGrid.Columns.GridColumn columnExtra3, columnHidden4, columnBatchNo;
  private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit expiryDateRepository;
  private DevExpress.XtraGrid.Columns.GridColumn columnExpiryDate;

  /// <summary>
  /// This constructor always opens in New mode. CodeTracker is built with the still-empty codeKey,
  /// and recordNumber is cleared after ApplyEditMode.
  /// </summary>
  public EntryEditForm()
  {
  // InitializeComponent must come first, because ApplyEditMode writes to buttons and editors that
  // only exist afterwards.
  InitializeComponent();editMode = DataHelper.EditMode.New;dataAccess = new DataAccess(AppContext.CurrentUser);priceCalculator = 
  new PriceCalculator(AppContext.CurrentUser);codeTracker = new CodeTracker(codeKey); comboBinder = 
  new ComboBinder(AppContext.CurrentUser);defaultOptions = new DefaultOptions();accessChecker = new AccessChecker(); 
  detailSource = new DetailSource(AppContext.CurrentUser);ApplyEditMode();recordNumber = string.Empty;
  }

  /// <summary>
  /// recordNo must not be null: calling Equals on a null reference throws NullReferenceException.
  /// An empty string selects New mode and any other value selects Edit.
  /// </summary>
  public EntryEditForm(string recordNo,string trackerKey)
  {
  InitializeComponent();codeKey = trackerKey;if (!recordNo.Equals(string.Empty)) 
  {editMode = DataHelper.EditMode.Edit;}else{editMode = DataHelper.EditMode.New;} 
  dataAccess = new DataAccess(AppContext.CurrentUser);priceCalculator = new PriceCalculator(AppContext.CurrentUser); 
  codeTracker = new CodeTracker(codeKey); comboBinder = new ComboBinder(AppContext.CurrentUser);
  // recordNumber takes recordNo only after ApplyEditMode has run. Until then the field still holds
  // its initializer value.
  defaultOptions = new DefaultOptions();accessChecker = new AccessChecker();detailSource = 
  new DetailSource(AppContext.CurrentUser);ApplyEditMode();recordNumber = recordNo;}

  #region InitializeSettings
  /// <summary>
  /// Changes the standard layout for this entry type. It fixes the type combo's value, makes the
  /// name repository read-only, re-captions the discount column and hides the tax column, the pick
  /// button and the category controls. It shows the post button and moves addRowButton into the
  /// pick button's place. ResetForm calls it last, so these settings override the visibility it set
  /// earlier.
  /// </summary>
  private void ApplyEntryLayout(string key)
  {
  ((DevExpress.XtraEditors.BaseEdit)this.typeCombo).EditValue = 
  StringResolver.GetString(-1292608127);this.nameRepository.ReadOnly = true;columnDiscount.Caption = 
  StringResolver.GetString(-1292769234);columnTax.Visible = false;pickButton.
  Visible = false; this.addRowButton.Left = this.pickButton.Left;categoryCombo.
  Visible = false;categoryLabel.Visible = false;postButton.Visible = true;
  }

  /// <summary>
  /// ResetForm has to run before LoadRecord so the item table exists and is bound. In Pending or
  /// View mode neither the numbering branch nor the loading branch runs. When
  /// AppSettings.MultiCurrency is false, the currency and rate controls are hidden. The status memo
  /// takes the form's background colour and loses its border.
  /// </summary>
  private void OnFormLoad(object sender,System.EventArgs e)
  {ResetForm();if (editMode == DataHelper.EditMode.New){SetAutoNumber();}else if (editMode == 
  DataHelper.EditMode.Edit){LoadRecord(recordNumber);}if (!AppSettings.MultiCurrency) 
  {currencyCombo.Visible = false;rateEdit.Visible = false;rateLabel.  
  Visible = false;currencyLabel.Visible = false;}statusMemo.BackColor = 
  this.BackColor;this.statusMemo.BorderStyle = 
  DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
  DataHelper.ReadDateTime(headerPanel);DataHelper.ReadDateTime(printButton);DataHelper.ReadDateTime(saveButton);
  DataHelper.ReadDateTime(actionButton);DataHelper.ReadDateTime(copyButton);DataHelper.ReadDateTime(closeButton);DataHelper.CurrentUserId(itemView);
  DataHelper.ApplyColumnStyle(columnCode);DataHelper.ApplyColumnStyle(columnName);DataHelper.ApplyColumnStyle(columnQuantity);DataHelper.ApplyColumnStyle(columnUnit);
  DataHelper.ApplyColumnStyle(columnPrice);DataHelper.ApplyColumnStyle(columnExtra2);DataHelper.ApplyColumnStyle(columnExtra3);DataHelper.ApplyColumnStyle(columnExtra1);
  DataHelper.ApplyColumnStyle(columnDiscount);DataHelper.ApplyColumnStyle(columnTax);DataHelper.ApplyColumnStyle(columnTotal);DataHelper.ApplyColumnStyle(columnWarehouse);
  DataHelper.ApplyColumnStyle(columnNote);DataHelper.ApplyColumnStyle(columnBatchNo);DataHelper.ApplyColumnStyle(columnExpiryDate);}

  /// <summary>
  /// Replaces itemTable with a new, empty table and sets itemCounter to 0. Columns added without a
  /// type are string columns, which is the DataTable default. The others are typed as String,
  /// Decimal or, for one column, DateTime. The grid keeps showing the old table until ResetForm
  /// assigns this one to itemGrid.DataSource.
  /// </summary>
  private void CreateItemTable()
  {itemTable = null; itemTable = new System.Data.DataTable(
  StringResolver.GetString(-1292789348));itemTable.Columns.Add(
  StringResolver.GetString(-1292813052));itemTable.Columns.Add(
  StringResolver.GetString(-1292789343));itemTable.Columns.Add(
  StringResolver.GetString(-1292658103));itemTable.Columns.Add(  
  StringResolver.GetString(-1292819850));itemTable.Columns.Add(
  StringResolver.GetString(-1292803230));itemTable.Columns.Add(  
  StringResolver.GetString(-1292764032));itemTable.Columns.Add(
  StringResolver.GetString(-1292782629));itemTable.Columns.Add(
  StringResolver.GetString(-1292764251));itemTable.Columns.Add(
  StringResolver.GetString(-1292825454));itemTable.Columns.Add(
  StringResolver.GetString(-1292219442),typeof(System.String));
  // Because these columns are Decimal, RecalculateTotals can add their values after
  // DataHelper.ReadDecimal without parsing text.
  itemTable.Columns.Add(StringResolver.GetString(-1292175477), 
  typeof(System.Decimal));itemTable.Columns.Add(
  StringResolver.GetString(-1292175461),typeof(System.Decimal));  
  itemTable.Columns.Add(StringResolver.GetString(-1292803198), 
  typeof(System.Decimal));itemTable.Columns.Add(
  StringResolver.GetString(-1292763996));itemTable.Columns.Add( 
  StringResolver.GetString(-1292764141),typeof(System.Decimal)); 
  itemTable.Columns.Add(StringResolver.GetString(-1292874886),   
  typeof(System.Decimal));itemTable.Columns.Add(
  StringResolver.GetString(-1292790349),typeof(System.Decimal));  
  itemTable.Columns.Add(StringResolver.GetString(-1292875567),   
  typeof(System.Decimal));itemTable.Columns.Add(
  StringResolver.GetString(-1292202913));itemTable.Columns.Add( 
  StringResolver.GetString(-1292725084),typeof(System.Decimal)); 
  itemTable.Columns.Add(StringResolver.GetString(-1292658063));
  itemTable.Columns.Add(StringResolver.GetString(-1292658165));
  itemTable.Columns.Add(StringResolver.GetString(-1292202894),
  typeof(System.Decimal));itemTable.Columns.Add(
  StringResolver.GetString(-1292744732),typeof(System.DateTime));
  itemTable.Columns.Add(StringResolver.GetString(-1292660283));itemCounter = 0;
  }

  /// <summary>
  /// The serial table has four untyped (string) columns. Its first three use the same
  /// StringResolver keys as columns in itemTable.
  /// </summary>
  private void CreateSerialTable()
  {serialTable = null;serialTable = new System.Data.DataTable( 
  StringResolver.GetString(-1292638781));serialTable.Columns.Add(
  StringResolver.GetString(-1292813052));serialTable.Columns.Add(
  StringResolver.GetString(-1292789343));serialTable.Columns.Add(
  StringResolver.GetString(-1292764032));serialTable.Columns.Add(
  StringResolver.GetString(-1292149093));}

  /// <summary>
  /// Many keys here are also used in itemTable, such as -1292803198, -1292764141, -1292790349 and
  /// -1292202894. Those columns keep the Decimal type in both tables.
  /// </summary>
  private void CreateDetailTable()
  {detailTable = null;detailTable = new System.Data.DataTable(  
  StringResolver.GetString(-1292025958));detailTable.Columns.Add( 
  StringResolver.GetString(-1292813052));detailTable.Columns.Add( 
  StringResolver.GetString(-1292233167));detailTable.Columns.Add( 
  StringResolver.GetString(-1292658103));detailTable.Columns.Add( 
  StringResolver.GetString(-1292789343));detailTable.Columns.Add( 
  StringResolver.GetString(-1292005421));detailTable.Columns.Add( 
  StringResolver.GetString(-1292764032));detailTable.Columns.Add( 
  StringResolver.GetString(-1292658218));detailTable.Columns.Add( 
  StringResolver.GetString(-1292782629));detailTable.Columns.Add( 
  StringResolver.GetString(-1292803198),typeof(System.Decimal));  
  detailTable.Columns.Add(StringResolver.GetString(-1292763996));
  detailTable.Columns.Add(StringResolver.GetString(-1292764141), 
  typeof(System.Decimal));detailTable.Columns.Add( 
  StringResolver.GetString(-1292025940),typeof(System.Decimal));  
  detailTable.Columns.Add(StringResolver.GetString(-1292025924));
  detailTable.Columns.Add(StringResolver.GetString(-1292790349), 
  typeof(System.Decimal));detailTable.Columns.Add( 
  StringResolver.GetString(-1292801657));detailTable.Columns.Add( 
  StringResolver.GetString(-1292202894),typeof(System.Decimal));}

  /// <summary>
  /// Only these four modes are handled. Any other value leaves the controls as they are. Edit and
  /// Pending do not touch postButton.Enabled, so it keeps whatever value it had before.
  /// </summary>
  private void ApplyEditMode()
  {switch (editMode){case DataHelper.EditMode.New: 
  ((DevExpress.XtraEditors.BaseControl)this.printButton).
  Enabled = false;((DevExpress.XtraEditors.BaseControl)
  this.copyButton).Enabled = false;actionButton.Enabled = true;
  saveButton.Enabled = true;postButton.Enabled = false;
  // New and View pass 1 with an empty string to DataHelper.ReadDateTime, while Edit and Pending
  // pass 2 with recordNumber. In New mode SetReadOnly(false) unlocks the editors, subject to the
  // access checks in SetReadOnly.
  actionButton.Image = iResLib.Properties.Resources.
  refresh_16;DataHelper.ReadDateTime(this,Convert.ToByte(1), 
  StringResolver.GetString(-1292005394), StringResolver.GetString( 
  -1292608023), string.Empty);actionButton.Text = 
  StringResolver.GetString(-1292816689);SetReadOnly(false);break;

  case DataHelper.EditMode.Edit:
  printButton.Enabled = true;copyButton.Enabled = true;
  actionButton.Enabled = true;saveButton.Enabled = true; 
  actionButton.Image = iResLib.Properties.Resources. 
  delete;DataHelper.ReadDateTime(this,Convert.ToByte(2),  
  StringResolver.GetString(-1292005383), StringResolver.GetString( 
  -1292608023), recordNumber);actionButton.Text = StringResolver.GetString(
  -1292824910);break;

  // Pending differs from Edit only in that save is disabled. LeavePendingMode switches back to
  // Edit and calls this method again to re-enable it.
  case DataHelper.EditMode.Pending:
  printButton.Enabled = true;copyButton.Enabled = true;
  actionButton.Enabled = true;saveButton.Enabled = false;
  actionButton.Image = iResLib.Properties.Resources. 
  delete;DataHelper.ReadDateTime(this,Convert.ToByte(2),
  StringResolver.GetString(-1292005383),StringResolver.GetString(
  -1292608023),recordNumber);actionButton.Text = 
  StringResolver.GetString(-1292824910);break;

  // View leaves only print enabled. It calls ResetForm, which clears the form and rebuilds the
  // tables, and then locks the editors with SetReadOnly(true).
  case DataHelper.EditMode.View:
  printButton.Enabled = true;copyButton.Enabled = false;actionButton.Enabled = 
  false;saveButton.Enabled = false;postButton.Enabled = false; 
  actionButton.Image = iResLib.Properties.Resources. 
  refresh_16;DataHelper.ReadDateTime(this,Convert.ToByte(1), 
  StringResolver.GetString(-1292005394), StringResolver.GetString( 
  -1292608023), string.Empty);ResetForm();actionButton.Text =   
  StringResolver.GetString(-1292816689);SetReadOnly(true);DataHelper.SetStatus(Messages.uzj);break;}}

  /// <summary>
  /// Clears the header fields and rebuilds the item tables and bindings. It is called from the load
  /// handler and from View mode.
  /// </summary>
  private void ResetForm()
  {numberEdit.Text = string.Empty;branchEdit.EditValue = AppSettings.BranchCode;
  // dateEdit's ReadOnly flag comes from SetReadOnly, which ApplyEditMode has already called. When
  // the user cannot change the date, it is taken from priceCalculator.GetServerTime instead of the
  // local clock.
  if (!this.dateEdit.Properties.ReadOnly){this.dateEdit. 
  EditValue = System.DateTime.Now;}else{this.dateEdit.  
  EditValue = priceCalculator.GetServerTime();}this.partnerLookup.EditValue = 
  string.Empty;currencyCombo.Text = string.Empty; 
  // The four default values are read again from defaultOptions on each reset, each under its own
  // key.
  defaultValue1 = defaultOptions.aqee(StringResolver.GetString(-1292810981));defaultValue2 = 
  defaultOptions.aqee(StringResolver.GetString(-1292810952));defaultValue3 =  
  defaultOptions.aqee(StringResolver.GetString(-1292810896));defaultValue4 = 
  defaultOptions.aqee(StringResolver.GetString(-1292810609));rateEdit.EditValue = 
  new System.Decimal(0);selectedCode = string.Empty;unitCode1 =  
  string.Empty;unitCode2 = string.Empty;unitCode3 = string.Empty;
  unitCode4 = string.Empty;pendingAmount = 0;pendingDiscount = 0;pendingTax = 0;pendingCost = 
  0;notesMemo.Text = string.Empty;itemGrid.DataSource = null; 
  this.userEdit.EditValue = AccessChecker.AccessLevel2;itemPicture.Image = null; 
  // The currency, partner, option, category and type combos are refilled on each reset, so lists
  // stay current when the form is reset again.
  DataHelper.SetStatus(Messages.uzh);comboBinder.ebh(currencyCombo);comboBinder.Bind(partnerLookup,  
  StringResolver.GetString(-1292802192));comboBinder.BindBranches(optionCombo,true);this.
  comboBinder.ebc(categoryCombo);Messages.vbh(typeCombo);statusMemo.Text = string.Empty; 
  // The tables are recreated before itemGrid.DataSource is set to itemTable further down. Binding
  // in the other order would leave the grid on the discarded table.
  CreateItemTable();CreateSerialTable();CreateDetailTable();currencyPanel.Visible = AppSettings.ShowPicture; this.
  grandTotalEdit.EditValue = new System.Decimal(0);this.quantityTotalEdit. 
  EditValue = new System.Decimal(0);DataHelper.FormatRateEdit(rateEdit);
  DataHelper.ReadDateTime(grandTotalEdit,true);DataHelper.CurrentUserId(quantityTotalEdit,true);DataHelper.CurrentUserId(secondaryTotalEdit, 
  true);DataHelper.FormatAmountItem(nameRepository);DataHelper.CurrentUserId(quantityRepository);DataHelper.FormatAmountItem(priceRepository);
  DataHelper.FormatRateItem(discountRepository);DataHelper.CurrentUserId(amountRepository);DataHelper.FormatQuantityColumn(columnUnit);
  DataHelper.FormatAmountColumn(columnDiscount);DataHelper.FormatAmountColumn(columnTax);DataHelper.FormatAmountColumn(columnTotal);
  // The date editor is prepared with CurrentUserId in New mode and with ReadDateTime in every
  // other mode.
  DataHelper.FormatRateColumn(columnWarehouse);DataHelper.FormatQuantityColumn(columnNote);if (editMode == 
  DataHelper.EditMode.New){DataHelper.CurrentUserId(dateEdit);}else{DataHelper.
  ReadDateTime(dateEdit);}quantityTotal = 0;secondaryTotal = 0;defaultOptionText = optionCombo.Text;
  // formatCode becomes one of two StringResolver strings, depending on whether AppSettings.ajpl
  // equals a given string. Several columns then follow settings flags, while the discount and
  // total columns and grandTotalEdit are hidden unconditionally.
  columnName.OptionsColumn.AllowEdit = true;this.itemGrid.  
  DataSource = itemTable;formatCode = Convert.ToString(AppSettings. 
  ajmf);if (Convert.ToString(AppSettings. 
  ajpl).Equals(StringResolver.GetString(-1292824272))){formatCode = 
  StringResolver.GetString(-1292826108);}else{formatCode =   
  StringResolver.GetString(-1292814085);}isModified = false;this.columnWarehouse.
  Visible = AppSettings.ajqi;columnExtra1.Visible = AppSettings.ShowRemark;columnExtra2. 
  Visible = AppSettings.ShowUnitGroup;columnExtra3.Visible = AppSettings.ShowTax;this.columnBatchNo. 
  Visible = AppSettings.TrackUpdates;columnExpiryDate.Visible = AppSettings.TrackUpdates;columnDiscount. 
  Visible = false;columnTotal.Visible = false;grandTotalEdit.Visible =  
  false;this.addRowButton.Enabled = true;extraButton.Visible = 
  false;importButton.Visible = false;ApplyEntryLayout(codeKey);}

  /// <summary>
  /// The number and date editors stay locked whenever accessChecker.aop returns true for the
  /// EditNumber or EditDate level, whatever readOnly says. For example, SetReadOnly(false) with aop
  /// true for EditNumber and false for EditDate leaves the number locked and the date editable.
  /// typeCombo is read-only in every case. The grid and the row buttons are enabled exactly when
  /// readOnly is false.
  /// </summary>
  private void SetReadOnly(bool readOnly)
  {if(accessChecker.aop(StringResolver.GetString(-1292013696),AccessChecker.AccessLevel.EditNumber,true)){numberEdit.   
  Properties.ReadOnly = true;}else{numberEdit.Properties. 
  ReadOnly = readOnly;}if(accessChecker.aop(
  StringResolver.GetString(-1292013696),AccessChecker.AccessLevel.EditDate,true)){dateEdit.Properties. 
  ReadOnly = true;}else{dateEdit.Properties.ReadOnly = 
  readOnly;}partnerLookup.Properties.ReadOnly = readOnly;currencyCombo.  
  Properties.ReadOnly = readOnly;rateEdit.Properties. 
  ReadOnly = readOnly;optionCombo.Properties.ReadOnly = readOnly; 
  grandTotalEdit.Properties.ReadOnly = readOnly;notesMemo.Properties. 
  ReadOnly = readOnly;typeCombo.Properties.ReadOnly = true; 
  this.categoryCombo.Properties.ReadOnly = readOnly;addRowButton.Enabled = !readOnly;
  itemGrid.Enabled = !readOnly;removeRowButton.Enabled = !readOnly; 
  addRowButton.Enabled = !readOnly;importButton.Enabled = !readOnly; 
  pickButton.Enabled = !readOnly;}
  /// <summary>
  /// Each AppSettings flag, when true, makes its column focusable whatever allowFocus is.
  /// columnExtra1 is focusable in every case, and columnNote simply follows allowFocus.
  /// </summary>
  private void SetColumnFocus(bool allowFocus)
  {

  columnNote.OptionsColumn.AllowFocus = allowFocus;columnExtra1. 
  OptionsColumn.AllowFocus = true;if (AppSettings.ajqb){columnUnit. 
  OptionsColumn.AllowFocus = true;}else{columnUnit.   
  OptionsColumn.AllowFocus = allowFocus;}if(AppSettings. 
  ajqc){columnPrice.OptionsColumn.AllowFocus =true;} 
  else {columnPrice.OptionsColumn.AllowFocus = allowFocus;}if(AppSettings. 
  ajqd){columnDiscount.OptionsColumn.AllowFocus = true;} 
  else {columnDiscount.OptionsColumn.AllowFocus = allowFocus;}if(AppSettings. 
  ajqe){columnTax.OptionsColumn.AllowFocus = true;} 
  else {columnTax.OptionsColumn.AllowFocus = allowFocus;}if(AppSettings. 
  ajqf){columnWarehouse.OptionsColumn.AllowFocus =true;} 
  else  {columnWarehouse.OptionsColumn.AllowFocus = allowFocus;}}

  /// <summary>
  /// Does nothing unless the document is Pending. In that case it switches to Edit and calls
  /// ApplyEditMode again, so the save button comes back.
  /// </summary>
  private void LeavePendingMode(){if(editMode == DataHelper.EditMode.Pending){editMode =   
  DataHelper.EditMode.Edit;ApplyEditMode();}}

  /// <summary>
  /// Walks Application.OpenForms by index and matches forms by their Name. Each match is cast to
  /// TextPickerDialog and refreshed with gfx, so any open form with that name must be a
  /// TextPickerDialog or the cast throws InvalidCastException.
  /// </summary>
  private void RefreshPickerDialogs()
  {for(int i=0;i<System.Windows.Forms.Application.OpenForms.Count;i++)
  {System.Windows.Forms.Form form = Application.OpenForms[i];if (form.Name.Equals(
  StringResolver.GetString(-1292005487))){((TextPickerDialog)form).gfx();}}}

  /// <summary>
  /// Reads the next code from the CodeTracker built with codeKey. recordNumber mirrors the text put
  /// into numberEdit.
  /// </summary>
  private void GenerateNumber()
  {string code = codeTracker.ReadValue();numberEdit.Text = code;recordNumber = numberEdit.Text;}

  /// <summary>
  /// In contrast to GenerateNumber, this puts a fixed StringResolver string into the number field
  /// without asking codeTracker.
  /// </summary>
  private void SetAutoNumber()
  {numberEdit.Text = StringResolver.GetString(-1292802568);recordNumber = numberEdit.Text;}

  /// <summary>
  /// The four unit codes are passed by value, and the four factors and eight options come back
  /// through ref. ResetForm sets the unit codes to empty, so a call right after a reset passes four
  /// empty strings.
  /// </summary>
  private void LoadUnitSettings()
  {comboBinder.ebb(unitCode1,unitCode2, 
  unitCode3,unitCode4, ref unitFactor1, ref unitFactor2, ref unitFactor3, ref unitFactor4, ref unitOption1, ref unitOption2, 
  ref unitOption3, ref unitOption4, ref unitOption5, ref unitOption6, ref unitOption7, ref unitOption8);}

  /// <summary>
  /// Works from whatever table is bound to the grid, not from the itemTable field. The cast throws
  /// if DataSource holds some other type.
  /// </summary>
  private void RecalculateTotals()
  {decimal amountTotal,rowPrice,rowAmount,rowNet,netTotal;
  System.Data.DataTable table = (System.Data.DataTable)itemGrid.DataSource;
  // The null check comes before the totals are zeroed. With no table bound, the previous totals
  // stay and LeavePendingMode is not called. For example, two rows with amounts 5 and 7.5 and
  // quantities 2 and 3 give an amount total of 12.5 and a quantity total of 5.
  amountTotal = 0;netTotal = 0;if (table == null){ return;} quantityTotal = 0;secondaryTotal = 0;foreach(System.Data.DataRow row in table.Rows)
  {amountTotal += DataHelper.ReadDecimal(row[StringResolver.GetString(-1292790349)]);quantityTotal += DataHelper.ReadDecimal(row[StringResolver.GetString(-1292803198)]);
  // rowPrice and the row amount go through priceCalculator.sex for every row, and the result is
  // added to netTotal.
  secondaryTotal += DataHelper.ReadDecimal(row[StringResolver.GetString(-1292175477)]);rowPrice = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292875567)]);
  // Only the amount total is rounded, to AppSettings.TotalDecimals places. Math.Round rounds half to even
  // by default, so 10.125 at 2 places becomes 10.12, while 10.135 becomes 10.14. The quantity and
  // secondary totals are shown unrounded. Any recalculation also moves a Pending document back to
  // Edit.
  rowAmount = DataHelper.ReadDecimal(row[StringResolver.GetString(-1292790349)]);rowNet = priceCalculator.sex(rowAmount,rowPrice,(string)null);netTotal += rowNet;}amountTotal = System.Math. 
  Round(amountTotal,AppSettings.TotalDecimals);this.grandTotalEdit.EditValue = amountTotal;quantityTotalEdit.EditValue = quantityTotal;secondaryTotalEdit.EditValue = secondaryTotal;LeavePendingMode();}
  #endregion
}
