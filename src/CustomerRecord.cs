using System.Windows.Forms;

/// <summary>
/// The customer header of a document (name, address, contact, terms and amounts) for one account,
/// edited in a dialog. The caller sets every value, calls Save, and takes the values back only when
/// Save gives 0 (the dialog was confirmed); after Cancel it gives 1 and every value stays what the
/// caller set. The header id is shown but not changed here: the document's save draws it.
/// </summary>
internal sealed class CustomerRecord : FieldDialog
{
    /// <summary>
    /// The account is fixed for the life of the dialog and has no setter or getter.
    /// </summary>
    private readonly string account;
    /// <summary>
    /// The header id is only displayed, and this class never assigns it outside SetDocumentId.
    /// </summary>
    private string documentId = string.Empty;
    private string sourceAddress = string.Empty;
    private string customerName = string.Empty;
    private string customerStreet = string.Empty;
    private string customerCity = string.Empty;
    private string customerPostCode = string.Empty;
    private string customerRegion = string.Empty;
    private string attributeOne = string.Empty;
    private string attributeTwo = string.Empty;
    private string attributeThree = string.Empty;
    private string attributeFour = string.Empty;
    private string attributeFive = string.Empty;
    private decimal taxAmount;
    private decimal netAmount;
    private int dueDays;
    private string paymentTerms = string.Empty;
    private bool flagOne;
    private decimal baseAmount;
    private string contactEmail = string.Empty;
    private string contactWeb = string.Empty;
    private string referenceTwo = string.Empty;
    private string noteOne = string.Empty;
    private string noteTwo = string.Empty;
    private string noteThree = string.Empty;
    private string remarks = string.Empty;

    public CustomerRecord(string account)
        : base("Customer")
    {
        // A null account is kept as empty, so the read-only field always gets a string.
        this.account = account ?? string.Empty;
    }

    /// <summary>
    /// Every string setter turns null into empty, so the string getters never return null.
    /// </summary>
    public void SetDocumentId(string value) { this.documentId = value ?? string.Empty; }
    public void SetSourceAddress(string value) { this.sourceAddress = value ?? string.Empty; }
    public void SetCustomerName(string value) { this.customerName = value ?? string.Empty; }
    public void SetCustomerStreet(string value) { this.customerStreet = value ?? string.Empty; }
    public void SetCustomerCity(string value) { this.customerCity = value ?? string.Empty; }
    public void SetCustomerPostCode(string value) { this.customerPostCode = value ?? string.Empty; }
    public void SetCustomerRegion(string value) { this.customerRegion = value ?? string.Empty; }
    public void SetAttributeOne(string value) { this.attributeOne = value ?? string.Empty; }
    public void SetAttributeTwo(string value) { this.attributeTwo = value ?? string.Empty; }
    public void SetAttributeThree(string value) { this.attributeThree = value ?? string.Empty; }
    public void SetAttributeFour(string value) { this.attributeFour = value ?? string.Empty; }
    public void SetAttributeFive(string value) { this.attributeFive = value ?? string.Empty; }
    public void SetTaxAmount(decimal value) { this.taxAmount = value; }
    public void SetNetAmount(decimal value) { this.netAmount = value; }
    public void SetDueDays(int value) { this.dueDays = value; }
    public void SetPaymentTerms(string value) { this.paymentTerms = value ?? string.Empty; }
    public void SetFlagOne(bool value) { this.flagOne = value; }
    public void SetBaseAmount(decimal value) { this.baseAmount = value; }
    public void SetContactEmail(string value) { this.contactEmail = value ?? string.Empty; }
    public void SetContactWeb(string value) { this.contactWeb = value ?? string.Empty; }
    public void SetReferenceTwo(string value) { this.referenceTwo = value ?? string.Empty; }
    public void SetNoteOne(string value) { this.noteOne = value ?? string.Empty; }
    public void SetNoteTwo(string value) { this.noteTwo = value ?? string.Empty; }
    public void SetNoteThree(string value) { this.noteThree = value ?? string.Empty; }
    public void SetRemarks(string value) { this.remarks = value ?? string.Empty; }

    public string GetDocumentId() { return this.documentId; }
    public string GetSourceAddress() { return this.sourceAddress; }
    public string GetCustomerName() { return this.customerName; }
    public string GetCustomerStreet() { return this.customerStreet; }
    public string GetCustomerCity() { return this.customerCity; }
    public string GetCustomerPostCode() { return this.customerPostCode; }
    public string GetCustomerRegion() { return this.customerRegion; }
    public string GetAttributeOne() { return this.attributeOne; }
    public string GetAttributeTwo() { return this.attributeTwo; }
    public string GetAttributeThree() { return this.attributeThree; }
    public string GetAttributeFour() { return this.attributeFour; }
    public string GetAttributeFive() { return this.attributeFive; }
    public decimal GetTaxAmount() { return this.taxAmount; }
    public decimal GetNetAmount() { return this.netAmount; }
    public int GetDueDays() { return this.dueDays; }
    public string GetPaymentTerms() { return this.paymentTerms; }
    public bool GetFlagOne() { return this.flagOne; }
    public decimal GetBaseAmount() { return this.baseAmount; }
    public string GetContactEmail() { return this.contactEmail; }
    public string GetContactWeb() { return this.contactWeb; }
    public string GetReferenceTwo() { return this.referenceTwo; }
    public string GetNoteOne() { return this.noteOne; }
    public string GetNoteTwo() { return this.noteTwo; }
    public string GetNoteThree() { return this.noteThree; }
    public string GetRemarks() { return this.remarks; }

