using System;

/// <summary>
/// A slot holding one plain value of type T under a fixed kind code. A copy takes the other slot's
/// declared type first and then its value, and accepts only a slot of the same kind.
/// </summary>
internal abstract class ScalarValue<T> : TypedValue
{
    private T value;

    protected ScalarValue(int kind, T value)
        : base(kind)
    {
        this.value = value;
    }

    protected T Held()
    {
        return this.value;
    }

    public override object __nfc653cb15d6422ceaad57ac9()
    {
        return this.value;
    }

    public override TypedValue __nfc653cb15d6422ceaad57ac9(TypedValue other)
    {
        this.gcg(other.apad());
        if (other.gcg() != this.gcg())
        {
            throw new ArgumentOutOfRangeException();
        }
        this.value = ((ScalarValue<T>)other).value;
        return this;
    }

    public override TypedValue Clone()
    {
        return (TypedValue)this.MemberwiseClone();
    }
}
