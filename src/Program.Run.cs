using System;

internal static partial class Program
{
    /// <summary>
    /// `run &lt;number&gt; &lt;actionCode&gt; [variant]`: signs in as the settings' user, runs the
    /// action on the document of that number (the dialog's first argument, which the forms open)
    /// with the number as its token too, prints "code message" and hands back the code; a
    /// refused sign-in prints and hands back the login's code.
    /// </summary>
    static partial void RunAction(string[] args, ref int code)
    {
        if (args.Length < 3)
        {
            Console.WriteLine("usage: App.exe run <number> <actionCode> [variant]");
            return;
        }
        string user = AppSettings.LoginUser;
        string message;
        using (LoginDialog login = new LoginDialog())
        {
            login.ucy(user, AppSettings.LoginPassword);
            code = login.ucy(out message);
        }
        if (code == LoginDialog.SignedIn)
        {
            code = DialogRunner.RunDialog(args[1], args[1], args[2], args.Length > 3 ? args[3] : string.Empty, string.Empty, out message);
        }
        Console.WriteLine(code + " " + message);
    }
}
