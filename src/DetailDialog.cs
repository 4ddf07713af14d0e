using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

/// <summary>
/// The print window of a saved document: it names the document, its type and the report it prints
/// on, and offers Preview and Print. STAND-IN for the report designer's printing: no report engine
/// runs here, so both buttons show the document's report rows in PreviewForm's plain read-only
/// preview window.
/// <code>
/// DetailDialog dialog = new DetailDialog(documentCode, documentType);
/// dialog.SetReportName(reportName);
/// dialog.ShowDialog();
/// </code>
/// </summary>
public sealed partial class DetailDialog : XtraForm
{
    private readonly string documentCode;
    private readonly string documentType;

    public DetailDialog(string documentCode, string documentType)
    {
        this.InitializeComponent();
        this.documentCode = documentCode ?? string.Empty;
        this.documentType = documentType ?? string.Empty;
        this.documentLabel.Text = this.documentCode;
        this.typeLabel.Text = this.documentType;
    }

    /// <summary>Names the report (the layout) the document prints on.</summary>
    public void SetReportName(string reportName)
    {
        this.reportLabel.Text = reportName ?? string.Empty;
    }

    public void SetReport(string reportName) { this.SetReportName(reportName); }

    public void LoadReport(string reportName) { this.SetReportName(reportName); }

    public void SetPrinter(string reportName) { this.SetReportName(reportName); }

    public void SetSource(string reportName) { this.SetReportName(reportName); }

    public void SetMessage(string reportName) { this.SetReportName(reportName); }

    public void SetMode(string reportName) { this.SetReportName(reportName); }

    public void SetCaption(string reportName) { this.SetReportName(reportName); }

    /// <summary>Shows the document's report rows in the stand-in preview window.</summary>
    private void ShowReport()
    {
        PreviewForm preview = new PreviewForm(this.documentType + " " + this.reportLabel.Text, this.documentCode, this);
        preview.ShowPreview();
    }

    /// <summary>Preview and Print both land in the stand-in preview: there is no printer output here.</summary>
    private void ReportButton_Click(object sender, EventArgs e)
    {
        this.ShowReport();
    }
}
