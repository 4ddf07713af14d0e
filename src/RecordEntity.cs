using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The full editor of one document line. The form hands the line's values in through the setters,
/// ShowEditor shows them in a dialog where each can be changed, and after OK (result 0) the getters
/// give the values back for the form to write into its row and recalculate.
/// The obfuscated setters eio..eiy keep one value per name and argument type (a text and a
/// number); the getter of a number is named one letter before its setter (eio() gives what eip(decimal) set).
/// </summary>
internal sealed partial class RecordEntity
{
    /// <summary>The editor's result as aoxi gives it: t when the line was accepted.</summary>
    public enum a
    {
        t,
        Cancel
    }

    private readonly string title;
    private readonly List<string> names = new List<string>();
    private readonly Dictionary<string, object> values = new Dictionary<string, object>();

    /// <summary>The line of item code in group, edited in the given mode; all three head the editor.</summary>
    public RecordEntity(string group, string itemCode, string mode)
    {
        this.title = group + " / " + itemCode + " / " + mode;
    }

    private void Set(string name, object value)
    {
        if (!this.values.ContainsKey(name))
        {
            this.names.Add(name);
        }
        this.values[name] = value;
    }

    private decimal Number(string name)
    {
        object value;
        return this.values.TryGetValue(name, out value) ? (decimal)value : 0m;
    }

    private string Text(string name)
    {
        object value;
        return this.values.TryGetValue(name, out value) ? (string)value : string.Empty;
    }

