/// <summary>The menu items of the journal, voucher and transaction forms.</summary>
internal partial class MainWindow
{
    /// <summary>
    /// The journal group's forms that nothing else opens, with the arguments their constructors
    /// take: a new cash or bank voucher of each of its four kinds, the stock count journal, a new
    /// receiving settlement (its module is the key its rights are checked under), the stock
    /// count, the general journal voucher, the opening stock (which DialogRunner also posts
    /// unattended), the customer list (LookupDialog as a list; it opens RecordLookupForm,
    /// EntryEditForm3 and ReportForm2) and the yearly sales report. DetailForm2 opens from the
    /// forms' serial buttons.
    /// </summary>
    internal void AddJournalItems()
    {
        foreach (string type in new string[] { AccountTypes.acee, AccountTypes.acef, AccountTypes.aceg, AccountTypes.aceh })
        {
            string kind = type;
            AddItem(journalsMenu, "JournalEntryForm (" + kind + ")", () => new JournalEntryForm(kind));
        }
        AddItem(journalsMenu, "JournalEntryForm2", () => new JournalEntryForm2());
        AddItem(journalsMenu, "JournalEntryForm3", () => new JournalEntryForm3(StringResolver.sen(-1292174054)));
        AddItem(journalsMenu, "VoucherEntryForm", () => new VoucherEntryForm());
        AddItem(journalsMenu, "VoucherEntryForm2", () => new VoucherEntryForm2());
        AddItem(journalsMenu, "TransactionForm", () => new TransactionForm());
        AddItem(journalsMenu, "LookupDialog", () => new LookupDialog());
        AddItem(journalsMenu, "MonthlyReportForm", () => new MonthlyReportForm());
    }
}
