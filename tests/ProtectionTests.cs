using System;
using Xunit;

public class ProtectionTests
{
    [Fact]
    public void ProductRegistrationCheckRefusesThroughTheProtectionRuntime()
    {
        var registration = new ProductRegistration();
        // The check must throw through the protection runtime, and that refusal must still leave
        // the product unregistered.
        Assert.Throws<NotSupportedException>(() => registration.CheckActivation());
        Assert.False(registration.GetIsRegistered());
    }
}
