using System;
using System.Security.Cryptography;

/// <summary>
/// PBKDF2 with HMAC-SHA1 (RFC 2898), giving the same bytes as Rfc2898DeriveBytes, on the program's
/// own HmacComputer; unlike the framework's class it also takes a salt shorter than eight bytes.
/// Successive GetBytes calls continue the same stream of derived bytes.
/// </summary>
internal sealed class PasswordDeriver : DeriveBytes
{
    private readonly HmacComputer hmac = new HmacComputer();
    private readonly byte[] salt;
    private readonly int iterations;
    private uint blockIndex;
    private byte[] block = new byte[0];
    private int blockUsed;

    public PasswordDeriver(byte[] password, byte[] salt, int iterations)
    {
        if (password == null)
        {
            throw new ArgumentNullException("password");
        }
        if (salt == null)
        {
            throw new ArgumentNullException("salt");
        }
        if (iterations < 1)
        {
            throw new ArgumentOutOfRangeException("iterations");
        }
        this.hmac.SetKey(password);
        this.salt = (byte[])salt.Clone();
        this.iterations = iterations;
    }

    public override byte[] GetBytes(int count)
    {
        if (count <= 0)
        {
            throw new ArgumentOutOfRangeException("count");
        }
        byte[] result = new byte[count];
        int filled = 0;
        while (filled < count)
        {
            if (this.blockUsed == this.block.Length)
            {
                this.block = this.NextBlock();
                this.blockUsed = 0;
            }
            int take = Math.Min(count - filled, this.block.Length - this.blockUsed);
            Array.Copy(this.block, this.blockUsed, result, filled, take);
            filled += take;
            this.blockUsed += take;
        }
        return result;
    }

    public override void Reset()
    {
        this.blockIndex = 0;
        this.block = new byte[0];
        this.blockUsed = 0;
    }

    /// <summary>T(i) = U1 xor U2 xor ... with U1 = HMAC(salt || i) and U(j) = HMAC(U(j-1)).</summary>
    private byte[] NextBlock()
    {
        this.blockIndex++;
        byte[] u = new byte[this.hmac.GetHashSize()];
        this.hmac.Update(this.salt, 0, this.salt.Length);
        this.hmac.Update(Serializer.BigEndian(this.blockIndex, 4), 0, 4);
        this.hmac.Finish(u, 0);
        byte[] sum = (byte[])u.Clone();
        for (int round = 1; round < this.iterations; round++)
        {
            this.hmac.Update(u, 0, u.Length);
            this.hmac.Finish(u, 0);
            for (int i = 0; i < sum.Length; i++)
            {
                sum[i] ^= u[i];
            }
        }
        return sum;
    }
}
