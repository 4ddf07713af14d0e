using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

/// <summary>
/// The posting defaults and the journal: the options that hold default values and accounts (table
/// app_option), what the chart of accounts says of an account (table account), and the journal lines
/// that the documents post (table journal), queued on the save's BatchWriter so that they commit with
/// it. A line is on the debit or the credit side by its side code, the form's own string-table entry
/// (debit -1292826764, credit -1292826844: the forms pass a debit amount with the first and a
/// credit amount with the second). Values go in as parameters.
/// The obfuscated and alternative names that the forms use are one-line aliases of these members.
/// </summary>
internal sealed partial class DefaultOptions
{
    /// <summary>The posting code a document writes on its journal lines: the program's own posting.</summary>
    public const string DefaultPosting = nameof(DefaultPosting);
    public const string aeyf = DefaultPosting;
    public const string aeyi = DefaultPosting;
    public const string aeye = DefaultPosting;
    public const string aeyk = DefaultPosting;
    public const string aeyj = DefaultPosting;
    public const string BaseCurrency = DefaultPosting;
    public const string CurrencyCode = DefaultPosting;
    public const string CompanyCode = DefaultPosting;
    public const string JournalType = DefaultPosting;
    public const string EntryKind = DefaultPosting;
    public const string PostingOption = DefaultPosting;
    public const string JournalSource = DefaultPosting;
    public const string DefaultBook = DefaultPosting;
    public const string ProjectCode = DefaultPosting;

    private readonly Connection connection;

    /// <summary>Options on the session's database.</summary>
    public DefaultOptions()
    {
        this.connection = AppContext.Connection;
    }

    static string DebitSide => StringResolver.Get(-1292826764);
    static string CreditSide => StringResolver.Get(-1292826844);

    // ---- options ----

    /// <summary>The value of the option <paramref name="key"/>; empty when it is not set or cannot be read.</summary>
    public static string aeym(string key)
    {
        DataRow row = First(AppContext.Connection, "SELECT value FROM app_option WHERE key = @key", "key", key);
        return row == null ? string.Empty : Convert.ToString(row["value"]);
    }

    public string aqee(string key) => aeym(key);
    public string GetOption(string key) => aeym(key);
    public string GetValue(string key) => aeym(key);
    public string GetSetting(string key) => aeym(key);

    /// <summary>The default account of a type, a warehouse or a payment kind: the option AccountTypes.acez names for it.</summary>
    public string aeyp(string code) => aeym(AccountTypes.acez(code));
    public string GetBranchAccount(string warehouse) => this.aeyp(warehouse);

    // ---- accounts ----

    /// <summary>An account's name; empty for an account the chart does not hold.</summary>
    public string aqeg(string account) => Convert.ToString(this.Account(account, "name"));

    /// <summary>An account's currency; empty for an account the chart does not hold.</summary>
    public string aeyo(string account) => Convert.ToString(this.Account(account, "currency"));
    public string GetAccountCurrency(string account) => this.aeyo(account);

    /// <summary>Whether the account is a default account, whose lines take the form's default note.</summary>
    public bool aqeh(string account) => this.Account(account, "is_default") is bool flag && flag;

    object Account(string code, string column)
    {
        DataRow row = First(this.connection, "SELECT " + column + " FROM account WHERE code = @code", "code", code);
        return row == null ? null : row[column];
    }

    /// <summary>
    /// Offers the chart's accounts in a pick list, by name, with the code as the value: those whose
    /// code starts with <paramref name="prefix"/> (all for an empty one), with an empty first entry
    /// when <paramref name="withBlank"/>, and only the accounts of the session's branch (and those of
    /// every branch) when <paramref name="branchOnly"/> - for a station that is not joined to one
    /// database of its own.
    /// </summary>
    public void BindAccounts(RepositoryItemLookUpEditBase list, string prefix, bool withBlank, bool branchOnly)
    {
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery("SELECT code, name FROM account WHERE code LIKE @prefix || '%'"
            + (branchOnly ? " AND branch IN ('', @branch)" : string.Empty) + " ORDER BY code");
        access.AddParameter("prefix", prefix ?? string.Empty);
        if (branchOnly)
        {
            access.AddParameter("branch", AppSettings.BranchCode);
        }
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
        list.ValueMember = "code";
        list.DisplayMember = "name";
        list.DataSource = accounts;
    }

