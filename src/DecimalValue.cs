/// <summary>A decimal slot, kind code 26.</summary>
internal sealed class DecimalValue : ScalarValue<decimal>
{
    public DecimalValue(decimal value)
        : base(26, value)
    {
    }

    public decimal acfc()
    {
        return this.Held();
    }
}
