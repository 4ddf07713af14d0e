/// <summary>The menu items of the document forms, part 1 (the lead wires AddDocs1Items into AddItems).</summary>
internal partial class MainWindow
{
    /// <summary>
    /// The document lists that nothing else opens, one item for each mode their code knows; the edit
    /// forms open from them (DocumentEditForm3 and DocumentEntryForm2 from DocumentListForm).
    /// </summary>
    internal void AddDocs1Items()
    {
        AddItem(documentsMenu, "DocumentListForm (" + ViewModes.ahdz + ")", () => new DocumentListForm(ViewModes.ahdz));
        AddItem(documentsMenu, "DocumentListForm (" + ViewModes.ahea + ")", () => new DocumentListForm(ViewModes.ahea));
    }
}
