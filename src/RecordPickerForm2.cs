/*
 * Shows a paged, searchable list of records from a database table in a DevExpress grid. It works
 * either as a maintenance screen with print, modify and delete actions or, through
 * ShowPickerDialog, as a modal picker that returns a result code and the chosen row's key. Loading
 * the form runs DisplayData, which builds the columns and filter list, opens the refresh gate and
 * calls RefreshRecords. After that every search, filter, sort or page change funnels into
 * RefreshRecords, which counts matching rows, clamps the page index and fetches one page. The page
 * index, sort toggles, search text and filter combo are the shared state each refresh reads.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;

public sealed class RecordPickerForm2 : XtraForm
{
    #region Variable Declaration
    #region Object Variables
    /// <summary>
    /// Built fresh at each RefreshRecords call to run the page query, and set back to null once the
    /// grid is bound.
    /// </summary>
    private DataAccess GRM_Database;
    /// <summary>
    /// Built fresh at each RefreshRecords call to run the count query, and set back to null as soon
    /// as the count has been read.
    /// </summary>
    private DataAccess AKObjDBHandlerPG;
    /// <summary>
    /// Holds the zero-based index of the page on show, despite its name. Next and Prev move it by
    /// one, and RefreshRecords resets it to 0 when it points past the last page.
    /// </summary>
    private long NAST_iMaxRecords;
    /// <summary>
    /// Total page count from the last successful count query. RefreshRecords compares it with the
    /// page index to tell whether the last page is showing.
    /// </summary>
    private long NAST_iMaxPageIndex;
    /// <summary>
    /// Gate for RefreshRecords, which returns at once while this is false. It only becomes true in
    /// DisplayData, so the combo and toggle events that fire while the form is being set up do not
    /// query the database.
    /// </summary>
    private Boolean NAST_bListUpdateFlag;
    /// <summary>
    /// True only after ShowPickerDialog. It turns double-click and Return on the grid into picking
    /// a row, and it turns off the right-click actions.
    /// </summary>
    private Boolean AKblnSelectMode;
    private AccessChecker accessChecker;
    private PriceCalculator priceCalculator;
    private GridHelper gridHelper;
    #endregion
    # region Local Variables
    /// <summary>
    /// Key of the picked row, read back through GetSelectedValue. The Close button sets it to
    /// empty.
    /// </summary>
    private string sSelectedInv = string.Empty;
    /// <summary>
    /// Result code returned by ShowPickerDialog. Picking a row sets it to 1 and the Close button
    /// sets it to 2. If neither ran, it stays at -1.
    /// </summary>
    private int NASSI_SelectedIndex = -1;
    /// <summary>
    /// Passed on as the Note of each DesignerForm opened here and as the last argument of the audit
    /// entry written on delete.
    /// </summary>
    public string currentUser = string.Empty;
    #endregion
    #region Controls
    private IContainer components;
    private SimpleButton AKbtn_Modify;
    private PanelControl pnl_Search;
    private ComboBoxEdit AKcmb_InvFilter;
    private Label lbl_InvFilter;
    private SimpleButton AKbtn_Reset;
    private SimpleButton AKbtn_Filter;
    private Label AKlbl_RecordCount;
    private TextEdit AKtxt_SearchText;
    private Label lbl_SearchText;
    private Label AKlbl_DisplayedRecords;
    private GridControl sstcTranSummary;
    private GridView AKstt;
    private PanelControl AKPC_MaintainPanel;
    private Panel pnl_SelectButtons;
    private SimpleButton AKRRS_RecordSelect;
    private SimpleButton AKbtn_Close;
    private SimpleButton AKbtn_Delete;
    private SimpleButton AKbtn_View;
    private SimpleButton AKbtn_Prev;
    private SimpleButton AKbtn_Next;
    private PanelControl pnl_Grid;
    private PanelControl pnl_Main;
    private CheckButton tgb_SortAscending;
    private CheckButton tgb_SortDescending;
    private LabelControl AKlbl_RunningText;
    private SimpleButton AKbtn_GPP;
    #endregion
    #endregion

    #region Constructor Region
    public RecordPickerForm2()
    {
        InitializeComponent();
        NAST_bListUpdateFlag = false;
        sSelectedInv = string.Empty;
        NASSI_SelectedIndex = -1;
        // The Select button is hidden by default and only ShowPickerDialog makes it visible.
        AKRRS_RecordSelect.Visible = false;
        AKblnSelectMode = false;
        accessChecker = new AccessChecker();
        priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }
    #endregion

    #region Client Utility Functions

    /// <summary>
    /// Load handler. The refresh gate is opened before the ascending toggle is set, so any refresh
    /// raised by that toggle's handlers runs, and an explicit RefreshRecords follows anyway. In
    /// Bistro mode View, Modify and Delete are hidden whatever the mode. Otherwise View is shown,
    /// and Modify and Delete are shown only outside picker mode.
    /// </summary>
    private void DisplayData(object sender, EventArgs e)
    {
        fetUIData();
        NAST_bListUpdateFlag = true;

        tgb_SortAscending.Checked = true;

        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Bistro)
        {
            AKbtn_View.Visible = false;
            AKbtn_Modify.Visible = false;
            AKbtn_Delete.Visible = false;
        }
        else
        {
            AKbtn_View.Visible = true;
            AKbtn_Modify.Visible = !AKblnSelectMode;
            AKbtn_Delete.Visible = !AKblnSelectMode;
        }
        RefreshRecords();
        DataHelper.StyleControl(AKPC_MaintainPanel);
        DataHelper.StyleControl(AKbtn_View);
        DataHelper.StyleControl(AKbtn_Modify);
        DataHelper.StyleControl(AKbtn_Delete);
        DataHelper.StyleControl(AKbtn_GPP);
        DataHelper.StyleControl(AKbtn_Close);
        DataHelper.StyleControl(AKbtn_Next);
        DataHelper.StyleControl(AKbtn_Prev);
        DataHelper.StyleControl(AKRRS_RecordSelect);
    }
    /// <summary>
    /// Lets a caller set the value that GetSelectedValue later returns. Picking a row or closing
    /// overwrites it.
    /// </summary>
    public void SetSelectedValue(string strReturnValue)
    {
        sSelectedInv = strReturnValue;
    }

    public string GetSelectedValue()
    {
        return sSelectedInv;
    }

    /// <summary>
    /// Maps the filter combo's text to the column string that RefreshRecords puts into the page
    /// query. The two combo items from fetUIData map to the strings given second to AddGridColumn.
    /// Any other text, an empty combo included, falls to the last branch.
    /// </summary>
    private string GetFilterColumn(string strInvFilterType)
    {
        string strQueryFilter = string.Empty;
        if (strInvFilterType == StringResolver.sen(-1292819468))
        {
            strQueryFilter = StringResolver.sen(-1292883430);
        }
        else if (strInvFilterType == StringResolver.sen(-1292717731))
        {
            strQueryFilter = StringResolver.sen(-1292717713);
        }
        else
        {
            strQueryFilter = StringResolver.sen(-1292819468);
        }
        return strQueryFilter;
    }

    /// <summary>
    /// Sets up the grid helper, registers MenuItem_Clicked as its callback, and adds the two grid
    /// columns. The combo's two items reuse the strings given first to AddGridColumn, so
    /// GetFilterColumn can match them. The first item is selected so the first refresh has a filter
    /// choice.
    /// </summary>
    private void fetUIData()
    {
        gridHelper = new GridHelper(this);
        gridHelper.jjn(true, true);
        gridHelper.jjn(true, true, true, false, false);
        gridHelper.jjn(new GridHelper.RefreshHandler(MenuItem_Clicked));

        DataHelper.AddGridColumn(AKstt, StringResolver.sen(-1292819468), StringResolver.sen(-1292883430), StringResolver.sen(-1292883430), 150, false, string.Empty, true, 0);
        DataHelper.AddGridColumn(AKstt, StringResolver.sen(-1292717731), StringResolver.sen(-1292717713), StringResolver.sen(-1292717713), 300, false, string.Empty, true, 1);
        AKcmb_InvFilter.Properties.Items.Add(StringResolver.sen(-1292819468));
        AKcmb_InvFilter.Properties.Items.Add(StringResolver.sen(-1292717731));
        AKcmb_InvFilter.EditValue = StringResolver.sen(-1292819468);
    }

    /// <summary>
    /// MouseUp on the grid view. Only a right click outside picker mode and outside Bistro mode
    /// passes the grid, the click point in grid coordinates and the screen cursor position to the
    /// grid helper.
    /// </summary>
    private void vigv_open_CustomerView(object sender, MouseEventArgs e)
    {
        if (AKblnSelectMode) { return; }
        if ((AppSettings.CurrentAccessMode != AppSettings.AccessMode.Bistro) && (e.Button == System.Windows.Forms.MouseButtons.Right))
        {
            gridHelper.jjn(sstcTranSummary, e.Location, Control.MousePosition);
        }
    }

    /// <summary>
    /// Callback from the grid helper. It compares the tag's text with three fixed strings and runs
    /// the Print, Modify or Delete handler. Those handlers ignore their sender and args, so null is
    /// passed.
    /// </summary>
    private void MenuItem_Clicked(object sender, object Tag)
    {
        if (Tag.ToString().Equals(StringResolver.sen(-1292807187)))
        {
            btn_Print_Click(null, null);
        }
        else if (Tag.ToString().Equals(StringResolver.sen(-1292807181)))
        {
            btn_CustomerModify_Click(null, null);
        }
        else if (Tag.ToString().Equals(StringResolver.sen(-1292807290)))
        {
            btn_Delete_Click(null, null);
        }
    }

    /// <summary>
    /// Every search, filter, sort and paging action ends here. A positive return from either Fill
    /// aborts the refresh and leaves the grid and labels as they were. Both queries get the same
    /// two parameters, the search text wrapped on each side by one fixed string, and they share the
    /// same appended condition string, so the count matches the rows that can be paged through.
    /// </summary>
    public void RefreshRecords()
    {
        if (!NAST_bListUpdateFlag) { return; }

        string sQueryToFetchAllRecords = string.Empty;
        string sCountRecordsQuery = string.Empty;
        long lRecordCount;
        long iTotalPages;
        DataTable dtRecords;
        int iIndexValue;
        string sColumnName = StringResolver.sen(-1292883007);
        lRecordCount = 0;
        iTotalPages = 0;
        AKObjDBHandlerPG = new DataAccess(AppContext.CurrentUser);
        GRM_Database = new DataAccess(AppContext.CurrentUser);
        sQueryToFetchAllRecords = StringResolver.sen(-1292706960);
        sCountRecordsQuery = StringResolver.sen(-1292707038);
        sQueryToFetchAllRecords = sQueryToFetchAllRecords + StringResolver.sen(-1292707612);
        sCountRecordsQuery = sCountRecordsQuery + StringResolver.sen(-1292707612);

        AKObjDBHandlerPG.SetQuery(sCountRecordsQuery);
        AKObjDBHandlerPG.AddParameter(StringResolver.sen(-1292632825), StringResolver.sen(-1292790289) + AKtxt_SearchText.Text + StringResolver.sen(-1292790289));
        AKObjDBHandlerPG.AddParameter(StringResolver.sen(-1292720056), StringResolver.sen(-1292790289) + AKtxt_SearchText.Text + StringResolver.sen(-1292790289));

        dtRecords = null;
        if (0 < AKObjDBHandlerPG.Fill(sColumnName, ref dtRecords, true))
        {
            return;
        }

        // An empty count result leaves the count at 0, which gives 0 pages.
        if (dtRecords.Rows.Count > 0)
            lRecordCount = Convert.ToInt64(dtRecords.Rows[0][StringResolver.sen(-1292790349)]);

        AKObjDBHandlerPG = null;

        // This is ceiling division by the page size PageSize. With PageSize = 20, 45 rows give 3 pages and
        // 40 rows give 2. No rows gives 0 pages.
        if (lRecordCount % AppSettings.PageSize == 0)
        {
            iTotalPages = lRecordCount / AppSettings.PageSize;
        }
        else
        {
            iTotalPages = lRecordCount / AppSettings.PageSize + 1;
        }

        NAST_iMaxPageIndex = iTotalPages;

        // Clamps a stale page index. On index 3 with a new filter giving 2 pages, 3 + 1 > 2 resets
        // it to 0. With 0 pages, index 0 also resets to 0.
        if (NAST_iMaxRecords + 1 > iTotalPages)
        {
            NAST_iMaxRecords = 0;
        }

        // Zero or one page disables both buttons. The first page of several enables only Next, the
        // last page (index + 1 equal to the page count) enables only Prev, and any page between
        // enables both.
        if (iTotalPages == 1 || iTotalPages == 0)
        {
            AKbtn_Next.Enabled = false;
            AKbtn_Prev.Enabled = false;
        }
        else if ((NAST_iMaxRecords + 1) == 1)
        {
            AKbtn_Next.Enabled = true;
            AKbtn_Prev.Enabled = false;
        }
        else if ((NAST_iMaxRecords + 1) == NAST_iMaxPageIndex)
        {
            AKbtn_Next.Enabled = false;
            AKbtn_Prev.Enabled = true;
        }
        else
        {
            AKbtn_Next.Enabled = true;
            AKbtn_Prev.Enabled = true;
        }

        if (iTotalPages == 0)
        {
            AKlbl_DisplayedRecords.Text = StringResolver.sen(-1292815795);
        }
        else
        {
            // Shows the page number counted from 1 and the page total. Index 1 of 3 pages shows 2
            // and 3 between the fixed strings.
            AKlbl_DisplayedRecords.Text = StringResolver.sen(-1292790457) + (NAST_iMaxRecords + 1) + StringResolver.sen(-1292790454) + iTotalPages;
        }

        if (lRecordCount > 0)
        {
            AKlbl_RecordCount.Text = StringResolver.sen(-1292790448) + lRecordCount + StringResolver.sen(-1292822648);
        }
        else
        {
            AKlbl_RecordCount.Text = StringResolver.sen(-1292790401);
        }

        // The column picked in the filter combo goes between two fixed strings. The closing string
        // depends on whether the ascending toggle is checked.
        if (tgb_SortAscending.Checked)
        {
            sQueryToFetchAllRecords = sQueryToFetchAllRecords + StringResolver.sen(-1292790504) + GetFilterColumn(AKcmb_InvFilter.Text) + StringResolver.sen(-1292790487);
        }
        else
        {
            sQueryToFetchAllRecords = sQueryToFetchAllRecords + StringResolver.sen(-1292790504) + GetFilterColumn(AKcmb_InvFilter.Text) + StringResolver.sen(-1292790467);
        }

        // The row offset is the page index times the page size. With PageSize = 20, index 2 skips 40
        // rows.
        sQueryToFetchAllRecords = sQueryToFetchAllRecords + StringResolver.sen(-1292791090) + AppSettings.PageSize + StringResolver.sen(-1292791085) + (NAST_iMaxRecords * AppSettings.PageSize) + StringResolver.sen(-1292827653);

        GRM_Database.SetQuery(sQueryToFetchAllRecords);
        GRM_Database.AddParameter(StringResolver.sen(-1292632825), StringResolver.sen(-1292790289) + AKtxt_SearchText.Text + StringResolver.sen(-1292790289));
        GRM_Database.AddParameter(StringResolver.sen(-1292720056), StringResolver.sen(-1292790289) + AKtxt_SearchText.Text + StringResolver.sen(-1292790289));

        dtRecords = null;
        if (0 < GRM_Database.Fill(sColumnName, ref dtRecords, true))
        {
            return;
        }


        // Keeps the row handle of the first selected row before rebinding, or -1 when nothing is
        // selected and indexing the empty array throws. The same handle is reselected and focused
        // afterwards, so after a page change the same position on the new page is selected.
        iIndexValue = -1;
        try
        {
            iIndexValue = AKstt.GetSelectedRows()[0];
        }
        catch (Exception)
        {

        }
        // Multi-row selection is what lets btn_Delete_Click remove several selected rows in one
        // go.
        AKstt.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
        AKstt.OptionsSelection.MultiSelect = true;
        sstcTranSummary.DataSource = dtRecords;

        AKstt.ClearSelection();
        AKstt.SelectRow(iIndexValue);
        AKstt.FocusedRowHandle = iIndexValue;
        GRM_Database = null;
    }

    /// <summary>
    /// Switches to picker mode before ShowDialog, so DisplayData, which runs at Load, sees it and
    /// keeps Modify and Delete hidden. Blocks until the form closes and returns
    /// NASSI_SelectedIndex: 1 after a pick, 2 after Close, -1 otherwise. The picked key is then
    /// read with GetSelectedValue.
    /// </summary>
    public int ShowPickerDialog()
    {
        AKblnSelectMode = true;
        AKRRS_RecordSelect.Visible = true;
        AKbtn_Modify.Visible = false;
        AKbtn_Delete.Visible = false;
        AKlbl_RunningText.Visible = true;
        AKbtn_GPP.Visible = false;
        this.ShowDialog();
        return NASSI_SelectedIndex;
    }

    /// <summary>
    /// Stretches the search box to the form width minus its left edge minus 120, and places Filter
    /// and Reset 5 pixels apart after it. At width 763 with the box at 114 the box is 529 wide,
    /// Filter sits at 648 and Reset at 695. Any exception here is discarded.
    /// </summary>
    private void OnSizeChanged(object sender, EventArgs e)
    {
        try
        {
            AKtxt_SearchText.Width = this.Width - AKtxt_SearchText.Left - 120;
            AKbtn_Filter.Left = AKtxt_SearchText.Left + AKtxt_SearchText.Width + 5;
            AKbtn_Reset.Left = AKbtn_Filter.Left + AKbtn_Filter.Width + 5;
        }
        catch (Exception)
        {

        }

    }

    private void btn_Filter_Click(object sender, EventArgs e)
    {
        RefreshRecords();
    }


    /// <summary>
    /// Next moves the page index up by one and Prev moves it down by one (they went the other
    /// way, Next to the page before, with the enable rules in RefreshRecords to match).
    /// </summary>
    private void btn_Next_Click(object sender, EventArgs e)
    {
        NAST_iMaxRecords = NAST_iMaxRecords + 1;
        RefreshRecords();
    }

    private void btn_Prev_Click(object sender, EventArgs e)
    {
        NAST_iMaxRecords = NAST_iMaxRecords - 1;
        RefreshRecords();
    }

    /// <summary>
    /// Result code 2 with an empty key tells the caller of ShowPickerDialog that nothing was
    /// picked.
    /// </summary>
    private void btn_Close_Click(object sender, EventArgs e)
    {
        NASSI_SelectedIndex = 2;
        sSelectedInv = string.Empty;
        this.Close();
    }

    /// <summary>
    /// Clears the search text and reloads. The page index is kept unless it is now past the last
    /// page.
    /// </summary>
    private void btn_Reset_Click(object sender, EventArgs e)
    {
        AKtxt_SearchText.Text = string.Empty;
        RefreshRecords();
    }

    private void cmbInvFilter_SelectedIndexChanged(object sender, EventArgs e)
    {
        RefreshRecords();
    }

    /// <summary>
    /// Opens a DesignerForm without a key, modally, carrying currentUser in Note. The View button
    /// and F9 both land here.
    /// </summary>
    private void btn_Print_Click(object sender, EventArgs e)
    {
        DesignerForm objfm = new DesignerForm();
        objfm.Note = currentUser;
        objfm.ShowDialog();
    }

    /// <summary>
    /// Reads the first selected row's value in the key column and opens a DesignerForm for it. An
    /// empty selection throws on the index and a null cell throws on ToString, and both cases show
    /// a message instead.
    /// </summary>
    private void btn_CustomerModify_Click(object sender, EventArgs e)
    {
        int iIndex = -1;
        string sInvNo = string.Empty;
        try
        {
            iIndex = AKstt.GetSelectedRows()[0];
            sInvNo = AKstt.GetRowCellValue(iIndex, StringResolver.sen(-1292883430)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        DesignerForm objfm = new DesignerForm(sInvNo);
        objfm.Note = currentUser;
        objfm.ShowDialog();
    }

    /// <summary>
    /// Refuses an empty selection, asks once for confirmation, then deletes each selected row by
    /// its key through DeleteTransaction. The grid is refreshed afterwards so deleted rows leave
    /// the page and the counts change.
    /// </summary>
    private void btn_Delete_Click(object sender, EventArgs e)
    {
        string sInvNo = string.Empty;
        Int32 iCount = 0;

        if (AKstt.GetSelectedRows().Length == 0)
        {
            MessageBox.Show(StringResolver.sen(-1292632852), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        if (MessageBox.Show(string.Format(StringResolver.sen(-1292707686), sInvNo), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            return;
        }

        foreach (int idx in AKstt.GetSelectedRows())
        {
            iCount = iCount + 1;
            sInvNo = AKstt.GetRowCellValue(idx, StringResolver.sen(-1292883430)).ToString();
            DeleteTransaction(sInvNo);
        }

        if (iCount == 0)
        {
            MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        RefreshRecords();
    }

    /// <summary>
    /// The audit entry is written only when ExecuteCommand returns 0. A DataAccessException is reported in a
    /// dialog and then swallowed, so the caller carries on with the next row.
    /// </summary>
    private void DeleteTransaction(string aad_InvNo)
    {
        string strDBErrorDesc = string.Empty;
        try
        {
            DataAccess AKObjAKeyValueFilterPG = new DataAccess(AppContext.CurrentUser);
            AKObjAKeyValueFilterPG.BeginCommand(DataAccess.CommandKind.Delete, StringResolver.sen(-1292883007));
            AKObjAKeyValueFilterPG.AddWhere(StringResolver.sen(-1292883430), StringResolver.sen(-1292828373), aad_InvNo, string.Empty);
            if (AKObjAKeyValueFilterPG.ExecuteCommand() == 0)
            {
                AuditLog.Write(AuditLog.TelemetryEvent.TransactionHeader, aad_InvNo, StringResolver.sen(-1292706887), AuditLog.AuditSource.Deleted,
                    AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now,
                    AppInfo.ProductName, Application.ProductVersion, currentUser);
            }
        }
        catch (DataAccessException eDeleteTranPostgresExcep)
        {
            strDBErrorDesc = String.Format(StringResolver.sen(-1292672866), eDeleteTranPostgresExcep.akvz(), eDeleteTranPostgresExcep.Message);
            DialogLauncher.ShowMessageDialog(StringResolver.sen(-1292672838), strDBErrorDesc);
        }
    }

    #endregion

    /// <summary>
    /// Keeps the two sort toggles opposite, so unchecking ascending checks descending and both can
    /// never be off. Setting the partner's Checked can raise its handler too, which finds the pair
    /// already opposite and only refreshes, so one click may reload twice.
    /// </summary>
    private void tgb_SortAscending_CheckedChanged(object sender, EventArgs e)
    {
        if (tgb_SortAscending.Checked)
        {
            tgb_SortDescending.Checked = false;
        }
        else
        {
            tgb_SortDescending.Checked = true;
        }

        RefreshRecords();
    }

    /// <summary>
    /// Mirror of the ascending handler, with the same pairing and double refresh.
    /// </summary>
    private void tgb_SortDescending_CheckedChanged(object sender, EventArgs e)
    {
        if (tgb_SortDescending.Checked)
        {
            tgb_SortAscending.Checked = false;
        }
        else
        {
            tgb_SortAscending.Checked = true;
        }
        RefreshRecords();
    }

    /// <summary>
    /// Picks the first selected row: stores its key, sets result code 1 and closes. The Select
    /// button's Click lands here, as do double-click and Return on the grid in picker mode. With no
    /// usable selection a message is shown and the form stays open.
    /// </summary>
    private void btn_ViewTran_CheckedChanged(object sender, EventArgs e)
    {
        int iIndex = -1;
        string sInvNo = string.Empty;
        try
        {
            iIndex = AKstt.GetSelectedRows()[0];
            sInvNo = AKstt.GetRowCellValue(iIndex, StringResolver.sen(-1292883430)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        NASSI_SelectedIndex = 1;
        sSelectedInv = sInvNo;
        this.Close();
    }

    /// <summary>
    /// Return in the search box reloads with the new text. Every key, Return included, is then
    /// passed to MoveFocus.
    /// </summary>
    private void AKtxt_SearchText_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            RefreshRecords();
        }

        DataHelper.MoveFocus(e.KeyCode, AKtxt_SearchText, sstcTranSummary);
    }

    /// <summary>
    /// Wired to the grid's KeyDown, not the combo's. In picker mode Return picks the selected row.
    /// Otherwise only Ctrl combinations are passed to MoveFocus.
    /// </summary>
    private void AKcmb_InvFilter_KeyDown(object sender, KeyEventArgs e)
    {
        if (AKblnSelectMode && e.KeyCode == Keys.Return)
        {
            btn_ViewTran_CheckedChanged(null, null);
            return;
        }

        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, AKcmb_InvFilter, AKbtn_View);
        }
    }

    /// <summary>
    /// Each Enter handler writes a fixed message into the running text label, which is only visible
    /// in picker mode.
    /// </summary>
    private void grid_Enter(object sender, EventArgs e)
    {
        AKlbl_RunningText.Text = Messages.vay;
    }

    private void txt_SearchText_Enter(object sender, EventArgs e)
    {
        AKlbl_RunningText.Text = Messages.vaw;

    }

    private void cmbInvFilter_Enter(object sender, EventArgs e)
    {
        AKlbl_RunningText.Text = Messages.vax;
    }

    /// <summary>
    /// Wired to the filter combo's KeyDown. Only Ctrl combinations move focus.
    /// </summary>
    private void txt_SearchText_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, AKtxt_SearchText, sstcTranSummary);
        }
    }

    private void cmbInvFilter_Enter1(object sender, EventArgs e)
    {
        AKlbl_RunningText.Text = Messages.vax;
    }

    private void btn_Close_Enter(object sender, EventArgs e)
    {
        AKlbl_RunningText.Text = Messages.vax;
    }

    /// <summary>
    /// Wired to the Select button's KeyDown.
    /// </summary>
    private void cgv_SelectData_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, sstcTranSummary, AKbtn_Close);
        }
    }

    /// <summary>
    /// Wired to the Close button's KeyDown.
    /// </summary>
    private void btn_ViewTran_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, AKRRS_RecordSelect, AKtxt_SearchText);
        }
    }
    /// <summary>
    /// Wired to the View button's KeyDown.
    /// </summary>
    private void btn_Close_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, sstcTranSummary, AKRRS_RecordSelect);
        }
    }

    private void txt_SearchText_Click(object sender, EventArgs e)
    {
        AKlbl_RunningText.Text = Messages.vax;
    }

    /// <summary>
    /// Grid double-click. It only acts in picker mode, where it picks the selected row.
    /// </summary>
    private void vigv_open_CustomerData(object sender, EventArgs e)
    {
        if (AKblnSelectMode)
        {
            btn_ViewTran_CheckedChanged(null, null);
            return;
        }
    }

    private void cgv_SelectData_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// KeyPreview is on, so this sees keys before the focused control and routes them through the
    /// key overload below.
    /// </summary>
    private void RecordPickerForm2_KeyDown(object sender, KeyEventArgs e)
    {
        bool bValidKey = true;
        cgv_SelectData_KeyDown(e.KeyCode, e.Control, ref bValidKey);
        if (!bValidKey)
        {
            e.Handled = bValidKey;
        }
    }

    /// <summary>
    /// Shortcut table for the whole form. F5 focuses the search box. F6 focuses the grid and
    /// selects the focused row. Ctrl+End acts as the Close button, result code 2.
    /// </summary>
    private void cgv_SelectData_KeyDown(Keys Key, bool bCntrlKeyPress, ref bool bValidKey)
    {
        bValidKey = true;

        switch (Key)
        {
            case Keys.F7:
                {

                    break;
                }
            case Keys.F8:
                {

                    break;
                }
            // F9, F11 and F12 check the buttons' Visible and Enabled state, so a button hidden in
            // Bistro or pick mode blocks its shortcut.
            case Keys.F9:
                {
                    if (AKbtn_View.Visible && AKbtn_View.Enabled == true)
                        btn_Print_Click(null, null);
                    return;
                }
            case Keys.F10:
                {
                    break;
                }
            case Keys.F11:
                {
                    if (AKbtn_Modify.Visible && AKbtn_Modify.Enabled == true)
                        btn_CustomerModify_Click(null, null);
                    return;
                }
            case Keys.F12:
                {
                    if (AKbtn_Delete.Visible && AKbtn_Delete.Enabled == true)
                        btn_Delete_Click(null, null);
                    return;
                }

            case Keys.F5:
                {
                    AKtxt_SearchText.Focus();
                    break;
                }
            case Keys.F6:
                {
                    sstcTranSummary.Focus();
                    int iRowIndex = AKstt.GetFocusedDataSourceRowIndex();
                    AKstt.SelectRow(iRowIndex);
                    AKstt.FocusedRowHandle = iRowIndex;
                    break;
                }
            case Keys.End:
                {
                    if (!bCntrlKeyPress) { break; }
                    btn_Close_Click(null, null);
                    break;
                }
            default:
                {
                    bValidKey = true;
                    break;
                }
        }
    }

    /// <summary>
    /// Wired to the form's Shown event. It puts a fixed message in the status area.
    /// </summary>
    private void cgv_SelectData_Load(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vbb);
    }

    /// <summary>
    /// Wired to the form's FormClosing event despite its name. It clears the status text set when
    /// the form was shown.
    /// </summary>
    private void cmbInvFilter_SelectedIndexChanged(object sender, FormClosingEventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    /// <summary>
    /// Setting Allow to false suppresses the grid's built-in popup menu on every right click.
    /// </summary>
    private void cgv_Summary_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Handler names often differ from the events they serve. Load runs DisplayData, Shown and
    /// FormClosing set and clear the status, and Resize runs OnSizeChanged. The grid's DoubleClick
    /// and KeyDown go to the picker handlers, and View's Click opens the print designer. Close is
    /// the form's CancelButton.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(RecordPickerForm2));
        this.AKbtn_Modify = new SimpleButton();
        this.pnl_Search = new PanelControl();
        this.tgb_SortDescending = new CheckButton();
        this.tgb_SortAscending = new CheckButton();
        this.AKcmb_InvFilter = new ComboBoxEdit();
        this.lbl_InvFilter = new Label();
        this.AKbtn_Reset = new SimpleButton();
        this.AKbtn_Filter = new SimpleButton();
        this.AKlbl_RecordCount = new Label();
        this.AKtxt_SearchText = new TextEdit();
        this.lbl_SearchText = new Label();
        this.AKlbl_DisplayedRecords = new Label();
        this.sstcTranSummary = new GridControl();
        this.AKstt = new GridView();
        this.AKPC_MaintainPanel = new PanelControl();
        this.AKbtn_GPP = new SimpleButton();
        this.pnl_SelectButtons = new Panel();
        this.AKRRS_RecordSelect = new SimpleButton();
        this.AKbtn_Close = new SimpleButton();
        this.AKbtn_Delete = new SimpleButton();
        this.AKbtn_View = new SimpleButton();
        this.AKbtn_Prev = new SimpleButton();
        this.AKbtn_Next = new SimpleButton();
        this.AKlbl_RunningText = new LabelControl();
        this.pnl_Grid = new PanelControl();
        this.pnl_Main = new PanelControl();
        ((ISupportInitialize)(this.pnl_Search)).BeginInit();
        this.pnl_Search.SuspendLayout();
        ((ISupportInitialize)(this.AKcmb_InvFilter.Properties)).BeginInit();
        ((ISupportInitialize)(this.AKtxt_SearchText.Properties)).BeginInit();
        ((ISupportInitialize)(this.sstcTranSummary)).BeginInit();
        ((ISupportInitialize)(this.AKstt)).BeginInit();
        ((ISupportInitialize)(this.AKPC_MaintainPanel)).BeginInit();
        this.AKPC_MaintainPanel.SuspendLayout();
        this.pnl_SelectButtons.SuspendLayout();
        ((ISupportInitialize)(this.pnl_Grid)).BeginInit();
        this.pnl_Grid.SuspendLayout();
        ((ISupportInitialize)(this.pnl_Main)).BeginInit();
        this.pnl_Main.SuspendLayout();
        this.SuspendLayout();
        // 
        // AKbtn_Modify
        // 
        this.AKbtn_Modify.Image = (Image)resources.GetObject(StringResolver.sen(-1292804386));
        this.AKbtn_Modify.Location = new Point(258, 6);
        this.AKbtn_Modify.Name = StringResolver.sen(-1292804374);
        this.AKbtn_Modify.Size = new Size(84, 24);
        this.AKbtn_Modify.TabIndex = 3;
        this.AKbtn_Modify.Text = StringResolver.sen(-1292791155);
        this.AKbtn_Modify.Click += new EventHandler(this.btn_CustomerModify_Click);
        // 
        // pnl_Search
        // 
        this.pnl_Search.BorderStyle = BorderStyles.NoBorder;
        this.pnl_Search.Controls.Add(this.tgb_SortDescending);
        this.pnl_Search.Controls.Add(this.tgb_SortAscending);
        this.pnl_Search.Controls.Add(this.AKcmb_InvFilter);
        this.pnl_Search.Controls.Add(this.lbl_InvFilter);
        this.pnl_Search.Controls.Add(this.AKbtn_Reset);
        this.pnl_Search.Controls.Add(this.AKbtn_Filter);
        this.pnl_Search.Controls.Add(this.AKlbl_RecordCount);
        this.pnl_Search.Controls.Add(this.AKtxt_SearchText);
        this.pnl_Search.Controls.Add(this.lbl_SearchText);
        this.pnl_Search.Dock = DockStyle.Top;
        this.pnl_Search.Location = new Point(0, 0);
        this.pnl_Search.Name = StringResolver.sen(-1292816659);
        this.pnl_Search.Size = new Size(763, 68);
        this.pnl_Search.TabIndex = 0;
        // 
        // tgb_SortDescending
        // 
        this.tgb_SortDescending.Image = (Image)resources.GetObject(StringResolver.sen(-1292791278));
        this.tgb_SortDescending.ImageLocation = ImageLocation.MiddleCenter;
        this.tgb_SortDescending.Location = new Point(295, 36);
        this.tgb_SortDescending.Name = StringResolver.sen(-1292791251);
        this.tgb_SortDescending.Size = new Size(27, 25);
        this.tgb_SortDescending.TabIndex = 5;
        this.tgb_SortDescending.CheckedChanged += new EventHandler(this.tgb_SortDescending_CheckedChanged);
        // 
        // tgb_SortAscending
        // 
        this.tgb_SortAscending.Image = (Image)resources.GetObject(StringResolver.sen(-1292791238));
        this.tgb_SortAscending.ImageLocation = ImageLocation.MiddleCenter;
        this.tgb_SortAscending.Location = new Point(268, 36);
        this.tgb_SortAscending.Name = StringResolver.sen(-1292790828);
        this.tgb_SortAscending.Size = new Size(27, 25);
        this.tgb_SortAscending.TabIndex = 4;
        this.tgb_SortAscending.CheckedChanged += new EventHandler(this.tgb_SortAscending_CheckedChanged);
        // 
        // AKcmb_InvFilter
        // 
        this.AKcmb_InvFilter.Location = new Point(114, 38);
        this.AKcmb_InvFilter.Name = StringResolver.sen(-1292790812);
        this.AKcmb_InvFilter.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
        this.AKcmb_InvFilter.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this.AKcmb_InvFilter.Size = new Size(150, 20);
        this.AKcmb_InvFilter.TabIndex = 3;
        this.AKcmb_InvFilter.SelectedIndexChanged += new EventHandler(this.cmbInvFilter_SelectedIndexChanged);
        this.AKcmb_InvFilter.Enter += new EventHandler(this.cmbInvFilter_Enter);
        this.AKcmb_InvFilter.KeyDown += new KeyEventHandler(this.txt_SearchText_KeyDown);
        // 
        // lbl_InvFilter
        // 
        this.lbl_InvFilter.Location = new Point(12, 38);
        this.lbl_InvFilter.Name = StringResolver.sen(-1292799915);
        this.lbl_InvFilter.Size = new Size(96, 18);
        this.lbl_InvFilter.TabIndex = 11;
        this.lbl_InvFilter.Text = StringResolver.sen(-1292790808);
        this.lbl_InvFilter.TextAlign = ContentAlignment.MiddleRight;
        // 
        // AKbtn_Reset
        // 
        this.AKbtn_Reset.Image = (Image)resources.GetObject(StringResolver.sen(-1292790910));
        this.AKbtn_Reset.ImageLocation = ImageLocation.MiddleCenter;
        this.AKbtn_Reset.Location = new Point(693, 10);
        this.AKbtn_Reset.Name = StringResolver.sen(-1292790883);
        this.AKbtn_Reset.Size = new Size(42, 24);
        this.AKbtn_Reset.TabIndex = 2;
        this.AKbtn_Reset.Click += new EventHandler(this.btn_Reset_Click);
        // 
        // AKbtn_Filter
        // 
        this.AKbtn_Filter.Image = (Image)resources.GetObject(StringResolver.sen(-1292790870));
        this.AKbtn_Filter.ImageLocation = ImageLocation.MiddleCenter;
        this.AKbtn_Filter.Location = new Point(648, 10);
        this.AKbtn_Filter.Name = StringResolver.sen(-1292790970);
        this.AKbtn_Filter.Size = new Size(42, 24);
        this.AKbtn_Filter.TabIndex = 1;
        this.AKbtn_Filter.Click += new EventHandler(this.btn_Filter_Click);
        // 
        // AKlbl_RecordCount
        // 
        this.AKlbl_RecordCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.AKlbl_RecordCount.Font = new Font(StringResolver.sen(-1292815042), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.AKlbl_RecordCount.Location = new Point(424, 43);
        this.AKlbl_RecordCount.Name = StringResolver.sen(-1292790968);
        this.AKlbl_RecordCount.Size = new Size(324, 18);
        this.AKlbl_RecordCount.TabIndex = 8;
        this.AKlbl_RecordCount.Text = StringResolver.sen(-1292790401);
        this.AKlbl_RecordCount.TextAlign = ContentAlignment.MiddleRight;
        // 
        // AKtxt_SearchText
        // 
        this.AKtxt_SearchText.Location = new Point(114, 12);
        this.AKtxt_SearchText.Name = StringResolver.sen(-1292790948);
        this.AKtxt_SearchText.Size = new Size(530, 20);
        this.AKtxt_SearchText.TabIndex = 0;
        this.AKtxt_SearchText.Enter += new EventHandler(this.txt_SearchText_Enter);
        this.AKtxt_SearchText.KeyDown += new KeyEventHandler(this.AKtxt_SearchText_KeyDown);
        // 
        // lbl_SearchText
        // 
        this.lbl_SearchText.Location = new Point(12, 12);
        this.lbl_SearchText.Name = StringResolver.sen(-1292809344);
        this.lbl_SearchText.Size = new Size(96, 18);
        this.lbl_SearchText.TabIndex = 0;
        this.lbl_SearchText.Text = StringResolver.sen(-1292790931);
        this.lbl_SearchText.TextAlign = ContentAlignment.MiddleRight;
        // 
        // AKlbl_DisplayedRecords
        // 
        this.AKlbl_DisplayedRecords.Location = new Point(39, 10);
        this.AKlbl_DisplayedRecords.Name = StringResolver.sen(-1292790920);
        this.AKlbl_DisplayedRecords.Size = new Size(72, 18);
        this.AKlbl_DisplayedRecords.TabIndex = 11;
        this.AKlbl_DisplayedRecords.Text = StringResolver.sen(-1292791032);
        this.AKlbl_DisplayedRecords.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // sstcTranSummary
        // 
        this.sstcTranSummary.Dock = DockStyle.Fill;
        this.sstcTranSummary.Location = new Point(0, 0);
        this.sstcTranSummary.MainView = this.AKstt;
        this.sstcTranSummary.Name = StringResolver.sen(-1292807545);
        this.sstcTranSummary.Size = new Size(763, 369);
        this.sstcTranSummary.TabIndex = 0;
        this.sstcTranSummary.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.AKstt});
        this.sstcTranSummary.DoubleClick += new EventHandler(this.vigv_open_CustomerData);
        this.sstcTranSummary.Enter += new EventHandler(this.grid_Enter);
        this.sstcTranSummary.KeyDown += new KeyEventHandler(this.AKcmb_InvFilter_KeyDown);
        // 
        // AKstt
        // 
        this.AKstt.GridControl = this.sstcTranSummary;
        this.AKstt.Name = StringResolver.sen(-1292807544);
        this.AKstt.OptionsView.ColumnAutoWidth = false;
        this.AKstt.OptionsView.ShowGroupPanel = false;
        this.AKstt.PopupMenuShowing += new PopupMenuShowingEventHandler(this.cgv_Summary_PopupMenuShowing);
        this.AKstt.MouseUp += new MouseEventHandler(this.vigv_open_CustomerView);
        // 
        // AKPC_MaintainPanel
        // 
        this.AKPC_MaintainPanel.BorderStyle = BorderStyles.NoBorder;
        this.AKPC_MaintainPanel.Controls.Add(this.AKbtn_GPP);
        this.AKPC_MaintainPanel.Controls.Add(this.AKlbl_DisplayedRecords);
        this.AKPC_MaintainPanel.Controls.Add(this.AKbtn_Modify);
        this.AKPC_MaintainPanel.Controls.Add(this.pnl_SelectButtons);
        this.AKPC_MaintainPanel.Controls.Add(this.AKbtn_Delete);
        this.AKPC_MaintainPanel.Controls.Add(this.AKbtn_View);
        this.AKPC_MaintainPanel.Controls.Add(this.AKbtn_Prev);
        this.AKPC_MaintainPanel.Controls.Add(this.AKbtn_Next);
        this.AKPC_MaintainPanel.Controls.Add(this.AKlbl_RunningText);
        this.AKPC_MaintainPanel.Dock = DockStyle.Bottom;
        this.AKPC_MaintainPanel.Location = new Point(0, 369);
        this.AKPC_MaintainPanel.Name = StringResolver.sen(-1292806814);
        this.AKPC_MaintainPanel.Size = new Size(763, 36);
        this.AKPC_MaintainPanel.TabIndex = 1;
        // 
        // AKbtn_GPP
        // 
        this.AKbtn_GPP.Image = (Image)resources.GetObject(StringResolver.sen(-1292720086));
        this.AKbtn_GPP.Location = new Point(437, 6);
        this.AKbtn_GPP.Name = StringResolver.sen(-1292714555);
        this.AKbtn_GPP.Size = new Size(84, 24);
        this.AKbtn_GPP.TabIndex = 15;
        this.AKbtn_GPP.Text = StringResolver.sen(-1292818044);
        this.AKbtn_GPP.Visible = false;
        this.AKbtn_GPP.Click += new EventHandler(this.cgv_SelectData_Click);
        // 
        // pnl_SelectButtons
        // 
        this.pnl_SelectButtons.Controls.Add(this.AKRRS_RecordSelect);
        this.pnl_SelectButtons.Controls.Add(this.AKbtn_Close);
        this.pnl_SelectButtons.Dock = DockStyle.Right;
        this.pnl_SelectButtons.Location = new Point(577, 0);
        this.pnl_SelectButtons.Name = StringResolver.sen(-1292797280);
        this.pnl_SelectButtons.Size = new Size(186, 36);
        this.pnl_SelectButtons.TabIndex = 5;
        // 
        // AKRRS_RecordSelect
        // 
        this.AKRRS_RecordSelect.Image = (Image)resources.GetObject(StringResolver.sen(-1292791598));
        this.AKRRS_RecordSelect.Location = new Point(6, 6);
        this.AKRRS_RecordSelect.Name = StringResolver.sen(-1292791569);
        this.AKRRS_RecordSelect.Size = new Size(84, 24);
        this.AKRRS_RecordSelect.TabIndex = 0;
        this.AKRRS_RecordSelect.Text = StringResolver.sen(-1292659387);
        this.AKRRS_RecordSelect.Click += new EventHandler(this.btn_ViewTran_CheckedChanged);
        this.AKRRS_RecordSelect.Enter += new EventHandler(this.cmbInvFilter_Enter1);
        this.AKRRS_RecordSelect.KeyDown += new KeyEventHandler(this.cgv_SelectData_KeyDown);
        // 
        // AKbtn_Close
        // 
        this.AKbtn_Close.DialogResult = DialogResult.Cancel;
        this.AKbtn_Close.Image = (Image)resources.GetObject(StringResolver.sen(-1292806658));
        this.AKbtn_Close.Location = new Point(96, 6);
        this.AKbtn_Close.Name = StringResolver.sen(-1292806773);
        this.AKbtn_Close.Size = new Size(84, 24);
        this.AKbtn_Close.TabIndex = 1;
        this.AKbtn_Close.Text = StringResolver.sen(-1292659370);
        this.AKbtn_Close.Click += new EventHandler(this.btn_Close_Click);
        this.AKbtn_Close.Enter += new EventHandler(this.btn_Close_Enter);
        this.AKbtn_Close.KeyDown += new KeyEventHandler(this.btn_ViewTran_KeyDown);
        // 
        // AKbtn_Delete
        // 
        this.AKbtn_Delete.Image = (Image)resources.GetObject(StringResolver.sen(-1292807884));
        this.AKbtn_Delete.Location = new Point(348, 6);
        this.AKbtn_Delete.Name = StringResolver.sen(-1292824925);
        this.AKbtn_Delete.Size = new Size(84, 24);
        this.AKbtn_Delete.TabIndex = 4;
        this.AKbtn_Delete.Text = StringResolver.sen(-1292791678);
        this.AKbtn_Delete.Click += new EventHandler(this.btn_Delete_Click);
        // 
        // AKbtn_View
        // 
        this.AKbtn_View.Image = (Image)resources.GetObject(StringResolver.sen(-1292804468));
        this.AKbtn_View.Location = new Point(168, 6);
        this.AKbtn_View.Name = StringResolver.sen(-1292804456);
        this.AKbtn_View.Size = new Size(84, 24);
        this.AKbtn_View.TabIndex = 2;
        this.AKbtn_View.Text = StringResolver.sen(-1292791657);
        this.AKbtn_View.Click += new EventHandler(this.btn_Print_Click);
        this.AKbtn_View.Enter += new EventHandler(this.txt_SearchText_Click);
        this.AKbtn_View.KeyDown += new KeyEventHandler(this.btn_Close_KeyDown);
        // 
        // AKbtn_Prev
        // 
        this.AKbtn_Prev.Image = (Image)resources.GetObject(StringResolver.sen(-1292791655));
        this.AKbtn_Prev.Location = new Point(114, 6);
        this.AKbtn_Prev.Name = StringResolver.sen(-1292791632);
        this.AKbtn_Prev.Size = new Size(30, 23);
        this.AKbtn_Prev.TabIndex = 1;
        this.AKbtn_Prev.Click += new EventHandler(this.btn_Prev_Click);
        // 
        // AKbtn_Next
        // 
        this.AKbtn_Next.Image = (Image)resources.GetObject(StringResolver.sen(-1292791743));
        this.AKbtn_Next.Location = new Point(6, 6);
        this.AKbtn_Next.Name = StringResolver.sen(-1292791720);
        this.AKbtn_Next.Size = new Size(30, 23);
        this.AKbtn_Next.TabIndex = 0;
        this.AKbtn_Next.Click += new EventHandler(this.btn_Next_Click);
        // 
        // AKlbl_RunningText
        // 
        this.AKlbl_RunningText.AutoSizeMode = LabelAutoSizeMode.None;
        this.AKlbl_RunningText.Location = new Point(254, 12);
        this.AKlbl_RunningText.Name = StringResolver.sen(-1292659365);
        this.AKlbl_RunningText.Size = new Size(363, 13);
        this.AKlbl_RunningText.TabIndex = 14;
        this.AKlbl_RunningText.Text = StringResolver.sen(-1292815795);
        this.AKlbl_RunningText.Visible = false;
        // 
        // pnl_Grid
        // 
        this.pnl_Grid.BorderStyle = BorderStyles.NoBorder;
        this.pnl_Grid.Controls.Add(this.sstcTranSummary);
        this.pnl_Grid.Controls.Add(this.AKPC_MaintainPanel);
        this.pnl_Grid.Dock = DockStyle.Fill;
        this.pnl_Grid.Location = new Point(0, 68);
        this.pnl_Grid.Name = StringResolver.sen(-1292791703);
        this.pnl_Grid.Size = new Size(763, 405);
        this.pnl_Grid.TabIndex = 1;
        // 
        // pnl_Main
        // 
        this.pnl_Main.BorderStyle = BorderStyles.NoBorder;
        this.pnl_Main.Controls.Add(this.pnl_Grid);
        this.pnl_Main.Controls.Add(this.pnl_Search);
        this.pnl_Main.Dock = DockStyle.Fill;
        this.pnl_Main.Location = new Point(0, 0);
        this.pnl_Main.Name = StringResolver.sen(-1292791803);
        this.pnl_Main.Size = new Size(763, 473);
        this.pnl_Main.TabIndex = 0;
        // 
        // RecordPickerForm2
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.AKbtn_Close;
        this.ClientSize = new Size(763, 473);
        this.Controls.Add(this.pnl_Main);
        this.Icon = (Icon)resources.GetObject(StringResolver.sen(-1292825111));
        this.KeyPreview = true;
        this.Name = StringResolver.sen(-1292707248);
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResolver.sen(-1292707756);
        this.FormClosing += new FormClosingEventHandler(this.cmbInvFilter_SelectedIndexChanged);
        this.Load += new EventHandler(this.DisplayData);
        this.Shown += new EventHandler(this.cgv_SelectData_Load);
        this.KeyDown += new KeyEventHandler(this.RecordPickerForm2_KeyDown);
        this.Resize += new EventHandler(this.OnSizeChanged);
        ((ISupportInitialize)(this.pnl_Search)).EndInit();
        this.pnl_Search.ResumeLayout(false);
        ((ISupportInitialize)(this.AKcmb_InvFilter.Properties)).EndInit();
        ((ISupportInitialize)(this.AKtxt_SearchText.Properties)).EndInit();
        ((ISupportInitialize)(this.sstcTranSummary)).EndInit();
        ((ISupportInitialize)(this.AKstt)).EndInit();
        ((ISupportInitialize)(this.AKPC_MaintainPanel)).EndInit();
        this.AKPC_MaintainPanel.ResumeLayout(false);
        this.pnl_SelectButtons.ResumeLayout(false);
        ((ISupportInitialize)(this.pnl_Grid)).EndInit();
        this.pnl_Grid.ResumeLayout(false);
        ((ISupportInitialize)(this.pnl_Main)).EndInit();
        this.pnl_Main.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion
}
