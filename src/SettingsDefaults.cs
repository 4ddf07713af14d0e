using System.Collections.Generic;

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

    /// <summary>
    /// The slip printer's settings that a station has until it stores its own (LogWriter.apnn hands
    /// them back for a setting never stored or stored empty): no printer path, so the slip is told
    /// unprinted on the status bar; no feed lines; the 40-column slip, the first the slip knows.
    /// </summary>
    public static Dictionary<string, string> Printer = new Dictionary<string, string>
    {
        { StringResolver.sen(-1292873510), string.Empty },
        { StringResolver.sen(-1292873599), "0" },
        { StringResolver.sen(-1292873700), StringResolver.sen(-1292713286) },
    };
}
