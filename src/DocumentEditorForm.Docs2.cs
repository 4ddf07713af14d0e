using System;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// What the invoice editor's pieces use but none of them defines: its constructors (a new
/// document of a type; a stored document by its number and type), its state, its helpers under
/// the names the pieces call them (one field each; the pieces of the other dialect reach the same
/// object under an obfuscated name), the way in for DialogRunner (afia), and the members no piece
/// writes: the totals, the edit state of the controls, the line tables and a new document.
/// </summary>
public sealed partial class DocumentEditorForm
{
    // ---------------------------------------------------------------- the document and its state

    private readonly string accountType;
    private string currentCode = string.Empty;
    private DataHelper.EditMode editMode = DataHelper.EditMode.Idle;
    private DateTime documentDate;
    private bool isLoaded;
    private bool isNewRow;
    private bool rowModified;
    private bool isDirty;
    private bool pendingRefresh;
    private bool suspendColumnUpdate;
    private bool hasNegativeAmounts;
    private bool amountsVerified;
    private bool auditSuppressed;
    private bool skipAccessCheck;
    private bool isExtendedMode;
    private bool afar;
    private bool afas;
    private bool afch;

    /// <summary>The reason given when a permission was asked for (written into the header and the audit row).</summary>
    internal string permissionReason = string.Empty;

    private readonly string headerTable = StringResolver.sen(-1292548851);
    private readonly string detailTable = StringResolver.sen(-1292202852);
    private readonly string archiveTable = StringResolver.sen(-1292812952);
    /// <summary>Whether the save checks the user's right on the document table (off for an unattended save).</summary>
    private bool formCode = true;

    /// <summary>The document's lines (bound to the grid) and the source lines they were taken from.</summary>
    private DataTable itemsTable;
    private DataTable afal;
    private int afam;
    private int afan;
    private int entrySequence;

    // header values kept outside the controls
    private string categoryCode = string.Empty;
    private string generatedCode = string.Empty;
    private string afco = string.Empty;
    private string costCenter = string.Empty;
    private string cashAccount = string.Empty;
    private string departmentCode = string.Empty;
    private string divisionCode = string.Empty;
    private string regionCode = string.Empty;
    private string branchCode = AppSettings.BranchCode;
    private string sectionCode = string.Empty;
    private string alternateCode = string.Empty;
    private string remarkText = string.Empty;
    private string typeName = string.Empty;
    private string userCode = AppSettings.UserCode;
    private string terminalCode = AppSettings.StationName;
    private string warehouseCode = string.Empty;
    private string priceLevel = AppSettings.PriceLevel;
    private string afby = string.Empty;
    private string afau = string.Empty;
    private string accountReference = string.Empty;
    private string accountTerms = string.Empty;
    private decimal afck;
    private decimal afcr;
    private decimal adjustmentAmount;
    private decimal initialAmount;
    private decimal totalAmount;
    private decimal baseAmount;
    private decimal rateValue;
    private decimal carriedAmount;
    private decimal carriedBase;
    private decimal carriedTax;
    private decimal creditAmount;

    // ---------------------------------------------------------------- helpers

    private readonly AccessChecker accessControl = new AccessChecker();
    private readonly DocumentValidator validator = new DocumentValidator();
    private readonly DefaultOptions entryWriter = new DefaultOptions();
    private readonly DataAccess afac = new DataAccess(AppContext.CurrentUser);
    private readonly ComboBinder BalanceService = new ComboBinder(AppContext.CurrentUser);
    private readonly PriceCalculator afag = new PriceCalculator(AppContext.CurrentUser);
    private readonly DetailSource afai = new DetailSource(AppContext.CurrentUser);
    private readonly DataAccess2 EntryFields = new DataAccess2();
    private readonly CodeTracker afaf;
    private readonly CodeTracker codeSequence = new CodeTracker(StringResolver.sen(-1292478186));

    public DocumentEditorForm(string accountType)
        : this(string.Empty, accountType)
    {
    }

