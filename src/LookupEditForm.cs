/*
 * Runs a small fixed-size dialog that adds or edits one record made of a code and a name. The
 * constructor that is called sets the mode: the parameterless one adds, and the one taking a code
 * edits and, on Load, reads that record into the two text boxes. Saving checks both boxes, builds
 * an insert or an update through DataAccess, and only on a zero result writes an audit entry,
 * reloads the open list forms it finds by name and confirms to the user. The keyboard shortcuts
 * call the same close and save handlers as the buttons.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

public sealed class LookupEditForm : XtraForm
{
    private LabelControl codeLabel;
    private LabelControl nameLabel;
    private TextEdit codeEdit;
    private TextEdit nameEdit;
    private LookUpEdit lookupEdit;
    private SimpleButton closeButton;
    private SimpleButton saveButton;
    private DataTable table = new DataTable(StringResolver.Resolve(-1292780233));
    /// <summary>
    /// Key of the record being edited, empty in Add mode. The update's WHERE clause matches this
    /// value, not the code box, so the code itself can be changed during an edit.
    /// </summary>
    private string currentCode = string.Empty;
    private IContainer components;
    /// <summary>
    /// Add or Edit, fixed by the constructor; it decides whether Load reads a record and whether
    /// SaveRecord inserts or updates.
    /// </summary>
    private DataHelper.EditMode mode;
    /// <summary>
    /// Passed unchanged as the last argument of every audit entry written on a successful save, so
    /// callers set it before the user saves.
    /// </summary>
    public string auditNote = string.Empty;
    private DataAccess dataAccess;
    private DefaultOptions defaultOptions;
    private ComboBinder comboBinder;
    private AccessChecker accessChecker;
    private PriceCalculator priceCalculator;

    /// <summary>
    /// Add mode: Load only clears the boxes and SaveRecord inserts.
    /// </summary>
    public LookupEditForm()
    {
        this.InitializeComponent();
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.defaultOptions = new DefaultOptions();
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.accessChecker = new AccessChecker();
        this.mode = DataHelper.EditMode.Add;
        this.currentCode = string.Empty;
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }

    /// <summary>
    /// Edit mode: code is the key that LoadRecord queries and that the update's WHERE clause
    /// matches.
    /// </summary>
    public LookupEditForm(string code)
    {
        this.InitializeComponent();
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.defaultOptions = new DefaultOptions();
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.accessChecker = new AccessChecker();
        this.mode = DataHelper.EditMode.Edit;
        this.currentCode = code;
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }

    private void saveButton_Click(object sender, EventArgs e)
    {
        this.SaveRecord();
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        base.Close();
    }

    private void Form_Load(object sender, EventArgs e)
    {
        // Clearing first means an Edit whose query returns no row still shows two empty boxes.
        this.ClearFields();
        if (this.mode == DataHelper.EditMode.Edit)
        {
            this.LoadRecord();
        }
    }

    private void ClearFields()
    {
        this.codeEdit.EditValue = string.Empty;
        this.nameEdit.EditValue = string.Empty;
    }

    /// <summary>
    /// Queries the record keyed by currentCode and copies the first row's two columns into the
    /// boxes; any further rows are ignored. The rows are used only when FillTable returns zero or
    /// less, and a null table or one with no rows leaves both boxes empty.
    /// </summary>
    private void LoadRecord()
    {
        DataTable dt = new DataTable(StringResolver.Resolve(-1292822807));
        // This new DataAccess replaces the field, so a later SaveRecord builds its command on this
        // instance.
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.dataAccess.SetQuery(StringResolver.Resolve(-1292735987));
        this.dataAccess.AddParameter(StringResolver.Resolve(-1292644565), this.currentCode);
        // FillTable receives dt by ref and supplies the table itself, which is why dt is checked
        // for null before it is read.
        dt = null;
        if (this.dataAccess.FillTable(StringResolver.Resolve(-1292780901), ref dt, true) <= 0)
        {
            this.ClearFields();
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    this.codeEdit.EditValue = DataHelper.ToText(dr[StringResolver.Resolve(-1292825454)]);
                    this.nameEdit.EditValue = DataHelper.ToText(dr[StringResolver.Resolve(-1292735180)]);
                    // The key is reset from the loaded code box, so the update's WHERE clause
                    // matches the value as read back.
                    this.currentCode = this.codeEdit.Text;
                }
            }
        }
    }

    /// <summary>
    /// Both boxes must be non-blank after trimming; the first blank one gets a warning and the
    /// focus, and nothing is written. The trimmed values are stored. Only a result of 0 from
    /// ExecuteCommand counts as success. Because result is set to -1 before the call, a thrown
    /// DataAccessException leaves it at -1, and the failure dialog then shows the collected
    /// exception message.
    /// </summary>
    private void SaveRecord()
    {
        int result = -1;
        string errorText = string.Empty;
        if (this.codeEdit.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.Resolve(-1292780973), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.codeEdit.Focus();
        }
        else if (this.nameEdit.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.Resolve(-1292735548), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.nameEdit.Focus();
        }
        else
        {
            string codeText = this.codeEdit.Text.Trim();
            string nameText = this.nameEdit.Text.Trim();
            if (this.mode == DataHelper.EditMode.Add)
            {
                this.dataAccess.BeginCommand(DataAccess.CommandKind.Insert, StringResolver.Resolve(-1292885273));
                this.dataAccess.AddInsertValue(StringResolver.Resolve(-1292825454), codeText);
                this.dataAccess.AddInsertValue(StringResolver.Resolve(-1292735180), nameText);
                try
                {
                    result = -1;
                    result = this.dataAccess.ExecuteCommand();
                }
                catch (DataAccessException ex)
                {
                    errorText = errorText + ex.Message + StringResolver.Resolve(-1292826408);
                }
                // After an insert succeeds the boxes are cleared for the next entry; currentCode
                // stays empty because nothing in Add mode sets it.
                if (result == 0)
                {
                    // The audit key is read from codeEdit.EditValue rather than the trimmed
                    // codeText.
                    AuditLog.Write(AuditLog.TelemetryEvent.LookupEntry, this.codeEdit.EditValue.ToString(), StringResolver.Resolve(-1292735854), AuditLog.AuditSource.Add, AccessChecker.AccessLevel2, AppSettings.CurrentUserName, DataHelper.GetMachineName(), AppSettings.StoreCode, DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, this.auditNote);
                    this.RefreshOpenLists();
                    MessageBox.Show(string.Format(StringResolver.Resolve(-1292735517), codeText), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.ClearFields();
                    codeText = string.Empty;
                }
                else
                {
                    DialogLauncher.ShowMessageDialog(string.Format(StringResolver.Resolve(-1292735604), codeText), errorText);
                }
            }
            else if (this.mode == DataHelper.EditMode.Edit)
            {
                this.dataAccess.BeginCommand(DataAccess.CommandKind.Update, StringResolver.Resolve(-1292885273));
                this.dataAccess.AddUpdateValue(StringResolver.Resolve(-1292825454), codeText);
                this.dataAccess.AddUpdateValue(StringResolver.Resolve(-1292735180), nameText);
                // Matching on currentCode, the key as it was loaded or last saved, means a changed
                // code box updates the existing row instead of missing it.
                this.dataAccess.AddWhere(StringResolver.Resolve(-1292825454), StringResolver.Resolve(-1292828373), this.currentCode, string.Empty);
                try
                {
                    result = -1;
                    result = this.dataAccess.ExecuteCommand();
                }
                catch (DataAccessException ex)
                {
                    errorText = errorText + ex.Message + StringResolver.Resolve(-1292826408);
                }
                if (result == 0)
                {
                    AuditLog.Write(AuditLog.TelemetryEvent.LookupEntry, this.codeEdit.EditValue.ToString(), StringResolver.Resolve(-1292735830), AuditLog.AuditSource.Edit, AccessChecker.AccessLevel2, AppSettings.CurrentUserName, DataHelper.GetMachineName(), AppSettings.StoreCode, DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, this.auditNote);
                    this.RefreshOpenLists();
                    MessageBox.Show(string.Format(StringResolver.Resolve(-1292735517), codeText), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The new code becomes the key, so a second save in the same session targets
                    // the row just updated.
                    this.currentCode = this.codeEdit.Text;
                }
                else
                {
                    DialogLauncher.ShowMessageDialog(string.Format(StringResolver.Resolve(-1292735604), codeText), errorText);
                }
            }
            // Focus goes back to the code box whether the save succeeded or failed.
            this.codeEdit.Focus();
        }
    }

    /// <summary>
    /// Reloads every open form whose Name equals the resolved string. The cast requires each such
    /// form to be a RecordListForm; any other type throws InvalidCastException.
    /// </summary>
    private void RefreshOpenLists()
    {
        for (int i = 0; i < Application.OpenForms.Count; i++)
        {
            Form form = Application.OpenForms[i];
            if (form.Name.Equals(StringResolver.Resolve(-1292735878)))
            {
                ((RecordListForm)form).LoadData();
            }
        }
    }

    /// <summary>
    /// Enter sends a keystroke through SendKeys and is tested on its own, so it does not stop the
    /// checks that follow. Ctrl+End closes and F11 saves, both through the button handlers with
    /// null arguments, which those handlers never read.
    /// </summary>
    private void Form_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            SendKeys.Send(StringResolver.Resolve(-1292820178));
        }
        if (e.KeyCode == Keys.End)
        {
            if (e.Control)
            {
                this.closeButton_Click(null, null);
            }
        }
        else if (e.KeyCode == Keys.F11)
        {
            this.saveButton_Click(null, null);
        }
    }

    /// <summary>
    /// Clears the status text that Form_Shown set, so the shortcut help shows only while this form
    /// is open.
    /// </summary>
    private void Form_FormClosing(object sender, FormClosingEventArgs e)
    {
        DataHelper.SetStatusText(string.Empty);
    }

    private void Form_Shown(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.ShortcutHelp);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The code box accepts at most 0x31 (49) characters and the name box 0x63
    /// (99). The Close button carries DialogResult.Cancel, and the border is fixed with no minimize
    /// or maximize boxes.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(LookupEditForm));
        this.codeLabel = new LabelControl();
        this.nameLabel = new LabelControl();
        this.codeEdit = new TextEdit();
        this.nameEdit = new TextEdit();
        this.lookupEdit = new LookUpEdit();
        this.closeButton = new SimpleButton();
        this.saveButton = new SimpleButton();
        this.codeEdit.Properties.BeginInit();
        this.nameEdit.Properties.BeginInit();
        this.lookupEdit.Properties.BeginInit();
        base.SuspendLayout();
        this.codeLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.codeLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.codeLabel.Location = new Point(4, 0x16);
        this.codeLabel.Name = StringResolver.Resolve(-1292816460);
        this.codeLabel.Size = new System.Drawing.Size(100, 13);
        this.codeLabel.TabIndex = 5;
        this.codeLabel.Text = StringResolver.Resolve(-1292791353);
        this.nameLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.nameLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.nameLabel.Location = new Point(4, 0x2e);
        this.nameLabel.Name = StringResolver.Resolve(-1292816509);
        this.nameLabel.Size = new System.Drawing.Size(100, 13);
        this.nameLabel.TabIndex = 6;
        this.nameLabel.Text = StringResolver.Resolve(-1292800665);
        this.codeEdit.Location = new Point(110, 0x13);
        this.codeEdit.Name = StringResolver.Resolve(-1292780737);
        this.codeEdit.Properties.MaxLength = 0x31;
        this.codeEdit.Size = new System.Drawing.Size(0x68, 0x14);
        this.codeEdit.TabIndex = 12;
        this.nameEdit.Location = new Point(110, 0x2d);
        this.nameEdit.Name = StringResolver.Resolve(-1292789602);
        this.nameEdit.Properties.MaxLength = 0x63;
        this.nameEdit.Size = new System.Drawing.Size(0xb3, 0x14);
        this.nameEdit.TabIndex = 13;
        this.lookupEdit.Location = new Point(0, 0);
        this.lookupEdit.Name = StringResolver.Resolve(-1292660730);
        this.lookupEdit.Size = new System.Drawing.Size(100, 0x14);
        this.lookupEdit.TabIndex = 0;
        this.closeButton.DialogResult = DialogResult.Cancel;
        this.closeButton.Image = (Image) resources.GetObject(StringResolver.Resolve(-1292806658));
        this.closeButton.Location = new Point(0xec, 0x54);
        this.closeButton.Name = StringResolver.Resolve(-1292806773);
        this.closeButton.Size = new System.Drawing.Size(0x54, 0x18);
        this.closeButton.TabIndex = 0x11;
        this.closeButton.Text = StringResolver.Resolve(-1292806758);
        this.closeButton.Click += new EventHandler(this.closeButton_Click);
        this.saveButton.Image = (Image) resources.GetObject(StringResolver.Resolve(-1292816685));
        this.saveButton.Location = new Point(0x92, 0x54);
        this.saveButton.Name = StringResolver.Resolve(-1292825510);
        this.saveButton.Size = new System.Drawing.Size(0x54, 0x18);
        this.saveButton.TabIndex = 0x10;
        this.saveButton.Text = StringResolver.Resolve(-1292825494);
        this.saveButton.Click += new EventHandler(this.saveButton_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(0x14c, 120);
        base.Controls.Add(this.closeButton);
        base.Controls.Add(this.saveButton);
        base.Controls.Add(this.nameEdit);
        base.Controls.Add(this.codeEdit);
        base.Controls.Add(this.codeLabel);
        base.Controls.Add(this.nameLabel);
        base.FormBorderStyle = FormBorderStyle.FixedSingle;
        base.Icon = (Icon) resources.GetObject(StringResolver.Resolve(-1292825111));
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = StringResolver.Resolve(-1292735574);
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResolver.Resolve(-1292735557);
        base.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
        base.Load += new EventHandler(this.Form_Load);
        base.Shown += new EventHandler(this.Form_Shown);
        base.KeyDown += new KeyEventHandler(this.Form_KeyDown);
        this.codeEdit.Properties.EndInit();
        this.nameEdit.Properties.EndInit();
        this.lookupEdit.Properties.EndInit();
        base.ResumeLayout(false);
    }
}
