using System;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// The edit window of a party record, a customer (DetailForm5) or a supplier (RecordEditForm2):
/// its code, name, address and phone in the party table. Opened without a code it adds a record,
/// with a code it loads that record and changes it (the code then stays). OK saves and closes;
/// a record that cannot be saved (no code, no name, a code in use, a server error) keeps the
/// window open with the reason under the fields. Each save leaves an audit row with the approver
/// that the list window's permission check named.
/// </summary>
internal class PartyEditForm : SavingDialog
{
    private readonly string kind;
    private readonly string storedCode;
    private readonly TextBox codeEdit;
    private readonly TextBox nameEdit;
    private readonly TextBox addressEdit;
    private readonly TextBox phoneEdit;

    protected PartyEditForm(string kind, string caption, string code)
        : base(caption)
    {
        this.kind = kind;
        this.storedCode = code ?? string.Empty;
        this.codeEdit = this.AddTextField("codeEdit", "Code", this.storedCode);
        this.nameEdit = this.AddTextField("nameEdit", "Name", string.Empty);
        this.addressEdit = this.AddTextField("addressEdit", "Address", string.Empty);
        this.phoneEdit = this.AddTextField("phoneEdit", "Phone", string.Empty);
        this.AddStatusNote();
        this.Approver = string.Empty;
        if (this.storedCode.Length > 0)
        {
            this.codeEdit.ReadOnly = true;
            this.LoadRecord();
        }
    }

    /// <summary>Who approved the change (the list window's permission check), for the audit row.</summary>
    protected string Approver { get; set; }

    /// <summary>
    /// Shows the window modally for a new record: the saved record's code, or an empty text when
    /// the window was closed without a save.
    /// </summary>
    protected string AddRecord()
    {
        return this.ShowModal() == Confirmed ? this.codeEdit.Text.Trim() : string.Empty;
    }

    private void LoadRecord()
    {
        DataAccess query = new DataAccess(AppContext.CurrentUser);
        query.SetQuery("SELECT name, address, phone FROM party WHERE kind = @kind AND code = @code");
        query.AddParameter("kind", this.kind);
        query.AddParameter("code", this.storedCode);
        DataTable table = null;
        string error;
        if (query.Fill("party", ref table, out error, true) != 0)
        {
            this.ShowStatus(error);
            return;
        }
        if (table.Rows.Count == 0)
        {
            this.ShowStatus(this.storedCode + ": no such record.");
            return;
        }
        this.nameEdit.Text = DataHelper.ToText(table.Rows[0]["name"]);
        this.addressEdit.Text = DataHelper.ToText(table.Rows[0]["address"]);
        this.phoneEdit.Text = DataHelper.ToText(table.Rows[0]["phone"]);
    }

    /// <summary>Inserts the new record or updates the loaded one; false (with the reason shown) when it cannot.</summary>
    protected override bool Save()
    {
        string code = this.codeEdit.Text.Trim();
        string name = this.nameEdit.Text.Trim();
        bool adding = this.storedCode.Length == 0;
        if (code.Length == 0 || name.Length == 0)
        {
            this.ShowStatus("A code and a name are needed.");
            return false;
        }
        DataAccess command = new DataAccess(AppContext.CurrentUser);
        if (adding)
        {
            if (this.CodeInUse(code))
            {
                this.ShowStatus(code + ": the code is in use.");
                return false;
            }
            command.SetQuery("INSERT INTO party (kind, code, name, address, phone) VALUES (@kind, @code, @name, @address, @phone)");
        }
        else
        {
            command.SetQuery("UPDATE party SET name = @name, address = @address, phone = @phone WHERE kind = @kind AND code = @code");
        }
        command.AddParameter("kind", this.kind);
        command.AddParameter("code", code);
        command.AddParameter("name", name);
        command.AddParameter("address", this.addressEdit.Text.Trim());
        command.AddParameter("phone", this.phoneEdit.Text.Trim());
        string error;
        if (command.Execute(true, out error) != 0)
        {
            this.ShowStatus(error);
            return false;
        }
        AuditLog.Write(AuditLog.TelemetryEvent.Customer, code, this.kind, adding ? AuditLog.AuditSource.Add : AuditLog.AuditSource.Edit,
            AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now,
            AppInfo.ProductName, Application.ProductVersion, this.Approver);
        return true;
    }

    private bool CodeInUse(string code)
    {
        DataAccess query = new DataAccess(AppContext.CurrentUser);
        query.SetQuery("SELECT 1 FROM party WHERE kind = @kind AND code = @code");
        query.AddParameter("kind", this.kind);
        query.AddParameter("code", code);
        DataTable table = null;
        return query.Fill("party", ref table, true) != 0 || table.Rows.Count > 0;
    }
}
