/*
 * A document editing form that keeps its header values in editors and its line items in an
 * in-memory DataTable bound to a grid. Each constructor picks new or edit mode, creates its
 * helpers and calls ApplyModeState, which sets buttons, title and locks from editMode.
 * InitializeView, reached through BeginAdd or BeginAddWithSeed, either resets everything through
 * LoadNewRecord and applies a placeholder number, or unlocks and loads an existing header.
 * RecalculateTotals sums the bound rows into the total editors and drops a processed document back
 * to edit state.
 */
using iResLib;

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;

public sealed partial class DocumentEditForm : DevExpress.XtraEditors.XtraForm
{
    private DataAccess database;
    private ComboBinder comboBinder;
    /// <summary>
    /// Replaced with a fresh instance on every LoadNewRecord call; the ten default strings below
    /// are read from it there.
    /// </summary>
    private DefaultOptions journal;
    /// <summary>
    /// Built from the account type passed to the constructor; ApplyNextNumber draws the next
    /// document number from it.
    /// </summary>
    private CodeTracker receipts;
    private PriceCalculator calculator;
    private DocumentValidator validator;
    private DetailSource imageLoader;
    /// <summary>
    /// Line items bound to gridControl; CreateItemsTable replaces it and LoadNewRecord binds the
    /// new instance.
    /// </summary>
    private DataTable lineRows;
    /// <summary>
    /// Rebuilt by CreateTempTable with only a table name and no columns.
    /// </summary>
    private DataTable tempTable;
    /// <summary>
    /// Payment rows created by CreatePaymentsTable; LoadNewRecord rebuilds it but does not bind it
    /// to any view.
    /// </summary>
    private DataTable historyRows;
    /// <summary>
    /// Reset to 0 every time the items table is rebuilt, so numbering restarts with each new
    /// record.
    /// </summary>
    private int maxLineNumber;
    private int entryCount;
    private SessionTracker formTracker;
    private bool suppressPricePrompt;
    private bool suppressAmountPrompt;
    private decimal lineAmount;
    private bool showDetailDialog;
    /// <summary>
    /// Cleared by LoadNewRecord as part of resetting the form for a new record.
    /// </summary>
    private bool refreshPending;
    /// <summary>
    /// Recomputed from scratch by RecalculateTotals on every call and written to debitTotalEdit;
    /// sumOfCredit is kept the same way for creditTotalEdit.
    /// </summary>
    private decimal sumOfDebit;
    private decimal sumOfCredit;
    /// <summary>
    /// Filled as an out value by FillWarehouses and passed back to UpdateWarehouseState with the
    /// row count, so both calls share the same flag.
    /// </summary>
    private bool lookupFlag;
    /// <summary>
    /// Both balance fields are zeroed together in LoadNewRecord.
    /// </summary>
    private decimal balance;
    private decimal originalBalance;
    /// <summary>
    /// When true, RefreshOpenViews returns at once; each of BeginAdd, BeginAddWithSeed and
    /// BeginEdit sets it.
    /// </summary>
    private bool suppressMessages;
    /// <summary>
    /// Set only by BeginAddWithSeed; BeginAdd leaves it at its current value.
    /// </summary>
    private bool isReturn;
    private AccessChecker authorizer;
    /// <summary>
    /// Drives ApplyModeState, InitializeView, ResetToEditMode and the date editor styling in
    /// LoadNewRecord.
    /// </summary>
    private DataHelper.EditMode editMode;
    private System.ComponentModel.IContainer componentContainer;
    private DevExpress.XtraEditors.PanelControl topPanel;
    private System.Windows.Forms.Panel headerPanel;
    private DevExpress.XtraEditors.SimpleButton refreshButton;
    private DevExpress.XtraEditors.SimpleButton closeButton;
    private DevExpress.XtraEditors.SimpleButton cancelButton;
    private DevExpress.XtraGrid.GridControl gridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView;
    private DevExpress.XtraGrid.Views.Grid.GridView paymentsView;
    private DevExpress.XtraGrid.Views.Grid.GridView summaryView;
    private DevExpress.XtraEditors.DateEdit dateEdit;
    private DevExpress.XtraEditors.TextEdit referenceEdit;
    private DevExpress.XtraEditors.ComboBoxEdit rateCombo;
    private DevExpress.XtraEditors.TextEdit stampEdit;
    private DevExpress.XtraEditors.TextEdit currencyCodeEdit;
    private DevExpress.XtraEditors.TextEdit rateEdit;
    private DevExpress.XtraEditors.LabelControl totalLabel;
    private DevExpress.XtraGrid.Columns.GridColumn codeColumn;
    private DevExpress.XtraGrid.Columns.GridColumn editableColumn;
    private DevExpress.XtraGrid.Columns.GridColumn unitColumn;
    private DevExpress.XtraGrid.Columns.GridColumn priceColumn;
    private DevExpress.XtraGrid.Columns.GridColumn amountColumn;
    private DevExpress.XtraGrid.Columns.GridColumn statusColumn;
    private DevExpress.XtraGrid.Columns.GridColumn remarkColumn;
    private DevExpress.XtraGrid.Columns.GridColumn discountColumn;
    private DevExpress.XtraEditors.SimpleButton submitButton;
    private DevExpress.XtraEditors.SimpleButton deleteButton;
    private DevExpress.XtraEditors.SimpleButton acceptButton;
    private DevExpress.XtraEditors.SimpleButton printButton;
    private DevExpress.XtraGrid.Columns.GridColumn rowNoColumn;
    private DevExpress.XtraGrid.Columns.GridColumn dateColumn;
    private System.Windows.Forms.Timer refreshTimer;
    private DevExpress.XtraEditors.PictureEdit previewPicture;
    private DevExpress.XtraEditors.TextEdit exchangeRateEdit;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit quantityRepository;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit unitRepository;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit priceRepository;
    private DevExpress.XtraEditors.TextEdit codeEdit;
    private DevExpress.XtraGrid.Columns.GridColumn noteColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit noteRepository;
    private DevExpress.XtraEditors.TextEdit codePrefixEdit;
    private DevExpress.XtraEditors.SimpleButton detailButton;
    private DevExpress.XtraGrid.Columns.GridColumn rowIdColumn;
    private DevExpress.XtraEditors.SimpleButton browseButton;
    private DevExpress.XtraEditors.LookUpEdit categoryLookup;
    private DevExpress.XtraGrid.Columns.GridColumn customerColumn;
    private System.Windows.Forms.Panel leftPanel;
    private System.Windows.Forms.Panel middlePanel;
    private System.Windows.Forms.Panel bottomPanel;
    private System.Windows.Forms.Panel taxPanel;
    private DevExpress.XtraEditors.LabelControl previewLabel;
    private System.Windows.Forms.Panel bodyPanel;
    private DevExpress.XtraEditors.LabelControl dateLabel;
    private DevExpress.XtraEditors.LabelControl sourceLabel;
    private DevExpress.XtraEditors.LabelControl numberLabel;
    private DevExpress.XtraEditors.LabelControl rateLabel;
    private DevExpress.XtraEditors.LabelControl currencyLabel;
    private DevExpress.XtraEditors.LabelControl customerLabel;
    private DevExpress.XtraEditors.LabelControl discountLabel;
    private DevExpress.XtraEditors.LabelControl remarkLabel;
    private DevExpress.XtraEditors.LabelControl grandTotalLabel;
    private DevExpress.XtraGrid.Columns.GridColumn detailColumn;
    private DevExpress.XtraEditors.TextEdit noteEdit;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit referenceRepository;
    private DevExpress.XtraEditors.LabelControl referenceLabel;
    private DevExpress.XtraEditors.ComboBoxEdit categoryEdit;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox statusItemsRepository;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit remarkRepository;
    private DevExpress.XtraGrid.Columns.GridColumn lineRemarkColumn;
    private DevExpress.XtraEditors.TextEdit debitTotalEdit;
    private DevExpress.XtraEditors.LabelControl debitLabel;
    private DevExpress.XtraGrid.Columns.GridColumn taxColumn;
    private DevExpress.XtraEditors.MemoEdit memoEdit;
    private DevExpress.XtraEditors.SimpleButton clearButton;
    private DevExpress.XtraEditors.LabelControl statusLabel;
    private DevExpress.XtraGrid.Columns.GridColumn vatColumn;
    private DevExpress.XtraGrid.Columns.GridColumn netColumn;
    private DevExpress.XtraEditors.ComboBoxEdit adjustmentEdit;
    private DevExpress.XtraEditors.LabelControl taxLabel;
    private DevExpress.XtraGrid.Columns.GridColumn bankColumn;
    private DevExpress.XtraEditors.TextEdit creditTotalEdit;
    private DevExpress.XtraEditors.LabelControl creditLabel;
    private DevExpress.XtraGrid.Columns.GridColumn costColumn;
    private DevExpress.XtraGrid.Columns.GridColumn profitColumn;
    private DevExpress.XtraGrid.Columns.GridColumn projectColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit dateRepository;
    private DevExpress.XtraGrid.Columns.GridColumn approvalColumn;
    private DevExpress.XtraEditors.SimpleButton printPreviewButton;
    private DataAccess2 entryState = new DataAccess2();
    private string insertCommand = rb.sen(-1292548851);
    private string selectCommand = rb.sen(-1292202852);
    private string footerText = rb.sen(-1292812952);
    private string accountType = string.Empty;
    /// <summary>
    /// Empty for a new document, the first constructor argument in edit mode, and kept equal to
    /// referenceEdit.Text by ApplyNextNumber and ApplyDefaultNumber.
    /// </summary>
    private string documentId = string.Empty;
    /// <summary>
    /// Captured from categoryEdit right after the warehouse list is filled, so it holds the
    /// category text the new record starts with.
    /// </summary>
    private string originalCode = string.Empty;
    private string projectCode = string.Empty;
    private string costCenter = string.Empty;
    private string department = string.Empty;
    private string branch = string.Empty;
    private string region = string.Empty;
    private string owner = string.Empty;
    private string memo = string.Empty;
    private string remark = string.Empty;
    private string settingNine = string.Empty;
    private string settingTen = string.Empty;
    private bool isLoaded = true;
    /// <summary>
    /// LoadNewRecord overwrites this with one of two values chosen by AppSettings.ajpl.
    /// </summary>
    private string unitName = rb.sen(-1292826108);
    /// <summary>
    /// Cleared by both BeginAdd paths before the view is initialised.
    /// </summary>
    private bool allowReload = true;
    public string authorizationCode = string.Empty;

