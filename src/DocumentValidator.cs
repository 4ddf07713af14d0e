using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// Keeps the open items (table open_item) that settlement and payment documents work off: what of
/// each item a document has used, settled, paid or discounted, and which document has taken it.
/// The Post/Update members queue their change into the caller's batch, so it is saved or dropped
/// with the document; the checks read the table at once.
/// </summary>
internal sealed partial class DocumentValidator
{
    private const string AddTotals =
        "INSERT INTO open_item (item_code, item_type, {0}, {1}) VALUES (@code, @type, @first, @second) " +
        "ON CONFLICT (item_code, item_type) DO UPDATE SET {0} = open_item.{0} + EXCLUDED.{0}, {1} = open_item.{1} + EXCLUDED.{1}";

    /// <summary>Adds the quantity and amount that a document uses of the item (negative to give them back).</summary>
    public void PostMovement(string itemCode, string itemType, decimal quantity, decimal amount, ref BatchWriter batch)
    {
        Queue(ref batch, string.Format(AddTotals, "used_quantity", "used_amount"), itemCode, itemType, quantity, amount);
    }

    /// <summary>Adds the quantity and amount that a document settles of the item (negative to reverse).</summary>
    public void PostSettlement(string itemCode, string itemType, decimal quantity, decimal amount, ref BatchWriter batch)
    {
        Queue(ref batch, string.Format(AddTotals, "settled_quantity", "settled_amount"), itemCode, itemType, quantity, amount);
    }

    /// <summary>Adds a payment's discount and paid amount to the invoice's balance (negative to reverse).</summary>
    public void UpdateBalance(string invoiceCode, string itemType, decimal discount, decimal paid, ref BatchWriter batch)
    {
        Queue(ref batch, string.Format(AddTotals, "discount_amount", "paid_amount"), invoiceCode, itemType, discount, paid);
    }

    /// <summary>Marks the item as taken by the referring document, or frees it again (take false).</summary>
    public void pun(string itemCode, string itemType, string reference, bool take, ref BatchWriter batch)
    {
        batch.Begin(BatchWriter.BatchOperation.Execute, null);
        batch.SetSql("INSERT INTO open_item (item_code, item_type, taken_by) VALUES (@code, @type, @taker) " +
            "ON CONFLICT (item_code, item_type) DO UPDATE SET taken_by = EXCLUDED.taken_by");
        batch.AddValue("code", itemCode);
        batch.AddValue("type", itemType);
        batch.AddValue("taker", take ? reference : null);
        batch.EndStatement();
    }

    private static void Queue(ref BatchWriter batch, string sql, string code, string type, decimal first, decimal second)
    {
        batch.Begin(BatchWriter.BatchOperation.Execute, null);
        batch.SetSql(sql);
        batch.AddValue("code", code);
        batch.AddValue("type", type);
        batch.AddValue("first", first);
        batch.AddValue("second", second);
        batch.EndStatement();
    }

    /// <summary>
    /// Whether other documents work off this one (anything used, settled, paid or discounted, or
    /// taken): 2 when it is in use, or its use cannot be read, so that it must stay; 0 when it is
    /// free. With showMessage the blocking documents, or the error, are shown.
    /// </summary>
    public int CheckUsage(string code, bool showMessage)
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.SetQuery("SELECT item_code, taken_by FROM open_item WHERE item_code = @code AND (taken_by IS NOT NULL " +
            "OR used_quantity <> 0 OR used_amount <> 0 OR settled_quantity <> 0 OR settled_amount <> 0 " +
            "OR paid_amount <> 0 OR discount_amount <> 0)");
        access.AddParameter("code", code);
        DataTable usage = null;
        string error;
        if (access.Fill("open_item", ref usage, out error, true) > 0)
        {
            if (showMessage)
            {
                MessageBox.Show(error, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return 2;
        }
        if (usage.Rows.Count == 0)
        {
            return 0;
        }
        if (showMessage)
        {
            MessageBox.Show(Join(usage, "taken_by", Convert.ToString(usage.Rows[0]["item_code"])), string.Empty,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        return 2;
    }

    /// <summary>
    /// The item codes (column item_code) of the rows whose open item of this type another document
    /// has already taken, comma separated; empty when every row is free.
    /// </summary>
    public string ValidateItems(DataTable items, string itemType)
    {
        if (items == null || !items.Columns.Contains("item_code"))
        {
            return string.Empty;
        }
        List<string> codes = new List<string>();
        foreach (DataRow row in items.Rows)
        {
            codes.Add(Convert.ToString(row["item_code"]));
        }
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.SetQuery("SELECT item_code FROM open_item WHERE item_type = @type AND taken_by IS NOT NULL AND item_code = ANY(@codes)");
        access.AddParameter("type", itemType);
        access.AddParameter("codes", codes.ToArray());
        DataTable taken = null;
        string error;
        if (access.Fill("open_item", ref taken, out error, true) > 0)
        {
            return error;
        }
        return Join(taken, "item_code", string.Empty);
    }

    public string FindLockedDocument(DataTable items, string itemType)
    {
        return this.ValidateItems(items, itemType);
    }

    private static string Join(DataTable table, string column, string fallback)
    {
        List<string> values = new List<string>();
        foreach (DataRow row in table.Rows)
        {
            if (row[column] != DBNull.Value)
            {
                values.Add(Convert.ToString(row[column]));
            }
        }
        return values.Count == 0 ? fallback : string.Join(", ", values);
    }
}
