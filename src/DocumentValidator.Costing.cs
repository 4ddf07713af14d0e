using System.Data;
using System.Windows.Forms;

/// <summary>
/// The open-item postings and checks under the names the allocation and sale forms call them by, and
/// the sale's own: the customer's credit for more of it, what has been settled of a document, and
/// the removal of a document's open items when it is saved again.
/// </summary>
internal sealed partial class DocumentValidator
{

    public int Validate(string code, bool showMessage, int kind) { return this.CheckUsage(code, showMessage); }

    /// <summary>
    /// Whether the customer's credit at the session's branch takes <paramref name="amount"/> more:
    /// -1 when it does, 0 when it does not (the limit is shown).
    /// </summary>
    public int pun(string customer, decimal amount)
    {
        return new PriceCalculator(AppContext.CurrentUser).CheckCreditLimit(customer, amount, AppSettings.BranchCode, true) ? -1 : 0;
    }

    /// <summary>What other documents have settled and paid of the document's open item (PriceCalculator.GetSettledAmount).</summary>
    public decimal puq(string documentNo) { return new PriceCalculator(AppContext.CurrentUser).GetSettledAmount(documentNo, 1); }

    /// <summary>Frees the open items the document had taken, before it is saved again.</summary>
    public void puo(string documentNo, ref BatchWriter batch)
    {
        batch.Begin(BatchWriter.BatchOperation.Execute, null);
        batch.SetSql("UPDATE open_item SET taken_by = NULL WHERE taken_by = @document");
        batch.AddValue("document", documentNo);
        batch.EndStatement();
    }

    /// <summary>Removes the document's own open items, before it is saved again.</summary>
    public void pup(string documentNo, ref BatchWriter batch)
    {
        batch.Begin(BatchWriter.BatchOperation.Execute, null);
        batch.SetSql("DELETE FROM open_item WHERE item_code = @document");
        batch.AddValue("document", documentNo);
        batch.EndStatement();
    }
}
