/*
 * Holds a BitArray together with two integers, an index and a count, each exposed through a plain
 * getter and setter pair with no checks or behaviour of its own.
 */
using System.Collections;

public sealed class BitState
{
    private BitArray bits;
    private int index;
    private int count;
    public BitState() { }

    public BitArray GetBits() {
        return bits;
    }
    public void SetBits(BitArray value) {
        bits = value;
    }
    public int GetIndex() {
        return index;
    }
    public void SetIndex(int value) {
        index = value;
    }
    public int GetCount() {
        return count;
    }
    public void SetCount(int value) {
        count = value;
    }
}
