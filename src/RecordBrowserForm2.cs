/*
 * Shows database records in a paged, searchable grid where the user can add, edit and delete them,
 * depending on access mode and permission checks. The same form also works as a modal picker that
 * hands back a chosen code. botLookup_Load builds the grid columns and sort choices, sets the
 * button visibility, then sets isFirstTime, which gates every ReloadRecords call. ReloadRecords
 * runs a count query and a page query with the same search parameters, derives the page count,
 * updates the navigation buttons and labels, and rebinds the grid. Search, sort, paging, add and
 * delete all lead back into ReloadRecords. ShowPicker must set isLookup before the dialog loads,
 * and it returns modalResult while selectedItem holds the code.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;

using System.Data.SqlClient;

using System.Collections.Generic;
using System.Security.Cryptography;
using Ionic.Zip;

using DevExpress.BonusSkins;
using DevExpress.Skins;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

public sealed class RecordBrowserForm2 : DevExpress.XtraEditors.XtraForm
{
    #region | Default Constructor |

    /// <summary>
    /// Leaves isFirstTime false so that ReloadRecords does nothing until botLookup_Load runs. Hides
    /// btnSelect until ShowPicker shows it, and starts modalResult at -1, which ShowPicker returns
    /// when neither btnSelect nor btnClose closed the form.
    /// </summary>
    public RecordBrowserForm2()
    {
        InitializeComponent();
        isFirstTime = false;
        selectedItem = string.Empty;
        modalResult = -1;

        this.btnSelect.Visible = false;
        isLookup = false;
        accessChecker = new AccessChecker();
        priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }

    #endregion

    #region | Properties |

    /// <summary>
    /// Bound as the first parameter of both the count query and the page query in
    /// AddSearchParameters.
    /// </summary>
    private string tableName = StringResolver.sen(-1292726721);

    public void SetSelectedValue(string setTo)
    {
        selectedItem = setTo;
    }

    /// <summary>
    /// selectedItem is set to the chosen code by btnSelect_Click and cleared by btnClose_Click, so
    /// read this after ShowPicker returns.
    /// </summary>
    public string GetSelectedValue()
    {
        return selectedItem;
    }

    #endregion

    #region | Local Methods |

    /// <summary>
    /// Maps a caption from cboSortColumn to the column name placed in the ORDER fragment of
    /// ReloadRecords. There are twelve branches, one per combo item added in GridOption. Any other
    /// caption, including an empty one, falls back to the same column as the first caption, so a
    /// caption added to the combo without a branch here silently sorts by that default.
    /// </summary>
    private string GetSortColumn(string caption)
    {
        string result = string.Empty;
        if (caption == StringResolver.sen(-1292819468)) result = StringResolver.sen(-1292883430);
        else if (caption == StringResolver.sen(-1292819461)) result = StringResolver.sen(-1292793560);
        else if (caption == StringResolver.sen(-1292670942)) result = StringResolver.sen(-1292670610);
        else if (caption == StringResolver.sen(-1292670921)) result = StringResolver.sen(-1292670605);
        else if (caption == StringResolver.sen(-1292726426)) result = StringResolver.sen(-1292717655);
        else if (caption == StringResolver.sen(-1292723264)) result = StringResolver.sen(-1292723243);
        else if (caption == StringResolver.sen(-1292717658)) result = StringResolver.sen(-1292717640);
        else if (caption == StringResolver.sen(-1292806311)) result = StringResolver.sen(-1292670551);
        else if (caption == StringResolver.sen(-1292806293)) result = StringResolver.sen(-1292736445);
        else if (caption == StringResolver.sen(-1292670959)) result = StringResolver.sen(-1292670627);
        else if (caption == StringResolver.sen(-1292725119)) result = StringResolver.sen(-1292724898);
        else if (caption == StringResolver.sen(-1292807592)) result = StringResolver.sen(-1292813625);
        else result = StringResolver.sen(-1292883430);
        return result;
    }

    /// <summary>
    /// Must run before isFirstTime is set in botLookup_Load. Any ReloadRecords call triggered while
    /// the combo is filled and its EditValue set returns early, because isFirstTime is still false.
    /// </summary>
    private void GridOption()
    {
        gridOptionEditor = new GridHelper(this);
        // Limited mode gives GridHelper a different flag set from every other mode. Edit this
        // alongside the button visibility rules in botLookup_Load.
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Limited) gridOptionEditor.jjn(false, false, false, true, false);
        else
            gridOptionEditor.jjn(true, true, true, false, false);
        // Routes the right-click menu choices from GridHelper into popUpActionClicked.
        gridOptionEditor.jjn(new GridHelper.RefreshHandler(popUpActionClicked));

        // Adds sixteen columns, but only twelve of their captions are offered in cboSortColumn.
        // For each column, the first string matches the caption that GetSortColumn maps to the
        // second string.
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292819468), StringResolver.sen(-1292883430), StringResolver.sen(-1292883430), 80, false, string.Empty, true, 0);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292804601), StringResolver.sen(-1292812728), StringResolver.sen(-1292812728), 50, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292819461), StringResolver.sen(-1292793560), StringResolver.sen(-1292793560), 150, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292670942), StringResolver.sen(-1292670610), StringResolver.sen(-1292670610), 150, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292670921), StringResolver.sen(-1292670605), StringResolver.sen(-1292670605), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292726426), StringResolver.sen(-1292717655), StringResolver.sen(-1292717655), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292723264), StringResolver.sen(-1292723243), StringResolver.sen(-1292723243), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292717658), StringResolver.sen(-1292717640), StringResolver.sen(-1292717640), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292806311), StringResolver.sen(-1292670551), StringResolver.sen(-1292670551), 80, false, StringResolver.sen(-1292826732), true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292806293), StringResolver.sen(-1292736445), StringResolver.sen(-1292736445), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292670959), StringResolver.sen(-1292670627), StringResolver.sen(-1292670627), 150, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292725119), StringResolver.sen(-1292724898), StringResolver.sen(-1292724898), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292717796), StringResolver.sen(-1292717791), StringResolver.sen(-1292717791), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292717771), StringResolver.sen(-1292714301), StringResolver.sen(-1292714301), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292660096), StringResolver.sen(-1292714286), StringResolver.sen(-1292714286), 80, false, string.Empty, true, 1);
        DataHelper.AddGridColumn(kosagrid, StringResolver.sen(-1292807592), StringResolver.sen(-1292813625), StringResolver.sen(-1292813625), 150, false, string.Empty, true, 1);

        this.cboSortColumn.Properties.Items.Add(StringResolver.sen(-1292819468));
        this.cboSortColumn.Properties.Items.Add(StringResolver.sen(-1292819461));
        this.cboSortColumn.Properties.Items.Add(StringResolver.sen(-1292670942));
        this.cboSortColumn.Properties.Items.Add(StringResolver.sen(-1292670921));
        this.cboSortColumn.Properties.Items.Add(StringResolver.sen(-1292726426));
        this.cboSortColumn.Properties.Items.Add(StringResolver.sen(-1292723264));
        this.cboSortColumn.Properties.Items.Add(StringResolver.sen(-1292717658));
        this.cboSortColumn.Properties.Items.Add(StringResolver.sen(-1292806311));
        this.cboSortColumn.Properties.Items.Add(StringResolver.sen(-1292806293));
        this.cboSortColumn.Properties.Items.Add(StringResolver.sen(-1292670959));
        this.cboSortColumn.Properties.Items.Add(StringResolver.sen(-1292725119));
        this.cboSortColumn.Properties.Items.Add(StringResolver.sen(-1292807592));
        // Preselects the first caption, which is also the GetSortColumn fallback, so the first
        // load sorts by that column.
        this.cboSortColumn.EditValue = StringResolver.sen(-1292819468);
    }

    /// <summary>
    /// Both queries in ReloadRecords receive the same thirteen parameters: the table name, then
    /// twelve parameters all bound to one pattern. The pattern is the search text wrapped on both
    /// sides by the same resolved string. Because the filter is identical, the total count and the
    /// page rows always describe the same result set. An empty search box still yields a pattern
    /// made of the two wrapper strings.
    /// </summary>
    private void AddSearchParameters(DataAccess query)
    {
        object pattern = StringResolver.sen(-1292790289) + this.txtKataPencari.Text + StringResolver.sen(-1292790289);

        query.AddParameter(StringResolver.sen(-1292727336), (object)tableName);
        query.AddParameter(StringResolver.sen(-1292812732), pattern);
        query.AddParameter(StringResolver.sen(-1292790382), pattern);
        query.AddParameter(StringResolver.sen(-1292658928), pattern);
        query.AddParameter(StringResolver.sen(-1292658910), pattern);
        query.AddParameter(StringResolver.sen(-1292714182), pattern);
        query.AddParameter(StringResolver.sen(-1292714806), pattern);
        query.AddParameter(StringResolver.sen(-1292714788), pattern);
        query.AddParameter(StringResolver.sen(-1292658890), pattern);
        query.AddParameter(StringResolver.sen(-1292714769), pattern);
        query.AddParameter(StringResolver.sen(-1292658930), pattern);
        query.AddParameter(StringResolver.sen(-1292714766), pattern);
        query.AddParameter(StringResolver.sen(-1292790281), pattern);
    }

    /// <summary>
    /// Deletes the single record whose key column equals code. The audit entry, carrying code and
    /// approver, is written only when ExecuteCommand returns 0. A DataAccessException is shown in a
    /// dialog and swallowed so that btnDelete_Click can go on to the next row; other exceptions
    /// propagate to the caller.
    /// </summary>
    private void DeleteRecord(string code, string approver)
    {
        string message = string.Empty;
        try
        {
            DataAccess query = new DataAccess(AppContext.CurrentUser);
            query.BeginCommand(DataAccess.CommandKind.Delete, StringResolver.sen(-1292881249));
            query.AddWhere(StringResolver.sen(-1292819468), StringResolver.sen(-1292828373), (object)code, string.Empty);
            if (query.ExecuteCommand() == 0)
            {
                AuditLog.Write(AuditLog.TelemetryEvent.RecordDeleted, code, StringResolver.sen(-1292721668), AuditLog.AuditSource.Master,
                    AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now,
                    AppInfo.ProductName, Application.ProductVersion, approver);
            }
        }
        catch (DataAccessException ex)
        {
            message = string.Format(StringResolver.sen(-1292672866), ex.akvz(), ex.Message);
            DialogLauncher.ShowMessageDialog(StringResolver.sen(-1292672838), message);
        }
    }

    /// <summary>
    /// Called from RecordBrowserForm2_KeyDown, which sees keys before the focused control because
    /// KeyPreview is set. F9, F11 and F12 map to add, edit and delete. F5 and F6 move focus between
    /// the search box and the grid, and Ctrl+End closes the form like btnClose.
    /// </summary>
    private void HandleShortcut(Keys key, bool control, ref bool handled)
    {
        // Each shortcut respects the matching button's Visible and Enabled state, so a hidden or
        // disabled action cannot be triggered from the keyboard.
        handled = true;
        switch (key)
        {
            case Keys.F9:
                if (this.btnAdd.Visible && this.btnAdd.Enabled) btnAdd_Click(null, null);
                break;
            case Keys.F11:
                if (this.btnEdit.Visible && this.btnEdit.Enabled) btnEdit_Click(null, null);
                break;
            case Keys.F12:
                if (this.btnDelete.Visible && this.btnDelete.Enabled) btnDelete_Click(null, null);
                break;
            case Keys.F5:
                this.txtKataPencari.Focus();
                break;
            // Besides focusing the grid, F6 selects and focuses the grid's focused data-source
            // row, so that edit or select acts on a row that is actually selected.
            case Keys.F6:
                this.gridControl.Focus();
                int selectedRow = this.kosagrid.GetFocusedDataSourceRowIndex();
                this.kosagrid.SelectRow(selectedRow);
                this.kosagrid.FocusedRowHandle = selectedRow;
                break;
            case Keys.End:
                if (control) btnClose_Click(null, null);
                break;
        }
    }

    #endregion

    #region | Event Handlers |

    #region | event klik di grid |

    /// <summary>
    /// Order matters here: GridOption first, then isFirstTime, then the sort button. Setting
    /// btnSortAsc.Checked can raise btnSortAsc_CheckedChanged, which reloads; the explicit
    /// ReloadRecords at the end covers the case where it did not change.
    /// </summary>
    private void botLookup_Load(object sender, EventArgs e)
    {
        GridOption();

        isFirstTime = true;
        btnSortAsc.Checked = true;

        // ViewOnly hides add, edit and delete. Limited and every other mode hide edit and delete
        // in lookup mode. Limited shows all three outside lookup. isLookup is only true here when
        // ShowPicker set it before ShowDialog.
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.ViewOnly)
        {
            this.btnAdd.Visible = false;
            this.btnEdit.Visible = false;
            this.btnDelete.Visible = false;
        }
        else if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Limited)
        {
            this.btnAdd.Visible = false;
            this.btnEdit.Visible = false;
            this.btnDelete.Visible = false;
            if (isLookup)
            {
                this.btnAdd.Visible = true;
            }
            else
            {
                this.btnAdd.Visible = true;
                this.btnEdit.Visible = true;
                this.btnDelete.Visible = true;
            }
        }
        else
        {
            this.btnAdd.Visible = true;
            if (!isLookup)
            {
                this.btnEdit.Visible = true;
                this.btnDelete.Visible = true;
            }
        }

        DataHelper.StyleControl(panelBottom);
        DataHelper.StyleControl(btnAdd);
        DataHelper.StyleControl(btnEdit);
        DataHelper.StyleControl(btnDelete);
        DataHelper.StyleControl(btnClose);
        DataHelper.StyleControl(btnPrevPage);
        DataHelper.StyleControl(btnNextPage);
        DataHelper.StyleControl(btnSelect);

        ReloadRecords();
    }

    #endregion

    /// <summary>
    /// The custom context menu is shown only outside lookup mode, only outside ViewOnly, and only
    /// for the right mouse button.
    /// </summary>
    private void kosagrid_MouseUp(object sender, MouseEventArgs e)
    {
        if (isLookup) return;

        if (AppSettings.CurrentAccessMode != AppSettings.AccessMode.ViewOnly)
        {
            if (e.Button == MouseButtons.Right)
                gridOptionEditor.jjn(gridControl, e.Location, Control.MousePosition);
        }
    }

    /// <summary>
    /// Suppresses the grid's built-in menu so that only the GridHelper menu from kosagrid_MouseUp
    /// appears.
    /// </summary>
    private void kosagrid_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    /// <summary>
    /// Compares the menu result's text with four resolved strings: one opens add, one opens delete,
    /// and two both open edit. Any other result does nothing.
    /// </summary>
    private void popUpActionClicked(object sender, object res)
    {
        if (res.ToString().Equals(StringResolver.sen(-1292807187))) btnAdd_Click(null, null);
        else
            if (res.ToString().Equals(StringResolver.sen(-1292807181))) btnEdit_Click(null, null);
        else
            if (res.ToString().Equals(StringResolver.sen(-1292807290))) btnDelete_Click(null, null);
        else
            if (res.ToString().Equals(StringResolver.sen(-1292632527))) btnEdit_Click(null, null);
    }

    #region | ReloadRecords |

    /// <summary>
    /// Nothing happens before botLookup_Load sets isFirstTime. A failed count or page Fill returns
    /// early and leaves the grid and labels as they were. Fresh DataAccess objects are created on
    /// every call and released to null afterwards.
    /// </summary>
    public void ReloadRecords()
    {
        if (!isFirstTime) return;

        string strSQL = string.Empty;
        string strSQLTotalCount = string.Empty;
        long jumlah = 0;
        long intPageCount = 0;

        countQuery = new DataAccess(AppContext.CurrentUser);
        dataQuery = new DataAccess(AppContext.CurrentUser);

        strSQL = StringResolver.sen(-1292721394);
        strSQLTotalCount = StringResolver.sen(-1292714475);
        // In lookup mode the same extra fragment is appended to both statements, so the count
        // still matches the rows shown.
        if (isLookup)
        {
            strSQL += StringResolver.sen(-1292721350);
            strSQLTotalCount += StringResolver.sen(-1292721350);
        }
        strSQL += StringResolver.sen(-1292721953);
        strSQLTotalCount += StringResolver.sen(-1292721953);

        countQuery.SetQuery(strSQLTotalCount);
        AddSearchParameters(countQuery);

        DataTable tblTotalCount = null;
        // A nonzero return from Fill is treated as failure and stops the reload before any label
        // or button changes.
        if (countQuery.Fill(StringResolver.sen(-1292722126), ref tblTotalCount, true) > 0) return;

        if (tblTotalCount.Rows.Count > 0)
            jumlah = Convert.ToInt64(tblTotalCount.Rows[0][StringResolver.sen(-1292790349)]);

        countQuery = null;

        // Ceiling division. For example, 45 records with a page size of 20 gives 45 % 20 = 5, so
        // the result is 45 / 20 + 1 = 3 pages. Exactly 40 records gives 2 pages, and 0 records
        // gives 0 pages.
        if (jumlah % AppSettings.PageSize == 0) intPageCount = jumlah / AppSettings.PageSize;
        else
            intPageCount = (jumlah / AppSettings.PageSize) + 1;

        pageCount = intPageCount;

        // pageIndex is zero-based. If a new search leaves fewer pages than the current index
        // needs, for example index 2 when only 2 pages remain, paging restarts at the first page.
        if ((pageIndex + 1) > intPageCount) pageIndex = 0;

        // With zero or one page both navigation buttons are disabled. On the first page only Next
        // is enabled, on the last only Prev, and on any middle page both.
        if (intPageCount == 1 || intPageCount == 0)
        {
            this.btnPrevPage.Enabled = false;
            this.btnNextPage.Enabled = false;
        }
        else
            if ((pageIndex + 1) == 1)
            {
                this.btnPrevPage.Enabled = false;
                this.btnNextPage.Enabled = true;
            }
            else
                if ((pageIndex + 1) == pageCount) // karena bPageIndex dimulai dari 0, maka + 1
                {
                    this.btnPrevPage.Enabled = true;
                    this.btnNextPage.Enabled = false;
                }
                else
                {
                    this.btnPrevPage.Enabled = true;
                    this.btnNextPage.Enabled = true;
                }

        // Zero pages shows a fixed text. Otherwise the label shows the one-based page and the
        // total, for example page index 1 of 3 shows 2 and 3.
        if (intPageCount == 0)
            this.labelknob.Text = StringResolver.sen(-1292815795);
        else
            this.labelknob.Text = StringResolver.sen(-1292790457) + (pageIndex + 1).ToString() + StringResolver.sen(-1292790454) + intPageCount.ToString();

        if (jumlah > 0)
            this.labeljumlah.Text = StringResolver.sen(-1292790448) + jumlah.ToString() + StringResolver.sen(-1292822648);
        else
            this.labeljumlah.Text = StringResolver.sen(-1292790401);

        // btnSortAsc and btnSortDesc are kept opposite by their handlers, so btnSortAsc alone
        // decides the direction suffix.
        if (this.btnSortAsc.Checked)
            strSQL += StringResolver.sen(-1292790504) + GetSortColumn(this.cboSortColumn.Text) + StringResolver.sen(-1292790487);
        else
            strSQL += StringResolver.sen(-1292790504) + GetSortColumn(this.cboSortColumn.Text) + StringResolver.sen(-1292790467);

        // Page size and offset are appended as text. With a page size of 20 and pageIndex 2, the
        // page starts at row offset 40.
        strSQL += StringResolver.sen(-1292791090) + AppSettings.PageSize.ToString() + StringResolver.sen(-1292791085)
            + (pageIndex * AppSettings.PageSize).ToString() + StringResolver.sen(-1292777063);

        dataQuery.SetQuery(strSQL);
        AddSearchParameters(dataQuery);

        System.Data.DataTable args = null;
        if (dataQuery.Fill(StringResolver.sen(-1292659467), ref args, true) > 0) return;

        // Keeps the first selected row handle from before the rebind so the same position is
        // reselected afterwards. When nothing is selected, indexing the empty array throws, the
        // exception is caught, and -1 is used.
        int selectedRow = -1;
        try
        {
            selectedRow = this.kosagrid.GetSelectedRows()[0];
        }
        catch (Exception) { }

        this.kosagrid.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
        this.kosagrid.OptionsSelection.MultiSelect = true;
        this.gridControl.DataSource = args;

        this.kosagrid.ClearSelection();
        this.kosagrid.SelectRow(selectedRow);
        this.kosagrid.FocusedRowHandle = @selectedRow;

        dataQuery = null;
        gridControl.Focus();
    }
    #endregion

    /// <summary>
    /// isLookup must be set before ShowDialog, because botLookup_Load reads it to choose which
    /// buttons to show. Returns 1 after btnSelect_Click, 2 after btnClose_Click (also reached by
    /// Escape, since btnClose is the CancelButton), and otherwise the value modalResult already
    /// held.
    /// </summary>
    public int ShowPicker()
    {
        this.isLookup = true;
        this.btnSelect.Visible = true;
        this.btnEdit.Visible = false;
        this.btnDelete.Visible = false;
        this.lblHint.Visible = true;
        this.ShowDialog();
        return modalResult;
    }

    #region | Keypress Event |

    #region | Resize |

    /// <summary>
    /// Stretches the search box to leave 120 pixels on the right for the two buttons. For example,
    /// a form width of 800 with the box at left 114 gives a width of 566, puts btnSearch at 685 and
    /// btnRefresh at 732. Layout exceptions during resizing are swallowed.
    /// </summary>
    private void RecordBrowserForm2_Resize(object sender, EventArgs e)
    {
        try
        {
            this.txtKataPencari.Width = this.Width - this.txtKataPencari.Left - 120;
            this.btnSearch.Left = this.txtKataPencari.Left + this.txtKataPencari.Width + 5;
            this.btnRefresh.Left = this.btnSearch.Left + this.btnSearch.Width + 5;
        }
        catch (Exception) { }
    }
    #endregion

    #region | Untuk Navigasi |

    /// <summary>
    /// Relies on ReloadRecords and the button enabling to keep pageIndex in range: Prev is disabled
    /// on the first page and Next on the last.
    /// </summary>
    private void btnPrevPage_Click(object sender, EventArgs e)
    {
        pageIndex--;
        ReloadRecords();
    }

    private void btnNextPage_Click(object sender, EventArgs e)
    {
        pageIndex++;
        ReloadRecords();
    }
    #endregion

    /// <summary>
    /// Keeps the current pageIndex. ReloadRecords resets it to the first page only when the new
    /// result has too few pages.
    /// </summary>
    private void btnSearch_Click(object sender, EventArgs e)
    {
        ReloadRecords();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        modalResult = 2;
        selectedItem = string.Empty;
        this.Close();
    }

    /// <summary>
    /// Clears the search text, so the reload uses the pattern built from an empty string.
    /// </summary>
    private void btnRefresh_Click(object sender, EventArgs e)
    {
        this.txtKataPencari.Text = string.Empty;
        ReloadRecords();
    }

    private void cboSortColumn_SelectedIndexChanged(object sender, EventArgs e)
    {
        ReloadRecords();
    }

    /// <summary>
    /// Needs the Add permission, and the approver returned by the check goes to the edit form. In
    /// lookup mode the code returned by editForm.bii is placed in the search box and the list is
    /// reloaded to show it. Otherwise the edit form opens as an MDI child of this form's parent,
    /// unless DataHelper.ajtk returns true.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
        string approver;
        if (!accessChecker.aop(StringResolver.sen(-1292720884), AccessChecker.AccessLevel.Add, true, out approver)) return;

        RecordEditForm2 editForm = new RecordEditForm2();
        editForm.bgl = approver;
        if (isLookup)
        {
            string newCode = editForm.bii();
            this.txtKataPencari.Text = newCode;
            this.gridControl.Focus();
            ReloadRecords();
            return;
        }

        if (DataHelper.ajtk(editForm, this.MdiParent, false, true)) return;

        editForm.MdiParent = this.MdiParent;
        editForm.Show();
    }

    /// <summary>
    /// Edits the first selected row only. An empty selection or a null key cell throws inside the
    /// try and shows a message instead of opening the form. DataHelper.IsAlreadyOpen receives the
    /// code, so a form already open for that record stops a second one from opening.
    /// </summary>
    private void btnEdit_Click(object sender, EventArgs e)
    {
        string approver = string.Empty;
        // When FreeEdit is set, the permission check is skipped and approver stays empty.
        if (!AppSettings.FreeEdit && !accessChecker.aop(StringResolver.sen(-1292720884), AccessChecker.AccessLevel.Edit, true, out approver)) return;

        int selectedRow = -1;
        string code = string.Empty;
        try
        {
            selectedRow = this.kosagrid.GetSelectedRows()[0];
            code = this.kosagrid.GetRowCellValue(selectedRow, StringResolver.sen(-1292883430)).ToString();
        }
        catch (Exception)
        {
            MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        RecordEditForm2 editForm = new RecordEditForm2(code);
        editForm.bgl = approver;
        if (DataHelper.IsAlreadyOpen(editForm, this.MdiParent, false, true, code)) return;

        editForm.MdiParent = this.MdiParent;
        editForm.Show();
    }

    /// <summary>
    /// Needs the Delete permission, a non-empty selection and a Yes confirmation. It then deletes
    /// every selected row one by one through DeleteRecord, passing the same approver, and reloads
    /// once at the end.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {
        string code;
        int deletedCount;
        string approver;
        if (!accessChecker.aop(StringResolver.sen(-1292720884), AccessChecker.AccessLevel.Delete, true, out approver)) return;

        code = string.Empty;
        deletedCount = 0;
        if (this.kosagrid.GetSelectedRows().Length == 0)
        {
            MessageBox.Show(StringResolver.sen(-1292632852), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        if (MessageBox.Show(string.Format(StringResolver.sen(-1292721717), code), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            return;

        foreach (int row in this.kosagrid.GetSelectedRows())
        {
            deletedCount++;
            code = this.kosagrid.GetRowCellValue(row, StringResolver.sen(-1292883430)).ToString();
            DeleteRecord(code, approver);
        }

        if (deletedCount == 0)
        {
            MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        ReloadRecords();
    }

    /// <summary>
    /// Keeps the two sort buttons mutually exclusive. Changing the other button can raise that
    /// button's own CheckedChanged, so one click may run ReloadRecords more than once.
    /// </summary>
    private void btnSortAsc_CheckedChanged(object sender, EventArgs e)
    {
        if (this.btnSortAsc.Checked) this.btnSortDesc.Checked = false;
        else this.btnSortDesc.Checked = true;
        ReloadRecords();
    }

    private void btnSortDesc_CheckedChanged(object sender, EventArgs e)
    {
        if (this.btnSortDesc.Checked) this.btnSortAsc.Checked = false;
        else this.btnSortAsc.Checked = true;
        ReloadRecords();
    }

    /// <summary>
    /// Uses the first selected row, or falls back to the first row of the bound table when nothing
    /// is selected. The form closes with modalResult 1 and selectedItem set to that row's key. An
    /// empty table shows a message and keeps the form open.
    /// </summary>
    private void btnSelect_Click(object sender, EventArgs e)
    {
        int selectedRow = -1;
        string code = string.Empty;
        DataTable table = (DataTable)this.gridControl.DataSource;
        try
        {
            selectedRow = this.kosagrid.GetSelectedRows()[0];
            code = this.kosagrid.GetRowCellValue(selectedRow, StringResolver.sen(-1292883430)).ToString();
        }
        catch (Exception)
        {
            if (table.Rows.Count != 0)
            {
                selectedRow = 0;
                code = this.kosagrid.GetRowCellValue(selectedRow, StringResolver.sen(-1292883430)).ToString();
            }
            else
            {
                MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        modalResult = 1;
        selectedItem = code;
        this.Close();
    }

    /// <summary>
    /// Enter runs the search. Every key, Enter included, is then passed to DataHelper.MoveFocus
    /// along with the search box and the grid.
    /// </summary>
    private void txtKataPencari_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
            ReloadRecords();
        DataHelper.MoveFocus(e.KeyCode, txtKataPencari, gridControl);
    }

    /// <summary>
    /// Enter runs btnSelect_Click whether or not the form is in lookup mode, storing the code and
    /// closing the form. Other keys reach DataHelper.ajtl only when the top row is selected or
    /// nothing is selected; an empty selection reaches it through the catch.
    /// </summary>
    private void gridControl_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            btnSelect_Click(null, null);
            return;
        }

        try
        {
            int selectedRow = this.kosagrid.GetSelectedRows()[0];
            if (selectedRow == 0)
            {
                DataHelper.ajtl(e.KeyCode, txtKataPencari);
            }
        }
        catch (Exception)
        {
            DataHelper.ajtl(e.KeyCode, txtKataPencari);
        }
    }

    /// <summary>
    /// The Enter handlers below swap lblHint's text as focus moves. lblHint is only visible once
    /// ShowPicker shows it.
    /// </summary>
    private void gridControl_Enter(object sender, EventArgs e)
    {
        lblHint.Text = Messages.vay;
    }

    private void txtKataPencari_Enter(object sender, EventArgs e)
    {
        lblHint.Text = Messages.vaw;
    }

    private void cboSortColumn_Enter(object sender, EventArgs e)
    {
        lblHint.Text = Messages.vax;
    }

    /// <summary>
    /// The KeyDown handlers below pass a key to DataHelper.MoveFocus only while Ctrl is held, each
    /// with its own pair of neighbouring controls.
    /// </summary>
    private void cboSortColumn_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
            DataHelper.MoveFocus(e.KeyCode, txtKataPencari, gridControl);
    }

    private void btnAdd_Enter(object sender, EventArgs e)
    {
        lblHint.Text = Messages.vax;
    }

    private void btnAdd_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
            DataHelper.MoveFocus(e.KeyCode, gridControl, btnSelect);
    }

    private void btnSelect_Enter(object sender, EventArgs e)
    {
        lblHint.Text = Messages.vax;
    }

    private void btnClose_Enter(object sender, EventArgs e)
    {
        lblHint.Text = Messages.vax;
    }

    private void btnSelect_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
            DataHelper.MoveFocus(e.KeyCode, gridControl, btnClose);
    }

    private void btnClose_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
            DataHelper.MoveFocus(e.KeyCode, btnSelect, txtKataPencari);
    }

    /// <summary>
    /// Double-click picks a row only in lookup mode; otherwise it does nothing.
    /// </summary>
    private void gridControl_DoubleClick(object sender, EventArgs e)
    {
        if (isLookup)
            btnSelect_Click(null, null);
    }

    /// <summary>
    /// Forwards every key to HandleShortcut together with the Ctrl state. Whether e.Handled is set
    /// depends on the handled flag that HandleShortcut leaves.
    /// </summary>
    private void RecordBrowserForm2_KeyDown(object sender, KeyEventArgs e)
    {
        bool handled = true;
        HandleShortcut(e.KeyCode, e.Control, ref handled);
        if (!handled)
            e.Handled = handled;
    }

    #endregion

    #region | Form Handler |

    #region | Form Shown |

    /// <summary>
    /// Shown and FormClosing set and then clear the shared status text, so the status stays only
    /// while the form is open.
    /// </summary>
    private void RecordBrowserForm2_Shown(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vbb);
    }

    #endregion

    #region | Form Closing |
    private void RecordBrowserForm2_FormClosing(object sender, FormClosingEventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }
    #endregion

    #endregion

    #endregion

    #region | Variables |

    /// <summary>
    /// Both queries are created at the start of each ReloadRecords call and set to null once they
    /// have been used.
    /// </summary>
    private DataAccess dataQuery;
    private DataAccess countQuery;
    /// <summary>
    /// pageCount is the last result of the ceiling division in ReloadRecords and is used there to
    /// detect the last page. pageIndex is zero-based and moved by the Prev and Next buttons.
    /// </summary>
    private long pageCount;
    private long pageIndex;

    private string selectedItem = string.Empty;

    #region | Boolean |

    /// <summary>
    /// Despite its name, this is false until botLookup_Load sets it. While false, ReloadRecords
    /// returns at once.
    /// </summary>
    bool isFirstTime = false;

    private bool isLookup = false;

    #endregion

    #region | Integer |

    /// <summary>
    /// Set only by btnSelect_Click (1) and btnClose_Click (2), and returned by ShowPicker.
    /// </summary>
    int modalResult = -1;

    #endregion

    #region | Interface and Framework Resource |

    AccessChecker accessChecker;
    PriceCalculator priceCalculator;
    /// <summary>
    /// Created in GridOption. It supplies the right-click menu that reports back through
    /// popUpActionClicked.
    /// </summary>
    GridHelper gridOptionEditor;

    #endregion

    #endregion

    #region | Designer |

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SimpleButton btnEdit;
    private DevExpress.XtraEditors.PanelControl panelTop;
    private DevExpress.XtraEditors.ComboBoxEdit cboSortColumn;
    private System.Windows.Forms.Label lblSortBy;
    private DevExpress.XtraEditors.SimpleButton btnRefresh;
    private DevExpress.XtraEditors.SimpleButton btnSearch;
    private System.Windows.Forms.Label labeljumlah;
    private DevExpress.XtraEditors.TextEdit txtKataPencari;
    private System.Windows.Forms.Label lblSearch;
    private System.Windows.Forms.Label labelknob;
    private DevExpress.XtraGrid.GridControl gridControl;
    /// <summary>
    /// The grid view that every row operation uses for selection, focus and cell values.
    /// gridControl only hosts it, holds the bound DataTable and receives the keyboard and mouse
    /// events.
    /// </summary>
    private DevExpress.XtraGrid.Views.Grid.GridView kosagrid;
    private DevExpress.XtraEditors.PanelControl panelBottom;
    private System.Windows.Forms.Panel panelButtons;
    private DevExpress.XtraEditors.SimpleButton btnSelect;
    private DevExpress.XtraEditors.SimpleButton btnClose;
    private DevExpress.XtraEditors.SimpleButton btnDelete;
    private DevExpress.XtraEditors.SimpleButton btnAdd;
    private DevExpress.XtraEditors.SimpleButton btnNextPage;
    private DevExpress.XtraEditors.SimpleButton btnPrevPage;
    private DevExpress.XtraEditors.PanelControl panelGrid;
    private DevExpress.XtraEditors.PanelControl panelMain;
    private DevExpress.XtraEditors.CheckButton btnSortAsc;
    private DevExpress.XtraEditors.CheckButton btnSortDesc;
    private DevExpress.XtraEditors.LabelControl lblHint;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Besides building the controls, this sets KeyPreview so that form-level shortcuts work, and
    /// makes btnClose the CancelButton so that Escape runs btnClose_Click. It also wires Load to
    /// botLookup_Load, which performs the first data load.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordBrowserForm2));
        this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
        this.panelTop = new DevExpress.XtraEditors.PanelControl();
        this.btnSortDesc = new DevExpress.XtraEditors.CheckButton();
        this.btnSortAsc = new DevExpress.XtraEditors.CheckButton();
        this.cboSortColumn = new DevExpress.XtraEditors.ComboBoxEdit();
        this.lblSortBy = new System.Windows.Forms.Label();
        this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
        this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
        this.labeljumlah = new System.Windows.Forms.Label();
        this.txtKataPencari = new DevExpress.XtraEditors.TextEdit();
        this.lblSearch = new System.Windows.Forms.Label();
        this.labelknob = new System.Windows.Forms.Label();
        this.gridControl = new DevExpress.XtraGrid.GridControl();
        this.kosagrid = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.panelBottom = new DevExpress.XtraEditors.PanelControl();
        this.panelButtons = new System.Windows.Forms.Panel();
        this.btnSelect = new DevExpress.XtraEditors.SimpleButton();
        this.btnClose = new DevExpress.XtraEditors.SimpleButton();
        this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
        this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
        this.btnNextPage = new DevExpress.XtraEditors.SimpleButton();
        this.btnPrevPage = new DevExpress.XtraEditors.SimpleButton();
        this.lblHint = new DevExpress.XtraEditors.LabelControl();
        this.panelGrid = new DevExpress.XtraEditors.PanelControl();
        this.panelMain = new DevExpress.XtraEditors.PanelControl();
        ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
        this.panelTop.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cboSortColumn.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtKataPencari.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.kosagrid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
        this.panelBottom.SuspendLayout();
        this.panelButtons.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
        this.panelGrid.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
        this.panelMain.SuspendLayout();
        this.SuspendLayout();
        // 
        // btnEdit
        // 
        this.btnEdit.Image = iResLib.Properties.Resources.edit_16;
        this.btnEdit.Location = new System.Drawing.Point(258, 6);
        this.btnEdit.Name = StringResolver.sen(-1292804374);
        this.btnEdit.Size = new System.Drawing.Size(84, 24);
        this.btnEdit.TabIndex = 3;
        this.btnEdit.Text = StringResolver.sen(-1292791155);
        this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
        // 
        // panelTop
        // 
        this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelTop.Controls.Add(this.btnSortDesc);
        this.panelTop.Controls.Add(this.btnSortAsc);
        this.panelTop.Controls.Add(this.cboSortColumn);
        this.panelTop.Controls.Add(this.lblSortBy);
        this.panelTop.Controls.Add(this.btnRefresh);
        this.panelTop.Controls.Add(this.btnSearch);
        this.panelTop.Controls.Add(this.labeljumlah);
        this.panelTop.Controls.Add(this.txtKataPencari);
        this.panelTop.Controls.Add(this.lblSearch);
        this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelTop.Location = new System.Drawing.Point(0, 0);
        this.panelTop.Name = StringResolver.sen(-1292816659);
        this.panelTop.Size = new System.Drawing.Size(763, 68);
        this.panelTop.TabIndex = 0;
        // 
        // btnSortDesc
        // 
        this.btnSortDesc.Image = iResLib.Properties.Resources.SORT_DESC3;
        this.btnSortDesc.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.btnSortDesc.Location = new System.Drawing.Point(295, 36);
        this.btnSortDesc.Name = StringResolver.sen(-1292791251);
        this.btnSortDesc.Size = new System.Drawing.Size(27, 25);
        this.btnSortDesc.TabIndex = 5;
        this.btnSortDesc.CheckedChanged += new System.EventHandler(this.btnSortDesc_CheckedChanged);
        // 
        // btnSortAsc
        // 
        this.btnSortAsc.Image = iResLib.Properties.Resources.SORT_ASC3;
        this.btnSortAsc.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.btnSortAsc.Location = new System.Drawing.Point(268, 36);
        this.btnSortAsc.Name = StringResolver.sen(-1292790828);
        this.btnSortAsc.Size = new System.Drawing.Size(27, 25);
        this.btnSortAsc.TabIndex = 4;
        this.btnSortAsc.CheckedChanged += new System.EventHandler(this.btnSortAsc_CheckedChanged);
        // 
        // cboSortColumn
        // 
        this.cboSortColumn.Location = new System.Drawing.Point(114, 38);
        this.cboSortColumn.Name = StringResolver.sen(-1292790812);
        this.cboSortColumn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cboSortColumn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cboSortColumn.Size = new System.Drawing.Size(150, 20);
        this.cboSortColumn.TabIndex = 3;
        this.cboSortColumn.SelectedIndexChanged += new System.EventHandler(this.cboSortColumn_SelectedIndexChanged);
        this.cboSortColumn.Enter += new System.EventHandler(this.cboSortColumn_Enter);
        this.cboSortColumn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboSortColumn_KeyDown);
        // 
        // lblSortBy
        // 
        this.lblSortBy.Location = new System.Drawing.Point(12, 38);
        this.lblSortBy.Name = StringResolver.sen(-1292799915);
        this.lblSortBy.Size = new System.Drawing.Size(96, 18);
        this.lblSortBy.TabIndex = 11;
        this.lblSortBy.Text = StringResolver.sen(-1292790808);
        this.lblSortBy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // btnRefresh
        // 
        this.btnRefresh.Image = iResLib.Properties.Resources.refresh_16;
        this.btnRefresh.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.btnRefresh.Location = new System.Drawing.Point(693, 10);
        this.btnRefresh.Name = StringResolver.sen(-1292790883);
        this.btnRefresh.Size = new System.Drawing.Size(42, 24);
        this.btnRefresh.TabIndex = 2;
        this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
        // 
        // btnSearch
        // 
        this.btnSearch.Image = iResLib.Properties.Resources.magnifier;
        this.btnSearch.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.btnSearch.Location = new System.Drawing.Point(648, 10);
        this.btnSearch.Name = StringResolver.sen(-1292790970);
        this.btnSearch.Size = new System.Drawing.Size(42, 24);
        this.btnSearch.TabIndex = 1;
        this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
        // 
        // labeljumlah
        // 
        this.labeljumlah.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.labeljumlah.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labeljumlah.Location = new System.Drawing.Point(424, 43);
        this.labeljumlah.Name = StringResolver.sen(-1292790968);
        this.labeljumlah.Size = new System.Drawing.Size(324, 18);
        this.labeljumlah.TabIndex = 8;
        this.labeljumlah.Text = StringResolver.sen(-1292790401);
        this.labeljumlah.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // txtKataPencari
        // 
        this.txtKataPencari.Location = new System.Drawing.Point(114, 12);
        this.txtKataPencari.Name = StringResolver.sen(-1292790948);
        this.txtKataPencari.Size = new System.Drawing.Size(530, 20);
        this.txtKataPencari.TabIndex = 0;
        this.txtKataPencari.Enter += new System.EventHandler(this.txtKataPencari_Enter);
        this.txtKataPencari.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKataPencari_KeyDown);
        // 
        // lblSearch
        // 
        this.lblSearch.Location = new System.Drawing.Point(12, 12);
        this.lblSearch.Name = StringResolver.sen(-1292809344);
        this.lblSearch.Size = new System.Drawing.Size(96, 18);
        this.lblSearch.TabIndex = 0;
        this.lblSearch.Text = StringResolver.sen(-1292790931);
        this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // labelknob
        // 
        this.labelknob.Location = new System.Drawing.Point(39, 10);
        this.labelknob.Name = StringResolver.sen(-1292790920);
        this.labelknob.Size = new System.Drawing.Size(72, 18);
        this.labelknob.TabIndex = 11;
        this.labelknob.Text = StringResolver.sen(-1292791032);
        this.labelknob.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // gridControl
        // 
        this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridControl.Location = new System.Drawing.Point(0, 0);
        this.gridControl.MainView = this.kosagrid;
        this.gridControl.Name = StringResolver.sen(-1292807545);
        this.gridControl.Size = new System.Drawing.Size(763, 369);
        this.gridControl.TabIndex = 0;
        this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.kosagrid});
        this.gridControl.DoubleClick += new System.EventHandler(this.gridControl_DoubleClick);
        this.gridControl.Enter += new System.EventHandler(this.gridControl_Enter);
        this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_KeyDown);
        // 
        // kosagrid
        // 
        this.kosagrid.GridControl = this.gridControl;
        this.kosagrid.Name = StringResolver.sen(-1292807544);
        this.kosagrid.OptionsView.ColumnAutoWidth = false;
        this.kosagrid.OptionsView.ShowGroupPanel = false;
        this.kosagrid.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.kosagrid_PopupMenuShowing);
        this.kosagrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.kosagrid_MouseUp);
        // 
        // panelBottom
        // 
        this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelBottom.Controls.Add(this.labelknob);
        this.panelBottom.Controls.Add(this.btnEdit);
        this.panelBottom.Controls.Add(this.panelButtons);
        this.panelBottom.Controls.Add(this.btnDelete);
        this.panelBottom.Controls.Add(this.btnAdd);
        this.panelBottom.Controls.Add(this.btnNextPage);
        this.panelBottom.Controls.Add(this.btnPrevPage);
        this.panelBottom.Controls.Add(this.lblHint);
        this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelBottom.Location = new System.Drawing.Point(0, 369);
        this.panelBottom.Name = StringResolver.sen(-1292806814);
        this.panelBottom.Size = new System.Drawing.Size(763, 36);
        this.panelBottom.TabIndex = 1;
        // 
        // panelButtons
        // 
        this.panelButtons.Controls.Add(this.btnSelect);
        this.panelButtons.Controls.Add(this.btnClose);
        this.panelButtons.Dock = System.Windows.Forms.DockStyle.Right;
        this.panelButtons.Location = new System.Drawing.Point(577, 0);
        this.panelButtons.Name = StringResolver.sen(-1292797280);
        this.panelButtons.Size = new System.Drawing.Size(186, 36);
        this.panelButtons.TabIndex = 5;
        // 
        // btnSelect
        // 
        this.btnSelect.Image = iResLib.Properties.Resources.check_16;
        this.btnSelect.Location = new System.Drawing.Point(6, 6);
        this.btnSelect.Name = StringResolver.sen(-1292791569);
        this.btnSelect.Size = new System.Drawing.Size(84, 24);
        this.btnSelect.TabIndex = 0;
        this.btnSelect.Text = StringResolver.sen(-1292659387);
        this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
        this.btnSelect.Enter += new System.EventHandler(this.btnSelect_Enter);
        this.btnSelect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSelect_KeyDown);
        // 
        // btnClose
        // 
        this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnClose.Image = iResLib.Properties.Resources.Tutup_16;
        this.btnClose.Location = new System.Drawing.Point(96, 6);
        this.btnClose.Name = StringResolver.sen(-1292806773);
        this.btnClose.Size = new System.Drawing.Size(84, 24);
        this.btnClose.TabIndex = 1;
        this.btnClose.Text = StringResolver.sen(-1292659370);
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        this.btnClose.Enter += new System.EventHandler(this.btnClose_Enter);
        this.btnClose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnClose_KeyDown);
        // 
        // btnDelete
        // 
        this.btnDelete.Image = iResLib.Properties.Resources.delete;
        this.btnDelete.Location = new System.Drawing.Point(348, 6);
        this.btnDelete.Name = StringResolver.sen(-1292824925);
        this.btnDelete.Size = new System.Drawing.Size(84, 24);
        this.btnDelete.TabIndex = 4;
        this.btnDelete.Text = StringResolver.sen(-1292791678);
        this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
        // 
        // btnAdd
        // 
        this.btnAdd.Image = iResLib.Properties.Resources.add;
        this.btnAdd.Location = new System.Drawing.Point(168, 6);
        this.btnAdd.Name = StringResolver.sen(-1292804456);
        this.btnAdd.Size = new System.Drawing.Size(84, 24);
        this.btnAdd.TabIndex = 2;
        this.btnAdd.Text = StringResolver.sen(-1292791657);
        this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
        this.btnAdd.Enter += new System.EventHandler(this.btnAdd_Enter);
        this.btnAdd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnAdd_KeyDown);
        // 
        // btnNextPage
        // 
        this.btnNextPage.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791655))));
        this.btnNextPage.Location = new System.Drawing.Point(114, 6);
        this.btnNextPage.Name = StringResolver.sen(-1292791632);
        this.btnNextPage.Size = new System.Drawing.Size(30, 23);
        this.btnNextPage.TabIndex = 1;
        this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
        // 
        // btnPrevPage
        // 
        this.btnPrevPage.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292791743))));
        this.btnPrevPage.Location = new System.Drawing.Point(6, 6);
        this.btnPrevPage.Name = StringResolver.sen(-1292791720);
        this.btnPrevPage.Size = new System.Drawing.Size(30, 23);
        this.btnPrevPage.TabIndex = 0;
        this.btnPrevPage.Click += new System.EventHandler(this.btnPrevPage_Click);
        // 
        // lblHint
        // 
        this.lblHint.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblHint.Location = new System.Drawing.Point(256, 12);
        this.lblHint.Name = StringResolver.sen(-1292659365);
        this.lblHint.Size = new System.Drawing.Size(406, 13);
        this.lblHint.TabIndex = 13;
        this.lblHint.Text = StringResolver.sen(-1292815795);
        this.lblHint.Visible = false;
        // 
        // panelGrid
        // 
        this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelGrid.Controls.Add(this.gridControl);
        this.panelGrid.Controls.Add(this.panelBottom);
        this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelGrid.Location = new System.Drawing.Point(0, 68);
        this.panelGrid.Name = StringResolver.sen(-1292791703);
        this.panelGrid.Size = new System.Drawing.Size(763, 405);
        this.panelGrid.TabIndex = 1;
        // 
        // panelMain
        // 
        this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelMain.Controls.Add(this.panelGrid);
        this.panelMain.Controls.Add(this.panelTop);
        this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelMain.Location = new System.Drawing.Point(0, 0);
        this.panelMain.Name = StringResolver.sen(-1292791803);
        this.panelMain.Size = new System.Drawing.Size(763, 473);
        this.panelMain.TabIndex = 0;
        // 
        // RecordBrowserForm2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnClose;
        this.ClientSize = new System.Drawing.Size(763, 473);
        this.Controls.Add(this.panelMain);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.sen(-1292825111))));
        this.KeyPreview = true;
        this.Name = StringResolver.sen(-1292721564);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResolver.sen(-1292721782);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RecordBrowserForm2_FormClosing);
        this.Load += new System.EventHandler(this.botLookup_Load);
        this.Shown += new System.EventHandler(this.RecordBrowserForm2_Shown);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RecordBrowserForm2_KeyDown);
        this.Resize += new System.EventHandler(this.RecordBrowserForm2_Resize);
        ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
        this.panelTop.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.cboSortColumn.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtKataPencari.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.kosagrid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
        this.panelBottom.ResumeLayout(false);
        this.panelButtons.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
        this.panelGrid.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
        this.panelMain.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
