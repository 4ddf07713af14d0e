using System;
using System.Security.Cryptography;

/// <summary>
/// AES in ECB (or CBC) mode over whole 16-byte blocks, on the framework's AES. The final block of an
/// encryption is filled up with zeros to a whole block (nothing is added to data that already ends
/// on a block); a decryption keeps those zeros, as zero padding cannot tell them from the data.
/// </summary>
internal sealed class AesCipherTransform : ICryptoTransform
{
    private const int BlockBytes = 16;

    private readonly Aes aes;
    private readonly ICryptoTransform inner;
    private readonly bool encrypting;

    public AesCipherTransform(int keySize, ref byte[] key, ref byte[] iv, CipherMode mode, acf.CipherDirection direction)
    {
        if (key == null || key.Length * 8 != keySize)
        {
            throw new CryptographicException("The key is not " + keySize + " bits long.");
        }
        if (mode == CipherMode.CBC && (iv == null || iv.Length != BlockBytes))
        {
            throw new CryptographicException("CBC mode needs a 16-byte IV.");
        }
        this.aes = Aes.Create();
        this.aes.Mode = mode;
        this.aes.Padding = PaddingMode.None;
        this.aes.KeySize = keySize;
        // ECB does not chain, so its IV is only a placeholder the framework asks for.
        byte[] chain = mode == CipherMode.CBC ? iv : new byte[BlockBytes];
        this.encrypting = direction == acf.CipherDirection.Encrypt;
        this.inner = this.encrypting ? this.aes.CreateEncryptor(key, chain) : this.aes.CreateDecryptor(key, chain);
    }

    public int InputBlockSize
    {
        get { return BlockBytes; }
    }

    public int OutputBlockSize
    {
        get { return BlockBytes; }
    }

    public bool CanTransformMultipleBlocks
    {
        get { return true; }
    }

    public bool CanReuseTransform
    {
        get { return true; }
    }

    public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
    {
        if (inputCount % BlockBytes != 0)
        {
            throw new CryptographicException("The data is not a whole number of blocks.");
        }
        return this.inner.TransformBlock(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
    }

    public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
    {
        if (!this.encrypting)
        {
            if (inputCount % BlockBytes != 0)
            {
                throw new CryptographicException("The data to decrypt is not a whole number of blocks.");
            }
            return this.inner.TransformFinalBlock(inputBuffer, inputOffset, inputCount);
        }
        byte[] padded = new byte[(inputCount + BlockBytes - 1) / BlockBytes * BlockBytes];
        Array.Copy(inputBuffer, inputOffset, padded, 0, inputCount);
        return this.inner.TransformFinalBlock(padded, 0, padded.Length);
    }

    public void Dispose()
    {
        this.inner.Dispose();
        this.aes.Dispose();
    }
}
