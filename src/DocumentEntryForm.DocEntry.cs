using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

/// <summary>
/// What the inventory document's pieces use but none of them defines: its constructor (user, action
/// code: DialogRunner's shape), its state and its helpers under the names the pieces call them (the
/// pieces of the obfuscated dialect reach the same control or helper under a second name).
/// </summary>
public sealed partial class DocumentEntryForm
{
    // ---------------------------------------------------------------- the document and its state

    private DataHelper.EditMode editMode = DataHelper.EditMode.None;
    /// <summary>The document kind (the action code): StockIn/StockOut or Assembly/Disassembly.</summary>
    private string afty = string.Empty;
    private string accountType = string.Empty;
    /// <summary>The code of the document loaded.</summary>
    private string afua = string.Empty;
    /// <summary>The location (warehouse) stored on the loaded document.</summary>
    private string afub = string.Empty;
    private string documentCode = string.Empty;
    private string currentUser = string.Empty;
    private string documentType = string.Empty;
    private string secondaryTable = string.Empty;
    private string primaryQuery = string.Empty;
    private string savedCode = string.Empty;
    private string savedCategory = string.Empty;
    private string authorizationCode = string.Empty;
    private string lastCustomer = string.Empty;
    private string lastReference = string.Empty;
    private string limitSetting = string.Empty;
    private string aftt = string.Empty;
    private bool isDraft;
    private bool includeSummaries;
    private bool hasChanges;
    private bool pendingRefresh;
    private bool permissionContext;
    private bool pricingEnabled = true;
    private bool skipSave;
    /// <summary>Set while a line's component rows are being generated.</summary>
    private bool afts;
    /// <summary>False while fields are being filled, so change handlers skip reacting.</summary>
    private bool afve = true;
    private int entryCounter;
    private int maxRowNumber;

    // header values kept outside the controls
    private string afud = string.Empty;
    private string afue = string.Empty;
    private string afuf = string.Empty;
    private string afug = string.Empty;
    private string afui = string.Empty;
    private string afuk = string.Empty;
    private string aful = string.Empty;
    private string afum = string.Empty;
    private string afun = string.Empty;
    private string afup = string.Empty;
    private string afur = string.Empty;
    private string afus = string.Empty;
    private string approvedBy = string.Empty;
    private string createdBy = string.Empty;
    private string modifiedBy = string.Empty;
    private string postedBy = string.Empty;
    private string ledgerGroup = string.Empty;
    private string ledgerAccount = string.Empty;
    private string locationCode = string.Empty;
    private string locationName = string.Empty;
    private string warehouseCode = string.Empty;
    private string projectCode = string.Empty;
    private string paymentMethod = string.Empty;
    private string terminalId = string.Empty;
    private string extraField1 = string.Empty;
    private string extraField2 = string.Empty;
    private string extraField3 = string.Empty;
    private decimal afuc;
    private decimal afuy;
    private decimal afut;
    private decimal closingBalance;
    private decimal totalAmount;
    private decimal previousTotal;
    private decimal previousQuantity;
    private decimal savedInt;
    private decimal savedLet;
    private decimal savedNew;

    // the document's tables
    private DataTable detailsTable;
    private DataTable categoryTable;
    /// <summary>The product lines (header rows of the assembly).</summary>
    private DataTable aftl;
    /// <summary>The lines as they stand in the grid.</summary>
    private DataTable afto;

    // helpers
    private readonly Random randomSource = new Random();
    private readonly DataAccess dataAccess = new DataAccess(AppContext.CurrentUser);
    private readonly PriceCalculator priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    private readonly ComboBinder comboBinder = new ComboBinder(AppContext.CurrentUser);
    private readonly DetailSource itemLookup = new DetailSource(AppContext.CurrentUser);
    private readonly DataAccess2 mainBuffer = new DataAccess2();
    private readonly DataAccess2 detailPanel = new DataAccess2();
    private readonly DefaultOptions defaultOptions = new DefaultOptions();
    private readonly AccessChecker accessChecker = new AccessChecker();
    private CodeTracker codeTracker;
    private CodeTracker referenceTracker;
    private FormClock aftr;

