/// <summary>A native-sized pointer slot, kind code 0.</summary>
internal sealed class PointerValue : ScalarValue<System.IntPtr>
{
    public PointerValue(System.IntPtr value)
        : base(0, value)
    {
    }

    public System.IntPtr ldn()
    {
        return this.Held();
    }
}
