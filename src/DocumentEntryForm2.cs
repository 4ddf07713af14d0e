/*
 * Edits one stock document, made of a header and a grid of detail lines, and writes it to the
 * database through a BatchWriter. The BatchWriter collects the header, line, stock, cost-layer,
 * serial and journal commands and runs them with one Execute call. The constructors choose New or
 * Edit mode. OnFormLoad then clears the screen and either shows a placeholder number or loads the
 * stored document into detailTable, serialTable and stockSerialTable. Grid events fill new lines
 * from an item lookup cached in itemSource and stamp each line with a status value that Save later
 * reads to decide between insert, update, cost repost or a plain renumber. Save, DeleteDocument
 * and the closing handler share mode, documentNo, originalWarehouse and originalDate, which hold
 * the loaded state that edits are compared against. The silent and forceReload flags let
 * SaveSilently and ReloadForced run the same paths while skipping the access prompt, audit entries
 * and list refresh.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// WinForms form whose working state lives in the fields below. The designer-built controls are
/// declared at the end of the class, and InitializeComponent creates them and attaches every event
/// handler.
/// </summary>
public sealed class DocumentEntryForm2 : XtraForm {
  private DataAccess dataAccess = null;
  private ComboBinder comboBinder = null;
  private DefaultOptions options = null;
  private CodeTracker codeTracker = null;
  private PriceCalculator calculator = null;
  private DocumentValidator validator = null;
  private DetailSource detailSource = null;
  private AccessChecker accessChecker = null;
  /// <summary>
  /// Table names are resolved once per instance. headerTableName is used for the edit lock, the
  /// number-existence checks, the header insert, update and delete, and the lock check in Save.
  /// </summary>
  private string headerTableName = StringResolver.Get(-1292880392);
  /// <summary>
  /// Target of every detail-row insert, update and delete that Save and DeleteDocument queue.
  /// </summary>
  private string detailTableName = StringResolver.Get(-1292880566);
  /// <summary>
  /// Save also looks up a new number in this second header table and refuses the number if it is
  /// found there.
  /// </summary>
  private string otherHeaderTableName = StringResolver.Get(-1292812952);
  /// <summary>
  /// Both constructors build codeTracker from this field. The default constructor keeps the
  /// resolved value; the edit constructor replaces it with its user argument first.
  /// </summary>
  private string userName = StringResolver.Get(-1292813401);
  /// <summary>
  /// Number the document is stored under. Save compares it with the number box to detect
  /// renumbering and uses it as the WHERE value for the header update, journal delete and serial
  /// cleanup.
  /// </summary>
  private string documentNo = string.Empty;
  /// <summary>
  /// Warehouse as loaded. On an edit, stock for removed or changed lines is reversed against this
  /// warehouse, while new postings use the combo's current warehouse.
  /// </summary>
  private string originalWarehouse = string.Empty;
  /// <summary>
  /// Date as loaded from the header. If the editor's date differs from it on an edit save,
  /// including by seconds, FIFO cost layers are reposted for lines that were otherwise unchanged.
  /// </summary>
  private DateTime originalDate = DateTime.Now;
  private string defaultAccount = string.Empty;
  /// <summary>
  /// Grid data source; its column names must match the grid columns' FieldName values and the keys
  /// Save reads.
  /// </summary>
  private DataTable detailTable;
  /// <summary>
  /// Serials assigned to this document's lines, rebuilt by LoadSerials and passed to the serial
  /// dialog; PostSerials writes its rows back.
  /// </summary>
  private DataTable serialTable;
  /// <summary>
  /// Serials available in the currently selected warehouse, reloaded whenever the warehouse
  /// changes.
  /// </summary>
  private DataTable stockSerialTable;
  private DataTable costTable;
  /// <summary>
  /// Highest numeric suffix seen in line ids. It is incremented before building a new line id so
  /// ids within the document stay distinct. CreateDetailTable resets it to 0 and LoadDetails raises
  /// it to the loaded maximum.
  /// </summary>
  private int lastLineNo;
  /// <summary>
  /// Running journal line counter, passed by ref. Save resets it to 0 before the journal postings,
  /// so AddJournalLines numbers from 1 and AddJournal continues from there.
  /// </summary>
  private int journalLine;
  /// <summary>
  /// Holds the item found by OnValidatingEditor until OnCellValueChanged copies it into the row, so
  /// the validating event must run before the value-changed event for the same cell.
  /// </summary>
  private DataAccess2 itemSource = new DataAccess2();
  /// <summary>
  /// True while the grid's new-item row is being filled. OnInitNewRow sets it and OnValidateRow
  /// clears it; OnValidatingEditor rejects an item code typed while it is false.
  /// </summary>
  private bool addingRow;
  /// <summary>
  /// Quantity sum computed by UpdateTotals and written to the header by Save; it is not rounded.
  /// </summary>
  private decimal totalQty;
  private DataHelper.EditMode mode;
  /// <summary>
  /// Set by every cell change; selection change and leaving the grid recompute totals only while it
  /// is set.
  /// </summary>
  private bool gridDirty;
  /// <summary>
  /// Filled by ComboBinder.FillWarehouses and passed back with the line count to
  /// UpdateWarehouseState after each total recalculation.
  /// </summary>
  private bool warehouseLocked;
  /// <summary>
  /// When true, Save skips the edit-access prompt, audit writes, progress updates, the post-save
  /// reload and the list refresh, and PostSerials does nothing unless forceReload is also set.
  /// </summary>
  private bool silent;
  /// <summary>
  /// Set by ReloadForced. It makes LoadDetails stamp lines with the reload status and makes
  /// PostSerials delete and repost every serial row, and it also bypasses Save's edit-access
  /// prompt.
  /// </summary>
  private bool forceReload;
  /// <summary>
  /// Passed to AccessChecker2 in Save; the two reload entry points clear it.
  /// </summary>
  private bool checkAccess = true;
  /// <summary>
  /// When true, ClearScreen and LoadDocument do not call SetLock. The closing handler calls SetLock
  /// regardless.
  /// </summary>
  private bool noLock;
  /// <summary>
  /// Set after a committed serial dialog. It keeps Save's edit path from switching repost off for
  /// unchanged lines, so serials are rewritten; a successful edit save clears it.
  /// </summary>
  private bool detailsChanged;
  /// <summary>
  /// Comment text returned through the out parameter of the access checks; it goes into the header
  /// batch and the audit log when it is non-empty.
  /// </summary>
  public string auditComment = string.Empty;
  private System.ComponentModel.IContainer components = null;

  /// <summary>
  /// Opens an empty document in New mode. ApplyMode sets buttons and title before the form shows,
  /// and OnFormLoad later fills the placeholder number.
  /// </summary>
  public DocumentEntryForm2() {
    this.InitializeComponent();
    // Mode must be set before ApplyMode, which switches on it.
    this.mode = DataHelper.EditMode.New;
    this.dataAccess = new DataAccess(AppContext.CurrentUser);
    this.calculator = new PriceCalculator(AppContext.CurrentUser);
    this.codeTracker = new CodeTracker(userName);
    this.comboBinder = new ComboBinder(AppContext.CurrentUser);
    this.detailSource = new DetailSource(AppContext.CurrentUser);
    this.options = new DefaultOptions();
    this.validator = new DocumentValidator();
    this.accessChecker = new AccessChecker();
    this.ApplyMode();
    this.documentNo = string.Empty;
  }

  /// <summary>
  /// Opens a stored document. The number is copied into documentNo only after ApplyMode, so the
  /// number shown in the title comes from the later ApplyMode call that LoadDocument makes after
  /// switching to View.
  /// </summary>
  public DocumentEntryForm2(string number, string user) {
    this.InitializeComponent();
    // Assigned before CodeTracker is built so the tracker receives the passed user rather than the
    // resolved default.
    this.userName = user;
    this.mode = DataHelper.EditMode.Edit;
    this.dataAccess = new DataAccess(AppContext.CurrentUser);
    this.calculator = new PriceCalculator(AppContext.CurrentUser);
    this.codeTracker = new CodeTracker(userName);
    this.comboBinder = new ComboBinder(AppContext.CurrentUser);
    this.detailSource = new DetailSource(AppContext.CurrentUser);
    this.options = new DefaultOptions();
    this.validator = new DocumentValidator();
    this.accessChecker = new AccessChecker();
    ApplyMode();
    documentNo = number;
  }

  /// <summary>
  /// Runs from the Load event and directly from ReloadScreen and ReloadForced with null arguments.
  /// ClearScreen resets everything first; in Edit mode LoadDocument then switches to View if the
  /// header is found, otherwise the screen stays empty in Edit mode. SetReadOnly(false) runs after
  /// the load so editors are unlocked apart from what the access checks force.
  /// </summary>
  private void OnFormLoad(object sender, EventArgs e) {
    this.ClearScreen();
    if (this.mode == DataHelper.EditMode.New) {
      this.SetAutoNumber();
    } else if (this.mode == DataHelper.EditMode.Edit) {
      this.LoadDocument(this.documentNo);
      this.SetReadOnly(false);
    }
    // Styling follows the data load and touches only appearance.
    DataHelper.ApplyStyle(this.buttonPanel);
    DataHelper.ApplyStyle(this.newButton);
    DataHelper.ApplyStyle(this.saveButton);
    DataHelper.ApplyStyle(this.deleteButton);
    DataHelper.ApplyStyle(this.printButton);
    DataHelper.ApplyStyle(this.exitButton);
    DataHelper.ApplyGridStyle(this.gridView);
    DataHelper.ApplyColumnStyle(this.colNo);
    DataHelper.ApplyColumnStyle(this.colItemCode);
    DataHelper.ApplyColumnStyle(this.colName);
    DataHelper.ApplyColumnStyle(this.colQty);
    DataHelper.ApplyColumnStyle(this.colUnit);
    DataHelper.ApplyColumnStyle(this.colUnitGroup);
    DataHelper.ApplyColumnStyle(this.colTax);
    DataHelper.ApplyColumnStyle(this.colRemark);
    DataHelper.ApplyColumnStyle(this.colPrice);
    DataHelper.ApplyColumnStyle(this.colAmount);
    DataHelper.ApplyColumnStyle(this.colUpdateDate);
    DataHelper.ApplyColumnStyle(this.colUpdatedBy);
  }

  /// <summary>
  /// Reloads without the access prompt and without taking the edit lock. silent is reset only after
  /// the reload, so the load itself runs with whatever value silent had before.
  /// </summary>
  public void ReloadScreen() {
    this.checkAccess = false;
    this.noLock = true;
    this.OnFormLoad(null, null);
    this.silent = false;
  }

  /// <summary>
  /// Sets silent and forceReload before the load, so LoadDetails stamps every line with the reload
  /// status. A later SaveSilently then reposts FIFO cost layers for those lines and rewrites the
  /// serials.
  /// </summary>
  public void ReloadForced() {
    this.checkAccess = false;
    this.silent = true;
    this.forceReload = true;
    this.noLock = true;
    this.OnFormLoad(null, null);
  }

  /// <summary>
  /// Saves as an edit with interactive false and returns Save's code: -1 when a check stops before
  /// execution, 0 on success, 1 when the batch fails. A few validation boxes in Save do not test
  /// silent or interactive and can still appear.
  /// </summary>
  public int SaveSilently(out string message) {
    message = string.Empty;
    this.mode = DataHelper.EditMode.Edit;
    this.silent = true;
    return Save(false, out message);
  }

  /// <summary>
  /// Untyped columns default to string; the decimal columns hold quantity, price, amount, cost and
  /// the two extra quantities, and one column holds the update date. Rebuilding the table resets
  /// lastLineNo to 0, so callers that rebuild must let LoadDetails raise it again before new lines
  /// are added.
  /// </summary>
  private void CreateDetailTable() {
    this.detailTable = new DataTable(StringResolver.Get(-1292789348));
    this.detailTable.Columns.Add(StringResolver.Get(-1292813052));
    this.detailTable.Columns.Add(StringResolver.Get(-1292789343));
    this.detailTable.Columns.Add(StringResolver.Get(-1292658103));
    this.detailTable.Columns.Add(StringResolver.Get(-1292819850));
    this.detailTable.Columns.Add(StringResolver.Get(-1292803230));
    this.detailTable.Columns.Add(StringResolver.Get(-1292764032));
    this.detailTable.Columns.Add(StringResolver.Get(-1292782629));
    this.detailTable.Columns.Add(StringResolver.Get(-1292803198), typeof(decimal));
    this.detailTable.Columns.Add(StringResolver.Get(-1292763996));
    this.detailTable.Columns.Add(StringResolver.Get(-1292764141), typeof(decimal));
    this.detailTable.Columns.Add(StringResolver.Get(-1292790349), typeof(decimal));
    this.detailTable.Columns.Add(StringResolver.Get(-1292534219), typeof(decimal));
    this.detailTable.Columns.Add(StringResolver.Get(-1292764251));
    this.detailTable.Columns.Add(StringResolver.Get(-1292825454));
    this.detailTable.Columns.Add(StringResolver.Get(-1292219442));
    this.detailTable.Columns.Add(StringResolver.Get(-1292025861), typeof(decimal));
    this.detailTable.Columns.Add(StringResolver.Get(-1292202894), typeof(decimal));
    this.detailTable.Columns.Add(StringResolver.Get(-1292744732), typeof(DateTime));
    this.detailTable.Columns.Add(StringResolver.Get(-1292660283));
    this.lastLineNo = 0;
  }

  /// <summary>
  /// Same table name and columns as serialTable except the extra column serialTable carries; both
  /// tables are handed to the serial dialog.
  /// </summary>
  private void CreateStockSerialTable() {
    this.stockSerialTable = new DataTable(StringResolver.Get(-1292638781));
    this.stockSerialTable.Columns.Add(StringResolver.Get(-1292813052));
    this.stockSerialTable.Columns.Add(StringResolver.Get(-1292234194));
    this.stockSerialTable.Columns.Add(StringResolver.Get(-1292789343));
    this.stockSerialTable.Columns.Add(StringResolver.Get(-1292764032));
    this.stockSerialTable.Columns.Add(StringResolver.Get(-1292149093));
    this.stockSerialTable.Columns.Add(StringResolver.Get(-1292764141), typeof(decimal));
  }

  private void CreateSerialTable() {
    this.serialTable = new DataTable(StringResolver.Get(-1292638781));
    this.serialTable.Columns.Add(StringResolver.Get(-1292813052));
    this.serialTable.Columns.Add(StringResolver.Get(-1292234194));
    this.serialTable.Columns.Add(StringResolver.Get(-1292789343));
    this.serialTable.Columns.Add(StringResolver.Get(-1292764032));
    this.serialTable.Columns.Add(StringResolver.Get(-1292149093));
    this.serialTable.Columns.Add(StringResolver.Get(-1292193815));
    this.serialTable.Columns.Add(StringResolver.Get(-1292764141), typeof(decimal));
  }

  /// <summary>
  /// Builds the table that SumCostByKey walks, summing the amount column for rows whose key column
  /// matches.
  /// </summary>
  private void CreateCostTable() {
    this.costTable = new DataTable(StringResolver.Get(-1292025958));
    this.costTable.Columns.Add(StringResolver.Get(-1292813052));
    this.costTable.Columns.Add(StringResolver.Get(-1292233167));
    this.costTable.Columns.Add(StringResolver.Get(-1292658103));
    this.costTable.Columns.Add(StringResolver.Get(-1292819850));
    this.costTable.Columns.Add(StringResolver.Get(-1292789343));
    this.costTable.Columns.Add(StringResolver.Get(-1292764032));
    this.costTable.Columns.Add(StringResolver.Get(-1292658218));
    this.costTable.Columns.Add(StringResolver.Get(-1292782629));
    this.costTable.Columns.Add(StringResolver.Get(-1292803198), typeof(decimal));
    this.costTable.Columns.Add(StringResolver.Get(-1292763996));
    this.costTable.Columns.Add(StringResolver.Get(-1292764141), typeof(decimal));
    this.costTable.Columns.Add(StringResolver.Get(-1292025940), typeof(decimal));
    this.costTable.Columns.Add(StringResolver.Get(-1292025924));
    this.costTable.Columns.Add(StringResolver.Get(-1292790349), typeof(decimal));
  }

  /// <summary>
  /// Maps the mode onto button states, the delete button's image and caption, and the title. Edit
  /// and View differ only in whether Save is enabled, and neither calls SetReadOnly, so editor
  /// locks stay as they were. Closed clears the screen, locks the editors and posts the deleted
  /// status.
  /// </summary>
  private void ApplyMode() {
    switch (mode) {
      case DataHelper.EditMode.New: {
        // In New mode Print stays disabled until a successful save moves the form to View. Delete
        // stays enabled; in this mode DeleteDocument writes nothing to the database.
        this.newButton.Enabled = false;
        this.printButton.Enabled = false;
        this.deleteButton.Enabled = true;
        this.saveButton.Enabled = true;
        this.serialButton.Enabled = false;
        this.replaceButton.Enabled = false;
        this.deleteButton.Image = iResLib.Properties.Resources.refresh_16;
        DataHelper.SetFormTitle(this, 1, StringResolver.Get(-1292098662), StringResolver.Get(-1292608928), string.Empty);
        this.deleteButton.Text = StringResolver.Get(-1292816689);
        this.SetReadOnly(false);
        break;
      }
      // MarkEdited moves View to Edit on the first change, which re-enables Save through this
      // case.
      case DataHelper.EditMode.Edit: {
        this.newButton.Enabled = true;
        this.printButton.Enabled = true;
        this.deleteButton.Enabled = true;
        this.saveButton.Enabled = true;
        this.deleteButton.Image = iResLib.Properties.Resources.delete;
        DataHelper.SetFormTitle(this, 2, StringResolver.Get(-1292098634), StringResolver.Get(-1292608928), documentNo);
        this.deleteButton.Text = StringResolver.Get(-1292824910);
        break;
      }
      case DataHelper.EditMode.View: {
        this.newButton.Enabled = true;
        this.printButton.Enabled = true;
        this.deleteButton.Enabled = true;
        this.saveButton.Enabled = false;
        this.deleteButton.Image = iResLib.Properties.Resources.delete;
        DataHelper.SetFormTitle(this, 2, StringResolver.Get(-1292098634), StringResolver.Get(-1292608928), documentNo);
        this.deleteButton.Text = StringResolver.Get(-1292824910);
        break;
      }
      // ClearScreen here also releases the edit lock on documentNo unless noLock is set, and
      // rebuilds the tables, so the screen is empty and read-only after a delete.
      case DataHelper.EditMode.Closed: {
        this.newButton.Enabled = true;
        this.printButton.Enabled = false;
        this.deleteButton.Enabled = false;
        this.saveButton.Enabled = false;
        this.serialButton.Enabled = false;
        this.replaceButton.Enabled = false;
        this.deleteButton.Image = iResLib.Properties.Resources.refresh_16;
        DataHelper.SetFormTitle(this, 1, StringResolver.Get(-1292098662), StringResolver.Get(-1292608928), string.Empty);
        ClearScreen();
        this.deleteButton.Text = StringResolver.Get(-1292816689);
        this.SetReadOnly(true);
        DataHelper.SetStatus(Messages.StatusDeleted);
        break;
      }
    }
  }

  /// <summary>
  /// Resets the header controls to defaults, rebuilds the detail and serial tables and rebinds the
  /// grid. The order matters: the lock is released while documentNo still names the old document,
  /// and LoadStockSerials runs after the warehouse is selected because it reads the combo's text.
  /// </summary>
  private void ClearScreen() {
    if (!noLock) {
      comboBinder.SetLock(documentNo, headerTableName, false, string.Empty, string.Empty);
    }
    // A fresh DefaultOptions instance replaces the one from the constructor before the default
    // values are read from it.
    options = new DefaultOptions();
    accountLookup.EditValue = options.GetValue(StringResolver.Get(-1292805228));
    defaultAccount = options.GetValue(StringResolver.Get(-1292805627));
    journalLine = 0;
    numberEdit.Text = string.Empty;
    branchEdit.EditValue = AppSettings.BranchCode;
    // A user whose date editor is locked gets the server's time; otherwise the local clock is
    // used. Save makes the same choice when building a new document's date.
    if (!dateEdit.Properties.ReadOnly) {
      dateEdit.EditValue = DateTime.Now;
    } else {
      dateEdit.EditValue = calculator.GetServerTime();
    }
    totalEdit.EditValue = 0m;
    noteEdit.Text = string.Empty;
    grid.DataSource = null;
    levelEdit.EditValue = AccessChecker.AccessLevel2;
    pictureEdit.Image = null;
    totalQty = 0;
    DataHelper.SetStatus(Messages.StatusReady);
    // FillWarehouses reports through warehouseLocked, which UpdateTotals later passes on with the
    // line count; the branch code is then selected as the warehouse.
    comboBinder.FillWarehouses(warehouseCombo, mode, out warehouseLocked);
    warehouseCombo.SelectedItem = AppSettings.BranchCode;
    // The last flag depends on the account access mode; OnAccountEnter applies the same rule when
    // the lookup gains focus.
    if (AppSettings.AccountAccess == AppSettings.AccessMode.Basic || AppSettings.AccountAccess == AppSettings.AccessMode.Off) {
      options.FillAccounts(accountLookup, string.Empty, true, false);
    } else {
      options.FillAccounts(accountLookup, string.Empty, true, true);
    }
    CreateDetailTable();
    CreateSerialTable();
    CreateStockSerialTable();
    // The argument is ignored; the query is filtered by the warehouse text selected just above.
    LoadStockSerials(null);
    qtyTotalEdit.EditValue = 0m;
    DataHelper.FormatQuantityEdit(qtyTotalEdit, true);
    DataHelper.FormatAmountEdit(totalEdit, true);
    // Snapshot of the defaults; LoadDocument overwrites both from the stored header.
    originalWarehouse = warehouseCombo.Text;
    originalDate = dateEdit.DateTime;
    picturePanel.Visible = AppSettings.ShowPicture;
    DataHelper.FormatQuantityItem(qtyRepository);
    DataHelper.FormatAmountItem(priceRepository);
    DataHelper.FormatAmountItem(amountRepository);
    // New mode shows date and time and hides price and amount; other modes show the date only. The
    // access check below can still override the price column in either case.
    if (mode == DataHelper.EditMode.New) {
      DataHelper.ShowDateTime(dateEdit);
      colPrice.Visible = false;
      colAmount.Visible = false;
    } else {
      DataHelper.ShowDateOnly(dateEdit);
      colPrice.Visible = true;
    }
    this.noticeLabel.Text = StringResolver.Get(-1292098749);
    this.colItemCode.OptionsColumn.AllowEdit = true;
    this.colRemark.Visible = AppSettings.ShowRemark;
    this.colUnitGroup.Visible = AppSettings.ShowUnitGroup;
    this.colTax.Visible = AppSettings.ShowTax;
    this.colUpdateDate.Visible = AppSettings.TrackUpdates;
    this.colUpdatedBy.Visible = AppSettings.TrackUpdates;
    this.grid.DataSource = this.detailTable;

    // With the view right, price and the notice label are shown; without it, price, amount and the
    // document total are hidden. colAmount is only ever hidden by the lines in this method.
    if (accessChecker.Check(StringResolver.Get(-1292098772), AccessChecker.AccessLevel.View, false)) {
      colPrice.Visible = true;
      noticeLabel.Visible = true;
    } else {
      this.totalEdit.Visible = false;
      colPrice.Visible = false;
      colAmount.Visible = false;
      noticeLabel.Visible = false;
    }
    // Cleared so the next selection change does not trigger a recalculation of the freshly emptied
    // table.
    gridDirty = false;
  }

  /// <summary>
  /// The two access checks can force the number and date editors read-only whatever the argument
  /// is, so SetReadOnly(false) does not always unlock them. The lock on the date editor also
  /// decides whether ClearScreen and Save use local or server time.
  /// </summary>
  private void SetReadOnly(bool readOnly) {
    if (this.accessChecker.Check(StringResolver.Get(-1291985372), AccessChecker.AccessLevel.LockNumber, true)) {
      this.numberEdit.Properties.ReadOnly = true;
    } else {
      this.numberEdit.Properties.ReadOnly = readOnly;
    }
    if (this.accessChecker.Check(StringResolver.Get(-1291985372), AccessChecker.AccessLevel.LockDate, true)) {
      this.dateEdit.Properties.ReadOnly = true;
    } else {
      this.dateEdit.Properties.ReadOnly = readOnly;
    }
    this.warehouseCombo.Properties.ReadOnly = readOnly;
    this.noteEdit.Properties.ReadOnly = readOnly;
    this.deleteRowButton.Enabled = !readOnly;
    this.grid.Enabled = !readOnly;
    // When this check passes the account lookup stays read-only; otherwise it follows the
    // argument.
    if (accessChecker.Check(StringResolver.Get(-1292202598), AccessChecker.AccessLevel.View, false)) {
      accountLookup.Properties.ReadOnly = true;
    } else {
      accountLookup.Properties.ReadOnly = readOnly;
    }
  }

  private void UpdateEditState(bool editing) {
  }

  /// <summary>
  /// Only View becomes Edit; New stays New. LoadDocument sets View after filling the controls, so
  /// change events raised during loading do not leave a freshly loaded document in Edit mode.
  /// </summary>
  private void MarkEdited() {
    if (this.mode == DataHelper.EditMode.View) {
      this.mode = DataHelper.EditMode.Edit;
      ApplyMode();
    }
  }

  /// <summary>
  /// Finds open list forms by their Name and tells them to refresh. Silent saves skip this.
  /// </summary>
  private void RefreshListForms() {
    if (this.silent) {
      return;
    }
    foreach (Form form in Application.OpenForms) {
      if (form.Name.Equals(StringResolver.Get(-1291985335))) {
        ((DocumentListForm)form).RefreshList();
      }
    }
  }

  /// <summary>
  /// Takes the next number from codeTracker and makes it the document number as well. Save calls
  /// this only in New mode when the typed number matches its placeholder comparison value.
  /// </summary>
  private void AssignNextNumber() {
    numberEdit.Text = codeTracker.ReadValue();
    documentNo = numberEdit.Text;
  }

  /// <summary>
  /// Puts the resolved placeholder into the number box and documentNo. Save replaces it with a real
  /// number only when the upper-cased text equals the value Save compares against.
  /// </summary>
  private void SetAutoNumber() {
    numberEdit.Text = StringResolver.Get(-1292802568);
    documentNo = numberEdit.Text;
  }

  /// <summary>
  /// Sums the amount and quantity columns of the grid's data source. Math.Round here uses the
  /// default to-even rule: amounts 10.005 and 2.5 give 12.505, which rounds to 12.50 with two total
  /// decimals. With no data source it returns early after zeroing totalQty, without touching the
  /// controls.
  /// </summary>
  private void UpdateTotals() {
    DataTable table = (DataTable)grid.DataSource;
    decimal total = 0;
    totalQty = 0;
    int count;
    if (table == null) {
      return;
    }
    count = 0;
    foreach (DataRow row in table.Rows) {
      total += DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]);
      totalQty += DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
      count++;
    }
    total = Math.Round(total, AppSettings.TotalDecimals);
    // The row count lets ComboBinder lock or unlock the warehouse selection according to whether
    // lines exist.
    ComboBinder.UpdateWarehouseState(warehouseCombo, warehouseLocked, count);
    totalEdit.EditValue = total;
    qtyTotalEdit.EditValue = totalQty;
    // Any recalculation counts as an edit, so a loaded document in View moves to Edit.
    MarkEdited();
  }

  /// <summary>
  /// Validates, then builds one batch for the whole document and executes it. It returns -1 when a
  /// check stops before execution, 0 on success and 1 when Execute fails. No database change
  /// happens before Execute, so every early return leaves the stored document untouched.
  /// </summary>
  private int Save(bool interactive, out string message) {
    message = string.Empty;
    BatchWriter editBatch;
    string text, number;
    BatchWriter newBatch;
    int result = -1;
    int status;
    DateTime docDate;
    DataTable details;
    int counter;
    DateTime temp;
    bool repost;
    DataTable oldDetails;
    string lineId, oldLineId;
    DataRow oldRow;
    string error = string.Empty;
    // The edit-access prompt is asked only for interactive edits; silent and forced saves skip it,
    // and New documents were checked for Add access in OnNewClick.
    if (mode == DataHelper.EditMode.Edit && !silent && !forceReload && !accessChecker.Check(StringResolver.Get(-1291985372), AccessChecker.AccessLevel.Edit, true, out auditComment)) {
      return result;
    }
    // The lock check uses the header table; with checkAccess false, as set by the reload entry
    // points, its behaviour is decided inside AccessChecker2.
    AccessChecker2 lockChecker = new AccessChecker2(AppContext.CurrentUser, checkAccess);
    if (!lockChecker.CanProceed(headerTableName, StringResolver.Get(-1292817311), StringResolver.Get(-1292806155), userName)) {
      return result;
    }
    text = string.Empty;
    status = -1;
    number = numberEdit.Text.Trim();
    // The period check comes first and fills the out message on failure.
    if (!Messages.CheckPeriod(dateEdit.DateTime, interactive, out message)) {
      return result;
    }
    // The trimmed number is put back into the editor before returning.
    if (numberEdit.Text.Trim().Equals(string.Empty)) {
      text = StringResolver.Get(-1292802673);
      MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      numberEdit.Focus();
      numberEdit.EditValue = number;
      return result;
    }
    if (dateEdit.EditValue == null) {
      text = StringResolver.Get(-1292802648);
      MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      dateEdit.Focus();
      return result;
    }
    // An empty account stops the save before the details are examined.
    if (accountLookup.EditValue.ToString().Equals(string.Empty)) {
      text = StringResolver.Get(-1292000108);
      MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      accountLookup.Focus();
      return result;
    }
    // The grid's data source is the same detailTable that ClearScreen and LoadDetails bind.
    details = (DataTable)grid.DataSource;
    if (details == null) {
      text = StringResolver.Get(-1292782358);
      MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      return result;
    }
    if (details.Rows.Count == 0) {
      text = StringResolver.Get(-1292782358);
      MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      return result;
    }
    // Warehouse openness is checked for a New document, and for an Edit only when the warehouse
    // differs from a non-empty originalWarehouse; silent saves skip both checks.
    if (!silent) {
      if (mode == DataHelper.EditMode.Edit) {
        if (originalWarehouse != string.Empty && warehouseCombo.EditValue.ToString() != originalWarehouse) {
          bool warehouseOpen = comboBinder.IsWarehouseOpen(warehouseCombo.EditValue.ToString());
          text = string.Empty;
          if (!warehouseOpen) {
            text = StringResolver.Get(-1292202740) + warehouseCombo.EditValue.ToString() + StringResolver.Get(-1292203314);
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return result;
          }
        }
      } else {
        bool warehouseOpen = comboBinder.IsWarehouseOpen(warehouseCombo.EditValue.ToString());
        text = string.Empty;
        if (!warehouseOpen) {
          text = StringResolver.Get(-1292202740) + warehouseCombo.EditValue.ToString() + StringResolver.Get(-1292203314);
          MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          return result;
        }
      }
    }
    if (!silent) {
      DataHelper.SetProgress(10);
    }
    // Any serial-type line whose base quantity differs from its serial count stops the save; a
    // silent save gets the reason through the out message.
    status = this.CheckSerialCounts(false);
    if (status == 1) {
      if (silent) {
        text = StringResolver.Get(-1292203864);
        message = text;
      }
      return result;
    }
    // Placeholder value; both mode branches replace it before anything is written.
    docDate = DateTime.Now;
    counter = 0;
    DataRow matchRow;
    decimal newCost;
    string category, detailId;
    decimal cost;
    string oldUnit, newUnit;
    decimal oldQty, newQty;
    string changedCategory, addedCategory, addedDetailId;
    decimal addedCost, total;
    string itemCode, unit;
    decimal qty;
    string note, notice;
    bool deletedAny, changedAny;
    decimal editTotal;
    string oldCategory;
    decimal oldCost;
    string addedItem, addedUnit;
    decimal addedQty;
    string keptCategory;
    decimal keptCost;
    string editNote, editNotice;
    // New document path: reserve a number, check it, then queue the header, the lines with their
    // stock and cost postings, the serials and the journal.
    if (this.mode == DataHelper.EditMode.New) {
      // The placeholder is swapped for the tracker's next number here, so the existence checks
      // below test the real number.
      if (numberEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582)) {
        AssignNextNumber();
        number = numberEdit.Text.Trim();
      }
      // RecordExists returns 1 when the number is already present; the number must be free in both
      // header tables.
      status = dataAccess.RecordExists(headerTableName, StringResolver.Get(-1292813033), number);
      if (status == 1) {
        text = string.Format(StringResolver.Get(-1292803575), number);
        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        numberEdit.Focus();
        return result;
      }
      status = dataAccess.RecordExists(otherHeaderTableName, StringResolver.Get(-1292813033), number);
      if (status == 1) {
        text = string.Format(StringResolver.Get(-1292803575), number);
        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        numberEdit.Focus();
        return result;
      }
      // With an editable date, the day comes from the editor and the hour, minute and second from
      // the local clock. A locked editor uses server time instead.
      if (!dateEdit.Properties.ReadOnly) {
        temp = dateEdit.DateTime;
        int year = temp.Year;
        temp = dateEdit.DateTime;
        int month = temp.Month;
        temp = dateEdit.DateTime;
        int day = temp.Day;
        temp = DateTime.Now;
        int hour = temp.Hour;
        temp = DateTime.Now;
        int minute = temp.Minute;
        temp = DateTime.Now;
        docDate = new DateTime(year, month, day, hour, minute, temp.Second);
      } else {
        docDate = calculator.GetServerTime();
      }
      // Serials are validated against the final document date only when the grid holds serial
      // items.
      if (DataHelper.HasSerialItems(details)) {
        text = comboBinder.ValidateSerials(serialTable, docDate);
        if (text != string.Empty) {
          message = text;
          if (interactive) {
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          return result;
        }
      }
      // The header insert is queued first; lines, stock, cost layers, serials and journal follow,
      // and none of it reaches the database until Execute.
      newBatch = new BatchWriter();
      newBatch.Reset();
      newBatch.SetCommand(BatchWriter.BatchOperation.Insert, headerTableName);
      newBatch.AddValue(StringResolver.Get(-1292813033), number);
      newBatch.AddValue(StringResolver.Get(-1292803106), branchEdit.EditValue);
      newBatch.AddValue(StringResolver.Get(-1292199483), warehouseCombo.EditValue);
      newBatch.AddValue(StringResolver.Get(-1292807496), docDate);
      newBatch.AddValue(StringResolver.Get(-1292819850), userName);
      newBatch.AddValue(StringResolver.Get(-1292812728), AppSettings.CompanyCode);
      newBatch.AddValue(StringResolver.Get(-1292803073), 1);
      newBatch.AddValue(StringResolver.Get(-1292807592), noteEdit.EditValue.ToString());
      newBatch.AddValue(StringResolver.Get(-1292782082), totalEdit.EditValue);
      newBatch.AddValue(StringResolver.Get(-1292203579), totalEdit.EditValue);
      newBatch.AddValue(StringResolver.Get(-1292203910), totalQty);
      newBatch.AddValue(StringResolver.Get(-1292803177), levelEdit.EditValue);
      newBatch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
      newBatch.AddValue(StringResolver.Get(-1292516156), accountLookup.EditValue);
      newBatch.AddValue(StringResolver.Get(-1292803173), AppSettings.UserId);
      newBatch.AddValue(StringResolver.Get(-1292507589), DataHelper.GetComputerName());
      // The comment column is written only when the access check produced text.
      if (!string.IsNullOrEmpty(auditComment)) {
        newBatch.AddValue(StringResolver.Get(-1292803254), auditComment);
      }
      newBatch.AddCommand();
      if (!silent) {
        DataHelper.SetProgress(20);
      }
      foreach (DataRow row in details.Rows) {
        itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
        unit = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
        qty = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
        category = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
        string type = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
        // The stored line id is the document number followed by the grid's line id; PostSerials
        // builds the same string for new serial rows so they link to this stored line.
        detailId = number + DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
        cost = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
        newBatch.SetCommand(BatchWriter.BatchOperation.Insert, detailTableName);
        newBatch.AddValue(StringResolver.Get(-1292813052), detailId);
        newBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
        newBatch.AddValue(StringResolver.Get(-1292813033), number);
        newBatch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToText(row[StringResolver.Get(-1292764032)]));
        newBatch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
        newBatch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
        newBatch.AddValue(StringResolver.Get(-1292764141), DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]));
        newBatch.AddValue(StringResolver.Get(-1292790349), DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]));
        newBatch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
        newBatch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToText(row[StringResolver.Get(-1292219442)]));
        newBatch.AddValue(StringResolver.Get(-1292534219), cost);
        newBatch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToDate(row[StringResolver.Get(-1292744732)]));
        newBatch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToText(row[StringResolver.Get(-1292660283)]));
        newBatch.AddCommand();

        // FIFO posts the line's quantity negated, so a line of 5 posts -5. A cost layer is queued
        // only for lines whose type matches the resolved value. Average costing uses
        // PostAverageCost with the positive quantity instead.
        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
          this.calculator.PostStock(itemCode, warehouseCombo.Text, unit, -1 * qty,
                                    cost, category, true, ref newBatch);
          if (type.Equals(StringResolver.Get(-1292826732))) {
            this.calculator.PostCostLayer(detailId, number, docDate, userName, category, warehouseCombo.EditValue.ToString(),
                                          DataHelper.ToText(row[StringResolver.Get(-1292764032)]),
                                          DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]),
                                          DataHelper.ToText(row[StringResolver.Get(-1292763996)]),
                                          cost, ref newBatch);
          }
        } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
          this.calculator.PostAverageCost(detailId, number, warehouseCombo.Text, category, itemCode, qty, unit, ref newBatch);
        }
        counter++;
        if (!silent) {
          DataHelper.StepProgress(details.Rows.Count, counter, 20, 80);
        }
      }
      // The typed number differs from the one held when the screen was prepared, so the tracker's
      // delete query for the old number is added to the batch.
      if (!documentNo.Equals(number)) {
        codeTracker.BuildDeleteQuery(documentNo, number, ref newBatch);
      }
      // A -1 from PostSerials abandons the whole batch.
      if (this.PostSerials(ref newBatch) == -1) {
        return result;
      }
      // The document total is read through the batch. A journal is built only when the total is
      // positive: AddJournalLines writes the per-account lines, then AddJournal posts the same
      // total against the selected account.
      total = calculator.GetDocumentTotal(number, StringResolver.Get(-1292814154), 1, string.Empty,
                                          string.Empty, ref newBatch);
      journalLine = 0;
      if (total > 0) {
        note = noteEdit.Text;
        this.AddJournalLines(ref newBatch, note, StringResolver.Get(-1292813270), StringResolver.Get(-1292826844), docDate);
        options.AddJournal(string.Empty, 0, string.Empty, ref journalLine,
                           string.Empty, 0, string.Empty, 0, string.Empty, 0,
                           string.Empty, 0, false, string.Empty, string.Empty,
                           0, string.Empty, 0, string.Empty, 0, string.Empty, 0,
                           string.Empty, 0, string.Empty, 0, string.Empty, 0,
                           string.Empty, 0, string.Empty, 0, string.Empty, 0,
                           string.Empty, 0, Convert.ToString(accountLookup.EditValue),
                           total, StringResolver.Get(-1292826764), 0, string.Empty, 0,
                           string.Empty, 0, number, StringResolver.Get(-1292826708), docDate,
                           StringResolver.Get(-1292814171),
                           note, Convert.ToString(branchEdit.EditValue),
                           StringResolver.Get(-1292814154), 1, DefaultOptions.DefaultPosting, userName, ref newBatch);
      }
      // Execute returns 0 on success and reports the error text through its out parameter.
      status = newBatch.Execute(out error);
      newBatch = null;
      // On success the loaded-state fields are updated to the saved values, and a non-silent save
      // reloads from the database so the grid rows carry their stored ids and unchanged status for
      // the next edit.
      if (status == 0) {
        if (!silent) {
          AuditLog.Write(AuditLog.AuditAction.Purchase, userName, StringResolver.Get(-1292099390), string.Empty, number,
                         AuditLog.AuditSource.Add, AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetComputerName(), AppSettings.BranchCode, DateTime.Now,
                         AppInfo.AppName, Application.ProductVersion, auditComment);
        }
        message = text;
        documentNo = number;
        originalWarehouse = warehouseCombo.Text;
        originalDate = dateEdit.DateTime;
        if (!silent) {
          LoadDocument(number);
        }
        text = string.Format(StringResolver.Get(-1292803327), number);
        if (interactive) {
          if (!silent) {
            notice = comboBinder.GetPeriodNotice(docDate);
            if (notice != string.Empty) {
              text += notice;
            }
          }
          MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK,
                          MessageBoxIcon.Information);
        }
        // After a successful insert the form is in View, so a further change moves it to Edit and
        // the next save updates instead of inserting again.
        this.mode = DataHelper.EditMode.View;
        this.ApplyMode();
        this.RefreshListForms();
        if (!silent) {
          DataHelper.SetStatus(Messages.StatusSaved);
        }
        result = 0;
      } else {
        // A status of -2 switches the form to Edit, so the next save goes through the update path
        // rather than inserting again.
        if (status == -2) {
          this.mode = DataHelper.EditMode.Edit;
        }
        result = 1;
        message = error;
        text = string.Format(StringResolver.Get(-1292203743), number);
        // In the New path this failure dialog appears even when the save was not interactive.
        DialogLauncher.ShowMessageDialog(text, error);
      }
    } else if (this.mode == DataHelper.EditMode.Edit) {
      // Edit path. repost decides at the end whether serials are rewritten. It starts true, stays
      // true after deletions, changes, additions and reload lines, and is switched off by an
      // unchanged line only when nothing was deleted, changed or serial-committed.
      repost = true;
      deletedAny = false;
      changedAny = false;
      // An edit must keep a real number; the placeholder is refused.
      if (numberEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582)) {
        text = string.Format(StringResolver.Get(-1292803850), number);
        message = text;
        if (!silent) {
          MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK,
                          MessageBoxIcon.Exclamation);
          numberEdit.Focus();
        }
        return result;
      }
      // RecordExists returns 0 when the stored header is gone, for example deleted elsewhere, and
      // the form then closes the document.
      status = dataAccess.RecordExists(headerTableName, StringResolver.Get(-1292813033), documentNo);
      if (status == 0) {
        text = string.Format(StringResolver.Get(-1292803927), documentNo);
        MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
        this.mode = DataHelper.EditMode.Closed;
        this.ApplyMode();
        return result;
      }
      // Renumbering requires the new number to be free in both header tables, and it is refused
      // while serial items exist; in that case the editor is set back to the stored number.
      if (!number.Equals(documentNo)) {
        status = dataAccess.RecordExists(headerTableName, StringResolver.Get(-1292813033), number);
        if (status == 1) {
          text = string.Format(StringResolver.Get(-1292803575), number);
          MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK,
                          MessageBoxIcon.Exclamation);
          numberEdit.Focus();
          return result;
        }
        status = dataAccess.RecordExists(otherHeaderTableName, StringResolver.Get(-1292813033), number);
        if (status == 1) {
          text = string.Format(StringResolver.Get(-1292803575), number);
          MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK,
                          MessageBoxIcon.Exclamation);
          numberEdit.Focus();
          return result;
        }
        if (DataHelper.HasSerialItems(details)) {
          text = string.Format(StringResolver.Get(-1292192043), number);
          MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK,
                          MessageBoxIcon.Exclamation);
          numberEdit.Focus();
          numberEdit.Text = documentNo;
          return result;
        }
      }
      // Unlike a new document, an edit keeps the full date and time from the editor, seconds
      // included.
      temp = dateEdit.DateTime;
      int editYear = temp.Year;
      temp = dateEdit.DateTime;
      int editMonth = temp.Month;
      temp = dateEdit.DateTime;
      int editDay = temp.Day;
      temp = dateEdit.DateTime;
      int editHour = temp.Hour;
      temp = dateEdit.DateTime;
      int editMinute = temp.Minute;
      temp = dateEdit.DateTime;
      docDate = new DateTime(editYear, editMonth, editDay, editHour, editMinute, temp.Second);
      if (DataHelper.HasSerialItems(details)) {
        text = comboBinder.ValidateSerials(serialTable, docDate);
        if (text != string.Empty) {
          message = text;
          if (interactive) {
            MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          return result;
        }
      }
      // The header update sets the new number but matches the row by the old documentNo, so a
      // renumbered header is found under its previous key.
      editBatch = new BatchWriter();
      editBatch.Reset();
      editBatch.SetCommand(BatchWriter.BatchOperation.Update, headerTableName);
      editBatch.AddValue(StringResolver.Get(-1292813033), number);
      editBatch.AddValue(StringResolver.Get(-1292807496), docDate);
      editBatch.AddValue(StringResolver.Get(-1292819850), userName);
      editBatch.AddValue(StringResolver.Get(-1292199483), warehouseCombo.EditValue);
      editBatch.AddValue(StringResolver.Get(-1292812728), AppSettings.CompanyCode);
      editBatch.AddValue(StringResolver.Get(-1292803073), 1);
      editBatch.AddValue(StringResolver.Get(-1292807592), noteEdit.EditValue.ToString());
      editBatch.AddValue(StringResolver.Get(-1292782082), totalEdit.EditValue);
      editBatch.AddValue(StringResolver.Get(-1292203910), totalQty);
      editBatch.AddValue(StringResolver.Get(-1292203579), totalEdit.EditValue);
      // A silent save leaves these two header columns untouched.
      if (!silent) {
        editBatch.AddValue(StringResolver.Get(-1292804050), levelEdit.EditValue);
        editBatch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
      }
      editBatch.AddValue(StringResolver.Get(-1292516156), accountLookup.EditValue);
      if (!string.IsNullOrEmpty(auditComment)) {
        editBatch.AddValue(StringResolver.Get(-1292803254), auditComment);
      }
      editBatch.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), documentNo, string.Empty);
      editBatch.AddCommand();
      if (!silent) {
        DataHelper.SetProgress(20);
      }
      // The stored lines are read inside the batch to compare them with the grid. A non-zero Fill
      // result aborts the save with the failed-save message.
      string detailQuery = StringResolver.Get(-1292099356);
      oldDetails = null;
      editBatch.SetOperation(BatchWriter.BatchOperation.Select);
      editBatch.SetQuery(detailQuery);
      editBatch.AddValue(StringResolver.Get(-1292813033), documentNo);
      if (editBatch.Fill(ref oldDetails) > 0) {
        text = string.Format(StringResolver.Get(-1292203743), number);
        message = text;
        if (interactive) {
          DialogLauncher.ShowMessageDialog(text, string.Empty);
        }
        return result;
      }
      counter = 0;
      if (oldDetails != null) {
        // A stored line whose id is no longer in the grid was deleted by the user: its stock is
        // reversed against originalWarehouse, its cost data is removed and a delete of the row is
        // queued.
        foreach (DataRow removedRow in oldDetails.Rows) {
          oldLineId = DataHelper.ToText(removedRow[StringResolver.Get(-1292813052)]);
          oldCategory = DataHelper.ToText(removedRow[StringResolver.Get(-1292819850)]);
          if (DataHelper.FindRowIndex(details, StringResolver.Get(-1292813052), oldLineId) == -1) {
            // This finds the same stored row again by id; its quantity and, for average costing,
            // its price feed the reversal.
            matchRow = DataHelper.FindRow(oldDetails, StringResolver.Get(-1292813052), oldLineId);
            decimal matchQty = DataHelper.ToDecimal(matchRow[StringResolver.Get(-1292803198)]);
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
              // The stored quantity is posted positive here, the opposite sign of an insert, so
              // removing a line of 5 posts +5.
              this.calculator.PostStock(DataHelper.ToText(removedRow[StringResolver.Get(-1292764032)]), originalWarehouse,
                                        DataHelper.ToText(removedRow[StringResolver.Get(-1292763996)]),
                                        DataHelper.ToDecimal(removedRow[StringResolver.Get(-1292803198)]),
                                        DataHelper.ToDecimal(removedRow[StringResolver.Get(-1292534219)]), oldCategory,
                                        false, ref editBatch);
              this.calculator.DeleteCostLayer(oldLineId, DataHelper.ToText(removedRow[StringResolver.Get(-1292813033)]),
                                              DataHelper.ToText(removedRow[StringResolver.Get(-1292764032)]), ref editBatch);
            } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
              string matchItem = DataHelper.ToText(matchRow[StringResolver.Get(-1292764032)]);
              string matchUnit = DataHelper.ToText(matchRow[StringResolver.Get(-1292763996)]);
              decimal matchPrice = DataHelper.ToDecimal(matchRow[StringResolver.Get(-1292338307)]);
              this.calculator.ReverseAverageCost(oldLineId, number, originalWarehouse, matchItem, matchQty, matchUnit, matchPrice, ref editBatch);
            }
            editBatch.SetCommand(BatchWriter.BatchOperation.Delete, detailTableName);
            editBatch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), oldLineId,
                                   string.Empty);
            editBatch.AddCommand();
            counter++;
            if (!silent) {
              DataHelper.StepProgress(details.Rows.Count, counter, 20, 20);
            }
            deletedAny = true;
            repost = true;
          }
        }
      }
      if (oldDetails != null) {
        counter = 0;
        // Each grid line is handled by its status: changed lines are updated, new lines are
        // inserted, reloaded lines get their cost layer reposted, and any other line only gets its
        // document number and line number rewritten.
        foreach (DataRow row in details.Rows) {
          // The id read here is the stored id, already prefixed with the document number, because
          // loaded rows keep their database ids.
          lineId = DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
          // A line with the changed status must have a stored row with the same id; the old item,
          // unit, quantity and cost come from it.
          if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793913))) {
            oldRow = DataHelper.FindRow(oldDetails, StringResolver.Get(-1292813052), lineId);
            string oldItem = DataHelper.ToText(oldRow[StringResolver.Get(-1292764032)]);
            string newItem = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
            oldUnit = DataHelper.ToText(oldRow[StringResolver.Get(-1292763996)]);
            newUnit = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
            oldQty = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292803198)]);
            newQty = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
            changedCategory = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
            string changedType = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
            oldCost = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292534219)]);
            newCost = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
            // The update rewrites every editable column and matches the row by its id.
            editBatch.SetCommand(BatchWriter.BatchOperation.Update, detailTableName);
            editBatch.AddValue(StringResolver.Get(-1292813052), lineId);
            editBatch.AddValue(StringResolver.Get(-1292813033), number);
            editBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
            editBatch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToText(row[StringResolver.Get(-1292764032)]));
            editBatch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
            editBatch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
            editBatch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
            editBatch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToText(row[StringResolver.Get(-1292219442)]));
            editBatch.AddValue(StringResolver.Get(-1292534219), newCost);
            editBatch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToDate(row[StringResolver.Get(-1292744732)]));
            editBatch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToText(row[StringResolver.Get(-1292660283)]));
            editBatch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineId,
                                   string.Empty);
            editBatch.AddCommand();

            // Stock moves only when quantity, unit or cost changed; a remark-only change updates
            // the row without a stock movement. FIFO passes the old quantity positive at
            // originalWarehouse and the new one negated at the current warehouse, so 5 to 7 passes
            // 5 and -7.
            if (oldQty != newQty || oldUnit != newUnit || oldCost != newCost) {
              if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
                this.calculator.AdjustStock(oldItem, originalWarehouse, oldUnit, oldQty, oldCost, warehouseCombo.Text,
                                            newUnit, decimal.MinusOne * newQty, newCost,
                                            changedCategory, true, ref editBatch);
                if (changedType.Equals(StringResolver.Get(-1292826732))) {
                  this.calculator.PostCostLayer(DataHelper.ToText(row[StringResolver.Get(-1292813052)]), number,
                                                docDate, userName, changedCategory,
                                                warehouseCombo.EditValue.ToString(),
                                                DataHelper.ToText(row[StringResolver.Get(-1292764032)]),
                                                DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]),
                                                DataHelper.ToText(row[StringResolver.Get(-1292763996)]),
                                                newCost, ref editBatch);
                }
              } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
                decimal oldPrice = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292338307)]);
                this.calculator.AdjustAverageCost(lineId, number, newItem, changedCategory, originalWarehouse, oldQty, oldUnit, oldPrice,
                                                  warehouseCombo.EditValue.ToString(), newQty, newUnit, ref editBatch);
              }
              repost = true;
            }
            // Set even for a remark-only change, which keeps later unchanged lines from switching
            // repost off.
            changedAny = true;
          } else if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793909))) {
            addedItem = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
            addedUnit = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
            addedQty = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
            addedCategory = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
            string addedType = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
            addedDetailId = number + DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
            addedCost = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
            editBatch.SetCommand(BatchWriter.BatchOperation.Insert, detailTableName);
            editBatch.AddValue(StringResolver.Get(-1292813052), addedDetailId);
            editBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
            editBatch.AddValue(StringResolver.Get(-1292813033), number);
            editBatch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToText(row[StringResolver.Get(-1292764032)]));
            editBatch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
            editBatch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
            editBatch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
            editBatch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToText(row[StringResolver.Get(-1292219442)]));
            editBatch.AddValue(StringResolver.Get(-1292534219), addedCost);
            editBatch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToDate(row[StringResolver.Get(-1292744732)]));
            editBatch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToText(row[StringResolver.Get(-1292660283)]));
            editBatch.AddCommand();
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
              this.calculator.PostStock(addedItem, warehouseCombo.Text, addedUnit, decimal.MinusOne * addedQty,
                                        addedCost, addedCategory, true, ref editBatch);
              if (addedType.Equals(StringResolver.Get(-1292826732))) {
                this.calculator.PostCostLayer(addedDetailId, number, docDate, userName, addedCategory,
                                              warehouseCombo.EditValue.ToString(), DataHelper.ToText(row[StringResolver.Get(-1292764032)]),
                                              DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]),
                                              DataHelper.ToText(row[StringResolver.Get(-1292763996)]), addedCost, ref editBatch);
              }
            } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
              this.calculator.PostAverageCost(addedDetailId, number, warehouseCombo.Text, addedCategory, addedItem, addedQty, addedUnit, ref editBatch);
            }
            repost = true;
          }
          else if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292127580))) {
            string reloadItem = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
            string reloadUnit = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
            decimal reloadQty = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
            string reloadCategory = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
            string reloadType = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
            string reloadLineId = DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
            decimal reloadCost = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);

            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo && reloadType.Equals(StringResolver.Get(-1292826732))) {
              this.calculator.PostCostLayer(reloadLineId, number, docDate, userName, reloadCategory,
                                            warehouseCombo.EditValue.ToString(), reloadItem, reloadQty,
                                            reloadUnit, reloadCost, ref editBatch);
            }
            repost = true;
          } else {
            string keptType = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
            DataRow keptOldRow = DataHelper.FindRow(oldDetails, StringResolver.Get(-1292813052), lineId);
            string keptOldItem = DataHelper.ToText(keptOldRow[StringResolver.Get(-1292764032)]);
            DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
            string keptOldUnit = DataHelper.ToText(keptOldRow[StringResolver.Get(-1292763996)]);
            string keptNewUnit = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
            decimal keptOldQty = DataHelper.ToDecimal(keptOldRow[StringResolver.Get(-1292803198)]);
            decimal keptNewQty = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
            keptCategory = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
            decimal keptOldCost = DataHelper.ToDecimal(keptOldRow[StringResolver.Get(-1292534219)]);
            keptCost = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
            editBatch.SetCommand(BatchWriter.BatchOperation.Update, detailTableName);
            editBatch.AddValue(StringResolver.Get(-1292813052), lineId);
            editBatch.AddValue(StringResolver.Get(-1292813033), number);
            editBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
            editBatch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineId,
                                   string.Empty);
            editBatch.AddCommand();
            // This check only switches repost off; a later changed, added or reload line, or a
            // date or number change, switches it back on.
            if (!deletedAny && !changedAny && !detailsChanged) {
              repost = false;
            }
            // Under FIFO, a warehouse change moves the stock of unchanged lines from
            // originalWarehouse to the new warehouse.
            if (!originalWarehouse.Equals(warehouseCombo.Text) && AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
              this.calculator.AdjustStock(keptOldItem, originalWarehouse, keptOldUnit, keptOldQty, keptOldCost, warehouseCombo.Text,
                                          keptNewUnit, decimal.MinusOne * keptNewQty, keptCost, keptCategory,
                                          true, ref editBatch);
            }
            // A new date or number reposts the FIFO cost layer of unchanged lines and forces the
            // serials to be rewritten.
            if (!originalDate.Equals(dateEdit.DateTime) || !documentNo.Equals(numberEdit.Text)) {
              if (keptType.Equals(StringResolver.Get(-1292826732)) && AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
                this.calculator.PostCostLayer(DataHelper.ToText(row[StringResolver.Get(-1292813052)]), number,
                                              docDate, userName, keptCategory,
                                              warehouseCombo.EditValue.ToString(),
                                              DataHelper.ToText(row[StringResolver.Get(-1292764032)]),
                                              DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]),
                                              DataHelper.ToText(row[StringResolver.Get(-1292763996)]), keptCost, ref editBatch);
              }
              repost = true;
            }
          }
          counter++;
          if (!silent) {
            DataHelper.StepProgress(details.Rows.Count, counter, 20, 80);
          }
        }
      }
      oldDetails = null;
      if (!documentNo.Equals(number)) {
        codeTracker.BuildDeleteQuery(documentNo, number, ref editBatch);
      }
      if (repost && PostSerials(ref editBatch) == -1) {
        return result;
      }
      // The old journal is removed under documentNo before the new one is built under the possibly
      // new number.
      options.DeleteJournal(documentNo, ref editBatch);
      editTotal = calculator.GetDocumentTotal(number, StringResolver.Get(-1292814154), 1, string.Empty, string.Empty,
                                              ref editBatch);
      journalLine = 0;
      if (editTotal > 0) {
        editNote = noteEdit.Text;
        this.AddJournalLines(ref editBatch, editNote, StringResolver.Get(-1292813270), StringResolver.Get(-1292826844),
                             docDate);
        options.AddJournal(string.Empty, 0, string.Empty, ref journalLine, string.Empty, 0,
                           string.Empty, 0, string.Empty, 0, string.Empty, 0, false,
                           string.Empty, string.Empty, 0, string.Empty, 0,
                           string.Empty, 0, string.Empty, 0, string.Empty, 0,
                           string.Empty, 0, string.Empty, 0, string.Empty, 0,
                           string.Empty, 0, string.Empty, 0, string.Empty, 0,
                           string.Empty, 0, Convert.ToString(accountLookup.EditValue),
                           editTotal, StringResolver.Get(-1292826764), 0, string.Empty, 0, string.Empty,
                           0, number, StringResolver.Get(-1292826708), docDate, StringResolver.Get(-1292814171), editNote,
                           Convert.ToString(branchEdit.EditValue), StringResolver.Get(-1292814154), 1,
                           DefaultOptions.DefaultPosting, userName, ref editBatch);
      }
      if (!silent) {
        DataHelper.SetProgress(100);
      }
      status = editBatch.Execute(out error);
      editBatch = null;
      if (status == 0) {
        // The committed serial changes are now stored, so the flag is cleared for the next edit.
        detailsChanged = false;
        if (!silent) {
          AuditLog.Write(AuditLog.AuditAction.Purchase, userName, StringResolver.Get(-1292099119), string.Empty, number,
                         AuditLog.AuditSource.Edit, AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetComputerName(), AppSettings.BranchCode, DateTime.Now,
                         AppInfo.AppName, Application.ProductVersion, auditComment);
        }
        result = 0;
        // documentNo takes the saved number only after a successful Execute, so the next update
        // matches the row under the new key.
        documentNo = number;
        originalWarehouse = warehouseCombo.Text;
        originalDate = dateEdit.DateTime;
        if (!silent) {
          LoadDocument(number);
        }
        text = string.Format(StringResolver.Get(-1292803327), number);
        message = text;
        if (interactive) {
          if (!silent) {
            editNotice = comboBinder.GetPeriodNotice(docDate);
            if (editNotice != string.Empty) {
              text += editNotice;
            }
          }
          MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK,
                          MessageBoxIcon.Information);
        }
        this.mode = DataHelper.EditMode.View;
        this.ApplyMode();
        if (!silent) {
          RefreshListForms();
        }
        if (!silent) {
          DataHelper.SetStatus(Messages.StatusSaved);
        }
        if (!silent) {
          DataHelper.SetProgress(100);
        }
      } else {
        result = 1;
        message = error;
        text = string.Format(StringResolver.Get(-1292203743), number);
        // In the edit path the failure dialog appears only for interactive saves.
        if (interactive) {
          DialogLauncher.ShowMessageDialog(text, error);
        }
      }
    }
    return result;
  }

  /// <summary>
  /// Returns 1 to block and 0 to continue. Lines of the serial type must have exactly qty ×
  /// conversion serials; qty 3 with conversion 12 needs 36 rows in serialTable. Convert.ToInt32
  /// rounds the conversion to the nearest integer with ties to even, so 2.5 counts as 2. A null
  /// detailTable passes.
  /// </summary>
  private int CheckSerialCounts(bool askToContinue) {
    string message;
    int lineQty, result, mismatches;
    string itemCode = string.Empty;
    message = string.Empty;
    string lineId = string.Empty;
    int serialCount;
    decimal conversion = 0;
    lineQty = 0;
    result = 0;
    serialCount = 0;
    mismatches = 0;
    if (this.detailTable == null) {
      return 0;
    }
    message = StringResolver.Get(-1292191987);
    foreach (DataRow row in this.detailTable.Rows) {
      lineQty = 0;
      lineId = DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
      lineQty = DataHelper.ToInt(row[StringResolver.Get(-1292803198)]);
      itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
      DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
      conversion = DataHelper.ToDecimal(row[StringResolver.Get(-1292202894)]);
      lineQty = lineQty * Convert.ToInt32(conversion);
      if (DataHelper.ToText(row[StringResolver.Get(-1292658103)]).Equals(StringResolver.Get(-1292826780))) {
        serialCount = CountSerials(lineId);
        if (lineQty != serialCount) {
          // Each mismatching line adds the item code and name to the message; the count decides
          // the outcome below.
          message = message + StringResolver.Get(-1292507418) + itemCode + StringResolver.Get(-1292822653) + DataHelper.ToText(row[StringResolver.Get(-1292782629)]) + StringResolver.Get(-1292192566);
          mismatches++;
        }
      }
    }
    // The closing text is appended, and the continue question only when the caller asks.
    message = message + StringResolver.Get(-1292192557);
    if (askToContinue) {
      message = message + StringResolver.Get(-1292192607);
    }
    // Without askToContinue, a mismatch blocks and the box is skipped when silent. With it,
    // answering Yes lets the caller continue despite the mismatch.
    if (mismatches > 0) {
      if (!askToContinue) {
        if (!silent) {
          MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        result = 1;
      } else if (MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
        result = 0;
      } else {
        result = 1;
      }
    }
    return result;
  }

  /// <summary>
  /// Counts serial rows whose line-id column equals the given id; CheckSerialCounts compares this
  /// with the required base quantity.
  /// </summary>
  private int CountSerials(string lineId) {
    int count = 0;
    foreach (object row in serialTable.Rows) {
      if (DataHelper.ToText(((DataRow)row)[StringResolver.Get(-1292813052)]).Equals(lineId)) {
        count++;
      }
    }
    return count;
  }

  /// <summary>
  /// Same count, keyed on the serial table's second column instead of the line id.
  /// </summary>
  private int CountSerialsByKey(string key) {
    int count = 0;
    foreach (object row in serialTable.Rows) {
      if (DataHelper.ToText(((DataRow)row)[StringResolver.Get(-1292234194)]).Equals(key)) {
        count++;
      }
    }
    return count;
  }

  /// <summary>
  /// Reads the stored serial rows for the number through the batch and queues a DeleteSerialEntry
  /// for each, keyed by the serial, a resolved separator and the line id. A failed read returns
  /// without queuing anything.
  /// </summary>
  private void DeleteSerialEntries(string number, ref BatchWriter batch) {
    string query = string.Empty;
    string serial = string.Empty;
    query = StringResolver.Get(-1292027411);
    DataTable rows = null;
    batch.SetOperation(BatchWriter.BatchOperation.Select);
    batch.SetQuery(query);
    batch.AddValue(StringResolver.Get(-1292027432), number);
    if (batch.Fill(ref rows) > 0) {
      return;
    }
    foreach (DataRow row in rows.Rows) {
      serial = DataHelper.ToText(row[StringResolver.Get(-1292149093)]);
      string lineId = DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
      this.calculator.DeleteSerialEntry(serial + StringResolver.Get(-1292815795) + lineId, DataHelper.ToText(row[StringResolver.Get(-1292813033)]), DataHelper.ToText(row[StringResolver.Get(-1292764032)]), ref batch);
    }
  }

  /// <summary>
  /// Returns 0 straight away for a silent save unless forceReload is set, so SaveSilently leaves
  /// serials alone. In Edit mode the stored entries and stock card are removed first, then every
  /// row of serialTable is posted again; it returns -1 only when a new document holds a serial row
  /// not marked new.
  /// </summary>
  private int PostSerials(ref BatchWriter batch) {
    string number = string.Empty;
    string serial = string.Empty;
    string detailId = string.Empty;
    if (silent && !forceReload) {
      return 0;
    }
    // A forced reload also queues a delete for each serial's record in a further table before
    // reposting.
    if (forceReload) {
      foreach (object row in serialTable.Rows) {
        serial = DataHelper.ToText(((DataRow)row)[StringResolver.Get(-1292149093)]);
        batch.SetCommand(BatchWriter.BatchOperation.Delete, StringResolver.Get(-1292534099));
        batch.AddCondition(StringResolver.Get(-1292534693), StringResolver.Get(-1292828373), serial, StringResolver.Get(-1292827653));
        batch.AddCommand();
      }
    }
    // Old entries are removed under documentNo, the number still stored in the database.
    if (mode == DataHelper.EditMode.Edit) {
      number = documentNo;
      if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
        DeleteSerialEntries(number, ref batch);
      }
      calculator.DeleteStockCard(number, userName, StringResolver.Get(-1292826780), ref batch);
    }
    foreach (DataRow row in serialTable.Rows) {
      serial = DataHelper.ToText(row[StringResolver.Get(-1292149093)]);
      // The number is re-read from the editor for every row; renumbering with serial items is
      // refused earlier, so it matches documentNo in the Edit path.
      number = numberEdit.Text.Trim();
      // New-status serial rows link to the number-prefixed line id, which matches the id that the
      // line insert builds.
      if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793909))) {
        detailId = number + DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
          this.calculator.PostSerialEntry(serial, detailId, number, dateEdit.DateTime, userName,
                                          warehouseCombo.EditValue.ToString(),
                                          DataHelper.ToText(row[StringResolver.Get(-1292764032)]),
                                          DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]), ref batch);
        }
        this.calculator.PostSerialHistory(serial, DataHelper.ToText(row[StringResolver.Get(-1292764032)]), detailId, string.Empty, null,
                                          number, userName, StringResolver.Get(-1292826692), ref batch);
      } else {
        if (this.mode == DataHelper.EditMode.New) {
          MessageBox.Show(StringResolver.Get(-1292023524), AppInfo.Title, MessageBoxButtons.OK,
                          MessageBoxIcon.Exclamation);
          return -1;
        }
        // Loaded serial rows already carry the stored line id, so it is used unchanged.
        detailId = DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
          this.calculator.PostSerialEntry(serial, detailId, number, dateEdit.DateTime, userName,
                                          warehouseCombo.EditValue.ToString(),
                                          DataHelper.ToText(row[StringResolver.Get(-1292764032)]),
                                          DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]), ref batch);
        }
        this.calculator.PostSerialHistory(serial, DataHelper.ToText(row[StringResolver.Get(-1292764032)]), detailId, string.Empty, null,
                                          number, userName, StringResolver.Get(-1292826692), ref batch);
      }
    }
    return 0;
  }

  /// <summary>
  /// Chooses a source table and column by kind, reads rows for the document number through the
  /// batch, and adds one journal line per qualifying row. An unrecognised kind leaves both names
  /// empty in the query. A failed read adds nothing.
  /// </summary>
  private void AddJournalLines(ref BatchWriter batch, string note, string kind, string side, DateTime docDate) {
    string table, column;
    string number = string.Empty;
    string account;
    decimal amount;
    string query = string.Empty;
    amount = 0;
    account = string.Empty;
    table = string.Empty;
    column = string.Empty;
    if (kind.Equals(StringResolver.Get(-1292804116))) {
      table = StringResolver.Get(-1292507306);
      column = StringResolver.Get(-1292507295);
    } else if (kind.Equals(StringResolver.Get(-1292813270))) {
      table = StringResolver.Get(-1292507277);
      column = StringResolver.Get(-1292507295);
    } else if (kind.Equals(StringResolver.Get(-1292507371))) {
      table = StringResolver.Get(-1292507368);
      column = StringResolver.Get(-1292507334);
    } else if (kind.Equals(StringResolver.Get(-1292507960))) {
      table = StringResolver.Get(-1292507937);
      column = StringResolver.Get(-1292507913);
    } else if (kind.Equals(StringResolver.Get(-1292507907))) {
      table = StringResolver.Get(-1292508018);
      column = StringResolver.Get(-1292507986);
    }
    number = numberEdit.Text.Trim();
    // The table and column names are concatenated into the query text; the document number is
    // passed as a parameter.
    query = StringResolver.Get(-1291996720) + table + StringResolver.Get(-1292207232) + column + StringResolver.Get(-1292207301) + table;
    decimal total = 0;
    DataTable rows = null;
    batch.SetOperation(BatchWriter.BatchOperation.Select);
    batch.SetQuery(query);
    batch.AddValue(StringResolver.Get(-1292813033), number);
    if (batch.Fill(ref rows) > 0) {
      return;
    }
    foreach (DataRow row in rows.Rows) {
      amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292507873)]);
      // Rounding here is away from zero, unlike UpdateTotals: 2.345 with two decimals gives 2.35
      // here, where the to-even rule gives 2.34.
      amount = Math.Round(amount, AppSettings.PriceDecimals, MidpointRounding.AwayFromZero);
      account = DataHelper.ToText(row[StringResolver.Get(-1292507858)]);
      // For the first two kinds the row amount is ignored and the per-account document total read
      // through the batch is posted instead, but only when it is positive.
      if (kind.Equals(StringResolver.Get(-1292804116)) || kind.Equals(StringResolver.Get(-1292813270))) {
        total = calculator.GetDocumentTotal(number, StringResolver.Get(-1292814154), 1, account, kind, ref batch);
        if (total > 0) {
          if (AppSettings.UseBranchAccount && kind.Equals(StringResolver.Get(-1292813270))) {
            account = options.GetBranchAccount(warehouseCombo.EditValue.ToString());
          }
          // The counter is incremented before each line, so after Save's reset the first line is
          // number 1.
          journalLine++;
          options.AddJournalLine(account, total, side, journalLine, number, StringResolver.Get(-1292826708), docDate,
                                 StringResolver.Get(-1292814171), note, Convert.ToString(branchEdit.EditValue),
                                 StringResolver.Get(-1292814154), 1, DefaultOptions.DefaultPosting, string.Empty, ref batch);
        }
      } else if (amount > 0) {
        journalLine++;
        options.AddJournalLine(account, amount, side, journalLine, number, StringResolver.Get(-1292826708), docDate,
                               StringResolver.Get(-1292814171), note, Convert.ToString(branchEdit.EditValue),
                               StringResolver.Get(-1292814154), 1, DefaultOptions.DefaultPosting, string.Empty, ref batch);
      }
    }
  }

  /// <summary>
  /// Reads the header; a failed read leaves the current screen unchanged. Otherwise the screen is
  /// cleared, the document is locked and, if the header exists, its fields, serials and lines are
  /// loaded and the form switches to View. A missing header leaves an empty screen in the current
  /// mode.
  /// </summary>
  private void LoadDocument(string number) {
    dataAccess.SetQuery(StringResolver.Get(-1292032827));
    dataAccess.AddParameter(StringResolver.Get(-1292803658), number);
    DataTable header = null;
    if (dataAccess.Fill(StringResolver.Get(-1292815181), ref header, true) > 0) {
      return;
    }
    ClearScreen();
    if (!noLock) {
      // The lock is taken after ClearScreen because ClearScreen releases the lock on documentNo.
      comboBinder.SetLock(number, headerTableName, true, DataHelper.GetComputerName(), AccessChecker.AccessLevel2);
    }
    if (header != null && header.Rows.Count > 0) {
      numberEdit.EditValue = DataHelper.ToText(header.Rows[0][StringResolver.Get(-1292813033)]);
      branchEdit.EditValue = DataHelper.ToText(header.Rows[0][StringResolver.Get(-1292803106)]);
      originalWarehouse = DataHelper.ToText(header.Rows[0][StringResolver.Get(-1292199483)]);
      warehouseCombo.EditValue = DataHelper.ToText(header.Rows[0][StringResolver.Get(-1292199483)]);
      dateEdit.EditValue = DataHelper.ToDate(header.Rows[0][StringResolver.Get(-1292807496)]);
      noteEdit.EditValue = DataHelper.ToText(header.Rows[0][StringResolver.Get(-1292807592)]);
      totalEdit.EditValue = DataHelper.ToDecimal(header.Rows[0][StringResolver.Get(-1292203579)]);
      accountLookup.EditValue = DataHelper.ToText(header.Rows[0][StringResolver.Get(-1292516156)]);
      // originalDate is read back from the editor so later comparisons use the editor's own value.
      this.originalDate = this.dateEdit.DateTime;
      LoadSerials(number);
      // The warehouse was set above, so stock serials come from the document's warehouse.
      LoadStockSerials(number);
      LoadDetails(number);
      mode = DataHelper.EditMode.View;
      ApplyMode();
      // Called with null arguments to refresh the serial button, picture and unit list for the
      // first selected row.
      this.OnSelectionChanged(null, null);
    }
  }

  /// <summary>
  /// Loads the stored lines into a rebuilt detailTable and rebinds the grid. The query depends on
  /// the costing method; the FIFO query embeds PriceDecimals as text. A failed read leaves the
  /// previous table bound.
  /// </summary>
  private void LoadDetails(string number) {
    DataTable rows;
    int index;
    DataRow newRow;
    int lineNo = 0;
    string query = string.Empty;
    if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
      query = StringResolver.Get(-1292099083) + AppSettings.PriceDecimals.ToString() + StringResolver.Get(-1292095999);
    } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
      query = StringResolver.Get(-1292023946);
    }
    dataAccess.SetQuery(query);
    dataAccess.AddParameter(StringResolver.Get(-1292803658), number);
    rows = null;
    if (dataAccess.Fill(StringResolver.Get(-1292815181), ref rows, true) > 0) {
      return;
    }
    CreateDetailTable();
    if (rows != null) {
      for (index = 0; index < rows.Rows.Count; index++) {
        newRow = detailTable.NewRow();
        // lastLineNo ends as the largest number DataHelper.ExtractNumber finds in the loaded ids,
        // so new lines continue above it.
        lineNo = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292813052)])));
        newRow[StringResolver.Get(-1292813052)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292813052)]);
        // Only a silent forced reload stamps the reload status; any other load stamps the
        // unchanged status.
        if (!silent) {
          newRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
        } else if (forceReload) {
          newRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292127580);
        } else {
          newRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
        }
        newRow[StringResolver.Get(-1292658103)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292658103)]);
        newRow[StringResolver.Get(-1292819850)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292819850)]);
        newRow[StringResolver.Get(-1292803230)] = DataHelper.ToInt(rows.Rows[index][StringResolver.Get(-1292803230)]);
        newRow[StringResolver.Get(-1292764032)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292764032)]);
        newRow[StringResolver.Get(-1292782629)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292782629)]);
        newRow[StringResolver.Get(-1292803198)] = DataHelper.ToDecimal(rows.Rows[index][StringResolver.Get(-1292803198)]);
        // The stored quantity is copied into a second column; OnValidatingEditor passes it to
        // CheckStock as baseQty.
        newRow[StringResolver.Get(-1292025861)] = DataHelper.ToDecimal(rows.Rows[index][StringResolver.Get(-1292803198)]);
        newRow[StringResolver.Get(-1292763996)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292763996)]);
        if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
          newRow[StringResolver.Get(-1292764141)] = DataHelper.ToDecimal(rows.Rows[index][StringResolver.Get(-1292764141)]);
          newRow[StringResolver.Get(-1292790349)] = DataHelper.ToDecimal(rows.Rows[index][StringResolver.Get(-1292790349)]);
        } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
          // With average costing, price comes from another result column and amount is recomputed:
          // price 2.5 and quantity 4 give 10.
          newRow[StringResolver.Get(-1292764141)] = DataHelper.ToDecimal(rows.Rows[index][StringResolver.Get(-1292095641)]);
          newRow[StringResolver.Get(-1292790349)] = DataHelper.ToDecimal(rows.Rows[index][StringResolver.Get(-1292095641)]) * DataHelper.ToDecimal(rows.Rows[index][StringResolver.Get(-1292803198)]);
        }
        newRow[StringResolver.Get(-1292219442)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292219442)]);
        newRow[StringResolver.Get(-1292764251)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292764251)]);
        newRow[StringResolver.Get(-1292825454)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292825454)]);
        newRow[StringResolver.Get(-1292202894)] = DataHelper.ToDecimal(rows.Rows[index][StringResolver.Get(-1292202894)]);
        newRow[StringResolver.Get(-1292744732)] = DataHelper.ToDate(rows.Rows[index][StringResolver.Get(-1292744732)]);
        newRow[StringResolver.Get(-1292660283)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292660283)]);
        detailTable.Rows.Add(newRow);
        if (lineNo > lastLineNo) {
          lastLineNo = lineNo;
        }
      }
    }
    // Rebinding and recomputing totals makes the header totals match the loaded lines.
    grid.DataSource = detailTable;
    this.UpdateTotals();
    rows = null;
  }

  /// <summary>
  /// Loads the document's serial rows into a rebuilt serialTable with the unchanged status, so
  /// PostSerials treats them as rows tied to stored line ids. A failed read keeps the previous
  /// table.
  /// </summary>
  private void LoadSerials(string number) {
    dataAccess.SetQuery(StringResolver.Get(-1292184486));
    dataAccess.AddParameter(StringResolver.Get(-1292803658), number);
    DataTable rows = null;
    if (dataAccess.Fill(StringResolver.Get(-1292815181), ref rows, true) > 0) {
      return;
    }
    CreateSerialTable();
    if (rows != null) {
      for (int index = 0; index < rows.Rows.Count; index++) {
        DataRow newRow = serialTable.NewRow();
        newRow[StringResolver.Get(-1292813052)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292813052)]);
        newRow[StringResolver.Get(-1292234194)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292234194)]);
        newRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
        newRow[StringResolver.Get(-1292764032)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292764032)]);
        newRow[StringResolver.Get(-1292149093)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292149093)]);
        newRow[StringResolver.Get(-1292193815)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292193815)]);
        newRow[StringResolver.Get(-1292764141)] = DataHelper.ToDecimal(rows.Rows[index][StringResolver.Get(-1292764141)]);
        serialTable.Rows.Add(newRow);
      }
    }
    rows = null;
  }

  /// <summary>
  /// Loads serials of the warehouse currently shown in the combo; the argument is not used. A
  /// failed read keeps the previous table.
  /// </summary>
  private void LoadStockSerials(string number) {
    dataAccess.SetQuery(StringResolver.Get(-1292184526));
    dataAccess.AddParameter(StringResolver.Get(-1292534707), warehouseCombo.Text);
    DataTable rows = null;
    if (dataAccess.Fill(StringResolver.Get(-1292815181), ref rows, true) > 0) {
      return;
    }
    CreateStockSerialTable();
    if (rows != null) {
      for (int index = 0; index < rows.Rows.Count; index++) {
        DataRow newRow = stockSerialTable.NewRow();
        newRow[StringResolver.Get(-1292813052)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292813052)]);
        newRow[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
        newRow[StringResolver.Get(-1292764032)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292764032)]);
        newRow[StringResolver.Get(-1292149093)] = DataHelper.ToText(rows.Rows[index][StringResolver.Get(-1292149093)]);
        newRow[StringResolver.Get(-1292764141)] = DataHelper.ToDecimal(rows.Rows[index][StringResolver.Get(-1292764141)]);
        stockSerialTable.Rows.Add(newRow);
      }
    }
    rows = null;
  }

  /// <summary>
  /// For a stored document, checks delete access, confirms, then removes it in one batch and closes
  /// the form's document. For a New document nothing is written: the typed number is handed back to
  /// the tracker and the form moves to Closed.
  /// </summary>
  private void DeleteDocument(bool confirm) {
    if (this.mode == DataHelper.EditMode.Edit || this.mode == DataHelper.EditMode.View) {
      if (!this.accessChecker.Check(StringResolver.Get(-1291985372), AccessChecker.AccessLevel.Delete, true, out auditComment)) {
        return;
      }
    }
    string message = string.Empty;
    // Every delete uses oldNumber, the stored key; the editor's number appears only in messages
    // and in the tracker write-back.
    string oldNumber = documentNo.Trim();
    string number = numberEdit.Text.Trim();
    DataHelper.SetProgress(0);
    if (confirm) {
      if (this.mode == DataHelper.EditMode.New) {
        message = string.Format(StringResolver.Get(-1292190026), number);
      } else if (this.mode == DataHelper.EditMode.Edit || this.mode == DataHelper.EditMode.View) {
        message = string.Format(StringResolver.Get(-1292665953), number);
      }
      if (MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
        return;
      }
    }
    if (this.mode == DataHelper.EditMode.New) {
      DataHelper.SetProgress(50);
      // A typed number, not the placeholder, is handed back to codeTracker.
      if (numberEdit.Text.Trim().ToUpper() != StringResolver.Get(-1292803582)) {
        codeTracker.WriteValue(number);
      }
      this.mode = DataHelper.EditMode.Closed;
      this.ApplyMode();
      DataHelper.SetProgress(100);
    } else if (this.mode == DataHelper.EditMode.Edit || this.mode == DataHelper.EditMode.View) {
      BatchWriter batch = new BatchWriter();
      batch.Reset();
      string error = string.Empty;
      DataHelper.SetProgress(30);
      // Journal, serial entries and stock card go first; the line and header deletes are queued
      // last.
      options.DeleteJournal(oldNumber, ref batch);
      if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
        DeleteSerialEntries(oldNumber, ref batch);
      }
      calculator.DeleteStockCard(oldNumber, userName, StringResolver.Get(-1292826780), ref batch);
      DataHelper.SetProgress(50);
      // The stored lines are read for reversal before the delete of those lines is added to the
      // batch.
      ReverseRelatedEntries(oldNumber, ref batch);
      DataHelper.SetProgress(60);
      batch.SetCommand(BatchWriter.BatchOperation.Delete, detailTableName);
      batch.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), oldNumber, string.Empty);
      batch.AddCommand();
      DataHelper.SetProgress(80);
      batch.SetCommand(BatchWriter.BatchOperation.Delete, headerTableName);
      batch.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), oldNumber, string.Empty);
      batch.AddCommand();
      int status = batch.Execute(out error);
      batch = null;
      if (status == 0) {
        if (!silent) {
          AuditLog.Write(AuditLog.AuditAction.Purchase, string.Empty, StringResolver.Get(-1291985358), string.Empty,
                         oldNumber, AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetComputerName(), AppSettings.BranchCode, DateTime.Now,
                         AppInfo.AppName, Application.ProductVersion, auditComment);
        }
        RefreshListForms();
        if (numberEdit.Text.Trim().ToUpper() != StringResolver.Get(-1292803582)) {
          // After a successful delete the editor's number is handed back to the tracker unless it
          // is the placeholder.
          codeTracker.WriteValue(number);
        }
        this.mode = DataHelper.EditMode.Closed;
        this.ApplyMode();
        DataHelper.SetProgress(100);
      } else {
        message = string.Format(StringResolver.Get(-1292325627), number);
        DialogLauncher.ShowMessageDialog(message, error);
      }
    }
  }

  /// <summary>
  /// Reads the document's lines through the batch and queues their reversal. FIFO removes each cost
  /// layer and posts the quantity positive against originalWarehouse; average costing reverses with
  /// the warehouse and price taken from the row. A failed read or a null result queues nothing.
  /// </summary>
  private void ReverseRelatedEntries(string number, ref BatchWriter batch) {
    DataTable rows;
    string query = StringResolver.Get(-1292095626);
    rows = null;
    batch.SetOperation(BatchWriter.BatchOperation.Select);
    batch.SetQuery(query);
    batch.AddValue(StringResolver.Get(-1292813033), number);
    if (batch.Fill(ref rows) > 0) {
      return;
    }
    if (rows == null) {
      return;
    }
    foreach (DataRow row in rows.Rows) {
      if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
        this.calculator.DeleteCostLayer(DataHelper.ToText(row[StringResolver.Get(-1292791929)]), number,
                                        DataHelper.ToText(row[StringResolver.Get(-1292764193)]), ref batch);
        this.calculator.PostStock(DataHelper.ToText(row[StringResolver.Get(-1292764193)]), originalWarehouse,
                                  DataHelper.ToText(row[StringResolver.Get(-1292764272)]),
                                  DataHelper.ToDecimal(row[StringResolver.Get(-1292813691)]),
                                  DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]),
                                  DataHelper.ToText(row[StringResolver.Get(-1292819850)]), false, ref batch);
      } else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
        this.calculator.ReverseAverageCost(DataHelper.ToText(row[StringResolver.Get(-1292791929)]),
                                           DataHelper.ToText(row[StringResolver.Get(-1292817311)]),
                                           DataHelper.ToText(row[StringResolver.Get(-1292426256)]),
                                           DataHelper.ToText(row[StringResolver.Get(-1292764193)]),
                                           DataHelper.ToDecimal(row[StringResolver.Get(-1292813691)]),
                                           DataHelper.ToText(row[StringResolver.Get(-1292764272)]),
                                           DataHelper.ToDecimal(row[StringResolver.Get(-1292338307)]), ref batch);
      }
    }
    rows = null;
  }

  /// <summary>
  /// Interactive save between progress show and hide; the result code is not used here.
  /// </summary>
  private void OnSaveClick(object sender, EventArgs e) {
    DataHelper.ShowProgress();
    string message = string.Empty;
    this.Save(true, out message);
    DataHelper.HideProgress();
  }

  /// <summary>
  /// Requires Add access. While a document is new or being edited it refuses with a message;
  /// otherwise it switches to New before clearing, so ClearScreen applies New-mode date and column
  /// rules.
  /// </summary>
  private void OnNewClick(object sender, EventArgs e) {
    if (!this.accessChecker.Check(StringResolver.Get(-1291985372), AccessChecker.AccessLevel.Add, true, out auditComment)) {
      return;
    }
    if (this.mode == DataHelper.EditMode.Edit || this.mode == DataHelper.EditMode.New) {
      MessageBox.Show(string.Format(StringResolver.Get(-1292800457), numberEdit.EditValue),
                      AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Question);
    } else {
      mode = DataHelper.EditMode.New;
      ClearScreen();
      ApplyMode();
      SetAutoNumber();
    }
  }

  private void OnDeleteClick(object sender, EventArgs e) {
    DataHelper.ShowProgress();
    this.DeleteDocument(true);
    DataHelper.HideProgress();
  }

  private void OnExitClick(object sender, EventArgs e) {
    Close();
  }

  /// <summary>
  /// Deletes the first selected line after confirmation. The cell reads sit in a try block so an
  /// empty selection leaves the code empty and the method returns. The line's serials are removed,
  /// lines renumbered and totals recomputed; Save later finds the stored row missing from the grid
  /// and reverses it.
  /// </summary>
  private void OnDeleteRowClick(object sender, EventArgs e) {
    int rowHandle = -1;
    string itemCode = string.Empty;
    string lineId = string.Empty;
    try {
      rowHandle = gridView.GetSelectedRows()[0];
      itemCode = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
      lineId = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292813052)).ToString();
      gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292819850)).ToString();
    } catch (Exception) {}
    if (itemCode.Equals(string.Empty)) { return; }
    if (MessageBox.Show(string.Format(StringResolver.Get(-1292794777), itemCode), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
      gridView.DeleteRow(rowHandle);
      gridView.SelectRow(rowHandle);
      Messages.RemoveSerials(serialTable, lineId);
      DataHelper.Renumber((DataTable)grid.DataSource);
      UpdateTotals();
    }
  }

  /// <summary>
  /// Opens the serial dialog for the selected line with the base quantity conversion × qty, so 3 at
  /// 12 passes 36. Lines of the rejected type show a message instead. A committed dialog marks the
  /// document edited and sets detailsChanged so the next save rewrites serials.
  /// </summary>
  private void OnSerialClick(object sender, EventArgs e) {
    int rowHandle = -1;
    string itemCode = string.Empty;
    string type = string.Empty;
    string status = string.Empty;
    string lineId = string.Empty;
    decimal qty = 0;
    decimal conversion = 0;
    try {
      rowHandle = this.gridView.GetSelectedRows()[0];
      itemCode = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
      lineId = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292813052)).ToString();
      gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292763996)).ToString();
      type = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292658103)).ToString();
      qty = (decimal)gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292803198));
      status = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292789343)).ToString();
      conversion = (decimal)gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292202894));
    } catch (Exception) {}
    if (itemCode.Equals(string.Empty)) {
      MessageBox.Show(string.Format(StringResolver.Get(-1292190666)),
                      AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
      return;
    }
    if (type.Equals(StringResolver.Get(-1292826732))) {
      MessageBox.Show(string.Format(StringResolver.Get(-1292190243)),
                      AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
      return;
    }
    decimal baseQty = conversion * qty;
    // The dialog receives both serial tables together with the line id and status.
    DetailForm2 dialog = new DetailForm2(itemCode, lineId, null, documentNo, baseQty, userName, status, serialTable, stockSerialTable);
    dialog.SetSearchText(warehouseCombo.Text);
    dialog.ShowDialog();
    if (dialog.HasCommitted()) {
      MarkEdited();
      detailsChanged = true;
    }
  }

  private void OnReplaceClick(object sender, EventArgs e) {
  }

  /// <summary>
  /// Item code stays editable only on the new-item row, whose handle is negative. Pending totals
  /// are applied, the serial button follows the line type, and the picture and unit list follow the
  /// item.
  /// </summary>
  private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
    int rowHandle = -1;
    string itemCode = string.Empty;
    string type = string.Empty;
    try {
      rowHandle = this.gridView.GetSelectedRows()[0];
      itemCode = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
      type = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292658103)).ToString();
      gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292819850)).ToString();
    }
    catch (Exception) {}
    if (rowHandle < 0) {
      this.colItemCode.OptionsColumn.AllowEdit = true;
    } else {
      this.colItemCode.OptionsColumn.AllowEdit = false;
    }
    // This is one of two places, with leaving the grid, where gridDirty triggers a recalculation.
    if (this.gridDirty) {
      this.UpdateTotals();
      this.gridDirty = false;
    }
    if (itemCode.Equals(string.Empty)) {
      serialButton.Enabled = false;
      replaceButton.Enabled = false;
      return;
    }
    if (type.Equals(StringResolver.Get(-1292826780))) {
      serialButton.Enabled = true;
    } else {
      serialButton.Enabled = false;
    }
    colItemCode.OptionsColumn.AllowEdit = false;
    detailSource.ShowPicture(itemCode, pictureEdit, pictureLabel);
    comboBinder.FillUnits(unitRepository, itemCode);
  }

  /// <summary>
  /// Reacts to a committed cell value by column. An item code fills the line from itemSource; a
  /// quantity recomputes the amount; a remark, update date or updater marks the line changed. Every
  /// path ends by marking gridDirty and recomputing totals.
  /// </summary>
  private void OnCellValueChanged(object sender, CellValueChangedEventArgs e) {
    decimal qty, price;
    string status, unit, category;
    int lineCount;
    string name, itemId, type, unitGroup, tax;
    int rowNo;
    string lineId;
    object newValue = e.Value;
    qty = 0;
    price = 0;
    decimal amount = 0;
    name = string.Empty;
    unit = string.Empty;
    itemId = string.Empty;
    type = string.Empty;
    unitGroup = string.Empty;
    tax = string.Empty;
    status = string.Empty;
    category = string.Empty;
    lineCount = 0;
    rowNo = -1;
    decimal conversion = 0;
    try {
      status = gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343)).ToString();
    } catch (Exception) {}
    if (e.Column.FieldName.Equals(StringResolver.Get(-1292764032))) {
      itemId = this.itemSource.GetItemId();
      name = this.itemSource.GetName();
      unit = this.itemSource.GetUnit();
      type = this.itemSource.GetItemType();
      price = this.itemSource.GetPrice();
      category = this.itemSource.GetCategory();
      unitGroup = this.itemSource.GetUnitGroup();
      tax = this.itemSource.GetTax();
      this.itemSource.GetItemCode();
      // The new line's number is the current line count plus one.
      lineCount = DataHelper.CountLines(this.detailTable);
      qty = 1;
      // If the quantity and line-number cells hold no value the conversions fail or yield zero,
      // leaving rowNo at -1 or 0, which selects the new-line branch with quantity 1 or 0.
      try {
        qty = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198)));
        rowNo = Convert.ToInt32(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803230)));
      } catch (Exception) {}
      price = Math.Round(price, AppSettings.PriceDecimals);
      conversion = this.calculator.GetConversion(itemId, unit, 1);
      lineId = string.Empty;
      // A line with no line number is new: it gets a fresh id, the next line number, the new
      // status and defaults. An existing line keeps its id and number and only takes the new
      // item's fields.
      if (rowNo <= 0) {
        lastLineNo++;
        lineCount++;
        // The id joins the branch text, the current tick count and the raised lastLineNo with
        // resolved separators.
        lineId = StringResolver.Get(-1292815795) + branchEdit.Text + StringResolver.Get(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Get(-1292815795) + lastLineNo.ToString();
        // The new status is set only when the line has none yet, so a loaded line keeps its stored
        // status.
        if (status.Equals(string.Empty)) { gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793909)); }
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292813052), lineId);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292803230), lineCount);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292782629), name);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996), unit);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198), qty);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292658103), type);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292819850), category);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), price);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764251), unitGroup);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292825454), tax);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292219442), string.Empty);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292202894), conversion);
        if (AppSettings.TrackUpdates) {
          gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292744732), DateTime.Now);
        }
        colItemCode.OptionsColumn.AllowEdit = false;
      } else {
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292782629), name);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996), unit);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198), qty);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292658103), type);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292819850), category);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), price);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764251), unitGroup);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292825454), tax);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292219442), string.Empty);
      }
      comboBinder.FillUnits(unitRepository, itemId);
    } else if (e.Column.FieldName.Equals(StringResolver.Get(-1292219442))) {
      try {
        // New lines keep their new status so Save still inserts them; other lines become changed.
        if (!status.Equals(StringResolver.Get(-1292793909))) {
          gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793913));
        }
      } catch (Exception) {}
    } else if (e.Column.FieldName.Equals(StringResolver.Get(-1292803198))) {
      // The amount is the new quantity times the line's price.
      try {
        price = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141)));
        // A negative quantity is used as positive: -3 at price 1.335 gives 4.005, rounded to-even
        // to 4.00 with two price decimals.
        qty = Math.Abs(Convert.ToDecimal(newValue));
        amount = Math.Round(qty * price, AppSettings.PriceDecimals);
        gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292790349), amount);
        if (!status.Equals(StringResolver.Get(-1292793909))) {
          gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793913));
        }
      } catch (Exception) {}
    } else if (e.Column.FieldName.Equals(StringResolver.Get(-1292744732)) || e.Column.FieldName.Equals(StringResolver.Get(-1292660283))) {
      try {
        if (!status.Equals(StringResolver.Get(-1292793909))) {
          gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793913));
        }
      } catch (Exception) {}
    }
    gridDirty = true;
    UpdateTotals();
  }

  /// <summary>
  /// Rejects a row without an item code by setting a column error. Serial-type quantities are
  /// floored, and while a new row is being added the serial dialog opens. The quantity is then
  /// written back as its absolute value and addingRow is cleared.
  /// </summary>
  private void OnValidateRow(object sender, ValidateRowEventArgs e) {
    decimal qty = 0;
    string itemCode = string.Empty;
    string type = string.Empty;
    string status = string.Empty;
    string lineId = string.Empty;
    decimal conversion = 0;
    try {
      qty = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198)));
      type = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658103)));
      itemCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292764032)));
      Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996)));
      lineId = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292813052)));
      status = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343)));
      conversion = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292202894)));
    } catch (Exception) {}
    if (itemCode.Equals(string.Empty)) {
      GridColumn codeColumn = gridView.Columns[StringResolver.Get(-1292764032)];
      e.Valid = false;
      gridView.SetColumnError(codeColumn, Messages.ItemNotFound);
      System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
      return;
    }
    if (type.Equals(StringResolver.Get(-1292826780))) {
      // Floor comes before Abs, so 2.7 becomes 2 but -2.3 becomes -3 and then 3.
      qty = Math.Floor(qty);
      if (addingRow) {
        decimal baseQty = conversion * qty;
        // The dialog receives the floored quantity times the conversion as the base quantity.
        DetailForm2 dialog = new DetailForm2(itemCode, lineId, null, documentNo, baseQty, userName, status, serialTable, stockSerialTable);
        dialog.SetSearchText(warehouseCombo.Text);
        dialog.ShowDialog();
      }
    }
    qty = Math.Abs(qty);
    gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198), qty);
    this.UpdateEditState(true);
    if (e.RowHandle < 0) {
      this.colItemCode.OptionsColumn.AllowEdit = true;
    }
    this.addingRow = false;
  }

  /// <summary>
  /// Before a unit change is committed, price and amount are zeroed and the conversion factor is
  /// recalculated for the new unit. The column is taken from the focused column, not from the
  /// event's column.
  /// </summary>
  private void OnCellValueChanging(object sender, CellValueChangedEventArgs e) {
    string itemCode = string.Empty;
    string unit = string.Empty;
    string fieldName = string.Empty;
    decimal zero;
    zero = 0;
    try {
      itemCode = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292764032)));
      fieldName = gridView.FocusedColumn.FieldName;
    } catch (Exception) {}
    if (itemCode.Equals(string.Empty)) {
      return;
    }
    if (fieldName.Equals(StringResolver.Get(-1292763996))) {
      unit = (e.Value).ToString();
      zero = 0;
      gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), zero);
      gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292790349), zero);
      decimal conversion = this.calculator.GetConversion(itemCode, unit, 1);
      gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292202894), conversion);
    }
  }

  /// <summary>
  /// Adds the amount column over rows of costTable whose key column equals the key.
  /// </summary>
  private decimal SumCostByKey(string key) {
    decimal total = 0;
    foreach (DataRow row in this.costTable.Rows) {
      if (DataHelper.ToText(row[StringResolver.Get(-1292233167)]).Equals(key)) {
        total += DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]);
      }
    }
    return total;
  }

  /// <summary>
  /// Validates the item code editor. A code is accepted only while a new row is being added and
  /// when the lookup returns 0 or 1; the item is cached in itemSource, checked for stock with
  /// quantity 1 and baseQty, and the editor value is replaced by the looked-up code.
  /// </summary>
  private void OnValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e) {
    int rowHandle;
    string itemCode = string.Empty;
    string fieldName = string.Empty;
    rowHandle = -1;
    string code = string.Empty;
    int result;
    decimal baseQty = 0;
    string itemId = string.Empty;
    string name = string.Empty;
    string unit = string.Empty;
    string type = string.Empty;
    string category = string.Empty;
    string tax = string.Empty;
    string unitGroup = string.Empty;
    decimal price = 0;
    try {
      fieldName = gridView.FocusedColumn.FieldName;
      rowHandle = gridView.GetSelectedRows()[0];
      gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292789343)).ToString();
      gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
      gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292813052)).ToString();
      // baseQty comes from the column LoadDetails fills with the stored quantity; on a new row the
      // conversion fails and it stays 0.
      baseQty = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292025861)));
    }
    catch (Exception) {}
    if (fieldName.Equals(StringResolver.Get(-1292764032))) {
      try {
        itemCode = e.Value.ToString();
      } catch (Exception) {}
      if (itemCode.Equals(string.Empty)) {
        return;
      }
      itemCode = itemCode.Trim();
      if (!this.addingRow) {
        e.ErrorText = Messages.UseNewRow;
        e.Valid = false;
        return;
      }
      // The lookup is scoped to the selected warehouse before it runs.
      this.detailSource.SetBranch(this.warehouseCombo.EditValue.ToString());
      result = this.detailSource.Lookup(itemCode, pictureEdit, pictureLabel, ref code,
                                        ref itemId, ref name, ref unit, ref price, ref type,
                                        ref category, ref tax, ref unitGroup);

      if (result == 0 || result == 1) {
        this.itemSource.SetItemCode(code);
        this.itemSource.SetItemId(itemId);
        this.itemSource.SetName(name);
        this.itemSource.SetUnit(unit);
        this.itemSource.SetItemType(type);
        this.itemSource.SetPrice(price);
        this.itemSource.SetCategory(category);
        this.itemSource.SetTax(tax);
        this.itemSource.SetUnitGroup(unitGroup);

        // A failed stock check rejects the cell after sending the resolved key sequence.
        if (!this.calculator.CheckStock(this.itemSource.GetItemId(), 1,
                                        this.itemSource.GetUnit(), warehouseCombo.Text,
                                        this.itemSource.GetCategory(), this.mode, baseQty)) {
          System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
          e.Valid = false;
          return;
        }
        if (result == 0) {
          e.Value = code;
          return;
        }
        e.Value = code;
        return;
      }
      if (fieldName.Equals(StringResolver.Get(-1292803198))) {
        if (e.Value != null) {
          if (!this.calculator.CheckStock(this.itemSource.GetItemId(),
                                          System.Convert.ToDecimal(e.Value),
                                          this.itemSource.GetUnit(), warehouseCombo.Text,
                                          this.itemSource.GetCategory(), this.mode, baseQty)) {
            System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
            e.Valid = false;
            return;
          }
        }
      } else {
        // Any lookup result other than 0 or 1 ends here: the editor value is cleared and the cell
        // is rejected with the not-found message.
        System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
        System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
        e.ErrorText = Messages.ItemNotFound;
        e.Value = null;
        e.Valid = false;
      }
    }
  }

  /// <summary>
  /// A negative handle is the grid's new-item row; the first init there sets addingRow, and any
  /// other handle clears it.
  /// </summary>
  private void OnInitNewRow(object sender, InitNewRowEventArgs e) {
    string fieldName = string.Empty;
    fieldName = gridView.FocusedColumn.FieldName;
    if (e.RowHandle < 0) {
      if (!this.addingRow) {
        if (fieldName.Equals(StringResolver.Get(-1292764032))) {
          this.UpdateEditState(false);
        }
        addingRow = true;
        return;
      }
    } else {
      addingRow = false;
    }
  }

  /// <summary>
  /// Updates the clock box once per tick of the 1000 ms timer.
  /// </summary>
  private void OnClockTick(object sender, EventArgs e) {
    clockEdit.Text = DateTime.Now.ToString(StringResolver.Get(-1292800089));
  }

  /// <summary>
  /// A serial mismatch asks whether to continue and cancels the close on No. In New or Edit mode
  /// the user is asked to save: Yes saves and cancels the close, Cancel cancels, and No discards,
  /// which for a New document hands the number back through DeleteDocument. The lock is then
  /// released.
  /// </summary>
  private void OnFormClosing(object sender, FormClosingEventArgs e) {
    if (CheckSerialCounts(true) == 1) {
      e.Cancel = true;
      return;
    }
    if (this.mode == DataHelper.EditMode.Edit || this.mode == DataHelper.EditMode.New) {
      DialogResult answer = MessageBox.Show(string.Format(StringResolver.Get(-1292800074), numberEdit.EditValue), AppInfo.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
      if (answer == DialogResult.Yes) {
        string message = string.Empty;
        this.Save(true, out message);
        // The close is cancelled even after saving; the form is then in View, so a second close
        // skips this prompt.
        e.Cancel = true;
        return;
      } else if (answer == DialogResult.Cancel) {
        e.Cancel = true;
        return;
      } else if (answer == DialogResult.No) {
        if (this.mode == DataHelper.EditMode.New) {
          this.DeleteDocument(false);
        }
      }
    }
    comboBinder.SetLock(documentNo, headerTableName, false, string.Empty, string.Empty);
    DataHelper.SetStatus(Messages.StatusReady);
  }

  private void OnPrintClick(object sender, EventArgs e) {
    DetailDialog dialog = new DetailDialog(documentNo.Trim(), userName);
    dialog.SetReportName(StringResolver.Get(-1291998648));
    dialog.ShowDialog();
  }

  private void OnHeaderChanged(object sender, EventArgs e) {
    MarkEdited();
  }

  private void OnNumberChanged(object sender, EventArgs e) {
    MarkEdited();
  }

  private void OnDateChanged(object sender, EventArgs e) {
    MarkEdited();
  }

  private void OnBranchChanged(object sender, EventArgs e) {
    MarkEdited();
  }

  private void OnNoteChanged(object sender, EventArgs e) {
    MarkEdited();
  }

  /// <summary>
  /// Stock serials are reloaded for the newly selected warehouse before the document is marked
  /// edited.
  /// </summary>
  private void OnWarehouseChanged(object sender, EventArgs e) {
    LoadStockSerials(null);
    MarkEdited();
  }

  private void OnAccountChanged(object sender, EventArgs e) {
    MarkEdited();
  }

  /// <summary>
  /// Form-level shortcuts that work while KeyPreview is on. F9 is New, F11 Save, F12 Delete, Ctrl+P
  /// Print and Ctrl+End Exit; PageDown toggles focus between the grid and the delete-row button,
  /// and PageUp returns to the number box. Each action key is honoured only when its button is
  /// enabled.
  /// </summary>
  private void OnFormKeyDown(object sender, KeyEventArgs e) {
    if (e.KeyCode == Keys.Return) {
      System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292820178));
    }
    switch (e.KeyCode) {
      case Keys.F9: {
        if (newButton.Enabled) {
          this.OnNewClick(null, null);
        }
        break;
      }
      case Keys.F11: {
        e.Handled = true;
        noteEdit.Focus();
        // Moving focus before the save makes the grid, if focused, raise Leave, so OnGridLeave
        // applies pending totals first.
        if (saveButton.Enabled) {
          this.OnSaveClick(null, null);
        }
        break;
      }
      case Keys.F12: {
        e.Handled = true;
        if (deleteButton.Enabled) {
          this.OnDeleteClick(null, null);
        }
        break;
      }
      case Keys.P: {
        if (e.Control) {
          if (printButton.Enabled) {
            this.OnPrintClick(null, null);
          }
        }
        break;
      }
      case Keys.End: {
        if (e.Control) {
          this.OnExitClick(null, null);
        }
        break;
      }
      case Keys.Next: {
        if (grid.Focused == false) {
          grid.Focus();
        } else {
          deleteRowButton.Focus();
        }
        break;
      }
      case Keys.Prior: {
        numberEdit.Focus();
        break;
      }
    }
  }

  /// <summary>
  /// The Delete key removes the selected line; other keys go to the form handler, which is needed
  /// because KeyPreview is off while the grid has focus.
  /// </summary>
  private void OnGridKeyDown(object sender, KeyEventArgs e) {
    if (e.KeyCode == Keys.Delete) {
      this.OnDeleteRowClick(null, null);
    } else {
      this.OnFormKeyDown(sender, e);
    }
  }

  private void OnNumberEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(Messages.HintNumber);
  }

  private void OnDateEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(Messages.HintDate);
  }

  /// <summary>
  /// KeyPreview is turned off inside the grid and restored in OnGridLeave, so grid keys reach the
  /// form only through OnGridKeyDown.
  /// </summary>
  private void OnGridEnter(object sender, EventArgs e) {
    this.KeyPreview = false;
    DataHelper.SetStatus(Messages.HintGrid);
  }

  private void OnRemarkEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(Messages.HintNote);
  }

  private void OnFieldEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(Messages.HintField);
  }

  private void OnDeleteRowEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(Messages.HintField);
  }

  private void OnSerialEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(Messages.HintField);
  }

  private void OnOtherFieldEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(Messages.HintField);
  }

  /// <summary>
  /// The account list is refilled on every entry with the same access-mode rule as ClearScreen.
  /// </summary>
  private void OnAccountEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(Messages.HintField);
    if (AppSettings.AccountAccess == AppSettings.AccessMode.Basic || AppSettings.AccountAccess == AppSettings.AccessMode.Off) {
      options.FillAccounts(accountLookup, string.Empty, true, false);
    } else {
      options.FillAccounts(accountLookup, string.Empty, true, true);
    }
  }

  private void OnNewEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(string.Empty);
  }

  private void OnSaveEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(string.Empty);
  }

  private void OnDeleteEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(string.Empty);
  }

  private void OnPrintEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(string.Empty);
  }

  private void OnExitEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(string.Empty);
  }

  private void OnNoteEnter(object sender, EventArgs e) {
    DataHelper.SetStatus(Messages.HintNote);
  }

  private void OnRowUpdated(object sender, RowObjectEventArgs e) {
    UpdateTotals();
  }

  /// <summary>
  /// Suppresses the grid's own handling of an invalid row; feedback comes from the column error set
  /// in OnValidateRow.
  /// </summary>
  private void OnInvalidRowException(object sender, InvalidRowExceptionEventArgs e) {
    e.ExceptionMode = ExceptionMode.NoAction;
  }

  private void OnViewKeyDown(object sender, KeyEventArgs e) {
  }

  /// <summary>
  /// Restores form-level shortcuts and applies any pending totals.
  /// </summary>
  private void OnGridLeave(object sender, EventArgs e) {
    KeyPreview = true;
    if (gridDirty) {
      UpdateTotals();
      gridDirty = false;
    }
  }

  /// <summary>
  /// Disables the grid's context menus.
  /// </summary>
  private void OnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e) {
    e.Allow = false;
  }

  private void OnNumberLeave(object sender, EventArgs e) {
  }

  /// <summary>
  /// Normalises values as they are shown for editing. Quantities at or below zero become positive,
  /// with zero becoming 1, so -4 becomes 4 and 0 becomes 1. Price and the second named field lose a
  /// negative sign; null and DBNull cells are left alone.
  /// </summary>
  private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e) {
    string fieldName = e.Column.FieldName;
    object value = e.CellValue;
    int rowHandle = e.RowHandle;
    if (value == null) {
      return;
    }
    if (value == DBNull.Value) {
      return;
    }
    if (fieldName.Equals(StringResolver.Get(-1292803198))) {
      decimal qty;
      qty = 0;
      qty = Convert.ToDecimal(value);
      if (qty <= 0) {
        qty = Math.Abs(qty);
        if (qty == 0) {
          qty = 1;
        }
        gridView.SetRowCellValue(rowHandle, fieldName, qty);
      }
    } else if (fieldName.Equals(StringResolver.Get(-1292764141)) || fieldName.Equals(StringResolver.Get(-1292874886))) {
      decimal amount;
      amount = 0;
      amount = Convert.ToDecimal(value);
      if (amount < 0) {
        amount = Math.Abs(amount);
        gridView.SetRowCellValue(rowHandle, fieldName, amount);
      }
    }
  }

  /// <summary>
  /// Only the new-item row, whose handle is negative, allows item code entry.
  /// </summary>
  private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
    if (e.FocusedRowHandle < 0) {
      this.colItemCode.OptionsColumn.AllowEdit = true;
      return;
    }
    colItemCode.OptionsColumn.AllowEdit = false;
  }

  protected override void Dispose(bool disposing) {
    if (disposing && components != null) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Creates the controls, binds grid columns to detailTable field names and attaches every
  /// handler. The grid keeps the new-item row at the bottom, allows multi-select and ignores Tab,
  /// and the clock timer starts enabled at 1000 ms.
  /// </summary>
  private void InitializeComponent() {
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentEntryForm2));
    this.serialButton = new DevExpress.XtraEditors.SimpleButton();
    this.branchEdit = new DevExpress.XtraEditors.TextEdit();
    this.pictureEdit = new DevExpress.XtraEditors.PictureEdit();
    this.deleteRowButton = new DevExpress.XtraEditors.SimpleButton();
    this.levelEdit = new DevExpress.XtraEditors.TextEdit();
    this.clockEdit = new DevExpress.XtraEditors.TextEdit();
    this.dateEdit = new DevExpress.XtraEditors.DateEdit();
    this.numberEdit = new DevExpress.XtraEditors.TextEdit();
    this.grid = new DevExpress.XtraGrid.GridControl();
    this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
    this.colLineId = new DevExpress.XtraGrid.Columns.GridColumn();
    this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
    this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
    this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
    this.colNo = new DevExpress.XtraGrid.Columns.GridColumn();
    this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
    this.itemCodeRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
    this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
    this.colUnitGroup = new DevExpress.XtraGrid.Columns.GridColumn();
    this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
    this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
    this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
    this.qtyRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
    this.colUnit = new DevExpress.XtraGrid.Columns.GridColumn();
    this.unitRepository = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
    this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
    this.priceRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
    this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
    this.amountRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
    this.colConversion = new DevExpress.XtraGrid.Columns.GridColumn();
    this.colUpdateDate = new DevExpress.XtraGrid.Columns.GridColumn();
    this.updateDateRepository = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
    this.colUpdatedBy = new DevExpress.XtraGrid.Columns.GridColumn();
    this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
    this.newButton = new DevExpress.XtraEditors.SimpleButton();
    this.printButton = new DevExpress.XtraEditors.SimpleButton();
    this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
    this.exitPanel = new System.Windows.Forms.Panel();
    this.exitButton = new DevExpress.XtraEditors.SimpleButton();
    this.saveButton = new DevExpress.XtraEditors.SimpleButton();
    this.clockTimer = new System.Windows.Forms.Timer(this.components);
    this.bottomPanel = new System.Windows.Forms.Panel();
    this.totalPanel = new System.Windows.Forms.Panel();
    this.qtyTotalEdit = new DevExpress.XtraEditors.TextEdit();
    this.qtyTotalLabel = new DevExpress.XtraEditors.LabelControl();
    this.totalEdit = new DevExpress.XtraEditors.TextEdit();
    this.replaceButton = new DevExpress.XtraEditors.SimpleButton();
    this.noticeLabel = new DevExpress.XtraEditors.LabelControl();
    this.noteEdit = new DevExpress.XtraEditors.TextEdit();
    this.noteLabel = new DevExpress.XtraEditors.LabelControl();
    this.headerPanel = new System.Windows.Forms.Panel();
    this.accountLabel = new DevExpress.XtraEditors.LabelControl();
    this.accountLookup = new DevExpress.XtraEditors.LookUpEdit();
    this.warehouseLabel = new DevExpress.XtraEditors.LabelControl();
    this.warehouseCombo = new DevExpress.XtraEditors.ComboBoxEdit();
    this.dateLabel = new DevExpress.XtraEditors.LabelControl();
    this.numberLabel = new DevExpress.XtraEditors.LabelControl();
    this.infoPanel = new System.Windows.Forms.Panel();
    this.branchLabel = new DevExpress.XtraEditors.LabelControl();
    this.levelLabel = new DevExpress.XtraEditors.LabelControl();
    this.clockLabel = new DevExpress.XtraEditors.LabelControl();
    this.picturePanel = new System.Windows.Forms.Panel();
    this.pictureLabel = new DevExpress.XtraEditors.LabelControl();
    this.gridPanel = new System.Windows.Forms.Panel();
    ((System.ComponentModel.ISupportInitialize)(this.branchEdit.Properties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.levelEdit.Properties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.clockEdit.Properties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties.VistaTimeProperties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.numberEdit.Properties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.itemCodeRepository)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.qtyRepository)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.unitRepository)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.priceRepository)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.amountRepository)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.updateDateRepository)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.updateDateRepository.VistaTimeProperties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
    this.buttonPanel.SuspendLayout();
    this.exitPanel.SuspendLayout();
    this.bottomPanel.SuspendLayout();
    this.totalPanel.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.qtyTotalEdit.Properties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.totalEdit.Properties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.noteEdit.Properties)).BeginInit();
    this.headerPanel.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.accountLookup.Properties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.warehouseCombo.Properties)).BeginInit();
    this.infoPanel.SuspendLayout();
    this.picturePanel.SuspendLayout();
    this.gridPanel.SuspendLayout();
    this.SuspendLayout();
    // 
    // serialButton
    // 
    this.serialButton.Location = new System.Drawing.Point(90, 6);
    this.serialButton.Name = StringResolver.Get(-1292191360);
    this.serialButton.Size = new System.Drawing.Size(81, 23);
    this.serialButton.TabIndex = 1;
    this.serialButton.TabStop = false;
    this.serialButton.Text = StringResolver.Get(-1292576022);
    this.serialButton.Click += new System.EventHandler(this.OnSerialClick);
    this.serialButton.Enter += new System.EventHandler(this.OnSerialEnter);
    // 
    // branchEdit
    // 
    this.branchEdit.Enabled = false;
    this.branchEdit.Location = new System.Drawing.Point(55, 55);
    this.branchEdit.Name = StringResolver.Get(-1292800899);
    this.branchEdit.Size = new System.Drawing.Size(63, 20);
    this.branchEdit.TabIndex = 1;
    // 
    // pictureEdit
    // 
    this.pictureEdit.Location = new System.Drawing.Point(6, 6);
    this.pictureEdit.Name = StringResolver.Get(-1292654996);
    this.pictureEdit.Properties.NullText = StringResolver.Get(-1292654978);
    this.pictureEdit.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopLeft;
    this.pictureEdit.Properties.ReadOnly = true;
    this.pictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
    this.pictureEdit.Size = new System.Drawing.Size(115, 104);
    this.pictureEdit.TabIndex = 0;
    // 
    // deleteRowButton
    // 
    this.deleteRowButton.Location = new System.Drawing.Point(5, 6);
    this.deleteRowButton.Name = StringResolver.Get(-1292794851);
    this.deleteRowButton.Size = new System.Drawing.Size(81, 23);
    this.deleteRowButton.TabIndex = 0;
    this.deleteRowButton.TabStop = false;
    this.deleteRowButton.Text = StringResolver.Get(-1292794826);
    this.deleteRowButton.Click += new System.EventHandler(this.OnDeleteRowClick);
    this.deleteRowButton.Enter += new System.EventHandler(this.OnDeleteRowEnter);
    // 
    // levelEdit
    // 
    this.levelEdit.Enabled = false;
    this.levelEdit.Location = new System.Drawing.Point(55, 32);
    this.levelEdit.Name = StringResolver.Get(-1292800983);
    this.levelEdit.Size = new System.Drawing.Size(63, 20);
    this.levelEdit.TabIndex = 22;
    // 
    // clockEdit
    // 
    this.clockEdit.Enabled = false;
    this.clockEdit.Location = new System.Drawing.Point(55, 9);
    this.clockEdit.Name = StringResolver.Get(-1292800963);
    this.clockEdit.Size = new System.Drawing.Size(63, 20);
    this.clockEdit.TabIndex = 21;
    // 
    // dateEdit
    // 
    this.dateEdit.EditValue = null;
    this.dateEdit.Location = new System.Drawing.Point(82, 32);
    this.dateEdit.Name = StringResolver.Get(-1292800576);
    this.dateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
          new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.dateEdit.Properties.ValidateOnEnterKey = true;
    this.dateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
          new DevExpress.XtraEditors.Controls.EditorButton()});
    this.dateEdit.Size = new System.Drawing.Size(129, 20);
    this.dateEdit.TabIndex = 2;
    this.dateEdit.EditValueChanged += new System.EventHandler(this.OnDateChanged);
    this.dateEdit.Enter += new System.EventHandler(this.OnDateEnter);
    // 
    // numberEdit
    // 
    this.numberEdit.Location = new System.Drawing.Point(82, 9);
    this.numberEdit.Name = StringResolver.Get(-1292800560);
    this.numberEdit.Properties.MaxLength = 46;
    this.numberEdit.Properties.ValidateOnEnterKey = true;
    this.numberEdit.Size = new System.Drawing.Size(129, 20);
    this.numberEdit.TabIndex = 0;
    this.numberEdit.EditValueChanged += new System.EventHandler(this.OnNumberChanged);
    this.numberEdit.Enter += new System.EventHandler(this.OnNumberEnter);
    this.numberEdit.Leave += new System.EventHandler(this.OnNumberLeave);
    // 
    // grid
    // 
    this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
    this.grid.Location = new System.Drawing.Point(0, 0);
    this.grid.MainView = this.gridView;
    this.grid.Name = StringResolver.Get(-1292807545);
    this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
          this.qtyRepository,
          this.unitRepository,
          this.itemCodeRepository,
          this.priceRepository,
          this.amountRepository,
          this.updateDateRepository});
    this.grid.Size = new System.Drawing.Size(706, 236);
    this.grid.TabIndex = 1;
    this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
          this.gridView});
    this.grid.Enter += new System.EventHandler(this.OnGridEnter);
    this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
    this.grid.Leave += new System.EventHandler(this.OnGridLeave);
    // 
    // gridView
    // 
    this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
          this.colLineId,
          this.colStatus,
          this.colCategory,
          this.colType,
          this.colNo,
          this.colItemCode,
          this.colName,
          this.colUnitGroup,
          this.colRemark,
          this.colTax,
          this.colQty,
          this.colUnit,
          this.colPrice,
          this.colAmount,
          this.colConversion,
          this.colUpdateDate,
          this.colUpdatedBy});
    this.gridView.GridControl = this.grid;
    this.gridView.Name = StringResolver.Get(-1292807544);
    this.gridView.OptionsNavigation.AutoMoveRowFocus = false;
    this.gridView.OptionsNavigation.UseTabKey = false;
    this.gridView.OptionsSelection.MultiSelect = true;
    this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
    this.gridView.OptionsView.ShowGroupPanel = false;
    this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnCustomRowCellEdit);
    this.gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.OnPopupMenuShowing);
    this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
    this.gridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.OnInitNewRow);
    this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
    this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChanged);
    this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChanging);
    this.gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.OnInvalidRowException);
    this.gridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnValidateRow);
    this.gridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.OnRowUpdated);
    this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnViewKeyDown);
    this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnValidatingEditor);
    // 
    // colLineId
    // 
    this.colLineId.Caption = StringResolver.Get(-1292794530);
    this.colLineId.FieldName = StringResolver.Get(-1292813052);
    this.colLineId.Name = StringResolver.Get(-1292794514);
    this.colLineId.Width = 32;
    // 
    // colStatus
    // 
    this.colStatus.Caption = StringResolver.Get(-1292794500);
    this.colStatus.FieldName = StringResolver.Get(-1292789343);
    this.colStatus.Name = StringResolver.Get(-1292794609);
    this.colStatus.Width = 30;
    // 
    // colCategory
    // 
    this.colCategory.Caption = StringResolver.Get(-1292819850);
    this.colCategory.FieldName = StringResolver.Get(-1292819850);
    this.colCategory.Name = StringResolver.Get(-1292191469);
    // 
    // colType
    // 
    this.colType.Caption = StringResolver.Get(-1292658103);
    this.colType.FieldName = StringResolver.Get(-1292658103);
    this.colType.Name = StringResolver.Get(-1292191485);
    // 
    // colNo
    // 
    this.colNo.AppearanceHeader.Options.UseTextOptions = true;
    this.colNo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    this.colNo.Caption = StringResolver.Get(-1292794593);
    this.colNo.FieldName = StringResolver.Get(-1292803230);
    this.colNo.Name = StringResolver.Get(-1292794588);
    this.colNo.OptionsColumn.AllowEdit = false;
    this.colNo.OptionsColumn.AllowFocus = false;
    this.colNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.colNo.OptionsColumn.ReadOnly = true;
    this.colNo.OptionsFilter.AllowAutoFilter = false;
    this.colNo.OptionsFilter.AllowFilter = false;
    this.colNo.Visible = true;
    this.colNo.VisibleIndex = 0;
    this.colNo.Width = 20;
    // 
    // colItemCode
    // 
    this.colItemCode.AppearanceHeader.Options.UseTextOptions = true;
    this.colItemCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    this.colItemCode.Caption = StringResolver.Get(-1292886590);
    this.colItemCode.ColumnEdit = this.itemCodeRepository;
    this.colItemCode.FieldName = StringResolver.Get(-1292764032);
    this.colItemCode.Name = StringResolver.Get(-1292886574);
    this.colItemCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.colItemCode.OptionsFilter.AllowAutoFilter = false;
    this.colItemCode.OptionsFilter.AllowFilter = false;
    this.colItemCode.Visible = true;
    this.colItemCode.VisibleIndex = 1;
    this.colItemCode.Width = 65;
    // 
    // itemCodeRepository
    // 
    this.itemCodeRepository.AutoHeight = false;
    this.itemCodeRepository.Name = StringResolver.Get(-1292874846);
    // 
    // colName
    // 
    this.colName.AppearanceHeader.Options.UseTextOptions = true;
    this.colName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    this.colName.Caption = StringResolver.Get(-1292807592);
    this.colName.FieldName = StringResolver.Get(-1292782629);
    this.colName.Name = StringResolver.Get(-1292792039);
    this.colName.OptionsColumn.AllowEdit = false;
    this.colName.OptionsColumn.AllowFocus = false;
    this.colName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.colName.OptionsColumn.ReadOnly = true;
    this.colName.OptionsFilter.AllowAutoFilter = false;
    this.colName.OptionsFilter.AllowFilter = false;
    this.colName.Visible = true;
    this.colName.VisibleIndex = 2;
    this.colName.Width = 161;
    // 
    // colUnitGroup
    // 
    this.colUnitGroup.AppearanceHeader.Options.UseTextOptions = true;
    this.colUnitGroup.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    this.colUnitGroup.Caption = StringResolver.Get(-1292763991);
    this.colUnitGroup.FieldName = StringResolver.Get(-1292764251);
    this.colUnitGroup.Name = StringResolver.Get(-1292886533);
    this.colUnitGroup.OptionsColumn.AllowEdit = false;
    this.colUnitGroup.OptionsColumn.AllowFocus = false;
    this.colUnitGroup.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.colUnitGroup.OptionsFilter.AllowAutoFilter = false;
    this.colUnitGroup.OptionsFilter.AllowFilter = false;
    this.colUnitGroup.Visible = true;
    this.colUnitGroup.VisibleIndex = 3;
    this.colUnitGroup.Width = 59;
    // 
    // colRemark
    // 
    this.colRemark.AppearanceHeader.Options.UseTextOptions = true;
    this.colRemark.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    this.colRemark.Caption = StringResolver.Get(-1292801430);
    this.colRemark.FieldName = StringResolver.Get(-1292219442);
    this.colRemark.Name = StringResolver.Get(-1292718683);
    this.colRemark.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.colRemark.OptionsFilter.AllowAutoFilter = false;
    this.colRemark.OptionsFilter.AllowFilter = false;
    this.colRemark.Visible = true;
    this.colRemark.VisibleIndex = 4;
    this.colRemark.Width = 59;
    // 
    // colTax
    // 
    this.colTax.AppearanceHeader.Options.UseTextOptions = true;
    this.colTax.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    this.colTax.Caption = StringResolver.Get(-1292801657);
    this.colTax.FieldName = StringResolver.Get(-1292825454);
    this.colTax.Name = StringResolver.Get(-1292886697);
    this.colTax.OptionsColumn.AllowEdit = false;
    this.colTax.OptionsColumn.AllowFocus = false;
    this.colTax.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.colTax.OptionsFilter.AllowAutoFilter = false;
    this.colTax.OptionsFilter.AllowFilter = false;
    this.colTax.Visible = true;
    this.colTax.VisibleIndex = 5;
    this.colTax.Width = 45;
    // 
    // colQty
    // 
    this.colQty.AppearanceHeader.Options.UseTextOptions = true;
    this.colQty.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    this.colQty.Caption = StringResolver.Get(-1292803198);
    this.colQty.ColumnEdit = this.qtyRepository;
    this.colQty.FieldName = StringResolver.Get(-1292803198);
    this.colQty.Name = StringResolver.Get(-1292886647);
    this.colQty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.colQty.OptionsFilter.AllowAutoFilter = false;
    this.colQty.OptionsFilter.AllowFilter = false;
    this.colQty.Visible = true;
    this.colQty.VisibleIndex = 6;
    this.colQty.Width = 43;
    // 
    // qtyRepository
    // 
    this.qtyRepository.AutoHeight = false;
    this.qtyRepository.Mask.EditMask = StringResolver.Get(-1292826732);
    this.qtyRepository.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    this.qtyRepository.Name = StringResolver.Get(-1292874832);
    // 
    // colUnit
    // 
    this.colUnit.AppearanceHeader.Options.UseTextOptions = true;
    this.colUnit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    this.colUnit.Caption = StringResolver.Get(-1292763996);
    this.colUnit.ColumnEdit = this.unitRepository;
    this.colUnit.FieldName = StringResolver.Get(-1292763996);
    this.colUnit.Name = StringResolver.Get(-1292886614);
    this.colUnit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.colUnit.OptionsFilter.AllowAutoFilter = false;
    this.colUnit.OptionsFilter.AllowFilter = false;
    this.colUnit.Visible = true;
    this.colUnit.VisibleIndex = 7;
    this.colUnit.Width = 54;
    // 
    // unitRepository
    // 
    this.unitRepository.AutoHeight = false;
    this.unitRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
          new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.unitRepository.Name = StringResolver.Get(-1292874929);
    // 
    // colPrice
    // 
    this.colPrice.AppearanceHeader.Options.UseTextOptions = true;
    this.colPrice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    this.colPrice.Caption = StringResolver.Get(-1292096492);
    this.colPrice.ColumnEdit = this.priceRepository;
    this.colPrice.FieldName = StringResolver.Get(-1292764141);
    this.colPrice.Name = StringResolver.Get(-1292886599);
    this.colPrice.OptionsColumn.AllowEdit = false;
    this.colPrice.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.colPrice.OptionsFilter.AllowAutoFilter = false;
    this.colPrice.OptionsFilter.AllowFilter = false;
    this.colPrice.Visible = true;
    this.colPrice.VisibleIndex = 8;
    this.colPrice.Width = 72;
    // 
    // priceRepository
    // 
    this.priceRepository.AutoHeight = false;
    this.priceRepository.Name = StringResolver.Get(-1292874913);
    // 
    // colAmount
    // 
    this.colAmount.AppearanceHeader.Options.UseTextOptions = true;
    this.colAmount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    this.colAmount.Caption = StringResolver.Get(-1292790349);
    this.colAmount.ColumnEdit = this.amountRepository;
    this.colAmount.FieldName = StringResolver.Get(-1292790349);
    this.colAmount.Name = StringResolver.Get(-1292874968);
    this.colAmount.OptionsColumn.AllowEdit = false;
    this.colAmount.OptionsColumn.AllowFocus = false;
    this.colAmount.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.colAmount.OptionsColumn.ReadOnly = true;
    this.colAmount.OptionsFilter.AllowAutoFilter = false;
    this.colAmount.OptionsFilter.AllowFilter = false;
    this.colAmount.Width = 94;
    // 
    // amountRepository
    // 
    this.amountRepository.AutoHeight = false;
    this.amountRepository.Name = StringResolver.Get(-1291985153);
    // 
    // colConversion
    // 
    this.colConversion.Caption = StringResolver.Get(-1292196189);
    this.colConversion.DisplayFormat.FormatString = StringResolver.Get(-1292826732);
    this.colConversion.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    this.colConversion.FieldName = StringResolver.Get(-1292202894);
    this.colConversion.Name = StringResolver.Get(-1292196162);
    this.colConversion.OptionsColumn.AllowEdit = false;
    this.colConversion.OptionsColumn.ReadOnly = true;
    // 
    // colUpdateDate
    // 
    this.colUpdateDate.AppearanceCell.Options.UseTextOptions = true;
    this.colUpdateDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    this.colUpdateDate.AppearanceHeader.Options.UseTextOptions = true;
    this.colUpdateDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    this.colUpdateDate.Caption = StringResolver.Get(-1292744750);
    this.colUpdateDate.ColumnEdit = this.updateDateRepository;
    this.colUpdateDate.FieldName = StringResolver.Get(-1292744732);
    this.colUpdateDate.Name = StringResolver.Get(-1292196266);
    this.colUpdateDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.colUpdateDate.OptionsFilter.AllowAutoFilter = false;
    this.colUpdateDate.OptionsFilter.AllowFilter = false;
    this.colUpdateDate.Visible = true;
    this.colUpdateDate.VisibleIndex = 9;
    // 
    // updateDateRepository
    // 
    this.updateDateRepository.AutoHeight = false;
    this.updateDateRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
          new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.updateDateRepository.Name = StringResolver.Get(-1292196251);
    this.updateDateRepository.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
          new DevExpress.XtraEditors.Controls.EditorButton()});
    // 
    // colUpdatedBy
    // 
    this.colUpdatedBy.AppearanceHeader.Options.UseTextOptions = true;
    this.colUpdatedBy.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
    this.colUpdatedBy.Caption = StringResolver.Get(-1292744727);
    this.colUpdatedBy.FieldName = StringResolver.Get(-1292660283);
    this.colUpdatedBy.Name = StringResolver.Get(-1292196233);
    this.colUpdatedBy.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
    this.colUpdatedBy.OptionsFilter.AllowAutoFilter = false;
    this.colUpdatedBy.OptionsFilter.AllowFilter = false;
    this.colUpdatedBy.Visible = true;
    this.colUpdatedBy.VisibleIndex = 10;
    // 
    // buttonPanel
    // 
    this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this.buttonPanel.Controls.Add(this.newButton);
    this.buttonPanel.Controls.Add(this.printButton);
    this.buttonPanel.Controls.Add(this.deleteButton);
    this.buttonPanel.Controls.Add(this.exitPanel);
    this.buttonPanel.Controls.Add(this.saveButton);
    this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.buttonPanel.Location = new System.Drawing.Point(0, 36);
    this.buttonPanel.Name = StringResolver.Get(-1292800529);
    this.buttonPanel.Size = new System.Drawing.Size(832, 36);
    this.buttonPanel.TabIndex = 7;
    // 
    // newButton
    // 
    this.newButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292800524))));
    this.newButton.Location = new System.Drawing.Point(7, 6);
    this.newButton.Name = StringResolver.Get(-1292800626);
    this.newButton.Size = new System.Drawing.Size(84, 24);
    this.newButton.TabIndex = 0;
    this.newButton.Text = StringResolver.Get(-1292800610);
    this.newButton.Click += new System.EventHandler(this.OnNewClick);
    this.newButton.Enter += new System.EventHandler(this.OnNewEnter);
    // 
    // printButton
    // 
    this.printButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292806706))));
    this.printButton.Location = new System.Drawing.Point(277, 6);
    this.printButton.Name = StringResolver.Get(-1292806693);
    this.printButton.Size = new System.Drawing.Size(84, 24);
    this.printButton.TabIndex = 3;
    this.printButton.Text = StringResolver.Get(-1292806678);
    this.printButton.Click += new System.EventHandler(this.OnPrintClick);
    this.printButton.Enter += new System.EventHandler(this.OnPrintEnter);
    // 
    // deleteButton
    // 
    this.deleteButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292820174))));
    this.deleteButton.Location = new System.Drawing.Point(187, 6);
    this.deleteButton.Name = StringResolver.Get(-1292825069);
    this.deleteButton.Size = new System.Drawing.Size(84, 24);
    this.deleteButton.TabIndex = 2;
    this.deleteButton.Text = StringResolver.Get(-1292816689);
    this.deleteButton.Click += new System.EventHandler(this.OnDeleteClick);
    this.deleteButton.Enter += new System.EventHandler(this.OnDeleteEnter);
    // 
    // exitPanel
    // 
    this.exitPanel.Controls.Add(this.exitButton);
    this.exitPanel.Dock = System.Windows.Forms.DockStyle.Right;
    this.exitPanel.Location = new System.Drawing.Point(730, 0);
    this.exitPanel.Name = StringResolver.Get(-1292800605);
    this.exitPanel.Size = new System.Drawing.Size(102, 36);
    this.exitPanel.TabIndex = 5;
    // 
    // exitButton
    // 
    this.exitButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292806658))));
    this.exitButton.Location = new System.Drawing.Point(12, 6);
    this.exitButton.Name = StringResolver.Get(-1292806773);
    this.exitButton.Size = new System.Drawing.Size(84, 24);
    this.exitButton.TabIndex = 0;
    this.exitButton.Text = StringResolver.Get(-1292806758);
    this.exitButton.Click += new System.EventHandler(this.OnExitClick);
    this.exitButton.Enter += new System.EventHandler(this.OnExitEnter);
    // 
    // saveButton
    // 
    this.saveButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292816685))));
    this.saveButton.Location = new System.Drawing.Point(97, 6);
    this.saveButton.Name = StringResolver.Get(-1292825510);
    this.saveButton.Size = new System.Drawing.Size(84, 24);
    this.saveButton.TabIndex = 1;
    this.saveButton.Text = StringResolver.Get(-1292825494);
    this.saveButton.Click += new System.EventHandler(this.OnSaveClick);
    this.saveButton.Enter += new System.EventHandler(this.OnSaveEnter);
    // 
    // clockTimer
    // 
    this.clockTimer.Enabled = true;
    this.clockTimer.Interval = 1000;
    this.clockTimer.Tick += new System.EventHandler(this.OnClockTick);
    // 
    // bottomPanel
    // 
    this.bottomPanel.Controls.Add(this.totalPanel);
    this.bottomPanel.Controls.Add(this.replaceButton);
    this.bottomPanel.Controls.Add(this.buttonPanel);
    this.bottomPanel.Controls.Add(this.noticeLabel);
    this.bottomPanel.Controls.Add(this.serialButton);
    this.bottomPanel.Controls.Add(this.deleteRowButton);
    this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.bottomPanel.Location = new System.Drawing.Point(0, 317);
    this.bottomPanel.Name = StringResolver.Get(-1292800674);
    this.bottomPanel.Size = new System.Drawing.Size(832, 72);
    this.bottomPanel.TabIndex = 2;
    // 
    // totalPanel
    // 
    this.totalPanel.Controls.Add(this.qtyTotalEdit);
    this.totalPanel.Controls.Add(this.qtyTotalLabel);
    this.totalPanel.Controls.Add(this.totalEdit);
    this.totalPanel.Dock = System.Windows.Forms.DockStyle.Right;
    this.totalPanel.Location = new System.Drawing.Point(526, 0);
    this.totalPanel.Name = StringResolver.Get(-1292794427);
    this.totalPanel.Size = new System.Drawing.Size(306, 36);
    this.totalPanel.TabIndex = 99;
    // 
    // qtyTotalEdit
    // 
    this.qtyTotalEdit.EditValue = new decimal(new int[] {
          0,
          0,
          0,
          0});
    this.qtyTotalEdit.Enabled = false;
    this.qtyTotalEdit.Location = new System.Drawing.Point(82, 8);
    this.qtyTotalEdit.Name = StringResolver.Get(-1292196849);
    this.qtyTotalEdit.Properties.Appearance.Options.UseTextOptions = true;
    this.qtyTotalEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.qtyTotalEdit.Properties.DisplayFormat.FormatString = StringResolver.Get(-1292826732);
    this.qtyTotalEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    this.qtyTotalEdit.Properties.Mask.EditMask = StringResolver.Get(-1292826732);
    this.qtyTotalEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    this.qtyTotalEdit.Size = new System.Drawing.Size(83, 20);
    this.qtyTotalEdit.TabIndex = 83;
    // 
    // qtyTotalLabel
    // 
    this.qtyTotalLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.qtyTotalLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
    this.qtyTotalLabel.Location = new System.Drawing.Point(14, 11);
    this.qtyTotalLabel.Name = StringResolver.Get(-1292825574);
    this.qtyTotalLabel.Size = new System.Drawing.Size(62, 13);
    this.qtyTotalLabel.TabIndex = 82;
    this.qtyTotalLabel.Text = StringResolver.Get(-1292875342);
    // 
    // totalEdit
    // 
    this.totalEdit.EditValue = new decimal(new int[] {
          0,
          0,
          0,
          0});
    this.totalEdit.Enabled = false;
    this.totalEdit.Location = new System.Drawing.Point(171, 8);
    this.totalEdit.Name = StringResolver.Get(-1292191371);
    this.totalEdit.Properties.Appearance.Options.UseTextOptions = true;
    this.totalEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.totalEdit.Properties.DisplayFormat.FormatString = StringResolver.Get(-1292826732);
    this.totalEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
    this.totalEdit.Properties.Mask.EditMask = StringResolver.Get(-1292826732);
    this.totalEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
    this.totalEdit.Size = new System.Drawing.Size(125, 20);
    this.totalEdit.TabIndex = 7;
    this.totalEdit.Visible = false;
    // 
    // replaceButton
    // 
    this.replaceButton.Location = new System.Drawing.Point(175, 6);
    this.replaceButton.Name = StringResolver.Get(-1292031175);
    this.replaceButton.Size = new System.Drawing.Size(81, 23);
    this.replaceButton.TabIndex = 98;
    this.replaceButton.TabStop = false;
    this.replaceButton.Text = StringResolver.Get(-1292579280);
    this.replaceButton.Visible = false;
    this.replaceButton.Click += new System.EventHandler(this.OnReplaceClick);
    // 
    // noticeLabel
    // 
    this.noticeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
          | System.Windows.Forms.AnchorStyles.Right)));
    this.noticeLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    this.noticeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
    this.noticeLabel.Location = new System.Drawing.Point(177, 4);
    this.noticeLabel.Name = StringResolver.Get(-1292790968);
    this.noticeLabel.Size = new System.Drawing.Size(343, 27);
    this.noticeLabel.TabIndex = 84;
    this.noticeLabel.Text = StringResolver.Get(-1292815795);
    // 
    // noteEdit
    // 
    this.noteEdit.Location = new System.Drawing.Point(326, 9);
    this.noteEdit.Name = StringResolver.Get(-1292794464);
    this.noteEdit.Size = new System.Drawing.Size(189, 20);
    this.noteEdit.TabIndex = 10;
    this.noteEdit.EditValueChanged += new System.EventHandler(this.OnNoteChanged);
    this.noteEdit.Enter += new System.EventHandler(this.OnNoteEnter);
    // 
    // noteLabel
    // 
    this.noteLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.noteLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
    this.noteLabel.Location = new System.Drawing.Point(245, 12);
    this.noteLabel.Name = StringResolver.Get(-1292806978);
    this.noteLabel.Size = new System.Drawing.Size(75, 13);
    this.noteLabel.TabIndex = 60;
    this.noteLabel.Text = StringResolver.Get(-1292800665);
    // 
    // headerPanel
    // 
    this.headerPanel.Controls.Add(this.accountLabel);
    this.headerPanel.Controls.Add(this.accountLookup);
    this.headerPanel.Controls.Add(this.warehouseLabel);
    this.headerPanel.Controls.Add(this.noteEdit);
    this.headerPanel.Controls.Add(this.noteLabel);
    this.headerPanel.Controls.Add(this.warehouseCombo);
    this.headerPanel.Controls.Add(this.dateLabel);
    this.headerPanel.Controls.Add(this.numberLabel);
    this.headerPanel.Controls.Add(this.infoPanel);
    this.headerPanel.Controls.Add(this.numberEdit);
    this.headerPanel.Controls.Add(this.dateEdit);
    this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
    this.headerPanel.Location = new System.Drawing.Point(0, 0);
    this.headerPanel.Name = StringResolver.Get(-1292806738);
    this.headerPanel.Size = new System.Drawing.Size(832, 81);
    this.headerPanel.TabIndex = 0;
    // 
    // accountLabel
    // 
    this.accountLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.accountLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
    this.accountLabel.Location = new System.Drawing.Point(244, 35);
    this.accountLabel.Name = StringResolver.Get(-1292825150);
    this.accountLabel.Size = new System.Drawing.Size(76, 13);
    this.accountLabel.TabIndex = 71;
    this.accountLabel.Text = StringResolver.Get(-1292783461);
    // 
    // accountLookup
    // 
    this.accountLookup.Location = new System.Drawing.Point(326, 32);
    this.accountLookup.Name = StringResolver.Get(-1292807163);
    this.accountLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
          new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.accountLookup.Properties.NullText = string.Empty;
    this.accountLookup.Size = new System.Drawing.Size(126, 20);
    this.accountLookup.TabIndex = 70;
    this.accountLookup.EditValueChanged += new System.EventHandler(this.OnAccountChanged);
    this.accountLookup.Enter += new System.EventHandler(this.OnAccountEnter);
    // 
    // warehouseLabel
    // 
    this.warehouseLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.warehouseLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
    this.warehouseLabel.Location = new System.Drawing.Point(15, 58);
    this.warehouseLabel.Name = StringResolver.Get(-1292816436);
    this.warehouseLabel.Size = new System.Drawing.Size(63, 13);
    this.warehouseLabel.TabIndex = 67;
    this.warehouseLabel.Text = StringResolver.Get(-1292020199);
    // 
    // warehouseCombo
    // 
    this.warehouseCombo.Location = new System.Drawing.Point(82, 55);
    this.warehouseCombo.Name = StringResolver.Get(-1292796937);
    this.warehouseCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
          new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
    this.warehouseCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
    this.warehouseCombo.Properties.ValidateOnEnterKey = true;
    this.warehouseCombo.Size = new System.Drawing.Size(129, 20);
    this.warehouseCombo.TabIndex = 11;
    this.warehouseCombo.SelectedIndexChanged += new System.EventHandler(this.OnWarehouseChanged);
    // 
    // dateLabel
    // 
    this.dateLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.dateLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
    this.dateLabel.Location = new System.Drawing.Point(4, 35);
    this.dateLabel.Name = StringResolver.Get(-1292801200);
    this.dateLabel.Size = new System.Drawing.Size(76, 13);
    this.dateLabel.TabIndex = 56;
    this.dateLabel.Text = StringResolver.Get(-1292801172);
    // 
    // numberLabel
    // 
    this.numberLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.numberLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
    this.numberLabel.Location = new System.Drawing.Point(4, 12);
    this.numberLabel.Name = StringResolver.Get(-1292816831);
    this.numberLabel.Size = new System.Drawing.Size(76, 13);
    this.numberLabel.TabIndex = 55;
    this.numberLabel.Text = StringResolver.Get(-1292801156);
    // 
    // infoPanel
    // 
    this.infoPanel.Controls.Add(this.branchLabel);
    this.infoPanel.Controls.Add(this.levelLabel);
    this.infoPanel.Controls.Add(this.clockLabel);
    this.infoPanel.Controls.Add(this.clockEdit);
    this.infoPanel.Controls.Add(this.levelEdit);
    this.infoPanel.Controls.Add(this.branchEdit);
    this.infoPanel.Dock = System.Windows.Forms.DockStyle.Right;
    this.infoPanel.Location = new System.Drawing.Point(706, 0);
    this.infoPanel.Name = StringResolver.Get(-1292806814);
    this.infoPanel.Size = new System.Drawing.Size(126, 81);
    this.infoPanel.TabIndex = 54;
    // 
    // branchLabel
    // 
    this.branchLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.branchLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
    this.branchLabel.Location = new System.Drawing.Point(4, 58);
    this.branchLabel.Name = StringResolver.Get(-1292816746);
    this.branchLabel.Size = new System.Drawing.Size(47, 13);
    this.branchLabel.TabIndex = 67;
    this.branchLabel.Text = StringResolver.Get(-1292801271);
    // 
    // levelLabel
    // 
    this.levelLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.levelLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
    this.levelLabel.Location = new System.Drawing.Point(0, 35);
    this.levelLabel.Name = StringResolver.Get(-1292801253);
    this.levelLabel.Size = new System.Drawing.Size(51, 13);
    this.levelLabel.TabIndex = 61;
    this.levelLabel.Text = StringResolver.Get(-1292801228);
    // 
    // clockLabel
    // 
    this.clockLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.clockLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
    this.clockLabel.Location = new System.Drawing.Point(0, 12);
    this.clockLabel.Name = StringResolver.Get(-1292801223);
    this.clockLabel.Size = new System.Drawing.Size(51, 13);
    this.clockLabel.TabIndex = 60;
    this.clockLabel.Text = StringResolver.Get(-1292801838);
    // 
    // picturePanel
    // 
    this.picturePanel.Controls.Add(this.pictureLabel);
    this.picturePanel.Controls.Add(this.pictureEdit);
    this.picturePanel.Dock = System.Windows.Forms.DockStyle.Right;
    this.picturePanel.Location = new System.Drawing.Point(706, 81);
    this.picturePanel.Name = StringResolver.Get(-1292655636);
    this.picturePanel.Size = new System.Drawing.Size(126, 236);
    this.picturePanel.TabIndex = 9;
    // 
    // pictureLabel
    // 
    this.pictureLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    this.pictureLabel.Location = new System.Drawing.Point(10, 116);
    this.pictureLabel.Name = StringResolver.Get(-1292201176);
    this.pictureLabel.Size = new System.Drawing.Size(4, 13);
    this.pictureLabel.TabIndex = 37;
    this.pictureLabel.Text = StringResolver.Get(-1292815795);
    // 
    // gridPanel
    // 
    this.gridPanel.Controls.Add(this.grid);
    this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
    this.gridPanel.Location = new System.Drawing.Point(0, 81);
    this.gridPanel.Name = StringResolver.Get(-1292020171);
    this.gridPanel.Size = new System.Drawing.Size(706, 236);
    this.gridPanel.TabIndex = 1;
    // 
    // DocumentEntryForm2
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(832, 389);
    this.Controls.Add(this.gridPanel);
    this.Controls.Add(this.picturePanel);
    this.Controls.Add(this.headerPanel);
    this.Controls.Add(this.bottomPanel);
    this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.Get(-1292825111))));
    this.KeyPreview = true;
    this.Name = StringResolver.Get(-1292096480);
    this.Text = StringResolver.Get(-1292608928);
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
    this.Load += new System.EventHandler(this.OnFormLoad);
    this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyDown);
    ((System.ComponentModel.ISupportInitialize)(this.branchEdit.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.levelEdit.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.clockEdit.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties.VistaTimeProperties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.numberEdit.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.itemCodeRepository)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.qtyRepository)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.unitRepository)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.priceRepository)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.amountRepository)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.updateDateRepository.VistaTimeProperties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.updateDateRepository)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
    this.buttonPanel.ResumeLayout(false);
    this.exitPanel.ResumeLayout(false);
    this.bottomPanel.ResumeLayout(false);
    this.totalPanel.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.qtyTotalEdit.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.totalEdit.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.noteEdit.Properties)).EndInit();
    this.headerPanel.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.accountLookup.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.warehouseCombo.Properties)).EndInit();
    this.infoPanel.ResumeLayout(false);
    this.picturePanel.ResumeLayout(false);
    this.picturePanel.PerformLayout();
    this.gridPanel.ResumeLayout(false);
    this.ResumeLayout(false);

  }

  /// <summary>
  /// Designer-created controls. The FieldName of each grid column must match a detailTable column
  /// for binding and for the GetRowCellValue reads throughout the form.
  /// </summary>
  private DevExpress.XtraEditors.PanelControl buttonPanel;
  private System.Windows.Forms.Panel exitPanel;
  private DevExpress.XtraEditors.SimpleButton deleteButton;
  private DevExpress.XtraEditors.SimpleButton exitButton;
  private DevExpress.XtraEditors.SimpleButton saveButton;
  private DevExpress.XtraGrid.GridControl grid;
  private DevExpress.XtraGrid.Views.Grid.GridView gridView;
  private DevExpress.XtraEditors.DateEdit dateEdit;
  private DevExpress.XtraEditors.TextEdit numberEdit;
  private DevExpress.XtraEditors.TextEdit clockEdit;
  private DevExpress.XtraEditors.TextEdit levelEdit;
  private DevExpress.XtraGrid.Columns.GridColumn colNo;
  private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
  private DevExpress.XtraGrid.Columns.GridColumn colName;
  private DevExpress.XtraGrid.Columns.GridColumn colQty;
  private DevExpress.XtraGrid.Columns.GridColumn colUnit;
  private DevExpress.XtraEditors.SimpleButton printButton;
  private DevExpress.XtraEditors.SimpleButton newButton;
  private DevExpress.XtraEditors.SimpleButton deleteRowButton;
  /// <summary>
  /// Line-id and status columns are bound but not marked Visible; Save's insert, update and repost
  /// choices depend on their values.
  /// </summary>
  private DevExpress.XtraGrid.Columns.GridColumn colLineId;
  private DevExpress.XtraGrid.Columns.GridColumn colStatus;
  private System.Windows.Forms.Timer clockTimer;
  private DevExpress.XtraEditors.PictureEdit pictureEdit;
  private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit qtyRepository;
  private DevExpress.XtraEditors.TextEdit branchEdit;
  private DevExpress.XtraEditors.SimpleButton serialButton;
  private DevExpress.XtraGrid.Columns.GridColumn colType;
  private System.Windows.Forms.Panel bottomPanel;
  private System.Windows.Forms.Panel headerPanel;
  private System.Windows.Forms.Panel picturePanel;
  private DevExpress.XtraEditors.LabelControl pictureLabel;
  private System.Windows.Forms.Panel infoPanel;
  private DevExpress.XtraEditors.LabelControl numberLabel;
  private DevExpress.XtraEditors.LabelControl dateLabel;
  private DevExpress.XtraEditors.LabelControl levelLabel;
  private DevExpress.XtraEditors.LabelControl clockLabel;
  private DevExpress.XtraEditors.LabelControl noteLabel;
  private DevExpress.XtraEditors.TextEdit noteEdit;
  private DevExpress.XtraEditors.LabelControl warehouseLabel;
  private DevExpress.XtraEditors.ComboBoxEdit warehouseCombo;
  private DevExpress.XtraEditors.Repository.RepositoryItemComboBox unitRepository;
  private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit itemCodeRepository;
  private System.Windows.Forms.Panel gridPanel;
  private DevExpress.XtraEditors.SimpleButton replaceButton;
  private DevExpress.XtraGrid.Columns.GridColumn colCategory;
  private DevExpress.XtraEditors.LabelControl accountLabel;
  private DevExpress.XtraEditors.LookUpEdit accountLookup;
  private DevExpress.XtraGrid.Columns.GridColumn colPrice;
  private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit priceRepository;
  private DevExpress.XtraGrid.Columns.GridColumn colAmount;
  private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit amountRepository;
  private System.Windows.Forms.Panel totalPanel;
  private DevExpress.XtraEditors.TextEdit totalEdit;
  private DevExpress.XtraEditors.TextEdit qtyTotalEdit;
  private DevExpress.XtraEditors.LabelControl qtyTotalLabel;
  private DevExpress.XtraEditors.LabelControl branchLabel;
  private DevExpress.XtraGrid.Columns.GridColumn colUnitGroup;
  private DevExpress.XtraGrid.Columns.GridColumn colRemark;
  private DevExpress.XtraEditors.LabelControl noticeLabel;
  private DevExpress.XtraGrid.Columns.GridColumn colTax;
  /// <summary>
  /// Holds the unit conversion factor that CheckSerialCounts, the serial dialog and OnValidateRow
  /// multiply the quantity by.
  /// </summary>
  private DevExpress.XtraGrid.Columns.GridColumn colConversion;
  private DevExpress.XtraGrid.Columns.GridColumn colUpdateDate;
  private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit updateDateRepository;
  private DevExpress.XtraGrid.Columns.GridColumn colUpdatedBy;
}
