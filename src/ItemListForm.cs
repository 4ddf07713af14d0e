/*
 * Shows the rows of table w_kclb (ID, JBMC, MXMC) in a grid and lets the user add, edit and delete
 * them. Load calls ReloadGrid, which builds a GridHelper and a DataAccess and binds the query
 * result to the grid. Add, edit and delete can be started from the buttons, from function keys or
 * from the helper's right-click menu, and each path calls the same button handler. Cell edits are
 * written back through the shared dataAccess field, and a successful write is recorded with
 * AuditLog.Write. ReloadGrid must run before any handler that uses dataAccess.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using MRG;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

/// <summary>
/// Summary description for ItemListForm.
/// </summary>
public sealed class ItemListForm : DevExpress.XtraEditors.XtraForm
{
	/// <summary>
	/// Designer component container; Dispose releases it only when it is not null.
	/// </summary>
	private System.ComponentModel.Container components = null;

	private DevExpress.XtraGrid.Columns.GridColumn colJBMC;
	private DevExpress.XtraGrid.Columns.GridColumn colMXMC;
	private DevExpress.XtraEditors.PanelControl panelControl1;
	private DevExpress.XtraEditors.PanelControl panelControl2;
	private DevExpress.XtraGrid.GridControl gridControl1;
	private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
	private DevExpress.XtraGrid.Columns.GridColumn colID;
	private DevExpress.XtraEditors.SimpleButton btnOK;
	private DevExpress.XtraEditors.SimpleButton btnCancel;
	private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edtJBMC;
	private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edtMXMC;
	private PriceCalculator priceCalculator;
	private DataAccess dataAccess;
	private DevExpress.XtraEditors.SimpleButton btnEdit;
	private DevExpress.XtraEditors.SimpleButton btnAdd;

	/// <summary>
	/// These field and table names must match the query text in ReloadGrid and the FieldName values
	/// set on the grid columns.
	/// </summary>
	private string idField = "ID";
	private string nameField = "JBMC";
	private string descriptionField = "MXMC";
	private string tableName = "w_kclb";

	/// <summary>
	/// Created once in the constructor and used to check permissions before add, edit and delete.
	/// </summary>
	private AccessChecker accessChecker;
	/// <summary>
	/// Replaced with a new instance on every ReloadGrid call.
	/// </summary>
	private GridHelper gridHelper;

	/// <summary>
	/// InitializeComponent runs first so the controls exist before anything else touches them;
	/// dataAccess and gridHelper stay null until ReloadGrid.
	/// </summary>
	public ItemListForm()
	{
		
		InitializeComponent();
		priceCalculator=new PriceCalculator(AppContext.CurrentUser);
		accessChecker = new AccessChecker();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemListForm));
		this.gridControl1 = new DevExpress.XtraGrid.GridControl();
		this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
		this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colJBMC = new DevExpress.XtraGrid.Columns.GridColumn();
		this.edtJBMC = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
		this.colMXMC = new DevExpress.XtraGrid.Columns.GridColumn();
		this.edtMXMC = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
		this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
		this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
		this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
		this.btnOK = new DevExpress.XtraEditors.SimpleButton();
		this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
		this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
		((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.edtJBMC)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.edtMXMC)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
		this.panelControl1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
		this.panelControl2.SuspendLayout();
		this.SuspendLayout();
		// 
		// gridControl1
		// 
		this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.gridControl1.Location = new System.Drawing.Point(0, 0);
		this.gridControl1.MainView = this.gridView1;
		this.gridControl1.Name = "gridControl1";
		this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
        this.edtMXMC,
        this.edtJBMC});
		this.gridControl1.Size = new System.Drawing.Size(432, 291);
		this.gridControl1.TabIndex = 0;
		this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.gridView1});
		// 
		// gridView1
		// 
		this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this.colID,
        this.colJBMC,
        this.colMXMC});
		this.gridView1.GridControl = this.gridControl1;
		this.gridView1.Name = "gridView1";
		this.gridView1.OptionsSelection.MultiSelect = true;
		this.gridView1.OptionsView.ShowGroupPanel = false;
		this.gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView1_PopupMenuShowing);
		this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
		this.gridView1.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridView1_InvalidRowException);
		this.gridView1.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridView1_ValidateRow);
		this.gridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseUp);
		// 
		// colID
		// 
		this.colID.Caption = "编号";
		this.colID.FieldName = "ID";
		this.colID.Name = "colID";
		this.colID.OptionsColumn.AllowEdit = false;
		this.colID.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.colID.OptionsColumn.ReadOnly = true;
		this.colID.OptionsFilter.AllowAutoFilter = false;
		this.colID.OptionsFilter.AllowFilter = false;
		this.colID.Width = 50;
		// 
		// colJBMC
		// 
		this.colJBMC.Caption = "名称";
		this.colJBMC.ColumnEdit = this.edtJBMC;
		this.colJBMC.FieldName = "JBMC";
		this.colJBMC.Name = "colJBMC";
		this.colJBMC.OptionsColumn.AllowEdit = false;
		this.colJBMC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.colJBMC.OptionsColumn.ReadOnly = true;
		this.colJBMC.OptionsFilter.AllowAutoFilter = false;
		this.colJBMC.OptionsFilter.AllowFilter = false;
		this.colJBMC.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
        new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "JBMC", "小计")});
		this.colJBMC.Visible = true;
		this.colJBMC.VisibleIndex = 0;
		this.colJBMC.Width = 145;
		// 
		// edtJBMC
		// 
		this.edtJBMC.AutoHeight = false;
		this.edtJBMC.MaxLength = 30;
		this.edtJBMC.Name = "edtJBMC";
		// 
		// colMXMC
		// 
		this.colMXMC.Caption = "描述";
		this.colMXMC.ColumnEdit = this.edtMXMC;
		this.colMXMC.FieldName = "MXMC";
		this.colMXMC.Name = "colMXMC";
		this.colMXMC.OptionsColumn.AllowEdit = false;
		this.colMXMC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.colMXMC.OptionsColumn.ReadOnly = true;
		this.colMXMC.OptionsFilter.AllowAutoFilter = false;
		this.colMXMC.OptionsFilter.AllowFilter = false;
		this.colMXMC.Visible = true;
		this.colMXMC.VisibleIndex = 1;
		this.colMXMC.Width = 388;
		// 
		// edtMXMC
		// 
		this.edtMXMC.AutoHeight = false;
		this.edtMXMC.MaxLength = 100;
		this.edtMXMC.Name = "edtMXMC";
		// 
		// panelControl1
		// 
		this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.panelControl1.Controls.Add(this.btnEdit);
		this.panelControl1.Controls.Add(this.btnAdd);
		this.panelControl1.Controls.Add(this.btnOK);
		this.panelControl1.Controls.Add(this.btnCancel);
		this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panelControl1.Location = new System.Drawing.Point(0, 291);
		this.panelControl1.Name = "panelControl1";
		this.panelControl1.Size = new System.Drawing.Size(432, 41);
		this.panelControl1.TabIndex = 1;
		// 
		// btnEdit
		// 
		this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
		this.btnEdit.Location = new System.Drawing.Point(90, 6);
		this.btnEdit.Name = "btnEdit";
		this.btnEdit.Size = new System.Drawing.Size(72, 30);
		this.btnEdit.TabIndex = 14;
		this.btnEdit.Text = "修改(F6)";
		this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
		// 
		// btnAdd
		// 
		this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
		this.btnAdd.Location = new System.Drawing.Point(12, 6);
		this.btnAdd.Name = "btnAdd";
		this.btnAdd.Size = new System.Drawing.Size(72, 30);
		this.btnAdd.TabIndex = 13;
		this.btnAdd.Text = "新增(F5)";
		this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
		// 
		// btnOK
		// 
		this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
		this.btnOK.Location = new System.Drawing.Point(168, 6);
		this.btnOK.Name = "btnOK";
		this.btnOK.Size = new System.Drawing.Size(72, 30);
		this.btnOK.TabIndex = 0;
		this.btnOK.Text = "删除(F12)";
		this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
		// 
		// btnCancel
		// 
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
		this.btnCancel.Location = new System.Drawing.Point(351, 6);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.btnCancel.Size = new System.Drawing.Size(72, 30);
		this.btnCancel.TabIndex = 1;
		this.btnCancel.Text = "返回(END)";
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		// 
		// panelControl2
		// 
		this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.panelControl2.Controls.Add(this.gridControl1);
		this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panelControl2.Location = new System.Drawing.Point(0, 0);
		this.panelControl2.Name = "panelControl2";
		this.panelControl2.Size = new System.Drawing.Size(432, 291);
		this.panelControl2.TabIndex = 0;
		// 
		// ItemListForm
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
		this.CancelButton = this.btnCancel;
		this.ClientSize = new System.Drawing.Size(432, 332);
		this.Controls.Add(this.panelControl2);
		this.Controls.Add(this.panelControl1);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.KeyPreview = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "ItemListForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "主机相关信息";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ItemListForm_FormClosing);
		this.Load += new System.EventHandler(this.ItemListForm_Load);
		this.Shown += new System.EventHandler(this.ItemListForm_Shown);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ItemListForm_KeyDown);
		this.Resize += new System.EventHandler(this.ItemListForm_Resize);
		((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.edtJBMC)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.edtMXMC)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
		this.panelControl1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
		this.panelControl2.ResumeLayout(false);
		this.ResumeLayout(false);

	}
	#endregion
	
	/// <summary>
	/// Rebuilds both the helper and the data access object on every call. When Fill returns a
	/// positive value, the method returns early and the grid keeps its previous data source.
	/// Setting dt to null only drops the local reference, because the grid still holds the table.
	/// </summary>
	public void ReloadGrid()
	{
		this.gridHelper = new GridHelper(this);
		this.gridHelper.jjn(true, true);
		this.gridHelper.jjn(true, true, true, false, false);

		// Registers the object-typed ItemListForm_Popup overload, so choices made in the helper's
		// menu are routed to the add, edit and delete handlers.
		this.gridHelper.jjn(new GridHelper.RefreshHandler(this.ItemListForm_Popup));
		dataAccess = new DataAccess(AppContext.CurrentUser);
		dataAccess.SetQuery("Select ID, JBMC, MXMC From w_kclb");
		DataTable dt = null;
		if (dataAccess.Fill(tableName, ref dt, true) > 0)
			return;
		gridControl1.DataSource = dt;
		dt = null;
		gridView1.BestFitColumns();

	}

	/// <summary>
	/// ReloadGrid runs before the button setup so that dataAccess exists before any handler can
	/// fire. In ReadOnly and ViewOnly modes the three edit buttons are hidden and disabled. In any
	/// other mode only Visible is set, and Enabled keeps its designer value.
	/// </summary>
	private void ItemListForm_Load(object sender, System.EventArgs e)
	{
		ReloadGrid();
		if (AppSettings.CurrentAccessMode == AccessMode.ReadOnly || AppSettings.CurrentAccessMode == AccessMode.ViewOnly)
		{
			this.btnAdd.Visible = false;
			this.btnEdit.Visible = false;
			this.btnOK.Visible = false;
			this.btnAdd.Enabled = false;
			this.btnEdit.Enabled = false;
			this.btnOK.Enabled = false;
			return;
		}
		this.btnAdd.Visible = true;
		this.btnEdit.Visible = true;
		this.btnOK.Visible = true;
	}

	private void gridView1_MouseUp(object sender, MouseEventArgs e)
	{
		// Responds only to the right mouse button outside the two restricted modes. It passes the
		// click point relative to the grid and the cursor's screen position to the helper.
		if (AppSettings.CurrentAccessMode != AccessMode.ReadOnly && AppSettings.CurrentAccessMode != AccessMode.ViewOnly && e.Button == MouseButtons.Right)
			this.gridHelper.jjn(gridControl1, e.Location, Control.MousePosition);
	}

	/// <summary>
	/// Matches e.ToString() exactly against three menu captions; any other text does nothing. The
	/// handlers are called with null arguments because none of them reads its parameters.
	/// </summary>
	private void ItemListForm_Popup (object sender, object e)
	{	
		if (e.ToString().Equals("新增(Ctrl+N)"))
		{
			btnAdd_Click(null, null);
			return;
		}
		else if (e.ToString().Equals("修改(Ctrl+M)"))
		{
			btnEdit_Click(null, null);
			return;
		}
		else if (e.ToString().Equals("删除(Ctrl+R)"))
		{
			btnOK_Click(null, null);
			return;
		}			
	}


    /// <summary>
    /// Reads the edited row's ID and name cells. An edit to the name column inserts a row when the
    /// ID cell is empty, and otherwise updates the row whose ID matches. An edit to the description
    /// column also updates by ID. Values that are blank after trimming skip the database write. For
    /// example, a new row with ID "" and name "A" gives old_IDValue "" and IDValue "A", so it takes
    /// the insert branch, and afterwards "A" is written into the ID cell.
    /// </summary>
    private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        String old_IDValue = gridView1.GetRowCellValue(e.RowHandle, idField).ToString();
        String IDValue = gridView1.GetRowCellValue(e.RowHandle, nameField).ToString();
        object JBMC = e.Value;

        if (e.Column.FieldName.Equals(nameField) && IDValue != old_IDValue)
        {
            if (old_IDValue.Equals(string.Empty))
            {
                if (!JBMC.ToString().Trim().Equals(string.Empty))
                {
                    dataAccess.BeginCommand(CommandKind.Insert, tableName);
                    dataAccess.AddParameter(nameField, JBMC);
                    if (dataAccess.ExecuteCommand() == 0)
                    {
                        AuditLog.Write(AuditLog.TelemetryEvent.Operation, JBMC.ToString(), "新增主机相关信息", AuditLog.AuditSource.Insert, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName() , AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, Application.ProductVersion);
                    }
                }
            }
            else
            {
                if (!JBMC.ToString().Trim().Equals(string.Empty))
                {
                    dataAccess.BeginCommand(CommandKind.Update, tableName);
                    dataAccess.AddParameter(nameField, JBMC);
                    dataAccess.AddWhere(nameField, "ID = {0}", old_IDValue, string.Empty);
                    if (dataAccess.ExecuteCommand() == 0)
                    {
                        AuditLog.Write(AuditLog.TelemetryEvent.Operation, JBMC.ToString(), "修改主机相关信息", AuditLog.AuditSource.Update, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, Application.ProductVersion);
                    }
                }
            }
            // If writing the ID cell raises this event again, the changed column is ID, which
            // matches neither branch, so no second write occurs.
            gridView1.SetRowCellValue(e.RowHandle, idField, IDValue);
        }
        else if (e.Column.FieldName.Equals(descriptionField))
        {
            if (!JBMC.ToString().Trim().Equals(string.Empty))
            {
                dataAccess.BeginCommand(CommandKind.Update, tableName);
                dataAccess.AddParameter(descriptionField, JBMC);
                dataAccess.AddWhere(nameField, "ID = {0}", old_IDValue, string.Empty);
                if (dataAccess.ExecuteCommand() == 0)
                {
                    AuditLog.Write(AuditLog.TelemetryEvent.Operation, JBMC.ToString(), "修改主机相关信息", AuditLog.AuditSource.Update, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, Application.ProductVersion);
                }
            }
        }
    }


	/// <summary>
	/// Rejects a row whose name is blank after trimming and shows a message. If reading the name
	/// cell throws, the row is left valid.
	/// </summary>
	private void gridView1_ValidateRow(object sender, ValidateRowEventArgs e)
	{
		string JBMC = string.Empty;
		try
		{
			JBMC = gridView1.GetRowCellValue(e.RowHandle, nameField).ToString ();
		}
		catch (Exception )
		{
			return;
		}

		if ((JBMC.Trim ().Equals (string.Empty)))
		{
			e.Valid = false;
			MessageBox.Show ("ID不可以为空", AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		}	
	}

	/// <summary>
	/// NoAction stops the grid from showing its own error for rows ValidateRow rejected, since that
	/// method already showed a message.
	/// </summary>
	private void gridView1_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
	{
		e.ExceptionMode = ExceptionMode.NoAction;
	}

	/// <summary>
	/// Keeps the cancel button 6 pixels in from the right edge, based on the form's outer Width.
	/// </summary>
	private void ItemListForm_Resize(object sender, System.EventArgs e)
	{
		btnCancel.Left = this.Width - btnCancel.Width - 6;
	}

	/// <summary>
	/// Clearing dataAccess means handlers that use it need ReloadGrid to run again first.
	/// </summary>
	private void btnCancel_Click(object sender, System.EventArgs e)
	{
	    dataAccess = null;
		this.Close();
		
	}

	/// <summary>
	/// Requires delete permission from aop, and its out value is passed to every DeleteSingleItem
	/// call for the audit record. Confirmation is asked once before the loop. Each selected row is
	/// deleted by its name value, and the result is stored under its row handle.
	/// </summary>
	private void btnOK_Click(object sender, System.EventArgs e)
	{
        string strPUBLIC;
        int iCt;
        if (accessChecker.aop(StringResolver.sen(-1292660170), AccessChecker.AccessLevel.Delete, true, out strPUBLIC) == false)
		{
			return;
		}
		string GYSID;
		GYSID = string.Empty;
		iCt = 0;

        if (MessageBox.Show(string.Format (@"确认要删除 {0} 主机相关信息 ?", GYSID), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.No)
            return;

        Dictionary<int, bool> rows = new Dictionary<int, bool>();
		foreach (int select in gridView1.GetSelectedRows())
		{
			iCt = iCt + 1;
			GYSID = gridView1.GetRowCellValue(select, nameField).ToString();
            bool delOk = DeleteSingleItem(GYSID, strPUBLIC);
            rows.Add(select, delOk);
		}

        // Rows are removed from the highest handle down. With handles 2 and 5, removing 5 first
        // leaves handle 2 unchanged, whereas removing 2 first would shift 5 to 4.
        foreach (var item in rows.OrderByDescending(r=>r.Key))
        {
            Console.WriteLine("{0} {1}", item.Key, item.Value);
            if (item.Value)
            {
                gridView1.DeleteRow(item.Key);
            }
        }

        // The count is checked only after the confirmation, so with no selection the user is asked
        // to confirm and then sees this message.
        if (iCt == 0)
        {
            MessageBox.Show(@"先选择其中一行再继续操作", AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
        AppController ak = new AppController(AppContext.CurrentUser.GetConnectionString());
        ak.amtu();
	}

    /// <summary>
    /// Returns true whenever no DataAccessException is thrown, whatever ExecuteCommand returns; the
    /// audit record is written only when it returns 0. Exceptions of other types propagate to the
    /// caller.
    /// </summary>
    private bool DeleteSingleItem(string ID, string czy)
    {
        bool flag = false;
        try
        {
            dataAccess.BeginCommand(CommandKind.Delete, tableName);
            dataAccess.AddWhere(nameField, "ID = {0}", ID, string.Empty);
            if (dataAccess.ExecuteCommand() == 0)
            {
                AuditLog.Write(AuditLog.TelemetryEvent.Operation, ID, "删除主机相关信息", AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, Application.ProductVersion, czy);
            }

            flag = true;
        }
        catch (DataAccessException ex)
        {
            DialogLauncher.ShowMessageDialog(string.Format(@"删除主机相关信息: {0}", ID), ex.Message);
            flag = false;
        }
        return flag;
    }

	/// <summary>
	/// Requires add permission, then opens the editor modally with the permission's out value in
	/// applicationVersion.
	/// </summary>
	private void btnAdd_Click(object sender, System.EventArgs e)
	{
        string strPUBLIC;
        if (accessChecker.aop(StringResolver.sen(-1292660170), AccessChecker.AccessLevel.Add, true, out strPUBLIC) == false)
        {
            return;
        }
		RecordEditForm5 cId = new RecordEditForm5();
		cId.applicationVersion = strPUBLIC;
		cId.ShowDialog();
		AppController ak = new AppController(AppContext.CurrentUser.GetConnectionString());
		ak.amtu();
	}

	/// <summary>
	/// Takes the first selected row. With no selection, indexing [0] throws, and the catch shows a
	/// prompt instead.
	/// </summary>
	private void btnEdit_Click(object sender, System.EventArgs e)
	{
        string strPUBLIC;
        if (accessChecker.aop(StringResolver.sen(-1292660170), AccessChecker.AccessLevel.Edit, true, out strPUBLIC) == false)
        {
            return;    
        }     
  
		int row = -1;
		string ID = string.Empty;
		try
		{
			row = gridView1.GetSelectedRows()[0];
            ID = gridView1.GetRowCellValue(row, nameField).ToString();
		}
	    catch (Exception)
        {
            MessageBox.Show(@"请先选择其中一行再继续操作", AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
        
		RecordEditForm5 cId = new RecordEditForm5(ID);
		cId.applicationVersion = strPUBLIC;
		cId.ShowDialog();
		AppController ak = new AppController(AppContext.CurrentUser.GetConnectionString());
		ak.amtu();
	}

	/// <summary>
	/// Key handling is skipped entirely in ViewOnly mode.
	/// </summary>
	private void ItemListForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		bool Cancel = true;
		if (AppSettings.CurrentAccessMode != AccessMode.ViewOnly)
			this.ItemListForm_Popup(e.KeyCode, e.Control, ref Cancel);
		if (!Cancel)
			e.Handled = Cancel;
	}

	/// <summary>
	/// F9, F11 and F12 run add, edit and delete only while the matching button is enabled, so in
	/// ReadOnly mode they do nothing. F5 and F6 only move focus. End closes the form only when bx,
	/// the Control-key flag, is true.
	/// </summary>
	private void ItemListForm_Popup (System.Windows.Forms.Keys e, bool bx, ref bool Cancel)
	{
		Cancel = true;
		switch (e)
		{
			case System.Windows.Forms.Keys.F9:
				if (this.btnAdd.Enabled)
				{
					btnAdd_Click(null, null);
					return;
				}
				break;
			case System.Windows.Forms.Keys.F11:
				if (this.btnEdit.Enabled)
				{
					btnEdit_Click(null, null);
					return;
				}
				break;
			case System.Windows.Forms.Keys.F12:
				if (this.btnOK.Enabled)
				{
					btnOK_Click(null, null);
					return;
				}
				break;
			case System.Windows.Forms.Keys.F5:
				this.btnAdd.Focus();
				break;
			case System.Windows.Forms.Keys.F6:
				this.gridControl1.Focus();
				break;
			case System.Windows.Forms.Keys.End:
				if (bx)
				{
					btnCancel_Click(null, null);
					return;
				}
				break;
		}
		Cancel = true;

	}
    
	/// <summary>
	/// Sets the status text on show; FormClosing clears it again.
	/// </summary>
	private void ItemListForm_Shown(object sender, System.EventArgs e)
	{
		if (AppSettings.CurrentAccessMode != AccessMode.ViewOnly)
			DataHelper.SetStatus(Messages.vba);
	}


	private void ItemListForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		DataHelper.SetStatus(string.Empty);
	}


	/// <summary>
	/// Suppresses the grid's built-in context menu, so a right click shows only the helper's menu
	/// opened from MouseUp.
	/// </summary>
	private void gridView1_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
	{
		e.Allow = false;
	}

}
