/*
 * Shows bank records from a DataAccess table section in a DevExpress grid and lets the user add,
 * edit and delete them through buttons, a right-click menu or function keys. LoadRows, run from
 * the Load event, builds the context menu helper and the shared DataAccess object mcon, selects
 * the rows and binds them to the grid; later cell edits and deletes reuse that same mcon. Add and
 * Edit open EntryForm3 as a modal dialog, while Delete removes rows by bank name itself. All three
 * first pass an AccessChecker permission check and call AppController.ReloadBanks after their
 * work. The ReadOnly and Browse modes hide the action buttons and block the right-click menu.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.Utils.Menu;

public sealed class EntryListForm : XtraForm
{
    private PriceCalculator recbank;
    /// <summary>
    /// Permission checker; the out value of CheckAccess goes to EntryForm3 as SourceTag, or to
    /// DeleteNumber as the audit session id.
    /// </summary>
    private AccessChecker mcls;
    /// <summary>
    /// Shared database helper, null until LoadRows runs; each write calls SetCommand, then adds
    /// fields and Where conditions, then Execute.
    /// </summary>
    private DataAccess mcon;
    /// <summary>
    /// Field names for reading and writing grid cells; they must match the FieldName values of
    /// colBankId, colBankName and colBankFullName in InitializeComponent, and rbanksection is the
    /// section passed to every DataAccess command.
    /// </summary>
    string rbankid = "ชุดรายละเอียดธนาคาร", 
        rbankname = "ธนาคาร", 
        rbankfullname = "ชื่อธนาคาร",
        rbanksection = bravaDor.Bankobj.Section;
    private GridHelper mmnu;

    private System.ComponentModel.IContainer components;
    private PanelControl panelControl1;
    private SimpleButton btnClose;
    private SimpleButton btnDelete;
    private SimpleButton btnEdit;
    private SimpleButton btnAdd;
    private RepositoryItemTextEdit repositoryItemTextEdit1;
    private RepositoryItemTextEdit repositoryItemTextEdit2;
    private GridView gdvData;
    private GridColumn colBankId;
    private GridColumn colBankName;
    private GridColumn colBankFullName;
    private GridControl grdData;

    public EntryListForm()
    {
        //
        // Required for Designer support
        //
        InitializeComponent();
        // mcon and mmnu are not created here; LoadRows creates them when Bank_Load runs.
        recbank = new PriceCalculator(AppContext.CurrentUser);
        mcls = new AccessChecker();
    }

    public void LoadRows()
    {
        // Each call builds a new menu helper and hooks contextItemClickeded, which routes menu
        // choices to the button handlers.
        mmnu = new GridHelper(this);
        mmnu.OnContextCliked(true, true);
        mmnu.OnContextItemClicked(true, true, true, false, false);
        mmnu.OnContextItemClickeded(new GridHelper.RefreshHandler(contextItemClickeded));
        
        mcon = new DataAccess(AppContext.CurrentUser);
        mcon.SetTable(bravaDor.Bankobj.Table);

        DataTable dt = null;
        // A Select result above zero leaves the grid without a data source; only zero binds the
        // table.
        if (mcon.Select(rbanksection, ref dt, true) > 0) return;
        
        grdData.DataSource = dt;
        
        gdvData.BestFitColumns();
        
        dt = null;
    }

    private void Bank_Load(object sender, EventArgs e)
    {
        LoadRows();
        
        // Hiding the buttons also disables F9, F11 and F12, because keyPressed checks Visible.
        if(AppSettings.Mode == AppSettings.AccessMode.ReadOnly || AppSettings.Mode == AppSettings.AccessMode.Browse)
        {
            btnAdd.Visible = false;
            btnEdit.Visible = false;
            btnDelete.Visible = false;
        }
        else
        {
            btnAdd.Visible = true;
            btnEdit.Visible = true;
            btnDelete.Visible = true;
        }
    }

    private void gdvData_MouseUp(object sender, MouseEventArgs e)
    {
        //popup right click

        if (!(AppSettings.Mode == AppSettings.AccessMode.ReadOnly || AppSettings.Mode == AppSettings.AccessMode.Browse))
        {
            if (e.Button == MouseButtons.Right)
            {
                mmnu.OnContextShow(grdData, e.Location, Control.MousePosition);
            }
        }
    }

    /// <summary>
    /// Matches the clicked item's text against the menu constants and runs the same handler as the
    /// button, so the same access checks apply.
    /// </summary>
    private void contextItemClickeded(object sender, object e)
    {
        if (e.ToString().Equals(AppSettings.MenuAdd))
        {
            btnAdd_Click(null, null);
        }
        else if (e.ToString().Equals(AppSettings.MenuEdit))
        {
            btnEdit_Click(null, null);
        }
        else if (e.ToString().Equals(AppSettings.MenuDelete))
        {
            btnDelete_Click(null, null);
        }
    }

    private void gdvData_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        // The id column holds the bank name as last saved and serves as the key of the stored row;
        // the name column already holds the new value.
        string chk = gdvData.GetRowCellValue(e.RowHandle, rbankid).ToString();
        string col = gdvData.GetRowCellValue(e.RowHandle, rbankname).ToString();
        object val = e.Value;

        if (e.Column.FieldName.Equals(rbankname))
        {
            if (!col.Equals(chk))
            {
                // An empty id marks a row that has not been saved yet, so the name is inserted as
                // a new record.
                if (chk.Equals(string.Empty))
                {
                    if (!val.ToString().Trim().Equals(string.Empty))
                    {
                        mcon.SetCommand(DataAccess.CommandKind.Insert, rbanksection);
                        mcon.Insert(rbankname, val);
                        // An Execute result of 0 is treated as success; only then is an audit
                        // entry written.
                        if (mcon.Execute() == 0)
                        {
                            //%F% log add Bank
                            AuditLog.Write(AuditLog.TelemetryEvent.Bank, val.ToString(), BankMessages.LogAdd, AuditLog.AuditSource.Insert, AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetMachineName(), AppSettings.BranchId, DateTime.Now, AppInfo.ProductCode, Application.ProductVersion);
                        }
                    }
                }
                else
                {
                    if (!val.ToString().Trim().Equals(string.Empty))
                    {
                        mcon.SetCommand(DataAccess.CommandKind.Update, rbanksection);
                        mcon.Edit(rbankname, val);
                        // Finds the stored row by its old name, taken from the id column.
                        mcon.Where(rbankname, AppSettings.OpEqual, chk, string.Empty);
                        if (mcon.Execute() == 0)
                        {
                            //%F% log edit
                            AuditLog.Write(AuditLog.TelemetryEvent.Bank, val.ToString(), BankMessages.LogEdit, AuditLog.AuditSource.Update, AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetMachineName(), AppSettings.BranchId, DateTime.Now, AppInfo.ProductCode, Application.ProductVersion);
                        }
                    }
                }
                // Copies the new name into the id column so the next edit of this row matches it.
                // For example, with id A and the name changed to B, the update sets name B where
                // name is A, and the id then becomes B. This runs even when no write was made.
                gdvData.SetRowCellValue(e.RowHandle, rbankid, col);
                return;
            }
        }
        else if (e.Column.FieldName.Equals(rbankfullname))
        {
            if (!val.ToString().Trim().Equals(string.Empty))
            {
                mcon.SetCommand(DataAccess.CommandKind.Update, rbanksection);
                mcon.Edit(rbankfullname, val);
                // The full name is updated on the row whose stored name equals the id column
                // value.
                mcon.Where(rbankname, AppSettings.OpEqual, chk, string.Empty);
                if (mcon.Execute() == 0)
                {
                    //%F% log edit
                    AuditLog.Write(AuditLog.TelemetryEvent.Bank, val.ToString(), BankMessages.LogEdit, AuditLog.AuditSource.Update, AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetMachineName(), AppSettings.BranchId, DateTime.Now, AppInfo.ProductCode, Application.ProductVersion);
                }
            }
        }
    }

    private void gdvData_ValidateRow(object sender, ValidateRowEventArgs e)
    {
        string chk = string.Empty;
        // ToString on a null cell throws; such a row is let through without the blank check.
        try { chk = gdvData.GetRowCellValue(e.RowHandle, rbankname).ToString(); }
        catch (Exception) { return; }

        if (chk.Trim().Equals(string.Empty))
        {
            // A blank or whitespace-only name fails the row and keeps it in the grid's edit state.
            e.Valid = false;
            MessageBox.Show(BankMessages.EmptyBankName, AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
    }

    private void gdvData_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
    {
        // ValidateRow has already shown its message, so the grid adds no error handling of its
        // own.
        e.ExceptionMode = ExceptionMode.NoAction;
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
        string l = "";
        if (!mcls.CheckAccess(AppSettings.BankMenuKey, AccessChecker.AccessLevel.Add, true, out l))
        {
            return;
        }

        EntryForm3 ioagq = new EntryForm3();
        ioagq.SourceTag = l;
        ioagq.ShowDialog();

        // Runs after the modal dialog closes; this form's grid is not re-read here.
        AppController mgetBank = new AppController(AppContext.CurrentUser.CreateConnection());
        mgetBank.ReloadBanks();
    }

    private void btnEdit_Click(object sender, EventArgs e)
    {
        string l = "";
        if (!mcls.CheckAccess(AppSettings.BankMenuKey, AccessChecker.AccessLevel.Edit, true, out l))
        {
            return;
        }

        int prow = -1;
        string bid = string.Empty;
        try
        {
            // If no row is selected or the name cell is null, these lines throw and the catch
            // shows the select-row message.
            prow = gdvData.GetSelectedRows()[0];
            bid = gdvData.GetRowCellValue(prow, rbankname).ToString();
        }
        catch (Exception) { MessageBox.Show(AccessChecker.SelectRowMessage, AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information); return; }

        EntryForm3 ioagq = new EntryForm3(bid);
        ioagq.SourceTag = l;
        ioagq.ShowDialog();
        
        AppController mgetBank = new AppController(AppContext.CurrentUser.CreateConnection());
        mgetBank.ReloadBanks();
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {

        string s = "";
        if (!mcls.CheckAccess(AppSettings.BankMenuKey, AccessChecker.AccessLevel.Delete, true, out s))
        {
            return;
        }

        string bid = string.Empty;
        int c = 0;
        // The question is asked before the selection is looked at; with nothing selected, the
        // no-selection message appears only after the user confirms.
        if (MessageBox.Show(string.Format(AccessChecker.ConfirmDeleteMessage, bid), AppInfo.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
        
        System.Collections.Generic.Dictionary<int, bool> dResult = new System.Collections.Generic.Dictionary<int, bool>();
        // Deletes each selected row in the database by its name and records the outcome per row
        // handle, so grid rows are removed only after this loop.
        foreach (int rowHandle in gdvData.GetSelectedRows())
        {
            c++;
            bid = gdvData.GetRowCellValue(rowHandle, rbankname).ToString();
            bool result = DeleteNumber(bid, s);
            dResult.Add(rowHandle, result);
            
        }

        // Removes rows from the highest handle to the lowest, because deleting a row shifts the
        // handles of the rows below it. With rows 1 and 3 selected, removing 3 first keeps 1
        // valid; removing 1 first would move the old row 3 to handle 2.
        foreach (System.Collections.Generic.KeyValuePair<int, bool> item in dResult.OrderByDescending(r => r.Key))
        {
            System.Console.WriteLine("{0} {1}", item.Key, item.Value);
            if (item.Value == true)
            {
                gdvData.DeleteRow(item.Key);
            }
        }

        // c counts the selected rows, so zero means nothing was selected, and banks are then not
        // reloaded.
        if (c == 0)
        {
            MessageBox.Show(AccessChecker.NoRowSelectedMessage, AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        AppController mgetBank = new AppController(AppContext.CurrentUser.CreateConnection());
        mgetBank.ReloadBanks();
    }

    /// <summary>
    /// Returns true whenever Execute finishes without a DataAccessException, whatever value it
    /// returns. The audit entry, which also carries sessionID, is written only when Execute returns
    /// 0. A DataAccessException shows a dialog and returns false, so that grid row stays. Other
    /// exceptions are not caught here.
    /// </summary>
    private bool DeleteNumber(string bid, string sessionID)
    {
        bool bret = false;
        try
        {
            mcon.SetCommand(DataAccess.CommandKind.Delete, rbanksection);
            mcon.Where(rbankname, AppSettings.OpEqual, bid, string.Empty);
            if (mcon.Execute() == 0)
            {
                //%F% log delete
                AuditLog.Write(AuditLog.TelemetryEvent.Bank, bid, BankMessages.LogDelete, AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2, AppSettings.UserId, DataHelper.GetMachineName(), AppSettings.BranchId, DateTime.Now, AppInfo.ProductCode, Application.ProductVersion, sessionID);
            }
            bret = true;
        }
        catch (DataAccessException ex)
        {
            DialogLauncher.ShowMessageDialog(string.Format(AccessChecker.DeleteFailedMessage, bid), ex.Message);
            bret = false;
        }

        return bret;
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        mcon = null;
        Close();
    }

    private void Bank_Resize(object sender, EventArgs e)
    {
        // Keeps the Close button 6 pixels from the right edge: with Width 471 and a button width
        // of 72, Left becomes 471 - 72 - 6 = 393.
        btnClose.Left = Width - btnClose.Width - 6;
    }

    /// <summary>
    /// KeyPreview is set to true in InitializeComponent, so the form sees function keys before the
    /// focused control does.
    /// </summary>
    private void Bank_KeyDown(object sender, KeyEventArgs e)
    {
        bool bret = true;
        // Browse mode turns off all function keys; in ReadOnly mode F9, F11 and F12 do nothing,
        // because their buttons are hidden and the checks look at Visible as well as Enabled.
        if (AppSettings.Mode != AppSettings.AccessMode.Browse)
        {
            keyPressed(e.KeyCode, e.Control, out bret);
        }

        if (bret == false)
        {
            e.Handled = bret;
        }
    }

    /// <summary>
    /// Maps the keys to actions: F9, F11 and F12 run Add, Edit and Delete only when that button is
    /// visible and enabled. F5 focuses Add, F6 focuses the grid and Ctrl+End closes the form, while
    /// F7, F8 and F10 do nothing. bret starts true, and no case sets it to false.
    /// </summary>
    private void keyPressed(Keys e, bool Control, out bool bret)
    {
        bret = true;
        switch (e)
        {
            case Keys.F7:
            case Keys.F8:
            case Keys.F10:
                bret = true;
                break;
            case Keys.F9:
                if (btnAdd.Visible && btnAdd.Enabled) btnAdd_Click(null, null);
                else bret = true;
                break;
            case Keys.F11:
                if (btnEdit.Visible && btnEdit.Enabled) btnEdit_Click(null, null);
                else bret = true;
                break;
            case Keys.F12:
                if (btnDelete.Visible && btnDelete.Enabled) btnDelete_Click(null, null);
                else bret = true;
                break;
            case Keys.F5:
                btnAdd.Focus();
                break;
            case Keys.F6:
                grdData.Focus();
                break;
            case Keys.End:
                if (Control)
                    btnClose_Click(null, null);
                break;
            default:
                bret = true;
                break;
        }
    }

    private void Bank_Shown(object sender, EventArgs e)
    {
        // Registers this form through SetFocusedControl except in Browse mode; Bank_FormClosing
        // clears it with an empty string.
        if (AppSettings.Mode != AppSettings.AccessMode.Browse)
        {
            DataHelper.SetFocusedControl(Messages.BankForm);
        }
    }

    private void Bank_FormClosing(object sender, FormClosingEventArgs e)
    {
        DataHelper.SetFocusedControl(string.Empty);
    }

    private void gdvData_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        // Turns off the grid's built-in menu so that only the GridHelper menu from gdvData_MouseUp
        // appears.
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

    /// <summary>
    /// MultiSelect on gdvData lets Delete act on several rows at once. All three columns are
    /// read-only and not editable. colBankId is never made visible, so it serves only as the stored
    /// key, and colBankName carries a row count summary.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryListForm));
        this.panelControl1 = new PanelControl();
        this.btnClose = new SimpleButton();
        this.btnDelete = new SimpleButton();
        this.btnEdit = new SimpleButton();
        this.btnAdd = new SimpleButton();
        this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
        this.repositoryItemTextEdit2 = new RepositoryItemTextEdit();
        this.gdvData = new GridView();
        this.colBankId = new GridColumn();
        this.colBankName = new GridColumn();
        this.colBankFullName = new GridColumn();
        this.grdData = new GridControl();
        ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
        this.panelControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gdvData)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
        this.SuspendLayout();
        // 
        // panelControl1
        // 
        this.panelControl1.BorderStyle = BorderStyles.NoBorder;
        this.panelControl1.Controls.Add(this.btnClose);
        this.panelControl1.Controls.Add(this.btnDelete);
        this.panelControl1.Controls.Add(this.btnEdit);
        this.panelControl1.Controls.Add(this.btnAdd);
        this.panelControl1.Dock = DockStyle.Bottom;
        this.panelControl1.Location = new System.Drawing.Point(0, 290);
        this.panelControl1.Name = "panelControl1";
        this.panelControl1.Size = new System.Drawing.Size(455, 43);
        this.panelControl1.TabIndex = 2;
        // 
        // btnClose
        // 
        this.btnClose.DialogResult = DialogResult.Cancel;
        this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
        this.btnClose.Location = new System.Drawing.Point(373, 6);
        this.btnClose.Name = "btnClose";
        this.btnClose.RightToLeft = RightToLeft.No;
        this.btnClose.Size = new System.Drawing.Size(72, 30);
        this.btnClose.TabIndex = 25;
        this.btnClose.Text = "Close";
        this.btnClose.Click += new EventHandler(this.btnClose_Click);
        // 
        // btnDelete
        // 
        this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
        this.btnDelete.Location = new System.Drawing.Point(166, 6);
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Size = new System.Drawing.Size(72, 30);
        this.btnDelete.TabIndex = 26;
        this.btnDelete.Text = "Delete";
        this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
        // 
        // btnEdit
        // 
        this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
        this.btnEdit.Location = new System.Drawing.Point(88, 6);
        this.btnEdit.Name = "btnEdit";
        this.btnEdit.Size = new System.Drawing.Size(72, 30);
        this.btnEdit.TabIndex = 27;
        this.btnEdit.Text = "Edit";
        this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
        // 
        // btnAdd
        // 
        this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
        this.btnAdd.Location = new System.Drawing.Point(10, 6);
        this.btnAdd.Name = "btnAdd";
        this.btnAdd.Size = new System.Drawing.Size(72, 30);
        this.btnAdd.TabIndex = 24;
        this.btnAdd.Text = "Add";
        this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
        // 
        // repositoryItemTextEdit1
        // 
        this.repositoryItemTextEdit1.AutoHeight = false;
        this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
        // 
        // repositoryItemTextEdit2
        // 
        this.repositoryItemTextEdit2.AutoHeight = false;
        this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
        // 
        // gdvData
        // 
        this.gdvData.Columns.AddRange(new GridColumn[] {
            this.colBankId,
            this.colBankName,
            this.colBankFullName});
        this.gdvData.GridControl = this.grdData;
        this.gdvData.Name = "gdvData";
        this.gdvData.OptionsSelection.MultiSelect = true;
        this.gdvData.OptionsView.ShowGroupPanel = false;
        this.gdvData.PopupMenuShowing += new PopupMenuShowingEventHandler(this.gdvData_PopupMenuShowing);
        this.gdvData.CellValueChanged += new CellValueChangedEventHandler(this.gdvData_CellValueChanged);
        this.gdvData.InvalidRowException += new InvalidRowExceptionEventHandler(this.gdvData_InvalidRowException);
        this.gdvData.ValidateRow += new ValidateRowEventHandler(this.gdvData_ValidateRow);
        this.gdvData.MouseUp += new MouseEventHandler(this.gdvData_MouseUp);
        // 
        // colBankId
        // 
        this.colBankId.Caption = "ชุดรายละเอียดธนาคาร";
        this.colBankId.FieldName = "ชุดรายละเอียดธนาคาร";
        this.colBankId.Name = "colBankId";
        this.colBankId.OptionsColumn.AllowEdit = false;
        this.colBankId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colBankId.OptionsColumn.ReadOnly = true;
        this.colBankId.OptionsFilter.AllowAutoFilter = false;
        this.colBankId.OptionsFilter.AllowFilter = false;
        // 
        // colBankName
        // 
        this.colBankName.Caption = "ธนาคาร";
        this.colBankName.ColumnEdit = this.repositoryItemTextEdit1;
        this.colBankName.FieldName = "ธนาคาร";
        this.colBankName.Name = "colBankName";
        this.colBankName.OptionsColumn.AllowEdit = false;
        this.colBankName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colBankName.OptionsColumn.ReadOnly = true;
        this.colBankName.OptionsFilter.AllowAutoFilter = false;
        this.colBankName.OptionsFilter.AllowFilter = false;
        this.colBankName.Summary.AddRange(new GridSummaryItem[] {
            new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "{0}", string.Empty)});
        this.colBankName.Visible = true;
        this.colBankName.VisibleIndex = 0;
        this.colBankName.Width = 145;
        // 
        // colBankFullName
        // 
        this.colBankFullName.Caption = "ชื่อธนาคาร";
        this.colBankFullName.ColumnEdit = this.repositoryItemTextEdit2;
        this.colBankFullName.FieldName = "ชื่อธนาคาร";
        this.colBankFullName.Name = "colBankFullName";
        this.colBankFullName.OptionsColumn.AllowEdit = false;
        this.colBankFullName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.colBankFullName.OptionsColumn.ReadOnly = true;
        this.colBankFullName.OptionsFilter.AllowAutoFilter = false;
        this.colBankFullName.OptionsFilter.AllowFilter = false;
        this.colBankFullName.Visible = true;
        this.colBankFullName.VisibleIndex = 1;
        this.colBankFullName.Width = 388;
        // 
        // grdData
        // 
        this.grdData.Dock = DockStyle.Fill;
        this.grdData.Location = new System.Drawing.Point(0, 0);
        this.grdData.MainView = this.gdvData;
        this.grdData.Name = "grdData";
        this.grdData.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2});
        this.grdData.Size = new System.Drawing.Size(455, 290);
        this.grdData.TabIndex = 0;
        this.grdData.ViewCollection.AddRange(new BaseView[] {
            this.gdvData});
        // 
        // Bank
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(455, 333);
        this.Controls.Add(this.grdData);
        this.Controls.Add(this.panelControl1);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.KeyPreview = true;
        this.Name = "Bank";
        this.Text = "Bank";
        this.FormClosing += new FormClosingEventHandler(this.Bank_FormClosing);
        this.Load += new EventHandler(this.Bank_Load);
        this.Shown += new EventHandler(this.Bank_Shown);
        this.KeyDown += new KeyEventHandler(this.Bank_KeyDown);
        this.Resize += new EventHandler(this.Bank_Resize);
        ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
        this.panelControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gdvData)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
        this.ResumeLayout(false);
    }
}