    /// <summary>
    /// Opens the form in new mode: the argument becomes the account type that the number tracker is
    /// built from, and documentId stays empty. The helpers must exist before ApplyModeState, since
    /// its NewState branch calls SetReadOnly, which queries the authorizer.
    /// </summary>
    public DocumentEditForm(string sentSalesGroupID)
    {
        InitializeComponent();
        this.accountType = sentSalesGroupID;
        this.editMode = DataHelper.EditMode.NewState;
        this.database = new DataAccess(AppContext.CurrentUser);
        this.authorizer = new AccessChecker();
        this.calculator = new PriceCalculator(AppContext.CurrentUser);
        this.receipts = new CodeTracker(accountType);
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.imageLoader = new DetailSource(AppContext.CurrentUser);
        this.journal = new DefaultOptions();
        this.validator = new DocumentValidator();
        this.ApplyModeState();
        this.documentId = string.Empty;
    }
    /// <summary>
    /// Opens the form in edit mode: the first argument becomes documentId and the second is the
    /// account type used for the number tracker. InitializeView later passes documentId to
    /// LoadHeader.
    /// </summary>
    public DocumentEditForm(string sentSalesGroupID, string sentGroupIDX)
    {
        InitializeComponent();
        this.accountType = sentGroupIDX;
        this.editMode = DataHelper.EditMode.EditState;
        this.database = new DataAccess(AppContext.CurrentUser);
        this.authorizer = new AccessChecker();
        this.calculator = new PriceCalculator(AppContext.CurrentUser);
        this.receipts = new CodeTracker(sentGroupIDX);
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.imageLoader = new DetailSource(AppContext.CurrentUser);
        this.journal = new DefaultOptions();
        this.validator = new DocumentValidator();
        this.ApplyModeState();
        this.documentId = sentSalesGroupID;
    }
    /// <summary>
    /// Starts the add flow with reloads off and messages suppressed; InitializeView ignores the
    /// null sender and arguments.
    /// </summary>
    public void BeginAdd()
    {
        this.allowReload = false;
        this.suppressMessages = true;
        this.InitializeView(null, null);
    }
    /// <summary>
    /// Same as BeginAdd, but also sets isReturn before the view is initialised.
    /// </summary>
    public void BeginAddWithSeed()
    {
        this.allowReload = false;
        this.suppressMessages = true;
        this.isReturn = true;
        this.InitializeView(null, null);
    }
    /// <summary>
    /// Switches to edit state, suppresses messages and returns whatever SaveEntry gives back, with
    /// the out identifier coming from SaveEntry, not from the empty value assigned first.
    /// </summary>
    public int BeginEdit(out string salesGroupID)
    {
        salesGroupID = string.Empty;
        this.editMode = DataHelper.EditMode.EditState;
        this.suppressMessages = true;

        return this.SaveEntry(false, out salesGroupID);
    }
    /// <summary>
    /// NewState resets the record and applies the placeholder number, while EditState unlocks the
    /// editors and loads the stored header. ProcessState and SuccessState take neither branch. A
    /// new SessionTracker is created and started on every call.
    /// </summary>
    private void InitializeView(object sender, System.EventArgs e)
    {
        this.statusColumn.Caption = rb.sen(-1292769234);
        this.remarkColumn.Visible = false;
        this.taxLabel.Visible = false;
        this.adjustmentEdit.Visible = false;
        if (this.editMode == DataHelper.EditMode.NewState)
        {
            this.LoadNewRecord();
            this.ApplyDefaultNumber();
        }
        else if (this.editMode == DataHelper.EditMode.EditState)
        {
            this.SetReadOnly(false);
            this.LoadHeader(this.documentId);
        }
        // With multi-currency off, both currency editors and their labels are hidden together.
        if (!AppSettings.MultiCurrency)
        {
            this.rateCombo.Visible = false;
            this.exchangeRateEdit.Visible = false;
            this.currencyLabel.Visible = false;
            this.rateLabel.Visible = false;
        }
        this.formTracker = new SessionTracker(this.statusLabel);
        this.formTracker.Start();
        // Giving the memo the form's back colour and no border makes it read as plain text, not as
        // an input box.
        this.memoEdit.BackColor = this.BackColor;
        this.memoEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        DataHelper.StyleControl(this.topPanel);
        DataHelper.StyleControl(this.acceptButton);
        DataHelper.StyleControl(this.cancelButton);
        DataHelper.StyleControl(this.refreshButton);
        DataHelper.StyleControl(this.deleteButton);
        DataHelper.StyleControl(this.closeButton);
        DataHelper.StyleControl(this.printPreviewButton);
        DataHelper.ApplyGridStyle(this.gridView);
        DataHelper.ApplyColumnStyle(this.codeColumn);
        DataHelper.ApplyColumnStyle(this.editableColumn);
        DataHelper.ApplyColumnStyle(this.unitColumn);
        DataHelper.ApplyColumnStyle(this.noteColumn);
        DataHelper.ApplyColumnStyle(this.priceColumn);
        DataHelper.ApplyColumnStyle(this.amountColumn);
        DataHelper.ApplyColumnStyle(this.vatColumn);
        DataHelper.ApplyColumnStyle(this.costColumn);
        DataHelper.ApplyColumnStyle(this.netColumn);
        DataHelper.ApplyColumnStyle(this.statusColumn);
        DataHelper.ApplyColumnStyle(this.remarkColumn);
        DataHelper.ApplyColumnStyle(this.discountColumn);
        DataHelper.ApplyColumnStyle(this.detailColumn);
        DataHelper.ApplyColumnStyle(this.projectColumn);
        DataHelper.ApplyColumnStyle(this.approvalColumn);
    }
    /// <summary>
    /// Discards any previous temp table and creates an empty one that has a name but no columns.
    /// </summary>
    private void CreateTempTable()
    {
        tempTable = null;
        tempTable = new System.Data.DataTable(rb.sen(-1292202833));
    }
    /// <summary>
    /// Builds the 25-column line table: ten decimal columns, one DateTime column and fourteen
    /// columns left at the DataColumn default string type. RecalculateTotals sums three of the
    /// decimal columns by the same keys, so renaming a key here breaks the totals.
    /// </summary>
    private void CreateItemsTable()
    {
        lineRows = null;
        lineRows = new System.Data.DataTable(rb.sen(-1292789348));
        lineRows.Columns.Add(rb.sen(-1292813052));
        lineRows.Columns.Add(rb.sen(-1292789343));
        lineRows.Columns.Add(rb.sen(-1292658103));
        lineRows.Columns.Add(rb.sen(-1292819850));
        lineRows.Columns.Add(rb.sen(-1292803230));
        lineRows.Columns.Add(rb.sen(-1292764032));
        lineRows.Columns.Add(rb.sen(-1292782629));
        lineRows.Columns.Add(rb.sen(-1292202819), typeof(decimal));
        lineRows.Columns.Add(rb.sen(-1292202932), typeof(decimal));
        lineRows.Columns.Add(rb.sen(-1292803198), typeof(decimal));
        lineRows.Columns.Add(rb.sen(-1292006287), typeof(decimal));
        lineRows.Columns.Add(rb.sen(-1292763996));
        lineRows.Columns.Add(rb.sen(-1292764141), typeof(decimal));
        lineRows.Columns.Add(rb.sen(-1292874886), typeof(decimal));
        lineRows.Columns.Add(rb.sen(-1292790349), typeof(decimal));
        lineRows.Columns.Add(rb.sen(-1292875567), typeof(decimal));
        lineRows.Columns.Add(rb.sen(-1292202913));
        lineRows.Columns.Add(rb.sen(-1292202911));
        lineRows.Columns.Add(rb.sen(-1292764251));
        lineRows.Columns.Add(rb.sen(-1292825454));
        lineRows.Columns.Add(rb.sen(-1292219442));
        lineRows.Columns.Add(rb.sen(-1292725084), typeof(decimal));
        lineRows.Columns.Add(rb.sen(-1292202894), typeof(decimal));
        // The only typed date column; every untyped column above holds strings, so numbers stored
        // there are not summed as decimals.
        lineRows.Columns.Add(rb.sen(-1292744732), typeof(System.DateTime));
        lineRows.Columns.Add(rb.sen(-1292660283));
        maxLineNumber = 0;
    }

