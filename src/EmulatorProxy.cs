/// <summary>
/// Forwards every call to a runtime handler from Runtime2.emu(), passing Runtime2.ems() and a
/// string key. Instance methods put this as the first element of an object array, follow it with
/// their arguments in declaration order, and cast the returned object to the declared return type;
/// BytesToString, being static, sends only its byte array. The constructor runs Initialize, which
/// calls kes with an empty key and uses no result, so the handler receives each instance before any
/// other call on it.
/// </summary>
internal sealed class EmulatorProxy
{
    private byte[] data;
    private byte[,] matrix;
    private byte[] extra;

    public EmulatorProxy()
    {
        Initialize();
    }

    public void Initialize()
    {
        var args = new object[1];
        args[0] = this;
        Runtime2.emu().kes(Runtime2.ems(), "", args);
    }

    /// <summary>
    /// A handler result that is not a string makes the cast throw InvalidCastException, while null
    /// passes through as null.
    /// </summary>
    public string ResolveString(string text)
    {
        var args = new object[2];
        args[0] = this;
        args[1] = text;
        return (string) Runtime2.emu().apew(Runtime2.ems(), "&&?0&_ns6t", args);
    }

    /// <summary>
    /// Shares its argument shape and return cast with TransformIntsSecond and TransformIntsThird;
    /// only the key string passed to apew differs.
    /// </summary>
    private int[] TransformIntsFirst(int[] values)
    {
        var args = new object[2];
        args[0] = this;
        args[1] = values;
        return (int[]) Runtime2.emu().apew(Runtime2.ems(), "kJ5'T_ns7$", args);
    }

    private int[] TransformIntsSecond(int[] values)
    {
        var args = new object[2];
        args[0] = this;
        args[1] = values;
        return (int[]) Runtime2.emu().apew(Runtime2.ems(), "AAH1&_ns7$", args);
    }

    private int[] TransformIntsThird(int[] values)
    {
        var args = new object[2];
        args[0] = this;
        args[1] = values;
        return (int[]) Runtime2.emu().apew(Runtime2.ems(), "Ktt[G_ns7%", args);
    }

    /// <summary>
    /// The result must be an object array; anything else makes the cast throw InvalidCastException.
    /// </summary>
    public object[] UnpackBytes(byte[] bytes)
    {
        var args = new object[2];
        args[0] = this;
        args[1] = bytes;
        return (object[]) Runtime2.emu().apew(Runtime2.ems(), "k.nsS_ns7&", args);
    }

    private string TransformStringFirst(string text)
    {
        var args = new object[2];
        args[0] = this;
        args[1] = text;
        return (string) Runtime2.emu().apew(Runtime2.ems(), "^qdq-_ns6u", args);
    }

    private string TransformStringSecond(string text)
    {
        var args = new object[2];
        args[0] = this;
        args[1] = text;
        return (string) Runtime2.emu().apew(Runtime2.ems(), "=2;en_ns6u", args);
    }

    private string TransformStringThird(string text)
    {
        var args = new object[2];
        args[0] = this;
        args[1] = text;
        return (string) Runtime2.emu().apew(Runtime2.ems(), "?bjY!_ns7#", args);
    }

    /// <summary>
    /// After this, the slots follow parameter order, text, bytes and count, and the handler
    /// receives them in that order, so reordering these assignments changes what it sees.
    /// </summary>
    private string EncodeString(string text, byte[] bytes, int count)
    {
        var args = new object[4];
        args[0] = this;
        args[1] = text;
        args[2] = bytes;
        args[3] = count;
        return (string) Runtime2.emu().apew(Runtime2.ems(), ":;Fie_ns5T", args);
    }

    private byte[] ApplyTable(byte[] bytes, object[] table)
    {
        var args = new object[3];
        args[0] = this;
        args[1] = bytes;
        args[2] = table;
        return (byte[]) Runtime2.emu().apew(Runtime2.ems(), "\"i/*q_ns5Y", args);
    }

    private byte[] CombineBytes(byte[] first, byte[] second)
    {
        var args = new object[3];
        args[0] = this;
        args[1] = first;
        args[2] = second;
        return (byte[]) Runtime2.emu().apew(Runtime2.ems(), "7_m!]_ns5\\", args);
    }

    /// <summary>
    /// start and length are boxed as ints with no check against bytes.Length on this side, so any
    /// range limits rest with the handler.
    /// </summary>
    private byte[] SliceBytes(byte[] bytes, int start, int length)
    {
        var args = new object[4];
        args[0] = this;
        args[1] = bytes;
        args[2] = start;
        args[3] = length;
        return (byte[]) Runtime2.emu().apew(Runtime2.ems(), "=MVno_ns5]", args);
    }

    private byte[] ShiftBytes(byte[] bytes, int amount)
    {
        var args = new object[3];
        args[0] = this;
        args[1] = bytes;
        args[2] = amount;
        return (byte[]) Runtime2.emu().apew(Runtime2.ems(), "e&0/C_ns4t", args);
    }

    /// <summary>
    /// The three grid transforms take the same grid and amount and differ only in their key string.
    /// </summary>
    private int[,] TransformGridFirst(int[,] grid, int amount)
    {
        var args = new object[3];
        args[0] = this;
        args[1] = grid;
        args[2] = amount;
        return (int[,]) Runtime2.emu().apew(Runtime2.ems(), "0#PZH_ns4t", args);
    }

    private int[,] TransformGridSecond(int[,] grid, int amount)
    {
        var args = new object[3];
        args[0] = this;
        args[1] = grid;
        args[2] = amount;
        return (int[,]) Runtime2.emu().apew(Runtime2.ems(), "5/Y@X_ns4u", args);
    }

    private int[,] TransformGridThird(int[,] grid, int amount)
    {
        var args = new object[3];
        args[0] = this;
        args[1] = grid;
        args[2] = amount;
        return (int[,]) Runtime2.emu().apew(Runtime2.ems(), ")T0P4_ns5#", args);
    }

    /// <summary>
    /// Five slots: this, then grid, table, row and column; row and column are boxed ints with no
    /// range check here.
    /// </summary>
    private int[,] ApplyTableToGrid(int[,] grid, object[] table, int row, int column)
    {
        var args = new object[5];
        args[0] = this;
        args[1] = grid;
        args[2] = table;
        args[3] = row;
        args[4] = column;
        return (int[,]) Runtime2.emu().apew(Runtime2.ems(), "cGRW>_ns5%", args);
    }

    private static string BytesToString(byte[] bytes)
    {
        var args = new object[1];
        args[0] = bytes;
        return (string) Runtime2.emu().apew(Runtime2.ems(), "bJV<;_ns5&", args);
    }
}
