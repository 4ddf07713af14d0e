using System.Windows.Forms;

/// <summary>
/// Takes the line of a source document (an order, a receipt, a name searched for) that the caller
/// adds to its own lines: the line's code and its key (the tax code where the caller pulls in tax
/// rows). The dialog shows what the caller searches by and its branch; on a result of 1 the caller
/// reads code and key. No query or table in the program lists a source document's lines, so the
/// dialog takes the two values as the user types them. After Cancel both stay empty.
/// </summary>
internal sealed class LookupDialog2 : FieldDialog
{
    private readonly TextBox codeEdit;
    private readonly TextBox keyEdit;
    private string code = string.Empty;
    private string key = string.Empty;

    public LookupDialog2(string searchText, string branchCode)
        : base("Lookup")
    {
        this.AddReadOnlyField("searchEdit", "Source", searchText);
        this.AddReadOnlyField("branchEdit", "Branch", branchCode);
        this.codeEdit = this.AddTextField("codeEdit", "Code", string.Empty);
        this.keyEdit = this.AddTextField("keyEdit", "Key", string.Empty);
    }

    /// <summary>Shows the dialog. Returns 1 after OK, when the typed code and key are taken; 2 otherwise.</summary>
    public int ShowLookup()
    {
        int result = this.ShowModal();
        if (result == Confirmed)
        {
            this.code = this.codeEdit.Text.Trim();
            this.key = this.keyEdit.Text.Trim();
        }
        return result;
    }

    public string GetSelectedCode() { return this.code; }

    public string GetSelectedKey() { return this.key; }

    public int ShowPicker() { return this.ShowLookup(); }

    public string GetCode() { return this.GetSelectedCode(); }

    public string GetTaxCode() { return this.GetSelectedKey(); }
}
