using System;
using Npgsql;

/// <summary>
/// A typed item code that is an alias (a pack's barcode, table item_alias) of an item: the item's
/// code, and the quantity and price the alias stands for. SetCode looks the typed code up; the
/// grid then takes the item's code (GetCode), the pack's quantity (aqfz/aqga) and the pack's own
/// price (agkz).
/// </summary>
internal sealed class RateProvider
{
    private readonly Connection database;
    private string itemCode = string.Empty;
    private decimal quantity;
    private decimal price;
    private bool found;

    public RateProvider(Connection database)
    {
        this.database = database ?? AppContext.Connection;
    }

    /// <summary>Looks the typed code up among the aliases; an unknown code is no alias.</summary>
    public void SetCode(string code)
    {
        this.found = false;
        this.itemCode = string.Empty;
        this.quantity = 0m;
        this.price = 0m;
        if (string.IsNullOrEmpty(code))
        {
            return;
        }
        try
        {
            this.database.Use(db =>
            {
                using (NpgsqlCommand command = new NpgsqlCommand("SELECT item_code, quantity, price FROM item_alias WHERE alias = @alias", db))
                {
                    command.Parameters.AddWithValue("alias", code.Trim());
                    using (NpgsqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            this.itemCode = reader.GetString(0);
                            this.quantity = reader.IsDBNull(1) ? 0m : reader.GetDecimal(1);
                            this.price = reader.IsDBNull(2) ? 0m : reader.GetDecimal(2);
                            this.found = true;
                        }
                    }
                }
                return 0;
            });
        }
        catch (Exception)
        {
            this.found = false;
        }
    }

    /// <summary>Whether the typed code was an alias.</summary>
    public bool HasAlias() { return this.found; }

    /// <summary>The item the alias stands for.</summary>
    public string GetCode() { return this.itemCode; }

    /// <summary>Whether the alias stands for a quantity of the item (a pack).</summary>
    public bool aqfz() { return this.found && this.quantity > 0m; }

    /// <summary>The quantity the alias stands for.</summary>
    public decimal aqga() { return this.quantity; }

    /// <summary>
    /// A pack with its own price gives the line that price, and its quantity; otherwise price and
    /// quantity stay as they are. Asking twice gives the same.
    /// </summary>
    public void agkz(string unit, ref decimal price, ref decimal quantity)
    {
        if (!this.found)
        {
            return;
        }
        if (this.quantity > 0m)
        {
            quantity = this.quantity;
        }
        if (this.price > 0m)
        {
            price = this.price;
        }
    }
}
