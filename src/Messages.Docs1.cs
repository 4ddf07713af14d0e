using DevExpress.XtraEditors;

/// <summary>The list windows' mark button hint.</summary>
internal static partial class Messages
{
    /// <summary>The hint of the button that marks or unmarks the picked documents.</summary>
    public const string MarkHint = nameof(MarkHint);

    /// <summary>The mark button shows the mark hint as its tip.</summary>
    public static void SetMarkHint(DropDownButton button)
    {
        button.ToolTip = MarkHint;
    }

    public static void vbe(DropDownButton button) { SetMarkHint(button); }
}
