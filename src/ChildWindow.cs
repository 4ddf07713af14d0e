using System.Windows.Forms;

/// <summary>
/// Takes the order that a new document is pulled from: its number, its customer and supplier, and
/// the action (document kind) it carries. On a result of 1 the caller copies the four values into
/// its header. No query or table in the program lists the orders to pick from, so the window takes
/// the four values as the user types them. After Cancel every value stays empty.
/// </summary>
internal sealed class ChildWindow : FieldDialog
{
    private readonly TextBox orderNumberEdit;
    private readonly TextBox customerEdit;
    private readonly TextBox supplierEdit;
    private readonly TextBox actionEdit;
    private readonly string[] picked = { string.Empty, string.Empty, string.Empty, string.Empty };

    public ChildWindow(string caption)
        : base(caption)
    {
        this.orderNumberEdit = this.AddTextField("orderNumberEdit", "Order number", string.Empty);
        this.customerEdit = this.AddTextField("customerEdit", "Customer", string.Empty);
        this.supplierEdit = this.AddTextField("supplierEdit", "Supplier", string.Empty);
        this.actionEdit = this.AddTextField("actionEdit", "Action", string.Empty);
    }

    /// <summary>Shows the window. Returns 1 after OK, when the typed values are taken; 2 otherwise.</summary>
    public int ShowPicker()
    {
        int result = this.ShowModal();
        if (result == Confirmed)
        {
            this.picked[0] = this.orderNumberEdit.Text.Trim();
            this.picked[1] = this.customerEdit.Text.Trim();
            this.picked[2] = this.supplierEdit.Text.Trim();
            this.picked[3] = this.actionEdit.Text.Trim();
        }
        return result;
    }

    public string GetOrderNumber() { return this.picked[0]; }

    public string GetCustomerCode() { return this.picked[1]; }

    public string GetSupplierCode() { return this.picked[2]; }

    public string GetAction() { return this.picked[3]; }
}
