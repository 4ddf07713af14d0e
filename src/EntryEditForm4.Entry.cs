using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

/// <summary>
/// What the sales invoice's two pieces use but neither defines: its constructors (a new invoice;
/// a stored one by its number), its state and helpers, the line table, and the members no piece
/// writes: the save (SaveEntry), the totals, the edit state of the controls, a new invoice and
/// the reset after a delete. The pieces name a line's values in two ways (string keys in the
/// loader, the "cx" columns in the grid handlers): the line table holds both, and the save and
/// the totals read a value from the keyed column, or from its "cx" column on a line entered in
/// the grid.
/// </summary>
public sealed partial class EntryEditForm4
{
    // ---------------------------------------------------------------- the invoice and its state

    /// <summary>The invoice's tables: the header (kept under the record's key) and its lines.</summary>
    private readonly string recordKey = StringResolver.Get(-1292880966);
    private readonly string headerKey = StringResolver.Get(-1292202852);
    private readonly string documentType = StringResolver.Get(-1292588837);
    private DataHelper.EditMode editMode = DataHelper.EditMode.Idle;
    private string currentCode = string.Empty;
    private readonly string userRole;
    /// <summary>The note of the access check that let the user in; it goes with the audit entry.</summary>
    private string AuthorizationNote = string.Empty;
    private string categoryName = string.Empty;
    private string unitType = string.Empty;
    private string rate = string.Empty;
    private string lastReference = string.Empty;
    private string lastNote = string.Empty;
    private string descriptionText = string.Empty;
    private string codeValue = string.Empty;
    private string categoryCode = string.Empty;
    private string pricingMode = string.Empty;
    private decimal fixedAmount;
    private decimal rowAmount;
    private bool skipHistory;
    private bool isDirty;
    private bool isNewRowPending;
    private bool suppressRecalc;
    private bool allowPriceEdit = true;
    private bool allowOverride = true;
    private int lineCounter;
    private DataTable itemTable;

    // ---------------------------------------------------------------- helpers

    private readonly AccessChecker accessChecker = new AccessChecker();
    private readonly DataAccess dataAccess = new DataAccess(AppContext.CurrentUser);
    private readonly PriceCalculator amountCalculator = new PriceCalculator(AppContext.CurrentUser);
    private readonly ComboBinder historyLog = new ComboBinder(AppContext.CurrentUser);
    private readonly DetailSource imageLoader = new DetailSource(AppContext.CurrentUser);
    private readonly DefaultOptions documentWriter = new DefaultOptions();
    private readonly DataAccess2 cwg = new DataAccess2();
    private readonly CodeTracker reportPrinter;

    /// <summary>A new invoice.</summary>
    public EntryEditForm4()
        : this(string.Empty)
    {
    }

    /// <summary>The stored invoice of that number, loaded and held when the window opens.</summary>
    public EntryEditForm4(string code)
    {
        this.InitializeComponent();
        this.currentCode = code ?? string.Empty;
        this.reportPrinter = new CodeTracker(this.documentType);
        this.userRole = IsAdministrator() ? AccountTypes.Administrator : string.Empty;
        this.ResetItemTable();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        this.clockTimer.Start();
        Messages.vbh(this.categoryCombo);
        this.LoadCustomers();
        this.historyLog.ebh(this.currencyCombo);
        this.ResetForm();
        if (this.currentCode.Length > 0)
        {
            this.editMode = DataHelper.EditMode.Edit;
            this.LoadRecord(this.currentCode);
            return;
        }
        this.UpdateControlStates();
    }

    /// <summary>The customer list: the customers kept by their edit window (party), by code with the name shown.</summary>
    private void LoadCustomers()
    {
        this.historyLog.Bind(this.itemLookup, "SELECT code, name FROM party WHERE kind = 'customer' ORDER BY code");
    }

    /// <summary>
    /// The customer's "..." button: the customer picked in the look-up window becomes the
    /// invoice's, with the list read again; a cancelled pick leaves no customer.
    /// </summary>
    private void OnBrowseCustomerClick(object sender, EventArgs e)
    {
        LookupDialog dialog = new LookupDialog();
        if (dialog.ShowPicker() != 1)
        {
            this.itemLookup.EditValue = string.Empty;
            return;
        }
        this.LoadCustomers();
        this.itemLookup.EditValue = dialog.GetSelectedResult();
    }

