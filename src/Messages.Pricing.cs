using System.Data;

/// <summary>The pricing form's automatic price of an amount (PricingForm).</summary>
internal static partial class Messages
{
    /// <summary>
    /// The price that goes with an amount (table amount_fee: the fee of the highest band the amount
    /// reaches): 0 with the price in <paramref name="value"/>, 1 when no band applies or the bands
    /// cannot be read (value stays). The last argument is not read.
    /// </summary>
    public static int LookupPrice(decimal amount, ref decimal value, bool unused)
    {
        DataAccess access = new DataAccess(AppContext.CurrentUser);
        access.SetQuery("SELECT fee FROM amount_fee WHERE min_amount <= @amount ORDER BY min_amount DESC LIMIT 1");
        access.AddParameter("amount", amount);
        DataTable rows = null;
        if (access.Fill("amount_fee", ref rows, true) > 0 || rows == null || rows.Rows.Count == 0)
        {
            return 1;
        }
        value = DataHelper.ToDecimal(rows.Rows[0][0]);
        return 0;
    }
}
