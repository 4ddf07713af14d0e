/*
 * Shows a paged, filterable and sortable grid of records read from the table held in
 * settlementTable. From it the user can add, edit, delete or flag records, or pick one when the
 * form is opened through ShowPicker. Every filter, sort and paging control funnels into
 * RefreshData, which runs a count query to size the pages and then a list query for the current
 * page. The loaded flag keeps RefreshData inert until OnFormLoad has built the grid columns and
 * combo items. Deleting a document queues stock, cost, posting and detail reversals plus the row
 * deletes into one BatchWriter, which is executed once per document.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

public sealed class EntrySearchForm : XtraForm
{
	/// <summary>
	/// Created once in the constructor and reused by QueueDetailReversal for every document it
	/// reads.
	/// </summary>
	private DataAccess detailAccess;

	/// <summary>
	/// Replaced with a new instance on each RefreshData call and set back to null once the page has
	/// been bound.
	/// </summary>
	private DataAccess listAccess;

	/// <summary>
	/// Like listAccess, rebuilt per RefreshData call; it runs the count query that sizes the pages.
	/// </summary>
	private DataAccess countAccess;

	/// <summary>
	/// Number of pages from the last successful count query; zero when the query found no rows.
	/// </summary>
	private long pageCount;

	/// <summary>
	/// Zero-based page shown in the grid. The paging buttons move it by one, and the date and days
	/// handlers reset it to 0. RefreshData falls back to 0 when it points past the last page.
	/// </summary>
	private long pageIndex;

	/// <summary>
	/// False until OnFormLoad has set up the grid; RefreshData returns at once while it is false,
	/// so change events fired during setup run no queries.
	/// </summary>
	private bool loaded;

	private PriceCalculator priceCalculator;

	private DocumentValidator documentValidator;

	private ComboBinder comboBinder;

	private DefaultOptions defaultOptions;

	/// <summary>
	/// Table name used by the flag update in OnMarkItemClick and by the header delete in
	/// DeleteDocument.
	/// </summary>
	private string settlementTable = StringResolver.Get(-1292548851);

	/// <summary>
	/// Detail table name; DeleteDocument deletes from it, and QueueDetailReversal uses it as the
	/// name of the table it fills.
	/// </summary>
	private string settlementDetailTable = StringResolver.Get(-1292202852);

	/// <summary>
	/// Empty means RefreshData adds no direction filter. ViewModes.Ledger and ViewModes.Detail
	/// choose which update QueueDetailReversal queues. The value is also handed to ActionDialog.
	/// </summary>
	private string viewMode = string.Empty;

	/// <summary>
	/// Spliced between two fixed fragments of both queries in RefreshData, so it must be set before
	/// the first refresh, as OnFormLoad does.
	/// </summary>
	private string statusText = string.Empty;

	/// <summary>
	/// Stays -1 unless OnOkClick sets it to 1; ShowPicker returns it after the dialog closes.
	/// </summary>
	private int pickResult = -1;

	private string selectedName = string.Empty;

	private string selectedCode = string.Empty;

	private string selectedNumber = string.Empty;

	private AccessChecker accessChecker;

	/// <summary>
	/// Set only by ShowPicker; it hides the mark button on load and turns off the right-click menu.
	/// </summary>
	private bool pickerMode;

	private DataContext dataContext = new DataContext();

	private ProfileValidator profileValidator = new ProfileValidator(AppContext.CurrentUser);

	private int selectedRow = -1;

	private string selectedDocumentNumber = string.Empty;

	private string messageText = string.Empty;

	/// <summary>
	/// Drives the right-click menu; its RefreshHandler routes menu choices to OnGridMenuItemClick.
	/// </summary>
	private GridHelper gridHelper;

	private GridHelper menuGridHelper;

	/// <summary>
	/// barManager and popupMenu back the two flag items built in InitializeMarkMenu.
	/// </summary>
	private BarManager barManager = new BarManager();

	private PopupMenu popupMenu = new PopupMenu();

	private IContainer components;

	private SimpleButton editButton;

	private PanelControl filterPanel;

	private ComboBoxEdit sortFieldComboBox;

	private Label sortFieldLabel;

	private SimpleButton clearButton;

	private SimpleButton searchButton;

	private Label totalLabel;

	private TextEdit keywordTextEdit;

	private Label keywordLabel;

	private Label pageLabel;

	private DevExpress.XtraGrid.GridControl gridControl;

	private GridView gridView;

	private PanelControl bottomPanel;

	private Panel rightButtonPanel;

	private SimpleButton okButton;

	private SimpleButton closeButton;

	private SimpleButton deleteButton;

	private SimpleButton addButton;

	private SimpleButton nextPageButton;

	private SimpleButton previousPageButton;

	private PanelControl contentPanel;

	private PanelControl mainPanel;

	private CheckButton ascendingButton;

	private CheckButton descendingButton;

	private ComboBoxEdit daysComboBox;

	private Label daysLabel;

	private Label daysSuffixLabel;

	private ComboBoxEdit branchComboBox;

	private Label branchLabel;

	private ComboBoxEdit directionComboBox;

	private Label directionLabel;

	private DateEdit fromDateEdit;

	private DateEdit toDateEdit;

	private Label toLabel;

	private Label dateLabel;

	private DropDownButton markDropDownButton;

	/// <summary>
	/// InitializeComponent runs first so that the controls touched below, such as okButton, exist.
	/// The OK button starts hidden and only ShowPicker shows it.
	/// </summary>
	public EntrySearchForm(string viewMode) : base()
	{
		this.InitializeComponent();
		this.viewMode = viewMode;
		this.loaded = false;
		this.detailAccess = new DataAccess(AppContext.CurrentUser);
		this.documentValidator = new DocumentValidator();
		this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
		this.okButton.Visible = false;
		this.accessChecker = new AccessChecker();
		this.comboBinder = new ComboBinder(AppContext.CurrentUser);
		this.defaultOptions = new DefaultOptions();
	}

	/// <summary>
	/// Order matters. InitializeGrid fills the combos and dates while loaded is still false, so the
	/// change events it raises skip RefreshData. Only after loaded is set do queries run.
	/// </summary>
	private void OnFormLoad(object sender, EventArgs e)
	{
		this.InitializeGrid();
		this.InitializeMarkMenu();
		this.loaded = true;
		// Set after loaded is true, so if this changes the state it raises CheckedChanged and runs
		// RefreshData through OnDescendingCheckedChanged, before the explicit call below.
		this.descendingButton.Checked = true;
		this.comboBinder.BindBranches(this.branchComboBox, true);
		// The blank first item leaves the direction unfiltered. The other two strings are the same
		// ones RefreshData compares against, and the same ones written into each row's derived
		// column.
		this.directionComboBox.Properties.Items.Clear();
		this.directionComboBox.Properties.Items.Add(string.Empty);
		this.directionComboBox.Properties.Items.Add(StringResolver.Get(-1292801917));
		this.directionComboBox.Properties.Items.Add(StringResolver.Get(-1292801897));
		// statusText must hold its value before RefreshData builds the queries.
		this.statusText = StringResolver.Get(-1292802192);
		this.Text = StringResolver.Get(-1292197288);
		this.directionComboBox.Visible = false;
		this.directionLabel.Visible = false;
		RefreshData();
		// Read-only access hides the mark button outright. Otherwise it gets its hint, and picker
		// mode hides it too.
		if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.ReadOnly)
		{
			this.markDropDownButton.Visible = false;
		}
		else
		{
			ApplyMarkButtonHint();
			if (this.pickerMode)
			{
				this.markDropDownButton.Visible = false;
			}
		}
		DataHelper.ApplyStyle(this.bottomPanel);
		DataHelper.ApplyStyle(this.addButton);
		DataHelper.ApplyStyle(this.editButton);
		DataHelper.ApplyStyle(this.deleteButton);
		DataHelper.ApplyStyle(this.closeButton);
		DataHelper.ApplyStyle(this.nextPageButton);
		DataHelper.ApplyStyle(this.previousPageButton);
		DataHelper.ApplyStyle(this.okButton);
		DataHelper.ApplyStyle(this.markDropDownButton);
	}

	/// <summary>
	/// Builds the drop-down behind markDropDownButton with two items that share one click handler.
	/// The handler tells them apart only by Hint, so each Hint string here must match the one
	/// compared in OnMarkItemClick.
	/// </summary>
	private void InitializeMarkMenu()
	{
		this.menuGridHelper = new GridHelper(this);
		this.menuGridHelper.ConfigureOptions(true, true, true, false, false);
		this.barManager.Form = this;
		this.popupMenu.Manager = this.barManager;
		BarButtonItem item = new BarButtonItem();
		item.Caption = StringResolver.Get(-1292801957);
		item.Id = 0;
		item.Hint = StringResolver.Get(-1292812448);
		item.Glyph = iResLib.Properties.Resources.checkbox_yes;
		item.ItemClick += new ItemClickEventHandler(this.OnMarkItemClick);
		this.popupMenu.ItemLinks.Add(item);
		this.barManager.Items.Add(item);
		item = new BarButtonItem();
		item.Caption = StringResolver.Get(-1292802042);
		item.Id = 1;
		item.Hint = StringResolver.Get(-1292827428);
		item.Glyph = iResLib.Properties.Resources.checkbox_no;
		item.ItemClick += new ItemClickEventHandler(this.OnMarkItemClick);
		this.popupMenu.ItemLinks.Add(item);
		this.barManager.Items.Add(item);
		this.markDropDownButton.DropDownControl = this.popupMenu;
	}

	/// <summary>
	/// For each selected row, reads the value of one column and runs its own BatchWriter update on
	/// settlementTable, setting a flag column to true or false depending on which menu item was
	/// clicked. Each update executes at once, and every update that returns 0 triggers a
	/// RefreshData.
	/// </summary>
	private void OnMarkItemClick(object sender, ItemClickEventArgs e)
	{
		BatchWriter writer;
		int i;
		string[] numbers;
		int[] rows;
		string error = string.Empty;
		// The row handles are captured once before the loop, so later refreshes do not change
		// which handles are visited.
		rows = this.gridView.GetSelectedRows();
		numbers = new string[this.gridView.GetSelectedRows().Length];
		for (i = 0; i < numbers.Length; i++)
		{
			numbers[i] = this.gridView.GetRowCellValue(rows[i], StringResolver.Get(-1292817311)).ToString();
			writer = new BatchWriter();
			writer.Begin(BatchWriter.BatchOperation.Update, this.settlementTable);
			// If the Hint matches neither string, no SetValue is queued and the update carries
			// only the Where clause.
			if (e.Item.Hint == StringResolver.Get(-1292812448))
			{
				writer.SetValue(StringResolver.Get(-1292802013), true);
			}
			else if (e.Item.Hint == StringResolver.Get(-1292827428))
			{
				writer.SetValue(StringResolver.Get(-1292802013), false);
			}
			// The Where call uses the same column name read at the top of the loop, paired with
			// this row's value.
			writer.Where(StringResolver.Get(-1292817311), StringResolver.Get(-1292828373), numbers[i], string.Empty);
			writer.AddStatement();
			int result = writer.Execute(out error);
			writer = null;
			if (result == 0)
			{
				this.RefreshData();
			}
		}
	}

	/// <summary>
	/// Delegates to Messages.SetMarkHint; OnFormLoad calls it only when the mark button stays
	/// usable.
	/// </summary>
	private void ApplyMarkButtonHint()
	{
		Messages.SetMarkHint(this.markDropDownButton);
	}

	/// <summary>
	/// Maps the text shown in the sort combo to the column name that RefreshData splices into its
	/// list query. Some captions map to a different name and some to themselves. Any text without a
	/// branch, including an empty one, falls back to the same column as the first branch.
	/// </summary>
	private string GetSortColumn(string sortField)
	{
		string column = string.Empty;
		if (sortField == StringResolver.Get(-1292807526))
		{
			column = StringResolver.Get(-1292813033);
		}
		else if (sortField == StringResolver.Get(-1292807496))
		{
			column = StringResolver.Get(-1292807496);
		}
		else if (sortField == StringResolver.Get(-1292197263))
		{
			column = StringResolver.Get(-1292197375);
		}
		else if (sortField == StringResolver.Get(-1292802000))
		{
			column = StringResolver.Get(-1292803160);
		}
		else if (sortField == StringResolver.Get(-1292819461))
		{
			column = StringResolver.Get(-1292819461);
		}
		else if (sortField == StringResolver.Get(-1292804601))
		{
			column = StringResolver.Get(-1292812728);
		}
		else if (sortField == StringResolver.Get(-1292807592))
		{
			column = StringResolver.Get(-1292197348);
		}
		else if (sortField == StringResolver.Get(-1292790349))
		{
			column = StringResolver.Get(-1292203579);
		}
		else
		{
			column = StringResolver.Get(-1292813033);
		}
		return column;
	}

	/// <summary>
	/// Adds the grid columns, fills the sort and days combos, and sets the date range. It runs
	/// before loaded is true, so the change events raised by these assignments do not query.
	/// </summary>
	private void InitializeGrid()
	{
		this.gridHelper = new GridHelper(this);
		this.gridHelper.Configure(true, true);
		this.gridHelper.ConfigureOptions(true, true, true, false, false);
		this.gridHelper.SetMenuHandler(new GridHelper.RefreshHandler(this.OnGridMenuItemClick));
		DataHelper.AddColumn(this.gridView, StringResolver.Get(-1292807526), StringResolver.Get(-1292813033), StringResolver.Get(-1292813033), 120, false, string.Empty, true, 0);
		DataHelper.AddColumn(this.gridView, StringResolver.Get(-1292807496), StringResolver.Get(-1292807496), StringResolver.Get(-1292807496), 120, false, StringResolver.Get(-1292826868), true, 1);
		DataHelper.AddColumn(this.gridView, StringResolver.Get(-1292199449), StringResolver.Get(-1292199449), StringResolver.Get(-1292199449), 120, false, string.Empty, false, 1);
		DataHelper.AddColumn(this.gridView, StringResolver.Get(-1292801635), StringResolver.Get(-1292803160), StringResolver.Get(-1292803160), 70, false, string.Empty, true, 1);
		DataHelper.AddColumn(this.gridView, StringResolver.Get(-1292819461), StringResolver.Get(-1292819461), StringResolver.Get(-1292819461), 150, false, string.Empty, true, 1);
		// The format argument appends AppSettings.QuantityDecimals, so the decimals shown follow
		// that setting.
		DataHelper.AddColumn(this.gridView, StringResolver.Get(-1291995922), StringResolver.Get(-1291995922), StringResolver.Get(-1292490918), 90, false, StringResolver.Get(-1292826732) + AppSettings.QuantityDecimals.ToString(), true, 1);
		DataHelper.AddColumn(this.gridView, StringResolver.Get(-1292807592), StringResolver.Get(-1292807592), StringResolver.Get(-1292807592), 150, false, string.Empty, true, 1);
		DataHelper.AddColumn(this.gridView, StringResolver.Get(-1292804601), StringResolver.Get(-1292812728), StringResolver.Get(-1292812728), 70, false, string.Empty, true, 1);
		DataHelper.AddColumn(this.gridView, StringResolver.Get(-1292801602), StringResolver.Get(-1292803177), StringResolver.Get(-1292803177), 80, false, string.Empty, true, 1);
		DataHelper.AddColumn(this.gridView, StringResolver.Get(-1292801710), StringResolver.Get(-1292804050), StringResolver.Get(-1292804050), 80, false, string.Empty, true, 1);
		DataHelper.AddColumn(this.gridView, StringResolver.Get(-1292801674), StringResolver.Get(-1292803254), StringResolver.Get(-1292803254), 80, false, string.Empty, true, 1);
		DataHelper.AddColumn(this.gridView, StringResolver.Get(-1292801790), StringResolver.Get(-1292801783), StringResolver.Get(-1292801783), 80, false, string.Empty, true, 1);
		DataHelper.AddColumn(this.gridView, StringResolver.Get(-1292801761), StringResolver.Get(-1292806155), StringResolver.Get(-1292806155), 80, false, string.Empty, false, -1);
		this.sortFieldComboBox.Properties.Items.Add(StringResolver.Get(-1292807526));
		this.sortFieldComboBox.Properties.Items.Add(StringResolver.Get(-1292807496));
		this.sortFieldComboBox.Properties.Items.Add(StringResolver.Get(-1292802000));
		this.sortFieldComboBox.Properties.Items.Add(StringResolver.Get(-1292819461));
		this.sortFieldComboBox.Properties.Items.Add(StringResolver.Get(-1292804601));
		this.sortFieldComboBox.Properties.Items.Add(StringResolver.Get(-1292807592));
		// The default sort choice maps to itself in GetSortColumn.
		this.sortFieldComboBox.EditValue = StringResolver.Get(-1292807496);
		// RefreshData passes any non-empty choice to Convert.ToInt32, so every item after the
		// blank one must parse as an integer. The blank item means no days filter.
		this.daysComboBox.Properties.Items.Add(string.Empty);
		this.daysComboBox.Properties.Items.Add(StringResolver.Get(-1292827420));
		this.daysComboBox.Properties.Items.Add(StringResolver.Get(-1292827452));
		this.daysComboBox.Properties.Items.Add(StringResolver.Get(-1292801745));
		this.daysComboBox.Properties.Items.Add(StringResolver.Get(-1292801740));
		this.daysComboBox.Properties.Items.Add(StringResolver.Get(-1292801731));
		this.daysComboBox.EditValue = string.Empty;
		this.daysLabel.Visible = false;
		this.daysComboBox.Visible = false;
		this.daysSuffixLabel.Visible = false;
		// The range runs from the first day of the current month at 00:00:00 to the last second of
		// that month. For a 30-day month, adding one month gives day 1 of the next month, and
		// minus one second gives day 30 at 23:59:59.
		DateTime now = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
		DateTime now2 = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
		now2 = now2.AddMonths(1);
		now2 = now2.AddSeconds(-1.0);
		this.fromDateEdit.EditValue = now;
		this.toDateEdit.EditValue = now2;
	}

	/// <summary>
	/// The custom menu is shown only outside picker mode, so a picker cannot reach add, edit or
	/// delete through it.
	/// </summary>
	private void OnGridMouseUp(object sender, MouseEventArgs e)
	{
		if (this.pickerMode)
		{
			return;
		}
		if (e.Button == MouseButtons.Right)
		{
			this.gridHelper.ShowMenu(this.gridControl, e.Location, Control.MousePosition);
		}
	}

	/// <summary>
	/// Dispatches on the text of the chosen menu item to the same handlers the buttons use. Null
	/// arguments are fine because those handlers never read them.
	/// </summary>
	private void OnGridMenuItemClick(object sender, object item)
	{
		if (item.ToString().Equals(StringResolver.Get(-1292807187)))
		{
			this.OnAddClick(null, null);
			return;
		}
		if (item.ToString().Equals(StringResolver.Get(-1292807181)))
		{
			this.OnEditClick(null, null);
			return;
		}
		if (item.ToString().Equals(StringResolver.Get(-1292807290)))
		{
			this.OnDeleteClick(null, null);
		}
	}

	/// <summary>
	/// Turns the form into a modal chooser. Editing controls are hidden and OK is shown, and the
	/// call blocks in ShowDialog. It returns 1 only if OnOkClick ran, otherwise -1.
	/// </summary>
	public int ShowPicker()
	{
		this.pickerMode = true;
		this.addButton.Visible = false;
		this.okButton.Visible = true;
		this.editButton.Visible = false;
		this.deleteButton.Visible = false;
		this.markDropDownButton.Visible = false;
		base.ShowDialog();
		return this.pickResult;
	}

	/// <summary>
	/// These accessors expose the fields that OnOkClick overwrites with the chosen row's values.
	/// </summary>
	public void SetSelectedName(string value)
	{
		this.selectedName = value;
	}

	public string GetSelectedName()
	{
		return this.selectedName;
	}

	public void SetSelectedCode(string value)
	{
		this.selectedCode = value;
	}

	public string GetSelectedCode()
	{
		return this.selectedCode;
	}

	public void SetSelectedNumber(string value)
	{
		this.selectedNumber = value;
	}

	public string GetSelectedNumber()
	{
		return this.selectedNumber;
	}

	/// <summary>
	/// Builds the count and list queries from the same fixed prefix, statusText and filter
	/// fragments, and gives both the same parameters. The count decides the page total and the
	/// paging buttons; the list query adds sort order, limit and offset for the current page. A
	/// positive result from either Fill call returns early, leaving labels and grid as they were.
	/// </summary>
	public void RefreshData()
	{
		if (!this.loaded)
		{
			return;
		}
		string filter;
		string listSql = string.Empty;
		string countSql = string.Empty;
		filter = string.Empty;
		DataTable table;
		long pages;
		long total;
		int days;
		int rowIndex;
		DateTime since = DateTime.Now;
		days = 0;
		total = 0L;
		pages = 0L;
		DateTime toDate = this.toDateEdit.DateTime;
		this.countAccess = new DataAccess(AppContext.CurrentUser);
		this.listAccess = new DataAccess(AppContext.CurrentUser);
		listSql = StringResolver.Get(-1292196904) + this.statusText + StringResolver.Get(-1292197004);
		countSql = StringResolver.Get(-1292197000) + this.statusText + StringResolver.Get(-1292197004);
		// With a non-empty viewMode, the direction combo picks payment or receipt rows. While its
		// text is blank, the filter names both account types.
		if (!this.viewMode.Equals(string.Empty))
		{
			if (this.directionComboBox.Text.Equals(StringResolver.Get(-1292801917)))
			{
				filter = StringResolver.Get(-1292197746) + AccountTypes.Payment + StringResolver.Get(-1292790218);
			}
			else if (this.directionComboBox.Text.Equals(StringResolver.Get(-1292801897)))
			{
				filter = StringResolver.Get(-1292197746) + AccountTypes.Receipt + StringResolver.Get(-1292790218);
			}
			else
			{
				filter = StringResolver.Get(-1292197728) + AccountTypes.Payment + StringResolver.Get(-1292789967) + AccountTypes.Receipt + StringResolver.Get(-1292790587);
			}
		}
		listSql += filter;
		countSql += filter;
		// The days fragment is appended whenever the combo is non-empty, but its parameter is
		// added below only when days is above zero. For example, 30 sets since to now minus 30
		// days.
		if (!this.daysComboBox.EditValue.ToString().Equals(string.Empty))
		{
			filter = StringResolver.Get(-1292197824);
			days = Convert.ToInt32(this.daysComboBox.EditValue);
			since = since.AddDays(days * -1);
			listSql += filter;
			countSql += filter;
		}
		filter = StringResolver.Get(-1292197770);
		filter += StringResolver.Get(-1292790734);
		// The branch fragment is added only when a branch is chosen, although the branch parameter
		// is always supplied to both queries.
		if (!this.branchComboBox.Text.Equals(string.Empty))
		{
			filter += StringResolver.Get(-1292197500);
		}
		listSql += filter;
		countSql += filter;
		this.countAccess.SetCommand(countSql);
		// The five keyword parameters wrap the typed text in the same resolved string on both
		// sides. The text is passed as a parameter value, not spliced into the SQL.
		this.countAccess.AddParameter(StringResolver.Get(-1292803658), StringResolver.Get(-1292790289) + this.keywordTextEdit.Text + StringResolver.Get(-1292790289));
		this.countAccess.AddParameter(StringResolver.Get(-1292790395), StringResolver.Get(-1292790289) + this.keywordTextEdit.Text + StringResolver.Get(-1292790289));
		this.countAccess.AddParameter(StringResolver.Get(-1292790382), StringResolver.Get(-1292790289) + this.keywordTextEdit.Text + StringResolver.Get(-1292790289));
		this.countAccess.AddParameter(StringResolver.Get(-1292751936), StringResolver.Get(-1292790289) + this.keywordTextEdit.Text + StringResolver.Get(-1292790289));
		this.countAccess.AddParameter(StringResolver.Get(-1292790281), StringResolver.Get(-1292790289) + this.keywordTextEdit.Text + StringResolver.Get(-1292790289));
		this.countAccess.AddParameter(StringResolver.Get(-1292534707), this.branchComboBox.EditValue);
		this.countAccess.AddParameter(StringResolver.Get(-1292806178), this.fromDateEdit.EditValue);
		this.countAccess.AddParameter(StringResolver.Get(-1292817932), toDate);
		if (days > 0)
		{
			this.countAccess.AddParameter(StringResolver.Get(-1292790362), since);
		}
		table = null;
		if (this.countAccess.Fill(StringResolver.Get(-1292815181), ref table, true) > 0)
		{
			return;
		}
		if (table.Rows.Count > 0)
		{
			total = Convert.ToInt64(table.Rows[0][StringResolver.Get(-1292790349)]);
		}
		this.countAccess = null;
		// Pages are rounded up. With PageSize 20, a total of 45 gives 45 % 20 = 5, so 2 + 1 = 3
		// pages. A total of 40 gives exactly 2, and 0 gives 0.
		if (total % AppSettings.PageSize == 0L)
		{
			pages = total / AppSettings.PageSize;
		}
		else
		{
			pages = total / AppSettings.PageSize + 1L;
		}
		this.pageCount = pages;
		// This clamps a page index left beyond the end by a narrower filter. For example, index 2
		// (third page) with only 2 pages resets to 0. With 0 pages, 1 > 0 also resets it.
		if (this.pageIndex + 1L > pages)
		{
			this.pageIndex = 0L;
		}
		// Zero or one page disables both buttons. On the first page only Next is enabled, on the
		// last page only Previous, and in between both.
		if (pages == 1L || pages == 0L)
		{
			this.previousPageButton.Enabled = false;
			this.nextPageButton.Enabled = false;
		}
		else if (this.pageIndex + 1L == 1L)
		{
			this.previousPageButton.Enabled = false;
			this.nextPageButton.Enabled = true;
		}
		else if (this.pageIndex + 1L == this.pageCount)
		{
			this.previousPageButton.Enabled = true;
			this.nextPageButton.Enabled = false;
		}
		else
		{
			this.previousPageButton.Enabled = true;
			this.nextPageButton.Enabled = true;
		}
		if (pages == 0L)
		{
			this.pageLabel.Text = StringResolver.Get(-1292815795);
		}
		else
		{
			this.pageLabel.Text = StringResolver.Get(-1292790457) + (this.pageIndex + 1L).ToString() + StringResolver.Get(-1292790454) + pages.ToString();
		}
		if (total > 0L)
		{
			this.totalLabel.Text = StringResolver.Get(-1292790448) + total.ToString() + StringResolver.Get(-1292822648);
		}
		else
		{
			this.totalLabel.Text = StringResolver.Get(-1292790401);
		}
		if (this.ascendingButton.Checked)
		{
			listSql = listSql + StringResolver.Get(-1292790504) + this.GetSortColumn(this.sortFieldComboBox.Text) + StringResolver.Get(-1292790487);
		}
		else
		{
			listSql = listSql + StringResolver.Get(-1292790504) + this.GetSortColumn(this.sortFieldComboBox.Text) + StringResolver.Get(-1292790467);
		}
		// The offset is pageIndex times PageSize; the third page (index 2) with PageSize 20 starts
		// at row 40.
		listSql = listSql + StringResolver.Get(-1292791090) + AppSettings.PageSize.ToString() + StringResolver.Get(-1292791085) + (this.pageIndex * AppSettings.PageSize).ToString() + StringResolver.Get(-1292827653);
		this.listAccess.SetCommand(listSql);
		this.listAccess.AddParameter(StringResolver.Get(-1292803658), StringResolver.Get(-1292790289) + this.keywordTextEdit.Text + StringResolver.Get(-1292790289));
		this.listAccess.AddParameter(StringResolver.Get(-1292790395), StringResolver.Get(-1292790289) + this.keywordTextEdit.Text + StringResolver.Get(-1292790289));
		this.listAccess.AddParameter(StringResolver.Get(-1292790382), StringResolver.Get(-1292790289) + this.keywordTextEdit.Text + StringResolver.Get(-1292790289));
		this.listAccess.AddParameter(StringResolver.Get(-1292751936), StringResolver.Get(-1292790289) + this.keywordTextEdit.Text + StringResolver.Get(-1292790289));
		this.listAccess.AddParameter(StringResolver.Get(-1292790281), StringResolver.Get(-1292790289) + this.keywordTextEdit.Text + StringResolver.Get(-1292790289));
		this.listAccess.AddParameter(StringResolver.Get(-1292534707), this.branchComboBox.EditValue);
		this.listAccess.AddParameter(StringResolver.Get(-1292806178), this.fromDateEdit.EditValue);
		this.listAccess.AddParameter(StringResolver.Get(-1292817932), toDate);
		if (days > 0)
		{
			this.listAccess.AddParameter(StringResolver.Get(-1292790362), since);
		}
		table = null;
		if (this.listAccess.Fill(StringResolver.Get(-1292815181), ref table, true) > 0)
		{
			return;
		}
		// Adds a text column derived per row. Rows whose type equals AccountTypes.ReceiptDocument
		// get the receipt label, and all others get the payment label. OnGridClick reads this
		// column to enable or disable the mark button.
		table.Columns.Add(StringResolver.Get(-1292801783), typeof(string));
		rowIndex = 0;
		foreach (DataRow row in table.Rows)
		{
			if (DataHelper.ToText(row[StringResolver.Get(-1292806155)]).Equals(AccountTypes.ReceiptDocument))
			{
				table.Rows[rowIndex][StringResolver.Get(-1292801783)] = StringResolver.Get(-1292801897);
			}
			else
			{
				table.Rows[rowIndex][StringResolver.Get(-1292801783)] = StringResolver.Get(-1292801917);
			}
			rowIndex++;
		}
		// Keeps the first selected row handle across rebinding. With no selection, the index on
		// the empty array throws, is swallowed, and leaves -1.
		int selected = -1;
		try
		{
			selected = this.gridView.GetSelectedRows()[0];
		}
		catch (Exception)
		{
		}
		// Multi-row selection is set before binding, so the delete and flag handlers can act on
		// several rows.
		this.gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
		this.gridView.OptionsSelection.MultiSelect = true;
		this.gridControl.DataSource = table;
		this.listAccess = null;
		this.gridView.ClearSelection();
		this.gridView.SelectRow(selected);
		this.listAccess = null;
	}

	/// <summary>
	/// Keeps the keyword box stretched to the form width, with Search and Clear following it 5
	/// pixels apart. At width 864 with the box at Left 114, the box becomes 630 wide, Search moves
	/// to 749 and Clear to 796. Layout errors are swallowed.
	/// </summary>
	private void OnFormResize(object sender, EventArgs e)
	{
		try
		{
			this.keywordTextEdit.Width = base.Width - this.keywordTextEdit.Left - 120;
			this.searchButton.Left = this.keywordTextEdit.Left + this.keywordTextEdit.Width + 5;
			this.clearButton.Left = this.searchButton.Left + this.searchButton.Width + 5;
		}
		catch (Exception)
		{
		}
	}

	private void OnSearchClick(object sender, EventArgs e)
	{
		this.RefreshData();
	}

	/// <summary>
	/// Only the enabled state set in RefreshData stops these from stepping past the first or last
	/// page.
	/// </summary>
	private void OnPreviousPageClick(object sender, EventArgs e)
	{
		this.pageIndex -= 1L;
		this.RefreshData();
	}

	private void OnNextPageClick(object sender, EventArgs e)
	{
		this.pageIndex += 1L;
		this.RefreshData();
	}

	private void OnCloseClick(object sender, EventArgs e)
	{
		base.Close();
	}

	/// <summary>
	/// Clears the keyword and sets the branch combo back to AppSettings.DefaultBranch, but leaves
	/// the dates and sort as they are.
	/// </summary>
	private void OnClearClick(object sender, EventArgs e)
	{
		this.keywordTextEdit.Text = string.Empty;
		this.branchComboBox.EditValue = AppSettings.DefaultBranch;
		this.RefreshData();
	}

	private void OnFilterChanged(object sender, EventArgs e)
	{
		this.RefreshData();
	}

	private void OnSortFieldChanged(object sender, EventArgs e)
	{
		this.RefreshData();
	}

	/// <summary>
	/// Checks add rights first, and the resulting authorization code travels with the new edit
	/// form. If DataHelper.ActivateOpenForm returns true, the new form is dropped unshown.
	/// Otherwise it is opened as a child of this form's MDI parent.
	/// </summary>
	private void OnAddClick(object sender, EventArgs e)
	{
		string authorization;
		if (!this.accessChecker.Authorize(StringResolver.Get(-1292202524), AccessChecker.AccessLevel.Add, true, out authorization))
		{
			return;
		}
		DocumentEditForm form = new DocumentEditForm(AccountTypes.Payment);
		form.authorizationCode = authorization;
		if (DataHelper.ActivateOpenForm(form, base.MdiParent, false, true))
		{
			form = null;
			return;
		}
		form.MdiParent = base.MdiParent;
		form.Show();
	}

	/// <summary>
	/// Reads the key and type from the first selected row. An empty selection or a null cell throws
	/// inside the try, so the user gets a message and no form opens. The document number is also
	/// passed to ActivateOpenForm.
	/// </summary>
	private void OnEditClick(object sender, EventArgs e)
	{
		DocumentEditForm form;
		int row;
		string number;
		string type;
		string authorization;
		if (!this.accessChecker.Authorize(StringResolver.Get(-1292202524), AccessChecker.AccessLevel.Edit, true, out authorization))
		{
			return;
		}
		row = -1;
		number = string.Empty;
		type = string.Empty;
		try
		{
			row = this.gridView.GetSelectedRows()[0];
			number = this.gridView.GetRowCellValue(row, StringResolver.Get(-1292817311)).ToString();
			type = this.gridView.GetRowCellValue(row, StringResolver.Get(-1292806155)).ToString();
		}
		catch (Exception)
		{
			MessageBox.Show(StringResolver.Get(-1292807696), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		form = new DocumentEditForm(number, type);
		form.authorizationCode = authorization;
		if (DataHelper.ActivateOpenForm(form, base.MdiParent, false, true, number))
		{
			form = null;
			return;
		}
		form.MdiParent = base.MdiParent;
		form.Show();
	}

	/// <summary>
	/// After the rights check, an empty selection and a declined confirmation each stop the method
	/// before anything changes. Each selected row is deleted on its own through DeleteDocument, and
	/// the grid refreshes once after all of them.
	/// </summary>
	private void OnDeleteClick(object sender, EventArgs e)
	{
		int count;
		string number;
		string type;
		string partyCode;
		string authorization;
		if (!this.accessChecker.Authorize(StringResolver.Get(-1292202524), AccessChecker.AccessLevel.Delete, true, out authorization))
		{
			return;
		}
		number = string.Empty;
		type = string.Empty;
		partyCode = string.Empty;
		count = 0;
		if (this.gridView.GetSelectedRows().Length == 0)
		{
			MessageBox.Show(StringResolver.Get(-1292632852), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		if (MessageBox.Show(string.Format(StringResolver.Get(-1291995907), new object[0]), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
		{
			return;
		}
		int[] selectedRows = this.gridView.GetSelectedRows();
		for (int i = 0; i < selectedRows.Length; i++)
		{
			int row = selectedRows[i];
			count++;
			number = this.gridView.GetRowCellValue(row, StringResolver.Get(-1292817311)).ToString();
			type = this.gridView.GetRowCellValue(row, StringResolver.Get(-1292806155)).ToString();
			partyCode = this.gridView.GetRowCellValue(row, StringResolver.Get(-1292490902)).ToString();
			this.DeleteDocument(true, number, type, partyCode, authorization);
		}
		if (count == 0)
		{
			MessageBox.Show(StringResolver.Get(-1292807696), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		this.RefreshData();
	}

	/// <summary>
	/// Runs the pre-checks first: under the Default calculation mode a non-zero CheckStockReversal
	/// aborts. Under the Average mode, unless CostingOption equals the resolved string, a non-zero
	/// CheckCostReversal aborts. A posting state of 2 also aborts, with a message when showMessages
	/// is true. All remaining work is queued into one BatchWriter and sent by a single Execute
	/// call.
	/// </summary>
	private void DeleteDocument(bool showMessages, string number, string type, string partyCode, string authorization)
	{
		BatchWriter writer;
		string documentType;
		string documentNumber = number;
		documentType = type;
		string party = partyCode;
		if (AppSettings.CurrentCalculationMode == AppSettings.CalculationMode.Default)
		{
			if (this.priceCalculator.CheckStockReversal(string.Empty, number, documentType, string.Empty) != 0)
			{
				return;
			}
		}
		else if (AppSettings.CurrentCalculationMode == AppSettings.CalculationMode.Average && !AppSettings.CostingOption.Equals(StringResolver.Get(-1292824272)) && this.priceCalculator.CheckCostReversal(string.Empty, number, documentType, party, string.Empty) != 0)
		{
			return;
		}
		if (this.priceCalculator.GetPostingState(number, documentType) == 2)
		{
			if (showMessages)
			{
				MessageBox.Show(string.Format(StringResolver.Get(-1292189994), documentNumber), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			return;
		}
		DataHelper.SetProgress(0);
		DataHelper.SetProgress(30);
		string error = string.Empty;
		writer = new BatchWriter();
		// The queue order is fixed here: option deletes, stock reversal, detail reversal, posting
		// reversal, then detail rows and finally the header rows.
		this.defaultOptions.QueueDeletes(number, ref writer);
		this.priceCalculator.ReverseStock(number, documentType, ref writer);
		// QueueDetailReversal reads the detail rows immediately, while the delete statements
		// queued below are only sent at Execute, so the data it reads still exists.
		this.QueueDetailReversal(number, ref writer);
		DataHelper.SetProgress(50);
		this.priceCalculator.ReversePosting(string.Empty, number, documentType, PriceCalculator.PostingFlag.Reverse, ref writer);
		writer.Begin(BatchWriter.BatchOperation.Delete, this.settlementDetailTable);
		writer.Where(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), number, string.Empty);
		writer.AddStatement();
		DataHelper.SetProgress(80);
		writer.Begin(BatchWriter.BatchOperation.Delete, this.settlementTable);
		writer.Where(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), number, string.Empty);
		writer.AddStatement();
		int result = writer.Execute(out error);
		writer = null;
		// Only a result of 0 writes the audit entry and moves progress to 100. Otherwise the error
		// text from Execute is shown, and progress stays at the last value set (80).
		if (result == 0)
		{
			AuditLog.Write(AuditLog.AuditAction.DeleteSettlement, documentType, StringResolver.Get(-1291995480), string.Empty, number, AuditLog.AuditSource.Desktop, AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetComputerName(), AppSettings.DefaultBranch, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, authorization);
			DataHelper.SetProgress(100);
			return;
		}
		DialogLauncher.ShowMessageDialog(string.Format(StringResolver.Get(-1292325627), documentNumber), error);
	}

	/// <summary>
	/// Reads this document's detail rows and queues reversing updates for each. If the read fails
	/// or yields no table, nothing is queued and the delete goes on without these reversals.
	/// </summary>
	private void QueueDetailReversal(string number, ref BatchWriter writer)
	{
		DataTable dataTable;
		string fundCode = string.Empty;
		decimal fundAmount;
		fundAmount = default(decimal);
		this.detailAccess.SetCommand(StringResolver.Get(-1291995981));
		this.detailAccess.AddParameter(StringResolver.Get(-1292803658), number);
		dataTable = null;
		if (this.detailAccess.Fill(this.settlementDetailTable, ref dataTable, true) > 0)
		{
			return;
		}
		if (dataTable == null)
		{
			return;
		}
		foreach (DataRow dataRow in dataTable.Rows)
		{
			// Only the Ledger and Detail view modes queue a ledger or detail update; other modes
			// queue just the cost and fund entries.
			if (this.viewMode.Equals(ViewModes.Ledger))
			{
				this.priceCalculator.UpdateLedger(DataHelper.ToText(dataRow[StringResolver.Get(-1292190550)]), DataHelper.ToText(dataRow[StringResolver.Get(-1292460482)]), DataHelper.ToText(dataRow[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292190532)]), DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292813691)]), decimal.Zero, ref writer);
			}
			else if (this.viewMode.Equals(ViewModes.Detail))
			{
				this.priceCalculator.UpdateDetail(DataHelper.ToText(dataRow[StringResolver.Get(-1292190550)]), DataHelper.ToText(dataRow[StringResolver.Get(-1292460482)]), DataHelper.ToText(dataRow[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292190532)]), DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292813691)]), decimal.Zero, ref writer);
			}
			// The amount is multiplied by -1, so a detail line of 150 queues a cost update of
			// -150.
			this.priceCalculator.UpdateCost(DataHelper.ToText(dataRow[StringResolver.Get(-1292764193)]), DataHelper.ToText(dataRow[StringResolver.Get(-1292490902)]), DataHelper.ToText(dataRow[StringResolver.Get(-1292764272)]), decimal.MinusOne * DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292813691)]), DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292534219)]), DataHelper.ToText(dataRow[StringResolver.Get(-1292819850)]), false, ref writer);
			// These two values are overwritten on every row, so after the loop they hold the last
			// row's values.
			fundCode = DataHelper.ToText(dataRow[StringResolver.Get(-1292460482)]);
			fundAmount = DataHelper.ToDecimal(dataRow[StringResolver.Get(-1292153344)]);
		}
		// With no rows or a zero last amount, no fund update is queued. An amount of 75 queues
		// UpdateFund(code, -75).
		if (fundAmount != decimal.Zero)
		{
			this.priceCalculator.UpdateFund(fundCode, fundAmount * decimal.MinusOne, ref writer);
		}
		dataTable = null;
	}

	/// <summary>
	/// The two sort buttons stay mutually exclusive. Checking Ascending unchecks Descending, and
	/// that handler sets Ascending to true, which is already its value, so the chain ends with
	/// exactly one button checked and one refresh per handler.
	/// </summary>
	private void OnAscendingCheckedChanged(object sender, EventArgs e)
	{
		if (this.ascendingButton.Checked)
		{
			this.descendingButton.Checked = false;
		}
		else
		{
			this.descendingButton.Checked = true;
		}
		this.RefreshData();
	}

	private void OnDescendingCheckedChanged(object sender, EventArgs e)
	{
		if (this.descendingButton.Checked)
		{
			this.ascendingButton.Checked = false;
		}
		else
		{
			this.ascendingButton.Checked = true;
		}
		this.RefreshData();
	}

	private void OnKeywordKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			this.RefreshData();
		}
	}

	/// <summary>
	/// A days change resets to the first page, since the old page number may not exist under the
	/// new filter.
	/// </summary>
	private void OnDaysChanged(object sender, EventArgs e)
	{
		this.pageIndex = 0L;
		this.RefreshData();
	}

	private void OnSortFieldKeyDown(object sender, KeyEventArgs e)
	{
	}

	private void OnDaysKeyDown(object sender, KeyEventArgs e)
	{
	}

	/// <summary>
	/// Ctrl shortcuts inside the grid go to DataHelper.HandleGridShortcut together with the days
	/// combo and the add button.
	/// </summary>
	private void OnGridKeyDown(object sender, KeyEventArgs e)
	{
		if (e.Control)
		{
			DataHelper.HandleGridShortcut(e.KeyCode, this.daysComboBox, this.addButton);
		}
	}

	private void OnGridEnter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.GridHint);
	}

	/// <summary>
	/// Takes three column values from the first selected row for the picker's caller. An empty
	/// selection or a null cell shows a message and keeps the dialog open. Success sets pickResult
	/// to 1 and closes.
	/// </summary>
	private void OnOkClick(object sender, EventArgs e)
	{
		int row = -1;
		string name = string.Empty;
		string code = string.Empty;
		string number = string.Empty;
		try
		{
			row = this.gridView.GetSelectedRows()[0];
			name = this.gridView.GetRowCellValue(row, StringResolver.Get(-1292817311)).ToString();
			code = this.gridView.GetRowCellValue(row, StringResolver.Get(-1292889079)).ToString();
			number = this.gridView.GetRowCellValue(row, StringResolver.Get(-1292745119)).ToString();
		}
		catch (Exception)
		{
			MessageBox.Show(StringResolver.Get(-1292807696), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		this.pickResult = 1;
		this.selectedName = name;
		this.selectedCode = code;
		this.selectedNumber = number;
		base.Close();
	}

	/// <summary>
	/// A visible OK button marks picker mode, so a double-click selects only when picking.
	/// </summary>
	private void OnGridDoubleClick(object sender, EventArgs e)
	{
		if (!this.okButton.Visible)
		{
			return;
		}
		this.OnOkClick(null, null);
	}

	private void OnKeywordEnter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.GridHint);
	}

	private void OnSortFieldEnter(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.GridHint);
	}

	/// <summary>
	/// KeyPreview is set in InitializeComponent, so these keys reach the form before the focused
	/// control. e.Handled is written only when HandleShortcut leaves handled false.
	/// </summary>
	private void OnFormKeyDown(object sender, KeyEventArgs e)
	{
		bool handled = true;
		this.HandleShortcut(e.KeyCode, e.Control, ref handled);
		if (!handled)
		{
			e.Handled = handled;
		}
	}

	/// <summary>
	/// F5 focuses the keyword box and F6 the grid. F9, F11 and F12 run add, edit and delete only
	/// while their buttons are enabled, and Ctrl+End closes the form.
	/// </summary>
	private void HandleShortcut(Keys key, bool control, ref bool handled)
	{
		handled = true;
		switch (key)
		{
		case Keys.F5:
			this.keywordTextEdit.Focus();
			return;
		case Keys.F6:
			this.gridControl.Focus();
			// The focused data-source row index is used directly as a row handle for both
			// selection and focus.
			int focusedDataSourceRowIndex = this.gridView.GetFocusedDataSourceRowIndex();
			this.gridView.SelectRow(focusedDataSourceRowIndex);
			this.gridView.FocusedRowHandle = focusedDataSourceRowIndex;
			return;
		case Keys.F9:
			if (this.addButton.Enabled)
			{
				this.OnAddClick(null, null);
			}
			return;
		case Keys.F11:
			if (this.editButton.Enabled)
			{
				this.OnEditClick(null, null);
			}
			return;
		case Keys.F12:
			if (this.deleteButton.Enabled)
			{
				this.OnDeleteClick(null, null);
			}
			return;
		case Keys.End:
			if (control)
			{
				this.OnCloseClick(null, null);
			}
			return;
		}
		handled = true;
	}

	private void OnFormClosing(object sender, FormClosingEventArgs e)
	{
		DataHelper.ShowHint(string.Empty);
	}

	private void OnBranchChanged(object sender, EventArgs e)
	{
		this.RefreshData();
	}

	/// <summary>
	/// Suppresses the grid's own context menu, leaving only the gridHelper menu shown in
	/// OnGridMouseUp.
	/// </summary>
	private void OnGridPopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
	{
		e.Allow = false;
	}

	private void OnDirectionChanged(object sender, EventArgs e)
	{
		this.RefreshData();
	}

	/// <summary>
	/// Enables the mark button for rows labelled with the payment text and disables it for the
	/// receipt text, using the column derived in RefreshData. With no selection, the exception is
	/// swallowed and the button keeps its state.
	/// </summary>
	private void OnGridClick(object sender, EventArgs e)
	{
		string text = string.Empty;
		try
		{
			this.selectedRow = this.gridView.GetSelectedRows()[0];
			text = this.gridView.GetRowCellValue(this.selectedRow, StringResolver.Get(-1292801783)).ToString();
			if (text.Equals(StringResolver.Get(-1292801897)))
			{
				this.markDropDownButton.Enabled = false;
			}
			else if (text.Equals(StringResolver.Get(-1292801917)))
			{
				this.markDropDownButton.Enabled = true;
			}
		}
		catch (Exception)
		{
		}
	}

	private void OnKeywordChanged(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Each date change resets paging and re-queries.
	/// </summary>
	private void OnFromDateChanged(object sender, EventArgs e)
	{
		this.pageIndex = 0L;
		this.RefreshData();
	}

	private void OnToDateChanged(object sender, EventArgs e)
	{
		this.pageIndex = 0L;
		this.RefreshData();
	}

	/// <summary>
	/// Remembers the selected row and its key, then runs ActionDialog with the view mode and this
	/// form. An empty selection shows the same message as edit.
	/// </summary>
	private void OnActionClick(object sender, EventArgs e)
	{
		try
		{
			this.selectedRow = this.gridView.GetSelectedRows()[0];
			this.selectedDocumentNumber = this.gridView.GetRowCellValue(this.selectedRow, StringResolver.Get(-1292817311)).ToString();
		}
		catch (Exception)
		{
			this.messageText = StringResolver.Get(-1292807696);
			MessageBox.Show(this.messageText, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		ActionDialog dialog = new ActionDialog(this.viewMode, this.selectedDocumentNumber, this);
		dialog.Run();
	}

	private void OnMarkButtonClick(object sender, EventArgs e)
	{
		this.markDropDownButton.ShowDropDown();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates and lays out the controls and wires every event handler the form relies on. This
	/// includes Load, which starts OnFormLoad, and KeyPreview, which lets OnFormKeyDown see keys
	/// first.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(EntrySearchForm));
		this.editButton = new SimpleButton();
		this.filterPanel = new PanelControl();
		this.fromDateEdit = new DateEdit();
		this.toDateEdit = new DateEdit();
		this.toLabel = new Label();
		this.dateLabel = new Label();
		this.directionComboBox = new ComboBoxEdit();
		this.directionLabel = new Label();
		this.branchLabel = new Label();
		this.branchComboBox = new ComboBoxEdit();
		this.daysSuffixLabel = new Label();
		this.daysComboBox = new ComboBoxEdit();
		this.daysLabel = new Label();
		this.descendingButton = new CheckButton();
		this.ascendingButton = new CheckButton();
		this.sortFieldComboBox = new ComboBoxEdit();
		this.sortFieldLabel = new Label();
		this.clearButton = new SimpleButton();
		this.searchButton = new SimpleButton();
		this.totalLabel = new Label();
		this.keywordTextEdit = new TextEdit();
		this.keywordLabel = new Label();
		this.pageLabel = new Label();
		this.gridControl = new DevExpress.XtraGrid.GridControl();
		this.gridView = new GridView();
		this.bottomPanel = new PanelControl();
		this.markDropDownButton = new DropDownButton();
		this.rightButtonPanel = new Panel();
		this.okButton = new SimpleButton();
		this.closeButton = new SimpleButton();
		this.deleteButton = new SimpleButton();
		this.addButton = new SimpleButton();
		this.nextPageButton = new SimpleButton();
		this.previousPageButton = new SimpleButton();
		this.contentPanel = new PanelControl();
		this.mainPanel = new PanelControl();
		((ISupportInitialize)this.filterPanel).BeginInit();
		this.filterPanel.SuspendLayout();
		((ISupportInitialize)this.fromDateEdit.Properties.VistaTimeProperties).BeginInit();
		((ISupportInitialize)this.fromDateEdit.Properties).BeginInit();
		((ISupportInitialize)this.toDateEdit.Properties.VistaTimeProperties).BeginInit();
		((ISupportInitialize)this.toDateEdit.Properties).BeginInit();
		((ISupportInitialize)this.directionComboBox.Properties).BeginInit();
		((ISupportInitialize)this.branchComboBox.Properties).BeginInit();
		((ISupportInitialize)this.daysComboBox.Properties).BeginInit();
		((ISupportInitialize)this.sortFieldComboBox.Properties).BeginInit();
		((ISupportInitialize)this.keywordTextEdit.Properties).BeginInit();
		((ISupportInitialize)this.gridControl).BeginInit();
		((ISupportInitialize)this.gridView).BeginInit();
		((ISupportInitialize)this.bottomPanel).BeginInit();
		this.bottomPanel.SuspendLayout();
		this.rightButtonPanel.SuspendLayout();
		((ISupportInitialize)this.contentPanel).BeginInit();
		this.contentPanel.SuspendLayout();
		((ISupportInitialize)this.mainPanel).BeginInit();
		this.mainPanel.SuspendLayout();
		base.SuspendLayout();
		this.editButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292804386));
		this.editButton.Location = new Point(258, 6);
		this.editButton.Name = StringResolver.Get(-1292804374);
		this.editButton.Size = new Size(84, 24);
		this.editButton.TabIndex = 3;
		this.editButton.Text = StringResolver.Get(-1292791155);
		this.editButton.Click += new EventHandler(this.OnEditClick);
		this.filterPanel.BorderStyle = BorderStyles.NoBorder;
		this.filterPanel.Controls.Add(this.fromDateEdit);
		this.filterPanel.Controls.Add(this.toDateEdit);
		this.filterPanel.Controls.Add(this.toLabel);
		this.filterPanel.Controls.Add(this.dateLabel);
		this.filterPanel.Controls.Add(this.directionComboBox);
		this.filterPanel.Controls.Add(this.directionLabel);
		this.filterPanel.Controls.Add(this.branchLabel);
		this.filterPanel.Controls.Add(this.branchComboBox);
		this.filterPanel.Controls.Add(this.daysSuffixLabel);
		this.filterPanel.Controls.Add(this.daysComboBox);
		this.filterPanel.Controls.Add(this.daysLabel);
		this.filterPanel.Controls.Add(this.descendingButton);
		this.filterPanel.Controls.Add(this.ascendingButton);
		this.filterPanel.Controls.Add(this.sortFieldComboBox);
		this.filterPanel.Controls.Add(this.sortFieldLabel);
		this.filterPanel.Controls.Add(this.clearButton);
		this.filterPanel.Controls.Add(this.searchButton);
		this.filterPanel.Controls.Add(this.totalLabel);
		this.filterPanel.Controls.Add(this.keywordTextEdit);
		this.filterPanel.Controls.Add(this.keywordLabel);
		this.filterPanel.Dock = DockStyle.Top;
		this.filterPanel.Location = new Point(0, 0);
		this.filterPanel.Name = StringResolver.Get(-1292816659);
		this.filterPanel.Size = new Size(864, 92);
		this.filterPanel.TabIndex = 0;
		this.fromDateEdit.EditValue = null;
		this.fromDateEdit.Location = new Point(458, 39);
		this.fromDateEdit.Name = StringResolver.Get(-1292807132);
		this.fromDateEdit.Properties.Appearance.Font = new Font(StringResolver.Get(-1292815042), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.fromDateEdit.Properties.Appearance.Options.UseFont = true;
		this.fromDateEdit.Properties.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		this.fromDateEdit.Properties.ValidateOnEnterKey = true;
		this.fromDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton()
		});
		this.fromDateEdit.Size = new Size(118, 20);
		this.fromDateEdit.TabIndex = 65;
		this.fromDateEdit.EditValueChanged += new EventHandler(this.OnFromDateChanged);
		this.toDateEdit.EditValue = null;
		this.toDateEdit.Location = new Point(612, 39);
		this.toDateEdit.Name = StringResolver.Get(-1292807146);
		this.toDateEdit.Properties.Appearance.Font = new Font(StringResolver.Get(-1292815042), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.toDateEdit.Properties.Appearance.Options.UseFont = true;
		this.toDateEdit.Properties.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		this.toDateEdit.Properties.ValidateOnEnterKey = true;
		this.toDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton()
		});
		this.toDateEdit.Size = new Size(118, 20);
		this.toDateEdit.TabIndex = 68;
		this.toDateEdit.EditValueChanged += new EventHandler(this.OnToDateChanged);
		this.toLabel.Font = new Font(StringResolver.Get(-1292815042), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.toLabel.Location = new Point(582, 39);
		this.toLabel.Name = StringResolver.Get(-1292808336);
		this.toLabel.Size = new Size(26, 18);
		this.toLabel.TabIndex = 67;
		this.toLabel.Text = StringResolver.Get(-1292807060);
		this.toLabel.TextAlign = ContentAlignment.MiddleCenter;
		this.dateLabel.Font = new Font(StringResolver.Get(-1292815042), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.dateLabel.Location = new Point(331, 39);
		this.dateLabel.Name = StringResolver.Get(-1292809245);
		this.dateLabel.Size = new Size(121, 18);
		this.dateLabel.TabIndex = 66;
		this.dateLabel.Text = StringResolver.Get(-1292807093);
		this.dateLabel.TextAlign = ContentAlignment.MiddleRight;
		this.directionComboBox.Location = new Point(211, 198);
		this.directionComboBox.Name = StringResolver.Get(-1292791151);
		this.directionComboBox.Properties.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		this.directionComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
		this.directionComboBox.Size = new Size(84, 20);
		this.directionComboBox.TabIndex = 19;
		this.directionComboBox.SelectedIndexChanged += new EventHandler(this.OnDirectionChanged);
		this.directionLabel.Location = new Point(81, 198);
		this.directionLabel.Name = StringResolver.Get(-1292791133);
		this.directionLabel.Size = new Size(133, 18);
		this.directionLabel.TabIndex = 18;
		this.directionLabel.Text = StringResolver.Get(-1292791119);
		this.directionLabel.TextAlign = ContentAlignment.MiddleRight;
		this.branchLabel.Location = new Point(12, 37);
		this.branchLabel.Name = StringResolver.Get(-1292809285);
		this.branchLabel.Size = new Size(96, 18);
		this.branchLabel.TabIndex = 14;
		this.branchLabel.Text = StringResolver.Get(-1292740826);
		this.branchLabel.TextAlign = ContentAlignment.MiddleRight;
		this.branchComboBox.Location = new Point(114, 37);
		this.branchComboBox.Name = StringResolver.Get(-1292796937);
		this.branchComboBox.Properties.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		this.branchComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
		this.branchComboBox.Properties.ValidateOnEnterKey = true;
		this.branchComboBox.Size = new Size(150, 20);
		this.branchComboBox.TabIndex = 5;
		this.branchComboBox.SelectedIndexChanged += new EventHandler(this.OnBranchChanged);
		this.daysSuffixLabel.Location = new Point(261, 175);
		this.daysSuffixLabel.Name = StringResolver.Get(-1292809364);
		this.daysSuffixLabel.Size = new Size(133, 18);
		this.daysSuffixLabel.TabIndex = 8;
		this.daysSuffixLabel.Text = StringResolver.Get(-1292791216);
		this.daysSuffixLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.daysComboBox.Location = new Point(211, 175);
		this.daysComboBox.Name = StringResolver.Get(-1292791188);
		this.daysComboBox.Properties.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		this.daysComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
		this.daysComboBox.Size = new Size(44, 20);
		this.daysComboBox.TabIndex = 7;
		this.daysComboBox.SelectedIndexChanged += new EventHandler(this.OnDaysChanged);
		this.daysComboBox.KeyDown += new KeyEventHandler(this.OnDaysKeyDown);
		this.daysLabel.Location = new Point(78, 175);
		this.daysLabel.Name = StringResolver.Get(-1292809396);
		this.daysLabel.Size = new Size(136, 18);
		this.daysLabel.TabIndex = 6;
		this.daysLabel.Text = StringResolver.Get(-1292791184);
		this.daysLabel.TextAlign = ContentAlignment.MiddleRight;
		this.descendingButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292791278));
		this.descendingButton.ImageLocation = ImageLocation.MiddleCenter;
		this.descendingButton.Location = new Point(295, 59);
		this.descendingButton.Name = StringResolver.Get(-1292791251);
		this.descendingButton.Size = new Size(27, 25);
		this.descendingButton.TabIndex = 12;
		this.descendingButton.CheckedChanged += new EventHandler(this.OnDescendingCheckedChanged);
		this.ascendingButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292791238));
		this.ascendingButton.ImageLocation = ImageLocation.MiddleCenter;
		this.ascendingButton.Location = new Point(268, 59);
		this.ascendingButton.Name = StringResolver.Get(-1292790828);
		this.ascendingButton.Size = new Size(27, 25);
		this.ascendingButton.TabIndex = 11;
		this.ascendingButton.CheckedChanged += new EventHandler(this.OnAscendingCheckedChanged);
		this.sortFieldComboBox.Location = new Point(114, 62);
		this.sortFieldComboBox.Name = StringResolver.Get(-1292790812);
		this.sortFieldComboBox.Properties.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		this.sortFieldComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
		this.sortFieldComboBox.Size = new Size(150, 20);
		this.sortFieldComboBox.TabIndex = 10;
		this.sortFieldComboBox.SelectedIndexChanged += new EventHandler(this.OnSortFieldChanged);
		this.sortFieldComboBox.Enter += new EventHandler(this.OnSortFieldEnter);
		this.sortFieldComboBox.KeyDown += new KeyEventHandler(this.OnSortFieldKeyDown);
		this.sortFieldLabel.Location = new Point(12, 62);
		this.sortFieldLabel.Name = StringResolver.Get(-1292799915);
		this.sortFieldLabel.Size = new Size(96, 18);
		this.sortFieldLabel.TabIndex = 9;
		this.sortFieldLabel.Text = StringResolver.Get(-1292790808);
		this.sortFieldLabel.TextAlign = ContentAlignment.MiddleRight;
		this.clearButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292790910));
		this.clearButton.ImageLocation = ImageLocation.MiddleCenter;
		this.clearButton.Location = new Point(693, 10);
		this.clearButton.Name = StringResolver.Get(-1292790883);
		this.clearButton.Size = new Size(42, 24);
		this.clearButton.TabIndex = 3;
		this.clearButton.Click += new EventHandler(this.OnClearClick);
		this.searchButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292790870));
		this.searchButton.ImageLocation = ImageLocation.MiddleCenter;
		this.searchButton.Location = new Point(648, 10);
		this.searchButton.Name = StringResolver.Get(-1292790970);
		this.searchButton.Size = new Size(42, 24);
		this.searchButton.TabIndex = 2;
		this.searchButton.Click += new EventHandler(this.OnSearchClick);
		this.totalLabel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.totalLabel.Font = new Font(StringResolver.Get(-1292815042), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.totalLabel.Location = new Point(653, 65);
		this.totalLabel.Name = StringResolver.Get(-1292790968);
		this.totalLabel.Size = new Size(204, 18);
		this.totalLabel.TabIndex = 13;
		this.totalLabel.Text = StringResolver.Get(-1292790401);
		this.totalLabel.TextAlign = ContentAlignment.MiddleRight;
		this.keywordTextEdit.Location = new Point(114, 12);
		this.keywordTextEdit.Name = StringResolver.Get(-1292790948);
		this.keywordTextEdit.Size = new Size(530, 20);
		this.keywordTextEdit.TabIndex = 1;
		this.keywordTextEdit.EditValueChanged += new EventHandler(this.OnKeywordChanged);
		this.keywordTextEdit.Enter += new EventHandler(this.OnKeywordEnter);
		this.keywordTextEdit.KeyDown += new KeyEventHandler(this.OnKeywordKeyDown);
		this.keywordLabel.Location = new Point(12, 12);
		this.keywordLabel.Name = StringResolver.Get(-1292809344);
		this.keywordLabel.Size = new Size(96, 18);
		this.keywordLabel.TabIndex = 0;
		this.keywordLabel.Text = StringResolver.Get(-1292790931);
		this.keywordLabel.TextAlign = ContentAlignment.MiddleRight;
		this.pageLabel.Location = new Point(39, 10);
		this.pageLabel.Name = StringResolver.Get(-1292790920);
		this.pageLabel.Size = new Size(72, 18);
		this.pageLabel.TabIndex = 1;
		this.pageLabel.Text = StringResolver.Get(-1292791032);
		this.pageLabel.TextAlign = ContentAlignment.MiddleCenter;
		this.gridControl.Dock = DockStyle.Fill;
		this.gridControl.Location = new Point(0, 0);
		this.gridControl.MainView = this.gridView;
		this.gridControl.Name = StringResolver.Get(-1292807545);
		this.gridControl.Size = new Size(864, 345);
		this.gridControl.TabIndex = 1;
		this.gridControl.ViewCollection.AddRange(new BaseView[]
		{
			this.gridView
		});
		this.gridControl.Click += new EventHandler(this.OnGridClick);
		this.gridControl.DoubleClick += new EventHandler(this.OnGridDoubleClick);
		this.gridControl.Enter += new EventHandler(this.OnGridEnter);
		this.gridControl.KeyDown += new KeyEventHandler(this.OnGridKeyDown);
		this.gridView.GridControl = this.gridControl;
		this.gridView.Name = StringResolver.Get(-1292807544);
		this.gridView.OptionsView.ColumnAutoWidth = false;
		this.gridView.OptionsView.ShowGroupPanel = false;
		this.gridView.PopupMenuShowing += new PopupMenuShowingEventHandler(this.OnGridPopupMenuShowing);
		this.gridView.MouseUp += new MouseEventHandler(this.OnGridMouseUp);
		this.bottomPanel.BorderStyle = BorderStyles.NoBorder;
		this.bottomPanel.Controls.Add(this.markDropDownButton);
		this.bottomPanel.Controls.Add(this.pageLabel);
		this.bottomPanel.Controls.Add(this.editButton);
		this.bottomPanel.Controls.Add(this.rightButtonPanel);
		this.bottomPanel.Controls.Add(this.deleteButton);
		this.bottomPanel.Controls.Add(this.addButton);
		this.bottomPanel.Controls.Add(this.nextPageButton);
		this.bottomPanel.Controls.Add(this.previousPageButton);
		this.bottomPanel.Dock = DockStyle.Bottom;
		this.bottomPanel.Location = new Point(0, 345);
		this.bottomPanel.Name = StringResolver.Get(-1292806814);
		this.bottomPanel.Size = new Size(864, 36);
		this.bottomPanel.TabIndex = 0;
		this.markDropDownButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292791016));
		this.markDropDownButton.Location = new Point(438, 6);
		this.markDropDownButton.Name = StringResolver.Get(-1292790985);
		this.markDropDownButton.Size = new Size(136, 24);
		this.markDropDownButton.TabIndex = 16;
		this.markDropDownButton.Text = StringResolver.Get(-1292790984);
		this.markDropDownButton.Click += new EventHandler(this.OnMarkButtonClick);
		this.rightButtonPanel.Controls.Add(this.okButton);
		this.rightButtonPanel.Controls.Add(this.closeButton);
		this.rightButtonPanel.Dock = DockStyle.Right;
		this.rightButtonPanel.Location = new Point(678, 0);
		this.rightButtonPanel.Name = StringResolver.Get(-1292797280);
		this.rightButtonPanel.Size = new Size(186, 36);
		this.rightButtonPanel.TabIndex = 5;
		this.okButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292791598));
		this.okButton.Location = new Point(6, 6);
		this.okButton.Name = StringResolver.Get(-1292791569);
		this.okButton.Size = new Size(84, 24);
		this.okButton.TabIndex = 0;
		this.okButton.Text = StringResolver.Get(-1292791554);
		this.okButton.Click += new EventHandler(this.OnOkClick);
		this.closeButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292806658));
		this.closeButton.Location = new Point(95, 6);
		this.closeButton.Name = StringResolver.Get(-1292806773);
		this.closeButton.Size = new Size(84, 24);
		this.closeButton.TabIndex = 1;
		this.closeButton.Text = StringResolver.Get(-1292806758);
		this.closeButton.Click += new EventHandler(this.OnCloseClick);
		this.deleteButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292807884));
		this.deleteButton.Location = new Point(348, 6);
		this.deleteButton.Name = StringResolver.Get(-1292824925);
		this.deleteButton.Size = new Size(84, 24);
		this.deleteButton.TabIndex = 4;
		this.deleteButton.Text = StringResolver.Get(-1292791678);
		this.deleteButton.Click += new EventHandler(this.OnDeleteClick);
		this.addButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292804468));
		this.addButton.Location = new Point(168, 6);
		this.addButton.Name = StringResolver.Get(-1292804456);
		this.addButton.Size = new Size(84, 24);
		this.addButton.TabIndex = 2;
		this.addButton.Text = StringResolver.Get(-1292791657);
		this.addButton.Click += new EventHandler(this.OnAddClick);
		this.nextPageButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292791655));
		this.nextPageButton.Location = new Point(114, 6);
		this.nextPageButton.Name = StringResolver.Get(-1292791632);
		this.nextPageButton.Size = new Size(30, 23);
		this.nextPageButton.TabIndex = 1;
		this.nextPageButton.Click += new EventHandler(this.OnNextPageClick);
		this.previousPageButton.Image = (Image)componentResourceManager.GetObject(StringResolver.Get(-1292791743));
		this.previousPageButton.Location = new Point(6, 6);
		this.previousPageButton.Name = StringResolver.Get(-1292791720);
		this.previousPageButton.Size = new Size(30, 23);
		this.previousPageButton.TabIndex = 0;
		this.previousPageButton.Click += new EventHandler(this.OnPreviousPageClick);
		this.contentPanel.BorderStyle = BorderStyles.NoBorder;
		this.contentPanel.Controls.Add(this.gridControl);
		this.contentPanel.Controls.Add(this.bottomPanel);
		this.contentPanel.Dock = DockStyle.Fill;
		this.contentPanel.Location = new Point(0, 92);
		this.contentPanel.Name = StringResolver.Get(-1292791703);
		this.contentPanel.Size = new Size(864, 381);
		this.contentPanel.TabIndex = 1;
		this.mainPanel.BorderStyle = BorderStyles.NoBorder;
		this.mainPanel.Controls.Add(this.contentPanel);
		this.mainPanel.Controls.Add(this.filterPanel);
		this.mainPanel.Dock = DockStyle.Fill;
		this.mainPanel.Location = new Point(0, 0);
		this.mainPanel.Name = StringResolver.Get(-1292791803);
		this.mainPanel.Size = new Size(864, 473);
		this.mainPanel.TabIndex = 0;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(864, 473);
		base.Controls.Add(this.mainPanel);
		base.Icon = (Icon)componentResourceManager.GetObject(StringResolver.Get(-1292825111));
		base.KeyPreview = true;
		base.Name = StringResolver.Get(-1292005935);
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = StringResolver.Get(-1292197288);
		this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
		this.Load += new EventHandler(this.OnFormLoad);
		this.KeyDown += new KeyEventHandler(this.OnFormKeyDown);
		this.Resize += new EventHandler(this.OnFormResize);
		((ISupportInitialize)this.filterPanel).EndInit();
		this.filterPanel.ResumeLayout(false);
		((ISupportInitialize)this.fromDateEdit.Properties.VistaTimeProperties).EndInit();
		((ISupportInitialize)this.fromDateEdit.Properties).EndInit();
		((ISupportInitialize)this.toDateEdit.Properties.VistaTimeProperties).EndInit();
		((ISupportInitialize)this.toDateEdit.Properties).EndInit();
		((ISupportInitialize)this.directionComboBox.Properties).EndInit();
		((ISupportInitialize)this.branchComboBox.Properties).EndInit();
		((ISupportInitialize)this.daysComboBox.Properties).EndInit();
		((ISupportInitialize)this.sortFieldComboBox.Properties).EndInit();
		((ISupportInitialize)this.keywordTextEdit.Properties).EndInit();
		((ISupportInitialize)this.gridControl).EndInit();
		((ISupportInitialize)this.gridView).EndInit();
		((ISupportInitialize)this.bottomPanel).EndInit();
		this.bottomPanel.ResumeLayout(false);
		this.rightButtonPanel.ResumeLayout(false);
		((ISupportInitialize)this.contentPanel).EndInit();
		this.contentPanel.ResumeLayout(false);
		((ISupportInitialize)this.mainPanel).EndInit();
		this.mainPanel.ResumeLayout(false);
		base.ResumeLayout(false);
	}
}
