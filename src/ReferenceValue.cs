/// <summary>A slot holding an object reference, kind code 14.</summary>
internal sealed class ReferenceValue : ScalarValue<object>
{
    public ReferenceValue(object value)
        : base(14, value)
    {
    }

    public object acnc()
    {
        return this.Held();
    }
}
