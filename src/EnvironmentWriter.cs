using System.IO;

/// <summary>
/// Writes the program's bundled database backup out into the working environment (the user's
/// temporary folder) before the restore tool reads it: under a key, the backup is stored encrypted
/// and is written out decrypted; without one it is copied as it is.
/// </summary>
internal sealed class EnvironmentWriter
{
    public enum Mode
    {
        /// <summary>The backup's cipher is AppBootstrap's default one.</summary>
        Default
    }

    /// <summary>A writer for backups stored in the given mode (Default is the only one).</summary>
    public EnvironmentWriter(Mode mode)
    {
    }

    /// <summary>
    /// Writes <paramref name="source"/> to <paramref name="target"/>, decrypted with
    /// <paramref name="key"/> when one is given; an existing target is replaced. A missing source
    /// throws FileNotFoundException.
    /// </summary>
    public void Write(string source, string target, string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            File.Copy(source, target, true);
            return;
        }
        DataCipher cipher = new DataCipher();
        cipher.SetKey(key);
        cipher.TransformFile(source, target, true);
    }
}
