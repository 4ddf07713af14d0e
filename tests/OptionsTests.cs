using System;
using System.Data;
using Xunit;

/// <summary>DefaultOptions' journal against the local server, on documents and accounts unique to the run.</summary>
public class OptionsTests
{
    [Fact]
    public void APaymentPostsBalancedLinesThatTheBalanceFollowsUntilTheJournalIsDeleted()
    {
        Program.LoadSettings();
        // The eight hex characters of a fresh GUID make the document and account codes unique to
        // this run, so rows left by earlier runs never enter these totals.
        string run = Guid.NewGuid().ToString("N").Substring(0, 8);
        string document = "doc" + run, cash = "cash" + run, discount = "disc" + run, customer = "cust" + run;
        DefaultOptions options = new DefaultOptions();
        BatchWriter batch = new BatchWriter();
        // PostEntry advances this counter through ref for each line it posts; the three calls
        // together must leave it at 3.
        int line = 0;
        // The cash and discount accounts take the payment; the customer's account is settled by both.
        options.PostEntry(document, DateTime.Today, cash, discount, 90m, 10m, "note", "b1", DefaultOptions.EntryKind, "kind", "cash", ref batch, ref line);
        options.PostEntry(document, DateTime.Today, customer, 10m, 90m, "note", "b1", DefaultOptions.EntryKind, "kind", "cash", ref batch, ref line);
        // An empty second account and a zero amount post nothing.
        options.PostEntry(document, DateTime.Today, cash, string.Empty, 0m, 5m, "note", "b1", DefaultOptions.EntryKind, "kind", "cash", ref batch, ref line);
        string error;
        // Commit returning 0 is the success this test expects, and every aeyl check is made only
        // after it.
        Assert.Equal(0, batch.Commit(out error));
        Assert.Equal(3, line);
        Assert.Equal(90m, options.aeyl(DateTime.Today, cash));
        Assert.Equal(10m, options.aeyl(DateTime.Today, discount));
        // The customer takes both amounts on the other side: 90 + 10 on cash and discount against
        // -100 here sums to zero, so the lines balance.
        Assert.Equal(-100m, options.aeyl(DateTime.Today, customer));
        // The entries are dated today, so a day earlier none of them count.
        Assert.Equal(0m, options.aeyl(DateTime.Today.AddDays(-1), cash));

        // The deletion goes through the same batch and is committed before the customer's figure
        // is read again.
        options.DeleteJournal(document, ref batch);
        Assert.Equal(0, batch.Commit(out error));
        Assert.Equal(0m, options.aeyl(DateTime.Today, customer));
    }

    [Fact]
    public void PaymentKindsAreStoredByCodeAndShownByName()
    {
        Program.LoadSettings();
        string run = Guid.NewGuid().ToString("N").Substring(0, 8);
        DataAccess access = new DataAccess(AppContext.Connection);
        // The pair exists only for this test; the finally block removes it by the same code even
        // when an assertion fails.
        access.SetQuery("INSERT INTO code_list (list, code, name) VALUES ('payment', @code, @name)");
        access.AddParameter("code", "c" + run);
        access.AddParameter("name", "n" + run);
        access.ExecuteCommand();
        try
        {
            Assert.Equal("c" + run, Messages.ToPaymentCode("n" + run));
            Assert.Equal("n" + run, Messages.ToPaymentName("c" + run));
            // A value the list does not hold is kept as it is.
            Assert.Equal("x" + run, Messages.ToPaymentCode("x" + run));
        }
        finally
        {
            access.SetQuery("DELETE FROM code_list WHERE code = @code");
            access.AddParameter("code", "c" + run);
            access.ExecuteCommand();
        }
    }

    [Fact]
    public void AnAccountListOffersTheAccountsOfThePrefixAndOfTheBranch()
    {
        Program.LoadSettings();
        string run = Guid.NewGuid().ToString("N").Substring(0, 8);
        DataAccess access = new DataAccess(AppContext.Connection);
        // `||` is PostgreSQL concatenation. The three accounts share the run prefix: one with an
        // empty branch, one of branch "here" and one of "there".
        access.SetQuery("INSERT INTO account (code, name, branch) VALUES (@p || '1', 'a', ''), (@p || '2', 'b', 'here'), (@p || '3', 'c', 'there')");
        access.AddParameter("p", run);
        access.ExecuteCommand();
        try
        {
            // BranchCode is shared static state, so the finally block puts it back to empty for
            // the tests after this one.
            AppSettings.BranchCode = "here";
            var list = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            new DefaultOptions().BindAccounts(list, run, true, true);
            DataTable accounts = (DataTable)list.DataSource;
            // The empty first entry, the account of every branch and the one of this branch.
            Assert.Equal(new[] { "", run + "1", run + "2" }, new[] { accounts.Rows[0]["code"], accounts.Rows[1]["code"], accounts.Rows[2]["code"] });
            // Three rows in all means the account of branch "there" is left out.
            Assert.Equal(3, accounts.Rows.Count);
            new DefaultOptions().BindAccounts(list, run, false, false);
            Assert.Equal(3, ((DataTable)list.DataSource).Rows.Count);
        }
        finally
        {
            AppSettings.BranchCode = string.Empty;
            // The prefix match removes all three accounts at once.
            access.SetQuery("DELETE FROM account WHERE code LIKE @p || '%'");
            access.AddParameter("p", run);
            access.ExecuteCommand();
        }
    }
}
