using System;

/// <summary>
/// The journal under the names the allocation and sale forms call it by: a document's posting of its
/// totals whose fourth group is a text one, its lines one by one, the removal of its lines, a
/// warehouse's account, and whether an account's lines carry a sub-account (aqeh).
/// </summary>
internal sealed partial class DefaultOptions
{
    /// <summary>
    /// Queues the lines of a document's posting given as eleven (account, amount, side, number)
    /// groups, the fourth a text one that carries no amount (as AddEntry, with one group fewer).
    /// </summary>
    public void aeyl(
        string account1, decimal amount1, string side1, ref int line, string account2, decimal amount2,
        string side2, int number2, string account3, decimal amount3, string side3, int number3, string text4,
        string account4, string side4, int number4, string account5, decimal amount5, string side5,
        int number5, string account6, decimal amount6, string side6, int number6, string account7,
        decimal amount7, string side7, int number7, string account8, decimal amount8, string side8,
        int number8, string account9, decimal amount9, string side9, int number9, string account10,
        decimal amount10, string side10, int number10, string account11, decimal amount11, string side11,
        int number11, string documentNo, string journalType, DateTime date, string status,
        string description, string branch, string currency, decimal rate, string posting, string reference,
        ref BatchWriter batch)
    {
        // This calls the aeyl overload that takes false where the fourth group's text stands. line
        // and batch are passed by ref, so whatever the callee leaves in them reaches the caller.
        this.aeyl(account1, amount1, side1, ref line, account2, amount2, side2, number2, account3, amount3, side3, number3, false,
            account4, side4, number4, account5, amount5, side5, number5, account6, amount6, side6, number6, account7, amount7, side7, number7,
            account8, amount8, side8, number8, account9, amount9, side9, number9, account10, amount10, side10, number10,
            account11, amount11, side11, number11, documentNo, journalType, date, status, description, branch, currency, rate, posting, reference, ref batch);
    }

    /// <summary>
    /// Twelve groups, the fourth a text one with no amount, are handed to AddEntry in the same
    /// order.
    /// </summary>
    public void PostLines(
        string account1, decimal amount1, string side1, ref int line, string account2, decimal amount2,
        string side2, int number2, string account3, decimal amount3, string side3, int number3, string text4,
        string account4, string side4, int number4, string account5, decimal amount5, string side5,
        int number5, string account6, decimal amount6, string side6, int number6, string account7,
        decimal amount7, string side7, int number7, string account8, decimal amount8, string side8,
        int number8, string account9, decimal amount9, string side9, int number9, string account10,
        decimal amount10, string side10, int number10, string account11, decimal amount11, string side11,
        int number11, string account12, decimal amount12, string side12, int number12, string documentNo,
        string journalType, DateTime date, string status, string description, string branch, string currency,
        decimal rate, string posting, string reference, ref BatchWriter batch)
        => this.AddEntry(account1, amount1, side1, ref line, account2, amount2, side2, number2, account3, amount3, side3, number3, text4,
            account4, side4, number4, account5, amount5, side5, number5, account6, amount6, side6, number6, account7, amount7, side7, number7,
            account8, amount8, side8, number8, account9, amount9, side9, number9, account10, amount10, side10, number10,
            account11, amount11, side11, number11, account12, amount12, side12, number12, documentNo, journalType, date, status,
            description, branch, currency, rate, posting, reference, ref batch);

    /// <summary>
    /// PostLine and WriteLine make the same AddJournalLine call. line is passed by value here, so
    /// the caller picks each line's number itself.
    /// </summary>
    public void PostLine(string account, decimal amount, string side, int line, string documentNo, string journalType, DateTime date,
        string status, string description, string branch, string currency, decimal rate, string posting, string reference, ref BatchWriter batch)
        => this.AddJournalLine(account, amount, side, line, documentNo, journalType, date, status, description, branch, currency, rate, posting, reference, ref batch);

    public void WriteLine(string account, decimal amount, string side, int line, string documentNo, string journalType, DateTime date,
        string status, string description, string branch, string currency, decimal rate, string posting, string reference, ref BatchWriter batch)
        => this.AddJournalLine(account, amount, side, line, documentNo, journalType, date, status, description, branch, currency, rate, posting, reference, ref batch);

    /// <summary>
    /// Unlike PostLine, this takes separate debit and credit amounts and puts the line number
    /// first, matching the aeyl overload with that order.
    /// </summary>
    public void PostEntry(int line, string documentNo, string journalType, DateTime date, string status, string description,
        string account, string side, decimal debit, decimal credit, string branch, string currency, decimal rate,
        string posting, string reference, ref BatchWriter batch)
        => this.aeyl(line, documentNo, journalType, date, status, description, account, side, debit, credit, branch, currency, rate, posting, reference, ref batch);

    /// <summary>
    /// The removal commands for the document's number are added to the caller's batch.
    /// </summary>
    public void AppendDeleteCommands(string documentNo, ref BatchWriter batch) => this.DeleteJournal(documentNo, ref batch);

    public string GetAccount(string warehouse) => this.aeyp(warehouse);

    public bool RequiresSubAccount(string account) => this.aqeh(account);
}
