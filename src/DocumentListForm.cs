/*
 * Shows one of two kinds of document, chosen by the mode string given to the constructor, in a
 * paged DevExpress grid. The grid has search, branch, status, date-range and sort filters.
 * RefreshList is the hub: every filter and paging handler calls it, and it builds a count query
 * and a list query from the same condition text. It then sets the paging buttons and labels, binds
 * the page and adds a computed status column. New and edit open other MDI child forms, while
 * delete queues all reversals and row deletions for one document on a single BatchWriter and
 * commits them together. ShowAsPicker runs the same list as a modal chooser whose result is read
 * through pickResult and GetSelectedValue.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using iResLib;

public sealed class DocumentListForm : DevExpress.XtraEditors.XtraForm
{
    private SimpleButton btnEdit;
    private PanelControl panelFilter;
    private ComboBoxEdit cboSortBy;
    private Label lblSortBy;
    private SimpleButton btnClear;
    private SimpleButton btnSearch;
    private Label lblRecordCount;
    private TextEdit txtSearch;
    private Label lblSearch;
    private Label lblPage;
    private DevExpress.XtraGrid.GridControl gridDocuments;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewDocuments;
    private PanelControl panelButtons;
    private Panel panelRight;
    private SimpleButton btnSelect;
    private SimpleButton btnClose;
    private SimpleButton btnDelete;
    private SimpleButton btnNew;
    private SimpleButton btnNextPage;
    private SimpleButton btnPreviousPage;
    private PanelControl panelGrid;
    private PanelControl panelMain;
    private CheckButton btnSortAscending;
    private CheckButton btnSortDescending;
    private ComboBoxEdit cboLastDays;
    private Label lblLastDays;
    private Label lblDays;
    private Label lblOffice;
    private ComboBoxEdit cboOffice;
    private ComboBoxEdit cboStatus;
    private Label lblStatus;
    private DevExpress.XtraEditors.DateEdit dateFrom;
    private DevExpress.XtraEditors.DateEdit dateTo;
    private System.Windows.Forms.Label lblTo;
    private System.Windows.Forms.Label lblDateFrom;
    private DevExpress.XtraEditors.DropDownButton btnMark;
    /// <summary>
    /// Compared only with ViewModes.ahdz and ViewModes.ahea. RefreshList rewrites any value other
    /// than ahdz to ahea, so after the first refresh it holds one of those two.
    /// </summary>
    private string documentMode = string.Empty;
    /// <summary>
    /// Recreated on each RefreshList call and set to null once its table has been read.
    /// </summary>
    private DataAccess listData;
    /// <summary>
    /// Recreated on each RefreshList call. It runs the count query that drives pageCount and the
    /// record label.
    /// </summary>
    private DataAccess countData;
    /// <summary>
    /// Total number of pages computed by the last successful RefreshList; 0 when no record matches.
    /// </summary>
    private long pageCount;
    /// <summary>
    /// Zero-based page shown. The paging buttons move it by one, the date and day filters reset it
    /// to 0, and RefreshList resets it to 0 when it points past the last page.
    /// </summary>
    private long pageIndex;
    /// <summary>
    /// Stays false until Load has built the grid and filters, so that filter-change events raised
    /// during setup do not start a query.
    /// </summary>
    private bool isLoaded;
    /// <summary>
    /// The starting pair matches the ahdz mode. RefreshList reassigns both tables for the current
    /// mode before the mark, edit and delete paths use them.
    /// </summary>
    private string headerTable = StringResolver.sen(-1292548851);
    private string detailTable = StringResolver.sen(-1292202852);
    /// <summary>
    /// Shared by the three Reverse helpers; each one sets a new query and parameter on it before
    /// filling.
    /// </summary>
    private DataAccess detailData;
    /// <summary>
    /// Stays -1 unless btnSelect_Click sets it to 1; ShowAsPicker returns it when the dialog
    /// closes.
    /// </summary>
    private int pickResult = -1;
    private string selectedValue = string.Empty;
    private PriceCalculator priceCalculator;
    private DataContext dataContext = new DataContext();
    private ProfileValidator profileValidator = new ProfileValidator(AppContext.CurrentUser);
    /// <summary>
    /// Written by gridDocuments_Click with the first selected row handle.
    /// </summary>
    private int selectedRow = -1;
    private ComboBinder comboBinder;
    private DefaultOptions defaultOptions;
    private AccessChecker accessChecker;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Set by ShowAsPicker; while true, the right-click menu on the grid is suppressed.
    /// </summary>
    private bool isPicker = false;
    /// <summary>
    /// Owns the grid's right-click menu; its actions come back through GridMenu_Action.
    /// </summary>
    private GridHelper gridHelper;
    /// <summary>
    /// The bar manager hosts markMenu, whose two items set or clear a flag on the selected
    /// documents.
    /// </summary>
    private DevExpress.XtraBars.BarManager barManager = new DevExpress.XtraBars.BarManager();
    private DevExpress.XtraBars.PopupMenu markMenu = new DevExpress.XtraBars.PopupMenu();
    private GridHelper formHelper;

    public DocumentListForm(string mode)
    {
        // The designer controls must exist before the lines below touch btnSelect and before
        // SetFormTitle sets the caption.
        InitializeComponent();
        
        isLoaded = false;
        documentMode = mode;
        detailData = new DataAccess(AppContext.CurrentUser);
        priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        defaultOptions = new DefaultOptions();
        accessChecker = new AccessChecker();
        
        // Only ShowAsPicker makes this button visible, and gridDocuments_DoubleClick checks that
        // visibility to decide whether a double-click picks a row.
        btnSelect.Visible = false;

        comboBinder = new ComboBinder(AppContext.CurrentUser);
        // This must run after documentMode is set, because the title and form name are chosen from
        // the mode.
        SetFormTitle();
    }

    private void DocumentListForm_Load(object sender, EventArgs e)
    {
        // InitializeGrid fills the sort and day combos and sets the date range while isLoaded is
        // still false, so the change events it raises return early from RefreshList.
        InitializeGrid();
        InitializeMarkMenu();

        // From here on, every filter change runs a query.
        isLoaded = true;

        // Setting Checked raises btnSortDescending_CheckedChanged, which unchecks the ascending
        // button and refreshes the list.
        btnSortDescending.Checked = true;
        comboBinder.BindBranches(cboOffice, true);

        // The explicit refresh ensures a load even if no event above triggered one.
        RefreshList();

        // The empty entry means no status filter. The other two texts are the same ones
        // RefreshList compares against and writes into the computed status column.
        cboStatus.Properties.Items.Clear();

        cboStatus.Properties.Items.Add(string.Empty);
        cboStatus.Properties.Items.Add(StringResolver.sen(-1292801917));
        cboStatus.Properties.Items.Add(StringResolver.sen(-1292801897));

        SetupMarkButton();

        // On every branch here btnMark ends hidden; ShowAsPicker hides it as well.
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Viewer)
        {
            btnMark.Visible = false;
        }
        else
        {
            btnMark.Visible = false;
            if (isPicker)
            {
                btnMark.Visible = false;
            }
        }

        // Applies the shared styling to the button panel and to each button on it.
        DataHelper.StyleControl(panelButtons);
        DataHelper.StyleControl(btnNew);
        DataHelper.StyleControl(btnEdit);
        DataHelper.StyleControl(btnDelete);
        DataHelper.StyleControl(btnClose);
        DataHelper.StyleControl(btnNextPage);
        DataHelper.StyleControl(btnPreviousPage);
        DataHelper.StyleControl(btnSelect);
        DataHelper.StyleControl(btnMark);
    }

    /// <summary>
    /// The two menu items share one click handler, which tells them apart only by Hint text. Each
    /// Hint set here must stay identical to the string compared in MarkMenuItem_ItemClick.
    /// </summary>
    private void InitializeMarkMenu()
    {
        formHelper = new GridHelper(this);
        // Called with the same arguments as the second jjn call on gridHelper in InitializeGrid.
        formHelper.jjn(true, true, true, false, false);

        // 弹出菜单
        this.barManager.Form = this;
        // The menu can only show items registered with a BarManager attached to this form, so the
        // manager is bound before items are added.
        this.markMenu.Manager = this.barManager;

        DevExpress.XtraBars.BarButtonItem barButtonItem = new DevExpress.XtraBars.BarButtonItem();
        barButtonItem.Caption = StringResolver.sen(-1292801957);
        barButtonItem.Id = 0;
        barButtonItem.Hint = StringResolver.sen(-1292812448);
        barButtonItem.Glyph = iResLib.Properties.Resources.checkbox_yes;
        barButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MarkMenuItem_ItemClick);
        this.markMenu.ItemLinks.Add(barButtonItem);
        this.barManager.Items.Add(barButtonItem);

        barButtonItem = new DevExpress.XtraBars.BarButtonItem();
        barButtonItem.Caption = StringResolver.sen(-1292802042);
        barButtonItem.Id = 1;
        barButtonItem.Hint = StringResolver.sen(-1292827428);
        barButtonItem.Glyph = iResLib.Properties.Resources.checkbox_no;
        barButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MarkMenuItem_ItemClick);
        this.markMenu.ItemLinks.Add(barButtonItem);
        this.barManager.Items.Add(barButtonItem);

        // Clicking btnMark opens this menu through btnMark_Click.
        this.btnMark.DropDownControl = this.markMenu;
    }

    /// <summary>
    /// For each selected row, reads the document number and queues one update on headerTable. The
    /// update sets a flag column to true or false depending on which item's Hint matched, filtered
    /// by that number. Each row is committed separately. A successful commit refreshes the list, so
    /// a failure on one row does not undo the rows already committed.
    /// </summary>
    private void MarkMenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        BatchWriter writer;
        int index;
        string[] numbers;
        int[] rows;
        string error = string.Empty;

        // Row handles are captured once, before any refresh in the loop rebinds the grid.
        rows = this.gridViewDocuments.GetSelectedRows();
        numbers = new string[this.gridViewDocuments.GetSelectedRows().Length];
        for (index = 0; index < numbers.Length; index++)
        {
            numbers[index] = this.gridViewDocuments.GetRowCellValue(rows[index], StringResolver.sen(-1292817311)).ToString();

            writer = new BatchWriter();
            writer.Begin(BatchWriter.BatchOperation.Update, this.headerTable);
            // An item whose Hint matches neither string adds no value, leaving the update with
            // only its where clause.
            if (e.Item.Hint == StringResolver.sen(-1292812448))
            {
                writer.AddValue(StringResolver.sen(-1292802013), true);
            }
            else if (e.Item.Hint == StringResolver.sen(-1292827428))
            {
                writer.AddValue(StringResolver.sen(-1292802013), false);
            }
            writer.AddWhere(StringResolver.sen(-1292817311), StringResolver.sen(-1292828373), numbers[index], string.Empty);
            writer.EndStatement();

            // The code treats a Commit result of 0 as success; any other result skips the refresh,
            // and the error text is not shown.
            int result = writer.Commit(out error);
            writer = null;

            if (result == 0)
            {
                RefreshList();
            }
        }
    }

    private void SetupMarkButton()
    {
        Messages.SetMarkHint(this.btnMark);
    }

    /// <summary>
    /// Maps a sort caption to a column name. The third caption maps to a different column in ahdz
    /// mode than in the other mode. An empty or unknown caption falls back to the same field as the
    /// first caption, so the order clause always gets a column. The fourth caption tested is not
    /// among the items InitializeGrid adds to cboSortBy.
    /// </summary>
    private string GetSortField(string sortBy)
    {
        string field = string.Empty;

        if (sortBy == StringResolver.sen(-1292807526))
        {
            field = StringResolver.sen(-1292817311);
        }
        else if (sortBy == StringResolver.sen(-1292807496))
        {
            field = StringResolver.sen(-1292813003);
        }
        else if (sortBy == StringResolver.sen(-1292807592))
        {
            if (this.documentMode.Equals(ViewModes.ahdz))
            {
                field = StringResolver.sen(-1292182994);
            }
            else
            {
                field = StringResolver.sen(-1292019827);
            }
        }
        else if (sortBy == StringResolver.sen(-1292790349))
        {
            field = StringResolver.sen(-1292575138);
        }
        else
        {
            field = StringResolver.sen(-1292817311);
        }

        return field;
    }

    private void InitializeGrid()
    {
        this.gridHelper = new GridHelper(this);
        // These three jjn calls set up the grid helper and register GridMenu_Action as the handler
        // for its menu actions.
        this.gridHelper.jjn(true, true);
        this.gridHelper.jjn(true, true, true, false, false);
        this.gridHelper.jjn(new GridHelper.RefreshHandler(this.GridMenu_Action));

        // The document number column comes first. Its field is the value that mark, edit, select
        // and delete read from each selected row.
        DataHelper.AddGridColumn(this.gridViewDocuments, StringResolver.sen(-1292807526), StringResolver.sen(-1292817311), StringResolver.sen(-1292817311), 120, false, string.Empty, true, 0);

        // The second column depends on the mode. Its field is the party code that btnDelete_Click
        // reads before calling DeleteDocument.
        if (this.documentMode.Equals(ViewModes.ahdz))
        {
            DataHelper.AddGridColumn(this.gridViewDocuments, StringResolver.sen(-1292199470), StringResolver.sen(-1292490902), StringResolver.sen(-1292490902), 65, false, string.Empty, true, 1);
        }
        else if (this.documentMode.Equals(ViewModes.ahea))
        {
            DataHelper.AddGridColumn(this.gridViewDocuments, StringResolver.sen(-1292199874), StringResolver.sen(-1292426256), StringResolver.sen(-1292426256), 65, false, string.Empty, true, 1);
        }

        DataHelper.AddGridColumn(this.gridViewDocuments, StringResolver.sen(-1292807496), StringResolver.sen(-1292813003), StringResolver.sen(-1292813003), 120, false, StringResolver.sen(-1292826868), true, 2);
        DataHelper.AddGridColumn(this.gridViewDocuments, StringResolver.sen(-1292807592), StringResolver.sen(-1292813625), StringResolver.sen(-1292813625), 150, false, string.Empty, true, 3);
        DataHelper.AddGridColumn(this.gridViewDocuments, StringResolver.sen(-1292801602), StringResolver.sen(-1292803177), StringResolver.sen(-1292803177), 80, false, string.Empty, true, 4);
        DataHelper.AddGridColumn(this.gridViewDocuments, StringResolver.sen(-1292801710), StringResolver.sen(-1292804050), StringResolver.sen(-1292804050), 80, false, string.Empty, true, 5);
        DataHelper.AddGridColumn(this.gridViewDocuments, StringResolver.sen(-1292801674), StringResolver.sen(-1292803254), StringResolver.sen(-1292803254), 80, false, StringResolver.sen(-1292826732), true, 6);
        // This status column is not returned by the query; RefreshList adds and fills it after
        // each load.
        DataHelper.AddGridColumn(this.gridViewDocuments, StringResolver.sen(-1292801790), StringResolver.sen(-1292801783), StringResolver.sen(-1292801783), 80, false, string.Empty, true, 7);
        // The last column is added with false and -1 where the others pass true and an increasing
        // position. It carries the type value that RefreshList and btnDelete_Click read from each
        // row.
        DataHelper.AddGridColumn(this.gridViewDocuments, StringResolver.sen(-1292801761), StringResolver.sen(-1292806155), StringResolver.sen(-1292806155), 80, false, string.Empty, false, -1);

        this.cboSortBy.Properties.Items.Add(StringResolver.sen(-1292807526));
        this.cboSortBy.Properties.Items.Add(StringResolver.sen(-1292807496));
        this.cboSortBy.Properties.Items.Add(StringResolver.sen(-1292807592));
        // The default sort is the second caption, which GetSortField maps to the same field as the
        // column added third above.
        this.cboSortBy.EditValue = StringResolver.sen(-1292807496);

        // RefreshList passes any non-empty value here to Convert.ToInt32, so every entry other
        // than the blank one must be numeric text. The combo and its labels are hidden, so the
        // blank default stays in effect.
        this.cboLastDays.Properties.Items.Add(string.Empty);
        this.cboLastDays.Properties.Items.Add(StringResolver.sen(-1292827420));
        this.cboLastDays.Properties.Items.Add(StringResolver.sen(-1292827452));
        this.cboLastDays.Properties.Items.Add(StringResolver.sen(-1292801745));
        this.cboLastDays.Properties.Items.Add(StringResolver.sen(-1292801740));
        this.cboLastDays.Properties.Items.Add(StringResolver.sen(-1292801731));
        this.cboLastDays.EditValue = string.Empty;

        this.lblLastDays.Visible = false;
        this.cboLastDays.Visible = false;

        this.lblDays.Visible = false;

        // The date range covers the current month from its first day at midnight to one second
        // before the next month starts. In a 30-day month, that ends on day 30 at 23:59:59.
        DateTime startDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        DateTime endDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        endDate = endDate.AddMonths(1).AddSeconds(-1);
        this.dateFrom.EditValue = startDate;
        this.dateTo.EditValue = endDate;
    }
    #region "事件"

    /// <summary>
    /// A right click shows the helper's menu at the click point and screen position. In picker mode
    /// no menu is shown, so no edit actions are reachable from the grid.
    /// </summary>
    private void gridViewDocuments_MouseUp(object sender, MouseEventArgs e)
    {
        if (this.isPicker)
        {
            return;
        }
        if (e.Button == MouseButtons.Right)
        {
            this.gridHelper.jjn(this.gridDocuments, e.Location, Control.MousePosition);
        }
    }

    /// <summary>
    /// Matches the menu action's text against three fixed commands and runs the matching button
    /// handler. The handlers ignore their arguments, so passing null is fine. Any other action is
    /// ignored.
    /// </summary>
    private void GridMenu_Action(object sender, object action)
    {
        if (action.ToString().Equals(StringResolver.sen(-1292807187)))
        {
            btnNew_Click(null, null);
            return;
        }
        
        if (action.ToString().Equals(StringResolver.sen(-1292807181)))
        {
            btnEdit_Click(null, null);
            return;
        }

        if (action.ToString().Equals(StringResolver.sen(-1292807290)))
        {
            btnDelete_Click(null, null);
            return;
        }
    }

    #endregion

    private void SetFormTitle()
    {
        // Any mode other than ahdz gets the second title and name. This replaces the Text that
        // InitializeComponent set.
        if (this.documentMode.Equals(ViewModes.ahdz))
        {
            this.Text = StringResolver.sen(-1291985256);
            this.Name = StringResolver.sen(-1291988340);
        }
        else
        {
            this.Text = StringResolver.sen(-1291985232);
            this.Name = StringResolver.sen(-1291985335);
        }
    }

    /// <summary>
    /// Shows the list as a modal chooser with the edit buttons hidden, and blocks until the form
    /// closes. It returns 1 if btnSelect_Click picked a row and -1 otherwise. The chosen number is
    /// then available from GetSelectedValue.
    /// </summary>
    public int ShowAsPicker()
    {
        this.isPicker = true;

        this.btnNew.Visible = false;
        this.btnSelect.Visible = true;
        this.btnEdit.Visible = false;
        this.btnDelete.Visible = false;
        this.btnMark.Visible = false;

        this.ShowDialog();
        return this.pickResult;
    }

    public void SetSelectedValue(string value)
    {
        this.selectedValue = value;
    }

    public string GetSelectedValue()
    {
        return this.selectedValue;
    }

    /// <summary>
    /// Rebuilds and reruns both queries from the current filters. It updates paging state, buttons
    /// and labels from the count, then binds the requested page and restores the first previously
    /// selected row position. If either Fill reports failure, it returns early and leaves the grid
    /// as it was.
    /// </summary>
    public void RefreshList()
    {
        if (!isLoaded)
        {
            return;
        }

        string condition;
        string listSql = string.Empty;
        string countSql = string.Empty;

        condition = string.Empty;

        DataTable table;
        long totalPages;
        long recordCount;
        string tableName;
        int days;
        // sinceDate moves back from the current time only when the day filter holds a value.
        DateTime sinceDate = DateTime.Now;
        // The end date is read once, so the count and list queries bind the same value.
        DateTime endDate = this.dateTo.DateTime;

        days = 0;
        recordCount = 0;
        totalPages = 0;

        tableName = string.Empty;
        // Selects the header and detail tables for the mode and normalizes documentMode. After
        // this, the comparisons below and in the other handlers see either ahdz or ahea.
        if (this.documentMode.Equals(ViewModes.ahdz))
        {
            tableName = StringResolver.sen(-1292548851);
            this.documentMode = ViewModes.ahdz;
            this.headerTable = StringResolver.sen(-1292548851);
            this.detailTable = StringResolver.sen(-1292202852);
        }
        else
        {
            tableName = StringResolver.sen(-1292880392);
            this.documentMode = ViewModes.ahea;
            this.headerTable = StringResolver.sen(-1292880392);
            this.detailTable = StringResolver.sen(-1292880566);
        }

        this.countData = new DataAccess(AppContext.CurrentUser);
        this.listData = new DataAccess(AppContext.CurrentUser);

        // The two queries start from different prefixes on the same table. Every condition below
        // is then appended to both in the same order, so the count describes exactly the rows the
        // list pages over.
        listSql = StringResolver.sen(-1292828500) + tableName;
        countSql = StringResolver.sen(-1291999053) + tableName;

        // The mode condition limits rows to the two account types of the current mode, which are
        // the same pairs the computed status column and DeleteDocument test.
        if (!this.documentMode.Equals(string.Empty))
        {
            if (this.documentMode.Equals(ViewModes.ahdz))
            {
                condition = StringResolver.sen(-1291985311) + AccountTypes.acdo + StringResolver.sen(-1292877799) + AccountTypes.acdp + StringResolver.sen(-1292183318);
            }
            else if (this.documentMode.Equals(ViewModes.ahea))
            {
                condition = StringResolver.sen(-1291985311) + AccountTypes.acdq + StringResolver.sen(-1292877799) + AccountTypes.acdr + StringResolver.sen(-1292183318);
            }

            listSql += condition;
            countSql += condition;
        }

        // The day condition is appended only for a non-empty selection. Its parameter is added
        // later only when days is positive. For example, a value of 7 sets sinceDate to seven days
        // before now.
        if (!this.cboLastDays.EditValue.ToString().Equals(string.Empty))
        {
            condition = StringResolver.sen(-1292790542);
            days = Convert.ToInt32(this.cboLastDays.EditValue);

            sinceDate = sinceDate.AddDays(days * -1);

            listSql += condition;
            countSql += condition;
        }

        // The date-range and search conditions are always appended. The branch condition is added
        // only when an office is chosen, although the office parameter is bound either way.
        condition = StringResolver.sen(-1291999140);
        condition += StringResolver.sen(-1292790734);

        if (!this.cboOffice.Text.Equals(string.Empty))
        {
            condition += StringResolver.sen(-1292769879) + tableName + StringResolver.sen(-1291985402);
        }

        // A blank status adds nothing. Each non-blank status adds a condition on one account type
        // of the current mode.
        if (this.documentMode.Equals(ViewModes.ahdz))
        {
            if (this.cboStatus.Text.Equals(StringResolver.sen(-1292801917)))
            {
                condition += StringResolver.sen(-1292197746) + AccountTypes.acdo + StringResolver.sen(-1292877780);
            }
            else if (this.cboStatus.Text.Equals(StringResolver.sen(-1292801897)))
            {
                condition += StringResolver.sen(-1292197746) + AccountTypes.acdp + StringResolver.sen(-1292877780);
            }
        }
        else if (this.documentMode.Equals(ViewModes.ahea))
        {
            if (this.cboStatus.Text.Equals(StringResolver.sen(-1292801917)))
            {
                condition += StringResolver.sen(-1292017799) + AccountTypes.acdq + StringResolver.sen(-1292877780);
            }
            else if (this.cboStatus.Text.Equals(StringResolver.sen(-1292801897)))
            {
                condition += StringResolver.sen(-1292017799) + AccountTypes.acdr + StringResolver.sen(-1292877780);
            }
        }

        listSql += condition;
        countSql += condition;

        this.countData.SetQuery(countSql);
        // Both search parameters get the search text wrapped on each side with the same fixed
        // string; the list query below binds them identically.
        this.countData.AddParameter(StringResolver.sen(-1292803658), StringResolver.sen(-1292790289) + this.txtSearch.Text + StringResolver.sen(-1292790289));
        this.countData.AddParameter(StringResolver.sen(-1292790281), StringResolver.sen(-1292790289) + this.txtSearch.Text + StringResolver.sen(-1292790289));
        this.countData.AddParameter(StringResolver.sen(-1292534707), this.cboOffice.EditValue);
        this.countData.AddParameter(StringResolver.sen(-1292806178), this.dateFrom.EditValue);
        this.countData.AddParameter(StringResolver.sen(-1292817932), endDate);

        if (days > 0)
        {
            this.countData.AddParameter(StringResolver.sen(-1292790362), sinceDate);
        }

        table = null;
        // The code treats a non-zero Fill result as failure. The method then stops with the paging
        // state, labels and grid unchanged.
        if (this.countData.Fill(StringResolver.sen(-1292815181), ref table, true) > 0)
        {
            return;
        }
        // With no rows, recordCount stays 0, which yields zero pages below.
        if (table.Rows.Count > 0)
        {
            recordCount = Convert.ToInt64(table.Rows[0][StringResolver.sen(-1292790349)]);
        }
        this.countData = null;

        // Rounds up to whole pages. For example, with a PageSize of 20, 45 records give 45 / 20 +
        // 1 = 3 pages and 40 records give 2.
        if (recordCount % AppSettings.PageSize == 0)
        {
            totalPages = recordCount / AppSettings.PageSize;
        }
        else
        {
            totalPages = recordCount / AppSettings.PageSize + 1;
        }

        this.pageCount = totalPages;
        // Keeps pageIndex in range when the filters shrink the result. If the user is on page 4
        // (index 3) and only 2 pages remain, it restarts at index 0. With no records the index
        // also becomes 0.
        if (this.pageIndex + 1 > totalPages)
        {
            this.pageIndex = 0;
        }

        // Both buttons are disabled with zero or one page. Otherwise the first page disables
        // Previous, the last disables Next, and any middle page enables both. For example, index 2
        // of 3 pages enables Previous only.
        if (totalPages == 1 || totalPages == 0)
        {
            this.btnPreviousPage.Enabled = false;
            this.btnNextPage.Enabled = false;
        }
        else if (this.pageIndex + 1 == 1)
        {
            this.btnPreviousPage.Enabled = false;
            this.btnNextPage.Enabled = true;
        }
        else if (this.pageIndex + 1 == this.pageCount)
        {
            this.btnPreviousPage.Enabled = true;
            this.btnNextPage.Enabled = false;
        }
        else
        {
            this.btnPreviousPage.Enabled = true;
            this.btnNextPage.Enabled = true;
        }

        if (totalPages == 0)
        {
            this.lblPage.Text = StringResolver.sen(-1292815795);
        }
        else
        {
            // The label shows the 1-based page number, then a fixed text, then the total.
            this.lblPage.Text = StringResolver.sen(-1292790457) + (this.pageIndex + 1).ToString() + StringResolver.sen(-1292790454) + totalPages.ToString();
        }

        if (recordCount > 0)
        {
            this.lblRecordCount.Text = StringResolver.sen(-1292790448) + recordCount.ToString() + StringResolver.sen(-1292822648);
        }
        else
        {
            this.lblRecordCount.Text = StringResolver.sen(-1292790401);
        }

        // The order clause uses the mapped sort field plus an ascending or descending suffix. The
        // toggle handlers keep exactly one sort button checked.
        if (this.btnSortAscending.Checked)
        {
            listSql += StringResolver.sen(-1292790504) + GetSortField(this.cboSortBy.Text) + StringResolver.sen(-1292790487);
        }
        else
        {
            listSql += StringResolver.sen(-1292790504) + GetSortField(this.cboSortBy.Text) + StringResolver.sen(-1292790467);
        }

        // The paging clause takes the page size and the row offset. For example, with a PageSize
        // of 20 and pageIndex 2, it passes 20 and an offset of 40.
        listSql += StringResolver.sen(-1292791090) + AppSettings.PageSize + StringResolver.sen(-1292791085) + this.pageIndex * AppSettings.PageSize + StringResolver.sen(-1292827653);

        this.listData.SetQuery(listSql);
        this.listData.AddParameter(StringResolver.sen(-1292803658), StringResolver.sen(-1292790289) + this.txtSearch.Text + StringResolver.sen(-1292790289));
        this.listData.AddParameter(StringResolver.sen(-1292790281), StringResolver.sen(-1292790289) + this.txtSearch.Text + StringResolver.sen(-1292790289));
        this.listData.AddParameter(StringResolver.sen(-1292534707), this.cboOffice.EditValue);
        this.listData.AddParameter(StringResolver.sen(-1292806178), this.dateFrom.EditValue);
        this.listData.AddParameter(StringResolver.sen(-1292817932), endDate);

        if (days > 0)
        {
            this.listData.AddParameter(StringResolver.sen(-1292790362), sinceDate);
        }

        table = null;
        if (this.listData.Fill(StringResolver.sen(-1292815181), ref table, true) > 0)
        {
            return;
        }

        // Fills the status column added to the grid. Types acdp and acdr get the second status
        // text and every other type gets the first. gridDocuments_Click relies on these texts to
        // enable the mark button.
        table.Columns.Add(StringResolver.sen(-1292801783), typeof(string));
        string type = string.Empty;
        int rowIndex = 0;
        foreach (DataRow row in table.Rows)
        {
            type = DataHelper.ToText(row[StringResolver.sen(-1292806155)]);
            if (type.Equals(AccountTypes.acdp) || type.Equals(AccountTypes.acdr))
            {
                table.Rows[rowIndex][StringResolver.sen(-1292801783)] = StringResolver.sen(-1292801897);
            }
            else
            {
                table.Rows[rowIndex][StringResolver.sen(-1292801783)] = StringResolver.sen(-1292801917);
            }
            rowIndex++;
        }

        // 保存当前选择行
        int selected = -1;
        // With no selection, indexing the empty array throws, and selected stays -1.
        try
        {
            selected = this.gridViewDocuments.GetSelectedRows()[0];
        }
        catch (Exception)
        {
        }
        // Multi-select by row is set on every refresh, because the mark and delete actions loop
        // over all selected rows.
        this.gridViewDocuments.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
        this.gridViewDocuments.OptionsSelection.MultiSelect = true;

        this.gridDocuments.DataSource = table;
        this.listData = null;

        // 重新定位选择行
        this.gridViewDocuments.ClearSelection();
        this.gridViewDocuments.SelectRow(selected);
        this.listData = null;
    }

    /// <summary>
    /// Stretches the search box to leave a 120-pixel margin at the right and moves the two buttons
    /// after it with 5-pixel gaps. At a width of 864 with the box at 114, the box becomes 630 wide,
    /// Search moves to 749 and Clear to 796. Exceptions here are swallowed.
    /// </summary>
    private void Form_Resize(object sender, EventArgs e)
    {
        try
        {
            this.txtSearch.Width = base.Width - this.txtSearch.Left - 120;
            this.btnSearch.Left = this.txtSearch.Left + this.txtSearch.Width + 5;
            this.btnClear.Left = this.btnSearch.Left + this.btnSearch.Width + 5;
        }
        catch (Exception)
        {
        }
    }

    private void btnSearch_Click(object sender, EventArgs e)
    {
        RefreshList();
    }

    private void btnPreviousPage_Click(object sender, EventArgs e)
    {
        // RefreshList disables this button on the first page, so the index normally stays at 0 or
        // above.
        this.pageIndex--;
        RefreshList();
    }

    private void btnNextPage_Click(object sender, EventArgs e)
    {
        this.pageIndex++;
        RefreshList();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Resets only the search text and the office, to the user's branch code. The sort, status and
    /// date filters are kept. If the office actually changes, cboOffice_SelectedIndexChanged also
    /// refreshes the list.
    /// </summary>
    private void btnClear_Click(object sender, EventArgs e)
    {
        this.txtSearch.Text = string.Empty;
        this.cboOffice.EditValue = AppSettings.BranchCode;
        RefreshList();
    }

    private void cboSortBy_SelectedIndexChanged(object sender, EventArgs e)
    {
        RefreshList();
    }

    private void btnNew_Click(object sender, EventArgs e)
    {
        // Each mode checks Add rights under its own key. The reason returned by the check is
        // handed to the new form as its audit text.
        if (this.documentMode.Equals(ViewModes.ahdz))
        {
            string reason;
            if (!this.accessChecker.aop(StringResolver.sen(-1291988250), AccessChecker.AccessLevel.Add, true, out reason))
            {
                return;
            }
            DocumentEditForm3 editForm = new DocumentEditForm3();
            editForm.auditReason = reason;
            // When ajtk returns true, the new form is dropped and nothing is shown.
            if (DataHelper.ajtk(editForm, this.MdiParent, false, true))
            {
                editForm = null;
                return;
            }
            editForm.MdiParent = this.MdiParent;
            editForm.Show();
        }
        else
        {
            string comment;
            if (!this.accessChecker.aop(StringResolver.sen(-1291985372), AccessChecker.AccessLevel.Add, true, out comment))
            {
                return;
            }
            DocumentEntryForm2 entryForm = new DocumentEntryForm2();
            entryForm.auditComment = comment;
            if (DataHelper.ajtk(entryForm, this.MdiParent, false, true))
            {
                entryForm = null;
                return;
            }
            entryForm.MdiParent = this.MdiParent;
            entryForm.Show();
        }
    }

    /// <summary>
    /// Opens the first selected document for editing in the form that matches the mode. It stops
    /// with a message when nothing is selected, when a cell value is missing, or when CheckLocked
    /// returns a non-empty message.
    /// </summary>
    private void btnEdit_Click(object sender, EventArgs e)
    {
        string number;
        string message;
        DocumentEditForm3 editForm;
        DocumentEntryForm2 entryForm;
        int row = -1;
        number = string.Empty;
        message = string.Empty;

        try
        {
            row = this.gridViewDocuments.GetSelectedRows()[0];
            number = this.gridViewDocuments.GetRowCellValue(row, StringResolver.sen(-1292817311)).ToString();
            string type = this.gridViewDocuments.GetRowCellValue(row, StringResolver.sen(-1292806155)).ToString();
        }
        catch (Exception)
        {
            message = StringResolver.sen(-1292807696);
            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        // The lock check uses the document number, the current header table, the machine name and
        // AccessChecker.aol. Any non-empty result is shown as an error and blocks the edit.
        message = comboBinder.CheckLocked(number, this.headerTable, DataHelper.GetMachineName(), AccessChecker.aol);
        if (message != string.Empty)
        {
            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }


        if (this.documentMode.Equals(ViewModes.ahdz))
        {
            editForm = new DocumentEditForm3(number, StringResolver.sen(-1292813317));
            // If IsAlreadyOpen reports that a form for this number is already open, the new
            // instance is discarded instead of shown.
            if (DataHelper.IsAlreadyOpen(editForm, this.MdiParent, false, true, number))
            {
                editForm = null;
                return;
            }
            editForm.MdiParent = this.MdiParent;
            editForm.Show();
        }
        else
        {
            entryForm = new DocumentEntryForm2(number, StringResolver.sen(-1292813401));
            if (DataHelper.IsAlreadyOpen(entryForm, this.MdiParent, false, true, number))
            {
                entryForm = null;
                return;
            }
            entryForm.MdiParent = this.MdiParent;
            entryForm.Show();
        }
    }

    /// <summary>
    /// Checks Delete rights for the mode, confirms once, and then deletes each selected document
    /// separately through DeleteDocument. Each document is committed on its own. A locked document
    /// stops the loop, so documents processed before it stay deleted and the list is not refreshed.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {
        string message;
        string mode = this.documentMode;
        string number;
        string partyCode;
        int count;
        string type;
        string reason = string.Empty;

        if (mode.Equals(ViewModes.ahdz))
        {
            if (!this.accessChecker.aop(StringResolver.sen(-1291988250), AccessChecker.AccessLevel.Delete, true, out reason))
            {
                return;
            }
        }
        else if (mode.Equals(ViewModes.ahea))
        {
            if (!this.accessChecker.aop(StringResolver.sen(-1291985372), AccessChecker.AccessLevel.Delete, true, out reason))
            {
                return;
            }
        }

        number = string.Empty;
        type = string.Empty;
        partyCode = string.Empty;
        message = string.Empty;
        count = 0;

        if (this.gridViewDocuments.GetSelectedRows().Length == 0)
        {
            message = StringResolver.sen(-1292632852);
            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        // The confirmation text has no placeholders and names no document; one answer covers every
        // selected row.
        message = string.Format(StringResolver.sen(-1292633633));

        if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            return;
        }

        int[] array = this.gridViewDocuments.GetSelectedRows();
        for (int i = 0; i < array.Length; i++)
        {
            int row = array[i];
            count++;
            number = this.gridViewDocuments.GetRowCellValue(row, StringResolver.sen(-1292817311)).ToString();
            type = this.gridViewDocuments.GetRowCellValue(row, StringResolver.sen(-1292806155)).ToString();
            message = comboBinder.CheckLocked(number, this.headerTable, DataHelper.GetMachineName(), AccessChecker.aol);

            if (message != string.Empty)
            {
                MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The party code comes from the mode-specific column that InitializeGrid added second.
            if (this.documentMode.Equals(ViewModes.ahdz))
            {
                partyCode = this.gridViewDocuments.GetRowCellValue(row, StringResolver.sen(-1292490902)).ToString();
            }
            else if (this.documentMode.Equals(ViewModes.ahea))
            {
                partyCode = this.gridViewDocuments.GetRowCellValue(row, StringResolver.sen(-1292426256)).ToString();
            }

            DeleteDocument(true, number, type, partyCode, reason);
        }

        if (count == 0)
        {
            message = StringResolver.sen(-1292807696);
            MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        RefreshList();
    }

    /// <summary>
    /// Deletes one document in a single batch. In ahdz mode it first runs cost and posting
    /// pre-checks. It then queues the journal delete, the type-specific stock or account reversals,
    /// and the detail and header deletes, and commits once. An early return leaves the batch
    /// uncommitted, so nothing is written. An audit entry is written only after a successful
    /// commit.
    /// </summary>
    private void DeleteDocument(bool showMessage, string number, string type, string partyCode, string reason)
    {
        string displayNumber = number;
        string docType = type;
        string party = partyCode;

        if (this.documentMode.Equals(ViewModes.ahdz))
        {
            // Under average costing, a non-zero result from CheckStockReversal stops silently.
            // Under FIFO, CheckCostReversal is consulted only when CostingOption differs from the
            // fixed string tested here.
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
            {
                if (this.priceCalculator.CheckStockReversal(string.Empty, number, docType, string.Empty) != 0)
                {
                    return;
                }
            }
            else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo && !AppSettings.CostingOption.Equals(StringResolver.sen(-1292824272)) && 
                this.priceCalculator.CheckCostReversal(string.Empty, number, docType, party, string.Empty) != 0)
            {
                return;
            }

            // A posting state of 2 blocks deletion. showMessage controls only this message; the
            // other failures below always show a dialog.
            if (this.priceCalculator.GetPostingState(number, docType) == 2)
            {
                if (showMessage)
                {
                    MessageBox.Show(string.Format(StringResolver.sen(-1292189994), displayNumber), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return;
            }
        }
        
        DataHelper.SetProgress(0);
        DataHelper.SetProgress(30);
        BatchWriter writer = new BatchWriter();
        string error = string.Empty;
        // The journal delete is queued first on the same writer, so it is committed or dropped
        // together with everything else.
        this.defaultOptions.DeleteJournal(number, ref writer);

        // Types acdo and acdp reverse stock and item rows. Under average costing they also queue a
        // posting reversal.
        if (docType.Equals(AccountTypes.acdo) || docType.Equals(AccountTypes.acdp))
        {
            this.priceCalculator.ReverseStock(number, docType, ref writer);
            if (!this.ReverseStockItems(number, ref writer))
            {
                DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292325627), displayNumber), string.Empty);
                return;
            }

            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
            {
                this.priceCalculator.ReversePosting(string.Empty, number, docType, PriceCalculator.PostingFlag.Reverse, ref writer);
            }
        }
        else if (docType.Equals(AccountTypes.acdq) || docType.Equals(AccountTypes.acdr))
        {
            if (!this.ReverseAccountEntries(number, ref writer))
            {
                DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292325627), displayNumber), string.Empty);
                return;
            }
            this.priceCalculator.DeleteStockCard(number, docType, StringResolver.sen(-1292826780), ref writer);
            if (!this.ReverseLinkedItems(number, ref writer))
            {
                DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292325627), displayNumber), string.Empty);
                return;
            }
        }

        DataHelper.SetProgress(50);

        // Detail rows are deleted before the header. Both deletes match the same column against
        // the document number.
        writer.Begin(BatchWriter.BatchOperation.Delete, this.detailTable);
        writer.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), number, string.Empty);
        writer.EndStatement();

        DataHelper.SetProgress(80);

        writer.Begin(BatchWriter.BatchOperation.Delete, this.headerTable);
        writer.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), number, string.Empty);
        writer.EndStatement();

        DataHelper.SetProgress(100);
        // The code treats a Commit result of 0 as success. Otherwise the error text from Commit is
        // shown with the document number.
        int result = writer.Commit(out error);
        writer = null;
        if (result == 0)
        {
            if (docType.Equals(AccountTypes.acdo) || docType.Equals(AccountTypes.acdp))
            {
                AuditLog.Write(AuditLog.AuditAction.DeleteSalesReturn, string.Empty, StringResolver.sen(-1291988967), string.Empty, number, AuditLog.AuditSource.Desktop, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, reason);
            }
            else if (docType.Equals(AccountTypes.acdq) || docType.Equals(AccountTypes.acdr))
            {
                AuditLog.Write(AuditLog.AuditAction.DeletePurchaseReturn, string.Empty, StringResolver.sen(-1291985358), string.Empty, number, AuditLog.AuditSource.Desktop, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, reason);
            }
        }
        else
        {
            DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292325627), displayNumber), error);
        }
    }

    /// <summary>
    /// Queues reversing account postings for every row found for this document. A failed query
    /// queues nothing and returns false, and the delete ends before its batch is committed.
    /// </summary>
    private bool ReverseAccountEntries(string number, ref BatchWriter writer)
    {
        string accountCode = string.Empty;

        this.detailData.SetQuery(StringResolver.sen(-1292027411));
        this.detailData.AddParameter(StringResolver.sen(-1292021747), number);

        DataTable table = null;
        if (this.detailData.Fill(StringResolver.sen(-1292815181), ref table, true) > 0)
        {
            return false;
        }
        foreach (DataRow row in table.Rows)
        {
            accountCode = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
            string accountName = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
            
            // The first argument joins the account code and account name with a fixed string
            // between them.
            this.priceCalculator.DeleteSerialEntry(accountCode + StringResolver.sen(-1292815795) + accountName, DataHelper.ToText(row[StringResolver.sen(-1292813033)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), ref writer);
        }
        return true;
    }

    /// <summary>
    /// Queues stock reversals for each detail row of the document. Under average costing it posts
    /// the negated quantity, so a row of 5 posts -5. Under FIFO it removes the row's batch with its
    /// price and cost. It returns false only when the query fails; a null table queues nothing and
    /// returns true.
    /// </summary>
    private bool ReverseStockItems(string number, ref BatchWriter writer)
    {
        this.detailData.SetQuery(StringResolver.sen(-1291984937));
        this.detailData.AddParameter(StringResolver.sen(-1292803658), number);

        DataTable table = null;
        if (this.detailData.Fill(this.detailTable, ref table, true) > 0)
        {
            return false;
        }
        if (table == null)
        {
            return true;
        }
        foreach (DataRow row in table.Rows)
        {
            // A costing method other than average or FIFO queues nothing for the row.
            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
            {
                string itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764193)]);
                string partyCode = DataHelper.ToText(row[StringResolver.sen(-1292490902)]);
                string locationCode = DataHelper.ToText(row[StringResolver.sen(-1292764272)]);
                this.priceCalculator.PostStock(itemCode, partyCode, locationCode, (decimal)(-1) * DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]), 
                    DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]), DataHelper.ToText(row[StringResolver.sen(-1292819850)]), false, ref writer);
            }
            else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
            {
                decimal price = DataHelper.ToDecimal(row[StringResolver.sen(-1292764389)]);
                decimal cost = DataHelper.ToDecimal(row[StringResolver.sen(-1292745063)]);
                string batchCode = DataHelper.ToText(row[StringResolver.sen(-1292791929)]);
                string partyCode = DataHelper.ToText(row[StringResolver.sen(-1292490902)]);
                string locationCode = DataHelper.ToText(row[StringResolver.sen(-1292764272)]);
                string itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764193)]);
                decimal quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]);
                this.priceCalculator.RemoveBatch(batchCode, number, partyCode, itemCode, quantity, locationCode, price, cost, ref writer);
            }
        }
        table = null;
        return true;
    }

    /// <summary>
    /// Queues reversals for the linked item rows of the document. Under average costing it deletes
    /// the batch's cost layer and posts the quantity as read, without negation. Under FIFO it calls
    /// ReverseAverageCost with the row's batch, number, party, item, quantity, location and one
    /// more value. It returns false only when the query fails.
    /// </summary>
    private bool ReverseLinkedItems(string number, ref BatchWriter writer)
    {
        this.detailData.SetQuery(StringResolver.sen(-1291985665));
        this.detailData.AddParameter(StringResolver.sen(-1292803658), number);

        DataTable table = null;
        if (this.detailData.Fill(StringResolver.sen(-1292815181), ref table, true) > 0)
        {
            return false;
        }
        if (table == null)
        {
            return true;
        }
        foreach (DataRow row in table.Rows)
        {
            string itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764193)]);
            decimal quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]);
            decimal price = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);

            if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
            {
                this.priceCalculator.DeleteCostLayer(DataHelper.ToText(row[StringResolver.sen(-1292791929)]), number, DataHelper.ToText(row[StringResolver.sen(-1292764193)]), ref writer);
                this.priceCalculator.PostStock(itemCode, DataHelper.ToText(row[StringResolver.sen(-1292426256)]), DataHelper.ToText(row[StringResolver.sen(-1292764272)]), quantity, price, 
                    DataHelper.ToText(row[StringResolver.sen(-1292819850)]), false, ref writer);
            }
            else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
            {
                this.priceCalculator.ReverseAverageCost(DataHelper.ToText(row[StringResolver.sen(-1292791929)]), DataHelper.ToText(row[StringResolver.sen(-1292817311)]), DataHelper.ToText(row[StringResolver.sen(-1292426256)]), 
                    DataHelper.ToText(row[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292813691)]), DataHelper.ToText(row[StringResolver.sen(-1292764272)]), 
                    DataHelper.ToDecimal(row[StringResolver.sen(-1292338307)]), ref writer);
            }
        }
        table = null;
        return true;
    }

    /// <summary>
    /// Keeps the two sort buttons opposite. Setting the other button raises its handler, which
    /// finds the state already consistent and refreshes as well, so one click can run RefreshList
    /// twice.
    /// </summary>
    private void btnSortAscending_CheckedChanged(object sender, EventArgs e)
    {
        if (this.btnSortAscending.Checked)
        {
            this.btnSortDescending.Checked = false;
        }
        else
        {
            this.btnSortDescending.Checked = true;
        }
        RefreshList();
    }

    private void btnSortDescending_CheckedChanged(object sender, EventArgs e)
    {
        if (btnSortDescending.Checked)
        {
            btnSortAscending.Checked = false;
        }
        else
        {
            btnSortAscending.Checked = true;
        }
        RefreshList();
    }

    /// <summary>
    /// Enter in the search box runs the search without resetting pageIndex; RefreshList moves to
    /// page one only if the old page no longer exists.
    /// </summary>
    private void txtSearch_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            RefreshList();
        }
    }

    private void cboLastDays_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A new day filter starts again from the first page.
        this.pageIndex = 0;
        RefreshList();
    }

    private void cboSortBy_KeyDown(object sender, KeyEventArgs e)
    {
    }

    private void cboLastDays_KeyDown(object sender, KeyEventArgs e)
    {
    }

    private void gridDocuments_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            // With Ctrl held, the key code is passed to MoveFocus together with the day combo and
            // the New button.
            DataHelper.MoveFocus(e.KeyCode, this.cboLastDays, this.btnNew);
        }
    }

    private void gridDocuments_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaa);
    }

    private void lblSortBy_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Records the first selected row's document number as the picked value, sets pickResult to 1,
    /// and closes the form, which ends ShowDialog in ShowAsPicker. With no selection it shows a
    /// message and the dialog stays open.
    /// </summary>
    private void btnSelect_Click(object sender, EventArgs e)
    {
        int row = -1;
        string number = string.Empty;

        try
        {
            row = this.gridViewDocuments.GetSelectedRows()[0];
            number = this.gridViewDocuments.GetRowCellValue(row, StringResolver.sen(-1292817311)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        this.pickResult = 1;
        this.selectedValue = number;

        this.Close();
    }

    private void gridDocuments_DoubleClick(object sender, EventArgs e)
    {
        // A double-click picks a row only in picker mode, where this button is visible.
        if (!this.btnSelect.Visible)
        {
            return;
        }

        btnSelect_Click(null, null);
    }

    private void txtSearch_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaa);
    }

    private void cboSortBy_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaa);
    }

    private void Form_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Clears the status text that the Enter handlers set.
        DataHelper.SetStatus(string.Empty);
    }

    private void Form_KeyDown(object sender, KeyEventArgs e)
    {
        bool handled = true;
        
        // KeyPreview is set in InitializeComponent, so this runs before the focused control
        // handles the key.
        HandleShortcut(e.KeyCode, e.Control, out handled);
        if (!handled)
        {
            e.Handled = handled;
        }
    }

    /// <summary>
    /// F9 new, F11 edit and F12 delete run only when their button is shown and enabled. F5 focuses the search
    /// box, F6 focuses the grid and selects the focused row, and Ctrl+End closes the form. F7, F8
    /// and F10 do nothing.
    /// </summary>
    private void HandleShortcut(Keys key, bool control, out bool handled)
    {
        handled = true;
        switch (key)
        {
            case Keys.F7:
            case Keys.F8:
            case Keys.F10:
                break;

            case Keys.F9:
                if (btnNew.Visible && btnNew.Enabled)
                {
                    btnNew_Click(null, null);
                    return;
                }
                break;
            case Keys.F11:
                if (btnEdit.Visible && btnEdit.Enabled)
                {
                    btnEdit_Click(null, null);
                    return;
                }
                break;
            case Keys.F12:
                if (btnDelete.Visible && btnDelete.Enabled)
                {
                    btnDelete_Click(null, null);
                    return;
                }
                break;
            case Keys.F5:
                txtSearch.Focus();
                return;
            // F6 passes the focused row's data-source index to both SelectRow and
            // FocusedRowHandle.
            case Keys.F6:
                {
                    gridDocuments.Focus();
                    int rowIndex = this.gridViewDocuments.GetFocusedDataSourceRowIndex();
                    this.gridViewDocuments.SelectRow(rowIndex);
                    this.gridViewDocuments.FocusedRowHandle = rowIndex;
                    return;
                }
            case Keys.End:
                if (control)
                {
                    btnClose_Click(null, null);
                    return;
                }
                break;
            default:
                handled = true;
                break;
        }
    }

    private void cboOffice_SelectedIndexChanged(object sender, EventArgs e)
    {
        RefreshList();
    }

    /// <summary>
    /// The grid's built-in menu is disabled so that only the helper menu opened in
    /// gridViewDocuments_MouseUp appears.
    /// </summary>
    private void gridViewDocuments_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        // 设置右键菜单不显示
        e.Allow = false;
    }

    /// <summary>
    /// Enables btnMark when the first selected row's computed status is the first status text and
    /// disables it for the second. Any other value leaves it unchanged. A click with no selection
    /// throws inside the try and changes nothing.
    /// </summary>
    private void gridDocuments_Click(object sender, EventArgs e)
    {
        string status = string.Empty;
        try
        {
            selectedRow = this.gridViewDocuments.GetSelectedRows()[0];
            status = this.gridViewDocuments.GetRowCellValue(selectedRow, StringResolver.sen(-1292801783)).ToString();
            if (status.Equals(StringResolver.sen(-1292801897)))
            {
                this.btnMark.Enabled = false;
            }
            else if (status.Equals(StringResolver.sen(-1292801917)))
            {
                this.btnMark.Enabled = true;
            }
        }
        catch (Exception)
        {
        }
    }

    private void cboStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        RefreshList();
    }

    private void dateFrom_EditValueChanged(object sender, EventArgs e)
    {
        // Date changes restart at the first page. While InitializeGrid sets the dates during Load,
        // isLoaded is still false, so no query runs.
        pageIndex = 0;
        RefreshList();
    }

    private void dateTo_EditValueChanged(object sender, EventArgs e)
    {
        pageIndex = 0;
        RefreshList();
    }

    private void btnMark_Click(object sender, EventArgs e)
    {
        // Opens markMenu, which InitializeMarkMenu attached as this button's drop-down.
        this.btnMark.ShowDropDown();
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
    /// Creates, lays out and names every control, and wires every event handler used in this form,
    /// including Load, KeyDown, Resize and FormClosing. The Text set here is replaced by
    /// SetFormTitle in the constructor. The status and day controls are placed below the filter
    /// panel's 95-pixel height.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentListForm));
        btnEdit = new DevExpress.XtraEditors.SimpleButton();
        panelFilter = new DevExpress.XtraEditors.PanelControl();
        dateFrom = new DevExpress.XtraEditors.DateEdit();
        dateTo = new DevExpress.XtraEditors.DateEdit();
        lblTo = new System.Windows.Forms.Label();
        lblDateFrom = new System.Windows.Forms.Label();
        cboStatus = new DevExpress.XtraEditors.ComboBoxEdit();
        lblStatus = new System.Windows.Forms.Label();
        lblOffice = new System.Windows.Forms.Label();
        cboOffice = new DevExpress.XtraEditors.ComboBoxEdit();
        lblDays = new System.Windows.Forms.Label();
        cboLastDays = new DevExpress.XtraEditors.ComboBoxEdit();
        lblLastDays = new System.Windows.Forms.Label();
        btnSortDescending = new DevExpress.XtraEditors.CheckButton();
        btnSortAscending = new DevExpress.XtraEditors.CheckButton();
        cboSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
        lblSortBy = new System.Windows.Forms.Label();
        btnClear = new DevExpress.XtraEditors.SimpleButton();
        btnSearch = new DevExpress.XtraEditors.SimpleButton();
        lblRecordCount = new System.Windows.Forms.Label();
        txtSearch = new DevExpress.XtraEditors.TextEdit();
        lblSearch = new System.Windows.Forms.Label();
        lblPage = new System.Windows.Forms.Label();
        gridDocuments = new DevExpress.XtraGrid.GridControl();
        gridViewDocuments = new DevExpress.XtraGrid.Views.Grid.GridView();
        panelButtons = new DevExpress.XtraEditors.PanelControl();
        btnMark = new DevExpress.XtraEditors.DropDownButton();
        panelRight = new System.Windows.Forms.Panel();
        btnSelect = new DevExpress.XtraEditors.SimpleButton();
        btnClose = new DevExpress.XtraEditors.SimpleButton();
        btnDelete = new DevExpress.XtraEditors.SimpleButton();
        btnNew = new DevExpress.XtraEditors.SimpleButton();
        btnNextPage = new DevExpress.XtraEditors.SimpleButton();
        btnPreviousPage = new DevExpress.XtraEditors.SimpleButton();
        panelGrid = new DevExpress.XtraEditors.PanelControl();
        panelMain = new DevExpress.XtraEditors.PanelControl();
        ((System.ComponentModel.ISupportInitialize)panelFilter).BeginInit();
        panelFilter.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dateFrom.Properties.VistaTimeProperties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dateFrom.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dateTo.Properties.VistaTimeProperties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dateTo.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cboStatus.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cboOffice.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cboLastDays.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cboSortBy.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)txtSearch.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridDocuments).BeginInit();
        ((System.ComponentModel.ISupportInitialize)gridViewDocuments).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelButtons).BeginInit();
        panelButtons.SuspendLayout();
        panelRight.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)panelGrid).BeginInit();
        panelGrid.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)panelMain).BeginInit();
        panelMain.SuspendLayout();
        base.SuspendLayout();

        this.btnEdit.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292804386));
        this.btnEdit.Location = new System.Drawing.Point(258, 6);
        this.btnEdit.Name = StringResolver.sen(-1292804374);
        this.btnEdit.Size = new System.Drawing.Size(84, 24);
        this.btnEdit.TabIndex = 3;
        this.btnEdit.Text = StringResolver.sen(-1292791155);
        this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);

        this.panelFilter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelFilter.Controls.Add(this.dateFrom);
        this.panelFilter.Controls.Add(this.dateTo);
        this.panelFilter.Controls.Add(this.lblTo);
        this.panelFilter.Controls.Add(this.lblDateFrom);
        this.panelFilter.Controls.Add(this.cboStatus);
        this.panelFilter.Controls.Add(this.lblStatus);
        this.panelFilter.Controls.Add(this.lblOffice);
        this.panelFilter.Controls.Add(this.cboOffice);
        this.panelFilter.Controls.Add(this.lblDays);
        this.panelFilter.Controls.Add(this.cboLastDays);
        this.panelFilter.Controls.Add(this.lblLastDays);
        this.panelFilter.Controls.Add(this.btnSortDescending);
        this.panelFilter.Controls.Add(this.btnSortAscending);
        this.panelFilter.Controls.Add(this.cboSortBy);
        this.panelFilter.Controls.Add(this.lblSortBy);
        this.panelFilter.Controls.Add(this.btnClear);
        this.panelFilter.Controls.Add(this.btnSearch);
        this.panelFilter.Controls.Add(this.lblRecordCount);
        this.panelFilter.Controls.Add(this.txtSearch);
        this.panelFilter.Controls.Add(this.lblSearch);
        this.panelFilter.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelFilter.Location = new System.Drawing.Point(0, 0);
        this.panelFilter.Name = StringResolver.sen(-1292816659);
        this.panelFilter.Size = new System.Drawing.Size(864, 95);
        this.panelFilter.TabIndex = 0;

        this.dateFrom.EditValue = null;
        this.dateFrom.Location = new System.Drawing.Point(458, 40);
        this.dateFrom.Name = StringResolver.sen(-1292807132);
        this.dateFrom.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.dateFrom.Properties.Appearance.Options.UseFont = true;
        this.dateFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.dateFrom.Properties).ValidateOnEnterKey = true;
        this.dateFrom.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton()
        });
        this.dateFrom.Size = new System.Drawing.Size(118, 20);
        this.dateFrom.TabIndex = 69;
        this.dateFrom.EditValueChanged += new System.EventHandler(this.dateFrom_EditValueChanged);

        this.dateTo.EditValue = null;
        this.dateTo.Location = new System.Drawing.Point(612, 40);
        this.dateTo.Name = StringResolver.sen(-1292807146);
        this.dateTo.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.dateTo.Properties.Appearance.Options.UseFont = true;
        this.dateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.dateTo.Properties).ValidateOnEnterKey = true;
        this.dateTo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton()
        });
        this.dateTo.Size = new System.Drawing.Size(118, 20);
        this.dateTo.TabIndex = 72;
        this.dateTo.EditValueChanged += new System.EventHandler(this.dateTo_EditValueChanged);

        this.lblTo.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.lblTo.Location = new System.Drawing.Point(582, 40);
        this.lblTo.Name = StringResolver.sen(-1292808336);
        this.lblTo.Size = new System.Drawing.Size(26, 18);
        this.lblTo.TabIndex = 71;
        this.lblTo.Text = StringResolver.sen(-1292807060);
        this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

        this.lblDateFrom.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.lblDateFrom.Location = new System.Drawing.Point(331, 40);
        this.lblDateFrom.Name = StringResolver.sen(-1292809245);
        this.lblDateFrom.Size = new System.Drawing.Size(121, 18);
        this.lblDateFrom.TabIndex = 70;
        this.lblDateFrom.Text = StringResolver.sen(-1292807093);
        this.lblDateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.cboStatus.Location = new System.Drawing.Point(190, 265);
        this.cboStatus.Name = StringResolver.sen(-1292791151);
        this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboStatus.Size = new System.Drawing.Size(84, 20);
        this.cboStatus.TabIndex = 19;
        this.cboStatus.Visible = false;
        this.cboStatus.SelectedIndexChanged += new System.EventHandler(this.cboStatus_SelectedIndexChanged);

        this.lblStatus.Location = new System.Drawing.Point(60, 265);
        this.lblStatus.Name = StringResolver.sen(-1292791133);
        this.lblStatus.Size = new System.Drawing.Size(133, 18);
        this.lblStatus.TabIndex = 18;
        this.lblStatus.Text = StringResolver.sen(-1292791119);
        this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.lblStatus.Visible = false;

        this.lblOffice.Location = new System.Drawing.Point(12, 37);
        this.lblOffice.Name = StringResolver.sen(-1292809285);
        this.lblOffice.Size = new System.Drawing.Size(96, 18);
        this.lblOffice.TabIndex = 4;
        this.lblOffice.Text = StringResolver.sen(-1292740826);
        this.lblOffice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.cboOffice.Location = new System.Drawing.Point(114, 37);
        this.cboOffice.Name = StringResolver.sen(-1292796937);
        this.cboOffice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        this.cboOffice.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)this.cboOffice.Properties).ValidateOnEnterKey = true;
        this.cboOffice.Size = new System.Drawing.Size(150, 20);
        this.cboOffice.TabIndex = 5;
        this.cboOffice.SelectedIndexChanged += new System.EventHandler(this.cboOffice_SelectedIndexChanged);

        this.lblDays.Location = new System.Drawing.Point(240, 242);
        this.lblDays.Name = StringResolver.sen(-1292809364);
        this.lblDays.Size = new System.Drawing.Size(133, 18);
        this.lblDays.TabIndex = 8;
        this.lblDays.Text = StringResolver.sen(-1292791216);
        this.lblDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        this.cboLastDays.Location = new System.Drawing.Point(190, 242);
        this.cboLastDays.Name = StringResolver.sen(-1292791188);
        this.cboLastDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        this.cboLastDays.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboLastDays.Size = new System.Drawing.Size(44, 20);
        this.cboLastDays.TabIndex = 7;
        this.cboLastDays.SelectedIndexChanged += new System.EventHandler(this.cboLastDays_SelectedIndexChanged);
        this.cboLastDays.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboLastDays_KeyDown);

        this.lblLastDays.Location = new System.Drawing.Point(57, 242);
        this.lblLastDays.Name = StringResolver.sen(-1292809396);
        this.lblLastDays.Size = new System.Drawing.Size(136, 18);
        this.lblLastDays.TabIndex = 6;
        this.lblLastDays.Text = StringResolver.sen(-1292791184);
        this.lblLastDays.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.btnSortDescending.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292791278));
        this.btnSortDescending.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        this.btnSortDescending.Location = new System.Drawing.Point(295, 59);
        this.btnSortDescending.Name = StringResolver.sen(-1292791251);
        this.btnSortDescending.Size = new System.Drawing.Size(27, 25);
        this.btnSortDescending.TabIndex = 12;
        this.btnSortDescending.CheckedChanged += new System.EventHandler(this.btnSortDescending_CheckedChanged);

        this.btnSortAscending.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292791238));
        this.btnSortAscending.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        this.btnSortAscending.Location = new System.Drawing.Point(268, 59);
        this.btnSortAscending.Name = StringResolver.sen(-1292790828);
        this.btnSortAscending.Size = new System.Drawing.Size(27, 25);
        this.btnSortAscending.TabIndex = 11;
        this.btnSortAscending.CheckedChanged += new System.EventHandler(this.btnSortAscending_CheckedChanged);

        this.cboSortBy.Location = new System.Drawing.Point(114, 62);
        this.cboSortBy.Name = StringResolver.sen(-1292790812);
        this.cboSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
        {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        this.cboSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboSortBy.Size = new System.Drawing.Size(150, 20);
        this.cboSortBy.TabIndex = 10;
        this.cboSortBy.SelectedIndexChanged += new System.EventHandler(this.cboSortBy_SelectedIndexChanged);
        this.cboSortBy.Enter += new System.EventHandler(this.cboSortBy_Enter);
        this.cboSortBy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboSortBy_KeyDown);

        this.lblSortBy.Location = new System.Drawing.Point(12, 62);
        this.lblSortBy.Name = StringResolver.sen(-1292799915);
        this.lblSortBy.Size = new System.Drawing.Size(96, 18);
        this.lblSortBy.TabIndex = 9;
        this.lblSortBy.Text = StringResolver.sen(-1292790808);
        this.lblSortBy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.lblSortBy.Click += new System.EventHandler(this.lblSortBy_Click);

        this.btnClear.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292790910));
        this.btnClear.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        this.btnClear.Location = new System.Drawing.Point(693, 10);
        this.btnClear.Name = StringResolver.sen(-1292790883);
        this.btnClear.Size = new System.Drawing.Size(42, 24);
        this.btnClear.TabIndex = 3;
        this.btnClear.Click += new System.EventHandler(this.btnClear_Click);

        this.btnSearch.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292790870));
        this.btnSearch.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        this.btnSearch.Location = new System.Drawing.Point(648, 10);
        this.btnSearch.Name = StringResolver.sen(-1292790970);
        this.btnSearch.Size = new System.Drawing.Size(42, 24);
        this.btnSearch.TabIndex = 2;
        this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);

        this.lblRecordCount.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.lblRecordCount.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.lblRecordCount.Location = new System.Drawing.Point(582, 64);
        this.lblRecordCount.Name = StringResolver.sen(-1292790968);
        this.lblRecordCount.Size = new System.Drawing.Size(265, 18);
        this.lblRecordCount.TabIndex = 13;
        this.lblRecordCount.Text = StringResolver.sen(-1292790401);
        this.lblRecordCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.txtSearch.Location = new System.Drawing.Point(114, 12);
        this.txtSearch.Name = StringResolver.sen(-1292790948);
        this.txtSearch.Size = new System.Drawing.Size(530, 20);
        this.txtSearch.TabIndex = 1;
        this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
        this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);

        this.lblSearch.Location = new System.Drawing.Point(12, 12);
        this.lblSearch.Name = StringResolver.sen(-1292809344);
        this.lblSearch.Size = new System.Drawing.Size(96, 18);
        this.lblSearch.TabIndex = 0;
        this.lblSearch.Text = StringResolver.sen(-1292790931);
        this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

        this.lblPage.Location = new System.Drawing.Point(39, 10);
        this.lblPage.Name = StringResolver.sen(-1292790920);
        this.lblPage.Size = new System.Drawing.Size(72, 18);
        this.lblPage.TabIndex = 1;
        this.lblPage.Text = StringResolver.sen(-1292791032);
        this.lblPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

        this.gridDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridDocuments.Location = new System.Drawing.Point(0, 0);
        this.gridDocuments.MainView = this.gridViewDocuments;
        this.gridDocuments.Name = StringResolver.sen(-1292807545);
        this.gridDocuments.Size = new System.Drawing.Size(864, 342);
        this.gridDocuments.TabIndex = 1;
        this.gridDocuments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
        {
            this.gridViewDocuments
        });
        this.gridDocuments.Click += new System.EventHandler(this.gridDocuments_Click);
        this.gridDocuments.DoubleClick += new System.EventHandler(this.gridDocuments_DoubleClick);
        this.gridDocuments.Enter += new System.EventHandler(this.gridDocuments_Enter);
        this.gridDocuments.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridDocuments_KeyDown);

        this.gridViewDocuments.GridControl = this.gridDocuments;
        this.gridViewDocuments.Name = StringResolver.sen(-1292807544);
        this.gridViewDocuments.OptionsView.ColumnAutoWidth = false;
        this.gridViewDocuments.OptionsView.ShowGroupPanel = false;
        this.gridViewDocuments.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewDocuments_PopupMenuShowing);
        this.gridViewDocuments.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewDocuments_MouseUp);

        this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelButtons.Controls.Add(this.btnMark);
        this.panelButtons.Controls.Add(this.lblPage);
        this.panelButtons.Controls.Add(this.btnEdit);
        this.panelButtons.Controls.Add(this.panelRight);
        this.panelButtons.Controls.Add(this.btnDelete);
        this.panelButtons.Controls.Add(this.btnNew);
        this.panelButtons.Controls.Add(this.btnNextPage);
        this.panelButtons.Controls.Add(this.btnPreviousPage);
        this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelButtons.Location = new System.Drawing.Point(0, 342);
        this.panelButtons.Name = StringResolver.sen(-1292806814);
        this.panelButtons.Size = new System.Drawing.Size(864, 36);
        this.panelButtons.TabIndex = 0;

        this.btnMark.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292791016));
        this.btnMark.Location = new System.Drawing.Point(438, 6);
        this.btnMark.Name = StringResolver.sen(-1292790985);
        this.btnMark.Size = new System.Drawing.Size(136, 24);
        this.btnMark.TabIndex = 13;
        this.btnMark.Text = StringResolver.sen(-1292790984);
        this.btnMark.Click += new System.EventHandler(this.btnMark_Click);

        this.panelRight.Controls.Add(this.btnSelect);
        this.panelRight.Controls.Add(this.btnClose);
        this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelRight.Location = new System.Drawing.Point(678, 0);
        this.panelRight.Name = StringResolver.sen(-1292797280);
        this.panelRight.Size = new System.Drawing.Size(186, 36);
        this.panelRight.TabIndex = 5;

        this.btnSelect.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292791598));
        this.btnSelect.Location = new System.Drawing.Point(6, 6);
        this.btnSelect.Name = StringResolver.sen(-1292791569);
        this.btnSelect.Size = new System.Drawing.Size(84, 24);
        this.btnSelect.TabIndex = 0;
        this.btnSelect.Text = StringResolver.sen(-1292791554);
        this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);

        this.btnClose.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292806658));
        this.btnClose.Location = new System.Drawing.Point(96, 6);
        this.btnClose.Name = StringResolver.sen(-1292806773);
        this.btnClose.Size = new System.Drawing.Size(84, 24);
        this.btnClose.TabIndex = 1;
        this.btnClose.Text = StringResolver.sen(-1292806758);
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

        this.btnDelete.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292807884));
        this.btnDelete.Location = new System.Drawing.Point(348, 6);
        this.btnDelete.Name = StringResolver.sen(-1292824925);
        this.btnDelete.Size = new System.Drawing.Size(84, 24);
        this.btnDelete.TabIndex = 4;
        this.btnDelete.Text = StringResolver.sen(-1292791678);
        this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);

        this.btnNew.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292804468));
        this.btnNew.Location = new System.Drawing.Point(168, 6);
        this.btnNew.Name = StringResolver.sen(-1292804456);
        this.btnNew.Size = new System.Drawing.Size(84, 24);
        this.btnNew.TabIndex = 2;
        this.btnNew.Text = StringResolver.sen(-1292791657);
        this.btnNew.Click += new System.EventHandler(this.btnNew_Click);

        this.btnNextPage.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292791655));
        this.btnNextPage.Location = new System.Drawing.Point(114, 6);
        this.btnNextPage.Name = StringResolver.sen(-1292791632);
        this.btnNextPage.Size = new System.Drawing.Size(30, 23);
        this.btnNextPage.TabIndex = 1;
        this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);

        this.btnPreviousPage.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292791743));
        this.btnPreviousPage.Location = new System.Drawing.Point(6, 6);
        this.btnPreviousPage.Name = StringResolver.sen(-1292791720);
        this.btnPreviousPage.Size = new System.Drawing.Size(30, 23);
        this.btnPreviousPage.TabIndex = 0;
        this.btnPreviousPage.Click += new System.EventHandler(this.btnPreviousPage_Click);

        this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelGrid.Controls.Add(this.gridDocuments);
        this.panelGrid.Controls.Add(this.panelButtons);
        this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelGrid.Location = new System.Drawing.Point(0, 95);
        this.panelGrid.Name = StringResolver.sen(-1292791703);
        this.panelGrid.Size = new System.Drawing.Size(864, 378);
        this.panelGrid.TabIndex = 1;

        this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelMain.Controls.Add(this.panelGrid);
        this.panelMain.Controls.Add(this.panelFilter);
        this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelMain.Location = new System.Drawing.Point(0, 0);
        this.panelMain.Name = StringResolver.sen(-1292791803);
        this.panelMain.Size = new System.Drawing.Size(864, 473);
        this.panelMain.TabIndex = 0;

        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(864, 473);
        base.Controls.Add(this.panelMain);
        base.Icon = (System.Drawing.Icon)resources.GetObject(StringResolver.sen(-1292825111));
        base.KeyPreview = true;
        base.Name = StringResolver.sen(-1291985627);
        base.ShowInTaskbar = false;
        base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringResolver.sen(-1291985604);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
        this.Load += new System.EventHandler(this.DocumentListForm_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
        this.Resize += new System.EventHandler(this.Form_Resize);

        ((System.ComponentModel.ISupportInitialize)panelFilter).EndInit();
        panelFilter.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)dateFrom.Properties.VistaTimeProperties).EndInit();
        ((System.ComponentModel.ISupportInitialize)dateFrom.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)dateTo.Properties.VistaTimeProperties).EndInit();
        ((System.ComponentModel.ISupportInitialize)dateTo.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cboStatus.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cboOffice.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cboLastDays.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cboSortBy.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)txtSearch.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridDocuments).EndInit();
        ((System.ComponentModel.ISupportInitialize)gridViewDocuments).EndInit();
        ((System.ComponentModel.ISupportInitialize)panelButtons).EndInit();
        panelButtons.ResumeLayout(false);
        panelRight.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)panelGrid).EndInit();
        panelGrid.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)panelMain).EndInit();
        panelMain.ResumeLayout(false);
        base.ResumeLayout(false);
    }
}
