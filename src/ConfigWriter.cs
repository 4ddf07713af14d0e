using System;
using System.Collections.Generic;
using System.Configuration;

/// <summary>
/// Writes values into the program's own config file (App.exe.config), so that later runs start
/// with them: each value goes into appSettings under "section/key" of the section set before it.
/// Nothing reaches the file before Save.
/// </summary>
internal sealed class ConfigWriter
{
    private readonly List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
    private string section = string.Empty;

    /// <summary>Sets the section that the following values belong to.</summary>
    public void SetSection(string section)
    {
        this.section = section ?? string.Empty;
    }

    /// <summary>
    /// Queues a value; <paramref name="kind"/> is the caller's code for the value's type (3 for
    /// text), and the config file keeps every value as text.
    /// </summary>
    public void SetValue(string key, string value, int kind)
    {
        this.values.Add(new KeyValuePair<string, string>(this.section + "/" + key, value ?? string.Empty));
    }

    /// <summary>Writes the queued values; 0 on success, 1 with the reason in message.</summary>
    public int Save(out string message)
    {
        message = string.Empty;
        try
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            KeyValueConfigurationCollection settings = config.AppSettings.Settings;
            foreach (KeyValuePair<string, string> value in this.values)
            {
                settings.Remove(value.Key);
                settings.Add(value.Key, value.Value);
            }
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
            this.values.Clear();
            return 0;
        }
        catch (Exception ex)
        {
            message = ex.Message;
            return 1;
        }
    }
}
