/// <summary>The menu items of the document forms, part 1.</summary>
internal partial class MainWindow
{
    /// <summary>
    /// The document lists and searches that nothing else opens, one item for each mode their code
    /// knows; the edit forms open from them (DocumentEditForm3 and DocumentEntryForm2 from
    /// DocumentListForm, DocumentEditForm from EntrySearchForm). DocumentEditForm2 has no opener, so
    /// it gets one item a voucher type.
    /// </summary>
    internal void AddDocs1Items()
    {
        AddItem(documentsMenu, "DocumentListForm (" + ViewModes.ahdz + ")", () => new DocumentListForm(ViewModes.ahdz));
        AddItem(documentsMenu, "DocumentListForm (" + ViewModes.ahea + ")", () => new DocumentListForm(ViewModes.ahea));
        AddItem(documentsMenu, "EntrySearchForm (" + ViewModes.Ledger + ")", () => new EntrySearchForm(ViewModes.Ledger));
        AddItem(documentsMenu, "EntrySearchForm (" + ViewModes.Detail + ")", () => new EntrySearchForm(ViewModes.Detail));
        foreach (string type in new string[] { AccountTypes.CashReceipt, AccountTypes.BankReceipt, AccountTypes.CashPayment,
            AccountTypes.BankPayment, AccountTypes.CashAdvance, AccountTypes.BankAdvance })
        {
            string documentType = type;
            AddItem(documentsMenu, "DocumentEditForm2 (" + documentType + ")", () => new DocumentEditForm2(documentType));
        }
    }
}
