/// <summary>
/// The installation's registration values that the first-run wizard received from the sign-in
/// service, kept for the rest of the session.
/// </summary>
internal static class SharedState
{
    public static string Version = string.Empty;
    public static string RegistrationKey = string.Empty;
    public static string RegistrationCode = string.Empty;
}
