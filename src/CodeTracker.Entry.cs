/// <summary>The sale's renumbering (EntryEditForm5): the number it was opened under becomes the one it is saved under.</summary>
internal sealed partial class CodeTracker
{
    public void Replace(string oldValue, string newValue, ref BatchWriter batch) { this.BuildDeleteQuery(oldValue, newValue, ref batch); }
}
