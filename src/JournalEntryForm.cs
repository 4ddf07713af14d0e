/*
 * Records a transaction made of one header account and amount plus a grid of detail lines on other
 * accounts, and writes it with its ledger postings in one batch. The constructors pick New or
 * Modified mode and build an empty line table. fmLoad then either places a placeholder code or
 * loads a stored record through fmShowData, fmLdGrd and fmGetsSums. Grid and header edits
 * recompute the total and move a Saved record back to Modified, and editMode decides which buttons
 * fmEnblCntrls enables. fmSetUp validates and queues inserts or updates, fmTrmntFrm queues
 * deletes, and each commits a single BatchWriter. Which side, dbAmt or crAmt, the header and the
 * lines post to depends on fmKind.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// The form is shared by two groups of kinds: fmKind equal to AccountTypes.acee or acef, and fmKind
/// equal to aceg or aceh. Nearly every branch tests one group and then the other. A kind outside
/// both groups gets no title, no labels, no access check and no postings.
/// </summary>
public sealed class JournalEntryForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Name of the table the header row is inserted into, updated in and deleted from. It is also
    /// checked for an existing code before insert or rename.
    /// </summary>
    string hdrTbl = StringResolver.sen(-1292781828);
    /// <summary>
    /// Name of the table holding one row per grid line. Rows are keyed by their line code, and
    /// their header code column ties them to hdrTbl.
    /// </summary>
    string dtlTbl = StringResolver.sen(-1292781941);
    /// <summary>
    /// Name of a table used only to check that a new or renamed code is not already taken there.
    /// </summary>
    string jrnlTbl = StringResolver.sen(-1292812952);
    DataAccess dataAccess = null;
    ComboBinder comboBinder = null;
    DefaultOptions defaults = null;
    ConfigReader2 configReader = null;
    PriceCalculator priceCalculator = null;
    /// <summary>
    /// Created in fmLoad from fmKind, not in a constructor. It hands out auto-numbered codes and
    /// takes back unused ones through WriteValue and BuildDeleteQuery.
    /// </summary>
    CodeTracker codeTracker = null;
    /// <summary>
    /// Kind of transaction chosen by the caller. It selects the form name, titles, label texts,
    /// access keys, default references and posting sides.
    /// </summary>
    string fmKind = string.Empty;
    /// <summary>
    /// Code the record is stored under. When it differs from the code typed in txtCod at save time,
    /// the save becomes a rename from txnCod to the typed code.
    /// </summary>
    string txnCod = string.Empty;
    /// <summary>
    /// Header reference default for the acee/acef kinds, read from configuration in fmClrCntrls.
    /// dfltRef2 is the aceg/aceh counterpart.
    /// </summary>
    string dfltRef = string.Empty;
    /// <summary>
    /// Line reference default, put into a grid row's reference cell when the chosen account's
    /// default flag is true. dfltNote2 is the aceg/aceh counterpart.
    /// </summary>
    string dfltNote = string.Empty;
    string dfltRef2 = string.Empty;
    string dfltNote2 = string.Empty;
    /// <summary>
    /// DataTable behind the grid. fmInit rebuilds it with no rows, so callers must rebind
    /// grdItms.DataSource afterwards.
    /// </summary>
    DataTable itmsTbl = null;
    /// <summary>
    /// Highest number taken from any loaded row code, increased for each new row so that generated
    /// row codes do not repeat within the form.
    /// </summary>
    int maxItmInd;
    private AccessChecker accessChecker = null;
    /// <summary>
    /// Set while the grid's new-item row is first being started, and cleared again when a row is
    /// validated.
    /// </summary>
    bool isItmsRwAdd = false;
    DataHelper.EditMode editMode = DataHelper.EditMode.New;
    /// <summary>
    /// Marks a grid cell change whose total has not yet been refreshed by a selection change or by
    /// leaving the grid.
    /// </summary>
    bool isItmsCellChng = false;
    /// <summary>
    /// Header amount and account as last loaded from storage. On modify they let the balance check
    /// count only the increase, or the whole amount when the account changed.
    /// </summary>
    decimal orgnlAmt = decimal.Zero;
    string orgnlAcct = string.Empty;
    /// <summary>
    /// Filled by the out parameter of the access checks before an edit, add or delete. It is
    /// written to the header and to the audit log when not empty.
    /// </summary>
    public string ApprovalReference = string.Empty;

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.PanelControl pnlBtns;
    private System.Windows.Forms.Panel pnlCls;
    private DevExpress.XtraEditors.SimpleButton btnDelete;
    private DevExpress.XtraEditors.SimpleButton btnClose;
    private DevExpress.XtraEditors.SimpleButton btnSave;
    private DevExpress.XtraGrid.GridControl grdItms;
    private DevExpress.XtraGrid.Views.Grid.GridView grdvwItms;
    private DevExpress.XtraGrid.Views.Grid.GridView grdvwSpare1;
    private DevExpress.XtraGrid.Views.Grid.GridView grdvwSpare2;
    private DevExpress.XtraEditors.DateEdit txtDt;
    private DevExpress.XtraEditors.TextEdit txtCod;
    private DevExpress.XtraEditors.ComboBoxEdit cmbCurr;
    private DevExpress.XtraEditors.TextEdit txtClck;
    private DevExpress.XtraEditors.TextEdit txtUsr;
    private DevExpress.XtraEditors.TextEdit txtTot;
    private DevExpress.XtraEditors.LabelControl lblTot;
    private DevExpress.XtraGrid.Columns.GridColumn grdclInd;
    private DevExpress.XtraGrid.Columns.GridColumn grdclAcct;
    private DevExpress.XtraGrid.Columns.GridColumn grdclNm;
    private DevExpress.XtraGrid.Columns.GridColumn grdclAmt;
    private DevExpress.XtraEditors.SimpleButton btnPrint;
    private DevExpress.XtraEditors.SimpleButton btnNew;
    private DevExpress.XtraEditors.SimpleButton btnDelRw;
    private DevExpress.XtraGrid.Columns.GridColumn grdclCod;
    private DevExpress.XtraGrid.Columns.GridColumn grdclSts;
    private System.Windows.Forms.Timer tmrClck;
    private DevExpress.XtraEditors.TextEdit txtExchngRate;
    private DevExpress.XtraEditors.TextEdit txtBrnch;
    private System.Windows.Forms.Panel pnlBtm;
    private System.Windows.Forms.Panel pnlTot;
    private System.Windows.Forms.Panel pnlHdr;
    private System.Windows.Forms.Panel pnlInfo;
    private DevExpress.XtraEditors.LabelControl lblCod;
    private DevExpress.XtraEditors.LabelControl lblDt;
    private DevExpress.XtraEditors.LabelControl lblCurr;
    private DevExpress.XtraEditors.LabelControl lblUsr;
    private DevExpress.XtraEditors.LabelControl lblClck;
    private DevExpress.XtraEditors.LabelControl lblRmks;
    private DevExpress.XtraEditors.LabelControl lblRate;
    private DevExpress.XtraEditors.LabelControl lblPayee;
    private DevExpress.XtraEditors.SearchLookUpEdit lkpAcct;
    private DevExpress.XtraEditors.LabelControl lblAmt;
    private DevExpress.XtraEditors.TextEdit txtAmt;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rpsAmt;
    private DevExpress.XtraEditors.LabelControl lblPyr;
    private DevExpress.XtraGrid.Columns.GridColumn grdclCurr;
    private DevExpress.XtraGrid.Columns.GridColumn grdclRate;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rpsRate;
    private DevExpress.XtraEditors.LabelControl lblBrnch;
    private DevExpress.XtraEditors.TextEdit txtBal;
    private DevExpress.XtraEditors.TextEdit txtRmks;
    private DevExpress.XtraGrid.Columns.GridColumn grdclRmks;
    private DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit rpsAcct;
    private DevExpress.XtraGrid.Views.Grid.GridView rpsAcctVw;
    private DevExpress.XtraEditors.LabelControl lblRef;
    private DevExpress.XtraGrid.Columns.GridColumn grdclDflt;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rpsCmb;
    private DevExpress.XtraGrid.Views.Grid.GridView rpsCmbVw;
    private DevExpress.XtraGrid.Columns.GridColumn grdclRef;
    private DevExpress.XtraEditors.SearchLookUpEdit lkpRef;
    private DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit rpsRef;
    private DevExpress.XtraGrid.Views.Grid.GridView rpsRefVw;

    /// <summary>
    /// Opens the form for a new entry of the given kind. A placeholder code is put in place later,
    /// in fmLoad.
    /// </summary>
    public JournalEntryForm(string fmRtr_Nm)
    {
        InitializeComponent();

        editMode = DataHelper.EditMode.New;

        dataAccess = new DataAccess(AppContext.CurrentUser);
        comboBinder = new ComboBinder(AppContext.CurrentUser);
        defaults = new DefaultOptions();
        configReader = new ConfigReader2();
        accessChecker = new AccessChecker();

        fmKind = fmRtr_Nm;
        // The form's Name depends on the kind group, and other forms look this form up by its
        // Name.
        if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
            this.Name = StringResolver.sen(-1292781914);
        else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
            this.Name = StringResolver.sen(-1292781900);

        // Builds the empty line table before any control is filled.
        fmInit();
        txnCod = string.Empty;
        priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }

    /// <summary>
    /// Opens a stored record. The first argument is the record's code, kept in txnCod, and the
    /// second is the kind; the order is the reverse of what the names suggest.
    /// </summary>
    public JournalEntryForm(string fmRtr_Nm,
                            string orgnlRtr_Nm)
    {
        InitializeComponent();

        editMode = DataHelper.EditMode.Modified;

        dataAccess = new DataAccess(AppContext.CurrentUser);
        comboBinder = new ComboBinder(AppContext.CurrentUser);
        defaults = new DefaultOptions();
        configReader = new ConfigReader2();
        accessChecker = new AccessChecker();

        fmKind = orgnlRtr_Nm;
        if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
            this.Name = StringResolver.sen(-1292781914);
        else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
            this.Name = StringResolver.sen(-1292781900);

        fmInit();
        txnCod = fmRtr_Nm;
        priceCalculator = new PriceCalculator(AppContext.CurrentUser);
    }

    void fmLoad(object sender,
                EventArgs e)
    {
        // The tracker is built here so that a kind set through SetFormKind before the form loads
        // is the one it uses.
        codeTracker = new CodeTracker(fmKind);
        if (editMode == DataHelper.EditMode.New)
        {
            // New mode clears every control and places the placeholder code, leaving the header
            // fields editable.
            fmGnrtNewTxnNo();
            fmEnblEdtCntrls(false);
        }
        else if (editMode == DataHelper.EditMode.Modified)
        {
            // Modified mode loads the record. If it is found, fmShowData ends in Saved mode with
            // buttons set for an existing record.
            fmShowData(txnCod);
        }

        // When AppSettings.MultiCurrency is off, the currency and rate fields are hidden in both the header
        // and the grid.
        if (!AppSettings.MultiCurrency)
        {
            cmbCurr.Visible = false;
            txtExchngRate.Visible = false;
            lblCurr.Visible = false;
            lblRate.Visible = false;
            grdclCurr.Visible = false;
            grdclRate.Visible = false;
        }
        // The balance box is hidden unless the access check for View on this resolved key returns
        // true.
        txtBal.Visible = false;
        if (accessChecker.aop(StringResolver.sen(-1292782013), AccessChecker.AccessLevel.View, false))
            txtBal.Visible = true;

        DataHelper.StyleControl(pnlBtns);
        DataHelper.StyleControl(btnNew);
        DataHelper.StyleControl(btnSave);
        DataHelper.StyleControl(btnDelete);
        DataHelper.StyleControl(btnPrint);
        DataHelper.StyleControl(btnClose);

        DataHelper.ApplyGridStyle(grdvwItms);

        DataHelper.ApplyColumnStyle(grdclInd);
        DataHelper.ApplyColumnStyle(grdclAcct);
        DataHelper.ApplyColumnStyle(grdclNm);
        DataHelper.ApplyColumnStyle(grdclRmks);
        DataHelper.ApplyColumnStyle(grdclCurr);
        DataHelper.ApplyColumnStyle(grdclRate);
        DataHelper.ApplyColumnStyle(grdclAmt);
        DataHelper.ApplyColumnStyle(grdclRef);
    }

    /// <summary>
    /// Changes only the kind. The form Name and titles set in the constructor stay as they were,
    /// and after load the code tracker keeps its earlier kind.
    /// </summary>
    public void SetFormKind(string fmRtr_Nm)
    {
        fmKind = fmRtr_Nm;
    }

    /// <summary>
    /// Builds eleven columns. One is bool (the default flag) and two are decimal (rate and amount);
    /// the rest are untyped strings. The line index column holds ints that fmLdGrd and the cell
    /// handler put there, and maxItmInd resets to zero.
    /// </summary>
    void fmInit()
    {
        itmsTbl = null;
        itmsTbl = new DataTable(StringResolver.sen(-1292789348));
        itmsTbl.Columns.Add(StringResolver.sen(-1292813052));
        itmsTbl.Columns.Add(StringResolver.sen(-1292789343));
        itmsTbl.Columns.Add(StringResolver.sen(-1292803230));
        itmsTbl.Columns.Add(StringResolver.sen(-1292812401));
        itmsTbl.Columns.Add(StringResolver.sen(-1292813240));
        itmsTbl.Columns.Add(StringResolver.sen(-1292812728));
        itmsTbl.Columns.Add(StringResolver.sen(-1292813625));
        itmsTbl.Columns.Add(StringResolver.sen(-1292789326), typeof(bool));
        itmsTbl.Columns.Add(StringResolver.sen(-1292789436));
        itmsTbl.Columns.Add(StringResolver.sen(-1292803073), typeof(decimal));
        itmsTbl.Columns.Add(StringResolver.sen(-1292803198), typeof(decimal));

        maxItmInd = 0;
    }

    /// <summary>
    /// Sets buttons, the Delete button's image and text, and the title from editMode. In New the
    /// Delete button has the refresh image and no stored record, and fmTrmntFrm only discards the
    /// entry. Saved disables Save until a change moves it back to Modified.
    /// </summary>
    void fmEnblCntrls()
    {
        switch (editMode)
        {
            case DataHelper.EditMode.New:
                btnNew.Enabled = false;
                btnPrint.Enabled = false;
                btnDelete.Enabled = true;
                btnSave.Enabled = true;
                btnDelete.Image = iResLib.Properties.Resources.refresh_16;
                if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
                    DataHelper.SetFormTitle(this, 1, StringResolver.sen(-1292781992), StringResolver.sen(-1292781963), string.Empty);
                else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
                    DataHelper.SetFormTitle(this, 1, StringResolver.sen(-1292782075), StringResolver.sen(-1292782049), string.Empty);
                btnDelete.Text = StringResolver.sen(-1292816689);
                fmEnblEdtCntrls(false);
                break;
            case DataHelper.EditMode.Modified:
                btnNew.Enabled = true;
                btnPrint.Enabled = true;
                btnDelete.Enabled = true;
                btnSave.Enabled = true;
                btnDelete.Image = iResLib.Properties.Resources.delete;
                if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
                    DataHelper.SetFormTitle(this, 2, StringResolver.sen(-1292782036), StringResolver.sen(-1292781963), txnCod);
                else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
                    DataHelper.SetFormTitle(this, 2, StringResolver.sen(-1292781626), StringResolver.sen(-1292782049), txnCod);
                btnDelete.Text = StringResolver.sen(-1292824910);
                fmEnblEdtCntrls(false);
                break;
            case DataHelper.EditMode.Saved:
                btnNew.Enabled = true;
                btnPrint.Enabled = true;
                btnDelete.Enabled = true;
                btnSave.Enabled = false;
                btnDelete.Image = iResLib.Properties.Resources.delete;
                if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
                    DataHelper.SetFormTitle(this, 2, StringResolver.sen(-1292782036), StringResolver.sen(-1292781963), txnCod);
                else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
                    DataHelper.SetFormTitle(this, 2, StringResolver.sen(-1292781626), StringResolver.sen(-1292782049), txnCod);
                btnDelete.Text = StringResolver.sen(-1292824910);
                fmEnblEdtCntrls(false);
                break;
            // Deleted mode clears everything, makes the header read-only through
            // fmEnblEdtCntrls(true) and disables the grid, leaving only New and Close active.
            case DataHelper.EditMode.Deleted:
                btnNew.Enabled = true;
                btnPrint.Enabled = false;
                btnDelete.Enabled = false;
                btnSave.Enabled = false;
                btnDelete.Image = iResLib.Properties.Resources.refresh_16;
                if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
                    DataHelper.SetFormTitle(this, 1, StringResolver.sen(-1292781992), StringResolver.sen(-1292781963), string.Empty);
                else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
                    DataHelper.SetFormTitle(this, 1, StringResolver.sen(-1292782075), StringResolver.sen(-1292782049), string.Empty);
                fmClrCntrls();
                btnDelete.Text = StringResolver.sen(-1292816689);
                fmEnblEdtCntrls(true);
                DataHelper.SetStatus(Messages.uzj);
                break;
        }
    }

    /// <summary>
    /// Sets up the grid's account editor. Standalone and Client access modes use the overload
    /// without a second argument, and the other modes pass a resolved string chosen by kind group.
    /// </summary>
    void fmLdAcctLkp()
    {
        rpsAcct.ShowClearButton = false;
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Standalone || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Client)
            defaults.aeyl(rpsAcct);
        else if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
            defaults.aeyl(rpsAcct, StringResolver.sen(-1292827412));
        else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
            defaults.aeyl(rpsAcct, StringResolver.sen(-1292826820));
    }

    /// <summary>
    /// Returns every header control to its starting value, rebinds the currency combo and the
    /// reference and account lookups, reads the configured defaults again and binds a fresh empty
    /// line table. fmShowData and fmGnrtNewTxnNo both start with it, so anything a caller sets
    /// before calling it is lost.
    /// </summary>
    void fmClrCntrls()
    {
        //Labels
        if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
        {
            lblPayee.Text = StringResolver.sen(-1292781615);
            lblPyr.Text = StringResolver.sen(-1292781592);
        }
        else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
        {
            lblPayee.Text = StringResolver.sen(-1292781689);
            lblPyr.Text = StringResolver.sen(-1292781667);
        }

        //Text Boxes
        txtCod.Text = string.Empty;
        // The branch is taken from AppSettings, not from any stored record; fmShowData overwrites
        // it afterwards.
        txtBrnch.EditValue = AppSettings.BranchCode;
        txtDt.EditValue = DateTime.Now;
        cmbCurr.Text = string.Empty;
        lkpAcct.EditValue = string.Empty;
        lkpAcct.Properties.ShowClearButton = false;
        txtExchngRate.EditValue = (decimal)0;
        lkpRef.EditValue = string.Empty;
        txtRmks.EditValue = string.Empty;
        grdItms.DataSource = null;
        // The user box shows AccessChecker.AccessLevel2, the same value passed to the audit log.
        txtUsr.EditValue = AccessChecker.AccessLevel2;
        txtTot.EditValue = (decimal)0;
        txtAmt.EditValue = (decimal)0;
        DataHelper.SetStatus(Messages.uzh);

        //Combo
        comboBinder.ebh(cmbCurr);

        //Search Look Up
        comboBinder.BindReferences(rpsRef);
        fmLdAcctLkp();
        // The last flag passed to defaults.aeyl for the header account lookup is false in Client
        // and Standalone access modes and true otherwise; the same choice is repeated in
        // fmHndlAcctEntr.
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Client || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Standalone)
        {
            defaults.aeyl(lkpAcct, StringResolver.sen(-1292815893), true, false);
            defaults.aeyl(lkpRef);
        }
        else
        {
            defaults.aeyl(lkpAcct, StringResolver.sen(-1292815893), true, true);
            defaults.aeyl(lkpRef);
        }

        // The reader is recreated on each clear, so the four defaults come from configuration as
        // it stands now, not as it was at construction.
        configReader = new ConfigReader2();
        dfltRef = configReader.tgj(StringResolver.sen(-1292781655));
        dfltNote = configReader.tgj(StringResolver.sen(-1292781755));
        dfltRef2 = configReader.tgj(StringResolver.sen(-1292781743));
        dfltNote2 = configReader.tgj(StringResolver.sen(-1292781718));
        // The header reference default is applied only after the reference lookup has been
        // rebound, so the assignment is not lost to the rebinding.
        if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
            lkpRef.EditValue = dfltRef;
        else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
            lkpRef.EditValue = dfltRef2;

        //Others
        fmInit();
        DataHelper.FormatRateEdit(txtExchngRate);
        DataHelper.FormatAmountEdit(txtTot, false);
        DataHelper.FormatAmountEdit(txtAmt, false);
        DataHelper.FormatAmountEdit(txtBal, true);
        DataHelper.FormatAmountItem(rpsAmt);
        DataHelper.FormatRateItem(rpsRate);
        DataHelper.FormatAmountColumn(grdclAmt);
        // The date field's style follows editMode at the moment of clearing. A new entry gets the
        // editable style.
        if (editMode == DataHelper.EditMode.New)
            DataHelper.StyleEditableControl(txtDt);
        else
            DataHelper.StyleControl(txtDt);

        //Grdcntl
        grdItms.DataSource = itmsTbl;
        grdclAcct.OptionsColumn.AllowEdit = true;
        isItmsCellChng = false;
    }

    /// <summary>
    /// True makes the header read-only and disables the grid and row delete; false makes them
    /// editable. Code and date stay read-only whenever the access check for EditCode or EditDate
    /// returns true, whatever isRfrsh is.
    /// </summary>
    void fmEnblEdtCntrls(bool isRfrsh)
    {
        if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
        {
            if (accessChecker.aop(StringResolver.sen(-1292781817), AccessChecker.AccessLevel.EditCode, true))
                txtCod.Properties.ReadOnly = true;
            else
                txtCod.Properties.ReadOnly = isRfrsh;

            if (accessChecker.aop(StringResolver.sen(-1292781817), AccessChecker.AccessLevel.EditDate, true))
                txtDt.Properties.ReadOnly = true;
            else
                txtDt.Properties.ReadOnly = isRfrsh;
        }
        else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
        {
            if (accessChecker.aop(StringResolver.sen(-1292781801), AccessChecker.AccessLevel.EditCode, true))
                txtCod.Properties.ReadOnly = true;
            else
                txtCod.Properties.ReadOnly = isRfrsh;
            if (accessChecker.aop(StringResolver.sen(-1292781801), AccessChecker.AccessLevel.EditDate, true))
                txtDt.Properties.ReadOnly = true;
            else
                txtDt.Properties.ReadOnly = isRfrsh;
        }
        lkpAcct.Properties.ReadOnly = isRfrsh;
        // Currency is never typed here. lkpAcct_EditValueChanged sets it from the chosen account.
        cmbCurr.Properties.ReadOnly = true;
        txtExchngRate.Properties.ReadOnly = isRfrsh;
        txtTot.Properties.ReadOnly = isRfrsh;
        txtRmks.Properties.ReadOnly = isRfrsh;
        txtAmt.Properties.ReadOnly = isRfrsh;
        grdItms.Enabled = !isRfrsh;
        btnDelRw.Enabled = !isRfrsh;
    }

    void fmBfrCls(bool el)
    {
    }

    /// <summary>
    /// Only a Saved record is moved back to Modified and its buttons refreshed. New and Modified
    /// stay as they are. Every field change handler and fmGetsSums call this.
    /// </summary>
    void fmClsRecChng()
    {
        if (editMode == DataHelper.EditMode.Saved)
        {
            editMode = DataHelper.EditMode.Modified;
            fmEnblCntrls();
        }
    }

    /// <summary>
    /// Looks for open forms whose Name equals a resolved name picked by kind and calls nzl on each.
    /// A matching form that is not a ChildForm makes the cast throw InvalidCastException.
    /// </summary>
    private void fmRfrshPrnt()
    {
        string frmNm = string.Empty;
        if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
            frmNm = StringResolver.sen(-1292781788);
        else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
            frmNm = StringResolver.sen(-1292781762);

        for (int i = 0; i < System.Windows.Forms.Application.OpenForms.Count; i++)
        {
            Form frm = System.Windows.Forms.Application.OpenForms[i];
            if (frm.Name.Equals(frmNm))
                ((ChildForm)frm).nzl();
        }
    }

    /// <summary>
    /// Replaces the placeholder with the next code from the tracker and makes it the stored code
    /// too. Because txnCod then equals the typed code, fmSetUp queues no BuildDeleteQuery for it.
    /// </summary>
    void fmGetAutoNoPtrn()
    {
        txtCod.Text = codeTracker.ReadValue();
        txnCod = txtCod.Text;
    }

    /// <summary>
    /// Clears the form and writes a fixed resolved placeholder into the code box. fmSetUp and
    /// fmTrmntFrm compare the upper-cased code against a resolved string to tell whether
    /// auto-numbering is still pending.
    /// </summary>
    void fmGnrtNewTxnNo()
    {
        fmClrCntrls();
        txtCod.Text = StringResolver.sen(-1292802568);
        txnCod = txtCod.Text;
    }

    /// <summary>
    /// Converts each grid line into the header currency and writes the sum to txtTot. The branch
    /// depends on the type that comboBinder.ebf returns for the header currency. When ebf returns
    /// empty, each row's own currency type decides between dividing and multiplying by the row
    /// rate. Any other header type adds nothing, giving a total of zero.
    /// </summary>
    void fmGetsSums()
    {
        decimal totAmt, rowAmt, rowRate;
        string vldTyp;
        DataTable dt = (DataTable)grdItms.DataSource;

        totAmt = 0;
        rowAmt = 0;
        rowRate = 0;

        decimal exchngRate = Convert.ToDecimal(txtExchngRate.EditValue);
        vldTyp = comboBinder.ebf(cmbCurr.Text);
        string rowCurr = String.Empty;
        string rowTyp = String.Empty;

        // With no bound table the total box keeps its old value and the record is not marked
        // modified.
        if (dt == null) return;

        foreach (System.Data.DataRow dr in dt.Rows)
        {
            rowCurr = DataHelper.ToText(dr[StringResolver.sen(-1292812728)]);
            rowTyp = comboBinder.ebf(rowCurr);
            rowAmt = DataHelper.ToDecimal(dr[StringResolver.sen(-1292803198)]);
            // The row amount is rounded to the total's precision (DecimalPlaces) before conversion, so the
            // sum only sees the amount as it is displayed.
            rowAmt = Math.Round(rowAmt, AppSettings.DecimalPlaces);
            rowRate = DataHelper.ToDecimal(dr[StringResolver.sen(-1292803073)]);

            if (vldTyp.Equals(StringResolver.sen(-1292820105)))
            {
                // When the header currency type matches this branch, each row is first divided by
                // its own rate and then multiplied by the header exchange rate. Each step is
                // rounded to AppSettings.TotalDecimals places. Example: row amount 100, row rate 4, header
                // rate 2 gives 100 / 4 = 25, then 25 * 2 = 50. The row rate must be non-zero,
                // because decimal division by zero throws DivideByZeroException.
                totAmt += Math.Round(Math.Round(rowAmt / rowRate, AppSettings.TotalDecimals) * exchngRate, AppSettings.TotalDecimals);
            }
            else if (vldTyp.Equals(StringResolver.sen(-1292806254)))
            {
                totAmt += Math.Round(Math.Round(rowAmt * rowRate, AppSettings.TotalDecimals) / exchngRate, AppSettings.TotalDecimals);
            }
            else if (vldTyp.Equals(string.Empty))
            {
                if (rowTyp.Equals(StringResolver.sen(-1292820105)))
                    totAmt += Math.Round(rowAmt / rowRate, AppSettings.TotalDecimals);
                else
                    totAmt += Math.Round(rowAmt * rowRate, AppSettings.TotalDecimals);
            }
        }

        // Row results are rounded to TotalDecimals while they are added up, and the total is rounded to
        // DecimalPlaces once at the end. The save check at 605 compares against this rounded figure.
        totAmt = Math.Round(totAmt, AppSettings.DecimalPlaces);
        txtTot.EditValue = totAmt;

        // Any recompute counts as a change, so a loaded Saved record turns Modified if the total
        // is recomputed after fmShowData finishes.
        fmClsRecChng();
    }

    /// <summary>
    /// Saves the form. It checks permissions and a configuration gate, validates the header, then
    /// runs the New path or the Modified path. Each path queues every statement in one BatchWriter
    /// and commits once, so header, lines and postings are written together or not at all. Each
    /// failed check shows a warning and returns before anything is written.
    /// </summary>
    void fmSetUp()
    {
        if (editMode == DataHelper.EditMode.Modified)
        {
            if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
            {
                // Editing a stored record needs the Edit permission under the kind's resolved key,
                // and a granted check also fills ApprovalReference.
                if (!accessChecker.aop(StringResolver.sen(-1292781817), AccessChecker.AccessLevel.Edit, true, out ApprovalReference))
                    return;
            }
            else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
            {
                if (!accessChecker.aop(StringResolver.sen(-1292781801), AccessChecker.AccessLevel.Edit, true, out ApprovalReference))
                    return;
            }
        }

        AccessChecker2 syscfg = new AccessChecker2(AppContext.CurrentUser, true);
        // AccessChecker2.uwq can refuse the save for this header table and kind; when it does,
        // nothing is shown here and the method returns.
        if (!syscfg.uwq(hdrTbl, StringResolver.sen(-1292817311), StringResolver.sen(-1292806155), fmKind))
            return;

        BatchWriter SavData;
        string tmpSn = string.Empty;
        string polCod;
        int eod;
        DateTime hdrDt;
        int lnNo, rwCnt;
        decimal amt, totAmt, bal, dbAmt, crAmt;
        DataTable dtItms;
        string hdrRef, rmks, itmRef;
        string amtMsg, diffMsg;
        string fmtdDt = string.Empty;

        // eod is reused for several results: duplicate counts, the existence count and the commit
        // result.
        eod = -1;
        // polCod is the code as typed. In Modified mode it differs from txnCod when the user
        // renamed the record.
        polCod = txtCod.Text.Trim();

        // Messages.CheckPeriod both validates the date and fills fmtdDt. A false result stops the save
        // before any other check.
        if (!Messages.CheckPeriod(txtDt.DateTime, true, out fmtdDt)) return;

        if (txtCod.Text.Trim().Equals(string.Empty))
        {
            tmpSn = StringResolver.sen(-1292802673);
            MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtCod.Focus();
            // Writes the trimmed code back to the box, which is empty on this path.
            txtCod.EditValue = polCod;
            return;
        }

        if (txtDt.EditValue == null)
        {
            tmpSn = StringResolver.sen(-1292802648);
            MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtDt.Focus();
            return;
        }

        if (lkpAcct.Text.Trim().Equals(string.Empty))
        {
            tmpSn = StringResolver.sen(-1292782391);
            MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            lkpAcct.Focus();
            return;
        }

        // Only a null currency value stops the save here; an empty string is not caught by this
        // check.
        if (cmbCurr.EditValue == null)
        {
            tmpSn = StringResolver.sen(-1292803440);
            MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            cmbCurr.Focus();
            return;
        }

        // At least one grid line is required. A null source and an empty table get the same
        // message.
        dtItms = (DataTable)grdItms.DataSource;
        if (dtItms == null)
        {
            tmpSn = StringResolver.sen(-1292782358);
            MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        else if (dtItms.Rows.Count == 0)
        {
            tmpSn = StringResolver.sen(-1292782358);
            MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // bal is read from the box but is taken again from defaults.aeyl before any balance check
        // uses it.
        amt = Convert.ToDecimal(txtAmt.EditValue);
        totAmt = Convert.ToDecimal(txtTot.EditValue);
        bal = Convert.ToDecimal(txtBal.EditValue);

        // Both sides are rounded to DecimalPlaces so that the comparisons below use the figures as
        // they are displayed.
        amt = Math.Round(amt, AppSettings.DecimalPlaces);
        totAmt = Math.Round(totAmt, AppSettings.DecimalPlaces);

        amtMsg = string.Empty;
        diffMsg = string.Empty;
        if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
        {
            amtMsg = StringResolver.sen(-1292782442);
            diffMsg = StringResolver.sen(-1292782513);
        }
        else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
        {
            amtMsg = StringResolver.sen(-1292782587);
            diffMsg = StringResolver.sen(-1292782533);
        }

        // Both the entered amount and the computed total must be positive after rounding to DecimalPlaces
        // places.
        if (amt <= 0 || totAmt <= 0)
        {
            tmpSn = amtMsg;
            MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        // The entered amount must equal the line total exactly after rounding. A one-unit gap at
        // DecimalPlaces precision is enough to block the save.
        if (amt != totAmt)
        {
            tmpSn = diffMsg;
            MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtAmt.Focus();
            return;
        }

        // A placeholder time; each path replaces hdrDt before writing it.
        hdrDt = System.DateTime.Now;

        rwCnt = 0;
        DataHelper.SetProgress(10);
        // The header reference's EditValue is read as a string; an empty string is written as a
        // null value below.
        hdrRef = lkpRef.EditValue.ToString();

        //Save Trns
        if (editMode == DataHelper.EditMode.New)
        {
            // For the aceg/aceh kinds, a new entry needs the figure defaults.aeyl returns for the
            // header account and the current time to be at least the amount. Example: 500 against
            // an amount of 600 stops the save.
            if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
            {
                bal = defaults.aeyl(System.DateTime.Now, Convert.ToString(lkpAcct.EditValue));

                if (bal < amt)
                {
                    tmpSn = StringResolver.sen(-1292803394);
                    MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAmt.Focus();
                    return;
                }
            }

            // Still holding the placeholder means no code was typed, so the next auto-number is
            // taken now and used as polCod.
            if (txtCod.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
            {
                fmGetAutoNoPtrn();
                polCod = txtCod.Text.Trim();
            }

            //Check If TxnCode Already Inserted
            eod = dataAccess.Count(hdrTbl, StringResolver.sen(-1292813033), polCod);
            if (eod == 1)
            {
                tmpSn = string.Format(StringResolver.sen(-1292803575), polCod);
                MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCod.Focus();
                return;
            }

            //Check If Trns Code Already Inserted
            eod = dataAccess.Count(jrnlTbl, StringResolver.sen(-1292813033), polCod);
            if (eod == 1)
            {
                tmpSn = string.Format(StringResolver.sen(-1292803575), polCod);
                MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCod.Focus();
                return;
            }

            // A new record keeps the picked day and takes the hour, minute and second from the
            // clock at save time.
            hdrDt = new DateTime(txtDt.DateTime.Year, txtDt.DateTime.Month, txtDt.DateTime.Day,
                                 System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);

            // Each statement is built as Begin, then AddValue calls, then EndStatement. Nothing
            // reaches the database until Commit.
            SavData = new BatchWriter();
            SavData.Begin(BatchWriter.BatchOperation.Insert, hdrTbl);
            SavData.AddValue(StringResolver.sen(-1292813033), polCod);
            SavData.AddValue(StringResolver.sen(-1292803106), txtBrnch.EditValue);
            SavData.AddValue(StringResolver.sen(-1292812401), lkpAcct.EditValue);
            SavData.AddValue(StringResolver.sen(-1292807496), hdrDt);
            if (!hdrRef.Equals(string.Empty))
                SavData.AddValue(StringResolver.sen(-1292813649), hdrRef);
            else
                SavData.AddValue(StringResolver.sen(-1292813649), null);
            SavData.AddValue(StringResolver.sen(-1292812728), cmbCurr.EditValue);
            SavData.AddValue(StringResolver.sen(-1292803073), txtExchngRate.EditValue);
            SavData.AddValue(StringResolver.sen(-1292819850), fmKind);
            SavData.AddValue(StringResolver.sen(-1292803198), txtAmt.EditValue);
            SavData.AddValue(StringResolver.sen(-1292782082), txtTot.EditValue);
            SavData.AddValue(StringResolver.sen(-1292807592), txtRmks.EditValue);
            SavData.AddValue(StringResolver.sen(-1292803177), txtUsr.EditValue);
            SavData.AddValue(StringResolver.sen(-1292820357), System.DateTime.Now);
            SavData.AddValue(StringResolver.sen(-1292803173), AppSettings.UserName);

            // The approval reference column is written only when an access check filled it.
            if (!String.IsNullOrEmpty(ApprovalReference))
                SavData.AddValue(StringResolver.sen(-1292803254), ApprovalReference);

            SavData.EndStatement();

            dbAmt = 0;
            crAmt = 0;
            lnNo = 0;

            rmks = Convert.ToString(txtRmks.EditValue);

            // For the acee/acef kinds the header amount goes into dbAmt with crAmt zero, and each
            // line's amount goes into crAmt. The aceg/aceh kinds swap the sides.
            if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
            {
                if (Convert.ToDecimal(txtAmt.EditValue) > decimal.Zero)
                {
                    dbAmt = Convert.ToDecimal(txtAmt.EditValue);
                    crAmt = default(decimal);

                    lnNo += 1;
                    defaults.aeyl(lnNo, polCod, StringResolver.sen(-1292826708), hdrDt, StringResolver.sen(-1292814171), rmks, lkpAcct.EditValue.ToString(), StringResolver.sen(-1292826764), dbAmt, crAmt, Convert.ToString(txtBrnch.EditValue), StringResolver.sen(-1292814154), decimal.One, DefaultOptions.aeyi, hdrRef, ref SavData);
                }
            }
            else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
            {
                if (Convert.ToDecimal(txtAmt.EditValue) > decimal.Zero)
                {
                    dbAmt = default(decimal);
                    crAmt = Convert.ToDecimal(txtAmt.EditValue);

                    lnNo += 1;
                    defaults.aeyl(lnNo, polCod, StringResolver.sen(-1292826708), hdrDt, StringResolver.sen(-1292814171), rmks, lkpAcct.EditValue.ToString(), StringResolver.sen(-1292826844), dbAmt, crAmt, Convert.ToString(txtBrnch.EditValue), StringResolver.sen(-1292814154), decimal.One, DefaultOptions.aeyi, hdrRef, ref SavData);
                }
            }

            DataHelper.SetProgress(20);
            // Every grid line becomes a detail row keyed by the new code followed by the row's own
            // code. Lines with an amount of zero or less are stored but get no posting.
            foreach (DataRow dtItm in dtItms.Rows)
            {
                string trnsCod = polCod + DataHelper.ToText(dtItm[StringResolver.sen(-1292813052)]);
                rmks = DataHelper.ToText(dtItm[StringResolver.sen(-1292813625)]);
                bool isDflt = DataHelper.ToBool(dtItm[StringResolver.sen(-1292789326)]);
                itmRef = DataHelper.ToText(dtItm[StringResolver.sen(-1292789436)]);

                SavData.Begin(BatchWriter.BatchOperation.Insert, dtlTbl);
                SavData.AddValue(StringResolver.sen(-1292813052), trnsCod);
                SavData.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(dtItm[StringResolver.sen(-1292803230)]));
                SavData.AddValue(StringResolver.sen(-1292813033), polCod);
                SavData.AddValue(StringResolver.sen(-1292812401), DataHelper.ToText(dtItm[StringResolver.sen(-1292812401)]));
                SavData.AddValue(StringResolver.sen(-1292812728), DataHelper.ToText(dtItm[StringResolver.sen(-1292812728)]));
                SavData.AddValue(StringResolver.sen(-1292813625), rmks);
                SavData.AddValue(StringResolver.sen(-1292803073), DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803073)]));
                SavData.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803198)]));
                SavData.AddValue(StringResolver.sen(-1292812757), isDflt);
                if (!itmRef.Equals(string.Empty))
                    SavData.AddValue(StringResolver.sen(-1292813649), itmRef);
                else
                    SavData.AddValue(StringResolver.sen(-1292813649), null);
                SavData.AddValue(StringResolver.sen(-1292820357), System.DateTime.Now);
                SavData.EndStatement();

                if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
                {
                    if (DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803198)]) > decimal.Zero)
                    {
                        dbAmt = default(decimal);
                        crAmt = DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803198)]);

                        lnNo += 1;
                        defaults.aeyl(lnNo, polCod, StringResolver.sen(-1292826708), hdrDt, StringResolver.sen(-1292814171), rmks, DataHelper.ToText(dtItm[StringResolver.sen(-1292812401)]), StringResolver.sen(-1292826844), dbAmt, crAmt, Convert.ToString(txtBrnch.EditValue), StringResolver.sen(-1292814154), decimal.One, DefaultOptions.aeyi, itmRef, ref SavData);
                    }
                }
                else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
                {
                    if (DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803198)]) > decimal.Zero)
                    {
                        dbAmt = DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803198)]);
                        crAmt = default(decimal);

                        lnNo += 1;
                        defaults.aeyl(lnNo, polCod, StringResolver.sen(-1292826708), hdrDt, StringResolver.sen(-1292814171), rmks, DataHelper.ToText(dtItm[StringResolver.sen(-1292812401)]), StringResolver.sen(-1292826764), dbAmt, crAmt, Convert.ToString(txtBrnch.EditValue), StringResolver.sen(-1292814154), decimal.One, DefaultOptions.aeyi, itmRef, ref SavData);
                    }
                }

                rwCnt += 1;
                DataHelper.UpdateProgress(Convert.ToDecimal(dtItms.Rows.Count), rwCnt, 20, 80);
            }

            // When the typed code differs from txnCod, codeTracker.BuildDeleteQuery adds
            // statements to the batch for both codes.
            if (!txnCod.Equals(polCod))
                codeTracker.BuildDeleteQuery(txnCod, polCod, ref SavData);

            // Commit returns 0 on success. On failure fmtdDt is reused to carry the text shown in
            // the failure message.
            eod = SavData.Commit(out fmtdDt);
            SavData = null;

            if (eod == 0)
            {
                string eodLogDesc = string.Empty;
                string eodLogTyp = string.Empty;
                if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
                {
                    eodLogDesc = StringResolver.sen(-1292782207);
                    eodLogTyp = StringResolver.sen(-1292781963);
                }
                else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
                {
                    eodLogDesc = StringResolver.sen(-1292782184);
                    eodLogTyp = StringResolver.sen(-1292782049);
                }
                AuditLog.Write(AuditLog.AuditSource2.Transaction, eodLogTyp, eodLogDesc, string.Empty, polCod, lkpAcct.EditValue.ToString(), AuditLog.AuditSource.Insert, AccessChecker.AccessLevel2,
                             AppSettings.UserName,
                             DataHelper.GetMachineName(),
                             AppSettings.BranchCode,
                             System.DateTime.Now,
                             AppInfo.ProductName,
                             Application.ProductVersion,
                             ApprovalReference);

                // The record is reloaded under its new code, so the form shows exactly what was
                // stored and the total is recomputed from the stored lines.
                txnCod = polCod;
                fmShowData(polCod);

                tmpSn = string.Format(StringResolver.sen(-1292803327), polCod);
                // Any text comboBinder.GetPeriodNotice returns for the saved date is appended to
                // the success message.
                string kpHstry = comboBinder.GetPeriodNotice(hdrDt);
                if (kpHstry != string.Empty)
                    tmpSn += kpHstry;
                MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                editMode = DataHelper.EditMode.Saved;

                fmEnblCntrls();
                fmRfrshPrnt();
                DataHelper.SetStatus(Messages.uzk);
                return;
            }

            // A result of -2 moves the form to Modified, and a second save then takes the update
            // path.
            if (eod == -2)
                editMode = DataHelper.EditMode.Modified;

            tmpSn = string.Format(StringResolver.sen(-1292803278), polCod, fmtdDt);
            MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        if (editMode == DataHelper.EditMode.Modified)
        {
            // A record that already exists cannot be saved under the placeholder code;
            // auto-numbering only happens for new entries.
            if (txtCod.Text.Trim().ToUpper() == StringResolver.sen(-1292803582))
            {
                tmpSn = string.Format(StringResolver.sen(-1292803850), polCod);
                MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCod.Focus();
                return;
            }

            // If the stored code no longer exists, the form switches to Deleted and clears instead
            // of updating.
            eod = dataAccess.Count(hdrTbl, StringResolver.sen(-1292813033), txnCod);
            if (eod == 0)
            {
                tmpSn = string.Format(StringResolver.sen(-1292803927), txnCod);
                MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                editMode = DataHelper.EditMode.Deleted;
                fmEnblCntrls();
                return;
            }

            // A rename is refused when the new code is already taken, in the same two tables
            // checked for new entries.
            if (!polCod.Equals(txnCod))
            {
                //Check If TxnCode Already Inserted
                eod = dataAccess.Count(hdrTbl, StringResolver.sen(-1292813033), polCod);
                if (eod == 1)
                {
                    tmpSn = string.Format(StringResolver.sen(-1292803575), polCod);
                    MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCod.Focus();
                    return;
                }

                //Check If Trns Code Already Inserted
                eod = dataAccess.Count(jrnlTbl, StringResolver.sen(-1292813033), polCod);
                if (eod == 1)
                {
                    tmpSn = string.Format(StringResolver.sen(-1292803575), polCod);
                    MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCod.Focus();
                    return;
                }
            }

            // For the aceg/aceh kinds on the same account, only the increase must be covered.
            // Example: stored 300, new 500, figure 150 gives an increase of 200 > 150, so the save
            // stops. A changed account must cover the whole amount.
            if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
            {
                bal = defaults.aeyl(System.DateTime.Now, Convert.ToString(lkpAcct.EditValue));

                if (amt > orgnlAmt && bal < amt - orgnlAmt)
                {
                    tmpSn = StringResolver.sen(-1292803394);
                    MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAmt.Focus();
                    return;
                }

                if (!lkpAcct.EditValue.ToString().Equals(orgnlAcct) && bal < amt)
                {
                    tmpSn = StringResolver.sen(-1292803394);
                    MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAmt.Focus();
                    return;
                }
            }

            // Unlike a new entry, an update keeps the time held in the date picker.
            hdrDt = new DateTime(txtDt.DateTime.Year, txtDt.DateTime.Month, txtDt.DateTime.Day,
                                 txtDt.DateTime.Hour, txtDt.DateTime.Minute, txtDt.DateTime.Second);

            SavData = new BatchWriter();
            // The WHERE clause uses the old code and the values set the new one, so a rename
            // changes the header row in place.
            SavData.Begin(BatchWriter.BatchOperation.Update, hdrTbl);
            SavData.AddValue(StringResolver.sen(-1292813033), polCod);
            SavData.AddValue(StringResolver.sen(-1292803106), txtBrnch.EditValue);
            SavData.AddValue(StringResolver.sen(-1292812401), lkpAcct.EditValue);
            SavData.AddValue(StringResolver.sen(-1292807496), hdrDt);
            if (!hdrRef.Equals(string.Empty))
                SavData.AddValue(StringResolver.sen(-1292813649), hdrRef);
            else
                SavData.AddValue(StringResolver.sen(-1292813649), null);
            SavData.AddValue(StringResolver.sen(-1292812728), cmbCurr.EditValue);
            SavData.AddValue(StringResolver.sen(-1292803073), txtExchngRate.EditValue);
            SavData.AddValue(StringResolver.sen(-1292819850), fmKind);
            SavData.AddValue(StringResolver.sen(-1292803198), txtAmt.EditValue);
            SavData.AddValue(StringResolver.sen(-1292782082), txtTot.EditValue);
            SavData.AddValue(StringResolver.sen(-1292807592), txtRmks.EditValue);
            SavData.AddValue(StringResolver.sen(-1292804050), txtUsr.EditValue);
            SavData.AddValue(StringResolver.sen(-1292820357), System.DateTime.Now);
            if (!String.IsNullOrEmpty(ApprovalReference))
                SavData.AddValue(StringResolver.sen(-1292803254), ApprovalReference);
            SavData.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), txnCod, string.Empty);
            SavData.EndStatement();

            // All postings of the old code are queued for deletion and rebuilt below from the
            // current header and lines.
            defaults.DeleteJournal(txnCod, ref SavData);

            dbAmt = 0;
            crAmt = 0;
            lnNo = 0;

            rmks = Convert.ToString(txtRmks.EditValue);

            if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
            {
                if (Convert.ToDecimal(txtAmt.EditValue) > decimal.Zero)
                {
                    dbAmt = Convert.ToDecimal(txtAmt.EditValue);
                    crAmt = default(decimal);

                    lnNo += 1;
                    defaults.aeyl(lnNo, polCod, StringResolver.sen(-1292826708), hdrDt, StringResolver.sen(-1292814171), rmks, lkpAcct.EditValue.ToString(), StringResolver.sen(-1292826764), dbAmt, crAmt, Convert.ToString(txtBrnch.EditValue), StringResolver.sen(-1292814154), decimal.One, DefaultOptions.aeyi, hdrRef, ref SavData);
                }
            }
            else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
            {
                if (Convert.ToDecimal(txtAmt.EditValue) > decimal.Zero)
                {
                    dbAmt = default(decimal);
                    crAmt = Convert.ToDecimal(txtAmt.EditValue);

                    lnNo += 1;
                    defaults.aeyl(lnNo, polCod, StringResolver.sen(-1292826708), hdrDt, StringResolver.sen(-1292814171), rmks, lkpAcct.EditValue.ToString(), StringResolver.sen(-1292826844), dbAmt, crAmt, Convert.ToString(txtBrnch.EditValue), StringResolver.sen(-1292814154), decimal.One, DefaultOptions.aeyi, hdrRef, ref SavData);
                }
            }

            DataHelper.SetProgress(20);
            // Reads the detail rows currently stored for this record. If that read reports an
            // error, save stops with the failure message and nothing in the batch is sent.
            dataAccess.SetQuery(StringResolver.sen(-1292782160) + dtlTbl + StringResolver.sen(-1292794338));
            dataAccess.AddParameter(StringResolver.sen(-1292803658), txnCod);
            DataTable dtChks = null;
            if (dataAccess.Fill(StringResolver.sen(-1292815181), ref dtChks, true) > 0)
            {
                tmpSn = string.Format(StringResolver.sen(-1292803278), polCod, string.Empty);
                MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            rwCnt = 0;

            if (dtChks != null)
            {
                foreach (System.Data.DataRow dr in dtChks.Rows)
                {
                    string dr0 = DataHelper.ToText(dr[StringResolver.sen(-1292813052)]);
                    if (DataHelper.FindRowIndex(dtItms, StringResolver.sen(-1292813052), dr0) == -1)
                    {
                        SavData.Begin(BatchWriter.BatchOperation.Delete, dtlTbl);
                        SavData.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), dr0, string.Empty);
                        SavData.EndStatement();
                        rwCnt += 1;
                        DataHelper.UpdateProgress(Convert.ToDecimal(dtItms.Rows.Count), rwCnt, 20, 20);
                    }
                }
            }

            rwCnt = 0;

            // On a rename, the stored rows still under the old code move to the new one.
            if (!txnCod.Equals(polCod))
            {
                // Moves every stored line of the old code to the new code. The line updates below
                // match on line code alone, so they still find these rows.
                SavData.Begin(BatchWriter.BatchOperation.Update, dtlTbl);
                SavData.AddValue(StringResolver.sen(-1292813033), polCod);
                SavData.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), txnCod, string.Empty);
                SavData.EndStatement();
            }

            foreach (DataRow dtItm in dtItms.Rows)
            {
                string rowCod = DataHelper.ToText(dtItm[StringResolver.sen(-1292813052)]);
                rmks = DataHelper.ToText(dtItm[StringResolver.sen(-1292813625)]);
                string rowSts = DataHelper.ToText(dtItm[StringResolver.sen(-1292789343)]);
                bool isDflt = DataHelper.ToBool(dtItm[StringResolver.sen(-1292789326)]);
                itmRef = DataHelper.ToText(dtItm[StringResolver.sen(-1292789436)]);

                // A row carrying the status that fmHndlCllValChngd gives to edited loaded rows is
                // updated by its line code. A row carrying the status it gives to rows first
                // filled in the grid is inserted with the header code in front of its code. Rows
                // still carrying the status fmLdGrd set are left unchanged in the detail table.
                if (rowSts.Equals(StringResolver.sen(-1292793913)))
                {
                    SavData.Begin(BatchWriter.BatchOperation.Update, dtlTbl);
                    SavData.AddValue(StringResolver.sen(-1292813052), rowCod);
                    SavData.AddValue(StringResolver.sen(-1292813033), polCod);
                    SavData.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(dtItm[StringResolver.sen(-1292803230)]));
                    SavData.AddValue(StringResolver.sen(-1292812401), DataHelper.ToText(dtItm[StringResolver.sen(-1292812401)]));
                    SavData.AddValue(StringResolver.sen(-1292812728), DataHelper.ToText(dtItm[StringResolver.sen(-1292812728)]));
                    SavData.AddValue(StringResolver.sen(-1292813625), rmks);
                    SavData.AddValue(StringResolver.sen(-1292803073), DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803073)]));
                    SavData.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803198)]));
                    SavData.AddValue(StringResolver.sen(-1292812757), isDflt);
                    if (!itmRef.Equals(string.Empty))
                        SavData.AddValue(StringResolver.sen(-1292813649), itmRef);
                    else
                        SavData.AddValue(StringResolver.sen(-1292813649), null);
                    SavData.AddValue(StringResolver.sen(-1292820357), System.DateTime.Now);
                    SavData.AddWhere(StringResolver.sen(-1292813052), StringResolver.sen(-1292828373), rowCod, string.Empty);
                    SavData.EndStatement();
                }
                else if (DataHelper.ToText(dtItm[StringResolver.sen(-1292789343)]).Equals(StringResolver.sen(-1292793909)))
                {
                    string trnsCod = polCod + DataHelper.ToText(dtItm[StringResolver.sen(-1292813052)]);
                    SavData.Begin(BatchWriter.BatchOperation.Insert, dtlTbl);
                    SavData.AddValue(StringResolver.sen(-1292813052), trnsCod);
                    SavData.AddValue(StringResolver.sen(-1292803230), DataHelper.ToInt(dtItm[StringResolver.sen(-1292803230)]));
                    SavData.AddValue(StringResolver.sen(-1292813033), polCod);
                    SavData.AddValue(StringResolver.sen(-1292812401), DataHelper.ToText(dtItm[StringResolver.sen(-1292812401)]));
                    SavData.AddValue(StringResolver.sen(-1292812728), DataHelper.ToText(dtItm[StringResolver.sen(-1292812728)]));
                    SavData.AddValue(StringResolver.sen(-1292813625), rmks);
                    SavData.AddValue(StringResolver.sen(-1292803073), DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803073)]));
                    SavData.AddValue(StringResolver.sen(-1292803198), DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803198)]));
                    SavData.AddValue(StringResolver.sen(-1292812757), isDflt);
                    if (!itmRef.Equals(string.Empty))
                        SavData.AddValue(StringResolver.sen(-1292813649), itmRef);
                    else
                        SavData.AddValue(StringResolver.sen(-1292813649), null);
                    SavData.AddValue(StringResolver.sen(-1292820357), System.DateTime.Now);
                    SavData.EndStatement();
                }

                // Postings are rebuilt for every line with a positive amount, whether or not the
                // line itself changed, because all old postings were queued for deletion.
                if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
                {
                    if (DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803198)]) > decimal.Zero)
                    {
                        dbAmt = default(decimal);
                        crAmt = DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803198)]);

                        lnNo += 1;
                        defaults.aeyl(lnNo, polCod, StringResolver.sen(-1292826708), hdrDt, StringResolver.sen(-1292814171), rmks, DataHelper.ToText(dtItm[StringResolver.sen(-1292812401)]), StringResolver.sen(-1292826844), dbAmt, crAmt, Convert.ToString(txtBrnch.EditValue), StringResolver.sen(-1292814154), decimal.One, DefaultOptions.aeyi, itmRef, ref SavData);
                    }
                }
                else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
                {
                    if (DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803198)]) > decimal.Zero)
                    {
                        dbAmt = DataHelper.ToDecimal(dtItm[StringResolver.sen(-1292803198)]);
                        crAmt = default(decimal);

                        lnNo += 1;
                        defaults.aeyl(lnNo, polCod, StringResolver.sen(-1292826708), hdrDt, StringResolver.sen(-1292814171), rmks, DataHelper.ToText(dtItm[StringResolver.sen(-1292812401)]), StringResolver.sen(-1292826764), dbAmt, crAmt, Convert.ToString(txtBrnch.EditValue), StringResolver.sen(-1292814154), decimal.One, DefaultOptions.aeyi, itmRef, ref SavData);
                    }
                }

                rwCnt += 1;
                DataHelper.UpdateProgress(Convert.ToDecimal(dtItms.Rows.Count), rwCnt, 20, 80);
            }

            dtChks = null;

            if (!txnCod.Equals(polCod))
                codeTracker.BuildDeleteQuery(txnCod, polCod, ref SavData);

            // On failure the form stays in Modified with the user's edits, and only a message is
            // shown.
            eod = SavData.Commit(out fmtdDt);
            SavData = null;

            if (eod == 0)
            {
                string eodLogDesc = string.Empty;
                string eodLogTyp = string.Empty;
                if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
                {
                    eodLogDesc = StringResolver.sen(-1292782218);
                    eodLogTyp = StringResolver.sen(-1292781963);
                }
                else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
                {
                    eodLogDesc = StringResolver.sen(-1292782333);
                    eodLogTyp = StringResolver.sen(-1292782049);
                }
                AuditLog.Write(AuditLog.AuditSource2.Transaction, eodLogTyp, eodLogDesc, string.Empty, polCod, lkpAcct.EditValue.ToString(), AuditLog.AuditSource.Update, AccessChecker.AccessLevel2,
                             AppSettings.UserName,
                             DataHelper.GetMachineName(),
                             AppSettings.BranchCode,
                             System.DateTime.Now,
                             AppInfo.ProductName,
                             Application.ProductVersion,
                             ApprovalReference);
                txnCod = polCod;
                fmShowData(polCod);
                tmpSn = string.Format(StringResolver.sen(-1292803327), polCod);
                string kpHstry = comboBinder.GetPeriodNotice(hdrDt);
                if (kpHstry != string.Empty)
                    tmpSn += kpHstry;
                MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                editMode = DataHelper.EditMode.Saved;

                fmEnblCntrls();
                fmRfrshPrnt();
                DataHelper.SetStatus(Messages.uzk);
                DataHelper.SetProgress(100);
                return;
            }

            tmpSn = string.Format(StringResolver.sen(-1292803278), polCod, fmtdDt);
            MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Loads the header row with the given code into the controls, then its lines. A Fill result
    /// above zero is treated as an error, and the method returns with the form cleared. When no row
    /// is found the form stays cleared and editMode is left unchanged.
    /// </summary>
    void fmShowData(string polCod)
    {
        fmClrCntrls();
        dataAccess.SetQuery(StringResolver.sen(-1292782307));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), polCod);
        DataTable dt = null;
        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref dt, true) > 0)
            return;
        if (dt != null && dt.Rows.Count > 0)
        {
            txtCod.EditValue = DataHelper.ToText(dt.Rows[0][StringResolver.sen(-1292813033)]);
            txtBrnch.EditValue = DataHelper.ToText(dt.Rows[0][StringResolver.sen(-1292803106)]);
            // The account is set before the currency and rate. lkpAcct_EditValueChanged and the
            // currency handlers fill those fields from the account, and the stored values written
            // next replace what they filled in.
            lkpAcct.EditValue = DataHelper.ToText(dt.Rows[0][StringResolver.sen(-1292812401)]);
            txtDt.EditValue = DataHelper.ToDbValue(dt.Rows[0][StringResolver.sen(-1292807496)]);
            cmbCurr.EditValue = DataHelper.ToText(dt.Rows[0][StringResolver.sen(-1292812728)]);
            txtExchngRate.EditValue = DataHelper.ToDecimal(dt.Rows[0][StringResolver.sen(-1292803073)]);
            txtAmt.EditValue = DataHelper.ToDecimal(dt.Rows[0][StringResolver.sen(-1292803198)]);
            txtRmks.EditValue = DataHelper.ToText(dt.Rows[0][StringResolver.sen(-1292807592)]);
            // This stored total is replaced when fmLdGrd recomputes the sum from the loaded lines.
            txtTot.EditValue = DataHelper.ToDecimal(dt.Rows[0][StringResolver.sen(-1292782082)]);
            lkpRef.EditValue = DataHelper.ToText(dt.Rows[0][StringResolver.sen(-1292813649)]);

            // Snapshot used by the modify-time balance check.
            orgnlAmt = DataHelper.ToDecimal(dt.Rows[0][StringResolver.sen(-1292803198)]);
            orgnlAcct = DataHelper.ToText(dt.Rows[0][StringResolver.sen(-1292812401)]);

            fmLdGrd(polCod);
            // Called with null arguments to set whether the reference column is editable for the
            // first selected row.
            fmHndlSelChngd(null, null);
            editMode = DataHelper.EditMode.Saved;
            fmEnblCntrls();
        }
    }

    /// <summary>
    /// Fills the line table from the stored lines of the given code. Each row gets the loaded
    /// status, and maxItmInd is raised to the largest number DataHelper.ExtractNumber finds in the
    /// stored row codes. A Fill error leaves the empty table that fmClrCntrls bound.
    /// </summary>
    void fmLdGrd(string polCod)
    {
        DataTable dt;
        int selRwInd = 0;
        dataAccess.SetQuery(StringResolver.sen(-1292782849));
        dataAccess.AddParameter(StringResolver.sen(-1292803658), polCod);
        dt = null;

        if (dataAccess.Fill(StringResolver.sen(-1292815181), ref dt, true) > 0)
            return;

        fmInit();
        if (dt != null)
        {
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                DataRow dtRow = itmsTbl.NewRow();
                selRwInd = Convert.ToInt32(DataHelper.ExtractNumber(DataHelper.ToText(dt.Rows[row][StringResolver.sen(-1292813052)])));
                dtRow[StringResolver.sen(-1292813052)] = DataHelper.ToText(dt.Rows[row][StringResolver.sen(-1292813052)]);
                dtRow[StringResolver.sen(-1292789343)] = StringResolver.sen(-1292794809);
                dtRow[StringResolver.sen(-1292803230)] = DataHelper.ToInt(dt.Rows[row][StringResolver.sen(-1292803230)]);
                dtRow[StringResolver.sen(-1292812401)] = DataHelper.ToText(dt.Rows[row][StringResolver.sen(-1292812401)]);
                dtRow[StringResolver.sen(-1292813240)] = DataHelper.ToText(dt.Rows[row][StringResolver.sen(-1292813240)]);
                dtRow[StringResolver.sen(-1292812728)] = DataHelper.ToText(dt.Rows[row][StringResolver.sen(-1292812728)]);
                dtRow[StringResolver.sen(-1292813625)] = DataHelper.ToText(dt.Rows[row][StringResolver.sen(-1292813625)]);
                dtRow[StringResolver.sen(-1292803073)] = DataHelper.ToDecimal(dt.Rows[row][StringResolver.sen(-1292803073)]);
                dtRow[StringResolver.sen(-1292803198)] = DataHelper.ToDecimal(dt.Rows[row][StringResolver.sen(-1292803198)]);
                // The stored flag is parsed as text with bool.TryParse; anything that is not
                // "True" or "False" (case ignored) becomes false.
                bool b1; dtRow[StringResolver.sen(-1292789326)] = bool.TryParse(DataHelper.ToText(dt.Rows[row][StringResolver.sen(-1292812757)]), out b1) == true ? b1 : false;
                dtRow[StringResolver.sen(-1292789436)] = DataHelper.ToText(dt.Rows[row][StringResolver.sen(-1292813649)]);
                itmsTbl.Rows.Add(dtRow);

                if (selRwInd > maxItmInd)
                    maxItmInd = selRwInd;
            } //for
        }

        // Rebinding and then summing puts the total computed from the loaded lines into txtTot.
        grdItms.DataSource = itmsTbl;
        fmGetsSums();

        dt = null;
    }

    /// <summary>
    /// Discards or deletes the current entry, asking first when al is true. In New mode nothing is
    /// written: a typed code that is not the placeholder is given back to the tracker, and the form
    /// goes to Deleted. In Modified or Saved mode the postings, lines and header of txnCod are
    /// deleted in one batch.
    /// </summary>
    void fmTrmntFrm(bool al)
    {
        // Deleting a stored record needs the Delete permission; discarding a new entry skips this
        // check.
        if (editMode == DataHelper.EditMode.Modified || editMode == DataHelper.EditMode.Saved)
        {
            if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
            {
                if (!accessChecker.aop(StringResolver.sen(-1292781817), AccessChecker.AccessLevel.Delete, true, out ApprovalReference))
                    return;
            }
            else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
            {
                if (!accessChecker.aop(StringResolver.sen(-1292781801), AccessChecker.AccessLevel.Delete, true, out ApprovalReference))
                    return;
            }
        }

        string tmpSn = string.Empty;
        int eod = -1;

        // polCod is the stored code that gets deleted, and orgnlpolCod is the code as typed, which
        // is handed back to the tracker.
        string polCod = txnCod;
        string orgnlpolCod = txtCod.Text.Trim();
        BatchWriter SavData;

        DataHelper.SetProgress(0);
        if (al)
        {
            if (editMode == DataHelper.EditMode.New)
                tmpSn = string.Format(StringResolver.sen(-1292800380), orgnlpolCod);
            else if (editMode == DataHelper.EditMode.Modified || editMode == DataHelper.EditMode.Saved)
                tmpSn = string.Format(StringResolver.sen(-1292800321), orgnlpolCod);

            if (MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
        }

        if (editMode == DataHelper.EditMode.New)
        {
            DataHelper.SetProgress(50);
            if (txtCod.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
                codeTracker.WriteValue(orgnlpolCod);

            editMode = DataHelper.EditMode.Deleted;
            fmEnblCntrls();
            DataHelper.SetProgress(100);
            return;
        }

        if (editMode == DataHelper.EditMode.Modified || editMode == DataHelper.EditMode.Saved)
        {
            SavData = new BatchWriter();
            string clsSecTmp = string.Empty;
            DataHelper.SetProgress(30);
            // Postings, then lines, then header are queued in this order in one batch, so a failed
            // commit leaves all three in place.
            defaults.DeleteJournal(polCod, ref SavData);
            SavData.Begin(BatchWriter.BatchOperation.Delete, dtlTbl);
            SavData.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), polCod, string.Empty);
            SavData.EndStatement();
            DataHelper.SetProgress(60);
            SavData.Begin(BatchWriter.BatchOperation.Delete, hdrTbl);
            SavData.AddWhere(StringResolver.sen(-1292813033), StringResolver.sen(-1292828373), polCod, string.Empty);
            SavData.EndStatement();

            eod = SavData.Commit(out clsSecTmp);
            SavData = null;
            if (eod == 0)
            {
                string eodLogDesc = string.Empty;
                string eodLogTyp = string.Empty;
                if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
                {
                    eodLogDesc = StringResolver.sen(-1292783050);
                    eodLogTyp = StringResolver.sen(-1292781963);
                }
                else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
                {
                    eodLogDesc = StringResolver.sen(-1292782656);
                    eodLogTyp = StringResolver.sen(-1292782049);
                }
                AuditLog.Write(AuditLog.AuditSource2.Transaction, eodLogTyp, eodLogDesc, string.Empty, polCod, string.Empty, AuditLog.AuditSource.Delete, AccessChecker.AccessLevel2,
                             AppSettings.UserName,
                             DataHelper.GetMachineName(),
                             AppSettings.BranchCode,
                             System.DateTime.Now,
                             AppInfo.ProductName,
                             Application.ProductVersion,
                             ApprovalReference);
                fmRfrshPrnt();
                if (txtCod.Text.Trim().ToUpper() != StringResolver.sen(-1292803582))
                    codeTracker.WriteValue(orgnlpolCod);

                editMode = DataHelper.EditMode.Deleted;
                fmEnblCntrls();
                DataHelper.SetProgress(100);
                return;
            }

            // On failure the commit's out text is appended to a resolved message, and editMode
            // does not change.
            tmpSn = StringResolver.sen(-1292800505) + clsSecTmp;
            MessageBox.Show(tmpSn, AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    private void fmHndlSvChngsEvnts(object sender,
                                    EventArgs e)
    {
        DataHelper.BeginWait();
        fmSetUp();
        DataHelper.EndWait();
    }

    /// <summary>
    /// The Add permission is checked first. A New or Modified form then refuses to start another
    /// entry and only shows a message, so the unsaved work has to be saved or discarded first.
    /// </summary>
    private void fmHndlNwEvnts(object sender,
                               EventArgs e)
    {
        if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
        {
            if (!accessChecker.aop(StringResolver.sen(-1292781817), AccessChecker.AccessLevel.Add, true, out ApprovalReference))
                return;
        }
        else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
        {
            if (!accessChecker.aop(StringResolver.sen(-1292781801), AccessChecker.AccessLevel.Add, true, out ApprovalReference))
                return;
        }

        if (editMode == DataHelper.EditMode.Modified || editMode == DataHelper.EditMode.New)
        {
            MessageBox.Show(string.Format(StringResolver.sen(-1292800457), txtCod.EditValue), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Question);
            return;
        }

        fmClrCntrls();
        editMode = DataHelper.EditMode.New;
        fmEnblCntrls();
        // fmGnrtNewTxnNo clears the form again before placing the placeholder code.
        fmGnrtNewTxnNo();
    }

    private void fmHndlDltEvnts(object sender,
                                EventArgs e)
    {
        DataHelper.BeginWait();
        fmTrmntFrm(true);
        DataHelper.EndWait();
    }

    private void fmHndlClsEvnts(object sender,
                                EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Removes the first selected line after confirmation. With no selection or an empty account
    /// cell, the caught exception leaves vndrCod empty and nothing happens. After the delete, the
    /// rows are renumbered and the total is recomputed.
    /// </summary>
    private void fmHndlDltRwEvnts(object sender,
                                  EventArgs e)
    {
        int rwInd = -1;
        string vndrCod = string.Empty;

        try
        {
            rwInd = grdvwItms.GetSelectedRows()[0];
            vndrCod = grdvwItms.GetRowCellValue(rwInd, StringResolver.sen(-1292812401)).ToString();
        }
        catch (Exception) { }

        if (vndrCod.Equals(string.Empty))
            return;
        else if (MessageBox.Show(string.Format(StringResolver.sen(-1292794777), vndrCod), AppInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            grdvwItms.DeleteRow(rwInd);
            // The table is passed to DataHelper.RenumberRows before the total is recomputed.
            DataHelper.RenumberRows((System.Data.DataTable)grdItms.DataSource);
            fmGetsSums();
        }
    }

    /// <summary>
    /// Refreshes a total left pending by a cell change. The reference column is made editable only
    /// when the selected row's default flag is true; otherwise the column is locked and that row's
    /// reference is cleared.
    /// </summary>
    private void fmHndlSelChngd(object sender,
                                DevExpress.Data.SelectionChangedEventArgs e)
    {
        int rwInd = -1;
        string vndrCod = string.Empty;
        bool dfltItm = false;

        try
        {
            rwInd = grdvwItms.GetSelectedRows()[0];
            vndrCod = grdvwItms.GetRowCellValue(rwInd, StringResolver.sen(-1292812401)).ToString();
            dfltItm = Convert.ToBoolean(grdvwItms.GetRowCellValue(rwInd, StringResolver.sen(-1292789326)));
        }
        catch (Exception) { }

        if (isItmsCellChng)
        {
            //Calculate the Sum
            fmGetsSums();

            isItmsCellChng = false;
        }

        if (vndrCod.Equals(string.Empty))
            return;

        if (dfltItm)
            grdclRef.OptionsColumn.ReadOnly = false;
        else
        {
            grdclRef.OptionsColumn.ReadOnly = true;
            grdvwItms.SetRowCellValue(rwInd, StringResolver.sen(-1292789436), null);
        }
    }

    /// <summary>
    /// Runs after a grid cell is committed. A changed account fills the row's derived columns, and
    /// a row without a positive line index also gets a generated row code, a line index and the
    /// new-row status. Changes to amount, remarks or reference mark an existing row as edited. The
    /// total is then recomputed, and isItmsCellChng is set so the next selection change or grid
    /// exit recomputes again.
    /// </summary>
    private void fmHndlCllValChngd(object sender,
                                   CellValueChangedEventArgs e)
    {
        string tmpVndr;
        string tmpRdrNo;
        int ind;
        bool tmpDflt;

        object nVal = e.Value;
        tmpVndr = string.Empty;
        ind = 0;
        int eod = -1;

        try { tmpVndr = Convert.ToString(grdvwItms.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343))); }
        catch (Exception) { }

        if (e.Column.FieldName.Equals(StringResolver.sen(-1292812401)))
        {
            // These come from the chosen account: the value for the column shown by grdclNm, the
            // currency type, the rate comboBinder.GetRate gives for that currency type, and the
            // default flag.
            string tmpCurrCdo = defaults.aqeg(nVal.ToString());
            string tmpCurrTyp = defaults.aeyo(nVal.ToString());
            decimal tmpPrcnt = comboBinder.GetRate(tmpCurrTyp);
            tmpDflt = defaults.aqeh(nVal.ToString());

            ind = DataHelper.MaxLineNumber(itmsTbl);

            try { eod = Convert.ToInt32(grdvwItms.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230))); }
            catch (Exception) { }

            // A line index of zero or below, or one that could not be read, means the row was just
            // added.
            if (eod <= 0)
            {
                maxItmInd += 1;
                ind += 1;

                // The row code joins a resolved separator, the branch, the current tick count and
                // the increased maxItmInd. Example: with maxItmInd at 3 the code ends in 4, and
                // the tick count keeps codes from different sessions apart.
                tmpRdrNo = StringResolver.sen(-1292815795) + txtBrnch.Text + StringResolver.sen(-1292815795) + System.DateTime.Now.Ticks.ToString() + StringResolver.sen(-1292815795) + maxItmInd.ToString();

                // The new-row status is set only when the row has no status yet, so a loaded row
                // is never turned into an insert.
                if (tmpVndr.Equals(string.Empty))
                    grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793909));
                grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813052), tmpRdrNo);
                grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803230), ind);
                grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813240), tmpCurrCdo);
                grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292812728), tmpCurrTyp);
                grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803073), tmpPrcnt);
                // Choosing an account resets the row amount to zero.
                grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803198), 0);
                grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789326), tmpDflt);
                grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789436), null);

                if (tmpDflt)
                {
                    grdclRef.OptionsColumn.ReadOnly = false;

                    if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
                        grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789436), dfltNote);
                    else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
                        grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789436), dfltNote2);
                }
                else
                {
                    grdclRef.OptionsColumn.ReadOnly = true;
                }
            }
            else
            {
                grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292782629), tmpCurrCdo);
                grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789326), tmpDflt);
                grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789436), null);

                if (tmpDflt)
                {
                    grdclRef.OptionsColumn.ReadOnly = false;
                    if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
                        grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789436), dfltNote);
                    else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
                        grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789436), dfltNote2);
                }
                else
                {
                    grdclRef.OptionsColumn.ReadOnly = true;
                }

                // An existing row is marked edited unless it is still waiting to be inserted,
                // which keeps it on the update path in fmSetUp.
                if (!tmpVndr.Equals(StringResolver.sen(-1292793909)))
                    grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
            }
        }
        else if (e.Column.FieldName.Equals(StringResolver.sen(-1292803198)) ||
                 e.Column.FieldName.Equals(StringResolver.sen(-1292813625)) ||
                 e.Column.FieldName.Equals(StringResolver.sen(-1292789436)))
        {
            try
            {
                if (!tmpVndr.Equals(StringResolver.sen(-1292793909)))
                    grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789343), StringResolver.sen(-1292793913));
            }
            catch (Exception) { }
        }

        fmGetsSums();

        isItmsCellChng = true;
    }

    /// <summary>
    /// Runs while the account cell is being edited, before the value is committed, and fills the
    /// row's derived columns from the account being typed or picked. It tests the focused column
    /// rather than e.Column.
    /// </summary>
    private void fmHndlCllValChngng(object sender,
                                    CellValueChangedEventArgs e)
    {
        string acctCod = string.Empty;
        string focVal = string.Empty;

        try { focVal = grdvwItms.FocusedColumn.FieldName; }
        catch (Exception) { }

        if (focVal.Equals(StringResolver.sen(-1292812401)))
        {
            acctCod = Convert.ToString(e.Value);
            string tmpCurrCdo = defaults.aqeg(acctCod);
            string tmpCurrTyp = defaults.aeyo(acctCod);
            bool tmpDflt = defaults.aqeh(acctCod);
            decimal tmpPrcnt = comboBinder.GetRate(tmpCurrTyp);

            grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292813240), tmpCurrCdo);
            grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292812728), tmpCurrTyp);
            grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803073), tmpPrcnt);
            grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789326), tmpDflt);
            grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789436), null);

            if (tmpDflt)
            {
                if (fmKind.Equals(AccountTypes.acee) || fmKind.Equals(AccountTypes.acef))
                    grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789436), dfltNote);
                else if (fmKind.Equals(AccountTypes.aceg) || fmKind.Equals(AccountTypes.aceh))
                    grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292789436), dfltNote2);
            }
        }
    }

    private void grdvwItmsVldtEdtr(object sender,
                                   DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
    }

    /// <summary>
    /// e.RowHandle below zero is the grid's new-item row. The flag is set the first time such a row
    /// starts and is cleared when a row with a real handle starts.
    /// </summary>
    private void dgvItms_InitNewRow(object sender, InitNewRowEventArgs e)
    {
        string focVal = string.Empty;
        focVal = grdvwItms.FocusedColumn.FieldName;
        if (e.RowHandle < 0)
        {
            if (!isItmsRwAdd)
            {
                if (focVal.Equals(StringResolver.sen(-1292812401)))
                {
                    fmBfrCls(false);
                }
                isItmsRwAdd = true;
            }
        }
        else isItmsRwAdd = false;
    }

    /// <summary>
    /// A line without an account fails validation; the error dialog is suppressed by
    /// dgvItmsInvldRwExcptn, and a resolved key sequence is sent instead. A row in the currency
    /// held in AppSettings.BaseCurrency has its rate forced to 1.
    /// </summary>
    private void ChckHdrValdSts(object sender,
                                ValidateRowEventArgs e)
    {
        string vndrCod = string.Empty;
        string currCod = string.Empty;

        try
        {
            vndrCod = Convert.ToString(grdvwItms.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292812401)));
            currCod = Convert.ToString(grdvwItms.GetRowCellValue(e.RowHandle, StringResolver.sen(-1292812728)));
        }
        catch (Exception) { }

        if (vndrCod.Equals(string.Empty))
        {
            e.Valid = false;
            SendKeys.Send(StringResolver.sen(-1292794871));
        }

        // Rows in the currency AppSettings.BaseCurrency always get a rate of 1.
        if (currCod.Equals(AppSettings.BaseCurrency))
            grdvwItms.SetRowCellValue(e.RowHandle, StringResolver.sen(-1292803073), 1);

        isItmsRwAdd = false;
    }

    /// <summary>
    /// Runs each second from tmrClck and writes the current time to the clock box in a resolved
    /// format.
    /// </summary>
    private void tmrFrmClck(object sender, EventArgs e)
    {
        txtClck.Text = System.DateTime.Now.ToString(StringResolver.sen(-1292800089));
    }

    /// <summary>
    /// Closing with unsaved work (New or Modified) asks first. Yes saves and keeps the form open,
    /// so the user closes again once the save succeeds. Cancel keeps the form open. No on a new
    /// entry gives back its code through fmTrmntFrm without a second prompt. No on a modified
    /// record closes without saving.
    /// </summary>
    private void chkFrmChng(object sender, FormClosingEventArgs e)
    {
        if (editMode == DataHelper.EditMode.Modified || editMode == DataHelper.EditMode.New)
        {
            DialogResult dlgRslt = MessageBox.Show(string.Format(StringResolver.sen(-1292800074), txtCod.EditValue), AppInfo.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dlgRslt == DialogResult.Yes)
            {
                fmSetUp();
                e.Cancel = true;
                return;
            }
            else if (dlgRslt == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            else if (dlgRslt == DialogResult.No && editMode == DataHelper.EditMode.New)
                fmTrmntFrm(false);
        }
        DataHelper.SetStatus(Messages.uzh);
    }

    /// <summary>
    /// Opens the detail dialog for the current code and kind with a resolved report name.
    /// </summary>
    private void fmRqstSrvcEvent(object sender,
                                 EventArgs e)
    {
        DetailDialog dtlDlg = new DetailDialog(txtCod.Text.Trim(), fmKind);
        dtlDlg.SetReportName(StringResolver.sen(-1292800243));
        dtlDlg.ShowDialog();
    }

    private void fmShwCurrLbl()
    {
        // The exchange rate cannot be edited when the header currency is the one in
        // AppSettings.BaseCurrency.
        if (cmbCurr.Text.Equals(AppSettings.BaseCurrency))
            txtExchngRate.Enabled = false;
        else txtExchngRate.Enabled = true;
    }

    /// <summary>
    /// Picking a currency loads that currency's rate from comboBinder.GetRate and locks the rate
    /// box for the currency held in AppSettings.BaseCurrency.
    /// </summary>
    private void fmChngExchngVal(object sender,
                                 EventArgs e)
    {
        txtExchngRate.EditValue = comboBinder.GetRate(cmbCurr.Text);
        fmShwCurrLbl();
    }

    private void pesldmChngdVal(object sender,
                                EventArgs e)
    {
        fmClsRecChng();
    }

    private void txtDt_EditValueChanged(object sender, EventArgs e)
    {
        fmClsRecChng();
    }

    /// <summary>
    /// A rate of zero or below, including an empty value that converts to 0, is replaced by 1.
    /// Setting the value raises this handler again, and that second run keeps the 1 and recomputes.
    /// </summary>
    private void txtExchngRate_EditValueChanged(object sender, EventArgs e)
    {
        if (Convert.ToDecimal(txtExchngRate.EditValue) <= decimal.Zero)
            txtExchngRate.EditValue = (decimal)1;

        fmGetsSums();
        fmClsRecChng();
    }

    private void txtRmks_EditValueChanged(object sender, EventArgs e)
    {
        fmClsRecChng();
    }

    /// <summary>
    /// The header currency follows the chosen account, which also raises cmbCurr_EditValueChanged
    /// and so recomputes the total. The figure shown in txtBal is reset to 0 and reloaded only when
    /// an account is chosen.
    /// </summary>
    private void lkpAcct_EditValueChanged(object sender, EventArgs e)
    {
        cmbCurr.EditValue = defaults.aeyo(Convert.ToString(lkpAcct.EditValue));
        lblTot.Text = StringResolver.sen(-1292782614) + cmbCurr.Text + StringResolver.sen(-1292782596);

        txtBal.EditValue = (decimal)0;

        if (!Convert.ToString(lkpAcct.EditValue).Equals(string.Empty))
        {
            decimal bal = defaults.aeyl(System.DateTime.Now, Convert.ToString(lkpAcct.EditValue));
            txtBal.EditValue = bal;
        }

        fmClsRecChng();
    }

    private void cmbCurr_EditValueChanged(object sender, EventArgs e)
    {
        fmClsRecChng();
        fmGetsSums();
    }

    private void txtAmt_EditValueChanged(object sender, EventArgs e)
    {
        fmClsRecChng();
    }

    /// <summary>
    /// Form-level shortcuts, each acting only when its button is enabled. Keys.Next and Keys.Prior
    /// are PageDown and PageUp. F11 moves focus to the remarks box before saving.
    /// </summary>
    private void fmHndlKeyDwnEvnt(object sender,
                                  KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return) SendKeys.Send(StringResolver.sen(-1292820178));
        switch (e.KeyCode)
        {
            case Keys.F9:
                if (btnNew.Enabled) fmHndlNwEvnts(null, null);
                break;
            case Keys.F11:
                e.Handled = true;
                txtRmks.Focus();
                if (btnSave.Enabled) fmHndlSvChngsEvnts(null, null);
                break;
            case Keys.F12:
                e.Handled = false;
                if (btnDelete.Enabled) fmHndlDltEvnts(null, null);
                break;
            case Keys.P:
                if (e.Control && btnPrint.Enabled) fmRqstSrvcEvent(null, null);
                break;
            case Keys.End:
                if (e.Control) fmHndlClsEvnts(null, null);
                break;
            case Keys.Next:
                grdItms.Focus();
                break;
            case Keys.Prior:
                txtCod.Focus();
                break;
        }
    }

    /// <summary>
    /// The grid turns off KeyPreview when it gets focus, so the form's shortcuts only work there
    /// because this handler forwards every key other than Delete.
    /// </summary>
    private void dgvItmsKeyDwn(object sender,
                               KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
            fmHndlDltRwEvnts(null, null);
        else
            fmHndlKeyDwnEvnt(sender, e);
    }

    private void fmHndlCodEntr(object sender, EventArgs e)
    { DataHelper.SetStatus(Messages.uzl); }

    private void fmHndlDtEntr(object sender, EventArgs e)
    { DataHelper.SetStatus(Messages.uzm); }

    private void fmHndlCurrEntr(object sender, EventArgs e)
    { DataHelper.SetStatus(Messages.uzp); }

    private void fmHndlRateEntr(object sender, EventArgs e)
    { DataHelper.SetStatus(Messages.uzq); }

    /// <summary>
    /// Turning off KeyPreview keeps form-level handling from seeing keys typed in the grid, and the
    /// account editor's lookup is reloaded on entry.
    /// </summary>
    private void fmHndlGrdEntr(object sender, EventArgs e)
    {
        this.KeyPreview = false;
        DataHelper.SetStatus(Messages.uzx);
        fmLdAcctLkp();
    }

    private void fmHndlAcctEntr(object sender, EventArgs e)
    {
        DataHelper.SetStatus(Messages.uzv);
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.Client || AppSettings.CurrentAccessMode == AppSettings.AccessMode.Standalone)
            defaults.aeyl(lkpAcct, StringResolver.sen(-1292815893), true, false);
        else
            defaults.aeyl(lkpAcct, StringResolver.sen(-1292815893), true, true);
    }

    private void fmHndlAmtEntr(object sender, EventArgs e)
    { DataHelper.SetStatus(Messages.uzw); }

    /// <summary>
    /// Turns KeyPreview back on and refreshes a total left pending by the last cell change.
    /// </summary>
    private void fmHndlGrdLv(object sender, EventArgs e)
    {
        this.KeyPreview = true;
        if (isItmsCellChng)
        {
            fmGetsSums();
            isItmsCellChng = false;
        }
    }

    private void fmHndlRmksEntr(object sender, EventArgs e)
    { DataHelper.SetStatus(Messages.vaf); }

    private void fmHndlDelRwEntr(object sender, EventArgs e)
    { DataHelper.SetStatus(Messages.vap); }

    private void fmHndlNwEntr(object sender, EventArgs e)
    { DataHelper.SetStatus(string.Empty); }

    private void fmHndlSvEntr(object sender, EventArgs e)
    { DataHelper.SetStatus(string.Empty); }

    private void fmHndlDltEntr(object sender, EventArgs e)
    { DataHelper.SetStatus(string.Empty); }

    private void fmHndlPrntEntr(object sender, EventArgs e)
    { DataHelper.SetStatus(string.Empty); }

    private void fmHndlClsEntr(object sender, EventArgs e)
    { DataHelper.SetStatus(string.Empty); }

    /// <summary>
    /// NoAction stops the grid from showing its own error for a row that ChckHdrValdSts rejected.
    /// </summary>
    private void dgvItmsInvldRwExcptn(object sender,
                                      InvalidRowExceptionEventArgs e)
    { e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction; }

    private void fmHndlItmsClsKyDwnEvnt(object sender,
                                        KeyEventArgs e)
    {
    }

    /// <summary>
    /// Runs after a grid row is posted to the table, so the total reflects the committed row.
    /// </summary>
    private void fmHndlItmsClsCllClck(object sender,
                                      RowObjectEventArgs e)
    {
        fmGetsSums();
    }

    /// <summary>
    /// The account editor's lookup is reloaded each time focus moves into the account column.
    /// </summary>
    void fmHndlItmsClsFckdChngd(object sender,
                                FocusedColumnChangedEventArgs e)
    {
        if (e.FocusedColumn.FieldName.Equals(StringResolver.sen(-1292812401)))
        {
            fmLdAcctLkp();
        }
    }

    /// <summary>
    /// Setting Allow to false turns off the grid's context menu.
    /// </summary>
    private void dgvItmsPppMnShw(object sender,
                                 PopupMenuShowingEventArgs e)
    {
        e.Allow = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and places the controls and connects their events. The grid view sends cell changes,
    /// row validation, selection and row updates to the handlers above; the header editors send
    /// EditValueChanged to the change handlers and Enter to the status-text handlers. tmrClck ticks
    /// every 1000 ms, and the form's Load, FormClosing and KeyDown go to fmLoad, chkFrmChng and
    /// fmHndlKeyDwnEvnt.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JournalEntryForm));
        this.txtBrnch = new DevExpress.XtraEditors.TextEdit();
        this.txtExchngRate = new DevExpress.XtraEditors.TextEdit();
        this.btnDelRw = new DevExpress.XtraEditors.SimpleButton();
        this.lblTot = new DevExpress.XtraEditors.LabelControl();
        this.txtTot = new DevExpress.XtraEditors.TextEdit();
        this.txtUsr = new DevExpress.XtraEditors.TextEdit();
        this.txtClck = new DevExpress.XtraEditors.TextEdit();
        this.cmbCurr = new DevExpress.XtraEditors.ComboBoxEdit();
        this.txtDt = new DevExpress.XtraEditors.DateEdit();
        this.txtCod = new DevExpress.XtraEditors.TextEdit();
        this.grdItms = new DevExpress.XtraGrid.GridControl();
        this.grdvwItms = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.grdclCod = new DevExpress.XtraGrid.Columns.GridColumn();
        this.grdclSts = new DevExpress.XtraGrid.Columns.GridColumn();
        this.grdclInd = new DevExpress.XtraGrid.Columns.GridColumn();
        this.grdclAcct = new DevExpress.XtraGrid.Columns.GridColumn();
        this.rpsAcct = new DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit();
        this.rpsAcctVw = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.grdclNm = new DevExpress.XtraGrid.Columns.GridColumn();
        this.grdclRmks = new DevExpress.XtraGrid.Columns.GridColumn();
        this.grdclCurr = new DevExpress.XtraGrid.Columns.GridColumn();
        this.grdclRate = new DevExpress.XtraGrid.Columns.GridColumn();
        this.rpsRate = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.grdclAmt = new DevExpress.XtraGrid.Columns.GridColumn();
        this.rpsAmt = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.grdclDflt = new DevExpress.XtraGrid.Columns.GridColumn();
        this.grdclRef = new DevExpress.XtraGrid.Columns.GridColumn();
        this.rpsRef = new DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit();
        this.rpsRefVw = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.rpsCmb = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.rpsCmbVw = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.pnlBtns = new DevExpress.XtraEditors.PanelControl();
        this.btnNew = new DevExpress.XtraEditors.SimpleButton();
        this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
        this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
        this.pnlCls = new System.Windows.Forms.Panel();
        this.btnClose = new DevExpress.XtraEditors.SimpleButton();
        this.btnSave = new DevExpress.XtraEditors.SimpleButton();
        this.grdvwSpare1 = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.grdvwSpare2 = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.tmrClck = new System.Windows.Forms.Timer(this.components);
        this.pnlBtm = new System.Windows.Forms.Panel();
        this.pnlTot = new System.Windows.Forms.Panel();
        this.lblRmks = new DevExpress.XtraEditors.LabelControl();
        this.pnlHdr = new System.Windows.Forms.Panel();
        this.lkpRef = new DevExpress.XtraEditors.SearchLookUpEdit();
        this.lblRef = new DevExpress.XtraEditors.LabelControl();
        this.txtRmks = new DevExpress.XtraEditors.TextEdit();
        this.txtBal = new DevExpress.XtraEditors.TextEdit();
        this.lblPyr = new DevExpress.XtraEditors.LabelControl();
        this.lblAmt = new DevExpress.XtraEditors.LabelControl();
        this.txtAmt = new DevExpress.XtraEditors.TextEdit();
        this.lblPayee = new DevExpress.XtraEditors.LabelControl();
        this.lkpAcct = new DevExpress.XtraEditors.SearchLookUpEdit();
        this.lblRate = new DevExpress.XtraEditors.LabelControl();
        this.lblCurr = new DevExpress.XtraEditors.LabelControl();
        this.lblDt = new DevExpress.XtraEditors.LabelControl();
        this.lblCod = new DevExpress.XtraEditors.LabelControl();
        this.pnlInfo = new System.Windows.Forms.Panel();
        this.lblBrnch = new DevExpress.XtraEditors.LabelControl();
        this.lblUsr = new DevExpress.XtraEditors.LabelControl();
        this.lblClck = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(this.txtBrnch.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtExchngRate.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtTot.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtUsr.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtClck.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbCurr.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDt.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDt.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtCod.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdItms)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdvwItms)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsAcct)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsAcctVw)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsRate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsAmt)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsRef)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsRefVw)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsCmb)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsCmbVw)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlBtns)).BeginInit();
        this.pnlBtns.SuspendLayout();
        this.pnlCls.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grdvwSpare1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdvwSpare2)).BeginInit();
        this.pnlBtm.SuspendLayout();
        this.pnlTot.SuspendLayout();
        this.pnlHdr.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.lkpRef.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtRmks.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtBal.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtAmt.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lkpAcct.Properties)).BeginInit();
        this.pnlInfo.SuspendLayout();
        this.SuspendLayout();
        // 
        // txtBrnch
        // 
        this.txtBrnch.Enabled = false;
        this.txtBrnch.Location = new System.Drawing.Point(64, 55);
        this.txtBrnch.Name = StringResolver.sen(-1292800899);
        this.txtBrnch.Size = new System.Drawing.Size(63, 20);
        this.txtBrnch.TabIndex = 1;
        // 
        // txtExchngRate
        // 
        this.txtExchngRate.Location = new System.Drawing.Point(481, 85);
        this.txtExchngRate.Name = StringResolver.sen(-1292801009);
        this.txtExchngRate.Properties.Appearance.Options.UseTextOptions = true;
        this.txtExchngRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.txtExchngRate.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtExchngRate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtExchngRate.Properties.Mask.EditMask = StringResolver.sen(-1292801005);
        this.txtExchngRate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.txtExchngRate.Properties.ValidateOnEnterKey = true;
        this.txtExchngRate.Size = new System.Drawing.Size(100, 20);
        this.txtExchngRate.TabIndex = 15;
        this.txtExchngRate.EditValueChanged += new System.EventHandler(this.txtExchngRate_EditValueChanged);
        this.txtExchngRate.Enter += new System.EventHandler(this.fmHndlRateEntr);
        // 
        // btnDelRw
        // 
        this.btnDelRw.Location = new System.Drawing.Point(5, 4);
        this.btnDelRw.Name = StringResolver.sen(-1292794851);
        this.btnDelRw.Size = new System.Drawing.Size(81, 23);
        this.btnDelRw.TabIndex = 0;
        this.btnDelRw.TabStop = false;
        this.btnDelRw.Text = StringResolver.sen(-1292794826);
        this.btnDelRw.Click += new System.EventHandler(this.fmHndlDltRwEvnts);
        this.btnDelRw.Enter += new System.EventHandler(this.fmHndlDelRwEntr);
        // 
        // lblTot
        // 
        this.lblTot.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblTot.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblTot.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblTot.Location = new System.Drawing.Point(36, 6);
        this.lblTot.Name = StringResolver.sen(-1292782717);
        this.lblTot.Size = new System.Drawing.Size(166, 25);
        this.lblTot.TabIndex = 29;
        this.lblTot.Text = StringResolver.sen(-1292782701);
        // 
        // txtTot
        // 
        this.txtTot.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.txtTot.Enabled = false;
        this.txtTot.Location = new System.Drawing.Point(208, 9);
        this.txtTot.Name = StringResolver.sen(-1292782675);
        this.txtTot.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
        this.txtTot.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtTot.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
        this.txtTot.Properties.Appearance.Options.UseBackColor = true;
        this.txtTot.Properties.Appearance.Options.UseFont = true;
        this.txtTot.Properties.Appearance.Options.UseForeColor = true;
        this.txtTot.Properties.Appearance.Options.UseTextOptions = true;
        this.txtTot.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.txtTot.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtTot.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtTot.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.txtTot.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.txtTot.Size = new System.Drawing.Size(166, 20);
        this.txtTot.TabIndex = 2;
        // 
        // txtUsr
        // 
        this.txtUsr.Enabled = false;
        this.txtUsr.Location = new System.Drawing.Point(64, 32);
        this.txtUsr.Name = StringResolver.sen(-1292800983);
        this.txtUsr.Size = new System.Drawing.Size(63, 20);
        this.txtUsr.TabIndex = 22;
        this.txtUsr.TabStop = false;
        // 
        // txtClck
        // 
        this.txtClck.Enabled = false;
        this.txtClck.Location = new System.Drawing.Point(64, 9);
        this.txtClck.Name = StringResolver.sen(-1292800963);
        this.txtClck.Size = new System.Drawing.Size(63, 20);
        this.txtClck.TabIndex = 21;
        this.txtClck.TabStop = false;
        // 
        // cmbCurr
        // 
        this.cmbCurr.Location = new System.Drawing.Point(346, 85);
        this.cmbCurr.Name = StringResolver.sen(-1292816883);
        this.cmbCurr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cmbCurr.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cmbCurr.Properties.ValidateOnEnterKey = true;
        this.cmbCurr.Size = new System.Drawing.Size(96, 20);
        this.cmbCurr.TabIndex = 13;
        this.cmbCurr.SelectedIndexChanged += new System.EventHandler(this.fmChngExchngVal);
        this.cmbCurr.EditValueChanged += new System.EventHandler(this.cmbCurr_EditValueChanged);
        this.cmbCurr.Enter += new System.EventHandler(this.fmHndlCurrEntr);
        // 
        // txtDt
        // 
        this.txtDt.EditValue = null;
        this.txtDt.Location = new System.Drawing.Point(92, 34);
        this.txtDt.Name = StringResolver.sen(-1292800576);
        this.txtDt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.txtDt.Properties.ValidateOnEnterKey = true;
        this.txtDt.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.txtDt.Size = new System.Drawing.Size(129, 20);
        this.txtDt.TabIndex = 3;
        this.txtDt.EditValueChanged += new System.EventHandler(this.txtDt_EditValueChanged);
        this.txtDt.Enter += new System.EventHandler(this.fmHndlDtEntr);
        // 
        // txtCod
        // 
        this.txtCod.Location = new System.Drawing.Point(92, 9);
        this.txtCod.Name = StringResolver.sen(-1292800560);
        this.txtCod.Properties.MaxLength = 46;
        this.txtCod.Properties.ValidateOnEnterKey = true;
        this.txtCod.Size = new System.Drawing.Size(129, 20);
        this.txtCod.TabIndex = 1;
        this.txtCod.EditValueChanged += new System.EventHandler(this.pesldmChngdVal);
        this.txtCod.Enter += new System.EventHandler(this.fmHndlCodEntr);
        // 
        // grdItms
        // 
        this.grdItms.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grdItms.Location = new System.Drawing.Point(0, 111);
        this.grdItms.MainView = this.grdvwItms;
        this.grdItms.Name = StringResolver.sen(-1292807545);
        this.grdItms.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpsAmt,
            this.rpsRate,
            this.rpsAcct,
            this.rpsCmb,
            this.rpsRef});
        this.grdItms.Size = new System.Drawing.Size(775, 235);
        this.grdItms.TabIndex = 1;
        this.grdItms.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdvwItms});
        this.grdItms.Enter += new System.EventHandler(this.fmHndlGrdEntr);
        this.grdItms.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvItmsKeyDwn);
        this.grdItms.Leave += new System.EventHandler(this.fmHndlGrdLv);
        // 
        // grdvwItms
        // 
        this.grdvwItms.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdclCod,
            this.grdclSts,
            this.grdclInd,
            this.grdclAcct,
            this.grdclNm,
            this.grdclRef,
            this.grdclRmks,
            this.grdclCurr,
            this.grdclRate,
            this.grdclAmt,
            this.grdclDflt});
        this.grdvwItms.GridControl = this.grdItms;
        this.grdvwItms.Name = StringResolver.sen(-1292807544);
        this.grdvwItms.OptionsNavigation.AutoMoveRowFocus = false;
        this.grdvwItms.OptionsNavigation.UseTabKey = false;
        this.grdvwItms.OptionsSelection.MultiSelect = true;
        this.grdvwItms.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
        this.grdvwItms.OptionsView.ShowGroupPanel = false;
        this.grdvwItms.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.dgvItmsPppMnShw);
        this.grdvwItms.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.fmHndlSelChngd);
        this.grdvwItms.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.dgvItms_InitNewRow);
        this.grdvwItms.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.fmHndlItmsClsFckdChngd);
        this.grdvwItms.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.fmHndlCllValChngd);
        this.grdvwItms.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.fmHndlCllValChngng);
        this.grdvwItms.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.dgvItmsInvldRwExcptn);
        this.grdvwItms.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.ChckHdrValdSts);
        this.grdvwItms.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.fmHndlItmsClsCllClck);
        this.grdvwItms.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmHndlItmsClsKyDwnEvnt);
        this.grdvwItms.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.grdvwItmsVldtEdtr);
        // 
        // grdclCod
        // 
        this.grdclCod.Caption = StringResolver.sen(-1292794530);
        this.grdclCod.FieldName = StringResolver.sen(-1292813052);
        this.grdclCod.Name = StringResolver.sen(-1292794514);
        this.grdclCod.OptionsColumn.AllowFocus = false;
        this.grdclCod.Width = 32;
        // 
        // grdclSts
        // 
        this.grdclSts.Caption = StringResolver.sen(-1292794500);
        this.grdclSts.FieldName = StringResolver.sen(-1292789343);
        this.grdclSts.Name = StringResolver.sen(-1292794609);
        this.grdclSts.OptionsColumn.AllowFocus = false;
        this.grdclSts.Width = 30;
        // 
        // grdclInd
        // 
        this.grdclInd.AppearanceHeader.Options.UseTextOptions = true;
        this.grdclInd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.grdclInd.Caption = StringResolver.sen(-1292794593);
        this.grdclInd.FieldName = StringResolver.sen(-1292803230);
        this.grdclInd.Name = StringResolver.sen(-1292794588);
        this.grdclInd.OptionsColumn.AllowEdit = false;
        this.grdclInd.OptionsColumn.AllowFocus = false;
        this.grdclInd.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.grdclInd.OptionsColumn.ReadOnly = true;
        this.grdclInd.OptionsFilter.AllowAutoFilter = false;
        this.grdclInd.OptionsFilter.AllowFilter = false;
        this.grdclInd.Visible = true;
        this.grdclInd.VisibleIndex = 0;
        this.grdclInd.Width = 34;
        // 
        // grdclAcct
        // 
        this.grdclAcct.AppearanceHeader.Options.UseTextOptions = true;
        this.grdclAcct.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.grdclAcct.Caption = StringResolver.sen(-1292813303);
        this.grdclAcct.ColumnEdit = this.rpsAcct;
        this.grdclAcct.FieldName = StringResolver.sen(-1292812401);
        this.grdclAcct.Name = StringResolver.sen(-1292782659);
        this.grdclAcct.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.grdclAcct.OptionsFilter.AllowAutoFilter = false;
        this.grdclAcct.OptionsFilter.AllowFilter = false;
        this.grdclAcct.Visible = true;
        this.grdclAcct.VisibleIndex = 1;
        this.grdclAcct.Width = 60;
        // 
        // rpsAcct
        // 
        this.rpsAcct.AutoHeight = false;
        this.rpsAcct.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.rpsAcct.Name = StringResolver.sen(-1292782775);
        this.rpsAcct.NullText = string.Empty;
        this.rpsAcct.View = this.rpsAcctVw;
        // 
        // rpsAcctVw
        // 
        this.rpsAcctVw.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        this.rpsAcctVw.Name = StringResolver.sen(-1292795162);
        this.rpsAcctVw.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.rpsAcctVw.OptionsView.ShowGroupPanel = false;
        // 
        // grdclNm
        // 
        this.grdclNm.AppearanceHeader.Options.UseTextOptions = true;
        this.grdclNm.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.grdclNm.Caption = StringResolver.sen(-1292813203);
        this.grdclNm.FieldName = StringResolver.sen(-1292813240);
        this.grdclNm.Name = StringResolver.sen(-1292792039);
        this.grdclNm.OptionsColumn.AllowEdit = false;
        this.grdclNm.OptionsColumn.AllowFocus = false;
        this.grdclNm.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.grdclNm.OptionsColumn.ReadOnly = true;
        this.grdclNm.OptionsFilter.AllowAutoFilter = false;
        this.grdclNm.OptionsFilter.AllowFilter = false;
        this.grdclNm.Visible = true;
        this.grdclNm.VisibleIndex = 2;
        this.grdclNm.Width = 216;
        // 
        // grdclRmks
        // 
        this.grdclRmks.AppearanceHeader.Options.UseTextOptions = true;
        this.grdclRmks.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.grdclRmks.Caption = StringResolver.sen(-1292782750);
        this.grdclRmks.FieldName = StringResolver.sen(-1292813625);
        this.grdclRmks.Name = StringResolver.sen(-1292782725);
        this.grdclRmks.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.grdclRmks.OptionsFilter.AllowAutoFilter = false;
        this.grdclRmks.OptionsFilter.AllowFilter = false;
        this.grdclRmks.Visible = true;
        this.grdclRmks.VisibleIndex = 4;
        this.grdclRmks.Width = 187;
        // 
        // grdclCurr
        // 
        this.grdclCurr.AppearanceHeader.Options.UseTextOptions = true;
        this.grdclCurr.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.grdclCurr.Caption = StringResolver.sen(-1292804601);
        this.grdclCurr.FieldName = StringResolver.sen(-1292812728);
        this.grdclCurr.Name = StringResolver.sen(-1292782826);
        this.grdclCurr.OptionsColumn.AllowEdit = false;
        this.grdclCurr.OptionsColumn.AllowFocus = false;
        this.grdclCurr.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.grdclCurr.OptionsFilter.AllowAutoFilter = false;
        this.grdclCurr.OptionsFilter.AllowFilter = false;
        this.grdclCurr.Visible = true;
        this.grdclCurr.VisibleIndex = 5;
        this.grdclCurr.Width = 40;
        // 
        // grdclRate
        // 
        this.grdclRate.AppearanceHeader.Options.UseTextOptions = true;
        this.grdclRate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.grdclRate.Caption = StringResolver.sen(-1292803073);
        this.grdclRate.ColumnEdit = this.rpsRate;
        this.grdclRate.FieldName = StringResolver.sen(-1292803073);
        this.grdclRate.Name = StringResolver.sen(-1292795374);
        this.grdclRate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.grdclRate.OptionsFilter.AllowAutoFilter = false;
        this.grdclRate.OptionsFilter.AllowFilter = false;
        this.grdclRate.Visible = true;
        this.grdclRate.VisibleIndex = 6;
        this.grdclRate.Width = 28;
        // 
        // rpsRate
        // 
        this.rpsRate.AutoHeight = false;
        this.rpsRate.Name = StringResolver.sen(-1292795357);
        // 
        // grdclAmt
        // 
        this.grdclAmt.AppearanceHeader.Options.UseTextOptions = true;
        this.grdclAmt.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.grdclAmt.Caption = StringResolver.sen(-1292790349);
        this.grdclAmt.ColumnEdit = this.rpsAmt;
        this.grdclAmt.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.grdclAmt.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.grdclAmt.FieldName = StringResolver.sen(-1292803198);
        this.grdclAmt.Name = StringResolver.sen(-1292782813);
        this.grdclAmt.OptionsColumn.AllowIncrementalSearch = false;
        this.grdclAmt.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.grdclAmt.OptionsFilter.AllowAutoFilter = false;
        this.grdclAmt.OptionsFilter.AllowFilter = false;
        this.grdclAmt.Visible = true;
        this.grdclAmt.VisibleIndex = 7;
        this.grdclAmt.Width = 72;
        // 
        // rpsAmt
        // 
        this.rpsAmt.AutoHeight = false;
        this.rpsAmt.Name = StringResolver.sen(-1292782786);
        // 
        // grdclDflt
        // 
        this.grdclDflt.Caption = StringResolver.sen(-1292789326);
        this.grdclDflt.FieldName = StringResolver.sen(-1292789326);
        this.grdclDflt.Name = StringResolver.sen(-1292794921);
        this.grdclDflt.Width = 30;
        // 
        // grdclRef
        // 
        this.grdclRef.AppearanceHeader.Options.UseTextOptions = true;
        this.grdclRef.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.grdclRef.Caption = StringResolver.sen(-1292794908);
        this.grdclRef.ColumnEdit = this.rpsRef;
        this.grdclRef.FieldName = StringResolver.sen(-1292789436);
        this.grdclRef.Name = StringResolver.sen(-1292794883);
        this.grdclRef.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        this.grdclRef.OptionsFilter.AllowAutoFilter = false;
        this.grdclRef.OptionsFilter.AllowFilter = false;
        this.grdclRef.Visible = true;
        this.grdclRef.VisibleIndex = 3;
        this.grdclRef.Width = 120;
        // 
        // rpsRef
        // 
        this.rpsRef.AutoHeight = false;
        this.rpsRef.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.rpsRef.Name = StringResolver.sen(-1292794986);
        this.rpsRef.View = this.rpsRefVw;
        // 
        // rpsRefVw
        // 
        this.rpsRefVw.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        this.rpsRefVw.Name = StringResolver.sen(-1292794973);
        this.rpsRefVw.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.rpsRefVw.OptionsView.ShowGroupPanel = false;
        // 
        // rpsCmb
        // 
        this.rpsCmb.AutoHeight = false;
        this.rpsCmb.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.rpsCmb.Name = StringResolver.sen(-1292783410);
        // 
        // rpsCmbVw
        // 
        this.rpsCmbVw.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        this.rpsCmbVw.Name = StringResolver.sen(-1292794957);
        this.rpsCmbVw.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.rpsCmbVw.OptionsView.ShowGroupPanel = false;
        // 
        // pnlBtns
        // 
        this.pnlBtns.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pnlBtns.Controls.Add(this.btnNew);
        this.pnlBtns.Controls.Add(this.btnPrint);
        this.pnlBtns.Controls.Add(this.btnDelete);
        this.pnlBtns.Controls.Add(this.pnlCls);
        this.pnlBtns.Controls.Add(this.btnSave);
        this.pnlBtns.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlBtns.Location = new System.Drawing.Point(0, 37);
        this.pnlBtns.Name = StringResolver.sen(-1292800529);
        this.pnlBtns.Size = new System.Drawing.Size(775, 36);
        this.pnlBtns.TabIndex = 1;
        // 
        // btnNew
        // 
        this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292800524))));
        this.btnNew.Location = new System.Drawing.Point(7, 6);
        this.btnNew.Name = StringResolver.sen(-1292800626);
        this.btnNew.Size = new System.Drawing.Size(84, 24);
        this.btnNew.TabIndex = 0;
        this.btnNew.Text = StringResolver.sen(-1292800610);
        this.btnNew.Click += new System.EventHandler(this.fmHndlNwEvnts);
        this.btnNew.Enter += new System.EventHandler(this.fmHndlNwEntr);
        // 
        // btnPrint
        // 
        this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292806706))));
        this.btnPrint.Location = new System.Drawing.Point(277, 6);
        this.btnPrint.Name = StringResolver.sen(-1292806693);
        this.btnPrint.Size = new System.Drawing.Size(84, 24);
        this.btnPrint.TabIndex = 3;
        this.btnPrint.Text = StringResolver.sen(-1292806678);
        this.btnPrint.Click += new System.EventHandler(this.fmRqstSrvcEvent);
        this.btnPrint.Enter += new System.EventHandler(this.fmHndlPrntEntr);
        // 
        // btnDelete
        // 
        this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292820174))));
        this.btnDelete.Location = new System.Drawing.Point(187, 6);
        this.btnDelete.Name = StringResolver.sen(-1292825069);
        this.btnDelete.Size = new System.Drawing.Size(84, 24);
        this.btnDelete.TabIndex = 2;
        this.btnDelete.Text = StringResolver.sen(-1292816689);
        this.btnDelete.Click += new System.EventHandler(this.fmHndlDltEvnts);
        this.btnDelete.Enter += new System.EventHandler(this.fmHndlDltEntr);
        // 
        // pnlCls
        // 
        this.pnlCls.Controls.Add(this.btnClose);
        this.pnlCls.Dock = System.Windows.Forms.DockStyle.Right;
        this.pnlCls.Location = new System.Drawing.Point(673, 0);
        this.pnlCls.Name = StringResolver.sen(-1292800605);
        this.pnlCls.Size = new System.Drawing.Size(102, 36);
        this.pnlCls.TabIndex = 4;
        // 
        // btnClose
        // 
        this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292806658))));
        this.btnClose.Location = new System.Drawing.Point(11, 6);
        this.btnClose.Name = StringResolver.sen(-1292806773);
        this.btnClose.Size = new System.Drawing.Size(84, 24);
        this.btnClose.TabIndex = 0;
        this.btnClose.Text = StringResolver.sen(-1292806758);
        this.btnClose.Click += new System.EventHandler(this.fmHndlClsEvnts);
        this.btnClose.Enter += new System.EventHandler(this.fmHndlClsEntr);
        // 
        // btnSave
        // 
        this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292816685))));
        this.btnSave.Location = new System.Drawing.Point(97, 6);
        this.btnSave.Name = StringResolver.sen(-1292825510);
        this.btnSave.Size = new System.Drawing.Size(84, 24);
        this.btnSave.TabIndex = 1;
        this.btnSave.Text = StringResolver.sen(-1292825494);
        this.btnSave.Click += new System.EventHandler(this.fmHndlSvChngsEvnts);
        this.btnSave.Enter += new System.EventHandler(this.fmHndlSvEntr);
        // 
        // grdvwSpare1
        // 
        this.grdvwSpare1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        this.grdvwSpare1.Name = StringResolver.sen(-1292800600);
        this.grdvwSpare1.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.grdvwSpare1.OptionsView.ShowGroupPanel = false;
        // 
        // grdvwSpare2
        // 
        this.grdvwSpare2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
        this.grdvwSpare2.Name = StringResolver.sen(-1292800690);
        this.grdvwSpare2.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.grdvwSpare2.OptionsView.ShowGroupPanel = false;
        // 
        // tmrClck
        // 
        this.tmrClck.Enabled = true;
        this.tmrClck.Interval = 1000;
        this.tmrClck.Tick += new System.EventHandler(this.tmrFrmClck);
        // 
        // pnlBtm
        // 
        this.pnlBtm.Controls.Add(this.pnlTot);
        this.pnlBtm.Controls.Add(this.pnlBtns);
        this.pnlBtm.Controls.Add(this.btnDelRw);
        this.pnlBtm.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlBtm.Location = new System.Drawing.Point(0, 346);
        this.pnlBtm.Name = StringResolver.sen(-1292800674);
        this.pnlBtm.Size = new System.Drawing.Size(775, 73);
        this.pnlBtm.TabIndex = 2;
        // 
        // pnlTot
        // 
        this.pnlTot.Controls.Add(this.txtTot);
        this.pnlTot.Controls.Add(this.lblTot);
        this.pnlTot.Dock = System.Windows.Forms.DockStyle.Right;
        this.pnlTot.Location = new System.Drawing.Point(393, 0);
        this.pnlTot.Name = StringResolver.sen(-1292794427);
        this.pnlTot.Size = new System.Drawing.Size(382, 37);
        this.pnlTot.TabIndex = 0;
        // 
        // lblRmks
        // 
        this.lblRmks.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblRmks.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblRmks.Location = new System.Drawing.Point(264, 62);
        this.lblRmks.Name = StringResolver.sen(-1292806978);
        this.lblRmks.Size = new System.Drawing.Size(76, 13);
        this.lblRmks.TabIndex = 10;
        this.lblRmks.Text = StringResolver.sen(-1292800665);
        // 
        // pnlHdr
        // 
        this.pnlHdr.Controls.Add(this.lkpRef);
        this.pnlHdr.Controls.Add(this.lblRef);
        this.pnlHdr.Controls.Add(this.txtRmks);
        this.pnlHdr.Controls.Add(this.txtBal);
        this.pnlHdr.Controls.Add(this.lblRmks);
        this.pnlHdr.Controls.Add(this.lblPyr);
        this.pnlHdr.Controls.Add(this.lblAmt);
        this.pnlHdr.Controls.Add(this.txtAmt);
        this.pnlHdr.Controls.Add(this.lblPayee);
        this.pnlHdr.Controls.Add(this.lkpAcct);
        this.pnlHdr.Controls.Add(this.lblRate);
        this.pnlHdr.Controls.Add(this.lblCurr);
        this.pnlHdr.Controls.Add(this.lblDt);
        this.pnlHdr.Controls.Add(this.lblCod);
        this.pnlHdr.Controls.Add(this.pnlInfo);
        this.pnlHdr.Controls.Add(this.txtCod);
        this.pnlHdr.Controls.Add(this.txtDt);
        this.pnlHdr.Controls.Add(this.cmbCurr);
        this.pnlHdr.Controls.Add(this.txtExchngRate);
        this.pnlHdr.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlHdr.Location = new System.Drawing.Point(0, 0);
        this.pnlHdr.Name = StringResolver.sen(-1292806738);
        this.pnlHdr.Size = new System.Drawing.Size(775, 111);
        this.pnlHdr.TabIndex = 0;
        // 
        // lkpRef
        // 
        this.lkpRef.Location = new System.Drawing.Point(92, 59);
        this.lkpRef.Name = StringResolver.sen(-1292783399);
        this.lkpRef.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.lkpRef.Properties.NullText = string.Empty;
        this.lkpRef.Size = new System.Drawing.Size(129, 20);
        this.lkpRef.TabIndex = 17;
        // 
        // lblRef
        // 
        this.lblRef.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblRef.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblRef.Location = new System.Drawing.Point(14, 61);
        this.lblRef.Name = StringResolver.sen(-1292825574);
        this.lblRef.Size = new System.Drawing.Size(74, 13);
        this.lblRef.TabIndex = 16;
        this.lblRef.Text = StringResolver.sen(-1292783372);
        // 
        // txtRmks
        // 
        this.txtRmks.Location = new System.Drawing.Point(346, 61);
        this.txtRmks.Name = StringResolver.sen(-1292800997);
        this.txtRmks.Size = new System.Drawing.Size(288, 20);
        this.txtRmks.TabIndex = 11;
        this.txtRmks.TabStop = false;
        this.txtRmks.EditValueChanged += new System.EventHandler(this.txtRmks_EditValueChanged);
        this.txtRmks.Enter += new System.EventHandler(this.fmHndlRmksEntr);
        // 
        // txtBal
        // 
        this.txtBal.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.txtBal.Location = new System.Drawing.Point(481, 9);
        this.txtBal.Name = StringResolver.sen(-1292800747);
        this.txtBal.Properties.Appearance.BackColor = System.Drawing.Color.White;
        this.txtBal.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtBal.Properties.Appearance.Options.UseBackColor = true;
        this.txtBal.Properties.Appearance.Options.UseFont = true;
        this.txtBal.Properties.Appearance.Options.UseTextOptions = true;
        this.txtBal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.txtBal.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtBal.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtBal.Properties.EditFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtBal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtBal.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.txtBal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.txtBal.Properties.ReadOnly = true;
        this.txtBal.Size = new System.Drawing.Size(153, 20);
        this.txtBal.TabIndex = 7;
        this.txtBal.TabStop = false;
        // 
        // lblPyr
        // 
        this.lblPyr.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblPyr.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        this.lblPyr.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblPyr.Location = new System.Drawing.Point(10, 88);
        this.lblPyr.Name = StringResolver.sen(-1292801441);
        this.lblPyr.Size = new System.Drawing.Size(190, 16);
        this.lblPyr.TabIndex = 4;
        this.lblPyr.Text = StringResolver.sen(-1292783474);
        // 
        // lblAmt
        // 
        this.lblAmt.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblAmt.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblAmt.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblAmt.Location = new System.Drawing.Point(227, 38);
        this.lblAmt.Name = StringResolver.sen(-1292816560);
        this.lblAmt.Size = new System.Drawing.Size(113, 13);
        this.lblAmt.TabIndex = 8;
        this.lblAmt.Text = StringResolver.sen(-1292801138);
        // 
        // txtAmt
        // 
        this.txtAmt.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.txtAmt.Location = new System.Drawing.Point(346, 35);
        this.txtAmt.Name = StringResolver.sen(-1292801135);
        this.txtAmt.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
        this.txtAmt.Properties.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.txtAmt.Properties.Appearance.Options.UseBackColor = true;
        this.txtAmt.Properties.Appearance.Options.UseFont = true;
        this.txtAmt.Properties.Appearance.Options.UseTextOptions = true;
        this.txtAmt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.txtAmt.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtAmt.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtAmt.Properties.EditFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtAmt.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.txtAmt.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.txtAmt.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this.txtAmt.Size = new System.Drawing.Size(129, 20);
        this.txtAmt.TabIndex = 9;
        this.txtAmt.EditValueChanged += new System.EventHandler(this.txtAmt_EditValueChanged);
        this.txtAmt.Enter += new System.EventHandler(this.fmHndlAmtEntr);
        // 
        // lblPayee
        // 
        this.lblPayee.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblPayee.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblPayee.Location = new System.Drawing.Point(227, 12);
        this.lblPayee.Name = StringResolver.sen(-1292801117);
        this.lblPayee.Size = new System.Drawing.Size(113, 13);
        this.lblPayee.TabIndex = 5;
        this.lblPayee.Text = StringResolver.sen(-1292783461);
        // 
        // lkpAcct
        // 
        this.lkpAcct.Location = new System.Drawing.Point(346, 9);
        this.lkpAcct.Name = StringResolver.sen(-1292807163);
        this.lkpAcct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.lkpAcct.Properties.NullText = string.Empty;
        this.lkpAcct.Size = new System.Drawing.Size(129, 20);
        this.lkpAcct.TabIndex = 6;
        this.lkpAcct.EditValueChanged += new System.EventHandler(this.lkpAcct_EditValueChanged);
        this.lkpAcct.Enter += new System.EventHandler(this.fmHndlAcctEntr);
        // 
        // lblRate
        // 
        this.lblRate.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblRate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblRate.Location = new System.Drawing.Point(445, 88);
        this.lblRate.Name = StringResolver.sen(-1292801203);
        this.lblRate.Size = new System.Drawing.Size(33, 13);
        this.lblRate.TabIndex = 14;
        this.lblRate.Text = StringResolver.sen(-1292800710);
        // 
        // lblCurr
        // 
        this.lblCurr.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblCurr.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblCurr.Location = new System.Drawing.Point(227, 88);
        this.lblCurr.Name = StringResolver.sen(-1292816792);
        this.lblCurr.Size = new System.Drawing.Size(113, 13);
        this.lblCurr.TabIndex = 12;
        this.lblCurr.Text = StringResolver.sen(-1292816769);
        // 
        // lblDt
        // 
        this.lblDt.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblDt.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblDt.Location = new System.Drawing.Point(12, 37);
        this.lblDt.Name = StringResolver.sen(-1292801200);
        this.lblDt.Size = new System.Drawing.Size(76, 13);
        this.lblDt.TabIndex = 2;
        this.lblDt.Text = StringResolver.sen(-1292801172);
        // 
        // lblCod
        // 
        this.lblCod.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblCod.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblCod.Location = new System.Drawing.Point(12, 12);
        this.lblCod.Name = StringResolver.sen(-1292816831);
        this.lblCod.Size = new System.Drawing.Size(76, 13);
        this.lblCod.TabIndex = 0;
        this.lblCod.Text = StringResolver.sen(-1292801156);
        // 
        // pnlInfo
        // 
        this.pnlInfo.Controls.Add(this.lblBrnch);
        this.pnlInfo.Controls.Add(this.lblUsr);
        this.pnlInfo.Controls.Add(this.lblClck);
        this.pnlInfo.Controls.Add(this.txtClck);
        this.pnlInfo.Controls.Add(this.txtUsr);
        this.pnlInfo.Controls.Add(this.txtBrnch);
        this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Right;
        this.pnlInfo.Location = new System.Drawing.Point(640, 0);
        this.pnlInfo.Name = StringResolver.sen(-1292806814);
        this.pnlInfo.Size = new System.Drawing.Size(135, 111);
        this.pnlInfo.TabIndex = 11;
        // 
        // lblBrnch
        // 
        this.lblBrnch.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblBrnch.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblBrnch.Location = new System.Drawing.Point(11, 59);
        this.lblBrnch.Name = StringResolver.sen(-1292816746);
        this.lblBrnch.Size = new System.Drawing.Size(47, 13);
        this.lblBrnch.TabIndex = 69;
        this.lblBrnch.Text = StringResolver.sen(-1292801271);
        // 
        // lblUsr
        // 
        this.lblUsr.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblUsr.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblUsr.Location = new System.Drawing.Point(9, 35);
        this.lblUsr.Name = StringResolver.sen(-1292801253);
        this.lblUsr.Size = new System.Drawing.Size(49, 13);
        this.lblUsr.TabIndex = 61;
        this.lblUsr.Text = StringResolver.sen(-1292801228);
        // 
        // lblClck
        // 
        this.lblClck.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblClck.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblClck.Location = new System.Drawing.Point(9, 12);
        this.lblClck.Name = StringResolver.sen(-1292801223);
        this.lblClck.Size = new System.Drawing.Size(49, 13);
        this.lblClck.TabIndex = 60;
        this.lblClck.Text = StringResolver.sen(-1292801838);
        // 
        // JournalEntryForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(775, 419);
        this.Controls.Add(this.grdItms);
        this.Controls.Add(this.pnlHdr);
        this.Controls.Add(this.pnlBtm);
        this.KeyPreview = true;
        this.Name = StringResolver.sen(-1292783447);
        this.Text = StringResolver.sen(-1292781963);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.chkFrmChng);
        this.Load += new System.EventHandler(this.fmLoad);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmHndlKeyDwnEvnt);
        ((System.ComponentModel.ISupportInitialize)(this.txtBrnch.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtExchngRate.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtTot.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtUsr.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtClck.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbCurr.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDt.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDt.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtCod.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdItms)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdvwItms)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsAcct)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsAcctVw)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsRate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsAmt)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsRef)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsRefVw)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsCmb)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rpsCmbVw)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pnlBtns)).EndInit();
        this.pnlBtns.ResumeLayout(false);
        this.pnlCls.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grdvwSpare1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grdvwSpare2)).EndInit();
        this.pnlBtm.ResumeLayout(false);
        this.pnlTot.ResumeLayout(false);
        this.pnlHdr.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.lkpRef.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtRmks.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtBal.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtAmt.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lkpAcct.Properties)).EndInit();
        this.pnlInfo.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
