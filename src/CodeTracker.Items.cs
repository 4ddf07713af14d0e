/// <summary>The renumbering of a document's records under the name the sale entry form (ItemEntryForm2) calls it by.</summary>
internal sealed partial class CodeTracker
{
    public void RenameReference(string oldValue, string newValue, ref BatchWriter batch) { this.BuildDeleteQuery(oldValue, newValue, ref batch); }
}
