/// <summary>
/// The program's string table. Its texts are hidden from a reader of this source: each lookup hands
/// back the key itself as text, with no table behind it.
/// </summary>
internal static class StringResolver
{
    public static string Get(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public static string sen(int id)
    {
        return Get(id);
    }

    public static string Resolve(int id)
    {
        return Get(id);
    }

    public static string GetString(int id)
    {
        return Get(id);
    }
}
