using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// Finds an open item to work a document off: lists the open items (table open_item, kept by
/// DocumentValidator) of the given type that no document has taken yet, narrowed by the text typed
/// in the search box. GetResult() shows it modally and hands back the code of the chosen item, or an
/// empty string when the user cancels or picks nothing. DocumentEditForm opens it from its code
/// field (F3) with the chosen category as the type.
/// </summary>
internal sealed class SearchDialog : XtraForm
{
    private const string FindSql = "SELECT item_code, settled_amount, paid_amount, discount_amount FROM open_item " +
        "WHERE item_type = @type AND taken_by IS NULL AND item_code ILIKE @text ORDER BY item_code";

    private readonly string itemType;

    private readonly string mode;

    private string result = string.Empty;

    private TextEdit searchEdit;

    private SimpleButton searchButton;

    private GridControl gridControl;

    private GridView gridView;

    private SimpleButton okButton;

    private SimpleButton cancelButton;

    private Label errorLabel;

    public SearchDialog(string itemType, string mode)
    {
        this.itemType = itemType ?? string.Empty;
        this.mode = mode;
        this.InitializeComponent();
    }

    /// <summary>Shows the dialog and hands back the chosen item's code; empty when nothing was picked.</summary>
    public string GetResult()
    {
        this.result = string.Empty;
        this.LoadRows();
        this.ShowDialog();
        return this.result;
    }

    /// <summary>
    /// Reads the free open items of the type whose code holds the search text. A failed read leaves
    /// the list empty and shows the server's error under it.
    /// </summary>
    private void LoadRows()
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.SetQuery(FindSql);
        access.AddParameter("type", this.itemType);
        access.AddParameter("text", "%" + this.searchEdit.Text.Trim() + "%");
        DataTable rows = null;
        string error;
        if (access.Fill("open_item", ref rows, out error, true) > 0)
        {
            rows = null;
        }
        else
        {
            error = string.Empty;
        }
        this.errorLabel.Text = error;
        this.gridControl.DataSource = rows;
    }

    /// <summary>The code of the focused row; empty when the list has no row.</summary>
    private string FocusedCode()
    {
        DataTable rows = this.gridControl.DataSource as DataTable;
        if (rows == null || rows.Rows.Count == 0 || this.gridView.FocusedRowHandle < 0)
        {
            return string.Empty;
        }
        return DataHelper.ToText(this.gridView.GetRowCellValue(this.gridView.FocusedRowHandle, "item_code"));
    }

    private void OnSearchClick(object sender, EventArgs e)
    {
        this.LoadRows();
    }

    private void OnSearchKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.LoadRows();
            e.Handled = true;
        }
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        this.result = this.FocusedCode();
        if (this.result.Length == 0)
        {
            return;
        }
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        this.result = string.Empty;
        this.DialogResult = DialogResult.Cancel;
        this.Close();
    }

    private void InitializeComponent()
    {
        this.searchEdit = new TextEdit();
        this.searchButton = new SimpleButton();
        this.gridControl = new GridControl();
        this.gridView = new GridView();
        this.okButton = new SimpleButton();
        this.cancelButton = new SimpleButton();
        this.errorLabel = new Label();
        this.SuspendLayout();
        this.searchEdit.Location = new Point(8, 8);
        this.searchEdit.Size = new Size(300, 20);
        this.searchEdit.TabIndex = 0;
        this.searchEdit.KeyDown += new KeyEventHandler(this.OnSearchKeyDown);
        this.searchButton.Location = new Point(316, 6);
        this.searchButton.Size = new Size(75, 23);
        this.searchButton.TabIndex = 1;
        this.searchButton.Text = "Search";
        this.searchButton.Click += new EventHandler(this.OnSearchClick);
        this.gridControl.Location = new Point(8, 36);
        this.gridControl.Size = new Size(476, 260);
        this.gridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.gridControl.MainView = this.gridView;
        this.gridControl.TabIndex = 2;
        this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
        this.gridControl.DoubleClick += new EventHandler(this.OnOkClick);
        this.gridView.GridControl = this.gridControl;
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.gridView.OptionsBehavior.Editable = false;
        this.errorLabel.Location = new Point(8, 302);
        this.errorLabel.Size = new Size(300, 23);
        this.errorLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.errorLabel.ForeColor = Color.Red;
        this.okButton.Location = new Point(328, 302);
        this.okButton.Size = new Size(75, 23);
        this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.okButton.TabIndex = 3;
        this.okButton.Text = "OK";
        this.okButton.Click += new EventHandler(this.OnOkClick);
        this.cancelButton.Location = new Point(409, 302);
        this.cancelButton.Size = new Size(75, 23);
        this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.cancelButton.TabIndex = 4;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.Click += new EventHandler(this.OnCancelClick);
        this.AcceptButton = this.okButton;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new Size(492, 333);
        this.Controls.Add(this.searchEdit);
        this.Controls.Add(this.searchButton);
        this.Controls.Add(this.gridControl);
        this.Controls.Add(this.errorLabel);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.cancelButton);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = this.mode + ": " + this.itemType;
        this.ResumeLayout(false);
    }
}
