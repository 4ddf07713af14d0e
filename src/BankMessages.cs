/// <summary>
/// The message codes of the bank list (EntryListForm) and its dialog (EntryForm3): audit notes and the
/// empty-name message. Like Messages, each is a code (the member's own name), not a sentence.
/// </summary>
internal static class BankMessages
{
    public const string LogAdd = nameof(LogAdd);

    public const string LogEdit = nameof(LogEdit);

    public const string LogDelete = nameof(LogDelete);

    public const string EmptyBankName = nameof(EmptyBankName);
}
