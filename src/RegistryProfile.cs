/*
 * Holds settings state and forwards each operation to Runtime2's dispatch table, passing a stream
 * from Runtime2.ems(), a string key and an argument array whose first slot is this instance. Calls
 * through kes return nothing, while calls through apew return an object that each wrapper casts to
 * int, bool or string, so a result of another type throws InvalidCastException. The registration
 * object is rooted at HKEY_CLASSES_ROOT, set once in the constructor.
 */
using System.Data;
using System.IO;
using Microsoft.Win32;

internal sealed class RegistryProfile
{
    private AppState appState;
    private ResourceResolver resolver;
    private DataTable dataTable;
    private ProductRegistration registration;
    private byte[] buffer1;
    private byte[] buffer2;
    private byte[] buffer3;
    private byte[] buffer4;
    private ulong counter;
    private string text1 = string.Empty;
    private string text2 = string.Empty;
    private string text3 = string.Empty;
    private string text4 = string.Empty;
    private string text5 = string.Empty;
    private string text6 = string.Empty;
    /// <summary>
    /// begin runs before appState, resolver and registration are assigned, so any code it reaches
    /// sees those fields as null; the text fields are already empty strings because field
    /// initializers run before the constructor body.
    /// </summary>
    public RegistryProfile()
        : base()
    {
        this.begin();
        appState = new AppState();
        resolver = new ResourceResolver();
        registration = new ProductRegistration();
        registration.SetRootKey(Registry.ClassesRoot);
    }
    /// <summary>
    /// These static strings are shared by every instance and start empty.
    /// </summary>
    public static string HostName = string.Empty;
    public static string UserName = string.Empty;
    public static string PathPrefix = string.Empty;
    public static string ValueName = string.Empty;
    public static string KeyPath = string.Empty;
    public static string SubKey = string.Empty;


    private void begin()
    {
        Runtime2.emu().kes(Runtime2.ems(), "c+q<:_ns50", new object[] { this });
    }


    public void Refresh()
    {
        Runtime2.emu().kes(Runtime2.ems(), "\"2Mmo_ns52", new object[] { this });
    }



    private void insertSettings(string PropertyName, string newSetting, string Description, string DataType)
    {
        Runtime2.emu().kes(Runtime2.ems(), "NPNNO_ns53", new object[] { this, PropertyName, newSetting, Description, DataType });
    }



    /// <summary>
    /// Slots 1 to 3 of the argument array carry the out values back. Reading them in finally means
    /// the out parameters are assigned even when the call throws, and a slot left unset yields
    /// null.
    /// </summary>
    private void insertSettings(out string PropertyName, out string Description, out string DataType)
    {
        object[] args = new object[4];
        args[0] = this;
        DispatchTable table = Runtime2.emu();
        Stream stream = Runtime2.ems();
        try
        {
            table.kes(stream, "", args);
        }
        finally
        {
            PropertyName = (string)args[1];
            Description = (string)args[2];
            DataType = (string)args[3];
        }
    }



    /// <summary>
    /// GetStatus and Size pass only this instance; Query, Check and Measure append their string
    /// arguments after it in parameter order.
    /// </summary>
    public int GetStatus()
    {
        return (int)Runtime2.emu().apew(Runtime2.ems(), "kJ5'T_ns58", new object[] { this });
    }


    public int Query(string first, string second, string third)
    {
        return (int)Runtime2.emu().apew(Runtime2.ems(), "m(gTY_ns5<", new object[] { this, first, second, third });
    }


    public int Check(string first, string second)
    {
        return (int)Runtime2.emu().apew(Runtime2.ems(), "]YMM)_ns5=", new object[] { this, first, second });
    }

    private bool updateSettings(string PropertyName, string Value, string Description)
    {
        return (bool)Runtime2.emu().apew(Runtime2.ems(), "EkoZ4_ns5C", new object[] { this, PropertyName, Value, Description });
    }

    private string getSetting(string PropertyName)
    {
        return (string)Runtime2.emu().apew(Runtime2.ems(), "$c'a\"_ns5E", new object[] { this, PropertyName });
    }

    public int Measure(string value)
    {
        return (int)Runtime2.emu().apew(Runtime2.ems(), "J&'%A_ns5O", new object[] { this, value });
    }

    public int Size()
    {
        return (int)Runtime2.emu().apew(Runtime2.ems(), "HbdV=_ns58", new object[] { this });
    }
}
