/*
 * Shows the rows of one database table in a grid and lets an authorised terminal add, edit or
 * delete them, writing an audit entry after each successful change. On Load, DisplayForm calls
 * LoadData to fill the grid through the shared DataAccess object oDev, then hides the action
 * buttons on Client or Viewer terminals. The buttons, the right-click menu and the F9, F11 and F12
 * keys all lead into the same three click handlers. Add and edit open a LookupEditForm dialog,
 * while delete and in-grid cell edits build commands on oDev directly, so LoadData must have run
 * first. The add, edit and delete handlers each finish by handing a new connection to
 * AppController and calling jtGetData.
 */
using Npgsql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Drawing;

/// <summary>
/// เมนู จัดการข้อมูล DataLog สำหรับซ่อมแซม DataBase บนเครื่อง POS
/// </summary>
public sealed class RecordListForm : XtraForm
{
	private PriceCalculator oDB = null;
	private AccessChecker oPOSMaster = null;
	/// <summary>
	/// Created in LoadData and reused by the cell-edit handler and by DeleteDataLog; btnClose_Click
	/// clears it.
	/// </summary>
	private DataAccess oDev;
	/// <summary>
	/// Built in LoadData; it supplies the right-click menu that gcPopDatalog_MouseUp shows.
	/// </summary>
	private GridHelper pm;

	// ชื่อฟิลด์
	private string FIELD_NAME = StringResolver.sen(-1292735196);
	/// <summary>
	/// Column and table names are resolved once per form instance; FIELD_CMD is also the match
	/// column in every update and delete condition.
	/// </summary>
	private string FIELD_CMD = StringResolver.sen(-1292825454);
	private string FIELD_DISC = StringResolver.sen(-1292735180);
	private string TABLE_NAME = StringResolver.sen(-1292885273);
	private IContainer components;
	private DevExpress.XtraGrid.Views.Grid.GridView gv;
	private GridColumn FIELD_Name;
	private GridColumn FIELD_CMDS;
	private DevExpress.XtraGrid.GridControl gc;
	private GridColumn FIELD_Sec;
	private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rpTextCmd;
	private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rpTextName;
	private PanelControl panel2;
	private SimpleButton btnAdd1;
	private SimpleButton btnEdit1;
	private SimpleButton btnDel1;
	private SimpleButton btnClose;

	/// <summary>
	/// Constructor
	/// </summary>
	public RecordListForm()
	{
		InitializeComponent();
		oDB = new PriceCalculator(AppContext.CurrentUser);
		// Used at the start of the add, edit and delete handlers to check the current user's
		// permission.
		oPOSMaster = new AccessChecker();
	}

	/// <summary>
	/// Initial form
	/// </summary>
	public void LoadData()
	{			
		// GridHelper is recreated each time LoadData runs, so the context-menu callback is bound
		// again on every reload.
		pm = new GridHelper(this);
		pm.SelectConnectMode(true, true);
		pm.SetConnectMode(true, true, true, false, false);
		// The right-click menu's picks go to gcPopDatalog_Click, which runs add, edit or delete.
		pm.SetDisplayData(new GridHelper.RefreshHandler(gcPopDatalog_Click));

		oDev = new DataAccess(AppContext.CurrentUser);
		oDev.jtOpenQuery(StringResolver.sen(-1292735801));

		// หา จำนวนข้อมูลทั้งหมด
		DataTable oDataTable = null;
		// A positive return is treated as failure: the grid keeps its previous data source and the
		// column fit is skipped.
		if (oDev.jtGetDataToDataTable(TABLE_NAME, ref oDataTable, true) > 0) return;
		// แสดงข้อมูล
		gc.DataSource = oDataTable;
		// Sizes the columns to the newly bound contents.
		gv.BestFitColumns();
		oDataTable = null;
	}

