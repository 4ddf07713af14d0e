/// <summary>
/// The second check before a document is written: the logged-in user must hold a right on the
/// document table (or the window's key) for the document's kind. Made with the check off (a
/// reload or an automatic save), it lets everything pass. A refusal is shown here.
/// </summary>
internal sealed class AccessChecker2
{
    private readonly bool enabled;

    public AccessChecker2(object database, bool enabled)
    {
        this.enabled = enabled;
    }

    /// <summary>
    /// Whether the user may write documents of <paramref name="kind"/> to <paramref name="table"/>
    /// (rows told apart by their number and kind columns): a right with the table as key and the
    /// kind as level, or All.
    /// </summary>
    public bool uwq(string table, string numberColumn, string kindColumn, string kind)
    {
        if (!this.enabled)
        {
            return true;
        }
        string reason;
        return AccessChecker.Decide(AccessChecker.AccessLevel2, table, kind ?? string.Empty, true, out reason);
    }

    /// <summary>With no document named: whether a user is logged in (the login has checked him).</summary>
    public bool uwq()
    {
        return !this.enabled || !string.IsNullOrEmpty(AccessChecker.AccessLevel2);
    }

    public bool CanSave(string table, string numberColumn, string kindColumn, string kind) { return this.uwq(table, numberColumn, kindColumn, kind); }
    public bool CanExecute(string table, string numberColumn, string kindColumn, string kind) { return this.uwq(table, numberColumn, kindColumn, kind); }
    public bool CanProceed(string table, string numberColumn, string kindColumn, string kind) { return this.uwq(table, numberColumn, kindColumn, kind); }
    public bool CheckLock(string table, string numberColumn, string kindColumn, string kind) { return this.uwq(table, numberColumn, kindColumn, kind); }
    public bool CanEdit(string table, string numberColumn, string kindColumn, string kind) { return this.uwq(table, numberColumn, kindColumn, kind); }
    public bool HasAccess(string table, string numberColumn, string kindColumn, string kind) { return this.uwq(table, numberColumn, kindColumn, kind); }
    public bool Verify(string table, string numberColumn, string kindColumn, string kind) { return this.uwq(table, numberColumn, kindColumn, kind); }
    public bool CanModify(string table, string numberColumn, string kindColumn, string kind) { return this.uwq(table, numberColumn, kindColumn, kind); }
}
