/// <summary>
/// The approval of deleting a whole document. Like ConfirmDialog, it asks only when the session's
/// access mode calls for approval (ConfirmDialog.ApprovalRequired); in any other mode the delete
/// is approved without a question.
/// <code>
/// if (new ApprovalDialog().RequestApproval() != 1) { return; }
/// </code>
/// </summary>
internal sealed class ApprovalDialog : FieldDialog
{
    public ApprovalDialog()
        : base("Approval")
    {
        this.AddNote("questionLabel", "Approve deleting this document?");
        this.AddReadOnlyField("userEdit", "User", AppSettings.UserName);
    }

    /// <summary>1 when the delete is approved (OK, or no approval needed); 2 after Cancel or the close box.</summary>
    public int RequestApproval()
    {
        return ConfirmDialog.ApprovalRequired ? this.ShowModal() : Confirmed;
    }
}