    /// <summary>
    /// Builds the six-column payments table; four of its column keys are the same keys used by the
    /// line table, and only the last column is decimal.
    /// </summary>
    private void CreatePaymentsTable()
    {
        historyRows = null;
        historyRows = new System.Data.DataTable(rb.sen(-1292638781));
        historyRows.Columns.Add(rb.sen(-1292813052));
        historyRows.Columns.Add(rb.sen(-1292234194));
        historyRows.Columns.Add(rb.sen(-1292789343));
        historyRows.Columns.Add(rb.sen(-1292764032));
        historyRows.Columns.Add(rb.sen(-1292149093));
        historyRows.Columns.Add(rb.sen(-1292764141), typeof(decimal));
    }

    /// <summary>
    /// NewState and SuccessState share one title and button text, and EditState and ProcessState
    /// share the other; ProcessState differs from EditState only in disabling cancel. EditState and
    /// ProcessState leave detailButton as it was.
    /// </summary>
    private void ApplyModeState()
    {
        switch (editMode)
        {
            case DataHelper.EditMode.NewState:

                acceptButton.Enabled = false;
                deleteButton.Enabled = false;
                refreshButton.Enabled = true;
                cancelButton.Enabled = true;
                detailButton.Enabled = false;
                printPreviewButton.Enabled = false;
                refreshButton.Image = iResLib.Properties.Resources.refresh_16;
                DataHelper.SetFormTitle(this, 1, rb.sen(-1292006390), rb.sen(-1292006363), string.Empty);
                refreshButton.Text = rb.sen(-1292816689);
                SetReadOnly(false);
                break;

            case DataHelper.EditMode.EditState:

                acceptButton.Enabled = true;
                deleteButton.Enabled = true;
                refreshButton.Enabled = true;
                cancelButton.Enabled = true;
                printPreviewButton.Enabled = true;
                refreshButton.Image = iResLib.Properties.Resources.delete;
                DataHelper.SetFormTitle(this, 2, rb.sen(-1292006343), rb.sen(-1292006363), documentId);
                refreshButton.Text = rb.sen(-1292824910);
                break;

            case DataHelper.EditMode.ProcessState:

                acceptButton.Enabled = true;
                deleteButton.Enabled = true;
                refreshButton.Enabled = true;
                cancelButton.Enabled = false;
                printPreviewButton.Enabled = true;
                refreshButton.Image = iResLib.Properties.Resources.delete;
                DataHelper.SetFormTitle(this, 2, rb.sen(-1292006343), rb.sen(-1292006363), documentId);
                refreshButton.Text = rb.sen(-1292824910);
                break;

            // A successful save resets the form to a blank record and then locks every editor,
            // leaving accept as the only enabled action.
            case DataHelper.EditMode.SuccessState:

                acceptButton.Enabled = true;
                deleteButton.Enabled = false;
                refreshButton.Enabled = false;
                cancelButton.Enabled = false;
                detailButton.Enabled = false;
                printPreviewButton.Enabled = false;
                refreshButton.Image = iResLib.Properties.Resources.refresh_16;
                DataHelper.SetFormTitle(this, 1, rb.sen(-1292006390), rb.sen(-1292006363), string.Empty);
                // LoadNewRecord has to run before SetReadOnly(true), because the reset and
                // rebinding would otherwise happen on controls that are already locked.
                this.LoadNewRecord();
                refreshButton.Text = rb.sen(-1292816689);
                this.SetReadOnly(true);
                DataHelper.SetStatus(Messages.uzj);
                break;
        }
    }

