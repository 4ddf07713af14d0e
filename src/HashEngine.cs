using System;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// A SHA-1 engine whose running state can be copied (apmy) and put back (rap), as HMAC needs for
/// the states after its inner and outer pads. The framework's SHA-1 does not hand out its state,
/// so the engine keeps the bytes fed since the last reset and hashes them when finished (apna),
/// which also resets it.
/// </summary>
internal sealed class HashEngine
{
    private const int DigestBytes = 20;
    private const int BlockBytes = 64;

    private readonly MemoryStream fed = new MemoryStream();
    private readonly SHA1 sha1 = SHA1.Create();

    /// <summary>Size of the digest in bytes.</summary>
    public int rap()
    {
        return DigestBytes;
    }

    /// <summary>Size of the hash's input block in bytes.</summary>
    public int apmx()
    {
        return BlockBytes;
    }

    /// <summary>Forgets everything fed since the last reset.</summary>
    public void apmz()
    {
        this.fed.SetLength(0);
    }

    /// <summary>Feeds count bytes of input from offset.</summary>
    public void rao(byte[] input, int offset, int count)
    {
        this.fed.Write(input, offset, count);
    }

    /// <summary>Writes the digest of what was fed into output at offset, resets, and returns the digest's length.</summary>
    public int apna(byte[] output, int offset)
    {
        byte[] digest = this.sha1.ComputeHash(this.fed.GetBuffer(), 0, (int)this.fed.Length);
        Array.Copy(digest, 0, output, offset, DigestBytes);
        this.apmz();
        return DigestBytes;
    }

    /// <summary>A new engine in the same state as this one.</summary>
    public HashEngine apmy()
    {
        HashEngine copy = new HashEngine();
        copy.rap(this);
        return copy;
    }

    /// <summary>Puts this engine into the state of another one (the other is left as it is).</summary>
    public void rap(HashEngine other)
    {
        this.apmz();
        this.fed.Write(other.fed.GetBuffer(), 0, (int)other.fed.Length);
    }
}
