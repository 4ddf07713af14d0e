/// <summary>DocumentEditForm2's journal posting.</summary>
internal sealed partial class DefaultOptions
{
    /// <summary>
    /// DocumentEditForm2's posting: eleven (account, amount, side) groups, the fourth a text one with
    /// no amount, queued as journal lines of the document numbered on from line: aeyl's posting.
    /// </summary>
    public void Post(
        string account1, decimal amount1, string side1, ref int line, string account2, decimal amount2,
        string side2, int number2, string account3, decimal amount3, string side3, int number3, string text4,
        string account4, string side4, int number4, string account5, decimal amount5, string side5,
        int number5, string account6, decimal amount6, string side6, int number6, string account7,
        decimal amount7, string side7, int number7, string account8, decimal amount8, string side8,
        int number8, string account9, decimal amount9, string side9, int number9, string account10,
        decimal amount10, string side10, int number10, string account11, decimal amount11, string side11,
        int number11, string documentNo, string journalType, System.DateTime date, string status,
        string description, string branch, string currency, decimal rate, string posting, string reference,
        ref BatchWriter batch)
        => this.aeyl(account1, amount1, side1, ref line, account2, amount2, side2, number2, account3, amount3, side3, number3, false, account4, side4, number4, account5, amount5, side5, number5, account6, amount6, side6, number6, account7, amount7, side7, number7, account8, amount8, side8, number8, account9, amount9, side9, number9, account10, amount10, side10, number10, account11, amount11, side11, number11, documentNo, journalType, date, status, description, branch, currency, rate, posting, reference, ref batch);
}
