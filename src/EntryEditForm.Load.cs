/*
 * Loads one saved entry by serial number into the header editors and two in-memory tables,
 * re-prices the rows, and saves or discards edits. LoadRecord reads the header row first. It then
 * calls LoadDetails, which rebuilds entryTable and binds it to alpn, and LoadStock, which rebuilds
 * detailTable. Only after that does it switch alpc to Edit and refresh the grid selection state.
 * RecalculateEntries and ApplyDiscountMode rewrite per-row prices and amounts in the bound table,
 * and both finish with RecalculateTotals. In Edit or Update mode, SaveRecord queues every delete
 * into a single BatchWriter and commits them together, then writes an audit entry only when the
 * commit reports success.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class EntryEditForm : XtraForm
{
    /// <summary>
    /// Fills the whole form from the header row for as_sno. When the query returns no row, nothing
    /// on the form changes and the edit mode is left as it was.
    /// </summary>
    private void LoadRecord(string as_sno)
    {
        dataAccess.SetQuery(StringResolver.sen(-1292175881));

        dataAccess.AddParameter(StringResolver.sen(-1292803658), (object)as_sno);

        DataTable temp_dt = null;
        // Any positive return from Fill stops the load before any editor or child table is
        // touched. Only a zero return lets loading continue.
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref temp_dt, true) > 0)
        {
            return;
        }

        // Only the first returned row is read, even if the query yields several.
        if (temp_dt != null && temp_dt.Rows.Count > 0)
        {
            alps.EditValue = DataHelper.ToText(temp_dt.Rows[0][StringResolver.sen(-1292813033)]);
            alqr.EditValue = DataHelper.ToText(temp_dt.Rows[0][StringResolver.sen(-1292803106)]);
            // alny gets the same column value that alro receives on the next line, kept as a plain
            // string field next to the editor.
            alny = DataHelper.ToText(temp_dt.Rows[0][StringResolver.sen(-1292199449)]);
            alro.EditValue = DataHelper.ToText(temp_dt.Rows[0][StringResolver.sen(-1292199449)]);
            alpr.EditValue = DataHelper.ToDbValue(temp_dt.Rows[0][StringResolver.sen(-1292807496)]);
            accountLookup.EditValue = DataHelper.ToText(temp_dt.Rows[0][StringResolver.sen(-1292803160)]);
            alpt.EditValue = DataHelper.ToText(temp_dt.Rows[0][StringResolver.sen(-1292812728)]);

            quantityEdit.EditValue = DataHelper.ToDecimal(temp_dt.Rows[0][StringResolver.sen(-1292803073)]);

            remarksMemo.EditValue = DataHelper.ToText(temp_dt.Rows[0][StringResolver.sen(-1292807592)]);

            alsk.EditValue = DataHelper.ToDecimal(temp_dt.Rows[0][StringResolver.sen(-1292782082)]);

            // The stored text goes through Messages.Translate before display, so alrl shows the
            // translated text rather than the raw column value.
            alrl.EditValue = Messages.Translate(DataHelper.ToText(temp_dt.Rows[0][StringResolver.sen(-1292801657)]));

            // When the boolean column holds a value, lastState becomes its lower-cased bool text
            // ("True" becomes "true"). When that column is null, lastState falls back to a second
            // text column taken as is.
            if (DataHelper.ToNullableBool(temp_dt.Rows[0][StringResolver.sen(-1292209282)]).HasValue)
            {
                string ls_state = DataHelper.ToBool(temp_dt.Rows[0][StringResolver.sen(-1292209282)]).ToString();
                lastState = ls_state.ToLower();
            }
            else
            {
                lastState = DataHelper.ToText(temp_dt.Rows[0][StringResolver.sen(-1292209400)]);
            }

            alsf.EditValue = DataHelper.ToText(temp_dt.Rows[0][StringResolver.sen(-1292745119)]);

            lastNote = DataHelper.ToText(temp_dt.Rows[0][StringResolver.sen(-1292209663)]);
            aloa = DataHelper.ToText(temp_dt.Rows[0][StringResolver.sen(-1292210157)]);

            // alpd keeps a string copy of the account value that was just loaded.
            alpd = accountLookup.EditValue.ToString();

            // Child tables load only after the header editors are filled. LoadDetails also rebinds
            // alpn and recalculates totals, while LoadStock only refills detailTable.
            LoadUnitSettings();

            LoadDetails(as_sno);
            LoadStock(as_sno);

            // The prepayment value is read after the child tables are loaded and drives the lock
            // below.
            decimal ld_prepayment = DataHelper.ToDecimal(temp_dt.Rows[0][StringResolver.sen(-1292176051)]);

            if (alpc == DataHelper.EditMode.Edit && ld_prepayment > 0)
            {
                accountLookup.Properties.ReadOnly = true;
                newButton.Enabled = false;
                browseButton.Enabled = false;
                alps.Properties.ReadOnly = true;
                alsf.Enabled = false;
            }

            // Every successful header load ends in Edit mode, and ApplyEditMode refreshes the
            // controls for that mode.
            alpc = DataHelper.EditMode.Edit;
            ApplyEditMode();

            // Called with null arguments to refresh column editability, the picture and the unit
            // list for whichever grid row is selected after the reload.
            HandleSelectionChanged(null, null);
        }
    }

    /// <summary>
    /// Rebuilds entryTable from the detail query and binds it to alpn. It also raises alns to the
    /// highest number extracted from each row's key column, and never lowers it.
    /// </summary>
    private void LoadDetails(string as_sno)
    {
        int li_sel = 0;
        dataAccess.SetQuery(StringResolver.sen(-1292017262));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), (object)as_sno);
        DataTable temp_dt = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref temp_dt, true) > 0)
        {
            return;
        }

        // The table is recreated only after Fill succeeds, so a failed query leaves the previous
        // entryTable and its binding in place.
        CreateItemTable();

        if (temp_dt != null)
        {
            for (int i = 0; i < temp_dt.Rows.Count; i++)
            {
                DataRow row = entryTable.NewRow();

                li_sel = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(temp_dt.Rows[i][StringResolver.sen(-1292813052)])));
                row[StringResolver.sen(-1292813052)] = DataHelper.ToText(temp_dt.Rows[i][StringResolver.sen(-1292813052)]);
                // Every loaded row starts with the same fixed marker in this state column.
                // RecalculateEntries and ApplyDiscountMode later replace it.
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);

                row[StringResolver.sen(-1292658103)] = DataHelper.ToText(temp_dt.Rows[i][StringResolver.sen(-1292658103)]);
                row[StringResolver.sen(-1292819850)] = DataHelper.ToText(temp_dt.Rows[i][StringResolver.sen(-1292819850)]);

                row[StringResolver.sen(-1292803230)] = DataHelper.ToInt(temp_dt.Rows[i][StringResolver.sen(-1292803230)]);
                row[StringResolver.sen(-1292764032)] = DataHelper.ToText(temp_dt.Rows[i][StringResolver.sen(-1292764032)]);
                row[StringResolver.sen(-1292782629)] = DataHelper.ToText(temp_dt.Rows[i][StringResolver.sen(-1292782629)]);

                row[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(temp_dt.Rows[i][StringResolver.sen(-1292803198)]);
                row[StringResolver.sen(-1292175477)] = DataHelper.ToDecimal(temp_dt.Rows[i][StringResolver.sen(-1292175477)]);
                // Both target columns are filled from the same source column, so they start out
                // equal. HandleDeleteRowClick reads the first of them and HandleSelectionChanged
                // reads the second.
                row[StringResolver.sen(-1292175461)] = DataHelper.ToDecimal(temp_dt.Rows[i][StringResolver.sen(-1292175477)]);

                row[StringResolver.sen(-1292763996)] = DataHelper.ToText(temp_dt.Rows[i][StringResolver.sen(-1292763996)]);
                row[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(temp_dt.Rows[i][StringResolver.sen(-1292764141)]);
                row[StringResolver.sen(-1292874886)] = DataHelper.ToDecimal(temp_dt.Rows[i][StringResolver.sen(-1292874886)]);
                row[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(temp_dt.Rows[i][StringResolver.sen(-1292790349)]);
                row[StringResolver.sen(-1292875567)] = DataHelper.ToDecimal(temp_dt.Rows[i][StringResolver.sen(-1292875567)]);
                row[StringResolver.sen(-1292219442)] = DataHelper.ToText(temp_dt.Rows[i][StringResolver.sen(-1292219442)]);
                row[StringResolver.sen(-1292764251)] = DataHelper.ToText(temp_dt.Rows[i][StringResolver.sen(-1292764251)]);
                row[StringResolver.sen(-1292825454)] = DataHelper.ToText(temp_dt.Rows[i][StringResolver.sen(-1292825454)]);

                // This column is not read from the query. It is computed from two source values
                // through alnn.sex, with a null third argument.
                row[StringResolver.sen(-1292725084)] = alnn.sex(
                    DataHelper.ToDecimal(temp_dt.Rows[i][StringResolver.sen(-1292790349)]),
                    DataHelper.ToDecimal(temp_dt.Rows[i][StringResolver.sen(-1292875567)]),
                    (string)null
                );

                row[StringResolver.sen(-1292658063)] = DataHelper.ToText(temp_dt.Rows[i][StringResolver.sen(-1292658063)]);
                // The source and target column keys differ here, so the value lands under a
                // different column name.
                row[StringResolver.sen(-1292658165)] = DataHelper.ToText(temp_dt.Rows[i][StringResolver.sen(-1292740312)]);

                row[StringResolver.sen(-1292202894)] = DataHelper.ToDecimal(temp_dt.Rows[i][StringResolver.sen(-1292202894)]);
                row[StringResolver.sen(-1292744732)] = DataHelper.ToDbValue(temp_dt.Rows[i][StringResolver.sen(-1292744732)]);
                row[StringResolver.sen(-1292660283)] = DataHelper.ToText(temp_dt.Rows[i][StringResolver.sen(-1292660283)]);

                entryTable.Rows.Add(row);

                if (li_sel > this.alns)
                {
                    this.alns = li_sel;
                }
            }
        }

        // Binding after the loop hands the grid the finished table. RecalculateTotals then runs
        // against that bound data.
        alpn.DataSource = entryTable;

        RecalculateTotals();

        temp_dt = null;
    }

    /// <summary>
    /// Rebuilds detailTable from a query keyed by both as_sno and formMode. Unlike LoadDetails, it
    /// binds nothing and does not recalculate totals.
    /// </summary>
    private void LoadStock(string as_sno)
    {
        dataAccess.SetQuery(StringResolver.sen(-1292013937));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), (object)as_sno);
        dataAccess.AddParameter(StringResolver.sen(-1292727336), (object)formMode);
        DataTable imt = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref imt, true) > 0)
        {
            return;
        }

        CreateDetailTable();

        if (imt != null)
        {
            for (int i = 0; i < imt.Rows.Count; i++)
            {
                DataRow row = detailTable.NewRow();

                row[StringResolver.sen(-1292813052)] = DataHelper.ToText(imt.Rows[i][StringResolver.sen(-1292813052)]);
                row[StringResolver.sen(-1292233167)] = DataHelper.ToText(imt.Rows[i][StringResolver.sen(-1292233167)]);

                // Both state columns start with the same marker that LoadDetails gives entry rows.
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                row[StringResolver.sen(-1292005421)] = StringResolver.sen(-1292794809);

                row[StringResolver.sen(-1292658103)] = DataHelper.ToText(imt.Rows[i][StringResolver.sen(-1292658103)]);
                row[StringResolver.sen(-1292764032)] = DataHelper.ToText(imt.Rows[i][StringResolver.sen(-1292764032)]);
                row[StringResolver.sen(-1292658218)] = DataHelper.ToText(imt.Rows[i][StringResolver.sen(-1292658218)]);
                row[StringResolver.sen(-1292782629)] = DataHelper.ToText(imt.Rows[i][StringResolver.sen(-1292782629)]);

                row[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(imt.Rows[i][StringResolver.sen(-1292803198)]);
                row[StringResolver.sen(-1292763996)] = DataHelper.ToText(imt.Rows[i][StringResolver.sen(-1292763996)]);
                row[StringResolver.sen(-1292025940)] = DataHelper.ToDecimal(imt.Rows[i][StringResolver.sen(-1292025940)]);
                row[StringResolver.sen(-1292025924)] = DataHelper.ToText(imt.Rows[i][StringResolver.sen(-1292025924)]);

                row[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(imt.Rows[i][StringResolver.sen(-1292764141)]);
                row[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(imt.Rows[i][StringResolver.sen(-1292790349)]);

                // The value is copied from a source column whose key differs from the target
                // column.
                row[StringResolver.sen(-1292801657)] = DataHelper.ToText(imt.Rows[i][StringResolver.sen(-1292033223)]);

                // A stored rate above zero is kept. A rate of zero or below is rebuilt with
                // ConvertQuantity from the two unit columns on a base of 1, and if that is also
                // zero or below it falls back to 1. For example: stored 0 and conversion 12 gives
                // 12; stored 0 and conversion 0 gives 1; stored 2.5 stays 2.5.
                decimal ld_rate = DataHelper.ToDecimal(imt.Rows[i][StringResolver.sen(-1292202894)]);
                if (ld_rate <= 0)
                {
                    ld_rate = alnn.ConvertQuantity(
                        DataHelper.ToText(imt.Rows[i][StringResolver.sen(-1292658218)]),
                        DataHelper.ToText(imt.Rows[i][StringResolver.sen(-1292763996)]),
                        decimal.One);
                    if (ld_rate <= 0)
                    {
                        ld_rate = decimal.One;
                    }
                    row[StringResolver.sen(-1292202894)] = ld_rate;
                }
                else
                {
                    row[StringResolver.sen(-1292202894)] = DataHelper.ToDecimal(imt.Rows[i][StringResolver.sen(-1292202894)]);
                }

                detailTable.Rows.Add(row);
            }
        }

        imt = null;
    }

    /// <summary>
    /// Re-prices every row of the table bound to alpn, then recomputes totals. quantityEdit is
    /// enabled or disabled before the null check, so that happens even when no table is bound.
    /// </summary>
    private void RecalculateEntries()
    {
        decimal nAmt;
        String rs_num, rs_discountypeid, skuid;

        DataTable dtSource = (DataTable)alpn.DataSource;

        rs_num = string.Empty;
        rs_discountypeid = string.Empty;
        skuid = string.Empty;

        nAmt = 0;
        decimal ld_quantity = 0;

        // quantityEdit is disabled when the currency text equals the base currency. Its value is
        // still passed to Calculate below, and Convert.ToDecimal turns a null EditValue into 0.
        if (alpt.Text.Equals(AppSettings.BaseCurrency))
        {
            quantityEdit.Enabled = false;
        }
        else
        {
            quantityEdit.Enabled = true;
        }

        if (dtSource == null) { return; }

        foreach (DataRow row in dtSource.Rows)
        {
            row.BeginEdit();

            rs_num = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
            skuid = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
            ld_quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);
            rs_discountypeid = DataHelper.ToText(row[StringResolver.sen(-1292658063)]);

            // An empty discount type selects the Calculate overload that takes no discount
            // argument.
            if (rs_discountypeid.Equals(string.Empty))
            {
                nAmt = alnn.Calculate(rs_num, accountLookup.EditValue.ToString(), skuid,
                    ld_quantity, alpt.Text,
                    Convert.ToDecimal(quantityEdit.EditValue));
            }
            else
            {
                nAmt = alnn.Calculate(rs_num, accountLookup.EditValue.ToString(), skuid,
                    ld_quantity, alpt.Text,
                    Convert.ToDecimal(quantityEdit.EditValue), rs_discountypeid);
            }

            // The price is rounded before it feeds the amount formula, so the amount is built from
            // the rounded price.
            nAmt = Math.Round(nAmt, AppSettings.DecimalPlaces);
            row[StringResolver.sen(-1292764141)] = nAmt;

            // Amount = (price - discount / 100 * price) * quantity, rounded. For example, price
            // 200, discount 10 and quantity 3 give (200 - 20) * 3 = 540.
            row[StringResolver.sen(-1292790349)] = Math.Round((nAmt - DataHelper.ToDecimal(row[StringResolver.sen(-1292874886)]) / 100 * nAmt) * DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]), AppSettings.DecimalPlaces);

            // This overwrites the marker on every row, whatever marker it held before.
            // ApplyDiscountMode instead keeps one specific marker.
            row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);

            row.EndEdit();
        }

        RecalculateTotals();
    }

    /// <summary>
    /// Sets the two commission-related columns of each row based on alsf.Text. One specific text
    /// computes them through alnn.sew and alnn.sex; any other text sets both to zero.
    /// </summary>
    private void ApplyDiscountMode()
    {
        DataTable dtSource = (DataTable)alpn.DataSource;

        String rs_num = string.Empty;
        decimal nAmt = 0;
        decimal nRate, nCommission;
        String rs_send = string.Empty;

        if (dtSource == null)
        {
            return;
        }

        foreach (DataRow row in dtSource.Rows)
        {
            row.BeginEdit();

            rs_num = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);

            if (this.alsf.Text.Equals(StringResolver.sen(-1292612818)))
            {
                // sew returns the amount and also fills rs_send through its out parameter.
                nAmt = alnn.sew(rs_num, out rs_send);
                nRate = DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]);

                // The commission is derived from the row's current amount column together with the
                // amount just returned by sew.
                nCommission = alnn.sex(nRate, nAmt, (string)null);

                row[StringResolver.sen(-1292875567)] = nAmt;
                row[StringResolver.sen(-1292725084)] = nCommission;
            }
            else if (this.alsf.Text.Equals(StringResolver.sen(-1292730028)))
            {
                row[StringResolver.sen(-1292875567)] = 0;
                row[StringResolver.sen(-1292725084)] = 0;
            }
            else
            {
                row[StringResolver.sen(-1292875567)] = 0;
                row[StringResolver.sen(-1292725084)] = 0;
            }

            // Rows that already carry the marker BuildDetailRows assigns keep it. Every other row
            // gets the marker that RecalculateEntries writes.
            if (!DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
            {
                row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
            }

            row.EndEdit();
        }

        RecalculateTotals();
    }

    /// <summary>
    /// Appends one detailTable row for each component that alno.GetComponents returns for
    /// as_projectname. It neither clears existing rows nor recalculates totals.
    /// </summary>
    private void BuildDetailRows(string as_projectname, string as_remark)
    {
        DataRow row;
        int li_id = 1;

        foreach (DataRow imt in alno.GetComponents(as_projectname).Rows)
        {
            string skuid;
            decimal l_quantity, l_price;

            string ls_type = DataHelper.ToText(imt[StringResolver.sen(-1292801657)]);
            string ls_code = DataHelper.ToText(imt[StringResolver.sen(-1292658218)]);
            skuid = DataHelper.ToText(imt[StringResolver.sen(-1292763996)]);

            l_quantity = DataHelper.ToDecimal(imt[StringResolver.sen(-1292803198)]);
            l_price = DataHelper.ToDecimal(imt[StringResolver.sen(-1292764141)]);

            // The amount is price times quantity without rounding; for example, 4 × 2.5 = 10.
            decimal l_amt = l_price * l_quantity;
            // The rate comes straight from ConvertQuantity on a base of 1. The fallback to 1 that
            // LoadStock applies is not used here.
            decimal l_rate = alnn.ConvertQuantity(ls_code, skuid, decimal.One);

            // The id joins a fixed separator, the project name, the current tick count and a
            // counter that starts at 1 for each call. Rows built in the same tick still differ by
            // their counter.
            String rs_uniqueid = StringResolver.sen(-1292815795) + as_projectname + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + li_id.ToString();

            row = this.detailTable.NewRow();

            row[StringResolver.sen(-1292764032)] = as_projectname;
            row[StringResolver.sen(-1292658103)] = DataHelper.ToText(imt[StringResolver.sen(-1292658103)]);
            // Both state columns get the marker that ApplyDiscountMode leaves untouched.
            row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793909);
            row[StringResolver.sen(-1292005421)] = StringResolver.sen(-1292793909);
            row[StringResolver.sen(-1292813052)] = rs_uniqueid;

            row[StringResolver.sen(-1292233167)] = as_remark;

            row[StringResolver.sen(-1292658218)] = DataHelper.ToText(imt[StringResolver.sen(-1292658218)]);
            row[StringResolver.sen(-1292782629)] = DataHelper.ToText(imt[StringResolver.sen(-1292782629)]);

            row[StringResolver.sen(-1292803198)] = l_quantity;
            row[StringResolver.sen(-1292763996)] = skuid;
            row[StringResolver.sen(-1292764141)] = l_price;
            row[StringResolver.sen(-1292790349)] = l_amt;
            row[StringResolver.sen(-1292801657)] = ls_type;
            row[StringResolver.sen(-1292202894)] = l_rate;

            this.detailTable.Rows.Add(row);

            li_id++;
        }
    }

    /// <summary>
    /// Saves the current entry. ab_ask decides whether the user is asked to confirm first. New mode
    /// writes nothing to the database here; Edit and Update modes commit a batch of deletes.
    /// </summary>
    private void SaveRecord(bool ab_ask)
    {
        String ls_msg = String.Empty;
        BatchWriter sql_exec;

        String ls_sno, ls_cardno;

        if (this.alpc == DataHelper.EditMode.Edit || this.alpc == DataHelper.EditMode.Update)
        {
            // The access check at Update level also sets alpg, which the audit entry uses after a
            // successful commit. A refusal returns before anything else runs.
            if (!alpe.aop(StringResolver.sen(-1292013696), AccessChecker.AccessLevel.Update, true, out this.alpg))
            {
                return;
            }

            DataTable l_dt;
            decimal l_prepayment = 0;
            l_prepayment = 0;

            // The prepayment is re-read from the database for currentCode, not taken from what
            // LoadRecord saw.
            l_dt = dataAccess.GetRows(StringResolver.sen(-1292880966), StringResolver.sen(-1292813033), (object)currentCode);

            if (l_dt != null)
            {
                l_prepayment = DataHelper.ToDecimal(l_dt.Rows[0][StringResolver.sen(-1292176051)]);
            }

            // Any positive prepayment blocks saving in Edit and Update modes. A message formatted
            // with the alps text is shown, and the method returns.
            if ((l_prepayment) > 0)
            {
                ls_msg = StringResolver.sen(-1292005521);

                ls_msg = string.Format(ls_msg, this.alps.Text.Trim());

                MessageBox.Show(ls_msg
                    , AppInfo.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }
        }

        ls_sno = currentCode.Trim();
        ls_cardno = alps.Text.Trim();

        // Progress is reset before the confirmation. Answering No returns with progress still at
        // 0.
        DataHelper.SetProgress(0);

        // If the mode is none of New, Edit or Update, ls_msg stays empty and the question is shown
        // with empty text.
        if (ab_ask)
        {
            if (alpc == DataHelper.EditMode.New)
            {
                ls_msg = string.Format(StringResolver.sen(-1292779760), ls_cardno);
            }
            else if (alpc == DataHelper.EditMode.Edit || alpc == DataHelper.EditMode.Update)
            {
                ls_msg = string.Format(StringResolver.sen(-1292780352), ls_cardno);
            }

            if (MessageBox.Show(ls_msg
                , AppInfo.ProductName
                , MessageBoxButtons.YesNo
                , MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
        }

        // New mode commits nothing here. It records the card number in history unless it matches a
        // fixed value, then switches to View.
        if (this.alpc == DataHelper.EditMode.New)
        {
            DataHelper.SetProgress(50);

            // The text is trimmed and upper-cased before it is compared with the fixed value.
            if (this.alps.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
                this.historyRecorder.WriteValue(ls_cardno);

            alpc = DataHelper.EditMode.View;
            ApplyEditMode();
            DataHelper.SetProgress(100);
            return;
        }
        else if (alpc == DataHelper.EditMode.Edit || alpc == DataHelper.EditMode.Update)
        {
            sql_exec = new BatchWriter();

            String ls_err_info = String.Empty;

            // Passing the writer by ref lets recordLoader add its statements to this same batch.
            recordLoader.DeleteJournal(ls_sno, ref sql_exec);

            DataHelper.SetProgress(20);

            QueueBatchUpdate(ls_sno, ref sql_exec);
            DataHelper.SetProgress(30);

            sql_exec.Begin(BatchWriter.BatchOperation.Delete, lineKey);
            // Each delete filters one key column against ls_sno, using a fixed operator string and
            // an empty trailing argument.
            sql_exec.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), (object)ls_sno, string.Empty);
            sql_exec.EndStatement();
            DataHelper.SetProgress(50);

            sql_exec.Begin(BatchWriter.BatchOperation.Delete, alnt);
            sql_exec.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), (object)ls_sno, string.Empty);
            sql_exec.EndStatement();

            DataHelper.SetProgress(80);

            int ln_status = sql_exec.Commit(out ls_err_info);

            sql_exec = null;

            // Only a status of 0 triggers the audit entry, the picker refresh, the history write
            // and the switch to View. Any other status shows ls_err_info appended to a fixed
            // message and leaves the mode unchanged.
            if (ln_status == 0)
            {
                AuditLog.Write(AuditLog.AuditAction.Passport, this.formMode, StringResolver.sen(-1292006199), string.Empty, ls_sno, AuditLog.AuditSource.Update, AccessChecker.aol,
                    AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, alpg);

                this.RefreshPickerDialogs();

                if (this.alps.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
                    this.historyRecorder.WriteValue(ls_cardno);

                alpc = DataHelper.EditMode.View;
                this.ApplyEditMode();
                DataHelper.SetProgress(100);
                return;
            }

            ls_msg = StringResolver.sen(-1292800505) + ls_err_info;

            MessageBox.Show(ls_msg
            , AppInfo.ProductName,
            MessageBoxButtons.OK,
            MessageBoxIcon.Asterisk);
        }
    }

    /// <summary>
    /// Adds one delete statement filtered on os_docno to os_exec. The statement only runs when the
    /// caller commits the writer.
    /// </summary>
    private void QueueBatchUpdate(String os_docno, ref BatchWriter os_exec)
    {
        os_exec.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292017616));
        os_exec.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), (object)os_docno, string.Empty);
        os_exec.EndStatement();
    }

    /// <summary>
    /// Runs SaveDocument between BeginWait and EndWait.
    /// </summary>
    private void HandleReloadClick(object sender, EventArgs e)
    {
        DataHelper.BeginWait();

        SaveDocument();

        DataHelper.EndWait();
    }

    /// <summary>
    /// After the Edit-level access check, this refuses with a message while the form is in Edit or
    /// New mode. Otherwise it resets the form, switches to New and calls SetAutoNumber after
    /// ApplyEditMode has run.
    /// </summary>
    private void HandleEditClick(object sender, EventArgs e)
    {
        if (!alpe.aop(StringResolver.sen(-1292013696), AccessChecker.AccessLevel.Edit, true, out this.alpg))
        {
            return;
        }

        if (alpc == DataHelper.EditMode.Edit || alpc == DataHelper.EditMode.New)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292800457), this.alps.EditValue),
                AppInfo.ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Question);
            return;
        }

        ResetForm();

        alpc = DataHelper.EditMode.New;
        this.ApplyEditMode();

        SetAutoNumber();
    }

    /// <summary>
    /// Saves with confirmation enabled, inside a wait state.
    /// </summary>
    private void HandleSaveClick(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        this.SaveRecord(true);
        DataHelper.EndWait();
    }

    private void HandleCloseClick(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Deletes the selected grid row after confirmation. A row with a positive stock-out quantity
    /// cannot be deleted.
    /// </summary>
    private void HandleDeleteRowClick(object sender, EventArgs e)
    {
        int li_row = -1;

        string ls_num = string.Empty;

        string ls_uniqueid = string.Empty;
        string ls_uom = string.Empty;

        decimal qty_stock_out;
        qty_stock_out = 0;

        try
        {
            li_row = this.alpo.GetSelectedRows()[0];

            ls_num = this.alpo.GetRowCellValue(li_row, StringResolver.sen(-1292764032)).ToString();
            ls_uniqueid = this.alpo.GetRowCellValue(li_row, StringResolver.sen(-1292813052)).ToString();
            ls_uom = this.alpo.GetRowCellValue(li_row, StringResolver.sen(-1292819850)).ToString();
            qty_stock_out = Convert.ToDecimal(this.alpo.GetRowCellValue(li_row, StringResolver.sen(-1292175477)));
        }
        catch (Exception) { }

        if (ls_num.Equals(string.Empty)) return;

        // A positive value in this column blocks the delete, and a message is shown instead.
        if (qty_stock_out > 0)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292176843), new object[] { }),
                AppInfo.ProductName,
                MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);

            return;
        }

        if (MessageBox.Show(string.Format(StringResolver.sen(-1292794777), ls_num), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            // Selecting the same index afterwards highlights the row that moved into the deleted
            // row's position.
            this.alpo.DeleteRow(li_row);
            this.alpo.SelectRow(li_row);

            // When the row's unit column equals a fixed value, the related detailTable rows
            // sharing its unique id are removed as well.
            if (ls_uom.Equals(StringResolver.sen(-1292827420)))
            {
                Messages.RemoveRows(detailTable, ls_uniqueid);
            }

            // The remaining rows are renumbered before totals are recomputed, so the totals see
            // the final row set.
            DataHelper.RenumberRows((DataTable)this.alpn.DataSource);

            RecalculateTotals();
        }
    }

    /// <summary>
    /// Refreshes column editability, the alrt button, the picture and the unit list for the
    /// selected row. LoadRecord also calls it directly with null arguments.
    /// </summary>
    private void HandleSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
        int li_row = -1;

        string ls_num = string.Empty;

        string ls_prj = string.Empty;
        decimal qty_stock_out = 0;

        try
        {
            li_row = alpo.GetSelectedRows()[0];

            ls_num = this.alpo.GetRowCellValue(li_row, StringResolver.sen(-1292764032)).ToString();

            ls_prj = this.alpo.GetRowCellValue(li_row, StringResolver.sen(-1292819850)).ToString();
            // The stock-out value is read from the second of the two columns that LoadDetails
            // fills from the same source.
            qty_stock_out = Convert.ToDecimal(alpo.GetRowCellValue(li_row, StringResolver.sen(-1292175461)));
        }
        catch (Exception) { }

        if (li_row < 0)
        {
            codeColumn.OptionsColumn.AllowEdit = true;
        }
        else codeColumn.OptionsColumn.AllowEdit = false;

        // A positive stock-out value locks amountColumn for the selected row; zero or below leaves
        // it editable.
        if (qty_stock_out > 0)
        {
            amountColumn.OptionsColumn.AllowEdit = false;
        }
        else
        {
            amountColumn.OptionsColumn.AllowEdit = true;
        }

        if (ls_prj.Equals(StringResolver.sen(-1292827420)))
        {
            this.alrt.Enabled = true;
        }
        else
        {
            this.alrt.Enabled = false;
        }

        // Totals are recalculated here only when isDirty was set elsewhere, and the flag is
        // cleared right away so this happens once per change.
        if (isDirty)
        {
            RecalculateTotals();
            isDirty = false;
        }

        // Without a key in the selected row, the picture and unit list keep their previous
        // content.
        if (ls_num.Equals(string.Empty)) { return; }

        codeColumn.OptionsColumn.AllowEdit = false;
        alno.ShowPicture(ls_num, imageEdit, statusLabel);
        // The unit repository is refilled for the selected key, so the unit choices in the grid
        // follow the current row.
        alnk.FillUnits(rowTypeRepository, ls_num);
    }
}
