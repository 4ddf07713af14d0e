using DevExpress.XtraEditors;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// STAND-IN for the report designer's print preview. No report engine runs here: this window takes
/// the rows it is given (a table, or a document's report data set) and shows each table in a plain
/// read-only grid, one tab a table. ReportForm3, ChildReportForm and DetailDialog's print and
/// preview buttons show their rows through it.
/// <code>
/// new PreviewForm(documentType, documentCode, this).ShowPreview();   // the saved document
/// new PreviewForm(documentType, documentCode, this).jes(printTable); // the rows given
/// </code>
/// </summary>
public class PreviewForm : XtraForm
{
    private readonly TabControl tableTabs;
    private readonly Label noteLabel;
    private readonly string documentCode = string.Empty;
    private readonly Form ownerForm;

    public PreviewForm(string documentType, string documentCode, Form owner)
        : this((documentType ?? string.Empty) + " " + (documentCode ?? string.Empty))
    {
        this.documentCode = documentCode ?? string.Empty;
        this.ownerForm = owner;
    }

    protected PreviewForm(string caption)
    {
        this.tableTabs = new TabControl();
        this.noteLabel = new Label();
        this.SuspendLayout();
        this.tableTabs.Name = "tableTabs";
        this.tableTabs.Dock = DockStyle.Fill;
        this.noteLabel.Name = "noteLabel";
        this.noteLabel.Dock = DockStyle.Top;
        this.noteLabel.Height = 24;
        this.noteLabel.Visible = false;
        this.Controls.Add(this.tableTabs);
        this.Controls.Add(this.noteLabel);
        this.ClientSize = new Size(800, 500);
        this.StartPosition = FormStartPosition.CenterParent;
        this.ShowInTaskbar = false;
        this.Text = "Preview " + caption;
        this.ResumeLayout(false);
    }

    /// <summary>Shows the document's report rows.</summary>
    public void ShowPreview()
    {
        this.SetRows(LoadDocumentRows(this.documentCode));
        this.ShowDialog(this.ownerForm);
    }

    /// <summary>Shows the given rows, for example the codes of the rows a save has just written.</summary>
    public void jes(DataTable rows)
    {
        DataSet set = new DataSet();
        if (rows != null)
        {
            set.Tables.Add(rows.Copy());
        }
        this.SetRows(set);
        this.ShowDialog(this.ownerForm);
    }

    /// <summary>The tables now shown.</summary>
    public DataSet Rows { get; private set; }

    /// <summary>
    /// The report data set of the document (its header and lines, with the company block), as the
    /// program's ReportDataLoader builds it; null when it cannot be read.
    /// </summary>
    protected static DataSet LoadDocumentRows(string documentCode)
    {
        return new ReportDataLoader(documentCode).BuildDataSet();
    }

    /// <summary>
    /// Shows every table of the set in its own read-only grid; an empty or missing set shows a note
    /// saying there is nothing to show.
    /// </summary>
    protected void SetRows(DataSet rows)
    {
        this.Rows = rows ?? new DataSet();
        this.tableTabs.TabPages.Clear();
        foreach (DataTable table in this.Rows.Tables)
        {
            DataGridView grid = new DataGridView();
            grid.Name = "grid" + this.tableTabs.TabPages.Count.ToString();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            grid.DataSource = table;
            TabPage page = new TabPage(table.TableName);
            page.Controls.Add(grid);
            this.tableTabs.TabPages.Add(page);
        }
        this.noteLabel.Text = rows == null ? "The report rows could not be read." : this.Rows.Tables.Count == 0 ? "There are no rows to show." : string.Empty;
        this.noteLabel.Visible = this.Rows.Tables.Count == 0;
    }
}
