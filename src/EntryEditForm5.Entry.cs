using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

/// <summary>
/// What the sale's pieces use but none of them defines: the constructor of DialogRunner's shape
/// (the document's number, or empty for a new sale, and its type), DialogRunner's way in (ojy,
/// ojx), the sale's state and helpers, the line tables, and the members no piece writes (totals,
/// the edit state of the controls, a new sale, clearing the tables). The pieces written in the
/// other dialect reach the same fields and methods under obfuscated names: those are one-line
/// aliases here.
/// </summary>
public sealed partial class EntryEditForm5
{
    // ---------------------------------------------------------------- the sale and its state

    /// <summary>The sale's tables: header, lines and the archive of earlier years.</summary>
    private readonly string debitAccount = StringResolver.Get(-1292548851);
    private readonly string creditAccount = StringResolver.Get(-1292202852);
    private readonly string archiveTable = StringResolver.Get(-1292812952);

    /// <summary>The document type (DialogRunner's action code); the type column of the header and lines.</summary>
    private readonly string companyId;
    /// <summary>Whether the save checks the user's hold on the sale's table (off for the headless run).</summary>
    private bool moduleId = true;
    /// <summary>The number the sale was opened or last saved under (the placeholder for a new sale).</summary>
    private string currentNumber = string.Empty;
    private DataHelper.EditMode editMode = DataHelper.EditMode.None;
    private DataHelper.EditMode3 viewMode = DataHelper.EditMode3.Normal;
    private string authorizedBy = string.Empty;
    private string warehouseCode = string.Empty;
    private DateTime savedDate;
    private string savedCustomer = string.Empty;
    private decimal savedTerm;
    private bool isLoading;
    private bool isAddingRow;
    private bool hasPendingChanges;
    /// <summary>The headless run (ojy/ojx): no prompts, audit entries, progress or reloads.</summary>
    private bool suppressAudit;
    private bool skipOutstanding;
    /// <summary>The headless run reposts: loaded lines and linked rows are marked to be posted again.</summary>
    private bool repost;
    /// <summary>The headless run loads without taking the record lock.</summary>
    private bool skipLock;
    private bool depositChanged;
    private int documentCounter;
    private int ledgerLine;
    private int postedLine;
    private decimal totalAmount;
    private decimal postedSales;

    // header values kept beside the editors
    private string extraAccount1 = string.Empty;
    private string extraAccount2 = string.Empty;
    private string extraAccount3 = string.Empty;
    private string extraAccount4 = string.Empty;
    private string savedExtraAccount1 = string.Empty;
    private string savedExtraAccount2 = string.Empty;
    private string savedExtraAccount3 = string.Empty;
    private string savedExtraAccount4 = string.Empty;
    private string discountAccount = string.Empty;
    private string taxAccount = string.Empty;
    private string salesAccount = string.Empty;
    private string cardAccount = string.Empty;
    private string depositAccount = string.Empty;
    private string cashAccount = string.Empty;
    private string feeDebitAccount = string.Empty;
    private string feeCreditAccount = string.Empty;
    private string receivableAccount = string.Empty;
    private string otherAccount = string.Empty;
    private string otherAmount = string.Empty;
    private string discountType = string.Empty;
    private string taxType = string.Empty;
    private string referenceId = string.Empty;
    private string fixedPrice = string.Empty;
    private string priceMode = string.Empty;
    private string discountMode = string.Empty;
    private decimal unitRate;
    private string priceLevel = AppSettings.PriceLevel;
    private string stockCode = string.Empty;
    private decimal fee1;
    private decimal fee2;
    private decimal fee3;
    private decimal fee4;

    // the fee shares (SaveAmounts): which fee is a share (5), whether of the net total (1), and the figure
    private int feeKind1;
    private int feeKind2;
    private int feeKind3;
    private int feeKind4;
    private int feeBase1;
    private int feeBase2;
    private int feeBase3;
    private int feeBase4;
    private decimal feeRate1;
    private decimal feeRate2;
    private decimal feeRate3;
    private decimal feeRate4;

