/// <summary>The handler-host form's name for giving a drawn document number back (HandlerHostForm).</summary>
internal sealed partial class CodeTracker
{
    public void ReleaseNumber(string value) { this.WriteValue(value); }
}
