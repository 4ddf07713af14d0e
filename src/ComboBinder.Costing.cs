using System;
using System.Data;
using System.Globalization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

/// <summary>
/// The allocation and sale forms' pick lists and checks under the names they call them by: the
/// customer look-up, an item's units, the warehouse lock, the document hold, a customer's currency,
/// credit limit and name (chart of accounts, customer_credit), a currency's rate, the serials a
/// sale takes out that are not in stock, a line's four discount rates, the batches (cost layers) it can
/// take from, the minimum-price warning, and the sale's next header number (its detail row's
/// Exists is ComboBinder.Docs2's).
/// </summary>
internal sealed partial class ComboBinder
{
    public void FillLookup(LookUpEdit lookup, string sql) { this.Bind(lookup, sql); }

    public void FillUnitItems(RepositoryItemComboBox units, string itemCode) { this.FillUnits(units, itemCode); }

    public void UpdateEntryState(string document, string table, bool hold, string station, string userId) { this.SetLock(document, table, hold, station, userId); }

    /// <summary>The currency a customer's documents are kept in: his account's, else the home currency.</summary>
    public string GetStatus(string customer)
    {
        DataRow row = this.First("SELECT currency FROM account WHERE code = @code", "code", customer ?? string.Empty);
        string currency = row == null ? string.Empty : DataHelper.ToText(row["currency"]);
        return currency.Length > 0 ? currency : AppSettings.BaseCurrency;
    }

    public void ReadRate(string currency, ref decimal rate, ref string first, ref string second, ref string third, ref string fourth) { this.ParseRate(currency, ref rate, ref first, ref second, ref third, ref fourth); }

    /// <summary>
    /// What a sale takes from its customer (the allocation form's order): the name and currency of his
    /// account and his credit limit at the session's branch. The chart holds none of the other
    /// defaults (memo, tax mode, address, tax rule and rate, terms, tax code), which come back empty or 0.
    /// </summary>
    public void ReadRecord(string customer, out string name, out string memo, out string currency, out string taxMode, out string address,
        out int count, out decimal creditLimit, out string taxRule, out decimal taxRate, out string terms, out string taxCode)
    {
        memo = taxMode = address = taxRule = terms = taxCode = string.Empty;
        count = 0;
        taxRate = 0m;
        this.CustomerFacts(customer, out name, out currency, out creditLimit);
    }

    /// <summary>
    /// What a sale takes from its customer (the sale voucher's order): his account's currency (the
    /// base currency when he has none, as GetCategory gives it), name and his credit limit. The
    /// chart holds none of the other defaults (address, contact, tax mode, account, credit days,
    /// tax rule and rate, company, carrier, tax code), which come back empty or 0.
    /// </summary>
    public void ebb(string customer, out string address, out string contact, out string currency, out string taxMode, out string account,
        out int creditDays, out decimal creditLimit, out string taxRule, out decimal taxRate, out string name, out string company,
        out string carrier, out string taxCode)
    {
        address = contact = taxMode = account = taxRule = company = carrier = taxCode = string.Empty;
        creditDays = 0;
        taxRate = 0m;
        this.CustomerFacts(customer, out name, out currency, out creditLimit);
        currency = this.GetCategory(customer);
    }

    /// <summary>The customer's name and currency (chart of accounts) and his credit limit at the session's branch.</summary>
    private void CustomerFacts(string customer, out string name, out string currency, out decimal creditLimit)
    {
        name = currency = string.Empty;
        DataRow row = this.First("SELECT name, currency FROM account WHERE code = @code", "code", customer ?? string.Empty);
        if (row != null)
        {
            name = DataHelper.ToText(row["name"]);
            currency = DataHelper.ToText(row["currency"]);
        }
        creditLimit = this.aoww(customer);
    }

    /// <summary>The customer's credit limit at the session's branch; 0 (no limit) when none is set.</summary>
    public decimal aoww(string customer)
    {
        DataRow credit = this.First("SELECT credit_limit FROM customer_credit WHERE customer_code = @code AND branch = @branch",
            "code", customer ?? string.Empty, "branch", AppSettings.BranchCode);
        return credit == null ? 0m : DataHelper.ToDecimal(credit["credit_limit"]);
    }

    public string ebe(DataTable serials, DateTime date) { return this.ebd(serials, date); }

    /// <summary>
    /// The customer's discount on the item: there is no table of customer discounts, so the mode is
    /// empty and every amount 0.
    /// </summary>
    public void ebb(string customer, string item, out string mode, out decimal discount, out decimal taxBase, out decimal tax, out decimal luxuryTax)
    {
        mode = string.Empty;
        discount = taxBase = tax = luxuryTax = 0m;
    }

    /// <summary>
    /// A line's four discount rates: the item's at the price level in use (item_discount, as
    /// ApplyDiscounts reads them), 0 where it has none. The line's warehouse does not change them.
    /// </summary>
    public void GetCostBreakdown(string item, string company, string unit, string warehouse, decimal price, ref decimal discount1,
        ref decimal discount2, ref decimal discount3, ref decimal discount4, string postingMethod)
    {
        discount1 = discount2 = discount3 = discount4 = 0m;
        this.ApplyDiscounts(item, company, unit, AppSettings.PriceLevel, price, ref discount1, ref discount2, ref discount3, ref discount4, postingMethod);
    }

    /// <summary>
    /// The batches a line can take the item from at the warehouse: the cost layers (FIFO) that still
    /// hold some of it, oldest first, as rows of receipt, line, quantity left (in the line's unit),
    /// included flag and cost. With one batch its values come back at once; with several the mode
    /// asks for a pick (StringResolver -1292827428) and the table holds them; with none all stays empty.
    /// </summary>
    public void GetTransactionOptions(string item, string unit, string warehouse, decimal quantity, ref decimal amount, ref string code,
        ref string name, ref bool included, ref decimal cost, ref string mode, ref DataTable batches)
    {
        DataTable rows = DataAccess.ReadRows(this.connection, "SELECT document_no, line_id, remaining, false AS included, cost FROM cost_layer "
            + "WHERE item_code = @item AND location = @location AND remaining > 0 ORDER BY entry_date, document_no, line_id",
            "item", item ?? string.Empty, "location", warehouse ?? string.Empty);
        mode = string.Empty;
        batches = null;
        if (rows == null || rows.Rows.Count == 0)
        {
            return;
        }
        decimal factor = new PriceCalculator(this.connection).sey(item, unit);
        foreach (DataRow row in rows.Rows)
        {
            row[2] = factor == 0m ? DataHelper.ToDecimal(row[2]) : DataHelper.ToDecimal(row[2]) / factor;
        }
        if (rows.Rows.Count > 1)
        {
            mode = StringResolver.sen(-1292827428);
            batches = rows;
            return;
        }
        code = DataHelper.ToText(rows.Rows[0][0]);
        name = DataHelper.ToText(rows.Rows[0][1]);
        amount = DataHelper.ToDecimal(rows.Rows[0][2]);
        included = false;
        cost = DataHelper.ToDecimal(rows.Rows[0][4]);
    }

    /// <summary>
    /// A warning when a line's price is under the minimum price (at it too, unless strict); empty when
    /// it is not, or when there is no minimum.
    /// </summary>
    public string ebb(decimal price, decimal minimum, bool strict)
    {
        if (minimum <= 0m || price > minimum || (strict && price == minimum))
        {
            return string.Empty;
        }
        return price.ToString("n", CultureInfo.CurrentCulture) + " / " + minimum.ToString("n", CultureInfo.CurrentCulture);
    }

    public string NextCode(string table, string column) { return this.NextNumber(table, column); }
}
