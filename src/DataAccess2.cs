/// <summary>
/// Holds the item that a grid's editor has just looked up (code, second code, name, unit, type,
/// price, category, two extra texts and the tax rate) until the cell-change handler writes it into
/// the row. Each value has a setter and a getter; the other names the forms use are aliases.
/// </summary>
internal sealed partial class DataAccess2
{
    private string code = string.Empty;
    private string secondCode = string.Empty;
    private string name = string.Empty;
    private string unit = string.Empty;
    private string type = string.Empty;
    private decimal price;
    private string category = string.Empty;
    private string extra1 = string.Empty;
    private string extra2 = string.Empty;
    private decimal taxRate;

    public void SetItemCode(string value) { this.code = value; }
    public string GetItemCode() { return this.code; }
    public void ItemCode(string value) { this.SetItemCode(value); }
    public string GetCode() { return this.GetItemCode(); }
    public string ItemCode() { return this.GetItemCode(); }

    /// <summary>The item's second code: its barcode, id or specification, as the form has it.</summary>
    public void SetItemId(string value) { this.secondCode = value; }
    public string GetItemId() { return this.secondCode; }
    public void ItemBarcode(string value) { this.SetItemId(value); }
    public void SetSpec(string value) { this.SetItemId(value); }
    public string GetQuantity() { return this.GetItemId(); }

    public void SetName(string value) { this.name = value; }
    public string GetName() { return this.name; }
    public void ItemName(string value) { this.SetName(value); }
    public void SetItemName(string value) { this.SetName(value); }
    public string ItemName() { return this.GetName(); }
    public string GetItemName() { return this.GetName(); }

    public void SetUnit(string value) { this.unit = value; }
    public string GetUnit() { return this.unit; }
    public void ItemUnit(string value) { this.SetUnit(value); }
    public string ItemUnit() { return this.GetUnit(); }

    public void SetItemType(string value) { this.type = value; }
    public string GetItemType() { return this.type; }
    public void ItemType(string value) { this.SetItemType(value); }
    public string ItemType() { return this.GetItemType(); }

    public void SetPrice(decimal value) { this.price = value; }
    public decimal GetPrice() { return this.price; }
    public void ItemPrice(decimal value) { this.SetPrice(value); }
    public decimal GetItemPrice() { return this.GetPrice(); }

    public void SetCategory(string value) { this.category = value; }
    public string GetCategory() { return this.category; }
    public void ItemGroup(string value) { this.SetCategory(value); }
    public string ItemGroup() { return this.GetCategory(); }

    /// <summary>The first extra text: the item's tax code or storage place, as the form has it.</summary>
    public void SetTax(string value) { this.extra1 = value; }
    public string GetTax() { return this.extra1; }

    /// <summary>The second extra text: the item's unit group or category, as the form has it.</summary>
    public void SetUnitGroup(string value) { this.extra2 = value; }
    public string GetUnitGroup() { return this.extra2; }

    public void jmu(decimal value) { this.taxRate = value; }
    public decimal apcz() { return this.taxRate; }
}
