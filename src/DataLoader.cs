/// <summary>
/// Readies the session's database for a form that is opening.
/// </summary>
internal sealed class DataLoader
{
    /// <summary>Checks that the session's database can be reached: 0 when it can, 1 when not.</summary>
    public int apgb()
    {
        return AppContext.Connection.Open(false);
    }
}
