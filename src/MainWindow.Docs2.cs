/// <summary>The menu items of the document forms, part 2.</summary>
internal partial class MainWindow
{
    /// <summary>
    /// The customer list (RecordPickerForm), the supplier list (RecordBrowserForm2) and the purchase
    /// and sales order lists (RecordBrowserForm) as list windows (the forms open them as pickers
    /// too), the invoice editor that only DialogRunner creates, of DialogRunner's type, and a new customer
    /// voucher of the kind DialogRunner gives it.
    /// </summary>
    internal void AddDocs2Items()
    {
        AddItem(recordsMenu, "RecordPickerForm", () => new RecordPickerForm());
        AddItem(recordsMenu, "RecordBrowserForm2", () => new RecordBrowserForm2());
        AddItem(recordsMenu, "RecordBrowserForm (" + ViewModes.Purchase + ")", () => new RecordBrowserForm(ViewModes.Purchase));
        AddItem(recordsMenu, "RecordBrowserForm (" + ViewModes.Sales + ")", () => new RecordBrowserForm(ViewModes.Sales));
        AddItem(documentsMenu, "DocumentEditorForm", () => new DocumentEditorForm(AccountTypes.accn));
        AddItem(documentsMenu, "DocumentTotalsForm (" + AccountTypes.accv + ")", () => new DocumentTotalsForm(string.Empty, AccountTypes.accv));
    }
}
