/*
 * Verifies and produces keyed hashes of serialized objects. VerifyKeyedHash screens the message
 * with ContainsNull, builds the shared KeyedAlgorithm once through Initiallize, hashes the message
 * with Serializer.ati and compares the bytes with the claim. ComputeKeyedDigest instead
 * concatenates each message's serialized bytes and passes them with a byte key to HmacState. The
 * static key, salt and algorithm are shared by all callers.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using Newtonsoft.Json;

internal static class HashVerifier
{
    private static readonly BigKey Key = BigKey.lkm(65537ul);
    private static readonly byte[] _salt = Salt_Initialize_Vector();

    static KeyedAlgorithm ZD_Hash;
    static bool IsCalled = false;
    static readonly object _padlock = new object();

    /// <summary>
    /// Double-checked lock: the outer test skips the lock once set up, and the inner one stops two
    /// waiting threads from both building ZD_Hash. IsCalled is set only after the constructor
    /// returns, so a throw leaves it false and the next call retries.
    /// </summary>
    private static void Initiallize()
    {
        if (!IsCalled)
        {
            lock (_padlock)
            {
                if (!IsCalled)
                {
                    BigKey saltKey = new BigKey(1, _salt);
                    KeyPairContext keyContext = new KeyPairContext(false, saltKey, Key);

                    ZD_Hash = new KeyedAlgorithm(true, keyContext, false);
                    IsCalled = true;
                }
            }
        }
    }

    private static byte[] Salt_Initialize_Vector()
    {
        // Salt placeholder, 256 bytes long
        return new byte[256];
    }


    /// <summary>
    /// nullCheckOption picks the reaction to a null inside message: 0 returns false, 1 throws
    /// ArgumentNullException, 2 throws NullReferenceException, and any other value throws
    /// ArgumentOutOfRangeException. Screening comes before Initiallize, so a rejected call never
    /// builds the algorithm.
    /// </summary>
    public static bool VerifyKeyedHash(object message, byte[] claim, ulong key, int nullCheckOption)
    {
        if (claim == null) return false;

        if (ContainsNull(message))
        {
            if (nullCheckOption == 1)
            {
                throw new ArgumentNullException("message: NULL ...");
            }
            else if (nullCheckOption == 2)
            {
                throw new NullReferenceException("message: NULL ...");
            }
            else if (nullCheckOption == 0)
            {
                return false;
            }
            else
            {
                throw new ArgumentOutOfRangeException("nullCheckOption: Error ...");
            }
        }

        Initiallize();

        byte[] hash = Serializer.ati(message, key, ZD_Hash, null);

        return IsEqualByteArray(claim, hash);
    }

    private static bool IsEqualByteArray(byte[] x, byte[] y)
    {

        if (x.Length != y.Length)
        {
            return false;
        }

        for (int i = 0; i < x.Length; i++)
        {
            if (x[i] != y[i])
            {
                return false;
            }
        }
        return true;
    }


    public static byte[] ComputeKeyedDigest(object[] messages, byte[] key, ulong k)
    {
        if (messages == null)
        {
            throw new ArgumentNullException("messages: NULL");
        }

        if (key == null)
        {
            throw new ArgumentNullException("key: NULL");
        }

        byte[] hash;
        using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
        {
            foreach (object message in messages)
            {
                byte[] bytes;
                bytes = Serializer.ati(message);
                memoryStream.Write(bytes, 0, bytes.Length);
            }
            hash = memoryStream.ToArray();
        }

        // The cast is unchecked by default, so a k above long.MaxValue turns negative; for
        // example, ulong.MaxValue becomes -1.
        HmacState signatureFormatter = new HmacState(hash, (long)k);
        return signatureFormatter.aboq(key);
    }

    /// <summary>
    /// Strings are answered before the IEnumerable test, so their characters are never walked.
    /// Other collections are searched recursively; for example, {1, {"a", null}} gives true.
    /// </summary>
    internal static bool ContainsNull(object value)
    {
        if (value == null)
        {
            return true;
        }

        string strValue = value as string;
        if (strValue != null)
        {
            return false;
        }

        System.Collections.IEnumerable enumerable = value as System.Collections.IEnumerable;
        if (enumerable != null)
        {
            foreach (object o in enumerable)
            {
                if (ContainsNull(o))
                {
                    return true;
                }
            }
        }

        return false;
    }
}
