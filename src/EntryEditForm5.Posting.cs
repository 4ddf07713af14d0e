/*
 * Posts a document's values to journal, stock and per-line records through one BatchWriter passed
 * by reference, and loads a stored document back into the form. Every query here, whether through
 * batch.Query or database.Fill, treats a nonzero return as failure and leaves its method early.
 * The methods share form state. oce numbers journal lines across PostDistribution calls, and oeu
 * collects the VD totals that SaveAmounts subtracts. ComboBinder.Distribute fills totalRows for
 * PostLedgerEntries and SumAmounts, and LoadRows fills itemsTable, which CheckMismatches compares
 * against customersTable.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MRG.Controls.UI;

public sealed partial class EntryEditForm5 : XtraForm
{

    /// <summary>
    /// Selects parent and child pairs from TABFAMI for the entry type and posts one journal line
    /// per qualifying row into batch. entryType picks the column pair: VD, CE, AD, DV and RC each
    /// map to a value column and a flag column. VD and CE take the posted value from
    /// calculator.sfb. The other types take it from the row, then apply the header discount and,
    /// for AD and DV, tax. Each posted line increments oce before AddJournalLine, so line numbers
    /// keep rising across calls.
    /// </summary>
    private void PostDistribution(ref BatchWriter batch, string account, string entryType, string documentNumber, DateTime entryDate )
    {
        decimal amount = 0;
        string valueColumn="";
        string flagColumn="";
        string  code = string.Empty; 
        string  productCode = string.Empty;
        string  sql = string.Empty;
        decimal postedValue = 0;
        decimal taxRate = 0;
        string  taxCode = string.Empty;
        decimal  discount = 0;
        decimal  taxValue = 0;
        if (entryType.Equals("VD"))
        {
            valueColumn = "odn";
            flagColumn = "odv";
        }
             
        else if (entryType.Equals("CE"))
        {
            valueColumn = "odo";
            flagColumn = "odv";
        }
           
        else if (entryType.Equals("AD"))
        {
            valueColumn = "odp";
            flagColumn = "odx";
        }
             
        else if (entryType.Equals("DV"))
        {
            valueColumn = "odq";
            flagColumn = "ody";
        }
           
        else if (entryType.Equals("RC"))
        {
            valueColumn = "odr";
            flagColumn = "odz";
        }
            
        code = (codeEdit.Text).Trim();
        // The join pairs each parent t1 with children t2 exactly one NIVEL deeper whose CODIGO
        // begins with the parent's CODIGO. A pair qualifies only when both value columns are
        // nonzero and the parent's flag column is 1. AD and DV also return the child code as
        // CODMATERIA.
        if (entryType.Equals("AD") || entryType.Equals("DV"))
        {
            sql = "select t1.PRODUZIDO,t1.CODIGO,t2.CODIGO as CODMATERIA from TABFAMI t1,tabfami t2 where ( t1.NIVEL+1 = t2.NIVEL) and substr(t2.CODIGO,1,length(t1.CODIGO)) = t1.CODIGO and ( t1." + valueColumn + "  <>  0) and ((t1." + flagColumn + "  =  1)) and (t2." + valueColumn + "  <>  0)";
        }
        else
        {
            sql = "select t1.PRODUZIDO,t1.CODIGO from TABFAMI t1,tabfami t2 where ( t1.NIVEL+1 = t2.NIVEL) and substr(t2.CODIGO,1,length(t1.CODIGO)) = t1.CODIGO and ( t1." + valueColumn + "  <>  0) and ((t1." + flagColumn + "  =  1)) and (t2." + valueColumn + "  <>  0)";
        }
        postedValue = 0;
        DataTable ldt_query = null;

        // Query mode runs the SQL straight into ldt_query. A nonzero result ends the method before
        // any line is posted.
        batch.mdu(BatchWriter.BatchOperation.Query);
        batch.SetSql(sql);
        batch.AddValue("string_1", code);
        if (batch.Query(ref ldt_query) > 0)
            return;

        foreach (DataRow ldr_generated in ldt_query.Rows)
        {
            amount = DataHelper.ToDecimal(ldr_generated[StringResolver.sen(-1292507873)]);
            productCode = DataHelper.ToText(ldr_generated[StringResolver.sen(-1292507858)]);
            if (entryType.Equals("VD") || entryType.Equals("CE"))
            {
                // In this branch the posted value comes from calculator.sfb; the amount read from
                // the row above is not used.
                postedValue = calculator.sfb(code, (typeCombo.Text), Convert.ToDecimal(rateEdit.EditValue), productCode, entryType, ref batch);
                // A zero or negative result posts no line and consumes no line number, but for VD
                // it is still added to oeu below.
                if (postedValue > 0)
                {
                    // For CE only, the product code is replaced by the one ledgerPoster.aeyp
                    // returns for the selected type. This happens when the separate-return setting
                    // is on or the company matches AccountTypes.acdn.
                    if ((AppSettings.SeparateReturnAccount && entryType.Equals("CE")) || (companyId.Equals(AccountTypes.acdn) && entryType.Equals("CE")))
                    {
                        productCode = ledgerPoster.aeyp((typeComboBox.EditValue).ToString());
                    }

                    oce = oce + 1;
                    ledgerPoster.AddJournalLine(productCode, postedValue, documentNumber, oce, code, "1", entryDate, "0", account, Convert.ToString(codeEdit2.EditValue), Convert.ToString(typeCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyf, string.Empty, ref batch);
                }

                // oeu is not reset here, so it grows across rows and calls. SaveAmounts subtracts
                // it from the ofq total when it computes percentage-based amounts.
                if (entryType.Equals("VD"))
                {
                    oeu += postedValue;
                }
            }
            else
            {
                // Rows with a zero or negative amount are skipped entirely and do not consume a
                // line number.
                if (amount > 0)
                {
                    // The discount and tax deductions apply only when actionCombo reads S.
                    // Otherwise the row amount is posted after the final rounding alone, and RC
                    // never gets tax.
                    if (actionCombo.Text.Equals("S"))
                    {
                        discount = Convert.ToDecimal(ofm.EditValue);
                        if (discount > 0)
                        {
                            // For example, amount 200 with discount 5 gives rateio 10, leaving
                            // 190. This rounding uses the default to-even mode, unlike the
                            // away-from-zero rounding before posting.
                            decimal rateio = (discount / 100) * amount;
                            amount -= Math.Round(rateio,AppSettings.DecimalPlaces);
                        }
                        if (entryType.Equals("AD") || entryType.Equals("DV"))
                        {
                            // Tax rate and code come from the row. calculator.sex receives the
                            // discounted but not yet rounded amount, and its result is subtracted
                            // from the rounded amount only when the rate is positive.
                            taxRate = DataHelper.ToDecimal(ldr_generated[StringResolver.sen(-1292745129)]);
                            taxCode = DataHelper.ToText(ldr_generated[StringResolver.sen(-1292657885)]);
                            taxValue = calculator.sex(amount, taxRate, taxCode);
                            amount = Math.Round(amount, AppSettings.DecimalPlaces);
                            if (taxRate > 0)
                                amount -= taxValue;
                        }
                    }

                    // Final rounding is away from zero. With 2 decimal places, 10.125 becomes
                    // 10.13, where the default to-even mode would give 10.12.
                    amount = Math.Round(amount, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
                    oce = oce + 1;
                    ledgerPoster.AddJournalLine(productCode, amount, documentNumber, oce, code, "1", entryDate, "0", account, Convert.ToString(codeEdit2.EditValue), Convert.ToString(typeCombo.EditValue), Convert.ToDecimal(rateEdit.EditValue), DefaultOptions.aeyf, string.Empty, ref batch);
                }
            }

        }
    }


    /// <summary>
    /// Recomputes the four stored amounts odn, odo, odp and odq and queues one update of them for
    /// the current code. Each amount has its own mode field: odr, ods, odt and odu. Only mode 5
    /// recomputes an amount; any other mode keeps the value already in the field, such as the one
    /// LoadRecord read. The four column names match the value columns PostDistribution selects for
    /// VD, CE, AD and DV.
    /// </summary>
    private void SaveAmounts(ref BatchWriter batch)
    {
        if (odr == 5)
        {
            // With flag 1 the amount is a percentage of the ofq total minus oeu: odz 10, ofq 1000
            // and oeu 200 give 80. When oeu exceeds ofq the negative result is clamped to 0. With
            // any other flag, odz is copied as a fixed amount.
            if (odv == 1)
            {
                odn = odz / 100 * (Convert.ToDecimal(ofq.EditValue) - oeu);
                if (odn < 0)
                    odn = 0;
            }
            else
                odn = odz;
        }

        // The remaining three blocks repeat the same rule with their own fields: ods, odw and oea
        // for odo; odt, odx and oeb for odp; odu, ody and oec for odq.
        if (ods == 5)
        {
            if (odw == 1)
            {
                odo = oea / 100 * (Convert.ToDecimal(ofq.EditValue) - oeu);
                if (odo < 0)
                    odo = 0;
            }
            else
                odo = oea;
        }

        if (odt == 5)
        {
            if (odx == 1)
            {
                odp = oeb / 100 * (Convert.ToDecimal(ofq.EditValue) - oeu);
                if (odp < 0)
                    odp = 0;
            }
            else
                odp = oeb;
        }

        if (odu == 5)
        {
            if (ody == 1)
            {
                odq = oec / 100 * (Convert.ToDecimal(ofq.EditValue) - oeu);
                if (odq < 0)
                    odq = 0;
            }
            else
                odq = oec;
        }

        // All four amounts are written in one statement keyed on the trimmed header code, whether
        // or not any of them changed.
        string code = (codeEdit.Text).Trim();
       
            batch.Begin(BatchWriter.BatchOperation.Update, "unable to update 1st script");
            batch.AddValue("odn", odn);
            batch.AddValue("odo", odo);
            batch.AddValue("odp", odp);
            batch.AddValue("odq", odq);
            batch.AddWhere("codigo", "=", code, string.Empty);
            batch.EndStatement();
       

    }
    
    /// <summary>
    /// Queues stock reversals for the lines the CodigoNivel query returns for code, then one
    /// Execute statement. Each line's quantity is posted with its sign flipped, both as a movement
    /// and as a settlement. This is the opposite sign to the one PostLedgerEntries passes to the
    /// same two calls.
    /// </summary>
    private void PostReversals(string code, ref BatchWriter batch)
    {
        string itemCode = string.Empty; decimal quantity = 0; string sql = string.Empty;
        database.SetQuery("CodigoNivel");
        database.AddParameter("Bind2", code);
         DataTable ldt_query = null;
        // A nonzero Fill result returns before anything is queued, including the Execute
        // statement.
        if (database.Fill(StringResolver.sen(-1292815181), ref ldt_query, true) > 0)
        {
            return;
        }

        foreach (DataRow ldr_generated in ldt_query.Rows)
        {
            itemCode = DataHelper.ToText(ldr_generated[StringResolver.sen(-1292127566)]);
            quantity = DataHelper.ToDecimal(ldr_generated[StringResolver.sen(-1292127334)]);
            // Both calls receive the same negated quantity: 4 becomes -4, and a stored -2 becomes
            // 2.
            stockPoster.PostMovement(itemCode, stockCode, quantity * (-1), 0, ref batch);
            stockPoster.PostSettlement(itemCode, stockCode, quantity * decimal.MinusOne, 0, ref batch);
        }

        sql = StringResolver.sen(-1292024276);
        batch.Begin(BatchWriter.BatchOperation.Execute, StringResolver.sen(-1292820105));
        batch.SetSql(sql);
        batch.AddValue("Bind8", (codeEdit.EditValue).ToString());
        batch.AddValue("Bind3", itemCode);
        batch.AddValue("Bind5", quantity);
        batch.EndStatement();
    }


    /// <summary>
    /// Merges the per-item quantities left by ComboBinder.Distribute into stored rows keyed by
    /// document and item, continuing only when the nivelpai query succeeds. Each item posts a stock
    /// movement and settlement for its quantity. It then either inserts a new row or adds its
    /// quantity to the stored one. Rows that end at zero quantity are deleted at the end.
    /// </summary>
    private void PostLedgerEntries(ref BatchWriter batch, string document)
    {

        string itemCode;
        decimal quantity;
        string documentCode;
        string key = string.Empty;
        key = ""; itemCode = ""; documentCode = "";
        string sql = string.Empty;
        quantity = 0;
        decimal currentQuantity = 0;
        currentQuantity = 0;
        key = document;
        sql = "nivelpai";

       
        DataTable ldt_gerados = null;
        batch.mdu(BatchWriter.BatchOperation.Query);
        batch.SetSql(sql);
        batch.AddValue("Bind8", key);
        if (batch.Query(ref ldt_gerados) > 0)
            return;

        // ResetSummary runs before Distribute. Distribute receives totalRows by reference together
        // with the grid data, the ofm and ofl values, the action and fixedPrice, and the loop
        // below reads the rows it leaves there.
        ResetSummary();
        
        
        ComboBinder.Distribute((DataTable)gridControl.DataSource, ref totalRows, totalRows, Convert.ToDecimal(ofm.EditValue), Convert.ToDecimal(ofl.EditValue), database, (actionCombo.EditValue).ToString(), fixedPrice,false);
        
        foreach (DataRow ldr_generated_2 in totalRows.Rows)
        {
            itemCode = DataHelper.ToText(ldr_generated_2[StringResolver.sen(-1292165310)]);
            quantity = DataHelper.ToDecimal(ldr_generated_2[StringResolver.sen(-1292165291)]);
            documentCode = key;
            // TryGetAmount reports whether a stored row exists for this document and item, and
            // sets currentQuantity only then. The quantity is rounded away from zero after the
            // lookup but before any posting.
            bool result=TryGetAmount(documentCode, itemCode, ref currentQuantity);
            quantity = Math.Round(quantity, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
            if (!result)
            {
                stockPoster.PostMovement(itemCode, stockCode, quantity, 0, ref batch);
                stockPoster.PostSettlement(itemCode, stockCode, quantity, decimal.Zero, ref batch);
                batch.Begin(BatchWriter.BatchOperation.Insert, "huge insert");
                batch.AddValue("Bind8", documentCode);
                batch.AddValue("Bind5", itemCode);
                batch.AddValue("Bind3", quantity);
                batch.EndStatement();
            }
            else
            {
                stockPoster.PostMovement(itemCode, stockCode, quantity, decimal.Zero, ref batch);
                stockPoster.PostSettlement(itemCode, stockCode, quantity, decimal.Zero, ref batch);
                // An existing row takes the sum of stored and new quantity. For example, stored 3
                // plus 2 gives 5, and stored 3 plus -3 gives 0.
                batch.Begin(BatchWriter.BatchOperation.Update, "nivelpai update");
                batch.AddValue("Bind3", (currentQuantity + quantity));
                batch.AddWhere("Bind8", "=", documentCode, "and");
                batch.AddWhere("Bind5", "=", itemCode, string.Empty);
                batch.EndStatement();
            }
        }

        // Removes rows whose quantity is 0, such as ones a negative quantity brought back to zero
        // in the loop above.
        batch.Begin(BatchWriter.BatchOperation.Delete, "uodate");
        batch.AddWhere("Bind3", "=", 0, string.Empty);
        batch.EndStatement();
    }
    
    /// <summary>
    /// For each item row of type CE, compares the expected row count, quantity times factor, with
    /// the number of customersTable rows sharing its key. Mismatches are listed in a Portuguese
    /// message. Returns 0 to go on and 1 to stop. It returns 1 when there are mismatches and
    /// askToContinue is false, or when the user answers No. It returns 0 when there are none, when
    /// itemsTable is null, or when the user answers Yes.
    /// </summary>
    private int CheckMismatches(bool askToContinue)
    {
        string message;
        int quantity = 0;
        int result = 0;
        string itemCode = string.Empty; 
        message = "";

        int count = 0;
        string key = string.Empty;
        int expected = 0;
        int missing = 0;
        decimal factor = 0;
        result = 0;
        count = 0;
        quantity = 0;
        missing = 0;

        if (itemsTable == null)
            return 0;
        
    
        message = "Existem itens sem código fiscal!\n\n";
        foreach (DataRow ldr_generated in itemsTable.Rows)
        {
           
            quantity = 0;

            key = DataHelper.ToText(ldr_generated[StringResolver.sen(-1292813052)]);
            quantity = DataHelper.ToInt(ldr_generated[StringResolver.sen(-1292803198)]);
            itemCode = DataHelper.ToText(ldr_generated[StringResolver.sen(-1292764032)]);
            factor = DataHelper.ToDecimal(ldr_generated[StringResolver.sen(-1292202894)]);
            // The product is rounded to whole rows as the serial dialog rounds its cap, so
            // quantity 2 with factor 2.5 expects 5.
            expected = (int)Math.Round(quantity * factor, 0);
            string itemType = DataHelper.ToText(ldr_generated[StringResolver.sen(-1292658103)]);
           
            if (itemType.Equals("CE"))
            {
                // CountRowsOfType counts customersTable rows whose key equals this row's key. A CE
                // item with quantity 3 and factor 1 therefore needs exactly three such rows.
                count = CountRowsOfType(key);
                if (expected != count)
                {
                    message = message + "Codigo: " + itemCode + " | " + "Descrição: " + (DataHelper.ToText(ldr_generated[StringResolver.sen(-1292782629)])) + "\n";
                    missing++;
                }
            }
            
        }

        message = message + "\n";
        if (askToContinue)
            message = message + "Deseja continuar?";

        // The message is built in full in every case, but it is shown only when missing is above
        // zero.
        if (missing > 0)
        {
            // Without the prompt, the warning appears only when suppressAudit is false, but the
            // result is 1 either way.
            if (!askToContinue)
            {
                if (!suppressAudit)
                    MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                result = 1;
            }
            else if (MessageBox.Show(message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Counts customersTable rows whose key column, the same column CheckMismatches reads from
    /// itemsTable, equals key. A key with no match gives 0.
    /// </summary>
    private int CountRowsOfType(string key)
    {
        int count = 0;
        foreach (object obj in customersTable.Rows)
        {
            if (DataHelper.ToText(((DataRow)obj)[StringResolver.sen(-1292813052)]).Equals(key))
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Counts customersTable rows whose code column equals code, using the same linear scan as
    /// CountRowsOfType. No match gives 0.
    /// </summary>
    private int CountRowsByCode(string code)
    {
        int count = 0;
        foreach (object obj in customersTable.Rows)
        {
            if (DataHelper.ToText(((DataRow)obj)[StringResolver.sen(-1292234194)]).Equals(code))
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Runs the query for the given unit and passes each returned row's key and three text columns
    /// to calculator.sew into batch. Returns false when the query returns nonzero and true
    /// otherwise, including when no rows came back.
    /// </summary>
    private bool PostSummary(string unit, ref BatchWriter batch)
    {
        string sql = string.Empty;
        
            sql = "what?material";
            
            batch.mdu(BatchWriter.BatchOperation.Query);
            batch.SetSql(sql);
            batch.AddValue("Bind9", unit);
            DataTable ldt_query = null;
            if (batch.Query(ref ldt_query) > 0)
                return false;

            foreach (DataRow ldr_generated in ldt_query.Rows)
            {
                string key = DataHelper.ToText(ldr_generated[StringResolver.sen(-1292813052)]);
                calculator.sew(key, DataHelper.ToText(ldr_generated[StringResolver.sen(-1292813033)]), DataHelper.ToText(ldr_generated[StringResolver.sen(-1292149384)]), DataHelper.ToText(ldr_generated[StringResolver.sen(-1292764032)]), ref batch);
            }
            return true;
        
    }

    /// <summary>
    /// Queues calculator postings for every customersTable row. When oeo is set, it first deletes
    /// each row's existing records. Nothing happens when suppressAudit is set, unless oeo is also
    /// set.
    /// </summary>
    private void PostAllEntries(ref BatchWriter batch)
    {

        if (suppressAudit && !oeo)
            return;

        string code = string.Empty;
        string lineCode = string.Empty; 
        string key = string.Empty;
        key = "";

        // The unit summary and the company-level calculator call happen only for new records. The
        // summary also needs the setting CostingMethod to be 0.
        if (editMode == DataHelper.EditMode.Add )
        {
            code = currentNumber.Trim();
            if ((int)AppSettings.CostingMethod == 0)
            {
                PostSummary(code, ref batch);
            }

            calculator.ReverseStock(code, companyId, ref batch);
        }
            
       
        // With oeo every row is marked I. The A branch below then never runs, and every row goes
        // through the delete path.
        if (oeo)
        {
            foreach (object obj in customersTable.Rows)
            {
                ((DataRow)obj)[StringResolver.sen(-1292789343)] = "I";
            }
        }
        
        foreach (DataRow ldr_generated in customersTable.Rows)
        {
            // code is reset to the header text on every row, replacing the currentNumber value
            // used above for new records.
            code = (codeEdit.Text).Trim();
            lineCode = DataHelper.ToText(ldr_generated[StringResolver.sen(-1292149093)]);
            // Rows in state A use a key prefixed with the header code, so code 100 and row key 3
            // give 1003. Rows in state I, or any other state, use the row key alone.
            if (DataHelper.ToText(ldr_generated[StringResolver.sen(-1292789343)]).Equals("A"))
            {
                key = code + DataHelper.ToText(ldr_generated[StringResolver.sen(-1292813052)]);
                calculator.sex(DataHelper.ToText(ldr_generated[StringResolver.sen(-1292149093)]), DataHelper.ToText(ldr_generated[StringResolver.sen(-1292764032)]), key, DataHelper.ToText(ldr_generated[StringResolver.sen(-1292149384)]), code, companyId, Convert.ToString(typeComboBox.EditValue), DataHelper.ToDecimal(ldr_generated[StringResolver.sen(-1292764141)]), ref batch );
                if ((int)AppSettings.CostingMethod == 0)
                {
                    calculator.sew(key, code, DataHelper.ToText(ldr_generated[StringResolver.sen(-1292149384)]), companyId, (typeComboBox.EditValue).ToString(), DataHelper.ToText(ldr_generated[StringResolver.sen(-1292764032)]), lineCode,ref batch );
                }
            }
            else if (DataHelper.ToText(ldr_generated[StringResolver.sen(-1292789343)]).Equals("I"))
            {
                key = DataHelper.ToText(ldr_generated[StringResolver.sen(-1292813052)]);
                // The two deletes, first by line code and then by line code and key, run only
                // under oeo. Apart from them, this branch makes the same calculator calls as the
                // final else.
                if (oeo)
                {
                    lineCode = DataHelper.ToText(ldr_generated[StringResolver.sen(-1292149093)]);
                    batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292534099));
                    batch.AddWhere("Bind8", "=", lineCode, StringResolver.sen(-1292827653));
                    batch.EndStatement();
                    batch.Begin(BatchWriter.BatchOperation.Delete, StringResolver.sen(-1292616791));
                    batch.AddWhere("Bind8", "=", lineCode, "and");
                    batch.AddWhere("Bind5", "=", key, StringResolver.sen(-1292827653));
                    batch.EndStatement();
                }
                calculator.sex(DataHelper.ToText(ldr_generated[StringResolver.sen(-1292149093)]), DataHelper.ToText(ldr_generated[StringResolver.sen(-1292764032)]), key, DataHelper.ToText(ldr_generated[StringResolver.sen(-1292149384)]), code, companyId, Convert.ToString(typeComboBox.EditValue), DataHelper.ToDecimal(ldr_generated[StringResolver.sen(-1292764141)]), ref batch);
                if ((int)AppSettings.CostingMethod == 0)
                {
                    calculator.sew(key, code, DataHelper.ToText(ldr_generated[StringResolver.sen(-1292149384)]), companyId, (typeComboBox.EditValue).ToString(), DataHelper.ToText(ldr_generated[StringResolver.sen(-1292764032)]), lineCode, ref batch);
                }
            }
            else
            {
                key = DataHelper.ToText(ldr_generated[StringResolver.sen(-1292813052)]);
                calculator.sex(DataHelper.ToText(ldr_generated[StringResolver.sen(-1292149093)]), DataHelper.ToText(ldr_generated[StringResolver.sen(-1292764032)]), key, DataHelper.ToText(ldr_generated[StringResolver.sen(-1292149384)]), code, companyId,Convert.ToString(typeComboBox.EditValue), DataHelper.ToDecimal(ldr_generated[StringResolver.sen(-1292764141)]), ref batch);
                if ((int)AppSettings.CostingMethod ==  0)
                {
                    calculator.sew(key, code, DataHelper.ToText(ldr_generated[StringResolver.sen(-1292149384)]), companyId, (typeComboBox.EditValue).ToString(), DataHelper.ToText(ldr_generated[StringResolver.sen(-1292764032)]), lineCode,ref batch);
                }
            }
        }
    }

    /// <summary>
    /// Looks up the stored row for document and item. Returns true and sets amount from the first
    /// row only when one exists. On a nonzero Fill result, a null table or no rows, it returns
    /// false and leaves amount as the caller passed it.
    /// </summary>
    private bool TryGetAmount(string document, string itemCode, ref decimal amount)
    {
        bool found = false;
        database.SetQuery("GrelhaStkRegisto");
        database.AddParameter("BIND3", document);
        database.AddParameter("Bind5", itemCode);
        DataTable ldt_query = null;
        if (database.Fill(StringResolver.sen(-1292815181), ref ldt_query, true) > 0)
            return found;


        if (ldt_query == null)
            return found;
        if (ldt_query.Rows.Count > 0)
        {
            found = true;
            amount = DataHelper.ToDecimal(ldt_query.Rows[0][StringResolver.sen(-1292194736)]);
        }
       
        return found;
    }

    /// <summary>
    /// Adds up the same totalRows column that PostLedgerEntries reads as each item's quantity, so
    /// the total reflects the rows left by the last Distribute call. An empty table gives 0.
    /// </summary>
    private decimal SumAmounts()
    {
        decimal total = 0;
       
        foreach (DataRow ldr_generated in totalRows.Rows)
        {
            total += DataHelper.ToDecimal(ldr_generated[StringResolver.sen(-1292165291)]);
            
        }

        return total;
    }

    /// <summary>
    /// Loads the stored document with this id into the header controls and fields, then its detail,
    /// item rows and totals, and switches the form to Edit mode. A nonzero Fill result leaves the
    /// form untouched. Otherwise the form is reset, and it stays reset when no row came back.
    /// </summary>
    private void LoadRecord(string id)
    {
        database.SetQuery("LUCLAnalytics");
        database.AddParameter("Bind2_7", id);

        DataTable ldt_gereadas = null;
        if (database.Fill(StringResolver.sen(-1292815181), ref ldt_gereadas, true) > 0)
            return;

        ResetForm();
        // Unless oeq is set, the record lock is taken as soon as the query succeeds, before it is
        // known whether a row exists.
        if (!oeq) { categoryLookup.SetLock(id, debitAccount, true, DataHelper.GetMachineName(), AccessChecker.AccessLevel2); }

        if (ldt_gereadas != null)
        {
            if (ldt_gereadas.Rows.Count > 0)
            {
                codeEdit.EditValue = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292813033)]);
                codeEdit2.EditValue = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292803106)]);
                // Several columns fill more than one target. warehouseCode and typeComboBox share
                // one column, as do odj, supplierLookUp and odf. The same holds for the pairs
                // odk/odg, odl/odh and odm/odi, and later for ofl and oew.
                warehouseCode = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292199483)]); typeComboBox.EditValue = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292199483)]);
                dateEdit.EditValue = DataHelper.ToDbValue(ldt_gereadas.Rows[0][StringResolver.sen(-1292807496)]);
                customerLookUp.EditValue = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292803160)]);
                odj = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292181257)]);
                odk = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292026482)]);
                odl = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292026465)]);
                odm = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292026452)]);
                supplierLookUp.EditValue = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292181257)]);
                odf = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292181257)]);
                odg = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292026482)]);
                odh = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292026465)]);
                odi = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292026452)]);
                typeCombo.EditValue = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292812728)]);
                rateEdit.EditValue = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292803073)]);
                ohn.EditValue = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292807592)]);
                ofq.EditValue = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292782082)]);
                ofm.EditValue = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292209551)]);
                actionCombo.EditValue = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292745119)]);
                ofo.EditValue = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292875567)]);
                ofn.EditValue = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292203579)]);
                ofn.EditValue = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292203579)]);
                amountEdit.EditValue = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292203979)]);
                // These four stored amounts are the values SaveAmounts keeps for any amount whose
                // mode is not 5.
                odn = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292027328)]);
                odo = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292027310)]);
                odp = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292027292)]);
                odq = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292027274)]);
                ocs = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292203566)]);
                oct = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292203551)]);
                ocu = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292203535)]);
                ocv = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292203635)]);
                ocw = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292203619)]);
                ocx = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292512559)]);
                ocz = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292026435)]);
                oda = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292026547)]);
                odb = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292203605)]);
                // oek becomes lower-case true or false when the boolean column holds a value.
                // Otherwise it takes the text of another column.
                if (DataHelper.ToNullableBool(ldt_gereadas.Rows[0][StringResolver.sen(-1292209282)]).HasValue)
                {
                    string value = DataHelper.ToBool(ldt_gereadas.Rows[0][StringResolver.sen(-1292209282)]).ToString();
                    oek = value.ToLower();
                }
                else
                    oek = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292209400)]);
                ohp.EditValue = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292209373)]);
                ojo.EditValue = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292203705)]);
                oho.EditValue = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292511963)]);
                fixedPrice = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292657885)]);
                ofl.EditValue = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292478179)]);
                oew = DataHelper.ToDecimal(ldt_gereadas.Rows[0][StringResolver.sen(-1292478179)]);
                oiv.EditValue = DataHelper.ToText(ldt_gereadas.Rows[0][StringResolver.sen(-1292195147)]);
                // oco and ocq keep copies of the loaded customer and date. The detail, rows and
                // totals load only after the header is filled, and Edit mode is set after them.
                oco = (customerLookUp.EditValue).ToString();
                ocq = dateEdit.DateTime; UpdateDateStamp(); LoadDetails(id);
                LoadRows(id);
                LoadTotals(id);
                editMode = DataHelper.EditMode.Edit;
                UpdateEditState();
                // This check runs after LoadTotals. Once totalAmount is above zero, ogd is
                // disabled and the customer, rate and type controls become read-only.
                if (totalAmount > 0m)
                {
                    ogd.Enabled = false;
                    customerLookUp.Properties.ReadOnly = true;
                    rateEdit.Properties.ReadOnly = true;
                    typeCombo.Properties.ReadOnly = true;
                }
                HandleSelectionChanged(null, null);
                ToggleRateEdit();
            }
        }
    }

    /// <summary>
    /// Rebuilds itemsTable from the SQL_MinDoc rows for id and binds it to the grid. Each new row
    /// copies the stored columns and gets the state Nova, or Processada under oeo. It also takes
    /// price, unit and factor from LoadDetails for its item code. documentCounter is raised to the
    /// highest number found in the row keys and is never lowered here.
    /// </summary>
    private void LoadRows(string id)
    {
        decimal price = 0;
        string unit = string.Empty;
        decimal factor = 0;
        database.SetQuery("SQL_MinDoc");
        database.AddParameter("Bind2", id);
        DataTable ldt_query = null;
        if (database.Fill(StringResolver.sen(-1292815181), ref ldt_query, true) > 0)
            return;

        // ClearItemRows runs only after the query succeeds, so a failed query leaves the existing
        // rows and grid binding in place.
        ClearItemRows();

        if (ldt_query != null)
        {
            for (int index = 0; index < ldt_query.Rows.Count; ++index)
            {
                DataRow ldr_generated = itemsTable.NewRow();
                // The numeric part of the key drives documentCounter. Keys numbered 2, 5 and 3
                // raise it to 5 if it was lower.
                int amount = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292813052)])));
                ldr_generated[StringResolver.sen(-1292813052)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292813052)]);
                ldr_generated[StringResolver.sen(-1292789343)] = "Nova";
                if (oeo)
                    ldr_generated[StringResolver.sen(-1292789343)] = "Processada";
                ldr_generated[StringResolver.sen(-1292658103)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292658103)]);
                ldr_generated[StringResolver.sen(-1292819850)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292819850)]);
                ldr_generated[StringResolver.sen(-1292803230)] = DataHelper.ToInt(ldt_query.Rows[index][StringResolver.sen(-1292803230)]);
                ldr_generated[StringResolver.sen(-1292764032)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292764032)]);
                ldr_generated[StringResolver.sen(-1292782629)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292782629)]);
                ldr_generated[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(ldt_query.Rows[index][StringResolver.sen(-1292803198)]);
                ldr_generated[StringResolver.sen(-1292202819)] = DataHelper.ToDecimal(ldt_query.Rows[index][StringResolver.sen(-1292202819)]);
                ldr_generated[StringResolver.sen(-1292763996)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292763996)]);
                ldr_generated[StringResolver.sen(-1292764141)] = DataHelper.ToDecimal(ldt_query.Rows[index][StringResolver.sen(-1292764141)]);
                ldr_generated[StringResolver.sen(-1292874886)] = DataHelper.ToDecimal(ldt_query.Rows[index][StringResolver.sen(-1292874886)]);
                ldr_generated[StringResolver.sen(-1292790349)] = DataHelper.ToDecimal(ldt_query.Rows[index][StringResolver.sen(-1292790349)]);
                ldr_generated[StringResolver.sen(-1292875567)] = DataHelper.ToDecimal(ldt_query.Rows[index][StringResolver.sen(-1292875567)]);
                ldr_generated[StringResolver.sen(-1292202913)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292202913)]);
                ldr_generated[StringResolver.sen(-1292149384)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292149384)]);
                ldr_generated[StringResolver.sen(-1292219442)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292219442)]);
                ldr_generated[StringResolver.sen(-1292764251)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292764251)]);
                ldr_generated[StringResolver.sen(-1292825454)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292825454)]);
                ldr_generated[StringResolver.sen(-1292127566)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292127566)]);
                LoadDetails(DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292149384)]), ref price, ref unit, ref factor);
                ldr_generated[StringResolver.sen(-1292741925)] = price;
                ldr_generated[StringResolver.sen(-1292741942)] = unit;
                ldr_generated[StringResolver.sen(-1292886874)] = factor;
                // Both target columns are filled from the same stored column, so they are equal
                // right after loading.
                ldr_generated[StringResolver.sen(-1292127334)] = DataHelper.ToDecimal(ldt_query.Rows[index][StringResolver.sen(-1292127334)]);
                ldr_generated[StringResolver.sen(-1292127317)] = DataHelper.ToDecimal(ldt_query.Rows[index][StringResolver.sen(-1292127334)]);
                // This derived column uses the same three-argument calculator.sex call that
                // PostDistribution uses for tax. It is fed two stored decimals and the stored
                // code.
                ldr_generated[StringResolver.sen(-1292725084)] = calculator.sex(DataHelper.ToDecimal(ldt_query.Rows[index][StringResolver.sen(-1292790349)]), DataHelper.ToDecimal(ldt_query.Rows[index][StringResolver.sen(-1292875567)]), DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292657885)]));
                ldr_generated[StringResolver.sen(-1292202894)] = DataHelper.ToDecimal(ldt_query.Rows[index][StringResolver.sen(-1292202894)]);
                ldr_generated[StringResolver.sen(-1292744732)] = DataHelper.ToDbValue(ldt_query.Rows[index][StringResolver.sen(-1292744732)]);
                ldr_generated[StringResolver.sen(-1292660283)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292660283)]);
                ldr_generated[StringResolver.sen(-1292745024)] = DataHelper.ToText(ldt_query.Rows[index][StringResolver.sen(-1292657885)]);
                ldr_generated[StringResolver.sen(-1292203008)] = DataHelper.ToDecimal(ldt_query.Rows[index][StringResolver.sen(-1292875567)]);
                itemsTable.Rows.Add(ldr_generated);
                if (amount > documentCounter)
                    documentCounter = amount;
            }
        }
        // The grid is rebound and the totals recomputed even when the query returned a null table.
        gridControl.DataSource = itemsTable;
        UpdateTotals();
        ldt_query = null;
    }

    /// <summary>
    /// Reads price, unit and factor for code from the first row of the Bind1 query. On a nonzero
    /// Fill result, a null table or no rows, it returns without assigning, so the ref arguments
    /// keep what the caller passed in.
    /// </summary>
    private void LoadDetails(string code, ref decimal price, ref string unit, ref decimal factor)
    {
        database.SetQuery("Bind1");
        database.AddParameter("Code", code);
        DataTable ldt_query = null;
        if (database.Fill(StringResolver.sen(-1292815181), ref ldt_query, true) > 0)
            return;

        if (ldt_query == null || ldt_query.Rows.Count == 0)
            return;

        DataRow ldr_generated = ldt_query.Rows[0];
        price = DataHelper.ToDecimal(ldr_generated[StringResolver.sen(-1292813691)]);
        unit = DataHelper.ToText(ldr_generated[StringResolver.sen(-1292764272)]);
        factor = DataHelper.ToDecimal(ldr_generated[StringResolver.sen(-1292764389)]);

        
    }
}
