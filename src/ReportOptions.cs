/// <summary>
/// The report settings that RecordImporter keeps for its run; the importer reads none of them yet.
/// </summary>
internal sealed class ReportOptions
{
}
