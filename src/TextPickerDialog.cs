using System.Windows.Forms;

/// <summary>
/// Takes the earlier document whose header and lines a new document is built from (its number),
/// for the customer and document type the caller names. <see cref="apap"/> answers the number, or
/// an empty text after Cancel, which the caller takes as "nothing picked". No query or table in the
/// program lists a customer's documents, so the number is typed. The window carries the name the
/// forms look it up by among the open windows.
/// </summary>
internal sealed class TextPickerDialog : FieldDialog
{
    private readonly TextBox documentEdit;

    public TextPickerDialog(string customerCode, string documentType)
        : base("Pick a document")
    {
        this.Name = StringResolver.GetString(-1292005487);
        this.AddReadOnlyField("customerEdit", "Customer", customerCode);
        this.AddReadOnlyField("typeEdit", "Type", documentType);
        this.documentEdit = this.AddTextField("documentEdit", "Document", string.Empty);
    }

    /// <summary>Shows the dialog; the typed document number after OK, an empty text otherwise.</summary>
    public string apap()
    {
        this.documentEdit.Clear();
        return this.ShowModal() == Confirmed ? this.documentEdit.Text.Trim() : string.Empty;
    }

    /// <summary>
    /// Called on the open picker after a document is saved elsewhere. The picker holds no list to
    /// read again, so this only redraws it.
    /// </summary>
    public void gfx()
    {
        this.Refresh();
    }
}
