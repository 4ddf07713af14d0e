using DevExpress.XtraEditors;

/// <summary>
/// An open list window that the payment entry (ItemEntryForm3) finds by name after a save and
/// tells to reload its rows; the window that derives from it says how.
/// </summary>
public abstract class OpenFormBase : XtraForm
{
    /// <summary>Reads the window's rows again.</summary>
    public abstract void RefreshData();
}
