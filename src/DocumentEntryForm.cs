/*
 * Saves the document on the form, either inserting a new record or updating the one loaded under
 * savedCode. It returns -1 when a check stops the save, 0 when the batch commits and 1 when the
 * commit fails. SaveRecord runs permission checks, then field and line checks, and then builds one
 * BatchWriter before handing it to Commit. That writer holds the header statement, statements for
 * the grid lines, ItemWriter.TakeFromOrder calls, and detail and ledger postings. The form fields
 * editMode, savedCode, savedCategory, isDraft and entryCounter are shared state: the save reads
 * them to choose a path, and on success it sets savedCode and savedCategory to the saved values
 * and editMode to View. When isDraft is set, progress, audit and reload steps are skipped.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class DocumentEntryForm : XtraForm
{
	#region Save and update methods ...
	/// <summary>
	/// display decides whether outcome dialogs are shown, and statusString returns the outcome text
	/// to the caller. Many input checks still show their warning when display is false. The method
	/// also returns -1 when editMode is neither Add nor Edit, because only those two branches
	/// assign result after the checks.
	/// </summary>
	private int SaveRecord(bool display, out string statusString)
	{
		// An out parameter must be assigned before any return, and the method has many early
		// returns below.
		statusString = string.Empty;

		BatchWriter updateBatch;
		BatchWriter insertBatch;
		string message;
		string code;
		// Starts at -1, so every early return reports "not saved"; only the Commit outcome sets it
		// to 0 or 1.
		int result = -1;

		// Saving an edited non-draft document without includeSummaries needs Edit-level access
		// from aop. The authorizationCode that aop fills is written to the header later when it
		// has text. In every other case this check is skipped, and authorizationCode keeps the
		// value it held before.
		if (editMode == DataHelper.EditMode.Edit && !isDraft && !includeSummaries && !accessChecker.aop(StringResolver.sen(-1291995860), AccessChecker.AccessLevel.Edit, true, out authorizationCode))
		{
			return result;
		}

		AccessChecker2 permission = new AccessChecker2(AppContext.svo, permissionContext);

		// This second check, uwq on documentType and currentUser, applies in every mode. When it
		// fails, the method returns -1 without showing a message from here.
		if (!permission.uwq(documentType, StringResolver.sen(-1292817311), StringResolver.sen(-1292806155), currentUser))
		{
			return result;
		}

		// Grid editing is ended before the lines are taken from the grid's data source further
		// down.
		EndGridEdit();

		message = string.Empty;
		int validation;
		DateTime date;
		int counter;
		DataTable lines, existingLines;
		string note;
		string lineCode;
		string errorText = string.Empty;

		validation = -1;
		// In Add mode code may be replaced by a generated value below. In Edit mode it is compared
		// with savedCode to detect a rename.
		code = codeEdit.Text.Trim();
		// The period check runs before the field checks. Its own text comes back through
		// statusString, and display is passed on to it.
		if (!Messages.CheckPeriod(dateEdit.DateTime, display, out statusString))
		{
			return result;
		}

		// From here on, each missing input shows a warning, focuses its control and returns -1,
		// whatever the value of display.
		if (codeEdit.Text.Trim().Equals(string.Empty))
		{
			message = StringResolver.sen(-1292802673);
			MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			codeEdit.Focus();
			codeEdit.EditValue = code;
			return result;
		}
		if (dateEdit.EditValue == null)
		{
			message = StringResolver.sen(-1292802648);
			MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			dateEdit.Focus();
			return result;
		}

		// Convert.ToString turns null into an empty string, so an unset customer and a blank
		// customer both stop the save.
		if (Convert.ToString(customerLookup.EditValue).Trim().Equals(string.Empty))
		{
			message = StringResolver.sen(-1292026745);
			MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			customerLookup.Focus();
			return result;
		}

		if (categoryCombo.EditValue == null)
		{
			message = StringResolver.sen(-1292803440);
			MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			categoryCombo.Focus();
			return result;
		}

		// The grid is expected to be bound to a DataTable. A null source and a table with no rows
		// get the same message.
		lines = (DataTable)gridControl.DataSource;

		if (lines == null)
		{
			message = StringResolver.sen(-1292782358);
			MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return result;
		}
		if (lines.Rows.Count == 0)
		{
			message = StringResolver.sen(-1292782358);
			MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return result;
		}

		// Non-draft saves check categoryCombo2's value with IsWarehouseOpen. In Add mode the check
		// runs every time. In Edit mode it runs only when a category was saved before and the
		// current value differs from it, so an unchanged category is not checked again.
		if (!isDraft)
		{
			if (editMode == DataHelper.EditMode.Edit)
			{
				if (savedCategory != string.Empty && categoryCombo2.EditValue.ToString() != savedCategory)
				{
					bool categoryValid = RecordService.IsWarehouseOpen(categoryCombo2.EditValue.ToString());

					message = string.Empty;

					if (!categoryValid)
					{
						// The warning puts the rejected category value between two resolved text
						// pieces.
						message = StringResolver.sen(-1292202740) + categoryCombo2.EditValue.ToString() + StringResolver.sen(-1292203314);
						MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return result;
					}
				}
			}
			else
			{
				bool categoryValid = RecordService.IsWarehouseOpen(categoryCombo2.EditValue.ToString());

				message = string.Empty;

				if (!categoryValid)
				{
					message = StringResolver.sen(-1292202740) + categoryCombo2.EditValue.ToString() + StringResolver.sen(-1292203314);
					MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return result;
				}
			}
		}

		if (!isDraft)
		{
			DataHelper.SetProgress(10);
		}

		// A result of 1 from ValidateLineCounts stops the save. Only drafts get a status text for
		// it here; non-drafts get no message from this method.
		validation = ValidateLineCounts(false);

		if (validation == 1)
		{
			if (isDraft)
			{
				message = StringResolver.sen(-1292203864);
				statusString = message;
			}

			return result;
		}

		// date is a default that each branch overwrites. counter counts processed lines for
		// progress reports.
		date = DateTime.Now;
		counter = 0;

		if (editMode == DataHelper.EditMode.Add)
		{
			// In Add mode, a code that equals the resolved value after upper-casing is replaced by
			// GenerateDocumentCode. code is then read again from the editor, so the generated
			// value is the one checked and stored.
			if (codeEdit.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
			{
				GenerateDocumentCode();
				code = codeEdit.Text.Trim();
			}

			// The code must be free in both documentType and secondaryTable. A count of 1 in
			// either table stops the save with the same duplicate message.
			validation = dataAccess.Count(documentType, StringResolver.sen(-1292813033), code);

			if (validation == 1)
			{
				message = string.Format(StringResolver.sen(-1292803575), code);
				MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				codeEdit.Focus();
				return result;
			}

			validation = dataAccess.Count(secondaryTable, StringResolver.sen(-1292813033), code);

			if (validation == 1)
			{
				message = string.Format(StringResolver.sen(-1292803575), code);
				MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				codeEdit.Focus();
				return result;
			}

			// An editable date keeps the chosen day but takes the local clock's hour, minute and
			// second, dropping milliseconds. Saving at 14:05:30 stores the picked day at 14:05:30.
			// With a read-only editor, the value comes from ItemWriter.GetServerTime instead.
			if (!dateEdit.Properties.ReadOnly)
			{
				date = new DateTime(dateEdit.DateTime.Year, dateEdit.DateTime.Month, dateEdit.DateTime.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
			}
			else
			{
				date = ItemWriter.GetServerTime();
			}

			// When limitSetting converts to true, ebe checks detailsTable against the date. Any
			// non-empty message stops the save; the dialog appears only when display is set, but
			// statusString gets the text either way.
			if (DataHelper.ToBool(limitSetting))
			{
				message = RecordService.ebe(detailsTable, date);
				if (message != string.Empty)
				{
					statusString = message;

					if (display)
					{
						MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}

					return result;
				}
			}

			// The header insert is the batch's first statement, and Reset runs on the new writer
			// before the first Begin. percentEdit's value goes into two columns, several columns
			// start at 0, and the authorization column is added only when authorizationCode has
			// text.
			insertBatch = new BatchWriter();
			insertBatch.Reset();
			insertBatch.Begin(BatchWriter.BatchOperation.Insert, documentType);
			insertBatch.AddValue(StringResolver.sen(-1292813033), code);
			insertBatch.AddValue(StringResolver.sen(-1292803106), accountEdit.EditValue);
			insertBatch.AddValue(StringResolver.sen(-1292199483), categoryCombo2.EditValue);
			insertBatch.AddValue(StringResolver.sen(-1292807496), date);
			insertBatch.AddValue(StringResolver.sen(-1292819850), currentUser);
			insertBatch.AddValue(StringResolver.sen(-1292803160), customerLookup.EditValue);
			insertBatch.AddValue(StringResolver.sen(-1292203923), descriptionEdit.EditValue);
			insertBatch.AddValue(StringResolver.sen(-1292812728), categoryCombo.EditValue);
			insertBatch.AddValue(StringResolver.sen(-1292803073), rateEdit.EditValue);
			insertBatch.AddValue(StringResolver.sen(-1292807592), noteEdit.EditValue.ToString());
			insertBatch.AddValue(StringResolver.sen(-1292203910), extraField1);
			insertBatch.AddValue(StringResolver.sen(-1292204022), extraField2);
			insertBatch.AddValue(StringResolver.sen(-1291996447), extraField3);
			insertBatch.AddValue(StringResolver.sen(-1292782082), percentEdit.EditValue);
			insertBatch.AddValue(StringResolver.sen(-1292203579), percentEdit.EditValue);
			insertBatch.AddValue(StringResolver.sen(-1292803177), referenceEdit.EditValue);
			insertBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
			insertBatch.AddValue(StringResolver.sen(-1292203551), locationCode);
			insertBatch.AddValue(StringResolver.sen(-1292209373), 0);
			insertBatch.AddValue(StringResolver.sen(-1292203705), 0);
			insertBatch.AddValue(StringResolver.sen(-1292511963), 0);
			insertBatch.AddValue(StringResolver.sen(-1292203692), 0);
			insertBatch.AddValue(StringResolver.sen(-1292209663), terminalId);
			insertBatch.AddValue(StringResolver.sen(-1292153344), 0);
			insertBatch.AddValue(StringResolver.sen(-1292803173), AppSettings.UserName);
			insertBatch.AddValue(StringResolver.sen(-1292507589), DataHelper.GetMachineName());
			if (!string.IsNullOrEmpty(authorizationCode))
			{
				insertBatch.AddValue(StringResolver.sen(-1292803254), authorizationCode);
			}
			insertBatch.EndStatement();
			// Progress moves to 20 once the header statement is in the batch, for non-drafts only.
			if (!isDraft) DataHelper.SetProgress(20);

			// Each grid row becomes one line insert followed by a TakeFromOrder call on the same
			// batch, so the line statements and their stock calls stay in grid order.
			foreach (DataRow row in lines.Rows)
			{
				DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
				DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
				DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
				DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
				DataHelper.ToText(row[StringResolver.sen(-1292658103)]);

				// A line code is the document code with the row's own code appended: document code
				// D100 and row value 001 give D100001. In Edit mode only newly inserted rows get
				// this prefix.
				lineCode = code + DataHelper.ToText(row[StringResolver.sen(-1292813052)]);

				decimal lineAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);

				insertBatch.Begin(BatchWriter.BatchOperation.Insert, primaryQuery);
				insertBatch.AddValue(StringResolver.sen(-1292813052), lineCode);
				insertBatch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
				insertBatch.AddValue(StringResolver.sen(-1292813033), code);
				insertBatch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(row[StringResolver.sen(-1292764032)]));
				insertBatch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
				insertBatch.AddValue(StringResolver.sen(-1292202819), DataHelper.ToDecimal(row[StringResolver.sen(-1292202819)]));
				insertBatch.AddValue(StringResolver.sen(-1292025873), DataHelper.ToDecimal(row[StringResolver.sen(-1292025873)]));
				insertBatch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
				insertBatch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
				insertBatch.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]));
				insertBatch.AddValue(StringResolver.sen(-1292875628), DataHelper.ToDecimal(row[StringResolver.sen(-1292875628)]));
				insertBatch.AddValue(StringResolver.sen(-1292875691), DataHelper.ToDecimal(row[StringResolver.sen(-1292875691)]));
				insertBatch.AddValue(StringResolver.sen(-1292875758), DataHelper.ToDecimal(row[StringResolver.sen(-1292875758)]));
				insertBatch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
				insertBatch.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(row[StringResolver.sen(-1292875567)]));
				insertBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
				insertBatch.AddValue(StringResolver.sen(-1292202913), DataHelper.ToText(row[StringResolver.sen(-1292202913)]));
				insertBatch.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(row[StringResolver.sen(-1292219442)]));
				insertBatch.AddValue(StringResolver.sen(-1292658063), DataHelper.ToText(row[StringResolver.sen(-1292658063)]));
				insertBatch.AddValue(StringResolver.sen(-1292534219), lineAmount);
				insertBatch.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(row[StringResolver.sen(-1292744732)]));
				insertBatch.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(row[StringResolver.sen(-1292660283)]));
				insertBatch.EndStatement();

				// TakeFromOrder receives zero as the earlier quantity and the row's quantity as
				// the new one. Lines added during an edit use the same pattern.
				ItemWriter.TakeFromOrder(DataHelper.ToText(row[StringResolver.sen(-1292202913)]), descriptionEdit.Text, DataHelper.ToText(row[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292202819)]), decimal.Zero, DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), ref insertBatch);

				counter++;

				if (!isDraft)
				{
					// The progress call receives the row count as the total, the running counter,
					// and the values 20 and 80.
					DataHelper.UpdateProgress((decimal)lines.Rows.Count, counter, 20, 80);
				}
			}

			// When savedCode differs from the code being saved, BuildDeleteQuery adds its
			// statements for that pair of codes to the batch.
			if (!savedCode.Equals(code))
			{
				codeTracker.BuildDeleteQuery(savedCode, code, ref insertBatch);
			}

			// In Add mode SyncDetailLines receives the new code, while the Edit branch passes
			// savedCode.
			SyncDetailLines(ref insertBatch, code, date);

			PostDetails(ref insertBatch);

			note = noteEdit.Text;

			// ledgerTotal starts at zero and is passed by ref through three PostLedgerLines calls,
			// one per resolved key, so it ends as whatever those calls add up. That total then
			// goes to aeyl together with ledgerAccount.
			decimal ledgerTotal = 0;

			PostLedgerLines(ref insertBatch, note, StringResolver.sen(-1292817345), date, ref ledgerTotal);
			PostLedgerLines(ref insertBatch, note, StringResolver.sen(-1292657589), date, ref ledgerTotal);
			PostLedgerLines(ref insertBatch, note, StringResolver.sen(-1292657583), date, ref ledgerTotal);

			// Most argument groups of aeyl are empty strings and zeros. The filled ones are
			// entryCounter, paymentMethod, ledgerAccount with ledgerTotal, the code, date and
			// note, and the header values from accountEdit, categoryCombo and rateEdit.
			LedgerWriter.aeyl(string.Empty, decimal.Zero, string.Empty, ref entryCounter,
				string.Empty, decimal.Zero, string.Empty, 0,
				string.Empty, decimal.Zero, string.Empty, 0,
				paymentMethod, string.Empty, string.Empty, 0,
				string.Empty, decimal.Zero, string.Empty, 0,
				string.Empty, decimal.Zero, string.Empty, 0,
				string.Empty, decimal.Zero, string.Empty, 0,
				string.Empty, decimal.Zero, string.Empty, 0,
				string.Empty, decimal.Zero, string.Empty, 0,
				string.Empty, decimal.Zero, string.Empty, 0,
				ledgerAccount, ledgerTotal, StringResolver.sen(-1292826764), 0, code, StringResolver.sen(-1292826708), date, StringResolver.sen(-1292814171), note,
				Convert.ToString(accountEdit.EditValue), Convert.ToString(categoryCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyk, currentUser, ref insertBatch);

			// entryCounter is passed by ref to aeyl above. It is reset to 0 afterwards, so the
			// next save starts it from 0.
			entryCounter = 0;

			// Commit returns 0 on success and any other value on failure, with the failure text in
			// errorText. The writer reference is cleared after the call.
			validation = insertBatch.Commit(out errorText);

			insertBatch = null;

			if (validation == 0)
			{
				// Only non-draft saves write an audit entry, marked with AuditSource.New in this
				// branch.
				if (!isDraft)
				{
					AuditLog.Write(AuditLog.AuditAction.Save, currentUser, StringResolver.sen(-1291996421), string.Empty, code, AuditLog.AuditSource.New, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, authorizationCode);
				}

				// savedCode and savedCategory now hold the saved values, so a later call takes the
				// saved record as its reference. savedCategory comes from the combo's Text, while
				// the category check above compares it with EditValue.
				savedCode = code;
				savedCategory = categoryCombo2.Text;

				if (!isDraft)
				{
					// Non-drafts are reloaded under the saved code after a successful commit.
					LoadDocument(code);
				}

				message = string.Format(StringResolver.sen(-1292803327), code);

				statusString = message;

				if (display)
				{
					if (!isDraft)
					{
						// The notice from GetPeriodNotice is appended only to the dialog text.
						// statusString was already set without it.
						string notice = RecordService.GetPeriodNotice(date);

						if (notice != string.Empty)
						{
							message += notice;
						}
					}

					MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

				// A successful save leaves the form in View mode, and ApplyEditMode and
				// UpdateToolbar then refresh the controls.
				editMode = DataHelper.EditMode.View;

				ApplyEditMode();
				UpdateToolbar();

				if (!isDraft)
				{
					DataHelper.SetStatus(Messages.uzk);
				}

				result = 0;
			}
			else
			{
				// A Commit result of -2 switches editMode to Edit, so the next call of SaveRecord
				// takes the Edit branch. Any other failure code leaves editMode as Add.
				if (validation == -2)
				{
					editMode = DataHelper.EditMode.Edit;
				}

				// In Add mode statusString carries the writer's error text, while the dialog shows
				// the formatted message with that text as details.
				statusString = errorText;

				message = string.Format(StringResolver.sen(-1292203743), code);

				if (display)
				{
					DialogLauncher.ShowMessageDialog(message, errorText);
				}

				result = 1;
			}
		}
		else
			if (editMode == DataHelper.EditMode.Edit)
			{
				// Edit branch. A code equal to the value that triggers generation in Add mode is
				// refused here. Non-drafts see a warning and get focus on the code editor; drafts
				// only get statusString.
				if (codeEdit.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
				{
					message = string.Format(StringResolver.sen(-1292803850), code);
					statusString = message;

					if (!isDraft)
					{
						MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						codeEdit.Focus();
					}
					return result;
				}

				// A count of 0 under savedCode means the stored document is not found. The form is
				// then set to None mode, and -1 is returned.
				validation = dataAccess.Count(documentType, StringResolver.sen(-1292813033), savedCode);

				if (validation == 0)
				{
					message = string.Format(StringResolver.sen(-1292803927), savedCode);
					MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

					editMode = DataHelper.EditMode.None;
					ApplyEditMode();
					return result;
				}

				// A rename needs the new code to be free in both tables. It is also refused while
				// HasChangedLines reports changes in the grid, and that refusal puts savedCode
				// back into the editor.
				if (!code.Equals(savedCode))
				{
					validation = dataAccess.Count(documentType, StringResolver.sen(-1292813033), code);

					if (validation == 1)
					{
						message = string.Format(StringResolver.sen(-1292803575), code);
						MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						codeEdit.Focus();
						return result;
					}

					validation = dataAccess.Count(secondaryTable, StringResolver.sen(-1292813033), code);

					if (validation == 1)
					{
						message = string.Format(StringResolver.sen(-1292803575), code);
						MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						codeEdit.Focus();
						return result;
					}

					if (DataHelper.HasChangedLines(lines))
					{
						message = string.Format(StringResolver.sen(-1292192043), code);
						MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						codeEdit.Focus();
						codeEdit.Text = savedCode;
						return result;
					}
				}

				// Edit mode keeps the editor's own date and time, rebuilt to whole seconds.
				date = new DateTime(dateEdit.DateTime.Year, dateEdit.DateTime.Month, dateEdit.DateTime.Day, dateEdit.DateTime.Hour, dateEdit.DateTime.Minute, dateEdit.DateTime.Second);

				if (DataHelper.ToBool(limitSetting))
				{
					message = RecordService.ebe(detailsTable, date);
					if (message != string.Empty)
					{
						statusString = message;

						if (display)
						{
							MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}

						return result;
					}
				}

				// The header update writes code as a value, so a rename is stored here, while
				// AddWhere matches the row under savedCode. Drafts skip two columns: one taken
				// from referenceEdit and one set to DateTime.Now.
				updateBatch = new BatchWriter();
				updateBatch.Reset();
				updateBatch.Begin(BatchWriter.BatchOperation.Update, documentType);
				updateBatch.AddValue(StringResolver.sen(-1292813033), code);
				updateBatch.AddValue(StringResolver.sen(-1292807496), date);
				updateBatch.AddValue(StringResolver.sen(-1292819850), currentUser);
				updateBatch.AddValue(StringResolver.sen(-1292803160), customerLookup.EditValue);
				updateBatch.AddValue(StringResolver.sen(-1292203923), descriptionEdit.EditValue);
				updateBatch.AddValue(StringResolver.sen(-1292812728), categoryCombo.EditValue);
				updateBatch.AddValue(StringResolver.sen(-1292803073), rateEdit.EditValue);
				updateBatch.AddValue(StringResolver.sen(-1292199483), categoryCombo2.EditValue);
				updateBatch.AddValue(StringResolver.sen(-1292807592), noteEdit.EditValue.ToString());
				updateBatch.AddValue(StringResolver.sen(-1292203910), extraField1);
				updateBatch.AddValue(StringResolver.sen(-1292204022), extraField2);
				updateBatch.AddValue(StringResolver.sen(-1291996447), extraField3);
				updateBatch.AddValue(StringResolver.sen(-1292782082), percentEdit.EditValue);
				updateBatch.AddValue(StringResolver.sen(-1292203579), percentEdit.EditValue);
				if (!isDraft)
				{
					updateBatch.AddValue(StringResolver.sen(-1292804050), referenceEdit.EditValue);
					updateBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
				}
				updateBatch.AddValue(StringResolver.sen(-1292203551), locationCode);
				if (!string.IsNullOrEmpty(authorizationCode))
				{
					updateBatch.AddValue(StringResolver.sen(-1292803254), authorizationCode);
				}
				updateBatch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), savedCode, string.Empty);
				updateBatch.EndStatement();
				if (!isDraft) DataHelper.SetProgress(20);

				string linesQuery = StringResolver.sen(-1291996518);
				existingLines = null;

				// Reads the lines as they are stored now, under the saved code, before this batch
				// runs, to compare them with the grid. A positive return from the read aborts the
				// save with -1 and the failed-save message.
				updateBatch.mdu(BatchWriter.BatchOperation.Select);
				updateBatch.SetSql(linesQuery);
				// The select is keyed by savedCode, because during a rename the stored lines still
				// carry the old document code.
				updateBatch.AddValue(StringResolver.sen(-1292813033), savedCode);

				if (updateBatch.Query(ref existingLines) > 0)
				{
					message = string.Format(StringResolver.sen(-1292203743), code);

					statusString = message;

					if (display)
					{
						DialogLauncher.ShowMessageDialog(message, string.Empty);
					}

					return result;
				}

				// counter restarts for the removal pass.
				counter = 0;

				// Removal pass: each stored line whose code is missing from the grid gets, in this
				// order, PostAdjustments, a TakeFromOrder call from its stored quantity down to
				// zero, and a Delete by line code.
				if (existingLines != null)
				{
					foreach (DataRow existing in existingLines.Rows)
					{
						lineCode = DataHelper.ToText(existing[StringResolver.sen(-1292813052)]);

						DataHelper.ToText(existing[StringResolver.sen(-1292819850)]);
						DataHelper.ToText(existing[StringResolver.sen(-1292658103)]);

						if (DataHelper.FindRowIndex(lines, StringResolver.sen(-1292813052), lineCode) == -1)
						{
							// removedRow is found again in existingLines by the same line code.
							// Its quantity and fields therefore come from the stored line, not
							// from the grid.
							DataRow removedRow = DataHelper.FindRow(existingLines, StringResolver.sen(-1292813052), lineCode);

							decimal removedQuantity = DataHelper.ToDecimal(removedRow[StringResolver.sen(-1292803198)]);

							PostAdjustments(DataHelper.ToText(existing[StringResolver.sen(-1292813033)]), DataHelper.ToText(existing[StringResolver.sen(-1292813052)]), ref updateBatch);

							ItemWriter.TakeFromOrder(DataHelper.ToText(removedRow[StringResolver.sen(-1292202913)]), descriptionEdit.Text, DataHelper.ToText(existing[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(removedRow[StringResolver.sen(-1292202819)]), removedQuantity, decimal.Zero, ref updateBatch);

							updateBatch.Begin(BatchWriter.BatchOperation.Delete, primaryQuery);
							updateBatch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineCode, string.Empty);
							updateBatch.EndStatement();

							counter++;

							if (!isDraft)
							{
								// The progress total here is the grid's row count, not the number
								// of removed lines, and 20 is passed for both of the last two
								// arguments.
								DataHelper.UpdateProgress((decimal)lines.Rows.Count, counter, 20, 20);
							}
						}
					}
				}

				// Each grid row is handled by its row-state value: one value updates the row fully
				// and corrects stock from the old quantity to the new one, another inserts a new
				// line, and any other value only rewrites the document code and one field.
				if (existingLines != null)
				{
					// counter restarts for the grid pass. This pass runs only when existingLines
					// is not null; when it is null, the grid rows produce no statements.
					counter = 0;

					foreach (DataRow row in lines.Rows)
					{
						lineCode = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);

						if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793913)))
						{
							// oldRow is the stored line with the same code. The update keeps
							// lineCode as stored and writes code into the document-code column, so
							// after a rename the line points at the new code.
							DataRow oldRow = DataHelper.FindRow(existingLines, StringResolver.sen(-1292813052), lineCode);

							DataHelper.ToText(row[StringResolver.sen(-1292202913)]);
							string oldItem = DataHelper.ToText(oldRow[StringResolver.sen(-1292764032)]);
							DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
							DataHelper.ToText(oldRow[StringResolver.sen(-1292763996)]);
							DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
							decimal oldQuantity = DataHelper.ToDecimal(oldRow[StringResolver.sen(-1292803198)]);
							decimal newQuantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
							DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
							DataHelper.ToText(row[StringResolver.sen(-1292658103)]);
							decimal lineAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);

							updateBatch.Begin(BatchWriter.BatchOperation.Update, primaryQuery);
							updateBatch.AddValue(StringResolver.sen(-1292813052), lineCode);
							updateBatch.AddValue(StringResolver.sen(-1292813033), code);
							updateBatch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
							updateBatch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(row[StringResolver.sen(-1292764032)]));
							updateBatch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
							updateBatch.AddValue(StringResolver.sen(-1292202819), DataHelper.ToDecimal(row[StringResolver.sen(-1292202819)]));
							updateBatch.AddValue(StringResolver.sen(-1292025873), DataHelper.ToDecimal(row[StringResolver.sen(-1292025873)]));
							updateBatch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
							updateBatch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
							updateBatch.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]));
							updateBatch.AddValue(StringResolver.sen(-1292875628), DataHelper.ToDecimal(row[StringResolver.sen(-1292875628)]));
							updateBatch.AddValue(StringResolver.sen(-1292875691), DataHelper.ToDecimal(row[StringResolver.sen(-1292875691)]));
							updateBatch.AddValue(StringResolver.sen(-1292875758), DataHelper.ToDecimal(row[StringResolver.sen(-1292875758)]));
							updateBatch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
							updateBatch.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(row[StringResolver.sen(-1292875567)]));
							updateBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
							updateBatch.AddValue(StringResolver.sen(-1292202913), DataHelper.ToText(row[StringResolver.sen(-1292202913)]));
							updateBatch.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(row[StringResolver.sen(-1292219442)]));
							updateBatch.AddValue(StringResolver.sen(-1292658063), DataHelper.ToText(row[StringResolver.sen(-1292658063)]));
							updateBatch.AddValue(StringResolver.sen(-1292534219), lineAmount);
							updateBatch.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(row[StringResolver.sen(-1292744732)]));
							updateBatch.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(row[StringResolver.sen(-1292660283)]));
							updateBatch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineCode, string.Empty);
							updateBatch.EndStatement();

							// TakeFromOrder receives the stored row's text field and item, the
							// grid row's value, and then the old and new quantities. A line
							// changed from 5 to 8 passes 5 and 8.
							ItemWriter.TakeFromOrder(DataHelper.ToText(oldRow[StringResolver.sen(-1292202913)]), descriptionEdit.Text, oldItem, DataHelper.ToDecimal(row[StringResolver.sen(-1292202819)]), oldQuantity, newQuantity, ref updateBatch);
						}
						else if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
						{
							DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
							DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
							DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
							DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
							DataHelper.ToText(row[StringResolver.sen(-1292658103)]);

							// Lines added during an edit get the prefixed code built from the
							// current code, as in Add mode.
							string newLineCode = code + DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
							decimal lineAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);

							updateBatch.Begin(BatchWriter.BatchOperation.Insert, primaryQuery);
							updateBatch.AddValue(StringResolver.sen(-1292813052), newLineCode);
							updateBatch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
							updateBatch.AddValue(StringResolver.sen(-1292813033), code);
							updateBatch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(row[StringResolver.sen(-1292764032)]));
							updateBatch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
							updateBatch.AddValue(StringResolver.sen(-1292202819), DataHelper.ToDecimal(row[StringResolver.sen(-1292202819)]));
							updateBatch.AddValue(StringResolver.sen(-1292025873), DataHelper.ToDecimal(row[StringResolver.sen(-1292025873)]));
							updateBatch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
							updateBatch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
							updateBatch.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]));
							updateBatch.AddValue(StringResolver.sen(-1292875628), DataHelper.ToDecimal(row[StringResolver.sen(-1292875628)]));
							updateBatch.AddValue(StringResolver.sen(-1292875691), DataHelper.ToDecimal(row[StringResolver.sen(-1292875691)]));
							updateBatch.AddValue(StringResolver.sen(-1292875758), DataHelper.ToDecimal(row[StringResolver.sen(-1292875758)]));
							updateBatch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
							updateBatch.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(row[StringResolver.sen(-1292875567)]));
							updateBatch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
							updateBatch.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(row[StringResolver.sen(-1292219442)]));
							updateBatch.AddValue(StringResolver.sen(-1292658063), DataHelper.ToText(row[StringResolver.sen(-1292658063)]));
							updateBatch.AddValue(StringResolver.sen(-1292202913), DataHelper.ToText(row[StringResolver.sen(-1292202913)]));
							updateBatch.AddValue(StringResolver.sen(-1292534219), lineAmount);
							updateBatch.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(row[StringResolver.sen(-1292744732)]));
							updateBatch.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(row[StringResolver.sen(-1292660283)]));
							updateBatch.EndStatement();

							ItemWriter.TakeFromOrder(DataHelper.ToText(row[StringResolver.sen(-1292202913)]), descriptionEdit.Text, DataHelper.ToText(row[StringResolver.sen(-1292764032)]), DataHelper.ToDecimal(row[StringResolver.sen(-1292202819)]), decimal.Zero, DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), ref updateBatch);
						}
						else
						{
							// Rows with any other state value get only an update of the document
							// code and one integer field, keyed by the stored line code. Their
							// quantities and other columns are not written, and no TakeFromOrder
							// call is made for them.
							DataRow oldRow = DataHelper.FindRow(existingLines, StringResolver.sen(-1292813052), lineCode);

							DataHelper.ToText(oldRow[StringResolver.sen(-1292764032)]);
							DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
							DataHelper.ToText(oldRow[StringResolver.sen(-1292763996)]);
							DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
							DataHelper.ToDecimal(oldRow[StringResolver.sen(-1292803198)]);
							DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
							DataHelper.ToText(row[StringResolver.sen(-1292819850)]);
							DataHelper.ToText(row[StringResolver.sen(-1292658103)]);

							updateBatch.Begin(BatchWriter.BatchOperation.Update, primaryQuery);
							updateBatch.AddValue(StringResolver.sen(-1292813052), lineCode);
							updateBatch.AddValue(StringResolver.sen(-1292813033), code);
							updateBatch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(row[StringResolver.sen(-1292803230)]));
							updateBatch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineCode, string.Empty);
							updateBatch.EndStatement();
						}

						// Every grid row counts toward progress, whatever its state value.
						counter++;

						if (!isDraft)
						{
							DataHelper.UpdateProgress((decimal)lines.Rows.Count, counter, 20, 80);
						}
					}
				}

				existingLines = null;

				if (!isDraft)
				{
					// Progress is set to 100 here, before the detail, ledger and commit steps, and
					// set again after a successful commit.
					DataHelper.SetProgress(100);
				}

				if (!savedCode.Equals(code))
				{
					codeTracker.BuildDeleteQuery(savedCode, code, ref updateBatch);
				}

				// SyncDetailLines receives savedCode here, where Add mode passes the new code.
				SyncDetailLines(ref updateBatch, savedCode, date);

				PostDetails(ref updateBatch);

				// The DeleteJournal statement for savedCode enters the batch before the ledger
				// postings. The postings are then built from the current values, as in Add mode.
				LedgerWriter.DeleteJournal(savedCode, ref updateBatch);

				note = noteEdit.Text;

				decimal ledgerTotal = 0;

				PostLedgerLines(ref updateBatch, note, StringResolver.sen(-1292817345), date, ref ledgerTotal);
				PostLedgerLines(ref updateBatch, note, StringResolver.sen(-1292657589), date, ref ledgerTotal);
				PostLedgerLines(ref updateBatch, note, StringResolver.sen(-1292657583), date, ref ledgerTotal);

				LedgerWriter.aeyl(string.Empty, decimal.Zero, string.Empty, ref entryCounter,
					string.Empty, decimal.Zero, string.Empty, 0,
					string.Empty, decimal.Zero, string.Empty, 0,
					paymentMethod, string.Empty, string.Empty, 0,
					string.Empty, decimal.Zero, string.Empty, 0,
					string.Empty, decimal.Zero, string.Empty, 0,
					string.Empty, decimal.Zero, string.Empty, 0,
					string.Empty, decimal.Zero, string.Empty, 0,
					string.Empty, decimal.Zero, string.Empty, 0,
					string.Empty, decimal.Zero, string.Empty, 0,
					ledgerAccount, ledgerTotal, StringResolver.sen(-1292826764), 0, code, StringResolver.sen(-1292826708), date, StringResolver.sen(-1292814171), note,
					Convert.ToString(accountEdit.EditValue), Convert.ToString(categoryCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyk, currentUser, ref updateBatch);

				entryCounter = 0;

				// Commit follows the same result rule as in Add mode. There is no -2 case here; on
				// failure editMode stays Edit.
				validation = updateBatch.Commit(out errorText);

				updateBatch = null;

				if (validation == 0)
				{
					if (!isDraft)
					{
						// Only non-draft saves write an audit entry, marked with AuditSource.Edit
						// in this branch.
						AuditLog.Write(AuditLog.AuditAction.Save, currentUser, StringResolver.sen(-1291996265), string.Empty, code, AuditLog.AuditSource.Edit, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, authorizationCode);
					}

					savedCode = code;
					savedCategory = categoryCombo2.Text;

					if (!isDraft)
					{
						LoadDocument(code);
					}

					message = string.Format(StringResolver.sen(-1292803327), code);

					statusString = message;

					if (display)
					{
						if (!isDraft)
						{
							string notice = RecordService.GetPeriodNotice(date);

							if (notice != string.Empty)
							{
								message += notice;
							}
						}

						MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}

					editMode = DataHelper.EditMode.View;

					ApplyEditMode();

					// Unlike Add mode, drafts skip UpdateToolbar here.
					if (!isDraft)
					{
						UpdateToolbar();
					}

					if (!isDraft)
					{
						DataHelper.SetStatus(Messages.uzk);
					}

					if (!isDraft)
					{
						DataHelper.SetProgress(100);
					}

					result = 0;
				}
				else
				{
					message = string.Format(StringResolver.sen(-1292203743), code);

					// On failure in Edit mode, statusString carries the formatted message, and
					// errorText appears only as the dialog's details.
					statusString = message;

					if (display)
					{
						DialogLauncher.ShowMessageDialog(message, errorText);
					}

					result = 1;
				}
			}
		return result;
	}

	#endregion
}
