using System;
using System.Data;
using System.Windows.Forms;

public sealed partial class DocumentTotalsForm : DevExpress.XtraEditors.XtraForm
{
    private int CheckQuantityMismatches(bool askToContinue)
    {
      string message;
      var result = 0;
      var itemCode = string.Empty;
      message = string.Empty;
      var mismatchCount = 0;
      var unitName = string.Empty;
      int
        actualCount = 0;
      decimal
        ratio = default(decimal);
      result = 0;
      actualCount = 0;
      mismatchCount = 0;
      if (null == itemsTable)
      {
        return 0;
      }

      message = StringResolver.sen(-1292191987);
      foreach ( DataRow row in itemsTable.Rows )
      {
        if (DataHelper.ToText(row[StringResolver.sen(-1292658103)]).Equals(StringResolver.sen(-1292826780)))
        {
          var quantity = DataHelper.ToInt(row[StringResolver.sen(-1292803198)]);
          itemCode = DataHelper.ToText(row[StringResolver.sen(-1292764032)]);
          unitName = DataHelper.ToText(row[StringResolver.sen(-1292763996)]);
          actualCount = CountRowsWithCode(DataHelper.ToText(row[StringResolver.sen(-1292813052)]));
          ratio = priceCalculator.ConvertQuantity(itemCode, unitName, decimal.One);
          if (quantity * Convert.ToInt32(ratio) != actualCount)
          {
            message = message + StringResolver.sen(-1292507418) +
                 itemCode + StringResolver.sen(-1292822653) +
                 DataHelper.ToText(row[StringResolver.sen(-1292782629)]) + StringResolver.sen(-1292192566);
            mismatchCount++;
          }
        }
      }

      message += StringResolver.sen(-1292192557);
      if (askToContinue)
      {
        message += StringResolver.sen(-1292192607);
      }

      if (0 < mismatchCount)
      {
        if (!askToContinue)
        {
          if (!suppressClose)
          {
            MessageBox.Show
              ( message, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
          }

          result = 1;
        }
        else
        {
          if (DialogResult.Yes
            == MessageBox.Show
                 ( message, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning ))
          {
            result = 0;
          }
          else
          {
            result = 1;
          }
        }
      }

      return result;
    }

    private int CountRowsWithCode(string code)
    {
      var count = 0;
      foreach (object item in lookupTable.Rows)
      {
        if (DataHelper.ToText(((DataRow) item)[StringResolver.sen(-1292813052)]).Equals(code))
        {
          count++;
        }
      }

      return count;
    }

    private void PostItemRecords(string documentNumber, ref BatchWriter batch)
    {
      var query = string.Empty;
      var itemKey = string.Empty;
      query = StringResolver.sen(-1292195063);
      DataTable
        records = null;
      batch.mdu((BatchWriter.BatchOperation) 4);
      batch.SetSql(query);
      batch.AddValue(StringResolver.sen(-1292195628), documentNumber);
      if (0 < batch.Query(ref records))
      {
        return;
      }

      foreach (DataRow row in records.Rows)
      {
        itemKey = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
        var lineCode = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
        priceCalculator.Post
          ( itemKey + StringResolver.sen(-1292815795) + lineCode,
            DataHelper.ToText(row[StringResolver.sen(-1292813033)]), DataHelper.ToText(row[StringResolver.sen(-1292149384)]), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), ref batch );
      }
    }