    /// <summary>A stored document (its number) of the type, loaded and held when the window opens.</summary>
    public DocumentEditorForm(string code, string accountType)
    {
        this.InitializeComponent();
        this.accountType = accountType ?? string.Empty;
        this.currentCode = code ?? string.Empty;
        this.afaf = new CodeTracker(this.accountType);
        this.itemsTable = CreateLinesTable();
        this.afal = CreateSourceTable();
        this.dataGrid.DataSource = this.itemsTable;
        this.documentDateEdit.DateTime = DateTime.Today;
        this.dueDateEdit.DateTime = DateTime.Today;
        this.accountLookUp.EditValue = this.referenceEdit.EditValue = string.Empty;
        this.ApplyEditMode();
    }

    // the same objects under the names of the pieces' other dialect
    private string afay { get { return this.accountType; } }
    private string afaw { get { return this.detailTable; } }
    private string afav { get { return this.headerTable; } }
    private string documentKind { get { return this.headerTable; } }
    private string documentKey { get { return this.currentCode; } }
    private bool isAuditSuppressed { get { return this.auditSuppressed; } }
    private string afbe { get { return this.cashAccount; } set { this.cashAccount = value; } }
    private string linkedCode { get { return this.afco; } }
    private DataTable entryContext { get { return this.afal; } }
    private PriceCalculator CostCalculator { get { return this.afag; } }
    private ComboBinder afad { get { return this.BalanceService; } }
    private DetailSource ItemCodeService { get { return this.afai; } }
    private DataAccess DuplicateChecker { get { return this.afac; } }
    private CodeTracker LinkUpdater { get { return this.afaf; } }
    private DevExpress.XtraEditors.TextEdit afel { get { return this.employeeEdit; } }
    private DevExpress.XtraEditors.TextEdit afde { get { return this.partyEdit; } }
    private DevExpress.XtraEditors.MemoEdit affm { get { return this.noteEdit; } }
    private DevExpress.XtraEditors.SpinEdit afen { get { return this.feeEdit; } }
    private DevExpress.XtraEditors.SpinEdit affr { get { return this.cashEdit; } }
    private DevExpress.XtraEditors.TextEdit affu { get { return this.extraEdit; } }
    private DevExpress.XtraEditors.DateEdit affo { get { return this.dueDateEdit; } }
    private DevExpress.XtraEditors.TextEdit firstFocusEdit { get { return this.codeEdit; } }
    private DevExpress.XtraGrid.Columns.GridColumn codeColumn { get { return this.afds; } }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        this.afap.Start();
        if (this.currentCode.Length > 0)
        {
            this.LoadDocument(this.currentCode);
        }
        this.ApplyTabColumns();
    }

    // ---------------------------------------------------------------- DialogRunner's way in

    /// <summary>
    /// Readies the stored document for an unattended re-save: loaded without a hold, a permission
    /// check or a prompt, with every line marked to be posted again.
    /// </summary>
    public void afia()
    {
        this.auditSuppressed = true;
        this.skipAccessCheck = true;
        this.afch = true;
        this.formCode = false;
        this.LoadDocument(this.currentCode);
    }

    /// <summary>Saves the document readied by <see cref="afia()"/>: 0 when saved, with the message.</summary>
    public int afia(out string message)
    {
        return this.SaveEntry(false, out message);
    }

    // ---------------------------------------------------------------- the line tables

    /// <summary>The line table the grid shows: one column for each value the pieces keep on a line.</summary>
    private static DataTable CreateLinesTable()
    {
        DataTable table = new DataTable(StringResolver.sen(-1292202852));
        int[] texts = { -1292813052, -1292789343, -1292658103, -1292819850, -1292764032, -1292782629, -1292202932, -1292763996,
            -1292202913, -1292219442, -1292764251, -1292825454, -1292202911, -1292660283, -1292745024, -1292149093, -1292764193 };
        int[] amounts = { -1292803198, -1292202819, -1292764141, -1292874886, -1292875628, -1292875691, -1292875758, -1292790349,
            -1292875567, -1292725084, -1292203008, -1292202894, -1292745063, -1292427231, -1292427215, -1292426815 };
        foreach (int key in texts)
        {
            table.Columns.Add(StringResolver.sen(key), typeof(string)).DefaultValue = string.Empty;
        }
        foreach (int key in amounts)
        {
            table.Columns.Add(StringResolver.sen(key), typeof(decimal)).DefaultValue = 0m;
        }
        // A new line's quantity is unread until its item is typed: the item cell then makes it 1 (DocumentEditorForm.4).
        table.Columns[StringResolver.sen(-1292803198)].DefaultValue = DBNull.Value;
        table.Columns.Add(StringResolver.sen(-1292803230), typeof(int)).DefaultValue = 0;
        table.Columns.Add(StringResolver.sen(-1292744732), typeof(DateTime));
        return table;
    }

    /// <summary>The lines of the source document a new document is built from (line, source key, item, source line, price).</summary>
    private static DataTable CreateSourceTable()
    {
        DataTable table = new DataTable(StringResolver.sen(-1292638781));
        foreach (int key in new int[] { -1292813052, -1292234194, -1292789343, -1292764032, -1292149093 })
        {
            table.Columns.Add(StringResolver.sen(key), typeof(string)).DefaultValue = string.Empty;
        }
        table.Columns.Add(StringResolver.sen(-1292764141), typeof(decimal)).DefaultValue = 0m;
        return table;
    }

    /// <summary>Empties the lines before they are loaded or built again.</summary>
    private void afic()
    {
        this.itemsTable.Rows.Clear();
        this.afam = 0;
    }

    /// <summary>Empties the source lines before they are loaded again.</summary>
    private void afid()
    {
        this.afal.Rows.Clear();
    }

    /// <summary>After a document is loaded: the columns of the open page and the summary fields.</summary>
    private void afip()
    {
        this.ApplyTabColumns();
        this.UpdateSummaryVisibility();
    }

    // ---------------------------------------------------------------- the totals

    /// <summary>
    /// The document's totals from its lines: the subtotal (sum of the line amounts), the discount
    /// from its percentage, the net amount (subtotal less discount, plus freight and the lines'
    /// currency amounts for the foreign-currency payment method), and what is still open of it after
    /// the advance, the payments and the credit note.
    /// </summary>
    private void UpdateTotals()
    {
        if (this.itemsTable == null)
        {
            return;
        }
        decimal subtotal = 0m;
        decimal charges = 0m;
        foreach (DataRow row in this.itemsTable.Rows)
        {
            if (row.RowState == DataRowState.Deleted)
            {
                continue;
            }
            subtotal += DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
            charges += Math.Round(DataHelper.ToDecimal(row[StringResolver.sen(-1292725084)]), AppSettings.AmountDecimals);
        }
        subtotal = Math.Round(subtotal, AppSettings.AmountDecimals);
        this.priceEdit.EditValue = subtotal;
        decimal discount = Math.Round(Convert.ToDecimal(this.taxAmountEdit.EditValue) / 100m * subtotal, AppSettings.AmountDecimals);
        this.percentAmountEdit.EditValue = discount;
        decimal net = subtotal - discount + Convert.ToDecimal(this.feeEdit.EditValue);
        if (this.methodComboEdit.Text.Equals(StringResolver.sen(-1292612818)))
        {
            net += charges;
        }
        net = Math.Round(net, AppSettings.AmountDecimals, MidpointRounding.AwayFromZero);
        this.discountEdit.EditValue = net;
        decimal open = net - Convert.ToDecimal(this.totalEdit.EditValue) - Convert.ToDecimal(this.paidEdit.EditValue) - Convert.ToDecimal(this.baseAmountEdit.EditValue);
        this.currencyEdit.EditValue = open > 0m ? open : 0m;
    }

    // ---------------------------------------------------------------- edit state

    /// <summary>
    /// Sets the controls for the edit state: the fields and the lines can be changed only while a
    /// document is new or being edited; New only when none is; Save and Delete only with a document.
    /// </summary>
    private void ApplyEditMode()
    {
        bool editing = this.editMode == DataHelper.EditMode.New || this.editMode == DataHelper.EditMode.Add || this.editMode == DataHelper.EditMode.Edit;
        bool hasDocument = editing || this.editMode == DataHelper.EditMode.View || this.editMode == DataHelper.EditMode.Browse;
        foreach (Control control in new Control[] { this.codeEdit, this.documentDateEdit, this.referenceEdit, this.accountLookUp, this.currencyComboEdit,
            this.methodComboEdit, this.dueDateEdit, this.daysSpinEdit, this.noteEdit, this.dataGrid, this.sidePanel })
        {
            control.Enabled = editing;
        }
        this.gridView.OptionsBehavior.Editable = editing;
        this.newButton.Enabled = !editing;
        this.saveButton.Enabled = editing;
        this.afet.Enabled = hasDocument;
        this.addLineButton.Enabled = editing;
        this.printButton.Enabled = hasDocument;
        this.selectRowButton.Enabled = editing;
        DataHelper.SetFormTitle(this, this.editMode == DataHelper.EditMode.Edit ? 2 : 1, this.editMode.ToString(), this.accountType, this.currentCode);
    }

    private void SetControlState() { this.ApplyEditMode(); }

    /// <summary>Empties the header, the lines and the kept values (no document on screen).</summary>
    private void ClearFields()
    {
        this.isLoaded = false;
        foreach (Control control in new Control[] { this.codeEdit, this.referenceEdit, this.accountLookUp, this.accountNameEdit, this.partyEdit,
            this.employeeEdit, this.noteEdit, this.extraEdit, this.statusEdit, this.generatedCodeEdit })
        {
            ((DevExpress.XtraEditors.BaseEdit)control).EditValue = string.Empty;
        }
        foreach (DevExpress.XtraEditors.SpinEdit amount in new DevExpress.XtraEditors.SpinEdit[] { this.priceEdit, this.percentAmountEdit, this.taxAmountEdit,
            this.costEdit, this.feeEdit, this.depositEdit, this.discountEdit, this.cashEdit, this.baseAmountEdit, this.currencyEdit, this.totalEdit,
            this.paidEdit, this.balanceEdit, this.otherAmountEdit, this.amountEdit, this.daysSpinEdit })
        {
            amount.EditValue = 0m;
        }
        this.amountEdit2.EditValue = 1m;
        this.documentDateEdit.DateTime = DateTime.Today;
        this.dueDateEdit.DateTime = DateTime.Today;
        this.accountInfoLabel.Text = string.Empty;
        this.currentCode = string.Empty;
        this.categoryCode = string.Empty;
        this.generatedCode = string.Empty;
        this.afco = string.Empty;
        this.costCenter = this.cashAccount = this.departmentCode = this.divisionCode = this.regionCode = this.sectionCode = string.Empty;
        this.alternateCode = this.remarkText = this.typeName = string.Empty;
        this.totalAmount = this.initialAmount = this.adjustmentAmount = this.baseAmount = 0m;
        this.afic();
        this.afid();
    }

    /// <summary>A new document: empty fields, the number to be given at the save, today's date and the home currency.</summary>
    private void InitializeNewEntry()
    {
        this.ClearFields();
        this.codeEdit.EditValue = StringResolver.sen(-1292803582);
        this.currencyComboEdit.EditValue = AppSettings.DefaultTaxCode;
        this.afde.EditValue = AppSettings.BaseCurrency;
        this.generatedCode = this.codeSequence.ReadValue();
        this.generatedCodeEdit.EditValue = this.generatedCode;
        this.isLoaded = true;
        this.UpdateTotals();
    }

    private void FocusCodeEdit()
    {
        this.codeEdit.Focus();
    }

    /// <summary>The next number of the document type, for a document saved under the placeholder.</summary>
    private void GenerateDocumentCode()
    {
        this.codeEdit.EditValue = this.afaf.ReadValue();
    }

    /// <summary>Puts a value still in a grid cell's editor into its line, so that the save reads it.</summary>
    private void PostEditorValues()
    {
        this.dataGrid.EndEdit();
        this.Validate();
    }

    /// <summary>Reads the serial lines of the document again after the serial dialog changed them.</summary>
    private void ReloadDetailRows()
    {
        this.LoadSourceRows(this.currentCode);
    }

    /// <summary>The credit note balance of the party after a change: what is open of the document again.</summary>
    private void UpdateBalance()
    {
        this.balanceEdit.EditValue = this.currencyEdit.EditValue;
    }

    /// <summary>Whether the cells of the new line other than its item can be typed in (not until an item is chosen).</summary>
    private void SetRowEditing(bool editable)
    {
        foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.gridView.Columns)
        {
            if (column != this.afds && column != this.colLineNo && column != this.colSubtotal)
            {
                column.OptionsColumn.AllowEdit = editable;
            }
        }
    }
}
