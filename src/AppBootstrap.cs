/// <summary>
/// Static holder for caption texts and the start-up handler hook. Every caption starts empty and
/// stays empty until some other code assigns it.
/// </summary>
internal sealed class AppBootstrap {
    public AppBootstrap() {
    }
    public static string Caption1 = string.Empty;
    public static string Caption2 = string.Empty;
    public static string Caption3 = string.Empty;
    public static string Caption4 = string.Empty;
    public static string Caption5 = string.Empty;
    public static string Caption6 = string.Empty;
    public static string Caption7 = string.Empty;
    public static string Caption8 = string.Empty;
    public static string Caption9 = string.Empty;
    public static string Caption10 = string.Empty;
    public static string Caption11 = string.Empty;
    /// <summary>
    /// Runs the handler named by the encoded string through Runtime2. The string is passed exactly
    /// as stored.
    /// </summary>
    public static void InitializeHandlers() {
        Runtime2.GetInstance().Execute(Runtime2.GetModule(), "jh\\pS_ns7[", (object[])null);
    }
}
