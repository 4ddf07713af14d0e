/*
 * Shows the rows of table TTHDR in a DevExpress grid and lets the user create, modify and remove
 * them through buttons, function keys and a right-click menu. On Load, LoadRecords creates the
 * shared DataAccess and GridHelper, binds the table, and the access mode then decides whether the
 * edit buttons show. Cell edits write inserts or updates through mg_dbu. Removal runs mg_delete
 * for each selected row before dropping rows from the grid. LoadRecords must run before any write
 * handler, since mg_dbu and mg_loadwait are only created there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;


public sealed class MainForm4 : XtraForm
{
    #region [ Private Properties ]

    /// <summary>
    /// Field name of the first column. For each row it holds the name as last stored, so
    /// gv_CellValueChanged can tell a new row (empty) from a rename and find the stored row to
    /// update.
    /// </summary>
    private readonly string mg_key_code = StringResolver.sen(-1292723152);
    private const string mg_key_fname = "mg_key_fname";

    private const string mg_key_list = "mg_key_list";

    /// <summary>
    /// Table used for the Fill and for every insert, update and delete below.
    /// </summary>
    private const string mg_tname = "TTHDR";

    private PriceCalculator mg_dbc;

    private AccessChecker mg_perm;

    /// <summary>
    /// Shared by LoadRecords, cell edits and mg_delete; it is set in LoadRecords and cleared by the
    /// close button.
    /// </summary>
    private DataAccess mg_dbu;

    /// <summary>
    /// Built in LoadRecords and used by grid_MouseUp to show the right-click menu.
    /// </summary>
    private GridHelper mg_loadwait;
 
    #endregion [ Private Properties ]
    #region [ Controls ]

    private System.ComponentModel.IContainer components = null;
    private GridView gv;
    private GridColumn gc_fname;
    private GridColumn gc_list;
    private GridControl grid;
    private GridColumn gc_code;
    private RepositoryItemTextEdit rep_fname;
    private RepositoryItemTextEdit rep_list;
    private PanelControl mg_panel;
    private SimpleButton mg_bt_close;
    private SimpleButton mg_bt_remove;
    private SimpleButton mg_bt_modif;
    private SimpleButton mg_bt_create;

    #endregion [ Controls ]
    #region [ Form ]

    public MainForm4()
    {
        InitializeComponent();

        mg_dbc = new PriceCalculator(AppContext.svo);

        mg_perm = new AccessChecker();
    }

    #endregion [ Form ]
    #region [ Transaksi ]

    /// <summary>
    /// Builds the GridHelper before querying, so the menu callback is registered even when the fill
    /// below returns early.
    /// </summary>
    public void LoadRecords()
    {
        mg_loadwait = new GridHelper(this);

        mg_loadwait.jjn(true, true);

        mg_loadwait.jjn(true, true, true, false, false);

        // The callback receives the chosen menu item, which wait_FinishedEvent maps to create,
        // modify or remove.
        mg_loadwait.jjn(new GridHelper.RefreshHandler(wait_FinishedEvent));

        mg_dbu = new DataAccess(AppContext.svo);

        mg_dbu.SetQuery(StringResolver.sen(-1292722733));

        DataTable data = null;

        // A positive result from Fill returns before binding, so the grid keeps whatever data
        // source it had.
        if (mg_dbu.Fill(mg_tname, ref data, true) > 0)
        {
            return;
        }

        grid.DataSource = data;

        // Run after binding so the widths fit the loaded content.
        gv.BestFitColumns();
    }

    /// <summary>
    /// Load handler: records are loaded first, then Konter and Resto modes hide all three edit
    /// buttons and other modes show them.
    /// </summary>
    private void mg_show_wait(object sender, EventArgs e)
    {
        LoadRecords();

        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Konter || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Resto)
        {
            mg_bt_create.Visible = false;
            mg_bt_modif.Visible = false;
            mg_bt_remove.Visible = false;
        }
        else
        {
            mg_bt_create.Visible = true;
            mg_bt_modif.Visible = true;
            mg_bt_remove.Visible = true;
        }
    }

    #endregion [ Transaksi ]
    #region [ Form events ]

    private void grid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        // Right-click menus are limited to the same modes that show the edit buttons.
        if (AppSettings.CurrentAccessMode != AppSettings.AccessMode.Konter 
            && AppSettings.CurrentAccessMode != AppSettings.AccessMode.Resto 
            && e.Button == MouseButtons.Right)
        {
            mg_loadwait.jjn(grid, e.Location, System.Windows.Forms.Control.MousePosition);
        }
    }

    /// <summary>
    /// Menu result "1" runs create, "2" modify and "3" remove; any other value does nothing.
    /// </summary>
    private void wait_FinishedEvent(object sender, object obj)
    {
        if (obj.ToString().Equals("1"))
        {
            mg_bt_create_Click(null, null);

            return;
        }

        if (obj.ToString().Equals("2"))
        {
            mg_bt_modif_Click(null, null);

            return;
        }

        if (obj.ToString().Equals("3"))
        {
            mg_bt_remove_Click(null, null);
        }
    }

    /// <summary>
    /// string_old is the stored name taken from the code column, string_new is the name column and
    /// e.Value is the edited value. An empty stored name inserts a new row; otherwise the row whose
    /// name matches string_old is updated. For example, renaming "A" to "B" updates the row
    /// filtered on "A", then the code column becomes "B".
    /// </summary>
    private void gv_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        string string_old = gv.GetRowCellValue(e.RowHandle, mg_key_code).ToString();

        string string_new = gv.GetRowCellValue(e.RowHandle, mg_key_fname).ToString();

        object obj = e.Value;

        if (e.Column.FieldName.Equals(mg_key_fname))
        {
            if (!string_new.Equals(string_old))
            {
                if (string_old.Equals(String.Empty))
                {
                    if (!obj.ToString().Trim().Equals(String.Empty))
                    {
                        mg_dbu.BeginCommand(DataAccess.CommandKind.Insert, mg_tname);
                        mg_dbu.AddParameter(mg_key_fname, obj);
                        if (mg_dbu.ExecuteCommand() == 0)
                        {
                            // The audit entry is written only when ExecuteCommand returns 0.
                            AuditLog.Write(AuditLog.TelemetryEvent.TTHDR, obj.ToString(), StringResolver.sen(-1292722769), AuditLog.AuditSource.Insert, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion);
                        }
                    }
                }
                else
                {
                    if (!obj.ToString().Trim().Equals(String.Empty))
                    {
                        mg_dbu.BeginCommand(DataAccess.CommandKind.Update, mg_tname);

                        mg_dbu.AddParameter(mg_key_fname, obj);

                        mg_dbu.AddWhere(mg_key_fname, StringResolver.sen(-1292828373), string_old, String.Empty);

                        if (mg_dbu.ExecuteCommand() == 0)
                        {
                            AuditLog.Write(AuditLog.TelemetryEvent.TTHDR, obj.ToString(), StringResolver.sen(-1292722873), AuditLog.AuditSource.Update, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion);
                        }
                    }
                }

                // Runs even when a blank value skipped the database write, so the code column
                // follows the name column either way.
                gv.SetRowCellValue(e.RowHandle, mg_key_code, string_new);
            }
        }
        else if (e.Column.FieldName.Equals(mg_key_list))
        {
            if (!obj.ToString().Trim().Equals(String.Empty))
            {
                mg_dbu.BeginCommand(DataAccess.CommandKind.Update, mg_tname);

                mg_dbu.AddParameter(mg_key_list, obj);

                mg_dbu.AddWhere(mg_key_fname, StringResolver.sen(-1292828373), string_old, String.Empty);

                if (mg_dbu.ExecuteCommand() == 0)
                {
                    AuditLog.Write(AuditLog.TelemetryEvent.TTHDR, obj.ToString(), StringResolver.sen(-1292722873), AuditLog.AuditSource.Update, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion);
                }
            }
        }
    }

    /// <summary>
    /// If reading the name throws, for example when the cell is null, the row is accepted
    /// unchecked. A blank or whitespace name marks the row invalid and shows a message.
    /// </summary>
    private void gv_ValidateRow(object sender, ValidateRowEventArgs e)
    {
        string string_code = String.Empty;

        try
        {
            string_code = gv.GetRowCellValue(e.RowHandle, mg_key_fname).ToString();
        }
        catch (Exception)
        {
            return;
        }

        if (string_code.Trim().Equals(string.Empty))
        {
            e.Valid = false;

            System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292660357), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            return;
        }
    }

    /// <summary>
    /// NoAction stops the grid from showing its own error after the message from gv_ValidateRow.
    /// </summary>
    private void gv_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
    {
        e.ExceptionMode = ExceptionMode.NoAction;
    }

    /// <summary>
    /// Returns at once if aop refuses Create access; otherwise the type_unit it returns is handed
    /// to the form. amtp runs after the dialog closes, whatever its result, and the grid is not
    /// reloaded here.
    /// </summary>
    private void mg_bt_create_Click(object sender, EventArgs e)
    {
        string type_unit;

        // periksa permission
        if (!mg_perm.aop(StringResolver.sen(-1292664735), AccessChecker.AccessLevel.Create, true, out type_unit))
        { return; }

        EditRecordForm form = new EditRecordForm();
        form.glc = type_unit;

        form.ShowDialog();

        AppController mg_dbq = new AppController(AppContext.svo.GetConnectionString());
        mg_dbq.amtp();
    }

    /// <summary>
    /// Only the first selected row is edited. With no selection the array index throws, and the
    /// catch shows a message instead.
    /// </summary>
    private void mg_bt_modif_Click(object sender, EventArgs e)
    {
        string type_unit;

        // periksa permission
        if (!mg_perm.aop(StringResolver.sen(-1292664735), AccessChecker.AccessLevel.Update, true, out type_unit))
        { return; }

        int rowHandle = -1;
        string string_code = string.Empty;

        try
        {
            rowHandle = gv.GetSelectedRows()[0];

            string_code = gv.GetRowCellValue(rowHandle, mg_key_fname).ToString();
        }
        catch (Exception)
        {
            System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292786070), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            return;
        }

        EditRecordForm form = new EditRecordForm(string_code);
        form.glc = type_unit;

        form.ShowDialog();

        AppController mg_dbq = new AppController(AppContext.svo.GetConnectionString());
        mg_dbq.amtp();
    }

    /// <summary>
    /// Asks for confirmation before looking at the selection, then deletes each selected row
    /// through mg_delete and records the result under its row handle.
    /// </summary>
    private void mg_bt_remove_Click(object sender, EventArgs e)
    {
        string type_unit;

        // periksa permission
        if (!mg_perm.aop(StringResolver.sen(-1292664735), AccessChecker.AccessLevel.Delete, true, out type_unit))
        { return; }

        int i = 0;
        string string_code = string.Empty;

        if (DialogResult.No == System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.sen(-1292660433), string_code), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
        {
            return;
        }

        Dictionary<int, bool> map_delete = new Dictionary<int, bool>();

        foreach (int rowHandle in gv.GetSelectedRows())
        {
            i++;

            string_code = gv.GetRowCellValue(rowHandle, mg_key_fname).ToString();

            bool delete_execute = mg_delete(string_code, type_unit);

            map_delete.Add(rowHandle, delete_execute);
        }

        // Rows go from the grid in descending handle order so each removal does not shift rows
        // still waiting. Selected handles 2 and 5 are removed as 5, then 2. Rows whose delete
        // failed stay.
        foreach (var kvp in map_delete.OrderByDescending(x => x.Key))
        {
            System.Console.WriteLine("Key : {0}, Value : {1}", kvp.Key, kvp.Value);

            if (kvp.Value)
            {
                gv.DeleteRow(kvp.Key);
            }
        }

        // i counts the selected rows. With none, a message is shown and amtp is skipped.
        if (i == 0)
        {
            System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

            return;
        }

        AppController mg_dbq = new AppController(AppContext.svo.GetConnectionString());
        mg_dbq.amtp();
    }

    /// <summary>
    /// Returns true whenever no DataAccessException is thrown, whatever ExecuteCommand returns,
    /// while the audit entry needs a result of 0. A DataAccessException shows a dialog naming the
    /// row and returns false; other exceptions reach the caller.
    /// </summary>
    private bool mg_delete(string string_code, string type_unit)
    {
        bool delete_ok = false;

        try
        {
            mg_dbu.BeginCommand(DataAccess.CommandKind.Delete, mg_tname);

            mg_dbu.AddWhere(mg_key_fname, StringResolver.sen(-1292828373), string_code, String.Empty);

            if (mg_dbu.ExecuteCommand() == 0)
            {
                AuditLog.Write(AuditLog.TelemetryEvent.TTHDR, string_code, StringResolver.sen(-1292722863), AuditLog.AuditSource.Delete, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, type_unit);
            }

            delete_ok = true;
        }
        catch (DataAccessException err)
        {
            DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292656911), string_code), err.Message);

            delete_ok = false;
        }

        return delete_ok;
    }

    /// <summary>
    /// Clears the shared DataAccess before closing; the button also carries DialogResult.Cancel.
    /// </summary>
    private void mg_bt_close_Click(object sender, EventArgs e)
    {
        mg_dbu = null;

        Close();
    }

    /// <summary>
    /// Keeps the close button 6 pixels from the right edge of the form's outer width.
    /// </summary>
    private void mg_resize(object sender, EventArgs e)
    {
        mg_bt_close.Left = this.Width - mg_bt_close.Width - 6;
    }

    /// <summary>
    /// KeyPreview lets the form see keys before the grid. Resto mode skips every shortcut, and
    /// e.Handled is set only when draw comes back false.
    /// </summary>
    private void mg_KeyDown(object sender, KeyEventArgs e)
    {
        bool draw = true;

        if (AppSettings.CurrentAccessMode != AppSettings.AccessMode.Resto)
        {
            mg_keydown(e.KeyCode, e.Control, out draw);
        }

        if (!draw)
        {
            e.Handled = draw;
        }
    }

    /// <summary>
    /// F9, F11 and F12 run create, modify and remove only while that button is Enabled. F5 focuses
    /// the create button, F6 the grid, and Ctrl+End closes the form. F7, F8 and F10 do nothing.
    /// </summary>
    private void mg_keydown(Keys keyCode, bool keyControl, out bool draw)
    {
        draw = true;

        switch (keyCode)
        {
            case Keys.F7:
                
                break;
            case Keys.F8:
               
                break;
            case Keys.F9:
                if (mg_bt_create.Enabled)
                {
                    mg_bt_create_Click(null, null);

                    return;
                }

                break;
            case Keys.F10:

                break;
            case Keys.F11:
                if (mg_bt_modif.Enabled)
                {
                    mg_bt_modif_Click(null, null);

                    return;
                }

                break;
            case Keys.F12:
                if (mg_bt_remove.Enabled)
                {
                    mg_bt_remove_Click(null, null);

                    return;
                }

                break;
            case Keys.F5:
                mg_bt_create.Focus();

                break;
            case Keys.F6:
                grid.Focus();

                break;
            case Keys.End:
                if (keyControl)
                {
                    mg_bt_close_Click(null, null);
                }

                break;
        }
        draw = true;
    }

    /// <summary>
    /// Status text is set on Shown except in Resto mode. mg_closing clears it in every mode.
    /// </summary>
    private void mg_shown(object sender, EventArgs e)
    {
        if (AppSettings.CurrentAccessMode != AppSettings.AccessMode.Resto)
        {
            DataHelper.SetStatus(Messages.vba);
        }
    }

    private void mg_closing(object sender, FormClosingEventArgs e)
    {
        DataHelper.SetStatus(String.Empty);
    }

    /// <summary>
    /// Turns off the grid's built-in context menu, leaving right-clicks to grid_MouseUp.
    /// </summary>
    private void gv_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    #endregion [ Form events ]
    #region [ Designer ]

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// All three columns are read-only with sorting and filtering off, and only the name and list
    /// columns are made visible. MultiSelect allows removing several rows at once, and the name
    /// column shows a row-count summary.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm4));
        gv = new GridView();
        gc_code = new GridColumn();
        gc_fname = new GridColumn();
        rep_fname = new RepositoryItemTextEdit();
        gc_list = new GridColumn();
        rep_list = new RepositoryItemTextEdit();
        grid = new GridControl();
        mg_panel = new PanelControl();
        mg_bt_close = new SimpleButton();
        mg_bt_remove = new SimpleButton();
        mg_bt_modif = new SimpleButton();
        mg_bt_create = new SimpleButton();
        ((System.ComponentModel.ISupportInitialize)gv).BeginInit();
        ((System.ComponentModel.ISupportInitialize)rep_fname).BeginInit();
        ((System.ComponentModel.ISupportInitialize)rep_list).BeginInit();
        ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
        ((System.ComponentModel.ISupportInitialize)mg_panel).BeginInit();
        mg_panel.SuspendLayout();
        this.SuspendLayout();

        gv.Columns.AddRange(new GridColumn[] { gc_code, gc_fname, gc_list });
        gv.GridControl = grid;
        gv.Name = StringResolver.sen(-1292807544);
        gv.OptionsSelection.MultiSelect = true;
        gv.OptionsView.ShowGroupPanel = false;
        gv.PopupMenuShowing += new PopupMenuShowingEventHandler(gv_PopupMenuShowing);
        gv.CellValueChanged += new CellValueChangedEventHandler(gv_CellValueChanged);
        gv.InvalidRowException += new InvalidRowExceptionEventHandler(gv_InvalidRowException);
        gv.ValidateRow += new ValidateRowEventHandler(gv_ValidateRow);
        gv.MouseUp += new MouseEventHandler(grid_MouseUp);

        gc_code.Caption = StringResolver.sen(-1292722840);
        gc_code.FieldName = mg_key_code;
        gc_code.Name = StringResolver.sen(-1292781393);
        gc_code.OptionsColumn.AllowEdit = false;
        gc_code.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gc_code.OptionsColumn.ReadOnly = true;
        gc_code.OptionsFilter.AllowAutoFilter = false;
        gc_code.OptionsFilter.AllowFilter = false;

        gc_fname.Caption = StringResolver.sen(-1292819468);
        gc_fname.ColumnEdit = rep_fname;
        gc_fname.FieldName = mg_key_fname;
        gc_fname.Name = StringResolver.sen(-1292669846);
        gc_fname.OptionsColumn.AllowEdit = false;
        gc_fname.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gc_fname.OptionsColumn.ReadOnly = true;
        gc_fname.OptionsFilter.AllowAutoFilter = false;
        gc_fname.OptionsFilter.AllowFilter = false;
        gc_fname.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Count, StringResolver.sen(-1292819850), string.Empty) });
        gc_fname.Visible = true;
        gc_fname.VisibleIndex = 0;
        gc_fname.Width = 145;

        rep_fname.AutoHeight = false;
        rep_fname.Name = StringResolver.sen(-1292634908);

        gc_list.Caption = StringResolver.sen(-1292807592);
        gc_list.ColumnEdit = rep_list;
        gc_list.FieldName = mg_key_list;
        gc_list.Name = StringResolver.sen(-1292669832);
        gc_list.OptionsColumn.AllowEdit = false;
        gc_list.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        gc_list.OptionsColumn.ReadOnly = true;
        gc_list.OptionsFilter.AllowAutoFilter = false;
        gc_list.OptionsFilter.AllowFilter = false;
        gc_list.Visible = true;
        gc_list.VisibleIndex = 1;
        gc_list.Width = 388;

        rep_list.AutoHeight = false;
        rep_list.Name = StringResolver.sen(-1292722823);

        grid.Dock = DockStyle.Fill;
        grid.Location = new System.Drawing.Point(0, 0);
        grid.MainView = gv;
        grid.Name = StringResolver.sen(-1292807545);
        grid.RepositoryItems.AddRange(new RepositoryItem[] { rep_fname, rep_list });
        grid.Size = new System.Drawing.Size(455, 290);
        grid.TabIndex = 0;
        grid.ViewCollection.AddRange(new BaseView[] { gv });

        mg_panel.BorderStyle = BorderStyles.NoBorder;
        mg_panel.Controls.Add(mg_bt_close);
        mg_panel.Controls.Add(mg_bt_remove);
        mg_panel.Controls.Add(mg_bt_modif);
        mg_panel.Controls.Add(mg_bt_create);
        mg_panel.Dock = DockStyle.Bottom;
        mg_panel.Location = new System.Drawing.Point(0, 290);
        mg_panel.Name = StringResolver.sen(-1292806814);
        mg_panel.Size = new System.Drawing.Size(455, 43);
        mg_panel.TabIndex = 2;

        mg_bt_close.DialogResult = DialogResult.Cancel;
        mg_bt_close.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292806658));
        mg_bt_close.Location = new System.Drawing.Point(373, 6);
        mg_bt_close.Name = StringResolver.sen(-1292806773);
        mg_bt_close.RightToLeft = RightToLeft.No;
        mg_bt_close.Size = new System.Drawing.Size(72, 30);
        mg_bt_close.TabIndex = 17;
        mg_bt_close.Text = StringResolver.sen(-1292806758);
        mg_bt_close.Click += new EventHandler(mg_bt_close_Click);

        mg_bt_remove.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292807884));
        mg_bt_remove.Location = new System.Drawing.Point(166, 6);
        mg_bt_remove.Name = StringResolver.sen(-1292824925);
        mg_bt_remove.Size = new System.Drawing.Size(72, 30);
        mg_bt_remove.TabIndex = 18;
        mg_bt_remove.Text = StringResolver.sen(-1292824910);
        mg_bt_remove.Click += new EventHandler(mg_bt_remove_Click);

        mg_bt_modif.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292804386));
        mg_bt_modif.Location = new System.Drawing.Point(88, 6);
        mg_bt_modif.Name = StringResolver.sen(-1292804374);
        mg_bt_modif.Size = new System.Drawing.Size(72, 30);
        mg_bt_modif.TabIndex = 19;
        mg_bt_modif.Text = StringResolver.sen(-1292791155);
        mg_bt_modif.Click += new EventHandler(mg_bt_modif_Click);

        mg_bt_create.Image = (System.Drawing.Image)resources.GetObject(StringResolver.sen(-1292804468));
        mg_bt_create.Location = new System.Drawing.Point(10, 6);
        mg_bt_create.Name = StringResolver.sen(-1292804456);
        mg_bt_create.Size = new System.Drawing.Size(72, 30);
        mg_bt_create.TabIndex = 16;
        mg_bt_create.Text = StringResolver.sen(-1292781067);
        mg_bt_create.Click += new EventHandler(mg_bt_create_Click);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(455, 333);
        this.Controls.Add(grid);
        this.Controls.Add(mg_panel);
        this.Icon = (System.Drawing.Icon)resources.GetObject(StringResolver.sen(-1292825111));
        this.KeyPreview = true;
        this.Name = StringResolver.sen(-1292722921);
        this.Text = StringResolver.sen(-1292763991);
        this.FormClosing += new FormClosingEventHandler(mg_closing);
        this.Load += new EventHandler(mg_show_wait);
        this.Shown += new EventHandler(mg_shown);
        this.KeyDown += new KeyEventHandler(mg_KeyDown);
        this.Resize += new EventHandler(mg_resize);

        ((System.ComponentModel.ISupportInitialize)gv).EndInit();
        ((System.ComponentModel.ISupportInitialize)rep_fname).EndInit();
        ((System.ComponentModel.ISupportInitialize)rep_list).EndInit();
        ((System.ComponentModel.ISupportInitialize)grid).EndInit();
        ((System.ComponentModel.ISupportInitialize)mg_panel).EndInit();
        mg_panel.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion [ Designer ]
}
