/*
 * Handles the events of this form's sub-grids and editors. Cell-change handlers on itemGridView,
 * creditGridView and debitGridView mark the changed row in the column named by sen(-1292789343)
 * and then call RecalculateTotals. Row and editor validators reject missing or conflicting codes.
 * Enter and leave handlers switch KeyPreview and pass lookup editors to comboLoader. Several
 * fields are shared across handlers: markupUpdating, priceUpdating and marginUpdating are set only
 * while a paired column is being written, addingRow tracks new-row entry, refreshPending defers
 * RecalculateGrandTotals, and skipCodeCheck admits one code edit.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

public sealed partial class ItemEditForm2 : XtraForm
{
	/// <summary>
	/// On the two paired columns (sen(-1292657660) and sen(-1292657643)), the row is marked as
	/// follows. An empty state becomes the sen(-1292793909) value and clears the sen(-1292813052)
	/// column. A state already holding sen(-1292793909) is kept. Any other non-empty state becomes
	/// sen(-1292793913). The code column sen(-1292763996) follows the same rule without any flags.
	/// </summary>
	private void SyncFlagColumnsOnCellChanged(object sender, CellValueChangedEventArgs e)
	{
		// State stays empty if the cell read throws, for example on a null cell value, and the row
		// is then handled as unmarked.
		var state = string.Empty;
		var emptyText = string.Empty;
		try
		{
			state = itemGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
		}
		catch (Exception)
		{
		}
		if (e.Column.FieldName.Equals(StringResolver.sen(-1292657660)))
		{
			// This flag is true only while this block runs. The price branch and
			// RecalculateDiscountOnCellChanged check it so that they skip their own stamping of
			// the row while these writes are in progress.
			markupUpdating = true;
			if (state.Equals(string.Empty))
			{
				// The state and the sen(-1292813052) column are written here only when the price
				// branch is not already in progress, so a row is stamped once even if both paired
				// columns change together.
				if (!priceUpdating)
				{
					itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
					itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), emptyText);
				}
			}
			else if (!state.Equals(StringResolver.sen(-1292793909)))
			{
				itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
			}
			markupUpdating = false;
		}
		if (e.Column.FieldName.Equals(StringResolver.sen(-1292657643)))
		{
			// This is the mirror of the markup branch. priceUpdating blocks the markup branch's
			// stamping while this one writes.
			priceUpdating = true;
			if (state.Equals(string.Empty))
			{
				if (!markupUpdating)
				{
					itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
					itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), emptyText);
				}
			}
			else if (!state.Equals(StringResolver.sen(-1292793909)))
			{
				itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
			}
			priceUpdating = false;
		}
		// The code column uses the same empty, unchanged or promoted rule, but with no guard flag
		// because no other branch writes this column.
		if (e.Column.FieldName.Equals(StringResolver.sen(-1292763996)))
		{
			if (state.Equals(string.Empty))
			{
				itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
			}
			else if (!state.Equals(StringResolver.sen(-1292793909)))
			{
				itemGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
			}
		}
		RecalculateTotals();
	}
	/// <summary>
	/// KeyPreview is switched off while this lookup editor is active, so the form's own key
	/// handlers do not receive keystrokes before the editor does. The editor is then passed to
	/// comboLoader.ebf. The three Disable and Enable pairs below do the same for the other lookup
	/// editors.
	/// </summary>
	private void DisableKeyPreviewForEditorLy(object sender, EventArgs e)
	{
		base.KeyPreview = false;
		comboLoader.ebf(itemCodeLookUp);
	}
	private void EnableKeyPreviewAfterEditorLy(object sender, EventArgs e)
	{
		base.KeyPreview = true;
	}
	private void DisableKeyPreviewForEditorLw(object sender, EventArgs e)
	{
		base.KeyPreview = false;
		comboLoader.ebf(pairCodeLookUp);
	}
	private void EnableKeyPreviewAfterEditorLw(object sender, EventArgs e)
	{
		base.KeyPreview = true;
	}
	private void DisableKeyPreviewForEditorKq(object sender, EventArgs e)
	{
		base.KeyPreview = false;
		comboLoader.ebf(detailCodeLookUp);
	}
	private void EnableKeyPreviewAfterEditorKq(object sender, EventArgs e)
	{
		base.KeyPreview = true;
	}
	private void DisableKeyPreviewForEditorKy(object sender, EventArgs e)
	{
		base.KeyPreview = false;
		comboLoader.ebf(lineCodeLookUp);
	}
	private void EnableKeyPreviewAfterEditorKy(object sender, EventArgs e)
	{
		base.KeyPreview = true;
	}
	/// <summary>
	/// For the price column on creditGridView, this derives the markup percentage from the base
	/// price in secondaryEdit and writes it into the markup column, unless markupUpdating is set.
	/// It then stamps the row's state using the same rule as SyncFlagColumnsOnCellChanged.
	/// </summary>
	private void RecalculateDiscountOnCellChanged(object sender, CellValueChangedEventArgs e)
	{
		string state;
		decimal markup;
		var value = e.Value;
		// Convert.ToDecimal turns a null EditValue into 0, and the basePrice > 0 test then yields
		// a markup of 0. A non-numeric value throws.
		var basePrice = Convert.ToDecimal(secondaryEdit.EditValue);
		decimal price;
		markup = decimal.Zero;
		price = 0;
		state = string.Empty;
		var emptyText = string.Empty;
		try
		{
			state = creditGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
		}
		catch (Exception)
		{
		}
		if (e.Column.FieldName.Equals(StringResolver.sen(-1292657643)))
		{
			marginUpdating = true;
			price = System.Convert.ToDecimal(value);
			if (basePrice > 0)
			{
				// Example: a base price of 80 and a price of 100 give 100 / 80 * 100 - 100 = 25.
				markup = price / basePrice * 100 - 100;
			}
			else
			{
				// A zero or negative base price avoids the division and records a markup of 0.
				markup = 0;
			}
			if (!markupUpdating)
			{
				creditGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292657660), markup);
			}
			if (state.Equals(string.Empty))
			{
				if (!markupUpdating)
				{
					creditGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
					creditGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), emptyText);
				}
			}
			else if (!state.Equals(StringResolver.sen(-1292793909)))
			{
				creditGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
			}
			marginUpdating = false;
		}
		if (e.Column.FieldName.Equals(StringResolver.sen(-1292763996)))
		{
			if (state.Equals(string.Empty))
			{
				creditGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
			}
			else if (!state.Equals(StringResolver.sen(-1292793909)))
			{
				creditGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
			}
		}
		RecalculateTotals();
	}
	/// <summary>
	/// NoAction stops the grid from showing its own message box for an invalid row. The column
	/// errors set by the validating handler are what the user sees. The pair and detail grids use
	/// the same setting.
	/// </summary>
	private void SetItemRowExceptionNoAction(object sender, InvalidRowExceptionEventArgs e)
	{
		e.ExceptionMode = ExceptionMode.NoAction;
	}
	/// <summary>
	/// Both columns are required on creditGridView. Both reads share one try block, so if the first
	/// read throws, the second value also stays empty and both columns get an error.
	/// </summary>
	private void ValidateRequiredItemColumns(object sender, ValidateRowEventArgs e)
	{
		var code = string.Empty;
		var secondValue = string.Empty;
		var codeColumn = creditGridView.Columns[StringResolver.sen(-1292763996)];
		var secondColumn = creditGridView.Columns[StringResolver.sen(-1292657552)];
		try
		{
			code = creditGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)).ToString();
			secondValue = creditGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292657552)).ToString();
		}
		catch (Exception)
		{
		}
		if (code.Equals(string.Empty))
		{
			e.Valid = false;
			creditGridView.SetColumnError(codeColumn, Messages.uyu);
		}
		if (secondValue.Equals(string.Empty))
		{
			e.Valid = false;
			creditGridView.SetColumnError(secondColumn, Messages.uyv);
		}
	}
	/// <summary>
	/// This is the same two-column requirement as ValidateRequiredItemColumns, applied to
	/// pairGridView with a different first column and message.
	/// </summary>
	private void ValidateRequiredPairColumns(object sender, ValidateRowEventArgs e)
	{
		var firstValue = string.Empty;
		var code = string.Empty;
		var firstColumn = pairGridView.Columns[StringResolver.sen(-1292657601)];
		var codeColumn = pairGridView.Columns[StringResolver.sen(-1292763996)];
		try
		{
			firstValue = pairGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292657601)).ToString();
			code = pairGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)).ToString();
		}
		catch (Exception)
		{
		}
		if (firstValue.Equals(string.Empty))
		{
			e.Valid = false;
			pairGridView.SetColumnError(firstColumn, Messages.uyz);
		}
		if (code.Equals(string.Empty))
		{
			e.Valid = false;
			pairGridView.SetColumnError(codeColumn, Messages.uyu);
		}
	}
	private void SetPairRowExceptionNoAction(object sender, InvalidRowExceptionEventArgs e)
	{
		e.ExceptionMode = ExceptionMode.NoAction;
	}
	/// <summary>
	/// The code column can be edited only on negative row handles, such as the new-item row. Once
	/// an existing data row has focus, its code is locked.
	/// </summary>
	private void ToggleEditAllowedOnFocusedRow(object sender, FocusedRowChangedEventArgs e)
	{
		if (e.FocusedRowHandle < 0)
		{
			codeColumn.OptionsColumn.AllowEdit = true;
			return;
		}
		codeColumn.OptionsColumn.AllowEdit = false;
	}
	/// <summary>
	/// Only the column sen(-1292658218) in searchGridView is checked. A blank entry is accepted as
	/// is. Otherwise detailSource.FindItem resolves the text. A result of 0 or 1 copies the found
	/// parts into lineFields and replaces the typed text with the found code. Any other result
	/// rejects the value with Messages.uys.
	/// </summary>
	private void ValidateSearchEditorValue(object sender, BaseContainerValidateEditorEventArgs e)
	{
		var fieldName = string.Empty;
		var input = string.Empty;
		int result;
		decimal amountPart;
		amountPart = decimal.Zero;
		var codePart = string.Empty;
		var secondPart = string.Empty;
		var thirdPart = string.Empty;
		var fourthPart = string.Empty;
		var fifthPart = string.Empty;
		var sixthPart = string.Empty;
		var seventhPart = string.Empty;
		try
		{
			fieldName = searchGridView.FocusedColumn.FieldName;
		}
		catch (Exception)
		{
		}
		if (fieldName.Equals(StringResolver.sen(-1292658218)))
		{
			try
			{
				input = e.Value.ToString().Trim();
			}
			catch (Exception)
			{
			}
			if (input.ToString().Equals(string.Empty))
			{
				return;
			}
			// The ref variables start as empty strings and a zero amount, so any part that
			// FindItem does not fill reaches lineFields as an empty value.
			result = detailSource.FindItem(input, true, false, ref codePart, ref secondPart, ref thirdPart, ref fourthPart, ref amountPart, ref fifthPart, ref sixthPart);
			if (result == 0 || result == 1)
			{
				lineFields.SetItemCode(codePart);
				lineFields.SetItemId(secondPart);
				lineFields.SetName(thirdPart);
				lineFields.SetUnit(fourthPart);
				lineFields.SetItemType(fifthPart);
				lineFields.SetPrice(amountPart);
				lineFields.SetCategory(sixthPart);
				lineFields.SetTax(seventhPart);
				if (result == 0)
				{
					e.Value = codePart;
				}
				else
				{
					e.Value = codePart;
				}
			}
			else
			{
				// The resolved key sequence is sent twice to the active control before the value
				// is cleared and marked invalid.
				SendKeys.Send(StringResolver.sen(-1292794871));
				SendKeys.Send(StringResolver.sen(-1292794871));
				e.ErrorText = Messages.uys;
				e.Value = null;
				e.Valid = false;
			}
			// After a failed lookup, e.Value is null, so ToString throws and input keeps the text
			// read earlier. The empty-input branch is therefore reached only when the found code
			// itself is blank.
			try
			{
				input = e.Value.ToString().Trim();
			}
			catch (Exception)
			{
			}
			if (input.Equals(string.Empty))
			{
				SendKeys.Send(StringResolver.sen(-1292794871));
				return;
			}
			// The value is compared against categoryTable only while a new row is being entered. A
			// FindRowIndex result greater than zero rejects it with Messages.uyw.
			if (!addingRow)
			{
				return;
			}
			if (DataHelper.FindRowIndex(categoryTable, StringResolver.sen(-1292658218), input) > 0)
			{
				e.ErrorText = Messages.uyw;
				e.Valid = false;
			}
		}
	}
	private void DisableKeyPreviewOnClose(object sender, EventArgs e)
	{
		base.KeyPreview = false;
	}
	/// <summary>
	/// This runs the grand-total pass that ApplyCellChangeFlags deferred by setting refreshPending.
	/// It clears the flag so that one batch of debit edits triggers the pass once.
	/// </summary>
	private void EnableKeyPreviewAndFlush(object sender, EventArgs e)
	{
		base.KeyPreview = true;
		if (refreshPending)
		{
			RecalculateGrandTotals();
			refreshPending = false;
		}
	}
	/// <summary>
	/// With no selection, GetSelectedRows() returns an empty array, so indexing it throws.
	/// rowHandle then stays -1 and code stays empty, but FillUnits is still called with the empty
	/// code. Any pending grand-total pass then runs, as in EnableKeyPreviewAndFlush.
	/// </summary>
	private void OnSelectionChangedRefresh(object sender, DevExpress.Data.SelectionChangedEventArgs e)
	{
		var code = string.Empty;
		var rowHandle = -1;
		try
		{
			rowHandle = searchGridView.GetSelectedRows()[0];
			code = searchGridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292658218)).ToString();
		}
		catch (Exception)
		{
		}
		if (rowHandle >= 0)
		{
			// Selecting a real row ends new-row entry, which turns off the duplicate check in
			// ValidateSearchEditorValue.
			addingRow = false;
		}
		comboLoader.FillUnits(selectedCodeLabel, code);
		if (refreshPending)
		{
			RecalculateGrandTotals();
			refreshPending = false;
		}
	}
	/// <summary>
	/// A negative handle means a new row is being initialised, and addingRow is set if it is not
	/// already set. A non-negative handle clears it.
	/// </summary>
	private void TrackNewRowState(object sender, InitNewRowEventArgs e)
	{
		if (e.RowHandle < 0)
		{
			if (!addingRow)
			{
				addingRow = true;
				return;
			}
		}
		else
		{
			addingRow = false;
		}
	}
	private void RefreshTotalsOnActivate(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void SetDetailRowExceptionNoAction(object sender, InvalidRowExceptionEventArgs e)
	{
		e.ExceptionMode = ExceptionMode.NoAction;
	}
	/// <summary>
	/// For debitGridView, the code column follows the same rule as the other grids. Each of the
	/// other five listed columns only promotes the state to sen(-1292793913), and this includes an
	/// empty state, unlike the code column. Rows already at sen(-1292793909) are left alone. Totals
	/// update at once, while the grand-total pass is deferred through refreshPending.
	/// </summary>
	private void ApplyCellChangeFlags(object sender, CellValueChangedEventArgs e)
	{
		var state = string.Empty;
		try
		{
			state = debitGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
		}
		catch (Exception)
		{
		}
		if (e.Column.FieldName.Equals(StringResolver.sen(-1292763996)))
		{
			if (state.Equals(string.Empty))
			{
				debitGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
			}
			else if (!state.Equals(StringResolver.sen(-1292793909)))
			{
				debitGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
			}
		}
		else if (e.Column.FieldName.Equals(StringResolver.sen(-1292657233)))
		{
			if (!state.Equals(StringResolver.sen(-1292793909)))
			{
				debitGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
			}
		}
		else if (e.Column.FieldName.Equals(StringResolver.sen(-1292657230)))
		{
			if (!state.Equals(StringResolver.sen(-1292793909)))
			{
				debitGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
			}
		}
		else if (e.Column.FieldName.Equals(StringResolver.sen(-1292763918)))
		{
			if (!state.Equals(StringResolver.sen(-1292793909)))
			{
				debitGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
			}
		}
		else if (e.Column.FieldName.Equals(StringResolver.sen(-1292657341)))
		{
			if (!state.Equals(StringResolver.sen(-1292793909)))
			{
				debitGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
			}
		}
		else if (e.Column.FieldName.Equals(StringResolver.sen(-1292657328)))
		{
			if (!state.Equals(StringResolver.sen(-1292793909)))
			{
				debitGridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
			}
		}
		RecalculateTotals();
		refreshPending = true;
	}
	/// <summary>
	/// In Edit or Saved mode, any edit to the code column is rejected unless skipCodeCheck is set.
	/// The flag is cleared on both paths, so each setting admits exactly one edit. New mode is not
	/// checked here.
	/// </summary>
	private void ValidateCodeEditorValue(object sender, BaseContainerValidateEditorEventArgs e)
	{
		var fieldName = string.Empty;
		try
		{
			fieldName = debitGridView.FocusedColumn.FieldName;
		}
		catch (Exception)
		{
		}
		if (fieldName.Equals(StringResolver.sen(-1292763996)))
		{
			if (syncMode == DataHelper.EditMode.Edit || syncMode == DataHelper.EditMode.Saved)
			{
				if (skipCodeCheck)
				{
					skipCodeCheck = false;
					return;
				}
				e.Valid = false;
				SendKeys.Send(StringResolver.sen(-1292794871));
				skipCodeCheck = false;
				return;
			}
		}
	}
	/// <summary>
	/// The row is invalid when its code is empty or equals typeCombo.Text. If the code read throws,
	/// both code and typeText stay empty, so both tests fire and the key sequence is sent twice.
	/// </summary>
	private void ValidateRowNotEqualToInput(object sender, ValidateRowEventArgs e)
	{
		var code = string.Empty;
		var typeText = string.Empty;
		try
		{
			code = debitGridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996)).ToString();
			var fieldName = debitGridView.FocusedColumn.FieldName;
			typeText = typeCombo.Text;
		}
		catch (Exception)
		{
		}
		if (code.Equals(string.Empty))
		{
			SendKeys.Send(StringResolver.sen(-1292794871));
			e.Valid = false;
		}
		if (code.Equals(typeText))
		{
			SendKeys.Send(StringResolver.sen(-1292794871));
			e.Valid = false;
		}
	}
	/// <summary>
	/// A row without a code, or an empty selection, returns before anything is deleted. In New mode
	/// the row is deleted directly. In Edit or Saved mode deletion needs accessChecker.aop to grant
	/// access and rateCalculator.sex to return non-zero. A refusal by sex still recalculates
	/// totals, while a denied access check returns before doing so.
	/// </summary>
	private void DeleteSelectedRowIfValid(object sender, EventArgs e)
	{
		var rowHandle = -1;
		var code = string.Empty;
		try
		{
			rowHandle = debitGridView.GetSelectedRows()[0];
			code = debitGridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292763996)).ToString();
		}
		catch (Exception)
		{
		}
		if (code.Equals(string.Empty))
		{
			return;
		}
		if (syncMode == DataHelper.EditMode.Edit || syncMode == DataHelper.EditMode.Saved)
		{
			if (!accessChecker.aop(StringResolver.sen(-1292661703), AccessChecker.AccessLevel.Edit, true, out accessUser))
			{
				return;
			}
			if (rateCalculator.sex(nameEdit.Text.ToString(), code, true) != 0)
			{
				debitGridView.DeleteRow(rowHandle);
			}
		}
		else
		{
			debitGridView.DeleteRow(rowHandle);
		}
		RecalculateTotals();
	}
	/// <summary>
	/// Only Edit and New modes ask the user before closing. Yes saves and keeps the form open.
	/// Cancel keeps it open. No falls through, so the status is cleared and the form closes. Saved
	/// mode closes without asking.
	/// </summary>
	private void ConfirmSaveOnClosing(object sender, FormClosingEventArgs e)
	{
		if (syncMode == DataHelper.EditMode.Edit || syncMode == DataHelper.EditMode.New)
		{
			var answer = MessageBox.Show(string.Format(StringResolver.sen(-1292773480), nameEdit.Text), AppInfo.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (answer == DialogResult.Yes)
			{
				SaveChanges();
				e.Cancel = true;
				return;
			}
			if (answer == DialogResult.Cancel)
			{
				e.Cancel = true;
				return;
			}
		}
		DataHelper.SetStatus(string.Empty);
	}
	/// <summary>
	/// Each RefreshTotalsOn handler below only recomputes totals, so a change to its control shows
	/// in the totals immediately.
	/// </summary>
	private void RefreshTotalsOnButtonW(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonX(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonY(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonZ(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRa(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRb(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRc(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	/// <summary>
	/// Totals are recomputed first. Then, in Edit or Saved mode, a type that differs from
	/// originalTypeValue is kept only if the access check passes and rateCalculator.sex, called
	/// with the original value, returns non-zero. Otherwise the combo is reset to
	/// originalTypeValue.
	/// </summary>
	private void SyncTotalEditValueOnChange(object sender, EventArgs e)
	{
		RecalculateTotals();
		if (syncMode == DataHelper.EditMode.Edit || syncMode == DataHelper.EditMode.Saved)
		{
			if (typeCombo.EditValue.ToString() != originalTypeValue)
			{
				if (!accessChecker.aop(StringResolver.sen(-1292661703), AccessChecker.AccessLevel.Edit, true, out accessUser))
				{
					typeCombo.EditValue = originalTypeValue;
					return;
				}
				if (rateCalculator.sex(nameEdit.Text.ToString(), originalTypeValue, true) == 0)
				{
					typeCombo.EditValue = originalTypeValue;
				}
			}
		}
	}
	/// <summary>
	/// A change to the exempt check in Edit or Saved mode is reverted to exemptChecked unless
	/// access is granted under its own key and rateCalculator.sew returns non-zero. After that, in
	/// every mode, a checked box disables option 3 of taxOptionGroup (which needs at least four
	/// items), the debit grid and both tax lookups, and an unchecked box enables them.
	/// </summary>
	private void ToggleDisabledStateOnCheck(object sender, EventArgs e)
	{
		if (syncMode == DataHelper.EditMode.Edit || syncMode == DataHelper.EditMode.Saved)
		{
			if (exemptCheck.Checked != exemptChecked)
			{
				if (!accessChecker.aop(StringResolver.sen(-1292661304), AccessChecker.AccessLevel.Edit, true, out exemptAccessUser))
				{
					exemptCheck.Checked = exemptChecked;
				}
				else if (rateCalculator.sew(nameEdit.Text.Trim(), true) == 0)
				{
					exemptCheck.Checked = exemptChecked;
				}
			}
		}
		if (exemptCheck.Checked)
		{
			taxOptionGroup.Properties.Items[3].Enabled = false;
			debitGrid.Enabled = false;
			taxTypeLookUp.Enabled = false;
			withholdingLookUp.Enabled = false;
		}
		else
		{
			taxOptionGroup.Properties.Items[3].Enabled = true;
			debitGrid.Enabled = true;
			taxTypeLookUp.Enabled = true;
			withholdingLookUp.Enabled = true;
		}
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRf(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRg(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRh(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	/// <summary>
	/// A fresh AccessChecker gates the dialog, and the user it returns is passed to the form
	/// through ndo. After the modal dialog closes, the editors are reformatted while keeping their
	/// values, and totals are recomputed.
	/// </summary>
	private void OpenDetailDialog(object sender, EventArgs e)
	{
		AccessChecker checker = new AccessChecker();
		string user;
		if (!checker.aop(StringResolver.sen(-1292661285), AccessChecker.AccessLevel.Edit, true, out user))
		{
			return;
		}
		DetailForm4 form = new DetailForm4();
		form.ndo = user;
		form.ShowDialog();
		SwapEditorValuesOnClick(this, EventArgs.Empty);
		RecalculateTotals();
	}
	/// <summary>
	/// The sign of the amount is dropped, for example -12.5 becomes 12.5. A null value becomes 0.
	/// </summary>
	private void AbsoluteValueOnChange(object sender, EventArgs e)
	{
		var amount = Convert.ToDecimal(amountEdit.EditValue);
		amount = Math.Abs(amount);
		amountEdit.EditValue = amount;
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRk(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRl(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRm(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRn(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRo(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRp(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRq(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRr(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRs(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnButtonRt(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshViewOnCommandU(object sender, EventArgs e)
	{
		comboLoader.LoadUnits(brandCombo);
	}
	private void RefreshViewOnCommandV(object sender, EventArgs e)
	{
		comboLoader.LoadCategories(categoryCombo);
	}
	private void DisableKeyPreviewOnCommandW(object sender, EventArgs e)
	{
		base.KeyPreview = false;
	}
	private void EnableKeyPreviewOnCommandX(object sender, EventArgs e)
	{
		base.KeyPreview = true;
	}
	private void ShowStatusMessageOnCommandY(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vaz);
	}
	/// <summary>
	/// Each time the lookup value changes, it is copied into copyTargetEdit.
	/// </summary>
	private void CopyLookupValueOnChange(object sender, EventArgs e)
	{
		copyTargetEdit.EditValue = copySourceLookUp.EditValue;
	}
	/// <summary>
	/// The first pass rejects the whole operation if any non-deleted row has a quantity of zero or
	/// less. It also finds the row with the largest quantity, where the first row wins a tie, and
	/// takes that row's amount. The rate is that amount divided by that quantity. For example, rows
	/// (2, 50) and (4, 120) give 120 / 4 = 30.
	/// </summary>
	private void DistributeAmountAcrossRows(object sender, EventArgs e)
	{
		decimal quantity;
		decimal largestQuantity = decimal.MinusOne;
		var largestAmount = decimal.Zero;
		var code = string.Empty;
		var typeText = string.Empty;
		var table = (DataTable)debitGrid.DataSource;
		typeText = typeCombo.Text;
		foreach (DataRow row in table.Rows)
		{
			if (row.RowState == DataRowState.Deleted)
			{
				continue;
			}
			quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292657230)]);
			code = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
			if (quantity <= decimal.Zero)
			{
				MessageBox.Show(string.Format(StringResolver.sen(-1292663637), code), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (largestQuantity < quantity)
			{
				largestQuantity = quantity;
				largestAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292657341)]);
			}
		}
		// With no non-deleted rows, largestQuantity stays -1 and largestAmount stays 0, so the
		// rate comes out as zero and no division by zero occurs.
		var rate = largestAmount / largestQuantity;
		// The code in this prompt is the one from the last row visited in the first pass. The rate
		// is formatted with AppSettings.DecimalPlaces appended to the resolved format prefix.
		if (MessageBox.Show(StringResolver.sen(-1292661269) + code + StringResolver.sen(-1292661360) + rate.ToString(StringResolver.sen(-1292826732) + AppSettings.DecimalPlaces) + StringResolver.sen(-1292661502), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
		{
			return;
		}
		secondaryEdit.EditValue = rate;
		foreach (DataRow row in table.Rows)
		{
			if (row.RowState == DataRowState.Deleted)
			{
				continue;
			}
			code = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
			// Every row except the one whose code matches typeCombo.Text gets quantity times rate.
			// With a rate of 30, a quantity of 2 becomes 60. These rows are written straight into
			// the DataTable and marked sen(-1292793913) unless they are already sen(-1292793909).
			if (!typeText.Equals(code))
			{
				quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292657230)]);
				var amount = quantity * rate;
				string state = DataHelper.ToText(row[StringResolver.sen(-1292789343)]);
				row[StringResolver.sen(-1292657341)] = amount;
				if (!state.Equals(StringResolver.sen(-1292793909)))
				{
					row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
				}
			}
		}
		RecalculateTotals();
	}
	/// <summary>
	/// All eight values are read as strings before any aeyl call and written back afterwards.
	/// Whatever those calls change, each editor ends holding its earlier value. A null EditValue
	/// throws on ToString before any editor is touched.
	/// </summary>
	private void SwapEditorValuesOnClick(object sender, EventArgs e)
	{
		string typeValue = typeDetailEdit.EditValue.ToString();
		string numberValue = numberEdit.EditValue.ToString();
		string descriptionValue = descriptionEdit.EditValue.ToString();
		string remarkValue = remarkEdit.EditValue.ToString();
		string groupValue = groupLookUp.EditValue.ToString();
		string unitValue = unitLookUp.EditValue.ToString();
		string rateValue = rateLookUp.EditValue.ToString();
		string categoryValue = categoryLookUp.EditValue.ToString();
		labelFormatter.aeyl(typeDetailEdit, StringResolver.sen(-1292826828), true);
		labelFormatter.aeyl(numberEdit, StringResolver.sen(-1292827412), true);
		labelFormatter.aeyl(descriptionEdit, StringResolver.sen(-1292812448), true);
		labelFormatter.aeyl(remarkEdit, StringResolver.sen(-1292827412), true);
		labelFormatter.aeyl(groupLookUp, string.Empty, true);
		labelFormatter.aeyl(unitLookUp, StringResolver.sen(-1292812448), true);
		labelFormatter.aeyl(rateLookUp, StringResolver.sen(-1292826820), true);
		labelFormatter.aeyl(categoryLookUp, StringResolver.sen(-1292826820), true);
		typeDetailEdit.EditValue = typeValue;
		numberEdit.EditValue = numberValue;
		descriptionEdit.EditValue = descriptionValue;
		remarkEdit.EditValue = remarkValue;
		groupLookUp.EditValue = groupValue;
		unitLookUp.EditValue = unitValue;
		rateLookUp.EditValue = rateValue;
		categoryLookUp.EditValue = categoryValue;
	}
	private void LockLookupEditor(object sender, EventArgs e)
	{
		comboLoader.ebm(copySourceLookUp);
	}
	private void LockDetailEditor(object sender, EventArgs e)
	{
		comboLoader.ebm(typeCombo);
	}
	/// <summary>
	/// This handler and the three below it pass the matching lookup editor to comboLoader.ebf only
	/// when focus moves onto the code column of their grid.
	/// </summary>
	private void RefreshViewOnFocusedColumnY(object sender, FocusedColumnChangedEventArgs e)
	{
		if (e.FocusedColumn.FieldName.Equals(StringResolver.sen(-1292763996)))
		{
			comboLoader.ebf(lineCodeLookUp);
		}
	}
	private void RefreshViewOnFocusedColumnW(object sender, FocusedColumnChangedEventArgs e)
	{
		if (e.FocusedColumn.FieldName.Equals(StringResolver.sen(-1292763996)))
		{
			comboLoader.ebf(pairCodeLookUp);
		}
	}
	private void RefreshViewOnFocusedColumnX(object sender, FocusedColumnChangedEventArgs e)
	{
		if (e.FocusedColumn.FieldName.Equals(StringResolver.sen(-1292763996)))
		{
			comboLoader.ebf(itemCodeLookUp);
		}
	}
	private void RefreshViewOnFocusedColumnK(object sender, FocusedColumnChangedEventArgs e)
	{
		if (e.FocusedColumn.FieldName.Equals(StringResolver.sen(-1292763996)))
		{
			comboLoader.ebf(detailCodeLookUp);
		}
	}
	/// <summary>
	/// This handler and the five below it suppress the grid's built-in context menu on each of the
	/// six grids.
	/// </summary>
	private void DisablePopupMenuOnGridA(object sender, PopupMenuShowingEventArgs e)
	{
		e.Allow = false;
	}
	private void DisablePopupMenuOnGridB(object sender, PopupMenuShowingEventArgs e)
	{
		e.Allow = false;
	}
	private void DisablePopupMenuOnGridC(object sender, PopupMenuShowingEventArgs e)
	{
		e.Allow = false;
	}
	private void DisablePopupMenuOnGridD(object sender, PopupMenuShowingEventArgs e)
	{
		e.Allow = false;
	}
	private void DisablePopupMenuOnGridE(object sender, PopupMenuShowingEventArgs e)
	{
		e.Allow = false;
	}
	private void DisablePopupMenuOnGridF(object sender, PopupMenuShowingEventArgs e)
	{
		e.Allow = false;
	}
	private void RefreshTotalsOnCommandE(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
	private void RefreshTotalsOnCommandF(object sender, EventArgs e)
	{
		RecalculateTotals();
	}
}