    /// <summary>
    /// Resets every header field, reloads the ten defaults, refills the combos, rebuilds the three
    /// tables and binds the new line table to the grid. Totals and the exchange rate go back to 0m.
    /// </summary>
    private void LoadNewRecord()
    {
        this.NoOpInit();
        this.journal = new DefaultOptions();
        this.projectCode = this.journal.aqee(rb.sen(-1292805316));
        this.costCenter = this.journal.aqee(rb.sen(-1292805341));
        this.department = this.journal.aqee(rb.sen(-1292805252));
        this.branch = this.journal.aqee(rb.sen(-1292805941));
        this.region = this.journal.aqee(rb.sen(-1292805902));
        this.owner = this.journal.aqee(rb.sen(-1292805367));
        this.memo = this.journal.aqee(rb.sen(-1292810896));
        this.remark = this.journal.aqee(rb.sen(-1292805916));
        this.settingNine = this.journal.aqee(rb.sen(-1292805627));
        this.settingTen = this.journal.aqee(rb.sen(-1292805579));
        this.referenceEdit.Text = string.Empty;
        this.codePrefixEdit.EditValue = AppSettings.BranchCode;
        // An editable date starts at local machine time; a locked date takes the time returned by
        // the calculator, so users who cannot change the date get that value.
        if (!this.dateEdit.Properties.ReadOnly)
        {
            this.dateEdit.EditValue = DateTime.Now;
        }
        else
        {
            this.dateEdit.EditValue = this.calculator.GetServerTime();
        }
        this.codeEdit.EditValue = string.Empty;
        this.categoryLookup.EditValue = string.Empty;
        this.rateCombo.Text = string.Empty;
        this.exchangeRateEdit.EditValue = 0m;
        this.debitTotalEdit.EditValue = 0m;
        this.creditTotalEdit.EditValue = 0m;
        this.balance = 0;
        this.originalBalance = 0;
        this.entryCount = 0;
        this.noteEdit.Text = string.Empty;
        this.gridControl.DataSource = null;
        this.currencyCodeEdit.EditValue = AccessChecker.AccessLevel2;
        this.rateEdit.EditValue = 0m;
        this.previewPicture.Image = null;
        this.memoEdit.Text = string.Empty;
        DataHelper.SetStatus(Messages.uzh);
        this.comboBinder.ebh(this.rateCombo);
        this.sourceLabel.Text = rb.sen(-1292802206);
        this.customerLabel.Text = rb.sen(-1292811468);
        this.comboBinder.Bind(this.categoryLookup, rb.sen(-1292802192));
        this.noteColumn.Caption = rb.sen(-1292608127);
        this.comboBinder.FillWarehouses(this.categoryEdit, this.editMode, out this.lookupFlag);
        this.comboBinder.ebc(this.adjustmentEdit);
        this.CreateItemsTable();
        this.CreatePaymentsTable();
        this.CreateTempTable();
        this.originalCode = this.categoryEdit.Text;
        this.taxPanel.Visible = AppSettings.ShowPicture;
        DataHelper.FormatRateEdit(this.exchangeRateEdit);
        DataHelper.FormatQuantityEdit(this.debitTotalEdit, true);
        DataHelper.FormatQuantityEdit(this.creditTotalEdit, true);
        DataHelper.FormatAmountEdit(this.rateEdit, true);
        DataHelper.FormatQuantityItem(this.noteRepository);
        DataHelper.FormatAmountItem(this.unitRepository);
        DataHelper.FormatQuantityItem(this.quantityRepository);
        DataHelper.FormatAmountItem(this.priceRepository);
        DataHelper.FormatRateItem(this.referenceRepository);
        DataHelper.FormatQuantityColumn(this.noteColumn);
        DataHelper.FormatQuantityColumn(this.priceColumn);
        DataHelper.FormatAmountColumn(this.statusColumn);
        DataHelper.FormatAmountColumn(this.remarkColumn);
        DataHelper.FormatAmountColumn(this.discountColumn);
        DataHelper.FormatRateColumn(this.detailColumn);
        // The date editor gets the editable style only for a new record; in SuccessState, which
        // also calls this method, it gets the plain style.
        if (this.editMode == DataHelper.EditMode.NewState)
        {
            DataHelper.StyleEditableControl(this.dateEdit);
        }
        else
        {
            DataHelper.StyleControl(this.dateEdit);
        }
        this.gridControl.DataSource = this.lineRows;
        this.editableColumn.OptionsColumn.AllowEdit = true;
        // The if/else below always overwrites this assignment, so AppSettings.ajpl alone decides
        // the final unitName.
        this.unitName = AppSettings.ajmf.ToString();
        if (AppSettings.ajpl.Equals(rb.sen(-1292824272)))
        {
            this.unitName = rb.sen(-1292826108);
        }
        else
        {
            this.unitName = rb.sen(-1292814085);
        }
        this.refreshPending = false;
        this.detailColumn.Visible = AppSettings.ajqi;
        this.netColumn.Visible = AppSettings.ShowRemark;
        this.vatColumn.Visible = AppSettings.ShowUnitGroup;
        this.costColumn.Visible = AppSettings.ShowTax;
        this.projectColumn.Visible = AppSettings.TrackUpdates;
        this.approvalColumn.Visible = AppSettings.TrackUpdates;
        // Status and amount are never user-editable, and status and discount start hidden
        // regardless of the settings applied just above.
        this.statusColumn.OptionsColumn.AllowEdit = false;
        this.amountColumn.OptionsColumn.AllowEdit = false;
        this.statusColumn.Visible = false;
        this.discountColumn.Visible = false;
        // rateEdit is hidden, yet RecalculateTotals still writes the rounded total into it.
        this.rateEdit.Visible = false;
        this.categoryLookup.Enabled = true;
        this.browseButton.Enabled = true;
        this.codeEdit.Enabled = true;
        this.submitButton.Enabled = true;
        this.clearButton.Visible = false;
        this.printButton.Visible = false;
        this.detailButton.Visible = false;
    }

