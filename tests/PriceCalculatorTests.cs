using System;
using Npgsql;
using Xunit;

public class PriceCalculatorTests : IDisposable
{
    /// <summary>
    /// The item code also serves as the cost layer's document number, which lets Dispose find the
    /// layer by it.
    /// </summary>
    private readonly string item = "t" + Guid.NewGuid().ToString("N");
    private readonly PriceCalculator calculator;

    /// <summary>
    /// xUnit makes a new instance for each test, so every test seeds its own item here and Dispose
    /// removes it.
    /// </summary>
    public PriceCalculatorTests()
    {
        Program.LoadSettings();
        this.calculator = new PriceCalculator(AppContext.CurrentUser);
        // The values are positional, in the tables' column order: the factor is 1 for PCS and 12
        // for BOX, and level A costs 10 from quantity 0 and 9 from quantity 100.
        Sql("INSERT INTO item_unit VALUES (@p0, 'PCS', 1), (@p0, 'BOX', 12);"
            + "INSERT INTO item_price VALUES (@p0, 'PCS', 'A', 0, 10), (@p0, 'PCS', 'A', 100, 9)", this.item);
    }

    public void Dispose()
    {
        // The stock and cost-layer rows that the tests post are removed with the item.
        Sql("DELETE FROM item_unit WHERE item_code = @p0; DELETE FROM item_price WHERE item_code = @p0;"
            + "DELETE FROM stock_on_hand WHERE item_code = @p0; DELETE FROM cost_layer WHERE document_no = @p0", this.item);
    }

    private static void Sql(string sql, string item)
    {
        AppContext.Connection.Use(db =>
        {
            using (var command = new NpgsqlCommand(sql, db))
            {
                command.Parameters.AddWithValue("p0", item);
                return command.ExecuteNonQuery();
            }
        });
    }

    [Fact]
    public void QuantitiesAndPricesGoByTheUnitsFactorAndThePriceListsQuantityBreaks()
    {
        // 2 BOX × 12 = 24 PCS. An unknown unit leaves the quantity as given, and its conversion is
        // 0.
        Assert.Equal(24m, this.calculator.ConvertQuantity(this.item, "BOX", 2m));
        Assert.Equal(2m, this.calculator.ConvertQuantity(this.item, "unknown", 2m));
        Assert.Equal(0m, this.calculator.GetConversion(this.item, "unknown", 0));
        // A price of 60 per BOX divided by 12 gives 5 per PCS.
        Assert.Equal(5m, this.calculator.PerBaseUnit(60m, this.calculator.sey(this.item, "BOX")));
        Assert.Equal("PCS", this.calculator.GetBaseUnit(this.item));
        // 99 is below the 100 break, so it keeps the price 10; 100 reaches the price 9.
        Assert.Equal(10m, this.calculator.GetPrice(this.item, "PCS", "A", 99m));
        Assert.Equal(9m, this.calculator.GetPrice(this.item, "PCS", "A", 100m));
    }

    [Fact]
    public void StockMovesWithTheBatchAndAnEditedLineGivesItsQuantityBack()
    {
        var batch = new BatchWriter();
        this.calculator.PostStock(this.item, "W1", "BOX", 2m, 0m, string.Empty, true, ref batch);
        this.calculator.PostStock(this.item, "W1", "PCS", -4m, 0m, string.Empty, true, ref batch);
        // The postings wait in the batch, so the stock reads 0 until the commit.
        Assert.Equal(0m, this.calculator.GetStock(this.item, "W1"));
        string error;
        Assert.Equal(0, batch.Commit(out error));

        // 24 PCS in minus 4 PCS out leaves 20.
        Assert.Equal(20m, this.calculator.GetStock(this.item, "W1"));
        // An edited line gives its old 4 back: 20 + 4 = 24 on hand covers the 2 BOX = 24 asked
        // for.
        Assert.True(this.calculator.CheckStock(this.item, 2m, "BOX", "W1", string.Empty, DataHelper.EditMode.Edit, 4m));
    }

    [Fact]
    public void ADocumentWhoseGoodsLaterLinesUsedCannotBeTakenBack()
    {
        var batch = new BatchWriter();
        this.calculator.PostCostLayer("L1", this.item, DateTime.Now, "u", "c", "W1", this.item, 1m, "BOX", 60m, ref batch);
        string error;
        Assert.Equal(0, batch.Commit(out error));
        Assert.Equal(1, this.calculator.GetPostingState(this.item, "T"));

        // This SQL consumes one unit of the layer as a later line would, which moves the state
        // from 1 to 2.
        Sql("UPDATE cost_layer SET remaining = remaining - 1 WHERE document_no = @p0", this.item);

        Assert.Equal(2, this.calculator.GetPostingState(this.item, "T"));
    }
}
