/// <summary>
/// The line shown to the customer while a sale is entered: the item (or the total's caption) and
/// its amount, in the main window's status text; cleared when the entry is cancelled.
/// </summary>
internal static class AuditLogger
{
    /// <summary>Shows a caption and its formatted amount.</summary>
    public static void aoav(string caption, string amount)
    {
        DataHelper.SetStatus(caption + " " + amount);
    }

    public static void Log(string caption, string amount) { aoav(caption, amount); }

    /// <summary>Clears the line.</summary>
    public static void aqqg()
    {
        DataHelper.SetStatus(string.Empty);
    }
}
