using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

/// <summary>
/// Takes the serial numbers of the units an incoming document line brings in: the user types them
/// one by one, up to the line quantity. It is the incoming twin of DetailForm2, which picks the
/// units of an outgoing line from those in stock, and it keeps the serials in the caller's detail
/// table in the same columns. The table changes only on OK; Cancel leaves it as it was.
/// <code>
/// EntryDialog dialog = new EntryDialog(itemCode, lineKey, null, quantity, itemKind, status, price, detailTable);
/// dialog.ShowDialog();
/// if (dialog.HasCommitted()) { /* the line's serials in detailTable changed */ }
/// </code>
/// </summary>
public sealed partial class EntryDialog : XtraForm
{
    private readonly string itemCode;
    private readonly string documentKey;
    private readonly string alternateKey;
    private readonly string typeFlag;
    private readonly decimal price;
    private readonly decimal maxCount;
    private readonly DataTable detailTable;
    private bool useAlternateKey;
    private bool committed;

    public EntryDialog(string itemCode, string documentKey, string alternateKey, decimal quantity, string itemKind, string typeFlag, decimal price, DataTable detailTable)
    {
        this.InitializeComponent();
        this.itemCode = itemCode ?? string.Empty;
        this.documentKey = documentKey ?? string.Empty;
        this.alternateKey = alternateKey ?? string.Empty;
        this.typeFlag = typeFlag ?? string.Empty;
        this.price = price;
        this.detailTable = detailTable;
        // Like DetailForm2, the quantity is rounded to whole units (banker's rounding) to give the cap.
        this.maxCount = Math.Round(quantity, 0);
        this.codeLabel.Text = this.itemCode + "  " + (itemKind ?? string.Empty);
        this.quantityLabel.Text = "Quantity: " + this.maxCount.ToString();
    }

    /// <summary>
    /// Links the line's serials by the alternate (row) key instead of the document key, as an
    /// editor working on a copy of the lines does. Must be set before the dialog is shown.
    /// </summary>
    public void SetEditMode(bool value)
    {
        this.useAlternateKey = value;
    }

    /// <summary>True once OK has written the line's serials into the detail table.</summary>
    public bool HasCommitted()
    {
        return this.committed;
    }

    /// <summary>Turns off add, remove and OK: the serials can be looked at but not changed.</summary>
    public void DisableActionButtons()
    {
        this.addButton.Enabled = false;
        this.removeButton.Enabled = false;
        this.okButton.Enabled = false;
    }

    /// <summary>Like DisableActionButtons, with the serial box turned off too.</summary>
    public void DisableEntryControls()
    {
        this.DisableActionButtons();
        this.serialEdit.Enabled = false;
    }

    public void ShowEntry()
    {
        this.ShowDialog();
    }

    public bool IsSaved() { return this.HasCommitted(); }

    public bool IsConfirmed() { return this.HasCommitted(); }

    private string KeyColumn
    {
        get { return this.useAlternateKey ? StringResolver.sen(-1292234194) : StringResolver.sen(-1292813052); }
    }

    private string LineKey
    {
        get { return this.useAlternateKey ? this.alternateKey : this.documentKey; }
    }

    /// <summary>True for a live row of this dialog's line (its key and item code).</summary>
    private bool IsLineRow(DataRow row)
    {
        return row.RowState != DataRowState.Deleted
            && this.LineKey.Equals(Convert.ToString(row[this.KeyColumn]))
            && this.itemCode.Equals(Convert.ToString(row[StringResolver.sen(-1292764032)]));
    }

    /// <summary>True when another line already holds this serial for the same item.</summary>
    private bool IsUsedElsewhere(string serial)
    {
        if (this.detailTable == null)
        {
            return false;
        }
        foreach (DataRow row in this.detailTable.Rows)
        {
            if (row.RowState != DataRowState.Deleted && !this.IsLineRow(row)
                && serial.Equals(Convert.ToString(row[StringResolver.sen(-1292149093)]))
                && this.itemCode.Equals(Convert.ToString(row[StringResolver.sen(-1292764032)])))
            {
                return true;
            }
        }
        return false;
    }

