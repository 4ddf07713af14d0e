using System;
using System.Windows.Forms;

/// <summary>
/// A customer's payment (the customer list's Payment button): the payment's number, the customer,
/// the account it is paid to, its date, amount and a note, written as a payment of the branch
/// (PriceCalculator.PostPayment) when OK is pressed. A payment without a number, customer or
/// account, with a date that is not one, an amount of zero or less, or one that the server refuses keeps the window open
/// with the reason under the fields.
/// </summary>
internal sealed class PaymentForm : SavingDialog
{
    private readonly TextBox numberEdit;
    private readonly TextBox customerEdit;
    private readonly TextBox accountEdit;
    private readonly TextBox dateEdit;
    private readonly NumericUpDown amountEdit;
    private readonly TextBox noteEdit;

    public PaymentForm()
        : base("Payment")
    {
        this.numberEdit = this.AddTextField("numberEdit", "Number", string.Empty);
        this.customerEdit = this.AddTextField("customerEdit", "Customer", string.Empty);
        this.accountEdit = this.AddTextField("accountEdit", "Account", string.Empty);
        this.dateEdit = this.AddTextField("dateEdit", "Date", DateTime.Today.ToShortDateString());
        this.amountEdit = this.AddAmountField("amountEdit", "Amount", 0m);
        this.noteEdit = this.AddTextField("noteEdit", "Note", string.Empty);
        this.AddStatusNote();
    }

    protected override bool Save()
    {
        string number = this.numberEdit.Text.Trim();
        string customer = this.customerEdit.Text.Trim();
        string account = this.accountEdit.Text.Trim();
        if (number.Length == 0 || customer.Length == 0 || account.Length == 0)
        {
            this.ShowStatus("A number, a customer and an account are needed.");
            return false;
        }
        DateTime date;
        if (!DateTime.TryParse(this.dateEdit.Text, out date))
        {
            this.ShowStatus("The date is not a date.");
            return false;
        }
        if (this.amountEdit.Value <= 0m)
        {
            this.ShowStatus("The amount must be more than zero.");
            return false;
        }
        BatchWriter batch = new BatchWriter();
        new PriceCalculator(AppContext.CurrentUser).PostPayment(number, account, date.Date, AccountTypes.Payment,
            this.amountEdit.Value, customer, AppSettings.BranchCode, this.noteEdit.Text.Trim(), ref batch);
        string error;
        if (batch.Commit(out error) != 0)
        {
            this.ShowStatus(error);
            return false;
        }
        return true;
    }
}
