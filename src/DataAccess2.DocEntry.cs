/// <summary>
/// The inventory document's names for the item buffer (DocumentEntryForm): the price assembly lines
/// store under jmp, and the first extra text under its second name.
/// </summary>
internal sealed partial class DataAccess2
{
    /// <summary>The price stored as a number under jmp (the look-up's price).</summary>
    public decimal apct() { return this.apcw(); }
}