    /// <summary>
    /// Shows the editor: 0 when the user accepts the line, 1 when the editor is cancelled. A line
    /// handed in with its four discount rates (DiscountPercent, DiscountAmount, CompanyPercent and
    /// CompanyAmount, as CostingForm hands them) comes back with the amount of what the editor holds:
    /// the quantity at the price less the four discounts.
    /// </summary>
    public int ShowEditor()
    {
        Dictionary<string, Control> editors = new Dictionary<string, Control>();
        using (Form dialog = new Form())
        {
            dialog.Text = this.title;
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.MinimizeBox = false;
            dialog.MaximizeBox = false;
            dialog.AutoSize = true;
            dialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            TableLayoutPanel layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            foreach (string name in this.names)
            {
                Control editor;
                if (this.values[name] is decimal)
                {
                    editor = new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue, DecimalPlaces = 4, Value = (decimal)this.values[name], Width = 160 };
                }
                else
                {
                    editor = new TextBox { Text = (string)this.values[name], Width = 160 };
                }
                editor.Name = name;
                editors[name] = editor;
                layout.Controls.Add(new Label { Text = name, AutoSize = true, Anchor = AnchorStyles.Left });
                layout.Controls.Add(editor);
            }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            layout.Controls.Add(ok);
            layout.Controls.Add(cancel);
            dialog.Controls.Add(layout);
            dialog.AcceptButton = ok;
            dialog.CancelButton = cancel;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return 1;
            }
        }
        foreach (KeyValuePair<string, Control> editor in editors)
        {
            NumericUpDown number = editor.Value as NumericUpDown;
            this.values[editor.Key] = number != null ? (object)number.Value : editor.Value.Text;
        }
        if (this.values.ContainsKey("DiscountPercent"))
        {
            this.values["Amount"] = Messages.CalculateNet(this.GetQuantity(), this.GetPrice(), this.GetDiscountPercent(), this.GetDiscountAmount(),
                this.GetCompanyPercent(), this.GetCompanyAmount());
        }
        return 0;
    }

    public a aoxi() { return (a)this.ShowEditor(); }
    public int Calculate() { return this.ShowEditor(); }

    // ---- named values ----

    public string Remark { get { return this.Text("Remark"); } set { this.Set("Remark", value ?? string.Empty); } }

    public void SetAccountType(string value) { this.Set("AccountType", value); }
    public void SetUnit(string value) { this.Set("Unit", value); }
    public void SetDescription(string value) { this.Set("Description", value); }
    public void SetCategory(string value) { this.Set("Category", value); }
    public void SetNote(string value) { this.Set("Note", value); }
    public void SetCompanyCode(string value) { this.Set("CompanyCode", value); }
    public void SetGroupCode(string value) { this.Set("GroupCode", value); }
    public void SetDisplayName(string value) { this.Set("DisplayName", value); }
    public void SetLotNumber(string value) { this.Set("LotNumber", value); }
    public void SetPriceType(string value) { this.Set("PriceType", value); }
    public void SetPartnerCode(string value) { this.Set("PartnerCode", value); }
    public void SetVariant(string value) { this.Set("Variant", value); }
    public void SetTaxCode(string value) { this.Set("TaxCode", value); }
    public string GetNote() { return this.Text("Note"); }
    public string GetVariant() { return this.Text("Variant"); }

    public void SetQuantity(decimal value) { this.Set("Quantity", value); }
    public void SetPrice(decimal value) { this.Set("Price", value); }
    public void SetBasePrice(decimal value) { this.Set("BasePrice", value); }
    public void SetRate(decimal value) { this.Set("Rate", value); }
    public void SetDiscount(decimal value) { this.Set("Discount", value); }
    public void SetDiscountPercent(decimal value) { this.Set("DiscountPercent", value); }
    public void SetDiscountAmount(decimal value) { this.Set("DiscountAmount", value); }
    public void SetCompanyPercent(decimal value) { this.Set("CompanyPercent", value); }
    public void SetCompanyAmount(decimal value) { this.Set("CompanyAmount", value); }
    public void SetTax(decimal value) { this.Set("Tax", value); }
    public void SetTaxRate(decimal value) { this.Set("TaxRate", value); }
    public void SetTaxAmount(decimal value) { this.Set("TaxAmount", value); }
    public void SetConversionFactor(decimal value) { this.Set("ConversionFactor", value); }
    public void SetExtraAmount(decimal value) { this.Set("ExtraAmount", value); }
    public void SetAmount(decimal value) { this.Set("Amount", value); }
    public void SetTotal(decimal value) { this.Set("Total", value); }
    public void SetBalance(decimal value) { this.Set("Balance", value); }
    public void SetNet(decimal value) { this.Set("Net", value); }
    public decimal GetQuantity() { return this.Number("Quantity"); }
    public decimal GetPrice() { return this.Number("Price"); }
    public decimal GetDiscountPercent() { return this.Number("DiscountPercent"); }
    public decimal GetDiscountAmount() { return this.Number("DiscountAmount"); }
    public decimal GetCompanyPercent() { return this.Number("CompanyPercent"); }
    public decimal GetCompanyAmount() { return this.Number("CompanyAmount"); }
    public decimal GetTaxRate() { return this.Number("TaxRate"); }
    public decimal GetConversionFactor() { return this.Number("ConversionFactor"); }
    public decimal GetExtraAmount() { return this.Number("ExtraAmount"); }
    public decimal GetAmount() { return this.Number("Amount"); }
    public decimal GetTotal() { return this.Number("Total"); }
    public decimal GetBalance() { return this.Number("Balance"); }
    public decimal GetNet() { return this.Number("Net"); }

    // ---- the obfuscated slots: a text and a number under each name ----

    public void eio(string value) { this.Set("o", value); }
    public void eip(string value) { this.Set("p", value); }
    public void eiq(string value) { this.Set("q", value); }
    public void eis(string value) { this.Set("s", value); }
    public void eit(string value) { this.Set("t", value); }
    public void eiu(string value) { this.Set("u", value); }
    public void eiv(string value) { this.Set("v", value); }
    public void eiw(string value) { this.Set("w", value); }

    public void eio(decimal value) { this.Set("o#", value); }
    public void eip(decimal value) { this.Set("p#", value); }
    public void eiq(decimal value) { this.Set("q#", value); }
    public void eir(decimal value) { this.Set("r#", value); }
    public void eis(decimal value) { this.Set("s#", value); }
    public void eit(decimal value) { this.Set("t#", value); }
    public void eiu(decimal value) { this.Set("u#", value); }
    public void eiv(decimal value) { this.Set("v#", value); }
    public void eiw(decimal value) { this.Set("w#", value); }
    public void eix(decimal value) { this.Set("x#", value); }
    public void eiy(decimal value) { this.Set("y#", value); }

    public decimal eio() { return this.Number("p#"); }
    public decimal eip() { return this.Number("q#"); }
    public decimal eiq() { return this.Number("r#"); }
    public decimal eir() { return this.Number("s#"); }
    public decimal eis() { return this.Number("t#"); }
    public decimal eiu() { return this.Number("v#"); }
    public decimal eiv() { return this.Number("w#"); }
    public decimal eiw() { return this.Number("x#"); }
    public decimal eix() { return this.Number("y#"); }

    /// <summary>The line's unit (the text that eip(string) set).</summary>
    public string aoxh() { return this.Text("p"); }
}
