using System.Data;
using DevExpress.XtraEditors;

/// <summary>The branch pick list of the document lists (document forms, part 2).</summary>
internal sealed partial class ComboBinder
{
    /// <summary>
    /// Fills a branch pick list with the branches (table branch) and the session's own branch,
    /// first an empty entry (all branches) when <paramref name="withAll"/>, and picks the
    /// session's branch. A list that cannot be read leaves only those entries.
    /// </summary>
    public void BindBranches(ComboBoxEdit combo, bool withAll)
    {
        combo.Properties.Items.Clear();
        if (withAll)
        {
            combo.Properties.Items.Add(string.Empty);
        }
        combo.Properties.Items.Add(AppSettings.BranchCode);
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery("SELECT code FROM branch WHERE code <> @own ORDER BY code");
        access.AddParameter("own", AppSettings.BranchCode);
        DataTable rows = null;
        if (access.Fill("branch", ref rows, true) == 0)
        {
            foreach (DataRow row in rows.Rows)
            {
                combo.Properties.Items.Add(DataHelper.ToText(row[0]));
            }
        }
        combo.EditValue = AppSettings.BranchCode;
    }
}
