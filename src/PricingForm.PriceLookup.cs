/*
 * Handlers for a pricing form. They reprice the selected grid row through a code lookup and the
 * journal poster, and check a new price against the account's credit limit. They also copy the
 * form's customer fields into a record and, after a successful save, back out of it, and they
 * compute an item rate from a query. They share the form's fields: isDirty is set after edits,
 * documentLoaded after a save, and selectedCode2 holds the dialog's choice.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

public sealed partial class PricingForm : DevExpress.XtraEditors.XtraForm
{
    void RecalculateSelectedRow(object Sender, System.EventArgs e)
    {
        // Without view access the handler returns with no message and the grid is left unchanged.
        if (!accessChecker.HasAccess(StringResolver.Get(-1292026092), AccessLevel.View, true))
            return;

        int rowHandle=-1;
        string itemCode=string.Empty;

        CodeLookup2 lookup;
        decimal price;
        string unitCode;
        string groupCode=string.Empty;

        unitCode = string.Empty;
        price = 0;
        decimal quantity=0;
        // Any failure while reading cells is swallowed, such as having no selected row (the index
        // on the empty array throws) or a null cell whose ToString throws. Values read before the
        // failure are kept and the rest keep their defaults.
        try 
        {
            rowHandle=gridView.GetSelectedRows()[0];
            itemCode=gridView.GetRowCellValue(rowHandle,StringResolver.Get(-1292764032)).ToString();
            gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292813052)).ToString();
            groupCode=gridView.GetRowCellValue(rowHandle,StringResolver.Get(-1292658063)).ToString();
            unitCode = gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292763996)).ToString();
            quantity = Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292803198)));
        }
        catch(Exception)
        {
        }            

        // An empty item code means there was no selection, or the read failed at or before the
        // item column, so the user is told and nothing is priced.
        if (itemCode.Equals(string.Empty))
        {
            System.Windows.Forms.MessageBox.Show(string.Format(StringResolver.Get(-1292190919)), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        lookup=new CodeLookup2(itemCode);           

        // The group code from the row is given to the lookup, and after Load, GetCode may return a
        // different or empty code, which decides the pricing call below.
        lookup.SetCode(groupCode);

        // Load's status cast to int is treated as success only when it is 0. On any other value
        // the row is not updated.
        if ((int)lookup.Load()==0)                  
        {
            // With no code, the overload without a code argument is used. Otherwise the resolved
            // code is passed as an extra argument.
            if (lookup.GetCode().Equals(string.Empty))
            {
                price=journalPoster.CalculatePrice(itemCode,accountLookup.EditValue.ToString(),unitCode,quantity,modeCombo.Text,Convert.ToDecimal(amountEdit.EditValue));
            }
            else
            {
                price=journalPoster.CalculatePrice(itemCode,accountLookup.EditValue.ToString(),unitCode,quantity,modeCombo.Text,Convert.ToDecimal(amountEdit.EditValue),lookup.GetCode());
            }                

            // Math.Round defaults to banker's rounding, so with PriceDecimals 2, 12.3456 becomes
            // 12.35 but 12.345 becomes 12.34.
            price=Math.Round(price,AppSettings.PriceDecimals);
            gridView.SetRowCellValue(rowHandle,StringResolver.Get(-1292764141), price);
            // The resolved code is written to the same column it was read from, so the row shows
            // the code actually used for pricing.
            gridView.SetRowCellValue(rowHandle,StringResolver.Get(-1292658063),lookup.GetCode());
            gridView.RefreshData();
        }

    }

    #region Edit process
    /// <summary>
    /// Balances are recomputed first, then the form is flagged as changed.
    /// </summary>
    void ReloadAndMarkDirty(object Sender, System.EventArgs e) 
    {
        UpdateBalances(null, null);
        isDirty=true;
    }
    #endregion

    void OpenVanHelp(object Sender, System.EventArgs e)
    {
        DataHelper.ShowHelp(Messages.Van);
    }
    
    #region Refresh process
    void RefreshOpenForms()
    {
        for (int i = 0; i < Application.OpenForms.Count; i++) 
        {
            Form openForm = Application.OpenForms[i];
            // Every open form with the matching name is cast to ItemCodeResolver, so a differently
            // typed form with that name would make the cast throw.
            if (openForm.Name.Equals(StringResolver.Get(-1292031386)))
            {
                ((ItemCodeResolver)openForm).RefreshItems();
            }

        }                      
    }
    #endregion        

    void OpenSelectionDialog(object Sender, System.EventArgs e)
    {            
        // The dialog starts from the current selection and the form's code and account values.
        SelectionDialog2 dialog=new SelectionDialog2(StringResolver.Get(-1292031275),selectedCode2, codeEdit.EditValue.ToString(), accountLookup.EditValue.ToString());
        
        // Only a result of 1 accepts the choice, and any other result leaves selectedCode2 and the
        // dirty flag unchanged.
        if (dialog.ShowSelection() == 1)
        {
            selectedCode2=dialog.GetSelectedCode();
            RefreshDetails();
            isDirty=true;
        }
    }

    #region Process modification           
    void OnValueChanging(object Sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
    {            
    }

    void ValidateNewPrice(object Sender, System.EventArgs e)
    {
        decimal difference;
        // The difference is positive when the price was raised, for example new 120 minus original
        // 100 gives 20 for the credit check.
        difference = Convert.ToDecimal(newPriceEdit.EditValue) - originalPrice;

        // When the check fails, keys are sent and the editor is reset to originalPrice, which
        // discards the new entry.
        if (!journalPoster.CheckCreditLimit(accountLookup.EditValue.ToString(), difference, codeEdit.EditValue.ToString(), true))
        {
            System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
            newPriceEdit.EditValue = originalPrice;
            return;
        }         
    }
    #endregion

    #region Save process
    void SaveRecord2(object Sender, System.EventArgs e)
    {
        // An account is required because the record is keyed by its value.
        if (accountLookup.Text.Trim().Equals(string.Empty))
        {
            System.Windows.Forms.MessageBox.Show(StringResolver.Get(-1292030448), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            accountLookup.Focus();
            return;
        }

        CustomerRecord record=new CustomerRecord(accountLookup.EditValue.ToString());
        record.SetDocumentId(documentId);
        record.SetSourceAddress(sourceAddress);
        record.SetCustomerName(customerName);
        record.SetCustomerStreet(customerStreet);
        record.SetCustomerCity(customerCity);
        record.SetCustomerPostCode(customerPostCode);
        record.SetCustomerRegion(customerRegion);
        record.SetAttributeOne(aaid);
        record.SetAttributeTwo(aaie);
        record.SetTaxAmount(taxAmount);
        record.SetNetAmount(netAmount);
        record.SetAttributeThree(aail);
        record.SetDueDays(dueDays);
        record.SetPaymentTerms(paymentTerms);
        record.SetFlagOne(flagOne);
        record.SetBaseAmount(baseAmount2);
        record.SetContactEmail(contactEmail);
        record.SetContactWeb(contactWeb);
        record.SetReferenceTwo(referenceTwo);
        record.SetNoteOne(aais);
        record.SetNoteThree(aait);
        record.SetNoteTwo(noteTwo);
        record.SetAttributeFour(aain);
        record.SetAttributeFive(aaio);
        record.SetRemarks(remarks);

        // Only status 0 copies the saved values back, so fields such as documentId match what the
        // record holds after saving. On failure the form keeps its values and documentLoaded is
        // not set.
        if ((int)record.Save()==0)
        {
             documentId = record.GetDocumentId();
             sourceAddress = record.GetSourceAddress();
             customerName = record.GetCustomerName();
             customerStreet = record.GetCustomerStreet();
             customerCity = record.GetCustomerCity();
             customerPostCode = record.GetCustomerPostCode();
             customerRegion = record.GetCustomerRegion();
             aaid = record.GetAttributeOne();
             aaie = record.GetAttributeTwo();
             taxAmount = record.GetTaxAmount();
             netAmount = record.GetNetAmount();
             aail = record.GetAttributeThree();
             dueDays = record.GetDueDays();
             paymentTerms = record.GetPaymentTerms();
             flagOne = record.GetFlagOne();
             baseAmount2 = record.GetBaseAmount();
             contactEmail = record.GetContactEmail();
             contactWeb = record.GetContactWeb();
             referenceTwo = record.GetReferenceTwo();
             aais = record.GetNoteOne();
             aait = record.GetNoteThree();
             noteTwo = record.GetNoteTwo();
             aain = record.GetAttributeFour();
             aaio = record.GetAttributeFive();
             remarks = record.GetRemarks();

             // The total editor shows the saved base amount.
             totalEdit.EditValue = baseAmount2;
             
             RefreshDetails();
             documentLoaded=true;
        }
        
    }

    /// <summary>
    /// Runs a parameterised query for the item and unit and multiplies the rate by quantity. For
    /// example, a rate of 2.5 and quantity 4 return 10. With no rows, rate stays 0 and the result
    /// is 0.
    /// </summary>
    public decimal LookupRate(string itemCode,String unitCode,decimal quantity)
    {
        BatchWriter batch=new BatchWriter();
        DataAccess data = new DataAccess(AppContext.CurrentUser);
        data.SetCommand(StringResolver.Get(-1292031354));
        data.AddParameter(StringResolver.Get(-1292768598),itemCode);
        data.AddParameter(StringResolver.Get(-1292644603), unitCode);
        DataTable table = null;

        data.ExecuteQuery(StringResolver.Get(-1292815181),ref table, true);

        decimal rate=0;

        // Each row overwrites rate, so only the last row's value is used.
        foreach (object row in table.Rows)
        {                
            rate = DataHelper.ToDecimal(((DataRow)row)[StringResolver.Get(-1292656412)]);
        }

        return (rate * quantity);
        
    }

    
    /// <summary>
    /// A locked price is returned as typed. With auto price on, the price comes from
    /// Messages.LookupPrice. Otherwise the editor's current value is used.
    /// </summary>
    decimal ReadPriceValue(decimal amount,bool unused)
    {            
        decimal value=0;
        if (isLocked2)
        {
            value=Convert.ToDecimal(priceEdit.EditValue);
            return value;
        }

        if (AppSettings.AutoPrice)
        {
            // The editor is cleared before the lookup, so a non-zero lookup status leaves both the
            // editor and the result at 0.
            priceEdit.EditValue = 0;
            if(Messages.LookupPrice(amount, ref value, false)==0)
            {
                priceEdit.EditValue = value;
            }
            else
            {
                priceEdit.EditValue = 0;
                value=0;
            }
        }
        else
        {                
            value=Convert.ToDecimal(priceEdit.EditValue);               
        }
        return value;
    }         
    #endregion    

    /// <summary>
    /// Owned components are released only on explicit disposal, before the base form disposes
    /// itself.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
