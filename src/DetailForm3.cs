using System;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// Shows the record of the item on a document line: its code, barcode, name, unit, type, category
/// and price, as the item table holds them (looked up through DetailSource when the window opens).
/// A code no item has, or an item table that cannot be read, is said under the fields.
/// <code>
/// new DetailForm3(itemCode).ShowDialog();
/// </code>
/// </summary>
internal class DetailForm3 : FieldDialog
{
    private readonly string itemCode;
    private readonly TextBox codeEdit;
    private readonly TextBox barcodeEdit;
    private readonly TextBox nameEdit;
    private readonly TextBox unitEdit;
    private readonly TextBox typeEdit;
    private readonly TextBox categoryEdit;
    private readonly TextBox priceEdit;
    private readonly Label statusLabel;

    public DetailForm3(string itemCode)
        : base("Item " + itemCode)
    {
        this.itemCode = itemCode ?? string.Empty;
        this.codeEdit = this.AddReadOnlyField("codeEdit", "Code", this.itemCode);
        this.barcodeEdit = this.AddReadOnlyField("barcodeEdit", "Barcode", string.Empty);
        this.nameEdit = this.AddReadOnlyField("nameEdit", "Name", string.Empty);
        this.unitEdit = this.AddReadOnlyField("unitEdit", "Unit", string.Empty);
        this.typeEdit = this.AddReadOnlyField("typeEdit", "Type", string.Empty);
        this.categoryEdit = this.AddReadOnlyField("categoryEdit", "Category", string.Empty);
        this.priceEdit = this.AddReadOnlyField("priceEdit", "Price", string.Empty);
        this.statusLabel = this.AddNote("statusLabel", string.Empty);
    }

    /// <summary>Reads the item when the window opens.</summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        this.LoadItem();
    }

    private void LoadItem()
    {
        string code = string.Empty, barcode = string.Empty, name = string.Empty, unit = string.Empty, type = string.Empty, category = string.Empty;
        decimal price = 0m;
        int found = new DetailSource(AppContext.CurrentUser).FindItem(this.itemCode, true, false, ref code, ref barcode, ref name, ref unit, ref price, ref type, ref category);
        if (found == 0)
        {
            this.codeEdit.Text = code;
            this.barcodeEdit.Text = barcode;
            this.nameEdit.Text = name;
            this.unitEdit.Text = unit;
            this.typeEdit.Text = type;
            this.categoryEdit.Text = category;
            this.priceEdit.Text = price.ToString("N2", CultureInfo.CurrentCulture);
        }
        this.statusLabel.Text = found == 0 ? string.Empty : found == -2 ? "The items could not be read." : "No item has this code.";
        this.statusLabel.Visible = found != 0;
    }
}
