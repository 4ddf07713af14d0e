using System.Data;

/// <summary>The open-item postings and check under the names the allocation form calls them by.</summary>
internal sealed partial class DocumentValidator
{
    public void pun(string itemCode, string itemType, decimal quantity, decimal amount, ref BatchWriter batch) { this.PostMovement(itemCode, itemType, quantity, amount, ref batch); }

    public string puo(DataTable items, string itemType) { return this.ValidateItems(items, itemType); }
}
