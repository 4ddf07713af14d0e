using System;
using System.Collections;
using System.Data;

/// <summary>What a customer owes, as a sale stores it with its header (EntryEditForm5).</summary>
internal static class BalanceCalculator3
{
    /// <summary>
    /// The customer's balance with this sale: the sale's total and the customer's credit entries
    /// (table payment) up to the sale's date. The sale's item rows do not change it.
    /// </summary>
    public static decimal GetOutstanding(DateTime date, string customer, decimal total, ArrayList itemRows)
    {
        DataRow row = DataAccess.FirstRow(AppContext.CurrentUser, "SELECT COALESCE(sum(amount), 0) AS owed FROM payment WHERE customer_code = @customer AND entry_date <= @date",
            "customer", customer ?? string.Empty, "date", date);
        return total + (row == null ? 0m : DataHelper.ToDecimal(row["owed"]));
    }
}
