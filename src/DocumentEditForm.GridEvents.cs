/*
 * Drives the grid of a document-entry form. It opens a detail dialog for a selected line, reacts
 * to selection changes, recalculates a line's amount and tax when one of its cells changes,
 * validates rows and editors, and refreshes totals and a time display. A code typed into the
 * editor is looked up in OnValidateEditor, which caches the found values in entryState.
 * OnCellValueChanged then reads them back to fill the row, so editor validation has to run before
 * the value-changed handler. The flags suppressPricePrompt and suppressAmountPrompt let a
 * programmatic cell write skip one yes/no prompt. refreshPending defers a totals recalculation to
 * the next selection change, and showDetailDialog gates both the code lookup and the dialog shown
 * during row validation.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json;

/// <summary>
/// 入庫開立視窗
/// </summary>
public sealed partial class DocumentEditForm : DevExpress.XtraEditors.XtraForm
{
	/// <summary>
	/// 開啟選定列的明細視窗
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OpenSelectedEntry(object sender, System.EventArgs e)
	{
        // Every local starts empty or -1, so a failed read in the try block below leaves an empty
        // item code, which the first check then reports and stops on.
        int rowHandle = -1;
        string itemCode = string.Empty;
        string unit;
        string detailFlag = string.Empty;
        string lineKey = string.Empty;            
        unit = string.Empty;
        string rowState = string.Empty;
        decimal quantity;
        quantity = default(decimal);
        decimal baseQuantity;
        baseQuantity = default(decimal);
        decimal unitPrice;
        unitPrice = default(decimal);
        try
        {
            // Only the first selected row is used. With no selection, indexing [0] throws, the
            // catch swallows it, and itemCode stays empty.
            rowHandle = ((ColumnView)gridView).GetSelectedRows()[0];
            itemCode = ((ColumnView)gridView).GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
            lineKey = ((ColumnView)gridView).GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();

            unit = ((ColumnView)gridView).GetRowCellValue(rowHandle, StringResolver.sen(-1292763996)).ToString();
            detailFlag = ((ColumnView)gridView).GetRowCellValue(rowHandle, StringResolver.sen(-1292658103)).ToString();
            rowState = ((ColumnView)gridView).GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();

            // Direct casts to decimal throw on a null or non-decimal cell. The catch then leaves
            // quantity and unitPrice at zero, while string fields read earlier keep their values.
            quantity = (decimal)((ColumnView)gridView).GetRowCellValue(rowHandle, StringResolver.sen(-1292803198));
            unitPrice = (decimal)((ColumnView)gridView).GetRowCellValue(rowHandle, StringResolver.sen(-1292764141));
        }
        catch (System.Exception)
        {
        }

        // With no item code there is nothing to open, so the user gets an information box and the
        // method returns.
        if (itemCode.Equals(string.Empty) == true)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190666)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        // A row whose flag equals sen(-1292826732) is refused with a message. Any other flag value
        // goes on to the dialog.
        if (detailFlag.Equals(StringResolver.sen(-1292826732)) == true)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292190243)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        // The row's quantity is converted for its unit by calculator.ConvertQuantity, and its
        // price is passed through sey and PerBaseUnit, so the dialog gets calculator-derived
        // figures rather than raw cell values.
        baseQuantity = calculator.ConvertQuantity(itemCode, unit, quantity);
        decimal baseUnitPrice = calculator.sey(itemCode, unit);
        decimal convertedPrice = calculator.PerBaseUnit(unitPrice, baseUnitPrice);

        // The line key and historyRows go to the dialog along with the figures. ShowDialog is
        // modal, so HasCommitted is read only after the dialog closes.
        EntryDialog dialog = new EntryDialog(itemCode, lineKey, null, baseQuantity, accountType, rowState, convertedPrice, historyRows);
        dialog.ShowDialog();
        if (dialog.HasCommitted() == true)
        {
            // Only a committed dialog resets the form through ResetToEditMode. Otherwise nothing
            // further happens here.
            ResetToEditMode();
        }
	}
	

	/// <summary>
	/// 选定列变动事件
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
	{
		int rowHandle = -1;
		string itemCode = string.Empty;
		string detailFlag = string.Empty;
		try
		{
			// Same first-selected-row pattern as above. If indexing fails, rowHandle stays -1. If
			// a cell read fails, rowHandle is set but the item code or flag stays empty.
			rowHandle = ((ColumnView)gridView).GetSelectedRows()[0];
			itemCode = ((ColumnView)gridView).GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
			detailFlag = ((ColumnView)gridView).GetRowCellValue(rowHandle, StringResolver.sen(-1292658103)).ToString();
		}
		catch (System.Exception)
		{
		}

		// XtraGrid gives special rows such as the new-item row negative handles. Such rows, or a
		// failed read, make editableColumn editable; a real data row locks it.
		if (rowHandle < 0)
		{
			editableColumn.OptionsColumn.AllowEdit = true;
		}
		else
		{
			editableColumn.OptionsColumn.AllowEdit = false;
		}

		// refreshPending is set by OnCellValueChanged. A deferred recalculation runs once here and
		// the flag is cleared, so later selection changes do not repeat it.
		if (refreshPending == true)
		{
			RecalculateTotals();
			refreshPending = false;
		}

		// Without an item code the detail button is disabled, and the preview picture and unit
		// list keep whatever they last showed.
		if (itemCode.Equals(string.Empty) == true)
		{
			detailButton.Enabled = false;
			return;
		}

		// The button is enabled only for the flag value sen(-1292826780). That is the same value
		// that makes OnValidateRow open the entry dialog.
		if (detailFlag.Equals(StringResolver.sen(-1292826780)) == true)
		{
			detailButton.Enabled = true;
		}
		else
		{
			detailButton.Enabled = false;
		}

		// Any row that gets this far, whatever its handle, ends with editableColumn locked,
		// overriding the choice made above.
		editableColumn.OptionsColumn.AllowEdit = false;
		// The preview picture and label and the unit drop-down items are refilled for the selected
		// item.
		imageLoader.ShowPicture(itemCode, previewPicture, previewLabel);
		comboBinder.FillUnits(statusItemsRepository, itemCode);
	}
	/// <summary>
	/// 格值变动
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OnCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
	{
		// Dispatches on the changed column's field name, and each branch recomputes the dependent
		// cells of the same row. XtraGrid raises CellValueChanged for SetRowCellValue writes, so
		// writes made here can re-enter this handler for the quantity, price, discount or tax
		// columns.
		decimal unitPrice, taxRate, taxAmount, amount, quantity;
		string rowState;
		decimal discount;
		string unit;
		object newValue = e.Value;
		quantity = default(decimal);
		unitPrice = default(decimal);
		discount = default(decimal);
		amount = default(decimal);
		taxRate = default(decimal);
		string itemCode;
		int lineNumber;
		string itemName = string.Empty;
		unit = string.Empty;
		itemCode = string.Empty;
		string detailFlag = string.Empty;
		string specification = string.Empty;
		string storageCode = string.Empty;
		string category = string.Empty;
		rowState = string.Empty;
		lineNumber = 0;
		int existingLineNumber;
		string lineKey;
		decimal unitFactor;
		unitFactor = default(decimal);
		existingLineNumber = -1;
		taxAmount = default(decimal);
		try
		{
			// rowState is read first because most branches use it to decide whether to stamp the
			// row with sen(-1292793913).
			rowState = ((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
		}
		catch (System.Exception)
		{
		}

		// In the code-column branch, the item values come from entryState, as cached by
		// OnValidateEditor during the lookup, not from the grid.
		if (e.Column.FieldName.Equals(StringResolver.sen(-1292764032)) == true)
		{
			//代號修改，值帶回單價
			itemCode = entryState.GetItemCode();
			itemName = entryState.GetName();
			unit = entryState.GetUnit();
			detailFlag = entryState.GetItemType();
			unitPrice = entryState.GetPrice();

			specification = entryState.GetCategory();
			storageCode = entryState.GetTax();
			category = entryState.GetUnitGroup();
			// The tax rate follows adjustmentEdit's text. Only the sen(-1292612818) choice takes
			// entryState.apcz(); every other text gives a zero rate.
			if (((Control)adjustmentEdit).Text.Equals(StringResolver.sen(-1292612818)) == true)
			{
				taxRate = entryState.apcz();
				taxAmount = default(decimal);
			}
			else if (((Control)adjustmentEdit).Text.Equals(StringResolver.sen(-1292730028)) == true)
			{
				taxRate = default(decimal);
				taxAmount = default(decimal);
			}
			else
			{
				taxRate = default(decimal);
				taxAmount = default(decimal);
			}
			entryState.GetItemCode();
			// lineNumber starts from the largest line number in lineRows and is incremented below
			// only for a row that has no number yet.
			lineNumber = DataHelper.MaxLineNumber(lineRows);
			// Quantity defaults to 1 but is overwritten by the cell read. Convert.ToDecimal(null)
			// returns 0, so an empty cell gives 0, not 1. Likewise Convert.ToInt32(null) gives 0,
			// which marks the row as new.
			quantity = 1m;

			try
			{
				quantity = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
				existingLineNumber = System.Convert.ToInt32(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230)));
			}
			catch (System.Exception)
			{
			}
			// The price from entryState is replaced by calculator.sey, using the item, the unit,
			// rateCombo's text and the exchange-rate editor's value.
			unitPrice = calculator.sey(itemCode, unit, ((Control)rateCombo).Text, System.Convert.ToDecimal(((BaseEdit)exchangeRateEdit).EditValue));
			// Math.Round on decimal rounds midpoints to even. With DecimalPlaces 2, 12.345 becomes
			// 12.34 and 12.355 becomes 12.36.
			unitPrice = System.Math.Round(unitPrice, AppSettings.DecimalPlaces);
			taxAmount = calculator.sex(unitPrice, taxRate, null);
			taxAmount = System.Math.Round(taxAmount, AppSettings.DecimalPlaces);
			// unitFactor is the conversion of a single unit. It is stored on the row, and
			// OnValidateRow later multiplies it by the quantity.
			unitFactor = calculator.ConvertQuantity(itemCode, unit, 1m);
			lineKey = String.Empty;
			// This is set before the discount cell is written below, so the discount branch
			// reached by that write skips its prompt and clears the flag again.
			suppressAmountPrompt = true;
			// A line number of zero or less means the row has none yet, so it gets a fresh key and
			// number. Otherwise only its item-derived cells are refreshed.
			if (existingLineNumber <= 0)
			{
				//合計数
				maxLineNumber += 1;
				lineNumber += 1;
				// The key joins the separator sen(-1292815795), codePrefixEdit's text, the current
				// tick count and the form-wide counter. For example, prefix A and counter 5 give
				// sep+A+sep+ticks+sep+5, so rows added in the same session get different keys.
				lineKey = StringResolver.sen(-1292815795) + ((Control)codePrefixEdit).Text + StringResolver.sen(-1292815795) + System.DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + maxLineNumber.ToString();

				// Only an empty state is replaced with sen(-1292793909). A row that already
				// carries a state keeps it.
				if (rowState.Equals(String.Empty))
				{
					((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
				}
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), lineKey);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), lineNumber);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), itemName);

				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unit);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), unitPrice);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), 0);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), taxRate);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), detailFlag);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), specification);
				// Column sen(-1292202911) gets sen(-1292826780) only for account types acct and
				// accu, and sen(-1292826732) otherwise. The existing-line branch below always
				// writes sen(-1292826732).
				if (!accountType.Equals(AccountTypes.acct) && !accountType.Equals(AccountTypes.accu))
				{
					((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
				}
				else
				{
					((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826780));
				}
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), storageCode);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), category);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), String.Empty);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), unitFactor);

				// Once a new line is fully set up, editableColumn is locked.
				editableColumn.OptionsColumn.AllowEdit = false;
			}
			else
			{
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), itemName);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unit);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), unitPrice);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886), 0);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), taxRate);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), detailFlag);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), specification);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), storageCode);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), category);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), String.Empty);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), 0);
			}
			// The unit drop-down is refilled for the new item in both the new-line and
			// existing-line cases.
			comboBinder.FillUnits(statusItemsRepository, itemCode);
		}
		else if (e.Column.FieldName.Equals(StringResolver.sen(-1292219442)) == true)
		{
			try
			{
				// The row is stamped with sen(-1292793913) unless it holds sen(-1292793909), so a
				// row keyed in this session keeps that state. The same test appears in the
				// branches below.
				if (!rowState.Equals(StringResolver.sen(-1292793909)))
				{
					((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
				}
			}
			catch (System.Exception)
			{
			}
		}
		else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)) == true)
		{
			//數量
			try
			{
				// amount = quantity × (price − discount% × price), rounded. For example, quantity
				// 3, price 10 and discount 20 give 3 × (10 − 2) = 24. The new quantity is made
				// absolute for this sum only, and OnValidateRow writes the absolute value back.
				unitPrice = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
				quantity = System.Math.Abs(System.Convert.ToDecimal(newValue));
				discount = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
				unitPrice = System.Math.Round(unitPrice, AppSettings.DecimalPlaces);
				amount = System.Math.Round(quantity * (unitPrice - discount / 100.0m * unitPrice), AppSettings.DecimalPlaces);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
				if (!rowState.Equals(StringResolver.sen(-1292793909)))
				{
					((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
				}

				// Tax is computed from the new amount and the row's tax rate through
				// calculator.sex. It is not rounded here, unlike in the code branch.
				taxRate = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
				taxAmount = calculator.sex(amount, taxRate, null);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
			}
			catch (System.Exception)
			{
			}
		}
		else if (e.Column.FieldName.Equals(StringResolver.sen(-1292764141)) == true)
		{
			//单价
			try
			{
				// Same amount formula, using the newly entered price made absolute.
				unitPrice = System.Math.Abs(System.Convert.ToDecimal(newValue));
				quantity = System.Math.Abs(System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
				discount = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
				unitPrice = System.Math.Round(unitPrice, AppSettings.DecimalPlaces);
				amount = System.Math.Round(quantity * (unitPrice - discount / 100.0m * unitPrice), AppSettings.DecimalPlaces);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
				if (!rowState.Equals(StringResolver.sen(-1292793909)))
				{
					((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
				}
				// Unless a programmatic write set suppressPricePrompt, the user answers yes or no,
				// and the answer decides whether column sen(-1292202911) holds sen(-1292826780) or
				// sen(-1292826732).
				if (!suppressPricePrompt)
				{
					if (MessageBox.Show(StringResolver.sen(-1292190333), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826780));
					}
					else
					{
						((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
					}
				}
				// The flag is cleared after every price change, so a suppression covers exactly
				// one pass through this branch.
				suppressPricePrompt = false;
				taxRate = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
				taxAmount = calculator.sex(amount, taxRate, null);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
			}
			catch (System.Exception)
			{
			}
		}
		else if (e.Column.FieldName.Equals(StringResolver.sen(-1292874886)) == true)
		{
			//折扣
			try
			{
				unitPrice = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
				quantity = System.Math.Abs(System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198))));
				// A negative discount is taken as positive; for example, -15 is treated as 15 in
				// the amount formula.
				discount = System.Math.Abs(System.Convert.ToDecimal(newValue));
				unitPrice = System.Math.Round(unitPrice, AppSettings.DecimalPlaces);
				amount = System.Math.Round(quantity * (unitPrice - discount / 100.0m * unitPrice), AppSettings.DecimalPlaces);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349), amount);
				if (!rowState.Equals(StringResolver.sen(-1292793909)))
				{
					((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
				}
				// Same prompt as in the price branch, gated by suppressAmountPrompt, which the
				// code branch sets just before it writes a zero discount.
				if (!suppressAmountPrompt)
				{
					if (MessageBox.Show(StringResolver.sen(-1292190350), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826780));
					}
					else
					{
						((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
					}
				}
				// Cleared after every discount change, so the suppression lasts for one pass.
				suppressAmountPrompt = false;
				taxRate = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
				taxAmount = calculator.sex(amount, taxRate, null);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
			}
			catch (System.Exception)
			{
			}
		}
		else if (e.Column.FieldName.Equals(StringResolver.sen(-1292875567)) == true)
		{					
			try
			{
				// A tax-rate change recomputes only the tax amount. It uses the amount cell as
				// stored, so price and quantity are not revisited.
				amount = System.Math.Round(System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349))), AppSettings.DecimalPlaces);
				taxRate = System.Math.Abs(System.Convert.ToDecimal(newValue));
				taxAmount = calculator.sex(amount, taxRate, null);
				((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
				if (!rowState.Equals(StringResolver.sen(-1292793909)))
				{
					((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
				}
			}
			catch (System.Exception)
			{
			}
		}
		else if (e.Column.FieldName.Equals(StringResolver.sen(-1292744732)) == true || e.Column.FieldName.Equals(StringResolver.sen(-1292660283)) == true)
		{
			// These two columns only stamp the row state and trigger the totals refresh below.
			try
			{
				if (!rowState.Equals(StringResolver.sen(-1292793909)))
				{
					((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
				}
			}
			catch (System.Exception)
			{
			}
		}
		// Totals are recalculated now, and refreshPending also asks the next selection change to
		// recalculate them once more.
		refreshPending = true;
		RecalculateTotals();
	}
	/// <summary>
	/// 编辑格值变动
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void RecalculateRowOnCellChange(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
	{
		// Acts only when a row with an item code has its unit column focused. Every other change
		// just refreshes totals.
		string itemCode = string.Empty;
		string unit = string.Empty;
		string focusedField = string.Empty;
		decimal unitPrice;
		unitPrice = default(decimal);
		try
		{
			itemCode = System.Convert.ToString(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
			// The focused column is checked rather than e.Column, so this branch follows what the
			// user is editing.
			focusedField = ((ColumnView)gridView).FocusedColumn.FieldName;
		}
		catch (System.Exception)
		{
		}

		if (itemCode.Equals(string.Empty) == true)
		{
			return;
		}

		// Both suppression flags are raised before the price write, so the price branch in
		// OnCellValueChanged skips its prompt. The flag column is then forced to sen(-1292826732).
		if (focusedField.Equals(StringResolver.sen(-1292763996)) == true)
		{
			suppressPricePrompt = true;
			suppressAmountPrompt = true;
			unit = System.Convert.ToString(e.Value);
			unitPrice = calculator.sey(itemCode, unit, ((Control)rateCombo).Text, System.Convert.ToDecimal(((BaseEdit)exchangeRateEdit).EditValue));
			unitPrice = System.Math.Round(unitPrice, AppSettings.DecimalPlaces);
			((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141), unitPrice);
			((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202911), StringResolver.sen(-1292826732));
			// Tax is recomputed from the amount cell as it stands at this point, using the row's
			// tax rate.
			decimal amount = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349)));
			decimal taxRate = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
			decimal taxAmount = calculator.sex(amount, taxRate, null);
			((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), taxAmount);
			// The stored conversion factor is refreshed for the newly chosen unit.
			decimal unitFactor = calculator.ConvertQuantity(itemCode, unit, 1m);
			((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), unitFactor);
		}
		RecalculateTotals();
	}
	/// <summary>
	/// grid validate
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OnValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
	{
        decimal quantity;
        quantity = default(decimal);
        decimal unitPrice;
        unitPrice = default(decimal);
        string itemCode;
        decimal discount;
        discount = default(decimal);
        string detailFlag, rowState, lineKey;
        decimal baseQuantity, unitFactor;
        unitFactor = default(decimal);
        detailFlag = string.Empty;
        rowState = string.Empty;
        itemCode = string.Empty;
        lineKey = string.Empty;
        try
        {
            // All reads share one try block, so the first failing read leaves every later value at
            // its default.
            quantity = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
            unitPrice = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764141)));
            discount = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292874886)));
            detailFlag = System.Convert.ToString(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103)));
            itemCode = System.Convert.ToString(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
            lineKey = System.Convert.ToString(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052)));
            rowState = System.Convert.ToString(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)));
            unitFactor = System.Convert.ToDecimal(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894)));
        }
        catch (System.Exception)
        {
        }

        // A row without an item code is rejected, and a keystroke is sent through SendKeys.
        if (itemCode.Equals(string.Empty) == true)
        {
            System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
            e.Valid = false;
        }
        if (detailFlag.Equals(StringResolver.sen(-1292826780)) == true)
        {
            // For rows with flag sen(-1292826780), quantity is floored before it is made absolute.
            // For example, 2.7 becomes 2, while -2.7 becomes -3 and then 3.
            quantity = System.Math.Floor(quantity);
            if (showDetailDialog)
            {
                // The quantity here is the stored unit factor times the floored quantity; for
                // example, factor 12 and quantity 2 give 24.
                baseQuantity = unitFactor * quantity;
                decimal baseUnitPrice = calculator.sey(itemCode, System.Convert.ToString(((ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996))));
                decimal convertedPrice = calculator.PerBaseUnit(unitPrice, baseUnitPrice);
                EntryDialog dialog = new EntryDialog(itemCode, lineKey, null, baseQuantity, accountType, rowState, convertedPrice, historyRows);
                // The dialog's outcome is not checked here. Row validation continues the same way
                // either way.
                dialog.ShowDialog();
            }
        }

        // The quantity cell ends non-negative. Only flagged rows get the floored value written
        // back.
        quantity = System.Math.Abs(quantity);
        ((ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);

        SetColumnFocus(true);

        // A negative handle, such as the new-item row, re-enables editableColumn after validation.
        if (e.RowHandle < 0)
        {
            editableColumn.OptionsColumn.AllowEdit = true;
        }
        // Cleared on every row validation, so OnValidateEditor rejects code entry until the flag
        // is raised again.
        showDetailDialog = false;
    }
	/// <summary>
	/// grid validate
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OnValidateEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
	{
		int rowHandle, lookupResult;
		string itemCode, inputCode;
		string focusedField = string.Empty;
		rowHandle = -1;
		string lineKey, secondaryCode, itemName, unit, detailFlag, specification, storageCode, category;
		decimal taxRate, unitPrice;
		unitPrice = default(decimal);
		itemCode = string.Empty;
		secondaryCode = string.Empty;
		itemName = string.Empty;
		unit = string.Empty;
		detailFlag = string.Empty;
		inputCode = string.Empty;
		specification = string.Empty;
		storageCode = string.Empty;
		category = string.Empty;
		lineKey = string.Empty;
		taxRate = default(decimal);
		try
		{
			// rowHandle and lineKey come from the first selected row. lineKey is needed by the
			// price-column check below.
			focusedField = ((ColumnView)gridView).FocusedColumn.FieldName;
			rowHandle = ((ColumnView)gridView).GetSelectedRows()[0];
			((ColumnView)gridView).GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();
			((ColumnView)gridView).GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
			lineKey = ((ColumnView)gridView).GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
		}
		catch (System.Exception)
		{
		}
		
		if (focusedField.Equals(StringResolver.sen(-1292764032)) == true)
		{
			try
			{
				inputCode = e.Value.ToString().Trim();
			}
			catch (System.Exception)
			{
			}
			
			// A blank code is accepted without a lookup.
			if (inputCode.ToString().Equals(string.Empty))
			{
				return;
			}
			
			// The lookup runs only while showDetailDialog is set. Otherwise the editor shows
			// Messages.uyx and rejects the value.
			if (!showDetailDialog)
			{
				e.ErrorText = Messages.uyx;
				e.Valid = false;
				return;
			}
			lookupResult = -1;
			imageLoader.SetBranch(categoryEdit.EditValue.ToString());
			// accountType picks the first lookup argument: empty for accn and acco,
			// sen(-1292792615) for acct and accu. Any other type skips the lookup, so lookupResult
			// stays -1 and the value is rejected.
			if (accountType.Equals(AccountTypes.accn) || accountType.Equals(AccountTypes.acco))
			{
				lookupResult = imageLoader.uxx(string.Empty, inputCode, previewPicture, previewLabel, ref itemCode,
					ref secondaryCode, ref itemName, ref unit,
					ref unitPrice,
					ref detailFlag,
					categoryLookup.EditValue.ToString(),
					ref specification,
					DataHelper.LookupMode.acez, true,
					ref storageCode,
					ref category,
					ref taxRate
					);
			}
			else if (accountType.Equals(AccountTypes.acct) || accountType.Equals(AccountTypes.accu))
			{
				lookupResult = imageLoader.uxx(StringResolver.sen(-1292792615), inputCode, previewPicture, previewLabel, ref itemCode,
					ref secondaryCode, ref itemName, ref unit,
					ref unitPrice,
					ref detailFlag,
					categoryLookup.EditValue.ToString(),
					ref specification,
					DataHelper.LookupMode.acez, true,
					ref storageCode,
					ref category,
					ref taxRate
				);
			}
			// Results 0 and 1 count as found. The values are cached in entryState, where
			// OnCellValueChanged reads them once the code cell changes.
			if (lookupResult == 0 || lookupResult == 1)
			{
				entryState.SetItemCode(itemCode);
				entryState.SetItemId(secondaryCode);
				entryState.SetName(itemName);
				entryState.SetUnit(unit);
				entryState.SetItemType(detailFlag);
				entryState.SetPrice(unitPrice);

				entryState.SetCategory(specification);
				entryState.SetTax(storageCode);
				entryState.SetUnitGroup(category);
				// Mirrors the tax-rate choice in OnCellValueChanged: only the sen(-1292612818)
				// text fetches a rate through calculator.sew, and any other text stores 0.
				if (((Control)adjustmentEdit).Text.Equals(StringResolver.sen(-1292612818)) == true)
				{
					string rateInfo = string.Empty;
					taxRate = calculator.sew(itemCode, out rateInfo);
					entryState.jmu(taxRate);
				}
				else if (((Control)adjustmentEdit).Text.Equals(StringResolver.sen(-1292730028)) == true)
				{
					entryState.jmu(0m);
				}
				else
				{
					entryState.jmu(0m);
				}

				if (lookupResult == 0)
				{
					// The editor value becomes the code returned by the lookup, which can differ
					// from the typed text.
					e.Value = itemCode;
					return;
				}

				e.Value = itemCode;
				return;
			}
			// On a failed lookup, two keystrokes are sent, the editor shows Messages.uys, and the
			// value is cleared and rejected.
			System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
			System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
			e.ErrorText = Messages.uys;
			e.Value = null;
			e.Valid = false;
			return;
		}
		else if (focusedField.Equals(StringResolver.sen(-1292764141)) == true)
		{
			// A price edit is refused when any historyRows row with the same line key has a
			// non-empty value in column sen(-1292149093).
			foreach (DataRow historyRow in historyRows.Rows)
			{
				if (DataHelper.ToText(historyRow[StringResolver.sen(-1292813052)]).Equals(lineKey) && !DataHelper.ToText(historyRow[StringResolver.sen(-1292149093)]).Equals(string.Empty))
				{
					MessageBox.Show(StringResolver.sen(-1292002972), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
					System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
					e.ErrorText = Messages.uys;
					e.Value = null;
					e.Valid = false;
					return;
				}
			}
		}
    }
	/// <summary>
	/// 更新合計
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void RefreshTotals(object sender, System.EventArgs e)
	{
		// Totals are recalculated through RecalculateTotals, the same routine the cell handlers
		// call.
		RecalculateTotals();
	}
	/// <summary>
	/// 更新時間欄
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void RefreshClock(object sender, System.EventArgs e)
	{
        ((Control)stampEdit).Text = System.DateTime.Now.ToString(StringResolver.sen(-1292800089));
	}
}
