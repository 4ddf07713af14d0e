using System;

/// <summary>
/// The registration facts that the about box (AboutForm) shows: to whom the installation is
/// registered, its registration key and code (from the first-run wizard), and what the protected
/// registration check says of it.
/// </summary>
internal static class ar
{
    /// <summary>The company the installation is registered to.</summary>
    public static string buk()
    {
        return AppSettings.CompanyCode;
    }

    /// <summary>The installation's registration key.</summary>
    public static string aotv()
    {
        return SharedState.RegistrationKey;
    }

    /// <summary>The installation's registration code.</summary>
    public static string buj()
    {
        return SharedState.RegistrationCode;
    }

    /// <summary>
    /// The registration's state as the protected check gives it: registered, not registered, or
    /// the check's refusal.
    /// </summary>
    public static string bul()
    {
        try
        {
            return new ProductRegistration().CheckActivation() ? "registered" : "not registered";
        }
        catch (NotSupportedException ex)
        {
            return ex.Message;
        }
    }
}
