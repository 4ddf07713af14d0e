public sealed partial class PricingForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Runs when the grid validates a row. It reads the row's cells, refuses a row with no item
        /// code, and reprices a new row when its price type calls for it. For new rows of one item
        /// type it opens the detail dialog. It then writes back a rounded, non-negative quantity,
        /// price and discount and calls RefreshEntryState(true). It depends on InitNewRow setting
        /// isNewRow and on ValidateEditor having put the item code into the row.
        /// </summary>
        private void ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            // Every string starts as empty and every decimal as zero, so the Equals checks below
            // still run on empty strings and not on null when reading the cells fails.
            decimal quantity = default; decimal price = default; string itemCode; CodeLookup2 lookup; decimal discount = default; string priceType, unit, itemType = "", serialCode = ""
               , variant = "", warehouse = ""; decimal factor = default; itemType = string.Empty; serialCode = string.Empty; priceType = string.Empty; variant = string.Empty
               ; unit = string.Empty; itemCode = string.Empty; warehouse = string.Empty; try
            {
                // All reads share one try block, so the first conversion that throws leaves that
                // value and every later one at its default. For example, a price cell that won't
                // convert leaves discount, item code, unit and the rest empty or zero. The variant
                // is read with ToString rather than Convert, so a null variant cell throws there
                // and leaves factor at zero.
                quantity = System.Convert.ToDecimal(gridView.
                   GetRowCellValue(e.RowHandle, StringResolver.Get(-1292803198)));
                price = System.Convert.ToDecimal(gridView.
                   GetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141)));
                discount = System.Convert.ToDecimal(gridView.
                   GetRowCellValue(e.RowHandle, StringResolver.Get(-1292874886)
                   )); itemType = System.Convert.ToString(gridView.GetRowCellValue(e
                   .RowHandle, StringResolver.Get(-1292658103))); itemCode = System.Convert.
                   ToString(gridView.GetRowCellValue(e.RowHandle,
                   StringResolver.Get(-1292764032))); unit = System.Convert.ToString(gridView.
                   GetRowCellValue(e.RowHandle, StringResolver.Get(-1292763996))); warehouse
                   = System.Convert.ToString(gridView.GetRowCellValue(e.
                   RowHandle, StringResolver.Get(-1292813052))); serialCode
                   = System.Convert.ToString(gridView.GetRowCellValue(e.
                   RowHandle, StringResolver.Get(-1292789343))); priceType = System.Convert.
                   ToString(gridView.GetRowCellValue(e.RowHandle,
                   StringResolver.Get(-1292658165))); variant = gridView.
                   GetRowCellValue(e.RowHandle, StringResolver.Get(-1292658063)
                   ).ToString(); factor = System.Convert.ToDecimal(gridView.GetRowCellValue
                   (e.RowHandle, StringResolver.Get(-1292202894)));
            }
            catch (System.Exception)
            {
            }
            // An empty item code sets a column error on the item-code column and marks the row
            // invalid. Execution does not stop here: the steps below still run for this row.
            if (itemCode.Equals(System.String.Empty))
            {
                DevExpress.XtraGrid.Columns.GridColumn column = gridView.Columns[StringResolver.Get(
                   -1292764032)]; e.Valid = false; gridView.SetColumnError(
                   column, Messages.InvalidItem); System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
            }
            // When isLocked is set, the price type read from the row is replaced by a fixed value,
            // and a new row is also flagged with priceChanged.
            if (isLocked)
            {
                priceType = StringResolver.Get(-1292030452); if (isNewRow)
                {
                    priceChanged = true;
                }
            }
            // Only a new row whose price type matches this value is repriced; an existing row
            // keeps the price it holds. CodeLookup2 needs the code and variant set before Find.
            // The price is fetched only when Find returns Found.
            if (priceType.Equals(StringResolver.Get(-1292035264)) && isNewRow)
            {
                priceChanged = true; lookup = new CodeLookup2(
                   itemCode); lookup.SetVariant(variant); if (lookup.Find()
                   == LookupStatus.Found)
                {
                    // journalPoster.GetPrice takes the variant as an extra argument only when the
                    // lookup reports a non-empty one; otherwise the shorter overload is used.
                    if (lookup.GetVariant().Equals(System.String.Empty))
                    {
                        price = journalPoster.GetPrice(
                           itemCode, accountLookup.EditValue.ToString(
                           ), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(amountEdit.EditValue)
                           );
                    }
                    else
                    {
                        price = journalPoster.GetPrice(
                           itemCode, accountLookup.EditValue.ToString(
                           ), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(amountEdit.EditValue)
                           , lookup.GetVariant());
                    }
                    // The variant the lookup reports is written back into the row, so later reads
                    // of this row see the same variant the price was fetched for.
                    gridView.SetRowCellValue(e.RowHandle, StringResolver
                       .Get(-1292658063), lookup.GetVariant());
                }
            }
            // For this item type, quantity is floored to a whole number: 2.7 becomes 2, and -2.3
            // becomes -3 before the Abs below turns it into 3. Only a new row then opens the
            // detail dialog.
            if (itemType.Equals(StringResolver.Get(-1292826780)))
            {
                quantity = System.Math.Floor(quantity); if (
                   isNewRow)
                {
                    // The dialog gets the quantity in base units, e.g. a factor of 12 and a
                    // quantity of 2 give 24. A factor left at zero by a failed read gives 0.
                    decimal units = factor*quantity;
                    // SetSearchText runs before ShowDialog, so the modal dialog opens already
                    // holding the bank text. ValidateRow continues only after the dialog is
                    // closed.
                    DetailForm2 detailForm = new DetailForm2(itemCode, warehouse, null,
                       documentNumber, units, branchCode, serialCode, itemsTable,

                       detailTable); detailForm.SetSearchText(bankEdit.Text); detailForm.ShowDialog();
                }
            }
            // Price is rounded to AmountDecimals first. Quantity, price and discount are then
            // stored as absolute values, so an entry of -3 is written back as 3.
            // RefreshEntryState(true) runs after the cells are written, so it sees the corrected
            // values.
            price = System.Math.Round(price, AppSettings.AmountDecimals); quantity = System.
               Math.Abs(quantity); price = System.Math.Abs(price); discount = System.
               Math.Abs(discount); gridView.SetRowCellValue(e.RowHandle,
               StringResolver.Get(-1292803198), quantity); gridView
               .SetRowCellValue(e.RowHandle, StringResolver.Get(-1292764141),
               price); gridView.SetRowCellValue(e.RowHandle, StringResolver
               .Get(-1292874886), discount); RefreshEntryState(true); if (e.
               RowHandle < 0)
            {
                // A negative row handle, such as the grid's new-item row, makes editableColumn
                // editable again.
                editableColumn.OptionsColumn.AllowEdit = true;
            }
            // The new-row flag is cleared once the row is valid, so the next row repricing needs
            // InitNewRow to set it again; a row refused above stays new for the code typed next.
            if (e.Valid)
            {
                isNewRow = false;
            }
        }
        /// <summary>
        /// Reprices a row after one of its cells changes, acting only when the focused column is
        /// the unit column. The branch follows gridView.FocusedColumn, not the column named in the
        /// event arguments. For the new unit it fetches a price from journalPoster, rounds it and
        /// writes it. It then writes four discounts from comboLoader, the discount amount and the
        /// unit factor that ValidateRow later multiplies by quantity.
        /// </summary>
        private void HandleCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Defaults are set before the try block so that a failed read leaves empty strings and
            // zeros, which the checks below can handle.
            decimal price = default(System.Decimal); string itemCode = System.String.Empty; string unit = 
               System.String.Empty; decimal quantity = default(System.Decimal); string variant, taxCode, fieldName; string itemType = System.String.Empty
               ; variant = System.String.Empty; taxCode = System.String.Empty; fieldName = System.String.Empty; price = default(System.Decimal); quantity = default(System.
               Decimal); decimal discount1 = default(System.Decimal); decimal discount2 = default(System.Decimal); decimal discount3 = default(System.
               Decimal); decimal discount4 = default(System.Decimal); try
            {
                // The item type here comes from a different column than the one ValidateRow reads.
                // The tax code is trimmed and upper-cased before use, so " ab " reaches
                // CalculateDiscounts as "AB". The tax code is read last, so a failure there leaves
                // the other values already set.
                itemType = System.Convert.ToString(
                   gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(-1292819850))); itemCode
                    = System.Convert.ToString(gridView.GetRowCellValue(e.RowHandle, StringResolver.Get(
                   -1292764032))); quantity = System.Convert.ToDecimal(gridView.GetRowCellValue
                   (e.RowHandle, StringResolver.Get(-1292803198))); variant = System.
                   Convert.ToString(gridView.GetRowCellValue(e.RowHandle,
                   StringResolver.Get(-1292658063))); fieldName = gridView.FocusedColumn.FieldName
                   ; taxCode = taxCodeEdit.EditValue.ToString().Trim().ToUpper();
            }
            catch (System.Exception)
            {
            }
            // A row with no item code has nothing to price, so the handler stops before any
            // GetPrice call.
            if (itemCode.Equals(System.String.Empty))
            {
                return;
            }
            // The unit branch clears priceChanged, which ValidateEditor set when the unit editor
            // was validated, because a new price is computed here.
            if (fieldName.Equals(StringResolver.Get(-1292763996)))
            {
                priceChanged = false; if (itemType.Equals(StringResolver.Get(-1292827420)
                   ))
                {
                    // The unit comes from the event's new value rather than from a fresh cell
                    // read.
                    unit = System.Convert.ToString(e.Value); if (
                       isLocked)
                    {
                        // When locked, the price level comes from AppSettings.PriceLevel, and each
                        // of the four recognised values is passed on to GetPrice as its last
                        // argument. If PriceLevel matches none of them, price stays zero and zero
                        // is written into the row.
                        if (AppSettings.PriceLevel.Equals(StringResolver.Get(-1292764961)))
                        {
                            price = journalPoster.GetPrice(
                               itemCode, accountLookup.EditValue.
                               ToString(), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(
                               amountEdit.EditValue), StringResolver.Get(-1292764961)
                               );
                        }
                        else if (AppSettings.PriceLevel.Equals(StringResolver.Get(-1292826700)))
                        {
                            price = journalPoster.GetPrice(
                               itemCode, accountLookup.EditValue.
                               ToString(), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(
                               amountEdit.EditValue), StringResolver.Get(-1292826700)
                               );
                        }
                        else if (AppSettings.PriceLevel.Equals(StringResolver.Get(-1292826852)))
                        {
                            price = journalPoster.GetPrice(
                               itemCode, accountLookup.EditValue.
                               ToString(), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(
                               amountEdit.EditValue), StringResolver.Get(-1292826852)
                               );
                        }
                        else if (AppSettings.PriceLevel.Equals(StringResolver.Get(-1292826836)))
                        {
                            price = journalPoster.GetPrice(
                               itemCode, accountLookup.EditValue.
                               ToString(), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(
                               amountEdit.EditValue), StringResolver.Get(-1292826836)
                               );
                        }
                    }
                    else if (variant.Equals(System.String.Empty))
                    {
                        // When unlocked, a row with no variant is priced with the overload that
                        // takes no variant.
                        price = journalPoster.GetPrice(
                           itemCode, accountLookup.EditValue.ToString(
                           ), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(amountEdit.EditValue)
                           );
                    }
                    else
                    {
                        // A row with a variant passes it to GetPrice as the extra argument.
                        price = journalPoster.GetPrice(
                           itemCode, accountLookup.EditValue.ToString(
                           ), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(amountEdit.EditValue)
                           , variant); 
                    } price = System.Math.Round(price, AppSettings.AmountDecimals);
                    // The rounded price is written before CalculateDiscounts runs.
                    // CalculateDiscounts receives that same price along with ledgerCode,
                    // GetPriceLevel() and the tax code, and fills all four discounts through ref,
                    // each starting from zero.
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(
                       -1292764141), price); comboLoader.CalculateDiscounts(
                       itemCode, ledgerCode, unit, GetPriceLevel(), price, ref discount1,
                       ref discount2, ref discount3, ref discount4, taxCode);
                    // discount1 goes to the same column that ValidateRow reads and normalises as
                    // the row's discount.
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.
                       Get(-1292874886), discount1); gridView.SetRowCellValue(e
                       .RowHandle, StringResolver.Get(-1292875628), discount2);
                    gridView.SetRowCellValue(e.RowHandle, 
                       StringResolver.Get(-1292875691), discount3);
                    gridView.SetRowCellValue(e.RowHandle, StringResolver
                       .Get(-1292875758), discount4);
                }
                else
                {
                    // This arm handles every other item type with the same sequence of steps: take
                    // the unit, get the price, round and write it, then calculate and write the
                    // four discounts.
                    unit = System.Convert.ToString(e.Value); if (
                       isLocked)
                    {
                        if (AppSettings.PriceLevel.Equals(StringResolver.Get(-1292764961)))
                        {
                            price = journalPoster.GetPrice(
                               itemCode, accountLookup.EditValue.
                               ToString(), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(
                               amountEdit.EditValue), StringResolver.Get(-1292764961)
                               );
                        }
                        else if (AppSettings.PriceLevel.Equals(StringResolver.Get(-1292826700)))
                        {
                            price = journalPoster.GetPrice(
                               itemCode, accountLookup.EditValue.
                               ToString(), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(
                               amountEdit.EditValue), StringResolver.Get(-1292826700)
                               );
                        }
                        else if (AppSettings.PriceLevel.Equals(StringResolver.Get(-1292826852)))
                        {
                            price = journalPoster.GetPrice(
                               itemCode, accountLookup.EditValue.
                               ToString(), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(
                               amountEdit.EditValue), StringResolver.Get(-1292826852)
                               );
                        }
                        else if (AppSettings.PriceLevel.Equals(StringResolver.Get(-1292826836)))
                        {
                            price = journalPoster.GetPrice(
                               itemCode, accountLookup.EditValue.
                               ToString(), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(
                               amountEdit.EditValue), StringResolver.Get(-1292826836)
                               );
                        }
                    }
                    else if (variant.Equals(System.String.Empty))
                    {
                        price = journalPoster.GetPrice(
                           itemCode, accountLookup.EditValue.ToString(
                           ), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(amountEdit.EditValue)
                           );
                    }
                    else
                    {
                        price = journalPoster.GetPrice(
                           itemCode, accountLookup.EditValue.ToString(
                           ), unit, quantity, modeCombo.Text, System.Convert.ToDecimal(amountEdit.EditValue)
                           , variant); 
                    } price = System.Math.Round(price, AppSettings.AmountDecimals);
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.Get(
                       -1292764141), price); comboLoader.CalculateDiscounts(
                       itemCode, ledgerCode, unit, GetPriceLevel(), price, ref discount1,
                       ref discount2, ref discount3, ref discount4, taxCode);
                    gridView.SetRowCellValue(e.RowHandle, StringResolver.
                       Get(-1292874886), discount1); gridView.SetRowCellValue(e
                       .RowHandle, StringResolver.Get(-1292875628), discount2);
                    gridView.SetRowCellValue(e.RowHandle, 
                       StringResolver.Get(-1292875691), discount3);
                    gridView.SetRowCellValue(e.RowHandle, StringResolver
                       .Get(-1292875758), discount4);
                }
                // After either arm, the discount amount is recomputed from the row's gross,
                // percent and discount type and stored. The unit factor for the new unit is then
                // fetched with decimal.One as its third argument and stored in the factor column.
                decimal gross = System.Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle
                   , StringResolver.Get(-1292790349))); decimal discountPercent = System.
                   Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle,
                   StringResolver.Get(-1292875567))); string discountType = System.
                   Convert.ToString(gridView.GetRowCellValue(e.RowHandle,
                   StringResolver.Get(-1292745024))); decimal discountAmount = journalPoster.CalculateDiscount(
                   gross, discountPercent, discountType); gridView.SetRowCellValue(e.
                   RowHandle, StringResolver.Get(-1292725084),
                   discountAmount); decimal unitFactor = journalPoster.GetUnitFactor(itemCode, unit, decimal
                   .One); gridView.SetRowCellValue(e.RowHandle, StringResolver.
                   Get(-1292202894), unitFactor);
                // Changes to any column other than the unit reach no branch and leave the row as
                // it is.
                return;
            }
        }
        /// <summary>
        /// Sums a decimal column over every row of gridTable whose key column, converted to text,
        /// equals key by exact string comparison. For rows keyed A:10, B:5 and A:2.5, the key "A"
        /// gives 12.5. A key with no match, or an empty table, gives 0.
        /// </summary>
        private decimal SumByKey(string key)
        {
            decimal total = default(System.Decimal); foreach (System.Data.DataRow row in gridTable.
               Rows)
            {
                if (DataHelper.ToText(row[StringResolver.Get(-1292233167)]).Equals(
                   key))
                {
                    total += DataHelper.ToDecimal(row[StringResolver.Get(-1292790349)]);
                }
            } return total;
        }
        /// <summary>
        /// Checks the value in the active cell editor before the grid accepts it. For the item-code
        /// column it resolves the typed code, fills ProductData and detailPresenter, checks stock
        /// for one unit and replaces the typed value with the found code. For the quantity column
        /// it checks stock for the new amount. For unit, price and discount columns it sets
        /// priceChanged and, in View or Edit mode, stores the row's values from before the edit.
        /// </summary>
        private void ValidateEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e
            )
        {
            // Defaults are set before the try block so each branch below can run even when reading
            // the row fails partway.
            int rowHandle; string fieldName = System.String.Empty; rowHandle = -1; string code; int result; string foundCode; decimal price = default; string group, category
               ; decimal stockQuantity, discount1 = default; decimal discount2 = default; decimal discount3 = default; decimal discount4 = default; foundCode = System.
               String.Empty; string name = System.String.Empty; string unitName = System.String.Empty; group = System.String.Empty; string brand = System.
               String.Empty; string type = System.String.Empty; string supplier = System.String.Empty; string location = System.String.Empty
               ; category = System.String.Empty; code = System.String.Empty; string size = System.String.Empty; string color = System.String.
               Empty; string discountCode = System.String.Empty; string aliasCode; decimal discount = default; stockQuantity = default(System.
               Decimal); try
            {
                // The row handle is taken from the first selected row. If reading fails, it stays
                // -1 while fieldName may already be set.
                fieldName = gridView.FocusedColumn.FieldName; rowHandle = gridView
                   .GetSelectedRows()[0]; gridView.GetRowCellValue(rowHandle,
                   StringResolver.Get(-1292789343)).ToString(); gridView.GetRowCellValue(
                   rowHandle, StringResolver.Get(-1292764032)).ToString(); 
                   // The row's stock quantity is read here for both CheckStock calls below. In
                   // View or Edit mode, the price and four discounts are captured as they stand
                   // before this edit is committed.
                   gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292813052)
                   ).ToString(); stockQuantity = System.Convert.ToDecimal(
                   gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292025861))
                   ); if (mode == DataHelper.EditMode.View || mode
                   == DataHelper.EditMode.Edit)
                {
                    price = System.Convert.ToDecimal(
                       gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764141)
                       )); discount1 = System.Convert.ToDecimal(gridView.
                       GetRowCellValue(rowHandle, StringResolver.Get(-1292874886))); discount2 = System.
                       Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292875628)
                       )); discount3 = System.Convert.ToDecimal(gridView.
                       GetRowCellValue(rowHandle, StringResolver.Get(-1292875691))); discount4 = System.
                       Convert.ToDecimal(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292875758)
                       )); 
                }
            }
            catch (System.Exception)
            {
            }
            // For the item-code column, an empty value is accepted unchanged with no lookup.
            if (fieldName.Equals(StringResolver.Get(-1292764032)))
            {
                try
                {
                    // A null editor value makes ToString throw; the empty catch leaves code empty,
                    // so the check below accepts it and returns.
                    code = e.Value.ToString(); 
                }
                catch (System.Exception)
                {
                }
                if (code.ToString().Equals(System.String.Empty))
                {
                    return;
                } code = code.Trim(); if (!isNewRow)
                {
                    // Only a row marked by InitNewRow as new may take an item lookup. A code typed
                    // into an existing row is refused with AddNewRowFirst, and detailPresenter is
                    // reset.
                    e.ErrorText = Messages.AddNewRowFirst; e.Valid = false; detailPresenter.Reset(); return;
                } result = -1; RateProvider.SetCode(code); summaries.SetBank(bankEdit.
                   EditValue.ToString()); if (RateProvider.HasAlias())
                {
                    // RateProvider.SetCode must run before HasAlias and GetCode, and
                    // summaries.SetBank before FindItem. When an alias exists, FindItem searches
                    // with the code RateProvider returns and a last flag of true. Otherwise it
                    // searches with the typed code and false. The item details come back through
                    // the ref parameters.
                    aliasCode = RateProvider.GetCode(); result = summaries.FindItem(aliasCode, System.String.Empty
                       , imageBox, statusLabel, ref foundCode, ref name, ref unitName, ref group, ref price, ref brand, ref type, ref supplier,
                       ref location, ref category, ref size, ref color, ref discount, ref discountCode, true); 
                }
                else
                {
                    result = summaries.FindItem(code, System.String.Empty, imageBox,
                       statusLabel, ref foundCode, ref name, ref unitName, ref group, ref price, ref brand, ref type, ref supplier, ref location, ref
                       category, ref size, ref color, ref discount, ref discountCode, false); 
                }
                // Results 0 and 1 both count as found. Any other result falls through to the
                // refusal below.
                if (result == 0 || result == 1)
                {
                    // Only one price mode keeps the found discount and discount code. Every other
                    // mode text sets the discount to zero and sets no discount code.
                    ProductData.SetCode(foundCode); ProductData.SetName(name); ProductData.SetUnit(
                       unitName); ProductData.SetGroup(group); ProductData.SetBrand(brand); ProductData
                       .SetPrice(price); ProductData.SetCategory(category); ProductData.SetType(type); ProductData.SetSupplier
                       (supplier); ProductData.SetLocation(location); if (priceModeEdit.Text.Equals(
                       StringResolver.Get(-1292612818)))
                    {
                        ProductData.SetDiscount(discount); ProductData.SetDiscountCode(discountCode);
                    }
                    else if (priceModeEdit.Text.Equals(StringResolver.Get(-1292730028)))
                    {
                        ProductData.SetDiscount(decimal.Zero);
                    }
                    else
                    {
                        ProductData.SetDiscount(decimal.Zero);
                    } detailPresenter.SetCode(foundCode); detailPresenter.SetGroup(group); detailPresenter.SetCategory(category); detailPresenter.SetPrice(price); ProductData.SetSize(size); ProductData.SetColor(color)
                        ; if (!journalPoster.CheckStock(detailPresenter.GetCode(), decimal.One, detailPresenter.GetGroup(),

                       bankEdit.Text, detailPresenter.GetCategory(), mode, stockQuantity))
                    {
                        // The one-unit stock check runs after ProductData and detailPresenter are
                        // filled. A failed check refuses the edit but leaves both holding the
                        // found item.
                        System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871)); e.
                           Valid = false; return;
                    } if (result == 0)
                    {
                        // The cell stores the code FindItem returned, not the text that was typed.
                        // For example, an alias typed by the user is saved as the item's own code.
                        e.Value = foundCode; 
                    }
                    else
                    {
                        e.Value = foundCode; 
                    } return;
                }
                // When the item is not found, keys are sent twice, the error text is set, and the
                // editor value is cleared to null before the edit is refused.
                System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
                System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
                e.ErrorText = Messages.InvalidItem; e.Value = null; e.
                   Valid = false; return;
            }
            // For the quantity column, a null value skips the stock check and is accepted.
            // Otherwise the new quantity from e.Value is checked, not the quantity the cell held
            // before.
            if (fieldName.Equals(StringResolver.Get(-1292803198)))
            {
                // The stock check for a quantity uses the code, group and category of this row's
                // item, as the item-code branch wrote them into the row.
                if (e.Value != null && !journalPoster.CheckStock(
                   System.Convert.ToString(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292764032))), System.Convert.ToDecimal(e.Value), System.Convert.ToString(gridView
                   .GetRowCellValue(rowHandle, StringResolver.Get(-1292825454))), bankEdit.Text, System.Convert.ToString(gridView.GetRowCellValue(rowHandle, StringResolver.Get(-1292819850))), mode, stockQuantity))
                {
                    System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871)); e.
                       Valid = false; return;
                }
            }
            else
            {
                // A unit edit is accepted here with priceChanged set. HandleCellValueChanged then
                // reprices the row and clears the flag again.
                if (fieldName.Equals(StringResolver.Get(-1292763996)))
                {
                    priceChanged = true; return;
                }
                // An edit to the price column or to any of the four discount columns marks the
                // price as changed.
                if (fieldName.Equals(StringResolver.Get(-1292764141)) || fieldName.Equals(StringResolver
                   .Get(-1292874886)) || fieldName.Equals(StringResolver.Get(-1292875628)) || fieldName
                   .Equals(StringResolver.Get(-1292875691)) || fieldName.Equals(StringResolver.Get(-1292875758)
                   ))
                {
                    priceChanged = true; if (mode == DataHelper.EditMode.View || mode
                       == DataHelper.EditMode.Edit)
                    {
                        // In View or Edit mode, the selected fields receive the price and
                        // discounts captured at the top of this method, so they hold the values
                        // from before this edit.
                        selectedTotal = price; selectedRate = discount1; selectedValue = discount2; 
                           selectedCost = discount3; selectedExtra = discount4; selectedKey = group;
                    }
                }
            }
        }
        /// <summary>
        /// Tracks whether a new row is being entered. The first call for a negative (new) row
        /// handle sets isNewRow and, if the item-code column has focus, first calls
        /// RefreshEntryState(false). Later calls while the flag is set change nothing. A
        /// non-negative handle clears the flag, and ValidateRow also clears it once a row passes.
        /// </summary>
        private void InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            string fieldName = System.String.Empty; fieldName = gridView
               .FocusedColumn.FieldName; if (e.RowHandle < 0)
            {
                if (!isNewRow)
                {
                    if (fieldName.Equals(StringResolver.Get(-1292764032)))
                    {
                        RefreshEntryState(false);
                    } isNewRow = true; return;
                }
            }
            else
            {
                isNewRow = false;
            }
        }
        /// <summary>
        /// Replaces a negative total with its absolute value before ApplyBalances runs, so the
        /// balances are never computed from a negative total.
        /// </summary>
        private void NormalizeAmount(object sender, System.EventArgs e)
        {
            totalEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(
               totalEdit.EditValue)); ApplyBalances();
        }
        /// <summary>
        /// Treats quantityEdit as a percentage of grossEdit: 10 percent of a gross of 250 gives 25.
        /// The percentage is made non-negative first, and the result is rounded to AmountDecimals
        /// before ApplyBalances.
        /// </summary>
        private void CalculatePercentAmount(object sender, System.EventArgs e)
        {
            quantityEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(
               quantityEdit.EditValue)); decimal amount = System.Convert.ToDecimal(
               quantityEdit.EditValue)/new System.Decimal(100)*System.Convert.ToDecimal(
               grossEdit.EditValue); percentAmountEdit.EditValue = System.Math.Round(amount,
               AppSettings.AmountDecimals); ApplyBalances();
        }
        /// <summary>
        /// Makes the rate non-negative, then runs ApplyBalances before ApplySummary.
        /// </summary>
        private void NormalizeRate(object sender, System.EventArgs e)
        {
            rateEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(
               rateEdit.EditValue)); ApplyBalances(); ApplySummary();
        }
        /// <summary>
        /// Re-runs ApplySummary whenever the event it is wired to fires.
        /// </summary>
        private void RefreshSummary(object sender, System.EventArgs e)
        {
            ApplySummary();
        }
        /// <summary>
        /// Works in the opposite direction from CalculatePercentAmount, turning an amount into a
        /// percentage of gross: 25 of 250 gives 10. The percentage is not rounded. When either
        /// value is zero, both fields are set to zero, which also avoids dividing by a zero gross.
        /// </summary>
        private void RecalculatePercent(object sender, System.EventArgs e)
        {
            percentAmountEdit.EditValue = System.Math.Abs(System.Convert.ToDecimal(
               percentAmountEdit.EditValue)); decimal amount = System.Convert.ToDecimal(
               percentAmountEdit.EditValue); decimal gross = System.Convert.ToDecimal(
               grossEdit.EditValue); if (amount > decimal.Zero && gross
               > decimal.Zero)
            {
                decimal percent = amount/gross*
                   new System.Decimal(100); quantityEdit.EditValue = percent; 
            }
            else
            {
                quantityEdit.EditValue = new System.Decimal(0); 
                   percentAmountEdit.EditValue = new System.Decimal(0);
            } ApplyBalances();
        }
        private void OnKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Formats the current local time into the clock label. Any formatting failure is ignored
        /// and the label keeps its last text.
        /// </summary>
        private void UpdateClock(object sender, System.EventArgs e)
        {
            try
            {
                clockLabel.Text = System.DateTime.Now.ToString(StringResolver.Get(-1292800089)
                   );
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// When the mismatch check is enabled and CheckMismatches(true) returns 1, the close is
        /// cancelled before anything else runs. In Edit or New mode, a Yes/No/Cancel prompt names
        /// the voucher. Every path that does not return ends by releasing the document lock through
        /// comboLoader and showing the Ready status.
        /// </summary>
        private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (AppSettings.MismatchCheck == MismatchCheckMode.Enabled)
            {
                if (CheckMismatches(true) == 1)
                {
                    e.Cancel = true; return;
                }
            }
            if (mode == DataHelper.EditMode.Edit || mode == DataHelper.EditMode
               .New)
            {
                System.Windows.Forms.DialogResult
                    answer = System.Windows.Forms.MessageBox.Show(
                   System.String.Format(StringResolver.Get(-1292800074), voucherEdit.EditValue), AppInfo
                   .Title, System.Windows.Forms.MessageBoxButtons
                   .YesNoCancel, System.Windows.Forms.MessageBoxIcon
                   .Question); if (answer == System.Windows.Forms.DialogResult.Yes)
                {
                    // Yes saves the voucher and still cancels the close, so the form stays open
                    // after saving. The out message is not used.
                    string message = System.String.Empty; SaveVoucher(true, out message); e.
                       Cancel = true; return;
                }
                if (answer == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Cancel keeps the form open without saving and without releasing the lock.
                    e.Cancel = true; return;
                }
                if (answer == System.Windows.Forms.DialogResult.No)
                {
                    if (mode == DataHelper.EditMode.New)
                    {
                        // No in New mode calls SaveRecord(false), and closing goes on to release
                        // the lock.
                        SaveRecord(false);
                    }
                    else
                    {
                        // No in Edit mode cancels the batch identified by batchKey before the lock
                        // is released.
                        journalPoster.CancelBatch(batchKey);
                    }
                }
            } comboLoader.ReleaseLock(documentNumber, secondaryLedgerKey, false, System.String.Empty
               , System.String.Empty); DataHelper.ShowStatus(Messages.Ready);
        }
        /// <summary>
        /// Opens the lookup dialog. A picker result of 1 loads the account lookup list and sets the
        /// chosen account and its name. It saves lines unless LineSaveMode equals one value, then
        /// runs ApplyPercent. Any other result clears the account.
        /// </summary>
        private void SelectItem(object sender, System.EventArgs e)
        {
            LookupDialog dialog = new LookupDialog(); if (dialog.ShowPicker() == 1)
            {
                comboLoader.LoadLookup(accountLookup, StringResolver.Get(-1292802192)); accountLookup.
                   EditValue = dialog.GetSelectedResult(); modeCombo.EditValue = comboLoader.GetName(
                   dialog.GetSelectedResult()); if (!AppSettings.LineSaveMode.Equals(StringResolver.Get(
                   -1292827428)))
                {
                    SaveLines();
                } ApplyPercent();
            }
            else
            {
                accountLookup.EditValue = System.String.Empty;
            }
        }
        private void IgnoreEvent(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// The due date is the document date plus the spin value as whole days, e.g. 30 days from
        /// the 1st gives the 31st. A failure, such as a date outside the range DateTime can hold,
        /// is ignored.
        /// </summary>
        private void AddDaysToDate(object sender, System.EventArgs e)
        {
            try
            {
                dueDateEdit.EditValue = dateEdit.DateTime.AddDays((int)lineCountSpin
                   .Value); ApplyPercent();
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Sets the day count from the difference between the date parts only, ignoring the times,
        /// e.g. 10 days. The count is negative when the due date comes before the document date.
        /// ApplyPercent runs only when the update succeeds.
        /// </summary>
        private void UpdateDaysFromDate(object sender, System.EventArgs e)
        {
            try
            {
                System.TimeSpan span = dueDateEdit.DateTime.Date - dateEdit.
                   DateTime.Date; lineCountSpin.Value = span.Days; ApplyPercent(
                   );
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// The outstanding amount is net minus returned minus (paid + new price + the three extra
        /// costs). With net 100, returned 10, paid 50, new price 0 and extras of 5, this gives 35.
        /// That amount is shown as change only for one document type; any other type, or a result
        /// of zero or less, shows 0.
        /// </summary>
        private void UpdateBalances(object sender, System.EventArgs e)
        {
            decimal netAmount = default; decimal paid = default; decimal newPrice = default; decimal returned = default; netAmount =
               System.Convert.ToDecimal(netAmountEdit.EditValue); paid = System.Convert
               .ToDecimal(paidEdit.EditValue); newPrice = System.Convert.ToDecimal(
               newPriceEdit.EditValue); returned = System.Convert.ToDecimal(returnEdit.
               EditValue); if (netAmount - returned - (paid + newPrice + extraCost1 + extraCost2 + extraCost3) > decimal.Zero)
            {
                if (documentType == StringResolver.Get(-1292826780))
                {
                    changeEdit.EditValue = netAmount - returned - (paid
                       + newPrice + extraCost1 + extraCost2 + extraCost3); 
                }
                else
                {
                    changeEdit.EditValue = new System.Decimal(0); 
                }
            }
            else
            {
                changeEdit.EditValue = new System.Decimal(0); 
            }
            // The shortage test leaves out the extra costs. With net 100, returned 10, new price 0
            // and paid 120, the shortage shown is 30. ApplyRate, ApplyTotals and ApplyPercent then
            // run in that order.
            if (paid > netAmount - returned - newPrice)
            {
                shortageLabel.Visible = true; shortageEdit.Visible = true; shortageEdit
                   .EditValue = paid - (netAmount - returned - newPrice); 
            }
            else
            {
                shortageLabel.Visible = false; shortageEdit.Visible = false; shortageEdit
                   .EditValue = new System.Decimal(0); 
            } ApplyRate(); ApplyTotals(); ApplyPercent();
        }
        /// <summary>
        /// Runs only ApplyPercent, whatever event triggers it.
        /// </summary>
        private void RecalculateAll(object sender, System.EventArgs e)
        {
            ApplyPercent();
        }
    }
