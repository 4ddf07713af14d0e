/// <summary>
/// Kind codes of the typed value slots that are named through this class rather than written as a
/// number.
/// </summary>
internal static class aic
{
    /// <summary>Kind code of ArrayElementRef, a reference to one element of an array.</summary>
    public const int addx = 21;
}
