/// <summary>A date and time slot, kind code 19.</summary>
internal sealed class DateValue : ScalarValue<System.DateTime>
{
    public DateValue(System.DateTime value)
        : base(19, value)
    {
    }

    public System.DateTime ajts()
    {
        return this.Held();
    }
}