    // the extras typed in through ValueEditorDialog, ItemDialog and FilterDialog
    private string shippingCost = "0";
    private string installationCost = "0";
    private string bonusAmount = "0";
    private string paymentAmount = "0";
    private string changeAmount = "0";
    private string useShipTo = string.Empty;
    private string supplierCode = string.Empty;
    private string supplierName = string.Empty;
    private string supplierAddress = string.Empty;
    private string supplierCity = string.Empty;
    private string shipToName = string.Empty;
    private string shipToAddress = string.Empty;
    private string shipToCity = string.Empty;
    private string shipToPhone = string.Empty;
    private string noteFlag = string.Empty;
    private string noteText = string.Empty;

    // the line tables: the lines (bound to the grid), the serials linked to lines, the serials a
    // line may take, the component rows, the distribution over accounts and its removals
    private DataTable itemsTable;
    private DataTable customersTable;
    private DataTable entryRows;
    private DataTable detailRows;
    private DataTable totalRows;
    private DataTable summaryRows;

    // ---------------------------------------------------------------- helpers

    private readonly AccessChecker permissions = new AccessChecker();
    private readonly DataAccess database = new DataAccess(AppContext.CurrentUser);
    private readonly PriceCalculator calculator = new PriceCalculator(AppContext.CurrentUser);
    private readonly ComboBinder categoryLookup = new ComboBinder(AppContext.CurrentUser);
    private readonly DetailSource itemViewer = new DetailSource(AppContext.CurrentUser);
    private readonly DocumentValidator stockPoster = new DocumentValidator();
    private readonly DefaultOptions ledgerPoster = new DefaultOptions();
    private readonly DataAccess2 rowData = new DataAccess2();
    private readonly CodeTracker numberSequence;

    /// <summary>A new sale of the type (an empty number), or the stored sale of that number.</summary>
    public EntryEditForm5(string documentNo, string documentType)
    {
        this.InitializeComponent();
        this.companyId = documentType ?? string.Empty;
        this.currentNumber = documentNo ?? string.Empty;
        this.numberSequence = new CodeTracker(this.companyId);
        this.itemsTable = CreateTable(-1292202852, LineTexts, LineAmounts);
        // a typed line's quantity starts empty, which the item's code reads as 1; its discount too, so
        // that the item's code writing it (0 or not) works out the line's amount
        this.itemsTable.Columns[StringResolver.Get(-1292803198)].DefaultValue = DBNull.Value;
        this.itemsTable.Columns[StringResolver.Get(-1292874886)].DefaultValue = DBNull.Value;
        this.itemsTable.Columns.Add(StringResolver.Get(-1292803230), typeof(int)).DefaultValue = 0;
        this.itemsTable.Columns.Add(StringResolver.Get(-1292744732), typeof(DateTime));
        foreach (string column in LedgerColumns)
        {
            this.itemsTable.Columns.Add(column);
        }
        this.customersTable = CreateTable(-1292638781, new[] { -1292813052, -1292149384, -1292789343, -1292764032, -1292149093, -1292234194 }, new[] { -1292764141 });
        this.entryRows = CreateTable(-1292815181, new[] { -1292813052, -1292194248, -1292193834, -1292789343, -1292764032, -1292149093, -1292764141, -1292193831 }, new int[0]);
        this.detailRows = CreateTable(-1292815181, new[] { -1292813052, -1292233167, -1292789343, -1292658103, -1292819850, -1292764032, -1292658218, -1292782629, -1292763996, -1292025924 },
            new[] { -1292803198, -1292025940, -1292764141, -1292790349 });
        foreach (string column in new[] { "ID", "ORD", "TRANSTYPE", "ACCOUNT", "VOUCHER", "ALIASNAME", "DC", "REFERENCE", "DOLLARCREDIT", "REMARKS" })
        {
            this.detailRows.Columns.Add(column);
        }
        this.totalRows = CreateTable(-1292184756, new[] { -1292165310 }, new[] { -1292165291, -1292165277 });
        this.summaryRows = CreateTable(-1292184756, new[] { -1292165310 }, new[] { -1292127650 });
        this.gridControl.DataSource = this.itemsTable;
    }