    /// <summary>Shows the values for editing: 0 after OK, when every value takes the typed one; 1 after Cancel.</summary>
    public int Save()
    {
        // Account and id are shown read-only and never read back. After OK they keep the values
        // given to the constructor and to SetDocumentId.
        this.AddReadOnlyField("accountEdit", "Account", this.account);
        this.AddReadOnlyField("documentIdEdit", "Id", this.documentId);
        // Every text box is kept in this array so the typed text can be read after the dialog
        // closes.
        TextBox[] texts =
        {
            this.AddTextField("sourceAddressEdit", "Source address", this.sourceAddress),
            this.AddTextField("customerNameEdit", "Name", this.customerName),
            this.AddTextField("customerStreetEdit", "Street", this.customerStreet),
            this.AddTextField("customerCityEdit", "City", this.customerCity),
            this.AddTextField("customerPostCodeEdit", "Post code", this.customerPostCode),
            this.AddTextField("customerRegionEdit", "Region", this.customerRegion),
            this.AddTextField("attributeOneEdit", "Attribute 1", this.attributeOne),
            this.AddTextField("attributeTwoEdit", "Attribute 2", this.attributeTwo),
            this.AddTextField("attributeThreeEdit", "Attribute 3", this.attributeThree),
            this.AddTextField("attributeFourEdit", "Attribute 4", this.attributeFour),
            this.AddTextField("attributeFiveEdit", "Attribute 5", this.attributeFive),
            this.AddTextField("paymentTermsEdit", "Payment terms", this.paymentTerms),
            this.AddTextField("contactEmailEdit", "E-mail", this.contactEmail),
            this.AddTextField("contactWebEdit", "Web", this.contactWeb),
            this.AddTextField("referenceTwoEdit", "Reference", this.referenceTwo),
            this.AddTextField("noteOneEdit", "Note 1", this.noteOne),
            this.AddTextField("noteTwoEdit", "Note 2", this.noteTwo),
            this.AddTextField("noteThreeEdit", "Note 3", this.noteThree),
            this.AddTextField("remarksEdit", "Remarks", this.remarks),
        };
        NumericUpDown taxBox = this.AddAmountField("taxAmountEdit", "Tax", this.taxAmount);
        NumericUpDown netBox = this.AddAmountField("netAmountEdit", "Net", this.netAmount);
        NumericUpDown baseBox = this.AddAmountField("baseAmountEdit", "Base", this.baseAmount);
        // Due days goes through the amount field like the decimal values. The int widens to
        // decimal here and is cast back when read after OK.
        NumericUpDown daysBox = this.AddAmountField("dueDaysEdit", "Due days", this.dueDays);
        CheckBox flagBox = this.AddCheckField("flagOneEdit", "Flag", this.flagOne);
        // Cancel returns before any field is written, so every value, including ones typed and
        // then abandoned, stays what the caller set.
        if (this.ShowModal() != Confirmed)
        {
            return 1;
        }
        // These reads go by position in the texts array, so index N must be the Nth AddTextField
        // call above. Reordering, adding or removing a text field without shifting these indexes
        // stores each value in the wrong field.
        this.sourceAddress = texts[0].Text.Trim();
        this.customerName = texts[1].Text.Trim();
        this.customerStreet = texts[2].Text.Trim();
        this.customerCity = texts[3].Text.Trim();
        this.customerPostCode = texts[4].Text.Trim();
        this.customerRegion = texts[5].Text.Trim();
        this.attributeOne = texts[6].Text.Trim();
        this.attributeTwo = texts[7].Text.Trim();
        this.attributeThree = texts[8].Text.Trim();
        this.attributeFour = texts[9].Text.Trim();
        this.attributeFive = texts[10].Text.Trim();
        this.paymentTerms = texts[11].Text.Trim();
        this.contactEmail = texts[12].Text.Trim();
        this.contactWeb = texts[13].Text.Trim();
        this.referenceTwo = texts[14].Text.Trim();
        this.noteOne = texts[15].Text.Trim();
        this.noteTwo = texts[16].Text.Trim();
        this.noteThree = texts[17].Text.Trim();
        this.remarks = texts[18].Text.Trim();
        // Amounts take the controls' decimal values as they stand, with no rounding here.
        this.taxAmount = taxBox.Value;
        this.netAmount = netBox.Value;
        this.baseAmount = baseBox.Value;
        // The decimal-to-int cast drops any fraction toward zero, so a typed 30.7 is stored as 30
        // due days.
        this.dueDays = (int)daysBox.Value;
        this.flagOne = flagBox.Checked;
        return 0;
    }
}
