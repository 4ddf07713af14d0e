/*
 * Recalculates the document's grid lines and deletes the document or single lines from the editor
 * form. RecalculatePrices reprices each row, and ApplyMethodToRows fills each row's rate,
 * converted amount and currency from a source picked by afby. DeleteEntry runs checks in a fixed
 * order: permission, costing reversal, posting state, usage, then the user's answer. For a stored
 * entry it gathers journal, payment, stock, line-posting, fund and table deletes into one
 * BatchWriter that ReverseLinePostings also adds to, so nothing is written until Commit. The grid
 * and toolbar handlers call into these methods and UpdateTotals.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class DocumentEditorForm : XtraForm
{
	/// <summary>
	/// Does nothing until isLoaded is set. Each row's price is rebuilt from its item code and unit,
	/// the afde text and the amountEdit2 value. The row's amount is then derived from that price,
	/// and its status column is overwritten.
	/// </summary>
	private void RecalculatePrices()
	{
		// The cast accepts null, which is handled below, but throws InvalidCastException if the
		// grid is bound to anything other than a DataTable.
		DataTable table = (DataTable)this.dataGrid.DataSource;
		string itemCode = string.Empty;
		string unit = string.Empty;
		decimal price = 0m;
		if (!this.isLoaded)
		{
			return;
		}
		// This runs before the null-table check, so the rate field's enabled state follows afde
		// even when the grid has no data.
		this.UpdateRateEditState();
		if (table == null)
		{
			return;
		}
		foreach (DataRow row in table.Rows)
		{
			itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
			unit = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
			// Convert.ToDecimal turns a null EditValue into 0, but it throws on a value it cannot
			// convert.
			price = this.afag.sey(itemCode, unit, this.afde.Text, Convert.ToDecimal(this.amountEdit2.EditValue));
			// Math.Round uses banker's rounding here, so with 2 decimal places 2.345 becomes 2.34
			// and 2.355 becomes 2.36.
			price = Math.Round(price, AppSettings.DecimalPlaces);
			row[StringResolver.sen(-1292764141)] = price;
			// Line amount is the discounted price times quantity, where the discount column is a
			// percentage: price 200, discount 10 and quantity 3 give (200 - 10/100 * 200) * 3 =
			// 540, rounded to AppSettings.DecimalPlaces places.
			row[StringResolver.sen(-1292790349)] = Math.Round((price - DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]) / 100m * price) * DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), AppSettings.DecimalPlaces);
			// ApplyMethodToRows reads this same status column, and there it only replaces a value
			// other than the one it compares against.
			row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
		}
		// Totals are recomputed once, after every row has been repriced.
		this.UpdateTotals();
	}

	/// <summary>
	/// Unlike RecalculatePrices, this has no isLoaded guard. When methodComboEdit matches the value
	/// compared, each row gets a rate and currency from one of four sources, and its amount column
	/// is converted through afag.sex. Any other method text zeroes the rate and converted columns
	/// and blanks the currency.
	/// </summary>
	private void ApplyMethodToRows()
	{
		DataTable table = (DataTable)this.dataGrid.DataSource;
		string itemCode = string.Empty;
		decimal rate = 0m;
		string currency = string.Empty;
		if (table == null)
		{
			return;
		}
		foreach (DataRow row in table.Rows)
		{
			// BeginEdit holds back the row's change events and constraint checks until EndEdit, so
			// the three column writes below are seen as one change.
			row.BeginEdit();
			itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
			currency = DataHelper.ToText(row[StringResolver.sen(-1292745024)]);
			if (this.methodComboEdit.Text.Equals(StringResolver.sen(-1292612818)))
			{
				// This is the line amount column that RecalculatePrices computes, so stale prices
				// give stale conversions.
				decimal amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
				decimal converted = 0m;
				if (this.afby.Equals(StringResolver.sen(-1292812448)))
				{
					// This overload of sew takes an item code and returns the rate, and it also
					// sets currency through its out parameter.
					rate = this.afag.sew(itemCode, out currency);
					converted = this.afag.sex(amount, rate, currency);
				}
				else
				{
					if (this.afby.Equals(StringResolver.sen(-1292827428)))
					{
						// Every row gets the same rate and currency here, taken from the
						// carriedAmount and afco fields rather than from the row.
						rate = this.carriedAmount;
						currency = this.afco;
						converted = this.afag.sex(amount, rate, currency);
					}
					else
					{
						if (this.afby.Equals(StringResolver.sen(-1292827420)))
						{
							string referenceCurrency;
							// The rate comes from the document named in referenceEdit, and that
							// document's currency replaces the row's currency.
							rate = this.afag.GetDocumentRate(this.referenceEdit.Text, out referenceCurrency);
							currency = referenceCurrency;
							converted = this.afag.sex(amount, rate, currency);
						}
						else
						{
							// Any afby value not matched above falls through to the application's
							// default rate and code.
							rate = AppSettings.DefaultTaxRate;
							currency = AppSettings.DefaultTaxCode;
							converted = this.afag.sex(amount, rate, currency);
						}
					}
				}
				row[StringResolver.sen(-1292875567)] = rate;
				row[StringResolver.sen(-1292725084)] = converted;
				row[StringResolver.sen(-1292745024)] = currency;
			}
			else
			{
				if (this.methodComboEdit.Text.Equals(StringResolver.sen(-1292730028)))
				{
					row[StringResolver.sen(-1292875567)] = 0;
					row[StringResolver.sen(-1292725084)] = 0;
					row[StringResolver.sen(-1292745024)] = string.Empty;
				}
				else
				{
					row[StringResolver.sen(-1292875567)] = 0;
					row[StringResolver.sen(-1292725084)] = 0;
					row[StringResolver.sen(-1292745024)] = string.Empty;
				}
			}
			// The status column is reset to the marker unless it already holds the other value
			// compared here, which is left as it is.
			if (!DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
			{
				row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
			}
			row.EndEdit();
		}
		this.UpdateTotals();
	}

	/// <summary>
	/// The rate field is disabled only when afde equals AppSettings.BaseCurrency, and enabled for any other
	/// value.
	/// </summary>
	private void UpdateRateEditState()
	{
		if (this.afde.Text.Equals(AppSettings.BaseCurrency))
		{
			this.amountEdit2.Enabled = false;
			return;
		}
		this.amountEdit2.Enabled = true;
	}

	/// <summary>
	/// When confirm is false, no Yes/No prompt is shown and the posting-state message is skipped,
	/// but every check still runs. A New entry writes nothing to the store, while Edit and Browse
	/// entries are removed through one committed batch. permissionReason, set by the access check,
	/// is later written to the audit log.
	/// </summary>
	private void DeleteEntry(bool confirm)
	{
		// Permission is checked only in Edit or Browse mode, and only for the four listed account
		// types. Other types reach the delete with no check at all.
		if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.Browse)
		{
			if (this.afay.Equals(AccountTypes.accn) || this.afay.Equals(AccountTypes.acco))
			{
				if (!this.accessControl.aop(StringResolver.sen(-1292202544), AccessChecker.AccessLevel.Delete, true, out this.permissionReason))
				{
					return;
				}
			}
			else if (this.afay.Equals(AccountTypes.acct) || this.afay.Equals(AccountTypes.accu))
			{
				if (!this.accessControl.aop(StringResolver.sen(-1292202524), AccessChecker.AccessLevel.Delete, true, out this.permissionReason))
				{
					return;
				}
			}
		}
		BatchWriter batch;
		string message = string.Empty;
		// documentNumber keys every delete and reversal. The trimmed codeEdit text is used only in
		// messages and when writing codes back.
		string documentNumber = this.currentCode;
		string code = this.codeEdit.Text.Trim();
		// In FIFO mode, and in Average mode unless CostingOption matches the value compared, a nonzero
		// result from these checks stops the delete before anything is written.
		if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
		{
			if (this.afag.CheckStockReversal(string.Empty, documentNumber, this.afay, string.Empty) != 0)
			{
				return;
			}
		}
		else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average && !AppSettings.CostingOption.Equals(StringResolver.sen(-1292824272)) &&
			this.afag.CheckCostReversal(string.Empty, documentNumber, this.afay, this.currencyComboEdit.EditValue.ToString(), string.Empty) != 0)
		{
			return;
		}
		// Documents whose code differs from the value compared here are refused when GetPostingState returns
		// 2, and the user is told only when confirm is true.
		if (this.currentCode.Trim().ToUpper() != StringResolver.sen(-1292803582) && this.afag.GetPostingState(documentNumber, this.afay) == 2)
		{
			if (confirm)
			{
				message = string.Format(StringResolver.sen(-1292189994), code);
				MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			return;
		}
		// SetProgress takes a progress value that rises from 0 through 30, 50 and 80 to 100 as the delete
		// moves forward.
		DataHelper.SetProgress(0);
		// A result of 2 from CheckUsage stops the delete. This return, and a No answer below,
		// leave the progress value at 0.
		if (this.validator.CheckUsage(documentNumber, confirm) == 2)
		{
			return;
		}
		if (confirm)
		{
			if (this.editMode == DataHelper.EditMode.New)
			{
				message = string.Format(StringResolver.sen(-1292190026), code);
			}
			else if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.Browse)
			{
				message = string.Format(StringResolver.sen(-1292665953), code);
			}
			if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}
		}
		// A New entry has no stored rows, so no batch is built. Only the code counters are written
		// back and the form returns to Idle.
		if (this.editMode == DataHelper.EditMode.New)
		{
			DataHelper.SetProgress(50);
			// afaf is written only when the code differs from the compared value, while
			// codeSequence always receives generatedCode.
			if (this.codeEdit.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
			{
				this.afaf.WriteValue(code);
			}
			this.codeSequence.WriteValue(this.generatedCode);
			this.editMode = DataHelper.EditMode.Idle;
			this.ApplyEditMode();
			DataHelper.SetProgress(100);
			return;
		}
		if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.Browse)
		{
			DataHelper.SetProgress(30);
			string error = string.Empty;
			// Each helper below receives the same batch by ref and adds statements to it. Nothing
			// is written to the store before batch.Commit.
			batch = new BatchWriter();
			// Reversals are queued in this order: journal, payment, stock, then per-line postings
			// from ReverseLinePostings.
			this.entryWriter.DeleteJournal(documentNumber, ref batch);
			this.afag.DeletePayment(documentNumber, this.afay, ref batch);
			this.afag.ReverseStock(documentNumber, this.afay, ref batch);
			this.ReverseLinePostings(documentNumber, ref batch);
			decimal balance = 0m;
			// The query uses the document number and the afel text. A Fill result of 0 is treated
			// as success.
			this.afac.SetQuery(StringResolver.sen(-1292190114));
			this.afac.AddParameter(StringResolver.sen(-1292803658), documentNumber);
			this.afac.AddParameter(StringResolver.sen(-1292189754), this.afel.Text);
			DataTable balances = null;
			if (this.afac.Fill(StringResolver.sen(-1292815181), ref balances, true) == 0 && balances != null)
			{
				foreach (DataRow balanceRow in balances.Rows)
				{
					// balance ends up holding the value from the last returned row. For example, a
					// balance of 250 is passed to UpdateFund as -250.
					balance = DataHelper.ToDecimal(balanceRow[StringResolver.sen(-1292153344)]);
				}
				if (balance != 0m)
				{
					this.afag.UpdateFund(this.afel.Text, balance * decimal.MinusOne, ref batch);
				}
			}
			DataHelper.SetProgress(50);
			// Only FIFO costing queues this posting reversal. Average costing has already added
			// its per-line batch removals through ReverseLinePostings.
			if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
			{
				this.afag.ReversePosting(string.Empty, documentNumber, this.afay, PriceCalculator.PostingFlag.Reverse, ref batch);
			}
			// Rows in afaw are deleted before rows in afav, and each delete is closed with EndStatement
			// before the next one is added.
			batch.Begin(BatchWriter.BatchOperation.Delete, this.afaw);
			batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), documentNumber, string.Empty);
			batch.EndStatement();
			DataHelper.SetProgress(80);
			batch.Begin(BatchWriter.BatchOperation.Delete, this.afav);
			batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), documentNumber, string.Empty);
			batch.EndStatement();
			// A nonzero result means the commit failed. The error text is then shown, and the form
			// keeps its fields and mode.
			int result = batch.Commit(out error);
			batch = null;
			if (result != 0)
			{
				message = string.Format(StringResolver.sen(-1292325627), code);
				DialogLauncher.ShowMessageDialog(message, error);
			}
			else
			{
				// Auditing happens only after a successful commit, and only while auditSuppressed
				// is false.
				if (!this.auditSuppressed)
				{
					AuditLog.Write(AuditLog.AuditAction.Delete, this.afay, StringResolver.sen(-1292189740), string.Empty, documentNumber, AuditLog.AuditSource.Document, AccessChecker.aol,
						AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion,
						this.permissionReason);
				}
				// On success the fields are cleared, the codes are written back as in the New
				// path, the form goes Idle and other open forms are refreshed.
				this.ClearFields();
				if (this.codeEdit.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
				{
					this.afaf.WriteValue(code);
				}
				this.codeSequence.WriteValue(this.generatedCode);
				this.editMode = DataHelper.EditMode.Idle;
				this.ApplyEditMode();
				DataHelper.SetProgress(100);
				this.RefreshOpenForms();
				return;
			}
		}
	}

	/// <summary>
	/// Loads the document's lines into a table named by afaw. A Fill result above 0, or no table,
	/// means nothing is added to the batch. For each line, the ledger or detail update is chosen by
	/// afay and receives 0m as its last amount. The stock reversal is then chosen by the costing
	/// method.
	/// </summary>
	private void ReverseLinePostings(string documentNumber, ref BatchWriter batch)
	{
		this.afac.SetQuery(StringResolver.sen(-1292189717));
		this.afac.AddParameter(StringResolver.sen(-1292803658), documentNumber);
		DataTable lines = null;
		if (this.afac.Fill(this.afaw, ref lines, true) > 0)
		{
			return;
		}
		if (lines == null)
		{
			return;
		}
		foreach (DataRow line in lines.Rows)
		{
			if (this.afay.Equals(AccountTypes.accn) || this.afay.Equals(AccountTypes.acco))
			{
				// The quantity column passed here is the same one PostStock negates and
				// RemoveBatch receives below.
				this.afag.UpdateLedger(DataHelper.ToText(line[StringResolver.sen(-1292190550)]), DataHelper.ToText(line[StringResolver.sen(-1292460482)]),
					DataHelper.ToText(line[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292190532)]),
					DataHelper.ToDecimal(line[StringResolver.sen(-1292813691)]), 0m, ref batch);
			}
			else
			{
				if (this.afay.Equals(AccountTypes.acct) || this.afay.Equals(AccountTypes.accu))
				{
					this.afag.UpdateDetail(DataHelper.ToText(line[StringResolver.sen(-1292190550)]), DataHelper.ToText(line[StringResolver.sen(-1292460482)]),
						DataHelper.ToText(line[StringResolver.sen(-1292764193)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292190532)]),
						DataHelper.ToDecimal(line[StringResolver.sen(-1292813691)]), 0m, ref batch);
				}
			}
			if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo)
			{
				// The quantity is negated to reverse the movement, so a line of 5 is posted as -5.
				this.afag.PostStock(DataHelper.ToText(line[StringResolver.sen(-1292764193)]), this.categoryCode, DataHelper.ToText(line[StringResolver.sen(-1292764272)]),
					-1m * DataHelper.ToDecimal(line[StringResolver.sen(-1292813691)]), DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]),
					DataHelper.ToText(line[StringResolver.sen(-1292819850)]), false, ref batch);
			}
			else
			{
				if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average)
				{
					// This is another sew overload, with two decimals and a text. If the amount
					// column is 100 and sew returns 15, netAmount is 85.
					decimal netAmount = DataHelper.ToDecimal(line[StringResolver.sen(-1292764389)]) -
						this.afag.sew(DataHelper.ToDecimal(line[StringResolver.sen(-1292764389)]),
							DataHelper.ToDecimal(line[StringResolver.sen(-1292745129)]),
							DataHelper.ToText(line[StringResolver.sen(-1292657885)]));
					decimal cost = DataHelper.ToDecimal(line[StringResolver.sen(-1292745063)]);
					string lineId = DataHelper.ToText(line[StringResolver.sen(-1292791929)]);
					string warehouse = DataHelper.ToText(line[StringResolver.sen(-1292490902)]);
					string unit = DataHelper.ToText(line[StringResolver.sen(-1292764272)]);
					string itemCode = DataHelper.ToText(line[StringResolver.sen(-1292764193)]);
					decimal quantity = DataHelper.ToDecimal(line[StringResolver.sen(-1292813691)]);
					this.afag.RemoveBatch(lineId, documentNumber, warehouse, itemCode, quantity, unit, netAmount, cost, ref batch);
				}
			}
		}
		lines = null;
	}

	/// <summary>
	/// Runs SaveEntry with confirmation inside the wait indicator. The message SaveEntry returns is
	/// not used.
	/// </summary>
	private void HandleSaveClick(object sender, EventArgs e)
	{
		DataHelper.BeginWait();
		string message = string.Empty;
		this.SaveEntry(true, out message);
		DataHelper.EndWait();
	}

	/// <summary>
	/// Only the four listed account types need Add permission. A form already in Edit or New mode
	/// is refused with a message naming the current code.
	/// </summary>
	private void HandleNewClick(object sender, EventArgs e)
	{
		if (this.afay.Equals(AccountTypes.accn) || this.afay.Equals(AccountTypes.acco))
		{
			if (!this.accessControl.aop(StringResolver.sen(-1292202544), AccessChecker.AccessLevel.Add, true, out this.permissionReason))
			{
				return;
			}
		}
		else
		{
			if ((this.afay.Equals(AccountTypes.acct) || this.afay.Equals(AccountTypes.accu)) && !this.accessControl.aop(StringResolver.sen(-1292202524), AccessChecker.AccessLevel.Add, true, out this.permissionReason))
			{
				return;
			}
		}
		if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.New)
		{
			MessageBox.Show(string.Format(StringResolver.sen(-1292800457), this.codeEdit.EditValue), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Question);
			return;
		}
		this.editMode = DataHelper.EditMode.New;
		this.InitializeNewEntry();
		this.ApplyEditMode();
		this.FocusCodeEdit();
	}

	/// <summary>
	/// Deletes with prompts enabled, inside the wait indicator.
	/// </summary>
	private void HandleDeleteClick(object sender, EventArgs e)
	{
		DataHelper.BeginWait();
		this.DeleteEntry(true);
		DataHelper.EndWait();
	}

	private void HandleCloseClick(object sender, EventArgs e)
	{
		base.Close();
	}

	/// <summary>
	/// If nothing is selected, or a cell is null, the exception is swallowed and itemCode stays
	/// empty, so the method returns without doing anything.
	/// </summary>
	private void HandleRemoveRowClick(object sender, EventArgs e)
	{
		int rowHandle = -1;
		string itemCode = string.Empty;
		string lineId = string.Empty;
		string documentNumber = this.currentCode;
		try
		{
			rowHandle = this.gridView.GetSelectedRows()[0];
			itemCode = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
			lineId = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
		}
		catch (Exception)
		{
		}
		if (itemCode.Equals(string.Empty))
		{
			return;
		}
		// Under FIFO, only this line's stock is checked, by passing its lineId.
		if ((AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) && this.afag.CheckStockReversal(lineId, documentNumber, this.afay, string.Empty) != 0)
		{
			return;
		}
		if (this.currentCode.Trim().ToUpper() != StringResolver.sen(-1292803582) && this.afag.GetDetailState(documentNumber, itemCode, lineId, this.afay) == 2)
		{
			MessageBox.Show(string.Format(StringResolver.sen(-1292190641), itemCode), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		if (MessageBox.Show(string.Format(StringResolver.sen(-1292794777), itemCode), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			// After the delete, the same handle points at the row that moved up, so that row
			// becomes selected.
			this.gridView.DeleteRow(rowHandle);
			this.gridView.SelectRow(rowHandle);
			// The line's entries in afal are removed, and the remaining rows are renumbered before
			// totals are recomputed.
			Messages.RemoveRows(this.afal, lineId);
			DataHelper.RenumberRows((DataTable)this.dataGrid.DataSource);
			this.UpdateTotals();
		}
	}

	/// <summary>
	/// Any failed read, such as a missing selection or a cell that isn't a boxed decimal, stops the
	/// reads at that point. Fields read earlier keep their values and the rest keep their defaults.
	/// </summary>
	private void HandleDetailClick(object sender, EventArgs e)
	{
		int rowHandle = -1;
		string itemCode = string.Empty;
		string lineId = string.Empty;
		string lineType = string.Empty;
		string status = string.Empty;
		decimal quantity = 0m;
		decimal price = 0m;
		decimal discountFactor = 0m;
		try
		{
			rowHandle = this.gridView.GetSelectedRows()[0];
			itemCode = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
			lineId = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
			this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292763996)).ToString();
			lineType = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292658103)).ToString();
			status = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();
			quantity = (decimal)this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292803198));
			price = (decimal)this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764141));
			decimal discount = (decimal)this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292874886));
			decimal rate = (decimal)this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292875567));
			discountFactor = (decimal)this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292202894));
		}
		catch (Exception)
		{
		}
		if (itemCode.Equals(string.Empty))
		{
			MessageBox.Show(string.Format(StringResolver.sen(-1292190666), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		if (lineType.Equals(StringResolver.sen(-1292826732)))
		{
			MessageBox.Show(string.Format(StringResolver.sen(-1292190243), new object[0]), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		// For example, a factor of 0.5 and a quantity of 4 give 2, which is passed to PerBaseUnit
		// together with the price.
		decimal customerDiscount = discountFactor * quantity;
		decimal netPrice = this.afag.PerBaseUnit(price, customerDiscount);
		EntryDialog dialog = new EntryDialog(itemCode, lineId, null, customerDiscount, this.afay, status, netPrice, this.afal);
		dialog.ShowDialog();
		// The detail rows are reloaded only when the modal dialog reports a commit.
		if (dialog.HasCommitted())
		{
			this.ReloadDetailRows();
		}
	}

	/// <summary>
	/// GetSelectedRows()[0] throws when nothing is selected, leaving rowHandle at -1, and that is
	/// what makes the column editable again.
	/// </summary>
	private void HandleSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
	{
		int rowHandle = -1;
		string itemCode = string.Empty;
		string lineType = string.Empty;
		try
		{
			rowHandle = this.gridView.GetSelectedRows()[0];
			itemCode = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
			lineType = this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292658103)).ToString();
			this.gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292763996)).ToString();
		}
		catch (Exception)
		{
		}
		if (rowHandle < 0)
		{
			this.afds.OptionsColumn.AllowEdit = true;
		}
		else
		{
			this.afds.OptionsColumn.AllowEdit = false;
		}
		// A pending refresh is served once, on the next selection change, and then cleared.
		if (this.pendingRefresh)
		{
			this.UpdateTotals();
			this.pendingRefresh = false;
		}
		if (itemCode.Equals(string.Empty))
		{
			this.afer.Enabled = false;
			return;
		}
		// afer is enabled only for the one line type compared here.
		if (lineType.Equals(StringResolver.sen(-1292826780)))
		{
			this.afer.Enabled = true;
		}
		else
		{
			this.afer.Enabled = false;
		}
		this.afds.OptionsColumn.AllowEdit = false;
		// The picture and unit choices are loaded only for a row with a nonempty item code.
		this.afai.ShowPicture(itemCode, this.afeg, this.affa);
		this.afad.FillUnits(this.repositoryCombo, itemCode);
	}
}