    /// <summary>Opens the stored sale, or readies a new one.</summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        this.clockTimer.Start();
        this.categoryLookup.BindLookup(this.customerLookUp, "SELECT code, name FROM party WHERE kind = 'customer' ORDER BY code");
        this.categoryLookup.BindLookup(this.supplierLookUp, StringResolver.sen(-1292726721));
        this.categoryLookup.BindLookup(this.typeComboBox, "SELECT code FROM warehouse WHERE is_open ORDER BY code");
        this.categoryLookup.ebh(this.typeCombo);
        if (this.currentNumber.Length > 0)
        {
            this.LoadRecord(this.currentNumber);
            return;
        }
        this.ResetForm();
        this.editMode = DataHelper.EditMode.Add;
        this.UpdateEditState();
        this.FocusFirstEditor();
    }

    // ---------------------------------------------------------------- DialogRunner's way in

    /// <summary>
    /// Readies the stored sale for an unattended re-save: loaded without a hold, a permission check
    /// or a prompt, with its lines and linked rows marked to be posted again.
    /// </summary>
    public void ojy()
    {
        this.suppressAudit = true;
        this.skipOutstanding = true;
        this.repost = true;
        this.skipLock = true;
        this.moduleId = false;
        this.LoadRecord(this.currentNumber);
    }

    /// <summary>Saves the sale readied by <see cref="ojy"/> without messages: TrySave's result and message.</summary>
    public int ojx(out string message)
    {
        return this.TrySave(false, out message);
    }

    // ---------------------------------------------------------------- the line tables

    private static readonly int[] LineTexts =
    {
        -1292813052, -1292789343, -1292658103, -1292819850, -1292764032, -1292782629, -1292763996, -1292202913, -1292149384,
        -1292219442, -1292764251, -1292825454, -1292127566, -1292741942, -1292660283, -1292745024, -1292764272, -1292764193
    };

    private static readonly int[] LineAmounts =
    {
        -1292803198, -1292202819, -1292764141, -1292874886, -1292875628, -1292875691, -1292875758, -1292790349, -1292875567,
        -1292741925, -1292886874, -1292127334, -1292127317, -1292725084, -1292202894, -1292203008, -1292127650, -1292534219,
        -1292813691, -1292745063
    };

    /// <summary>The columns InsertLedgerRow writes when a tax line of an order is pulled in.</summary>
    private static readonly string[] LedgerColumns =
    {
        "ID", "TRANSTYPE", "ACCOUNT", "VOUCHER", "TRANSDATE", "ALIASNAME", "DC", "DOLLARDEBIT", "REFERENCE", "DOLLARCREDIT",
        "DEBIT", "CREDIT", "DEBITPOSTED", "CREDITPOSTED", "REMARKS", "STATUS", "REGION", "Pajak"
    };

    private static DataTable CreateTable(int name, int[] texts, int[] amounts)
    {
        DataTable table = new DataTable(StringResolver.Get(name));
        foreach (int key in texts)
        {
            table.Columns.Add(StringResolver.Get(key), typeof(string)).DefaultValue = string.Empty;
        }
        foreach (int key in amounts)
        {
            table.Columns.Add(StringResolver.Get(key), typeof(decimal)).DefaultValue = 0m;
        }
        return table;
    }

    private void ClearItemRows()
    {
        this.itemsTable.Rows.Clear();
        this.documentCounter = 0;
    }

    private void ClearCustomers() { this.customersTable.Rows.Clear(); }

    private void ClearEntryRows() { this.entryRows.Rows.Clear(); }

    private void ClearDetailRows() { this.detailRows.Rows.Clear(); }

    private void ClearTotalRows() { this.totalRows.Rows.Clear(); }

    /// <summary>Empties the distribution over accounts before it is built again from the lines.</summary>
    private void ResetSummary()
    {
        this.totalRows.Rows.Clear();
        this.summaryRows.Rows.Clear();
    }

    /// <summary>Reads the serials linked to the sale's lines again (after the serial window committed).</summary>
    private void ReloadDetails()
    {
        this.LoadDetails(this.currentNumber);
    }

    // ---------------------------------------------------------------- a new sale

    /// <summary>
    /// Empties the form for a new sale: the placeholder number, today, the user, the base currency at
    /// rate 1, no customer or lines, every amount 0; the type's accounts come from the options.
    /// </summary>
    private void ResetForm()
    {
        this.isLoading = true;
        this.codeEdit.EditValue = StringResolver.Get(-1292803582);
        this.codeEdit2.EditValue = AppSettings.BranchCode;
        this.dateEdit.DateTime = DateTime.Now;
        this.userEdit.EditValue = AppSettings.UserName;
        this.customerLookUp.EditValue = string.Empty;
        this.customerNameLabel.Text = string.Empty;
        this.supplierLookUp.EditValue = string.Empty;
        this.typeComboBox.EditValue = string.Empty;
        this.typeCombo.EditValue = AppSettings.BaseCurrency;
        this.rateEdit.EditValue = 1m;
        this.actionCombo.EditValue = string.Empty;
        this.orderNumberEdit.EditValue = string.Empty;
        this.projectEdit.EditValue = string.Empty;
        this.noteEdit.EditValue = string.Empty;
        foreach (TextEdit amount in new TextEdit[] { this.subtotalEdit, this.baseAmountEdit, this.percentEdit, this.percentAmountEdit,
            this.costEdit, this.discountEdit, this.taxEdit, this.amountEdit, this.totalEdit, this.grossAmountEdit, this.termEdit,
            this.leftAmountEdit, this.paymentEdit, this.paidEdit, this.cardEdit, this.depositEdit, this.balanceEdit })
        {
            amount.EditValue = 0m;
        }
        this.shippingCost = this.installationCost = this.bonusAmount = this.paymentAmount = this.changeAmount = "0";
        this.ClearItemRows();
        this.ClearCustomers();
        this.ClearEntryRows();
        this.ClearDetailRows();
        this.ResetSummary();
        this.totalAmount = 0m;
        this.warehouseCode = string.Empty;
        this.customerButton.Enabled = true;
        this.customerLookUp.Properties.ReadOnly = false;
        this.rateEdit.Properties.ReadOnly = false;
        this.typeCombo.Properties.ReadOnly = false;
        this.discountAccount = DefaultOptions.aeym(AccountTypes.acez(this.companyId));
        this.receivableAccount = this.discountAccount;
        this.isLoading = false;
    }

    /// <summary>Gives a new sale the next number of its type.</summary>
    private void GenerateCode()
    {
        this.codeEdit.EditValue = this.numberSequence.ReadValue();
    }

    private void FocusFirstEditor()
    {
        this.codeEdit.Focus();
    }

    // ---------------------------------------------------------------- totals

    private void UpdateTotals()
    {
        this.UpdateTotals(true);
    }

    /// <summary>
    /// Adds up the lines into the header: the lines' amounts and taxes, the header discount (the
    /// percent of the base), the sales amount, the extras (shipping and installation, less the
    /// bonus), the grand total, what is left to pay after cash, card and deposit, the total paid
    /// (paymentEdit) and the change it leaves over the total (footerEdit). With
    /// <paramref name="refreshButtons"/> the buttons follow the new figures.
    /// </summary>
    private void UpdateTotals(bool refreshButtons)
    {
        DataTable lines = this.gridControl.DataSource as DataTable;
        decimal subtotal = 0m;
        decimal tax = 0m;
        if (lines != null)
        {
            foreach (DataRow line in lines.Rows)
            {
                if (line.RowState != DataRowState.Deleted)
                {
                    subtotal += DataHelper.ToDecimal(line[StringResolver.Get(-1292790349)]);
                    tax += DataHelper.ToDecimal(line[StringResolver.Get(-1292725084)]);
                }
            }
        }
        bool loading = this.isLoading;
        this.isLoading = true;
        this.subtotalEdit.EditValue = subtotal;
        this.baseAmountEdit.EditValue = subtotal;
        decimal discount = Math.Round(ToAmount(this.percentEdit.EditValue) / 100m * subtotal, AppSettings.AmountDecimals);
        this.percentAmountEdit.EditValue = discount;
        this.discountEdit.EditValue = discount;
        this.taxEdit.EditValue = tax;
        this.amountEdit.EditValue = subtotal - discount;
        decimal extras = ToAmount(this.shippingCost) + ToAmount(this.installationCost) - ToAmount(this.bonusAmount);
        decimal total = subtotal - discount + tax + extras;
        this.totalEdit.EditValue = total;
        this.grossAmountEdit.EditValue = total;
        decimal paid = ToAmount(this.paidEdit.EditValue) + ToAmount(this.cardEdit.EditValue) + ToAmount(this.depositEdit.EditValue);
        this.balanceEdit.EditValue = Math.Max(0m, total - paid);
        this.paymentEdit.EditValue = ToAmount(this.paymentAmount);
        this.changeAmount = Math.Max(0m, ToAmount(this.paymentAmount) - total).ToString();
        this.footerEdit.EditValue = ToAmount(this.changeAmount);
        this.isLoading = loading;
        if (refreshButtons)
        {
            this.UpdateButtonStates();
        }
    }

    private static decimal ToAmount(object value)
    {
        decimal amount;
        return decimal.TryParse(Convert.ToString(value), out amount) ? amount : 0m;
    }

    // ---------------------------------------------------------------- the edit state of the controls

    /// <summary>
    /// Makes the controls follow the mode: a new or edited sale can be typed in, a saved one is shown
    /// (its number and lines locked); the buttons follow.
    /// </summary>
    private void UpdateEditState()
    {
        bool editing = this.editMode == DataHelper.EditMode.Add || this.editMode == DataHelper.EditMode.Edit;
        bool viewOnly = this.viewMode == DataHelper.EditMode3.ViewOnly;
        foreach (Control editor in new Control[] { this.codeEdit, this.dateEdit, this.supplierLookUp, this.typeComboBox, this.actionCombo,
            this.orderNumberEdit, this.projectEdit, this.noteEdit, this.percentEdit, this.percentAmountEdit, this.paidEdit, this.cardEdit,
            this.depositEdit, this.costEdit, this.termEdit, this.leftAmountEdit })
        {
            editor.Enabled = editing && !viewOnly;
        }
        this.gridView.OptionsBehavior.Editable = editing && !viewOnly;
        this.UpdateButtonStates();
    }

    private void ApplyEditMode()
    {
        this.UpdateEditState();
    }

    /// <summary>Enables the buttons that the mode and the figures allow.</summary>
    private void UpdateButtonStates()
    {
        bool editing = this.editMode == DataHelper.EditMode.Add || this.editMode == DataHelper.EditMode.Edit;
        bool stored = this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.View;
        this.refreshButton.Enabled = editing;
        this.saveButton.Enabled = stored || this.editMode == DataHelper.EditMode.Add;
        this.cancelButton.Enabled = stored;
        this.printButton.Enabled = this.editMode == DataHelper.EditMode.View;
        this.lineItemsButton.Enabled = editing && ToAmount(this.balanceEdit.EditValue) > 0m;
        foreach (SimpleButton button in new SimpleButton[] { this.editRowButton, this.detailButton, this.recalcButton, this.shippingButton,
            this.installationButton, this.bonusButton, this.paymentButton, this.changeButton, this.shipToButton, this.noteButton,
            this.orderButton, this.ledgerButton, this.supplierButton })
        {
            button.Enabled = editing;
        }
    }

    /// <summary>Shows when the sale was saved last (its saved date) beside the clock.</summary>
    private void UpdateDateStamp()
    {
        this.dateStampLabel.Text = this.savedDate == default(DateTime) ? string.Empty : this.savedDate.ToString();
    }

    /// <summary>After a void or delete: the form is emptied.</summary>
    private void OnSaved()
    {
        this.ResetForm();
    }

    // ---------------------------------------------------------------- the customer and supplier

    /// <summary>Prices the lines again at the customer's prices (after another customer was picked).</summary>
    private void LoadCustomerPrices(string customer)
    {
        if (customer.Length > 0)
        {
            this.RecalculateAmounts();
        }
    }

    /// <summary>Shows the supplier's name beside the customer's, from the party records.</summary>
    private void LoadSupplierDetails()
    {
        string name = this.categoryLookup.GetAccountName(this.supplierCode);
        if (name.Length > 0)
        {
            this.supplierName = name;
        }
    }

    /// <summary>Entering the percent-amount box: the amount is worked out again from the percent first.</summary>
    private void OnCommandIOpened(object sender, EventArgs e)
    {
        this.RecalcPercentAmount(sender, e);
    }

    // ---------------------------------------------------------------- the pieces' other dialect

    private ColumnView off { get { return this.gridView; } }
    private TextEdit ohn { get { return this.noteEdit; } }
    private TextEdit ofq { get { return this.subtotalEdit; } }
    private TextEdit ofm { get { return this.costEdit; } }
    private TextEdit ofo { get { return this.taxEdit; } }
    private TextEdit ofn { get { return this.totalEdit; } }
    private TextEdit ohp { get { return this.cardEdit; } }
    private TextEdit ojo { get { return this.depositEdit; } }
    private TextEdit oho { get { return this.paidEdit; } }
    private TextEdit ofl { get { return this.termEdit; } }
    private TextEdit oiv { get { return this.projectEdit; } }
    private SimpleButton ogd { get { return this.customerButton; } }
    private string oco { get { return this.savedCustomer; } set { this.savedCustomer = value; } }
    private DateTime ocq { get { return this.savedDate; } set { this.savedDate = value; } }
    private string ocs { get { return this.discountAccount; } set { this.discountAccount = value; } }
    private string oct { get { return this.taxAccount; } set { this.taxAccount = value; } }
    private string ocu { get { return this.salesAccount; } set { this.salesAccount = value; } }
    private string ocv { get { return this.cardAccount; } set { this.cardAccount = value; } }
    private string ocw { get { return this.depositAccount; } set { this.depositAccount = value; } }
    private string ocx { get { return this.cashAccount; } set { this.cashAccount = value; } }
    private string ocz { get { return this.feeDebitAccount; } set { this.feeDebitAccount = value; } }
    private string oda { get { return this.feeCreditAccount; } set { this.feeCreditAccount = value; } }
    private string odb { get { return this.otherAmount; } set { this.otherAmount = value; } }
    private string oek { get { return this.otherAccount; } set { this.otherAccount = value; } }
    private string odj { get { return this.extraAccount1; } set { this.extraAccount1 = value; } }
    private string odk { get { return this.extraAccount2; } set { this.extraAccount2 = value; } }
    private string odl { get { return this.extraAccount3; } set { this.extraAccount3 = value; } }
    private string odm { get { return this.extraAccount4; } set { this.extraAccount4 = value; } }
    private string odf { get { return this.savedExtraAccount1; } set { this.savedExtraAccount1 = value; } }
    private string odg { get { return this.savedExtraAccount2; } set { this.savedExtraAccount2 = value; } }
    private string odh { get { return this.savedExtraAccount3; } set { this.savedExtraAccount3 = value; } }
    private string odi { get { return this.savedExtraAccount4; } set { this.savedExtraAccount4 = value; } }
    private decimal odn { get { return this.fee1; } set { this.fee1 = value; } }
    private decimal odo { get { return this.fee2; } set { this.fee2 = value; } }
    private decimal odp { get { return this.fee3; } set { this.fee3 = value; } }
    private decimal odq { get { return this.fee4; } set { this.fee4 = value; } }
    private int odr { get { return this.feeKind1; } }
    private int ods { get { return this.feeKind2; } }
    private int odt { get { return this.feeKind3; } }
    private int odu { get { return this.feeKind4; } }
    private int odv { get { return this.feeBase1; } }
    private int odw { get { return this.feeBase2; } }
    private int odx { get { return this.feeBase3; } }
    private int ody { get { return this.feeBase4; } }
    private decimal odz { get { return this.feeRate1; } }
    private decimal oea { get { return this.feeRate2; } }
    private decimal oeb { get { return this.feeRate3; } }
    private decimal oec { get { return this.feeRate4; } }
    private decimal oeu { get { return this.postedSales; } set { this.postedSales = value; } }
    private int oce { get { return this.postedLine; } set { this.postedLine = value; } }
    private decimal oew { get { return this.savedTerm; } set { this.savedTerm = value; } }
    private bool oeo { get { return this.repost; } }
    private bool oeq { get { return this.skipLock; } }
}
