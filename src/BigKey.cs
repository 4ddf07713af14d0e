using System;
using System.Numerics;

/// <summary>
/// A whole number of any size used as part of a key (a modulus or an exponent).
/// </summary>
internal sealed class BigKey
{
    private readonly BigInteger value;

    /// <summary>
    /// The number with the given sign (-1, 0 or 1) and magnitude (unsigned, most significant byte
    /// first). A magnitude of zeros gives zero whatever the sign.
    /// </summary>
    public BigKey(int sign, byte[] magnitude)
    {
        if (sign < -1 || sign > 1)
        {
            throw new ArgumentOutOfRangeException("sign");
        }
        if (magnitude == null)
        {
            throw new ArgumentNullException("magnitude");
        }
        // BigInteger reads two's complement, least significant byte first: reverse, and add a zero
        // byte on top so the number stays non-negative.
        byte[] littleEndian = new byte[magnitude.Length + 1];
        for (int i = 0; i < magnitude.Length; i++)
        {
            littleEndian[i] = magnitude[magnitude.Length - 1 - i];
        }
        BigInteger number = new BigInteger(littleEndian);
        if (sign == 0 && !number.IsZero)
        {
            throw new ArgumentException("A sign of zero needs a magnitude of zero.");
        }
        this.value = sign < 0 ? -number : number;
    }

    private BigKey(BigInteger value)
    {
        this.value = value;
    }

    /// <summary>The key number for a plain unsigned value.</summary>
    public static BigKey lkm(ulong value)
    {
        return new BigKey(new BigInteger(value));
    }

    internal BigInteger Value
    {
        get { return this.value; }
    }
}
