/// <summary>
/// The target an EditContext points at. No member of it is used by the code that holds one.
/// </summary>
internal sealed class aht
{
}
