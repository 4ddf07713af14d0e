/// <summary>The end of the tracking under the name the sale voucher calls it by, when it closes.</summary>
internal sealed partial class SessionTracker
{
    public void EndSession() { this.Release(); }
}
