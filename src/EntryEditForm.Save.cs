/*
 * Saves an entry document, made of a header row and its detail lines, and the related rows kept in
 * a second detail table. SaveDocument runs permission checks and field checks first, then the
 * warehouse and code-uniqueness checks. Only then does it fill one BatchWriter with inserts,
 * updates and deletes, which a single Commit call runs. New mode inserts the header and every grid
 * line. Edit mode updates the header matched by currentCode, deletes stored lines missing from the
 * grid, and writes the rest by their state column. The two helper methods append statements to
 * that same batch, so they must run before Commit.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MRG.Controls.UI;

public sealed partial class EntryEditForm : XtraForm
{
    /// <summary>
    /// Each check that fails shows a message, often moves focus to the field, and returns. The
    /// checks that read the database come before any statement is queued, so a rejected save never
    /// builds a batch. State shared with the helpers is currentCode, the stored code; alpc, the
    /// edit mode; and the typed code in alps, which may differ from currentCode when the user
    /// renames the document.
    /// </summary>
    void SaveDocument()
    {
        // Only edit mode needs this modify check. The out value alpg is written into the header
        // later, but only when it is not empty, and it is passed to the audit entry on success.
        if (alpc == DataHelper.EditMode.Edit && !alpe.aop(StringResolver.sen(-1292013696), AccessChecker.AccessLevel.Modify, true, out alpg))
        {
            return;
        }

        // This second check applies to both new and edit mode. It takes the header table key alnt
        // and formMode.
        AccessChecker2 accessChecker = new AccessChecker2(AppContext.svo, true);
        if (!accessChecker.uwq(alnt, StringResolver.sen(-1292817311), StringResolver.sen(-1292806155), formMode))
        {
            return;
        }

        // result starts at -1. It is then overwritten either by a Count, where the code treats 1
        // as the code being taken and 0 as the record being gone, or by Commit, where 0 means
        // success.
        int result = -1;
        // The code is read once here. The new-document branch reads it again after GenerateNumber(), because
        // GenerateNumber() can change the text box.
        string code = ((Control)alps).Text.Trim();
        // errorMessage stays empty unless Commit fills it. It is formatted into the failure
        // message together with the code.
        string errorMessage = string.Empty;

        // The fields are checked in a fixed order: code, date editor alpr, account, alpt, then the
        // lines. The first failure decides which message appears. A code made only of spaces
        // counts as empty.
        if (((Control)alps).Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.sen(-1292802673), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            ((Control)alps).Focus();
            ((BaseEdit)alps).EditValue = code;
            return;
        }

        // alpr must hold a value because its DateTime supplies the document date in both branches.
        if (((BaseEdit)alpr).EditValue == null)
        {
            MessageBox.Show(StringResolver.sen(-1292802648), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            ((Control)alpr).Focus();
            return;
        }

        // The account is checked by its display text, but the header stores the lookup's
        // EditValue.
        if (((Control)accountLookup).Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringResolver.sen(-1292026745), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            ((Control)accountLookup).Focus();
            return;
        }

        // alpt is written into the header in both the insert and the update, so a null value stops
        // the save here.
        if (((BaseEdit)alpt).EditValue == null)
        {
            MessageBox.Show(StringResolver.sen(-1292803440), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            ((Control)alpt).Focus();
            return;
        }

        // The lines come from the grid alpn's DataSource. A missing table and an empty table show
        // the same message, so a document is never saved without at least one line.
        DataTable lines = (DataTable)alpn.DataSource;

        if (lines == null)
        {
            MessageBox.Show(StringResolver.sen(-1292782358), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }

        if (lines.Rows.Count == 0)
        {
            MessageBox.Show(StringResolver.sen(-1292782358), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }

        if (alpc == DataHelper.EditMode.Edit)
        {
            // In edit mode the warehouse check is skipped when the value still equals alny, the
            // one loaded with the record, so an unchanged warehouse that IsWarehouseOpen would now reject can
            // still be saved. An empty alny means there was nothing to compare against, so the
            // value is not checked.
            if (alny != string.Empty && ((BaseEdit)alro).EditValue.ToString() != alny && !alnk.IsWarehouseOpen(((BaseEdit)alro).EditValue.ToString()))
            {
                // The message is built by placing the warehouse value between two resolved
                // strings.
                MessageBox.Show(StringResolver.sen(-1292202740) + ((BaseEdit)alro).EditValue.ToString() + StringResolver.sen(-1292203314), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }
        else
        {
            // A new document checks the warehouse in every case, with no exception for a loaded
            // value.
            if (!alnk.IsWarehouseOpen(((BaseEdit)alro).EditValue.ToString()))
            {
                MessageBox.Show(StringResolver.sen(-1292202740) + ((BaseEdit)alro).EditValue.ToString() + StringResolver.sen(-1292203314), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }

        // documentDate is only a default here. The new branch replaces it with the picked day or
        // with server time, and the edit branch replaces it with the editor's full date and time.
        DateTime documentDate = DateTime.Now;
        // rowCount counts the lines queued so far and feeds the progress updates.
        int rowCount = 0;
        DataHelper.SetProgress(10);

        if (alpc == DataHelper.EditMode.New)
        {
            // When the code equals the resolved placeholder text, GenerateNumber() produces the real code,
            // and code must be read again before the uniqueness checks use it.
            if (((Control)alps).Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
            {
                GenerateNumber();
                code = ((Control)alps).Text.Trim();
            }
            // The typed code must be free both in alnt and in archiveKey, matched by the same
            // column. A count of 1 in either table stops the save with the same message.
            result = dataAccess.Count(alnt, StringResolver.sen(-1292813033), code);
            if (result == 1)
            {
                MessageBox.Show(string.Format(StringResolver.sen(-1292803575), code), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ((Control)alps).Focus();
                return;
            }
            result = dataAccess.Count(archiveKey, StringResolver.sen(-1292813033), code);
            if (result == 1)
            {
                MessageBox.Show(string.Format(StringResolver.sen(-1292803575), code), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ((Control)alps).Focus();
                return;
            }

            // An editable date editor gives the day, and the current clock supplies the hour,
            // minute and second. A read-only editor is ignored, and the server time from
            // alnn.GetServerTime() is used instead.
            if (!((RepositoryItem)alpr.Properties).ReadOnly)
            {
                documentDate = new DateTime(alpr.DateTime.Year, alpr.DateTime.Month, alpr.DateTime.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            }
            else
            {
                documentDate = alnn.GetServerTime();
            }

            // The calls used are Begin(operation, table) to open a row, AddValue(column, value) to set
            // each field, and EndStatement() to close it. The batch is only executed by Commit(out
            // errorMessage) further down.
            BatchWriter batch = new BatchWriter();
            // Reset comes before the first Begin, so the batch starts with no statements.
            batch.Reset();
            // The header insert goes into alnt with the typed code. It is queued before any line,
            // so it is the first statement in the batch.
            batch.Begin(BatchWriter.BatchOperation.Insert, alnt);
            batch.AddValue(StringResolver.sen(-1292813033), code);
            batch.AddValue(StringResolver.sen(-1292803106), ((BaseEdit)alqr).EditValue);
            batch.AddValue(StringResolver.sen(-1292199449), ((BaseEdit)alro).EditValue);
            batch.AddValue(StringResolver.sen(-1292807496), documentDate);
            batch.AddValue(StringResolver.sen(-1292819850), formMode);
            batch.AddValue(StringResolver.sen(-1292801657), Messages.ToCode(((Control)alrl).Text));
            batch.AddValue(StringResolver.sen(-1292803160), ((BaseEdit)accountLookup).EditValue);

            // alof, alog and aloh are added only when they hold non-blank text. A blank value
            // leaves that column out of the insert altogether.
            if (!alof.Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.sen(-1292026482), alof);
            }
            if (!alog.Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.sen(-1292026465), alog);
            }
            if (!aloh.Trim().Equals(string.Empty))
            {
                batch.AddValue(StringResolver.sen(-1292026452), aloh);
            }

            batch.AddValue(StringResolver.sen(-1292812728), ((BaseEdit)alpt).EditValue);
            batch.AddValue(StringResolver.sen(-1292803073), ((BaseEdit)quantityEdit).EditValue);
            batch.AddValue(StringResolver.sen(-1292807592), ((BaseEdit)remarksMemo).EditValue.ToString());
            batch.AddValue(StringResolver.sen(-1292203910), aloz);
            batch.AddValue(StringResolver.sen(-1292176292), alpa);
            // The same alsk value is written to two different columns.
            batch.AddValue(StringResolver.sen(-1292782082), ((BaseEdit)alsk).EditValue);
            batch.AddValue(StringResolver.sen(-1292203579), ((BaseEdit)alsk).EditValue);
            batch.AddValue(StringResolver.sen(-1292803177), ((BaseEdit)referenceEdit).EditValue);
            batch.AddValue(StringResolver.sen(-1292209400), lastState);
            batch.AddValue(StringResolver.sen(-1292027328), aloi);
            batch.AddValue(StringResolver.sen(-1292027310), aloj);
            batch.AddValue(StringResolver.sen(-1292027292), alok);
            batch.AddValue(StringResolver.sen(-1292027274), alol);
            // This column gets the client clock, not the server time used for documentDate when
            // the date editor is read-only.
            batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
            batch.AddValue(StringResolver.sen(-1292745119), ((BaseEdit)alsf).EditValue);
            // alpg comes from the modify check and is empty in new mode unless it was set earlier.
            // An empty value leaves the column out.
            if (!string.IsNullOrEmpty(alpg))
            {
                batch.AddValue(StringResolver.sen(-1292803254), alpg);
            }
            batch.EndStatement();

            // Paso 2.
            // Convertir los datos de la grilla a registro en el dataset
            DataHelper.SetProgress(20);
            // In new mode every grid row is inserted, whatever its state column says. The edit
            // branch, in contrast, splits rows into updates and inserts.
            foreach (DataRow line in lines.Rows)
            {
                DataHelper.ToText(line[StringResolver.sen(-1292764032)]);
                DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);

                // The amount is read once and written further down under the same column.
                decimal lineAmount = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);

                // The stored line id is the document code followed by the grid's own line id. For
                // example, code E100 with line id 3 gives E1003, so ids from different documents
                // cannot collide.
                string newLineId = code + DataHelper.ToText(line[StringResolver.sen(-1292813052)]);

                // Each line goes into lineKey and carries the header code as its link to the
                // header row.
                batch.Begin(BatchWriter.BatchOperation.Insert, lineKey);
                batch.AddValue(StringResolver.sen(-1292813052), newLineId);
                batch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(line[StringResolver.sen(-1292803230)]));
                batch.AddValue(StringResolver.sen(-1292813033), code);
                batch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(line[StringResolver.sen(-1292764032)]));
                batch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]));
                batch.AddValue(StringResolver.sen(-1292175477), DataHelper.ToDecimal(line[StringResolver.sen(-1292175477)]));
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(line[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]));
                batch.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(line[StringResolver.sen(-1292874886)]));
                batch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(line[StringResolver.sen(-1292790349)]));
                batch.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(line[StringResolver.sen(-1292875567)]));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                batch.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(line[StringResolver.sen(-1292219442)]));
                batch.AddValue(StringResolver.sen(-1292658063), DataHelper.ToText(line[StringResolver.sen(-1292658063)]));

                batch.AddValue(StringResolver.sen(-1292534219), lineAmount);

                // This column goes through ToDbValue rather than ToText or ToDecimal, so its value
                // is not forced to text or a number.
                batch.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(line[StringResolver.sen(-1292744732)]));
                batch.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(line[StringResolver.sen(-1292660283)]));
                batch.EndStatement();
                // rowCount is raised after each queued line so the progress call sees how many
                // lines are done.
                rowCount++;

                DataHelper.UpdateProgress(lines.Rows.Count, rowCount, 20, 80);
            }

            //
            // El número de la orden de compra fue cambiado por el usuario
            // La nueva OC no existe (verificada en la validación)
            // Cambiar el número de la OC en la tabla de detalles de discrepancias
            //
            if (!currentCode.Equals(code))
            {
                // Both codes are passed, and the statements are appended to the same batch by ref,
                // so the same Commit call runs them.
                historyRecorder.BuildDeleteQuery(currentCode, code, ref batch);
            }

            // Queued after all lines. The helper reads stored rows by currentCode and writes rows
            // under the code in the text box.
            QueueExclusionChanges(ref batch);

            // Nothing reaches the database before this call. A non-zero result means the
            // statements were not all applied, and errorMessage explains why.
            result = batch.Commit(out errorMessage);

            batch = null;

            if (result == 0)
            {
                // The audit entry is marked Created and records the code, the user, the machine,
                // the branch and alpg.
                AuditLog.Write(AuditLog.AuditAction.Document, formMode, StringResolver.sen(-1292005463), string.Empty, code, AuditLog.AuditSource.Created, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, alpg);

                // currentCode changes only after a successful commit. A failed save therefore
                // keeps the stored code for the next try.
                currentCode = code;

                // The form is reloaded from the database, so it shows what was actually stored,
                // including the prefixed line ids.
                LoadRecord(code);

                MessageBox.Show(string.Format(StringResolver.sen(-1292803327), code), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // The form leaves new mode only here, after a successful commit. Then the pickers
                // are refreshed and the status text is set.
                alpc = DataHelper.EditMode.View;
                ApplyEditMode();
                RefreshPickerDialogs();
                DataHelper.SetStatus(Messages.uzk);

            }
            else
            {
                // A result of -2 moves the form into edit mode, so the next save takes the update
                // path. Any other failure leaves it in new mode.
                if (result == -2)
                {
                    alpc = DataHelper.EditMode.Edit; // No se realizó Insert o Update
                }

                MessageBox.Show(string.Format(StringResolver.sen(-1292803278), code, errorMessage), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        else
        {
            // Any mode other than New or Edit, such as View or Deleted, saves nothing.
            if (alpc != DataHelper.EditMode.Edit)
            {
                return;
            }

            // Edit mode refuses the placeholder code instead of calling GenerateNumber, so a
            // stored document is never given a generated number here.
            if (((Control)alps).Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
            {
                MessageBox.Show(string.Format(StringResolver.sen(-1292803850), code), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ((Control)alps).Focus();
                return;
            }

            // The stored record is looked up by currentCode, not by the typed code. A count of 0
            // means it no longer exists, and the form is switched to Deleted with no save.
            result = dataAccess.Count(alnt, StringResolver.sen(-1292813033), currentCode);
            if (result == 0)
            {
                MessageBox.Show(string.Format(StringResolver.sen(-1292803927), currentCode), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                alpc = DataHelper.EditMode.Deleted;
                ApplyEditMode();
                return;
            }

            // Uniqueness is checked only when the code was renamed. An unchanged code would always
            // find its own record.
            if (!code.Equals(currentCode))
            {
                result = dataAccess.Count(alnt, StringResolver.sen(-1292813033), code);
                if (result == 1)
                {
                    MessageBox.Show(string.Format(StringResolver.sen(-1292803575), code), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ((Control)alps).Focus();
                    return;
                }

                result = dataAccess.Count(archiveKey, StringResolver.sen(-1292813033), code);
                if (result == 1)
                {
                    MessageBox.Show(string.Format(StringResolver.sen(-1292803575), code), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ((Control)alps).Focus();
                    return;
                }
            }

            // Unlike new mode, the time comes from the editor too, so an edit keeps the stored
            // time unless the user changed it.
            documentDate = new DateTime(alpr.DateTime.Year, alpr.DateTime.Month, alpr.DateTime.Day,
                alpr.DateTime.Hour, alpr.DateTime.Minute, alpr.DateTime.Second);

            BatchWriter batch = new BatchWriter();
            batch.Reset();
            // The code column is set to the typed code while the where clause matches currentCode.
            // A rename is therefore done by this one update. For example, currentCode E100 typed
            // as E200 updates the row found by E100 to E200.
            batch.Begin(BatchWriter.BatchOperation.Update, alnt);
            batch.AddValue(StringResolver.sen(-1292813033), code);
            batch.AddValue(StringResolver.sen(-1292807496), documentDate);
            batch.AddValue(StringResolver.sen(-1292819850), formMode);
            batch.AddValue(StringResolver.sen(-1292199449), ((BaseEdit)alro).EditValue);
            batch.AddValue(StringResolver.sen(-1292801657), Messages.ToCode(((Control)alrl).Text));
            batch.AddValue(StringResolver.sen(-1292803160), ((BaseEdit)accountLookup).EditValue);
            batch.AddValue(StringResolver.sen(-1292812728), ((BaseEdit)alpt).EditValue);
            batch.AddValue(StringResolver.sen(-1292803073), ((BaseEdit)quantityEdit).EditValue);
            batch.AddValue(StringResolver.sen(-1292807592), ((BaseEdit)remarksMemo).EditValue.ToString());
            batch.AddValue(StringResolver.sen(-1292203910), aloz);
            batch.AddValue(StringResolver.sen(-1292176292), alpa);
            batch.AddValue(StringResolver.sen(-1292782082), ((BaseEdit)alsk).EditValue);
            // referenceEdit is written here under a column key that differs from the one the
            // insert branch uses.
            batch.AddValue(StringResolver.sen(-1292804050), ((BaseEdit)referenceEdit).EditValue);
            batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
            batch.AddValue(StringResolver.sen(-1292209400), lastState);
            batch.AddValue(StringResolver.sen(-1292203579), ((BaseEdit)alsk).EditValue);
            batch.AddValue(StringResolver.sen(-1292027328), aloi);
            batch.AddValue(StringResolver.sen(-1292027310), aloj);
            batch.AddValue(StringResolver.sen(-1292027292), alok);
            batch.AddValue(StringResolver.sen(-1292027274), alol);
            batch.AddValue(StringResolver.sen(-1292745119), ((BaseEdit)alsf).EditValue);
            if (!string.IsNullOrEmpty(alpg))
            {
                batch.AddValue(StringResolver.sen(-1292803254), alpg);
            }

            // Agregar restricción al número antiguo
            batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), currentCode, string.Empty);

            batch.EndStatement();

            //
            // Paso 2.
            // Convertir los datos de la grilla a Transacciones de actualizacion o inserción
            // Se revisan los registros de datos en la BD, 
            // si existen se generan registros de DELETE
            //
            DataHelper.SetProgress(20);
            // rowCount restarts at zero for the edit pass.
            rowCount = 0;

            string detailSource = StringResolver.sen(-1292016820);

            DataTable storedLines = null;
            string lineId;
            // The stored lines are read back by the stored code. At this point the header rename is
            // only queued and has not been run yet.
            batch.mdu(BatchWriter.BatchOperation.Select);
            // The select uses the SQL text in detailSource with currentCode as its parameter,
            // added through the same AddValue call the writes use.
            batch.SetSql(detailSource);
            batch.AddValue(StringResolver.sen(-1292813033), currentCode);
            // If the select fails, the save's failure message is shown, the method returns and the
            // queued batch is dropped. The form stays in edit mode.
            if (batch.Query(ref storedLines) > 0)
            {
                MessageBox.Show(string.Format(StringResolver.sen(-1292803278), code, errorMessage), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The delete pass and the write pass both run only when the select returned a table.
            if (storedLines != null)
            {
                foreach (DataRow storedLine in storedLines.Rows)
                {
                    // Stored and grid lines are matched by their line id. A stored line whose id
                    // is not in the grid is deleted.
                    lineId = DataHelper.ToText(storedLine[StringResolver.sen(-1292813052)]);
                    string storedMode = DataHelper.ToText(storedLine[StringResolver.sen(-1292819850)]);
                    if (DataHelper.FindRowIndex(lines, StringResolver.sen(-1292813052), lineId) == -1)
                    {
                        // registro no existe en dataset, entonces se debe eliminar
                        if (storedMode.Equals(StringResolver.sen(-1292827420)))
                        {
                            QueueLineExclusionDeletes(DataHelper.ToText(storedLine[StringResolver.sen(-1292813033)]), DataHelper.ToText(storedLine[StringResolver.sen(-1292813052)]), ref batch);
                        }

                        // The line delete is matched by its id alone, so it does not depend on
                        // whether the header code has changed.
                        batch.Begin(BatchWriter.BatchOperation.Delete, lineKey);
                        batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineId, string.Empty);
                        batch.EndStatement();

                        // Mostrar en progress indicator
                        DataHelper.UpdateProgress(lines.Rows.Count, rowCount, 20, 20);
                    }
                }
            }

            //
            // Paso 3.
            // Grabar todo el detalle del dataset como update o insert
            //
            if (storedLines != null)
            {
                // Each grid row is dispatched by its state column. Edited rows become updates, new
                // rows become inserts, and any other row gets a short update that only rewrites
                // its code and one integer column.
                foreach (DataRow line in lines.Rows)
                {
                    lineId = DataHelper.ToText(line[StringResolver.sen(-1292813052)]);
                    if (DataHelper.ToText(line[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793913)))  // Editado
                    {
                        DataHelper.ToText(line[StringResolver.sen(-1292764032)]);
                        DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                        DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);

                        decimal lineAmount = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);

                        // The update is matched by the row's existing id. The id is written back
                        // unchanged, and the header link is set to the typed code.
                        batch.Begin(BatchWriter.BatchOperation.Update, lineKey);
                        batch.AddValue(StringResolver.sen(-1292813052), lineId);
                        batch.AddValue(StringResolver.sen(-1292813033), code);
                        batch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(line[StringResolver.sen(-1292803230)]));
                        batch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(line[StringResolver.sen(-1292764032)]));
                        batch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]));
                        batch.AddValue(StringResolver.sen(-1292175477), DataHelper.ToDecimal(line[StringResolver.sen(-1292175477)]));
                        batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(line[StringResolver.sen(-1292763996)]));
                        batch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]));
                        batch.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(line[StringResolver.sen(-1292874886)]));
                        batch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(line[StringResolver.sen(-1292790349)]));
                        batch.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(line[StringResolver.sen(-1292875567)]));
                        batch.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(line[StringResolver.sen(-1292219442)]));
                        batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                        batch.AddValue(StringResolver.sen(-1292658063), DataHelper.ToText(line[StringResolver.sen(-1292658063)]));

                        batch.AddValue(StringResolver.sen(-1292534219), lineAmount);

                        batch.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(line[StringResolver.sen(-1292744732)]));
                        batch.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(line[StringResolver.sen(-1292660283)]));

                        batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineId, string.Empty);

                        batch.EndStatement();
                    }

                    else if (DataHelper.ToText(line[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))  // Nuevo
                    {
                        DataHelper.ToText(line[StringResolver.sen(-1292764032)]);
                        DataHelper.ToText(line[StringResolver.sen(-1292763996)]);
                        DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]);

                        decimal lineAmount = DataHelper.ToDecimal(line[StringResolver.sen(-1292534219)]);
               
                        // New lines get the same code prefix as in new mode. For example, code
                        // E200 and grid id 4 give E2004.
                        string newLineId = code + DataHelper.ToText(line[StringResolver.sen(-1292813052)]);

                        // The field set matches the edited-line update, apart from the prefixed id
                        // and the absence of a where clause.
                        batch.Begin(BatchWriter.BatchOperation.Insert, lineKey);
                        batch.AddValue(StringResolver.sen(-1292813052), newLineId);
                        batch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(line[StringResolver.sen(-1292803230)]));
                        batch.AddValue(StringResolver.sen(-1292813033), code);
                        batch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(line[StringResolver.sen(-1292764032)]));
                        batch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(line[StringResolver.sen(-1292803198)]));
                        batch.AddValue(StringResolver.sen(-1292175477), DataHelper.ToDecimal(line[StringResolver.sen(-1292175477)]));
                        batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(line[StringResolver.sen(-1292763996)]));
                        batch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(line[StringResolver.sen(-1292764141)]));
                        batch.AddValue(StringResolver.sen(-1292874886), DataHelper.ToDecimal(line[StringResolver.sen(-1292874886)]));
                        batch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(line[StringResolver.sen(-1292790349)]));
                        batch.AddValue(StringResolver.sen(-1292875567), DataHelper.ToDecimal(line[StringResolver.sen(-1292875567)]));
                        batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                        batch.AddValue(StringResolver.sen(-1292658063), DataHelper.ToText(line[StringResolver.sen(-1292658063)]));
                        batch.AddValue(StringResolver.sen(-1292219442), DataHelper.ToText(line[StringResolver.sen(-1292219442)]));

                        batch.AddValue(StringResolver.sen(-1292534219), lineAmount);

                        batch.AddValue(StringResolver.sen(-1292744732), DataHelper.ToDbValue(line[StringResolver.sen(-1292744732)]));
                        batch.AddValue(StringResolver.sen(-1292660283), DataHelper.ToText(line[StringResolver.sen(-1292660283)]));

                        batch.EndStatement();
                    }
                    else
                    {
                        // recordset generado solo por In.ExtractionLog
                        // y no descargado por el POS
                        // An unchanged line takes the typed code too, so a renamed document keeps it.
                        batch.Begin(BatchWriter.BatchOperation.Update, lineKey);
                        // Only the id, the code and one integer column are written. The other
                        // columns of these lines keep their stored values.
                        batch.AddValue(StringResolver.sen(-1292813052), lineId);
                        batch.AddValue(StringResolver.sen(-1292813033), code);
                        batch.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(line[StringResolver.sen(-1292803230)]));
                        batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineId, string.Empty);
                        batch.EndStatement();
                    }

                    // Every grid row counts toward progress, including the rows that only get a
                    // code update.
                    rowCount++;

                    DataHelper.UpdateProgress(lines.Rows.Count, rowCount, 20, 80);
                }
            }

            storedLines = null;

            //
            // El número de la orden de compra fue cambiado por el usuario
            // La nueva OC no existe (verificada en la validación)
            // Cambiar el número de la OC en la tabla de detalles de discrepancias
            //
            if (!currentCode.Equals(code))
            {
                historyRecorder.BuildDeleteQuery(currentCode, code, ref batch); // Cambia el nro de la OC en la tabla de Discrepancias
                // The stored exclusion rows move to the new code; QueueExclusionChanges writes only
                // the edited and new ones.
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292017616));
                // The where clause matches currentCode, so every stored related row, not just the
                // ones shown, moves to the typed code in one statement.
                batch.AddValue(StringResolver.sen(-1292813033), code);
                batch.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), currentCode, string.Empty);
                batch.EndStatement();
            }

            //
            // Tratar los cambios en los Productos Excluidos
            QueueExclusionChanges(ref batch);

            // The header update, the line deletes and writes, the code moves and the related-table
            // changes are all run by this one call.
            result = batch.Commit(out errorMessage);

            batch = null;

            if (result == 0)
            {
                // The audit entry is marked Modified and uses the typed code, which after a rename
                // differs from the code that was loaded.
                AuditLog.Write(AuditLog.AuditAction.Document, formMode, StringResolver.sen(-1292005557), string.Empty, code, AuditLog.AuditSource.Modified, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, alpg);

                // currentCode follows the rename only after the commit succeeds, so a later save
                // matches the header by its new code.
                currentCode = code;

                LoadRecord(code);
                MessageBox.Show(string.Format(StringResolver.sen(-1292803327), code), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                alpc = DataHelper.EditMode.View;

                ApplyEditMode();
                RefreshPickerDialogs();
                DataHelper.SetStatus(Messages.uzk);
            }
            else
            {
                // On failure the form stays in edit mode, and currentCode keeps the stored code,
                // so the user can correct the data and save again.
                MessageBox.Show(string.Format(StringResolver.sen(-1292803278), code, errorMessage), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }

    /// <summary>
    /// Finds the rows in the related table that belong to one stored line and queues a delete for
    /// each one, matched by its id. If Fill reports a failure, nothing is queued here, and the
    /// caller still queues the delete of the line itself.
    /// </summary>
    void QueueLineExclusionDeletes(string entryCode, string lineId, ref BatchWriter batch)
    {
        // Sacar el registro existente en la BD
        string rowId = string.Empty;

        // The query takes two parameters: the entry code and the line id, both read from the
        // stored line by the caller.
        dataAccess.SetQuery(StringResolver.sen(-1292017473));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), entryCode);
        dataAccess.AddParameter(StringResolver.sen(-1292017627), lineId);
        DataTable rows = null;

        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref rows, true) > 0)
        {
            return;
        }

        // Each matching row gets its own delete statement. No rows means no statements.
        foreach (DataRow row in rows.Rows)
        {
            rowId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
            batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292017616));
            batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), rowId, string.Empty);
            batch.EndStatement();
        }
    }

    /// <summary>
    /// Brings the related table in line with detailTable in two passes. First it reads the stored
    /// rows for currentCode and queues a delete for each one whose id is not in detailTable. Then
    /// it writes each edited row as an update and each new row as an insert. Rows in any other
    /// state get no statement. Every statement goes into the caller's batch.
    /// </summary>
    void QueueExclusionChanges(ref BatchWriter batch)
    {
        string entryCode = string.Empty;
        string lineId = string.Empty;
        string storedValue = string.Empty;
        DataTable storedRows;
        string rowId, exclusionId;
        decimal lookupValue = 0;
        string lookupText = string.Empty;

        // The stored rows are read by the trimmed currentCode. When the document is renamed in the
        // same save, this is the old code.
        entryCode = currentCode.Trim();

        dataAccess.SetQuery(StringResolver.sen(-1292017205));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), entryCode);
        storedRows = null;

        // If the read fails, the method returns before the delete pass and the write pass, so this
        // save queues no related-table changes. The rest of the batch is still committed by the
        // caller.
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref storedRows, true) > 0)
        {
            return;
        }

        foreach (DataRow storedRow in storedRows.Rows)
        {
            lineId = DataHelper.ToText(storedRow[StringResolver.sen(-1292813052)]);
            // The comparison is against detailTable, not the line grid.
            if (DataHelper.FindRowIndex(detailTable, StringResolver.sen(-1292813052), lineId) == -1)
            {
                // registro no existe en dataset, entonces se debe eliminar
                batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292017616));
                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), lineId, string.Empty);
                batch.EndStatement();
            }
        }

        // From here on the typed code is used, so updated and inserted rows take the new code even
        // though the stored rows were read by the old one.
        entryCode = ((Control)alps).Text.Trim();

        foreach (DataRow row in detailTable.Rows)
        {
            rowId = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);

            string exclusionKey = DataHelper.ToText(row[StringResolver.sen(-1292233167)]);
            // The key column of the row goes to Messages.vbe with entryTable. The two values it
            // fills by ref are written to two columns in both the update and the insert.
            Messages.vbe(entryTable, exclusionKey, ref lookupValue, ref lookupText);

            if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793913)))  // Editado
            {
                storedValue = DataHelper.ToText(DataHelper.FindRow(storedRows, StringResolver.sen(-1292813052), rowId)[StringResolver.sen(-1292658218)]);

                DataHelper.ToText(row[StringResolver.sen(-1292658218)]);
                decimal lineAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292534219)]);

                // The update is matched by rowId. It rewrites the link code, formMode, the
                // looked-up values and the copied columns.
                batch.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292017616));
                batch.AddValue(StringResolver.sen(-1292813052), DataHelper.ToText(row[StringResolver.sen(-1292813052)]));
                batch.AddValue(StringResolver.sen(-1292233167), DataHelper.ToText(row[StringResolver.sen(-1292233167)]));
                batch.AddValue(StringResolver.sen(-1292813033), entryCode);
                batch.AddValue(StringResolver.sen(-1292819850), formMode);
                batch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(row[StringResolver.sen(-1292764032)]));
                batch.AddValue(StringResolver.sen(-1292658218), DataHelper.ToText(row[StringResolver.sen(-1292658218)]));
                batch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
                batch.AddValue(StringResolver.sen(-1292025940), lookupValue);
                batch.AddValue(StringResolver.sen(-1292025924), lookupText);
                batch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                // The source column key and the target column key differ here. Both the update and
                // the insert read one key and write under another.
                batch.AddValue(StringResolver.sen(-1292033223), DataHelper.ToText(row[StringResolver.sen(-1292801657)]));
                // The amount read from the row is written under the same key the insert reads its
                // amount from.
                batch.AddValue(StringResolver.sen(-1292202894), lineAmount);

                batch.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), rowId, string.Empty);

                batch.EndStatement();
            }

            else if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))  // Nuevo
            {
                // New related rows get the code as a prefix on their id. For example, code E100
                // and row id 7 give E1007.
                string newRowId = entryCode + DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
                exclusionId = entryCode + DataHelper.ToText(row[StringResolver.sen(-1292233167)]);
                string rowMode = DataHelper.ToText(row[StringResolver.sen(-1292005421)]);

                decimal newAmount = DataHelper.ToDecimal(row[StringResolver.sen(-1292202894)]);

                // The exclusion id is prefixed in the same way, except in edit mode when the row's
                // own mode column does not hold the new-state value. For example, key X5 stays X5
                // in that case, and becomes E100X5 otherwise.
                if (alpc == DataHelper.EditMode.Edit && !rowMode.Equals(StringResolver.sen(-1292793909)))
                {
                    exclusionId = DataHelper.ToText(row[StringResolver.sen(-1292233167)]);
                }

                // There is no where clause: the row is inserted with the prefixed id, the chosen
                // exclusion id and the typed code.
                batch.Begin(BatchWriter.BatchOperation.Insert, StringResolver.sen(-1292017616));
                batch.AddValue(StringResolver.sen(-1292813052), newRowId);
                batch.AddValue(StringResolver.sen(-1292233167), exclusionId);
                batch.AddValue(StringResolver.sen(-1292813033), entryCode);
                batch.AddValue(StringResolver.sen(-1292819850), formMode);
                batch.AddValue(StringResolver.sen(-1292764032), DataHelper.ToText(row[StringResolver.sen(-1292764032)]));
                batch.AddValue(StringResolver.sen(-1292658218), DataHelper.ToText(row[StringResolver.sen(-1292658218)]));
                batch.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]));
                batch.AddValue(StringResolver.sen(-1292763996), DataHelper.ToText(row[StringResolver.sen(-1292763996)]));
                batch.AddValue(StringResolver.sen(-1292764141), DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]));
                batch.AddValue(StringResolver.sen(-1292025940), lookupValue);
                batch.AddValue(StringResolver.sen(-1292025924), lookupText);
                batch.AddValue(StringResolver.sen(-1292790349), DataHelper.ToDecimal(row[StringResolver.sen(-1292790349)]));
                batch.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
                batch.AddValue(StringResolver.sen(-1292033223), DataHelper.ToText(row[StringResolver.sen(-1292801657)]));
                batch.AddValue(StringResolver.sen(-1292202894), newAmount);
                batch.EndStatement();
            }
        }
    }
}
