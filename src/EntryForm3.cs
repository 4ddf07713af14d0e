using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

/// <summary>
/// The bank dialog of the bank list (EntryListForm): a new bank (no argument) or the bank of that
/// short name, its short and full name typed in and stored in the bank table; each save is
/// written to the audit log with the note the list's access check gave (SourceTag).
/// </summary>
internal sealed class EntryForm3 : XtraForm
{
    private readonly DataAccess dataAccess;
    private readonly string storedName;
    private System.ComponentModel.IContainer components = null;
    private LabelControl nameLabel;
    private TextEdit nameText;
    private LabelControl fullNameLabel;
    private TextEdit fullNameText;
    private SimpleButton saveButton;
    private SimpleButton closeButton;

    /// <summary>A new bank.</summary>
    public EntryForm3()
        : this(string.Empty)
    {
    }

    /// <summary>The stored bank of that short name.</summary>
    public EntryForm3(string bankName)
    {
        this.InitializeComponent();
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.storedName = bankName;
        this.SourceTag = string.Empty;
    }

    /// <summary>The note of the access check that let the user in; it goes with the audit entry.</summary>
    public string SourceTag { get; set; }

    private bool IsNew
    {
        // An empty short name is what marks a new bank, and it decides insert against update on
        // save.
        get { return this.storedName.Length == 0; }
    }

    private void EntryForm3_Load(object sender, EventArgs e)
    {
        if (this.IsNew)
        {
            // A new bank has nothing to load, so both fields stay blank.
            return;
        }
        this.dataAccess.SetQuery("SELECT ชื่อธนาคาร FROM " + bravaDor.Bankobj.Section + " WHERE ธนาคาร = @name");
        this.dataAccess.AddParameter("@name", this.storedName);
        DataTable table = null;
        // The short name is shown even when the look-up below finds no row.
        this.nameText.Text = this.storedName;
        // The full name is filled only when Fill returns 0 and at least one row came back;
        // otherwise it stays blank.
        if (this.dataAccess.Fill(bravaDor.Bankobj.Section, ref table, true) == 0 && table.Rows.Count > 0)
        {
            this.fullNameText.Text = Convert.ToString(table.Rows[0][0]);
        }
    }

    /// <summary>Stores the bank: a blank short name is refused; a failed write says why and the dialog stays open.</summary>
    private void saveButton_Click(object sender, EventArgs e)
    {
        // A name that is only spaces trims to empty and is refused.
        string name = this.nameText.Text.Trim();
        if (name.Length == 0)
        {
            MessageBox.Show(BankMessages.EmptyBankName, AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.nameText.Focus();
            return;
        }
        this.dataAccess.BeginCommand(this.IsNew ? DataAccess.CommandKind.Insert : DataAccess.CommandKind.Update, bravaDor.Bankobj.Section);
        this.dataAccess.AddParameter("ธนาคาร", name);
        this.dataAccess.AddParameter("ชื่อธนาคาร", this.fullNameText.Text.Trim());
        if (!this.IsNew)
        {
            // The update matches the short name the dialog opened with, so a changed short name
            // renames that row.
            this.dataAccess.AddWhere("ธนาคาร", "=", this.storedName, string.Empty);
        }
        try
        {
            this.dataAccess.ExecuteCommand();
        }
        catch (DataAccessException ex)
        {
            DialogLauncher.ShowMessageDialog(AppInfo.Caption, ex.Message);
            // A failed write is not audited, and the dialog stays open for another try.
            return;
        }
        // The audit entry carries the saved short name, not the one the dialog opened with.
        AuditLog.Write(AuditLog.TelemetryEvent.Bank, name, this.IsNew ? BankMessages.LogAdd : BankMessages.LogEdit,
            this.IsNew ? AuditLog.AuditSource.Insert : AuditLog.AuditSource.Update, AccessChecker.AccessLevel2, AppSettings.UserId,
            DataHelper.GetMachineName(), AppSettings.BranchId, DateTime.Now, AppInfo.ProductCode, Application.ProductVersion, this.SourceTag);
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.nameLabel = new LabelControl();
        this.nameText = new TextEdit();
        this.fullNameLabel = new LabelControl();
        this.fullNameText = new TextEdit();
        this.saveButton = new SimpleButton();
        this.closeButton = new SimpleButton();
        this.SuspendLayout();
        this.nameLabel.Location = new Point(12, 15);
        this.nameLabel.Name = "nameLabel";
        this.nameLabel.Text = "ธนาคาร";
        this.nameText.Location = new Point(110, 12);
        this.nameText.Name = "nameText";
        this.nameText.Size = new Size(150, 20);
        this.nameText.TabIndex = 0;
        this.fullNameLabel.Location = new Point(12, 41);
        this.fullNameLabel.Name = "fullNameLabel";
        this.fullNameLabel.Text = "ชื่อธนาคาร";
        this.fullNameText.Location = new Point(110, 38);
        this.fullNameText.Name = "fullNameText";
        this.fullNameText.Size = new Size(250, 20);
        this.fullNameText.TabIndex = 1;
        this.saveButton.Location = new Point(206, 72);
        this.saveButton.Name = "saveButton";
        this.saveButton.Size = new Size(72, 30);
        this.saveButton.TabIndex = 2;
        this.saveButton.Text = "Save";
        this.saveButton.Click += new EventHandler(this.saveButton_Click);
        this.closeButton.DialogResult = DialogResult.Cancel;
        this.closeButton.Location = new Point(288, 72);
        this.closeButton.Name = "closeButton";
        this.closeButton.Size = new Size(72, 30);
        this.closeButton.TabIndex = 3;
        this.closeButton.Text = "Close";
        this.closeButton.Click += new EventHandler(this.closeButton_Click);
        this.AcceptButton = this.saveButton;
        this.CancelButton = this.closeButton;
        this.ClientSize = new Size(372, 114);
        this.Controls.Add(this.nameLabel);
        this.Controls.Add(this.nameText);
        this.Controls.Add(this.fullNameLabel);
        this.Controls.Add(this.fullNameText);
        this.Controls.Add(this.saveButton);
        this.Controls.Add(this.closeButton);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "EntryForm3";
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "ธนาคาร";
        this.Load += new EventHandler(this.EntryForm3_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
