/// <summary>An unsigned 8-bit integer slot, kind code 12.</summary>
internal sealed class ByteValue : ScalarValue<byte>
{
    public ByteValue(byte value)
        : base(12, value)
    {
    }

    public byte Value()
    {
        return this.Held();
    }
}
