/*
 * Keeps a registration flag, a registry key name and a root registry key on each instance, and
 * exposes them through paired get and set methods. Every registry, activation, usage and trial
 * query is forwarded to Runtime2.GetInstance().Invoke with Runtime2.GetModule(), a string
 * identifier and an argument array whose first element is this instance, so those calls receive
 * the object whose fields were set here. Results come back as object and are cast to bool, int or
 * string.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

public sealed class ProductRegistration
{
    #region Properties
    bool _isRegistered = false;
    /// <summary>
    /// The name is the resolved prefix followed by Application.ProductName in upper case, built
    /// once when the instance is created.
    /// </summary>
    string _registryKeyName = string.Concat(StringResolver.Resolve(-1292130819), Application.ProductName.ToUpper());
    /// <summary>
    /// Defaults to HKEY_LOCAL_MACHINE until SetRootKey replaces it.
    /// </summary>
    RegistryKey _rootKey = Registry.LocalMachine;
    #endregion

    #region Constructors

    public ProductRegistration()
    {

    }

    public bool GetIsRegistered()
    {
        return _isRegistered;
    }

    public void SetIsRegistered(bool value)
    {
        _isRegistered = value;
    }

    public string GetRegistryKeyName()
    {
        return _registryKeyName;
    }

    public void SetRegistryKeyName(string value)
    {
        _registryKeyName = value;
    }

    public RegistryKey GetRootKey()
    {
        return _rootKey;
    }

    public void SetRootKey(RegistryKey value)
    {
        _rootKey = value;
    }

    public string ReadKeyText(string value)
    {
        // A null result passes through as null, but any non-string object makes the cast throw
        // InvalidCastException.
        return (string)Runtime2.GetInstance().Invoke(Runtime2.GetModule(), "%`--&_ns6C", new object[] { this, value });
    }

    public bool TrySetValue(string value, object data)
    {
        // Unboxing to bool throws if Invoke returns null or a non-bool object.
        return (bool)Runtime2.GetInstance().Invoke(Runtime2.GetModule(), "3l/eR_ns6D", new object[] { this, value, data });
    }

    public bool HasValue(string value)
    {
        return (bool)Runtime2.GetInstance().Invoke(Runtime2.GetModule(), "1r7/L_ns6E", new object[] { this, value });
    }

    #endregion

    #region Methods

    public bool CheckActivation()
    {
        return (bool)Runtime2.GetInstance().Invoke(Runtime2.GetModule(), "$c0g#_ns6B", new object[] { this });
    }

    public int GetUsageCount()
    {
        return (int)Runtime2.GetInstance().Invoke(Runtime2.GetModule(), "a2,a5_ns6G", new object[] { this });
    }

    public int GetTrialDays()
    {
        return (int)Runtime2.GetInstance().Invoke(Runtime2.GetModule(), "35NSP_ns6G", new object[] { this });
    }

    private void DataException(Exception exception, string sql)
    {
        // Calls Execute instead of Invoke, so no result is read back.
        Runtime2.GetInstance().Execute(Runtime2.GetModule(), "", new object[] { this, exception, sql });
    }

    #endregion
}

public sealed class ProductRegistrationException : System.ApplicationException
{
    public ProductRegistrationException(string message) : base(message) { }

}
