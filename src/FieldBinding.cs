/*
 * Wraps a reflected field together with a value and an optional parent node, as a TypedNode tagged
 * with type code 18. The setters are private, so state changes only through the constructors, the
 * overriding copy method or Clone.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

internal sealed class FieldBinding : TypedNode
{
    private object value;
    private FieldInfo field;
    private TypedNode parent;
    /// <summary>
    /// Parent stays null with this overload; only the three-argument constructor sets it.
    /// </summary>
    public FieldBinding(FieldInfo field, object value)
        : this()
    {
        this.SetField(field);
        this.SetValue(value);
    }

    public FieldBinding(FieldInfo field, object value, TypedNode parent)
        : this(field, value)
    {
        this.SetParent(parent);
    }

    /// <summary>
    /// Every construction path ends here, passing 18 to the base; the copy override checks for that
    /// same code.
    /// </summary>
    private FieldBinding()
        : base(18)
    {

    }

    public object GetValue()
    {
        return this.value;
    }

    private void SetValue(object value)
    {
        this.value = value;
    }

    public FieldInfo GetField()
    {
        return this.field;
    }

    private void SetField(FieldInfo field)
    {
        this.field = field;
    }

    public TypedNode GetParent()
    {
        return this.parent;
    }

    private void SetParent(TypedNode parent)
    {
        this.parent = parent;
    }

    /// <summary>
    /// Copies value and field from another node tagged 18 and leaves parent unchanged. The gcg call
    /// runs before the check, so it has already taken effect when a mismatched node causes the
    /// throw.
    /// </summary>
    public override TypedValue __nfc653cb15d6422ceaad57ac9(TypedValue other)
    {
        this.gcg(other.apad());
        if (other.gcg() == 18)
        {
            FieldBinding binding = (FieldBinding)other;
            this.SetValue(binding.GetValue());
            this.SetField(binding.GetField());
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }
        return this;
    }

    /// <summary>
    /// Parent is copied as well, so the clone and its source share the same parent reference.
    /// </summary>
    public override TypedValue Clone()
    {
        FieldBinding binding = new FieldBinding();
        binding.SetValue(this.GetValue());
        binding.SetField(this.GetField());
        binding.SetParent(this.GetParent());
        binding.gcg(this.apad());
        return binding;
    }
}
