using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The sale's receipt as an Excel workbook (EntryEditForm5, when receipts are exported as Excel):
/// the sale's lines (its stock cards) and its payments, one worksheet each, written by the report
/// stand-in into Reports\STRUK2-number.xls, then opened with the program the system gives .xls files.
/// </summary>
internal sealed class ExcelReceiptExporter
{
    private readonly string documentNo;
    private string path = string.Empty;

    public ExcelReceiptExporter(string documentNo)
    {
        this.documentNo = documentNo ?? string.Empty;
    }

    /// <summary>Writes the workbook; its path is kept for Open.</summary>
    public void Build()
    {
        this.path = ReportFileWriter.ExportToExcel(Path.Combine(Application.StartupPath, "Reports", "STRUK2-" + this.documentNo), Receipt(this.documentNo));
    }

    /// <summary>Opens the workbook built; a system with no program for it says so on the status bar.</summary>
    public void Open()
    {
        if (this.path.Length == 0)
        {
            return;
        }
        try
        {
            Process.Start(new ProcessStartInfo(this.path) { UseShellExecute = true });
        }
        catch (Exception ex) when (ex is Win32Exception || ex is InvalidOperationException || ex is FileNotFoundException)
        {
            DataHelper.SetStatus(this.path + ": " + ex.Message);
        }
    }

    /// <summary>The receipt's rows: the sale's lines (item, quantity, unit, price) and its payments (account, amount).</summary>
    internal static DataSet Receipt(string documentNo)
    {
        DataSet receipt = new DataSet("STRUK");
        receipt.Tables.Add(DataAccess.ReadRows(AppContext.CurrentUser, "SELECT item_code, -quantity AS quantity, unit, price, -quantity * price AS amount " +
            "FROM stock_card WHERE document_no = @document ORDER BY line_id", "document", documentNo) ?? new DataTable());
        receipt.Tables[0].TableName = "lines";
        receipt.Tables.Add(DataAccess.ReadRows(AppContext.CurrentUser, "SELECT account, amount FROM payment WHERE document_no = @document ORDER BY entry_date",
            "document", documentNo) ?? new DataTable());
        receipt.Tables[1].TableName = "payments";
        return receipt;
    }
}
