using System;
using System.Data;
using Xunit;

/// <summary>DataAccess and BatchWriter against the local server, on a scratch table of their own.</summary>
public class DataLayerTests : IDisposable
{
    /// <summary>Unique to this run, so that runs from other work trees on the same server do not meet.</summary>
    internal static readonly string Run = "_" + System.Diagnostics.Process.GetCurrentProcess().Id;

    /// <summary>
    /// The process-id suffix keeps concurrent runs against the same server on separate tables.
    /// </summary>
    private static readonly string Table = "test_data_layer" + Run;

    public DataLayerTests()
    {
        Program.LoadSettings();
        // Dropping first clears a table left behind by a run that stopped before Dispose.
        Execute("DROP TABLE IF EXISTS " + Table);
        Execute("CREATE TABLE " + Table + " (code varchar(20) PRIMARY KEY, name text, qty integer)");
    }

    public void Dispose()
    {
        Execute("DROP TABLE IF EXISTS " + Table);
    }

    /// <summary>Deletes the rows of the table whose column holds the value.</summary>
    internal static void Remove(string table, string column, object value)
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.BeginCommand(DataAccess.CommandKind.Delete, table);
        access.AddWhere(column, "=", value, string.Empty);
        access.ExecuteCommand();
    }

    private static void Execute(string sql)
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.SetQuery(sql);
        access.ExecuteCommand();
    }

    private static DataTable Rows()
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.SetQuery("SELECT code, name, qty FROM " + Table + " WHERE qty >= @min ORDER BY code");
        access.AddParameter("min", "0");
        DataTable table = null;
        // Fill returns 0 on success and creates the table when the reference is null. It names the
        // table after its first argument.
        Assert.Equal(0, access.Fill("rows", ref table, true));
        return table;
    }

    [Fact]
    public void QueryRowsReachTheDataTable()
    {
        Execute("INSERT INTO " + Table + " VALUES ('A', 'one', 1), ('B', 'two', 2)");

        DataTable table = Rows();

        Assert.Equal("rows", table.TableName);
        Assert.Equal(2, table.Rows.Count);
        Assert.Equal("two", table.Rows[1]["name"]);
        Assert.Equal(1, new DataAccess(AppContext.CurrentUser).RecordExists(Table, "code", "B"));
    }

    [Fact]
    public void QueryListNamesTheServersDatabases()
    {
        Npgsql.NpgsqlConnectionStringBuilder settings = new Npgsql.NpgsqlConnectionStringBuilder(AppContext.ConnectionString);
        System.Collections.ArrayList names;
        string message;

        // A return of 0 means the query ran. Only the port and credentials come from the settings.
        Assert.Equal(0, Connection.QueryList("SELECT datname FROM pg_database", settings.Port, settings.Username, settings.Password, out names, out message));
        Assert.Contains(settings.Database, names.ToArray());
        // A failed login returns 1 and leaves the reason in the message.
        Assert.Equal(1, Connection.QueryList("SELECT datname FROM pg_database", settings.Port, settings.Username, "wrong", out names, out message));
        Assert.NotEqual(string.Empty, message);
    }

    [Fact]
    public void BuiltInsertAndUpdateKeepQuotesInValues()
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.BeginCommand(DataAccess.CommandKind.Insert, Table);
        // Quotes, semicolons and comment markers must reach the column verbatim through both
        // insert and update.
        access.AddInsertValue("code", "Q'1");
        access.AddInsertValue("name", "O'Brien");
        access.AddInsertValue("qty", "5");
        Assert.Equal(0, access.ExecuteCommand());

        access.BeginCommand(DataAccess.CommandKind.Update, Table);
        access.AddUpdateValue("name", "say \"it's\"; --");
        access.AddWhere("code", "=", "Q'1", string.Empty);
        Assert.Equal(0, access.ExecuteCommand());

        DataRow row = Rows().Rows[0];
        Assert.Equal("Q'1", row["code"]);
        Assert.Equal("say \"it's\"; --", row["name"]);
        Assert.Equal(5, row["qty"]);
    }

    [Fact]
    public void BatchCommitsAsAWhole()
    {
        BatchWriter batch = new BatchWriter();
        batch.Reset();
        batch.Begin(BatchWriter.BatchOperation.Insert, Table);
        batch.AddValue("code", "A");
        batch.AddValue("qty", 1);
        batch.EndStatement();
        batch.Begin(BatchWriter.BatchOperation.Update, Table);
        batch.AddValue("qty", 7);
        batch.AddWhere("code", "=", "A", string.Empty);
        // Both statements run in one commit, in the order queued, so the update finds the row the
        // insert just added and sets qty to 7.
        batch.EndStatement();

        string error;
        Assert.Equal(0, batch.Commit(out error));
        Assert.Equal(string.Empty, error);
        Assert.Equal(7, Rows().Rows[0]["qty"]);
    }

    [Fact]
    public void FailingStatementRollsTheBatchBackAndReportsIt()
    {
        BatchWriter batch = new BatchWriter();
        batch.Begin(BatchOperation.Insert, Table);
        batch.AddValue("code", "A");
        batch.EndStatement();
        batch.Begin(BatchOperation.Insert, Table);
        batch.AddValue("code", "A");
        batch.EndStatement();

        string error;
        Assert.Equal(1, batch.Commit(out error));
        // 23505 is PostgreSQL's unique-violation code: the second insert repeats primary key "A".
        Assert.Contains("23505", error);
        // The error names the failing statement with its placeholders, numbered from @p0 in the
        // order the values were added.
        Assert.Contains("INSERT INTO " + Table + " (code) VALUES (@p0)", error);
        // The first insert succeeded on its own, yet no row is left, because the whole batch was
        // rolled back.
        Assert.Equal(0, Rows().Rows.Count);
    }
}

