using System;
using System.Windows.Forms;
using Npgsql;

/// <summary>
/// The logged-in user's rights on the program's windows and functions, read from the users and
/// user_rights tables: a check names a key (the window's or function's key) and a level. Asked to,
/// a check shows the refusal; it hands the refusal's reason back.
/// </summary>
internal sealed partial class AccessChecker
{
    /// <summary>What a right allows on its key.</summary>
    public enum AccessLevel
    {
        Default, All, Access, Open, View, Bilgi,
        Add, Create, Insert, Save, Edit, Modify, Update, Delete,
        EditCode, EditNumber, ChangeNumber, EditDate, ChangeDate,
        Lock, LockNumber, LockDate, Approve, CLOSE, ValueLocal,
        coreadd_Add, receiving_add, receiving_edit, receiving_delete, datereceiving_edit, applyform_Canceled,
        bcf, beow, beox, a, b, c, d
    }

    public AccessChecker()
    {
    }

    /// <summary>The id (login name) of the user logged in to this session (AppContext.UserId, which the login sets).</summary>
    public static string AccessLevel2
    {
        get { return AppContext.UserId; }
        set { AppContext.UserId = value; }
    }

    public static string aol { get { return AccessLevel2; } set { AccessLevel2 = value; } }
    public static string UserId { get { return AccessLevel2; } }
    public static string UserName { get { return AccessLevel2; } }
    public static string CurrentUserId { get { return AccessLevel2; } }
    public static string CurrentLevel { get { return AccessLevel2; } }

    /// <summary>The list windows' messages: pick a row first (edit), confirm the delete of {0}, no row was picked (delete), deleting {0} failed.</summary>
    public static string SelectRowMessage { get { return StringResolver.Get(-1292786070); } }
    public static string ConfirmDeleteMessage { get { return StringResolver.Get(-1292660433); } }
    public static string NoRowSelectedMessage { get { return StringResolver.Get(-1292807696); } }
    public static string DeleteFailedMessage { get { return StringResolver.Get(-1292656911); } }

    /// <summary>
    /// Whether the logged-in user holds the right (an administrator holds all). When not, the
    /// reason names the user, the key and the level, and it is shown when
    /// <paramref name="showMessage"/>; when allowed the reason is empty.
    /// </summary>
    public bool aop(string key, AccessLevel level, bool showMessage, out string reason)
    {
        return Decide(AccessLevel2, key, level.ToString(), showMessage, out reason);
    }

    public bool aop(string key, AccessLevel level, bool showMessage) { string reason; return this.aop(key, level, showMessage, out reason); }
    public bool Check(string key, AccessLevel level, bool showMessage, out string reason) { return this.aop(key, level, showMessage, out reason); }
    public bool Check(string key, AccessLevel level, bool showMessage) { return this.aop(key, level, showMessage); }
    public bool HasAccess(string key, AccessLevel level, bool showMessage, out string reason) { return this.aop(key, level, showMessage, out reason); }
    public bool HasAccess(string key, AccessLevel level, bool showMessage) { return this.aop(key, level, showMessage); }
    public bool Authorize(string key, AccessLevel level, bool showMessage, out string reason) { return this.aop(key, level, showMessage, out reason); }
    public bool Authorize(string key, AccessLevel level, bool showMessage) { return this.aop(key, level, showMessage); }
    public bool HasPermission(string key, AccessLevel level, bool showMessage, out string reason) { return this.aop(key, level, showMessage, out reason); }
    public bool HasPermission(string key, AccessLevel level, bool showMessage) { return this.aop(key, level, showMessage); }
    public bool CheckAccess(string key, AccessLevel level, bool showMessage, out string reason) { return this.aop(key, level, showMessage, out reason); }
    public bool CheckAccess(string key, AccessLevel level, bool showMessage) { return this.aop(key, level, showMessage); }
    public bool jtHasAccess(string key, AccessLevel level, bool showMessage, out string reason) { return this.aop(key, level, showMessage, out reason); }
    public bool Verify(string key, AccessLevel level, bool showMessage, out string reason) { return this.aop(key, level, showMessage, out reason); }

    /// <summary>Whether a user of that name exists whose password is this one.</summary>
    public bool UserExists(string name, string password)
    {
        return Ask("SELECT EXISTS (SELECT 1 FROM users WHERE name = @p0 AND password_hash = crypt(@p1, password_hash))", name, password ?? string.Empty);
    }

    /// <summary>
    /// The decision on one right: allowed, or refused with the reason (shown when asked). A
    /// database that cannot be read refuses with its error.
    /// </summary>
    internal static bool Decide(string user, string key, string level, bool showMessage, out string reason)
    {
        reason = string.Empty;
        try
        {
            if (!string.IsNullOrEmpty(user) && HoldsRight(user, key, level))
            {
                return true;
            }
            reason = (user ?? string.Empty) + ": " + key + " (" + level + ")";
        }
        catch (NpgsqlException ex)
        {
            reason = ex.Message;
        }
        if (showMessage)
        {
            MessageBox.Show(reason, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        return false;
    }

    /// <summary>Whether the user is an administrator or holds the level (or All) on the key.</summary>
    private static bool HoldsRight(string user, string key, string level)
    {
        return Ask("SELECT EXISTS (SELECT 1 FROM users u WHERE u.name = @p0 AND (u.is_admin OR EXISTS ("
            + "SELECT 1 FROM user_rights r WHERE r.user_id = u.id AND r.right_key = @p1 AND r.access_level IN (@p2, 'All'))))",
            user, key ?? string.Empty, level);
    }

    /// <summary>Runs a yes/no query on the session's database with its values as parameters @p0, @p1...</summary>
    private static bool Ask(string sql, params object[] values)
    {
        return AppContext.Connection.Use(db =>
        {
            using (NpgsqlCommand command = new NpgsqlCommand(sql, db))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("p" + i, values[i]);
                }
                return (bool)command.ExecuteScalar();
            }
        });
    }
}
