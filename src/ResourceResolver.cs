/*
 * Every method forwards to Runtime2.emu(), passing Runtime2.ems(), a string identifier and an
 * argument array. Methods with results use apew and cast its object result to the declared type,
 * while Initialize and ApplyBytes use kes and return nothing. Instance methods put this first in
 * the array, followed by their single parameter, so the handler receives the instance;
 * LoadStaticBlob passes only the key. The constructor calls Initialize, so that call runs before
 * any other method on a new instance.
 */
using System.Runtime.InteropServices;

internal sealed class ResourceResolver
{
    private byte[] keyBytes;

    private byte[,] blockTable;

    private byte[] workBytes;

    public ResourceResolver()
    {
        this.Initialize();
    }

    public void Initialize()
    {
        Runtime2.emu().kes(Runtime2.ems(), "", new object[]
        {
            this
        });
    }

    private int[] MixWordsA(int[] words)
    {
        // The cast to int[] throws InvalidCastException if the handler returns another type; a
        // null result passes through unchanged.
        return (int[])Runtime2.emu().apew(Runtime2.ems(), ".Da!A\u001fns7.", new object[]
        {
            this,
            words
        });
    }

    private int[] MixWordsB(int[] words)
    {
        return (int[])Runtime2.emu().apew(Runtime2.ems(), "[_]r$\u001fns7/", new object[]
        {
            this,
            words
        });
    }

    private int[] MixWordsC(int[] words)
    {
        return (int[])Runtime2.emu().apew(Runtime2.ems(), "f>5GE\u001fns70", new object[]
        {
            this,
            words
        });
    }

    public object[] LoadObjectArray(byte[] data)
    {
        return (object[])Runtime2.emu().apew(Runtime2.ems(), ".)Em@\u001fns70", new object[]
        {
            this,
            data
        });
    }

    public void ApplyBytes(byte[] data)
    {
        Runtime2.emu().kes(Runtime2.ems(), "", new object[]
        {
            this,
            data
        });
    }

    private byte[] ExpandByte(byte value)
    {
        // The byte is boxed when it is placed in the object array.
        return (byte[])Runtime2.emu().apew(Runtime2.ems(), "NPWTP\u001fns76", new object[]
        {
            this,
            value
        });
    }

    private string FormatIndexA(int value)
    {
        return (string)Runtime2.emu().apew(Runtime2.ems(), "^;7e,\u001fns78", new object[]
        {
            this,
            value
        });
    }

    private string FormatIndexB(int value)
    {
        return (string)Runtime2.emu().apew(Runtime2.ems(), "qS:(g\u001fns7\\", new object[]
        {
            this,
            value
        });
    }

    private string FormatIndexC(int value)
    {
        return (string)Runtime2.emu().apew(Runtime2.ems(), "&&?0&\u001fns7]", new object[]
        {
            this,
            value
        });
    }

    private int ParseKeyA(string key)
    {
        // Unboxing to int throws if the handler returns null or a value that is not an int.
        return (int)Runtime2.emu().apew(Runtime2.ems(), "f\"f8C\u001fns7a", new object[]
        {
            this,
            key
        });
    }

    private int ParseKeyB(string key)
    {
        return (int)Runtime2.emu().apew(Runtime2.ems(), "gVCeH\u001fns6@", new object[]
        {
            this,
            key
        });
    }

    public byte[] GetBytesByKey(string key)
    {
        // Reference-type casts like this one let a null result through to the caller, so callers
        // must handle null.
        return (byte[])Runtime2.emu().apew(Runtime2.ems(), "\\%ou$\u001fns6I", new object[]
        {
            this,
            key
        });
    }

    public string GetStringByKey(string key)
    {
        return (string)Runtime2.emu().apew(Runtime2.ems(), "Ktt[G\u001fns6T", new object[]
        {
            this,
            key
        });
    }

    private byte[] ReadEntryBytes(string key)
    {
        return (byte[])Runtime2.emu().apew(Runtime2.ems(), "a2#[4\u001fns6K", new object[]
        {
            this,
            key
        });
    }

    public byte[] LoadResourceByKey(string key)
    {
        return (byte[])Runtime2.emu().apew(Runtime2.ems(), "MSR3L\u001fns6O", new object[]
        {
            this,
            key
        });
    }

    private byte[] DecodeEntry(string key)
    {
        return (byte[])Runtime2.emu().apew(Runtime2.ems(), "*l,b5\u001fns6O", new object[]
        {
            this,
            key
        });
    }

    /// <summary>
    /// Because the method is static, the argument array holds only key and no instance.
    /// </summary>
    public static byte[] LoadStaticBlob(string key)
    {
        return (byte[])Runtime2.emu().apew(Runtime2.ems(), "*5KP3\u001fns6X", new object[]
        {
            key
        });
    }
}
