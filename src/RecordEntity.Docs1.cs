/// <summary>
/// The values DocumentEditForm2 hands a line's editor after an item lookup; a text and a number
/// under one name are kept apart (Code and CodeValue, DiscountText and Discount).
/// </summary>
internal sealed partial class RecordEntity
{
    public void SetCode(string value) { this.Set("Code", value); }
    public void SetCode(decimal value) { this.Set("CodeValue", value); }
    public void SetName(string value) { this.Set("Name", value); }
    public void SetBarcode(string value) { this.Set("Barcode", value); }
    public void SetGroup(string value) { this.Set("Group", value); }
    public void SetDiscount(string value) { this.Set("DiscountText", value); }
    public void SetDiscountType(string value) { this.Set("DiscountType", value); }
    public void SetPromoCode(string value) { this.Set("PromoCode", value); }
    public decimal GetCodeValue() { return this.Number("CodeValue"); }
    public string GetName() { return this.Text("Name"); }
    public string GetUnit() { return this.Text("Unit"); }
}
