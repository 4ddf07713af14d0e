/// <summary>
/// Two plain state holders with no validation or side effects: each setter stores its value as
/// given and each getter returns it. EditContext keeps a target, a label and an enabled flag, and
/// reports its kind through an override from ValueBase. LayoutMetrics keeps a position as signed
/// offsets, so it can lie left of or above its origin, and a size and margins as unsigned values,
/// which can never be negative.
/// </summary>
sealed class EditContext : ValueBase
{
    aht target;
    string label;
    bool enabled;

    public EditContext()
    {
    }
    public aht GetTarget()
    {
        return target;
    }
    public void SetTarget(aht value)
    {
        target = value;
    }
    public string GetLabel()
    {
        return label;
    }
    public void SetLabel(string value)
    {
        label = value;
    }
    public bool IsEnabled()
    {
        return enabled;
    }
    public void SetEnabled(bool value)
    {
        enabled = value;
    }
    /// <summary>
    /// Fixed code 1 for every instance, whatever its target, label or flag.
    /// </summary>
    public override byte GetKindCode()
    {
        return 1;
    }
}
sealed class LayoutMetrics
{
    /// <summary>
    /// Signed, so a value such as -10 places the item before its origin.
    /// </summary>
    int offsetX;
    int offsetY;
    /// <summary>
    /// Unsigned: a caller holding a negative int must convert it before calling SetWidth.
    /// </summary>
    uint width;
    uint height;
    uint marginLeft;
    uint marginTop;

    public LayoutMetrics()
    {
    }
    public int GetOffsetX()
    {
        return offsetX;
    }
    public void SetOffsetX(int value)
    {
        offsetX = value;
    }
    public int GetOffsetY()
    {
        return offsetY;
    }
    public void SetOffsetY(int value)
    {
        offsetY = value;
    }
    public uint GetWidth()
    {
        return width;
    }
    public void SetWidth(uint value)
    {
        width = value;
    }
    public uint GetHeight()
    {
        return height;
    }
    public void SetHeight(uint value)
    {
        height = value;
    }
    public uint GetMarginLeft()
    {
        return marginLeft;
    }
    public void SetMarginLeft(uint value)
    {
        marginLeft = value;
    }
    public uint GetMarginTop()
    {
        return marginTop;
    }
    public void SetMarginTop(uint value)
    {
        marginTop = value;
    }
}
