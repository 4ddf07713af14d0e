using System;
using System.Data;
using System.Globalization;
using DevExpress.XtraEditors;

/// <summary>
/// The pricing form's checks and defaults (PricingForm): its warehouse and codes, a customer's
/// shipping limit (shipping_limit), discounts (customer_discount, item_discount) and default
/// account, a line's net price against the standard price, the closed period of its stock, its
/// number and hold, and the names under which it calls the binder's lists and rates.
/// </summary>
internal sealed partial class ComboBinder
{
    /// <summary>Whether the document's warehouse is open (IsWarehouseOpen).</summary>
    public bool IsBankValid(string warehouse) { return this.IsWarehouseOpen(warehouse); }

    /// <summary>Whether a package, batch, lot or serial code of the header names an item.</summary>
    public bool IsCodeValid(string code)
    {
        return this.First("SELECT 1 FROM item WHERE code = @code", "code", code ?? string.Empty) != null;
    }

    /// <summary>The most shipping the customer's documents may carry; 0 when no limit is set.</summary>
    public decimal GetShippingLimit(string customer)
    {
        DataRow row = this.First("SELECT amount FROM shipping_limit WHERE customer_code = @code", "code", customer ?? string.Empty);
        return row == null ? 0m : DataHelper.ToDecimal(row["amount"]);
    }

    /// <summary>
    /// Whether a document's lines may move stock on the date: empty, or the closed period's notice
    /// (GetPeriodNotice); a document without lines moves none.
    /// </summary>
    public string CheckStockPeriod(DataTable lines, DateTime date)
    {
        return lines == null || lines.Rows.Count == 0 ? string.Empty : this.GetPeriodNotice(date);
    }

    public string GetPeriodWarning(DateTime date) { return this.GetPeriodNotice(date); }

    /// <summary>Whether a document of that number has been posted (has journal lines).</summary>
    public bool aowz(string documentNo)
    {
        return this.First("SELECT 1 FROM journal WHERE document_no = @document LIMIT 1", "document", documentNo ?? string.Empty) != null;
    }

    public void Register(string document, string table, bool hold, string station, string userId) { this.SetLock(document, table, hold, station, userId); }
    public void ReleaseLock(string document, string table, bool hold, string station, string userId) { this.SetLock(document, table, hold, station, userId); }
    public void LoadLookup(LookUpEdit lookup, string sql) { this.Bind(lookup, sql); }
    public void LoadModeSettings(string currency, ref decimal rate, ref string first, ref string second, ref string third, ref string fourth) { this.ReadRate(currency, ref rate, ref first, ref second, ref third, ref fourth); }

    /// <summary>
    /// What a document takes from its customer's account: its code, name and currency (the chart
    /// of accounts). The chart holds none of the other defaults, which come back empty or 0.
    /// </summary>
    public void LoadItem(string account, out string code, out string memo, out string currency, out string unit, out string category,
        out int lineCount, out decimal price, out string taxSource, out decimal taxRate, out string warehouse, out string ledger,
        out string accountCode, out string taxCode)
    {
        code = memo = currency = unit = category = taxSource = warehouse = ledger = accountCode = taxCode = string.Empty;
        lineCount = 0;
        price = taxRate = 0m;
        DataRow row = this.First("SELECT code, name, currency FROM account WHERE code = @code", "code", account ?? string.Empty);
        if (row != null)
        {
            code = accountCode = DataHelper.ToText(row["code"]);
            memo = DataHelper.ToText(row["name"]);
            currency = DataHelper.ToText(row["currency"]);
        }
    }

    /// <summary>
    /// The customer's discount mode and four discount rates for the item (customer_discount; an
    /// empty item code gives the customer's own, for every item); all empty or 0 when none is set.
    /// </summary>
    public void LookupItemRates(string customer, string item, out string mode, out decimal discount1, out decimal discount2,
        out decimal discount3, out decimal discount4)
    {
        DataRow row = this.First("SELECT mode, discount1, discount2, discount3, discount4 FROM customer_discount WHERE customer_code = @customer AND item_code = @item",
            "customer", customer ?? string.Empty, "item", item ?? string.Empty);
        mode = row == null ? string.Empty : DataHelper.ToText(row["mode"]);
        discount1 = row == null ? 0m : DataHelper.ToDecimal(row["discount1"]);
        discount2 = row == null ? 0m : DataHelper.ToDecimal(row["discount2"]);
        discount3 = row == null ? 0m : DataHelper.ToDecimal(row["discount3"]);
        discount4 = row == null ? 0m : DataHelper.ToDecimal(row["discount4"]);
    }

