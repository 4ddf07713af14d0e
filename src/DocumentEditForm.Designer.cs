using System;
using System.Data;
using System.Drawing;
using DevExpress.XtraEditors;

/// <summary>
/// The parts of DocumentEditForm that its pieces use but that neither its designer piece (.6) nor
/// any other piece declares: the amount, limit and description editors that SaveEntry checks and
/// writes, the values SaveEntry writes that no piece sets, and the grid commit before a save.
/// </summary>
public sealed partial class DocumentEditForm : DevExpress.XtraEditors.XtraForm
{
    private DevExpress.XtraEditors.TextEdit amountEdit;
    private DevExpress.XtraEditors.TextEdit limitEdit;
    private DevExpress.XtraEditors.TextEdit descriptionEdit;

    /// <summary>Whether SaveEntry's second access check (AccessChecker2) is made.</summary>
    private bool moduleCode = true;

    /// <summary>The second table SaveEntry checks a new code against; no piece names it.</summary>
    private string secondaryTable = string.Empty;

    /// <summary>Where the document was taken from, written with the header; no piece sets them.</summary>
    private string sourceCode = string.Empty;
    private string sourceType = string.Empty;

    /// <summary>The account of the journal's total line; no piece sets it.</summary>
    private string ledgerAccount = string.Empty;

    /// <summary>
    /// Creates the amount, limit and description editors under the preview picture; called at the
    /// end of InitializeComponent.
    /// </summary>
    private void InitializeAddedComponents()
    {
        this.amountEdit = new DevExpress.XtraEditors.TextEdit();
        this.limitEdit = new DevExpress.XtraEditors.TextEdit();
        this.descriptionEdit = new DevExpress.XtraEditors.TextEdit();
        this.amountEdit.Location = new Point(6, 140);
        this.amountEdit.Name = "amountEdit";
        this.amountEdit.Size = new Size(115, 20);
        this.amountEdit.TabIndex = 38;
        this.amountEdit.EditValue = 0m;
        this.limitEdit.Location = new Point(6, 166);
        this.limitEdit.Name = "limitEdit";
        this.limitEdit.Size = new Size(115, 20);
        this.limitEdit.TabIndex = 39;
        this.limitEdit.EditValue = 0m;
        this.descriptionEdit.Location = new Point(6, 192);
        this.descriptionEdit.Name = "descriptionEdit";
        this.descriptionEdit.Size = new Size(115, 20);
        this.descriptionEdit.TabIndex = 40;
        this.descriptionEdit.EditValue = string.Empty;
        this.taxPanel.Controls.Add(this.amountEdit);
        this.taxPanel.Controls.Add(this.limitEdit);
        this.taxPanel.Controls.Add(this.descriptionEdit);
    }

    /// <summary>
    /// Ends the edit still open in the grid, so the line table holds what was last typed: the
    /// focus leaves the grid (as F11 does before a save) and every row's pending edit is ended.
    /// </summary>
    private void CommitGridEdits()
    {
        if (this.gridControl.ContainsFocus)
        {
            this.noteEdit.Focus();
        }
        DataTable table = this.gridControl.DataSource as DataTable;
        if (table == null)
        {
            return;
        }
        foreach (DataRow row in table.Rows)
        {
            if (row.RowState != DataRowState.Deleted)
            {
                row.EndEdit();
            }
        }
    }
}
