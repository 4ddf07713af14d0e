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
internal sealed partial class PriceCalculator
{
    /// <summary>How a posting treats what is already posted.</summary>
    public enum PostingFlag
    {
        Add, Update, Offset, Reverse, Cancel, Tum, Remove, RemoveLine, RemoveAll, Delete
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
    public decimal Calculate(decimal price, decimal units) { return this.PerBaseUnit(price, units); }
    public decimal ComputeAmount(decimal price, decimal units) { return this.PerBaseUnit(price, units); }

    // ---------------------------------------------------------------- percentages and prices

    /// <summary>A rate's share of an amount (tax or discount): amount × rate / 100.</summary>
    public decimal Percent(decimal amount, decimal rate)
    {
        return amount * rate / 100m;
    }
    public decimal sex(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }
    public decimal GetDiscount(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }
    public decimal sew(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }
    public decimal ProcessPurchase(decimal amount, decimal rate, string kind) { return this.Percent(amount, rate); }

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
    /// <summary>GetPrice as the line grids ask it, with their currency or price box's text as the level: an empty box is the price level in use.</summary>
    public decimal sey(string item, string unit, string level, decimal quantity) { return this.GetPrice(item, unit, level.Length > 0 ? level : AppSettings.PriceLevel, quantity); }

    /// <summary>
    /// A line's price for a customer, as the forms pass it (item, customer, unit, quantity, the
    /// document's currency and its rate): the item's price for the unit at the price level in use,
    /// in the document's currency (Calculate with the level).
    /// </summary>
    public decimal Calculate(string item, string customer, string unit, decimal quantity, string currency, decimal rate)
    {
        return this.Calculate(item, customer, unit, quantity, currency, rate, AppSettings.PriceLevel);
    }

    /// <summary>The item's tax rate (0 when it has none), and the note on it.</summary>
    public decimal sew(string item, out string note)
    {
        note = this.Ask("SELECT note FROM item_tax WHERE item_code = @p0", string.Empty, item);
        return this.Ask("SELECT rate FROM item_tax WHERE item_code = @p0", 0m, item);
    }

    // ---------------------------------------------------------------- stock on hand

    /// <summary>The item's stock at the location, in base units.</summary>
    public decimal GetStock(string item, string location)
    {
        return this.Ask("SELECT quantity FROM stock_on_hand WHERE item_code = @p0 AND location = @p1", 0m, item, location);
    }

    /// <summary>
    /// Puts a stock movement into the batch: <paramref name="quantity"/> (negative for goods going
    /// out; in <paramref name="unit"/> with <paramref name="inUnit"/>, else in base units) is added
    /// to the item's stock at the location when the batch is saved. Goods coming in at a cost
    /// (per <paramref name="unit"/>) move the location's average cost.
    /// </summary>
    public void PostStock(string item, string location, string unit, decimal quantity, decimal cost, string category, bool inUnit, ref BatchWriter batch)
    {
        decimal factor = inUnit ? this.sey(item, unit) : 1m;
        decimal baseQuantity = quantity * factor;
        decimal baseCost = quantity > 0m ? this.PerBaseUnit(cost, factor) : 0m;
        Queue(batch, "INSERT INTO stock_on_hand (item_code, location, quantity, average_cost) VALUES (@item, @location, @quantity, @cost) "
            + "ON CONFLICT (item_code, location) DO UPDATE SET average_cost = CASE WHEN EXCLUDED.quantity > 0 AND EXCLUDED.average_cost > 0 "
            + "THEN (GREATEST(stock_on_hand.quantity, 0) * stock_on_hand.average_cost + EXCLUDED.quantity * EXCLUDED.average_cost) "
            + "/ (GREATEST(stock_on_hand.quantity, 0) + EXCLUDED.quantity) ELSE stock_on_hand.average_cost END, "
            + "quantity = stock_on_hand.quantity + EXCLUDED.quantity",
            "item", item, "location", location, "quantity", baseQuantity, "cost", baseCost);
    }

