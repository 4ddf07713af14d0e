using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

/// <summary>
/// HandlerHostForm's designer part, which the first commit lacks: the constructor, the fields and
/// controls its pieces use, InitializeComponent with each handler attached to its control, the
/// form's Load, DialogRunner's two calls (abet, abes), and the members the pieces call that no
/// piece defines (totals, mode and buttons, clearing the form and its tables, the next number).
/// </summary>
public sealed partial class HandlerHostForm : DevExpress.XtraEditors.XtraForm
{
    // ---- services the pieces call through these names
    private AccessChecker accessGate;
    private PriceCalculator ledgerService;
    private ComboBinder catalogService;
    private DefaultOptions ledgerWriter;
    private DataAccess database;
    private DocumentValidator creditService;
    private DetailSource detailPresenter;
    private ProductData primaryItem = new ProductData();
    private DataAccess2 secondaryItem = new DataAccess2();

    /// <summary>The typed code's alias (a pack's barcode) and the item it stands for.</summary>
    private SelectionState SelectionState;

    /// <summary>The document numbers of the document type: the next one, released and renamed ones.</summary>
    private CodeTracker ChangeLog;

    /// <summary>The callback a caller stores with SetHandler.</summary>
    private EventHandler aber;

    // ---- the document
    /// <summary>The document type (the action code it was opened with, AccountTypes.acdh).</summary>
    private string currentUser = string.Empty;
    private DataHelper.EditMode editMode = DataHelper.EditMode.View;

    /// <summary>Whether the period check of the save (AccessChecker2) is made.</summary>
    private bool moduleKey = true;

    /// <summary>The tables the header, the lines, the archived headers and the open documents are kept in; no piece names them.</summary>
    private string ownerKey = string.Empty;
    private string lineTable = string.Empty;
    private string archiveTable = string.Empty;
    private string mavMdiWindow = string.Empty;

    /// <summary>The number the document was saved (or loaded) under.</summary>
    private string accountCode = string.Empty;
    private DataTable entryTable;
    private DataTable detailTable;
    private DataTable lookupTable;
    private DataTable maoGridTable2;
    private DataTable allRows;
    private DataTable aave;
    private DataTable periodTable;
    private int lineNumber;
    private int maiSeq;
    private int aavi;

    // state flags
    /// <summary>Set while DialogRunner runs the form without showing it: no prompts, progress or audit.</summary>
    private bool suppressWarnings;
    private bool isReversal;
    private bool mblnIsDelete;

    /// <summary>False only while a document is being loaded into the form.</summary>
    private bool mavIsViewLoading = true;
    private bool addingRow;
    private bool hasChanges;
    private bool needsRefresh;
    private bool voucherPending;
    private string SelectedCode = string.Empty;

    /// <summary>The most a document may come to; no piece sets a cap.</summary>
    private decimal maxAmount = decimal.MaxValue;

    // saved state, to compare against on a save
    private string savedStore = string.Empty;
    private string savedStaffCode = string.Empty;
    private string staffCode = string.Empty;
    private DateTime savedPostingDate;
    private DateTime mdtOrderTxnDate;
    private DateTime mdtLockOnDate;
    private DateTime dueDate = DateTime.Today;
    private DateTime aayj = DateTime.Today;
    private string originalCustomer = string.Empty;
    private string originalReference = string.Empty;
    private string originalSalesPerson = string.Empty;
    private decimal originalCreditAmount;

    // accounts and codes of the header
    private string adjustmentAccount = string.Empty;
    private string advanceAccount = string.Empty;
    private string creditAccount = string.Empty;
    private string discountAccount = string.Empty;
    private string discountOffsetAccount = string.Empty;
    private string extraAccount1 = string.Empty;
    private string extraAccount2 = string.Empty;
    private string paymentAccount = string.Empty;
    private string prepaidAccount = string.Empty;
    private string roundingAccount = string.Empty;
    private string roundingOffsetAccount = string.Empty;
    private string settlementAccount = string.Empty;
    private string taxAccount = string.Empty;
    private string voucherAccount = string.Empty;
    private string linkedCode1 = string.Empty;
    private string linkedCode2 = string.Empty;
    private string optionalCode1 = string.Empty;
    private string optionalCode2 = string.Empty;
    private string optionalCode3 = string.Empty;
    private string paymentType1 = string.Empty;
    private string paymentType2 = string.Empty;
    private string paymentType3 = string.Empty;
    private string extraValue1 = string.Empty;
    private string extraValue2 = string.Empty;
    private string extraValue3 = string.Empty;
    private string settlementMode = string.Empty;
    private string settlementSubCode = string.Empty;
    private string voucherIssueType = string.Empty;
    private string voucherSubCode = string.Empty;
    private string voucherType = string.Empty;
    private string chargeMode = string.Empty;
    private string locationCode = string.Empty;
    private string salesPersonCode = string.Empty;
    private string currentUnit = string.Empty;
    private string noteText = string.Empty;
    private string approvalText = string.Empty;
    private string statusText1 = string.Empty;
    private string statusText2 = string.Empty;
    private string optionText1 = string.Empty;
    private string optionText2 = string.Empty;
    private string optionText3 = string.Empty;
    private string optionText4 = string.Empty;
    private string optionText5 = string.Empty;
    private string optionText6 = string.Empty;
    private string headerText1 = string.Empty;
    private string headerText2 = string.Empty;
    private string headerText3 = string.Empty;
    private string headerText4 = string.Empty;
    private string headerText5 = string.Empty;
    private string headerText6 = string.Empty;
    private string headerText7 = string.Empty;
    private string headerText8 = string.Empty;
    private string headerText9 = string.Empty;
    private string headerText10 = string.Empty;
    private string headerText11 = string.Empty;
    private string headerText12 = string.Empty;
    private string headerText13 = string.Empty;
    private string headerText14 = string.Empty;
    private string headerText15 = string.Empty;
    private string headerText16 = string.Empty;

