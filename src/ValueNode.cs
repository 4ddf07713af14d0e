/*
 * Holds one boxed value-type instance, or null, in the TypedValue hierarchy, tagged with kind 25
 * through the base constructor. The constructor and SetValue both throw ArgumentException for
 * reference types, and the overridden accessors route to GetValue and SetValue. Assignment from
 * another TypedValue branches on that value's kind: the payload of a ValueBox, the value of
 * another ValueNode, or any other kind read through its getter.
 */
using System;

internal sealed class ValueNode : TypedValue
{
    private Object storedValue;
    public ValueNode(Object initialValue) : base(25)
    {
        if (initialValue != null && !(initialValue is ValueType))
        {
            throw new ArgumentException();
        }
        storedValue = initialValue;
    }
    public Object GetValue()
    {
        return storedValue;
    }
    public void SetValue(Object newValue)
    {
        if (newValue != null && !(newValue is ValueType))
        {
            throw new ArgumentException();
        }
        storedValue = newValue;
    }
    public override object __nfc653cb15d6422ceaad57ac9()
    {
        return GetValue();
    }

    public override void __nfc653cb15d6422ceaad57ac9(object newValue)
    {
        SetValue(newValue);
    }
    /// <summary>
    /// Returns false only for generic types whose namespace and name match the resolved strings, so
    /// those types are replaced whole instead of copied field by field.
    /// </summary>
    private static bool CanCopyFields(Type type)
    {
        if (type.IsGenericType &&
            type.Namespace == StringResolver.sen(-1292820613) &&
            ((type.Name == StringResolver.sen(-1292820724)) ||
            (type.Name == StringResolver.sen(-1292820719))))
        {
            return false;
        }
        return true;
    }
    public override TypedValue __nfc653cb15d6422ceaad57ac9(TypedValue other)
    {

        // gcg is called with other.apad() before branching on the other value's kind; the method
        // then returns this node.
        this.gcg(other.apad());
        int kind = other.gcg();
        switch (kind)
        {
            case 7:
                SetValue(((ValueBox)other).Payload());
                break;
            // When both values are non-null, of the same non-primitive, non-enum type, and field
            // copying is allowed, each instance field is copied by reflection into the box already
            // stored, so the stored object changes in place. Otherwise the source replaces it.
            // Example: two nodes holding the same struct type copy fields, while an int or a null
            // on either side is simply assigned.
            case 25:
                Object source = ((ValueNode)other).GetValue();
                Object target = GetValue();
                if (target != null && source != null)
                {
                    Type targetType = target.GetType();
                    if (!targetType.IsPrimitive && !targetType.IsEnum &&
                        targetType == source.GetType() && CanCopyFields(targetType))
                    {
                        foreach (var fieldInfo in targetType.GetFields(System.Reflection.BindingFlags.Instance |
                                                            System.Reflection.BindingFlags.NonPublic |
                                                            System.Reflection.BindingFlags.Public))
                        {
                            fieldInfo.SetValue(target, fieldInfo.GetValue(source));
                        }
                    }
                    else
                    {
                        SetValue(source);
                    }
                }
                else
                {
                    SetValue(source);
                }
                break;
            default:
                SetValue(other.__nfc653cb15d6422ceaad57ac9());
                break;
        }
        return this;
    }
    public override TypedValue Clone()
    {
        // Building the copy through the constructor applies the value-type check again, and gcg
        // then gives the copy this node's apad() result.
        ValueNode copy = new ValueNode(storedValue);
        copy.gcg(apad());
        return copy;
    }
}
