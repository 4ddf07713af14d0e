/*
 * Immutable holder of a flag and two BigKey values. The constructor rejects null keys, so both
 * getters never return null.
 */
using System;

internal sealed class KeyPairContext
{
    private readonly bool enabled;
    private readonly BigKey primary;
    private readonly BigKey secondary;

    public KeyPairContext(bool enabled, BigKey primary, BigKey secondary)
    {
        if (primary == null)
        {
            // The exceptions name the parameters "r" and "g", not the constructor's own parameter
            // names.
            throw new ArgumentNullException("r");
        }
        if (secondary == null)
        {
            throw new ArgumentNullException("g");
        }
        this.enabled = enabled;
        this.primary = primary;
        this.secondary = secondary;
    }

    public bool IsEnabled()
    {
        return this.enabled;
    }

    public BigKey GetPrimary()
    {
        return this.primary;
    }

    public BigKey GetSecondary()
    {
        return this.secondary;
    }
}
