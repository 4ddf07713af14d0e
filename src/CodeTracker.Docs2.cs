/// <summary>The invoice editor's name for a number's renaming (document forms, part 2).</summary>
internal sealed partial class CodeTracker
{
    public void RenameCode(string oldValue, string newValue, ref BatchWriter batch) { this.BuildDeleteQuery(oldValue, newValue, ref batch); }
}
