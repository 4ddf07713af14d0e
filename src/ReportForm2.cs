using System.Data;

/// <summary>
/// STAND-IN for the report designer's report of the customers' payments, which the customer list
/// opens. No report engine runs here: the window shows the payment rows (table payment), by
/// customer and date, in PreviewForm's plain read-only grid.
/// <code>
/// ReportForm2 report = new ReportForm2();
/// report.MdiParent = this.MdiParent;
/// report.Show();
/// </code>
/// </summary>
public sealed class ReportForm2 : PreviewForm
{
    public ReportForm2()
        : base("Payments")
    {
        this.Name = "ReportForm2";
        DataTable rows = DataAccess.ReadRows(AppContext.Connection,
            "SELECT customer_code, entry_date, document_no, doc_type, amount, account, branch, note FROM payment ORDER BY customer_code, entry_date, document_no");
        DataSet set = null;
        if (rows != null)
        {
            rows.TableName = "payment";
            set = new DataSet();
            set.Tables.Add(rows);
        }
        this.SetRows(set);
    }
}
