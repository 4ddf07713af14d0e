/// <summary>
/// Edits one extra value of a document header (a note, a code) while showing the document and the
/// party it belongs to: the value editor with those two shown beneath. Built with a caption, the
/// current value, the document code and the party code; on a result of 1 the caller reads the new
/// value back. After Cancel the value stays the one given.
/// </summary>
internal sealed class SelectionDialog2 : ValueEditorDialog
{
    public SelectionDialog2(string caption, string value, string documentCode, string partyCode)
        : base(caption, value)
    {
        this.AddReadOnlyField("documentEdit", "Document", documentCode);
        this.AddReadOnlyField("partyEdit", "Party", partyCode);
    }

    public int ShowSelection() { return this.ShowEditor(); }

    public int hkt() { return this.ShowEditor(); }

    public string GetSelection() { return this.GetValue(); }

    public string apbg() { return this.GetValue(); }

    public string GetSelectedCode() { return this.GetValue(); }
}
