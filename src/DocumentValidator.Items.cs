using System.Data;

/// <summary>
/// The open-item postings and check under the names the sale entry form (ItemEntryForm2) calls
/// them by: a summary account's used (debit) and settled (credit) amounts, and the entries that
/// another document has already taken.
/// </summary>
internal sealed partial class DocumentValidator
{
    public void PostDebit(string itemCode, string itemType, decimal quantity, decimal amount, ref BatchWriter batch) { this.PostMovement(itemCode, itemType, quantity, amount, ref batch); }
    public void PostCredit(string itemCode, string itemType, decimal quantity, decimal amount, ref BatchWriter batch) { this.PostSettlement(itemCode, itemType, quantity, amount, ref batch); }
    public string FindInvalidEntry(DataTable items, string itemType) { return this.ValidateItems(items, itemType); }
}
