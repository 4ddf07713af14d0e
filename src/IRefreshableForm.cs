/// <summary>An open list window that EntryEditForm2 asks to read its rows again after a save.</summary>
internal interface IRefreshableForm
{
    /// <summary>Reads the list's rows again.</summary>
    void apqd();
}
