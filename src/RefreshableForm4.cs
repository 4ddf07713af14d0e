using DevExpress.XtraEditors;

/// <summary>
/// The list of receiving settlements, which JournalEntryForm3 finds among the open windows by its
/// name and has read its rows again (<see cref="zyn"/>) after a settlement is saved or deleted.
/// </summary>
internal abstract class RefreshableForm4 : XtraForm
{
    /// <summary>Reads the list's rows again.</summary>
    public abstract void zyn();
}
