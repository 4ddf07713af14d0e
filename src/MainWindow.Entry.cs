/// <summary>The menu items of the entry forms (the lead wires AddEntryItems into AddItems).</summary>
internal partial class MainWindow
{
    /// <summary>
    /// The entry forms that nothing else opens, with the arguments their constructors take: the
    /// bank list, a new coded record (EntryEditForm2 has no list that opens it by key), a new sales
    /// invoice (EntryEditForm4) and the cashier's shift closing.
    /// </summary>
    internal void AddEntryItems()
    {
        AddItem(entriesMenu, "EntryListForm", () => new EntryListForm());
        AddItem(entriesMenu, "EntryEditForm2", () => new EntryEditForm2());
        AddItem(entriesMenu, "EntryEditForm4", () => new EntryEditForm4());
        AddItem(entriesMenu, "EntryForm4", () => new EntryForm4());
    }
}
