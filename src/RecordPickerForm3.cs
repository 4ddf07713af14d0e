using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// Grid window over one table, shown paged and searchable. ShowAsPicker() opens it as a modal
/// dialog; the chosen record's key can then be read with GetSelectedValue().
/// </summary>
public sealed class RecordPickerForm3 : XtraForm
{
    private DataAccess countQuery;
    private DataAccess pageQuery;

    private Int64 totalPages;
    private Int64 currentPage;
    private Boolean isLoaded;

    string selectedValue = string.Empty;
    int dialogResultCode = -1;
    public string currentUser = string.Empty;

    private bool isSelectMode;
    AccessChecker accessChecker;
    PriceCalculator priceCalculator;
    GridHelper gridHelper;

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SimpleButton btnEdit;
    private DevExpress.XtraEditors.PanelControl panel1;
    private DevExpress.XtraEditors.ComboBoxEdit cboSearchItem;
    private System.Windows.Forms.Label lblDes;
    private DevExpress.XtraEditors.SimpleButton btnSearch;
    private DevExpress.XtraEditors.SimpleButton btnClear;
    private System.Windows.Forms.Label lblAll;
    private DevExpress.XtraEditors.TextEdit txtSearch;
    private System.Windows.Forms.Label lbSearch;
    private System.Windows.Forms.Label lblPage;
    private DevExpress.XtraGrid.GridControl grdMain;
    private DevExpress.XtraGrid.Views.Grid.GridView dgvList;
    private DevExpress.XtraEditors.PanelControl panel2;
    private System.Windows.Forms.Panel panel3;
    private DevExpress.XtraEditors.SimpleButton btnSelect;
    private DevExpress.XtraEditors.SimpleButton btnClose;
    private DevExpress.XtraEditors.SimpleButton btnDel;
    private DevExpress.XtraEditors.SimpleButton bntAdd;
    private DevExpress.XtraEditors.SimpleButton btnNext;
    private DevExpress.XtraEditors.SimpleButton btnBack;
    private DevExpress.XtraEditors.PanelControl panel4;
    private DevExpress.XtraEditors.PanelControl panel6;
    private DevExpress.XtraEditors.CheckButton btnSortAsc;
    private DevExpress.XtraEditors.CheckButton btnSortDesc;
    private DevExpress.XtraEditors.LabelControl lblKeyShortcut;
    private DevExpress.XtraEditors.SimpleButton btnReload;

    public RecordPickerForm3()
    {
        InitializeComponent();
        isLoaded = false;
        selectedValue = string.Empty;
        dialogResultCode = -1;
        btnSelect.Visible = false;
        isSelectMode = false;
        accessChecker = new AccessChecker();
        priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }

    /// <summary>
    /// Setting btnSortAsc.Checked raises its CheckedChanged handler. isLoaded is already true at
    /// that point, so that handler reloads the page too.
    /// </summary>
    private void RecordPickerForm3_Load(Object sender, EventArgs e)
    {
        InitGrid();
        isLoaded = true;
        btnSortAsc.Checked = true;
        // In Doctor access mode the add, edit and delete buttons are hidden. The right-click menu
        // is withheld in that mode as well.
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Doctor)
        {
            btnEdit.Visible = false;
            bntAdd.Visible = false;
            btnDel.Visible = false;
        }
        else
        {
            btnEdit.Visible = !isSelectMode;
            bntAdd.Visible = true;
            btnDel.Visible = !isSelectMode;
        }

