/*
 * Handles the editing events of an item-entry form built on DevExpress. It validates an item code
 * typed into the item grid and fills the rest of that row from the lookup. It re-prices rows when
 * their quantity, cost or unit changes, deletes rows after confirmation, and keeps numeric inputs
 * non-negative. It also queues update statements into a BatchWriter. ValidateItemCode stores the
 * found item through the setters of this.aeat, and HandleGridCellChanged reads name, unit and
 * price back from aeat, so it relies on the grid raising its validate-editor event before
 * cell-value-changed for the same edit.
 */
using System;
using System.Data;
using System.Windows.Forms;

public sealed partial class ItemEntryForm : DevExpress.XtraEditors.XtraForm
{
	/// <summary>
	/// Accepts or rejects the value typed into the item grid's editor by changing e.Value, e.Valid
	/// and e.ErrorText.
	/// </summary>
	private void ValidateItemCode(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
	{
		string itemCode;
		int rowHandle;
		string resolvedCode;
		int lookupResult;
		string fieldName = string.Empty;
		rowHandle = -1;
		itemCode = string.Empty;
		string secondValue;
		string thirdValue;
		string fourthValue;
		string fifthValue;
		string sixthValue;
		string emptyValue;
		decimal lookupAmount = default(decimal);
		resolvedCode = string.Empty;
		secondValue = string.Empty;
		thirdValue = string.Empty;
		fourthValue = string.Empty;
		fifthValue = string.Empty;
		sixthValue = string.Empty;
		emptyValue = string.Empty;
		try
		{
			// If FocusedColumn is null this throws first, fieldName stays empty, and the check
			// below lets every value through.
			fieldName = this.itemGridView.FocusedColumn.FieldName;
			rowHandle = this.itemGridView.GetSelectedRows()[0];
			this.itemGridView.GetRowCellValue(rowHandle, StringResolver.GetString(-1292789343)).ToString();
			this.itemGridView.GetRowCellValue(rowHandle, StringResolver.GetString(-1292658218)).ToString();
			this.itemGridView.GetRowCellValue(rowHandle, StringResolver.GetString(-1292813052)).ToString();
		}
		catch (Exception)
		{
		}
		// Only edits in this one column are validated; edits in any other column are accepted
		// unchanged.
		if (fieldName.Equals(StringResolver.GetString(-1292658218)))
		{
			try
			{
				// A null e.Value throws here, so itemCode stays empty and the method returns,
				// accepting an empty cell.
				itemCode = e.Value.ToString().Trim();
			}
			catch (Exception)
			{
			}
			if (itemCode.ToString().Equals(string.Empty))
			{
				return;
			}
			// FindItem fills the ref strings and lookupAmount; a result of 0 or 1 counts as found,
			// and any other result rejects the edit.
			lookupResult = this.aead.FindItem(itemCode, false, true, ref resolvedCode, ref secondValue, ref thirdValue, ref fourthValue, ref lookupAmount, ref fifthValue, ref sixthValue);
			if (lookupResult == 0 || lookupResult == 1)
			{
				// These values are kept in aeat for the cell-changed handler. SetTax always
				// receives an empty string because emptyValue is never reassigned.
				this.aeat.SetItemCode(resolvedCode);
				this.aeat.SetItemId(secondValue);
				this.aeat.SetName(thirdValue);
				this.aeat.SetUnit(fourthValue);
				this.aeat.SetItemType(fifthValue);
				this.aeat.SetPrice(lookupAmount);
				this.aeat.SetCategory(sixthValue);
				this.aeat.SetTax(emptyValue);
				if (lookupResult == 0)
				{
					// The editor's text is replaced by the code FindItem resolved, so the cell
					// stores that code rather than the typed text.
					e.Value = resolvedCode;
				}
				else
				{
					e.Value = resolvedCode;
				}
			}
			else
			{
				// On a failed lookup the same key sequence is sent twice, the value is cleared and
				// the edit is marked invalid with Messages.uys.
				SendKeys.Send(StringResolver.GetString(-1292794871));
				SendKeys.Send(StringResolver.GetString(-1292794871));
				e.ErrorText = Messages.uys;
				e.Value = null;
				e.Valid = false;
			}
			try
			{
				// After a failed lookup e.Value is null, so this throws and itemCode keeps the
				// trimmed typed text; the code then goes on to the duplicate check rather than
				// returning.
				itemCode = e.Value.ToString().Trim();
			}
			catch (Exception)
			{
			}
			if (itemCode.Equals(string.Empty))
			{
				SendKeys.Send(StringResolver.GetString(-1292794871));
				return;
			}
			// The duplicate check runs only while newRowPending is true; selecting any row in the
			// grid clears it.
			if (!this.newRowPending)
			{
				return;
			}
			// A positive count for this code in itemTable2 rejects the edit with Messages.uyw.
			if (DataHelper.CurrentUserId(this.itemTable2, StringResolver.GetString(-1292658218), itemCode) > 0)
			{
				e.ErrorText = Messages.uyw;
				e.Valid = false;
			}
		}
	}

	/// <summary>
	/// Reacts to a committed cell change in the item grid by branching on the changed column, then
	/// always recalculates totals, even for columns that match no branch.
	/// </summary>
	private void HandleGridCellChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
	{
		decimal unitCost;
		decimal quantity;
		string unit;
		string itemCode;
		string entryType;
		decimal amount;
		string defaultValue;
		object newValue = e.Value;
		quantity = default(decimal);
		unitCost = default(decimal);
		amount = default(decimal);
		defaultValue = string.Empty;
		unit = string.Empty;
		itemCode = string.Empty;
		entryType = string.Empty;
		int lineNumber = -1;
		try
		{
			// entryType stays empty if the cell is null, because ToString then throws.
			entryType = this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292789343)).ToString();
		}
		catch (Exception)
		{
		}
		if (e.Column.FieldName.Equals(StringResolver.GetString(-1292658218)))
		{
			itemCode = Convert.ToString(e.Value);
			defaultValue = this.aeat.GetName();
			unit = this.aeat.GetUnit();
			unitCost = this.aeat.GetPrice();
			// decimal.One survives only if the conversion below throws, as it does for DBNull; a
			// null cell converts to 0. lineNumber likewise stays -1 on a throw or becomes 0 for
			// null, and both cases take the new-row path.
			quantity = decimal.One;
			try
			{
				quantity = Convert.ToDecimal(this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292803198)));
				lineNumber = Convert.ToInt32(this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292803230)));
			}
			catch (Exception)
			{
			}
			// The price just read from aeat is replaced by the cost aeac.sey returns for this code
			// and unit in the base currency.
			unitCost = this.aeac.sey(itemCode, unit, AppSettings.BaseCurrency, decimal.One);
			string group = string.Empty;
			// A row without a positive line number is treated as new: it gets a default entry type
			// if it has none, and an empty group. Rows that already have a line number keep both
			// values.
			if (lineNumber <= 0)
			{
				if (entryType.Equals(string.Empty))
				{
					this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292789343), StringResolver.GetString(-1292793909));
				}
				this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292813052), group);
				this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292782629), defaultValue);
				this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292763996), unit);
				this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292803198), quantity);
				this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292764141), unitCost);
			}
			else
			{
				this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292782629), defaultValue);
				this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292763996), unit);
				this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292803198), quantity);
				this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292764141), unitCost);
			}
			// Reloads the unit choices for the newly chosen item code.
			this.comboLoader.FillUnits(this.unitComboEditor, itemCode);
		}
		else if (e.Column.FieldName.Equals(StringResolver.GetString(-1292803198)))
		{
			try
			{
				itemCode = this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292658218)).ToString();
				unit = this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292763996)).ToString();
				// Math.Abs makes a typed -3 at a cost of 2.50 give an amount of 7.50; the quantity
				// cell itself is not changed here.
				quantity = Math.Abs(Convert.ToDecimal(newValue));
				unitCost = this.aeac.sey(itemCode, unit, AppSettings.BaseCurrency, decimal.One);
				amount = unitCost * quantity;
				this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292764141), unitCost);
				this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292790349), amount);
				// Unless the row carries the entry type that new rows receive above, its entry
				// type is switched to a second value to mark the edit.
				if (!entryType.Equals(StringResolver.GetString(-1292793909)))
				{
					this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292789343), StringResolver.GetString(-1292793913));
				}
			}
			catch (Exception)
			{
			}
		}
		else if (e.Column.FieldName.Equals(StringResolver.GetString(-1292764141)))
		{
			try
			{
				// The cost typed by the user is kept, not re-fetched; only the amount is
				// recomputed from it and the row's quantity.
				unitCost = Math.Abs(Convert.ToDecimal(newValue));
				quantity = Math.Abs(Convert.ToDecimal(this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292803198))));
				amount = unitCost * quantity;
				this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292790349), amount);
				if (!entryType.Equals(StringResolver.GetString(-1292793909)))
				{
					this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292789343), StringResolver.GetString(-1292793913));
				}
			}
			catch (Exception)
			{
			}
		}
		this.RecalculateTotals();
	}

	/// <summary>
	/// When the focused column is the one the grid handler fills with the unit, the row is
	/// re-priced using the newly chosen unit from e.Value. Rows with no item code are skipped.
	/// </summary>
	private void HandlePriceCellChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
	{
		string text = string.Empty;
		string text2 = string.Empty;
		string text3 = string.Empty;
		decimal num;
		num = default(decimal);
		try
		{
			text = Convert.ToString(this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292658218)));
			Convert.ToDecimal(this.itemGridView.GetRowCellValue(e.RowHandle, StringResolver.GetString(-1292803198)));
			text3 = this.itemGridView.FocusedColumn.FieldName;
		}
		catch (Exception)
		{
		}
		if (text.Equals(string.Empty))
		{
			return;
		}
		if (text3.Equals(StringResolver.GetString(-1292763996)))
		{
			text2 = Convert.ToString(e.Value);
			num = this.aeac.sey(text, text2, AppSettings.BaseCurrency, decimal.One);
			this.itemGridView.SetRowCellValue(e.RowHandle, StringResolver.GetString(-1292764141), num);
			this.RecalculateTotals();
		}
	}

	/// <summary>
	/// With no selected row num stays -1, text stays empty, and newRowPending is left as it is.
	/// </summary>
	private void HandleGridSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
	{
		string text = string.Empty;
		int num = -1;
		try
		{
			num = this.itemGridView.GetSelectedRows()[0];
			text = this.itemGridView.GetRowCellValue(num, StringResolver.GetString(-1292658218)).ToString();
		}
		catch (Exception)
		{
		}
		if (num >= 0)
		{
			this.newRowPending = false;
		}
		// Reloads the unit choices for the selected row's item, or with an empty code if none
		// could be read.
		this.comboLoader.FillUnits(this.unitComboEditor, text);
		// aear is a one-shot flag: totals are recalculated on the first selection change after it
		// is set, and the flag is then cleared.
		if (this.aear)
		{
			this.RecalculateTotals();
			this.aear = false;
		}
	}

	/// <summary>
	/// The try block acts as a guard: if no row is selected, or the row's cell is null, a message
	/// is shown and nothing is deleted.
	/// </summary>
	private void DeleteDetailRow(object sender, EventArgs e)
	{
		int selectedRow = -1;
		try
		{
			selectedRow = this.aeds.GetSelectedRows()[0];
			this.aeds.GetRowCellValue(selectedRow, StringResolver.GetString(-1292813052)).ToString();
		}
		catch (Exception)
		{
			MessageBox.Show(StringResolver.GetString(-1292665883), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		if (MessageBox.Show(string.Format(StringResolver.GetString(-1292664476), new object[0]), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			this.aeds.DeleteRow(selectedRow);
		}
		// Totals are recalculated even when the user answers No.
		this.RecalculateTotals();
	}

	/// <summary>
	/// Same flow as DeleteDetailRow, but for the item grid.
	/// </summary>
	private void DeleteItemRow(object sender, EventArgs e)
	{
		int selectedRow = -1;
		try
		{
			selectedRow = this.itemGridView.GetSelectedRows()[0];
			this.itemGridView.GetRowCellValue(selectedRow, StringResolver.GetString(-1292813052)).ToString();
		}
		catch (Exception)
		{
			MessageBox.Show(StringResolver.GetString(-1292665883), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		if (MessageBox.Show(string.Format(StringResolver.GetString(-1292664476), new object[0]), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			this.itemGridView.DeleteRow(selectedRow);
		}
		this.RecalculateTotals();
	}

	private void NormalizeQuantityEdit(object sender, EventArgs e)
	{
		// A null EditValue converts to 0; a negative value such as -5 is written back as 5.
		decimal num = Convert.ToDecimal(this.quantityEdit.EditValue);
		num = Math.Abs(num);
		this.quantityEdit.EditValue = num;
		this.MarkModified();
	}

	private void BrowseImageFile(object sender, EventArgs e)
	{
		// Clearing FileName first means a cancelled dialog leaves it empty, so no image is loaded.
		this.openFileDialog.FileName = string.Empty;
		this.openFileDialog.Title = StringResolver.GetString(-1292664718);
		this.openFileDialog.Multiselect = false;
		this.openFileDialog.Filter = StringResolver.GetString(-1292664823);
		this.openFileDialog.ShowDialog();
		if (!this.openFileDialog.FileName.Trim().Equals(string.Empty))
		{
			ImageResizer resizer = new ImageResizer();
			string text = string.Empty;
			// The chosen image is resized with 300 passed as the size argument before it is shown.
			this.itemPictureEdit.Image = resizer.ResizeFromFile(this.openFileDialog.FileName, 300, out text);
		}
		// The form is marked modified even if the dialog was cancelled.
		this.MarkModified();
	}

	private void RefreshPreview(object sender, EventArgs e)
	{
		this.MarkModified();
	}

	/// <summary>
	/// Adds one Update statement to writer for each row the query returns, but only when nameEdit's
	/// trimmed text differs from lastSearchText; otherwise it writes nothing and returns 0.
	/// </summary>
	private int BuildSuggestionRows(ref BatchWriter writer)
	{
		string text;
		int num;
		string text2;
		string text3;
		string query = string.Empty;
		string groupKey = string.Empty;
		text = string.Empty;
		num = -1;
		if (!this.nameEdit.Text.Trim().Equals(this.lastSearchText))
		{
			query = StringResolver.GetString(-1292664238);
			this.dbCommand = new DataAccess(AppContext.CurrentUser);
			this.dbCommand.SetQuery(query);
			// The parameter is bound to lastSearchText, the earlier text, while the new values
			// below are built from the current nameEdit text. lastSearchText is not updated here.
			this.dbCommand.AddParameter(StringResolver.GetString(-1292768598), this.lastSearchText);
			DataTable dataTable = null;
			// A positive result from Fill makes the method return -1 without adding any
			// statements.
			if (this.dbCommand.Fill(StringResolver.GetString(-1292884508), ref dataTable, true) > 0)
			{
				return num;
			}
			// aeag ends up holding the number of rows processed.
			this.aeag = 0;
			foreach (DataRow dataRow in dataTable.Rows)
			{
				this.aeag++;
				groupKey = DataHelper.ReadString(dataRow[StringResolver.GetString(-1292791929)]);
				text2 = DataHelper.ReadString(dataRow[StringResolver.GetString(-1292663962)]);
				text3 = DataHelper.ReadString(dataRow[StringResolver.GetString(-1292764272)]);
				decimal firstAmount = DataHelper.ReadDecimal(dataRow[StringResolver.GetString(-1292663957)]);
				decimal secondAmount = DataHelper.ReadDecimal(dataRow[StringResolver.GetString(-1292663937)]);
				// The new value depends on which of three constants the row's type field matches.
				// The second form adds firstAmount, and the third adds secondAmount plus the
				// current tick count. If no constant matches, text keeps the previous row's value,
				// or stays empty on the first row.
				if (text2.Equals(StringResolver.GetString(-1292826700)))
				{
					text = AppSettings.BranchCode + StringResolver.GetString(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.GetString(-1292664049) + text3;
				}
				else if (text2.Equals(StringResolver.GetString(-1292826836)))
				{
					text = AppSettings.BranchCode + StringResolver.GetString(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.GetString(-1292664043) + firstAmount.ToString() + StringResolver.GetString(-1292815795) + text3;
				}
				else if (text2.Equals(StringResolver.GetString(-1292826852)))
				{
					text = AppSettings.BranchCode + StringResolver.GetString(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.GetString(-1292664037) + secondAmount.ToString() + StringResolver.GetString(-1292815795) + text3 + StringResolver.GetString(-1292815795) + DateTime.Now.Ticks.ToString();
				}
				// Each statement sets the key column to the new text for the row whose key equals
				// the old groupKey.
				writer.Begin(BatchWriter.BatchOperation.Update, StringResolver.GetString(-1292884508));
				writer.AddValue(StringResolver.GetString(-1292791929), text);
				writer.AddWhere(StringResolver.GetString(-1292791929), StringResolver.GetString(-1292828373), groupKey, string.Empty);
				writer.EndStatement();
			}
		}
		num = 0;
		return num;
	}

	private void RefreshView(object sender, EventArgs e)
	{
		this.MarkModified();
	}

	private void ShowFirstLookupText(object sender, EventArgs e)
	{
		// A look-up without a value is passed on as an empty string.
		this.firstLookupLabel.Text = this.editBinder.aqeg(Convert.ToString(this.firstLookupEdit.EditValue));
		this.MarkModified();
	}

	private void ShowSecondLookupText(object sender, EventArgs e)
	{
		this.secondLookupLabel.Text = this.editBinder.aqeg(Convert.ToString(this.secondLookupEdit.EditValue));
		this.MarkModified();
	}

	private void ShowThirdLookupText(object sender, EventArgs e)
	{
		this.thirdLookupLabel.Text = this.editBinder.aqeg(Convert.ToString(this.eighthLookup.EditValue));
		this.MarkModified();
	}

	private void NormalizeDiscountEdit(object sender, EventArgs e)
	{
		decimal num = Convert.ToDecimal(this.discountEdit.EditValue);
		num = Math.Abs(num);
		this.discountEdit.EditValue = num;
		this.MarkModified();
	}

	private void NormalizeTaxEdit(object sender, EventArgs e)
	{
		decimal num = Convert.ToDecimal(this.taxEdit.EditValue);
		num = Math.Abs(num);
		this.taxEdit.EditValue = num;
		this.MarkModified();
	}

	private void NotifyStateChanged(object[] args)
	{
	}

	private void NotifyLayoutChanged(object[] args)
	{
	}

	private void NotifyTotalsChanged(object[] args)
	{
	}

	/// <summary>
	/// Runs when the grid picks an editor for a cell. Null and DBNull cells are left alone, and
	/// negative values in the two numeric columns are flipped and written back to the view.
	/// </summary>
	private void NormalizeDetailGridCells(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
	{
		string fieldName = e.Column.FieldName;
		int rowHandle = e.RowHandle;
		object cellValue = e.CellValue;
		if (cellValue == null || object.ReferenceEquals(cellValue, DBNull.Value))
		{
			return;
		}
		if (fieldName.Equals(StringResolver.GetString(-1292803198)) || fieldName.Equals(StringResolver.GetString(-1292764141)))
		{
			decimal num = default(decimal);
			num = Convert.ToDecimal(cellValue);
			if (num < 0m)
			{
				num = Math.Abs(num);
				this.detailGridView.SetRowCellValue(rowHandle, fieldName, num);
			}
		}
	}

	/// <summary>
	/// Same rule as the detail grid, applied to the aeds view.
	/// </summary>
	private void NormalizeDeletedGridCells(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
	{
		string fieldName = e.Column.FieldName;
		int rowHandle = e.RowHandle;
		object cellValue = e.CellValue;
		if (cellValue == null || object.ReferenceEquals(cellValue, DBNull.Value))
		{
			return;
		}
		if (fieldName.Equals(StringResolver.GetString(-1292803198)) || fieldName.Equals(StringResolver.GetString(-1292764141)))
		{
			decimal num = default(decimal);
			num = Convert.ToDecimal(cellValue);
			if (num < 0m)
			{
				num = Math.Abs(num);
				this.aeds.SetRowCellValue(rowHandle, fieldName, num);
			}
		}
	}

	/// <summary>
	/// Same rule, applied to the item grid.
	/// </summary>
	private void NormalizeItemGridCells(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
	{
		string fieldName = e.Column.FieldName;
		int rowHandle = e.RowHandle;
		object cellValue = e.CellValue;
		if (cellValue == null || object.ReferenceEquals(cellValue, DBNull.Value))
		{
			return;
		}
		if (fieldName.Equals(StringResolver.GetString(-1292803198)) || fieldName.Equals(StringResolver.GetString(-1292764141)))
		{
			decimal num = default(decimal);
			num = Convert.ToDecimal(cellValue);
			if (num < 0m)
			{
				num = Math.Abs(num);
				this.itemGridView.SetRowCellValue(rowHandle, fieldName, num);
			}
		}
	}

	/// <summary>
	/// Same rule, but for four other numeric columns of the summary grid.
	/// </summary>
	private void NormalizeSummaryGridCells(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
	{
		string fieldName = e.Column.FieldName;
		int rowHandle = e.RowHandle;
		object cellValue = e.CellValue;
		if (cellValue == null || object.ReferenceEquals(cellValue, DBNull.Value))
		{
			return;
		}
		if (fieldName.Equals(StringResolver.GetString(-1292657176)) || fieldName.Equals(StringResolver.GetString(-1292657153)) || fieldName.Equals(StringResolver.GetString(-1292657278)) || fieldName.Equals(StringResolver.GetString(-1292657271)))
		{
			decimal num = default(decimal);
			num = Convert.ToDecimal(cellValue);
			if (num < 0m)
			{
				num = Math.Abs(num);
				this.summaryGridView.SetRowCellValue(rowHandle, fieldName, num);
			}
		}
	}

	/// <summary>
	/// Messages.vbu maps the selected currency text to a key. An empty key re-enables the field and
	/// restores defaultAmount; any other key locks the field to the value Messages.vbe gives for
	/// that key.
	/// </summary>
	private void UpdateConvertedAmount(object sender, EventArgs e)
	{
		string text = Messages.vbu(this.currencyComboBox.Text);
		this.convertedAmountEdit.EditValue = Messages.vbe(text, this.defaultAmount);
		if (string.IsNullOrEmpty(text))
		{
			this.convertedAmountEdit.Enabled = true;
			this.convertedAmountEdit.EditValue = this.defaultAmount;
		}
		else
		{
			this.convertedAmountEdit.Enabled = false;
			this.convertedAmountEdit.EditValue = Messages.vbe(text, this.defaultAmount);
		}
		this.MarkModified();
	}

	private void NotifyFooterChanged(object sender, EventArgs e)
	{
		this.MarkModified();
	}

	private void NotifyHeaderChanged(object sender, EventArgs e)
	{
		this.MarkModified();
	}

	/// <summary>
	/// Disposes the designer's component container only on an explicit Dispose call, then lets the
	/// base form release the rest.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
}
