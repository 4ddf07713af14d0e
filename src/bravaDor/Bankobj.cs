namespace bravaDor
{
    /// <summary>
    /// Where the bank list (EntryListForm, EntryForm3) keeps its banks: the table that rows are
    /// written to, and the read that lists them with the stored name a second time in the id
    /// column, which the list keeps as the key of the row as stored.
    /// </summary>
    internal static class Bankobj
    {
        /// <summary>The table of banks: one row a bank, its short name (the key) and its full name.</summary>
        public const string Section = "bank";

        /// <summary>The banks as the list reads them (id column = stored name, name, full name), by name.</summary>
        public const string Table = "(SELECT ธนาคาร AS ชุดรายละเอียดธนาคาร, ธนาคาร, ชื่อธนาคาร FROM bank ORDER BY ธนาคาร) AS bank_list";
    }
}
