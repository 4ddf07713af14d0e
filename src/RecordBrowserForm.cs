/*
 * Shows document headers from a view chosen by purchase or sales mode in a paged, sortable grid,
 * filtered by keyword, branch, type, optional day range and a date range, and lets the user
 * create, edit, delete or mark records, or pick one when used as a selection dialog. Load builds
 * the columns and menus, sets the loaded flag, and only then calls RefreshRecords. Every filter,
 * sort and paging control calls RefreshRecords again, which rebuilds a count query and a page
 * query from the same filter text and binds the same parameters to both. Deletion runs once per
 * selected row: DeleteRecord checks cost and return state, then queues the reversals, stock
 * changes and both table deletes into one BatchWriter and executes it once. ShowSelectDialog turns
 * on selection mode before showing the form; the select button then stores the id, number and
 * name, and the caller reads them back through the getters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

public sealed class RecordBrowserForm : XtraForm
{
    /// <summary>
    /// Created once in the constructor and reused by every ReverseStock call, whereas pageQuery and
    /// countQuery are recreated on each RefreshRecords and set back to null after their Fill.
    /// </summary>
    private DataAccess stockQuery;
    private DataAccess pageQuery;
    private DataAccess countQuery;
    /// <summary>
    /// Only RefreshRecords sets pageCount. pageIndex is zero-based; the page buttons move it by one
    /// and the date and day handlers reset it to 0.
    /// </summary>
    private long pageCount;
    private long pageIndex;
    /// <summary>
    /// Stays false until Load has built the grid, so control events raised during setup, such as
    /// the date edits set in SetupGrid, hit the early return in RefreshRecords instead of querying.
    /// </summary>
    private bool loaded;
    /// <summary>
    /// Set only by ShowSelectDialog. It suppresses the right-click command menu and keeps the mark
    /// button hidden.
    /// </summary>
    private bool selectMode;
    private PriceCalculator priceCalculator;
    private DocumentValidator documentValidator;
    private ComboBinder comboBinder;
    private DefaultOptions defaultOptions;
    private AccessChecker accessChecker;
    private GridHelper gridHelper;
    private GridHelper commandHelper;
    private System.ComponentModel.IContainer components;
    private SimpleButton editButton;
    private PanelControl topPanel;
    private ComboBoxEdit sortFieldCombo;
    private Label sortLabel;
    private SimpleButton clearButton;
    private SimpleButton searchButton;
    private Label totalLabel;
    private TextEdit keywordText;
    private Label keywordLabel;
    private Label pageLabel;
    private GridControl recordsGrid;
    private GridView recordsGridView;
    private PanelControl bottomPanel;
    private Panel selectPanel;
    private SimpleButton selectButton;
    private SimpleButton closeButton;
    private SimpleButton deleteButton;
    private SimpleButton newButton;
    private SimpleButton nextPageButton;
    private SimpleButton prevPageButton;
    private PanelControl gridPanel;
    private PanelControl mainPanel;
    private CheckButton ascendingButton;
    private CheckButton descendingButton;
    private ComboBoxEdit daysCombo;
    private Label daysLabel;
    private Label daysSuffixLabel;
    private ComboBoxEdit branchCombo;
    private Label branchLabel;
    private ComboBoxEdit typeCombo;
    private Label typeLabel;
    private DateEdit startDateEdit;
    private DateEdit endDateEdit;
    private Label toLabel;
    private Label dateLabel;
    private DropDownButton markButton;
    private SimpleButton columnsButton;
    private LogWriter settingsWriter = new LogWriter();
    /// <summary>
    /// Header table targeted by the mark updates, the lock checks and the final delete in
    /// DeleteRecord.
    /// </summary>
    private string headerTable = StringResolver.Get(-1292548851);
    /// <summary>
    /// Detail table whose rows are deleted before the header; ReverseStock also passes it as the
    /// table name when it fills the stock query.
    /// </summary>
    private string detailTable = StringResolver.Get(-1292202852);
    /// <summary>
    /// Compared with ViewModes.Purchase and ViewModes.Sales. Any other value leaves viewName empty
    /// and skips the type filter in RefreshRecords.
    /// </summary>
    private string viewMode = string.Empty;
    private string viewName = string.Empty;
    /// <summary>
    /// Stays -1 until selectButton_Click succeeds and sets it to 1; ShowSelectDialog returns it
    /// once the dialog closes.
    /// </summary>
    private int selectResult = -1;
    private string selectedId = string.Empty;
    private string selectedNumber = string.Empty;
    private string selectedName = string.Empty;
    /// <summary>
    /// Written by recordsGrid_Click with the first selected row handle.
    /// </summary>
    private int selectedRow = -1;
    /// <summary>
    /// Collects field names from AppSettings.HiddenColumns in SetupGrid and from columns dragged
    /// out of the grid; the drop handler joins it back into the setting.
    /// </summary>
    private List<string> hiddenColumns = new List<string>();
    /// <summary>
    /// Hosts the two mark menu items; SetupMarkMenu attaches it to the form and to markMenu.
    /// </summary>
    private BarManager barManager = new BarManager();
    private PopupMenu markMenu = new PopupMenu();

    /// <summary>
    /// Creates only helpers and records viewMode. Columns, combo items and the first query wait for
    /// Load, and viewMode must already be set because SetupGrid and Load branch on it.
    /// </summary>
    public RecordBrowserForm(string viewMode)
    {
        InitializeComponent();
        this.viewMode = viewMode;
        this.loaded = false;
        this.stockQuery = new DataAccess(AppContext.CurrentUser);
        this.documentValidator = new DocumentValidator();
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.selectButton.Visible = false;
        this.accessChecker = new AccessChecker();
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.defaultOptions = new DefaultOptions();
        // Loads the saved settings through the same writer that later persists the hidden column
        // list.
        this.settingsWriter.LoadSettings();
    }

    /// <summary>
    /// The order of steps matters. SetupGrid runs while loaded is still false, so its date edits do
    /// not query. viewName is set before RefreshRecords because both query texts embed it.
    /// </summary>
    private void RecordBrowserForm_Load(object sender, EventArgs e)
    {
        this.SetupGrid();
        this.SetupMarkMenu();
        this.loaded = true;
        // This changes the checked state, so descendingButton_CheckedChanged runs: it unchecks the
        // ascending button and calls RefreshRecords, which now passes the loaded guard.
        descendingButton.Checked = true;
        this.comboBinder.BindBranches(branchCombo, true);

        // The blank first item means "both types": in RefreshRecords any text other than the two
        // captions falls to the branch that filters on both account types of the mode.
        typeCombo.Properties.Items.Clear();
        typeCombo.Properties.Items.Add(string.Empty);
        typeCombo.Properties.Items.Add(StringResolver.Get(-1292801917));
        typeCombo.Properties.Items.Add(StringResolver.Get(-1292801897));

        // If the mode matches neither, viewName stays empty and the caption stays at its designer
        // value.
        if (this.viewMode.Equals(ViewModes.Purchase))
        {
            this.viewName = StringResolver.Get(-1292802915);
            this.Text = StringResolver.Get(-1292197311);
        }
        else if (this.viewMode.Equals(ViewModes.Sales))
        {
            this.viewName = StringResolver.Get(-1292802192);
            this.Text = StringResolver.Get(-1292197288);
        }

        this.RefreshRecords();

        // Load runs inside ShowDialog, after ShowSelectDialog has already hidden the button. The
        // selectMode check here hides it again after SetupMarkButton, whatever that call does to
        // it.
        if (AppSettings.Access == AppSettings.AccessMode.Disabled)
        {
            markButton.Visible = false;
        }
        else
        {
            this.SetupMarkButton();
            if (this.selectMode)
            {
                markButton.Visible = false;
            }
        }

        DataHelper.StyleControl(bottomPanel);
        DataHelper.StyleControl(newButton);
        DataHelper.StyleControl(editButton);
        DataHelper.StyleControl(deleteButton);
        DataHelper.StyleControl(closeButton);
        DataHelper.StyleControl(nextPageButton);
        DataHelper.StyleControl(prevPageButton);
        DataHelper.StyleControl(markButton);
        DataHelper.StyleControl(selectButton);
    }

    /// <summary>
    /// Builds a two-item popup. Both items share one click handler that tells them apart only by
    /// Hint, so each Hint string must stay identical to the one tested in markMenuItem_ItemClick.
    /// </summary>
    private void SetupMarkMenu()
    {
        this.commandHelper = new GridHelper(this);
        this.commandHelper.EnableCommands(true, true, true, false, false);
        this.barManager.Form = this;
        this.markMenu.Manager = this.barManager;

        BarButtonItem item = new BarButtonItem();
        item.Caption = StringResolver.Get(-1292801957);
        item.Id = 0;
        item.Hint = StringResolver.Get(-1292812448);
        item.Glyph = iResLib.Properties.Resources.checkbox_yes;
        item.ItemClick += new ItemClickEventHandler(markMenuItem_ItemClick);
        this.markMenu.ItemLinks.Add(item);
        this.barManager.Items.Add(item);

        item = new BarButtonItem();
        item.Caption = StringResolver.Get(-1292802042);
        item.Id = 1;
        item.Hint = StringResolver.Get(-1292827428);
        item.Glyph = iResLib.Properties.Resources.checkbox_no;
        item.ItemClick += new ItemClickEventHandler(markMenuItem_ItemClick);
        this.markMenu.ItemLinks.Add(item);
        this.barManager.Items.Add(item);

        // markButton_Click opens this menu through ShowDropDown.
        markButton.DropDownControl = this.markMenu;
    }

    /// <summary>
    /// Runs one update per selected row. Each row gets its own BatchWriter that sets one header
    /// column to true or false, depending on which item's Hint was clicked, where the id column
    /// equals that row's id. The writer executes immediately. A zero result refreshes the grid, so
    /// with three selected rows the grid can refresh up to three times. A nonzero result is ignored
    /// and the loop moves on to the next row.
    /// </summary>
    private void markMenuItem_ItemClick(object sender, ItemClickEventArgs e)
    {
        BatchWriter writer;
        string error = string.Empty;
        // The row handles are read once, before the loop, and the later refreshes do not change
        // this array.
        int[] rows = recordsGridView.GetSelectedRows();
        string[] ids = new string[recordsGridView.GetSelectedRows().Length];

        for (int i = 0; i < ids.Length; i++)
        {
            ids[i] = recordsGridView.GetRowCellValue(rows[i], StringResolver.Get(-1292817311)).ToString();

            writer = new BatchWriter();
            writer.Begin(BatchWriter.BatchOperation.Update, this.headerTable);
            // If the Hint matches neither item, no value is set, but the statement is still built
            // with its where clause and executed.
            if (e.Item.Hint == StringResolver.Get(-1292812448))
            {
                writer.SetValue(StringResolver.Get(-1292802013), (object)true);
            }
            else if (e.Item.Hint == StringResolver.Get(-1292827428))
            {
                writer.SetValue(StringResolver.Get(-1292802013), (object)false);
            }
            writer.Where(StringResolver.Get(-1292817311), StringResolver.Get(-1292828373), (object)ids[i], string.Empty);
            writer.EndStatement();

            int result = writer.Execute(out error);
            writer = null;
            if (result == 0)
            {
                this.RefreshRecords();
            }
        }
    }

    /// <summary>
    /// Delegates the button's mark-menu appearance to Messages.ApplyMarkMenu.
    /// </summary>
    private void SetupMarkButton()
    {
        Messages.ApplyMarkMenu(markButton);
    }

    /// <summary>
    /// 根据排序下拉框的显示文本取得排序字段
    /// </summary>
    private string GetSortField(string caption)
    {
        // The default equals the field of the first caption, so an empty or unrecognised caption
        // sorts by that field.
        string field = StringResolver.Get(-1292813033);

        if (caption == StringResolver.Get(-1292807526))
        {
            field = StringResolver.Get(-1292813033);
        }
        else if (caption == StringResolver.Get(-1292807496))
        {
            field = StringResolver.Get(-1292807496);
        }
        else if (caption == StringResolver.Get(-1292197263))
        {
            field = StringResolver.Get(-1292197375);
        }
        else if (caption == StringResolver.Get(-1292802000))
        {
            field = StringResolver.Get(-1292803160);
        }
        else if (caption == StringResolver.Get(-1292819461))
        {
            field = StringResolver.Get(-1292819461);
        }
        else if (caption == StringResolver.Get(-1292804601))
        {
            field = StringResolver.Get(-1292812728);
        }
        else if (caption == StringResolver.Get(-1292807592))
        {
            field = StringResolver.Get(-1292197348);
        }
        else if (caption == StringResolver.Get(-1292790349))
        {
            field = StringResolver.Get(-1292203579);
        }
        else if (!this.viewMode.Equals(ViewModes.Sales) && caption == StringResolver.Get(-1292745125))
        {
            field = StringResolver.Get(-1292745125);
        }

        return field;
    }

    /// <summary>
    /// Columns must be added before the hidden-column loop, because that loop looks each column up
    /// by field name. The sort combo captions added here must equal the captions GetSortField
    /// compares against, or sorting silently falls back to the default field.
    /// </summary>
    private void SetupGrid()
    {
        this.gridHelper = new GridHelper(this);
        this.gridHelper.EnableOptions(true, true);
        this.gridHelper.EnableCommands(true, true, true, false, false);
        // The gridHelper's right-click menu reports the chosen command through OnGridCommand.
        this.gridHelper.SetRefreshHandler(new GridHelper.RefreshHandler(OnGridCommand));

        DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292807526), StringResolver.Get(-1292813033), StringResolver.Get(-1292813033), 120, false, string.Empty, true, 0);
        DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292807496), StringResolver.Get(-1292807496), StringResolver.Get(-1292807496), 120, false, StringResolver.Get(-1292826868), true, 1);
        DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292197326), StringResolver.Get(-1292199449), StringResolver.Get(-1292199449), 50, false, string.Empty, false, 1);
        // This column has a different caption in each mode but the same field name in both.
        if (this.viewMode.Equals(ViewModes.Purchase))
        {
            DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292801617), StringResolver.Get(-1292803160), StringResolver.Get(-1292803160), 70, false, string.Empty, true, 1);
        }
        else if (this.viewMode.Equals(ViewModes.Sales))
        {
            DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292801635), StringResolver.Get(-1292803160), StringResolver.Get(-1292803160), 70, false, string.Empty, true, 1);
        }
        DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292819461), StringResolver.Get(-1292819461), StringResolver.Get(-1292819461), 150, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292804601), StringResolver.Get(-1292812728), StringResolver.Get(-1292812728), 70, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292196914), StringResolver.Get(-1292478186), StringResolver.Get(-1292478186), 100, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292807592), StringResolver.Get(-1292807592), StringResolver.Get(-1292807592), 150, false, string.Empty, true, 1);
        // This column is added only when the user has view permission on the checked object;
        // otherwise it is absent from the grid altogether.
        if (this.accessChecker.HasPermission(StringResolver.Get(-1292202581), AccessChecker.AccessLevel.View, false))
        {
            // The display format is a resolved prefix followed by the configured decimal count;
            // for example, AmountDecimals of 2 appends "2".
            DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292790349), StringResolver.Get(-1292203579), StringResolver.Get(-1292203579), 100, false, StringResolver.Get(-1292826732) + AppSettings.AmountDecimals.ToString(), true, 1);
        }
        DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292801602), StringResolver.Get(-1292803177), StringResolver.Get(-1292803177), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292801710), StringResolver.Get(-1292804050), StringResolver.Get(-1292804050), 80, false, string.Empty, true, 1);
        if (this.viewMode.Equals(ViewModes.Purchase))
        {
            DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292745125), StringResolver.Get(-1292745119), StringResolver.Get(-1292745119), 70, false, string.Empty, true, 1);
        }
        DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292801790), StringResolver.Get(-1292801783), StringResolver.Get(-1292801783), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292801761), StringResolver.Get(-1292806155), StringResolver.Get(-1292806155), 80, false, string.Empty, false, -1);
        DataHelper.AddGridColumn(recordsGridView, StringResolver.Get(-1292801674), StringResolver.Get(-1292803254), StringResolver.Get(-1292803254), 80, false, StringResolver.Get(-1292826732), true, 1);

        // 隐藏用户设置为不显示的列
        foreach (string fieldName in AppSettings.HiddenColumns.Split(new char[] { ',' }))
        {
            // Empty entries from doubled or trailing commas are skipped; for example, "a,,b,"
            // yields a and b. Each remaining name has to be the field name of a column added
            // above, because ColumnByFieldName looks it up directly.
            if (!fieldName.Equals(string.Empty))
            {
                this.hiddenColumns.Add(fieldName);
                recordsGridView.Columns.ColumnByFieldName(fieldName).Visible = false;
            }
        }

        sortFieldCombo.Properties.Items.Add(StringResolver.Get(-1292807526));
        sortFieldCombo.Properties.Items.Add(StringResolver.Get(-1292807496));
        if (this.viewMode.Equals(ViewModes.Purchase))
        {
            sortFieldCombo.Properties.Items.Add(StringResolver.Get(-1292801557));
        }
        else if (this.viewMode.Equals(ViewModes.Sales))
        {
            sortFieldCombo.Properties.Items.Add(StringResolver.Get(-1292802000));
        }
        sortFieldCombo.Properties.Items.Add(StringResolver.Get(-1292819461));
        sortFieldCombo.Properties.Items.Add(StringResolver.Get(-1292804601));
        sortFieldCombo.Properties.Items.Add(StringResolver.Get(-1292807592));
        if (this.viewMode.Equals(ViewModes.Purchase))
        {
            sortFieldCombo.Properties.Items.Add(StringResolver.Get(-1292745125));
        }
        // This is the initial sort caption; GetSortField maps it to the field used in the ORDER
        // text.
        sortFieldCombo.EditValue = StringResolver.Get(-1292807496);

        // The day combo is filled but hidden. Its blank value keeps the day filter off in
        // RefreshRecords.
        daysCombo.Properties.Items.Add(string.Empty);
        daysCombo.Properties.Items.Add(StringResolver.Get(-1292827420));
        daysCombo.Properties.Items.Add(StringResolver.Get(-1292827452));
        daysCombo.Properties.Items.Add(StringResolver.Get(-1292801745));
        daysCombo.Properties.Items.Add(StringResolver.Get(-1292801740));
        daysCombo.Properties.Items.Add(StringResolver.Get(-1292801731));
        daysCombo.EditValue = string.Empty;
        daysLabel.Visible = false;
        daysCombo.Visible = false;
        daysSuffixLabel.Visible = false;

        // 默认查询本月
        DateTime firstDay = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        // The end is the first day of next month minus one second, so it lands at 23:59:59 on the
        // month's last day, whether that is the 28th or the 31st.
        DateTime lastDay = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddSeconds(-1d);
        startDateEdit.EditValue = firstDay;
        endDateEdit.EditValue = lastDay;
    }

    /// <summary>
    /// Hides the editing buttons, shows the select button and blocks in ShowDialog until the form
    /// closes. Returns 1 if a row was picked through selectButton_Click, otherwise the current
    /// selectResult.
    /// </summary>
    public int ShowSelectDialog()
    {
        this.selectMode = true;
        newButton.Visible = false;
        selectButton.Visible = true;
        editButton.Visible = false;
        deleteButton.Visible = false;
        markButton.Visible = false;
        this.ShowDialog();
        return this.selectResult;
    }

    /// <summary>
    /// These setters and getters share fields with selectButton_Click, which overwrites all three
    /// on a successful pick.
    /// </summary>
    public void SetSelectedId(string id)
    {
        this.selectedId = id;
    }

    public string GetSelectedId()
    {
        return this.selectedId;
    }

    public void SetSelectedNumber(string number)
    {
        this.selectedNumber = number;
    }

    public string GetSelectedNumber()
    {
        return this.selectedNumber;
    }

    public void SetSelectedName(string name)
    {
        this.selectedName = name;
    }

    public string GetSelectedName()
    {
        return this.selectedName;
    }

    /// <summary>
    /// Right-click opens gridHelper's command menu unless the form is in selection mode. The grid's
    /// built-in popup is cancelled separately in recordsGridView_PopupMenuShowing.
    /// </summary>
    private void recordsGridView_MouseUp(object sender, MouseEventArgs e)
    {
        if (this.selectMode)
        {
            return;
        }

        if (e.Button == MouseButtons.Right)
        {
            this.gridHelper.ShowMenu(recordsGrid, e.Location, Control.MousePosition);
        }
    }

    /// <summary>
    /// The command's text is compared with three resolved strings, and each match is forwarded to
    /// the matching button handler with null arguments; those handlers read neither argument. Any
    /// other command is ignored.
    /// </summary>
    private void OnGridCommand(object sender, object command)
    {
        if (command.ToString().Equals(StringResolver.Get(-1292807187)))
        {
            newButton_Click(null, null);
            return;
        }

        if (command.ToString().Equals(StringResolver.Get(-1292807181)))
        {
            editButton_Click(null, null);
            return;
        }

        if (command.ToString().Equals(StringResolver.Get(-1292807290)))
        {
            deleteButton_Click(null, null);
        }
    }

    /// <summary>
    /// Builds countSql and pageSql from different resolved prefixes around the same viewName and
    /// suffix, then appends the same filter text to both: the type filter, an optional day filter,
    /// and a fixed filter with an optional branch clause. The count sets the paging state and
    /// labels; only then does pageSql get its sort and paging text. If either Fill reports a
    /// nonzero result, the method returns early and leaves the grid as it was.
    /// </summary>
    public void RefreshRecords()
    {
        if (!this.loaded)
        {
            return;
        }

        string filter = string.Empty;
        string pageSql;
        string countSql;
        DataTable table;
        long total = 0L;
        long pages = 0L;
        int days = 0;
        // sinceDate starts at the current time and moves back only when a day count is chosen.
        // AddFilterParameters binds it only when days > 0.
        DateTime sinceDate = DateTime.Now;
        DateTime endDate = endDateEdit.DateTime;

        this.countQuery = new DataAccess(AppContext.CurrentUser);
        this.pageQuery = new DataAccess(AppContext.CurrentUser);

        pageSql = StringResolver.Get(-1292196904) + this.viewName + StringResolver.Get(-1292197004);
        countSql = StringResolver.Get(-1292197000) + this.viewName + StringResolver.Get(-1292197004);

        // An empty mode leaves filter empty, so the first append below adds nothing.
        if (!this.viewMode.Equals(string.Empty))
        {
            if (this.viewMode.Equals(ViewModes.Purchase))
            {
                // A matching type caption filters on a single account type; anything else,
                // including the blank item, filters on both types of the mode.
                if (typeCombo.Text.Equals(StringResolver.Get(-1292801917)))
                {
                    filter = StringResolver.Get(-1292197746) + AccountTypes.PurchaseOrder + StringResolver.Get(-1292790218);
                }
                else if (typeCombo.Text.Equals(StringResolver.Get(-1292801897)))
                {
                    filter = StringResolver.Get(-1292197746) + AccountTypes.PurchaseReturn + StringResolver.Get(-1292790218);
                }
                else
                {
                    filter = StringResolver.Get(-1292197728) + AccountTypes.PurchaseOrder + StringResolver.Get(-1292789967) + AccountTypes.PurchaseReturn + StringResolver.Get(-1292790587);
                }
            }
            else if (this.viewMode.Equals(ViewModes.Sales))
            {
                if (typeCombo.Text.Equals(StringResolver.Get(-1292801917)))
                {
                    filter = StringResolver.Get(-1292197746) + AccountTypes.SalesOrder + StringResolver.Get(-1292790218);
                }
                else if (typeCombo.Text.Equals(StringResolver.Get(-1292801897)))
                {
                    filter = StringResolver.Get(-1292197746) + AccountTypes.SalesReturn + StringResolver.Get(-1292790218);
                }
                else
                {
                    filter = StringResolver.Get(-1292197728) + AccountTypes.SalesOrder + StringResolver.Get(-1292789967) + AccountTypes.SalesReturn + StringResolver.Get(-1292790587);
                }
            }
        }

        pageSql += filter;
        countSql += filter;

        // The selected item text is converted to a whole number of days; for example, 7 moves
        // sinceDate seven days back from now.
        if (!daysCombo.EditValue.ToString().Equals(string.Empty))
        {
            filter = StringResolver.Get(-1292197824);
            days = Convert.ToInt32(daysCombo.EditValue);
            sinceDate = sinceDate.AddDays(days * -1);
            pageSql += filter;
            countSql += filter;
        }

        // This filter is always appended. The branch clause is added only when branch text is
        // present, yet the branch parameter is always bound in AddFilterParameters.
        filter = StringResolver.Get(-1292197770);
        filter += StringResolver.Get(-1292790734);
        if (!branchCombo.Text.Equals(string.Empty))
        {
            filter += StringResolver.Get(-1292197500);
        }

        pageSql += filter;
        countSql += filter;

        // 统计记录总数
        this.countQuery.SetSql(countSql);
        this.AddFilterParameters(this.countQuery, endDate, days, sinceDate);
        table = null;
        // A nonzero Fill result stops the method; a zero result means table has been filled.
        if (this.countQuery.Fill(StringResolver.Get(-1292815181), ref table, true) > 0)
        {
            return;
        }

        // The total is read from the first row; a result with no rows leaves it at 0.
        if (table.Rows.Count > 0)
        {
            total = Convert.ToInt64(table.Rows[0][StringResolver.Get(-1292790349)]);
        }
        this.countQuery = null;

        // 分页
        if (total % AppSettings.PageSize == 0L)
        {
            pages = total / AppSettings.PageSize;
        }
        else
        {
            pages = total / AppSettings.PageSize + 1L;
        }

        this.pageCount = pages;
        // A page index past the end is reset to the first page. For example, sitting on index 3
        // when a filter shrinks the result to 2 pages gives 3 + 1 > 2, so the index becomes 0.
        // Zero pages also resets it, since 0 + 1 > 0.
        if (this.pageIndex + 1L > pages)
        {
            this.pageIndex = 0L;
        }

        // With zero or one page both buttons are off. The first page disables only Previous and
        // the last page only Next, so the page handlers can step the index without bounds checks
        // of their own.
        if (pages == 1L || pages == 0L)
        {
            prevPageButton.Enabled = false;
            nextPageButton.Enabled = false;
        }
        else if (this.pageIndex + 1L == 1L)
        {
            prevPageButton.Enabled = false;
            nextPageButton.Enabled = true;
        }
        else if (this.pageIndex + 1L == this.pageCount)
        {
            prevPageButton.Enabled = true;
            nextPageButton.Enabled = false;
        }
        else
        {
            prevPageButton.Enabled = true;
            nextPageButton.Enabled = true;
        }

        if (pages == 0L)
        {
            pageLabel.Text = StringResolver.Get(-1292815795);
        }
        else
        {
            // The label shows a 1-based page; index 1 of 3 pages shows 2 and 3 between the
            // resolved separators.
            pageLabel.Text = StringResolver.Get(-1292790457) + (this.pageIndex + 1L).ToString() + StringResolver.Get(-1292790454) + pages.ToString();
        }

        if (total > 0L)
        {
            totalLabel.Text = StringResolver.Get(-1292790448) + total.ToString() + StringResolver.Get(-1292822648);
        }
        else
        {
            totalLabel.Text = StringResolver.Get(-1292790401);
        }

        // 排序
        if (ascendingButton.Checked)
        {
            // The direction follows the ascending button; the two toggle handlers keep exactly one
            // of the two buttons checked.
            pageSql = pageSql + StringResolver.Get(-1292790504) + this.GetSortField(sortFieldCombo.Text) + StringResolver.Get(-1292790487);
        }
        else
        {
            pageSql = pageSql + StringResolver.Get(-1292790504) + this.GetSortField(sortFieldCombo.Text) + StringResolver.Get(-1292790467);
        }

        // The row offset is pageIndex * PageSize; for example, index 2 with PageSize 20 skips 40
        // rows.
        pageSql = pageSql + StringResolver.Get(-1292791090) + AppSettings.PageSize.ToString() + StringResolver.Get(-1292791085) + (this.pageIndex * AppSettings.PageSize).ToString() + StringResolver.Get(-1292827653);

        this.pageQuery.SetSql(pageSql);
        this.AddFilterParameters(this.pageQuery, endDate, days, sinceDate);
        table = null;
        if (this.pageQuery.Fill(StringResolver.Get(-1292815181), ref table, true) > 0)
        {
            return;
        }

        // Adds a display column computed per row. Rows whose type equals PurchaseReturn get the
        // second type caption, and every other type value gets the first. recordsGrid_Click later
        // reads this column to enable the mark button.
        table.Columns.Add(StringResolver.Get(-1292801783), typeof(string));
        foreach (DataRow row in table.Rows)
        {
            if (DataHelper.ToText(row[StringResolver.Get(-1292806155)]).Equals(AccountTypes.PurchaseReturn))
            {
                row[StringResolver.Get(-1292801783)] = StringResolver.Get(-1292801897);
            }
            else
            {
                row[StringResolver.Get(-1292801783)] = StringResolver.Get(-1292801917);
            }
        }

        // Remembers the first selected row handle before rebinding. With no selection the
        // exception is swallowed and the value stays -1. After rebinding, the same position is
        // selected again, not necessarily the same record.
        int selected = -1;
        try
        {
            selected = recordsGridView.GetSelectedRows()[0];
        }
        catch (Exception)
        {
        }

        // Multi-row selection is required because delete and mark both loop over GetSelectedRows.
        recordsGridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
        recordsGridView.OptionsSelection.MultiSelect = true;
        recordsGrid.DataSource = table;
        this.pageQuery = null;
        recordsGridView.ClearSelection();
        recordsGridView.SelectRow(selected);
    }

    /// <summary>
    /// Must bind the same names to both queries so the count and the page always see identical
    /// filters. The keyword is wrapped on both sides by the same resolved string and bound under
    /// five names. The start date uses the edit's EditValue while the end uses the DateTime passed
    /// in. The day parameter is added only for a positive day count.
    /// </summary>
    private void AddFilterParameters(DataAccess query, DateTime endDate, int days, DateTime sinceDate)
    {
        object keyword = StringResolver.Get(-1292790289) + keywordText.Text + StringResolver.Get(-1292790289);

        query.AddParameter(StringResolver.Get(-1292803658), keyword);
        query.AddParameter(StringResolver.Get(-1292790395), keyword);
        query.AddParameter(StringResolver.Get(-1292790382), keyword);
        query.AddParameter(StringResolver.Get(-1292751936), keyword);
        query.AddParameter(StringResolver.Get(-1292790281), keyword);
        query.AddParameter(StringResolver.Get(-1292534707), branchCombo.EditValue);
        query.AddParameter(StringResolver.Get(-1292806178), startDateEdit.EditValue);
        query.AddParameter(StringResolver.Get(-1292817932), (object)endDate);
        if (days > 0)
        {
            query.AddParameter(StringResolver.Get(-1292790362), (object)sinceDate);
        }
    }

    /// <summary>
    /// The keyword box stretches to the form width minus a 120-pixel margin, and the two buttons
    /// follow it 5 pixels apart. For example, width 864 with Left 114 gives a box 630 wide, search
    /// at 749 and clear at 796. Exceptions during resizing are swallowed.
    /// </summary>
    private void RecordBrowserForm_Resize(object sender, EventArgs e)
    {
        try
        {
            keywordText.Width = this.Width - keywordText.Left - 120;
            searchButton.Left = keywordText.Left + keywordText.Width + 5;
            clearButton.Left = searchButton.Left + searchButton.Width + 5;
        }
        catch (Exception)
        {
        }
    }

    private void searchButton_Click(object sender, EventArgs e)
    {
        this.RefreshRecords();
    }

    /// <summary>
    /// There is no lower bound check here; RefreshRecords disables this button on the first page.
    /// </summary>
    private void prevPageButton_Click(object sender, EventArgs e)
    {
        this.pageIndex--;
        this.RefreshRecords();
    }

    private void nextPageButton_Click(object sender, EventArgs e)
    {
        // If the index runs past the last page, RefreshRecords resets it to 0.
        this.pageIndex++;
        this.RefreshRecords();
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Resets only the keyword and branch; the sort, type and date filters keep their values.
    /// </summary>
    private void clearButton_Click(object sender, EventArgs e)
    {
        keywordText.Text = string.Empty;
        branchCombo.EditValue = AppSettings.DefaultBranch;
        this.RefreshRecords();
    }

    private void sortFieldCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.RefreshRecords();
    }

    /// <summary>
    /// Requires Add permission, and the returned reason is passed on to the editor. The editor is
    /// created with AccountTypes.PurchaseOrder in both modes. If IsAlreadyOpen reports an existing
    /// matching window, the new editor is dropped and nothing is shown.
    /// </summary>
    private void newButton_Click(object sender, EventArgs e)
    {
        string reason;

        if (!this.accessChecker.HasPermission(StringResolver.Get(-1292202544), AccessChecker.AccessLevel.Add, true, out reason))
        {
            return;
        }

        DocumentEditorForm editor = new DocumentEditorForm(AccountTypes.PurchaseOrder);
        editor.permissionReason = reason;
        if (DataHelper.IsAlreadyOpen(editor, this.MdiParent, false, true))// 检查并不重复打开相同窗口
        {
            editor = null;
            return;
        }

        editor.MdiParent = this.MdiParent;
        editor.Show();
    }

    /// <summary>
    /// When AppSettings.FreeEdit is true the permission check is skipped and reason stays empty.
    /// Only the first selected row is opened. A failure reading the id or type, for example with no
    /// selection, shows a message and stops.
    /// </summary>
    private void editButton_Click(object sender, EventArgs e)
    {
        string message;
        DocumentEditorForm editor;
        string id;
        int row;
        string type;
        string reason = string.Empty;

        if (!AppSettings.FreeEdit && !this.accessChecker.HasPermission(StringResolver.Get(-1292202544), AccessChecker.AccessLevel.Edit, true, out reason))
        {
            return;
        }

        row = -1;
        id = string.Empty;
        type = string.Empty;
        message = string.Empty;
        try
        {
            row = recordsGridView.GetSelectedRows()[0];
            id = recordsGridView.GetRowCellValue(row, StringResolver.Get(-1292817311)).ToString();
            type = recordsGridView.GetRowCellValue(row, StringResolver.Get(-1292806155)).ToString();
        }
        catch (Exception)
        {
            message = StringResolver.Get(-1292807696);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        // A nonempty message means the record is locked for this operator, so editing stops before
        // any editor is created.
        message = this.comboBinder.CheckLocked(id, this.headerTable, DataHelper.GetOperator(), AccessChecker.AccessLevel2);
        if (message != string.Empty)
        {
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }

        editor = new DocumentEditorForm(id, type);
        editor.permissionReason = reason;
        // Passing the id lets a different record open in its own editor while the same record is
        // not opened twice.
        if (DataHelper.IsAlreadyOpen(editor, this.MdiParent, false, true, id))// 检查并不重复打开相同窗口
        {
            editor = null;
            return;
        }

        editor.MdiParent = this.MdiParent;
        editor.Show();
    }

    /// <summary>
    /// Requires Delete permission, a non-empty selection and a Yes confirmation before anything is
    /// deleted. Rows are processed in selection order. A locked row shows its message and returns
    /// at once, so rows already deleted stay deleted and the grid is not refreshed. A DeleteRecord
    /// failure does not stop the loop.
    /// </summary>
    private void deleteButton_Click(object sender, EventArgs e)
    {
        string message, id;
        int count;
        string type, reference, reason;

        if (!this.accessChecker.HasPermission(StringResolver.Get(-1292202544), AccessChecker.AccessLevel.Delete, true, out reason))
        {
            return;
        }

        id = string.Empty;
        type = string.Empty;
        reference = string.Empty;
        message = string.Empty;
        count = 0;

        // 没有选择任何记录
        if (recordsGridView.GetSelectedRows().Length == 0)
        {
            message = StringResolver.Get(-1292632852);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        message = StringResolver.Get(-1292633633);
        if (MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            return;
        }

        foreach (int row in recordsGridView.GetSelectedRows())
        {
            count++;
            id = recordsGridView.GetRowCellValue(row, StringResolver.Get(-1292817311)).ToString();
            type = recordsGridView.GetRowCellValue(row, StringResolver.Get(-1292806155)).ToString();
            reference = recordsGridView.GetRowCellValue(row, StringResolver.Get(-1292490902)).ToString();

            message = this.comboBinder.CheckLocked(id, this.headerTable, DataHelper.GetOperator(), AccessChecker.AccessLevel2);
            if (message != string.Empty)
            {
                MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Each row is deleted on its own through a separate BatchWriter inside DeleteRecord.
            this.DeleteRecord(true, id, type, reference, reason);
        }

        if (count == 0)
        {
            message = StringResolver.Get(-1292807696);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        // 刷新视图
        this.RefreshRecords();
        // Other open forms are reloaded only after every selected row has been handled.
        this.RefreshManagedForms();
    }

    /// <summary>
    /// Pre-checks stop the delete before any writer exists. In Average mode a nonzero ProcessSales
    /// check aborts; in Batch mode, unless BatchOption equals the resolved value, a nonzero
    /// ProcessPurchase check aborts. A CheckReturns result of 2 or a CheckUsage result of 2 also
    /// aborts. showMessages only controls the return message and what is passed to CheckUsage.
    /// </summary>
    private void DeleteRecord(bool showMessages, string id, string type, string reference, string reason)
    {
        BatchWriter writer;

        if (AppSettings.CostCalculation == AppSettings.CalculationMode.Average)
        {
            if (this.priceCalculator.ProcessSales(string.Empty, id, type, string.Empty) != 0)
            {
                return;
            }
        }
        else if (AppSettings.CostCalculation == AppSettings.CalculationMode.Batch && !AppSettings.BatchOption.Equals(StringResolver.Get(-1292824272)) && this.priceCalculator.ProcessPurchase(string.Empty, id, type, reference, string.Empty) != 0)
        {
            return;
        }

        if (this.priceCalculator.CheckReturns(id, type) == 2)
        {
            if (showMessages)
            {
                MessageBox.Show(string.Format(StringResolver.Get(-1292189994), id), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return;
        }

        DataHelper.ShowProgress(0);

        if (this.documentValidator.CheckUsage(id, showMessages) == 2)
        {
            return;
        }

        DataHelper.ShowProgress(30);

        string error = string.Empty;
        writer = new BatchWriter();

        // 冲回库存与成本
        this.defaultOptions.AppendReversal(id, ref writer);
        this.priceCalculator.ProcessPayments(id, type, ref writer);
        this.priceCalculator.ProcessSales(id, type, ref writer);
        this.ReverseStock(id, ref writer);

        DataHelper.ShowProgress(50);

        this.priceCalculator.ProcessPurchase(string.Empty, id, type, PriceCalculator.PostingFlag.Cancel, ref writer);

        // Detail rows are queued before the header row, keyed on the same id column.
        writer.Begin(BatchWriter.BatchOperation.Delete, this.detailTable);
        writer.Where(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), (object)id, string.Empty);
        writer.EndStatement();

        DataHelper.ShowProgress(80);

        writer.Begin(BatchWriter.BatchOperation.Delete, this.headerTable);
        writer.Where(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), (object)id, string.Empty);
        writer.EndStatement();

        int result = writer.Execute(out error);
        writer = null;

        // 数据库操作成功
        if (result == 0)
        {
            AuditLog.Write(AuditLog.AuditAction.Delete, type, StringResolver.Get(-1292189740), string.Empty, id, AuditLog.AuditSource.Document, AccessChecker.AccessLevel2, AppSettings.TerminalName, DataHelper.GetOperator(), AppSettings.DefaultBranch, DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, reason);
            DataHelper.ShowProgress(100);
            return;
        }

        DialogLauncher.ShowMessageDialog(string.Format(StringResolver.Get(-1292325627), id), error);
    }

    /// <summary>
    /// Loads the record's detail rows, and if Fill fails or returns no table, nothing is queued.
    /// For each row it queues a mode-specific call, then a cost-mode call. In Average mode the
    /// quantity is negated; for example, 5 becomes -5. In Batch mode the remaining value is the row
    /// value minus what ProcessPurchase returns; for example, 10 minus 4 gives 6.
    /// </summary>
    private void ReverseStock(string id, ref BatchWriter writer)
    {
        DataTable table;
        string lastItem = string.Empty;
        decimal lastAmount = decimal.Zero;

        this.stockQuery.SetSql(StringResolver.Get(-1292197454));
        this.stockQuery.AddParameter(StringResolver.Get(-1292803658), (object)id);
        table = null;
        if (this.stockQuery.Fill(this.detailTable, ref table, true) > 0)
        {
            return;
        }

        if (table == null)
        {
            return;
        }

        foreach (DataRow row in table.Rows)
        {
            if (this.viewMode.Equals(ViewModes.Purchase))
            {
                this.priceCalculator.ProcessPurchase(DataHelper.ToText(row[StringResolver.Get(-1292190550)]), DataHelper.ToText(row[StringResolver.Get(-1292460482)]), DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292190532)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292813691)]), decimal.Zero, ref writer);
            }
            else if (this.viewMode.Equals(ViewModes.Sales))
            {
                this.priceCalculator.ProcessSales(DataHelper.ToText(row[StringResolver.Get(-1292190550)]), DataHelper.ToText(row[StringResolver.Get(-1292460482)]), DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292190532)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292813691)]), decimal.Zero, ref writer);
            }

            if (AppSettings.CostCalculation == AppSettings.CalculationMode.Average)
            {
                this.priceCalculator.ProcessPurchase(DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToText(row[StringResolver.Get(-1292490902)]), DataHelper.ToText(row[StringResolver.Get(-1292764272)]), decimal.MinusOne * DataHelper.ToDecimal(row[StringResolver.Get(-1292813691)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]), DataHelper.ToText(row[StringResolver.Get(-1292819850)]), false, ref writer);
            }
            else if (AppSettings.CostCalculation == AppSettings.CalculationMode.Batch)
            {
                decimal remaining = DataHelper.ToDecimal(row[StringResolver.Get(-1292764389)]) - this.priceCalculator.ProcessPurchase(DataHelper.ToDecimal(row[StringResolver.Get(-1292764389)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292745129)]), DataHelper.ToText(row[StringResolver.Get(-1292657885)]));
                decimal cost = DataHelper.ToDecimal(row[StringResolver.Get(-1292745063)]);
                string batch = DataHelper.ToText(row[StringResolver.Get(-1292791929)]);
                string reference = DataHelper.ToText(row[StringResolver.Get(-1292490902)]);
                string unit = DataHelper.ToText(row[StringResolver.Get(-1292764272)]);
                string item = DataHelper.ToText(row[StringResolver.Get(-1292764193)]);
                decimal quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292813691)]);
                this.priceCalculator.ProcessPurchase(batch, id, reference, item, quantity, unit, remaining, cost, ref writer);
            }

            // These are overwritten on every row, so after the loop they hold the last row's
            // values only.
            lastItem = DataHelper.ToText(row[StringResolver.Get(-1292460482)]);
            lastAmount = DataHelper.ToDecimal(row[StringResolver.Get(-1292153344)]);
        }

        // A nonzero last amount queues one more call with it negated; for example, 250 is queued
        // as -250.
        if (lastAmount != decimal.Zero)
        {
            this.priceCalculator.ProcessPurchase(lastItem, lastAmount * decimal.MinusOne, ref writer);
        }

        table = null;
    }

    /// <summary>
    /// Checking or unchecking either button flips the other to the opposite state. Setting the
    /// other button runs its handler too, and that handler also refreshes.
    /// </summary>
    private void ascendingButton_CheckedChanged(object sender, EventArgs e)
    {
        if (ascendingButton.Checked)
        {
            descendingButton.Checked = false;
        }
        else
        {
            descendingButton.Checked = true;
        }

        this.RefreshRecords();
    }

    private void descendingButton_CheckedChanged(object sender, EventArgs e)
    {
        if (descendingButton.Checked)
        {
            ascendingButton.Checked = false;
        }
        else
        {
            ascendingButton.Checked = true;
        }

        this.RefreshRecords();
    }

    /// <summary>
    /// Enter refreshes without resetting pageIndex, unlike the date and day handlers.
    /// </summary>
    private void keywordText_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.RefreshRecords();
        }
    }

    /// <summary>
    /// A new day range starts again from the first page.
    /// </summary>
    private void daysCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.pageIndex = 0L;
        this.RefreshRecords();
    }

    private void sortFieldCombo_KeyDown(object sender, KeyEventArgs e)
    {
    }

    private void daysCombo_KeyDown(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// Ctrl+key combinations on the grid are passed to DataHelper.HandleNavigationKey along with
    /// the day combo and the new button.
    /// </summary>
    private void recordsGrid_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            DataHelper.HandleNavigationKey(e.KeyCode, daysCombo, newButton);
        }
    }

    /// <summary>
    /// The input mode is switched when the grid, keyword box or sort combo gains focus, and reset
    /// to empty when the form closes.
    /// </summary>
    private void recordsGrid_Enter(object sender, EventArgs e)
    {
        DataHelper.SwitchInputMode(Messages.InputMode);
    }

    /// <summary>
    /// Reads the id, number and name from the first selected row. Any exception, such as having no
    /// selected row, shows a message and leaves selectResult unchanged. On success it sets the
    /// result to 1, stores the three values and closes the form, which ends ShowSelectDialog's
    /// ShowDialog.
    /// </summary>
    private void selectButton_Click(object sender, EventArgs e)
    {
        int row = -1;
        string id = string.Empty;
        string number = string.Empty;
        string name = string.Empty;

        try
        {
            row = recordsGridView.GetSelectedRows()[0];
            id = recordsGridView.GetRowCellValue(row, StringResolver.Get(-1292817311)).ToString();
            number = recordsGridView.GetRowCellValue(row, StringResolver.Get(-1292889079)).ToString();
            name = recordsGridView.GetRowCellValue(row, StringResolver.Get(-1292745119)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.Get(-1292807696), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        this.selectResult = 1;
        this.selectedId = id;
        this.selectedNumber = number;
        this.selectedName = name;
        this.Close();
    }

    /// <summary>
    /// A double-click acts as Select only while the select button is visible, that is, in selection
    /// mode.
    /// </summary>
    private void recordsGrid_DoubleClick(object sender, EventArgs e)
    {
        if (!selectButton.Visible)
        {
            return;
        }

        selectButton_Click(null, null);
    }

    private void keywordText_Enter(object sender, EventArgs e)
    {
        DataHelper.SwitchInputMode(Messages.InputMode);
    }

    private void sortFieldCombo_Enter(object sender, EventArgs e)
    {
        DataHelper.SwitchInputMode(Messages.InputMode);
    }

    /// <summary>
    /// KeyPreview is on, so these shortcuts run before the focused control handles the key.
    /// </summary>
    private void RecordBrowserForm_KeyDown(object sender, KeyEventArgs e)
    {
        bool handled = true;
        this.HandleShortcut(e.KeyCode, e.Control, ref handled);
        if (!handled)
        {
            e.Handled = handled;
        }
    }

    /// <summary>
    /// F9, F11 and F12 call the button handlers only while the buttons are enabled, so the same
    /// permission and selection checks apply. F5 focuses the keyword box, F6 focuses the grid and
    /// selects the focused data-source row index, and Ctrl+End closes the form.
    /// </summary>
    private void HandleShortcut(Keys key, bool control, ref bool handled)
    {
        handled = true;

        switch (key)
        {
            case Keys.F9:
                if (newButton.Enabled)
                {
                    newButton_Click(null, null);
                }
                break;
            case Keys.F11:
                if (editButton.Enabled)
                {
                    editButton_Click(null, null);
                }
                break;
            case Keys.F12:
                if (deleteButton.Enabled)
                {
                    deleteButton_Click(null, null);
                }
                break;
            case Keys.F5:
                keywordText.Focus();
                break;
            case Keys.F6:
                {
                    recordsGrid.Focus();
                    int row = recordsGridView.GetFocusedDataSourceRowIndex();
                    recordsGridView.SelectRow(row);
                    recordsGridView.FocusedRowHandle = row;
                }
                break;
            case Keys.End:
                if (control)
                {
                    closeButton_Click(null, null);
                }
                break;
        }
    }

    private void RecordBrowserForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        DataHelper.SwitchInputMode(string.Empty);
    }

    private void branchCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.RefreshRecords();
    }

    /// <summary>
    /// Cancels the grid's built-in popup so that only gridHelper's menu appears on right-click.
    /// </summary>
    private void recordsGridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    private void typeCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.RefreshRecords();
    }

    /// <summary>
    /// Uses the display column added in RefreshRecords. The second type caption disables the mark
    /// button, the first enables it, and any other value leaves it as it is. Errors, such as having
    /// no selected row, are ignored.
    /// </summary>
    private void recordsGrid_Click(object sender, EventArgs e)
    {
        string status = string.Empty;
        try
        {
            this.selectedRow = recordsGridView.GetSelectedRows()[0];
            status = recordsGridView.GetRowCellValue(this.selectedRow, StringResolver.Get(-1292801783)).ToString();
            if (status.Equals(StringResolver.Get(-1292801897)))
            {
                markButton.Enabled = false;
            }
            else if (status.Equals(StringResolver.Get(-1292801917)))
            {
                markButton.Enabled = true;
            }
        }
        catch (Exception)
        {
        }
    }

    private void keywordText_EditValueChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A new start or end date starts again from the first page. The values set during SetupGrid
    /// arrive before loaded is true, so they trigger no query.
    /// </summary>
    private void startDateEdit_EditValueChanged(object sender, EventArgs e)
    {
        this.pageIndex = 0L;
        this.RefreshRecords();
    }

    private void endDateEdit_EditValueChanged(object sender, EventArgs e)
    {
        this.pageIndex = 0L;
        this.RefreshRecords();
    }

    private void markButton_Click(object sender, EventArgs e)
    {
        markButton.ShowDropDown();
    }

    /// <summary>
    /// Walks the open forms by index and reloads every form whose Name equals the resolved name;
    /// each such form must be a ManagedForm or the cast throws.
    /// </summary>
    private void RefreshManagedForms()
    {
        for (int i = 0; i < Application.OpenForms.Count; i++)
        {
            Form form = Application.OpenForms[i];
            if (form.Name.Equals(StringResolver.Get(-1292191291)))
            {
                ((ManagedForm)form).ReloadData();
            }
        }
    }

    /// <summary>
    /// When a dragged column ends up not visible, its field name is appended to the list. The whole
    /// list is then joined with a resolved separator, stored in AppSettings and saved under a
    /// resolved key.
    /// </summary>
    private void recordsGridView_DragObjectDrop(object sender, DevExpress.XtraGrid.Views.Base.DragObjectDropEventArgs e)
    {
        DevExpress.XtraGrid.Columns.GridColumn column = (DevExpress.XtraGrid.Columns.GridColumn)e.DragObject;
        string fieldName = column.FieldName;
        if (!column.Visible)
        {
            this.hiddenColumns.Add(fieldName);
        }

        AppSettings.HiddenColumns = string.Join(StringResolver.Get(-1292825853), this.hiddenColumns.ToArray());
        this.settingsWriter.SaveSetting(StringResolver.Get(-1292870118), AppSettings.HiddenColumns);
    }

    /// <summary>
    /// A confirmed chooser replaces and saves the hidden list. No column visibility changes here;
    /// the list is applied the next time SetupGrid runs.
    /// </summary>
    private void columnsButton_Click(object sender, EventArgs e)
    {
        ColumnChooserForm chooser = new ColumnChooserForm(AppSettings.HiddenColumns);
        chooser.ShowDialog();
        if (chooser.IsConfirmed())
        {
            AppSettings.HiddenColumns = chooser.GetHiddenColumns();
            this.settingsWriter.SaveSetting(StringResolver.Get(-1292870118), AppSettings.HiddenColumns);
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
    /// Lays out a top filter panel 98 pixels high and a fill panel that holds the grid and a
    /// 36-pixel bottom bar, and wires every event handler. typeCombo and its label start hidden and
    /// sit below the top panel's height.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordBrowserForm));
        this.editButton = new SimpleButton();
        this.topPanel = new PanelControl();
        this.columnsButton = new SimpleButton();
        this.startDateEdit = new DateEdit();
        this.endDateEdit = new DateEdit();
        this.toLabel = new Label();
        this.dateLabel = new Label();
        this.typeCombo = new ComboBoxEdit();
        this.typeLabel = new Label();
        this.branchLabel = new Label();
        this.branchCombo = new ComboBoxEdit();
        this.daysSuffixLabel = new Label();
        this.daysCombo = new ComboBoxEdit();
        this.daysLabel = new Label();
        this.descendingButton = new CheckButton();
        this.ascendingButton = new CheckButton();
        this.sortFieldCombo = new ComboBoxEdit();
        this.sortLabel = new Label();
        this.clearButton = new SimpleButton();
        this.searchButton = new SimpleButton();
        this.totalLabel = new Label();
        this.keywordText = new TextEdit();
        this.keywordLabel = new Label();
        this.pageLabel = new Label();
        this.recordsGrid = new GridControl();
        this.recordsGridView = new GridView();
        this.bottomPanel = new PanelControl();
        this.markButton = new DropDownButton();
        this.selectPanel = new Panel();
        this.selectButton = new SimpleButton();
        this.closeButton = new SimpleButton();
        this.deleteButton = new SimpleButton();
        this.newButton = new SimpleButton();
        this.nextPageButton = new SimpleButton();
        this.prevPageButton = new SimpleButton();
        this.gridPanel = new PanelControl();
        this.mainPanel = new PanelControl();
        ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
        this.topPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.startDateEdit.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.startDateEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.endDateEdit.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.endDateEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.typeCombo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.branchCombo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.daysCombo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sortFieldCombo.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.keywordText.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.recordsGrid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.recordsGridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
        this.bottomPanel.SuspendLayout();
        this.selectPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
        this.gridPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
        this.mainPanel.SuspendLayout();
        this.SuspendLayout();
        //
        // editButton
        //
        this.editButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292804386));
        this.editButton.Location = new Point(258, 6);
        this.editButton.Name = StringResolver.Get(-1292804374);
        this.editButton.Size = new Size(84, 24);
        this.editButton.TabIndex = 4;
        this.editButton.Text = StringResolver.Get(-1292791155);
        this.editButton.Click += new EventHandler(this.editButton_Click);
        //
        // topPanel
        //
        this.topPanel.BorderStyle = BorderStyles.NoBorder;
        this.topPanel.Controls.Add(this.columnsButton);
        this.topPanel.Controls.Add(this.startDateEdit);
        this.topPanel.Controls.Add(this.endDateEdit);
        this.topPanel.Controls.Add(this.toLabel);
        this.topPanel.Controls.Add(this.dateLabel);
        this.topPanel.Controls.Add(this.typeCombo);
        this.topPanel.Controls.Add(this.typeLabel);
        this.topPanel.Controls.Add(this.branchLabel);
        this.topPanel.Controls.Add(this.branchCombo);
        this.topPanel.Controls.Add(this.daysSuffixLabel);
        this.topPanel.Controls.Add(this.daysCombo);
        this.topPanel.Controls.Add(this.daysLabel);
        this.topPanel.Controls.Add(this.descendingButton);
        this.topPanel.Controls.Add(this.ascendingButton);
        this.topPanel.Controls.Add(this.sortFieldCombo);
        this.topPanel.Controls.Add(this.sortLabel);
        this.topPanel.Controls.Add(this.clearButton);
        this.topPanel.Controls.Add(this.searchButton);
        this.topPanel.Controls.Add(this.totalLabel);
        this.topPanel.Controls.Add(this.keywordText);
        this.topPanel.Controls.Add(this.keywordLabel);
        this.topPanel.Dock = DockStyle.Top;
        this.topPanel.Location = new Point(0, 0);
        this.topPanel.Name = StringResolver.Get(-1292816659);
        this.topPanel.Size = new Size(864, 98);
        this.topPanel.TabIndex = 0;
        //
        // columnsButton
        //
        this.columnsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.columnsButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292740736));
        this.columnsButton.Location = new Point(830, 70);
        this.columnsButton.Name = StringResolver.Get(-1292740712);
        this.columnsButton.Size = new Size(27, 22);
        this.columnsButton.TabIndex = 74;
        this.columnsButton.TabStop = false;
        this.columnsButton.Click += new EventHandler(this.columnsButton_Click);
        //
        // startDateEdit
        //
        this.startDateEdit.EditValue = null;
        this.startDateEdit.Location = new Point(458, 39);
        this.startDateEdit.Name = StringResolver.Get(-1292807132);
        this.startDateEdit.Properties.Appearance.Font = new Font(StringResolver.Get(-1292815042), 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.startDateEdit.Properties.Appearance.Options.UseFont = true;
        this.startDateEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.startDateEdit.Properties.ValidateOnEnterKey = true;
        this.startDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        this.startDateEdit.Size = new Size(118, 20);
        this.startDateEdit.TabIndex = 14;
        this.startDateEdit.EditValueChanged += new EventHandler(this.startDateEdit_EditValueChanged);
        //
        // endDateEdit
        //
        this.endDateEdit.EditValue = null;
        this.endDateEdit.Location = new Point(612, 39);
        this.endDateEdit.Name = StringResolver.Get(-1292807146);
        this.endDateEdit.Properties.Appearance.Font = new Font(StringResolver.Get(-1292815042), 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.endDateEdit.Properties.Appearance.Options.UseFont = true;
        this.endDateEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.endDateEdit.Properties.ValidateOnEnterKey = true;
        this.endDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        this.endDateEdit.Size = new Size(118, 20);
        this.endDateEdit.TabIndex = 15;
        this.endDateEdit.EditValueChanged += new EventHandler(this.endDateEdit_EditValueChanged);
        //
        // toLabel
        //
        this.toLabel.Font = new Font(StringResolver.Get(-1292815042), 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.toLabel.Location = new Point(582, 39);
        this.toLabel.Name = StringResolver.Get(-1292808336);
        this.toLabel.Size = new Size(26, 18);
        this.toLabel.TabIndex = 67;
        this.toLabel.Text = StringResolver.Get(-1292807060);
        this.toLabel.TextAlign = ContentAlignment.MiddleCenter;
        //
        // dateLabel
        //
        this.dateLabel.Font = new Font(StringResolver.Get(-1292815042), 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.dateLabel.Location = new Point(331, 39);
        this.dateLabel.Name = StringResolver.Get(-1292809245);
        this.dateLabel.Size = new Size(121, 18);
        this.dateLabel.TabIndex = 11;
        this.dateLabel.Text = StringResolver.Get(-1292807093);
        this.dateLabel.TextAlign = ContentAlignment.MiddleRight;
        //
        // typeCombo
        //
        this.typeCombo.Location = new Point(168, 179);
        this.typeCombo.Name = StringResolver.Get(-1292791151);
        this.typeCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.typeCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this.typeCombo.Size = new Size(84, 20);
        this.typeCombo.TabIndex = 17;
        this.typeCombo.Visible = false;
        this.typeCombo.SelectedIndexChanged += new EventHandler(this.typeCombo_SelectedIndexChanged);
        //
        // typeLabel
        //
        this.typeLabel.Location = new Point(38, 179);
        this.typeLabel.Name = StringResolver.Get(-1292791133);
        this.typeLabel.Size = new Size(133, 18);
        this.typeLabel.TabIndex = 10;
        this.typeLabel.Text = StringResolver.Get(-1292791119);
        this.typeLabel.TextAlign = ContentAlignment.MiddleRight;
        this.typeLabel.Visible = false;
        //
        // branchLabel
        //
        this.branchLabel.Location = new Point(12, 37);
        this.branchLabel.Name = StringResolver.Get(-1292809285);
        this.branchLabel.Size = new Size(96, 18);
        this.branchLabel.TabIndex = 4;
        this.branchLabel.Text = StringResolver.Get(-1292740826);
        this.branchLabel.TextAlign = ContentAlignment.MiddleRight;
        //
        // branchCombo
        //
        this.branchCombo.Location = new Point(114, 37);
        this.branchCombo.Name = StringResolver.Get(-1292796937);
        this.branchCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.branchCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this.branchCombo.Properties.ValidateOnEnterKey = true;
        this.branchCombo.Size = new Size(150, 20);
        this.branchCombo.TabIndex = 5;
        this.branchCombo.SelectedIndexChanged += new EventHandler(this.branchCombo_SelectedIndexChanged);
        //
        // daysSuffixLabel
        //
        this.daysSuffixLabel.Location = new Point(438, 180);
        this.daysSuffixLabel.Name = StringResolver.Get(-1292809364);
        this.daysSuffixLabel.Size = new Size(133, 18);
        this.daysSuffixLabel.TabIndex = 8;
        this.daysSuffixLabel.Text = StringResolver.Get(-1292791216);
        this.daysSuffixLabel.TextAlign = ContentAlignment.MiddleLeft;
        //
        // daysCombo
        //
        this.daysCombo.Location = new Point(388, 180);
        this.daysCombo.Name = StringResolver.Get(-1292791188);
        this.daysCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.daysCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this.daysCombo.Size = new Size(44, 20);
        this.daysCombo.TabIndex = 7;
        this.daysCombo.SelectedIndexChanged += new EventHandler(this.daysCombo_SelectedIndexChanged);
        this.daysCombo.KeyDown += new KeyEventHandler(this.daysCombo_KeyDown);
        //
        // daysLabel
        //
        this.daysLabel.Location = new Point(255, 180);
        this.daysLabel.Name = StringResolver.Get(-1292809396);
        this.daysLabel.Size = new Size(136, 18);
        this.daysLabel.TabIndex = 12;
        this.daysLabel.Text = StringResolver.Get(-1292791184);
        this.daysLabel.TextAlign = ContentAlignment.MiddleRight;
        //
        // descendingButton
        //
        this.descendingButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292791278));
        this.descendingButton.ImageLocation = ImageLocation.MiddleCenter;
        this.descendingButton.Location = new Point(295, 59);
        this.descendingButton.Name = StringResolver.Get(-1292791251);
        this.descendingButton.Size = new Size(27, 25);
        this.descendingButton.TabIndex = 9;
        this.descendingButton.CheckedChanged += new EventHandler(this.descendingButton_CheckedChanged);
        //
        // ascendingButton
        //
        this.ascendingButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292791238));
        this.ascendingButton.ImageLocation = ImageLocation.MiddleCenter;
        this.ascendingButton.Location = new Point(268, 59);
        this.ascendingButton.Name = StringResolver.Get(-1292790828);
        this.ascendingButton.Size = new Size(27, 25);
        this.ascendingButton.TabIndex = 8;
        this.ascendingButton.CheckedChanged += new EventHandler(this.ascendingButton_CheckedChanged);
        //
        // sortFieldCombo
        //
        this.sortFieldCombo.Location = new Point(114, 62);
        this.sortFieldCombo.Name = StringResolver.Get(-1292790812);
        this.sortFieldCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.sortFieldCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this.sortFieldCombo.Size = new Size(150, 20);
        this.sortFieldCombo.TabIndex = 7;
        this.sortFieldCombo.SelectedIndexChanged += new EventHandler(this.sortFieldCombo_SelectedIndexChanged);
        this.sortFieldCombo.Enter += new EventHandler(this.sortFieldCombo_Enter);
        this.sortFieldCombo.KeyDown += new KeyEventHandler(this.sortFieldCombo_KeyDown);
        //
        // sortLabel
        //
        this.sortLabel.Location = new Point(12, 62);
        this.sortLabel.Name = StringResolver.Get(-1292799915);
        this.sortLabel.Size = new Size(96, 18);
        this.sortLabel.TabIndex = 6;
        this.sortLabel.Text = StringResolver.Get(-1292790808);
        this.sortLabel.TextAlign = ContentAlignment.MiddleRight;
        //
        // clearButton
        //
        this.clearButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292790910));
        this.clearButton.ImageLocation = ImageLocation.MiddleCenter;
        this.clearButton.Location = new Point(693, 10);
        this.clearButton.Name = StringResolver.Get(-1292790883);
        this.clearButton.Size = new Size(42, 24);
        this.clearButton.TabIndex = 3;
        this.clearButton.Click += new EventHandler(this.clearButton_Click);
        //
        // searchButton
        //
        this.searchButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292790870));
        this.searchButton.ImageLocation = ImageLocation.MiddleCenter;
        this.searchButton.Location = new Point(648, 10);
        this.searchButton.Name = StringResolver.Get(-1292790970);
        this.searchButton.Size = new Size(42, 24);
        this.searchButton.TabIndex = 2;
        this.searchButton.Click += new EventHandler(this.searchButton_Click);
        //
        // totalLabel
        //
        this.totalLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.totalLabel.Font = new Font(StringResolver.Get(-1292815042), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.totalLabel.Location = new Point(555, 70);
        this.totalLabel.Name = StringResolver.Get(-1292790968);
        this.totalLabel.Size = new Size(265, 18);
        this.totalLabel.TabIndex = 13;
        this.totalLabel.Text = StringResolver.Get(-1292790401);
        this.totalLabel.TextAlign = ContentAlignment.MiddleRight;
        //
        // keywordText
        //
        this.keywordText.Location = new Point(114, 12);
        this.keywordText.Name = StringResolver.Get(-1292790948);
        this.keywordText.Size = new Size(530, 20);
        this.keywordText.TabIndex = 1;
        this.keywordText.EditValueChanged += new EventHandler(this.keywordText_EditValueChanged);
        this.keywordText.Enter += new EventHandler(this.keywordText_Enter);
        this.keywordText.KeyDown += new KeyEventHandler(this.keywordText_KeyDown);
        //
        // keywordLabel
        //
        this.keywordLabel.Location = new Point(12, 12);
        this.keywordLabel.Name = StringResolver.Get(-1292809344);
        this.keywordLabel.Size = new Size(96, 18);
        this.keywordLabel.TabIndex = 0;
        this.keywordLabel.Text = StringResolver.Get(-1292790931);
        this.keywordLabel.TextAlign = ContentAlignment.MiddleRight;
        //
        // pageLabel
        //
        this.pageLabel.Location = new Point(39, 10);
        this.pageLabel.Name = StringResolver.Get(-1292790920);
        this.pageLabel.Size = new Size(72, 18);
        this.pageLabel.TabIndex = 1;
        this.pageLabel.Text = StringResolver.Get(-1292791032);
        this.pageLabel.TextAlign = ContentAlignment.MiddleCenter;
        //
        // recordsGrid
        //
        this.recordsGrid.Dock = DockStyle.Fill;
        this.recordsGrid.Location = new Point(0, 0);
        this.recordsGrid.MainView = this.recordsGridView;
        this.recordsGrid.Name = StringResolver.Get(-1292807545);
        this.recordsGrid.Size = new Size(864, 339);
        this.recordsGrid.TabIndex = 0;
        this.recordsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.recordsGridView });
        this.recordsGrid.Click += new EventHandler(this.recordsGrid_Click);
        this.recordsGrid.DoubleClick += new EventHandler(this.recordsGrid_DoubleClick);
        this.recordsGrid.Enter += new EventHandler(this.recordsGrid_Enter);
        this.recordsGrid.KeyDown += new KeyEventHandler(this.recordsGrid_KeyDown);
        //
        // recordsGridView
        //
        this.recordsGridView.GridControl = this.recordsGrid;
        this.recordsGridView.Name = StringResolver.Get(-1292807544);
        this.recordsGridView.OptionsView.ColumnAutoWidth = false;
        this.recordsGridView.OptionsView.ShowGroupPanel = false;
        this.recordsGridView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.recordsGridView_DragObjectDrop);
        this.recordsGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.recordsGridView_PopupMenuShowing);
        this.recordsGridView.MouseUp += new MouseEventHandler(this.recordsGridView_MouseUp);
        //
        // bottomPanel
        //
        this.bottomPanel.BorderStyle = BorderStyles.NoBorder;
        this.bottomPanel.Controls.Add(this.markButton);
        this.bottomPanel.Controls.Add(this.pageLabel);
        this.bottomPanel.Controls.Add(this.editButton);
        this.bottomPanel.Controls.Add(this.selectPanel);
        this.bottomPanel.Controls.Add(this.deleteButton);
        this.bottomPanel.Controls.Add(this.newButton);
        this.bottomPanel.Controls.Add(this.nextPageButton);
        this.bottomPanel.Controls.Add(this.prevPageButton);
        this.bottomPanel.Dock = DockStyle.Bottom;
        this.bottomPanel.Location = new Point(0, 339);
        this.bottomPanel.Name = StringResolver.Get(-1292806814);
        this.bottomPanel.Size = new Size(864, 36);
        this.bottomPanel.TabIndex = 1;
        //
        // markButton
        //
        this.markButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292791016));
        this.markButton.Location = new Point(438, 6);
        this.markButton.Name = StringResolver.Get(-1292790985);
        this.markButton.Size = new Size(136, 24);
        this.markButton.TabIndex = 6;
        this.markButton.Text = StringResolver.Get(-1292790984);
        this.markButton.Click += new EventHandler(this.markButton_Click);
        //
        // selectPanel
        //
        this.selectPanel.Controls.Add(this.selectButton);
        this.selectPanel.Controls.Add(this.closeButton);
        this.selectPanel.Dock = DockStyle.Right;
        this.selectPanel.Location = new Point(678, 0);
        this.selectPanel.Name = StringResolver.Get(-1292797280);
        this.selectPanel.Size = new Size(186, 36);
        this.selectPanel.TabIndex = 7;
        //
        // selectButton
        //
        this.selectButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292791598));
        this.selectButton.Location = new Point(6, 6);
        this.selectButton.Name = StringResolver.Get(-1292791569);
        this.selectButton.Size = new Size(84, 24);
        this.selectButton.TabIndex = 0;
        this.selectButton.Text = StringResolver.Get(-1292791554);
        this.selectButton.Click += new EventHandler(this.selectButton_Click);
        //
        // closeButton
        //
        this.closeButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292806658));
        this.closeButton.Location = new Point(95, 6);
        this.closeButton.Name = StringResolver.Get(-1292806773);
        this.closeButton.Size = new Size(84, 24);
        this.closeButton.TabIndex = 1;
        this.closeButton.Text = StringResolver.Get(-1292806758);
        this.closeButton.Click += new EventHandler(this.closeButton_Click);
        //
        // deleteButton
        //
        this.deleteButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292807884));
        this.deleteButton.Location = new Point(348, 6);
        this.deleteButton.Name = StringResolver.Get(-1292824925);
        this.deleteButton.Size = new Size(84, 24);
        this.deleteButton.TabIndex = 5;
        this.deleteButton.Text = StringResolver.Get(-1292791678);
        this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
        //
        // newButton
        //
        this.newButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292804468));
        this.newButton.Location = new Point(168, 6);
        this.newButton.Name = StringResolver.Get(-1292804456);
        this.newButton.Size = new Size(84, 24);
        this.newButton.TabIndex = 3;
        this.newButton.Text = StringResolver.Get(-1292791657);
        this.newButton.Click += new EventHandler(this.newButton_Click);
        //
        // nextPageButton
        //
        this.nextPageButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292791655));
        this.nextPageButton.Location = new Point(114, 6);
        this.nextPageButton.Name = StringResolver.Get(-1292791632);
        this.nextPageButton.Size = new Size(30, 23);
        this.nextPageButton.TabIndex = 2;
        this.nextPageButton.Click += new EventHandler(this.nextPageButton_Click);
        //
        // prevPageButton
        //
        this.prevPageButton.Image = (Image)resources.GetObject(StringResolver.Get(-1292791743));
        this.prevPageButton.Location = new Point(6, 6);
        this.prevPageButton.Name = StringResolver.Get(-1292791720);
        this.prevPageButton.Size = new Size(30, 23);
        this.prevPageButton.TabIndex = 0;
        this.prevPageButton.Click += new EventHandler(this.prevPageButton_Click);
        //
        // gridPanel
        //
        this.gridPanel.BorderStyle = BorderStyles.NoBorder;
        this.gridPanel.Controls.Add(this.recordsGrid);
        this.gridPanel.Controls.Add(this.bottomPanel);
        this.gridPanel.Dock = DockStyle.Fill;
        this.gridPanel.Location = new Point(0, 98);
        this.gridPanel.Name = StringResolver.Get(-1292791703);
        this.gridPanel.Size = new Size(864, 375);
        this.gridPanel.TabIndex = 1;
        //
        // mainPanel
        //
        this.mainPanel.BorderStyle = BorderStyles.NoBorder;
        this.mainPanel.Controls.Add(this.gridPanel);
        this.mainPanel.Controls.Add(this.topPanel);
        this.mainPanel.Dock = DockStyle.Fill;
        this.mainPanel.Location = new Point(0, 0);
        this.mainPanel.Name = StringResolver.Get(-1292791803);
        this.mainPanel.Size = new Size(864, 473);
        this.mainPanel.TabIndex = 0;
        //
        // RecordBrowserForm
        //
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(864, 473);
        this.Controls.Add(this.mainPanel);
        this.Icon = (Icon)resources.GetObject(StringResolver.Get(-1292825111));
        this.KeyPreview = true;
        this.Name = StringResolver.Get(-1292202681);
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResolver.Get(-1292197311);
        this.FormClosing += new FormClosingEventHandler(this.RecordBrowserForm_FormClosing);
        this.Load += new EventHandler(this.RecordBrowserForm_Load);
        this.KeyDown += new KeyEventHandler(this.RecordBrowserForm_KeyDown);
        this.Resize += new EventHandler(this.RecordBrowserForm_Resize);
        ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
        this.topPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.startDateEdit.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.startDateEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.endDateEdit.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.endDateEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.typeCombo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.branchCombo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.daysCombo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sortFieldCombo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.keywordText.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.recordsGrid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.recordsGridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
        this.bottomPanel.ResumeLayout(false);
        this.selectPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
        this.gridPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
        this.mainPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
