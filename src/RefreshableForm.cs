using DevExpress.XtraEditors;

/// <summary>
/// An open window that InvoiceForm finds by name after its lists change and tells to reload;
/// the window that derives from it says how.
/// </summary>
public abstract class RefreshableForm : XtraForm
{
    /// <summary>Reloads the window.</summary>
    public abstract void aket();
}
