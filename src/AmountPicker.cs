using System.Windows.Forms;

/// <summary>
/// Asks for the amount that a payment document spreads over its open rows. The caller names the
/// document type, proposes an amount (the document total or the amount paid) and spreads the
/// confirmed amount itself:
/// <code>
/// AmountPicker picker = new AmountPicker();
/// picker.SetDocumentType(type); picker.SetAmount(total);
/// if (picker.ShowPicker() == 2) { Distribute(picker.GetAmount()); }
/// </code>
/// Its results are those its callers test: 2 (Distribute) spreads the amount, 1 (Closed) ends the
/// action.
/// </summary>
internal sealed class AmountPicker : FieldDialog
{
    /// <summary>The picker was closed without an amount; the caller ends the action.</summary>
    public const int Closed = 1;

    /// <summary>The amount was confirmed; the caller spreads it over the rows.</summary>
    public const int Distribute = 2;

    private readonly TextBox documentTypeEdit;
    private readonly NumericUpDown amountEdit;
    private decimal amount;

    public AmountPicker()
        : base("Distribute amount")
    {
        this.documentTypeEdit = this.AddReadOnlyField("documentTypeEdit", "Document type", string.Empty);
        this.amountEdit = this.AddAmountField("amountEdit", "Amount", 0m);
    }

    public void SetDocumentType(string documentType)
    {
        this.documentTypeEdit.Text = documentType ?? string.Empty;
    }

    /// <summary>The amount proposed to the user.</summary>
    public void SetAmount(decimal value)
    {
        this.amount = value;
    }

    public void SetTotal(decimal value) { this.SetAmount(value); }

    /// <summary>The confirmed amount (the proposed one until the user confirms another).</summary>
    public decimal GetAmount()
    {
        return this.amount;
    }

    /// <summary>Shows the picker; returns Distribute after OK and Closed otherwise.</summary>
    public int ShowPicker()
    {
        this.amountEdit.Value = this.amount;
        if (this.ShowModal() != Confirmed)
        {
            return Closed;
        }
        this.amount = this.amountEdit.Value;
        return Distribute;
    }

    public int Prompt() { return this.ShowPicker(); }
}
