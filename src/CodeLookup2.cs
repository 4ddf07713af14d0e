using System;
using System.Data;

/// <summary>
/// Resolves the price level of an item (the levels of its prices, table item_price): the level code
/// set on it is kept when the item has prices of that level, and becomes empty, the item's default
/// price, when it has not.
/// </summary>
internal sealed class CodeLookup2
{
    /// <summary>The status under the name some forms use: f.i is Found.</summary>
    public static class f
    {
        public const LookupStatus i = LookupStatus.Found;
    }

    private readonly string itemCode;
    private string code = string.Empty;

    public CodeLookup2(string itemCode)
    {
        this.itemCode = itemCode;
    }

    public void SetCode(string value) { this.code = value ?? string.Empty; }
    public string GetCode() { return this.code; }
    public void Code(string value) { this.SetCode(value); }
    public void UnitCode(string value) { this.SetCode(value); }
    public void SetReference(string value) { this.SetCode(value); }
    public void SetVariant(string value) { this.SetCode(value); }
    public string Code() { return this.GetCode(); }
    public string UnitCode() { return this.GetCode(); }
    public string GetReference() { return this.GetCode(); }
    public string GetVariant() { return this.GetCode(); }

    /// <summary>
    /// Looks the code up among the item's levels: Found, with the code kept or emptied; Failed when
    /// the levels cannot be read, and the code stays as it was.
    /// </summary>
    public LookupStatus Find()
    {
        DataRow level = DataAccess.FirstRow(AppContext.CurrentUser,
            "SELECT count(*) FILTER (WHERE price_level = @level) AS has_level FROM item_price WHERE item_code = @item",
            "item", this.itemCode, "level", this.code);
        if (level == null)
        {
            return LookupStatus.Failed;
        }
        if (Convert.ToInt64(level["has_level"]) == 0)
        {
            this.code = string.Empty;
        }
        return LookupStatus.Found;
    }
    public LookupStatus Load() { return this.Find(); }
    public LookupStatus Status() { return this.Find(); }
}
