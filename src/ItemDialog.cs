using System.Windows.Forms;

/// <summary>
/// Edits a document's four coupon (discount) lines, each a code with an amount, under one reference
/// text. The same method name sets a line's code when given text and its amount when given a
/// number, so a caller sets all four codes, then all four amounts:
/// <code>
/// ItemDialog dialog = new ItemDialog();
/// dialog.afmu(reference);
/// dialog.afmq(code1); ... dialog.afmt(code4);
/// dialog.afmq(amount1); ... dialog.afmt(amount4);
/// if (dialog.ShowEditor() == 1) { reference = dialog.afmu(); code1 = dialog.aqeo(); amount1 = dialog.aqep(); ... }
/// </code>
/// After Cancel every value stays what the caller set. Four more texts (SetField5..8, GetField5..8)
/// carry what a caller keeps beside the four codes: the sale's ship-to (EntryEditForm5).
/// </summary>
internal sealed class ItemDialog : FieldDialog
{
    /// <summary>
    /// Every per-line array and both four-entry initializers below must match this count; the
    /// constructor and ShowEditor index them all by it.
    /// </summary>
    private const int LineCount = 4;

    private readonly TextBox referenceEdit;
    private readonly TextBox[] codeEdits = new TextBox[LineCount];
    private readonly NumericUpDown[] amountEdits = new NumericUpDown[LineCount];
    private string reference = string.Empty;
    /// <summary>
    /// Starts as four empty strings so a getter called before any setter, or after Cancel, returns
    /// empty text rather than null.
    /// </summary>
    private readonly string[] codes = { string.Empty, string.Empty, string.Empty, string.Empty };
    private readonly decimal[] amounts = new decimal[LineCount];
    private readonly TextBox[] textEdits = new TextBox[LineCount];
    private readonly string[] texts = { string.Empty, string.Empty, string.Empty, string.Empty };

    public ItemDialog()
        : base("Coupons")
    {
        this.referenceEdit = this.AddTextField("referenceEdit", "Reference", string.Empty);
        for (int line = 0; line < LineCount; line++)
        {
            string number = (line + 1).ToString();
            this.codeEdits[line] = this.AddTextField("codeEdit" + number, "Code " + number, string.Empty);
            this.amountEdits[line] = this.AddAmountField("amountEdit" + number, "Amount " + number, 0m);
        }
        for (int line = 0; line < LineCount; line++)
        {
            string number = (line + LineCount + 1).ToString();
            this.textEdits[line] = this.AddTextField("textEdit" + number, "Field " + number, string.Empty);
        }
    }

    /// <summary>Shows the dialog. Returns 1 after OK, when every value takes the typed one; 2 otherwise.</summary>
    public int ShowEditor()
    {
        // The editors are reloaded from the stored values on every show, so text typed before a
        // Cancel is not carried into the next show.
        this.referenceEdit.Text = this.reference;
        for (int line = 0; line < LineCount; line++)
        {
            this.codeEdits[line].Text = this.codes[line];
            // NumericUpDown throws if the value lies outside the control's Minimum and Maximum, so
            // an amount set by the caller must fit that range.
            this.amountEdits[line].Value = this.amounts[line];
            this.textEdits[line].Text = this.texts[line];
        }
        int result = this.ShowModal();
        // Values are copied back only on Confirmed, which is why Cancel leaves every value as the
        // caller set it.
        if (result == Confirmed)
        {
            // After OK, text comes back trimmed even when it was not edited; amounts are not
            // trimmed.
            this.reference = this.referenceEdit.Text.Trim();
            for (int line = 0; line < LineCount; line++)
            {
                this.codes[line] = this.codeEdits[line].Text.Trim();
                this.amounts[line] = this.amountEdits[line].Value;
                this.texts[line] = this.textEdits[line].Text.Trim();
            }
        }
        return result;
    }

    /// <summary>
    /// Null is stored as empty, so the getters never return null.
    /// </summary>
    public void afmu(string value) { this.reference = value ?? string.Empty; }

    public string afmu() { return this.reference; }

    public void Reference(string value) { this.afmu(value); }

    public string Reference() { return this.afmu(); }

    public void SetOption(string value) { this.afmu(value); }

    public string GetOption() { return this.afmu(); }

    public void afmq(string code) { this.codes[0] = code ?? string.Empty; }

    public void afmr(string code) { this.codes[1] = code ?? string.Empty; }

    public void afms(string code) { this.codes[2] = code ?? string.Empty; }

    public void afmt(string code) { this.codes[3] = code ?? string.Empty; }

    public void afmq(decimal amount) { this.amounts[0] = amount; }

    public void afmr(decimal amount) { this.amounts[1] = amount; }

    public void afms(decimal amount) { this.amounts[2] = amount; }

    public void afmt(decimal amount) { this.amounts[3] = amount; }

    /// <summary>
    /// The first code is read through aqeo and not afmq, which has no getter overload. The other
    /// codes are read through afmr, afms and afmt.
    /// </summary>
    public string aqeo() { return this.codes[0]; }

    public string afmr() { return this.codes[1]; }

    public string afms() { return this.codes[2]; }

    public string afmt() { return this.codes[3]; }

    public decimal aqep() { return this.amounts[0]; }

    public decimal aqes() { return this.amounts[1]; }

    public decimal aqeu() { return this.amounts[2]; }

    public decimal aqev() { return this.amounts[3]; }

    public void First(string code) { this.afmq(code); }

    public void Second(string code) { this.afmr(code); }

    public void Third(string code) { this.afms(code); }

    public void Fourth(string code) { this.afmt(code); }

    public void First(decimal amount) { this.afmq(amount); }

    public void Second(decimal amount) { this.afmr(amount); }

    public void Third(decimal amount) { this.afms(amount); }

    public void Fourth(decimal amount) { this.afmt(amount); }

    public string Second() { return this.afmr(); }

    public string Third() { return this.afms(); }

    public string Fourth() { return this.afmt(); }

    public string GetPackageCode() { return this.aqeo(); }

    public decimal GetCashDiscount() { return this.aqep(); }

    public decimal GetSecondDiscount() { return this.aqes(); }

    public decimal GetThirdDiscount() { return this.aqeu(); }

    public decimal GetEarlyPayDiscount() { return this.aqev(); }

    public void SetField1(string code) { this.afmq(code); }

    public void SetField2(string code) { this.afmr(code); }

    public void SetField3(string code) { this.afms(code); }

    public void SetField4(string code) { this.afmt(code); }

    public string GetField1() { return this.aqeo(); }

    public string GetField2() { return this.afmr(); }

    public string GetField3() { return this.afms(); }

    public string GetField4() { return this.afmt(); }

    /// <summary>
    /// These texts are kept apart from the codes, so SetField5 leaves the first code unchanged.
    /// </summary>
    public void SetField5(string text) { this.texts[0] = text ?? string.Empty; }

    public void SetField6(string text) { this.texts[1] = text ?? string.Empty; }

    public void SetField7(string text) { this.texts[2] = text ?? string.Empty; }

    public void SetField8(string text) { this.texts[3] = text ?? string.Empty; }

    public string GetField5() { return this.texts[0]; }

    public string GetField6() { return this.texts[1]; }

    public string GetField7() { return this.texts[2]; }

    public string GetField8() { return this.texts[3]; }
}