        ReloadPage();
        DataHelper.StyleControl(panel2);
        DataHelper.StyleControl(bntAdd);
        DataHelper.StyleControl(btnEdit);
        DataHelper.StyleControl(btnDel);
        DataHelper.StyleControl(btnReload);
        DataHelper.StyleControl(btnClose);
        DataHelper.StyleControl(btnBack);
        DataHelper.StyleControl(btnNext);
        DataHelper.StyleControl(btnSelect);
    }

    public void SetSelectedValue(string value)
    {
        selectedValue = value;
    }

    public string GetSelectedValue()
    {
        return selectedValue;
    }

    /// <summary>
    /// Maps the combo box text to the column used for ORDER BY. Any text not listed falls back to
    /// the first column.
    /// </summary>
    string GetSortColumn(string searchItem)
    {
        string column = string.Empty;

        if (searchItem == StringResolver.sen(-1292819468))
        {
            column = StringResolver.sen(-1292883430);
        }
        else if (searchItem == StringResolver.sen(-1292717711))
        {
            column = StringResolver.sen(-1292717809);
        }
        else
        {
            column = StringResolver.sen(-1292819468);
        }

        return column;
    }

    void InitGrid()
    {
        gridHelper = new GridHelper(this);
        //hook up events
        gridHelper.jjn(true, true);
        gridHelper.jjn(true, true, true, false, false);
        gridHelper.jjn(new GridHelper.RefreshHandler(OnGridMenuCommand));

        DataHelper.AddGridColumn(dgvList, StringResolver.sen(-1292819468), StringResolver.sen(-1292883430), StringResolver.sen(-1292883430), 150, false, string.Empty, true, 0);
        DataHelper.AddGridColumn(dgvList, StringResolver.sen(-1292717711), StringResolver.sen(-1292717809), StringResolver.sen(-1292717809), 300, false, string.Empty, true, 1);

        cboSearchItem.Properties.Items.Add(StringResolver.sen(-1292819468));
        cboSearchItem.Properties.Items.Add(StringResolver.sen(-1292717711));
        cboSearchItem.EditValue = StringResolver.sen(-1292819468);
    }

    /// <summary>
    /// Right-click on the grid opens the helper's own menu. It does not appear in picker mode or in
    /// Doctor mode.
    /// </summary>
    void dgvList_MouseUp(Object sender, MouseEventArgs e)
    {
        if (isSelectMode)
        {
            return;
        }

        if (AppSettings.CurrentAccessMode != AppSettings.AccessMode.Doctor)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                //show the context menu
                gridHelper.jjn(grdMain, e.Location, System.Windows.Forms.Control.MousePosition);
            }
        }

    }

    /// <summary>
    /// Maps the helper menu's command text onto the same handlers as the Add, Edit and Delete
    /// buttons.
    /// </summary>
    void OnGridMenuCommand(Object sender, Object e)
    {
        string command = e.ToString();

        if (command.Equals(StringResolver.sen(-1292807187)))
        {
            bntAdd_Click(null, null);
        }
        else if (command.Equals(StringResolver.sen(-1292807181)))
        {
            btnEdit_Click(null, null);
        }
        else if (command.Equals(StringResolver.sen(-1292807290)))
        {
            btnDel_Click(null, null);
        }
    }

    /// <summary>
    /// Rebuilds the current page from two queries: a row count that sizes the pager, then one page
    /// of rows. Both queries get the same search parameters, so the count and the rows always match
    /// the same filter.
    /// </summary>
    public void ReloadPage()
    {
        // Designer-wired events (sort buttons, combo box) can fire before Load has built the grid
        // columns. This guard ignores those calls until Load has finished the setup.
        if (isLoaded == false)
        {
            return;
        }

        string pageSql = string.Empty;

        Int64 rowCount = 0, pageCount = 0;
        string countSql = string.Empty;
        DataTable table;
        int selectedRow;

        string tableName = StringResolver.sen(-1292882979);

        rowCount = 0;
        pageCount = 0;

        //load count rows
        countQuery = new DataAccess(AppContext.CurrentUser);
        pageQuery = new DataAccess(AppContext.CurrentUser);

        //gen command
        pageSql = StringResolver.sen(-1292719335);

        //---------------------------------------------------------------
        countSql = StringResolver.sen(-1292719914);

        pageSql = pageSql + StringResolver.sen(-1292719977);
        countSql = countSql + StringResolver.sen(-1292719977);

        countQuery.SetQuery(countSql);
        countQuery.AddParameter(StringResolver.sen(-1292632825), StringResolver.sen(-1292790289) + txtSearch.Text + StringResolver.sen(-1292790289));
        countQuery.AddParameter(StringResolver.sen(-1292720056), StringResolver.sen(-1292790289) + txtSearch.Text + StringResolver.sen(-1292790289));

        table = null;
        // A positive return ends the refresh here. The grid, labels and pager buttons then keep
        // their previous state.
        if (countQuery.Fill(tableName, ref table, true) > 0)
        {
            return;
        }

        //assign value to label
        if (table.Rows.Count > 0)
        {
            rowCount = Convert.ToInt64(table.Rows[0][StringResolver.sen(-1292790349)]);
        }

        countQuery = null;
        //end gen command --------------------------------------

        //จำนวนหน้าทั้งหมด --------------------------------------
        if (rowCount % AppSettings.PageSize == 0)
        {
            pageCount = rowCount / AppSettings.PageSize;
        }
        else
        {
            pageCount = rowCount / AppSettings.PageSize + 1;
        }

        totalPages = pageCount;

        //กรณีที่ variance หน้าที่เรียกดู และ มาจาก Delete
        if (currentPage + 1 > pageCount)
        {
            currentPage = 0;
        }


        // Zero or one page disables both arrows. Otherwise only the arrow that would leave the
        // range is disabled, so Back/Next can never move currentPage below 0 or past totalPages -
        // 1.
        if ((pageCount == 1) || pageCount == 0)
        {
            btnBack.Enabled = false;
            btnNext.Enabled = false;
        }
        else if ((currentPage + 1) == 1)
        {
            btnBack.Enabled = false;
            btnNext.Enabled = true;
        }
        else if ((currentPage + 1) == totalPages)
        {
            btnBack.Enabled = true;
            btnNext.Enabled = false;
        }
        else
        {
            btnBack.Enabled = true;
            btnNext.Enabled = true;
        }

        if (pageCount == 0)
        {
            lblPage.Text = StringResolver.sen(-1292815795);
        }
        else
        {
            lblPage.Text = StringResolver.sen(-1292790457) + (currentPage + 1).ToString() + StringResolver.sen(-1292790454) + pageCount.ToString();
        }

        //จำนวนรายการทั้งหมด
        if (rowCount > 0)
        {
            lblAll.Text = StringResolver.sen(-1292790448) + rowCount.ToString() + StringResolver.sen(-1292822648);
        }
        else
        {
            lblAll.Text = StringResolver.sen(-1292790401);
        }

        //---------------------------------------------------------------
        if (btnSortAsc.Checked)
        {
            pageSql = pageSql + StringResolver.sen(-1292790504) + GetSortColumn(cboSearchItem.Text) + StringResolver.sen(-1292790487);
        }
        else
        {
            pageSql = pageSql + StringResolver.sen(-1292790504) + GetSortColumn(cboSearchItem.Text) + StringResolver.sen(-1292790467);
        }
        // The offset is currentPage times the page size: the third page (index 2) at 10 per page
        // skips 20 rows.
        pageSql = pageSql + StringResolver.sen(-1292791090) + AppSettings.PageSize.ToString() + StringResolver.sen(-1292791085) + (currentPage * AppSettings.PageSize).ToString() + StringResolver.sen(-1292827653);

        pageQuery.SetQuery(pageSql);
        pageQuery.AddParameter(StringResolver.sen(-1292632825), StringResolver.sen(-1292790289) + txtSearch.Text + StringResolver.sen(-1292790289));
        pageQuery.AddParameter(StringResolver.sen(-1292720056), StringResolver.sen(-1292790289) + txtSearch.Text + StringResolver.sen(-1292790289));

        table = null;
        if (pageQuery.Fill(tableName, ref table, true) > 0)
        {
            return;
        }

        //-----------------------------------------------------------------
        selectedRow = -1;
        // No selected row (e.g. empty grid) throws here and leaves selectedRow at -1. The new page
        // then opens with nothing selected.
        try
        {
            selectedRow = dgvList.GetSelectedRows()[0];
        }
        catch (Exception)
        {
        }

        dgvList.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
        dgvList.OptionsSelection.MultiSelect = true;

        // The row handle from the old page is reapplied to the new data, so after paging the same
        // position is selected, not the same record.
        grdMain.DataSource = table;
        dgvList.ClearSelection();
        dgvList.SelectRow(selectedRow);
        dgvList.FocusedRowHandle = selectedRow;

        pageQuery = null;
    }

    /// <summary>
    /// Picker mode hides edit, delete and reload, and turns on Enter and double-click selection. It
    /// returns 1 when a row was chosen, 2 when Close was pressed, and -1 if the window closed any
    /// other way.
    /// </summary>
    public int ShowAsPicker()
    {
        //set on select mode
        isSelectMode = true;
        btnSelect.Visible = true;
        btnEdit.Visible = false;
        btnDel.Visible = false;
        lblKeyShortcut.Visible = true;
        btnReload.Visible = false;

        this.ShowDialog();

        return dialogResultCode;
    }

    private void RecordPickerForm3_Resize(Object sender, EventArgs e)
    {
        try
        {
            // Leaves a 120-pixel strip to the right of the search box, then lines up Clear and
            // Search after it with 5-pixel gaps. Errors during early layout are ignored.
            txtSearch.Width = this.Width - txtSearch.Left - 120;
            btnClear.Left = txtSearch.Left + txtSearch.Width + 5;
            btnSearch.Left = btnClear.Left + btnClear.Width + 5;
        }
        catch (Exception)
        {
        }
    }

    private void OnReloadClick(Object sender, EventArgs e)
    {
        ReloadPage();
    }

    private void btnBack_Click(Object sender, EventArgs e)
    {
        currentPage--;
        ReloadPage();
    }

    private void btnNext_Click(Object sender, EventArgs e)
    {
        currentPage++;
        ReloadPage();
    }

    private void btnClose_Click(Object sender, EventArgs e)
    {
        // 2 marks an explicit close, and the stale selection is cleared so the caller reads an
        // empty value.
        dialogResultCode = 2;
        selectedValue = string.Empty;

        this.Close();
    }

    void btnClear_Click(object sender, EventArgs e)
    {
        txtSearch.Text = string.Empty;
        ReloadPage();
    }

    private void btnSearch_Click(object sender, EventArgs e)
    {
        ReloadPage();
    }

    private void cboSearchItem_SelectedIndexChanged(object sender, EventArgs e)
    {
        ReloadPage();
    }

    private void bntAdd_Click(object sender, EventArgs e)
    {
        SimpleEditForm frmInfo = new SimpleEditForm();
        frmInfo.auditNote = currentUser;
        frmInfo.ShowDialog();
    }

    private void btnEdit_Click(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string recordId = string.Empty;

        // Throws when no row is selected or the key cell is null. Both cases end in the same
        // message, and no editor opens.
        try
        {
            rowHandle = dgvList.GetSelectedRows()[0];
            recordId = dgvList.GetRowCellValue(rowHandle, StringResolver.sen(-1292883430)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        SimpleEditForm frmInfo = new SimpleEditForm(recordId);
        frmInfo.auditNote = currentUser;
        frmInfo.ShowDialog();
    }

    //สำหรับปุ่ม 'ลบ'
    private void btnDel_Click(object sender, EventArgs e)
    {
        string recordId = string.Empty;
        int deletedCount = 0;

        //1.check select
        if (dgvList.GetSelectedRows().Length == 0)
        {
            MessageBox.Show(StringResolver.sen(-1292632852), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        if (MessageBox.Show(string.Format(StringResolver.sen(-1292720036), recordId), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            return;
        }

        foreach (int rowHandle in dgvList.GetSelectedRows())
        {
            deletedCount++;
            recordId = dgvList.GetRowCellValue(rowHandle, StringResolver.sen(-1292883430)).ToString();
            DeleteRecord(recordId);
        }

        // deletedCount is only ever zero if no rows were selected, which the first check has
        // already ruled out.
        if (deletedCount == 0)
        {
            MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        ReloadPage();
    }

    /// <summary>
    /// Deletes one record by its key column. An audit entry is written only when the delete call
    /// returns 0. A DataAccessException is shown to the user and not rethrown.
    /// </summary>
    private void DeleteRecord(string recordId)
    {
        string message = string.Empty;
        try
        {
            DataAccess access = new DataAccess(AppContext.CurrentUser);

            access.BeginCommand(DataAccess.CommandKind.Delete, StringResolver.sen(-1292882979));
            access.AddWhere(StringResolver.sen(-1292883430), StringResolver.sen(-1292828373), recordId, string.Empty);
            if (access.ExecuteCommand() == 0)
            {
                AuditLog.Write(AuditLog.TelemetryEvent.Customer, recordId, StringResolver.sen(-1292720110),
                    AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, currentUser);
            }
        }
        catch (DataAccessException ex)
        {
            message = string.Format(StringResolver.sen(-1292672866), ex.akvz(), ex.Message);
            DialogLauncher.ShowMessageDialog(StringResolver.sen(-1292672838), message);
        }
    }

    /// <summary>
    /// The two sort buttons behave as a pair: changing one sets the other to the opposite state.
    /// That raises the other handler too, so one click can reload the page more than once.
    /// </summary>
    private void btnSortAsc_CheckedChanged(object sender, EventArgs e)
    {
        if (btnSortAsc.Checked == true)
        {
            btnSortDesc.Checked = false;
        }
        else
        {
            btnSortDesc.Checked = true;
        }

        ReloadPage();
    }

    private void btnSortDesc_CheckedChanged(object sender, EventArgs e)
    {
        if (btnSortDesc.Checked == true)
        {
            btnSortAsc.Checked = false;
        }
        else
        {
            btnSortAsc.Checked = true;
        }

        ReloadPage();
    }

    private void btnSelect_Click(object sender, EventArgs e)
    {
        int rowHandle = -1;
        string recordId = string.Empty;

        // Same guard as Edit: without a selected row with a key, nothing is returned and the
        // window stays open.
        try
        {
            rowHandle = dgvList.GetSelectedRows()[0];
            recordId = dgvList.GetRowCellValue(rowHandle, StringResolver.sen(-1292883430)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        //1.export for select mode
        dialogResultCode = 1;
        selectedValue = recordId;

        this.Close();
    }


    private void txtSearch_KeyDown(object sender, KeyEventArgs e)
    {
        //check key enter
        if (e.KeyCode == Keys.Enter)
        {
            ReloadPage();
        }

        DataHelper.MoveFocus(e.KeyCode, txtSearch, grdMain);

    }

    /// <summary>
    /// In picker mode Enter selects the focused row and skips the Ctrl-key focus handling below.
    /// </summary>
    private void grdMain_KeyDown(object sender, KeyEventArgs e)
    {
        if (isSelectMode)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnSelect_Click(null, null);
                return;
            }
        }

        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, cboSearchItem, bntAdd);
        }
    }

    private void grdMain_Enter(object sender, EventArgs e)
    {
        lblKeyShortcut.Text = Messages.vay;
    }

    private void txtSearch_Enter(object sender, EventArgs e)
    {
        lblKeyShortcut.Text = Messages.vaw;
    }

    private void cboSearchItem_Enter(object sender, EventArgs e)
    {
        lblKeyShortcut.Text = Messages.vax;
    }

    private void cboSearchItem_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, txtSearch, grdMain);
        }
    }

    private void btnSelect_Enter(object sender, EventArgs e)
    {
        lblKeyShortcut.Text = Messages.vax;
    }

    private void btnClose_Enter(object sender, EventArgs e)
    {
        lblKeyShortcut.Text = Messages.vax;
    }

    private void btnSelect_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, grdMain, btnClose);
        }
    }

    private void btnClose_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, btnSelect, txtSearch);
        }
    }

    private void bntAdd_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            DataHelper.MoveFocus(e.KeyCode, grdMain, btnSelect);
        }
    }


    private void bntAdd_Enter(object sender, EventArgs e)
    {
        lblKeyShortcut.Text = Messages.vax;
    }

    private void dgvList_DoubleClick(object sender, EventArgs e)
    {
        if (isSelectMode)
        {
            btnSelect_Click(null, null);
            return;
        }

    }

    private void btnReload_Click(object sender, EventArgs e)
    {
        
    }

    private void RecordPickerForm3_KeyDown(object sender, KeyEventArgs e)
    {
        bool handled = true;
        Navigate(e.KeyCode, e.Control, ref handled);

        if (handled == false)
        {
            e.Handled = handled;
        }
    }

    /// <summary>
    /// Form-wide keys, received through KeyPreview: F9 add, F11 edit, F12 delete (each only while
    /// its button is shown and enabled), F5 search box, F6 grid, Ctrl+End close.
    /// </summary>
    private void Navigate(Keys key, bool control, ref bool handled)
    {
        handled = true;
        switch (key)
        {
            case Keys.F9:
                if (bntAdd.Visible && bntAdd.Enabled == true)
                {
                    bntAdd_Click(null, null);
                }
                break;
            case Keys.F11:
                if (btnEdit.Visible && btnEdit.Enabled == true)
                {
                    btnEdit_Click(null, null);
                }
                break;
            case Keys.F12:
                if (btnDel.Visible && btnDel.Enabled == true)
                {
                    btnDel_Click(null, null);
                }
                break;
            case Keys.F5:
                txtSearch.Focus();
                break;
            case Keys.F6:
                grdMain.Focus();
                int rowIndex = dgvList.GetFocusedDataSourceRowIndex();
                dgvList.SelectRow(rowIndex);
                dgvList.FocusedRowHandle = rowIndex;
                break;
            case Keys.End:
                if (control)
                {
                    btnClose_Click(null, null);
                }
                break;
        }

    }

    /// <summary>
    /// The helper is given a text while the window is shown and an empty string on closing, so it
    /// never keeps this window's text after it closes.
    /// </summary>
    private void RecordPickerForm3_Shown(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vbb);
    }

    //Form Closing
    private void RecordPickerForm3_FormClosing(object sender, FormClosingEventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    /// <summary>
    /// The grid's built-in popup menu is always suppressed, so only the helper's menu from MouseUp
    /// can show.
    /// </summary>
    private void dgvList_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(RecordPickerForm3));
        btnEdit = new DevExpress.XtraEditors.SimpleButton();
        panel1 = new DevExpress.XtraEditors.PanelControl();
        btnSortDesc = new DevExpress.XtraEditors.CheckButton();
        btnSortAsc = new DevExpress.XtraEditors.CheckButton();
        cboSearchItem = new DevExpress.XtraEditors.ComboBoxEdit();
        lblDes = new System.Windows.Forms.Label();
        btnSearch = new DevExpress.XtraEditors.SimpleButton();
        btnClear = new DevExpress.XtraEditors.SimpleButton();
        lblAll = new System.Windows.Forms.Label();
        txtSearch = new DevExpress.XtraEditors.TextEdit();
        lbSearch = new System.Windows.Forms.Label();
        lblPage = new System.Windows.Forms.Label();
        grdMain = new DevExpress.XtraGrid.GridControl();
        dgvList = new DevExpress.XtraGrid.Views.Grid.GridView();
        panel2 = new DevExpress.XtraEditors.PanelControl();
        btnReload = new DevExpress.XtraEditors.SimpleButton();
        panel3 = new System.Windows.Forms.Panel();
        btnSelect = new DevExpress.XtraEditors.SimpleButton();
        btnClose = new DevExpress.XtraEditors.SimpleButton();
        btnDel = new DevExpress.XtraEditors.SimpleButton();
        bntAdd = new DevExpress.XtraEditors.SimpleButton();
        btnNext = new DevExpress.XtraEditors.SimpleButton();
        btnBack = new DevExpress.XtraEditors.SimpleButton();
        lblKeyShortcut = new DevExpress.XtraEditors.LabelControl();
        panel4 = new DevExpress.XtraEditors.PanelControl();
        panel6 = new DevExpress.XtraEditors.PanelControl();
        ((System.ComponentModel.ISupportInitialize)(panel1)).BeginInit();
        panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(cboSearchItem.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(txtSearch.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(grdMain)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(dgvList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(panel2)).BeginInit();
        panel2.SuspendLayout();
        panel3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panel4)).BeginInit();
        panel4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(panel6)).BeginInit();
        panel6.SuspendLayout();
        SuspendLayout();
        // 
        // btnEdit
        // 
        btnEdit.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292804386))));
        btnEdit.Location = new System.Drawing.Point(258, 6);
        btnEdit.Name = StringResolver.sen(-1292804374);
        btnEdit.Size = new System.Drawing.Size(84, 24);
        btnEdit.TabIndex = 3;
        btnEdit.Text = StringResolver.sen(-1292791155);
        btnEdit.Click += new EventHandler(btnEdit_Click);
        // 
        // panel1
        // 
        panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panel1.Controls.Add(btnSortDesc);
        panel1.Controls.Add(btnSortAsc);
        panel1.Controls.Add(cboSearchItem);
        panel1.Controls.Add(lblDes);
        panel1.Controls.Add(btnSearch);
        panel1.Controls.Add(btnClear);
        panel1.Controls.Add(lblAll);
        panel1.Controls.Add(txtSearch);
        panel1.Controls.Add(lbSearch);
        panel1.Dock = DockStyle.Top;
        panel1.Location = new System.Drawing.Point(0, 0);
        panel1.Name = StringResolver.sen(-1292816659);
        panel1.Size = new System.Drawing.Size(766, 68);
        panel1.TabIndex = 0;
        // 
        // btnSortDesc
        // 
        btnSortDesc.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791278))));
        btnSortDesc.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        btnSortDesc.Location = new System.Drawing.Point(295, 36);
        btnSortDesc.Name = StringResolver.sen(-1292791251);
        btnSortDesc.Size = new System.Drawing.Size(27, 25);
        btnSortDesc.TabIndex = 5;
        btnSortDesc.CheckedChanged += new EventHandler(btnSortDesc_CheckedChanged);
        // 
        // btnSortAsc
        // 
        btnSortAsc.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791238))));
        btnSortAsc.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        btnSortAsc.Location = new System.Drawing.Point(268, 36);
        btnSortAsc.Name = StringResolver.sen(-1292790828);
        btnSortAsc.Size = new System.Drawing.Size(27, 25);
        btnSortAsc.TabIndex = 4;
        btnSortAsc.CheckedChanged += new EventHandler(btnSortAsc_CheckedChanged);
        // 
        // cboSearchItem
        // 
        cboSearchItem.Location = new System.Drawing.Point(114, 38);
        cboSearchItem.Name = StringResolver.sen(-1292790812);
        cboSearchItem.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        cboSearchItem.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        cboSearchItem.Size = new System.Drawing.Size(150, 20);
        cboSearchItem.TabIndex = 3;
        cboSearchItem.SelectedIndexChanged += new EventHandler(cboSearchItem_SelectedIndexChanged);
        cboSearchItem.Enter += new EventHandler(cboSearchItem_Enter);
        cboSearchItem.KeyDown += new KeyEventHandler(cboSearchItem_KeyDown);
        // 
        // lblDes
        // 
        lblDes.Location = new System.Drawing.Point(12, 38);
        lblDes.Name = StringResolver.sen(-1292799915);
        lblDes.Size = new System.Drawing.Size(96, 18);
        lblDes.TabIndex = 11;
        lblDes.Text = StringResolver.sen(-1292790808);
        lblDes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // btnSearch
        // 
        btnSearch.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292790910))));
        btnSearch.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        btnSearch.Location = new System.Drawing.Point(693, 10);
        btnSearch.Name = StringResolver.sen(-1292790883);
        btnSearch.Size = new System.Drawing.Size(42, 24);
        btnSearch.TabIndex = 2;
        // The field names are crossed: this button has the clear button's name, image and place (right) in
        // every list form, and clears; btnClear, at the left, searches.
        btnSearch.Click += new EventHandler(btnClear_Click);
        // 
        // btnClear
        // 
        btnClear.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292790870))));
        btnClear.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        btnClear.Location = new System.Drawing.Point(648, 10);
        btnClear.Name = StringResolver.sen(-1292790970);
        btnClear.Size = new System.Drawing.Size(42, 24);
        btnClear.TabIndex = 1;
        btnClear.Click += new EventHandler(OnReloadClick);
        // 
        // lblAll
        // 
        lblAll.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        lblAll.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        lblAll.Location = new System.Drawing.Point(424, 43);
        lblAll.Name = StringResolver.sen(-1292790968);
        lblAll.Size = new System.Drawing.Size(324, 18);
        lblAll.TabIndex = 8;
        lblAll.Text = StringResolver.sen(-1292790401);
        lblAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // txtSearch
        // 
        txtSearch.Location = new System.Drawing.Point(114, 12);
        txtSearch.Name = StringResolver.sen(-1292790948);
        txtSearch.Size = new System.Drawing.Size(530, 20);
        txtSearch.TabIndex = 0;
        txtSearch.Enter += new EventHandler(txtSearch_Enter);
        txtSearch.KeyDown += new KeyEventHandler(txtSearch_KeyDown);
        // 
        // lbSearch
        // 
        lbSearch.Location = new System.Drawing.Point(12, 12);
        lbSearch.Name = StringResolver.sen(-1292809344);
        lbSearch.Size = new System.Drawing.Size(96, 18);
        lbSearch.TabIndex = 0;
        lbSearch.Text = StringResolver.sen(-1292790931);
        lbSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblPage
        // 
        lblPage.Location = new System.Drawing.Point(39, 10);
        lblPage.Name = StringResolver.sen(-1292790920);
        lblPage.Size = new System.Drawing.Size(72, 18);
        lblPage.TabIndex = 11;
        lblPage.Text = StringResolver.sen(-1292791032);
        lblPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // grdMain
        // 
        grdMain.Dock = DockStyle.Fill;
        grdMain.Location = new System.Drawing.Point(0, 0);
        grdMain.MainView = dgvList;
        grdMain.Name = StringResolver.sen(-1292807545);
        grdMain.Size = new System.Drawing.Size(766, 369);
        grdMain.TabIndex = 0;
        grdMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { dgvList });
        grdMain.DoubleClick += new EventHandler(dgvList_DoubleClick);
        grdMain.Enter += new EventHandler(grdMain_Enter);
        grdMain.KeyDown += new KeyEventHandler(grdMain_KeyDown);
        // 
        // dgvList
        // 
        dgvList.GridControl = grdMain;
        dgvList.Name = StringResolver.sen(-1292807544);
        dgvList.OptionsView.ColumnAutoWidth = false;
        dgvList.OptionsView.ShowGroupPanel = false;
        dgvList.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(dgvList_PopupMenuShowing);
        dgvList.MouseUp += new MouseEventHandler(dgvList_MouseUp);
        // 
        // panel2
        // 
        panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panel2.Controls.Add(btnReload);
        panel2.Controls.Add(lblPage);
        panel2.Controls.Add(btnEdit);
        panel2.Controls.Add(panel3);
        panel2.Controls.Add(btnDel);
        panel2.Controls.Add(bntAdd);
        panel2.Controls.Add(btnNext);
        panel2.Controls.Add(btnBack);
        panel2.Controls.Add(lblKeyShortcut);
        panel2.Dock = DockStyle.Bottom;
        panel2.Location = new System.Drawing.Point(0, 369);
        panel2.Name = StringResolver.sen(-1292806814);
        panel2.Size = new System.Drawing.Size(766, 36);
        panel2.TabIndex = 1;
        // 
        // btnReload
        // 
        btnReload.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292720086))));
        btnReload.Location = new System.Drawing.Point(437, 6);
        btnReload.Name = StringResolver.sen(-1292714555);
        btnReload.Size = new System.Drawing.Size(84, 24);
        btnReload.TabIndex = 15;
        btnReload.Text = StringResolver.sen(-1292818044);
        btnReload.Visible = false;
        btnReload.Click += new EventHandler(btnReload_Click);
        // 
        // panel3
        // 
        panel3.Controls.Add(btnSelect);
        panel3.Controls.Add(btnClose);
        panel3.Dock = DockStyle.Right;
        panel3.Location = new System.Drawing.Point(580, 0);
        panel3.Name = StringResolver.sen(-1292797280);
        panel3.Size = new System.Drawing.Size(186, 36);
        panel3.TabIndex = 5;
        // 
        // btnSelect
        // 
        btnSelect.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791598))));
        btnSelect.Location = new System.Drawing.Point(6, 6);
        btnSelect.Name = StringResolver.sen(-1292791569);
        btnSelect.Size = new System.Drawing.Size(84, 24);
        btnSelect.TabIndex = 0;
        btnSelect.Text = StringResolver.sen(-1292659387);
        btnSelect.Click += new EventHandler(btnSelect_Click);
        btnSelect.Enter += new EventHandler(btnSelect_Enter);
        btnSelect.KeyDown += new KeyEventHandler(btnSelect_KeyDown);
        // 
        // btnClose
        // 
        btnClose.DialogResult = DialogResult.Cancel;
        btnClose.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292806658))));
        btnClose.Location = new System.Drawing.Point(96, 6);
        btnClose.Name = StringResolver.sen(-1292806773);
        btnClose.Size = new System.Drawing.Size(84, 24);
        btnClose.TabIndex = 1;
        btnClose.Text = StringResolver.sen(-1292659370);
        btnClose.Click += new EventHandler(btnClose_Click);
        btnClose.Enter += new EventHandler(btnClose_Enter);
        btnClose.KeyDown += new KeyEventHandler(btnClose_KeyDown);
        // 
        // btnDel
        // 
        btnDel.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292807884))));
        btnDel.Location = new System.Drawing.Point(348, 6);
        btnDel.Name = StringResolver.sen(-1292824925);
        btnDel.Size = new System.Drawing.Size(84, 24);
        btnDel.TabIndex = 4;
        btnDel.Text = StringResolver.sen(-1292791678);
        btnDel.Click += new EventHandler(btnDel_Click);
        // 
        // bntAdd
        // 
        bntAdd.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292804468))));
        bntAdd.Location = new System.Drawing.Point(168, 6);
        bntAdd.Name = StringResolver.sen(-1292804456);
        bntAdd.Size = new System.Drawing.Size(84, 24);
        bntAdd.TabIndex = 2;
        bntAdd.Text = StringResolver.sen(-1292791657);
        bntAdd.Click += new EventHandler(bntAdd_Click);
        bntAdd.Enter += new EventHandler(bntAdd_Enter);
        bntAdd.KeyDown += new KeyEventHandler(bntAdd_KeyDown);
        // 
        // btnNext
        // 
        btnNext.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791655))));
        btnNext.Location = new System.Drawing.Point(114, 6);
        btnNext.Name = StringResolver.sen(-1292791632);
        btnNext.Size = new System.Drawing.Size(30, 23);
        btnNext.TabIndex = 1;
        btnNext.Click += new EventHandler(btnNext_Click);
        // 
        // btnBack
        // 
        btnBack.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791743))));
        btnBack.Location = new System.Drawing.Point(6, 6);
        btnBack.Name = StringResolver.sen(-1292791720);
        btnBack.Size = new System.Drawing.Size(30, 23);
        btnBack.TabIndex = 0;
        btnBack.Click += new EventHandler(btnBack_Click);
        // 
        // lblKeyShortcut
        // 
        lblKeyShortcut.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        lblKeyShortcut.Location = new System.Drawing.Point(254, 12);
        lblKeyShortcut.Name = StringResolver.sen(-1292659365);
        lblKeyShortcut.Size = new System.Drawing.Size(363, 13);
        lblKeyShortcut.TabIndex = 14;
        lblKeyShortcut.Text = StringResolver.sen(-1292815795);
        lblKeyShortcut.Visible = false;
        // 
        // panel4
        // 
        panel4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panel4.Controls.Add(grdMain);
        panel4.Controls.Add(panel2);
        panel4.Dock = DockStyle.Fill;
        panel4.Location = new System.Drawing.Point(0, 68);
        panel4.Name = StringResolver.sen(-1292791703);
        panel4.Size = new System.Drawing.Size(766, 405);
        panel4.TabIndex = 1;
        // 
        // panel6
        // 
        panel6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        panel6.Controls.Add(panel4);
        panel6.Controls.Add(panel1);
        panel6.Dock = DockStyle.Fill;
        panel6.Location = new System.Drawing.Point(0, 0);
        panel6.Name = StringResolver.sen(-1292791803);
        panel6.Size = new System.Drawing.Size(766, 473);
        panel6.TabIndex = 0;
        // 
        // RecordPickerForm3
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnClose;
        ClientSize = new System.Drawing.Size(766, 473);
        Controls.Add(panel6);
        Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.sen(-1292825111))));
        KeyPreview = true;
        Name = StringResolver.sen(-1292719294);
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = StringResolver.sen(-1292719677);
        FormClosing += new FormClosingEventHandler(RecordPickerForm3_FormClosing);
        Load += new EventHandler(RecordPickerForm3_Load);
        Shown += new EventHandler(RecordPickerForm3_Shown);
        KeyDown += new KeyEventHandler(RecordPickerForm3_KeyDown);
        Resize += new EventHandler(RecordPickerForm3_Resize);
        ((System.ComponentModel.ISupportInitialize)(panel1)).EndInit();
        panel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(cboSearchItem.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(txtSearch.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(grdMain)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(dgvList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(panel2)).EndInit();
        panel2.ResumeLayout(false);
        panel3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(panel4)).EndInit();
        panel4.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(panel6)).EndInit();
        panel6.ResumeLayout(false);
        ResumeLayout(false);
    }
}
