/*
 * Lets a user build, save and remove a document that allots amounts against a customer's open
 * items, shown as editable lines in a DevExpress grid backed by the in-memory itemsTable.
 * EntryForm_Load resets the form and then shows a placeholder code or loads a stored document.
 * editMode (New, Edit, Saved, Closed) decides, through ApplyEditMode and SetReadOnly, which
 * buttons and editors are live, and MarkEdited moves Saved back to Edit on any change. Grid and
 * header edits flow into RecalculateTotals, which fills the total boxes and availableTotal.
 * SaveDocument and DeleteDocument validate, then queue the header, line rows and every PostEntry,
 * PostMovement, PostSettlement and payment call into one BatchWriter and run it with a single
 * Execute, while currentCode, savedTotal and paymentChanged carry the stored state between these
 * steps.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

public sealed class EntryForm2 : XtraForm
{
	/// <summary>
	/// Runs the immediate queries (SetCommand, AddParameter, Fill, Count); every write goes instead
	/// through a BatchWriter built for each save or delete.
	/// </summary>
	private DataAccess dataAccess;

	private ComboBinder comboBinder;

	private DefaultOptions defaultOptions;

	/// <summary>
	/// Scoped to documentType. ReadValue supplies the next code in AssignNewCode, WriteValue
	/// receives the typed code after a discard or delete, and BuildDeleteQuery is queued when a
	/// save writes a code different from currentCode.
	/// </summary>
	private CodeTracker codeTracker;

	private PriceCalculator priceCalculator;

	private DocumentValidator documentValidator;

	/// <summary>
	/// Backs the items grid; each grid column binds by FieldName to one of its columns.
	/// CreateItemsTable replaces the whole object, so the grid's DataSource has to be set again
	/// afterwards, as LoadItems and LoadOutstandingItems do.
	/// </summary>
	private DataTable itemsTable;

	/// <summary>
	/// Running counter appended to generated line ids in LoadOutstandingItems, so two lines for the
	/// same branch and source code stay distinct; CreateItemsTable, LoadOutstandingItems and
	/// FillAllRemaining reset it to 0.
	/// </summary>
	private int rowCounter;

	/// <summary>
	/// False until the Shown event. CustomerEdit_EditValueChanged reloads lines only when it is
	/// true, because during the first Load ResetForm changes customerEdit before CreateItemsTable
	/// has created itemsTable.
	/// </summary>
	private bool isShown;

	/// <summary>
	/// Raised by code, account, payment-type and grid edits. When it is set, a save re-runs the
	/// credit-limit check and re-posts the payment; a successful save and LoadItems clear it.
	/// </summary>
	private bool paymentChanged;

	private AccessChecker accessChecker;

	/// <summary>
	/// Table names resolved once per form: headerTable is keyed by the document code column,
	/// detailTable holds the lines, and archiveTable is only counted so that a new or renamed code
	/// cannot reuse a code found there.
	/// </summary>
	private string headerTable = StringResolver.Get(-1292880239);

	private string detailTable = StringResolver.Get(-1292880269);

	private string archiveTable = StringResolver.Get(-1292812952);

	private string documentType = string.Empty;

	/// <summary>
	/// Code the document is stored under, or the placeholder while it is new. SaveDocument compares
	/// it with the typed code to detect a rename, and updates and deletes target it; it takes the
	/// typed code only after a successful save.
	/// </summary>
	private string currentCode = string.Empty;

	private string optionValue1 = string.Empty;

	private string optionValue2 = string.Empty;

	/// <summary>
	/// Default account read in ResetForm; ApplyPaymentType puts it into accountEdit for any payment
	/// code other than its two named cases.
	/// </summary>
	private string cashAccount = string.Empty;

	/// <summary>
	/// Second account of the closing PostEntry call. It starts from the default options, is
	/// replaced by the stored value in LoadDocument, and can be changed through
	/// ExpenseAccountButton_Click.
	/// </summary>
	private string offsetAccount = string.Empty;

	/// <summary>
	/// Converted totals split by line type in RecalculateTotals: lines whose type equals the
	/// resolved type string go to excludedTotal, all others to regularTotal.
	/// </summary>
	private decimal regularTotal;

	private decimal excludedTotal;

	/// <summary>
	/// Total as last loaded from the header row, or 0 for a new document. It is the base of the
	/// credit-limit difference and of the unchanged-total rule in the Edit branch of SaveDocument.
	/// </summary>
	private decimal savedTotal;

	/// <summary>
	/// Sum of the remaining column, set by RecalculateTotals; the distribute and fill-all actions
	/// in RunHintAction refuse to run while it is zero or less.
	/// </summary>
	private decimal availableTotal;

	/// <summary>
	/// New goes to Saved after a successful insert (or to Edit on result -2), Saved goes to Edit on
	/// any change through MarkEdited, and Edit goes to Saved after an update. A discard or delete
	/// leads to Closed, as does a stored document that has vanished. ApplyEditMode must follow each
	/// change to bring buttons and editors in line.
	/// </summary>
	private DataHelper.EditMode editMode;

	/// <summary>
	/// Created with the form; InitFillMenu attaches both to the form and fills fillMenu with the
	/// three fill actions.
	/// </summary>
	private BarManager barManager = new BarManager();

	private PopupMenu fillMenu = new PopupMenu();

	private GridHelper gridHelper;

	/// <summary>
	/// Set by any grid cell change; ItemsGrid_Leave recomputes totals once when it is set and then
	/// clears it.
	/// </summary>
	private bool gridChanged;

	/// <summary>
	/// Public, and filled as an out value by the Add and Delete permission checks. When non-empty
	/// it is written to the header on save, and it is always passed to the audit log.
	/// </summary>
	public string ApprovalCode = string.Empty;

	private System.ComponentModel.IContainer components;

	private PanelControl buttonPanel;

	private System.Windows.Forms.Panel closePanel;

	private SimpleButton deleteButton;

	private SimpleButton closeButton;

	private SimpleButton saveButton;

	private GridControl itemsGrid;

	private GridView itemsView;

	private GridView lookupView1;

	private GridView lookupView2;

	private DevExpress.XtraEditors.DateEdit dateEdit;

	private DevExpress.XtraEditors.TextEdit codeEdit;

	private DevExpress.XtraEditors.TextEdit clockEdit;

	private DevExpress.XtraEditors.TextEdit userEdit;

	private DevExpress.XtraEditors.TextEdit totalEdit;

	private LabelControl totalLabel;

	private DevExpress.XtraGrid.Columns.GridColumn productCodeColumn;

	private DevExpress.XtraGrid.Columns.GridColumn quantityColumn;

	private DevExpress.XtraGrid.Columns.GridColumn consumedColumn;

	private DevExpress.XtraGrid.Columns.GridColumn remainingColumn;

	private SimpleButton pickCustomerButton;

	private SimpleButton printButton;

	private SimpleButton newButton;

	private DevExpress.XtraEditors.MemoEdit noteEdit;

	private SimpleButton removeRowButton;

	private DevExpress.XtraGrid.Columns.GridColumn idColumn;

	private DevExpress.XtraGrid.Columns.GridColumn statusColumn;

	private System.Windows.Forms.Timer clockTimer;

	private DevExpress.XtraEditors.TextEdit rateEdit;

	private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit consumedEditor;

	private DevExpress.XtraEditors.TextEdit branchEdit;

	private DevExpress.XtraEditors.LookUpEdit customerEdit;

	private System.Windows.Forms.Panel bottomPanel;

	private System.Windows.Forms.Panel totalsPanel;

	private System.Windows.Forms.Panel headerPanel;

	private System.Windows.Forms.Panel infoPanel;

	private LabelControl codeLabel;

	private LabelControl customerLabel;

	private LabelControl dateLabel;

	private LabelControl rateLabel;

	private LabelControl currencyLabel;

	private LabelControl userLabel;

	private LabelControl clockLabel;

	private LabelControl noteLabel;

	private DevExpress.XtraGrid.Columns.GridColumn amountColumn;

	private DevExpress.XtraGrid.Columns.GridColumn dateColumn;

	private DevExpress.XtraGrid.Columns.GridColumn dueDateColumn;

	private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit amountEditor;

	private DevExpress.XtraGrid.Columns.GridColumn currencyColumn;

	private DevExpress.XtraEditors.LookUpEdit accountEdit;

	private LabelControl accountLabel;

	private DevExpress.XtraEditors.TextEdit currencyEdit;

	private DevExpress.XtraEditors.ComboBoxEdit paymentTypeEdit;

	private LabelControl paymentTypeLabel;

	private LabelControl referenceLabel;

	private DevExpress.XtraEditors.TextEdit referenceEdit;

	private DevExpress.XtraGrid.Columns.GridColumn rateColumn;

	private LabelControl settleLabel;

	private DevExpress.XtraEditors.CheckEdit settleCheck;

	private LabelControl branchLabel;

	private SimpleButton expenseAccountButton;

	private DevExpress.XtraEditors.TextEdit consumedTotalEdit;

	private LabelControl consumedTotalLabel;

	private DevExpress.XtraGrid.Columns.GridColumn accountColumn;

	private DevExpress.XtraEditors.DropDownButton fillButton;

	private DevExpress.XtraGrid.Columns.GridColumn fillColumn;

	private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit fillLink;

	private DevExpress.XtraGrid.Columns.GridColumn originalAmountColumn;

	private DevExpress.XtraGrid.Columns.GridColumn originalConsumedColumn;

	/// <summary>
	/// Opens an empty form for a new document of the given type. The helpers are built before
	/// ApplyEditMode, because SetReadOnly, which it calls, uses accessChecker.
	/// </summary>
	public EntryForm2(string documentType)
	{
		InitializeComponent();
		this.documentType = documentType;
		editMode = DataHelper.EditMode.New;
		dataAccess = new DataAccess(AppContext.CurrentUser);
		priceCalculator = new PriceCalculator(AppContext.CurrentUser);
		codeTracker = new CodeTracker(this.documentType);
		comboBinder = new ComboBinder(AppContext.CurrentUser);
		defaultOptions = new DefaultOptions();
		documentValidator = new DocumentValidator();
		accessChecker = new AccessChecker();
		ApplyEditMode();
		currentCode = string.Empty;
		isShown = false;
	}

	/// <summary>
	/// Opens the stored document with the given code; the load itself waits for EntryForm_Load,
	/// which reads currentCode.
	/// </summary>
	public EntryForm2(string code, string documentType)
	{
		InitializeComponent();
		this.documentType = documentType;
		editMode = DataHelper.EditMode.Edit;
		dataAccess = new DataAccess(AppContext.CurrentUser);
		priceCalculator = new PriceCalculator(AppContext.CurrentUser);
		codeTracker = new CodeTracker(this.documentType);
		comboBinder = new ComboBinder(AppContext.CurrentUser);
		defaultOptions = new DefaultOptions();
		documentValidator = new DocumentValidator();
		accessChecker = new AccessChecker();
		ApplyEditMode();
		currentCode = code;
		isShown = false;
	}

	/// <summary>
	/// Runs ResetForm first, so lookups, defaults and an empty itemsTable exist, then either shows
	/// the placeholder code or loads the stored document over them.
	/// </summary>
	private void EntryForm_Load(object sender, EventArgs e)
	{
		ResetForm();
		if (editMode == DataHelper.EditMode.New)
		{
			SetAutoCode();
		}
		else if (editMode == DataHelper.EditMode.Edit)
		{
			LoadDocument(currentCode);
		}
		// Single-currency setups hide the currency and rate editors and grid columns; their values
		// are still read, used in totals and saved.
		if (!AppSettings.MultiCurrency)
		{
			currencyEdit.Visible = false;
			rateEdit.Visible = false;
			currencyLabel.Visible = false;
			rateLabel.Visible = false;
			currencyColumn.Visible = false;
			rateColumn.Visible = false;
		}
		DataHelper.ApplyStyle(buttonPanel);
		DataHelper.ApplyStyle(newButton);
		DataHelper.ApplyStyle(saveButton);
		DataHelper.ApplyStyle(deleteButton);
		DataHelper.ApplyStyle(printButton);
		DataHelper.ApplyStyle(closeButton);
		DataHelper.ApplyStyle(fillButton);
		DataHelper.ApplyGridStyle(itemsView);
		DataHelper.ApplyColumnStyle(productCodeColumn);
		DataHelper.ApplyColumnStyle(dateColumn);
		DataHelper.ApplyColumnStyle(dueDateColumn);
		DataHelper.ApplyColumnStyle(currencyColumn);
		DataHelper.ApplyColumnStyle(rateColumn);
		DataHelper.ApplyColumnStyle(quantityColumn);
		DataHelper.ApplyColumnStyle(consumedColumn);
		DataHelper.ApplyColumnStyle(remainingColumn);
		DataHelper.ApplyColumnStyle(amountColumn);
	}

	/// <summary>
	/// Rebuilds the grid's backing table from scratch. The six columns added without a type hold
	/// strings (line id, status, code, type, currency, account), the two dates are DateTime and the
	/// other seven are decimal. Grid column FieldNames must match these names exactly for the grid
	/// to show them.
	/// </summary>
	private void CreateItemsTable()
	{
		itemsTable = null;
		itemsTable = new DataTable(StringResolver.Get(-1292789348));
		itemsTable.Columns.Add(StringResolver.Get(-1292813052));
		itemsTable.Columns.Add(StringResolver.Get(-1292789343));
		itemsTable.Columns.Add(StringResolver.Get(-1292165235));
		itemsTable.Columns.Add(StringResolver.Get(-1292819850));
		itemsTable.Columns.Add(StringResolver.Get(-1292807496), typeof(DateTime));
		itemsTable.Columns.Add(StringResolver.Get(-1292203675), typeof(DateTime));
		itemsTable.Columns.Add(StringResolver.Get(-1292812728));
		itemsTable.Columns.Add(StringResolver.Get(-1292773389));
		itemsTable.Columns.Add(StringResolver.Get(-1292183216), typeof(decimal));
		itemsTable.Columns.Add(StringResolver.Get(-1292511963), typeof(decimal));
		itemsTable.Columns.Add(StringResolver.Get(-1292511947), typeof(decimal));
		itemsTable.Columns.Add(StringResolver.Get(-1292183198), typeof(decimal));
		itemsTable.Columns.Add(StringResolver.Get(-1292512573), typeof(decimal));
		itemsTable.Columns.Add(StringResolver.Get(-1292165194), typeof(decimal));
		itemsTable.Columns.Add(StringResolver.Get(-1292165222), typeof(decimal));
		// Line-id numbering restarts with each new table.
		rowCounter = 0;
	}

	/// <summary>
	/// Maps editMode to button states, caption and edit lock. In New the delete button acts as a
	/// discard (refresh image and its own text), Saved differs from Edit only in disabling save,
	/// and Closed clears the form through ResetForm and locks every editor until New is pressed.
	/// </summary>
	private void ApplyEditMode()
	{
		switch (editMode)
		{
		case DataHelper.EditMode.New:
			newButton.Enabled = false;
			printButton.Enabled = false;
			deleteButton.Enabled = true;
			saveButton.Enabled = true;
			deleteButton.Image = iResLib.Properties.Resources.refresh_16;
			DataHelper.SetFormCaption(this, 1, StringResolver.Get(-1292178423), StringResolver.Get(-1292233364), string.Empty);
			deleteButton.Text = StringResolver.Get(-1292816689);
			SetReadOnly(false);
			return;
		case DataHelper.EditMode.Edit:
			newButton.Enabled = true;
			printButton.Enabled = true;
			deleteButton.Enabled = true;
			saveButton.Enabled = true;
			deleteButton.Image = iResLib.Properties.Resources.delete;
			DataHelper.SetFormCaption(this, 2, StringResolver.Get(-1292178400), StringResolver.Get(-1292233364), currentCode);
			deleteButton.Text = StringResolver.Get(-1292824910);
			SetReadOnly(false);
			return;
		case DataHelper.EditMode.Saved:
			newButton.Enabled = true;
			printButton.Enabled = true;
			deleteButton.Enabled = true;
			saveButton.Enabled = false;
			deleteButton.Image = iResLib.Properties.Resources.delete;
			DataHelper.SetFormCaption(this, 2, StringResolver.Get(-1292178400), StringResolver.Get(-1292233364), currentCode);
			deleteButton.Text = StringResolver.Get(-1292824910);
			SetReadOnly(false);
			return;
		case DataHelper.EditMode.Closed:
			newButton.Enabled = true;
			printButton.Enabled = false;
			deleteButton.Enabled = false;
			saveButton.Enabled = false;
			deleteButton.Image = iResLib.Properties.Resources.refresh_16;
			DataHelper.SetFormCaption(this, 1, StringResolver.Get(-1292183054), StringResolver.Get(-1292233364), string.Empty);
			ResetForm();
			deleteButton.Text = StringResolver.Get(-1292816689);
			SetReadOnly(true);
			DataHelper.ShowStatus(Messages.DocumentLocked);
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Puts every editor back to a blank new-document state and reloads defaults, lookups and
	/// formats. It does not change editMode, so callers set the mode before or after as they need.
	/// </summary>
	private void ResetForm()
	{
		optionValue1 = defaultOptions.GetOption(StringResolver.Get(-1292810600));
		optionValue2 = defaultOptions.GetOption(StringResolver.Get(-1292811139));
		cashAccount = defaultOptions.GetOption(StringResolver.Get(-1292810250));
		offsetAccount = defaultOptions.GetOption(StringResolver.Get(-1292810774));
		codeEdit.Text = string.Empty;
		branchEdit.EditValue = AppSettings.BranchCode;
		// When the user may not change the date, the server date is used instead of the local
		// clock; the read-only flag is whatever the last SetReadOnly call left.
		if (!dateEdit.Properties.ReadOnly)
		{
			dateEdit.EditValue = DateTime.Now;
		}
		else
		{
			dateEdit.EditValue = priceCalculator.GetServerDate();
		}
		referenceEdit.EditValue = string.Empty;
		// Clearing the customer runs CustomerEdit_EditValueChanged; after Shown this empties the
		// current grid through LoadOutstandingItems, before Shown it does not.
		customerEdit.EditValue = string.Empty;
		currencyEdit.Text = string.Empty;
		rateEdit.EditValue = 0m;
		noteEdit.Text = string.Empty;
		itemsGrid.DataSource = null;
		// Shows AccessChecker.AccessLevel2 in the user box; SaveDocument writes this box's value
		// to the header.
		userEdit.EditValue = AccessChecker.AccessLevel2;
		totalEdit.EditValue = 0m;
		settleCheck.Checked = false;
		paymentTypeEdit.Enabled = true;
		savedTotal = default(decimal);
		DataHelper.ShowStatus(Messages.Ready);
		Messages.FillPaymentTypes(paymentTypeEdit, StringResolver.Get(-1292522082));
		comboBinder.BindLookup(customerEdit, StringResolver.Get(-1292802192));
		// Server and Default modes bind the accounts without a filter; other modes bind with a
		// resolved filter and a different last flag. AccountEdit_Enter repeats this binding on
		// each focus.
		if (AppSettings.Mode == AppSettings.AccessMode.Server || AppSettings.Mode == AppSettings.AccessMode.Default)
		{
			defaultOptions.BindAccounts(accountEdit, string.Empty, true, false);
		}
		else
		{
			defaultOptions.BindAccounts(accountEdit, StringResolver.Get(-1292815893), true, true);
		}
		accountEdit.EditValue = string.Empty;
		// A fresh empty table is created here but not bound: the grid keeps DataSource null until
		// lines are loaded, and RecalculateTotals returns early on a null source.
		CreateItemsTable();
		// Whatever was set earlier, the blank form ends with settle checked and both total boxes
		// display-only.
		settleCheck.Checked = true;
		consumedTotalEdit.Enabled = false;
		totalEdit.Enabled = false;
		DataHelper.FormatRateEdit(rateEdit);
		DataHelper.FormatAmountEdit(consumedTotalEdit, true);
		DataHelper.FormatAmountEdit(totalEdit, true);
		DataHelper.FormatAmountEditor(consumedEditor);
		DataHelper.FormatAmountEditor(amountEditor);
		DataHelper.FormatAmountColumn(quantityColumn);
		DataHelper.FormatAmountColumn(consumedColumn);
		DataHelper.FormatAmountColumn(remainingColumn);
		DataHelper.FormatAmountColumn(amountColumn);
		DataHelper.FormatRateColumn(rateColumn);
		// New documents display date with time, all other modes the date only.
		if (editMode == DataHelper.EditMode.New)
		{
			DataHelper.FormatDateTimeEdit(dateEdit);
		}
		else
		{
			DataHelper.FormatDateEdit(dateEdit);
		}
		gridChanged = false;
	}

	/// <summary>
	/// Applies the edit lock. Code and date each have their own permission test, and when HasAccess
	/// returns true for that level the editor stays read-only whatever readOnly says. Later steps
	/// override earlier ones, so order matters: the expense button is set up to four times and the
	/// last applicable rule wins.
	/// </summary>
	private void SetReadOnly(bool readOnly)
	{
		if (accessChecker.HasAccess(StringResolver.Get(-1292178376), AccessChecker.AccessLevel.EditCode, true))
		{
			codeEdit.Properties.ReadOnly = true;
		}
		else
		{
			codeEdit.Properties.ReadOnly = readOnly;
		}
		if (accessChecker.HasAccess(StringResolver.Get(-1292178376), AccessChecker.AccessLevel.EditDate, true))
		{
			dateEdit.Properties.ReadOnly = true;
		}
		else
		{
			dateEdit.Properties.ReadOnly = readOnly;
		}
		customerEdit.Properties.ReadOnly = readOnly;
		accountEdit.Properties.ReadOnly = readOnly;
		rateEdit.Properties.ReadOnly = readOnly;
		// The total is always computed, never typed.
		totalEdit.Properties.ReadOnly = true;
		noteEdit.Properties.ReadOnly = readOnly;
		removeRowButton.Enabled = !readOnly;
		pickCustomerButton.Enabled = !readOnly;
		// The currency always follows the chosen account, through AccountEdit_EditValueChanged.
		currencyEdit.Enabled = false;
		expenseAccountButton.Enabled = !readOnly;
		if (accessChecker.HasAccess(StringResolver.Get(-1292202598), AccessChecker.AccessLevel.Access, false))
		{
			expenseAccountButton.Enabled = false;
		}
		else
		{
			expenseAccountButton.Enabled = !readOnly;
		}
		// Once a document is stored, customer and payment type are locked; a customer change would
		// replace all lines through CustomerEdit_EditValueChanged.
		if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Saved)
		{
			customerEdit.Properties.ReadOnly = true;
			pickCustomerButton.Enabled = false;
			paymentTypeEdit.Enabled = false;
		}
		if (AppSettings.Mode == AppSettings.AccessMode.Terminal || AppSettings.Mode == AppSettings.AccessMode.Client)
		{
			expenseAccountButton.Enabled = false;
			expenseAccountButton.Visible = false;
		}
		// Fill tools exist only while a document is new; RunHintAction also checks for New before
		// changing lines.
		if (editMode == DataHelper.EditMode.New)
		{
			fillButton.Enabled = true;
			fillColumn.Visible = true;
		}
		else
		{
			fillButton.Enabled = false;
			fillColumn.Visible = false;
		}
	}

	/// <summary>
	/// Any change to a Saved document re-enables saving by moving it to Edit; in the other modes it
	/// does nothing. LoadDocument's own field assignments pass through here too, and it sets Saved
	/// after them, so a fresh load ends in Saved.
	/// </summary>
	private void MarkEdited()
	{
		if (editMode == DataHelper.EditMode.Saved)
		{
			editMode = DataHelper.EditMode.Edit;
			ApplyEditMode();
		}
	}

	/// <summary>
	/// Asks every open form whose Name equals the resolved list-form name to reload. Such a form
	/// must be a RefreshableForm2, or the cast throws InvalidCastException.
	/// </summary>
	private void RefreshListForms()
	{
		for (int index = 0; index < Application.OpenForms.Count; index++)
		{
			Form form = Application.OpenForms[index];
			if (form.Name.Equals(StringResolver.Get(-1292177964)))
			{
				((RefreshableForm2)(object)form).RefreshData();
			}
		}
	}

	/// <summary>
	/// Replaces the placeholder with the next code from codeTracker and makes it currentCode; the
	/// save then writes under that code.
	/// </summary>
	private void AssignNewCode()
	{
		codeEdit.Text = codeTracker.ReadValue();
		currentCode = codeEdit.Text;
	}

	/// <summary>
	/// Shows the placeholder code for a new document, and currentCode holds it as well until a save
	/// replaces it.
	/// </summary>
	private void SetAutoCode()
	{
		codeEdit.Text = StringResolver.Get(-1292802568);
		currentCode = codeEdit.Text;
	}

	/// <summary>
	/// Recomputes totalEdit, consumedTotalEdit and the three total fields from the bound table.
	/// Each amount is converted by its row currency's rate over the header rate: amount 100 with
	/// row rate 3 and header rate 1.5 adds 200. Consumed and remaining are summed as stored, with
	/// no conversion.
	/// </summary>
	private void RecalculateTotals()
	{
		DataTable items = (DataTable)itemsGrid.DataSource;
		decimal total = 0m;
		decimal consumedTotal = 0m;
		decimal remainingTotal = 0m;
		regularTotal = 0m;
		excludedTotal = 0m;
		availableTotal = 0m;
		decimal rate = Convert.ToDecimal(rateEdit.EditValue);
		// A zero or negative header rate would divide by zero or flip signs, so 1 is used in its
		// place.
		if (rate <= 0m)
		{
			rate = 1m;
		}
		// With nothing bound, the split totals stay at zero, but the two total boxes keep their
		// last values and MarkEdited is not reached.
		if (items == null)
		{
			return;
		}
		foreach (DataRow row in items.Rows)
		{
			string docType = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
			string currency = DataHelper.ToText(row[StringResolver.Get(-1292812728)]);
			decimal rowRate = comboBinder.GetRate(currency);
			decimal amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292512573)]);
			decimal consumed = DataHelper.ToDecimal(row[StringResolver.Get(-1292511947)]);
			decimal remaining = DataHelper.ToDecimal(row[StringResolver.Get(-1292183198)]);
			total += amount * rowRate / rate;
			consumedTotal += consumed;
			remainingTotal += remaining;
			// The type column decides which side of the split each line's converted amount goes
			// to.
			if (!docType.Equals(StringResolver.Get(-1292813812)))
			{
				regularTotal += amount * rowRate / rate;
			}
			else
			{
				excludedTotal += amount * rowRate / rate;
			}
		}
		availableTotal = remainingTotal;
		totalEdit.EditValue = total;
		consumedTotalEdit.EditValue = consumedTotal;
		// Because this comes last, any recalculation of a Saved document, including one caused by
		// a rate or account change, moves it to Edit.
		MarkEdited();
	}

	/// <summary>
	/// Validates the form, then builds one BatchWriter holding the header, the line rows and every
	/// posting, and runs it with a single Execute. New documents are inserted. In Edit the header
	/// is updated, stored lines missing from the grid are reversed and deleted, and the rest are
	/// updated, inserted or re-pointed by their status. In Saved or Closed mode nothing is written
	/// after the checks.
	/// </summary>
	private void SaveDocument()
	{
		string denied;
		// Only a change to an existing document needs the Edit permission at this point.
		if (editMode == DataHelper.EditMode.Edit && !accessChecker.HasAccess(StringResolver.Get(-1292178376), AccessChecker.AccessLevel.Edit, true, out denied))
		{
			return;
		}
		// A failed lock check on the header table for this document type stops the save before any
		// input is checked.
		AccessChecker2 lockChecker = new AccessChecker2(AppContext.CurrentUser, true);
		if (!lockChecker.CheckLock(headerTable, StringResolver.Get(-1292817311), StringResolver.Get(-1292806155), documentType))
		{
			return;
		}
		string message = string.Empty;
		string error = string.Empty;
		int result = -1;
		decimal amount = 0m;
		decimal consumed = 0m;
		string productCode = string.Empty;
		string itemType = string.Empty;
		// paymentType keeps the displayed text for comparisons and postings; the header stores
		// Messages.ToPaymentCode of the edit value instead.
		string paymentType = Convert.ToString(paymentTypeEdit.Text);
		string code = codeEdit.Text.Trim();
		// The date must fall in a period that CheckPeriod accepts; on failure this method returns
		// without a message of its own.
		if (!Messages.CheckPeriod(dateEdit.DateTime, true, out error))
		{
			return;
		}
		if (codeEdit.Text.Trim().Equals(string.Empty))
		{
			message = StringResolver.Get(-1292802673);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			codeEdit.Focus();
			// Writes back the trimmed text, so a code made only of spaces ends up shown as empty.
			codeEdit.EditValue = code;
			return;
		}
		if (dateEdit.EditValue == null)
		{
			message = StringResolver.Get(-1292802648);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			dateEdit.Focus();
			return;
		}
		if (customerEdit.Text.Trim().Equals(string.Empty))
		{
			message = StringResolver.Get(-1292202667);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			customerEdit.Focus();
			return;
		}
		// The account needs both a value and a displayed text; the second failure puts focus on
		// currencyEdit.
		if (accountEdit.EditValue.ToString().Equals(string.Empty))
		{
			message = StringResolver.Get(-1292782391);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			accountEdit.Focus();
			return;
		}
		if (accountEdit.Text.Trim().Equals(string.Empty))
		{
			message = StringResolver.Get(-1292803440);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			currencyEdit.Focus();
			return;
		}
		// No bound table and an empty table get the same message.
		DataTable items = (DataTable)itemsGrid.DataSource;
		if (items == null)
		{
			message = StringResolver.Get(-1292183272);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		if (items.Rows.Count == 0)
		{
			message = StringResolver.Get(-1292183272);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		// A zero or negative total is allowed only after the user confirms, and No is the default
		// button.
		if (Convert.ToDecimal(totalEdit.EditValue) <= 0m)
		{
			message = StringResolver.Get(-1292187968);
			if (MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
			{
				return;
			}
		}
		// For the payment type matching the resolved value, only the change in total is checked
		// against the credit limit. With savedTotal 500 and a new total of 650, 150 is checked; a
		// new document has savedTotal 0, so its whole total is checked.
		if (paymentChanged.Equals(true) && paymentTypeEdit.Text.Equals(StringResolver.Get(-1292423455)))
		{
			decimal difference = Convert.ToDecimal(totalEdit.EditValue) - savedTotal;
			if (!priceCalculator.CheckCreditLimit(customerEdit.EditValue.ToString(), difference, branchEdit.EditValue.ToString(), true))
			{
				return;
			}
		}
		// ValidateItems returns the offending items as text, and any non-empty result blocks the
		// save.
		string invalidItems = documentValidator.ValidateItems(items, documentType);
		if (!string.IsNullOrEmpty(invalidItems))
		{
			message = StringResolver.Get(-1292194501) + invalidItems + StringResolver.Get(-1292188019);
			MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		// date becomes the timestamp written to the header and passed to every posting; both
		// branches overwrite this default.
		DateTime date = DateTime.Now;
		int step = 0;
		DataHelper.SetProgress(10);
		if (editMode == DataHelper.EditMode.New)
		{
			// A new document keeps the picked day but takes the current clock time: day 3 picked
			// at 14:05:09 is stored as day 3, 14:05:09. With a locked date the server date is
			// used.
			if (!dateEdit.Properties.ReadOnly)
			{
				DateTime picked = dateEdit.DateTime;
				DateTime now = DateTime.Now;
				date = new DateTime(picked.Year, picked.Month, picked.Day, now.Hour, now.Minute, now.Second);
			}
			else
			{
				date = priceCalculator.GetServerDate();
			}
			// The stock check is skipped when HasAccess returns true for the resolved key;
			// otherwise any message from CheckStock stops the save.
			if (!accessChecker.HasAccess(StringResolver.Get(-1292177940), AccessChecker.AccessLevel.Access, false))
			{
				message = comboBinder.CheckStock(items, date, StringResolver.Get(-1292135539));
				if (message != string.Empty)
				{
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			// When the typed code matches the resolved marker, a real code is drawn now, just
			// before the duplicate checks run against it.
			if (codeEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582))
			{
				AssignNewCode();
				code = codeEdit.Text.Trim();
			}
			// A count of exactly 1 in the header table or in the archive means the code is taken.
			result = dataAccess.Count(headerTable, StringResolver.Get(-1292813033), code);
			if (result == 1)
			{
				message = string.Format(StringResolver.Get(-1292803575), code);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				codeEdit.Focus();
				return;
			}
			result = dataAccess.Count(archiveTable, StringResolver.Get(-1292813033), code);
			if (result == 1)
			{
				message = string.Format(StringResolver.Get(-1292803575), code);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				codeEdit.Focus();
				return;
			}
			// The header insert is the first command of the batch; everything after it is only
			// queued until Execute.
			BatchWriter batch = new BatchWriter();
			batch.Begin(BatchWriter.BatchOperation.Insert, headerTable);
			batch.SetValue(StringResolver.Get(-1292813033), code);
			batch.SetValue(StringResolver.Get(-1292803106), branchEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292807496), date);
			batch.SetValue(StringResolver.Get(-1292819850), documentType);
			batch.SetValue(StringResolver.Get(-1292803160), customerEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292812728), currencyEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292803073), rateEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292188073), totalEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292188060), accountEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292511510), consumedTotalEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292511541), offsetAccount);
			batch.SetValue(StringResolver.Get(-1292188044), Messages.ToPaymentCode(paymentTypeEdit.EditValue.ToString()));
			batch.SetValue(StringResolver.Get(-1292883765), referenceEdit.Text);
			batch.SetValue(StringResolver.Get(-1292807592), noteEdit.EditValue.ToString());
			// The creating user comes from userEdit and AppSettings.UserId, with the current time
			// as the stamp.
			batch.SetValue(StringResolver.Get(-1292803177), userEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292820357), DateTime.Now);
			batch.SetValue(StringResolver.Get(-1292803173), AppSettings.UserId);
			batch.SetValue(StringResolver.Get(-1292511610), settleCheck.Checked);
			// An approval code from the permission checks is stored only when one exists.
			if (!string.IsNullOrEmpty(ApprovalCode))
			{
				batch.SetValue(StringResolver.Get(-1292803254), ApprovalCode);
			}
			batch.EndCommand();
			DataHelper.SetProgress(20);
			// entryNo is passed by reference to every PostEntry call of this save, so line entries
			// and the closing entry share one sequence variable.
			int entryNo = 0;
			foreach (DataRow row in items.Rows)
			{
				amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292512573)]);
				consumed = DataHelper.ToDecimal(row[StringResolver.Get(-1292511947)]);
				productCode = DataHelper.ToText(row[StringResolver.Get(-1292165235)]);
				itemType = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
				// Stored line ids are the document code followed by the grid id: code D1 and grid
				// id G5 give D1G5.
				string lineId = code + DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
				// Lines with neither an amount nor a consumed value are dropped entirely: no row,
				// no entry, no movement.
				if (amount > 0m || consumed > 0m)
				{
					batch.Begin(BatchWriter.BatchOperation.Insert, detailTable);
					batch.SetValue(StringResolver.Get(-1292813052), lineId);
					batch.SetValue(StringResolver.Get(-1292813033), code);
					batch.SetValue(StringResolver.Get(-1292165235), productCode);
					batch.SetValue(StringResolver.Get(-1292819850), itemType);
					batch.SetValue(StringResolver.Get(-1292812728), DataHelper.ToText(row[StringResolver.Get(-1292812728)]));
					batch.SetValue(StringResolver.Get(-1292183216), DataHelper.ToDecimal(row[StringResolver.Get(-1292183216)]));
					batch.SetValue(StringResolver.Get(-1292511963), DataHelper.ToDecimal(row[StringResolver.Get(-1292511963)]));
					batch.SetValue(StringResolver.Get(-1292511947), consumed);
					batch.SetValue(StringResolver.Get(-1292183198), DataHelper.ToDecimal(row[StringResolver.Get(-1292183198)]));
					batch.SetValue(StringResolver.Get(-1292512573), amount);
					batch.SetValue(StringResolver.Get(-1292820357), DateTime.Now);
					batch.EndCommand();
					// Each written line gets its own entry against the line's account, with a memo
					// made of the resolved prefix, the line's code, a separator and the note.
					string account = DataHelper.ToText(row[StringResolver.Get(-1292773389)]);
					string memo = StringResolver.Get(-1292512490) + productCode + StringResolver.Get(-1292822653) + noteEdit.Text;
					defaultOptions.PostEntry(code, date, account, consumed, amount, memo, Convert.ToString(branchEdit.EditValue), DefaultOptions.EntryKind, StringResolver.Get(-1292826724), paymentType, ref batch, ref entryNo);
					// PostMovement is queued for every written line, PostSettlement only while
					// settle is checked.
					documentValidator.PostMovement(productCode, itemType, consumed, amount, ref batch);
					if (settleCheck.Checked)
					{
						documentValidator.PostSettlement(productCode, itemType, consumed, amount, ref batch);
					}
					step++;
					DataHelper.UpdateProgress(items.Rows.Count, step, 20, 80);
				}
			}
			// The closing entry uses the other PostEntry overload, with the header account,
			// offsetAccount and the two header totals.
			defaultOptions.PostEntry(code, date, accountEdit.EditValue.ToString(), offsetAccount, Convert.ToDecimal(totalEdit.EditValue), Convert.ToDecimal(consumedTotalEdit.EditValue), noteEdit.Text, Convert.ToString(branchEdit.EditValue), DefaultOptions.EntryKind, StringResolver.Get(-1292826724), paymentType, ref batch, ref entryNo);
			// When the written code differs from currentCode (the placeholder replaced by
			// AssignNewCode, or a typed code), codeTracker queues its own statement with both
			// codes.
			if (!currentCode.Equals(code))
			{
				codeTracker.BuildDeleteQuery(currentCode, code, ref batch);
			}
			// A payment is posted only when payment details changed, the type matches the resolved
			// value and the total is non-zero.
			if (paymentChanged.Equals(true))
			{
				if (paymentTypeEdit.Text.Equals(StringResolver.Get(-1292423455)) && Convert.ToDecimal(totalEdit.EditValue) != 0m)
				{
					priceCalculator.PostPayment(code, accountEdit.EditValue.ToString(), date, documentType, Convert.ToDecimal(totalEdit.EditValue), customerEdit.EditValue.ToString(), branchEdit.EditValue.ToString(), StringResolver.Get(-1292178046), ref batch);
				}
			}
			// Execute returns 0 on success and reports the failure text through error; the batch
			// is dropped either way.
			result = batch.Execute(out error);
			batch = null;
			if (result == 0)
			{
				// On success the save is audited, workflow approval is completed, and the document
				// is reloaded from the database so the form shows what was stored.
				AuditLog.Write(AuditLog.AuditAction.Document, documentType, StringResolver.Get(-1292178039), string.Empty, code, AuditLog.AuditSource.Insert, AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetLocalAddress(), AppSettings.BranchCode, DateTime.Now, AppInfo.ComputerName, Application.ProductVersion, ApprovalCode);
				if (AppSettings.Mode == AppSettings.AccessMode.Workflow)
				{
					ConfirmDialog approval = new ConfirmDialog(AppContext.CurrentUser);
					approval.CompleteApproval(documentType, editMode, code, code);
				}
				paymentChanged = false;
				currentCode = code;
				LoadDocument(code);
				message = string.Format(StringResolver.Get(-1292803327), code);
				string warning = comboBinder.GetDateWarning(date);
				if (warning != string.Empty)
				{
					message += warning;
				}
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// Saved is set explicitly even though LoadDocument already does so, so the form
				// ends in Saved even if the reload found no row.
				editMode = DataHelper.EditMode.Saved;
				ApplyEditMode();
				RefreshListForms();
				DataHelper.ShowStatus(Messages.Saved);
				DataHelper.SetProgress(100);
				return;
			}
			// A result of -2 switches the form to Edit without ApplyEditMode, so the next save
			// takes the update branch against currentCode.
			if (result == -2)
			{
				editMode = DataHelper.EditMode.Edit;
			}
			message = string.Format(StringResolver.Get(-1292203743), code);
			DialogLauncher.ShowMessageDialog(message, error);
		}
		else if (editMode == DataHelper.EditMode.Edit)
		{
			// Edit needs workflow approval first; a Denied result stops without a message from
			// this method.
			ConfirmDialog approval = new ConfirmDialog(AppContext.CurrentUser);
			if (approval.RequestApproval(this, documentType, editMode, currentCode) == ConfirmDialog.ApprovalResult.Denied)
			{
				return;
			}
			// Unlike a new document, the date and time are taken from the editor as they are.
			DateTime picked = dateEdit.DateTime;
			date = new DateTime(picked.Year, picked.Month, picked.Day, picked.Hour, picked.Minute, picked.Second);
			if (!accessChecker.HasAccess(StringResolver.Get(-1292177940), AccessChecker.AccessLevel.Access, false))
			{
				message = comboBinder.CheckStock(items, date, StringResolver.Get(-1292135539));
				if (message != string.Empty)
				{
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			// The placeholder marker is not accepted as the code of an existing document.
			if (codeEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582))
			{
				message = string.Format(StringResolver.Get(-1292803850), code);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				codeEdit.Focus();
				return;
			}
			// The stored document must still exist under currentCode; if it has gone, the form
			// switches to Closed, which clears it.
			result = dataAccess.Count(headerTable, StringResolver.Get(-1292813033), currentCode);
			if (result == 0)
			{
				message = string.Format(StringResolver.Get(-1292803927), currentCode);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				editMode = DataHelper.EditMode.Closed;
				ApplyEditMode();
				return;
			}
			// Only a rename needs the duplicate checks, against both tables.
			if (!code.Equals(currentCode))
			{
				result = dataAccess.Count(headerTable, StringResolver.Get(-1292813033), code);
				if (result == 1)
				{
					message = string.Format(StringResolver.Get(-1292803575), code);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					codeEdit.Focus();
					return;
				}
				result = dataAccess.Count(archiveTable, StringResolver.Get(-1292813033), code);
				if (result == 1)
				{
					message = string.Format(StringResolver.Get(-1292803575), code);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					codeEdit.Focus();
					return;
				}
			}
			// For the resolved payment type with settle checked, the total may not differ from the
			// stored one: a stored 500 and a new 480 block the save.
			if (paymentType.Equals(StringResolver.Get(-1292814192)) && settleCheck.Checked && savedTotal != Convert.ToDecimal(totalEdit.EditValue))
			{
				message = StringResolver.Get(-1292188103);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			BatchWriter batch = new BatchWriter();
			// The update matches on currentCode and writes code into the key column, so a rename
			// happens in this same statement.
			batch.Begin(BatchWriter.BatchOperation.Update, headerTable);
			batch.SetValue(StringResolver.Get(-1292813033), code);
			batch.SetValue(StringResolver.Get(-1292803106), branchEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292807496), date);
			batch.SetValue(StringResolver.Get(-1292819850), documentType);
			batch.SetValue(StringResolver.Get(-1292803160), customerEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292812728), currencyEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292803073), rateEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292188073), totalEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292188060), accountEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292511510), consumedTotalEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292511541), offsetAccount);
			batch.SetValue(StringResolver.Get(-1292188044), Messages.ToPaymentCode(paymentTypeEdit.EditValue.ToString()));
			batch.SetValue(StringResolver.Get(-1292883765), referenceEdit.Text);
			batch.SetValue(StringResolver.Get(-1292807592), noteEdit.EditValue.ToString());
			// The user value goes to a different resolved column than on insert, and no user id is
			// written.
			batch.SetValue(StringResolver.Get(-1292804050), userEdit.EditValue);
			batch.SetValue(StringResolver.Get(-1292820357), DateTime.Now);
			batch.SetValue(StringResolver.Get(-1292511610), settleCheck.Checked);
			if (!string.IsNullOrEmpty(ApprovalCode))
			{
				batch.SetValue(StringResolver.Get(-1292803254), ApprovalCode);
			}
			batch.AddWhere(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), currentCode, string.Empty);
			batch.EndCommand();
			// All entries stored under currentCode are queued for deletion, and every line's entry
			// is posted again below, so unchanged lines have to be reposted too.
			defaultOptions.DeleteEntries(currentCode, ref batch);
			DataHelper.SetProgress(20);
			// Reads the stored lines now, outside the batch, so the comparison sees them as they
			// were before this save. A positive Fill result abandons the save, and nothing queued
			// so far is executed.
			dataAccess.SetCommand(StringResolver.Get(-1292178007));
			dataAccess.AddParameter(StringResolver.Get(-1292803658), currentCode);
			DataTable savedItems = null;
			if (dataAccess.Fill(detailTable, ref savedItems, true) > 0)
			{
				return;
			}
			step = 0;
			// First pass: each stored line whose id is no longer in the grid has its movement, and
			// its settlement if it was settled, reversed with negated figures, and then its row
			// deleted. Stored consumed 10 and amount 40 post -10 and -40.
			if (savedItems != null)
			{
				foreach (DataRow savedRow in savedItems.Rows)
				{
					string lineId = DataHelper.ToText(savedRow[StringResolver.Get(-1292813052)]);
					amount = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292512573)]);
					consumed = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292511947)]);
					productCode = DataHelper.ToText(savedRow[StringResolver.Get(-1292165235)]);
					itemType = DataHelper.ToText(savedRow[StringResolver.Get(-1292819850)]);
					bool wasSettled = DataHelper.ToBoolean(savedRow[StringResolver.Get(-1292511610)]);
					if (DataHelper.FindRowIndex(items, StringResolver.Get(-1292813052), lineId) == -1)
					{
						documentValidator.PostMovement(productCode, itemType, consumed * decimal.MinusOne, amount * decimal.MinusOne, ref batch);
						if (wasSettled)
						{
							documentValidator.PostSettlement(productCode, itemType, consumed * decimal.MinusOne, amount * decimal.MinusOne, ref batch);
						}
						batch.Begin(BatchWriter.BatchOperation.Delete, detailTable);
						batch.AddWhere(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineId, string.Empty);
						batch.EndCommand();
						step++;
						DataHelper.UpdateProgress(items.Rows.Count, step, 20, 20);
					}
				}
			}
			// Second pass over the grid rows, branching on the status column; the whole pass is
			// skipped when savedItems is null.
			step = 0;
			int entryNo = 0;
			if (savedItems != null)
			{
				foreach (DataRow row in items.Rows)
				{
					string lineId = DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
					// Status equal to the value that CellValueChanged and FillLink_Click write
					// after an edit: the row is updated in place and its postings adjusted.
					if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793913)))
					{
						batch.Begin(BatchWriter.BatchOperation.Update, detailTable);
						batch.SetValue(StringResolver.Get(-1292813052), DataHelper.ToText(row[StringResolver.Get(-1292813052)]));
						batch.SetValue(StringResolver.Get(-1292813033), code);
						batch.SetValue(StringResolver.Get(-1292165235), DataHelper.ToText(row[StringResolver.Get(-1292165235)]));
						batch.SetValue(StringResolver.Get(-1292819850), DataHelper.ToText(row[StringResolver.Get(-1292819850)]));
						batch.SetValue(StringResolver.Get(-1292812728), DataHelper.ToText(row[StringResolver.Get(-1292812728)]));
						batch.SetValue(StringResolver.Get(-1292183216), DataHelper.ToDecimal(row[StringResolver.Get(-1292183216)]));
						batch.SetValue(StringResolver.Get(-1292511963), DataHelper.ToDecimal(row[StringResolver.Get(-1292511963)]));
						batch.SetValue(StringResolver.Get(-1292511947), DataHelper.ToDecimal(row[StringResolver.Get(-1292511947)]));
						batch.SetValue(StringResolver.Get(-1292183198), DataHelper.ToDecimal(row[StringResolver.Get(-1292183198)]));
						batch.SetValue(StringResolver.Get(-1292512573), DataHelper.ToDecimal(row[StringResolver.Get(-1292512573)]));
						batch.SetValue(StringResolver.Get(-1292820357), DateTime.Now);
						batch.AddWhere(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineId, string.Empty);
						batch.EndCommand();
						// This branch needs a stored line with the same id, whose old figures
						// drive the adjustment below.
						DataRow savedRow = DataHelper.FindRow(savedItems, StringResolver.Get(-1292813052), lineId);
						amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292512573)]);
						consumed = DataHelper.ToDecimal(row[StringResolver.Get(-1292511947)]);
						productCode = DataHelper.ToText(row[StringResolver.Get(-1292165235)]);
						itemType = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
						string account = DataHelper.ToText(row[StringResolver.Get(-1292773389)]);
						string memo = StringResolver.Get(-1292512490) + productCode + StringResolver.Get(-1292822653) + noteEdit.Text;
						// The entry carries the full new figures, since all entries were deleted
						// above.
						defaultOptions.PostEntry(code, date, account, consumed, amount, memo, Convert.ToString(branchEdit.EditValue), DefaultOptions.EntryKind, StringResolver.Get(-1292826724), paymentType, ref batch, ref entryNo);
						decimal oldAmount = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292512573)]);
						decimal oldConsumed = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292511947)]);
						string oldProductCode = DataHelper.ToText(savedRow[StringResolver.Get(-1292165235)]);
						string oldItemType = DataHelper.ToText(savedRow[StringResolver.Get(-1292819850)]);
						bool oldSettled = DataHelper.ToBoolean(savedRow[StringResolver.Get(-1292511610)]);
						// The movement posts only the difference: old amount 40 and new 55 give
						// +15, and an unchanged consumed value gives 0.
						amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292512573)]) - oldAmount;
						consumed = DataHelper.ToDecimal(row[StringResolver.Get(-1292511947)]) - oldConsumed;
						documentValidator.PostMovement(productCode, itemType, consumed, amount, ref batch);
						// Settlement is not adjusted by difference: the old one is reversed in
						// full if the line was settled, and the new one posted in full if settle
						// is checked.
						if (oldSettled)
						{
							documentValidator.PostSettlement(oldProductCode, oldItemType, oldConsumed * decimal.MinusOne, oldAmount * decimal.MinusOne, ref batch);
						}
						if (settleCheck.Checked)
						{
							documentValidator.PostSettlement(productCode, itemType, DataHelper.ToDecimal(row[StringResolver.Get(-1292511947)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292512573)]), ref batch);
						}
					}
					else if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793909)))
					{
						// Status equal to the value the edit handlers leave in place: the line is
						// inserted under code plus grid id with full postings, skipping lines with
						// neither amount nor consumed value.
						amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292512573)]);
						consumed = DataHelper.ToDecimal(row[StringResolver.Get(-1292511947)]);
						productCode = DataHelper.ToText(row[StringResolver.Get(-1292165235)]);
						itemType = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
						string newLineId = code + DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
						if (amount > 0m || consumed > 0m)
						{
							batch.Begin(BatchWriter.BatchOperation.Insert, detailTable);
							batch.SetValue(StringResolver.Get(-1292813052), newLineId);
							batch.SetValue(StringResolver.Get(-1292813033), code);
							batch.SetValue(StringResolver.Get(-1292165235), DataHelper.ToText(row[StringResolver.Get(-1292165235)]));
							batch.SetValue(StringResolver.Get(-1292819850), DataHelper.ToText(row[StringResolver.Get(-1292819850)]));
							batch.SetValue(StringResolver.Get(-1292812728), DataHelper.ToText(row[StringResolver.Get(-1292812728)]));
							batch.SetValue(StringResolver.Get(-1292183216), DataHelper.ToDecimal(row[StringResolver.Get(-1292183216)]));
							batch.SetValue(StringResolver.Get(-1292511963), DataHelper.ToDecimal(row[StringResolver.Get(-1292511963)]));
							batch.SetValue(StringResolver.Get(-1292511947), DataHelper.ToDecimal(row[StringResolver.Get(-1292511947)]));
							batch.SetValue(StringResolver.Get(-1292183198), DataHelper.ToDecimal(row[StringResolver.Get(-1292183198)]));
							batch.SetValue(StringResolver.Get(-1292512573), DataHelper.ToDecimal(row[StringResolver.Get(-1292512573)]));
							batch.SetValue(StringResolver.Get(-1292820357), DateTime.Now);
							batch.EndCommand();
							documentValidator.PostMovement(productCode, itemType, consumed, amount, ref batch);
							if (settleCheck.Checked)
							{
								documentValidator.PostSettlement(productCode, itemType, consumed, amount, ref batch);
							}
							string account = DataHelper.ToText(row[StringResolver.Get(-1292773389)]);
							string memo = StringResolver.Get(-1292512490) + productCode + StringResolver.Get(-1292822653) + noteEdit.Text;
							defaultOptions.PostEntry(code, date, account, consumed, amount, memo, Convert.ToString(branchEdit.EditValue), DefaultOptions.EntryKind, StringResolver.Get(-1292826724), paymentType, ref batch, ref entryNo);
						}
					}
					else
					{
						// Any other status marks an unchanged line. Only its code column is
						// rewritten, which carries a rename, and its entry is reposted; its
						// settlement is reversed and reposted as in the edited case, and no
						// movement is queued.
						DataRow savedRow = DataHelper.FindRow(savedItems, StringResolver.Get(-1292813052), lineId);
						batch.Begin(BatchWriter.BatchOperation.Update, detailTable);
						batch.SetValue(StringResolver.Get(-1292813033), code);
						batch.AddWhere(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineId, string.Empty);
						batch.EndCommand();
						decimal oldAmount = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292512573)]);
						decimal oldConsumed = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292511947)]);
						string oldProductCode = DataHelper.ToText(savedRow[StringResolver.Get(-1292165235)]);
						string oldItemType = DataHelper.ToText(savedRow[StringResolver.Get(-1292819850)]);
						bool oldSettled = DataHelper.ToBoolean(savedRow[StringResolver.Get(-1292511610)]);
						amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292512573)]);
						consumed = DataHelper.ToDecimal(row[StringResolver.Get(-1292511947)]);
						productCode = DataHelper.ToText(row[StringResolver.Get(-1292165235)]);
						itemType = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
						string account = DataHelper.ToText(row[StringResolver.Get(-1292773389)]);
						string memo = StringResolver.Get(-1292512490) + productCode + StringResolver.Get(-1292822653) + noteEdit.Text;
						if (oldSettled)
						{
							documentValidator.PostSettlement(oldProductCode, oldItemType, oldConsumed * decimal.MinusOne, oldAmount * decimal.MinusOne, ref batch);
						}
						if (settleCheck.Checked)
						{
							documentValidator.PostSettlement(productCode, itemType, consumed, amount, ref batch);
						}
						defaultOptions.PostEntry(code, date, account, consumed, amount, memo, Convert.ToString(branchEdit.EditValue), DefaultOptions.EntryKind, StringResolver.Get(-1292826724), paymentType, ref batch, ref entryNo);
					}
					step++;
					DataHelper.UpdateProgress(items.Rows.Count, step, 20, 80);
				}
			}
			// Closing entry, as in the insert branch.
			defaultOptions.PostEntry(code, date, accountEdit.EditValue.ToString(), offsetAccount, Convert.ToDecimal(totalEdit.EditValue), Convert.ToDecimal(consumedTotalEdit.EditValue), noteEdit.Text, Convert.ToString(branchEdit.EditValue), DefaultOptions.EntryKind, StringResolver.Get(-1292826724), paymentType, ref batch, ref entryNo);
			// For the resolved payment type with settle checked, ReverseSettlementEntries queues
			// entries built from the rows stored under currentCode, posted under code.
			if (paymentType.Equals(StringResolver.Get(-1292814192)) && settleCheck.Checked)
			{
				ReverseSettlementEntries(code, currentCode, noteEdit.Text, ref batch);
			}
			savedItems = null;
			// Code-change bookkeeping, as in the insert branch.
			if (!currentCode.Equals(code))
			{
				codeTracker.BuildDeleteQuery(currentCode, code, ref batch);
			}
			// A changed payment is deleted under the old code and, when the type matches and the
			// total is non-zero, posted again under code.
			if (paymentChanged.Equals(true))
			{
				priceCalculator.DeletePayment(currentCode, documentType, ref batch);
				if (paymentTypeEdit.Text.Equals(StringResolver.Get(-1292423455)) && Convert.ToDecimal(totalEdit.EditValue) != 0m)
				{
					priceCalculator.PostPayment(code, accountEdit.EditValue.ToString(), date, documentType, Convert.ToDecimal(totalEdit.EditValue), customerEdit.EditValue.ToString(), branchEdit.EditValue.ToString(), StringResolver.Get(-1292178046), ref batch);
				}
			}
			result = batch.Execute(out error);
			batch = null;
			if (result == 0)
			{
				AuditLog.Write(AuditLog.AuditAction.Document, documentType, StringResolver.Get(-1292178727), string.Empty, code, AuditLog.AuditSource.Update, AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetLocalAddress(), AppSettings.BranchCode, DateTime.Now, AppInfo.ComputerName, Application.ProductVersion, ApprovalCode);
				if (AppSettings.Mode == AppSettings.AccessMode.Workflow)
				{
					// CompleteApproval receives both the new code and the old one; currentCode
					// still holds the old code until the next assignment.
					approval.CompleteApproval(documentType, editMode, code, currentCode);
				}
				paymentChanged = false;
				currentCode = code;
				LoadDocument(code);
				message = string.Format(StringResolver.Get(-1292803327), code);
				string warning = comboBinder.GetDateWarning(date);
				if (warning != string.Empty)
				{
					message += warning;
				}
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				editMode = DataHelper.EditMode.Saved;
				ApplyEditMode();
				RefreshListForms();
				DataHelper.ShowStatus(Messages.Saved);
				DataHelper.SetProgress(100);
				return;
			}
			// On failure the mode stays Edit and nothing is reloaded, so the user can try again.
			message = string.Format(StringResolver.Get(-1292203743), code);
			DialogLauncher.ShowMessageDialog(message, error);
		}
	}

	/// <summary>
	/// Reads the rows stored under oldCode and, for each whose kind column matches the resolved
	/// value, queues an entry with zero consumed and the row's amount under code. A final entry
	/// then uses the account, total, branch, date and kind left by the last row read, so only that
	/// row decides whether it is posted. entryNo starts at 0 here, separate from the caller's
	/// sequence.
	/// </summary>
	private void ReverseSettlementEntries(string code, string oldCode, string note, ref BatchWriter batch)
	{
		dataAccess.SetCommand(StringResolver.Get(-1292178693));
		dataAccess.AddParameter(StringResolver.Get(-1292888939), oldCode);
		DataTable entries = null;
		if (dataAccess.Fill(detailTable, ref entries, true) > 0)
		{
			return;
		}
		int entryNo = 0;
		DateTime entryDate = dateEdit.DateTime;
		decimal total = 0m;
		string branch = string.Empty;
		string kind = string.Empty;
		string account = string.Empty;
		foreach (DataRow row in entries.Rows)
		{
			string productCode = DataHelper.ToText(row[StringResolver.Get(-1292512409)]);
			string rowAccount = DataHelper.ToText(row[StringResolver.Get(-1292773389)]);
			string paymentType = DataHelper.ToText(row[StringResolver.Get(-1292523230)]);
			decimal amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292550093)]);
			account = DataHelper.ToText(row[StringResolver.Get(-1292523205)]);
			kind = DataHelper.ToText(row[StringResolver.Get(-1292188190)]);
			total = DataHelper.ToDecimal(row[StringResolver.Get(-1292511523)]);
			branch = DataHelper.ToText(row[StringResolver.Get(-1292883443)]);
			entryDate = DataHelper.ToDateTime(row[StringResolver.Get(-1292188156)], dateEdit.DateTime);
			string memo = StringResolver.Get(-1292512490) + productCode + StringResolver.Get(-1292822653) + note;
			if (kind.Equals(StringResolver.Get(-1292522082)))
			{
				defaultOptions.PostEntry(code, entryDate, rowAccount, 0m, amount, memo, branch, DefaultOptions.EntryKind, StringResolver.Get(-1292826724), paymentType, ref batch, ref entryNo);
			}
		}
		if (kind.Equals(StringResolver.Get(-1292522082)))
		{
			defaultOptions.PostEntry(code, entryDate, account, string.Empty, total, 0m, note, branch, DefaultOptions.EntryKind, StringResolver.Get(-1292826724), string.Empty, ref batch, ref entryNo);
		}
	}

	/// <summary>
	/// Loads the header row for code into the editors, then its lines, then marks the form Saved.
	/// If Fill reports a problem or no row comes back, form and mode are left as they were.
	/// </summary>
	private void LoadDocument(string code)
	{
		dataAccess.SetCommand(StringResolver.Get(-1292178576));
		dataAccess.AddParameter(StringResolver.Get(-1292803658), code);
		DataTable header = null;
		if (dataAccess.Fill(detailTable, ref header, true) > 0)
		{
			return;
		}
		if (header != null && header.Rows.Count > 0)
		{
			DataRow row = header.Rows[0];
			codeEdit.EditValue = DataHelper.ToText(row[StringResolver.Get(-1292813033)]);
			branchEdit.EditValue = DataHelper.ToText(row[StringResolver.Get(-1292803106)]);
			dateEdit.EditValue = DataHelper.ToDateValue(row[StringResolver.Get(-1292807496)]);
			customerEdit.EditValue = DataHelper.ToText(row[StringResolver.Get(-1292803160)]);
			currencyEdit.EditValue = DataHelper.ToText(row[StringResolver.Get(-1292812728)]);
			rateEdit.EditValue = DataHelper.ToDecimal(row[StringResolver.Get(-1292803073)]);
			totalEdit.EditValue = DataHelper.ToDecimal(row[StringResolver.Get(-1292188073)]);
			// savedTotal keeps the stored total for the credit-limit and unchanged-total checks in
			// SaveDocument.
			savedTotal = DataHelper.ToDecimal(row[StringResolver.Get(-1292188073)]);
			// Payment type is set before settleCheck and accountEdit, so the stored values of
			// those two are what remains even if the payment-type handler runs ApplyPaymentType.
			paymentTypeEdit.EditValue = Messages.ToPaymentName(DataHelper.ToText(row[StringResolver.Get(-1292188044)]));
			referenceEdit.EditValue = DataHelper.ToText(row[StringResolver.Get(-1292883765)]);
			noteEdit.EditValue = DataHelper.ToText(row[StringResolver.Get(-1292807592)]);
			settleCheck.Checked = DataHelper.ToBoolean(row[StringResolver.Get(-1292511610)]);
			// When the value changes, this assignment runs AccountEdit_EditValueChanged, which
			// derives currencyEdit and rateEdit again from the account and raises paymentChanged.
			accountEdit.EditValue = DataHelper.ToText(row[StringResolver.Get(-1292188060)]);
			offsetAccount = DataHelper.ToText(row[StringResolver.Get(-1292511541)]);
			currentCode = code;
			// Lines load after the header fields, and LoadItems ends by clearing the
			// paymentChanged raised by the assignments above.
			LoadItems(code, false);
			editMode = DataHelper.EditMode.Saved;
			ApplyEditMode();
		}
	}

	/// <summary>
	/// Replaces itemsTable with the stored lines of code and binds it. With resetAmounts false,
	/// each line keeps its amount, also copied into the original-amount column, and gets the status
	/// the save treats as unchanged. With true, amounts are zeroed and the status is the edited
	/// one, so a save would update every line.
	/// </summary>
	private void LoadItems(string code, bool resetAmounts)
	{
		// The query text is joined from resolved parts in this fixed order; one part appears
		// twice.
		string sql = StringResolver.Get(-1292178629);
		sql += StringResolver.Get(-1292179288);
		sql += StringResolver.Get(-1292179410);
		sql += StringResolver.Get(-1292178945);
		sql += StringResolver.Get(-1292372499);
		sql += StringResolver.Get(-1292179020);
		sql += StringResolver.Get(-1292179288);
		sql += StringResolver.Get(-1292179153);
		sql += StringResolver.Get(-1292178945);
		dataAccess.SetCommand(sql);
		dataAccess.AddParameter(StringResolver.Get(-1292803658), code);
		DataTable rows = null;
		// A positive Fill result leaves the current table and grid untouched.
		if (dataAccess.Fill(detailTable, ref rows, true) > 0)
		{
			return;
		}
		CreateItemsTable();
		if (rows != null)
		{
			for (int index = 0; index < rows.Rows.Count; index++)
			{
				DataRow source = rows.Rows[index];
				DataRow item = itemsTable.NewRow();
				item[StringResolver.Get(-1292813052)] = DataHelper.ToText(source[StringResolver.Get(-1292813052)]);
				if (resetAmounts)
				{
					item[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292793913);
				}
				else
				{
					item[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
				}
				item[StringResolver.Get(-1292165235)] = DataHelper.ToText(source[StringResolver.Get(-1292165235)]);
				item[StringResolver.Get(-1292807496)] = DataHelper.ToDateValue(source[StringResolver.Get(-1292807496)]);
				item[StringResolver.Get(-1292203675)] = DataHelper.ToDateValue(source[StringResolver.Get(-1292203675)]);
				item[StringResolver.Get(-1292819850)] = DataHelper.ToText(source[StringResolver.Get(-1292819850)]);
				item[StringResolver.Get(-1292812728)] = DataHelper.ToText(source[StringResolver.Get(-1292812728)]);
				item[StringResolver.Get(-1292773389)] = DataHelper.ToText(source[StringResolver.Get(-1292773389)]);
				item[StringResolver.Get(-1292183216)] = DataHelper.ToDecimal(source[StringResolver.Get(-1292183216)]);
				item[StringResolver.Get(-1292511963)] = DataHelper.ToDecimal(source[StringResolver.Get(-1292511963)]);
				item[StringResolver.Get(-1292511947)] = DataHelper.ToDecimal(source[StringResolver.Get(-1292511947)]);
				item[StringResolver.Get(-1292183198)] = DataHelper.ToDecimal(source[StringResolver.Get(-1292183198)]);
				if (resetAmounts)
				{
					item[StringResolver.Get(-1292512573)] = 0m;
					item[StringResolver.Get(-1292165194)] = 0m;
				}
				else
				{
					item[StringResolver.Get(-1292512573)] = DataHelper.ToDecimal(source[StringResolver.Get(-1292512573)]);
					item[StringResolver.Get(-1292165194)] = DataHelper.ToDecimal(source[StringResolver.Get(-1292512573)]);
				}
				// Original consumed is always the stored consumed value, whatever resetAmounts is.
				item[StringResolver.Get(-1292165222)] = DataHelper.ToDecimal(source[StringResolver.Get(-1292511947)]);
				itemsTable.Rows.Add(item);
			}
		}
		itemsGrid.DataSource = itemsTable;
		// Totals are recomputed from the new table, then paymentChanged is cleared because nothing
		// has been edited yet.
		RecalculateTotals();
		paymentChanged = false;
		rows = null;
	}

	/// <summary>
	/// Replaces the grid with the customer's open items, read through a query built from
	/// AccountTypes filters. Each line starts with quantity and remaining both equal to the open
	/// balance, and with zero consumed and amount.
	/// </summary>
	private void LoadOutstandingItems(string customer)
	{
		rowCounter = 0;
		itemsTable.Rows.Clear();
		itemsGrid.DataSource = null;
		availableTotal = default(decimal);
		// An empty customer leaves the grid unbound and empty.
		if (customer.Trim().Equals(string.Empty))
		{
			return;
		}
		string accountFilter = AccountTypes.Format(StringResolver.Get(-1292813812)) + StringResolver.Get(-1292825853) + AccountTypes.Format(StringResolver.Get(-1292813731)) + StringResolver.Get(-1292546999);
		string typeFilter = AccountTypes.Format(StringResolver.Get(-1292761899));
		string sql = StringResolver.Get(-1292036360) + accountFilter + StringResolver.Get(-1292036102) + typeFilter + StringResolver.Get(-1292036871);
		dataAccess.SetCommand(sql);
		dataAccess.AddParameter(StringResolver.Get(-1292790395), customer);
		DataTable rows = null;
		// A positive Fill result also leaves the grid unbound.
		if (dataAccess.Fill(StringResolver.Get(-1292522817), ref rows, true) > 0)
		{
			return;
		}
		if (rows != null)
		{
			for (int index = 0; index < rows.Rows.Count; index++)
			{
				DataRow source = rows.Rows[index];
				rowCounter++;
				string productCode = DataHelper.ToText(source[StringResolver.Get(-1292813033)]);
				// Line id is the resolved prefix, the branch text, the source code, the prefix
				// again and the running counter: with branch B, code D7 and counter 3 it reads
				// prefix, B, D7, prefix, 3. The counter keeps repeated source codes apart.
				string lineId = StringResolver.Get(-1292815795) + branchEdit.Text + productCode + StringResolver.Get(-1292815795) + rowCounter.ToString();
				decimal quantity = DataHelper.ToDecimal(source[StringResolver.Get(-1292511963)]);
				decimal consumed = DataHelper.ToDecimal(source[StringResolver.Get(-1292511947)]);
				decimal amount = DataHelper.ToDecimal(source[StringResolver.Get(-1292512573)]);
				// Open balance is the source row's quantity minus consumed minus amount: 1000 -
				// 300 - 200 = 500.
				decimal remaining = quantity - consumed - amount;
				decimal rate = DataHelper.ToDecimal(source[StringResolver.Get(-1292183216)]);
				DataRow item = itemsTable.NewRow();
				item[StringResolver.Get(-1292813052)] = lineId;
				// New lines get the status the save treats as unchanged in Edit; in New every
				// written line is inserted regardless of status.
				item[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
				item[StringResolver.Get(-1292165235)] = productCode;
				item[StringResolver.Get(-1292819850)] = DataHelper.ToText(source[StringResolver.Get(-1292819850)]);
				item[StringResolver.Get(-1292807496)] = DataHelper.ToDateValue(source[StringResolver.Get(-1292807496)]);
				item[StringResolver.Get(-1292203675)] = DataHelper.ToDateValue(source[StringResolver.Get(-1292203675)]);
				item[StringResolver.Get(-1292812728)] = DataHelper.ToText(source[StringResolver.Get(-1292812728)]);
				item[StringResolver.Get(-1292773389)] = DataHelper.ToText(source[StringResolver.Get(-1292773389)]);
				item[StringResolver.Get(-1292183216)] = rate;
				item[StringResolver.Get(-1292511963)] = remaining;
				item[StringResolver.Get(-1292511947)] = 0m;
				item[StringResolver.Get(-1292183198)] = remaining;
				item[StringResolver.Get(-1292512573)] = 0m;
				item[StringResolver.Get(-1292165194)] = 0m;
				item[StringResolver.Get(-1292165222)] = 0m;
				itemsTable.Rows.Add(item);
			}
			itemsGrid.DataSource = itemsTable;
			RecalculateTotals();
		}
	}

	/// <summary>
	/// Spreads amount over the lines in grid order, giving each line at most its remainder
	/// (quantity minus consumed) until the amount runs out. With 700 and remainders 500, 300 and
	/// 200, the lines get 500, 200 and 0 while left goes 700, 200, -100, -300. Each line's status
	/// is reset.
	/// </summary>
	private void DistributeAmount(string customer, decimal amount)
	{
		DataTable items = (DataTable)itemsGrid.DataSource;
		decimal left = amount;
		if (items != null)
		{
			for (int index = 0; index < items.Rows.Count; index++)
			{
				rowCounter++;
				DataRow row = items.Rows[index];
				decimal quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292511963)]);
				decimal consumed = DataHelper.ToDecimal(row[StringResolver.Get(-1292511947)]);
				decimal remaining = quantity - consumed;
				row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
				if (remaining > left)
				{
					if (left <= 0m)
					{
						row[StringResolver.Get(-1292512573)] = 0m;
					}
					else
					{
						row[StringResolver.Get(-1292512573)] = left;
					}
				}
				else
				{
					row[StringResolver.Get(-1292512573)] = remaining;
				}
				left -= remaining;
			}
			RecalculateTotals();
		}
	}

	/// <summary>
	/// Sets every line's amount to its whole remainder, quantity minus consumed: quantity 500 and
	/// consumed 120 give 380.
	/// </summary>
	private void FillAllRemaining(string customer)
	{
		rowCounter = 0;
		DataTable items = (DataTable)itemsGrid.DataSource;
		if (items != null)
		{
			for (int index = 0; index < items.Rows.Count; index++)
			{
				DataRow row = items.Rows[index];
				decimal quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292511963)]);
				decimal consumed = DataHelper.ToDecimal(row[StringResolver.Get(-1292511947)]);
				decimal remaining = quantity - consumed;
				row[StringResolver.Get(-1292789343)] = StringResolver.Get(-1292794809);
				row[StringResolver.Get(-1292512573)] = remaining;
			}
			RecalculateTotals();
		}
	}

	/// <summary>
	/// The rate is editable only for a non-empty currency other than the base currency.
	/// </summary>
	private void UpdateRateState()
	{
		if (currencyEdit.Text.Equals(AppSettings.BaseCurrency))
		{
			rateEdit.Enabled = false;
		}
		else if (currencyEdit.Text.Equals(string.Empty))
		{
			rateEdit.Enabled = false;
		}
		else
		{
			rateEdit.Enabled = true;
		}
	}

	/// <summary>
	/// Discards a new document or deletes a stored one. For New, nothing touches the database: a
	/// typed code other than the marker goes back to codeTracker and the form moves to Closed. For
	/// Edit or Saved, after permission and approval, one batch removes entries, payment, stock
	/// effects, lines and header, in that order.
	/// </summary>
	private void DeleteDocument(bool confirm)
	{
		// The delete permission check also fills ApprovalCode, which is later passed to the audit
		// log.
		if ((editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Saved) && !accessChecker.HasAccess(StringResolver.Get(-1292178376), AccessChecker.AccessLevel.Delete, true, out ApprovalCode))
		{
			return;
		}
		string message = string.Empty;
		string code = currentCode;
		string typedCode = codeEdit.Text.Trim();
		// confirm is false when called from FormClosing, which has already asked the user.
		if (confirm)
		{
			if (editMode == DataHelper.EditMode.New)
			{
				message = string.Format(StringResolver.Get(-1292190026), typedCode);
			}
			else if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Saved)
			{
				message = string.Format(StringResolver.Get(-1292665953), typedCode);
			}
			if (MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}
		}
		DataHelper.SetProgress(0);
		if (editMode == DataHelper.EditMode.New)
		{
			DataHelper.SetProgress(50);
			if (codeEdit.Text.Trim().ToUpper() != StringResolver.Get(-1292803582))
			{
				codeTracker.WriteValue(typedCode);
			}
			editMode = DataHelper.EditMode.Closed;
			ApplyEditMode();
			DataHelper.SetProgress(100);
		}
		else if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Saved)
		{
			ConfirmDialog approval = new ConfirmDialog(AppContext.CurrentUser);
			if (approval.RequestApproval(this, documentType, DataHelper.EditMode.Delete, code) == ConfirmDialog.ApprovalResult.Denied)
			{
				return;
			}
			BatchWriter batch = new BatchWriter();
			string error = string.Empty;
			defaultOptions.DeleteEntries(code, ref batch);
			priceCalculator.DeletePayment(code, documentType, ref batch);
			// ReverseStock reads the stored lines at call time, before Execute runs the queued
			// deletes, and queues negated postings for them.
			ReverseStock(code, ref batch);
			DataHelper.SetProgress(30);
			batch.Begin(BatchWriter.BatchOperation.Delete, detailTable);
			batch.AddWhere(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), code, string.Empty);
			batch.EndCommand();
			DataHelper.SetProgress(60);
			batch.Begin(BatchWriter.BatchOperation.Delete, headerTable);
			batch.AddWhere(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), code, string.Empty);
			batch.EndCommand();
			// Progress reaches 100 before Execute, so the bar follows the queuing, not the
			// database work.
			DataHelper.SetProgress(100);
			int result = batch.Execute(out error);
			batch = null;
			if (result == 0)
			{
				AuditLog.Write(AuditLog.AuditAction.Document, documentType, StringResolver.Get(-1292036946), string.Empty, code, AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetLocalAddress(), AppSettings.BranchCode, DateTime.Now, AppInfo.ComputerName, Application.ProductVersion, ApprovalCode);
				if (AppSettings.Mode == AppSettings.AccessMode.Workflow)
				{
					approval.CompleteApproval(documentType, DataHelper.EditMode.Delete, code, string.Empty);
				}
				RefreshListForms();
				// After a delete, a typed code other than the marker is handed back to
				// codeTracker.
				if (codeEdit.Text.Trim().ToUpper() != StringResolver.Get(-1292803582))
				{
					codeTracker.WriteValue(typedCode);
				}
				editMode = DataHelper.EditMode.Closed;
				ApplyEditMode();
				return;
			}
			// On failure the mode is left unchanged.
			message = string.Format(StringResolver.Get(-1292325627), code);
			DialogLauncher.ShowMessageDialog(message, error);
		}
	}

	/// <summary>
	/// Queues the negation of each stored line of code: the movement always, the settlement only
	/// for lines stored as settled. Consumed 10 and amount 40 are posted as -10 and -40.
	/// </summary>
	private void ReverseStock(string code, ref BatchWriter batch)
	{
		dataAccess.SetCommand(StringResolver.Get(-1292178007));
		dataAccess.AddParameter(StringResolver.Get(-1292803658), code);
		DataTable savedItems = null;
		if (dataAccess.Fill(detailTable, ref savedItems, true) > 0)
		{
			// If Fill reports a problem or returns no table, nothing is queued.
			return;
		}
		if (savedItems == null)
		{
			return;
		}
		foreach (DataRow row in savedItems.Rows)
		{
			decimal amount = DataHelper.ToDecimal(row[StringResolver.Get(-1292512573)]);
			decimal consumed = DataHelper.ToDecimal(row[StringResolver.Get(-1292511947)]);
			string productCode = DataHelper.ToText(row[StringResolver.Get(-1292165235)]);
			string itemType = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
			bool settled = DataHelper.ToBoolean(row[StringResolver.Get(-1292511610)]);
			documentValidator.PostMovement(productCode, itemType, consumed * decimal.MinusOne, amount * decimal.MinusOne, ref batch);
			if (settled)
			{
				documentValidator.PostSettlement(productCode, itemType, consumed * decimal.MinusOne, amount * decimal.MinusOne, ref batch);
			}
		}
	}

	/// <summary>
	/// Sets reference, settle and account defaults by payment code. The first named code disables
	/// the reference and forces settle on; the second enables the reference and turns settle off,
	/// editable only in Edit; any other code also forces settle on and fills in cashAccount. Each
	/// account assignment that changes the value runs AccountEdit_EditValueChanged.
	/// </summary>
	private void ApplyPaymentType()
	{
		string paymentCode = Messages.ToPaymentCode(paymentTypeEdit.Text);
		if (paymentCode.Equals(StringResolver.Get(-1292523214)))
		{
			referenceEdit.Enabled = false;
			referenceEdit.EditValue = string.Empty;
			settleCheck.Checked = true;
			settleCheck.Properties.ReadOnly = true;
			accountEdit.EditValue = string.Empty;
		}
		else if (paymentCode.Equals(StringResolver.Get(-1292233193)))
		{
			referenceEdit.Enabled = true;
			settleCheck.Checked = false;
			settleCheck.Properties.ReadOnly = true;
			if (editMode == DataHelper.EditMode.Edit)
			{
				settleCheck.Properties.ReadOnly = false;
			}
			accountEdit.EditValue = string.Empty;
		}
		else
		{
			referenceEdit.Enabled = false;
			referenceEdit.EditValue = string.Empty;
			settleCheck.Checked = true;
			settleCheck.Properties.ReadOnly = true;
			accountEdit.EditValue = cashAccount;
		}
	}

	private void SaveButton_Click(object sender, EventArgs e)
	{
		DataHelper.BeginWait();
		SaveDocument();
		DataHelper.EndWait();
	}

	/// <summary>
	/// Starting a new document needs the Add permission, which also fills ApprovalCode. In New or
	/// Edit the user only gets a message, so unsaved work stays; from Saved or Closed the mode is
	/// set to New before ResetForm, which formats the date by mode.
	/// </summary>
	private void NewButton_Click(object sender, EventArgs e)
	{
		if (!accessChecker.HasAccess(StringResolver.Get(-1292178376), AccessChecker.AccessLevel.Add, true, out ApprovalCode))
		{
			return;
		}
		if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New)
		{
			MessageBox.Show(string.Format(StringResolver.Get(-1292800457), codeEdit.EditValue), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Question);
		}
		else
		{
			editMode = DataHelper.EditMode.New;
			ResetForm();
			ApplyEditMode();
			SetAutoCode();
		}
	}

	private void DeleteButton_Click(object sender, EventArgs e)
	{
		DataHelper.BeginWait();
		DeleteDocument(true);
		DataHelper.EndWait();
	}

	private void CloseButton_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// Removes the first selected line after confirmation; any failure reading the selection leaves
	/// productCode empty and the method returns. In Edit, a removed line is absent from the grid at
	/// save time, so SaveDocument reverses and deletes its stored row. Selection then moves to the
	/// previous row, or stays on handle 0.
	/// </summary>
	private void RemoveRowButton_Click(object sender, EventArgs e)
	{
		int rowHandle = -1;
		string productCode = string.Empty;
		try
		{
			rowHandle = itemsView.GetSelectedRows()[0];
			itemsView.GetRowCellValue(rowHandle, StringResolver.Get(-1292813052)).ToString();
			productCode = itemsView.GetRowCellValue(rowHandle, StringResolver.Get(-1292165235)).ToString();
		}
		catch (Exception)
		{
		}
		if (productCode.Equals(string.Empty))
		{
			return;
		}
		string question = string.Format(StringResolver.Get(-1292189521), productCode);
		if (MessageBox.Show(question, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			itemsView.DeleteRow(rowHandle);
			if (rowHandle > 0)
			{
				itemsView.SelectRow(rowHandle - 1);
			}
			else
			{
				itemsView.SelectRow(rowHandle);
			}
			RecalculateTotals();
		}
	}

	/// <summary>
	/// Keeps a line's derived values and status in step with edits. An amount edit flags the line
	/// as edited unless it has the insert status. A consumed edit recomputes remaining from
	/// quantity and the absolute consumed value and clears amount: quantity 500 and consumed -120
	/// give remaining 380 and amount 0. Totals are then recomputed and both change flags raised.
	/// </summary>
	private void ItemsView_CellValueChanged(object sender, CellValueChangedEventArgs e)
	{
		object value = e.Value;
		string status = itemsView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343)).ToString();
		if (e.Column.FieldName.Equals(StringResolver.Get(-1292512573)))
		{
			if (!status.Equals(StringResolver.Get(-1292793909)))
			{
				itemsView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793913));
			}
		}
		else if (e.Column.FieldName.Equals(StringResolver.Get(-1292511947)))
		{
			decimal quantity = Convert.ToDecimal(itemsView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292511963)));
			decimal consumed = Math.Abs(Convert.ToDecimal(value));
			decimal remaining = quantity - consumed;
			itemsView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292183198), remaining);
			itemsView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292512573), 0m);
			if (!status.Equals(StringResolver.Get(-1292793909)))
			{
				itemsView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793913));
			}
		}
		RecalculateTotals();
		paymentChanged = true;
		gridChanged = true;
	}

	private void ItemsView_ValidateRow(object sender, ValidateRowEventArgs e)
	{
		decimal amount = Convert.ToDecimal(itemsView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292512573)));
		decimal consumed = Convert.ToDecimal(itemsView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292511947)));
		amount = Math.Abs(amount);
		Math.Abs(consumed);
	}

	/// <summary>
	/// Caps typed values at the row's remaining quantity before they reach the cell. Too large an
	/// amount is replaced by remaining (remaining 380 and typed 400 give 380), and too large a
	/// consumed value is replaced by 0. If the focused column cannot be read, neither check runs.
	/// </summary>
	private void ItemsView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
	{
		string fieldName = string.Empty;
		int rowHandle = -1;
		try
		{
			fieldName = itemsView.FocusedColumn.FieldName;
			rowHandle = itemsView.GetSelectedRows()[0];
		}
		catch (Exception)
		{
		}
		if (fieldName.Equals(StringResolver.Get(-1292512573)))
		{
			decimal entered = Convert.ToDecimal(e.Value);
			decimal remaining = Convert.ToDecimal(itemsView.GetRowCellValue(rowHandle, StringResolver.Get(-1292183198)));
			if (entered > remaining)
			{
				// The message shows both figures, formatted with the resolved prefix followed by
				// AppSettings.DecimalPlaces.
				MessageBox.Show(string.Concat(string.Concat(StringResolver.Get(-1292189605) + StringResolver.Get(-1292189680) + remaining.ToString(StringResolver.Get(-1292826732) + AppSettings.DecimalPlaces.ToString()) + StringResolver.Get(-1292826408), StringResolver.Get(-1292189654), entered.ToString(StringResolver.Get(-1292826732) + AppSettings.DecimalPlaces.ToString()), StringResolver.Get(-1292826408)), StringResolver.Get(-1292189246)), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				e.Value = remaining;
			}
		}
		if (fieldName.Equals(StringResolver.Get(-1292511947)))
		{
			decimal entered = Convert.ToDecimal(e.Value);
			decimal remaining = Convert.ToDecimal(itemsView.GetRowCellValue(rowHandle, StringResolver.Get(-1292183198)));
			if (entered > remaining)
			{
				MessageBox.Show(string.Concat(string.Concat(StringResolver.Get(-1292189305) + StringResolver.Get(-1292189680) + remaining.ToString(StringResolver.Get(-1292826732) + AppSettings.DecimalPlaces.ToString()) + StringResolver.Get(-1292826408), StringResolver.Get(-1292189654), entered.ToString(StringResolver.Get(-1292826732) + AppSettings.DecimalPlaces.ToString()), StringResolver.Get(-1292826408)), StringResolver.Get(-1292189253)), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				e.Value = 0;
			}
		}
	}

	/// <summary>
	/// Ticks every 1000 ms, as set in InitializeComponent, to refresh the clock box.
	/// </summary>
	private void ClockTimer_Tick(object sender, EventArgs e)
	{
		clockEdit.Text = DateTime.Now.ToString(StringResolver.Get(-1292800089));
	}

	/// <summary>
	/// In New or Edit, closing asks whether to save. Yes saves but keeps the form open even when
	/// the save succeeds, and Cancel keeps it open. No on a new document discards it through
	/// DeleteDocument(false), returning a non-marker code to codeTracker; No on an edit closes
	/// without saving.
	/// </summary>
	private void EntryForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New)
		{
			DialogResult dialogResult = MessageBox.Show(string.Format(StringResolver.Get(-1292800074), codeEdit.EditValue), AppInfo.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.Yes)
			{
				SaveDocument();
				e.Cancel = true;
				return;
			}
			if (dialogResult == DialogResult.Cancel)
			{
				e.Cancel = true;
				return;
			}
			if (dialogResult == DialogResult.No && editMode == DataHelper.EditMode.New)
			{
				DeleteDocument(false);
			}
		}
		DataHelper.ShowStatus(Messages.Ready);
	}

	/// <summary>
	/// Uses currentCode, the stored code, not the text in codeEdit.
	/// </summary>
	private void PrintButton_Click(object sender, EventArgs e)
	{
		DetailDialog dialog = new DetailDialog(currentCode, documentType);
		dialog.SetReport(StringResolver.Get(-1292181331));
		dialog.ShowDialog();
	}

	/// <summary>
	/// A code change also raises paymentChanged, so the next save re-posts the payment under the
	/// new code.
	/// </summary>
	private void CodeEdit_EditValueChanged(object sender, EventArgs e)
	{
		MarkEdited();
		paymentChanged = true;
	}

	private void DateEdit_EditValueChanged(object sender, EventArgs e)
	{
		MarkEdited();
	}

	/// <summary>
	/// After Shown, a customer change replaces all lines with that customer's open items.
	/// </summary>
	private void CustomerEdit_EditValueChanged(object sender, EventArgs e)
	{
		MarkEdited();
		if (isShown)
		{
			LoadOutstandingItems(Convert.ToString(customerEdit.EditValue));
		}
	}

	/// <summary>
	/// Negative rates are turned positive, so -1.5 becomes 1.5, before totals are recomputed.
	/// </summary>
	private void RateEdit_EditValueChanged(object sender, EventArgs e)
	{
		rateEdit.EditValue = Math.Abs(Convert.ToDecimal(rateEdit.EditValue));
		RecalculateTotals();
		MarkEdited();
	}

	private void NoteEdit_EditValueChanged(object sender, EventArgs e)
	{
		MarkEdited();
	}

	/// <summary>
	/// Form-wide shortcuts; KeyPreview is on, so the form sees keys before the focused control.
	/// Enter sends the resolved key string through SendKeys. F9 is new, F11 save, F12 delete or
	/// discard, Ctrl+P print, Ctrl+End close, End the note, PageUp the code, and PageDown toggles
	/// between grid and note. Each button action runs only while that button is enabled.
	/// </summary>
	private void EntryForm_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			SendKeys.Send(StringResolver.Get(-1292820178));
		}
		switch (e.KeyCode)
		{
		case Keys.F9:
			if (newButton.Enabled)
			{
				NewButton_Click(null, null);
			}
			break;
		case Keys.F11:
			e.Handled = true;
			// Focus leaves the grid first, so ItemsGrid_Leave can recompute totals from pending
			// grid edits before the save reads them.
			noteEdit.Focus();
			if (saveButton.Enabled)
			{
				SaveButton_Click(null, null);
			}
			break;
		case Keys.F12:
			e.Handled = true;
			if (deleteButton.Enabled)
			{
				DeleteButton_Click(null, null);
			}
			break;
		case Keys.P:
			if (e.Control && printButton.Enabled)
			{
				PrintButton_Click(null, null);
			}
			break;
		case Keys.End:
			if (e.Control)
			{
				CloseButton_Click(null, null);
			}
			else if (noteEdit.Enabled)
			{
				noteEdit.Focus();
			}
			break;
		case Keys.Prior:
			codeEdit.Focus();
			break;
		case Keys.Next:
			if (!itemsGrid.Focused)
			{
				itemsGrid.Focus();
			}
			else
			{
				noteEdit.Focus();
			}
			break;
		}
	}

	/// <summary>
	/// Delete removes the selected line; all other keys are passed to the form-wide shortcuts.
	/// </summary>
	private void ItemsGrid_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Delete)
		{
			RemoveRowButton_Click(null, null);
		}
		else
		{
			EntryForm_KeyDown(sender, e);
		}
	}

	/// <summary>
	/// A picked customer rebinds the lookup, selects it and loads its open items. Cancelling clears
	/// the customer, which after Shown also empties the grid through CustomerEdit_EditValueChanged.
	/// </summary>
	private void PickCustomerButton_Click(object sender, EventArgs e)
	{
		LookupDialog picker = new LookupDialog();
		if (picker.ShowPicker() == 1)
		{
			comboBinder.BindLookup(customerEdit, StringResolver.Get(-1292802192));
			customerEdit.EditValue = picker.GetSelectedResult();
			LoadOutstandingItems(picker.GetSelectedResult());
		}
		else
		{
			customerEdit.EditValue = string.Empty;
		}
	}

	/// <summary>
	/// The Enter handlers only show a status hint for the focused field; the button handlers clear
	/// it.
	/// </summary>
	private void CodeEdit_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowStatus(Messages.HintCode);
	}

	private void DateEdit_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowStatus(Messages.HintDate);
	}

	private void CustomerEdit_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowStatus(Messages.HintCustomer);
	}

	private void RateEdit_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowStatus(Messages.HintRate);
	}

	private void ItemsGrid_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowStatus(Messages.HintGrid);
	}

	private void NoteEdit_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowStatus(Messages.HintNote);
	}

	private void RemoveRowButton_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowStatus(Messages.HintButton);
	}

	private void NewButton_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowStatus(string.Empty);
	}

	private void SaveButton_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowStatus(string.Empty);
	}

	private void DeleteButton_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowStatus(string.Empty);
	}

	private void PrintButton_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowStatus(string.Empty);
	}

	private void CloseButton_Enter(object sender, EventArgs e)
	{
		DataHelper.ShowStatus(string.Empty);
	}

	/// <summary>
	/// The account decides the currency, and that currency's current rate replaces the header rate;
	/// totals are recomputed with it and paymentChanged is raised.
	/// </summary>
	private void AccountEdit_EditValueChanged(object sender, EventArgs e)
	{
		currencyEdit.EditValue = defaultOptions.GetAccountCurrency(Convert.ToString(accountEdit.EditValue));
		rateEdit.EditValue = comboBinder.GetRate(currencyEdit.Text);
		UpdateRateState();
		RecalculateTotals();
		paymentChanged = true;
	}

	/// <summary>
	/// A payment-type change applies its defaults, moves Saved to Edit and raises paymentChanged.
	/// </summary>
	private void PaymentTypeEdit_SelectedIndexChanged(object sender, EventArgs e)
	{
		ApplyPaymentType();
		MarkEdited();
		paymentChanged = true;
	}

	/// <summary>
	/// The fill menu is built only once the form is visible, and isShown then lets customer changes
	/// reload lines.
	/// </summary>
	private void EntryForm_Shown(object sender, EventArgs e)
	{
		InitFillMenu();
		isShown = true;
	}

	private void ReferenceEdit_EditValueChanged(object sender, EventArgs e)
	{
		MarkEdited();
	}

	private void SettleCheck_CheckedChanged(object sender, EventArgs e)
	{
		MarkEdited();
	}

	/// <summary>
	/// Rebinds the account list on every focus, with the same mode rule as ResetForm.
	/// </summary>
	private void AccountEdit_Enter(object sender, EventArgs e)
	{
		if (AppSettings.Mode == AppSettings.AccessMode.Server || AppSettings.Mode == AppSettings.AccessMode.Default)
		{
			defaultOptions.BindAccounts(accountEdit, string.Empty, true, false);
		}
		else
		{
			defaultOptions.BindAccounts(accountEdit, StringResolver.Get(-1292815893), true, true);
		}
	}

	/// <summary>
	/// Suppresses all grid context menus.
	/// </summary>
	private void ItemsView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
	{
		e.Allow = false;
	}

	/// <summary>
	/// Turns a negative consumed or amount value into its absolute value when the cell editor is
	/// chosen; DBNull cells are left alone.
	/// </summary>
	private void ItemsView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
	{
		string fieldName = e.Column.FieldName;
		int rowHandle = e.RowHandle;
		object cellValue = e.CellValue;
		if (cellValue == DBNull.Value)
		{
			return;
		}
		if (fieldName.Equals(StringResolver.Get(-1292511947)) || fieldName.Equals(StringResolver.Get(-1292512573)))
		{
			decimal value = Convert.ToDecimal(cellValue);
			if (value < 0m)
			{
				value = Math.Abs(value);
				itemsView.SetRowCellValue(rowHandle, fieldName, value);
			}
		}
	}

	/// <summary>
	/// Lets the user replace offsetAccount; a result of 1 from ShowEditor accepts the new value and
	/// moves Saved to Edit.
	/// </summary>
	private void ExpenseAccountButton_Click(object sender, EventArgs e)
	{
		ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.Get(-1292189377), offsetAccount);
		if (dialog.ShowEditor() == 1)
		{
			offsetAccount = dialog.GetValue();
			MarkEdited();
		}
	}

	/// <summary>
	/// Hyperlink cell: sets the selected line's amount to its whole remaining quantity, and flags
	/// the line as edited unless it has the insert status.
	/// </summary>
	private void FillLink_Click(object sender, EventArgs e)
	{
		int rowHandle = -1;
		decimal remaining = 0m;
		try
		{
			rowHandle = itemsView.GetSelectedRows()[0];
		}
		catch (Exception)
		{
		}
		remaining = Convert.ToDecimal(itemsView.GetRowCellValue(rowHandle, StringResolver.Get(-1292183198)));
		string status = itemsView.GetRowCellValue(rowHandle, StringResolver.Get(-1292789343)).ToString();
		itemsView.SetRowCellValue(rowHandle, StringResolver.Get(-1292512573), remaining);
		if (!status.Equals(StringResolver.Get(-1292793909)))
		{
			itemsView.SetRowCellValue(rowHandle, StringResolver.Get(-1292789343), StringResolver.Get(-1292793913));
		}
	}

	/// <summary>
	/// The drop-down button's own click runs the first menu action, which distributes an amount.
	/// </summary>
	private void FillButton_Click(object sender, EventArgs e)
	{
		RunHintAction(StringResolver.Get(-1292812448));
	}

	/// <summary>
	/// Dispatches a fill action by hint string, matching the Hint values set in InitFillMenu. The
	/// first two need a positive availableTotal, and distribution runs only when
	/// AmountPicker.Prompt returns 2. All three change lines only in New mode.
	/// </summary>
	public void RunHintAction(string hint)
	{
		if (hint.Equals(StringResolver.Get(-1292812448)))
		{
			if (availableTotal <= 0m)
			{
				MessageBox.Show(StringResolver.Get(-1292037055), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			AmountPicker picker = new AmountPicker();
			picker.SetDocumentType(documentType);
			// The picker is given the current total before it prompts.
			picker.SetTotal(Convert.ToDecimal(totalEdit.EditValue));
			int result = picker.Prompt();
			if (result == 2 && editMode == DataHelper.EditMode.New)
			{
				decimal amount = picker.GetAmount();
				DistributeAmount(customerEdit.EditValue.ToString(), amount);
			}
		}
		else if (hint.Equals(StringResolver.Get(-1292827428)))
		{
			if (availableTotal <= 0m)
			{
				MessageBox.Show(StringResolver.Get(-1292037055), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (editMode == DataHelper.EditMode.New)
			{
				FillAllRemaining(customerEdit.EditValue.ToString());
			}
		}
		else if (hint.Equals(StringResolver.Get(-1292827420)) && editMode == DataHelper.EditMode.New)
		{
			LoadOutstandingItems(customerEdit.EditValue.ToString());
		}
	}

	private void OnGridRefresh(object sender, object args)
	{
	}

	/// <summary>
	/// Each menu item carries its action in Hint.
	/// </summary>
	private void FillMenuItem_ItemClick(object sender, ItemClickEventArgs e)
	{
		RunHintAction(e.Item.Hint);
	}

	/// <summary>
	/// Configures the grid helper, builds the three-item fill menu (ids 0 to 2) on barManager, and
	/// attaches it as fillButton's drop-down.
	/// </summary>
	private void InitFillMenu()
	{
		gridHelper = new GridHelper(this);
		gridHelper.Configure(true, true, true, false, false);
		gridHelper.SetRefreshHandler(new GridHelper.RefreshHandler(OnGridRefresh));
		barManager.Form = this;
		fillMenu.Manager = barManager;
		BarButtonItem barButtonItem = new BarButtonItem();
		barButtonItem.Caption = StringResolver.Get(-1292189435);
		barButtonItem.Id = 0;
		barButtonItem.Hint = StringResolver.Get(-1292812448);
		barButtonItem.ItemClick += FillMenuItem_ItemClick;
		fillMenu.ItemLinks.Add(barButtonItem);
		barManager.Items.Add(barButtonItem);
		barButtonItem = new BarButtonItem();
		barButtonItem.Caption = StringResolver.Get(-1292189423);
		barButtonItem.Id = 1;
		barButtonItem.Hint = StringResolver.Get(-1292827428);
		barButtonItem.ItemClick += FillMenuItem_ItemClick;
		fillMenu.ItemLinks.Add(barButtonItem);
		barManager.Items.Add(barButtonItem);
		barButtonItem = new BarButtonItem();
		barButtonItem.Caption = StringResolver.Get(-1292189393);
		barButtonItem.Id = 2;
		barButtonItem.Hint = StringResolver.Get(-1292827420);
		barButtonItem.ItemClick += FillMenuItem_ItemClick;
		fillMenu.ItemLinks.Add(barButtonItem);
		barManager.Items.Add(barButtonItem);
		fillButton.DropDownControl = fillMenu;
	}

	/// <summary>
	/// Recomputes totals once when focus leaves the grid after edits, then clears the flag.
	/// </summary>
	private void ItemsGrid_Leave(object sender, EventArgs e)
	{
		if (gridChanged)
		{
			RecalculateTotals();
			gridChanged = false;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout and event wiring. Each grid column's FieldName is the same resolved name as
	/// an itemsTable column, which is what binds the columns to their data. The clock timer is
	/// enabled with a 1000 ms interval, and codeEdit accepts at most 46 characters.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryForm2));
		this.customerEdit = new DevExpress.XtraEditors.LookUpEdit();
		this.branchEdit = new DevExpress.XtraEditors.TextEdit();
		this.rateEdit = new DevExpress.XtraEditors.TextEdit();
		this.removeRowButton = new DevExpress.XtraEditors.SimpleButton();
		this.noteEdit = new DevExpress.XtraEditors.MemoEdit();
		this.totalLabel = new DevExpress.XtraEditors.LabelControl();
		this.pickCustomerButton = new DevExpress.XtraEditors.SimpleButton();
		this.totalEdit = new DevExpress.XtraEditors.TextEdit();
		this.userEdit = new DevExpress.XtraEditors.TextEdit();
		this.clockEdit = new DevExpress.XtraEditors.TextEdit();
		this.dateEdit = new DevExpress.XtraEditors.DateEdit();
		this.codeEdit = new DevExpress.XtraEditors.TextEdit();
		this.itemsGrid = new DevExpress.XtraGrid.GridControl();
		this.itemsView = new DevExpress.XtraGrid.Views.Grid.GridView();
		this.idColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.statusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.productCodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.dateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.dueDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.currencyColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.rateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.quantityColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.consumedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.consumedEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
		this.remainingColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.fillColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.fillLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
		this.amountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.amountEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
		this.accountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
		this.fillButton = new DevExpress.XtraEditors.DropDownButton();
		this.newButton = new DevExpress.XtraEditors.SimpleButton();
		this.printButton = new DevExpress.XtraEditors.SimpleButton();
		this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
		this.closePanel = new System.Windows.Forms.Panel();
		this.closeButton = new DevExpress.XtraEditors.SimpleButton();
		this.saveButton = new DevExpress.XtraEditors.SimpleButton();
		this.lookupView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
		this.lookupView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
		this.clockTimer = new System.Windows.Forms.Timer(this.components);
		this.bottomPanel = new System.Windows.Forms.Panel();
		this.noteLabel = new DevExpress.XtraEditors.LabelControl();
		this.totalsPanel = new System.Windows.Forms.Panel();
		this.expenseAccountButton = new DevExpress.XtraEditors.SimpleButton();
		this.consumedTotalEdit = new DevExpress.XtraEditors.TextEdit();
		this.consumedTotalLabel = new DevExpress.XtraEditors.LabelControl();
		this.settleLabel = new DevExpress.XtraEditors.LabelControl();
		this.settleCheck = new DevExpress.XtraEditors.CheckEdit();
		this.referenceLabel = new DevExpress.XtraEditors.LabelControl();
		this.referenceEdit = new DevExpress.XtraEditors.TextEdit();
		this.paymentTypeLabel = new DevExpress.XtraEditors.LabelControl();
		this.paymentTypeEdit = new DevExpress.XtraEditors.ComboBoxEdit();
		this.headerPanel = new System.Windows.Forms.Panel();
		this.currencyEdit = new DevExpress.XtraEditors.TextEdit();
		this.accountLabel = new DevExpress.XtraEditors.LabelControl();
		this.accountEdit = new DevExpress.XtraEditors.LookUpEdit();
		this.rateLabel = new DevExpress.XtraEditors.LabelControl();
		this.currencyLabel = new DevExpress.XtraEditors.LabelControl();
		this.customerLabel = new DevExpress.XtraEditors.LabelControl();
		this.dateLabel = new DevExpress.XtraEditors.LabelControl();
		this.codeLabel = new DevExpress.XtraEditors.LabelControl();
		this.infoPanel = new System.Windows.Forms.Panel();
		this.branchLabel = new DevExpress.XtraEditors.LabelControl();
		this.userLabel = new DevExpress.XtraEditors.LabelControl();
		this.clockLabel = new DevExpress.XtraEditors.LabelControl();
		this.originalAmountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		this.originalConsumedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
		((System.ComponentModel.ISupportInitialize)(this.customerEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.branchEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.rateEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.noteEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.totalEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.userEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.clockEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties.VistaTimeProperties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.itemsGrid)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.itemsView)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.consumedEditor)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.fillLink)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.amountEditor)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
		this.buttonPanel.SuspendLayout();
		this.closePanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.lookupView1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.lookupView2)).BeginInit();
		this.bottomPanel.SuspendLayout();
		this.totalsPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.consumedTotalEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.settleCheck.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.referenceEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.paymentTypeEdit.Properties)).BeginInit();
		this.headerPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.currencyEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.accountEdit.Properties)).BeginInit();
		this.infoPanel.SuspendLayout();
		this.SuspendLayout();
		this.customerEdit.Location = new System.Drawing.Point(82, 32);
		this.customerEdit.Name = StringResolver.Get(-1292801070);
		this.customerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
		new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.customerEdit.Properties.NullText = string.Empty;
		this.customerEdit.Size = new System.Drawing.Size(129, 20);
		this.customerEdit.TabIndex = 2;
		this.customerEdit.EditValueChanged += new System.EventHandler(this.CustomerEdit_EditValueChanged);
		this.customerEdit.Enter += new System.EventHandler(this.CustomerEdit_Enter);
		this.branchEdit.Enabled = false;
		this.branchEdit.Location = new System.Drawing.Point(56, 55);
		this.branchEdit.Name = StringResolver.Get(-1292800899);
		this.branchEdit.Size = new System.Drawing.Size(63, 20);
		this.branchEdit.TabIndex = 1;
		this.rateEdit.Location = new System.Drawing.Point(330, 56);
		this.rateEdit.Name = StringResolver.Get(-1292801009);
		this.rateEdit.Properties.Appearance.Options.UseTextOptions = true;
		this.rateEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.rateEdit.Properties.DisplayFormat.FormatString = StringResolver.Get(-1292826732);
		this.rateEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.rateEdit.Properties.Mask.EditMask = StringResolver.Get(-1292801005);
		this.rateEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
		this.rateEdit.Properties.ValidateOnEnterKey = true;
		this.rateEdit.Size = new System.Drawing.Size(126, 20);
		this.rateEdit.TabIndex = 6;
		this.rateEdit.EditValueChanged += new System.EventHandler(this.RateEdit_EditValueChanged);
		this.rateEdit.Enter += new System.EventHandler(this.RateEdit_Enter);
		this.removeRowButton.Location = new System.Drawing.Point(5, 6);
		this.removeRowButton.Name = StringResolver.Get(-1292794851);
		this.removeRowButton.Size = new System.Drawing.Size(81, 23);
		this.removeRowButton.TabIndex = 0;
		this.removeRowButton.TabStop = false;
		this.removeRowButton.Text = StringResolver.Get(-1292794826);
		this.removeRowButton.Click += new System.EventHandler(this.RemoveRowButton_Click);
		this.removeRowButton.Enter += new System.EventHandler(this.RemoveRowButton_Enter);
		this.noteEdit.Location = new System.Drawing.Point(169, 6);
		this.noteEdit.Name = StringResolver.Get(-1292800997);
		this.noteEdit.Properties.ValidateOnEnterKey = true;
		this.noteEdit.Size = new System.Drawing.Size(265, 37);
		this.noteEdit.TabIndex = 2;
		this.noteEdit.EditValueChanged += new System.EventHandler(this.NoteEdit_EditValueChanged);
		this.noteEdit.Enter += new System.EventHandler(this.NoteEdit_Enter);
		this.totalLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.totalLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.totalLabel.Location = new System.Drawing.Point(67, 37);
		this.totalLabel.Name = StringResolver.Get(-1292825574);
		this.totalLabel.Size = new System.Drawing.Size(62, 13);
		this.totalLabel.TabIndex = 29;
		this.totalLabel.Text = StringResolver.Get(-1292875456);
		this.pickCustomerButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292801052))));
		this.pickCustomerButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		this.pickCustomerButton.Location = new System.Drawing.Point(215, 30);
		this.pickCustomerButton.Name = StringResolver.Get(-1292801026);
		this.pickCustomerButton.Size = new System.Drawing.Size(28, 24);
		this.pickCustomerButton.TabIndex = 3;
		this.pickCustomerButton.TabStop = false;
		this.pickCustomerButton.Click += new System.EventHandler(this.PickCustomerButton_Click);
		this.totalEdit.EditValue = new decimal(new int[] {
		0,
		0,
		0,
		0});
		this.totalEdit.Location = new System.Drawing.Point(136, 34);
		this.totalEdit.Name = StringResolver.Get(-1292185932);
		this.totalEdit.Properties.Appearance.Options.UseTextOptions = true;
		this.totalEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.totalEdit.Properties.DisplayFormat.FormatString = StringResolver.Get(-1292826732);
		this.totalEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.totalEdit.Properties.Mask.EditMask = StringResolver.Get(-1292826732);
		this.totalEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
		this.totalEdit.Size = new System.Drawing.Size(139, 20);
		this.totalEdit.TabIndex = 0;
		this.totalEdit.TabStop = false;
		this.userEdit.Enabled = false;
		this.userEdit.Location = new System.Drawing.Point(56, 32);
		this.userEdit.Name = StringResolver.Get(-1292800983);
		this.userEdit.Size = new System.Drawing.Size(63, 20);
		this.userEdit.TabIndex = 1;
		this.clockEdit.Enabled = false;
		this.clockEdit.Location = new System.Drawing.Point(56, 9);
		this.clockEdit.Name = StringResolver.Get(-1292800963);
		this.clockEdit.Size = new System.Drawing.Size(63, 20);
		this.clockEdit.TabIndex = 0;
		this.dateEdit.EditValue = null;
		this.dateEdit.Location = new System.Drawing.Point(537, 32);
		this.dateEdit.Name = StringResolver.Get(-1292800576);
		this.dateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
		new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.dateEdit.Properties.ValidateOnEnterKey = true;
		this.dateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
		new DevExpress.XtraEditors.Controls.EditorButton()});
		this.dateEdit.Size = new System.Drawing.Size(104, 20);
		this.dateEdit.TabIndex = 8;
		this.dateEdit.EditValueChanged += new System.EventHandler(this.DateEdit_EditValueChanged);
		this.dateEdit.Enter += new System.EventHandler(this.DateEdit_Enter);
		this.codeEdit.Location = new System.Drawing.Point(82, 9);
		this.codeEdit.Name = StringResolver.Get(-1292800560);
		this.codeEdit.Properties.MaxLength = 46;
		this.codeEdit.Properties.ValidateOnEnterKey = true;
		this.codeEdit.Size = new System.Drawing.Size(129, 20);
		this.codeEdit.TabIndex = 0;
		this.codeEdit.EditValueChanged += new System.EventHandler(this.CodeEdit_EditValueChanged);
		this.codeEdit.Enter += new System.EventHandler(this.CodeEdit_Enter);
		this.itemsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
		this.itemsGrid.Location = new System.Drawing.Point(0, 83);
		this.itemsGrid.MainView = this.itemsView;
		this.itemsGrid.Name = StringResolver.Get(-1292807545);
		this.itemsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
		this.consumedEditor,
		this.amountEditor,
		this.fillLink});
		this.itemsGrid.Size = new System.Drawing.Size(775, 219);
		this.itemsGrid.TabIndex = 1;
		this.itemsGrid.TabStop = false;
		this.itemsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
		this.itemsView});
		this.itemsGrid.Enter += new System.EventHandler(this.ItemsGrid_Enter);
		this.itemsGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ItemsGrid_KeyDown);
		this.itemsGrid.Leave += new System.EventHandler(this.ItemsGrid_Leave);
		this.itemsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
		this.idColumn,
		this.statusColumn,
		this.productCodeColumn,
		this.dateColumn,
		this.dueDateColumn,
		this.currencyColumn,
		this.rateColumn,
		this.quantityColumn,
		this.consumedColumn,
		this.remainingColumn,
		this.fillColumn,
		this.amountColumn,
		this.accountColumn,
		this.originalAmountColumn,
		this.originalConsumedColumn});
		this.itemsView.GridControl = this.itemsGrid;
		this.itemsView.Name = StringResolver.Get(-1292807544);
		this.itemsView.OptionsSelection.MultiSelect = true;
		this.itemsView.OptionsView.ShowGroupPanel = false;
		this.itemsView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.ItemsView_CustomRowCellEdit);
		this.itemsView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.ItemsView_PopupMenuShowing);
		this.itemsView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.ItemsView_CellValueChanged);
		this.itemsView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.ItemsView_ValidateRow);
		this.itemsView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.ItemsView_ValidatingEditor);
		this.idColumn.Caption = StringResolver.Get(-1292794530);
		this.idColumn.FieldName = StringResolver.Get(-1292813052);
		this.idColumn.Name = StringResolver.Get(-1292794514);
		this.idColumn.Width = 32;
		this.statusColumn.Caption = StringResolver.Get(-1292794500);
		this.statusColumn.FieldName = StringResolver.Get(-1292789343);
		this.statusColumn.Name = StringResolver.Get(-1292794609);
		this.statusColumn.Width = 30;
		this.productCodeColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.productCodeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.productCodeColumn.Caption = StringResolver.Get(-1292807526);
		this.productCodeColumn.FieldName = StringResolver.Get(-1292165235);
		this.productCodeColumn.Name = StringResolver.Get(-1292186046);
		this.productCodeColumn.OptionsColumn.AllowEdit = false;
		this.productCodeColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.productCodeColumn.OptionsColumn.ReadOnly = true;
		this.productCodeColumn.OptionsFilter.AllowAutoFilter = false;
		this.productCodeColumn.OptionsFilter.AllowFilter = false;
		this.productCodeColumn.Visible = true;
		this.productCodeColumn.VisibleIndex = 0;
		this.productCodeColumn.Width = 91;
		this.dateColumn.AppearanceCell.Options.UseTextOptions = true;
		this.dateColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.dateColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.dateColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.dateColumn.Caption = StringResolver.Get(-1292807496);
		this.dateColumn.FieldName = StringResolver.Get(-1292807496);
		this.dateColumn.Name = StringResolver.Get(-1292791991);
		this.dateColumn.OptionsColumn.AllowEdit = false;
		this.dateColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
		this.dateColumn.OptionsFilter.AllowAutoFilter = false;
		this.dateColumn.OptionsFilter.AllowFilter = false;
		this.dateColumn.Visible = true;
		this.dateColumn.VisibleIndex = 1;
		this.dateColumn.Width = 56;
		this.dueDateColumn.AppearanceCell.Options.UseTextOptions = true;
		this.dueDateColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.dueDateColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.dueDateColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.dueDateColumn.Caption = StringResolver.Get(-1292186022);
		this.dueDateColumn.FieldName = StringResolver.Get(-1292203675);
		this.dueDateColumn.Name = StringResolver.Get(-1292186005);
		this.dueDateColumn.OptionsColumn.AllowEdit = false;
		this.dueDateColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
		this.dueDateColumn.OptionsFilter.AllowAutoFilter = false;
		this.dueDateColumn.OptionsFilter.AllowFilter = false;
		this.dueDateColumn.Visible = true;
		this.dueDateColumn.VisibleIndex = 2;
		this.dueDateColumn.Width = 63;
		this.currencyColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.currencyColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.currencyColumn.Caption = StringResolver.Get(-1292804601);
		this.currencyColumn.FieldName = StringResolver.Get(-1292812728);
		this.currencyColumn.Name = StringResolver.Get(-1292185991);
		this.currencyColumn.OptionsColumn.AllowEdit = false;
		this.currencyColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.currencyColumn.OptionsFilter.AllowAutoFilter = false;
		this.currencyColumn.OptionsFilter.AllowFilter = false;
		this.currencyColumn.Visible = true;
		this.currencyColumn.VisibleIndex = 3;
		this.currencyColumn.Width = 59;
		this.rateColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.rateColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.rateColumn.Caption = StringResolver.Get(-1292803073);
		this.rateColumn.FieldName = StringResolver.Get(-1292183216);
		this.rateColumn.Name = StringResolver.Get(-1292795374);
		this.rateColumn.OptionsColumn.AllowEdit = false;
		this.rateColumn.OptionsColumn.AllowFocus = false;
		this.rateColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.rateColumn.OptionsFilter.AllowAutoFilter = false;
		this.rateColumn.OptionsFilter.AllowFilter = false;
		this.rateColumn.Visible = true;
		this.rateColumn.VisibleIndex = 4;
		this.rateColumn.Width = 53;
		this.quantityColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.quantityColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.quantityColumn.Caption = StringResolver.Get(-1292522130);
		this.quantityColumn.DisplayFormat.FormatString = StringResolver.Get(-1292826732);
		this.quantityColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.quantityColumn.FieldName = StringResolver.Get(-1292511963);
		this.quantityColumn.Name = StringResolver.Get(-1292186104);
		this.quantityColumn.OptionsColumn.AllowEdit = false;
		this.quantityColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.quantityColumn.OptionsFilter.AllowAutoFilter = false;
		this.quantityColumn.OptionsFilter.AllowFilter = false;
		this.quantityColumn.Visible = true;
		this.quantityColumn.VisibleIndex = 5;
		this.quantityColumn.Width = 84;
		this.consumedColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.consumedColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.consumedColumn.Caption = StringResolver.Get(-1292874886);
		this.consumedColumn.ColumnEdit = this.consumedEditor;
		this.consumedColumn.DisplayFormat.FormatString = StringResolver.Get(-1292826732);
		this.consumedColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.consumedColumn.FieldName = StringResolver.Get(-1292511947);
		this.consumedColumn.Name = StringResolver.Get(-1292874995);
		this.consumedColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.consumedColumn.OptionsFilter.AllowAutoFilter = false;
		this.consumedColumn.OptionsFilter.AllowFilter = false;
		this.consumedColumn.Visible = true;
		this.consumedColumn.VisibleIndex = 6;
		this.consumedColumn.Width = 84;
		this.consumedEditor.AutoHeight = false;
		this.consumedEditor.Mask.EditMask = StringResolver.Get(-1292826732);
		this.consumedEditor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
		this.consumedEditor.Name = StringResolver.Get(-1292874979);
		this.remainingColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.remainingColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.remainingColumn.Caption = StringResolver.Get(-1292790349);
		this.remainingColumn.DisplayFormat.FormatString = StringResolver.Get(-1292826732);
		this.remainingColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.remainingColumn.FieldName = StringResolver.Get(-1292183198);
		this.remainingColumn.Name = StringResolver.Get(-1292874968);
		this.remainingColumn.OptionsColumn.AllowEdit = false;
		this.remainingColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.remainingColumn.OptionsColumn.ReadOnly = true;
		this.remainingColumn.OptionsFilter.AllowAutoFilter = false;
		this.remainingColumn.OptionsFilter.AllowFilter = false;
		this.remainingColumn.Visible = true;
		this.remainingColumn.VisibleIndex = 7;
		this.remainingColumn.Width = 89;
		this.fillColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.fillColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.fillColumn.Caption = StringResolver.Get(-1292522123);
		this.fillColumn.ColumnEdit = this.fillLink;
		this.fillColumn.Name = StringResolver.Get(-1292037093);
		this.fillColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.fillColumn.OptionsFilter.AllowAutoFilter = false;
		this.fillColumn.OptionsFilter.AllowFilter = false;
		this.fillColumn.Visible = true;
		this.fillColumn.VisibleIndex = 8;
		this.fillColumn.Width = 30;
		this.fillLink.AutoHeight = false;
		this.fillLink.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292186062))));
		this.fillLink.ImageAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.fillLink.Name = StringResolver.Get(-1292185654);
		this.fillLink.Click += new System.EventHandler(this.FillLink_Click);
		this.amountColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.amountColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.amountColumn.Caption = StringResolver.Get(-1292185640);
		this.amountColumn.ColumnEdit = this.amountEditor;
		this.amountColumn.FieldName = StringResolver.Get(-1292512573);
		this.amountColumn.Name = StringResolver.Get(-1292185609);
		this.amountColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.amountColumn.OptionsFilter.AllowAutoFilter = false;
		this.amountColumn.OptionsFilter.AllowFilter = false;
		this.amountColumn.Visible = true;
		this.amountColumn.VisibleIndex = 9;
		this.amountColumn.Width = 148;
		this.amountEditor.AutoHeight = false;
		this.amountEditor.DisplayFormat.FormatString = StringResolver.Get(-1292826732);
		this.amountEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.amountEditor.Mask.EditMask = StringResolver.Get(-1292826732);
		this.amountEditor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
		this.amountEditor.Name = StringResolver.Get(-1292185726);
		this.accountColumn.Caption = StringResolver.Get(-1292185697);
		this.accountColumn.FieldName = StringResolver.Get(-1292773389);
		this.accountColumn.Name = StringResolver.Get(-1292185684);
		this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.buttonPanel.Controls.Add(this.fillButton);
		this.buttonPanel.Controls.Add(this.newButton);
		this.buttonPanel.Controls.Add(this.printButton);
		this.buttonPanel.Controls.Add(this.deleteButton);
		this.buttonPanel.Controls.Add(this.closePanel);
		this.buttonPanel.Controls.Add(this.saveButton);
		this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.buttonPanel.Location = new System.Drawing.Point(0, 81);
		this.buttonPanel.Name = StringResolver.Get(-1292800529);
		this.buttonPanel.Size = new System.Drawing.Size(775, 36);
		this.buttonPanel.TabIndex = 4;
		this.fillButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292185786))));
		this.fillButton.Location = new System.Drawing.Point(367, 6);
		this.fillButton.Name = StringResolver.Get(-1292185773);
		this.fillButton.Size = new System.Drawing.Size(102, 24);
		this.fillButton.TabIndex = 11;
		this.fillButton.Text = StringResolver.Get(-1292522123);
		this.fillButton.Click += new System.EventHandler(this.FillButton_Click);
		this.newButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292800524))));
		this.newButton.Location = new System.Drawing.Point(7, 6);
		this.newButton.Name = StringResolver.Get(-1292800626);
		this.newButton.Size = new System.Drawing.Size(84, 24);
		this.newButton.TabIndex = 0;
		this.newButton.Text = StringResolver.Get(-1292800610);
		this.newButton.Click += new System.EventHandler(this.NewButton_Click);
		this.newButton.Enter += new System.EventHandler(this.NewButton_Enter);
		this.printButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292806706))));
		this.printButton.Location = new System.Drawing.Point(277, 6);
		this.printButton.Name = StringResolver.Get(-1292806693);
		this.printButton.Size = new System.Drawing.Size(84, 24);
		this.printButton.TabIndex = 3;
		this.printButton.Text = StringResolver.Get(-1292806678);
		this.printButton.Click += new System.EventHandler(this.PrintButton_Click);
		this.printButton.Enter += new System.EventHandler(this.PrintButton_Enter);
		this.deleteButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292820174))));
		this.deleteButton.Location = new System.Drawing.Point(187, 6);
		this.deleteButton.Name = StringResolver.Get(-1292825069);
		this.deleteButton.Size = new System.Drawing.Size(84, 24);
		this.deleteButton.TabIndex = 2;
		this.deleteButton.Text = StringResolver.Get(-1292816689);
		this.deleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
		this.deleteButton.Enter += new System.EventHandler(this.DeleteButton_Enter);
		this.closePanel.Controls.Add(this.closeButton);
		this.closePanel.Dock = System.Windows.Forms.DockStyle.Right;
		this.closePanel.Location = new System.Drawing.Point(673, 0);
		this.closePanel.Name = StringResolver.Get(-1292800605);
		this.closePanel.Size = new System.Drawing.Size(102, 36);
		this.closePanel.TabIndex = 5;
		this.closeButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292806658))));
		this.closeButton.Location = new System.Drawing.Point(12, 6);
		this.closeButton.Name = StringResolver.Get(-1292806773);
		this.closeButton.Size = new System.Drawing.Size(84, 24);
		this.closeButton.TabIndex = 0;
		this.closeButton.Text = StringResolver.Get(-1292806758);
		this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
		this.closeButton.Enter += new System.EventHandler(this.CloseButton_Enter);
		this.saveButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292816685))));
		this.saveButton.Location = new System.Drawing.Point(97, 6);
		this.saveButton.Name = StringResolver.Get(-1292825510);
		this.saveButton.Size = new System.Drawing.Size(84, 24);
		this.saveButton.TabIndex = 1;
		this.saveButton.Text = StringResolver.Get(-1292825494);
		this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
		this.saveButton.Enter += new System.EventHandler(this.SaveButton_Enter);
		this.lookupView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
		this.lookupView1.Name = StringResolver.Get(-1292800600);
		this.lookupView1.OptionsSelection.EnableAppearanceFocusedCell = false;
		this.lookupView1.OptionsView.ShowGroupPanel = false;
		this.lookupView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
		this.lookupView2.Name = StringResolver.Get(-1292800690);
		this.lookupView2.OptionsSelection.EnableAppearanceFocusedCell = false;
		this.lookupView2.OptionsView.ShowGroupPanel = false;
		this.clockTimer.Enabled = true;
		this.clockTimer.Interval = 1000;
		this.clockTimer.Tick += new System.EventHandler(this.ClockTimer_Tick);
		this.bottomPanel.Controls.Add(this.noteLabel);
		this.bottomPanel.Controls.Add(this.totalsPanel);
		this.bottomPanel.Controls.Add(this.buttonPanel);
		this.bottomPanel.Controls.Add(this.removeRowButton);
		this.bottomPanel.Controls.Add(this.noteEdit);
		this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.bottomPanel.Location = new System.Drawing.Point(0, 302);
		this.bottomPanel.Name = StringResolver.Get(-1292800674);
		this.bottomPanel.Size = new System.Drawing.Size(775, 117);
		this.bottomPanel.TabIndex = 2;
		this.noteLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.noteLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.noteLabel.Location = new System.Drawing.Point(90, 8);
		this.noteLabel.Name = StringResolver.Get(-1292806978);
		this.noteLabel.Size = new System.Drawing.Size(76, 13);
		this.noteLabel.TabIndex = 60;
		this.noteLabel.Text = StringResolver.Get(-1292800665);
		this.totalsPanel.Controls.Add(this.expenseAccountButton);
		this.totalsPanel.Controls.Add(this.consumedTotalEdit);
		this.totalsPanel.Controls.Add(this.consumedTotalLabel);
		this.totalsPanel.Controls.Add(this.settleLabel);
		this.totalsPanel.Controls.Add(this.settleCheck);
		this.totalsPanel.Controls.Add(this.totalEdit);
		this.totalsPanel.Controls.Add(this.totalLabel);
		this.totalsPanel.Dock = System.Windows.Forms.DockStyle.Right;
		this.totalsPanel.Location = new System.Drawing.Point(462, 0);
		this.totalsPanel.Name = StringResolver.Get(-1292794427);
		this.totalsPanel.Size = new System.Drawing.Size(313, 81);
		this.totalsPanel.TabIndex = 3;
		this.expenseAccountButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292196536))));
		this.expenseAccountButton.Location = new System.Drawing.Point(279, 7);
		this.expenseAccountButton.Name = StringResolver.Get(-1292196509);
		this.expenseAccountButton.Size = new System.Drawing.Size(27, 23);
		this.expenseAccountButton.TabIndex = 71;
		this.expenseAccountButton.TabStop = false;
		this.expenseAccountButton.Click += new System.EventHandler(this.ExpenseAccountButton_Click);
		this.consumedTotalEdit.EditValue = new decimal(new int[] {
		0,
		0,
		0,
		0});
		this.consumedTotalEdit.Location = new System.Drawing.Point(136, 8);
		this.consumedTotalEdit.Name = StringResolver.Get(-1292185758);
		this.consumedTotalEdit.Properties.Appearance.Options.UseTextOptions = true;
		this.consumedTotalEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.consumedTotalEdit.Properties.DisplayFormat.FormatString = StringResolver.Get(-1292826732);
		this.consumedTotalEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.consumedTotalEdit.Properties.Mask.EditMask = StringResolver.Get(-1292826732);
		this.consumedTotalEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
		this.consumedTotalEdit.Size = new System.Drawing.Size(139, 20);
		this.consumedTotalEdit.TabIndex = 69;
		this.consumedTotalEdit.TabStop = false;
		this.consumedTotalLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.consumedTotalLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.consumedTotalLabel.Location = new System.Drawing.Point(32, 11);
		this.consumedTotalLabel.Name = StringResolver.Get(-1292816436);
		this.consumedTotalLabel.Size = new System.Drawing.Size(97, 13);
		this.consumedTotalLabel.TabIndex = 70;
		this.consumedTotalLabel.Text = StringResolver.Get(-1292185742);
		this.settleLabel.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.settleLabel.Appearance.ForeColor = System.Drawing.Color.Red;
		this.settleLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.settleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.settleLabel.Location = new System.Drawing.Point(68, 61);
		this.settleLabel.Name = StringResolver.Get(-1292816460);
		this.settleLabel.Size = new System.Drawing.Size(62, 13);
		this.settleLabel.TabIndex = 33;
		this.settleLabel.Text = StringResolver.Get(-1292185843);
		this.settleCheck.Location = new System.Drawing.Point(134, 59);
		this.settleCheck.Name = StringResolver.Get(-1292185825);
		this.settleCheck.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.settleCheck.Properties.Appearance.Options.UseFont = true;
		this.settleCheck.Properties.Caption = string.Empty;
		this.settleCheck.Size = new System.Drawing.Size(26, 19);
		this.settleCheck.TabIndex = 32;
		this.settleCheck.CheckedChanged += new System.EventHandler(this.SettleCheck_CheckedChanged);
		this.referenceLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.referenceLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.referenceLabel.Location = new System.Drawing.Point(462, 59);
		this.referenceLabel.Name = StringResolver.Get(-1292816509);
		this.referenceLabel.Size = new System.Drawing.Size(69, 13);
		this.referenceLabel.TabIndex = 35;
		this.referenceLabel.Text = StringResolver.Get(-1292185823);
		this.referenceEdit.Location = new System.Drawing.Point(537, 56);
		this.referenceEdit.Name = StringResolver.Get(-1292195973);
		this.referenceEdit.Properties.ValidateOnEnterKey = true;
		this.referenceEdit.Size = new System.Drawing.Size(104, 20);
		this.referenceEdit.TabIndex = 9;
		this.referenceEdit.EditValueChanged += new System.EventHandler(this.ReferenceEdit_EditValueChanged);
		this.paymentTypeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.paymentTypeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.paymentTypeLabel.Location = new System.Drawing.Point(462, 12);
		this.paymentTypeLabel.Name = StringResolver.Get(-1292816560);
		this.paymentTypeLabel.Size = new System.Drawing.Size(69, 13);
		this.paymentTypeLabel.TabIndex = 31;
		this.paymentTypeLabel.Text = StringResolver.Get(-1292494941);
		this.paymentTypeEdit.Location = new System.Drawing.Point(537, 9);
		this.paymentTypeEdit.Name = StringResolver.Get(-1292185805);
		this.paymentTypeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
		new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.paymentTypeEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		this.paymentTypeEdit.Size = new System.Drawing.Size(104, 20);
		this.paymentTypeEdit.TabIndex = 7;
		this.paymentTypeEdit.SelectedIndexChanged += new System.EventHandler(this.PaymentTypeEdit_SelectedIndexChanged);
		this.headerPanel.Controls.Add(this.referenceLabel);
		this.headerPanel.Controls.Add(this.currencyEdit);
		this.headerPanel.Controls.Add(this.referenceEdit);
		this.headerPanel.Controls.Add(this.accountLabel);
		this.headerPanel.Controls.Add(this.paymentTypeLabel);
		this.headerPanel.Controls.Add(this.accountEdit);
		this.headerPanel.Controls.Add(this.paymentTypeEdit);
		this.headerPanel.Controls.Add(this.rateLabel);
		this.headerPanel.Controls.Add(this.currencyLabel);
		this.headerPanel.Controls.Add(this.customerLabel);
		this.headerPanel.Controls.Add(this.dateLabel);
		this.headerPanel.Controls.Add(this.codeLabel);
		this.headerPanel.Controls.Add(this.infoPanel);
		this.headerPanel.Controls.Add(this.codeEdit);
		this.headerPanel.Controls.Add(this.dateEdit);
		this.headerPanel.Controls.Add(this.customerEdit);
		this.headerPanel.Controls.Add(this.rateEdit);
		this.headerPanel.Controls.Add(this.pickCustomerButton);
		this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.headerPanel.Location = new System.Drawing.Point(0, 0);
		this.headerPanel.Name = StringResolver.Get(-1292806738);
		this.headerPanel.Size = new System.Drawing.Size(775, 83);
		this.headerPanel.TabIndex = 0;
		this.currencyEdit.Location = new System.Drawing.Point(330, 32);
		this.currencyEdit.Name = StringResolver.Get(-1292661828);
		this.currencyEdit.Size = new System.Drawing.Size(126, 20);
		this.currencyEdit.TabIndex = 5;
		this.accountLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.accountLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.accountLabel.Location = new System.Drawing.Point(256, 12);
		this.accountLabel.Name = StringResolver.Get(-1292825150);
		this.accountLabel.Size = new System.Drawing.Size(68, 13);
		this.accountLabel.TabIndex = 62;
		this.accountLabel.Text = StringResolver.Get(-1292783461);
		this.accountEdit.Location = new System.Drawing.Point(330, 9);
		this.accountEdit.Name = StringResolver.Get(-1292807163);
		this.accountEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
		new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.accountEdit.Properties.NullText = string.Empty;
		this.accountEdit.Size = new System.Drawing.Size(126, 20);
		this.accountEdit.TabIndex = 4;
		this.accountEdit.EditValueChanged += new System.EventHandler(this.AccountEdit_EditValueChanged);
		this.accountEdit.Enter += new System.EventHandler(this.AccountEdit_Enter);
		this.rateLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.rateLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.rateLabel.Location = new System.Drawing.Point(256, 58);
		this.rateLabel.Name = StringResolver.Get(-1292801203);
		this.rateLabel.Size = new System.Drawing.Size(68, 13);
		this.rateLabel.TabIndex = 60;
		this.rateLabel.Text = StringResolver.Get(-1292800710);
		this.currencyLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.currencyLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.currencyLabel.Location = new System.Drawing.Point(256, 35);
		this.currencyLabel.Name = StringResolver.Get(-1292816792);
		this.currencyLabel.Size = new System.Drawing.Size(68, 13);
		this.currencyLabel.TabIndex = 59;
		this.currencyLabel.Text = StringResolver.Get(-1292816769);
		this.customerLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.customerLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.customerLabel.Location = new System.Drawing.Point(4, 35);
		this.customerLabel.Name = StringResolver.Get(-1292875233);
		this.customerLabel.Size = new System.Drawing.Size(76, 13);
		this.customerLabel.TabIndex = 57;
		this.customerLabel.Text = StringResolver.Get(-1292802206);
		this.dateLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.dateLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.dateLabel.Location = new System.Drawing.Point(462, 35);
		this.dateLabel.Name = StringResolver.Get(-1292801200);
		this.dateLabel.Size = new System.Drawing.Size(69, 13);
		this.dateLabel.TabIndex = 56;
		this.dateLabel.Text = StringResolver.Get(-1292801172);
		this.codeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.codeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.codeLabel.Location = new System.Drawing.Point(4, 12);
		this.codeLabel.Name = StringResolver.Get(-1292816831);
		this.codeLabel.Size = new System.Drawing.Size(76, 13);
		this.codeLabel.TabIndex = 55;
		this.codeLabel.Text = StringResolver.Get(-1292801156);
		this.infoPanel.Controls.Add(this.branchLabel);
		this.infoPanel.Controls.Add(this.userLabel);
		this.infoPanel.Controls.Add(this.clockLabel);
		this.infoPanel.Controls.Add(this.clockEdit);
		this.infoPanel.Controls.Add(this.userEdit);
		this.infoPanel.Controls.Add(this.branchEdit);
		this.infoPanel.Dock = System.Windows.Forms.DockStyle.Right;
		this.infoPanel.Location = new System.Drawing.Point(647, 0);
		this.infoPanel.Name = StringResolver.Get(-1292806814);
		this.infoPanel.Size = new System.Drawing.Size(128, 83);
		this.infoPanel.TabIndex = 8;
		this.branchLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.branchLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.branchLabel.Location = new System.Drawing.Point(3, 58);
		this.branchLabel.Name = StringResolver.Get(-1292816746);
		this.branchLabel.Size = new System.Drawing.Size(47, 13);
		this.branchLabel.TabIndex = 65;
		this.branchLabel.Text = StringResolver.Get(-1292801271);
		this.userLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.userLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.userLabel.Location = new System.Drawing.Point(8, 35);
		this.userLabel.Name = StringResolver.Get(-1292801253);
		this.userLabel.Size = new System.Drawing.Size(42, 13);
		this.userLabel.TabIndex = 61;
		this.userLabel.Text = StringResolver.Get(-1292801228);
		this.clockLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.clockLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.clockLabel.Location = new System.Drawing.Point(8, 12);
		this.clockLabel.Name = StringResolver.Get(-1292801223);
		this.clockLabel.Size = new System.Drawing.Size(42, 13);
		this.clockLabel.TabIndex = 60;
		this.clockLabel.Text = StringResolver.Get(-1292801838);
		this.originalAmountColumn.Caption = StringResolver.Get(-1292186432);
		this.originalAmountColumn.FieldName = StringResolver.Get(-1292165194);
		this.originalAmountColumn.Name = StringResolver.Get(-1292186432);
		this.originalConsumedColumn.Caption = StringResolver.Get(-1292186401);
		this.originalConsumedColumn.FieldName = StringResolver.Get(-1292165222);
		this.originalConsumedColumn.Name = StringResolver.Get(-1292186401);
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(775, 419);
		this.Controls.Add(this.itemsGrid);
		this.Controls.Add(this.headerPanel);
		this.Controls.Add(this.bottomPanel);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.Get(-1292825111))));
		this.KeyPreview = true;
		this.Name = StringResolver.Get(-1292037067);
		this.Text = StringResolver.Get(-1292233364);
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntryForm_FormClosing);
		this.Load += new System.EventHandler(this.EntryForm_Load);
		this.Shown += new System.EventHandler(this.EntryForm_Shown);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EntryForm_KeyDown);
		((System.ComponentModel.ISupportInitialize)(this.customerEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.branchEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.rateEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.noteEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.totalEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.userEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.clockEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties.VistaTimeProperties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dateEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.itemsGrid)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.itemsView)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.consumedEditor)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.fillLink)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.amountEditor)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
		this.buttonPanel.ResumeLayout(false);
		this.closePanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.lookupView1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.lookupView2)).EndInit();
		this.bottomPanel.ResumeLayout(false);
		this.totalsPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.consumedTotalEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.settleCheck.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.referenceEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.paymentTypeEdit.Properties)).EndInit();
		this.headerPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.currencyEdit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.accountEdit.Properties)).EndInit();
		this.infoPanel.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
