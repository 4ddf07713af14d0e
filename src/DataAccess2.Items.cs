/// <summary>The item forms' names for the looked-up item's values (ItemLinesForm, ItemEditForm2's line grids).</summary>
internal sealed partial class DataAccess2
{
    /// <summary>
    /// SetCostPrice and TaxIn both store through SetItemType, so whichever runs later wins;
    /// SetSalePrice and TaxOut share SetCategory, and SetLocalName and Note share SetTax.
    /// </summary>
    public void SetCostPrice(string value) { this.SetItemType(value); }
    public void SetSalePrice(string value) { this.SetCategory(value); }
    public void SetLocalName(string value) { this.SetTax(value); }
    public void Code(string value) { this.SetItemCode(value); }
    public string CurrentCode() { return this.GetItemCode(); }
    public void EnglishName(string value) { this.SetItemId(value); }
    public void UnitCode(string value) { this.SetName(value); }
    /// <summary>
    /// Reads back what UnitCode(string) stored, through GetName.
    /// </summary>
    public string UnitCode() { return this.GetName(); }
    public void UnitName(string value) { this.SetUnit(value); }
    public string UnitName() { return this.GetUnit(); }
    public void Price(decimal value) { this.SetPrice(value); }
    public decimal CurrentPrice() { return this.GetPrice(); }
    public void TaxIn(string value) { this.SetItemType(value); }
    public void TaxOut(string value) { this.SetCategory(value); }
    public void Note(string value) { this.SetTax(value); }
}
