using System;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// What the customer voucher's pieces use but none of them defines: its constructor (the number of a
/// stored voucher, the document kind: DialogRunner's shape), its state, its helpers under the names
/// the pieces call them (one field each; the pieces of the other dialect reach the same value under
/// an obfuscated name), the way in for DialogRunner (tsn, tsm), the edit state of the controls, a
/// blank voucher and its tables.
/// </summary>
public sealed partial class DocumentTotalsForm
{
    // ---------------------------------------------------------------- the voucher and its state

    /// <summary>The document kind (DialogRunner's action code): it keys the numbering.</summary>
    private readonly string documentKind;
    /// <summary>The voucher's header, line and number-history tables; no piece names them.</summary>
    private readonly string sourceKey = "voucher_header";
    private readonly string lineTableName = "voucher_line";
    private readonly string historyTableName = "voucher_history";
    private DataHelper.EditMode editMode = DataHelper.EditMode.None;
    private DataHelper.EditMode3 headerEditMode = DataHelper.EditMode3.Default;
    /// <summary>The number of the voucher loaded (from the constructor): the one voided and released.</summary>
    private string tmp = string.Empty;
    private string parentCode = AppSettings.BranchCode;
    private string savedDocumentNumber = string.Empty;
    private string loadedDocumentNumber = string.Empty;
    private string originalDocumentNumber = string.Empty;
    private DateTime savedDocumentDate = DateTime.MinValue;
    private string savedCurrency = string.Empty;
    private string previousCustomer = string.Empty;
    /// <summary>The unattended run (tsn/tsm): no dialogs, no audit, report windows left open.</summary>
    private bool suppressClose;
    private bool skipPermissionCheck;
    /// <summary>Whether the save checks the user's right on the voucher table (off for an unattended save).</summary>
    private bool formCode = true;
    /// <summary>The unattended run loads without taking the voucher's lock.</summary>
    private bool tnq;
    /// <summary>The unattended run reposts: loaded lines are marked new and their serial rows written again.</summary>
    private bool tno;
    /// <summary>Set by the loader when a line's stored price no longer matches the item's price.</summary>
    private bool tnr;
    private bool isDirty;
    private bool totalsDirty;
    private bool dialogPending;
    private bool skipNextChange;
    private bool isFiltered;
    /// <summary>The authorizer code an access check hands back; stored with the header.</summary>
    private string authorizerCode = string.Empty;

    // header values kept outside the controls
    private string noteText = string.Empty;
    private string paymentKind = string.Empty;
    private string customerCode = string.Empty;
    private string unitCode = string.Empty;
    private string taxCode = string.Empty;
    private string subtotalAccount = string.Empty;
    private string discountAccount = string.Empty;
    private string extraChargeAccount = string.Empty;
    private string adjustmentAccount = string.Empty;
    private string groupCode = string.Empty;
    private string stageCode = string.Empty;
    private string headerTag = string.Empty;
    private string referenceCode = string.Empty;
    private string projectCode = string.Empty;
    private string departmentCode = string.Empty;
    private string locationCode = string.Empty;
    private string warehouseCode = string.Empty;
    private string priceLevel = AppSettings.PriceLevel;
    private string filterValue = string.Empty;
    private string selectionData = string.Empty;
    private string tmq = string.Empty;
    private string tmr = string.Empty;
    private DateTime tmt;
    private decimal unitRate;
    private decimal sumOfAmounts;
    private decimal reserveAmount;
    private decimal paymentAmount;
    private decimal entryAmount;
    /// <summary>What the voucher's settlement rows add up to when loaded: a positive sum locks the header.</summary>
    private decimal tms;
    private int rowCounter;
    private int entrySequence;

    /// <summary>The lines (bound to the grid), their serial rows, the number history, the settlement rows per source and the removed quantities.</summary>
    private DataTable itemsTable;
    private DataTable lookupTable;
    private DataTable historyTable;
    private DataTable allRows;
    private DataTable sourceRows;

    // ---------------------------------------------------------------- helpers

    private readonly AccessChecker permissionChecker = new AccessChecker();
    private readonly DataAccess queryRunner = new DataAccess(AppContext.CurrentUser);
    private readonly PriceCalculator priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    private readonly DataAccess2 rowValues = new DataAccess2();
    private readonly ComboBinder dataLinker = new ComboBinder(AppContext.CurrentUser);
    private readonly DocumentValidator ledgerPoster = new DocumentValidator();
    private readonly DefaultOptions EntryPoster = new DefaultOptions();
    private readonly DetailSource itemLookup = new DetailSource(AppContext.CurrentUser);
    private readonly CodeTracker documentNumberProvider;

