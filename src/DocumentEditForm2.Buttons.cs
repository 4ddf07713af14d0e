/*
 * Handles the form's toolbar buttons and grid selection for a document's entry rows. SaveEntry
 * checks add permission for the current document type and then starts a blank document, but only
 * when none is being edited or created. DeleteSelectedRow and OnSelectionChanged both read cells
 * from the first selected row of gridView. Deleting writes the change back to the bound DataTable
 * and recalculates totals. Selection changes set which columns can be edited, whether the delete
 * button is on, and the cached line values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;

public sealed partial class DocumentEditForm2 : DevExpress.XtraEditors.XtraForm
{
	/// <summary>
	/// Permission is checked only for the three receipt, payment and advance pairs of document
	/// types; any other type goes straight to the mode check.
	/// </summary>
	private void SaveEntry(object @as, EventArgs by)
	{
		if (this.documentType.Equals(AccountTypes.CashReceipt) || this.documentType.Equals(AccountTypes.BankReceipt))
		{
			if (!this.accessChecker.Authorize(StringResolver.Get(-1292017070), AccessChecker.AccessLevel.Add, true, out this.SelectedValue))
			{
				return;
			}
		}
		else if (this.documentType.Equals(AccountTypes.CashPayment) || this.documentType.Equals(AccountTypes.BankPayment))
		{
			if (!this.accessChecker.Authorize(StringResolver.Get(-1292013577), AccessChecker.AccessLevel.Add, true, out this.SelectedValue))
			{
				return;
			}
		}
		else if ((this.documentType.Equals(AccountTypes.CashAdvance) || this.documentType.Equals(AccountTypes.BankAdvance)) && !this.accessChecker.Authorize(StringResolver.Get(-1292013696), AccessChecker.AccessLevel.Add, true, out this.SelectedValue))
		{
			return;
		}
		// A document already in Edit or New mode blocks the reset, and the message shows its code;
		// only the remaining modes clear the fields and switch to New.
		if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.New)
		{
			MessageBox.Show(string.Format(StringResolver.Get(-1292800457), this.documentCodeEdit.EditValue), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Question);
			return;
		}
		this.ClearFields();
		this.editMode = DataHelper.EditMode.New;
		this.LoadDefaults();
		this.UpdateControls();
	}

	private void RefreshEntries(object @as, EventArgs by)
	{
		DataHelper.BeginWait();
		// SaveDocument(true) runs between BeginWait and EndWait, so the wait state covers the
		// whole save.
		this.SaveDocument(true);
		DataHelper.EndWait();
	}

	private void CloseForm(object @as, EventArgs by)
	{
		base.Close();
	}

	private void DeleteSelectedRow(object @as, EventArgs by)
	{
		int num = -1;
		string text = string.Empty;
		string text2 = string.Empty;
		string a = string.Empty;
		this.currentId.Trim();
		decimal d = 0m;
		try
		{
			// With no row selected, indexing [0] throws and the empty catch leaves text empty, so
			// the method returns at the check below. A null cell stops the reads at that point,
			// and later values keep their defaults.
			num = this.gridView.GetSelectedRows()[0];
			text = this.gridView.GetRowCellValue(num, StringResolver.Get(-1292764032)).ToString();
			text2 = this.gridView.GetRowCellValue(num, StringResolver.Get(-1292813052)).ToString();
			a = this.gridView.GetRowCellValue(num, StringResolver.Get(-1292819850)).ToString();
			d = Convert.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Get(-1292175477)));
		}
		catch (Exception)
		{
		}
		if (text.Equals(string.Empty))
		{
			return;
		}
		// A row whose value in that column is above zero cannot be deleted; the user only sees a
		// message.
		if (d > 0m)
		{
			MessageBox.Show(string.Format(StringResolver.Get(-1292176843), new object[0]), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		if (MessageBox.Show(string.Format(StringResolver.Get(-1292794777), text), AppInfo.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			this.gridView.DeleteRow(num);
			// Selecting the same index afterwards moves the selection to the row that now fills
			// the deleted row's position.
			this.gridView.SelectRow(num);
			if ((this.documentType.Equals(AccountTypes.CashAdvance) || this.documentType.Equals(AccountTypes.BankAdvance)) && a.Equals(StringResolver.Get(-1292827420)))
			{
				Messages.RemoveEntry(this.dataTable, text2);
			}
			// The grid's DataSource is cast to DataTable, the deletion is written through, and
			// then totals are recalculated.
			DataHelper.UpdateTable((DataTable)this.gridControl.DataSource);
			this.UpdateTotals();
		}
	}

	private void OnSelectionChanged(object @as, SelectionChangedEventArgs by)
	{
		int num = -1;
		string text = string.Empty;
		string text2 = string.Empty;
		string text3 = string.Empty;
		decimal d = 0m;
		decimal num2 = 0m;
		decimal d2 = 0m;
		try
		{
			num = this.gridView.GetSelectedRows()[0];
			text = this.gridView.GetRowCellValue(num, StringResolver.Get(-1292764032)).ToString();
			this.gridView.GetRowCellValue(num, StringResolver.Get(-1292658103)).ToString();
			text2 = this.gridView.GetRowCellValue(num, StringResolver.Get(-1292763996)).ToString();
			d = Convert.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Get(-1292764141)));
			num2 = Convert.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Get(-1292874886)));
			this.gridView.GetRowCellValue(num, StringResolver.Get(-1292819850)).ToString();
			text3 = this.gridView.GetRowCellValue(num, StringResolver.Get(-1292658165)).ToString();
			d2 = Convert.ToDecimal(this.gridView.GetRowCellValue(num, StringResolver.Get(-1292175461)));
		}
		catch (Exception)
		{
		}
		// num stays -1 when nothing is selected or the first read throws, and only then is
		// editableColumn made editable.
		if (num < 0)
		{
			this.editableColumn.OptionsColumn.AllowEdit = true;
		}
		else
		{
			this.editableColumn.OptionsColumn.AllowEdit = false;
		}
		// The value column is editable only when canEditValue is set and d2 is zero or negative.
		if (this.canEditValue)
		{
			if (d2 > 0m)
			{
				this.valueColumn.OptionsColumn.AllowEdit = false;
			}
			else
			{
				this.valueColumn.OptionsColumn.AllowEdit = true;
			}
		}
		else
		{
			this.valueColumn.OptionsColumn.AllowEdit = false;
		}
		// isInitialized triggers one UpdateTotals on the first selection change and is then
		// cleared.
		if (this.isInitialized)
		{
			this.UpdateTotals();
			this.isInitialized = false;
		}
		// An empty key disables delete and skips the column lock, the caching and the preview
		// below.
		if (text.Equals(string.Empty))
		{
			this.deleteButton2.Enabled = false;
			return;
		}
		// Delete is enabled only when the form is unlocked and text3 equals the resolved string.
		if (this.isLocked)
		{
			this.deleteButton2.Enabled = false;
		}
		else if (text3.Equals(StringResolver.Get(-1292035264)))
		{
			this.deleteButton2.Enabled = true;
		}
		else
		{
			this.deleteButton2.Enabled = false;
		}
		this.editableColumn.OptionsColumn.AllowEdit = false;
		// These cached values keep the selected row's amount, discount rate and item code for
		// other handlers.
		this.amount = d;
		this.lastDiscountRate = num2;
		this.lastItemCode = text2;
		this.lineRepository.ShowPicture(text, this.previewPicture, this.captionLabel);
		this.auditLog.FillUnits(this.categoryComboBox, text);
	}
}
