/// <summary>
/// Static mutable fields; a change made anywhere affects every reader.
/// </summary>
internal sealed class SettingsDefaults
{
    public SettingsDefaults()
    {
    }

    public static string DefaultLabel = string.Empty;
    public static int RetryCount = 2;
    public static int BatchSize = 3;
    public static int MaxDepth = 7;
}
