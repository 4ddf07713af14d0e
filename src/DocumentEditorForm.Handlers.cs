/*
 * Event handlers for a document-entry form whose line items sit in a DevExpress grid and whose
 * header fields are DevExpress editors. Grid cell, row and in-place editor events reprice and
 * check line items, header edits normalise their value and then pass control to UpdateTotals or
 * RecalculateTotals2, and focus events put hint text in the status bar. The grid handlers share
 * the isNewRow flag: HandleInitNewRow sets it when a new row starts, HandleEditorValidating
 * rejects an item code unless it is set, and HandleRowValidating clears it once a row passes.
 * Closing can be cancelled, can save, or can delete a new entry, and when the close goes ahead the
 * document lock is released.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class DocumentEditorForm : DevExpress.XtraEditors.XtraForm
{
	/// <summary>
	/// Runs after a grid cell changes. The row's item code and the focused column are read first;
	/// if either read throws, the defaults stay empty and the empty-code check ends the handler.
	/// Only the column that HandleRowValidating reads as the row's unit triggers repricing. The
	/// price comes from CostCalculator using the new unit, the account name and amountEdit2. Tax is
	/// then computed from the row's quantity, rate and tax type, and a per-unit conversion factor
	/// is stored. Any change on a row with a code ends in RecalculateTotals2.
	/// </summary>
	private void HandleCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
	{
string itemCode = string.Empty;
string unit = string.Empty;
string fieldName = string.Empty;
decimal price = 0m;
try
{
itemCode = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292764032)));
fieldName = ((DevExpress.XtraGrid.Views.Base.ColumnView)gridView).FocusedColumn.FieldName;
}
catch (System.Exception)
{
}
if (itemCode.Equals(string.Empty))
{
return;
}
if (fieldName.Equals(StringResolver.Get(-1292763996)))
{
// Both flags are set before any calculation runs, so they stay changed even if a later call
// throws.
hasNegativeAmounts = true;
amountsVerified = false;
unit = System.Convert.ToString(e.Value);
price = CostCalculator.CalculatePrice(itemCode, unit, accountNameEdit.Text, System.Convert.ToDecimal(amountEdit2.EditValue));
// Rounding is to AppSettings.DecimalPlaces with decimal Math.Round's default to-even rule. With 2
// places, 12.345 becomes 12.34 and 12.355 becomes 12.36.
price = System.Math.Round(price, AppSettings.DecimalPlaces);
gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141), price);
gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292202911), StringResolver.Get(-1292826732));
// Tax uses only values already in the row (quantity, rate and tax type). The price written just
// above is not an input to CalculateTax.
decimal quantity = System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.Get(-1292790349)));
decimal rate = System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.Get(-1292875567)));
string taxType = System.Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)gridView).GetRowCellValue(e.RowHandle, StringResolver.Get(-1292745024)));
decimal tax = CostCalculator.CalculateTax(quantity, rate, taxType);
((DevExpress.XtraGrid.Views.Base.ColumnView)gridView).SetRowCellValue(e.RowHandle, StringResolver.Get(-1292725084), tax);
// Converting a quantity of 1 gives the factor for one of the chosen unit. HandleRowValidating
// later multiplies this stored factor by the row quantity.
decimal factor = CostCalculator.ConvertQuantity(itemCode, unit, 1m);
gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292202894), factor);
}
// This runs for every change on a row that has an item code, not only for unit changes.
RecalculateTotals2(null, null);
	}

	/// <summary>
	///     Perform Validation By ROW !!!
	/// </summary>
	private void HandleRowValidating(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
	{
// All row values are read inside one try. A failing read leaves that value and every later one at
// its default: zero or an empty string.
decimal quantity = 0m;
decimal price = 0m;
string itemCode = string.Empty;
decimal amount = 0m;
string lineType = string.Empty;
string batchCode = string.Empty;
string itemName = string.Empty;
decimal totalQuantity = 0m;
decimal factor = 0m;
lineType = string.Empty;
try
{
quantity = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198)));
price = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141)));
amount = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292874886)));
lineType = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658103)));
itemCode = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292764032)));
string unit = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996)));
itemName = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292813052)));
batchCode = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343)));
factor = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292202894)));
}
catch (System.Exception)
{
}
// A row with no item code is kept invalid, so the grid does not accept it. A keystroke is queued
// to the focused control before the row is refused.
if (itemCode.Equals(string.Empty))
{
System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
e.Valid = false;
return;
}
// For the matching line type the quantity is cut to a whole number. Only a freshly added row opens
// the EntryDialog. For example, 2.7 floors to 2, and -2.7 floors to -3, which the Abs step below
// turns into 3.
if (lineType.Equals(StringResolver.Get(-1292826780)))
{
quantity = System.Math.Floor(quantity);
if (isNewRow)
{
// The total is in base units, for example a factor of 12 times a quantity of 3 gives 36.
// CostCalculator turns that total and the price into the value passed to the dialog.
totalQuantity = factor * quantity;
decimal converted = CostCalculator.ConvertQuantity(price, totalQuantity);
EntryDialog entryDialog = new EntryDialog(itemCode, itemName, null, totalQuantity, accountType, batchCode, converted, entryContext);
entryDialog.ShowDialog();
}
}
// Quantity, price and amount are all made non-negative, but only the quantity is written back to
// the row. The absolute price and amount stay in locals.
quantity = System.Math.Abs(quantity);
price = System.Math.Abs(price);
amount = System.Math.Abs(amount);
gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198), quantity);
SetRowEditing(true);
rowModified = false;
// A negative handle, as the grid's new-item row has, reopens the code column for editing.
if (e.RowHandle < 0)
{
codeColumn.OptionsColumn.AllowEdit = true;
}
// Clearing the flag means HandleEditorValidating rejects a code typed into this row until
// HandleInitNewRow marks a new row again.
isNewRow = false;
	}

	/// <summary>
	/// Checks a value typed into an in-place editor, but acts only when the focused column is the
	/// item-code column. An empty code passes unchanged. A row that is not new is refused with
	/// Messages.RowNotNew. Otherwise the code is looked up for the current account type. A result
	/// of 0 or 1 fills EntryFields, and any other result refuses the value with
	/// Messages.ItemNotFound and clears it.
	/// </summary>
	private void HandleEditorValidating(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
	{
string code = string.Empty;
int rowHandle = -1;
int result = 0;
string fieldName = string.Empty;
string itemCode = string.Empty;
string itemName = string.Empty;
string unit = string.Empty;
string category = string.Empty;
decimal price = 0m;
string group = string.Empty;
string barcode = string.Empty;
string taxType = string.Empty;
string discountText = string.Empty;
decimal discount = 0m;
string discountNote = string.Empty;
try
{
fieldName = ((DevExpress.XtraGrid.Views.Base.ColumnView)gridView).FocusedColumn.FieldName;
// When no row is selected, indexing the empty array throws and rowHandle stays -1.
rowHandle = ((DevExpress.XtraGrid.Views.Base.ColumnView)gridView).GetSelectedRows()[0];
gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292789343)).ToString();
gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292813052)).ToString();
System.Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764141)).ToString());
}
catch (System.Exception)
{
}
if (fieldName.Equals(StringResolver.Get(-1292764032)))
{
try
{
code = e.Value.ToString();
}
catch (System.Exception)
{
}
if (code.ToString().Equals(string.Empty))
{
return;
}
// Surrounding spaces are removed only after the empty check.
code = code.Trim();
if (!isNewRow)
{
e.ErrorText = Messages.RowNotNew;
e.Valid = false;
return;
}
ItemCodeService.LookupItem(currencyComboEdit.EditValue.ToString());
// Starting at -1 means an account type outside the four sales and purchase types reaches the
// default branch and is refused as not found.
result = -1;
if (accountType.Equals(AccountTypes.Sales) || accountType.Equals(AccountTypes.SalesReturn))
{
// Sales and sales-return lookups pass an empty first argument and also ask for a discount note.
result = ItemCodeService.LookupItem(string.Empty, code, warehouseCode, priceLevel, ref itemCode, ref itemName, ref unit, ref category, ref price, ref group, accountLookUp.EditValue.ToString(), ref barcode, DataHelper.LookupMode.ByCode, branchCode, ref taxType, ref discountText, ref discount, ref discountNote);
}
else if (accountType.Equals(AccountTypes.Purchase) || accountType.Equals(AccountTypes.PurchaseReturn))
{
// Purchase lookups pass a fixed first argument and no discount-note parameter, so discountNote
// keeps its empty start value.
result = ItemCodeService.LookupItem(StringResolver.Get(-1292792615), code, warehouseCode, priceLevel, ref itemCode, ref itemName, ref unit, ref category, ref price, ref group, accountLookUp.EditValue.ToString(), ref barcode, DataHelper.LookupMode.ByCode, branchCode, ref taxType, ref discountText, ref discount);
}
switch (result)
{
case 0:
case 1:
EntryFields.SetCode(itemCode);
EntryFields.SetName(itemName);
EntryFields.SetUnit(unit);
EntryFields.SetCategory(category);
EntryFields.SetGroup(group);
EntryFields.SetPrice(price);
EntryFields.SetBarcode(barcode);
EntryFields.SetTaxType(taxType);
EntryFields.SetDiscount(discountText);
// Because && short-circuits, the confirmation box appears only when the price is zero or below.
// Answering No refuses the value, and Yes carries on as if the price were valid.
if (price <= 0m && System.Windows.Forms.MessageBox.Show(StringResolver.Get(-1292190980) + itemCode + StringResolver.Get(-1292191093), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
{
System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
e.Valid = false;
}
else
{
// The looked-up discount and note are applied only when the method combo shows one specific text.
// Every other method sets the discount to zero.
if (methodComboEdit.Text.Equals(StringResolver.Get(-1292612818)))
{
EntryFields.SetDiscount(discount);
EntryFields.SetDiscountNote(discountNote);
}
else if (methodComboEdit.Text.Equals(StringResolver.Get(-1292730028)))
{
EntryFields.SetDiscount(decimal.Zero);
}
else
{
EntryFields.SetDiscount(decimal.Zero);
}
// Both branches store the code returned by the lookup, so it replaces the text the user typed.
switch (result)
{
case 0:
e.Value = itemCode;
break;
default:
e.Value = itemCode;
break;
}
}
break;
default:
// Two keystrokes are queued, then the value is cleared and marked invalid so the cell stays in
// edit.
System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
e.ErrorText = Messages.ItemNotFound;
e.Value = null;
e.Valid = false;
break;
}
}
	}

	/// <summary>
	/// The edit is forced non-negative (for example, -5 becomes 5) before the totals are
	/// recalculated.
	/// </summary>
	private void NormalizeAmountEdit(object sender, System.EventArgs e)
	{
otherAmountEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(otherAmountEdit.EditValue));
RecalculateTotals2(null, null);
	}

	/// <summary>
	/// As with the other amount edit, a negative entry is turned positive, and then the summary
	/// visibility is updated after the totals.
	/// </summary>
	private void NormalizeQuantityEdit(object sender, System.EventArgs e)
	{
amountEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(amountEdit.EditValue));
RecalculateTotals2(null, null);
UpdateSummaryVisibility();
	}

	/// <summary>
	/// Turns an amount into a percentage of the price. The amount is first made non-negative and
	/// rounded, then percent = amount / price × 100. For example, 15 against a price of 200 gives
	/// 7.5. The percent itself is not rounded. A zero amount or a price of zero or less resets both
	/// edits to zero.
	/// </summary>
	private void ComputePercentage(object sender, System.EventArgs e)
	{
percentAmountEdit.EditValue = System.Math.Round(System.Math.Abs(System.Convert.ToDecimal(percentAmountEdit.EditValue)), AppSettings.DecimalPlaces);
decimal percentAmount = System.Convert.ToDecimal(percentAmountEdit.EditValue);
decimal basePrice = System.Convert.ToDecimal(priceEdit.EditValue);
if (percentAmount > 0m && basePrice > 0m)
{
decimal percent = percentAmount / basePrice * 100m;
taxAmountEdit.EditValue = percent;
}
else
{
taxAmountEdit.EditValue = new decimal(0);
percentAmountEdit.EditValue = new decimal(0);
}
RecalculateTotals2(null, null);
	}

	private void RefreshBalance(object sender, System.EventArgs e)
	{
UpdateSummaryVisibility();
	}

	/// <summary>
	/// The reverse of ComputePercentage: amount = percent / 100 × price, rounded to
	/// AppSettings.DecimalPlaces. For example, 7.5 percent of 200 gives 15. The percent is made
	/// non-negative first, but the price is used as it stands.
	/// </summary>
	private void RecalculateAmountFromPercent(object sender, System.EventArgs e)
	{
taxAmountEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(taxAmountEdit.EditValue));
decimal percentAmount = System.Convert.ToDecimal(taxAmountEdit.EditValue) / 100m * System.Convert.ToDecimal(priceEdit.EditValue);
percentAmountEdit.EditValue = System.Math.Round(percentAmount, AppSettings.DecimalPlaces);
RecalculateTotals2(null, null);
	}

	private void ShowCurrentDateTime(object sender, System.EventArgs e)
	{
// The clock label uses a format string resolved at run time.
timeLabel.Text = System.DateTime.Now.ToString(StringResolver.Get(-1292800089));
	}

	/// <summary>
	/// A result of 1 from CheckAmountMismatch stops the close before anything else. In Edit or New
	/// mode the user chooses Yes, No or Cancel. Yes saves but still cancels the close, so the form
	/// stays open. Cancel keeps the form open. No deletes an entry that was still new and then lets
	/// the close go ahead.
	/// </summary>
	private void HandleFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
string text = codeEdit.Text.Trim();
string msg_code = string.Empty;
if (CheckAmountMismatch(true) == 1)
{
e.Cancel = true;
return;
}
if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New)
{
switch (System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.Get(-1292800074), codeEdit.EditValue), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question))
{
case System.Windows.Forms.DialogResult.Yes:
SaveEntry(true, out msg_code);
e.Cancel = true;
return;
case System.Windows.Forms.DialogResult.Cancel:
e.Cancel = true;
return;
case System.Windows.Forms.DialogResult.No:
if (editMode == DataHelper.EditMode.New)
{
DeleteEntry(false);
}
break;
}
}
// The lock is released and the status reset only on paths that let the form close.
BalanceService.SetDocumentLock(currentCode, documentKind, false, string.Empty, string.Empty);
DataHelper.ShowStatus(Messages.Ready);
	}

	/// <summary>
	/// Sales types pick the account from RecordPickerForm, and purchase types from LookupDialog. A
	/// return value of 1 means a selection was made. The lookup format is set before the value is
	/// assigned, and the account name is fetched for the chosen value. Any other return clears the
	/// account. Other account types leave it untouched.
	/// </summary>
	private void SelectFromLookup(object sender, System.EventArgs e)
	{
if (accountType.Equals(AccountTypes.Sales) || accountType.Equals(AccountTypes.SalesReturn))
{
RecordPickerForm picker = new RecordPickerForm();
if (picker.ShowSelectionDialog() == 1)
{
BalanceService.ApplyLookupFormat(accountLookUp, StringResolver.Get(-1292802915));
accountLookUp.EditValue = picker.GetSelectedValue();
accountNameEdit.EditValue = BalanceService.GetAccountName(picker.GetSelectedValue());
}
else
{
accountLookUp.EditValue = string.Empty;
}
}
else if (accountType.Equals(AccountTypes.Purchase) || accountType.Equals(AccountTypes.PurchaseReturn))
{
LookupDialog lookupDialog = new LookupDialog();
if (lookupDialog.ShowPicker() == 1)
{
BalanceService.ApplyLookupFormat(accountLookUp, StringResolver.Get(-1292802192));
accountLookUp.EditValue = lookupDialog.GetSelectedResult();
accountNameEdit.EditValue = BalanceService.GetAccountName(lookupDialog.GetSelectedResult());
}
else
{
accountLookUp.EditValue = string.Empty;
}
}
	}

	/// <summary>
	/// Due date = document date + the spin value's whole days. The (int) cast drops fractions, so
	/// 2.9 adds 2 days. Any exception is ignored.
	/// </summary>
	private void ApplyDaysOffset(object sender, System.EventArgs e)
	{
try
{
dueDateEdit.EditValue = documentDateEdit.DateTime.AddDays((double)(int)daysSpinEdit.Value);
UpdateTotals();
}
catch (System.Exception)
{
}
	}

	/// <summary>
	/// The inverse of ApplyDaysOffset. Only the date parts are subtracted, so times of day do not
	/// matter. A due date before the document date gives a negative day count.
	/// </summary>
	private void ComputeDaysOffset(object sender, System.EventArgs e)
	{
try
{
TimeSpan timeSpan = dueDateEdit.DateTime.Date - documentDateEdit.DateTime.Date;
daysSpinEdit.Value = (decimal)timeSpan.Days;
UpdateTotals();
}
catch (System.Exception)
{
}
	}

	/// <summary>
	/// Remaining = gross − deducted − paid − base, but never below zero. Only gross is rounded
	/// first. For example, 100 − 10 − 50 − 20 gives 20. With a paid amount of 80 the result is -10,
	/// which is stored as 0.
	/// </summary>
	private void UpdateRemainingBalance(object sender, System.EventArgs e)
	{
decimal gross = 0m;
decimal baseAmount = 0m;
decimal paid = 0m;
decimal deducted = 0m;
gross = System.Convert.ToDecimal(discountEdit.EditValue);
gross = System.Math.Round(gross, AppSettings.DecimalPlaces);
paid = System.Convert.ToDecimal(paidEdit.EditValue);
baseAmount = System.Convert.ToDecimal(baseAmountEdit.EditValue);
deducted = System.Convert.ToDecimal(totalEdit.EditValue);
if (gross - deducted - paid - baseAmount > decimal.Zero)
{
currencyEdit.EditValue = gross - deducted - paid - baseAmount;
}
else
{
currencyEdit.EditValue = new decimal(0);
}
UpdateBalance();
UpdateTotals();
	}

	private void HandleValueChanged(object sender, System.EventArgs e)
	{
UpdateTotals();
	}

	/// <summary>
	/// Acts only for sales and sales-return accounts, and needs an account first. Without one, the
	/// user is warned and focus returns to the account field. Otherwise a ManagedForm offers codes
	/// for that account. A code that is not blank after trimming becomes the reference and is
	/// loaded with LoadHeader.
	/// </summary>
	private void LookupByCode(object sender, System.EventArgs e)
	{
if (accountType.Equals(AccountTypes.Sales) || accountType.Equals(AccountTypes.SalesReturn))
{
if (accountLookUp.Text.Trim().Equals(string.Empty))
{
System.Windows.Forms.MessageBox.Show(StringResolver.Get(-1292191123), AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
accountLookUp.Focus();
}
else
{
ManagedForm managedForm = new ManagedForm(accountLookUp.EditValue.ToString(), accountType);
string code = managedForm.SelectCode();
if (!code.Trim().Equals(string.Empty))
{
referenceEdit.EditValue = code;
LoadHeader(code);
}
}
}
	}

	private void OpenDetailsForm(object sender, System.EventArgs e)
	{
DetailDialog dialog = new DetailDialog(currentCode, accountType);
dialog.SetReportName(StringResolver.Get(-1292191217));
dialog.ShowDialog();
	}

	private void RefreshAmounts(object sender, System.EventArgs e)
	{
UpdateTotals();
	}

	/// <summary>
	/// Works only when AppSettings.AutoPriceLookup is on. The account's defaults fill the amount
	/// and also overwrite the sectionCode and regionCode fields by reference. The amount then
	/// drives RecalculatePrices.
	/// </summary>
	private void LookupAndFillCode(object sender, System.EventArgs e)
	{
if (AppSettings.AutoPriceLookup)
{
decimal amount = 0m;
string text = string.Empty;
BalanceService.GetAccountDefaults(accountNameEdit.Text, ref amount, ref sectionCode, ref text, ref regionCode, ref text);
amountEdit2.EditValue = amount;
RecalculatePrices();
}
	}

	private void RefreshTotals(object sender, System.EventArgs e)
	{
UpdateTotals();
	}

	private void RefreshDiscount(object sender, System.EventArgs e)
	{
UpdateTotals();
	}

	/// <summary>
	/// Copies account details into the header and also fills carriedBase, carriedAmount, carriedTax
	/// and accountTerms through out parameters.
	/// </summary>
	private void ParseEntryText(object sender, System.EventArgs e)
	{
string accountInfo = string.Empty;
string reference = string.Empty;
string accountName = string.Empty;
string method = string.Empty;
string extra = string.Empty;
int days = 0;
decimal limit = 0m;
BalanceService.GetAccountInfo(System.Convert.ToString(accountLookUp.EditValue), out reference, out accountInfo, out accountName, out method, out extra, out days, out limit, out carriedBase, out carriedAmount, out carriedTax, out accountTerms);
accountNameEdit.EditValue = accountName;
accountInfoLabel.Text = accountInfo;
methodComboEdit.EditValue = method;
accountReference = reference;
// UpdateFieldStates runs only when the combo's value, read back after assignment, is not null and
// equals the method that was fetched.
if (methodComboEdit.EditValue != null && methodComboEdit.EditValue.ToString().Equals(method))
{
UpdateFieldStates(null, null);
}
daysSpinEdit.Value = days;
UpdateTotals();
	}

	/// <summary>
	/// Keeps amountEdit2 at 1 or more before prices are recalculated: 0 and -3 both become 1, while
	/// 2.5 stays.
	/// </summary>
	private void EnsureMinimumQuantity(object sender, System.EventArgs e)
	{
if (System.Convert.ToDecimal(amountEdit2.EditValue) <= decimal.Zero)
{
amountEdit2.EditValue = 1m;
}
RecalculatePrices();
UpdateTotals();
	}

	private void RefreshTaxes(object sender, System.EventArgs e)
	{
UpdateTotals();
	}

	private void RefreshFreight(object sender, System.EventArgs e)
	{
UpdateTotals();
	}

	private void RefreshSubtotal(object sender, System.EventArgs e)
	{
UpdateTotals();
	}

	private void RefreshNetTotal(object sender, System.EventArgs e)
	{
UpdateTotals();
	}

	/// <summary>
	/// Form-wide shortcuts. Return queues a keystroke. F9 saves, F11 focuses the first field and
	/// starts a new entry, Ctrl+P opens the details form, and Ctrl+End closes. End on its own
	/// focuses the tax edit. F7 runs SaveSelectedRow, PageDown switches focus between the grid and
	/// the due date, and PageUp goes to the code field. Each action checks that its button is
	/// enabled. F10 does nothing, and only F11 and F12 mark the key as handled.
	/// </summary>
	private void HandleKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
if (e.KeyCode == System.Windows.Forms.Keys.Return)
{
System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292820178));
}
switch (e.KeyCode)
{
case System.Windows.Forms.Keys.F9:
if (saveButton.Enabled)
{
HandleSaveClick(null, null);
}
break;
case System.Windows.Forms.Keys.F10:
break;
case System.Windows.Forms.Keys.F11:
e.Handled = true;
firstFocusEdit.Focus();
if (newButton.Enabled)
{
HandleNewClick(null, null);
}
break;
case System.Windows.Forms.Keys.F12:
e.Handled = true;
if (closeButton.Enabled)
{
HandleDeleteClick(null, null);
}
break;
case System.Windows.Forms.Keys.P:
if (e.Control && printButton.Enabled)
{
OpenDetailsForm(null, null);
}
break;
case System.Windows.Forms.Keys.End:
if (e.Control)
{
HandleCloseClick(null, null);
}
else if (taxAmountEdit.Enabled)
{
taxAmountEdit.Focus();
}
break;
case System.Windows.Forms.Keys.F7:
if (selectRowButton.Enabled)
{
SaveSelectedRow(null, null);
}
break;
case System.Windows.Forms.Keys.Next:
if (!dataGrid.Focused)
{
dataGrid.Focus();
}
else
{
dueDateEdit.Focus();
}
break;
case System.Windows.Forms.Keys.Prior:
codeEdit.Focus();
break;
}
	}

	/// <summary>
	/// F3 in the account field starts the reference lookup.
	/// </summary>
	private void HandleLookupKey(object sender, System.Windows.Forms.KeyEventArgs e)
	{
if (e.KeyCode == System.Windows.Forms.Keys.F3)
{
LookupByCode(null, null);
}
	}

	/// <summary>
	/// Delete removes a grid row. Any other key goes to HandleKeyDown, so the form shortcuts still
	/// work from this control.
	/// </summary>
	private void HandleDeleteKey(object sender, System.Windows.Forms.KeyEventArgs e)
	{
if (e.KeyCode == System.Windows.Forms.Keys.Delete)
{
HandleRemoveRowClick(null, null);
}
else
{
HandleKeyDown(sender, e);
}
	}

	/// <summary>
	/// The ShowHelpPage handlers below each put a fixed hint in the status bar. The ClearStatus
	/// handlers empty it.
	/// </summary>
	private void ShowHelpPage1(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintDocumentCode);
	}

	private void ShowHelpPage2(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintDocumentDate);
	}

	private void ShowHelpPage3(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintAccount);
	}

	private void ShowHelpPage4(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintReference);
	}

	private void ShowHelpPage5(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintCurrency);
	}

	private void ShowHelpPage6(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintNotes);
	}

	/// <summary>
	/// Turning KeyPreview off stops the form from receiving key events before the focused control,
	/// so its shortcuts do not fire first.
	/// </summary>
	private void DisableKeyPreviewAndShowHelp(object sender, System.EventArgs e)
	{
KeyPreview = false;
DataHelper.ShowStatus(Messages.HintGrid);
	}

	/// <summary>
	/// KeyPreview is turned back on. A recalculation that was postponed through pendingRefresh runs
	/// once here, and then the flag is cleared.
	/// </summary>
	private void EnableKeyPreviewAndRecalculate(object sender, System.EventArgs e)
	{
KeyPreview = true;
if (pendingRefresh)
{
RecalculateTotals2(null, null);
pendingRefresh = false;
}
	}

	private void ShowHelpPage8(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintDiscount);
	}

	private void ShowHelpPage9(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintTax);
	}

	private void ShowHelpPage10(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintFreight);
	}

	/// <summary>
	/// Besides the hint, this re-runs the amount-edit click handler with the same arguments.
	/// </summary>
	private void ShowHelpPage11AndRecheck(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintPayment);
OnEditAmountClicked(sender, e);
	}

	private void ShowHelpPage12(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintDueDate);
	}

	private void ShowHelpPage13(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintTotal);
	}

	private void ShowHelpPage14(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintDays);
	}

	private void ShowHelpPage15(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintAmount);
	}

	private void ShowHelpPage16(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintAmount);
	}

	private void ShowHelpPage17(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintAmount);
	}

	private void ShowHelpPage18(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintAmount);
	}

	private void ShowHelpPage19(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintAmount);
	}

	private void ClearStatus1(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(string.Empty);
	}

	private void ClearStatus2(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(string.Empty);
	}

	private void ClearStatus3(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(string.Empty);
	}

	private void ClearStatus4(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(string.Empty);
	}

	private void ClearStatus5(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(string.Empty);
	}

	private void ShowHelpPage20(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintDiscount);
	}

	private void ShowHelpPage21(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintDueDate);
	}

	private void ShowHelpPage22(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintPaid);
	}

	private void ShowHelpPage23(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintBalance);
	}

	private void ShowHelpPage24(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintTotal);
	}

	private void ShowHelpPage25(object sender, System.EventArgs e)
	{
DataHelper.ShowStatus(Messages.HintTotal);
	}

	/// <summary>
	/// The EditList handlers each open a ValueEditorDialog on one stored field. A return of 1
	/// stores the edited value and updates the totals, and any other return leaves the field as it
	/// was.
	/// </summary>
	private void EditList1(object sender, System.EventArgs e)
	{
ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.Get(-1292191193), costCenter);
if (dialog.ShowEditor() == 1)
{
costCenter = dialog.GetValue();
UpdateTotals();
}
	}

	private void EditList2(object sender, System.EventArgs e)
	{
ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.Get(-1292190775), divisionCode);
if (dialog.ShowEditor() == 1)
{
divisionCode = dialog.GetValue();
UpdateTotals();
}
	}

	private void EditList3(object sender, System.EventArgs e)
	{
ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.Get(-1292190724), departmentCode);
if (dialog.ShowEditor() == 1)
{
departmentCode = dialog.GetValue();
UpdateTotals();
}
	}

	private void EditList4(object sender, System.EventArgs e)
	{
// Unlike the others, this editor also shows a hint from Messages.RegionHint.
ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.Get(-1292190804), regionCode);
dialog.SetHint(Messages.RegionHint());
if (dialog.ShowEditor() == 1)
{
regionCode = dialog.GetValue();
UpdateTotals();
}
	}

	private void EditList5(object sender, System.EventArgs e)
	{
ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.Get(-1292190893), sectionCode);
if (dialog.ShowEditor() == 1)
{
sectionCode = dialog.GetValue();
UpdateTotals();
}
	}

	private void EditList6(object sender, System.EventArgs e)
	{
ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.Get(-1292190969), remarkText);
if (dialog.ShowEditor() == 1)
{
remarkText = dialog.GetValue();
UpdateTotals();
}
	}

	/// <summary>
	/// NoAction stops the grid from showing its own message when row validation fails. The handlers
	/// above set their own error text.
	/// </summary>
	private void HandleInvalidRow(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
	{
e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
	}

	/// <summary>
	/// Only a negative handle (the new-item row) sets isNewRow, and only the first time. If the
	/// item-code column has focus then, row editing is switched off. A non-negative handle clears
	/// the flag.
	/// </summary>
	private void HandleInitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
	{
string text = string.Empty;
text = ((DevExpress.XtraGrid.Views.Base.ColumnView)gridView).FocusedColumn.FieldName;
if (e.RowHandle < 0)
{
if (!isNewRow)
{
if (text.Equals(StringResolver.Get(-1292764032)))
{
SetRowEditing(false);
}
isNewRow = true;
}
}
else
{
isNewRow = false;
}
	}

	private void HandleNextKey(object sender, System.Windows.Forms.KeyEventArgs e)
	{
if (e.KeyCode == System.Windows.Forms.Keys.Next)
{
dueDateEdit.Focus();
}
	}

	private void HandleRowObjectChanged(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
	{
RecalculateTotals2(null, null);
	}

	/// <summary>
	/// Despite its name, this only re-runs RecalculateAmountFromPercent.
	/// </summary>
	private void RecalculateTotals(object sender, System.EventArgs e)
	{
RecalculateAmountFromPercent(null, null);
	}

	/// <summary>
	/// A return of 1 from the filter dialog stores the new type name and alternate code, then runs
	/// both recalculations.
	/// </summary>
	private void EditSettingsDialog(object sender, System.EventArgs e)
	{
FilterDialog dialog = new FilterDialog(false);
dialog.SetTypeName(typeName);
dialog.SetAlternateCode(alternateCode);
if (dialog.ShowFilter() == 1)
{
typeName = dialog.GetTypeName();
alternateCode = dialog.GetAlternateCode();
RecalculateTotals2(null, null);
UpdateTotals();
}
	}

	/// <summary>
	/// The SuppressSpin handlers mark every spin as handled, so the spin buttons, arrow keys and
	/// mouse wheel do not change these editors.
	/// </summary>
	private void SuppressSpin1(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
	{
e.Handled = true;
	}

	private void SuppressSpin2(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
	{
e.Handled = true;
	}

	private void SuppressSpin3(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
	{
e.Handled = true;
	}

	private void SuppressSpin4(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
	{
e.Handled = true;
	}

	/// <summary>
	/// Access is checked first. The selected row's item code then opens a RecordDialog. When there
	/// is no selection or no code, nothing opens.
	/// </summary>
	private void OpenRecordForm(object sender, System.EventArgs e)
	{
if (!accessControl.HasAccess(StringResolver.Get(-1292755234), AccessChecker.AccessLevel.Open, true))
{
return;
}
int rowHandle = -1;
string text = string.Empty;
try
{
rowHandle = ((DevExpress.XtraGrid.Views.Base.ColumnView)gridView).GetSelectedRows()[0];
text = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032)).ToString();
}
catch (System.Exception)
{
}
if (!text.Equals(string.Empty))
{
RecordDialog recordDialog = new RecordDialog(text);
recordDialog.ShowDialog();
}
	}

	/// <summary>
	/// Turns off the grid's context menus.
	/// </summary>
	private void HandlePopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
	{
e.Allow = false;
	}

	/// <summary>
	/// The info label stretches to the form width minus its left offset, the side panel and a
	/// 10-pixel margin. With a width of 1000, a left of 100 and a panel of 200, that is 690. The
	/// status label sits 90 pixels left of the label's right edge, 15 pixels down.
	/// </summary>
	private void HandleResize(object sender, System.EventArgs e)
	{
try
{
accountInfoLabel.Width = base.Width - accountInfoLabel.Left - sidePanel.Width - 10;
statusLabel.Location = new System.Drawing.Point(accountInfoLabel.Right - 90, 15);
}
catch (System.Exception)
{
}
	}
}
