/*
 * Shows a two-list picker for one item code: the left list offers values from availableTable, and
 * the right list shows those already in chosenTable. The user moves values between the two lists,
 * up to a count fixed at construction. A constructor stores the keys and tables, and the Load
 * handler fills both lists through LoadItems. After that, the Add and Remove buttons, the Enter
 * keys and the search box move entries, and AddSelectedItem and RemoveSelectedItem guard those
 * moves with matching checks. OK writes new chosen entries into the caller's chosenTable and
 * deletes them from availableTable; a removal edits both tables at once; the committed flag, read
 * through HasCommitted, is set by OK, by a removal, or when an add fills the count.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public sealed class DetailForm2 : XtraForm
{
    private DataAccess dataAccess;
    private ComboBinder comboBinder;
    private PriceCalculator priceCalculator;
    /// <summary>
    /// Rows already assigned; the caller's table is edited in place by SaveChosenItems and
    /// RemoveSelectedItem.
    /// </summary>
    private DataTable chosenTable;
    /// <summary>
    /// Candidate rows; LoadItems reads it, SaveChosenItems deletes from it and SaveAvailableItems
    /// adds to it.
    /// </summary>
    private DataTable availableTable;
    private string itemKind;
    /// <summary>
    /// Upper limit for chosenListBox, taken from the rounded quantity; AddSelectedItem refuses
    /// further adds once the list holds this many.
    /// </summary>
    private decimal maxCount;
    /// <summary>
    /// Set by OK, by a successful removal, or when an add fills the list to maxCount; Cancel does
    /// not clear it.
    /// </summary>
    private bool committed;
    /// <summary>
    /// When true, chosen rows are matched on the alternate key column instead of the document key
    /// column, both when listing and when deleting.
    /// </summary>
    private bool useAlternateKey;
    private IContainer components;
    private ListBoxControl chosenListBox;
    private SimpleButton addButton;
    private SimpleButton okButton;
    private SimpleButton cancelButton;
    private LabelControl codeCaptionLabel;
    private LabelControl codeLabel;
    private LabelControl nameCaptionLabel;
    private LabelControl nameLabel;
    private SimpleButton removeButton;
    private LabelControl quantityLabel;
    private ListBoxControl availableListBox;
    private TextEdit searchTextEdit;
    private LabelControl chosenCountLabel;
    /// <summary>
    /// Key fields start empty so the Equals calls on them do not meet null when a constructor
    /// leaves them unset; an empty secondaryKey also means no secondary column is written.
    /// </summary>
    private string documentKey = string.Empty;
    private string secondaryKey = string.Empty;
    private string alternateKey = string.Empty;
    private string extraKey = string.Empty;
    private string filterValue = string.Empty;
    private string searchText = string.Empty;
    /// <summary>
    /// Every constructor overwrites this; the save methods write this same constant to the type
    /// column only when typeFlag equals it.
    /// </summary>
    private string typeFlag = StringResolver.sen(-1292793909);

    /// <summary>
    /// Stores only the keys and tables; the secondary key and filter value stay empty, so LoadItems
    /// lists every available row whose code column matches itemCode. The quantity is rounded with
    /// the default banker's rounding before it becomes the limit: 2.5 gives 2 and 3.5 gives 4.
    /// itemCode goes into codeLabel, whose text then serves as the item key for every table lookup.
    /// </summary>
    public DetailForm2(string itemCode, string documentKey, string alternateKey, string extraKey, decimal quantity, string itemKind, string typeFlag, DataTable chosenTable, DataTable availableTable)
    {
        this.InitializeComponent();
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.itemKind = itemKind;
        this.codeLabel.Text = itemCode;
        this.nameLabel.Text = this.comboBinder.GetName(itemCode);
        this.chosenTable = chosenTable;
        this.availableTable = availableTable;
        this.documentKey = documentKey;
        this.alternateKey = alternateKey;
        this.extraKey = extraKey;
        this.typeFlag = typeFlag;
        quantity = Math.Round(quantity, 0);
        this.maxCount = quantity;
        this.quantityLabel.Text = StringResolver.sen(-1292051445) + quantity.ToString() + StringResolver.sen(-1292827653);
        this.committed = false;
    }

    /// <summary>
    /// Same as the first constructor but also stores secondaryKey; a non-empty value switches
    /// LoadItems to its stricter filtering branch and adds that key to rows written by the save
    /// methods.
    /// </summary>
    public DetailForm2(string itemCode, string documentKey, string alternateKey, string secondaryKey, string extraKey, decimal quantity, string itemKind, string typeFlag, DataTable chosenTable, DataTable availableTable)
    {
        this.InitializeComponent();
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.itemKind = itemKind;
        this.codeLabel.Text = itemCode;
        this.nameLabel.Text = this.comboBinder.GetName(itemCode);
        this.chosenTable = chosenTable;
        this.availableTable = availableTable;
        this.documentKey = documentKey;
        this.secondaryKey = secondaryKey;
        this.alternateKey = alternateKey;
        this.extraKey = extraKey;
        this.typeFlag = typeFlag;
        quantity = Math.Round(quantity, 0);
        this.maxCount = quantity;
        this.quantityLabel.Text = StringResolver.sen(-1292051445) + quantity.ToString() + StringResolver.sen(-1292827653);
        this.committed = false;
    }

    /// <summary>
    /// Adds filterValue, which LoadItems compares with a row column only in the branch for the
    /// first pair of itemKind values.
    /// </summary>
    public DetailForm2(string itemCode, string documentKey, string alternateKey, string secondaryKey, string extraKey, string filterValue, decimal quantity, string itemKind, string typeFlag, DataTable chosenTable, DataTable availableTable)
    {
        this.InitializeComponent();
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.itemKind = itemKind;
        this.codeLabel.Text = itemCode;
        this.nameLabel.Text = this.comboBinder.GetName(itemCode);
        this.chosenTable = chosenTable;
        this.availableTable = availableTable;
        this.documentKey = documentKey;
        this.secondaryKey = secondaryKey;
        this.alternateKey = alternateKey;
        this.extraKey = extraKey;
        this.typeFlag = typeFlag;
        this.filterValue = filterValue;
        quantity = Math.Round(quantity, 0);
        this.maxCount = quantity;
        this.quantityLabel.Text = StringResolver.sen(-1292051445) + quantity.ToString() + StringResolver.sen(-1292827653);
        this.committed = false;
    }

    /// <summary>
    /// Must be called before the form loads, since LoadItems reads the flag once from the Load
    /// handler; RemoveSelectedItem reads it again to pick the key column for deletion.
    /// </summary>
    public void SetUseAlternateKey(bool value)
    {
        this.useAlternateKey = value;
    }

    /// <summary>
    /// Counts list entries, not table rows, so it includes entries added but not yet saved by OK.
    /// </summary>
    public int GetChosenCount()
    {
        return this.chosenListBox.Items.Count;
    }

    /// <summary>
    /// True after OK, after a removal, or after an add fills the limit, even if the form was then
    /// cancelled.
    /// </summary>
    public bool HasCommitted()
    {
        return this.committed;
    }

    public void SetSearchText(string value)
    {
        this.searchText = value;
    }

    /// <summary>
    /// Locks adding, removing and confirming through the buttons; Enter in the available list or
    /// search box still reaches AddSelectedItem, which does not check button state.
    /// </summary>
    public void DisableActionButtons()
    {
        this.addButton.Enabled = false;
        this.removeButton.Enabled = false;
        this.okButton.Enabled = false;
    }

    /// <summary>
    /// Leaves only the remove button active, so entries can be taken out but not added or
    /// confirmed.
    /// </summary>
    public void ShowRemoveMode()
    {
        this.addButton.Enabled = false;
        this.removeButton.Enabled = true;
        this.okButton.Enabled = false;
    }

    /// <summary>
    /// Like DisableActionButtons but also disables the search box; the available list stays
    /// enabled, so Enter on it can still add.
    /// </summary>
    public void DisableEntryControls()
    {
        this.addButton.Enabled = false;
        this.removeButton.Enabled = false;
        this.okButton.Enabled = false;
        this.searchTextEdit.Enabled = false;
    }

    /// <summary>
    /// Appends to both lists without clearing them, so it must run once per form, from the Load
    /// handler. Chosen entries come from chosenTable rows whose document key column, or alternate
    /// key column when useAlternateKey is set, equals the stored key.
    /// </summary>
    private void LoadItems()
    {
        string itemValue;
        if (!this.useAlternateKey)
        {
            foreach (DataRow chosenRow in this.chosenTable.Rows)
            {
                if (this.documentKey.Equals(DataHelper.ToText(chosenRow[StringResolver.sen(-1292813052)])))
                {
                    this.chosenListBox.Items.Add(DataHelper.ToText(chosenRow[StringResolver.sen(-1292149093)]));
                }
            }
        }
        else
        {
            foreach (DataRow chosenRow in this.chosenTable.Rows)
            {
                if (this.alternateKey.Equals(DataHelper.ToText(chosenRow[StringResolver.sen(-1292234194)])))
                {
                    this.chosenListBox.Items.Add(DataHelper.ToText(chosenRow[StringResolver.sen(-1292149093)]));
                }
            }
        }
        // Every available row yields one item value; which rows are listed depends on whether a
        // secondary key was given.
        foreach (DataRow availableRow in this.availableTable.Rows)
        {
            itemValue = DataHelper.ToText(availableRow[StringResolver.sen(-1292149093)]);
            // With a secondary key, a row must first match the item code; a direct match on the
            // secondary key column lists it, otherwise itemKind picks one of two fallback tests,
            // and any other kind lists nothing.
            if (!this.secondaryKey.Equals(string.Empty))
            {
                string rowSecondaryKey;
                string rowKind;
                string rowFilter = DataHelper.ToText(availableRow[StringResolver.sen(-1292193831)]);
                rowSecondaryKey = DataHelper.ToText(availableRow[StringResolver.sen(-1292194248)]);
                rowKind = DataHelper.ToText(availableRow[StringResolver.sen(-1292193834)]);
                if (this.codeLabel.Text.Equals(DataHelper.ToText(availableRow[StringResolver.sen(-1292764032)])))
                {
                    if (this.secondaryKey.Equals(DataHelper.ToText(availableRow[StringResolver.sen(-1292149384)])))
                    {
                        this.availableListBox.Items.Add(itemValue);
                    }
                    else if (this.itemKind.Equals(StringResolver.sen(-1292815942)) || this.itemKind.Equals(StringResolver.sen(-1292816056)))
                    {
                        // The first test needs the secondary key and filterValue to match the row;
                        // the separate test below needs the secondary key to match and the row
                        // kind to be one of the second pair of values. Each test adds on its own.
                        if (this.secondaryKey.Equals(rowSecondaryKey) && this.filterValue.Equals(rowFilter))
                        {
                            this.availableListBox.Items.Add(itemValue);
                        }
                        if (this.secondaryKey.Equals(rowSecondaryKey) && (rowKind == StringResolver.sen(-1292814144) || rowKind == StringResolver.sen(-1292761415)))
                        {
                            this.availableListBox.Items.Add(itemValue);
                        }
                    }
                    else if ((this.itemKind.Equals(StringResolver.sen(-1292814144)) || this.itemKind.Equals(StringResolver.sen(-1292761415))) && (DataHelper.CountMatches(this.availableTable, StringResolver.sen(-1292149093), itemValue) == 1))
                    {
                        this.availableListBox.Items.Add(itemValue);
                    }
                }
            }
            else if (this.codeLabel.Text.Equals(DataHelper.ToText(availableRow[StringResolver.sen(-1292764032)])))
            {
                this.availableListBox.Items.Add(itemValue);
            }
        }
        // The count label reflects only the chosen list as just loaded.
        this.chosenCountLabel.Text = StringResolver.sen(-1292051055) + this.chosenListBox.Items.Count.ToString() + StringResolver.sen(-1292827653);
    }

    /// <summary>
    /// Takes the highlighted available entry through four checks in order, showing a message and
    /// refusing at the first that fails: empty text, a DataHelper.ajtk hit on the chosen list, a
    /// DataHelper.aqjz hit on chosenTable for this item and code, and the limit being reached.
    /// </summary>
    private void AddSelectedItem()
    {
        string selected = string.Empty;
        // With nothing selected SelectedItem is null, ToString throws, and the method returns
        // without a message.
        try
        {
            selected = this.availableListBox.SelectedItem.ToString();
        }
        catch (Exception)
        {
            return;
        }
        if (selected.Equals(string.Empty))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292051129), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.availableListBox.Focus();
        }
        else if (DataHelper.ajtk(this.chosenListBox, selected))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292051107), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.availableListBox.Focus();
        }
        else if (DataHelper.aqjz(this.chosenTable, StringResolver.sen(-1292149093), StringResolver.sen(-1292764032), selected, this.codeLabel.Text))
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292051141), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.availableListBox.Focus();
        }
        else if (this.maxCount <= this.chosenListBox.Items.Count)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292051729), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.okButton.Focus();
        }
        else
        {
            // The entry moves between lists only; no table changes until OK or a removal.
            this.chosenListBox.Items.Add(selected);
            this.availableListBox.Items.Remove(this.availableListBox.SelectedItem);
            // Reaching the limit exactly, say the third entry when maxCount is 3, marks the form
            // committed and moves focus to OK.
            if (this.maxCount == this.chosenListBox.Items.Count)
            {
                this.okButton.Focus();
                this.committed = true;
            }
            else
            {
                this.availableListBox.Focus();
            }
            this.chosenCountLabel.Text = StringResolver.sen(-1292051055) + this.chosenListBox.Items.Count.ToString() + StringResolver.sen(-1292827653);
        }
    }

    /// <summary>
    /// Runs on OK. For each chosen entry that DataHelper.aqjz does not find in chosenTable for this
    /// code, it adds a row and deletes the matching available row, so entries already saved are
    /// left alone.
    /// </summary>
    private void SaveChosenItems()
    {
        if (this.chosenTable != null)
        {
            DataRow newRow;
            int index;
            decimal price;
            price = 0m;
            for (index = 0; index < this.chosenListBox.Items.Count; index++)
            {
                if (!DataHelper.aqjz(this.chosenTable, StringResolver.sen(-1292149093), StringResolver.sen(-1292764032), this.chosenListBox.Items[index].ToString(), this.codeLabel.Text))
                {
                    // The price comes from the available row with the same code and item; when
                    // several match, the last one's price is used.
                    foreach (DataRow availableRow in this.availableTable.Rows)
                    {
                        if (this.codeLabel.Text.Equals(DataHelper.ToText(availableRow[StringResolver.sen(-1292764032)])) && this.chosenListBox.Items[index].ToString().Equals(DataHelper.ToText(availableRow[StringResolver.sen(-1292149093)])))
                        {
                            price = DataHelper.ToDecimal(availableRow[StringResolver.sen(-1292764141)]);
                        }
                    }
                    newRow = this.chosenTable.NewRow();
                    newRow[StringResolver.sen(-1292813052)] = this.documentKey;
                    // The secondary key column is written only when a secondary key exists;
                    // otherwise it keeps the table's default.
                    if (!this.secondaryKey.Equals(string.Empty))
                    {
                        newRow[StringResolver.sen(-1292149384)] = this.secondaryKey;
                    }
                    newRow[StringResolver.sen(-1292234194)] = this.alternateKey;
                    // The type column gets the constant again when typeFlag equals it, and a
                    // second fixed value for anything else, never the raw typeFlag.
                    if (this.typeFlag.Equals(StringResolver.sen(-1292793909)))
                    {
                        newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793909);
                    }
                    else
                    {
                        newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292139050);
                    }
                    newRow[StringResolver.sen(-1292764032)] = this.codeLabel.Text;
                    newRow[StringResolver.sen(-1292149093)] = this.chosenListBox.Items[index].ToString();
                    newRow[StringResolver.sen(-1292764141)] = price;
                    this.chosenTable.Rows.Add(newRow);
                    // Removes the first available row with this item and code; DataRow.Delete
                    // drops a row added since the last AcceptChanges and marks any other row as
                    // Deleted.
                    this.DeleteMatchingRow(this.availableTable, StringResolver.sen(-1292149093), StringResolver.sen(-1292764032), this.chosenListBox.Items[index].ToString(), this.codeLabel.Text);
                }
            }
        }
    }

    /// <summary>
    /// Runs after a removal so the entry returned to the available list gets a row in
    /// availableTable. Entries that DataHelper.aqjz already finds for this code are skipped, and no
    /// price is written.
    /// </summary>
    private void SaveAvailableItems()
    {
        if (this.availableTable != null)
        {
            DataRow newRow;
            int index = 0;
            while (index < this.availableListBox.Items.Count)
            {
                if (!DataHelper.aqjz(this.availableTable, StringResolver.sen(-1292149093), StringResolver.sen(-1292764032), this.availableListBox.Items[index].ToString(), this.codeLabel.Text))
                {
                    newRow = this.availableTable.NewRow();
                    newRow[StringResolver.sen(-1292813052)] = this.documentKey;
                    if (!this.secondaryKey.Equals(string.Empty))
                    {
                        newRow[StringResolver.sen(-1292149384)] = this.secondaryKey;
                    }
                    newRow[StringResolver.sen(-1292234194)] = this.alternateKey;
                    if (this.typeFlag.Equals(StringResolver.sen(-1292793909)))
                    {
                        newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793909);
                    }
                    else
                    {
                        newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292139050);
                    }
                    newRow[StringResolver.sen(-1292764032)] = this.codeLabel.Text;
                    newRow[StringResolver.sen(-1292149093)] = this.availableListBox.Items[index].ToString();
                    this.availableTable.Rows.Add(newRow);
                }
                index++;
            }
        }
    }

    /// <summary>
    /// Deletes only the first row where all three columns, compared as strings, equal the given
    /// values, then stops; a DBNull cell compares as an empty string. With no match nothing
    /// happens.
    /// </summary>
    private void DeleteMatchingRow(DataTable table, string firstColumn, string secondColumn, string thirdColumn, string firstValue, string secondValue, string thirdValue)
    {
        int index;
        DataRow row;
        bool firstMatch = false;
        bool secondMatch = false;
        bool thirdMatch = false;
        for (index = 0; index < table.Rows.Count; index++)
        {
            row = table.Rows[index];
            firstMatch = false;
            secondMatch = false;
            thirdMatch = false;
            if (row[firstColumn].ToString().Equals(firstValue))
            {
                firstMatch = true;
            }
            if (row[secondColumn].ToString().Equals(secondValue))
            {
                secondMatch = true;
            }
            if (row[thirdColumn].ToString().Equals(thirdValue))
            {
                thirdMatch = true;
            }
            if (firstMatch & secondMatch & thirdMatch)
            {
                row.Delete();
                return;
            }
        }
    }

    /// <summary>
    /// Two-column form used by SaveChosenItems on availableTable, with the same first-match-only
    /// rule.
    /// </summary>
    private void DeleteMatchingRow(DataTable table, string firstColumn, string secondColumn, string firstValue, string secondValue)
    {
        bool firstMatch = false;
        bool secondMatch = false;
        for (int index = 0; index < table.Rows.Count; index++)
        {
            DataRow row = table.Rows[index];
            firstMatch = false;
            secondMatch = false;
            if (row[firstColumn].ToString().Equals(firstValue))
            {
                firstMatch = true;
            }
            if (row[secondColumn].ToString().Equals(secondValue))
            {
                secondMatch = true;
            }
            if (firstMatch & secondMatch)
            {
                row.Delete();
                return;
            }
        }
    }

    /// <summary>
    /// Also reached from SearchItem with null arguments, which are not read.
    /// </summary>
    private void AddButton_Click(object sender, EventArgs e)
    {
        this.AddSelectedItem();
    }

    /// <summary>
    /// Closes without saving; committed keeps whatever earlier adds or removals set. The Esc key
    /// reaches this through the form's CancelButton.
    /// </summary>
    private void CancelButton_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// This button sets no DialogResult and the form closes with Close, so a modal caller gets
    /// DialogResult.Cancel here too and must rely on HasCommitted.
    /// </summary>
    private void OkButton_Click(object sender, EventArgs e)
    {
        this.SaveChosenItems();
        this.committed = true;
        this.Close();
    }

    /// <summary>
    /// Asks for confirmation, then mirrors AddSelectedItem's checks against the available side:
    /// empty text, a DataHelper.ajtk hit on the available list, or a DataHelper.aqjz hit on
    /// availableTable refuses the removal. Unlike adding, a removal edits both tables at once.
    /// </summary>
    private void RemoveSelectedItem()
    {
        string selected = string.Empty;
        // A SelectedIndex of -1 means nothing is selected, and the method then does nothing.
        if (this.chosenListBox.SelectedIndex != -1)
        {
            selected = this.chosenListBox.SelectedItem.ToString();
            if (MessageBox.Show(string.Format(StringResolver.sen(-1292052308), selected), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (selected.Equals(string.Empty))
                {
                    MessageBox.Show(string.Format(StringResolver.sen(-1292056971), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.chosenListBox.Focus();
                }
                else if (DataHelper.ajtk(this.availableListBox, selected))
                {
                    MessageBox.Show(string.Format(StringResolver.sen(-1292051107), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.chosenListBox.Focus();
                }
                else if (DataHelper.aqjz(this.availableTable, StringResolver.sen(-1292149093), StringResolver.sen(-1292764032), selected, this.codeLabel.Text))
                {
                    MessageBox.Show(string.Format(StringResolver.sen(-1292051141), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.chosenListBox.Focus();
                }
                else
                {
                    this.chosenListBox.Items.Remove(this.chosenListBox.SelectedItem);
                    // The row is found by item, by the same key column LoadItems used to list it,
                    // and by code, so useAlternateKey must not change between loading and
                    // removing.
                    if (!this.useAlternateKey)
                    {
                        this.DeleteMatchingRow(this.chosenTable, StringResolver.sen(-1292149093), StringResolver.sen(-1292813052), StringResolver.sen(-1292764032), selected, this.documentKey, this.codeLabel.Text);
                    }
                    else
                    {
                        this.DeleteMatchingRow(this.chosenTable, StringResolver.sen(-1292149093), StringResolver.sen(-1292234194), StringResolver.sen(-1292764032), selected, this.alternateKey, this.codeLabel.Text);
                    }
                    // The entry goes back to the available list, and SaveAvailableItems then
                    // writes it to availableTable.
                    this.availableListBox.Items.Add(selected);
                    this.committed = true;
                    this.SaveAvailableItems();
                }
            }
        }
    }

    private void RemoveButton_Click(object sender, EventArgs e)
    {
        this.RemoveSelectedItem();
    }

    /// <summary>
    /// Enter adds the highlighted entry; Ctrl+Up marks the key handled and jumps back to the search
    /// box.
    /// </summary>
    private void AvailableListBox_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.AddSelectedItem();
        }
        else if (e.KeyCode == Keys.Up && e.Control)
        {
            e.Handled = true;
            this.searchTextEdit.Focus();
        }
    }

    /// <summary>
    /// Trims the typed text and, when DataHelper.ajtk finds it in the available list, selects it
    /// and runs the full add path, so the limit and duplicate checks still apply. Text that is not
    /// found clears the box with a message; blank text does nothing.
    /// </summary>
    private void SearchItem()
    {
        string text = this.searchTextEdit.Text.ToString().Trim();
        if (!text.Trim().Equals(string.Empty))
        {
            if (!DataHelper.ajtk(this.availableListBox, text))
            {
                MessageBox.Show(string.Format(StringResolver.sen(-1292057076), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.searchTextEdit.EditValue = string.Empty;
                this.searchTextEdit.Focus();
            }
            else
            {
                // The trimmed text is used here, the same text the existence test used.
                this.availableListBox.SelectedValue = text;
                this.AddButton_Click(null, null);
                this.searchTextEdit.EditValue = string.Empty;
                // Focus goes to OK once the limit is met, otherwise back to the search box for the
                // next entry.
                if (this.maxCount == this.chosenListBox.Items.Count)
                {
                    this.okButton.Focus();
                }
                else
                {
                    this.searchTextEdit.Focus();
                }
            }
        }
    }

    /// <summary>
    /// Enter searches; the Down arrow moves focus into the available list.
    /// </summary>
    private void SearchTextEdit_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            this.SearchItem();
        }
        else if (e.KeyCode == Keys.Down)
        {
            this.availableListBox.Focus();
        }
    }

    /// <summary>
    /// Clears the search box and fills both lists; by now the constructor has set keys and tables,
    /// and any SetUseAlternateKey call must already have been made.
    /// </summary>
    private void DetailForm2_Load(object sender, EventArgs e)
    {
        this.searchTextEdit.EditValue = string.Empty;
        this.LoadItems();
    }

    /// <summary>
    /// Releases the designer's component container before the base class disposes the form and its
    /// controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the fixed-size dialog: the search box sits above the available list on the left, the
    /// add and remove buttons sit between the lists, and the chosen list is on the right. The
    /// quantity and count labels sit under the lists, with OK and Cancel at the bottom. It also
    /// wires the key, click and Load handlers; the label texts set here are overwritten by the
    /// constructor and LoadItems.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DetailForm2));
        this.chosenListBox = new ListBoxControl();
        this.codeCaptionLabel = new LabelControl();
        this.codeLabel = new LabelControl();
        this.nameCaptionLabel = new LabelControl();
        this.nameLabel = new LabelControl();
        this.quantityLabel = new LabelControl();
        this.availableListBox = new ListBoxControl();
        this.searchTextEdit = new TextEdit();
        this.cancelButton = new SimpleButton();
        this.removeButton = new SimpleButton();
        this.okButton = new SimpleButton();
        this.addButton = new SimpleButton();
        this.chosenCountLabel = new LabelControl();
        this.chosenListBox.BeginInit();
        this.availableListBox.BeginInit();
        this.searchTextEdit.Properties.BeginInit();
        base.SuspendLayout();
        this.chosenListBox.Location = new Point(313, 0x3f);
        this.chosenListBox.Name = StringResolver.sen(-1292052388);
        this.chosenListBox.Size = new Size(0xfd, 0x14d);
        this.chosenListBox.TabIndex = 8;
        this.codeCaptionLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.codeCaptionLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.codeCaptionLabel.Location = new Point(8, 12);
        this.codeCaptionLabel.Name = StringResolver.sen(-1292825574);
        this.codeCaptionLabel.Size = new Size(0x42, 13);
        this.codeCaptionLabel.TabIndex = 0;
        this.codeCaptionLabel.Text = StringResolver.sen(-1292768269);
        this.codeLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.codeLabel.Location = new Point(0x4d, 13);
        this.codeLabel.Name = StringResolver.sen(-1292071079);
        this.codeLabel.Size = new Size(0x11a, 13);
        this.codeLabel.TabIndex = 1;
        this.codeLabel.Text = StringResolver.sen(-1292815795);
        this.nameCaptionLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.nameCaptionLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.nameCaptionLabel.Location = new Point(8, 0x22);
        this.nameCaptionLabel.Name = StringResolver.sen(-1292816560);
        this.nameCaptionLabel.Size = new Size(0x42, 13);
        this.nameCaptionLabel.TabIndex = 2;
        this.nameCaptionLabel.Text = StringResolver.sen(-1292662468);
        this.nameLabel.Appearance.TextOptions.VAlignment = VertAlignment.Top;
        this.nameLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.nameLabel.Location = new Point(0x4d, 0x23);
        this.nameLabel.Name = StringResolver.sen(-1292071083);
        this.nameLabel.Size = new Size(0x1e9, 13);
        this.nameLabel.TabIndex = 3;
        this.nameLabel.Text = StringResolver.sen(-1292815795);
        this.quantityLabel.Appearance.TextOptions.VAlignment = VertAlignment.Top;
        this.quantityLabel.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        this.quantityLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.quantityLabel.Location = new Point(15, 0x18f);
        this.quantityLabel.Name = StringResolver.sen(-1292780177);
        this.quantityLabel.Size = new Size(0x102, 0x2a);
        this.quantityLabel.TabIndex = 9;
        this.quantityLabel.Text = StringResolver.sen(-1292815795);
        this.availableListBox.Location = new Point(15, 0x56);
        this.availableListBox.Name = StringResolver.sen(-1292057033);
        this.availableListBox.Size = new Size(0x102, 0x133);
        this.availableListBox.TabIndex = 5;
        this.availableListBox.KeyDown += new KeyEventHandler(this.AvailableListBox_KeyDown);
        this.searchTextEdit.Location = new Point(15, 60);
        this.searchTextEdit.Name = StringResolver.sen(-1292779484);
        this.searchTextEdit.Size = new Size(0x102, 20);
        this.searchTextEdit.TabIndex = 4;
        this.searchTextEdit.KeyDown += new KeyEventHandler(this.SearchTextEdit_KeyDown);
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Image = (Image) resources.GetObject(StringResolver.sen(-1292820174));
        this.cancelButton.Location = new Point(0x1e2, 0x1b1);
        this.cancelButton.Name = StringResolver.sen(-1292825069);
        this.cancelButton.Size = new Size(0x54, 0x18);
        this.cancelButton.TabIndex = 11;
        this.cancelButton.Text = StringResolver.sen(-1292816689);
        this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
        this.removeButton.Image = (Image) resources.GetObject(StringResolver.sen(-1292098882));
        this.removeButton.ImageLocation = ImageLocation.MiddleCenter;
        this.removeButton.Location = new Point(0x117, 0x7b);
        this.removeButton.Name = StringResolver.sen(-1292794851);
        this.removeButton.Size = new Size(0x1c, 0x18);
        this.removeButton.TabIndex = 7;
        this.removeButton.Click += new EventHandler(this.RemoveButton_Click);
        this.okButton.Image = (Image) resources.GetObject(StringResolver.sen(-1292816685));
        this.okButton.Location = new Point(0x189, 0x1b1);
        this.okButton.Name = StringResolver.sen(-1292825510);
        this.okButton.Size = new Size(0x54, 0x18);
        this.okButton.TabIndex = 10;
        this.okButton.Text = StringResolver.sen(-1292825494);
        this.okButton.Click += new EventHandler(this.OkButton_Click);
        this.addButton.Image = (Image) resources.GetObject(StringResolver.sen(-1292052109));
        this.addButton.ImageLocation = ImageLocation.MiddleCenter;
        this.addButton.Location = new Point(0x117, 0x5b);
        this.addButton.Name = StringResolver.sen(-1292052201);
        this.addButton.Size = new Size(0x1c, 0x18);
        this.addButton.TabIndex = 6;
        this.addButton.Click += new EventHandler(this.AddButton_Click);
        this.chosenCountLabel.Appearance.TextOptions.VAlignment = VertAlignment.Top;
        this.chosenCountLabel.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        this.chosenCountLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.chosenCountLabel.Location = new Point(0x139, 0x18f);
        this.chosenCountLabel.Name = StringResolver.sen(-1292052472);
        this.chosenCountLabel.Size = new Size(0xfd, 0x18);
        this.chosenCountLabel.TabIndex = 0x10;
        this.chosenCountLabel.Text = StringResolver.sen(-1292815795);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.CancelButton = this.cancelButton;
        base.ClientSize = new Size(0x242, 0x1d2);
        base.Controls.Add(this.chosenCountLabel);
        base.Controls.Add(this.searchTextEdit);
        base.Controls.Add(this.availableListBox);
        base.Controls.Add(this.quantityLabel);
        base.Controls.Add(this.removeButton);
        base.Controls.Add(this.nameLabel);
        base.Controls.Add(this.nameCaptionLabel);
        base.Controls.Add(this.codeLabel);
        base.Controls.Add(this.codeCaptionLabel);
        base.Controls.Add(this.cancelButton);
        base.Controls.Add(this.okButton);
        base.Controls.Add(this.addButton);
        base.Controls.Add(this.chosenListBox);
        base.FormBorderStyle = FormBorderStyle.FixedSingle;
        base.Icon = (Icon) resources.GetObject(StringResolver.sen(-1292825111));
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = StringResolver.sen(-1292056638);
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResolver.sen(-1292576022);
        this.Load += new EventHandler(this.DetailForm2_Load);
        this.chosenListBox.EndInit();
        this.availableListBox.EndInit();
        this.searchTextEdit.Properties.EndInit();
        base.ResumeLayout(false);
    }
}
