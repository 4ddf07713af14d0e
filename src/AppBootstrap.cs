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
    /// <summary>
    /// Name of the symmetric algorithm that DataCipher uses when none is given (set by Load).
    /// </summary>
    public static string DefaultCipher = string.Empty;
    /// <summary>
    /// Chaining mode that the first-run wizard sets on the cipher it uses for user passwords.
    /// </summary>
    public static System.Security.Cryptography.CipherMode CipherMode = System.Security.Cryptography.CipherMode.CBC;
    /// <summary>
    /// Loads the start-up values that the first-run wizard reads before it builds a cipher. Safe to
    /// call more than once; the protected start-up handler is not run from here.
    /// </summary>
    public static void Load() {
        if (DefaultCipher.Length == 0) {
            DefaultCipher = "Rijndael";
        }
    }
}