    private void EntryDialog_Load(object sender, EventArgs e)
    {
        if (this.detailTable != null)
        {
            foreach (DataRow row in this.detailTable.Rows)
            {
                if (this.IsLineRow(row))
                {
                    this.enteredListBox.Items.Add(Convert.ToString(row[StringResolver.sen(-1292149093)]));
                }
            }
        }
        this.ShowCount();
    }

    private void ShowCount()
    {
        this.enteredCountLabel.Text = "Entered: " + this.enteredListBox.Items.Count.ToString();
    }

    /// <summary>
    /// Adds the typed serial to the list, refusing a blank one, one already listed, one another line
    /// of the same item holds, and any past the line quantity. The reason shows under the list.
    /// </summary>
    private void AddSerial()
    {
        string serial = this.serialEdit.Text.Trim();
        if (serial.Length == 0)
        {
            this.statusLabel.Text = "Type a serial number first.";
        }
        else if (this.enteredListBox.Items.Contains(serial))
        {
            this.statusLabel.Text = "This serial number is already in the list.";
        }
        else if (this.IsUsedElsewhere(serial))
        {
            this.statusLabel.Text = "This serial number is already used for this item.";
        }
        else if (this.maxCount <= this.enteredListBox.Items.Count)
        {
            this.statusLabel.Text = "The list already holds the line quantity.";
        }
        else
        {
            this.enteredListBox.Items.Add(serial);
            this.statusLabel.Text = string.Empty;
            this.serialEdit.Clear();
            this.ShowCount();
        }
        this.serialEdit.Focus();
    }

    /// <summary>
    /// Writes the list into the detail table: the line's rows whose serial left the list are deleted,
    /// and each new serial gets a row in DetailForm2's columns.
    /// </summary>
    private void SaveSerials()
    {
        if (this.detailTable == null)
        {
            return;
        }
        List<string> listed = new List<string>();
        foreach (object item in this.enteredListBox.Items)
        {
            listed.Add(item.ToString());
        }
        List<string> kept = new List<string>();
        foreach (DataRow row in new List<DataRow>(this.LineRows()))
        {
            string serial = Convert.ToString(row[StringResolver.sen(-1292149093)]);
            if (listed.Contains(serial))
            {
                kept.Add(serial);
            }
            else
            {
                row.Delete();
            }
        }
        foreach (string serial in listed)
        {
            if (kept.Contains(serial))
            {
                continue;
            }
            DataRow newRow = this.detailTable.NewRow();
            newRow[StringResolver.sen(-1292813052)] = this.documentKey;
            newRow[StringResolver.sen(-1292234194)] = this.alternateKey;
            // The type column holds one of DetailForm2's two values: the flag when it is the first
            // one, the second one for any other flag.
            newRow[StringResolver.sen(-1292789343)] = this.typeFlag.Equals(StringResolver.sen(-1292793909)) ? StringResolver.sen(-1292793909) : StringResolver.sen(-1292139050);
            newRow[StringResolver.sen(-1292764032)] = this.itemCode;
            newRow[StringResolver.sen(-1292149093)] = serial;
            newRow[StringResolver.sen(-1292764141)] = this.price;
            this.detailTable.Rows.Add(newRow);
        }
    }

    private IEnumerable<DataRow> LineRows()
    {
        foreach (DataRow row in this.detailTable.Rows)
        {
            if (this.IsLineRow(row))
            {
                yield return row;
            }
        }
    }

    private void SerialEdit_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.Handled = true;
            this.AddSerial();
        }
    }

    private void AddButton_Click(object sender, EventArgs e)
    {
        this.AddSerial();
    }

    private void RemoveButton_Click(object sender, EventArgs e)
    {
        if (this.enteredListBox.SelectedIndex != -1)
        {
            this.enteredListBox.Items.RemoveAt(this.enteredListBox.SelectedIndex);
            this.ShowCount();
        }
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
        this.SaveSerials();
        this.committed = true;
        this.DialogResult = DialogResult.OK;
        this.Close();
    }
}
