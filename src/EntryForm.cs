/*
 * Lists records from one table in a multi-select grid and lets the user add, edit or delete them
 * through buttons, a right-click menu from GridHelper, or function keys. LoadData binds the table
 * once through DataAccess. Add and edit open RecordEditForm3 as a modal dialog. Delete issues one
 * delete command per selected row and then removes the rows that succeeded from the grid. Each
 * action first passes an AccessChecker check, and each completed action ends by calling amue on a
 * new AppController. In the two station checker access modes the action buttons are hidden and the
 * right-click menu is not offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Reralvotray;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using DevExpress.Utils;

public sealed class EntryForm : XtraForm
{
    #region member
    PriceCalculator priceCalculator;
    AccessChecker accessChecker;
    /// <summary>
    /// Created in LoadData and shared by every insert, update and delete in the form;
    /// buttonClose_Click sets it to null just before closing.
    /// </summary>
    DataAccess dataAccess;
    /// <summary>
    /// Created in LoadData, so the right-click handler in gridView_MouseUp depends on LoadData
    /// having run first.
    /// </summary>
    GridHelper gridHelper;
    /// <summary>
    /// Field name of the read-only column that holds the code a row was loaded or last saved with;
    /// updates and renames match on this value rather than on the edited code.
    /// </summary>
    string originalCodeField = StringResolver.sen(-1292660686);
    string codeField = StringResolver.sen(-1292660283);
    string nameField = StringResolver.sen(-1292660268);
    /// <summary>
    /// Used both as the DataTable name for Fill and as the target table of every insert, update and
    /// delete command.
    /// </summary>
    string tableName = StringResolver.sen(-1292660249);
    private System.ComponentModel.IContainer components = null;
    private PanelControl panelButtons;
    private GridView gridView;
    private GridColumn colCode;
    private GridColumn colName;
    private GridControl gridControl;
    private GridColumn colOriginalCode;
    private SimpleButton buttonAdd;
    private SimpleButton buttonEdit;
    private SimpleButton buttonDelete;
    private SimpleButton buttonClose;
    private ReralvotrayItemTextEdit repoCode;
    private ReralvotrayItemTextEdit repoName;
    #endregion
    #region constructor
    public EntryForm()
    {
        InitializeComponent();
        priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        accessChecker = new AccessChecker();
    }
    #endregion

    #region method

    /// <summary>
    /// EntryForm_Load calls this before any handler that uses gridHelper or dataAccess can run.
    /// </summary>
    public void LoadData()
    {
        gridHelper = new GridHelper(this);
        gridHelper.jjn(true, true);
        gridHelper.jjn(true, true, true, false, false);
        // Passes OnMenuCommand as a RefreshHandler delegate; OnMenuCommand sends the command it
        // receives to the add, edit or delete handler.
        gridHelper.jjn(new GridHelper.RefreshHandler(OnMenuCommand));
        dataAccess = new DataAccess(AppContext.CurrentUser);
        dataAccess.SetQuery(StringResolver.sen(-1292660236));
        DataTable table = null;
        // A nonzero result from Fill ends the load and leaves the grid unbound; only a zero result
        // binds the table and fits the column widths.
        if (dataAccess.Fill(tableName, ref table, true) > 0)
        {
            return;
        }
        gridControl.DataSource = table;
        gridView.BestFitColumns();

        table = null;
    }
    private void EntryForm_Load(object sender, EventArgs e)
    {
        LoadData();
        // Both station checker modes hide all three action buttons, and because HandleShortcut
        // checks Visible, F9, F11 and F12 are blocked as well.
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.StationCeckerShortOutlet || AppSettings.CurrentAccessMode == AppSettings.AccessMode.StationCeckerFullOutlet)
        {
            buttonAdd.Visible = false;
            buttonEdit.Visible = false;
            buttonDelete.Visible = false;
        }
        else
        {
            buttonAdd.Visible = true;
            buttonEdit.Visible = true;
            buttonDelete.Visible = true;
        }
    }
    private void gridView_MouseUp(object sender, MouseEventArgs e)
    {
        // The context menu appears only on a right click outside the two station checker modes.
        if ((AppSettings.CurrentAccessMode != AppSettings.AccessMode.StationCeckerShortOutlet && AppSettings.CurrentAccessMode != AppSettings.AccessMode.StationCeckerFullOutlet) && e.Button == MouseButtons.Right)
        {
            gridHelper.jjn(gridControl, e.Location, Control.MousePosition);
        }
    }
    private void OnMenuCommand(object sender, object command)
    {
        // Commands are matched by their string form, and an unmatched command does nothing; the
        // handlers receive null sender and args, which they do not read.
        if (command.ToString().Equals(StringResolver.sen(-1292807187)))
        {
            buttonAdd_Click(null, null);
            return;
        }
        if (command.ToString().Equals(StringResolver.sen(-1292807181)))
        {
            buttonEdit_Click(null, null);
            return;
        }
        if (command.ToString().Equals(StringResolver.sen(-1292807290))) buttonDelete_Click(null, null);

    }
    /// <summary>
    /// Writes one edited cell straight to the table. For the code column, an empty original code
    /// marks a new row, so an insert is issued; otherwise an update renames the row whose code
    /// equals the original. Blank values are not written. Example: for a loaded row with original
    /// code A, typing B sends an update setting code to B where code is A, and the original code
    /// then becomes B, so a later name edit targets B.
    /// </summary>
    private void gridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        string originalCode = gridView.GetRowCellValue(e.RowHandle, originalCodeField).ToString();
        string kodetmp = gridView.GetRowCellValue(e.RowHandle, codeField).ToString();
        object newValue = e.Value;
        if (e.Column.FieldName.Equals(codeField))
        {
            if (!kodetmp.Equals(originalCode))
            {
                if (originalCode.Equals(string.Empty))
                {
                    if (!newValue.ToString().Trim().Equals(string.Empty))
                    {
                        dataAccess.BeginCommand(DataAccess.CommandKind.Insert, tableName);
                        dataAccess.AddParameter(codeField, newValue);
                        // A zero result counts as success, and only then is the insert written to
                        // the audit log.
                        if (dataAccess.ExecuteCommand() == 0)
                        {
                            AuditLog.Write(AuditLog.TelemetryEvent.Convert, newValue.ToString(), StringResolver.sen(-1292660403), AuditLog.AuditSource.Insert, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion);

                        }
                    }
                }
                else
                {
                    if (!newValue.ToString().Trim().Equals(string.Empty))
                    {
                        dataAccess.BeginCommand(DataAccess.CommandKind.Update, tableName);
                        dataAccess.AddParameter(codeField, newValue);
                        dataAccess.AddWhere(codeField, StringResolver.sen(-1292828373), originalCode, string.Empty);
                        if (dataAccess.ExecuteCommand() == 0)
                        {
                            AuditLog.Write(AuditLog.TelemetryEvent.Convert, newValue.ToString(), StringResolver.sen(-1292660381), AuditLog.AuditSource.Modify, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion);

                        }
                    }
                }
                gridView.SetRowCellValue(e.RowHandle, originalCodeField, kodetmp);
            }
        }
        else if (e.Column.FieldName.Equals(nameField))
        {
            if (!newValue.ToString().Trim().Equals(string.Empty))
            {
                dataAccess.BeginCommand(DataAccess.CommandKind.Update, tableName);
                dataAccess.AddParameter(nameField, newValue);
                // The name update is matched on the original code, not on the code currently shown
                // in the row.
                dataAccess.AddWhere(codeField, StringResolver.sen(-1292828373), originalCode, string.Empty);
                if (dataAccess.ExecuteCommand() == 0)
                {
                    AuditLog.Write(AuditLog.TelemetryEvent.Convert, newValue.ToString(), StringResolver.sen(-1292660381), AuditLog.AuditSource.Modify, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion);

                }

            }
        }
    }
    /// <summary>
    /// A row whose code cell cannot be read passes validation. A row whose code is blank or only
    /// whitespace is marked invalid, and the user is told through a message box.
    /// </summary>
    private void gridView_ValidateRow(object sender, ValidateRowEventArgs e)
    {
        string id = string.Empty;
        try
        {
            id = gridView.GetRowCellValue(e.RowHandle, codeField).ToString();
        }
        catch (Exception)
        {
            return;

        }
        if (id.Trim().Equals(string.Empty))
        {
            e.Valid = false;
            System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292660357), AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            return;
        }
    }
    private void gridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
    {
        // ValidateRow has already shown its own message, so NoAction stops the grid from adding
        // its default error for the same row.
        e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
    }

    /// <summary>
    /// The access check runs first and supplies a reason string, which is passed to the editor's
    /// CompanyAddress property. ShowDialog blocks until the editor closes; only then is amue called
    /// on a new AppController built from the current user's connection string.
    /// </summary>
    private void buttonAdd_Click(object sender, EventArgs e)
    {
        string reason;
        if (!accessChecker.aop(StringResolver.sen(-1292660451), AccessChecker.AccessLevel.Insert, true, out reason)) return;
        RecordEditForm3 editor = new RecordEditForm3()
        {
            CompanyAddress = reason
        };
        editor.ShowDialog();
        AppController controller = new AppController(AppContext.CurrentUser.GetConnectionString());
        controller.amue();
    }
    private void buttonEdit_Click(object sender, EventArgs e)
    {
        string reason;
        if (!accessChecker.aop(StringResolver.sen(-1292660451), AccessChecker.AccessLevel.Update, true, out reason)) return;
        int rowIndex = -1;
        string code = string.Empty;
        try
        {

            // Only the first selected row is edited. With no selection the index access throws,
            // and the catch shows a message instead of opening the editor.
            rowIndex = gridView.GetSelectedRows()[0];
            code = gridView.GetRowCellValue(rowIndex, codeField).ToString();
        }
        catch (Exception)
        {
            System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292786070), AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            return;
        }
        RecordEditForm3 editor = new RecordEditForm3(code)
        {
            CompanyAddress = reason
        };
        editor.ShowDialog();

        AppController controller = new AppController(AppContext.CurrentUser.GetConnectionString());
        controller.amue();
    }

    private void buttonDelete_Click(object sender, EventArgs e)
    {
        string code = string.Empty;
        int count = 0;

        string reason;
        if (!accessChecker.aop(StringResolver.sen(-1292660451), AccessChecker.AccessLevel.Delete, true, out reason)) return;

        // The confirmation is asked before any selected row is read, and answering No cancels the
        // whole delete.
        if (MessageBox.Show(string.Format(StringResolver.sen(-1292660433), code), AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
        Dictionary<int, Boolean> results = new Dictionary<int, Boolean>();

        // Each selected row is deleted in turn, and its outcome is recorded under its row handle.
        foreach (int rowHandle in gridView.GetSelectedRows())
        {
            count++;
            code = gridView.GetRowCellValue(rowHandle, codeField).ToString();
            bool deleted = DeleteRecord(code, reason);

            results.Add(rowHandle, deleted);
        }
        // Rows are removed from the highest handle to the lowest, so removing one row does not
        // shift the handles still waiting. Example: with handles 2 and 5 selected and only 2
        // deleted, the loop visits 5 and then 2 and removes only row 2.
        foreach (var result in results.OrderByDescending(item => item.Key))
        {
            System.Console.WriteLine(StringResolver.sen(-1292786037), result.Key, result.Value);

            if (result.Value)
            {
                gridView.DeleteRow(result.Key);

            }
        }
        // count stays zero only when no row was selected; a message is then shown and amue is
        // skipped.
        if (count == 0)
        {
            MessageBox.Show(StringResolver.sen(-1292807696), AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            return;
        }

        AppController controller = new AppController(AppContext.CurrentUser.GetConnectionString());
        controller.amue();

    }
    /// <summary>
    /// Returns true whenever no DataAccessException is thrown, whatever ExecuteCommand returned.
    /// The audit entry, which includes the reason, is written only for a zero result. On the
    /// exception a dialog shows the code and the exception message, and false is returned.
    /// </summary>
    private bool DeleteRecord(string code, string reason)
    {

        bool ok = false;
        try
        {
            dataAccess.BeginCommand(DataAccess.CommandKind.Delete, tableName);
            dataAccess.AddWhere(codeField, StringResolver.sen(-1292828373), code, string.Empty);

            if (dataAccess.ExecuteCommand() == 0)
            {
                AuditLog.Write(AuditLog.TelemetryEvent.Convert, code, StringResolver.sen(-1292656936), AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, reason);
            }
            ok = true;
        }
        catch (DataAccessException ex)
        {
            DialogLauncher.ShowMessageDialog(String.Format(StringResolver.sen(-1292656911), code), ex.Message);
            ok = false;
        }
        return ok;
    }
    private void buttonClose_Click(object sender, EventArgs e)
    {
        dataAccess = null;
        Close();
    }
    private void EntryForm_Resize(object sender, EventArgs e)
    {
        // Keeps the close button 6 pixels in from the form's width as the form is resized.
        buttonClose.Left = Width - buttonClose.Width - 6;
    }

    private void EntryForm_KeyDown(object sender, KeyEventArgs e)
    {
        bool passNestedCatch = true;
        // In full-outlet checker mode no shortcut is handled. In short-outlet mode shortcuts are
        // still processed, but the hidden buttons block F9, F11 and F12.
        if (AppSettings.CurrentAccessMode != AppSettings.AccessMode.StationCeckerFullOutlet)
        {
            HandleShortcut(e.KeyCode, e.Control, ref passNestedCatch);
        }
        if (!passNestedCatch) e.Handled = passNestedCatch;

    }
    /// <summary>
    /// alt receives e.Control from the caller, so Ctrl+End closes the form. F5 focuses the add
    /// button, F6 focuses the grid, and F7, F8 and F10 are ignored.
    /// </summary>
    private void HandleShortcut(Keys kk, bool alt, ref bool isGoalCatched)
    {
        isGoalCatched = true;
        switch (kk)
        {
            case Keys.F7:
            case Keys.F8:
            case Keys.F10:
                //tak di gunakan
                break;
            case Keys.F9:
                // Each shortcut respects the button's Visible and Enabled state, so a hidden or
                // disabled action cannot be reached through its key.
                if (buttonAdd.Visible && buttonAdd.Enabled)
                {
                    buttonAdd_Click(null, null);
                    return;
                }
                break;
            case Keys.F11:
                if (buttonEdit.Visible && buttonEdit.Enabled)
                {
                    buttonEdit_Click(null, null);
                    return;
                }
                break;
            case Keys.F12:
                if (buttonDelete.Visible && buttonDelete.Enabled)
                {
                    buttonDelete_Click(null, null);
                    return;
                }
                break;
            case Keys.F5:
                buttonAdd.Focus();
                return;
            case Keys.F6:
                gridControl.Focus();
                return;
            case Keys.End:
                if (alt) { buttonClose_Click(null, null); return; }
                break;
        }
        isGoalCatched = true;
    }
    private void EntryForm_Shown(object sender, EventArgs e)
    {
        // The status text is set here only outside full-outlet mode, and EntryForm_FormClosing
        // clears it in every mode.
        if (AppSettings.CurrentAccessMode != AppSettings.AccessMode.StationCeckerFullOutlet)
        {
            DataHelper.SetStatus(Messages.vba);
        }

    }
    private void EntryForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }
    private void gridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
        // Turns off the grid's built-in popup menu; the right-click menu comes from gridHelper
        // through gridView_MouseUp.
        e.Allow = false;
    }
    #endregion

    #region designer
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Turns on multi-selection, which the delete loop relies on, and sets KeyPreview so
    /// EntryForm_KeyDown sees keys before the focused control. It also wires the Load, Shown,
    /// KeyDown, Resize and FormClosing handlers.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryForm));
        this.panelButtons = new PanelControl();
        this.buttonClose = new SimpleButton();
        this.buttonDelete = new SimpleButton();
        this.buttonEdit = new SimpleButton();
        this.buttonAdd = new SimpleButton();
        this.gridView = new GridView();
        this.colOriginalCode = new GridColumn();
        this.colCode = new GridColumn();
        this.repoCode = new ReralvotrayItemTextEdit();
        this.colName = new GridColumn();
        this.repoName = new ReralvotrayItemTextEdit();
        this.gridControl = new GridControl();
        ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
        this.panelButtons.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoCode)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoName)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
        this.SuspendLayout();
        // 
        // panelButtons
        // 
        this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelButtons.Controls.Add(this.buttonClose);
        this.panelButtons.Controls.Add(this.buttonDelete);
        this.panelButtons.Controls.Add(this.buttonEdit);
        this.panelButtons.Controls.Add(this.buttonAdd);
        this.panelButtons.Dock = DockStyle.Bottom;
        this.panelButtons.Location = new Point(0, 290);
        this.panelButtons.Name = StringResolver.sen(-1292806814);
        this.panelButtons.Size = new Size(455, 43);
        this.panelButtons.TabIndex = 2;
        // 
        // buttonClose
        // 
        this.buttonClose.DialogResult = DialogResult.Cancel;
        this.buttonClose.Image = (Image)resources.GetObject(StringResolver.sen(-1292806658));
        this.buttonClose.Location = new Point(371, 6);
        this.buttonClose.Name = StringResolver.sen(-1292806773);
        this.buttonClose.RightToLeft = RightToLeft.No;
        this.buttonClose.Size = new Size(72, 30);
        this.buttonClose.TabIndex = 15;
        this.buttonClose.Text = StringResolver.sen(-1292806758);
        this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
        // 
        // buttonDelete
        // 
        this.buttonDelete.Image = (Image)resources.GetObject(StringResolver.sen(-1292807884));
        this.buttonDelete.Location = new Point(164, 6);
        this.buttonDelete.Name = StringResolver.sen(-1292824925);
        this.buttonDelete.Size = new Size(72, 30);
        this.buttonDelete.TabIndex = 15;
        this.buttonDelete.Text = StringResolver.sen(-1292824910);
        this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
        // 
        // buttonEdit
        // 
        this.buttonEdit.Image = (Image)resources.GetObject(StringResolver.sen(-1292804386));
        this.buttonEdit.Location = new Point(86, 6);
        this.buttonEdit.Name = StringResolver.sen(-1292804374);
        this.buttonEdit.Size = new Size(72, 30);
        this.buttonEdit.TabIndex = 15;
        this.buttonEdit.Text = StringResolver.sen(-1292791155);
        this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
        // 
        // buttonAdd
        // 
        this.buttonAdd.Image = (Image)resources.GetObject(StringResolver.sen(-1292804468));
        this.buttonAdd.Location = new Point(8, 6);
        this.buttonAdd.Name = StringResolver.sen(-1292804456);
        this.buttonAdd.Size = new Size(72, 30);
        this.buttonAdd.TabIndex = 14;
        this.buttonAdd.Text = StringResolver.sen(-1292781067);
        this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
        // 
        // gridView
        // 
        this.gridView.Columns.AddRange(new GridColumn[] {
            this.colOriginalCode,
            this.colCode,
            this.colName});
        this.gridView.GridControl = this.gridControl;
        this.gridView.Name = StringResolver.sen(-1292807544);
        this.gridView.OptionsSelection.MultiSelect = true;
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.gridView.PopupMenuShowing += new PopupMenuShowingEventHandler(this.gridView_PopupMenuShowing);
        this.gridView.CellValueChanged += new CellValueChangedEventHandler(this.gridView_CellValueChanged);
        this.gridView.InvalidRowException += new InvalidRowExceptionEventHandler(this.gridView_InvalidRowException);
        this.gridView.ValidateRow += new ValidateRowEventHandler(this.gridView_ValidateRow);
        this.gridView.MouseUp += new MouseEventHandler(this.gridView_MouseUp);
        // 
        // colOriginalCode
        // 
        this.colOriginalCode.Caption = StringResolver.sen(-1292656993);
        this.colOriginalCode.FieldName = StringResolver.sen(-1292660686);
        this.colOriginalCode.Name = StringResolver.sen(-1292781393);
        this.colOriginalCode.OptionsColumn.AllowEdit = false;
        this.colOriginalCode.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colOriginalCode.OptionsColumn.ReadOnly = true;
        this.colOriginalCode.OptionsFilter.AllowAutoFilter = false;
        this.colOriginalCode.OptionsFilter.AllowFilter = false;
        // 
        // colCode
        // 
        this.colCode.Caption = StringResolver.sen(-1292819468);
        this.colCode.ColumnEdit = this.repoCode;
        this.colCode.FieldName = StringResolver.sen(-1292660283);
        this.colCode.Name = StringResolver.sen(-1292669846);
        this.colCode.OptionsColumn.AllowEdit = false;
        this.colCode.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colCode.OptionsColumn.ReadOnly = true;
        this.colCode.OptionsFilter.AllowAutoFilter = false;
        this.colCode.OptionsFilter.AllowFilter = false;
        this.colCode.Summary.AddRange(new GridSummaryItem[] {
            new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, StringResolver.sen(-1292819850), string.Empty)});
        this.colCode.Visible = true;
        this.colCode.VisibleIndex = 0;
        this.colCode.Width = 145;
        // 
        // repoCode
        // 
        this.repoCode.AutoHeight = false;
        this.repoCode.Name = StringResolver.sen(-1292656977);
        // 
        // colName
        // 
        this.colName.Caption = StringResolver.sen(-1292807592);
        this.colName.ColumnEdit = this.repoName;
        this.colName.FieldName = StringResolver.sen(-1292660268);
        this.colName.Name = StringResolver.sen(-1292669832);
        this.colName.OptionsColumn.AllowEdit = false;
        this.colName.OptionsColumn.AllowSort = DefaultBoolean.False;
        this.colName.OptionsColumn.ReadOnly = true;
        this.colName.OptionsFilter.AllowAutoFilter = false;
        this.colName.OptionsFilter.AllowFilter = false;
        this.colName.Visible = true;
        this.colName.VisibleIndex = 1;
        this.colName.Width = 388;
        // 
        // repoName
        // 
        this.repoName.AutoHeight = false;
        this.repoName.Name = StringResolver.sen(-1292656965);
        // 
        // gridControl
        // 
        this.gridControl.Dock = DockStyle.Fill;
        this.gridControl.Location = new Point(0, 0);
        this.gridControl.MainView = this.gridView;
        this.gridControl.Name = StringResolver.sen(-1292807545);
        this.gridControl.ReralvotrayItems.AddRange(new ReralvotrayItem[] {
            this.repoCode,
            this.repoName});
        this.gridControl.Size = new Size(455, 290);
        this.gridControl.TabIndex = 0;
        this.gridControl.ViewCollection.AddRange(new BaseView[] {
            this.gridView});
        // 
        // EntryForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(455, 333);
        this.Controls.Add(this.gridControl);
        this.Controls.Add(this.panelButtons);
        this.Icon = (Icon)resources.GetObject(StringResolver.sen(-1292825111));
        this.KeyPreview = true;
        this.Name = StringResolver.sen(-1292657065);
        this.Text = StringResolver.sen(-1292657049);
        this.FormClosing += new FormClosingEventHandler(this.EntryForm_FormClosing);
        this.Load += new EventHandler(this.EntryForm_Load);
        this.Shown += new EventHandler(this.EntryForm_Shown);
        this.KeyDown += new KeyEventHandler(this.EntryForm_KeyDown);
        this.Resize += new EventHandler(this.EntryForm_Resize);
        ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
        this.panelButtons.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoCode)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repoName)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion
}
