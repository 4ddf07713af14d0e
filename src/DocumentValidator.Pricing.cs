/// <summary>
/// The pricing form's checks and removals on a document's open items and payments (PricingForm):
/// whether the document may be voided, the shipping already paid on it, the customer's credit for
/// more shipping, and what a changed document gives up before it is posted again.
/// </summary>
internal sealed partial class DocumentValidator
{

    /// <summary>What payments have settled of the document (GetPaidAmount): the shipping paid on it.</summary>
    public decimal GetPaidShipping(string documentNo) { return this.GetPaidAmount(documentNo); }

    /// <summary>
    /// Whether the customer's credit at the session's branch takes <paramref name="amount"/> more
    /// (PriceCalculator.CheckCreditLimit, which shows a refusal): -1 when it does, 0 when it does not.
    /// </summary>
    public int CheckCreditLimit(string customer, decimal amount)
    {
        return new PriceCalculator(AppContext.CurrentUser).CheckCreditLimit(customer, amount, AppSettings.BranchCode, true) ? -1 : 0;
    }

    /// <summary>All the document's payment entries go, of whatever type.</summary>
    public void DeletePayments(string documentNo, ref BatchWriter batch)
    {
        batch.Begin(BatchWriter.BatchOperation.Execute, null);
        batch.SetSql("DELETE FROM payment WHERE document_no = @document");
        batch.AddValue("document", documentNo);
        batch.EndStatement();
    }

    /// <summary>What the document has taken of open items is free again (RemovePostings).</summary>
    public void DeleteAllocations(string documentNo, ref BatchWriter batch) { this.RemovePostings(documentNo, ref batch); }

    /// <summary>What payments have settled of the document (GetPaidAmount): the credit already used on it.</summary>
    public decimal GetCreditUsed(string documentNo) { return this.GetPaidAmount(documentNo); }
}
