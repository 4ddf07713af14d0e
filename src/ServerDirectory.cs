using System;
using System.Collections;
using System.Reflection;

/// <summary>
/// Where the first-run wizard looks for database servers, and which versions of the program's
/// database package this program accepts.
/// </summary>
internal static class ServerDirectory
{
    /// <summary>The addresses to probe: the database host of the settings (127.0.0.1 here).</summary>
    public static ArrayList GetAddresses()
    {
        ArrayList addresses = new ArrayList();
        addresses.Add(AppSettings.ServerName);
        return addresses;
    }

    /// <summary>
    /// Whether a package of this version fits the program: the same major and minor version as
    /// the program's own; text that is not a version does not fit.
    /// </summary>
    public static bool IsCompatibleVersion(string version)
    {
        Version package;
        if (!Version.TryParse(version ?? string.Empty, out package))
        {
            return false;
        }
        Version program = Assembly.GetExecutingAssembly().GetName().Version;
        return package.Major == program.Major && package.Minor == program.Minor;
    }
}
