/*
 * Builds insert, update and delete statements into a caller-supplied BatchWriter from this form's
 * editors and grid tables, and handles the form's buttons and grid edits. None of these methods
 * runs the batch; they only queue statements. Each statement follows the same order: Begin, then
 * values, then an optional where clause, then EndStatement. The sync methods share one pattern.
 * They read the stored rows for the trimmed name in nameEdit, queue a delete for every stored key
 * that no longer appears in the local DataTable, then walk the local rows and use the status
 * column to choose an insert or an update. Each queued row gets a fresh key built from
 * AppSettings.BranchCode and the name. HandleCellValueChanged writes that status column as the
 * user edits the grid. State shared across calls includes dataClient, rowIndex, detailRowIndex,
 * lastFilter and the three insert counters.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

public sealed partial class ItemEditForm2 : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Queues the header statement, then reconciles the line rows in currentTable against the
    /// stored rows. Every path returns 0, so the caller cannot tell from the result whether
    /// anything was queued.
    /// </summary>
    private int SaveRecord(ref BatchWriter batch)
    {
        string recordId;
        string key;

        // The table is read once here, so the delete check and the line loop both see the same
        // table object.
        DataTable lines = currentTable;

        key = string.Empty;
        recordId = string.Empty;

        // The value set here is overwritten by the reset before the line loop, unless the method
        // returns early.
        rowIndex = rowIndex + 1;

        // An empty idEdit means no record has been saved yet, so the header is inserted; otherwise
        // it is updated, with the where clause matching the id shown in idEdit.
        if (this.idEdit.Text.Equals(string.Empty))
        {
            // The key joins the branch code, a separator, the trimmed name, another separator, the
            // current DateTime.Now.Ticks and a trailing suffix. Because of the tick count, two
            // saves with the same name still produce different keys.
            recordId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292664066);

            batch.Begin(BatchWriter.BatchOperation.Insert, StringResolver.sen(-1292884532));
            batch.AddValue(StringResolver.sen(-1292813052), recordId);
            batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
            batch.AddValue(StringResolver.sen(-1292763996), this.typeCombo.EditValue.ToString());
            batch.AddValue(StringResolver.sen(-1292657233), this.dateEdit.EditValue);
            batch.AddValue(StringResolver.sen(-1292657230), 1);
            // Notes that are blank or only whitespace are stored as DBNull. Any other text is
            // stored untrimmed.
            if (!this.notesEdit.Text.Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.sen(-1292763918), this.notesEdit.Text);
            }
            else
            {
                batch.AddValue(StringResolver.sen(-1292763918), DBNull.Value);
            }
            batch.AddValue(StringResolver.sen(-1292657341), this.secondaryEdit.EditValue);
            batch.AddValue(StringResolver.sen(-1292657328), this.priceEdit.EditValue);
            batch.AddValue(StringResolver.sen(-1292819850), StringResolver.sen(-1292826764));
            batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
            batch.EndStatement();

        }
        else
        {
            // The update path also builds a fresh key and writes it into the key column. As a
            // result, the stored key changes on every save, while the where clause below still
            // finds the row by its previous id.
            recordId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292664066);
            batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292884532));
            batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
            batch.AddValue(StringResolver.sen(-1292813052), recordId);
            batch.AddValue(StringResolver.sen(-1292763996), this.typeCombo.EditValue.ToString());
            batch.AddValue(StringResolver.sen(-1292657233), this.dateEdit.EditValue);
            batch.AddValue(StringResolver.sen(-1292657230), 1);
            if (!this.notesEdit.Text.Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.sen(-1292763918), this.notesEdit.Text);
            }
            else
            {
                batch.AddValue(StringResolver.sen(-1292763918), DBNull.Value);
            }
            batch.AddValue(StringResolver.sen(-1292657341), this.secondaryEdit.EditValue);
            batch.AddValue(StringResolver.sen(-1292657328), this.priceEdit.EditValue);
            batch.AddValue(StringResolver.sen(-1292819850), StringResolver.sen(-1292826764));
            batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
            // Matches on the id as it stood before this save; the new key replaces it in the same
            // statement.
            batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), this.idEdit.Text, string.Empty);
            batch.EndStatement();
        }
        // Loads the stored line rows for the current trimmed name, so they can be compared with
        // the local table.
        dataClient.SetQuery(StringResolver.sen(-1292664185));
        dataClient.AddParameter(StringResolver.sen(-1292658613), this.nameEdit.Text.Trim());

        DataTable existing = null;
        // When Fill returns a positive value, the method stops here. The header statement queued
        // above stays in the batch, but no deletes or line statements are added.
        if (dataClient.Fill(StringResolver.sen(-1292884532), ref existing, true) > 0)
        {
            return 0;
        }
        if (existing != null)
        {
            // Any stored row whose key cannot be found in the local table (FindRowIndex returns
            // -1) gets a delete. This is how rows removed from the grid are removed from storage.
            foreach (DataRow row in existing.Rows)
            {
                key = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                if (DataHelper.FindRowIndex(lines, StringResolver.sen(-1292813052), key) == -1)
                {

                    batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292884532));
                    batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), key, string.Empty);
                    batch.EndStatement();
                }
            }
        }
        // With no local table, only the deletes above are queued.
        if (lines == null)
        {
            return 0;
        }

        this.rowIndex = 0;
        foreach (DataRow line in lines.Rows)
        {
            // The local variable key is reused here to hold the row's status column, not a record
            // key.
            key = DataHelper.ToText(line[StringResolver.sen(-1292789343)]);
            this.rowIndex++;

            // The line's status column chooses the operation. One value queues an insert, a second
            // queues a full update, and a third only rewrites the key and the name. Rows with any
            // other status are skipped.
            if (key.Equals(StringResolver.sen(-1292793909)))
            {
                // The row counter is appended after the ticks. Rows written in the same pass can
                // read the same tick count, and the counter still tells their keys apart: with
                // equal ticks, rows 1 and 2 end in 1 and 2.
                recordId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + this.rowIndex.ToString();
                batch.Begin(BatchWriter.BatchOperation.Insert, StringResolver.sen(-1292884532));
                batch.AddValue(StringResolver.sen(-1292813052), recordId);
                batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(line[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292657233), DataHelper.ToInt(line[StringResolver.sen(-1292657233)]));
                // On insert, blank notes are left out of the statement entirely. The update branch
                // writes DBNull instead.
                if (!DataHelper.ToText(line[StringResolver.sen(-1292763918)]).Trim().Equals(string.Empty))
                {
                    batch.AddValue(StringResolver.sen(-1292763918), DataHelper.ToText(line[StringResolver.sen(-1292763918)]));
                }
                batch.AddValue(StringResolver.sen(-1292657230), DataHelper.ToDecimal(line[StringResolver.sen(-1292657230)]));
                batch.AddValue(StringResolver.sen(-1292657341), DataHelper.ToDecimal(line[StringResolver.sen(-1292657341)]));
                batch.AddValue(StringResolver.sen(-1292657328), DataHelper.ToDecimal(line[StringResolver.sen(-1292657328)]));
                batch.AddValue(StringResolver.sen(-1292819850), StringResolver.sen(-1292826844));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                batch.EndStatement();
            }
            else if (key.Equals(StringResolver.sen(-1292793913)))
            {
                recordId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + this.rowIndex.ToString();

                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292884532));
                batch.AddValue(StringResolver.sen(-1292813052), recordId);
                batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(line[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292657233), DataHelper.ToInt(line[StringResolver.sen(-1292657233)]));
                batch.AddValue(StringResolver.sen(-1292657230), DataHelper.ToDecimal(line[StringResolver.sen(-1292657230)]));
                if (!DataHelper.ToText(line[StringResolver.sen(-1292763918)]).Trim().Equals(string.Empty))
                {
                    batch.AddValue(StringResolver.sen(-1292763918), DataHelper.ToText(line[StringResolver.sen(-1292763918)]));
                }
                else
                {
                    batch.AddValue(StringResolver.sen(-1292763918), DBNull.Value);
                }
                batch.AddValue(StringResolver.sen(-1292657341), DataHelper.ToDecimal(line[StringResolver.sen(-1292657341)]));
                batch.AddValue(StringResolver.sen(-1292657328), DataHelper.ToDecimal(line[StringResolver.sen(-1292657328)]));
                batch.AddValue(StringResolver.sen(-1292819850), StringResolver.sen(-1292826844));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                // The where clause uses the key stored in the line row, so the fresh key generated
                // above replaces it.
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), DataHelper.ToText(line[StringResolver.sen(-1292813052)]), string.Empty);
                batch.EndStatement();
            }
            else if (key.Equals(StringResolver.sen(-1292794809)))
            {
                // This status rewrites only the key and the name, so the row stays matched to the
                // current header name without touching its other columns.
                recordId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + this.rowIndex.ToString();

                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292884532));
                batch.AddValue(StringResolver.sen(-1292813052), recordId);
                batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), DataHelper.ToText(line[StringResolver.sen(-1292813052)]), string.Empty);
                batch.EndStatement();
            }
        }

        return 0;
    }
    /// <summary>
    /// Re-keys stored rows of the given type that were saved under lastFilter. It only does this
    /// when the name in nameEdit differs from lastFilter. It returns -1 only when Fill returns a
    /// positive value; in every other case it returns 0, including when nothing changed.
    /// </summary>
    private int SyncTypeRecords(ref BatchWriter batch, string type)
    {
        string query = string.Empty;
        int result;
        string kind;
        string code;
        string oldId = string.Empty;
        string newId = string.Empty;
        result = -1;
        // When the trimmed name equals lastFilter, nothing is queued and the method returns 0.
        if (!(nameEdit.Text.Trim().Equals(lastFilter)))
        {
            // The type argument chooses between two query texts. Both receive the same two
            // parameters below.
            if (type.Trim().Equals(StringResolver.sen(-1292795527)))
            {
                query = StringResolver.sen(-1292664238);
            }
            else
            {
                query = StringResolver.sen(-1292663870);
            }
            // Replaces the shared dataClient field with a new instance for the current user. Every
            // later use of dataClient in this form then goes through the new instance.
            dataClient = new DataAccess(AppContext.CurrentUser);
            dataClient.SetQuery(query);
            // lastFilter supplies the old name, so the query returns rows still keyed under it.
            dataClient.AddParameter(StringResolver.sen(-1292768598), lastFilter);
            dataClient.AddParameter(StringResolver.sen(-1292663991), type);
            DataTable rows = null;
            if (dataClient.Fill(StringResolver.sen(-1292884508), ref rows, true) > 0)
            {
                return result;
            }
            // The shared rowIndex is reset and counts the rows of this result. This overwrites any
            // count left by SaveRecord.
            rowIndex = 0;
            foreach (DataRow row in rows.Rows)
            {
                rowIndex++;
                oldId = DataHelper.ToText(row[StringResolver.sen(-1292791929)]);
                kind = DataHelper.ToText(row[StringResolver.sen(-1292663962)]);
                code = DataHelper.ToText(row[StringResolver.sen(-1292764272)]);
                decimal firstValue = DataHelper.ToDecimal(row[StringResolver.sen(-1292663957)]);
                decimal secondValue = DataHelper.ToDecimal(row[StringResolver.sen(-1292663937)]);
                // The kind column picks the key format. If the kind matches none of the three
                // values, newId keeps the value from the previous row, or stays empty on the first
                // row.
                if (kind.Equals(StringResolver.sen(-1292826700)))
                {
                    // This format is branch code, separator, new name, a fixed segment, then the
                    // code. It has no ticks, so the same inputs always give the same key.
                    newId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + nameEdit.Text.Trim() + StringResolver.sen(-1292664049) + code;
                }
                else if (kind.Equals(StringResolver.sen(-1292826836)))
                {
                    // This format inserts the first decimal between the fixed segment and the
                    // code, using the default decimal ToString.
                    newId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + nameEdit.Text.Trim() + StringResolver.sen(-1292664043) + firstValue.ToString() + StringResolver.sen(-1292815795) + code;
                }
                else if (kind.Equals(StringResolver.sen(-1292826852)))
                {
                    // This format writes the second decimal with a fixed format string and adds
                    // the current ticks. Each run therefore gives a different key.
                    newId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + nameEdit.Text.Trim() + StringResolver.sen(-1292664037) + secondValue.ToString(StringResolver.sen(-1292664031)) + StringResolver.sen(-1292815795) + code + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString();
                }
                // Only the key column is rewritten, and the row is matched by the key it had under
                // the old name.
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292884508));
                batch.AddValue(StringResolver.sen(-1292791929), newId);
                batch.AddWhere(StringResolver.sen(-1292791929), StringResolver.sen(-1292828373), oldId, string.Empty);
                batch.EndStatement();
            }
        }
        result = 0;
        return result;
    }
    /// <summary>
    /// Reconciles one detail group. The group value selects which local table to compare against; a
    /// group matching none of the three leaves source null. The method always returns 0.
    /// </summary>
    private int SyncDetailRecords(ref BatchWriter batch, string group)
    {
        DataTable source = null;
        if (group.Equals(StringResolver.sen(-1292817345)))
        {
            source = this.categoryTable;
        }
        else if (group.Equals(StringResolver.sen(-1292657589)))
        {
            source = this.itemsTable;
        }
        else if (group.Equals(StringResolver.sen(-1292657583)))
        {
            source = this.brandTable;
        }
        string recordId;
        string code;
        string status = string.Empty;
        string existingId;
        recordId = string.Empty;
        code = string.Empty;

        // Stored rows are selected by both the trimmed name and the group, so deletes only touch
        // rows of this group.
        dataClient.SetQuery(StringResolver.sen(-1292664011));
        dataClient.AddParameter(StringResolver.sen(-1292658613), this.nameEdit.Text.Trim());
        dataClient.AddParameter(StringResolver.sen(-1292768695), group);
        DataTable existing = null;
        // A positive Fill result ends the method before any statement is queued.
        if (dataClient.Fill(StringResolver.sen(-1292884491), ref existing, true) > 0)
        {
            return 0;
        }
        if (existing != null)
        {
            // Any stored key missing from the selected local table is queued for deletion.
            foreach (DataRow row in existing.Rows)
            {
                existingId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                if (DataHelper.FindRowIndex(source, StringResolver.sen(-1292813052), existingId) == -1)
                {

                    batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292884491));
                    batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), existingId, string.Empty);
                    batch.EndStatement();
                }
            }
        }
        // Without a local table, only the deletes are queued.
        if (source == null)
        {
            return 0;
        }
        // The separate detailRowIndex counts rows within this call only. Each group's keys
        // therefore number from 1.
        this.detailRowIndex = 0;
        foreach (DataRow row in source.Rows)
        {
            status = DataHelper.ToText(row[StringResolver.sen(-1292789343)]);
            // The code column becomes part of the generated key. Two rows with the same code are
            // told apart by the ticks and the row counter.
            code = DataHelper.ToText(row[StringResolver.sen(-1292658218)]);
            this.detailRowIndex++;
            if (status.Equals(StringResolver.sen(-1292793909)))
            {
                // The key segments, in order, are: branch code, name, group, code, ticks, row
                // number. Each is joined by the same separator.
                recordId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292815795) + group + StringResolver.sen(-1292815795) + code + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + this.detailRowIndex.ToString();

                batch.Begin(BatchWriter.BatchOperation.Insert, StringResolver.sen(-1292884491));
                batch.AddValue(StringResolver.sen(-1292813052), recordId);
                batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
                batch.AddValue(StringResolver.sen(-1292658218), DataHelper.ToText(row[StringResolver.sen(-1292658218)]));
                batch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
                batch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                // The group is stored on the row so that the query above can filter by it the next
                // time.
                batch.AddValue(StringResolver.sen(-1292801657), group);
                batch.EndStatement();
            }
            else if (status.Equals(StringResolver.sen(-1292793913)))
            {
                // The fresh key is built the same way as for inserts. The row's current key goes
                // into recordId for the where clause.
                string newId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292815795) + group + StringResolver.sen(-1292815795) + code + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + this.detailRowIndex.ToString();

                recordId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292884491));
                batch.AddValue(StringResolver.sen(-1292813052), newId);
                batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
                batch.AddValue(StringResolver.sen(-1292658218), DataHelper.ToText(row[StringResolver.sen(-1292658218)]));
                batch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
                batch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                batch.AddValue(StringResolver.sen(-1292801657), group);
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), recordId, string.Empty);
                batch.EndStatement();
            }
            else
            {
                string newId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292815795) + group + StringResolver.sen(-1292815795) + code + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + this.detailRowIndex.ToString();

                recordId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292884491));
                batch.AddValue(StringResolver.sen(-1292813052), newId);
                batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), recordId, string.Empty);
                batch.EndStatement();
            }
        }
        return 0;
    }
    /// <summary>
    /// Reconciles three local tables (net, optionsTable, pricesTable) against stored rows for the
    /// current name. A kind column tells the three apart. After queuing deletes, then inserts and
    /// updates for each table, it also queues SyncTypeRecords unless suppressRefresh is set. It
    /// returns 0 whatever happens.
    /// </summary>
    private int SyncAllRecords(ref BatchWriter batch)
    {
        string recordId;
        string status = string.Empty;
        recordId = string.Empty;
        string newId = string.Empty;
        dataClient.SetQuery(StringResolver.sen(-1292664704));
        dataClient.AddParameter(StringResolver.sen(-1292658613), this.nameEdit.Text.Trim());
        DataTable existing = null;
        // A positive Fill result ends the method before any delete, insert or type sync is queued.
        if (dataClient.Fill(StringResolver.sen(-1292884491), ref existing, true) > 0)
        {
            return 0;
        }
        if (existing != null)
        {
            foreach (DataRow row in existing.Rows)
            {
                // The kind column decides which local table a stored row is checked against. A
                // stored row whose kind matches none of the three is never deleted.
                string kind = DataHelper.ToText(row[StringResolver.sen(-1292658235)]);
                string existingId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                if (kind.Equals(StringResolver.sen(-1292826836)))
                {
                    if (DataHelper.FindRowIndex(this.net, StringResolver.sen(-1292813052), existingId) == -1)
                    {

                        batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292884508));
                        batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), existingId, string.Empty);
                        batch.EndStatement();
                    }
                }
                else if (kind.Equals(StringResolver.sen(-1292826852)))
                {
                    if (DataHelper.FindRowIndex(this.optionsTable, StringResolver.sen(-1292813052), existingId) == -1)
                    {

                        batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292884508));
                        batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), existingId, string.Empty);
                        batch.EndStatement();
                    }
                }
                else if (kind.Equals(StringResolver.sen(-1292826700)) && DataHelper.FindRowIndex(this.pricesTable, StringResolver.sen(-1292813052), existingId) == -1)
                {

                    batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292884508));
                    batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), existingId, string.Empty);
                    batch.EndStatement();
                }
            }
        }
        // Rows in net whose status matches neither the insert nor the update value are skipped.
        foreach (DataRow row in this.net.Rows)
        {
            status = DataHelper.ToText(row[StringResolver.sen(-1292789343)]);
            if (status.Equals(StringResolver.sen(-1292793909)))
            {
                // The counter only grows here and is not reset within this method. It totals
                // inserts across every call on this form.
                this.primaryInsertCount++;
                // The key is branch code, separator, name, fixed segment, the integer column,
                // separator, then the text column. It has no ticks, so two rows with the same
                // integer and text would produce the same key.
                recordId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292664043) + DataHelper.ToInt(row[StringResolver.sen(-1292657552)]).ToString() + StringResolver.sen(-1292815795) + DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                batch.Begin(BatchWriter.BatchOperation.Insert, StringResolver.sen(-1292884508));
                batch.AddValue(StringResolver.sen(-1292813052), recordId);
                batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292657552), DataHelper.ToInt(row[StringResolver.sen(-1292657552)]));
                // The kind written here is the same value the delete pass uses to match stored
                // rows back to net.
                batch.AddValue(StringResolver.sen(-1292658235), StringResolver.sen(-1292826836));
                batch.AddValue(StringResolver.sen(-1292657660), DataHelper.ToDecimal(row[StringResolver.sen(-1292657660)]));
                batch.AddValue(StringResolver.sen(-1292657643), DataHelper.ToDecimal(row[StringResolver.sen(-1292657643)]));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                batch.EndStatement();
            }
            else if (status.Equals(StringResolver.sen(-1292793913)))
            {
                // The update rebuilds the key with the same format as the insert and matches the
                // row by the key it currently holds.
                newId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292664043) + DataHelper.ToInt(row[StringResolver.sen(-1292657552)]).ToString() + StringResolver.sen(-1292815795) + DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                recordId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292884508));
                batch.AddValue(StringResolver.sen(-1292813052), newId);
                batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292657552), DataHelper.ToInt(row[StringResolver.sen(-1292657552)]));
                batch.AddValue(StringResolver.sen(-1292658235), StringResolver.sen(-1292826836));
                batch.AddValue(StringResolver.sen(-1292657660), DataHelper.ToDecimal(row[StringResolver.sen(-1292657660)]));
                batch.AddValue(StringResolver.sen(-1292657643), DataHelper.ToDecimal(row[StringResolver.sen(-1292657643)]));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), recordId, string.Empty);
                batch.EndStatement();
            }
        }
        foreach (DataRow row in this.optionsTable.Rows)
        {
            status = DataHelper.ToText(row[StringResolver.sen(-1292789343)]);
            if (status.Equals(StringResolver.sen(-1292793909)))
            {
                this.secondaryInsertCount++;
                // For optionsTable rows, the key includes the decimal column formatted with a
                // fixed format string, then the text column and the current ticks.
                recordId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292664037) + DataHelper.ToDecimal(row[StringResolver.sen(-1292657601)]).ToString(StringResolver.sen(-1292664031)) + StringResolver.sen(-1292815795) + DataHelper.ToText(row[StringResolver.sen(-1292763996)]) + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString();

                batch.Begin(BatchWriter.BatchOperation.Insert, StringResolver.sen(-1292884508));
                batch.AddValue(StringResolver.sen(-1292813052), recordId);
                batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292657601), DataHelper.ToDecimal(row[StringResolver.sen(-1292657601)]));
                // The kind written here links these rows to optionsTable in the delete pass.
                batch.AddValue(StringResolver.sen(-1292658235), StringResolver.sen(-1292826852));
                batch.AddValue(StringResolver.sen(-1292657660), DataHelper.ToDecimal(row[StringResolver.sen(-1292657660)]));
                batch.AddValue(StringResolver.sen(-1292657643), DataHelper.ToDecimal(row[StringResolver.sen(-1292657643)]));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                batch.EndStatement();
            }
            else if (status.Equals(StringResolver.sen(-1292793913)))
            {
                newId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292664037) + DataHelper.ToDecimal(row[StringResolver.sen(-1292657601)]).ToString(StringResolver.sen(-1292664031)) + StringResolver.sen(-1292815795) + DataHelper.ToText(row[StringResolver.sen(-1292763996)]) + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString();

                recordId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292884508));
                batch.AddValue(StringResolver.sen(-1292813052), newId);
                batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292657601), DataHelper.ToDecimal(row[StringResolver.sen(-1292657601)]));
                batch.AddValue(StringResolver.sen(-1292658235), StringResolver.sen(-1292826852));
                batch.AddValue(StringResolver.sen(-1292657660), DataHelper.ToDecimal(row[StringResolver.sen(-1292657660)]));
                batch.AddValue(StringResolver.sen(-1292657643), DataHelper.ToDecimal(row[StringResolver.sen(-1292657643)]));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), recordId, string.Empty);
                batch.EndStatement();
            }
        }
        foreach (DataRow row in this.pricesTable.Rows)
        {
            status = DataHelper.ToText(row[StringResolver.sen(-1292789343)]);
            if (status.Equals(StringResolver.sen(-1292793909)))
            {
                this.tertiaryInsertCount++;
                // For pricesTable rows, the key is just the branch code, name, fixed segment and
                // text column.
                recordId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292664049) + DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                batch.Begin(BatchWriter.BatchOperation.Insert, StringResolver.sen(-1292884508));
                batch.AddValue(StringResolver.sen(-1292813052), recordId);
                batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                // The kind written here links these rows to pricesTable in the delete pass.
                batch.AddValue(StringResolver.sen(-1292658235), StringResolver.sen(-1292826700));
                batch.AddValue(StringResolver.sen(-1292657660), DataHelper.ToDecimal(row[StringResolver.sen(-1292657660)]));
                batch.AddValue(StringResolver.sen(-1292657643), DataHelper.ToDecimal(row[StringResolver.sen(-1292657643)]));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                batch.EndStatement();
            }
            else if (status.Equals(StringResolver.sen(-1292793913)))
            {
                newId = AppSettings.BranchCode + StringResolver.sen(-1292815795) + this.nameEdit.Text.Trim() + StringResolver.sen(-1292664049) + DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
                recordId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292884508));
                batch.AddValue(StringResolver.sen(-1292813052), newId);
                batch.AddValue(StringResolver.sen(-1292764032), this.nameEdit.Text.Trim());
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292658235), StringResolver.sen(-1292826700));
                batch.AddValue(StringResolver.sen(-1292657660), DataHelper.ToDecimal(row[StringResolver.sen(-1292657660)]));
                batch.AddValue(StringResolver.sen(-1292657643), DataHelper.ToDecimal(row[StringResolver.sen(-1292657643)]));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), recordId, string.Empty);
                batch.EndStatement();
            }
        }
        int result = 0;
        // The type sync runs last, after all the statements above have been queued. Its return
        // value, including -1, is ignored.
        if (!this.suppressRefresh)
        {
            SyncTypeRecords(ref batch, StringResolver.sen(-1292795527));
        }
        return result;
    }
    private void HandleRefreshClick(object sender, EventArgs e)
    {
        nqc();
    }
    private void HandleCloseClick(object sender, EventArgs e)
    {
        Close();
    }
    private void OpenCategoryEditor(object sender, EventArgs e)
    {
        // If aop returns false, the handler returns before the editor opens.
        if (!accessChecker.aop(StringResolver.sen(-1292664740), AccessChecker.AccessLevel.ValueLocal, true))
        {
            return;
        }
        RecordListForm form = new RecordListForm();
        // The editor is modal, so the combo reload below runs only after it closes. Entries added
        // in the editor then appear in the list.
        form.ShowDialog();
        comboLoader.LoadCategories(this.categoryCombo);
        npm();
    }
    private void OpenBrandEditor(object sender, EventArgs e)
    {
        // This uses the same check as the category editor, with a different resolved key.
        if (!accessChecker.aop(StringResolver.sen(-1292664735), AccessChecker.AccessLevel.ValueLocal, true))
        {
            return;
        }
        MainForm4 form = new MainForm4();
        form.ShowDialog();
        // This reloads the unit list into brandCombo after the modal editor closes.
        comboLoader.LoadUnits(this.brandCombo);
        npm();
    }
    private void OpenReportForm(object sender, EventArgs e)
    {
        ReportForm4 form = new ReportForm4();
        form.ShowDialog();
    }
    private void BrowseImage(object sender, EventArgs e)
    {
        // The file name is cleared first. If the dialog is cancelled, the name stays empty and no
        // image is loaded; the dialog's own result is not checked.
        this.openImageDialog.FileName = string.Empty;
        this.openImageDialog.Title = StringResolver.sen(-1292664718);
        this.openImageDialog.Multiselect = false;
        this.openImageDialog.Filter = StringResolver.sen(-1292664823);
        this.openImageDialog.ShowDialog();
        if (!this.openImageDialog.FileName.Trim().Equals(string.Empty))
        {
            ImageResizer resizer = new ImageResizer();
            string message = string.Empty;
            // Passes 300 to the resizer. The out message is received but not used.
            this.imageEdit.Image = resizer.ResizeFromFile(this.openImageDialog.FileName, 300, out message);
        }
        // npm is called whether or not an image was chosen.
        npm();
    }
    private void ClearImage(object sender, EventArgs e)
    {
        this.imageEdit.Image = null;
        npm();
    }
    private void ConfirmSave(object sender, EventArgs e)
    {
        // Choosing No ends the handler without any further call.
        if (MessageBox.Show(string.Format(StringResolver.sen(-1292664798)), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            return;
        }
        // In Add mode, only npn runs. In other modes, npm also runs with lastFilter.
        if (this.syncMode == DataHelper.EditMode.Add)
        {
            this.npn();
            return;
        }
        this.npn();
        this.npm(this.lastFilter);
    }
    private void HandleCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
        string recordId = string.Empty;
        string status = string.Empty;
        string fieldName = string.Empty;
        // GetRowCellValue can return null, for example on an empty cell or a new row, and ToString
        // then throws. The catch leaves the remaining strings empty, so an empty key makes the row
        // count as new.
        try
        {
            fieldName = e.Column.FieldName;
            recordId = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052)).ToString();
            status = this.gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343)).ToString();
        }
        catch (Exception)
        {
        }
        // Edits to the key, status and name columns do not change the status. The handler writes
        // the name and status columns itself, so if those writes raise this event again, they pass
        // through here without changes.
        if ((fieldName != StringResolver.sen(-1292813052)) && (fieldName != StringResolver.sen(-1292789343)) && (fieldName != StringResolver.sen(-1292764032)))
        {

            // A row with no key is marked with the insert status, and its name cell is set to the
            // separator string.
            if (recordId.Equals(string.Empty))
            {
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292764032), StringResolver.sen(-1292815795));
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
            }
            else if (!status.Equals(StringResolver.sen(-1292793909)))
            {
                this.gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
            }
        }
        // npm runs after every cell change, whether or not the status changed.
        npm();
    }
}
