/// <summary>
/// The session's database context: the connection settings that the start reads from the config
/// file, and the Connection that every data object of the session is made on.
/// </summary>
internal static class AppContext
{
    private static string connectionString;
    private static Connection connection;

    /// <summary>The settings of the program's database; setting them starts a new session Connection.</summary>
    public static string ConnectionString
    {
        get { return connectionString; }
        set
        {
            connectionString = value;
            connection = null;
        }
    }

    /// <summary>
    /// The session's database, made from ConnectionString on first use. The first-run wizard puts
    /// the database it has just created here.
    /// </summary>
    public static Connection Connection
    {
        get { return connection ?? (connection = new Connection(connectionString)); }
        set { connection = value; }
    }

    /// <summary>The session's database, as the forms hand it to their data objects.</summary>
    public static Connection CurrentUser
    {
        get { return Connection; }
    }

    public static Connection svo
    {
        get { return Connection; }
    }

    /// <summary>The id of the user logged in to this session.</summary>
    public static string UserId { get; set; }
}
