using System;
using System.IO;
using System.Reflection;
using Xunit;

public class RunTests
{
    [Fact]
    public void RunWithAnUnknownActionCodeExitsMinusOneWithTheDefaultMessage()
    {
        Program.LoadSettings();
        AppSettings.Load();
        MethodInfo runAction = typeof(Program).GetMethod("RunAction", BindingFlags.NonPublic | BindingFlags.Static);
        // The second parameter is written back by reflection into this array, so the exit code is
        // read from arguments[1] after the call.
        object[] arguments = { new[] { "run", "1", "no-such-action" }, -1 };
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            runAction.Invoke(null, arguments);
        }
        finally
        {
            // Restored even when the call throws, so later tests write to the real console.
            Console.SetOut(console);
        }
        Assert.Equal(-1, (int)arguments[1]);
        Assert.Equal("-1 " + StringResolver.sen(-1292075170), output.ToString().Trim());
    }
}
