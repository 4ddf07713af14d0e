/*
 * Static methods encrypt and decrypt bytes or text. Each packs its arguments into an object array,
 * passes it with Runtime2.ems() and a fixed string identifier to Runtime2.emu().apew, and casts
 * the result. The byte methods also take a caller-supplied RijndaelManaged.
 */
using System.Data.Common;
using System.Security.Cryptography;

internal sealed class CryptoHelper
{
    public static byte[] EncryptBytes(byte[] data, RijndaelManaged cipher)
    {
        object[] args = new object[2];
        args[0] = data;
        args[1] = cipher;
        return (byte[])Runtime2.emu().apew(Runtime2.ems(), "^W+72_ns7G", args);
    }
    public static byte[] DecryptBytes(byte[] data, RijndaelManaged cipher)
    {
        object[] args = new object[2];
        args[0] = data;
        args[1] = cipher;
        return (byte[])Runtime2.emu().apew(Runtime2.ems(), "-cX-D_ns7G", args);
    }
    public static string EncryptText(string text)
    {
        object[] args = new object[1];
        args[0] = text;
        return (string)Runtime2.emu().apew(Runtime2.ems(), ":<(8k_ns7H", args);
    }
    public static string DecryptText(string text)
    {
        object[] args = new object[1];
        args[0] = text;
        return (string)Runtime2.emu().apew(Runtime2.ems(), "`Q#m8_ns7I", args);
    }

    private static RijndaelManaged CreateCipher(string key)
    {
        object[] args = new object[1];
        args[0] = key;
        return (RijndaelManaged)Runtime2.emu().apew(Runtime2.ems(), "\\&QD*_ns7J", args);
    }
}
