/// <summary>
/// Shapes of records that the forms hand to the calculators.
/// </summary>
internal static class Records
{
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
