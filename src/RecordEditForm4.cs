/*
 * Drives an entry screen for one transaction: it loads a record by number into the designer's
 * editors, lets the user change it, and writes it back as a header row, one detail row and a
 * two-line journal in a single BatchWriter commit. editMode is the shared state. ApplyMode turns
 * it into button and lock states, MarkModified moves Detail to Edit when any editor changes, and
 * SaveRecord and DeleteRecord branch on it. The usual path is Load, then NewRecord or LoadRecord,
 * then edits, then SaveRecord, which reloads the stored record and ends in Detail. DeleteRecord
 * ends in Waiting, where the form is cleared and locked until New.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Management;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

public sealed partial class RecordEditForm4 : XtraForm
{
    #region RecordEditForm4 - local objects
    //panggil fungsi2 yg diperlukan
    private DataAccess dataAccess; //core utilities

    /// <summary>
    /// Fills both currency combos in ClearForm and turns combo text into the kodeKurs values
    /// through ebf; those values choose the conversion branch in SaveRecord. It also supplies rates
    /// through GetRate and the extra text of the success message.
    /// </summary>
    private ComboBinder comboBinder; //currency

    /// <summary>
    /// Loads the account and card lookups, returns an account's currency (aeyo) and the figure
    /// shown as its balance, and queues or removes journal lines in a save batch; most of this goes
    /// through overloads of aeyl.
    /// </summary>
    private DefaultOptions defaultOptions; //akunting

    /// <summary>
    /// Replaced by a new instance in ClearForm before each read of the two default card codes.
    /// </summary>
    private ConfigReader2 configReader;

    /// <summary>
    /// Built in the Load handler from documentType, so it is null until the form has loaded. It
    /// hands out numbers (ReadValue), takes numbers back (WriteValue) and queues number changes
    /// into a save batch.
    /// </summary>
    private CodeTracker codeTracker; //cash order numbering

    /// <summary>
    /// Its aop checks decide the number and date locks, balance visibility, and the Add, Edit and
    /// Delete rights; the overloads with an out argument also fill AuthorizationNote.
    /// </summary>
    private AccessChecker accessChecker; //user rights

    private PriceCalculator priceCalculator;

    /// <summary>
    /// Add is an unsaved record, Detail a loaded record left untouched, Edit a loaded record the
    /// user has changed, and Waiting a cleared, locked form.
    /// </summary>
    private DataHelper.EditMode editMode;

    /// <summary>
    /// Amount of the record as last loaded, 0 for a new one; SaveRecord checks the account balance
    /// only against the increase over this value.
    /// </summary>
    private decimal originalAmount;

    /// <summary>
    /// The header is written to cashOrderTable and the single detail row to journalDetailTable;
    /// journalTable is only read in this class, by the duplicate-number checks.
    /// </summary>
    private string cashOrderTable = StringResolver.sen(-1292781828); //tablename kasorder

    private string journalDetailTable = StringResolver.sen(-1292781941); //tablename jurnalrincian

    private string journalTable = StringResolver.sen(-1292812952); //tablename jurnaltrans

    /// <summary> 
    /// NoBukti terakhir yg ditampilkan dan sedang diedit (Mod Each spesifik per FormOrder. E.g: SA, PO, SO, CO, etc.)
    /// </summary>
    private string currentNumber = string.Empty;

    /// <summary> 
    /// Jenis NoBukti yg dilayani (Mod Each spesifik per FormOrder. E.g: SA, PO, SO, CO, etc.)
    /// </summary>
    private string documentType = string.Empty;

    /// <summary>
    /// Read from configuration in ClearForm and preset into lookupCard and lookupCreditCard.
    /// </summary>
    private string stockCardCode = string.Empty; //code kartu stock 
    private string emptyWarehouseCode = string.Empty; //code gudang stock kosong.

    /// <summary>
    /// Filled as an out argument by the access checks in SaveRecord, DeleteRecord and
    /// buttonNew_Click. When it is not empty it is stored on the header row, and it is passed to
    /// each audit log entry written here.
    /// </summary>
    public string AuthorizationNote = string.Empty;
    #endregion

    #region INIT FORM -----------------------------------------------------------------------------------------
    /// <summary>
    /// Opens the form for a new record of the given document type. The record itself is prepared in
    /// the Load handler through NewRecord, once codeTracker exists.
    /// </summary>
    public RecordEditForm4(string jenis)
    {
        this.InitializeComponent();
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.defaultOptions = new DefaultOptions();
        configReader = new ConfigReader2();
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.accessChecker = new AccessChecker();
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);

        this.editMode = DataHelper.EditMode.Add;

        documentType = jenis;
        this.ApplyMode();
    }

    /// <summary>
    /// Opens an existing record: jenis carries the number to load and GetFor the document type.
    /// Starting in Edit makes the Load handler call LoadRecord, which switches to Detail once the
    /// record is read.
    /// </summary>
    public RecordEditForm4(string jenis, string GetFor)
    {
        this.InitializeComponent();
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.defaultOptions = new DefaultOptions();
        configReader = new ConfigReader2();
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        this.accessChecker = new AccessChecker();
        this.priceCalculator = new PriceCalculator(AppContext.CurrentUser);

        this.editMode = DataHelper.EditMode.Edit;

        documentType = GetFor;
        this.ApplyMode();
        currentNumber = jenis;
    }
    #endregion

    #region f(load, ganti filter)
    /// <summary>
    /// Changes the document type after construction. It reaches codeTracker only if called before
    /// the form loads, because codeTracker is built once in the Load handler; SaveRecord and Print
    /// read documentType directly.
    /// </summary>
    public void SetOwnerId(string jenis)
    {
        documentType = jenis;
    }
    #endregion

    #region f(init opsi all mode)
    /// <summary>
    /// Maps editMode to button availability, the form title and the editor locks. In Add mode the
    /// Delete button acts as a reset, since DeleteRecord only discards the unsaved number. Edit and
    /// Detail differ only in whether Save is enabled. Waiting also calls ClearForm, so setting
    /// Waiting and calling ApplyMode wipes every field.
    /// </summary>
    private void ApplyMode()
    {
        switch (this.editMode)
        {
            // New and Print stay off until the record has been stored; Save and the reset-style
            // Delete are available.
            case DataHelper.EditMode.Add: //modeAdd
                this.buttonNew.Enabled = false;
                this.buttonPrint.Enabled = false;
                this.buttonDelete.Enabled = true;
                this.buttonSave.Enabled = true;
                this.buttonDelete.Image = global::iResLib.Properties.Resources.refresh_16;
                DataHelper.SetFormTitle((Form) this, 1, StringResolver.sen(-1292779624), StringResolver.sen(-1292779537), string.Empty);
                this.buttonDelete.Text = StringResolver.sen(-1292816689);
                this.SetReadOnly(false);
                break;
            case DataHelper.EditMode.Edit: //modeEdit
                this.buttonNew.Enabled = true;
                this.buttonPrint.Enabled = true;
                this.buttonDelete.Enabled = true;
                this.buttonSave.Enabled = true;
                this.buttonDelete.Image = global::iResLib.Properties.Resources.delete;
                DataHelper.SetFormTitle((Form) this, 2, StringResolver.sen(-1292779600), StringResolver.sen(-1292779537), currentNumber);
                this.buttonDelete.Text = StringResolver.sen(-1292824910);
                this.SetReadOnly(false);
                break;
            case DataHelper.EditMode.Detail: //modeDetail
                this.buttonNew.Enabled = true;
                this.buttonPrint.Enabled = true;
                this.buttonDelete.Enabled = true;
                this.buttonSave.Enabled = false;
                this.buttonDelete.Image = global::iResLib.Properties.Resources.delete;
                DataHelper.SetFormTitle((Form) this, 2, StringResolver.sen(-1292779600), StringResolver.sen(-1292779537), currentNumber);
                this.buttonDelete.Text = StringResolver.sen(-1292824910);
                this.SetReadOnly(false);
                break;
            // Only New stays enabled, so the form has to pass through buttonNew_Click (or F9)
            // before it can hold data again.
            case DataHelper.EditMode.Waiting: //modeWaiting
                this.buttonNew.Enabled = true;
                this.buttonPrint.Enabled = false;
                this.buttonDelete.Enabled = false;
                this.buttonSave.Enabled = false;
                this.buttonDelete.Image = global::iResLib.Properties.Resources.refresh_16;
                DataHelper.SetFormTitle((Form) this, 1, StringResolver.sen(-1292779624), StringResolver.sen(-1292779537), string.Empty);
                this.ClearForm();
                this.buttonDelete.Text = StringResolver.sen(-1292816689);
                this.SetReadOnly(true);
                DataHelper.SetStatus(Messages.uzj); //eFJenisDokumen
                break;
        }
    }

    /// <summary>
    /// Sets the editors' ReadOnly to ty, with three exceptions. Number and date stay locked
    /// whenever aop grants LockNumber or LockDate. Both currency combos are always read-only,
    /// because their values are set from the chosen accounts in the account change handlers.
    /// </summary>
    private void SetReadOnly(bool ty)
    {
        if (this.accessChecker.aop(StringResolver.sen(-1292779973), AccessChecker.AccessLevel.LockNumber, true))
        {
            this.textNumber.Properties.ReadOnly = true;
        }
        else
        {
            this.textNumber.Properties.ReadOnly = ty;
        }

        if (this.accessChecker.aop(StringResolver.sen(-1292779973), AccessChecker.AccessLevel.LockDate, true))
        {
            this.dateOrder.Properties.ReadOnly = true;
        }
        else
        {
            this.dateOrder.Properties.ReadOnly = ty;
        }
        this.comboCurrency.Properties.ReadOnly = true;
        this.comboCreditCurrency.Properties.ReadOnly = true;
        this.textRate.Properties.ReadOnly = ty;
        this.textCreditRate.Properties.ReadOnly = ty;

        this.textAmount.Properties.ReadOnly = ty;
        this.memoNote.Properties.ReadOnly = ty;
        this.lookupAccount.Properties.ReadOnly = ty;
        this.lookupCreditAccount.Properties.ReadOnly = ty;
    }
    #endregion

    #region f(init combobox, dll)
    /// <summary>
    /// Resets every editor to its default and reloads the lists. Branch and user come from the
    /// session, the date is set to now, rates and amount to zero, the account lookups are emptied
    /// and the card lookups get the configured codes. It runs from ApplyMode(Waiting), NewRecord,
    /// LoadRecord and buttonNew_Click, so values loaded afterwards overwrite these defaults.
    /// </summary>
    private void ClearForm()
    {
        this.textNumber.Text = string.Empty;
        this.textBranch.EditValue = AppSettings.BranchCode;
        this.dateOrder.EditValue = DateTime.Now;
        this.comboCurrency.Text = string.Empty;
        this.comboCreditCurrency.Text = string.Empty;
        this.textRate.EditValue = 0m;
        this.textCreditRate.EditValue = 0m;

        this.textAmount.EditValue = 0m;
        // These card values are replaced further down by the configured codes.
        this.lookupCard.EditValue = string.Empty;
        this.lookupCreditCard.EditValue = string.Empty;
        this.memoNote.Text = string.Empty;
        this.textUser.EditValue = AccessChecker.AccessLevel2;
        DataHelper.SetStatus(Messages.uzh); //eFColFocus

        // ebh refills the currency lists each time the form is cleared.
        this.comboBinder.ebh(this.comboCurrency);
        this.comboBinder.ebh(this.comboCreditCurrency);

        //COA.
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Joined || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Standalone)
        {
            // The last argument of the account-list calls depends on the access mode: false for
            // Joined or Standalone, true otherwise. The same choice is made again each time an
            // account lookup gains focus.
            this.defaultOptions.aeyl(this.lookupAccount, StringResolver.sen(-1292815893), true, false); //reload akun akuntansi per account active(bergabung:1 atau tidak: 0)
            this.defaultOptions.aeyl(this.lookupCreditAccount, StringResolver.sen(-1292815893), true, false); //reload akun akuntansi per account active(bergabung:1 atau tidak: 0)
            this.defaultOptions.aeyl(this.lookupCard); //reload akun kartu per account active(bergabung:1 atau tidak: 0)
            this.defaultOptions.aeyl(this.lookupCreditCard); //reload akun kartu per account active(bergabung:1 atau tidak: 0)
        }
        else
        {
            this.defaultOptions.aeyl(this.lookupAccount, StringResolver.sen(-1292815893), true, true); //reload akun akuntansi per account active(bergabung:1 atau tidak: 0)
            this.defaultOptions.aeyl(this.lookupCreditAccount, StringResolver.sen(-1292815893), true, true); //reload akun akuntansi per account active(bergabung:1 atau tidak: 0)
            this.defaultOptions.aeyl(this.lookupCard); //reload akun kartu per account active(bergabung:1 atau tidak: 0)
            this.defaultOptions.aeyl(this.lookupCreditCard); //reload akun kartu per account active(bergabung:1 atau tidak: 0)
        }
        this.configReader = new ConfigReader2();
        this.stockCardCode = this.configReader.tgj(StringResolver.sen(-1292779703)); //tCodeKartuStockPabrikanSementara
        this.emptyWarehouseCode = this.configReader.tgj(StringResolver.sen(-1292779680)); //tCodeGudangStockKosongPersediaan.

        this.lookupAccount.EditValue = string.Empty; //tAkunCOA
        this.lookupCreditAccount.EditValue = string.Empty; //tAkunHutang
        this.lookupAccount.Properties.ShowClearButton = false;
        this.lookupCreditAccount.Properties.ShowClearButton = false;

        // Only defaults; LoadRecord and LoadDetail overwrite them with the stored cards.
        this.lookupCard.EditValue = this.stockCardCode; //txtAccount
        this.lookupCreditCard.EditValue = this.emptyWarehouseCode; //tAkunKartu2

        DataHelper.FormatRateEdit(this.textRate);
        DataHelper.FormatRateEdit(this.textCreditRate);
        DataHelper.FormatAmountEdit(this.textAmount, false);

        DataHelper.FormatAmountEdit(this.textBalance, true);

        // Only a new record gets the editable style on the date editor.
        if (this.editMode == DataHelper.EditMode.Add)
        {
            DataHelper.StyleEditableControl(this.dateOrder);
        }
        else
        {
            DataHelper.StyleControl(this.dateOrder);
        }

        // Zero means the balance check in SaveRecord weighs the full amount for a new record: with
        // a balance of 300, an amount of 400 is refused.
        this.originalAmount = 0;
    }
    #endregion

    #region EVENTS - INIT FORM -------------------------------------------------------------------------------
    /// <summary>
    /// Runs once when the form is shown. It creates codeTracker from documentType, prepares a new
    /// record or loads currentNumber, hides the currency and rate editors when multi-currency is
    /// off, and shows the balance only to users whom aop allows to view it.
    /// </summary>
    private void RecordEditForm4_Load(object sender, EventArgs e)
    {
        this.codeTracker = new CodeTracker(this.documentType);

        if (this.editMode == DataHelper.EditMode.Add)
        {
            this.NewRecord();
        }
        else if (this.editMode == DataHelper.EditMode.Edit)
        {
            this.LoadRecord(this.currentNumber);
        }

        // Hiding affects only the display; SaveRecord still writes the currency and rate values
        // and still uses them in the conversion.
        if (!AppSettings.MultiCurrency)
        {
            this.comboCurrency.Visible = false;
            this.textRate.Visible = false;
            this.labelCurrency.Visible = false;
            this.labelRate.Visible = false;

            this.comboCreditCurrency.Visible = false;
            this.textCreditRate.Visible = false;
            this.labelCreditCurrency.Visible = false;
            this.labelCreditRate.Visible = false;
        }

        // Hidden first and shown only on a positive aop answer, so a denied check leaves the
        // balance invisible.
        this.textBalance.Visible = false;
        if (this.accessChecker.aop(StringResolver.sen(-1292782013), AccessChecker.AccessLevel.View, false))
        {
            this.textBalance.Visible = true;
        }

        DataHelper.StyleControl(this.panelButtons);
        DataHelper.StyleControl(this.buttonNew);
        DataHelper.StyleControl(this.buttonSave);
        DataHelper.StyleControl(this.buttonDelete);
        DataHelper.StyleControl(this.buttonPrint);
        DataHelper.StyleControl(this.buttonClose);
    }

    /// <summary>
    /// Asks before closing whenever the record is unsaved or changed (Add or Edit). Detail and
    /// Waiting close without asking.
    /// </summary>
    private void RecordEditForm4_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.Add)
        {
            DialogResult jawab = MessageBox.Show(string.Format(StringResolver.sen(-1292800074), this.textNumber.EditValue), AppInfo.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Yes and Cancel both keep the form open. Only No lets the close go on.
            if (jawab == DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
            if (jawab == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            // Closing an unsaved record runs DeleteRecord without a prompt, which hands a typed
            // number back through codeTracker.WriteValue unless the number matches the marker
            // string.
            if (jawab == DialogResult.No && this.editMode == DataHelper.EditMode.Add)
            {
                this.DeleteRecord(false);
            }
        }
        DataHelper.SetStatus(Messages.uzh);
    }
    #endregion 

    #region VALIDATIONS TRANSACTION ---------------------------------------------------------------------------
    /// <summary>
    /// Called from every EditValueChanged and SelectedIndexChanged handler. Only Detail moves to
    /// Edit, which re-enables Save through ApplyMode. LoadRecord sets Detail only after filling the
    /// editors, so the change events raised while loading do not flip a freshly loaded record to
    /// Edit.
    /// </summary>
    private void MarkModified()
    {
        if (this.editMode == DataHelper.EditMode.Detail) //on change detail mode-to-edit
        {
            this.editMode = DataHelper.EditMode.Edit;
            this.ApplyMode();
        }
    }

    /// <summary>
    /// A currency whose text equals the base currency disables the rate editor, so the rate filled
    /// in by GetRate stays as it is.
    /// </summary>
    private void UpdateRateState()
    {
        if (this.comboCurrency.Text.Equals(AppSettings.BaseCurrency))
        {
            this.textRate.Enabled = false;
            return;
        }
        this.textRate.Enabled = true;
    }

    /// <summary>
    /// Same rule for the credit side, applied after comboCreditCurrency changes.
    /// </summary>
    private void UpdateCreditRateState()
    {
        if (this.comboCreditCurrency.Text.Equals(AppSettings.BaseCurrency))
        {
            this.textCreditRate.Enabled = false;
            return;
        }
        this.textCreditRate.Enabled = true;
    }
    #endregion 

    #region REFRESH OPEN LIST FORMS --------------------------------------------------------------------------
    /// <summary>
    /// Runs after a successful save or delete: every open form whose Name equals the resolved name
    /// is cast to ChildForm and has its nzl called.
    /// </summary>
    private void RefreshOrderList()
    {
        string checkForm = string.Empty;
        checkForm = StringResolver.sen(-1292779653);

        for (int i = 0; i < Application.OpenForms.Count; i++)
        {
            var openForm = Application.OpenForms[i];
            if (openForm.Name.Equals(checkForm))
            {
                ((ChildForm)openForm).nzl();
            }
        }
    }
    #endregion
    
    #region AUTO GENERATE NOBUKTI -----------------------------------------------------------------------------
    /// <summary>
    /// Takes the next number from codeTracker and makes it both the displayed and the current
    /// number. Because of this, the rename step in the Add save sees no difference and queues
    /// nothing.
    /// </summary>
    private void GenerateNumber()
    {
        this.textNumber.Text = this.codeTracker.ReadValue();
        this.currentNumber = this.textNumber.Text;
    }

    /// <summary>
    /// Starts a blank record whose number is a resolved placeholder string. currentNumber gets the
    /// same text, so it and textNumber agree until the user types a number.
    /// </summary>
    private void NewRecord()
    {
        this.ClearForm();
        this.textNumber.Text = StringResolver.sen(-1292802568);
        this.currentNumber = this.textNumber.Text;
    }
    #endregion 

    #region LOADING ------------------------------------------------------------------------------------------
    /// <summary>
    /// Fills the header editors from the first row returned for noBukti, then the detail editors,
    /// and only then switches to Detail. A positive return from Fill stops here and leaves the
    /// cleared form. An empty result also leaves it cleared, with editMode unchanged.
    /// </summary>
    private void LoadRecord(string noBukti)
    {
        this.ClearForm();
        this.dataAccess.SetQuery(StringResolver.sen(-1292780299));
        this.dataAccess.AddParameter(StringResolver.sen(-1292803658), noBukti);
        DataTable tabel = null;
        if (this.dataAccess.Fill(StringResolver.sen(-1292815181), ref tabel, true) > 0)
        {
            return;
        }

        if (tabel != null && tabel.Rows.Count > 0)
        {
            this.textNumber.EditValue = DataHelper.ToText(tabel.Rows[0][StringResolver.sen(-1292813033)]);
            this.textBranch.EditValue = DataHelper.ToText(tabel.Rows[0][StringResolver.sen(-1292803106)]);
            this.lookupAccount.EditValue = DataHelper.ToText(tabel.Rows[0][StringResolver.sen(-1292812401)]);
            this.dateOrder.EditValue = DataHelper.ToDbValue(tabel.Rows[0][StringResolver.sen(-1292807496)]);
            this.comboCurrency.EditValue = DataHelper.ToText(tabel.Rows[0][StringResolver.sen(-1292812728)]);
            this.textRate.EditValue = DataHelper.ToDecimal(tabel.Rows[0][StringResolver.sen(-1292803073)]);
            this.textAmount.EditValue = DataHelper.ToDecimal(tabel.Rows[0][StringResolver.sen(-1292803198)]);
            // Kept as the baseline for the balance check: editing 500 up to 800 needs only 300 of
            // available balance.
            this.originalAmount = DataHelper.ToDecimal(tabel.Rows[0][StringResolver.sen(-1292803198)]);
            this.memoNote.EditValue = DataHelper.ToText(tabel.Rows[0][StringResolver.sen(-1292807592)]);
            this.lookupCard.EditValue = DataHelper.ToText(tabel.Rows[0][StringResolver.sen(-1292813649)]);
            this.LoadDetail(noBukti);
            // Setting Detail after the editors are filled keeps the loading itself from counting
            // as a user change.
            this.editMode = DataHelper.EditMode.Detail;
            this.ApplyMode();
        }
    }

    /// <summary>
    /// Reads the detail row for noBukti into the credit-side editors, and only the first row is
    /// used. textDetailId keeps that row's key, which the edit save uses in its WHERE clause.
    /// </summary>
    private void LoadDetail(string noBukti)
    {
        this.dataAccess.SetQuery(StringResolver.sen(-1292782849));
        this.dataAccess.AddParameter(StringResolver.sen(-1292803658), noBukti);
        DataTable tabel = null;
        if (this.dataAccess.Fill(StringResolver.sen(-1292815181), ref tabel, true) > 0)
        {
            return;
        }

        // A null table skips the fill and leaves the credit side at its cleared defaults.
        if (tabel != null)
        {
            this.textDetailId.EditValue = DataHelper.ToText(tabel.Rows[0][StringResolver.sen(-1292813052)]);
            this.lookupCreditAccount.EditValue = DataHelper.ToText(tabel.Rows[0][StringResolver.sen(-1292812401)]);
            this.textCreditRate.EditValue = DataHelper.ToDecimal(tabel.Rows[0][StringResolver.sen(-1292803073)]);
            this.comboCreditCurrency.EditValue = DataHelper.ToText(tabel.Rows[0][StringResolver.sen(-1292812728)]);
            this.lookupCreditCard.EditValue = DataHelper.ToText(tabel.Rows[0][StringResolver.sen(-1292813649)]);
        }
        tabel = null;
    }
    #endregion

    #region SAVING -------------------------------------------------------------------------------------------
    /// <summary>
    /// The checks run in this order, and any failure returns without writing: the Edit right (Edit
    /// mode only), the uwq period check, CheckPeriod on the chosen date, required fields, a
    /// positive rounded amount, and available balance. Add mode then inserts the header, one detail
    /// row and two journal lines. Edit mode updates the header and detail row and replaces the
    /// journal. Each mode sends its statements in one Commit, and on success reloads the record and
    /// returns to Detail.
    /// </summary>
    private void SaveRecord()
    {
        //check user rights
        if (this.editMode == DataHelper.EditMode.Edit && !accessChecker.aop(StringResolver.sen(-1292779973), AccessChecker.AccessLevel.Edit, true, out AuthorizationNote))
        {
            return;
        }

        // Created for each save; uwq receives the header table, two resolved names and
        // documentType, and a false result stops the save.
        AccessChecker2 periodChecker = new AccessChecker2(AppContext.CurrentUser, true);
        if (!periodChecker.uwq(cashOrderTable, StringResolver.sen(-1292817311), StringResolver.sen(-1292806155), documentType))
        {
            return;
        }

        string MsgBox = string.Empty;
        string retError = string.Empty;
        int retApaAja = -1;
        string NoBukti = this.textNumber.Text.Trim();

        // Tests the picker's date before any field is checked.
        if (!Messages.CheckPeriod(this.dateOrder.DateTime, true, out retError))
        {
            return;
        }

        //validasi input
        if (this.textNumber.Text.Trim().Equals(string.Empty))
        {
            // Each missing field shows its message, focuses its editor and stops. The checks run
            // top to bottom, so the first empty field is the one reported.
            MsgBox = StringResolver.sen(-1292802673);
            MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.textNumber.Focus();
            this.textNumber.EditValue = NoBukti;
            return;
        }

        if (this.dateOrder.EditValue == null)
        {
            MsgBox = StringResolver.sen(-1292802648);
            MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.dateOrder.Focus();
            return;
        }

        if (this.lookupAccount.Text.Trim().Equals(string.Empty))
        {
            MsgBox = StringResolver.sen(-1292782391);
            MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.lookupAccount.Focus();
            return;
        }

        if (this.lookupCard.Text.Trim().Equals(string.Empty))
        {
            MsgBox = StringResolver.sen(-1292780458);
            MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.lookupCard.Focus();
            return;
        }

        if (this.lookupCreditCard.Text.Trim().Equals(string.Empty))
        {
            MsgBox = StringResolver.sen(-1292780429);
            MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.lookupCreditCard.Focus();
            return;
        }

        if (this.lookupCreditAccount.Text.Trim().Equals(string.Empty))
        {
            MsgBox = StringResolver.sen(-1292780505);
            MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.lookupCreditAccount.Focus();
            return;
        }

        // Only a null EditValue fails; the combo text is not examined here.
        if (this.comboCurrency.EditValue == null)
        {
            MsgBox = StringResolver.sen(-1292803440);
            MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.comboCurrency.Focus();
            return;
        }

        // Rounded with Math.Round's default to-even rule before the zero test: with DecimalPlaces
        // 2, an amount of 0.004 becomes 0.00 and is refused.
        decimal nominal = Convert.ToDecimal(this.textAmount.EditValue);
        Convert.ToDecimal(this.textBalance.EditValue);
        nominal = Math.Round(nominal, AppSettings.DecimalPlaces);
        if (nominal <= 0)
        {
            MsgBox = StringResolver.sen(-1292780088);
            MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.textAmount.Focus();
            return;
        }

        //saldo akun harus cukup untuk tambahan nominal
        if (nominal > this.originalAmount && this.defaultOptions.aeyl(DateTime.Now, Convert.ToString(this.lookupAccount.EditValue)) < nominal - this.originalAmount)
        {
            // Reached only when the amount grows and the balance that aeyl returns for the account
            // at the current time is below the increase. Original 500, new 800 and balance 200
            // give an increase of 300, which is more than 200, so the save is refused; a balance
            // of 300 passes. Lowering the amount is never blocked.
            MsgBox = StringResolver.sen(-1292803394);
            MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            this.textAmount.Focus();
            return;
        }

        // Both branches replace this with the picker's date.
        DateTime tanggal = DateTime.Now;
        DataHelper.SetProgress(10);
        // Codes for the two sides; together they choose the branch that converts the amount into
        // the detail value nilai.
        string kodeKurs = this.comboBinder.ebf(this.comboCurrency.Text);
        string kodeKurs2 = this.comboBinder.ebf(this.comboCreditCurrency.Text);
        string kartu = this.lookupCard.EditValue.ToString();
        string kartu2 = this.lookupCreditCard.EditValue.ToString();

        // Add branch: numbering, duplicate checks, then one batch holding header, detail, number
        // bookkeeping and journal.
        if (this.editMode == DataHelper.EditMode.Add) //mode add
        {
            // A number matching the resolved marker, compared in upper case, is swapped for a
            // fresh one from codeTracker, so a number is drawn only when a record is actually
            // stored.
            if (this.textNumber.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
            {
                this.GenerateNumber();
                NoBukti = this.textNumber.Text.Trim();
            }

            // A count of 1 in either the header table or the journal table means the number is
            // taken; both are checked, so a new record cannot reuse a number that exists only in
            // the journal.
            retApaAja = this.dataAccess.Count(cashOrderTable, StringResolver.sen(-1292813033), NoBukti);
            if (retApaAja == 1)
            {
                MsgBox = string.Format(StringResolver.sen(-1292803575), NoBukti);
                MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.textNumber.Focus();
                return;
            }

            retApaAja = this.dataAccess.Count(journalTable, StringResolver.sen(-1292813033), NoBukti);
            if (retApaAja == 1)
            {
                MsgBox = string.Format(StringResolver.sen(-1292803575), NoBukti);
                MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.textNumber.Focus();
                return;
            }

            // The day comes from the picker and the time of day from the clock at save time.
            tanggal = new DateTime(this.dateOrder.DateTime.Year, this.dateOrder.DateTime.Month, this.dateOrder.DateTime.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

            //header kas order
            BatchWriter parm = new BatchWriter();
            // Header insert. An empty kartu is written as null, and the amount goes into two
            // columns.
            parm.Begin(BatchWriter.BatchOperation.Insert, cashOrderTable);
            parm.AddValue(StringResolver.sen(-1292813033), NoBukti);
            parm.AddValue(StringResolver.sen(-1292803106), this.textBranch.EditValue);
            parm.AddValue(StringResolver.sen(-1292812401), this.lookupAccount.EditValue);
            parm.AddValue(StringResolver.sen(-1292807496), tanggal);
            if (!kartu.Equals(string.Empty))
            {
                parm.AddValue(StringResolver.sen(-1292813649), kartu);
            }
            else
            {
                parm.AddValue(StringResolver.sen(-1292813649), null);
            }
            parm.AddValue(StringResolver.sen(-1292812728), this.comboCurrency.EditValue);
            parm.AddValue(StringResolver.sen(-1292803073), this.textRate.EditValue);
            parm.AddValue(StringResolver.sen(-1292819850), documentType);
            parm.AddValue(StringResolver.sen(-1292803198), this.textAmount.EditValue);
            parm.AddValue(StringResolver.sen(-1292782082), this.textAmount.EditValue);
            parm.AddValue(StringResolver.sen(-1292807592), this.memoNote.EditValue.ToString());
            parm.AddValue(StringResolver.sen(-1292803177), this.textUser.EditValue);
            parm.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
            parm.AddValue(StringResolver.sen(-1292803173), AppSettings.UserName);
            // The note is added only when an access check has filled it.
            if (!string.IsNullOrEmpty(AuthorizationNote))
            {
                parm.AddValue(StringResolver.sen(-1292803254), AuthorizationNote);
            }
            parm.EndStatement();

            DataHelper.SetProgress(40);
            // Detail key built from the number, the branch text and the current tick count with
            // resolved separators, so two saves of the same number in one branch get different
            // keys unless they land on the same tick.
            string kodeRincian = NoBukti + StringResolver.sen(-1292815795) + this.textBranch.Text + StringResolver.sen(-1292815795) + DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292803235);

            //nilai sesuai kurs
            decimal nilai = 0;
            // nilai carries the amount into the detail side's terms. For the first code:
            // round(amount / rate) × credit rate, so 100 / 2 = 50 and 50 × 4 = 200. For the second
            // code: round(amount × rate) / credit rate, so 100 × 2 = 200 and 200 / 4 = 50. For an
            // empty kodeKurs the choice moves to kodeKurs2 and uses only the credit rate, and if
            // kodeKurs2 matches neither code the amount is copied unchanged. An exception anywhere
            // in here leaves nilai at 0.
            try
            {
                if (kodeKurs.Equals(StringResolver.sen(-1292820105)))
                {
                    nilai = Math.Round(Convert.ToDecimal(this.textAmount.EditValue) / Convert.ToDecimal(this.textRate.EditValue), AppSettings.TotalDecimals) * Convert.ToDecimal(this.textCreditRate.EditValue);
                }
                else if (kodeKurs.Equals(StringResolver.sen(-1292806254)))
                {
                    nilai = Math.Round(Convert.ToDecimal(this.textAmount.EditValue) * Convert.ToDecimal(this.textRate.EditValue), AppSettings.TotalDecimals) / Convert.ToDecimal(this.textCreditRate.EditValue);
                }
                else if (kodeKurs.Equals(string.Empty))
                {
                    if (kodeKurs2.Equals(StringResolver.sen(-1292820105)))
                    {
                        nilai = Math.Round(Convert.ToDecimal(this.textAmount.EditValue) * Convert.ToDecimal(this.textCreditRate.EditValue), AppSettings.TotalDecimals);
                    }
                    else if (kodeKurs2.Equals(StringResolver.sen(-1292806254)))
                    {
                        nilai = Math.Round(Convert.ToDecimal(this.textAmount.EditValue) / Convert.ToDecimal(this.textCreditRate.EditValue), AppSettings.TotalDecimals);
                    }
                    else
                    {
                        nilai = Convert.ToDecimal(this.textAmount.EditValue);
                    }
                }
            }
            catch (Exception)
            {
            }
            // Final rounding to DecimalPlaces, applied to every branch including the copied
            // amount.
            nilai = Math.Round(nilai, AppSettings.DecimalPlaces);

            //rincian kas order
            parm.Begin(BatchWriter.BatchOperation.Insert, journalDetailTable);
            parm.AddValue(StringResolver.sen(-1292813052), kodeRincian);
            parm.AddValue(StringResolver.sen(-1292803230), 1);
            parm.AddValue(StringResolver.sen(-1292813033), NoBukti);
            parm.AddValue(StringResolver.sen(-1292812401), this.lookupCreditAccount.EditValue);
            if (!kartu2.Equals(string.Empty))
            {
                parm.AddValue(StringResolver.sen(-1292813649), kartu2);
            }
            else
            {
                parm.AddValue(StringResolver.sen(-1292813649), null);
            }
            parm.AddValue(StringResolver.sen(-1292812757), true);
            parm.AddValue(StringResolver.sen(-1292812728), this.comboCreditCurrency.EditValue);
            parm.AddValue(StringResolver.sen(-1292803073), this.textCreditRate.EditValue);
            parm.AddValue(StringResolver.sen(-1292803198), nilai);
            parm.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
            parm.EndStatement();

            DataHelper.SetProgress(70);
            // Differs only when a typed number replaced the placeholder. BuildDeleteQuery then
            // gets the old number, the new number and this batch, so whatever it queues commits or
            // fails together with the record.
            if (!currentNumber.Equals(NoBukti))
            {
                codeTracker.BuildDeleteQuery(currentNumber, NoBukti, ref parm);
            }

            //jurnal
            string keterangan = Convert.ToString(this.memoNote.EditValue);
            if (Convert.ToDecimal(this.textAmount.EditValue) > 0)
            {
                decimal debit = 0;
                decimal kredit = 0;
                int baris = 0;

                debit = 0;
                kredit = Convert.ToDecimal(this.textAmount.EditValue);
                baris++;
                this.defaultOptions.aeyl(baris, NoBukti, StringResolver.sen(-1292826708), tanggal, StringResolver.sen(-1292814171), keterangan, this.lookupAccount.EditValue.ToString(), StringResolver.sen(-1292826844), debit, kredit, Convert.ToString(this.textBranch.EditValue), StringResolver.sen(-1292814154), 1m, DefaultOptions.aeyi, kartu, ref parm);

                debit = Convert.ToDecimal(this.textAmount.EditValue);
                kredit = 0;
                baris++;
                this.defaultOptions.aeyl(baris, NoBukti, StringResolver.sen(-1292826708), tanggal, StringResolver.sen(-1292814171), keterangan, this.lookupCreditAccount.EditValue.ToString(), StringResolver.sen(-1292826764), debit, kredit, Convert.ToString(this.textBranch.EditValue), StringResolver.sen(-1292814154), 1m, DefaultOptions.aeyi, kartu2, ref parm);
            }

            // Everything queued above goes in one Commit, and a result of 0 means success.
            retApaAja = parm.Commit(out retError);
            parm = null;

            if (retApaAja == 0)
            {
                // The audit entry is written only after a successful commit, with the number and
                // the header account.
                AuditLog.Write(AuditLog.AuditSource2.Transaction, StringResolver.sen(-1292779537), StringResolver.sen(-1292780053), string.Empty, NoBukti, this.lookupAccount.EditValue.ToString(),
                    AuditLog.AuditSource.Insert, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, AuthorizationNote);

                this.currentNumber = NoBukti;
                // Reloading shows the stored values and resets originalAmount and textDetailId for
                // the next edit.
                this.LoadRecord(NoBukti);
                DataHelper.SetProgress(100);
                MsgBox = string.Format(StringResolver.sen(-1292803327), NoBukti);
                // GetPeriodNotice for the posting date may add text to the success message.
                string infoKurs = this.comboBinder.GetPeriodNotice(tanggal);
                if (infoKurs != string.Empty)
                {
                    MsgBox += infoKurs;
                }
                MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.editMode = DataHelper.EditMode.Detail;
                this.ApplyMode();
                this.RefreshOrderList();
                DataHelper.SetStatus(Messages.uzk);
                return;
            }

            // A result of -2 leaves the record in Edit mode, so the next save takes the update
            // path instead of inserting again; any other failure keeps Add.
            if (retApaAja == -2)
            {
                this.editMode = DataHelper.EditMode.Edit;
            }
            MsgBox = string.Format(StringResolver.sen(-1292803278), NoBukti, retError);
            MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }

        // Edit branch: the header is found by currentNumber, so a changed textNumber renames the
        // record.
        if (this.editMode == DataHelper.EditMode.Edit) //mode edit
        {
            // The marker is refused here because a stored record cannot draw a new number.
            if (this.textNumber.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
            {
                MsgBox = string.Format(StringResolver.sen(-1292803850), NoBukti);
                MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.textNumber.Focus();
                return;
            }

            // If the loaded record no longer exists, the form drops to Waiting, which clears it.
            retApaAja = this.dataAccess.Count(cashOrderTable, StringResolver.sen(-1292813033), currentNumber);
            if (retApaAja == 0)
            {
                MsgBox = string.Format(StringResolver.sen(-1292803927), currentNumber);
                MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.editMode = DataHelper.EditMode.Waiting;
                this.ApplyMode();
                return;
            }

            // Duplicate checks run only when the number is being changed.
            if (!NoBukti.Equals(currentNumber))
            {
                retApaAja = this.dataAccess.Count(cashOrderTable, StringResolver.sen(-1292813033), NoBukti);
                if (retApaAja == 1)
                {
                    MsgBox = string.Format(StringResolver.sen(-1292803575), NoBukti);
                    MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.textNumber.Focus();
                    return;
                }

                retApaAja = this.dataAccess.Count(journalTable, StringResolver.sen(-1292813033), NoBukti);
                if (retApaAja == 1)
                {
                    MsgBox = string.Format(StringResolver.sen(-1292803575), NoBukti);
                    MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.textNumber.Focus();
                    return;
                }
            }

            // Unlike Add, the time of day also comes from the picker.
            tanggal = new DateTime(this.dateOrder.DateTime.Year, this.dateOrder.DateTime.Month, this.dateOrder.DateTime.Day, this.dateOrder.DateTime.Hour, this.dateOrder.DateTime.Minute, this.dateOrder.DateTime.Second);

            //header kas order
            BatchWriter parm2 = new BatchWriter();
            // Header update matched on currentNumber, with the number column set to NoBukti in the
            // same statement. The user goes into a different column from the insert, and the
            // creator columns are left alone.
            parm2.Begin(BatchWriter.BatchOperation.Update, cashOrderTable);
            parm2.AddValue(StringResolver.sen(-1292813033), NoBukti);
            parm2.AddValue(StringResolver.sen(-1292803106), this.textBranch.EditValue);
            parm2.AddValue(StringResolver.sen(-1292812401), this.lookupAccount.EditValue);
            parm2.AddValue(StringResolver.sen(-1292807496), tanggal);
            if (!kartu.Equals(string.Empty))
            {
                parm2.AddValue(StringResolver.sen(-1292813649), kartu);
            }
            else
            {
                parm2.AddValue(StringResolver.sen(-1292813649), null);
            }
            parm2.AddValue(StringResolver.sen(-1292812728), this.comboCurrency.EditValue);
            parm2.AddValue(StringResolver.sen(-1292803073), this.textRate.EditValue);
            parm2.AddValue(StringResolver.sen(-1292819850), documentType);
            parm2.AddValue(StringResolver.sen(-1292803198), this.textAmount.EditValue);
            parm2.AddValue(StringResolver.sen(-1292782082), this.textAmount.EditValue);
            parm2.AddValue(StringResolver.sen(-1292807592), this.memoNote.EditValue.ToString());
            parm2.AddValue(StringResolver.sen(-1292804050), this.textUser.EditValue);
            parm2.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
            if (!string.IsNullOrEmpty(AuthorizationNote))
            {
                parm2.AddValue(StringResolver.sen(-1292803254), AuthorizationNote);
            }
            parm2.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), currentNumber, string.Empty);
            parm2.EndStatement();

            DataHelper.SetProgress(40);
            // The detail row is matched by the key LoadDetail stored in the hidden textDetailId,
            // not by number; its number column is rewritten, so a rename carries over to it.
            string kodeRincian = this.textDetailId.EditValue.ToString();

            //nilai sesuai kurs
            decimal nilai = 0;
            // Same branches and worked numbers as the insert path, except that the inner rounding
            // uses DecimalPlaces.
            try
            {
                if (kodeKurs.Equals(StringResolver.sen(-1292820105)))
                {
                    nilai = Math.Round(Convert.ToDecimal(this.textAmount.EditValue) / Convert.ToDecimal(this.textRate.EditValue), AppSettings.DecimalPlaces) * Convert.ToDecimal(this.textCreditRate.EditValue);
                }
                else if (kodeKurs.Equals(StringResolver.sen(-1292806254)))
                {
                    nilai = Math.Round(Convert.ToDecimal(this.textAmount.EditValue) * Convert.ToDecimal(this.textRate.EditValue), AppSettings.DecimalPlaces) / Convert.ToDecimal(this.textCreditRate.EditValue);
                }
                else if (kodeKurs.Equals(string.Empty))
                {
                    if (kodeKurs2.Equals(StringResolver.sen(-1292820105)))
                    {
                        nilai = Math.Round(Convert.ToDecimal(this.textAmount.EditValue) * Convert.ToDecimal(this.textCreditRate.EditValue), AppSettings.DecimalPlaces);
                    }
                    else if (kodeKurs2.Equals(StringResolver.sen(-1292806254)))
                    {
                        nilai = Math.Round(Convert.ToDecimal(this.textAmount.EditValue) / Convert.ToDecimal(this.textCreditRate.EditValue), AppSettings.DecimalPlaces);
                    }
                    else
                    {
                        nilai = Convert.ToDecimal(this.textAmount.EditValue);
                    }
                }
            }
            catch (Exception)
            {
            }
            nilai = Math.Round(nilai, AppSettings.DecimalPlaces);

            //rincian kas order
            parm2.Begin(BatchWriter.BatchOperation.Update, journalDetailTable);
            parm2.AddValue(StringResolver.sen(-1292813033), NoBukti);
            parm2.AddValue(StringResolver.sen(-1292803230), 1);
            parm2.AddValue(StringResolver.sen(-1292812401), this.lookupCreditAccount.EditValue);
            parm2.AddValue(StringResolver.sen(-1292812728), this.comboCreditCurrency.EditValue);
            if (!kartu2.Equals(string.Empty))
            {
                parm2.AddValue(StringResolver.sen(-1292813649), kartu2);
            }
            else
            {
                parm2.AddValue(StringResolver.sen(-1292813649), null);
            }
            parm2.AddValue(StringResolver.sen(-1292812757), true);
            parm2.AddValue(StringResolver.sen(-1292803073), this.textCreditRate.EditValue);
            parm2.AddValue(StringResolver.sen(-1292803198), nilai);
            parm2.AddValue(StringResolver.sen(-1292820357), DateTime.Now);
            parm2.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), kodeRincian, string.Empty);
            parm2.EndStatement();

            DataHelper.SetProgress(70);
            // Same rename bookkeeping as in Add, queued into this batch.
            if (!currentNumber.Equals(NoBukti))
            {
                codeTracker.BuildDeleteQuery(currentNumber, NoBukti, ref parm2);
            }
            // The old journal lines, found by currentNumber, are dropped in this batch before the
            // new ones are queued, so after the commit the journal holds only the new set.
            this.defaultOptions.DeleteJournal(currentNumber, ref parm2);

            //jurnal
            string keterangan = Convert.ToString(this.memoNote.EditValue);
            // Rebuilt with the same two lines as in Add, under the possibly new number.
            if (Convert.ToDecimal(this.textAmount.EditValue) > 0)
            {
                decimal debit = 0;
                decimal kredit = 0;
                int baris = 0;

                debit = 0;
                kredit = Convert.ToDecimal(this.textAmount.EditValue);
                baris++;
                this.defaultOptions.aeyl(baris, NoBukti, StringResolver.sen(-1292826708), tanggal, StringResolver.sen(-1292814171), keterangan, this.lookupAccount.EditValue.ToString(), StringResolver.sen(-1292826844), debit, kredit, Convert.ToString(this.textBranch.EditValue), StringResolver.sen(-1292814154), 1m, DefaultOptions.aeyi, kartu, ref parm2);

                debit = Convert.ToDecimal(this.textAmount.EditValue);
                kredit = 0;
                baris++;
                this.defaultOptions.aeyl(baris, NoBukti, StringResolver.sen(-1292826708), tanggal, StringResolver.sen(-1292814171), keterangan, this.lookupCreditAccount.EditValue.ToString(), StringResolver.sen(-1292826764), debit, kredit, Convert.ToString(this.textBranch.EditValue), StringResolver.sen(-1292814154), 1m, DefaultOptions.aeyi, kartu2, ref parm2);
            }

            // Unlike Add, a non-zero result does not change editMode.
            retApaAja = parm2.Commit(out retError);
            parm2 = null;

            if (retApaAja == 0)
            {
                AuditLog.Write(AuditLog.AuditSource2.Transaction, StringResolver.sen(-1292779537), StringResolver.sen(-1292780159), string.Empty, NoBukti, this.lookupAccount.EditValue.ToString(),
                    AuditLog.AuditSource.Update, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, AuthorizationNote);

                // currentNumber follows a rename only after the commit has succeeded.
                this.currentNumber = NoBukti;
                this.LoadRecord(NoBukti);
                DataHelper.SetProgress(100);
                MsgBox = string.Format(StringResolver.sen(-1292803327), NoBukti);
                string infoKurs = this.comboBinder.GetPeriodNotice(tanggal);
                if (infoKurs != string.Empty)
                {
                    MsgBox += infoKurs;
                }
                MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.editMode = DataHelper.EditMode.Detail;
                this.ApplyMode();
                this.RefreshOrderList();
                DataHelper.SetStatus(Messages.uzk);
                return;
            }

            // On failure the editors keep the user's input, so the save can be retried.
            MsgBox = string.Format(StringResolver.sen(-1292803278), NoBukti, retError);
            MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
    #endregion

    #region DELETING -----------------------------------------------------------------------------------------
    /// <summary>
    /// Discards or deletes the current record. In Add mode nothing is stored yet, so it only hands
    /// a typed number back to codeTracker and goes to Waiting. In Edit or Detail it needs the
    /// Delete right, then removes the journal, detail rows and header for currentNumber in one
    /// commit. Passing false for showDialogConfirm skips the Yes/No prompt, as the close handler
    /// does.
    /// </summary>
    private void DeleteRecord(bool showDialogConfirm)
    {
        //check user rights
        if (this.editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Detail)
        {
            // A successful check refreshes AuthorizationNote, which then goes to the audit log.
            if (!accessChecker.aop(StringResolver.sen(-1292779973), AccessChecker.AccessLevel.Delete, true, out AuthorizationNote))
            {
                return;
            }
        }

        string MsgBox = string.Empty;
        // NoBuktiOld is the loaded record and NoBuktiNew the typed text. The delete statements
        // match the old number, while the prompt and codeTracker use the new one.
        string NoBuktiOld = this.currentNumber.Trim();
        string NoBuktiNew = this.textNumber.Text.Trim();
        DataHelper.SetProgress(0);

        // Answering No returns before anything changes.
        if (showDialogConfirm)
        {
            if (this.editMode == DataHelper.EditMode.Add)
            {
                MsgBox = string.Format(StringResolver.sen(-1292779760), NoBuktiNew);
            }
            else if (this.editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Detail)
            {
                MsgBox = string.Format(StringResolver.sen(-1292780352), NoBuktiNew);
            }
            if (MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
        }

        if (this.editMode == DataHelper.EditMode.Add) //mode add
        {
            DataHelper.SetProgress(50);
            // The marker itself is never written back.
            if (textNumber.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
            {
                codeTracker.WriteValue(NoBuktiNew); //update and save keep autonumber
            }
            
            // ApplyMode(Waiting) clears and locks the form.
            this.editMode = DataHelper.EditMode.Waiting;
            this.ApplyMode();
            DataHelper.SetProgress(100);
            return;
        }
        else if (this.editMode == DataHelper.EditMode.Edit || editMode == DataHelper.EditMode.Detail) //mode edit
        {
            BatchWriter parm2 = new BatchWriter();

            int retApaAja;
            string retError = string.Empty;

            //hapus header dan childs
            DataHelper.SetProgress(30);
            // Journal lines go first, then the details, then the header. All of them are matched
            // by the number of the loaded record.
            defaultOptions.DeleteJournal(NoBuktiOld, ref parm2);
            // Detail rows are matched by number, so every row of the document is removed, not only
            // the one whose key is in textDetailId.
            parm2.Begin(BatchWriter.BatchOperation.Delete, journalDetailTable);
            parm2.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), NoBuktiOld, string.Empty);
            parm2.EndStatement();

            DataHelper.SetProgress(60);
            parm2.Begin(BatchWriter.BatchOperation.Delete, cashOrderTable);
            parm2.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), NoBuktiOld, string.Empty);
            parm2.EndStatement();

            // On failure the mode and data stay as they were, and the error is shown.
            retApaAja = parm2.Commit(out retError);
            parm2 = null;

            if (retApaAja == 0)
            {
                AuditLog.Write(AuditLog.AuditSource2.Transaction, StringResolver.sen(-1292779537), StringResolver.sen(-1292779562), string.Empty, NoBuktiOld, string.Empty,
                    AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, DateTime.Now, AppInfo.ProductName, Application.ProductVersion, AuthorizationNote);

                RefreshOrderList();
                // Same marker rule as the Add path.
                if (textNumber.Text.Trim().ToUpper() != StringResolver.sen(-1292803582)) codeTracker.WriteValue(NoBuktiNew);

                this.editMode = DataHelper.EditMode.Waiting;
                this.ApplyMode(); //set ulang mode tampilan item
                DataHelper.SetProgress(100);
                return;
            }

            MsgBox = StringResolver.sen(-1292800505) + retError;
            MessageBox.Show(MsgBox, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
    #endregion

    #region SELECTED CHANGE ----------------------------------------------------------------------------------
    /// <summary>
    /// Choosing a currency loads its rate from comboBinder, then enables or disables the rate
    /// editor to match the currency.
    /// </summary>
    private void comboCurrency_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.textRate.EditValue = this.comboBinder.GetRate(this.comboCurrency.Text);
        this.UpdateRateState();
        this.MarkModified();
    }

    /// <summary>
    /// Credit-side twin of the handler above.
    /// </summary>
    private void comboCreditCurrency_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.textCreditRate.EditValue = this.comboBinder.GetRate(this.comboCreditCurrency.Text);
        this.UpdateCreditRateState();
        this.MarkModified();
    }

    /// <summary>
    /// Picking an account sets the header currency from aeyo and rebuilds the amount label around
    /// that currency's text. It also shows the account's balance from aeyl at the current time. An
    /// empty account leaves the previously shown balance in place.
    /// </summary>
    private void lookupAccount_EditValueChanged(object sender, EventArgs e)
    {
        this.comboCurrency.EditValue = this.defaultOptions.aeyo(Convert.ToString(this.lookupAccount.EditValue));

        this.labelAmount.Text = StringResolver.sen(-1292780135) + this.comboCurrency.Text + StringResolver.sen(-1292814429);
        if (!Convert.ToString(this.lookupAccount.EditValue).Equals(string.Empty))
        {
            decimal _saldoAkun = this.defaultOptions.aeyl(DateTime.Now, Convert.ToString(this.lookupAccount.EditValue));
            this.textBalance.EditValue = _saldoAkun;
        }

        this.MarkModified();
    }
    #endregion

    #region BUTTONS -------------------------------------------------------------------------------------------
    /// <summary>
    /// The wait state spans the confirmation prompt and the delete.
    /// </summary>
    private void buttonDelete_Click(object sender, EventArgs e)
    {
        DataHelper.BeginWait();
        this.DeleteRecord(true);
        DataHelper.EndWait();
    }

    /// <summary>
    /// Needs the Add right, and refuses while a record is unsaved or changed (Add or Edit), so the
    /// user first saves or discards. Otherwise the form clears, enters Add and gets the placeholder
    /// number; NewRecord clears it once more.
    /// </summary>
    private void buttonNew_Click(object sender, EventArgs e)
    {
        if (!accessChecker.aop(StringResolver.sen(-1292779973), AccessChecker.AccessLevel.Add, true, out AuthorizationNote))
        {
            return;
        }

        if (this.editMode == DataHelper.EditMode.Edit || this.editMode == DataHelper.EditMode.Add)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292800457), this.textNumber.EditValue), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Question);
            return;
        }

        this.ClearForm();
        this.editMode = DataHelper.EditMode.Add;
        this.ApplyMode();
        this.NewRecord();
    }

    /// <summary>
    /// Closing goes through the FormClosing prompt.
    /// </summary>
    private void buttonClose_Click(object sender, System.EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Also reached through F11 when Save is enabled.
    /// </summary>
    private void buttonSave_Click(object sender, EventArgs e)
    {
        this.SaveRecord();
    }

    /// <summary>
    /// Typing a number in Detail mode switches to Edit, and the next save then renames the record.
    /// </summary>
    private void textNumber_EditValueChanged(object sender, EventArgs e)
    {
        this.MarkModified();
    }
    #endregion 

    #region OTHER --------------------------------------------------------------------------------------------
    private void dateOrder_EditValueChanged(object sender, EventArgs e) //date on change
    {
        this.MarkModified();
    }

    /// <summary>
    /// Rates of zero or below become 1, which keeps the divisions in SaveRecord's conversion away
    /// from zero; an empty value converts to 0 and also becomes 1.
    /// </summary>
    private void textRate_EditValueChanged(object sender, EventArgs e)
    {
        if (System.Convert.ToDecimal(this.textRate.EditValue) <= 0)
            this.textRate.EditValue = 1m;
        this.MarkModified();
    }

    /// <summary>
    /// Sets the credit-side currency from aeyo; unlike the header account, no balance is shown.
    /// </summary>
    private void lookupCreditAccount_EditValueChanged(object sender, EventArgs e)
    {
        this.comboCreditCurrency.EditValue = this.defaultOptions.aeyo(Convert.ToString(this.lookupCreditAccount.EditValue));

        this.MarkModified();
    }

    private void textAmount_EditValueChanged(object sender, EventArgs e)
    {
        this.MarkModified();
    }

    private void memoNote_EditValueChanged(object sender, EventArgs e)
    {
        this.MarkModified();
    }
    #endregion

    #region KEYDOWN
    /// <summary>
    /// KeyPreview is on in the designer, so these keys reach the form before the focused editor.
    /// Return is passed on as a resolved key string through SendKeys and then also goes through the
    /// switch. Each shortcut calls its button handler only when the button is enabled, except
    /// Ctrl+End, which always closes.
    /// </summary>
    private void RecordEditForm4_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return) //Convert Enter To Tab
        {
            SendKeys.Send(StringResolver.sen(-1292820178));
        }

        switch (e.KeyCode)
        {
            case Keys.F9:
                if (this.buttonNew.Enabled) this.buttonNew_Click(null, null);
                break;
            
            case Keys.F10:
                break;

            case Keys.F11:
                e.Handled = false;
                this.memoNote.Focus();
                if (this.buttonSave.Enabled) this.buttonSave_Click(null, null);
                break;
            
            case Keys.F12:
                e.Handled = false;
                if (this.buttonDelete.Enabled) this.buttonDelete_Click(null, null);
                break;

            case Keys.P:
                if (e.Control)
                {
                    if (this.buttonPrint.Enabled) buttonPrint_Click(null, null);
                }
                break;

            case Keys.End:
                if (e.Control)
                {
                    buttonClose_Click(null, null);
                }
                break;
        }
    }
    #endregion 

    #region EVENTS FORM
    /// <summary>
    /// Opens the report dialog for the typed number, not currentNumber, together with documentType.
    /// </summary>
    private void buttonPrint_Click(object sender, EventArgs e)
    {
        DetailDialog sagk = new DetailDialog(this.textNumber.Text.Trim(), this.documentType);
        sagk.SetReportName(StringResolver.sen(-1292800243)); //FormOrderGetTitle
        sagk.ShowDialog();
    }

    /// <summary>
    /// Same rule as textRate: non-positive or empty becomes 1.
    /// </summary>
    private void textCreditRate_EditValueChanged(object sender, EventArgs e) //rate on change
    {
        if (Convert.ToDecimal(textCreditRate.EditValue) <= 0)
            textCreditRate.EditValue = 1m;
        MarkModified();
    }

    /// <summary>
    /// Fires every second (Interval 1000, enabled in the designer) and shows the current time in a
    /// resolved format.
    /// </summary>
    private void timerClock_Tick(object sender, EventArgs e) //clock
    {
        this.textTime.Text = DateTime.Now.ToString(StringResolver.sen(-1292800089));
    }
    #endregion

    #region FOCUS EVENTS
    /// <summary>
    /// The focus handlers only put a hint for the focused field in the status bar.
    /// </summary>
    private void textNumber_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzl);
    }

    private void dateOrder_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzm); //eFColFocus..
    }

    /// <summary>
    /// The account list is reloaded each time the lookup gains focus, with the same access-mode
    /// choice as in ClearForm.
    /// </summary>
    private void lookupAccount_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzv);
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Joined || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Standalone)
        {
            this.defaultOptions.aeyl(this.lookupAccount, StringResolver.sen(-1292815893), true, false);
        }
        else
        {
            this.defaultOptions.aeyl(this.lookupAccount, StringResolver.sen(-1292815893), true, true);
        }
    }

    /// <summary>
    /// Same reload for the credit account.
    /// </summary>
    private void lookupCreditAccount_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzv);
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Joined || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Standalone)
        {
            this.defaultOptions.aeyl(this.lookupCreditAccount, StringResolver.sen(-1292815893), true, false);
        }
        else
        {
            this.defaultOptions.aeyl(this.lookupCreditAccount, StringResolver.sen(-1292815893), true, true);
        }
    }

    private void textAmount_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzw);
    }

    private void memoNote_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.vaf);
    }
    #endregion

    #region BUTTON FOCUS
    /// <summary>
    /// Focusing any button clears the status hint.
    /// </summary>
    private void buttonNew_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void buttonSave_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void buttonDelete_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void buttonPrint_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }

    private void buttonClose_Enter(object sender, EventArgs e)
    {
        DataHelper.SetStatus(string.Empty);
    }
    #endregion
}
