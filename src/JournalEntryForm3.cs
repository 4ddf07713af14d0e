/*
 * Edits one document, a header record plus a grid of detail rows, for the module code given to the
 * constructor. The editMode field steers the form: SetFormState turns it into button and read-only
 * settings, and field handlers call MarkChanged to move a saved (Change) form back to Modify. Rows
 * live in itemTable, which is bound to the grid and filled from stored rows by LoadItems or from
 * the refer lookup value over a date period by LoadReferItems, while CalculateTotals keeps the
 * total, debit and credit boxes in step. SaveData and DeleteData queue the document's inserts,
 * updates and deletes in one BatchWriter and commit them together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// Two constructors pick the start state: with one argument the form opens empty in Addnew, and
/// with two it opens the given code in Modify. The Load handler acts on that mode, and the Shown
/// event then enables the row-reloading handlers through isShown.
/// </summary>
public sealed class JournalEntryForm3 : DevExpress.XtraEditors.XtraForm {
    /// <summary>
    /// The helper objects are created once per form in each constructor, and several of them take
    /// AppContext.CurrentUser.
    /// </summary>
    private DataAccess dataAccess;
    private ComboBinder comboBinder;
    private DefaultOptions defaultOptions;
    private CodeTracker codeTracker;
    private PriceCalculator priceCalculator;
    private DocumentValidator documentValidator;
    /// <summary>
    /// The in-memory rows bound to the grid. CreateItemTable swaps in a whole new table, while
    /// LoadReferItems clears the current one in place.
    /// </summary>
    private DataTable itemTable;
    /// <summary>
    /// Running row number for the keys that LoadReferItems builds; it is reset to zero there and by
    /// CreateItemTable.
    /// </summary>
    private int rowCounter;
    /// <summary>
    /// False until the Shown event. The refer and period handlers reload rows only when it is true,
    /// so values set during Load do not start a reload.
    /// </summary>
    private bool isShown;
    /// <summary>
    /// Holds the current-month defaults from ClearForm; LoadReferItems replaces both values from
    /// the period editors before passing them to its query.
    /// </summary>
    private DateTime periodStart;
    private DateTime periodEnd;
    /// <summary>
    /// Four values are used. Addnew is a document not yet stored, Modify a stored document being
    /// edited, and Change a stored document just loaded or saved. AddBack is the cleared, read-only
    /// state after a delete, a cancel or a missing stored header.
    /// </summary>
    private DataHelper.EditMode editMode;
    private AccessChecker accessChecker;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.PanelControl panelButtons;
    private System.Windows.Forms.Panel panelClose;
    private DevExpress.XtraEditors.SimpleButton btnDelete;
    private DevExpress.XtraEditors.SimpleButton btnClose;
    private DevExpress.XtraEditors.SimpleButton btnSave;
    private DevExpress.XtraGrid.GridControl gridItems;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewItems;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
    private DevExpress.XtraEditors.DateEdit dateEntry;
    private DevExpress.XtraEditors.TextEdit txtCode;
    private DevExpress.XtraEditors.TextEdit txtTime;
    private DevExpress.XtraEditors.TextEdit txtUser;
    private DevExpress.XtraEditors.TextEdit txtTotal;
    private DevExpress.XtraEditors.LabelControl lblTotal;
    private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
    private DevExpress.XtraGrid.Columns.GridColumn colOrderPrice;
    private DevExpress.XtraGrid.Columns.GridColumn colPaid;
    private DevExpress.XtraGrid.Columns.GridColumn colAmount;
    private DevExpress.XtraEditors.SimpleButton btnBrowse;
    private DevExpress.XtraEditors.SimpleButton btnPrint;
    private DevExpress.XtraEditors.SimpleButton btnNew;
    private DevExpress.XtraEditors.MemoEdit memoNote;
    private DevExpress.XtraEditors.SimpleButton btnRemove;
    private DevExpress.XtraGrid.Columns.GridColumn colCode;
    private DevExpress.XtraGrid.Columns.GridColumn colAction;
    private System.Windows.Forms.Timer clockTimer;
    private DevExpress.XtraEditors.TextEdit txtDiscount;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repoPaidEdit;
    private DevExpress.XtraEditors.TextEdit txtStation;
    private DevExpress.XtraEditors.LookUpEdit lookupRefer;
    private System.Windows.Forms.Panel panelBottom;
    private System.Windows.Forms.Panel panelTop;
    private System.Windows.Forms.Panel panelInfo;
    private DevExpress.XtraEditors.LabelControl lblCode;
    private DevExpress.XtraEditors.LabelControl lblRefer;
    private DevExpress.XtraEditors.LabelControl lblDate;
    private DevExpress.XtraEditors.LabelControl lblDiscount;
    private DevExpress.XtraEditors.LabelControl lblStatus;
    private DevExpress.XtraEditors.LabelControl lblUser;
    private DevExpress.XtraEditors.LabelControl lblTime;
    private DevExpress.XtraEditors.LabelControl lblNote;
    private DevExpress.XtraGrid.Columns.GridColumn colAdjust;
    private DevExpress.XtraGrid.Columns.GridColumn colDate;
    private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repoAdjustEdit;
    private DevExpress.XtraGrid.Columns.GridColumn colStatus;
    private DevExpress.XtraEditors.LookUpEdit lookupWarehouse;
    private DevExpress.XtraEditors.LabelControl lblWarehouse;
    private DevExpress.XtraEditors.TextEdit txtStatus;
    private DevExpress.XtraEditors.ComboBoxEdit cboPaymentStatus;
    private DevExpress.XtraEditors.LabelControl lblPaymentStatus;
    private DevExpress.XtraEditors.LabelControl lblRef2;
    private DevExpress.XtraEditors.TextEdit txtRef2;
    private DevExpress.XtraGrid.Columns.GridColumn colPrice;
    private DevExpress.XtraEditors.LabelControl lblBackOrder;
    private DevExpress.XtraEditors.CheckEdit chkBackOrder;
    private DevExpress.XtraEditors.LabelControl lblStation;
    private DevExpress.XtraGrid.Columns.GridColumn colRemark;
    private DevExpress.XtraEditors.DateEdit datePeriodEnd;
    private DevExpress.XtraEditors.DateEdit datePeriodStart;
    private DevExpress.XtraEditors.LabelControl lblPeriodStart;
    private DevExpress.XtraEditors.LabelControl lblPeriodEnd;
    private DevExpress.XtraGrid.Columns.GridColumn colRefer;
    private DevExpress.XtraEditors.SimpleButton btnEditValue;
    private DevExpress.XtraGrid.Columns.GridColumn colDetail;
    private DevExpress.XtraEditors.TextEdit txtDebit;
    private DevExpress.XtraEditors.LabelControl lblDebit;
    private DevExpress.XtraEditors.TextEdit txtCredit;
    private DevExpress.XtraEditors.LabelControl lblCredit;

    /// <summary>
    /// A text value first taken from defaultOptions.aqee in ClearForm. LoadData replaces it from
    /// the stored header and btnEditValue_Click from the editor dialog; it is saved with the header
    /// and passed to defaultOptions.aeyl.
    /// </summary>
    private string extraReference = string.Empty;
    /// <summary>
    /// The header table name. Before a new or renamed code is saved, the code must be absent from
    /// this table and from secondaryTableName; detailTableName holds the rows under their
    /// code-prefixed row keys.
    /// </summary>
    private string headerTableName = StringResolver.sen(-1292891271);
    private string detailTableName = StringResolver.sen(-1292891918);
    private string secondaryTableName = StringResolver.sen(-1292812952);
    /// <summary>
    /// Module code from the constructor. It is written into the header and passed to codeTracker,
    /// the approval calls and every audit record.
    /// </summary>
    private string moduleCode = string.Empty;
    private string currentCode = string.Empty;
    /// <summary>
    /// The refer value as stored when the document was last loaded.
    /// </summary>
    private string loadedRefer = string.Empty;

    /// <summary>
    /// Filled through the out argument of accessChecker.aop on New, on saving a stored document and
    /// on delete. A non-empty value is written to the header, and each AuditLog.Write call passes
    /// it.
    /// </summary>
    public string ApprovalReason = string.Empty;

    /// <summary>
    /// Opens the form for a new document. editMode starts as Addnew and currentCode is empty, so
    /// the Load handler puts the placeholder code into the box instead of loading anything.
    /// </summary>
    public JournalEntryForm3(string pCore) {
        this.InitializeComponent();
        moduleCode = pCore;
        editMode = DataHelper.EditMode.Addnew;
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.accessChecker = new AccessChecker();
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.codeTracker = new CodeTracker(moduleCode);
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.defaultOptions = new DefaultOptions();
        this.documentValidator = new DocumentValidator();
        // SetFormState runs here, before Load, and needs the helper objects created above because
        // its SetReadOnly call queries accessChecker. It also fixes the read-only state that
        // ClearForm later reads for the date box.
        this.SetFormState();
        currentCode = string.Empty;
        isShown = false;
    }

    /// <summary>
    /// Opens a stored document: pReceiving becomes currentCode and editMode is Modify, so the Load
    /// handler calls LoadData with it. LoadData switches to Change when the header is found; if
    /// nothing is found, the form stays in Modify with cleared fields.
    /// </summary>
    public JournalEntryForm3(string pReceiving, string pCore) {
        this.InitializeComponent();
        moduleCode = pCore;
        editMode = DataHelper.EditMode.Modify;
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.accessChecker = new AccessChecker();
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.codeTracker = new CodeTracker(moduleCode);
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.defaultOptions = new DefaultOptions();
        this.documentValidator = new DocumentValidator();
        this.SetFormState();
        currentCode = pReceiving;
        isShown = false;
    }

    /// <summary>
    /// ClearForm runs first in both modes. The default values, lookup lists and an empty item table
    /// therefore exist before the placeholder code is set or stored data is loaded over them.
    /// </summary>
    private void JournalEntryForm3_Load(object sender, EventArgs e) {
        this.ClearForm();
        if (editMode == DataHelper.EditMode.Addnew) {
            this.SetAutoCode();
        } else if (editMode == DataHelper.EditMode.Modify) {
            this.LoadData(currentCode);
        }

        // With multi-currency off, the boxes, labels and grid columns for txtStatus and the rate
        // from comboBinder.GetRate are hidden. Their values are still read and written on save.
        if (!AppSettings.MultiCurrency) {
            this.txtStatus.Visible = false;
            this.txtDiscount.Visible = false;
            this.lblStatus.Visible = false;
            this.lblDiscount.Visible = false;
            colStatus.Visible = false;
            colPrice.Visible = false;
        }
        // set panel
        DataHelper.StyleControl(this.panelButtons);
        DataHelper.StyleControl(this.btnNew);
        DataHelper.StyleControl(this.btnSave);
        DataHelper.StyleControl(this.btnDelete);
        DataHelper.StyleControl(this.btnPrint);
        DataHelper.StyleControl(this.btnClose);
        // set grid
        DataHelper.ApplyGridStyle(this.gridViewItems);
        DataHelper.ApplyColumnStyle(this.colRemark);
        DataHelper.ApplyColumnStyle(this.colItemCode);
        DataHelper.ApplyColumnStyle(this.colRefer);
        DataHelper.ApplyColumnStyle(this.colDate);
        DataHelper.ApplyColumnStyle(this.colDueDate);
        DataHelper.ApplyColumnStyle(this.colStatus);
        DataHelper.ApplyColumnStyle(this.colPrice);
        DataHelper.ApplyColumnStyle(this.colOrderPrice);
        DataHelper.ApplyColumnStyle(this.colPaid);
        DataHelper.ApplyColumnStyle(this.colAmount);
        DataHelper.ApplyColumnStyle(this.colAdjust);
    }

    /// <summary>
    /// Replaces itemTable with a new empty table of fourteen columns: two DateTime, five Decimal
    /// and seven untyped ones, which DataTable makes strings. The same keys serve as the grid
    /// columns' field names and are read by SaveData, CalculateTotals and the cell handlers, so
    /// renaming one key has to be done everywhere it is used.
    /// </summary>
    private void CreateItemTable() {
        itemTable = null;
        itemTable = new System.Data.DataTable(StringResolver.sen(-1292789348));
        itemTable.Columns.Add(StringResolver.sen(-1292813052));
        itemTable.Columns.Add(StringResolver.sen(-1292789343));
        itemTable.Columns.Add(StringResolver.sen(-1292165235));
        itemTable.Columns.Add(StringResolver.sen(-1292819850));
        itemTable.Columns.Add(StringResolver.sen(-1292807496), typeof(System.DateTime));
        itemTable.Columns.Add(StringResolver.sen(-1292203675), typeof(System.DateTime));
        itemTable.Columns.Add(StringResolver.sen(-1292173896));
        itemTable.Columns.Add(StringResolver.sen(-1292812728));
        itemTable.Columns.Add(StringResolver.sen(-1292183216), typeof(System.Decimal));
        itemTable.Columns.Add(StringResolver.sen(-1292511963), typeof(System.Decimal));
        itemTable.Columns.Add(StringResolver.sen(-1292511947), typeof(System.Decimal));
        itemTable.Columns.Add(StringResolver.sen(-1292183198), typeof(System.Decimal));
        itemTable.Columns.Add(StringResolver.sen(-1292512573), typeof(System.Decimal));
        itemTable.Columns.Add(StringResolver.sen(-1292803160));
        // Resetting the counter here means the row keys made by LoadReferItems start again at 1
        // for every new table.
        rowCounter = 0;
    }

    /// <summary>
    /// Maps editMode to the button set and form title, then calls SetReadOnly. In Addnew and
    /// AddBack the delete button gets the refresh image and another caption; pressed in Addnew,
    /// DeleteData gives up the new document without touching the database. Change differs from
    /// Modify only in that Save is disabled.
    /// </summary>
    private void SetFormState() {
        switch (editMode) {
            case DataHelper.EditMode.Addnew:
                this.btnNew.Enabled = false;
                this.btnPrint.Enabled = false;
                this.btnDelete.Enabled = true;
                this.btnSave.Enabled = true;
                // change image
                btnDelete.Image = iResLib.Properties.Resources.refresh_16;

                DataHelper.SetFormTitle(this, 1, StringResolver.sen(-1292174006), StringResolver.sen(-1292173981), string.Empty);
                btnDelete.Text = StringResolver.sen(-1292816689);
                SetReadOnly(false);
                break;
            case DataHelper.EditMode.Modify:
                this.btnNew.Enabled = true;
                this.btnPrint.Enabled = true;
                this.btnDelete.Enabled = true;
                this.btnSave.Enabled = true;
                // change image
                btnDelete.Image = iResLib.Properties.Resources.delete;

                DataHelper.SetFormTitle(this, 2, StringResolver.sen(-1292174076), StringResolver.sen(-1292173981), currentCode);
                btnDelete.Text = StringResolver.sen(-1292824910);
                SetReadOnly(false);
                break;
            case DataHelper.EditMode.Change: // When "Save" is pressed
                this.btnNew.Enabled = true;
                this.btnPrint.Enabled = true;
                this.btnDelete.Enabled = true;
                this.btnSave.Enabled = false;
                // change image
                btnDelete.Image = iResLib.Properties.Resources.delete;

                DataHelper.SetFormTitle(this, 2, StringResolver.sen(-1292174076), StringResolver.sen(-1292173981), currentCode);
                btnDelete.Text = StringResolver.sen(-1292824910);
                SetReadOnly(false);
                break;
            // AddBack leaves only New enabled, clears every field through ClearForm and makes the
            // editors read-only. After a delete or cancel, the user therefore has to press New
            // before entering anything.
            case DataHelper.EditMode.AddBack:
                this.btnNew.Enabled = true;
                this.btnPrint.Enabled = false;
                this.btnDelete.Enabled = false;
                this.btnSave.Enabled = false;
                // change image
                btnDelete.Image = iResLib.Properties.Resources.refresh_16;

                DataHelper.SetFormTitle(this, 1, StringResolver.sen(-1292174006), StringResolver.sen(-1292173981), string.Empty);
                this.ClearForm();
                btnDelete.Text = StringResolver.sen(-1292816689);
                SetReadOnly(true);

                DataHelper.SetStatus(Messages.uzj);
                break;
        }
    }

    /// <summary>
    /// Resets every editor, lookup list and the item table to the defaults of an empty document. It
    /// is called from the Load handler, from AddBack in SetFormState and from btnNew_Click. When
    /// btnNew_Click calls it from Change, the resets fire change handlers that can move the form to
    /// Modify; btnNew_Click sets Addnew right afterwards.
    /// </summary>
    private void ClearForm() {
        this.extraReference = this.defaultOptions.aqee(StringResolver.sen(-1292810751));
        this.txtCode.Text = string.Empty;
        this.txtStation.EditValue = AppSettings.BranchCode;
        // The date source follows the read-only state set by SetReadOnly: an editable box gets the
        // local clock, and a locked one gets priceCalculator.GetServerTime.
        if (!this.dateEntry.Properties.ReadOnly) {
            this.dateEntry.EditValue = System.DateTime.Now;
        } else {
            this.dateEntry.EditValue = this.priceCalculator.GetServerTime();
        }
        this.txtRef2.EditValue = string.Empty;
        this.lookupRefer.EditValue = string.Empty;
        this.txtStatus.Text = string.Empty;
        this.txtDiscount.EditValue = 0M;
        this.memoNote.Text = string.Empty;
        // Unbinding here and replacing itemTable in CreateItemTable below leaves the grid empty
        // until LoadItems or LoadReferItems binds rows again.
        this.gridItems.DataSource = null;
        this.txtUser.EditValue = AccessChecker.AccessLevel2;
        this.txtTotal.EditValue = 0M;
        this.txtCredit.EditValue = 0M;
        this.txtDebit.EditValue = 0M;
        this.chkBackOrder.Checked = false;
        this.cboPaymentStatus.Enabled = true;
        DataHelper.SetStatus(Messages.uzh);

        // The payment list and the refer lookup are filled again on every clear, not once per
        // form.
        Messages.FillPaymentTypes(this.cboPaymentStatus, StringResolver.sen(-1292609473));
        this.comboBinder.Bind(this.lookupRefer, StringResolver.sen(-1292726721));

        // The warehouse list is bound with different arguments by access mode: Server and
        // Standalone pass an empty string and false, and every other mode passes a resolved string
        // and true. lookupWarehouse_Enter repeats the same binding each time the box is entered.
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Server || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Standalone) {
            this.defaultOptions.aeyl(this.lookupWarehouse, string.Empty, true, false);
        } else {
            this.defaultOptions.aeyl(this.lookupWarehouse, StringResolver.sen(-1292815893), true, true);
        }
        this.lookupWarehouse.EditValue = string.Empty;

        this.CreateItemTable();
        // The box ends up checked for a new document. UpdatePaymentState and LoadData set it again
        // later, from the payment type and from the stored header.
        this.chkBackOrder.Checked = true;
        // The three sum boxes are disabled and, through SetReadOnly, read-only. Their values are
        // written only by code: CalculateTotals, ClearForm and, for the total, LoadData.
        this.txtTotal.Enabled = false;
        this.txtCredit.Enabled = false;
        this.txtDebit.Enabled = false;
        DataHelper.FormatRateEdit(this.txtDiscount);
        DataHelper.FormatAmountEdit(this.txtTotal, true);
        DataHelper.FormatAmountEdit(this.txtCredit, true);
        DataHelper.FormatAmountEdit(this.txtDebit, true);
        DataHelper.FormatAmountItem(this.repoPaidEdit);
        DataHelper.FormatAmountItem(this.repoAdjustEdit);
        DataHelper.FormatAmountColumn(this.colOrderPrice);
        DataHelper.FormatAmountColumn(this.colPaid);
        DataHelper.FormatAmountColumn(this.colAmount);
        DataHelper.FormatAmountColumn(this.colAdjust);
        DataHelper.FormatRateColumn(this.colPrice);
        // Only a new document gets the editable style for the entry date; other modes get the
        // plain style.
        if (editMode == DataHelper.EditMode.Addnew) {
            DataHelper.StyleEditableControl(this.dateEntry);
        } else {
            DataHelper.StyleControl(this.dateEntry);
        }
        DataHelper.StyleControl(this.datePeriodStart);
        DataHelper.StyleControl(this.datePeriodEnd);
        // The default period is the current month. Example: in a 30-day month, start is the 1st at
        // 00:00:00, and the end, one month later minus one millisecond, is the 30th at
        // 23:59:59.999.
        periodStart = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1);
        periodEnd = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1);

        // get the last day of any month: 
        periodEnd = periodStart.AddMonths(1).AddMilliseconds(-1);
        // Once the form has been shown, these assignments raise the period handlers. Those call
        // MarkChanged and LoadReferItems with the refer value, which is empty at this point.
        datePeriodStart.DateTime = periodStart;
        datePeriodEnd.DateTime = periodEnd;
        // A new AppController is made from the current user's connection string and initialized on
        // every clear.
        AppController controller = new AppController(AppContext.CurrentUser.GetConnectionString());
        controller.Initialize();
    }

    /// <summary>
    /// pState true locks the editable fields and disables the row and browse buttons; false opens
    /// them. Some fields ignore pState: the code and date boxes are forced read-only when
    /// accessChecker.aop returns true for their level. The three sum boxes are always read-only,
    /// and txtDiscount and txtStatus are always disabled here.
    /// </summary>
    private void SetReadOnly(bool pState) {
        if (accessChecker.aop(StringResolver.sen(-1292174054), AccessChecker.AccessLevel.coreadd_Add, true)) {
            txtCode.Properties.ReadOnly = true;
        } else {
            txtCode.Properties.ReadOnly = pState;
        }
        if (accessChecker.aop(StringResolver.sen(-1292174054), AccessChecker.AccessLevel.datereceiving_edit, true)) {
            dateEntry.Properties.ReadOnly = true;
        } else {
            dateEntry.Properties.ReadOnly = pState;
        }
        this.datePeriodStart.Properties.ReadOnly = pState;
        this.datePeriodEnd.Properties.ReadOnly = pState;
        this.lookupRefer.Properties.ReadOnly = pState;
        this.lookupWarehouse.Properties.ReadOnly = pState;
        this.txtDiscount.Properties.ReadOnly = pState;
        this.cboPaymentStatus.Properties.ReadOnly = pState;
        // UpdateDiscountState is the only place in this form that enables the box again, and it
        // does so only when txtStatus is neither empty nor the base currency.
        this.txtDiscount.Enabled = false;
        this.txtTotal.Properties.ReadOnly = true;
        this.txtCredit.Properties.ReadOnly = true;
        this.txtDebit.Properties.ReadOnly = true;
        this.memoNote.Properties.ReadOnly = pState;
        this.btnRemove.Enabled = !pState;
        this.btnBrowse.Enabled = !pState;
        txtStatus.Enabled = false;
        this.btnEditValue.Enabled = !pState;
        // This second check decides btnEditValue and replaces the value set just above. A true
        // result from accessChecker.aop for applyform_Canceled disables the button whatever pState
        // is.
        if (accessChecker.aop(StringResolver.sen(-1292202598), AccessChecker.AccessLevel.applyform_Canceled, false)) {
            this.btnEditValue.Enabled = false;
        } else {
            this.btnEditValue.Enabled = !pState;
        }
        // For a stored document the refer, period and payment fields are locked and browsing is
        // off. Changing the refer or period would reload the grid from the referenced source
        // through LoadReferItems.
        if (editMode == DataHelper.EditMode.Modify || editMode == DataHelper.EditMode.Change) {
            this.lookupRefer.Properties.ReadOnly = true;
            this.btnBrowse.Enabled = false;
            this.datePeriodStart.Properties.ReadOnly = true;
            this.datePeriodEnd.Properties.ReadOnly = true;
            this.cboPaymentStatus.Enabled = false;
        }
        // Runs last, so in Terminal and Client modes the value editor button is hidden and
        // disabled whatever the earlier checks decided.
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Terminal || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Client) {
            btnEditValue.Enabled = false;
            btnEditValue.Visible = false;
        }
    }

    /// <summary>
    /// Only Change moves. Any edit to a freshly loaded or saved document turns it into Modify and
    /// re-enables Save, which also makes FormClosing and btnNew_Click treat it as unsaved. Addnew,
    /// Modify and AddBack stay as they are.
    /// </summary>
    private void MarkChanged() {
        if (editMode == DataHelper.EditMode.Change) {
            editMode = DataHelper.EditMode.Modify;
            SetFormState();
        }
    }

    /// <summary>
    /// Looks up every open form by its Name and calls zyn on each match. Any form carrying that
    /// name must be a RefreshableForm4, or the cast throws. The method is called after each
    /// successful save and delete.
    /// </summary>
    private void RefreshBrowseForms() {
        for (int i = 0; i < Application.OpenForms.Count; i++) {
            Form frm = Application.OpenForms[i];
            if (frm.Name.Equals(StringResolver.sen(-1292174028))) {
                ((RefreshableForm4)frm).zyn();
            }
        }
    }

    /// <summary>
    /// Takes the next code from codeTracker and sets it as both the box text and currentCode. The
    /// later comparison of currentCode with the trimmed code then finds them equal, unless the
    /// value has surrounding spaces, so codeTracker.BuildDeleteQuery is not queued.
    /// </summary>
    private void AssignNewCode() {
        this.txtCode.Text = codeTracker.ReadValue();
        currentCode = txtCode.Text;
    }

    /// <summary>
    /// Puts the placeholder text into the code box and into currentCode. SaveData in Addnew swaps
    /// it for a tracker code when the upper-cased box text equals its own placeholder string.
    /// DeleteData writes a code back to codeTracker only when the box text differs from that
    /// string.
    /// </summary>
    private void SetAutoCode() {
        this.txtCode.Text = StringResolver.sen(-1292802568);
        currentCode = txtCode.Text;
    }

    /// <summary>
    /// Recomputes the grand total and the debit and credit sums from the amount column. Rows whose
    /// detail equals either credit-type marker add their absolute amount to credit, and all other rows add
    /// to debit. For example, amounts 100 (debit) and -40 (credit) give total 60, debit 100 and
    /// credit 40.
    /// </summary>
    private void CalculateTotals() {
        decimal amount;
        DataTable table = (DataTable)gridItems.DataSource;
        amount = 0;
        decimal total;
        total = 0;
        decimal debit;
        debit = 0;
        decimal credit;
        credit = 0;

        // With no bound table the method returns before writing anything, so the three boxes keep
        // their previous values and the mode is not touched.
        if (table == null) {
            return;
        }
        foreach (DataRow r in table.Rows) {
            amount = DataHelper.ToDecimal(r[StringResolver.sen(-1292183198)]);
            total += amount;
            string rowDetail = DataHelper.ToText(r[StringResolver.sen(-1292173896)]);
            // The comparison uses the hidden raw detail column, not the converted text shown in
            // the visible column, and it is case-sensitive.
            if (rowDetail.Equals(StringResolver.sen(-1292814144)) || rowDetail.Equals(StringResolver.sen(-1292232875))) {
                credit += Math.Abs(amount);
            } else {
                debit += Math.Abs(amount);
            }
        }
        txtTotal.EditValue = total;
        txtDebit.EditValue = debit;
        txtCredit.EditValue = credit;
        // Every recalculation counts as an edit, so a grid change or row delete on a saved
        // document moves it to Modify. LoadData sets Change again after its own call through
        // LoadItems.
        MarkChanged();
    }

    /// <summary>
    /// Validates the header and rows, then builds one batch and commits it. For a new document the
    /// batch is a header insert plus row inserts. For a stored one it is a header update, deletes
    /// for rows gone from the grid, updates for edited rows and inserts for added rows. Each failed
    /// check shows a message and returns before anything is committed; on success the document is
    /// reloaded and the form goes to Change.
    /// </summary>
    private void SaveData() {
        // Only Modify asks accessChecker.aop for the edit level here. A false result ends the
        // save, and the out argument fills ApprovalReason for the header and audit record.
        if (editMode == DataHelper.EditMode.Modify && accessChecker.aop(StringResolver.sen(-1292174054), AccessChecker.AccessLevel.receiving_edit, true, out ApprovalReason) == false) {
            return;
        }

        AccessChecker2 codeChecker = new AccessChecker2(AppContext.CurrentUser, true);
        // A false result from codeChecker.uwq for the header table and moduleCode ends the save
        // without a message from this method.
        if (codeChecker.uwq(headerTableName, StringResolver.sen(-1292817311), StringResolver.sen(-1292806155), moduleCode) == false) {
            return;
        }

        BatchWriter modifyWriter;
        string message = string.Empty;
        string code;
        BatchWriter insertWriter;
        int result = -1;
        string itemCode;
        int progress;
        string detail;
        string refer;
        DataTable items;
        DateTime entryDate;
        DataTable existing;
        string selectText;
        string rowKey;
        string errorText = string.Empty;
        result = -1;
        itemCode = string.Empty;
        detail = string.Empty;
        refer = string.Empty;
        // The payment combo text read here decides two later steps. The defaultOptions.aeyl entry
        // is queued unless the text equals one resolved string. For a stored document, buy-back
        // entries are queued when the text does equal it and the back-order box is checked.
        selectText = System.Convert.ToString(cboPaymentStatus.Text);

        code = this.txtCode.Text.Trim();

        // Messages.CheckPeriod runs on the entry date before any field check; its errorText is not
        // shown by this method.
        if (!Messages.CheckPeriod(dateEntry.DateTime, true, out errorText)) {
            return;
        }
        if (txtCode.Text.Trim().Equals(string.Empty)) {
            message = StringResolver.sen(-1292802673);
            System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.txtCode.Focus();
            txtCode.EditValue = code;
            return;
        }
        if (dateEntry.EditValue == null) {
            message = StringResolver.sen(-1292802648);
            System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.dateEntry.Focus();
            return;
        }
        if (lookupRefer.Text.Trim().Equals(string.Empty)) {
            message = StringResolver.sen(-1292202667);
            System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.lookupRefer.Focus();
            return;
        }
        // The warehouse needs both a non-empty value and non-empty display text before the save
        // goes on.
        if (((object)lookupWarehouse.EditValue).ToString().Equals(string.Empty)) {
            message = StringResolver.sen(-1292782391);
            System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.lookupWarehouse.Focus();
            return;
        }
        if (lookupWarehouse.Text.Trim().Equals(string.Empty)) {
            message = StringResolver.sen(-1292803440);
            System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.txtStatus.Focus();
            return;
        }
        // At least one row is required; a null grid source and an empty table give the same
        // message.
        items = (DataTable)gridItems.DataSource;
        if (items == null) {
            message = StringResolver.sen(-1292183272);
            System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        if (items.Rows.Count == 0) {
            message = StringResolver.sen(-1292183272);
            System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // The debit sum from CalculateTotals must be above zero. Example: one debit row of 0 and
        // one credit-type row of -50 give debit 0 and credit 50, so the save stops here.
        if (System.Convert.ToDecimal(txtDebit.EditValue) <= 0) {
            message = StringResolver.sen(-1292174646);
            System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        // The refer's owner has to be active according to comboBinder.IsOwnerActive. A stored
        // document is checked only when the refer is not empty and differs from loadedRefer. A new
        // document is checked every time, empty or not.
        if (editMode == DataHelper.EditMode.Modify) {
            if (((object)lookupRefer.EditValue).ToString() != string.Empty) {
                if (loadedRefer != ((object)lookupRefer.EditValue).ToString()) {
                    bool yesno = comboBinder.IsOwnerActive(((object)lookupRefer.EditValue).ToString());
                    message = string.Empty;
                    if (yesno == false) {
                        message = StringResolver.sen(-1292174707) + ((object)lookupRefer.EditValue).ToString() + StringResolver.sen(-1292203314);
                        System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
        } else {
            bool yesno = comboBinder.IsOwnerActive(((object)lookupRefer.EditValue).ToString());
            message = string.Empty;
            if (yesno == false) {
                message = StringResolver.sen(-1292174707) + ((object)lookupRefer.EditValue).ToString() + StringResolver.sen(-1292203314);
                System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
        // Both branches below replace these defaults before using them.
        entryDate = System.DateTime.Now;
        DateTime periodFrom = System.DateTime.Now;
        DateTime periodUntil = System.DateTime.Now;
        progress = 0;
        DataHelper.SetProgress(10);
        if (editMode == DataHelper.EditMode.Addnew) {
            // The placeholder is swapped for a tracker code only at save time, so a new document
            // holds no real code until it is saved.
            if (txtCode.Text.Trim().ToUpper() == StringResolver.sen(-1292803582)) {
                AssignNewCode();
                code = this.txtCode.Text.Trim();
            }
            // The code must be absent from both the header table and secondaryTableName. A count
            // of 1 in either table stops the save and focuses the code box.
            result = dataAccess.Count(headerTableName, StringResolver.sen(-1292813033), code);
            if (result == 1) {
                message = string.Format(StringResolver.sen(-1292803575), code);
                System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtCode.Focus();
                return;
            }
            result = dataAccess.Count(secondaryTableName, StringResolver.sen(-1292813033), code);
            if (result == 1) {
                message = string.Format(StringResolver.sen(-1292803575), code);
                System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtCode.Focus();
                return;
            }
            // An editable date keeps the chosen day but takes the current clock time. Example: the
            // box holds some day at 00:00:00 and the clock reads 14:05:09, so the entry time is
            // that day at 14:05:09. A locked date box uses server time instead.
            if (!dateEntry.Properties.ReadOnly) {
                entryDate = new System.DateTime(dateEntry.DateTime.Year, dateEntry.DateTime.Month, dateEntry.DateTime.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
            } else {
                entryDate = priceCalculator.GetServerTime();
            }
            // Copying field by field down to seconds drops the milliseconds. Example: the default
            // period end of 23:59:59.999 is written as 23:59:59.
            periodFrom = new System.DateTime(datePeriodStart.DateTime.Year, datePeriodStart.DateTime.Month, datePeriodStart.DateTime.Day, datePeriodStart.DateTime.Hour, datePeriodStart.DateTime.Minute, datePeriodStart.DateTime.Second);
            periodUntil = new System.DateTime(datePeriodEnd.DateTime.Year, datePeriodEnd.DateTime.Month, datePeriodEnd.DateTime.Day, datePeriodEnd.DateTime.Hour, datePeriodEnd.DateTime.Minute, datePeriodEnd.DateTime.Second);

            // One writer collects the header, each row, the validator statements, the optional
            // aeyl entry and codeTracker's delete query. Begin and EndStatement bracket each
            // statement, and the batch is sent by Commit below.
            insertWriter = new BatchWriter();
            insertWriter.Begin(BatchWriter.BatchOperation.Insert, headerTableName);

            insertWriter.AddValue(StringResolver.sen(-1292813033), code);
            insertWriter.AddValue(StringResolver.sen(-1292803106), txtStation.EditValue);
            insertWriter.AddValue(StringResolver.sen(-1292807496), entryDate);
            insertWriter.AddValue(StringResolver.sen(-1292819850), moduleCode);
            insertWriter.AddValue(StringResolver.sen(-1292803160), lookupRefer.EditValue);
            insertWriter.AddValue(StringResolver.sen(-1292812728), txtStatus.EditValue);
            insertWriter.AddValue(StringResolver.sen(-1292803073), txtDiscount.EditValue);
            insertWriter.AddValue(StringResolver.sen(-1292188073), txtTotal.EditValue);
            insertWriter.AddValue(StringResolver.sen(-1292188060), lookupWarehouse.EditValue);
            insertWriter.AddValue(StringResolver.sen(-1292188044), Messages.ToPaymentCode(this.cboPaymentStatus.EditValue.ToString()));
            insertWriter.AddValue(StringResolver.sen(-1292883765), txtRef2.Text);
            insertWriter.AddValue(StringResolver.sen(-1292807592), this.memoNote.EditValue.ToString());
            insertWriter.AddValue(StringResolver.sen(-1292803177), txtUser.EditValue);
            insertWriter.AddValue(StringResolver.sen(-1292820357), System.DateTime.Now);
            insertWriter.AddValue(StringResolver.sen(-1292803173), AppSettings.UserName);
            insertWriter.AddValue(StringResolver.sen(-1292511610), chkBackOrder.Checked);
            insertWriter.AddValue(StringResolver.sen(-1292174770), periodFrom);
            insertWriter.AddValue(StringResolver.sen(-1292174756), periodUntil);
            insertWriter.AddValue(StringResolver.sen(-1292174742), extraReference);
            // The approval reason column is written only when accessChecker.aop left a non-empty
            // reason.
            if (!string.IsNullOrEmpty(ApprovalReason)) {
                insertWriter.AddValue(StringResolver.sen(-1292803254), ApprovalReason);
            }
            insertWriter.EndStatement();
            DataHelper.SetProgress(20);
            // Each grid row becomes one detail insert followed by documentValidator.pun with true.
            // Progress moves from 20 towards 80 as rows are queued.
            foreach (DataRow r in items.Rows) {
                itemCode = DataHelper.ToText(r[StringResolver.sen(-1292165235)]);
                detail = DataHelper.ToText(r[StringResolver.sen(-1292173896)]);
                refer = DataHelper.ToText(r[StringResolver.sen(-1292803160)]);
                // The stored row key is the document code followed by the grid key, so rows with
                // the same grid key under different documents get different stored keys. After the
                // reload below, the grid holds these longer keys, which the Modify branch later
                // matches against stored rows.
                string rowCode = code + DataHelper.ToText(r[StringResolver.sen(-1292813052)]);
                insertWriter.Begin(BatchWriter.BatchOperation.Insert, detailTableName);
                insertWriter.AddValue(StringResolver.sen(-1292813052), rowCode);
                insertWriter.AddValue(StringResolver.sen(-1292813033), code);
                insertWriter.AddValue(StringResolver.sen(-1292165235), itemCode);
                // The raw detail text from the hidden column goes under the detail key, not the
                // converted text that the visible column shows under that same key.
                insertWriter.AddValue(StringResolver.sen(-1292819850), detail);
                insertWriter.AddValue(StringResolver.sen(-1292812728), DataHelper.ToText(r[StringResolver.sen(-1292812728)]));
                insertWriter.AddValue(StringResolver.sen(-1292183216), DataHelper.ToDecimal(r[StringResolver.sen(-1292183216)]));
                insertWriter.AddValue(StringResolver.sen(-1292183198), DataHelper.ToDecimal(r[StringResolver.sen(-1292183198)]));
                insertWriter.AddValue(StringResolver.sen(-1292820357), System.DateTime.Now);
                insertWriter.AddValue(StringResolver.sen(-1292803160), refer);
                insertWriter.EndStatement();
                documentValidator.pun(itemCode, detail, refer, true, ref insertWriter);
                progress++;
                DataHelper.UpdateProgress((decimal)items.Rows.Count, progress, 20, 80);
            }
            // Unless the payment text equals the resolved string, defaultOptions.aeyl adds one
            // entry for the whole total to this same batch.
            if (selectText != StringResolver.sen(-1292814192)) {
                defaultOptions.aeyl(code, entryDate, string.Empty, ((object)lookupWarehouse.EditValue).ToString(), extraReference, System.Convert.ToDecimal(txtTotal.EditValue), 0M, memoNote.Text, System.Convert.ToString(txtStation.EditValue), DefaultOptions.aeyf, StringResolver.sen(-1292826724), ref insertWriter);
            }
            // When the user typed a code, currentCode still holds the placeholder, so the two
            // differ and codeTracker.BuildDeleteQuery joins the batch with both values.
            if (!currentCode.Equals(code)) {
                codeTracker.BuildDeleteQuery(currentCode, code, ref insertWriter);
            }
            // Commit returns 0 on success; the writer is dropped after the call whatever the
            // result.
            result = insertWriter.Commit(out errorText);
            insertWriter = null;
            if (result == 0) {
                // Audit logging, the approval record and the reload happen only after a successful
                // commit; they are not part of the batch.
                AuditLog.Write(AuditLog.AuditAction.JournalEntry, moduleCode, StringResolver.sen(-1292174843), string.Empty, code, AuditLog.AuditSource.Add, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, System.Windows.Forms.Application.ProductVersion, ApprovalReason);
                if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Approval) {
                    ConfirmDialog approval = new ConfirmDialog(AppContext.CurrentUser);
                    approval.RecordApproval(moduleCode, editMode, code, code);
                }

                currentCode = code;
                // Reloading replaces the grid with the stored rows, their code-prefixed keys and
                // the loaded-row marker, and it sets Change. The later update pass depends on
                // those keys.
                LoadData(code);
                message = string.Format(StringResolver.sen(-1292803327), code);
                // comboBinder.GetPeriodNotice may add text about the entry date to the success
                // message; an empty result adds nothing.
                string dateNote = comboBinder.GetPeriodNotice(entryDate);
                if (dateNote != string.Empty) {
                    message += dateNote;
                }

                System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                editMode = DataHelper.EditMode.Change;
                SetFormState();

                RefreshBrowseForms();
                DataHelper.SetStatus(Messages.uzk);
                DataHelper.SetProgress(100);
                return;
            }
            // A result of -2 moves the form to Modify, so the next save takes the update branch
            // instead of inserting again.
            if (result == -2) {
                editMode = DataHelper.EditMode.Modify;
            }
            message = string.Format(StringResolver.sen(-1292203743), code);
            DialogLauncher.ShowMessageDialog(message, errorText);
            return;
        }
        // The update branch asks ConfirmDialog for approval first; a No answer ends the save with
        // nothing queued.
        if (editMode == DataHelper.EditMode.Modify) {
            ConfirmDialog confirm = new ConfirmDialog(AppContext.CurrentUser);
            if (confirm.RequestApproval(this, moduleCode, editMode, currentCode) == ConfirmDialog.ApprovalResult.No) {
                return;
            }
            // A stored document cannot be saved under the placeholder code.
            if (txtCode.Text.Trim().ToUpper() == StringResolver.sen(-1292803582)) {
                message = string.Format(StringResolver.sen(-1292803850), code);
                System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtCode.Focus();
                return;
            }
            // If the stored header for currentCode is gone, the form shows a message and falls to
            // AddBack, which clears the fields.
            result = dataAccess.Count(headerTableName, StringResolver.sen(-1292813033), currentCode);
            if (result == 0) {
                message = string.Format(StringResolver.sen(-1292803927), currentCode);
                System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                editMode = DataHelper.EditMode.AddBack;
                SetFormState();
                return;
            }
            // As for a new document, a rename needs the new code to be free in both tables.
            if (!code.Equals(currentCode)) {
                result = dataAccess.Count(headerTableName, StringResolver.sen(-1292813033), code);
                if (result == 1) {
                    message = string.Format(StringResolver.sen(-1292803575), code);
                    System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtCode.Focus();
                    return;
                }
                result = dataAccess.Count(secondaryTableName, StringResolver.sen(-1292813033), code);
                if (result == 1) {
                    message = string.Format(StringResolver.sen(-1292803575), code);
                    System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtCode.Focus();
                    return;
                }
            }

            // Unlike the insert branch, the entry date keeps the time held in the date box, down
            // to seconds.
            entryDate = new System.DateTime(dateEntry.DateTime.Year, dateEntry.DateTime.Month, dateEntry.DateTime.Day, dateEntry.DateTime.Hour, dateEntry.DateTime.Minute, dateEntry.DateTime.Second);
            periodFrom = new System.DateTime(datePeriodStart.DateTime.Year, datePeriodStart.DateTime.Month, datePeriodStart.DateTime.Day, datePeriodStart.DateTime.Hour, datePeriodStart.DateTime.Minute, datePeriodStart.DateTime.Second);
            periodUntil = new System.DateTime(datePeriodEnd.DateTime.Year, datePeriodEnd.DateTime.Month, datePeriodEnd.DateTime.Day, datePeriodEnd.DateTime.Hour, datePeriodEnd.DateTime.Minute, datePeriodEnd.DateTime.Second);

            modifyWriter = new BatchWriter();

            // The header update sets every column to the form values, including the code, and
            // targets the row whose code equals currentCode. A rename therefore changes the stored
            // header in place.
            modifyWriter.Begin(BatchWriter.BatchOperation.Modify, headerTableName);
            modifyWriter.AddValue(StringResolver.sen(-1292813033), code);
            modifyWriter.AddValue(StringResolver.sen(-1292803106), txtStation.EditValue);
            modifyWriter.AddValue(StringResolver.sen(-1292807496), entryDate);
            modifyWriter.AddValue(StringResolver.sen(-1292819850), moduleCode);
            modifyWriter.AddValue(StringResolver.sen(-1292803160), lookupRefer.EditValue);
            modifyWriter.AddValue(StringResolver.sen(-1292812728), txtStatus.EditValue);
            modifyWriter.AddValue(StringResolver.sen(-1292803073), txtDiscount.EditValue);
            modifyWriter.AddValue(StringResolver.sen(-1292188073), txtTotal.EditValue);
            modifyWriter.AddValue(StringResolver.sen(-1292188060), lookupWarehouse.EditValue);
            modifyWriter.AddValue(StringResolver.sen(-1292188044), Messages.ToPaymentCode(this.cboPaymentStatus.EditValue.ToString()));
            modifyWriter.AddValue(StringResolver.sen(-1292883765), txtRef2.Text);
            modifyWriter.AddValue(StringResolver.sen(-1292807592), this.memoNote.EditValue.ToString());
            // The user value goes to another column key than on insert, and the column that the
            // insert writes with AppSettings.UserName is left as stored.
            modifyWriter.AddValue(StringResolver.sen(-1292804050), txtUser.EditValue);
            modifyWriter.AddValue(StringResolver.sen(-1292820357), System.DateTime.Now);
            modifyWriter.AddValue(StringResolver.sen(-1292511610), chkBackOrder.Checked);
            modifyWriter.AddValue(StringResolver.sen(-1292174770), periodFrom);
            modifyWriter.AddValue(StringResolver.sen(-1292174756), periodUntil);
            modifyWriter.AddValue(StringResolver.sen(-1292174742), extraReference);
            if (!string.IsNullOrEmpty(ApprovalReason)) {
                modifyWriter.AddValue(StringResolver.sen(-1292803254), ApprovalReason);
            }
            modifyWriter.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), currentCode, string.Empty);
            modifyWriter.EndStatement();

            DataHelper.SetProgress(20);
            // Reads the stored rows of currentCode before any statement is committed. The result,
            // existing, is used both for the delete pass and to look up the original values of
            // edited rows.
            dataAccess.SetQuery(StringResolver.sen(-1292828500) + detailTableName + StringResolver.sen(-1292794338));
            dataAccess.AddParameter(StringResolver.sen(-1292803658), currentCode);

            existing = null;
            // A positive result means the query failed. The save then ends with the failure
            // message and the header update is never run.
            if (dataAccess.Fill(detailTableName, ref existing, true) > 0) {
                message = string.Format(StringResolver.sen(-1292203743), code);
                DialogLauncher.ShowMessageDialog(message, string.Empty);
                return;
            }
            progress = 0;
            // A stored row whose key no longer appears in the grid gets documentValidator.pun with
            // false, with its detail passed through Messages.vbt, followed by a delete by its key.
            if (existing != null) {
                foreach (DataRow r in existing.Rows) {
                    rowKey = DataHelper.ToText(r[StringResolver.sen(-1292813052)]);
                    if (DataHelper.FindRowIndex(items, StringResolver.sen(-1292813052), rowKey) == -1) {
                        DataHelper.FindRow(existing, StringResolver.sen(-1292813052), rowKey);
                        itemCode = DataHelper.ToText(r[StringResolver.sen(-1292165235)]);
                        detail = Messages.vbt(DataHelper.ToText(r[StringResolver.sen(-1292819850)]));
                        refer = DataHelper.ToText(r[StringResolver.sen(-1292803160)]);
                        documentValidator.pun(itemCode, detail, refer, false, ref modifyWriter);
                        modifyWriter.Begin(BatchWriter.BatchOperation.Delete, detailTableName);
                        modifyWriter.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), rowKey, string.Empty);
                        modifyWriter.EndStatement();
                        progress++;
                        DataHelper.UpdateProgress((decimal)items.Rows.Count, progress, 20, 20);
                    }
                }
            }

            progress = 0;

            // On a rename, every stored row still under the old code is moved to the new code.
            if (!currentCode.Equals(code)) {
                modifyWriter.Begin(BatchWriter.BatchOperation.Modify, detailTableName);
                modifyWriter.AddValue(StringResolver.sen(-1292813033), code);
                modifyWriter.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), currentCode, string.Empty);
                modifyWriter.EndStatement();
            }

            // The action column decides each row's statement. The marker that the cell handler
            // writes on edits gives an update by key, and the other marker, which that handler
            // leaves in place, gives an insert with a code-prefixed key. Rows holding any other
            // value, such as the marker set by LoadItems and LoadReferItems, add nothing.
            foreach (DataRow r in items.Rows) {
                rowKey = DataHelper.ToText(r[StringResolver.sen(-1292813052)]);
                if (DataHelper.ToText(r[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793913))) {
                    // The update writes the grid values and the new code, with the detail taken
                    // from the hidden raw column.
                    modifyWriter.Begin(BatchWriter.BatchOperation.Modify, detailTableName);
                    detail = DataHelper.ToText(r[StringResolver.sen(-1292173896)]);
                    modifyWriter.AddValue(StringResolver.sen(-1292813052), DataHelper.ToText(r[StringResolver.sen(-1292813052)]));
                    modifyWriter.AddValue(StringResolver.sen(-1292813033), code);
                    modifyWriter.AddValue(StringResolver.sen(-1292165235), DataHelper.ToText(r[StringResolver.sen(-1292165235)]));
                    modifyWriter.AddValue(StringResolver.sen(-1292819850), detail);
                    modifyWriter.AddValue(StringResolver.sen(-1292812728), DataHelper.ToText(r[StringResolver.sen(-1292812728)]));
                    modifyWriter.AddValue(StringResolver.sen(-1292183216), DataHelper.ToDecimal(r[StringResolver.sen(-1292183216)]));
                    modifyWriter.AddValue(StringResolver.sen(-1292183198), DataHelper.ToDecimal(r[StringResolver.sen(-1292183198)]));
                    modifyWriter.AddValue(StringResolver.sen(-1292820357), System.DateTime.Now);
                    modifyWriter.AddValue(StringResolver.sen(-1292803160), DataHelper.ToText(r[StringResolver.sen(-1292803160)]));
                    modifyWriter.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), rowKey, string.Empty);
                    modifyWriter.EndStatement();

                    // The item code and detail passed to documentValidator.pun come from the
                    // stored row, while the refer comes from the grid. An edited row must be
                    // present in existing, as existingRow is indexed directly.
                    DataRow existingRow = DataHelper.FindRow(existing, StringResolver.sen(-1292813052), rowKey);
                    itemCode = DataHelper.ToText(existingRow[StringResolver.sen(-1292165235)]);
                    detail = DataHelper.ToText(existingRow[StringResolver.sen(-1292819850)]);
                    refer = DataHelper.ToText(r[StringResolver.sen(-1292803160)]);
                    documentValidator.pun(itemCode, detail, refer, true, ref modifyWriter);
                } else if (DataHelper.ToText(r[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909))) {
                    itemCode = DataHelper.ToText(r[StringResolver.sen(-1292165235)]);
                    detail = DataHelper.ToText(r[StringResolver.sen(-1292173896)]);
                    refer = DataHelper.ToText(r[StringResolver.sen(-1292803160)]);
                    // A row added to a stored document gets the same code-prefixed key form as on
                    // insert.
                    string rowCode = code + DataHelper.ToText(r[StringResolver.sen(-1292813052)]);
                    modifyWriter.Begin(BatchWriter.BatchOperation.Insert, detailTableName);
                    modifyWriter.AddValue(StringResolver.sen(-1292813052), rowCode);
                    modifyWriter.AddValue(StringResolver.sen(-1292813033), code);
                    modifyWriter.AddValue(StringResolver.sen(-1292165235), DataHelper.ToText(r[StringResolver.sen(-1292165235)]));
                    modifyWriter.AddValue(StringResolver.sen(-1292819850), detail);
                    modifyWriter.AddValue(StringResolver.sen(-1292812728), DataHelper.ToText(r[StringResolver.sen(-1292812728)]));
                    modifyWriter.AddValue(StringResolver.sen(-1292183216), DataHelper.ToDecimal(r[StringResolver.sen(-1292183216)]));
                    modifyWriter.AddValue(StringResolver.sen(-1292183198), DataHelper.ToDecimal(r[StringResolver.sen(-1292183198)]));
                    modifyWriter.AddValue(StringResolver.sen(-1292820357), System.DateTime.Now);
                    modifyWriter.AddValue(StringResolver.sen(-1292803160), DataHelper.ToText(r[StringResolver.sen(-1292803160)]));
                    modifyWriter.EndStatement();
                    documentValidator.pun(itemCode, detail, refer, true, ref modifyWriter);
                }
                progress++;
                DataHelper.UpdateProgress((decimal)items.Rows.Count, progress, 20, 80);
            }
            // The side entries of currentCode are deleted, and unless the payment text matches,
            // one aeyl entry is queued again. Those entries are thus rebuilt on every save of a
            // stored document.
            defaultOptions.DeleteJournal(currentCode, ref modifyWriter);
            if (selectText != StringResolver.sen(-1292814192)) {
                defaultOptions.aeyl(code, entryDate, string.Empty, ((object)lookupWarehouse.EditValue).ToString(), extraReference, System.Convert.ToDecimal(txtTotal.EditValue), 0M, memoNote.Text, System.Convert.ToString(txtStation.EditValue), DefaultOptions.aeyf, StringResolver.sen(-1292826724), ref modifyWriter);
            }
            // For the matching payment text with the back-order box checked, AddBuyBackEntries
            // queues one entry per row its query returns. If that query fails, the save ends
            // before the commit.
            if (selectText.Equals(StringResolver.sen(-1292814192)) && chkBackOrder.Checked == true) {
                if (!AddBuyBackEntries(currentCode, memoNote.Text, ref modifyWriter)) {
                    message = string.Format(StringResolver.sen(-1292203743), code);
                    DialogLauncher.ShowMessageDialog(message, string.Empty);
                    return;
                }
            }
            existing = null;
            if (!currentCode.Equals(code)) {
                // On a rename, codeTracker.BuildDeleteQuery is queued with the old and new codes,
                // as in the insert branch.
                codeTracker.BuildDeleteQuery(currentCode, code, ref modifyWriter);
            }
            result = modifyWriter.Commit(out errorText);
            modifyWriter = null;
            if (result == 0) {
                AuditLog.Write(AuditLog.AuditAction.JournalEntry, moduleCode, StringResolver.sen(-1292174802), string.Empty, code, AuditLog.AuditSource.Modify, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, System.Windows.Forms.Application.ProductVersion, ApprovalReason);

                if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Approval) {
                    // RecordApproval receives both the new code and the old currentCode;
                    // currentCode is replaced only on the line after it.
                    confirm.RecordApproval(moduleCode, editMode, code, currentCode);
                }

                currentCode = code;
                LoadData(code);
                message = string.Format(StringResolver.sen(-1292803327), code);
                string dateNote = comboBinder.GetPeriodNotice(entryDate);
                if (dateNote != string.Empty) {
                    message += dateNote;
                }

                System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                editMode = DataHelper.EditMode.Change;
                SetFormState();
                RefreshBrowseForms();
                DataHelper.SetStatus(Messages.uzk);
                DataHelper.SetProgress(100);
                return;
            }
            // On a failed commit the form stays in Modify with the user's edits, so Save can be
            // pressed again.
            message = string.Format(StringResolver.sen(-1292203743), code);
            DialogLauncher.ShowMessageDialog(message, errorText);
        }
    }

    /// <summary>
    /// Runs a query with pReceiving as parameter. For each returned row it queues a
    /// defaultOptions.aeyl entry into pWriter with the row's values read into customer, amount,
    /// reference and dueDate, plus the document note. Returns true whenever the query ran.
    /// </summary>
    private bool AddBuyBackEntries(string pReceiving, string pNote, ref BatchWriter pWriter) {
        dataAccess.SetQuery(StringResolver.sen(-1292174387));
        dataAccess.AddParameter(StringResolver.sen(-1292888939), pReceiving);
        DateTime dueDate;
        string reference, customer;
        DataTable rows = null;
        // A failed query adds no entries and returns false, and the caller ends the save before
        // its batch, which already removes the old entries, is committed.
        if (dataAccess.Fill(detailTableName, ref rows, true) > 0) {
            return false;
        }
        // The due date starts as the entry date. It is then read per row, with the entry date
        // passed to DataHelper.ToDateTime as its second argument.
        dueDate = dateEntry.DateTime;
        decimal amount;
        amount = 0;
        reference = string.Empty;
        customer = string.Empty;
        foreach (DataRow r in rows.Rows) {
            // Each entry gets its own code from defaultOptions.aqee, one call per row inside the
            // loop.
            string newCode = defaultOptions.aqee(StringResolver.sen(-1292810633));
            DataHelper.ToText(r[StringResolver.sen(-1292813625)]);
            customer = DataHelper.ToText(r[StringResolver.sen(-1292523205)]);
            DataHelper.ToText(r[StringResolver.sen(-1292806155)]);
            amount = DataHelper.ToDecimal(r[StringResolver.sen(-1292511523)]);
            reference = DataHelper.ToText(r[StringResolver.sen(-1292883443)]);
            dueDate = DataHelper.ToDateTime(r[StringResolver.sen(-1292188156)], dateEntry.DateTime);
            DataHelper.ToBool(r[StringResolver.sen(-1292511610)]);
            defaultOptions.aeyl(pReceiving, dueDate, string.Empty, customer, newCode, amount, 0M, pNote, reference, DefaultOptions.aeyf, StringResolver.sen(-1292826724), ref pWriter);
        }
        return true;
    }

    /// <summary>
    /// Reads the header of pCore. When a row comes back, it copies the fields into the editors,
    /// stores loadedRefer and currentCode, loads the rows and sets Change. A failed query or no
    /// rows leave the fields and mode as they were.
    /// </summary>
    private void LoadData(string pCore) {
        dataAccess.SetQuery(StringResolver.sen(-1292175222));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), pCore);
        DataTable table = null;
        if (dataAccess.Fill(detailTableName, ref table, true) > 0) {
            return;
        }
        if (table != null && table.Rows.Count > 0) {
            // Setting these editors fires their change handlers, which can move a Change form to
            // Modify and, after Shown, reload rows from the refer source. The steps at the end of
            // this block undo both.
            this.txtCode.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292813033)]);
            this.txtStation.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292803106)]);
            this.dateEntry.EditValue = DataHelper.ToDbValue(table.Rows[0][StringResolver.sen(-1292807496)]);
            // loadedRefer keeps the stored refer, so SaveData can skip the owner check when the
            // refer has not changed.
            this.loadedRefer = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292803160)]);
            this.lookupRefer.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292803160)]);
            this.lookupWarehouse.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292188060)]);
            this.txtStatus.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292812728)]);
            this.txtDiscount.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292803073)]);
            this.txtTotal.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.sen(-1292188073)]);
            // The payment combo is set before chkBackOrder, so the stored check value wins over
            // any value UpdatePaymentState sets when the combo changes.
            this.cboPaymentStatus.EditValue = Messages.ToPaymentName(DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292188044)]));
            this.txtRef2.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292883765)]);
            this.memoNote.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292807592)]);
            this.chkBackOrder.Checked = DataHelper.ToBool(table.Rows[0][StringResolver.sen(-1292511610)]);
            this.datePeriodStart.EditValue = DataHelper.ToDbValue(table.Rows[0][StringResolver.sen(-1292174770)]);
            this.datePeriodEnd.EditValue = DataHelper.ToDbValue(table.Rows[0][StringResolver.sen(-1292174756)]);
            this.extraReference = DataHelper.ToText(table.Rows[0][StringResolver.sen(-1292174742)]);

            this.currentCode = pCore;
            // LoadItems runs after the header fields, so the grid ends with the stored rows even
            // if a period or refer handler reloaded it from the source above. Change is set after
            // it because CalculateTotals inside LoadItems calls MarkChanged.
            LoadItems(pCore);
            this.editMode = DataHelper.EditMode.Change;
            this.SetFormState();
            this.gridViewItems_SelectionChanged(null, null);
        }
    }

    /// <summary>
    /// Builds its query from three resolved parts with pCore as parameter and turns each stored row
    /// into a grid row with the loaded-row marker. A failed query returns before the table is
    /// replaced, leaving the grid as it was; a null result binds an empty table.
    /// </summary>
    private void LoadItems(string pCore) {
        DataTable table;
        string query = string.Empty;
        query = StringResolver.sen(-1292175277);
        query += StringResolver.sen(-1292174911);
        query += StringResolver.sen(-1292175025);
        dataAccess.SetQuery(query);
        dataAccess.AddParameter(StringResolver.sen(-1292803658), pCore);

        table = null;
        if (dataAccess.Fill(detailTableName, ref table, true) > 0) {
            return;
        }
        CreateItemTable();
        if (table != null) {
            for (int i = 0; i < table.Rows.Count; i++) {
                DataRow newRow = itemTable.NewRow();
                newRow[StringResolver.sen(-1292813052)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292813052)]);
                newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                newRow[StringResolver.sen(-1292165235)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292165235)]);
                newRow[StringResolver.sen(-1292807496)] = DataHelper.ToDbValue(table.Rows[i][StringResolver.sen(-1292807496)]);
                // The stored detail goes raw into the hidden column and, through Messages.vbs,
                // into the visible column under the detail key. SaveData writes back the raw one.
                newRow[StringResolver.sen(-1292819850)] = Messages.vbs(DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292819850)]));
                newRow[StringResolver.sen(-1292173896)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292819850)]);
                newRow[StringResolver.sen(-1292812728)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292812728)]);
                newRow[StringResolver.sen(-1292183216)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292183216)]);
                // Amounts are taken with their stored sign, and SaveData writes them signed, so
                // reloaded rows add up in CalculateTotals the same way as before the save.
                newRow[StringResolver.sen(-1292183198)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292183198)]);
                newRow[StringResolver.sen(-1292803160)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292803160)]);
                itemTable.Rows.Add(newRow);
            }
        }
        gridItems.DataSource = itemTable;
        CalculateTotals();
    }

    /// <summary>
    /// Rebuilds the rows for pRefer within the period in the two date editors, replacing everything
    /// in the grid. The grid is unbound first, so on a failed query or null result it stays empty
    /// and the sum boxes keep their previous values.
    /// </summary>
    private void LoadReferItems(string pRefer) {
        DataRow newRow;
        DataTable table;
        string detail;
        decimal amount;
        amount = 0;
        string query, itemCode, rowCode;
        decimal price;
        price = 0;
        query = string.Empty;
        rowCode = string.Empty;
        itemCode = string.Empty;
        rowCounter = 0;
        // Clears itemTable in place, which needs CreateItemTable to have run; ClearForm does this
        // during Load.
        itemTable.Rows.Clear();
        gridItems.DataSource = null;
        // periodStart and periodEnd follow the editors here, replacing the current-month defaults
        // from ClearForm.
        periodStart = datePeriodStart.DateTime;
        periodEnd = datePeriodEnd.DateTime;
        query += StringResolver.sen(-1292175102);
        dataAccess.SetQuery(query);
        dataAccess.AddParameter(StringResolver.sen(-1292790395), pRefer);
        dataAccess.AddParameter(StringResolver.sen(-1292806178), periodStart);
        dataAccess.AddParameter(StringResolver.sen(-1292817932), periodEnd);
        table = null;
        // On failure the method returns with rowCounter at 0 and the grid unbound.
        if (dataAccess.Fill(StringResolver.sen(-1292522817), ref table, true) > 0) {
            return;
        }
        if (table != null) {
            for (int i = 0; i < table.Rows.Count; i++) {
                rowCounter++;
                itemCode = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292813033)]);
                // The key joins a resolved prefix, the station text, the source code, the prefix
                // again and the running counter. Example: with prefix P, station B1 and code A7 on
                // the third row, the key is PB1A7P3. SaveData prefixes it with the document code
                // when it is stored.
                rowCode = StringResolver.sen(-1292815795) + txtStation.Text + itemCode + StringResolver.sen(-1292815795) + rowCounter.ToString();
                price = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292183216)]);
                amount = DataHelper.ToDecimal(table.Rows[i][StringResolver.sen(-1292181278)]);
                detail = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292819850)]);
                newRow = itemTable.NewRow();
                newRow[StringResolver.sen(-1292813052)] = rowCode;
                newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                newRow[StringResolver.sen(-1292165235)] = itemCode;
                newRow[StringResolver.sen(-1292819850)] = Messages.vbs(detail);
                newRow[StringResolver.sen(-1292173896)] = detail;
                newRow[StringResolver.sen(-1292807496)] = DataHelper.ToDbValue(table.Rows[i][StringResolver.sen(-1292807496)]);
                newRow[StringResolver.sen(-1292812728)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292812728)]);
                newRow[StringResolver.sen(-1292183216)] = price;
                // Both credit-type details are stored with a negative amount. CalculateTotals then
                // counts both of them as credit by their absolute value.
                if (detail.Equals(StringResolver.sen(-1292814144)) || detail.Equals(StringResolver.sen(-1292232875))) {
                    amount *= -1;
                }
                newRow[StringResolver.sen(-1292183198)] = amount;
                // The grid refer column is filled from a differently keyed source column, while
                // LoadItems reads it under the refer key.
                newRow[StringResolver.sen(-1292803160)] = DataHelper.ToText(table.Rows[i][StringResolver.sen(-1292181257)]);
                itemTable.Rows.Add(newRow);
            }
            gridItems.DataSource = itemTable;
            CalculateTotals();
        }
    }

    /// <summary>
    /// Enables txtDiscount only when txtStatus has text that is not AppSettings.BaseCurrency; the
    /// comparison is exact and case-sensitive. Example: empty text or the base currency value
    /// disables the box, and any other value enables it.
    /// </summary>
    private void UpdateDiscountState() {
        if (txtStatus.Text.Equals(AppSettings.BaseCurrency)) {
            txtDiscount.Enabled = false;
            return;
        }
        if (txtStatus.Text.Equals(string.Empty)) {
            txtDiscount.Enabled = false;
            return;
        }
        txtDiscount.Enabled = true;
    }

    /// <summary>
    /// Gives up or deletes the current document. In Addnew nothing is written: the typed code, if
    /// it is not the placeholder, is handed back to codeTracker and the form goes to AddBack. For a
    /// stored document, the side entries, validator statements, rows and header are queued in one
    /// batch and committed. pConfirm false, as FormClosing passes it, skips the Yes/No question.
    /// </summary>
    private void DeleteData(bool pConfirm) {
        if (editMode == DataHelper.EditMode.Modify || editMode == DataHelper.EditMode.Change) {
            // Only stored documents check the delete level here; the out argument refills
            // ApprovalReason for the audit record.
            if (accessChecker.aop(StringResolver.sen(-1292174054), AccessChecker.AccessLevel.receiving_delete, true, out ApprovalReason) == false) {
                return;
            }
        }
        string deleteCode;
        BatchWriter writer;
        string message = string.Empty;
        // The delete works on currentCode, the stored code, while the question and codeTracker use
        // the trimmed box text; the two differ after an unsaved rename.
        deleteCode = currentCode;
        string code = txtCode.Text.Trim();
        if (pConfirm) {
            if (editMode == DataHelper.EditMode.Addnew) {
                message = string.Format(StringResolver.sen(-1292190026), code);
            } else if (editMode == DataHelper.EditMode.Modify || editMode == DataHelper.EditMode.Change) {
                message = string.Format(StringResolver.sen(-1292665953), code);
            }
            if (System.Windows.Forms.MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                return;
            }
        }
        DataHelper.SetProgress(0);
        if (editMode == DataHelper.EditMode.Addnew) {
            DataHelper.SetProgress(50);
            // codeTracker.WriteValue gets the box text only when that text is not the placeholder.
            if (txtCode.Text.Trim().ToUpper() != StringResolver.sen(-1292803582)) {
                codeTracker.WriteValue(code);
            }
            editMode = DataHelper.EditMode.AddBack;
            SetFormState();
            DataHelper.SetProgress(100);
            return;
        }
        if (editMode == DataHelper.EditMode.Modify || editMode == DataHelper.EditMode.Change) {
            ConfirmDialog confirm = new ConfirmDialog(AppContext.CurrentUser);
            // Approval is requested with the Delete mode and the stored code; a No answer ends the
            // method without queuing anything.
            if (confirm.RequestApproval(this, moduleCode, DataHelper.EditMode.Delete, deleteCode) == ConfirmDialog.ApprovalResult.No) {
                return;
            }
            string errorText = string.Empty;
            writer = new BatchWriter();
            // Statements are queued in this order: side entries of the code, validator statements
            // for each stored row, then the row delete and the header delete. RestoreItems reads
            // the stored rows now, before any of these statements is committed.
            defaultOptions.DeleteJournal(deleteCode, ref writer);
            RestoreItems(deleteCode, ref writer);
            DataHelper.SetProgress(30);
            writer.Begin(BatchWriter.BatchOperation.Delete, detailTableName);
            writer.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), deleteCode, string.Empty);
            writer.EndStatement();
            DataHelper.SetProgress(60);
            writer.Begin(BatchWriter.BatchOperation.Delete, headerTableName);
            writer.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), deleteCode, string.Empty);
            writer.EndStatement();
            DataHelper.SetProgress(100);
            int result = writer.Commit(out errorText);
            writer = null;
            // After a successful commit, the audit record, approval record, browse refresh and
            // tracker write follow, and AddBack then clears the form. On failure the form stays as
            // it was and shows the error text.
            if (result == 0) {
                AuditLog.Write(AuditLog.AuditAction.JournalEntry, moduleCode, StringResolver.sen(-1292181369), string.Empty, deleteCode, AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, System.Windows.Forms.Application.ProductVersion, ApprovalReason);
                if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Approval) {
                    confirm.RecordApproval(moduleCode, DataHelper.EditMode.Delete, deleteCode, string.Empty);
                }
                RefreshBrowseForms();
                if (txtCode.Text.Trim().ToUpper() != StringResolver.sen(-1292803582)) {
                    codeTracker.WriteValue(code);
                }
                editMode = DataHelper.EditMode.AddBack;
                SetFormState();
                return;
            }
            message = string.Format(StringResolver.sen(-1292325627), deleteCode);
            DialogLauncher.ShowMessageDialog(message, errorText);
        }
    }

    /// <summary>
    /// Reads the stored rows of pCore with the same query as the update pass of SaveData. For each
    /// row it queues documentValidator.pun with false, using the stored item code, detail and
    /// refer.
    /// </summary>
    private void RestoreItems(string pCore, ref BatchWriter pWriter) {
        DataTable table = null;
        string query = string.Empty;
        string itemCode = string.Empty;
        string detail = string.Empty;
        string refer = string.Empty;

        table = null;
        query = StringResolver.sen(-1292828500) + detailTableName + StringResolver.sen(-1292794338);
        dataAccess.SetQuery(query);
        dataAccess.AddParameter(StringResolver.sen(-1292803658), pCore);
        table = null;
        if (dataAccess.Fill(detailTableName, ref table, true) > 0) {
            return;
        }
        if (table == null) {
            return;
        }
        foreach (DataRow r in table.Rows) {
            itemCode = DataHelper.ToText(r[StringResolver.sen(-1292165235)]);
            detail = DataHelper.ToText(r[StringResolver.sen(-1292819850)]);
            refer = DataHelper.ToText(r[StringResolver.sen(-1292803160)]);
            documentValidator.pun(itemCode, detail, refer, false, ref pWriter);
        }
    }

    /// <summary>
    /// When the payment code from Messages.ToPaymentCode equals the resolved string, the second
    /// reference is cleared and disabled, and the back-order box is checked and locked. Any other
    /// payment code enables the reference and unchecks and unlocks the box.
    /// </summary>
    private void UpdatePaymentState() {
        if (Messages.ToPaymentCode(cboPaymentStatus.Text).Equals(StringResolver.sen(-1292523214))) {
            txtRef2.Enabled = false;
            txtRef2.EditValue = string.Empty;
            chkBackOrder.Checked = true;
            chkBackOrder.Properties.ReadOnly = true;
            return;
        }
        txtRef2.Enabled = true;
        chkBackOrder.Checked = false;
        chkBackOrder.Properties.ReadOnly = false;
    }

    /// <summary>
    /// Shows the wait state around SaveData. F11 reaches the save through this handler, while
    /// FormClosing calls SaveData directly.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e) {
        DataHelper.BeginWait();
        SaveData();
        DataHelper.EndWait();
    }

    private void btnNew_Click(object sender, EventArgs e) {
        // The add level is checked first and fills ApprovalReason. A form in Modify or Addnew is
        // refused with a message, so unsaved work has to be saved or given up before New.
        if (!accessChecker.aop(StringResolver.sen(-1292174054), AccessChecker.AccessLevel.receiving_add, true, out ApprovalReason)) {
            return;
        }
        if (editMode == DataHelper.EditMode.Modify || editMode == DataHelper.EditMode.Addnew) {
            System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.sen(-1292800457), txtCode.EditValue), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Question);
            return;
        }
        // ClearForm runs before Addnew is set; see its note on the mode switch during the reset.
        ClearForm();
        editMode = DataHelper.EditMode.Addnew;
        SetFormState();
        SetAutoCode();
    }

    private void btnDelete_Click(object sender, EventArgs e) {
        DataHelper.BeginWait();
        DeleteData(true);
        DataHelper.EndWait();
    }

    private void btnClose_Click(object sender, EventArgs e) {
        this.Close();
    }

    /// <summary>
    /// Works on the first selected row only; if reading it throws, the item code stays empty and
    /// nothing is removed. The row is removed from the grid alone, and SaveData deletes the stored
    /// row when it no longer finds its key.
    /// </summary>
    private void DeleteFocusedRow(object sender, EventArgs e) {
        int rowHandle = -1;
        string itemCode = string.Empty;
        try {
            rowHandle = gridViewItems.GetSelectedRows()[0];
            gridViewItems.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
            itemCode = gridViewItems.GetRowCellValue(rowHandle, StringResolver.sen(-1292165235)).ToString();
        } catch (Exception) {
        }
        if (itemCode.Equals(string.Empty)) {
            return;
        }
        if (System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.sen(-1292189521), itemCode), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
            gridViewItems.DeleteRow(rowHandle);
            CalculateTotals();
        }
    }

    /// <summary>
    /// Removes every selected row after one confirmation. As with the Delete key, stored rows are
    /// only deleted by the next save.
    /// </summary>
    private void btnRemove_Click(object sender, EventArgs e) {
        if (gridViewItems.GetSelectedRows().Length == 0) {
            System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292632852), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
        if (System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.sen(-1292718031)), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
            return;
        }
        gridViewItems.DeleteSelectedRows();
        CalculateTotals();
    }

    private void gridViewItems_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
    }

    /// <summary>
    /// After any cell edit the totals are recalculated. Editing the adjust column marks the row as
    /// edited. Editing the paid column also sets the amount to order price minus the absolute paid
    /// value. Example: order price 250 and paid -100 give an amount of 150. A row already holding
    /// the insert marker keeps it.
    /// </summary>
    private void gridViewItems_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
        object newValue = e.Value;
        decimal paid;
        paid = 0;
        decimal balance;
        balance = 0;
        string action = string.Empty;
        try {
            action = gridViewItems.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
        } catch (Exception) {
        }
        if (e.Column.FieldName.Equals(StringResolver.sen(-1292512573))) {
            if (!action.Equals(StringResolver.sen(-1292793909))) {
                gridViewItems.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
            }
        } else if (e.Column.FieldName.Equals(StringResolver.sen(-1292511947))) {
            decimal orderPrice = Convert.ToDecimal(gridViewItems.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292511963)));
            paid = Math.Abs(Convert.ToDecimal(newValue));
            balance = orderPrice - paid;
            gridViewItems.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292183198), balance);
            if (!action.Equals(StringResolver.sen(-1292793909))) {
                gridViewItems.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
            }
        }
        CalculateTotals();
    }

    /// <summary>
    /// Before a row is accepted, adjust and paid are replaced by their absolute values. Example: an
    /// adjust of -30 is stored as 30.
    /// </summary>
    private void gridViewItems_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e) {
        decimal adjust = Convert.ToDecimal(gridViewItems.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292512573)));
        decimal paid = Convert.ToDecimal(gridViewItems.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292511947)));
        adjust = Math.Abs(adjust);
        paid = Math.Abs(paid);
        gridViewItems.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292512573), adjust);
        gridViewItems.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292511947), paid);
    }

    /// <summary>
    /// Fires once a second, per the timer interval set in InitializeComponent, and shows the local
    /// time in the format from StringResolver.
    /// </summary>
    private void clockTimer_Tick(object sender, EventArgs e) {
        txtTime.Text = DateTime.Now.ToString(StringResolver.sen(-1292800089));
    }

    /// <summary>
    /// Closing with unsaved work, in Modify or Addnew, asks Yes, No or Cancel. Yes saves and
    /// cancels the close whatever the save result, so the user has to close again after the save.
    /// Cancel keeps the form open. No closes, and for a new document first gives it up through
    /// DeleteData without its question.
    /// </summary>
    private void JournalEntryForm3_FormClosing(object sender, FormClosingEventArgs e) {
        if (editMode == DataHelper.EditMode.Modify || editMode == DataHelper.EditMode.Addnew) {
            DialogResult answer = System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.sen(-1292800074), txtCode.EditValue), AppInfo.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes) {
                SaveData();
                e.Cancel = true;
                return;
            }
            if (answer == DialogResult.Cancel) {
                e.Cancel = true;
                return;
            }
            if (answer == DialogResult.No && editMode == DataHelper.EditMode.Addnew) {
                DeleteData(false);
            }
        }
        DataHelper.SetStatus(Messages.uzh);
    }

    private void btnPrint_Click(object sender, EventArgs e) {
        // The report uses currentCode, the stored code, not the box text. Print is enabled only in
        // Modify and Change.
        DetailDialog dialog = new DetailDialog(currentCode, moduleCode);
        dialog.SetReportName(StringResolver.sen(-1292181331));
        dialog.ShowDialog();
    }

    /// <summary>
    /// Each editor change calls MarkChanged, which matters only for a form in Change.
    /// </summary>
    private void txtCode_EditValueChanged(object sender, EventArgs e) {
        MarkChanged();
    }

    private void dateEntry_EditValueChanged(object sender, EventArgs e) {
        MarkChanged();
    }

    /// <summary>
    /// The refer change reloads the rows only after Shown, so values set during Load and LoadData
    /// before the form appears do not replace the grid.
    /// </summary>
    private void lookupRefer_EditValueChanged(object sender, EventArgs e) {
        MarkChanged();
        if (isShown) {
            LoadReferItems(Convert.ToString(lookupRefer.EditValue));
        }
    }

    private void txtDiscount_EditValueChanged(object sender, EventArgs e) {
        // The discount is kept non-negative: a typed -5 becomes 5.
        txtDiscount.EditValue = Math.Abs(Convert.ToDecimal(txtDiscount.EditValue));
        CalculateTotals();
        MarkChanged();
    }

    private void memoNote_EditValueChanged(object sender, EventArgs e) {
        MarkChanged();
    }

    /// <summary>
    /// KeyPreview is on, so the form sees keys before the focused control, and Enter is turned into
    /// the resolved key string through SendKeys. The New, Save, Delete and Print shortcuts act only
    /// when the matching button is enabled, so they follow the same mode rules as the buttons.
    /// </summary>
    private void JournalEntryForm3_KeyDown(object sender, KeyEventArgs e) {
        if (e.KeyCode == Keys.Enter) {
            SendKeys.Send(StringResolver.sen(-1292820178));
        }
        switch (e.KeyCode) {
            case Keys.F9:
                if (this.btnNew.Enabled) {
                    btnNew_Click(null, null);
                }
                break;
            case Keys.F11:
                e.Handled = true;
                // Focus moves to the memo before saving, so the editor being typed in is left
                // first.
                this.memoNote.Focus();
                if (this.btnSave.Enabled) {
                    btnSave_Click(null, null);
                }
                break;
            case Keys.F12:
                e.Handled = true;
                if (this.btnDelete.Enabled) {
                    btnDelete_Click(null, null);
                }
                break;
            case Keys.P:
                if (e.Control && this.btnPrint.Enabled) {
                    btnPrint_Click(null, null);
                }
                break;
            case Keys.End:
                if (e.Control) {
                    btnClose_Click(null, null);
                } else if (this.memoNote.Enabled) {
                    this.memoNote.Focus();
                }
                break;
            // PageDown switches focus between the grid and the memo; PageUp goes to the code box.
            case Keys.PageDown:
                if (!this.gridItems.Focused) {
                    this.gridItems.Focus();
                } else {
                    this.memoNote.Focus();
                }
                break;
            case Keys.PageUp:
                this.txtCode.Focus();
                break;
        }
    }

    /// <summary>
    /// The Delete key removes the focused row after a question; every other key goes through the
    /// form's key handler.
    /// </summary>
    private void gridItems_KeyDown(object sender, KeyEventArgs e) {
        if (e.KeyCode == Keys.Delete) {
            DeleteFocusedRow(null, null);
            return;
        }
        JournalEntryForm3_KeyDown(sender, e);
    }

    /// <summary>
    /// When the picker returns 1, the refer lookup is rebound, set to the chosen value, and the
    /// rows for that value are loaded. Any other result empties the refer.
    /// </summary>
    private void btnBrowse_Click(object sender, EventArgs e) {
        RecordBrowserForm2 browser = new RecordBrowserForm2();
        if (browser.ShowPicker() == 1) {
            comboBinder.Bind(lookupRefer, StringResolver.sen(-1292726721));
            lookupRefer.EditValue = browser.GetSelectedValue();
            LoadReferItems(browser.GetSelectedValue());
            return;
        }
        lookupRefer.EditValue = string.Empty;
    }

    /// <summary>
    /// Entering an editor shows its hint from Messages in the status bar; entering a button clears
    /// it.
    /// </summary>
    private void txtCode_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(Messages.uzl);
    }

    private void dateEntry_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(Messages.uzm);
    }

    private void lookupRefer_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(Messages.uzn);
    }

    private void txtDiscount_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(Messages.uzq);
    }

    private void gridItems_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(Messages.uzx);
    }

    private void memoNote_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(Messages.vaf);
    }

    private void btnRemove_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(Messages.vap);
    }

    private void btnNew_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(string.Empty);
    }

    private void btnSave_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(string.Empty);
    }

    private void btnDelete_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(string.Empty);
    }

    private void btnPrint_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(string.Empty);
    }

    private void btnClose_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(string.Empty);
    }

    /// <summary>
    /// The warehouse sets txtStatus through defaultOptions.aeyo and the rate through
    /// comboBinder.GetRate. The discount box's enabled state and the totals are then updated.
    /// </summary>
    private void lookupWarehouse_EditValueChanged(object sender, EventArgs e) {
        txtStatus.EditValue = defaultOptions.aeyo(Convert.ToString(lookupWarehouse.EditValue));
        txtDiscount.EditValue = comboBinder.GetRate(txtStatus.Text);
        UpdateDiscountState();
        CalculateTotals();
    }

    /// <summary>
    /// UpdatePaymentState runs before MarkChanged.
    /// </summary>
    private void cboPaymentStatus_SelectedIndexChanged(object sender, EventArgs e) {
        UpdatePaymentState();
        MarkChanged();
    }

    /// <summary>
    /// From here on the refer and period handlers reload rows.
    /// </summary>
    private void JournalEntryForm3_Shown(object sender, EventArgs e) {
        isShown = true;
    }

    private void txtRef2_EditValueChanged(object sender, EventArgs e) {
        MarkChanged();
    }

    private void chkBackOrder_CheckedChanged(object sender, EventArgs e) {
        MarkChanged();
    }

    /// <summary>
    /// Rebinds the warehouse list on every entry, with the same access-mode arguments as ClearForm.
    /// </summary>
    private void lookupWarehouse_Enter(object sender, EventArgs e) {
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Server || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Standalone) {
            defaultOptions.aeyl(lookupWarehouse, string.Empty, true, false);
            return;
        }
        defaultOptions.aeyl(lookupWarehouse, StringResolver.sen(-1292815893), true, true);
    }

    /// <summary>
    /// The grid's context menu is suppressed every time it would open.
    /// </summary>
    private void gridViewItems_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e) {
        e.Allow = false;
    }

    private void datePeriodStart_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(Messages.uzm);
    }

    /// <summary>
    /// After Shown, a new period start reloads the rows for the current refer.
    /// </summary>
    private void datePeriodStart_EditValueChanged(object sender, EventArgs e) {
        if (isShown) {
            LoadReferItems(lookupRefer.EditValue.ToString());
        }
        MarkChanged();
    }

    private void datePeriodEnd_EditValueChanged(object sender, EventArgs e) {
        if (isShown) {
            LoadReferItems(lookupRefer.EditValue.ToString());
        }
        MarkChanged();
    }

    private void datePeriodEnd_Enter(object sender, EventArgs e) {
        DataHelper.SetStatus(Messages.uzm);
    }

    private void txtCode_Leave(object sender, EventArgs e) {
    }

    private void gridViewItems_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e) {
    }

    /// <summary>
    /// The value editor starts with extraReference. A result of 1 replaces the value and marks the
    /// form changed, and the new value is written with the header on the next save.
    /// </summary>
    private void btnEditValue_Click(object sender, EventArgs e) {
        ValueEditorDialog editor = new ValueEditorDialog(StringResolver.sen(-1292181435), extraReference);
        if (editor.ShowEditor() == 1) {
            extraReference = editor.GetValue();
            MarkChanged();
        }
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires every event handler used above. KeyPreview, the one-second clock
    /// timer and the grid column field names are set here, and those field names have to match the
    /// keys of itemTable.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JournalEntryForm3));
        this.lookupRefer = new DevExpress.XtraEditors.LookUpEdit();
        this.txtStation = new DevExpress.XtraEditors.TextEdit();
        this.txtDiscount = new DevExpress.XtraEditors.TextEdit();
        this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
        this.memoNote = new DevExpress.XtraEditors.MemoEdit();
        this.lblTotal = new DevExpress.XtraEditors.LabelControl();
        this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
        this.txtTotal = new DevExpress.XtraEditors.TextEdit();
        this.txtUser = new DevExpress.XtraEditors.TextEdit();
        this.txtTime = new DevExpress.XtraEditors.TextEdit();
        this.dateEntry = new DevExpress.XtraEditors.DateEdit();
        this.txtCode = new DevExpress.XtraEditors.TextEdit();
        this.gridItems = new DevExpress.XtraGrid.GridControl();
        this.gridViewItems = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colDetail = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colOrderPrice = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colRefer = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colPaid = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repoPaidEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colAdjust = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repoAdjustEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.panelButtons = new DevExpress.XtraEditors.PanelControl();
        this.btnNew = new DevExpress.XtraEditors.SimpleButton();
        this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
        this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
        this.panelClose = new System.Windows.Forms.Panel();
        this.btnClose = new DevExpress.XtraEditors.SimpleButton();
        this.btnSave = new DevExpress.XtraEditors.SimpleButton();
        this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.clockTimer = new System.Windows.Forms.Timer(this.components);
        this.panelBottom = new System.Windows.Forms.Panel();
        this.txtDebit = new DevExpress.XtraEditors.TextEdit();
        this.lblDebit = new DevExpress.XtraEditors.LabelControl();
        this.txtCredit = new DevExpress.XtraEditors.TextEdit();
        this.lblCredit = new DevExpress.XtraEditors.LabelControl();
        this.btnEditValue = new DevExpress.XtraEditors.SimpleButton();
        this.lblNote = new DevExpress.XtraEditors.LabelControl();
        this.lblBackOrder = new DevExpress.XtraEditors.LabelControl();
        this.chkBackOrder = new DevExpress.XtraEditors.CheckEdit();
        this.lblRef2 = new DevExpress.XtraEditors.LabelControl();
        this.txtRef2 = new DevExpress.XtraEditors.TextEdit();
        this.lblPaymentStatus = new DevExpress.XtraEditors.LabelControl();
        this.cboPaymentStatus = new DevExpress.XtraEditors.ComboBoxEdit();
        this.panelTop = new System.Windows.Forms.Panel();
        this.datePeriodEnd = new DevExpress.XtraEditors.DateEdit();
        this.datePeriodStart = new DevExpress.XtraEditors.DateEdit();
        this.lblPeriodStart = new DevExpress.XtraEditors.LabelControl();
        this.txtStatus = new DevExpress.XtraEditors.TextEdit();
        this.lblPeriodEnd = new DevExpress.XtraEditors.LabelControl();
        this.lblWarehouse = new DevExpress.XtraEditors.LabelControl();
        this.lookupWarehouse = new DevExpress.XtraEditors.LookUpEdit();
        this.lblDiscount = new DevExpress.XtraEditors.LabelControl();
        this.lblStatus = new DevExpress.XtraEditors.LabelControl();
        this.lblRefer = new DevExpress.XtraEditors.LabelControl();
        this.lblDate = new DevExpress.XtraEditors.LabelControl();
        this.lblCode = new DevExpress.XtraEditors.LabelControl();
        this.panelInfo = new System.Windows.Forms.Panel();
        this.lblStation = new DevExpress.XtraEditors.LabelControl();
        this.lblUser = new DevExpress.XtraEditors.LabelControl();
        this.lblTime = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(this.lookupRefer.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtStation.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDiscount.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.memoNote.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtTotal.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtTime.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEntry.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEntry.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewItems)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoPaidEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoAdjustEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
        this.panelButtons.SuspendLayout();
        this.panelClose.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
        this.panelBottom.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtDebit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtCredit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkBackOrder.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtRef2.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboPaymentStatus.Properties)).BeginInit();
        this.panelTop.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.datePeriodEnd.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.datePeriodEnd.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.datePeriodStart.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.datePeriodStart.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtStatus.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lookupWarehouse.Properties)).BeginInit();
        this.panelInfo.SuspendLayout();
        this.SuspendLayout();
        // 
        // lookupRefer
        // 
        this.lookupRefer.Location = new System.Drawing.Point(82, 32);
        this.lookupRefer.Name = StringResolver.sen(-1292801070);
        this.lookupRefer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.lookupRefer.Properties.NullText = string.Empty;
        this.lookupRefer.Size = new System.Drawing.Size(129, 20);
        this.lookupRefer.TabIndex = 2;
        this.lookupRefer.EditValueChanged += new System.EventHandler(this.lookupRefer_EditValueChanged);
        this.lookupRefer.Enter += new System.EventHandler(this.lookupRefer_Enter);
        // 
        // txtStation
        // 
        this.txtStation.Enabled = false;
        this.txtStation.Location = new System.Drawing.Point(66, 55);
        this.txtStation.Name = StringResolver.sen(-1292800899);
        this.txtStation.Size = new System.Drawing.Size(63, 20);
        this.txtStation.TabIndex = 1;
        // 
        // txtDiscount
        // 
        this.txtDiscount.Location = new System.Drawing.Point(325, 56);
        this.txtDiscount.Name = StringResolver.sen(-1292801009);
        this.txtDiscount.Properties.Appearance.Options.UseTextOptions = true;
        this.txtDiscount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.txtDiscount.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtDiscount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtDiscount.Properties.Mask.EditMask = StringResolver.sen(-1292801005);
        this.txtDiscount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.txtDiscount.Properties.ValidateOnEnterKey = true;
        this.txtDiscount.Size = new System.Drawing.Size(126, 20);
        this.txtDiscount.TabIndex = 6;
        this.txtDiscount.EditValueChanged += new System.EventHandler(this.txtDiscount_EditValueChanged);
        this.txtDiscount.Enter += new System.EventHandler(this.txtDiscount_Enter);
        // 
        // btnRemove
        // 
        this.btnRemove.Location = new System.Drawing.Point(5, 6);
        this.btnRemove.Name = StringResolver.sen(-1292794851);
        this.btnRemove.Size = new System.Drawing.Size(81, 23);
        this.btnRemove.TabIndex = 0;
        this.btnRemove.TabStop = false;
        this.btnRemove.Text = StringResolver.sen(-1292794826);
        this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
        this.btnRemove.Enter += new System.EventHandler(this.btnRemove_Enter);
        // 
        // memoNote
        // 
        this.memoNote.Location = new System.Drawing.Point(90, 34);
        this.memoNote.Name = StringResolver.sen(-1292800997);
        this.memoNote.Properties.ValidateOnEnterKey = true;
        this.memoNote.Size = new System.Drawing.Size(206, 37);
        this.memoNote.TabIndex = 0;
        this.memoNote.EditValueChanged += new System.EventHandler(this.memoNote_EditValueChanged);
        this.memoNote.Enter += new System.EventHandler(this.memoNote_Enter);
        // 
        // lblTotal
        // 
        this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lblTotal.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblTotal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblTotal.Location = new System.Drawing.Point(527, 9);
        this.lblTotal.Name = StringResolver.sen(-1292825574);
        this.lblTotal.Size = new System.Drawing.Size(80, 13);
        this.lblTotal.TabIndex = 29;
        this.lblTotal.Text = StringResolver.sen(-1292875456);
        // 
        // btnBrowse
        // 
        this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292801052))));
        this.btnBrowse.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.btnBrowse.Location = new System.Drawing.Point(215, 30);
        this.btnBrowse.Name = StringResolver.sen(-1292801026);
        this.btnBrowse.Size = new System.Drawing.Size(28, 24);
        this.btnBrowse.TabIndex = 3;
        this.btnBrowse.TabStop = false;
        this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
        // 
        // txtTotal
        // 
        this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.txtTotal.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.txtTotal.Location = new System.Drawing.Point(614, 6);
        this.txtTotal.Name = StringResolver.sen(-1292185932);
        this.txtTotal.Properties.Appearance.Options.UseTextOptions = true;
        this.txtTotal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.txtTotal.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtTotal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtTotal.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.txtTotal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.txtTotal.Size = new System.Drawing.Size(109, 20);
        this.txtTotal.TabIndex = 0;
        this.txtTotal.TabStop = false;
        // 
        // txtUser
        // 
        this.txtUser.Enabled = false;
        this.txtUser.Location = new System.Drawing.Point(66, 32);
        this.txtUser.Name = StringResolver.sen(-1292800983);
        this.txtUser.Size = new System.Drawing.Size(63, 20);
        this.txtUser.TabIndex = 1;
        // 
        // txtTime
        // 
        this.txtTime.Enabled = false;
        this.txtTime.Location = new System.Drawing.Point(66, 9);
        this.txtTime.Name = StringResolver.sen(-1292800963);
        this.txtTime.Size = new System.Drawing.Size(63, 20);
        this.txtTime.TabIndex = 0;
        // 
        // dateEntry
        // 
        this.dateEntry.EditValue = null;
        this.dateEntry.Location = new System.Drawing.Point(526, 9);
        this.dateEntry.Name = StringResolver.sen(-1292800576);
        this.dateEntry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.dateEntry.Properties.ValidateOnEnterKey = true;
        this.dateEntry.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.dateEntry.Size = new System.Drawing.Size(105, 20);
        this.dateEntry.TabIndex = 7;
        this.dateEntry.EditValueChanged += new System.EventHandler(this.dateEntry_EditValueChanged);
        this.dateEntry.Enter += new System.EventHandler(this.dateEntry_Enter);
        // 
        // txtCode
        // 
        this.txtCode.Location = new System.Drawing.Point(82, 9);
        this.txtCode.Name = StringResolver.sen(-1292800560);
        this.txtCode.Properties.MaxLength = 46;
        this.txtCode.Properties.ValidateOnEnterKey = true;
        this.txtCode.Size = new System.Drawing.Size(129, 20);
        this.txtCode.TabIndex = 0;
        this.txtCode.EditValueChanged += new System.EventHandler(this.txtCode_EditValueChanged);
        this.txtCode.Enter += new System.EventHandler(this.txtCode_Enter);
        this.txtCode.Leave += new System.EventHandler(this.txtCode_Leave);
        // 
        // gridItems
        // 
        this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridItems.Location = new System.Drawing.Point(0, 106);
        this.gridItems.MainView = this.gridViewItems;
        this.gridItems.Name = StringResolver.sen(-1292807545);
        this.gridItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repoPaidEdit,
            this.repoAdjustEdit});
        this.gridItems.Size = new System.Drawing.Size(762, 187);
        this.gridItems.TabIndex = 1;
        this.gridItems.TabStop = false;
        this.gridItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewItems});
        this.gridItems.Enter += new System.EventHandler(this.gridItems_Enter);
        this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
        // 
        // gridViewItems
        // 
        this.gridViewItems.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCode,
            this.colAction,
            this.colRemark,
            this.colItemCode,
            this.colDate,
            this.colDetail,
            this.colDueDate,
            this.colStatus,
            this.colPrice,
            this.colOrderPrice,
            this.colRefer,
            this.colPaid,
            this.colAmount,
            this.colAdjust});
        this.gridViewItems.GridControl = this.gridItems;
        this.gridViewItems.Name = StringResolver.sen(-1292807544);
        this.gridViewItems.OptionsSelection.MultiSelect = true;
        this.gridViewItems.OptionsView.ShowGroupPanel = false;
        this.gridViewItems.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewItems_CustomRowCellEdit);
        this.gridViewItems.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewItems_PopupMenuShowing);
        this.gridViewItems.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewItems_CellValueChanged);
        this.gridViewItems.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewItems_ValidateRow);
        // 
        // colCode
        // 
        this.colCode.Caption = StringResolver.sen(-1292794530);
        this.colCode.FieldName = StringResolver.sen(-1292813052);
        this.colCode.Name = StringResolver.sen(-1292794514);
        this.colCode.Width = 32;
        // 
        // colAction
        // 
        this.colAction.Caption = StringResolver.sen(-1292794500);
        this.colAction.FieldName = StringResolver.sen(-1292789343);
        this.colAction.Name = StringResolver.sen(-1292794609);
        this.colAction.Width = 30;
        // 
        // colRemark
        // 
        this.colRemark.AppearanceHeader.Options.UseTextOptions = true;
        this.colRemark.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colRemark.Caption = StringResolver.sen(-1292620664);
        this.colRemark.FieldName = StringResolver.sen(-1292819850);
        this.colRemark.Name = StringResolver.sen(-1292635237);
        this.colRemark.OptionsColumn.AllowEdit = false;
        this.colRemark.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colRemark.OptionsColumn.ReadOnly = true;
        this.colRemark.OptionsFilter.AllowAutoFilter = false;
        this.colRemark.OptionsFilter.AllowFilter = false;
        this.colRemark.Visible = true;
        this.colRemark.VisibleIndex = 0;
        this.colRemark.Width = 120;
        // 
        // colItemCode
        // 
        this.colItemCode.AppearanceHeader.Options.UseTextOptions = true;
        this.colItemCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colItemCode.Caption = StringResolver.sen(-1292807526);
        this.colItemCode.FieldName = StringResolver.sen(-1292165235);
        this.colItemCode.Name = StringResolver.sen(-1292186046);
        this.colItemCode.OptionsColumn.AllowEdit = false;
        this.colItemCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colItemCode.OptionsColumn.ReadOnly = true;
        this.colItemCode.OptionsFilter.AllowAutoFilter = false;
        this.colItemCode.OptionsFilter.AllowFilter = false;
        this.colItemCode.Visible = true;
        this.colItemCode.VisibleIndex = 1;
        this.colItemCode.Width = 136;
        // 
        // colDate
        // 
        this.colDate.AppearanceCell.Options.UseTextOptions = true;
        this.colDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colDate.AppearanceHeader.Options.UseTextOptions = true;
        this.colDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colDate.Caption = StringResolver.sen(-1292807496);
        this.colDate.FieldName = StringResolver.sen(-1292807496);
        this.colDate.Name = StringResolver.sen(-1292791991);
        this.colDate.OptionsColumn.AllowEdit = false;
        this.colDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        this.colDate.OptionsFilter.AllowAutoFilter = false;
        this.colDate.OptionsFilter.AllowFilter = false;
        this.colDate.Visible = true;
        this.colDate.VisibleIndex = 2;
        this.colDate.Width = 114;
        // 
        // colDetail
        // 
        this.colDetail.AppearanceHeader.Options.UseTextOptions = true;
        this.colDetail.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colDetail.Caption = StringResolver.sen(-1292819850);
        this.colDetail.FieldName = StringResolver.sen(-1292173896);
        this.colDetail.Name = StringResolver.sen(-1292181388);
        this.colDetail.OptionsColumn.AllowEdit = false;
        this.colDetail.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colDetail.OptionsFilter.AllowAutoFilter = false;
        this.colDetail.OptionsFilter.AllowFilter = false;
        this.colDetail.Width = 76;
        // 
        // colDueDate
        // 
        this.colDueDate.AppearanceCell.Options.UseTextOptions = true;
        this.colDueDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colDueDate.AppearanceHeader.Options.UseTextOptions = true;
        this.colDueDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colDueDate.Caption = StringResolver.sen(-1292186022);
        this.colDueDate.FieldName = StringResolver.sen(-1292203675);
        this.colDueDate.Name = StringResolver.sen(-1292186005);
        this.colDueDate.OptionsColumn.AllowEdit = false;
        this.colDueDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        this.colDueDate.OptionsFilter.AllowAutoFilter = false;
        this.colDueDate.OptionsFilter.AllowFilter = false;
        this.colDueDate.Width = 71;
        // 
        // colStatus
        // 
        this.colStatus.AppearanceHeader.Options.UseTextOptions = true;
        this.colStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colStatus.Caption = StringResolver.sen(-1292804601);
        this.colStatus.FieldName = StringResolver.sen(-1292812728);
        this.colStatus.Name = StringResolver.sen(-1292185991);
        this.colStatus.OptionsColumn.AllowEdit = false;
        this.colStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colStatus.OptionsFilter.AllowAutoFilter = false;
        this.colStatus.OptionsFilter.AllowFilter = false;
        this.colStatus.Width = 64;
        // 
        // colPrice
        // 
        this.colPrice.AppearanceHeader.Options.UseTextOptions = true;
        this.colPrice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colPrice.Caption = StringResolver.sen(-1292803073);
        this.colPrice.FieldName = StringResolver.sen(-1292183216);
        this.colPrice.Name = StringResolver.sen(-1292795374);
        this.colPrice.OptionsColumn.AllowEdit = false;
        this.colPrice.OptionsColumn.AllowFocus = false;
        this.colPrice.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colPrice.OptionsFilter.AllowAutoFilter = false;
        this.colPrice.OptionsFilter.AllowFilter = false;
        this.colPrice.Width = 71;
        // 
        // colOrderPrice
        // 
        this.colOrderPrice.AppearanceHeader.Options.UseTextOptions = true;
        this.colOrderPrice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colOrderPrice.Caption = StringResolver.sen(-1292522130);
        this.colOrderPrice.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.colOrderPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colOrderPrice.FieldName = StringResolver.sen(-1292511963);
        this.colOrderPrice.Name = StringResolver.sen(-1292186104);
        this.colOrderPrice.OptionsColumn.AllowEdit = false;
        this.colOrderPrice.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colOrderPrice.OptionsFilter.AllowAutoFilter = false;
        this.colOrderPrice.OptionsFilter.AllowFilter = false;
        // 
        // colRefer
        // 
        this.colRefer.AppearanceHeader.Options.UseTextOptions = true;
        this.colRefer.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colRefer.Caption = StringResolver.sen(-1292181504);
        this.colRefer.FieldName = StringResolver.sen(-1292803160);
        this.colRefer.Name = StringResolver.sen(-1292793537);
        this.colRefer.OptionsColumn.AllowEdit = false;
        this.colRefer.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colRefer.OptionsColumn.ReadOnly = true;
        this.colRefer.OptionsFilter.AllowAutoFilter = false;
        this.colRefer.OptionsFilter.AllowFilter = false;
        this.colRefer.Visible = true;
        this.colRefer.VisibleIndex = 3;
        this.colRefer.Width = 132;
        // 
        // colPaid
        // 
        this.colPaid.AppearanceHeader.Options.UseTextOptions = true;
        this.colPaid.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colPaid.Caption = StringResolver.sen(-1292874886);
        this.colPaid.ColumnEdit = this.repoPaidEdit;
        this.colPaid.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.colPaid.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colPaid.FieldName = StringResolver.sen(-1292511947);
        this.colPaid.Name = StringResolver.sen(-1292874995);
        this.colPaid.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colPaid.OptionsFilter.AllowAutoFilter = false;
        this.colPaid.OptionsFilter.AllowFilter = false;
        this.colPaid.Width = 88;
        // 
        // repoPaidEdit
        // 
        this.repoPaidEdit.AutoHeight = false;
        this.repoPaidEdit.Mask.EditMask = StringResolver.sen(-1292826732);
        this.repoPaidEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.repoPaidEdit.Name = StringResolver.sen(-1292874979);
        // 
        // colAmount
        // 
        this.colAmount.AppearanceHeader.Options.UseTextOptions = true;
        this.colAmount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colAmount.Caption = StringResolver.sen(-1292790349);
        this.colAmount.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.colAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.colAmount.FieldName = StringResolver.sen(-1292183198);
        this.colAmount.Name = StringResolver.sen(-1292874968);
        this.colAmount.OptionsColumn.AllowEdit = false;
        this.colAmount.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colAmount.OptionsColumn.ReadOnly = true;
        this.colAmount.OptionsFilter.AllowAutoFilter = false;
        this.colAmount.OptionsFilter.AllowFilter = false;
        this.colAmount.Visible = true;
        this.colAmount.VisibleIndex = 4;
        this.colAmount.Width = 179;
        // 
        // colAdjust
        // 
        this.colAdjust.AppearanceHeader.Options.UseTextOptions = true;
        this.colAdjust.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colAdjust.Caption = StringResolver.sen(-1292185640);
        this.colAdjust.ColumnEdit = this.repoAdjustEdit;
        this.colAdjust.FieldName = StringResolver.sen(-1292512573);
        this.colAdjust.Name = StringResolver.sen(-1292185609);
        this.colAdjust.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colAdjust.OptionsFilter.AllowAutoFilter = false;
        this.colAdjust.OptionsFilter.AllowFilter = false;
        this.colAdjust.Width = 98;
        // 
        // repoAdjustEdit
        // 
        this.repoAdjustEdit.AutoHeight = false;
        this.repoAdjustEdit.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.repoAdjustEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.repoAdjustEdit.Mask.EditMask = StringResolver.sen(-1292826732);
        this.repoAdjustEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.repoAdjustEdit.Name = StringResolver.sen(-1292185726);
        // 
        // panelButtons
        // 
        this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelButtons.Controls.Add(this.btnNew);
        this.panelButtons.Controls.Add(this.btnPrint);
        this.panelButtons.Controls.Add(this.btnDelete);
        this.panelButtons.Controls.Add(this.panelClose);
        this.panelButtons.Controls.Add(this.btnSave);
        this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelButtons.Location = new System.Drawing.Point(0, 79);
        this.panelButtons.Name = StringResolver.sen(-1292800529);
        this.panelButtons.Size = new System.Drawing.Size(762, 36);
        this.panelButtons.TabIndex = 2;
        // 
        // btnNew
        // 
        this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292800524))));
        this.btnNew.Location = new System.Drawing.Point(7, 6);
        this.btnNew.Name = StringResolver.sen(-1292800626);
        this.btnNew.Size = new System.Drawing.Size(84, 24);
        this.btnNew.TabIndex = 0;
        this.btnNew.Text = StringResolver.sen(-1292800610);
        this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
        this.btnNew.Enter += new System.EventHandler(this.btnNew_Enter);
        // 
        // btnPrint
        // 
        this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292806706))));
        this.btnPrint.Location = new System.Drawing.Point(277, 6);
        this.btnPrint.Name = StringResolver.sen(-1292806693);
        this.btnPrint.Size = new System.Drawing.Size(84, 24);
        this.btnPrint.TabIndex = 3;
        this.btnPrint.Text = StringResolver.sen(-1292806678);
        this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
        this.btnPrint.Enter += new System.EventHandler(this.btnPrint_Enter);
        // 
        // btnDelete
        // 
        this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292820174))));
        this.btnDelete.Location = new System.Drawing.Point(187, 6);
        this.btnDelete.Name = StringResolver.sen(-1292825069);
        this.btnDelete.Size = new System.Drawing.Size(84, 24);
        this.btnDelete.TabIndex = 2;
        this.btnDelete.Text = StringResolver.sen(-1292816689);
        this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
        this.btnDelete.Enter += new System.EventHandler(this.btnDelete_Enter);
        // 
        // panelClose
        // 
        this.panelClose.Controls.Add(this.btnClose);
        this.panelClose.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelClose.Location = new System.Drawing.Point(660, 0);
        this.panelClose.Name = StringResolver.sen(-1292800605);
        this.panelClose.Size = new System.Drawing.Size(102, 36);
        this.panelClose.TabIndex = 5;
        // 
        // btnClose
        // 
        this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292806658))));
        this.btnClose.Location = new System.Drawing.Point(12, 6);
        this.btnClose.Name = StringResolver.sen(-1292806773);
        this.btnClose.Size = new System.Drawing.Size(84, 24);
        this.btnClose.TabIndex = 0;
        this.btnClose.Text = StringResolver.sen(-1292806758);
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        this.btnClose.Enter += new System.EventHandler(this.btnClose_Enter);
        // 
        // btnSave
        // 
        this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292816685))));
        this.btnSave.Location = new System.Drawing.Point(97, 6);
        this.btnSave.Name = StringResolver.sen(-1292825510);
        this.btnSave.Size = new System.Drawing.Size(84, 24);
        this.btnSave.TabIndex = 1;
        this.btnSave.Text = StringResolver.sen(-1292825494);
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        this.btnSave.Enter += new System.EventHandler(this.btnSave_Enter);
        // 
        // gridView2
        // 
        this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        this.gridView2.Name = StringResolver.sen(-1292800600);
        this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gridView2.OptionsView.ShowGroupPanel = false;
        // 
        // gridView3
        // 
        this.gridView3.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        this.gridView3.Name = StringResolver.sen(-1292800690);
        this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.gridView3.OptionsView.ShowGroupPanel = false;
        // 
        // clockTimer
        // 
        this.clockTimer.Enabled = true;
        this.clockTimer.Interval = 1000;
        this.clockTimer.Tick += new System.EventHandler(this.clockTimer_Tick);
        // 
        // panelBottom
        // 
        this.panelBottom.Controls.Add(this.txtDebit);
        this.panelBottom.Controls.Add(this.lblDebit);
        this.panelBottom.Controls.Add(this.txtCredit);
        this.panelBottom.Controls.Add(this.lblCredit);
        this.panelBottom.Controls.Add(this.btnEditValue);
        this.panelBottom.Controls.Add(this.lblNote);
        this.panelBottom.Controls.Add(this.lblBackOrder);
        this.panelBottom.Controls.Add(this.chkBackOrder);
        this.panelBottom.Controls.Add(this.panelButtons);
        this.panelBottom.Controls.Add(this.txtTotal);
        this.panelBottom.Controls.Add(this.lblTotal);
        this.panelBottom.Controls.Add(this.btnRemove);
        this.panelBottom.Controls.Add(this.memoNote);
        this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelBottom.Location = new System.Drawing.Point(0, 293);
        this.panelBottom.Name = StringResolver.sen(-1292800674);
        this.panelBottom.Size = new System.Drawing.Size(762, 115);
        this.panelBottom.TabIndex = 2;
        // 
        // txtDebit
        // 
        this.txtDebit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.txtDebit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.txtDebit.Location = new System.Drawing.Point(400, 29);
        this.txtDebit.Name = StringResolver.sen(-1292181487);
        this.txtDebit.Properties.Appearance.Options.UseTextOptions = true;
        this.txtDebit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.txtDebit.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtDebit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtDebit.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.txtDebit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.txtDebit.Size = new System.Drawing.Size(109, 20);
        this.txtDebit.TabIndex = 75;
        this.txtDebit.TabStop = false;
        // 
        // lblDebit
        // 
        this.lblDebit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lblDebit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblDebit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblDebit.Location = new System.Drawing.Point(313, 32);
        this.lblDebit.Name = StringResolver.sen(-1292875080);
        this.lblDebit.Size = new System.Drawing.Size(80, 13);
        this.lblDebit.TabIndex = 76;
        this.lblDebit.Text = StringResolver.sen(-1292181460);
        // 
        // txtCredit
        // 
        this.txtCredit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.txtCredit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.txtCredit.Location = new System.Drawing.Point(400, 6);
        this.txtCredit.Name = StringResolver.sen(-1292181447);
        this.txtCredit.Properties.Appearance.Options.UseTextOptions = true;
        this.txtCredit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.txtCredit.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtCredit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtCredit.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.txtCredit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.txtCredit.Size = new System.Drawing.Size(109, 20);
        this.txtCredit.TabIndex = 73;
        this.txtCredit.TabStop = false;
        // 
        // lblCredit
        // 
        this.lblCredit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lblCredit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblCredit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblCredit.Location = new System.Drawing.Point(313, 9);
        this.lblCredit.Name = StringResolver.sen(-1292875009);
        this.lblCredit.Size = new System.Drawing.Size(80, 13);
        this.lblCredit.TabIndex = 74;
        this.lblCredit.Text = StringResolver.sen(-1292181033);
        // 
        // btnEditValue
        // 
        this.btnEditValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnEditValue.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292181021))));
        this.btnEditValue.Location = new System.Drawing.Point(729, 4);
        this.btnEditValue.Name = StringResolver.sen(-1292181000);
        this.btnEditValue.Size = new System.Drawing.Size(27, 23);
        this.btnEditValue.TabIndex = 72;
        this.btnEditValue.TabStop = false;
        this.btnEditValue.Click += new System.EventHandler(this.btnEditValue_Click);
        // 
        // lblNote
        // 
        this.lblNote.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblNote.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblNote.Location = new System.Drawing.Point(11, 36);
        this.lblNote.Name = StringResolver.sen(-1292806978);
        this.lblNote.Size = new System.Drawing.Size(76, 13);
        this.lblNote.TabIndex = 60;
        this.lblNote.Text = StringResolver.sen(-1292800665);
        // 
        // lblBackOrder
        // 
        this.lblBackOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lblBackOrder.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblBackOrder.Appearance.ForeColor = System.Drawing.Color.Red;
        this.lblBackOrder.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblBackOrder.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblBackOrder.Location = new System.Drawing.Point(545, 32);
        this.lblBackOrder.Name = StringResolver.sen(-1292816460);
        this.lblBackOrder.Size = new System.Drawing.Size(62, 13);
        this.lblBackOrder.TabIndex = 31;
        this.lblBackOrder.Text = StringResolver.sen(-1292185843);
        // 
        // chkBackOrder
        // 
        this.chkBackOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.chkBackOrder.Location = new System.Drawing.Point(612, 29);
        this.chkBackOrder.Name = StringResolver.sen(-1292185825);
        this.chkBackOrder.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.chkBackOrder.Properties.Appearance.Options.UseFont = true;
        this.chkBackOrder.Properties.Caption = string.Empty;
        this.chkBackOrder.Size = new System.Drawing.Size(26, 19);
        this.chkBackOrder.TabIndex = 30;
        this.chkBackOrder.CheckedChanged += new System.EventHandler(this.chkBackOrder_CheckedChanged);
        // 
        // lblRef2
        // 
        this.lblRef2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblRef2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblRef2.Location = new System.Drawing.Point(457, 59);
        this.lblRef2.Name = StringResolver.sen(-1292816509);
        this.lblRef2.Size = new System.Drawing.Size(67, 13);
        this.lblRef2.TabIndex = 35;
        this.lblRef2.Text = StringResolver.sen(-1292185823);
        // 
        // txtRef2
        // 
        this.txtRef2.Location = new System.Drawing.Point(526, 56);
        this.txtRef2.Name = StringResolver.sen(-1292195973);
        this.txtRef2.Properties.ValidateOnEnterKey = true;
        this.txtRef2.Size = new System.Drawing.Size(104, 20);
        this.txtRef2.TabIndex = 9;
        this.txtRef2.EditValueChanged += new System.EventHandler(this.txtRef2_EditValueChanged);
        // 
        // lblPaymentStatus
        // 
        this.lblPaymentStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblPaymentStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblPaymentStatus.Location = new System.Drawing.Point(457, 35);
        this.lblPaymentStatus.Name = StringResolver.sen(-1292816560);
        this.lblPaymentStatus.Size = new System.Drawing.Size(67, 13);
        this.lblPaymentStatus.TabIndex = 31;
        this.lblPaymentStatus.Text = StringResolver.sen(-1292494941);
        // 
        // cboPaymentStatus
        // 
        this.cboPaymentStatus.Location = new System.Drawing.Point(526, 32);
        this.cboPaymentStatus.Name = StringResolver.sen(-1292185805);
        this.cboPaymentStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cboPaymentStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboPaymentStatus.Size = new System.Drawing.Size(104, 20);
        this.cboPaymentStatus.TabIndex = 8;
        this.cboPaymentStatus.SelectedIndexChanged += new System.EventHandler(this.cboPaymentStatus_SelectedIndexChanged);
        // 
        // panelTop
        // 
        this.panelTop.Controls.Add(this.datePeriodEnd);
        this.panelTop.Controls.Add(this.lblRef2);
        this.panelTop.Controls.Add(this.datePeriodStart);
        this.panelTop.Controls.Add(this.lblPeriodStart);
        this.panelTop.Controls.Add(this.txtStatus);
        this.panelTop.Controls.Add(this.lblPeriodEnd);
        this.panelTop.Controls.Add(this.txtRef2);
        this.panelTop.Controls.Add(this.lblWarehouse);
        this.panelTop.Controls.Add(this.lookupWarehouse);
        this.panelTop.Controls.Add(this.lblDiscount);
        this.panelTop.Controls.Add(this.lblPaymentStatus);
        this.panelTop.Controls.Add(this.lblStatus);
        this.panelTop.Controls.Add(this.cboPaymentStatus);
        this.panelTop.Controls.Add(this.lblRefer);
        this.panelTop.Controls.Add(this.lblDate);
        this.panelTop.Controls.Add(this.lblCode);
        this.panelTop.Controls.Add(this.panelInfo);
        this.panelTop.Controls.Add(this.txtCode);
        this.panelTop.Controls.Add(this.dateEntry);
        this.panelTop.Controls.Add(this.lookupRefer);
        this.panelTop.Controls.Add(this.txtDiscount);
        this.panelTop.Controls.Add(this.btnBrowse);
        this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelTop.Location = new System.Drawing.Point(0, 0);
        this.panelTop.Name = StringResolver.sen(-1292806738);
        this.panelTop.Size = new System.Drawing.Size(762, 106);
        this.panelTop.TabIndex = 0;
        // 
        // datePeriodEnd
        // 
        this.datePeriodEnd.EditValue = null;
        this.datePeriodEnd.Location = new System.Drawing.Point(82, 78);
        this.datePeriodEnd.Name = StringResolver.sen(-1292807146);
        this.datePeriodEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.datePeriodEnd.Properties.ValidateOnEnterKey = true;
        this.datePeriodEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.datePeriodEnd.Size = new System.Drawing.Size(129, 20);
        this.datePeriodEnd.TabIndex = 75;
        this.datePeriodEnd.EditValueChanged += new System.EventHandler(this.datePeriodEnd_EditValueChanged);
        this.datePeriodEnd.Enter += new System.EventHandler(this.datePeriodEnd_Enter);
        // 
        // datePeriodStart
        // 
        this.datePeriodStart.EditValue = null;
        this.datePeriodStart.Location = new System.Drawing.Point(82, 55);
        this.datePeriodStart.Name = StringResolver.sen(-1292807132);
        this.datePeriodStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.datePeriodStart.Properties.ValidateOnEnterKey = true;
        this.datePeriodStart.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.datePeriodStart.Size = new System.Drawing.Size(129, 20);
        this.datePeriodStart.TabIndex = 74;
        this.datePeriodStart.EditValueChanged += new System.EventHandler(this.datePeriodStart_EditValueChanged);
        this.datePeriodStart.Enter += new System.EventHandler(this.datePeriodStart_Enter);
        // 
        // lblPeriodStart
        // 
        this.lblPeriodStart.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblPeriodStart.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblPeriodStart.Location = new System.Drawing.Point(9, 58);
        this.lblPeriodStart.Name = StringResolver.sen(-1292816436);
        this.lblPeriodStart.Size = new System.Drawing.Size(70, 13);
        this.lblPeriodStart.TabIndex = 76;
        this.lblPeriodStart.Text = StringResolver.sen(-1292807093);
        // 
        // txtStatus
        // 
        this.txtStatus.Location = new System.Drawing.Point(325, 32);
        this.txtStatus.Name = StringResolver.sen(-1292661828);
        this.txtStatus.Size = new System.Drawing.Size(126, 20);
        this.txtStatus.TabIndex = 5;
        // 
        // lblPeriodEnd
        // 
        this.lblPeriodEnd.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.lblPeriodEnd.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblPeriodEnd.Location = new System.Drawing.Point(52, 81);
        this.lblPeriodEnd.Name = StringResolver.sen(-1292794555);
        this.lblPeriodEnd.Size = new System.Drawing.Size(34, 13);
        this.lblPeriodEnd.TabIndex = 77;
        this.lblPeriodEnd.Text = StringResolver.sen(-1292807060);
        // 
        // lblWarehouse
        // 
        this.lblWarehouse.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblWarehouse.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblWarehouse.Location = new System.Drawing.Point(243, 12);
        this.lblWarehouse.Name = StringResolver.sen(-1292825150);
        this.lblWarehouse.Size = new System.Drawing.Size(76, 13);
        this.lblWarehouse.TabIndex = 62;
        this.lblWarehouse.Text = StringResolver.sen(-1292783461);
        // 
        // lookupWarehouse
        // 
        this.lookupWarehouse.Location = new System.Drawing.Point(325, 9);
        this.lookupWarehouse.Name = StringResolver.sen(-1292807163);
        this.lookupWarehouse.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.lookupWarehouse.Properties.NullText = string.Empty;
        this.lookupWarehouse.Size = new System.Drawing.Size(126, 20);
        this.lookupWarehouse.TabIndex = 4;
        this.lookupWarehouse.EditValueChanged += new System.EventHandler(this.lookupWarehouse_EditValueChanged);
        this.lookupWarehouse.Enter += new System.EventHandler(this.lookupWarehouse_Enter);
        // 
        // lblDiscount
        // 
        this.lblDiscount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblDiscount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblDiscount.Location = new System.Drawing.Point(243, 58);
        this.lblDiscount.Name = StringResolver.sen(-1292801203);
        this.lblDiscount.Size = new System.Drawing.Size(76, 13);
        this.lblDiscount.TabIndex = 60;
        this.lblDiscount.Text = StringResolver.sen(-1292800710);
        // 
        // lblStatus
        // 
        this.lblStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblStatus.Location = new System.Drawing.Point(243, 35);
        this.lblStatus.Name = StringResolver.sen(-1292816792);
        this.lblStatus.Size = new System.Drawing.Size(76, 13);
        this.lblStatus.TabIndex = 59;
        this.lblStatus.Text = StringResolver.sen(-1292816769);
        // 
        // lblRefer
        // 
        this.lblRefer.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblRefer.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblRefer.Location = new System.Drawing.Point(4, 35);
        this.lblRefer.Name = StringResolver.sen(-1292875233);
        this.lblRefer.Size = new System.Drawing.Size(76, 13);
        this.lblRefer.TabIndex = 57;
        this.lblRefer.Text = StringResolver.sen(-1292728086);
        // 
        // lblDate
        // 
        this.lblDate.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblDate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblDate.Location = new System.Drawing.Point(457, 12);
        this.lblDate.Name = StringResolver.sen(-1292801200);
        this.lblDate.Size = new System.Drawing.Size(67, 13);
        this.lblDate.TabIndex = 56;
        this.lblDate.Text = StringResolver.sen(-1292801172);
        // 
        // lblCode
        // 
        this.lblCode.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblCode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblCode.Location = new System.Drawing.Point(4, 12);
        this.lblCode.Name = StringResolver.sen(-1292816831);
        this.lblCode.Size = new System.Drawing.Size(76, 13);
        this.lblCode.TabIndex = 55;
        this.lblCode.Text = StringResolver.sen(-1292801156);
        // 
        // panelInfo
        // 
        this.panelInfo.Controls.Add(this.lblStation);
        this.panelInfo.Controls.Add(this.lblUser);
        this.panelInfo.Controls.Add(this.lblTime);
        this.panelInfo.Controls.Add(this.txtTime);
        this.panelInfo.Controls.Add(this.txtUser);
        this.panelInfo.Controls.Add(this.txtStation);
        this.panelInfo.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelInfo.Location = new System.Drawing.Point(625, 0);
        this.panelInfo.Name = StringResolver.sen(-1292806814);
        this.panelInfo.Size = new System.Drawing.Size(137, 106);
        this.panelInfo.TabIndex = 10;
        // 
        // lblStation
        // 
        this.lblStation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblStation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblStation.Location = new System.Drawing.Point(9, 59);
        this.lblStation.Name = StringResolver.sen(-1292816746);
        this.lblStation.Size = new System.Drawing.Size(51, 13);
        this.lblStation.TabIndex = 64;
        this.lblStation.Text = StringResolver.sen(-1292801271);
        // 
        // lblUser
        // 
        this.lblUser.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblUser.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblUser.Location = new System.Drawing.Point(6, 35);
        this.lblUser.Name = StringResolver.sen(-1292801253);
        this.lblUser.Size = new System.Drawing.Size(54, 13);
        this.lblUser.TabIndex = 61;
        this.lblUser.Text = StringResolver.sen(-1292801228);
        // 
        // lblTime
        // 
        this.lblTime.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblTime.Location = new System.Drawing.Point(6, 12);
        this.lblTime.Name = StringResolver.sen(-1292801223);
        this.lblTime.Size = new System.Drawing.Size(54, 13);
        this.lblTime.TabIndex = 60;
        this.lblTime.Text = StringResolver.sen(-1292801838);
        // 
        // JournalEntryForm3
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(762, 408);
        this.Controls.Add(this.gridItems);
        this.Controls.Add(this.panelTop);
        this.Controls.Add(this.panelBottom);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.sen(-1292825111))));
        this.KeyPreview = true;
        this.Name = StringResolver.sen(-1292181097);
        this.Text = StringResolver.sen(-1292181087);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JournalEntryForm3_FormClosing);
        this.Load += new System.EventHandler(this.JournalEntryForm3_Load);
        this.Shown += new System.EventHandler(this.JournalEntryForm3_Shown);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.JournalEntryForm3_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.lookupRefer.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtStation.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDiscount.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.memoNote.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtTotal.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtUser.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtTime.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEntry.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dateEntry.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewItems)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoPaidEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoAdjustEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
        this.panelButtons.ResumeLayout(false);
        this.panelClose.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
        this.panelBottom.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtDebit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtCredit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkBackOrder.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtRef2.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cboPaymentStatus.Properties)).EndInit();
        this.panelTop.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.datePeriodEnd.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.datePeriodEnd.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.datePeriodStart.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.datePeriodStart.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtStatus.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lookupWarehouse.Properties)).EndInit();
        this.panelInfo.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
