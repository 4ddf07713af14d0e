using System.Drawing;
using System.Windows.Forms;

partial class LineItemEditor
{
    private TableLayoutPanel headerPanel;
    private TextBox documentEdit;
    private TextBox sourceEdit;
    private TextBox customerEdit;
    private TextBox categoryEdit;
    private TextBox branchEdit;
    private TextBox amountEdit;
    private DataGridView linesGrid;
    private Label totalsLabel;
    private Label statusLabel;
    private FlowLayoutPanel buttonPanel;
    private Button okButton;
    private Button clearButton;
    private Button cancelButton;

    private void InitializeComponent()
    {
        this.headerPanel = new TableLayoutPanel();
        this.documentEdit = new TextBox();
        this.sourceEdit = new TextBox();
        this.customerEdit = new TextBox();
        this.categoryEdit = new TextBox();
        this.branchEdit = new TextBox();
        this.amountEdit = new TextBox();
        this.linesGrid = new DataGridView();
        this.totalsLabel = new Label();
        this.statusLabel = new Label();
        this.buttonPanel = new FlowLayoutPanel();
        this.okButton = new Button();
        this.clearButton = new Button();
        this.cancelButton = new Button();
        ((System.ComponentModel.ISupportInitialize)this.linesGrid).BeginInit();
        this.SuspendLayout();
        this.headerPanel.Name = "headerPanel";
        this.headerPanel.ColumnCount = 4;
        this.headerPanel.RowCount = 3;
        this.headerPanel.Dock = DockStyle.Top;
        this.headerPanel.Height = 90;
        this.headerPanel.Padding = new Padding(6);
        this.AddHeaderField("Document", this.documentEdit, "documentEdit", 0, 0);
        this.AddHeaderField("Source", this.sourceEdit, "sourceEdit", 2, 0);
        this.AddHeaderField("Customer", this.customerEdit, "customerEdit", 0, 1);
        this.AddHeaderField("Category", this.categoryEdit, "categoryEdit", 2, 1);
        this.AddHeaderField("Branch", this.branchEdit, "branchEdit", 0, 2);
        this.AddHeaderField("Amount", this.amountEdit, "amountEdit", 2, 2);
        this.linesGrid.Name = "linesGrid";
        this.linesGrid.Dock = DockStyle.Fill;
        this.linesGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.linesGrid.CellEndEdit += new DataGridViewCellEventHandler(this.LinesGrid_CellEndEdit);
        this.linesGrid.UserDeletedRow += new DataGridViewRowEventHandler(this.LinesGrid_UserDeletedRow);
        this.linesGrid.DataError += new DataGridViewDataErrorEventHandler(this.LinesGrid_DataError);
        this.totalsLabel.Name = "totalsLabel";
        this.totalsLabel.Dock = DockStyle.Bottom;
        this.totalsLabel.Height = 22;
        this.statusLabel.Name = "statusLabel";
        this.statusLabel.Dock = DockStyle.Bottom;
        this.statusLabel.Height = 22;
        this.statusLabel.ForeColor = Color.DarkRed;
        this.buttonPanel.Name = "buttonPanel";
        this.buttonPanel.Dock = DockStyle.Bottom;
        this.buttonPanel.Height = 40;
        this.buttonPanel.FlowDirection = FlowDirection.RightToLeft;
        this.buttonPanel.Padding = new Padding(4);
        this.okButton.Name = "okButton";
        this.okButton.Text = "OK";
        this.okButton.Click += new System.EventHandler(this.OkButton_Click);
        this.clearButton.Name = "clearButton";
        this.clearButton.Text = "Clear all";
        this.clearButton.Click += new System.EventHandler(this.ClearButton_Click);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Text = "Cancel";
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.buttonPanel.Controls.Add(this.cancelButton);
        this.buttonPanel.Controls.Add(this.clearButton);
        this.buttonPanel.Controls.Add(this.okButton);
        this.Controls.Add(this.linesGrid);
        this.Controls.Add(this.headerPanel);
        this.Controls.Add(this.totalsLabel);
        this.Controls.Add(this.statusLabel);
        this.Controls.Add(this.buttonPanel);
        this.CancelButton = this.cancelButton;
        this.ClientSize = new Size(640, 420);
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Name = "LineItemEditor";
        this.Text = "Allocation lines";
        ((System.ComponentModel.ISupportInitialize)this.linesGrid).EndInit();
        this.ResumeLayout(false);
    }

    private void AddHeaderField(string caption, TextBox box, string name, int column, int row)
    {
        Label label = new Label();
        label.Text = caption;
        label.AutoSize = true;
        label.Anchor = AnchorStyles.Left;
        box.Name = name;
        box.ReadOnly = true;
        box.TabStop = false;
        box.Dock = DockStyle.Fill;
        this.headerPanel.Controls.Add(label, column, row);
        this.headerPanel.Controls.Add(box, column + 1, row);
    }
}
