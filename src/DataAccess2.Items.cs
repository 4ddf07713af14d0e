/// <summary>The item lines form's names for the looked-up item's values (ItemLinesForm).</summary>
internal sealed partial class DataAccess2
{
    public void SetCostPrice(string value) { this.SetItemType(value); }
    public void SetSalePrice(string value) { this.SetCategory(value); }
    public void SetLocalName(string value) { this.SetTax(value); }
}
