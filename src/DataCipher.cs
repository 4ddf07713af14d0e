using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// A symmetric cipher over text under a shared key: the first-run wizard decrypts the blocks of the
/// sign-in service's package with it and encrypts user passwords. The key bytes and the IV are
/// derived from the key text (SHA-256 and MD5), so the same key text always gives the same cipher;
/// cipher text is carried as Base64.
/// </summary>
internal sealed class DataCipher
{
    private readonly SymmetricAlgorithm algorithm;
    private string key = string.Empty;

    /// <summary>A cipher on AppBootstrap's default algorithm.</summary>
    public DataCipher()
        : this(AppBootstrap.DefaultCipher)
    {
    }

    /// <summary>A cipher on the named algorithm (an empty name takes AppBootstrap's default).</summary>
    public DataCipher(string algorithmName)
    {
        if (string.IsNullOrEmpty(algorithmName))
        {
            AppBootstrap.Load();
            algorithmName = AppBootstrap.DefaultCipher;
        }
        this.algorithm = SymmetricAlgorithm.Create(algorithmName);
        if (this.algorithm == null)
        {
            throw new CryptographicException("Unknown cipher " + algorithmName);
        }
    }

    /// <summary>Sets the key size in bits.</summary>
    public void Configure(int keySize)
    {
        this.algorithm.KeySize = keySize;
    }

    /// <summary>Sets the chaining mode.</summary>
    public void Configure(CipherMode mode)
    {
        this.algorithm.Mode = mode;
    }

    public void SetKey(string key)
    {
        this.key = key ?? string.Empty;
    }

    /// <summary>
    /// Decrypts Base64 cipher text to text (<paramref name="decrypt"/> true) or encrypts text to
    /// Base64 (false). Text that is not valid cipher text throws a FormatException or
    /// CryptographicException.
    /// </summary>
    public string Transform(string text, bool decrypt)
    {
        if (decrypt)
        {
            return Encoding.UTF8.GetString(Run(Convert.FromBase64String(text), true));
        }
        return Convert.ToBase64String(Run(Encoding.UTF8.GetBytes(text), false));
    }

    /// <summary>Decrypts or encrypts a whole file into another.</summary>
    public void TransformFile(string source, string target, bool decrypt)
    {
        File.WriteAllBytes(target, Run(File.ReadAllBytes(source), decrypt));
    }

    private byte[] Run(byte[] data, bool decrypt)
    {
        byte[] keyText = Encoding.UTF8.GetBytes(this.key);
        byte[] keyBytes = new byte[this.algorithm.KeySize / 8];
        byte[] iv = new byte[this.algorithm.BlockSize / 8];
        using (SHA256 sha = SHA256.Create())
        {
            Array.Copy(sha.ComputeHash(keyText), keyBytes, Math.Min(keyBytes.Length, 32));
        }
        using (MD5 md5 = MD5.Create())
        {
            Array.Copy(md5.ComputeHash(keyText), iv, Math.Min(iv.Length, 16));
        }
        using (ICryptoTransform transform = decrypt ? this.algorithm.CreateDecryptor(keyBytes, iv) : this.algorithm.CreateEncryptor(keyBytes, iv))
        {
            return transform.TransformFinalBlock(data, 0, data.Length);
        }
    }
}
