/*
 * Handles the costing form's events and keys. Picking a customer loads that customer's defaults
 * into the form, sets the due date and may recalculate rows. Key handlers send keys through
 * HandleShortcutKey, which maps keys to form actions, each action gated by a button's Enabled
 * flag. Most menu handlers only post a status message. Filter editors write a field back only when
 * their dialog returns 1. SaveOrder and LoadOrderRecord move the shared fields (subtotals,
 * addresses, codes, dates) into and out of an OrderRecord, and most state changes end with
 * RefreshDisplay.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;

public sealed partial class CostingForm : DevExpress.XtraEditors.XtraForm {
 private void OnCustomerChanged(object o, EventArgs e) {
  string addressText = string.Empty;
  string contactText = string.Empty;
  string typeValue = string.Empty;
  string actionValue = string.Empty;
  string accountValue = string.Empty;
  int creditDays = 0;
  decimal creditLimit = 0M;
  // comboFiller.ebb fills every out variable from the selected item's value, including the
  // customerCode, defaultAmount, customerName, companyCode, carrierName and fixedUnit fields. The
  // locals exist only to receive the values used below.
  comboFiller.ebb(itemLookup.EditValue.ToString(), out addressText, out contactText, out typeValue, out actionValue, out accountValue, out creditDays, out creditLimit, out customerCode, out defaultAmount, out customerName, out companyCode, out carrierName, out fixedUnit);
  typeCombo.EditValue = typeValue;
  actionCombo.EditValue = actionValue;
  // Mode visibility is refreshed only when the combo, after the assignment, holds a non-null value
  // whose text equals actionValue.
  if (actionCombo.EditValue != null && actionCombo.EditValue.ToString().Equals(actionValue)) { RefreshModeVisibility(null, null); }
  if (AppSettings.UseDefaultItem.Equals(true)) { accountLookup.EditValue = accountValue; }
  // A zero credit period falls back to AppSettings.ajlg days. With creditDays 30 and an order date
  // of the 1st, the due date is the 31st.
  if (creditDays.Equals(0)) { dueDate = orderDate.DateTime.AddDays((double)AppSettings.ajlg); }
  else { dueDate = orderDate.DateTime.AddDays(creditDays); }
  // Rows are recalculated only when the customer differs from lastCustomer after trimming, so "
  // C1" and "C1" count as the same. Re-selecting the same customer skips the recalculation.
  if (AppSettings.ConfirmMode.Equals(StringResolver.sen(-1292827428)) && !itemLookup.EditValue.ToString().Trim().Equals(lastCustomer.Trim()))
  {
   RecalculateRows();
   lastCustomer = itemLookup.EditValue.ToString().Trim();
  }
  LoadCustomerDefaults(itemLookup.EditValue.ToString().Trim());
  RefreshDisplay();
 }
 private void OnQuantityEditChanged2(object o, EventArgs e) {
  // A rate of zero or below, including an empty editor that converts to 0, is forced to 1 before
  // rows are recalculated.
  if (Convert.ToDecimal(rateEdit.EditValue) <= decimal.Zero) rateEdit.EditValue = 1M;
  RecalculateRows();
  RefreshDisplay();
 }
 private void OnDateEditChanged(object o, EventArgs e) { RefreshDisplay(); }
 private void OnTotalChanged(object o, EventArgs e) { RefreshDisplay(); }
 private void OnStatusChanged(object o, EventArgs e) { RefreshDisplay(); }
 private void OnCustomerCleared(object o, EventArgs e) { LoadGroupRows(null); RefreshDisplay(); }
 private void OnGridKeyDown(object o, KeyEventArgs e)
 {
  if (e.KeyCode == Keys.Return)
  {
   // Return sends a resolved key sequence and still falls through to the shortcut handling below.
   SendKeys.Send(StringResolver.sen(-1292820178));
  }
  // rt starts true, and only F11 turns it false inside HandleShortcutKey. e.Handled is written
  // only in that case, and the value written is false.
  bool rt = true;
  HandleShortcutKey(e.KeyCode, e.Control, ref rt);
  if (!rt)
  {
   e.Handled = rt;
  }
 }
 private void OnFindKeyDown(object o, KeyEventArgs e)
 {
  if (e.KeyCode == Keys.F3 && findButton.Enabled)
  {
   OpenFindDialog(null, null);
  }
 }
 private void OnSearchKeyDown(object o, KeyEventArgs e)
 {
  if (e.KeyCode == Keys.F3 && browseButton.Enabled)
  {
   OpenProductPicker(null, null);
  }
 }
 private void HandleShortcutKey(Keys p, bool control, ref bool rt)
 {
  // rt is reset on every call, so the caller's starting value never matters. Keys not listed leave
  // it true and do nothing.
  rt = true;
  switch (p) {
   case Keys.F9: if (postButton.Enabled) { OnCancelClick(null, null); } break;
   // Focus moves to focusEdit even when searchButton is disabled and the export is skipped.
   case Keys.F11: rt = false; focusEdit.Focus(); if (searchButton.Enabled) { OnExportClick(null, null); } break;
   case Keys.F12: if (saveButton.Enabled) { OnNewClick(null, null); } break;
   case Keys.P: if (control && printButton.Enabled) { OnPrintClick(null, null); } break;
   // Ctrl+End closes the form. End alone moves focus to focusEdit and then saves the order if
   // endButton is enabled.
   case Keys.End: if (control) { OnCloseClick(null, null); } else { focusEdit.Focus(); if (endButton.Enabled) { SaveOrder(null, null); } } break;
   // PageDown toggles focus between the grid and accountLookup, and PageUp always jumps to
   // codeEdit.
   case Keys.Next: if (!gridControl.Focused) { gridControl.Focus(); } else { accountLookup.Focus(); } break;
   case Keys.Prior: codeEdit.Focus(); break;
   case Keys.F8: if (codeEdit2.Enabled) { codeEdit2.Focus(); } break;
   case Keys.F5: if (refreshButton.Enabled) { SubmitNewEntry(null, null); } break;
   case Keys.F6: if (reportButton.Enabled) { ChooseAndOpen(null, null); } break;
   case Keys.F2: if (exportButton.Enabled) { OpenReport(null, null); } break;
   case Keys.F7: if (historyButton.Enabled) { SaveSelectedRow(null, null); } break;
  }
 }
 private void OnEditorKeyDown(object o, KeyEventArgs e)
 {
  // Delete removes the entry and returns early, so it never reaches the shortcut mapping.
  if (e.KeyCode == Keys.Delete)
  {
   DeleteSelectedEntry(null, null);
   return;
  }
  bool rt = true;
  HandleShortcutKey(e.KeyCode, e.Control, ref rt);
  if (!rt)
  {
   e.Handled = rt;
  }
 }
 /// <summary>
 /// These menu handlers only set a status message. Several share one message: the help entries all
 /// use vap, and the shipping and packing handlers both use vaf.
 /// </summary>
 private void OpenOrderList(object o, EventArgs e) { DataHelper.SetStatus(Messages.uzl); }
 private void OpenCustomerList(object o, EventArgs e) { DataHelper.SetStatus(Messages.uzm); }
 /// <summary>
 /// When ItemLookupMode matches the resolved value, the search box is shown, focused and its text
 /// selected so typing replaces it.
 /// </summary>
 private void OpenItemSearch(object o, EventArgs e) { DataHelper.SetStatus(Messages.uzn); if (AppSettings.ItemLookupMode.Equals(StringResolver.sen(-1292613515))) { searchEdit.Visible = true; searchEdit.Focus(); searchEdit.SelectAll(); } }
 private void OpenReportView(object o, EventArgs e) { DataHelper.SetStatus(Messages.vao); }
 private void OpenPrintPreview(object o, EventArgs e) { DataHelper.SetStatus(Messages.uzp); }
 private void OpenHistory(object o, EventArgs e) { DataHelper.SetStatus(Messages.uzq); }
 /// <summary>
 /// Turning KeyPreview off stops the form from seeing keys before the focused control.
 /// EnableKeyPreview and ResumeKeyPreview turn it back on.
 /// </summary>
 private void CloseDetailPanel(object o, EventArgs e) { DataHelper.SetStatus(Messages.uzr); base.KeyPreview = false; }
 private void EnableKeyPreview(object o, EventArgs e) { base.KeyPreview = true; }
 private void OpenExportDialog(object o, EventArgs e) { DataHelper.SetStatus(Messages.uzs); }
 private void OpenImportDialog(object o, EventArgs e) { DataHelper.SetStatus(Messages.uzt); }
 private void OpenRefundDialog(object o, EventArgs e) { DataHelper.SetStatus(Messages.uzu); }
 private void ShowAuditTrail(object o, EventArgs e) { base.KeyPreview = false; DataHelper.SetStatus(Messages.uzy); }
 private void OpenShippingDialog(object o, EventArgs e) { DataHelper.SetStatus(Messages.vaf); }
 private void OpenBillingDialog(object o, EventArgs e) { DataHelper.SetStatus(Messages.vag); }
 private void OpenDiscountDialog(object o, EventArgs e) { DataHelper.SetStatus(Messages.vah); }
 /// <summary>
 /// Besides the status message, this passes its own sender and arguments on to EditAmount.
 /// </summary>
 private void OpenTaxDialog(object o, EventArgs e) { DataHelper.SetStatus(Messages.vai); EditAmount(o, e); }
 private void OpenCreditDialog(object o, EventArgs e) { DataHelper.SetStatus(Messages.vak); }
 private void OpenNoteDialog(object o, EventArgs e) { DataHelper.SetStatus(Messages.van); }
 private void OpenTagDialog(object o, EventArgs e) { DataHelper.SetStatus(Messages.vaj); }
 private void ShowHelpTopic(object o, EventArgs e) { DataHelper.SetStatus(Messages.vap); }
 private void ShowHelpIndex(object o, EventArgs e) { DataHelper.SetStatus(Messages.vap); }
 private void ShowHelpAbout(object o, EventArgs e) { DataHelper.SetStatus(Messages.vap); }
 private void ShowHelpContents(object o, EventArgs e) { DataHelper.SetStatus(Messages.vap); }
 private void ShowHelpSearch(object o, EventArgs e) { DataHelper.SetStatus(Messages.vap); }
 private void ClearStatusMessage(object o, EventArgs e) { DataHelper.SetStatus(string.Empty); }
 private void ClearSearchMessage(object o, EventArgs e) { DataHelper.SetStatus(string.Empty); }
 private void ClearInfoMessage(object o, EventArgs e) { DataHelper.SetStatus(string.Empty); }
 private void ClearWarningMessage(object o, EventArgs e) { DataHelper.SetStatus(string.Empty); }
 private void ClearErrorMessage(object o, EventArgs e) { DataHelper.SetStatus(string.Empty); }
 private void OpenPackingDialog(object o, EventArgs e) { DataHelper.SetStatus(Messages.vaf); }
 private void OpenExportPreview(object o, EventArgs e) { DataHelper.SetStatus(Messages.uzs); }
 private void HideDetailPanel(object o, EventArgs e) { base.KeyPreview = false; DataHelper.SetStatus(Messages.uzr); }
 private void ResumeKeyPreview(object o, EventArgs e) { base.KeyPreview = true; }
 private void OpenPriceDialog(object o, EventArgs e) { DataHelper.SetStatus(Messages.uzo); }
 private void OpenCurrencyDialog(object o, EventArgs e) { DataHelper.SetStatus(Messages.vav); }
 /// <summary>
 /// Each filter editor seeds the dialog with the current value. Only a result of 1 stores the new
 /// value and refreshes, so any other result leaves the field unchanged.
 /// </summary>
 private void EditRegionFilter(object o, EventArgs e) {
  ValueEditorDialog editor = new ValueEditorDialog(StringResolver.sen(-1292030413), regionFilter);
  if (editor.ShowEditor() == 1) { regionFilter = editor.GetValue(); RefreshDisplay(); }
 }
 private void EditCategoryFilter(object o, EventArgs e) {
  ValueEditorDialog editor = new ValueEditorDialog(StringResolver.sen(-1292029979), categoryFilter);
  if (editor.ShowEditor() == 1) { categoryFilter = editor.GetValue(); RefreshDisplay(); }
 }
 private void EditBrandFilter(object o, EventArgs e) {
  ValueEditorDialog editor = new ValueEditorDialog(StringResolver.sen(-1292030072), brandFilter);
  if (editor.ShowEditor() == 1) { brandFilter = editor.GetValue(); RefreshDisplay(); }
 }
 private void EditChannelFilter(object o, EventArgs e) {
  ValueEditorDialog editor = new ValueEditorDialog(StringResolver.sen(-1292030024), channelFilter);
  if (editor.ShowEditor() == 1) { channelFilter = editor.GetValue(); RefreshDisplay(); }
 }
 /// <summary>
 /// termsCode edited here is the same field SaveOrder hands to the order record.
 /// </summary>
 private void EditTermsFilter(object o, EventArgs e) {
  ValueEditorDialog editor = new ValueEditorDialog(StringResolver.sen(-1292030097), termsCode);
  if (editor.ShowEditor() == 1) { termsCode = editor.GetValue(); RefreshDisplay(); }
 }
 /// <summary>
 /// Line totals are recomputed before costEdit is read, so the logged figure matches the current
 /// rows. The format is the resolved prefix followed by DecimalPlaces, so with 2 places the suffix
 /// is "2".
 /// </summary>
 private void ShowRowTotalMessage(object o, RowObjectEventArgs e) { UpdateLineTotals(); decimal total = Convert.ToDecimal(costEdit.EditValue); AuditLogger.aoav(StringResolver.sen(-1292022984), total.ToString(StringResolver.sen(-1292826732) + AppSettings.DecimalPlaces.ToString())); }
 /// <summary>
 /// NoAction makes the grid skip its own response to an invalid row.
 /// </summary>
 private void OnInvalidRowException(object o, InvalidRowExceptionEventArgs e) { e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction; }
 private void OnNotesKeyDown(object o, KeyEventArgs e) { }
 private void OnDetailActivated(object o, EventArgs e)
 {
  base.KeyPreview = true;
  // isDirty is cleared after the recompute, so later activations skip the work until something
  // marks the form dirty again.
  if (isDirty) { UpdateLineTotals(); isDirty = false; }
 }
 private void OpenProductPicker(object o, EventArgs e) {
  RecordBrowserForm2 fr = new RecordBrowserForm2();
  if (fr.ShowPicker() == 1)
  {
   // The lookup is rebound before the picked value is assigned.
   comboFiller.Bind(accountLookup, StringResolver.sen(-1292726721));
   accountLookup.EditValue = fr.GetSelectedValue();
   RefreshDisplay();
  }
 }
 private void OnProductChanged(object o, EventArgs e) {
  // This expects a non-null EditValue, because ToString is called on it directly.
  baselineCode = accountLookup.EditValue.ToString();
  ApplyBaseline();
  RefreshDisplay();
 }
 private void OnTabChanged(object o, TabPageChangedEventArgs e) {
  RefreshModeVisibility(null, null);
 }
 private void LoadSavedLayout(object o, EventArgs e) {
  // The dialog opens only when AccessControl.aop returns true for the resolved key at Edit level.
  if (AccessControl.aop(StringResolver.sen(-1292026080), AccessLevel.Edit, true))
  {
   ItemDialog qj = new ItemDialog();
   qj.afmu(layoutName);
   qj.afmq(baselineCode);
   qj.afmr(baselineName);
   qj.afms(baselineGroup);
   qj.afmt(baselineUnit);
   qj.afmq(amountOne);
   qj.afmr(amountTwo);
   qj.afms(amountThree);
   qj.afmt(amountFour);
   // On result 1, every value is read back from the dialog. accountLookup is then pointed at the
   // new baselineCode and the baseline is reapplied.
   if (qj.ShowEditor() == 1) {
    layoutName = qj.afmu();
    baselineCode = qj.aqeo();
    baselineName = qj.afmr();
    baselineGroup = qj.afms();
    baselineUnit = qj.afmt();
    amountOne = qj.aqep();
    amountTwo = qj.aqes();
    amountThree = qj.aqeu();
    amountFour = qj.aqev();
    accountLookup.EditValue = baselineCode;
    ApplyBaseline();
    RefreshDisplay();
   }
  }
 }
 private void ResizeDetailControls(object o, EventArgs e)
 {
  try {
   // The editor fills the panel minus its left offset and a 5-pixel margin: a 400-wide panel with
   // Left 120 gives 275. Any exception during the resize is ignored.
   costEdit.Width = detailPanel.Width - costEdit.Left - 5;
   totalLabel.Width = costEdit.Width;
  } catch (Exception) { }
 }
 private void SaveOrder(object o, EventArgs e) {
  decimal qty = 0M;
  qty = Convert.ToDecimal(costEdit.EditValue);
  // The quantity is rounded before validation, so 0.004 with 2 decimal places becomes 0.00 and is
  // rejected below.
  qty = Math.Round(qty, AppSettings.DecimalPlaces);
  string err = string.Empty;
  // A failed period check returns silently, and err is not shown.
  if (!Messages.CheckPeriod(orderDate.DateTime, true, out err))
  { return; }
  if (qty <= 0)
  {
   MessageBox.Show(StringResolver.sen(-1292030839), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return;
  }
  // The setters are overloaded by argument type, so the same name such as tzf receives a company
  // code, the quantity, the form, and the due date.
  OrderRecord pa = new OrderRecord();
  pa.tzf(companyCode2);
  pa.tzg(subtotalA);
  pa.tzh(subtotalB);
  pa.tzi(subtotalC);
  pa.tzk(subtotalD);
  pa.tzj(subtotalE);
  pa.tzl(subtotalF);
  pa.tzf(qty);
  pa.tzt(shipAddress);
  pa.tzu(shipCity);
  pa.tzv(shipRegion);
  pa.tzq(billAddress);
  pa.tzr(billCity);
  pa.tzs(billRegion);
  pa.tzl(taxCode);
  pa.tzk(termsCode);
  pa.tzm(priceList);
  pa.tzn(currencyCode);
  pa.tzg(channelFilter);
  pa.tzh(shipMethod);
  pa.tzp(descriptionEdit.EditValue.ToString());
  pa.tzi(carrierName);
  pa.tzj(codeEdit.Text.Trim());
  try {
   // Inside try, a null customer value leaves that record field unset instead of aborting the
   // save.
   pa.tzo(itemLookup.EditValue.ToString());
  } catch (Exception) { }
  pa.tzf(this);
  pa.tzg(orderDate.DateTime);
  pa.tzf(dueDate);
  pa.tzw(referenceNumber);
  pa.tzm(commissionRate);
  pa.tzn(commissionBase);
  pa.tzx(remark);
  pa.txh = editMode;
  pa.txi = sourceCode;

  // The result code picks the outcome. 1 returns unchanged, 2 copies the record back into the
  // form, 3 runs OnCancelClick, and any other value does nothing.
  int la = pa.aprs();
  if (la == 1) {
   return;
  } else if (la == 2) {
   subtotalA = pa.aprt();
   subtotalB = pa.aprv();
   subtotalC = pa.aprx();
   subtotalD = pa.apsb();
   subtotalE = pa.aprz();
   subtotalF = pa.apsc();
   // grandTotal is the plain sum of the six subtotals, for example 10+5+0+0+2+3 = 20.
   grandTotal = subtotalA + subtotalB + subtotalC + subtotalD + subtotalE + subtotalF;
   shipAddress = pa.tzt();
   shipCity = pa.tzu();
   billAddress = pa.tzq();
   billCity = pa.tzr();
   billRegion = pa.tzs();
   termsCode = pa.tzk();
   taxCode = pa.tzl();
   priceList = pa.tzm();
   currencyCode = pa.tzn();
   channelFilter = pa.tzg();
   shipMethod = pa.tzh();
   itemLookup.EditValue = pa.tzo();
   dueDate = pa.aprq();
   remark = pa.tzx();
   referenceNumber = pa.tzw();
   // Unlike LoadOrderRecord, this branch does not read back shipRegion or commissionBase.
   commissionRate = pa.apsd(); RefreshDisplay();
   isSaved = true;
   return;
  }
  else if (la == 3)
  {
   OnCancelClick(null, null);
   return;
  }
 }

 /// <summary>
 /// Copies every field from the record, marks the form saved, then saves the voucher behind a wait
 /// indicator. It returns SaveVoucher's code, where 0 triggers the backup call and, if finish is
 /// set, OnCancelClick.
 /// </summary>
 public int LoadOrderRecord(OrderRecord pa, bool finish)
 {
  subtotalA = pa.aprt();
  subtotalB = pa.aprv();
  subtotalC = pa.aprx();
  subtotalD = pa.apsb();
  subtotalE = pa.aprz();
  subtotalF = pa.apsc();
  grandTotal = subtotalA + subtotalB + subtotalC + subtotalD + subtotalE + subtotalF;
  shipAddress = pa.tzt();
  shipCity = pa.tzu();
  shipRegion = pa.tzv();
  billAddress = pa.tzq();
  billCity = pa.tzr();
  billRegion = pa.tzs();
  taxCode = pa.tzl();
  termsCode = pa.tzk();
  priceList = pa.tzm();
  currencyCode = pa.tzn();
  channelFilter = pa.tzg();
  shipMethod = pa.tzh();
  dueDate = pa.aprq();
  itemLookup.EditValue = pa.tzo();

  referenceNumber = pa.tzw();
  // An empty reference number is replaced with a resolved default before saving.
  if (string.IsNullOrEmpty(referenceNumber)) { referenceNumber = StringResolver.sen(-1292824272); }
  commissionRate = pa.apsd();
  commissionBase = pa.apse();
  remark = pa.tzx();
  RefreshDisplay();
  isSaved = true;
  DataHelper.BeginWait();
  string msg = string.Empty;

  int lc = SaveVoucher(true, false, out msg);
  DataHelper.EndWait();
  if (lc == 0)
  {
   // With AppSettings.ajpi set, the backup runs only for a non-zero subtotalA. Without it, the
   // backup runs after every successful save.
   if (AppSettings.ajpi)
   {
    if (subtotalA != 0)
    {
     BackupService.biu(false);
    }
   }
   else {
    BackupService.biu(false);
   }

   if (finish)
   {
    OnCancelClick(null, null);
   }
  }
  return lc;
 }
 private void OnBarcodeKeyDown(object o, KeyEventArgs e)
 {
  if (e.KeyCode == Keys.Return)
  {
   // Return with an empty codeEdit2 sends focus to barcodeEdit and selects its text. Otherwise the
   // barcode item is added.
   if (codeEdit2.Text.Trim().Equals(string.Empty))
   {
    barcodeEdit.Focus();
    barcodeEdit.SelectAll();
    return;
   }
   AddBarcodeItem();
   return;
  }
  bool rt = true;
  HandleShortcutKey(e.KeyCode, e.Control, ref rt);
  // Here rt is assigned directly, so every key except F11 is marked handled.
  e.Handled = rt;
 }
 private void ResolveOpenBalance(object o, EventArgs e)
 {
  decimal pm = 0;
  // A value that cannot be converted leaves pm at 0, which routes to OnPercentEditChanged.
  try { pm = Convert.ToDecimal(balanceEdit.EditValue); } catch { }
  // PostAdjustment runs only when holdReason is non-empty and the balance is above zero.
  if (!string.IsNullOrEmpty(holdReason) && pm > 0) { PostAdjustment(null, null); } else { OnPercentEditChanged(null, null); }
 }
 private void EditTagSelection(object o, EventArgs e) {
  FilterDialog pc = new FilterDialog(true); pc.SetOption(tagSelection); pc.SetText(tagFilter);
  if (pc.ShowEditor() == 1)
  {
   // Both the option and the text are stored, and line totals are recomputed before the display
   // refresh.
   tagSelection = pc.GetOption();
   tagFilter = pc.GetText();
   UpdateLineTotals();
   RefreshDisplay();
  }
 }
 private void OpenSelectedRecord(object o, EventArgs e)
 {
  int index = -1;
  string pm = string.Empty;
  try {
   // With no selection or a null cell, the exception is swallowed, pm stays empty and nothing
   // opens.
   index = gridView.GetSelectedRows()[0];
   pm = gridView.GetRowCellValue(index, StringResolver.sen(-1292764032)).ToString();
  } catch (Exception) { }
  if (pm.Equals(string.Empty)) {
   return;
  }
  DetailForm3 rg = new DetailForm3(pm);
  rg.ShowDialog();
 }
 private void OnCodeEditEnter(object o, EventArgs e)
 {
  // Only the first entry redirects focus to codeEdit2. The latch keeps later entries where the
  // user put them.
  if (!hasFocusedOnce) { codeEdit2.Focus(); hasFocusedOnce = true; }
 }
 private void OnQuantitySpinUp(object o, SpinEventArgs e)
 {
  // Marking the spin event handled stops the editor from changing its value by itself. The other
  // three spin handlers do the same.
  e.Handled = true;
 }
 private void OnQuantitySpinDown(object o, SpinEventArgs e)
 {
  e.Handled = true;
 }
 private void OnPriceSpinUp(object o, SpinEventArgs e)
 {
  e.Handled = true;
 }
 private void OnPriceSpinDown(object o, SpinEventArgs e)
 {
  e.Handled = true;
 }
}
