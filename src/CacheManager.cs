using System.Data;

/// <summary>
/// Keeps a copy of the lines of the voucher CostingForm has loaded, as they stood when loaded, so
/// that a later step can tell what the user changed. A new voucher starts without one.
/// </summary>
internal static class CacheManager
{
    private static DataTable lines;

    /// <summary>The lines kept; null when none are.</summary>
    public static DataTable Lines
    {
        get { return lines; }
    }

    /// <summary>Keeps a copy of the lines (null keeps none).</summary>
    public static void Store(DataTable table)
    {
        lines = table == null ? null : table.Copy();
    }

    /// <summary>Drops the lines kept.</summary>
    public static void Clear()
    {
        lines = null;
    }

    /// <summary>Starts over for a new voucher: nothing is kept.</summary>
    public static void Refresh()
    {
        Clear();
    }
}
