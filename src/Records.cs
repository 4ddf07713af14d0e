/// <summary>
/// Shapes of records that the forms hand to the calculators, and the session values that the
/// adjustment dialogs read under this name.
/// </summary>
internal static class Records
{
    /// <summary>The company the session works for (AppSettings.CompanyCode).</summary>
    public static string CompanyCode => AppSettings.CompanyCode;

    /// <summary>The signed-in user's name (AppSettings.UserName).</summary>
    public static string UserName => AppSettings.UserName;

    /// <summary>
    /// How a balance adjustment is confirmed and written back: the program option BalanceMode
    /// (table app_option); 0 when it is not set.
    /// </summary>
    public static int BalanceMode
    {
        get
        {
            int mode;
            return int.TryParse(DefaultOptions.aeym("BalanceMode"), out mode) ? mode : 0;
        }
    }

    /// <summary>
    /// One line of a document as the stock and due-date checks take it: item code, unit and
    /// quantity. The forms fill it under several names; each is an alias of one of the three.
    /// </summary>
    public struct ItemRow
    {
        public string ItemCode { get; set; }

        public string UnitCode { get; set; }

        public decimal Quantity { get; set; }

        public string Code { get { return this.ItemCode; } set { this.ItemCode = value; } }

        public string pso { get { return this.ItemCode; } set { this.ItemCode = value; } }

        public string Unit { get { return this.UnitCode; } set { this.UnitCode = value; } }

        public string Description { get { return this.UnitCode; } set { this.UnitCode = value; } }

        public string Reference { get { return this.UnitCode; } set { this.UnitCode = value; } }

        public string psp { get { return this.UnitCode; } set { this.UnitCode = value; } }

        public decimal Amount { get { return this.Quantity; } set { this.Quantity = value; } }

        public decimal psq { get { return this.Quantity; } set { this.Quantity = value; } }
    }
}
