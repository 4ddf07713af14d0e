using System.Windows.Forms;

/// <summary>
/// Asks for the note of a voucher before it is submitted, showing its number. After OK the note
/// typed is handed back; after Cancel the note given stays.
/// </summary>
internal sealed class EntryDialog2 : FieldDialog
{
    private readonly TextBox codeEdit;
    private readonly TextBox noteEdit;
    private string note = string.Empty;

    public EntryDialog2()
        : base(string.Empty)
    {
        this.codeEdit = this.AddReadOnlyField("codeEdit", "Number", string.Empty);
        this.noteEdit = this.AddTextField("noteEdit", "Note", string.Empty);
        this.noteEdit.Multiline = true;
        this.noteEdit.Height = 60;
    }

    public void SetCode(string code)
    {
        this.codeEdit.Text = code ?? string.Empty;
        this.Text = this.codeEdit.Text;
    }

    public void SetNote(string value)
    {
        this.note = value ?? string.Empty;
    }

    /// <summary>Shows the dialog: 1 after OK (the typed note is kept), 2 otherwise.</summary>
    public int ShowEntry()
    {
        this.noteEdit.Text = this.note;
        int result = this.ShowModal();
        if (result == Confirmed)
        {
            this.note = this.noteEdit.Text.Trim();
        }
        return result;
    }

    public string GetNote()
    {
        return this.note;
    }
}
