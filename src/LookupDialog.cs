/*
 * A paged, searchable list of records in a DevExpress grid that runs either as a management screen
 * or, through ShowPicker, as a modal picker that hands back one row's key. RefreshData is the hub:
 * it first runs a count query to work out the page count, paging-button state and labels, then
 * runs a page query whose sort column and direction come from the search-field combo and the
 * Asc/Desc toggles, and binds the result to the grid. Search, refresh, paging, sort toggles, the
 * field combo and Enter in the search box all end in RefreshData. The isLoaded flag keeps
 * RefreshData idle until Load has built the columns. Add, edit, delete, payment and receive
 * actions pass an access check before opening other forms, and in picker mode choosing a row sets
 * resultCode and selectedResult and closes the dialog.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;

public sealed partial class LookupDialog : DevExpress.XtraEditors.XtraForm
{
    #region Property

    /// <summary>
    /// Both query objects are created anew on every RefreshData call and set to null after their
    /// Fill succeeds, so they hold no state between refreshes.
    /// </summary>
    private DataAccess mainQuery;
    private DataAccess countQuery;
    /// <summary>
    /// Page count from the last successful count query; RefreshData uses it to decide when the
    /// forward paging button is disabled.
    /// </summary>
    private long totalPages;
    /// <summary>
    /// Zero-based page index: the label shows currentPage + 1 and the query skips currentPage *
    /// PageSize rows. RefreshData resets it to 0 whenever it points past the last page.
    /// </summary>
    private long currentPage;
    /// <summary>
    /// Stays false until Load has run InitializeGrid, so any RefreshData call raised while the
    /// columns and combo items are being built returns at once.
    /// </summary>
    private Boolean isLoaded;
    /// <summary>
    /// Set only by ShowPicker before the dialog is shown, so Load already sees it when choosing
    /// which buttons to show. It also makes Enter and double-click in the grid choose a row and
    /// blocks the right-click menu.
    /// </summary>
    private Boolean isInquiryMode;
    /// <summary>
    /// Passed as the first parameter of both the count and the page query on every refresh; nothing
    /// in this class reassigns it.
    /// </summary>
    private string filterValue = rb.sen(-1292802192);
    /// <summary>
    /// The key of the chosen row: set by btnChoose_Click, cleared by btnClose_Click, and readable
    /// through GetSelectedResult after ShowPicker returns.
    /// </summary>
    private string selectedResult = string.Empty;
    /// <summary>
    /// Return value of ShowPicker: -1 until a handler sets it, 1 after a row is chosen, 2 after the
    /// Close button.
    /// </summary>
    private int resultCode = -1;

    private PriceCalculator priceCalculator;
    /// <summary>
    /// Checked before add, edit, delete and payment actions; a refusal makes the handler return
    /// without opening anything.
    /// </summary>
    private AccessChecker accessChecker;
    /// <summary>
    /// Created in InitializeGrid; its right-click menu reports the chosen item back through
    /// OnGridMenuItemClicked.
    /// </summary>
    private GridHelper gridHelper;

    #endregion

    #region Constructor

    public LookupDialog()
    {
        // Must run first, since the lines below read and change controls that it creates.
        InitializeComponent();

        isLoaded = false;
        selectedResult = string.Empty;
        resultCode = -1;
        // Hidden by default; only ShowPicker makes the choose button visible.
        btnChoose.Visible = false;
        isInquiryMode = false;

        accessChecker = new AccessChecker();
        priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }

    #endregion

    #region Event

    /// <summary>
    /// Builds the grid, sets button visibility from the access mode, styles the bottom bar and
    /// loads the first page. isLoaded is set before chkAsc.Checked, so if that assignment changes
    /// the toggle its handler can already refresh.
    /// </summary>
    private void LookupDialog_Load(object sender, EventArgs e)
    {
        InitializeGrid();

        isLoaded = true;
        chkAsc.Checked = true;

        // Visibility rules: ViewOnly hides every edit button. Restricted hides Add, Delete,
        // Payment and Receive, then shows Add again, and outside picker mode also Edit, Delete and
        // Receive, so Payment stays hidden. Any other mode shows Add and, outside picker mode, the
        // other four. In picker mode Edit, Delete, Payment and Receive keep the hidden state that
        // ShowPicker gave them.
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.ViewOnly)
        {
            btnAdd.Visible = false;
            btnEdit.Visible = false;
            btnDelete.Visible = false;
            btnPayment.Visible = false;
            btnArAdvReceive.Visible = false;
        }
        else if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Restricted)
        {
            btnAdd.Visible = false;
            btnDelete.Visible = false;
            btnPayment.Visible = false;
            btnArAdvReceive.Visible = false;

            if (isInquiryMode)
            {
                btnAdd.Visible = true;
            }
            else
            {
                btnAdd.Visible = true;
                btnEdit.Visible = true;
                btnDelete.Visible = true;
                btnArAdvReceive.Visible = true;
            }
        }
        else
        {
            btnAdd.Visible = true;
            if (!isInquiryMode)
            {
                btnEdit.Visible = true;
                btnDelete.Visible = true;
                btnPayment.Visible = true;
                btnArAdvReceive.Visible = true;
            }
        }

        DataHelper.StyleControl(pnlBottom);
        DataHelper.StyleControl(btnAdd);
        DataHelper.StyleControl(btnEdit);
        DataHelper.StyleControl(btnDelete);
        DataHelper.StyleControl(btnPayment);
        DataHelper.StyleControl(btnArAdvReceive);
        DataHelper.StyleControl(btnClose);
        DataHelper.StyleControl(btnPaging2);
        DataHelper.StyleControl(btnPaging1);
        DataHelper.StyleControl(btnChoose);

        // First load; this works because isLoaded is now true.
        RefreshData();
    }

    /// <summary>
    /// Lets a caller preset the value that GetSelectedResult returns if no choose or close handler
    /// overwrites it.
    /// </summary>
    public void SetSelectedResult(string value)
    {
        selectedResult = value;
    }

    public string GetSelectedResult()
    {
        return selectedResult;
    }

    /// <summary>
    /// Maps a search-field caption from the combo to the field used for sorting. Each pair matches
    /// the caption and field of the same column in InitializeGrid, and any unknown text falls back
    /// to the first field, which is also the key column that edit, delete and choose read.
    /// </summary>
    private string GetSortColumn(string field)
    {
        string qu = string.Empty;

        if (field == rb.sen(-1292819468))
            qu = rb.sen(-1292883430);
        else if (field == rb.sen(-1292819461))
            qu = rb.sen(-1292793560);
        else if (field == rb.sen(-1292670942))
            qu = rb.sen(-1292670610);
        else if (field == rb.sen(-1292670921))
            qu = rb.sen(-1292670605);
        else if (field == rb.sen(-1292726426))
            qu = rb.sen(-1292717655);
        else if (field == rb.sen(-1292723264))
            qu = rb.sen(-1292723243);
        else if (field == rb.sen(-1292717658))
            qu = rb.sen(-1292717640);
        else if (field == rb.sen(-1292806311))
            qu = rb.sen(-1292670551);
        else if (field == rb.sen(-1292806293))
            qu = rb.sen(-1292736445);
        else if (field == rb.sen(-1292670959))
            qu = rb.sen(-1292670627);
        else if (field == rb.sen(-1292725119))
            qu = rb.sen(-1292724898);
        else if (field == rb.sen(-1292807592))
            qu = rb.sen(-1292813625);
        else
            qu = rb.sen(-1292883430);

        return qu;
    }

    /// <summary>
    /// Registers the grid's context menu, adds 19 grid columns and fills the combo with 12 of their
    /// captions as sortable fields. It runs before isLoaded is set, so change events raised here
    /// cannot start a refresh.
    /// </summary>
    private void InitializeGrid()
    {
        gridHelper = new GridHelper(this);
        // Restricted mode passes a different set of five flags to gridHelper.jjn than every other
        // mode; both calls come before the menu callback is registered.
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Restricted)
        {
            gridHelper.jjn(false, false, false, true, false);
        }
        else
        {
            gridHelper.jjn(true, true, true, false, false);
        }
        // Menu items picked in gridHelper's popup come back here as OnGridMenuItemClicked(qv, qw).
        gridHelper.jjn(new GridHelper.RefreshHandler(OnGridMenuItemClicked));

        // The first column uses the same field that the edit, delete, choose and receive handlers
        // read as the row key.
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292819468), rb.sen(-1292883430), rb.sen(-1292883430), 80, false, string.Empty, true, 0);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292804601), rb.sen(-1292812728), rb.sen(-1292812728), 50, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292819461), rb.sen(-1292793560), rb.sen(-1292793560), 150, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292717750), rb.sen(-1292883395), rb.sen(-1292883395), 70, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292670942), rb.sen(-1292670610), rb.sen(-1292670610), 150, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292670921), rb.sen(-1292670605), rb.sen(-1292670605), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292717731), rb.sen(-1292717713), rb.sen(-1292717713), 100, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292717711), rb.sen(-1292717809), rb.sen(-1292717809), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292726426), rb.sen(-1292717655), rb.sen(-1292717655), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292723264), rb.sen(-1292723243), rb.sen(-1292723243), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292717658), rb.sen(-1292717640), rb.sen(-1292717640), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292806311), rb.sen(-1292670551), rb.sen(-1292670551), 80, false, rb.sen(-1292826732), true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292806293), rb.sen(-1292736445), rb.sen(-1292736445), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292670959), rb.sen(-1292670627), rb.sen(-1292670627), 150, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292725119), rb.sen(-1292724898), rb.sen(-1292724898), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292717796), rb.sen(-1292717791), rb.sen(-1292717791), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292717771), rb.sen(-1292714301), rb.sen(-1292714301), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292660096), rb.sen(-1292714286), rb.sen(-1292714286), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(QuoteGridView, rb.sen(-1292807592), rb.sen(-1292813625), rb.sen(-1292813625), 150, false, string.Empty, true, 1);

        // The 12 items are the same captions that GetSortColumn recognises; the combo's text
        // editor is disabled, so the user can only pick from this list.
        cmbSearchField.Properties.Items.Add(rb.sen(-1292819468));
        cmbSearchField.Properties.Items.Add(rb.sen(-1292819461));
        cmbSearchField.Properties.Items.Add(rb.sen(-1292670942));
        cmbSearchField.Properties.Items.Add(rb.sen(-1292670921));
        cmbSearchField.Properties.Items.Add(rb.sen(-1292726426));
        cmbSearchField.Properties.Items.Add(rb.sen(-1292723264));
        cmbSearchField.Properties.Items.Add(rb.sen(-1292717658));
        cmbSearchField.Properties.Items.Add(rb.sen(-1292806311));
        cmbSearchField.Properties.Items.Add(rb.sen(-1292806293));
        cmbSearchField.Properties.Items.Add(rb.sen(-1292670959));
        cmbSearchField.Properties.Items.Add(rb.sen(-1292725119));
        cmbSearchField.Properties.Items.Add(rb.sen(-1292807592));
        // Starts on the first field, which is also GetSortColumn's fallback.
        cmbSearchField.EditValue = rb.sen(-1292819468);
    }

    /// <summary>
    /// Opens gridHelper's menu on right-click, but only outside picker mode and when the access
    /// mode is not ViewOnly. QuoteGridView_PopupMenuShowing blocks the grid's own menu, so this is
    /// the only context menu.
    /// </summary>
    private void QuoteGridView_MouseUp(object sender, MouseEventArgs e)
    {
        if (isInquiryMode) return;

        if (AppSettings.CurrentAccessMode != AppSettings.AccessMode.ViewOnly)
        {
            if (e.Button == MouseButtons.Right)
            {
                gridHelper.jjn(QuoteGrid, e.Location, Control.MousePosition);
            }
        }
    }

    /// <summary>
    /// Dispatches a menu choice by comparing qw's text with four captions; two different captions
    /// both lead to Quote_Edit, and text that matches none does nothing. The handlers receive null
    /// sender and args, which they never read.
    /// </summary>
    private void OnGridMenuItemClicked(object qv, object qw)
    {
        if (qw.ToString().Equals(rb.sen(-1292807187)))
        {
            Quote_New(null, null);
        }
        else if (qw.ToString().Equals(rb.sen(-1292807181)))
        {
            Quote_Edit(null, null);
        }
        else if (qw.ToString().Equals(rb.sen(-1292807290)))
        {
            Quote_Delete(null, null);
        }
        else if (qw.ToString().Equals(rb.sen(-1292632527)))
        {
            Quote_Edit(null, null);
        }
    }
    #endregion

    #region Method

    /// <summary>
    /// Two-stage refresh: count the matching rows to set paging state and labels, then fetch one
    /// page sorted by the chosen field and rebind the grid. Both stages use the same base query
    /// tail and the same 13 parameters.
    /// </summary>
    public void RefreshData()
    {
        #region Init

        // Ignores every call before Load finishes, including those from events raised during
        // InitializeGrid.
        if (!isLoaded)
            return;

        String AddSql = string.Empty;
        String AddSqlCount = string.Empty;

        // j ends as the matching record count and i as the page count derived from it.
        long i, j;

        #endregion

        #region QuoteCount

        j = 0;
        i = 0;

        countQuery = new DataAccess(AppContext.CurrentUser);
        mainQuery = new DataAccess(AppContext.CurrentUser);
        AddSql = rb.sen(-1292714279);
        AddSqlCount = rb.sen(-1292714475);

        // The same tail is appended to both query texts, so the count and the page always filter
        // the same rows.
        AddSql += rb.sen(-1292714031);
        AddSqlCount += rb.sen(-1292714031);

        countQuery.SetQuery(AddSqlCount);

        // filterValue first, then 12 parameters that all carry the search box text with the same
        // string added on both sides; an empty search box still sends that string on both sides.
        countQuery.AddParameter(rb.sen(-1292727336), filterValue);

        countQuery.AddParameter(rb.sen(-1292812732),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        countQuery.AddParameter(rb.sen(-1292790382),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        countQuery.AddParameter(rb.sen(-1292658928),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        countQuery.AddParameter(rb.sen(-1292658910),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));

        countQuery.AddParameter(rb.sen(-1292714182),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));

        countQuery.AddParameter(rb.sen(-1292714806),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        countQuery.AddParameter(rb.sen(-1292714788),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        countQuery.AddParameter(rb.sen(-1292658890),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        countQuery.AddParameter(rb.sen(-1292714769),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        countQuery.AddParameter(rb.sen(-1292658930),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        countQuery.AddParameter(rb.sen(-1292714766),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        countQuery.AddParameter(rb.sen(-1292790281),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));

        DataTable dt = null;
        // A positive result from Fill ends the refresh before any label, paging button or grid row
        // is touched.
        if (countQuery.Fill(rb.sen(-1292714873), ref dt, true) > 0) return;

        // An empty result leaves j at 0, which gives 0 pages below.
        if (dt.Rows.Count > 0)
        {
            j = Convert.ToInt64(dt.Rows[0][rb.sen(-1292790349)]);
        }

        countQuery = null;

        // Rounds the record count up to whole pages of AppSettings.PageSize rows, for example 45
        // records at 20 per page give 3 pages and 40 records give 2.
        if (j % AppSettings.PageSize == 0)
        {
            i = j / AppSettings.PageSize;
        }
        else
        {
            i = j / AppSettings.PageSize + 1;
        }

        totalPages = i;
        // Resets to the first page when the current page no longer exists, for example after a
        // narrower search: with 2 pages and currentPage 4 it becomes 0. With 0 pages the test is
        // always true.
        if (currentPage + 1 > i) currentPage = 0;

        // btnPaging2 steps back and btnPaging1 steps forward. With 0 or 1 page both are off; on
        // the first of 3 pages only forward works, on page 3 only back, and on page 2 both.
        if (i == 1 || i == 0)
        {
            btnPaging2.Enabled = false;
            btnPaging1.Enabled = false;
        }
        else if (currentPage + 1 == 1)
        {
            btnPaging2.Enabled = false;
            btnPaging1.Enabled = true;
        }
        else if (currentPage + 1 == totalPages)
        {
            btnPaging2.Enabled = true;
            btnPaging1.Enabled = false;
        }
        else
        {
            btnPaging2.Enabled = true;
            btnPaging1.Enabled = true;
        }

        // With no records the paging label shows the same text as the hidden inquiry hint;
        // otherwise it shows the current page number and the total, such as 2 and 3.
        if (i == 0)
        {
            lblPaging.Text = rb.sen(-1292815795);
        }
        else
        {
            lblPaging.Text = rb.sen(-1292790457) + (currentPage + 1).ToString() + rb.sen(-1292790454) + i.ToString();
        }

        if (j > 0)
        {
            lblRecordCount.Text = rb.sen(-1292790448) + j.ToString() + rb.sen(-1292822648);
        }
        else
        {
            lblRecordCount.Text = rb.sen(-1292790401);
        }

        #endregion

        #region Main

        // The toggle handlers keep exactly one of chkAsc and chkDesc checked, so testing chkAsc
        // alone decides the direction.
        if (chkAsc.Checked)
        {
            AddSql += rb.sen(-1292790504) + GetSortColumn(cmbSearchField.Text) + rb.sen(-1292790487);
        }
        else
        {
            AddSql += rb.sen(-1292790504) + GetSortColumn(cmbSearchField.Text) + rb.sen(-1292790467);
        }

        // Limits the page query to PageSize rows starting after currentPage * PageSize rows; with
        // PageSize 20 and currentPage 2 it skips 40 and returns rows 41 to 60.
        AddSql += rb.sen(-1292791090) + AppSettings.PageSize.ToString() + rb.sen(-1292791085) + (currentPage * AppSettings.PageSize).ToString() + rb.sen(-1292827653);

        mainQuery.SetQuery(AddSql);

        mainQuery.AddParameter(rb.sen(-1292727336), filterValue);

        mainQuery.AddParameter(rb.sen(-1292812732),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));

        mainQuery.AddParameter(rb.sen(-1292790382),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));

        mainQuery.AddParameter(rb.sen(-1292658928),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));

        mainQuery.AddParameter(rb.sen(-1292658910),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));

        mainQuery.AddParameter(rb.sen(-1292714182),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));

        mainQuery.AddParameter(rb.sen(-1292714806),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        mainQuery.AddParameter(rb.sen(-1292714788),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        mainQuery.AddParameter(rb.sen(-1292658890),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        mainQuery.AddParameter(rb.sen(-1292714769),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        mainQuery.AddParameter(rb.sen(-1292658930),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        mainQuery.AddParameter(rb.sen(-1292714766),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));
        mainQuery.AddParameter(rb.sen(-1292790281),
            String.Format(rb.sen(-1292790289) +
                "{0}" +
                rb.sen(-1292790289), txtSearchString.Text));

        dt = null;
        // If this Fill fails the paging labels and buttons are already updated but the grid keeps
        // the previous page.
        if (mainQuery.Fill(rb.sen(-1292714855), ref dt, true) > 0) return;

        // Records the first selected row handle before rebinding; with no selection the empty
        // array throws and rowselected stays -1.
        int rowselected = -1;
        try
        {
            int[] selectedRows = QuoteGridView.GetSelectedRows();
            rowselected = selectedRows[0];
        }
        catch (Exception error) { error.ToString();}

        // Multi-row selection is what lets Quote_Delete remove several selected rows in one pass.
        QuoteGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
        QuoteGridView.OptionsSelection.MultiSelect = true;

        QuoteGrid.DataSource = dt;

        // Restores the selection by position, not by key, so after paging or a new search the row
        // at the same position is selected.
        QuoteGridView.ClearSelection();
        QuoteGridView.SelectRow(rowselected);
        QuoteGridView.FocusedRowHandle = rowselected;

        mainQuery = null;
        QuoteGrid.Focus();
        #endregion
    }

    /// <summary>
    /// Sets up picker mode before ShowDialog, so Load's visibility rules already see isInquiryMode,
    /// and blocks until the dialog closes. The caller reads the chosen key through
    /// GetSelectedResult.
    /// </summary>
    public int ShowPicker()
    {
        isInquiryMode = true;
        btnChoose.Visible = true;

        btnEdit.Visible = false;
        btnDelete.Visible = false;
        lblInquiryFind.Visible = true;

        btnPayment.Visible = false;
        btnArAdvReceive.Visible = false;

        this.ShowDialog();
        return resultCode;
    }

    /// <summary>
    /// Stretches the search box to the form width and places the Search and Refresh buttons after
    /// it, 5 pixels apart. At width 831 with the box at Left 114, the box is 597 wide, Search moves
    /// to 716 and Refresh to 763. Exceptions are ignored.
    /// </summary>
    private void LookupDialog_Resize(object sender, System.EventArgs e)
    {
        try
        {
            txtSearchString.Width = this.Width - txtSearchString.Left - 120;
            btnSearch.Left = txtSearchString.Left + txtSearchString.Width + 5;
            btnRefresh.Left = btnSearch.Left + btnSearch.Width + 5;
        }
        catch (Exception) { }
    }

    #endregion


    private void btnSearch_Click(object sender, System.EventArgs e)
    {
        RefreshData();
    }

    /// <summary>
    /// Moves back one page; RefreshData disables this button on the first page.
    /// </summary>
    private void btnPaging2_Click(object sender, System.EventArgs e)
    {
        currentPage--;
        RefreshData();
    }

    /// <summary>
    /// Moves forward one page; if the index passes the last page, RefreshData resets it to 0.
    /// </summary>
    private void btnPaging1_Click(object sender, System.EventArgs e)
    {
        currentPage++;
        RefreshData();
    }

    private void btnClose_Click(object sender, System.EventArgs e)
    {
        resultCode = 2;
        selectedResult = string.Empty;
        this.Close();
    }

    /// <summary>
    /// Clears the search text before reloading, so the list shows every row that filterValue allows
    /// again.
    /// </summary>
    private void btnRefresh_Click(object sender, System.EventArgs e)
    {
        txtSearchString.Text = string.Empty;
        RefreshData();
    }

    private void cmbSearchField_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        RefreshData();
    }

    /// <summary>
    /// Needs Add access; the note from the access check goes to the entry form through akik. In
    /// picker mode it calls akmo, puts the key it returns into the search box and reloads, so the
    /// list narrows to the new record. Otherwise the form opens as an MDI child unless
    /// DataHelper.ajtk returns true.
    /// </summary>
    private void Quote_New(object sender, EventArgs e)
    {
        string accessNote;
        if (!accessChecker.aop(rb.sen(-1292726884), AccessChecker.AccessLevel.Add, true, out accessNote)) return;

        EntryEditForm3 entryForm = new EntryEditForm3();
        entryForm.akik = accessNote;
        if (isInquiryMode)
        {
            string newKey = entryForm.akmo();
            txtSearchString.Text = newKey;
            QuoteGrid.Focus();
            RefreshData();
            return;
        }

        if (DataHelper.ajtk(entryForm, MdiParent, false, true))
        {
            entryForm = null;
            return;
        }

        entryForm.MdiParent = MdiParent;
        entryForm.Show();
    }

    /// <summary>
    /// Edits the first selected row, found by its key column. A missing selection or an empty cell
    /// ends in the exception branch, which shows a message and returns; if a form for the same key
    /// is already open, nothing new is shown.
    /// </summary>
    private void Quote_Edit(object sender, EventArgs e)
    {
        string accessNote = string.Empty;
        // When AppSettings.FreeEdit is true, the edit permission check is skipped and accessNote stays
        // empty.
        if (!AppSettings.FreeEdit && !accessChecker.aop(rb.sen(-1292726884), AccessChecker.AccessLevel.Edit, true, out accessNote)) return;

        int rowselected = -1;
        string KeyValue = string.Empty;
        try
        {
            rowselected = QuoteGridView.GetSelectedRows()[0];
            KeyValue = QuoteGridView.GetRowCellValue(rowselected, rb.sen(-1292883430)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(rb.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        EntryEditForm3 entryForm = new EntryEditForm3(KeyValue);
        entryForm.akik = accessNote;
        if (DataHelper.IsAlreadyOpen(entryForm, MdiParent, false, true, KeyValue))
        {
            entryForm = null;
            return;
        }

        entryForm.MdiParent = MdiParent;
        entryForm.Show();
    }

    /// <summary>
    /// Needs Delete access and at least one selected row, asks for confirmation once for the whole
    /// selection, then passes each selected row's key to DeleteRecord and reloads. deletedCount
    /// counts the rows attempted, not the deletes that succeeded.
    /// </summary>
    private void Quote_Delete(object sender, EventArgs e)
    {
        string KeyValue;
        int deletedCount;
        string accessNote;
        if (!accessChecker.aop(rb.sen(-1292726884), AccessChecker.AccessLevel.Delete, true, out accessNote)) return;

        KeyValue = string.Empty;
        deletedCount = 0;

        if (QuoteGridView.GetSelectedRows().Length == 0)
        {
            MessageBox.Show(rb.sen(-1292632852), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        if (MessageBox.Show(string.Format(rb.sen(-1292714821), KeyValue), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            return;

        foreach (int rowHandle in QuoteGridView.GetSelectedRows())
        {
            deletedCount++;
            KeyValue = QuoteGridView.GetRowCellValue(rowHandle, rb.sen(-1292883430)).ToString();
            DeleteRecord(KeyValue, accessNote);
        }

        if (deletedCount == 0)
        {
            MessageBox.Show(rb.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        RefreshData();
    }

    /// <summary>
    /// Deletes one record by key in its own command. An audit entry carrying the access note is
    /// written only when ExecuteCommand returns 0. A DataAccessException is shown in a dialog and
    /// not rethrown, so Quote_Delete goes on with the next selected row.
    /// </summary>
    private void DeleteRecord(string keyValue, string accessNote)
    {
        string errorMessage = string.Empty;
        try
        {
            DataAccess command = new DataAccess(AppContext.CurrentUser);
            command.BeginCommand(DataAccess.CommandKind.Delete, rb.sen(-1292881249));
            command.AddWhere(rb.sen(-1292819468), rb.sen(-1292828373), keyValue, string.Empty);
            if (command.ExecuteCommand() == 0)
            {
                AuditLog.Write(AuditLog.TelemetryEvent.Delete, keyValue, rb.sen(-1292714893), AuditLog.AuditSource.Application, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, accessNote);
            }
        }
        catch (DataAccessException error)
        {
            errorMessage = string.Format(rb.sen(-1292672866), error.akvz(), error.Message);
            DialogLauncher.ShowMessageDialog(rb.sen(-1292672838), errorMessage);
        }
    }

    /// <summary>
    /// Keeps the two sort toggles exclusive. Setting chkDesc raises its own handler, which finds
    /// chkAsc already in the state it would set; a Checked assignment that changes nothing raises
    /// no event, so the exchange stops there.
    /// </summary>
    private void chkAsc_Clicked(object sender, System.EventArgs e)
    {
        if (chkAsc.Checked)
        {
            chkDesc.Checked = false;
        }
        else
        {
            chkDesc.Checked = true;
        }

        RefreshData();
    }

    private void chkDesc_Clicked(object sender, System.EventArgs e)
    {
        if (chkDesc.Checked)
        {
            chkAsc.Checked = false;
        }
        else
        {
            chkAsc.Checked = true;
        }

        RefreshData();
    }

    /// <summary>
    /// Returns the key of the first selected row. If nothing is selected but the page has rows, it
    /// falls back to row handle 0. With an empty page it shows a message and the dialog stays open.
    /// </summary>
    private void btnChoose_Click(object sender, System.EventArgs e)
    {
        int rowselected = -1;
        string KeyValue = string.Empty;
        DataTable SourceData = (DataTable)QuoteGrid.DataSource;

        try
        {
            rowselected = QuoteGridView.GetSelectedRows()[0];
            KeyValue = QuoteGridView.GetRowCellValue(rowselected, rb.sen(-1292883430)).ToString();
        }
        catch (Exception error) 
        { 
            error.ToString();
            if (!(SourceData.Rows.Count.Equals(0)))
            {
                rowselected = 0;
                KeyValue = QuoteGridView.GetRowCellValue(rowselected, rb.sen(-1292883430)).ToString();
            }
            else
            {
                MessageBox.Show(rb.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        // resultCode 1 tells the ShowPicker caller that a row was chosen.
        resultCode = 1;
        selectedResult = KeyValue;

        this.Close();
    }

    /// <summary>
    /// Enter reloads with the current text; every key then goes to DataHelper.MoveFocus with the
    /// search box and the grid.
    /// </summary>
    private void txtSearchString_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            RefreshData();
        }

        DataHelper.MoveFocus(e.KeyCode, txtSearchString, QuoteGrid);
    }

    /// <summary>
    /// In picker mode Enter chooses the row. Otherwise, when the top row (handle 0) or no row is
    /// selected, the key goes to DataHelper.ajtl with the search box.
    /// </summary>
    private void QuoteGrid_KeyDown(object sender, KeyEventArgs e)
    {
        if (isInquiryMode && e.KeyCode == Keys.Return)
        {
            btnChoose_Click(null, null);
            return;
        }

        int rowselected = -1;
        try
        {
            rowselected = QuoteGridView.GetSelectedRows()[0];

            if (rowselected.Equals(0))
            {
                DataHelper.ajtl(e.KeyCode, txtSearchString);
            }
        }
        catch (Exception error) 
        { 
            error.ToString();
            DataHelper.ajtl(e.KeyCode, txtSearchString);
        }
    }

    private void QuoteGrid_Enter(object sender, System.EventArgs e)
    {

    }

    /// <summary>
    /// lblInquiryFind is visible only in picker mode, but its text changes with focus in every
    /// mode.
    /// </summary>
    private void txtSearchString_Enter(object sender, System.EventArgs e)
    {
        lblInquiryFind.Text = Messages.vaw;
    }

    private void cmbSearchField_Enter(object sender, System.EventArgs e)
    {
        lblInquiryFind.Text = Messages.vax;
    }

    /// <summary>
    /// With Ctrl held, keys move focus between the search box and the grid.
    /// </summary>
    private void cmbSearchField_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, txtSearchString, QuoteGrid);
        }
    }

    private void btnChoose_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, QuoteGrid, btnClose);
        }
    }

    private void btnClose_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, btnChoose, txtSearchString);
        }
    }

    private void btnChoose_Enter(object sender, System.EventArgs e)
    {
        lblInquiryFind.Text = Messages.vax;
    }

    private void btnClose_Enter(object sender, System.EventArgs e)
    {
        lblInquiryFind.Text = Messages.vax;
    }

    private void btnAdd_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, QuoteGrid, btnChoose);
        }
    }

    private void btnAdd_Enter(object sender, System.EventArgs e)
    {
        lblInquiryFind.Text = Messages.vax;
    }

    /// <summary>
    /// Double-click chooses a row only in picker mode; elsewhere it does nothing.
    /// </summary>
    private void QuoteGrid_DoubleClick(object sender, System.EventArgs e)
    {
        if (isInquiryMode)
        {
            btnChoose_Click(null, null);
            return;
        }
    }

    /// <summary>
    /// Needs View access for its own access key, then opens the report form as an MDI child unless
    /// DataHelper.ajtk returns true.
    /// </summary>
    private void btnPayment_Click(object sender, System.EventArgs e)
    {
        if (!accessChecker.aop(rb.sen(-1292714995), AccessChecker.AccessLevel.View, true)) return;

        ReportForm2 reportForm = new ReportForm2();
        if (DataHelper.ajtk(reportForm, MdiParent))
        {
            reportForm = null;
        }
        else
        {
            reportForm.MdiParent = this.MdiParent;
            reportForm.Show();
        }
    }

    /// <summary>
    /// Handles the function keys for the whole form, since KeyPreview is on. Add, edit and delete
    /// run only while their buttons are shown and enabled, and Ctrl+End closes the dialog.
    /// </summary>
    private void bw_HelpRequested(Keys e, bool Control, ref bool Suppress)
    {
        Suppress = true;
        switch (e)
        {
            case Keys.F9:
                if (btnAdd.Visible && btnAdd.Enabled)
                {
                    Quote_New(null, null);
                    return;
                }
                break;

            case Keys.F11:
                if (btnEdit.Visible && btnEdit.Enabled)
                {
                    Quote_Edit(null, null);
                    return;
                }
                break;

            case Keys.F12:
                if (btnDelete.Visible && btnDelete.Enabled)
                {
                    Quote_Delete(null, null);
                    return;
                }
                break;
                
            // F5 moves focus to the search box.
            case Keys.F5:
                txtSearchString.Focus();
                return;
                
            // F6 focuses the grid and selects the focused row, using its data-source index as the
            // row handle.
            case Keys.F6:
                QuoteGrid.Focus();
                
                int focusrow = QuoteGridView.GetFocusedDataSourceRowIndex();
                QuoteGridView.SelectRow(focusrow);
                QuoteGridView.FocusedRowHandle = focusrow;

                return;
                
            // End acts only with Ctrl held, and then runs the same path as the Close button.
            case Keys.End:  

                if (!(Control)) return;
                btnClose_Click(null, null);
                return;
        }
        Suppress = true;
    }

    /// <summary>
    /// Form-level KeyDown, raised before child controls because KeyPreview is on; it passes the key
    /// code and Ctrl state to bw_HelpRequested.
    /// </summary>
    private void bW_KeyDown(object sender, KeyEventArgs e)
    {
        bool Suppress = true;
        bw_HelpRequested(e.KeyCode, e.Control, ref Suppress);
        if (!(Suppress))
        {
            e.Handled = Suppress;
        }
    }

    private void LookupDialog_Shown(object sender, System.EventArgs e)
    {
        // The status text is set when the dialog appears and cleared in FormClosing, however the
        // dialog is closed.
        DataHelper.SetStatus(Messages.vbb);
    }

    private void LookupDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void QuoteGridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        // Blocks the grid's built-in menu so only gridHelper's menu from QuoteGridView_MouseUp
        // appears.
        e.Allow = false;
    }


    /// <summary>
    /// Needs a selected row; its key opens a RecordLookupForm as an MDI child unless
    /// DataHelper.ajtk returns true. No access check runs here, and the button is hidden in
    /// ViewOnly and picker mode.
    /// </summary>
    private void btnArAdvReceive_Click(object sender, EventArgs e)
    {
        int rowselected = -1;
        string KeyValue = string.Empty;
        try
        {
            rowselected = QuoteGridView.GetSelectedRows()[0];
            KeyValue = QuoteGridView.GetRowCellValue(rowselected, rb.sen(-1292883430)).ToString();
        }
        catch (Exception error) 
        { 
            error.ToString();
            MessageBox.Show(rb.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        RecordLookupForm lookupForm = new RecordLookupForm(KeyValue);
        if (DataHelper.ajtk(lookupForm, MdiParent))
        {
            lookupForm = null;
        }
        else
        {
            lookupForm.MdiParent = MdiParent;
            lookupForm.Show();
        }
    }
}
