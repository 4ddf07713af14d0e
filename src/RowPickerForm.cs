using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

/// <summary>
/// Picks one row of a table, such as the batch a sale line takes its goods from. The table's
/// first five columns are read as the row's code, name, first amount, flag and second amount.
/// <code>
/// RowPickerForm picker = new RowPickerForm(batches);
/// if (picker.ShowPicker() == 1) { code = picker.GetCode(); ... }
/// </code>
/// </summary>
internal class RowPickerForm : XtraForm
{
    private readonly DataGridView rowGrid;
    private DataRow picked;

    public RowPickerForm(DataTable rows)
    {
        this.rowGrid = new DataGridView();
        Button okButton = new Button();
        Button cancelButton = new Button();
        FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
        this.SuspendLayout();
        this.rowGrid.Name = "rowGrid";
        this.rowGrid.Dock = DockStyle.Fill;
        this.rowGrid.ReadOnly = true;
        this.rowGrid.AllowUserToAddRows = false;
        this.rowGrid.AllowUserToDeleteRows = false;
        this.rowGrid.MultiSelect = false;
        this.rowGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.rowGrid.DataSource = rows;
        this.rowGrid.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                this.DialogResult = DialogResult.OK;
            }
        };
        okButton.Name = "okButton";
        okButton.Text = "OK";
        okButton.DialogResult = DialogResult.OK;
        cancelButton.Name = "cancelButton";
        cancelButton.Text = "Cancel";
        cancelButton.DialogResult = DialogResult.Cancel;
        buttonPanel.FlowDirection = FlowDirection.RightToLeft;
        buttonPanel.Dock = DockStyle.Bottom;
        buttonPanel.Height = 40;
        buttonPanel.Controls.Add(cancelButton);
        buttonPanel.Controls.Add(okButton);
        this.Controls.Add(this.rowGrid);
        this.Controls.Add(buttonPanel);
        this.AcceptButton = okButton;
        this.CancelButton = cancelButton;
        this.StartPosition = FormStartPosition.CenterParent;
        this.ShowInTaskbar = false;
        this.ClientSize = new Size(560, 320);
        this.Name = "RowPickerForm";
        this.Text = rows == null ? string.Empty : rows.TableName;
        this.ResumeLayout(false);
    }

    /// <summary>Shows the rows: 1 when one was picked (OK or a double click on it), 2 otherwise.</summary>
    public int ShowPicker()
    {
        this.picked = null;
        if (this.ShowDialog() != DialogResult.OK || this.rowGrid.CurrentRow == null)
        {
            return 2;
        }
        DataRowView view = this.rowGrid.CurrentRow.DataBoundItem as DataRowView;
        this.picked = view == null ? null : view.Row;
        return this.picked == null ? 2 : 1;
    }

    public string GetCode() { return DataHelper.ToText(this.Value(0)); }

    public string GetName() { return DataHelper.ToText(this.Value(1)); }

    public decimal GetFirstAmount() { return DataHelper.ToDecimal(this.Value(2)); }

    public bool GetFlag() { return DataHelper.ToBool(this.Value(3)); }

    public decimal GetSecondAmount() { return DataHelper.ToDecimal(this.Value(4)); }

    /// <summary>The picked row's value in the column at this position; null when there is none.</summary>
    private object Value(int column)
    {
        return this.picked != null && column < this.picked.Table.Columns.Count ? this.picked[column] : null;
    }
}
