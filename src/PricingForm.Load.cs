/*
 * Loads a stored document into the pricing form: a header query fills editors and fields, and
 * child queries rebuild the in-memory tables behind the grid. Each loader calls gateway three
 * times in order: once with one resolved string, then with a named value such as documentType,
 * then with a ref table to fetch rows. A positive return from that fetch ends the method before
 * anything is changed. LoadRecord is the edit path: it resets fields, copies header columns, calls
 * LoadDocument, BuildAuxiliaryRowsV, BuildAuxiliaryRowsW and BuildDetailRows, switches mode to
 * Edit, then locks controls. LoadHeaderFields fills a smaller set of header values and hands off
 * to BuildComputedRows, which builds fresh entry rows with computed amounts; both row builders
 * share entryTable and maxLineNumber.
 */
#region

using System;
using System.Data;

#endregion

public sealed partial class PricingForm
	:
		DevExpress.XtraEditors.XtraForm
{
	/// <summary>
	/// Fills the form for one document, looked up by documentType. If the fetch returns a positive
	/// value, it returns before canEdit or any field changes. Otherwise canEdit is false for the
	/// whole load and is set true at the end, even when no row came back. With no row, only
	/// ResetFields and the optional registration run, and mode is not switched to Edit.
	/// </summary>
	private void LoadRecord(
		string documentType)
	{
		// This order of calls (the single-argument call, then the documentType parameter, then the
		// fetch) recurs in every loader in this class.
		gateway.Run(StringResolver.Resolve(-1292032827));
		gateway.Run(StringResolver.Resolve(-1292803658), documentType);
		System.Data.DataTable table = null;
		// A positive result is treated as failure, and table is then never read.
		if (gateway.Run(StringResolver.Resolve(-1292815181), ref table, true) > 0)
		{
			return;
		}
		this.canEdit = false;
		// ResetFields runs whether or not a row comes back, and before registration.
		this.ResetFields();
		// Registration is skipped when skipRegistration is set. Otherwise it runs before any field
		// is filled, with documentType, secondaryLedgerKey, the current user code and
		// AccessChecker.AccessLevel2.
		if (!skipRegistration)
			comboLoader.Register(documentType, secondaryLedgerKey, true, DataHelper.GetUserCode(), AccessChecker.AccessLevel2);
		// Only the first row is read; any further rows are ignored.
		if (table != null && table.Rows.Count > 0)
		{
			this.headerEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292813033)]);
			this.codeEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292803106)]);

			// contraAccount and bankEdit are filled from the same column. bankEdit.Text is later
			// the parameter of the query in BuildAuxiliaryRowsW.
			this.contraAccount = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292199483)]);
			this.bankEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292199483)]);

			this.dateEdit.EditValue = DataHelper.ToDateValue(table.Rows[0][StringResolver.Resolve(-1292807496)]);
			this.accountLookup.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292803160)]);

			// The same four columns fill netAmountText to netAmountText3 here and packageCode,
			// batchCode, lotCode and serialCode below; the first of them also fills
			// categoryLookUp.
			this.netAmountText = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292181257)]);
			this.netAmountText1 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026482)]);
			this.netAmountText2 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026465)]);
			this.netAmountText3 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026452)]);
			this.categoryLookUp.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292181257)]);

			this.packageCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292181257)]);
			this.batchCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026482)]);
			this.lotCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026465)]);
			this.serialCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026452)]);

			// currencyEdit must be filled before GetCurrencyOffset and the currency lock further
			// down, since both read its Text.
			this.currencyEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292203923)]);
			this.modeCombo.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292812728)]);
			this.amountEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292803073)]);

			this.remarkMemo.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292807592)]);
			this.grossEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292782082)]);

			this.quantityEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292209551)]);
			this.vatRateEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292875567)]);
			this.vatAmountEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292203579)]);
			this.localVatEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292745119)]);
			this.totalEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292203979)]);

			this.cashDiscount = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292027328)]);
			this.discountAmount2 = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292027310)]);
			this.discountAmount3 = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292027292)]);
			this.earlyPayDiscount = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292027274)]);

			this.firstNote = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292203566)]);
			this.secondNote = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292203551)]);
			this.thirdNote = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292203535)]);
			this.fourthNote = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292203635)]);
			this.selectedCode2 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292203619)]);
			this.sourceCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292512559)]);
			this.referenceCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026435)]);
			this.shipName = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026547)]);
			this.remarkText = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292203605)]);
			this.shipContact = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026535)]);
			this.shipInfo1 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026519)]);
			this.shipInfo2 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026502)]);
			this.documentRemark = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026613)]);

			this.receivedEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292209373)]);

			this.newPriceEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292203705)]);
			this.receivedOtherEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292511963)]);
			this.payerNameEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292203692)]);

			decimal dif, tot;
			// When DataHelper.ToNullableFlag finds a value in this column, reasonCode is the
			// lower-cased text of that flag. Otherwise it falls back to the text of a second
			// column.
			if (DataHelper.ToNullableFlag(table.Rows[0][StringResolver.Resolve(-1292209282)]).HasValue == true)
			{
				string shipdate1 = DataHelper.ToFlag(table.Rows[0][StringResolver.Resolve(-1292209282)]).ToString();
				this.reasonCode = shipdate1.ToLower();
			}
			else
			{
				this.reasonCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292209400)]);
			}
			this.extraAmount1 = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292026591)]);
			this.extraAmount2 = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292026576)]);
			this.extraAmount3 = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292027196)]);
			// receivedTotal adds the three editors just filled to the three extra amounts. For
			// example, 100 + 20 + 5 with extras 1, 2 and 3 gives 131.
			this.receivedTotal = Convert.ToDecimal(this.receivedEdit.EditValue) + Convert.ToDecimal(this.newPriceEdit.EditValue) + Convert.ToDecimal(this.receivedOtherEdit.EditValue) + this.extraAmount1 + this.extraAmount2 + this.extraAmount3;

			this.paymentRef1 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292027180)]);
			this.paymentRef3 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292027167)]);
			this.paymentRef4 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292027137)]);
			this.paymentRef2 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292027255)]);
			this.prefix = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292032878)]);
			this.paymentRef5 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292027212)]);

			this.lastItemCode = this.accountLookup.EditValue.ToString();

			this.defaultRate = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292657885)]);

			// extraQuantityEdit and extraQuantity are copies of one column, and commissionEdit and
			// offsetCode are copies of another.
			this.extraQuantityEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292478179)]);
			this.extraQuantity = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292478179)]);

			this.commissionEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292478186)]);
			this.offsetCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292478186)]);

			this.batchKey = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292027272)]);
			// batchLabel shows a resolved prefix followed by batchKey.
			this.batchLabel.Text = StringResolver.Resolve(-1292026005) + this.batchKey;

			this.headerCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292209663)]);

			this.balanceEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292153344)]);
			this.balance = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292153344)]);
			// originalBalance keeps the stored value before the currency offset is added. For
			// example, stored 500 with offset 20 gives balance 520 and originalBalance 500.
			this.originalBalance = this.balance;
			this.currencyOffset = this.journalPoster.GetCurrencyOffset(this.currencyEdit.Text);

			this.balance = this.currencyOffset + this.balance;

			this.originalPrice = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292203705)]);
			this.secondaryPrice = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292511963)]);
			this.taxCodeEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292706406)]);
			this.priceEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292032862)]);
			this.referenceText = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292423538)]);
			this.referenceAmount = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292423437)]);
			this.referenceKey = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292209339)]);
			this.extraCodeEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292038313)]);
			this.extraCode1 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292038313)]);
			this.extraCode2 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292038311)]);
			this.extraCode3 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292038293)]);
			this.extraCode4 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292038277)]);
			this.extraCode5 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292038387)]);
			this.extraCode6 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292038375)]);
			// The trim means a value of only spaces counts as empty and leaves offsetButton
			// enabled.
			if (!this.offsetCode.Trim().Equals(string.Empty))
				this.offsetButton.Enabled = false;
			else
				this.offsetButton.Enabled = true;
			// Any exception while reading the due date or computing the day gap is swallowed.
			// Loading continues with whatever was already assigned.
			try
			{
				this.dueDateEdit.EditValue = DataHelper.ToDateTime(table.Rows[0][StringResolver.Resolve(-1292203675)]).Date;
				TimeSpan timeSpan = DataHelper.ToDateTime(table.Rows[0][StringResolver.Resolve(-1292203675)]).Date - DataHelper.ToDateTime(table.Rows[0][StringResolver.Resolve(-1292807496)]).Date;
				// lineCountSpin gets the whole-day gap between the due date and the document date,
				// with both cut to dates. For example, due on the 30th and dated the 10th gives
				// 20; a due date before the document date gives a negative count.
				this.lineCountSpin.Value = timeSpan.Days;
			}
			catch (Exception)
			{
			}
			// RefreshSummary is called directly with null arguments, after the fields above are
			// filled and before the difference check.
			this.RefreshSummary(null, null);

			this.sourceAddress = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292430117)]);

			// The difference is the column that filled receivedEdit minus the column that filled
			// vatAmountEdit. For example, 150 and 30 give 120, which is shown. A zero or negative
			// result hides both controls and stores 0.
			decimal vat = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292203579)]);
			tot = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292209373)]);
			dif = tot - vat;
			if (dif > decimal.Zero)
			{
				this.differenceLabel.Visible = true;
				this.differenceEdit.Visible = true;
				this.differenceEdit.EditValue = dif;
			}
			else
			{
				this.differenceLabel.Visible = false;
				this.differenceEdit.Visible = false;
				this.differenceEdit.EditValue = 0m;
			}
			// RecalculateBalance runs after balance already includes the currency offset.
			this.RecalculateBalance();
			this.documentDate = this.dateEdit.DateTime;
			// qty and tot are read here but only used after the child loaders, where their sum
			// decides the lock.
			decimal qty = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292511947)]);
			tot = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292512573)]);

			// The child loaders run in this fixed order. BuildAuxiliaryRowsW queries by
			// bankEdit.Text, so bankEdit has to be set earlier in this method.
			this.LoadDocument(documentType, false);
			this.BuildAuxiliaryRowsV(documentType);
			this.BuildAuxiliaryRowsW(documentType);
			this.BuildDetailRows(documentType);
			// mode becomes Edit only after all rows are loaded. ApplyEditState runs after that, so
			// the locks below are applied on top of whatever it sets.
			this.mode = DataHelper.EditMode.Edit;

			this.ApplyEditState();

			// When the two stored values sum above zero, the account, filter, mode and amount
			// editors become read-only and the pick and load buttons are disabled. For example, 0
			// and 3 lock them and 0 and 0 do not; a negative value can cancel a positive one.
			if (qty + tot > 0)
			{
				this.accountLookup.Properties.ReadOnly = true;
				this.filterEdit.Properties.ReadOnly = true;
				this.pickButton.Enabled = false;
				this.modeCombo.Properties.ReadOnly = true;
				this.amountEdit.Properties.ReadOnly = true;
				this.loadButton.Enabled = false;
			}
			// A non-blank currency disables currencyButton and locks the account, filter, load and
			// pick controls, independently of the check above.
			if (!this.currencyEdit.Text.Trim().Equals(string.Empty))
			{
				this.currencyButton.Enabled = false;

				this.accountLookup.Properties.ReadOnly = true;
				this.filterEdit.Properties.ReadOnly = true;
				this.loadButton.Enabled = false;
				this.pickButton.Enabled = false;
			}
			// These two calls run last, so they see the final field values and control states.
			this.OnSelectionChanged(null, null);
			this.UpdateRateEnabled();
		}
		this.canEdit = true;
	}

	/// <summary>
	/// Replaces entryTable's rows with the document's stored lines, then binds grid to it and
	/// recalculates totals. If the fetch fails it returns before ClearEntryTable, so the old rows
	/// and binding stay. While reading rows, maxLineNumber only ever rises, to the largest line
	/// number seen.
	/// </summary>
	private void BuildDetailRows(string documentType)
	{
		DataTable table;
		int row = 0;

		gateway.Run(StringResolver.Resolve(-1292032838));
		gateway.Run(StringResolver.Resolve(-1292803658), documentType);

		table = null;
		if (gateway.Run(StringResolver.Resolve(-1292815181), ref table, true) > 0)
		{
			return;
		}

		this.ClearEntryTable();
		if (table != null)
		{
			for (int i = 0; i < table.Rows.Count; i++)
			{
				DataRow newRow = this.entryTable.NewRow();
				// The line number is Convert.ToInt32 applied to what DataHelper.ExtractNumber
				// returns for the key column's text.
				row = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292813052)])));

				newRow[StringResolver.Resolve(-1292813052)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292813052)]);
				// The state column gets one resolved value unless isLocked2 and clearPrevious are
				// both true, in which case it gets another.
				if (this.isLocked2 == false)
					newRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
				else
				{
					if (this.clearPrevious == true)
						newRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292127580);
					else
						newRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);
				}
				newRow[StringResolver.Resolve(-1292658103)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292658103)]);

				newRow[StringResolver.Resolve(-1292819850)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292819850)]);
				newRow[StringResolver.Resolve(-1292803230)] = DataHelper.ToInt(table.Rows[i][StringResolver.Resolve(-1292803230)]);
				newRow[StringResolver.Resolve(-1292764032)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292764032)]);
				newRow[StringResolver.Resolve(-1292782629)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292782629)]);

				newRow[StringResolver.Resolve(-1292803198)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292803198)]);
				newRow[StringResolver.Resolve(-1292202819)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292202819)]);
				newRow[StringResolver.Resolve(-1292025873)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292025873)]);
				// This column is filled from the same source column as the first decimal column
				// above, not from a column of its own name.
				newRow[StringResolver.Resolve(-1292025861)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292803198)]);
				newRow[StringResolver.Resolve(-1292202932)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292745066)]);
				newRow[StringResolver.Resolve(-1292763996)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292763996)]);

				newRow[StringResolver.Resolve(-1292764141)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292764141)]);
				newRow[StringResolver.Resolve(-1292874886)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292874886)]);
				newRow[StringResolver.Resolve(-1292875628)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292875628)]);
				newRow[StringResolver.Resolve(-1292875691)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292875691)]);
				newRow[StringResolver.Resolve(-1292875758)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292875758)]);
				newRow[StringResolver.Resolve(-1292790349)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292790349)]);
				newRow[StringResolver.Resolve(-1292790349)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292790349)]);
				newRow[StringResolver.Resolve(-1292875567)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292875567)]);
				newRow[StringResolver.Resolve(-1292202913)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292202913)]);
				newRow[StringResolver.Resolve(-1292219442)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292219442)]);
				newRow[StringResolver.Resolve(-1292764251)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292764251)]);
				newRow[StringResolver.Resolve(-1292825454)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292825454)]);
				newRow[StringResolver.Resolve(-1292658086)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292658086)]);
				// The tax column is computed, not read. journalPoster.CalculateTax gets the row's
				// amount column, the rate column that also fills vatRateEdit in the header, and
				// the text column that fills defaultRate.
				newRow[StringResolver.Resolve(-1292725084)] = this.journalPoster.CalculateTax(DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292790349)]), DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292875567)]), DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292657885)]));
				newRow[StringResolver.Resolve(-1292658063)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292658063)]);

				newRow[StringResolver.Resolve(-1292658165)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292740312)]);
				newRow[StringResolver.Resolve(-1292663351)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292663351)]);
				newRow[StringResolver.Resolve(-1292202894)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292202894)]);
				newRow[StringResolver.Resolve(-1292744732)] = DataHelper.ToDateValue(table.Rows[i][StringResolver.Resolve(-1292744732)]);
				newRow[StringResolver.Resolve(-1292660283)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292660283)]);
				newRow[StringResolver.Resolve(-1292745024)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292657885)]);

				newRow[StringResolver.Resolve(-1292203008)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292875567)]);
				newRow[StringResolver.Resolve(-1292025973)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292025973)]);
				this.entryTable.Rows.Add(newRow);

				// maxLineNumber only grows here. BuildComputedRows later increments from it to
				// number its new rows.
				if (row > this.maxLineNumber)
				{
					this.maxLineNumber = row;
				}
			}
		}
		// Binding and totals run even when table is null, so the grid then shows the cleared
		// table.
		this.grid.DataSource = this.entryTable;
		this.RecalculateTotals();
		table = null;
	}

	/// <summary>
	/// Refills itemsTable from a query keyed by documentType. Each row's state column gets the same
	/// resolved value that unlocked detail rows get. Unlike BuildDetailRows it neither rebinds the
	/// grid nor recalculates totals. A failed fetch leaves itemsTable untouched.
	/// </summary>
	private void BuildAuxiliaryRowsV(string documentType)
	{
		gateway.Run(StringResolver.Resolve(-1292184486));
		gateway.Run(StringResolver.Resolve(-1292803658), documentType);

		DataTable table = null;
		if (gateway.Run(StringResolver.Resolve(-1292815181), ref table, true) > 0)
		{
			return;
		}

		this.ClearItemsTable();
		if (table != null)
		{
			for (int i = 0; i < table.Rows.Count; i++)
			{
				DataRow newRow = this.itemsTable.NewRow();

				newRow[StringResolver.Resolve(-1292813052)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292813052)]);
				newRow[StringResolver.Resolve(-1292234194)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292234194)]);
				newRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);

				newRow[StringResolver.Resolve(-1292764032)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292764032)]);
				newRow[StringResolver.Resolve(-1292149093)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292149093)]);
				newRow[StringResolver.Resolve(-1292193815)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292193815)]);
				newRow[StringResolver.Resolve(-1292764141)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292764141)]);

				this.itemsTable.Rows.Add(newRow);
			}
		}
		table = null;
	}

	/// <summary>
	/// Refills detailTable in the same way, but the query parameter is bankEdit.Text rather than
	/// documentType, so bankEdit must already hold its value. A failed fetch leaves detailTable
	/// untouched.
	/// </summary>
	private void BuildAuxiliaryRowsW(string documentType)
	{
		gateway.Run(StringResolver.Resolve(-1292184526));
		gateway.Run(StringResolver.Resolve(-1292534707), this.bankEdit.Text);

		DataTable table = null;
		if (gateway.Run(StringResolver.Resolve(-1292815181), ref table, true) > 0)
		{
			return;
		}

		this.ClearDetailTable();
		if (table != null)
		{
			for (int i = 0; i < table.Rows.Count; i++)
			{
				DataRow newRow = this.detailTable.NewRow();

				newRow[StringResolver.Resolve(-1292813052)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292813052)]);
				newRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292794809);

				newRow[StringResolver.Resolve(-1292764032)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292764032)]);
				newRow[StringResolver.Resolve(-1292149093)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292149093)]);

				newRow[StringResolver.Resolve(-1292764141)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292764141)]);

				this.detailTable.Rows.Add(newRow);
			}
		}
		table = null;
	}

	/// <summary>
	/// Fills a subset of header values for documentType and branchCode. It does not call
	/// ResetFields or change canEdit or mode. With a failed fetch or no row, nothing changes and
	/// BuildComputedRows is not called.
	/// </summary>
	private void LoadHeaderFields(string documentType)
	{
		gateway.Run(StringResolver.Resolve(-1292032693));
		gateway.Run(StringResolver.Resolve(-1292803658), documentType);
		gateway.Run(StringResolver.Resolve(-1292768695), this.branchCode);

		System.Data.DataTable table = null;
		if (gateway.Run(StringResolver.Resolve(-1292815181), ref table, true) > 0)
		{
			return;
		}
		if (table != null && table.Rows.Count > 0)
		{
			decimal decat;
			decimal dif;

			decat = 0;
			dif = 0;

			this.accountLookup.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292803160)]);

			this.netAmountText = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292181257)]);
			this.netAmountText1 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026482)]);
			this.netAmountText2 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026465)]);
			this.netAmountText3 = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026452)]);
			this.categoryLookUp.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292181257)]);

			this.modeCombo.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292812728)]);
			this.amountEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292803073)]);

			this.packageCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292181257)]);
			this.batchCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026482)]);
			this.lotCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026465)]);
			this.serialCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292026452)]);

			// bankEdit is read here from a different column than the one LoadRecord uses.
			this.bankEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292199449)]);

			this.remarkMemo.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292807592)]);
			this.grossEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292782082)]);

			this.quantityEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292209551)]);
			this.vatRateEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292875567)]);
			this.vatAmountEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292203579)]);
			this.totalEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292203979)]);

			string shipdate1;
			if (DataHelper.ToNullableFlag(table.Rows[0][StringResolver.Resolve(-1292209282)]).HasValue == true)
			{
				shipdate1 = DataHelper.ToFlag(table.Rows[0][StringResolver.Resolve(-1292209282)]).ToString();
				this.reasonCode = shipdate1.ToLower();
			}
			else
			{
				this.reasonCode = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292209400)]);
			}
			this.cashDiscount = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292027328)]);
			this.discountAmount2 = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292027310)]);
			this.discountAmount3 = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292027292)]);
			this.earlyPayDiscount = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292027274)]);
			this.localVatEdit.EditValue = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292745119)]);

			this.defaultRate = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292657885)]);

			this.extraQuantityEdit.EditValue = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292478179)]);

			// remarkText is only overwritten when the column's text is non-empty; otherwise it
			// keeps its previous value.
			if (!string.IsNullOrEmpty(DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292209607)])))
			{
				this.remarkText = DataHelper.ToText(table.Rows[0][StringResolver.Resolve(-1292209607)]);
			}
			decat = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292153344)]);
			dif = DataHelper.ToDecimal(table.Rows[0][StringResolver.Resolve(-1292153328)]);

			// The balance is one column minus another, so 800 and 300 give 500. No currency offset
			// is added, so balance and originalBalance end up equal.
			this.balanceEdit.EditValue = decat - dif;
			this.balance = Convert.ToDecimal(this.balanceEdit.EditValue);
			this.originalBalance = this.balance;
			this.RecalculateBalance();

			// BuildComputedRows runs only when a header row exists.
			this.BuildComputedRows(documentType);
		}
	}

	/// <summary>
	/// Replaces entryTable with new lines built from a query's rows, computing each amount and tax
	/// rather than copying stored totals, then rebinds the grid and recalculates totals. Each row
	/// takes the next maxLineNumber, so numbering continues after the highest line counted before.
	/// A failed fetch returns before ClearEntryTable and leaves the grid as it was.
	/// </summary>
	private void BuildComputedRows(string documentType)
	{
		gateway.Run(StringResolver.Resolve(-1292032712));
		gateway.Run(StringResolver.Resolve(-1292803658), documentType);

		System.Data.DataTable table = null;
		if (gateway.Run(StringResolver.Resolve(-1292815181), ref table, true) > 0)
		{
			return;
		}

		this.ClearEntryTable();
		if (table != null)
		{
			DataRow newRow;
			for (int i = 0; i < table.Rows.Count; i++)
			{
				decimal prc;
				decimal qty;
				decimal dis;
				string sit;
				string itm;
				string key;

				sit = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292764032)]);
				itm = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292819850)]);

				key = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292813052)]);
				this.maxLineNumber += 1;

				prc = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292764141)]);
				qty = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292190010)]);
				dis = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292874886)]);

				// The key joins codeEdit.Text, the current tick count and the incremented
				// maxLineNumber, each preceded by a resolved separator. Because maxLineNumber
				// rises on every pass, keys built in one loop all differ.
				string patkey = StringResolver.Resolve(-1292815795) + this.codeEdit.Text + StringResolver.Resolve(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.Resolve(-1292815795) + this.maxLineNumber.ToString();

				newRow = this.entryTable.NewRow();
				newRow[StringResolver.Resolve(-1292813052)] = patkey;
				// New rows get a different resolved state value from the ones BuildDetailRows
				// assigns.
				newRow[StringResolver.Resolve(-1292789343)] = StringResolver.Resolve(-1292793909);
				newRow[StringResolver.Resolve(-1292658103)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292658103)]);
				newRow[StringResolver.Resolve(-1292819850)] = itm;
				newRow[StringResolver.Resolve(-1292803230)] = DataHelper.ToInt(table.Rows[i][StringResolver.Resolve(-1292803230)]);
				newRow[StringResolver.Resolve(-1292764032)] = sit;
				newRow[StringResolver.Resolve(-1292782629)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292782629)]);
				newRow[StringResolver.Resolve(-1292803198)] = qty;
				// qty fills three columns that BuildDetailRows reads separately, and the next
				// column is zeroed.
				newRow[StringResolver.Resolve(-1292202819)] = qty;
				newRow[StringResolver.Resolve(-1292025861)] = qty;
				newRow[StringResolver.Resolve(-1292025873)] = 0;
				newRow[StringResolver.Resolve(-1292763996)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292763996)]);
				newRow[StringResolver.Resolve(-1292764141)] = prc;
				newRow[StringResolver.Resolve(-1292874886)] = dis;
				newRow[StringResolver.Resolve(-1292875628)] = 0m;
				newRow[StringResolver.Resolve(-1292875691)] = 0m;
				newRow[StringResolver.Resolve(-1292875758)] = 0m;
				// The amount is (prc − dis / 100 × prc) × qty, rounded to
				// AppSettings.AmountDecimals, so dis is a percentage. For example, price 50,
				// discount 10 and quantity 3 give (50 − 5) × 3 = 135.
				newRow[StringResolver.Resolve(-1292790349)] = Math.Round((prc - (dis / 100 * prc)) * (qty), AppSettings.AmountDecimals);
				newRow[StringResolver.Resolve(-1292875567)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292875567)]);
				// This column keeps the source row's key, while the key column holds the generated
				// patkey.
				newRow[StringResolver.Resolve(-1292202913)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292813052)]);
				newRow[StringResolver.Resolve(-1292825454)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292825454)]);
				newRow[StringResolver.Resolve(-1292219442)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292219442)]);
				newRow[StringResolver.Resolve(-1292764251)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292764251)]);
				// The tax is computed from the same rounded amount, with the rate column and
				// rate-code text used as in BuildDetailRows.
				newRow[StringResolver.Resolve(-1292725084)] = this.journalPoster.CalculateTax(Math.Round((prc - (dis / 100 * prc)) * (qty), AppSettings.AmountDecimals), DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292875567)]), DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292657885)]));
				newRow[StringResolver.Resolve(-1292658063)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292658063)]);

				newRow[StringResolver.Resolve(-1292658165)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292740312)]);
				newRow[StringResolver.Resolve(-1292663351)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292663351)]);
				newRow[StringResolver.Resolve(-1292202894)] = DataHelper.ToDecimal(table.Rows[i][StringResolver.Resolve(-1292202894)]);
				newRow[StringResolver.Resolve(-1292744732)] = DataHelper.ToDateValue(table.Rows[i][StringResolver.Resolve(-1292744732)]);
				newRow[StringResolver.Resolve(-1292660283)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292660283)]);
				newRow[StringResolver.Resolve(-1292745024)] = DataHelper.ToText(table.Rows[i][StringResolver.Resolve(-1292657885)]);

				this.entryTable.Rows.Add(newRow);
			}
		}
		this.grid.DataSource = this.entryTable;
		this.RecalculateTotals();
		table = null;
	}
}
