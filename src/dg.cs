using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// The receipt export that the sale entry form (ItemEntryForm2) runs when receipts are exported
/// (AppSettings.ExportReceipts) in this format: euc reads the document's stock card lines, eug
/// writes them, one line a row, to receipts\&lt;document&gt;.txt beside the program.
/// </summary>
public sealed class dg
{
    private readonly string documentNo;
    private readonly string separator;
    private DataTable lines;

    public dg(string documentNo) : this(documentNo, ";")
    {
    }

    internal dg(string documentNo, string separator)
    {
        this.documentNo = documentNo ?? string.Empty;
        this.separator = separator;
    }

    /// <summary>Reads the document's lines: item, quantity, unit, price. A failed read leaves none.</summary>
    public void euc()
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.SetQuery("SELECT item_code, quantity, unit, price FROM stock_card WHERE document_no = @document ORDER BY line_id");
        access.AddParameter("document", this.documentNo);
        DataTable table = null;
        this.lines = access.Fill("stock_card", ref table, true) > 0 ? null : table;
    }

    /// <summary>Writes the lines read by euc to the receipt file; returns its path (empty when nothing was read).</summary>
    public string eug()
    {
        if (this.lines == null)
        {
            return string.Empty;
        }
        StringBuilder text = new StringBuilder();
        text.AppendLine(this.documentNo);
        foreach (DataRow row in this.lines.Rows)
        {
            text.AppendLine(string.Join(this.separator, DataHelper.ToText(row[0]), DataHelper.ToDecimal(row[1]).ToString(), DataHelper.ToText(row[2]), DataHelper.ToDecimal(row[3]).ToString()));
        }
        string folder = Path.Combine(Application.StartupPath, "receipts");
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, this.documentNo + ".txt");
        File.WriteAllText(path, text.ToString());
        return path;
    }
}
