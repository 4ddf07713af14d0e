/// <summary>What a CodeLookup2 lookup came to.</summary>
internal enum LookupStatus
{
    Found,
    Failed
}
