using System.Windows.Forms;

/// <summary>
/// Edits an amount together with the code that says what kind of amount it is (a discount and its
/// type, a tax rate and its tax code, an amount and its currency). The caller sets both, shows the
/// dialog, and on a result of 1 reads both back:
/// <code>
/// AmountDialog dialog = new AmountDialog();
/// dialog.SetCode(code); dialog.SetValue(amount);
/// if (dialog.ShowEntry() == 1) { code = dialog.GetCode(); amount = dialog.GetValue(); }
/// </code>
/// After Cancel both stay what the caller set.
/// </summary>
internal sealed class AmountDialog : FieldDialog
{
    private readonly TextBox codeEdit;
    private readonly NumericUpDown amountEdit;
    private string code = string.Empty;
    private decimal amount;
    private bool lineMode;

    public AmountDialog()
        : base("Amount")
    {
        this.codeEdit = this.AddTextField("codeEdit", "Code", string.Empty);
        this.amountEdit = this.AddAmountField("amountEdit", "Amount", 0m);
    }

    /// <summary>True when the amount belongs to one document line rather than to the document.</summary>
    public bool IsLineMode
    {
        get { return this.lineMode; }
        set
        {
            this.lineMode = value;
            this.Text = value ? "Line amount" : "Amount";
        }
    }

    public void SetCode(string value)
    {
        this.code = value ?? string.Empty;
    }

    public void SetValue(decimal value)
    {
        this.amount = value;
    }

    public string GetCode()
    {
        return this.code;
    }

    public decimal GetValue()
    {
        return this.amount;
    }

    /// <summary>Shows the dialog. Returns 1 after OK, when code and amount take the typed values; 2 otherwise.</summary>
    public int ShowEntry()
    {
        this.codeEdit.Text = this.code;
        this.amountEdit.Value = this.amount;
        int result = this.ShowModal();
        if (result == Confirmed)
        {
            this.code = this.codeEdit.Text.Trim();
            this.amount = this.amountEdit.Value;
        }
        return result;
    }

    public void Input(string value) { this.SetCode(value); }

    public void Input(decimal value) { this.SetValue(value); }

    public string Input() { return this.GetCode(); }

    public decimal GetAmount() { return this.GetValue(); }

    public int ShowAmount() { return this.ShowEntry(); }
}
