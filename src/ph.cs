/// <summary>
/// The sale entry form's other receipt export format: the same receipt as dg, its fields
/// separated by tabs.
/// </summary>
public sealed class ph
{
    /// <summary>Exports the document's receipt; returns the file's path (empty when it could not be read).</summary>
    public string qsg(string documentNo)
    {
        dg export = new dg(documentNo, "\t");
        export.euc();
        return export.eug();
    }
}
