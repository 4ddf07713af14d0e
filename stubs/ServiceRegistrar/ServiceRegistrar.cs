// Stand-in for the online product registration service that the first-run wizard (MainForm2)
// registers a new installation with. No such service can be reached here, and a registration never
// passes without it: Register refuses every request.
using System;

public static class ServiceRegistrar
{
    /// <summary>
    /// Registers the installation's id, key and code with the service; the stand-in cannot reach it
    /// and throws, so the wizard's import reports the failure.
    /// </summary>
    public static void Register(string registrationId, string registrationKey, string registrationCode)
    {
        throw new InvalidOperationException("The registration service cannot be reached from this machine; installation "
            + registrationId + " is not registered.");
    }
}
