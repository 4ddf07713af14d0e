/// <summary>An unsigned 16-bit integer slot, kind code 17.</summary>
internal sealed class WordValue : ScalarValue<ushort>
{
    public WordValue(ushort value)
        : base(17, value)
    {
    }

    public ushort sjq()
    {
        return this.Held();
    }
}
