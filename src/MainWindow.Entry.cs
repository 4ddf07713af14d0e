/// <summary>The menu items of the entry forms.</summary>
internal partial class MainWindow
{
    /// <summary>
    /// The entry forms that nothing else opens, with the arguments their constructors take: the
    /// bank list, a new coded record (EntryEditForm2 has no list that opens it by key), a new item
    /// document of each kind its lookup knows (EntryEditForm), a new sales invoice (EntryEditForm4),
    /// a new sale of each of DialogRunner's two action codes (EntryEditForm5, which DialogRunner
    /// otherwise makes only to re-save one), a new receipt (EntryForm2), the cashier's shift closing and the product group list (EntryForm).
    /// </summary>
    internal void AddEntryItems()
    {
        AddItem(entriesMenu, "EntryListForm", () => new EntryListForm());
        AddItem(entriesMenu, "EntryEditForm2", () => new EntryEditForm2());
        foreach (string type in new string[] { AccountTypes.acem, AccountTypes.acen })
        {
            string kind = type;
            AddItem(entriesMenu, "EntryEditForm (" + kind + ")", () => new EntryEditForm(string.Empty, kind));
        }
        AddItem(entriesMenu, "EntryEditForm4", () => new EntryEditForm4());
        foreach (string type in new string[] { AccountTypes.acdm, AccountTypes.acdn })
        {
            string kind = type;
            AddItem(entriesMenu, "EntryEditForm5 (" + kind + ")", () => new EntryEditForm5(string.Empty, kind));
        }
        AddItem(entriesMenu, "EntryForm2", () => new EntryForm2(AccountTypes.ReceiptDocument));
        AddItem(entriesMenu, "EntryForm4", () => new EntryForm4());
        AddItem(entriesMenu, "EntryForm", () => new EntryForm());
    }
}
