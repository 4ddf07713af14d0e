/// <summary>
/// The statement kinds of DataAccess under the name that some forms use unqualified; each is the
/// DataAccess.CommandKind of the same name.
/// </summary>
internal static class CommandKind
{
    public const DataAccess.CommandKind Insert = DataAccess.CommandKind.Insert;
    public const DataAccess.CommandKind Update = DataAccess.CommandKind.Update;
    public const DataAccess.CommandKind Delete = DataAccess.CommandKind.Delete;
}
