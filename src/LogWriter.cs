using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

/// <summary>
/// The program's settings kept on this computer for this user (printer, folders, hidden columns):
/// named texts in an XML file in the user's application data folder. Open reads the file; values
/// written are kept until Save, which writes them over what the file holds by then.
/// </summary>
internal sealed class LogWriter
{
    private readonly Dictionary<string, string> values = new Dictionary<string, string>();
    private readonly Dictionary<string, string> changes = new Dictionary<string, string>();

    /// <summary>The settings file.</summary>
    internal static string FilePath
    {
        get
        {
            string folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), Application.ProductName);
            return Path.Combine(folder, "settings.xml");
        }
    }

    /// <summary>Reads the settings file; a missing file holds no settings.</summary>
    public void Open()
    {
        this.values.Clear();
        foreach (KeyValuePair<string, string> setting in ReadFile())
        {
            this.values[setting.Key] = setting.Value;
        }
        foreach (KeyValuePair<string, string> change in this.changes)
        {
            this.values[change.Key] = change.Value;
        }
    }
    public void LoadSettings() { this.Open(); }

    /// <summary>
    /// A setting's value, or null when it was never set; a setting with a default
    /// (SettingsDefaults.Printer) gives the default when it was never set or is stored empty.
    /// </summary>
    public string apnn(string name)
    {
        string value;
        bool stored = this.values.TryGetValue(name, out value);
        string fallback;
        if ((!stored || value.Length == 0) && SettingsDefaults.Printer.TryGetValue(name, out fallback))
        {
            return fallback;
        }
        return stored ? value : null;
    }

    /// <summary>Sets a value; Save writes it to the file.</summary>
    public void Write(string name, string value)
    {
        this.values[name] = value ?? string.Empty;
        this.changes[name] = value ?? string.Empty;
    }

    /// <summary>Writes the values set since the last Save into the settings file.</summary>
    public void Save()
    {
        Dictionary<string, string> file = ReadFile();
        foreach (KeyValuePair<string, string> change in this.changes)
        {
            file[change.Key] = change.Value;
        }
        XmlDocument document = new XmlDocument();
        XmlElement root = document.CreateElement("settings");
        document.AppendChild(root);
        foreach (KeyValuePair<string, string> setting in file)
        {
            XmlElement element = document.CreateElement("setting");
            element.SetAttribute("name", setting.Key);
            element.SetAttribute("value", setting.Value);
            root.AppendChild(element);
        }
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        document.Save(FilePath);
        this.changes.Clear();
        this.Open();
    }

    /// <summary>Sets a value and writes it to the settings file at once.</summary>
    public void SaveSetting(string name, string value)
    {
        this.Write(name, value);
        this.Save();
    }

    private static Dictionary<string, string> ReadFile()
    {
        Dictionary<string, string> file = new Dictionary<string, string>();
        if (!File.Exists(FilePath))
        {
            return file;
        }
        XmlDocument document = new XmlDocument();
        document.Load(FilePath);
        foreach (XmlElement element in document.DocumentElement.GetElementsByTagName("setting"))
        {
            file[element.GetAttribute("name")] = element.GetAttribute("value");
        }
        return file;
    }
}
