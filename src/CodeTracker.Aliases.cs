/// <summary>
/// The names under which the forms call the tracker's number keeping.
/// </summary>
internal sealed partial class CodeTracker
{

    public void MarkUsed(string value)
    {
        this.WriteValue(value);
    }

    /// <summary>Queues the renumbering of the stored number from oldValue to newValue (BuildDeleteQuery).</summary>
    public void RenameDocument(string oldValue, string newValue, ref BatchWriter batch)
    {
        this.BuildDeleteQuery(oldValue, newValue, ref batch);
    }
}
