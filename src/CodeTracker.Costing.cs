/// <summary>The renumbering of a document's records under the name the sale voucher calls it by.</summary>
internal sealed partial class CodeTracker
{
    public void Rename(string oldValue, string newValue, ref BatchWriter batch) { this.BuildDeleteQuery(oldValue, newValue, ref batch); }
}
