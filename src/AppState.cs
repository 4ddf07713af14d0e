/// <summary>
/// The program's run-time state that a RegistryProfile keeps beside it. RegistryProfile's own work
/// runs in the protection runtime, so nothing of this state is read here.
/// </summary>
internal sealed partial class AppState
{
}
