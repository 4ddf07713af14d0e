using System.Data;
using DevExpress.XtraEditors;

/// <summary>The account pick list of the document forms' account field.</summary>
internal sealed partial class DefaultOptions
{
    /// <summary>
    /// Binds the chart of accounts (code and name) to the look-up: only the accounts of the
    /// currency when one is given, a blank entry first when asked for, and all accounts or only the
    /// default ones. A list that cannot be read is left empty.
    /// </summary>
    public void FillAccounts(LookUpEdit lookup, string currency, bool withBlank, bool allAccounts)
    {
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery("SELECT code, name FROM account WHERE (@currency = '' OR currency = @currency) "
            + "AND (@all OR is_default) ORDER BY code");
        access.AddParameter("currency", currency ?? string.Empty);
        access.AddParameter("all", allAccounts);
        DataTable accounts = null;
        if (access.Fill("account", ref accounts, true) > 0)
        {
            accounts = new DataTable("account");
            accounts.Columns.Add("code");
            accounts.Columns.Add("name");
        }
        if (withBlank)
        {
            DataRow blank = accounts.NewRow();
            blank["code"] = string.Empty;
            blank["name"] = string.Empty;
            accounts.Rows.InsertAt(blank, 0);
        }
        lookup.Properties.DataSource = accounts;
        lookup.Properties.ValueMember = "code";
        lookup.Properties.DisplayMember = "code";
    }

    public void aeyl(LookUpEdit lookup, string currency, bool withBlank, bool allAccounts) { this.FillAccounts(lookup, currency, withBlank, allAccounts); }
}
