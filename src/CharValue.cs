/// <summary>A character slot, kind code 16.</summary>
internal sealed class CharValue : ScalarValue<char>
{
    public CharValue(char value)
        : base(16, value)
    {
    }

    public char ate()
    {
        return this.Held();
    }
}
