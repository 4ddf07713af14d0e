/*
 * Adds item lines to the entry grid and handles the form's other events. SaveEntry looks up a
 * typed or picked code through detailPresenter. It then either appends a new row to entryTable
 * with prices and discounts from ledgerService and catalogService, or adds the quantity into the
 * row that already holds the same item, unit and entry type. Both paths recalculate totals,
 * refresh the grid, clear the code inputs and keep the last price and discounts in form fields.
 * Key handlers route keys through DispatchShortcut to the button handlers, and many menu handlers
 * only set a status text.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using System;
using System.Data;
using System.Windows.Forms;

public sealed partial class HandlerHostForm : DevExpress.XtraEditors.XtraForm
{
	/// <summary>
	/// Adds one line of the given entryType to entryTable. One entryType value reads its code from
	/// nameEdit and its quantity from abda; the other reads from abdr and abdu. Any other value
	/// leaves the code empty and a new row's quantity at zero. The line is saved only when the
	/// lookup returns 0 or 1; any other result shows a message and adds nothing.
	/// </summary>
	private void SaveEntry(string entryType)
	{
		DataRow newRow;
		DataRow existingRow;
		decimal price = 0m;
		string unit;
		decimal qty;
		string itemCode = string.Empty;
		decimal disc1;
		int rowNumber;
		decimal disc2;
		decimal disc3;
		decimal disc4;
		string remark;
		string inputCode;
		decimal itemDiscount;
		string discountLabel;
		int lookupResult;
		string itemName;
		string warning;
		string flag;
		string sequence;
		string reference;
		decimal subTotal;
		string rowId;
		int existingIndex;
		decimal netValue;
		decimal basePrice;
		string existingKind;
		string description;
		string groupCode;
		string alternateCode;
		string alternateUnit;
		decimal netSubTotal;
		string selectedCode;
		decimal conversion;
		string barcode = string.Empty;
		itemName = string.Empty;
		unit = string.Empty;
		remark = string.Empty;
		description = string.Empty;
		flag = string.Empty;
		inputCode = string.Empty;
		if (entryType.Equals(StringResolver.sen(-1292787851)))
		{
			inputCode = this.nameEdit.Text;
		}
		else if (entryType.Equals(StringResolver.sen(-1292788691)))
		{
			inputCode = this.abdr.Text;
		}
		qty = 0m;
		disc1 = 0m;
		disc2 = 0m;
		disc3 = 0m;
		disc4 = 0m;
		groupCode = string.Empty;
		alternateCode = string.Empty;
		alternateUnit = string.Empty;
		sequence = string.Empty;
		string extraInfo = string.Empty;
		reference = string.Empty;
		itemDiscount = 0m;
		netSubTotal = 0m;
		subTotal = 0m;
		rowNumber = 0;
		rowId = string.Empty;
		discountLabel = string.Empty;
		// The quantity editor for this entry type is forced non-negative before it is read below,
		// so a typed -3 becomes 3.
		if (entryType.Equals(StringResolver.sen(-1292787851)))
		{
			this.abda.EditValue = Math.Abs(Convert.ToDecimal(this.abda.EditValue));
		}
		else if (entryType.Equals(StringResolver.sen(-1292788691)))
		{
			this.abdu.EditValue = Math.Abs(Convert.ToDecimal(this.abdu.EditValue));
		}
		// SelectionState receives the typed code first. When aqfz then reports true, the code from
		// agkz() is looked up instead, and uxx gets true as its last argument.
		SelectionState.agkz(inputCode);
		lookupResult = -1;
		this.detailPresenter.SetBranch(this.abcd.EditValue.ToString());
		if (SelectionState.aqfz())
		{
			selectedCode = SelectionState.agkz();
			// uxx fills itemCode, unit, price, name, description and the other ref values, which
			// feed both the new-row and the merge branches.
			lookupResult = this.detailPresenter.uxx(selectedCode, string.Empty, this.abay, this.detailLabel, ref itemCode, ref barcode, ref itemName, ref unit, ref price, ref description, ref flag, ref sequence, ref extraInfo, ref remark, ref alternateCode, ref alternateUnit, ref itemDiscount, ref discountLabel, true);
		}
		else
		{
			lookupResult = this.detailPresenter.uxx(inputCode, string.Empty, this.abay, this.detailLabel, ref itemCode, ref barcode, ref itemName, ref unit, ref price, ref description, ref flag, ref sequence, ref extraInfo, ref remark, ref alternateCode, ref alternateUnit, ref itemDiscount, ref discountLabel, false);
		}
		if (lookupResult == 0 || lookupResult == 1)
		{
			// Matches on item code, unit and entry type, so entering the same item again merges
			// into its row instead of adding a second line.
			existingIndex = DataHelper.FindRow(this.entryTable, StringResolver.sen(-1292764032), StringResolver.sen(-1292763996), StringResolver.sen(-1292801657), itemCode, unit, entryType);
			if (existingIndex == -1)
			{
				if (entryType.Equals(StringResolver.sen(-1292787851)))
				{
					qty = Convert.ToDecimal(this.abda.EditValue);
				}
				else if (entryType.Equals(StringResolver.sen(-1292788691)))
				{
					// For the second entry type, a quantity held by SelectionState (aqga) takes
					// precedence over abdu whenever aqfz is true.
					if (SelectionState.aqfz())
					{
						qty = SelectionState.aqga();
					}
					else
					{
						qty = Convert.ToDecimal(this.abdu.EditValue);
					}
				}
				// The second type is priced by Calculate, which uses the customer, quantity,
				// currency and abaz value; the first type uses sey, which uses no customer or
				// quantity.
				if (entryType.Equals(StringResolver.sen(-1292788691)))
				{
					price = this.ledgerService.Calculate(itemCode, this.customerLookup.EditValue.ToString(), unit, qty, this.currencyEdit.Text, Convert.ToDecimal(this.abaz.EditValue));
				}
				else if (entryType.Equals(StringResolver.sen(-1292787851)))
				{
					price = this.ledgerService.sey(itemCode, unit, this.currencyEdit.Text, Convert.ToDecimal(this.abaz.EditValue));
				}
				// The price is rounded before SelectionState.agkz can change price and quantity
				// for the unit; with DecimalPlaces 2, a price of 10.456 becomes 10.46.
				price = Math.Round(price, AppSettings.DecimalPlaces);
				SelectionState.agkz(unit, ref price, ref qty);
				if (entryType.Equals(StringResolver.sen(-1292788691)))
				{
					// For the second type the customer and item give a group code and four
					// discounts. When the group code matches the constant, disc1 is moved into
					// abab and cleared from the line.
					this.catalogService.ebb(this.customerLookup.EditValue.ToString(), itemCode, out groupCode, out disc1, out disc2, out disc3, out disc4);
					if (groupCode.Equals(StringResolver.sen(-1292726279)))
					{
						this.abab.EditValue = disc1;
						disc1 = 0m;
					}
				}
				// discountTypeEdit decides itemDiscount and discountLabel. For this type, aawt
				// picks the source: the stored aaws and aazg pair, a document rate for abbg from
				// ledgerService, or the default tax rate and code. When aawt matches the first
				// tested constant, both stay zero and empty. Every other type zeroes the discount
				// on primaryItem and on the line.
				if (this.discountTypeEdit.Text.Equals(StringResolver.sen(-1292612818)))
				{
					if (!this.aawt.Equals(StringResolver.sen(-1292812448)))
					{
						if (this.aawt.Equals(StringResolver.sen(-1292827428)))
						{
							itemDiscount = this.aaws;
							discountLabel = this.aazg;
						}
						else if (this.aawt.Equals(StringResolver.sen(-1292827420)))
						{
							itemDiscount = this.ledgerService.GetDocumentRate(this.abbg.Text, out discountLabel);
						}
						else
						{
							itemDiscount = AppSettings.DefaultTaxRate;
							discountLabel = AppSettings.DefaultTaxCode;
						}
					}
					netSubTotal = 0m;
				}
				else if (this.discountTypeEdit.Text.Equals(StringResolver.sen(-1292730028)))
				{
					this.primaryItem.SetDiscount(0m);
					itemDiscount = 0m;
					netSubTotal = 0m;
				}
				else
				{
					this.primaryItem.SetDiscount(0m);
					itemDiscount = 0m;
					netSubTotal = 0m;
				}
				if (entryType.Equals(StringResolver.sen(-1292788691)))
				{
					// GetCostBreakdown runs after the group-code step, so it can still overwrite
					// all four discounts for the second type.
					this.catalogService.GetCostBreakdown(itemCode, this.aavn, unit, this.apzc(), price, ref disc1, ref disc2, ref disc3, ref disc4, string.Empty);
				}
				// The row number is one more than the value DataHelper.MaxLineNumber returns for the table.
				// The same number, minus one, is later used as the grid row handle to select the
				// new row.
				rowNumber = DataHelper.MaxLineNumber(this.entryTable);
				rowNumber++;
				// aavi counts up on every new row, so ids built from the same abbg text in the
				// same tick still differ.
				this.aavi++;
				rowId = StringResolver.sen(-1292815795) + this.abbg.Text + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + this.aavi.ToString();
				if (entryType.Equals(StringResolver.sen(-1292788691)))
				{
					// A failed stock check returns at once, and no row is added.
					if (!this.ledgerService.CheckStock(itemCode, qty, unit, this.abcd.Text, remark, this.editMode, 1m))
					{
						return;
					}
					this.hasChanges = true;
					if (this.hasChanges)
					{
						// When CostCheckMode matches, the line's net value from CalculateCost is
						// compared with the sey price. A non-empty warning is shown, and a second
						// message follows when netValue does not exceed basePrice. Neither message
						// stops the save.
						if (AppSettings.CostCheckMode.Equals(StringResolver.sen(-1292812448)))
						{
							netValue = Messages.CalculateCost(qty, price, disc1, disc2, disc3, disc4);
							basePrice = this.ledgerService.sey(itemCode, unit, this.currencyEdit.Text, Convert.ToDecimal(this.abaz.EditValue));
							warning = this.catalogService.ebb(netValue, basePrice, false);
							if (warning != null && warning != string.Empty)
							{
								MessageBox.Show(warning, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								if (netValue <= basePrice)
								{
									MessageBox.Show(Messages.vbc, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								}
							}
						}
						this.hasChanges = false;
					}
				}
				// CalculateNet gives the line subtotal from quantity, price and the four
				// discounts. sex then applies itemDiscount and its label to give netSubTotal, and
				// conversion is ConvertQuantity for one unit of this item.
				subTotal = Messages.CalculateNet(qty, price, disc1, disc2, disc3, disc4);
				netSubTotal = this.ledgerService.sex(subTotal, itemDiscount, discountLabel);
				conversion = this.ledgerService.ConvertQuantity(itemCode, unit, 1m);
				// Every column is filled from the values gathered above. The column that the merge
				// branch later reads as existingKind starts with a fixed value.
				newRow = this.entryTable.NewRow();
				newRow[StringResolver.sen(-1292813052)] = rowId;
				newRow[StringResolver.sen(-1292803230)] = rowNumber;
				newRow[StringResolver.sen(-1292764032)] = itemCode;
				newRow[StringResolver.sen(-1292782629)] = itemName;
				newRow[StringResolver.sen(-1292763996)] = unit;
				newRow[StringResolver.sen(-1292803198)] = qty;
				newRow[StringResolver.sen(-1292764141)] = price;
				newRow[StringResolver.sen(-1292764251)] = alternateUnit;
				newRow[StringResolver.sen(-1292004621)] = alternateCode;
				newRow[StringResolver.sen(-1292874886)] = disc1;
				newRow[StringResolver.sen(-1292875628)] = disc2;
				newRow[StringResolver.sen(-1292875691)] = disc3;
				newRow[StringResolver.sen(-1292875758)] = disc4;
				newRow[StringResolver.sen(-1292790349)] = subTotal;
				newRow[StringResolver.sen(-1292875567)] = itemDiscount;
				newRow[StringResolver.sen(-1292725084)] = netSubTotal;
				newRow[StringResolver.sen(-1292658103)] = description;
				newRow[StringResolver.sen(-1292658086)] = flag;
				newRow[StringResolver.sen(-1292819850)] = remark;
				newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793909);
				newRow[StringResolver.sen(-1292801657)] = entryType;
				newRow[StringResolver.sen(-1292202894)] = conversion;
				newRow[StringResolver.sen(-1292745024)] = discountLabel;
				// This column only records which of the two entry types the line belongs to.
				if (entryType.Equals(StringResolver.sen(-1292787851)))
				{
					newRow[StringResolver.sen(-1292004734)] = StringResolver.sen(-1292002743);
				}
				else
				{
					newRow[StringResolver.sen(-1292004734)] = StringResolver.sen(-1292002710);
				}
				newRow[StringResolver.sen(-1292658063)] = reference;
				newRow[StringResolver.sen(-1292658165)] = sequence;
				// A timestamp is written only when TrackUpdates is on; otherwise the column keeps
				// its DataTable default.
				if (AppSettings.TrackUpdates)
				{
					newRow[StringResolver.sen(-1292744732)] = DateTime.Now;
				}
				this.entryTable.Rows.Add(newRow);
				// The row is added before the recalculation so the totals include it; both paths
				// recalculate again after the branch.
				this.RecalculateAmount();
				AuditLogger.aoav(itemName, price.ToString(StringResolver.sen(-1292826732) + AppSettings.DecimalPlaces.ToString()));
				this.gridView.ClearSelection();
				// The selection uses rowNumber - 1 as the grid handle. Any failure in selecting is
				// ignored, so the save still completes.
				try
				{
					this.gridView.SelectRow(rowNumber - 1);
					this.gridView.FocusedRowHandle = rowNumber - 1;
				}
				catch (Exception)
				{
				}
			}
			else
			{
				// Merge branch: the quantity comes only from the editor, without the
				// SelectionState override used for new rows.
				if (entryType.Equals(StringResolver.sen(-1292787851)))
				{
					qty = Convert.ToDecimal(this.abda.EditValue);
				}
				else if (entryType.Equals(StringResolver.sen(-1292788691)))
				{
					qty = Convert.ToDecimal(this.abdu.EditValue);
				}
				// DataHelper.FindRow is treated as 1-based here: -1 means no match, and any other
				// result is shifted down by one to index entryTable.Rows.
				existingRow = this.entryTable.Rows[existingIndex - 1];
				// Only a row whose kind equals one constant is switched to another; other kinds
				// are left alone.
				existingKind = DataHelper.ToText(existingRow[StringResolver.sen(-1292789343)]);
				if (!existingKind.Equals(StringResolver.sen(-1292793913)) && existingKind.Equals(StringResolver.sen(-1292794809)))
				{
					existingRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
				}
				// The stock check uses the old and new quantity together, so a row holding 5 with
				// 3 more requested is checked for 8.
				if (entryType.Equals(StringResolver.sen(-1292788691)) && !this.ledgerService.CheckStock(itemCode, qty + DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292803198)]), unit, this.abcd.Text, remark, this.editMode, 1m))
				{
					return;
				}
				// Only the second type is priced again here. For the first type, price keeps the
				// value from uxx before rounding.
				if (entryType.Equals(StringResolver.sen(-1292788691)))
				{
					price = this.ledgerService.Calculate(itemCode, this.customerLookup.EditValue.ToString(), unit, qty, this.currencyEdit.Text, Convert.ToDecimal(this.abaz.EditValue));
				}
				price = Math.Round(price, AppSettings.DecimalPlaces);
				SelectionState.agkz(unit, ref price, ref qty);
				AuditLogger.aoav(itemName, price.ToString(StringResolver.sen(-1292826732) + AppSettings.DecimalPlaces.ToString()));
				// The new quantity is added to the stored one, while unit, price, reference and
				// sequence are overwritten.
				existingRow[StringResolver.sen(-1292803198)] = qty + DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292803198)]);
				existingRow[StringResolver.sen(-1292763996)] = unit;
				existingRow[StringResolver.sen(-1292764141)] = price;
				existingRow[StringResolver.sen(-1292658063)] = reference;
				existingRow[StringResolver.sen(-1292658165)] = sequence;
				// The discounts are read back from the row so the new subtotal uses the row's own
				// discounts. These are also the values copied into the form fields at the end.
				disc1 = DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292874886)]);
				disc2 = DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292875628)]);
				disc3 = DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292875691)]);
				disc4 = DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292875758)]);
				// The subtotal and net subtotal are recomputed for a merged row; the
				// item-discount columns stay as they were when the row was first added.
				subTotal = Messages.CalculateNet(DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292803198)]), price, disc1, disc2, disc3, disc4);
				existingRow[StringResolver.sen(-1292790349)] = subTotal;
				existingRow[StringResolver.sen(-1292725084)] = this.ledgerService.sex(subTotal, DataHelper.ToDecimal(existingRow[StringResolver.sen(-1292875567)]), DataHelper.ToText(existingRow[StringResolver.sen(-1292745024)]));
			}
			// Both found paths finish here. The editor quantity is reset to ajox only when ajow
			// matches, and both code inputs are always cleared.
			this.RecalculateAmount();
			this.RefreshGrid();
			if (AppSettings.ajow.Equals(StringResolver.sen(-1292707743)))
			{
				if (entryType.Equals(StringResolver.sen(-1292787851)))
				{
					this.abda.EditValue = AppSettings.ajox;
				}
				else if (entryType.Equals(StringResolver.sen(-1292788691)))
				{
					this.abdu.EditValue = AppSettings.ajox;
				}
			}
			this.nameEdit.EditValue = string.Empty;
			this.abdr.EditValue = string.Empty;
			// The last price goes to quantity, and disc1 to disc4 go to savedTotal, balance, fee
			// and discount. On the merge path these are the row's stored discounts.
			this.quantity = price;
			this.savedTotal = disc1;
			this.balance = disc2;
			this.fee = disc3;
			this.discount = disc4;
			return;
		}
		// Reached only when the lookup result was neither 0 nor 1.
		MessageBox.Show(StringResolver.sen(-1292012691), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	}
	private void OnOpenClick(object sender, EventArgs e)
	{
		this.OpenDocument();
	}
	/// <summary>
	/// Opens the document named by accountCode in one of three ways chosen by ReceiptFormat. The
	/// two matched formats use DocumentForm or ProjectForm, each followed by an audit record and
	/// aowp. Any other format shows DetailDialog with no audit record.
	/// </summary>
	private void OpenDocument()
	{
		string documentId = this.accountCode.Trim();
		string approver = string.Empty;
		// For the two form formats, when aowo returns a count above zero and ajpj is set, the user
		// is asked. Yes cancels; No must still pass accessGate.aop, which supplies the approver
		// written to the audit entry.
		if (AppSettings.ReceiptFormat == StringResolver.sen(-1292713263) || AppSettings.ReceiptFormat == StringResolver.sen(-1292713233))
		{
			if (this.catalogService.aowo(this.docNumberEdit.Text) > 0 && AppSettings.ajpj)
			{
				if (MessageBox.Show(StringResolver.sen(-1292194501) + this.docNumberEdit.Text + StringResolver.sen(-1292012778), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
				{
					return;
				}
				if (!this.accessGate.aop(StringResolver.sen(-1292013400), AccessChecker.AccessLevel.Open, true, out approver))
				{
					return;
				}
			}
		}
		if (AppSettings.ReceiptFormat == StringResolver.sen(-1292713263))
		{
			DocumentForm documentForm = new DocumentForm(documentId);
			documentForm.wla();
			documentForm.wlj();
			AuditLog.Write(AuditLog.AuditKind.Print, this.docNumberEdit.Text, StringResolver.sen(-1292013501), AuditLog.AuditSource.Local, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, approver);
			this.catalogService.aowp(documentId);
			return;
		}
		if (AppSettings.ReceiptFormat == StringResolver.sen(-1292713233))
		{
			ProjectForm projectForm = new ProjectForm();
			projectForm.anpb(documentId);
			AuditLog.Write(AuditLog.AuditKind.Print, this.docNumberEdit.Text, StringResolver.sen(-1292013457), AuditLog.AuditSource.Local, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, approver);
			this.catalogService.aowp(documentId);
			return;
		}
		DetailDialog detailDialog = new DetailDialog(documentId, StringResolver.sen(-1292761899));
		detailDialog.SetReportName(StringResolver.sen(-1292181331));
		detailDialog.ShowDialog();
	}
	private void OnReloadClick(object sender, EventArgs e)
	{
		this.abfc();
	}
	/// <summary>
	/// Does nothing unless MultiCurrency is on. Otherwise ebb fills the rate for the current
	/// currency and updates aawe and aawd in place, then the rate goes into abaz and prices are
	/// recalculated. Both outputs passed through unused are discarded.
	/// </summary>
	private void RecalculateAmount(object sender, EventArgs e)
	{
		if (!AppSettings.MultiCurrency) { return; };
		decimal rate = 0m;
		string unused = string.Empty;
		this.catalogService.ebb(this.currencyEdit.Text, ref rate, ref this.aawe, ref unused, ref this.aawd, ref unused);
		this.abaz.EditValue = rate;
		this.RecalculatePrices();
	}
	private void OnPriceChanged(object sender, EventArgs e)
	{
		this.abfc();
	}
	private void OnTotalsChanged(object sender, EventArgs e)
	{
		this.abfc();
	}
	/// <summary>
	/// Loads the selected customer's details. ebb also writes aawt, aaws, aavn, aavu and aazg
	/// directly, and SaveEntry later reads aawt, aaws and aazg to pick a line discount.
	/// </summary>
	private void LoadFieldsFromSelection(object sender, EventArgs e)
	{
		string discountType;
		string currency;
		string channel;
		int dueDays;
		DateTime postingDate;
		string address = string.Empty;
		string customerName = string.Empty;
		currency = string.Empty;
		discountType = string.Empty;
		channel = string.Empty;
		int termDays = 0;
		string remarks;
		decimal creditLimit = 0m;
		remarks = string.Empty;
		this.catalogService.ebb(Convert.ToString(this.customerLookup.EditValue), out customerName, out address, out currency, out discountType, out channel, out termDays, out creditLimit, out this.aawt, out this.aaws, out remarks, out this.aavn, out this.aavu, out this.aazg);
		this.currencyEdit.EditValue = currency;
		this.discountTypeEdit.EditValue = discountType;
		// abhx runs only when the editor's value reads back equal to discountType; a null value
		// skips it.
		if (this.discountTypeEdit.EditValue != null && this.discountTypeEdit.EditValue.ToString().Equals(discountType))
		{
			this.abhx(null, null);
		}
		if (AppSettings.UseDefaultItem.Equals(true))
		{
			this.abch.EditValue = channel;
		}
		// A due-day count of zero falls back to ajlg. With dueDays 0 and ajlg 14, aayj is the
		// posting date plus 14 days.
		dueDays = this.catalogService.aowu(Convert.ToString(this.customerLookup.EditValue));
		if (dueDays.Equals(0))
		{
			postingDate = this.postingDateEdit.DateTime;
			this.aayj = postingDate.AddDays((double)AppSettings.ajlg);
		}
		else
		{
			postingDate = this.postingDateEdit.DateTime;
			this.aayj = postingDate.AddDays((double)dueDays);
		}
		this.abey(Convert.ToString(this.customerLookup.EditValue).Trim());
		this.abfc();
	}
	/// <summary>
	/// A zero or negative abaz value, including a cleared field, is replaced with 1 before prices
	/// are recalculated.
	/// </summary>
	private void OnQuantityLeave(object sender, EventArgs e)
	{
		if (Convert.ToDecimal(this.abaz.EditValue) <= 0m)
		{
			this.abaz.EditValue = 1m;
		}
		this.RecalculatePrices();
		this.abfc();
	}
	private void OnOpenDocumentClick(object sender, EventArgs e)
	{
		this.abfc();
	}
	private void OnDateChanged(object sender, EventArgs e)
	{
		this.abfc();
	}
	private void OnNoteChanged(object sender, EventArgs e)
	{
		this.abfc();
	}
	private void OnClearClick(object sender, EventArgs e)
	{
		this.LoadLookupRows(null);
		this.abfc();
	}
	/// <summary>
	/// Return also sends a key sequence through SendKeys and still goes to DispatchShortcut. Only
	/// F11 leaves proceed false, and e.Handled then receives that false value.
	/// </summary>
	private void OnEnterKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			SendKeys.Send(StringResolver.sen(-1292820178));
		}
		bool proceed = true;
		this.DispatchShortcut(e.KeyCode, e.Control, ref proceed);
		if (!proceed)
		{
			e.Handled = proceed;
		}
	}
	/// <summary>
	/// F3 opens the partner picker only while abar is enabled.
	/// </summary>
	private void OnF3KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.F3 && this.abar.Enabled)
		{
			this.OnPartnerSelect(null, null);
		}
	}
	/// <summary>
	/// F3 opens the lookup picker only while abci is enabled.
	/// </summary>
	private void OnLookupKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.F3 && this.abci.Enabled)
		{
			this.OnLookupPick(null, null);
		}
	}
	/// <summary>
	/// Maps keys to handlers, each guarded by the Enabled state of a control, and returns right
	/// after the handler runs. F11 always focuses abbx and is the only key that sets proceed to
	/// false. Ctrl+End closes, while End alone focuses abbx and deletes if abcx is enabled.
	/// PageDown moves focus to the grid, or from the grid to abch, and PageUp focuses
	/// docNumberEdit.
	/// </summary>
	private void DispatchShortcut(Keys key, bool control, ref bool proceed)
	{
		proceed = true;
		switch (key)
		{
		case Keys.F9:
			if (this.abat.Enabled)
			{
				this.OnSaveClick(null, null);
				return;
			}
			break;
		case Keys.F11:
			proceed = false;
			this.abbx.Focus();
			if (this.aazs.Enabled)
			{
				this.abet(null, null);
				return;
			}
			return;
		case Keys.F12:
			if (this.aazq.Enabled)
			{
				this.OnAddClick(null, null);
				return;
			}
			break;
		case Keys.P:
			if (control && this.abas.Enabled)
			{
				this.OnOpenClick(null, null);
				return;
			}
			break;
		case Keys.End:
			if (control)
			{
				this.OnCloseClick(null, null);
				return;
			}
			this.abbx.Focus();
			if (this.abcx.Enabled)
			{
				this.OnDeleteClick(null, null);
				return;
			}
			break;
		case Keys.Next:
			if (!this.entryGrid.Focused)
			{
				this.entryGrid.Focus();
				return;
			}
			this.abch.Focus();
			return;
		case Keys.Prior:
			this.docNumberEdit.Focus();
			return;
		case Keys.F8:
			if (this.nameEdit.Enabled)
			{
				this.nameEdit.Focus();
				return;
			}
			break;
		case Keys.F2:
			if (this.abdg.Enabled)
			{
				this.CalculateTotal(null, null);
				return;
			}
			break;
		case Keys.F4:
			if (this.deleteButton.Enabled)
			{
				this.OnEditClick(null, null);
				return;
			}
			break;
		case Keys.F7:
			if (this.abdh.Enabled)
			{
				this.OnCheckCostsClick(null, null);
				return;
			}
			break;
		}
		proceed = true;
	}
	/// <summary>
	/// Delete calls OnDeleteClick directly and skips the shortcut dispatch; other keys take the
	/// same path as in OnEnterKeyDown.
	/// </summary>
	private void OnDeleteKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Delete)
		{
			this.OnDeleteClick(null, null);
			return;
		}
		bool proceed = true;
		this.DispatchShortcut(e.KeyCode, e.Control, ref proceed);
		if (!proceed)
		{
			e.Handled = proceed;
		}
	}
	/// <summary>
	/// This handler and the similar ones below only put a Messages text into the status through
	/// DataHelper.SetStatus.
	/// </summary>
	private void OnReportUzlClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzl);
	}
	private void OnReportUzmClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzm);
	}
	/// <summary>
	/// The status is always set, but the search box abel is shown, focused and selected only when
	/// ItemLookupMode matches.
	/// </summary>
	private void OnSearchOpen(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzn);
		if (AppSettings.ItemLookupMode.Equals(StringResolver.sen(-1292613515)))
		{
			this.abel.Visible = true;
			this.abel.Focus();
			this.abel.SelectAll();
		}
	}
	private void OnReportVaoClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vao);
	}
	private void OnReportUzpClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzp);
	}
	private void OnReportUzqClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzq);
	}
	/// <summary>
	/// Form key previewing stays off until OnKeyPreviewEnable, OnKeyPreviewReenable or
	/// OnFormActivated sets it again.
	/// </summary>
	private void OnReportUzrClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzr);
		base.KeyPreview = false;
	}
	private void OnKeyPreviewEnable(object sender, EventArgs e)
	{
		base.KeyPreview = true;
	}
	private void OnReportUzsClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzs);
	}
	private void OnReportUztClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzt);
	}
	private void OnReportUzuClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzu);
	}
	private void OnReportUzyClick(object sender, EventArgs e)
	{
		base.KeyPreview = false;
		DataHelper.SetStatus(Messages.uzy);
	}
	private void OnReportVafClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vaf);
	}
	private void OnReportVagClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vag);
	}
	private void OnReportVahClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vah);
	}
	/// <summary>
	/// Besides setting the status, opens the settings dialog through EditSettings.
	/// </summary>
	private void OnReportVaiClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vai);
		this.EditSettings(sender, e);
	}
	private void OnReportVakClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vak);
	}
	private void OnReportVanClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.van);
	}
	private void OnReportVajClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vaj);
	}
	private void OnReportVapClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vap);
	}
	private void OnReportVapSecondClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vap);
	}
	private void OnReportVapThirdClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vap);
	}
	private void OnReportVapFourthClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vap);
	}
	private void OnReportVapFifthClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vap);
	}
	/// <summary>
	/// These handlers only empty the status text.
	/// </summary>
	private void OnClearCommandOne(object sender, EventArgs e)
	{
		DataHelper.SetStatus(string.Empty);
	}
	private void OnClearCommandTwo(object sender, EventArgs e)
	{
		DataHelper.SetStatus(string.Empty);
	}
	private void OnClearCommandThree(object sender, EventArgs e)
	{
		DataHelper.SetStatus(string.Empty);
	}
	private void OnClearCommandFour(object sender, EventArgs e)
	{
		DataHelper.SetStatus(string.Empty);
	}
	private void OnClearCommandFive(object sender, EventArgs e)
	{
		DataHelper.SetStatus(string.Empty);
	}
	private void OnReportVafSecondClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vaf);
	}
	private void OnReportUzsSecondClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzs);
	}
	private void OnReportUzrSecondClick(object sender, EventArgs e)
	{
		base.KeyPreview = false;
		DataHelper.SetStatus(Messages.uzr);
	}
	private void OnKeyPreviewReenable(object sender, EventArgs e)
	{
		base.KeyPreview = true;
	}
	private void OnReportUzoClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.uzo);
	}
	private void OnReportVavClick(object sender, EventArgs e)
	{
		DataHelper.SetStatus(Messages.vav);
	}
	/// <summary>
	/// Each value editor opens ValueEditorDialog on one field. Only a result of 1 stores the new
	/// value and calls abfc; any other result leaves the field as it was.
	/// </summary>
	private void EditFirstValue(object sender, EventArgs e)
	{
		ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292030413), this.aavz);
		if (dialog.ShowEditor() == 1)
		{
			this.aavz = dialog.GetValue();
			this.abfc();
		}
	}
	private void EditSecondValue(object sender, EventArgs e)
	{
		ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292003027), this.aawa);
		if (dialog.ShowEditor() == 1)
		{
			this.aawa = dialog.GetValue();
			this.abfc();
		}
	}
	private void EditThirdValue(object sender, EventArgs e)
	{
		ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292007726), this.aawb);
		if (dialog.ShowEditor() == 1)
		{
			this.aawb = dialog.GetValue();
			this.abfc();
		}
	}
	private void EditFourthValue(object sender, EventArgs e)
	{
		ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292007688), this.aawc);
		if (dialog.ShowEditor() == 1)
		{
			this.aawc = dialog.GetValue();
			this.abfc();
		}
	}
	private void EditFifthValue(object sender, EventArgs e)
	{
		// aawd and aawe, edited here and below, are also overwritten by the currency refresh in
		// RecalculateAmount.
		ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292030024), this.aawd);
		if (dialog.ShowEditor() == 1)
		{
			this.aawd = dialog.GetValue();
			this.abfc();
		}
	}
	private void EditSixthValue(object sender, EventArgs e)
	{
		ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292030097), this.aawe);
		if (dialog.ShowEditor() == 1)
		{
			this.aawe = dialog.GetValue();
			this.abfc();
		}
	}
	/// <summary>
	/// The amounts are recalculated first, so the abac total sent to AuditLogger, formatted with
	/// DecimalPlaces, includes the edit.
	/// </summary>
	private void OnRowEdited(object sender, RowObjectEventArgs e)
	{
		this.RecalculateAmount();
		decimal total = Convert.ToDecimal(this.abac.EditValue);
		AuditLogger.aoav(StringResolver.sen(-1292022984), total.ToString(StringResolver.sen(-1292826732) + AppSettings.DecimalPlaces.ToString()));
	}
	/// <summary>
	/// NoAction means the grid raises no error display for an invalid row.
	/// </summary>
	private void OnInvalidRowHandled(object sender, InvalidRowExceptionEventArgs e)
	{
		e.ExceptionMode = ExceptionMode.NoAction;
	}
	private void OnKeyNoop(object sender, KeyEventArgs e)
	{
	}
	/// <summary>
	/// Activation turns key previewing back on. When needsRefresh is set, it recalculates once and
	/// clears the flag.
	/// </summary>
	private void OnFormActivated(object sender, EventArgs e)
	{
		base.KeyPreview = true;
		if (this.needsRefresh)
		{
			this.RecalculateAmount();
			this.needsRefresh = false;
		}
	}
	/// <summary>
	/// Only a picker result of 1 rebinds abch and assigns the picked value.
	/// </summary>
	private void OnLookupPick(object sender, EventArgs e)
	{
		RecordBrowserForm2 browser = new RecordBrowserForm2();
		if (browser.ShowPicker() == 1)
		{
			this.catalogService.Bind(this.abch, StringResolver.sen(-1292726721));
			this.abch.EditValue = browser.GetSelectedValue();
			this.abfc();
		}
	}
	/// <summary>
	/// aawu keeps the abch value, which EditSettings later passes to ItemDialog.
	/// </summary>
	private void OnCodeChanged(object sender, EventArgs e)
	{
		this.aawu = Convert.ToString(this.abch.EditValue);
		this.RecalculatePrices();
		this.abfc();
	}
	private void OnSearchOpenClick(object sender, EventArgs e)
	{
		this.OnSearchOpen(sender, e);
	}
	/// <summary>
	/// On Return the trimmed code goes to uxx. A result of -1 shows a message and leaves the box
	/// open with its text selected. Any other result hides the box and puts the upper-cased code
	/// into customerLookup.
	/// </summary>
	private void OnSearchKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			string code = this.abel.Text.Trim();
			if (this.detailPresenter.uxx(code, StringResolver.sen(-1292802192)) == -1)
			{
				MessageBox.Show(string.Format(StringResolver.sen(-1292030913), code), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.abel.SelectAll();
				return;
			}
			this.abel.EditValue = string.Empty;
			this.abel.Visible = false;
			this.customerLookup.EditValue = code.ToUpper();
		}
	}
	private void OnSearchLostFocus(object sender, EventArgs e)
	{
		this.abel.Visible = false;
	}
	private void OnTabChanged(object sender, TabPageChangedEventArgs e)
	{
		this.abfb();
	}
	/// <summary>
	/// Only a result of 1 reads every field back from ItemDialog, copies aawu into abch, then
	/// recalculates prices and calls abfc; any other result changes nothing.
	/// </summary>
	private void EditSettings(object sender, EventArgs e)
	{
		ItemDialog dialog = new ItemDialog();
		dialog.afmu(this.aawg);
		dialog.afmq(this.aawu);
		dialog.afmr(this.aawv);
		dialog.afms(this.aaww);
		dialog.afmt(this.aawx);
		dialog.afmq(this.discount1Amount);
		dialog.afmr(this.discount2Amount);
		dialog.afms(this.discount3Amount);
		dialog.afmt(this.discount4Amount);
		if (dialog.ShowEditor() == 1)
		{
			this.aawg = dialog.afmu();
			this.aawu = dialog.aqeo();
			this.aawv = dialog.afmr();
			this.aaww = dialog.afms();
			this.aawx = dialog.afmt();
			this.discount1Amount = dialog.aqep();
			this.discount2Amount = dialog.aqes();
			this.discount3Amount = dialog.aqeu();
			this.discount4Amount = dialog.aqev();
			this.abch.EditValue = this.aawu;
			this.RecalculatePrices();
			this.abfc();
		}
	}
	/// <summary>
	/// abac is stretched to the right edge of abbn less 5, so with abbn 800 wide and abac at left
	/// 600 it becomes 195. abdi then takes the same width, and any failure during layout is
	/// ignored.
	/// </summary>
	private void OnResize(object sender, EventArgs e)
	{
		try
		{
			this.abac.Width = this.abbn.Width - this.abac.Left - 5;
			this.abdi.Width = this.abac.Width;
		}
		catch (Exception)
		{
		}
	}
}
