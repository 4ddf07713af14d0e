/// <summary>
/// The item record a document line opens: the same window as DetailForm3, under the name the
/// document editors use.
/// </summary>
internal sealed class RecordDialog : DetailForm3
{
    public RecordDialog(string itemCode)
        : base(itemCode)
    {
    }
}
