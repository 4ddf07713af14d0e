/// <summary>
/// The item values the allocation and sale forms' line editors keep besides the item table's: brand,
/// location, batch, model, group, remarks, weight, volume, discount and the price-break values, and
/// their readable names of the values held already. The description is kept as given and, as the
/// sale's item lookup hands the unit back as the item's "description", as the unit too; the item
/// lines form keeps the name there and sets the unit after it.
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
    private string model = string.Empty;
    private string remarks = string.Empty;
    private string description = string.Empty;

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

    public string GetKey() { return this.GetItemCode(); }
    public void SetType(string value) { this.SetItemType(value); }
    public void SetDescription(string value) { this.description = value; this.SetUnit(value); }
    public string GetDescription() { return this.description; }
    public void SetLocation(string value) { this.jnb(value); }
    public string GetLocation() { return this.GetLocationCode(); }
    public void SetBrand(string value) { this.jnc(value); }
    public void SetModel(string value) { this.model = value ?? string.Empty; }
    public string jmy() { return this.model; }
    public void SetRemarks(string value) { this.remarks = value ?? string.Empty; }
    public void SetTax(decimal value) { this.jmu(value); }
}