    /// <summary>Whether the signed-in user is an administrator (users.is_admin).</summary>
    private static bool IsAdministrator()
    {
        DataRow user = DataAccess.FirstRow(AppContext.CurrentUser, "SELECT is_admin FROM users WHERE name = @name", "name", AccessChecker.AccessLevel2 ?? string.Empty);
        return user != null && user["is_admin"] is bool admin && admin;
    }

    // ---------------------------------------------------------------- the line table

    private static readonly int[] LineTexts =
    {
        -1292813052, -1292789343, -1292658103, -1292764032, -1292782629, -1292763996, -1292219442, -1292764251, -1292825454,
        -1292660283, -1292745024
    };

    private static readonly int[] LineAmounts =
    {
        -1292803198, -1292175477, -1292175461, -1292764141, -1292874886, -1292790349, -1292875567, -1292725084, -1292203008, -1292202894
    };

    private static readonly string[] GridTexts =
    {
        "cxidbarang", "cxid_brg", "cxkode_brg", "cxbarcode", "cxkode_cmd", "cxmatauang", "cxmauang", "cxspm", "cxketbrg", "cxlokasi"
    };

    private static readonly string[] GridAmounts = { "cxjumlah", "cxhargaper", "cxdiskon", "cxdiskonha", "cxtotalha", "cxtotharga", "cxstok" };

    /// <summary>A new, empty line table bound to the grid: the loader's keyed columns and the grid handlers' "cx" columns.</summary>
    private void ResetItemTable()
    {
        this.itemTable = new DataTable(this.headerKey);
        LineFormLayout.AddColumns(this.itemTable, typeof(string), LineTexts);
        LineFormLayout.AddColumns(this.itemTable, typeof(decimal), LineAmounts);
        LineFormLayout.AddColumns(this.itemTable, typeof(int), -1292803230);
        LineFormLayout.AddColumns(this.itemTable, typeof(DateTime), -1292744732);
        foreach (string column in GridTexts)
        {
            this.itemTable.Columns.Add(column, typeof(string)).DefaultValue = string.Empty;
        }
        foreach (string column in GridAmounts)
        {
            this.itemTable.Columns.Add(column, typeof(decimal)).DefaultValue = 0m;
        }
        this.itemTable.Columns.Add("cxid_cmd_brg", typeof(int)).DefaultValue = 0;
        this.itemTable.Columns.Add("cxwaktu", typeof(DateTime));
        this.itemTable.Columns.Add("cxtgl_plg", typeof(DateTime));
        foreach (DataColumn column in this.itemTable.Columns)
        {
            if (column.DataType == typeof(decimal) && column.DefaultValue == DBNull.Value)
            {
                column.DefaultValue = 0m;
            }
            else if (column.DataType == typeof(string) && column.DefaultValue == DBNull.Value)
            {
                column.DefaultValue = string.Empty;
            }
        }
        // a typed line's quantity starts empty, which the item's code reads as 1
        this.itemTable.Columns["cxjumlah"].DefaultValue = DBNull.Value;
        // a typed line's code also goes where a loaded line keeps it (the delete and the discounts read it there)
        this.itemTable.ColumnChanged += (sender, e) => { if (e.Column.ColumnName == "cxidbarang") e.Row[StringResolver.Get(-1292764032)] = e.ProposedValue; };
        this.lineCounter = 0;
        this.itemsGrid.DataSource = this.itemTable;
    }

    /// <summary>A line's text: from the keyed column, or from its grid column when the keyed one is empty.</summary>
    private static string LineText(DataRow line, int key, string gridColumn)
    {
        string value = DataHelper.ToText(line[StringResolver.Get(key)]);
        return value.Length > 0 ? value : DataHelper.ToText(line[gridColumn]);
    }

    /// <summary>A line's number: from the keyed column, or from its grid column when the keyed one is 0.</summary>
    private static decimal LineAmount(DataRow line, int key, string gridColumn)
    {
        decimal value = DataHelper.ToDecimal(line[StringResolver.Get(key)]);
        return value != 0m ? value : DataHelper.ToDecimal(line[gridColumn]);
    }

    /// <summary>Allows the line's other cells to be edited, or keeps them locked while a new line's item is still being entered.</summary>
    private void SetGridEditState(bool editable)
    {
        foreach (DevExpress.XtraGrid.Columns.GridColumn column in new[] { this.quantityColumn, this.priceColumn, this.discountColumn,
            this.taxRateColumn, this.remarkColumn, this.unitColumn })
        {
            column.OptionsColumn.AllowEdit = editable;
        }
    }