	/// <summary>
	/// Display form
	/// </summary>
	private void DisplayForm(object sender, EventArgs e)
	{
		LoadData();
		// Client and Viewer terminals get a read-only view; every other mode shows all three
		// buttons, so a later reload in another mode restores them.
		if (AppSettings.gliTypePOS == AppSettings.AccessMode.Client || AppSettings.gliTypePOS == AppSettings.AccessMode.Viewer)
		{
			btnDel1.Visible = false;
			btnEdit1.Visible = false;
			btnAdd1.Visible = false;
		}
		else
		{
			btnDel1.Visible = true;
			btnEdit1.Visible = true;
			btnAdd1.Visible = true;
		}
	}

	/// <summary>
	/// จังหวะกดปุ่มเมาส์บนตาราง
	/// </summary>
	private void gcPopDatalog_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		// This is the same mode check as in DisplayForm, so the hidden actions can't be reached by
		// right-click either.
		if (AppSettings.gliTypePOS != AppSettings.AccessMode.Client && AppSettings.gliTypePOS != AppSettings.AccessMode.Viewer)
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
				pm.ShowContextMenu(gc, e.Location, System.Windows.Forms.Control.MousePosition);
	}

	/// <summary>
	/// Execute click context on grid.
	/// </summary>
	private void gcPopDatalog_Click(object sender, object e)
	{
		// The chosen menu item arrives as e and is compared by its string form; a value that
		// matches none of the three does nothing.
		if (e.ToString().Equals(StringResolver.sen(-1292807187)))
		{
			btnAdd1_Click(null, null);
		}
		else if (e.ToString().Equals(StringResolver.sen(-1292807181)))
		{
			btnEdit1_Click(null, null);
		}
		else if (e.ToString().Equals(StringResolver.sen(-1292807290)))
		{
			btnDel1_Click(null, null);
		}
	}

	/// <summary>
	/// Update data to database.
	/// </summary>
	private void rpTextCmd_EditValueChanged(object sender, CellValueChangedEventArgs e)
	{
		// Both values are read after the cell has changed; the FIELD_NAME cell holds the last
		// saved key, and it is overwritten at the end of the key branch so that the next edit
		// matches the new value.
		string vsOldData = gv.GetRowCellValue(e.RowHandle, FIELD_NAME).ToString();
		string vsNewData = gv.GetRowCellValue(e.RowHandle, FIELD_CMD).ToString();

		// ตรวจสอบว่าค่าเดิมเท่ากั
		object oValue = e.Value;
		if (e.Column.FieldName.Equals(FIELD_CMD)) // ตรวจสอบชื่อฟิลด์
		{
			// เปลี่ยนค่าจริง
			if (!vsNewData.Equals(vsOldData))
			{
				// An empty previous key means the row has never been saved, so an insert is issued
				// instead of an update keyed on the old value.
				if (vsOldData.Equals(string.Empty))
				{
					// A blank or whitespace-only value writes nothing to the database, but the
					// grid copy below is still updated.
					if (!oValue.ToString().Trim().Equals(string.Empty))
					{
						oDev.jtAddData(DataAccess.CommandKind.jtAdd, TABLE_NAME);
						oDev.jtSetRecordData(FIELD_CMD, oValue);
						// A return of zero is taken as success, and only then is the audit entry
						// written.
						if (oDev.jtExecuteCommand() == 0)
						{
							AuditLog.sbInsertLogUpdateDataBase(AuditLog.TelemetryEvent.DataLog, oValue.ToString(), StringResolver.sen(-1292735854), AuditLog.AuditSource.Add, AccessChecker.AccessLevel2, AppSettings.gsComputerID, DataHelper.GetStationName(), AppSettings.gsPCName,
								DateTime.Now, AppInfo.gsUserID, Application.ProductVersion);
                        }
					}
				}
				else
				{
					if (!oValue.ToString().Trim().Equals(string.Empty))
					{
						oDev.jtAddData(DataAccess.CommandKind.jtModify, TABLE_NAME);
						oDev.jtSetUpdateData(FIELD_CMD, oValue);
						// The update targets the record whose key column still equals the
						// previously saved value.
						oDev.jtSetQueryCondition(FIELD_CMD, StringResolver.sen(-1292828373), vsOldData, string.Empty);
						if (oDev.jtExecuteCommand() == 0)
						{
							AuditLog.sbInsertLogUpdateDataBase(AuditLog.TelemetryEvent.DataLog, oValue.ToString(), StringResolver.sen(-1292735830), AuditLog.AuditSource.Modify, AccessChecker.AccessLevel2, AppSettings.gsComputerID, DataHelper.GetStationName(), AppSettings.gsPCName,
								DateTime.Now, AppInfo.gsUserID, Application.ProductVersion);
                        }
                    }
				}
                // เปลี่ยนค่้าที่่แสดงผลบนกริด
			    gv.SetRowCellValue(e.RowHandle, FIELD_NAME, vsNewData);
                return;
			}
		}
		else if (e.Column.FieldName.Equals(FIELD_DISC))
		{
			// A description change updates the record in place, matched on the saved key, and is
			// skipped when the new text is blank.
			if (!oValue.ToString().Trim().Equals(string.Empty))
			{
				oDev.jtAddData(DataAccess.CommandKind.jtModify, TABLE_NAME);
				oDev.jtSetUpdateData(FIELD_DISC, oValue);
				oDev.jtSetQueryCondition(FIELD_CMD, StringResolver.sen(-1292828373), vsOldData, string.Empty);
				if (oDev.jtExecuteCommand() == 0)
				{
					AuditLog.sbInsertLogUpdateDataBase(AuditLog.TelemetryEvent.DataLog, oValue.ToString(), StringResolver.sen(-1292735830), AuditLog.AuditSource.Modify, AccessChecker.AccessLevel2, AppSettings.gsComputerID, DataHelper.GetStationName(), AppSettings.gsPCName,
								DateTime.Now, AppInfo.gsUserID, Application.ProductVersion);
                }
			}
		}
	}

	/// <summary>
	/// Validate data.
	/// </summary>
	private void gv_ValidateRow(object sender, ValidateRowEventArgs e)
	{
		string vsDatalog = string.Empty;
		try
		{
			// A null cell makes ToString throw; the catch then returns and leaves the row valid.
			vsDatalog = gv.GetRowCellValue(e.RowHandle, FIELD_CMD).ToString();
		}
		catch (Exception)
		{
			return;
		}
		if (vsDatalog.Trim().Equals(string.Empty))
		{
			// Marking the row invalid keeps focus on it, and gv_InvalidRowException suppresses the
			// grid's own error box, so only this message appears.
			e.Valid = false;
			MessageBox.Show(StringResolver.sen(-1292660357), AppInfo.gsWarningText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
		}
    }

	/// <summary>
	/// Invalid exception row.
	/// </summary>
	private void gv_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
	{
		// NoAction stops the grid from showing its own prompt for a row rejected in
		// gv_ValidateRow.
		e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
	}

	/// <summary>
	/// Insert data.
	/// </summary>
	private void btnAdd1_Click(object sender, EventArgs e)
	{
		string vsSequence;
		// On success jtHasAccess returns a sequence through vsSequence, which is passed on as
		// auditNote; on failure the handler returns without further action.
		if(!oPOSMaster.jtHasAccess(StringResolver.sen(-1292664740), AccessChecker.AccessLevel.Insert, true, out vsSequence))
		{
			return;
		}

		// show form
		LookupEditForm oShow = new LookupEditForm() {
			auditNote = vsSequence
		};
		oShow.ShowDialog();

		// After the modal dialog closes, a fresh connection is given to AppController; the grid
		// itself is not reloaded here.
		AppController oSys = new AppController(AppContext.CurrentUser.CreateConnection());
		oSys.jtGetData();
    }

	/// <summary>
	/// Update data log.
	/// </summary>
	private void btnEdit1_Click(object sender, EventArgs e)
	{
		int vsSelectedRow = -1;
		string vsDataLog = string.Empty;
		string vsSequence;

		if (!oPOSMaster.jtHasAccess(StringResolver.sen(-1292664740), AccessChecker.AccessLevel.Edit, true, out vsSequence))
		{
			return;
		}
		try // ตรวจสอบ empty row
		{
			// With no selection GetSelectedRows gives an empty array, so [0] throws and the catch
			// shows the warning; when several rows are selected, only the first is edited.
			vsSelectedRow = gv.GetSelectedRows()[0];
			vsDataLog = gv.GetRowCellValue(vsSelectedRow, FIELD_CMD).ToString();
		}
		catch (Exception)
		{
			MessageBox.Show(StringResolver.sen(-1292786070), AppInfo.gsWarningText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}

		// ประมวลผลหน้าจอ
		LookupEditForm oDataLog = new LookupEditForm(vsDataLog)
		{
			auditNote = vsSequence
		};
		oDataLog.ShowDialog();

		AppController oSys = new AppController(AppContext.CurrentUser.CreateConnection());
		oSys.jtGetData();
	}

	/// <summary>
	/// Delete data.
	/// </summary>
	private void btnDel1_Click(object sender, EventArgs e)
	{
		string vsSelectDatalog;
        string vsSequence;
		// Maps each selected row handle to whether its delete succeeded.
		Dictionary<int, bool> vaDataRow = new Dictionary<int, bool>();

		if (!oPOSMaster.jtHasAccess(StringResolver.sen(-1292664740), AccessChecker.AccessLevel.Delete, true, out vsSequence))
		{
			return;
		}

		vsSelectDatalog = string.Empty;
		int vsCountSelect = 0;
		// The confirmation is asked once for the whole selection, before any row is read.
		if (MessageBox.Show(string.Format(StringResolver.sen(-1292660433), vsSelectDatalog), AppInfo.gsWarningText, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			return;
		foreach (int Index in gv.GetSelectedRows())
		{
			vsCountSelect++;
			vsSelectDatalog = gv.GetRowCellValue(Index, FIELD_CMD).ToString();
			// Each row is deleted on its own, so a failure on one row doesn't stop the rest.
			var vbComplete = DeleteDataLog(vsSelectDatalog, vsSequence);
			vaDataRow.Add(Index, vbComplete);
        }

		// Rows are removed from the highest handle down, so earlier removals don't shift the
		// handles still waiting; for example, handles 1 and 4 are removed as 4 and then 1.
		foreach (KeyValuePair<int, bool> keyRow in vaDataRow.OrderByDescending(r => r.Key))
		{
			Console.WriteLine(StringResolver.sen(-1292786037), keyRow.Key, keyRow.Value);
			if (keyRow.Value) gv.DeleteRow(keyRow.Key);
		}
		// With nothing selected, nothing was deleted, so the AppController refresh is skipped.
		if (vsCountSelect == 0)
		{
			MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.gsWarningText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}

		AppController oSys = new AppController(AppContext.CurrentUser.CreateConnection());
		oSys.jtGetData();
	}

	/// <summary>
	/// Delete data log.
	/// </summary>
	private bool DeleteDataLog(string vsDatalog, string vsCat)
	{
		var vbComplete = false;
		try
		{
			// vbComplete becomes true whenever the command runs without throwing, even if
			// jtExecuteCommand returns nonzero and no audit entry is written, so the caller still
			// removes the grid row.
			oDev.jtAddData(DataAccess.CommandKind.jtDelete, TABLE_NAME);
			oDev.jtSetQueryCondition(FIELD_CMD, StringResolver.sen(-1292828373), vsDatalog, string.Empty);
			if (oDev.jtExecuteCommand() == 0)
			{
				AuditLog.sbInsertLogUpdateDataBase(AuditLog.TelemetryEvent.DataLog, vsDatalog, StringResolver.sen(-1292735932), AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2, AppSettings.gsComputerID,
					DataHelper.GetStationName(), AppSettings.gsPCName, DateTime.Now, AppInfo.gsUserID, Application.ProductVersion, vsCat);
            }
            vbComplete = true;
        }
        catch (DataAccessException oExcep)
		{
			// Only DataAccessException is caught here; any other exception propagates to
			// btnDel1_Click.
			DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292656911), vsDatalog), oExcep.Message);
			vbComplete = false;
		}

		return vbComplete;
	}

	/// <summary>
	/// Execute close form.
	/// </summary>
	private void btnClose_Click(object sender, EventArgs e)
	{
		oDev = null;
		// Close raises FormClosing, which clears the make date.
		Close();
	}

	/// <summary>
	/// Execute resize form.
	/// </summary>
	private void frmDataLogMaintenance_Resize(object sender, EventArgs e)
	{
		// Keeps the close button 6 pixels from the right edge; for example, a width of 455 and a
		// button width of 72 give Left = 377.
		btnClose.Left = Width - btnClose.Width - 6;
	}

	/// <summary>
	/// Execute key down on form.
	/// </summary>
	private void frmDataLogMaintenance_KeyDown(object sender, KeyEventArgs e)
	{
		// The form sets KeyPreview, so it sees these keys before the grid does.
		bool vbCheckKeyPress = true; // ให้พิมพ์ได้ทั้งหมด
		// Hot keys are ignored only for Viewer; on a Client terminal F9, F11 and F12 do nothing
		// because their buttons are hidden and the checks look at Visible as well as Enabled.
		if (AppSettings.gliTypePOS != AppSettings.AccessMode.Viewer) jnHotKeyPress(e.KeyCode, e.Control, ref vbCheckKeyPress);
		if (!vbCheckKeyPress)
		{
			e.Handled = vbCheckKeyPress;
		}
	}

	/// <summary>
	/// กดปุ่มบนหน้าจอ
	/// </summary>
	private void jnHotKeyPress(Keys keyData, bool Shift, ref bool vbReturn)
	{
		vbReturn = true;
		switch (keyData)
		{
			case Keys.F9:
				// The Visible and Enabled checks follow the button state set in DisplayForm.
				if (btnAdd1.Visible && btnAdd1.Enabled)
				{
					// F9 = ปุ่มเพิ่มรายการ
					btnAdd1_Click(null, null);
				}
				break;
			case Keys.F11:
				if (btnEdit1.Visible && btnEdit1.Enabled)
				{
					// F11 = ปุ่มแก้ไขรายการข้อมูลล็อก
					btnEdit1_Click(null, null);
				}
				break;
			case Keys.F12:
				if (btnDel1.Visible && btnDel1.Enabled)
				{
					// F12 = ปุ่มลบรายการข้อมูลล็อก
					btnDel1_Click(null, null);
				}
				break;
			case Keys.F5:
				btnAdd1.Focus();
				break;
			case Keys.F6:
				gc.Focus();
				break; // เลือกตารางบนจอภาพ
			case Keys.End:
				// The caller passes e.Control into Shift, so Ctrl+End closes the form.
				if (Shift)
					btnClose_Click(null, null);
				              else
				                  vbReturn = true;
				break;
			default:
				vbReturn = true;
				               break;
		}
	}


	/// <summary>
	/// Display this form.
	/// </summary>
	private void frmDataLogMaintenance_Shown(object sender, EventArgs e)
	{
		// Viewer terminals skip this call on open, but FormClosing still makes its call with an
		// empty string on close.
		if (AppSettings.gliTypePOS != AppSettings.AccessMode.Viewer) DataHelper.sbModifiedMakeDate(Messages.gsMKTab);
    }

	/// <summary>
	/// Execute closing this form.
	/// </summary>
	private void frmDataLogMaintenance_FormClosing(object sender, FormClosingEventArgs e)
	{
		// Runs on every close, including the close from the Ctrl+End hot key.
		DataHelper.sbModifiedMakeDate(string.Empty);
	}

	/// <summary>
	/// Execute popmenu showing in grid.
	/// </summary>
	private void gcPopDatalog_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
	{
		// Hides the grid's built-in menu, so only the GridHelper menu from MouseUp appears.
		e.Allow = false; // ไม่แสดงเมนูติ๊ก Select all ออกมา
	}

	/// <summary>
	/// Dispose components.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordListForm));
		this.gv = new DevExpress.XtraGrid.Views.Grid.GridView();
		this.FIELD_Sec = new DevExpress.XtraGrid.Columns.GridColumn();
		this.FIELD_Name = new DevExpress.XtraGrid.Columns.GridColumn();
		this.rpTextCmd = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
		this.FIELD_CMDS = new DevExpress.XtraGrid.Columns.GridColumn();
		this.rpTextName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
		this.gc = new DevExpress.XtraGrid.GridControl();
		this.panel2 = new DevExpress.XtraEditors.PanelControl();
		this.btnClose = new DevExpress.XtraEditors.SimpleButton();
		this.btnDel1 = new DevExpress.XtraEditors.SimpleButton();
		this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
		this.btnAdd1 = new DevExpress.XtraEditors.SimpleButton();
		((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.rpTextCmd)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.rpTextName)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
		this.panel2.SuspendLayout();
		this.SuspendLayout();
		// 
		// gv
		// 
		this.gv.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this.FIELD_Sec,
        this.FIELD_Name,
        this.FIELD_CMDS});
		this.gv.GridControl = this.gc;
		this.gv.Name = "gv";
		this.gv.OptionsSelection.MultiSelect = true;
		this.gv.OptionsView.ShowGroupPanel = false;
		this.gv.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gcPopDatalog_PopupMenuShowing);
		this.gv.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.rpTextCmd_EditValueChanged);
		this.gv.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gv_InvalidRowException);
		this.gv.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gv_ValidateRow);
		this.gv.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gcPopDatalog_MouseUp);
		// 
		// FIELD_Sec
		// 
		this.FIELD_Sec.Caption = "ลำดับ";
		this.FIELD_Sec.FieldName = "seq_no";
		this.FIELD_Sec.Name = "FIELD_Sec";
		this.FIELD_Sec.OptionsColumn.AllowEdit = false;
		this.FIELD_Sec.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.FIELD_Sec.OptionsColumn.ReadOnly = true;
		this.FIELD_Sec.OptionsFilter.AllowAutoFilter = false;
		this.FIELD_Sec.OptionsFilter.AllowFilter = false;
		// 
		// FIELD_Name
		// 
		this.FIELD_Name.Caption = "ชื่อลิงค์";
		this.FIELD_Name.ColumnEdit = this.rpTextCmd;
		this.FIELD_Name.FieldName = "datalog";
		this.FIELD_Name.Name = "FIELD_Name";
		this.FIELD_Name.OptionsColumn.AllowEdit = false;
		this.FIELD_Name.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.FIELD_Name.OptionsColumn.ReadOnly = true;
		this.FIELD_Name.OptionsFilter.AllowAutoFilter = false;
		this.FIELD_Name.OptionsFilter.AllowFilter = false;
		this.FIELD_Name.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
        new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "datalog", "")});
		this.FIELD_Name.Visible = true;
		this.FIELD_Name.VisibleIndex = 0;
		this.FIELD_Name.Width = 145;
		// 
		// rpTextCmd
		// 
		this.rpTextCmd.AutoHeight = false;
		this.rpTextCmd.Name = "rpTextCmd";
		// 
		// FIELD_CMDS
		// 
		this.FIELD_CMDS.Caption = "คำสั่ง";
		this.FIELD_CMDS.ColumnEdit = this.rpTextName;
		this.FIELD_CMDS.FieldName = "disc";
		this.FIELD_CMDS.Name = "FIELD_CMDS";
		this.FIELD_CMDS.OptionsColumn.AllowEdit = false;
		this.FIELD_CMDS.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
		this.FIELD_CMDS.OptionsColumn.ReadOnly = true;
		this.FIELD_CMDS.OptionsFilter.AllowAutoFilter = false;
		this.FIELD_CMDS.OptionsFilter.AllowFilter = false;
		this.FIELD_CMDS.Visible = true;
		this.FIELD_CMDS.VisibleIndex = 1;
		this.FIELD_CMDS.Width = 388;
		// 
		// rpTextName
		// 
		this.rpTextName.AutoHeight = false;
		this.rpTextName.Name = "rpTextName";
		// 
		// gc
		// 
		this.gc.Dock = System.Windows.Forms.DockStyle.Fill;
		this.gc.Location = new System.Drawing.Point(0, 0);
		this.gc.MainView = this.gv;
		this.gc.Name = "gc";
		this.gc.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
        this.rpTextCmd,
        this.rpTextName});
		this.gc.Size = new System.Drawing.Size(455, 290);
		this.gc.TabIndex = 0;
		this.gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.gv});
		// 
		// panel2
		// 
		this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.panel2.Controls.Add(this.btnClose);
		this.panel2.Controls.Add(this.btnDel1);
		this.panel2.Controls.Add(this.btnEdit1);
		this.panel2.Controls.Add(this.btnAdd1);
		this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel2.Location = new System.Drawing.Point(0, 290);
		this.panel2.Name = "panel2";
		this.panel2.Size = new System.Drawing.Size(455, 43);
		this.panel2.TabIndex = 2;
		// 
		// btnClose
		// 
		this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
		this.btnClose.Location = new System.Drawing.Point(373, 6);
		this.btnClose.Name = "btnClose";
		this.btnClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.btnClose.Size = new System.Drawing.Size(72, 30);
		this.btnClose.TabIndex = 21;
		this.btnClose.Text = "ปิด End";
		this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
		// 
		// btnDel1
		// 
		this.btnDel1.Image = ((System.Drawing.Image)(resources.GetObject("btnDel1.Image")));
		this.btnDel1.Location = new System.Drawing.Point(166, 6);
		this.btnDel1.Name = "btnDel1";
		this.btnDel1.Size = new System.Drawing.Size(72, 30);
		this.btnDel1.TabIndex = 22;
		this.btnDel1.Text = " ลบ F12";
		this.btnDel1.Click += new System.EventHandler(this.btnDel1_Click);
		// 
		// btnEdit1
		// 
		this.btnEdit1.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit1.Image")));
		this.btnEdit1.Location = new System.Drawing.Point(88, 6);
		this.btnEdit1.Name = "btnEdit1";
		this.btnEdit1.Size = new System.Drawing.Size(72, 30);
		this.btnEdit1.TabIndex = 23;
		this.btnEdit1.Text = "แก้ไข F11";
		this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
		// 
		// btnAdd1
		// 
		this.btnAdd1.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd1.Image")));
		this.btnAdd1.Location = new System.Drawing.Point(10, 6);
		this.btnAdd1.Name = "btnAdd1";
		this.btnAdd1.Size = new System.Drawing.Size(72, 30);
		this.btnAdd1.TabIndex = 20;
		this.btnAdd1.Text = "เพิ่ม F9";
		this.btnAdd1.Click += new System.EventHandler(this.btnAdd1_Click);
		// 
		// RecordListForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(455, 333);
		this.Controls.Add(this.gc);
		this.Controls.Add(this.panel2);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.KeyPreview = true;
		this.Name = "frmDataLogMaintenance";
		this.Text = "จัดการข้อมูล DataLog [F5 ปิดฟอร์ม]";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDataLogMaintenance_FormClosing);
		this.Load += new System.EventHandler(this.DisplayForm);
		this.Shown += new System.EventHandler(this.frmDataLogMaintenance_Shown);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDataLogMaintenance_KeyDown);
		this.Resize += new System.EventHandler(this.frmDataLogMaintenance_Resize);
		((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.rpTextCmd)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.rpTextName)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
		this.panel2.ResumeLayout(false);
		this.ResumeLayout(false);

	}
}
