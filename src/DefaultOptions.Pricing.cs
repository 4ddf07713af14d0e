/// <summary>
/// The pricing form's journal (PricingForm): the names under which it posts a document's groups
/// of lines (AddEntry), single lines (aeyl) and removes them (DeleteJournal), and whether an
/// account is kept in a foreign currency.
/// </summary>
internal sealed partial class DefaultOptions
{
    public void WriteJournal(
        string account1, decimal amount1, string side1, ref int line, string account2, decimal amount2,
        string side2, int number2, string account3, decimal amount3, string side3, int number3, string text4,
        string account4, string side4, int number4, string account5, decimal amount5, string side5,
        int number5, string account6, decimal amount6, string side6, int number6, string account7,
        decimal amount7, string side7, int number7, string account8, decimal amount8, string side8,
        int number8, string account9, decimal amount9, string side9, int number9, string account10,
        decimal amount10, string side10, int number10, string account11, decimal amount11, string side11,
        int number11, string account12, decimal amount12, string side12, int number12, string documentNo,
        string journalType, System.DateTime date, string status, string description, string branch, string currency,
        decimal rate, string posting, string reference, ref BatchWriter batch)
        => this.AddEntry(account1, amount1, side1, ref line, account2, amount2, side2, number2, account3, amount3, side3, number3, text4,
            account4, side4, number4, account5, amount5, side5, number5, account6, amount6, side6, number6, account7, amount7, side7, number7,
            account8, amount8, side8, number8, account9, amount9, side9, number9, account10, amount10, side10, number10, account11, amount11,
            side11, number11, account12, amount12, side12, number12, documentNo, journalType, date, status, description, branch, currency,
            rate, posting, reference, ref batch);

    public void WriteEntry(string account, decimal amount, string side, int line, string documentNo, string journalType, System.DateTime date,
        string status, string description, string branch, string currency, decimal rate, string posting, string reference, ref BatchWriter batch)
        => this.AddJournalLine(account, amount, side, line, documentNo, journalType, date, status, description, branch, currency, rate, posting, reference, ref batch);

    public void WriteLine(int line, string documentNo, string journalType, System.DateTime date, string status, string description,
        string account, string side, decimal debit, decimal credit, string branch, string currency, decimal rate,
        string posting, string reference, ref BatchWriter batch)
        => this.aeyl(line, documentNo, journalType, date, status, description, account, side, debit, credit, branch, currency, rate, posting, reference, ref batch);

    public void RemoveDocument(string documentNo, ref BatchWriter batch) => this.DeleteJournal(documentNo, ref batch);

    /// <summary>Whether the account is kept in a currency other than the home currency.</summary>
    public bool IsForeignCurrency(string account)
    {
        string currency = this.aeyo(account ?? string.Empty);
        return !string.IsNullOrEmpty(currency) && currency != AppSettings.BaseCurrency;
    }

    // ---------------------------------------------------------------- the handler-host form (HandlerHostForm), whose names of the line writers are the other way round

    public void WriteEntry(int line, string documentNo, string journalType, System.DateTime date, string status, string description,
        string account, string side, decimal debit, decimal credit, string branch, string currency, decimal rate,
        string posting, string reference, ref BatchWriter batch)
        => this.aeyl(line, documentNo, journalType, date, status, description, account, side, debit, credit, branch, currency, rate, posting, reference, ref batch);

    public void ReverseEntries(string documentNo, ref BatchWriter batch) => this.DeleteJournal(documentNo, ref batch);

    /// <summary>
    /// Queues the lines of the document's summary, given as (account, amount, side, number)
    /// groups: each group with an account and an amount becomes a line numbered from
    /// <paramref name="line"/>, which moves on with each. The document's number, journal type,
    /// date, status, note, branch, currency, rate and posting code follow the groups.
    /// </summary>
    public void WriteSummary(
        string account1, decimal amount1, string side1, ref int line, string account2, decimal amount2, string side2, int number2,
        string account3, decimal amount3, string side3, int number3, string account4, decimal amount4, string side4, int number4,
        string account5, decimal amount5, string side5, int number5, string account6, decimal amount6, string side6, int number6,
        string account7, decimal amount7, string side7, int number7, string account8, decimal amount8, string side8, int number8,
        string account9, decimal amount9, string side9, int number9, string account10, decimal amount10, string side10, int number10,
        string account11, decimal amount11, string side11, int number11, string account12, decimal amount12, string side12, int number12,
        string account13, decimal amount13, string side13, int number13, string documentNo, string journalType, System.DateTime date,
        string status, string description, string branch, string currency, decimal rate, string posting, ref BatchWriter batch)
    {
        this.PostGroups(ref line, new[]
        {
            Group(account1, amount1, side1), Group(account2, amount2, side2), Group(account3, amount3, side3),
            Group(account4, amount4, side4), Group(account5, amount5, side5), Group(account6, amount6, side6),
            Group(account7, amount7, side7), Group(account8, amount8, side8), Group(account9, amount9, side9),
            Group(account10, amount10, side10), Group(account11, amount11, side11), Group(account12, amount12, side12),
            Group(account13, amount13, side13),
        }, new Head(documentNo, journalType, date, status, description, branch, currency, rate, posting, string.Empty), ref batch);
    }
}
