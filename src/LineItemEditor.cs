using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// Spreads a payment document's amount over allocation lines (an account and the amount put on
/// it). The caller hands in the lines it has (or none), the document's header values and the
/// amount, and takes the lines back after OK or Clear:
/// <code>
/// LineItemEditor editor = rows == null ? new LineItemEditor(mode, branch, location)
///                                      : new LineItemEditor(rows, tableName, mode, branch, location);
/// editor.SetCustomer(customer); editor.SetAmount(amount); ...
/// int result = editor.ShowEditor();   // 1 = OK, 3 = all lines cleared, 2 = cancelled
/// if (result == 1 || result == 3) { rows = editor.GetRows(); }
/// </code>
/// The editor works on a copy, so Cancel leaves the caller's lines as they were. OK is refused
/// while a line lacks its account, an account stands twice, an amount is negative, or the lines
/// add up to more than the amount. In a view mode the lines can only be looked at.
/// </summary>
internal sealed partial class LineItemEditor : Form
{
    /// <summary>ShowEditor's result after OK.</summary>
    public const int Saved = 1;

    /// <summary>ShowEditor's result after Cancel or the close box.</summary>
    public const int Cancelled = 2;

    /// <summary>ShowEditor's result after Clear all: no lines are left.</summary>
    public const int Cleared = 3;

    private readonly DataTable workRows;
    private DataTable rows;
    private decimal amount;
    private int result = Cancelled;

    public LineItemEditor(DataHelper.EditMode editMode, string branchCode, string locationCode)
        : this(null, StringResolver.sen(-1292184756), editMode, branchCode, locationCode)
    {
    }

    public LineItemEditor(DataTable rows, string tableName, DataHelper.EditMode editMode, string branchCode, string locationCode)
    {
        this.InitializeComponent();
        this.rows = rows;
        this.workRows = rows == null ? NewLineTable() : rows.Copy();
        this.workRows.TableName = tableName ?? string.Empty;
        this.branchEdit.Text = (branchCode ?? string.Empty) + " " + (locationCode ?? string.Empty);
        this.linesGrid.DataSource = this.workRows;
        if (this.linesGrid.Columns.Contains(OriginalColumn))
        {
            this.linesGrid.Columns[OriginalColumn].Visible = false;
        }
        if (IsViewMode(editMode))
        {
            this.linesGrid.ReadOnly = true;
            this.linesGrid.AllowUserToAddRows = false;
            this.linesGrid.AllowUserToDeleteRows = false;
            this.okButton.Enabled = false;
            this.clearButton.Enabled = false;
        }
        this.ShowTotals();
    }

    private static string AccountColumn { get { return StringResolver.sen(-1292165310); } }

    private static string AmountColumn { get { return StringResolver.sen(-1292165291); } }

    private static string OriginalColumn { get { return StringResolver.sen(-1292165277); } }

    /// <summary>The lines: the edited ones after OK or Clear, the ones handed in otherwise.</summary>
    public DataTable GetRows()
    {
        return this.rows;
    }

    /// <summary>Shows the editor and answers Saved, Cleared or Cancelled.</summary>
    public int ShowEditor()
    {
        this.result = Cancelled;
        this.ShowDialog();
        if (this.result != Cancelled)
        {
            // Lines deleted in the grid are taken out for good, so the caller reads only live rows.
            foreach (DataRow row in new List<DataRow>(this.workRows.Select(null, null, DataViewRowState.Deleted)))
            {
                row.AcceptChanges();
            }
            this.rows = this.workRows;
        }
        return this.result;
    }

    public void SetDocumentCode(string value) { this.documentEdit.Text = value ?? string.Empty; }

    public void SetOrderNumber(string value) { this.sourceEdit.Text = value ?? string.Empty; }

    public void SetCustomer(string value) { this.customerEdit.Text = value ?? string.Empty; }

    public void SetCategory(string value) { this.categoryEdit.Text = value ?? string.Empty; }

