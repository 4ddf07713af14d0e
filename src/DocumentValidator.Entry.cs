using System.Collections.Generic;
using System.Data;

/// <summary>
/// The sale's open-item postings (EntryEditForm5) in the shapes its pieces call them, its check of
/// the distribution's accounts, and the check before a sale is voided.
/// </summary>
internal sealed partial class DocumentValidator
{

    public void UpdateBalanceHistory(string itemCode, string itemType, decimal quantity, decimal amount, ref BatchWriter batch) { this.PostSettlement(itemCode, itemType, quantity, amount, ref batch); }

    /// <summary>Whether other documents work off the sale: 2 keeps it (CheckUsage).</summary>
    public int Validate(string code, bool showMessage) { return this.CheckUsage(code, showMessage); }

    /// <summary>
    /// The item codes of the distribution rows (first column) that the item table does not hold,
    /// comma separated; empty when all stand in it, or when the table cannot be read.
    /// </summary>
    public string FindInactiveItems(DataTable rows, string kind)
    {
        List<string> codes = new List<string>();
        if (rows != null && rows.Columns.Count > 0)
        {
            foreach (DataRow row in rows.Rows)
            {
                if (row.RowState != DataRowState.Deleted && DataHelper.ToText(row[0]).Length > 0)
                {
                    codes.Add(DataHelper.ToText(row[0]));
                }
            }
        }
        if (codes.Count == 0)
        {
            return string.Empty;
        }
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.SetQuery("SELECT c.code FROM unnest(@codes) AS c(code) WHERE NOT EXISTS (SELECT 1 FROM item i WHERE i.code = c.code)");
        access.AddParameter("codes", codes.ToArray());
        DataTable missing = null;
        if (access.Fill("item", ref missing, true) > 0)
        {
            return string.Empty;
        }
        return Join(missing, "code", string.Empty);
    }
}
