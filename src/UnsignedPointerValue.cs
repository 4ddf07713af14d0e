/// <summary>An unsigned native-sized pointer slot, kind code 20.</summary>
internal sealed class UnsignedPointerValue : ScalarValue<System.UIntPtr>
{
    public UnsignedPointerValue(System.UIntPtr value)
        : base(20, value)
    {
    }

    public System.UIntPtr amkk()
    {
        return this.Held();
    }
}
