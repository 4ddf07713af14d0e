/*
 * Records a customer's payment against open invoices in a DevExpress form. The header holds the
 * customer, cash account and payment type, and the grid lists invoice lines with discount and
 * payment cells. Saving queues header rows, detail rows, journal lines and invoice balance changes
 * in one BatchWriter, and a single Commit call sends them. The editMode field drives all of it:
 * ApplyEditMode and SetReadOnly read it to set buttons and locks, MarkChanged moves Saved back to
 * Edit on any change, and SaveDocument and DeleteDocument branch on it. The grid table is built by
 * CreateDetailTable and filled by LoadDetails or LoadOpenInvoices. CalculateTotals then sums it
 * into the total boxes and totalRemaining.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// Everything is keyed to the document type passed to the constructor, which goes into the header
/// rows, the number tracker, the payment entries and the due-date and balance calls.
/// </summary>
public sealed class ItemEntryForm3 : XtraForm
{
	
	#region  Variabel 
	/// <summary>
	/// Runs the parameterised queries in LoadDocument, LoadDetails, LoadOpenInvoices,
	/// ReverseDocumentBalances and PostClearedEntries, and the RecordExists checks in SaveDocument.
	/// Each caller treats a FillTable result above zero as a failure and returns without changing
	/// the form.
	/// </summary>
	private DataAccess dataAccess;
	/// <summary>
	/// Binds the customer lookup and supplies exchange rates, the due-date check run before saving
	/// and the date warning appended to the success message.
	/// </summary>
	private ComboBinder comboBinder;
	/// <summary>
	/// Reads the default account settings, binds the cash account list, gives an account's
	/// currency, and adds or deletes journal lines in a batch.
	/// </summary>
	private DefaultOptions defaultOptions;
	/// <summary>
	/// Number sequence for this document type. ReadValue hands out the next number when the
	/// placeholder is saved, and WriteValue takes a typed number back on discard or delete.
	/// BuildDeleteQuery is added to a batch when the saved number differs from currentNumber.
	/// </summary>
	private CodeTracker codeTracker;
	/// <summary>
	/// Supplies the server date used when the date box is locked, the credit limit check, and
	/// adding or deleting payment entries.
	/// </summary>
	private PriceCalculator priceCalculator;
	/// <summary>
	/// Looks for a blocking document among the lines before saving, and adds invoice balance
	/// changes to a batch through UpdateBalance.
	/// </summary>
	private DocumentValidator documentValidator;
	/// <summary>
	/// Backing table for the grid, recreated by CreateDetailTable. CalculateTotals, SaveDocument
	/// and the fill actions read the grid's DataSource, not this field, so they see it only after
	/// it has been bound.
	/// </summary>
	private DataTable detailTable;
	/// <summary>
	/// Counter appended to the line ids built in LoadOpenInvoices, so two rows for the same invoice
	/// still get different ids. CreateDetailTable and LoadOpenInvoices reset it to zero.
	/// </summary>
	private int rowCounter;
	/// <summary>
	/// Set only in OnFormShown. Until then, a customer change does not call LoadOpenInvoices, so
	/// filling lookupCustomer while the form loads a saved document leaves its lines alone.
	/// </summary>
	private bool isShown;
	/// <summary>
	/// Set by grid edits and by changes to the number, cash account or payment type. While it is
	/// set, SaveDocument runs the credit limit check and rebuilds the payment entry. LoadDetails
	/// and a successful commit clear it.
	/// </summary>
	private bool isModified;
	/// <summary>
	/// Sum of the remaining column from the last CalculateTotals. RunAction refuses the distribute
	/// and pay-all actions while it is zero or less.
	/// </summary>
	private decimal totalRemaining;
	/// <summary>
	/// Paid total as last read from the header row, and zero for a new document. The credit check
	/// uses the difference from it, and the edit path compares it with the current total for
	/// cleared documents of one payment type.
	/// </summary>
	private decimal savedPaymentTotal;
	/// <summary>
	/// Current document state. It selects the insert or update branch of SaveDocument and the
	/// discard or delete branch of DeleteDocument, and ApplyEditMode turns it into button states.
	/// </summary>
	private DataHelper.EditMode editMode;
	/// <summary>
	/// Permission checks keyed by resolved strings and AccessLevel values. Some overloads also
	/// return a reason in lastReason.
	/// </summary>
	private AccessChecker accessChecker;
	private GridHelper gridHelper;
	/// <summary>
	/// Set by grid cell edits, so gridDetail_Leave recalculates the totals once when focus leaves
	/// the grid.
	/// </summary>
	private bool gridChanged;
	private IContainer components;
	private PanelControl panelButtons;
	private Panel panelClose;
	private SimpleButton btnDelete;
	private SimpleButton btnClose;
	private SimpleButton btnSave;
	private GridControl gridDetail;
	private GridView gridViewDetail;
	private GridView gridView2;
	private GridView gridView3;
	private DateEdit dtDate;
	private TextEdit txtNumber;
	private TextEdit txtTime;
	private TextEdit txtUser;
	private TextEdit txtTotalPaid;
	private LabelControl lblTotalPaid;
	private GridColumn colInvoiceNo;
	private GridColumn colTotal;
	private GridColumn colDiscount;
	private GridColumn colRemaining;
	private SimpleButton btnFindAccount;
	private SimpleButton btnPrint;
	private SimpleButton btnNew;
	private MemoEdit txtNote;
	private SimpleButton btnRemoveRow;
	private GridColumn colLineId;
	private GridColumn colStatus;
	private Timer timerClock;
	private TextEdit txtRate;
	private RepositoryItemTextEdit repoDiscount;
	private TextEdit txtBranch;
	private LookUpEdit lookupCustomer;
	private Panel panelBottom;
	private Panel panelTotals;
	private Panel panelHeader;
	private Panel panelInfo;
	private LabelControl lblNumber;
	private LabelControl lblCustomer;
	private LabelControl lblDate;
	private LabelControl lblRate;
	private LabelControl lblCurrency;
	private LabelControl lblUser;
	private LabelControl lblTime;
	private LabelControl lblNote;
	private GridColumn colPayment;
	private GridColumn colDate;
	private GridColumn colDueDate;
	private RepositoryItemTextEdit repoPayment;
	private GridColumn colCurrency;
	private LookUpEdit lookupCashAccount;
	private LabelControl lblCashAccount;
	private TextEdit txtCurrency;
	private ComboBoxEdit cmbPaymentType;
	private LabelControl lblPaymentType;
	private LabelControl lblReference;
	private TextEdit txtReference;
	private GridColumn colRate;
	private LabelControl lblCleared;
	private CheckEdit chkCleared;
	private LabelControl lblBranch;
	private TextEdit txtTotalDiscount;
	private LabelControl lblTotalDiscount;
	private SimpleButton btnDiscountAccount;
	private GridColumn colAccount;
	private DropDownButton btnFill;
	private GridColumn colPayFull;
	private RepositoryItemHyperLinkEdit repoPayFull;
	private GridColumn colOriginalPayment;
	private GridColumn colOriginalDiscount;
	/// <summary>
	/// Account codes read from default settings in ClearForm. discountAccount is also overwritten
	/// from the header row on load and by btnDiscountAccount, and it is written into the header and
	/// the closing journal line.
	/// </summary>
	private string defaultAccount = string.Empty;
	private string defaultCashAccount = string.Empty;
	private string discountAccount = string.Empty;
	/// <summary>
	/// The number must not exist in headerTable or otherHeaderTable before a save. detailTableName
	/// receives one row per paid line.
	/// </summary>
	private string headerTable = StringResolver.Resolve(-1292522073);
	private string detailTableName = StringResolver.Resolve(-1292522063);
	private string otherHeaderTable = StringResolver.Resolve(-1292812952);
	private string documentType = string.Empty;
	/// <summary>
	/// Number the document is stored under. It differs from txtNumber while the user renames a
	/// saved document, and SaveDocument uses it as the key of every update and delete while writing
	/// the new number.
	/// </summary>
	private string currentNumber = string.Empty;
	/// <summary>
	/// The bar manager and popup menu stay unattached until SetupFillMenu binds them to this form
	/// and to btnFill.
	/// </summary>
	private BarManager barManager = new BarManager();
	private PopupMenu fillMenu = new PopupMenu();
	/// <summary>
	/// Filled by the access checks that return a reason. When it is not empty it is written to the
	/// header and passed to AuditLog on save and delete.
	/// </summary>
	public string lastReason = string.Empty;
	#endregion

	/// <summary>
	/// Opens the form for a new document. editMode is set before ApplyEditMode so the buttons start
	/// in the New state, and currentNumber stays empty until OnFormLoad calls SetAutoNumber.
	/// </summary>
	public ItemEntryForm3(string documentType)
	{
		InitializeComponent();
		DataHelper.SetFormInfo(this, 1, StringResolver.Resolve(-1292183054), StringResolver.Resolve(-1292305584), string.Empty);
		this.documentType = documentType;
		editMode = DataHelper.EditMode.New;
		dataAccess = new DataAccess(AppContext.CurrentUser);
		accessChecker = new AccessChecker();
		priceCalculator = new PriceCalculator(AppContext.CurrentUser);
		codeTracker = new CodeTracker(this.documentType);
		comboBinder = new ComboBinder(AppContext.CurrentUser);
		defaultOptions = new DefaultOptions();
		documentValidator = new DocumentValidator();
		ApplyEditMode();
		currentNumber = string.Empty;
		isShown = false;

	}
	/// <summary>
	/// Opens an existing document. Only the number is kept here, and OnFormLoad reads the rows for
	/// it.
	/// </summary>
	public ItemEntryForm3(string number, string documentType)
	{
		InitializeComponent();
		DataHelper.SetFormInfo(this, 2, StringResolver.Resolve(-1292183156), StringResolver.Resolve(-1292305584), number);
		this.documentType = documentType;
		editMode = DataHelper.EditMode.Edit;
		dataAccess = new DataAccess(AppContext.CurrentUser);
		accessChecker = new AccessChecker();
		priceCalculator = new PriceCalculator(AppContext.CurrentUser);
		codeTracker = new CodeTracker(this.documentType);
		comboBinder = new ComboBinder(AppContext.CurrentUser);
		defaultOptions = new DefaultOptions();
		documentValidator = new DocumentValidator();
		ApplyEditMode();
		currentNumber = number;
		isShown = false;
	}

	/// <summary>
	/// Runs once at load. ClearForm resets the controls and builds an empty detail table. Then a
	/// new document gets the placeholder number, or the saved document is read by currentNumber,
	/// before the styling is applied.
	/// </summary>
	private void OnFormLoad(object sender, EventArgs e)
	{
		ClearForm();
		if (editMode == DataHelper.EditMode.New) {
			SetAutoNumber();
		} else if (editMode == DataHelper.EditMode.Edit) {
			LoadDocument(currentNumber);
		}
		// Without multi-currency the currency and rate boxes, labels and grid columns are hidden.
		// Their values are still filled and saved.
		if (!AppSettings.UseMultiCurrency) {
			txtCurrency.Visible = false;
			txtRate.Visible = false;
			lblCurrency.Visible = false;
			lblRate.Visible = false;
			colCurrency.Visible = false;
			colRate.Visible = false;
		}

		DataHelper.StyleControl(panelButtons);
		DataHelper.StyleControl(btnNew);
		DataHelper.StyleControl(btnSave);
		DataHelper.StyleControl(btnDelete);
		DataHelper.StyleControl(btnPrint);
		DataHelper.StyleControl(btnClose);
		DataHelper.StyleControl(btnFill);

		DataHelper.StyleGrid(gridViewDetail);
		DataHelper.StyleColumn(colInvoiceNo);
		DataHelper.StyleColumn(colDate);
		DataHelper.StyleColumn(colDueDate);
		DataHelper.StyleColumn(colCurrency);
		DataHelper.StyleColumn(colRate);
		DataHelper.StyleColumn(colTotal);
		DataHelper.StyleColumn(colDiscount);
		DataHelper.StyleColumn(colRemaining);
		DataHelper.StyleColumn(colPayment);

	}
	/// <summary>
	/// Rebuilds the grid table. Its column names must match the FieldNames given to the grid
	/// columns in InitializeComponent, or those cells stay empty. Two DateTime columns hold the
	/// dates and the decimal columns hold rate and amounts, including the two columns that keep the
	/// payment and discount as loaded.
	/// </summary>
	private void CreateDetailTable()
	{

		detailTable = null;
		detailTable = new DataTable(StringResolver.Resolve(-1292789348));
		detailTable.Columns.Add(StringResolver.Resolve(-1292813052));
		detailTable.Columns.Add(StringResolver.Resolve(-1292789343));
		detailTable.Columns.Add(StringResolver.Resolve(-1292165235));
		detailTable.Columns.Add(StringResolver.Resolve(-1292819850));
		detailTable.Columns.Add(StringResolver.Resolve(-1292807496), typeof(System.DateTime));
		detailTable.Columns.Add(StringResolver.Resolve(-1292203675), typeof(System.DateTime));
		detailTable.Columns.Add(StringResolver.Resolve(-1292812728));
		detailTable.Columns.Add(StringResolver.Resolve(-1292773389));
		detailTable.Columns.Add(StringResolver.Resolve(-1292183216), typeof(decimal));
		detailTable.Columns.Add(StringResolver.Resolve(-1292511963), typeof(decimal));
		detailTable.Columns.Add(StringResolver.Resolve(-1292511947), typeof(decimal));
		detailTable.Columns.Add(StringResolver.Resolve(-1292183198), typeof(decimal));
		detailTable.Columns.Add(StringResolver.Resolve(-1292512573), typeof(decimal));
		detailTable.Columns.Add(StringResolver.Resolve(-1292883443));
		detailTable.Columns.Add(StringResolver.Resolve(-1292165194), typeof(decimal));
		detailTable.Columns.Add(StringResolver.Resolve(-1292165222), typeof(decimal));
		rowCounter = 0;
	}
	/// <summary>
	/// Maps editMode to button enablement, delete button caption and image, and form title, then
	/// calls SetReadOnly. In New and Closed the delete button shows the refresh image, and in Edit
	/// and Saved the delete image.
	/// </summary>
	private void ApplyEditMode()
	{
		switch (editMode) {
			// KETIKA FORM DALAM KEADAAN BARU

			case DataHelper.EditMode.New:

				btnNew.Enabled = false;
				btnPrint.Enabled = false;
				// Delete stays enabled for a draft, so DeleteDocument can discard it and hand a
				// typed number back to codeTracker.
				btnDelete.Enabled = true;
				btnSave.Enabled = true;

				btnDelete.Image = iResLib.Properties.Resources.refresh_16;
				DataHelper.SetFormInfo(this, 1, StringResolver.Resolve(-1292183054), StringResolver.Resolve(-1292305584), string.Empty);
				btnDelete.Text = StringResolver.Resolve(-1292816689);
				SetReadOnly(false);

				break;

			// KETIKA FORM DALAM KEADAAN UBAH
			case DataHelper.EditMode.Edit:

				btnNew.Enabled = true;
				btnPrint.Enabled = true;
				btnDelete.Enabled = true;
				btnSave.Enabled = true;

				btnDelete.Image = iResLib.Properties.Resources.delete;
				DataHelper.SetFormInfo(this, 2, StringResolver.Resolve(-1292183156), StringResolver.Resolve(-1292305584), currentNumber);
				btnDelete.Text = StringResolver.Resolve(-1292824910);
				SetReadOnly(false);

				break;

			// KETIKA FORM DALAM KEADAAN BARU 1 X OK

			case DataHelper.EditMode.Saved:
				btnNew.Enabled = true;
				btnPrint.Enabled = true;
				btnDelete.Enabled = true;
				// Save stays disabled after a save or load until MarkChanged moves the mode back
				// to Edit.
				btnSave.Enabled = false;

				btnDelete.Image = iResLib.Properties.Resources.delete;
				DataHelper.SetFormInfo(this, 2, StringResolver.Resolve(-1292183156), StringResolver.Resolve(-1292305584), currentNumber);
				btnDelete.Text = StringResolver.Resolve(-1292824910);
				SetReadOnly(false);

				break;

			// Closed is reached after a delete, or when the stored header has vanished during an
			// edit save.
			case DataHelper.EditMode.Closed:
				btnNew.Enabled = true;
				btnPrint.Enabled = false;
				btnDelete.Enabled = false;
				btnSave.Enabled = false;

				btnDelete.Image = iResLib.Properties.Resources.refresh_16;
				DataHelper.SetFormInfo(this, 1, StringResolver.Resolve(-1292183054), StringResolver.Resolve(-1292305584), string.Empty);
				// ClearForm runs before SetReadOnly(true), so the emptied form stays locked until
				// btnNew_Click switches to New.
				ClearForm();
				btnDelete.Text = StringResolver.Resolve(-1292816689);
				SetReadOnly(true);
				DataHelper.ShowHint(Messages.Closed);
				break;
		}
	}
	/// <summary>
	/// Resets every header control and the totals, rebinds the payment types, customers and cash
	/// accounts, and creates a fresh empty detail table. It is called on load, from btnNew_Click
	/// and from the Closed state. The value changes fire the EditValueChanged handlers, and their
	/// MarkChanged calls do nothing outside Saved.
	/// </summary>
	private void ClearForm()
	{
		defaultAccount = defaultOptions.GetSetting(StringResolver.Resolve(-1292805367));
		defaultCashAccount = defaultOptions.GetSetting(StringResolver.Resolve(-1292805902));
		discountAccount = defaultOptions.GetSetting(StringResolver.Resolve(-1292810787));
		txtNumber.Text = string.Empty;
		txtBranch.EditValue = AppSettings.BranchCode;
		// A locked date box takes the server date instead of the local clock.
		if (!dtDate.Properties.ReadOnly) {
			dtDate.EditValue = DateTime.Now;
		} else {
			dtDate.EditValue = priceCalculator.GetServerDate();
		}

		txtReference.EditValue = string.Empty;
		lookupCustomer.EditValue = string.Empty;
		txtCurrency.Text = string.Empty;
		txtRate.EditValue = 0m;
		txtNote.Text = string.Empty;
		gridDetail.DataSource = null;

		txtUser.EditValue = AccessChecker.AccessLevel2;
		txtTotalPaid.EditValue = 0m;
		txtTotalDiscount.EditValue = 0m;
		chkCleared.Checked = false;
		cmbPaymentType.Enabled = true;

		// Zero, so the credit check on a new document counts the whole paid total.
		savedPaymentTotal = 0;

		DataHelper.ShowHint(Messages.Ready);
		Messages.FillPaymentTypes(cmbPaymentType, StringResolver.Resolve(-1292522165));
		comboBinder.BindCustomers(lookupCustomer, StringResolver.Resolve(-1292802915));
		// Administrator and Owner get the account list with an empty filter, and other modes get
		// it filtered by a resolved string.
		if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Administrator || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Owner) {
			defaultOptions.BindAccounts(lookupCashAccount, string.Empty, true, false);
		} else {
			defaultOptions.BindAccounts(lookupCashAccount, StringResolver.Resolve(-1292815893), true, true);
		}

		lookupCashAccount.EditValue = string.Empty;
		CreateDetailTable();
		// The document ends up marked as cleared. ApplyPaymentType may change this when a payment
		// type is selected.
		chkCleared.Checked = true;
		txtTotalDiscount.Enabled = false;
		txtTotalPaid.Enabled = false;
		DataHelper.FormatNumberBox(txtRate);
		DataHelper.StyleNumberBox(txtTotalPaid, true);
		DataHelper.StyleNumberBox(txtTotalDiscount, true);
		DataHelper.FormatNumberEditor(repoDiscount);
		DataHelper.FormatNumberEditor(repoPayment);
		DataHelper.FormatNumberColumn(colTotal);
		DataHelper.FormatNumberColumn(colDiscount);
		DataHelper.FormatNumberColumn(colRemaining);
		DataHelper.FormatNumberColumn(colPayment);
		DataHelper.FormatRateColumn(colRate);
		// Only a new document gets the editable date style.
		if (editMode == DataHelper.EditMode.New) {
			DataHelper.StyleEditableControl(dtDate);
		} else {
			DataHelper.StyleControl(dtDate);
		}

		AppController controller = new AppController(AppContext.CurrentUser.GetConnectionString());
		controller.Initialize();
		gridChanged = false;
	}

	/// <summary>
	/// Applies locks in layers, and a later rule wins: first the readOnly argument, then the
	/// permission checks, then the edit-mode overrides. The number and date stay read-only whenever
	/// their lock checks return true, whatever the argument.
	/// </summary>
	private void SetReadOnly(bool readOnly)
	{
		if (accessChecker.Check(StringResolver.Resolve(-1292183182), AccessChecker.AccessLevel.LockNumber, true)) {
			txtNumber.Properties.ReadOnly = true;
		} else {
			txtNumber.Properties.ReadOnly = readOnly;
		}

		if (accessChecker.Check(StringResolver.Resolve(-1292183182), AccessChecker.AccessLevel.LockDate, true)) {
			dtDate.Properties.ReadOnly = true;
		} else {
			dtDate.Properties.ReadOnly = readOnly;
		}
		lookupCustomer.Properties.ReadOnly = readOnly;
		lookupCashAccount.Properties.ReadOnly = readOnly;
		txtRate.Properties.ReadOnly = readOnly;
		cmbPaymentType.Properties.ReadOnly = readOnly;
		// Rate and currency are disabled here in every case. lookupCashAccount_EditValueChanged
		// calls UpdateRateEnabled, which enables the rate again for a foreign currency.
		txtRate.Enabled = false;

		// The totals are computed by CalculateTotals and can never be typed.
		txtTotalPaid.Properties.ReadOnly = true;
		txtTotalDiscount.Properties.ReadOnly = true;
		txtNote.Properties.ReadOnly = readOnly;
		btnRemoveRow.Enabled = !readOnly;
		btnFindAccount.Enabled = !readOnly;
		txtCurrency.Enabled = false;

		btnDiscountAccount.Enabled = !readOnly;

		// When this check returns true, the discount account button is disabled whatever readOnly
		// is. Otherwise it follows readOnly, as set just above.
		if (accessChecker.Check(StringResolver.Resolve(-1292202598), AccessChecker.AccessLevel.View, false)) {

			btnDiscountAccount.Enabled = false;
		} else {
			btnDiscountAccount.Enabled = !readOnly;
		}

		// Once a document is stored, its customer and payment type cannot be changed. The grid
		// holds lines loaded for that customer, and the payment entry was written for that type.
		if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Saved) {
			lookupCustomer.Properties.ReadOnly = true;
			btnFindAccount.Enabled = false;

			cmbPaymentType.Enabled = false;
		}

		// Cashier and Supervisor modes never see the discount account button.
		if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Cashier || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Supervisor) {
			btnDiscountAccount.Enabled = false;
			btnDiscountAccount.Visible = false;
		}

		// The fill drop-down and the pay-full column are only offered for a new document.
		// RunAction also checks for New before it changes any rows.
		if (editMode == DataHelper.EditMode.New) {
			btnFill.Enabled = true;
			colPayFull.Visible = true;
		} else {
			btnFill.Enabled = false;
			colPayFull.Visible = false;
		}

	}
	/// <summary>
	/// Any user change after a save or load returns the form to Edit, which enables Save and makes
	/// closing ask first. In New, Edit or Closed it does nothing.
	/// </summary>
	private void MarkChanged()
	{
		if (editMode == DataHelper.EditMode.Saved) {
			editMode = DataHelper.EditMode.Edit;
			ApplyEditMode();
		}
	}

	/// <summary>
	/// Calls RefreshData on each open form whose Name equals the resolved string, so open list
	/// forms show the saved or deleted document. Every such form is cast to OpenFormBase.
	/// </summary>
	private void RefreshOpenLists()
	{
		for (int i = 0; i < Application.OpenForms.Count; i++) {
			Form form = Application.OpenForms[i];
			if (form.Name.Equals(StringResolver.Resolve(-1292183295))) {
				((OpenFormBase)form).RefreshData();
			}
		}
	}

	/// <summary>
	/// Replaces the placeholder with the next number from codeTracker and copies it into
	/// currentNumber. The later number comparison in SaveDocument then finds both equal and skips
	/// BuildDeleteQuery.
	/// </summary>
	private void TakeNextNumber()
	{
		txtNumber.Text = codeTracker.ReadValue();
		currentNumber = txtNumber.Text;
	}

	/// <summary>
	/// Shows the auto-number placeholder and stores it as currentNumber. If the user types over it,
	/// number and currentNumber differ at save time, and BuildDeleteQuery receives both.
	/// </summary>
	private void SetAutoNumber()
	{
		txtNumber.Text = StringResolver.Resolve(-1292802568);
		currentNumber = txtNumber.Text;
	}

	/// <summary>
	/// Sums payment, discount and remaining over all rows of the bound table into txtTotalPaid,
	/// txtTotalDiscount and totalRemaining. For two rows paying 100 and 40 with discounts 0 and 5,
	/// total paid is 140 and total discount 5. With no table bound it returns before changing
	/// anything. Otherwise it ends with MarkChanged, so a recalculation alone moves Saved to Edit.
	/// </summary>
	private void CalculateTotals()
	{
		string currency = string.Empty;
		DataTable rows = (DataTable)gridDetail.DataSource;
		decimal payment = 0;
		decimal totalPaid = 0;
		decimal discount = 0;
		decimal totalDiscount = 0;
		decimal remaining = 0;
		decimal sumRemaining = 0;
		if (rows == null) {
			return;
		}
		foreach (DataRow row in rows.Rows) {
			currency = DataHelper.ToText(row[StringResolver.Resolve(-1292812728)]);
			comboBinder.GetExchangeRate(currency);
			payment = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292512573)]);
			discount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292511947)]);
			remaining = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292183198)]);
			comboBinder.RegisterCurrency(currency);
			totalPaid += payment;
			totalDiscount += discount;
			sumRemaining += remaining;
		}
		totalRemaining = sumRemaining;
		txtTotalPaid.EditValue = totalPaid;
		txtTotalDiscount.EditValue = totalDiscount;
		MarkChanged();
	}

	/// <summary>
	/// Validates the header and lines, then adds every statement to one BatchWriter and commits it
	/// once. New inserts the header, lines, journal and balance changes. Edit updates the header,
	/// deletes and rewrites the journal, reverses removed lines and posts the change for edited
	/// ones. On success the document is read back from the database and the mode becomes Saved; on
	/// failure the form keeps what was typed.
	/// </summary>
	private void SaveDocument()
	{
		// Editing an existing document needs the Edit right. The check may fill lastReason, which
		// is then stored with the header.
		if (editMode == DataHelper.EditMode.Edit && !accessChecker.Check(StringResolver.Resolve(-1292183182), AccessChecker.AccessLevel.Edit, true, out lastReason)) {
			return;
		}
		// A second check, against the header table and document type, runs for new and edited
		// documents alike, and a failure ends the save silently.
		AccessChecker2 editChecker = new AccessChecker2(AppContext.CurrentUser, true);
		if (!editChecker.Verify(headerTable, StringResolver.Resolve(-1292817311), StringResolver.Resolve(-1292806155), documentType)) {
			return;
		}
		BatchWriter updateBatch;
		string message = string.Empty;
		string number;
		BatchWriter insertBatch;
		decimal paidAmount = 0;
		decimal discount = 0;
		int result = -1;
		DateTime docDate;
		string invoiceNo = string.Empty;
		string lineType = string.Empty;
		DataTable details;
		int progress;
		DataTable savedDetails;
		string errorText = string.Empty;
		string paymentType = cmbPaymentType.Text;
		string periodMessage = string.Empty;
		// The document date must pass Messages.CheckPeriod before any other check runs.
		if (!Messages.CheckPeriod(dtDate.DateTime, true, out periodMessage)) {
			return;
		}
		number = txtNumber.Text.Trim();
		// The test uses the trimmed text, and after focusing the box its value is set to that
		// trimmed text.
		if (txtNumber.Text.Trim().Equals(string.Empty)) {
			message = StringResolver.Resolve(-1292802673);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			txtNumber.Focus();
			txtNumber.EditValue = number;
			return;
		}
		if (dtDate.EditValue == null) {
			message = StringResolver.Resolve(-1292802648);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			dtDate.Focus();
			return;
		}
		if (lookupCustomer.Text.Trim().Equals(string.Empty)) {
			message = StringResolver.Resolve(-1292202667);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			lookupCustomer.Focus();
			return;
		}
		// Both the stored cash account value and its shown text must be non-empty.
		if (lookupCashAccount.EditValue.ToString().Equals(string.Empty)) {
			message = StringResolver.Resolve(-1292782391);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			lookupCashAccount.Focus();
			return;
		}
		if (lookupCashAccount.Text.Trim().Equals(string.Empty)) {
			message = StringResolver.Resolve(-1292803440);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			txtCurrency.Focus();
			return;
		}
		// A missing table and an empty one give the same message.
		details = (DataTable)gridDetail.DataSource;
		if (details == null) {
			message = StringResolver.Resolve(-1292183272);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		if (details.Rows.Count == 0) {
			message = StringResolver.Resolve(-1292183272);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		// A zero or negative paid total only asks for confirmation, with No as the default button.
		if (Convert.ToDecimal(txtTotalPaid.EditValue) <= 0) {
			message = StringResolver.Resolve(-1292187968);
			if (MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) {
				return;
			}
		}
		// The credit check counts only the increase over the saved total. With 1200 entered and
		// 1000 saved it checks 200, and for a new document it checks the whole 1200.
		if (isModified && cmbPaymentType.Text.Equals(StringResolver.Resolve(-1292423455))) {
			decimal creditAmount = Convert.ToDecimal(txtTotalPaid.EditValue) - savedPaymentTotal;
			if (!priceCalculator.CheckCreditLimit(lookupCustomer.EditValue.ToString(), creditAmount, txtBranch.EditValue.ToString(), true)) {
				return;
			}
		}
		// When any line refers to a blocked document, its reference is shown between two resolved
		// message parts and nothing is written.
		string lockedDocument = documentValidator.FindLockedDocument(details, documentType);
		if (!string.IsNullOrEmpty(lockedDocument)) {
			message = StringResolver.Resolve(-1292194501) + lockedDocument + StringResolver.Resolve(-1292188019);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		docDate = DateTime.Now;
		progress = 0;
		DataHelper.SetProgress(10);
		if (editMode == DataHelper.EditMode.New) {
			// A free date keeps the picked day but takes the current hour, minute and second from
			// the local clock. A locked date uses the server date and time.
			if (!dtDate.Properties.ReadOnly) {
				docDate = new DateTime(dtDate.DateTime.Year, dtDate.DateTime.Month, dtDate.DateTime.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
			} else {
				docDate = priceCalculator.GetServerDate();
			}
			// The due-date check is skipped when this View check returns true. Otherwise any
			// non-empty message from CheckDueDates stops the save.
			if (!accessChecker.Check(StringResolver.Resolve(-1292187970), AccessChecker.AccessLevel.View, false)) {
				message = comboBinder.CheckDueDates(details, docDate, StringResolver.Resolve(-1292135454));
				if (message != string.Empty) {
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			// The placeholder is swapped for a real number only here, just before the duplicate
			// checks, so a number is taken only once the save has passed validation.
			if (txtNumber.Text.Trim().ToUpper() == StringResolver.Resolve(-1292803582)) {
				TakeNextNumber();
				number = txtNumber.Text.Trim();
			}
			// RecordExists returning 1 means the number is already used, so the number must be
			// free in both header tables.
			result = dataAccess.RecordExists(headerTable, StringResolver.Resolve(-1292813033), number);
			if (result == 1) {
				message = string.Format(StringResolver.Resolve(-1292803575), number);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtNumber.Focus();
				return;
			}
			result = dataAccess.RecordExists(otherHeaderTable, StringResolver.Resolve(-1292813033), number);
			if (result == 1) {
				message = string.Format(StringResolver.Resolve(-1292803575), number);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtNumber.Focus();
				return;
			}
			// The header insert is the first statement in the batch, ahead of the lines, journal
			// and balance changes that refer to it.
			insertBatch = new BatchWriter();
			insertBatch.BeginStatement(BatchWriter.BatchOperation.Insert, headerTable);
			insertBatch.SetValue(StringResolver.Resolve(-1292813033), number);
			insertBatch.SetValue(StringResolver.Resolve(-1292803106), txtBranch.EditValue);
			insertBatch.SetValue(StringResolver.Resolve(-1292807496), docDate);
			insertBatch.SetValue(StringResolver.Resolve(-1292819850), documentType);
			insertBatch.SetValue(StringResolver.Resolve(-1292803160), lookupCustomer.EditValue);
			insertBatch.SetValue(StringResolver.Resolve(-1292812728), txtCurrency.EditValue);
			insertBatch.SetValue(StringResolver.Resolve(-1292803073), txtRate.EditValue);
			insertBatch.SetValue(StringResolver.Resolve(-1292188073), txtTotalPaid.EditValue);
			insertBatch.SetValue(StringResolver.Resolve(-1292188060), lookupCashAccount.EditValue);
			insertBatch.SetValue(StringResolver.Resolve(-1292511510), txtTotalDiscount.EditValue);
			insertBatch.SetValue(StringResolver.Resolve(-1292511541), discountAccount);
			insertBatch.SetValue(StringResolver.Resolve(-1292188044), Messages.ToPaymentCode(cmbPaymentType.EditValue.ToString()));
			insertBatch.SetValue(StringResolver.Resolve(-1292883765), txtReference.Text);
			insertBatch.SetValue(StringResolver.Resolve(-1292807592), txtNote.EditValue.ToString());
			insertBatch.SetValue(StringResolver.Resolve(-1292803177), txtUser.EditValue);
			insertBatch.SetValue(StringResolver.Resolve(-1292820357), DateTime.Now);
			insertBatch.SetValue(StringResolver.Resolve(-1292803173), AppSettings.UserName);
			insertBatch.SetValue(StringResolver.Resolve(-1292511610), chkCleared.Checked);
			// The clearing date is written only for a cleared document, and it comes from
			// dtDate.DateTime rather than docDate.
			if (chkCleared.Checked) {
				insertBatch.SetValue(StringResolver.Resolve(-1292188156), dtDate.DateTime);
			}
			if (!string.IsNullOrEmpty(lastReason)) {
				insertBatch.SetValue(StringResolver.Resolve(-1292803254), lastReason);
			}
			insertBatch.EndStatement();
			DataHelper.SetProgress(20);
			// Running journal line index passed by ref, so each AddJournalLine call continues the
			// numbering of the one before.
			int journalLine = 0;
			foreach (DataRow row in details.Rows) {
				paidAmount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292512573)]);
				discount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292511947)]);
				invoiceNo = DataHelper.ToText(row[StringResolver.Resolve(-1292165235)]);
				lineType = DataHelper.ToText(row[StringResolver.Resolve(-1292819850)]);
				// The stored line id is the document number followed by the grid id.
				string newLineId = number + DataHelper.ToText(row[StringResolver.Resolve(-1292813052)]);
				// A row with neither payment nor discount gets no detail row, no journal line and
				// no balance change.
				if (paidAmount > 0 || discount > 0) {
					insertBatch.BeginStatement(BatchWriter.BatchOperation.Insert, detailTableName);
					insertBatch.SetValue(StringResolver.Resolve(-1292813052), newLineId);
					insertBatch.SetValue(StringResolver.Resolve(-1292813033), number);
					insertBatch.SetValue(StringResolver.Resolve(-1292165235), invoiceNo);
					insertBatch.SetValue(StringResolver.Resolve(-1292819850), lineType);
					insertBatch.SetValue(StringResolver.Resolve(-1292812728), DataHelper.ToText(row[StringResolver.Resolve(-1292812728)]));
					insertBatch.SetValue(StringResolver.Resolve(-1292183216), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292183216)]));
					insertBatch.SetValue(StringResolver.Resolve(-1292511963), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292511963)]));
					insertBatch.SetValue(StringResolver.Resolve(-1292511947), discount);
					insertBatch.SetValue(StringResolver.Resolve(-1292183198), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292183198)]));
					insertBatch.SetValue(StringResolver.Resolve(-1292512573), paidAmount);
					insertBatch.SetValue(StringResolver.Resolve(-1292820357), DateTime.Now);
					insertBatch.EndStatement();
					string lineAccount = DataHelper.ToText(row[StringResolver.Resolve(-1292773389)]);
					string lineNote = StringResolver.Resolve(-1292512490) + invoiceNo + StringResolver.Resolve(-1292822653) + txtNote.Text;
					// Journal line for this row's account with its discount and payment. The note
					// joins two resolved parts around the invoice number, followed by the header
					// note.
					defaultOptions.AddJournalLine(number, docDate, lineAccount, discount, paidAmount, lineNote, Convert.ToString(txtBranch.EditValue), DefaultOptions.JournalType, StringResolver.Resolve(-1292826860), paymentType, ref insertBatch, ref journalLine);
					// Positive amounts are posted to the invoice here. ReverseDocumentBalances and
					// the edit branch post the same amounts negated to undo them.
					documentValidator.UpdateBalance(invoiceNo, lineType, discount, paidAmount, ref insertBatch);
					progress++;
					DataHelper.ReportProgress(details.Rows.Count, progress, 20, 80);
				}
			}
			// Closing journal line for the cash and discount accounts with the header totals. It
			// reads the total boxes, so CalculateTotals must have run after the last grid edit.
			defaultOptions.AddJournalLine(number, docDate, lookupCashAccount.EditValue.ToString(), discountAccount, Convert.ToDecimal(txtTotalPaid.EditValue), Convert.ToDecimal(txtTotalDiscount.EditValue), txtNote.Text, Convert.ToString(txtBranch.EditValue), DefaultOptions.JournalType, StringResolver.Resolve(-1292826860), paymentType, ref insertBatch, ref journalLine);
			if (!currentNumber.Equals(number)) {
				codeTracker.BuildDeleteQuery(currentNumber, number, ref insertBatch);
			}
			// The payment entry is written only when isModified is set, the payment type matches
			// the resolved string and the total is not zero.
			if (isModified) {
				if (cmbPaymentType.Text.Equals(StringResolver.Resolve(-1292423455)) && Convert.ToDecimal(txtTotalPaid.EditValue) != 0) {
					priceCalculator.AddPaymentEntry(number, lookupCashAccount.EditValue.ToString(), docDate, documentType, Convert.ToDecimal(txtTotalPaid.EditValue), lookupCustomer.EditValue.ToString(), txtBranch.EditValue.ToString(), StringResolver.Resolve(-1292188141), ref insertBatch);
				}
				// The flag is cleared only after a successful Commit, so a failed commit leaves it
				// set and a later save adds the payment entry again.
			}
			// Commit returning 0 means success. Returning -2 switches the mode to Edit, so a retry
			// takes the update branch. Any other value keeps the mode.
			result = insertBatch.Commit(out errorText);
			insertBatch = null;
			if (result == 0) {
				isModified = false;
				AuditLog.Write(AuditLog.AuditAction.InvoicePayment, lineType, StringResolver.Resolve(-1292188122), string.Empty, number, AuditLog.AuditSource.Add, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.AppName, Application.ProductVersion, lastReason);
				currentNumber = number;
				// LoadDocument replaces the grid with the stored rows and sets Saved itself; the
				// later assignment keeps it Saved.
				LoadDocument(number);
				message = string.Format(StringResolver.Resolve(-1292803327), number);
				string dateWarning = comboBinder.GetDateWarning(docDate);
				if (dateWarning != string.Empty) {
					message += dateWarning;
				}
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				editMode = DataHelper.EditMode.Saved;
				ApplyEditMode();
				RefreshOpenLists();
				DataHelper.ShowHint(Messages.Saved);
				DataHelper.SetProgress(100);
				return;
			}
			if (result == -2) {
				editMode = DataHelper.EditMode.Edit;
			}
			message = string.Format(StringResolver.Resolve(-1292203743), number);
			DialogLauncher.ShowMessageDialog(message, errorText);
			return;
		}
		// In Edit the full date and time from the picker are kept, unlike the New branch, which
		// takes the time from the clock.
		if (editMode == DataHelper.EditMode.Edit) {
			docDate = new DateTime(dtDate.DateTime.Year, dtDate.DateTime.Month, dtDate.DateTime.Day, dtDate.DateTime.Hour, dtDate.DateTime.Minute, dtDate.DateTime.Second);
			if (!accessChecker.Check(StringResolver.Resolve(-1292187970), AccessChecker.AccessLevel.View, false)) {
				message = comboBinder.CheckDueDates(details, docDate, StringResolver.Resolve(-1292135454));
				if (message != string.Empty) {
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			// The placeholder cannot be saved as the new number of an existing document.
			if (txtNumber.Text.Trim().ToUpper() == StringResolver.Resolve(-1292803582)) {
				message = string.Format(StringResolver.Resolve(-1292803850), number);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				txtNumber.Focus();
				return;
			}
			// If the stored header is gone, the form moves to Closed, which clears and locks it.
			result = dataAccess.RecordExists(headerTable, StringResolver.Resolve(-1292813033), currentNumber);
			if (result == 0) {
				message = string.Format(StringResolver.Resolve(-1292803927), currentNumber);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				editMode = DataHelper.EditMode.Closed;
				ApplyEditMode();
				return;
			}
			// A rename needs the new number to be free in both header tables. Keeping the same
			// number skips both checks.
			if (!number.Equals(currentNumber)) {
				result = dataAccess.RecordExists(headerTable, StringResolver.Resolve(-1292813033), number);
				if (result == 1) {
					message = string.Format(StringResolver.Resolve(-1292803575), number);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					txtNumber.Focus();
					return;
				}
				result = dataAccess.RecordExists(otherHeaderTable, StringResolver.Resolve(-1292813033), number);
				if (result == 1) {
					message = string.Format(StringResolver.Resolve(-1292803575), number);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					txtNumber.Focus();
					return;
				}
			}
			// For a cleared document of the resolved payment type, the paid total must equal the
			// saved total. With 500 saved and 450 now, the save stops.
			if (paymentType.Equals(StringResolver.Resolve(-1292814192)) && chkCleared.Checked && savedPaymentTotal != Convert.ToDecimal(txtTotalPaid.EditValue)) {
				message = StringResolver.Resolve(-1292188103);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			updateBatch = new BatchWriter();
			updateBatch.BeginStatement(BatchWriter.BatchOperation.Update, headerTable);
			updateBatch.SetValue(StringResolver.Resolve(-1292813033), number);
			updateBatch.SetValue(StringResolver.Resolve(-1292803106), txtBranch.EditValue);
			updateBatch.SetValue(StringResolver.Resolve(-1292807496), docDate);
			updateBatch.SetValue(StringResolver.Resolve(-1292819850), documentType);
			updateBatch.SetValue(StringResolver.Resolve(-1292803160), lookupCustomer.EditValue);
			updateBatch.SetValue(StringResolver.Resolve(-1292812728), txtCurrency.EditValue);
			updateBatch.SetValue(StringResolver.Resolve(-1292803073), txtRate.EditValue);
			updateBatch.SetValue(StringResolver.Resolve(-1292188073), txtTotalPaid.EditValue);
			updateBatch.SetValue(StringResolver.Resolve(-1292188060), lookupCashAccount.EditValue);
			updateBatch.SetValue(StringResolver.Resolve(-1292511510), txtTotalDiscount.EditValue);
			updateBatch.SetValue(StringResolver.Resolve(-1292511541), discountAccount);
			updateBatch.SetValue(StringResolver.Resolve(-1292188044), Messages.ToPaymentCode(cmbPaymentType.EditValue.ToString()));
			updateBatch.SetValue(StringResolver.Resolve(-1292883765), txtReference.Text);
			updateBatch.SetValue(StringResolver.Resolve(-1292807592), txtNote.EditValue.ToString());
			updateBatch.SetValue(StringResolver.Resolve(-1292804050), txtUser.EditValue);
			updateBatch.SetValue(StringResolver.Resolve(-1292820357), DateTime.Now);
			updateBatch.SetValue(StringResolver.Resolve(-1292511610), chkCleared.Checked);
			if (!string.IsNullOrEmpty(lastReason)) {
				updateBatch.SetValue(StringResolver.Resolve(-1292803254), lastReason);
			}
			// The update is keyed on currentNumber while the number column receives number, so a
			// rename moves the header row.
			updateBatch.AddCondition(StringResolver.Resolve(-1292813033), StringResolver.Resolve(-1292828373), currentNumber, string.Empty);
			updateBatch.EndStatement();
			// The whole journal of the old number is deleted and rebuilt below. Each branch of the
			// line loop must therefore add its journal line, even for a row that did not change.
			defaultOptions.DeleteJournal(currentNumber, ref updateBatch);
			DataHelper.SetProgress(20);
			// Stored lines are read before the commit, so they still hold the amounts that the
			// invoice balances currently include.
			dataAccess.SetCommand(StringResolver.Resolve(-1292828500) + detailTableName + StringResolver.Resolve(-1292794338));
			dataAccess.AddParameter(StringResolver.Resolve(-1292803658), currentNumber);
			savedDetails = null;
			if (dataAccess.FillTable(detailTableName, ref savedDetails, true) > 0) {
				message = string.Format(StringResolver.Resolve(-1292203743), number);
				DialogLauncher.ShowMessageDialog(message, string.Empty);
				return;
			}
			progress = 0;
			if (savedDetails != null) {
				// Stored lines whose id is not found in the grid were removed by the user. Their
				// payment and discount are posted negated to the invoice, and their detail row is
				// deleted.
				foreach (DataRow savedRow in savedDetails.Rows) {
					string lineId = DataHelper.ToText(savedRow[StringResolver.Resolve(-1292813052)]);
					if (DataHelper.FindRowIndex(details, StringResolver.Resolve(-1292813052), lineId) == -1) {
						DataHelper.FindRow(savedDetails, StringResolver.Resolve(-1292813052), lineId);
						paidAmount = DataHelper.ToDecimal(savedRow[StringResolver.Resolve(-1292512573)]);
						discount = DataHelper.ToDecimal(savedRow[StringResolver.Resolve(-1292511947)]);
						invoiceNo = DataHelper.ToText(savedRow[StringResolver.Resolve(-1292165235)]);
						lineType = DataHelper.ToText(savedRow[StringResolver.Resolve(-1292819850)]);
						documentValidator.UpdateBalance(invoiceNo, lineType, discount * decimal.MinusOne, paidAmount * decimal.MinusOne, ref updateBatch);
						updateBatch.BeginStatement(BatchWriter.BatchOperation.Delete, detailTableName);
						updateBatch.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), lineId, string.Empty);
						updateBatch.EndStatement();
						progress++;
						DataHelper.ReportProgress(details.Rows.Count, progress, 20, 20);
					}
				}
			}
			// The line loop runs only when the stored lines were read. Otherwise only the closing
			// journal line is added.
			int journalLine = 0;
			if (savedDetails != null) {
				progress = 0;
				foreach (DataRow row in details.Rows) {
					string rowId = DataHelper.ToText(row[StringResolver.Resolve(-1292813052)]);
					// For a line with the status that OnPayFullClick and the cell edits set, the
					// invoice gets only the change. A stored payment of 300 now 450 posts +150,
					// and 300 now 200 posts -100.
					if (DataHelper.ToText(row[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292793913))) {
						updateBatch.BeginStatement(BatchWriter.BatchOperation.Update, detailTableName);
						updateBatch.SetValue(StringResolver.Resolve(-1292813052), DataHelper.ToText(row[StringResolver.Resolve(-1292813052)]));
						updateBatch.SetValue(StringResolver.Resolve(-1292813033), number);
						updateBatch.SetValue(StringResolver.Resolve(-1292165235), DataHelper.ToText(row[StringResolver.Resolve(-1292165235)]));
						updateBatch.SetValue(StringResolver.Resolve(-1292819850), DataHelper.ToText(row[StringResolver.Resolve(-1292819850)]));
						updateBatch.SetValue(StringResolver.Resolve(-1292812728), DataHelper.ToText(row[StringResolver.Resolve(-1292812728)]));
						updateBatch.SetValue(StringResolver.Resolve(-1292183216), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292183216)]));
						updateBatch.SetValue(StringResolver.Resolve(-1292511963), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292511963)]));
						updateBatch.SetValue(StringResolver.Resolve(-1292511947), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292511947)]));
						updateBatch.SetValue(StringResolver.Resolve(-1292183198), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292183198)]));
						updateBatch.SetValue(StringResolver.Resolve(-1292512573), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292512573)]));
						updateBatch.SetValue(StringResolver.Resolve(-1292820357), DateTime.Now);
						updateBatch.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), rowId, string.Empty);
						updateBatch.EndStatement();
						DataRow savedRow = DataHelper.FindRow(savedDetails, StringResolver.Resolve(-1292813052), rowId);
						paidAmount = DataHelper.ToDecimal(savedRow[StringResolver.Resolve(-1292512573)]);
						discount = DataHelper.ToDecimal(savedRow[StringResolver.Resolve(-1292511947)]);
						invoiceNo = DataHelper.ToText(savedRow[StringResolver.Resolve(-1292165235)]);
						lineType = DataHelper.ToText(savedRow[StringResolver.Resolve(-1292819850)]);
						paidAmount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292512573)]) - paidAmount;
						discount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292511947)]) - discount;
						documentValidator.UpdateBalance(invoiceNo, lineType, discount, paidAmount, ref updateBatch);
						// The journal uses the full new amounts, because the old journal lines
						// were deleted as a whole above.
						paidAmount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292512573)]);
						discount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292511947)]);
						string lineAccount = DataHelper.ToText(row[StringResolver.Resolve(-1292773389)]);
						string lineNote = StringResolver.Resolve(-1292512490) + invoiceNo + StringResolver.Resolve(-1292822653) + txtNote.Text;
						defaultOptions.AddJournalLine(number, docDate, lineAccount, discount, paidAmount, lineNote, Convert.ToString(txtBranch.EditValue), DefaultOptions.JournalType, StringResolver.Resolve(-1292826860), paymentType, ref updateBatch, ref journalLine);
					} else if (DataHelper.ToText(row[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292793909))) {
						paidAmount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292512573)]);
						discount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292511947)]);
						invoiceNo = DataHelper.ToText(row[StringResolver.Resolve(-1292165235)]);
						lineType = DataHelper.ToText(row[StringResolver.Resolve(-1292819850)]);
						string newLineId = number + DataHelper.ToText(row[StringResolver.Resolve(-1292813052)]);
						if (paidAmount > 0 || discount > 0) {
							updateBatch.BeginStatement(BatchWriter.BatchOperation.Insert, detailTableName);
							updateBatch.SetValue(StringResolver.Resolve(-1292813052), newLineId);
							updateBatch.SetValue(StringResolver.Resolve(-1292813033), number);
							updateBatch.SetValue(StringResolver.Resolve(-1292165235), DataHelper.ToText(row[StringResolver.Resolve(-1292165235)]));
							updateBatch.SetValue(StringResolver.Resolve(-1292819850), DataHelper.ToText(row[StringResolver.Resolve(-1292819850)]));
							updateBatch.SetValue(StringResolver.Resolve(-1292812728), DataHelper.ToText(row[StringResolver.Resolve(-1292812728)]));
							updateBatch.SetValue(StringResolver.Resolve(-1292183216), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292183216)]));
							updateBatch.SetValue(StringResolver.Resolve(-1292511963), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292511963)]));
							updateBatch.SetValue(StringResolver.Resolve(-1292511947), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292511947)]));
							updateBatch.SetValue(StringResolver.Resolve(-1292183198), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292183198)]));
							updateBatch.SetValue(StringResolver.Resolve(-1292512573), DataHelper.ToDecimal(row[StringResolver.Resolve(-1292512573)]));
							updateBatch.SetValue(StringResolver.Resolve(-1292820357), DateTime.Now);
							updateBatch.EndStatement();
							documentValidator.UpdateBalance(invoiceNo, lineType, discount, paidAmount, ref updateBatch);
							string lineAccount = DataHelper.ToText(row[StringResolver.Resolve(-1292773389)]);
							string lineNote = StringResolver.Resolve(-1292512490) + invoiceNo + StringResolver.Resolve(-1292822653) + txtNote.Text;
							defaultOptions.AddJournalLine(number, docDate, lineAccount, discount, paidAmount, lineNote, Convert.ToString(txtBranch.EditValue), DefaultOptions.JournalType, StringResolver.Resolve(-1292826860), paymentType, ref updateBatch, ref journalLine);
						}
					} else {
						if (!number.Equals(currentNumber)) {
							updateBatch.BeginStatement(BatchWriter.BatchOperation.Update, detailTableName);
							updateBatch.SetValue(StringResolver.Resolve(-1292813033), number);
							updateBatch.AddCondition(StringResolver.Resolve(-1292813052), StringResolver.Resolve(-1292828373), rowId, string.Empty);
							updateBatch.EndStatement();
						}
						paidAmount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292512573)]);
						discount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292511947)]);
						invoiceNo = DataHelper.ToText(row[StringResolver.Resolve(-1292165235)]);
						string lineAccount = DataHelper.ToText(row[StringResolver.Resolve(-1292773389)]);
						string lineNote = StringResolver.Resolve(-1292512490) + invoiceNo + StringResolver.Resolve(-1292822653) + txtNote.Text;
						defaultOptions.AddJournalLine(number, docDate, lineAccount, discount, paidAmount, lineNote, Convert.ToString(txtBranch.EditValue), DefaultOptions.JournalType, StringResolver.Resolve(-1292826860), paymentType, ref updateBatch, ref journalLine);
					}
					progress++;
					DataHelper.ReportProgress(details.Rows.Count, progress, 20, 80);
				}
			}
			defaultOptions.AddJournalLine(number, docDate, lookupCashAccount.EditValue.ToString(), discountAccount, Convert.ToDecimal(txtTotalPaid.EditValue), Convert.ToDecimal(txtTotalDiscount.EditValue), txtNote.Text, Convert.ToString(txtBranch.EditValue), DefaultOptions.JournalType, StringResolver.Resolve(-1292826860), paymentType, ref updateBatch, ref journalLine);
			// For the resolved payment type with a cleared document, PostClearedEntries adds
			// further journal lines to the same batch.
			if (paymentType.Equals(StringResolver.Resolve(-1292814192)) && chkCleared.Checked) {
				PostClearedEntries(number, currentNumber, txtNote.Text, ref updateBatch);
			}
			savedDetails = null;
			if (!currentNumber.Equals(number)) {
				codeTracker.BuildDeleteQuery(currentNumber, number, ref updateBatch);
			}
			// The payment entry of the old number is deleted before one is added for the new
			// number, so a rename or an amount change leaves a single entry.
			if (isModified) {
				priceCalculator.DeletePaymentEntry(currentNumber, documentType, ref updateBatch);
				if (cmbPaymentType.Text.Equals(StringResolver.Resolve(-1292423455)) && Convert.ToDecimal(txtTotalPaid.EditValue) != 0) {
					priceCalculator.AddPaymentEntry(number, lookupCashAccount.EditValue.ToString(), docDate, documentType, Convert.ToDecimal(txtTotalPaid.EditValue), lookupCustomer.EditValue.ToString(), txtBranch.EditValue.ToString(), StringResolver.Resolve(-1292188141), ref updateBatch);
				}
			}
			result = updateBatch.Commit(out errorText);
			updateBatch = null;
			// The same success path as the New branch: the document is read back, the mode becomes
			// Saved, and open list forms are refreshed.
			if (result == 0) {
				isModified = false;
				AuditLog.Write(AuditLog.AuditAction.InvoicePayment, lineType, StringResolver.Resolve(-1292187838), string.Empty, number, AuditLog.AuditSource.Edit, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.AppName, Application.ProductVersion, lastReason);
				currentNumber = number;
				LoadDocument(number);
				message = string.Format(StringResolver.Resolve(-1292803327), number);
				string dateWarning = comboBinder.GetDateWarning(docDate);
				if (dateWarning != string.Empty) {
					message += dateWarning;
				}
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				editMode = DataHelper.EditMode.Saved;
				ApplyEditMode();
				RefreshOpenLists();
				DataHelper.ShowHint(Messages.Saved);
				DataHelper.SetProgress(100);
				return;
			}
			message = string.Format(StringResolver.Resolve(-1292203743), number);
			DialogLauncher.ShowMessageDialog(message, errorText);
		}
	}

	/// <summary>
	/// Reads entries for oldNumber with a resolved query and adds journal lines under number to the
	/// caller's batch. It adds one line per row whose type matches the resolved string, then one
	/// line for the cash account. It keeps its own journalLine counter starting at zero. A failed
	/// read adds nothing.
	/// </summary>
	private void PostClearedEntries(string number, string oldNumber, string note, ref BatchWriter batch)
	{
		dataAccess.SetCommand(StringResolver.Resolve(-1292187801));
		dataAccess.AddParameter(StringResolver.Resolve(-1292888939), oldNumber);
		DataTable entries = null;
		if (dataAccess.FillTable(detailTableName, ref entries, true) > 0) {
			return;
		}
		int journalLine = 0;
		DateTime entryDate = dtDate.DateTime;
		decimal amount = 0;
		string branch = string.Empty;
		string entryType = string.Empty;
		string cashAccount = string.Empty;
		foreach (DataRow row in entries.Rows) {
			string invoiceNo = DataHelper.ToText(row[StringResolver.Resolve(-1292512409)]);
			string account = DataHelper.ToText(row[StringResolver.Resolve(-1292773389)]);
			string linePaymentType = DataHelper.ToText(row[StringResolver.Resolve(-1292523230)]);
			decimal linePaid = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292550093)]);
			cashAccount = DataHelper.ToText(row[StringResolver.Resolve(-1292523205)]);
			entryType = DataHelper.ToText(row[StringResolver.Resolve(-1292188190)]);
			amount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292511523)]);
			branch = DataHelper.ToText(row[StringResolver.Resolve(-1292883443)]);
			// The row's date is read through ToDate, with the picker's date passed as the fallback
			// value.
			entryDate = DataHelper.ToDate(row[StringResolver.Resolve(-1292188156)], dtDate.DateTime);
			string lineNote = StringResolver.Resolve(-1292512490) + invoiceNo + StringResolver.Resolve(-1292822653) + note;
			if (entryType.Equals(StringResolver.Resolve(-1292522165))) {
				defaultOptions.AddJournalLine(number, entryDate, account, decimal.Zero, linePaid, lineNote, branch, DefaultOptions.JournalType, StringResolver.Resolve(-1292826860), linePaymentType, ref batch, ref journalLine);
			}
		}
		// The cash account line takes cashAccount, amount, branch and date from the last row read,
		// and is added only when that last row's type matches.
		if (entryType.Equals(StringResolver.Resolve(-1292522165))) {
			defaultOptions.AddJournalLine(number, entryDate, cashAccount, string.Empty, amount, decimal.Zero, note, branch, DefaultOptions.JournalType, StringResolver.Resolve(-1292826860), string.Empty, ref batch, ref journalLine);
		}
	}

	/// <summary>
	/// Reads the header of number into the controls, loads its lines and sets Saved. If the query
	/// fails or finds no row, the controls and the mode stay as they were.
	/// </summary>
	private void LoadDocument(string number)
	{
		dataAccess.SetCommand(StringResolver.Resolve(-1292188172));
		dataAccess.AddParameter(StringResolver.Resolve(-1292803658), number);
		DataTable header = null;
		if (dataAccess.FillTable(detailTableName, ref header, true) > 0) {
			return;
		}
		if (header != null && header.Rows.Count > 0) {
			DataRow row = header.Rows[0];
			txtNumber.EditValue = DataHelper.ToText(row[StringResolver.Resolve(-1292813033)]);
			txtBranch.EditValue = DataHelper.ToText(row[StringResolver.Resolve(-1292803106)]);
			dtDate.EditValue = DataHelper.ToDateValue(row[StringResolver.Resolve(-1292807496)]);
			// After the form is shown, this change can call LoadOpenInvoices through the handler.
			// LoadDetails below runs afterwards and binds the stored lines in their place.
			lookupCustomer.EditValue = DataHelper.ToText(row[StringResolver.Resolve(-1292803160)]);
			txtCurrency.EditValue = DataHelper.ToText(row[StringResolver.Resolve(-1292812728)]);
			txtRate.EditValue = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292803073)]);
			txtTotalPaid.EditValue = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292188073)]);
			// Kept apart from the total box, so later saves can compare the typed total with what
			// was stored.
			savedPaymentTotal = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292188073)]);
			cmbPaymentType.EditValue = Messages.ToPaymentName(DataHelper.ToText(row[StringResolver.Resolve(-1292188044)]));
			txtReference.EditValue = DataHelper.ToText(row[StringResolver.Resolve(-1292883765)]);
			txtNote.EditValue = DataHelper.ToText(row[StringResolver.Resolve(-1292807592)]);
			chkCleared.Checked = DataHelper.ToBool(row[StringResolver.Resolve(-1292511610)]);
			// Setting the cash account fires its handler, which fills currency and rate and sets
			// isModified. LoadDetails below clears the flag again, so it must stay after this
			// line.
			lookupCashAccount.EditValue = DataHelper.ToText(row[StringResolver.Resolve(-1292523205)]);
			discountAccount = DataHelper.ToText(row[StringResolver.Resolve(-1292511541)]);
			currentNumber = number;
			LoadDetails(number, false);
			editMode = DataHelper.EditMode.Saved;
			ApplyEditMode();
		}
	}

	/// <summary>
	/// Builds the grid table from the stored lines of number. With markEdited false, rows keep
	/// their stored payment and get the status the save treats as unchanged. With markEdited true,
	/// payment is zero and the status marks an edit, so a save would post the negated stored
	/// payment as the change.
	/// </summary>
	private void LoadDetails(string number, bool markEdited)
	{
		DataTable rows;
		string sql = string.Empty;
		// The select statement is built from four resolved parts and takes the number as its only
		// parameter.
		sql = StringResolver.Resolve(-1292188226);
		sql += StringResolver.Resolve(-1292188370);
		sql += StringResolver.Resolve(-1292189032);
		sql += StringResolver.Resolve(-1292189080);
		dataAccess.SetCommand(sql);
		dataAccess.AddParameter(StringResolver.Resolve(-1292803658), number);
		rows = null;
		if (dataAccess.FillTable(detailTableName, ref rows, true) > 0) {
			return;
		}
		// The table is recreated only after the query succeeds, so a failed read leaves the
		// previous rows in the grid.
		CreateDetailTable();
		if (rows != null) {
			for (int i = 0; i < rows.Rows.Count; i++) {
				DataRow source = rows.Rows[i];
				DataRow newRow = detailTable.NewRow();
				newRow[StringResolver.Resolve(-1292813052)] = DataHelper.ToText(source[StringResolver.Resolve(-1292813052)]);
				if (markEdited) {
					newRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793913);
				} else {
					newRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
				}
				newRow[StringResolver.Resolve(-1292165235)] = DataHelper.ToText(source[StringResolver.Resolve(-1292165235)]);
				newRow[StringResolver.Resolve(-1292807496)] = DataHelper.ToDateValue(source[StringResolver.Resolve(-1292807496)]);
				newRow[StringResolver.Resolve(-1292203675)] = DataHelper.ToDateValue(source[StringResolver.Resolve(-1292203675)]);
				newRow[StringResolver.Resolve(-1292819850)] = DataHelper.ToText(source[StringResolver.Resolve(-1292819850)]);
				newRow[StringResolver.Resolve(-1292812728)] = DataHelper.ToText(source[StringResolver.Resolve(-1292812728)]);
				newRow[StringResolver.Resolve(-1292773389)] = DataHelper.ToText(source[StringResolver.Resolve(-1292773389)]);
				newRow[StringResolver.Resolve(-1292183216)] = DataHelper.ToDecimal(source[StringResolver.Resolve(-1292183216)]);
				newRow[StringResolver.Resolve(-1292511963)] = DataHelper.ToDecimal(source[StringResolver.Resolve(-1292511963)]);
				newRow[StringResolver.Resolve(-1292511947)] = DataHelper.ToDecimal(source[StringResolver.Resolve(-1292511947)]);
				newRow[StringResolver.Resolve(-1292183198)] = DataHelper.ToDecimal(source[StringResolver.Resolve(-1292183198)]);
				if (markEdited) {
					newRow[StringResolver.Resolve(-1292512573)] = 0;
					newRow[StringResolver.Resolve(-1292165194)] = 0;
				} else {
					newRow[StringResolver.Resolve(-1292512573)] = DataHelper.ToDecimal(source[StringResolver.Resolve(-1292512573)]);
					// The two original columns hold the amounts as loaded, next to the editable
					// payment and discount.
					newRow[StringResolver.Resolve(-1292165194)] = DataHelper.ToDecimal(source[StringResolver.Resolve(-1292512573)]);
				}
				newRow[StringResolver.Resolve(-1292165222)] = DataHelper.ToDecimal(source[StringResolver.Resolve(-1292511947)]);
				detailTable.Rows.Add(newRow);
			}
		}
		gridDetail.DataSource = detailTable;
		CalculateTotals();
		// Cleared after CalculateTotals and after the header handlers have run, so a freshly
		// loaded document counts as unchanged.
		isModified = false;
		rows = null;
	}

	/// <summary>
	/// Replaces the grid with the customer's open invoices. They come from a table whose name is
	/// built from AccountTypes and a resolved suffix. Each row starts with the outstanding amount
	/// as both total and remaining, and with zero payment and discount. Total 1000, discount 50 and
	/// paid 300 give 650 in both columns.
	/// </summary>
	private void LoadOpenInvoices(string customer)
	{
		decimal discountTotal = 0;
		decimal paid = 0;
		decimal remaining = 0;
		decimal rate = 0;
		string sql = string.Empty;
		string lineId = string.Empty;
		string invoiceNo = string.Empty;
		rowCounter = 0;
		// The table is emptied and unbound first. If the query then fails, the grid stays unbound
		// and CalculateTotals is not called.
		detailTable.Rows.Clear();
		gridDetail.DataSource = null;
		string tableName = AccountTypes.GetName(StringResolver.Resolve(-1292815947)) + StringResolver.Resolve(-1292549434);
		sql = sql + StringResolver.Resolve(-1292188773) + tableName + StringResolver.Resolve(-1292523430);
		dataAccess.SetCommand(sql);
		dataAccess.AddParameter(StringResolver.Resolve(-1292790395), customer);
		DataTable invoices = null;
		if (dataAccess.FillTable(StringResolver.Resolve(-1292522817), ref invoices, true) > 0) {
			return;
		}
		if (invoices != null) {
			for (int i = 0; i < invoices.Rows.Count; i++) {
				DataRow source = invoices.Rows[i];
				rowCounter++;
				invoiceNo = DataHelper.ToText(source[StringResolver.Resolve(-1292813033)]);
				// The line id joins a resolved separator, the branch, the invoice number, the
				// separator again and the running counter.
				lineId = StringResolver.Resolve(-1292815795) + txtBranch.Text + invoiceNo + StringResolver.Resolve(-1292815795) + rowCounter.ToString();
				decimal total = DataHelper.ToDecimal(source[StringResolver.Resolve(-1292511963)]);
				discountTotal = DataHelper.ToDecimal(source[StringResolver.Resolve(-1292511947)]);
				paid = DataHelper.ToDecimal(source[StringResolver.Resolve(-1292512573)]);
				rate = DataHelper.ToDecimal(source[StringResolver.Resolve(-1292183216)]);
				remaining = total - discountTotal - paid;
				DataRow newRow = detailTable.NewRow();
				newRow[StringResolver.Resolve(-1292813052)] = lineId;
				newRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
				newRow[StringResolver.Resolve(-1292165235)] = invoiceNo;
				newRow[StringResolver.Resolve(-1292819850)] = DataHelper.ToText(source[StringResolver.Resolve(-1292819850)]);
				newRow[StringResolver.Resolve(-1292807496)] = DataHelper.ToDateValue(source[StringResolver.Resolve(-1292807496)]);
				newRow[StringResolver.Resolve(-1292203675)] = DataHelper.ToDateValue(source[StringResolver.Resolve(-1292203675)]);
				newRow[StringResolver.Resolve(-1292812728)] = DataHelper.ToText(source[StringResolver.Resolve(-1292812728)]);
				newRow[StringResolver.Resolve(-1292773389)] = DataHelper.ToText(source[StringResolver.Resolve(-1292773389)]);
				newRow[StringResolver.Resolve(-1292183216)] = rate;
				newRow[StringResolver.Resolve(-1292511963)] = remaining;
				newRow[StringResolver.Resolve(-1292511947)] = 0;
				newRow[StringResolver.Resolve(-1292183198)] = remaining;
				newRow[StringResolver.Resolve(-1292512573)] = 0;
				newRow[StringResolver.Resolve(-1292165194)] = 0;
				newRow[StringResolver.Resolve(-1292165222)] = 0;
				detailTable.Rows.Add(newRow);
			}
			gridDetail.DataSource = detailTable;
			CalculateTotals();
		}
	}

	/// <summary>
	/// Spreads amount over the rows in grid order, each taking at most its total minus discount.
	/// With 500 over rows owing 300 and 400, the first gets 300, the second 200, and any later row
	/// 0 because left has become -200. Each row is also given the unchanged status, which the New
	/// save path does not read.
	/// </summary>
	private void DistributeAmount(string customer, decimal amount)
	{
		DataTable rows = (DataTable)gridDetail.DataSource;
		decimal left = amount;
		if (rows != null) {
			for (int i = 0; i < rows.Rows.Count; i++) {
				rowCounter++;
				decimal total = DataHelper.ToDecimal(rows.Rows[i][StringResolver.Resolve(-1292511963)]);
				decimal discount = DataHelper.ToDecimal(rows.Rows[i][StringResolver.Resolve(-1292511947)]);
				decimal remaining = total - discount;
				DataRow row = rows.Rows[i];
				row[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
				if (remaining > left) {
					if (left <= 0) {
						row[StringResolver.Resolve(-1292512573)] = 0;
					} else {
						row[StringResolver.Resolve(-1292512573)] = left;
					}
				} else {
					row[StringResolver.Resolve(-1292512573)] = remaining;
				}
				left -= remaining;
			}
			CalculateTotals();
		}
	}

	/// <summary>
	/// Sets every row's payment to its total minus discount, resets its status and recalculates the
	/// totals.
	/// </summary>
	private void PayAllRemaining(string customer)
	{
		DataTable rows = (DataTable)gridDetail.DataSource;
		if (rows != null) {
			for (int i = 0; i < rows.Rows.Count; i++) {
				decimal total = DataHelper.ToDecimal(rows.Rows[i][StringResolver.Resolve(-1292511963)]);
				decimal discount = DataHelper.ToDecimal(rows.Rows[i][StringResolver.Resolve(-1292511947)]);
				decimal remaining = total - discount;
				DataRow row = rows.Rows[i];
				row[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
				row[StringResolver.Resolve(-1292512573)] = remaining;
			}
			CalculateTotals();
		}
	}

	/// <summary>
	/// The rate is editable only for a non-empty currency other than the base currency.
	/// </summary>
	private void UpdateRateEnabled()
	{
		if (txtCurrency.Text.Equals(AppSettings.BaseCurrency)) {
			txtRate.Enabled = false;
			return;
		}
		if (txtCurrency.Text.Equals(string.Empty)) {
			txtRate.Enabled = false;
			return;
		}
		txtRate.Enabled = true;
	}

	/// <summary>
	/// In New it only discards: a typed number goes back to codeTracker and the form becomes
	/// Closed. In Edit or Saved one batch deletes the journal and payment entry, reverses each
	/// stored line's invoice balance, then deletes the lines and the header. OnFormClosing passes
	/// confirm as false to skip the question.
	/// </summary>
	private void DeleteDocument(bool confirm)
	{
		if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Saved) {
			// Deleting a stored document needs the Delete right, and the check may fill lastReason
			// for the audit entry.
			if (!accessChecker.Check(StringResolver.Resolve(-1292183182), AccessChecker.AccessLevel.Delete, true, out lastReason)) {
				return;
			}
		}
		BatchWriter batch;
		string number;
		string message = string.Empty;
		// number is the stored key used in every delete. typedNumber is what the box shows, and it
		// is used in messages and given to WriteValue.
		number = currentNumber;
		string typedNumber = txtNumber.Text.Trim();
		if (confirm) {
			if (editMode == DataHelper.EditMode.New) {
				message = string.Format(StringResolver.Resolve(-1292190026), typedNumber);
			} else if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Saved) {
				message = string.Format(StringResolver.Resolve(-1292665953), typedNumber);
			}
			if (MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
				return;
			}
		}
		DataHelper.SetProgress(0);
		if (editMode == DataHelper.EditMode.New) {
			DataHelper.SetProgress(50);
			// Only a number other than the placeholder is written back to the tracker.
			if (txtNumber.Text.Trim().ToUpper() != StringResolver.Resolve(-1292803582)) {
				codeTracker.WriteValue(typedNumber);
			}
			editMode = DataHelper.EditMode.Closed;
			ApplyEditMode();
			DataHelper.SetProgress(100);
			return;
		}
		if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Saved) {
			string errorText = string.Empty;
			batch = new BatchWriter();
			defaultOptions.DeleteJournal(number, ref batch);
			priceCalculator.DeletePaymentEntry(number, documentType, ref batch);
			// Balances are reversed from the stored lines read from the database, not from the
			// grid, so unsaved edits do not affect what is undone.
			ReverseDocumentBalances(number, ref batch);
			DataHelper.SetProgress(30);
			// Lines are deleted before the header that they reference.
			batch.BeginStatement(BatchWriter.BatchOperation.Delete, detailTableName);
			batch.AddCondition(StringResolver.Resolve(-1292813033), StringResolver.Resolve(-1292828373), number, string.Empty);
			batch.EndStatement();
			DataHelper.SetProgress(60);
			batch.BeginStatement(BatchWriter.BatchOperation.Delete, headerTable);
			batch.AddCondition(StringResolver.Resolve(-1292813033), StringResolver.Resolve(-1292828373), number, string.Empty);
			batch.EndStatement();
			DataHelper.SetProgress(100);
			int result = batch.Commit(out errorText);
			batch = null;
			if (result == 0) {
				AuditLog.Write(AuditLog.AuditAction.InvoicePayment, string.Empty, StringResolver.Resolve(-1292189555), string.Empty, number, AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.AppName, Application.ProductVersion, lastReason);
				RefreshOpenLists();
				if (txtNumber.Text.Trim().ToUpper() != StringResolver.Resolve(-1292803582)) {
					codeTracker.WriteValue(typedNumber);
				}
				editMode = DataHelper.EditMode.Closed;
				ApplyEditMode();
				return;
			}
			message = string.Format(StringResolver.Resolve(-1292325627), number);
			DialogLauncher.ShowMessageDialog(message, errorText);
		}
	}

	/// <summary>
	/// Copies the row's remaining amount into payment. It marks the row as edited unless it already
	/// has the status the save inserts as new. The handle comes from the first selected row and
	/// stays -1 when nothing is selected.
	/// </summary>
	private void OnPayFullClick(object sender, EventArgs e)
	{
		int rowHandle = -1;
		decimal remaining = 0;
		try {
			rowHandle = gridViewDetail.GetSelectedRows()[0];
		} catch (Exception) {
		}
		remaining = Convert.ToDecimal(gridViewDetail.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292183198)));
		string status = gridViewDetail.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292789343)).ToString();
		gridViewDetail.SetRowCellValue(rowHandle, StringResolver.Resolve(-1292512573), remaining);
		if (!status.Equals(StringResolver.Resolve(-1292793909))) {
			gridViewDetail.SetRowCellValue(rowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
		}
	}

	/// <summary>
	/// Reads the stored lines of number and adds each one's discount and payment to batch, negated.
	/// A line that paid 300 with discount 20 posts -20 and -300. A failed or empty read adds
	/// nothing.
	/// </summary>
	private void ReverseDocumentBalances(string number, ref BatchWriter batch)
	{
		DataTable rows;
		string sql = string.Empty;
		string invoiceNo = string.Empty;
		string lineType = string.Empty;
		decimal payment = 0;
		decimal discount = 0;
		sql = StringResolver.Resolve(-1292828500) + detailTableName + StringResolver.Resolve(-1292794338);
		dataAccess.SetCommand(sql);
		dataAccess.AddParameter(StringResolver.Resolve(-1292803658), number);
		rows = null;
		if (dataAccess.FillTable(detailTableName, ref rows, true) > 0) {
			return;
		}
		if (rows == null) {
			return;
		}
		foreach (DataRow row in rows.Rows) {
			payment = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292512573)]);
			discount = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292511947)]);
			invoiceNo = DataHelper.ToText(row[StringResolver.Resolve(-1292165235)]);
			lineType = DataHelper.ToText(row[StringResolver.Resolve(-1292819850)]);
			documentValidator.UpdateBalance(invoiceNo, lineType, discount * decimal.MinusOne, payment * decimal.MinusOne, ref batch);
		}
	}

	/// <summary>
	/// Three cases by payment code. The first resolved code disables and clears the reference and
	/// clears the cash account. The second enables the reference, unchecks cleared and lets it
	/// change only in Edit. Any other code disables the reference and preselects
	/// defaultCashAccount. Changing lookupCashAccount fires its handler, which recomputes currency,
	/// rate and totals.
	/// </summary>
	private void ApplyPaymentType()
	{
		string code = Messages.ToPaymentCode(cmbPaymentType.Text);
		if (code.Equals(StringResolver.Resolve(-1292523214))) {
			txtReference.Enabled = false;
			txtReference.EditValue = string.Empty;
			chkCleared.Checked = true;
			chkCleared.Properties.ReadOnly = true;
			lookupCashAccount.EditValue = string.Empty;
			return;
		}
		if (code.Equals(StringResolver.Resolve(-1292233193))) {
			txtReference.Enabled = true;
			chkCleared.Checked = false;
			chkCleared.Properties.ReadOnly = true;
			if (editMode == DataHelper.EditMode.Edit) {
				chkCleared.Properties.ReadOnly = false;
			}
			lookupCashAccount.EditValue = string.Empty;
			return;
		}
		txtReference.Enabled = false;
		txtReference.EditValue = string.Empty;
		chkCleared.Checked = true;
		chkCleared.Properties.ReadOnly = true;
		lookupCashAccount.EditValue = defaultCashAccount;
	}

	private void btnSave_Click(object sender, EventArgs e)
	{
		// A wait indicator wraps the save and is ended after SaveDocument returns.
		DataHelper.BeginWait();
		SaveDocument();
		DataHelper.EndWait();
	}

	/// <summary>
	/// Needs the Add right, and is refused while the current document is New or Edit. editMode is
	/// set to New before ClearForm, so the date gets the editable style.
	/// </summary>
	private void btnNew_Click(object sender, EventArgs e)
	{
		if (!accessChecker.Check(StringResolver.Resolve(-1292183182), AccessChecker.AccessLevel.Add, true, out lastReason)) {
			return;
		}
		if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New) {
			MessageBox.Show(string.Format(StringResolver.Resolve(-1292800457), txtNumber.EditValue), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Question);
			return;
		}
		editMode = DataHelper.EditMode.New;
		ClearForm();
		ApplyEditMode();
		SetAutoNumber();
	}

	private void btnDelete_Click(object sender, EventArgs e)
	{
		DataHelper.BeginWait();
		DeleteDocument(true);
		DataHelper.EndWait();
	}

	private void btnClose_Click(object sender, EventArgs e)
	{
		// Closing goes through OnFormClosing, which may ask to save or discard first.
		Close();
	}

	/// <summary>
	/// Removes the first selected row after confirmation, with no database write. A missing
	/// selection or an empty invoice number does nothing. For a stored document, SaveDocument finds
	/// the id missing and reverses and deletes that line.
	/// </summary>
	private void btnRemoveRow_Click(object sender, EventArgs e)
	{
		int rowHandle = -1;
		string invoiceNo = string.Empty;
		try {
			rowHandle = gridViewDetail.GetSelectedRows()[0];
			gridViewDetail.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292813052)).ToString();
			invoiceNo = gridViewDetail.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292165235)).ToString();
		} catch (Exception) {
		}
		if (invoiceNo.Equals(string.Empty)) {
			return;
		}
		if (MessageBox.Show(string.Format(StringResolver.Resolve(-1292189521), invoiceNo), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
			gridViewDetail.DeleteRow(rowHandle);
			// Selection moves to the row above, or stays at handle 0 when the first row was
			// removed.
			if (rowHandle > 0) {
				gridViewDetail.SelectRow(rowHandle - 1);
			} else {
				gridViewDetail.SelectRow(rowHandle);
			}
			CalculateTotals();
		}
	}

	/// <summary>
	/// A payment edit marks the row as edited. A discount edit sets remaining to total minus the
	/// absolute discount and resets payment to zero, so total 800 with discount -50 leaves 750.
	/// Every edit recalculates the totals and sets isModified and gridChanged.
	/// </summary>
	private void gridViewDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
	{
		object value = e.Value;
		decimal discount = 0;
		decimal remaining = 0;
		string status = string.Empty;
		try {
			status = gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343)).ToString();
		} catch (Exception) {
		}
		if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292512573))) {
			if (!status.Equals(StringResolver.Resolve(-1292793909))) {
				gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
			}
		} else if (e.Column.FieldName.Equals(StringResolver.Resolve(-1292511947))) {
			decimal total = Convert.ToDecimal(gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292511963)));
			discount = Math.Abs(Convert.ToDecimal(value));
			remaining = total - discount;
			gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292183198), remaining);
			gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292512573), 0m);
			if (!status.Equals(StringResolver.Resolve(-1292793909))) {
				gridViewDetail.SetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
			}
		}
		CalculateTotals();
		isModified = true;
		gridChanged = true;
	}

	private void gridViewDetail_ValidateRow(object sender, ValidateRowEventArgs e)
	{
		decimal payment = Convert.ToDecimal(gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292512573)));
		decimal discount = Convert.ToDecimal(gridViewDetail.GetRowCellValue(e.RowHandle, StringResolver.Resolve(-1292511947)));
		payment = Math.Abs(payment);
		Math.Abs(discount);
	}

	/// <summary>
	/// Caps a typed payment at the row's remaining amount by replacing the value, and resets a
	/// discount above remaining to zero. The message joins resolved parts with both amounts
	/// formatted to AppSettings.DecimalPlaces. With 250 remaining, typing 300 as payment stores
	/// 250.
	/// </summary>
	private void gridViewDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
	{
		string fieldName = string.Empty;
		int rowHandle = -1;
		try {
			fieldName = gridViewDetail.FocusedColumn.FieldName;
			rowHandle = gridViewDetail.GetSelectedRows()[0];
		} catch (Exception) {
		}
		if (fieldName.Equals(StringResolver.Resolve(-1292512573))) {
			decimal entered = Convert.ToDecimal(e.Value);
			decimal remaining = Convert.ToDecimal(gridViewDetail.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292183198)));
			if (entered > remaining) {
				MessageBox.Show(StringResolver.Resolve(-1292189605) + StringResolver.Resolve(-1292189680) + remaining.ToString(StringResolver.Resolve(-1292826732) + AppSettings.DecimalPlaces.ToString()) + StringResolver.Resolve(-1292826408) + StringResolver.Resolve(-1292189654) + entered.ToString(StringResolver.Resolve(-1292826732) + AppSettings.DecimalPlaces.ToString()) + StringResolver.Resolve(-1292826408) + StringResolver.Resolve(-1292189246), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				e.Value = remaining;
			}
		}
		if (fieldName.Equals(StringResolver.Resolve(-1292511947))) {
			decimal entered = Convert.ToDecimal(e.Value);
			decimal remaining = Convert.ToDecimal(gridViewDetail.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292183198)));
			if (entered > remaining) {
				MessageBox.Show(StringResolver.Resolve(-1292189305) + StringResolver.Resolve(-1292189680) + remaining.ToString(StringResolver.Resolve(-1292826732) + AppSettings.DecimalPlaces.ToString()) + StringResolver.Resolve(-1292826408) + StringResolver.Resolve(-1292189654) + entered.ToString(StringResolver.Resolve(-1292826732) + AppSettings.DecimalPlaces.ToString()) + StringResolver.Resolve(-1292826408) + StringResolver.Resolve(-1292189253), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				e.Value = 0;
			}
		}
	}

	/// <summary>
	/// Ticks every 1000 ms as set in InitializeComponent and shows the time in a resolved format.
	/// </summary>
	private void timerClock_Tick(object sender, EventArgs e)
	{
		txtTime.Text = DateTime.Now.ToString(StringResolver.Resolve(-1292800089));
	}

	/// <summary>
	/// In New or Edit it asks first. Yes saves and keeps the form open, Cancel keeps it open, and
	/// No closes, discarding a New draft without asking again. Saved and Closed close without a
	/// question.
	/// </summary>
	private void OnFormClosing(object sender, FormClosingEventArgs e)
	{
		if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New) {
			DialogResult answer = MessageBox.Show(string.Format(StringResolver.Resolve(-1292800074), txtNumber.EditValue), AppInfo.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (answer == DialogResult.Yes) {
				SaveDocument();
				e.Cancel = true;
				return;
			}
			if (answer == DialogResult.Cancel) {
				e.Cancel = true;
				return;
			}
			if (answer == DialogResult.No && editMode == DataHelper.EditMode.New) {
				DeleteDocument(false);
			}
		}
		DataHelper.ShowHint(Messages.Ready);
	}

	private void btnPrint_Click(object sender, EventArgs e)
	{
		// The report is opened for currentNumber, the stored number, not the text in the box.
		DetailDialog dialog = new DetailDialog(currentNumber, documentType);
		dialog.LoadReport(StringResolver.Resolve(-1292191217));
		dialog.ShowDialog();
	}

	/// <summary>
	/// A number change counts as a modification, so it enables Save again and triggers the
	/// isModified checks.
	/// </summary>
	private void txtNumber_EditValueChanged(object sender, EventArgs e)
	{
		MarkChanged();
		isModified = true;
	}

	private void dtDate_EditValueChanged(object sender, EventArgs e)
	{
		MarkChanged();
	}

	/// <summary>
	/// The customer's open invoices replace the grid only after the form is shown.
	/// </summary>
	private void lookupCustomer_EditValueChanged(object sender, EventArgs e)
	{
		MarkChanged();
		if (isShown) {
			LoadOpenInvoices(Convert.ToString(lookupCustomer.EditValue));
		}
	}

	private void txtRate_EditValueChanged(object sender, EventArgs e)
	{
		// A negative rate is stored as its absolute value before the totals are recalculated.
		txtRate.EditValue = Math.Abs(Convert.ToDecimal(txtRate.EditValue));
		CalculateTotals();
		MarkChanged();
	}

	private void txtNote_EditValueChanged(object sender, EventArgs e)
	{
		MarkChanged();
	}

	/// <summary>
	/// Enter is turned into the resolved key string through SendKeys. F9, F11, F12 and Ctrl+P run
	/// their buttons only while those are enabled. KeyPreview is on, so the form sees these keys
	/// before the focused control.
	/// </summary>
	private void OnFormKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return) {
			SendKeys.Send(StringResolver.Resolve(-1292820178));
		}
		switch (e.KeyCode) {
			case Keys.F9:
				if (btnNew.Enabled) {
					btnNew_Click(null, null);
				}
				break;
			case Keys.F11:
				e.Handled = true;
				txtNote.Focus();
				if (btnSave.Enabled) {
					// Focus moves to the note first, so the editor that had focus commits its
					// value before the save reads the controls.
					btnSave_Click(null, null);
				}
				break;
			case Keys.F12:
				e.Handled = true;
				if (btnDelete.Enabled) {
					btnDelete_Click(null, null);
				}
				break;
			case Keys.P:
				if (e.Control && btnPrint.Enabled) {
					btnPrint_Click(null, null);
				}
				break;
			case Keys.End:
				if (e.Control) {
					btnClose_Click(null, null);
				} else if (txtNote.Enabled) {
					txtNote.Focus();
				}
				break;
			case Keys.PageDown:
				if (!gridDetail.Focused) {
					gridDetail.Focus();
				} else {
					txtNote.Focus();
				}
				break;
			case Keys.PageUp:
				txtNumber.Focus();
				break;
		}
	}

	/// <summary>
	/// Delete removes the selected grid row, and any other key is handled like a form shortcut.
	/// </summary>
	private void gridDetail_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Delete) {
			btnRemoveRow_Click(null, null);
			return;
		}
		OnFormKeyDown(sender, e);
	}

	/// <summary>
	/// A picker result of 1 rebinds the customer list, selects the chosen value and loads its open
	/// invoices. Any other result clears the customer.
	/// </summary>
	private void btnFindAccount_Click(object sender, EventArgs e)
	{
		RecordPickerForm picker = new RecordPickerForm();
		if (picker.ShowSelectionDialog() == 1) {
			comboBinder.BindCustomers(lookupCustomer, StringResolver.Resolve(-1292802915));
			lookupCustomer.EditValue = picker.GetSelectedValue();
			LoadOpenInvoices(picker.GetSelectedValue());
			return;
		}
		lookupCustomer.EditValue = string.Empty;
	}

	/// <summary>
	/// Each Enter handler shows its hint through DataHelper.ShowHint, and the button handlers clear
	/// it with an empty string.
	/// </summary>
	private void txtNumber_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.NumberHint);
	}

	private void dtDate_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.DateHint);
	}

	private void lookupCustomer_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CustomerHint);
	}

	private void txtRate_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.RateHint);
	}

	private void gridDetail_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.GridHint);
	}

	private void txtNote_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.NoteHint);
	}

	private void btnRemoveRow_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.ButtonHint);
	}

	private void btnNew_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(string.Empty);
	}

	private void btnSave_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(string.Empty);
	}

	private void btnDelete_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(string.Empty);
	}

	private void btnPrint_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(string.Empty);
	}

	private void btnClose_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(string.Empty);
	}

	/// <summary>
	/// The currency follows the account and the rate follows the currency. Rate enablement and
	/// totals are then updated, and the change counts as a modification.
	/// </summary>
	private void lookupCashAccount_EditValueChanged(object sender, EventArgs e)
	{
		txtCurrency.EditValue = defaultOptions.GetAccountCurrency(Convert.ToString(lookupCashAccount.EditValue));
		txtRate.EditValue = comboBinder.GetExchangeRate(txtCurrency.Text);
		UpdateRateEnabled();
		CalculateTotals();
		isModified = true;
	}

	private void cmbPaymentType_SelectedIndexChanged(object sender, EventArgs e)
	{
		// ApplyPaymentType runs before MarkChanged, so its changes to the reference and cleared
		// boxes are in place when the mode moves to Edit.
		ApplyPaymentType();
		MarkChanged();
		isModified = true;
	}

	/// <summary>
	/// The fill menu is built once the form is visible, and customer changes start loading invoices
	/// from then on.
	/// </summary>
	private void OnFormShown(object sender, EventArgs e)
	{
		SetupFillMenu();
		isShown = true;
	}

	private void OnGridRefresh(object sender, object args)
	{
	}

	/// <summary>
	/// Each menu item carries its action key in Hint, so this one handler routes all three items to
	/// RunAction.
	/// </summary>
	private void fillMenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
	{
		RunAction(e.Item.Hint);
	}

	/// <summary>
	/// Adds three items with ids 0 to 2, whose hints match the three action strings RunAction
	/// compares. A click on the button itself runs the first action through btnFill_Click.
	/// </summary>
	private void SetupFillMenu()
	{
		gridHelper = new GridHelper(this);
		gridHelper.Configure(true, true, true, false, false);
		gridHelper.SetRefreshHandler(new GridHelper.RefreshHandler(OnGridRefresh));
		barManager.Form = this;
		fillMenu.Manager = barManager;
		BarButtonItem item = new BarButtonItem();
		item.Caption = StringResolver.Resolve(-1292189435);
		item.Id = 0;
		item.Hint = StringResolver.Resolve(-1292812448);
		item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(fillMenu_ItemClick);
		fillMenu.ItemLinks.Add(item);
		barManager.Items.Add(item);
		item = new BarButtonItem();
		item.Caption = StringResolver.Resolve(-1292189423);
		item.Id = 1;
		item.Hint = StringResolver.Resolve(-1292827428);
		item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(fillMenu_ItemClick);
		fillMenu.ItemLinks.Add(item);
		barManager.Items.Add(item);
		item = new BarButtonItem();
		item.Caption = StringResolver.Resolve(-1292189393);
		item.Id = 2;
		item.Hint = StringResolver.Resolve(-1292827420);
		item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(fillMenu_ItemClick);
		fillMenu.ItemLinks.Add(item);
		barManager.Items.Add(item);
		btnFill.DropDownControl = fillMenu;
	}

	private void txtReference_EditValueChanged(object sender, EventArgs e)
	{
		MarkChanged();
	}

	private void chkCleared_CheckedChanged(object sender, EventArgs e)
	{
		MarkChanged();
	}

	private void lookupCashAccount_Enter(object sender, EventArgs e)
	{
		// The same access rule as ClearForm, applied each time the box is entered, so the list is
		// rebound before use.
		if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Administrator || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Owner) {
			defaultOptions.BindAccounts(lookupCashAccount, string.Empty, true, false);
			return;
		}
		defaultOptions.BindAccounts(lookupCashAccount, StringResolver.Resolve(-1292815893), true, true);
	}

	private void gridViewDetail_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
	{
		// The grid's built-in popup menus are turned off.
		e.Allow = false;
	}

	private void txtNumber_Leave(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// A discount or payment cell that holds a negative value is written back as positive before it
	/// is edited. DBNull cells are left alone.
	/// </summary>
	private void gridViewDetail_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
	{
		string fieldName = e.Column.FieldName;
		int rowHandle = e.RowHandle;
		object value = e.CellValue;
		if (value == DBNull.Value) {
			return;
		}
		if (fieldName.Equals(StringResolver.Resolve(-1292511947)) || fieldName.Equals(StringResolver.Resolve(-1292512573))) {
			decimal amount = Convert.ToDecimal(value);
			if (amount < 0) {
				amount = Math.Abs(amount);
				gridViewDetail.SetRowCellValue(rowHandle, fieldName, amount);
			}
		}
	}

	private void btnDiscountAccount_Click(object sender, EventArgs e)
	{
		ValueEditorDialog editor = new ValueEditorDialog(StringResolver.Resolve(-1292189377), discountAccount);
		// An editor result of 1 accepts the new discount account and moves a saved document back
		// to Edit.
		if (editor.ShowEditor() == 1) {
			discountAccount = editor.GetValue();
			MarkChanged();
		}
	}

	private void btnFill_Click(object sender, EventArgs e)
	{
		RunAction(StringResolver.Resolve(-1292812448));
	}

	/// <summary>
	/// Public entry for the three fill actions, keyed by resolved strings. The first asks
	/// AmountPicker for an amount prefilled with the paid total; result 1 cancels, and result 2
	/// distributes the amount in New. The second pays every row in full in New. Both refuse while
	/// totalRemaining is zero or less. The third reloads the open invoices in New.
	/// </summary>
	public void RunAction(string action)
	{
		if (action.Equals(StringResolver.Resolve(-1292812448))) {
			decimal amount = 0;
			if (totalRemaining <= 0) {
				MessageBox.Show(StringResolver.Resolve(-1292185893), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			AmountPicker picker = new AmountPicker();
			picker.SetDocumentType(documentType);
			picker.SetAmount(Convert.ToDecimal(txtTotalPaid.EditValue));
			int result = picker.ShowPicker();
			if (result == 1) {
				return;
			}
			if (result == 2) {
				amount = picker.GetAmount();
				if (editMode == DataHelper.EditMode.New) {
					DistributeAmount(lookupCustomer.EditValue.ToString(), amount);
				}
			}
		} else if (action.Equals(StringResolver.Resolve(-1292827428))) {
			if (totalRemaining <= 0) {
				MessageBox.Show(StringResolver.Resolve(-1292185893), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (editMode == DataHelper.EditMode.New) {
				PayAllRemaining(lookupCustomer.EditValue.ToString());
			}
		} else if (action.Equals(StringResolver.Resolve(-1292827420)) && editMode == DataHelper.EditMode.New) {
			LoadOpenInvoices(lookupCustomer.EditValue.ToString());
		}
	}

	private void gridDetail_Leave(object sender, EventArgs e)
	{
		// The totals are recalculated only if a cell changed since the last time focus left the
		// grid.
		if (gridChanged) {
			CalculateTotals();
			gridChanged = false;
		}
	}

	protected override void Dispose(bool disposing)
	{
		// components owns the timer, so disposing it stops the clock ticks.
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout: header panel docked at the top, bottom panel with note, totals and buttons,
	/// and the grid filling the rest. It also wires every handler above. The grid FieldNames must
	/// match the CreateDetailTable column names. Of the visible columns, only discount, pay-full
	/// and payment allow editing.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(ItemEntryForm3));
		lookupCustomer = new LookUpEdit();
		txtBranch = new TextEdit();
		txtRate = new TextEdit();
		btnRemoveRow = new SimpleButton();
		txtNote = new MemoEdit();
		lblTotalPaid = new LabelControl();
		btnFindAccount = new SimpleButton();
		txtTotalPaid = new TextEdit();
		txtUser = new TextEdit();
		txtTime = new TextEdit();
		dtDate = new DateEdit();
		txtNumber = new TextEdit();
		gridDetail = new GridControl();
		gridViewDetail = new GridView();
		colLineId = new GridColumn();
		colStatus = new GridColumn();
		colInvoiceNo = new GridColumn();
		colDate = new GridColumn();
		colDueDate = new GridColumn();
		colCurrency = new GridColumn();
		colRate = new GridColumn();
		colTotal = new GridColumn();
		colDiscount = new GridColumn();
		repoDiscount = new RepositoryItemTextEdit();
		colRemaining = new GridColumn();
		colPayFull = new GridColumn();
		repoPayFull = new RepositoryItemHyperLinkEdit();
		colPayment = new GridColumn();
		repoPayment = new RepositoryItemTextEdit();
		colAccount = new GridColumn();
		panelButtons = new PanelControl();
		btnFill = new DropDownButton();
		btnNew = new SimpleButton();
		btnPrint = new SimpleButton();
		btnDelete = new SimpleButton();
		panelClose = new Panel();
		btnClose = new SimpleButton();
		btnSave = new SimpleButton();
		gridView2 = new GridView();
		gridView3 = new GridView();
		timerClock = new Timer(components);
		panelBottom = new Panel();
		lblNote = new LabelControl();
		panelTotals = new Panel();
		btnDiscountAccount = new SimpleButton();
		txtTotalDiscount = new TextEdit();
		lblTotalDiscount = new LabelControl();
		lblCleared = new LabelControl();
		chkCleared = new CheckEdit();
		lblReference = new LabelControl();
		txtReference = new TextEdit();
		lblPaymentType = new LabelControl();
		cmbPaymentType = new ComboBoxEdit();
		panelHeader = new Panel();
		txtCurrency = new TextEdit();
		lblCashAccount = new LabelControl();
		lookupCashAccount = new LookUpEdit();
		lblRate = new LabelControl();
		lblCurrency = new LabelControl();
		lblCustomer = new LabelControl();
		lblDate = new LabelControl();
		lblNumber = new LabelControl();
		panelInfo = new Panel();
		lblBranch = new LabelControl();
		lblUser = new LabelControl();
		lblTime = new LabelControl();
		colOriginalPayment = new GridColumn();
		colOriginalDiscount = new GridColumn();
		((ISupportInitialize)lookupCustomer.Properties).BeginInit();
		((ISupportInitialize)txtBranch.Properties).BeginInit();
		((ISupportInitialize)txtRate.Properties).BeginInit();
		((ISupportInitialize)txtNote.Properties).BeginInit();
		((ISupportInitialize)txtTotalPaid.Properties).BeginInit();
		((ISupportInitialize)txtUser.Properties).BeginInit();
		((ISupportInitialize)txtTime.Properties).BeginInit();
		((ISupportInitialize)dtDate.Properties.VistaTimeProperties).BeginInit();
		((ISupportInitialize)dtDate.Properties).BeginInit();
		((ISupportInitialize)txtNumber.Properties).BeginInit();
		((ISupportInitialize)gridDetail).BeginInit();
		((ISupportInitialize)gridViewDetail).BeginInit();
		((ISupportInitialize)repoDiscount).BeginInit();
		((ISupportInitialize)repoPayFull).BeginInit();
		((ISupportInitialize)repoPayment).BeginInit();
		((ISupportInitialize)panelButtons).BeginInit();
		panelButtons.SuspendLayout();
		panelClose.SuspendLayout();
		((ISupportInitialize)gridView2).BeginInit();
		((ISupportInitialize)gridView3).BeginInit();
		panelBottom.SuspendLayout();
		panelTotals.SuspendLayout();
		((ISupportInitialize)txtTotalDiscount.Properties).BeginInit();
		((ISupportInitialize)chkCleared.Properties).BeginInit();
		((ISupportInitialize)txtReference.Properties).BeginInit();
		((ISupportInitialize)cmbPaymentType.Properties).BeginInit();
		panelHeader.SuspendLayout();
		((ISupportInitialize)txtCurrency.Properties).BeginInit();
		((ISupportInitialize)lookupCashAccount.Properties).BeginInit();
		panelInfo.SuspendLayout();
		SuspendLayout();
		// 
		// lookupCustomer
		// 
		lookupCustomer.Location = new Point(82, 32);
		lookupCustomer.Name = StringResolver.Resolve(-1292801070);
		lookupCustomer.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		lookupCustomer.Properties.NullText = string.Empty;
		lookupCustomer.Size = new Size(129, 20);
		lookupCustomer.TabIndex = 3;
		lookupCustomer.EditValueChanged += new EventHandler(lookupCustomer_EditValueChanged);
		lookupCustomer.Enter += new EventHandler(lookupCustomer_Enter);
		// 
		// txtBranch
		// 
		txtBranch.Enabled = false;
		txtBranch.Location = new Point(66, 55);
		txtBranch.Name = StringResolver.Resolve(-1292800899);
		txtBranch.Size = new Size(63, 20);
		txtBranch.TabIndex = 1;
		// 
		// txtRate
		// 
		txtRate.Location = new Point(325, 56);
		txtRate.Name = StringResolver.Resolve(-1292801009);
		txtRate.Properties.Appearance.Options.UseTextOptions = true;
		txtRate.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		txtRate.Properties.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
		txtRate.Properties.DisplayFormat.FormatType = FormatType.Numeric;
		txtRate.Properties.Mask.EditMask = StringResolver.Resolve(-1292801005);
		txtRate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
		txtRate.Properties.ValidateOnEnterKey = true;
		txtRate.Size = new Size(126, 20);
		txtRate.TabIndex = 10;
		txtRate.EditValueChanged += new EventHandler(txtRate_EditValueChanged);
		txtRate.Enter += new EventHandler(txtRate_Enter);
		// 
		// btnRemoveRow
		// 
		btnRemoveRow.Location = new Point(5, 6);
		btnRemoveRow.Name = StringResolver.Resolve(-1292794851);
		btnRemoveRow.Size = new Size(81, 23);
		btnRemoveRow.TabIndex = 0;
		btnRemoveRow.TabStop = false;
		btnRemoveRow.Text = StringResolver.Resolve(-1292794826);
		btnRemoveRow.Click += new EventHandler(btnRemoveRow_Click);
		btnRemoveRow.Enter += new EventHandler(btnRemoveRow_Enter);
		// 
		// txtNote
		// 
		txtNote.Location = new Point(176, 10);
		txtNote.Name = StringResolver.Resolve(-1292800997);
		txtNote.Properties.ValidateOnEnterKey = true;
		txtNote.Size = new Size(312, 37);
		txtNote.TabIndex = 2;
		txtNote.EditValueChanged += new EventHandler(txtNote_EditValueChanged);
		txtNote.Enter += new EventHandler(txtNote_Enter);
		// 
		// lblTotalPaid
		// 
		lblTotalPaid.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblTotalPaid.AutoSizeMode = LabelAutoSizeMode.None;
		lblTotalPaid.Location = new Point(-7, 38);
		lblTotalPaid.Name = StringResolver.Resolve(-1292825574);
		lblTotalPaid.Size = new Size(97, 13);
		lblTotalPaid.TabIndex = 3;
		lblTotalPaid.Text = StringResolver.Resolve(-1292875456);
		// 
		// btnFindAccount
		// 
		btnFindAccount.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292801052));
		btnFindAccount.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		btnFindAccount.Location = new Point(215, 30);
		btnFindAccount.Name = StringResolver.Resolve(-1292801026);
		btnFindAccount.Size = new Size(28, 24);
		btnFindAccount.TabIndex = 4;
		btnFindAccount.TabStop = false;
		btnFindAccount.Click += new EventHandler(btnFindAccount_Click);
		// 
		// txtTotalPaid
		// 
		txtTotalPaid.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
		txtTotalPaid.Location = new Point(97, 35);
		txtTotalPaid.Name = StringResolver.Resolve(-1292185932);
		txtTotalPaid.Properties.Appearance.Options.UseTextOptions = true;
		txtTotalPaid.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		txtTotalPaid.Properties.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
		txtTotalPaid.Properties.DisplayFormat.FormatType = FormatType.Numeric;
		txtTotalPaid.Properties.Mask.EditMask = StringResolver.Resolve(-1292826732);
		txtTotalPaid.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
		txtTotalPaid.Size = new Size(139, 20);
		txtTotalPaid.TabIndex = 4;
		txtTotalPaid.TabStop = false;
		// 
		// txtUser
		// 
		txtUser.Enabled = false;
		txtUser.Location = new Point(66, 32);
		txtUser.Name = StringResolver.Resolve(-1292800983);
		txtUser.Size = new Size(63, 20);
		txtUser.TabIndex = 1;
		// 
		// txtTime
		// 
		txtTime.Enabled = false;
		txtTime.Location = new Point(66, 9);
		txtTime.Name = StringResolver.Resolve(-1292800963);
		txtTime.Size = new Size(63, 20);
		txtTime.TabIndex = 0;
		// 
		// dtDate
		// 
		dtDate.EditValue = null;
		dtDate.Location = new Point(526, 9);
		dtDate.Name = StringResolver.Resolve(-1292800576);
		dtDate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		dtDate.Properties.ValidateOnEnterKey = true;
		dtDate.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
		dtDate.Size = new Size(105, 20);
		dtDate.TabIndex = 12;
		dtDate.EditValueChanged += new EventHandler(dtDate_EditValueChanged);
		dtDate.Enter += new EventHandler(dtDate_Enter);
		// 
		// txtNumber
		// 
		txtNumber.Location = new Point(82, 9);
		txtNumber.Name = StringResolver.Resolve(-1292800560);
		txtNumber.Properties.MaxLength = 46;
		txtNumber.Properties.ValidateOnEnterKey = true;
		txtNumber.Size = new Size(129, 20);
		txtNumber.TabIndex = 1;
		txtNumber.EditValueChanged += new EventHandler(txtNumber_EditValueChanged);
		txtNumber.Enter += new EventHandler(txtNumber_Enter);
		txtNumber.Leave += new EventHandler(txtNumber_Leave);
		// 
		// gridDetail
		// 
		gridDetail.Dock = DockStyle.Fill;
		gridDetail.Location = new Point(0, 83);
		gridDetail.MainView = gridViewDetail;
		gridDetail.Name = StringResolver.Resolve(-1292807545);
		gridDetail.RepositoryItems.AddRange(new RepositoryItem[] { repoDiscount, repoPayment, repoPayFull });
		gridDetail.Size = new Size(775, 207);
		gridDetail.TabIndex = 1;
		gridDetail.TabStop = false;
		gridDetail.ViewCollection.AddRange(new BaseView[] { gridViewDetail });
		gridDetail.Enter += new EventHandler(gridDetail_Enter);
		gridDetail.KeyDown += new KeyEventHandler(gridDetail_KeyDown);
		gridDetail.Leave += new EventHandler(gridDetail_Leave);
		// 
		// gridViewDetail
		// 
		gridViewDetail.Columns.AddRange(new GridColumn[] { colLineId, colStatus, colInvoiceNo, colDate, colDueDate, colCurrency, colRate, colTotal, colDiscount, colRemaining, colPayFull, colPayment, colAccount, colOriginalPayment, colOriginalDiscount });
		gridViewDetail.GridControl = gridDetail;
		gridViewDetail.Name = StringResolver.Resolve(-1292807544);
		gridViewDetail.OptionsSelection.MultiSelect = true;
		gridViewDetail.OptionsView.ShowGroupPanel = false;
		gridViewDetail.CustomRowCellEdit += new CustomRowCellEditEventHandler(gridViewDetail_CustomRowCellEdit);
		gridViewDetail.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(gridViewDetail_PopupMenuShowing);
		gridViewDetail.CellValueChanged += new CellValueChangedEventHandler(gridViewDetail_CellValueChanged);
		gridViewDetail.ValidateRow += new ValidateRowEventHandler(gridViewDetail_ValidateRow);
		gridViewDetail.ValidatingEditor += new BaseContainerValidateEditorEventHandler(gridViewDetail_ValidatingEditor);
		// 
		// colLineId
		// 
		colLineId.Caption = StringResolver.Resolve(-1292794530);
		colLineId.FieldName = StringResolver.Resolve(-1292813052);
		colLineId.Name = StringResolver.Resolve(-1292794514);
		colLineId.Width = 32;
		// 
		// colStatus
		// 
		colStatus.Caption = StringResolver.Resolve(-1292794500);
		colStatus.FieldName = StringResolver.Resolve(-1292789343);
		colStatus.Name = StringResolver.Resolve(-1292794609);
		colStatus.Width = 30;
		// 
		// colInvoiceNo
		// 
		colInvoiceNo.AppearanceHeader.Options.UseTextOptions = true;
		colInvoiceNo.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colInvoiceNo.Caption = StringResolver.Resolve(-1292807526);
		colInvoiceNo.FieldName = StringResolver.Resolve(-1292165235);
		colInvoiceNo.Name = StringResolver.Resolve(-1292186046);
		colInvoiceNo.OptionsColumn.AllowEdit = false;
		colInvoiceNo.OptionsColumn.AllowSort = DefaultBoolean.False;
		colInvoiceNo.OptionsColumn.ReadOnly = true;
		colInvoiceNo.OptionsFilter.AllowAutoFilter = false;
		colInvoiceNo.OptionsFilter.AllowFilter = false;
		colInvoiceNo.Visible = true;
		colInvoiceNo.VisibleIndex = 0;
		colInvoiceNo.Width = 91;
		// 
		// colDate
		// 
		colDate.AppearanceCell.Options.UseTextOptions = true;
		colDate.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
		colDate.AppearanceHeader.Options.UseTextOptions = true;
		colDate.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colDate.Caption = StringResolver.Resolve(-1292807496);
		colDate.FieldName = StringResolver.Resolve(-1292807496);
		colDate.Name = StringResolver.Resolve(-1292791991);
		colDate.OptionsColumn.AllowEdit = false;
		colDate.OptionsColumn.AllowSort = DefaultBoolean.True;
		colDate.OptionsFilter.AllowAutoFilter = false;
		colDate.OptionsFilter.AllowFilter = false;
		colDate.Visible = true;
		colDate.VisibleIndex = 1;
		colDate.Width = 58;
		// 
		// colDueDate
		// 
		colDueDate.AppearanceCell.Options.UseTextOptions = true;
		colDueDate.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
		colDueDate.AppearanceHeader.Options.UseTextOptions = true;
		colDueDate.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colDueDate.Caption = StringResolver.Resolve(-1292186022);
		colDueDate.FieldName = StringResolver.Resolve(-1292203675);
		colDueDate.Name = StringResolver.Resolve(-1292186005);
		colDueDate.OptionsColumn.AllowEdit = false;
		colDueDate.OptionsColumn.AllowSort = DefaultBoolean.True;
		colDueDate.OptionsFilter.AllowAutoFilter = false;
		colDueDate.OptionsFilter.AllowFilter = false;
		colDueDate.Visible = true;
		colDueDate.VisibleIndex = 2;
		colDueDate.Width = 72;
		// 
		// colCurrency
		// 
		colCurrency.AppearanceHeader.Options.UseTextOptions = true;
		colCurrency.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colCurrency.Caption = StringResolver.Resolve(-1292804601);
		colCurrency.FieldName = StringResolver.Resolve(-1292812728);
		colCurrency.Name = StringResolver.Resolve(-1292185991);
		colCurrency.OptionsColumn.AllowEdit = false;
		colCurrency.OptionsColumn.AllowSort = DefaultBoolean.False;
		colCurrency.OptionsFilter.AllowAutoFilter = false;
		colCurrency.OptionsFilter.AllowFilter = false;
		colCurrency.Visible = true;
		colCurrency.VisibleIndex = 3;
		colCurrency.Width = 64;
		// 
		// colRate
		// 
		colRate.AppearanceHeader.Options.UseTextOptions = true;
		colRate.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colRate.Caption = StringResolver.Resolve(-1292803073);
		colRate.FieldName = StringResolver.Resolve(-1292183216);
		colRate.Name = StringResolver.Resolve(-1292795374);
		colRate.OptionsColumn.AllowEdit = false;
		colRate.OptionsColumn.AllowFocus = false;
		colRate.OptionsColumn.AllowSort = DefaultBoolean.False;
		colRate.OptionsFilter.AllowAutoFilter = false;
		colRate.OptionsFilter.AllowFilter = false;
		colRate.Visible = true;
		colRate.VisibleIndex = 4;
		colRate.Width = 72;
		// 
		// colTotal
		// 
		colTotal.AppearanceHeader.Options.UseTextOptions = true;
		colTotal.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colTotal.Caption = StringResolver.Resolve(-1292522130);
		colTotal.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
		colTotal.DisplayFormat.FormatType = FormatType.Numeric;
		colTotal.FieldName = StringResolver.Resolve(-1292511963);
		colTotal.Name = StringResolver.Resolve(-1292186104);
		colTotal.OptionsColumn.AllowEdit = false;
		colTotal.OptionsColumn.AllowSort = DefaultBoolean.False;
		colTotal.OptionsFilter.AllowAutoFilter = false;
		colTotal.OptionsFilter.AllowFilter = false;
		colTotal.Visible = true;
		colTotal.VisibleIndex = 5;
		// 
		// colDiscount
		// 
		colDiscount.AppearanceHeader.Options.UseTextOptions = true;
		colDiscount.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colDiscount.Caption = StringResolver.Resolve(-1292874886);
		colDiscount.ColumnEdit = repoDiscount;
		colDiscount.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
		colDiscount.DisplayFormat.FormatType = FormatType.Numeric;
		colDiscount.FieldName = StringResolver.Resolve(-1292511947);
		colDiscount.Name = StringResolver.Resolve(-1292874995);
		colDiscount.OptionsColumn.AllowSort = DefaultBoolean.False;
		colDiscount.OptionsFilter.AllowAutoFilter = false;
		colDiscount.OptionsFilter.AllowFilter = false;
		colDiscount.Visible = true;
		colDiscount.VisibleIndex = 6;
		colDiscount.Width = 89;
		// 
		// repoDiscount
		// 
		repoDiscount.AutoHeight = false;
		repoDiscount.Mask.EditMask = StringResolver.Resolve(-1292826732);
		repoDiscount.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
		repoDiscount.Name = StringResolver.Resolve(-1292874979);
		// 
		// colRemaining
		// 
		colRemaining.AppearanceHeader.Options.UseTextOptions = true;
		colRemaining.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colRemaining.Caption = StringResolver.Resolve(-1292790349);
		colRemaining.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
		colRemaining.DisplayFormat.FormatType = FormatType.Numeric;
		colRemaining.FieldName = StringResolver.Resolve(-1292183198);
		colRemaining.Name = StringResolver.Resolve(-1292874968);
		colRemaining.OptionsColumn.AllowEdit = false;
		colRemaining.OptionsColumn.AllowSort = DefaultBoolean.False;
		colRemaining.OptionsColumn.ReadOnly = true;
		colRemaining.OptionsFilter.AllowAutoFilter = false;
		colRemaining.OptionsFilter.AllowFilter = false;
		colRemaining.Visible = true;
		colRemaining.VisibleIndex = 7;
		colRemaining.Width = 100;
		// 
		// colPayFull
		// 
		colPayFull.AppearanceHeader.Options.UseTextOptions = true;
		colPayFull.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colPayFull.Caption = StringResolver.Resolve(-1292522123);
		colPayFull.ColumnEdit = repoPayFull;
		colPayFull.Name = StringResolver.Resolve(-1292186087);
		colPayFull.OptionsColumn.AllowSort = DefaultBoolean.False;
		colPayFull.OptionsFilter.AllowAutoFilter = false;
		colPayFull.OptionsFilter.AllowFilter = false;
		colPayFull.Visible = true;
		colPayFull.VisibleIndex = 8;
		colPayFull.Width = 30;
		// 
		// repoPayFull
		// 
		repoPayFull.AutoHeight = false;
		repoPayFull.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292186062));
		repoPayFull.ImageAlignment = HorzAlignment.Center;
		repoPayFull.Name = StringResolver.Resolve(-1292185654);
		repoPayFull.Click += new EventHandler(OnPayFullClick);
		// 
		// colPayment
		// 
		colPayment.AppearanceHeader.Options.UseTextOptions = true;
		colPayment.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		colPayment.Caption = StringResolver.Resolve(-1292185640);
		colPayment.ColumnEdit = repoPayment;
		colPayment.FieldName = StringResolver.Resolve(-1292512573);
		colPayment.Name = StringResolver.Resolve(-1292185609);
		colPayment.OptionsColumn.AllowSort = DefaultBoolean.False;
		colPayment.OptionsFilter.AllowAutoFilter = false;
		colPayment.OptionsFilter.AllowFilter = false;
		colPayment.Visible = true;
		colPayment.VisibleIndex = 9;
		colPayment.Width = 106;
		// 
		// repoPayment
		// 
		repoPayment.AutoHeight = false;
		repoPayment.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
		repoPayment.DisplayFormat.FormatType = FormatType.Numeric;
		repoPayment.Mask.EditMask = StringResolver.Resolve(-1292826732);
		repoPayment.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
		repoPayment.Name = StringResolver.Resolve(-1292185726);
		// 
		// colAccount
		// 
		colAccount.Caption = StringResolver.Resolve(-1292185697);
		colAccount.FieldName = StringResolver.Resolve(-1292773389);
		colAccount.Name = StringResolver.Resolve(-1292185684);
		// 
		// panelButtons
		// 
		panelButtons.BorderStyle = BorderStyles.NoBorder;
		panelButtons.Controls.Add(btnFill);
		panelButtons.Controls.Add(btnNew);
		panelButtons.Controls.Add(btnPrint);
		panelButtons.Controls.Add(btnDelete);
		panelButtons.Controls.Add(panelClose);
		panelButtons.Controls.Add(btnSave);
		panelButtons.Dock = DockStyle.Bottom;
		panelButtons.Location = new Point(0, 93);
		panelButtons.Name = StringResolver.Resolve(-1292800529);
		panelButtons.Size = new Size(775, 36);
		panelButtons.TabIndex = 4;
		// 
		// btnFill
		// 
		btnFill.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292185786));
		btnFill.Location = new Point(367, 6);
		btnFill.Name = StringResolver.Resolve(-1292185773);
		btnFill.Size = new Size(102, 24);
		btnFill.TabIndex = 4;
		btnFill.Text = StringResolver.Resolve(-1292522123);
		btnFill.Click += new EventHandler(btnFill_Click);
		// 
		// btnNew
		// 
		btnNew.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292800524));
		btnNew.Location = new Point(7, 6);
		btnNew.Name = StringResolver.Resolve(-1292800626);
		btnNew.Size = new Size(84, 24);
		btnNew.TabIndex = 0;
		btnNew.Text = StringResolver.Resolve(-1292800610);
		btnNew.Click += new EventHandler(btnNew_Click);
		btnNew.Enter += new EventHandler(btnNew_Enter);
		// 
		// btnPrint
		// 
		btnPrint.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292806706));
		btnPrint.Location = new Point(277, 6);
		btnPrint.Name = StringResolver.Resolve(-1292806693);
		btnPrint.Size = new Size(84, 24);
		btnPrint.TabIndex = 3;
		btnPrint.Text = StringResolver.Resolve(-1292806678);
		btnPrint.Click += new EventHandler(btnPrint_Click);
		btnPrint.Enter += new EventHandler(btnPrint_Enter);
		// 
		// btnDelete
		// 
		btnDelete.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292820174));
		btnDelete.Location = new Point(187, 6);
		btnDelete.Name = StringResolver.Resolve(-1292825069);
		btnDelete.Size = new Size(84, 24);
		btnDelete.TabIndex = 2;
		btnDelete.Text = StringResolver.Resolve(-1292816689);
		btnDelete.Click += new EventHandler(btnDelete_Click);
		btnDelete.Enter += new EventHandler(btnDelete_Enter);
		// 
		// panelClose
		// 
		panelClose.Controls.Add(btnClose);
		panelClose.Dock = DockStyle.Right;
		panelClose.Location = new Point(673, 0);
		panelClose.Name = StringResolver.Resolve(-1292800605);
		panelClose.Size = new Size(102, 36);
		panelClose.TabIndex = 5;
		// 
		// btnClose
		// 
		btnClose.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292806658));
		btnClose.Location = new Point(12, 6);
		btnClose.Name = StringResolver.Resolve(-1292806773);
		btnClose.Size = new Size(84, 24);
		btnClose.TabIndex = 0;
		btnClose.Text = StringResolver.Resolve(-1292806758);
		btnClose.Click += new EventHandler(btnClose_Click);
		btnClose.Enter += new EventHandler(btnClose_Enter);
		// 
		// btnSave
		// 
		btnSave.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292816685));
		btnSave.Location = new Point(97, 6);
		btnSave.Name = StringResolver.Resolve(-1292825510);
		btnSave.Size = new Size(84, 24);
		btnSave.TabIndex = 1;
		btnSave.Text = StringResolver.Resolve(-1292825494);
		btnSave.Click += new EventHandler(btnSave_Click);
		btnSave.Enter += new EventHandler(btnSave_Enter);
		// 
		// gridView2
		// 
		gridView2.FocusRectStyle = DrawFocusRectStyle.RowFocus;
		gridView2.Name = StringResolver.Resolve(-1292800600);
		gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
		gridView2.OptionsView.ShowGroupPanel = false;
		// 
		// gridView3
		// 
		gridView3.FocusRectStyle = DrawFocusRectStyle.RowFocus;
		gridView3.Name = StringResolver.Resolve(-1292800690);
		gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
		gridView3.OptionsView.ShowGroupPanel = false;
		// 
		// timerClock
		// 
		timerClock.Enabled = true;
		timerClock.Interval = 1000;
		timerClock.Tick += new EventHandler(timerClock_Tick);
		// 
		// panelBottom
		// 
		panelBottom.Controls.Add(lblNote);
		panelBottom.Controls.Add(panelTotals);
		panelBottom.Controls.Add(panelButtons);
		panelBottom.Controls.Add(btnRemoveRow);
		panelBottom.Controls.Add(txtNote);
		panelBottom.Dock = DockStyle.Bottom;
		panelBottom.Location = new Point(0, 290);
		panelBottom.Name = StringResolver.Resolve(-1292800674);
		panelBottom.Size = new Size(775, 129);
		panelBottom.TabIndex = 2;
		// 
		// lblNote
		// 
		lblNote.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblNote.AutoSizeMode = LabelAutoSizeMode.None;
		lblNote.Location = new Point(97, 12);
		lblNote.Name = StringResolver.Resolve(-1292806978);
		lblNote.Size = new Size(76, 13);
		lblNote.TabIndex = 1;
		lblNote.Text = StringResolver.Resolve(-1292800665);
		// 
		// panelTotals
		// 
		panelTotals.Controls.Add(btnDiscountAccount);
		panelTotals.Controls.Add(txtTotalDiscount);
		panelTotals.Controls.Add(lblTotalDiscount);
		panelTotals.Controls.Add(lblCleared);
		panelTotals.Controls.Add(chkCleared);
		panelTotals.Controls.Add(txtTotalPaid);
		panelTotals.Controls.Add(lblTotalPaid);
		panelTotals.Dock = DockStyle.Right;
		panelTotals.Location = new Point(504, 0);
		panelTotals.Name = StringResolver.Resolve(-1292794427);
		panelTotals.Size = new Size(271, 93);
		panelTotals.TabIndex = 3;
		// 
		// btnDiscountAccount
		// 
		btnDiscountAccount.Image = (Image)resources.GetObject(StringResolver.Resolve(-1292196536));
		btnDiscountAccount.Location = new Point(240, 8);
		btnDiscountAccount.Name = StringResolver.Resolve(-1292196509);
		btnDiscountAccount.Size = new Size(27, 23);
		btnDiscountAccount.TabIndex = 2;
		btnDiscountAccount.TabStop = false;
		btnDiscountAccount.Click += new EventHandler(btnDiscountAccount_Click);
		// 
		// txtTotalDiscount
		// 
		txtTotalDiscount.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
		txtTotalDiscount.Location = new Point(97, 9);
		txtTotalDiscount.Name = StringResolver.Resolve(-1292185758);
		txtTotalDiscount.Properties.Appearance.Options.UseTextOptions = true;
		txtTotalDiscount.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		txtTotalDiscount.Properties.DisplayFormat.FormatString = StringResolver.Resolve(-1292826732);
		txtTotalDiscount.Properties.DisplayFormat.FormatType = FormatType.Numeric;
		txtTotalDiscount.Properties.Mask.EditMask = StringResolver.Resolve(-1292826732);
		txtTotalDiscount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
		txtTotalDiscount.Size = new Size(139, 20);
		txtTotalDiscount.TabIndex = 1;
		txtTotalDiscount.TabStop = false;
		// 
		// lblTotalDiscount
		// 
		lblTotalDiscount.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblTotalDiscount.AutoSizeMode = LabelAutoSizeMode.None;
		lblTotalDiscount.Location = new Point(-7, 12);
		lblTotalDiscount.Name = StringResolver.Resolve(-1292816436);
		lblTotalDiscount.Size = new Size(97, 13);
		lblTotalDiscount.TabIndex = 0;
		lblTotalDiscount.Text = StringResolver.Resolve(-1292185742);
		// 
		// lblCleared
		// 
		lblCleared.Appearance.Font = new Font(StringResolver.Resolve(-1292815042), 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		lblCleared.Appearance.ForeColor = Color.Red;
		lblCleared.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblCleared.AutoSizeMode = LabelAutoSizeMode.None;
		lblCleared.Location = new Point(28, 59);
		lblCleared.Name = StringResolver.Resolve(-1292816460);
		lblCleared.Size = new Size(62, 13);
		lblCleared.TabIndex = 5;
		lblCleared.Text = StringResolver.Resolve(-1292185843);
		// 
		// chkCleared
		// 
		chkCleared.Location = new Point(94, 57);
		chkCleared.Name = StringResolver.Resolve(-1292185825);
		chkCleared.Properties.Appearance.Font = new Font(StringResolver.Resolve(-1292815042), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		chkCleared.Properties.Appearance.Options.UseFont = true;
		chkCleared.Properties.Caption = string.Empty;
		chkCleared.Size = new Size(79, 19);
		chkCleared.TabIndex = 6;
		chkCleared.CheckedChanged += new EventHandler(chkCleared_CheckedChanged);
		// 
		// lblReference
		// 
		lblReference.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblReference.AutoSizeMode = LabelAutoSizeMode.None;
		lblReference.Location = new Point(457, 59);
		lblReference.Name = StringResolver.Resolve(-1292816509);
		lblReference.Size = new Size(67, 13);
		lblReference.TabIndex = 15;
		lblReference.Text = StringResolver.Resolve(-1292185823);
		// 
		// txtReference
		// 
		txtReference.Location = new Point(527, 56);
		txtReference.Name = StringResolver.Resolve(-1292195973);
		txtReference.Properties.ValidateOnEnterKey = true;
		txtReference.Size = new Size(104, 20);
		txtReference.TabIndex = 16;
		txtReference.EditValueChanged += new EventHandler(txtReference_EditValueChanged);
		// 
		// lblPaymentType
		// 
		lblPaymentType.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblPaymentType.AutoSizeMode = LabelAutoSizeMode.None;
		lblPaymentType.Location = new Point(457, 35);
		lblPaymentType.Name = StringResolver.Resolve(-1292816560);
		lblPaymentType.Size = new Size(67, 13);
		lblPaymentType.TabIndex = 13;
		lblPaymentType.Text = StringResolver.Resolve(-1292494941);
		// 
		// cmbPaymentType
		// 
		cmbPaymentType.Location = new Point(527, 32);
		cmbPaymentType.Name = StringResolver.Resolve(-1292185805);
		cmbPaymentType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		cmbPaymentType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
		cmbPaymentType.Size = new Size(104, 20);
		cmbPaymentType.TabIndex = 14;
		cmbPaymentType.SelectedIndexChanged += new EventHandler(cmbPaymentType_SelectedIndexChanged);
		// 
		// panelHeader
		// 
		panelHeader.Controls.Add(lblReference);
		panelHeader.Controls.Add(txtCurrency);
		panelHeader.Controls.Add(txtReference);
		panelHeader.Controls.Add(lblCashAccount);
		panelHeader.Controls.Add(lookupCashAccount);
		panelHeader.Controls.Add(lblRate);
		panelHeader.Controls.Add(lblPaymentType);
		panelHeader.Controls.Add(lblCurrency);
		panelHeader.Controls.Add(cmbPaymentType);
		panelHeader.Controls.Add(lblCustomer);
		panelHeader.Controls.Add(lblDate);
		panelHeader.Controls.Add(lblNumber);
		panelHeader.Controls.Add(panelInfo);
		panelHeader.Controls.Add(txtNumber);
		panelHeader.Controls.Add(dtDate);
		panelHeader.Controls.Add(lookupCustomer);
		panelHeader.Controls.Add(txtRate);
		panelHeader.Controls.Add(btnFindAccount);
		panelHeader.Dock = DockStyle.Top;
		panelHeader.Location = new Point(0, 0);
		panelHeader.Name = StringResolver.Resolve(-1292806738);
		panelHeader.Size = new Size(775, 83);
		panelHeader.TabIndex = 0;
		// 
		// txtCurrency
		// 
		txtCurrency.Location = new Point(325, 32);
		txtCurrency.Name = StringResolver.Resolve(-1292661828);
		txtCurrency.Size = new Size(126, 20);
		txtCurrency.TabIndex = 8;
		// 
		// lblCashAccount
		// 
		lblCashAccount.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblCashAccount.AutoSizeMode = LabelAutoSizeMode.None;
		lblCashAccount.Location = new Point(243, 12);
		lblCashAccount.Name = StringResolver.Resolve(-1292825150);
		lblCashAccount.Size = new Size(76, 13);
		lblCashAccount.TabIndex = 5;
		lblCashAccount.Text = StringResolver.Resolve(-1292783461);
		// 
		// lookupCashAccount
		// 
		lookupCashAccount.Location = new Point(325, 9);
		lookupCashAccount.Name = StringResolver.Resolve(-1292807163);
		lookupCashAccount.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		lookupCashAccount.Properties.NullText = string.Empty;
		lookupCashAccount.Size = new Size(126, 20);
		lookupCashAccount.TabIndex = 6;
		lookupCashAccount.EditValueChanged += new EventHandler(lookupCashAccount_EditValueChanged);
		lookupCashAccount.Enter += new EventHandler(lookupCashAccount_Enter);
		// 
		// lblRate
		// 
		lblRate.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblRate.AutoSizeMode = LabelAutoSizeMode.None;
		lblRate.Location = new Point(243, 58);
		lblRate.Name = StringResolver.Resolve(-1292801203);
		lblRate.Size = new Size(76, 13);
		lblRate.TabIndex = 9;
		lblRate.Text = StringResolver.Resolve(-1292800710);
		// 
		// lblCurrency
		// 
		lblCurrency.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblCurrency.AutoSizeMode = LabelAutoSizeMode.None;
		lblCurrency.Location = new Point(243, 35);
		lblCurrency.Name = StringResolver.Resolve(-1292816792);
		lblCurrency.Size = new Size(76, 13);
		lblCurrency.TabIndex = 7;
		lblCurrency.Text = StringResolver.Resolve(-1292816769);
		// 
		// lblCustomer
		// 
		lblCustomer.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblCustomer.AutoSizeMode = LabelAutoSizeMode.None;
		lblCustomer.Location = new Point(4, 35);
		lblCustomer.Name = StringResolver.Resolve(-1292875233);
		lblCustomer.Size = new Size(76, 13);
		lblCustomer.TabIndex = 2;
		lblCustomer.Text = StringResolver.Resolve(-1292802932);
		// 
		// lblDate
		// 
		lblDate.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblDate.AutoSizeMode = LabelAutoSizeMode.None;
		lblDate.Location = new Point(457, 12);
		lblDate.Name = StringResolver.Resolve(-1292801200);
		lblDate.Size = new Size(67, 13);
		lblDate.TabIndex = 11;
		lblDate.Text = StringResolver.Resolve(-1292801172);
		// 
		// lblNumber
		// 
		lblNumber.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblNumber.AutoSizeMode = LabelAutoSizeMode.None;
		lblNumber.Location = new Point(4, 12);
		lblNumber.Name = StringResolver.Resolve(-1292816831);
		lblNumber.Size = new Size(76, 13);
		lblNumber.TabIndex = 0;
		lblNumber.Text = StringResolver.Resolve(-1292801156);
		// 
		// panelInfo
		// 
		panelInfo.Controls.Add(lblBranch);
		panelInfo.Controls.Add(lblUser);
		panelInfo.Controls.Add(lblTime);
		panelInfo.Controls.Add(txtTime);
		panelInfo.Controls.Add(txtUser);
		panelInfo.Controls.Add(txtBranch);
		panelInfo.Dock = DockStyle.Right;
		panelInfo.Location = new Point(638, 0);
		panelInfo.Name = StringResolver.Resolve(-1292806814);
		panelInfo.Size = new Size(137, 83);
		panelInfo.TabIndex = 17;
		// 
		// lblBranch
		// 
		lblBranch.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblBranch.AutoSizeMode = LabelAutoSizeMode.None;
		lblBranch.Location = new Point(9, 59);
		lblBranch.Name = StringResolver.Resolve(-1292816746);
		lblBranch.Size = new Size(51, 13);
		lblBranch.TabIndex = 64;
		lblBranch.Text = StringResolver.Resolve(-1292801271);
		// 
		// lblUser
		// 
		lblUser.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblUser.AutoSizeMode = LabelAutoSizeMode.None;
		lblUser.Location = new Point(6, 35);
		lblUser.Name = StringResolver.Resolve(-1292801253);
		lblUser.Size = new Size(54, 13);
		lblUser.TabIndex = 61;
		lblUser.Text = StringResolver.Resolve(-1292801228);
		// 
		// lblTime
		// 
		lblTime.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
		lblTime.AutoSizeMode = LabelAutoSizeMode.None;
		lblTime.Location = new Point(6, 12);
		lblTime.Name = StringResolver.Resolve(-1292801223);
		lblTime.Size = new Size(54, 13);
		lblTime.TabIndex = 60;
		lblTime.Text = StringResolver.Resolve(-1292801838);
		// 
		// colOriginalPayment
		// 
		colOriginalPayment.Caption = StringResolver.Resolve(-1292186432);
		colOriginalPayment.FieldName = StringResolver.Resolve(-1292165194);
		colOriginalPayment.Name = StringResolver.Resolve(-1292186432);
		// 
		// colOriginalDiscount
		// 
		colOriginalDiscount.Caption = StringResolver.Resolve(-1292186401);
		colOriginalDiscount.FieldName = StringResolver.Resolve(-1292165222);
		colOriginalDiscount.Name = StringResolver.Resolve(-1292186401);
		// 
		// ItemEntryForm3
		// 
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(775, 419);
		Controls.Add(gridDetail);
		Controls.Add(panelHeader);
		Controls.Add(panelBottom);
		Icon = (Icon)resources.GetObject(StringResolver.Resolve(-1292825111));
		KeyPreview = true;
		Name = StringResolver.Resolve(-1292186390);
		Text = StringResolver.Resolve(-1292305584);
		FormClosing += new FormClosingEventHandler(OnFormClosing);
		Load += new EventHandler(OnFormLoad);
		Shown += new EventHandler(OnFormShown);
		KeyDown += new KeyEventHandler(OnFormKeyDown);
		((ISupportInitialize)lookupCustomer.Properties).EndInit();
		((ISupportInitialize)txtBranch.Properties).EndInit();
		((ISupportInitialize)txtRate.Properties).EndInit();
		((ISupportInitialize)txtNote.Properties).EndInit();
		((ISupportInitialize)txtTotalPaid.Properties).EndInit();
		((ISupportInitialize)txtUser.Properties).EndInit();
		((ISupportInitialize)txtTime.Properties).EndInit();
		((ISupportInitialize)dtDate.Properties.VistaTimeProperties).EndInit();
		((ISupportInitialize)dtDate.Properties).EndInit();
		((ISupportInitialize)txtNumber.Properties).EndInit();
		((ISupportInitialize)gridDetail).EndInit();
		((ISupportInitialize)gridViewDetail).EndInit();
		((ISupportInitialize)repoDiscount).EndInit();
		((ISupportInitialize)repoPayFull).EndInit();
		((ISupportInitialize)repoPayment).EndInit();
		((ISupportInitialize)panelButtons).EndInit();
		panelButtons.ResumeLayout(false);
		panelClose.ResumeLayout(false);
		((ISupportInitialize)gridView2).EndInit();
		((ISupportInitialize)gridView3).EndInit();
		panelBottom.ResumeLayout(false);
		panelTotals.ResumeLayout(false);
		((ISupportInitialize)txtTotalDiscount.Properties).EndInit();
		((ISupportInitialize)chkCleared.Properties).EndInit();
		((ISupportInitialize)txtReference.Properties).EndInit();
		((ISupportInitialize)cmbPaymentType.Properties).EndInit();
		panelHeader.ResumeLayout(false);
		((ISupportInitialize)txtCurrency.Properties).EndInit();
		((ISupportInitialize)lookupCashAccount.Properties).EndInit();
		panelInfo.ResumeLayout(false);
		ResumeLayout(false);
	}
}
