/// <summary>The invoice editor's names for the journal postings (document forms, part 2).</summary>
internal sealed partial class DefaultOptions
{
    // Post(...) of the eleven-group shape is DefaultOptions.Docs1.cs's.
    public void Delete(string documentNo, ref BatchWriter batch) { this.DeleteJournal(documentNo, ref batch); }
}
