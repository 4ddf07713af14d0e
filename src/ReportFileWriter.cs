using System;
using System.Data;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// STAND-IN for the report engine's file reports: a report is named by its template file (under
/// the program's Reports folder) and filled from a data set. No report engine runs here: the
/// preview shows the data set's tables in PreviewForm's plain read-only grids, and the Excel export
/// writes them into a workbook (Excel's XML spreadsheet format) beside the template.
/// <code>
/// ReportFileWriter.Preview(Application.StartupPath + "\\Reports\\Sales" + AppSettings.ajpn, data); // preview
/// ReportFileWriter.ExportToExcel(Application.StartupPath + "\\Reports\\Sales" + AppSettings.ajpn, data); // Reports\Sales.xls
/// </code>
/// </summary>
internal static class ReportFileWriter
{
    /// <summary>Shows the report of the template filled from the data set.</summary>
    public static void Preview(string templatePath, DataSet data)
    {
        using (TemplatePreview preview = new TemplatePreview(LocalPath(templatePath), data))
        {
            preview.ShowDialog();
        }
    }

    /// <summary>
    /// Writes the data set to an Excel workbook named after the template (its extension made
    /// .xls), one worksheet a table, and hands back the workbook's path. The folder is made when
    /// it is missing.
    /// </summary>
    public static string ExportToExcel(string templatePath, DataSet data)
    {
        string path = Path.ChangeExtension(LocalPath(templatePath), ".xls");
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        StringBuilder xml = new StringBuilder();
        xml.AppendLine("<?xml version=\"1.0\"?>");
        xml.AppendLine("<?mso-application progid=\"Excel.Sheet\"?>");
        xml.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
        int sheet = 0;
        foreach (DataTable table in data.Tables)
        {
            sheet++;
            string name = table.TableName.Length == 0 ? "Sheet" + sheet : table.TableName;
            xml.AppendLine(" <Worksheet ss:Name=\"" + SecurityElement.Escape(name) + "\">");
            xml.AppendLine("  <Table>");
            xml.Append("   <Row>");
            foreach (DataColumn column in table.Columns)
            {
                xml.Append(Cell(column.ColumnName));
            }
            xml.AppendLine("</Row>");
            foreach (DataRow row in table.Rows)
            {
                xml.Append("   <Row>");
                foreach (DataColumn column in table.Columns)
                {
                    xml.Append(Cell(row[column]));
                }
                xml.AppendLine("</Row>");
            }
            xml.AppendLine("  </Table>");
            xml.AppendLine(" </Worksheet>");
        }
        xml.AppendLine("</Workbook>");
        File.WriteAllText(path, xml.ToString(), Encoding.UTF8);
        return path;
    }

    /// <summary>A worksheet cell: numbers as numbers, anything else as its text.</summary>
    private static string Cell(object value)
    {
        if (value is decimal || value is double || value is float || value is int || value is long || value is short)
        {
            return "<Cell><Data ss:Type=\"Number\">" + Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) + "</Data></Cell>";
        }
        return "<Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(Convert.ToString(value)) + "</Data></Cell>";
    }

    /// <summary>The path with the program's backslashes as this system's separators.</summary>
    private static string LocalPath(string path)
    {
        return (path ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar);
    }

    /// <summary>The preview window of a file report: the template's name as its caption, the data set's tables in grids.</summary>
    private sealed class TemplatePreview : PreviewForm
    {
        public TemplatePreview(string templatePath, DataSet data)
            : base(Path.GetFileNameWithoutExtension(templatePath))
        {
            this.SetRows(data);
        }
    }
}
