/// <summary>The menu items of the document forms, part 2 (the lead wires AddDocs2Items into AddItems).</summary>
internal partial class MainWindow
{
    /// <summary>
    /// The customer list (RecordPickerForm) and the supplier list (RecordBrowserForm2) as list
    /// windows; the forms open them as pickers too.
    /// </summary>
    internal void AddDocs2Items()
    {
        AddItem(recordsMenu, "RecordPickerForm", () => new RecordPickerForm());
        AddItem(recordsMenu, "RecordBrowserForm2", () => new RecordBrowserForm2());
    }
}
