/// <summary>
/// The code typed into the handler-host form's quick entry, looked up among the aliases (a pack's
/// barcode, table item_alias, as RateProvider reads them): agkz(code) looks it up, aqfz tells
/// whether it was an alias, agkz() gives the item it stands for, and agkz(unit, ...) the pack's
/// quantity and price.
/// </summary>
internal sealed class SelectionState
{
    private readonly RateProvider alias;

    public SelectionState(Connection database)
    {
        this.alias = new RateProvider(database);
    }

    public void agkz(string code) { this.alias.SetCode(code); }

    public bool aqfz() { return this.alias.HasAlias(); }

    public string agkz() { return this.alias.GetCode(); }

    public decimal aqga() { return this.alias.aqga(); }

    public void agkz(string unit, ref decimal price, ref decimal quantity) { this.alias.agkz(unit, ref price, ref quantity); }
}