    /// <summary>The second dialect's names of the helpers above.</summary>
    private ComboBinder aftd { get { return this.comboBinder; } }
    private PriceCalculator afth { get { return this.priceCalculator; } }
    private DefaultOptions afte { get { return this.defaultOptions; } }

    /// <summary>The second dialect's names of controls: the category's rate, the customer's info
    /// box, the refresh button and the footer bar.</summary>
    private TextEdit afxe { get { return this.priceEdit; } }
    private TextEdit rateEdit { get { return this.priceEdit; } }
    private MemoEdit afys { get { return this.infoMemo; } }
    private SimpleButton afwe { get { return this.refreshButton; } }
    /// <summary>The document's reference: the small text box of the right panel (categoryEdit) that no
    /// piece fills otherwise; SaveRecord stores it as the document's reference.</summary>
    private TextEdit referenceEdit { get { return this.categoryEdit; } }
    /// <summary>The component lines of assembly documents (CopyLinesToTable's name for afto).</summary>
    private DataTable linesTable { get { return this.afto; } }

    /// <summary>SaveRecord's names of the helpers it reaches as if they were classes: the warehouse
    /// and period checks (ComboBinder), the server clock and order-line movement (PriceCalculator),
    /// the journal (DefaultOptions).</summary>
    private ComboBinder RecordService { get { return this.comboBinder; } }
    private PriceCalculator ItemWriter { get { return this.priceCalculator; } }
    private DefaultOptions LedgerWriter { get { return this.defaultOptions; } }
    private Panel afyn { get { return this.footerBar; } }

    /// <summary>Opens the form for the document kind; DialogRunner's shape (user, action code).</summary>
    public DocumentEntryForm(string userName, string actionCode)
    {
        this.InitializeComponent();
        this.InitializeMenu();
        this.currentUser = userName ?? string.Empty;
        this.afty = actionCode ?? string.Empty;
        this.accountType = this.afty;
        this.codeTracker = new CodeTracker(this.afty);
        this.referenceTracker = new CodeTracker(this.afty);
        this.aftr = new FormClock(this.components);
    }

    // ---------------------------------------------------------------- opening and DialogRunner

