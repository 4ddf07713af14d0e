using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

/// <summary>
/// The item forms' piece of ComboBinder: the date check of a payment's invoice rows, and the two
/// lists that the item forms reload after their list windows close (RecordListForm's codes and
/// names, MainForm4's names of table TTHDR), a warehouse's account, and the movement form's checks.
/// </summary>
internal sealed partial class ComboBinder
{
    /// <summary>
    /// Empty when no row of the table has a date (column <paramref name="dateColumn"/>) after the
    /// document's date; otherwise those dates, comma separated, as the notice the form shows.
    /// A table without that column has nothing to check.
    /// </summary>
    public string CheckDueDates(DataTable rows, DateTime date, string dateColumn)
    {
        List<string> late = new List<string>();
        if (rows != null && rows.Columns.Contains(dateColumn))
        {
            foreach (DataRow row in rows.Rows)
            {
                if (row[dateColumn] is DateTime && ((DateTime)row[dateColumn]).Date > date.Date)
                {
                    late.Add(((DateTime)row[dateColumn]).ToShortDateString());
                }
            }
        }
        return string.Join(", ", late);
    }

    /// <summary>
    /// Gives the look-up the codes and names that RecordListForm keeps (its table and columns, as
    /// that window names them).
    /// </summary>
    public void LoadCategories(LookUpEdit lookup)
    {
        this.Bind(lookup, "SELECT " + StringResolver.sen(-1292825454) + ", " + StringResolver.sen(-1292735180) +
            " FROM " + StringResolver.sen(-1292885273));
    }
    public void LoadPeriods(LookUpEdit lookup) { this.LoadCategories(lookup); }

    /// <summary>Gives the look-up the names that MainForm4 keeps (table TTHDR).</summary>
    public void LoadUnits(LookUpEdit lookup)
    {
        this.Bind(lookup, "SELECT mg_key_fname FROM TTHDR ORDER BY mg_key_fname");
    }
    public void LoadStatuses(LookUpEdit lookup) { this.LoadUnits(lookup); }

    /// <summary>The account that a warehouse's movements post to: its default account option.</summary>
    public string ebl(string warehouse)
    {
        return DefaultOptions.aeym(AccountTypes.acez(warehouse));
    }

    /// <summary>
    /// Before a movement's serials leave the source warehouse: empty when all of them are in stock,
    /// else those that are not (ebd).
    /// </summary>
    public string CheckClosedPeriod(DataTable serials, DateTime date) { return this.ebd(serials, date); }

    /// <summary>Before a saved movement is changed to this date: empty, or the closed period's notice (CheckEditable).</summary>
    public string CheckLockedPeriod(DataTable serials, DateTime date) { return this.CheckEditable(string.Empty, date, string.Empty); }

    /// <summary>Whether the saved document may still be changed at this date (CheckEditable).</summary>
    public string CheckDocumentLock(string document, DateTime date, string documentType) { return this.CheckEditable(document, date, documentType); }

    /// <summary>Lists the units the item is counted in (FillUnits).</summary>
    public void LoadUnits(RepositoryItemComboBox units, string itemCode) { this.FillUnits(units, itemCode); }
    public void LoadItems(RepositoryItemComboBox units, string itemCode) { this.FillUnits(units, itemCode); }
    public void SelectItem(RepositoryItemComboBox units, string itemCode) { this.FillUnits(units, itemCode); }

    /// <summary>Lists every unit that an item is counted in (table item_unit).</summary>
    public void ebf(RepositoryItemComboBox units)
    {
        Fill(units, this.List("SELECT DISTINCT unit FROM item_unit ORDER BY unit"), false);
    }

    public void ebm(ComboBoxEdit combo) { this.ebf(combo.Properties); }

    /// <summary>Whether the supplier account is active (IsOwnerActive), as the sale entry form checks it.</summary>
    public bool IsAccountValid(string account) { return this.IsOwnerActive(account); }

    /// <summary>Whether the cashier code of the document's type combo is an active staff member (IsStaffActive).</summary>
    public bool IsTypeValid(string staff) { return this.IsStaffActive(staff); }

    /// <summary>The period notice for the document's date (CheckPeriod with no document kind).</summary>
    public string CheckEditPeriod(DataTable lines, DateTime date) { return this.CheckPeriod(lines, date, string.Empty); }
}