/// <summary>DocumentValidator's open items, on codes of the test's own that it removes again.</summary>
public class DocumentValidatorTests : IDisposable
{
    private static readonly string Code = "test-validator" + DataLayerTests.Run;

    public DocumentValidatorTests()
    {
        Program.LoadSettings();
        // Cleaning up before the test removes rows from a run that ended early.
        this.Dispose();
    }

    public void Dispose()
    {
        DataLayerTests.Remove("open_item", "item_code", Code);
    }

    [Fact]
    public void PostedMovementMakesTheItemInUseUntilItIsReversed()
    {
        DocumentValidator validator = new DocumentValidator();
        // A code with no posted movements counts as unused.
        Assert.Equal(0, validator.CheckUsage(Code, false));

        BatchWriter batch = new BatchWriter();
        validator.PostMovement(Code, "INV", 2m, 150m, ref batch);
        validator.PostMovement(Code, "INV", 1m, 50m, ref batch);
        string error;
        Assert.Equal(0, batch.Commit(out error));
        Assert.Equal(2, validator.CheckUsage(Code, false));

        // This movement brings the totals to zero (quantity 2 + 1 − 3, amount 150 + 50 − 200), and
        // the item reads as unused again.
        validator.PostMovement(Code, "INV", -3m, -200m, ref batch);
        Assert.Equal(0, batch.Commit(out error));
        Assert.Equal(0, validator.CheckUsage(Code, false));
    }
}

/// <summary>CodeLookup2 on a price level of the test's own, removed again afterwards.</summary>
public class CodeLookupTests : IDisposable
{
    private static readonly string Item = "test-item" + DataLayerTests.Run;

    public CodeLookupTests()
    {
        Program.LoadSettings();
        this.Dispose();
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.BeginCommand(DataAccess.CommandKind.Insert, "item_price");
        access.AddInsertValue("item_code", Item);
        access.AddInsertValue("unit", "PCS");
        access.AddInsertValue("price_level", "L2");
        access.AddInsertValue("price", 10m);
        access.ExecuteCommand();
    }

    public void Dispose()
    {
        DataLayerTests.Remove("item_price", "item_code", Item);
    }

    [Fact]
    public void KnownLevelIsKeptAndUnknownOneFallsBackToTheDefaultPrice()
    {
        CodeLookup2 lookup = new CodeLookup2(Item);
        lookup.SetCode("L2");
        Assert.Equal(CodeLookup2.f.i, lookup.Find());
        Assert.Equal("L2", lookup.GetCode());

        // L9 has no price row for this item, so the lookup still succeeds but the code falls back
        // to empty.
        lookup.UnitCode("L9");
        Assert.Equal(LookupStatus.Found, lookup.Find());
        Assert.Equal(string.Empty, lookup.UnitCode());
    }
}

/// <summary>DetailSource on an item of the test's own, removed again afterwards.</summary>
public class DetailSourceTests : IDisposable
{
    private static readonly string Item = "test-item" + DataLayerTests.Run;
    /// <summary>
    /// The run suffix keeps the barcode from matching items of other runs.
    /// </summary>
    private static readonly string Barcode = "8991" + DataLayerTests.Run;

    public DetailSourceTests()
    {
        Program.LoadSettings();
        this.Dispose();
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.BeginCommand(DataAccess.CommandKind.Insert, "item");
        access.AddInsertValue("code", Item);
        access.AddInsertValue("barcode", Barcode);
        access.AddInsertValue("name", "Tea");
        access.AddInsertValue("item_type", "GOODS");
        access.AddInsertValue("price", 12.5m);
        access.ExecuteCommand();
    }

    public void Dispose()
    {
        DataLayerTests.Remove("item", "code", Item);
    }

