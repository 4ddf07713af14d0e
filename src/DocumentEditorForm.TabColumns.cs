/*
 * Event handlers for the document editor form's line grid, header editors and tabs. Grid edits go
 * through HandleCustomRowCellEdit, which turns negative quantities and amounts positive in place.
 * SaveSelectedRow and HandleRowCellClick read a row's cells, pass them through a RecordEntity or
 * an amount dialog, and write results back to the same row. Tab switches go through
 * ApplyTabColumns, which sets column visibility and order and then calls UpdateFieldStates with
 * suspendColumnUpdate set, so ApplyMethodToRows is skipped for that one call. Several handlers end
 * by calling UpdateTotals, and some also set isDirty.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using System.Data;
using System.Windows.Forms;

// This piece sat in namespace bravaDor; it is a piece of the global DocumentEditorForm (the
// pieces call each other's members), so it is joined to that class.
    public sealed partial class DocumentEditorForm : XtraForm
    {
        /// <summary>
        /// Reads the first selected row's cells and builds a RecordEntity from them and from the
        /// header selections. Only when record.aoxi() gives 0 are the record's values written back
        /// into the same row. The four rates and the unit price are set only when the record's
        /// value differs from the value read, so an unchanged cell is not set again. Note,
        /// quantity, subtotal, currency amount and extra value are always written in that branch.
        /// </summary>
        private void SaveSelectedRow(object sender, EventArgs e)
        {
            RecordEntity record;
            int rowHandle = -1;
            string lineId = string.Empty;
            string lineCode = string.Empty;
            string lineName = string.Empty;
            string lineNote = string.Empty;
            string emptyText = string.Empty;
            decimal unitPrice = decimal.Zero;
            decimal rateOne = decimal.Zero;
            decimal rateTwo = decimal.Zero;
            decimal rateThree = decimal.Zero;
            decimal rateFour = decimal.Zero;
            decimal quantity = decimal.Zero;
            decimal subtotal = decimal.Zero;
            decimal currencyAmount = decimal.Zero;
            decimal extraValue = decimal.Zero;
            decimal reserved = decimal.Zero;
            string currencyCode = string.Empty;
            // Every read sits in one try block. If a read throws, lineId is cleared, so no record
            // is built from partly read values. lineId is also empty when the cell is blank.
            try
            {
                // GetSelectedRows returns an empty array when no row is selected, so indexing [0]
                // throws and lands in the catch below. A null cell also throws on ToString().
                rowHandle = gridView.GetSelectedRows()[0];
                lineId = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764032)).ToString();
                lineCode = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292813052)).ToString();
                lineName = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292782629)).ToString();
                lineNote = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292763996)).ToString();
                // Convert.ToDecimal returns 0 for a null cell but throws for DBNull or non-numeric
                // text. Either throw clears lineId through the catch.
                quantity = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292803198)));
                rateOne = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292874886)));
                rateTwo = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292875628)));
                rateThree = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292875691)));
                rateFour = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292875758)));
                unitPrice = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292764141)));
                subtotal = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292790349)));
                extraValue = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292202894)));
                currencyCode = gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292745024)).ToString();
                currencyAmount = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.sen(-1292875567)));
            }
            catch (Exception)
            {
                lineId = string.Empty;
            }

            // Reached both after a failed read and for a row whose id cell is empty. The method
            // stops here without touching the grid.
            if (lineId.Equals(string.Empty))
            {
                MessageBox.Show(
                    string.Format(StringResolver.sen(-1292190919)), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return;
            }

            // methodComboEdit and accountLookUp must hold values. Their EditValue.ToString() calls
            // sit outside the try block above, so an exception from them is not caught here.
            record = new RecordEntity(lineCode, lineId, methodComboEdit.EditValue.ToString());
            record.eiq(afay);
            record.eio(lineName);
            record.eip(emptyText);
            record.eit(accountLookUp.EditValue.ToString());
            record.eiu(lineNote);
            record.eip(quantity);
            record.eiq(rateOne);
            record.eir(rateTwo);
            record.eis(rateThree);
            record.eit(rateFour);
            record.eiu(reserved);
            record.eiv(unitPrice);
            record.eiw(subtotal);
            record.eix(currencyAmount);
            record.eiv(afck);
            record.eiy(extraValue);
            record.eiw(currencyCode);

            // aoxi() is cast to int and compared with 0. Any other result leaves the row exactly
            // as it was read.
            if ((int)record.aoxi() == 0)
            {
                gridView.SetRowCellValue(rowHandle, StringResolver.sen(-1292763996), record.eio());

                gridView.SetRowCellValue(rowHandle, StringResolver.sen(-1292803198), record.aoxh());
                // Comparing against the value read skips writing a cell whose value the record
                // left unchanged.
                if (rateOne != record.eip())
                {
                    gridView.SetRowCellValue(rowHandle, StringResolver.sen(-1292874886), record.eip());
                }

                if (rateTwo != record.eiq())
                {
                    gridView.SetRowCellValue(rowHandle, StringResolver.sen(-1292875628), record.eiq());
                }

                if (rateThree != record.eir())
                {
                    gridView.SetRowCellValue(rowHandle, StringResolver.sen(-1292875691), record.eir());
                }

                if (rateFour != record.eis())
                {
                    gridView.SetRowCellValue(rowHandle, StringResolver.sen(-1292875758), record.eis());
                }

                if (unitPrice != record.eiu())
                {
                    gridView.SetRowCellValue(rowHandle, StringResolver.sen(-1292764141), record.eiu());
                }

                gridView.SetRowCellValue(rowHandle, StringResolver.sen(-1292790349), record.eiv());

                gridView.SetRowCellValue(rowHandle, StringResolver.sen(-1292875567), record.eiw());

                gridView.SetRowCellValue(rowHandle, StringResolver.sen(-1292202894), record.eix());
                // Called once, after all cell writes, so the grid reloads from its source a single
                // time.
                gridView.RefreshData();
            }
        }

        /// <summary>
        /// Sets amountEdit and the affl column from the method combo's text. One value locks the
        /// amount and shows affl beside colCustomerRef in extended mode. A second value hides affl,
        /// unlocks the amount, and fills it either from afag.GetDocumentRate, which also sets afco
        /// through its out parameter, or from carriedAmount, depending on afby. Any other text
        /// hides affl and locks the amount. The summary tab then hides affl regardless, and rows
        /// are updated unless suspendColumnUpdate is set.
        /// </summary>
        private void UpdateFieldStates(object sender, EventArgs e)
        {
            if (methodComboEdit.Text.Equals(StringResolver.sen(-1292612818)))
            {
                amountEdit.Enabled = false;
                if (isExtendedMode)
                {
                    affl.Visible = true;
                    int visibleIndex = colCustomerRef.VisibleIndex;
                    // Places affl one slot right of colCustomerRef. For example, with
                    // colCustomerRef at index 12, affl goes to 13. colCustomerRef is only shown in
                    // extended mode, which is also the only case in which affl is shown here.
                    affl.VisibleIndex = visibleIndex + 1;
                }
                else
                {
                    affl.Visible = false;
                }
            }
            else if (methodComboEdit.Text.Equals(StringResolver.sen(-1292730028)))
            {
                affl.Visible = false;

                amountEdit.Enabled = true;
                if (afby.Equals(StringResolver.sen(-1292827420)))
                {
                    amountEdit.EditValue = afag.GetDocumentRate(referenceEdit.Text, out afco);
                }
                else
                {
                    amountEdit.EditValue = carriedAmount;
                }
            }
            else
            {
                affl.Visible = false;

                amountEdit.Enabled = false;
            }

            // Runs after the method checks, so the summary tab overrides any earlier decision to
            // show affl. Setting VisibleIndex to -1 also takes it out of the column order.
            if (ReferenceEquals(tabs.SelectedTabPage, summaryTab))
            {
                affl.Visible = false;
                affl.VisibleIndex = -1;
            }

            // ApplyTabColumns sets suspendColumnUpdate before calling this method, so a tab switch
            // re-lays the fields without reapplying the method to every row. The flag is cleared
            // here, so the next combo change reapplies it.
            if (!suspendColumnUpdate)
            {
                ApplyMethodToRows();
            }
            else
            {
                suspendColumnUpdate = false;
            }
        }

        private void ReloadAll(object sender, EventArgs e)
        {
            UpdateTotals();
            UpdateTotals();
        }

        private void CheckSearchText(object sender, EventArgs e)
        {
            codeEdit.Text.Trim().Equals(currentCode);
        }

        /// <summary>
        /// afds is editable only on rows with a negative handle, which the grid uses for special
        /// rows such as the new-item row. Focusing a data row makes it read-only, overriding the
        /// per-tab setting from ApplyTabColumns.
        /// </summary>
        private void HandleFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (e.FocusedRowHandle < 0)
            {
                afds.OptionsColumn.AllowEdit = true;
            }
            else
            {
                afds.OptionsColumn.AllowEdit = false;
            }
        }

        /// <summary>
        /// Only normalises values in place. The quantity cell and the price, rate and
        /// currency-amount cells are rewritten when their value is negative; quantity is also
        /// rewritten when zero under one QuantityRule setting. It returns early for null or DBNull
        /// cells and for any other column.
        /// </summary>
        private void HandleCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            string fieldName = e.Column.FieldName;
            decimal quantity = decimal.Zero;
            object cellValue;
            decimal amount;
            int rowHandle = e.RowHandle;
            cellValue = e.CellValue;

            if (cellValue == null)
            {
                return;
            }

            if (ReferenceEquals(cellValue, DBNull.Value))
            {
                return;
            }

            if (fieldName.Equals(StringResolver.sen(-1292803198)))
            {
                quantity = Convert.ToDecimal(cellValue);
                // Positive quantities leave at once, so only zero or negative ones go further.
                if (!(quantity <= decimal.Zero))
                {
                    return;
                }

                // Under this QuantityRule value, a zero quantity becomes 1 and is written back. A
                // negative value is written back unchanged here and fixed below. For example, 0
                // becomes 1, while -3 stays -3 at this step.
                if (AppSettings.QuantityRule.Equals(StringResolver.sen(-1292827428)))
                {
                    if (quantity == decimal.Zero)
                    {
                        quantity = decimal.One;
                    }

                    gridView.SetRowCellValue(rowHandle, fieldName, quantity);
                }

                // A zero under any other rule, or a 1 from the step above, stops here. A negative
                // value such as -3 becomes 3 and is written again.
                if (!(quantity < decimal.Zero))
                {
                    return;
                }

                quantity = Math.Abs(quantity);
                gridView.SetRowCellValue(rowHandle, fieldName, quantity);
            }
            else if (fieldName.Equals(StringResolver.sen(-1292764141)) || fieldName.Equals(StringResolver.sen(-1292874886)) ||
                     fieldName.Equals(StringResolver.sen(-1292875628)) || fieldName.Equals(StringResolver.sen(-1292875691)) ||
                     fieldName.Equals(StringResolver.sen(-1292875758)) || fieldName.Equals(StringResolver.sen(-1292875567)))
            {
                // A negative amount is made positive, and both afar and hasNegativeAmounts are
                // raised. For example, -12.50 is written back as 12.50. Non-negative amounts leave
                // the cell and both flags untouched.
                amount = Convert.ToDecimal(cellValue);
                if (!(amount < decimal.Zero))
                {
                    return;
                }

                amount = Math.Abs(amount);
                afar = true;
                hasNegativeAmounts = true;
                gridView.SetRowCellValue(rowHandle, fieldName, amount);
            }
        }

        private void HandleReserved(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes null sender and args, so UpdateRemainingBalance must not rely on them. It then
        /// sets isDirty.
        /// </summary>
        private void OnRecalcClicked(object sender, EventArgs e)
        {
            UpdateRemainingBalance(null, null);
            isDirty = true;
        }

        /// <summary>
        /// Marking the spin event handled stops the editor's default spin step from changing the
        /// value. The method can be static because it uses only the event args.
        /// </summary>
        private static void OnSpinHandled(object sender, SpinEventArgs e)
        {
            e.Handled = true;
        }

        private void OnHelpClicked(object sender, EventArgs e)
        {
            DataHelper.SetStatus(Messages.van);
        }

        /// <summary>
        /// Opens SelectionDialog2 seeded with the current branchCode, reference and account. Only a
        /// result of 1 from hkt() takes the new branchCode from apbg(), calls UpdateTotals and sets
        /// isDirty. Any other result leaves everything as it was.
        /// </summary>
        private void OnEditRecordClicked(object sender, EventArgs e)
        {
            SelectionDialog2 dialog = new SelectionDialog2(StringResolver.sen(-1292191526), branchCode, referenceEdit.EditValue.ToString(), accountLookUp.EditValue.ToString());
            if (dialog.hkt() == 1)
            {
                branchCode = dialog.apbg();
                UpdateTotals();
                isDirty = true;
            }
        }

        /// <summary>
        /// Every tab switch re-lays the grid columns for the newly selected page.
        /// </summary>
        private void HandleTabPageChanged(object sender, TabPageChangedEventArgs e)
        {
            ApplyTabColumns();
        }

        private void OnDiscountValidated(object sender, EventArgs e)
        {
            // The credit check is given the change, not the new value. For example, baseAmount 100
            // and a new entry of 130 pass a difference of 30. baseAmount itself is not updated
            // here, so later edits are measured from the same base.
            decimal difference = Convert.ToDecimal(baseAmountEdit.EditValue) - baseAmount;
            if (afag.CheckCreditLimit(accountLookUp.EditValue.ToString(), difference, referenceEdit.EditValue.ToString(), true))
            {
                return;
            }

            // When the check fails, the key sequence is sent and the editor is reset to
            // baseAmount.
            SendKeys.Send(StringResolver.sen(-1292794871));
            baseAmountEdit.EditValue = baseAmount;
        }

        private void OnHelpVagClicked(object sender, EventArgs e)
        {
            DataHelper.SetStatus(Messages.vag);
        }

        private void RecalculateTotals2(object sender, EventArgs e)
        {
            // afas works as a one-shot skip: when it is set, this call only clears it and
            // recalculates nothing.
            if (afas)
            {
                afas = false;
                return;
            }

            decimal subtotal;

            decimal cost = Convert.ToDecimal(costEdit.EditValue);
            decimal unitPrice = decimal.Zero;
            decimal quantity = decimal.Zero;
            subtotal = decimal.Zero;
            decimal rateOne = decimal.Zero;
            decimal rateTwo = decimal.Zero;
            decimal rateThree = decimal.Zero;
            // Every row gets the header cost. Its subtotal is then recomputed from quantity,
            // price, cost and the three rates, and rounded to AppSettings.DecimalPlaces decimal places. For
            // example, with 2 places, 10.456 becomes 10.46.
            foreach (DataRow row in itemsTable.Rows)
            {
                unitPrice = DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]);
                quantity = DataHelper.ToDecimal(row[StringResolver.sen(-1292803198)]);

                rateOne = DataHelper.ToDecimal(row[StringResolver.sen(-1292875628)]);
                rateTwo = DataHelper.ToDecimal(row[StringResolver.sen(-1292875691)]);
                rateThree = DataHelper.ToDecimal(row[StringResolver.sen(-1292875758)]);

                subtotal = Messages.CalculateNet(quantity, unitPrice, cost, rateOne, rateTwo, rateThree);
                subtotal = Math.Round(subtotal, AppSettings.DecimalPlaces);

                row[StringResolver.sen(-1292745063)] = cost;

                row[StringResolver.sen(-1292790349)] = subtotal;

                // Rows that already hold one particular status value keep it. Every other row is
                // given a second value, so after this loop no row holds anything else.
                if (!DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
                {
                    row[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
                }
            }

            // Totals are recomputed once, after all rows are updated.
            UpdateTotals();
        }

        private void OnGroupPicked(object sender, EventArgs e)
        {
            // Only a result of 1 from ShowEditor stores the new costCenter and calls UpdateTotals.
            ValueEditorDialog dialog = new ValueEditorDialog(StringResolver.sen(-1292191193), costCenter);
            if (dialog.ShowEditor() == 1)
            {
                costCenter = dialog.GetValue();
                UpdateTotals();
            }
        }

        private void OnCodeBoxLeave(object sender, EventArgs e)
        {
            // generatedCode is filled from codeSequence only when it is empty or whitespace, so an
            // existing code is not replaced when the box loses focus. The text box is set to match
            // the new value.
            if (generatedCode.Trim().Equals(string.Empty))
            {
                generatedCode = codeSequence.ReadValue();
                generatedCodeEdit.Text = generatedCode;
                UpdateTotals();
            }
        }

        private void OnRefreshClicked(object sender, EventArgs e)
        {
            UpdateTotals();
        }

        private void HandleFormClosed(object sender, FormClosedEventArgs e)
        {
            // hjs() is called on afap when the form closes, and the call is skipped when afap is
            // null.
            if (afap != null)
            {
                afap.hjs();
            }
        }

        private void UpdateSummaryVisibility()
        {
            // generatedCodeEdit and pendingLabel show only for a positive balance.
            // Convert.ToDecimal turns a null EditValue into 0, which hides them.
            if (Convert.ToDecimal(balanceEdit.EditValue) > decimal.Zero)
            {
                generatedCodeEdit.Visible = true;
                pendingLabel.Visible = true;
                generateButton.Visible = false;
            }
            else
            {
                generatedCodeEdit.Visible = false;
                pendingLabel.Visible = false;
                generateButton.Visible = false;
            }

            if (!generatedCode.Trim().Equals(string.Empty))
            {
                generateButton.Enabled = false;
                return;
            }

            generateButton.Enabled = false;
        }

        private void OnReportClicked(object sender, EventArgs e)
        {
            // The launcher is built for the current account with afau passed through. qfj() is
            // called on it at once, and the launcher is not kept.
            ReportLauncher launcher = new ReportLauncher(accountLookUp.EditValue.ToString(), StringResolver.sen(-1292802915), afau);
            launcher.qfj();
        }

        /// <summary>
        /// Shows the notice at most once per distinct positive total, because afcr remembers the
        /// last total reported. Nothing is shown while auditSuppressed or afch is set, when
        /// AppSettings.ajtg is off, or when the total is zero or less. For example, totals of 50,
        /// 50 and then 70 give two notices.
        /// </summary>
        private void OnTotalChanged(object sender, EventArgs e)
        {
            decimal total = Convert.ToDecimal(costEdit.EditValue);
            if (auditSuppressed || afch || !AppSettings.ajtg ||
                !(total > decimal.Zero) || total == afcr)
            {
                return;
            }

            MessageBox.Show(StringResolver.sen(-1292191601), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            afcr = total;
        }

        /// <summary>
        /// Lays out the grid for the selected tab. On linesTab, columns take slots from a running
        /// columnIndex, and the optional columns still advance it when hidden, so their slot stays
        /// reserved. For example, with ShowRemark off, afgs gets -1 but afgr still lands at index
        /// 4. On summaryTab, fixed indexes 0 to 6 are used. Any other tab leaves the columns
        /// unchanged.
        /// </summary>
        private void ApplyTabColumns()
        {
            if (ReferenceEquals(tabs.SelectedTabPage, linesTab))
            {
                int columnIndex = 0;
                colReference.Visible = true;
                colUnitPrice.Visible = true;
                colQuantity.Visible = true;
                affl.Visible = true;
                colBatch.Visible = false;
                colWeight.Visible = false;
                afhe.Visible = false;
                afgs.Visible = AppSettings.ShowRemark;
                afgr.Visible = AppSettings.ShowUnitGroup;
                colDeliveryDate.Visible = AppSettings.ShowTax;
                colHold.Visible = AppSettings.ajri;
                colRateTwo.Visible = AppSettings.TrackUpdates;
                colRateThree.Visible = AppSettings.TrackUpdates;
                afds.OptionsColumn.AllowEdit = true;
                colLineNo.VisibleIndex = columnIndex;
                columnIndex++;
                afds.VisibleIndex = columnIndex;
                columnIndex++;
                colDescription.VisibleIndex = columnIndex;
                columnIndex++;
                if (!AppSettings.ShowRemark)
                {
                    afgs.VisibleIndex = -1;
                }
                else
                {
                    afgs.VisibleIndex = columnIndex;
                }

                columnIndex++;

                if (!AppSettings.ShowUnitGroup)
                {
                    afgr.VisibleIndex = -1;
                }
                else
                {
                    afgr.VisibleIndex = columnIndex;
                }

                columnIndex++;

                if (!AppSettings.ShowTax)
                {
                    colDeliveryDate.VisibleIndex = -1;
                }
                else
                {
                    colDeliveryDate.VisibleIndex = columnIndex;
                }

                columnIndex++;

                if (!AppSettings.ajri)
                {
                    colHold.VisibleIndex = -1;
                }
                else
                {
                    colHold.VisibleIndex = columnIndex;
                }

                columnIndex++;

                // The four optional slots fill indexes 3 to 6 whatever their visibility, so
                // colReference always lands at 7, colUnitPrice at 8 and colQuantity at 9.
                colReference.VisibleIndex = columnIndex;
                columnIndex++;
                colUnitPrice.VisibleIndex = columnIndex;
                columnIndex++;
                colQuantity.VisibleIndex = columnIndex;
                columnIndex++;

                // Extended mode appends subtotal, note and customer reference at indexes 10, 11
                // and 12. Otherwise these are hidden and columnIndex stays at 10.
                if (isExtendedMode)
                {
                    colSubtotal.Visible = true;
                    colSubtotal.VisibleIndex = columnIndex;
                    columnIndex++;

                    colNote.Visible = true;
                    colNote.VisibleIndex = columnIndex;
                    columnIndex++;

                    colCustomerRef.Visible = true;
                    colCustomerRef.VisibleIndex = columnIndex;
                    columnIndex++;
                }
                else
                {
                    colSubtotal.Visible = false;
                    colNote.Visible = false;
                    colCustomerRef.Visible = false;
                }

                colBatch.VisibleIndex = -1;
                colWeight.VisibleIndex = -1;
                afhe.VisibleIndex = -1;

                // Unlike the optional slots above, the rate columns take indexes only when shown,
                // so no slot is reserved for them. They land at 10 and 11 without extended mode
                // and at 13 and 14 with it.
                if (!AppSettings.TrackUpdates)
                {
                    colRateTwo.VisibleIndex = -1;
                    colRateThree.VisibleIndex = -1;
                }
                else
                {
                    colRateTwo.VisibleIndex = columnIndex;
                    columnIndex++;
                    colRateThree.VisibleIndex = columnIndex;
                    columnIndex++;
                }

                // UpdateFieldStates places affl next to colCustomerRef, so this call has to come
                // after colCustomerRef gets its index. The flag makes UpdateFieldStates skip
                // ApplyMethodToRows once and then clear itself, so a tab switch does not rewrite
                // rows.
                suspendColumnUpdate = true;
                UpdateFieldStates(null, null);
            }
            else if (ReferenceEquals(tabs.SelectedTabPage, summaryTab))
            {
                colReference.Visible = false;
                colUnitPrice.Visible = false;
                colSubtotal.Visible = false;
                colQuantity.Visible = false;
                colCustomerRef.Visible = false;
                affl.Visible = false;
                afgs.Visible = false;
                afgr.Visible = false;
                colDeliveryDate.Visible = false;
                colHold.Visible = false;
                afds.OptionsColumn.AllowEdit = false;
                // Fixed order: line number, afds and description, then in extended mode note,
                // batch, weight and afhe at indexes 3 to 6.
                colLineNo.VisibleIndex = 0;
                afds.VisibleIndex = 1;
                colDescription.VisibleIndex = 2;
                if (isExtendedMode)
                {
                    colNote.Visible = true;
                    colBatch.Visible = true;
                    colWeight.Visible = true;
                    afhe.Visible = true;
                    colNote.VisibleIndex = 3;
                    colBatch.VisibleIndex = 4;
                    colWeight.VisibleIndex = 5;
                    afhe.VisibleIndex = 6;
                }
                else
                {
                    colNote.Visible = false;
                    colBatch.Visible = false;
                    colWeight.Visible = false;
                    afhe.Visible = false;
                }

                colRateTwo.Visible = false;
                colRateThree.Visible = false;

                colReference.VisibleIndex = -1;
                colUnitPrice.VisibleIndex = -1;
                colQuantity.VisibleIndex = -1;
                colSubtotal.VisibleIndex = -1;
                colCustomerRef.VisibleIndex = -1;
            }
        }

        private void OnSearchClicked(object sender, EventArgs e)
        {
            // ShowDialog opens ReportForm3 modally for the trimmed code text, so control returns
            // here only after it closes.
            ReportForm3 reportForm = new ReportForm3(codeEdit.Text.Trim());
            reportForm.ShowDialog();
        }

        private void RefreshOpenForms()
        {
            // Walks Application.OpenForms by index and calls ReloadData on each form whose Name
            // matches one value. The cast relies on every form with that name being a ManagedForm.
            for (int index = 0; index < Application.OpenForms.Count; index++)
            {
                Form openForm = Application.OpenForms[index];
                if (!openForm.Name.Equals(StringResolver.sen(-1292191291)))
                {
                    continue;
                }
                ((ManagedForm)openForm).ReloadData();
            }
        }

        /// <summary>
        /// Acts only on clicks in the column that feeds amount. It reads the row's currency code,
        /// subtotal and amount, lets the user change the code and amount in AmountDialog, and
        /// converts them through afag.sex. It then writes the code, the amount (into two columns)
        /// and the converted value back to the row, and calls UpdateTotals.
        /// </summary>
        private void HandleRowCellClick(object sender, RowCellClickEventArgs e)
        {
            decimal amount = 0;
            decimal subtotal = 0;
            string currencyCode = string.Empty;
            AmountDialog dialog;
            string fieldName = string.Empty;

            // A null column, or a failure reading it, ends as an empty field name and an early
            // return.
            try
            {
                fieldName = e.Column.FieldName;
            }
            catch (Exception)
            {
                fieldName = string.Empty;
            }

            if (string.IsNullOrEmpty(fieldName))
            {
                return;
            }

            if (fieldName != StringResolver.sen(-1292875567))
            {
                return;
            }

            // Read failures are swallowed. Values read before the exception keep what was read,
            // later ones stay at 0 or empty, and the dialog still opens. Because currencyCode is
            // read first, a failure there leaves subtotal and amount at 0.
            try
            {
                currencyCode = gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024)).ToString();
                subtotal = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292790349)));
                amount = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567)));
                Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292203008)));
            }
            catch (Exception)
            {
            }

            dialog = new AmountDialog();
            dialog.SetCode(currencyCode);
            dialog.SetValue(amount);
            // Any result other than 1 from ShowEntry cancels the edit without touching the row.
            if (dialog.ShowEntry() != 1)
            {
                return;
            }

            currencyCode = dialog.GetCode();
            amount = dialog.GetValue();

            decimal converted = afag.sex(subtotal, amount, currencyCode);

            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292745024), currencyCode);

            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292875567), amount);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292203008), amount);
            gridView.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292725084), converted);
            UpdateTotals();
        }

        /// <summary>
        /// Edits the header amount, using afco as the dialog's starting code. On confirmation it
        /// stores the chosen code back in afco, sets amountEdit, and calls NormalizeQuantityEdit
        /// with null sender and args.
        /// </summary>
        private void OnEditAmountClicked(object sender, EventArgs e)
        {
            decimal amount = Convert.ToDecimal(amountEdit.EditValue);

            AmountDialog dialog = new AmountDialog();
            dialog.SetCode(afco);
            dialog.SetValue(amount);
            if (dialog.ShowEntry() != 1)
            {
                return;
            }

            afco = dialog.GetCode();
            amountEdit.EditValue = dialog.GetValue();
            NormalizeQuantityEdit(null, null);
        }

        private void OnAmountEnter(object sender, EventArgs e)
        {
            // Entering the amount box opens the same dialog as the button, with the same sender
            // and args.
            OnEditAmountClicked(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only when disposing is true. The
            // base form is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
