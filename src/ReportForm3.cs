/// <summary>
/// STAND-IN for the report designer's report window of a document. No report engine runs here: the
/// window shows the document's report rows (its header and lines, as the program's
/// ReportDataLoader builds them) in PreviewForm's plain read-only grids.
/// <code>
/// new ReportForm3(documentCode).ShowDialog();
/// </code>
/// </summary>
public sealed class ReportForm3 : PreviewForm
{
    public ReportForm3(string documentCode)
        : base(documentCode ?? string.Empty)
    {
        this.SetRows(LoadDocumentRows(documentCode));
    }
}
