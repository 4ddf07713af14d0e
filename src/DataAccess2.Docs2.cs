using System.Globalization;

/// <summary>
/// The invoice editor's names for the item buffer (document forms, part 2), and the discount the
/// item's lookup gives a line, with its note.
/// </summary>
internal sealed partial class DataAccess2
{
    private decimal discount;
    private string discountNote = string.Empty;

    public void SetCode(string value) { this.SetItemCode(value); }
    public void SetGroup(string value) { this.SetItemType(value); }
    public void SetBarcode(string value) { this.SetItemId(value); }
    public void SetTaxType(string value) { this.SetTax(value); }

    /// <summary>The line discount the item's lookup gives.</summary>
    public void SetDiscount(decimal value)
    {
        this.discount = value;
    }

    /// <summary>The discount as the lookup writes it; a text that is no number gives no discount.</summary>
    public void SetDiscount(string value)
    {
        decimal parsed;
        this.SetDiscount(decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out parsed) ? parsed : 0m);
    }

    public decimal apcy() { return this.discount; }

    public void SetDiscountNote(string value) { this.discountNote = value ?? string.Empty; }
    public string jnf() { return this.discountNote; }

    // ---- the customer voucher's line lookup (DocumentTotalsForm): what it stores, read back by its cell handler

    public void SetRemark(string value) { this.SetRemarks(value); }

    /// <summary>The line's base price, the one a unit change converts from (read back under GetWeight); a text that is no number gives none.</summary>
    public void SetCost(decimal value) { this.jmx(value); }

    public void SetCost(string value)
    {
        decimal parsed;
        this.SetCost(decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out parsed) ? parsed : 0m);
    }

    /// <summary>The item's category (read back under jna).</summary>
    public void SetAttribute1(string value) { this.SetCategory(value); }
    public void SetAttribute2(string value) { this.jnd(value); }
    public void SetAttribute3(string value) { this.jnc(value); }
    public void SetRate1(decimal value) { this.jmw(value); }
    public void SetRate2(decimal value) { this.jmy(value); }
    public void SetRate3(decimal value) { this.jmv(value); }
}
