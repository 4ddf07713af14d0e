/*
 * Exposes string and byte-array protection routines whose bodies run in an interpreter from
 * Runtime2. Each method selects a routine by a string key, passes its arguments in an object
 * array, and casts the result back to its declared type. The constructor calls Initialize, which
 * hands the new instance to the interpreter. No C# method here assigns keyBytes or keyTable; the
 * interpreted routines receive the instance as their first argument. The private byte, matrix and
 * word helpers are reached through the same dispatch.
 */
using System;

internal sealed class ProtectionHelper
{
    /// <summary>
    /// Per-instance state, reachable by the interpreted routines through the instance passed to
    /// them.
    /// </summary>
    private byte[] keyBytes;
    private byte[,] keyTable;

    public ProtectionHelper()
    {
      this.Initialize();
    }

    /// <summary>
    /// Static, so one generator and one lock object are shared by every instance.
    /// </summary>
    private static readonly System.Random random = new System.Random();
    private static readonly object randomLock = new object();

    /// <summary>
    /// Static, so no instance is passed, only the two integers. The result is unboxed to int, so a
    /// null or non-int return throws.
    /// </summary>
    public static int ComputeChecksum(int first, int second)
    {
      return (int)Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "$H'j$_ns7'", new object[] { first, second });
    }

    /// <summary>
    /// Called from the constructor, so every instance has been through this routine before any
    /// other method is called on it.
    /// </summary>
    public void Initialize()
    {
      Runtime2.GetInterpreter().InvokeVoid(Runtime2.GetModule(), "", new object[] { this });
    }

    /// <summary>
    /// Takes the key as a string; EncryptBytes takes the same arguments with a byte-array key. The
    /// result is cast to string, so a non-string return throws InvalidCastException.
    /// </summary>
    public string Encrypt(string value, string key, int bitCode, bool isSafe)
    {
      return (string)Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "]u.h-_ns7(", new object[] { this, value, key, bitCode, isSafe });
    }

    public string EncryptBytes(string value, byte[] key, int bitCode, bool isSafe)
    {
      return (string)Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "Qc$e\\_ns7)", new object[] { this, value, key, bitCode, isSafe });
    }

    private string DecryptBytes(string value, byte[] key, int bitCode, bool isSafe)
    {
      return (string)Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "-c<pA_ns7)", new object[] { this, value, key, bitCode, isSafe });
    }

    /// <summary>
    /// Decrypt takes a string key like Encrypt; DecryptBytes is the private byte-array counterpart
    /// of EncryptBytes.
    /// </summary>
    public string Decrypt(string value, string key, int bitCode, bool isSafe)
    {
      return (string)Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), ",/_C<_ns7(", new object[] { this, value, key, bitCode, isSafe });
    }

    /// <summary>
    /// Protect and the private Unprotect take the same five arguments as the Bytes variants but
    /// call different routines.
    /// </summary>
    public string Protect(string value, byte[] key, int bitCode, bool isSafe)
    {
      return (string)Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "$H'j$_ns5[", new object[] { this, value, key, bitCode, isSafe });
    }

    private string Unprotect(string value, byte[] key, int bitCode, bool isSafe)
    {
      return (string)Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "R`!+__ns5\\", new object[] { this, value, key, bitCode, isSafe });
    }

    /// <summary>
    /// TransformBytes takes an object array of blocks, the same shape SplitBytes returns.
    /// </summary>
    private byte[] TransformBytes(byte[] data, object[] blocks)
    {
      return (byte[])Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "oY\\Yd_ns5c", new object[] { this, data, blocks });
    }

    private object[] SplitBytes(byte[] data)
    {
      return (object[])Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "28dDO_ns5e", new object[] { this, data });
    }

    private byte[] PadBytes(byte[] data, int bitCode)
    {
      return (byte[])Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "S\\rFb_ns5j", new object[] { this, data, bitCode });
    }

    private byte[] CombineBytes(byte[] data, byte[] other)
    {
      return (byte[])Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "iPWXQ_ns5k", new object[] { this, data, other });
    }

    private byte[] SliceBytes(byte[] data, int offset, int length)
    {
      return (byte[])Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "K>Y[H_ns5l", new object[] { this, data, offset, length });
    }

    /// <summary>
    /// The matrix helpers take a square-bracket int[,] and a count, and return a new int[,] by
    /// cast; CombineMatrix also takes blocks and a round number.
    /// </summary>
    private int[,] TransformMatrix(int[,] matrix, int count)
    {
      return (int[,])Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "5/Y@X_ns5l", new object[] { this, matrix, count });
    }

    private int[,] InverseTransformMatrix(int[,] matrix, int count)
    {
      return (int[,])Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "cGRW>_ns5n", new object[] { this, matrix, count });
    }

    private int[,] MixMatrix(int[,] matrix, int count)
    {
      return (int[,])Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), ".`96D_ns5p", new object[] { this, matrix, count });
    }

    private int[,] CombineMatrix(int[,] matrix, object[] blocks, int round, int count)
    {
      return (int[,])Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "hS[=N_ns5r", new object[] { this, matrix, blocks, round, count });
    }

    private int[] TransformWord(int[] word)
    {
      return (int[])Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "gV_\"K_ns5s", new object[] { this, word });
    }

    private int[] InverseTransformWord(int[] word)
    {
      return (int[])Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "=Mr+r_ns5s", new object[] { this, word });
    }

    private int[] RotateWord(int[] word)
    {
      return (int[])Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "q8:1i_ns5t", new object[] { this, word });
    }

    private string BytesToString(byte[] data)
    {
      return (string)Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "g;CnJ_ns5u", new object[] { this, data });
    }

    private byte[] StringToBytes(string value)
    {
      return (byte[])Runtime2.GetInterpreter().Invoke(Runtime2.GetModule(), "=2W\"q_ns5u", new object[] { this, value });
    }
}
