/// <summary>
/// A slot that refers to a storage location (such as an array element): its payload is read and
/// written through Value, and two references are compared by the location they name (IsSameAs),
/// not by the value stored there.
/// </summary>
internal abstract class ComparableValue : TypedValue
{
    private bool pinned;

    protected ComparableValue(int kind)
        : base(kind)
    {
    }

    /// <summary>The value stored at the referenced location.</summary>
    public abstract object Value { get; set; }

    /// <summary>Takes over the location named by another reference of the same kind.</summary>
    public abstract TypedValue CopyFrom(TypedValue source);

    /// <summary>True when both references name the same location.</summary>
    public abstract bool IsSameAs(ComparableValue value);

    /// <summary>Whether the referenced location is pinned in place.</summary>
    public bool albs()
    {
        return this.pinned;
    }

    public void albs(bool value)
    {
        this.pinned = value;
    }

    public override object __nfc653cb15d6422ceaad57ac9()
    {
        return this.Value;
    }

    public override void __nfc653cb15d6422ceaad57ac9(object value)
    {
        this.Value = value;
    }

    public override TypedValue __nfc653cb15d6422ceaad57ac9(TypedValue other)
    {
        return this.CopyFrom(other);
    }
}
