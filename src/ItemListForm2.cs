using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// The list of cash float masters (table listmodal: code, name, nominal), the window named "ro"
/// that CodeEditForm reloads after each save.
/// </summary>
public sealed class ItemListForm2 : XtraForm
{
    private GridControl gridControl;
    private GridView gridView;
    private LabelControl errorLabel;

    public ItemListForm2()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Reads the masters into the grid; a failed read leaves the grid empty and shows the
    /// server's error under it.
    /// </summary>
    public void LoadData()
    {
        DataAccess dataAccess = new DataAccess(AppContext.CurrentUser);
        DataTable table = null;
        string error;
        dataAccess.SetQuery("SELECT kmodal, nmodal, nominal FROM listmodal ORDER BY kmodal");
        if (dataAccess.Fill("listmodal", ref table, out error, true) != 0)
        {
            table = null;
        }
        this.gridControl.DataSource = table;
        this.errorLabel.Text = error;
    }

    private void ItemListForm2_Load(object sender, EventArgs e)
    {
        this.LoadData();
    }

    private void InitializeComponent()
    {
        this.gridControl = new GridControl();
        this.gridView = new GridView();
        this.errorLabel = new LabelControl();
        this.SuspendLayout();
        this.gridControl.Dock = DockStyle.Fill;
        this.gridControl.MainView = this.gridView;
        this.gridControl.Name = "gridControl";
        this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
        this.gridView.GridControl = this.gridControl;
        this.gridView.Name = "gridView";
        this.gridView.OptionsBehavior.Editable = false;
        this.errorLabel.Dock = DockStyle.Bottom;
        this.errorLabel.Name = "errorLabel";
        this.ClientSize = new System.Drawing.Size(480, 360);
        this.Controls.Add(this.gridControl);
        this.Controls.Add(this.errorLabel);
        this.Name = "ro";
        this.Text = "Master Modal";
        this.Load += new EventHandler(this.ItemListForm2_Load);
        this.ResumeLayout(false);
    }
}
