/*
 * Handles the entry form's editor, grid, keyboard and menu events. A code typed into the grid's
 * code column is looked up through setupRepository and copied into itemData. Numeric header edits
 * are turned into absolute values, and the percent and amount fields are derived from each other
 * before RefreshSummary runs. Most change handlers only call UpdateTotals, and dialog handlers
 * write their results back to form fields first. showDetailsOnValidate is set by HandleInitNewRow
 * and read by ValidateGridEditor, so the grid's new-row event must fire before a typed code can be
 * accepted. AddTransactionRow builds one row of entriesTable from a database query.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

public sealed partial class ItemEntryForm2 : XtraForm
{		
	/// <summary>
	/// Runs when a grid cell editor is validated. The try block reads the focused column and the
	/// first selected row. If either read throws, for example because no row is selected and the
	/// index into GetSelectedRows fails, the exception is swallowed and fieldName stays empty, so
	/// no column is checked and the value passes.
	/// </summary>
	private void ValidateGridEditor(object sender, BaseContainerValidateEditorEventArgs e)
	{
		string enteredCode;
		int rowHandle;
		string itemCode;
		int result = 0;
		string fieldName = string.Empty;
		rowHandle = -1;
		string itemName = string.Empty;
		string unitName = string.Empty;
		string groupName = string.Empty;
		string brandName = string.Empty;
		string originName = string.Empty;
		string note = string.Empty;
		string description = string.Empty;
		itemCode = string.Empty;
		itemName = string.Empty;
		unitName = string.Empty;
		groupName = string.Empty;
		brandName = string.Empty;
		originName = string.Empty;
		enteredCode = string.Empty;
		note = string.Empty;
		description = string.Empty;
		string taxCode = string.Empty;
		string extraOne = string.Empty;
		string extraTwo = string.Empty;
		string extraThree = string.Empty;
		decimal salePrice = default(decimal);
		decimal costPrice = default(decimal);
		decimal modePrice = default(decimal);
		string extraFour = string.Empty;
		string extraFive = string.Empty;
		string extraSix = string.Empty;
		decimal rateOne = default(decimal);
		decimal rateTwo = default(decimal);
		decimal rateThree = default(decimal);
		decimal rateFour = default(decimal);
		decimal rateFive = default(decimal);
		try
		{
			fieldName = gridView.FocusedColumn.FieldName;
			rowHandle = gridView.GetSelectedRows()[0];
			// These three reads keep no result. A null cell makes ToString throw, which the catch
			// absorbs after fieldName has already been captured.
			gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();
			gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
			gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
		}
		catch (System.Exception)
		{
		}
		// Only the column named by this key is checked; an edit to any other column is accepted
		// unchanged.
		if (fieldName.Equals(StringResolver.sen(-1292764032)))
		{
			try
			{
				// A null e.Value makes ToString throw. enteredCode then stays empty, so the next
				// check returns and the edit is left valid.
				enteredCode = e.Value.ToString();
			}
			catch (System.Exception)
			{
			}
			if (enteredCode.ToString().Equals(string.Empty))
			{
				return;
			}
			enteredCode = enteredCode.Trim();
			// The flag is true only after HandleInitNewRow has seen the grid's new-item row.
			// Typing a code into an existing row therefore ends here with Messages.uyx as the
			// error, and the editor is marked invalid.
			if (!showDetailsOnValidate)
			{
				e.ErrorText = Messages.uyx;
				e.Valid = false;
				return;
			}
			// The branch is taken from typeCombo before the lookup runs. This call is outside any
			// try block, so a null EditValue throws out of the handler.
			setupRepository.SetBranch(typeCombo.EditValue.ToString());
			// uxx fills the ref locals and returns a status. Results 0 and 1 both accept the code;
			// any other value goes to the rejection steps below the if block.
			result = setupRepository.uxx(enteredCode, previewPicture, statusLabel, true, ref itemCode, ref itemName, ref unitName, ref groupName, ref salePrice, ref costPrice, ref brandName, ref originName, ref description, ref note, ref taxCode);
			if (result == 0 || result == 1)
			{
				// Each setter takes the ref value from the position shown in the uxx call, so a
				// change to that argument order must be matched in this block.
				itemData.SetItemCode(itemCode);
				itemData.SetItemId(itemName);
				itemData.SetName(unitName);
				itemData.SetUnit(groupName);
				itemData.SetItemType(brandName);
				itemData.SetPrice(salePrice);
				itemData.jmr(costPrice);
				itemData.SetCategory(originName);
				itemData.SetUnitGroup(note);
				itemData.SetTax(description);
				itemData.jmx(DataHelper.ToDecimal(extraOne));
				itemData.SetModel(extraTwo);
				itemData.jmz(DataHelper.ToDecimal(extraThree));
				itemData.jnb(extraFour);
				itemData.jnc(extraFive);
				itemData.jnd(extraSix);
				itemData.jmv(rateOne);
				itemData.jmx(rateThree);
				itemData.jmw(rateTwo);
				itemData.jmy(rateFour);
				itemData.jmz(rateFive);
				// The text of modeCombo chooses what is stored through jmu. The first mode stores
				// modePrice and also passes the taxCode returned by uxx to jnf. Every other mode
				// stores zero and never calls jnf.
				if (modeCombo.Text.Equals(StringResolver.sen(-1292612818)))
				{
					itemData.jmu(modePrice);
					itemData.jnf(taxCode);
				}
				else if (modeCombo.Text.Equals(StringResolver.sen(-1292730028)))
				{
					itemData.jmu(decimal.Zero);
				}
				else
				{
					itemData.jmu(decimal.Zero);
				}
				// In both accepted cases the cell value is replaced with the itemCode returned by
				// the lookup, so the grid holds that code rather than the trimmed text the user
				// typed.
				if (result == 0)
				{
					e.Value = itemCode;
					return;
				}
				e.Value = itemCode;
				return;
			}
			// On a failed lookup the same key string is sent twice before the cell is rejected.
			// Setting e.Value to null clears the text that was entered.
			System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
			System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
			e.ErrorText = Messages.uys;
			e.Value = null;
			e.Valid = false;
		}
	}
	/// <summary>
	/// In the DevExpress grid a negative row handle is the new-item row. The first time that row is
	/// initialised while the flag is false, the item lookup opens if the code column has focus, and
	/// the flag becomes true. Any non-negative row handle resets the flag to false.
	/// </summary>
	private void HandleInitNewRow(object sender, InitNewRowEventArgs e)
	{
		string fieldName = string.Empty;
		fieldName = gridView.FocusedColumn.FieldName;
		if (e.RowHandle < 0)
		{
			if (!showDetailsOnValidate)
			{
				if (fieldName.Equals(StringResolver.sen(-1292764032)))
				{
					OpenItemLookup(false);
				}
				showDetailsOnValidate = true;
				return;
			}
		}
		else
		{
			showDetailsOnValidate = false;
		}
	}
	/// <summary>
	/// Convert.ToDecimal turns a null EditValue into 0, and Math.Abs turns a negative entry
	/// positive, for example -5 becomes 5. Text that cannot be read as a number throws.
	/// </summary>
	private void AbsoluteAmountChanged(object sender, System.EventArgs e)
	{
		noteEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(noteEdit.EditValue));
		RefreshSummary();
	}
	/// <summary>
	/// balanceEdit holds a percentage of totalEdit. For example 15 and a total of 200 give 15 / 100
	/// * 200 = 30, which is rounded to AppSettings.DecimalPlaces and placed in percentAmountEdit.
	/// </summary>
	private void PercentToAmountChanged(object sender, System.EventArgs e)
	{
		balanceEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(balanceEdit.EditValue));
		decimal amount = System.Convert.ToDecimal(balanceEdit.EditValue) / new decimal(100) * System.Convert.ToDecimal(totalEdit.EditValue);
		percentAmountEdit.EditValue = System.Math.Round(amount, AppSettings.DecimalPlaces);
		RefreshSummary();
	}
	private void AbsoluteQuantityChanged(object sender, System.EventArgs e)
	{
		amountEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(amountEdit.EditValue));
		RefreshSummary();
	}
	/// <summary>
	/// This is the reverse of PercentToAmountChanged. An amount of 30 against a total of 200 gives
	/// 30 / 200 * 100 = 15 percent, and this result is not rounded. If either value is zero, both
	/// fields are reset to 0, which also avoids dividing by a zero total.
	/// </summary>
	private void AmountToPercentChanged(object sender, System.EventArgs e)
	{
		percentAmountEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(percentAmountEdit.EditValue));
		decimal amount = System.Convert.ToDecimal(percentAmountEdit.EditValue);
		decimal total = System.Convert.ToDecimal(totalEdit.EditValue);
		if (amount > decimal.Zero && total > decimal.Zero)
		{
			decimal percent = amount / total * new decimal(100);
			balanceEdit.EditValue = percent;
		}
		else
		{
			balanceEdit.EditValue = new decimal(0);
			percentAmountEdit.EditValue = new decimal(0);
		}
		RefreshSummary();
	}
	private void ShowCurrentTime(object sender, System.EventArgs e)
	{
		clockLabel.Text = System.DateTime.Now.ToString(StringResolver.sen(-1292800089));
	}
	/// <summary>
	/// The ledger check runs first, and only when CostingMethod is 0; a result of 1 keeps the form
	/// open. In New or Edit mode the user is asked Yes, No or Cancel. Yes saves through
	/// ValidateAndSave and also keeps the form open. Cancel keeps the form open. No in New mode
	/// calls SaveChanges(false), while No in Edit mode closes without saving.
	/// </summary>
	private void ConfirmClosing(object sender, FormClosingEventArgs e)
	{
		string text = codeEdit.Text;
		if ((int)AppSettings.CostingMethod == 0 && ValidateLedger(true) == 1)
		{
			e.Cancel = true;
			return;
		}
		if (editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.New)
		{
			System.Windows.Forms.DialogResult answer = System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.sen(-1292800074), codeEdit.EditValue), AppInfo.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (answer == System.Windows.Forms.DialogResult.Yes)
			{
				string message = string.Empty;
				ValidateAndSave(true, out message);
				e.Cancel = true;
				return;
			}
			if (answer == System.Windows.Forms.DialogResult.Cancel)
			{
				e.Cancel = true;
				return;
			}
			if (answer == System.Windows.Forms.DialogResult.No && editMode == DataHelper.EditMode.New)
			{
				SaveChanges(false);
			}
		}
		// This runs only when the close goes ahead. It calls SetLock with false for searchKey and
		// creditAccount, then sets the status text.
		auditLogger.SetLock(searchKey, creditAccount, false, string.Empty, string.Empty);
		DataHelper.SetStatus(Messages.uzh);
	}
	/// <summary>
	/// A customer can be picked only while the grid's table exists and has no rows. A non-empty
	/// grid shows a warning instead. If the picker is dismissed, the customer value is cleared.
	/// </summary>
	private void LookupItemClick(object sender, System.EventArgs e)
	{
		System.Data.DataTable dataTable = (System.Data.DataTable)itemGrid.DataSource;
		if (dataTable == null)
		{
			return;
		}
		if (dataTable.Rows.Count > 0)
		{
			System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292025628), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		LookupDialog dialog = new LookupDialog();
		if (dialog.ShowPicker() == 1)
		{
			// Bind is called on customerLookUp before the picked value is assigned. categoryCombo
			// is then filled from the status that auditLogger returns for that customer.
			auditLogger.Bind(customerLookUp, StringResolver.sen(-1292802192));
			customerLookUp.EditValue = dialog.GetSelectedResult();
			categoryCombo.EditValue = auditLogger.GetStatus(dialog.GetSelectedResult());
			UpdateTotals();
			return;
		}
		customerLookUp.EditValue = string.Empty;
	}
	private void DoNothingHandler(object sender, System.EventArgs e)
	{
	}
	private void RecalculateAndRefresh(object sender, System.EventArgs e)
	{
		UpdateTotals();
		RefreshSummary();
	}
	private void RecalculateAmounts(object sender, System.EventArgs e)
	{
		UpdateTotals();
	}
	private void SaveDocumentClick(object sender, System.EventArgs e)
	{
		SaveDocument();
	}
	/// <summary>
	/// When ExportReceipts is on, ReceiptFormat chooses one of two publishers. Each writes a
	/// Publish audit record and calls aowp with the trimmed key. Any other format, or
	/// ExportReceipts being off, opens the report dialog for the key instead.
	/// </summary>
	private void SaveDocument()
	{
		string key = searchKey.Trim();
		if (AppSettings.ExportReceipts.Equals(true))
		{
			if (AppSettings.ReceiptFormat == StringResolver.sen(-1292713263))
			{
				dg publisher = new dg(key);
				publisher.euc();
				publisher.eug();
				AuditLog.Write(AuditLog.AuditKind.Publish, codeEdit.Text, StringResolver.sen(-1292025672), AuditLog.AuditSource.Application, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, System.Windows.Forms.Application.ProductVersion, licenseStatus);
				auditLogger.aowp(key);
				return;
			}
			if (AppSettings.ReceiptFormat == StringResolver.sen(-1292713233))
			{
				ph issuer = new ph();
				issuer.qsg(key);
				AuditLog.Write(AuditLog.AuditKind.Publish, codeEdit.Text, StringResolver.sen(-1292025755), AuditLog.AuditSource.Application, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, System.Windows.Forms.Application.ProductVersion, licenseStatus);
				auditLogger.aowp(key);
				return;
			}
			DetailDialog dialog = new DetailDialog(key, StringResolver.sen(-1292814144));
			dialog.SetReportName(StringResolver.sen(-1292181331));
			dialog.ShowDialog();
			return;
		}
		DetailDialog detailDialog = new DetailDialog(key, StringResolver.sen(-1292814144));
		detailDialog.SetReportName(StringResolver.sen(-1292181331));
		detailDialog.ShowDialog();
	}
	private void ReloadTotals(object sender, System.EventArgs e)
	{
		UpdateTotals();
	}
	/// <summary>
	/// The rate is loaded only when multi-currency is enabled. ebb also writes emailAddress and
	/// phoneNumber back into the form's fields by ref. The parameterless RecalculateAmounts
	/// overload then runs with the new rate.
	/// </summary>
	private void LoadRateOnEnter(object sender, System.EventArgs e)
	{
		if (!AppSettings.MultiCurrency)
		{
			return;
		}
		decimal rate = default(decimal);
		string detail = string.Empty;
		auditLogger.ebb(categoryCombo.Text, ref rate, ref detail, ref emailAddress, ref phoneNumber, ref detail);
		rateEdit.EditValue = rate;
		RecalculateAmounts();
	}
	private void RecalculateOnChange(object sender, System.EventArgs e)
	{
		UpdateTotals();
	}
	private void RecalculateOnEdit(object sender, System.EventArgs e)
	{
		UpdateTotals();
	}
	/// <summary>
	/// The out-parameter overload of ebb fills the locals for the chosen customer and also sets the
	/// fields calcMethod, defaultPrice, priceLevel and fallbackUnit, which later calculations can
	/// read.
	/// </summary>
	private void ParseItemSelection(object sender, System.EventArgs e)
	{
		string mode;
		string name = string.Empty;
		string category;
		string supplier;
		string code = string.Empty;
		category = string.Empty;
		mode = string.Empty;
		supplier = string.Empty;
		int quantity = 0;
		decimal price = default(decimal);
		auditLogger.ebb(Convert.ToString(customerLookUp.EditValue), out code, out name, out category, out mode, out supplier, out quantity, out price, out calcMethod, out defaultPrice, out priceLevel, out fallbackUnit);
		categoryCombo.EditValue = category;
		infoLabel.Text = name;
		modeCombo.EditValue = mode;
		// The supplier returned for the customer is copied into supplierLookUp only when
		// UseDefaultItem is on.
		if (AppSettings.UseDefaultItem.Equals(true))
		{
			supplierLookUp.EditValue = supplier;
		}
		// The rate rules are applied only when modeCombo both holds a value and that value, read
		// back as text, equals the mode returned by ebb.
		if (modeCombo.EditValue != null && modeCombo.EditValue.ToString().Equals(mode))
		{
			ApplyRateTypeRules();
		}
		RecalculateAmounts();
		UpdateTotals();
	}
	private void EnsureQuantityPositive(object sender, System.EventArgs e)
	{
		// A rate of zero or below, for example 0 or -2, is replaced by 1 before the amounts are
		// recalculated.
		if (System.Convert.ToDecimal(rateEdit.EditValue) <= decimal.Zero)
		{
			rateEdit.EditValue = new decimal(1);
		}
		RecalculateAmounts();
		UpdateTotals();
	}
	private void RecalculateAfterFocus(object sender, System.EventArgs e)
	{
		UpdateTotals();
	}
	private void RecalculateAfterSpin(object sender, System.EventArgs e)
	{
		UpdateTotals();
	}
	private void RecalculateAfterTextChange(object sender, System.EventArgs e)
	{
		UpdateTotals();
	}
	private void RecalculateAfterRowChange(object sender, System.EventArgs e)
	{
		UpdateTotals();
	}
	/// <summary>
	/// Return sends a key string before the switch and does not set Handled. The other keys map as
	/// follows: F9 runs cancel, F11 moves focus to remark and then runs generate, F12 runs save,
	/// Ctrl+P runs the document handler, Ctrl+End closes the form, End alone focuses the balance
	/// field, PageDown switches focus between the grid and remark, and PageUp focuses the code
	/// field. Each button handler is called only while its button is enabled, and it receives null
	/// for both arguments.
	/// </summary>
	private void HandleFunctionKeys(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if (e.KeyCode == System.Windows.Forms.Keys.Return)
		{
			System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292820178));
		}
		switch (e.KeyCode)
		{
			case System.Windows.Forms.Keys.F9:
				if (cancelButton.Enabled)
				{
					OnCancelClick(null, null);
				}
				break;
			case System.Windows.Forms.Keys.F11:
				e.Handled = true;
				remarkEdit.Focus();
				if (generateButton.Enabled)
				{
					OnGenerateClick(null, null);
				}
				break;
			case System.Windows.Forms.Keys.F12:
				e.Handled = true;
				if (confirmButton.Enabled)
				{
					OnSaveClick(null, null);
				}
				break;
			case System.Windows.Forms.Keys.P:
				if (e.Control && documentButton.Enabled)
				{
					SaveDocumentClick(null, null);
				}
				break;
			case System.Windows.Forms.Keys.End:
				if (e.Control)
				{
					OnCloseClick(null, null);
				}
				else if (balanceEdit.Enabled)
				{
					balanceEdit.Focus();
				}
				break;
			case System.Windows.Forms.Keys.Next:
				if (!itemGrid.Focused)
				{
					itemGrid.Focus();
				}
				else
				{
					remarkEdit.Focus();
				}
				break;
			case System.Windows.Forms.Keys.Prior:
				codeEdit.Focus();
				break;
		}
	}
	/// <summary>
	/// Delete in the grid goes only to OnDeleteClick; every other key falls through to the shared
	/// form key handling.
	/// </summary>
	private void HandleGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if (e.KeyCode == System.Windows.Forms.Keys.Delete)
		{
			OnDeleteClick(null, null);
			return;
		}
		HandleFunctionKeys(sender, e);
	}
	/// <summary>
	/// Each of these handlers only replaces the status text with a message from Messages. A few of
	/// them also change KeyPreview or start a lookup.
	/// </summary>
	private void ShowLookupHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzl);
	}
	private void ShowSearchHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzm);
	}
	private void ShowReportHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzn);
	}
	private void ShowTaxHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vao);
	}
	private void ShowPrintHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzp);
	}
	private void ShowExportHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzq);
	}
	/// <summary>
	/// Turning KeyPreview off stops the form from seeing key events before the focused control.
	/// EnableKeyPreview and RefreshOnActivate turn it back on.
	/// </summary>
	private void ShowSettingsHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzr);
		base.KeyPreview = false;
	}
	private void EnableKeyPreview(object sender, System.EventArgs e)
	{
		base.KeyPreview = true;
	}
	private void ShowCustomerHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzs);
	}
	private void ShowSupplierHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzt);
	}
	private void ShowStockHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzu);
	}
	private void ShowPaymentHelp(object sender, System.EventArgs e)
	{
		base.KeyPreview = false;
		DataHelper.SetStatus(Messages.uzx);
	}
	private void ShowDiscountHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vaf);
	}
	private void ShowBatchHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vag);
	}
	private void ShowLedgerHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vah);
	}
	/// <summary>
	/// Besides setting its message, this handler starts the same new-item lookup as LookupNewItem,
	/// with the same checks.
	/// </summary>
	private void ShowInvoiceHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vai);
		LookupNewItem(sender, e);
	}
	private void ShowOrderHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vak);
	}
	private void ShowReturnHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.van);
	}
	private void ShowDeliveryHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vaj);
	}
	private void ShowGeneralHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vap);
	}
	private void ShowAdditionalHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vap);
	}
	private void ShowExtraHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vap);
	}
	private void ShowMoreHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vap);
	}
	private void ShowFurtherHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vap);
	}
	/// <summary>
	/// These handlers clear the status text.
	/// </summary>
	private void ClearMessageOne(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(string.Empty);
	}
	private void ClearMessageTwo(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(string.Empty);
	}
	private void ClearMessageThree(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(string.Empty);
	}
	private void ClearMessageFour(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(string.Empty);
	}
	private void ClearMessageFive(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(string.Empty);
	}
	private void ShowDiscountNoteHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vaf);
	}
	private void ShowTaxCodeHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vak);
	}
	private void ShowAccountHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.val);
	}
	private void ShowCostCentreHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.vam);
	}
	private void ShowAmountHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.van);
	}
	private void ShowAmountNoteHelp(object sender, System.EventArgs e)
	{
		DataHelper.SetStatus(Messages.van);
	}
	/// <summary>
	/// Each EditRemark handler opens ValueEditorDialog on one stored field. The field is
	/// overwritten and totals recalculated only when ShowEditor returns 1; any other result keeps
	/// the old value.
	/// </summary>
	private void EditRemarkOne(object sender, System.EventArgs e)
	{
		ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292030413), addressLine);
		if (dialog.ShowEditor() == 1)
		{
			addressLine = dialog.GetValue();
			UpdateTotals();
		}
	}
	private void EditRemarkTwo(object sender, System.EventArgs e)
	{
		ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292029979), cityName);
		if (dialog.ShowEditor() == 1)
		{
			cityName = dialog.GetValue();
			UpdateTotals();
		}
	}
	private void EditRemarkThree(object sender, System.EventArgs e)
	{
		ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292030072), postalCode);
		if (dialog.ShowEditor() == 1)
		{
			postalCode = dialog.GetValue();
			UpdateTotals();
		}
	}
	private void EditRemarkFour(object sender, System.EventArgs e)
	{
		// This editor alone also gets a hint text from Messages.vbe before it is shown.
		ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292030024), phoneNumber);
		dialog.SetHint(Messages.vbe());
		if (dialog.ShowEditor() == 1)
		{
			phoneNumber = dialog.GetValue();
			UpdateTotals();
		}
	}
	private void EditRemarkFive(object sender, System.EventArgs e)
	{
		ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292030097), emailAddress);
		if (dialog.ShowEditor() == 1)
		{
			emailAddress = dialog.GetValue();
			UpdateTotals();
		}
	}
	private void RecalculateOnRowObject(object sender, RowObjectEventArgs e)
	{
		RefreshSummary();
	}
	/// <summary>
	/// Sets the grid's exception mode to Ignore for every invalid row, whatever the error.
	/// </summary>
	private void SuppressRowException(object sender, InvalidRowExceptionEventArgs e)
	{
		e.ExceptionMode = ExceptionMode.Ignore;
	}
	/// <summary>
	/// Each activation turns KeyPreview back on. The summary is refreshed only if hasChanged is
	/// set, and the flag is then cleared so the next activation skips the refresh.
	/// </summary>
	private void RefreshOnActivate(object sender, System.EventArgs e)
	{
		base.KeyPreview = true;
		if (hasChanged)
		{
			RefreshSummary();
			hasChanged = false;
		}
	}
	/// <summary>
	/// This works like LookupItemClick but does not check whether the grid has rows. Only
	/// supplierLookUp is bound and set, and a cancelled picker clears it.
	/// </summary>
	private void LookupPartner(object sender, System.EventArgs e)
	{
		RecordBrowserForm2 browser = new RecordBrowserForm2();
		if (browser.ShowPicker() == 1)
		{
			auditLogger.Bind(supplierLookUp, StringResolver.sen(-1292726721));
			supplierLookUp.EditValue = browser.GetSelectedValue();
			UpdateTotals();
			return;
		}
		supplierLookUp.EditValue = string.Empty;
	}
	/// <summary>
	/// supplierName must be copied from the lookup before ApplySupplier runs, because the value is
	/// passed through that field.
	/// </summary>
	private void SelectPartner(object sender, System.EventArgs e)
	{
		supplierName = Convert.ToString(supplierLookUp.EditValue);
		ApplySupplier();
		UpdateTotals();
	}
	private void HandleTabChanged(object sender, TabPageChangedEventArgs e)
	{
	}
	private void DoNothingOnLoad(object sender, System.EventArgs e)
	{
	}
	/// <summary>
	/// The paid amount is read before the checks, and a null value counts as 0, which fails the
	/// check for an amount above zero. The customer text must also be non-blank.
	/// </summary>
	private void SaveEntryLine(object sender, System.EventArgs e)
	{
		decimal paidAmount = System.Convert.ToDecimal(paidEdit.EditValue);
		string text = codeEdit.Text;
		if (customerLookUp.Text.Trim().Equals(string.Empty))
		{
			System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292025838), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			customerLookUp.Focus();
			return;
		}
		if (paidAmount <= 0m)
		{
			System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292025808), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		LineItemEditor editor = null;
		// If line rows are already pending, the editor is built from them so earlier entries
		// reopen. Otherwise it starts empty.
		if (pendingTable2 == null)
		{
			editor = new LineItemEditor(editMode, branchCode, warehouseCode);
		}
		else
		{
			editor = new LineItemEditor(pendingTable2, StringResolver.sen(-1292184756), editMode, branchCode, warehouseCode);
		}
		editor.SetOrderNumber(receiptEdit.EditValue.ToString().Trim());
		editor.SetCustomer(customerLookUp.EditValue.ToString());
		editor.SetCategory(categoryCombo.Text);
		editor.SetAmount(System.Convert.ToDecimal(paidEdit.EditValue));
		editor.SetDocumentCode(codeEdit.Text.Trim());
		int result = editor.ShowEditor();
		// Result 1 keeps the edited rows. Result 3 also keeps them, then enables saving, makes the
		// customer, rate and category editable again, and resets receivedAmount to zero. Any other
		// result leaves pendingTable2 as it was.
		if (result == 1)
		{
			pendingTable2 = editor.GetRows();
			UpdateTotals();
			return;
		}
		if (result == 3)
		{
			pendingTable2 = editor.GetRows();
			UpdateTotals();
			saveButton.Enabled = true;
			customerLookUp.Properties.ReadOnly = false;
			rateEdit.Properties.ReadOnly = false;
			categoryCombo.Properties.ReadOnly = false;
			receivedAmount = decimal.Zero;
		}
	}
	/// <summary>
	/// The dialog is prefilled from the supplier and discount fields. Only when it returns 1 are
	/// its values read back, pushed into supplierLookUp and applied through ApplySupplier.
	/// </summary>
	private void EditHeaderDetails(object sender, System.EventArgs e)
	{
		ItemDialog dialog = new ItemDialog();
		dialog.afmu(contactName);
		dialog.afmq(supplierName);
		dialog.afmr(supplierCity);
		dialog.afms(supplierPhone);
		dialog.afmt(supplierFax);
		dialog.afmq(discountOne);
		dialog.afmr(discountTwo);
		dialog.afms(discountThree);
		dialog.afmt(discountFour);
		if (dialog.ShowEditor() == 1)
		{
			contactName = dialog.afmu();
			supplierName = dialog.aqeo();
			supplierCity = dialog.afmr();
			supplierPhone = dialog.afms();
			supplierFax = dialog.afmt();
			discountOne = dialog.aqep();
			discountTwo = dialog.aqes();
			discountThree = dialog.aqeu();
			discountFour = dialog.aqev();
			supplierLookUp.EditValue = supplierName;
			ApplySupplier();
			UpdateTotals();
		}
	}
	private void PercentCalculationOnClick(object sender, System.EventArgs e)
	{
		// Repeats the percent-to-amount calculation. PercentToAmountChanged does not read its
		// arguments, so passing null is allowed.
		PercentToAmountChanged(null, null);
	}
	/// <summary>
	/// statusText and accountName are replaced only when the dialog returns 1. Both the summary and
	/// the totals are then recalculated.
	/// </summary>
	private void EditVatRate(object sender, System.EventArgs e)
	{
		FilterDialog dialog = new FilterDialog(false);
		dialog.SetOption(statusText);
		dialog.SetText(accountName);
		dialog.SetOption(false);
		if (dialog.ShowEditor() == 1)
		{
			statusText = dialog.GetOption();
			accountName = dialog.GetText();
			RefreshSummary();
			UpdateTotals();
		}
	}
	private void OpenSelectedRecord(object sender, System.EventArgs e)
	{
		// A missing selection, or a null code cell, throws inside the try. code then stays empty
		// and no form is opened.
		int rowHandle = -1;
		string code = string.Empty;
		try
		{
			rowHandle = gridView.GetSelectedRows()[0];
			code = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
		}
		catch (System.Exception)
		{
		}
		if (code.Equals(string.Empty))
		{
			return;
		}
		DetailForm3 detailForm = new DetailForm3(code);
		detailForm.ShowDialog();
	}
	/// <summary>
	/// Setting Handled stops the editor's own spin step, so the spin buttons and arrow keys leave
	/// the value unchanged.
	/// </summary>
	private void SuppressSpinUp(object sender, SpinEventArgs e)
	{
		e.Handled = true;
	}
	private void SuppressSpinDown(object sender, SpinEventArgs e)
	{
		e.Handled = true;
	}
	private void SuppressSpinStep(object sender, SpinEventArgs e)
	{
		e.Handled = true;
	}
	private void SuppressSpinRepeat(object sender, SpinEventArgs e)
	{
		e.Handled = true;
	}
	/// <summary>
	/// Turns off the grid's popup menu in every case.
	/// </summary>
	private void DisablePopupMenu(object sender, PopupMenuShowingEventArgs e)
	{
		e.Allow = false;
	}
	private void ResizeInfoPanel(object sender, System.EventArgs e)
	{
		try
		{
			// The label fills the space between its left edge and the side panel, minus a 10-pixel
			// margin. For example 800 - 120 - 200 - 10 = 470. Any exception while resizing is
			// ignored.
			infoLabel.Width = base.Width - infoLabel.Left - sidePanel.Width - 10;
		}
		catch (System.Exception)
		{
		}
	}
	private void LookupNewItem(object sender, System.EventArgs e)
	{
		System.Data.DataTable dataTable = (System.Data.DataTable)itemGrid.DataSource;
		// A new item can be loaded only when saveStage is not Edit and the grid has no rows.
		// Either case shows a warning and returns.
		if (saveStage == DataHelper.EditMode3.Edit)
		{
			System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292184747), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		if (dataTable.Rows.Count > 0)
		{
			System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292185351), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		ChildWindow window = new ChildWindow(string.Empty);
		if (window.ShowPicker() == 1)
		{
			// The picked record fills the receipt number, customer, supplier and mode fields.
			// Nothing is changed when the picker returns anything other than 1.
			receiptEdit.EditValue = window.GetOrderNumber();
			customerLookUp.EditValue = window.GetCustomerCode();
			supplierLookUp.EditValue = window.GetSupplierCode();
			modeCombo.EditValue = window.GetAction();
		}
	}
	private void FindDuplicateEntry(object sender, System.EventArgs e)
	{
		string text = codeEdit.Text;
		// A receipt number is needed first, because the lookup is filtered by that receipt and by
		// branchCode.
		if (receiptEdit.Text.Trim().Equals(string.Empty))
		{
			System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292185499), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		LookupDialog2 dialog = new LookupDialog2(receiptEdit.Text, branchCode);
		if (dialog.ShowLookup() == 1)
		{
			AddTransactionRow(dialog.GetSelectedCode(), dialog.GetSelectedKey());
		}
	}
	/// <summary>
	/// Adds at most one row per item key. A key already present in entriesTable shows a warning and
	/// nothing is added.
	/// </summary>
	private void AddTransactionRow(string documentCode, string itemCode)
	{
		System.Data.DataRow dataRow;
		System.Data.DataTable dataTable;
		int num = 0;
		int num2 = 0;
		string text = string.Empty;
		if (DataHelper.FindRowIndex(entriesTable, StringResolver.sen(-1292149384), itemCode) > -1)
		{
			System.Windows.Forms.MessageBox.Show(StringResolver.sen(-1292185572), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		dataAccess.SetQuery(StringResolver.sen(-1292151418));
		dataAccess.AddParameter(StringResolver.sen(-1292755013), itemCode);
		dataTable = null;
		// A positive return from Fill ends the method without adding a row or refreshing the
		// summary.
		if (dataAccess.Fill(StringResolver.sen(-1292815181), ref dataTable, true) > 0)
		{
			return;
		}
		if (dataTable != null)
		{
			num = 0;
			lineCounter++;
			num2 = DataHelper.MaxLineNumber(entriesTable);
			// The row key joins codeEdit2, the current tick count and lineCounter with a
			// separator. lineCounter is incremented on every call, so two rows created within the
			// same tick still get different keys.
			text = StringResolver.sen(-1292815795) + codeEdit2.Text + StringResolver.sen(-1292815795) + System.DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + lineCounter.ToString();
			// The new line's sequence number is one past the value DataHelper.MaxLineNumber returns for the
			// current entries.
			num2++;
			// All copied values come from the first row of the query result, because num stays 0.
			string text2 = DataHelper.ToText(dataTable.Rows[num][StringResolver.sen(-1292819850)]);
			dataRow = entriesTable.NewRow();
			dataRow[StringResolver.sen(-1292813052)] = text;
			dataRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793909);
			dataRow[StringResolver.sen(-1292658103)] = DataHelper.ToText(dataTable.Rows[num][StringResolver.sen(-1292658103)]);
			dataRow[StringResolver.sen(-1292819850)] = text2;
			dataRow[StringResolver.sen(-1292803230)] = num2;
			dataRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(dataTable.Rows[num][StringResolver.sen(-1292764032)]);
			dataRow[StringResolver.sen(-1292782629)] = DataHelper.ToText(dataTable.Rows[num][StringResolver.sen(-1292782629)]);
			// These two columns always start at zero for a new row. All other values are converted
			// from the query row by DataHelper.
			dataRow[StringResolver.sen(-1292803198)] = 0;
			dataRow[StringResolver.sen(-1292202819)] = DataHelper.ToDecimal(dataTable.Rows[num][StringResolver.sen(-1292202819)]);
			dataRow[StringResolver.sen(-1292763996)] = DataHelper.ToText(dataTable.Rows[num][StringResolver.sen(-1292763996)]);
			dataRow[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(dataTable.Rows[num][StringResolver.sen(-1292764141)]);
			dataRow[StringResolver.sen(-1292874886)] = DataHelper.ToDecimal(dataTable.Rows[num][StringResolver.sen(-1292874886)]);
			dataRow[StringResolver.sen(-1292875628)] = DataHelper.ToDecimal(dataTable.Rows[num][StringResolver.sen(-1292875628)]);
			dataRow[StringResolver.sen(-1292875691)] = DataHelper.ToDecimal(dataTable.Rows[num][StringResolver.sen(-1292875691)]);
			dataRow[StringResolver.sen(-1292875758)] = DataHelper.ToDecimal(dataTable.Rows[num][StringResolver.sen(-1292875758)]);
			dataRow[StringResolver.sen(-1292790349)] = 0;
			dataRow[StringResolver.sen(-1292875567)] = DataHelper.ToDecimal(dataTable.Rows[num][StringResolver.sen(-1292875567)]);
			dataRow[StringResolver.sen(-1292202913)] = DataHelper.ToText(dataTable.Rows[num][StringResolver.sen(-1292202913)]);
			// This column takes its value from a query column with a different name.
			dataRow[StringResolver.sen(-1292149384)] = DataHelper.ToText(dataTable.Rows[num][StringResolver.sen(-1292791929)]);
			entriesTable.Rows.Add(dataRow);
			string text3 = StringResolver.sen(-1292827420);
			text2.Equals(text3);
		}
		// The summary is refreshed even when the query produced no table.
		RefreshSummary();
		dataTable = null;
	}
}
