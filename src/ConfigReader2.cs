/// <summary>
/// Reads the default texts that the journal and voucher forms start with (references, notes, card
/// and warehouse codes): options by key, from the same store as DefaultOptions.
/// </summary>
internal sealed class ConfigReader2
{
    /// <summary>The option's value; empty when it is not set.</summary>
    public string tgj(string key) => DefaultOptions.aeym(key);
}
