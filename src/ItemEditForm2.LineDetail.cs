/*
 * Event handlers for an item edit form with two line grids (lineGridView and detailGridView), a
 * debit and a credit grid, and several standalone editors. When an item code is typed into either
 * line grid, the editor-validation handler looks it up, stores the result in lineFields and puts
 * the matched code back into the cell. The CellValueChanged handler, which runs after validation,
 * then copies unit and price into the row, and quantity or price edits recompute the amount and
 * mark the row status. Two fields are shared across handlers: addingRow, set while a new row is
 * being entered and cleared once a row is accepted or selected, and refreshPending, which defers
 * RecalculateGrandTotals until activation or a selection change. Both grids write to the same
 * lineFields, so the next code-column change copies whichever lookup ran last.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

public sealed partial class ItemEditForm2 : DevExpress.XtraEditors.XtraForm
{
	/// <summary>
	/// Trim makes a whitespace-only name count as empty. The handler only shows a notice; it has no
	/// way to cancel anything, so the return just ends it.
	/// </summary>
	private void ValidateNameNotEmpty(object @as, System.EventArgs by)
	{
		if (AppSettings.CurrentName.Trim().Equals(string.Empty) == true)
		{
			MessageBox.Show(StringResolver.Resolve(-1292661444), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
	}

	/// <summary>
	/// With KeyPreview off, the form no longer sees key events before the focused control does.
	/// </summary>
	private void DisableKeyPreview(object @as, System.EventArgs by)
	{
		base.KeyPreview = false;
	}

	/// <summary>
	/// Key preview comes back on when this fires, and a deferred grand-total recalculation runs.
	/// Clearing refreshPending afterwards makes each pending request run only once.
	/// </summary>
	private void EnableKeyPreviewOnActivate(object @as, System.EventArgs by)
	{
		base.KeyPreview = true;
		if (this.refreshPending == true)
		{
			this.RecalculateGrandTotals();
			this.refreshPending = false;
		}
	}

	private void DisableKeyPreviewOnLeave(object @as, System.EventArgs by)
	{
		base.KeyPreview = false;
	}

	private void HandleUnusedLoad(object @as, System.EventArgs by)
	{
	}

	/// <summary>
	/// Calls RecalculateTotals, which is separate from the RecalculateGrandTotals used by the grid
	/// handlers.
	/// </summary>
	private void OnRecalcRequested(object @as, System.EventArgs by)
	{
		this.RecalculateTotals();
	}

	/// <summary>
	/// Same steps as EnableKeyPreviewOnActivate, wired to a different event.
	/// </summary>
	private void EnableKeyPreviewAndRefresh(object @as, System.EventArgs by)
	{
		base.KeyPreview = true;
		if (this.refreshPending == true)
		{
			this.RecalculateGrandTotals();
			this.refreshPending = false;
		}
	}

	/// <summary>
	/// Negative handles (the new-item row, group rows) make the name column editable; any data row
	/// at handle 0 or above locks it.
	/// </summary>
	private void OnLineFocusedRowChanged(object @as, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs by)
	{
		if (by.FocusedRowHandle < 0)
		{
			this.itemNameColumn.OptionsColumn.AllowEdit = true;
			return;
		}
		this.itemNameColumn.OptionsColumn.AllowEdit = false;
	}

	/// <summary>
	/// Checks item-code edits in lineGridView before the value is posted, so the cell still holds
	/// its old value while this runs.
	/// </summary>
	private void OnLineValidateEditor(object @as, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs by)
	{
		string columnName = string.Empty;
		int rowHandle = -1;
		string enteredCode = string.Empty;

		try
		{
			// No selection makes GetSelectedRows return an empty array, so indexing it throws; the
			// catch then leaves columnName empty and the edit passes unchecked. The three cell
			// reads after it discard their results, and because they come after columnName and
			// rowHandle are set, a throw in them changes neither.
			columnName = this.lineGridView.FocusedColumn.FieldName;
			rowHandle = this.lineGridView.GetSelectedRows()[0];
			this.lineGridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292789343)).ToString();
			this.lineGridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292658218)).ToString();
			this.lineGridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292813052)).ToString();
		}
		catch (Exception ex)
		{
		}

		#region edit -item code
		// Only the item-code column is validated; edits in every other column are accepted as
		// typed.
		if (columnName.Equals(StringResolver.Resolve(-1292658218)) == true)
		{
			try
			{
				// A null editor value throws here and leaves enteredCode empty, so the check below
				// accepts it.
				enteredCode = by.Value.ToString().Trim();
			}
			catch (Exception ex)
			{
			}

			if (enteredCode.ToString().Equals(string.Empty) == true)
			{
				return;
			}

			string itemCode = string.Empty;
			string englishName = string.Empty;
			string khmerName = string.Empty;
			string barcode = string.Empty;
			decimal price = 0;
			string taxIn = string.Empty;
			string taxOut = string.Empty;
			string note = string.Empty;

			// LookupItem fills the ref locals; results 0 and 1 are both treated as a match and
			// anything else as a miss.
			int lookupResult = this.detailSource.LookupItem(enteredCode, false, true, ref itemCode, ref englishName, ref khmerName, ref barcode, ref price, ref taxIn, ref taxOut);
			if (lookupResult == 0 || lookupResult == 1)
			{
				// The match is kept in lineFields because the CellValueChanged handler fires after
				// validation and reads unit code, unit name and price from there; note is always
				// empty at this point.
				this.lineFields.Code(itemCode);
				this.lineFields.EnglishName(englishName);
				this.lineFields.UnitCode(khmerName);
				this.lineFields.UnitName(barcode);
				this.lineFields.TaxIn(taxIn);
				this.lineFields.Price(price);
				this.lineFields.TaxOut(taxOut);
				this.lineFields.Note(note);
				// Both branches do the same thing: the typed text is replaced by the code the
				// lookup returned.
				if (lookupResult == 0)
				{
					by.Value = itemCode;
				}
				else
				{
					by.Value = itemCode;
				}
			}
			else
			{
				// On a miss, a key sequence is queued twice to the active window, the value is
				// cleared and the edit is rejected with the not-found message.
				SendKeys.Send(StringResolver.Resolve(-1292794871));
				SendKeys.Send(StringResolver.Resolve(-1292794871));
				by.ErrorText = Messages.ItemNotFound;
				by.Value = null;
				by.Valid = false;
			}
			try
			{
				// After a miss, by.Value is null, so ToString throws and enteredCode keeps the
				// typed text. The empty check below therefore fires only when a match returned a
				// blank code.
				enteredCode = by.Value.ToString().Trim();
			}
			catch (Exception ex) { }
			if (enteredCode.Equals(string.Empty) == true)
			{
				SendKeys.Send(StringResolver.Resolve(-1292794871));
				return;
			}
			// The duplicate check runs only while a new row is being added: any row in itemsTable
			// whose code column equals the entered code rejects it. Editing an existing row skips
			// the check.
			if (this.addingRow == true)
			{
				int matchCount = DataHelper.CountMatches(this.itemsTable, StringResolver.Resolve(-1292658218), enteredCode);
				if (matchCount > 0)
				{
					by.ErrorText = Messages.DuplicateCode;
					by.Valid = false;
					return;
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Selecting a real row (handle 0 or above) leaves adding mode. It also syncs nameComboBox to
	/// that row's code, or to an empty code if the read failed, and runs any deferred grand-total
	/// recalculation.
	/// </summary>
	private void OnLineSelectionChanged(object @as, DevExpress.Data.SelectionChangedEventArgs by)
	{
		string itemCode = string.Empty;
		int rowHandle = -1;
		try
		{
			rowHandle = this.lineGridView.GetSelectedRows()[0];
			itemCode = this.lineGridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292658218)).ToString();
		}
		catch (Exception ex) { }

		if (rowHandle >= 0)
		{
			this.addingRow = false;
		}
		this.comboLoader.SelectItem(this.nameComboBox, itemCode);
		if (this.refreshPending == true)
		{
			this.RecalculateGrandTotals();
			this.refreshPending = false;
		}
	}

	/// <summary>
	/// Reprices a row when its unit changes; the column is taken from FocusedColumn, not from
	/// by.Column.
	/// </summary>
	private void OnLineRateCellChanged(object @as, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs by)
	{
		string itemCode = string.Empty;
		string unitName = string.Empty;
		string columnName = string.Empty;
		decimal price = 0;
		try
		{
			itemCode = Convert.ToString(this.lineGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292658218)));
			// The converted quantity is discarded. If the conversion throws, the FocusedColumn
			// read is skipped, columnName stays empty and no repricing happens.
			Convert.ToDecimal(this.lineGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292803198)));
			columnName = this.lineGridView.FocusedColumn.FieldName;
		}
		catch (Exception ex) { }
		if (itemCode.Equals(string.Empty) == true)
		{
			return;
		}

		// The price for this code and unit at AppSettings.PriceLevel (last argument 1) overwrites
		// the price cell, and grand totals follow.
		if (columnName.Equals(StringResolver.Resolve(-1292763996)) == true)
		{
			unitName = Convert.ToString(by.Value);
			price = this.rateCalculator.GetPrice(itemCode, unitName, AppSettings.PriceLevel, 1);
			this.lineGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292764141), price);
			this.RecalculateGrandTotals();
		}
	}

	/// <summary>
	/// Per-cell recalculation for lineGridView; which column changed decides the branch.
	/// </summary>
	private void OnLineCellValueChanged(object @as, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs by)
	{
		decimal price = 0;
		decimal amount = 0;
		string itemCode = string.Empty;
		string unitName = string.Empty;
		decimal quantity = 0;
		string unitCode = string.Empty;
		object newValue = by.Value;
		string status = string.Empty;
		try
		{
			// Convert.ToString returns an empty string for null or DBNull, so status is never null
			// below.
			status = Convert.ToString(this.lineGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292789343)));
		}
		catch (Exception ex) { }
		// Code-column branch: fills the row from the lookup stored in lineFields during editor
		// validation.
		if (by.Column.FieldName.Equals(StringResolver.Resolve(-1292658218)) == true)
		{
			itemCode = Convert.ToString(by.Value);
			unitCode = this.lineFields.UnitCode();
			unitName = this.lineFields.UnitName();
			// This price from lineFields is replaced by the rateCalculator price a few lines
			// below.
			price = this.lineFields.CurrentPrice();
			quantity = 1;
			try
			{
				// A null cell converts to 0. Quantity keeps its default of 1 only if the
				// conversion throws, as it does for DBNull.
				quantity = Convert.ToDecimal(this.lineGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292803198)));
			}
			catch (Exception ex) { }
			price = this.rateCalculator.GetPrice(itemCode, unitName, AppSettings.PriceLevel, 1);

			string note = string.Empty;
			// Only a row with no status yet gets the first marker; a row whose code is changed
			// later keeps its status.
			if (status.Equals(string.Empty) == true)
			{
				this.lineGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793909));
			}

			// SetRowCellValue raises CellValueChanged again, so the quantity and price writes
			// re-enter this handler's other branches. The unit is written before quantity so that
			// the nested quantity branch reprices with the new unit, and the status set above
			// stops the nested branches from changing it.
			this.lineGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292813052), note);
			this.lineGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292782629), unitCode);
			this.lineGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292763996), unitName);
			this.lineGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292803198), quantity);
			this.lineGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292764141), price);
			this.comboLoader.SelectItem(this.nameComboBox, itemCode);
		}
		else if (by.Column.FieldName.Equals(StringResolver.Resolve(-1292803198)) == true)
		{
			try
			{
				itemCode = ((object)this.lineGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292658218))).ToString();
				unitName = ((object)this.lineGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292763996))).ToString();
				quantity = Math.Abs(Convert.ToDecimal(newValue));
				price = this.rateCalculator.GetPrice(itemCode, unitName, AppSettings.PriceLevel, 1);
				amount = price * quantity;
				this.lineGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292764141), price);
				this.lineGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292790349), amount);
				// Rows carrying the first marker keep it; any other status becomes the second
				// marker once the quantity or price changes.
				if (status.Equals(StringResolver.Resolve(-1292793909)) == false)
				{
					this.lineGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
				}
			}
			catch (Exception ex) { }
		}
		else if (by.Column.FieldName.Equals(StringResolver.Resolve(-1292764141)) == true)
		{
			try
			{
				price = Math.Abs(Convert.ToDecimal((newValue)));
				quantity = Math.Abs(Convert.ToDecimal((((object)this.lineGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292803198))))));
				amount = price * quantity;
				this.lineGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292790349), amount);
				if (status.Equals(StringResolver.Resolve(-1292793909)) == false)
				{
					this.lineGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
				}
			}
			catch (Exception ex) { }
		}
		// Runs after every change, including each nested one raised by the writes above.
		this.RecalculateGrandTotals();
	}

	/// <summary>
	/// A negative handle here means the new-item row, so adding mode starts; a real row handle ends
	/// it.
	/// </summary>
	private void OnLineInitNewRow(object @as, InitNewRowEventArgs by)
	{
		if (by.RowHandle < 0)
		{
			if (this.addingRow == false)
			{
				this.addingRow = true;
			}
		}
		else
		{
			this.addingRow = false;
		}
	}

	/// <summary>
	/// Turns off the grid's built-in context menus.
	/// </summary>
	private void OnLinePopupMenuShowing(object @as, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs by)
	{
		by.Allow = false;
	}

	/// <summary>
	/// A row is accepted only with a non-blank code and unit. Each failing check queues the key
	/// sequence, so a row missing both sends it twice. A null cell makes ToString throw, and the
	/// early return leaves the row valid.
	/// </summary>
	private void OnLineValidateRow(object @as, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs by)
	{
		string itemCode = string.Empty;
		string unitName = string.Empty;
		try
		{
			itemCode = this.lineGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292658218)).ToString();
			unitName = this.lineGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292763996)).ToString();
		}
		catch (Exception ex) { return; }
		if (itemCode.Trim().Equals(string.Empty) == true)
		{
			by.Valid = false;
			SendKeys.Send(StringResolver.Resolve(-1292794871));
		}
		if (unitName.Trim().Equals(string.Empty) == true)
		{
			by.Valid = false;
			SendKeys.Send(StringResolver.Resolve(-1292794871));
		}

		// addingRow is cleared only once the row is accepted.
		if (by.Valid == true)
		{
			this.addingRow = false;
		}
	}

	/// <summary>
	/// Any row add, change or delete in the line grid refreshes the grand totals.
	/// </summary>
	private void OnLineRowObjectChanged(object @as, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs by)
	{
		this.RecalculateGrandTotals();
	}

	/// <summary>
	/// NoAction suppresses the grid's default invalid-row message, leaving feedback to the
	/// validation handlers.
	/// </summary>
	private void OnLineInvalidRow(object @as, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs by)
	{
		by.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
	}

	/// <summary>
	/// Same behaviour as the line grid's invalid-row handler.
	/// </summary>
	private void OnDetailInvalidRow(object @as, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs by)
	{
		by.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
	}

	/// <summary>
	/// Same refresh as the line grid, for detailGridView rows.
	/// </summary>
	private void OnDetailRowObjectChanged(object @as, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs by)
	{
		this.RecalculateGrandTotals();
	}

	/// <summary>
	/// Same rules as OnLineValidateRow, applied to detailGridView; it clears the same addingRow
	/// flag.
	/// </summary>
	private void OnDetailValidateRow(object @as, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs by)
	{
		string itemCode = string.Empty;
		string unitName = string.Empty;
		try
		{
			itemCode = this.detailGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292658218)).ToString();
			unitName = this.detailGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292763996)).ToString();
		}
		catch (Exception ex) { return; }
		if (itemCode.Trim().Equals(string.Empty) == true)
		{
			by.Valid = false;
			SendKeys.Send(StringResolver.Resolve(-1292794871));
		}
		if (unitName.Trim().Equals(string.Empty) == true)
		{
			by.Valid = false;
			SendKeys.Send(StringResolver.Resolve(-1292794871));
		}

		if (by.Valid == true)
		{
			this.addingRow = false;
		}
	}

	/// <summary>
	/// Turns off the detail grid's built-in context menus.
	/// </summary>
	private void OnDetailPopupMenuShowing(object @as, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs by)
	{
		by.Allow = false;
	}

	/// <summary>
	/// Shares addingRow with the line grid, so starting a new row in either grid puts both in
	/// adding mode.
	/// </summary>
	private void OnDetailInitNewRow(object @as, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs by)
	{
		if (by.RowHandle < 0)
		{
			if (this.addingRow == false)
			{
				this.addingRow = true;
			}
		}
		else
		{
			this.addingRow = false;
		}
	}

	/// <summary>
	/// Same name-column locking as the line grid, using detailNameColumn.
	/// </summary>
	private void OnDetailFocusedRowChanged(object @as, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs by)
	{
		if (by.FocusedRowHandle < 0)
		{
			this.detailNameColumn.OptionsColumn.AllowEdit = true;
			return;
		}
		this.detailNameColumn.OptionsColumn.AllowEdit = false;
	}

	/// <summary>
	/// Same validation as OnLineValidateEditor for detailGridView, except the duplicate check
	/// counts rows in brandTable.
	/// </summary>
	private void OnDetailValidateEditor(object @as, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs by)
	{
		string columnName = string.Empty;
		int rowHandle = -1;
		string enteredCode = string.Empty;

		try
		{
			columnName = this.detailGridView.FocusedColumn.FieldName;
			rowHandle = this.detailGridView.GetSelectedRows()[0];
			this.detailGridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292789343)).ToString();
			this.detailGridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292658218)).ToString();
			this.detailGridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292813052)).ToString();
		}
		catch (Exception ex)
		{
		}

		#region edit -item code
		if (columnName.Equals(StringResolver.Resolve(-1292658218)) == true)
		{
			try
			{
				enteredCode = by.Value.ToString().Trim();
			}
			catch (Exception ex)
			{
			}

			if (enteredCode.ToString().Equals(string.Empty) == true)
			{
				return;
			}

			string itemCode = string.Empty;
			string englishName = string.Empty;
			string khmerName = string.Empty;
			string barcode = string.Empty;
			decimal price = 0;
			string taxIn = string.Empty;
			string taxOut = string.Empty;
			string note = string.Empty;

			int lookupResult = this.detailSource.LookupItem(enteredCode, false, true, ref itemCode, ref englishName, ref khmerName, ref barcode, ref price, ref taxIn, ref taxOut);
			if (lookupResult == 0 || lookupResult == 1)
			{
				// Writes the same lineFields as the line grid, so the next code-column change in
				// either grid copies this lookup.
				this.lineFields.Code(itemCode);
				this.lineFields.EnglishName(englishName);
				this.lineFields.UnitCode(khmerName);
				this.lineFields.UnitName(barcode);
				this.lineFields.TaxIn(taxIn);
				this.lineFields.Price(price);
				this.lineFields.TaxOut(taxOut);
				this.lineFields.Note(note);
				if (lookupResult == 0)
				{
					by.Value = itemCode;
				}
				else
				{
					by.Value = itemCode;
				}
			}
			else
			{
				SendKeys.Send(StringResolver.Resolve(-1292794871));
				SendKeys.Send(StringResolver.Resolve(-1292794871));
				by.ErrorText = Messages.ItemNotFound;
				by.Value = null;
				by.Valid = false;
			}

			try
			{
				enteredCode = by.Value.ToString().Trim();
			}
			catch (Exception ex) { }
			if (enteredCode.Equals(string.Empty) == true)
			{
				SendKeys.Send(StringResolver.Resolve(-1292794871));
				return;
			}
			if (this.addingRow == true)
			{
				// Duplicates are counted in brandTable here, unlike the line grid's itemsTable.
				int matchCount = DataHelper.CountMatches(this.brandTable, StringResolver.Resolve(-1292658218), enteredCode);
				if (matchCount > 0)
				{
					by.ErrorText = Messages.DuplicateCode;
					by.Valid = false;
					return;
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Per-cell recalculation for detailGridView, with the same branches and re-entry through
	/// SetRowCellValue as OnLineCellValueChanged.
	/// </summary>
	private void OnDetailCellValueChanged(object @as, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs by)
	{
		decimal price = 0;
		decimal amount = 0;
		string itemCode = string.Empty;
		string unitName = string.Empty;
		decimal quantity = 0;
		string unitCode = string.Empty;
		object newValue = by.Value;
		string status = string.Empty;
		try
		{
			status = Convert.ToString(this.detailGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292789343)));
		}
		catch (Exception ex) { }
		if (by.Column.FieldName.Equals(StringResolver.Resolve(-1292658218)) == true)
		{
			itemCode = Convert.ToString(by.Value);
			// The code comes from lineFields.CurrentCode, replacing the by.Value read just above.
			itemCode = this.lineFields.CurrentCode();
			unitCode = this.lineFields.UnitCode();
			unitName = this.lineFields.UnitName();
			price = this.lineFields.CurrentPrice();
			quantity = 1;
			try
			{
				quantity = Convert.ToDecimal(this.detailGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292803198)));
			}
			catch (Exception ex) { }
			price = this.rateCalculator.GetPrice(itemCode, unitName, AppSettings.PriceLevel, 1);

			string note = string.Empty;
			if (status.Equals(string.Empty) == true)
			{
				this.detailGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793909));
			}

			this.detailGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292813052), note);
			this.detailGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292782629), unitCode);
			this.detailGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292763996), unitName);
			this.detailGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292803198), quantity);
			this.detailGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292764141), price);
			// Syncs detailComboBox rather than nameComboBox.
			this.comboLoader.SelectItem(this.detailComboBox, itemCode);
		}
		else if (by.Column.FieldName.Equals(StringResolver.Resolve(-1292803198)) == true)
		{
			try
			{
				itemCode = ((object)this.detailGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292658218))).ToString();
				unitName = ((object)this.detailGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292763996))).ToString();
				quantity = Math.Abs(Convert.ToDecimal(newValue));
				price = this.rateCalculator.GetPrice(itemCode, unitName, AppSettings.PriceLevel, 1);
				amount = price * quantity;
				this.detailGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292764141), price);
				this.detailGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292790349), amount);
				if (status.Equals(StringResolver.Resolve(-1292793909)) == false)
				{
					this.detailGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
				}
			}
			catch (Exception ex) { }
		}
		else if (by.Column.FieldName.Equals(StringResolver.Resolve(-1292764141)) == true)
		{
			try
			{
				price = Math.Abs(Convert.ToDecimal((newValue)));
				quantity = Math.Abs(Convert.ToDecimal((((object)this.detailGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292803198))))));
				amount = price * quantity;
				this.detailGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292790349), amount);
				if (status.Equals(StringResolver.Resolve(-1292793909)) == false)
				{
					this.detailGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292789343), StringResolver.Resolve(-1292793913));
				}
			}
			catch (Exception ex) { }
		}
		this.RecalculateGrandTotals();
	}

	/// <summary>
	/// Same unit-change repricing as OnLineRateCellChanged, applied to detailGridView.
	/// </summary>
	private void OnDetailRateCellChanged(object @as, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs by)
	{
		string itemCode = string.Empty;
		string unitName = string.Empty;
		string columnName = string.Empty;
		decimal price = 0;
		try
		{
			itemCode = Convert.ToString(this.detailGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292658218)));
			Convert.ToDecimal(this.detailGridView.GetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292803198)));
			columnName = this.detailGridView.FocusedColumn.FieldName;
		}
		catch (Exception ex) { }
		if (itemCode.Equals(string.Empty) == true)
		{
			return;
		}

		if (columnName.Equals(StringResolver.Resolve(-1292763996)) == true)
		{
			unitName = Convert.ToString(by.Value);
			price = this.rateCalculator.GetPrice(itemCode, unitName, AppSettings.PriceLevel, 1);
			this.detailGridView.SetRowCellValue(by.RowHandle, StringResolver.Resolve(-1292764141), price);
			this.RecalculateGrandTotals();
		}
	}

	/// <summary>
	/// Same as OnLineSelectionChanged, syncing detailComboBox instead.
	/// </summary>
	private void OnDetailSelectionChanged(object @as, DevExpress.Data.SelectionChangedEventArgs by)
	{
		string itemCode = string.Empty;
		int rowHandle = -1;
		try
		{
			rowHandle = this.detailGridView.GetSelectedRows()[0];
			itemCode = this.detailGridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292658218)).ToString();
		}
		catch (Exception ex) { }

		if (rowHandle >= 0)
		{
			this.addingRow = false;
		}
		this.comboLoader.SelectItem(this.detailComboBox, itemCode);
		if (this.refreshPending == true)
		{
			this.RecalculateGrandTotals();
			this.refreshPending = false;
		}
	}

	/// <summary>
	/// Deletes the first selected line row after a Yes/No confirmation.
	/// </summary>
	private void DeleteLineRow(object @as, System.EventArgs by)
	{
		int rowHandle = -1;
		try
		{
			rowHandle = this.lineGridView.GetSelectedRows()[0];
			// Serves as a guard: no selection, or a null cell in that column, throws and shows the
			// message instead of deleting.
			this.lineGridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292813052)).ToString();
		}
		catch (Exception ex)
		{
			MessageBox.Show(StringResolver.Resolve(-1292665883), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}

		if (MessageBox.Show(string.Format(StringResolver.Resolve(-1292664476)), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			this.lineGridView.DeleteRow(rowHandle);
		}
		// Runs whether or not the user confirmed the delete.
		this.RecalculateGrandTotals();
	}

	/// <summary>
	/// Same as DeleteLineRow, applied to detailGridView.
	/// </summary>
	private void DeleteDetailRow(object @as, System.EventArgs by)
	{
		int rowHandle = -1;
		try
		{
			rowHandle = this.detailGridView.GetSelectedRows()[0];
			this.detailGridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292813052)).ToString();
		}
		catch (Exception ex)
		{
			MessageBox.Show(StringResolver.Resolve(-1292665883), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}

		if (MessageBox.Show(string.Format(StringResolver.Resolve(-1292664476)), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			this.detailGridView.DeleteRow(rowHandle);
		}
		this.RecalculateGrandTotals();
	}

	/// <summary>
	/// Forces the quantity editor to a non-negative value. For example, -4 is written back as 4
	/// before totals are recalculated. A null value converts to 0, but a non-numeric string throws,
	/// and nothing here catches it.
	/// </summary>
	private void OnQuantityEditChanged(object @as, System.EventArgs by)
	{
		decimal value = Convert.ToDecimal(((DevExpress.XtraEditors.TextEdit)this.quantityEdit).EditValue);
		value = Math.Abs(value);
		((DevExpress.XtraEditors.TextEdit)this.quantityEdit).EditValue = value;
		this.RecalculateTotals();
	}

	private void HandleUnusedChange(object @as, System.EventArgs by)
	{
	}

	/// <summary>
	/// Shows labelFormatter's description of the selected unit key, then recalculates totals.
	/// </summary>
	private void OnUnitLookUpChanged(object @as, System.EventArgs by)
	{
		this.unitLabel.Text = this.labelFormatter.GetDescription(((object)((DevExpress.XtraEditors.BaseEdit)this.unitLookUp).EditValue).ToString());
		this.RecalculateTotals();
	}

	/// <summary>
	/// Same as OnUnitLookUpChanged, for rateLookUp and rateLabel.
	/// </summary>
	private void OnRateLookUpChanged(object @as, System.EventArgs by)
	{
		this.rateLabel.Text = this.labelFormatter.GetDescription(((object)((DevExpress.XtraEditors.BaseEdit)this.rateLookUp).EditValue).ToString());
		this.RecalculateTotals();
	}

	/// <summary>
	/// Same as OnUnitLookUpChanged, for categoryLookUp and categoryLabel.
	/// </summary>
	private void OnCategoryLookUpChanged(object @as, System.EventArgs by)
	{
		this.categoryLabel.Text = this.labelFormatter.GetDescription(((object)((DevExpress.XtraEditors.BaseEdit)this.categoryLookUp).EditValue).ToString());
		this.RecalculateTotals();
	}

	private void HandleUnusedEdit(object @as, System.EventArgs by)
	{
	}

	/// <summary>
	/// Calls RecalculateTotals, the same call as OnRecalcRequested.
	/// </summary>
	private void OnRecalcRequestedFirst(object @as, System.EventArgs by)
	{
		this.RecalculateTotals();
	}

	/// <summary>
	/// Calls RecalculateTotals as well.
	/// </summary>
	private void OnRecalcRequestedSecond(object @as, System.EventArgs by)
	{
		this.RecalculateTotals();
	}

	/// <summary>
	/// Applies the same absolute-value normalisation to dateEdit.
	/// </summary>
	private void OnPriceEditChanged(object @as, System.EventArgs by)
	{
		decimal value = Convert.ToDecimal(((DevExpress.XtraEditors.TextEdit)this.dateEdit).EditValue);
		value = Math.Abs(value);
		((DevExpress.XtraEditors.TextEdit)this.dateEdit).EditValue = value;
		this.RecalculateTotals();
	}

	/// <summary>
	/// Applies the same absolute-value normalisation to balanceEdit.
	/// </summary>
	private void OnBalanceEditChanged(object @as, System.EventArgs by)
	{
		decimal value = Convert.ToDecimal(((DevExpress.XtraEditors.TextEdit)this.balanceEdit).EditValue);
		value = Math.Abs(value);
		((DevExpress.XtraEditors.TextEdit)this.balanceEdit).EditValue = value;
		this.RecalculateTotals();
	}

	/// <summary>
	/// Applies the same absolute-value normalisation to priceEdit.
	/// </summary>
	private void OnTotalEditChanged(object @as, System.EventArgs by)
	{
		decimal value = Convert.ToDecimal(((DevExpress.XtraEditors.TextEdit)this.priceEdit).EditValue);
		value = Math.Abs(value);
		((DevExpress.XtraEditors.TextEdit)this.priceEdit).EditValue = value;
		this.RecalculateTotals();
	}

	/// <summary>
	/// Fixes debit-grid cell values as their editors are assigned; null and DBNull cells are left
	/// as they are.
	/// </summary>
	private void OnCustomCellEditNonNegative(object @as, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs by)
	{
		string fieldName = by.Column.FieldName;
		decimal rate;
		int rowHandle = by.RowHandle;
		object cellValue = by.CellValue;
		if (cellValue == null)
		{
			return;
		}
		if (cellValue == DBNull.Value)
		{
			return;
		}
		// In the first checked field, 0 becomes 1 and a negative becomes its absolute value; for
		// example, -2 is written back as 2. Each fix returns right after writing the corrected
		// value back.
		if (fieldName.Equals(StringResolver.Resolve(-1292657230)) == true)
		{
			rate = 0;
			rate = Convert.ToDecimal(cellValue);
			if (rate == 0)
			{
				rate = 1;
				this.debitGridView.SetRowCellValue(rowHandle, fieldName, rate);
				return;
			}
			if (rate < 0)
			{
				rate = Math.Abs(rate);
				this.debitGridView.SetRowCellValue(rowHandle, fieldName, rate);
				return;
			}
		}
		else if (fieldName.Equals(StringResolver.Resolve(-1292657341)) == true || fieldName.Equals(StringResolver.Resolve(-1292657328)) == true || fieldName.Equals(StringResolver.Resolve(-1292657233)) == true)
		{
			// In the other three fields only negatives are changed; for example, -15.5 becomes
			// 15.5 and 0 stays 0.
			decimal amount = 0;
			amount = Convert.ToDecimal(cellValue);
			if (amount < 0)
			{
				amount = Math.Abs(amount);
				this.debitGridView.SetRowCellValue(rowHandle, fieldName, amount);
				return;
			}
		}
	}

	/// <summary>
	/// Credit-grid version: in two fields a negative value is written back as its absolute value,
	/// and null or DBNull cells are skipped.
	/// </summary>
	private void OnCreditCustomCellEdit(object @as, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs by)
	{
		string fieldName = by.Column.FieldName;
		int rowHandle = by.RowHandle;
		object cellValue = by.CellValue;
		if (cellValue == null)
		{
			return;
		}
		if (cellValue == DBNull.Value)
		{
			return;
		}

		if (fieldName.Equals(StringResolver.Resolve(-1292657552)) == true || fieldName.Equals(StringResolver.Resolve(-1292657643)) == true)
		{
			decimal amount = default(decimal);
			amount = Convert.ToDecimal(cellValue);
			if (amount < 0)
			{
				amount = Math.Abs(amount);
				this.creditGridView.SetRowCellValue(rowHandle, fieldName, amount);
				return;
			}
		}
	}
}
