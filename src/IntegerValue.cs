/// <summary>A 32-bit integer slot, kind code 1.</summary>
internal sealed class IntegerValue : ScalarValue<int>
{
    public IntegerValue(int value)
        : base(1, value)
    {
    }

    public int adfy()
    {
        return this.Held();
    }
}
