/// <summary>
/// The item that PricingForm's grid code editor has just found (ValidateEditor), held until the
/// cell handler writes it into the line (OnCellValueChanged). Each value has a setter and a
/// getter; the obfuscated getters the cell handler calls are the same values under their names.
/// The discount and its code are what the lookup gives in the item tax mode: the item's tax rate
/// and tax code. The form also keeps the selected line's item in one (detailPresenter) for the
/// stock checks of its code and quantity.
/// </summary>
internal sealed class ProductData
{
    private string code = string.Empty;
    private string name = string.Empty;
    private string unit = string.Empty;
    private string group = string.Empty;
    private string brand = string.Empty;
    private decimal price;
    private string category = string.Empty;
    private string type = string.Empty;
    private string supplier = string.Empty;
    private string location = string.Empty;
    private decimal discount;
    private string discountCode = string.Empty;
    private string size = string.Empty;
    private string color = string.Empty;

    public void SetCode(string value) { this.code = value ?? string.Empty; }
    public void SetName(string value) { this.name = value ?? string.Empty; }
    public void SetUnit(string value) { this.unit = value ?? string.Empty; }
    public void SetGroup(string value) { this.group = value ?? string.Empty; }
    public void SetBrand(string value) { this.brand = value ?? string.Empty; }
    public void SetPrice(decimal value) { this.price = value; }
    public void SetCategory(string value) { this.category = value ?? string.Empty; }
    public void SetType(string value) { this.type = value ?? string.Empty; }
    public void SetSupplier(string value) { this.supplier = value ?? string.Empty; }
    public void SetLocation(string value) { this.location = value ?? string.Empty; }
    public void SetDiscount(decimal value) { this.discount = value; }
    public void SetDiscountCode(string value) { this.discountCode = value ?? string.Empty; }
    public void SetSize(string value) { this.size = value ?? string.Empty; }
    public void SetColor(string value) { this.color = value ?? string.Empty; }

    /// <summary>The item's code.</summary>
    public string apcs() { return this.code; }

    public void SetItemCode(string value) { this.SetCode(value); }
    public string GetCode() { return this.code; }
    public string GetGroup() { return this.group; }
    public string GetCategory() { return this.category; }

    /// <summary>Nothing is found (yet): every value is cleared.</summary>
    public void Reset() { this.jmp(); }

    /// <summary>The item's name.</summary>
    public string jms() { return this.name; }

    /// <summary>The item's unit.</summary>
    public string jmt() { return this.unit; }

    /// <summary>The item's type (the line's serial flag).</summary>
    public string jmw() { return this.type; }

    /// <summary>The item's price.</summary>
    public decimal apcv() { return this.price; }

    /// <summary>The item's category.</summary>
    public string jna() { return this.category; }

    /// <summary>The item's group.</summary>
    public string jmu() { return this.group; }

    /// <summary>The item's storage location.</summary>
    public string jmv() { return this.location; }

    /// <summary>The item's colour.</summary>
    public string jmr() { return this.color; }

    /// <summary>The item's brand.</summary>
    public string jmx() { return this.brand; }

    /// <summary>The item's supplier.</summary>
    public string jmy() { return this.supplier; }

    /// <summary>The item's size.</summary>
    public string jmz() { return this.size; }

    /// <summary>The item's list value: its price as the lookup found it.</summary>
    public decimal apcy() { return this.price; }

    /// <summary>The item's tax rate (the lookup's discount in the item tax mode).</summary>
    public decimal apcz() { return this.discount; }

    /// <summary>The item's tax code (the lookup's discount code).</summary>
    public string jnf() { return this.discountCode; }

    /// <summary>The item has been written into its line: the values are cleared for the next one.</summary>
    public void jmp()
    {
        this.code = this.name = this.unit = this.group = this.brand = this.category = this.type = string.Empty;
        this.supplier = this.location = this.discountCode = this.size = this.color = string.Empty;
        this.price = this.discount = 0m;
    }
}