    public void UpdateStock(string item, string location, string unit, decimal quantity, decimal cost, string category, bool inUnit, ref BatchWriter batch) { this.PostStock(item, location, unit, quantity, cost, category, inUnit, ref batch); }
    public void UpdateCost(string item, string location, string unit, decimal quantity, decimal cost, string category, bool inUnit, ref BatchWriter batch) { this.PostStock(item, location, unit, quantity, cost, category, inUnit, ref batch); }
    public void ProcessPurchase(string item, string location, string unit, decimal quantity, decimal cost, string category, bool inUnit, ref BatchWriter batch) { this.PostStock(item, location, unit, quantity, cost, category, inUnit, ref batch); }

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

    /// <summary>
    /// Moves a line's stock from its old state to its new one: the old quantity and cost at the
    /// old location, then the new ones at the new location (the caller gives the signs).
    /// </summary>
    public void AdjustStock(string item, string oldLocation, string oldUnit, decimal oldQuantity, decimal oldCost, string newLocation, string newUnit, decimal newQuantity, decimal newCost, string category, bool inUnit, ref BatchWriter batch)
    {
        this.PostStock(item, oldLocation, oldUnit, oldQuantity, oldCost, category, inUnit, ref batch);
        this.PostStock(item, newLocation, newUnit, newQuantity, newCost, category, inUnit, ref batch);
    }

    public void ReplaceStock(string item, string oldLocation, string oldUnit, decimal oldQuantity, decimal oldCost, string newLocation, string newUnit, decimal newQuantity, decimal newCost, string category, bool inUnit, ref BatchWriter batch) { this.AdjustStock(item, oldLocation, oldUnit, oldQuantity, oldCost, newLocation, newUnit, newQuantity, newCost, category, inUnit, ref batch); }

    /// <summary>
    /// An issue line changed from <paramref name="oldQuantity"/> to <paramref name="newQuantity"/>
    /// (base units): the difference goes back to, or out of, the location's stock.
    /// </summary>
    public void UpdateLocationStock(string location, string documentNo, string item, decimal reference, decimal oldQuantity, decimal newQuantity, ref BatchWriter batch)
    {
        this.PostStock(item, location, string.Empty, oldQuantity - newQuantity, 0m, string.Empty, false, ref batch);
    }

    /// <summary>A receipt line changed: the difference comes into, or goes back out of, the location's stock.</summary>
    public void RestoreLocationStock(string location, string documentNo, string item, decimal reference, decimal oldQuantity, decimal newQuantity, ref BatchWriter batch)
    {
        this.PostStock(item, location, string.Empty, newQuantity - oldQuantity, 0m, string.Empty, false, ref batch);
    }

    // ---------------------------------------------------------------- average cost

    /// <summary>The item's average cost (over its locations) for <paramref name="quantity"/> of <paramref name="unit"/>.</summary>
    public decimal GetAverageCost(string item, string unit, int quantity, ref BatchWriter batch)
    {
        decimal perBase = this.Ask("SELECT sum(quantity * average_cost) / NULLIF(sum(quantity), 0) FROM stock_on_hand WHERE item_code = @p0 AND quantity > 0", 0m, item);
        return perBase * this.sey(item, unit) * quantity;
    }

    /// <summary>A line takes goods out at the average cost.</summary>
    public void PostAverageCost(string lineId, string documentNo, string location, string category, string item, decimal quantity, string unit, ref BatchWriter batch)
    {
        this.PostStock(item, location, unit, -quantity, 0m, category, true, ref batch);
    }

    /// <summary>A removed line gives its goods back at its price.</summary>
    public void ReverseAverageCost(string lineId, string documentNo, string location, string item, decimal quantity, string unit, decimal price, ref BatchWriter batch)
    {
        this.PostStock(item, location, unit, quantity, price, string.Empty, true, ref batch);
    }

    /// <summary>A changed line gives its old goods back at the old price and takes the new ones out.</summary>
    public void AdjustAverageCost(string lineId, string documentNo, string item, string category, string oldLocation, decimal oldQuantity, string oldUnit, decimal oldPrice, string newLocation, decimal newQuantity, string newUnit, ref BatchWriter batch)
    {
        this.ReverseAverageCost(lineId, documentNo, oldLocation, item, oldQuantity, oldUnit, oldPrice, ref batch);
        this.PostAverageCost(lineId, documentNo, newLocation, category, item, newQuantity, newUnit, ref batch);
    }

    // ---------------------------------------------------------------- stock cards

