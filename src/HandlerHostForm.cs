/*
 * Saves the entry shown in this form. It validates the header editors and the line grid, then
 * either inserts a new document or rewrites an existing one. The header, every line, the stock and
 * ledger postings and the journal entries are all queued on one BatchWriter and written by a
 * single Commit. The result is -1 when a check stops the save, 0 after a successful commit and 1
 * when the commit fails. The fields accountCode, savedStore, savedPostingDate and voucherPending
 * hold the last committed state and change only after a successful commit, so each later save
 * compares against them. The suppressWarnings flag turns off most prompts, progress updates and
 * several optional checks.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class HandlerHostForm : XtraForm
{
	/// <summary>
	/// showMessages gates only some dialogs: the period checks, the editability check, the success
	/// box and the edit-path commit failure. Most validation failures show a MessageBox whatever it
	/// is set to. Callers that need the reason without a dialog should read the out message, which
	/// only some paths fill.
	/// </summary>
	private int SaveEntry(bool showMessages, out string message)
	{
		// message stays empty on most validation failures. It is filled by the period and
		// editability checks, by a blocked posting-warning check under suppressWarnings, by the
		// marker check in Edit mode, by a failed line query, on success, and on an edit-path
		// commit failure.
		message = string.Empty;
		BatchWriter updateBatch;
		BatchWriter insertBatch;
		string text;
		string docNo;
		int result = -1;
		// Cleared at the start of every attempt, including attempts that stop at a validation
		// check, so a total left over from an earlier attempt does not carry into this one.
		accumulatedDiscount = 0m;
		// Authorization applies only to Edit mode, and it is skipped when suppressWarnings or
		// isReversal is set. Authorize writes SelectedCode through its out argument. Later,
		// SelectedCode is stored on the header row and in the audit record whenever it is
		// non-empty, so in New mode it keeps whatever value it already held.
		if (editMode == DataHelper.EditMode.Edit && !suppressWarnings && !isReversal && !accessGate.Authorize(StringResolver.Get(-1292004797), AccessLevel.Edit, true, out SelectedCode))
		{
			return result;
		}
		// This permission check runs in every mode, unlike the edit authorization above. A refusal
		// returns -1 with message still empty.
		AccessChecker2 checker = new AccessChecker2(AppContext.CurrentUser, moduleKey);
		if (!checker.CanSave(ownerKey, StringResolver.Get(-1292817311), StringResolver.Get(-1292806155), currentUser))
		{
			return result;
		}
		// Runs before any editor or grid value is read below, so the checks and the writes see the
		// same values.
		CommitPendingEdits();
		text = string.Empty;
		string errorText = string.Empty;
		int status = -1;
		// docNo is the trimmed number the document will be saved under. In Edit mode accountCode
		// still holds the number it is stored under now, and the two differ when the user has
		// renamed the document.
		docNo = docNumberEdit.Text.Trim();
		// The date check gets showMessages and decides for itself whether to show anything. Its
		// error text is not copied into message.
		if (!Messages.CheckPostingDate(postingDateEdit.DateTime, showMessages, out errorText))
		{
			return result;
		}
		// A blank or whitespace-only number is rejected. The trimmed value, which is empty here,
		// is written back into the editor after focusing it.
		if (docNumberEdit.Text.Trim().Equals(string.Empty))
		{
			text = StringResolver.Get(-1292802673);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			docNumberEdit.Focus();
			docNumberEdit.EditValue = docNo;
			return result;
		}
		if (postingDateEdit.EditValue == null)
		{
			text = StringResolver.Get(-1292802648);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			postingDateEdit.Focus();
			return result;
		}
		// Convert.ToString returns an empty string for a null object, so a lookup with no
		// selection counts as empty and is rejected the same way as a blank code.
		if (Convert.ToString(customerLookup.EditValue).Trim().Equals(string.Empty))
		{
			text = StringResolver.Get(-1292026745);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			customerLookup.Focus();
			return result;
		}
		// Only the currency editor's null value is checked. The exchange rate editor is read later
		// without a check of its own.
		if (currencyEdit.EditValue == null)
		{
			text = StringResolver.Get(-1292803440);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			currencyEdit.Focus();
			return result;
		}
		// This is a direct cast, so a data source of any other type throws InvalidCastException
		// rather than reaching the null check.
		DataTable lines = (DataTable)entryGrid.DataSource;
		if (lines == null)
		{
			text = StringResolver.Get(-1292782358);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return result;
		}
		// A missing table and a table with no rows give the same message, so a document always
		// needs at least one grid row to be saved.
		if (lines.Rows.Count == 0)
		{
			text = StringResolver.Get(-1292782358);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return result;
		}
		// Store and staff activity checks run only when suppressWarnings is off. In Edit mode they
		// also run only when the value has changed since the last commit.
		if (!suppressWarnings)
		{
			if (editMode == DataHelper.EditMode.Edit)
			{
				// The store is checked only when a stored store exists and the lookup now differs
				// from it. For example, with savedStore "S1" and the lookup still at "S1" there is
				// no check; switching to "S2" checks that "S2" is active.
				if (savedStore != string.Empty && storeLookup.EditValue.ToString() != savedStore)
				{
					bool storeActive = catalogService.IsStoreActive(storeLookup.EditValue.ToString());
					text = string.Empty;
					if (!storeActive)
					{
						text = StringResolver.Get(-1292202740) + storeLookup.EditValue.ToString() + StringResolver.Get(-1292203314);
						MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return result;
					}
				}
				// The staff check runs only for a non-empty staffCode that differs from
				// savedStaffCode. An unchanged staff member is not checked again even if they have
				// since become inactive.
				if (staffCode != string.Empty && savedStaffCode != staffCode)
				{
					bool staffActive = catalogService.IsStaffActive(staffCode);
					text = string.Empty;
					if (!staffActive)
					{
						text = StringResolver.Get(-1292174707) + staffCode + StringResolver.Get(-1292203314);
						MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return result;
					}
				}
			}
			else
			{
				// A new entry always has its store checked. Staff is checked only when a staff
				// code has been set.
				bool storeActive = catalogService.IsStoreActive(storeLookup.EditValue.ToString());
				text = string.Empty;
				if (!storeActive)
				{
					text = StringResolver.Get(-1292202740) + storeLookup.EditValue.ToString() + StringResolver.Get(-1292203314);
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return result;
				}
				if (staffCode != string.Empty)
				{
					bool staffActive = catalogService.IsStaffActive(staffCode);
					text = string.Empty;
					if (!staffActive)
					{
						text = StringResolver.Get(-1292174707) + staffCode + StringResolver.Get(-1292203314);
						MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return result;
					}
				}
			}
		}
		if (!suppressWarnings)
		{
			// Progress steps used by this method: 10 after validation, 20 once the header is
			// queued, per-row reports during the line loops, and in Edit mode 100 before the
			// journal entries are rebuilt.
			DataHelper.SetProgress(10);
		}
		// Convert.ToDecimal returns 0 for a null EditValue, so an empty amount editor reads as
		// zero in every check below.
		decimal total = Convert.ToDecimal(totalEdit.EditValue);
		decimal tax = Convert.ToDecimal(taxEdit.EditValue);
		decimal advance = Convert.ToDecimal(advanceEdit.EditValue);
		decimal paid = Convert.ToDecimal(paidEdit.EditValue);
		decimal rounding = Convert.ToDecimal(roundingEdit.EditValue);
		// A negative total is rejected even under suppressWarnings, which means the zero-total
		// prompt further down can only ever see a total of exactly zero.
		if (total < 0m)
		{
			text = StringResolver.Get(-1292203289);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return result;
		}
		// For this discount type, paying more than the total is refused. An advance also requires
		// a positive paid amount, for example advance 50 with paid 0 is refused and focus moves to
		// the payment reference editor.
		if (discountTypeEdit.Text.Equals(StringResolver.Get(-1292730028)))
		{
			if (total < paid)
			{
				text = StringResolver.Get(-1292004745);
				MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return result;
			}
			if (advance > 0m && paid <= 0m)
			{
				text = StringResolver.Get(-1292004399);
				MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				paymentRefEdit.Focus();
				return result;
			}
		}
		// For the other discount type, the overpayment check is skipped under suppressWarnings and
		// for reversals, so those runs may save with paid greater than total.
		if (discountTypeEdit.Text.Equals(StringResolver.Get(-1292612818)) && total < paid && !suppressWarnings && !isReversal)
		{
			text = StringResolver.Get(-1292004745);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return result;
		}
		// ValidateEntries stops the save with -1 when it returns 1. Any other value lets the save
		// continue.
		status = ValidateEntries();
		if (status == 1)
		{
			return result;
		}
		// Only a total of 0 reaches this prompt, because negatives were rejected above. Answering
		// Yes continues the save, and under suppressWarnings the prompt is skipped entirely.
		if (total <= 0m && !suppressWarnings)
		{
			text = StringResolver.Get(-1292004358);
			if (MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
			{
				return result;
			}
		}
		// The upper bound is enforced even under suppressWarnings. A total equal to maxAmount
		// still passes.
		if (total > maxAmount)
		{
			text = StringResolver.Get(-1292203356);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return result;
		}
		if (!suppressWarnings)
		{
			// A credit limit of 0 disables this check. With creditAmount 500 and limit 400 the
			// save is refused; with limit 0 it is not.
			decimal creditLimit = catalogService.GetCreditLimit(customerLookup.EditValue.ToString());
			if (creditAmount > creditLimit && creditLimit != 0m)
			{
				text = StringResolver.Get(-1292026865);
				MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return result;
			}
			if (creditAmount > 0m)
			{
				// Only the increase over the amount recorded before this edit is checked. For
				// example, 500 now against 300 before sends 200. A result of 0 or more stops the
				// save here without a message box from this method.
				decimal creditIncrease = creditAmount - originalCreditAmount;
				if (creditService.CheckCreditLimit(customerLookup.EditValue.ToString(), creditIncrease) >= 0)
				{
					return result;
				}
			}
			// Credit already used against this document number must not exceed the credit amount
			// now on the form. If it does, the save is refused.
			if (creditService.GetCreditUsed(docNo) > creditAmount)
			{
				text = StringResolver.Get(-1292203063);
				MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return result;
			}
		}
		// Returning 1 stops the save. Under suppressWarnings, where no dialog is expected, the
		// reason is passed back through message instead.
		status = BuildPostingWarnings(false);
		if (status == 1)
		{
			if (suppressWarnings)
			{
				text = StringResolver.Get(-1292203864);
				message = text;
			}
			return result;
		}
		// postingDate is replaced in both branches below. If editMode is neither New nor Edit,
		// neither branch runs and the method returns -1 after all the checks.
		DateTime postingDate = DateTime.Now;
		int processed = 0;
		if (editMode == DataHelper.EditMode.New)
		{
			// When the number, upper-cased, matches the resolved marker string, a real number is
			// generated first, and docNo is re-read so every write below uses the generated value.
			if (docNumberEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582))
			{
				AssignNewDocNumber();
				docNo = docNumberEdit.Text.Trim();
			}
			// Exists returning 1 means the number is already taken, either in the live table or in
			// archiveTable. Both tables must be checked because a duplicate in either one blocks
			// the insert.
			status = database.Exists(ownerKey, StringResolver.Get(-1292813033), docNo);
			if (status == 1)
			{
				text = string.Format(StringResolver.Get(-1292803575), docNo);
				MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				docNumberEdit.Focus();
				return result;
			}
			status = database.Exists(archiveTable, StringResolver.Get(-1292813033), docNo);
			if (status == 1)
			{
				text = string.Format(StringResolver.Get(-1292803575), docNo);
				MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				docNumberEdit.Focus();
				return result;
			}
			// When the date editor is editable, the saved value takes its day from the editor and
			// its hour, minute and second from the local clock. When the editor is read-only, the
			// server's time is used instead.
			if (!postingDateEdit.Properties.ReadOnly)
			{
				postingDate = new DateTime(postingDateEdit.DateTime.Year, postingDateEdit.DateTime.Month, postingDateEdit.DateTime.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
			}
			else
			{
				postingDate = ledgerService.GetServerTime();
			}
			// The detail-period check only matters when the grid has stock lines. A non-empty
			// result is the reason for refusal; it always goes into message and is shown only when
			// showMessages is set.
			if (DataHelper.HasStockLines(lines))
			{
				text = catalogService.CheckDetailPeriod(detailTable, postingDate);
				if (text != string.Empty)
				{
					message = text;
					if (showMessages)
					{
						MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return result;
				}
			}
			// Begin opens the batch that everything below is queued on. Nothing in the New path is
			// written before the Commit near the end.
			insertBatch = new BatchWriter();
			insertBatch.Begin();
			insertBatch.Start(BatchOperation.Insert, ownerKey);
			insertBatch.Set(StringResolver.Get(-1292813033), docNo);
			insertBatch.Set(StringResolver.Get(-1292803106), remarkEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292199483), storeLookup.EditValue);
			insertBatch.Set(StringResolver.Get(-1292807496), postingDate);
			insertBatch.Set(StringResolver.Get(-1292819850), currentUser);
			// On insert, blank optional codes are left out so those columns keep their table
			// default. The update path instead writes null, so a cleared value replaces the stored
			// one.
			if (!Convert.ToString(customerLookup.EditValue).Trim().Equals(string.Empty))
			{
				insertBatch.Set(StringResolver.Get(-1292803160), customerLookup.EditValue);
			}
			if (!Convert.ToString(contactLookup.EditValue).Trim().Equals(string.Empty))
			{
				insertBatch.Set(StringResolver.Get(-1292181257), contactLookup.EditValue);
			}
			if (!optionalCode1.Trim().Equals(string.Empty))
			{
				insertBatch.Set(StringResolver.Get(-1292026482), optionalCode1);
			}
			if (!optionalCode2.Trim().Equals(string.Empty))
			{
				insertBatch.Set(StringResolver.Get(-1292026465), optionalCode2);
			}
			if (!optionalCode3.Trim().Equals(string.Empty))
			{
				insertBatch.Set(StringResolver.Get(-1292026452), optionalCode3);
			}
			// The header row records the editor values and the account and amount fields exactly
			// as they stand. Its timestamp is the local clock, which can differ from postingDate
			// when the server time was used.
			insertBatch.Set(StringResolver.Get(-1292812728), currencyEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292803073), exchangeRateEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292807592), referenceEdit.EditValue.ToString());
			insertBatch.Set(StringResolver.Get(-1292004521), extraValue1);
			insertBatch.Set(StringResolver.Get(-1292004507), extraValue2);
			insertBatch.Set(StringResolver.Get(-1292204022), extraValue3);
			insertBatch.Set(StringResolver.Get(-1292782082), subtotalEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292423241), serviceChargeEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292423352), serviceTaxEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292209551), discountEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292426856), taxEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292004496), advanceEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292004606), paidEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292004587), changeEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292004571), paymentRefEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292203979), roundingEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292203579), totalEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292803177), operatorEdit.EditValue);
			insertBatch.Set(StringResolver.Get(-1292820357), DateTime.Now);
			insertBatch.Set(StringResolver.Get(-1292203566), taxAccount);
			insertBatch.Set(StringResolver.Get(-1292004558), advanceAccount);
			insertBatch.Set(StringResolver.Get(-1292203551), paymentAccount);
			insertBatch.Set(StringResolver.Get(-1292203535), roundingAccount);
			insertBatch.Set(StringResolver.Get(-1292203635), prepaidAccount);
			insertBatch.Set(StringResolver.Get(-1292203619), voucherAccount);
			insertBatch.Set(StringResolver.Get(-1292512559), creditAccount);
			insertBatch.Set(StringResolver.Get(-1292026435), discountAccount);
			insertBatch.Set(StringResolver.Get(-1292026535), extraAccount1);
			insertBatch.Set(StringResolver.Get(-1292026519), extraAccount2);
			insertBatch.Set(StringResolver.Get(-1292026502), adjustmentAccount);
			insertBatch.Set(StringResolver.Get(-1292203605), chargeAmount);
			insertBatch.Set(StringResolver.Get(-1292026547), discountOffsetAccount);
			insertBatch.Set(StringResolver.Get(-1292209373), prepaidLimit);
			insertBatch.Set(StringResolver.Get(-1292203705), voucherAmount);
			insertBatch.Set(StringResolver.Get(-1292511963), creditAmount);
			insertBatch.Set(StringResolver.Get(-1292026591), extraAmount1);
			insertBatch.Set(StringResolver.Get(-1292026576), extraAmount2);
			insertBatch.Set(StringResolver.Get(-1292027196), adjustmentAmount);
			insertBatch.Set(StringResolver.Get(-1292203675), dueDate.Date);
			// Each blank payment type is written as an explicit null, unlike the optional codes
			// above, so all three payment-type columns are always present in the insert.
			if (!paymentType1.Trim().Equals(string.Empty))
			{
				insertBatch.Set(StringResolver.Get(-1292027180), paymentType1);
			}
			else
			{
				insertBatch.Set(StringResolver.Get(-1292027180), null);
			}
			if (!paymentType2.Trim().Equals(string.Empty))
			{
				insertBatch.Set(StringResolver.Get(-1292027167), paymentType2);
			}
			else
			{
				insertBatch.Set(StringResolver.Get(-1292027167), null);
			}
			if (!paymentType3.Trim().Equals(string.Empty))
			{
				insertBatch.Set(StringResolver.Get(-1292027137), paymentType3);
			}
			else
			{
				insertBatch.Set(StringResolver.Get(-1292027137), null);
			}
			insertBatch.Set(StringResolver.Get(-1292027255), paymentAmount1);
			insertBatch.Set(StringResolver.Get(-1292027228), paymentAmount2);
			insertBatch.Set(StringResolver.Get(-1292027212), paymentAmount3);
			insertBatch.Set(StringResolver.Get(-1292027328), discount1Amount);
			insertBatch.Set(StringResolver.Get(-1292027310), discount2Amount);
			insertBatch.Set(StringResolver.Get(-1292027292), discount3Amount);
			insertBatch.Set(StringResolver.Get(-1292027274), discount4Amount);
			insertBatch.Set(StringResolver.Get(-1292209400), chargeMode);
			// The terminal id and machine name identify where the entry was saved; the audit
			// record logs the same pair.
			insertBatch.Set(StringResolver.Get(-1292803173), AppSettings.TerminalId);
			insertBatch.Set(StringResolver.Get(-1292507589), DataHelper.MachineName());
			insertBatch.Set(StringResolver.Get(-1292423538), settlementMode);
			insertBatch.Set(StringResolver.Get(-1292423437), settlementAmount);
			insertBatch.Set(StringResolver.Get(-1292209339), settlementAccount);
			insertBatch.Set(StringResolver.Get(-1292745119), discountTypeEdit.EditValue);
			// Linked codes use IsNullOrEmpty rather than Trim, so a whitespace-only value is
			// stored as it is and not as null.
			if (!string.IsNullOrEmpty(linkedCode1))
			{
				insertBatch.Set(StringResolver.Get(-1292005183), linkedCode1);
			}
			else
			{
				insertBatch.Set(StringResolver.Get(-1292005183), null);
			}
			if (!string.IsNullOrEmpty(linkedCode2))
			{
				insertBatch.Set(StringResolver.Get(-1292005158), linkedCode2);
			}
			else
			{
				insertBatch.Set(StringResolver.Get(-1292005158), null);
			}
			if (!string.IsNullOrEmpty(SelectedCode))
			{
				insertBatch.Set(StringResolver.Get(-1292803254), SelectedCode);
			}
			// Add closes the header row. Each later Start begins another queued row or posting on
			// the same batch.
			insertBatch.Add();
			if (!suppressWarnings)
			{
				DataHelper.SetProgress(20);
			}
			// Each grid row is inserted as a line and then, by its kind column, posted as a sale
			// or a return. Rows of any other kind are inserted with no posting.
			foreach (DataRow row in lines.Rows)
			{
				string itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
				string locationCode = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
				decimal qty = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
				string lineUser = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
				string lineKind = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
				// Stored line keys prefix the grid's key with the document number. For example,
				// document "D7" and grid key "3" give "D73". The edit path matches saved lines
				// against the grid keys directly.
				string lineKey = docNo + DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
				decimal netQty = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
				insertBatch.Start(BatchOperation.Insert, lineTable);
				insertBatch.Set(StringResolver.Get(-1292813052), lineKey);
				insertBatch.Set(StringResolver.Get(-1292803230), DataHelper.ToInteger(row[StringResolver.Get(-1292803230)]));
				insertBatch.Set(StringResolver.Get(-1292813033), docNo);
				insertBatch.Set(StringResolver.Get(-1292764032), DataHelper.ToText(row[StringResolver.Get(-1292764032)]));
				insertBatch.Set(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
				insertBatch.Set(StringResolver.Get(-1292202819), DataHelper.ToDecimal(row[StringResolver.Get(-1292202819)]));
				insertBatch.Set(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
				insertBatch.Set(StringResolver.Get(-1292764141), DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]));
				insertBatch.Set(StringResolver.Get(-1292874886), DataHelper.ToDecimal(row[StringResolver.Get(-1292874886)]));
				insertBatch.Set(StringResolver.Get(-1292875628), DataHelper.ToDecimal(row[StringResolver.Get(-1292875628)]));
				insertBatch.Set(StringResolver.Get(-1292875691), DataHelper.ToDecimal(row[StringResolver.Get(-1292875691)]));
				insertBatch.Set(StringResolver.Get(-1292875758), DataHelper.ToDecimal(row[StringResolver.Get(-1292875758)]));
				insertBatch.Set(StringResolver.Get(-1292790349), DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]));
				insertBatch.Set(StringResolver.Get(-1292875567), DataHelper.ToDecimal(row[StringResolver.Get(-1292875567)]));
				insertBatch.Set(StringResolver.Get(-1292820357), DateTime.Now);
				insertBatch.Set(StringResolver.Get(-1292202913), DataHelper.ToText(row[StringResolver.Get(-1292202913)]));
				insertBatch.Set(StringResolver.Get(-1292219442), DataHelper.ToText(row[StringResolver.Get(-1292219442)]));
				insertBatch.Set(StringResolver.Get(-1292825454), DataHelper.ToText(row[StringResolver.Get(-1292825454)]));
				insertBatch.Set(StringResolver.Get(-1292658063), DataHelper.ToText(row[StringResolver.Get(-1292658063)]));
				insertBatch.Set(StringResolver.Get(-1292534219), netQty);
				insertBatch.Set(StringResolver.Get(-1292744732), DataHelper.ToFlag(row[StringResolver.Get(-1292744732)]));
				insertBatch.Set(StringResolver.Get(-1292660283), DataHelper.ToText(row[StringResolver.Get(-1292660283)]));
				// The value passed to ComputeTax as its third argument is stored under a different
				// column key, with null when blank. The deferred reversal in the edit path reads
				// it back from that stored column.
				if (!string.IsNullOrEmpty(DataHelper.ToText(row[StringResolver.Get(-1292745024)])))
				{
					insertBatch.Set(StringResolver.Get(-1292657885), DataHelper.ToText(row[StringResolver.Get(-1292745024)]));
				}
				else
				{
					insertBatch.Set(StringResolver.Get(-1292657885), null);
				}
				insertBatch.Add();
				// Sale lines post a sale record and, in Immediate stock mode, a stock movement
				// with the positive quantity.
				if (DataHelper.ToText(row[StringResolver.Get(-1292825454)]).Equals(StringResolver.Get(-1292787851)))
				{
					// The line amount excludes tax. For example, an amount of 110 for which
					// ComputeTax returns 10 posts 100.
					decimal lineAmount = DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]) - ledgerService.ComputeTax(DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292875567)]), DataHelper.ToText(row[StringResolver.Get(-1292745024)]));
					decimal lineDiscount = DataHelper.ToDecimal(row[StringResolver.Get(-1292745063)]);
					decimal discount = Convert.ToDecimal(discountEdit.EditValue);
					string lineRef = lineKey;
					// Only the Immediate and Deferred stock modes post anything. Under any other
					// StockMode value the line is inserted with no sale or stock posting.
					if (AppSettings.StockMode == CalculationMode.Immediate)
					{
						ledgerService.PostSaleLine(lineRef, docNo, postingDateEdit.DateTime, currentUser, storeLookup.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), lineAmount, lineDiscount, discount, netQty, ref insertBatch);
						ledgerService.PostStockMovement(itemCode, storeLookup.Text, locationCode, qty, netQty, lineUser, false, ref insertBatch);
					}
					else if (AppSettings.StockMode == CalculationMode.Deferred)
					{
						ledgerService.PostSaleLineDeferred(lineRef, docNo, postingDateEdit.DateTime, currentUser, storeLookup.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), lineAmount, lineDiscount, discount, ref insertBatch);
					}
				}
				else if (DataHelper.ToText(row[StringResolver.Get(-1292825454)]).Equals(StringResolver.Get(-1292788691)))
				{
					// Return lines move stock with the quantity negated and the final flag set to
					// true, the reverse sign of a sale. For example, returning 2 posts -2.
					if (AppSettings.StockMode == CalculationMode.Immediate)
					{
						ledgerService.PostStockMovement(itemCode, storeLookup.Text, locationCode, -1m * qty, netQty, lineUser, true, ref insertBatch);
						// A return record is also posted only when the row's kind matches the
						// resolved marker string. Other return kinds get the stock movement alone.
						if (lineKind.Equals(StringResolver.Get(-1292826732)))
						{
							ledgerService.PostReturnLine(lineKey, docNo, postingDateEdit.DateTime, currentUser, lineUser, storeLookup.EditValue.ToString(), DataHelper.ToText(row[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), netQty, ref insertBatch);
						}
					}
					else if (AppSettings.StockMode == CalculationMode.Deferred)
					{
						// Deferred mode queues the return with the raw quantity and posts no stock
						// movement now.
						ledgerService.QueueReturnLine(lineKey, docNo, storeLookup.Text, lineUser, itemCode, qty, locationCode, ref insertBatch);
					}
				}
				// Progress is reported after every row, including rows that posted nothing.
				processed++;
				if (!suppressWarnings)
				{
					DataHelper.ReportProgress((decimal)lines.Rows.Count, processed, 20, 80);
				}
			}
			// If the form still holds an earlier code in accountCode that differs from the number
			// being saved, a rename from that code to docNo is queued on the same batch.
			if (!accountCode.Equals(docNo))
			{
				ChangeLog.RenameDocument(accountCode, docNo, ref insertBatch);
			}
			// Both ledger helpers add to the same batch before the voucher, settlement and journal
			// postings below.
			PostLedgerEntries(ref insertBatch);
			PostAllEntries(ref insertBatch);
			// A pending voucher is posted under the document number only when its amount is
			// non-zero. A zero amount posts nothing.
			if (voucherPending.Equals(true))
			{
				if (voucherAmount != 0m)
				{
					ledgerService.PostVoucher(docNo, voucherAccount, postingDate, currentUser, voucherAmount, customerLookup.EditValue.ToString(), remarkEdit.EditValue.ToString(), StringResolver.Get(-1292005132), ref insertBatch);
				}
				// The pending flag is cleared only after the commit succeeds.
			}
			// A settlement in the first mode also becomes a voucher, referenced as the document
			// number plus a resolved suffix. The edit path cancels a voucher with the same kind of
			// reference before posting the new one.
			if (settlementAmount > 0m && settlementMode.Equals(StringResolver.Get(-1292812448)))
			{
				string settlementRef = docNo + StringResolver.Get(-1292027364);
				ledgerService.PostVoucher(settlementRef, voucherAccount, postingDate, currentUser, settlementAmount, customerLookup.EditValue.ToString(), remarkEdit.EditValue.ToString(), StringResolver.Get(-1292005128), ref insertBatch);
			}
			// Under this discount type and policy, the advance is excluded from the journal
			// summary. Only the local copy is zeroed, and the header already holds the editor's
			// value.
			if (discountTypeEdit.Text.Equals(StringResolver.Get(-1292612818)) && AppSettings.DiscountPolicy.Equals(StringResolver.Get(-1292824272)))
			{
				advance = 0m;
			}
			// The prepaid amount used is capped by prepaidLimit. With total 120, voucher 20 and
			// limit 80, 100 is at least 80, so 80 is used; with limit 150, 100 is used. A limit of
			// 0 uses nothing, and a voucher above the total makes the value negative.
			decimal prepaidUsed = 0m;
			if (prepaidLimit > 0m)
			{
				if (total - voucherAmount >= prepaidLimit)
				{
					prepaidUsed = prepaidLimit;
				}
				if (total - voucherAmount < prepaidLimit)
				{
					prepaidUsed = total - voucherAmount;
				}
			}
			string reference = referenceEdit.Text;
			decimal discountTotal;
			// Discount lines are written first, then three groups of tax lines. Only the third
			// group receives the total. Each call advances the journal through the same batch.
			PostDiscountLines(ref insertBatch, reference, StringResolver.Get(-1292813270), StringResolver.Get(-1292826764), postingDate, out discountTotal);
			PostTaxLines(ref insertBatch, reference, StringResolver.Get(-1292813270), StringResolver.Get(-1292826844), postingDate, 0m);
			PostTaxLines(ref insertBatch, reference, StringResolver.Get(-1292804116), StringResolver.Get(-1292826764), postingDate, 0m);
			PostTaxLines(ref insertBatch, reference, StringResolver.Get(-1292507371), StringResolver.Get(-1292826844), postingDate, total);
			if (!suppressWarnings)
			{
				// Discount totals are posted only when suppressWarnings is off, so unattended
				// saves journal without them.
				PostDiscountTotals(ref insertBatch);
			}
			// The summary takes groups of account, amount, side marker and 0. It advances
			// lineNumber through ref so the lines written next continue the numbering. The marker
			// paired with advance, rounding, tax, prepaid, credit, extras and voucher is the one
			// the settlement entries pair with a debit; paid and the charge use the other marker.
			// Rounding is posted a second time against roundingOffsetAccount.
			ledgerWriter.WriteSummary(string.Empty, 0m, string.Empty, ref lineNumber, advanceAccount, advance, StringResolver.Get(-1292826764), 0, paymentAccount, paid, StringResolver.Get(-1292826844), 0, roundingAccount, rounding, StringResolver.Get(-1292826764), 0, chargeMode, chargeAmount, StringResolver.Get(-1292826844), 0, taxAccount, tax, StringResolver.Get(-1292826764), 0, prepaidAccount, prepaidUsed, StringResolver.Get(-1292826764), 0, creditAccount, creditAmount, StringResolver.Get(-1292826764), 0, extraAccount1, extraAmount1, StringResolver.Get(-1292826764), 0, extraAccount2, extraAmount2, StringResolver.Get(-1292826764), 0, voucherAccount, voucherAmount, StringResolver.Get(-1292826764), 0, string.Empty, 0m, string.Empty, 0, roundingOffsetAccount, rounding, string.Empty, 0, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, Convert.ToString(remarkEdit.EditValue), Convert.ToString(currencyEdit.EditValue), Convert.ToDecimal(exchangeRateEdit.EditValue), DefaultOptions.CompanyCode, ref insertBatch);
			string subCode = string.Empty;
			// Each journal line takes the next number after the summary's last one, so numbers in
			// the document never repeat.
			lineNumber++;
			ledgerWriter.WriteLine(adjustmentAccount, adjustmentAmount, StringResolver.Get(-1292826764), lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, Convert.ToString(remarkEdit.EditValue), Convert.ToString(currencyEdit.EditValue), Convert.ToDecimal(exchangeRateEdit.EditValue), DefaultOptions.CompanyCode, string.Empty, ref insertBatch);
			lineNumber++;
			// The sum of the four discounts goes to discountAccount on one side and to
			// discountOffsetAccount on the other, so the pair nets to zero. For example, 5 + 0 +
			// 2.5 + 0 posts 7.5 on each.
			ledgerWriter.WriteLine(discountAccount, discount1Amount + discount2Amount + discount3Amount + discount4Amount, StringResolver.Get(-1292826764), lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, Convert.ToString(remarkEdit.EditValue), Convert.ToString(currencyEdit.EditValue), Convert.ToDecimal(exchangeRateEdit.EditValue), DefaultOptions.CompanyCode, string.Empty, ref insertBatch);
			lineNumber++;
			ledgerWriter.WriteLine(discountOffsetAccount, discount1Amount + discount2Amount + discount3Amount + discount4Amount, StringResolver.Get(-1292826844), lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, Convert.ToString(remarkEdit.EditValue), Convert.ToString(currencyEdit.EditValue), Convert.ToDecimal(exchangeRateEdit.EditValue), DefaultOptions.CompanyCode, string.Empty, ref insertBatch);
			// A positive settlement adds a balanced pair of entries: the prepaid account on the
			// debit side and, depending on settlementMode, the voucher account or
			// settlementAccount on the credit side. These pairs use exchange rate 1 and a fixed
			// resolved currency rather than the editors' values.
			if (settlementAmount > 0m)
			{
				if (settlementMode.Equals(StringResolver.Get(-1292812448)))
				{
					decimal debit = settlementAmount;
					decimal credit = 0m;
					subCode = string.Empty;
					// A sub-account code is attached only when the ledger reports that the account
					// needs one. Otherwise the entry carries an empty code.
					if (ledgerWriter.RequiresSubAccount(prepaidAccount))
					{
						subCode = voucherSubCode;
					}
					lineNumber++;
					ledgerWriter.WriteEntry(lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, prepaidAccount, StringResolver.Get(-1292826764), debit, credit, Convert.ToString(remarkEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.CompanyCode, subCode, ref insertBatch);
					debit = 0m;
					credit = settlementAmount;
					subCode = string.Empty;
					if (ledgerWriter.RequiresSubAccount(voucherAccount))
					{
						subCode = voucherSubCode;
					}
					lineNumber++;
					ledgerWriter.WriteEntry(lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, voucherAccount, StringResolver.Get(-1292826844), debit, credit, Convert.ToString(remarkEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.CompanyCode, subCode, ref insertBatch);
				}
				else if (settlementMode.Equals(StringResolver.Get(-1292827428)))
				{
					// In this mode the prepaid side uses settlementSubCode and the credit side
					// goes to settlementAccount with no sub-account code. Any settlementMode other
					// than the two compared here writes no settlement entries.
					decimal debit = settlementAmount;
					decimal credit = 0m;
					subCode = string.Empty;
					if (ledgerWriter.RequiresSubAccount(prepaidAccount))
					{
						subCode = settlementSubCode;
					}
					lineNumber++;
					ledgerWriter.WriteEntry(lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, prepaidAccount, StringResolver.Get(-1292826764), debit, credit, Convert.ToString(remarkEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.CompanyCode, subCode, ref insertBatch);
					debit = 0m;
					credit = settlementAmount;
					lineNumber++;
					ledgerWriter.WriteEntry(lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, settlementAccount, StringResolver.Get(-1292826844), debit, credit, Convert.ToString(remarkEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.CompanyCode, string.Empty, ref insertBatch);
				}
			}
			// lineNumber is a form field shared with the ledger writer, so it is reset before the
			// commit to make the next save start numbering from zero.
			lineNumber = 0;
			// A status of 0 means success. The batch reference is dropped either way, so a failed
			// save must be run again from the start.
			status = insertBatch.Commit(out errorText);
			insertBatch = null;
			if (status == 0)
			{
				// The audit record is written only for successful saves and only when
				// suppressWarnings is off.
				if (!suppressWarnings)
				{
					AuditLog.Write(AuditAction.SaveDocument, currentUser, StringResolver.Get(-1292005238), string.Empty, docNo, AuditSource.Create, AccessChecker.AccessLevel2, AppSettings.TerminalId, DataHelper.MachineName(), AppSettings.LoginName, DateTime.Now, AppInfo.AppName, Application.ProductVersion, SelectedCode);
				}
				// These fields now describe the committed document, and the next edit compares its
				// store, posting date and number against them. accountCode taking docNo also means
				// a later rename starts from the new number.
				accountCode = docNo;
				savedStore = storeLookup.Text;
				savedPostingDate = postingDateEdit.DateTime;
				voucherPending = false;
				if (!suppressWarnings)
				{
					OnEntrySaved(docNo);
				}
				// message gets the success text before the posting reminder is appended, so
				// callers receive the text without the reminder and only the dialog shows it.
				text = string.Format(StringResolver.Get(-1292803327), docNo);
				message = text;
				if (showMessages)
				{
					if (!suppressWarnings)
					{
						string reminder = catalogService.GetPostingReminder(postingDate);
						if (reminder != string.Empty)
						{
							text += reminder;
						}
					}
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				// After a new save the form switches to View mode and always reloads the entry,
				// even under suppressWarnings.
				editMode = DataHelper.EditMode.View;
				UpdateControlState();
				ReloadEntry();
				if (!suppressWarnings)
				{
					DataHelper.ShowStatus(Messages.SaveCompleted);
				}
				result = 0;
			}
			else
			{
				// Only a status of -2 moves the form into Edit mode; other failures keep New. The
				// failure dialog is shown whatever showMessages is set to, and message is left
				// empty on this path.
				if (status == -2)
				{
					editMode = DataHelper.EditMode.Edit;
				}
				text = string.Format(StringResolver.Get(-1292203743), docNo);
				DialogLauncher.ShowMessageDialog(text, errorText);
				result = 1;
			}
		}
		else if (editMode == DataHelper.EditMode.Edit)
		{
			// An existing document cannot be saved under the marker number that triggers automatic
			// numbering in New mode. Here message is filled and the dialog is skipped under
			// suppressWarnings.
			if (docNumberEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582))
			{
				text = string.Format(StringResolver.Get(-1292803850), docNo);
				message = text;
				if (!suppressWarnings)
				{
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					docNumberEdit.Focus();
				}
				return result;
			}
			// A renamed document repeats the duplicate checks on both tables. An unchanged number
			// skips them, since it would find its own row.
			if (!docNo.Equals(accountCode))
			{
				status = database.Exists(ownerKey, StringResolver.Get(-1292813033), docNo);
				if (status == 1)
				{
					text = string.Format(StringResolver.Get(-1292803575), docNo);
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					docNumberEdit.Focus();
					return result;
				}
				status = database.Exists(archiveTable, StringResolver.Get(-1292813033), docNo);
				if (status == 1)
				{
					text = string.Format(StringResolver.Get(-1292803575), docNo);
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					docNumberEdit.Focus();
					return result;
				}
				// Documents with stock lines cannot be renamed. The editor is reset to accountCode
				// and the save stops.
				if (DataHelper.HasStockLines(lines))
				{
					text = string.Format(StringResolver.Get(-1292192043), docNo);
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					docNumberEdit.Focus();
					docNumberEdit.Text = accountCode;
					return result;
				}
			}
			// The edit path keeps the editor's own time of day instead of the clock. Rebuilding it
			// from its components drops any sub-second part.
			postingDate = new DateTime(postingDateEdit.DateTime.Year, postingDateEdit.DateTime.Month, postingDateEdit.DateTime.Day, postingDateEdit.DateTime.Hour, postingDateEdit.DateTime.Minute, postingDateEdit.DateTime.Second);
			// Stock-bearing documents must pass both the header and the detail period checks,
			// whereas a new entry is checked only against the detail period.
			if (DataHelper.HasStockLines(lines))
			{
				text = catalogService.CheckHeaderPeriod(periodTable, postingDate);
				if (text != string.Empty)
				{
					message = text;
					if (showMessages)
					{
						MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return result;
				}
				text = catalogService.CheckDetailPeriod(detailTable, postingDate);
				if (text != string.Empty)
				{
					message = text;
					if (showMessages)
					{
						MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					return result;
				}
			}
			// Editability is judged by the stored number in accountCode, not the possibly renamed
			// docNo. A non-empty result is the reason for refusal.
			text = catalogService.CheckEditable(accountCode, postingDate, currentUser);
			if (text != string.Empty)
			{
				message = text;
				if (showMessages)
				{
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				return result;
			}
			// The header is rewritten by an update on the same kind of batch. Its Where clause is
			// set after all the values.
			updateBatch = new BatchWriter();
			updateBatch.Begin();
			updateBatch.Start(BatchOperation.Update, ownerKey);
			updateBatch.Set(StringResolver.Get(-1292813033), docNo);
			updateBatch.Set(StringResolver.Get(-1292807496), postingDate);
			updateBatch.Set(StringResolver.Get(-1292819850), currentUser);
			// Unlike the insert path, a blank optional field is written as null here, so clearing
			// a value in the form clears it in the stored row.
			if (!Convert.ToString(customerLookup.EditValue).Trim().Equals(string.Empty))
			{
				updateBatch.Set(StringResolver.Get(-1292803160), customerLookup.EditValue);
			}
			else
			{
				updateBatch.Set(StringResolver.Get(-1292803160), null);
			}
			if (!Convert.ToString(contactLookup.EditValue).Trim().Equals(string.Empty))
			{
				updateBatch.Set(StringResolver.Get(-1292181257), contactLookup.EditValue);
			}
			else
			{
				updateBatch.Set(StringResolver.Get(-1292181257), null);
			}
			if (!optionalCode1.Trim().Equals(string.Empty))
			{
				updateBatch.Set(StringResolver.Get(-1292026482), optionalCode1);
			}
			else
			{
				updateBatch.Set(StringResolver.Get(-1292026482), null);
			}
			if (!optionalCode2.Trim().Equals(string.Empty))
			{
				updateBatch.Set(StringResolver.Get(-1292026465), optionalCode2);
			}
			else
			{
				updateBatch.Set(StringResolver.Get(-1292026465), null);
			}
			if (!optionalCode3.Trim().Equals(string.Empty))
			{
				updateBatch.Set(StringResolver.Get(-1292026452), optionalCode3);
			}
			else
			{
				updateBatch.Set(StringResolver.Get(-1292026452), null);
			}
			updateBatch.Set(StringResolver.Get(-1292812728), currencyEdit.EditValue);
			updateBatch.Set(StringResolver.Get(-1292803073), exchangeRateEdit.EditValue);
			updateBatch.Set(StringResolver.Get(-1292199483), storeLookup.EditValue);
			updateBatch.Set(StringResolver.Get(-1292807592), referenceEdit.EditValue.ToString());
			updateBatch.Set(StringResolver.Get(-1292004521), extraValue1);
			updateBatch.Set(StringResolver.Get(-1292004507), extraValue2);
			updateBatch.Set(StringResolver.Get(-1292204022), extraValue3);
			updateBatch.Set(StringResolver.Get(-1292782082), subtotalEdit.EditValue);
			updateBatch.Set(StringResolver.Get(-1292423241), serviceChargeEdit.EditValue);
			updateBatch.Set(StringResolver.Get(-1292423352), serviceTaxEdit.EditValue);
			updateBatch.Set(StringResolver.Get(-1292209551), discountEdit.EditValue);
			updateBatch.Set(StringResolver.Get(-1292426856), taxEdit.EditValue);
			updateBatch.Set(StringResolver.Get(-1292004496), advanceEdit.EditValue);
			updateBatch.Set(StringResolver.Get(-1292004606), paidEdit.EditValue);
			updateBatch.Set(StringResolver.Get(-1292004587), changeEdit.EditValue);
			updateBatch.Set(StringResolver.Get(-1292004571), paymentRefEdit.EditValue);
			updateBatch.Set(StringResolver.Get(-1292203979), roundingEdit.EditValue);
			updateBatch.Set(StringResolver.Get(-1292203579), totalEdit.EditValue);
			// Under suppressWarnings the operator and timestamp columns are not written, so the
			// stored row keeps its previous values.
			if (!suppressWarnings)
			{
				updateBatch.Set(StringResolver.Get(-1292804050), operatorEdit.EditValue);
				updateBatch.Set(StringResolver.Get(-1292820357), DateTime.Now);
			}
			updateBatch.Set(StringResolver.Get(-1292203566), taxAccount);
			updateBatch.Set(StringResolver.Get(-1292004558), advanceAccount);
			updateBatch.Set(StringResolver.Get(-1292203551), paymentAccount);
			updateBatch.Set(StringResolver.Get(-1292203535), roundingAccount);
			updateBatch.Set(StringResolver.Get(-1292203635), prepaidAccount);
			updateBatch.Set(StringResolver.Get(-1292203619), voucherAccount);
			updateBatch.Set(StringResolver.Get(-1292512559), creditAccount);
			updateBatch.Set(StringResolver.Get(-1292026435), discountAccount);
			updateBatch.Set(StringResolver.Get(-1292026535), extraAccount1);
			updateBatch.Set(StringResolver.Get(-1292026519), extraAccount2);
			// The update writes adjustmentAccount as null when it is blank. The insert writes it
			// as it is.
			if (!adjustmentAccount.Trim().Equals(string.Empty))
			{
				updateBatch.Set(StringResolver.Get(-1292026502), adjustmentAccount);
			}
			else
			{
				updateBatch.Set(StringResolver.Get(-1292026502), null);
			}
			updateBatch.Set(StringResolver.Get(-1292203605), chargeAmount);
			updateBatch.Set(StringResolver.Get(-1292026547), discountOffsetAccount);
			updateBatch.Set(StringResolver.Get(-1292209373), prepaidLimit);
			updateBatch.Set(StringResolver.Get(-1292203705), voucherAmount);
			updateBatch.Set(StringResolver.Get(-1292511963), creditAmount);
			updateBatch.Set(StringResolver.Get(-1292026591), extraAmount1);
			updateBatch.Set(StringResolver.Get(-1292026576), extraAmount2);
			updateBatch.Set(StringResolver.Get(-1292027196), adjustmentAmount);
			updateBatch.Set(StringResolver.Get(-1292203675), dueDate.Date);
			if (!paymentType1.Trim().Equals(string.Empty))
			{
				updateBatch.Set(StringResolver.Get(-1292027180), paymentType1);
			}
			else
			{
				updateBatch.Set(StringResolver.Get(-1292027180), null);
			}
			if (!paymentType2.Trim().Equals(string.Empty))
			{
				updateBatch.Set(StringResolver.Get(-1292027167), paymentType2);
			}
			else
			{
				updateBatch.Set(StringResolver.Get(-1292027167), null);
			}
			if (!paymentType3.Trim().Equals(string.Empty))
			{
				updateBatch.Set(StringResolver.Get(-1292027137), paymentType3);
			}
			else
			{
				updateBatch.Set(StringResolver.Get(-1292027137), null);
			}
			updateBatch.Set(StringResolver.Get(-1292027255), paymentAmount1);
			updateBatch.Set(StringResolver.Get(-1292027228), paymentAmount2);
			updateBatch.Set(StringResolver.Get(-1292027212), paymentAmount3);
			updateBatch.Set(StringResolver.Get(-1292027328), discount1Amount);
			updateBatch.Set(StringResolver.Get(-1292027310), discount2Amount);
			updateBatch.Set(StringResolver.Get(-1292027292), discount3Amount);
			updateBatch.Set(StringResolver.Get(-1292027274), discount4Amount);
			updateBatch.Set(StringResolver.Get(-1292209400), chargeMode);
			updateBatch.Set(StringResolver.Get(-1292423538), settlementMode);
			updateBatch.Set(StringResolver.Get(-1292423437), settlementAmount);
			updateBatch.Set(StringResolver.Get(-1292209339), settlementAccount);
			updateBatch.Set(StringResolver.Get(-1292745119), discountTypeEdit.EditValue);
			if (!string.IsNullOrEmpty(linkedCode1))
			{
				updateBatch.Set(StringResolver.Get(-1292005183), linkedCode1);
			}
			else
			{
				updateBatch.Set(StringResolver.Get(-1292005183), null);
			}
			if (!string.IsNullOrEmpty(linkedCode2))
			{
				updateBatch.Set(StringResolver.Get(-1292005158), linkedCode2);
			}
			else
			{
				updateBatch.Set(StringResolver.Get(-1292005158), null);
			}
			if (!string.IsNullOrEmpty(SelectedCode))
			{
				updateBatch.Set(StringResolver.Get(-1292803254), SelectedCode);
			}
			// The header row is found by its stored number, accountCode, and its number column is
			// set to docNo. This is how a rename reaches the header.
			updateBatch.Where(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), accountCode, string.Empty);
			updateBatch.Add();
			if (!suppressWarnings)
			{
				DataHelper.SetProgress(20);
			}
			string queryKey = StringResolver.Get(-1292005203);
			DataTable savedLines = null;
			// The same batch runs a query that loads the stored lines under accountCode into
			// savedLines. These are the lines as they stood before this edit.
			updateBatch.Prepare(BatchOperation.Query);
			updateBatch.SetCommand(queryKey);
			updateBatch.Set(StringResolver.Get(-1292813033), accountCode);
			if (updateBatch.Fill(ref savedLines) > 0)
			{
				// A nonzero Fill result ends the save here with the save's error. Because this
				// return comes before Commit, the header update queued above is never written.
				text = string.Format(StringResolver.Get(-1292203743), docNo);
				message = text;
				if (showMessages)
				{
					DialogLauncher.ShowMessageDialog(text, string.Empty);
				}
				return result;
			}
			// Stored lines with no matching key in the grid are treated as deleted. Each one has
			// its postings reversed and its row removed.
			processed = 0;
			if (savedLines != null)
			{
				foreach (DataRow savedRow in savedLines.Rows)
				{
					string lineKey = DataHelper.ToText(savedRow[StringResolver.Get(-1292813052)]);
					string lineUser = DataHelper.ToText(savedRow[StringResolver.Get(-1292819850)]);
					// FindRowIndex returning -1 means the grid no longer has this key. Keys still
					// present are handled by the next loop instead.
					if (DataHelper.FindRowIndex(lines, StringResolver.Get(-1292813052), lineKey) == -1)
					{
						DataRow originalRow = DataHelper.FindRow(savedLines, StringResolver.Get(-1292813052), lineKey);
						decimal originalQty = DataHelper.ToDecimal(originalRow[StringResolver.Get(-1292803198)]);
						if (DataHelper.ToText(savedRow[StringResolver.Get(-1292801657)]).Equals(StringResolver.Get(-1292787851)))
						{
							// A deleted sale is reversed at savedStore, the store it was posted
							// to, not at the store the form shows now. The stock movement negates
							// the stored quantity, so a sale of 3 posted as 3 is offset by -3.
							ledgerService.ReverseSaleLine(DataHelper.ToText(savedRow[StringResolver.Get(-1292813033)]), DataHelper.ToText(savedRow[StringResolver.Get(-1292764032)]), DataHelper.ToText(savedRow[StringResolver.Get(-1292813052)]), currentUser, ref updateBatch);
							if (AppSettings.StockMode == CalculationMode.Immediate)
							{
								ledgerService.PostStockMovement(DataHelper.ToText(savedRow[StringResolver.Get(-1292764032)]), savedStore, DataHelper.ToText(savedRow[StringResolver.Get(-1292763996)]), -1m * DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292803198)]), DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292534219)]), lineUser, false, ref updateBatch);
								ledgerService.SetPostingFlag(lineKey, docNo, currentUser, PostingFlag.Reversed, ref updateBatch);
							}
							else if (AppSettings.StockMode == CalculationMode.Deferred)
							{
								// In Deferred mode the reversal amount is the stored amount less
								// ComputeTaxAlt of it, computed from saved columns because the
								// grid no longer holds the line.
								decimal lineAmount = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292764389)]) - ledgerService.ComputeTaxAlt(DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292764389)]), DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292745129)]), DataHelper.ToText(savedRow[StringResolver.Get(-1292657885)]));
								decimal lineDiscount = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292745063)]);
								string itemDescription = DataHelper.ToText(savedRow[StringResolver.Get(-1292764272)]);
								string unitCode = DataHelper.ToText(savedRow[StringResolver.Get(-1292764193)]);
								decimal unitPrice = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292813691)]);
								ledgerService.QueueSaleReversal(lineKey, docNo, savedStore, unitCode, unitPrice, itemDescription, lineAmount, lineDiscount, ref updateBatch);
							}
						}
						else if (DataHelper.ToText(savedRow[StringResolver.Get(-1292801657)]).Equals(StringResolver.Get(-1292788691)))
						{
							// A deleted return moves stock back with the stored quantity positive,
							// the opposite of the negative quantity it was first posted with, and
							// in Immediate mode its return record is deleted.
							ledgerService.ReverseReturnLine(DataHelper.ToText(savedRow[StringResolver.Get(-1292813033)]), DataHelper.ToText(savedRow[StringResolver.Get(-1292813052)]), currentUser, StringResolver.Get(-1292826780), ref updateBatch);
							if (AppSettings.StockMode == CalculationMode.Immediate)
							{
								ledgerService.PostStockMovement(DataHelper.ToText(savedRow[StringResolver.Get(-1292764032)]), savedStore, DataHelper.ToText(savedRow[StringResolver.Get(-1292763996)]), DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292803198)]), DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292534219)]), lineUser, false, ref updateBatch);
								ledgerService.DeleteReturnLine(lineKey, DataHelper.ToText(savedRow[StringResolver.Get(-1292813033)]), DataHelper.ToText(savedRow[StringResolver.Get(-1292764032)]), ref updateBatch);
							}
							else if (AppSettings.StockMode == CalculationMode.Deferred)
							{
								string originalItem = DataHelper.ToText(originalRow[StringResolver.Get(-1292764032)]);
								string originalLocation = DataHelper.ToText(originalRow[StringResolver.Get(-1292763996)]);
								decimal originalBaseQty = DataHelper.ToDecimal(originalRow[StringResolver.Get(-1292338307)]);
								ledgerService.QueueReturnReversal(lineKey, docNo, savedStore, originalItem, originalQty, originalLocation, originalBaseQty, ref updateBatch);
							}
						}
						// The stored line row is deleted by its key after its reversals are
						// queued, all on the same batch.
						updateBatch.Start(BatchOperation.Delete, lineTable);
						updateBatch.Where(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineKey, string.Empty);
						updateBatch.Add();
						processed++;
						if (!suppressWarnings)
						{
							// This loop counts only deleted lines against the grid's row count,
							// with different bounds from the update loop below.
							DataHelper.ReportProgress((decimal)lines.Rows.Count, processed, 20, 20);
						}
					}
				}
			}
			// The grid rows are processed only when the query produced a table. Without one, no
			// line is updated, inserted or reposted.
			if (savedLines != null)
			{
				processed = 0;
				foreach (DataRow row in lines.Rows)
				{
					string lineId = DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
					// The row-state column chooses one of four paths. Changed rows are rewritten
					// in full and their stock is transferred. New rows are inserted and posted as
					// in a new entry. Rows in the third state are only reposted to the ledger. Any
					// other row gets only its number and sequence columns updated.
					if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793913)))
					{
						// This path rewrites every column of the stored line with the grid values
						// and then moves its postings from the old state to the new one. The old
						// values come from the stored row with the same key.
						DataRow savedRow = DataHelper.FindRow(savedLines, StringResolver.Get(-1292813052), lineId);
						string oldItem = DataHelper.ToText(savedRow[StringResolver.Get(-1292764032)]);
						string newItem = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
						string oldLocation = DataHelper.ToText(savedRow[StringResolver.Get(-1292763996)]);
						string newLocation = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
						decimal oldQty = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292803198)]);
						decimal newQty = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
						string lineUser = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
						string lineKind = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
						decimal newNetQty = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
						decimal oldNetQty = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292534219)]);
						updateBatch.Start(BatchOperation.Update, lineTable);
						updateBatch.Set(StringResolver.Get(-1292813052), lineId);
						updateBatch.Set(StringResolver.Get(-1292813033), docNo);
						updateBatch.Set(StringResolver.Get(-1292803230), DataHelper.ToInteger(row[StringResolver.Get(-1292803230)]));
						updateBatch.Set(StringResolver.Get(-1292764032), DataHelper.ToText(row[StringResolver.Get(-1292764032)]));
						updateBatch.Set(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
						updateBatch.Set(StringResolver.Get(-1292202819), DataHelper.ToDecimal(row[StringResolver.Get(-1292202819)]));
						updateBatch.Set(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
						updateBatch.Set(StringResolver.Get(-1292764141), DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]));
						updateBatch.Set(StringResolver.Get(-1292874886), DataHelper.ToDecimal(row[StringResolver.Get(-1292874886)]));
						updateBatch.Set(StringResolver.Get(-1292875628), DataHelper.ToDecimal(row[StringResolver.Get(-1292875628)]));
						updateBatch.Set(StringResolver.Get(-1292875691), DataHelper.ToDecimal(row[StringResolver.Get(-1292875691)]));
						updateBatch.Set(StringResolver.Get(-1292875758), DataHelper.ToDecimal(row[StringResolver.Get(-1292875758)]));
						updateBatch.Set(StringResolver.Get(-1292790349), DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]));
						updateBatch.Set(StringResolver.Get(-1292875567), DataHelper.ToDecimal(row[StringResolver.Get(-1292875567)]));
						updateBatch.Set(StringResolver.Get(-1292820357), DateTime.Now);
						updateBatch.Set(StringResolver.Get(-1292202913), DataHelper.ToText(row[StringResolver.Get(-1292202913)]));
						updateBatch.Set(StringResolver.Get(-1292219442), DataHelper.ToText(row[StringResolver.Get(-1292219442)]));
						updateBatch.Set(StringResolver.Get(-1292825454), DataHelper.ToText(row[StringResolver.Get(-1292825454)]));
						updateBatch.Set(StringResolver.Get(-1292658063), DataHelper.ToText(row[StringResolver.Get(-1292658063)]));
						updateBatch.Set(StringResolver.Get(-1292534219), newNetQty);
						updateBatch.Set(StringResolver.Get(-1292744732), DataHelper.ToFlag(row[StringResolver.Get(-1292744732)]));
						updateBatch.Set(StringResolver.Get(-1292660283), DataHelper.ToText(row[StringResolver.Get(-1292660283)]));
						if (!string.IsNullOrEmpty(DataHelper.ToText(row[StringResolver.Get(-1292745024)])))
						{
							updateBatch.Set(StringResolver.Get(-1292657885), DataHelper.ToText(row[StringResolver.Get(-1292745024)]));
						}
						else
						{
							updateBatch.Set(StringResolver.Get(-1292657885), null);
						}
						updateBatch.Where(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineId, string.Empty);
						updateBatch.Add();
						if (DataHelper.ToText(row[StringResolver.Get(-1292801657)]).Equals(StringResolver.Get(-1292787851)))
						{
							decimal lineAmount = DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]) - ledgerService.ComputeTax(DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292875567)]), DataHelper.ToText(row[StringResolver.Get(-1292745024)]));
							decimal lineDiscount = DataHelper.ToDecimal(row[StringResolver.Get(-1292745063)]);
							decimal discount = Convert.ToDecimal(discountEdit.EditValue);
							// Updates locate the sale record through a separate reference column
							// of the row, not through the line key.
							string lineRef = DataHelper.ToText(row[StringResolver.Get(-1292791929)]);
							if (AppSettings.StockMode == CalculationMode.Immediate)
							{
								ledgerService.UpdateSaleLine(lineRef, docNo, postingDateEdit.DateTime, currentUser, storeLookup.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), lineAmount, lineDiscount, discount, newNetQty, ref updateBatch);
								// Stock is moved out of the old item, store and location and into
								// the new store and location. For example, an old quantity of 5
								// and a new quantity of 3 post -5 at the old place and +3 at the
								// new one.
								ledgerService.TransferStock(oldItem, savedStore, oldLocation, -1m * oldQty, oldNetQty, storeLookup.Text, newLocation, newQty, newNetQty, lineUser, false, ref updateBatch);
							}
							else if (AppSettings.StockMode == CalculationMode.Deferred)
							{
								// Deferred mode queues one change carrying both the old and the
								// new tax-excluded amounts and discounts, each computed with
								// ComputeTaxAlt.
								decimal oldAmount = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292764141)]) - ledgerService.ComputeTaxAlt(DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292875567)]), DataHelper.ToText(row[StringResolver.Get(-1292745024)]));
								decimal oldDiscount = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292745063)]);
								decimal newAmount = DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]) - ledgerService.ComputeTaxAlt(DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292875567)]), DataHelper.ToText(row[StringResolver.Get(-1292745024)]));
								decimal newDiscount = DataHelper.ToDecimal(row[StringResolver.Get(-1292745063)]);
								ledgerService.QueueSaleChange(lineId, docNo, newItem, savedStore, oldQty, oldLocation, oldAmount, oldDiscount, storeLookup.Text, newQty, newLocation, newAmount, newDiscount, ref updateBatch);
							}
						}
						else if (DataHelper.ToText(row[StringResolver.Get(-1292801657)]).Equals(StringResolver.Get(-1292788691)))
						{
							if (AppSettings.StockMode == CalculationMode.Immediate)
							{
								// For returns, the transfer signs are the reverse of the sale
								// case: the old quantity is positive and the new one is negated. A
								// return record is posted again when the kind matches the marker.
								ledgerService.TransferStock(oldItem, savedStore, oldLocation, oldQty, oldNetQty, storeLookup.Text, newLocation, -1m * newQty, newNetQty, lineUser, true, ref updateBatch);
								if (lineKind.Equals(StringResolver.Get(-1292826732)))
								{
									ledgerService.PostReturnLine(DataHelper.ToText(row[StringResolver.Get(-1292813052)]), docNo, postingDateEdit.DateTime, currentUser, lineUser, storeLookup.EditValue.ToString(), DataHelper.ToText(row[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), newNetQty, ref updateBatch);
								}
							}
							else if (AppSettings.StockMode == CalculationMode.Deferred)
							{
								// The deferred return change also carries the stored row's base
								// quantity column alongside the old and new quantities.
								decimal oldBaseQty = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292338307)]);
								ledgerService.QueueReturnChange(lineId, docNo, newItem, lineUser, savedStore, oldQty, oldLocation, oldBaseQty, storeLookup.EditValue.ToString(), newQty, newLocation, ref updateBatch);
							}
						}
					}
					else if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793909)))
					{
						// A row added during the edit is inserted and posted exactly as in a new
						// entry, with its key prefixed by docNo.
						string itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
						string locationCode = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
						decimal qty = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
						string lineUser = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
						string lineKind = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
						string lineKey = docNo + DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
						decimal netQty = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
						updateBatch.Start(BatchOperation.Insert, lineTable);
						updateBatch.Set(StringResolver.Get(-1292813052), lineKey);
						updateBatch.Set(StringResolver.Get(-1292803230), DataHelper.ToInteger(row[StringResolver.Get(-1292803230)]));
						updateBatch.Set(StringResolver.Get(-1292813033), docNo);
						updateBatch.Set(StringResolver.Get(-1292764032), DataHelper.ToText(row[StringResolver.Get(-1292764032)]));
						updateBatch.Set(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
						updateBatch.Set(StringResolver.Get(-1292202819), DataHelper.ToDecimal(row[StringResolver.Get(-1292202819)]));
						updateBatch.Set(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
						updateBatch.Set(StringResolver.Get(-1292764141), DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]));
						updateBatch.Set(StringResolver.Get(-1292874886), DataHelper.ToDecimal(row[StringResolver.Get(-1292874886)]));
						updateBatch.Set(StringResolver.Get(-1292875628), DataHelper.ToDecimal(row[StringResolver.Get(-1292875628)]));
						updateBatch.Set(StringResolver.Get(-1292875691), DataHelper.ToDecimal(row[StringResolver.Get(-1292875691)]));
						updateBatch.Set(StringResolver.Get(-1292875758), DataHelper.ToDecimal(row[StringResolver.Get(-1292875758)]));
						updateBatch.Set(StringResolver.Get(-1292790349), DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]));
						updateBatch.Set(StringResolver.Get(-1292875567), DataHelper.ToDecimal(row[StringResolver.Get(-1292875567)]));
						updateBatch.Set(StringResolver.Get(-1292820357), DateTime.Now);
						updateBatch.Set(StringResolver.Get(-1292202913), DataHelper.ToText(row[StringResolver.Get(-1292202913)]));
						updateBatch.Set(StringResolver.Get(-1292219442), DataHelper.ToText(row[StringResolver.Get(-1292219442)]));
						updateBatch.Set(StringResolver.Get(-1292825454), DataHelper.ToText(row[StringResolver.Get(-1292825454)]));
						updateBatch.Set(StringResolver.Get(-1292658063), DataHelper.ToText(row[StringResolver.Get(-1292658063)]));
						updateBatch.Set(StringResolver.Get(-1292534219), netQty);
						updateBatch.Set(StringResolver.Get(-1292744732), DataHelper.ToFlag(row[StringResolver.Get(-1292744732)]));
						updateBatch.Set(StringResolver.Get(-1292660283), DataHelper.ToText(row[StringResolver.Get(-1292660283)]));
						if (!string.IsNullOrEmpty(DataHelper.ToText(row[StringResolver.Get(-1292745024)])))
						{
							updateBatch.Set(StringResolver.Get(-1292657885), DataHelper.ToText(row[StringResolver.Get(-1292745024)]));
						}
						else
						{
							updateBatch.Set(StringResolver.Get(-1292657885), null);
						}
						updateBatch.Add();
						if (DataHelper.ToText(row[StringResolver.Get(-1292801657)]).Equals(StringResolver.Get(-1292787851)))
						{
							decimal lineAmount = DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]) - ledgerService.ComputeTax(DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292875567)]), DataHelper.ToText(row[StringResolver.Get(-1292745024)]));
							decimal lineDiscount = DataHelper.ToDecimal(row[StringResolver.Get(-1292745063)]);
							decimal discount = Convert.ToDecimal(discountEdit.EditValue);
							string lineRef = lineKey;
							if (AppSettings.StockMode == CalculationMode.Immediate)
							{
								ledgerService.PostSaleLine(lineRef, docNo, postingDateEdit.DateTime, currentUser, storeLookup.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), lineAmount, lineDiscount, discount, netQty, ref updateBatch);
								ledgerService.PostStockMovement(itemCode, storeLookup.Text, locationCode, qty, netQty, lineUser, false, ref updateBatch);
							}
							else if (AppSettings.StockMode == CalculationMode.Deferred)
							{
								ledgerService.PostSaleLineDeferred(lineRef, docNo, postingDateEdit.DateTime, currentUser, storeLookup.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), lineAmount, lineDiscount, discount, ref updateBatch);
							}
						}
						else if (DataHelper.ToText(row[StringResolver.Get(-1292801657)]).Equals(StringResolver.Get(-1292788691)))
						{
							if (AppSettings.StockMode == CalculationMode.Immediate)
							{
								ledgerService.PostStockMovement(itemCode, storeLookup.Text, locationCode, -1m * qty, netQty, lineUser, true, ref updateBatch);
								if (lineKind.Equals(StringResolver.Get(-1292826732)))
								{
									ledgerService.PostReturnLine(lineKey, docNo, postingDateEdit.DateTime, currentUser, lineUser, storeLookup.EditValue.ToString(), DataHelper.ToText(row[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), netQty, ref updateBatch);
								}
							}
							else if (AppSettings.StockMode == CalculationMode.Deferred)
							{
								ledgerService.QueueReturnLine(lineKey, docNo, storeLookup.Text, lineUser, itemCode, qty, locationCode, ref updateBatch);
							}
						}
					}
					else if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292127580)))
					{
						// This state only reposts the ledger record and moves no stock. The line
						// row itself is not rewritten.
						string lineUser = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
						string lineKind = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
						string lineKey = DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
						decimal netQty = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
						if (DataHelper.ToText(row[StringResolver.Get(-1292801657)]).Equals(StringResolver.Get(-1292787851)))
						{
							decimal lineAmount = DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]) - ledgerService.ComputeTax(DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292875567)]), DataHelper.ToText(row[StringResolver.Get(-1292745024)]));
							decimal lineDiscount = DataHelper.ToDecimal(row[StringResolver.Get(-1292745063)]);
							decimal discount = Convert.ToDecimal(discountEdit.EditValue);
							string lineRef = lineKey;
							// The sale record is posted here whatever StockMode is, unlike the
							// other paths, which branch on it.
							ledgerService.PostSaleLine(lineRef, docNo, postingDateEdit.DateTime, currentUser, storeLookup.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), lineAmount, lineDiscount, discount, netQty, ref updateBatch);
						}
						else if (DataHelper.ToText(row[StringResolver.Get(-1292801657)]).Equals(StringResolver.Get(-1292788691)) && lineKind.Equals(StringResolver.Get(-1292826732)))
						{
							// A return is reposted only when its kind matches the marker. Other
							// return kinds do nothing on this path.
							ledgerService.PostReturnLine(lineKey, docNo, postingDateEdit.DateTime, currentUser, lineUser, storeLookup.EditValue.ToString(), DataHelper.ToText(row[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), netQty, ref updateBatch);
						}
					}
					else
					{
						// An unchanged row gets only its key, document number and sequence
						// rewritten, so a rename carries through to it. Its postings are redone
						// only where the header changed.
						DataRow savedRow = DataHelper.FindRow(savedLines, StringResolver.Get(-1292813052), lineId);
						string oldItem = DataHelper.ToText(savedRow[StringResolver.Get(-1292764032)]);
						string newItem = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
						string oldLocation = DataHelper.ToText(savedRow[StringResolver.Get(-1292763996)]);
						string newLocation = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
						decimal oldQty = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292803198)]);
						decimal newQty = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
						string lineUser = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
						string lineKind = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
						decimal oldNetQty = DataHelper.ToDecimal(savedRow[StringResolver.Get(-1292534219)]);
						decimal newNetQty = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
						updateBatch.Start(BatchOperation.Update, lineTable);
						updateBatch.Set(StringResolver.Get(-1292813052), lineId);
						updateBatch.Set(StringResolver.Get(-1292813033), docNo);
						updateBatch.Set(StringResolver.Get(-1292803230), DataHelper.ToInteger(row[StringResolver.Get(-1292803230)]));
						updateBatch.Where(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineId, string.Empty);
						updateBatch.Add();
						if (DataHelper.ToText(row[StringResolver.Get(-1292801657)]).Equals(StringResolver.Get(-1292787851)))
						{
							decimal lineAmount = DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]) - ledgerService.ComputeTax(DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292875567)]), DataHelper.ToText(row[StringResolver.Get(-1292745024)]));
							decimal lineDiscount = DataHelper.ToDecimal(row[StringResolver.Get(-1292745063)]);
							decimal discount = Convert.ToDecimal(discountEdit.EditValue);
							string lineRef = DataHelper.ToText(row[StringResolver.Get(-1292791929)]);
							if (AppSettings.StockMode == CalculationMode.Immediate)
							{
								ledgerService.UpdateSaleLine(lineRef, docNo, postingDateEdit.DateTime, currentUser, storeLookup.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), lineAmount, lineDiscount, discount, newNetQty, ref updateBatch);
								// Stock is transferred only when the store changed since the last
								// commit. An unchanged store leaves the earlier stock movement as
								// it is.
								if (!savedStore.Equals(storeLookup.Text))
								{
									ledgerService.TransferStock(oldItem, savedStore, oldLocation, -1m * oldQty, oldNetQty, storeLookup.Text, newLocation, newQty, newNetQty, lineUser, true, ref updateBatch);
								}
							}
							else if (AppSettings.StockMode == CalculationMode.Deferred)
							{
								// Deferred mode reposts the sale line even when nothing about it
								// changed.
								ledgerService.PostSaleLineDeferred(lineRef, docNo, postingDateEdit.DateTime, currentUser, storeLookup.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), lineAmount, lineDiscount, discount, ref updateBatch);
							}
						}
						else if (DataHelper.ToText(row[StringResolver.Get(-1292801657)]).Equals(StringResolver.Get(-1292788691)))
						{
							if (AppSettings.StockMode == CalculationMode.Immediate)
							{
								if (!savedStore.Equals(storeLookup.Text))
								{
									ledgerService.TransferStock(oldItem, savedStore, oldLocation, oldQty, oldNetQty, storeLookup.Text, newLocation, -1m * newQty, newNetQty, lineUser, true, ref updateBatch);
								}
								// A return record is reposted only if the posting date or the
								// document number changed, and only for the marker kind. The
								// number is compared as typed in the editor, without trimming.
								if ((!savedPostingDate.Equals(postingDateEdit.DateTime) || !accountCode.Equals(docNumberEdit.Text)) && lineKind.Equals(StringResolver.Get(-1292826732)))
								{
									ledgerService.PostReturnLine(DataHelper.ToText(row[StringResolver.Get(-1292813052)]), docNo, postingDateEdit.DateTime, currentUser, lineUser, storeLookup.EditValue.ToString(), DataHelper.ToText(row[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), newNetQty, ref updateBatch);
								}
							}
							else if (AppSettings.StockMode == CalculationMode.Deferred)
							{
								// Deferred mode queues every unchanged return again with the
								// current item, quantity and location.
								ledgerService.QueueReturnLine(DataHelper.ToText(row[StringResolver.Get(-1292813052)]), docNo, storeLookup.Text, lineUser, newItem, newQty, newLocation, ref updateBatch);
							}
						}
					}
					// Progress here counts every grid row, whichever path it took.
					processed++;
					if (!suppressWarnings)
					{
						DataHelper.ReportProgress((decimal)lines.Rows.Count, processed, 20, 80);
					}
				}
			}
			savedLines = null;
			// The rename is queued after all line work, from the stored code to the new number.
			if (!accountCode.Equals(docNo))
			{
				ChangeLog.RenameDocument(accountCode, docNo, ref updateBatch);
			}
			PostLedgerEntries(ref updateBatch);
			PostAllEntries(ref updateBatch);
			// A pending voucher first has the old one cancelled under accountCode. The new one is
			// posted under docNo only when the amount is non-zero, so setting the voucher to zero
			// removes it.
			if (voucherPending.Equals(true))
			{
				ledgerService.CancelVoucher(accountCode, currentUser, StringResolver.Get(-1292005132), ref updateBatch);
				if (voucherAmount != 0m)
				{
					ledgerService.PostVoucher(docNo, voucherAccount, postingDate, currentUser, voucherAmount, customerLookup.EditValue.ToString(), remarkEdit.EditValue.ToString(), StringResolver.Get(-1292005132), ref updateBatch);
				}
			}
			// Any earlier settlement voucher is cancelled whatever the new settlement is. A new
			// one is posted only for a positive amount in the first mode.
			string oldSettlementRef = accountCode + StringResolver.Get(-1292027364);
			ledgerService.CancelVoucher(oldSettlementRef, currentUser, StringResolver.Get(-1292005128), ref updateBatch);
			if (settlementAmount > 0m && settlementMode.Equals(StringResolver.Get(-1292812448)))
			{
				string settlementRef = docNo + StringResolver.Get(-1292027364);
				ledgerService.PostVoucher(settlementRef, voucherAccount, postingDate, currentUser, settlementAmount, customerLookup.EditValue.ToString(), remarkEdit.EditValue.ToString(), StringResolver.Get(-1292005128), ref updateBatch);
			}
			if (!suppressWarnings)
			{
				DataHelper.SetProgress(100);
			}
			// All journal entries stored under the old number are deleted before the full set is
			// rebuilt under docNo, so an edit replaces the journal rather than adding to it.
			ledgerWriter.DeleteEntries(accountCode, ref updateBatch);
			// The advance exclusion and the prepaid cap repeat the New path's calculation, so both
			// paths produce the same journal for the same values.
			if (discountTypeEdit.Text.Equals(StringResolver.Get(-1292612818)) && AppSettings.DiscountPolicy.Equals(StringResolver.Get(-1292824272)))
			{
				advance = 0m;
			}
			decimal prepaidUsed = 0m;
			if (prepaidLimit > 0m)
			{
				if (total - voucherAmount >= prepaidLimit)
				{
					prepaidUsed = prepaidLimit;
				}
				if (total - voucherAmount < prepaidLimit)
				{
					prepaidUsed = total - voucherAmount;
				}
			}
			string reference = referenceEdit.Text;
			decimal discountTotal;
			PostDiscountLines(ref updateBatch, reference, StringResolver.Get(-1292813270), StringResolver.Get(-1292826764), postingDate, out discountTotal);
			PostTaxLines(ref updateBatch, reference, StringResolver.Get(-1292813270), StringResolver.Get(-1292826844), postingDate, 0m);
			PostTaxLines(ref updateBatch, reference, StringResolver.Get(-1292804116), StringResolver.Get(-1292826764), postingDate, 0m);
			PostTaxLines(ref updateBatch, reference, StringResolver.Get(-1292507371), StringResolver.Get(-1292826844), postingDate, total);
			if (!suppressWarnings)
			{
				PostDiscountTotals(ref updateBatch);
			}
			// The rebuilt journal follows the same order and line numbering as a new entry:
			// summary, adjustment, the balanced discount pair, and then any settlement pair.
			ledgerWriter.WriteSummary(string.Empty, 0m, string.Empty, ref lineNumber, advanceAccount, advance, StringResolver.Get(-1292826764), 0, paymentAccount, paid, StringResolver.Get(-1292826844), 0, roundingAccount, rounding, StringResolver.Get(-1292826764), 0, chargeMode, chargeAmount, StringResolver.Get(-1292826844), 0, taxAccount, tax, StringResolver.Get(-1292826764), 0, prepaidAccount, prepaidUsed, StringResolver.Get(-1292826764), 0, creditAccount, creditAmount, StringResolver.Get(-1292826764), 0, extraAccount1, extraAmount1, StringResolver.Get(-1292826764), 0, extraAccount2, extraAmount2, StringResolver.Get(-1292826764), 0, voucherAccount, voucherAmount, StringResolver.Get(-1292826764), 0, string.Empty, 0m, string.Empty, 0, roundingOffsetAccount, rounding, string.Empty, 0, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, Convert.ToString(remarkEdit.EditValue), Convert.ToString(currencyEdit.EditValue), Convert.ToDecimal(exchangeRateEdit.EditValue), DefaultOptions.CompanyCode, ref updateBatch);
			string subCode = string.Empty;
			lineNumber++;
			ledgerWriter.WriteLine(adjustmentAccount, adjustmentAmount, StringResolver.Get(-1292826764), lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, Convert.ToString(remarkEdit.EditValue), Convert.ToString(currencyEdit.EditValue), Convert.ToDecimal(exchangeRateEdit.EditValue), DefaultOptions.CompanyCode, string.Empty, ref updateBatch);
			lineNumber++;
			ledgerWriter.WriteLine(discountAccount, discount1Amount + discount2Amount + discount3Amount + discount4Amount, StringResolver.Get(-1292826764), lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, Convert.ToString(remarkEdit.EditValue), Convert.ToString(currencyEdit.EditValue), Convert.ToDecimal(exchangeRateEdit.EditValue), DefaultOptions.CompanyCode, string.Empty, ref updateBatch);
			lineNumber++;
			ledgerWriter.WriteLine(discountOffsetAccount, discount1Amount + discount2Amount + discount3Amount + discount4Amount, StringResolver.Get(-1292826844), lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, Convert.ToString(remarkEdit.EditValue), Convert.ToString(currencyEdit.EditValue), Convert.ToDecimal(exchangeRateEdit.EditValue), DefaultOptions.CompanyCode, string.Empty, ref updateBatch);
			if (settlementAmount > 0m)
			{
				if (settlementMode.Equals(StringResolver.Get(-1292812448)))
				{
					decimal debit = settlementAmount;
					decimal credit = 0m;
					subCode = string.Empty;
					if (ledgerWriter.RequiresSubAccount(prepaidAccount))
					{
						subCode = voucherSubCode;
					}
					lineNumber++;
					ledgerWriter.WriteEntry(lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, prepaidAccount, StringResolver.Get(-1292826764), debit, credit, Convert.ToString(remarkEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.CompanyCode, subCode, ref updateBatch);
					debit = 0m;
					credit = settlementAmount;
					subCode = string.Empty;
					if (ledgerWriter.RequiresSubAccount(voucherAccount))
					{
						subCode = voucherSubCode;
					}
					lineNumber++;
					ledgerWriter.WriteEntry(lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, voucherAccount, StringResolver.Get(-1292826844), debit, credit, Convert.ToString(remarkEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.CompanyCode, subCode, ref updateBatch);
				}
				else if (settlementMode.Equals(StringResolver.Get(-1292827428)))
				{
					decimal debit = settlementAmount;
					decimal credit = 0m;
					subCode = string.Empty;
					if (ledgerWriter.RequiresSubAccount(prepaidAccount))
					{
						subCode = settlementSubCode;
					}
					lineNumber++;
					ledgerWriter.WriteEntry(lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, prepaidAccount, StringResolver.Get(-1292826764), debit, credit, Convert.ToString(remarkEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.CompanyCode, subCode, ref updateBatch);
					debit = 0m;
					credit = settlementAmount;
					lineNumber++;
					ledgerWriter.WriteEntry(lineNumber, docNo, StringResolver.Get(-1292826708), postingDate, StringResolver.Get(-1292814171), reference, settlementAccount, StringResolver.Get(-1292826844), debit, credit, Convert.ToString(remarkEdit.EditValue), StringResolver.Get(-1292814154), 1m, DefaultOptions.CompanyCode, string.Empty, ref updateBatch);
				}
			}
			// Reset before the commit for the same reason as in the New path.
			lineNumber = 0;
			status = updateBatch.Commit(out errorText);
			updateBatch = null;
			if (status == 0)
			{
				// A successful edit is audited with the modify source and a different resolved
				// description from the one a new save uses.
				if (!suppressWarnings)
				{
					AuditLog.Write(AuditAction.SaveDocument, currentUser, StringResolver.Get(-1292004929), string.Empty, docNo, AuditSource.Modify, AccessChecker.AccessLevel2, AppSettings.TerminalId, DataHelper.MachineName(), AppSettings.LoginName, DateTime.Now, AppInfo.AppName, Application.ProductVersion, SelectedCode);
				}
				accountCode = docNo;
				savedStore = storeLookup.Text;
				savedPostingDate = postingDateEdit.DateTime;
				voucherPending = false;
				if (!suppressWarnings)
				{
					OnEntrySaved(docNo);
				}
				text = string.Format(StringResolver.Get(-1292803327), docNo);
				message = text;
				if (showMessages)
				{
					if (!suppressWarnings)
					{
						string reminder = catalogService.GetPostingReminder(postingDate);
						if (reminder != string.Empty)
						{
							text += reminder;
						}
					}
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				// Unlike a new save, the entry is reloaded only when suppressWarnings is off. An
				// unattended edit leaves the grid as it was.
				editMode = DataHelper.EditMode.View;
				UpdateControlState();
				if (!suppressWarnings)
				{
					ReloadEntry();
				}
				if (!suppressWarnings)
				{
					DataHelper.ShowStatus(Messages.SaveCompleted);
				}
				result = 0;
			}
			else
			{
				// On failure, message receives the batch error text rather than the formatted
				// heading, and the dialog depends on showMessages. The edit mode is left
				// unchanged.
				text = string.Format(StringResolver.Get(-1292203743), docNo);
				message = errorText;
				if (showMessages)
				{
					DialogLauncher.ShowMessageDialog(text, errorText);
				}
				result = 1;
			}
		}
		return result;
	}
}
