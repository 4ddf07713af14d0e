/// <summary>
/// The printed document of the handler-host form's second print mode: anpb shows the document's
/// report rows in the preview stand-in (PreviewForm).
/// </summary>
internal sealed class ProjectForm
{
    public void anpb(string documentId)
    {
        new PreviewForm(string.Empty, documentId, null).ShowPreview();
    }
}
