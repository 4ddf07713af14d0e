using DevExpress.XtraEditors;

/// <summary>
/// A list window that an entry form refreshes after it saves or deletes: the entry form finds
/// the open windows by the list's name and has each read its rows again (<see cref="nzl"/>).
/// </summary>
internal abstract class ChildForm : XtraForm
{
    /// <summary>Reads the list's rows again.</summary>
    public abstract void nzl();
}
