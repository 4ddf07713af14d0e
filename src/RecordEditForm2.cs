/// <summary>
/// A supplier's record (the supplier list's Add and Edit): a new supplier, or the one whose code
/// it is opened with.
/// </summary>
internal sealed class RecordEditForm2 : PartyEditForm
{
    public RecordEditForm2()
        : this(string.Empty)
    {
    }

    public RecordEditForm2(string code)
        : base("supplier", "Supplier", code)
    {
    }

    /// <summary>Who approved the change, for the audit row.</summary>
    public string bgl
    {
        get { return this.Approver; }
        set { this.Approver = value; }
    }

    /// <summary>Adds a supplier in a modal window: the new supplier's code, or empty when none was saved.</summary>
    public string bii()
    {
        return this.AddRecord();
    }
}
