/*
 * Validates the sale entry form and saves it as one queued batch: the header row, the line rows,
 * stock and cost postings, the deposit, distributions and ledger lines, all committed together at
 * the end. TrySave first runs permission, period, required-field, active-account and payment
 * checks, and each failure returns -1 before any batch is begun. In Add mode it inserts a new
 * header and every grid line. In Edit mode it updates the header under the stored code, reads the
 * stored lines, reverses those no longer on the grid, and writes or re-posts the rest by each
 * line's state column. After a successful Commit it moves the form's baselines (currentNumber,
 * warehouseCode, savedDate) to the saved values and switches to View; later edits compare against
 * these baselines.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class EntryEditForm5 : XtraForm
{
    /// <summary>
    /// Returns -1 when a check fails, the approval is rejected or the stored lines cannot be read.
    /// Returns 0 after a successful Commit and 1 when Commit reports failure. showMessages gates
    /// only some dialogs; most validation failures show a message box whatever its value.
    /// resultMessage is filled on some paths only and otherwise stays empty. suppressAudit skips
    /// the active-status checks, the inactive-item check, progress updates, SaveAmounts, the audit
    /// log and the reload after saving.
    /// </summary>
    private int TrySave( bool showMessages, out string resultMessage )
    {
        // The out parameter must be assigned on every path. Starting it empty means that early
        // returns which set no message report an empty string.
        resultMessage = string.Empty;
        BatchWriter updateBatch;

        string msg;
        string code;
        BatchWriter insertBatch;
        // Stays -1 on every early return. Only the two Commit outcomes change it: to 0 on success
        // or to 1 on failure.
        int result = -1;

        // changeAmount is reset on every call, including calls that go on to fail validation.
        changeAmount = "0";

        // Only edits are authorized here, and only when neither suppressAudit nor skipOutstanding
        // is set. Authorize fills authorizedBy, which is later written to the header and passed to
        // the audit log. Add mode never reaches this check, so authorizedBy keeps whatever value
        // the field already held.
        if ( editMode == DataHelper.EditMode.Edit && ! suppressAudit && ! skipOutstanding && ! permissions.Authorize( StringResolver.Get( -1292017893 ), AccessChecker.AccessLevel.Edit, true, out authorizedBy ) ) {
            return result;
        }

        // The access check is built fresh from the current user and moduleId and asks about
        // debitAccount, the same value later used as the header target for Exists, Prepare and
        // Where. A refusal returns -1 with no message from this method.
        AccessChecker2 accessChecker = new AccessChecker2( AppContext.CurrentUser, moduleId );
        if ( ! accessChecker.CanSave( debitAccount, StringResolver.Get( -1292817311 ), StringResolver.Get( -1292806155 ), companyId ) ) {
            return result;
        }

        msg = string.Empty;

        DateTime docDate;
        int status = -1;
        DataTable lines;
        DateTime stamp;
        string lineId;
        decimal cardAmount;
        int processed;
        DataRow oldRow;
        decimal totalAmount;
        DataTable savedLines;
        string insertNote, updateNote, removedLineId;
        decimal salesAmount, lineCost;
        DataRow removedRow;
        decimal changedCost, addedCost;
        // code is the trimmed key under which the header and all lines are written. In Add mode it
        // may be replaced after GenerateCode. In Edit mode it may differ from currentNumber, and
        // that difference is what the rename logic tests for.
        code = codeEdit.Text.Trim();

        string error = string.Empty;
        // The period check runs before the field checks and its error text is discarded on
        // failure. The same error variable later receives the text from Commit.
        if ( ! Messages.ValidatePeriod( dateEdit.DateTime, showMessages, out error ) ) {
            return result;
        }

        // The required-field checks run in this order and stop at the first failure, each focusing
        // its control. They show their box even when showMessages is false.
        if ( codeEdit.Text.Trim().Equals( string.Empty ) ) {
            msg = StringResolver.Get( -1292802673 );
            MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            codeEdit.Focus();

            codeEdit.EditValue = code;
            return result;
        }
        if ( dateEdit.EditValue == null ) {
            msg = StringResolver.Get( -1292802648 );
            MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            dateEdit.Focus();
            return result;
        }
        // Convert.ToString turns a null EditValue into an empty string, so an unset customer and a
        // blank one fail the same way.
        if ( Convert.ToString( customerLookUp.EditValue ).Trim().Equals( string.Empty ) ) {
            msg = StringResolver.Get( -1292026745 );
            MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            customerLookUp.Focus();
            return result;
        }
        if ( typeCombo.EditValue == null ) {
            msg = StringResolver.Get( -1292803440 );
            MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            typeCombo.Focus();
            return result;
        }

        // The grid must be bound to a DataTable. A null source and an empty table give the same
        // message, while a source of any other type makes this cast throw.
        lines = (DataTable) gridControl.DataSource;
        if ( lines == null ) {
            msg = StringResolver.Get( -1292782358 );
            MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            return result;
        }

        if ( lines.Rows.Count == 0 ) {
            msg = StringResolver.Get( -1292782358 );
            MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            return result;
        }

        // Active-status checks for the warehouse and the four extra accounts run only when
        // suppressAudit is false. Each failure returns -1 before anything is queued.
        if ( ! suppressAudit ) {
            if ( editMode == DataHelper.EditMode.Edit ) {
                // In Edit mode the warehouse is rechecked only when warehouseCode is set and the
                // combo differs from it. warehouseCode is the warehouse of the last load or save.
                // A rejected choice is reverted to that value, so the form stays on the warehouse
                // it had.
                if ( warehouseCode != string.Empty && typeComboBox.EditValue.ToString() != warehouseCode ) {
                    bool isValid = categoryLookup.IsWarehouseActive( typeComboBox.EditValue.ToString() );
                    msg = string.Empty;
                    if ( ! isValid ) {
                        msg = StringResolver.Get( -1292018830 );
                        MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        typeComboBox.Focus();
                        typeComboBox.EditValue = warehouseCode;
                        return result;
                    }
                }

                // Each extra account is checked only when it is set and differs from its saved
                // counterpart. An account that has since become inactive can therefore still be
                // saved unchanged. The message wraps the account name between two resolved
                // strings.
                if ( extraAccount1 != string.Empty && savedExtraAccount1 != extraAccount1 ) {
                    bool isValid = categoryLookup.IsAccountActive( extraAccount1 );
                    msg = string.Empty;
                    if ( ! isValid ) {
                        msg = StringResolver.Get( -1292174707 ) + extraAccount1 + StringResolver.Get( -1292203314 );
                        MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        return result;
                    }
                }

                if ( extraAccount2 != string.Empty && savedExtraAccount2 != extraAccount2 ) {
                    bool isValid = categoryLookup.IsAccountActive( extraAccount2 );
                    msg = string.Empty;
                    if ( ! isValid ) {
                        msg = StringResolver.Get( -1292174707 ) + extraAccount2 + StringResolver.Get( -1292203314 );
                        MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        return result;
                    }
                }

                if ( extraAccount3 != string.Empty && savedExtraAccount3 != extraAccount3 ) {
                    bool isValid = categoryLookup.IsAccountActive( extraAccount3 );
                    msg = string.Empty;
                    if ( ! isValid ) {
                        msg = StringResolver.Get( -1292174707 ) + extraAccount3 + StringResolver.Get( -1292203314 );
                        MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        return result;
                    }
                }

                if ( extraAccount4 != string.Empty && savedExtraAccount4 != extraAccount4 ) {
                    bool isValid = categoryLookup.IsAccountActive( extraAccount4 );
                    msg = string.Empty;
                    if ( ! isValid ) {
                        msg = StringResolver.Get( -1292174707 ) + extraAccount4 + StringResolver.Get( -1292203314 );
                        MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        return result;
                    }
                }

            } else {

                // A new entry always has its warehouse checked, with no comparison to
                // warehouseCode. On failure the combo is reset to warehouseCode.
                bool isWarehouseValid = categoryLookup.IsWarehouseActive( typeComboBox.EditValue.ToString() );
                msg = string.Empty;
                if ( ! isWarehouseValid ) {
                    msg = StringResolver.Get( -1292018830 );
                    MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    typeComboBox.Focus();
                    typeComboBox.EditValue = warehouseCode;
                    return result;
                }

                if ( extraAccount1 != string.Empty && savedExtraAccount1 != extraAccount1 ) {
                    bool isValid = categoryLookup.IsAccountActive( extraAccount1 );
                    msg = string.Empty;
                    if ( ! isValid ) {
                        msg = StringResolver.Get( -1292174707 ) + extraAccount1 + StringResolver.Get( -1292203314 );
                        MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        return result;
                    }
                }
                if ( extraAccount2 != string.Empty && savedExtraAccount2 != extraAccount2 ) {
                    bool isValid = categoryLookup.IsAccountActive( extraAccount2 );
                    msg = string.Empty;
                    if ( ! isValid ) {
                        msg = StringResolver.Get( -1292174707 ) + extraAccount2 + StringResolver.Get( -1292203314 );
                        MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        return result;
                    }
                }
                // Unlike accounts 1 and 2 in this branch, accounts 3 and 4 are checked whenever
                // they are set, without comparing them to their saved values.
                if ( extraAccount3 != string.Empty ) {
                    bool isValid = categoryLookup.IsAccountActive( extraAccount3 );
                    msg = string.Empty;
                    if ( ! isValid ) {
                        msg = StringResolver.Get( -1292174707 ) + extraAccount3 + StringResolver.Get( -1292203314 );
                        MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        return result;
                    }
                }
                if ( extraAccount4 != string.Empty ) {
                    bool isValid = categoryLookup.IsAccountActive( extraAccount4 );
                    msg = string.Empty;
                    if ( ! isValid ) {
                        msg = StringResolver.Get( -1292174707 ) + extraAccount4 + StringResolver.Get( -1292203314 );
                        MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        return result;
                    }
                }

            }
        }

        // Rejects payments that exceed the total after both sides are rounded to
        // AppSettings.DecimalPlaces, with null editor values converting to 0. With two places, a
        // total of 100.00 against paid 60, card 30 and deposit 15 fails here, because 105.00 >
        // 100.00. The text always goes to resultMessage, while the dialog and focus are skipped
        // under suppressAudit.
        if ( Math.Round( Convert.ToDecimal( totalEdit.EditValue ), AppSettings.DecimalPlaces ) < Math.Round( Convert.ToDecimal( paidEdit.EditValue ) + Convert.ToDecimal( cardEdit.EditValue ) + Convert.ToDecimal( depositEdit.EditValue ), AppSettings.DecimalPlaces ) ) {
            msg = StringResolver.Get( -1292018912 );
            resultMessage = msg;

            if ( ! suppressAudit ) {
                MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                paymentEdit.Focus();
            }
            return result;
        }

        if ( ! suppressAudit ) {
            // Progress moves to 10 here, to 20 once the header is queued, from 20 to 80 across the
            // lines, and in Edit mode to 100 before the ledger step.
            DataHelper.SetProgress( 10 );
        }

        cardAmount = 0;
        decimal depositAmount = 0;
        decimal paidAmount = 0;
        totalAmount = 0;
        ArrayList itemRows;
        string newLineId, oldUnit, newUnit;
        decimal oldQty, newQty;
        string addedLineId;
        decimal discountAmount = 0;

        salesAmount = 0;
        decimal taxAmount = 0;
        // All amounts come from the editors, and Convert.ToDecimal turns a null EditValue into 0.
        // These locals feed the ledger posting; the header columns take the editor values
        // directly.
        cardAmount = Convert.ToDecimal( cardEdit.EditValue );
        depositAmount = Convert.ToDecimal( depositEdit.EditValue );
        paidAmount = Convert.ToDecimal( paidEdit.EditValue );
        totalAmount = Convert.ToDecimal( totalEdit.EditValue );
        discountAmount = Convert.ToDecimal( discountEdit.EditValue );
        taxAmount = Convert.ToDecimal( taxEdit.EditValue );
        salesAmount = Convert.ToDecimal( amountEdit.EditValue );

        totalAmount = Convert.ToDecimal( totalEdit.EditValue );

        // Together with the earlier rounded check, the payments must cover the total without
        // rounding yet may not exceed it after rounding. With two places and a total of 100,
        // payments of 99.99 fail here, 100.01 fail the earlier check, and 100.004 pass both.
        if ( totalAmount < 0 ) {
            msg = StringResolver.Get( -1292203289 );
            MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            return result;
        }

        if ( ( cardAmount + depositAmount + paidAmount ) < totalAmount ) {
            msg = StringResolver.Get( -1292203356 );
            MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            return result;
        }

        // Under average costing, a CheckMismatches result of 1 aborts. Its message goes to
        // resultMessage only when suppressAudit is set; otherwise this method shows nothing.
        if ( AppSettings.CostingMode == AppSettings.CalculationMode.Average ) {
            status = CheckMismatches( false );
            if ( status == 1 ) {
                if ( suppressAudit ) {
                    msg = StringResolver.Get( -1292203864 );
                    resultMessage = msg;
                }
                return result;
            }
        }

        if ( ! suppressAudit ) {
            // FindInactiveItems works on totalRows rather than on the grid table. Any returned
            // item names are wrapped into the message and stop the save.
            string missingItems = stockPoster.FindInactiveItems( totalRows, StringResolver.Get( -1292522082 ) );

            if ( ! string.IsNullOrEmpty( missingItems ) ) {
                msg = StringResolver.Get( -1292194501 ) + missingItems + StringResolver.Get( -1292019551 );
                MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                return result;
            }
        }

        // docDate starts at the local clock, but both branches overwrite it before it is used.
        docDate = DateTime.Now;
        processed = 0;
        itemRows = new ArrayList();
        string insertNotice, lineCompany, savedNotice;
        ConfirmDialog approval;

        string updateNotice, oldItem, newItem, changedCompany;
        decimal oldCost;
        string addedCompany;
        decimal keptCost;
        string otherCompany;
        decimal otherCost;
        string updatedNotice, itemCode, unitCode;
        decimal quantity;
        string lineType;
        decimal netPrice, lineRate, costValue;
        string postLineId, batchNo, query, removedCompany;
        decimal removedNet, removedRate;
        string removedUnit, removedItem;
        decimal removedQty;
        string removedSerial, changedType;
        decimal oldNet, oldRate, newNet, newRate;
        string changedSerial, addedItem, addedUnit;
        decimal addedQty;
        string addedType;
        decimal addedNet, addedRate, addedCostValue;
        string addedPostId, keptCompany, keptType;
        decimal keptNet, keptRate, keptCostValue;
        string keptSerial, otherType, otherOldItem, otherOldUnit, otherUnit;
        decimal otherOldQty, otherQty, otherOldCost;

        // itemRows collects item, unit and quantity from each grid line, read with the column keys
        // shown here. It is used only by GetOutstanding for the header's outstanding value.
        foreach ( DataRow row in lines.Rows ) {
            Records.ItemRow item = default( Records.ItemRow );
            item.ItemCode = DataHelper.ToText( row[StringResolver.Get( -1292764032 )] );
            item.UnitCode = DataHelper.ToText( row[StringResolver.Get( -1292764272 )] );
            item.Quantity = DataHelper.ToDecimal( row[StringResolver.Get( -1292813691 )] );


            itemRows.Add( item );
        }

        // Add branch: checks the code and date, then queues the header insert, every line with its
        // cost posts, the sequence, entries, deposit, distributions and ledger lines, and commits
        // once.
        if ( editMode == DataHelper.EditMode.Add ) {
            // When the code field holds the placeholder value compared here (case-insensitive
            // through ToUpper), GenerateCode writes a new code into codeEdit and code is re-read
            // from it. The duplicate checks that follow therefore test the generated code.
            if ( codeEdit.Text.Trim().ToUpper() == StringResolver.Get( -1292803582 ) ) {
                GenerateCode();
                code = codeEdit.Text.Trim();
            }

            // The code must be free both in the header table and in archiveTable; an Exists result
            // of 1 means it is taken. Both cases use the same formatted message.
            status = database.Exists( debitAccount, StringResolver.Get( -1292813033 ), code );
            if ( status == 1 ) {
                msg = string.Format( StringResolver.Get( -1292803575 ), code );
                MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                codeEdit.Focus();
                return result;
            }

            status = database.Exists( archiveTable, StringResolver.Get( -1292813033 ), code );
            if ( status == 1 ) {
                msg = string.Format( StringResolver.Get( -1292803575 ), code );
                MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                codeEdit.Focus();
                return result;
            }

            // With an editable date, the stored timestamp combines the editor's year, month and
            // day with the hour, minute and second of the local clock. A read-only date uses
            // calculator.GetServerTime instead. Edit mode, by contrast, keeps the editor's own
            // time of day.
            if ( ! dateEdit.Properties.ReadOnly ) {
                stamp = dateEdit.DateTime;
                int year = stamp.Year;
                stamp = dateEdit.DateTime;
                int month = stamp.Month;
                stamp = dateEdit.DateTime;
                int day = stamp.Day;
                stamp = DateTime.Now;
                int hour = stamp.Hour;
                stamp = DateTime.Now;
                int minute = stamp.Minute;
                stamp = DateTime.Now;
                docDate = new DateTime( year, month, day, hour, minute, stamp.Second );
            } else {
                docDate = calculator.GetServerTime();
            }

            // The date check against customersTable runs only when the lines have linked rows. Its
            // notice always goes to resultMessage and aborts the save, but it is shown only if
            // showMessages is true.
            if ( DataHelper.HasLinkedRows( lines ) ) {
                insertNotice = categoryLookup.CheckDate( customersTable, docDate );
                if ( insertNotice != string.Empty ) {
                    msg = insertNotice;
                    resultMessage = msg;
                    if ( showMessages ) {
                        MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    }
                    return result;
                }
            }

            // CheckPeriod returns an empty string when the lines may be posted at docDate; any
            // other text aborts with -1.
            msg = categoryLookup.CheckPeriod( lines, docDate, StringResolver.Get( -1292813401 ) );
            if ( msg != string.Empty ) {
                resultMessage = msg;
                if ( showMessages ) {
                    MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                }
                return result;
            }

            // Begin starts the batch that every later Prepare, Set and Add in this branch writes
            // into. Nothing reaches the database until the Commit at the end of the branch, and no
            // return sits between here and that Commit.
            insertBatch = new BatchWriter();
            insertBatch.Begin();

            // Header insert: Prepare opens a row for debitAccount, each Set names a column and its
            // value, and Add closes the row. Optional columns are left out when blank, while the
            // fixed-price column is set to null explicitly when fixedPrice is empty.
            insertBatch.Prepare( BatchWriter.BatchOperation.Insert, debitAccount );
            insertBatch.Set( StringResolver.Get( -1292813033 ), code );
            insertBatch.Set( StringResolver.Get( -1292803106 ), codeEdit2.EditValue );
            insertBatch.Set( StringResolver.Get( -1292199483 ), typeComboBox.EditValue );
            insertBatch.Set( StringResolver.Get( -1292807496 ), docDate );
            insertBatch.Set( StringResolver.Get( -1292819850 ), companyId );
            insertBatch.Set( StringResolver.Get( -1292803160 ), customerLookUp.EditValue );

            if ( ! Convert.ToString( supplierLookUp.EditValue ).Trim().Equals( string.Empty ) ) {
                insertBatch.Set( StringResolver.Get( -1292181257 ), supplierLookUp.EditValue );
            }

            if ( !extraAccount2.Trim().Equals( string.Empty ) ) {
                insertBatch.Set( StringResolver.Get( -1292026482 ), extraAccount2 );
            }

            if ( ! extraAccount3.Trim().Equals( string.Empty ) ) {
                insertBatch.Set( StringResolver.Get( -1292026465 ), extraAccount3 );
            }

            if ( ! extraAccount4.Trim().Equals( string.Empty ) ) {
                insertBatch.Set( StringResolver.Get( -1292026452 ), extraAccount4 );
            }

            insertBatch.Set( StringResolver.Get( -1292812728 ), typeCombo.EditValue );
            insertBatch.Set( StringResolver.Get( -1292803073 ), rateEdit.EditValue );
            insertBatch.Set( StringResolver.Get( -1292807592 ), noteEdit.EditValue.ToString() );
            insertBatch.Set( StringResolver.Get( -1292203910 ), discountType );
            insertBatch.Set( StringResolver.Get( -1292204022 ), taxType );
            insertBatch.Set( StringResolver.Get( -1292782082 ), subtotalEdit.EditValue );
            insertBatch.Set( StringResolver.Get( -1292209551 ), costEdit.EditValue );
            insertBatch.Set( StringResolver.Get( -1292426856 ), discountEdit.EditValue );
            insertBatch.Set( StringResolver.Get( -1292875567 ), taxEdit.EditValue );
            insertBatch.Set( StringResolver.Get( -1292203979 ), amountEdit.EditValue );
            insertBatch.Set( StringResolver.Get( -1292203579 ), totalEdit.EditValue );
            insertBatch.Set( StringResolver.Get( -1292803177 ), userEdit.EditValue );
            insertBatch.Set( StringResolver.Get( -1292820357 ), DateTime.Now );
            insertBatch.Set( StringResolver.Get( -1292203566 ), discountAccount );
            insertBatch.Set( StringResolver.Get( -1292203551 ), taxAccount );
            insertBatch.Set( StringResolver.Get( -1292203535 ), salesAccount );
            insertBatch.Set( StringResolver.Get( -1292203635 ), cardAccount );
            insertBatch.Set( StringResolver.Get( -1292203619 ), depositAccount );
            insertBatch.Set( StringResolver.Get( -1292512559 ), cashAccount );
            insertBatch.Set( StringResolver.Get( -1292026435 ), feeDebitAccount );
            insertBatch.Set( StringResolver.Get( -1292026547 ), feeCreditAccount );
            insertBatch.Set( StringResolver.Get( -1292203605 ), otherAmount );
            insertBatch.Set( StringResolver.Get( -1292209373 ), cardEdit.EditValue );
            insertBatch.Set( StringResolver.Get( -1292203705 ), depositEdit.EditValue );
            insertBatch.Set( StringResolver.Get( -1292511963 ), paidEdit.EditValue );
            insertBatch.Set( StringResolver.Get( -1292027328 ), fee1 );
            insertBatch.Set( StringResolver.Get( -1292027310 ), fee2 );
            insertBatch.Set( StringResolver.Get( -1292027292 ), fee3 );
            insertBatch.Set( StringResolver.Get( -1292027274 ), fee4 );
            insertBatch.Set( StringResolver.Get( -1292209400 ), otherAccount );
            insertBatch.Set( StringResolver.Get( -1292803173 ), AppSettings.UserName );
            insertBatch.Set( StringResolver.Get( -1292507589 ), DataHelper.GetComputerName() );
            // The outstanding column stores the result of GetOutstanding with its sign flipped, so
            // a returned 250 is saved as -250.
            insertBatch.Set( StringResolver.Get( -1292699722 ), BalanceCalculator3.GetOutstanding( docDate, customerLookUp.EditValue.ToString(), Convert.ToDecimal( totalEdit.EditValue ), itemRows )*-1 );
            insertBatch.Set( StringResolver.Get( -1292478179 ), termEdit.EditValue );
            insertBatch.Set( StringResolver.Get( -1292745119 ), actionCombo.EditValue );
            if ( ! projectEdit.Text.Trim().Equals( string.Empty ) ) {
                insertBatch.Set( StringResolver.Get( -1292195147 ), projectEdit.Text );
            }
            insertBatch.Set( StringResolver.Get( -1292127474 ), referenceId );
            if ( ! string.IsNullOrEmpty( fixedPrice ) ) {
                insertBatch.Set( StringResolver.Get( -1292657885 ), fixedPrice );
            } else {
                insertBatch.Set( StringResolver.Get( -1292657885 ), null );
            }

            if ( ! string.IsNullOrEmpty( authorizedBy ) ) {
                insertBatch.Set( StringResolver.Get( -1292803254 ), authorizedBy );
            }
            // Add must come after the last Set for the header. The line inserts that follow open
            // new rows with their own Prepare.
            insertBatch.Add();

            if ( ! suppressAudit ) {
                DataHelper.SetProgress( 20 );
            }

            // Each grid line becomes one inserted line row plus its cost postings. The stored line
            // id puts code in front of the grid id, so code S100 and grid id 3 give S1003, and
            // that same id is handed to the line-level and FIFO posts.
            foreach ( DataRow line in lines.Rows ) {
                itemCode = DataHelper.ToText( line[StringResolver.Get( -1292764032 )] );
                unitCode = DataHelper.ToText( line[StringResolver.Get( -1292763996 )] );
                quantity = DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] );
                lineCompany = DataHelper.ToText( line[StringResolver.Get( -1292819850 )] );
                lineType = DataHelper.ToText( line[StringResolver.Get( -1292658103 )] );
                lineCost = DataHelper.ToDecimal( line[StringResolver.Get( -1292534219 )] );

                newLineId = code + DataHelper.ToText( line[StringResolver.Get( -1292813052 )] );

                insertBatch.Prepare( BatchWriter.BatchOperation.Insert, creditAccount );
                insertBatch.Set( StringResolver.Get( -1292813052 ), newLineId );
                insertBatch.Set( StringResolver.Get( -1292803230 ), DataHelper.ToInteger( line[StringResolver.Get( -1292803230 )] ) );
                insertBatch.Set( StringResolver.Get( -1292813033 ), code );
                insertBatch.Set( StringResolver.Get( -1292764032 ), DataHelper.ToText( line[StringResolver.Get( -1292764032 )] ) );
                insertBatch.Set( StringResolver.Get( -1292803198 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ) );
                insertBatch.Set( StringResolver.Get( -1292202819 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292202819 )] ) );
                insertBatch.Set( StringResolver.Get( -1292763996 ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ) );
                insertBatch.Set( StringResolver.Get( -1292764141 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292764141 )] ) );
                insertBatch.Set( StringResolver.Get( -1292874886 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292874886 )] ) );
                insertBatch.Set( StringResolver.Get( -1292790349 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292790349 )] ) );
                insertBatch.Set( StringResolver.Get( -1292875567 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292875567 )] ) );
                insertBatch.Set( StringResolver.Get( -1292820357 ), DateTime.Now );
                insertBatch.Set( StringResolver.Get( -1292202913 ), DataHelper.ToText( line[StringResolver.Get( -1292202913 )] ) );
                insertBatch.Set( StringResolver.Get( -1292149384 ), DataHelper.ToText( line[StringResolver.Get( -1292149384 )] ) );
                insertBatch.Set( StringResolver.Get( -1292219442 ), DataHelper.ToText( line[StringResolver.Get( -1292219442 )] ) );
                insertBatch.Set( StringResolver.Get( -1292534219 ), lineCost );
                insertBatch.Set( StringResolver.Get( -1292127566 ), DataHelper.ToText( line[StringResolver.Get( -1292127566 )] ) );
                insertBatch.Set( StringResolver.Get( -1292127334 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292127334 )] ) );
                insertBatch.Set( StringResolver.Get( -1292744732 ), DataHelper.ToDbValue( line[StringResolver.Get( -1292744732 )] ) );
                insertBatch.Set( StringResolver.Get( -1292660283 ), DataHelper.ToText( line[StringResolver.Get( -1292660283 )] ) );

                if ( ! string.IsNullOrEmpty( DataHelper.ToText( line[StringResolver.Get( -1292745024 )] ) ) ) {
                    insertBatch.Set( StringResolver.Get( -1292657885 ), DataHelper.ToText( line[StringResolver.Get( -1292745024 )] ) );
                } else {
                    insertBatch.Set( StringResolver.Get( -1292657885 ), null );
                }

                insertBatch.Add();

                // netPrice is the line price minus calculator.GetDiscount of that price, a second
                // numeric line column and the line's discount type text. netPrice, lineRate and
                // costValue feed only the FIFO post. costValue is read from the header cost
                // editor, so every line receives the same value.
                netPrice = DataHelper.ToDecimal( line[StringResolver.Get( -1292764141 )] ) - calculator.GetDiscount( DataHelper.ToDecimal( line[StringResolver.Get( -1292764141 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292875567 )] ), DataHelper.ToText( line[StringResolver.Get( -1292745024 )] ) );
                lineRate = DataHelper.ToDecimal( line[StringResolver.Get( -1292745063 )] );
                costValue = Convert.ToDecimal( costEdit.EditValue );
                postLineId = newLineId;

                // Average costing queues up to three posts per line. A line-level entry is queued
                // only for lines whose type equals the compared constant. A stock movement into
                // typeComboBox.Text is queued with the positive quantity, and a third post is tied
                // to projectEdit.Text. FIFO queues one post carrying the batch number column,
                // docDate, the net price, the rate and the cost. Any other costing mode queues no
                // cost posts.
                if ( AppSettings.CostingMode == AppSettings.CalculationMode.Average ) {
                    if ( lineType.Equals( StringResolver.Get( -1292826732 ) ) ) {
                        calculator.Post( newLineId, code, DataHelper.ToText( line[StringResolver.Get( -1292149384 )] ), companyId, lineCompany, typeComboBox.EditValue.ToString(), DataHelper.ToText( line[StringResolver.Get( -1292764032 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ), lineCost, ref insertBatch );
                    }

                    calculator.Post( itemCode, typeComboBox.Text, unitCode, quantity, lineCost, lineCompany, false, ref insertBatch );

                    calculator.Post( DataHelper.ToText( line[StringResolver.Get( -1292149384 )] ), projectEdit.Text, DataHelper.ToText( line[StringResolver.Get( -1292764032 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ), lineCost, ref insertBatch );
                } else if ( AppSettings.CostingMode == AppSettings.CalculationMode.Fifo ) {

                    batchNo = DataHelper.ToText( line[StringResolver.Get( -1292127566 )] );
                    calculator.Post( postLineId, code, batchNo, docDate, companyId, typeComboBox.Text, DataHelper.ToText( line[StringResolver.Get( -1292764193 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ), netPrice, lineRate, costValue, ref insertBatch );
                }

                processed++;

                if ( ! suppressAudit ) {
                    // ReportProgress receives the line count, the lines done so far and the 20 to
                    // 80 range, and runs only when suppressAudit is false.
                    DataHelper.ReportProgress( lines.Rows.Count, processed, 20, 80 );
                }
            }

            // A code that differs from currentNumber, such as a generated one, is swapped into the
            // number sequence inside this same batch, so the change is committed along with the
            // record.
            if ( ! currentNumber.Equals( code ) ) {
                numberSequence.Replace( currentNumber, code, ref insertBatch );
            }

            // PostAllEntries and PostLedgerEntries queue their own rows into the same batch,
            // before the deposit and the header ledger lines.
            PostAllEntries( ref insertBatch );
            PostLedgerEntries( ref insertBatch, code );

            // The deposit is posted only when it changed and is not zero. The flag is cleared
            // only after a successful Commit, so a failed commit re-posts it on retry.
            if ( depositChanged.Equals( true ) ) {
                if ( Convert.ToDecimal( depositEdit.EditValue ) != 0 ) {
                    calculator.Post( code, depositAccount, docDate, companyId, Convert.ToDecimal( depositEdit.EditValue ), customerLookUp.EditValue.ToString(), codeEdit2.EditValue.ToString(), StringResolver.Get( -1292019590 ), ref insertBatch );
                }
            }

            // When the action combo shows the compared text, the discount is left out of the
            // ledger posting only. The header has already stored the value of discountEdit.
            if ( actionCombo.Text.Equals( StringResolver.Get( -1292612818 ) ) ) {
                discountAmount = 0;
            }

            // Three distributions are queued with the same note and docDate, each pairing a kind
            // constant with a side constant. The first and third use one side and the second uses
            // the other.
            insertNote = noteEdit.Text;
            PostDistribution( ref insertBatch, insertNote, StringResolver.Get( -1292813270 ), StringResolver.Get( -1292826764 ), docDate );
            PostDistribution( ref insertBatch, insertNote, StringResolver.Get( -1292804116 ), StringResolver.Get( -1292826844 ), docDate );
            PostDistribution( ref insertBatch, insertNote, StringResolver.Get( -1292507371 ), StringResolver.Get( -1292826764 ), docDate );
            // SaveAmounts is skipped when suppressAudit is set.
            if ( ! suppressAudit ) {
                SaveAmounts( ref insertBatch );
            }

            // ledgerPoster.Post takes the entry as repeated groups of account, amount, side
            // constant and a trailing 0. The groups are tax, sales, other, discount, card, cash
            // with paidAmount, deposit, and the receivable account with salesAmount, with blank
            // groups around them. The header values come after the groups. ledgerLine is passed by
            // ref, so Post may advance it.
            ledgerPoster.Post( string.Empty, decimal.Zero, string.Empty, ref ledgerLine, taxAccount, taxAmount, StringResolver.Get( -1292826764 ), 0, salesAccount, salesAmount, StringResolver.Get( -1292826764 ), 0, otherAccount, otherAmount, StringResolver.Get( -1292826844 ), 0, discountAccount, discountAmount, StringResolver.Get( -1292826844 ), 0, cardAccount, cardAmount, StringResolver.Get( -1292826844 ), 0, cashAccount, paidAmount, StringResolver.Get( -1292826844 ), 0, depositAccount, depositAmount, StringResolver.Get( -1292826844 ), 0, string.Empty, decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0, receivableAccount, salesAmount, StringResolver.Get( -1292826764 ), 0, null, decimal.Zero, null, 0, code, StringResolver.Get( -1292826708 ), docDate, StringResolver.Get( -1292814171 ), insertNote, Convert.ToString( codeEdit2.EditValue ), Convert.ToString( typeCombo.EditValue ), Convert.ToDecimal( rateEdit.EditValue ), DefaultOptions.BaseCurrency, companyId, ref insertBatch );
            // The fee lines follow at the next two line numbers. The sum fee1 + fee2 + fee3 + fee4
            // goes to feeDebitAccount on one side and the same sum to feeCreditAccount on the
            // other. With fees 5, 0, 2 and 3, each side posts 10.
            ledgerLine++;
            ledgerPoster.Post( feeDebitAccount, fee1 + fee2 + fee3 + fee4, StringResolver.Get( -1292826844 ), ledgerLine, code, StringResolver.Get( -1292826708 ), docDate, StringResolver.Get( -1292814171 ), insertNote, Convert.ToString( codeEdit2.EditValue ), Convert.ToString( typeCombo.EditValue ), Convert.ToDecimal( rateEdit.EditValue ), DefaultOptions.BaseCurrency, string.Empty, ref insertBatch );
            ledgerLine++;
            ledgerPoster.Post( feeCreditAccount, fee1 + fee2 + fee3 + fee4, StringResolver.Get( -1292826764 ), ledgerLine, code, StringResolver.Get( -1292826708 ), docDate, StringResolver.Get( -1292814171 ), insertNote, Convert.ToString( codeEdit2.EditValue ), Convert.ToString( typeCombo.EditValue ), Convert.ToDecimal( rateEdit.EditValue ), DefaultOptions.BaseCurrency, string.Empty, ref insertBatch );
            // ledgerLine is a field, and it is reset before Commit, so the next save numbers from
            // 0 again even when this Commit fails.
            ledgerLine = 0;

            // Commit returns 0 on success, and error receives the failure text. The batch
            // reference is dropped whatever the outcome, so a retry builds a new batch.
            status = insertBatch.Commit( out error );
            insertBatch = null;

            // After a successful Commit, the deposit flag is cleared and the audit row is written
            // unless suppressAudit is set. Approval is recorded when the mode requires it, and
            // then the baselines move.
            if ( status == 0 ) {
                depositChanged = false;
                if ( ! suppressAudit ) {
                    AuditLog.Write( AuditLog.AuditAction.Save, companyId, StringResolver.Get( -1292019711 ), string.Empty, code, AuditLog.AuditSource.Insert, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetComputerName(), AppSettings.Workstation, DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, authorizedBy );
                }

                // In Add mode the approval is recorded with code as both the new and the old
                // number, since there is no prior number.
                if ( AppSettings.ApprovalMode == AppSettings.AccessMode.RequireApproval ) {
                    ConfirmDialog approvalDialog = new ConfirmDialog( AppContext.CurrentUser );
                    approvalDialog.RecordApproval( companyId, editMode, code, code );
                }

                // These fields are the baselines that the next edit compares against:
                // currentNumber for renames, warehouseCode for warehouse moves and stock
                // reversals, and savedDate for date changes. They are set only after a successful
                // Commit.
                currentNumber = code;
                warehouseCode = typeComboBox.Text;
                savedDate = dateEdit.DateTime;

                if ( ! suppressAudit ) {
                    // LoadRecord(code) is called unless suppressAudit is set.
                    LoadRecord( code );
                }

                // The success text formatted with code is returned in resultMessage. Only the
                // dialog version has the CheckDate notice appended.
                msg = string.Format( StringResolver.Get( -1292803327 ), code );
                resultMessage = msg;

                if ( showMessages ) {
                    if ( ! suppressAudit ) {
                        savedNotice = categoryLookup.CheckDate( docDate );
                        if ( savedNotice != string.Empty ) {
                            msg += savedNotice;
                        }
                    }
                    MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information );
                }

                // The form leaves Add mode whether or not a dialog was shown.
                editMode = DataHelper.EditMode.View;
                UpdateEditState();
                UpdateDateStamp();
                if ( ! suppressAudit ) {
                    DataHelper.SetStatus( Messages.SavedStatus );
                }
                result = 0;

            } else {
                // A Commit status of -2 switches the form to Edit, so the next call takes the Edit
                // branch against currentNumber; any other failure leaves the mode as it was. Both
                // cases return 1 and show the failure dialog with the Commit error, regardless of
                // showMessages.
                if ( status == -2 ) {
                    editMode = DataHelper.EditMode.Edit;
                }

                result = 1;
                resultMessage = msg;
                msg = string.Format( StringResolver.Get( -1292203743 ), code );
                DialogLauncher.ShowMessageDialog( msg, error );
            }
        } else if ( editMode == DataHelper.EditMode.Edit ) {
            // An edit first needs approval, and a Rejected answer returns -1. The same
            // ConfirmDialog instance records the approval after a successful Commit.
            approval = new ConfirmDialog( AppContext.CurrentUser );
            if ( approval.RequestApproval( this, companyId, editMode, currentNumber ) == ConfirmDialog.ApprovalResult.Rejected ) {
                return result;
            }

            // The placeholder code that triggers generation in Add mode is refused when editing.
            // The message and focus are skipped under suppressAudit, but the text still goes to
            // resultMessage.
            if ( codeEdit.Text.Trim().ToUpper() == StringResolver.Get( -1292803582 ) ) {
                msg = string.Format( StringResolver.Get( -1292803850 ), code );
                resultMessage = msg;
                if ( ! suppressAudit ) {
                    MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    codeEdit.Focus();
                }
                return result;
            }


            // The record must still exist under currentNumber. If Exists returns 0, the form drops
            // to Empty mode and returns -1, so nothing is written for a record that is no longer
            // found.
            status = database.Exists( debitAccount, StringResolver.Get( -1292813033 ), currentNumber );
            if ( status == 0 ) {
                msg = string.Format( StringResolver.Get( -1292803927 ), currentNumber );
                MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                editMode = DataHelper.EditMode.Empty;
                UpdateEditState();
                return result;
            }

            // A rename, meaning code differs from currentNumber, needs the new code free in both
            // tables. It is refused when any line has linked rows, and that refusal also puts
            // currentNumber back into codeEdit.
            if ( ! code.Equals( currentNumber ) ) {
                status = database.Exists( debitAccount, StringResolver.Get( -1292813033 ), code );
                if ( status == 1 ) {
                    msg = string.Format( StringResolver.Get( -1292803575 ), code );
                    MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    codeEdit.Focus();
                    return result;
                }

                status = database.Exists( archiveTable, StringResolver.Get( -1292813033 ), code );
                if ( status == 1 ) {
                    msg = string.Format( StringResolver.Get( -1292803575 ), code );
                    MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    codeEdit.Focus();
                    return result;
                }

                if ( DataHelper.HasLinkedRows( lines ) ) {
                    msg = string.Format( StringResolver.Get( -1292192043 ), code );
                    MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    codeEdit.Focus();
                    codeEdit.Text = currentNumber;
                    return result;
                }
            }

            // Unlike Add mode, the whole timestamp, time of day included, comes from the date
            // editor.
            stamp = dateEdit.DateTime;
            int year = stamp.Year;
            stamp = dateEdit.DateTime;
            int month = stamp.Month;
            stamp = dateEdit.DateTime;
            int day = stamp.Day;
            stamp = dateEdit.DateTime;
            int hour = stamp.Hour;
            stamp = dateEdit.DateTime;
            int minute = stamp.Minute;
            stamp = dateEdit.DateTime;
            docDate = new DateTime( year, month, day, hour, minute, stamp.Second );
            // These are the same date and period checks as in Add mode, now against the edited
            // timestamp.
            if ( DataHelper.HasLinkedRows( lines ) ) {
                updateNotice = categoryLookup.CheckDate( customersTable, docDate );
                if ( updateNotice != string.Empty ) {
                    msg = updateNotice;
                    resultMessage = msg;
                    if ( showMessages ) {
                        MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    }
                    return result;
                }
            }

            msg = categoryLookup.CheckPeriod( lines, docDate, StringResolver.Get( -1292813401 ) );
            if ( msg != string.Empty ) {
                resultMessage = msg;
                if ( showMessages ) {
                    MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                }
                return result;
            }

            // From here the edit is queued into updateBatch. The Fill failure that follows is the
            // only return before Commit.
            updateBatch = new BatchWriter();
            updateBatch.Begin();

            // The header update sets code as a column and matches the row on currentNumber through
            // Where, so a rename rewrites the key in place. Here the supplier column is explicitly
            // nulled when blank, whereas Add mode omits it.
            updateBatch.Prepare( BatchWriter.BatchOperation.Update, debitAccount );
            updateBatch.Set( StringResolver.Get( -1292813033 ), code );
            updateBatch.Set( StringResolver.Get( -1292807496 ), docDate );
            updateBatch.Set( StringResolver.Get( -1292819850 ), companyId );
            updateBatch.Set( StringResolver.Get( -1292803160 ), customerLookUp.EditValue );

            if ( ! Convert.ToString( supplierLookUp.EditValue ).Trim().Equals( string.Empty ) ) {
                updateBatch.Set( StringResolver.Get( -1292181257 ), supplierLookUp.EditValue );
            } else {
                updateBatch.Set( StringResolver.Get( -1292181257 ), null );
            }

            if ( ! extraAccount2.Trim().Equals( string.Empty ) ) {
                updateBatch.Set( StringResolver.Get( -1292026482 ), extraAccount2 );
            }

            if ( ! extraAccount3.Trim().Equals( string.Empty ) ) {
                updateBatch.Set( StringResolver.Get( -1292026465 ), extraAccount3 );
            }

            if ( ! extraAccount4.Trim().Equals( string.Empty ) ) {
                updateBatch.Set( StringResolver.Get( -1292026452 ), extraAccount4 );
            }

            updateBatch.Set( StringResolver.Get( -1292812728 ), typeCombo.EditValue );
            updateBatch.Set( StringResolver.Get( -1292803073 ), rateEdit.EditValue );
            updateBatch.Set( StringResolver.Get( -1292199483 ), typeComboBox.EditValue );
            updateBatch.Set( StringResolver.Get( -1292807592 ), noteEdit.EditValue.ToString() );
            updateBatch.Set( StringResolver.Get( -1292203910 ), discountType );
            updateBatch.Set( StringResolver.Get( -1292204022 ), taxType );
            updateBatch.Set( StringResolver.Get( -1292782082 ), subtotalEdit.EditValue );
            updateBatch.Set( StringResolver.Get( -1292209551 ), costEdit.EditValue );
            updateBatch.Set( StringResolver.Get( -1292426856 ), discountEdit.EditValue );
            updateBatch.Set( StringResolver.Get( -1292875567 ), taxEdit.EditValue );
            updateBatch.Set( StringResolver.Get( -1292203979 ), amountEdit.EditValue );
            updateBatch.Set( StringResolver.Get( -1292203579 ), totalEdit.EditValue );
            // The user and timestamp columns are refreshed only when suppressAudit is false;
            // otherwise the stored values stay.
            if ( ! suppressAudit ) {
                updateBatch.Set( StringResolver.Get( -1292804050 ), userEdit.EditValue );
                updateBatch.Set( StringResolver.Get( -1292820357 ), DateTime.Now );
            }
            updateBatch.Set( StringResolver.Get( -1292203566 ), discountAccount );
            updateBatch.Set( StringResolver.Get( -1292203551 ), taxAccount );
            updateBatch.Set( StringResolver.Get( -1292203535 ), salesAccount );
            updateBatch.Set( StringResolver.Get( -1292203635 ), cardAccount );
            updateBatch.Set( StringResolver.Get( -1292203619 ), depositAccount );
            updateBatch.Set( StringResolver.Get( -1292512559 ), cashAccount );
            updateBatch.Set( StringResolver.Get( -1292026435 ), feeDebitAccount );
            updateBatch.Set( StringResolver.Get( -1292026547 ), feeCreditAccount );
            updateBatch.Set( StringResolver.Get( -1292203605 ), otherAmount );
            updateBatch.Set( StringResolver.Get( -1292209373 ), cardEdit.EditValue );
            updateBatch.Set( StringResolver.Get( -1292203705 ), depositEdit.EditValue );
            updateBatch.Set( StringResolver.Get( -1292511963 ), paidEdit.EditValue );
            updateBatch.Set( StringResolver.Get( -1292027328 ), fee1 );
            updateBatch.Set( StringResolver.Get( -1292027310 ), fee2 );
            updateBatch.Set( StringResolver.Get( -1292027292 ), fee3 );
            updateBatch.Set( StringResolver.Get( -1292027274 ), fee4 );
            updateBatch.Set( StringResolver.Get( -1292209400 ), otherAccount );

            // Outstanding is recomputed only when neither skipOutstanding nor suppressAudit is
            // set; otherwise the stored value stays.
            if ( ! skipOutstanding && ! suppressAudit ) {
                updateBatch.Set( StringResolver.Get( -1292699722 ), BalanceCalculator3.GetOutstanding( docDate, customerLookUp.EditValue.ToString(), Convert.ToDecimal( totalEdit.EditValue ), itemRows )*-1 );
            }

            updateBatch.Set( StringResolver.Get( -1292478179 ), termEdit.EditValue );
            updateBatch.Set( StringResolver.Get( -1292745119 ), actionCombo.EditValue );

            if ( ! projectEdit.Text.Trim().Equals( string.Empty ) ) {
                updateBatch.Set( StringResolver.Get( -1292195147 ), projectEdit.Text );
            }

            updateBatch.Set( StringResolver.Get( -1292127474 ), referenceId );
            if ( ! string.IsNullOrEmpty( fixedPrice ) ) {
                updateBatch.Set( StringResolver.Get( -1292657885 ), fixedPrice );
            } else {
                updateBatch.Set( StringResolver.Get( -1292657885 ), null );
            }

            if ( ! string.IsNullOrEmpty( authorizedBy ) ) {
                updateBatch.Set( StringResolver.Get( -1292803254 ), authorizedBy );
            }
            // Where keys the header update on currentNumber, the code before any rename. It must
            // come before Add to apply to this row.
            updateBatch.Where( StringResolver.Get( -1292813033 ), StringResolver.Get( -1292828373 ), currentNumber, string.Empty );
            updateBatch.Add();

            if ( ! suppressAudit ) {
                DataHelper.SetProgress( 20 );
            }

            // The stored lines are read through the batch using the original code, the code they
            // are still stored under: the header rename is only queued and has not run yet.
            query = StringResolver.Get( -1292019665 );

            savedLines = null;
            // A Select is queued with the resolved command and currentNumber as its parameter, and
            // Fill runs it into savedLines. That table is used to find removed lines and supplies
            // the old values for changed and other lines.
            updateBatch.Prepare( BatchWriter.BatchOperation.Select );
            updateBatch.SetCommand( query );
            updateBatch.Set( StringResolver.Get( -1292813033 ), currentNumber );

            // A non-zero return from Fill aborts the save with -1 and the save's failure message.
            // Rows already queued in the batch are not committed.
            if ( updateBatch.Fill( ref savedLines ) > 0 ) {
                msg = string.Format( StringResolver.Get( -1292203743 ), code );
                resultMessage = msg;
                if ( showMessages ) {
                    DialogLauncher.ShowMessageDialog( msg, string.Empty );
                }
                return result;
            }

            // First pass, over the stored lines: any line whose id is not found in the grid table
            // has its stock and cost effects reversed and its row deleted.
            processed = 0;
            if ( savedLines != null ) {
                foreach ( DataRow savedLine in savedLines.Rows ) {
                    removedLineId = DataHelper.ToText( savedLine[StringResolver.Get( -1292813052 )] );
                    removedCompany = DataHelper.ToText( savedLine[StringResolver.Get( -1292819850 )] );
                    if ( DataHelper.FindRowIndex( lines, StringResolver.Get( -1292813052 ), removedLineId ) == -1 ) {
                        removedRow = DataHelper.FindRow( savedLines, StringResolver.Get( -1292813052 ), removedLineId );
                        DataHelper.ToDecimal( removedRow[StringResolver.Get( -1292803198 )] );


                        // PostReversals queues the line's own reversals by its stored id before
                        // the costing-specific reversal posts.
                        PostReversals( DataHelper.ToText( savedLine[StringResolver.Get( -1292813052 )] ), ref updateBatch );

                        // Average costing reverses with negated quantities: the serial/project
                        // post, and the stock post against warehouseCode, the warehouse from the
                        // last load or save rather than the current combo. It then removes the
                        // line-level entry keyed by line id, stored code, serial and item. With a
                        // stored quantity of 4, both posts carry -4.
                        if ( AppSettings.CostingMode == AppSettings.CalculationMode.Average ) {
                            calculator.Post( DataHelper.ToText( savedLine[StringResolver.Get( -1292149384 )] ), projectEdit.Text, DataHelper.ToText( savedLine[StringResolver.Get( -1292764032 )] ), DataHelper.ToDecimal( removedRow[StringResolver.Get( -1292803198 )] )*decimal.MinusOne, DataHelper.ToText( removedRow[StringResolver.Get( -1292763996 )] ), DataHelper.ToDecimal( removedRow[StringResolver.Get( -1292534219 )] ), ref updateBatch );
                            calculator.Post( DataHelper.ToText( savedLine[StringResolver.Get( -1292764032 )] ), warehouseCode, DataHelper.ToText( savedLine[StringResolver.Get( -1292763996 )] ), decimal.MinusOne * DataHelper.ToDecimal( savedLine[StringResolver.Get( -1292803198 )] ), DataHelper.ToDecimal( savedLine[StringResolver.Get( -1292534219 )] ), removedCompany, false, ref updateBatch );
                            calculator.Post( removedLineId, DataHelper.ToText( savedLine[StringResolver.Get( -1292813033 )] ), DataHelper.ToText( savedLine[StringResolver.Get( -1292149384 )] ), DataHelper.ToText( savedLine[StringResolver.Get( -1292764032 )] ), ref updateBatch );
                        } else if ( AppSettings.CostingMode == AppSettings.CalculationMode.Fifo ) {
                            // FIFO reverses with the stored values. The net price is the stored
                            // price less GetDiscount of it and the stored discount columns, posted
                            // with the line id, the current code and warehouseCode.
                            removedNet = DataHelper.ToDecimal( savedLine[StringResolver.Get( -1292764389 )] ) - calculator.GetDiscount( DataHelper.ToDecimal( savedLine[StringResolver.Get( -1292764389 )] ), DataHelper.ToDecimal( savedLine[StringResolver.Get( -1292745129 )] ), DataHelper.ToText( savedLine[StringResolver.Get( -1292657885 )] ) );
                            removedRate = DataHelper.ToDecimal( savedLine[StringResolver.Get( -1292745063 )] );
                            removedUnit = DataHelper.ToText( savedLine[StringResolver.Get( -1292764272 )] );
                            removedItem = DataHelper.ToText( savedLine[StringResolver.Get( -1292764193 )] );
                            removedQty = DataHelper.ToDecimal( savedLine[StringResolver.Get( -1292813691 )] );
                            removedSerial = DataHelper.ToText( savedLine[StringResolver.Get( -1292195147 )] );

                            calculator.Post( removedSerial, removedLineId, code, warehouseCode, removedItem, removedQty, removedUnit, removedNet, removedRate, ref updateBatch );
                        }

                        // The delete is queued after the reversals and is keyed on the line id
                        // alone.
                        updateBatch.Prepare( BatchWriter.BatchOperation.Delete, creditAccount );
                        updateBatch.Where( StringResolver.Get( -1292813052 ), StringResolver.Get( -1292828373 ), removedLineId, string.Empty );
                        updateBatch.Add();
                    }
                }
            }

            // Second pass, over the grid lines: the state column selects one of three branches,
            // and any other value takes the last branch. The pass runs only when savedLines holds
            // a table.
            if ( savedLines != null ) {
                processed = 0;
                foreach ( DataRow line in lines.Rows ) {
                    lineId = DataHelper.ToText( line[StringResolver.Get( -1292813052 )] );

                    // Changed line: the old row is taken from savedLines by the same id, the line
                    // row is rewritten in full, and the costs are moved from the old values to the
                    // new ones.
                    if ( DataHelper.ToText( line[StringResolver.Get( -1292789343 )] ).Equals( StringResolver.Get( -1292793913 ) ) ) {

                        oldRow = DataHelper.FindRow( savedLines, StringResolver.Get( -1292813052 ), lineId );

                        DataHelper.ToText( line[StringResolver.Get( -1292202913 )] );

                        oldItem = DataHelper.ToText( oldRow[StringResolver.Get( -1292764032 )] );
                        newItem = DataHelper.ToText( line[StringResolver.Get( -1292764032 )] );
                        oldUnit = DataHelper.ToText( oldRow[StringResolver.Get( -1292763996 )] );
                        newUnit = DataHelper.ToText( line[StringResolver.Get( -1292763996 )] );
                        oldQty = DataHelper.ToDecimal( oldRow[StringResolver.Get( -1292803198 )] );
                        newQty = DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] );
                        changedCompany = DataHelper.ToText( line[StringResolver.Get( -1292819850 )] );
                        changedType = DataHelper.ToText( line[StringResolver.Get( -1292658103 )] );
                        oldCost = DataHelper.ToDecimal( oldRow[StringResolver.Get( -1292534219 )] );
                        changedCost = DataHelper.ToDecimal( line[StringResolver.Get( -1292534219 )] );
                        // Changed rows are updated under their grid id as it stands, with code set
                        // as a column, so a rename reaches each line.
                        updateBatch.Prepare( BatchWriter.BatchOperation.Update, creditAccount );
                        updateBatch.Set( StringResolver.Get( -1292813052 ), lineId );
                        updateBatch.Set( StringResolver.Get( -1292813033 ), code );
                        updateBatch.Set( StringResolver.Get( -1292803230 ), DataHelper.ToInteger( line[StringResolver.Get( -1292803230 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292764032 ), DataHelper.ToText( line[StringResolver.Get( -1292764032 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292803198 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292202819 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292202819 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292763996 ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292764141 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292764141 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292874886 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292874886 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292790349 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292790349 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292875567 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292875567 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292820357 ), DateTime.Now );
                        updateBatch.Set( StringResolver.Get( -1292202913 ), DataHelper.ToText( line[StringResolver.Get( -1292202913 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292149384 ), DataHelper.ToText( line[StringResolver.Get( -1292149384 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292219442 ), DataHelper.ToText( line[StringResolver.Get( -1292219442 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292534219 ), changedCost );
                        updateBatch.Set( StringResolver.Get( -1292127566 ), DataHelper.ToText( line[StringResolver.Get( -1292127566 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292127334 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292127334 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292744732 ), DataHelper.ToDbValue( line[StringResolver.Get( -1292744732 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292660283 ), DataHelper.ToText( line[StringResolver.Get( -1292660283 )] ) );

                        if ( ! string.IsNullOrEmpty( DataHelper.ToText( line[StringResolver.Get( -1292745024 )] ) ) ) {
                            updateBatch.Set( StringResolver.Get( -1292657885 ), DataHelper.ToText( line[StringResolver.Get( -1292745024 )] ) );
                        } else {
                            updateBatch.Set( StringResolver.Get( -1292657885 ), null );
                        }

                        updateBatch.Where( StringResolver.Get( -1292813052 ), StringResolver.Get( -1292828373 ), lineId, string.Empty );
                        updateBatch.Add();

                        netPrice = DataHelper.ToDecimal( line[StringResolver.Get( -1292764141 )] ) - calculator.GetDiscount( DataHelper.ToDecimal( line[StringResolver.Get( -1292764141 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292875567 )] ), DataHelper.ToText( line[StringResolver.Get( -1292745024 )] ) );
                        lineRate = DataHelper.ToDecimal( line[StringResolver.Get( -1292745063 )] );
                        costValue = Convert.ToDecimal( costEdit.EditValue );

                        // Average costing queues a line-level post when the type matches. One
                        // stock post moves the old quantity, negated, out of warehouseCode and the
                        // new quantity into typeComboBox.Text. A serial/project reversal of the
                        // old item, quantity and cost is then followed by a post of the new
                        // values. With an old quantity of 5 and a new one of 3, the posts carry -5
                        // and 3 rather than a net -2.
                        if ( AppSettings.CostingMode == AppSettings.CalculationMode.Average ) {
                            if ( changedType.Equals( StringResolver.Get( -1292826732 ) ) ) {
                                calculator.Post( lineId, code, DataHelper.ToText( line[StringResolver.Get( -1292149384 )] ), companyId, changedCompany, typeComboBox.EditValue.ToString(), DataHelper.ToText( line[StringResolver.Get( -1292764032 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ), changedCost, ref updateBatch );
                            }

                                calculator.Post( oldItem, warehouseCode, oldUnit, decimal.MinusOne * oldQty, oldCost, typeComboBox.Text, newUnit, newQty, changedCost, changedCompany, false, ref updateBatch );

                                calculator.Post( DataHelper.ToText( line[StringResolver.Get( -1292149384 )] ), projectEdit.Text, oldItem, oldQty*decimal.MinusOne, oldUnit, oldCost, ref updateBatch );
                                calculator.Post( DataHelper.ToText( line[StringResolver.Get( -1292149384 )] ), projectEdit.Text, newItem, newQty, newUnit, changedCost, ref updateBatch );
                        } else if ( AppSettings.CostingMode == AppSettings.CalculationMode.Fifo ) {
                            // FIFO hands both the old and the new net price and rate to a single
                            // post. The old net price uses the stored price and discount columns
                            // but takes the discount type from the grid line, not from the stored
                            // row.
                            oldNet = DataHelper.ToDecimal( oldRow[StringResolver.Get( -1292764141 )] ) - calculator.GetDiscount( DataHelper.ToDecimal( oldRow[StringResolver.Get( -1292764141 )] ), DataHelper.ToDecimal( oldRow[StringResolver.Get( -1292875567 )] ), DataHelper.ToText( line[StringResolver.Get( -1292745024 )] ) );
                            oldRate = DataHelper.ToDecimal( oldRow[StringResolver.Get( -1292745063 )] );
                            newNet = DataHelper.ToDecimal( line[StringResolver.Get( -1292764141 )] ) - calculator.GetDiscount( DataHelper.ToDecimal( line[StringResolver.Get( -1292764141 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292875567 )] ), DataHelper.ToText( line[StringResolver.Get( -1292745024 )] ) );
                            newRate = DataHelper.ToDecimal( line[StringResolver.Get( -1292745063 )] );
                            changedSerial = DataHelper.ToText( line[StringResolver.Get( -1292149384 )] );
                            calculator.Post( lineId, code, changedSerial, newItem, warehouseCode, oldQty, oldUnit, oldNet, oldRate, typeComboBox.Text, newQty, newUnit, newNet, newRate, ref updateBatch );
                        }
                    } else if ( DataHelper.ToText( line[StringResolver.Get( -1292789343 )] ).Equals( StringResolver.Get( -1292793909 ) ) ) {
                        // Added line: inserted as in Add mode, with code put in front of the grid
                        // id to form the stored id. That id is also the one given to the
                        // line-level and FIFO posts.
                        addedItem = DataHelper.ToText( line[StringResolver.Get( -1292764032 )] );
                        addedUnit = DataHelper.ToText( line[StringResolver.Get( -1292763996 )] );
                        addedQty = DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] );
                        addedCompany = DataHelper.ToText( line[StringResolver.Get( -1292819850 )] );
                        addedType = DataHelper.ToText( line[StringResolver.Get( -1292658103 )] );
                        addedCost = DataHelper.ToDecimal( line[StringResolver.Get( -1292534219 )] );
                        addedLineId = code + DataHelper.ToText( line[StringResolver.Get( -1292813052 )] );

                        updateBatch.Prepare( BatchWriter.BatchOperation.Insert, creditAccount );
                        updateBatch.Set( StringResolver.Get( -1292813052 ), addedLineId );
                        updateBatch.Set( StringResolver.Get( -1292803230 ), DataHelper.ToInteger( line[StringResolver.Get( -1292803230 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292813033 ), code );
                        updateBatch.Set( StringResolver.Get( -1292764032 ), DataHelper.ToText( line[StringResolver.Get( -1292764032 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292803198 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292202819 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292202819 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292763996 ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292764141 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292764141 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292874886 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292874886 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292790349 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292790349 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292875567 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292875567 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292820357 ), DateTime.Now );
                        updateBatch.Set( StringResolver.Get( -1292202913 ), DataHelper.ToText( line[StringResolver.Get( -1292202913 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292149384 ), DataHelper.ToText( line[StringResolver.Get( -1292149384 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292219442 ), DataHelper.ToText( line[StringResolver.Get( -1292219442 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292534219 ), addedCost );
                        updateBatch.Set( StringResolver.Get( -1292127566 ), DataHelper.ToText( line[StringResolver.Get( -1292127566 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292127334 ), DataHelper.ToDecimal( line[StringResolver.Get( -1292127334 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292744732 ), DataHelper.ToDbValue( line[StringResolver.Get( -1292744732 )] ) );
                        updateBatch.Set( StringResolver.Get( -1292660283 ), DataHelper.ToText( line[StringResolver.Get( -1292660283 )] ) );

                        if ( ! string.IsNullOrEmpty( DataHelper.ToText( line[StringResolver.Get( -1292745024 )] ) ) ) {
                            updateBatch.Set( StringResolver.Get( -1292657885 ), DataHelper.ToText( line[StringResolver.Get( -1292745024 )] ) );
                        } else {
                            updateBatch.Set( StringResolver.Get( -1292657885 ), null );
                        }

                        updateBatch.Add();

                        // The average posts for an added line are those of Add mode: the
                        // conditional line-level post, the serial/project post and the stock post
                        // into typeComboBox.Text.
                        if ( AppSettings.CostingMode == AppSettings.CalculationMode.Average ) {
                            if ( addedType.Equals( StringResolver.Get( -1292826732 ) ) ) {
                                calculator.Post( addedLineId, code, DataHelper.ToText( line[StringResolver.Get( -1292149384 )] ), companyId, addedCompany, typeComboBox.EditValue.ToString(), DataHelper.ToText( line[StringResolver.Get( -1292764032 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ), addedCost, ref updateBatch );
                            }
                            calculator.Post( DataHelper.ToText( line[StringResolver.Get( -1292149384 )] ), projectEdit.Text, DataHelper.ToText( line[StringResolver.Get( -1292764032 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ), addedCost, ref updateBatch );
                            
                            calculator.Post( addedItem, typeComboBox.Text, addedUnit, addedQty, addedCost, addedCompany, false, ref updateBatch );
                        } else if ( AppSettings.CostingMode == AppSettings.CalculationMode.Fifo ) {
                            addedNet = DataHelper.ToDecimal( line[StringResolver.Get( -1292764141 )] ) - calculator.GetDiscount( DataHelper.ToDecimal( line[StringResolver.Get( -1292764141 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292875567 )] ), DataHelper.ToText( line[StringResolver.Get( -1292745024 )] ) );
                            addedRate = DataHelper.ToDecimal( line[StringResolver.Get( -1292745063 )] );
                            addedCostValue = Convert.ToDecimal( costEdit.EditValue );
                            addedPostId = addedLineId;
                            calculator.Post( addedPostId, code, DataHelper.ToText( line[StringResolver.Get( -1292127566 )] ), docDate, companyId, typeComboBox.Text, DataHelper.ToText( line[StringResolver.Get( -1292764193 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ), addedNet, addedRate, addedCostValue, ref updateBatch );
                        }
                    } else if ( DataHelper.ToText( line[StringResolver.Get( -1292789343 )] ).Equals( StringResolver.Get( -1292127580 ) ) ) {
                        DataHelper.ToText( line[StringResolver.Get( -1292764032 )] );
                        DataHelper.ToText( line[StringResolver.Get( -1292763996 )] );
                        DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] );
                        keptCompany = DataHelper.ToText( line[StringResolver.Get( -1292819850 )] );
                        keptType = DataHelper.ToText( line[StringResolver.Get( -1292658103 )] );
                        keptCost = DataHelper.ToDecimal( line[StringResolver.Get( -1292534219 )] );

                        // Average costing re-posts the line-level entry when the type matches,
                        // plus the serial/project post. No stock post is queued for this state.
                        if ( AppSettings.CostingMode == AppSettings.CalculationMode.Average ) {
                            if ( keptType.Equals( StringResolver.Get( -1292826732 ) ) ) {
                                calculator.Post( lineId, code, DataHelper.ToText( line[StringResolver.Get( -1292149384 )] ), companyId, keptCompany, typeComboBox.EditValue.ToString(), DataHelper.ToText( line[StringResolver.Get( -1292764032 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ), keptCost, ref updateBatch );
                            }
                            calculator.Post( DataHelper.ToText( line[StringResolver.Get( -1292149384 )] ), projectEdit.Text, DataHelper.ToText( line[StringResolver.Get( -1292764032 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ), keptCost, ref updateBatch );
                        } else if ( AppSettings.CostingMode == AppSettings.CalculationMode.Fifo ) {
                        
                            keptNet = DataHelper.ToDecimal( line[StringResolver.Get( -1292764141 )] ) - calculator.GetDiscount( DataHelper.ToDecimal( line[StringResolver.Get( -1292764141 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292875567 )] ), DataHelper.ToText( line[StringResolver.Get( -1292745024 )] ) );
                            keptRate = DataHelper.ToDecimal( line[StringResolver.Get( -1292745063 )] );
                            keptCostValue = Convert.ToDecimal( costEdit.EditValue );
                            keptSerial = DataHelper.ToText( line[StringResolver.Get( -1292149384 )] );
                            // Lines with the third state are re-posted to FIFO with the line id
                            // as the first argument, as added lines do.
                            calculator.Post( lineId, code, DataHelper.ToText( line[StringResolver.Get( -1292127566 )] ), docDate, companyId, typeComboBox.Text, DataHelper.ToText( line[StringResolver.Get( -1292764193 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ), keptNet, keptRate, keptCostValue, ref updateBatch );
                            
                        }
                    } else {
                        // Any other state is treated as unchanged. The stored row supplies the old
                        // item, unit, quantity and cost, and costs move only when the warehouse,
                        // date or code changed.
                        DataRow otherOldRow = DataHelper.FindRow( savedLines, StringResolver.Get( -1292813052 ), lineId );
                        otherType = DataHelper.ToText( line[StringResolver.Get( -1292658103 )] );
                        otherOldItem = DataHelper.ToText( otherOldRow[StringResolver.Get( -1292764032 )] );
                        DataHelper.ToText( line[StringResolver.Get( -1292764032 )] );
                        otherUnit = DataHelper.ToText( line[StringResolver.Get( -1292763996 )] );
                        otherQty = DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] );
                        otherCompany = DataHelper.ToText( line[StringResolver.Get( -1292819850 )] );
                        otherOldQty = DataHelper.ToDecimal( otherOldRow[StringResolver.Get( -1292803198 )] );
                        otherOldUnit = DataHelper.ToText( otherOldRow[StringResolver.Get( -1292763996 )] );
                        otherOldCost = DataHelper.ToDecimal( otherOldRow[StringResolver.Get( -1292534219 )] );
                        otherCost = DataHelper.ToDecimal( line[StringResolver.Get( -1292534219 )] );

                        // An unchanged line takes the current code too, so a renamed sale keeps it.
                        updateBatch.Prepare( BatchWriter.BatchOperation.Update, creditAccount );
                        updateBatch.Set( StringResolver.Get( -1292813052 ), lineId );
                        updateBatch.Set( StringResolver.Get( -1292813033 ), code );
                        updateBatch.Set( StringResolver.Get( -1292803230 ), DataHelper.ToInteger( line[StringResolver.Get( -1292803230 )] ) );
                        updateBatch.Where( StringResolver.Get( -1292813052 ), StringResolver.Get( -1292828373 ), lineId, string.Empty );
                        updateBatch.Add();

                        // When the combo no longer matches warehouseCode, the stock moves in one
                        // post: the old quantity leaves the old warehouse and the current quantity
                        // enters the new one.
                        if ( ! warehouseCode.Equals( typeComboBox.Text ) ) {
                            calculator.Post( otherOldItem, warehouseCode, otherOldUnit, decimal.MinusOne * otherOldQty, otherOldCost, typeComboBox.Text, otherUnit, otherQty, otherCost, otherCompany, false, ref updateBatch );
                        }

                        // A new date or code re-posts the line-level entry, but only under average
                        // costing and only for lines whose type matches the compared constant.
                        // savedDate and currentNumber are the baselines from the last save.
                        if ( ! savedDate.Equals( dateEdit.DateTime ) || ! currentNumber.Equals( codeEdit.Text ) ) {
                            if ( otherType.Equals( StringResolver.Get( -1292826732 ) ) ) {
                                if ( AppSettings.CostingMode == AppSettings.CalculationMode.Average ) {
                                    calculator.Post( lineId, code, DataHelper.ToText( line[StringResolver.Get( -1292149384 )] ), companyId, otherCompany, typeComboBox.EditValue.ToString(), DataHelper.ToText( line[StringResolver.Get( -1292764032 )] ), DataHelper.ToDecimal( line[StringResolver.Get( -1292803198 )] ), DataHelper.ToText( line[StringResolver.Get( -1292763996 )] ), otherCost, ref updateBatch );
                                }
                            }
                        }
                    }

                    // processed counts every grid line across all branches for the progress range.
                    processed++;

                    if ( ! suppressAudit ) {
                        DataHelper.ReportProgress( lines.Rows.Count, processed, 20, 80 );
                    }
                }
            }
            savedLines = null;

            // As in Add mode, a rename updates the number sequence within this batch.
            if ( ! currentNumber.Equals( code ) ) {
                numberSequence.Replace( currentNumber, code, ref updateBatch );
            }

            PostAllEntries( ref updateBatch );
            PostLedgerEntries( ref updateBatch, code );

            // When the deposit changed, the old deposit entry under currentNumber is removed
            // first, and a new one is posted under code if the amount is not zero. Setting the
            // deposit to 0 therefore only removes it.
            if ( depositChanged.Equals( true ) ) {
                calculator.Remove( currentNumber, companyId, ref updateBatch );
                if ( Convert.ToDecimal( depositEdit.EditValue ) != 0 ) {
                    calculator.Post( code, depositAccount, docDate, companyId, Convert.ToDecimal( depositEdit.EditValue ), customerLookUp.EditValue.ToString(), codeEdit2.EditValue.ToString(), StringResolver.Get( -1292019590 ), ref updateBatch );
                }
            }

            if ( ! suppressAudit ) {
                DataHelper.SetProgress( 100 );
            }

            // The removal is keyed on currentNumber. The header ledger lines are then queued again
            // under code.
            ledgerPoster.Remove( currentNumber, ref updateBatch );


            // The same discount rule as in Add mode applies: discountAmount is zeroed for the
            // ledger posting only.
            if ( actionCombo.Text.Equals( StringResolver.Get( -1292612818 ) ) ) {
                discountAmount = 0;
            }

            updateNote = noteEdit.Text;
            PostDistribution( ref updateBatch, updateNote, StringResolver.Get( -1292813270 ), StringResolver.Get( -1292826764 ), docDate );
            PostDistribution( ref updateBatch, updateNote, StringResolver.Get( -1292804116 ), StringResolver.Get( -1292826844 ), docDate );
            PostDistribution( ref updateBatch, updateNote, StringResolver.Get( -1292507371 ), StringResolver.Get( -1292826764 ), docDate );
            if ( ! suppressAudit ) {
                SaveAmounts( ref updateBatch );
            }


            // The header ledger groups and fee lines are built exactly as in Add mode, now with
            // updateNote.
            ledgerPoster.Post( string.Empty, decimal.Zero, string.Empty, ref ledgerLine, taxAccount, taxAmount, StringResolver.Get( -1292826764 ), 0, salesAccount, salesAmount, StringResolver.Get( -1292826764 ), 0, otherAccount, otherAmount, StringResolver.Get( -1292826844 ), 0, discountAccount, discountAmount, StringResolver.Get( -1292826844 ), 0, cardAccount, cardAmount, StringResolver.Get( -1292826844 ), 0, cashAccount, paidAmount, StringResolver.Get( -1292826844 ), 0, depositAccount, depositAmount, StringResolver.Get( -1292826844 ), 0, string.Empty, decimal.Zero, string.Empty, 0, string.Empty, decimal.Zero, string.Empty, 0, receivableAccount, salesAmount, StringResolver.Get( -1292826764 ), 0, null, decimal.Zero, null, 0, code, StringResolver.Get( -1292826708 ), docDate, StringResolver.Get( -1292814171 ), updateNote, Convert.ToString( codeEdit2.EditValue ), Convert.ToString( typeCombo.EditValue ), Convert.ToDecimal( rateEdit.EditValue ), DefaultOptions.BaseCurrency, companyId, ref updateBatch );
            ledgerLine++;
            ledgerPoster.Post( feeDebitAccount, fee1 + fee2 + fee3 + fee4, StringResolver.Get( -1292826844 ), ledgerLine, code, StringResolver.Get( -1292826708 ), docDate, StringResolver.Get( -1292814171 ), updateNote, Convert.ToString( codeEdit2.EditValue ), Convert.ToString( typeCombo.EditValue ), Convert.ToDecimal( rateEdit.EditValue ), DefaultOptions.BaseCurrency, string.Empty, ref updateBatch );
            ledgerLine++;
            ledgerPoster.Post( feeCreditAccount, fee1 + fee2 + fee3 + fee4, StringResolver.Get( -1292826764 ), ledgerLine, code, StringResolver.Get( -1292826708 ), docDate, StringResolver.Get( -1292814171 ), updateNote, Convert.ToString( codeEdit2.EditValue ), Convert.ToString( typeCombo.EditValue ), Convert.ToDecimal( rateEdit.EditValue ), DefaultOptions.BaseCurrency, string.Empty, ref updateBatch );

            // Reset before Commit, so numbering restarts at 0 even if Commit fails.
            ledgerLine = 0;


            // A non-zero status means failure, and the batch reference is dropped either way.
            status = updateBatch.Commit( out error );
            updateBatch = null;


            if ( status == 0 ) {
                // As in Add mode, the deposit flag is cleared only on success, so a failed Commit
                // posts the deposit again on retry.
                depositChanged = false;

                if ( ! suppressAudit ) {
                    AuditLog.Write( AuditLog.AuditAction.Save, companyId, StringResolver.Get( -1292024110 ), string.Empty, code, AuditLog.AuditSource.Update, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetComputerName(), AppSettings.Workstation, DateTime.Now, AppInfo.ModuleName, Application.ProductVersion, authorizedBy );
                }

                if ( AppSettings.ApprovalMode == AppSettings.AccessMode.RequireApproval ) {
                    // RecordApproval receives the new code and the old currentNumber, so it must
                    // run before currentNumber is overwritten just after it.
                    approval.RecordApproval( companyId, editMode, code, currentNumber );
                }

                // The baselines move only after a successful Commit. On failure they keep the
                // values that a retry compares against.
                currentNumber = code;
                warehouseCode = typeComboBox.Text;
                savedDate = dateEdit.DateTime;


                if ( ! suppressAudit ) {
                    LoadRecord( code );
                }

                msg = string.Format( StringResolver.Get( -1292803327 ), code );
                resultMessage = msg;

                if ( showMessages ) {
                    if ( ! suppressAudit ) {
                        updatedNotice = categoryLookup.CheckDate( docDate );
                        if ( updatedNotice != string.Empty ) {
                            msg += updatedNotice;
                        }
                    }
                    MessageBox.Show( msg, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information );
                }

                editMode = DataHelper.EditMode.View;
                UpdateEditState();
                // Unlike Add mode, UpdateDateStamp is skipped under suppressAudit.
                if ( ! suppressAudit ) {
                    UpdateDateStamp();
                }
                if ( ! suppressAudit ) {
                    DataHelper.SetStatus( Messages.SavedStatus );
                }

                result = 0;
                if ( !suppressAudit ) {
                    DataHelper.SetProgress( 100 );

                }
            } else {
                // On failure, resultMessage carries the Commit error text rather than the
                // formatted message, and the dialog appears only when showMessages is true.
                result = 1;
                msg = string.Format( StringResolver.Get( -1292203743 ), code );
                resultMessage = error;
                if ( showMessages ) {
                    DialogLauncher.ShowMessageDialog( msg, error );
                }
            }
        }
        // Both branch ends lead here. An editMode other than Add or Edit passes all the checks,
        // enters neither branch and returns -1.
        return result;
    }
}
