/// <summary>The item forms' names for DefaultOptions' members.</summary>
internal sealed partial class DefaultOptions
{
    /// <summary>The account that a warehouse's movements post to (its default account option, aeyp).</summary>
    public string GetGroupCode(string warehouse) => this.aeyp(warehouse);

    /// <summary>An account's name, as the lookups' captions show it (aqeg).</summary>
    public string Format(string account) => this.aqeg(account);
    public string Resolve(string account) => this.aqeg(account);
    public string GetNameById(string account) => this.aqeg(account);
    public string GetDescription(string account) => this.aqeg(account);

    /// <summary>One journal line (AddJournalLine), under the name the sale entry form calls it by.</summary>
    public void WriteJournal(string account, decimal amount, string side, int line, string documentNo, string journalType, System.DateTime date,
        string status, string description, string branch, string currency, decimal rate, string posting, string reference, ref BatchWriter batch)
        => this.AddJournalLine(account, amount, side, line, documentNo, journalType, date, status, description, branch, currency, rate, posting, reference, ref batch);
}
