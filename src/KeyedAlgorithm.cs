using System;
using System.Numerics;
using System.Security.Cryptography;

/// <summary>
/// An RSA-style keyed hash: the SHA-1 digest of the input (or the input itself when it is already a
/// digest), read as an unsigned big-endian number, raised to the key's exponent modulo its modulus.
/// For encryption the result is written at the full length of the modulus, so every output has the
/// same size; otherwise without leading zero bytes.
/// </summary>
internal sealed class KeyedAlgorithm
{
    private readonly bool forEncryption;
    private readonly bool inputIsDigest;
    private readonly BigInteger modulus;
    private readonly BigInteger exponent;
    private readonly int modulusBytes;

    public KeyedAlgorithm(bool forEncryption, KeyPairContext key, bool inputIsDigest)
    {
        if (key == null)
        {
            throw new ArgumentNullException("key");
        }
        this.modulus = key.GetPrimary().Value;
        this.exponent = key.GetSecondary().Value;
        if (this.modulus < 2 || this.exponent.Sign <= 0)
        {
            throw new CryptographicException("The key has no usable modulus and exponent.");
        }
        this.forEncryption = forEncryption;
        this.inputIsDigest = inputIsDigest;
        this.modulusBytes = SignificantLength(this.modulus.ToByteArray());
    }

    public byte[] Transform(byte[] data)
    {
        byte[] input = data;
        if (!this.inputIsDigest)
        {
            HashEngine engine = new HashEngine();
            engine.rao(data, 0, data.Length);
            input = new byte[engine.rap()];
            engine.apna(input, 0);
        }
        BigInteger number = new BigKey(1, input).Value;
        if (number >= this.modulus)
        {
            throw new CryptographicException("The input is too large for the key.");
        }
        byte[] littleEndian = BigInteger.ModPow(number, this.exponent, this.modulus).ToByteArray();
        int length = SignificantLength(littleEndian);
        int outputLength = this.forEncryption ? this.modulusBytes : length;
        byte[] output = new byte[outputLength];
        for (int i = 0; i < length; i++)
        {
            output[outputLength - 1 - i] = littleEndian[i];
        }
        return output;
    }

    /// <summary>Bytes of a non-negative little-endian number without its zero bytes on top (at least one).</summary>
    private static int SignificantLength(byte[] littleEndian)
    {
        int length = littleEndian.Length;
        while (length > 1 && littleEndian[length - 1] == 0)
        {
            length--;
        }
        return length;
    }
}
