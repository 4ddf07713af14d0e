/// <summary>
/// The session's database context: the connection settings that the start reads from the config file.
/// </summary>
internal static class AppContext
{
    public static string ConnectionString { get; set; }
}
