using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Adds or edits one row of MainForm4's list (table TTHDR: a name and its list text), then
/// reloads the open MainForm4 windows. The parameterless constructor opens it in add mode; the
/// constructor with a name opens that row in edit mode.
/// </summary>
public sealed class EditRecordForm : XtraForm
{
    /// <summary>
    /// The table and column names are used for the load, the update's WHERE and the insert alike,
    /// so a rename has to hold for all three.
    /// </summary>
    private const string TableName = "TTHDR";
    private const string NameField = "mg_key_fname";
    private const string ListField = "mg_key_list";

    private LabelControl nameLabel;
    private LabelControl listLabel;
    private TextEdit nameEdit;
    private TextEdit listEdit;
    private SimpleButton saveButton;
    private SimpleButton closeButton;
    private readonly DataAccess dataAccess = new DataAccess(AppContext.svo);
    private readonly string originalName;

    /// <summary>The approval text of the permission check, written to the audit entry.</summary>
    public string glc = string.Empty;

    public EditRecordForm() : this(null)
    {
    }

    public EditRecordForm(string name)
    {
        this.originalName = name;
        this.InitializeComponent();
    }

    private bool IsEdit
    {
        // A null name means add mode. The parameterless constructor passes null, so an empty
        // string here would still open in edit mode.
        get { return this.originalName != null; }
    }

    private void Form_Load(object sender, EventArgs e)
    {
        if (!this.IsEdit)
        {
            return;
        }
        DataTable rows = this.dataAccess.GetRows(TableName, NameField, this.originalName);
        // If no row matches the name, the fields stay blank but the form stays in edit mode.
        if (rows != null && rows.Rows.Count > 0)
        {
            this.nameEdit.EditValue = DataHelper.ToText(rows.Rows[0][NameField]);
            this.listEdit.EditValue = DataHelper.ToText(rows.Rows[0][ListField]);
        }
    }

    /// <summary>
    /// Inserts the row, or updates the row loaded by name; an empty name is refused with
    /// MainForm4's own message for it. A failed write shows the server's error.
    /// </summary>
    private void saveButton_Click(object sender, EventArgs e)
    {
        string name = this.nameEdit.Text.Trim();
        // Trimming first means a name made only of spaces is refused as empty.
        if (name.Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.sen(-1292660357), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.nameEdit.Focus();
            return;
        }
        this.dataAccess.BeginCommand(this.IsEdit ? DataAccess.CommandKind.Update : DataAccess.CommandKind.Insert, TableName);
        this.dataAccess.AddParameter(NameField, name);
        this.dataAccess.AddParameter(ListField, this.listEdit.Text.Trim());
        if (this.IsEdit)
        {
            // The WHERE uses the name the form was opened with, not the typed one, so a renamed
            // row is updated in place rather than added as a second row.
            this.dataAccess.AddWhere(NameField, "=", this.originalName, string.Empty);
        }
        try
        {
            this.dataAccess.ExecuteCommand();
        }
        catch (DataAccessException ex)
        {
            DialogLauncher.ShowMessageDialog(string.Format(StringResolver.sen(-1292735604), name), ex.Message);
            // Returning here skips the audit entry and the reload, and leaves the form open with
            // what was typed.
            return;
        }
        AuditLog.Write(AuditLog.TelemetryEvent.TTHDR, name, StringResolver.sen(this.IsEdit ? -1292722873 : -1292722769),
            this.IsEdit ? AuditLog.AuditSource.Update : AuditLog.AuditSource.Insert, AccessChecker.aol, AppSettings.UserName,
            DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, this.glc);
        // Every open MainForm4 reloads, not only the one that opened this form.
        foreach (Form form in Application.OpenForms)
        {
            MainForm4 list = form as MainForm4;
            if (list != null)
            {
                list.LoadRecords();
            }
        }
        // OK tells the caller a row was written. The close button returns Cancel.
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void InitializeComponent()
    {
        this.nameLabel = new LabelControl();
        this.listLabel = new LabelControl();
        this.nameEdit = new TextEdit();
        this.listEdit = new TextEdit();
        this.saveButton = new SimpleButton();
        this.closeButton = new SimpleButton();
        this.SuspendLayout();
        this.nameLabel.Location = new Point(8, 16);
        this.nameLabel.Text = StringResolver.sen(-1292819468);
        this.nameEdit.Location = new Point(110, 13);
        this.nameEdit.Name = "nameEdit";
        this.nameEdit.Size = new Size(200, 20);
        this.listLabel.Location = new Point(8, 42);
        this.listLabel.Text = StringResolver.sen(-1292807592);
        this.listEdit.Location = new Point(110, 39);
        this.listEdit.Name = "listEdit";
        this.listEdit.Size = new Size(200, 20);
        this.saveButton.Location = new Point(146, 72);
        this.saveButton.Name = "saveButton";
        this.saveButton.Size = new Size(80, 26);
        this.saveButton.Text = StringResolver.sen(-1292825494);
        this.saveButton.Click += new EventHandler(this.saveButton_Click);
        this.closeButton.DialogResult = DialogResult.Cancel;
        this.closeButton.Location = new Point(230, 72);
        this.closeButton.Name = "closeButton";
        this.closeButton.Size = new Size(80, 26);
        this.closeButton.Text = StringResolver.sen(-1292806758);
        this.ClientSize = new Size(320, 108);
        this.Controls.AddRange(new Control[] { this.nameLabel, this.nameEdit, this.listLabel, this.listEdit, this.saveButton, this.closeButton });
        this.CancelButton = this.closeButton;
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "EditRecordForm";
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResolver.sen(-1292763991);
        this.Load += new EventHandler(this.Form_Load);
        this.ResumeLayout(false);
    }
}
