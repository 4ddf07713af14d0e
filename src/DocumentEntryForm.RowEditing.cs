/*
 * Adds row-editing behaviour to a document entry form built on a DevExpress grid. Grid handlers
 * keep certain numeric cells from going negative, lock one column while an ordinary data row has
 * focus, and can cancel validation depending on another column's value. Other handlers put an
 * action behind an access check, call a cleanup method on a shared object when the form closes,
 * and build the document timestamp from the date editor.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Npgsql;

public sealed partial class DocumentEntryForm : DevExpress.XtraEditors.XtraForm
{
    private void HandleActionClick(object light, EventArgs abk)
    {
        // The access check runs first; when it returns false the backup call is skipped.
        if (!accessChecker.aop(StringResolver.GetString(-1292030941), AccessChecker.AccessLevel.View, true))
            return;

        BackupService.biu(false);
    }

    private void HandlePlaceholderClick(object light, EventArgs abk)
    {

    }

    private void HandleBlankEvent(object light, EventArgs abk)
    {

    }

    private void OnFormClosed(object light, FormClosedEventArgs abk)
    {
        // aftr may never have been set, so it is checked for null before hjs is called.
        if (aftr != null)
        {
            aftr.hjs();
        }
    }

    private void OnGridRowValidating(object light, CancelEventArgs aej)
    {
        GridView bin = light as GridView;
        // The check runs only when focus is on one of three specific columns; validation of other
        // columns goes ahead untouched.
        if (bin.FocusedColumn.FieldName == StringResolver.GetString(-1292803198)
        || bin.FocusedColumn.FieldName == StringResolver.GetString(-1292763996)
        || bin.FocusedColumn.FieldName == StringResolver.GetString(-1292764141))
        {
            if (IsPositiveCellValue(bin, bin.FocusedRowHandle))
            {
                aej.Cancel = true;
            }
        }
    }

    /// <summary>
    /// Reads a column named by its own key, not the focused one; a DBNull cell counts as 0, so an
    /// empty cell returns false.
    /// </summary>
    private bool IsPositiveCellValue(GridView afk, int gj)
    {
        decimal xk = 0;
        GridColumn abm = afk.Columns[StringResolver.GetString(-1292025873)];
        if (afk.GetRowCellValue(gj, abm) != DBNull.Value)
        {
            xk = Convert.ToDecimal(afk.GetRowCellValue(gj, abm));
        }
        return xk > 0;
    }

    private System.DateTime GetSelectedDateTime()
    {
        DateTime wq;
        // A new document keeps the chosen calendar day but takes the current time of day, so the
        // 5th picked at 14:30:10 gives the 5th at 14:30:10; an existing document keeps the
        // editor's full value.
        if (editMode == DataHelper.EditMode.New)
        {
            wq = new DateTime(dateEdit.DateTime.Year, dateEdit.DateTime.Month, dateEdit.DateTime.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        }
        else
        {
            wq = dateEdit.DateTime;
        }
        return wq;
    }

    private void OnFilterTextEntered(object light, EventArgs aej)
    {
        string barcode = codeEdit.Text.Trim();
        if (barcode.Equals(afua))
            return;
    }

    private void OnFocusedRowChanged(object light, FocusedRowChangedEventArgs aej)
    {
        // Negative handles are not ordinary data rows, and there the column stays editable.
        if (aej.FocusedRowHandle < 0)
        {
            editableColumn.OptionsColumn.AllowEdit = true;
            return;
        }
        else
        {
            editableColumn.OptionsColumn.AllowEdit = false;
        }

    }

    private void OnCustomRowCellEdit(object light, CustomRowCellEditEventArgs aej)
    {
        string qt = aej.Column.FieldName;
        object data = aej.CellValue;
        // Null and DBNull cells are skipped, so Convert.ToDecimal is only called on real values.
        if (data == null)
            return;
        if (data == DBNull.Value)
            return;
        if (qt.Equals(StringResolver.GetString(-1292803198)))
        {
            decimal xk =0;
            xk = Convert.ToDecimal(data);
            if (xk <= 0)
            {
                // Under the matching quantity rule, 0 is written back as 1, while a negative value
                // is written back unchanged and then made positive by the next block, so -3 ends
                // as 3.
                if (AppSettings.QuantityRule.Equals(StringResolver.GetString(-1292827428)))
                {
                    if (xk == 0)
                    {
                        xk = 1;
                    }
                    gridView.SetRowCellValue(aej.RowHandle, qt, xk);
                }

                // Without the rule, 0 is left as it is and only negatives are flipped.
                if (xk < 0)
                {
                    xk = Math.Abs(xk);
                    gridView.SetRowCellValue(aej.RowHandle, qt, xk);
                    return;
                }
            }
        }
        else if (qt.Equals(StringResolver.GetString(-1292764141)) || qt.Equals(StringResolver.GetString(-1292874886)))
        {
            // These two columns only lose a minus sign; zero is kept.
            decimal xk = Convert.ToDecimal(data);
            if (xk < 0)
            {
                xk = Math.Abs(xk);
                gridView.SetRowCellValue(aej.RowHandle, qt, xk);
            }
        }
    }

    protected override void Dispose(bool aej)
    {
        // Designer components are released only on explicit disposal, not from a finalizer.
        if (aej && components != null)
        {
            components.Dispose();
        }
        base.Dispose(aej);
    }

}
