using System;
using System.Collections;
using System.Data;
using Npgsql;

/// <summary>
/// A PostgreSQL database the program works on: its connection settings and, between Open and
/// Close, one open server session that the DataAccess and BatchWriter objects made on it share.
/// Without an open session each statement opens a connection of its own for as long as it runs.
/// </summary>
internal sealed class Connection
{
    private string connectionString;
    private NpgsqlConnection session;

    public Connection()
        : this(string.Empty)
    {
    }

    public Connection(string connectionString)
    {
        this.connectionString = connectionString ?? string.Empty;
    }

    /// <summary>The database on the server at host:port, reached as the given user.</summary>
    public Connection(string database, string userName, string password, string host, int port, bool pooling)
    {
        NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder
        {
            Host = host,
            Port = port,
            Database = database,
            Username = userName,
            Password = password,
            Pooling = pooling
        };
        this.connectionString = builder.ConnectionString;
    }

    public void SetConnectionString(string value)
    {
        this.connectionString = value ?? string.Empty;
    }

    public string GetConnectionString()
    {
        return this.connectionString;
    }

    /// <summary>A new, not yet opened server connection with these settings.</summary>
    public NpgsqlConnection CreateConnection()
    {
        return new NpgsqlConnection(this.connectionString);
    }

    /// <summary>
    /// Opens the server session; 0 when it is open, 1 when the server refused or could not be
    /// reached. With keep false the session is closed again at once, so the call only checks the
    /// settings.
    /// </summary>
    public int Open(bool keep)
    {
        try
        {
            if (this.session == null || this.session.State != ConnectionState.Open)
            {
                this.session = this.CreateConnection();
                this.session.Open();
            }
        }
        catch (Exception)
        {
            this.session = null;
            return 1;
        }
        if (!keep)
        {
            this.Close(false);
        }
        return 0;
    }

    /// <summary>
    /// Closes the session. With clearPool the pooled server connections of these settings are
    /// dropped too, so that none stays logged in to the database.
    /// </summary>
    public void Close(bool clearPool)
    {
        if (this.session != null)
        {
            this.session.Dispose();
            this.session = null;
        }
        if (clearPool)
        {
            using (NpgsqlConnection pooled = this.CreateConnection())
            {
                NpgsqlConnection.ClearPool(pooled);
            }
        }
    }

    /// <summary>Starts a fresh session: closes it, drops the pooled connections, opens it again.</summary>
    public void Refresh(bool keep)
    {
        this.Close(true);
        this.Open(keep);
    }

    /// <summary>
    /// Runs the work on the open session, or else on a connection opened for it and closed after.
    /// </summary>
    internal T Use<T>(Func<NpgsqlConnection, T> work)
    {
        if (this.session != null && this.session.State == ConnectionState.Open)
        {
            return work(this.session);
        }
        using (NpgsqlConnection connection = this.CreateConnection())
        {
            connection.Open();
            return work(connection);
        }
    }

    /// <summary>
    /// Reads the names that the query returns (its first column) from the server of the program's
    /// settings, logged in to its maintenance database (postgres) with the given port, user and
    /// password, so that it answers before the program's database exists. 0 with the names, or 1
    /// with the error in message.
    /// </summary>
    public static int QueryList(string query, int port, string userName, string password, out ArrayList names, out string message)
    {
        names = new ArrayList();
        message = string.Empty;
        NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(AppContext.ConnectionString ?? string.Empty)
        {
            Database = "postgres",
            Port = port,
            Username = userName,
            Password = password
        };
        try
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(builder.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(query, connection))
            {
                connection.Open();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        names.Add(Convert.ToString(reader.GetValue(0)));
                    }
                }
            }
        }
        catch (Exception ex)
        {
            message = DataAccessException.Describe(ex, query);
            return 1;
        }
        return 0;
    }
}
