using System.Windows.Forms;

/// <summary>
/// A field dialog that saves what it shows when OK is pressed (PartyEditForm, PaymentForm): OK
/// closes it only once <see cref="Save"/> has succeeded; otherwise it stays open with the reason
/// in a note under the fields. Shown as a child window it closes the same way.
/// </summary>
internal abstract class SavingDialog : FieldDialog
{
    private Label statusLabel;

    protected SavingDialog(string caption)
        : base(caption)
    {
    }

    /// <summary>Saves the dialog's values; false, with the reason shown, when they cannot be saved.</summary>
    protected abstract bool Save();

    /// <summary>Adds the note that shows why a save failed (after the dialog's fields).</summary>
    protected void AddStatusNote()
    {
        this.statusLabel = this.AddNote("statusLabel", string.Empty);
    }

    protected void ShowStatus(string text)
    {
        this.statusLabel.Text = text;
        this.statusLabel.Visible = true;
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        if (this.DialogResult == DialogResult.OK && !this.Save())
        {
            e.Cancel = true;
            this.DialogResult = DialogResult.None;
        }
        base.OnFormClosing(e);
    }
}
