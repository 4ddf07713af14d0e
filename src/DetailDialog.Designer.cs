using System.Drawing;
using System.Windows.Forms;

partial class DetailDialog
{
    private Label documentCaptionLabel;
    private Label documentLabel;
    private Label typeCaptionLabel;
    private Label typeLabel;
    private Label reportCaptionLabel;
    private Label reportLabel;
    private Button previewButton;
    private Button printButton;
    private Button closeButton;

    private void InitializeComponent()
    {
        this.documentCaptionLabel = new Label();
        this.documentLabel = new Label();
        this.typeCaptionLabel = new Label();
        this.typeLabel = new Label();
        this.reportCaptionLabel = new Label();
        this.reportLabel = new Label();
        this.previewButton = new Button();
        this.printButton = new Button();
        this.closeButton = new Button();
        this.SuspendLayout();
        this.documentCaptionLabel.Name = "documentCaptionLabel";
        this.documentCaptionLabel.Text = "Document";
        this.documentCaptionLabel.Location = new Point(12, 14);
        this.documentCaptionLabel.AutoSize = true;
        this.documentLabel.Name = "documentLabel";
        this.documentLabel.Location = new Point(100, 14);
        this.documentLabel.AutoSize = true;
        this.typeCaptionLabel.Name = "typeCaptionLabel";
        this.typeCaptionLabel.Text = "Type";
        this.typeCaptionLabel.Location = new Point(12, 38);
        this.typeCaptionLabel.AutoSize = true;
        this.typeLabel.Name = "typeLabel";
        this.typeLabel.Location = new Point(100, 38);
        this.typeLabel.AutoSize = true;
        this.reportCaptionLabel.Name = "reportCaptionLabel";
        this.reportCaptionLabel.Text = "Report";
        this.reportCaptionLabel.Location = new Point(12, 62);
        this.reportCaptionLabel.AutoSize = true;
        this.reportLabel.Name = "reportLabel";
        this.reportLabel.Location = new Point(100, 62);
        this.reportLabel.AutoSize = true;
        this.previewButton.Name = "previewButton";
        this.previewButton.Text = "Preview";
        this.previewButton.Location = new Point(12, 96);
        this.previewButton.Size = new Size(90, 26);
        this.previewButton.Click += new System.EventHandler(this.ReportButton_Click);
        this.printButton.Name = "printButton";
        this.printButton.Text = "Print";
        this.printButton.Location = new Point(108, 96);
        this.printButton.Size = new Size(90, 26);
        this.printButton.Click += new System.EventHandler(this.ReportButton_Click);
        this.closeButton.Name = "closeButton";
        this.closeButton.Text = "Close";
        this.closeButton.Location = new Point(222, 96);
        this.closeButton.Size = new Size(90, 26);
        this.closeButton.DialogResult = DialogResult.Cancel;
        this.Controls.Add(this.documentCaptionLabel);
        this.Controls.Add(this.documentLabel);
        this.Controls.Add(this.typeCaptionLabel);
        this.Controls.Add(this.typeLabel);
        this.Controls.Add(this.reportCaptionLabel);
        this.Controls.Add(this.reportLabel);
        this.Controls.Add(this.previewButton);
        this.Controls.Add(this.printButton);
        this.Controls.Add(this.closeButton);
        this.CancelButton = this.closeButton;
        this.ClientSize = new Size(326, 136);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Name = "DetailDialog";
        this.Text = "Print";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