    public void BindAccounts(LookUpEdit editor, string prefix, bool withBlank, bool branchOnly) => this.BindAccounts(editor.Properties, prefix, withBlank, branchOnly);
    public void FillAccounts(LookUpEdit editor, string prefix, bool withBlank, bool branchOnly) => this.BindAccounts(editor.Properties, prefix, withBlank, branchOnly);
    public void aeyl(LookUpEdit editor, string prefix, bool withBlank, bool branchOnly) => this.BindAccounts(editor.Properties, prefix, withBlank, branchOnly);
    public void aeyl(SearchLookUpEdit editor, string prefix, bool withBlank, bool branchOnly) => this.BindAccounts(editor.Properties, prefix, withBlank, branchOnly);
    public void aeyl(LookUpEdit editor, string prefix, bool withBlank) => this.BindAccounts(editor.Properties, prefix, withBlank, false);
    public void aeyl(RepositoryItemLookUpEditBase list, string prefix) => this.BindAccounts(list, prefix, true, false);
    public void aeyl(RepositoryItemLookUpEditBase list) => this.BindAccounts(list, string.Empty, true, false);
    public void aeyl(SearchLookUpEdit editor) => this.BindAccounts(editor.Properties, string.Empty, true, false);

    /// <summary>An account's balance on a day: its debits less its credits up to that day; 0 when it cannot be read.</summary>
    public decimal aeyl(DateTime date, string account)
    {
        DataRow row = First(this.connection, "SELECT COALESCE(SUM(debit - credit), 0) AS balance FROM journal WHERE account = @account AND posting_date <= @date",
            "account", account, "date", date.Date);
        return row == null ? 0m : Convert.ToDecimal(row["balance"]);
    }

