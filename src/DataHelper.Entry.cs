using System.Data;

/// <summary>The entry forms' check before a cashier's shift is closed (EntryForm4).</summary>
internal sealed partial class DataHelper
{
    /// <summary>
    /// Whether the signed-in user still holds documents open at this computer (document_lock):
    /// the shift is not closed, nor its slip printed, while one is; false when the holds cannot be read.
    /// </summary>
    public static bool HasOpenDocuments()
    {
        DataRow row = DataAccess.FirstRow(AppContext.CurrentUser, "SELECT count(*) AS held FROM document_lock WHERE user_id = @user AND station = @station",
            "user", AccessChecker.AccessLevel2 ?? string.Empty, "station", GetMachineName());
        return row != null && ToDecimal(row["held"]) > 0m;
    }
}
