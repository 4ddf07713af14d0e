/// <summary>The menu items of the inventory document form.</summary>
internal partial class MainWindow
{
    /// <summary>
    /// DocumentEntryForm has no opener besides DialogRunner, so it gets one item a document kind its
    /// code tells apart (stock in/out, assembly/disassembly), opened as DialogRunner does: (user, kind).
    /// </summary>
    internal void AddDocEntryItems()
    {
        foreach (string type in new string[] { AccountTypes.StockIn, AccountTypes.StockOut, AccountTypes.Assembly, AccountTypes.Disassembly })
        {
            string documentType = type;
            AddItem(documentsMenu, "DocumentEntryForm (" + documentType + ")", () => new DocumentEntryForm(AppSettings.UserName, documentType));
        }
    }
}
