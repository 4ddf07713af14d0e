/// <summary>The settings screen's constructor, and the option reader under the name LoadSettings calls.</summary>
partial class LookupSettingsForm
{
    /// <summary>The settings screen with every selector holding its stored option.</summary>
    public LookupSettingsForm()
    {
        this.InitializeComponent();
        this.LoadSettings();
    }

    /// <summary>The stored option <paramref name="key"/> (DefaultOptions' app_option); empty when it is not set.</summary>
    private static string aexs(string key) => DefaultOptions.aeym(key);
}
