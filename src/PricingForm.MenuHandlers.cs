/*
 * Handles the pricing form's menu items, shortcut keys and editor events, and re-prices the grid's
 * line table. Picking an account flows through LoadItemDetails, which pulls the account's defaults
 * into the editors and form fields through comboLoader. It may then apply unit conversion,
 * re-price every line through SaveLines, and set sourceCode. SaveLines walks the grid's DataTable,
 * recalculates each row's price, four discounts and net amount with journalPoster and comboLoader,
 * and reports cost-check hits afterwards. Keys reach ProcessShortcutKey through HandleKeyDown,
 * where each shortcut runs the same handler as a button only while that button is enabled. Most
 * handlers finish with UpdateDisplay or RefreshGrid so the form shows the changed fields.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;

public sealed partial class PricingForm : DevExpress.XtraEditors.XtraForm
{
	/// <summary>
	/// Resolves a code for the current account and branchCode and, if one comes back, loads that
	/// document. F7 (when findButton is enabled) and F3 also call it, with null arguments.
	/// </summary>
	private void LookupItemCode(System.Object sender, System.EventArgs e)
	{
		// Trim makes whitespace-only text count as empty. Focus goes back to the lookup so the
		// user can type an account straight away.
		if(((System.Windows.Forms.Control)this.accountLookup).Text.Trim() == System.String.Empty)
		{
			System.Windows.Forms.MessageBox.Show(
				StringResolver.Resolve(-1292030448),
				AppInfo.Title,
				System.Windows.Forms.MessageBoxButtons.OK,
				System.Windows.Forms.MessageBoxIcon.Asterisk);
			((System.Windows.Forms.Control)this.accountLookup).Focus();
			return;
		}

		ItemCodeResolver resolver;
		System.String code;

		// EditValue is turned into text with ToString directly, so it must be non-null here. The
		// check above tests the control's Text, not EditValue.
		resolver = new ItemCodeResolver(((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString()
			,this.branchCode
			);
		code = resolver.ResolveCode();

		// A blank or whitespace-only result leaves documentEdit and the loaded document unchanged.
		if(code.Trim() != System.String.Empty)
		{
			((DevExpress.XtraEditors.BaseEdit)this.documentEdit).EditValue = code;
			// Header fields are loaded before LoadDocument runs for the same code.
			LoadHeaderFields(code);
			this.LoadDocument(code,true);
		}
	}

	/// <summary>
	/// Shows a modal DetailDialog for the trimmed documentNumber and branchCode. Ctrl+P reaches it
	/// only while noteButton is enabled.
	/// </summary>
	private void OpenItemNotes(System.Object sender, System.EventArgs e)
	{
		DetailDialog dialog = new DetailDialog(
			this.documentNumber.Trim()
			,this.branchCode
			);
		dialog.SetCaption(StringResolver.Resolve(-1292181331));
		dialog.ShowDialog();
	}

	/// <summary>
	/// RefreshItems, HandleSaveClick, HandleRefreshClick and the three change handlers further down
	/// only call UpdateDisplay.
	/// </summary>
	private void RefreshItems(System.Object sender, System.EventArgs e)
	{
		this.UpdateDisplay();
	}

	/// <summary>
	/// Does nothing unless UseUnitConversion is on. LoadItemDetails calls it with null arguments,
	/// which it ignores.
	/// </summary>
	private void ApplyUnitConversion(System.Object sender, System.EventArgs e)
	{
		if(AppSettings.UseUnitConversion == false)
		{
			return;
		}

		decimal rate = 0;
		// The same local is passed to two ref slots, so whatever LoadModeSettings writes to either
		// is discarded.
		System.String unused = System.String.Empty;

		// The modeCombo text selects the settings. Besides the rate, this call overwrites the form
		// fields sourceCode and fourthNote by ref, so it can replace values set through
		// EditSourceCode or EditFourthNote.
		this.comboLoader.LoadModeSettings(((System.Windows.Forms.Control)this.modeCombo).Text,
			ref rate,
			ref unused,
			ref this.sourceCode,
			ref this.fourthNote,
			ref unused);

		((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue = rate;

		// ApplyPricing runs after amountEdit holds the new rate, so pricing uses that rate.
		this.ApplyPricing();
	}

	private void HandleSaveClick(System.Object sender, System.EventArgs e)
	{
		this.UpdateDisplay();
	}

	private void HandleRefreshClick(System.Object sender, System.EventArgs e)
	{
		this.UpdateDisplay();
	}

	/// <summary>
	/// Fills the editors and several form fields from the account chosen in accountLookup. It may
	/// convert units and re-price the lines, then sets sourceCode and refreshes the display. The
	/// order matters: re-pricing reads ledgerCode, modeCombo and amountEdit, which the earlier
	/// steps set.
	/// </summary>
	private void LoadItemDetails(System.Object sender, System.EventArgs e)
	{
		System.String memo = System.String.Empty;
		System.String code = System.String.Empty;
		System.String mode = System.String.Empty;
		System.String unit = System.String.Empty;
		System.String category = System.String.Empty;
		System.Int32 lineCount = 0;
		decimal price = 0;

		// LoadItem writes six form fields directly through out parameters (branchCode2,
		// baseAmount, warehouseCode, ledgerCode, accountCode, defaultRate). SaveLines later passes
		// ledgerCode to ApplyDiscounts.
		this.comboLoader.LoadItem(((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
			out code,out memo,out mode, out unit, out category, out lineCount,out price, 
			out this.branchCode2, out this.baseAmount, out this.warehouseCode, out this.ledgerCode, out this.accountCode, out this.defaultRate
			);

		((DevExpress.XtraEditors.BaseEdit)this.modeCombo).EditValue = mode;
		((System.Windows.Forms.Control)this.memoEdit).Text = memo;
		((DevExpress.XtraEditors.BaseEdit)this.unitCombo).EditValue = unit;
		// The spin editor's Value is set from the loaded line count.
		this.lineCountSpin.Value = lineCount;
		// selectedCode keeps the code LoadItem returned, which can differ from the account text in
		// accountLookup.
		this.selectedCode = code;
		// With ApplyDefaultCategory off, whatever category the user already chose stays in
		// categoryLookUp.
		if(AppSettings.ApplyDefaultCategory == true)
		{
			((DevExpress.XtraEditors.BaseEdit)this.categoryLookUp).EditValue = category;
		}
		// Conversion runs only when reading unitCombo back gives exactly the loaded unit. If the
		// editor holds null or any other value, the step is skipped.
		if(((System.Object)((DevExpress.XtraEditors.BaseEdit)this.unitCombo).EditValue) != null &&
			((System.Object)((DevExpress.XtraEditors.BaseEdit)this.unitCombo).EditValue).ToString() == unit)
		{
			this.ApplyUnitConversion(null,null);
		}

		// Re-pricing happens only under this ConfirmMode value and only when the trimmed account
		// differs from lastItemCode. For example, lastItemCode "A1" with account " A1 " compares
		// equal, so nothing is re-priced. Updating lastItemCode afterwards stops the same account
		// from re-pricing twice in a row.
		if(AppSettings.ConfirmMode.Equals(StringResolver.Resolve(-1292827428)) && !((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString().Trim().Equals(this.lastItemCode.Trim()))
		{
			this.SaveLines();
			this.lastItemCode = ((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString().Trim();
		}

		// sourceCode is settled after re-pricing, using the trimmed account text.
		this.LoadSourceCode(((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString().Trim());

		this.UpdateDisplay();
		return;
	}

	/// <summary>
	/// A zero or negative amount is replaced by 1 before pricing, so -5 becomes 1.
	/// Convert.ToDecimal turns a null EditValue into 0, so null also becomes 1. Non-numeric text
	/// would throw.
	/// </summary>
	private void ValidateUnitPrice(System.Object sender, System.EventArgs e)
	{
		if(System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue) <= 0)
		{
			((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue = 1m;
		}
		this.ApplyPricing();
		this.UpdateDisplay();
	}

	/// <summary>
	/// HandleFilterChanged, HandleCodeChanged and HandlePriceChanged only refresh the display.
	/// </summary>
	private void HandleFilterChanged(System.Object sender, System.EventArgs e)
	{
		this.UpdateDisplay();
	}

	private void HandleCodeChanged(System.Object sender, System.EventArgs e)
	{
		this.UpdateDisplay();
		return;
	}

	private void HandlePriceChanged(System.Object sender, System.EventArgs e)
	{
		this.UpdateDisplay();
		return;
	}

	/// <summary>
	/// BuildAuxiliaryRowsW is called with null before the display refresh.
	/// </summary>
	private void ClearFilter(System.Object sender, System.EventArgs e)
	{
		this.BuildAuxiliaryRowsW(null);
		this.UpdateDisplay();
	}
	
	/// <summary>
	/// Enter sends a key sequence with SendKeys and is then still passed to ProcessShortcutKey,
	/// where it falls to the default case. handled starts true and e.Handled is written only when
	/// the result is false, so this method never sets e.Handled to true.
	/// </summary>
	private void HandleKeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if(e.KeyCode == System.Windows.Forms.Keys.Enter)
		{
			// SendKeys queues the keystrokes for the focused control, so they arrive after this
			// handler returns.
			System.Windows.Forms.SendKeys.Send(StringResolver.Resolve(-1292820178));
		}

		System.Boolean handled = true;
		this.ProcessShortcutKey(e.KeyCode,e.Control,ref handled);
		if(handled == false)
		{
			e.Handled = handled;
		}
	}

	/// <summary>
	/// Maps a key, plus the Ctrl state, to a handler. handled is reset to true on entry, and only
	/// F11 leaves it false. Each action is gated on its button's Enabled, so a disabled button
	/// cannot be reached from the keyboard.
	/// </summary>
	private void ProcessShortcutKey(System.Windows.Forms.Keys key, System.Boolean control,ref System.Boolean handled)
	{
		handled = true;
		switch(key)
		{
			// F9 cancels, but only while historyButton is enabled.
			case System.Windows.Forms.Keys.F9:
				if(this.historyButton.Enabled == true)
				{
					this.OnCancelClicked(null, null);
				}
				break;
			case System.Windows.Forms.Keys.F11:
				// Focus moves to remarkMemo before the sync handler runs, so the previously
				// focused control loses focus first. This happens even when exportButton is
				// disabled.
				handled = false;
				this.remarkMemo.Focus();
				if(this.exportButton.Enabled == true)
				{
					this.OnSyncClicked(null, null);
				}
				break;
			case System.Windows.Forms.Keys.F12:
				if(this.printButton.Enabled == true)
				{
					this.OnSaveClicked(null, null);
				}
				break;
			case System.Windows.Forms.Keys.P:
				// Only Ctrl+P opens notes. A plain P goes to the default case.
				if(control == true && this.noteButton.Enabled == true)
				{
					this.OpenItemNotes(null, null);
				}
				break;
			case System.Windows.Forms.Keys.End:
				// Ctrl+End closes the form. A plain End moves focus to remarkMemo and then
				// deletes, if lineDeleteButton is enabled.
				if(control == true)
				{
					this.OnCloseClicked(null,null);
				}
				else
				{
					this.remarkMemo.Focus();
					if(this.lineDeleteButton.Enabled == true)
					{
						this.OnDeleteClicked(null, null);
					}
				}
				break;
			// Keys.Next is Page Down. It moves focus into the grid, or from the grid to
			// categoryLookUp if the grid already has focus.
			case System.Windows.Forms.Keys.Next:
				if(!this.grid.Focused)
				{
					this.grid.Focus();
				}
				else
				{
					this.categoryLookUp.Focus();
				}
				break;
			// Keys.Prior is Page Up. It always moves focus to headerEdit.
			case System.Windows.Forms.Keys.Prior:
				this.headerEdit.Focus();
				break;
			case System.Windows.Forms.Keys.F2:
				// F2 runs the percent calculation in HandleAddClick while addButton is enabled.
				if(this.addButton.Enabled == true)
				{
					this.HandleAddClick(null, null);
				}
				break;
			case System.Windows.Forms.Keys.F4:
				if(this.editButton2.Enabled == true)
				{
					this.OnEditClicked(null, null);
				}
				break;
			case System.Windows.Forms.Keys.F7:
				if(this.findButton.Enabled == true)
				{
					this.LookupItemCode(null, null);
				}
				break;
			default:
				handled = true;
				break;
		}
	}
	
	/// <summary>
	/// F3 runs the lookup without the findButton check that F7 has.
	/// </summary>
	private void HandleF3Key(System.Object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if(e.KeyCode == System.Windows.Forms.Keys.F3)
		{
			this.LookupItemCode(null, null);
		}
	}

	/// <summary>
	/// Delete always calls OnDeleteClicked, without the lineDeleteButton check used for End. Every
	/// other key goes through HandleKeyDown, so shortcuts still work from this control.
	/// </summary>
	private void HandleDeleteKey(System.Object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if(e.KeyCode == System.Windows.Forms.Keys.Delete)
		{
			this.OnDeleteClicked(null, null);
		}
		else
		{
			this.HandleKeyDown(sender, e);
		}
	}

	/// <summary>
	/// Each of these menu handlers passes a view name to DataHelper.OpenView. A few also change
	/// focus or KeyPreview afterwards.
	/// </summary>
	private void OpenSupplierView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.SupplierView);
	}
	
	private void OpenLedgerView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.LedgerView);
	}

	private void OpenAccountView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.AccountView);
		// When ActiveView matches the resolved value, filterEdit is shown and focused with its
		// text selected, so typing replaces the old filter.
		if(AppSettings.ActiveView.Equals(StringResolver.Resolve(-1292613515)))
		{
			this.filterEdit.Visible = true;
			this.filterEdit.Focus();
			this.filterEdit.SelectAll();
		}
	}

	private void OpenStockView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.StockView);
	}

	private void OpenPriceView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.PriceView);
	}
	
	private void OpenBudgetView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.BudgetView);
	}

	private void OpenReportView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.ReportView);
		// With KeyPreview off, the form stops seeing key events before its controls do, so
		// form-level shortcuts stop until EnableKeyPreview or HandleShown turns it back on.
		this.KeyPreview = false;
	}

	private void EnableKeyPreview(System.Object sender, System.EventArgs e)
	{
		this.KeyPreview = true;
	}

	private void OpenInvoiceView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.InvoiceView);
	}

	private void OpenOrderView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.OrderView);
	}

	private void OpenReceiptView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.ReceiptView);
	}

	private void OpenReturnView(System.Object sender, System.EventArgs e)
	{
		// Here KeyPreview is turned off before the view opens rather than after.
		this.KeyPreview = false;
		DataHelper.OpenView(Messages.ReturnView);
	}

	private void OpenTransferView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.TransferView);
	}

	private void OpenAdjustView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.AdjustView);
	}
	
	private void OpenCountView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.CountView);
	}
	
	private void OpenPaymentView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.PaymentView);
		// The selection dialog receives the same sender and event arguments.
		this.OpenSelectionDialog(sender,e);
	}
	
	private void OpenDispatchView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.DispatchView);
	}
	
	private void OpenCreditView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.CreditView);
	}
	
	private void OpenDebitView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.DebitView);
	}
	
	private void OpenJournalView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.JournalView);
	}

	/// <summary>
	/// OpenGeneralView, OpenSummaryView, OpenDetailView and OpenAuditView open the same view as
	/// OpenJournalView.
	/// </summary>
	private void OpenGeneralView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.JournalView);
	}

	private void OpenSummaryView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.JournalView);
	}

	private void OpenDetailView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.JournalView);
	}

	private void OpenAuditView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.JournalView);
	}

	private void OpenEmptyPageOne(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(string.Empty);
	}

	private void OpenEmptyPageTwo(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(string.Empty);
	}

	private void OpenEmptyPageThree(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(string.Empty);
	}

	private void OpenEmptyPageFour(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(string.Empty);
	}
	
	private void OpenEmptyPageFive(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(string.Empty);
	}

	private void OpenSubLedgerView(System.Object sender, System.EventArgs e)
	{
		// Opens the same view as OpenTransferView.
		DataHelper.OpenView(Messages.TransferView);
	}
	
	private void OpenTaxView(System.Object sender, System.EventArgs e)
	{
		// Opens the same view as OpenDispatchView.
		DataHelper.OpenView(Messages.DispatchView);
	}

	private void OpenRegionView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.RegionView);
	}

	private void OpenZoneView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.ZoneView);
	}

	private void OpenCostView(System.Object sender, System.EventArgs e)
	{
		// OpenCostView and OpenProfitView open the same view as OpenCreditView.
		DataHelper.OpenView(Messages.CreditView);
	}

	private void OpenProfitView(System.Object sender, System.EventArgs e)
	{
		DataHelper.OpenView(Messages.CreditView);
	}

	/// <summary>
	/// Each note editor opens a ValueEditorDialog preloaded with the current value. The field is
	/// replaced and the display refreshed only when ShowInput returns 1; any other result keeps the
	/// old value.
	/// </summary>
	private void EditFirstNote(System.Object sender, System.EventArgs e)
	{
		ValueEditorDialog dialog;
		dialog = new ValueEditorDialog(StringResolver.Resolve(-1292030413),this.firstNote);
		if(dialog.ShowInput() == 1)
		{
			this.firstNote = dialog.GetValue();
			this.UpdateDisplay();
		}
	}

	private void EditSecondNote(System.Object sender, System.EventArgs e)
	{
		ValueEditorDialog dialog;
		dialog = new ValueEditorDialog(StringResolver.Resolve(-1292029979),this.secondNote);
		if(dialog.ShowInput() == 1)
		{
			this.secondNote = dialog.GetValue();
			this.UpdateDisplay();
		}
	}

	private void EditThirdNote(System.Object sender, System.EventArgs e)
	{
		ValueEditorDialog dialog;
		dialog = new ValueEditorDialog(StringResolver.Resolve(-1292030072),this.thirdNote);
		if(dialog.ShowInput() == 1)
		{
			this.thirdNote = dialog.GetValue();
			this.UpdateDisplay();
		}
	}

	/// <summary>
	/// fourthNote can also be overwritten by ApplyUnitConversion, so an edit made here lasts only
	/// until the next conversion.
	/// </summary>
	private void EditFourthNote(System.Object sender, System.EventArgs e)
	{
		ValueEditorDialog dialog;
		dialog = new ValueEditorDialog(StringResolver.Resolve(-1292030024),this.fourthNote);
		dialog.ShowInput(Messages.vbe());
		if(dialog.ShowInput() == 1)
		{
			this.fourthNote = dialog.GetValue();
			this.UpdateDisplay();
		}
	}

	/// <summary>
	/// sourceCode is also set by LoadSourceCode and ApplyUnitConversion, which can overwrite a
	/// value entered here.
	/// </summary>
	private void EditSourceCode(System.Object sender, System.EventArgs e)
	{
		ValueEditorDialog dialog;
		dialog = new ValueEditorDialog(StringResolver.Resolve(-1292030097),this.sourceCode);
		if(dialog.ShowInput() == 1)
		{
			this.sourceCode = dialog.GetValue();
			this.UpdateDisplay();
		}
	}

	/// <summary>
	/// Any change to a row object refreshes the whole grid.
	/// </summary>
	private void HandleRowObjectChanged(System.Object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
	{
		this.RefreshGrid();
	}

	private void HandleInvalidRow(System.Object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
	{
		// NoAction stops the view from showing its own error for a row that failed validation.
		e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
	}

	private void HandleNextKeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
	{
		// Page Down on this control moves focus to dateEdit.
		if(e.KeyCode == System.Windows.Forms.Keys.Next)
		{
			this.dateEdit.Focus();
		}
	}

	/// <summary>
	/// Turns KeyPreview back on each time the form is shown. The grid is refreshed once if
	/// needsRefresh was set, and clearing the flag stops later Shown events from refreshing again.
	/// </summary>
	private void HandleShown(System.Object sender, System.EventArgs e)
	{
		this.KeyPreview = true;
		if(this.needsRefresh == true)
		{
			this.RefreshGrid();
			this.needsRefresh = false;
		}
	}

	private void PickCategory(System.Object sender, System.EventArgs e)
	{
		RecordBrowserForm2 picker = new RecordBrowserForm2();
		// The lookup is rebound before the picked value is assigned, so its list is reloaded when
		// the value arrives. Any result other than 1 clears the category to an empty string.
		if(picker.ShowPicker() == 1)
		{
			this.comboLoader.BindLookup(this.categoryLookUp, StringResolver.Resolve(-1292726721));
			((DevExpress.XtraEditors.BaseEdit)this.categoryLookUp).EditValue = picker.GetSelectedValue();
			this.UpdateDisplay();
			return;
		}
		else
		{
			((DevExpress.XtraEditors.BaseEdit)this.categoryLookUp).EditValue = System.String.Empty;
		}
	}

	private void HandleCategoryChanged(System.Object sender, System.EventArgs e)
	{
		// ToString needs a non-null EditValue. PickCategory writes an empty string, not null, when
		// nothing is picked.
		this.packageCode = ((System.Object)((DevExpress.XtraEditors.BaseEdit)this.categoryLookUp).EditValue).ToString();
		this.ApplyPackage();
		this.UpdateDisplay();
	}

	private void HandleTabPageChanged(System.Object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
	{
		// Every tab switch refreshes the tab page.
		this.RefreshTabPage();
	}

	private void SaveRecord(System.Object sender, System.EventArgs e)
	{
		// The rest runs only if the access check for Edit passes; otherwise nothing happens, not
		// even the SendKeys below.
		if(
			this.accessChecker.HasAccess(
			StringResolver.Resolve(-1292026080),
			AccessChecker.AccessLevel.Edit
			,true
			) == true)
		{
			ItemDialog dialog = new ItemDialog();
			// CollectFields runs first so the fields handed to the dialog reflect the editors.
			this.CollectFields();
			dialog.Reference(this.referenceCode);
			dialog.First(this.packageCode);
			dialog.Second(this.batchCode);
			dialog.Third(this.lotCode);
			dialog.Fourth(this.serialCode);
			// First to Fourth are called a second time with the discount fields. Which slot each
			// value fills depends on the overload chosen by the field's type.
			dialog.First(this.cashDiscount);
			dialog.Second(this.secondDiscount);
			dialog.Third (this.thirdDiscount);
			dialog.Fourth(this.earlyPayDiscount);
			// Only a result of 1 copies all nine values back. Any other result keeps the form
			// fields as they were.
			if(dialog.ShowEditor() == 1)
			{
				this.referenceCode = dialog.Reference();
				this.packageCode = dialog.GetPackageCode();
				this.batchCode = dialog.Second();
				this.lotCode = dialog.Third();
				this.serialCode = dialog.Fourth();
				this.cashDiscount = dialog.GetCashDiscount();
				this.secondDiscount = dialog.GetSecondDiscount();
				this.thirdDiscount = dialog.GetThirdDiscount();
				this.earlyPayDiscount = dialog.GetEarlyPayDiscount();
				((DevExpress.XtraEditors.BaseEdit)this.categoryLookUp).EditValue = this.packageCode;
				this.ApplyPackage();
				this.UpdateDisplay();
			}
			// The same key sequence as the Enter handler is sent whether or not the dialog was
			// confirmed.
			System.Windows.Forms.SendKeys.Send(StringResolver.Resolve(-1292820178));
		}
	}
	
	private void HandleAddClick(System.Object sender, System.EventArgs e)
	{
		decimal percent = 0;

		// Any conversion failure, such as empty or non-numeric text, leaves percent at 0.
		try
		{percent = System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.percentEdit).EditValue); }
		catch {}

		// RecalculatePercent runs only when batchKey is non-empty and percent is above 0. For
		// example, batchKey "" with 10% goes to CalculatePercentAmount.
		if(!System.String.IsNullOrEmpty(this.batchKey) && percent > 0)
		{
			this.RecalculatePercent(null,null);
		}
		else
		{
			this.CalculatePercentAmount(null,null);
		}
	}

	private void EditItemSelection(System.Object sender, System.EventArgs e)
	{
		// The dialog starts with the current reasonCode and remarkText. Only a result of 1 stores
		// the new values, then refreshes the grid and the display.
		FilterDialog dialog = new FilterDialog(true);
		dialog.SetCodes(this.reasonCode);
		dialog.Names(this.remarkText);
		if(dialog.ShowFilter() == 1)
		{
			this.reasonCode = dialog.GetCodes();
			this.remarkText = dialog.Names();
			this.RefreshGrid();
			this.UpdateDisplay();
		}
	}
	
	private void OpenSelectedDetail(System.Object sender, System.EventArgs e)
	{
		System.Int32 rowHandle = -1;
		System.String itemCode = System.String.Empty;
		// With no selected rows, [0] throws IndexOutOfRangeException, and a null cell throws on
		// ToString. Either way the catch leaves itemCode empty and the method returns without
		// opening anything.
		try
		{
			rowHandle = this.gridView.GetSelectedRows()[0];
			itemCode = ((System.Object)this.gridView.GetRowCellValue(rowHandle, StringResolver.Resolve(-1292764032))).ToString();
		}catch(System.Exception){}

		if(itemCode.Equals(System.String.Empty) == true)
		{
			return;
		}

		DetailForm3 form = new DetailForm3(itemCode);
		form.ShowDialog();
	}

	private void SaveAllLines(System.Object sender, System.EventArgs e)
	{
		this.SaveLines();
	}

	/// <summary>
	/// Re-prices every row of the grid's table. Under one ConfirmMode value it asks first, and
	/// answering No aborts; other modes run without asking. The account-level rate lookup chooses
	/// the branch: one branch applies header rates, the other looks up rates per item. Both
	/// branches write price, four discounts and net amount back into each row and then show any
	/// cost-check lists.
	/// </summary>
	private void SaveLines()
	{
		if(AppSettings.ConfirmMode.Equals(StringResolver.Resolve(-1292812448))
			&& System.Windows.Forms.MessageBox.Show(
			StringResolver.Resolve(-1292030189),
			AppInfo.Title,
			System.Windows.Forms.MessageBoxButtons.YesNo,
			System.Windows.Forms.MessageBoxIcon.Question,
			System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
		{
			return;
		}

		// The explicit cast requires DataSource to be a DataTable or null. Null returns quietly,
		// and any other type throws InvalidCastException.
		System.Data.DataTable table = (System.Data.DataTable)this.grid.DataSource;
		if(table == null)
		{
			return;
		}
	
		System.String itemCode;
		System.Decimal price = 0;
		System.String unitName;
		System.Decimal quantity = 0;
		System.Decimal discount1 = 0;
		System.Decimal discount2 = 0;
		System.Decimal discount3 = 0;
		System.Decimal discount4 = 0;
		System.Decimal netAmount = 0;

		itemCode = System.String.Empty;
		unitName = System.String.Empty;

		System.String headerType = System.String.Empty;
		System.String info1 = System.String.Empty;
		System.String info2 = System.String.Empty;
		System.String info3 = System.String.Empty;
		System.String info4 = System.String.Empty;
		System.String priceKey = System.String.Empty;
		// The tax code is trimmed and upper-cased, so " vat " becomes "VAT". taxCodeEdit's
		// EditValue must be non-null.
		System.String taxCode = ((System.Object)((DevExpress.XtraEditors.BaseEdit)this.taxCodeEdit).EditValue).ToString().Trim().ToUpper();

		// itemCode is still empty here, so this lookup is for the account as a whole. Its
		// headerType decides which branch runs.
		this.comboLoader.LookupItemRates(((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),itemCode,
			out headerType,out discount1,out discount2,out discount3,out discount4);

		// In this branch quantityEdit ends up holding the account-level discount1.
		if(headerType.Equals(StringResolver.Resolve(-1292726279))==true)
		{
			((DevExpress.XtraEditors.BaseEdit)this.quantityEdit).EditValue = 0m;
			((DevExpress.XtraEditors.BaseEdit)this.quantityEdit).EditValue = discount1;

			System.Boolean costFound = false;
			System.Boolean costAbovePrice = false;
			System.String costItemName = System.String.Empty;
			System.String costItems = System.String.Empty;
			System.String overPricedItems = System.String.Empty;

			foreach(System.Data.DataRow row in table.Rows)
			{
				itemCode = DataHelper.ToText(row[StringResolver.Resolve(-1292764032)]);
				unitName = DataHelper.ToText(row[StringResolver.Resolve(-1292763996)]);
				quantity = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292803198)]);
				price = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292764141)]);
				priceKey = DataHelper.ToText(row[StringResolver.Resolve(-1292658063)]);
				// The discounts are reset to zero for each row because ApplyDiscounts takes them
				// by ref; otherwise the previous row's values would carry over.
				discount1 = 0;
				discount2 = 0;
				discount3 = 0;
				discount4 = 0;

				this.journalPoster.GetItemInfo(itemCode,unitName,
					out info3,out info4,out info1,out info2);

				// If SizeMode matches none of the four values, the price stays as read from the
				// row at 735.
				if(this.isLocked == true)
				{
					if(AppSettings.SizeMode.Equals(StringResolver.Resolve(-1292764961)))
					{
						price = this.journalPoster.CalculatePrice(itemCode,((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
							unitName
							,quantity
							,((System.Windows.Forms.Control)this.modeCombo).Text
							,System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue)
							,StringResolver.Resolve(-1292764961)
							);
					}
					else if(AppSettings.SizeMode.Equals(StringResolver.Resolve(-1292826700)))
					{
						price = this.journalPoster.CalculatePrice(itemCode,((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
							unitName
							,quantity
							,((System.Windows.Forms.Control)this.modeCombo).Text
							,System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue)
							,StringResolver.Resolve(-1292826700)
							);
					}
					else if(AppSettings.SizeMode.Equals(StringResolver.Resolve(-1292826852)))
					{
						price = this.journalPoster.CalculatePrice(itemCode,((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
							unitName
							,quantity
							,((System.Windows.Forms.Control)this.modeCombo).Text
							,System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue)
							,StringResolver.Resolve(-1292826852)
							);
					}
					else if(AppSettings.SizeMode.Equals(StringResolver.Resolve(-1292826836)))
					{
						price = this.journalPoster.CalculatePrice(itemCode,((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
							unitName
							,quantity
							,((System.Windows.Forms.Control)this.modeCombo).Text
							,System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue)
							,StringResolver.Resolve(-1292826836)
							);
					}
				}
				else
				{
					// An empty priceKey in the row uses the overload without a key.
					if(priceKey.Equals(System.String.Empty))
					{
						price = this.journalPoster.CalculatePrice(itemCode,((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
							unitName
							,quantity
							,((System.Windows.Forms.Control)this.modeCombo).Text
							,System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue));
					}
					else
					{
						price = this.journalPoster.CalculatePrice(itemCode,((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
							unitName
							,quantity
							,((System.Windows.Forms.Control)this.modeCombo).Text
							,System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue)
							,priceKey);
					}
				}

				// Math.Round on decimal rounds half to even. With PriceDecimals 2, 12.345 becomes
				// 12.34 and 12.355 becomes 12.36.
				price = System.Math.Round(price,AppSettings.PriceDecimals);
				// Discounts are applied to the rounded price, using the ledgerCode set by
				// LoadItemDetails, the current price level and the tax code.
				this.comboLoader.ApplyDiscounts(itemCode
					,this.ledgerCode
					,unitName
					,this.GetPriceLevel()
					,price
					,ref discount1
					,ref discount2
					,ref discount3
					,ref discount4
					,taxCode
					);

				// The cost check runs only under this CostCheckMode value. CheckCost returning
				// null or empty means the row is not flagged.
				if(AppSettings.CostCheckMode.Equals(StringResolver.Resolve(-1292812448)))
				{
					System.Decimal cost = Messages.CalculateCost(quantity,price,discount1,discount2,discount3,discount4);
					System.Decimal standardPrice = this.journalPoster.GetStandardPrice(itemCode,unitName,
						((System.Windows.Forms.Control)this.modeCombo).Text,
						System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue));
					System.String costName = this.comboLoader.CheckCost(cost,standardPrice,false);
		
					if(costName != null
						&& costName != string.Empty)
					{
						costFound = true;
						// costItemName is overwritten on each hit, so the message shows the name
						// from the last flagged row, while the item codes accumulate.
						costItemName = costName;
						costItems = costItems + StringResolver.Resolve(-1292030732) + itemCode + StringResolver.Resolve(-1292877293);
			
						// A flagged row whose cost is at or below the standard price is also added
						// to the second list.
						if(cost <= standardPrice)
						{
							costAbovePrice = true;
							overPricedItems = overPricedItems + StringResolver.Resolve(-1292030732) + itemCode + StringResolver.Resolve(-1292877293);
						}
					}
				}
			
				// The net amount uses the rounded price and the final discounts.
				netAmount = Messages.CalculateNet(quantity,price,discount1,discount2,discount3,discount4);
				
				// Rows already holding the first status value keep it; every other row is set to
				// the second value.
				if(DataHelper.ToText(row[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292793909)) == false)
				{
					row[StringResolver.Resolve(-1292789343)]=StringResolver.Resolve(-1292793913);
				}
				row[StringResolver.Resolve(-1292764141)] = price;
				row[StringResolver.Resolve(-1292874886)] = discount1;
				row[StringResolver.Resolve(-1292875628)] = discount2;
				row[StringResolver.Resolve(-1292875691)] = discount3;
				row[StringResolver.Resolve(-1292875758)] = discount4;
				row[StringResolver.Resolve(-1292790349)] = netAmount;
			}
			// At most two message boxes appear after the loop, one per list, rather than one per
			// row.
			if(costFound == true)
			{
				System.Windows.Forms.MessageBox.Show(
					costItemName + StringResolver.Resolve(-1292030723) + costItems,
					AppInfo.Title,
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
			if(costAbovePrice == true)
			{
				System.Windows.Forms.MessageBox.Show(
					Messages.CostWarning + StringResolver.Resolve(-1292030723) + overPricedItems,
					AppInfo.Title,
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
		}
		else
		{
			((DevExpress.XtraEditors.BaseEdit)this.quantityEdit).EditValue = 0m;

			System.Boolean costFound = false;
			System.Boolean costAbovePrice = false;
			System.String costItemName = System.String.Empty;
			System.String costItems = System.String.Empty;
			System.String overPricedItems = System.String.Empty;

			// This branch matches the one above, except that each row's starting discounts come
			// from a per-item rate lookup.
			foreach(System.Data.DataRow row in table.Rows)
			{
				unitName = DataHelper.ToText(row[StringResolver.Resolve(-1292763996)]);
				itemCode = DataHelper.ToText(row[StringResolver.Resolve(-1292764032)]);
				quantity = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292803198)]);
				price = DataHelper.ToDecimal(row[StringResolver.Resolve(-1292764141)]);
				priceKey = DataHelper.ToText(row[StringResolver.Resolve(-1292658063)]);

				this.journalPoster.GetItemInfo(itemCode,unitName,
					out info3,out info4,out info1,out info2);

				if(this.isLocked == true)
				{
					if(AppSettings.SizeMode.Equals(StringResolver.Resolve(-1292764961)))
					{
						price = this.journalPoster.CalculatePrice(itemCode,((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
							unitName
							,quantity
							,((System.Windows.Forms.Control)this.modeCombo).Text
							,System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue)
							,StringResolver.Resolve(-1292764961)
							);
					}
					else if(AppSettings.SizeMode.Equals(StringResolver.Resolve(-1292826700)))
					{
						price = this.journalPoster.CalculatePrice(itemCode,((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
							unitName
							,quantity
							,((System.Windows.Forms.Control)this.modeCombo).Text
							,System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue)
							,StringResolver.Resolve(-1292826700)
							);
					}
					else if(AppSettings.SizeMode.Equals(StringResolver.Resolve(-1292826852)))
					{
						price = this.journalPoster.CalculatePrice(itemCode,((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
							unitName
							,quantity
							,((System.Windows.Forms.Control)this.modeCombo).Text
							,System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue)
							,StringResolver.Resolve(-1292826852)
							);
					}
					else if(AppSettings.SizeMode.Equals(StringResolver.Resolve(-1292826836)))
					{
						price = this.journalPoster.CalculatePrice(itemCode,((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
							unitName
							,quantity
							,((System.Windows.Forms.Control)this.modeCombo).Text
							,System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue)
							,StringResolver.Resolve(-1292826836)
							);
					}
				}
				else
				{
					if(priceKey.Equals(System.String.Empty))
					{
						price = this.journalPoster.CalculatePrice(itemCode,((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
							unitName
							,quantity
							,((System.Windows.Forms.Control)this.modeCombo).Text
							,System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue));
					}
					else
					{
						price = this.journalPoster.CalculatePrice(itemCode,((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
							unitName
							,quantity
							,((System.Windows.Forms.Control)this.modeCombo).Text
							,System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue)
							,priceKey);
					}
				}

				price = System.Math.Round(price,AppSettings.PriceDecimals);
				// This per-item lookup also overwrites headerType, but the branch has already been
				// chosen, so it has no effect.
				this.comboLoader.LookupItemRates(((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString(),
					itemCode,
					out headerType,out discount1,out discount2,out discount3,out discount4);

				this.comboLoader.ApplyDiscounts(itemCode
					,this.ledgerCode
					,unitName
					,this.GetPriceLevel()
					,price
					,ref discount1
					,ref discount2
					,ref discount3
					,ref discount4
					,taxCode);

				if(AppSettings.CostCheckMode.Equals(StringResolver.Resolve(-1292812448)))
				{
					System.Decimal cost = Messages.CalculateCost(quantity,price,discount1,discount2,discount3,discount4);
					System.Decimal standardPrice = this.journalPoster.GetStandardPrice(itemCode,unitName,
						((System.Windows.Forms.Control)this.modeCombo).Text,
						System.Convert.ToDecimal(((DevExpress.XtraEditors.BaseEdit)this.amountEdit).EditValue));
					System.String costName = this.comboLoader.CheckCost(cost,standardPrice,false);
		
					if(costName != null
						&& costName != string.Empty)
					{
						costFound = true;
						costItemName = costName;
						costItems = costItems + StringResolver.Resolve(-1292030732) + itemCode + StringResolver.Resolve(-1292877293);
			
						if(cost <= standardPrice)
						{
							costAbovePrice = true;
							overPricedItems = overPricedItems + StringResolver.Resolve(-1292030732) + itemCode + StringResolver.Resolve(-1292877293);
						}
					}
				}
			
				netAmount = Messages.CalculateNet(quantity,price,discount1,discount2,discount3,discount4);
				
				if(DataHelper.ToText(row[StringResolver.Resolve(-1292789343)]).Equals(StringResolver.Resolve(-1292793909)) == false)
				{
					row[StringResolver.Resolve(-1292789343)]=StringResolver.Resolve(-1292793913);
				}
				row[StringResolver.Resolve(-1292764141)] = price;
				row[StringResolver.Resolve(-1292874886)] = discount1;
				row[StringResolver.Resolve(-1292875628)] = discount2;
				row[StringResolver.Resolve(-1292875691)] = discount3;
				row[StringResolver.Resolve(-1292875758)] = discount4;
				row[StringResolver.Resolve(-1292790349)] = netAmount;
			}
			if(costFound == true)
			{
				System.Windows.Forms.MessageBox.Show(
					costItemName + StringResolver.Resolve(-1292030723) + costItems,
					AppInfo.Title,
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
			if(costAbovePrice == true)
			{
				System.Windows.Forms.MessageBox.Show(
					Messages.CostWarning + StringResolver.Resolve(-1292030723) + overPricedItems,
					AppInfo.Title,
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
		}
		// The grid is refreshed after either branch, even when the table has no rows.
		this.RefreshGrid();
	}

	private void HandleLeave(System.Object sender, System.EventArgs e)
	{
		// Applies only when branchCode is the purchase or the return type.
		if(this.branchCode.Equals(AccountTypes.PurchaseType) || this.branchCode.Equals(AccountTypes.ReturnType))
		{
			// This uses the same ConfirmMode value under which SaveLines asks Yes/No, so leaving
			// with a new account prompts before re-pricing. lastItemCode is then updated so the
			// same account does not prompt again.
			if(AppSettings.ConfirmMode.Equals(StringResolver.Resolve(-1292812448)) && !((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString().Trim().Equals(this.lastItemCode.Trim()))
			{
				this.SaveLines();
				this.lastItemCode = ((System.Object)((DevExpress.XtraEditors.BaseEdit)this.accountLookup).EditValue).ToString().Trim();
			}
		}
	}

	/// <summary>
	/// Uses the code found for the item when it is not exactly String.Empty; otherwise it falls
	/// back to defaultSource. A null result does not equal String.Empty and would be stored as is.
	/// </summary>
	private void LoadSourceCode(System.String itemCode)
	{
		System.String found = this.comboLoader.FindSourceCode(itemCode);
		if(found != System.String.Empty)
		{
			this.sourceCode = found;
			return;
		}

		this.sourceCode = this.defaultSource;
	}
}