    /// <summary>The amount the lines may use up.</summary>
    public void SetAmount(decimal value)
    {
        this.amount = value;
        this.amountEdit.Text = value.ToString("N2", CultureInfo.CurrentCulture);
        this.ShowTotals();
    }

    public void SetDocumentNumber(string value) { this.SetDocumentCode(value); }

    public void SetSourceId(string value) { this.SetOrderNumber(value); }

    public void SetInput(string customer) { this.SetCustomer(customer); }

    public void SetInput(decimal value) { this.SetAmount(value); }

    private static bool IsViewMode(DataHelper.EditMode editMode)
    {
        return editMode == DataHelper.EditMode.View || editMode == DataHelper.EditMode.Browse
            || editMode == DataHelper.EditMode.Detail || editMode == DataHelper.EditMode.Goruntule
            || editMode == DataHelper.EditMode.Locked;
    }

    /// <summary>An empty line table in the columns the forms keep their allocation lines in.</summary>
    private static DataTable NewLineTable()
    {
        DataTable table = new DataTable();
        table.Columns.Add(AccountColumn, typeof(string));
        table.Columns.Add(AmountColumn, typeof(decimal));
        table.Columns.Add(OriginalColumn, typeof(decimal));
        return table;
    }

    private static decimal LineAmount(DataRow row)
    {
        object value = row[AmountColumn];
        return value == null || value == DBNull.Value || Convert.ToString(value).Trim().Length == 0 ? 0m : Convert.ToDecimal(value);
    }

    private List<DataRow> LiveRows()
    {
        List<DataRow> live = new List<DataRow>();
        foreach (DataRow row in this.workRows.Rows)
        {
            if (row.RowState != DataRowState.Deleted)
            {
                live.Add(row);
            }
        }
        return live;
    }

    private decimal Allocated()
    {
        decimal total = 0m;
        foreach (DataRow row in this.LiveRows())
        {
            total += LineAmount(row);
        }
        return total;
    }

    private void ShowTotals()
    {
        decimal allocated = this.Allocated();
        this.totalsLabel.Text = "Allocated: " + allocated.ToString("N2", CultureInfo.CurrentCulture)
            + "    Remaining: " + (this.amount - allocated).ToString("N2", CultureInfo.CurrentCulture);
    }

    /// <summary>Drops empty lines, then names the first rule the lines break, or returns empty.</summary>
    private string CheckLines()
    {
        List<string> accounts = new List<string>();
        foreach (DataRow row in this.LiveRows())
        {
            string account = Convert.ToString(row[AccountColumn]).Trim();
            decimal lineAmount = LineAmount(row);
            if (account.Length == 0 && lineAmount == 0m)
            {
                this.workRows.Rows.Remove(row);
                continue;
            }
            if (account.Length == 0)
            {
                return "A line has an amount but no account.";
            }
            if (accounts.Contains(account))
            {
                return "The account " + account + " stands on two lines.";
            }
            if (lineAmount < 0m)
            {
                return "The amount of " + account + " is negative.";
            }
            accounts.Add(account);
        }
        if (this.Allocated() > this.amount)
        {
            return "The lines add up to more than the amount.";
        }
        return string.Empty;
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
        this.linesGrid.EndEdit();
        this.BindingContext[this.workRows].EndCurrentEdit();
        string problem = this.CheckLines();
        this.statusLabel.Text = problem;
        if (problem.Length > 0)
        {
            return;
        }
        this.result = Saved;
        this.DialogResult = DialogResult.OK;
    }

    private void ClearButton_Click(object sender, EventArgs e)
    {
        this.workRows.Rows.Clear();
        this.result = Cleared;
        this.DialogResult = DialogResult.OK;
    }

    private void LinesGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        this.ShowTotals();
    }

    private void LinesGrid_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
    {
        this.ShowTotals();
    }

    private void LinesGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        this.statusLabel.Text = "Type a number in the amount column.";
        e.ThrowException = false;
    }
}
