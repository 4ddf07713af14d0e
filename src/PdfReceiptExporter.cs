using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// The sale's receipt as a PDF file (EntryEditForm5, when receipts are exported as PDF): the sale's
/// lines and payments as lines of text in a fixed-width font on one page each 60 lines, written
/// to Reports\STRUK3-number.pdf.
/// </summary>
internal sealed class PdfReceiptExporter
{
    private const int LinesPerPage = 60;

    /// <summary>Writes the receipt of the sale and hands back the file's path; a file that cannot be written is told on the status bar.</summary>
    public string Export(string documentNo)
    {
        string path = Path.Combine(Application.StartupPath, "Reports", "STRUK3-" + documentNo + ".pdf");
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, Write(Lines(documentNo)));
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
        {
            DataHelper.SetStatus(path + ": " + ex.Message);
        }
        return path;
    }

    /// <summary>The receipt's text: the number, then each line (item, quantity, unit, price, amount), then each payment.</summary>
    private static List<string> Lines(string documentNo)
    {
        List<string> lines = new List<string> { documentNo, string.Empty };
        foreach (DataTable table in ExcelReceiptExporter.Receipt(documentNo).Tables)
        {
            foreach (DataRow row in table.Rows)
            {
                List<string> cells = new List<string>();
                foreach (object cell in row.ItemArray)
                {
                    cells.Add(Convert.ToString(cell, CultureInfo.CurrentCulture));
                }
                lines.Add(string.Join("  ", cells));
            }
            lines.Add(string.Empty);
        }
        return lines;
    }

    /// <summary>A PDF of the text lines: A4 pages in 10-point Courier.</summary>
    private static byte[] Write(List<string> lines)
    {
        int pages = Math.Max(1, (lines.Count + LinesPerPage - 1) / LinesPerPage);
        List<string> objects = new List<string>();
        objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
        StringBuilder kids = new StringBuilder();
        for (int page = 0; page < pages; page++)
        {
            kids.Append(4 + page * 2).Append(" 0 R ");
        }
        objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>");
        objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>");
        for (int page = 0; page < pages; page++)
        {
            StringBuilder text = new StringBuilder("BT /F1 10 Tf 12 TL 40 800 Td");
            for (int i = page * LinesPerPage; i < Math.Min(lines.Count, (page + 1) * LinesPerPage); i++)
            {
                text.Append(" (").Append(Escape(lines[i])).Append(") Tj T*");
            }
            text.Append(" ET");
            objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + page * 2) + " 0 R >>");
            objects.Add("<< /Length " + Encoding.ASCII.GetByteCount(text.ToString()) + " >>\nstream\n" + text + "\nendstream");
        }
        StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
        List<int> offsets = new List<int>();
        for (int i = 0; i < objects.Count; i++)
        {
            offsets.Add(pdf.Length);
            pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
        }
        int table = pdf.Length;
        pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
        foreach (int offset in offsets)
        {
            pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
        }
        pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(table).Append("\n%%EOF\n");
        return Encoding.ASCII.GetBytes(pdf.ToString());
    }

    /// <summary>A text as a PDF string: ASCII only (others as '?'), with its brackets and backslashes escaped.</summary>
    private static string Escape(string text)
    {
        StringBuilder escaped = new StringBuilder();
        foreach (char c in text ?? string.Empty)
        {
            if (c == '(' || c == ')' || c == '\\')
            {
                escaped.Append('\\');
            }
            escaped.Append(c < 32 || c > 126 ? '?' : c);
        }
        return escaped.ToString();
    }
}
