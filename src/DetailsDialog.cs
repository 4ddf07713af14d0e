using System;
using System.Windows.Forms;

/// <summary>
/// The cashier's cash fund (EntryForm4): its number, the beginning amount that is typed in, and
/// the shift's sales and balance so far. OK opens a new fund for the signed-in user at this
/// computer when there is none yet, or sets the open fund's beginning amount; aptn() then gives 1.
/// </summary>
internal sealed class DetailsDialog : FieldDialog
{
    private readonly string fundNo;
    private readonly NumericUpDown beginningEdit;
    private int result;

    public DetailsDialog(string fundNo, decimal beginning, decimal sales, decimal balance)
        : base("Cash fund")
    {
        this.fundNo = fundNo ?? string.Empty;
        this.AddReadOnlyField("fundNoEdit", "Fund", this.fundNo);
        this.beginningEdit = this.AddAmountField("beginningEdit", "Beginning", beginning);
        this.AddReadOnlyField("salesEdit", "Sales", sales.ToString("n"));
        this.AddReadOnlyField("balanceEdit", "Balance", balance.ToString("n"));
    }

    /// <summary>1 when the fund was stored, 0 when the dialog was cancelled or the fund could not be stored.</summary>
    public int aptn()
    {
        return this.result;
    }

    /// <summary>
    /// On OK stores the fund: a negative beginning amount is refused, and a fund that cannot be
    /// written says why; either way the dialog stays open.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        base.OnFormClosing(e);
        if (this.DialogResult != DialogResult.OK || e.Cancel)
        {
            return;
        }
        if (this.beginningEdit.Value < 0m)
        {
            MessageBox.Show(this, "The beginning amount cannot be below zero.", AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            e.Cancel = true;
            return;
        }
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        if (this.fundNo.Length == 0)
        {
            access.SetQuery("INSERT INTO cash_fund (fund_no, user_id, station, user_name, beginning) VALUES (@fund, @user, @station, @name, @beginning)");
            access.AddParameter("fund", DataHelper.GetMachineName() + "-" + DateTime.Now.ToString("yyyyMMddHHmmss"));
            access.AddParameter("user", AccessChecker.AccessLevel2 ?? string.Empty);
            access.AddParameter("station", DataHelper.GetMachineName());
            access.AddParameter("name", AppSettings.UserName ?? string.Empty);
        }
        else
        {
            access.SetQuery("UPDATE cash_fund SET beginning = @beginning WHERE fund_no = @fund");
            access.AddParameter("fund", this.fundNo);
        }
        access.AddParameter("beginning", this.beginningEdit.Value);
        string error;
        if (access.Execute(true, out error) != 0)
        {
            MessageBox.Show(this, error, AppInfo.Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            e.Cancel = true;
            return;
        }
        this.result = 1;
    }
}
