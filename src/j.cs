/// <summary>
/// DetailsForm's step helper, created with the form; the form reads none of its members yet.
/// </summary>
internal sealed class j
{
}
