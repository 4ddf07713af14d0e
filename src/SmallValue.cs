/// <summary>A 16-bit integer slot, kind code 13.</summary>
internal sealed class SmallValue : ScalarValue<short>
{
    public SmallValue(short value)
        : base(13, value)
    {
    }

    public short sjs()
    {
        return this.Held();
    }
}
