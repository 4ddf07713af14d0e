/// <summary>The invoice editor's open-item reads and removals (document forms, part 2).</summary>
internal sealed partial class DocumentValidator
{
    /// <summary>What payments have settled of the document (its open item's paid amount; 0 when it has none or it cannot be read).</summary>
    public decimal GetPaidAmount(string code)
    {
        DataAccess query = new DataAccess(AppContext.CurrentUser);
        query.SetQuery("SELECT COALESCE(sum(paid_amount), 0) AS paid FROM open_item WHERE item_code = @code");
        query.AddParameter("code", code);
        System.Data.DataTable rows = null;
        if (query.Fill("open_item", ref rows, true) != 0 || rows.Rows.Count == 0)
        {
            return 0m;
        }
        return DataHelper.ToDecimal(rows.Rows[0]["paid"]);
    }

    /// <summary>Frees what the document has taken of open items, before it is posted again under its (new) number.</summary>
    public void RemovePostings(string code, ref BatchWriter batch)
    {
        batch.Begin(BatchWriter.BatchOperation.Execute, null);
        batch.SetSql("UPDATE open_item SET taken_by = NULL WHERE taken_by = @code");
        batch.AddValue("code", code);
        batch.EndStatement();
    }
}
