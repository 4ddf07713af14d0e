using System;
using Npgsql;

/// <summary>
/// A statement that the database refused or could not run. The message holds the server's error and
/// the statement; akvz gives the error's SQLSTATE code (empty when the failure was not the server's).
/// </summary>
internal sealed class DataAccessException : Exception
{
    private readonly string code;

    public DataAccessException(Exception cause, string sql)
        : base(Describe(cause, sql), cause)
    {
        PostgresException server = cause as PostgresException;
        this.code = server == null ? string.Empty : server.SqlState;
    }

    /// <summary>The SQLSTATE code of the server's error.</summary>
    public string akvz()
    {
        return this.code;
    }

    /// <summary>The error followed by the statement that caused it.</summary>
    internal static string Describe(Exception error, string sql)
    {
        return error.Message + Environment.NewLine + sql;
    }
}
