/*
 * Encrypts text to Base64 and back with RijndaelManaged, using a fixed key and IV under its
 * default CBC mode and PKCS7 padding. Both directions return an empty string for empty input, and
 * both swallow every exception, returning empty.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

internal sealed class StringCipher
{
    /// <summary>
    /// Sixteen ASCII bytes give a 128-bit key; the IV also needs 16 bytes to match the default
    /// 128-bit block.
    /// </summary>
    private readonly byte[] key = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER!");
    private readonly byte[] iv = Encoding.ASCII.GetBytes("IV_PLACEHOLDER!!");

    public StringCipher()
    {
    }

    private byte[] GetKey()
    {
        return key;
    }

    private byte[] GetIv()
    {
        return iv;
    }

    public string Encrypt(string text)
    {
        string result = string.Empty;
        try
        {
            var rijndael = new RijndaelManaged();
            if (text != string.Empty)
            {
                var memory = new MemoryStream();
                var crypto = new CryptoStream(memory, rijndael.CreateEncryptor(GetKey(), GetIv()),
                    CryptoStreamMode.Write);
                var writer = new StreamWriter(crypto);
                writer.Write(text);
                writer.Flush();
                // Writes the padded final block. For "abc", 3 UTF-8 bytes pad to 16, which encode
                // to 24 Base64 characters.
                crypto.FlushFinalBlock();
                memory.Flush();
                // GetBuffer can be longer than the data, so only memory.Length bytes are encoded.
                result = Convert.ToBase64String(memory.GetBuffer(), 0, (int) memory.Length);
            }
            else
            {
                result = string.Empty;
            }
        }
        catch (Exception)
        {
        }
        return result;
    }

    public string Decrypt(string text)
    {
        string result = string.Empty;
        try
        {
            var rijndael = new RijndaelManaged();
            if (text != string.Empty)
            {
                // Invalid Base64, bad padding or a null text throw and are caught, which yields an
                // empty string.
                result =
                    new StreamReader(new CryptoStream(
                        new MemoryStream(Convert.FromBase64String(text.Trim())) {Position = 0L},
                        rijndael.CreateDecryptor(GetKey(), GetIv()), CryptoStreamMode.Read)).ReadToEnd();
            }
            else
            {
                result = string.Empty;
            }
        }
        catch (Exception)
        {
        }
        return result;
    }
}
