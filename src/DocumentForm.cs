/// <summary>
/// The printed document of the handler-host form's first print mode: wla reads the document's
/// report data and wlj shows it. No report engine runs here; the preview stand-in (PreviewForm)
/// shows the rows.
/// </summary>
internal sealed class DocumentForm
{
    private readonly string documentId;
    private PreviewForm preview;

    public DocumentForm(string documentId)
    {
        this.documentId = documentId ?? string.Empty;
    }

    /// <summary>Prepares the document's print.</summary>
    public void wla()
    {
        this.preview = new PreviewForm(string.Empty, this.documentId, null);
    }

    /// <summary>Shows the document's rows (prepared first when wla has not run).</summary>
    public void wlj()
    {
        if (this.preview == null)
        {
            this.wla();
        }
        this.preview.ShowPreview();
    }
}
