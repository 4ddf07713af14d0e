/// <summary>The menu items of the document forms, part 2 (the lead wires AddDocs2Items into AddItems).</summary>
internal partial class MainWindow
{
    /// <summary>
    /// The customer list (RecordPickerForm), the supplier list (RecordBrowserForm2) and the purchase
    /// and sales order lists (RecordBrowserForm) as list windows (the forms open them as pickers
    /// too), and the invoice editor that only DialogRunner creates, of DialogRunner's type.
    /// </summary>
    internal void AddDocs2Items()
    {
        AddItem(recordsMenu, "RecordPickerForm", () => new RecordPickerForm());
        AddItem(recordsMenu, "RecordBrowserForm2", () => new RecordBrowserForm2());
        AddItem(recordsMenu, "RecordBrowserForm (" + ViewModes.Purchase + ")", () => new RecordBrowserForm(ViewModes.Purchase));
        AddItem(recordsMenu, "RecordBrowserForm (" + ViewModes.Sales + ")", () => new RecordBrowserForm(ViewModes.Sales));
        AddItem(documentsMenu, "DocumentEditorForm", () => new DocumentEditorForm(AccountTypes.accn));
    }
}
