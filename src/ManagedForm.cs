using System.Windows.Forms;

/// <summary>
/// Picks the earlier document (its number) that a new invoice of a party is built from, for the
/// party and document type the editor names (its F3). <see cref="SelectCode"/> answers the number,
/// or an empty text after Cancel. No query or table of the program lists a party's documents, so
/// the number is typed. The window carries the name the editors look it up by among the open
/// windows, to have it read its documents again after a save.
/// </summary>
internal sealed class ManagedForm : FieldDialog
{
    private readonly TextBox documentEdit;

    public ManagedForm(string party, string documentType)
        : base("Pick a document")
    {
        this.Name = StringResolver.sen(-1292191291);
        this.AddReadOnlyField("partyEdit", "Party", party);
        this.AddReadOnlyField("typeEdit", "Type", documentType);
        this.documentEdit = this.AddTextField("documentEdit", "Document", string.Empty);
    }

    /// <summary>Shows the window; the typed document number after OK, an empty text otherwise.</summary>
    public string SelectCode()
    {
        this.documentEdit.Clear();
        return this.ShowModal() == Confirmed ? this.documentEdit.Text.Trim() : string.Empty;
    }

    /// <summary>
    /// Called on the open window after a document is saved or deleted elsewhere. The window holds
    /// no list to read again, so this only redraws it.
    /// </summary>
    public void ReloadData()
    {
        this.Refresh();
    }
}
