using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

/// <summary>
/// The sales of the cashier's shift per payment (EntryForm4): the payments written since the open
/// cash fund of the signed-in user at this computer was opened (since the start of today when none
/// is open), counted and added up per document type and account.
/// </summary>
internal sealed class ReviewForm : XtraForm
{
    private readonly DataGridView paymentGrid;
    private readonly Label sinceLabel;

    public ReviewForm()
    {
        this.paymentGrid = new DataGridView();
        this.sinceLabel = new Label();
        this.SuspendLayout();
        this.sinceLabel.Name = "sinceLabel";
        this.sinceLabel.Dock = DockStyle.Top;
        this.sinceLabel.Height = 24;
        this.sinceLabel.TextAlign = ContentAlignment.MiddleLeft;
        this.paymentGrid.Name = "paymentGrid";
        this.paymentGrid.Dock = DockStyle.Fill;
        this.paymentGrid.ReadOnly = true;
        this.paymentGrid.AllowUserToAddRows = false;
        this.paymentGrid.AllowUserToDeleteRows = false;
        this.paymentGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.Controls.Add(this.paymentGrid);
        this.Controls.Add(this.sinceLabel);
        this.ClientSize = new Size(480, 300);
        this.Name = "ReviewForm";
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Sales per payment";
        this.Load += new EventHandler(this.ReviewForm_Load);
        this.ResumeLayout(false);
    }

    /// <summary>The payments of the shift, per document type and account; a read that fails is shown in place of the rows.</summary>
    private void ReviewForm_Load(object sender, EventArgs e)
    {
        DataRow fund = DataAccess.FirstRow(AppContext.CurrentUser, "SELECT min(opened_at) AS opened_at FROM cash_fund WHERE user_id = @user AND station = @station AND is_open",
            "user", AccessChecker.AccessLevel2 ?? string.Empty, "station", DataHelper.GetMachineName());
        DateTime since = fund == null || fund["opened_at"] == DBNull.Value ? DateTime.Today : (DateTime)fund["opened_at"];
        this.sinceLabel.Text = since.ToString();
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.SetQuery("SELECT doc_type, account, count(*) AS payments, sum(amount) AS amount FROM payment WHERE entry_date >= @since " +
            "GROUP BY doc_type, account ORDER BY doc_type, account");
        access.AddParameter("since", since);
        DataTable payments = null;
        string error;
        if (access.Fill("payment", ref payments, out error, true) > 0)
        {
            this.sinceLabel.Text = error;
            return;
        }
        this.paymentGrid.DataSource = payments;
    }
}