    // the customer's defaults and the extra values (LoadFieldsFromSelection, EditFirstValue...)
    private string aavn = string.Empty;
    private string aavu = string.Empty;
    private string aavz = string.Empty;
    private string aawa = string.Empty;
    private string aawb = string.Empty;
    private string aawc = string.Empty;
    private string aawd = string.Empty;
    private string aawe = string.Empty;
    private string aawg = string.Empty;
    private decimal aaws;
    private string aawt = string.Empty;
    private string aawu = string.Empty;
    private string aawv = string.Empty;
    private string aaww = string.Empty;
    private string aawx = string.Empty;
    private string aazg = string.Empty;

    // amounts
    private decimal accumulatedDiscount;
    private decimal adjustmentAmount;
    private decimal advanceAmount1;
    private decimal advanceAmount2;
    private decimal approvalAmount;
    private decimal chargeAmount;
    private decimal creditAmount;
    private decimal extraAmount1;
    private decimal extraAmount2;
    private decimal paymentAmount1;
    private decimal paymentAmount2;
    private decimal paymentAmount3;
    private decimal paymentAmount4;
    private decimal paymentAmount5;
    private decimal paymentAmount6;
    private decimal paymentTotal;
    private decimal pendingAmount;
    private decimal prepaidLimit;
    private decimal settlementAmount;
    private decimal voucherAmount;
    private decimal voucherRate;
    private decimal discount1Amount;
    private decimal discount2Amount;
    private decimal discount3Amount;
    private decimal discount4Amount;
    private decimal discount1Rate;
    private decimal discount2Rate;
    private decimal discount3Rate;
    private decimal discount4Rate;
    private int discount1Kind;
    private int discount2Kind;
    private int discount3Kind;
    private int discount4Kind;
    private int discount1Mode;
    private int discount2Mode;
    private int discount3Mode;
    private int discount4Mode;

    // the selected line as it was before an edit
    private decimal quantity;
    private decimal savedTotal;
    private decimal balance;
    private decimal fee;
    private decimal discount;

    // ---- controls
    private IContainer components;
    private Panel headerPanel;
    private Panel abbn;
    private Panel buttonPanel;
    private TextEdit docNumberEdit;
    private DateEdit postingDateEdit;
    private LookUpEdit customerLookup;
    private LookUpEdit abch;
    private LookUpEdit contactLookup;
    private ComboBoxEdit storeLookup;
    private ComboBoxEdit currencyEdit;
    private ComboBoxEdit discountTypeEdit;
    private ComboBoxEdit searchCombo;
    private TextEdit rateEdit;
    private TextEdit abaz;
    private TextEdit exchangeRateEdit;
    private TextEdit remarkEdit;
    private TextEdit abbx;
    private TextEdit referenceEdit;
    private TextEdit paymentRefEdit;
    private TextEdit operatorEdit;
    private TextEdit amountEdit;
    private TextEdit nameEdit;
    private TextEdit abda;
    private TextEdit abdr;
    private TextEdit abdu;
    private TextEdit abbg;
    private TextEdit abcd;
    private TextEdit abel;
    private TextEdit salesPersonEdit;
    private TextEdit customerNameEdit;
    private TextEdit locationEdit;
    private TextEdit categoryEdit;
    private TextEdit totalEdit;
    private TextEdit taxEdit;
    private TextEdit discountEdit;
    private TextEdit paidEdit;
    private TextEdit advanceEdit;
    private TextEdit advanceEdit1;
    private TextEdit advanceEdit2;
    private TextEdit changeEdit;
    private TextEdit roundingEdit;
    private TextEdit subtotalEdit;
    private TextEdit serviceChargeEdit;
    private TextEdit serviceTaxEdit;
    private TextEdit balanceEdit;
    private TextEdit netAmountEdit;
    private TextEdit depositEdit;
    private TextEdit taxAmountEdit;
    private TextEdit abaa;
    private TextEdit abab;
    private TextEdit abac;
    private TextEdit abad;
    private TextEdit abae;
    private TextEdit abaf;
    private TextEdit abbd;
    private TextEdit abeb;
    private TextEdit abec;
    private TextEdit abeg;
    private LabelControl timeEdit;
    private LabelControl detailLabel;
    private LabelControl abdi;
    private PictureEdit itemPicture;
    private PictureEdit abay;
    private XtraTabControl mainTabs;
    private XtraTabPage newTab;
    private XtraTabPage listTab;
    private GridControl entryGrid;
    private GridView gridView;
    private GridColumn editableColumn;
    private GridColumn abak;
    private RepositoryItemComboBox abce;
    private RepositoryItemComboBox itemComboRepository;
    private RepositoryItemComboBox statusComboRepository;
    private SimpleButton abat;
    private SimpleButton aazs;
    private SimpleButton aazq;
    private SimpleButton abas;
    private SimpleButton abar;
    private SimpleButton abci;
    private SimpleButton abcx;
    private SimpleButton abdg;
    private SimpleButton abdh;
    private SimpleButton deleteButton;
    private SimpleButton modifyButton;
    private SimpleButton printButton;
    private SimpleButton recipeButton;
    private SimpleButton rateButton;
    private SimpleButton customerSearchButton;
    private Timer clockTimer;

