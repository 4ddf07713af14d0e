/// <summary>A slot holding a boxed payload of any type (kind code 7), which other kinds unwrap when they copy from it.</summary>
internal sealed class ValueBox : ScalarValue<object>
{
    public ValueBox(object value)
        : base(7, value)
    {
    }

    public object Payload()
    {
        return this.Held();
    }
}
