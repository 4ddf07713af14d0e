/// <summary>The menu items of the item forms.</summary>
internal partial class MainWindow
{
    /// <summary>
    /// The item forms that nothing else opens; the item movement (ItemEditForm), which only
    /// DialogRunner makes, gets one item a movement kind, and the supplier payment (ItemEntryForm3)
    /// one a payment type, and the sale entry (ItemEntryForm2) one for each of DialogRunner's two action codes. The list windows they open (RecordListForm with LookupEditForm, MainForm4
    /// with EditRecordForm, RecordEditForm5 from ItemListForm, DetailForm4, the item report) open
    /// from them.
    /// </summary>
    internal void AddItemFormsItems()
    {
        AddItem(itemsMenu, "ItemListForm", () => new ItemListForm());
        AddItem(itemsMenu, "ItemPickerForm", () => new ItemPickerForm());
        AddItem(itemsMenu, "InvoiceForm", () => new InvoiceForm());
        AddItem(itemsMenu, "ItemEntryForm", () => new ItemEntryForm());
        AddItem(itemsMenu, "ItemLinesForm", () => new ItemLinesForm());
        AddItem(itemsMenu, "ItemEditForm2", () => new ItemEditForm2());
        AddItem(itemsMenu, "ItemEntryForm3 (" + AccountTypes.CashPayment + ")", () => new ItemEntryForm3(AccountTypes.CashPayment));
        AddItem(itemsMenu, "ItemEntryForm3 (" + AccountTypes.BankPayment + ")", () => new ItemEntryForm3(AccountTypes.BankPayment));
        foreach (string type in new string[] { AccountTypes.accj, AccountTypes.acck, AccountTypes.accl, AccountTypes.accm })
        {
            string kind = type;
            AddItem(itemsMenu, "ItemEditForm (" + kind + ")", () => new ItemEditForm(string.Empty, kind));
        }
        foreach (string type in new string[] { AccountTypes.acdm, AccountTypes.acdn })
        {
            string kind = type;
            AddItem(itemsMenu, "ItemEntryForm2 (" + kind + ")", () => new ItemEntryForm2(AppSettings.UserName, kind));
        }
    }
}
