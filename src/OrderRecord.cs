using System;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// The payment of a sale (CostingForm's End key): what of the payable amount is paid in each of six
/// ways (cash, card, credit...), each with the account it is posted to, the commission, the due
/// date, the bill and ship addresses, the reference and a remark. The voucher hands its values in,
/// aprs shows them; the user can then:
/// <list type="bullet">
/// <item>Pay: the values go back to the voucher, which saves itself (CostingForm.LoadOrderRecord); aprs gives 1.</item>
/// <item>Pay and next: the same, and the voucher starts the next sale; aprs gives 1.</item>
/// <item>OK: the values go back to the voucher without a save; aprs gives 2.</item>
/// <item>New sale: the voucher drops this sale and starts a new one; aprs gives 3.</item>
/// <item>Cancel: nothing changes; aprs gives 1.</item>
/// </list>
/// The setters and getters keep the names the voucher calls them by; the amounts of the six ways
/// come back through aprt, aprv, aprx, apsb, aprz and apsc.
/// </summary>
public sealed class OrderRecord
{
    private CostingForm owner;
    private string kind = string.Empty, documentNo = string.Empty, customer = string.Empty, branch = string.Empty, carrier = string.Empty;
    private decimal payable;
    private readonly decimal[] amounts = new decimal[6];
    private readonly string[] accounts = { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
    private string billAddress = string.Empty, billCity = string.Empty, billRegion = string.Empty;
    private string shipAddress = string.Empty, shipCity = string.Empty, shipRegion = string.Empty;
    private string reference = string.Empty, remark = string.Empty;
    private decimal commissionRate, commissionBase;
    private DateTime orderDate = DateTime.Now, dueDate = DateTime.Now;

    /// <summary>The voucher's edit mode and the credit it carried when loaded.</summary>
    internal DataHelper.EditMode txh;
    internal decimal txi;

    // ---- the voucher hands its values in
    internal void tzf(CostingForm form) { this.owner = form; }
    internal void tzf(string value) { this.kind = value ?? string.Empty; }
    internal void tzf(decimal value) { this.payable = value; }
    internal void tzf(DateTime value) { this.dueDate = value; }
    internal void tzg(DateTime value) { this.orderDate = value; }
    internal void tzj(string value) { this.documentNo = value ?? string.Empty; }
    internal void tzo(string value) { this.customer = value ?? string.Empty; }
    internal void tzp(string value) { this.branch = value ?? string.Empty; }
    internal void tzi(string value) { this.carrier = value ?? string.Empty; }

    // ---- the six ways of paying: amount (aprt, aprv, aprx, apsb, aprz, apsc) and account
    internal void tzg(decimal value) { this.amounts[0] = value; }
    internal void tzh(decimal value) { this.amounts[1] = value; }
    internal void tzi(decimal value) { this.amounts[2] = value; }
    internal void tzk(decimal value) { this.amounts[3] = value; }
    internal void tzj(decimal value) { this.amounts[4] = value; }
    internal void tzl(decimal value) { this.amounts[5] = value; }
    internal decimal aprt() { return this.amounts[0]; }
    internal decimal aprv() { return this.amounts[1]; }
    internal decimal aprx() { return this.amounts[2]; }
    internal decimal apsb() { return this.amounts[3]; }
    internal decimal aprz() { return this.amounts[4]; }
    internal decimal apsc() { return this.amounts[5]; }
    internal void tzg(string value) { this.accounts[0] = value ?? string.Empty; }
    internal void tzh(string value) { this.accounts[1] = value ?? string.Empty; }
    internal void tzk(string value) { this.accounts[2] = value ?? string.Empty; }
    internal void tzl(string value) { this.accounts[3] = value ?? string.Empty; }
    internal void tzm(string value) { this.accounts[4] = value ?? string.Empty; }
    internal void tzn(string value) { this.accounts[5] = value ?? string.Empty; }
    internal string tzg() { return this.accounts[0]; }
    internal string tzh() { return this.accounts[1]; }
    internal string tzk() { return this.accounts[2]; }
    internal string tzl() { return this.accounts[3]; }
    internal string tzm() { return this.accounts[4]; }
    internal string tzn() { return this.accounts[5]; }

    // ---- addresses, commission, reference, remark and due date
    internal void tzq(string value) { this.billAddress = value ?? string.Empty; }
    internal void tzr(string value) { this.billCity = value ?? string.Empty; }
    internal void tzs(string value) { this.billRegion = value ?? string.Empty; }
    internal void tzt(string value) { this.shipAddress = value ?? string.Empty; }
    internal void tzu(string value) { this.shipCity = value ?? string.Empty; }
    internal void tzv(string value) { this.shipRegion = value ?? string.Empty; }
    internal string tzq() { return this.billAddress; }
    internal string tzr() { return this.billCity; }
    internal string tzs() { return this.billRegion; }
    internal string tzt() { return this.shipAddress; }
    internal string tzu() { return this.shipCity; }
    internal string tzv() { return this.shipRegion; }
    internal string tzo() { return this.customer; }
    internal void tzm(decimal value) { this.commissionRate = value; }
    internal void tzn(decimal value) { this.commissionBase = value; }
    internal decimal apsd() { return this.commissionRate; }
    internal decimal apse() { return this.commissionBase; }
    internal void tzw(string value) { this.reference = value ?? string.Empty; }
    internal string tzw() { return this.reference; }
    internal void tzx(string value) { this.remark = value ?? string.Empty; }
    internal string tzx() { return this.remark; }
    internal DateTime aprq() { return this.dueDate; }

    /// <summary>Shows the payment and acts on the user's choice (see the class); the voucher reads the result.</summary>
    internal int aprs()
    {
        using (PaymentDialog dialog = new PaymentDialog(this))
        {
            DialogResult choice = dialog.ShowDialog();
            if (choice == DialogResult.Abort)
            {
                return 3;
            }
            if (choice != DialogResult.OK && choice != DialogResult.Yes && choice != DialogResult.Retry)
            {
                return 1;
            }
            dialog.CopyBack();
            if (choice == DialogResult.OK)
            {
                return 2;
            }
            if (this.owner != null)
            {
                this.owner.LoadOrderRecord(this, choice == DialogResult.Retry);
            }
            return 1;
        }
    }

    /// <summary>The payment window: the record's values in fields, and the buttons of the five choices.</summary>
    private sealed class PaymentDialog : FieldDialog
    {
        private readonly OrderRecord record;
        private readonly NumericUpDown[] amountEdits = new NumericUpDown[6];
        private readonly TextBox[] accountEdits = new TextBox[6];
        private readonly NumericUpDown commissionRateEdit, commissionBaseEdit;
        private readonly TextBox referenceEdit, remarkEdit, dueDateEdit;
        private readonly TextBox billAddressEdit, billCityEdit, billRegionEdit, shipAddressEdit, shipCityEdit, shipRegionEdit;

        public PaymentDialog(OrderRecord record)
            : base(record.documentNo)
        {
            this.record = record;
            this.AddReadOnlyField("customerEdit", "Customer", record.customer);
            this.AddReadOnlyField("payableEdit", "Payable", record.payable.ToString("n", CultureInfo.CurrentCulture));
            for (int i = 0; i < 6; i++)
            {
                this.amountEdits[i] = this.AddAmountField("amountEdit" + (i + 1), "Paid (" + (i + 1) + ")", record.amounts[i]);
                this.accountEdits[i] = this.AddTextField("accountEdit" + (i + 1), "Account (" + (i + 1) + ")", record.accounts[i]);
            }
            this.commissionRateEdit = this.AddAmountField("commissionRateEdit", "Commission", record.commissionRate);
            this.commissionBaseEdit = this.AddAmountField("commissionBaseEdit", "Commission base", record.commissionBase);
            this.referenceEdit = this.AddTextField("referenceEdit", "Reference", record.reference);
            this.dueDateEdit = this.AddTextField("dueDateEdit", "Due date", record.dueDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            this.billAddressEdit = this.AddTextField("billAddressEdit", "Bill address", record.billAddress);
            this.billCityEdit = this.AddTextField("billCityEdit", "Bill city", record.billCity);
            this.billRegionEdit = this.AddTextField("billRegionEdit", "Bill region", record.billRegion);
            this.shipAddressEdit = this.AddTextField("shipAddressEdit", "Ship address", record.shipAddress);
            this.shipCityEdit = this.AddTextField("shipCityEdit", "Ship city", record.shipCity);
            this.shipRegionEdit = this.AddTextField("shipRegionEdit", "Ship region", record.shipRegion);
            this.remarkEdit = this.AddTextField("remarkEdit", "Remark", record.remark);
            FlowLayoutPanel choices = new FlowLayoutPanel();
            choices.Name = "choicePanel";
            choices.Dock = DockStyle.Bottom;
            choices.Height = 36;
            choices.Controls.Add(Choice("payButton", "Pay", DialogResult.Yes));
            choices.Controls.Add(Choice("payNextButton", "Pay and next", DialogResult.Retry));
            choices.Controls.Add(Choice("newSaleButton", "New sale", DialogResult.Abort));
            this.Controls.Add(choices);
            this.ClientSize = new System.Drawing.Size(460, 600);
        }

        private static Button Choice(string name, string text, DialogResult result)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.AutoSize = true;
            button.DialogResult = result;
            return button;
        }

        /// <summary>Hands the fields back to the record; a due date that is no date keeps the old one.</summary>
        public void CopyBack()
        {
            for (int i = 0; i < 6; i++)
            {
                this.record.amounts[i] = this.amountEdits[i].Value;
                this.record.accounts[i] = this.accountEdits[i].Text.Trim();
            }
            this.record.commissionRate = this.commissionRateEdit.Value;
            this.record.commissionBase = this.commissionBaseEdit.Value;
            this.record.reference = this.referenceEdit.Text.Trim();
            DateTime due;
            if (DateTime.TryParseExact(this.dueDateEdit.Text.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out due))
            {
                this.record.dueDate = due;
            }
            this.record.billAddress = this.billAddressEdit.Text.Trim();
            this.record.billCity = this.billCityEdit.Text.Trim();
            this.record.billRegion = this.billRegionEdit.Text.Trim();
            this.record.shipAddress = this.shipAddressEdit.Text.Trim();
            this.record.shipCity = this.shipCityEdit.Text.Trim();
            this.record.shipRegion = this.shipRegionEdit.Text.Trim();
            this.record.remark = this.remarkEdit.Text.Trim();
        }
    }
}
