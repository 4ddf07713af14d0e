/// <summary>A 64-bit integer slot, kind code 3.</summary>
internal sealed class LongValue : ScalarValue<long>
{
    public LongValue(long value)
        : base(3, value)
    {
    }

    public long adpo()
    {
        return this.Held();
    }
}
