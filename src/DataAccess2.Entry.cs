/// <summary>The sale's line lookup (EntryEditForm5): the getters of what its editor stored, under the names its cell handler reads.</summary>
internal sealed partial class DataAccess2
{
    private decimal listPrice;

    /// <summary>The price the lookup found (set as a number under jmr).</summary>
    public void jmr(decimal value) { this.listPrice = value; }
    public decimal apcw() { return this.listPrice; }

    public decimal apdc() { return this.GetDiscountPercent(); }
    public decimal apda() { return this.GetVolume(); }
    public decimal apdb() { return this.GetWeight(); }
    public decimal apde() { return this.secondDiscount; }
    public string jnc() { return this.GetBrandCode(); }
    public string jnd() { return this.GetBatchCode(); }
}
