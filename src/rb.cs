/// <summary>The string table under the name LookupDialog and DocumentEditForm use; see StringResolver.</summary>
internal static class rb
{
    public static string sen(int id)
    {
        return StringResolver.Get(id);
    }
}
