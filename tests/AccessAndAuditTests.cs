using System;
using Npgsql;
using Xunit;

public class AccessAndAuditTests : IDisposable
{
    /// <summary>
    /// A fresh name for each test, so its user and audit rows clash with no other run and Dispose
    /// deletes only its own.
    /// </summary>
    private readonly string name = "t" + Guid.NewGuid().ToString("N");
    /// <summary>
    /// The static user is read at construction, so Dispose can restore it for the tests that
    /// follow.
    /// </summary>
    private readonly string previousUser = AccessChecker.AccessLevel2;

    public AccessAndAuditTests()
    {
        Program.LoadSettings();
    }

    public void Dispose()
    {
        AccessChecker.AccessLevel2 = this.previousUser;
        Sql("DELETE FROM users WHERE name = @p0; DELETE FROM audit_log WHERE subject = @p0", this.name);
    }

    private static object Sql(string sql, params object[] values)
    {
        using (var db = new NpgsqlConnection(AppContext.ConnectionString))
        using (var command = new NpgsqlCommand(sql, db))
        {
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("p" + i, values[i]);
            }
            db.Open();
            return command.ExecuteScalar();
        }
    }

    [Fact]
    public void AUserIsRefusedARightHeDoesNotHoldAndPassesWithOneHeHolds()
    {
        // crypt and gen_salt come from PostgreSQL's pgcrypto extension, so the test database needs
        // it.
        Sql("INSERT INTO users (name, password_hash) VALUES (@p0, crypt('pw', gen_salt('bf')));"
            + "INSERT INTO user_rights SELECT id, '-1292202524', 'Edit' FROM users WHERE name = @p0", this.name);
        AccessChecker.AccessLevel2 = this.name;
        var checker = new AccessChecker();
        string reason;

        Assert.True(checker.aop("-1292202524", AccessChecker.AccessLevel.Edit, false, out reason));
        Assert.Equal(string.Empty, reason);
        Assert.False(checker.aop("-1292202524", AccessChecker.AccessLevel.Delete, false, out reason));
        Assert.Contains("-1292202524", reason);
        Assert.True(checker.UserExists(this.name, "pw"));
        Assert.False(checker.UserExists(this.name, "other"));
    }

    [Fact]
    public void AnAuditRowNamesTheUserTheStationAndTheAction()
    {
        AuditLog.Write(AuditLog.TelemetryEvent.Bank, this.name, "-1292735854", AuditLog.AuditSource.Insert, "u1", "terminal",
            DataHelper.GetMachineName(), "branch", DateTime.Now, "App", "5.0");

        // The four columns are joined with '|', so one scalar checks user, station, action and
        // module at once.
        Assert.Equal("u1|" + Environment.MachineName + "|Insert|Bank",
            Sql("SELECT user_id || '|' || station || '|' || action || '|' || module FROM audit_log WHERE subject = @p0", this.name));
    }
}