    // ---------------------------------------------------------------- totals

    /// <summary>
    /// Adds up the lines into the header: the lines' amounts as the base total, their tax (in the
    /// grid's lines: the amount in "cxtotalha", the tax that its rate in "cxdiskonha" gives in "cxtotharga"), the
    /// discount (its percent of the base, or the amount typed), the cost taken off, the net amount
    /// and the invoice's total.
    /// </summary>
    private void CalculateTotals()
    {
        decimal baseTotal = 0m;
        decimal tax = 0m;
        foreach (DataRow line in this.itemTable.Rows)
        {
            if (line.RowState != DataRowState.Deleted)
            {
                baseTotal += LineAmount(line, -1292790349, "cxtotalha");
                tax += LineAmount(line, -1292725084, "cxtotharga");
            }
        }
        decimal discount = DataHelper.ToDecimal(this.discountAmountEdit.EditValue);
        decimal cost = DataHelper.ToDecimal(this.costEdit.EditValue);
        this.baseTotalEdit.EditValue = baseTotal;
        this.unitsEdit.EditValue = tax;
        this.createdEdit.EditValue = baseTotal - discount - cost;
        this.balanceEdit.EditValue = baseTotal - discount - cost + tax;
    }

    private void RecalculateTotals()
    {
        this.CalculateTotals();
    }

    // ---------------------------------------------------------------- the edit state of the controls

    /// <summary>
    /// Makes the controls follow the mode: a new or edited invoice can be typed in, a stored one is
    /// shown (it is changed through Save, removed through Delete); with no invoice only New opens.
    /// </summary>
    private void UpdateControlStates()
    {
        bool open = this.editMode == DataHelper.EditMode.New || this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.View;
        foreach (Control editor in new Control[] { this.codeEdit2, this.categoryCombo, this.entryDate, this.itemLookup, this.dueDate,
            this.currencyCombo, this.currencyCombo2, this.actionCombo, this.remarksEdit, this.notesEdit, this.percentEdit,
            this.discountAmountEdit, this.costEdit, this.taxEdit, this.amountEdit })
        {
            editor.Enabled = open;
        }
        this.codeEdit.Enabled = this.editMode == DataHelper.EditMode.New;
        this.gridView.OptionsBehavior.Editable = open;
        this.newButton.Enabled = !open || this.editMode == DataHelper.EditMode.View;
        this.clearButton.Enabled = open;
        this.saveButton.Enabled = open;
        this.deleteRowButton.Enabled = open;
        this.printButton.Enabled = this.editMode == DataHelper.EditMode.View;
    }

    // ---------------------------------------------------------------- a new invoice

    /// <summary>Empties the header and the lines; every amount 0, today's dates, the base currency at rate 1.</summary>
    private void ResetForm()
    {
        this.codeEdit.EditValue = string.Empty;
        this.codeEdit2.EditValue = AppSettings.BranchCode;
        this.categoryCombo.EditValue = string.Empty;
        this.entryDate.DateTime = DateTime.Today;
        this.dueDate.DateTime = DateTime.Today;
        this.itemLookup.EditValue = string.Empty;
        this.currencyCombo.EditValue = AppSettings.BaseCurrency;
        this.percentEdit2.EditValue = 1m;
        this.currencyCombo2.EditValue = string.Empty;
        this.actionCombo.EditValue = string.Empty;
        this.remarksEdit.EditValue = string.Empty;
        this.notesEdit.Text = string.Empty;
        foreach (TextEdit amount in new TextEdit[] { this.baseTotalEdit, this.percentEdit, this.discountAmountEdit, this.costEdit,
            this.unitsEdit, this.taxEdit, this.createdEdit, this.balanceEdit, this.amountEdit })
        {
            amount.EditValue = 0m;
        }
        this.itemLookup.Properties.ReadOnly = false;
        this.codeEdit.Properties.ReadOnly = false;
        this.browseButton.Enabled = true;
        this.clearButton.Enabled = true;
        foreach (TextEdit amount in new TextEdit[] { this.taxEdit, this.costEdit, this.percentEdit, this.discountAmountEdit })
        {
            amount.Properties.ReadOnly = false;
        }
        this.actionCombo.Enabled = true;
        this.unitType = this.rate = this.lastReference = this.lastNote = this.descriptionText = string.Empty;
        this.rowAmount = 0m;
        this.currentCode = string.Empty;
        this.ResetItemTable();
    }