    /// <summary>
    /// Applies one lock value to the header editors and disables the grid and action buttons when
    /// locked. The number and date editors stay read-only whenever aop returns true for their
    /// access level, even when unlocking. codeEdit is always read-only.
    /// </summary>
    private void SetReadOnly(bool sentLockValue)
    {
        if (authorizer.aop(rb.sen(-1292202524), AccessChecker.AccessLevel.EditNumber, true))
        {
            referenceEdit.Properties.ReadOnly = true;
        }
        else
        {
            referenceEdit.Properties.ReadOnly = sentLockValue;
        }

        if (authorizer.aop(rb.sen(-1292202524), AccessChecker.AccessLevel.EditDate, true))
        {
            dateEdit.Properties.ReadOnly = true;
        }
        else
        {
            dateEdit.Properties.ReadOnly = sentLockValue;
        }

        codeEdit.Properties.ReadOnly = true;

        categoryLookup.Properties.ReadOnly = sentLockValue;
        rateCombo.Properties.ReadOnly = sentLockValue;
        exchangeRateEdit.Properties.ReadOnly = sentLockValue;
        categoryEdit.Properties.ReadOnly = sentLockValue;
        rateEdit.Properties.ReadOnly = sentLockValue;
        noteEdit.Properties.ReadOnly = sentLockValue;
        adjustmentEdit.Properties.ReadOnly = sentLockValue;

        gridControl.Enabled = !sentLockValue;
        browseButton.Enabled = !sentLockValue;
        printButton.Enabled = !sentLockValue;
        submitButton.Enabled = !sentLockValue;
    }

