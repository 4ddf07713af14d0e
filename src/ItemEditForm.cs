/*
 * Validates the form's header fields and detail grid, then writes the whole document through one
 * BatchWriter: when closeAction is Add it inserts the header and every grid line, and when it is
 * Edit it updates the header and deletes, updates or inserts lines one by one. Stock, cost and
 * average-cost postings go through calculator, and journal postings go through PostStockEntries
 * and editStateHelper.aeyl. All of them are queued on the same batch, so nothing reaches the
 * database before batch.Execute runs. The fields currentCode, typeCode, targetTypeCode and
 * lastDate keep the values of the last successful save. Edit reads them to reverse old postings
 * and to spot renames, and only a successful Execute refreshes them. silentMode skips the reason
 * prompt, the activity checks, the audit writes and the progress updates, while showMessages
 * decides whether result texts are shown or only returned through message.
 */
using System;
using System.Data;

public sealed partial class ItemEditForm : DevExpress.XtraEditors.XtraForm {
    /// <summary>
    /// Returns -1 when a check stops the save before anything is executed, 0 when the batch
    /// executed, and 1 when batch.Execute reported an error. message starts empty and carries the
    /// success text, a period or lock text, or the batch error text. Several -1 paths show only a
    /// dialog and leave message empty, for example the CanEdit refusal or a missing code. Callers
    /// therefore cannot rely on message to explain every -1.
    /// </summary>
    private int SaveDocument(bool showMessages, out string message) {
        int result;
        result = -1;
        message = string.Empty;
        // Asks for a reason only when an existing record is edited. The prompt text depends on
        // itemKind: accj gets one text, accl and acck share another, and any other kind, accm
        // included, is prompted with an empty string.
        if (closeAction == DataHelper.EditMode.Edit) {
            string reasonText;
            reasonText = string.Empty;
            if (itemKind.Equals(AccountTypes.accj)) {
                reasonText = StringResolver.Get(-1291999458);
            } else if (itemKind.Equals(AccountTypes.accl) || itemKind.Equals(AccountTypes.acck)) {
                reasonText = StringResolver.Get(-1291999446);
            }
            // RequestReason writes the runReference field through its out parameter, and that
            // field is later written to the header and the audit log. When silentMode or
            // skipAuthorization is set, the prompt is skipped and runReference keeps whatever
            // value it already held. A false answer from the prompt cancels the save with -1
            // before any other check runs.
            if (silentMode == false && skipAuthorization == false &&
                permissionChecker.RequestReason(reasonText, AccessChecker.AccessLevel.Bilgi, true, out runReference) == false) {
                return -1;
            }
        }
        // The edit permission check runs in both Add and Edit mode, after the reason prompt. It is
        // built from the current user and moduleCode and checked against originalCode, which also
        // serves as the header table name further down. A refusal returns -1 without any text in
        // message.
        AccessChecker2 accessChecker = new AccessChecker2(AppContext.CurrentUser, moduleCode);
        if (accessChecker.CanEdit(originalCode, StringResolver.Get(-1292817311), StringResolver.Get(-1292806155), itemKind) == false) {
            return -1;
        }
        string text, errorText;
        int status;
        text = string.Empty;
        errorText = string.Empty;
        status = -1;
        string code;
        // The trimmed code is read once here. It is re-read only if GenerateCode replaces it in
        // Add mode, and it is the key used for every header and line write below.
        code = codeEdit.Text.Trim();
        DateTime documentDate;
        // The period check receives showMessages, so any dialog is its own decision. Its out text
        // becomes this method's message, which is why message may already hold text when a later
        // check returns -1 without setting it.
        if (Messages.CheckPeriod(dateEdit.DateTime, showMessages, out message) == false) {
            return -1;
        }
        if (codeEdit.Text.Trim().Equals(string.Empty)) {
            text = StringResolver.Get(-1292802673);
            System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
            codeEdit.Focus();
            // Writing the trimmed value back clears a code box that held only spaces, so the user
            // sees an empty box when focus returns to it.
            codeEdit.EditValue = code;
            return -1;
        }
        if (dateEdit.EditValue == null) {
            text = StringResolver.Get(-1292802648);
            System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
            dateEdit.Focus();
            return -1;
        }
        // Only these two kinds need an account. A cleared look-up (null EditValue) gets the warning
        // too.
        if (itemKind.Equals(AccountTypes.accl) || itemKind.Equals(AccountTypes.accm)) {
            if (Convert.ToString(accountLookUp.EditValue).Equals(string.Empty)) {
                text = StringResolver.Get(-1292000108);
                System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                accountLookUp.Focus();
                return -1;
            }
        }
        // Every item kind needs a target category. The next check also demands that it differs
        // from categoryEdit, because the lines are moved from one category to the other.
        if (Convert.ToString(categoryComboBox.EditValue).Equals(string.Empty)) {
            text = StringResolver.Get(-1292000078);
            System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
            categoryComboBox.Focus();
            return -1;
        }
        if (categoryEdit.EditValue.ToString().Equals(categoryComboBox.EditValue.ToString())) {
            text = StringResolver.Get(-1292000173);
            System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
            categoryComboBox.Focus();
            return -1;
        }
        // defaultGroup and targetGroup are fields, and they are assigned here even if the save
        // later aborts. targetGroup is reused as the account column for accj headers and as the
        // posting account for accj journals, so both categories must resolve to a non-empty group
        // code whenever groups are used.
        if (AppSettings.UseGroups) {
            defaultGroup = editStateHelper.GetGroupCode(categoryEdit.EditValue.ToString());
            targetGroup = editStateHelper.GetGroupCode(categoryComboBox.EditValue.ToString());
            if (defaultGroup.Equals(string.Empty) || targetGroup.Equals(string.Empty)) {
                text = StringResolver.Get(-1292000130);
                System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return -1;
            }
        }
        // accm documents also require a sub category. The check reads the combo's Text, while the
        // header later stores its EditValue.
        if (itemKind.Equals(AccountTypes.accm) && subCategoryComboBox.Text.Equals(string.Empty)) {
            text = StringResolver.Get(-1292000207);
            System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
            return -1;
        }
        System.Data.DataTable detailTable;
        // The grid's data source is cast directly to DataTable, so any other source type throws
        // here instead of reaching the null check. A missing table and a table with zero rows give
        // the same warning, so a document with no lines is never saved.
        detailTable = (System.Data.DataTable)gridControl.DataSource;
        if (detailTable == null) {
            text = StringResolver.Get(-1292782358);
            System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
            return -1;
        }
        if (detailTable.Rows.Count == 0) {
            text = StringResolver.Get(-1292782358);
            System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
            return -1;
        }
        // The activity checks run only outside silent mode. In Edit mode a category is checked
        // only when typeCode or targetTypeCode, set from the category controls' Text by the last
        // successful save, is non-empty and differs from the control's current EditValue. An
        // unchanged category that has since become inactive therefore passes. In every other mode
        // both categories are always checked.
        if (silentMode == false) {
            if (closeAction == DataHelper.EditMode.Edit) {
                if (typeCode != string.Empty && categoryEdit.EditValue.ToString() != typeCode) {
                    bool sourceActive;
                    sourceActive = auditLogger.IsActive(categoryEdit.EditValue.ToString());
                    text = string.Empty;
                    if (sourceActive == false) {
                        text = StringResolver.Get(-1291999779) + categoryEdit.EditValue.ToString() + StringResolver.Get(-1292203314);
                        System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        return -1;
                    }
                }
                if (targetTypeCode != string.Empty && categoryComboBox.EditValue.ToString() != targetTypeCode) {
                    bool targetActive;
                    targetActive = auditLogger.IsActive(categoryComboBox.EditValue.ToString());
                    text = string.Empty;
                    if (targetActive == false) {
                        text = StringResolver.Get(-1291999848) + categoryComboBox.EditValue.ToString() + StringResolver.Get(-1292203314);
                        System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        return -1;
                    }
                }
            } else {
                // This branch covers every closeAction other than Edit, so a new document must
                // name an active source and an active target category.
                bool sourceActive;
                sourceActive = auditLogger.IsActive(categoryEdit.EditValue.ToString());
                text = string.Empty;
                if (sourceActive == false) {
                    text = StringResolver.Get(-1291999779) + categoryEdit.EditValue.ToString() + StringResolver.Get(-1292203314);
                    System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    return -1;
                }
                bool targetActive;
                targetActive = auditLogger.IsActive(categoryComboBox.EditValue.ToString());
                text = string.Empty;
                if (targetActive == false) {
                    text = StringResolver.Get(-1291999848) + categoryComboBox.EditValue.ToString() + StringResolver.Get(-1292203314);
                    System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    return -1;
                }
            }
        }
        if (silentMode == false) {
            DataHelper.SetProgress(10);
        }
        // This pre-check runs in both modes, but only for rows whose status column equals the
        // value resolved from -1292793913, and only when Calculation is Yok. Each such row goes to
        // CheckStock with the line code, the document code and itemKind. Any result other than 0
        // aborts the whole save with -1 before the batch is built. Rows with another status are
        // not checked here.
        foreach (System.Data.DataRow row in detailTable.Rows) {
            string lineCode;
            string lineStatus;
            lineCode = DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
            lineStatus = DataHelper.ToText(row[StringResolver.Get(-1292789343)]);
            if (lineStatus.Equals(StringResolver.Get(-1292793913))) {
                if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                    if (calculator.CheckStock(lineCode, code, itemKind, text) == 0) {
                        continue;
                    }
                    return -1;
                }
            }
        }
        // CheckPriceCounts returning 1 stops the save. Only in silent mode is its text placed in
        // message. Otherwise message keeps whatever CheckPeriod left in it, which is why the two
        // branches differ.
        status = CheckPriceCounts(false);
        if (status == 1) {
            if (silentMode) {
                text = StringResolver.Get(-1292203864);
                message = text;
            }
            return -1;
        }
        // Now is only a starting value. Add replaces it with the control's day or the server date,
        // and Edit replaces it with the control's full date and time.
        documentDate = System.DateTime.Now;
        int progressIndex;
        progressIndex = 0;
        if (closeAction == DataHelper.EditMode.Add) {
            // When the upper-cased code equals the string resolved from -1292803582, GenerateCode
            // fills codeEdit and the new code is read back. Every later existence check and write
            // then uses the generated code, not the typed one.
            if (codeEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582)) {
                GenerateCode();
                code = codeEdit.Text.Trim();
            }
            // A new code must be free both in the header table (originalCode) and in
            // linkedTableName. Exists returning 1 means it is taken. The value left in status by
            // the second call is tested again before the lines are inserted.
            status = dataAccess.Exists(originalCode, StringResolver.Get(-1292813033), code);
            if (status == 1) {
                text = string.Format(StringResolver.Get(-1292803575), code);
                System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                codeEdit.Focus();
                return -1;
            }
            status = dataAccess.Exists(linkedTableName, StringResolver.Get(-1292813033), code);
            if (status == 1) {
                text = string.Format(StringResolver.Get(-1292803575), code);
                System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                codeEdit.Focus();
                return -1;
            }
            // An editable date keeps its day and takes the time from the local clock: choosing day
            // D while the clock reads 14:07:09 stores D at 14:07:09. A read-only date takes the
            // server date from calculator instead.
            if (dateEdit.Properties.ReadOnly == false) {
                documentDate = new System.DateTime(dateEdit.DateTime.Year, dateEdit.DateTime.Month, dateEdit.DateTime.Day,
                    System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
            } else {
                documentDate = calculator.GetServerDate();
            }
            // The closed-period check runs only when the grid holds linked rows, and it is checked
            // against priceTable. A non-empty answer becomes message and, if showMessages is set,
            // is also shown as information before returning -1.
            if (DataHelper.HasLinkedRows(detailTable)) {
                text = auditLogger.CheckClosedPeriod(priceTable, documentDate);
                if (text != string.Empty) {
                    message = text;
                    if (showMessages) {
                        System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    return -1;
                }
            }
            // Begin opens the batch, and each SetTable, Add and Queue sequence adds one statement
            // to it. Any return before Execute simply drops the batch, so the validation that
            // follows can still abort without leaving partial writes.
            BatchWriter batch;
            batch = new BatchWriter();
            batch.Begin();
            batch.SetTable(BatchWriter.BatchOperation.Insert, originalCode);
            batch.Add(StringResolver.Get(-1292813033), code);
            batch.Add(StringResolver.Get(-1292803106), nameEdit.EditValue);
            batch.Add(StringResolver.Get(-1292199483), categoryEdit.EditValue);
            batch.Add(StringResolver.Get(-1292199449), categoryComboBox.EditValue);
            batch.Add(StringResolver.Get(-1292807496), documentDate);
            batch.Add(StringResolver.Get(-1292819850), itemKind);
            // nameEdit2.EditValue is converted with ToString, so this field must hold a value. The
            // other editors are passed as raw EditValue objects.
            batch.Add(StringResolver.Get(-1292807592), nameEdit2.EditValue.ToString());
            batch.Add(StringResolver.Get(-1292203910), referenceCode);
            batch.Add(StringResolver.Get(-1292803177), userEdit.EditValue);
            batch.Add(StringResolver.Get(-1292820357), System.DateTime.Now);
            batch.Add(StringResolver.Get(-1292803173), AppSettings.UserCode);
            batch.Add(StringResolver.Get(-1291999911), subCategoryComboBox.EditValue);
            batch.Add(StringResolver.Get(-1292802013), false);
            // Only accm headers store false in this column, and every other kind stores null. In
            // Edit mode the sub category column follows the same rule, but here in Add it is
            // always written from the combo.
            if (itemKind.Equals(AccountTypes.accm)) {
                batch.Add(StringResolver.Get(-1291999884), false);
            } else {
                batch.Add(StringResolver.Get(-1291999884), null);
            }
            // The account column comes from the look-up for accl and accm, and from targetGroup
            // for accj when groups are on. For acck, and for accj without groups, the column is
            // not written at all.
            if (itemKind.Equals(AccountTypes.accl)) {
                batch.Add(StringResolver.Get(-1292785645), accountLookUp.EditValue);
            } else if (itemKind.Equals(AccountTypes.accm)) {
                batch.Add(StringResolver.Get(-1292785645), accountLookUp.EditValue);
            } else if (itemKind.Equals(AccountTypes.accj) && AppSettings.UseGroups) {
                batch.Add(StringResolver.Get(-1292785645), targetGroup);
            }
            // runReference is written only when non-empty, so a header saved without a reason
            // prompt carries no reference column value.
            if (!string.IsNullOrEmpty(runReference)) {
                batch.Add(StringResolver.Get(-1292803254), runReference);
            }
            batch.Queue();
            if (silentMode == false) {
                DataHelper.SetProgress(20);
            }
            // The lines and their postings are queued only when the second existence check
            // returned exactly 0. A value other than 0 or 1 leaves a header-only batch that still
            // runs below.
            if (status == 0) {
                foreach (System.Data.DataRow row in detailTable.Rows) {
                    string itemCode;
                    string unitCode;
                    decimal quantity;
                    string rowKind;
                    string costFlag;
                    string lineCode;
                    decimal price;
                    itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
                    unitCode = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
                    quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
                    rowKind = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
                    costFlag = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
                    lineCode = code + DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
                    price = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
                    // Each line becomes its own insert statement. The line, item, quantity, unit,
                    // price and the last three columns are copied from the grid, and the time
                    // stamp is taken per row from the clock.
                    batch.SetTable(BatchWriter.BatchOperation.Insert, detailTableName);
                    batch.Add(StringResolver.Get(-1292813052), lineCode);
                    batch.Add(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
                    batch.Add(StringResolver.Get(-1292813033), code);
                    batch.Add(StringResolver.Get(-1292764032), DataHelper.ToText(row[StringResolver.Get(-1292764032)]));
                    batch.Add(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
                    batch.Add(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
                    batch.Add(StringResolver.Get(-1292820357), System.DateTime.Now);
                    batch.Add(StringResolver.Get(-1292534219), price);
                    batch.Add(StringResolver.Get(-1292219442), DataHelper.ToText(row[StringResolver.Get(-1292219442)]));
                    batch.Add(StringResolver.Get(-1292744732), DataHelper.ToDbValue(row[StringResolver.Get(-1292744732)]));
                    batch.Add(StringResolver.Get(-1292660283), DataHelper.ToText(row[StringResolver.Get(-1292660283)]));
                    batch.Queue();
                    // accj and accl post the same way. With Calculation Yok, MoveStock takes the
                    // quantity out of the source category's Text and puts it into the target's
                    // Text, so a quantity of 5 passes -5 with the source and +5 with the target.
                    // Cost is posted only when the row's cost flag equals the value resolved from
                    // -1292826732. With Var, only the average cost is posted. accm and acck lines
                    // get no posting here.
                    if (itemKind.Equals(AccountTypes.accj)) {
                        if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                            calculator.MoveStock(itemCode, categoryEdit.Text, unitCode, decimal.MinusOne * quantity, price, true,
                                categoryComboBox.Text, unitCode, quantity, price, rowKind, false, ref batch);
                            if (costFlag.Equals(StringResolver.Get(-1292826732))) {
                                calculator.PostCost(lineCode, code, documentDate, itemKind, rowKind, categoryEdit.EditValue.ToString(),
                                    itemCode, quantity, unitCode, price, ref batch);
                            }
                        } else if (AppSettings.Calculation == AppSettings.CalculationMode.Var) {
                            calculator.PostAverageCost(lineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(),
                                itemCode, quantity, unitCode, ref batch);
                        }
                    } else if (itemKind.Equals(AccountTypes.accl)) {
                        if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                            calculator.MoveStock(itemCode, categoryEdit.Text, unitCode, decimal.MinusOne * quantity, price, true,
                                categoryComboBox.Text, unitCode, quantity, price, rowKind, false, ref batch);
                            if (costFlag.Equals(StringResolver.Get(-1292826732))) {
                                calculator.PostCost(lineCode, code, documentDate, itemKind, rowKind, categoryEdit.EditValue.ToString(),
                                    itemCode, quantity, unitCode, price, ref batch);
                            }
                        } else if (AppSettings.Calculation == AppSettings.CalculationMode.Var) {
                            calculator.PostAverageCost(lineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(),
                                itemCode, quantity, unitCode, ref batch);
                        }
                    }
                    // progressIndex counts the processed lines so that StepProgress can place each
                    // one between the bounds 20 and 80. It is skipped entirely in silent mode.
                    progressIndex++;
                    if (silentMode == false) {
                        DataHelper.StepProgress(detailTable.Rows.Count, progressIndex, 20, 80);
                    }
                }
            }
            // In Add mode currentCode still holds the code of the record shown before, so
            // RenameDocument is queued whenever a new code differs from it.
            if (currentCode.Equals(code) == false) {
                voucherService.RenameDocument(currentCode, code, ref batch);
            }
            // The price rows and, with Calculation Yok, the count rows are queued after the lines.
            // In Add mode PostCountRows receives the new code twice, while Edit passes the old
            // code as the second argument.
            SavePriceRows(ref batch);
            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                PostCountRows(code, code, string.Empty, ref batch);
            }
            // Journal postings are queued only when GetDocumentTotal, read through the same batch,
            // is greater than zero. A zero or negative total leaves the document without entries.
            // accj posts only when groups are on and books the total to targetGroup. accl and accm
            // book it to the account look-up.
            if (itemKind.Equals(AccountTypes.accj)) {
                if (AppSettings.UseGroups) {
                    decimal total;
                    total = calculator.GetDocumentTotal(code, StringResolver.Get(-1292814154), decimal.One, string.Empty, string.Empty, ref batch);
                    if (total > decimal.Zero) {
                        string description;
                        string account;
                        description = nameEdit2.Text;
                        account = targetGroup;
                        PostStockEntries(ref batch, description, StringResolver.Get(-1292813270), StringResolver.Get(-1292826844), documentDate);
                        // aeyl advances sequenceNumber through its ref argument, and a successful
                        // save resets it to 0 afterwards. Most of its arguments are passed empty
                        // or zero, and only the account, total, code, date, descriptions and
                        // posting options carry values.
                        editStateHelper.aeyl(string.Empty, decimal.Zero, string.Empty, ref sequenceNumber, string.Empty, decimal.Zero,
                            string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0, false, string.Empty,
                            string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0, string.Empty,
                            decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0,
                            string.Empty, decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero,
                            string.Empty, 0, account, total, StringResolver.Get(-1292826764), 0, string.Empty, decimal.Zero,
                            string.Empty, 0, code, StringResolver.Get(-1292826708), documentDate, StringResolver.Get(-1292814171), description,
                            Convert.ToString(nameEdit.EditValue), StringResolver.Get(-1292814154), decimal.One,
                            DefaultOptions.DefaultPosting, itemKind, ref batch);
                    }
                }
            } else if (itemKind.Equals(AccountTypes.accl)) {
                decimal total;
                total = calculator.GetDocumentTotal(code, StringResolver.Get(-1292814154), decimal.One, string.Empty, string.Empty, ref batch);
                if (total > decimal.Zero) {
                    string description;
                    description = nameEdit2.Text;
                    PostStockEntries(ref batch, description, StringResolver.Get(-1292813270), StringResolver.Get(-1292826844), documentDate);
                    editStateHelper.aeyl(string.Empty, decimal.Zero, string.Empty, ref sequenceNumber, string.Empty,
                        decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero, string.Empty,
                        0, false, string.Empty, string.Empty, 0, string.Empty, decimal.Zero,
                        string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0, string.Empty,
                        decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0,
                        string.Empty, decimal.Zero, string.Empty, 0, Convert.ToString(accountLookUp.EditValue),
                        total, StringResolver.Get(-1292826764), 0, string.Empty, decimal.Zero, string.Empty,
                        0, code, StringResolver.Get(-1292826708), documentDate, StringResolver.Get(-1292814171), description,
                        Convert.ToString(nameEdit.EditValue), StringResolver.Get(-1292814154), decimal.One,
                        DefaultOptions.DefaultPosting, itemKind, ref batch);
                }
            } else if (itemKind.Equals(AccountTypes.accm)) {
                decimal total;
                total = calculator.GetDocumentTotal(code, StringResolver.Get(-1292814154), decimal.One, string.Empty, string.Empty, ref batch);
                if (total > decimal.Zero) {
                    string description;
                    description = nameEdit2.Text;
                    PostStockEntries(ref batch, description, StringResolver.Get(-1292813270), StringResolver.Get(-1292826844), documentDate);
                    editStateHelper.aeyl(string.Empty, decimal.Zero, string.Empty, ref sequenceNumber, string.Empty, decimal.Zero,
                        string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0, false, string.Empty,
                        string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0, string.Empty,
                        decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0,
                        string.Empty, decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero,
                        string.Empty, 0, Convert.ToString(accountLookUp.EditValue), total, StringResolver.Get(-1292826764), 0, string.Empty,
                        decimal.Zero, string.Empty, 0, code, StringResolver.Get(-1292826708), documentDate, StringResolver.Get(-1292814171), description,
                        Convert.ToString(nameEdit.EditValue), StringResolver.Get(-1292814154), decimal.One, DefaultOptions.DefaultPosting, itemKind, ref batch);
                }
            }
            // Execute runs every queued statement. Status 0 is success, and any other value means
            // failure, with the error text in errorText.
            status = batch.Execute(out errorText);
            batch = null;
            if (status == 0) {
                if (silentMode == false) {
                    if (itemKind.Equals(AccountTypes.accj)) {
                        // Audit entries are written only for accj, accl and accm and only outside
                        // silent mode. Each kind uses its own resolved text, and the entry carries
                        // runReference.
                        AuditLog.Write(AuditLog.AuditAction.Faturalar, itemKind, StringResolver.Get(-1291999998), string.Empty, code,
                            AuditLog.AuditSource.Yok, AccessChecker.AccessLevel2, AppSettings.UserCode, DataHelper.GetMachineName(),
                            AppSettings.DatabaseName, DateTime.Now, AppInfo.ProductName,
                            System.Windows.Forms.Application.ProductVersion, runReference);
                    } else if (itemKind.Equals(AccountTypes.accl)) {
                        AuditLog.Write(AuditLog.AuditAction.Faturalar, itemKind, StringResolver.Get(-1291999966), string.Empty, code,
                            AuditLog.AuditSource.Yok, AccessChecker.AccessLevel2, AppSettings.UserCode, DataHelper.GetMachineName(),
                            AppSettings.DatabaseName, DateTime.Now, AppInfo.ProductName,
                            System.Windows.Forms.Application.ProductVersion, runReference);
                    } else if (itemKind.Equals(AccountTypes.accm)) {
                        AuditLog.Write(AuditLog.AuditAction.Faturalar, itemKind, StringResolver.Get(-1292000563), string.Empty, code,
                            AuditLog.AuditSource.Yok, AccessChecker.AccessLevel2, AppSettings.UserCode, DataHelper.GetMachineName(),
                            AppSettings.DatabaseName, DateTime.Now, AppInfo.ProductName,
                            System.Windows.Forms.Application.ProductVersion, runReference);
                    }
                }
                // These fields become the baseline for the next Edit save. They are what the next
                // save compares and reverses against, so they must be set only after a successful
                // Execute. LoadRecord then reloads the saved document into the form.
                currentCode = code;
                typeCode = categoryEdit.Text;
                lastDate = dateEdit.DateTime;
                targetTypeCode = categoryComboBox.Text;
                LoadRecord(code);
                // message receives the success text before any period notice is appended, so
                // callers get the plain text while the dialog may show the longer one.
                text = string.Format(StringResolver.Get(-1292803327), code);
                message = text;
                if (showMessages) {
                    if (silentMode == false) {
                        string notice;
                        notice = auditLogger.GetPeriodNotice(documentDate);
                        if (notice != string.Empty) {
                            text = text + notice;
                        }
                    }
                    System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                }
                // After a successful insert the form switches to View mode and refreshes its
                // controls and list. Status, progress and the sequence reset follow.
                closeAction = DataHelper.EditMode.View;
                UpdateControlState();
                RefreshDocumentList();
                if (silentMode == false) {
                    DataHelper.ShowStatus(Messages.RecordSaved);
                }
                sequenceNumber = 0;
                result = 0;
            } else {
                // An Execute status of -2 switches the form to Edit mode, so the next save updates
                // instead of inserting again. Every failure returns 1 with the batch error text in
                // message.
                if (status == -2) {
                    closeAction = DataHelper.EditMode.Edit;
                }
                result = 1;
                text = string.Format(StringResolver.Get(-1292203743), code);
                if (showMessages) {
                    DialogLauncher.ShowMessageDialog(text, errorText);
                }
                message = errorText;
            }
        } else if (closeAction == DataHelper.EditMode.Edit) {
            // In Edit mode the string that triggers GenerateCode in Add mode is refused as a code.
            // Its text becomes message, and the warning dialog appears only outside silent mode.
            if (codeEdit.Text.Trim().ToUpper() == StringResolver.Get(-1292803582)) {
                text = string.Format(StringResolver.Get(-1292803850), code);
                message = text;
                if (silentMode == false) {
                    System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    codeEdit.Focus();
                }
                return -1;
            }
            // If the record stored under currentCode has vanished (Exists returns 0), the form
            // warns and switches to Add mode. It returns -1, so the next save inserts a fresh
            // document.
            status = dataAccess.Exists(originalCode, StringResolver.Get(-1292813033), currentCode);
            if (status == 0) {
                text = string.Format(StringResolver.Get(-1292803927), currentCode);
                System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                closeAction = DataHelper.EditMode.Add;
                UpdateControlState();
                return -1;
            }
            // A rename is checked like a new code: the new code must be free in both tables. A
            // renamed document must also have no linked rows. In that case the code box is put
            // back to currentCode and the save stops.
            if (code.Equals(currentCode) == false) {
                status = dataAccess.Exists(originalCode, StringResolver.Get(-1292813033), code);
                if (status == 1) {
                    text = string.Format(StringResolver.Get(-1292803575), code);
                    System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    codeEdit.Focus();
                    return -1;
                }
                status = dataAccess.Exists(linkedTableName, StringResolver.Get(-1292813033), code);
                if (status == 1) {
                    text = string.Format(StringResolver.Get(-1292803575), code);
                    System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    codeEdit.Focus();
                    return -1;
                }
                if (DataHelper.HasLinkedRows(detailTable)) {
                    text = string.Format(StringResolver.Get(-1292192043), code);
                    System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    codeEdit.Focus();
                    codeEdit.Text = currentCode;
                    return -1;
                }
            }
            // Unlike Add, Edit keeps the date and time exactly as the control holds them, with no
            // clock or server time mixed in.
            documentDate = new System.DateTime(dateEdit.DateTime.Year, dateEdit.DateTime.Month, dateEdit.DateTime.Day,
                dateEdit.DateTime.Hour, dateEdit.DateTime.Minute, dateEdit.DateTime.Second);
            // Documents with linked rows must pass both the closed-period and the locked-period
            // checks. The document lock check that follows runs for every document, with
            // currentCode and the new date.
            if (DataHelper.HasLinkedRows(detailTable)) {
                text = auditLogger.CheckClosedPeriod(priceTable, documentDate);
                if (text != string.Empty) {
                    message = text;
                    if (showMessages) {
                        System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    return -1;
                }
                text = auditLogger.CheckLockedPeriod(priceTable, documentDate);
                if (text != string.Empty) {
                    message = text;
                    if (showMessages) {
                        System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    return -1;
                }
            }
            text = auditLogger.CheckDocumentLock(currentCode, documentDate, itemKind);
            if (text != string.Empty) {
                message = text;
                if (showMessages) {
                    System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                }
                return -1;
            }
            // The period notice here is only a warning dialog and does not stop the save. In
            // silent mode it is not even fetched.
            if (silentMode == false) {
                string notice;
                notice = auditLogger.GetPeriodNotice(documentDate);
                if (notice != string.Empty) {
                    System.Windows.Forms.MessageBox.Show(notice, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            BatchWriter batch;
            batch = new BatchWriter();
            batch.Begin();
            // The header update is keyed on currentCode, the code the record is still stored
            // under, while the new code is written into the same column. This way a rename happens
            // in place.
            batch.SetTable(BatchWriter.BatchOperation.Update, originalCode);
            batch.Add(StringResolver.Get(-1292813033), code);
            batch.Add(StringResolver.Get(-1292807496), documentDate);
            batch.Add(StringResolver.Get(-1292819850), itemKind);
            batch.Add(StringResolver.Get(-1292199483), categoryEdit.EditValue);
            batch.Add(StringResolver.Get(-1292199449), categoryComboBox.EditValue);
            batch.Add(StringResolver.Get(-1292807592), nameEdit2.EditValue.ToString());
            batch.Add(StringResolver.Get(-1292203910), referenceCode);
            // Outside silent mode this column is filled from userEdit and the time stamp from the
            // clock. A silent save leaves both unchanged but still writes AppSettings.UserCode.
            if (silentMode == false) {
                batch.Add(StringResolver.Get(-1292804050), userEdit.EditValue);
                batch.Add(StringResolver.Get(-1292820357), DateTime.Now);
            }
            batch.Add(StringResolver.Get(-1292803173), AppSettings.UserCode);
            // Edit clears the sub category and the flag column to null for every kind except accm,
            // which keeps its combo value and false.
            if (itemKind.Equals(AccountTypes.accm)) {
                batch.Add(StringResolver.Get(-1291999911), subCategoryComboBox.EditValue);
                batch.Add(StringResolver.Get(-1291999884), false);
            } else {
                batch.Add(StringResolver.Get(-1291999911), null);
                batch.Add(StringResolver.Get(-1291999884), null);
            }
            if (itemKind.Equals(AccountTypes.accl)) {
                batch.Add(StringResolver.Get(-1292785645), accountLookUp.EditValue);
            } else if (itemKind.Equals(AccountTypes.accm)) {
                batch.Add(StringResolver.Get(-1292785645), accountLookUp.EditValue);
            } else if (itemKind.Equals(AccountTypes.accj) && AppSettings.UseGroups) {
                batch.Add(StringResolver.Get(-1292785645), targetGroup);
            }
            if (!string.IsNullOrEmpty(runReference)) {
                batch.Add(StringResolver.Get(-1292803254), runReference);
            }
            batch.Where(StringResolver.Get(-1292813033), StringResolver.Get(-1292828373), currentCode, string.Empty);
            batch.Queue();
            if (silentMode == false) {
                DataHelper.SetProgress(20);
            }
            string selectSql;
            selectSql = StringResolver.Get(-1292000524);
            System.Data.DataTable oldDetails;
            oldDetails = null;
            // Old lines are read by the old code, the one they are still stored under, through the
            // same batch. A Fill result above 0 aborts the save with the save's error and drops the
            // queued batch, so nothing is written.
            batch.SetOperation(BatchWriter.BatchOperation.Select);
            batch.SetSql(selectSql);
            batch.Add(StringResolver.Get(-1292813033), currentCode);
            if (batch.Fill(ref oldDetails) > 0) {
                text = string.Format(StringResolver.Get(-1292203743), code);
                message = text;
                if (showMessages) {
                    DialogLauncher.ShowMessageDialog(text, string.Empty);
                }
                return -1;
            }
            progressIndex = 0;
            if (oldDetails != null) {
                // Every stored line whose line code no longer appears in the grid is reversed and
                // then deleted. The reversal uses typeCode and targetTypeCode, the categories of
                // the last save, rather than the current controls, because those are the
                // categories the line was posted to.
                foreach (System.Data.DataRow oldRow in oldDetails.Rows) {
                    string oldLineCode;
                    oldLineCode = DataHelper.ToText(oldRow[StringResolver.Get(-1292813052)]);
                    if (DataHelper.IndexOf(detailTable, StringResolver.Get(-1292813052), oldLineCode) == -1) {
                        string itemCode;
                        string unitCode;
                        decimal quantity;
                        string rowKind;
                        decimal price;
                        itemCode = DataHelper.ToText(oldRow[StringResolver.Get(-1292764032)]);
                        unitCode = DataHelper.ToText(oldRow[StringResolver.Get(-1292763996)]);
                        quantity = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292803198)]);
                        rowKind = DataHelper.ToText(oldRow[StringResolver.Get(-1292819850)]);
                        price = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292534219)]);
                        // For accj with Calculation Yok, MoveStock receives the stored quantity
                        // with the signs swapped compared with the insert: a line of 5 passes +5
                        // with typeCode and -5 with targetTypeCode. The line's cost and stock
                        // records are then removed. Var posts the negated quantity to average
                        // cost.
                        if (itemKind.Equals(AccountTypes.accj)) {
                            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                                calculator.MoveStock(itemCode, typeCode, unitCode, quantity, price, false, targetTypeCode, unitCode, decimal.MinusOne * quantity,
                                    price, rowKind, false, ref batch);
                                calculator.RemoveCost(oldLineCode, DataHelper.ToText(oldRow[StringResolver.Get(-1292813033)]), itemCode, ref batch);
                                calculator.RemoveStock(oldLineCode, DataHelper.ToText(oldRow[StringResolver.Get(-1292813033)]), itemKind,
                                    PriceCalculator.PostingFlag.Tum, ref batch);
                            } else if (AppSettings.Calculation == AppSettings.CalculationMode.Var) {
                                calculator.PostAverageCost(oldLineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(), itemCode,
                                    quantity * decimal.MinusOne, unitCode, ref batch);
                            }
                        } else if (itemKind.Equals(AccountTypes.acck)) {
                            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                                calculator.RemoveStock(oldLineCode, DataHelper.ToText(oldRow[StringResolver.Get(-1292813033)]), itemKind,
                                    PriceCalculator.PostingFlag.Tum, ref batch);
                                calculator.PostStock(itemCode, targetTypeCode, unitCode, decimal.MinusOne * quantity, price, rowKind, false, ref batch);
                            } else if (AppSettings.Calculation == AppSettings.CalculationMode.Var) {
                                calculator.PostAverageCost(oldLineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(), itemCode,
                                    quantity * decimal.MinusOne, unitCode, ref batch);
                            }
                        } else if (itemKind.Equals(AccountTypes.accl)) {
                            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                                calculator.RemoveCost(oldLineCode, DataHelper.ToText(oldRow[StringResolver.Get(-1292813033)]), itemCode, ref batch);
                                calculator.RemoveStock(oldLineCode, DataHelper.ToText(oldRow[StringResolver.Get(-1292813033)]), itemKind,
                                    PriceCalculator.PostingFlag.Tum, ref batch);
                                calculator.PostStock(itemCode, typeCode, unitCode, quantity, price, rowKind, false, ref batch);
                            } else if (AppSettings.Calculation == AppSettings.CalculationMode.Var) {
                                calculator.PostAverageCost(oldLineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(), itemCode,
                                    quantity * decimal.MinusOne, unitCode, ref batch);
                            }
                        } else if (itemKind.Equals(AccountTypes.accm)) {
                            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                                calculator.RemoveStockEntry(oldLineCode, DataHelper.ToText(oldRow[StringResolver.Get(-1292813033)]), itemCode, ref batch);
                                calculator.PostStock(itemCode, typeCode, unitCode, decimal.MinusOne * quantity, price, rowKind, false, ref batch);
                            } else if (AppSettings.Calculation == AppSettings.CalculationMode.Var) {
                                calculator.PostAverageCost(oldLineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(), itemCode,
                                    quantity * decimal.MinusOne, unitCode, ref batch);
                            }
                        }
                        // The delete is queued after that line's reversals and is keyed by the
                        // stored line code, so the postings are undone in the same batch before
                        // the row disappears.
                        batch.SetTable(BatchWriter.BatchOperation.Delete, detailTableName);
                        batch.Where(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), oldLineCode, string.Empty);
                        batch.Queue();
                        progressIndex++;
                        if (silentMode == false) {
                            DataHelper.StepProgress(detailTable.Rows.Count, progressIndex, 20, 20);
                        }
                    }
                }
            }
            // The second pass covers the lines still in the grid and runs only when the old lines
            // could be read. Its branch depends on the row's status column, checked in order
            // against the values resolved from -1292793913, -1292793909 and -1292127580. Any other
            // status falls through to a plain code and sequence update.
            if (oldDetails != null) {
                progressIndex = 0;
                foreach (System.Data.DataRow row in detailTable.Rows) {
                    string lineCode;
                    lineCode = DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
                    if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793913))) {
                        string oldItemCode;
                        string itemCode;
                        string oldUnitCode;
                        string unitCode;
                        decimal oldQuantity;
                        decimal quantity;
                        string rowKind;
                        string costFlag;
                        decimal oldPrice;
                        decimal price;
                        System.Data.DataRow oldRow;
                        // A changed row is paired with its stored version by line code. The old
                        // item, unit, quantity and price are read from that stored version, and
                        // the new values from the grid.
                        oldRow = DataHelper.FindRow(oldDetails, StringResolver.Get(-1292813052), lineCode);
                        oldItemCode = DataHelper.ToText(oldRow[StringResolver.Get(-1292764032)]);
                        itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
                        oldUnitCode = DataHelper.ToText(oldRow[StringResolver.Get(-1292763996)]);
                        unitCode = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
                        oldQuantity = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292803198)]);
                        quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
                        rowKind = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
                        costFlag = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
                        oldPrice = DataHelper.ToDecimal(oldRow[StringResolver.Get(-1292534219)]);
                        price = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
                        // The full update rewrites every copied column of the line and is keyed by
                        // the line code, so the document code column follows a rename.
                        batch.SetTable(BatchWriter.BatchOperation.Update, detailTableName);
                        batch.Add(StringResolver.Get(-1292813052), lineCode);
                        batch.Add(StringResolver.Get(-1292813033), code);
                        batch.Add(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
                        batch.Add(StringResolver.Get(-1292764032), DataHelper.ToText(row[StringResolver.Get(-1292764032)]));
                        batch.Add(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
                        batch.Add(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
                        batch.Add(StringResolver.Get(-1292820357), System.DateTime.Now);
                        batch.Add(StringResolver.Get(-1292534219), price);
                        batch.Add(StringResolver.Get(-1292219442), DataHelper.ToText(row[StringResolver.Get(-1292219442)]));
                        batch.Add(StringResolver.Get(-1292744732), DataHelper.ToDbValue(row[StringResolver.Get(-1292744732)]));
                        batch.Add(StringResolver.Get(-1292660283), DataHelper.ToText(row[StringResolver.Get(-1292660283)]));
                        batch.Where(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineCode, string.Empty);
                        batch.Queue();
                        // With Calculation Yok, the first MoveStock call passes the old quantity
                        // as a positive value with typeCode and the new quantity as a negative
                        // value with the current source category. The second call mirrors this
                        // with targetTypeCode and the target. For an old 5 and a new 7, the calls
                        // receive +5/-7 and then -5/+7.
                        if (itemKind.Equals(AccountTypes.accj)) {
                            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                                calculator.MoveStock(itemCode, typeCode, oldUnitCode, oldQuantity, oldPrice, false, categoryEdit.Text, unitCode, decimal.MinusOne * quantity, price,
                                    rowKind, true, ref batch);
                                calculator.MoveStock(itemCode, targetTypeCode, oldUnitCode, decimal.MinusOne * oldQuantity, oldPrice, false, categoryComboBox.Text, unitCode, quantity, price,
                                    rowKind, false, ref batch);
                                if (costFlag.Equals(StringResolver.Get(-1292826732))) {
                                    calculator.PostCost(DataHelper.ToText(row[StringResolver.Get(-1292813052)]), code, documentDate, itemKind, rowKind,
                                        categoryEdit.EditValue.ToString(), DataHelper.ToText(row[StringResolver.Get(-1292764032)]), quantity,
                                        DataHelper.ToText(row[StringResolver.Get(-1292763996)]), price, ref batch);
                                }
                            } else if (AppSettings.Calculation == AppSettings.CalculationMode.Var) {
                                // With Var, the old item and unit get the negated old quantity and
                                // the new item and unit get the new quantity. An item or unit
                                // change is therefore handled as a removal plus an addition.
                                calculator.PostAverageCost(lineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(), oldItemCode,
                                    oldQuantity * decimal.MinusOne, oldUnitCode, ref batch);
                                calculator.PostAverageCost(lineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(), itemCode, quantity,
                                    unitCode, ref batch);
                            }
                        } else if (itemKind.Equals(AccountTypes.accl)) {
                            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                                calculator.MoveStock(itemCode, typeCode, oldUnitCode, oldQuantity, oldPrice, false, categoryEdit.Text, unitCode, decimal.MinusOne * quantity, price,
                                    rowKind, true, ref batch);
                                calculator.MoveStock(itemCode, targetTypeCode, oldUnitCode, decimal.MinusOne * oldQuantity, oldPrice, false, categoryComboBox.Text, unitCode, quantity, price,
                                    rowKind, false, ref batch);
                                if (costFlag.Equals(StringResolver.Get(-1292826732))) {
                                    calculator.PostCost(DataHelper.ToText(row[StringResolver.Get(-1292813052)]), code, documentDate, itemKind, rowKind,
                                        categoryEdit.EditValue.ToString(), itemCode, quantity, DataHelper.ToText(row[StringResolver.Get(-1292763996)]), price,
                                        ref batch);
                                }
                            } else if (AppSettings.Calculation == AppSettings.CalculationMode.Var) {
                                calculator.PostAverageCost(lineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(), oldItemCode,
                                    oldQuantity * decimal.MinusOne, oldUnitCode, ref batch);
                                calculator.PostAverageCost(lineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(), itemCode, quantity,
                                    unitCode, ref batch);
                            }
                        } else if (itemKind.Equals(AccountTypes.accm)) {
                            // accm follows the same two MoveStock calls but posts cost through
                            // PostReturnCost instead of PostCost. acck rows in this branch only
                            // get the detail update.
                            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                                calculator.MoveStock(itemCode, typeCode, oldUnitCode, oldQuantity, oldPrice, false, categoryEdit.Text, unitCode, decimal.MinusOne * quantity, price,
                                    rowKind, true, ref batch);
                                calculator.MoveStock(itemCode, targetTypeCode, oldUnitCode, decimal.MinusOne * oldQuantity, oldPrice, false, categoryComboBox.Text, unitCode, quantity, price,
                                    rowKind, false, ref batch);
                                if (costFlag.Equals(StringResolver.Get(-1292826732))) {
                                    calculator.PostReturnCost(DataHelper.ToText(row[StringResolver.Get(-1292813052)]), code, documentDate, itemKind, rowKind,
                                        categoryEdit.EditValue.ToString(), itemCode, quantity, DataHelper.ToText(row[StringResolver.Get(-1292763996)]), price,
                                        ref batch);
                                }
                            } else if (AppSettings.Calculation == AppSettings.CalculationMode.Var) {
                                calculator.PostAverageCost(lineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(), oldItemCode,
                                    oldQuantity * decimal.MinusOne, oldUnitCode, ref batch);
                                calculator.PostAverageCost(lineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(), itemCode, quantity,
                                    unitCode, ref batch);
                            }
                        }
                    } else if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292793909))) {
                        string itemCode;
                        string unitCode;
                        decimal quantity;
                        string rowKind;
                        string costFlag;
                        decimal price;
                        string newLineCode;
                        itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
                        unitCode = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
                        quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
                        rowKind = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
                        costFlag = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
                        price = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
                        // A row added in the grid gets its stored line code the same way Add
                        // builds it, the document code followed by the grid value. It is inserted
                        // with the same columns as in Add mode.
                        newLineCode = code + DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
                        batch.SetTable(BatchWriter.BatchOperation.Insert, detailTableName);
                        batch.Add(StringResolver.Get(-1292813052), newLineCode);
                        batch.Add(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
                        batch.Add(StringResolver.Get(-1292813033), code);
                        batch.Add(StringResolver.Get(-1292764032), DataHelper.ToText(row[StringResolver.Get(-1292764032)]));
                        batch.Add(StringResolver.Get(-1292803198), DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]));
                        batch.Add(StringResolver.Get(-1292763996), DataHelper.ToText(row[StringResolver.Get(-1292763996)]));
                        batch.Add(StringResolver.Get(-1292820357), System.DateTime.Now);
                        batch.Add(StringResolver.Get(-1292534219), price);
                        batch.Add(StringResolver.Get(-1292219442), DataHelper.ToText(row[StringResolver.Get(-1292219442)]));
                        batch.Add(StringResolver.Get(-1292744732), DataHelper.ToDbValue(row[StringResolver.Get(-1292744732)]));
                        batch.Add(StringResolver.Get(-1292660283), DataHelper.ToText(row[StringResolver.Get(-1292660283)]));
                        batch.Queue();
                        // These postings mirror the Add path line for line: the negative quantity
                        // goes with the source category, the positive quantity with the target,
                        // and cost is posted when the flag matches. accm uses PostReturnCost here
                        // as well.
                        if (itemKind.Equals(AccountTypes.accj)) {
                            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                                calculator.MoveStock(itemCode, categoryEdit.Text, unitCode, decimal.MinusOne * quantity, price, true, categoryComboBox.Text, unitCode, quantity,
                                    price, rowKind, false, ref batch);
                                if (costFlag.Equals(StringResolver.Get(-1292826732))) {
                                    calculator.PostCost(newLineCode, code, documentDate, itemKind, rowKind, categoryEdit.EditValue.ToString(),
                                        DataHelper.ToText(row[StringResolver.Get(-1292764032)]), quantity,
                                        DataHelper.ToText(row[StringResolver.Get(-1292763996)]), price, ref batch);
                                }
                            } else if (AppSettings.Calculation == AppSettings.CalculationMode.Var) {
                                calculator.PostAverageCost(lineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(), itemCode,
                                    quantity, unitCode, ref batch);
                            }
                        } else if (itemKind.Equals(AccountTypes.accl)) {
                            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                                calculator.MoveStock(itemCode, categoryEdit.Text, unitCode, decimal.MinusOne * quantity, price, true, categoryComboBox.Text, unitCode, quantity,
                                    price, rowKind, false, ref batch);
                                if (costFlag.Equals(StringResolver.Get(-1292826732))) {
                                    calculator.PostCost(newLineCode, code, documentDate, itemKind, rowKind, categoryEdit.EditValue.ToString(), itemCode, quantity,
                                        unitCode, price, ref batch);
                                }
                            } else if (AppSettings.Calculation == AppSettings.CalculationMode.Var) {
                                calculator.PostAverageCost(lineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(), itemCode,
                                    quantity, unitCode, ref batch);
                            }
                        } else if (itemKind.Equals(AccountTypes.accm)) {
                            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                                calculator.MoveStock(itemCode, categoryEdit.Text, unitCode, decimal.MinusOne * quantity, price, true, categoryComboBox.Text, unitCode, quantity,
                                    price, rowKind, false, ref batch);
                                if (costFlag.Equals(StringResolver.Get(-1292826732))) {
                                    calculator.PostReturnCost(newLineCode, code, documentDate, itemKind, rowKind, categoryEdit.EditValue.ToString(), itemCode, quantity,
                                        unitCode, price, ref batch);
                                }
                            } else if (AppSettings.Calculation == AppSettings.CalculationMode.Var) {
                                calculator.PostAverageCost(lineCode, code, categoryEdit.EditValue.ToString(), categoryComboBox.EditValue.ToString(), itemCode,
                                    quantity, unitCode, ref batch);
                            }
                        }
                    } else if (DataHelper.ToText(row[StringResolver.Get(-1292789343)]).Equals(StringResolver.Get(-1292127580))) {
                        // Rows with this status write no detail statement at all. Only their cost
                        // is posted again, using the price read from the column resolved from
                        // -1292202894 instead of the line price. This happens only when
                        // Calculation is Yok and the cost flag matches, and acck is included here.
                        string itemCode;
                        string unitCode;
                        decimal quantity;
                        string rowKind;
                        string costFlag;
                        decimal costPrice;
                        string rowLineCode;
                        itemCode = DataHelper.ToText(row[StringResolver.Get(-1292764032)]);
                        unitCode = DataHelper.ToText(row[StringResolver.Get(-1292763996)]);
                        quantity = DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]);
                        rowKind = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
                        costFlag = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
                        costPrice = DataHelper.ToDecimal(row[StringResolver.Get(-1292202894)]);
                        rowLineCode = DataHelper.ToText(row[StringResolver.Get(-1292813052)]);
                        if (itemKind.Equals(AccountTypes.accj)) {
                            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok && costFlag.Equals(StringResolver.Get(-1292826732))) {
                                calculator.PostCost(rowLineCode, code, documentDate, itemKind, rowKind, categoryEdit.EditValue.ToString(),
                                    DataHelper.ToText(row[StringResolver.Get(-1292764032)]), quantity,
                                    DataHelper.ToText(row[StringResolver.Get(-1292763996)]), costPrice, ref batch);
                            }
                        } else if (itemKind.Equals(AccountTypes.accl) || itemKind.Equals(AccountTypes.acck)) {
                            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok && costFlag.Equals(StringResolver.Get(-1292826732))) {
                                calculator.PostCost(rowLineCode, code, documentDate, itemKind, rowKind, categoryEdit.EditValue.ToString(), itemCode, quantity,
                                    unitCode, costPrice, ref batch);
                            }
                        } else if (itemKind.Equals(AccountTypes.accm) && AppSettings.Calculation == AppSettings.CalculationMode.Yok &&
                            costFlag.Equals(StringResolver.Get(-1292826732))) {
                            calculator.PostReturnCost(rowLineCode, code, documentDate, itemKind, rowKind, categoryEdit.EditValue.ToString(), itemCode, quantity,
                                unitCode, costPrice, ref batch);
                        }
                    } else {
                        string rowKind;
                        string costFlag;
                        decimal price;
                        rowKind = DataHelper.ToText(row[StringResolver.Get(-1292819850)]);
                        costFlag = DataHelper.ToText(row[StringResolver.Get(-1292658103)]);
                        price = DataHelper.ToDecimal(row[StringResolver.Get(-1292534219)]);
                        // Other rows only update their code and sequence columns.
                        batch.SetTable(BatchWriter.BatchOperation.Update, detailTableName);
                        batch.Add(StringResolver.Get(-1292813052), lineCode);
                        batch.Add(StringResolver.Get(-1292813033), code);
                        batch.Add(StringResolver.Get(-1292803230), DataHelper.ToInt(row[StringResolver.Get(-1292803230)]));
                        batch.Where(StringResolver.Get(-1292813052), StringResolver.Get(-1292828373), lineCode, string.Empty);
                        batch.Queue();
                        // Unchanged rows repost their cost only when the date or the code differs
                        // from the last save. The comparison uses lastDate and the untrimmed code
                        // box text, and the cost is posted only outside silent mode, with
                        // Calculation Yok and a matching cost flag.
                        if (lastDate.Equals(dateEdit.DateTime) == false || currentCode.Equals(codeEdit.Text) == false) {
                            if (costFlag.Equals(StringResolver.Get(-1292826732)) && AppSettings.Calculation == AppSettings.CalculationMode.Yok &&
                                silentMode == false) {
                                calculator.PostCost(DataHelper.ToText(row[StringResolver.Get(-1292813052)]), code, documentDate, itemKind, rowKind,
                                    categoryEdit.EditValue.ToString(), DataHelper.ToText(row[StringResolver.Get(-1292764032)]),
                                    DataHelper.ToDecimal(row[StringResolver.Get(-1292803198)]),
                                    DataHelper.ToText(row[StringResolver.Get(-1292763996)]), price, ref batch);
                            }
                        }
                    }
                    progressIndex++;
                    if (silentMode == false) {
                        DataHelper.StepProgress(detailTable.Rows.Count, progressIndex, 20, 80);
                    }
                }
            }
            // The stored lines are no longer needed once both passes have queued their statements.
            // The progress bar is set to full here, before the rename, price, count and journal
            // statements are queued.
            oldDetails = null;
            if (silentMode == false) {
                DataHelper.SetProgress(100);
            }
            // As in Add, RenameDocument is queued only when the code changed. PostCountRows
            // receives the old code as its second argument, so it can find the rows stored under
            // it.
            if (currentCode.Equals(code) == false) {
                voucherService.RenameDocument(currentCode, code, ref batch);
            }
            SavePriceRows(ref batch);
            if (AppSettings.Calculation == AppSettings.CalculationMode.Yok) {
                PostCountRows(code, currentCode, string.Empty, ref batch);
            }
            // In Edit mode the journal of currentCode is deleted before the new entries are
            // queued, so each save replaces the postings rather than adding to them. For accj
            // without groups the journal is deleted and nothing is posted again.
            if (itemKind.Equals(AccountTypes.accj)) {
                editStateHelper.DeleteJournal(currentCode, ref batch);
                if (AppSettings.UseGroups) {
                    decimal total;
                    total = calculator.GetDocumentTotal(code, StringResolver.Get(-1292814154), decimal.One, string.Empty, string.Empty, ref batch);
                    if (total > decimal.Zero) {
                        string description;
                        string account;
                        description = nameEdit2.Text;
                        account = targetGroup;
                        PostStockEntries(ref batch, description, StringResolver.Get(-1292813270), StringResolver.Get(-1292826844), documentDate);
                        editStateHelper.aeyl(string.Empty, decimal.Zero, string.Empty, ref sequenceNumber, string.Empty, decimal.Zero,
                            string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0, false, string.Empty,
                            string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0, string.Empty,
                            decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0,
                            string.Empty, decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero,
                            string.Empty, 0, account, total, StringResolver.Get(-1292826764), 0, string.Empty, decimal.Zero,
                            string.Empty, 0, code, StringResolver.Get(-1292826708), documentDate, StringResolver.Get(-1292814171), description,
                            Convert.ToString(nameEdit.EditValue), StringResolver.Get(-1292814154), decimal.One,
                            DefaultOptions.DefaultPosting, itemKind, ref batch);
                    }
                }
            } else if (itemKind.Equals(AccountTypes.accl)) {
                editStateHelper.DeleteJournal(currentCode, ref batch);
                decimal total;
                total = calculator.GetDocumentTotal(code, StringResolver.Get(-1292814154), decimal.One, string.Empty, string.Empty, ref batch);
                if (total > decimal.Zero) {
                    string description;
                    description = nameEdit2.Text;
                    PostStockEntries(ref batch, description, StringResolver.Get(-1292813270), StringResolver.Get(-1292826844), documentDate);
                    editStateHelper.aeyl(string.Empty, decimal.Zero, string.Empty, ref sequenceNumber, string.Empty,
                        decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero, string.Empty,
                        0, false, string.Empty, string.Empty, 0, string.Empty, decimal.Zero,
                        string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0, string.Empty,
                        decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0,
                        string.Empty, decimal.Zero, string.Empty, 0, Convert.ToString(accountLookUp.EditValue),
                        total, StringResolver.Get(-1292826764), 0, string.Empty, decimal.Zero, string.Empty,
                        0, code, StringResolver.Get(-1292826708), documentDate, StringResolver.Get(-1292814171), description,
                        Convert.ToString(nameEdit.EditValue), StringResolver.Get(-1292814154), decimal.One,
                        DefaultOptions.DefaultPosting, itemKind, ref batch);
                }
            } else if (itemKind.Equals(AccountTypes.accm)) {
                editStateHelper.DeleteJournal(currentCode, ref batch);
                decimal total;
                total = calculator.GetDocumentTotal(code, StringResolver.Get(-1292814154), decimal.One, string.Empty, string.Empty, ref batch);
                if (total > decimal.Zero) {
                    string description;
                    description = nameEdit2.Text;
                    PostStockEntries(ref batch, description, StringResolver.Get(-1292813270), StringResolver.Get(-1292826844), documentDate);
                    editStateHelper.aeyl(string.Empty, decimal.Zero, string.Empty, ref sequenceNumber, string.Empty, decimal.Zero,
                        string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0, false, string.Empty,
                        string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0, string.Empty,
                        decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0,
                        string.Empty, decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero,
                        string.Empty, 0, Convert.ToString(accountLookUp.EditValue), total, StringResolver.Get(-1292826764), 0, string.Empty,
                        decimal.Zero, string.Empty, 0, code, StringResolver.Get(-1292826708), documentDate, StringResolver.Get(-1292814171), description,
                        Convert.ToString(nameEdit.EditValue), StringResolver.Get(-1292814154), decimal.One, DefaultOptions.DefaultPosting, itemKind, ref batch);
                }
            }
            // As in Add, everything above runs in this single Execute, and the batch reference is
            // dropped right after.
            status = batch.Execute(out errorText);
            batch = null;
            if (status == 0) {
                if (silentMode == false) {
                    if (itemKind.Equals(AccountTypes.accj)) {
                        AuditLog.Write(AuditLog.AuditAction.Faturalar, itemKind, StringResolver.Get(-1292000306), string.Empty, code,
                            AuditLog.AuditSource.Yok, AccessChecker.AccessLevel2, AppSettings.UserCode, DataHelper.GetMachineName(),
                            AppSettings.DatabaseName, DateTime.Now, AppInfo.ProductName,
                            System.Windows.Forms.Application.ProductVersion, runReference);
                    } else if (itemKind.Equals(AccountTypes.accl)) {
                        AuditLog.Write(AuditLog.AuditAction.Faturalar, itemKind, StringResolver.Get(-1292000288), string.Empty, code,
                            AuditLog.AuditSource.Yok, AccessChecker.AccessLevel2, AppSettings.UserCode, DataHelper.GetMachineName(),
                            AppSettings.DatabaseName, DateTime.Now, AppInfo.ProductName,
                            System.Windows.Forms.Application.ProductVersion, runReference);
                    } else if (itemKind.Equals(AccountTypes.accm)) {
                        AuditLog.Write(AuditLog.AuditAction.Faturalar, itemKind, StringResolver.Get(-1292000371), string.Empty, code,
                            AuditLog.AuditSource.Yok, AccessChecker.AccessLevel2, AppSettings.UserCode, DataHelper.GetMachineName(),
                            AppSettings.DatabaseName, DateTime.Now, AppInfo.ProductName,
                            System.Windows.Forms.Application.ProductVersion, runReference);
                    }
                }
                // The new baseline is stored just as after an insert. In silent mode the record is
                // not reloaded and the list is not refreshed, so the form keeps the values it
                // already shows.
                currentCode = code;
                typeCode = categoryEdit.Text;
                targetTypeCode = categoryComboBox.Text;
                lastDate = dateEdit.DateTime;
                if (silentMode == false) {
                    LoadRecord(code);
                }
                text = string.Format(StringResolver.Get(-1292803327), code);
                message = text;
                if (showMessages) {
                    if (silentMode == false) {
                        string notice;
                        notice = auditLogger.GetPeriodNotice(documentDate);
                        if (notice != string.Empty) {
                            text = text + notice;
                        }
                    }
                    System.Windows.Forms.MessageBox.Show(text, AppInfo.Title, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                }
                closeAction = DataHelper.EditMode.View;
                UpdateControlState();
                if (silentMode == false) {
                    RefreshDocumentList();
                }
                if (silentMode == false) {
                    DataHelper.ShowStatus(Messages.RecordSaved);
                }
                if (silentMode == false) {
                    DataHelper.SetProgress(100);
                }
                // The success path ends with closeAction back in View mode, and the progress call
                // repeats the earlier full setting outside silent mode.
                result = 0;
            } else {
                // Unlike Add, an Edit failure never changes closeAction, so the form stays in Edit
                // mode and the user can retry the same update.
                result = 1;
                text = string.Format(StringResolver.Get(-1292203743), code);
                message = errorText;
                if (showMessages) {
                    DialogLauncher.ShowMessageDialog(text, errorText);
                }
            }
        }
        // result stays -1 only if closeAction is neither Add nor Edit. In that case every
        // validation ran but nothing was written.
        return result;
    }
}
