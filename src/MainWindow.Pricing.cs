/// <summary>The menu items of the pricing and handler-host forms.</summary>
internal partial class MainWindow
{
    /// <summary>
    /// The pricing form and the handler-host form, which only DialogRunner opens otherwise, each
    /// for the document types DialogRunner gives it, entered by the signed-in user.
    /// </summary>
    internal void AddPricingItems()
    {
        foreach (string type in new string[] { AccountTypes.accz, AccountTypes.acda })
        {
            string documentType = type;
            AddItem(documentsMenu, "PricingForm (" + documentType + ")", () => new PricingForm(AccessChecker.AccessLevel2, documentType));
        }
        AddItem(documentsMenu, "HandlerHostForm (" + AccountTypes.acdh + ")", () => new HandlerHostForm(AccessChecker.AccessLevel2, AccountTypes.acdh));
    }
}
