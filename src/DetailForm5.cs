/// <summary>
/// A customer's record (the customer list's Add and Edit): a new customer, or the one whose code
/// it is opened with.
/// </summary>
internal sealed class DetailForm5 : PartyEditForm
{
    public DetailForm5()
        : this(string.Empty)
    {
    }

    public DetailForm5(string code)
        : base("customer", "Customer", code)
    {
    }

    /// <summary>Who approved the change, for the audit row.</summary>
    public string yll
    {
        get { return this.Approver; }
        set { this.Approver = value; }
    }

    /// <summary>Adds a customer in a modal window: the new customer's code, or empty when none was saved.</summary>
    public string ynn()
    {
        return this.AddRecord();
    }
}
