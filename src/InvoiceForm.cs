/*
 * Builds the in-memory DataTables behind the form's grids, fills them from queries and switches
 * the form's controls between modes. The Build methods create new tables with fixed column layouts
 * and bind most of them to grid controls. LoadMainData, RefreshDetailData and LoadRecordList each
 * run a query through a new DataAccess kept in mpw, copy every result row into an existing table
 * with text and decimal conversion, and rebind its grid. These loaders share mqp, which picks a
 * text written into each copied row, mpy, which is passed as a query parameter, and the running
 * maxima mqg, mqe and mqf. ApplyModeVisibility and UpdateColumnVisibility read the text of myw and
 * muo to decide which pages, buttons and columns are shown or enabled, and the dialog and
 * cell-edit handlers call RefreshSummary after changes.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using MRG.Controls.UI;

public sealed partial class InvoiceForm : XtraForm
{
    /// <summary>
    /// Replaces mqi with a new empty table of nine columns, four plain text and five decimal,
    /// refills the mtk item list through LoadItemTypes, then binds mte to the new table. Rows the
    /// old table held are dropped, so this must run before LoadMainData, which clears and fills mqi
    /// but never creates it.
    /// </summary>
    private void BuildMainTable()
    {
        this.mqi = null;
        this.mqi = new DataTable(StringResolver.sen(-1292874886));
        this.mqi.Columns.Add(StringResolver.sen(-1292813052));
        this.mqi.Columns.Add(StringResolver.sen(-1292789343));
        this.mqi.Columns.Add(StringResolver.sen(-1292764032));
        this.mqi.Columns.Add(StringResolver.sen(-1292657191));
        this.mqi.Columns.Add(StringResolver.sen(-1292803198), typeof(decimal));
        this.mqi.Columns.Add(StringResolver.sen(-1292657176), typeof(decimal));
        this.mqi.Columns.Add(StringResolver.sen(-1292657153), typeof(decimal));
        this.mqi.Columns.Add(StringResolver.sen(-1292657278), typeof(decimal));
        this.mqi.Columns.Add(StringResolver.sen(-1292657271), typeof(decimal));
        this.LoadItemTypes();
        this.mte.DataSource = this.mqi;
    }

    /// <summary>
    /// Rebuilds one of three detail tables, chosen by comparing tableKind with three resolved
    /// strings. Each gets the same name and the same nine columns, six text and three decimal, and
    /// is bound to its own grid: mvt, mwh or mwu. A tableKind that matches none of the three
    /// changes nothing, and a null tableKind throws on the Equals call.
    /// </summary>
    private void BuildTypedTables(string tableKind)
    {
        if (tableKind.Equals(StringResolver.sen(-1292817345)))
        {
            this.mqj = null;
            this.mqj = new DataTable(StringResolver.sen(-1292827420));
            this.mqj.Columns.Add(StringResolver.sen(-1292813052));
            this.mqj.Columns.Add(StringResolver.sen(-1292789343));
            this.mqj.Columns.Add(StringResolver.sen(-1292764032));
            this.mqj.Columns.Add(StringResolver.sen(-1292658218));
            this.mqj.Columns.Add(StringResolver.sen(-1292782629));
            this.mqj.Columns.Add(StringResolver.sen(-1292803198), typeof(decimal));
            this.mqj.Columns.Add(StringResolver.sen(-1292763996));
            this.mqj.Columns.Add(StringResolver.sen(-1292764141), typeof(decimal));
            this.mqj.Columns.Add(StringResolver.sen(-1292790349), typeof(decimal));
            this.mvt.DataSource = this.mqj;
        }
        else if (tableKind.Equals(StringResolver.sen(-1292657589)))
        {
            this.itemTable = null;
            this.itemTable = new DataTable(StringResolver.sen(-1292827420));
            this.itemTable.Columns.Add(StringResolver.sen(-1292813052));
            this.itemTable.Columns.Add(StringResolver.sen(-1292789343));
            this.itemTable.Columns.Add(StringResolver.sen(-1292764032));
            this.itemTable.Columns.Add(StringResolver.sen(-1292658218));
            this.itemTable.Columns.Add(StringResolver.sen(-1292782629));
            this.itemTable.Columns.Add(StringResolver.sen(-1292803198), typeof(decimal));
            this.itemTable.Columns.Add(StringResolver.sen(-1292763996));
            this.itemTable.Columns.Add(StringResolver.sen(-1292764141), typeof(decimal));
            this.itemTable.Columns.Add(StringResolver.sen(-1292790349), typeof(decimal));
            this.mwh.DataSource = this.itemTable;
        }
        else if (tableKind.Equals(StringResolver.sen(-1292657583)))
        {
            this.lineTable = null;
            this.lineTable = new DataTable(StringResolver.sen(-1292827420));
            this.lineTable.Columns.Add(StringResolver.sen(-1292813052));
            this.lineTable.Columns.Add(StringResolver.sen(-1292789343));
            this.lineTable.Columns.Add(StringResolver.sen(-1292764032));
            this.lineTable.Columns.Add(StringResolver.sen(-1292658218));
            this.lineTable.Columns.Add(StringResolver.sen(-1292782629));
            this.lineTable.Columns.Add(StringResolver.sen(-1292803198), typeof(decimal));
            this.lineTable.Columns.Add(StringResolver.sen(-1292763996));
            this.lineTable.Columns.Add(StringResolver.sen(-1292764141), typeof(decimal));
            this.lineTable.Columns.Add(StringResolver.sen(-1292790349), typeof(decimal));
            this.mwu.DataSource = this.lineTable;
        }
    }

    /// <summary>
    /// Replaces mqm with a new table of six text columns followed by three decimal columns. Unlike
    /// the other Build methods, it binds the table to no control.
    /// </summary>
    private void BuildSummaryTable()
    {
        this.mqm = null;
        this.mqm = new DataTable(StringResolver.sen(-1292657252));
        this.mqm.Columns.Add(StringResolver.sen(-1292813052));
        this.mqm.Columns.Add(StringResolver.sen(-1292789343));
        this.mqm.Columns.Add(StringResolver.sen(-1292764032));
        this.mqm.Columns.Add(StringResolver.sen(-1292763996));
        this.mqm.Columns.Add(StringResolver.sen(-1292657233));
        this.mqm.Columns.Add(StringResolver.sen(-1292763918));
        this.mqm.Columns.Add(StringResolver.sen(-1292657230), typeof(decimal));
        this.mqm.Columns.Add(StringResolver.sen(-1292657341), typeof(decimal));
        this.mqm.Columns.Add(StringResolver.sen(-1292657328), typeof(decimal));
    }

    /// <summary>
    /// Runs the query with mpy as its one parameter and, when Fill returns zero or less, replaces
    /// every row of mqi with copies of the result rows and rebinds mte. mqg is never reset here, so
    /// after several calls it holds the largest first-column number seen across all of them.
    /// </summary>
    private void LoadMainData()
    {
        // str starts as one resolved text and becomes another when mqp is 0. It is written into
        // the second column of every copied row instead of a value from the query.
        string str = StringResolver.sen(-1292794809);
        if (0 == this.mqp)
        {
            str = StringResolver.sen(-1292793909);
        }
        // Each load creates a new DataAccess and stores it in mpw, replacing whatever an earlier
        // load left there.
        this.mpw = new DataAccess(AppContext.CurrentUser);
        this.mpw.SetQuery(StringResolver.sen(-1292658549));
        this.mpw.AddParameter(StringResolver.sen(-1292658613), this.mpy);
        DataTable titik = null;
        // The copy step runs only when Fill returns zero or less, and a positive result leaves mqi
        // and mte as they were. mqi is cleared before the null check, so a null result still
        // leaves an empty table in the grid.
        if (this.mpw.Fill(StringResolver.sen(-1292884939), ref titik, true) <= 0)
        {
            int num2;
            this.mqi.Rows.Clear();
            if (titik != null)
            {
                // num2 only records the index just handled, so i walks the rows from 0 to Count -
                // 1 in order.
                for (int i = 0; i < titik.Rows.Count; i = num2 + 1)
                {
                    DataRow row = this.mqi.NewRow();
                    int num = 0;
                    // The first column's text goes through ExtractNumber and then Convert.ToInt32
                    // to give num, which feeds mqg below. If Convert.ToInt32 cannot convert the
                    // value, it throws and the remaining rows are not copied.
                    num = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(titik.Rows[i][StringResolver.sen(-1292813052)])));
                    row[StringResolver.sen(-1292813052)] = DataHelper.ToText(titik.Rows[i][StringResolver.sen(-1292813052)]);
                    row[StringResolver.sen(-1292789343)] = str;
                    row[StringResolver.sen(-1292764032)] = DataHelper.ToText(titik.Rows[i][StringResolver.sen(-1292764032)]);
                    row[StringResolver.sen(-1292657191)] = DataHelper.ToText(titik.Rows[i][StringResolver.sen(-1292657191)]);
                    // The five amount columns go through ToDecimal to match the decimal types set
                    // in BuildMainTable, while the other columns go through ToText.
                    row[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(titik.Rows[i][StringResolver.sen(-1292803198)]);
                    row[StringResolver.sen(-1292657176)] = DataHelper.ToDecimal(titik.Rows[i][StringResolver.sen(-1292657176)]);
                    row[StringResolver.sen(-1292657153)] = DataHelper.ToDecimal(titik.Rows[i][StringResolver.sen(-1292657153)]);
                    row[StringResolver.sen(-1292657278)] = DataHelper.ToDecimal(titik.Rows[i][StringResolver.sen(-1292657278)]);
                    row[StringResolver.sen(-1292657271)] = DataHelper.ToDecimal(titik.Rows[i][StringResolver.sen(-1292657271)]);
                    this.mqi.Rows.Add(row);
                    // Keeps mqg as a running maximum. For example, if the rows give 3, 9 and 5 and
                    // mqg started at 4, it ends at 9.
                    if (num > this.mqg)
                    {
                        this.mqg = num;
                    }
                    num2 = i;
                }
            }
            this.mte.DataSource = this.mqi;
            titik = null;
        }
    }

    /// <summary>
    /// Follows the same pattern as LoadMainData for the three detail tables. The query gets mpy and
    /// tableKind as parameters, and the result replaces the rows of whichever table tableKind
    /// selects, using the same three comparisons as BuildTypedTables. All three kinds feed one
    /// running maximum, mqe, so it holds the largest first-column number across every kind and
    /// call. BuildTypedTables must already have created the selected table, because this method
    /// clears it but does not create it.
    /// </summary>
    private void RefreshDetailData(string tableKind)
    {
        string str = StringResolver.sen(-1292794809);
        if (0 == this.mqp)
        {
            str = StringResolver.sen(-1292793909);
        }
        this.mpw = new DataAccess(AppContext.CurrentUser);
        this.mpw.SetQuery(StringResolver.sen(-1292658208));
        this.mpw.AddParameter(StringResolver.sen(-1292658613), this.mpy);
        this.mpw.AddParameter(StringResolver.sen(-1292768695), tableKind);
        DataTable titik = null;
        // When Fill returns a positive value, no table changes and RefreshSummary is not called.
        if (this.mpw.Fill(StringResolver.sen(-1292884491), ref titik, true) <= 0)
        {
            int num;
            // A kind that matches none of the three skips clearing, filling and RefreshSummary entirely.
            if (tableKind.Equals(StringResolver.sen(-1292817345)))
            {
                // Clear removes all rows but keeps the columns set by BuildTypedTables.
                this.mqj.Clear();
                if (titik != null)
                {
                    for (num = 0; num < titik.Rows.Count; num++)
                    {
                        DataRow row = this.mqj.NewRow();
                        // num2 is computed the same way as in LoadMainData and is only compared
                        // with mqe.
                        int num2 = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292813052)])));
                        row[StringResolver.sen(-1292813052)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292813052)]);
                        row[StringResolver.sen(-1292789343)] = str;
                        row[StringResolver.sen(-1292764032)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292764032)]);
                        row[StringResolver.sen(-1292658218)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292658218)]);
                        row[StringResolver.sen(-1292782629)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292782629)]);
                        row[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(titik.Rows[num][StringResolver.sen(-1292803198)]);
                        row[StringResolver.sen(-1292763996)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292763996)]);
                        row[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(titik.Rows[num][StringResolver.sen(-1292764141)]);
                        row[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(titik.Rows[num][StringResolver.sen(-1292790349)]);
                        this.mqj.Rows.Add(row);
                        // mqe only grows here; for example, if mqe is 12 and this kind's rows give
                        // 4 and 15, it becomes 15.
                        if (num2 > this.mqe)
                        {
                            this.mqe = num2;
                        }
                    }
                }
                // RefreshSummary runs after the rows are in place and before the grid is rebound, for each of
                // the three kinds alike.
                this.RefreshSummary();
                this.mvt.DataSource = this.mqj;
            }
            else if (tableKind.Equals(StringResolver.sen(-1292657589)))
            {
                // This branch matches the first one field for field, but uses itemTable and
                // rebinds mwh.
                this.itemTable.Clear();
                if (titik != null)
                {
                    for (num = 0; num < titik.Rows.Count; num++)
                    {
                        DataRow row2 = this.itemTable.NewRow();
                        int num3 = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292813052)])));
                        row2[StringResolver.sen(-1292813052)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292813052)]);
                        row2[StringResolver.sen(-1292789343)] = str;
                        row2[StringResolver.sen(-1292764032)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292764032)]);
                        row2[StringResolver.sen(-1292658218)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292658218)]);
                        row2[StringResolver.sen(-1292782629)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292782629)]);
                        row2[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(titik.Rows[num][StringResolver.sen(-1292803198)]);
                        row2[StringResolver.sen(-1292763996)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292763996)]);
                        row2[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(titik.Rows[num][StringResolver.sen(-1292764141)]);
                        row2[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(titik.Rows[num][StringResolver.sen(-1292790349)]);
                        this.itemTable.Rows.Add(row2);
                        // This branch raises the same mqe as the other two kinds, not a counter of
                        // its own.
                        if (num3 > this.mqe)
                        {
                            this.mqe = num3;
                        }
                    }
                }
                this.RefreshSummary();
                this.mwh.DataSource = this.itemTable;
            }
            else if (tableKind.Equals(StringResolver.sen(-1292657583)))
            {
                // This branch matches the first one field for field, but uses lineTable and
                // rebinds mwu.
                this.lineTable.Clear();
                if (titik != null)
                {
                    for (num = 0; num < titik.Rows.Count; num++)
                    {
                        DataRow row3 = this.lineTable.NewRow();
                        int num4 = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292813052)])));
                        row3[StringResolver.sen(-1292813052)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292813052)]);
                        row3[StringResolver.sen(-1292789343)] = str;
                        row3[StringResolver.sen(-1292764032)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292764032)]);
                        row3[StringResolver.sen(-1292658218)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292658218)]);
                        row3[StringResolver.sen(-1292782629)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292782629)]);
                        row3[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(titik.Rows[num][StringResolver.sen(-1292803198)]);
                        row3[StringResolver.sen(-1292763996)] = DataHelper.ToText(titik.Rows[num][StringResolver.sen(-1292763996)]);
                        row3[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(titik.Rows[num][StringResolver.sen(-1292764141)]);
                        row3[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(titik.Rows[num][StringResolver.sen(-1292790349)]);
                        this.lineTable.Rows.Add(row3);
                        if (num4 > this.mqe)
                        {
                            this.mqe = num4;
                        }
                    }
                }
                this.RefreshSummary();
                this.mwu.DataSource = this.lineTable;
            }
            titik = null;
        }
    }

    /// <summary>
    /// Picks the query from muo's current value. Two values share one query, two others each have
    /// their own, and any other value leaves the query text empty. The result replaces the rows of
    /// mqn, and each copied row gets a base set of columns, extra columns that depend on mqp and on
    /// the muo value, and a status text. When a row matches the resolved marker, its values are
    /// also pushed into the header editors, so if several rows match, the last one wins.
    /// </summary>
    private void LoadRecordList()
    {
        string str = StringResolver.sen(-1292794809);
        if (0 == this.mqp)
        {
            str = StringResolver.sen(-1292793909);
        }
        // muo.EditValue must not be null here, because ToString would then throw before any query
        // runs.
        string str2 = this.muo.EditValue.ToString();
        string str3 = string.Empty;
        if (str2.Equals(StringResolver.sen(-1292764961)) || str2.Equals(StringResolver.sen(-1292826700)))
        {
            str3 = StringResolver.sen(-1292656317);
        }
        else if (str2.Equals(StringResolver.sen(-1292826836)))
        {
            str3 = StringResolver.sen(-1292734526);
        }
        else if (str2.Equals(StringResolver.sen(-1292826852)))
        {
            str3 = StringResolver.sen(-1292653878);
        }
        this.mpw = new DataAccess(AppContext.CurrentUser);
        this.mpw.SetQuery(str3);
        this.mpw.AddParameter(StringResolver.sen(-1292658613), this.mpy);
        DataTable hd = null;
        if (this.mpw.Fill(StringResolver.sen(-1292884532), ref hd, true) <= 0)
        {
            // num stays 0 unless muo holds the one value that reads the first column's number, so
            // mqf changes only for that value.
            int num = 0;
            this.mqn.Clear();
            if (hd != null)
            {
                foreach (DataRow row in hd.Rows)
                {
                    // endpoindId is read once and used twice: for the status text and to decide
                    // whether this row fills the editors.
                    string endpoindId = DataHelper.ToText(row[StringResolver.sen(-1292806155)]);
                    if (str2.Equals(StringResolver.sen(-1292826700)))
                    {
                        num = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(row[StringResolver.sen(-1292791929)])));
                    }
                    DataRow row2 = this.mqn.NewRow();
                    row2[StringResolver.sen(-1292791929)] = DataHelper.ToText(row[StringResolver.sen(-1292791929)]);
                    row2[StringResolver.sen(-1292784134)] = str;
                    row2[StringResolver.sen(-1292764193)] = DataHelper.ToText(row[StringResolver.sen(-1292764193)]);
                    row2[StringResolver.sen(-1292764272)] = DataHelper.ToText(row[StringResolver.sen(-1292764272)]);
                    // This column alone goes through ToInt, and the same ToInt value is later
                    // copied into secondAmountEdit.
                    row2[StringResolver.sen(-1292656431)] = DataHelper.ToInt(row[StringResolver.sen(-1292656431)]);
                    row2[StringResolver.sen(-1292764173)] = DataHelper.ToText(row[StringResolver.sen(-1292764173)]);
                    row2[StringResolver.sen(-1292663654)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292663654)]);
                    row2[StringResolver.sen(-1292764953)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292764953)]);
                    row2[StringResolver.sen(-1292656412)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292656412)]);
                    row2[StringResolver.sen(-1292656458)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292656458)]);
                    row2[StringResolver.sen(-1292656602)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292656602)]);
                    // Rows whose endpoindId equals the marker get one status text, and all other
                    // rows get the text that BuildSummaryTable also uses as a table name.
                    if (endpoindId.Equals(StringResolver.sen(-1292826764)))
                    {
                        row2[StringResolver.sen(-1292656447)] = StringResolver.sen(-1292654145);
                    }
                    else
                    {
                        row2[StringResolver.sen(-1292656447)] = StringResolver.sen(-1292657252);
                    }
                    // This column is filled only when mqp is nonzero; otherwise it keeps whatever
                    // NewRow gave it.
                    if (0 != this.mqp)
                    {
                        row2[StringResolver.sen(-1292656398)] = DataHelper.ToText(row[StringResolver.sen(-1292656398)]);
                    }
                    // Two of the muo values add six amount columns here, plus three text columns
                    // when mqp is nonzero. The second of those values also adds four more columns
                    // below, so it copies the widest set.
                    if (str2.Equals(StringResolver.sen(-1292826836)) || str2.Equals(StringResolver.sen(-1292826852)))
                    {
                        row2[StringResolver.sen(-1292656452)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292656452)]);
                        row2[StringResolver.sen(-1292656574)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292656574)]);
                        row2[StringResolver.sen(-1292656568)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292656568)]);
                        if (0 != this.mqp)
                        {
                            row2[StringResolver.sen(-1292656392)] = DataHelper.ToText(row[StringResolver.sen(-1292656392)]);
                            row2[StringResolver.sen(-1292656498)] = DataHelper.ToText(row[StringResolver.sen(-1292656498)]);
                            row2[StringResolver.sen(-1292656492)] = DataHelper.ToText(row[StringResolver.sen(-1292656492)]);
                        }
                        row2[StringResolver.sen(-1292656596)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292656596)]);
                        row2[StringResolver.sen(-1292656590)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292656590)]);
                        row2[StringResolver.sen(-1292656584)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292656584)]);
                    }
                    if (str2.Equals(StringResolver.sen(-1292826852)))
                    {
                        row2[StringResolver.sen(-1292656534)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292656534)]);
                        row2[StringResolver.sen(-1292656513)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292656513)]);
                        row2[StringResolver.sen(-1292656640)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292656640)]);
                        row2[StringResolver.sen(-1292656619)] = DataHelper.ToDecimal(row[StringResolver.sen(-1292656619)]);
                    }
                    this.mqn.Rows.Add(row2);
                    // mqf is a running maximum only for the muo value that sets num. For other
                    // values, num stays 0 and this test is skipped.
                    if (str2.Equals(StringResolver.sen(-1292826700)) && (num > this.mqf))
                    {
                        this.mqf = num;
                    }
                    if (endpoindId.Equals(StringResolver.sen(-1292826764)))
                    {
                        // Copies the matching row into the header editors, using text for mvp, mul
                        // and mui, an int for secondAmountEdit and a decimal for firstAmountEdit.
                        this.mvp.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292764272)]);
                        this.secondAmountEdit.EditValue = DataHelper.ToInt(row[StringResolver.sen(-1292656431)]);
                        this.mul.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292764173)]);
                        this.mui.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292791929)]);
                        this.firstAmountEdit.EditValue = DataHelper.ToDecimal(row[StringResolver.sen(-1292656412)]);
                        // muh is left empty when mqp is 0 and shows str otherwise, so it follows
                        // the same mqp test that chose str.
                        if (0 == this.mqp)
                        {
                            this.muh.EditValue = string.Empty;
                        }
                        else
                        {
                            this.muh.EditValue = str;
                        }
                        // msz takes mvp's value, so this line must stay after mvp is set above.
                        this.msz.EditValue = this.mvp.EditValue;
                        // Only for three of myw's values do mye and myh also copy mvp and mul.
                        // Both were set just above, so this block must stay after those
                        // assignments.
                        if ((this.myw.EditValue.ToString().Equals(StringResolver.sen(-1292827428)) || this.myw.EditValue.ToString().Equals(StringResolver.sen(-1292827412))) || this.myw.EditValue.ToString().Equals(StringResolver.sen(-1292826828)))
                        {
                            this.mye.EditValue = this.mvp.EditValue;
                            this.myh.EditValue = this.mul.EditValue;
                        }
                    }
                }
            }
            // mup is rebound after the loop, whether or not any row was copied.
            this.mup.DataSource = this.mqn;
            hd = null;
        }
    }

    /// <summary>
    /// Loads a table through a query and, when Fill returns zero or less, appends a row whose third
    /// and fifth columns hold empty strings.
    /// </summary>
    private void AddBlankRow()
    {
        string helpText = StringResolver.sen(-1292770577);
        this.mpw = new DataAccess(AppContext.CurrentUser);
        this.mpw.SetQuery(StringResolver.sen(-1292663052));
        DataTable table = null;
        if (this.mpw.Fill(helpText, ref table, true) <= 0)
        {
            DataRow row = table.NewRow();
            row[StringResolver.sen(-1292764032)] = string.Empty;
            row[StringResolver.sen(-1292782629)] = string.Empty;
            table.Rows.Add(row);
            table = null;
        }
    }

    /// <summary>
    /// When Fill returns zero or less, replaces all of mtk's items with one text per result row,
    /// taken from a single column and added in result order. BuildMainTable calls this before it
    /// binds mte.
    /// </summary>
    private void LoadItemTypes()
    {
        string sqlString = StringResolver.sen(-1292883423);
        this.mpw = new DataAccess(AppContext.CurrentUser);
        this.mpw.SetQuery(StringResolver.sen(-1292663120));
        DataTable table = null;
        if (this.mpw.Fill(sqlString, ref table, true) <= 0)
        {
            this.mtk.Items.Clear();
            foreach (DataRow row in table.Rows)
            {
                this.mtk.Items.Add(DataHelper.ToText(row[StringResolver.sen(-1292883395)]));
            }
            table = null;
        }
    }

    /// <summary>
    /// Walks Application.OpenForms and, for each form whose Name equals a resolved string, casts it
    /// to RefreshableForm and calls aket. A form with that name but of another type makes the cast
    /// throw InvalidCastException.
    /// </summary>
    private void CloseOpenChildForms()
    {
        for (int i = 0; i < Application.OpenForms.Count; i++)
        {
            Form form = Application.OpenForms[i];
            if (form.Name.Equals(StringResolver.sen(-1292663206)))
            {
                ((RefreshableForm) form).aket();
            }
        }
    }

    private void PlaceholderHandler()
    {
    }

    /// <summary>
    /// Sets muv, muw, muz, mvc and mvf to not visible.
    /// </summary>
    private void SetDetailPanelsHidden(bool hidden)
    {
        this.muv.Visible = false;
        this.muw.Visible = false;
        this.muz.Visible = false;
        this.mvc.Visible = false;
        this.mvf.Visible = false;
    }

    /// <summary>
    /// For the two myw values tested first, muv is hidden. If muo also holds one particular value,
    /// the method returns at once and leaves the other four as they were; otherwise those four are
    /// hidden too. Every other myw value hides all five.
    /// </summary>
    private void UpdateColumnVisibility()
    {
        string str = this.myw.EditValue.ToString();
        string str2 = this.muo.EditValue.ToString();
        if (str.Equals(StringResolver.sen(-1292812448)) || str.Equals(StringResolver.sen(-1292827420)))
        {
            this.muv.Visible = false;
            if (str2.Equals(StringResolver.sen(-1292826700)))
            {
                // This return skips both the four assignments below and the final muv line.
                return;
            }
            this.muw.Visible = false;
            this.muz.Visible = false;
            this.mvc.Visible = false;
            this.mvf.Visible = false;
        }
        else
        {
            this.muv.Visible = false;
            this.muw.Visible = false;
            this.muz.Visible = false;
            this.mvc.Visible = false;
            this.mvf.Visible = false;
        }
        this.muv.Visible = false;
    }

    /// <summary>
    /// Sets pages, buttons, lookups and columns for one of five myw values, and a value that
    /// matches none leaves every control as it was. Each branch sets mostly the same controls, so a
    /// change to one control usually has to be repeated in every branch. The first branch enables
    /// muo item 3, while the other four disable item 1.
    /// </summary>
    private void ApplyModeVisibility()
    {
        if (this.myw.EditValue.ToString().Equals(StringResolver.sen(-1292812448)))
        {
            // This mode shows every page except mvr, enables the editing buttons from mtb through
            // mzd, and disables the mso group, the three lookups and mxv.
            this.mtd.PageVisible = true;
            this.mvr.PageVisible = false;
            this.mst.PageVisible = true;
            this.mtx.PageVisible = true;
            this.mtb.Enabled = true;
            this.msy.Enabled = true;
            this.myb.Visible = false;
            this.myc.Visible = false;
            this.amountEdit.Visible = false;
            this.muo.Properties.Items[3].Enabled = true;
            this.myn.Enabled = true;
            this.myl.Enabled = true;
            this.mxw.Enabled = true;
            this.mty.Enabled = true;
            this.mzd.Enabled = true;
            this.mso.Enabled = false;
            this.msn.Enabled = false;
            this.msh.Enabled = false;
            this.msm.Enabled = false;
            this.msf.Enabled = false;
            this.firstLookUp.Enabled = false;
            this.secondLookUp.Enabled = false;
            this.thirdLookUp.Enabled = false;
            this.mxv.Enabled = false;
            this.muv.OptionsColumn.AllowEdit = false;
            // Only the first mode sets the list columns, after all the controls above are set.
            this.UpdateColumnVisibility();
        }
        else if (this.myw.EditValue.ToString().Equals(StringResolver.sen(-1292827420)))
        {
            // This is the only mode that shows mvr and enables mxv. It also unchecks myn and
            // disables every other button and lookup.
            this.mtd.PageVisible = true;
            this.mvr.PageVisible = true;
            this.mst.PageVisible = true;
            this.mtx.PageVisible = true;
            this.mtb.Enabled = false;
            this.msy.Enabled = false;
            this.myb.Visible = false;
            this.myc.Visible = false;
            this.amountEdit.Visible = false;
            this.muo.Properties.Items[1].Enabled = false;
            this.myn.Enabled = false;
            this.myn.Checked = false;
            this.myl.Enabled = false;
            this.mxw.Enabled = false;
            this.mty.Enabled = false;
            this.mzd.Enabled = false;
            this.msh.Enabled = false;
            this.mso.Enabled = false;
            this.msn.Enabled = false;
            this.msm.Enabled = false;
            this.msf.Enabled = false;
            this.firstLookUp.Enabled = false;
            this.secondLookUp.Enabled = false;
            this.thirdLookUp.Enabled = false;
            this.mxv.Enabled = true;
            // NewItemRowPosition.None removes muq's new-item row. The first mode never sets this,
            // so it keeps whatever an earlier mode left.
            this.muq.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            this.muv.OptionsColumn.AllowEdit = false;
        }
        else if (this.myw.EditValue.ToString().Equals(StringResolver.sen(-1292827428)))
        {
            // This mode shows only the mtd and mtx pages and disables every button and lookup.
            this.mtd.PageVisible = true;
            this.mvr.PageVisible = false;
            this.mst.PageVisible = false;
            this.mtx.PageVisible = true;
            this.mtb.Enabled = false;
            this.msy.Enabled = false;
            this.myb.Visible = false;
            this.myc.Visible = false;
            this.amountEdit.Visible = false;
            this.muo.Properties.Items[1].Enabled = false;
            this.myn.Enabled = false;
            this.myn.Checked = false;
            this.myl.Enabled = false;
            this.mxw.Enabled = false;
            this.mty.Enabled = false;
            this.mzd.Enabled = false;
            this.msh.Enabled = false;
            this.mso.Enabled = false;
            this.msn.Enabled = false;
            this.msm.Enabled = false;
            this.msf.Enabled = false;
            this.firstLookUp.Enabled = false;
            this.secondLookUp.Enabled = false;
            this.thirdLookUp.Enabled = false;
            this.mxv.Enabled = false;
            this.muq.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            this.muv.OptionsColumn.AllowEdit = false;
        }
        else if (this.myw.EditValue.ToString().Equals(StringResolver.sen(-1292827412)))
        {
            // This mode is like the previous one, but it also shows mst and enables msy and mzd.
            this.mtd.PageVisible = true;
            this.mvr.PageVisible = false;
            this.mst.PageVisible = true;
            this.mtx.PageVisible = true;
            this.mtb.Enabled = false;
            this.msy.Enabled = true;
            this.myb.Visible = false;
            this.myc.Visible = false;
            this.amountEdit.Visible = false;
            this.muo.Properties.Items[1].Enabled = false;
            this.myn.Enabled = false;
            this.myn.Checked = false;
            this.myl.Enabled = false;
            this.mxw.Enabled = false;
            this.mty.Enabled = false;
            this.mzd.Enabled = true;
            this.msh.Enabled = false;
            this.mso.Enabled = false;
            this.msn.Enabled = false;
            this.msm.Enabled = false;
            this.msf.Enabled = false;
            this.firstLookUp.Enabled = false;
            this.secondLookUp.Enabled = false;
            this.thirdLookUp.Enabled = false;
            this.mxv.Enabled = false;
            this.muq.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            this.muv.OptionsColumn.AllowEdit = false;
        }
        else if (this.myw.EditValue.ToString().Equals(StringResolver.sen(-1292826828)))
        {
            // This is the only mode that hides all four pages and shows myb, myc and amountEdit.
            // It sets neither secondLookUp nor muv's AllowEdit, so both keep the state an earlier
            // mode left.
            this.mtd.PageVisible = false;
            this.mvr.PageVisible = false;
            this.mst.PageVisible = false;
            this.mtx.PageVisible = false;
            this.mtb.Enabled = false;
            this.msy.Enabled = false;
            this.myb.Visible = true;
            this.myc.Visible = true;
            this.amountEdit.Visible = true;
            this.muo.Properties.Items[1].Enabled = false;
            this.myn.Enabled = false;
            this.myn.Checked = false;
            this.myl.Enabled = false;
            this.mxw.Enabled = false;
            this.mty.Enabled = false;
            this.mzd.Enabled = false;
            this.msh.Enabled = false;
            this.mso.Enabled = false;
            this.msn.Enabled = false;
            this.msm.Enabled = false;
            this.msf.Enabled = false;
            this.firstLookUp.Enabled = false;
            this.thirdLookUp.Enabled = false;
            this.mxv.Enabled = false;
            this.muq.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
        }
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        base.Close();
    }

    /// <summary>
    /// The dialog is modal, so the combo reload and RefreshSummary run only after it closes and can pick up
    /// what was changed in it.
    /// </summary>
    private void OnOpenFirstDialog(object sender, EventArgs e)
    {
        new RecordListForm().ShowDialog();
        this.comboLoader.LoadCategories(this.myt);
        this.RefreshSummary();
    }

    private void OnOpenSecondDialog(object sender, EventArgs e)
    {
        // This follows the same modal pattern as the first dialog, reloading mxy through LoadUnits
        // before RefreshSummary.
        new MainForm4().ShowDialog();
        this.comboLoader.LoadUnits(this.mxy);
        this.RefreshSummary();
    }

    private void OnOpenThirdDialog(object sender, EventArgs e)
    {
        // This dialog triggers no reload and no RefreshSummary after it closes.
        new ReportForm4().ShowDialog();
    }

    /// <summary>
    /// Updates a grid row's key texts after one of its cells changes. The reads run in a try block
    /// that swallows any exception, so a failed read leaves the later variables at string.Empty.
    /// </summary>
    private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        string str = string.Empty;
        string str2 = string.Empty;
        string str3 = string.Empty;
        try
        {
            str3 = e.Column.FieldName;
            str = this.mtf.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052)).ToString();
            str2 = this.mtf.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }
        // Edits to the first three columns set no values here and only reach RefreshSummary below.
        if (((str3 != StringResolver.sen(-1292813052)) && (str3 != StringResolver.sen(-1292789343))) && (str3 != StringResolver.sen(-1292764032)))
        {
            // A row with an empty first column gets fixed texts in its third and second columns.
            // Any other row has its second column switched to another text, unless it already
            // holds the text the loaders use when mqp is 0.
            if (str.Equals(string.Empty))
            {
                this.mtf.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032), StringResolver.sen(-1292815795));
                this.mtf.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
            }
            else if (!str2.Equals(StringResolver.sen(-1292793909)))
            {
                this.mtf.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
            }
        }
        // RefreshSummary runs on every edit, including edits to the three ignored columns.
        this.RefreshSummary();
    }
}
