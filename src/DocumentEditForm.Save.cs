/*
 * Validates the edit form and saves one stock document, either as a new record or as changes to an
 * existing one. The form, the grid and the caller's permissions are checked first. Every database
 * change (header, lines, stock cards, stock by location, journal entries) is then queued on a
 * single BatchWriter and run by one Execute call. New documents insert each grid row. Edits
 * compare the grid against the stored lines read back by the old document id, reverse the removed
 * lines and update the rest. After a successful Execute, documentId and originalCode are reset to
 * the saved values and the form switches to its processed mode.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.OleDb;
using Microsoft.Win32;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.Utils;
using MRG.Controls.UI;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.LookAndFeel;
using Newtonsoft.Json;
using DevExpress.XtraEditors.Repository;
using System.Linq;
using Ionic.Zip;

public sealed partial class DocumentEditForm : DevExpress.XtraEditors.XtraForm
{
	/// <summary>
	/// Returns -1 when a check fails or the save is stopped before Execute, and 0 when the batch
	/// runs. It returns 1 only when a new document's Execute fails. A failed Execute while editing
	/// leaves the result at -1. showMessage only governs the closing dialogs and a few checks: most
	/// validation warnings are shown whatever it is.
	/// </summary>
	private int SaveEntry(bool showMessage, out string message)
	{
		// message is filled only on some paths: the period check, the edit-mode rejections, the
		// edit-lock text and the final outcome. Other early returns leave it empty.
		message = string.Empty;
		BatchWriter updateBatch;
		string text;
		int result = -1;
		// Authorization is asked again only when an existing document is edited interactively and
		// isReturn is false. The code it returns goes into authorizationCode, which the header is
		// later stamped with.
		if (editMode == DataHelper.EditMode.EditState && !suppressMessages && !isReturn && !authorizer.Authorize(StringResolver.Get(-1292202524), AccessChecker.AccessLevel.Edit, true, out authorizationCode)) {
			return result;
		}
		AccessChecker2 checker = new AccessChecker2(AppContext.UserId, moduleCode);
		// The save gate for the header table and accountType; when it refuses, -1 is returned and
		// no message is set.
		if (!checker.CanSave(insertCommand, StringResolver.Get(-1292817311), StringResolver.Get(-1292806155), accountType)) {
			return result;
		}
		BatchWriter insertBatch = null;
		// Pushes any pending cell edit into the grid's DataTable, so the row loops below see the
		// value the user last typed.
		CommitGridEdits();
		text = string.Empty;
		int status;
		status = -1;
		DateTime entryDate;
		string code;
		// code is the trimmed reference. It becomes the header key and the prefix of every new
		// line id. In new mode it is read again after ApplyNextNumber.
		code = referenceEdit.Text.Trim();
		// ValidatePeriod writes its own text into message and decides by showMessage whether to
		// show it.
		if (!Messages.ValidatePeriod(dateEdit.DateTime, showMessage, out message)) {
			return result;
		}
		// From here the first failing field check shows a warning, focuses the control and returns
		// -1. These boxes ignore both showMessage and suppressMessages.
		if (referenceEdit.Text.Trim().Equals(string.Empty)) {
			text = StringResolver.Get(-1292802673);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			referenceEdit.Focus();
			referenceEdit.EditValue = code;
			return result;
		}
		if (dateEdit.EditValue == null) {
			text = StringResolver.Get(-1292802648);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			dateEdit.Focus();
			return result;
		}
		if (Convert.ToString(categoryLookup.EditValue).Trim().Equals(string.Empty)) {
			text = StringResolver.Get(-1292026745);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			categoryLookup.Focus();
			return result;
		}
		if (rateCombo.EditValue == null) {
			text = StringResolver.Get(-1292803440);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			rateCombo.Focus();
			return result;
		}
		// Convert.ToDecimal turns a null EditValue into 0, so an empty amount fails the positive
		// test. With amount 150 and limit 100 the save is refused; an amount equal to the limit
		// passes.
		decimal amount = Convert.ToDecimal(amountEdit.EditValue);
		decimal limit = Convert.ToDecimal(limitEdit.EditValue);
		if (amount <= 0) {
			text = StringResolver.Get(-1292005911);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return result;
		}
		if (amount > limit) {
			text = StringResolver.Get(-1292005982);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return result;
		}
		DataTable table = null;
		// The grid source is cast directly to DataTable. A null table and a table with no rows are
		// refused with the same warning.
		table = (DataTable)gridControl.DataSource;
		if (table == null) {
			text = StringResolver.Get(-1292782358);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			gridControl.Focus();
			return result;
		}
		if (table.Rows.Count == 0) {
			text = StringResolver.Get(-1292782358);
			MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			gridControl.Focus();
			return result;
		}
		// The active-category check is skipped entirely when messages are suppressed. In edit mode
		// it runs only when originalCode is non-empty and the category differs from it, so an
		// unchanged category is never rechecked.
		if (!suppressMessages) {
			if (editMode == DataHelper.EditMode.EditState) {
				if (originalCode != string.Empty && categoryEdit.EditValue.ToString() != originalCode) {
					bool isActive = comboBinder.IsActive(categoryEdit.EditValue.ToString());
					text = string.Empty;
					if (!isActive) {
						text = StringResolver.Get(-1292202740) + categoryEdit.EditValue.ToString() + StringResolver.Get(-1292203314);
						MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return result;
					}
				}
			} else {
				bool isActive = comboBinder.IsActive(categoryEdit.EditValue.ToString());
				text = string.Empty;
				if (!isActive) {
					text = StringResolver.Get(-1292202740) + categoryEdit.EditValue.ToString() + StringResolver.Get(-1292203314);
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return result;
				}
			}
		}
		decimal price;
		decimal total;
		total = default(decimal);
		// A provisional value; each save branch assigns the real entry date before it is used.
		entryDate = DateTime.Now;
		// Counts handled grid rows for the progress bar.
		int processed = 0;
		if (editMode == DataHelper.EditMode.NewState) {
			// When the reference equals this resolved text, ApplyNextNumber writes a number into
			// the reference box and code is refreshed from it. The edit branch rejects the same
			// text instead.
			if ((referenceEdit.Text.Trim()).ToUpper() == StringResolver.Get(-1292803582)) {
				ApplyNextNumber();
				code = referenceEdit.Text.Trim();
			}
			// RecordExists returns 1 when the code is already present. Both the header table and
			// secondaryTable are checked, so a new code must be unused in either one.
			status = database.RecordExists(insertCommand, StringResolver.Get(-1292813033), code);
			if (status == 1) {
				text = string.Format(StringResolver.Get(-1292803575), code);
				MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				referenceEdit.Focus();
				return result;
			}
			status = database.RecordExists(secondaryTable, StringResolver.Get(-1292813033), code);
			if (status == 1) {
				text = string.Format(StringResolver.Get(-1292803575), code);
				MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				referenceEdit.Focus();
				return result;
			}
			// An editable date keeps the user's day but takes the current clock time. For example,
			// the 5th picked at 14:03:20 gives the 5th at 14:03:20. A read-only date uses the
			// calculator's server time instead.
			if (!dateEdit.Properties.ReadOnly) {
				entryDate = new System.DateTime(dateEdit.DateTime.Year, dateEdit.DateTime.Month, dateEdit.DateTime.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
			} else {
				entryDate = calculator.GetServerTime();
			}
			// Nothing reaches the database until Execute at the end, so every command below is
			// queued in this order and run together.
			insertBatch = new BatchWriter();
			insertBatch.Begin();
			insertBatch.SetCommand(BatchWriter.BatchOperation.Insert, insertCommand);
			insertBatch.AddValue(StringResolver.Get(-1292813033), code);
			insertBatch.AddValue(StringResolver.Get(-1292803106), codePrefixEdit.EditValue);
			insertBatch.AddValue(StringResolver.Get(-1292199449), categoryEdit.EditValue);
			insertBatch.AddValue(StringResolver.Get(-1292807496), entryDate);
			insertBatch.AddValue(StringResolver.Get(-1292819850), accountType);
			insertBatch.AddValue(StringResolver.Get(-1292803160), categoryLookup.EditValue);
			insertBatch.AddValue(StringResolver.Get(-1292203923), codeEdit.EditValue);
			insertBatch.AddValue(StringResolver.Get(-1292795280), rateCombo.EditValue);
			insertBatch.AddValue(StringResolver.Get(-1292803073), exchangeRateEdit.EditValue);
			insertBatch.AddValue(StringResolver.Get(-1292807592), (noteEdit.EditValue).ToString());
			insertBatch.AddValue(StringResolver.Get(-1292203910), sourceCode);
			insertBatch.AddValue(StringResolver.Get(-1292204022), sourceType);
			// Both header total fields start from rateEdit. The update queued after the line loop
			// overwrites them with the summed line totals.
			insertBatch.AddValue(StringResolver.Get(-1292782082), rateEdit.EditValue);
			insertBatch.AddValue(StringResolver.Get(-1292203579), rateEdit.EditValue);
			insertBatch.AddValue(StringResolver.Get(-1292803177), descriptionEdit.EditValue);
			insertBatch.AddValue(StringResolver.Get(-1292820357), System.DateTime.Now);
			insertBatch.AddValue(StringResolver.Get(-1292203551), costCenter);
			insertBatch.AddValue(StringResolver.Get(-1292209400), unitName);
			insertBatch.AddValue(StringResolver.Get(-1292803173), AppSettings.BranchCode);
			insertBatch.AddValue(StringResolver.Get(-1292507589), DataHelper.GetComputerName());
			insertBatch.AddValue(StringResolver.Get(-1292745119), adjustmentEdit.EditValue);
			// The authorization field is added only when Authorize produced a code, so
			// unauthorized or suppressed saves leave that column out.
			if (!string.IsNullOrEmpty(authorizationCode)) {
				insertBatch.AddValue(StringResolver.Get(-1292803254), authorizationCode);
			}
			// AddCommand closes the current SetCommand and AddValue group as one queued statement;
			// a new SetCommand must follow before more values are added.
			insertBatch.AddCommand();
			if (!suppressMessages) {
				DataHelper.ShowProgress(20);
			}
			// Each grid row becomes one inserted line plus its stock card and location-stock
			// commands, all on the same batch.
			foreach (DataRow row in table.Rows) {
				string itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
				string unitCode = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
				decimal quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
				string stockLocation = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
				DataHelper.ToText(row[StringResolver.Get(-1292202911)]);
				// The stored line id is the document code followed by the row's own id value,
				// which ties each line to this document.
				string lineId = code + DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
				decimal discount = DataHelper.ToDecimal(row[StringResolver.Get(-1292202894)]);
				decimal factor = DataHelper.ToDecimal(row[StringResolver.Get(-1292006287)]);
				decimal cost;
				decimal lineTotal;
				cost = default(decimal);
				lineTotal = default(decimal);
				price = default(decimal);
				// The batch is passed by ref because LookupAmount works against the same pending
				// batch. The cost comes from the row's location, the codeEdit text and the row's
				// item key.
				cost = LookupAmount(ref insertBatch, DataHelper.ToText(row[StringResolver.Get(-1292202913)]), codeEdit.Text.Trim(), DataHelper.ToText(row[StringResolver.Get(-1292764193)]));
				// Both stay zero and are passed as such to the stock-card calls.
				decimal addedCost, addedTax;
				addedCost = default(decimal);
				addedTax = default(decimal);
				// Price and total are computed only for positive quantities; otherwise the line is
				// still inserted with zero price and total. For example, cost 12, factor 4 and
				// quantity 5 give price 3 and total 15. A zero factor with a positive quantity
				// makes the decimal division throw.
				if (quantity > 0) {
					price = cost / factor;
					price = Math.Round(price, AppSettings.DecimalPlaces);
					lineTotal = (price * quantity);
					lineTotal = Math.Round(lineTotal, AppSettings.DecimalPlaces);
				}
				// Inserts the line with the computed price and total; two columns are always
				// written as literal zeros.
				insertBatch.SetCommand(BatchWriter.BatchOperation.Insert, selectCommand);
				insertBatch.AddValue(StringResolver.Get(-1292813052), lineId);
				insertBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
				insertBatch.AddValue(StringResolver.Get(-1292813033), code);
				insertBatch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToText(row[StringResolver.Get(-1292764032)]));
				insertBatch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
				insertBatch.AddValue(StringResolver.Get(-1292202819), DataHelper.ToDecimal(row[StringResolver.Get(-1292202819)]));
				insertBatch.AddValue(StringResolver.Get(-1292006287), DataHelper.ToDecimal(row[StringResolver.Get(-1292006287)]));
				insertBatch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
				insertBatch.AddValue(StringResolver.Get(-1292764141), price);
				insertBatch.AddValue(StringResolver.Get(-1292874886), 0);
				insertBatch.AddValue(StringResolver.Get(-1292790349), lineTotal);
				insertBatch.AddValue(StringResolver.Get(-1292875567), 0);
				insertBatch.AddValue(StringResolver.Get(-1292820357), System.DateTime.Now);
				insertBatch.AddValue(StringResolver.Get(-1292202913), DataHelper.ToText(row[StringResolver.Get(-1292202913)]));
				insertBatch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToText(row[StringResolver.Get(-1292219442)]));
				insertBatch.AddValue(StringResolver.Get(-1292534219), discount);
				insertBatch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToDbValue(row[StringResolver.Get(-1292744732)]));
				insertBatch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToText(row[StringResolver.Get(-1292660283)]));
				insertBatch.AddCommand();
				DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
				DataHelper.ToDecimal(row[StringResolver.Get(-1292202819)]);
				DataHelper.ToDecimal(row[StringResolver.Get(-1292006287)]);
				DataHelper.ToDecimal(row[StringResolver.Get(-1292006287)]);
				// The header total is the sum of the rounded line totals, not a rounding of their
				// sum.
				total += lineTotal;
				// Average costing adds a stock card with the discount and updates stock. FIFO adds
				// a card without the discount. Any other costing mode queues neither.
				if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
					calculator.AddStockCard(lineId, code, entryDate, accountType, categoryEdit.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), price, addedCost, addedTax, discount, ref insertBatch);
					calculator.UpdateStock(itemCode, categoryEdit.Text, unitCode, quantity, discount, stockLocation, false, ref insertBatch);
				} else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
					calculator.AddStockCard(lineId, code, entryDate, accountType, categoryEdit.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), price, addedCost, addedTax, ref insertBatch);
				}
				// Location stock is updated for every row whatever the costing mode. A new line
				// takes nothing out and applies its full quantity.
				calculator.UpdateLocationStock(DataHelper.ToText(row[StringResolver.Get(-1292202913)]), codeEdit.Text, DataHelper.ToText(row[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292202819)]), 0, DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), ref insertBatch);
				processed++;
				if (!suppressMessages) {
					// Maps processed rows out of the table count into the bar between the 20
					// already shown and 80.
					DataHelper.UpdateProgress((decimal)table.Rows.Count, processed, 20, 80);
				}
			}
			// Queued after the header insert, so it finds the header by its new code and replaces
			// the seeded totals with the computed sum.
			insertBatch.SetCommand(BatchWriter.BatchOperation.Update, insertCommand);
			insertBatch.AddValue(StringResolver.Get(-1292782082), total);
			insertBatch.AddValue(StringResolver.Get(-1292203579), total);
			insertBatch.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), code, string.Empty);
			// When the form's documentId differs from the saved code, records kept under
			// documentId are moved to code inside the same batch.
			if (!documentId.Equals(code)) {
				receipts.RenameDocument(documentId, code, ref insertBatch);
			}
			decimal journalTotal;
			string noteText;
			journalTotal = default(decimal);
			noteText = string.Empty;
			noteText = (noteEdit.Text);
			string errorText;
			journalTotal = total;
			// PostLedgerEntries queues its entries first. AddEntry then adds the entry for
			// ledgerAccount with the document total and advances entryCount by ref. entryCount is
			// reset afterwards so the next save numbers from zero.
			PostLedgerEntries(ref insertBatch, noteText, StringResolver.Get(-1292813270), StringResolver.Get(-1292826764), entryDate);
			journal.AddEntry(string.Empty, 0, string.Empty, ref entryCount, ledgerAccount, journalTotal, StringResolver.Get(-1292826844), 0, string.Empty, 0, string.Empty, 0, unitName, string.Empty, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, code, StringResolver.Get(-1292826708), entryDate, StringResolver.Get(-1292814171), noteText, Convert.ToString(codePrefixEdit.EditValue), Convert.ToString(rateCombo.EditValue), Convert.ToDecimal(exchangeRateEdit.EditValue), DefaultOptions.ProjectCode, accountType, ref insertBatch);
			entryCount = 0;
			// Runs the whole queue. A status of 0 means success, and errorText carries the failure
			// text. The batch reference is dropped either way.
			status = insertBatch.Execute(out errorText);
			insertBatch = null;
			if (status == 0) {
				if (!suppressMessages) {
					// The audit record is written only for interactive saves.
					AuditLog.Write(AuditLog.AuditAction.Save, accountType, StringResolver.Get(-1292006048), string.Empty, code, AuditLog.AuditSource.New, AccessChecker.UserName, AppSettings.BranchCode, DataHelper.GetComputerName(), AppSettings.DatabaseName, System.DateTime.Now, AppInfo.AppName, System.Windows.Forms.Application.ProductVersion, authorizationCode);
				}
				result = 0;
				// After success the saved code becomes documentId and the current category becomes
				// originalCode. Later edits use originalCode for the active-category check and for
				// stock reversal.
				documentId = code;
				originalCode = categoryEdit.Text;
				if (!suppressMessages) {
					LoadHeader(code);
				}
				text = string.Format(StringResolver.Get(-1292803327), code);
				message = text;
				if (showMessage) {
					if (!suppressMessages) {
						// The date notice from comboBinder is appended only when the success box
						// is shown and messages are not suppressed.
						string notice = comboBinder.GetDateNotice(entryDate);
						if (notice != string.Empty) {
							text += notice;
						}
					}
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				// The form leaves new mode; ApplyModeState applies the processed state to the
				// controls and RefreshOpenViews updates other open views.
				editMode = DataHelper.EditMode.ProcessState;
				ApplyModeState();
				RefreshOpenViews();
				if (!suppressMessages) {
					DataHelper.SetStatus(Messages.Ready);
				}
			} else {
				// A status of -2 puts the form into edit mode. Any failed Execute returns 1, which
				// sets it apart from the -1 of a failed check.
				if (status == -2) {
					editMode = DataHelper.EditMode.EditState;
				}
				result = 1;
				message = errorText;
				text = string.Format(StringResolver.Get(-1292203743), code);
				if (showMessage) {
					DialogLauncher.ShowMessageDialog(text, errorText);
				}
			}
		} else if (editMode == DataHelper.EditMode.EditState) {
			// Editing cannot use the resolved text that triggers numbering in new mode. The text
			// goes to message, and the box is shown only when messages are not suppressed.
			if ((referenceEdit.Text.Trim()).ToUpper() == StringResolver.Get(-1292803582)) {
				text = string.Format(StringResolver.Get(-1292803850), code);
				message = text;
				if (!suppressMessages) {
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					referenceEdit.Focus();
				}
				return result;
			}
			// A status of 0 means the header under documentId is gone. The form is switched to
			// SuccessState and the save stops.
			status = database.RecordExists(insertCommand, StringResolver.Get(-1292813033), documentId);
			if (status == 0) {
				text = string.Format(StringResolver.Get(-1292803927), documentId);
				MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				editMode = DataHelper.EditMode.SuccessState;
				ApplyModeState();
				return result;
			}
			// A rename needs the new code to be unused in both the header table and
			// secondaryTable, just as a new document does.
			if (!code.Equals(documentId)) {
				status = database.RecordExists(insertCommand, StringResolver.Get(-1292813033), code);
				if (status == 1) {
					text = string.Format(StringResolver.Get(-1292803575), code);
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					referenceEdit.Focus();
					return result;
				}
				status = database.RecordExists(secondaryTable, StringResolver.Get(-1292813033), code);
				if (status == 1) {
					text = string.Format(StringResolver.Get(-1292803575), code);
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					referenceEdit.Focus();
					return result;
				}
			}
			// Unlike new mode, the edited entry date keeps the full date and time from dateEdit.
			entryDate = new System.DateTime(dateEdit.DateTime.Year, dateEdit.DateTime.Month, dateEdit.DateTime.Day, dateEdit.DateTime.Hour, dateEdit.DateTime.Minute, dateEdit.DateTime.Second);
			// CheckEditable returns non-empty text when the stored document may not be changed for
			// this date and account type; that text blocks the save.
			text = comboBinder.CheckEditable(documentId, entryDate, accountType);
			if (text != string.Empty) {
				message = text;
				if (showMessage) {
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return result;
			}
			// The header is found by its old id, documentId, while code is written as its key
			// value. Header commands queued after this point must therefore match on code.
			updateBatch = new BatchWriter();
			updateBatch.Begin();
			updateBatch.SetCommand(BatchWriter.BatchOperation.Update, insertCommand);
			updateBatch.AddValue(StringResolver.Get(-1292813033), code);
			updateBatch.AddValue(StringResolver.Get(-1292807496), entryDate);
			updateBatch.AddValue(StringResolver.Get(-1292819850), accountType);
			updateBatch.AddValue(StringResolver.Get(-1292803160), categoryLookup.EditValue);
			updateBatch.AddValue(StringResolver.Get(-1292203923), codeEdit.EditValue);
			updateBatch.AddValue(StringResolver.Get(-1292795280), rateCombo.EditValue);
			updateBatch.AddValue(StringResolver.Get(-1292803073), exchangeRateEdit.EditValue);
			updateBatch.AddValue(StringResolver.Get(-1292199449), categoryEdit.EditValue);
			updateBatch.AddValue(StringResolver.Get(-1292807592), (noteEdit.EditValue).ToString());
			updateBatch.AddValue(StringResolver.Get(-1292203910), sourceCode);
			updateBatch.AddValue(StringResolver.Get(-1292204022), sourceType);
			updateBatch.AddValue(StringResolver.Get(-1292782082), rateEdit.EditValue);
			updateBatch.AddValue(StringResolver.Get(-1292203579), rateEdit.EditValue);
			// The description and modification time are refreshed only on interactive saves.
			if (!suppressMessages) {
				updateBatch.AddValue(StringResolver.Get(-1292804050), descriptionEdit.EditValue);
				updateBatch.AddValue(StringResolver.Get(-1292820357), System.DateTime.Now);
			}
			updateBatch.AddValue(StringResolver.Get(-1292203551), costCenter);
			updateBatch.AddValue(StringResolver.Get(-1292209400), unitName);
			updateBatch.AddValue(StringResolver.Get(-1292745119), adjustmentEdit.EditValue);
			if (!string.IsNullOrEmpty(authorizationCode)) {
				updateBatch.AddValue(StringResolver.Get(-1292803254), authorizationCode);
			}
			updateBatch.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), documentId, string.Empty);
			updateBatch.AddCommand();
			status = 0;
			if (!suppressMessages) {
				DataHelper.ShowProgress(20);
			}
			DataTable oldRows;
			oldRows = null;
			// The select is filled right away through Fill, because oldRows is read in the loops
			// below long before Execute runs.
			updateBatch.SetCommand(BatchWriter.BatchOperation.Select);
			string query;
			query = StringResolver.Get(-1292006142);
			updateBatch.SetQuery(query);
			updateBatch.AddValue(StringResolver.Get(-1292813033), documentId);
			oldRows = null;
			// A Fill result above zero aborts the edit before Execute, so nothing queued in
			// updateBatch is run. The old lines are read by documentId, the id they are still
			// stored under. When the code has been renamed, this read runs before RenameDocument
			// has been queued.
			if (updateBatch.Fill(ref oldRows) > 0) {
				text = string.Format(StringResolver.Get(-1292203743), code);
				message = text;
				if (showMessage) {
					DialogLauncher.ShowMessageDialog(text, string.Empty);
				}
				return result;
			}
			// First pass: stored lines whose id no longer appears in the grid are reversed and
			// then deleted.
			processed = 0;
			if (oldRows != null) {
				foreach (DataRow oldRow in oldRows.Rows) {
					string lineId = DataHelper.ToText(oldRow[StringResolver.Get(-1292813052)]);
					// FindRowIndex returns -1 when no grid row has this line id, which marks the
					// stored line as removed.
					if (DataHelper.FindRowIndex(table, StringResolver.Get(-1292813052), lineId) == -1) {
						DataRow oldLine;
						oldLine = DataHelper.FindRow(oldRows, StringResolver.Get(-1292813052), lineId);
						decimal oldQuantity = DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292803198)]);
						string oldLocation = DataHelper.ToText(oldRow[StringResolver.Get(-1292819850)]);
						// Location stock is reversed by account type: receipt types go through
						// RestoreLocationStock, and issue types take the old quantity out with
						// UpdateLocationStock. Other account types skip this step.
						if (accountType.Equals(AccountTypes.Receipt) || accountType.Equals(AccountTypes.ReceiptReturn)) {
							calculator.RestoreLocationStock(DataHelper.ToText(oldLine[StringResolver.Get(-1292202913)]), codeEdit.Text, DataHelper.ToText(oldRow[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292202819)]), oldQuantity, 0, ref updateBatch);
						} else if (accountType.Equals(AccountTypes.Issue) || accountType.Equals(AccountTypes.IssueReturn)) {
							calculator.UpdateLocationStock(DataHelper.ToText(oldLine[StringResolver.Get(-1292202913)]), codeEdit.Text, DataHelper.ToText(oldRow[StringResolver.Get(-1292764032)]), DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292202819)]), oldQuantity, 0, ref updateBatch);
						}
						// The stock card is removed using the stored line's own code, item and
						// line id.
						calculator.DeleteStockCard(DataHelper.ToText(oldRow[StringResolver.Get(-1292813033)]), DataHelper.ToText(oldRow[StringResolver.Get(-1292764032)]), DataHelper.ToText(oldRow[StringResolver.Get(-1292813052)]), accountType, ref updateBatch);
						if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
							// Average costing backs the stock out with the negated quantity under
							// originalCode, the category before the edit; an old quantity of 8 is
							// sent as -8. The card is then marked with the reverse flag.
							calculator.UpdateStock(DataHelper.ToText(oldRow[StringResolver.Get(-1292764032)]), originalCode, DataHelper.ToText(oldRow[StringResolver.Get(-1292763996)]), ((-1) * DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292803198)])), DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292534219)]), oldLocation, false, ref updateBatch);
							calculator.MarkStockCard(lineId, code, accountType, PriceCalculator.PostingFlag.Reverse, ref updateBatch);
						} else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
							// The FIFO net price is the stored price minus the discount that
							// GetDiscount derives from it; the batch is removed at that price and
							// the stored batch cost.
							decimal netPrice = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292764389)]) - calculator.GetDiscount(DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292764389)]), DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292745129)]), null);
							decimal batchCost = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292745063)]);
							string batchNumber = DataHelper.ToText(oldRow[StringResolver.Get(-1292764272)]);
							string itemKey = DataHelper.ToText(oldRow[StringResolver.Get(-1292764193)]);
							decimal batchQuantity = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292813691)]);
							calculator.RemoveBatch(lineId, code, originalCode, itemKey, batchQuantity, batchNumber, netPrice, batchCost, ref updateBatch);
						}
						// Deletes the stored line by its id after its stock effects have been
						// queued.
						updateBatch.SetCommand(BatchWriter.BatchOperation.Delete, selectCommand);
						updateBatch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineId, string.Empty);
						updateBatch.AddCommand();
						if (!suppressMessages) {
							DataHelper.UpdateProgress((decimal)table.Rows.Count, processed, 20, 20);
						}
					}
				}
			}
			// Second pass over the grid: the row's status column is compared with two resolved
			// markers. The first marker takes the full update path, the second takes the path for
			// added rows, and any other value takes the short update path.
			if (oldRows != null) {
				processed = 0;
				foreach (DataRow row in table.Rows) {
					string lineId = DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
					if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793913))) {
						DataRow oldLine;
						// This path needs a stored line with the same id. FindRow's result is
						// indexed directly, so a row without a stored match fails here.
						oldLine = DataHelper.FindRow(oldRows, StringResolver.Get(-1292813052), lineId);
						string location = DataHelper.ToText(row[StringResolver.Get(-1292202913)]);
						string oldItem = DataHelper.ToText(oldLine[StringResolver.Get(-1292764032)]);
						string newItem = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
						string oldUnit = DataHelper.ToText(oldLine[StringResolver.Get(-1292763996)]);
						string newUnit = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
						decimal oldQuantity;
						decimal discount;
						oldQuantity = DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292803198)]);
						decimal quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
						string stockLocation = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
						DataHelper.ToText(row[StringResolver.Get(-1292202911)]);
						decimal oldDiscount;
						oldDiscount = DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292534219)]);
						discount = DataHelper.ToDecimal(row[StringResolver.Get(-1292202894)]);
						decimal factor = DataHelper.ToDecimal(row[StringResolver.Get(-1292006287)]);
						decimal cost, lineTotal;
						lineTotal = default(decimal);
						decimal unitPrice;
						unitPrice = default(decimal);
						cost = LookupAmount(ref updateBatch, DataHelper.ToText(row[StringResolver.Get(-1292202913)]), codeEdit.Text.Trim(), DataHelper.ToText(row[StringResolver.Get(-1292764193)]));
						decimal addedCost, addedTax;
						addedCost = default(decimal);
						addedTax = default(decimal);
						string cardId = DataHelper.ToText(row[StringResolver.Get(-1292791929)]);
						if (quantity > 0) {
							// Unlike new mode, the unit price is not rounded before use. With cost
							// 10, factor 3 and quantity 3 at two places, new mode gives 3.33 and a
							// total of 9.99, while this path gives 3.333… and a total of 10.00.
							unitPrice = (cost / factor);
							lineTotal = (unitPrice * quantity);
							lineTotal = Math.Round(lineTotal, AppSettings.DecimalPlaces);
						}
						updateBatch.SetCommand(BatchWriter.BatchOperation.Update, selectCommand);
						updateBatch.AddValue(StringResolver.Get(-1292813052), lineId);
						updateBatch.AddValue(StringResolver.Get(-1292813033), code);
						updateBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
						updateBatch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToText(row[StringResolver.Get(-1292764032)]));
						updateBatch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
						updateBatch.AddValue(StringResolver.Get(-1292202819), DataHelper.ToDecimal(row[StringResolver.Get(-1292202819)]));
						updateBatch.AddValue(StringResolver.Get(-1292006287), DataHelper.ToDecimal(row[StringResolver.Get(-1292006287)]));
						updateBatch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
						updateBatch.AddValue(StringResolver.Get(-1292764141), unitPrice);
						updateBatch.AddValue(StringResolver.Get(-1292874886), 0);
						updateBatch.AddValue(StringResolver.Get(-1292790349), lineTotal);
						updateBatch.AddValue(StringResolver.Get(-1292875567), 0);
						updateBatch.AddValue(StringResolver.Get(-1292820357), System.DateTime.Now);
						updateBatch.AddValue(StringResolver.Get(-1292202913), location);
						updateBatch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToText(row[StringResolver.Get(-1292219442)]));
						updateBatch.AddValue(StringResolver.Get(-1292534219), discount);
						updateBatch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToDbValue(row[StringResolver.Get(-1292744732)]));
						updateBatch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToText(row[StringResolver.Get(-1292660283)]));
						updateBatch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineId, string.Empty);
						updateBatch.AddCommand();
						if (quantity > 0) {
							lineTotal = (cost / factor) * quantity;
							lineTotal = Math.Round(lineTotal, AppSettings.DecimalPlaces);
						}
						total += lineTotal;
						if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
							calculator.UpdateStockCard(cardId, code, entryDate, accountType, categoryEdit.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), unitPrice, addedCost, addedTax, discount, ref updateBatch);
							// ReplaceStock takes out the old item, unit and negated quantity under
							// originalCode, and applies the new unit and quantity under the
							// current category.
							calculator.ReplaceStock(oldItem, originalCode, oldUnit, (-1) * oldQuantity, oldDiscount, categoryEdit.Text, newUnit, quantity, discount, stockLocation, false, ref updateBatch);
						} else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
							decimal oldNetPrice = DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292764141)]) - calculator.GetDiscount(DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292875567)]), null);
							decimal oldBatchCost = DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292745063)]);
							decimal netPrice = DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]) - calculator.GetDiscount(DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292875567)]), null);
							decimal batchCost = DataHelper.ToDecimal(row[StringResolver.Get(-1292745063)]);
							// FIFO receives both the old and the new quantity, unit, net price and
							// batch cost, so UpdateBatch can restate the batch in one call.
							calculator.UpdateBatch(lineId, code, newItem, originalCode, oldQuantity, oldUnit, oldNetPrice, oldBatchCost, categoryEdit.Text, quantity, newUnit, netPrice, batchCost, ref updateBatch);
						}
						// The old quantity is taken back out at the old line's location and item,
						// and the new quantity is applied at the edited row's location and item.
						calculator.UpdateLocationStock(DataHelper.ToText(oldLine[StringResolver.Get(-1292202913)]), codeEdit.Text, oldItem, DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292202819)]), oldQuantity, 0, ref updateBatch);
						calculator.UpdateLocationStock(location, codeEdit.Text, newItem, DataHelper.ToDecimal(row[StringResolver.Get(-1292202819)]), 0, quantity, ref updateBatch);
					} else if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292127580))) {
						string itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
						string unitCode = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
						decimal quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
						DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
						DataHelper.ToText(row[StringResolver.Get(-1292202911)]);
						string newLineId = DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
						decimal averageCost = calculator.GetAverageCost(itemCode, unitCode, 1, ref updateBatch);
						decimal factor = DataHelper.ToDecimal(row[StringResolver.Get(-1292006287)]);
						decimal cost, lineTotal;
						cost = default(decimal);
						decimal unitPrice;
						lineTotal = default(decimal);
						unitPrice = default(decimal);
						cost = LookupAmount(ref updateBatch, DataHelper.ToText(row[StringResolver.Get(-1292202913)]), codeEdit.Text.Trim(), DataHelper.ToText(row[StringResolver.Get(-1292764193)]));
						decimal addedCost, addedTax;
						addedCost = default(decimal);
						addedTax = default(decimal);
						// The FIFO card id is the row's line id, the same value used for the
						// update condition below.
						string stockCardId = newLineId;
						if (quantity > 0) {
							unitPrice = (cost / factor);
							lineTotal = (unitPrice * quantity);
							lineTotal = Math.Round(lineTotal, AppSettings.DecimalPlaces);
						}
						total += lineTotal;
						if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
							calculator.AddStockCard(newLineId, code, entryDate, accountType, categoryEdit.Text, itemCode, quantity, unitCode, unitPrice, addedCost, addedTax, averageCost, ref updateBatch);
						} else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
							calculator.AddStockCard(stockCardId, code, entryDate, accountType, categoryEdit.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), unitPrice, addedCost, addedTax, ref updateBatch);
						}
						// Added rows appear to exist already in the line table by this point,
						// because only price, total, code and ordering are updated by line id. No
						// insert command is queued for them here.
						updateBatch.SetCommand(BatchWriter.BatchOperation.Update, selectCommand);
						updateBatch.AddValue(StringResolver.Get(-1292764141), unitPrice);
						updateBatch.AddValue(StringResolver.Get(-1292790349), lineTotal);
						updateBatch.AddValue(StringResolver.Get(-1292813033), code);
						updateBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
						updateBatch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineId, string.Empty);
						updateBatch.AddCommand();
						// The added quantity is applied at the row's location with nothing taken
						// out.
						calculator.UpdateLocationStock(DataHelper.ToText(row[StringResolver.Get(-1292202913)]), codeEdit.Text, itemCode, DataHelper.ToDecimal(row[StringResolver.Get(-1292202819)]), 0, quantity, ref updateBatch);
					} else {
						DataRow oldLine;
						oldLine = DataHelper.FindRow(oldRows, StringResolver.Get(-1292813052), lineId);
						string oldItem = DataHelper.ToText(oldLine[StringResolver.Get(-1292764032)]);
						string newItem = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
						string oldUnit = DataHelper.ToText(oldLine[StringResolver.Get(-1292763996)]);
						string newUnit = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
						decimal oldQuantity;
						oldQuantity = DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292803198)]);
						decimal quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
						string stockLocation = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
						decimal oldDiscount;
						oldDiscount = DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292534219)]);
						decimal discount = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
						decimal factor = DataHelper.ToDecimal(row[StringResolver.Get(-1292006287)]);
						decimal cost, lineTotal;
						lineTotal = default(decimal);
						decimal unitPrice;
						unitPrice = default(decimal);
						cost = LookupAmount(ref updateBatch, DataHelper.ToText(row[StringResolver.Get(-1292202913)]), codeEdit.Text.Trim(), DataHelper.ToText(row[StringResolver.Get(-1292764193)]));
						decimal addedCost, addedTax;
						addedCost = default(decimal);
						addedTax = default(decimal);
						string cardId = DataHelper.ToText(row[StringResolver.Get(-1292791929)]);
						if (quantity > 0) {
							unitPrice = (cost / factor);
							lineTotal = (unitPrice * quantity);
							lineTotal = Math.Round(lineTotal, AppSettings.DecimalPlaces);
						}
						total += lineTotal;
						updateBatch.SetCommand(BatchWriter.BatchOperation.Update, selectCommand);
						updateBatch.AddValue(StringResolver.Get(-1292764141), unitPrice);
						updateBatch.AddValue(StringResolver.Get(-1292790349), lineTotal);
						updateBatch.AddValue(StringResolver.Get(-1292813033), code);
						updateBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
						updateBatch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineId, string.Empty);
						updateBatch.AddCommand();
						if (AppSettings.CostingMethod == AppSettings.CalculationMode.Average) {
							calculator.UpdateStockCard(cardId, code, entryDate, accountType, categoryEdit.Text, DataHelper.ToText(row[StringResolver.Get(-1292764193)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]), DataHelper.ToText(row[StringResolver.Get(-1292763996)]), unitPrice, addedCost, addedTax, discount, ref updateBatch);
							calculator.ReplaceStock(oldItem, originalCode, oldUnit, (-1) * oldQuantity, oldDiscount, categoryEdit.Text, newUnit, quantity, discount, stockLocation, false, ref updateBatch);
						} else if (AppSettings.CostingMethod == AppSettings.CalculationMode.Fifo) {
							decimal oldNetPrice = DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292764141)]) - calculator.GetDiscount(DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292875567)]), null);
							decimal oldBatchCost = DataHelper.ToDecimal(oldLine[StringResolver.Get(-1292745063)]);
							decimal netPrice = DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]) - calculator.GetDiscount(DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]), DataHelper.ToDecimal(row[StringResolver.Get(-1292875567)]), null);
							decimal batchCost = DataHelper.ToDecimal(row[StringResolver.Get(-1292745063)]);
							calculator.UpdateBatch(lineId, code, newItem, originalCode, oldQuantity, oldUnit, oldNetPrice, oldBatchCost, categoryEdit.Text, quantity, newUnit, netPrice, batchCost, ref updateBatch);
						}
					}
					// Every grid row counts toward progress here, whichever branch handled it.
					processed++;
					if (!suppressMessages) {
						DataHelper.UpdateProgress((decimal)table.Rows.Count, processed, 20, 80);
					}
				}
			}
			oldRows = null;
			// The rename is queued after the line commands, which already write code into each
			// line.
			if (!documentId.Equals(code)) {
				receipts.RenameDocument(documentId, code, ref updateBatch);
			}
			// Header totals are matched on code, because the header update queued earlier already
			// moves the header to that key when the batch runs.
			updateBatch.SetCommand(BatchWriter.BatchOperation.Update, insertCommand);
			updateBatch.AddValue(StringResolver.Get(-1292782082), total);
			updateBatch.AddValue(StringResolver.Get(-1292203579), total);
			updateBatch.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), code, string.Empty);
			// Journal entries stored under the old id are deleted before new ones are posted, so
			// re-saving replaces the entries rather than adding to them.
			journal.DeleteEntries(documentId, ref updateBatch);
			decimal journalTotal;
			string noteText;
			journalTotal = default(decimal);
			noteText = string.Empty;
			noteText = (noteEdit.Text);
			string errorText;
			journalTotal = total;
			PostLedgerEntries(ref updateBatch, noteText, StringResolver.Get(-1292813270), StringResolver.Get(-1292826764), entryDate);
			journal.AddEntry(string.Empty, 0, string.Empty, ref entryCount, ledgerAccount, journalTotal, StringResolver.Get(-1292826844), 0, string.Empty, 0, string.Empty, 0, unitName, string.Empty, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, 0, code, StringResolver.Get(-1292826708), entryDate, StringResolver.Get(-1292814171), noteText, Convert.ToString(codePrefixEdit.EditValue), Convert.ToString(rateCombo.EditValue), Convert.ToDecimal(exchangeRateEdit.EditValue), DefaultOptions.ProjectCode, accountType, ref updateBatch);
			entryCount = 0;
			// Runs every queued reversal, update, rename and journal command as one batch; the
			// batch reference is then dropped.
			status = updateBatch.Execute(out errorText);
			updateBatch = null;
			// Success mirrors new mode, except that views are refreshed and the progress bar is
			// set to 100 only for interactive saves.
			if (status == 0) {
				if (!suppressMessages) {
					AuditLog.Write(AuditLog.AuditAction.Save, accountType, StringResolver.Get(-1292006900), string.Empty, code, AuditLog.AuditSource.Edit, AccessChecker.UserName, AppSettings.BranchCode, DataHelper.GetComputerName(), AppSettings.DatabaseName, System.DateTime.Now, AppInfo.AppName, System.Windows.Forms.Application.ProductVersion, authorizationCode);
				}
				result = 0;
				documentId = code;
				originalCode = categoryEdit.Text;
				if (!suppressMessages) {
					LoadHeader(code);
				}
				text = string.Format(StringResolver.Get(-1292803327), code);
				message = text;
				if (showMessage) {
					if (!suppressMessages) {
						string notice = comboBinder.GetDateNotice(entryDate);
						if (notice != string.Empty) {
							text += notice;
						}
					}
					MessageBox.Show(text, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				editMode = DataHelper.EditMode.ProcessState;
				ApplyModeState();
				if (!suppressMessages) {
					RefreshOpenViews();
					DataHelper.SetStatus(Messages.Ready);
					DataHelper.ShowProgress(100);
				}
			} else {
				// On failure the result stays -1 and the form stays in edit mode. Only message and
				// the optional error dialog report the problem.
				message = errorText;
				text = string.Format(StringResolver.Get(-1292203743), code);
				if (showMessage) {
					DialogLauncher.ShowMessageDialog(text, errorText);
				}
			}
		}
		return result;
	}
}