    /// <summary>Writes a document line's stock card: what it moved, at which price, cost and tax.</summary>
    public void AddStockCard(string lineId, string documentNo, DateTime date, string docType, string location, string item, decimal quantity, string unit, decimal price, decimal cost, decimal tax, decimal extra, ref BatchWriter batch)
    {
        Queue(batch, "INSERT INTO stock_card (line_id, document_no, doc_type, entry_date, location, item_code, quantity, unit, price, cost, tax, extra) "
            + "VALUES (@line, @document, @type, @date, @location, @item, @quantity, @unit, @price, @cost, @tax, @extra)",
            "line", lineId, "document", documentNo, "type", docType, "date", date, "location", location, "item", item,
            "quantity", quantity, "unit", unit, "price", price, "cost", cost, "tax", tax, "extra", extra);
    }

    public void AddStockCard(string lineId, string documentNo, DateTime date, string docType, string location, string item, decimal quantity, string unit, decimal price, decimal cost, decimal tax, ref BatchWriter batch) { this.AddStockCard(lineId, documentNo, date, docType, location, item, quantity, unit, price, cost, tax, 0m, ref batch); }
    public void sew(string lineId, string documentNo, DateTime date, string docType, string location, string item, decimal quantity, string unit, decimal price, decimal cost, decimal tax, ref BatchWriter batch) { this.AddStockCard(lineId, documentNo, date, docType, location, item, quantity, unit, price, cost, tax, 0m, ref batch); }

    /// <summary>Replaces a document line's stock card.</summary>
    public void UpdateStockCard(string lineId, string documentNo, DateTime date, string docType, string location, string item, decimal quantity, string unit, decimal price, decimal cost, decimal tax, decimal extra, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM stock_card WHERE line_id = @line AND document_no = @document", "line", lineId, "document", documentNo);
        this.AddStockCard(lineId, documentNo, date, docType, location, item, quantity, unit, price, cost, tax, extra, ref batch);
    }

    /// <summary>Removes the stock cards of a document of a type.</summary>
    public void DeleteStockCard(string documentNo, string docType, string kind, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM stock_card WHERE document_no = @document AND doc_type = @type", "document", documentNo, "type", docType);
    }

    /// <summary>Removes the stock card of one line of a document.</summary>
    public void DeleteStockCard(string documentNo, string item, string lineId, string docType, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM stock_card WHERE document_no = @document AND item_code = @item AND line_id = @line AND doc_type = @type",
            "document", documentNo, "item", item, "line", lineId, "type", docType);
    }

    /// <summary>Gives a line's stock card the state of a posting (a reversal, say).</summary>
    public void MarkStockCard(string lineId, string documentNo, string docType, PostingFlag flag, ref BatchWriter batch)
    {
        Queue(batch, "UPDATE stock_card SET state = @state WHERE line_id = @line AND document_no = @document AND doc_type = @type",
            "state", flag.ToString(), "line", lineId, "document", documentNo, "type", docType);
    }

    /// <summary>
    /// Applies a posting to all of a document's stock cards: the removing flags delete them, the
    /// others set their state.
    /// </summary>
    public void ReversePosting(string lineId, string documentNo, string docType, PostingFlag flag, ref BatchWriter batch)
    {
        if (flag == PostingFlag.Remove || flag == PostingFlag.RemoveAll || flag == PostingFlag.RemoveLine || flag == PostingFlag.Delete)
        {
            this.ReverseStock(documentNo, docType, ref batch);
            return;
        }
        Queue(batch, "UPDATE stock_card SET state = @state WHERE document_no = @document AND doc_type = @type",
            "state", flag.ToString(), "document", documentNo, "type", docType);
    }
    public void ProcessPurchase(string lineId, string documentNo, string docType, PostingFlag flag, ref BatchWriter batch) { this.ReversePosting(lineId, documentNo, docType, flag, ref batch); }

    /// <summary>Removes a document's stock cards and its cost layers (its goods leave the books).</summary>
    public void ReverseStock(string documentNo, string docType, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM stock_card WHERE document_no = @document AND doc_type = @type", "document", documentNo, "type", docType);
        Queue(batch, "DELETE FROM cost_layer WHERE document_no = @document", "document", documentNo);
    }
    public void ProcessSales(string documentNo, string docType, ref BatchWriter batch) { this.ReverseStock(documentNo, docType, ref batch); }

