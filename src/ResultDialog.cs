/// <summary>
/// Shows what went wrong when a save could not be written: the caption names the step, the text
/// is the error that the database or the batch handed back.
/// <code>
/// new ResultDialog(title, errorText).ShowDialog();
/// </code>
/// </summary>
internal sealed class ResultDialog : FieldDialog
{
    public ResultDialog(string title, string text)
        : base(title)
    {
        this.AddNote("resultLabel", string.IsNullOrEmpty(text) ? title : text);
    }
}