    /// <summary>A new document of the given type (the action code, AccountTypes.acdh), entered by the given user.</summary>
    public HandlerHostForm(string userName, string actionCode)
    {
        this.InitializeComponent();
        this.currentUser = actionCode ?? string.Empty;
        this.operatorEdit.EditValue = userName ?? string.Empty;
        this.accessGate = new AccessChecker();
        this.ledgerService = new PriceCalculator(AppContext.CurrentUser);
        this.catalogService = new ComboBinder(AppContext.CurrentUser);
        this.ledgerWriter = new DefaultOptions();
        this.database = new DataAccess(AppContext.CurrentUser);
        this.creditService = new DocumentValidator();
        this.detailPresenter = new DetailSource(AppContext.CurrentUser);
        this.SelectionState = new SelectionState(AppContext.CurrentUser);
        this.ChangeLog = new CodeTracker(this.currentUser);
        this.ClearForm();
    }

    /// <summary>
    /// DialogRunner's first call: the form is made ready without being shown, as for a new
    /// document, and its save will show no prompt (suppressWarnings).
    /// </summary>
    public void abet()
    {
        this.suppressWarnings = true;
        this.OnFormLoad(null, null);
    }

    /// <summary>
    /// DialogRunner's second call: the form's own save (SaveEntry) without messages, giving its
    /// result (-1 refused by a check, 0 saved, 1 the database refused it) and its message.
    /// </summary>
    public int abes(out string message)
    {
        this.suppressWarnings = true;
        return this.SaveEntry(false, out message);
    }