    // ---------------------------------------------------------------- cost layers (FIFO)

    /// <summary>Writes the cost layer a receiving line brings in (its quantity in base units, all of it still unused).</summary>
    public void PostCostLayer(string lineId, string documentNo, DateTime date, string user, string category, string location, string item, decimal quantity, string unit, decimal cost, ref BatchWriter batch)
    {
        decimal baseQuantity = this.ConvertQuantity(item, unit, quantity);
        Queue(batch, "INSERT INTO cost_layer (line_id, document_no, entry_date, user_name, category, location, item_code, quantity, remaining, unit, cost) "
            + "VALUES (@line, @document, @date, @user, @category, @location, @item, @quantity, @quantity, @unit, @cost)",
            "line", lineId, "document", documentNo, "date", date, "user", user, "category", category, "location", location,
            "item", item, "quantity", baseQuantity, "unit", unit, "cost", cost);
    }

    /// <summary>Removes the cost layer of a document's line.</summary>
    public void DeleteCostLayer(string lineId, string documentNo, string item, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM cost_layer WHERE line_id = @line AND document_no = @document AND item_code = @item",
            "line", lineId, "document", documentNo, "item", item);
    }

    /// <summary>Removes the cost layer of a line taken off a document.</summary>
    public void RemoveBatch(string lineId, string documentNo, string location, string item, decimal quantity, string batchNumber, decimal netPrice, decimal cost, ref BatchWriter batch)
    {
        this.DeleteCostLayer(lineId, documentNo, item, ref batch);
    }
    public void ProcessPurchase(string lineId, string documentNo, string location, string item, decimal quantity, string batchNumber, decimal netPrice, decimal cost, ref BatchWriter batch) { this.RemoveBatch(lineId, documentNo, location, item, quantity, batchNumber, netPrice, cost, ref batch); }

    /// <summary>Replaces the cost layer of a changed line by one of its new item, quantity and cost.</summary>
    public void UpdateBatch(string lineId, string documentNo, string item, string oldLocation, decimal oldQuantity, string oldUnit, decimal oldNetPrice, decimal oldCost, string location, decimal quantity, string unit, decimal netPrice, decimal cost, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM cost_layer WHERE line_id = @line AND document_no = @document", "line", lineId, "document", documentNo);
        this.PostCostLayer(lineId, documentNo, this.GetServerTime(), AccessChecker.AccessLevel2, location, location, item, quantity, unit, cost, ref batch);
    }

    /// <summary>
    /// Where a document's postings stand: 2 when later documents have used goods it brought in (a
    /// cost layer of it is partly used, or a serial it took in went out again), 1 when it has
    /// postings, 0 when it has none.
    /// </summary>
    public int GetPostingState(string documentNo, string docType)
    {
        return this.Ask("SELECT CASE WHEN EXISTS (SELECT 1 FROM cost_layer WHERE document_no = @p0 AND remaining < quantity) "
            + "OR EXISTS (SELECT 1 FROM serial_entry i JOIN serial_entry o ON o.serial_no = i.serial_no AND o.item_code = i.item_code AND o.direction = 'out' "
            + "AND o.document_no <> i.document_no WHERE i.document_no = @p0 AND i.direction = 'in') THEN 2 "
            + "WHEN EXISTS (SELECT 1 FROM stock_card WHERE document_no = @p0 AND doc_type = @p1) OR EXISTS (SELECT 1 FROM cost_layer WHERE document_no = @p0) THEN 1 ELSE 0 END",
            0, documentNo, docType);
    }
    public int CheckReturns(string documentNo, string docType) { return this.GetPostingState(documentNo, docType); }

    /// <summary>
    /// Whether a document's goods can be taken back: the number of its items whose stock at the
    /// location is below what the document brought in (0 lets the reversal go ahead). A shortage is shown.
    /// </summary>
    public int CheckStockReversal(string lineId, string documentNo, string docType, string party)
    {
        string shortItem = this.Ask("SELECT min(c.item_code) FROM stock_card c LEFT JOIN stock_on_hand s ON s.item_code = c.item_code AND s.location = c.location "
            + "WHERE c.document_no = @p0 AND c.doc_type = @p1 AND c.quantity > 0 AND COALESCE(s.quantity, 0) < c.quantity", string.Empty, documentNo, docType);
        if (shortItem.Length == 0)
        {
            return 0;
        }
        MessageBox.Show(documentNo + ": " + shortItem, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return 1;
    }

    /// <summary>
    /// Whether a document's cost layers can be taken back: 1 (shown) when later documents have used
    /// some of them, else 0.
    /// </summary>
    public int CheckCostReversal(string lineId, string documentNo, string docType, string party, string kind)
    {
        string usedItem = this.Ask("SELECT min(item_code) FROM cost_layer WHERE document_no = @p0 AND remaining < quantity", string.Empty, documentNo);
        if (usedItem.Length == 0)
        {
            return 0;
        }
        MessageBox.Show(documentNo + ": " + usedItem, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return 1;
    }
    public int ProcessPurchase(string lineId, string documentNo, string docType, string party, string kind) { return this.CheckCostReversal(lineId, documentNo, docType, party, kind); }
    public int ProcessSales(string lineId, string documentNo, string docType, string party) { return this.CheckStockReversal(lineId, documentNo, docType, party); }

    // ---------------------------------------------------------------- serial numbers

    /// <summary>A document line takes a serial number in.</summary>
    public void AddStockIn(string serial, string item, string lineId, string documentNo, string docType, string location, decimal price, ref BatchWriter batch)
    {
        Queue(batch, "INSERT INTO serial_entry (serial_no, item_code, line_id, document_no, doc_type, location, price, direction) "
            + "VALUES (@serial, @item, @line, @document, @type, @location, @price, 'in')",
            "serial", serial, "item", item, "line", lineId, "document", documentNo, "type", docType, "location", location, "price", price);
    }
    public void sey(string serial, string item, string lineId, string docType, string documentNo, string group, string location, decimal price, ref BatchWriter batch) { this.AddStockIn(serial, item, lineId, documentNo, docType, location, price, ref batch); }

    /// <summary>A document line takes a serial number in (the argument order of the document entry forms).</summary>
    public void PostSerialEntry(string serial, string lineId, string documentNo, DateTime date, string user, string location, string item, decimal price, ref BatchWriter batch)
    {
        this.AddStockIn(serial, item, lineId, documentNo, string.Empty, location, price, ref batch);
    }

    /// <summary>A document line takes a serial number out.</summary>
    public void AddStockOut(string serial, string item, string lineId, string reference, string location, string documentNo, string docType, string kind, ref BatchWriter batch)
    {
        Queue(batch, "INSERT INTO serial_entry (serial_no, item_code, line_id, document_no, doc_type, location, direction) "
            + "VALUES (@serial, @item, @line, @document, @type, @location, 'out')",
            "serial", serial, "item", item, "line", lineId, "document", documentNo, "type", docType, "location", location);
    }

    public void PostSerialHistory(string serial, string item, string lineId, string reference, string location, string documentNo, string docType, string kind, ref BatchWriter batch) { this.AddStockOut(serial, item, lineId, reference, location, documentNo, docType, kind, ref batch); }

    /// <summary>Removes the serials a document line took in.</summary>
    public void RemoveStockIn(string documentNo, string item, string lineId, string docType, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM serial_entry WHERE document_no = @document AND item_code = @item AND line_id = @line AND direction = 'in'",
            "document", documentNo, "item", item, "line", lineId);
    }

    /// <summary>Removes the serials a document line took out.</summary>
    public void RemoveStockOut(string documentNo, string lineId, string docType, string kind, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM serial_entry WHERE document_no = @document AND line_id = @line AND direction = 'out'",
            "document", documentNo, "line", lineId);
    }

    /// <summary>Removes a serial's movement on a document (the key is the serial and the line id joined by the key separator).</summary>
    public void DeleteSerialEntry(string serialAndLine, string documentNo, string item, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM serial_entry WHERE serial_no || @separator || line_id = @key AND document_no = @document AND item_code = @item",
            "separator", StringResolver.Get(-1292815795), "key", serialAndLine, "document", documentNo, "item", item);
    }

    /// <summary>
    /// Where a line's serials stand: 2 when a serial it took in has gone out on another document,
    /// 1 when it took serials in, 0 when none.
    /// </summary>
    public int GetDetailState(string documentNo, string item, string lineId, string docType)
    {
        return this.Ask("SELECT CASE WHEN EXISTS (SELECT 1 FROM serial_entry i JOIN serial_entry o ON o.serial_no = i.serial_no AND o.item_code = i.item_code "
            + "AND o.direction = 'out' AND o.document_no <> i.document_no WHERE i.document_no = @p0 AND i.item_code = @p1 AND i.line_id = @p2 AND i.direction = 'in') THEN 2 "
            + "WHEN EXISTS (SELECT 1 FROM serial_entry WHERE document_no = @p0 AND item_code = @p1 AND line_id = @p2) THEN 1 ELSE 0 END",
            0, documentNo, item, lineId);
    }

    // ---------------------------------------------------------------- payments, credit and funds

    /// <summary>Writes a document's payment (or credit entry) for a customer.</summary>
    public void PostPayment(string documentNo, string account, DateTime date, string docType, decimal amount, string customer, string branch, string note, ref BatchWriter batch)
    {
        Queue(batch, "INSERT INTO payment (document_no, doc_type, account, entry_date, amount, customer_code, branch, note) "
            + "VALUES (@document, @type, @account, @date, @amount, @customer, @branch, @note)",
            "document", documentNo, "type", docType, "account", account, "date", date, "amount", amount, "customer", customer, "branch", branch, "note", note);
    }

    public void AddPaymentEntry(string documentNo, string account, DateTime date, string docType, decimal amount, string customer, string branch, string note, ref BatchWriter batch) { this.PostPayment(documentNo, account, date, docType, amount, customer, branch, note, ref batch); }

    /// <summary>Removes a document's payments.</summary>
    public void DeletePayment(string documentNo, string docType, ref BatchWriter batch)
    {
        Queue(batch, "DELETE FROM payment WHERE document_no = @document AND doc_type = @type", "document", documentNo, "type", docType);
    }

    public void DeletePaymentEntry(string documentNo, string docType, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }
    public void ProcessPayments(string documentNo, string docType, ref BatchWriter batch) { this.DeletePayment(documentNo, docType, ref batch); }

    /// <summary>What a document's payments come to.</summary>
    public decimal appl(string documentNo)
    {
        return this.Ask("SELECT sum(amount) FROM payment WHERE document_no = @p0", 0m, documentNo);
    }

    /// <summary>
    /// Whether a customer's credit at the branch takes <paramref name="amount"/> more: what his
    /// entries come to plus the amount within his credit limit (no limit set lets everything
    /// pass). A refusal is shown when <paramref name="showMessage"/>.
    /// </summary>
    public bool CheckCreditLimit(string customer, decimal amount, string branch, bool showMessage)
    {
        decimal limit = this.Ask("SELECT credit_limit FROM customer_credit WHERE customer_code = @p0 AND branch = @p1", 0m, customer, branch);
        if (limit <= 0m)
        {
            return true;
        }
        decimal used = this.Ask("SELECT sum(amount) FROM payment WHERE customer_code = @p0 AND branch = @p1", 0m, customer, branch);
        if (used + amount <= limit)
        {
            return true;
        }
        if (showMessage)
        {
            MessageBox.Show(customer + ": " + (used + amount).ToString("n", System.Globalization.CultureInfo.CurrentCulture) + " > "
                + limit.ToString("n", System.Globalization.CultureInfo.CurrentCulture), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        return false;
    }

    /// <summary>Adds an amount (negative to take it off) to a cash fund's balance.</summary>
    public void UpdateFund(string fund, decimal amount, ref BatchWriter batch)
    {
        Queue(batch, "INSERT INTO fund_balance (fund_code, amount) VALUES (@fund, @amount) "
            + "ON CONFLICT (fund_code) DO UPDATE SET amount = fund_balance.amount + EXCLUDED.amount", "fund", fund, "amount", amount);
    }

    public void ProcessPurchase(string fund, decimal amount, ref BatchWriter batch) { this.UpdateFund(fund, amount, ref batch); }

    /// <summary>Queues one statement with its named values (name, value, name, value...).</summary>
    private static void Queue(BatchWriter batch, string sql, params object[] namesAndValues)
    {
        batch.SetSql(sql);
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            batch.AddValue((string)namesAndValues[i], namesAndValues[i + 1]);
        }
        batch.EndStatement();
    }
}
