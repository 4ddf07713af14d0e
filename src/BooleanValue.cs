/*
 * Holds a bool as a TypedValue with type code 15 and converts other TypedValue kinds into it,
 * chosen by their type code. The untyped overloads get and set the value through Convert, the
 * TypedValue overload copies from another value, and Clone makes an independent copy with the same
 * value and the same apad state.
 */
using System;

internal sealed class BooleanValue : TypedValue
{
    private bool value;

    public BooleanValue() : base(15)
    {
    }

    public bool GetBoolean()
    {
        return value;
    }

    public void SetBoolean(bool newValue)
    {
        value = newValue;
    }

    public override object __nfc653cb15d6422ceaad57ac9()
    {
        return GetBoolean();
    }

    public override void __nfc653cb15d6422ceaad57ac9(object newValue)
    {
        SetBoolean(Convert.ToBoolean(newValue));
    }

    /// <summary>
    /// Copies other's apad state before the switch, so that state has already changed even when an
    /// unlisted type code then throws ArgumentOutOfRangeException; on success it returns this.
    /// </summary>
    public override TypedValue __nfc653cb15d6422ceaad57ac9(TypedValue other)
    {
        gcg(other.apad());
        switch (other.gcg())
        {
            case 15:
                SetBoolean(((BooleanValue) other).GetBoolean());
                break;
            // For numeric payloads Convert.ToBoolean gives false for zero and true for anything
            // else, so 5 becomes true.
            case 1:
                SetBoolean(Convert.ToBoolean(((IntegerValue) other).adfy()));
                break;
            case 13:
                SetBoolean(Convert.ToBoolean(((SmallValue) other).sjs()));
                break;
            case 26:
                SetBoolean(Convert.ToBoolean(((DecimalValue) other).acfc()));
                break;
            case 3:
                SetBoolean(Convert.ToBoolean(((LongValue) other).adpo()));
                break;
            case 14:
                SetBoolean(Convert.ToBoolean(((ReferenceValue) other).acnc()));
                break;
            case 16:
                SetBoolean(Convert.ToBoolean(((CharValue) other).ate()));
                break;
            // These payloads are boxed to object first, so the Convert.ToBoolean(object) overload
            // decides, and it returns false for a null reference.
            case 0:
                SetBoolean(Convert.ToBoolean((object) ((PointerValue) other).ldn()));
                break;
            case 20:
                SetBoolean(Convert.ToBoolean((object) ((UnsignedPointerValue) other).amkk()));
                break;
            case 7:
                SetBoolean(Convert.ToBoolean(((ValueBox) other).Payload()));
                break;
            case 17:
                SetBoolean(Convert.ToBoolean(((WordValue) other).sjq()));
                break;
            case 12:
                SetBoolean(Convert.ToBoolean(((ByteValue) other).Value()));
                break;
            case 19:
                SetBoolean(Convert.ToBoolean((object) ((DateValue) other).ajts()));
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }

    public override TypedValue Clone()
    {
        var copy = new BooleanValue();
        copy.SetBoolean(value);
        copy.gcg(apad());
        return copy;
    }
}
