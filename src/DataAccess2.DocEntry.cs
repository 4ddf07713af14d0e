/// <summary>
/// The inventory document's names for the item buffer (DocumentEntryForm): the price of assembly
/// lines and the two extra texts under their second names.
/// </summary>
internal sealed partial class DataAccess2
{
    private decimal assemblyPrice;

    /// <summary>The price an assembly document's line takes (stock in/out documents use jmq/apcv).</summary>
    public void jmp(decimal value) { this.assemblyPrice = value; }
    public decimal apct() { return this.assemblyPrice; }

    public void jmx(string value) { this.SetTax(value); }
    public void jmy(string value) { this.SetUnitGroup(value); }
}
