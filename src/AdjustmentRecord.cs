using System;
using System.Windows.Forms;

/// <summary>
/// Records an adjustment of a partner's balance, with its reason. The dialog shows the partner, the
/// kind of adjustment and the balance standing now; the user types the new balance and the reason.
/// A user who may approve it can have the adjustment written at once: the difference goes into the
/// partner's entries (table payment, filed under the partner's code with the reason as its note), so
/// that his balance (PriceCalculator.GetBalance) shows it. An adjustment not approved is only a
/// reason for the hold the voucher keeps.
/// </summary>
internal sealed class AdjustmentRecord : FieldDialog
{
    private readonly TextBox partnerEdit;
    private readonly TextBox typeEdit;
    private readonly NumericUpDown currentEdit;
    private readonly NumericUpDown balanceEdit;
    private readonly TextBox reasonEdit;
    private readonly CheckBox approveCheck;
    private string partnerCode = string.Empty;
    private string adjustmentType = string.Empty;
    private string companyCode = string.Empty;
    private string userName = string.Empty;
    private decimal openingBalance;
    private decimal balance;
    private string reason = string.Empty;

    public AdjustmentRecord()
        : base(string.Empty)
    {
        this.partnerEdit = this.AddReadOnlyField("partnerEdit", "Partner", string.Empty);
        this.typeEdit = this.AddReadOnlyField("typeEdit", "Kind", string.Empty);
        this.currentEdit = this.AddAmountField("currentEdit", "Balance now", 0m);
        this.currentEdit.ReadOnly = true;
        this.balanceEdit = this.AddAmountField("balanceEdit", "New balance", 0m);
        this.reasonEdit = this.AddTextField("reasonEdit", "Reason", string.Empty);
        this.approveCheck = this.AddCheckField("approveCheck", "Approve", false);
        this.approveCheck.Enabled = false;
    }

    /// <summary>Who approved the adjustment (the name the access check handed back).</summary>
    public string ApprovedBy { get; set; }

    public void SetAdjustmentType(string value) { this.adjustmentType = value ?? string.Empty; }

    public void SetPartnerCode(string value) { this.partnerCode = value ?? string.Empty; }

    public void SetCompanyCode(string value) { this.companyCode = value ?? string.Empty; }

    public void SetUserName(string value) { this.userName = value ?? string.Empty; }

    /// <summary>Whether the user may approve the adjustment, so that it is written at once.</summary>
    public void SetCanApprove(bool value) { this.approveCheck.Enabled = value; }

    public void SetCurrentBalance(decimal value) { this.balance = value; }

    public void SetOpeningBalance(decimal value) { this.openingBalance = value; }

    /// <summary>
    /// Shows the dialog: 1 after OK (the new balance and the reason are kept, and an approved change
    /// is written), 2 otherwise.
    /// </summary>
    public int ShowEntry()
    {
        this.Text = this.adjustmentType;
        this.partnerEdit.Text = this.partnerCode;
        this.typeEdit.Text = this.adjustmentType;
        this.currentEdit.Value = this.openingBalance;
        this.balanceEdit.Value = this.balance;
        this.reasonEdit.Text = this.reason;
        int result = this.ShowModal();
        if (result != Confirmed)
        {
            return result;
        }
        this.balance = this.balanceEdit.Value;
        this.reason = this.reasonEdit.Text.Trim();
        if (this.approveCheck.Checked && this.balance != this.openingBalance)
        {
            this.Write();
        }
        return result;
    }

    public decimal GetBalance() { return this.balance; }

    public string GetReason() { return this.reason; }

    /// <summary>Writes the difference between the new and the opening balance as the partner's entry.</summary>
    private void Write()
    {
        BatchWriter batch = new BatchWriter();
        new PriceCalculator(AppContext.CurrentUser).PostPayment(this.partnerCode, this.ApprovedBy ?? this.userName, DateTime.Now, this.adjustmentType,
            this.balance - this.openingBalance, this.partnerCode, this.companyCode, this.reason, ref batch);
        string error;
        if (batch.Commit(out error) != 0)
        {
            MessageBox.Show(error, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