    /// <summary>A new voucher of the kind; DialogRunner passes the number of a stored one to re-save.</summary>
    public DocumentTotalsForm(string documentNumber, string kind)
    {
        this.InitializeComponent();
        this.tmp = documentNumber ?? string.Empty;
        this.documentKind = kind ?? string.Empty;
        this.documentNumberProvider = new CodeTracker(this.documentKind);
        this.tso();
        this.tsq();
        this.tsp();
        this.tsr();
        this.sourceRows = CreateTable(-1292165310);
        AddAmounts(this.sourceRows, -1292127650);
        this.documentDateEdit.DateTime = DateTime.Today;
        this.ApplyEditMode();
    }

    // the same objects under the names of the pieces' other dialect
    private AccessChecker tnj { get { return this.permissionChecker; } }
    private string tml { get { return this.lineTableName; } }
    private DefaultOptions tlu { get { return this.EntryPoster; } }
    private DetailSource tly { get { return this.itemLookup; } }
    private DataHelper.EditMode3 tnl { get { return this.headerEditMode; } set { this.headerEditMode = value; } }
    private string tmv { get { return this.subtotalAccount; } set { this.subtotalAccount = value; } }
    private string tmw { get { return this.discountAccount; } set { this.discountAccount = value; } }
    private string tmx { get { return this.extraChargeAccount; } set { this.extraChargeAccount = value; } }
    private string tmz { get { return this.adjustmentAccount; } set { this.adjustmentAccount = value; } }
    private decimal tnu { get { return this.unitRate; } set { this.unitRate = value; } }
    private int tmf { get { return this.entrySequence; } set { this.entrySequence = value; } }
    private DevExpress.XtraEditors.DateEdit tog { get { return this.documentDateEdit; } }
    private DevExpress.XtraEditors.ComboBoxEdit tqm { get { return this.accountCombo; } }
    private DevExpress.XtraEditors.TextEdit trk { get { return this.referenceEdit; } }

    // ---------------------------------------------------------------- DialogRunner's way in

    /// <summary>
    /// Readies the stored voucher for an unattended re-save: loaded without a lock, a permission
    /// check or a prompt, with every line marked to be posted again.
    /// </summary>
    public void tsn()
    {
        this.suppressClose = true;
        this.skipPermissionCheck = true;
        this.formCode = false;
        this.tnq = true;
        this.tno = true;
        this.LoadDocumentHeader(this.tmp);
    }

    /// <summary>Saves the voucher readied by <see cref="tsn()"/> as an edit: 0 when saved, with the message.</summary>
    public int tsm(out string message)
    {
        this.editMode = DataHelper.EditMode.Edit;
        return this.SaveVoucher(false, out message);
    }

    // ---------------------------------------------------------------- the edit state

    /// <summary>
    /// Sets what the user can do in the current mode: a new or edited voucher can be changed, saved
    /// and posted; otherwise only a new one can be started.
    /// </summary>
    private void ApplyEditMode()
    {
        bool open = this.editMode == DataHelper.EditMode.New || this.editMode == DataHelper.EditMode.Edit
            || this.editMode == DataHelper.EditMode.Amend;
        this.saveButton.Enabled = open;
        this.postButton.Enabled = open;
        this.finishButton.Enabled = !open || this.editMode == DataHelper.EditMode.Amend;
        this.noteButton.Enabled = open;
        this.documentNumberEdit.Properties.ReadOnly = !open;
        this.documentDateEdit.Properties.ReadOnly = !open;
        this.codePrefixEdit.Properties.ReadOnly = !open;
        this.customerLookup.Properties.ReadOnly = !open;
        this.gridView.OptionsBehavior.Editable = open;
        this.SetColumnsAllowFocus(open);
    }

    private void RefreshEditState() { this.ApplyEditMode(); }

