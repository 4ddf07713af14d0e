using System.Data;
using System.Windows.Forms;

/// <summary>
/// The statement of an invoice's account (its Report command): the journal lines posted for the
/// party, of one document when a number is given, shown in the print preview stand-in. A statement
/// that cannot be read shows the error.
/// </summary>
internal sealed class ReportLauncher
{
    private readonly string party;
    private readonly string partyKind;
    private readonly string documentNo;

    public ReportLauncher(string party, string partyKind, string documentNo)
    {
        this.party = party ?? string.Empty;
        this.partyKind = partyKind ?? string.Empty;
        this.documentNo = documentNo ?? string.Empty;
    }

    /// <summary>Reads the statement and shows it.</summary>
    public void qfj()
    {
        DataAccess query = new DataAccess(AppContext.CurrentUser);
        query.SetQuery("SELECT document_no, posting_date, account, side, debit, credit, description FROM journal "
            + "WHERE party = @party AND (@document = '' OR document_no = @document) ORDER BY posting_date, id");
        query.AddParameter("party", this.party);
        query.AddParameter("document", this.documentNo);
        DataTable rows = null;
        string error;
        if (query.Fill("journal", ref rows, out error, true) != 0)
        {
            MessageBox.Show(error, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        new PreviewForm(this.partyKind, this.party, null).jes(rows);
    }
}
