/*
 * Represents one element of an Array as a value. Value reads and writes array[index] through
 * GetValue and SetValue with a long index, so the array and index must be set first. CopyFrom and
 * Clone carry the array, the index and the two base-class values across. IsSameAs treats two refs
 * as equal when they point at the same index of the same array instance.
 */
using System;

internal sealed class ArrayElementRef : ComparableValue
{
    private Array array;

    private long index;

    public ArrayElementRef()
        : base(aic.addx)
    {
    }

    public Array GetArray()
    {
        return this.array;
    }

    public void SetArray(Array value)
    {
        this.array = value;
    }

    public long GetIndex()
    {
        return this.index;
    }

    public void SetIndex(long value)
    {
        this.index = value;
    }

    public override object Value
    {
        get
        {
            // The single-index overloads work only on one-dimensional arrays and throw when the
            // index is outside the bounds.
            return this.array.GetValue(this.index);
        }
        set
        {
            this.array.SetValue(value, this.index);
        }
    }

    public override TypedValue CopyFrom(TypedValue source)
    {
        this.gcg(source.apad());
        // Only a source with the aic.addx kind is accepted. gcg has already been applied before
        // this check, so a mismatching source still changes that value before the throw.
        if (source.gcg() == aic.addx)
        {
            ArrayElementRef other = (ArrayElementRef)source;
            this.SetArray(other.GetArray());
            this.SetIndex(other.GetIndex());
            this.albs(other.albs());
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }
        return this;
    }

    public override TypedValue Clone()
    {
        ArrayElementRef copy = new ArrayElementRef();
        copy.SetArray(this.array);
        copy.SetIndex(this.index);
        copy.albs(this.albs());
        copy.gcg(this.apad());
        return copy;
    }

    public override bool IsSameAs(ComparableValue value)
    {
        ArrayElementRef other = (ArrayElementRef)value;
        // The array is compared by reference, not by content; the cast throws InvalidCastException
        // if value is another kind.
        return this.GetIndex() == other.GetIndex() && (object)this.GetArray() == (object)other.GetArray();
    }
}
