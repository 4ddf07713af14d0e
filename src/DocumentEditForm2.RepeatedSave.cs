using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class DocumentEditForm2 : XtraForm
{
#if REPEATED_MEMBER
	// The same ValidateAndSave stands in DocumentEditForm2.cs; that copy is built.
	/// <summary>
	/// Validates the form and saves the document with its lines. In New mode everything goes in one
	/// insert batch; in Edit mode it is one update batch. Any failed check shows a message and
	/// returns before a batch is built, so nothing is written.
	/// </summary>
	private void ValidateAndSave()
	{
		string message;
		string errorText;
		int exists;
		string code;
		DateTime documentDate;
		DataTable lines;
		DataTable savedLines;
		string lineKey;
		decimal counter;
		decimal taxValue;
		string query;
		int year;
		int month;
		int day;
		DateTime now;
		int hour;
		int editYear;
		int editMonth;
		int editDay;
		int editHour;
		int editMinute;
		int editSecond;
		BatchWriter insertBatch;
		BatchWriter updateBatch;
		string warning;
		if (this.editMode == DataHelper.EditMode.Edit)
		{
			// Only receipt and payment documents need this extra edit check. If it is refused, the
			// method returns before any field is validated.
			if (this.documentType.Equals(AccountTypes.Receipt) || this.documentType.Equals(AccountTypes.Payment))
			{
				// The check writes its out value into SelectedValue, which is later stored on the
				// header and in the audit entry.
				if (!this.accessChecker.Verify(StringResolver.Get(-1292017070), AccessChecker.AccessLevel.Edit, true, out this.SelectedValue))
				{
					return;
				}
			}
		}
		// If CanExecute fails, nothing else runs and no message is shown here.
		AccessChecker2 obj2 = new AccessChecker2(AppContext.CurrentUser, true);
		if (obj2.CanExecute(this.insertActionName, StringResolver.Get(-1292817311), StringResolver.Get(-1292806155), this.documentType))
		{
			message = string.Empty;
			errorText = string.Empty;
			exists = -1;
			code = this.documentCodeEdit.Text.Trim();
			if (this.documentCodeEdit.Text.Trim().Equals(string.Empty))
			{
				message = StringResolver.Get(-1292802673);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.documentCodeEdit.Focus();
				// The editor is set back to the trimmed code, so whitespace-only input is cleared.
				this.documentCodeEdit.EditValue = code;
				return;
			}
			if (this.documentDateEdit.EditValue == null)
			{
				message = StringResolver.Get(-1292802648);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.documentDateEdit.Focus();
				return;
			}
			if (this.accountLookup.Text.Trim().Equals(string.Empty))
			{
				message = StringResolver.Get(-1292026745);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.accountLookup.Focus();
				return;
			}
			if (this.statusComboBox.EditValue == null)
			{
				message = StringResolver.Get(-1292803440);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.statusComboBox.Focus();
				return;
			}
			// Convert.ToDecimal turns a null EditValue into 0, so empty amount editors count as
			// zero.
			decimal netValue = Convert.ToDecimal(this.lineNetEdit.EditValue);
			taxValue = Convert.ToDecimal(this.taxRateEdit.EditValue);
			// The result is thrown away. The only effect is that a value that cannot be converted
			// throws before any write.
			Convert.ToDecimal(this.unitEdit.EditValue);
			if (netValue < 0m)
			{
				message = StringResolver.Get(-1292203289);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// The tax value may not be greater than the net value. For example, net 50 with tax 60
			// is rejected.
			if (taxValue > netValue)
			{
				message = StringResolver.Get(-1292175577);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.taxRateEdit.Focus();
				return;
			}
			// The cast throws if the grid source is not a DataTable.
			lines = (DataTable)this.gridControl.DataSource;
			if (lines == null)
			{
				message = StringResolver.Get(-1292782358);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// A document with no lines is refused with the same message as a missing table.
			if (lines.Rows.Count == 0)
			{
				message = StringResolver.Get(-1292782358);
				MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			int result;
			if (this.editMode == DataHelper.EditMode.Edit)
			{
				// In Edit mode, the group and owners are only checked when they differ from their
				// original values.
				if (this.currency != string.Empty && this.groupComboBox.EditValue.ToString() != this.currency && !this.auditLog.IsGroupActive(this.groupComboBox.EditValue.ToString()))
				{
					message = StringResolver.Get(-1292202740) + this.groupComboBox.EditValue.ToString() + StringResolver.Get(-1292203314);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if (this.originalOwnerCode != string.Empty && this.ownerCode != this.originalOwnerCode && !this.auditLog.IsOwnerActive(this.originalOwnerCode))
				{
					message = StringResolver.Get(-1292174707) + this.originalOwnerCode + StringResolver.Get(-1292203314);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if (this.originalOwnerName != string.Empty && this.ownerName != this.originalOwnerName && !this.auditLog.IsOwnerActive(this.originalOwnerName))
				{
					message = StringResolver.Get(-1292174707) + this.originalOwnerName + StringResolver.Get(-1292203314);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if (this.originalOwnerGroup != string.Empty && this.ownerGroup != this.originalOwnerGroup && !this.auditLog.IsOwnerActive(this.originalOwnerGroup))
				{
					message = StringResolver.Get(-1292174707) + this.originalOwnerGroup + StringResolver.Get(-1292203314);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if (this.originalOwnerClass != string.Empty && this.ownerClass != this.originalOwnerClass && !this.auditLog.IsOwnerActive(this.originalOwnerClass))
				{
					message = StringResolver.Get(-1292174707) + this.originalOwnerClass + StringResolver.Get(-1292203314);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				// A document with a settled amount above zero cannot be edited.
				if (this.priceCalculator.GetSettledAmount(this.currentId, 1) > 0m)
				{
					message = StringResolver.Get(-1292017101);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			else
			{
				// In New mode, the group and every non-empty original owner must be active.
				bool groupActive = this.auditLog.IsGroupActive(this.groupComboBox.EditValue.ToString());
				message = string.Empty;
				if (!groupActive)
				{
					message = StringResolver.Get(-1292202740) + this.groupComboBox.EditValue.ToString() + StringResolver.Get(-1292203314);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if (this.originalOwnerCode != string.Empty)
				{
					bool codeActive = this.auditLog.IsOwnerActive(this.originalOwnerCode);
					message = string.Empty;
					if (!codeActive)
					{
						message = StringResolver.Get(-1292174707) + this.originalOwnerCode + StringResolver.Get(-1292203314);
						MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
				}
				if (this.originalOwnerName != string.Empty)
				{
					bool nameActive = this.auditLog.IsOwnerActive(this.originalOwnerName);
					message = string.Empty;
					if (!nameActive)
					{
						message = StringResolver.Get(-1292174707) + this.originalOwnerName + StringResolver.Get(-1292203314);
						MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
				}
				if (this.originalOwnerGroup != string.Empty)
				{
					bool groupOwnerActive = this.auditLog.IsOwnerActive(this.originalOwnerGroup);
					message = string.Empty;
					if (!groupOwnerActive)
					{
						message = StringResolver.Get(-1292174707) + this.originalOwnerGroup + StringResolver.Get(-1292203314);
						MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
				}
				if (this.originalOwnerClass != string.Empty)
				{
					bool classActive = this.auditLog.IsOwnerActive(this.originalOwnerClass);
					message = string.Empty;
					if (!classActive)
					{
						message = StringResolver.Get(-1292174707) + this.originalOwnerClass + StringResolver.Get(-1292203314);
						MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
				}
			}
			// This is only a placeholder. Both branches below replace it before it is used.
			documentDate = DateTime.Now;
			counter = 0m;
			DataHelper.ShowProgress(10);
			if (this.editMode == DataHelper.EditMode.New)
			{
				// The placeholder code, compared in upper case, triggers generation of a new code,
				// which is then read back.
				if (this.documentCodeEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582))
				{
					this.GenerateCode();
					code = this.documentCodeEdit.Text.Trim();
				}
				// The code must be absent from both the live table and the archive table.
				exists = this.dataGateway.Exists(this.insertActionName, StringResolver.Get(-1292813033), code);
				if (exists == 1)
				{
					message = string.Format(StringResolver.Get(-1292803575), code);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.documentCodeEdit.Focus();
					return;
				}
				exists = this.dataGateway.Exists(this.archiveActionName, StringResolver.Get(-1292813033), code);
				if (exists == 1)
				{
					message = string.Format(StringResolver.Get(-1292803575), code);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.documentCodeEdit.Focus();
					return;
				}
				// An editable date keeps the chosen day but takes the current local time of day. A
				// read-only date uses the server time.
				if (!this.documentDateEdit.Properties.ReadOnly)
				{
					year = this.documentDateEdit.DateTime.Year;
					month = this.documentDateEdit.DateTime.Month;
					day = this.documentDateEdit.DateTime.Day;
					DateTime clock = DateTime.Now;
					hour = clock.Hour;
					now = DateTime.Now;
					documentDate = new DateTime(year, month, day, hour, now.Minute, DateTime.Now.Second);
				}
				else
				{
					documentDate = this.priceCalculator.GetServerTime();
				}
				insertBatch = new BatchWriter();
				insertBatch.Begin();
				insertBatch.AddCommand(BatchWriter.BatchOperation.Insert, this.insertActionName);
				insertBatch.AddValue(StringResolver.Get(-1292813033), code);
				insertBatch.AddValue(StringResolver.Get(-1292803106), this.descriptionEdit.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292199449), this.groupComboBox.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292807496), documentDate);
				insertBatch.AddValue(StringResolver.Get(-1292819850), this.documentType);
				insertBatch.AddValue(StringResolver.Get(-1292197375), this.valueDateEdit.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292801657), Messages.ToCode(this.typeComboBox.Text));
				insertBatch.AddValue(StringResolver.Get(-1292803160), this.accountLookup.EditValue);
				// In New mode, empty optional fields are left out of the insert.
				if (!this.itemLookUp.Text.Trim().Equals(string.Empty))
				{
					insertBatch.AddValue(StringResolver.Get(-1292181257), this.itemLookUp.EditValue);
				}
				if (!this.originalOwnerName.Trim().Equals(string.Empty))
				{
					insertBatch.AddValue(StringResolver.Get(-1292026482), this.originalOwnerName);
				}
				if (!this.originalOwnerGroup.Trim().Equals(string.Empty))
				{
					insertBatch.AddValue(StringResolver.Get(-1292026465), this.originalOwnerGroup);
				}
				if (!this.originalOwnerClass.Trim().Equals(string.Empty))
				{
					insertBatch.AddValue(StringResolver.Get(-1292026452), this.originalOwnerClass);
				}
				insertBatch.AddValue(StringResolver.Get(-1292812728), this.statusComboBox.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292803073), this.amountEdit.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292807592), this.remarksEdit.EditValue.ToString());
				insertBatch.AddValue(StringResolver.Get(-1292203910), this.sourceCode);
				insertBatch.AddValue(StringResolver.Get(-1292176292), this.sourceName);
				insertBatch.AddValue(StringResolver.Get(-1292782082), this.rateEdit.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292209551), this.discountTextEdit.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292426856), this.taxEdit.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292875567), this.discountEdit.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292203979), this.unitEdit.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292153344), this.taxRateEdit.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292203579), this.lineNetEdit.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292803177), this.balanceEdit.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292209400), this.paymentMethod);
				insertBatch.AddValue(StringResolver.Get(-1292027328), this.unitCost);
				insertBatch.AddValue(StringResolver.Get(-1292027310), this.unitPrice);
				insertBatch.AddValue(StringResolver.Get(-1292027292), this.discountAmount);
				insertBatch.AddValue(StringResolver.Get(-1292027274), this.taxAmount);
				insertBatch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
				insertBatch.AddValue(StringResolver.Get(-1292478179), this.totalEdit.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292209663), this.notes);
				insertBatch.AddValue(StringResolver.Get(-1292210157), this.reference);
				insertBatch.AddValue(StringResolver.Get(-1292745119), this.actionComboBox.EditValue);
				insertBatch.AddValue(StringResolver.Get(-1292203605), this.attachmentPath);
				insertBatch.AddValue(StringResolver.Get(-1292430117), this.warehouseCode);
				if (!string.IsNullOrEmpty(this.defaultUnit))
				{
					insertBatch.AddValue(StringResolver.Get(-1292657885), this.defaultUnit);
				}
				else
				{
					insertBatch.AddValue(StringResolver.Get(-1292657885), null);
				}
				if (!string.IsNullOrEmpty(this.SelectedValue))
				{
					insertBatch.AddValue(StringResolver.Get(-1292803254), this.SelectedValue);
				}
				// The header command has to end before the linked-account request and the line
				// commands are added.
				insertBatch.EndCommand();
				if (this.linkAccount.Equals(true))
				{
					this.BuildSaveRequest(this.accountLookup.EditValue.ToString(), code, ref insertBatch);
				}
				DataHelper.ShowProgress(20);
				// Each grid row is inserted with a key of the document code followed by the row's
				// key value.
				foreach (DataRow row in lines.Rows)
				{
					DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
					DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
					DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
					// This value comes from a different column from the one it is written to.
					decimal lineValue = DataHelper.ToDecimal(row[StringResolver.Get(-1292202894)]);
					string lineCode = code + DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
					insertBatch.AddCommand(BatchWriter.BatchOperation.Insert, this.saveActionName);
					insertBatch.AddValue(StringResolver.Get(-1292813052), lineCode);
					insertBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt32(row[StringResolver.Get(-1292803230)]));
					insertBatch.AddValue(StringResolver.Get(-1292813033), code);
					insertBatch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToText(row[StringResolver.Get(-1292764032)]));
					insertBatch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
					insertBatch.AddValue(StringResolver.Get(-1292175477), DataHelper.ToDecimal(row[StringResolver.Get(-1292175477)]));
					insertBatch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
					insertBatch.AddValue(StringResolver.Get(-1292764141), DataHelper.ToDecimal(row[StringResolver.Get(-1292764141)]));
					insertBatch.AddValue(StringResolver.Get(-1292874886), DataHelper.ToDecimal(row[StringResolver.Get(-1292874886)]));
					insertBatch.AddValue(StringResolver.Get(-1292790349), DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]));
					insertBatch.AddValue(StringResolver.Get(-1292875567), DataHelper.ToDecimal(row[StringResolver.Get(-1292875567)]));
					insertBatch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
					insertBatch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToText(row[StringResolver.Get(-1292219442)]));
					insertBatch.AddValue(StringResolver.Get(-1292658063), DataHelper.ToText(row[StringResolver.Get(-1292658063)]));
					insertBatch.AddValue(StringResolver.Get(-1292534219), lineValue);
					insertBatch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToDbValue(row[StringResolver.Get(-1292744732)]));
					insertBatch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToText(row[StringResolver.Get(-1292660283)]));
					if (!string.IsNullOrEmpty(DataHelper.ToText(row[StringResolver.Get(-1292745024)])))
					{
						insertBatch.AddValue(StringResolver.Get(-1292657885), DataHelper.ToText(row[StringResolver.Get(-1292745024)]));
					}
					else
					{
						insertBatch.AddValue(StringResolver.Get(-1292657885), null);
					}
					insertBatch.EndCommand();
					counter += 1m;
					DataHelper.UpdateProgress(lines.Rows.Count, (int)counter, 20, 80);
				}
				// When the code differs from currentId, references are moved in the same batch.
				if (!this.currentId.Equals(code))
				{
					this.notifier.UpdateReferences(this.currentId, code, ref insertBatch);
				}
				// The tax posting is queued only when the tax value is positive.
				if (taxValue > 0m)
				{
					int postingNumber = 0;
					this.documentLoader.Post(this.notes, taxValue, StringResolver.Get(-1292826844), ref postingNumber, string.Empty, 0m, string.Empty, 0, this.counterAccount, 0m, StringResolver.Get(-1292826844), 0, this.paymentMethod, this.attachmentPath, StringResolver.Get(-1292826764), 0, string.Empty, 0m, string.Empty, 0, this.reference, taxValue, StringResolver.Get(-1292826764), 0, string.Empty, 0m, string.Empty, 0, string.Empty, 0m, string.Empty, 0, string.Empty, 0m, string.Empty, 0, string.Empty, 0m, string.Empty, 0, string.Empty, 0m, string.Empty, 0, code, StringResolver.Get(-1292826708), documentDate, StringResolver.Get(-1292814171), this.remarksEdit.Text, Convert.ToString(this.descriptionEdit.EditValue), Convert.ToString(this.statusComboBox.EditValue), Convert.ToDecimal(this.amountEdit.EditValue), DefaultOptions.PostingOption, this.documentType, ref insertBatch);
				}
				// Everything commits together, and a result of 0 means success.
				result = insertBatch.Commit(out errorText);
				insertBatch = null;
				if (result == 0)
				{
					AuditLog.Write(AuditLog.AuditAction.Save, this.documentType, StringResolver.Get(-1292016722), string.Empty, code, AuditLog.AuditSource.Insert, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetComputerName(), AppSettings.StationName, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, this.SelectedValue);
					if (AppSettings.Mode == AppSettings.AccessMode.Approval)
					{
						new ConfirmDialog(AppContext.CurrentUser).Request(this.documentType, this.editMode, code, code);
					}
					// currentId changes only after a successful commit, and the record is then
					// reloaded.
					this.currentId = code;
					this.LoadDocument(code);
					message = string.Format(StringResolver.Get(-1292803327), code);
					warning = this.auditLog.GetPeriodNotice(documentDate);
					if (warning != string.Empty)
					{
						message += warning;
					}
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.editMode = DataHelper.EditMode.View;
					this.ApplyEditMode();
					this.ResetEntry();
					DataHelper.SetStatus(Messages.Saved);
				}
				else
				{
					// Only a result of -2 switches the form into Edit mode.
					if (result == -2)
					{
						this.editMode = DataHelper.EditMode.Edit;
					}
					message = string.Format(StringResolver.Get(-1292803278), code, errorText);
					MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			else
			{
				if (this.editMode == DataHelper.EditMode.Edit)
				{
					ConfirmDialog dialog = new ConfirmDialog(AppContext.CurrentUser);
					// The user can cancel at the confirm dialog before any edit checks run.
					if (dialog.Request(this, this.documentType, this.editMode, this.currentId) == ConfirmDialog.ApprovalResult.Cancelled)
					{
						return;
					}
					// The placeholder code cannot be used when editing.
					if (this.documentCodeEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582))
					{
						message = string.Format(StringResolver.Get(-1292803850), code);
						MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						this.documentCodeEdit.Focus();
						return;
					}
					// If the stored record has disappeared, the form is closed instead of saving.
					exists = this.dataGateway.Exists(this.insertActionName, StringResolver.Get(-1292813033), this.currentId);
					if (exists == 0)
					{
						message = string.Format(StringResolver.Get(-1292803927), this.currentId);
						MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						this.editMode = DataHelper.EditMode.Closed;
						this.ApplyEditMode();
						return;
					}
					// Uniqueness is checked again only when the code was changed.
					if (!code.Equals(this.currentId))
					{
						exists = this.dataGateway.Exists(this.insertActionName, StringResolver.Get(-1292813033), code);
						if (exists == 1)
						{
							message = string.Format(StringResolver.Get(-1292803575), code);
							MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							this.documentCodeEdit.Focus();
							return;
						}
						exists = this.dataGateway.Exists(this.archiveActionName, StringResolver.Get(-1292813033), code);
						if (exists == 1)
						{
							message = string.Format(StringResolver.Get(-1292803575), code);
							MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							this.documentCodeEdit.Focus();
							return;
						}
					}
					editYear = this.documentDateEdit.DateTime.Year;
					editMonth = this.documentDateEdit.DateTime.Month;
					editDay = this.documentDateEdit.DateTime.Day;
					editHour = this.documentDateEdit.DateTime.Hour;
					editMinute = this.documentDateEdit.DateTime.Minute;
					editSecond = this.documentDateEdit.DateTime.Second;
					documentDate = new DateTime(editYear, editMonth, editDay, editHour, editMinute, editSecond);
					updateBatch = new BatchWriter();
					updateBatch.Begin();
					// The update finds the header by currentId and may rename its key to code.
					updateBatch.AddCommand(BatchWriter.BatchOperation.Update, this.insertActionName);
					updateBatch.AddValue(StringResolver.Get(-1292813033), code);
					updateBatch.AddValue(StringResolver.Get(-1292807496), documentDate);
					updateBatch.AddValue(StringResolver.Get(-1292819850), this.documentType);
					updateBatch.AddValue(StringResolver.Get(-1292197375), this.valueDateEdit.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292199449), this.groupComboBox.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292801657), Messages.ToCode(this.typeComboBox.Text));
					updateBatch.AddValue(StringResolver.Get(-1292803160), this.accountLookup.EditValue);
					// In Edit mode, empty optional fields are written as null, which clears stored
					// values.
					if (!this.itemLookUp.Text.Trim().Equals(string.Empty))
					{
						updateBatch.AddValue(StringResolver.Get(-1292181257), this.itemLookUp.EditValue);
					}
					else
					{
						updateBatch.AddValue(StringResolver.Get(-1292181257), null);
					}
					if (!this.originalOwnerName.Trim().Equals(string.Empty))
					{
						updateBatch.AddValue(StringResolver.Get(-1292026482), this.originalOwnerName);
					}
					else
					{
						updateBatch.AddValue(StringResolver.Get(-1292026482), null);
					}
					if (!this.originalOwnerGroup.Trim().Equals(string.Empty))
					{
						updateBatch.AddValue(StringResolver.Get(-1292026465), this.originalOwnerGroup);
					}
					else
					{
						updateBatch.AddValue(StringResolver.Get(-1292026465), null);
					}
					if (!this.originalOwnerClass.Trim().Equals(string.Empty))
					{
						updateBatch.AddValue(StringResolver.Get(-1292026452), this.originalOwnerClass);
					}
					else
					{
						updateBatch.AddValue(StringResolver.Get(-1292026452), null);
					}
					updateBatch.AddValue(StringResolver.Get(-1292812728), this.statusComboBox.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292803073), this.amountEdit.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292807592), this.remarksEdit.EditValue.ToString());
					updateBatch.AddValue(StringResolver.Get(-1292203910), this.sourceCode);
					updateBatch.AddValue(StringResolver.Get(-1292176292), this.sourceName);
					updateBatch.AddValue(StringResolver.Get(-1292782082), this.rateEdit.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292209551), this.discountTextEdit.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292426856), this.taxEdit.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292875567), this.discountEdit.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292203979), this.unitEdit.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292153344), this.taxRateEdit.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292203579), this.lineNetEdit.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292804050), this.balanceEdit.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
					updateBatch.AddValue(StringResolver.Get(-1292209400), this.paymentMethod);
					updateBatch.AddValue(StringResolver.Get(-1292027328), this.unitCost);
					updateBatch.AddValue(StringResolver.Get(-1292027310), this.unitPrice);
					updateBatch.AddValue(StringResolver.Get(-1292027292), this.discountAmount);
					updateBatch.AddValue(StringResolver.Get(-1292027274), this.taxAmount);
					updateBatch.AddValue(StringResolver.Get(-1292478179), this.totalEdit.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292209663), this.notes);
					updateBatch.AddValue(StringResolver.Get(-1292210157), this.reference);
					updateBatch.AddValue(StringResolver.Get(-1292745119), this.actionComboBox.EditValue);
					updateBatch.AddValue(StringResolver.Get(-1292203605), this.attachmentPath);
					if (!string.IsNullOrEmpty(this.defaultUnit))
					{
						updateBatch.AddValue(StringResolver.Get(-1292657885), this.defaultUnit);
					}
					else
					{
						updateBatch.AddValue(StringResolver.Get(-1292657885), null);
					}
					if (!string.IsNullOrEmpty(this.SelectedValue))
					{
						updateBatch.AddValue(StringResolver.Get(-1292803254), this.SelectedValue);
					}
					updateBatch.AddCondition(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), this.currentId, string.Empty);
					updateBatch.EndCommand();
					if (this.linkAccount)
					{
						this.BuildSaveRequest(this.accountLookup.EditValue.ToString(), code, ref updateBatch);
					}
					DataHelper.ShowProgress(20);
					counter = 0m;
					query = StringResolver.Get(-1292016820);
					savedLines = null;
					updateBatch.AddCommand(BatchWriter.BatchOperation.Select);
					updateBatch.SetQuery(query);
					// The stored lines are read by currentId, the code they are still stored under.
					updateBatch.AddValue(StringResolver.Get(-1292813033), this.currentId);
					// When Fill returns a positive value, an error is shown, the method returns and
					// the queued batch is never committed.
					if (updateBatch.Fill(ref savedLines) > 0)
					{
						message = string.Format(StringResolver.Get(-1292803278), code, errorText);
						MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
					if (savedLines != null)
					{
						// Stored lines that are missing from the grid are deleted. Some sales line
						// types first get line entries written.
						foreach (DataRow savedRow in savedLines.Rows)
						{
							lineKey = DataHelper.ToText(savedRow[StringResolver.Get(-1292813052)]);
							string lineType = DataHelper.ToText(savedRow[StringResolver.Get(-1292819850)]);
							if (DataHelper.FindRowIndex(lines, StringResolver.Get(-1292813052), lineKey) == -1)
							{
								if ((this.documentType.Equals(AccountTypes.Sales) || this.documentType.Equals(AccountTypes.SalesReturn)) && lineType.Equals(StringResolver.Get(-1292827420)))
								{
									this.WriteLineEntries(DataHelper.ToText(savedRow[StringResolver.Get(-1292813033)]), DataHelper.ToText(savedRow[StringResolver.Get(-1292813052)]), ref updateBatch);
								}
								updateBatch.AddCommand(BatchWriter.BatchOperation.Delete, this.saveActionName);
								updateBatch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineKey, string.Empty);
								updateBatch.EndCommand();
								// counter is still 0 here, so the progress does not advance during
								// deletes.
								DataHelper.UpdateProgress(lines.Rows.Count, (int)counter, 20, 20);
							}
						}
					}
					// If nothing was read back, grid rows are not written at all, but the header
					// is still updated.
					if (savedLines != null)
					{
						foreach (DataRow lineRow in lines.Rows)
						{
							string rowKey = DataHelper.ToText(lineRow[StringResolver.Get(-1292813052)]);
							// The row state column chooses between a full update, an insert with
							// the code as prefix, or an update of the code and the ordering column only.
							if (DataHelper.ToText(lineRow[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793913)))
							{
								DataHelper.ToText(lineRow[StringResolver.Get(-1292764032)]);
								DataHelper.ToText(lineRow[StringResolver.Get(-1292763996)]);
								DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292803198)]);
								decimal lineValue = DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292534219)]);
								updateBatch.AddCommand(BatchWriter.BatchOperation.Update, this.saveActionName);
								updateBatch.AddValue(StringResolver.Get(-1292813052), rowKey);
								updateBatch.AddValue(StringResolver.Get(-1292813033), code);
								updateBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt32(lineRow[StringResolver.Get(-1292803230)]));
								updateBatch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToText(lineRow[StringResolver.Get(-1292764032)]));
								updateBatch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292803198)]));
								updateBatch.AddValue(StringResolver.Get(-1292175477), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292175477)]));
								updateBatch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToText(lineRow[StringResolver.Get(-1292763996)]));
								updateBatch.AddValue(StringResolver.Get(-1292764141), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292764141)]));
								updateBatch.AddValue(StringResolver.Get(-1292874886), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292874886)]));
								updateBatch.AddValue(StringResolver.Get(-1292790349), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292790349)]));
								updateBatch.AddValue(StringResolver.Get(-1292875567), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292875567)]));
								updateBatch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToText(lineRow[StringResolver.Get(-1292219442)]));
								updateBatch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
								updateBatch.AddValue(StringResolver.Get(-1292658063), DataHelper.ToText(lineRow[StringResolver.Get(-1292658063)]));
								updateBatch.AddValue(StringResolver.Get(-1292534219), lineValue);
								updateBatch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToDbValue(lineRow[StringResolver.Get(-1292744732)]));
								updateBatch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToText(lineRow[StringResolver.Get(-1292660283)]));
								if (!string.IsNullOrEmpty(DataHelper.ToText(lineRow[StringResolver.Get(-1292745024)])))
								{
									updateBatch.AddValue(StringResolver.Get(-1292657885), DataHelper.ToText(lineRow[StringResolver.Get(-1292745024)]));
								}
								else
								{
									updateBatch.AddValue(StringResolver.Get(-1292657885), null);
								}
								updateBatch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), rowKey, string.Empty);
								updateBatch.EndCommand();
							}
							else if (DataHelper.ToText(lineRow[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793909)))
							{
								DataHelper.ToText(lineRow[StringResolver.Get(-1292764032)]);
								DataHelper.ToText(lineRow[StringResolver.Get(-1292763996)]);
								DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292803198)]);
								decimal lineValue = DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292534219)]);
								string newLineCode = code + DataHelper.ToText(lineRow[StringResolver.Get(-1292813052)]);
								updateBatch.AddCommand(BatchWriter.BatchOperation.Insert, this.saveActionName);
								updateBatch.AddValue(StringResolver.Get(-1292813052), newLineCode);
								updateBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt32(lineRow[StringResolver.Get(-1292803230)]));
								updateBatch.AddValue(StringResolver.Get(-1292813033), code);
								updateBatch.AddValue(StringResolver.Get(-1292764032), DataHelper.ToText(lineRow[StringResolver.Get(-1292764032)]));
								updateBatch.AddValue(StringResolver.Get(-1292803198), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292803198)]));
								updateBatch.AddValue(StringResolver.Get(-1292175477), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292175477)]));
								updateBatch.AddValue(StringResolver.Get(-1292763996), DataHelper.ToText(lineRow[StringResolver.Get(-1292763996)]));
								updateBatch.AddValue(StringResolver.Get(-1292764141), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292764141)]));
								updateBatch.AddValue(StringResolver.Get(-1292874886), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292874886)]));
								updateBatch.AddValue(StringResolver.Get(-1292790349), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292790349)]));
								updateBatch.AddValue(StringResolver.Get(-1292875567), DataHelper.ToDecimal(lineRow[StringResolver.Get(-1292875567)]));
								updateBatch.AddValue(StringResolver.Get(-1292820357), DateTime.Now);
								updateBatch.AddValue(StringResolver.Get(-1292658063), DataHelper.ToText(lineRow[StringResolver.Get(-1292658063)]));
								updateBatch.AddValue(StringResolver.Get(-1292219442), DataHelper.ToText(lineRow[StringResolver.Get(-1292219442)]));
								updateBatch.AddValue(StringResolver.Get(-1292534219), lineValue);
								updateBatch.AddValue(StringResolver.Get(-1292744732), DataHelper.ToDbValue(lineRow[StringResolver.Get(-1292744732)]));
								updateBatch.AddValue(StringResolver.Get(-1292660283), DataHelper.ToText(lineRow[StringResolver.Get(-1292660283)]));
								if (!string.IsNullOrEmpty(DataHelper.ToText(lineRow[StringResolver.Get(-1292745024)])))
								{
									updateBatch.AddValue(StringResolver.Get(-1292657885), DataHelper.ToText(lineRow[StringResolver.Get(-1292745024)]));
								}
								else
								{
									updateBatch.AddValue(StringResolver.Get(-1292657885), null);
								}
								updateBatch.EndCommand();
							}
							else
							{
								updateBatch.AddCommand(BatchWriter.BatchOperation.Update, this.saveActionName);
								updateBatch.AddValue(StringResolver.Get(-1292813052), rowKey);
								updateBatch.AddValue(StringResolver.Get(-1292813033), code);
								updateBatch.AddValue(StringResolver.Get(-1292803230), DataHelper.ToInt32(lineRow[StringResolver.Get(-1292803230)]));
								updateBatch.AddCondition(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), rowKey, string.Empty);
								updateBatch.EndCommand();
							}
							counter += 1m;
							DataHelper.UpdateProgress(lines.Rows.Count, (int)counter, 20, 80);
						}
					}
					savedLines = null;
					if (!this.currentId.Equals(code))
					{
						this.notifier.UpdateReferences(this.currentId, code, ref updateBatch);
					}
					// Old postings for currentId are cleared before the tax posting is queued
					// again.
					this.documentLoader.Clear(this.currentId, ref updateBatch);
					if (taxValue > 0m)
					{
						int postingNumber = 0;
						this.documentLoader.Post(this.notes, taxValue, StringResolver.Get(-1292826844), ref postingNumber, string.Empty, 0m, string.Empty, 0, this.counterAccount, 0m, StringResolver.Get(-1292826844), 0, this.paymentMethod, this.attachmentPath, StringResolver.Get(-1292826764), 0, string.Empty, 0m, string.Empty, 0, this.reference, taxValue, StringResolver.Get(-1292826764), 0, string.Empty, 0m, string.Empty, 0, string.Empty, 0m, string.Empty, 0, string.Empty, 0m, string.Empty, 0, string.Empty, 0m, string.Empty, 0, string.Empty, 0m, string.Empty, 0, code, StringResolver.Get(-1292826708), documentDate, StringResolver.Get(-1292814171), this.remarksEdit.Text, Convert.ToString(this.descriptionEdit.EditValue), Convert.ToString(this.statusComboBox.EditValue), Convert.ToDecimal(this.amountEdit.EditValue), DefaultOptions.PostingOption, this.documentType, ref updateBatch);
					}
					result = updateBatch.Commit(out errorText);
					updateBatch = null;
					if (result == 0)
					{
						AuditLog.Write(AuditLog.AuditAction.Save, this.documentType, StringResolver.Get(-1292017505), string.Empty, code, AuditLog.AuditSource.Update, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetComputerName(), AppSettings.StationName, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, this.SelectedValue);
						if (AppSettings.Mode == AppSettings.AccessMode.Approval)
						{
							// The approval request receives both the new code and the previous id,
							// because currentId has not changed yet.
							dialog.Request(this.documentType, this.editMode, code, this.currentId);
						}
						this.currentId = code;
						this.LoadDocument(code);
						message = string.Format(StringResolver.Get(-1292803327), code);
						string editWarning = this.auditLog.GetPeriodNotice(documentDate);
						if (editWarning != string.Empty)
						{
							message += editWarning;
						}
						MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						this.editMode = DataHelper.EditMode.View;
						this.ApplyEditMode();
						this.ResetEntry();
						DataHelper.SetStatus(Messages.Saved);
					}
					else
					{
						message = string.Format(StringResolver.Get(-1292803278), code, errorText);
						MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			}
		}
	}
#endif
}
