/*
 * Subclasses SymmetricAlgorithm with a 128-bit block, keys of 128, 192 or 256 bits, zero padding
 * and ECB as the starting mode. Both factory methods store the key, and the IV only in CBC, then
 * pass the stored key, IV and mode by reference to AesCipherTransform with an encrypt or decrypt
 * direction. The Mode setter accepts only CBC or ECB.
 */
using System.Security.Cryptography;

public sealed class AesEcbAlgorithm : SymmetricAlgorithm
{
    public AesEcbAlgorithm()
    {
        this.LegalKeySizesValue = new KeySizes[]
        {
            new KeySizes(128, 256, 64)
        };
        this.LegalBlockSizesValue = new KeySizes[]
        {
            new KeySizes(128, 128, 0)
        };
        this.BlockSize = 128;
        this.KeySize = 128;
        this.Padding = PaddingMode.Zeros;
        this.Mode = CipherMode.ECB;
    }

    /// <summary>
    /// In ECB the iv argument is ignored, so IVValue keeps whatever value it already had.
    /// </summary>
    public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
    {
        // The base Key setter checks the length against LegalKeySizes and sets KeySize from it, so
        // the KeySize passed below matches this key.
        this.Key = key;
        if (this.Mode == CipherMode.CBC)
        {
            this.IV = iv;
        }
        return new AesCipherTransform(this.KeySize, ref this.KeyValue, ref this.IVValue, this.ModeValue, acf.CipherDirection.Encrypt);
    }

    public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
    {
        this.Key = key;
        if (this.Mode == CipherMode.CBC)
        {
            this.IV = iv;
        }
        return new AesCipherTransform(this.KeySize, ref this.KeyValue, ref this.IVValue, this.ModeValue, acf.CipherDirection.Decrypt);
    }

    public override void GenerateIV()
    {
        // The IV is always 16 bytes, one block; the random bytes go into IVValue, the field the
        // setter has just stored.
        this.IV = new byte[16];
        RandomNumberGenerator.Create().GetBytes(this.IVValue);
    }

    public override void GenerateKey()
    {
        // The key length follows KeySize: 128 gives 16 bytes and 256 gives 32.
        this.Key = new byte[this.KeySize / 8];
        RandomNumberGenerator.Create().GetBytes(this.KeyValue);
    }

    public override CipherMode Mode
    {
        set
        {
            // Any other mode, such as CFB, throws; only the setter is overridden, so reads use the
            // base getter.
            if (value != CipherMode.CBC && value != CipherMode.ECB)
            {
                throw new CryptographicException("Cannot set the operation mode.");
            }
            this.ModeValue = value;
        }
    }
}
