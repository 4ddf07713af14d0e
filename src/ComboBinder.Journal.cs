using System.Data;
using DevExpress.XtraEditors.Repository;

/// <summary>ComboBinder's members that the journal and voucher forms call (piece Journal).</summary>
internal sealed partial class ComboBinder
{
    /// <summary>
    /// Gives a journal line's reference look-up its list: the entries of code_list's "reference"
    /// list, the code as the value and its name shown, in their order of showing. A list that
    /// cannot be read leaves the look-up empty.
    /// </summary>
    public void BindReferences(RepositoryItemSearchLookUpEdit references)
    {
        DataTable rows = DataAccess.ReadRows(this.connection, "SELECT code, name FROM code_list WHERE list = @list ORDER BY position, code", "list", "reference");
        references.ValueMember = "code";
        references.DisplayMember = "name";
        references.DataSource = rows;
    }
}
