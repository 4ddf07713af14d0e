using System;
using System.Windows.Forms;

/// <summary>
/// Edits a document's option flag together with the text that goes with it. The forms keep the
/// flag as text: the lower-cased form of a stored bool ("true"/"false"), which they compare against
/// to decide, for example, whether shipping is charged. The dialog shows the flag as a check box
/// and hands it back in the same lower-case text:
/// <code>
/// FilterDialog dialog = new FilterDialog(false);
/// dialog.SetOption(flag); dialog.SetText(text);
/// if (dialog.ShowEditor() == 1) { flag = dialog.GetOption(); text = dialog.GetText(); }
/// </code>
/// The bool of the constructor and of <c>SetOption(bool)</c> says whether the user may change the
/// flag; with false only the text is editable and the flag comes back as it was given. After Cancel
/// both values stay what the caller set.
/// </summary>
internal sealed class FilterDialog : FieldDialog
{
    private readonly CheckBox optionCheck;
    private readonly TextBox textEdit;
    private string option = string.Empty;
    private string text = string.Empty;

    public FilterDialog(bool optionEditable)
        : base("Option")
    {
        this.optionCheck = this.AddCheckField("optionCheck", "Option", false);
        this.textEdit = this.AddTextField("textEdit", "Text", string.Empty);
        this.SetOption(optionEditable);
    }

    /// <summary>Sets the flag from its text form; "true" (in any case) checks it.</summary>
    public void SetOption(string value)
    {
        this.option = value ?? string.Empty;
    }

    /// <summary>Lets the user change the flag, or not.</summary>
    public void SetOption(bool editable)
    {
        this.optionCheck.Enabled = editable;
    }

    /// <summary>The flag as lower-case text; after OK "true" or "false".</summary>
    public string GetOption()
    {
        return this.option;
    }

    public void SetText(string value)
    {
        this.text = value ?? string.Empty;
    }

    public string GetText()
    {
        return this.text;
    }

    /// <summary>Shows the dialog. Returns 1 after OK, when flag and text take the new values; 2 otherwise.</summary>
    public int ShowEditor()
    {
        this.optionCheck.Checked = string.Equals(this.option.Trim(), bool.TrueString, StringComparison.OrdinalIgnoreCase);
        this.textEdit.Text = this.text;
        int result = this.ShowModal();
        if (result == Confirmed)
        {
            if (this.optionCheck.Enabled)
            {
                this.option = this.optionCheck.Checked.ToString().ToLower();
            }
            this.text = this.textEdit.Text.Trim();
        }
        return result;
    }

    public int ShowFilter() { return this.ShowEditor(); }

    public void Setup(string value) { this.SetOption(value); }

    public void Setup(bool editable) { this.SetOption(editable); }

    public void SetUnit(string value) { this.SetOption(value); }

    public string GetUnit() { return this.GetOption(); }

    public void SetTypeName(string value) { this.SetOption(value); }

    public string GetTypeName() { return this.GetOption(); }

    public void SetCodes(string value) { this.SetOption(value); }

    public string GetCodes() { return this.GetOption(); }

    public string GetPaymentKind() { return this.GetOption(); }

    public void SetMemo(string value) { this.SetText(value); }

    public string GetMemo() { return this.GetText(); }

    public void SetAlternateCode(string value) { this.SetText(value); }

    public string GetAlternateCode() { return this.GetText(); }

    public void Extra(string value) { this.SetText(value); }

    public string Extra() { return this.GetText(); }

    public void Names(string value) { this.SetText(value); }

    public string Names() { return this.GetText(); }
}
