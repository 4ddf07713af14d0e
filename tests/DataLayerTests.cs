using System;
using System.Data;
using Xunit;

/// <summary>DataAccess and BatchWriter against the local server, on a scratch table of their own.</summary>
public class DataLayerTests : IDisposable
{
    private const string Table = "test_data_layer";

    public DataLayerTests()
    {
        Program.LoadSettings();
        Run("DROP TABLE IF EXISTS " + Table);
        Run("CREATE TABLE " + Table + " (code varchar(20) PRIMARY KEY, name text, qty integer)");
    }

    public void Dispose()
    {
        Run("DROP TABLE IF EXISTS " + Table);
    }

    private static void Run(string sql)
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.SetQuery(sql);
        access.ExecuteCommand();
    }

    private static DataTable Rows()
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.ajgr("SELECT code, name, qty FROM " + Table + " WHERE qty >= @min ORDER BY code");
        access.ajgr("min", "0");
        DataTable table = null;
        Assert.Equal(0, access.ajgr("rows", ref table, true));
        return table;
    }

    [Fact]
    public void QueryRowsReachTheDataTable()
    {
        Run("INSERT INTO " + Table + " VALUES ('A', 'one', 1), ('B', 'two', 2)");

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

        Assert.Equal(0, Connection.QueryList("SELECT datname FROM pg_database", settings.Port, settings.Username, settings.Password, out names, out message));
        Assert.Contains(settings.Database, names.ToArray());
        Assert.Equal(1, Connection.QueryList("SELECT datname FROM pg_database", settings.Port, settings.Username, "wrong", out names, out message));
        Assert.NotEqual(string.Empty, message);
    }

    [Fact]
    public void BuiltInsertAndUpdateKeepQuotesInValues()
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.BeginCommand(DataAccess.CommandKind.Insert, Table);
        access.AddInsertValue("code", "Q'1");
        access.AddInsertValue("name", "O'Brien");
        access.AddInsertValue("qty", "5");
        Assert.Equal(0, access.ajgt());

        access.BeginCommand(DataAccess.CommandKind.Update, Table);
        access.AddUpdateValue("name", "say \"it's\"; --");
        access.AddWhere("code", "=", "Q'1", string.Empty);
        Assert.Equal(0, access.ajgt());

        DataRow row = Rows().Rows[0];
        Assert.Equal("Q'1", row["code"]);
        Assert.Equal("say \"it's\"; --", row["name"]);
        Assert.Equal(5, row["qty"]);
    }

    [Fact]
    public void BatchCommitsAsAWhole()
    {
        BatchWriter batch = new BatchWriter();
        batch.mdv();
        batch.mdu(BatchWriter.BatchOperation.Insert, Table);
        batch.mdv("code", "A");
        batch.mdv("qty", 1);
        batch.mdx();
        batch.mdu(BatchWriter.BatchOperation.Update, Table);
        batch.mdv("qty", 7);
        batch.mdu("code", "=", "A", string.Empty);
        batch.mdx();

        string error;
        Assert.Equal(0, batch.mdu(out error));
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
        Assert.Contains("23505", error);
        Assert.Contains("INSERT INTO " + Table + " (code) VALUES (@p0)", error);
        Assert.Equal(0, Rows().Rows.Count);
    }
}

/// <summary>DocumentValidator's open items, on codes of the test's own that it removes again.</summary>
public class DocumentValidatorTests : IDisposable
{
    private const string Code = "test-validator-1";

    public DocumentValidatorTests()
    {
        Program.LoadSettings();
        this.Dispose();
    }

    public void Dispose()
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.BeginCommand(DataAccess.CommandKind.Delete, "open_item");
        access.AddWhere("item_code", "=", Code, string.Empty);
        access.ExecuteCommand();
    }

    [Fact]
    public void PostedMovementMakesTheItemInUseUntilItIsReversed()
    {
        DocumentValidator validator = new DocumentValidator();
        Assert.Equal(0, validator.CheckUsage(Code, false));

        BatchWriter batch = new BatchWriter();
        validator.PostMovement(Code, "INV", 2m, 150m, ref batch);
        validator.PostMovement(Code, "INV", 1m, 50m, ref batch);
        string error;
        Assert.Equal(0, batch.Commit(out error));
        Assert.Equal(2, validator.pup(Code, false));

        validator.PostMovement(Code, "INV", -3m, -200m, ref batch);
        Assert.Equal(0, batch.Commit(out error));
        Assert.Equal(0, validator.CheckUsage(Code, false));
    }
}

/// <summary>CodeLookup2 on a price level of the test's own, removed again afterwards.</summary>
public class CodeLookupTests : IDisposable
{
    public CodeLookupTests()
    {
        Program.LoadSettings();
        this.Dispose();
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.BeginCommand(DataAccess.CommandKind.Insert, "price_level");
        access.AddInsertValue("item_code", "test-item");
        access.AddInsertValue("level_code", "L2");
        access.ExecuteCommand();
    }

    public void Dispose()
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.BeginCommand(DataAccess.CommandKind.Delete, "price_level");
        access.AddWhere("item_code", "=", "test-item", string.Empty);
        access.ExecuteCommand();
    }

    [Fact]
    public void KnownLevelIsKeptAndUnknownOneFallsBackToTheDefaultPrice()
    {
        CodeLookup2 lookup = new CodeLookup2("test-item");
        lookup.atz("L2");
        Assert.Equal(CodeLookup2.f.i, lookup.aoti());
        Assert.Equal("L2", lookup.atz());

        lookup.UnitCode("L9");
        Assert.Equal(LookupStatus.Found, lookup.Find());
        Assert.Equal(string.Empty, lookup.UnitCode());
    }
}
