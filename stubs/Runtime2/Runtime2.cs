// Stand-in for the protection runtime "Runtime2", whose routine bodies are not part of the source.
// It runs none of them: every call throws NotSupportedException naming the routine it was asked for,
// so the protected licence and registration checks that go through it refuse.
using System;
using System.IO;

public sealed class Runtime2
{
    static readonly Runtime2 instance = new Runtime2();
    static readonly DispatchTable table = new DispatchTable();

    Runtime2()
    {
    }

    public static Runtime2 GetInstance()
    {
        return instance;
    }

    public static Runtime2 GetInterpreter()
    {
        return instance;
    }

    /// <summary>The module whose hidden routines are asked for; the stand-in has none.</summary>
    public static Stream GetModule()
    {
        return Stream.Null;
    }

    public static DispatchTable emu()
    {
        return table;
    }

    public static Stream ems()
    {
        return Stream.Null;
    }

    public object Invoke(Stream module, string routine, object[] args)
    {
        throw Refuse(routine);
    }

    public void InvokeVoid(Stream module, string routine, object[] args)
    {
        throw Refuse(routine);
    }

    public void Execute(Stream module, string routine, object[] args)
    {
        throw Refuse(routine);
    }

    internal static NotSupportedException Refuse(string routine)
    {
        return new NotSupportedException("Runtime2 stand-in: protected routine '" + routine + "' is not available.");
    }
}

/// <summary>The routine table of the protection runtime; the stand-in runs no routine.</summary>
public sealed class DispatchTable
{
    internal DispatchTable()
    {
    }

    public object apew(Stream module, string routine, object[] args)
    {
        throw Runtime2.Refuse(routine);
    }

    public void kes(Stream module, string routine, object[] args)
    {
        throw Runtime2.Refuse(routine);
    }
}