    [Fact]
    public void ItemIsFoundByCodeOrByBarcodeAndUnknownInputIsNot()
    {
        DetailSource source = new DetailSource(AppContext.CurrentUser);
        string code = "", second = "", name = "", unit = "", type = "", category = "";
        decimal price = 0;

        // A barcode match returns 1 and fills code with the item's own code and price.
        Assert.Equal(1, source.FindItem(Barcode, true, true, ref code, ref second, ref name, ref unit, ref price, ref type, ref category));
        Assert.Equal(Item, code);
        Assert.Equal(12.5m, price);
        // Looking up by code returns 0 when the stored type matches and −1 when it does not.
        Assert.Equal(0, source.FindItem(Item, "GOODS", ref code, ref second, ref name, ref unit, ref price, ref type, ref category));
        Assert.Equal(-1, source.FindItem(Item, "SERVICE", ref code, ref second, ref name, ref unit, ref price, ref type, ref category));
        // With the last flag false, the barcode is not matched, and the result is −1.
        Assert.Equal(-1, source.FindItem(Barcode, true, false, ref code, ref second, ref name, ref unit, ref price, ref type, ref category));

        DevExpress.XtraEditors.LabelControl label = new DevExpress.XtraEditors.LabelControl();
        source.ShowPicture(Item, new DevExpress.XtraEditors.PictureEdit(), label);
        // The label shows the item's name.
        Assert.Equal("Tea", label.Text);
    }
}

/// <summary>ComboBinder's checks on rows of the test's own, removed again afterwards.</summary>
public class ComboBinderTests : IDisposable
{
    private static readonly string Table = "test_doc" + DataLayerTests.Run;
    private static readonly string Currency = "T" + DataLayerTests.Run;

    public ComboBinderTests()
    {
        Program.LoadSettings();
        this.Dispose();
    }

    public void Dispose()
    {
        DataLayerTests.Remove("document_lock", "table_name", Table);
        DataLayerTests.Remove("currency", "code", Currency);
        // The scratch table name also serves as the item code for the unit rows.
        DataLayerTests.Remove("item_unit", "item_code", Table);
    }

    [Fact]
    public void EditorsAreFilledFromTheTablesAndFromAGivenQuery()
    {
        ComboBinder binder = new ComboBinder(AppContext.CurrentUser);
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        // BOX is inserted first and sorts first by name. The expected list puts PCS first,
        // matching factor 1 before 12.
        access.SetQuery("INSERT INTO item_unit (item_code, unit, factor) VALUES (@item, 'BOX', 12), (@item, 'PCS', 1)");
        access.AddParameter("item", Table);
        access.ExecuteCommand();

        DevExpress.XtraEditors.Repository.RepositoryItemComboBox units = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        binder.FillUnits(units, Table);
        Assert.Equal(new object[] { "PCS", "BOX" }, units.Items);

        DevExpress.XtraEditors.LookUpEdit lookup = new DevExpress.XtraEditors.LookUpEdit();
        binder.BindLookup(lookup, "SELECT 'C1' AS code, 'Anna' AS name");
        // Value and display members come from the query's first and second columns.
        Assert.Equal("code", lookup.Properties.ValueMember);
        Assert.Equal("name", lookup.Properties.DisplayMember);
        Assert.Equal(1, ((DataTable)lookup.Properties.DataSource).Rows.Count);
    }

    [Fact]
    public void DocumentHeldByAnotherUserIsReportedUntilItIsFreed()
    {
        ComboBinder binder = new ComboBinder(AppContext.CurrentUser);
        binder.SetLock("D-1", Table, true, "PC1", "anna");

        // The holder itself, same user on the same machine, is not reported as locked out.
        Assert.Equal(string.Empty, binder.CheckLocked("D-1", Table, "PC1", "anna"));
        // Another user is told who holds the document, as "user / machine".
        Assert.Equal("anna / PC1", binder.CheckLocked("D-1", Table, "PC2", "ben"));
        binder.SetLock("D-1", Table, false, string.Empty, string.Empty);
        Assert.Equal(string.Empty, binder.CheckLocked("D-1", Table, "PC2", "ben"));
    }

    [Fact]
    public void AmountsConvertWithTheCurrencysStoredRate()
    {
        ComboBinder binder = new ComboBinder(AppContext.CurrentUser);
        // A currency with no stored row converts at rate 1.
        Assert.Equal(1m, binder.GetRate(Currency));
        binder.RegisterCurrency(Currency);
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.BeginCommand(DataAccess.CommandKind.Update, "currency");
        access.AddUpdateValue("rate", 4m);
        access.AddUpdateValue("operation", "/");
        access.AddWhere("code", "=", Currency, string.Empty);
        access.ExecuteCommand();

        Assert.Equal(4m, binder.GetRate(Currency));
        // With operation "/" and rate 4, 100 converts to 100 / 4 = 25.
        Assert.Equal(25m, binder.ebb(binder.ebf(Currency), binder.GetExchangeRate(Currency), 100m));
    }
}

public class CodeTrackerTests
{
    [Fact]
    public void RenumberingIsQueuedInTheCallersBatchAndItsHiddenTableFailsThere()
    {
        Program.LoadSettings();
        BatchWriter batch = new BatchWriter();
        // RenameDocument only queues its statements in the caller's batch. Nothing reaches the
        // server until Commit, which is where the failure and its UPDATE text appear.
        new CodeTracker("DOC").RenameDocument("A-1", "A-2", ref batch);

        string error;
        Assert.Equal(1, batch.Commit(out error));
        Assert.Contains("UPDATE " + StringResolver.sen(-1292613724) + " SET", error);
    }
}
