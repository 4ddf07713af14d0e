/// <summary>
/// Names shared by the cipher classes.
/// </summary>
internal static class acf
{
    /// <summary>Which way an AesCipherTransform runs.</summary>
    public enum CipherDirection
    {
        Encrypt,
        Decrypt
    }
}
