/// <summary>The item forms' piece of AccessChecker: the reason asked for before a saved movement is changed.</summary>
internal sealed partial class AccessChecker
{
    /// <summary>
    /// Before a saved document is changed: whether the user holds the right on the key, with the
    /// refusal's reason (shown when asked) handed back, as aop.
    /// </summary>
    public bool RequestReason(string key, AccessLevel level, bool showMessage, out string reason) { return this.aop(key, level, showMessage, out reason); }

    /// <summary>Whether the user holds the right on the key, as aop (the sale entry form's name).</summary>
    public bool CheckPermission(string key, AccessLevel level, bool showMessage, out string reason) { return this.aop(key, level, showMessage, out reason); }
}
