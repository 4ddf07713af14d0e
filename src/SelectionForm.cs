using System.Data;

/// <summary>
/// Picks a saved voucher to open: the documents that have journal lines, with their date and total,
/// newest first. The number of the one picked is handed back; nothing is when the pick is cancelled.
/// </summary>
internal sealed class SelectionForm : RowPickerForm
{
    private readonly DataTable documents;
    private string selected = string.Empty;

    public SelectionForm()
        : this(DataAccess.ReadRows(AppContext.CurrentUser, "SELECT document_no, min(posting_date) AS posting_date, sum(debit) AS total "
            + "FROM journal GROUP BY document_no ORDER BY min(posting_date) DESC, document_no") ?? new DataTable())
    {
    }

    private SelectionForm(DataTable documents)
        : base(documents)
    {
        this.documents = documents;
        this.Name = "SelectionForm";
    }

    /// <summary>How many vouchers there are to pick from.</summary>
    public int GetRowCount()
    {
        return this.documents.Rows.Count;
    }

    /// <summary>Shows the vouchers; after OK the one picked is the selected value, otherwise none is.</summary>
    public new int ShowPicker()
    {
        this.selected = base.ShowPicker() == 1 ? this.GetCode() : string.Empty;
        return this.selected.Length > 0 ? 1 : 2;
    }

    public string GetSelectedValue()
    {
        return this.selected;
    }
}
