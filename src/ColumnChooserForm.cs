using System;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Edits the list of the order list's hidden columns (the setting's comma-separated field names):
/// a name taken off the list shows its column again, a name added hides it. The list window keeps
/// the new list only after OK.
/// </summary>
internal sealed class ColumnChooserForm : FieldDialog
{
    private readonly TextBox columnsEdit;
    private bool confirmed;

    public ColumnChooserForm(string hiddenColumns)
        : base("Hidden columns")
    {
        this.columnsEdit = this.AddTextField("columnsEdit", "Hidden columns", hiddenColumns);
        this.AddNote("columnsNote", "Field names, separated by commas.");
    }

    /// <summary>Whether the window was closed with OK.</summary>
    public bool IsConfirmed()
    {
        return this.confirmed;
    }

    /// <summary>The hidden field names as the setting keeps them: trimmed, without empty or repeated names.</summary>
    public string GetHiddenColumns()
    {
        string[] names = this.columnsEdit.Text.Split(',').Select(name => name.Trim()).Where(name => name.Length > 0).Distinct().ToArray();
        return string.Join(",", names);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        this.confirmed = this.DialogResult == DialogResult.OK;
        base.OnFormClosed(e);
    }
}
