/*
 * Runs a dialog that adds or edits one record made of a code and a name. The constructor that is
 * called fixes the mode, and in Edit mode Load reads the record keyed by the given code into the
 * two boxes. Saving checks both boxes, inserts or updates through DataAccess, and only on a zero
 * result writes an audit entry, reloads the open picker forms it finds by name and confirms.
 * KeyPreview lets the form's key handler see keystrokes before the focused box does, so the
 * shortcuts work from any control.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

public sealed class SimpleEditForm : XtraForm
{
    private DataAccess dataAccess;
    private IContainer components;
    private DataTable table = new DataTable(StringResolver.Resolve(-1292780233));
    /// <summary>
    /// Key of the record being edited, empty in Add mode; the update's WHERE clause matches it, so
    /// the code box can change the code.
    /// </summary>
    private string currentCode = string.Empty;
    private SimpleButton closeButton;
    private SimpleButton saveButton;
    private TextEdit codeEdit;
    private TextEdit nameEdit;
    private LabelControl codeLabel;
    private LabelControl nameLabel;
    /// <summary>
    /// Add or Edit, set once by the constructor; Load and SaveRecord both branch on it.
    /// </summary>
    private DataHelper.EditMode mode;
    /// <summary>
    /// Appended unchanged as the last argument of each audit entry written on a successful save.
    /// </summary>
    public string auditNote = string.Empty;
    private PriceCalculator priceCalculator;

    /// <summary>
    /// Add mode with an empty key; Load only clears the boxes.
    /// </summary>
    public SimpleEditForm()
    {
        this.InitializeComponent();
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.mode = DataHelper.EditMode.Add;
        this.currentCode = string.Empty;
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }

    /// <summary>
    /// Edit mode; code is used both to load the record and as the update's WHERE key.
    /// </summary>
    public SimpleEditForm(string code)
    {
        this.InitializeComponent();
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.mode = DataHelper.EditMode.Edit;
        this.currentCode = code;
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }

    private void Form_Load(object sender, EventArgs e)
    {
        // Clearing first leaves empty boxes when an Edit finds no row.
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
    /// Reads the first row for currentCode into the two boxes; rows are used only when FillTable
    /// returns zero or less. Unlike LookupEditForm's version, currentCode is not reset from the
    /// row, so the update keeps matching the code passed to the constructor.
    /// </summary>
    private void LoadRecord()
    {
        DataTable dt = new DataTable(StringResolver.Resolve(-1292822807));
        // Replaces the field's DataAccess, so SaveRecord later works on this new instance.
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.dataAccess.SetQuery(StringResolver.Resolve(-1292719515));
        this.dataAccess.AddParameter(StringResolver.Resolve(-1292632825), this.currentCode);
        // FillTable supplies the table through the ref argument, so a null dt means nothing was
        // returned.
        dt = null;
        if (this.dataAccess.FillTable(StringResolver.Resolve(-1292632821), ref dt, true) <= 0)
        {
            this.ClearFields();
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    this.codeEdit.EditValue = DataHelper.ToText(dr[StringResolver.Resolve(-1292883430)]);
                    this.nameEdit.EditValue = DataHelper.ToText(dr[StringResolver.Resolve(-1292717809)]);
                }
            }
        }
    }

    /// <summary>
    /// The checks use trimmed text, but the values written are the boxes' raw EditValue, so leading
    /// or trailing spaces are stored as typed. A blank code is reported before a blank name, and
    /// either one stops the save. Only a result of 0 counts as success; because result starts at
    /// -1, a thrown DataAccessException leaves it at -1 and leads to the failure dialog with the
    /// exception text.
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
        else
        {
            if (!this.nameEdit.Text.Trim().Equals(string.Empty))
            {
                if (this.mode == DataHelper.EditMode.Add)
                {
                    this.dataAccess.BeginCommand(DataAccess.CommandKind.Insert, StringResolver.Resolve(-1292882979));
                    this.dataAccess.AddInsertValue(StringResolver.Resolve(-1292883430), this.codeEdit.EditValue);
                    this.dataAccess.AddInsertValue(StringResolver.Resolve(-1292717809), this.nameEdit.EditValue);
                    try
                    {
                        result = -1;
                        result = this.dataAccess.ExecuteCommand();
                    }
                    catch (DataAccessException ex)
                    {
                        errorText = errorText + ex.Message + StringResolver.Resolve(-1292826408);
                    }
                    // After an insert succeeds both the boxes and currentCode are cleared, ready
                    // for another new record.
                    if (result == 0)
                    {
                        AuditLog.Write(AuditLog.TelemetryEvent.SimpleEntry, this.codeEdit.EditValue.ToString(), StringResolver.Resolve(-1292719161), AuditLog.AuditSource.Add, AccessChecker.AccessLevel2, AppSettings.CurrentUserName, DataHelper.GetMachineName(), AppSettings.StoreCode, DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, this.auditNote);
                        this.RefreshOpenPickers();
                        // The confirmation is shown before ClearFields, so codeEdit.Text still
                        // holds the saved code.
                        MessageBox.Show(string.Format(StringResolver.Resolve(-1292719140), this.codeEdit.Text), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.ClearFields();
                        this.currentCode = string.Empty;
                    }
                    else
                    {
                        DialogLauncher.ShowMessageDialog(string.Format(StringResolver.Resolve(-1292719229), this.codeEdit.Text), errorText);
                    }
                }
                else if (this.mode == DataHelper.EditMode.Edit)
                {
                    this.dataAccess.BeginCommand(DataAccess.CommandKind.Update, StringResolver.Resolve(-1292882979));
                    this.dataAccess.AddUpdateValue(StringResolver.Resolve(-1292883430), this.codeEdit.EditValue);
                    this.dataAccess.AddUpdateValue(StringResolver.Resolve(-1292717809), this.nameEdit.EditValue);
                    // Matches on the key held before this save, so editing the code box changes
                    // the stored code of that same row.
                    this.dataAccess.AddWhere(StringResolver.Resolve(-1292883430), StringResolver.Resolve(-1292828373), this.currentCode, string.Empty);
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
                        AuditLog.Write(AuditLog.TelemetryEvent.SimpleEntry, this.codeEdit.EditValue.ToString(), StringResolver.Resolve(-1292719189), AuditLog.AuditSource.Edit, AccessChecker.AccessLevel2, AppSettings.CurrentUserName, DataHelper.GetMachineName(), AppSettings.StoreCode, DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, this.auditNote);
                        this.RefreshOpenPickers();
                        MessageBox.Show(string.Format(StringResolver.Resolve(-1292719140), this.codeEdit.Text), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The saved code becomes the key for any further update made in this
                        // session.
                        this.currentCode = this.codeEdit.Text;
                    }
                    else
                    {
                        DialogLauncher.ShowMessageDialog(string.Format(StringResolver.Resolve(-1292719229), this.codeEdit.Text), errorText);
                    }
                }
                // Focus returns to the code box after either outcome of an insert or update.
                this.codeEdit.Focus();
            }
            else
            {
                // Reached when the code is filled but the name is blank after trimming.
                MessageBox.Show(StringResolver.Resolve(-1292719589), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.nameEdit.Focus();
            }
        }
    }

    /// <summary>
    /// Reloads each open form whose Name equals the resolved string. The cast requires such a form
    /// to be a RecordPickerForm3, or it throws InvalidCastException.
    /// </summary>
    private void RefreshOpenPickers()
    {
        for (int i = 0; i < Application.OpenForms.Count; i++)
        {
            Form form = Application.OpenForms[i];
            if (form.Name.Equals(StringResolver.Resolve(-1292719294)))
            {
                ((RecordPickerForm3)form).ReloadPage();
            }
        }
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        base.Close();
    }

    private void saveButton_Click(object sender, EventArgs e)
    {
        this.SaveRecord();
    }

    /// <summary>
    /// Enter sends a keystroke through SendKeys independently of the later checks. Ctrl+End and F12
    /// both close the form, and F11 saves; each goes through the button handlers, which ignore
    /// their null arguments.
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
        else if (e.KeyCode == Keys.F12)
        {
            this.closeButton_Click(null, null);
        }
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
    /// Designer layout. The code box holds at most 0x31 (49) characters and the name box 0xf9
    /// (249). The tab order puts the code box first and the name box second. KeyPreview is switched
    /// on here, which Form_KeyDown relies on.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SimpleEditForm));
        this.nameLabel = new LabelControl();
        this.codeLabel = new LabelControl();
        this.nameEdit = new TextEdit();
        this.codeEdit = new TextEdit();
        this.closeButton = new SimpleButton();
        this.saveButton = new SimpleButton();
        this.nameEdit.Properties.BeginInit();
        this.codeEdit.Properties.BeginInit();
        base.SuspendLayout();
        this.nameLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.nameLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.nameLabel.Location = new Point(10, 0x31);
        this.nameLabel.Name = StringResolver.Resolve(-1292816509);
        this.nameLabel.Size = new System.Drawing.Size(100, 13);
        this.nameLabel.TabIndex = 8;
        this.nameLabel.Text = StringResolver.Resolve(-1292719266);
        this.codeLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.codeLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.codeLabel.Location = new Point(10, 0x19);
        this.codeLabel.Name = StringResolver.Resolve(-1292816460);
        this.codeLabel.Size = new System.Drawing.Size(100, 13);
        this.codeLabel.TabIndex = 7;
        this.codeLabel.Text = StringResolver.Resolve(-1292791353);
        this.nameEdit.Location = new Point(0x74, 0x30);
        this.nameEdit.Name = StringResolver.Resolve(-1292789602);
        this.nameEdit.Properties.MaxLength = 0xf9;
        this.nameEdit.Size = new System.Drawing.Size(0xb3, 0x14);
        this.nameEdit.TabIndex = 1;
        this.codeEdit.Location = new Point(0x74, 0x16);
        this.codeEdit.Name = StringResolver.Resolve(-1292780737);
        this.codeEdit.Properties.MaxLength = 0x31;
        this.codeEdit.Size = new System.Drawing.Size(0x68, 0x14);
        this.codeEdit.TabIndex = 0;
        this.closeButton.Image = (Image) resources.GetObject(StringResolver.Resolve(-1292806658));
        this.closeButton.Location = new Point(0xec, 0x56);
        this.closeButton.Name = StringResolver.Resolve(-1292806773);
        this.closeButton.Size = new System.Drawing.Size(0x54, 0x18);
        this.closeButton.TabIndex = 6;
        this.closeButton.Text = StringResolver.Resolve(-1292806758);
        this.closeButton.Click += new EventHandler(this.closeButton_Click);
        this.saveButton.Image = (Image) resources.GetObject(StringResolver.Resolve(-1292816685));
        this.saveButton.Location = new Point(0x92, 0x56);
        this.saveButton.Name = StringResolver.Resolve(-1292825510);
        this.saveButton.Size = new System.Drawing.Size(0x54, 0x18);
        this.saveButton.TabIndex = 5;
        this.saveButton.Text = StringResolver.Resolve(-1292825494);
        this.saveButton.Click += new EventHandler(this.saveButton_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(0x14c, 0x7a);
        base.Controls.Add(this.codeEdit);
        base.Controls.Add(this.nameEdit);
        base.Controls.Add(this.closeButton);
        base.Controls.Add(this.saveButton);
        base.Controls.Add(this.codeLabel);
        base.Controls.Add(this.nameLabel);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.Icon = (Icon) resources.GetObject(StringResolver.Resolve(-1292825111));
        base.KeyPreview = true;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = StringResolver.Resolve(-1292719253);
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResolver.Resolve(-1292719239);
        base.Load += new EventHandler(this.Form_Load);
        base.KeyDown += new KeyEventHandler(this.Form_KeyDown);
        this.nameEdit.Properties.EndInit();
        this.codeEdit.Properties.EndInit();
        base.ResumeLayout(false);
    }
}
