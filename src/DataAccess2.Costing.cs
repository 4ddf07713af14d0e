/// <summary>
/// The item values the allocation form's line editor keeps besides the item table's: brand,
/// location, batch, weight, volume, discount and the price-break values, and its readable getters
/// of the values held already.
/// </summary>
internal sealed partial class DataAccess2
{
    private string brand = string.Empty;
    private string location = string.Empty;
    private string batchCode = string.Empty;
    private string taxUnit = string.Empty;
    private decimal discountPercent;
    private decimal weight;
    private decimal volume;
    private decimal secondDiscount;
    private decimal breakQuantity;

    public string GetGroupCode() { return this.GetUnitGroup(); }
    public string GetCategoryCode() { return this.GetCategory(); }
    public string GetBarcode() { return this.GetItemId(); }
    public string GetTaxCode() { return this.GetTax(); }
    public decimal GetTaxRate() { return this.apcz(); }

    public void jnb(string value) { this.location = value; }
    public string GetLocationCode() { return this.location; }

    public void jnc(string value) { this.brand = value; }
    public string GetBrandCode() { return this.brand; }

    public void jnd(string value) { this.batchCode = value; }
    public string GetBatchCode() { return this.batchCode; }

    /// <summary>The unit the price break is counted in.</summary>
    public void jnf(string value) { this.taxUnit = value; }

    public void jmv(decimal value) { this.discountPercent = value; }
    public decimal GetDiscountPercent() { return this.discountPercent; }

    public void jmx(decimal value) { this.weight = value; }
    public decimal GetWeight() { return this.weight; }

    public void jmw(decimal value) { this.volume = value; }
    public decimal GetVolume() { return this.volume; }

    public void jmy(decimal value) { this.secondDiscount = value; }

    /// <summary>The quantity from which the price break holds.</summary>
    public void jmz(decimal value) { this.breakQuantity = value; }
}
