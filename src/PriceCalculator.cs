using System;
using System.Windows.Forms;
using Npgsql;

/// <summary>
/// The price and stock engine of the documents: the server's clock, an item's units and their
/// conversion to the base unit (item_unit), prices per base unit, percentages (tax, discount),
/// price lists (item_price), and the stock on hand per location (stock_on_hand), whose movements
/// go into the caller's BatchWriter so that they are saved with the document.
/// Several members go under more than one name (sew, sex, sey are the obfuscated ones); each job
/// has one member and the other names call it.
/// </summary>
internal sealed class PriceCalculator
{
    /// <summary>How a posting treats what is already posted.</summary>
    public enum PostingFlag
    {
        Add, Remove, Reverse, Cancel, Tum
    }

    private readonly Connection database;

    public PriceCalculator(Connection database)
    {
        this.database = database ?? AppContext.Connection;
    }

    public PriceCalculator(string connectionString)
        : this(new Connection(connectionString))
    {
    }

    private T Ask<T>(string sql, T fallback, params object[] values)
    {
        return this.database.Use(db =>
        {
            using (NpgsqlCommand command = new NpgsqlCommand(sql, db))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("p" + i, values[i] ?? (object)DBNull.Value);
                }
                object result = command.ExecuteScalar();
                return result == null || result is DBNull ? fallback : (T)Convert.ChangeType(result, typeof(T));
            }
        });
    }

    // ---------------------------------------------------------------- the server's clock

    /// <summary>The database server's time, which documents take when their date may not be edited.</summary>
    public DateTime GetServerTime()
    {
        return this.Ask("SELECT localtimestamp", DateTime.Now);
    }

    public DateTime sew() { return this.GetServerTime(); }

    /// <summary>The database server's date.</summary>
    public DateTime GetServerDate()
    {
        return this.GetServerTime().Date;
    }

    // ---------------------------------------------------------------- units

    /// <summary>How many base units one <paramref name="unit"/> of the item holds; <paramref name="fallback"/> for a unit the item does not have.</summary>
    public decimal GetConversion(string item, string unit, int fallback)
    {
        return this.Ask("SELECT factor FROM item_unit WHERE item_code = @p0 AND unit = @p1", (decimal)fallback, item, unit);
    }

    public decimal sew(string item, string unit, int fallback) { return this.GetConversion(item, unit, fallback); }

    /// <summary>The unit's factor (1 for a unit the item does not have).</summary>
    public decimal sey(string item, string unit)
    {
        return this.GetConversion(item, unit, 1);
    }

    public decimal GetUnitPrice(string item, string unit) { return this.sey(item, unit); }
    public decimal GetPrice(string item, string unit) { return this.sey(item, unit); }

    /// <summary>A quantity in <paramref name="unit"/> as base units (2 boxes of 12 give 24).</summary>
    public decimal ConvertQuantity(string item, string unit, decimal quantity)
    {
        return quantity * this.sey(item, unit);
    }

    public decimal sew(string item, string unit, decimal quantity) { return this.ConvertQuantity(item, unit, quantity); }
    public decimal Calculate(string item, string unit, decimal quantity) { return this.ConvertQuantity(item, unit, quantity); }

    /// <summary>The item's base unit (the unit of factor 1); empty when none is set.</summary>
    public string GetBaseUnit(string item)
    {
        return this.Ask("SELECT min(unit) FROM item_unit WHERE item_code = @p0 AND factor = 1", string.Empty, item);
    }

    /// <summary>A price per <paramref name="units"/> base units as the price of one base unit; no units leave the price as it is.</summary>
    public decimal PerBaseUnit(decimal price, decimal units)
    {
        return units == 0m ? price : price / units;
    }

    public decimal sew(decimal price, decimal units) { return this.PerBaseUnit(price, units); }
    public decimal Calculate(decimal price, decimal units) { return this.PerBaseUnit(price, units); }
    public decimal ComputeAmount(decimal price, decimal units) { return this.PerBaseUnit(price, units); }

    // ---------------------------------------------------------------- percentages and prices

    /// <summary>A rate's share of an amount (tax or discount): amount × rate / 100.</summary>
    public decimal Percent(decimal amount, decimal rate)
    {
        return amount * rate / 100m;
    }

    public decimal sex(decimal amount, decimal rate) { return this.Percent(amount, rate); }
    public decimal sex(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }
    public decimal GetDiscount(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }

    /// <summary>
    /// The item's price per <paramref name="unit"/> at the price level for the quantity: the price
    /// of the highest minimum quantity not above it; 0 when the item has none.
    /// </summary>
    public decimal GetPrice(string item, string unit, string level, decimal quantity)
    {
        return this.Ask("SELECT price FROM item_price WHERE item_code = @p0 AND unit = @p1 AND price_level = @p2 AND min_quantity <= @p3 "
            + "ORDER BY min_quantity DESC LIMIT 1", 0m, item, unit, level, quantity);
    }

    public decimal GetUnitPrice(string item, string unit, string level, decimal quantity) { return this.GetPrice(item, unit, level, quantity); }

    // ---------------------------------------------------------------- stock on hand

    /// <summary>The item's stock at the location, in base units.</summary>
    public decimal GetStock(string item, string location)
    {
        return this.Ask("SELECT quantity FROM stock_on_hand WHERE item_code = @p0 AND location = @p1", 0m, item, location);
    }

    /// <summary>
    /// Puts a stock movement into the batch: <paramref name="quantity"/> (negative for goods going
    /// out; in <paramref name="unit"/> with <paramref name="inUnit"/>, else in base units) is added
    /// to the item's stock at the location when the batch is saved.
    /// </summary>
    public void PostStock(string item, string location, string unit, decimal quantity, decimal cost, string category, bool inUnit, ref BatchWriter batch)
    {
        decimal baseQuantity = inUnit ? this.ConvertQuantity(item, unit, quantity) : quantity;
        batch.SetSql("INSERT INTO stock_on_hand (item_code, location, quantity) VALUES (@item, @location, @quantity) "
            + "ON CONFLICT (item_code, location) DO UPDATE SET quantity = stock_on_hand.quantity + EXCLUDED.quantity");
        batch.AddValue("item", item);
        batch.AddValue("location", location);
        batch.AddValue("quantity", baseQuantity);
        batch.EndStatement();
    }

    public void UpdateStock(string item, string location, string unit, decimal quantity, decimal cost, string category, bool inUnit, ref BatchWriter batch) { this.PostStock(item, location, unit, quantity, cost, category, inUnit, ref batch); }
    public void sew(string item, string location, string unit, decimal quantity, decimal cost, string category, bool inUnit, ref BatchWriter batch) { this.PostStock(item, location, unit, quantity, cost, category, inUnit, ref batch); }

    /// <summary>
    /// Whether the location has stock for <paramref name="quantity"/> of the item in
    /// <paramref name="unit"/>: a line being edited gives its own <paramref name="lineBaseQuantity"/>
    /// back first. A shortage is shown with the stock there is.
    /// </summary>
    public bool CheckStock(string item, decimal quantity, string unit, string location, string category, DataHelper.EditMode mode, decimal lineBaseQuantity)
    {
        decimal available = this.GetStock(item, location);
        if (mode != DataHelper.EditMode.New && mode != DataHelper.EditMode.Add && mode != DataHelper.EditMode.Insert)
        {
            available += lineBaseQuantity;
        }
        decimal needed = this.ConvertQuantity(item, unit, quantity);
        if (needed <= available)
        {
            return true;
        }
        MessageBox.Show(item + ": " + available.ToString("n", System.Globalization.CultureInfo.CurrentCulture), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return false;
    }
}
