/*
 * Handles the grid and form events of the allocation entry form, keeping each grid row's amounts,
 * tax and status columns in step with what the user types. OnCellValueChanged fills a row when an
 * item is entered and recomputes the line amount and tax when quantity, price, discount or tax
 * rate change; ValidateRow then normalises signs and may open a detail dialog. Form fields filled
 * by LoadRecordFields (rateMode, defaultUnitPrice, discountText) feed the tax choice made when an
 * item is entered. The newRowPending, skipNextRefresh and refreshPending flags are shared between
 * handlers, and most other handlers just recompute totals or refresh lines.
 */
using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using System.Management;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using System.Xml.Serialization;
using System.Drawing.Printing;
using DevExpress.XtraPrinting.Export.Pdf;
using MRG.Controls.UI;
using DevExpress.XtraLayout;
using DevExpress.XtraReports.Parameters;
using Ionic.Zip;
using DevExpress.XtraReports.UserDesigner;
using System.CodeDom.Compiler;
using System.Xml.XPath;

 public sealed partial class AllocationForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Runs after any grid cell edit. It branches on the edited column's field name, writes
		/// derived values back into the same row, and then recalculates the form totals. Column
		/// names come from StringResolver.Get, so every read and write here must use the same
		/// identifiers as the grid's columns.
		/// </summary>
		private void	OnCellValueChanged(
			 System.Object	sender
			,DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs	e
			)
			{
				System.Decimal	taxRate, price;
				System.String	taxCode;
				System.Decimal	taxAmount,
								quantity,
								lineAmount,
								discountPercent,
								salePrice;
				System.String	rowStatus;

				// The new cell value is read from the event, not from the grid, so the branches
				// below use exactly what the user typed.
				Object	newValue = e.Value;
				quantity = 0;
				price = 0;
				discountPercent = 0;
				lineAmount = 0;
				taxRate = 0;
				System.String	unit;
				unit = string.Empty;
				System.String	itemCode;
				itemCode = string.Empty;
				int	lineNumber;
				System.String	itemName = string.Empty;
				itemName = string.Empty;
				unit = string.Empty;
				System.String	itemType = string.Empty;
				itemType = string.Empty;
				System.String	groupCode = string.Empty;
				groupCode = string.Empty;
				System.String	categoryCode = string.Empty;
				categoryCode = string.Empty;
				System.String	brandCode = string.Empty;
				brandCode = string.Empty;
				salePrice = 0;
				System.String	batchCode, locationCode, baseUnit;
				batchCode = string.Empty;
				locationCode = string.Empty;
				baseUnit = string.Empty;
				System.Decimal	weight, volume;
				weight = 0;
				volume = 0;
				int	existingLineNumber;
				System.String	lineKey;
				System.Decimal	unitFactor;
				unitFactor = 0;
				rowStatus = string.Empty;
				try
				{
					// If the status cell is null, ToString throws, the exception is swallowed and
					// rowStatus stays empty; the item branch treats an empty status as a fresh
					// row.
					rowStatus = ((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle, StringResolver.Get(-1292789343)).ToString();
				}catch(System.Exception){
				}

				lineNumber = 0;
				existingLineNumber = -1;
				taxAmount = 0;
				taxCode = string.Empty;

						// Item column edited: load the item's details from itemRecord and either
						// initialise a new line or refresh an existing one.
						if(e.Column.FieldName.Equals(StringResolver.Get(-1292764032))){
							itemCode = ((object)e.Value).ToString();
							itemCode = this.@itemRecord.GetCode();
							itemName = this.@itemRecord.GetName();
							unit = this.@itemRecord.GetUnit();
							itemType = this.@itemRecord.GetItemType();
							price = this.@itemRecord.GetPrice();
							groupCode = this.@itemRecord.GetGroupCode();
							categoryCode = this.@itemRecord.GetCategoryCode();
							brandCode = this.@itemRecord.GetBrandCode();
							locationCode = this.@itemRecord.GetLocationCode();
							batchCode = this.@itemRecord.GetBatchCode();
							baseUnit = this.@itemRecord.GetUnit();

							salePrice = this.@itemRecord.GetPrice();
							weight = this.@itemRecord.GetWeight();
							volume = this.@itemRecord.GetVolume();
							this.@itemRecord.GetBarcode();
							discountPercent = this.@itemRecord.GetDiscountPercent();
							// The mode combo text picks the tax source. One value takes a rate and
							// tax code from the rules below; every other value gives a zero rate
							// and zero tax.
							if(((DevExpress.XtraEditors.BaseEdit)this.@modeCombo).Text.Equals(StringResolver.Get(-1292612818))){
								taxRate = this.@itemRecord.GetTaxRate();
								taxCode = this.@itemRecord.GetTaxCode();
								taxAmount = 0;

								// rateMode is filled by LoadRecordFields through ReadRecord. Its
								// first value keeps the item's own tax; the second uses the form's
								// defaultUnitPrice and discountText fields, also set by
								// ReadRecord; the third asks the calculator using codeEdit2's
								// text; anything else falls back to the application defaults.
								if(this.@rateMode.Equals(StringResolver.Get(-1292812448))){
									taxRate = this.@itemRecord.GetTaxRate();
									taxCode = this.@itemRecord.GetTaxCode();
								}else if(this.@rateMode.Equals(StringResolver.Get(-1292827428))){
									taxRate = this.@defaultUnitPrice;
									taxCode = this.@discountText;
								}else if(this.@rateMode.Equals(StringResolver.Get(-1292827420))){
									taxRate = this.@calculator.GetTaxRate(((DevExpress.XtraEditors.BaseEdit)this.@codeEdit2).Text,out taxCode);
								}else{
									taxRate = AppSettings.DefaultTaxRate;
									taxCode = AppSettings.DefaultTaxCode;
								}
							}else if(((DevExpress.XtraEditors.BaseEdit)this.@modeCombo).Text.Equals(StringResolver.Get(-1292730028))){
								taxRate = 0;
								taxAmount = 0;
							}else{
								taxRate = 0;
								taxAmount = 0;
							}

							// Highest line number already in entryTable; a new line takes the next
							// one, so a table whose maximum is 4 gives the new line number 5.
							lineNumber = DataHelper.MaxLineNumber(this.@entryTable);

							// Defaults used when the row's cells cannot be read: quantity 1, and
							// existingLineNumber stays -1, which marks the row as new.
							quantity = 1;
							try
							{
								quantity = System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292803198)));
								existingLineNumber = System.Convert.ToInt32(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292803230)));
							}catch(System.Exception){
							}
							price = System.Math.Round(price, AppSettings.AmountDecimals);
							salePrice = System.Math.Round(salePrice, AppSettings.AmountDecimals);
							// Tax is computed on the rounded salePrice times quantity, with no
							// discount applied, then rounded to AmountDecimals places.
							taxAmount = this.@calculator.ComputeTax(salePrice * quantity, taxRate, taxCode);
							taxAmount = System.Math.Round(taxAmount, AppSettings.AmountDecimals);
							unitFactor = this.@calculator.GetUnitFactor (itemCode, unit, 1);
							lineKey = string.Empty;
							// A row with no positive line number is new. It gets a new line
							// number, a key and a full set of initial values; otherwise only the
							// item details are overwritten and the line key and number are kept.
							if(existingLineNumber <= 0){
								// entryCounter is a form field, so it keeps growing across rows;
								// together with the current ticks it keeps two keys made in the
								// same instant distinct.
								this.@entryCounter++;
								lineNumber++;
								lineKey = StringResolver.Get(-1292815795) + ((DevExpress.XtraEditors.BaseEdit)this.@codeEdit2).Text + StringResolver.Get(-1292815795) + System.DateTime.Now.Ticks.ToString() + StringResolver.Get(-1292815795) + this.@entryCounter.ToString();
	
								// Only a row with no status yet is stamped with the value used for
								// newly created lines; later edits in other branches check for
								// this value before changing it.
								if(rowStatus.Equals(string.Empty)){
									((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292789343),StringResolver.Get(-1292793909));
								}
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292813052),lineKey);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292803230),lineNumber);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292782629),itemName);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292763996),unit);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292803198),quantity);
								// The price column takes salePrice when it is non-zero and falls
								// back to price otherwise.
								if(salePrice!=0){
									((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292764141),salePrice);
								}else{
									((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292764141),price);
								}
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292874886),discountPercent);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292875567),taxRate);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292658103),itemType);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292819850),groupCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292764251),categoryCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292825454),brandCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292219442),string.Empty);

								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292725084),taxAmount);

								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292127566),batchCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292149384),locationCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292194179),weight);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292194294),baseUnit);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292194277),salePrice);

								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292127650),volume);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292745024),taxCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292202894),unitFactor);
								// The line time column is set only when AppSettings.StampLineTime
								// is on.
								if(AppSettings.StampLineTime)
								{
									((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292744732),System.DateTime.Now);
								}
								// Edit is turned off on allowEditColumn once a new line is filled;
								// ValidateRow turns it back on when validating a row with a
								// negative handle.
								this.@allowEditColumn.OptionsColumn.AllowEdit
								=false;
							}else{
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292782629),itemName);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292763996),unit);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292803198),quantity);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292764141),salePrice);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292874886),discountPercent);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292875567),taxRate);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292658103),itemType);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292819850),groupCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292764251),categoryCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292825454),brandCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292219442),string.Empty);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292725084),taxAmount);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292745024),taxCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292202894),unitFactor);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292127566),batchCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292149384),locationCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292194179),weight);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292194294),baseUnit);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292194277),salePrice);

								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292127650),volume);
							}
							// Rebuilds the unit choices in comboRepository for this item, so the
							// unit dropdown matches the item just entered.
							this.@lookupBinder.FillUnitItems(this.@comboRepository,itemCode);
						}else if(e.Column.FieldName.Equals(StringResolver.Get(-1292219442))){
							// A change to this column only marks the row: unless the row carries
							// the new-line status value, its status becomes the second marker
							// value.
							try
							{
								if(!rowStatus.Equals(StringResolver.Get(-1292793909))){
									((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292789343),StringResolver.Get(-1292793913));
								}
							}catch(System.Exception){
							}
						}else if(e.Column.FieldName.Equals(StringResolver.Get(-1292803198))){
							// Quantity edited: amount is quantity times the discounted price. For
							// example quantity 3, price 10.00 and discount 15 give 3 × (10 − 1.5)
							// = 25.50 with AmountDecimals of 2. A negative quantity counts as
							// positive.
							try
							{
								price = System.Math.Round(System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292764141))),AppSettings.AmountDecimals);
								quantity = System.Math.Abs(System.Convert.ToDecimal(newValue));
								discountPercent = System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292874886)));
								lineAmount = System.Math.Round(quantity * (price-(discountPercent/100)*price),AppSettings.AmountDecimals);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292790349),lineAmount);
								// The status is updated after the amount is written, and tax is
								// then recomputed from the new amount using the row's stored rate
								// and code.
								if(!rowStatus.Equals(StringResolver.Get(-1292793909))){
									((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292789343),StringResolver.Get(-1292793913));
								}
								taxRate = System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292875567)));
								taxCode = System.Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292745024)));
								taxAmount = this.@calculator.ComputeTax(lineAmount, taxRate, taxCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292725084),taxAmount);
							}catch(System.Exception){
							}
						}else if(e.Column.FieldName.Equals(StringResolver.Get(-1292764141))){
							// Price edited: same formula as for quantity, with the typed price
							// made positive and rounded before use. Any conversion failure leaves
							// the row's amount and tax unchanged.
							try
							{
								price = System.Math.Abs(System.Convert.ToDecimal(newValue));
								quantity = System.Math.Abs(System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292803198))));
								discountPercent = System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292874886)));
								price = System.Math.Round(price,AppSettings.AmountDecimals);
								lineAmount = System.Math.Round(quantity * (price-(discountPercent/100)*price),AppSettings.AmountDecimals);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292790349),lineAmount);
								if(!rowStatus.Equals(StringResolver.Get(-1292793909))){
									((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292789343),StringResolver.Get(-1292793913));
								}
								taxRate = System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292875567)));
								taxCode = System.Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292745024)));
								taxAmount = this.@calculator.ComputeTax(lineAmount, taxRate, taxCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292725084),taxAmount);
							}catch(System.Exception){
							}
						}else if(e.Column.FieldName.Equals(StringResolver.Get(-1292874886))){
							// Discount edited: the typed percentage is made positive, so −10 is
							// used as 10.
							try
							{
								price = System.Math.Round(System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292764141))),AppSettings.AmountDecimals);
								quantity = System.Math.Abs(System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292803198))));
								discountPercent = System.Math.Abs(System.Convert.ToDecimal(newValue));
								lineAmount = System.Math.Round(quantity * (price-(discountPercent/100)*price),AppSettings.AmountDecimals);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292790349),lineAmount);
								if(!rowStatus.Equals(StringResolver.Get(-1292793909))){
									((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292789343),StringResolver.Get(-1292793913));
								}
								// Raised before netEdit is cleared; the next time
								// RefreshUnlessSuppressed runs, it clears the flag and returns
								// without recalculating, so that one call is skipped.
								this.@skipNextRefresh=true;
								this.@netEdit.EditValue=0m;
								taxRate = System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292875567)));
								taxCode = System.Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292745024)));
								taxAmount = this.@calculator.ComputeTax(lineAmount, taxRate, taxCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292725084),taxAmount);
							}catch(System.Exception){
							}
						}else if(e.Column.FieldName.Equals(StringResolver.Get(-1292875567))){
							// Tax rate edited: tax is recomputed from the line amount already
							// stored in the row, not from quantity and price, so the amount column
							// must be current.
							try
							{
								lineAmount = System.Math.Round(System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292790349))),AppSettings.AmountDecimals);
								taxRate = System.Math.Abs(System.Convert.ToDecimal(newValue));
								taxCode = System.Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292745024)));
								taxAmount = this.@calculator.ComputeTax(lineAmount, taxRate, taxCode);
								((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292725084),taxAmount);
								if(!rowStatus.Equals(StringResolver.Get(-1292793909))){
									((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292789343),StringResolver.Get(-1292793913));
								}
							}catch(System.Exception){
							}
						
						}else if(e.Column.FieldName.Equals(StringResolver.Get(-1292744732))||e.Column.FieldName.Equals(StringResolver.Get(-1292660283))){
							// Either of these two columns only marks the row's status, under the
							// same rule as the other branches.
							try
							{
								if(!rowStatus.Equals(StringResolver.Get(-1292793909))){
									((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292789343),StringResolver.Get(-1292793913));
								}
							}catch(System.Exception){
							}
						}
						// Runs after whichever branch ran, including for columns no branch
						// matches; refreshPending tells other code that a refresh is still due.
						this.@RecalculateTotals();
						this.@refreshPending=true;
			}

		/// <summary>
		/// Sets NoAction so the grid shows no error of its own when ValidateRow marks a row
		/// invalid.
		/// </summary>
		private void	HandleInvalidRow(
			 System.Object	sender
			,DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs	e
			)
			{
				e.ExceptionMode=DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
			}

		/// <summary>
		/// Checks a row before the grid commits it: reads the row's values, refuses rows without an
		/// item code, may open a detail dialog for one item type, and writes back non-negative
		/// quantity, price and discount.
		/// </summary>
		private void	ValidateRow(
			 System.Object	sender
			,DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs	e
			)
			{
				System.Decimal	quantity;
				quantity = 0;
				System.Decimal	price;
				price = 0;
				System.Decimal	discountPercent;
				discountPercent = 0;
				System.String	itemCode,
								itemType,
								rowStatus,
								lineKey,
								locationCode,
								batchCode;
				System.Decimal	unitFactor;
				unitFactor = 0;

				itemType = string.Empty;
				rowStatus = string.Empty;
				itemCode = string.Empty;
				lineKey = string.Empty;
				locationCode = string.Empty;
				batchCode = string.Empty;
					// Reads stop at the first failure, and every value not yet read keeps its zero
					// or empty default. If an early read throws, itemCode stays empty and the row
					// is refused below.
					try
					{
						quantity = DataHelper.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292803198)));
						price = DataHelper.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292764141)));
						discountPercent = DataHelper.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292874886)));
						itemType = System.Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292658103)));
						itemCode = System.Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292764032)));
						rowStatus = System.Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292789343)));
						System.Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292763996)));
						lineKey = System.Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292813052)));
						locationCode = System.Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292149384)));
						batchCode = System.Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292127566)));
						unitFactor = System.Convert.ToDecimal(((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).GetRowCellValue(e.RowHandle,StringResolver.Get(-1292202894)));
					}catch(System.Exception){

					}
				// A row with no item code is invalid; a key sequence is also sent to the focused
				// control.
				if(itemCode.Equals(string.Empty)){
					e.Valid=false;
					System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292794871));
				}
				// For this item type the quantity is cut to a whole number before it is made
				// positive: 2.7 becomes 2, while −2.7 floors to −3 and then becomes 3.
				if(itemType.Equals(StringResolver.Get(-1292826780))){
					quantity = System.Math.Floor(quantity);
					// Only while a new row is pending is the detail dialog shown, with the
					// quantity converted to base units by the row's unit factor; a factor of 12
					// and quantity 2 pass 24. The dialog is modal, so validation waits for it to
					// close.
					if(this.@newRowPending){
						System.Decimal	baseQuantity;
						baseQuantity = unitFactor * quantity;
						DetailForm2	detailForm;
						detailForm = new DetailForm2(itemCode, lineKey, ((string)null), locationCode, this.@currentNumber, batchCode, baseQuantity, this.@accountCode, rowStatus, this.@itemsTable, this.@lookupTable);
						detailForm.SetSearchText(((DevExpress.XtraEditors.BaseEdit)this.@rateTypeCombo).Text);
						detailForm.ShowDialog();
					}
				}
				quantity = System.Math.Abs(quantity);
				price = System.Math.Abs(price);
				discountPercent = System.Math.Abs(discountPercent);
				((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292803198),quantity);
				((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292764141),price);
				((DevExpress.XtraGrid.Views.Base.ColumnView)this.@gridView).SetRowCellValue(e.RowHandle,StringResolver.Get(-1292874886),discountPercent);
				// Totals are refreshed after the corrected values are written back, so the summary
				// uses the non-negative figures.
				this.@UpdateSummary(true);
				if(e.RowHandle<0){
					this.@allowEditColumn.OptionsColumn.AllowEdit=true;
				}
				// Cleared once the row is valid, so the detail dialog opens at most once for each
				// pending new row; a row refused above stays pending for the item typed next.
				if(e.Valid){
					this.@newRowPending=false;
				}
			}

		/// <summary>
		/// Makes the shipping edit's value positive, so −5 becomes 5, then recalculates totals. A
		/// value that cannot be converted to a decimal throws here.
		/// </summary>
		private void	ClampTotalDiscountEdit(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				this.@shippingEdit.EditValue=System.Math.Abs(System.Convert.ToDecimal(this.@shippingEdit.EditValue));
				this.@RecalculateTotals();
			}

		/// <summary>
		/// One-shot suppression: when skipNextRefresh is set, this call only clears it, so exactly
		/// one recalculation is skipped per time the flag is raised.
		/// </summary>
		private void	RefreshUnlessSuppressed(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				if(this.@skipNextRefresh){
					this.@skipNextRefresh=false;
					return;
				}
				this.@RecalculateTotals();
			}

		/// <summary>
		/// Same as the shipping handler but for amountEdit: the value is forced non-negative before
		/// totals are recalculated.
		/// </summary>
		private void	ClampLineAmountAndRefresh(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				this.@amountEdit.EditValue=System.Math.Abs(System.Convert.ToDecimal(this.@amountEdit.EditValue));
				this.@RecalculateTotals();
			}

		private void	NoOpChanged(
			 System.Object	sender
			,System.EventArgs	e
			)
			{

			}

		/// <summary>
		/// Writes the current local time into timeLabel using a format string from StringResolver.
		/// </summary>
		private void	ShowCurrentTime(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				this.@timeLabel.Text=System.DateTime.Now.ToString(StringResolver.Get(-1292800089));
			}

		/// <summary>
		/// Controls closing. A validation result of 1 blocks the close; in edit or new mode the
		/// user is asked whether to save. Yes saves and keeps the form open, Cancel keeps it open,
		/// and No closes, first calling SaveRecord(false) when the record is new.
		/// </summary>
		private void	ConfirmFormClosing(
			 System.Object	sender
			,System.Windows.Forms.FormClosingEventArgs	e
			)
			{
				this.@codeEdit.Text.Trim();
				if(this.@ValidateAllocations(true)==1){
					e.Cancel=true;
					return;
				}
				// The prompt appears only in Edit or New mode; in any other mode the form goes
				// straight to the cleanup below.
				if(this.@connection==DataHelper.EditMode.Edit||this.@connection==DataHelper.EditMode.New){
					switch(MessageBox.Show(string.Format(StringResolver.Get(-1292800074),((DevExpress.XtraEditors.BaseEdit)this.@codeEdit).EditValue),AppInfo.Title,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question)){
						case DialogResult.Yes:{
							System.String	message;
							message = string.Empty;
							this.@SaveRecord(true,out message);
							e.Cancel=true;
							return;
						}
						case DialogResult.Cancel:{
							e.Cancel=true;
							return;
						}
						case DialogResult.No:{
							if(this.@connection==DataHelper.EditMode.New){
								this.@SaveRecord(false);
							}
							break;
						}
						default:{
							break;
						}
					}
				}

				// Reached only when the close goes ahead: the entry's state is updated for the
				// current number, then a FormClosed notification is sent.
				this.@lookupBinder.UpdateEntryState(this.@currentNumber,this.@summaryJournal,false,string.Empty,string.Empty);
				DataHelper.Notify(Messages.FormClosed);
			}

		/// <summary>
		/// Lets the user pick a record only while the items grid is empty. With no data source it
		/// returns silently, and a data source that is not a DataTable throws on the cast.
		/// </summary>
		private void	OpenSelectionDialog(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				System.Data.DataTable	table =(System.Data.DataTable)this.@itemsGrid.DataSource;
				if(table==null){
					return;
				}
				if(table.Rows.Count>0){
					MessageBox.Show(StringResolver.Get(-1292185079),AppInfo.Title,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					return;
				}
				RecordPickerForm	picker=new RecordPickerForm();
				// On a result of 1 the lookup is refilled before its value is set, so the chosen
				// value exists among its items; the status combo is then filled from that value.
				// Any other result clears the customer.
				if(picker.ShowSelectionDialog()==1){
					this.@lookupBinder.FillLookup(this.@customerLookup,StringResolver.Get(-1292802915));
					this.@customerLookup.EditValue=picker.GetSelectedValue();
					this.@statusCombo.EditValue=this.@lookupBinder.GetStatus(picker.GetSelectedValue());
					return;
				}
				this.@customerLookup.EditValue=string.Empty;
			}

		/// <summary>
		/// Marks the note as changed, then refreshes lines before totals so the totals see the
		/// refreshed lines.
		/// </summary>
		private void	MarkDirtyAndRefresh(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				this.@noteChanged=true;
				this.@RefreshLines();
				this.@RecalculateTotals();
			}

		private void	OpenHelpTopic(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				DataHelper.Notify(Messages.Help);
			}

		private void	RefreshAll(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				this.@RefreshLines();
				this.@RecalculateTotals();
			}

		private void	RefreshSummary(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				this.@RefreshLines();
			}

		/// <summary>
		/// Opens a modal detail dialog for the current number and account, with its source set from
		/// StringResolver.
		/// </summary>
		private void	OpenNoteEditor(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				DetailDialog	dialog=new DetailDialog(this.@currentNumber,this.@accountCode);
				dialog.SetSource(StringResolver.Get(-1292191217));
				dialog.ShowDialog();
			}

		private void	RefreshOnChange(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				this.@RefreshLines();
			}

		/// <summary>
		/// Does nothing unless AppSettings.ApplyStatusRate is on. Otherwise it reads a rate and
		/// texts for the status combo's text and applies the rate to all rows.
		/// </summary>
		private void	ParseAndApplyRate(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				if(!AppSettings.ApplyStatusRate){
					return;
				}
				System.String	unused;
				System.Decimal	rate;
				rate = 0;
				unused = string.Empty;
					// contactText and taxText are form fields updated by reference; the two
					// outputs not needed here both go into the same local.
					this.@lookupBinder.ReadRate(this.@statusCombo.Text,ref rate,ref this.@contactText,ref unused,ref this.@taxText,ref unused);
				this.@amountEdit2.EditValue=rate;
				this.@RecalculateRows();
			}

		private void	RefreshOnEdit(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				this.@RefreshLines();
			}

		private void	RefreshOnLeave(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				this.@RefreshLines();
			}

		/// <summary>
		/// Fills the form from the record chosen in customerLookup. Besides the visible fields,
		/// ReadRecord also sets rateMode, defaultUnitPrice, termsText and discountText, which
		/// OnCellValueChanged later reads when an item is entered.
		/// </summary>
		private void	LoadRecordFields(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				System.String	memo = string.Empty;
				memo = string.Empty;
				System.String	name = string.Empty;
				name = string.Empty;
				System.String	status = string.Empty;
				status = string.Empty;
				System.String	mode = string.Empty;
				mode = string.Empty;
				System.String	address = string.Empty;
				address = string.Empty;
				System.Int32	count = 0;
				count = 0;
				System.Decimal	limit;
				limit = 0;

				this.@lookupBinder.ReadRecord(System.Convert.ToString(this.@customerLookup.EditValue),out name,out memo,out status,out mode,out address,out count,out limit,out this.@rateMode,out this.@defaultUnitPrice,out this.@termsText,out this.@discountText);
				this.@statusCombo.EditValue=status;
				this.@memoBox.Text=memo;
				this.@modeCombo.EditValue=mode;
				// OnTypeChanged is called only when the mode combo accepted the value, meaning its
				// EditValue is non-null and equals the mode read from the record.
				if(this.@modeCombo.EditValue!=null&&((object)this.@modeCombo.EditValue).ToString().Equals(mode)){
					this.@OnTypeChanged(null,null);
				}
				this.@RefreshLines();
			}

		/// <summary>
		/// A zero or negative value in amountEdit2 is replaced by 1 before rows are recalculated,
		/// so a rate read as 0 never reaches RecalculateRows.
		/// </summary>
		private void	EnsureMinimumQuantity(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				if(System.Convert.ToDecimal(this.@amountEdit2.EditValue)<=0){
					this.@amountEdit2.EditValue=1m;
				}
				this.@RecalculateRows();
				this.@RefreshLines();
			}

		private void	RefreshOnTextChange(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				this.@RefreshLines();
			}

		private void	RefreshOnSelectionChange(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				this.@RefreshLines();
			}

		private void	RefreshOnToggle(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				this.@RefreshLines();
			}

		/// <summary>
		/// Reloads tax lines with a null argument, then refreshes lines.
		/// </summary>
		private void	ResetAndRefresh(
			 System.Object	sender
			,System.EventArgs	e
			)
			{
				this.@LoadTaxLines(null);
				this.@RefreshLines();
			}

		/// <summary>
		/// Keyboard shortcuts for the form. Return also sends a key sequence, and each action runs
		/// only when its button or control is enabled.
		/// </summary>
		private void	HandleKeyShortcuts(
			 System.Object	sender
			,System.Windows.Forms.KeyEventArgs	e
			)
			{
				if(e.KeyCode==Keys.Return){
					System.Windows.Forms.SendKeys.Send(StringResolver.Get(-1292820178));
				}
				switch(e.KeyCode){
					case Keys.P:if(e.Control){
						if(this.@noteButton.Enabled){
							this.@OpenNoteEditor(null,null);
						}
					}break;
					// Ctrl+End closes through the close handler; End alone moves focus to netEdit
					// when it is enabled.
					case Keys.End:{
						if(e.Control){
							this.@OnCloseClicked(null,null);
						}else{
							if(this.@netEdit.Enabled){
								this.@netEdit.Focus();
							};
						}
					}break;
					case Keys.F9:if(this.@newButton.Enabled){
						this.@ResetEntry(null,null);
					}break;
					// F11 marks the key handled and moves focus to notesEdit before reloading, so
					// the reload runs with focus out of the grid.
					case Keys.F11:{e.Handled=true;
						this.@notesEdit.Focus();
						if(this.@reloadButton.Enabled){
							this.@ReloadData(null,null);
						};
					}break;
					case Keys.F12:{e.Handled=true;
						if(this.@saveButton.Enabled){
							this.@OnSaveClicked(null,null);
						};
					}break;
					case Keys.PageUp:
						this.@codeEdit.Focus();break;
					// PageDown toggles focus: into the items grid, or out to notesEdit when the
					// grid already has focus.
					case Keys.PageDown:{
						if(!this.@itemsGrid.Focused){
							this.@itemsGrid.Focus();
						}else{
							this.@notesEdit.Focus();
						}
					}break;
				}
			}
	}
