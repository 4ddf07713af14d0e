/// <summary>The item forms' names for DefaultOptions' members.</summary>
internal sealed partial class DefaultOptions
{
    /// <summary>The account that a warehouse's movements post to (its default account option, aeyp).</summary>
    public string GetGroupCode(string warehouse) => this.aeyp(warehouse);

    /// <summary>An account's name, as the lookups' captions show it (aqeg).</summary>
    public string Format(string account) => this.aqeg(account);
    public string Resolve(string account) => this.aqeg(account);
    public string GetNameById(string account) => this.aqeg(account);
    public string GetDescription(string account) => this.aqeg(account);
}