    /// <summary>
    /// For each of five columns, its AppSettings flag forces focus on; otherwise the column follows
    /// the argument. For example, with ajqb false and an argument of false, priceColumn cannot take
    /// focus.
    /// </summary>
    private void SetColumnFocus(bool sentLockValue)
    {
        if (AppSettings.ajqb)
        {
            priceColumn.OptionsColumn.AllowFocus = true;
        }
        else
        {
            priceColumn.OptionsColumn.AllowFocus = sentLockValue;
        }
        if (AppSettings.ajqc)
        {
            amountColumn.OptionsColumn.AllowFocus = true;
        }
        else
        {
            amountColumn.OptionsColumn.AllowFocus = sentLockValue;
        }
        if (AppSettings.ajqd)
        {
            statusColumn.OptionsColumn.AllowFocus = true;
        }
        else
        {
            statusColumn.OptionsColumn.AllowFocus = sentLockValue;
        }
        if (AppSettings.ajqe)
        {
            remarkColumn.OptionsColumn.AllowFocus = true;
        }
        else
        {
            remarkColumn.OptionsColumn.AllowFocus = sentLockValue;
        }
        if (AppSettings.ajqf)
        {
            detailColumn.OptionsColumn.AllowFocus = true;
        }
        else
        {
            detailColumn.OptionsColumn.AllowFocus = sentLockValue;
        }
    }