    static DataRow First(Connection connection, string sql, params object[] namesAndValues)
    {
        DataAccess access = new DataAccess(connection);
        access.SetQuery(sql);
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            access.AddParameter((string)namesAndValues[i], namesAndValues[i + 1]);
        }
        DataTable rows = null;
        return access.Fill(string.Empty, ref rows, true) > 0 || rows.Rows.Count == 0 ? null : rows.Rows[0];
    }

    // ---- the journal ----

    /// <summary>Queues the removal of a document's journal lines, before the document is posted again or deleted.</summary>
    public void DeleteJournal(string documentNo, ref BatchWriter batch)
    {
        batch.Begin(BatchWriter.BatchOperation.Delete, "journal");
        batch.AddWhere("document_no", "=", documentNo, string.Empty);
        batch.EndStatement();
    }
    public void DeleteEntries(string documentNo, ref BatchWriter batch) => this.DeleteJournal(documentNo, ref batch);
    public void QueueDeletes(string documentNo, ref BatchWriter batch) => this.DeleteJournal(documentNo, ref batch);
    public void AppendReversal(string documentNo, ref BatchWriter batch) => this.DeleteJournal(documentNo, ref batch);

    /// <summary>
    /// Queues one journal line of a document: its number, journal type, date, status and note, the
    /// account on the given side with its debit and credit, the branch, currency and rate, the posting
    /// code and a reference.
    /// </summary>
    public void aeyl(int line, string documentNo, string journalType, DateTime date, string status, string description,
        string account, string side, decimal debit, decimal credit, string branch, string currency, decimal rate,
        string posting, string reference, ref BatchWriter batch)
    {
        new Head(documentNo, journalType, date, status, description, branch, currency, rate, posting, reference)
            .Queue(batch, line, account, string.Empty, side, debit, credit);
    }

    /// <summary>Queues one journal line for an amount on the debit or the credit side.</summary>
    public void AddJournalLine(string account, decimal amount, string side, int line, string documentNo, string journalType, DateTime date,
        string status, string description, string branch, string currency, decimal rate, string posting, string reference, ref BatchWriter batch)
    {
        new Head(documentNo, journalType, date, status, description, branch, currency, rate, posting, reference).Queue(batch, line, account, amount, side);
    }

    /// <summary>
    /// Queues the settled side of a payment: the account is credited with both amounts (what the
    /// discount and the payment took off it) on the next line number. Nothing is queued for zero.
    /// </summary>
    public void AddJournalLine(string documentNo, DateTime date, string account, decimal firstAmount, decimal secondAmount, string description,
        string branch, string posting, string journalType, string reference, ref BatchWriter batch, ref int line)
    {
        new Head(documentNo, journalType, date, string.Empty, description, branch, string.Empty, 1m, posting, reference)
            .QueueNext(batch, ref line, account, firstAmount + secondAmount, CreditSide);
    }

    /// <summary>
    /// Queues the paying side of a payment: the first account (cash or bank) is debited with the first
    /// amount and the second (discount) account with the second, each on the next line number. An empty
    /// account or a zero amount queues nothing.
    /// </summary>
    public void AddJournalLine(string documentNo, DateTime date, string account, string secondAccount, decimal amount, decimal secondAmount,
        string description, string branch, string posting, string journalType, string reference, ref BatchWriter batch, ref int line)
    {
        Head head = new Head(documentNo, journalType, date, string.Empty, description, branch, string.Empty, 1m, posting, reference);
        head.QueueNext(batch, ref line, account, amount, DebitSide);
        head.QueueNext(batch, ref line, secondAccount, secondAmount, DebitSide);
    }

    public void PostEntry(string documentNo, DateTime date, string account, decimal firstAmount, decimal secondAmount, string description,
        string branch, string posting, string journalType, string reference, ref BatchWriter batch, ref int line)
        => this.AddJournalLine(documentNo, date, account, firstAmount, secondAmount, description, branch, posting, journalType, reference, ref batch, ref line);

    public void PostEntry(string documentNo, DateTime date, string account, string secondAccount, decimal amount, decimal secondAmount,
        string description, string branch, string posting, string journalType, string reference, ref BatchWriter batch, ref int line)
        => this.AddJournalLine(documentNo, date, account, secondAccount, amount, secondAmount, description, branch, posting, journalType, reference, ref batch, ref line);

    /// <summary>Queues a party's line (a customer's or supplier's debit and credit) on a document, with its reference.</summary>
    public void aeyl(string documentNo, DateTime date, string account, string party, string reference, decimal debit, decimal credit,
        string description, string branch, string posting, string journalType, ref BatchWriter batch)
    {
        new Head(documentNo, journalType, date, string.Empty, description, branch, string.Empty, 1m, posting, reference)
            .Queue(batch, 0, account, party, debit > 0m ? DebitSide : CreditSide, debit, credit);
    }

    /// <summary>
    /// Queues the lines of a document's posting, given as (account, amount, side, number) groups: each
    /// group with an account and an amount becomes a line numbered from <paramref name="line"/>, which
    /// moves on with each; the groups' own numbers are not used, and the fourth group carries no
    /// amount. The document's number, journal type, date, status, note, branch, currency, rate,
    /// posting code and reference follow the groups.
    /// </summary>
    public void aeyl(
        string account1, decimal amount1, string side1, ref int line, string account2, decimal amount2,
        string side2, int number2, string account3, decimal amount3, string side3, int number3, bool flag4,
        string account4, string side4, int number4, string account5, decimal amount5, string side5,
        int number5, string account6, decimal amount6, string side6, int number6, string account7,
        decimal amount7, string side7, int number7, string account8, decimal amount8, string side8,
        int number8, string account9, decimal amount9, string side9, int number9, string account10,
        decimal amount10, string side10, int number10, string account11, decimal amount11, string side11,
        int number11, string documentNo, string journalType, DateTime date, string status,
        string description, string branch, string currency, decimal rate, string posting, string reference,
        ref BatchWriter batch)
        => this.AddEntry(account1, amount1, side1, ref line, account2, amount2, side2, number2, account3, amount3, side3, number3, string.Empty, account4, side4, number4, account5, amount5, side5, number5, account6, amount6, side6, number6, account7, amount7, side7, number7, account8, amount8, side8, number8, account9, amount9, side9, number9, account10, amount10, side10, number10, account11, amount11, side11, number11, string.Empty, 0m, string.Empty, 0, documentNo, journalType, date, status, description, branch, currency, rate, posting, reference, ref batch);

    public void AddJournal(
        string account1, decimal amount1, string side1, ref int line, string account2, decimal amount2,
        string side2, int number2, string account3, decimal amount3, string side3, int number3, bool flag4,
        string account4, string side4, int number4, string account5, decimal amount5, string side5,
        int number5, string account6, decimal amount6, string side6, int number6, string account7,
        decimal amount7, string side7, int number7, string account8, decimal amount8, string side8,
        int number8, string account9, decimal amount9, string side9, int number9, string account10,
        decimal amount10, string side10, int number10, string account11, decimal amount11, string side11,
        int number11, string documentNo, string journalType, DateTime date, string status,
        string description, string branch, string currency, decimal rate, string posting, string reference,
        ref BatchWriter batch)
        => this.aeyl(account1, amount1, side1, ref line, account2, amount2, side2, number2, account3, amount3, side3, number3, flag4, account4, side4, number4, account5, amount5, side5, number5, account6, amount6, side6, number6, account7, amount7, side7, number7, account8, amount8, side8, number8, account9, amount9, side9, number9, account10, amount10, side10, number10, account11, amount11, side11, number11, documentNo, journalType, date, status, description, branch, currency, rate, posting, reference, ref batch);

    /// <summary>The same posting with the tenth group written across two spare (text, number) pairs.</summary>
    public void AddJournal(
        string account1, decimal amount1, string side1, ref int line, string account2, decimal amount2,
        string side2, int number2, string account3, decimal amount3, string side3, int number3, bool flag4,
        string account4, string side4, int number4, string account5, decimal amount5, string side5,
        int number5, string account6, decimal amount6, string side6, int number6, string account7,
        decimal amount7, string side7, int number7, string account8, decimal amount8, string side8,
        int number8, string account9, decimal amount9, string side9, int number9, string extra1, int extra2,
        string account10, decimal amount10, string side10, int number10, string extra3, int extra4,
        string extra5, int extra6, string documentNo, string journalType, DateTime date, string status,
        string description, string branch, string currency, decimal rate, string posting, string reference,
        ref BatchWriter batch)
        => this.AddEntry(account1, amount1, side1, ref line, account2, amount2, side2, number2, account3, amount3, side3, number3, string.Empty, account4, side4, number4, account5, amount5, side5, number5, account6, amount6, side6, number6, account7, amount7, side7, number7, account8, amount8, side8, number8, account9, amount9, side9, number9, account10, amount10, side10, number10, string.Empty, 0m, string.Empty, 0, string.Empty, 0m, string.Empty, 0, documentNo, journalType, date, status, description, branch, currency, rate, posting, reference, ref batch);

    /// <summary>The same posting with twelve groups, the fourth a text one.</summary>
    public void AddEntry(
        string account1, decimal amount1, string side1, ref int line, string account2, decimal amount2,
        string side2, int number2, string account3, decimal amount3, string side3, int number3, string text4,
        string account4, string side4, int number4, string account5, decimal amount5, string side5,
        int number5, string account6, decimal amount6, string side6, int number6, string account7,
        decimal amount7, string side7, int number7, string account8, decimal amount8, string side8,
        int number8, string account9, decimal amount9, string side9, int number9, string account10,
        decimal amount10, string side10, int number10, string account11, decimal amount11, string side11,
        int number11, string account12, decimal amount12, string side12, int number12, string documentNo,
        string journalType, DateTime date, string status, string description, string branch, string currency,
        decimal rate, string posting, string reference, ref BatchWriter batch)
    {
        this.PostGroups(ref line, new[]
        {
            Group(account1, amount1, side1),
            Group(account2, amount2, side2),
            Group(account3, amount3, side3),
            Group(account5, amount5, side5),
            Group(account6, amount6, side6),
            Group(account7, amount7, side7),
            Group(account8, amount8, side8),
            Group(account9, amount9, side9),
            Group(account10, amount10, side10),
            Group(account11, amount11, side11),
            Group(account12, amount12, side12),
        }, new Head(documentNo, journalType, date, status, description, branch, currency, rate, posting, reference), ref batch);
    }

    static Tuple<string, decimal, string> Group(string account, decimal amount, string side) => Tuple.Create(account, amount, side);

    void PostGroups(ref int line, Tuple<string, decimal, string>[] groups, Head head, ref BatchWriter batch)
    {
        foreach (Tuple<string, decimal, string> group in groups)
        {
            head.QueueNext(batch, ref line, group.Item1, group.Item2, group.Item3);
        }
    }

    /// <summary>What the lines of one posting share.</summary>
    sealed class Head
    {
        readonly string documentNo, journalType, status, description, branch, currency, posting, reference;
        readonly DateTime date;
        readonly decimal rate;

        public Head(string documentNo, string journalType, DateTime date, string status, string description, string branch,
            string currency, decimal rate, string posting, string reference)
        {
            this.documentNo = documentNo;
            this.journalType = journalType;
            this.date = date;
            this.status = status;
            this.description = description;
            this.branch = branch;
            this.currency = currency;
            this.rate = rate;
            this.posting = posting;
            this.reference = reference;
        }

        /// <summary>A line for an amount on a side, numbered after <paramref name="line"/>; none for an empty account or a zero amount.</summary>
        public void QueueNext(BatchWriter batch, ref int line, string account, decimal amount, string side)
        {
            if (string.IsNullOrEmpty(account) || amount == 0m)
            {
                return;
            }
            line++;
            this.Queue(batch, line, account, amount, side);
        }

        public void Queue(BatchWriter batch, int line, string account, decimal amount, string side)
        {
            bool debit = side == DebitSide;
            this.Queue(batch, line, account, string.Empty, side, debit ? amount : 0m, debit ? 0m : amount);
        }

        public void Queue(BatchWriter batch, int line, string account, string party, string side, decimal debit, decimal credit)
        {
            batch.Begin(BatchWriter.BatchOperation.Insert, "journal");
            batch.AddValue("document_no", this.documentNo ?? string.Empty);
            batch.AddValue("line_no", line);
            batch.AddValue("posting_date", this.date.Date);
            batch.AddValue("account", account ?? string.Empty);
            batch.AddValue("party", party ?? string.Empty);
            batch.AddValue("side", side ?? string.Empty);
            batch.AddValue("debit", debit);
            batch.AddValue("credit", credit);
            batch.AddValue("description", this.description ?? string.Empty);
            batch.AddValue("branch", this.branch ?? string.Empty);
            batch.AddValue("currency", this.currency ?? string.Empty);
            batch.AddValue("rate", this.rate);
            batch.AddValue("journal_type", this.journalType ?? string.Empty);
            batch.AddValue("status", this.status ?? string.Empty);
            batch.AddValue("posting", this.posting ?? string.Empty);
            batch.AddValue("reference", this.reference ?? string.Empty);
            batch.EndStatement();
        }
    }
}
