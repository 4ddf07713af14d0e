using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// The items that the item forms' look-ups list (table item: code, name, unit, type, category and
/// price), edited in a grid after the opener's approval check: Save writes the added and changed
/// rows and an audit entry each, with the approval (<see cref="ndo"/>) as its note. The opener
/// reloads its look-ups when the window closes.
/// </summary>
public sealed class DetailForm4 : XtraForm
{
    private static readonly string[] Columns = { "code", "name", "unit", "item_type", "category", "price" };

    private GridControl grid;
    private GridView view;
    private SimpleButton saveButton;
    private SimpleButton closeButton;
    private DataTable items;

    /// <summary>Who approved the opening (the approval check's answer); the note of the audit entries.</summary>
    public string ndo = string.Empty;

    public DetailForm4()
    {
        this.InitializeComponent();
    }

    private void Form_Load(object sender, EventArgs e)
    {
        this.items = DataAccess.ReadRows(AppContext.CurrentUser, "SELECT " + string.Join(", ", Columns) + " FROM item ORDER BY code")
            ?? new DataTable();
        this.items.AcceptChanges();
        this.grid.DataSource = this.items;
    }

    /// <summary>
    /// Inserts the added rows and updates the changed ones (matched by their code as loaded); a row
    /// without a code is left out. A write that fails shows the server's error and stops.
    /// </summary>
    private void saveButton_Click(object sender, EventArgs e)
    {
        if (this.items == null)
        {
            return;
        }
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        foreach (DataRow row in this.items.Rows)
        {
            bool added = row.RowState == DataRowState.Added;
            if ((!added && row.RowState != DataRowState.Modified) || DataHelper.ToText(row["code"]).Trim().Length == 0)
            {
                continue;
            }
            access.BeginCommand(added ? DataAccess.CommandKind.Insert : DataAccess.CommandKind.Update, "item");
            foreach (string column in Columns)
            {
                access.AddParameter(column, column == "price" ? (object)DataHelper.ToDecimal(row[column]) : DataHelper.ToText(row[column]));
            }
            if (!added)
            {
                access.AddWhere("code", "=", row["code", DataRowVersion.Original], string.Empty);
            }
            try
            {
                access.ExecuteCommand();
            }
            catch (DataAccessException ex)
            {
                DialogLauncher.ShowMessageDialog(DataHelper.ToText(row["code"]), ex.Message);
                return;
            }
            AuditLog.Write(AuditLog.TelemetryEvent.ProductGroup, DataHelper.ToText(row["code"]), "item", added ? AuditLog.AuditSource.Insert : AuditLog.AuditSource.Update,
                AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName,
                Application.ProductVersion, this.ndo);
            row.AcceptChanges();
        }
    }

    private void InitializeComponent()
    {
        this.grid = new GridControl();
        this.view = new GridView();
        this.saveButton = new SimpleButton();
        this.closeButton = new SimpleButton();
        Panel buttons = new Panel();
        this.SuspendLayout();
        this.grid.Name = "grid";
        this.grid.Dock = DockStyle.Fill;
        this.grid.MainView = this.view;
        this.view.GridControl = this.grid;
        this.view.OptionsView.ShowGroupPanel = false;
        this.view.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
        this.saveButton.Name = "saveButton";
        this.saveButton.Text = "Save";
        this.saveButton.Location = new Point(8, 6);
        this.saveButton.Click += new EventHandler(this.saveButton_Click);
        this.closeButton.Name = "closeButton";
        this.closeButton.Text = "Close";
        this.closeButton.Location = new Point(96, 6);
        this.closeButton.DialogResult = DialogResult.Cancel;
        buttons.Controls.Add(this.saveButton);
        buttons.Controls.Add(this.closeButton);
        buttons.Dock = DockStyle.Bottom;
        buttons.Height = 36;
        this.ClientSize = new Size(640, 420);
        this.Controls.Add(this.grid);
        this.Controls.Add(buttons);
        this.CancelButton = this.closeButton;
        this.Name = "DetailForm4";
        this.Text = "item";
        this.StartPosition = FormStartPosition.CenterParent;
        this.Load += new EventHandler(this.Form_Load);
        this.ResumeLayout(false);
    }
}