    /// <summary>
    /// Empty body; RecalculateTotals calls it with no effect.
    /// </summary>
    private void NoOpStep()
    {
    }

    /// <summary>
    /// Only a processed document moves back to edit state and refreshes its buttons; all other
    /// states are left unchanged.
    /// </summary>
    private void ResetToEditMode()
    {
        if (this.editMode == DataHelper.EditMode.ProcessState)
        {
            this.editMode = DataHelper.EditMode.EditState;
            ApplyModeState();
        }
    }

    /// <summary>
    /// Looks through the open forms and refreshes each one whose Name matches the search form's
    /// name, casting it to EntrySearchForm; it does nothing while messages are suppressed.
    /// </summary>
    private void RefreshOpenViews()
    {
        if (this.suppressMessages)
        {
            return;
        }
        for (int i = 0; i < Application.OpenForms.Count; i++)
        {
            Form frm = Application.OpenForms[i];
            if (frm.Name.Equals(rb.sen(-1292005935)))
            {
                ((EntrySearchForm)frm).RefreshData();
            }
        }
    }

    /// <summary>
    /// Takes the next number from the account type's tracker and keeps documentId equal to the text
    /// shown.
    /// </summary>
    private void ApplyNextNumber()
    {
        referenceEdit.Text = receipts.ReadValue();
        documentId = referenceEdit.Text;
    }

