using System;

/// <summary>
/// A typed value slot: each kind of value reports its kind code through gcg() and carries the
/// declared type of the slot (apad), which a copy from another slot takes over before its payload.
/// Subclasses read and write their payload through the __nfc overloads and copy each other through
/// __nfc(TypedValue), which accepts only the kinds a subclass knows.
/// </summary>
internal abstract class TypedValue
{
    private readonly int kind;
    private Type declaredType;

    protected TypedValue(int kind)
    {
        this.kind = kind;
    }

    /// <summary>The kind code given by the subclass.</summary>
    public int gcg()
    {
        return this.kind;
    }

    /// <summary>Sets the declared type of the slot.</summary>
    public void gcg(Type type)
    {
        this.declaredType = type;
    }

    /// <summary>The declared type of the slot; null when it was never set.</summary>
    public Type apad()
    {
        return this.declaredType;
    }

    /// <summary>The payload as an object; a kind that holds no plain value refuses.</summary>
    public virtual object __nfc653cb15d6422ceaad57ac9()
    {
        throw new NotSupportedException("Kind " + this.kind + " holds no plain value.");
    }

    /// <summary>Replaces the payload; a kind that holds no plain value refuses.</summary>
    public virtual void __nfc653cb15d6422ceaad57ac9(object value)
    {
        throw new NotSupportedException("Kind " + this.kind + " holds no plain value.");
    }

    /// <summary>Takes over the declared type and payload of another slot and returns this one.</summary>
    public abstract TypedValue __nfc653cb15d6422ceaad57ac9(TypedValue other);

    public abstract TypedValue Clone();
}