    /// <summary>Opens on a new document: its defaults and a placeholder number; the clock runs.</summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
        this.editMode = DataHelper.EditMode.New;
        this.ClearForm();
        this.ResetEntry();
        this.UpdateControlState();
        if (!this.suppressWarnings)
        {
            this.clockTimer.Start();
        }
    }

    /// <summary>The save button (F11): the document is saved, with its messages.</summary>
    private void abet(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        string message;
        this.SaveEntry(true, out message);
        DataHelper.EndWait();
    }

    /// <summary>Enter in the name box adds the item typed there as a line (SaveEntry's name entry).</summary>
    private void OnNameKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.SaveEntry(StringResolver.sen(-1292787851));
        }
    }

    /// <summary>Enter in the barcode box adds the item scanned there as a line (SaveEntry's barcode entry).</summary>
    private void OnBarcodeKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.SaveEntry(StringResolver.sen(-1292788691));
        }
    }

    // ---------------------------------------------------------------- clearing

    /// <summary>
    /// Empties the header editors and values and starts new tables; the grid shows the new line
    /// table.
    /// </summary>
    private void ClearForm()
    {
        // The tables come first: the editors' change handlers below read them.
        this.ResetEntryTable();
        this.ResetLinkedTable();
        this.ResetDetailTable();
        this.ResetLookupTable();
        this.allRows = NewTable(-1292638781, new[] { -1292813052, -1292233167, -1292764032, -1292763996 }, new[] { -1292803198, -1292790349 });
        this.aave = NewTable(-1292149093, new[] { -1292813052, -1292234194, -1292789343, -1292764032, -1292149093 }, new[] { -1292764141 });
        foreach (BaseEdit text in new BaseEdit[] { this.docNumberEdit, this.customerLookup, this.abch, this.contactLookup, this.storeLookup,
            this.currencyEdit, this.discountTypeEdit, this.searchCombo, this.remarkEdit, this.referenceEdit, this.paymentRefEdit,
            this.nameEdit, this.abdr, this.abbg, this.abcd, this.abel, this.salesPersonEdit, this.customerNameEdit, this.locationEdit,
            this.categoryEdit })
        {
            text.EditValue = string.Empty;
        }
        foreach (TextEdit number in this.AmountEdits())
        {
            number.EditValue = 0m;
        }
        this.rateEdit.EditValue = 1m;
        this.abda.EditValue = 1m;
        this.abdu.EditValue = 1m;
        this.postingDateEdit.EditValue = DateTime.Now;
        this.detailLabel.Text = string.Empty;
        this.itemPicture.Image = null;
        this.abel.Visible = false;
        this.accountCode = string.Empty;
        this.savedStore = this.savedStaffCode = this.staffCode = string.Empty;
        this.aavz = this.aawa = this.aawb = this.aawc = this.aawd = this.aawe = this.aawg = string.Empty;
        this.aawu = this.aawv = this.aaww = this.aawx = string.Empty;
        this.discount1Amount = this.discount2Amount = this.discount3Amount = this.discount4Amount = 0m;
        this.creditAmount = this.originalCreditAmount = this.voucherAmount = this.settlementAmount = 0m;
        this.hasChanges = this.addingRow = this.voucherPending = false;
        this.RecalculateAmount();
    }

    /// <summary>A new document starts: the placeholder number and today's date.</summary>
    private void ResetEntry()
    {
        this.docNumberEdit.EditValue = StringResolver.Get(-1292803582);
        this.postingDateEdit.EditValue = this.postingDateEdit.Properties.ReadOnly ? this.ledgerService.GetServerTime() : DateTime.Now;
        this.savedPostingDate = this.postingDateEdit.DateTime;
        this.dueDate = this.aayj = this.postingDateEdit.DateTime.Date;
        this.catalogService.BindBranches(this.storeLookup, false);
        this.isReversal = false;
    }

    /// <summary>The lines and their details of the new document are empty.</summary>
    private void ClearDetails()
    {
        this.ClearForm();
    }

    /// <summary>After a document is voided the form is empty again and waits for a new one.</summary>
    private void ResetAfterPost()
    {
        this.ClearForm();
        this.editMode = DataHelper.EditMode.View;
        this.UpdateControlState();
    }

    /// <summary>The document takes the next number of its type.</summary>
    private void AssignNewDocNumber()
    {
        this.docNumberEdit.Text = this.ChangeLog.ReadValue();
    }

    /// <summary>A new line table: the columns the loads, the quick entry and the save use.</summary>
    private void ResetEntryTable()
    {
        this.entryTable = NewTable(-1292789348,
            new[] { -1292813052, -1292789343, -1292658103, -1292819850, -1292764032, -1292782629, -1292763996, -1292202913, -1292219442,
                -1292764251, -1292004621, -1292658086, -1292660283, -1292745024, -1292801657, -1292004734, -1292658063, -1292658165,
                -1292764193, -1292825454, -1292791929 },
            new[] { -1292803230, -1292803198 });
        // a new line's price, discounts and amounts are 0 until its cells set them (its number and quantity stay empty: the item cell makes the quantity 1)
        int[] amounts = { -1292025861, -1292202819, -1292764141, -1292874886, -1292875628, -1292875691, -1292875758, -1292790349, -1292875567,
            -1292725084, -1292202894, -1292203008, -1292534219, -1292745063 };
        FormParts.AddColumns(this.entryTable, typeof(decimal), amounts);
        foreach (int key in amounts)
        {
            this.entryTable.Columns[StringResolver.Get(key)].DefaultValue = 0m;
        }
        this.entryTable.Columns.Add(StringResolver.Get(-1292744732), typeof(DateTime));
        this.periodTable = this.entryTable;
        this.maiSeq = 0;
        this.aavi = 0;
        this.entryGrid.DataSource = this.entryTable;
    }

    /// <summary>A new table of the serials linked to the lines (LoadLinkedRows).</summary>
    private void ResetLinkedTable()
    {
        this.maoGridTable2 = NewTable(-1292534707, new[] { -1292813052, -1292789343, -1292764032, -1292149093 }, new[] { -1292764141 });
    }

    /// <summary>A new table of the serials chosen for the lines (DetailForm2's chosen list).</summary>
    private void ResetDetailTable()
    {
        this.detailTable = NewTable(-1292149093, new[] { -1292813052, -1292234194, -1292789343, -1292764032, -1292149093, -1292193815 },
            new[] { -1292764141 });
    }

    /// <summary>A new table of the serials in stock at the location (DetailForm2's available list).</summary>
    private void ResetLookupTable()
    {
        this.lookupTable = NewTable(-1292534707, new[] { -1292813052, -1292789343, -1292764032, -1292149093 }, new[] { -1292764141 });
    }

    private static DataTable NewTable(int name, int[] textKeys, int[] numberKeys)
    {
        DataTable table = new DataTable(StringResolver.Get(name));
        FormParts.AddColumns(table, typeof(string), textKeys);
        FormParts.AddColumns(table, typeof(decimal), numberKeys);
        return table;
    }

    /// <summary>The editors that hold amounts.</summary>
    private TextEdit[] AmountEdits()
    {
        return new TextEdit[] { this.abaf, this.abab, this.abae, this.abeg, this.abbd, this.abad, this.abeb, this.abec, this.abaa,
            this.taxEdit, this.roundingEdit, this.totalEdit, this.abac, this.discountEdit, this.paidEdit, this.advanceEdit,
            this.changeEdit, this.subtotalEdit, this.serviceChargeEdit, this.serviceTaxEdit, this.balanceEdit, this.netAmountEdit,
            this.depositEdit, this.taxAmountEdit, this.advanceEdit1, this.advanceEdit2, this.amountEdit };
    }

    // ---------------------------------------------------------------- totals

    /// <summary>
    /// The footer from the lines: the base (abaf) is what the lines come to, the gross (abeg) the
    /// base less the percent discount (abae); the total is the gross less the discount (abbd) and
    /// the other deduction (abeb), plus the charge (abad), the lines' tax, the extra amount (abec)
    /// and the rounding. What is paid beyond the total is the change. For example lines of 1000,
    /// 10 percent, tax 90 and nothing else give a total of 990.
    /// </summary>
    private void RecalculateAmount()
    {
        decimal lines = 0m;
        decimal tax = 0m;
        DataTable table = this.entryGrid.DataSource as DataTable;
        if (table != null)
        {
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                lines += DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]);
                tax += DataHelper.ToDecimal(row[StringResolver.Get(-1292725084)]);
            }
        }
        decimal gross = lines - DataHelper.ToDecimal(this.abae.EditValue);
        decimal total = gross - DataHelper.ToDecimal(this.abbd.EditValue) - DataHelper.ToDecimal(this.abeb.EditValue)
            + DataHelper.ToDecimal(this.abad.EditValue) + tax + DataHelper.ToDecimal(this.abec.EditValue)
            + DataHelper.ToDecimal(this.roundingEdit.EditValue);
        total = Math.Round(total, AppSettings.AmountDecimals);
        this.abaf.EditValue = Math.Round(lines, AppSettings.AmountDecimals);
        this.abeg.EditValue = Math.Round(gross, AppSettings.AmountDecimals);
        this.subtotalEdit.EditValue = this.abeg.EditValue;
        this.taxEdit.EditValue = Math.Round(tax, AppSettings.AmountDecimals);
        this.totalEdit.EditValue = total;
        this.abac.EditValue = total;
        decimal change = DataHelper.ToDecimal(this.paidEdit.EditValue) - total;
        this.changeEdit.EditValue = change > 0m ? change : 0m;
    }

    private void UpdateTotal()
    {
        this.RecalculateAmount();
    }

    /// <summary>A value of the document changed: the totals again, and the buttons for the mode.</summary>
    private void abfc()
    {
        this.RecalculateAmount();
        this.UpdateControlState();
    }

    /// <summary>The grid shows the table's values again, and the totals follow.</summary>
    private void RefreshGrid()
    {
        this.gridView.RefreshData();
        this.RecalculateAmount();
    }

    /// <summary>A line's details changed (serials, entry rows): the grid and totals again.</summary>
    private void ReloadEntries()
    {
        this.RefreshGrid();
    }

    /// <summary>The tab and the selection decide whether the code column may be typed in.</summary>
    private void abfb()
    {
        this.OnSelectionChanged(null, null);
    }

    /// <summary>The discount type changed: the lines' discounts follow it (ApplyVoucherDiscounts).</summary>
    private void abhx(object sender, EventArgs e)
    {
        this.ApplyVoucherDiscounts();
    }

    /// <summary>The price level the lines are priced and discounted at: the document's currency.</summary>
    private string apzc()
    {
        return Convert.ToString(this.currencyEdit.EditValue);
    }

    /// <summary>The customer's own price code for the line discounts (his default account option), when he has one.</summary>
    private void abey(string customer)
    {
        string code = this.catalogService.FindSourceCode(customer);
        if (code.Length > 0)
        {
            this.aavn = code;
        }
    }

    /// <summary>Ends the edit open in the grid, so the line table holds what was last typed.</summary>
    private void CommitPendingEdits()
    {
        FormParts.EndEdits(this.entryGrid);
    }

    /// <summary>
    /// The lines whose net price is below what their item costs (PriceCalculator's average cost of
    /// the line's unit): listed and shown; 0 when every line covers its cost.
    /// </summary>
    private int CheckItemCosts(out string message)
    {
        message = string.Empty;
        foreach (DataRow row in this.entryTable.Rows)
        {
            if (row.RowState == DataRowState.Deleted)
            {
                continue;
            }
            string item = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
            decimal quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
            if (item.Length == 0 || quantity <= 0m)
            {
                continue;
            }
            BatchWriter none = null;
            decimal cost = this.ledgerService.GetAverageCost(item, DataHelper.ToText(row[StringResolver.Get(-1292763996)]), 1, ref none);
            decimal net = DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]) / quantity;
            if (net < cost)
            {
                message += item + ": " + net.ToString("n") + " < " + cost.ToString("n") + Environment.NewLine;
            }
        }
        if (message.Length == 0)
        {
            return 0;
        }
        if (!this.suppressWarnings)
        {
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        return 1;
    }

    // ---------------------------------------------------------------- mode and buttons

    /// <summary>
    /// Which buttons work and whether the header may be changed, for the current mode: New and
    /// Edit can be saved; a saved document (Edit, Loaded) can be voided and printed; a new one is
    /// started from View.
    /// </summary>
    private void UpdateControlState()
    {
        bool open = this.editMode == DataHelper.EditMode.New || this.editMode == DataHelper.EditMode.Edit;
        bool saved = this.accountCode.Trim().Length > 0;
        this.docNumberEdit.Properties.ReadOnly = !open;
        this.postingDateEdit.Properties.ReadOnly = !open;
        this.customerLookup.Properties.ReadOnly = !open;
        this.storeLookup.Properties.ReadOnly = !open;
        this.currencyEdit.Properties.ReadOnly = !open;
        this.entryGrid.ReadOnly = !open;
        this.abat.Enabled = !open;
        this.aazs.Enabled = open;
        this.aazq.Enabled = open || this.editMode == DataHelper.EditMode.Loaded;
        this.abas.Enabled = saved;
        this.abar.Enabled = open && !this.customerLookup.Properties.ReadOnly;
        this.abci.Enabled = open;
        this.abcx.Enabled = open;
        this.abdg.Enabled = open;
        this.abdh.Enabled = open;
        this.nameEdit.Enabled = open;
    }

    private void ApplyEditMode()
    {
        this.UpdateControlState();
    }

    /// <summary>A saved document has been read into the form: it can now be changed and saved again.</summary>
    private void ApplyLoadedState()
    {
        this.editMode = DataHelper.EditMode.Edit;
        this.UpdateControlState();
    }

    /// <summary>
    /// While a new line is being typed (false) the document cannot be saved, voided or renewed;
    /// once the line is validated (true) the buttons follow the mode again.
    /// </summary>
    private void abet(bool lineDone)
    {
        if (lineDone)
        {
            this.UpdateControlState();
            return;
        }
        this.aazs.Enabled = false;
        this.aazq.Enabled = false;
        this.abat.Enabled = false;
    }

    /// <summary>The document was saved under the number: it is read again and the caller's callback runs.</summary>
    private void OnEntrySaved(string documentNo)
    {
        this.accountCode = documentNo ?? string.Empty;
        this.savedStore = Convert.ToString(this.storeLookup.EditValue);
        this.savedStaffCode = this.staffCode;
        this.savedPostingDate = this.postingDateEdit.DateTime;
        this.editMode = DataHelper.EditMode.View;
        this.UpdateControlState();
        if (this.aber != null)
        {
            this.aber(this, EventArgs.Empty);
        }
    }

    /// <summary>The saved document is read into the form again.</summary>
    private void ReloadEntry()
    {
        if (this.accountCode.Trim().Length > 0)
        {
            this.LoadDocument(this.accountCode);
        }
    }

    // ---------------------------------------------------------------- layout

    private void InitializeComponent()
    {
        this.components = new Container();
        this.headerPanel = new Panel();
        this.abbn = new Panel();
        this.buttonPanel = new Panel();
        this.docNumberEdit = new TextEdit();
        this.postingDateEdit = new DateEdit();
        this.customerLookup = new LookUpEdit();
        this.abch = new LookUpEdit();
        this.contactLookup = new LookUpEdit();
        this.storeLookup = new ComboBoxEdit();
        this.currencyEdit = new ComboBoxEdit();
        this.discountTypeEdit = new ComboBoxEdit();
        this.searchCombo = new ComboBoxEdit();
        this.rateEdit = new TextEdit();
        this.remarkEdit = new TextEdit();
        this.referenceEdit = new TextEdit();
        this.paymentRefEdit = new TextEdit();
        this.operatorEdit = new TextEdit();
        this.amountEdit = new TextEdit();
        this.nameEdit = new TextEdit();
        this.abda = new TextEdit();
        this.abdr = new TextEdit();
        this.abdu = new TextEdit();
        this.abbg = new TextEdit();
        this.abcd = new TextEdit();
        this.abel = new TextEdit();
        this.salesPersonEdit = new TextEdit();
        this.customerNameEdit = new TextEdit();
        this.locationEdit = new TextEdit();
        this.categoryEdit = new TextEdit();
        this.totalEdit = new TextEdit();
        this.taxEdit = new TextEdit();
        this.discountEdit = new TextEdit();
        this.paidEdit = new TextEdit();
        this.advanceEdit = new TextEdit();
        this.advanceEdit1 = new TextEdit();
        this.advanceEdit2 = new TextEdit();
        this.changeEdit = new TextEdit();
        this.roundingEdit = new TextEdit();
        this.subtotalEdit = new TextEdit();
        this.serviceChargeEdit = new TextEdit();
        this.serviceTaxEdit = new TextEdit();
        this.balanceEdit = new TextEdit();
        this.netAmountEdit = new TextEdit();
        this.depositEdit = new TextEdit();
        this.taxAmountEdit = new TextEdit();
        this.abaa = new TextEdit();
        this.abab = new TextEdit();
        this.abac = new TextEdit();
        this.abad = new TextEdit();
        this.abae = new TextEdit();
        this.abaf = new TextEdit();
        this.abbd = new TextEdit();
        this.abeb = new TextEdit();
        this.abec = new TextEdit();
        this.abeg = new TextEdit();
        this.timeEdit = new LabelControl();
        this.detailLabel = new LabelControl();
        this.abdi = new LabelControl();
        this.itemPicture = new PictureEdit();
        this.mainTabs = new XtraTabControl();
        this.newTab = new XtraTabPage();
        this.listTab = new XtraTabPage();
        this.entryGrid = new GridControl();
        this.gridView = new GridView();
        this.editableColumn = new GridColumn();
        this.abce = new RepositoryItemComboBox();
        this.itemComboRepository = new RepositoryItemComboBox();
        this.statusComboRepository = new RepositoryItemComboBox();
        this.abat = new SimpleButton();
        this.aazs = new SimpleButton();
        this.aazq = new SimpleButton();
        this.abas = new SimpleButton();
        this.abar = new SimpleButton();
        this.abci = new SimpleButton();
        this.abcx = new SimpleButton();
        this.abdg = new SimpleButton();
        this.abdh = new SimpleButton();
        this.deleteButton = new SimpleButton();
        this.modifyButton = new SimpleButton();
        this.printButton = new SimpleButton();
        this.recipeButton = new SimpleButton();
        this.rateButton = new SimpleButton();
        this.customerSearchButton = new SimpleButton();
        this.clockTimer = new Timer(this.components);
        this.SuspendLayout();

        // The pieces name some editors twice: the rate box, the remark box and the item picture.
        this.abaz = this.rateEdit;
        this.exchangeRateEdit = this.rateEdit;
        this.abbx = this.remarkEdit;
        this.abay = this.itemPicture;
        this.abak = this.editableColumn;
        FormParts.NameControls(this);

        // header: three columns of editors, each named after its field
        Control[] header = { this.docNumberEdit, this.postingDateEdit, this.storeLookup, this.customerLookup, this.abar,
            this.customerSearchButton, this.customerNameEdit, this.currencyEdit, this.rateEdit, this.rateButton, this.discountTypeEdit,
            this.abch, this.abci, this.contactLookup, this.salesPersonEdit, this.locationEdit, this.categoryEdit, this.referenceEdit,
            this.paymentRefEdit, this.operatorEdit, this.searchCombo, this.abbg, this.abcd, this.nameEdit, this.abda, this.abdr,
            this.abdu, this.abel };
        for (int i = 0; i < header.Length; i++)
        {
            header[i].Location = new Point(8 + (i % 3) * 170, 8 + (i / 3) * 24);
            header[i].Size = new Size(160, 20);
            header[i].TabIndex = i;
            this.headerPanel.Controls.Add(header[i]);
        }
        this.remarkEdit.Location = new Point(520, 8);
        this.remarkEdit.Size = new Size(200, 20);
        this.itemPicture.Location = new Point(728, 8);
        this.itemPicture.Size = new Size(96, 96);
        this.detailLabel.Location = new Point(728, 108);
        this.detailLabel.Size = new Size(96, 20);
        this.timeEdit.Location = new Point(520, 32);
        this.timeEdit.Size = new Size(200, 20);
        this.headerPanel.Controls.Add(this.remarkEdit);
        this.headerPanel.Controls.Add(this.itemPicture);
        this.headerPanel.Controls.Add(this.detailLabel);
        this.headerPanel.Controls.Add(this.timeEdit);
        this.headerPanel.Dock = DockStyle.Top;
        this.headerPanel.Height = 8 + ((header.Length + 2) / 3) * 24;
        this.abel.Visible = false;
        this.postingDateEdit.EditValue = DateTime.Now;

        // footer: the amounts in rows of nine
        TextEdit[] amounts = this.AmountEdits();
        for (int i = 0; i < amounts.Length; i++)
        {
            amounts[i].Location = new Point(8 + (i % 9) * 96, 6 + (i / 9) * 24);
            amounts[i].Size = new Size(90, 20);
            amounts[i].TabIndex = 100 + i;
            amounts[i].Properties.Mask.EditMask = "n";
            amounts[i].Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            amounts[i].EditValue = 0m;
            this.abbn.Controls.Add(amounts[i]);
        }
        foreach (TextEdit shown in new TextEdit[] { this.abaf, this.abeg, this.taxEdit, this.totalEdit, this.abac, this.changeEdit, this.subtotalEdit })
        {
            shown.Properties.ReadOnly = true;
        }
        this.abdi.Location = new Point(8, 6 + ((amounts.Length + 8) / 9) * 24);
        this.abdi.Size = new Size(400, 20);
        this.abbn.Controls.Add(this.abdi);
        this.abbn.Dock = DockStyle.Bottom;
        this.abbn.Height = 6 + ((amounts.Length + 8) / 9 + 1) * 24;

        // buttons down the right side, each captioned with its name
        SimpleButton[] buttons = { this.abat, this.aazs, this.aazq, this.abas, this.abcx, this.abdg, this.abdh, this.deleteButton,
            this.modifyButton, this.printButton, this.recipeButton };
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].Location = new Point(6, 6 + i * 30);
            buttons[i].Size = new Size(100, 24);
            buttons[i].TabIndex = 200 + i;
            this.buttonPanel.Controls.Add(buttons[i]);
        }
        foreach (SimpleButton button in new SimpleButton[] { this.abat, this.aazs, this.aazq, this.abas, this.abar, this.abci, this.abcx,
            this.abdg, this.abdh, this.deleteButton, this.modifyButton, this.printButton, this.recipeButton, this.rateButton,
            this.customerSearchButton })
        {
            button.Text = button.Name;
        }
        this.buttonPanel.Dock = DockStyle.Right;
        this.buttonPanel.Width = 112;

        // the lines: the new-entry tab holds the grid
        GridColumn[] columns = { this.editableColumn, new GridColumn(), new GridColumn(), new GridColumn(), new GridColumn(),
            new GridColumn(), new GridColumn(), new GridColumn(), new GridColumn(), new GridColumn(), new GridColumn() };
        int[] fields = { -1292764032, -1292782629, -1292803198, -1292763996, -1292764141, -1292874886, -1292875628, -1292875691,
            -1292875758, -1292790349, -1292789343 };
        for (int i = 0; i < columns.Length; i++)
        {
            columns[i].FieldName = StringResolver.Get(fields[i]);
            columns[i].Caption = columns[i].FieldName;
            columns[i].VisibleIndex = i;
        }
        columns[1].OptionsColumn.AllowEdit = false;
        columns[9].OptionsColumn.AllowEdit = false;
        columns[3].ColumnEdit = this.abce;
        columns[10].ColumnEdit = this.statusComboRepository;
        this.entryGrid.RepositoryItems.AddRange(new RepositoryItem[] { this.abce, this.itemComboRepository, this.statusComboRepository });
        this.gridView.Columns.AddRange(columns);
        this.gridView.GridControl = this.entryGrid;
        this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.entryGrid.MainView = this.gridView;
        this.entryGrid.ViewCollection.AddRange(new BaseView[] { this.gridView });
        this.entryGrid.Dock = DockStyle.Fill;
        this.entryGrid.TabIndex = 50;
        this.newTab.Controls.Add(this.entryGrid);
        this.mainTabs.TabPages.Add(this.newTab);
        this.mainTabs.TabPages.Add(this.listTab);
        this.mainTabs.Dock = DockStyle.Fill;
        this.mainTabs.SelectedTabPage = this.newTab;

        // the reports, views and value editors that no button carries: the form's right-click menu
        ContextMenuStrip commands = new ContextMenuStrip(this.components);
        EventHandler[] actions = { this.OnReportUzlClick, this.OnReportUzmClick, this.OnSearchOpen, this.OnReportVaoClick,
            this.OnReportUzpClick, this.OnReportUzqClick, this.OnReportUzsClick,
            this.OnReportUztClick, this.OnReportUzuClick, this.OnReportUzyClick, this.OnReportVafClick, this.OnReportVagClick,
            this.OnReportVahClick, this.OnReportVaiClick, this.OnReportVakClick, this.OnReportVanClick, this.OnReportVajClick,
            this.OnReportVapClick, this.OnReportVapSecondClick, this.OnReportVapThirdClick, this.OnReportVapFourthClick,
            this.OnReportVapFifthClick, this.OnClearCommandOne, this.OnClearCommandTwo, this.OnClearCommandThree,
            this.OnClearCommandFour, this.OnClearCommandFive, this.OnReportVafSecondClick, this.OnReportUzsSecondClick,
            this.OnReportUzrSecondClick, this.OnKeyPreviewReenable, this.OnReportUzoClick, this.OnReportVavClick,
            this.EditFirstValue, this.EditSecondValue, this.EditThirdValue, this.EditFourthValue, this.EditFifthValue,
            this.EditSixthValue, this.EditSettings, this.OnCheckCostsClick, this.CalculateTotal, this.OnReloadClick,
            this.OnClearClick, this.OnOpenDocumentClick };
        foreach (EventHandler action in actions)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(action.Method.Name);
            item.Name = action.Method.Name;
            item.Click += action;
            commands.Items.Add(item);
        }
        this.ContextMenuStrip = commands;

        // handlers: the grid
        this.gridView.CellValueChanged += new CellValueChangedEventHandler(this.OnGridCellValueChanged);
        this.gridView.CellValueChanging += new CellValueChangedEventHandler(this.OnCellValueChanged);
        this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.ValidateEditor);
        this.gridView.InitNewRow += new InitNewRowEventHandler(this.InitNewRow);
        this.gridView.ValidateRow += new ValidateRowEventHandler(this.ValidateRow);
        this.gridView.InvalidRowException += new InvalidRowExceptionEventHandler(this.OnInvalidRowHandled);
        this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
        this.gridView.RowUpdated += new RowObjectEventHandler(this.OnRowEdited);
        this.entryGrid.KeyDown += new KeyEventHandler(this.OnDeleteKeyDown);
        this.entryGrid.Enter += new EventHandler(this.OnReportUzrClick);
        this.entryGrid.Leave += new EventHandler(this.OnKeyPreviewEnable);
        this.mainTabs.SelectedPageChanged += new TabPageChangedEventHandler(this.OnTabChanged);

        // the header
        this.customerLookup.EditValueChanged += new EventHandler(this.LoadFieldsFromSelection);
        this.customerLookup.KeyDown += new KeyEventHandler(this.OnF3KeyDown);
        this.abar.Click += new EventHandler(this.OnPartnerSelect);
        this.customerSearchButton.Click += new EventHandler(this.OnSearchOpenClick);
        this.abel.KeyDown += new KeyEventHandler(this.OnSearchKeyDown);
        this.abel.Leave += new EventHandler(this.OnSearchLostFocus);
        this.abch.EditValueChanged += new EventHandler(this.OnCodeChanged);
        this.abch.KeyDown += new KeyEventHandler(this.OnLookupKeyDown);
        this.abci.Click += new EventHandler(this.OnLookupPick);
        this.currencyEdit.EditValueChanged += new EventHandler(this.RecalculateAmount);
        this.rateButton.Click += new EventHandler(this.RecalculateAmount);
        this.rateEdit.Leave += new EventHandler(this.OnQuantityLeave);
        this.discountTypeEdit.EditValueChanged += new EventHandler(this.abhx);
        this.postingDateEdit.EditValueChanged += new EventHandler(this.OnDateChanged);
        this.remarkEdit.EditValueChanged += new EventHandler(this.OnNoteChanged);
        this.abbg.EditValueChanged += new EventHandler(this.OnPriceChanged);
        this.nameEdit.KeyDown += new KeyEventHandler(this.OnNameKeyDown);
        this.abdr.KeyDown += new KeyEventHandler(this.OnBarcodeKeyDown);
        this.remarkEdit.KeyDown += new KeyEventHandler(this.OnKeyNoop);

        // the footer
        this.abbd.EditValueChanged += new EventHandler(this.OnDiscountEdited);
        this.abab.Leave += new EventHandler(this.OnPercentEdited);
        this.abaa.EditValueChanged += new EventHandler(this.OnQuantityEdited);
        this.abec.EditValueChanged += new EventHandler(this.OnTotalEdited);
        this.abae.Leave += new EventHandler(this.OnAmountEdited);
        this.paidEdit.EditValueChanged += new EventHandler(this.OnTotalsChanged);
        this.roundingEdit.EditValueChanged += new EventHandler(this.OnTotalsChanged);

        // the buttons
        this.abat.Click += new EventHandler(this.OnSaveClick);
        this.aazs.Click += new EventHandler(this.abet);
        this.aazq.Click += new EventHandler(this.OnAddClick);
        this.abas.Click += new EventHandler(this.OnOpenClick);
        this.abcx.Click += new EventHandler(this.OnDeleteClick);
        this.abdg.Click += new EventHandler(this.CalculateTotal);
        this.abdh.Click += new EventHandler(this.OnCheckCostsClick);
        this.deleteButton.Click += new EventHandler(this.OnEditClick);
        this.modifyButton.Click += new EventHandler(this.OnEditClick);
        this.printButton.Click += new EventHandler(this.OnOpenClick);
        this.recipeButton.Click += new EventHandler(this.EditSettings);
        this.clockTimer.Interval = 1000;
        this.clockTimer.Tick += new EventHandler(this.OnTimerTick);

        this.ClientSize = new Size(1000, 640);
        this.Controls.Add(this.mainTabs);
        this.Controls.Add(this.abbn);
        this.Controls.Add(this.buttonPanel);
        this.Controls.Add(this.headerPanel);
        this.KeyPreview = true;
        this.Name = "HandlerHostForm";
        this.Text = StringResolver.Get(-1292004797);
        this.Load += new EventHandler(this.OnFormLoad);
        this.Activated += new EventHandler(this.OnFormActivated);
        this.Resize += new EventHandler(this.OnResize);
        this.KeyDown += new KeyEventHandler(this.OnEnterKeyDown);
        this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
        this.ResumeLayout(false);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
}