    /// <summary>
    /// Shows a fixed placeholder number for a new document and mirrors it into documentId.
    /// </summary>
    private void ApplyDefaultNumber()
    {
        this.referenceEdit.Text = rb.sen(-1292802568);
        this.documentId = this.referenceEdit.Text;
    }

    /// <summary>
    /// Sums three decimal columns over the bound rows, rounds only the grand total, and writes all
    /// three totals to their editors. Then it moves ProcessState back to EditState and passes the
    /// row count to the warehouse state update.
    /// </summary>
    private void RecalculateTotals()
    {
        decimal totalAmount = 0;
        int i;
        System.Data.DataTable dsGrid = (System.Data.DataTable)this.gridControl.DataSource;
        totalAmount = 0;
        i = 0;
        // The sums are zeroed before the null check, so with no data source they end at 0 while
        // the editors keep their previous values.
        sumOfDebit = 0;
        sumOfCredit = 0;
        if (dsGrid == null)
        {
            return;
        }
        foreach (System.Data.DataRow dr in dsGrid.Rows)
        {
            totalAmount += DataHelper.ToDecimal(dr[rb.sen(-1292790349)]);
            sumOfDebit += DataHelper.ToDecimal(dr[rb.sen(-1292803198)]);
            sumOfCredit += DataHelper.ToDecimal(dr[rb.sen(-1292202819)]);
            i++;
        }
        // Math.Round on a decimal rounds halves to even: rows of 10.005 and 2.5 with TotalDecimals
        // 2 give 12.505, which rounds to 12.50. The debit and credit sums are not rounded.
        totalAmount = Math.Round(totalAmount, AppSettings.TotalDecimals);
        this.rateEdit.EditValue = totalAmount;
        this.debitTotalEdit.EditValue = sumOfDebit;
        this.creditTotalEdit.EditValue = sumOfCredit;
        NoOpStep();
        ResetToEditMode();
        // i equals the number of rows summed, for example 3 for a three-line document.
        ComboBinder.UpdateWarehouseState(categoryEdit, lookupFlag, i);
    }

    /// <summary>
    /// Empty body; LoadNewRecord calls it first with no effect.
    /// </summary>
    private void NoOpInit()
    {
    }
}