    /// <summary>A new invoice takes the next number of its type and today's date.</summary>
    private void ApplyNewDefaults()
    {
        string next = this.reportPrinter.ReadValue();
        this.codeEdit.EditValue = next.Length > 0 ? next : StringResolver.Get(-1292803582);
        this.entryDate.DateTime = DateTime.Now;
        this.codeEdit.Focus();
    }

    /// <summary>After the invoice was deleted the form is emptied.</summary>
    private void ResetAfterDelete()
    {
        this.ResetForm();
    }

    // ---------------------------------------------------------------- the save

    /// <summary>
    /// Stores the invoice as its loader reads it: the header (inserted for a new invoice, updated
    /// for a stored one, under its number as loaded) and its lines, replaced by the grid's, in one
    /// batch. A number or customer left empty, or an invoice without lines, is refused with a
    /// message; so is a user without the right. On success the invoice is read back and shown.
    /// </summary>
    private void SaveEntry()
    {
        string code = this.codeEdit.Text.Trim();
        bool adding = this.editMode == DataHelper.EditMode.New;
        if (!adding && this.editMode != DataHelper.EditMode.Edit && this.editMode != DataHelper.EditMode.View)
        {
            return;
        }
        string key = this.userRole.Equals(AccountTypes.Administrator) ? StringResolver.Get(-1292588837) : StringResolver.Get(-1292175525);
        if (!this.accessChecker.CheckAccess(key, adding ? AccessChecker.AccessLevel.Add : AccessChecker.AccessLevel.Edit, true, out this.AuthorizationNote))
        {
            return;
        }
        string refusal = code.Length == 0 ? StringResolver.Get(-1292802673)
            : Convert.ToString(this.itemLookup.EditValue).Trim().Length == 0 ? StringResolver.Get(-1292026745)
            : this.itemTable.Select().Length == 0 ? StringResolver.Get(-1292782358) : string.Empty;
        if (refusal.Length > 0)
        {
            MessageBox.Show(refusal, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }
        this.CalculateTotals();
        BatchWriter batch = new BatchWriter();
        batch.Begin(adding ? BatchWriter.BatchOperation.Insert : BatchWriter.BatchOperation.Update, this.recordKey);
        this.SetHeader(batch, code);
        if (!adding)
        {
            batch.AddWhere(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), this.currentCode, string.Empty);
        }
        batch.Next();
        batch.Begin(BatchWriter.BatchOperation.Delete, this.headerKey);
        batch.AddWhere(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), adding ? code : this.currentCode, string.Empty);
        batch.Next();
        int number = 0;
        foreach (DataRow line in this.itemTable.Select())
        {
            number++;
            batch.Begin(BatchWriter.BatchOperation.Insert, this.headerKey);
            this.SetLine(batch, line, code, number);
            batch.Next();
        }
        string error;
        if (batch.Execute(out error) != 0)
        {
            DialogLauncher.ShowMessageDialog(StringResolver.Get(-1292800505) + code, error);
            return;
        }
        AuditLog.Write(AuditLog.AuditAction.Save, string.Empty, this.Text, string.Empty, code, adding ? AuditLog.AuditSource.Insert : AuditLog.AuditSource.Update,
            AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, this.AuthorizationNote);
        if (adding && code.ToUpper() != StringResolver.Get(-1292803582))
        {
            this.reportPrinter.WriteValue(code);
        }
        this.currentCode = code;
        this.editMode = DataHelper.EditMode.Edit;
        this.LoadRecord(code);
    }

    /// <summary>The header's values, under the columns LoadRecord reads them from.</summary>
    private void SetHeader(BatchWriter batch, string code)
    {
        batch.SetValue(StringResolver.Get(-1292813033), code);
        batch.SetValue(StringResolver.Get(-1292803106), this.codeEdit2.EditValue);
        batch.SetValue(StringResolver.Get(-1292199449), this.categoryCombo.EditValue);
        batch.SetValue(StringResolver.Get(-1292807496), this.entryDate.DateTime);
        batch.SetValue(StringResolver.Get(-1292803160), this.itemLookup.EditValue);
        batch.SetValue(StringResolver.Get(-1292197375), this.dueDate.DateTime);
        batch.SetValue(StringResolver.Get(-1292812728), this.currencyCombo.EditValue);
        batch.SetValue(StringResolver.Get(-1292803073), DataHelper.ToDecimal(this.percentEdit2.EditValue));
        batch.SetValue(StringResolver.Get(-1292807592), Convert.ToString(this.remarksEdit.EditValue));
        batch.SetValue(StringResolver.Get(-1292782082), DataHelper.ToDecimal(this.baseTotalEdit.EditValue));
        batch.SetValue(StringResolver.Get(-1292203993), DataHelper.ToDecimal(this.percentEdit.EditValue));
        batch.SetValue(StringResolver.Get(-1292209551), DataHelper.ToDecimal(this.costEdit.EditValue));
        batch.SetValue(StringResolver.Get(-1292875567), DataHelper.ToDecimal(this.unitsEdit.EditValue));
        batch.SetValue(StringResolver.Get(-1292153344), DataHelper.ToDecimal(this.taxEdit.EditValue));
        batch.SetValue(StringResolver.Get(-1292203579), DataHelper.ToDecimal(this.balanceEdit.EditValue));
        batch.SetValue(StringResolver.Get(-1292203979), DataHelper.ToDecimal(this.createdEdit.EditValue));
        batch.SetValue(StringResolver.Get(-1292209400), this.unitType);
        batch.SetValue(StringResolver.Get(-1292801657), Messages.ToCode(Convert.ToString(this.currencyCombo2.EditValue)));
        batch.SetValue(StringResolver.Get(-1292745119), this.actionCombo.EditValue);
        batch.SetValue(StringResolver.Get(-1292657885), this.rate);
        batch.SetValue(StringResolver.Get(-1292209663), this.lastReference);
        batch.SetValue(StringResolver.Get(-1292210157), this.notesEdit.Text);
        batch.SetValue(StringResolver.Get(-1292478179), DataHelper.ToDecimal(this.amountEdit.EditValue));
        batch.SetValue(StringResolver.Get(-1292209607), this.descriptionText);
        batch.SetValue(StringResolver.Get(-1292803177), AppSettings.UserName);
        batch.SetValue(StringResolver.Get(-1292820357), DateTime.Now);
    }

    /// <summary>A line's values, under the columns LoadRows reads them from.</summary>
    private void SetLine(BatchWriter batch, DataRow line, string code, int number)
    {
        string lineId = LineText(line, -1292813052, "cxkode_cmd");
        batch.SetValue(StringResolver.Get(-1292813052), lineId.Length > 0 ? lineId : code + "-" + number);
        batch.SetValue(StringResolver.Get(-1292813033), code);
        batch.SetValue(StringResolver.Get(-1292803230), number);
        batch.SetValue(StringResolver.Get(-1292658103), DataHelper.ToText(line[StringResolver.Get(-1292658103)]));
        batch.SetValue(StringResolver.Get(-1292764032), LineText(line, -1292764032, "cxidbarang"));
        batch.SetValue(StringResolver.Get(-1292782629), LineText(line, -1292782629, "cxid_brg"));
        batch.SetValue(StringResolver.Get(-1292763996), LineText(line, -1292763996, "cxkode_brg"));
        batch.SetValue(StringResolver.Get(-1292803198), LineAmount(line, -1292803198, "cxjumlah"));
        batch.SetValue(StringResolver.Get(-1292764141), LineAmount(line, -1292764141, "cxhargaper"));
        batch.SetValue(StringResolver.Get(-1292874886), LineAmount(line, -1292874886, "cxdiskon"));
        batch.SetValue(StringResolver.Get(-1292790349), LineAmount(line, -1292790349, "cxtotalha"));
        batch.SetValue(StringResolver.Get(-1292875567), LineAmount(line, -1292875567, "cxdiskonha"));
        batch.SetValue(StringResolver.Get(-1292219442), LineText(line, -1292219442, "cxketbrg"));
        batch.SetValue(StringResolver.Get(-1292764251), DataHelper.ToText(line[StringResolver.Get(-1292764251)]));
        batch.SetValue(StringResolver.Get(-1292825454), DataHelper.ToText(line[StringResolver.Get(-1292825454)]));
        batch.SetValue(StringResolver.Get(-1292744732), DataHelper.ToDbValue(line[StringResolver.Get(-1292744732)]));
        batch.SetValue(StringResolver.Get(-1292660283), DataHelper.ToText(line[StringResolver.Get(-1292660283)]));
        batch.SetValue(StringResolver.Get(-1292657885), LineText(line, -1292745024, "cxlokasi"));
        batch.SetValue(StringResolver.Get(-1292202894), Math.Max(1m, DataHelper.ToDecimal(line[StringResolver.Get(-1292202894)])));
    }
}
