using System;
using System.Windows.Forms;

/// <summary>
/// The approval step of a change to a saved document. Before a form edits, posts or deletes a
/// saved document it asks for approval, and the answer decides whether it goes on; after the
/// change is committed it records the approval in the audit trail. Approval is asked only when the
/// session's access mode calls for it (Approval, RequireApproval or Supervised); in any other mode
/// the change is approved without a question.
/// <code>
/// ConfirmDialog approval = new ConfirmDialog(AppContext.CurrentUser);
/// if (approval.RequestApproval(this, module, editMode, code) == ConfirmDialog.ApprovalResult.Cancelled) { return; }
/// ... save ...
/// approval.RecordApproval(module, editMode, oldCode, newCode);
/// </code>
/// The forms test the refusal under several names (Cancelled, Rejected, Denied, No, Cancel,
/// Pending); they are one value.
/// </summary>
internal sealed class ConfirmDialog : FieldDialog
{
    /// <summary>The answer to a request for approval.</summary>
    public enum ApprovalResult
    {
        Approved = 1,
        Cancelled = 2,
        Rejected = Cancelled,
        Denied = Cancelled,
        No = Cancelled,
        Cancel = Cancelled,
        Pending = Cancelled
    }

    private readonly TextBox moduleEdit;
    private readonly TextBox actionEdit;
    private readonly TextBox documentEdit;
    private readonly TextBox userEdit;

    /// <summary>Made on the session whose user asks for and records the approval.</summary>
    public ConfirmDialog(Connection session)
        : base("Approval")
    {
        this.AddNote("questionLabel", "Approve this change to a saved document?");
        this.moduleEdit = this.AddReadOnlyField("moduleEdit", "Module", string.Empty);
        this.actionEdit = this.AddReadOnlyField("actionEdit", "Action", string.Empty);
        this.documentEdit = this.AddReadOnlyField("documentEdit", "Document", string.Empty);
        this.userEdit = this.AddReadOnlyField("userEdit", "User", string.Empty);
    }

    /// <summary>Whether the session's access mode makes a change to a saved document wait for approval.</summary>
    public static bool ApprovalRequired
    {
        get
        {
            AccessMode mode = AppSettings.CurrentAccessMode;
            return mode == AccessMode.Approval || mode == AccessMode.RequireApproval || mode == AccessMode.Supervised;
        }
    }

    /// <summary>
    /// Asks the user, over <paramref name="owner"/>, to approve <paramref name="mode"/> on the
    /// document <paramref name="documentCode"/> of <paramref name="module"/>. OK approves; Cancel
    /// or the close box refuses. Approved at once when the access mode asks for no approval.
    /// </summary>
    public ApprovalResult RequestApproval(Form owner, string module, DataHelper.EditMode mode, string documentCode)
    {
        if (!ApprovalRequired)
        {
            return ApprovalResult.Approved;
        }
        this.moduleEdit.Text = module ?? string.Empty;
        this.actionEdit.Text = mode.ToString();
        this.documentEdit.Text = documentCode ?? string.Empty;
        this.userEdit.Text = AppSettings.UserName;
        return this.ShowDialog(owner) == DialogResult.OK ? ApprovalResult.Approved : ApprovalResult.Cancelled;
    }

    /// <summary>
    /// Records in the audit trail that <paramref name="mode"/> on the document was approved and
    /// done: the document's code before the change and after it (empty after a delete).
    /// </summary>
    public void RecordApproval(string module, DataHelper.EditMode mode, string documentCode, string newCode)
    {
        AuditLog.Write(AuditLog.AuditAction.ApprovedConfirm, module, mode.ToString(), documentCode, newCode,
            AuditLog.AuditSource.Document, AccessChecker.AccessLevel2, AppSettings.TerminalId, DataHelper.GetMachineName(), AppSettings.BranchId,
            DateTime.Now, AppInfo.ProductName, Application.ProductVersion, null);
    }

    public ApprovalResult Request(Form owner, string module, DataHelper.EditMode mode, string documentCode) { return this.RequestApproval(owner, module, mode, documentCode); }

    public void Request(string module, DataHelper.EditMode mode, string documentCode, string newCode) { this.RecordApproval(module, mode, documentCode, newCode); }

    public void CompleteApproval(string module, DataHelper.EditMode mode, string documentCode, string newCode) { this.RecordApproval(module, mode, documentCode, newCode); }

    public void SendNotification(string module, DataHelper.EditMode mode, string documentCode, string newCode) { this.RecordApproval(module, mode, documentCode, newCode); }
}
