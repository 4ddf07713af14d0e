/*
 * Event handlers for a sales entry form. They keep the percentage, amount, balance and total
 * fields in step as the user edits them, route keyboard shortcuts to the form's buttons and focus
 * targets, and show status hints for menu items. They also open picker and editor dialogs and copy
 * the accepted results back into controls and private fields. Many handlers end in UpdateTotals or
 * UpdateButtonStates, so an edit refreshes derived figures and button enablement. The isLoading
 * flag stops the percentage handlers from redistributing grid rows while the form is being filled.
 * Ledger and detail rows are built from a "TranscoPPn 1" query and appended to itemsTable and
 * detailRows.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using System;
using System.Data;
using System.Windows.Forms;

public sealed partial class EntryEditForm5 : XtraForm
{
	/// <summary>
	/// Derives the percentage amount from the percentage and the base: percent / 100 * base,
	/// rounded to AppSettings.AmountDecimals. For example, 12.5 and 200000 give 25000. A null
	/// EditValue converts to 0, which makes the amount 0. The grid rows are only redistributed when
	/// the form is not loading.
	/// </summary>
	private void RecalcPercentAmount(object sender, EventArgs e)
	{
		// The sign is dropped before the product is taken, so a typed -12.5 is stored and used as
		// 12.5.
		this.percentEdit.EditValue = Math.Abs(Convert.ToDecimal(this.percentEdit.EditValue));
		decimal amount = Convert.ToDecimal(this.percentEdit.EditValue) / 100m * Convert.ToDecimal(this.baseAmountEdit.EditValue);
		this.percentAmountEdit.EditValue = Math.Round(amount, AppSettings.AmountDecimals);
		if (!this.isLoading)
		{
			this.RefreshRows();
		}
		this.UpdateButtonStates();
	}

	/// <summary>
	/// Clears the summary first and then lets ComboBinder.Distribute rebuild it. totalRows is
	/// passed by ref, so the call may replace that table. actionCombo must hold a value here,
	/// because its EditValue is converted with ToString.
	/// </summary>
	private void RefreshRows()
	{
		this.ResetSummary();
		ComboBinder.Distribute((DataTable)this.gridControl.DataSource, ref this.totalRows, this.summaryRows, Convert.ToDecimal(this.percentEdit.EditValue), Convert.ToDecimal(this.leftAmountEdit.EditValue), this.database, this.actionCombo.EditValue.ToString(), this.fixedPrice, true);
	}

	/// <summary>
	/// Only normalises the sign and refreshes buttons; unlike the percentage handlers it does not
	/// redistribute rows.
	/// </summary>
	private void OnLeftAmountChanged(object sender, EventArgs e)
	{
		this.leftAmountEdit.EditValue = Math.Abs(Convert.ToDecimal(this.leftAmountEdit.EditValue));
		this.UpdateButtonStates();
	}

	/// <summary>
	/// Inverse of RecalcPercentAmount: percent = amount / base * 100, left unrounded. For example,
	/// 25000 over 200000 gives 12.5. If either value is zero or less, both percentage fields are
	/// reset to 0, which also keeps a zero base out of the division.
	/// </summary>
	private void ComputePercentFromAmount(object sender, EventArgs e)
	{
		this.percentAmountEdit.EditValue = Math.Abs(Convert.ToDecimal(this.percentAmountEdit.EditValue));
		decimal amount = Convert.ToDecimal(this.percentAmountEdit.EditValue);
		decimal baseAmount = Convert.ToDecimal(this.baseAmountEdit.EditValue);
		if (amount > 0m && baseAmount > 0m)
		{
			decimal percent = amount / baseAmount * 100m;
			this.percentEdit.EditValue = percent;
		}
		else
		{
			this.percentEdit.EditValue = 0m;
			this.percentAmountEdit.EditValue = 0m;
		}
		if (!this.isLoading)
		{
			this.RefreshRows();
		}
		this.UpdateButtonStates();
	}

	private void SetDateStamp(object sender, EventArgs e)
	{
		// Writes the current local date and time into dateStampLabel.
		this.dateStampLabel.Text = DateTime.Now.ToString("");
	}

	/// <summary>
	/// Decides whether the form may close. The mismatch check runs first and cancels the close when
	/// it reports 1. In Edit or Add mode the user is then asked a Yes/No/Cancel question that shows
	/// the code field. Yes runs TrySave(true) and keeps the form open. Cancel keeps it open. No
	/// saves through SaveRecord(false) only in Add mode.
	/// </summary>
	private void ConfirmSaveOnClose(object sender, FormClosingEventArgs e)
	{
		if (AppSettings.MismatchCheck == 0 && this.CheckMismatches(true) == 1)
		{
			e.Cancel = true;
			return;
		}
		if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.Add)
		{
			DialogResult dialogResult = MessageBox.Show(string.Format("Anda ingin mencetak struk untuk penjualan dengan Nomor : {0} ?", this.codeEdit.EditValue), AppInfo.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.Yes)
			{
				string message = string.Empty;
				this.TrySave(true, out message);
				e.Cancel = true;
				return;
			}
			if (dialogResult == DialogResult.Cancel)
			{
				e.Cancel = true;
				return;
			}
			if (dialogResult == DialogResult.No && this.editMode == DataHelper.EditMode.Add)
			{
				this.SaveRecord(false);
			}
		}
		// Reached only when the close goes ahead. It releases the record lock taken for
		// currentNumber and debitAccount, then shows the closing hint.
		this.categoryLookup.UnlockRecord(this.currentNumber, this.debitAccount, false, string.Empty, string.Empty);
		DataHelper.ShowHint(Messages.ClosingHint);
	}

	/// <summary>
	/// Picks a customer through LookupDialog. A null grid source returns silently, and a grid that
	/// already has rows is refused with a warning, so the customer cannot change once rows exist.
	/// </summary>
	private void SelectRecordFromDialog(object sender, EventArgs e)
	{
		DataTable dataTable = (DataTable)this.gridControl.DataSource;
		if (dataTable == null)
		{
			return;
		}
		if (dataTable.Rows.Count > 0)
		{
			MessageBox.Show(StringResolver.sen(-1292025628), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		LookupDialog lookupDialog = new LookupDialog();
		if (lookupDialog.ShowPicker() == 1)
		{
			// The lookup is rebound before the selected value is assigned, so the new value can be
			// found among its items. The category is then derived from the same selection.
			this.categoryLookup.BindLookup(this.customerLookUp, "");
			this.customerLookUp.EditValue = lookupDialog.GetSelectedResult();
			this.typeCombo.EditValue = this.categoryLookup.GetCategory(lookupDialog.GetSelectedResult());
			this.UpdateTotals();
			return;
		}
		// Any picker result other than 1 clears the customer.
		this.customerLookUp.EditValue = string.Empty;
	}

	private void IgnoreEvent(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Balance = gross rounded to AppSettings.AmountDecimals, minus paid, minus deposit, floored at
	/// 0. With 2 decimals, 150000.456 becomes 150000.46, and after 100000 paid and 20000 deposit
	/// the balance is 30000.46. Overpayment shows 0, never a negative balance. Only the gross
	/// amount is rounded.
	/// </summary>
	private void UpdateBalance(object sender, EventArgs e)
	{
		decimal d = 0m;
		decimal paid = 0m;
		decimal deposit = 0m;
		d = Convert.ToDecimal(this.grossAmountEdit.EditValue);
		d = Math.Round(d, AppSettings.AmountDecimals);
		paid = Convert.ToDecimal(this.paidEdit.EditValue);
		deposit = Convert.ToDecimal(this.depositEdit.EditValue);
		if (d - paid - deposit > 0m)
		{
			this.balanceEdit.EditValue = d - paid - deposit;
		}
		else
		{
			this.balanceEdit.EditValue = 0m;
		}
		this.UpdateTotals();
		this.UpdateButtonStates();
	}

	/// <summary>
	/// Hands the change to UpdateTotals with no checks of its own. The other one-line handlers
	/// below that call UpdateTotals do the same.
	/// </summary>
	private void RecalculateOnChange(object sender, EventArgs e)
	{
		this.UpdateTotals();
	}

	/// <summary>
	/// Despite its name, it prints the receipt through OpenNoteEditor. Ctrl+P reaches it as well.
	/// </summary>
	private void RefreshEditState(object sender, EventArgs e)
	{
		this.OpenNoteEditor();
	}

	/// <summary>
	/// Prints the receipt for the trimmed currentNumber. When ExportReceipts is on, "Excel" builds
	/// and opens a workbook and "PDF" exports a file. Each of these two paths writes its own audit
	/// entry ("STRUK2" or "STRUK3") and marks the number printed. Any other format, or exporting
	/// turned off, shows DetailDialog with "STRUK1". That path writes no audit entry and does not
	/// mark the number printed.
	/// </summary>
	private void OpenNoteEditor()
	{
		string text = this.currentNumber.Trim();
		if (AppSettings.ExportReceipts.Equals(true))
		{
			if (AppSettings.ReceiptFormat == "Excel")
			{
				ExcelReceiptExporter excelExporter = new ExcelReceiptExporter(text);
				excelExporter.Build();
				excelExporter.Open();
				AuditLog.Write(AuditLog.AuditKind.Print, this.codeEdit.Text, "STRUK2", AuditLog.AuditSource.Local, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetComputerName(), AppSettings.BranchCode, DateTime.Now, AppInfo.AppName, Application.ProductVersion, this.authorizedBy);
				this.categoryLookup.MarkPrinted(text);
				return;
			}
			if (AppSettings.ReceiptFormat == "PDF")
			{
				PdfReceiptExporter pdfExporter = new PdfReceiptExporter();
				pdfExporter.Export(text);
				AuditLog.Write(AuditLog.AuditKind.Print, this.codeEdit.Text, "STRUK3", AuditLog.AuditSource.Local, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetComputerName(), AppSettings.BranchCode, DateTime.Now, AppInfo.AppName, Application.ProductVersion, this.authorizedBy);
				this.categoryLookup.MarkPrinted(text);
				return;
			}
			DetailDialog detailDialog = new DetailDialog(text, "STRUK1");
			detailDialog.SetPrinter(StringResolver.sen(-1292181331));
			detailDialog.ShowDialog();
			return;
		}
		else
		{
			DetailDialog detailDialog2 = new DetailDialog(text, "STRUK1");
			detailDialog2.SetPrinter(StringResolver.sen(-1292181331));
			detailDialog2.ShowDialog();
		}
	}

	private void RecalcOnEdit(object sender, EventArgs e)
	{
		this.UpdateTotals();
	}

	/// <summary>
	/// Does nothing unless AppSettings.UseRateLookup is set. GetRate fills the rate and also writes
	/// changeAmount and paymentAmount directly into the form's fields. The string outputs land in
	/// one local variable that is not read afterwards. RecalculateAmounts then applies the new
	/// rate.
	/// </summary>
	private void LoadRateFromLookup(object sender, EventArgs e)
	{
		if (!AppSettings.UseRateLookup)
		{
			return;
		}
		decimal d = 0m;
		string text = string.Empty;
		this.categoryLookup.GetRate(this.typeCombo.Text, ref d, ref text, ref this.changeAmount, ref this.paymentAmount, ref text);
		this.rateEdit.EditValue = d;
		this.RecalculateAmounts();
	}

	private void RecalcOnRateEdit(object sender, EventArgs e)
	{
		this.UpdateTotals();
	}

	private void RecalcOnAmountEdit(object sender, EventArgs e)
	{
		this.UpdateTotals();
	}

	/// <summary>
	/// Loads the chosen customer's details. The out arguments also overwrite priceMode, unitRate,
	/// discountMode and fixedPrice on the form. A "KREDIT" payment type clears fixedPrice, so
	/// RefreshRows later passes an empty fixed price for credit sales.
	/// </summary>
	private void LoadSelectedRecord(object sender, EventArgs e)
	{
		string customerCode = string.Empty;
		string customerName = string.Empty;
		string category = string.Empty;
		string paymentType = string.Empty;
		string supplierCode = string.Empty;
		int termDays = 0;
		decimal creditLimit = 0m;
		this.categoryLookup.GetCustomerInfo(Convert.ToString(this.customerLookUp.EditValue), out customerCode, out customerName, out category, out paymentType, out supplierCode, out termDays, out creditLimit, out this.priceMode, out this.unitRate, out this.discountMode, out this.fixedPrice);
		this.typeCombo.EditValue = category;
		this.customerNameLabel.Text = customerName;
		this.actionCombo.EditValue = paymentType;
		if (paymentType.Equals("KREDIT"))
		{
			this.fixedPrice = string.Empty;
		}
		// The supplier comes from the customer record only when UseCustomerSupplier is enabled;
		// otherwise the current supplier is kept.
		if (AppSettings.UseCustomerSupplier.Equals(true))
		{
			this.supplierLookUp.EditValue = supplierCode;
		}
		// The visibility rules run only when the combo actually holds the payment type that was
		// just assigned.
		if (this.actionCombo.EditValue != null && this.actionCombo.EditValue.ToString().Equals(paymentType))
		{
			this.UpdateNoteVisibility(null, null);
		}
		this.LoadCustomerPrices(Convert.ToString(this.customerLookUp.EditValue).Trim());
		this.UpdateTotals();
	}

	/// <summary>
	/// A rate of zero or less is replaced by 1 before RecalculateAmounts runs, so the amounts are
	/// never computed from a non-positive rate.
	/// </summary>
	private void EnsurePositiveQuantity(object sender, EventArgs e)
	{
		if (Convert.ToDecimal(this.rateEdit.EditValue) <= 0m)
		{
			this.rateEdit.EditValue = 1m;
		}
		this.RecalculateAmounts();
		this.UpdateTotals();
	}

	private void OnDiscountChanged(object sender, EventArgs e)
	{
		this.UpdateTotals();
	}

	private void OnTaxChanged(object sender, EventArgs e)
	{
		this.UpdateTotals();
	}

	private void OnQuantityChanged(object sender, EventArgs e)
	{
		this.UpdateTotals();
	}

	private void OnUnitPriceChanged(object sender, EventArgs e)
	{
		this.UpdateTotals();
	}

	/// <summary>
	/// Enter is turned into Tab so the form moves focus like a data-entry screen. The switch below
	/// still runs, but Enter falls to the default case. Ctrl+End closes the form, while End alone
	/// jumps to the percentage field when it is enabled. PageUp goes to the code field. PageDown
	/// moves to the grid, or from the grid to the footer.
	/// </summary>
	private void HandleFormKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			SendKeys.Send("{TAB}");
		}
		switch (e.KeyCode)
		{
		case Keys.End:
			if (e.Control)
			{
				this.HandleCloseClick(null, null);
				return;
			}
			if (this.percentEdit.Enabled)
			{
				this.percentEdit.Focus();
			}
			break;
		case Keys.Prior:
			this.codeEdit.Focus();
			return;
		case Keys.Next:
			if (!this.gridControl.Focused)
			{
				this.gridControl.Focus();
				return;
			}
			this.footerEdit.Focus();
			return;
		// F9, F11 and F12 act only when the matching button is enabled, so a shortcut can never do
		// more than a click could. F10 is accepted but does nothing.
		case Keys.F9:
			if (this.cancelButton.Enabled)
			{
				this.HandleCancelClick(null, null);
				return;
			}
			break;
		case Keys.F10:
			break;
		// F11 moves focus to the footer even when refresh is disabled.
		case Keys.F11:
			e.Handled = true;
			this.footerEdit.Focus();
			if (this.refreshButton.Enabled)
			{
				this.HandleRefreshClick(null, null);
				return;
			}
			break;
		case Keys.F12:
			e.Handled = true;
			if (this.saveButton.Enabled)
			{
				this.HandleSaveClick(null, null);
				return;
			}
			break;
		case Keys.P:
			if (e.Control && this.printButton.Enabled)
			{
				this.RefreshEditState(null, null);
			}
			break;
		default:
			return;
		}
	}

	/// <summary>
	/// Delete in the grid removes the row through HandleDeleteClick. Every other key is forwarded,
	/// so the form shortcuts also work while the grid has focus.
	/// </summary>
	private void HandleGridKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Delete)
		{
			this.HandleDeleteClick(null, null);
			return;
		}
		this.HandleFormKeyDown(sender, e);
	}

	/// <summary>
	/// Each OpenCommand handler shows its status hint through DataHelper.ShowHint. Several handlers
	/// share one message, for example the W, V, F and K variants.
	/// </summary>
	private void OpenCommandL(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandLHint);
	}

	private void OpenCommandM(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandMHint);
	}

	private void OpenCommandN(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandNHint);
	}

	private void OpenCommandO(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandOHint);
	}

	private void OpenCommandP(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandPHint);
	}

	private void OpenCommandQ(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandQHint);
	}

	/// <summary>
	/// Besides the hint, this turns KeyPreview off, so the form's KeyDown shortcuts stop firing
	/// until EnableKeyPreview or OnFormShownRefresh turns it back on.
	/// </summary>
	private void OpenCommandR(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandRHint);
		base.KeyPreview = false;
	}

	private void EnableKeyPreview(object sender, EventArgs e)
	{
		base.KeyPreview = true;
	}

	private void OpenCommandS(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandSHint);
	}

	private void OpenCommandT(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandTHint);
	}

	private void OpenCommandU(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandUHint);
	}

	private void OpenCommandX(object sender, EventArgs e)
	{
		// Like OpenCommandR, this turns KeyPreview off, here before the hint is shown.
		base.KeyPreview = false;
		DataHelper.ShowHint(Messages.CommandXHint);
	}

	private void OpenCommandF(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandFHint);
	}

	private void OpenCommandG(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandGHint);
	}

	private void OpenCommandH(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandHHint);
	}

	private void OpenCommandI(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandIHint);
		// The only hint handler that does extra work after showing its hint.
		this.OnCommandIOpened(sender, e);
	}

	private void OpenCommandK(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandKHint);
	}

	private void OpenCommandV(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandVHint);
	}

	private void OpenCommandJ(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandJHint);
	}

	private void OpenCommandW(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandWHint);
	}

	private void OpenCommandW2(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandWHint);
	}

	private void OpenCommandW3(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandWHint);
	}

	private void OpenCommandW4(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandWHint);
	}

	private void OpenCommandW5(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandWHint);
	}

	/// <summary>
	/// The Clear handlers pass string.Empty to ShowHint instead of a message.
	/// </summary>
	private void ClearCommandX(object sender, EventArgs e)
	{
		DataHelper.ShowHint(string.Empty);
	}

	private void ClearCommandY(object sender, EventArgs e)
	{
		DataHelper.ShowHint(string.Empty);
	}

	private void ClearCommandZ(object sender, EventArgs e)
	{
		DataHelper.ShowHint(string.Empty);
	}

	private void ClearCommandA(object sender, EventArgs e)
	{
		DataHelper.ShowHint(string.Empty);
	}

	private void ClearCommandB(object sender, EventArgs e)
	{
		DataHelper.ShowHint(string.Empty);
	}

	private void OpenCommandF2(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandFHint);
	}

	private void OpenCommandK2(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandKHint);
	}

	private void OpenCommandC(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandCHint);
	}

	private void OpenCommandD(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandDHint);
	}

	private void OpenCommandV2(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandVHint);
	}

	private void OpenCommandV3(object sender, EventArgs e)
	{
		DataHelper.ShowHint(Messages.CommandVHint);
	}

	/// <summary>
	/// Edits shippingCost in a ValueEditorDialog. Only a result of 1 stores the new value and
	/// recalculates; any other result leaves the field unchanged. EditSettingJ, K, L and M follow
	/// the same pattern for their own fields.
	/// </summary>
	private void EditSettingI(object sender, EventArgs e)
	{
		ValueEditorDialog valueEditor = new ValueEditorDialog("Ongkos Kirim", this.shippingCost);
		if (valueEditor.ShowEditor() == 1)
		{
			this.shippingCost = valueEditor.GetValue();
			this.UpdateTotals();
		}
	}

	private void EditSettingJ(object sender, EventArgs e)
	{
		ValueEditorDialog valueEditor = new ValueEditorDialog("Ongkos Pasang", this.installationCost);
		if (valueEditor.ShowEditor() == 1)
		{
			this.installationCost = valueEditor.GetValue();
			this.UpdateTotals();
		}
	}

	private void EditSettingK(object sender, EventArgs e)
	{
		ValueEditorDialog valueEditor = new ValueEditorDialog("Bonus", this.bonusAmount);
		if (valueEditor.ShowEditor() == 1)
		{
			this.bonusAmount = valueEditor.GetValue();
			this.UpdateTotals();
		}
	}

	private void EditSettingL(object sender, EventArgs e)
	{
		ValueEditorDialog valueEditor = new ValueEditorDialog("Total Bayar", this.paymentAmount);
		// The only value editor that is given a hint before it opens.
		valueEditor.SetHint(Messages.PaymentHint());
		if (valueEditor.ShowEditor() == 1)
		{
			this.paymentAmount = valueEditor.GetValue();
			this.UpdateTotals();
		}
	}

	private void EditSettingM(object sender, EventArgs e)
	{
		ValueEditorDialog valueEditor = new ValueEditorDialog("Kembalian", this.changeAmount);
		if (valueEditor.ShowEditor() == 1)
		{
			this.changeAmount = valueEditor.GetValue();
			this.UpdateTotals();
		}
	}

	private void OnRowObjectChanged(object sender, RowObjectEventArgs e)
	{
		this.UpdateButtonStates();
	}

	private void OnInvalidRowException(object sender, InvalidRowExceptionEventArgs e)
	{
		// NoAction stops the grid from showing its own error dialog when a row fails validation.
		e.ExceptionMode = ExceptionMode.NoAction;
	}

	/// <summary>
	/// Turns keyboard shortcuts back on whenever this fires. When hasPendingChanges is set, the
	/// button states are refreshed once and the flag is cleared, so later calls skip the refresh.
	/// </summary>
	private void OnFormShownRefresh(object sender, EventArgs e)
	{
		base.KeyPreview = true;
		if (this.hasPendingChanges)
		{
			this.UpdateButtonStates();
			this.hasPendingChanges = false;
		}
	}

	/// <summary>
	/// Supplier picker. The lookup is rebound before the selected value is assigned. Any result
	/// other than 1 clears the supplier.
	/// </summary>
	private void SelectItemFromDialog(object sender, EventArgs e)
	{
		RecordBrowserForm2 recordBrowser = new RecordBrowserForm2();
		if (recordBrowser.ShowPicker() == 1)
		{
			this.categoryLookup.BindLookup(this.supplierLookUp, StringResolver.sen(-1292726721));
			this.supplierLookUp.EditValue = recordBrowser.GetSelectedValue();
			this.UpdateTotals();
			return;
		}
		this.supplierLookUp.EditValue = string.Empty;
	}

	private void OnItemSelected(object sender, EventArgs e)
	{
		// Convert.ToString turns a null lookup value into an empty code. That code is stored
		// before the supplier details are loaded.
		this.supplierCode = Convert.ToString(this.supplierLookUp.EditValue);
		this.LoadSupplierDetails();
		this.UpdateTotals();
	}

	private void OnTabPageChanged(object sender, TabPageChangedEventArgs e)
	{
	}

	private void IgnoreEvent2(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Validates and then opens the line-item editor. The customer must be filled in and the
	/// balance must be above zero. The editor starts empty when totalRows is null and is seeded
	/// with those rows otherwise. orderNumberEdit must hold a value, because its EditValue is
	/// converted with ToString.
	/// </summary>
	private void SaveRecord(object sender, EventArgs e)
	{
		decimal balance = Convert.ToDecimal(this.balanceEdit.EditValue);
		if (this.customerLookUp.Text.Trim().Equals(string.Empty))
		{
			MessageBox.Show(StringResolver.sen(-1292025838), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			this.customerLookUp.Focus();
			return;
		}
		if (balance <= 0m)
		{
			MessageBox.Show(StringResolver.sen(-1292025808), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		LineItemEditor lineItemEditor;
		if (this.totalRows == null)
		{
			lineItemEditor = new LineItemEditor(this.editMode, this.companyId, this.priceLevel);
		}
		else
		{
			lineItemEditor = new LineItemEditor(this.totalRows, StringResolver.sen(-1292184756), this.editMode, this.companyId, this.priceLevel);
		}
		lineItemEditor.SetOrderNumber(this.orderNumberEdit.EditValue.ToString().Trim());
		lineItemEditor.SetCustomer(this.customerLookUp.EditValue.ToString());
		lineItemEditor.SetCategory(this.typeCombo.Text);
		lineItemEditor.SetAmount(Convert.ToDecimal(this.balanceEdit.EditValue));
		lineItemEditor.SetDocumentCode(this.codeEdit.Text.Trim());
		int result = lineItemEditor.ShowEditor();
		// Result 1 keeps the edited rows. Result 3 also keeps them, unlocks the customer, rate and
		// category inputs, and resets totalAmount to 0. Any other result leaves the form as it
		// was.
		if (result == 1)
		{
			this.totalRows = lineItemEditor.GetRows();
			this.UpdateTotals();
			return;
		}
		if (result == 3)
		{
			this.totalRows = lineItemEditor.GetRows();
			this.UpdateTotals();
			this.customerButton.Enabled = true;
			this.customerLookUp.Properties.ReadOnly = false;
			this.rateEdit.Properties.ReadOnly = false;
			this.typeCombo.Properties.ReadOnly = false;
			this.totalAmount = 0m;
		}
	}

	/// <summary>
	/// Copies useShipTo and the eight supplier and ship-to fields into ItemDialog. When the dialog
	/// returns 1, all of them are read back and the supplier lookup is synced to the new code
	/// before the details and totals are reloaded. Any other result changes nothing.
	/// </summary>
	private void EditRecordFromDialog(object sender, EventArgs e)
	{
		ItemDialog itemDialog = new ItemDialog();
		itemDialog.SetOption(this.useShipTo);
		itemDialog.SetField1(this.supplierCode);
		itemDialog.SetField2(this.supplierName);
		itemDialog.SetField3(this.supplierAddress);
		itemDialog.SetField4(this.supplierCity);
		itemDialog.SetField5(this.shipToName);
		itemDialog.SetField6(this.shipToAddress);
		itemDialog.SetField7(this.shipToCity);
		itemDialog.SetField8(this.shipToPhone);
		if (itemDialog.ShowEditor() == 1)
		{
			this.useShipTo = itemDialog.GetOption();
			this.supplierCode = itemDialog.GetField1();
			this.supplierName = itemDialog.GetField2();
			this.supplierAddress = itemDialog.GetField3();
			this.supplierCity = itemDialog.GetField4();
			this.shipToName = itemDialog.GetField5();
			this.shipToAddress = itemDialog.GetField6();
			this.shipToCity = itemDialog.GetField7();
			this.shipToPhone = itemDialog.GetField8();
			this.supplierLookUp.EditValue = this.supplierCode;
			this.LoadSupplierDetails();
			this.UpdateTotals();
		}
	}

	/// <summary>
	/// Button entry point for the percentage recalculation, with the same isLoading rule.
	/// </summary>
	private void RecalcPercentAmountClick(object sender, EventArgs e)
	{
		this.RecalcPercentAmount(null, null);
	}

	/// <summary>
	/// Note editor. Only a result of 1 reads back noteFlag and noteText and refreshes buttons and
	/// totals.
	/// </summary>
	private void EditNoteDialog(object sender, EventArgs e)
	{
		FilterDialog filterDialog = new FilterDialog(false);
		filterDialog.SetOption(this.noteFlag);
		filterDialog.SetText(this.noteText);
		filterDialog.SetOption(false);
		if (filterDialog.ShowEditor() == 1)
		{
			this.noteFlag = filterDialog.GetOption();
			this.noteText = filterDialog.GetText();
			this.UpdateButtonStates();
			this.UpdateTotals();
		}
	}

	/// <summary>
	/// Opens details for the first selected row. With no selection, or a null cell, the exception
	/// is swallowed and itemCode stays empty, so nothing opens.
	/// </summary>
	private void OpenSelectedRowDetail(object sender, EventArgs e)
	{
		int handle = -1;
		string itemCode = string.Empty;
		try
		{
			handle = this.gridView.GetSelectedRows()[0];
			itemCode = this.gridView.GetRowCellValue(handle, StringResolver.sen(-1292764032)).ToString();
		}
		catch (Exception)
		{
		}
		if (itemCode.Equals(string.Empty))
		{
			return;
		}
		DetailForm3 detailForm = new DetailForm3(itemCode);
		detailForm.ShowDialog();
	}

	/// <summary>
	/// Marking spin events as handled keeps the editor from changing its value through spin
	/// buttons, arrow keys or the mouse wheel; the next three handlers do the same.
	/// </summary>
	private void SuppressSpinUp(object sender, SpinEventArgs e)
	{
		e.Handled = true;
	}

	private void SuppressSpinDown(object sender, SpinEventArgs e)
	{
		e.Handled = true;
	}

	private void SuppressSpinNext(object sender, SpinEventArgs e)
	{
		e.Handled = true;
	}

	private void SuppressSpinPrevious(object sender, SpinEventArgs e)
	{
		e.Handled = true;
	}

	private void BlockGridPopupMenu(object sender, PopupMenuShowingEventArgs e)
	{
		// Disables the grid's context menu entirely.
		e.Allow = false;
	}

	private void ResizeNoteBox(object sender, EventArgs e)
	{
		try
		{
			// The label fills the space left of sidePanel with a 10-pixel margin. For example,
			// 1024 - 120 - 200 - 10 gives 694. Errors raised while resizing are ignored.
			this.customerNameLabel.Width = base.Width - this.customerNameLabel.Left - this.sidePanel.Width - 10;
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Starts a record from ChildWindow. This is refused in ViewOnly mode and when the grid already
	/// has rows. The grid's data source must be set, because its row count is read without a null
	/// check.
	/// </summary>
	private void AddNewRecordFromDialog(object sender, EventArgs e)
	{
		DataTable dataTable = (DataTable)this.gridControl.DataSource;
		if (this.viewMode == DataHelper.EditMode3.ViewOnly)
		{
			MessageBox.Show(StringResolver.sen(-1292184747), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		if (dataTable.Rows.Count > 0)
		{
			MessageBox.Show(StringResolver.sen(-1292185351), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		ChildWindow childWindow = new ChildWindow(string.Empty);
		if (childWindow.ShowPicker() == 1)
		{
			// A result of 1 copies the order number, customer, supplier and action into the form.
			this.orderNumberEdit.EditValue = childWindow.GetOrderNumber();
			this.customerLookUp.EditValue = childWindow.GetCustomerCode();
			this.supplierLookUp.EditValue = childWindow.GetSupplierCode();
			this.actionCombo.EditValue = childWindow.GetAction();
		}
	}

	/// <summary>
	/// Needs an order number first. The chosen tax code is passed on to InsertLedgerRow.
	/// </summary>
	private void OpenCustomerDialog(object sender, EventArgs e)
	{
		if (this.orderNumberEdit.Text.Trim().Equals(string.Empty))
		{
			MessageBox.Show(StringResolver.sen(-1292185499), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		LookupDialog2 lookupDialog = new LookupDialog2(this.orderNumberEdit.Text, this.companyId);
		if (lookupDialog.ShowPicker() == 1)
		{
			this.InsertLedgerRow(lookupDialog.GetCode(), lookupDialog.GetTaxCode());
		}
	}

	/// <summary>
	/// Adds one ledger row for a tax code. A code already present in the "Pajak" column is rejected
	/// with a warning, so each tax code appears at most once. A Fill result above zero returns
	/// without adding a row or refreshing buttons.
	/// </summary>
	private void InsertLedgerRow(string code, string taxCode)
	{
		if (DataHelper.FindRowIndex(this.itemsTable, "Pajak", taxCode) > -1)
		{
			MessageBox.Show(StringResolver.sen(-1292185572), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		this.database.Prepare(string.Empty);
		this.database.AddParameter(StringResolver.sen(-1292755013), taxCode);
		DataTable dataTable = null;
		if (this.database.Fill("TranscoPPn 1", ref dataTable, true) > 0)
		{
			return;
		}
		if (dataTable != null)
		{
			// Only the first query row is used. documentCounter grows with every insert, which
			// keeps IDs built in the same tick apart.
			int index = 0;
			this.documentCounter++;
			int order = DataHelper.GetLastIndex(this.itemsTable);
			// The ID joins "1", the codeEdit2 text, "1", the tick count, "1" and the counter. For
			// example, "A01", ticks 5000 and counter 3 give "1A011500013".
			string id = "1" + this.codeEdit2.Text + "1" + DateTime.Now.Ticks.ToString() + "1" + this.documentCounter.ToString();
			order++;
			string voucher = DataHelper.ToText(dataTable.Rows[index]["VOUCHER"]);
			DataRow dataRow = this.itemsTable.NewRow();
			dataRow["ID"] = id;
			dataRow["TRANSTYPE"] = "13";
			dataRow["ACCOUNT"] = DataHelper.ToText(dataTable.Rows[index]["ACCOUNT"]);
			dataRow["VOUCHER"] = voucher;
			// TRANSDATE receives the row's position, one past DataHelper.GetLastIndex. DC and
			// REMARKS are fixed at 0 rather than copied from the query.
			dataRow["TRANSDATE"] = order;
			dataRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(dataTable.Rows[index][StringResolver.sen(-1292764032)]);
			dataRow["ALIASNAME"] = DataHelper.ToText(dataTable.Rows[index]["ALIASNAME"]);
			dataRow["DC"] = 0;
			dataRow["DOLLARDEBIT"] = DataHelper.ToDecimal(dataTable.Rows[index]["DOLLARDEBIT"]);
			dataRow["REFERENCE"] = DataHelper.ToText(dataTable.Rows[index]["REFERENCE"]);
			dataRow["DOLLARCREDIT"] = DataHelper.ToDecimal(dataTable.Rows[index]["DOLLARCREDIT"]);
			dataRow["DEBIT"] = DataHelper.ToDecimal(dataTable.Rows[index]["DEBIT"]);
			dataRow["CREDIT"] = DataHelper.ToDecimal(dataTable.Rows[index]["CREDIT"]);
			dataRow["DEBITPOSTED"] = DataHelper.ToDecimal(dataTable.Rows[index]["DEBITPOSTED"]);
			dataRow["CREDITPOSTED"] = DataHelper.ToDecimal(dataTable.Rows[index]["CREDITPOSTED"]);
			dataRow["REMARKS"] = 0;
			dataRow["STATUS"] = DataHelper.ToDecimal(dataTable.Rows[index]["STATUS"]);
			dataRow["REGION"] = DataHelper.ToText(dataTable.Rows[index]["REGION"]);
			dataRow["Pajak"] = DataHelper.ToText(dataTable.Rows[index][StringResolver.sen(-1292791929)]);
			this.itemsTable.Rows.Add(dataRow);
		}
		this.UpdateButtonStates();
	}

	/// <summary>
	/// Copies every row returned for the tax code into detailRows and tags each one with
	/// orderNumber. Unlike InsertLedgerRow, it has no duplicate check and does not refresh buttons,
	/// and DC and REMARKS are copied from the source row.
	/// </summary>
	private void CopyDetailRows(string taxCode, string orderNumber)
	{
		this.database.Prepare("");
		this.database.AddParameter(StringResolver.sen(-1292755013), taxCode);
		DataTable dataTable = null;
		if (this.database.Fill("TranscoPPn 1", ref dataTable, true) > 0)
		{
			return;
		}
		if (dataTable != null)
		{
			int num = 0;
			while (num < dataTable.Rows.Count)
			{
				int next = num + 1;
				string key = DataHelper.ToText(dataTable.Rows[num][StringResolver.sen(-1292658218)]);
				// The ID includes the row key and its 1-based position. The tick count is read
				// again for each row, so the first row uses position 1.
				string id = "1" + this.codeEdit2.Text + "1" + key + "1" + DateTime.Now.Ticks.ToString() + "1" + next.ToString();
				DataRow dataRow = this.detailRows.NewRow();
				dataRow["ID"] = id;
				dataRow["ORD"] = orderNumber;
				dataRow["TRANSTYPE"] = "13";
				dataRow["ACCOUNT"] = DataHelper.ToText(dataTable.Rows[num]["ACCOUNT"]);
				dataRow["VOUCHER"] = DataHelper.ToText(dataTable.Rows[num][StringResolver.sen(-1292033226)]);
				dataRow[StringResolver.sen(-1292764032)] = DataHelper.ToText(dataTable.Rows[num][StringResolver.sen(-1292764032)]);
				dataRow[StringResolver.sen(-1292658218)] = key;
				dataRow["ALIASNAME"] = DataHelper.ToText(dataTable.Rows[num]["ALIASNAME"]);
				dataRow["DC"] = DataHelper.ToDecimal(dataTable.Rows[num]["DC"]);
				dataRow["REFERENCE"] = DataHelper.ToText(dataTable.Rows[num]["REFERENCE"]);
				dataRow[StringResolver.sen(-1292025940)] = DataHelper.ToDecimal(dataTable.Rows[num][StringResolver.sen(-1292025940)]);
				dataRow[StringResolver.sen(-1292025924)] = DataHelper.ToText(dataTable.Rows[num][StringResolver.sen(-1292025924)]);
				dataRow["DOLLARCREDIT"] = DataHelper.ToDecimal(dataTable.Rows[num]["DOLLARCREDIT"]);
				dataRow["REMARKS"] = DataHelper.ToDecimal(dataTable.Rows[num]["REMARKS"]);
				this.detailRows.Rows.Add(dataRow);
				num = next;
			}
		}
	}

	private void IgnoreEvent3(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Switches the inputs on the payment action. One resolver-supplied value shows the term column
	/// at index 13 and locks the left amount. "KREDIT" hides the term column and unlocks the left
	/// amount. Any other action hides the column and locks the amount. The rows are recalculated in
	/// every case.
	/// </summary>
	private void UpdateNoteVisibility(object sender, EventArgs e)
	{
		if (this.actionCombo.Text.Equals(StringResolver.sen(-1292612818)))
		{
			this.termColumn.Visible = true;
			this.leftAmountEdit.Enabled = false;
			this.termColumn.VisibleIndex = 13;
		}
		else if (this.actionCombo.Text.Equals("KREDIT"))
		{
			this.termColumn.Visible = false;
			this.leftAmountEdit.Enabled = true;
		}
		else
		{
			this.termColumn.Visible = false;
			this.leftAmountEdit.Enabled = false;
		}
		this.RecalculateRows();
	}
}
