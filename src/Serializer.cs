using System.IO;
using System.Text;
using Newtonsoft.Json;

/// <summary>
/// Turns values into the bytes that get hashed: a value is written as its JSON text in UTF-8.
/// </summary>
internal static class Serializer
{
    /// <summary>The JSON text of the value, in UTF-8.</summary>
    public static byte[] ati(object value)
    {
        return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value));
    }

    /// <summary>
    /// The keyed hash of a value: its JSON text (written with the given settings, or the defaults
    /// when null) in UTF-8, followed by the key as eight big-endian bytes, through the algorithm.
    /// </summary>
    public static byte[] ati(object value, ulong key, KeyedAlgorithm algorithm, JsonSerializerSettings settings)
    {
        using (MemoryStream message = new MemoryStream())
        {
            byte[] text = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, settings));
            message.Write(text, 0, text.Length);
            message.Write(BigEndian(key, 8), 0, 8);
            return algorithm.Transform(message.ToArray());
        }
    }

    /// <summary>The low length bytes of value, most significant first.</summary>
    internal static byte[] BigEndian(ulong value, int length)
    {
        byte[] bytes = new byte[length];
        for (int i = length - 1; i >= 0; i--)
        {
            bytes[i] = (byte)value;
            value >>= 8;
        }
        return bytes;
    }
}
