/// <summary>
/// The statement kinds of BatchWriter under the names that some forms use unqualified; each is the
/// BatchWriter.BatchOperation of the same meaning.
/// </summary>
internal static class BatchOperation
{
    public const BatchWriter.BatchOperation Insert = BatchWriter.BatchOperation.Insert;
    public const BatchWriter.BatchOperation Update = BatchWriter.BatchOperation.Update;
    public const BatchWriter.BatchOperation Delete = BatchWriter.BatchOperation.Delete;
    public const BatchWriter.BatchOperation Query = BatchWriter.BatchOperation.Query;
    public const BatchWriter.BatchOperation INSERT = BatchWriter.BatchOperation.Insert;
    public const BatchWriter.BatchOperation UPDATE = BatchWriter.BatchOperation.Update;
    public const BatchWriter.BatchOperation DELETE = BatchWriter.BatchOperation.Delete;
    public const BatchWriter.BatchOperation SELECT = BatchWriter.BatchOperation.Select;
}
