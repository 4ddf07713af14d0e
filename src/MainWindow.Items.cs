/// <summary>The menu items of the item forms (the lead wires AddItemFormsItems into AddItems).</summary>
internal partial class MainWindow
{
    /// <summary>
    /// The item forms that nothing else opens; the item movement (ItemEditForm), which only
    /// DialogRunner makes, gets one item a movement kind, and the supplier payment (ItemEntryForm3)
    /// one a payment type. The list windows they open (RecordListForm with LookupEditForm, MainForm4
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
    }
}
