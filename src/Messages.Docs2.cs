using DevExpress.XtraEditors;

/// <summary>The mark button of the order lists (document forms, part 2).</summary>
internal static partial class Messages
{
    /// <summary>
    /// Readies a list's mark button for its menu (mark or unmark the selected rows): it shows, and
    /// it can be pressed only once the menu is attached to it.
    /// </summary>
    public static void ApplyMarkMenu(DropDownButton button)
    {
        button.Visible = true;
        button.Enabled = button.DropDownControl != null;
    }
}
