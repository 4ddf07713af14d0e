/// <summary>
/// The record of a customer that the customer list (LookupDialog) adds or edits: opened without a
/// code it adds a customer, with a code it changes that customer (PartyEditForm, kind customer).
/// </summary>
internal sealed class EntryEditForm3 : PartyEditForm
{
    public EntryEditForm3()
        : this(string.Empty)
    {
    }

    public EntryEditForm3(string code)
        : base("customer", "Customer", code)
    {
    }

    /// <summary>The approval note of the list's permission check, kept in the audit row.</summary>
    public string akik
    {
        get { return this.Approver; }
        set { this.Approver = value; }
    }

    /// <summary>Adds a customer in a modal window: the new customer's code, or empty when none was saved.</summary>
    public string akmo()
    {
        return this.AddRecord();
    }
}
