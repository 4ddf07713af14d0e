/// <summary>The menu items of the costing and allocation forms.</summary>
internal partial class MainWindow
{
    /// <summary>
    /// The sale allocation document and the sale voucher, which only DialogRunner opens in the code:
    /// each opens blank (no document number) for the kind DialogRunner gives it, ready for New; the
    /// voucher once for each of its three kinds.
    /// </summary>
    internal void AddCostingItems()
    {
        AddItem(costingMenu, "AllocationForm (" + AccountTypes.accv + ")", () => new AllocationForm(string.Empty, AccountTypes.accv));
        foreach (string type in new string[] { AccountTypes.acdj, AccountTypes.acdk, AccountTypes.acdl })
        {
            string kind = type;
            AddItem(costingMenu, "CostingForm (" + kind + ")", () => new CostingForm(string.Empty, kind));
        }
    }
}
