using System.Data;

/// <summary>The preview of a saved document: what its save posted.</summary>
public partial class PreviewForm
{
    /// <summary>
    /// Shows the document's stock card lines and journal lines as stored, one tab each; a table
    /// that cannot be read is left out.
    /// </summary>
    public void ShowPreview()
    {
        DataSet set = new DataSet();
        foreach (string table in new string[] { "stock_card", "journal" })
        {
            DataAccess access = new DataAccess(AppContext.Connection);
            access.SetQuery("SELECT * FROM " + table + " WHERE document_no = @document");
            access.AddParameter("document", this.documentCode);
            DataTable rows = null;
            if (access.Fill(table, ref rows, true) == 0)
            {
                rows.TableName = table;
                set.Tables.Add(rows);
            }
        }
        this.SetRows(set);
        this.ShowDialog(this.ownerForm);
    }

    public void jeu() { this.ShowPreview(); }
}
