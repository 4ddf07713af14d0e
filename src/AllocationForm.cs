/*
 * Recomputes the totals of an allocation document from its line grid, and queues ledger postings
 * for a document. RecalculateTotals sums the grid's DataTable and subtracts the discount. It then
 * applies the tax mode chosen in the mode combo, adds shipping for one payment mode, and writes
 * subtotal, quantity, tax, payable and outstanding amounts back into the editors. The two journal
 * methods read rows for a document through dataAccess and queue negated postings through
 * ledgerPoster into a BatchWriter the caller supplies. The reference-number methods keep codeEdit
 * and currentNumber equal.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

    public sealed partial class AllocationForm : XtraForm
    {
        /// <summary>
        /// Does nothing while the form is closing; otherwise every open form whose Name matches the
        /// resolved string is cast to ChildReportForm and has almk called on it, so the cast
        /// expects only that type to carry the name.
        /// </summary>
        void RefreshOpenForms()
        {
            if (isClosing)
            {
                return;
            }

            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                Form form = (Form)Application.OpenForms[i];

                if (form.Name.Equals(StringResolver.sen(-1292193928)))
                {
                    ((ChildReportForm)form).almk();
                }
            }
        }

        void LoadReferenceNumber()
        {
            // Copies the value read through itemUpdater into currentNumber as well, so the editor
            // and the field hold the same text.
            codeEdit.Text = itemUpdater.ReadValue();
            currentNumber = codeEdit.Text;
        }

        void ResetReferenceNumber()
        {
            // Puts a fixed resolved string in the editor and mirrors it into currentNumber, as
            // LoadReferenceNumber does.
            codeEdit.Text = StringResolver.sen(-1292802568);
            currentNumber = codeEdit.Text;
        }

        void RecalculateTotals()
        {
            decimal
                net, payable, subtotal, lineTotal, shipping, paid, tax, taxSum;
            int count;
            DataTable
                lines
                    = (DataTable)itemsGrid.DataSource;

            // Totals and counters are zeroed before the null check, so a grid with no DataTable
            // leaves itemsTotal and commissionTotal at zero and the editors untouched.
            subtotal
                = taxSum
                = lineTotal
                = 0;
            count = 0;
            itemsTotal = commissionTotal = 0;

            if (lines == null)
            {
                return;
            }

            foreach (DataRow dr in lines.Rows)
            {
                subtotal = subtotal + DataHelper.ToDecimal(dr[StringResolver.sen(-1292790349)]);
                itemsTotal = itemsTotal + DataHelper.ToDecimal(dr[StringResolver.sen(-1292803198)]);
                // Each row's tax is rounded before it is summed, so three rows of 0.335 at two
                // places give 1.02, where rounding the raw 1.005 once would give 1.00.
                taxSum = taxSum + Math.Round(DataHelper.ToDecimal(dr[StringResolver.sen(-1292725084)]), AppSettings.DecimalPlaces);
                lineTotal = lineTotal + DataHelper.ToDecimal(dr[StringResolver.sen(-1292127633)]);
                count++;
            }
            // Subtotal is rounded to TotalDecimals, while the other amounts use DecimalPlaces.
            subtotal = Math.Round(subtotal, AppSettings.TotalDecimals);
            decimal netValue
                = Convert.ToDecimal(netEdit.EditValue);

            subtotalEdit.EditValue = subtotal;
            quantityEdit.EditValue = itemsTotal;
            // The rounded discount comes off the subtotal before any tax is worked out, so tax
            // applies to the discounted amount.
            net = subtotal - Math.Round(Convert.ToDecimal(discountEdit.EditValue), AppSettings.DecimalPlaces);
            shipping = Convert.ToDecimal(shippingEdit.EditValue);

            // In this mode amountEdit is cleared and the summed per-row tax is shown, but it is
            // not added to net.
            if (modeCombo.Text.Equals(StringResolver.sen(-1292612818)))
            {
                amountEdit.EditValue = 0M;
                taxAmountEdit.EditValue = Math.Round(taxSum, AppSettings.DecimalPlaces);
            }
            else if (modeCombo.Text.Equals(StringResolver.sen(-1292730028)))
            {
                // This mode treats amountEdit as a percentage of net; when discountText matches,
                // the percentage applies to net times the fixed factor instead, so net 120 at 10
                // percent gives a base of 110.00 and tax 11.00, against 12.00 otherwise.
                if (discountText == StringResolver.sen(-1292517188))
                {
                    decimal taxBase = Math.Round(0.9166666666666666666666666667M * net, AppSettings.DecimalPlaces);
                    tax
                        = Math.Round(Convert.ToDecimal(amountEdit.EditValue) / 100 * taxBase, AppSettings.DecimalPlaces);
                }
                else
                {
                    tax
                        = Math.Round(Convert.ToDecimal(amountEdit.EditValue) / 100 * net, AppSettings.DecimalPlaces);
                }

                taxAmountEdit.EditValue = tax;
                net
                    = net + Convert.ToDecimal(taxAmountEdit.EditValue);
            }
            else
            {
                // Any other mode clears both tax editors, so net stays the discounted subtotal.
                amountEdit.EditValue = 0M;
                taxAmountEdit.EditValue = 0M;
                net
                    = net + Convert.ToDecimal(taxAmountEdit.EditValue);
            }

            // Shipping is added only for the matching payment mode.
            if (paymentMode.Equals(StringResolver.sen(-1292814085)))
            {
                payable = net + shipping;
            }
            else
            {
                payable = net;
            }
            
            // This rounding is away from zero, while the earlier Math.Round calls use the default
            // to-even rule; 10.125 at two places becomes 10.13 here.
            payable = Math.Round(payable, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);

            payableEdit.EditValue = payable;

            paid
                = Convert.ToDecimal(paidEdit.EditValue) + Convert.ToDecimal(advanceEdit.EditValue);

            // Only a positive balance is shown: payable 100 with 60 paid shows 40, while 120 paid
            // shows 0.
            if ((payable - paid) > 0)
            {
                changeEdit.EditValue = (payable - paid);
            }
            else
            {
                changeEdit.EditValue = 0M;
            }

            // The row count goes to ComboBinder once the totals are in the editors, and zqd runs
            // last.
            ComboBinder.UpdateWarehouseState(rateTypeCombo, showAllItems, count);

            zqd();
        }

        /// <summary>
        /// Adds the difference between the new and old amount to a column of every lineTable row
        /// matched by the filter built around key; old 50 and new 80 add 30 to each match, and
        /// equal amounts change nothing.
        /// </summary>
        void AdjustLineAmounts(string key, decimal newAmount, decimal oldAmount)
        {
            DataRow[] rr
                = lineTable.Select(StringResolver.sen(-1292127677) + key + StringResolver.sen(-1292823333));
            foreach (DataRow dr in rr)
            {
                dr[StringResolver.sen(-1292165291)]
                    = DataHelper.ToDecimal(dr[StringResolver.sen(-1292165291)]) + (newAmount - oldAmount);
            }
        }

        /// <summary>
        /// Queues a reversing posting (negated amount) and an insert record for each fetched
        /// row.
        /// </summary>
        void PostSalesJournal(string documentId, ref BatchWriter batch)
        {
            DataTable
                table = null;
            string
                account = string.Empty, query = string.Empty;
            decimal
                amount = 0M;

            dataAccess.SetQuery(StringResolver.sen(-1292194028));
            dataAccess.AddParameter(StringResolver.sen(-1292194612), (object)documentId);
            // A Fill result above zero ends the method before any row is processed.
            if (dataAccess.Fill(StringResolver.sen(-1292815181), ref table, true) > 0)
            {
                return;
            }

            foreach (DataRow row in table.Rows)
            {
                account = DataHelper.ToText(row[StringResolver.sen(-1292127566)]);
                amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292127633)]);

                // The posting uses the negated amount against ledgerAccount, while the insert
                // below stores it unchanged; a row of 250 posts -250 and records 250.
                ledgerPoster.PostMovement(account, ledgerAccount, (amount * -1), 0M, ref batch);

                // Each row's account and amount are recorded in an insert of their own.
                query = StringResolver.sen(-1292194593);
                batch.Begin(BatchOperation.Insert, StringResolver.sen(-1292820105));
                batch.SetSql(query);
                // The insert takes codeEdit's current value rather than documentId.
                batch.AddValue(StringResolver.sen(-1292194738), codeEdit.EditValue.ToString());
                batch.AddValue(StringResolver.sen(-1292165310), account);
                batch.AddValue(StringResolver.sen(-1292194736), amount);
                batch.EndStatement();
            }
        }

        void PostPaymentJournal(string documentId, ref BatchWriter batch)
        {
            DataTable
                table = null;

            string
                account = string.Empty;
            decimal
                amount = 0M;

            dataAccess.SetQuery(StringResolver.sen(-1292194715));
            dataAccess.AddParameter(StringResolver.sen(-1292194791), (object)documentId);
            if (dataAccess.Fill(StringResolver.sen(-1292815181), ref table, true) > 0)
            {
                return;
            }

            foreach (DataRow row in table.Rows)
            {
                account = DataHelper.ToText(row[StringResolver.sen(-1292165310)]);
                amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292194736)]);

                // Each row is reversed against ledgerAccount as in PostSalesJournal, but no
                // per-row insert is queued.
                ledgerPoster.PostMovement(account, ledgerAccount, (amount * -1), 0M, ref batch);
            }

            // A single delete filtered on documentId is queued after the loop, so it is added even
            // when the table has no rows, as long as Fill did not end the method early.
            batch.Begin(BatchOperation.Delete, StringResolver.sen(-1292194776));
            batch.AddWhere(StringResolver.sen(-1292194738), StringResolver.sen(-1292828373), documentId, string.Empty);
            batch.EndStatement();
        }
    }
