using System;
using System.Data;

/// <summary>
/// Resolves the price level of an item (table price_level): the level code set on it is kept when
/// the item has that level, and becomes empty, the item's default price, when it has not.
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
    public void atz(string value) { this.SetCode(value); }
    public void Code(string value) { this.SetCode(value); }
    public void UnitCode(string value) { this.SetCode(value); }
    public void SetReference(string value) { this.SetCode(value); }
    public void SetVariant(string value) { this.SetCode(value); }
    public string atz() { return this.GetCode(); }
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
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.SetQuery("SELECT level_code FROM price_level WHERE item_code = @item AND level_code = @level");
        access.AddParameter("item", this.itemCode);
        access.AddParameter("level", this.code);
        DataTable levels = null;
        if (access.Fill("price_level", ref levels, true) > 0)
        {
            return LookupStatus.Failed;
        }
        if (levels.Rows.Count == 0)
        {
            this.code = string.Empty;
        }
        return LookupStatus.Found;
    }

    public LookupStatus aoti() { return this.Find(); }
    public LookupStatus Load() { return this.Find(); }
    public LookupStatus Status() { return this.Find(); }
}
