/*
 * Loads a stored document into the entry form and posts its ledger lines. LoadDocument reads one
 * header row through dataAccess, copies it into editors and form fields, then calls
 * LoadSummaryRows, LoadCategoryRows, LoadDetailRows and LoadHistoryRows to refill detailsTable,
 * categoryTable, aftl and afto, switches the form to Update mode and restricts controls according
 * to posted, paid or credited amounts. LoadHeaderFields is a lighter path that copies a few header
 * values and then has GenerateDetailLines build new detail rows, with AddHistoryRows appending
 * child rows that point at each new line's key. PostLedgerLines runs a query through a BatchWriter
 * and adds one journal line through afte for each positive amount, adding those amounts to the
 * caller's running total. The maxRowNumber field is shared: LoadDetailRows raises it to the
 * highest row number it reads, and GenerateDetailLines increments it for each key it creates.
 */
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.Data;
public sealed partial class DocumentEntryForm : DevExpress.XtraEditors.XtraForm
{

    #region Ledger
    /// <summary>
    /// Queries the amounts for the current code and typekood through the caller's BatchWriter, then
    /// writes one journal line per positive amount into that same writer and adds each amount to
    /// sumcas. Because ex and sumcas are passed by ref, lines and totals build up across repeated
    /// calls within one batch.
    /// </summary>
    private void PostLedgerLines(ref BatchWriter ex, string smtype, string typekood, DateTime sdate, ref decimal sumcas)
    {
        decimal prow = 0;
        // petye stays empty when typekood matches none of the three values tested below, and the
        // query is then built with nothing in the two places where petye is inserted.
        string petye = "";
        string JPKODE = "";
        string F_JOIN = string.Empty;
        string sarv = "";
        DataTable dt = null;
        // The first of these three typekood values is tested again inside the row loop, where it
        // changes how each amount is obtained.
        if (typekood.Equals(StringResolver.sen(-1292817345)))
        {
            petye = StringResolver.sen(-1292507277);
        }
        else if (typekood.Equals(StringResolver.sen(-1292657589)))
        {
            petye = StringResolver.sen(-1291996739);
        }
        else if (typekood.Equals(StringResolver.sen(-1292657583)))
        {
            petye = StringResolver.sen(-1291996838);
        }
        // The trimmed code serves both as a query parameter and as an argument to each journal
        // line and to afth.Post, so every line posted by one call carries the same code.
        sarv = (codeEdit.Text.Trim());
        // Only petye is placed directly into the query text; the code and typekood are passed as
        // named values through AddValue rather than built into the string.
        F_JOIN = StringResolver.sen(-1291996804) + petye + StringResolver.sen(-1291996914) + petye + StringResolver.sen(-1291993494);
        // The writer is put into query mode before the SQL and values are set, so the Query call
        // below runs this statement rather than a pending write.
        ex.mdu(BatchWriter.BatchOperation.Query);
        ex.SetSql(F_JOIN);
        ex.AddValue(StringResolver.sen(-1292813033), sarv);
        ex.AddValue(StringResolver.sen(-1292033223), typekood);
        // A positive return from Query makes the method stop before any line is added, so sumcas
        // and entryCounter stay as they were. When the query succeeds with no rows, the loop
        // simply does nothing.
        if (ex.Query(ref dt) > 0) return;
        foreach (DataRow dr in dt.Rows)
        {
            prow = DataHelper.ToDecimal(dr[StringResolver.sen(-1291993592)]);
            // Amounts are rounded away from zero to AppSettings.DecimalPlaces places before being
            // posted. For example, with 2 places 10.125 becomes 10.13 and -10.125 becomes -10.13.
            prow = Math.Round(prow, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
            JPKODE = DataHelper.ToText(dr[StringResolver.sen(-1292507858)]);
            // For the first typekood value, the rounded amount from the query is replaced by
            // whatever afth.Post returns. Post receives the code, the category text, afxe's value,
            // the queried account code and the writer, so it can add its own work to the same
            // batch.
            if (typekood.Equals(StringResolver.sen(-1292817345)))
            {
                prow = afth.Post(sarv, categoryCombo.Text, Convert.ToDecimal(afxe.EditValue), JPKODE, typekood, ref ex);
            }
            // Only positive amounts are posted and summed; rows whose amount is zero or negative
            // after rounding or after afth.Post add no line and leave sumcas and entryCounter
            // unchanged.
            if (prow > 0)
            {
                // The account code from the query is replaced by one derived from categoryCombo2
                // only when AppSettings.SeparateReturnAccount is set and the type matches the first branch; other
                // types always keep the queried code.
                if (AppSettings.SeparateReturnAccount && typekood.Equals(StringResolver.sen(-1292817345)))
                {
                    JPKODE = afte.aeyp(categoryCombo2.EditValue.ToString());
                }
                // entryCounter is a form field, so line numbers continue from earlier calls
                // instead of restarting at one here. It is incremented before AddJournalLine, so
                // the first line after a count of 4 gets number 5.
                entryCounter++;
                afte.AddJournalLine(JPKODE, prow, StringResolver.sen(-1292826844), entryCounter, sarv, StringResolver.sen(-1292826708), sdate, StringResolver.sen(-1292814171), smtype, Convert.ToString(accountEdit.EditValue), Convert.ToString(categoryCombo.EditValue), Convert.ToDecimal(afxe.EditValue), DefaultOptions.aeyk, string.Empty, ref ex);
                // Starting from a sumcas of 100, two posted rows of 20 and 30.25 leave it at
                // 150.25.
                sumcas = sumcas + prow;
            }
        }
    }
    #endregion

    #region Loading
    /// <summary>
    /// Fills the whole form from a stored document: header editors and fields first, then the child
    /// tables, then the mode change and the control restrictions. The order of the child loads and
    /// of the restriction blocks matters, as noted below.
    /// </summary>
    private void LoadDocument(string documentId)
    {
        dataAccess.SetQuery(StringResolver.sen(-1292032827));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), documentId);
        DataTable header = null;
        // A positive Fill result returns before afve is lowered and before ClearForm, so the form
        // keeps whatever it showed before and no lock is taken.
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref header, true) > 0)
        {
            return;
        }
        // afve is false while the form is being filled and is raised again at the end on every
        // path that gets past the query, including when no header row is found.
        afve = false;
        ClearForm();
        // The lock is requested after ClearForm and before the header row is checked, so it is
        // taken even when the query returns no rows, unless skipSave is set.
        if (!skipSave)
        {
            aftd.SetLock(documentId, documentType, true, DataHelper.GetMachineName(), AccessChecker.aol);
        }
        // With no header row the form is left cleared, editMode is not changed and none of the
        // child tables are loaded.
        if (header != null && header.Rows.Count > 0)
        {
            DataRow row = header.Rows[0];
            codeEdit.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292813033)]);
            accountEdit.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292803106)]);
            afub = DataHelper.ToText(row[StringResolver.sen(-1292199483)]);
            // The same column goes into afub and categoryCombo2. categoryCombo2 must be set before
            // LoadCategoryRows runs, because that query is filtered by this editor's text.
            categoryCombo2.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292199483)]);
            dateEdit.EditValue = DataHelper.ToDbValue(row[StringResolver.sen(-1292807496)]);
            customerLookup.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292803160)]);
            afup = DataHelper.ToText(row[StringResolver.sen(-1292181257)]);
            ledgerGroup = DataHelper.ToText(row[StringResolver.sen(-1292026482)]);
            afur = DataHelper.ToText(row[StringResolver.sen(-1292026465)]);
            afus = DataHelper.ToText(row[StringResolver.sen(-1292026452)]);
            descriptionEdit.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292203923)]);
            categoryCombo.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292812728)]);
            afxe.EditValue = DataHelper.ToDecimal(row[StringResolver.sen(-1292803073)]);
            noteEdit.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292807592)]);
            percentEdit.EditValue = DataHelper.ToDecimal(row[StringResolver.sen(-1292782082)]);
            modeCombo.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292745119)]);
            afud = DataHelper.ToText(row[StringResolver.sen(-1292203566)]);
            afue = DataHelper.ToText(row[StringResolver.sen(-1292203551)]);
            afuf = DataHelper.ToText(row[StringResolver.sen(-1292203535)]);
            afug = DataHelper.ToText(row[StringResolver.sen(-1292203635)]);
            locationName = DataHelper.ToText(row[StringResolver.sen(-1292203619)]);
            afui = DataHelper.ToText(row[StringResolver.sen(-1292512559)]);
            projectCode = DataHelper.ToText(row[StringResolver.sen(-1292026435)]);
            afuk = DataHelper.ToText(row[StringResolver.sen(-1292203605)]);
            aful = DataHelper.ToText(row[StringResolver.sen(-1292026535)]);
            afum = DataHelper.ToText(row[StringResolver.sen(-1292026519)]);
            // When the boolean column holds a value, paymentMethod becomes its lower-case text,
            // "true" or "false"; when it is null, the text of another column is used instead.
            if (DataHelper.ToNullableBool(row[StringResolver.sen(-1292209282)]).HasValue)
            {
                paymentMethod = DataHelper.ToBool(row[StringResolver.sen(-1292209282)]).ToString().ToLower();
            }
            else
            {
                paymentMethod = DataHelper.ToText(row[StringResolver.sen(-1292209400)]);
            }
            afuy = DataHelper.ToDecimal(row[StringResolver.sen(-1292026591)]);
            closingBalance = DataHelper.ToDecimal(row[StringResolver.sen(-1292026576)]);
            createdBy = DataHelper.ToText(row[StringResolver.sen(-1292027180)]);
            modifiedBy = DataHelper.ToText(row[StringResolver.sen(-1292027167)]);
            approvedBy = DataHelper.ToText(row[StringResolver.sen(-1292027255)]);
            postedBy = DataHelper.ToText(row[StringResolver.sen(-1292032878)]);
            // lastCustomer is read back from the editor that was just set from the row, so it
            // holds the same customer text.
            lastCustomer = customerLookup.EditValue.ToString();
            lastReference = DataHelper.ToText(row[StringResolver.sen(-1292478186)]);
            afun = DataHelper.ToText(row[StringResolver.sen(-1292209663)]);
            totalAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292153344)]);
            // previousTotal keeps the stored total, and totalAmount is then raised by afth.appl of
            // the description text. For example, a stored 200 with appl returning 15 gives
            // previousTotal 200 and totalAmount 215.
            previousTotal = totalAmount;
            totalAmount = afth.appl(descriptionEdit.Text) + totalAmount;
            afuc = DataHelper.ToDecimal(row[StringResolver.sen(-1292203705)]);
            DataHelper.ToDecimal(row[StringResolver.sen(-1292203579)]);
            // Summary, category and detail rows are loaded before the posted-amount check; history
            // rows follow it.
            LoadSummaryRows(documentId);
            LoadCategoryRows(documentId);
            LoadDetailRows(documentId);
            decimal postedAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1291993575)]);
            // This test sees editMode as it was when the method was entered, because editMode is
            // only set to Update further down. The posted-amount restrictions therefore apply only
            // when the form was opened in Edit mode, and they are set before ApplyEditMode runs.
            if (editMode == DataHelper.EditMode.Edit && postedAmount > 0)
            {
                customerLookup.Properties.ReadOnly = true;
                saveButton.Enabled = false;
                codeEdit.Properties.ReadOnly = true;
                modeCombo.Enabled = false;
                cancelButton.Enabled = false;
                gridView.OptionsBehavior.Editable = false;
            }
            LoadHistoryRows(documentId);
            // Unlike the posted-amount block, the paid, credited and description restrictions
            // below run after ApplyEditMode.
            editMode = DataHelper.EditMode.Update;
            ApplyEditMode();
            decimal paidAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292511947)]);
            decimal creditedAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292512573)]);
            // The paid and credited amounts are summed, so paid 0 and credited 5 is enough to make
            // the customer, category and afxe editors read-only and disable saving.
            if (paidAmount + creditedAmount > 0)
            {
                customerLookup.Properties.ReadOnly = true;
                saveButton.Enabled = false;
                categoryCombo.Properties.ReadOnly = true;
                afxe.Properties.ReadOnly = true;
            }
            // The selection handler is called directly with null sender and arguments to refresh
            // whatever depends on the current grid row after loading.
            OnSelectionChanged(null, null);
            // Any non-empty description disables the description, customer, save and cancel
            // controls, whatever the amounts are.
            if (!descriptionEdit.Text.Equals(string.Empty))
            {
                descriptionEdit.Enabled = false;
                cancelButton.Enabled = false;
                customerLookup.Enabled = false;
                saveButton.Enabled = false;
            }
            UpdateQuantityState();
        }
        // Raised only here, after every editor and table has been filled, so code that checks afve
        // can tell a finished load from one still in progress.
        afve = true;
    }

    /// <summary>
    /// Rebuilds aftl from the stored detail lines of the document and rebinds the grid to it. The
    /// loop also records the highest row number found in the key column in maxRowNumber.
    /// </summary>
    private void LoadDetailRows(string documentId)
    {
        int rowNumber = 0;
        dataAccess.SetQuery(StringResolver.sen(-1291993549));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), documentId);
        DataTable source = null;
        // On a positive Fill result neither afzo nor the grid binding runs, so aftl and the grid
        // keep their previous contents.
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref source, true) > 0)
        {
            return;
        }
        afzo();
        if (source != null)
        {
            foreach (DataRow dr in source.Rows)
            {
                DataRow target = aftl.NewRow();
                // The row number is taken from the key text with DataHelper.ExtractNumber and
                // converted with Convert.ToInt32, so it depends on a number being present in that
                // key.
                rowNumber = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(dr[StringResolver.sen(-1292813052)])));
                target[StringResolver.sen(-1292813052)] = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
                // Loaded rows get one status value when both isDraft and includeSummaries are set
                // and another otherwise; newly generated lines get a third value.
                target[StringResolver.sen(-1292789343)] = isDraft && includeSummaries ? StringResolver.sen(-1292127580) : StringResolver.sen(-1292794809);
                target[StringResolver.sen(-1292658103)] = DataHelper.ToText(dr[StringResolver.sen(-1292658103)]);
                target[StringResolver.sen(-1292819850)] = DataHelper.ToText(dr[StringResolver.sen(-1292819850)]);
                target[StringResolver.sen(-1292803230)] = DataHelper.ToInt(dr[StringResolver.sen(-1292803230)]);
                target[StringResolver.sen(-1292764032)] = DataHelper.ToText(dr[StringResolver.sen(-1292764032)]);
                target[StringResolver.sen(-1292782629)] = DataHelper.ToText(dr[StringResolver.sen(-1292782629)]);
                target[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292803198)]);
                // The same source quantity column fills two target columns, so both start out
                // equal when a document is loaded.
                target[StringResolver.sen(-1292025861)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292803198)]);
                target[StringResolver.sen(-1292202819)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292202819)]);
                target[StringResolver.sen(-1292025873)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292025873)]);
                // As with quantity, one source column fills two target columns here.
                target[StringResolver.sen(-1291995827)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292025873)]);
                target[StringResolver.sen(-1292763996)] = DataHelper.ToText(dr[StringResolver.sen(-1292763996)]);
                target[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292764141)]);
                target[StringResolver.sen(-1292874886)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292874886)]);
                target[StringResolver.sen(-1292875628)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292875628)]);
                target[StringResolver.sen(-1292875691)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292875691)]);
                target[StringResolver.sen(-1292875758)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292875758)]);
                target[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292790349)]);
                target[StringResolver.sen(-1292875567)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292875567)]);
                target[StringResolver.sen(-1292202913)] = DataHelper.ToText(dr[StringResolver.sen(-1292202913)]);
                target[StringResolver.sen(-1292219442)] = DataHelper.ToText(dr[StringResolver.sen(-1292219442)]);
                target[StringResolver.sen(-1292764251)] = DataHelper.ToText(dr[StringResolver.sen(-1292764251)]);
                target[StringResolver.sen(-1292825454)] = DataHelper.ToText(dr[StringResolver.sen(-1292825454)]);
                target[StringResolver.sen(-1292658086)] = DataHelper.ToText(dr[StringResolver.sen(-1292658086)]);
                // This column is computed by afth.sex from two amount columns of the source row
                // rather than read from the query.
                target[StringResolver.sen(-1292725084)] = afth.sex(DataHelper.ToDecimal(dr[StringResolver.sen(-1292790349)]), DataHelper.ToDecimal(dr[StringResolver.sen(-1292875567)]), null);
                target[StringResolver.sen(-1292658063)] = DataHelper.ToText(dr[StringResolver.sen(-1292658063)]);
                // The target column is filled from a differently named source column, unlike most
                // lines here, which copy a column of the same name.
                target[StringResolver.sen(-1292658165)] = DataHelper.ToText(dr[StringResolver.sen(-1292740312)]);
                target[StringResolver.sen(-1292202894)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292202894)]);
                target[StringResolver.sen(-1292744732)] = DataHelper.ToDbValue(dr[StringResolver.sen(-1292744732)]);
                target[StringResolver.sen(-1292660283)] = DataHelper.ToText(dr[StringResolver.sen(-1292660283)]);
                aftl.Rows.Add(target);
                // maxRowNumber only ever rises here and is not reset, so it also keeps any higher
                // value left from earlier loads; GenerateDetailLines numbers new keys from it.
                if (rowNumber > maxRowNumber)
                {
                    maxRowNumber = rowNumber;
                }
            }
        }
        // The grid is bound after all rows are added, and totals are recalculated from the
        // refilled table.
        gridControl.DataSource = aftl;
        UpdateTotals();
    }

    /// <summary>
    /// Refills detailsTable with the summary rows stored for the document; each row gets the same
    /// fixed status value as an unchanged loaded row.
    /// </summary>
    private void LoadSummaryRows(string documentId)
    {
        dataAccess.SetQuery(StringResolver.sen(-1292184486));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), documentId);
        DataTable source = null;
        // A positive return from Fill means the query failed; the table is then left as it was,
        // without clearing.
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref source, true) > 0)
        {
            return;
        }
        afzp();
        if (source != null)
        {
            foreach (DataRow dr in source.Rows)
            {
                DataRow target = detailsTable.NewRow();
                target[StringResolver.sen(-1292813052)] = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
                target[StringResolver.sen(-1292234194)] = DataHelper.ToText(dr[StringResolver.sen(-1292234194)]);
                target[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                target[StringResolver.sen(-1292764032)] = DataHelper.ToText(dr[StringResolver.sen(-1292764032)]);
                target[StringResolver.sen(-1292149093)] = DataHelper.ToText(dr[StringResolver.sen(-1292149093)]);
                target[StringResolver.sen(-1292193815)] = DataHelper.ToText(dr[StringResolver.sen(-1292193815)]);
                target[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292764141)]);
                detailsTable.Rows.Add(target);
            }
        }
    }

    /// <summary>
    /// Refills categoryTable from a query filtered by categoryCombo2.Text, so the result depends on
    /// that editor's value at the time of the call.
    /// </summary>
    private void LoadCategoryRows(string documentId)
    {
        dataAccess.SetQuery(StringResolver.sen(-1292184526));
        dataAccess.AddParameter(StringResolver.sen(-1292534707), categoryCombo2.Text);
        DataTable source = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref source, true) > 0)
        {
            return;
        }
        // afzq runs only after a successful Fill, so a failed query leaves categoryTable
        // untouched.
        afzq();
        if (source != null)
        {
            foreach (DataRow dr in source.Rows)
            {
                DataRow target = categoryTable.NewRow();
                target[StringResolver.sen(-1292813052)] = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
                target[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                target[StringResolver.sen(-1292764032)] = DataHelper.ToText(dr[StringResolver.sen(-1292764032)]);
                target[StringResolver.sen(-1292149093)] = DataHelper.ToText(dr[StringResolver.sen(-1292149093)]);
                target[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292764141)]);
                categoryTable.Rows.Add(target);
            }
        }
    }

    /// <summary>
    /// Reads a header for the document and afty and copies only the customer, category, afxe,
    /// categoryCombo2, note, percent and paymentMethod values; it does not clear the form or change
    /// editMode.
    /// </summary>
    private void LoadHeaderFields(string documentId)
    {
        dataAccess.SetQuery(StringResolver.sen(-1292032693));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), documentId);
        dataAccess.AddParameter(StringResolver.sen(-1292768695), afty);
        DataTable header = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref header, true) > 0)
        {
            return;
        }
        if (header != null && header.Rows.Count > 0)
        {
            DataRow row = header.Rows[0];
            customerLookup.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292803160)]);
            categoryCombo.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292812728)]);
            afxe.EditValue = DataHelper.ToDecimal(row[StringResolver.sen(-1292803073)]);
            // categoryCombo2 is filled here from a different column than the one LoadDocument uses
            // for it.
            categoryCombo2.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292199449)]);
            noteEdit.EditValue = DataHelper.ToText(row[StringResolver.sen(-1292807592)]);
            percentEdit.EditValue = DataHelper.ToDecimal(row[StringResolver.sen(-1292782082)]);
            // paymentMethod follows the same rule as in LoadDocument: lower-case boolean text when
            // the flag is present, otherwise another column's text.
            if (DataHelper.ToNullableBool(row[StringResolver.sen(-1292209282)]).HasValue)
            {
                paymentMethod = DataHelper.ToBool(row[StringResolver.sen(-1292209282)]).ToString().ToLower();
            }
            else
            {
                paymentMethod = DataHelper.ToText(row[StringResolver.sen(-1292209400)]);
            }
            // Detail lines are generated only when a header row was found; an empty result leaves
            // the grid as it was.
            GenerateDetailLines(documentId);
        }
    }

    /// <summary>
    /// Builds new detail lines in aftl from the document's source rows, giving each one a fresh
    /// key. For two account types it also copies history rows into afto, linked to the new line's
    /// key.
    /// </summary>
    private void GenerateDetailLines(string documentId)
    {
        dataAccess.SetQuery(StringResolver.sen(-1291993282));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), documentId);
        DataTable source = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref source, true) > 0)
        {
            return;
        }
        afzo();
        // Both afzo and afzr run before the loop, so history rows appended by AddHistoryRows
        // during the loop are not removed afterwards.
        afzr();
        if (source != null)
        {
            foreach (DataRow dr in source.Rows)
            {
                string itemCode = DataHelper.ToText(dr[StringResolver.sen(-1292764032)]);
                string lineType = DataHelper.ToText(dr[StringResolver.sen(-1292819850)]);
                string sourceKey = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
                // The counter is raised before the key is built, so if maxRowNumber is 7 the first
                // new line uses 8 and the next uses 9.
                maxRowNumber++;
                decimal price = DataHelper.ToDecimal(dr[StringResolver.sen(-1292764141)]);
                decimal quantity = DataHelper.ToDecimal(dr[StringResolver.sen(-1292190010)]);
                decimal discount = DataHelper.ToDecimal(dr[StringResolver.sen(-1292874886)]);
                string separator = StringResolver.sen(-1292815795);
                // The key joins the separator, the account text, the current tick count and the
                // counter. The counter keeps keys apart when several lines are made within the
                // same tick.
                string lineKey = separator + accountEdit.Text + separator + DateTime.Now.Ticks.ToString() + separator + maxRowNumber.ToString();
                DataRow target = aftl.NewRow();
                target[StringResolver.sen(-1292813052)] = lineKey;
                // Generated lines get a status value different from the one given to rows loaded
                // from storage.
                target[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793909);
                target[StringResolver.sen(-1292658103)] = DataHelper.ToText(dr[StringResolver.sen(-1292658103)]);
                target[StringResolver.sen(-1292819850)] = lineType;
                target[StringResolver.sen(-1292803230)] = DataHelper.ToInt(dr[StringResolver.sen(-1292803230)]);
                target[StringResolver.sen(-1292764032)] = itemCode;
                target[StringResolver.sen(-1292782629)] = DataHelper.ToText(dr[StringResolver.sen(-1292782629)]);
                target[StringResolver.sen(-1292803198)] = quantity;
                // The source quantity fills three target columns and the next column is reset to
                // zero, so a generated line starts with nothing carried over in that column.
                target[StringResolver.sen(-1292202819)] = quantity;
                target[StringResolver.sen(-1292025861)] = quantity;
                target[StringResolver.sen(-1292025873)] = 0;
                target[StringResolver.sen(-1292763996)] = DataHelper.ToText(dr[StringResolver.sen(-1292763996)]);
                target[StringResolver.sen(-1292764141)] = price;
                target[StringResolver.sen(-1292874886)] = discount;
                target[StringResolver.sen(-1292875628)] = 0m;
                target[StringResolver.sen(-1292875691)] = 0m;
                target[StringResolver.sen(-1292875758)] = 0m;
                // Line amount is price less a percent discount, times quantity, rounded to
                // AppSettings.DecimalPlaces places with the default banker's rounding, unlike the
                // away-from-zero rounding used when posting. Example: price 12.50, discount 10,
                // quantity 3 gives (12.50 - 1.25) * 3 = 33.75.
                target[StringResolver.sen(-1292790349)] = Math.Round((price - discount / 100m * price) * quantity, AppSettings.DecimalPlaces);
                target[StringResolver.sen(-1292875567)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292875567)]);
                // The source row's key is kept in this column, so each generated line records the
                // row it was built from.
                target[StringResolver.sen(-1292202913)] = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
                target[StringResolver.sen(-1292219442)] = DataHelper.ToText(dr[StringResolver.sen(-1292219442)]);
                target[StringResolver.sen(-1292764251)] = DataHelper.ToText(dr[StringResolver.sen(-1292764251)]);
                target[StringResolver.sen(-1292825454)] = DataHelper.ToText(dr[StringResolver.sen(-1292825454)]);
                // Unlike the line amount computed just above, this value is computed by afth.sex
                // from the source row's own amount columns.
                target[StringResolver.sen(-1292725084)] = afth.sex(DataHelper.ToDecimal(dr[StringResolver.sen(-1292790349)]), DataHelper.ToDecimal(dr[StringResolver.sen(-1292875567)]), null);
                target[StringResolver.sen(-1292658063)] = DataHelper.ToText(dr[StringResolver.sen(-1292658063)]);
                target[StringResolver.sen(-1292658165)] = DataHelper.ToText(dr[StringResolver.sen(-1292740312)]);
                target[StringResolver.sen(-1292202894)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292202894)]);
                target[StringResolver.sen(-1292744732)] = DataHelper.ToDbValue(dr[StringResolver.sen(-1292744732)]);
                target[StringResolver.sen(-1292660283)] = DataHelper.ToText(dr[StringResolver.sen(-1292660283)]);
                aftl.Rows.Add(target);
                // History rows are copied only when afty is one of these two account types and the
                // line type matches the tested value. The source key selects which rows to copy
                // and the new line key becomes their parent.
                if (afty.Equals(AccountTypes.accx) || afty.Equals(AccountTypes.accy))
                {
                    if (lineType.Equals(StringResolver.sen(-1292827420)))
                    {
                        AddHistoryRows(documentId, sourceKey, lineKey, StringResolver.sen(-1292609139));
                    }
                }
            }
        }
        // As in LoadDetailRows, the grid is rebound and totals are recalculated after all rows are
        // added.
        gridControl.DataSource = aftl;
        UpdateTotals();
    }

    /// <summary>
    /// Refills afto with the stored history rows for the document and afty; both status columns
    /// come from the same rules used for loaded rows.
    /// </summary>
    private void LoadHistoryRows(string documentId)
    {
        dataAccess.SetQuery(StringResolver.sen(-1292033052));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), documentId);
        dataAccess.AddParameter(StringResolver.sen(-1292727336), afty);
        DataTable source = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref source, true) > 0)
        {
            return;
        }
        // afzr runs only after a successful Fill; on a positive result afto is left as it was.
        afzr();
        if (source != null)
        {
            foreach (DataRow dr in source.Rows)
            {
                DataRow target = afto.NewRow();
                target[StringResolver.sen(-1292813052)] = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
                target[StringResolver.sen(-1292233167)] = DataHelper.ToText(dr[StringResolver.sen(-1292233167)]);
                target[StringResolver.sen(-1292789343)] = isDraft && includeSummaries ? StringResolver.sen(-1292127580) : StringResolver.sen(-1292794809);
                target[StringResolver.sen(-1292005421)] = StringResolver.sen(-1292794809);
                target[StringResolver.sen(-1292658103)] = DataHelper.ToText(dr[StringResolver.sen(-1292658103)]);
                // Several target columns here are filled from differently named source columns, so
                // the stored layout and afto's layout differ.
                target[StringResolver.sen(-1292819850)] = DataHelper.ToText(dr[StringResolver.sen(-1292033226)]);
                target[StringResolver.sen(-1292764032)] = DataHelper.ToText(dr[StringResolver.sen(-1292764032)]);
                target[StringResolver.sen(-1292658218)] = DataHelper.ToText(dr[StringResolver.sen(-1292658218)]);
                target[StringResolver.sen(-1292782629)] = DataHelper.ToText(dr[StringResolver.sen(-1292782629)]);
                target[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292803198)]);
                target[StringResolver.sen(-1292763996)] = DataHelper.ToText(dr[StringResolver.sen(-1292763996)]);
                target[StringResolver.sen(-1292025940)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292025940)]);
                target[StringResolver.sen(-1292025924)] = DataHelper.ToText(dr[StringResolver.sen(-1292025924)]);
                target[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292764141)]);
                target[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292790349)]);
                target[StringResolver.sen(-1292801657)] = DataHelper.ToText(dr[StringResolver.sen(-1292033223)]);
                target[StringResolver.sen(-1292202894)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292202894)]);
                afto.Rows.Add(target);
            }
        }
    }

    /// <summary>
    /// Appends to afto the rows matching the document, account type and source key; it does not
    /// clear afto first, so repeated calls add up. Each new row gets parentKey as its link to the
    /// detail line it belongs to.
    /// </summary>
    private void AddHistoryRows(string documentId, string sourceKey, string parentKey, string accountType)
    {
        dataAccess.SetQuery(StringResolver.sen(-1292033834));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), documentId);
        dataAccess.AddParameter(StringResolver.sen(-1292727336), accountType);
        dataAccess.AddParameter(StringResolver.sen(-1292033993), sourceKey);
        DataTable source = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref source, true) > 0)
        {
            return;
        }
        if (source != null)
        {
            for (int i = 0; i < source.Rows.Count; i++)
            {
                DataRow dr = source.Rows[i];
                string itemCode = DataHelper.ToText(dr[StringResolver.sen(-1292764032)]);
                string separator = StringResolver.sen(-1292815795);
                // The timestamp is offset by a random 0 to 999 milliseconds, and the loop index i
                // is appended as well. Rows built in one call share the same item prefix but
                // differ by index, for example ending in 0, 1 and 2.
                DateTime stamp = DateTime.Now.AddMilliseconds(randomSource.Next(1000));
                string lineKey = separator + accountEdit.Text + separator + itemCode + separator + stamp.Ticks.ToString() + separator + i.ToString();
                DataRow target = afto.NewRow();
                target[StringResolver.sen(-1292813052)] = lineKey;
                target[StringResolver.sen(-1292233167)] = parentKey;
                target[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793909);
                // Both status columns get the value used for new lines, matching what
                // GenerateDetailLines sets on the parent line.
                target[StringResolver.sen(-1292005421)] = StringResolver.sen(-1292793909);
                target[StringResolver.sen(-1292658103)] = DataHelper.ToText(dr[StringResolver.sen(-1292658103)]);
                target[StringResolver.sen(-1292819850)] = DataHelper.ToText(dr[StringResolver.sen(-1292033226)]);
                target[StringResolver.sen(-1292764032)] = DataHelper.ToText(dr[StringResolver.sen(-1292764032)]);
                target[StringResolver.sen(-1292658218)] = DataHelper.ToText(dr[StringResolver.sen(-1292658218)]);
                target[StringResolver.sen(-1292782629)] = DataHelper.ToText(dr[StringResolver.sen(-1292782629)]);
                target[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292803198)]);
                target[StringResolver.sen(-1292763996)] = DataHelper.ToText(dr[StringResolver.sen(-1292763996)]);
                target[StringResolver.sen(-1292025940)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292025940)]);
                target[StringResolver.sen(-1292025924)] = DataHelper.ToText(dr[StringResolver.sen(-1292025924)]);
                target[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292764141)]);
                target[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292790349)]);
                // The target column is filled from the same source column that PostLedgerLines
                // binds as its type parameter.
                target[StringResolver.sen(-1292801657)] = DataHelper.ToText(dr[StringResolver.sen(-1292033223)]);
                target[StringResolver.sen(-1292202894)] = DataHelper.ToDecimal(dr[StringResolver.sen(-1292202894)]);
                afto.Rows.Add(target);
            }
        }
    }
    #endregion

}