    private void PostDocumentLines(ref BatchWriter batch)
    {
      var documentNumber = string.Empty;
      var itemKey = string.Empty;
      var lineCode = string.Empty;
      if (tno)
      {
        foreach (object item in lookupTable.Rows)
        {
          itemKey = DataHelper.ToText(((DataRow) item)[StringResolver.sen(-1292149093)]);
          batch.Begin((BatchWriter.BatchOperation) 2, StringResolver.sen(-1292534099));
          batch.AddWhere
            ( StringResolver.sen(-1292534693), StringResolver.sen(-1292828373), itemKey, StringResolver.sen(-1292827653) );
          batch.EndStatement();
        }
      }

      if (editMode == DataHelper.EditMode.Edit)
      {
        documentNumber = tmp;
        if (0 == AppSettings.CostingMethod)
        {
          PostItemRecords(documentNumber, ref batch);
        }

        priceCalculator.DeleteStockCard(documentNumber, parentCode, StringResolver.sen(-1292826780), ref batch);
      }

      foreach (DataRow row in lookupTable.Rows)
      {
        documentNumber = documentNumberEdit.Text.Trim();
        itemKey = DataHelper.ToText(row[StringResolver.sen(-1292149093)]);
        if (DataHelper.ToText(row[StringResolver.sen(-1292789343)]).Equals
              ( StringResolver.sen(-1292793909) ))
        {
          lineCode = documentNumber + DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
          priceCalculator.AddStockOut
            ( itemKey, DataHelper.ToText(row[StringResolver.sen(-1292764032)]),
              lineCode, null,
              DataHelper.ToText(row[StringResolver.sen(-1292149384)]), documentNumber, parentCode, StringResolver.sen(-1292826692),
              ref batch );
          if (0 == AppSettings.CostingMethod)
          {
            priceCalculator.PostSerialCard
              ( lineCode, documentNumber, DataHelper.ToText(row[StringResolver.sen(-1292149384)]), parentCode,
                currencyCombo.EditValue.ToString(), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), itemKey,
                DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), ref batch );
          }
        }
        else
        {
          lineCode = DataHelper.ToText(row[StringResolver.sen(-1292813052)]);
          priceCalculator.AddStockOut
            ( itemKey, DataHelper.ToText(row[StringResolver.sen(-1292764032)]), lineCode, null,
              DataHelper.ToText(row[StringResolver.sen(-1292149384)]), documentNumber, parentCode, StringResolver.sen(-1292826692),
              ref batch );
          if (0 == AppSettings.CostingMethod)
          {
            priceCalculator.PostSerialCard
              ( lineCode, documentNumber, DataHelper.ToText(row[StringResolver.sen(-1292149384)]), parentCode,
                currencyCombo.EditValue.ToString(), DataHelper.ToText(row[StringResolver.sen(-1292764032)]), itemKey,
                DataHelper.ToDecimal(row[StringResolver.sen(-1292764141)]), ref batch );
          }
        }
      }
    }

    private void PostLineEntry
      (ref BatchWriter batch, string description, string entryType, string accountSide, DateTime entryDate)
    {
      string
        columnName, groupColumn;
      decimal
        amount;
      string
        accountCode;
      var documentNumber = string.Empty;
      var query = string.Empty;
      amount = default(decimal);
      accountCode = string.Empty;
      columnName = string.Empty;
      groupColumn = string.Empty;
      if (entryType.Equals(StringResolver.sen(-1292804116)))
      {
        columnName = StringResolver.sen(-1292507306);
        groupColumn = StringResolver.sen(-1292507295);
      }
      else if (entryType.Equals(StringResolver.sen(-1292813270)))
      {
        columnName = StringResolver.sen(-1292507277);
        groupColumn = StringResolver.sen(-1292507295);
      }
      else if (entryType.Equals(StringResolver.sen(-1292507371)))
      {
        columnName = StringResolver.sen(-1292507368);
        groupColumn = StringResolver.sen(-1292507334);
      }
      else if (entryType.Equals(StringResolver.sen(-1292507960)))
      {
        columnName = StringResolver.sen(-1292507937);
        groupColumn = StringResolver.sen(-1292507913);
      }
      else if (entryType.Equals(StringResolver.sen(-1292507907)))
      {
        columnName = StringResolver.sen(-1292508018);
        groupColumn = StringResolver.sen(-1292507986);
      }
      else if (entryType.Equals(StringResolver.sen(-1292203655)))
      {
        columnName = StringResolver.sen(-1292507306);
        groupColumn = StringResolver.sen(-1292507295);
      }

      documentNumber = documentNumberEdit.Text.Trim();
      if (0 == AppSettings.CostingMethod)
      {
        query = StringResolver.sen(-1292192703) + columnName +
               StringResolver.sen(-1292192298) + AppSettings.DecimalPlaces +
               StringResolver.sen(-1292192483) + groupColumn +
               StringResolver.sen(-1292193188) + columnName;
      }
      else if ((AppSettings.CalculationMode) 1 == AppSettings.CostingMethod)
      {
        query = StringResolver.sen(-1292195623) + columnName +
               StringResolver.sen(-1292195731) + AppSettings.DecimalPlaces +
               StringResolver.sen(-1292192483) + groupColumn +
               StringResolver.sen(-1292193188) + columnName;
      }

      DataTable
        totals = null;
      batch.mdu((BatchWriter.BatchOperation) 4);
      batch.SetSql(query);
      batch.AddValue(StringResolver.sen(-1292813033), documentNumber);
      if (0 < batch.Query(ref totals))
      {
        return;
      }

      foreach (DataRow row in totals.Rows)
      {
        amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292507873)]);
        amount = Math.Round
          ( amount, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero );
        accountCode = DataHelper.ToText(row[StringResolver.sen(-1292507858)]);
        if (entryType.Equals(StringResolver.sen(-1292203655)))
        {
          accountCode = DefaultOptions.aeym(AccountTypes.acez(parentCode));
        }

        if (decimal.Zero < amount)
        {
          decimal
            discount = Math.Round
              ( DataHelper.ToDecimal(row[StringResolver.sen(-1292725084)]), AppSettings.DecimalPlaces,
                MidpointRounding.AwayFromZero );

          if (AppSettings.PaymentRule.Equals(StringResolver.sen(-1292812448)) &&
              ((discountTypeCombo.Text.Equals(StringResolver.sen(-1292612818)))))
          {
            amount -= discount;
          }

          if (AppSettings.SeparateReturnAccount && entryType.Equals(StringResolver.sen(-1292813270)))
          {
            accountCode = EntryPoster.aeyp(currencyCombo.EditValue.ToString());
          }

          tmf++;
          EntryPoster.AddJournalLine
            ( accountCode, amount, accountSide, tmf, documentNumber, StringResolver.sen(-1292826708), entryDate,
              StringResolver.sen(-1292814171),
              description, Convert.ToString(codePrefixEdit.EditValue),
              Convert.ToString(categoryCombo.EditValue), Convert.ToDecimal(unitPriceEdit.EditValue), DefaultOptions.aeye,
              string.Empty, ref batch );
        }
      }
    }

    private void PostBalanceEntries(ref BatchWriter batch, string documentKey)
    {
      string
        accountKey;
      decimal
        amount;
      string
        key;
      var docKey = string.Empty;
      accountKey = string.Empty;
      key = string.Empty;
      var query = string.Empty;
      amount = default(decimal);
      decimal
        existing;
      existing = default(decimal);
      docKey = documentKey;
      query = StringResolver.sen(-1292194715);
      DataTable
        balances = null;
      batch.mdu((BatchWriter.BatchOperation) 4);
      batch.SetSql(query);
      batch.AddValue(StringResolver.sen(-1292194738), docKey);
      if (0 < batch.Query(ref balances))
      {
        return;
      }

      tsr();
      ComboBinder.ebb
        ( (DataTable) dataGrid.DataSource, ref allRows, allRows, Convert.ToDecimal(marginEdit.EditValue),
          Convert.ToDecimal(discountPercentEdit.EditValue), queryRunner, noteText );

      foreach (DataRow row in allRows.Rows)
      {
        accountKey = DataHelper.ToText(row[StringResolver.sen(-1292165310)]);
        amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292165291)]);
        key = docKey;
        bool
          exists = TryGetBalance(key, accountKey, ref existing);
        amount = Math.Round(amount, AppSettings.DecimalPlaces, MidpointRounding.AwayFromZero);
        if (!exists)
        {
          ledgerPoster.PostMovement(accountKey, customerCode, amount, decimal.Zero, ref batch);
          batch.Begin((BatchWriter.BatchOperation) 0, StringResolver.sen(-1292194776));
          batch.AddValue(StringResolver.sen(-1292194738), key);
          batch.AddValue(StringResolver.sen(-1292165310), accountKey);
          batch.AddValue(StringResolver.sen(-1292194736), amount);
          batch.EndStatement();
        }
        else
        {
          ledgerPoster.PostMovement(accountKey, customerCode, amount, decimal.Zero, ref batch);
          batch.Begin((BatchWriter.BatchOperation) 1, StringResolver.sen(-1292194776));
          batch.AddValue(StringResolver.sen(-1292194736), (existing + amount));
          batch.AddWhere
            ( StringResolver.sen(-1292194738), StringResolver.sen(-1292828373), key,
              StringResolver.sen(-1292878063) );
          batch.AddWhere
            ( StringResolver.sen(-1292165310), StringResolver.sen(-1292828373), accountKey, string.Empty );
          batch.EndStatement();
        }
      }

      batch.Begin((BatchWriter.BatchOperation) 2, StringResolver.sen(-1292194776));
      batch.AddWhere(StringResolver.sen(-1292194736), StringResolver.sen(-1292828373), 0, string.Empty);
      batch.EndStatement();
    }

    private void PostBalanceDifferences(ref BatchWriter batch, string documentKey)
    {
      string accountKey, key;
      decimal
        amount;
      var docKey = string.Empty;
      accountKey = string.Empty;
      key = string.Empty;
      var query = string.Empty;
      amount = default(decimal);
      DataTable
        balances;
      decimal
        difference, existing;
      existing = default(decimal);
      docKey = documentKey;
      query = StringResolver.sen(-1292194715);
      balances = null;
      batch.mdu((BatchWriter.BatchOperation) 4);
      batch.SetSql(query);
      batch.AddValue(StringResolver.sen(-1292194738), docKey);
      if (0 < batch.Query(ref balances))
      {
        return;
      }

      foreach (DataRow row in balances.Rows)
      {
        accountKey = DataHelper.ToText(row[StringResolver.sen(-1292165310)]);
        amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292194736)]);
        key = docKey;
        if (decimal.MinusOne == DataHelper.FindRowIndex( allRows, StringResolver.sen(-1292165310), accountKey ))
        {
          ledgerPoster.PostMovement(accountKey, customerCode, amount*decimal.MinusOne, decimal.Zero, ref batch);
          batch.Begin((BatchWriter.BatchOperation) 2, StringResolver.sen(-1292194776));
          batch.AddWhere
            ( StringResolver.sen(-1292194738), StringResolver.sen(-1292828373), key, StringResolver.sen(-1292878063) );
          batch.AddWhere
            ( StringResolver.sen(-1292165310), StringResolver.sen(-1292828373), accountKey, string.Empty );
          batch.EndStatement();
        }
      }

      foreach (DataRow row in allRows.Rows)
      {
        accountKey = DataHelper.ToText(row[StringResolver.sen(-1292165310)]);
        amount = DataHelper.ToDecimal(row[StringResolver.sen(-1292165291)]);
        key = docKey;
        if (!TryGetBalance(key, accountKey, ref existing))
        {
          ledgerPoster.PostMovement(accountKey, customerCode, amount, decimal.Zero, ref batch);
          batch.Begin((BatchWriter.BatchOperation) 0, StringResolver.sen(-1292194776));
          batch.AddValue(StringResolver.sen(-1292194738), key);
          batch.AddValue(StringResolver.sen(-1292165310), accountKey);
          batch.AddValue(StringResolver.sen(-1292194736), amount);
          batch.EndStatement();
        }
        else
        {
          difference = amount - existing;
          ledgerPoster.PostMovement(accountKey, customerCode, difference, decimal.Zero, ref batch);
          batch.Begin((BatchWriter.BatchOperation) 1, StringResolver.sen(-1292194776));
          batch.AddValue(StringResolver.sen(-1292194736), amount);
          batch.AddWhere
            ( StringResolver.sen(-1292194738), StringResolver.sen(-1292828373), key, StringResolver.sen(-1292878063) );
          batch.AddWhere
            ( StringResolver.sen(-1292165310), StringResolver.sen(-1292828373), accountKey, string.Empty );
          batch.EndStatement();
        }
      }
    }

    private bool TryGetBalance(string documentKey, string accountKey, ref decimal balance)
    {
      var found = false;
      queryRunner.SetQuery( StringResolver.sen(-1292195517) );
      queryRunner.AddParameter(StringResolver.sen(-1292194791), documentKey);
      queryRunner.AddParameter(StringResolver.sen(-1292195556), accountKey);
      DataTable
        result = null;
      if (0 < queryRunner.Fill(StringResolver.sen(-1292815181), ref result, true))
      {
        return found;
      }

      if (null == result)
      {
        return found;
      }

      if (0 < result.Rows.Count)
      {
        found = true;
        balance = DataHelper.ToDecimal(result.Rows[0][StringResolver.sen(-1292194736)]);
      }

      return found;
    }

    private bool
      TryGetPriorBalance(string documentKey, string accountKey, ref decimal balance)
    {
      var found = false;
      queryRunner.SetQuery( StringResolver.sen(-1292195540) );
      queryRunner.AddParameter(StringResolver.sen(-1292194791), documentKey);
      queryRunner.AddParameter(StringResolver.sen(-1292195556), accountKey);
      DataTable
        result = null;
      if (0 < queryRunner.Fill(StringResolver.sen(-1292815181), ref result, true))
      {
        return found;
      }

      if (null == result)
      {
        return found;
      }

      if (0 < result.Rows.Count)
      {
        found = true;
        balance = DataHelper.ToDecimal(result.Rows[0][StringResolver.sen(-1292194736)]);
      }

      return found;
    }

    private decimal SumAmounts()
    {
      decimal
        total;
      total = default(decimal);

      foreach (DataRow row in allRows.Rows)
      {
        total += DataHelper.ToDecimal(row[StringResolver.sen(-1292165291)]);
      }

      return total;
    }

    private void LoadDocumentHeader(string documentKey)
    {
      queryRunner.SetQuery( StringResolver.sen(-1292192828) );
      queryRunner.AddParameter(StringResolver.sen(-1292803658), documentKey);
      DataTable
        header = null;
      if (0 < queryRunner.Fill(StringResolver.sen(-1292815181), ref header, true))
      {
        return;
      }

      if (!tnq)
      {
        dataLinker.SetLock
          ( documentKey, sourceKey, true, DataHelper.GetMachineName(),
            AccessChecker.AccessLevel2);
      }
      if (null != header
          && 0 < header.Rows.Count)
      {
        documentNumberEdit.EditValue = DataHelper.ToText
          ( header.Rows[0][StringResolver.sen(-1292813033)] );
        codePrefixEdit.EditValue = DataHelper.ToText
          ( header.Rows[0][StringResolver.sen(-1292803106)] );
        tog.EditValue = DataHelper.ToDbValue
          ( header.Rows[0][StringResolver.sen(-1292807496)] );
        customerLookup.EditValue = DataHelper.ToText
          ( header.Rows[0][StringResolver.sen(-1292803160)] );
        tmq = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292199449)]);
        currencyCombo.EditValue = DataHelper.ToText
          ( header.Rows[0][StringResolver.sen(-1292199449)] );
        categoryCombo.EditValue = DataHelper.ToText
          ( header.Rows[0][StringResolver.sen(-1292812728)] );
        unitPriceEdit.EditValue = DataHelper.ToDecimal
          ( header.Rows[0][StringResolver.sen(-1292803073)] );
        autoCalcCheck.EditValue = DataHelper.ToBool
          ( header.Rows[0][StringResolver.sen(-1292195164)] );
        tqm.EditValue = DataHelper.ToText
          ( header.Rows[0][StringResolver.sen(-1292807592)] );
        grossTotalEdit.EditValue = DataHelper.ToDecimal
          ( header.Rows[0][StringResolver.sen(-1292782082)] );
        marginEdit.EditValue = DataHelper.ToDecimal
          ( header.Rows[0][StringResolver.sen(-1292209551)] );
        discountAmountEdit.EditValue = DataHelper.ToDecimal
          ( header.Rows[0][StringResolver.sen(-1292875567)] );
        netTotalEdit.EditValue = DataHelper.ToDecimal
          ( header.Rows[0][StringResolver.sen(-1292203579)] );
        netTotalEdit.EditValue = DataHelper.ToDecimal
          ( header.Rows[0][StringResolver.sen(-1292203579)] );
        extraChargeEdit.EditValue = DataHelper.ToDecimal
          ( header.Rows[0][StringResolver.sen(-1292203979)] );
        discountTypeCombo.EditValue = DataHelper.ToText
          ( header.Rows[0][StringResolver.sen(-1292745119)] );
        if (DataHelper.ToNullableBool(header.Rows[0][StringResolver.sen(-1292209282)]).HasValue)
        {
          var paymentValue = DataHelper.ToBool
            ( header.Rows[0][StringResolver.sen(-1292209282)] ).ToString();
          paymentKind = paymentValue.ToLower();
        }
        else
        {
          paymentKind = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292209400)]);
        }

        tmv = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292203566)]);
        tmw = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292203551)]);
        tmx = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292203535)]);
        unitCode = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292203635)]);
        tmz = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292203619)]);
        taxCode = DataHelper.ToText(header.Rows[0][StringResolver.sen(-1292512559)]);
        costEdit.EditValue = DataHelper.ToDecimal
          ( header.Rows[0][StringResolver.sen(-1292209373)] );
        adjustmentEdit.EditValue = DataHelper.ToDecimal
          ( header.Rows[0][StringResolver.sen(-1292203705)] );
        cashReceivedEdit.EditValue = DataHelper.ToDecimal
          ( header.Rows[0][StringResolver.sen(-1292511963)] );
        noteText = DataHelper.ToText
          ( header.Rows[0][StringResolver.sen(-1292657885)] );
        discountPercentEdit.EditValue = DataHelper.ToDecimal
          ( header.Rows[0][StringResolver.sen(-1292478179)] );
        tnu = DataHelper.ToDecimal
          ( header.Rows[0][StringResolver.sen(-1292478179)] );
        trk.EditValue = DataHelper.ToText
          ( header.Rows[0][StringResolver.sen(-1292195147)] );
        tmt = tog.DateTime;
        tmr = customerLookup.EditValue.ToString();
        RebuildItems(documentKey);
        RebuildSubItems(documentKey);
        RebuildLines(documentKey);
        LoadAllRows(documentKey);
        editMode = DataHelper.EditMode.View;
        ApplyEditMode();
        OnSelectionChanged
          ( null, (DevExpress.Data.SelectionChangedEventArgs) null );
        if (tms > decimal.Zero)
        {
          lookupButton.Enabled = false;
          currencyCombo.Enabled = false;
          customerLookup.Properties.ReadOnly = true;
          unitPriceEdit.Properties.ReadOnly = true;
          categoryCombo.Properties.ReadOnly = true;
        }

        ttc();
      }

      if (tnr && !suppressClose)
      {
        MessageBox.Show
          ( StringResolver.sen(-1292183930),
            AppInfo.ProductName,
            MessageBoxButtons.OK,
            MessageBoxIcon.Information
          );
        ResetModeToEdit();
      }
    }

    private void ReadRateInfo(string itemKey, ref decimal rate, ref string unit, ref decimal factor)
    {
      queryRunner.SetQuery( StringResolver.sen(-1292184052) );
      queryRunner.AddParameter(StringResolver.sen(-1292152701), itemKey);
      DataTable
        result = null;
      if (0 < queryRunner.Fill(StringResolver.sen(-1292815181), ref result, true)
          || null == result || 0 == result.Rows.Count)
      {
        return;
      }

      DataRow
        row = result.Rows[0];
      rate = DataHelper.ToDecimal( row[StringResolver.sen(-1292813691)] );
      unit = DataHelper.ToText( row[StringResolver.sen(-1292764272)] );
      factor = DataHelper.ToDecimal( row[StringResolver.sen(-1292764389)] );
    }

    private void
      ReadAlternateRateInfo(string itemKey, ref decimal rate, ref string unit, ref decimal factor)
    {
      queryRunner.SetQuery( StringResolver.sen(-1292183554) );
      queryRunner.AddParameter(StringResolver.sen(-1292152701), itemKey);
      DataTable
        result = null;
      if (0 < queryRunner.Fill(StringResolver.sen(-1292815181), ref result, true)
          || null == result || 0 == result.Rows.Count)
      {
        return;
      }

      DataRow
        row = result.Rows[0];
      rate = DataHelper.ToDecimal( row[StringResolver.sen(-1292813691)] );
      unit = DataHelper.ToText( row[StringResolver.sen(-1292764272)] );
      factor = DataHelper.ToDecimal( row[StringResolver.sen(-1292764389)] );
    }

    private void RebuildLines(string documentKey)
    {
      DataTable
        source;
      int
        index;
      DataRow
        newRow;
      decimal
        price;
      var lineNumber = 0;
      decimal lineTotal, basePrice;
      var rateUnit = string.Empty;
      decimal
       rateFactor, quantity, discountPercent, rate;
      rate = default(decimal);
      rateFactor = default(decimal);
      rateUnit = string.Empty;
      tnr = false;
      queryRunner.SetQuery( StringResolver.sen(-1292183682) );
      queryRunner.AddParameter(StringResolver.sen(-1292803658), documentKey);
      source = null;
      if (0 < queryRunner.Fill(StringResolver.sen(-1292815181), ref source, true))
      {
        return;
      }

      tso();
      if (null != source)
      {
        for ( index = 0; index < source.Rows.Count; index++ )
        {
          newRow = itemsTable.NewRow();
          lineNumber = Convert.ToInt32
            ( DataHelper.ExtractNumber( DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292813052)] ) ) );
          newRow[StringResolver.sen(-1292813052)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292813052)] );
          if (!tno)
          {
            newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
          }
          else
          {
            newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292127580);
          }

          newRow[StringResolver.sen(-1292658103)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292658103)] );
          newRow[StringResolver.sen(-1292819850)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292819850)] );
          newRow[StringResolver.sen(-1292803230)] =
            DataHelper.ToInt( source.Rows[index][StringResolver.sen(-1292803230)] );
          newRow[StringResolver.sen(-1292764032)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292764032)] );
          newRow[StringResolver.sen(-1292782629)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292782629)] );
          newRow[StringResolver.sen(-1292803198)] =
            DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292803198)] );
          newRow[StringResolver.sen(-1292202819)] =
            DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292202819)] );
          newRow[StringResolver.sen(-1292763996)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292763996)] );
          newRow[StringResolver.sen(-1292764141)] =
            DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292764141)] );
          newRow[StringResolver.sen(-1292874886)] =
            DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292874886)] );
          newRow[StringResolver.sen(-1292790349)] =
            DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292790349)] );
          newRow[StringResolver.sen(-1292875567)] =
            DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292875567)] );
          newRow[StringResolver.sen(-1292202913)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292202913)] );
          newRow[StringResolver.sen(-1292149384)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292149384)] );
          newRow[StringResolver.sen(-1292219442)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292219442)] );
          newRow[StringResolver.sen(-1292764251)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292764251)] );
          newRow[StringResolver.sen(-1292825454)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292825454)] );
          newRow[StringResolver.sen(-1292725084)] = priceCalculator.sex
            ( DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292790349)] ),
              DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292875567)] ),
              DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292657885)] ) );
          newRow[StringResolver.sen(-1292202894)] =
            DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292202894)] );
          newRow[StringResolver.sen(-1292744732)] =
            DataHelper.ToDbValue( source.Rows[index][StringResolver.sen(-1292744732)] );
          newRow[StringResolver.sen(-1292660283)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292660283)] );
          newRow[StringResolver.sen(-1292745024)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292657885)] );
          newRow[StringResolver.sen(-1292203008)] =
            DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292875567)] );
          if (autoCalcCheck.EditValue.Equals(false))
          {
            ReadRateInfo
              ( DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292149384)] ), ref rate,
                ref rateUnit,
                ref rateFactor );
          }
          else
          {
            ReadAlternateRateInfo
              ( DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292149384)] ), ref rate,
                ref rateUnit,
                ref rateFactor );
          }

          newRow[StringResolver.sen(-1292127566)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292127566)] );
          newRow[StringResolver.sen(-1292194179)] = rate;
          newRow[StringResolver.sen(-1292194294)] = rateUnit;
          newRow[StringResolver.sen(-1292194277)] = rateFactor;
          newRow[StringResolver.sen(-1292127633)] =
            DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292127633)] );
          newRow[StringResolver.sen(-1292127617)] =
            DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292127633)] );
          var
            storedPrice = DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292764141)] );
          quantity = DataHelper.ToDecimal( source.Rows[index][StringResolver.sen(-1292803198)] );
          price = priceCalculator.sew
            (
              DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292764032)] ), rateUnit,
              DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292763996)] ), rateFactor
            );
          discountPercent = DataHelper.ToDecimal
            ( source.Rows[index][StringResolver.sen(-1292874886)] );
          lineTotal = default(decimal);
          basePrice = price;
          var
            roundedStored = Math.Round( storedPrice, AppSettings.DecimalPlaces );
          price = Math.Round( price, AppSettings.DecimalPlaces );
          if (roundedStored != price)
          {
            lineTotal = quantity*
                 (basePrice - discountPercent/new decimal( 100 )*basePrice);
            lineTotal = Math.Round(lineTotal, AppSettings.DecimalPlaces);
            newRow[StringResolver.sen(-1292764141)] = basePrice;
            newRow[StringResolver.sen(-1292790349)] = lineTotal;
            newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292793913);
            tnr = true;
          }

          itemsTable.Rows.Add(newRow);
          if (lineNumber > rowCounter)
          {
            rowCounter = lineNumber;
          }
        }
      }

      dataGrid.DataSource = itemsTable;
      skipNextChange = true;
      RecalculateTotals();
      source = null;
    }

    private void RebuildItems(string documentKey)
    {
      queryRunner.SetQuery( StringResolver.sen(-1292184486) );
      queryRunner.AddParameter(StringResolver.sen(-1292803658), documentKey);
      DataTable
        source = null;
      if (0 < queryRunner.Fill(StringResolver.sen(-1292815181), ref source, true))
      {
        return;
      }

      tsq();
      if (null != source)
      {
        for ( var index = 0; index < source.Rows.Count; index++ )
        {
          DataRow
            newRow = lookupTable.NewRow();
          newRow[StringResolver.sen(-1292813052)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292813052)] );
          newRow[StringResolver.sen(-1292149384)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292149384)] );
          newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
          newRow[StringResolver.sen(-1292764032)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292764032)] );
          newRow[StringResolver.sen(-1292149093)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292149093)] );
          newRow[StringResolver.sen(-1292193815)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292193815)] );
          newRow[StringResolver.sen(-1292764141)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292764141)] );
          lookupTable.Rows.Add(newRow);
        }
      }

      source = null;
    }

    private void RebuildSubItems(string documentKey)
    {
      queryRunner.SetQuery( StringResolver.sen(-1292184526) );
      queryRunner.AddParameter( StringResolver.sen(-1292534707), currencyCombo.Text );
      DataTable
        source = null;
      if (0 < queryRunner.Fill(StringResolver.sen(-1292815181), ref source, true))
      {
        return;
      }

      tsp();
      if (null != source)
      {
        for ( var index = 0; index < source.Rows.Count; index++ )
        {
          DataRow
            newRow = historyTable.NewRow();
          newRow[StringResolver.sen(-1292813052)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292813052)] );
          newRow[StringResolver.sen(-1292194248)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292534664)] );
          newRow[StringResolver.sen(-1292193834)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292806155)] );
          newRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
          newRow[StringResolver.sen(-1292764032)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292764032)] );
          newRow[StringResolver.sen(-1292149093)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292149093)] );
          newRow[StringResolver.sen(-1292764141)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292764141)] );
          newRow[StringResolver.sen(-1292193831)] =
            DataHelper.ToText( source.Rows[index][StringResolver.sen(-1292817311)] );
          historyTable.Rows.Add(newRow);
        }
      }

      source = null;
    }
}