    /// <summary>Opens with empty tables and no document: New (F9) starts one, a picked code loads one.</summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
        this.comboBinder.ebc(this.categoryCombo2);
        this.categoryCombo2.SelectedItem = AppSettings.BranchCode;
        this.ClearForm();
        this.ApplyEditMode();
        this.UpdateToolbar();
        this.refreshTimer.Start();
    }

    /// <summary>DialogRunner's first call: the form made ready, unshown, on a new draft document.</summary>
    public void afzn()
    {
        this.isDraft = true;
        this.OnFormLoad(null, null);
        this.editMode = DataHelper.EditMode.Add;
        this.InitializeNewDocument();
    }

    /// <summary>DialogRunner's second call: the form's save without messages, its result (-1 stopped
    /// by a check, 0 saved, 1 refused by the database) and its message.</summary>
    public int afzm(out string message)
    {
        return this.SaveRecord(false, out message);
    }

    /// <summary>A line was changed: the document has changes; with <paramref name="recount"/> the totals follow.</summary>
    private void afzn(bool recount)
    {
        this.hasChanges = true;
        if (recount)
        {
            this.UpdateTotals();
        }
        this.UpdateButtonState();
    }

    /// <summary>A header field changed: once the form is not filling itself (afve), the document has changes.</summary>
    private void afzw()
    {
        if (!this.afve)
        {
            return;
        }
        this.hasChanges = true;
        this.UpdateButtonState();
    }

    /// <summary>The close check: the lines' edits are committed, and 1 (stay open) comes back when
    /// <paramref name="commit"/> is set and a line has no item code (the rule row validation keeps).</summary>
    private int aqfi(bool commit)
    {
        this.EndGridEdit();
        if (!commit || this.aftl == null)
        {
            return 0;
        }
        foreach (DataRow row in this.aftl.Rows)
        {
            if (row.RowState != DataRowState.Deleted && DataHelper.ToText(row[StringResolver.sen(-1292764032)]).Length == 0)
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// The close prompt's Yes: saves the document with its messages. A document started with New
    /// (OnNewClicked's mode) is saved as SaveRecord's Add, and stays New when the save does not go through.
    /// </summary>
    private void aqfe()
    {
        string message;
        bool started = this.editMode == DataHelper.EditMode.New;
        if (started)
        {
            this.editMode = DataHelper.EditMode.Add;
        }
        if (this.SaveRecord(true, out message) != 0 && started && this.editMode == DataHelper.EditMode.Add)
        {
            this.editMode = DataHelper.EditMode.New;
        }
    }

    /// <summary>An assembly line's price: the amount of the component lines copied under its line key.</summary>
    private decimal aqfh(string lineKey)
    {
        decimal total = 0m;
        foreach (DataRow row in this.afto.Rows)
        {
            if (row.RowState != DataRowState.Deleted && DataHelper.ToText(row[StringResolver.sen(-1292233167)]).Equals(lineKey))
            {
                total += DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
            }
        }
        return total;
    }

    // ---------------------------------------------------------------- the document's tables

    private static readonly int[] LineTexts = { -1292202913, -1292219442, -1292658063, -1292658086, -1292658103, -1292658165, -1292660283, -1292763996, -1292764032, -1292764251, -1292782629, -1292789343, -1292813052, -1292819850, -1292825454, -1292658218, -1292801657, -1292005421, -1292233167 };
    private static readonly int[] LineNumbers = { -1291995827, -1292025861, -1292025873, -1292202819, -1292202894, -1292725084, -1292764141, -1292790349, -1292803198, -1292803230, -1292874886, -1292875567, -1292875628, -1292875691, -1292875758, -1292534219, -1292025940 };
    private static readonly int[] DetailTexts = { -1292149093, -1292193815, -1292234194, -1292764032, -1292789343, -1292813052 };
    private static readonly int[] ComponentTexts = { -1292005421, -1292025924, -1292233167, -1292658103, -1292658218, -1292763996, -1292764032, -1292782629, -1292789343, -1292801657, -1292813052, -1292819850 };
    private static readonly int[] ComponentNumbers = { -1292025940, -1292202894, -1292764141, -1292790349, -1292803198, -1292534219 };

    /// <summary>An empty table with a text column for each of <paramref name="texts"/>, a number
    /// column for each of <paramref name="numbers"/> (keys as StringResolver names them) and the
    /// line's time stamp when <paramref name="stamped"/>.</summary>
    private static DataTable NewTable(int[] texts, int[] numbers, bool stamped)
    {
        DataTable table = new DataTable();
        foreach (int key in texts)
        {
            table.Columns.Add(StringResolver.sen(key), typeof(string));
        }
        foreach (int key in numbers)
        {
            table.Columns.Add(StringResolver.sen(key), typeof(decimal));
        }
        if (stamped)
        {
            table.Columns.Add(StringResolver.sen(-1292744732), typeof(object));
        }
        return table;
    }

    /// <summary>The product lines (aftl), emptied.</summary>
    private void afzo() { this.aftl = NewTable(LineTexts, LineNumbers, true); }

    /// <summary>The serial/detail rows, emptied.</summary>
    private void afzp() { this.detailsTable = NewTable(DetailTexts, new[] { -1292764141 }, false); }

    /// <summary>The category rows, emptied.</summary>
    private void afzq() { this.categoryTable = NewTable(DetailTexts, new[] { -1292764141 }, false); }

    /// <summary>The component lines (afto), emptied.</summary>
    private void afzr() { this.afto = NewTable(ComponentTexts, ComponentNumbers, false); }

    // ---------------------------------------------------------------- state of the form

    /// <summary>Sums the lines' amounts and quantities into the footer.</summary>
    private void UpdateTotals()
    {
        decimal amount = 0m;
        decimal quantity = 0m;
        if (this.aftl != null)
        {
            foreach (DataRow row in this.aftl.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                amount += DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
                quantity += DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
            }
        }
        this.totalAmount = amount;
        this.subtotalEdit.EditValue = amount;
        this.totalLabel.Text = amount.ToString("N" + AppSettings.DecimalPlaces);
        this.weightLabel.Text = quantity.ToString("N" + AppSettings.DecimalPlaces);
    }

    /// <summary>The save, delete and line buttons as the mode allows (New stays on: it refuses itself while a document is open; save is off in View).</summary>
    private void UpdateButtonState()
    {
        bool loaded = this.editMode == DataHelper.EditMode.Add || this.editMode == DataHelper.EditMode.New || this.editMode == DataHelper.EditMode.Edit
            || this.editMode == DataHelper.EditMode.Update || this.editMode == DataHelper.EditMode.View;
        this.printButton.Enabled = loaded && this.editMode != DataHelper.EditMode.View;
        this.importButton.Enabled = loaded;
        this.detailsButton.Enabled = loaded;
        this.reportButton2.Enabled = loaded;
        this.reportButton.Enabled = loaded && !string.IsNullOrEmpty(this.afua);
    }

    /// <summary>The status line: the mode and whether there are unsaved changes.</summary>
    private void UpdateToolbar()
    {
        this.statusLabel2.Text = this.editMode.ToString() + (this.hasChanges ? " *" : string.Empty);
        this.UpdateButtonState();
    }

    /// <summary>Header fields and grid editable in Add/New/Edit, read-only otherwise.</summary>
    private void ApplyEditMode()
    {
        bool editing = this.editMode == DataHelper.EditMode.Add || this.editMode == DataHelper.EditMode.New || this.editMode == DataHelper.EditMode.Edit;
        this.codeEdit.Properties.ReadOnly = !editing;
        this.dateEdit.Properties.ReadOnly = !editing;
        this.noteEdit.Properties.ReadOnly = !editing;
        this.customerLookup.Properties.ReadOnly = !editing;
        this.gridView.OptionsBehavior.Editable = editing;
        this.UpdateButtonState();
    }

    /// <summary>Empties the header fields and the document's tables.</summary>
    private void ClearForm()
    {
        bool filling = this.afve;
        this.afve = false;
        this.afua = string.Empty;
        this.afub = string.Empty;
        this.savedCode = string.Empty;
        this.savedCategory = string.Empty;
        this.codeEdit.EditValue = string.Empty;
        this.descriptionEdit.EditValue = string.Empty;
        this.noteEdit.EditValue = string.Empty;
        this.referenceEdit.EditValue = string.Empty;
        this.customerLookup.EditValue = string.Empty;
        this.infoMemo.Text = string.Empty;
        this.dateEdit.DateTime = DateTime.Today;
        this.afzo();
        this.afzp();
        this.afzq();
        this.afzr();
        this.gridControl.DataSource = this.aftl;
        this.hasChanges = false;
        this.UpdateTotals();
        this.afve = filling;
    }

    /// <summary>A new document: a generated code, today's date, rate 1.</summary>
    private void InitializeNewDocument()
    {
        this.GenerateDocumentCode();
        this.dateEdit.DateTime = DateTime.Today;
        this.priceEdit.EditValue = 1m;
        this.ApplyEditMode();
        this.UpdateToolbar();
    }

    /// <summary>The next code for a new document from the document kind's code tracker.</summary>
    private void GenerateDocumentCode()
    {
        this.codeEdit.Text = this.codeTracker.ReadValue();
    }

    /// <summary>Commits the lines still being edited.</summary>
    private void EndGridEdit()
    {
        if (this.aftl != null)
        {
            foreach (DataRow row in this.aftl.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    row.EndEdit();
                }
            }
        }
    }

    /// <summary>Reloads the loaded document from the database (refresh).</summary>
    private void ReloadData()
    {
        if (!string.IsNullOrEmpty(this.afua))
        {
            this.LoadDocument(this.afua);
        }
    }

    /// <summary>Reloads the loaded document's lines after their serial details changed.</summary>
    private void ReloadLines()
    {
        if (!string.IsNullOrEmpty(this.afua))
        {
            this.LoadDetailRows(this.afua);
            this.LoadSummaryRows(this.afua);
        }
        this.UpdateTotals();
    }

    /// <summary>After the document was deleted: an empty form with no document.</summary>
    private void RefreshAfterSave()
    {
        this.editMode = DataHelper.EditMode.None;
        this.ClearForm();
        this.ApplyEditMode();
        this.UpdateToolbar();
    }
}
