using System.Data;

/// <summary>AppState's members that the journal group's forms call (piece Journal): what kind of user is signed in.</summary>
internal sealed partial class AppState
{
    /// <summary>The kinds of user, by what their rights let them do.</summary>
    public enum abu
    {
        /// <summary>A user who may change something: an administrator, or one holding a right above View.</summary>
        User,
        /// <summary>A user who may only look: no administrator, and every right held is View.</summary>
        ReadOnlyUser
    }

    /// <summary>
    /// The kind of the user signed in to this session (AppContext.UserId), from the users and
    /// user_rights tables. No user signed in, a user not found, or rights that cannot be read
    /// count as read-only.
    /// </summary>
    public static abu UserKind
    {
        get
        {
            DataRow user = DataAccess.FirstRow(AppContext.Connection,
                "SELECT u.is_admin OR EXISTS (SELECT 1 FROM user_rights r WHERE r.user_id = u.id AND r.access_level <> 'View') AS may_change FROM users u WHERE u.name = @name",
                "name", AppContext.UserId ?? string.Empty);
            return user != null && user["may_change"] is bool mayChange && mayChange ? abu.User : abu.ReadOnlyUser;
        }
    }
}
