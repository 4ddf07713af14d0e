using System;

/// <summary>
/// Edits one text value of a document header (an account, a code, a note). The caller builds it
/// with a caption and the current value, shows it, and on a result of 1 reads the new value back:
/// <code>
/// ValueEditorDialog dialog = new ValueEditorDialog(caption, value);
/// if (dialog.ShowEditor() == 1) { value = dialog.GetValue(); }
/// </code>
/// After Cancel the value handed back stays the one the dialog was given.
/// </summary>
internal class ValueEditorDialog : FieldDialog
{
    private readonly System.Windows.Forms.TextBox valueEdit;
    private readonly System.Windows.Forms.Label hintLabel;
    private string value;

    public ValueEditorDialog(string caption, string value)
        : base(caption)
    {
        this.value = value ?? string.Empty;
        this.valueEdit = this.AddTextField("valueEdit", caption, this.value);
        this.hintLabel = this.AddNote("hintLabel", string.Empty);
    }

    /// <summary>
    /// Shows the dialog. Returns 1 after OK, when the typed text becomes the value; 2 otherwise.
    /// </summary>
    public int ShowEditor()
    {
        this.valueEdit.Text = this.value;
        this.valueEdit.SelectAll();
        int result = this.ShowModal();
        if (result == Confirmed)
        {
            this.value = this.valueEdit.Text.Trim();
        }
        return result;
    }

    /// <summary>The value: the edited one after OK, the one given otherwise.</summary>
    public string GetValue()
    {
        return this.value;
    }

    /// <summary>Shows a hint under the value box (the text of whatever the caller hands in).</summary>
    public void SetHint(object hint)
    {
        this.hintLabel.Text = Convert.ToString(hint);
        this.hintLabel.Visible = this.hintLabel.Text.Length > 0;
    }

    public int Prompt() { return this.ShowEditor(); }

    public void Prompt(object hint) { this.SetHint(hint); }

    public int ShowInput() { return this.ShowEditor(); }

    public void ShowInput(object hint) { this.SetHint(hint); }

    public int ShowEntry() { return this.ShowEditor(); }
}
