using System.Data;

/// <summary>
/// STAND-IN for the report designer's item report that the item forms open from their report
/// button. No report engine runs here: the window shows the items (code, name, unit, type,
/// category and price of the item table) in PreviewForm's plain read-only grid.
/// <code>
/// new ReportForm4().ShowDialog();
/// </code>
/// </summary>
public sealed class ReportForm4 : PreviewForm
{
    public ReportForm4()
        : base("Items")
    {
        DataTable items = DataAccess.ReadRows(AppContext.CurrentUser,
            "SELECT code, name, unit, item_type, category, price FROM item ORDER BY code");
        DataSet rows = null;
        if (items != null)
        {
            items.TableName = "item";
            rows = new DataSet();
            rows.Tables.Add(items);
        }
        this.SetRows(rows);
    }
}