    /// <summary>Empties the header values and the tables for a new voucher, which starts in the base currency.</summary>
    private void tsu()
    {
        this.documentDateEdit.DateTime = DateTime.Today;
        this.codePrefixEdit.EditValue = string.Empty;
        this.currencyCombo.EditValue = AppSettings.BaseCurrency;
        this.customerLookup.EditValue = string.Empty;
        this.referenceEdit.Text = string.Empty;
        this.noteMemo.Text = string.Empty;
        foreach (DevExpress.XtraEditors.SpinEdit amount in new[] { this.grossTotalEdit, this.sumEdit, this.deductionEdit,
            this.marginEdit, this.discountPercentEdit, this.discountAmountEdit, this.extraChargeEdit, this.netTotalEdit,
            this.costEdit, this.adjustmentEdit, this.cashReceivedEdit })
        {
            amount.EditValue = 0m;
        }
        this.tmp = string.Empty;
        this.savedDocumentNumber = string.Empty;
        this.savedCurrency = string.Empty;
        this.previousCustomer = string.Empty;
        this.customerCode = string.Empty;
        this.noteText = string.Empty;
        this.authorizerCode = string.Empty;
        this.tms = 0m;
        this.rowCounter = 0;
        this.tso();
        this.tsq();
        this.tsp();
        this.tsr();
        this.sourceRows.Rows.Clear();
    }

    /// <summary>Keeps the loaded voucher's number, date, currency and customer: the save compares with them.</summary>
    private void ttc()
    {
        this.tmp = this.documentNumberEdit.Text.Trim();
        this.savedDocumentNumber = this.tmp;
        this.originalDocumentNumber = this.tmp;
        this.savedDocumentDate = this.documentDateEdit.DateTime;
        this.savedCurrency = this.currencyCombo.Text;
        this.previousCustomer = Convert.ToString(this.customerLookup.EditValue);
        this.customerCode = this.previousCustomer;
    }

    /// <summary>Ends the lines' pending edits, so that the line table holds what was typed before it is summed.</summary>
    private void PrepareRecalculation()
    {
        foreach (DataRow row in this.itemsTable.Rows)
        {
            if (row.RowState != DataRowState.Deleted && row.HasVersion(DataRowVersion.Proposed))
            {
                row.EndEdit();
            }
        }
    }

    // ---------------------------------------------------------------- the tables

    /// <summary>A new line table, bound to the grid: one column for each value the pieces keep on a line.</summary>
    private void tso()
    {
        this.itemsTable = CreateTable(-1292813052, -1292789343, -1292658103, -1292819850, -1292764032, -1292782629,
            -1292763996, -1292202913, -1292149384, -1292219442, -1292764251, -1292825454, -1292660283, -1292745024,
            -1292127566, -1292194294);
        AddAmounts(this.itemsTable, -1292803198, -1292202819, -1292764141, -1292874886, -1292790349, -1292875567,
            -1292725084, -1292202894, -1292203008, -1292194179, -1292194277, -1292127633, -1292127617);
        // A new line's quantity is unread until its item is typed: the item cell then makes it 1 (DocumentTotalsForm.4).
        this.itemsTable.Columns[StringResolver.sen(-1292803198)].DefaultValue = DBNull.Value;
        this.itemsTable.Columns.Add(StringResolver.sen(-1292803230), typeof(int)).DefaultValue = 0;
        this.itemsTable.Columns.Add(StringResolver.sen(-1292744732), typeof(DateTime));
        this.dataGrid.DataSource = this.itemsTable;
    }

    /// <summary>A new table of the lines' serial rows (line, item key, status, item, serial, batch, price).</summary>
    private void tsq()
    {
        this.lookupTable = CreateTable(-1292813052, -1292149384, -1292789343, -1292764032, -1292149093, -1292193815, -1292764141);
    }

    /// <summary>A new table of the number history rows.</summary>
    private void tsp()
    {
        this.historyTable = CreateTable(-1292813052, -1292194248, -1292193834, -1292789343, -1292764032, -1292149093,
            -1292764141, -1292193831);
    }

    /// <summary>A new table of the settlement rows: source code, amount, amount as loaded.</summary>
    private void tsr()
    {
        this.allRows = CreateTable(-1292165310);
        AddAmounts(this.allRows, -1292165291, -1292165277);
    }

    private static DataTable CreateTable(params int[] texts)
    {
        DataTable table = new DataTable();
        foreach (int key in texts)
        {
            table.Columns.Add(StringResolver.sen(key), typeof(string)).DefaultValue = string.Empty;
        }
        return table;
    }

    private static void AddAmounts(DataTable table, params int[] amounts)
    {
        foreach (int key in amounts)
        {
            table.Columns.Add(StringResolver.sen(key), typeof(decimal)).DefaultValue = 0m;
        }
    }
}
