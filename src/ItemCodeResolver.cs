using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

/// <summary>
/// The open orders of an account at a branch (table sales_order), in a list to pick one from:
/// ResolveCode shows the list and gives the chosen order's number ("" when cancelled or when the
/// account has none). An open list is refreshed (RefreshItems) after a document that takes from
/// the orders is saved; the pricing form finds it by its name.
/// </summary>
internal sealed class ItemCodeResolver : XtraForm
{
    private readonly string account;
    private readonly string branch;
    private readonly ListBox orderList;
    private readonly Button chooseButton;
    private readonly Button closeButton;

    public ItemCodeResolver(string account, string branch)
    {
        this.account = account ?? string.Empty;
        this.branch = branch ?? string.Empty;
        this.orderList = new ListBox();
        this.chooseButton = new Button();
        this.closeButton = new Button();
        FlowLayoutPanel buttons = new FlowLayoutPanel();
        this.SuspendLayout();
        this.orderList.Name = "orderList";
        this.orderList.Dock = DockStyle.Fill;
        this.orderList.DoubleClick += new EventHandler(this.OnChoose);
        this.chooseButton.Name = "chooseButton";
        this.chooseButton.Text = "OK";
        this.chooseButton.Click += new EventHandler(this.OnChoose);
        this.closeButton.Name = "closeButton";
        this.closeButton.Text = "Cancel";
        this.closeButton.DialogResult = DialogResult.Cancel;
        buttons.FlowDirection = FlowDirection.RightToLeft;
        buttons.Dock = DockStyle.Bottom;
        buttons.Height = 36;
        buttons.Controls.Add(this.closeButton);
        buttons.Controls.Add(this.chooseButton);
        this.Controls.Add(this.orderList);
        this.Controls.Add(buttons);
        this.AcceptButton = this.chooseButton;
        this.CancelButton = this.closeButton;
        this.ClientSize = new Size(360, 300);
        this.StartPosition = FormStartPosition.CenterParent;
        this.Name = StringResolver.Get(-1292031386);
        this.Text = this.account;
        this.ResumeLayout(false);
    }

    /// <summary>Shows the account's open orders and gives the number chosen, or "".</summary>
    public string ResolveCode()
    {
        this.RefreshItems();
        if (this.orderList.Items.Count == 0)
        {
            return string.Empty;
        }
        this.orderList.SelectedIndex = 0;
        return this.ShowDialog() == DialogResult.OK ? Convert.ToString(this.orderList.SelectedItem) : string.Empty;
    }

    /// <summary>Reads the account's open orders at the branch again, oldest first.</summary>
    public void RefreshItems()
    {
        this.orderList.Items.Clear();
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.SetQuery("SELECT order_no FROM sales_order WHERE account_code = @account AND branch = @branch AND NOT closed ORDER BY order_date, order_no");
        access.AddParameter("account", this.account);
        access.AddParameter("branch", this.branch);
        DataTable rows = null;
        if (access.Fill("sales_order", ref rows, true) > 0 || rows == null)
        {
            return;
        }
        foreach (DataRow row in rows.Rows)
        {
            this.orderList.Items.Add(DataHelper.ToText(row[0]));
        }
    }

    private void OnChoose(object sender, EventArgs e)
    {
        if (this.orderList.SelectedItem == null)
        {
            return;
        }
        this.DialogResult = DialogResult.OK;
        if (!this.Modal)
        {
            this.Close();
        }
    }
}
