/*
 * Event handlers for a DevExpress grid that edits the lines of a document, plus the form's
 * keyboard shortcuts, close prompt and a stock-posting routine. For each line,
 * GridView_ValidatingEditor looks up the typed code and stores the result in fieldCache.
 * GridView_CellValueChanged then copies those cached values into the row, and GridView_ValidateRow
 * normalizes the quantity before the row is accepted. The fields isNewRow, isDirty, dec and
 * sequenceNumber carry state between these handlers. The isNewRow flag is set by
 * GridView_InitNewRow and cleared by GridView_ValidateRow and GridView_SelectionChanged. Most
 * handlers end by calling MarkEdited so that the document is flagged as changed.
 */
using System;
using System.Data;
using System.Windows.Forms;

public sealed partial class ItemEditForm : DevExpress.XtraEditors.XtraForm {

	/// <summary>
	/// Opens the detail dialog for the selected line. If any read in the try block fails, the reads
	/// after it are skipped and their locals keep their defaults. In that case an empty code stops
	/// the handler with a message.
	/// </summary>
	private void OpenDetailButton_Click(object sender, System.EventArgs e) {
		int rowHandle = -1;
		string code = string.Empty;
		string kind = string.Empty;
		string status = string.Empty;
		string rowKey = string.Empty;
		decimal quantity = default(decimal);
		decimal price = default(decimal);
		try {
			// When nothing is selected, GetSelectedRows returns an empty array and indexing it
			// throws. The catch absorbs this, so code stays empty.
			rowHandle = gridView.GetSelectedRows()[0];
			code = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
			rowKey = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
			gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292763996)).ToString();
			kind = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292658103)).ToString();
			// A direct (decimal) cast only succeeds when the cell holds a boxed decimal. A boxed
			// int throws here, which leaves status empty and price at 0.
			quantity = (decimal)gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292803198));
			status = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();
			price = (decimal)gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292202894));
		} catch (System.Exception) {
		}
		if (code.Equals(string.Empty)) {
			System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.sen(-1292190666), new object[0]), AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			return;
		}
		// Rows of this kind are refused with a message instead of opening the dialog.
		if (kind.Equals(StringResolver.sen(-1292826732))) {
			System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.sen(-1292190243), new object[0]), AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			return;
		}
		// The amount passed to the dialog is price times quantity, for example 2.5 * 4 = 10.
		decimal amount = price * quantity;
		DetailForm2 detail = new DetailForm2(code, rowKey, null, currentCode, amount, itemKind, status, priceTable, auxTable);
		detail.SetSearchText(categoryEdit.Text);
		detail.ShowDialog();
		// The form is flagged as edited only when the dialog reports that it committed something.
		if (detail.HasCommitted()) {
			MarkEdited();
		}
	}

	private void NoOpHandler(object sender, System.EventArgs e) {
	}

	/// <summary>
	/// Refreshes per-row UI state whenever the grid selection changes.
	/// </summary>
	private void GridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
		int rowHandle = -1;
		string code = string.Empty;
		string kind = string.Empty;
		try {
			rowHandle = gridView.GetSelectedRows()[0];
			code = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
			kind = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292658103)).ToString();
			gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292819850)).ToString();
		} catch (System.Exception) {
		}
		// rowHandle stays -1 when nothing is selected. Negative handles also cover special grid
		// rows such as the new-item row. In both cases the key column is left editable.
		if (rowHandle < 0) {
			keyColumn.OptionsColumn.AllowEdit = true;
		} else {
			keyColumn.OptionsColumn.AllowEdit = false;
		}
		// isDirty is set by CellValueChanged. MarkEdited runs here once per batch of edits rather than
		// per keystroke, and the flag is cleared so it does not run twice.
		if (isDirty) {
			MarkEdited();
			isDirty = false;
		}
		// The detail button is enabled only for rows that have a code and whose kind matches this
		// value.
		if (code.Equals(string.Empty)) {
			openDetailButton.Enabled = false;
		} else {
			if (kind.Equals(StringResolver.sen(-1292826780))) {
				openDetailButton.Enabled = true;
			} else {
				openDetailButton.Enabled = false;
			}
			// Any row with a code has its key column locked, even a negative-handle row that the
			// branch above unlocked.
			keyColumn.OptionsColumn.AllowEdit = false;
			rowValidator.ShowPicture(code, imageEdit, statusLabel);
			auditLogger.FillUnits(unitRepository, code);
		}
	}

	/// <summary>
	/// Reacts to a committed cell edit. Which columns get rewritten depends on the column that
	/// changed.
	/// </summary>
	private void GridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
		string unit, status, attribute;
		int lineNumber;
		decimal quantity = default(decimal);
		string description, itemId, kind, spec, remark;
		int existingLine;
		string rowKey;
		decimal price = default(decimal);
		description = string.Empty;
		unit = string.Empty;
		itemId = string.Empty;
		kind = string.Empty;
		spec = string.Empty;
		remark = string.Empty;
		status = string.Empty;
		attribute = string.Empty;
		lineNumber = 0;
		existingLine = -1;
		// The status is read before the branches below because several of them test it.
		try {
			status = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
		} catch (System.Exception) {
		}
		// A change to the code column fills the rest of the row from fieldCache.
		// GridView_ValidatingEditor filled that cache while the same value was being validated, so
		// it must run first.
		if (e.Column.FieldName.Equals(StringResolver.sen(-1292764032))) {
			itemId = fieldCache.GetItemCode();
			description = fieldCache.GetName();
			unit = fieldCache.GetUnit();
			kind = fieldCache.GetItemType();
			fieldCache.GetPrice();
			attribute = fieldCache.GetCategory();
			spec = fieldCache.GetTax();
			remark = fieldCache.GetUnitGroup();
			fieldCache.GetItemCode();
			lineNumber = DataHelper.MaxLineNumber(countTable);
			quantity = 1;
			// Quantity defaults to 1. If the conversion throws, for example on a DBNull cell,
			// existingLine is never read and stays -1. The row is then treated as new.
			try {
				quantity = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
				existingLine = Convert.ToInt32(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230)));
			} catch (System.Exception) {
			}
			// The price comes from the calculator's conversion for this item and unit with factor
			// 1. Only the new-row branch writes it, so existing rows keep their price.
			price = calculator.GetConversion(itemId, unit, 1);
			rowKey = string.Empty;
			// A row without a positive line number is new. It gets a fresh key, a line number, a
			// default status and all cached fields.
			if (existingLine <= 0) {
				// The dec counter is appended to the key so that two rows keyed within the same
				// clock tick still get different keys.
				dec++;
				lineNumber++;
				rowKey = StringResolver.sen(-1292815795) + nameEdit.Text + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + dec.ToString();
				// The default status is written only when the row has none, so a status that is
				// already set survives.
				if (status.Equals(string.Empty)) {
					gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
				}
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), rowKey);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), lineNumber);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), description);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unit);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), kind);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), attribute);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), price);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), spec);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), remark);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
				// The timestamp column is written only when AppSettings.TrackUpdates is on.
				if (AppSettings.TrackUpdates) {
					gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292744732), DateTime.Now);
				}
				keyColumn.OptionsColumn.AllowEdit = false;
			} else {
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), description);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292763996), unit);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103), kind);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292819850), attribute);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764251), spec);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292825454), remark);
				gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292219442), string.Empty);
			}
			auditLogger.FillUnits(unitRepository, itemId);
		} else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198))) {
			try {
				if (!status.Equals(StringResolver.sen(-1292793909))) {
					gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
				}
			} catch (System.Exception) {
			}
		} else {
			// The same status rule applies when any of these three columns changes. Changes to
			// other columns leave the status alone.
			if (e.Column.FieldName.Equals(StringResolver.sen(-1292219442)) || e.Column.FieldName.Equals(StringResolver.sen(-1292744732)) || e.Column.FieldName.Equals(StringResolver.sen(-1292660283))) {
				try {
					if (!status.Equals(StringResolver.sen(-1292793909))) {
						gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
					}
				} catch (System.Exception) {
				}
			}
		}
		// isDirty is raised after every change, whichever column it was in.
		MarkEdited();
		isDirty = true;
	}

	/// <summary>
	/// Runs when the grid tries to commit a row. The code check must pass before the quantity is
	/// normalized and isNewRow is cleared.
	/// </summary>
	private void GridView_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e) {
		decimal quantity = default(decimal);
		string code, kind, status, rowKey;
		decimal price = default(decimal);
		kind = string.Empty;
		status = string.Empty;
		code = string.Empty;
		rowKey = string.Empty;
		// The Convert calls return defaults for null values. If one of them throws, the values
		// read after it keep their defaults.
		try {
			quantity = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198)));
			kind = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292658103)));
			code = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
			rowKey = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052)));
			status = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)));
			price = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894)));
		} catch (System.Exception) {
		}
		// A row without a code is rejected and the code column shows an error.
		// GridView_InvalidRowException then stops the grid from adding its own error handling.
		if (code.Equals(string.Empty)) {
			DevExpress.XtraGrid.Columns.GridColumn codeColumn = gridView.Columns[StringResolver.sen(-1292764032)];
			e.Valid = false;
			gridView.SetColumnError(codeColumn, Messages.uys);
			System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
			return;
		}
		// For this kind the quantity is floored, and on a new row the detail dialog opens
		// automatically. For example, 2.7 becomes 2 and the amount is the price times 2.
		if (kind.Equals(StringResolver.sen(-1292826780))) {
			quantity = System.Math.Floor(quantity);
			if (isNewRow) {
				decimal amount = price * quantity;
				DetailForm2 detail = new DetailForm2(code, rowKey, null, currentCode, amount, itemKind, status, priceTable, auxTable);
				detail.SetSearchText(categoryEdit.Text);
				detail.ShowDialog();
			}
		}
		// The absolute value is taken after flooring, so -2.7 floors to -3 and is stored as 3.
		quantity = System.Math.Abs(quantity);
		gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), quantity);
		// isNewRow is cleared after every validation that passes the code check, so the automatic
		// dialog above opens at most once per new row.
		dhj(true);
		// A negative handle, such as the new-item row, gets its key column unlocked again.
		if (e.RowHandle < 0) {
			keyColumn.OptionsColumn.AllowEdit = true;
		}
		isNewRow = false;
	}

	/// <summary>
	/// Recomputes the price when the unit column is edited. It uses the new value from the event
	/// args rather than re-reading the cell.
	/// </summary>
	private void GridView_UnitValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
		string code = string.Empty;
		string unit = string.Empty;
		string focusedField = string.Empty;
		try {
			code = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032)));
			focusedField = gridView.FocusedColumn.FieldName;
		} catch (System.Exception) {
		}
		if (code.Equals(string.Empty)) {
			return;
		}
		// The check is on the focused column, not e.Column, so a unit change made in code while
		// another column has focus does not reprice.
		if (focusedField.Equals(StringResolver.sen(-1292763996))) {
			unit = Convert.ToString(e.Value);
			decimal price = calculator.GetConversion(code, unit, 1);
			gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292202894), price);
		}
	}

	/// <summary>
	/// Sums a quantity column over every itemTable row whose code text matches exactly, using
	/// case-sensitive Equals. For example, rows for the same code with 2 and 3 give 5. No matches
	/// give 0.
	/// </summary>
	private decimal SumItemQuantity(string code) {
		decimal total = default(decimal);
		foreach (DataRow row in itemTable.Rows) {
			if (DataHelper.ToText(row[StringResolver.sen(-1292233167)]).Equals(code)) {
				total += DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);
			}
		}
		return total;
	}

	private void GridView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e) {
		string value;
		int rowHandle;
		DataHelper.InputMode mode;
		string code;
		int result;
		string focusedField = string.Empty;
		rowHandle = -1;
		string itemId, description, unit, kind, attribute, spec, remark;
		decimal cost = default(decimal);
		code = string.Empty;
		itemId = string.Empty;
		description = string.Empty;
		unit = string.Empty;
		kind = string.Empty;
		attribute = string.Empty;
		spec = string.Empty;
		remark = string.Empty;
		value = string.Empty;
		// The mode defaults to Standard. Kinds accl and accm switch it to Return, and every other
		// kind keeps Standard.
		mode = DataHelper.InputMode.Standard;
		if (itemKind.Equals(AccountTypes.accj)) {
			mode = DataHelper.InputMode.Standard;
		} else if (itemKind.Equals(AccountTypes.accl)) {
			mode = DataHelper.InputMode.Return;
		} else if (itemKind.Equals(AccountTypes.accm)) {
			mode = DataHelper.InputMode.Return;
		}
		try {
			// If no column has focus, this throws and focusedField stays empty. In that case
			// nothing below is validated.
			focusedField = gridView.FocusedColumn.FieldName;
			rowHandle = gridView.GetSelectedRows()[0];
			gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292789343)).ToString();
			gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
			gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
		} catch (System.Exception) {
		}
		// Only the editor for the code column is validated here.
		if (focusedField.Equals(StringResolver.sen(-1292764032))) {
			try {
				value = e.Value.ToString();
			} catch (System.Exception) {
			}
			// An empty entry is accepted without a lookup.
			if (value.ToString().Equals(string.Empty)) {
				return;
			}
			value = value.Trim();
			// A code may only be entered on a new row. Editing the code on an existing row is
			// rejected with an error.
			if (!isNewRow) {
				e.ErrorText = Messages.uyx;
				e.Valid = false;
				return;
			}
			rowValidator.SetBranch(categoryEdit.EditValue.ToString());
			// The lookup returns its findings through the ref arguments. Results 0 and 1 are both
			// accepted, and their values are cached for GridView_CellValueChanged to copy into the
			// row.
			result = rowValidator.uxx(value, mode, imageEdit, statusLabel, ref code, ref itemId, ref description, ref unit, ref cost, ref kind, ref attribute, ref spec, ref remark);
			if (result == 0 || result == 1) {
				fieldCache.SetItemCode(code);
				fieldCache.SetItemId(itemId);
				fieldCache.SetName(description);
				fieldCache.SetUnit(unit);
				fieldCache.SetItemType(kind);
				fieldCache.SetPrice(cost);
				fieldCache.SetCategory(attribute);
				fieldCache.SetTax(spec);
				fieldCache.SetUnitGroup(remark);
				if (result == 0) {
					// Both accepted results replace the typed text with the code returned by the
					// lookup.
					e.Value = code;
					return;
				}
				e.Value = code;
			} else {
				// Any other result clears the value, marks the editor invalid and sends the same
				// key sequence twice.
				System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
				System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292794871));
				e.ErrorText = Messages.uys;
				e.Value = null;
				e.Valid = false;
			}
		}
	}

	/// <summary>
	/// A negative handle is the new-item row. The first time it is initialized, isNewRow is set,
	/// and dhj(false) is called only if the code column has focus.
	/// </summary>
	private void GridView_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e) {
		string focusedField = string.Empty;
		focusedField = gridView.FocusedColumn.FieldName;
		if (e.RowHandle < 0) {
			// While isNewRow is already set, a repeated initialization does nothing.
			if (!isNewRow) {
				if (focusedField.Equals(StringResolver.sen(-1292764032))) {
					dhj(false);
				}
				isNewRow = true;
				return;
			}
		} else {
			// A row with a non-negative handle clears isNewRow.
			isNewRow = false;
		}
	}

	private void ClockTimer_Tick(object sender, System.EventArgs e) {
		// The timer writes the current time, in the resolved format, into dateEdit2.
		dateEdit2.Text = DateTime.Now.ToString(StringResolver.sen(-1292800089));
	}

	/// <summary>
	/// Looks up the document's stored state by its trimmed code before deciding whether the form
	/// may close.
	/// </summary>
	private void ItemEditForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
		System.Windows.Forms.DialogResult answer;
		string state;
		string code = codeEdit.Text.Trim();
		dataAccess.SetQuery(StringResolver.sen(-1291998579));
		dataAccess.AddParameter(StringResolver.sen(-1292803658), code);
		System.Data.DataTable table = null;
		state = string.Empty;
		// When Fill returns a positive value, the handler returns at once. The form then closes
		// without releasing the lock or prompting.
		if (dataAccess.Fill(StringResolver.sen(-1292815181), ref table, true) > 0) {
			return;
		}
		// If several rows come back, the state from the last row is used.
		foreach (object row in table.Rows) {
			state = DataHelper.ToText(((DataRow)row)[StringResolver.sen(-1292806155)]);
		}
		// When the state equals acck, the lock is released and the form closes without a save
		// prompt.
		if (state.Equals(AccountTypes.acck)) {
			auditLogger.SetLock(currentCode, originalCode, false, string.Empty, string.Empty);
			DataHelper.SetStatus(Messages.uzh);
			return;
		}
		// A return of 1 from CheckPriceCounts keeps the form open.
		if (CheckPriceCounts(true) == 1) {
			e.Cancel = true;
			return;
		}
		// The save prompt appears only in Edit or Add mode. Other modes close directly.
		if (closeAction == DataHelper.EditMode.Edit || closeAction == DataHelper.EditMode.Add) {
			answer = System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.sen(-1292800074), codeEdit.EditValue), AppInfo.ProductName, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
			if (answer == System.Windows.Forms.DialogResult.Yes) {
				string message = string.Empty;
				// Choosing Yes saves the document but still cancels the close, so the form stays
				// open after saving.
				SaveDocument(true, out message);
				e.Cancel = true;
				return;
			}
			if (answer == System.Windows.Forms.DialogResult.Cancel) {
				e.Cancel = true;
				return;
			}
			// Choosing No on a new document calls DeleteRecord(false) before the form closes.
			if (answer == System.Windows.Forms.DialogResult.No && closeAction == DataHelper.EditMode.Add) {
				DeleteRecord(false);
			}
		}
		// Every path that lets the form close, apart from the early return after Fill, releases
		// the lock with false and resets the status text.
		auditLogger.SetLock(currentCode, originalCode, false, string.Empty, string.Empty);
		DataHelper.SetStatus(Messages.uzh);
	}

	private void PreviewButton_Click(object sender, System.EventArgs e) {
		// The preview dialog receives the trimmed current code and the item kind. Its report name
		// is set before it is shown.
		DetailDialog dialog = new DetailDialog(currentCode.Trim(), itemKind);
		dialog.SetReportName(StringResolver.sen(-1291998648));
		dialog.ShowDialog();
	}

	private void RefreshOnChange1(object sender, System.EventArgs e) {
		MarkEdited();
	}

	private void RefreshOnChange2(object sender, System.EventArgs e) {
		MarkEdited();
	}

	private void RefreshOnChange3(object sender, System.EventArgs e) {
		MarkEdited();
	}

	private void RefreshOnChange4(object sender, System.EventArgs e) {
		MarkEdited();
	}

	private void RefreshOnChange5(object sender, System.EventArgs e) {
		MarkEdited();
	}

	/// <summary>
	/// Reloads the auxiliary rows with a null argument before flagging the form as edited.
	/// </summary>
	private void ResetOnChange(object sender, System.EventArgs e) {
		LoadAuxRows(null);
		MarkEdited();
	}

	/// <summary>
	/// All three kinds run the same account lookup from the selected category. For other kinds the
	/// account is left unchanged, but the form is still marked edited.
	/// </summary>
	private void CategoryComboBox_EditValueChanged(object sender, System.EventArgs e) {
		if (itemKind.Equals(AccountTypes.accl)) {
			accountLookUp.EditValue = auditLogger.ebl(Convert.ToString(categoryComboBox.EditValue));
		} else if (itemKind.Equals(AccountTypes.accj)) {
			accountLookUp.EditValue = auditLogger.ebl(Convert.ToString(categoryComboBox.EditValue));
		} else if (itemKind.Equals(AccountTypes.accm)) {
			accountLookUp.EditValue = auditLogger.ebl(Convert.ToString(categoryComboBox.EditValue));
		}
		MarkEdited();
	}

	private void RefreshOnChange6(object sender, System.EventArgs e) {
		MarkEdited();
	}

	private void ItemEditForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
		// Return sends a key sequence first, and the switch below still runs for the same key.
		if (e.KeyCode == System.Windows.Forms.Keys.Return) {
			System.Windows.Forms.SendKeys.Send(StringResolver.sen(-1292820178));
		}
		switch (e.KeyCode) {
		// Each shortcut acts only when its button is enabled. F11 also moves focus to nameEdit2
		// before starting a new document.
		case System.Windows.Forms.Keys.F9:
			if (deleteButton.Enabled) {
				DeleteButton_Click(null, null);
			}
			break;
		case System.Windows.Forms.Keys.F11:
			e.Handled = true;
			nameEdit2.Focus();
			if (addButton.Enabled) {
				NewButton_Click(null, null);
			}
			break;
		case System.Windows.Forms.Keys.F12:
			e.Handled = true;
			if (saveButton.Enabled) {
				SaveButton_Click(null, null);
			}
			break;
		case System.Windows.Forms.Keys.P:
			if (e.Control) {
				if (previewButton.Enabled) {
					PreviewButton_Click(null, null);
				}
			}
			break;
		case System.Windows.Forms.Keys.End:
			if (e.Control) {
				CloseButton_Click(null, null);
			}
			break;
		// Keys.Next is PageDown and moves focus between the grid and nameEdit2. Keys.Prior is
		// PageUp and focuses codeEdit.
		case System.Windows.Forms.Keys.Next:
			if (!gridControl.Focused) {
				gridControl.Focus();
			} else {
				nameEdit2.Focus();
			}
			break;
		case System.Windows.Forms.Keys.Prior:
			codeEdit.Focus();
			break;
		}
	}

	/// <summary>
	/// Delete removes the current line. Other keys are forwarded to the form's shortcut handler,
	/// because GridControl_Enter turns off KeyPreview while the grid has focus.
	/// </summary>
	private void GridControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
		if (e.KeyCode == System.Windows.Forms.Keys.Delete) {
			DeleteRowButton_Click(null, null);
			return;
		}
		ItemEditForm_KeyDown(sender, e);
	}

	/// <summary>
	/// The ShowHint handlers write a message to the shared status text, and the ClearHint handlers
	/// reset it to empty.
	/// </summary>
	private void ShowHint1(object sender, System.EventArgs e) {
		DataHelper.SetStatus(Messages.uzl);
	}

	private void ShowHint2(object sender, System.EventArgs e) {
		DataHelper.SetStatus(Messages.uzm);
	}

	private void GridControl_Enter(object sender, System.EventArgs e) {
		// KeyPreview is off while the grid has focus, so the form does not see grid keystrokes
		// twice. GridControl_Leave turns it back on.
		KeyPreview = false;
		DataHelper.SetStatus(Messages.uzx);
	}

	private void ShowHint3(object sender, System.EventArgs e) {
		DataHelper.SetStatus(Messages.vaf);
	}

	private void ShowHint4(object sender, System.EventArgs e) {
		DataHelper.SetStatus(Messages.vap);
	}

	private void ShowHint5(object sender, System.EventArgs e) {
		DataHelper.SetStatus(Messages.vap);
	}

	private void ShowHint6(object sender, System.EventArgs e) {
		DataHelper.SetStatus(Messages.vap);
	}

	private void ShowHint7(object sender, System.EventArgs e) {
		DataHelper.SetStatus(Messages.vap);
	}

	private void ClearHint1(object sender, System.EventArgs e) {
		DataHelper.SetStatus(string.Empty);
	}

	private void ClearHint2(object sender, System.EventArgs e) {
		DataHelper.SetStatus(string.Empty);
	}

	private void ClearHint3(object sender, System.EventArgs e) {
		DataHelper.SetStatus(string.Empty);
	}

	private void ClearHint4(object sender, System.EventArgs e) {
		DataHelper.SetStatus(string.Empty);
	}

	private void ClearHint5(object sender, System.EventArgs e) {
		DataHelper.SetStatus(string.Empty);
	}

	private void ShowHint8(object sender, System.EventArgs e) {
		DataHelper.SetStatus(Messages.vaf);
	}

	private void GridView_RowChanged(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e) {
		MarkEdited();
	}

	private void GridView_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e) {
		// NoAction keeps the grid from applying its default invalid-row handling. Only the column
		// error set in GridView_ValidateRow is shown.
		e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
	}

	private void GridView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
	}

	private void GridControl_Leave(object sender, System.EventArgs e) {
		KeyPreview = true;
		// Leaving the grid flushes any pending edit flag, just as a selection change does.
		if (isDirty) {
			MarkEdited();
			isDirty = false;
		}
	}

	private void ReloadAccountLookUp(object sender, System.EventArgs e) {
		MarkEdited();
		// The last argument is false in Local or Standalone access mode and true in every other
		// mode.
		if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Local || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Standalone) {
			editStateHelper.aeyl(accountLookUp, string.Empty, true, false);
		} else {
			editStateHelper.aeyl(accountLookUp, string.Empty, true, true);
		}
	}

	private void GridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e) {
		// The grid's context menu is suppressed in every area.
		e.Allow = false;
	}

	/// <summary>
	/// Runs the same state query as the close handler. It returns an empty string when Fill reports
	/// a positive value, and otherwise the value from the last row.
	/// </summary>
	private string GetDocumentState() {
		string state;
		string code = codeEdit.Text.Trim();
		dataAccess.SetQuery(StringResolver.sen(-1291998579));
		dataAccess.AddParameter(StringResolver.sen(-1292803658), code);
		System.Data.DataTable table = null;
		state = string.Empty;
		if (dataAccess.Fill(StringResolver.sen(-1292815181), ref table, true) > 0) {
			return state;
		}
		foreach (object row in table.Rows) {
			state = DataHelper.ToText(((DataRow)row)[StringResolver.sen(-1292806155)]);
		}
		return state;
	}

	/// <summary>
	/// Looks up the rows of this document in the table linked to docType and adds journal lines to
	/// the shared batch.
	/// </summary>
	private void PostStockEntries(ref BatchWriter batch, string remark, string docType, string account, System.DateTime postDate) {
		string tableName, linkField;
		string documentNo = string.Empty;
		string location;
		string sql = string.Empty;
		location = string.Empty;
		tableName = string.Empty;
		linkField = string.Empty;
		// Five document types map to a table name and a link field. Any other value leaves both
		// empty.
		if (docType.Equals(StringResolver.sen(-1292804116))) {
			tableName = StringResolver.sen(-1292507306);
			linkField = StringResolver.sen(-1292507295);
		} else if (docType.Equals(StringResolver.sen(-1292813270))) {
			tableName = StringResolver.sen(-1292507277);
			linkField = StringResolver.sen(-1292507295);
		} else if (docType.Equals(StringResolver.sen(-1292507371))) {
			tableName = StringResolver.sen(-1292507368);
			linkField = StringResolver.sen(-1292507334);
		} else if (docType.Equals(StringResolver.sen(-1292507960))) {
			tableName = StringResolver.sen(-1292507937);
			linkField = StringResolver.sen(-1292507913);
		} else if (docType.Equals(StringResolver.sen(-1292507907))) {
			tableName = StringResolver.sen(-1292508018);
			linkField = StringResolver.sen(-1292507986);
		}
		documentNo = codeEdit.Text.Trim();
		// The query is built by concatenating fixed fragments around the chosen table name and
		// link field.
		sql = StringResolver.sen(-1291998614) + tableName + StringResolver.sen(-1291998668) + linkField + StringResolver.sen(-1291998358) + tableName;
		System.Data.DataTable table;
		decimal cost = default(decimal);
		table = null;
		// The batch is switched to query mode before the SQL and the document number are set on
		// it. The query then runs within the same batch.
		batch.mdu(BatchWriter.BatchOperation.Query);
		batch.SetSql(sql);
		batch.AddValue(StringResolver.sen(-1292813033), documentNo);
		batch.Query(ref table);
		// A null result posts nothing.
		if (table == null) {
			return;
		}
		foreach (object row in table.Rows) {
			location = DataHelper.ToText(((DataRow)row)[StringResolver.sen(-1292507858)]);
			// Only the first two document types post journal lines. The other three run the query
			// but add no lines.
			if (docType.Equals(StringResolver.sen(-1292804116)) || docType.Equals(StringResolver.sen(-1292813270))) {
				cost = calculator.sez(documentNo, StringResolver.sen(-1292814154), 1, location, docType, ref batch);
				if (AppSettings.SeparateReturnAccount && docType.Equals(StringResolver.sen(-1292813270))) {
					// With SeparateReturnAccount on, the second type's line uses defaultGroup as
					// its location. The cost above was already computed with the row's own
					// location.
					location = defaultGroup;
				}
				// sequenceNumber is a field that grows with every journal line, so line numbers
				// keep increasing across calls.
				sequenceNumber++;
				editStateHelper.AddJournalLine(location, cost, account, sequenceNumber, documentNo, StringResolver.sen(-1292826708), postDate, StringResolver.sen(-1292814171), remark, Convert.ToString(nameEdit.EditValue), StringResolver.sen(-1292814154), decimal.One, DefaultOptions.DefaultPosting, string.Empty, ref batch);
			}
		}
	}

	private void CodeEdit_Validated(object sender, System.EventArgs e) {
	}
}
