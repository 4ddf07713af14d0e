using DevExpress.XtraEditors;

/// <summary>
/// The list of journal vouchers, which VoucherEntryForm2 finds among the open windows by its name
/// and has read its rows again (<see cref="syz"/>) after a voucher is saved or deleted.
/// </summary>
internal abstract class RefreshableForm3 : XtraForm
{
    /// <summary>Reads the list's rows again.</summary>
    public abstract void syz();
}
