/// <summary>
/// The view-mode codes that the lists and dialogs are opened with and compare: which documents a
/// list shows (purchase or sales side, returns...) and how a line dialog behaves. Each code is the
/// member's own name.
/// </summary>
internal static class ViewModes
{
    public const string Purchase = nameof(Purchase);
    public const string Sales = nameof(Sales);
    public const string Item = nameof(Item);
    public const string Ledger = nameof(Ledger);
    public const string Detail = nameof(Detail);
    public const string View = nameof(View);
    public const string ahdz = nameof(ahdz);
    public const string ahea = nameof(ahea);
    public const string ahei = nameof(ahei);
    public const string ahej = nameof(ahej);
    public const string ahcw = nameof(ahcw);
}
