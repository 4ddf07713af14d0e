/// <summary>The texts of the bank list (EntryListForm) and its dialog (EntryForm3): audit notes and the empty-name message.</summary>
internal static class BankMessages
{
    public static string LogAdd { get { return "Bank added"; } }

    public static string LogEdit { get { return "Bank changed"; } }

    public static string LogDelete { get { return "Bank deleted"; } }

    public static string EmptyBankName { get { return "Enter the bank's name."; } }
}
