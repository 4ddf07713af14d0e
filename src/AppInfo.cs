using System.Windows.Forms;

/// <summary>
/// The program's identity as the forms show and record it: the product name, which captions the
/// message boxes and names the program in the audit records (next to Application.ProductVersion).
/// The pieces read it under many names; all are one-line aliases of <see cref="ProductName"/>.
/// </summary>
internal static class AppInfo
{
    /// <summary>The product's name, from the program's assembly.</summary>
    public static string ProductName => Application.ProductName;

    // The caption of the message boxes.
    public static string Title => ProductName;
    public static string Caption => ProductName;
    public static string MessageTitle => ProductName;
    public static string gsWarningText => ProductName;
    public static string ModuleName => ProductName;
    public static string AppName => ProductName;
    public static string ProgramName => ProductName;
    public static string ModuleCode => ProductName;
    public static string ProductCode => ProductName;
    public static string ComputerName => ProductName;
    public static string gsUserID => ProductName;

    /// <summary>The costing mode under the name one piece compares the costing method with.</summary>
    public static class idu
    {
        public const AppSettings.CalculationMode ie = AppSettings.CalculationMode.Standard;
    }
}