    /// <summary>
    /// The item's four discounts at the price level (item_discount) take the place of the given
    /// ones; without such discounts the given ones stay. The ledger, unit, price and tax flag do
    /// not change them.
    /// </summary>
    public void ApplyDiscounts(string item, string ledger, string unit, string level, decimal price, ref decimal discount1, ref decimal discount2,
        ref decimal discount3, ref decimal discount4, string taxFlag)
    {
        DataRow row = this.First("SELECT discount1, discount2, discount3, discount4 FROM item_discount WHERE item_code = @item AND price_level = @level",
            "item", item ?? string.Empty, "level", level ?? string.Empty);
        if (row == null)
        {
            return;
        }
        discount1 = DataHelper.ToDecimal(row["discount1"]);
        discount2 = DataHelper.ToDecimal(row["discount2"]);
        discount3 = DataHelper.ToDecimal(row["discount3"]);
        discount4 = DataHelper.ToDecimal(row["discount4"]);
    }

    public void CalculateDiscounts(string item, string ledger, string unit, string level, decimal price, ref decimal discount1, ref decimal discount2,
        ref decimal discount3, ref decimal discount4, string taxFlag)
    {
        this.ApplyDiscounts(item, ledger, unit, level, price, ref discount1, ref discount2, ref discount3, ref discount4, taxFlag);
    }

    /// <summary>
    /// Empty when a line's net price reaches the standard price (or there is none); otherwise the
    /// two prices, as the warning the form shows. With <paramref name="ask"/> the text asks whether
    /// to keep the price.
    /// </summary>
    public string CheckCost(decimal netPrice, decimal standardPrice, bool ask)
    {
        if (standardPrice <= 0m || netPrice >= standardPrice)
        {
            return string.Empty;
        }
        string text = netPrice.ToString("n", CultureInfo.CurrentCulture) + " < " + standardPrice.ToString("n", CultureInfo.CurrentCulture);
        return ask ? text + " ?" : text;
    }


    /// <summary>The customer's default account option (DefaultOptions.aeyp); empty when none is set.</summary>
    public string FindSourceCode(string customer)
    {
        return new DefaultOptions().aeyp(customer ?? string.Empty) ?? string.Empty;
    }

    // ---------------------------------------------------------------- the handler-host form (HandlerHostForm)

    public bool IsStoreActive(string warehouse) { return this.IsWarehouseOpen(warehouse); }
    public string GetPostingReminder(DateTime date) { return this.GetPeriodNotice(date); }
    public string CheckDetailPeriod(DataTable lines, DateTime date) { return this.CheckStockPeriod(lines, date); }
    public string CheckHeaderPeriod(DataTable lines, DateTime date) { return this.CheckStockPeriod(lines, date); }
    public void RegisterOpen(string document, string table, bool hold, string station, string userId) { this.SetLock(document, table, hold, station, userId); }
    public void BindItems(DevExpress.XtraEditors.Repository.RepositoryItemComboBox units, string itemCode) { this.FillUnits(units, itemCode); }

    /// <summary>Whether the staff code (a sales person) stands among the parties.</summary>
    public bool IsStaffActive(string staff)
    {
        return this.First("SELECT 1 FROM party WHERE code = @code", "code", staff ?? string.Empty) != null;
    }

    /// <summary>The customer's credit limit at the session's branch (customer_credit); 0, no limit, when none is set.</summary>
    public decimal GetCreditLimit(string customer)
    {
        DataRow row = this.First("SELECT credit_limit FROM customer_credit WHERE customer_code = @code AND branch = @branch",
            "code", customer ?? string.Empty, "branch", AppSettings.BranchCode);
        return row == null ? 0m : DataHelper.ToDecimal(row["credit_limit"]);
    }

    /// <summary>The customer's term in days (customer_term); 0 when none is set.</summary>
    public int aowu(string customer)
    {
        DataRow row = this.First("SELECT days FROM customer_term WHERE customer_code = @code", "code", customer ?? string.Empty);
        return row == null ? 0 : Convert.ToInt32(row["days"]);
    }

    /// <summary>How often the document has been printed (document_print).</summary>
    public int aowo(string documentNo)
    {
        DataRow row = this.First("SELECT prints FROM document_print WHERE document_no = @document", "document", documentNo ?? string.Empty);
        return row == null ? 0 : Convert.ToInt32(row["prints"]);
    }

    /// <summary>The document has been printed once more.</summary>
    public void aowp(string documentNo)
    {
        this.Run("INSERT INTO document_print (document_no, prints) VALUES (@document, 1) "
            + "ON CONFLICT (document_no) DO UPDATE SET prints = document_print.prints + 1", "document", documentNo ?? string.Empty);
    }
}
