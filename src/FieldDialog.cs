using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The frame shared by the small input dialogs (ValueEditorDialog, AmountDialog, AmountPicker,
/// FilterDialog, ItemDialog, SelectionDialog2): a column of labelled fields above an OK and a Cancel
/// button, in a plain layout. OK closes with DialogResult.OK and Cancel (or the window's close box)
/// with DialogResult.Cancel. Each dialog copies its fields back into the values it hands to its
/// caller only after OK, so a cancelled dialog gives nothing back.
/// </summary>
internal partial class FieldDialog : XtraForm
{
    /// <summary>What the Show methods of the dialogs return after OK.</summary>
    public const int Confirmed = 1;

    /// <summary>What the Show methods of the dialogs return after Cancel or the close box.</summary>
    public const int Cancelled = 2;

    private readonly TableLayoutPanel fieldPanel;
    private readonly Button okButton;
    private readonly Button cancelButton;

    protected FieldDialog(string caption)
    {
        this.fieldPanel = new TableLayoutPanel();
        this.okButton = new Button();
        this.cancelButton = new Button();
        FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
        this.SuspendLayout();
        this.fieldPanel.Name = "fieldPanel";
        this.fieldPanel.ColumnCount = 2;
        this.fieldPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        this.fieldPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.fieldPanel.Dock = DockStyle.Fill;
        this.fieldPanel.Padding = new Padding(8);
        this.fieldPanel.AutoScroll = true;
        this.okButton.Name = "okButton";
        this.okButton.Text = "OK";
        this.okButton.DialogResult = DialogResult.OK;
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Text = "Cancel";
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.okButton.Click += new EventHandler(this.CloseWhenModeless);
        this.cancelButton.Click += new EventHandler(this.CloseWhenModeless);
        buttonPanel.Name = "buttonPanel";
        buttonPanel.FlowDirection = FlowDirection.RightToLeft;
        buttonPanel.Dock = DockStyle.Bottom;
        buttonPanel.Height = 40;
        buttonPanel.Padding = new Padding(4);
        buttonPanel.Controls.Add(this.cancelButton);
        buttonPanel.Controls.Add(this.okButton);
        this.Controls.Add(this.fieldPanel);
        this.Controls.Add(buttonPanel);
        this.AcceptButton = this.okButton;
        this.CancelButton = this.cancelButton;
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.ClientSize = new Size(420, 120);
        this.Text = caption ?? string.Empty;
        this.ResumeLayout(false);
    }

    /// <summary>Adds a text box under the given label.</summary>
    protected TextBox AddTextField(string name, string label, string value)
    {
        TextBox textBox = new TextBox();
        textBox.Text = value ?? string.Empty;
        this.AddField(name, label, textBox);
        return textBox;
    }

    /// <summary>Adds a text box that shows a value the dialog does not change.</summary>
    protected TextBox AddReadOnlyField(string name, string label, string value)
    {
        TextBox textBox = this.AddTextField(name, label, value);
        textBox.ReadOnly = true;
        textBox.TabStop = false;
        return textBox;
    }

    /// <summary>Adds an amount box (four decimals, no upper or lower limit of practical size).</summary>
    protected NumericUpDown AddAmountField(string name, string label, decimal value)
    {
        NumericUpDown amountBox = new NumericUpDown();
        amountBox.DecimalPlaces = 4;
        amountBox.ThousandsSeparator = true;
        amountBox.Minimum = -999999999999m;
        amountBox.Maximum = 999999999999m;
        amountBox.TextAlign = HorizontalAlignment.Right;
        amountBox.Value = value;
        this.AddField(name, label, amountBox);
        return amountBox;
    }

    /// <summary>Adds a check box beside the given label.</summary>
    protected CheckBox AddCheckField(string name, string label, bool value)
    {
        CheckBox checkBox = new CheckBox();
        checkBox.Checked = value;
        this.AddField(name, label, checkBox);
        return checkBox;
    }

    /// <summary>Adds a line of text across both columns, such as a hint under a field.</summary>
    protected Label AddNote(string name, string text)
    {
        Label note = new Label();
        note.Name = name;
        note.AutoSize = true;
        note.MaximumSize = new Size(390, 0);
        note.Text = text ?? string.Empty;
        note.Visible = !string.IsNullOrEmpty(text);
        int row = this.fieldPanel.RowCount++;
        this.fieldPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        this.fieldPanel.Controls.Add(note, 0, row);
        this.fieldPanel.SetColumnSpan(note, 2);
        this.FitHeight();
        return note;
    }

    /// <summary>
    /// Shows the dialog modally and answers Confirmed after OK, Cancelled after Cancel or the close
    /// box.
    /// </summary>
    protected int ShowModal()
    {
        return this.ShowDialog() == DialogResult.OK ? Confirmed : Cancelled;
    }

    /// <summary>A button's DialogResult closes only a modal window; shown as a child window it closes here.</summary>
    private void CloseWhenModeless(object sender, EventArgs e)
    {
        if (!this.Modal)
        {
            this.Close();
        }
    }

    private void AddField(string name, string label, Control editor)
    {
        Label caption = new Label();
        caption.Name = name + "Label";
        caption.AutoSize = true;
        caption.Anchor = AnchorStyles.Left;
        caption.Text = label ?? string.Empty;
        editor.Name = name;
        editor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        int row = this.fieldPanel.RowCount++;
        this.fieldPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        this.fieldPanel.Controls.Add(caption, 0, row);
        this.fieldPanel.Controls.Add(editor, 1, row);
        this.FitHeight();
    }

    private void FitHeight()
    {
        this.ClientSize = new Size(this.ClientSize.Width, Math.Min(600, 64 + 30 * this.fieldPanel.RowCount));
    }
}
