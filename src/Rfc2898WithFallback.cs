/*
 * Derives key bytes with the framework's Rfc2898DeriveBytes and falls back to PasswordDeriver,
 * built from the same password, salt and iteration count, when the framework class throws. A
 * static flag records the first failure so later instances go straight to the fallback.
 */
using System;
using System.Security.Cryptography;
using System.Text;

internal sealed class Rfc2898WithFallback : DeriveBytes
{
    /// <summary>
    /// Volatile, so a failure seen on one thread is visible to others; it is only ever set to true.
    /// </summary>
    private static volatile bool standardFailed;

    private DeriveBytes inner;

    private readonly byte[] password;

    private readonly byte[] salt;

    private readonly int iterations;

    public Rfc2898WithFallback(byte[] password, byte[] salt, int iterations)
    {
        this.password = password;
        this.salt = salt;
        this.iterations = iterations;
        if (!Rfc2898WithFallback.standardFailed)
        {
            try
            {
                this.inner = new Rfc2898DeriveBytes(password, salt, iterations);
            }
            catch
            {
                Rfc2898WithFallback.standardFailed = true;
            }
        }
        // Still null here when the flag was already set or the framework constructor threw.
        if (this.inner == null)
        {
            this.inner = new PasswordDeriver(password, salt, iterations);
        }
    }

    public override byte[] GetBytes(int count)
    {
        byte[] array = null;
        if (!(this.inner is PasswordDeriver))
        {
            try
            {
                array = this.inner.GetBytes(count);
            }
            catch
            {
                Rfc2898WithFallback.standardFailed = true;
            }
        }
        // Covers both a thrown exception and a null result. A fallback instance is kept in inner
        // and reused on later calls; a newly created one is built only from the stored password,
        // salt and iterations.
        if (array == null)
        {
            this.inner = this.inner as PasswordDeriver ?? new PasswordDeriver(this.password, this.salt, this.iterations);
            array = this.inner.GetBytes(count);
        }
        return array;
    }

    /// <summary>
    /// Reset is unsupported, so the byte sequence cannot be restarted through this wrapper.
    /// </summary>
    public override void Reset()
    {
        throw new NotSupportedException();
    }
}
