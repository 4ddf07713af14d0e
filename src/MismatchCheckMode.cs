/// <summary>
/// Whether a form checks its lines for mismatches before it closes. Enabled is 0, the value that
/// the pieces comparing AppSettings.MismatchCheck with 0 test for.
/// </summary>
internal enum MismatchCheckMode
{
    Enabled = 0,
    Disabled = 1
}
