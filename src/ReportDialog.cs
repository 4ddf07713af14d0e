using System.Windows.Forms;

/// <summary>
/// The report window of a document type: the user types the number of the document to report,
/// and OK shows that document's report (PreviewForm, the report stand-in) over this window.
/// <code>
/// ReportDialog dialog = new ReportDialog(documentType);
/// dialog.wpj = reportTitle;
/// dialog.ShowDialog();
/// </code>
/// </summary>
internal sealed class ReportDialog : FieldDialog
{
    private readonly string documentType;
    private readonly TextBox titleEdit;
    private readonly TextBox documentEdit;

    public ReportDialog(string documentType)
        : base("Report")
    {
        this.documentType = documentType ?? string.Empty;
        this.AddReadOnlyField("typeEdit", "Type", this.documentType);
        this.titleEdit = this.AddReadOnlyField("titleEdit", "Title", string.Empty);
        this.documentEdit = this.AddTextField("documentEdit", "Document", string.Empty);
        this.FormClosing += new FormClosingEventHandler(this.ShowReportOnOk);
    }

    /// <summary>The report's title, shown in the window.</summary>
    public string wpj
    {
        get { return this.titleEdit.Text; }
        set { this.titleEdit.Text = value ?? string.Empty; }
    }

    /// <summary>After OK with a document number, shows that document's report; the window then closes.</summary>
    private void ShowReportOnOk(object sender, FormClosingEventArgs e)
    {
        string documentCode = this.documentEdit.Text.Trim();
        if (this.DialogResult == DialogResult.OK && documentCode.Length > 0)
        {
            new PreviewForm(this.documentType, documentCode, this).ShowPreview();
        }
    }
}
