/// <summary>The sale's and the item document's line lookups (EntryEditForm5, EntryEditForm): the values their editors store and their cell handlers read, under their names.</summary>
internal sealed partial class DataAccess2
{
    private decimal listPrice;

    /// <summary>The price the lookup found (set as a number under jmr).</summary>
    public void jmr(decimal value) { this.listPrice = value; }
    public decimal apcw() { return this.listPrice; }
    public decimal apde() { return this.secondDiscount; }

    /// <summary>The item document's price, stored under jmp in two of its modes (the price as a number).</summary>
    public void jmp(decimal value) { this.listPrice = value; }
}
