/// <summary>An open list window that EntryForm2 asks to read its rows again after a save.</summary>
internal interface RefreshableForm2
{
    /// <summary>Reads the list's rows again.</summary>
    void RefreshData();
}
