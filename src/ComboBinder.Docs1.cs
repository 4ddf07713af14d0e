using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

/// <summary>
/// The document forms' pick lists (currencies, warehouses, branches, items of a type, an item's
/// units, the tax modes) and their serial number checks against the serial movements.
/// </summary>
internal sealed partial class ComboBinder
{
    /// <summary>The values of the query's first column, or none when it cannot be read.</summary>
    private List<string> Values(string sql, params object[] namesAndValues)
    {
        List<string> values = new List<string>();
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery(sql);
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            access.AddParameter((string)namesAndValues[i], namesAndValues[i + 1]);
        }
        DataTable rows = null;
        if (access.Fill(string.Empty, ref rows, true) > 0)
        {
            return values;
        }
        foreach (DataRow row in rows.Rows)
        {
            values.Add(DataHelper.ToText(row[0]));
        }
        return values;
    }

    private static void Fill(ComboBoxItemCollection items, IEnumerable<string> values, bool withBlank)
    {
        items.Clear();
        if (withBlank)
        {
            items.Add(string.Empty);
        }
        foreach (string value in values)
        {
            items.Add(value);
        }
    }

    /// <summary>The currencies (their codes) to pick a document's currency from.</summary>
    public void FillCurrencies(ComboBoxEdit combo)
    {
        Fill(combo.Properties.Items, this.Values("SELECT code FROM currency ORDER BY code"), false);
    }

    public void ebh(ComboBoxEdit combo) { this.FillCurrencies(combo); }

    /// <summary>
    /// The open warehouses to post a document to. A document's warehouse stays fixed once it has
    /// lines (UpdateWarehouseState), so locked comes back true.
    /// </summary>
    public void FillWarehouses(ComboBoxEdit combo, DataHelper.EditMode mode, out bool locked)
    {
        Fill(combo.Properties.Items, this.Values("SELECT code FROM warehouse WHERE is_open ORDER BY code"), false);
        locked = true;
    }

    public void ebb(ComboBoxEdit combo, DataHelper.EditMode mode, out bool locked) { this.FillWarehouses(combo, mode, out locked); }

    /// <summary>With lines entered, a locked warehouse can no longer be changed; with none it can.</summary>
    public static void UpdateWarehouseState(ComboBoxEdit combo, bool locked, int lineCount)
    {
        combo.Properties.ReadOnly = locked && lineCount > 0;
    }

    public static void ebb(ComboBoxEdit combo, bool locked, int lineCount) { UpdateWarehouseState(combo, locked, lineCount); }

    /// <summary>Whether the document's warehouse is open (IsWarehouseOpen).</summary>
    public bool IsActive(string warehouse) { return this.IsWarehouseOpen(warehouse); }

    /// <summary>The branches (every warehouse or office) to filter a list by; a blank first entry stands for all.</summary>
    public void BindBranches(ComboBoxEdit combo, bool withBlank)
    {
        Fill(combo.Properties.Items, this.Values("SELECT code FROM warehouse ORDER BY code"), withBlank);
    }

    public void ebc(ComboBoxEdit combo, bool withBlank) { this.BindBranches(combo, withBlank); }

    /// <summary>The two tax modes that the document forms compare their tax combo with.</summary>
    public void FillTaxModes(ComboBoxEdit combo)
    {
        Fill(combo.Properties.Items, new string[] { StringResolver.Get(-1292612818), StringResolver.Get(-1292730028) }, false);
    }

    public void ebc(ComboBoxEdit combo) { this.FillTaxModes(combo); }

    /// <summary>The items of a type (code and name) as the look-up's list; the type is the key the form passes.</summary>
    public void Bind(LookUpEdit lookup, string itemType)
    {
        DataAccess access = new DataAccess(this.connection);
        access.SetQuery("SELECT code, name FROM item WHERE item_type = @type ORDER BY code");
        access.AddParameter("type", itemType ?? string.Empty);
        DataTable items = null;
        if (access.Fill("item", ref items, true) > 0)
        {
            items = new DataTable("item");
            items.Columns.Add("code");
            items.Columns.Add("name");
        }
        lookup.Properties.DataSource = items;
        lookup.Properties.ValueMember = "code";
        lookup.Properties.DisplayMember = "code";
    }

    public void ebb(LookUpEdit lookup, string itemType) { this.Bind(lookup, itemType); }

    /// <summary>The units an item is counted in, as the choices of the line's unit cell.</summary>
    public void FillUnits(RepositoryItemComboBox units, string itemCode)
    {
        Fill(units.Items, this.Values("SELECT unit FROM item_unit WHERE item_code = @item ORDER BY factor, unit", "item", itemCode), false);
    }

    public void ebb(RepositoryItemComboBox units, string itemCode) { this.FillUnits(units, itemCode); }

    /// <summary>The currency's exchange rate (GetRate); the other values are not the currency's and stay as they are.</summary>
    public void ParseRate(string currency, ref decimal rate, ref string first, ref string second, ref string third, ref string fourth)
    {
        rate = this.GetRate(currency);
    }

    /// <summary>
    /// The serials a document takes in that are already in stock (taken in more often than out):
    /// comma separated, empty when there are none. The serials stand in the table's serial column.
    /// </summary>
    public string ValidateSerials(DataTable serials, System.DateTime date)
    {
        return this.SerialsWhere(serials, "> 0");
    }

    /// <summary>The serials a document takes out that are not in stock; empty when all are.</summary>
    public string ebd(DataTable serials, System.DateTime date)
    {
        return this.SerialsWhere(serials, "<= 0");
    }

    private string SerialsWhere(DataTable serials, string stockTest)
    {
        string column = StringResolver.Get(-1292149093);
        List<string> codes = new List<string>();
        if (serials != null && serials.Columns.Contains(column))
        {
            foreach (DataRow row in serials.Rows)
            {
                if (row.RowState != DataRowState.Deleted && DataHelper.ToText(row[column]).Length > 0)
                {
                    codes.Add(DataHelper.ToText(row[column]));
                }
            }
        }
        if (codes.Count == 0)
        {
            return string.Empty;
        }
        List<string> found = this.Values("SELECT s.code FROM unnest(@codes) AS s(code) WHERE (SELECT COUNT(*) FILTER (WHERE direction = 'in') "
            + "- COUNT(*) FILTER (WHERE direction = 'out') FROM serial_entry WHERE serial_no = s.code) " + stockTest, "codes", codes.ToArray());
        return string.Join(", ", found);
    }
}
