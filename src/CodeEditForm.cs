/*
 * Dialog for adding or editing one row of the listmodal table, which has a code, a name and a
 * nominal amount. The constructor chosen fixes the mode: without a key the form inserts, and with
 * a key it loads that row on Load and updates it. Saving validates the two text fields, builds the
 * statement through DataAccess, treats a return of 0 as success, then writes an audit entry and
 * asks matching open list forms to reload.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;

public sealed class CodeEditForm : DevExpress.XtraEditors.XtraForm
{
    #region deklarasi variable
    private DataAccess ahuBaru;
    private DataHelper.EditMode modeEdit;
    private ComboBinder cjCarabayar;
    private PriceCalculator cjTmpTransaksiKasir;
    /// <summary>
    /// Key of the row being edited; empty in add mode, and used as the WHERE value on update so the
    /// row is still found after its code text is changed.
    /// </summary>
    private string kodeModalAktif = string.Empty;
    private IContainer components;
    private TextEdit tKodeModal;
    private TextEdit tNamaModal;
    private LabelControl lKodeModal;
    private LabelControl lNamaModal;
    private TextEdit tNominalModal;
    private LabelControl lNominalModal;
    private SimpleButton bTutup;
    private SimpleButton bSimpan;
    #endregion

    #region custom constructor
    public CodeEditForm()
    {
        InitializeComponent();
        ahuBaru = new DataAccess(AppContext.CurrentUser);
        cjCarabayar = new ComboBinder(AppContext.CurrentUser);
        modeEdit = DataHelper.EditMode.ls_Tambah;
        kodeModalAktif = "";
        cjTmpTransaksiKasir = new PriceCalculator(AppContext.CurrentUser);
    }
    public CodeEditForm(string kodeModal)
    {
        InitializeComponent();
        ahuBaru = new DataAccess(AppContext.CurrentUser);
        cjCarabayar = new ComboBinder(AppContext.CurrentUser);
        modeEdit = DataHelper.EditMode.ls_Update;
        kodeModalAktif = kodeModal;
        cjTmpTransaksiKasir = new PriceCalculator(AppContext.CurrentUser);
    }
    #endregion

    #region private method
    /// <summary>
    /// Resets the three editors and applies the numeric display format to the nominal editor; Load
    /// always calls this first, so the fields are in a known state before any data arrives.
    /// </summary>
    private void KosongkanForm()
    {
        tKodeModal.EditValue = string.Empty;
        tNamaModal.EditValue = string.Empty;
        tNominalModal.EditValue = 0m;
        DataHelper.SetNumericFormat(tNominalModal, true);
    }
    private void TampilkanData()
    {
        DataTable dt = new DataTable("SIMPLY");
        ahuBaru = new DataAccess(AppContext.CurrentUser);
        ahuBaru.as_perintahSQL("SELECT * FROM listmodal");
        ahuBaru.as_tambahParameterFilter("kmodal", kodeModalAktif);
        dt = null;
        // dt is passed by ref for the call to fill; a nonzero result returns before the form is
        // cleared, so the editors keep their blank Load state.
        if (ahuBaru.as_jalankanPerintahDataTable("kodemodal = @kodemodal", ref dt, true) > 0) { return; }
        KosongkanForm();
        if (dt == null) { return; }
        if (dt.Rows.Count > 0)
        {
            DataRow dr = dt.Rows[0];
            tKodeModal.EditValue = DataHelper.ToText(dr["kmodal"]);
            tNamaModal.EditValue = DataHelper.ToText(dr["nmodal"]);
            tNominalModal.EditValue = DataHelper.ToDecimal(dr["nominal"]);
            // Re-reads the key from the loaded row so later updates target exactly the value
            // shown.
            kodeModalAktif = tKodeModal.Text;
        }
    }

    private void SimpanData()
    {
        int i = -1;
        string pesan = string.Empty;
        // Code is checked before name, so with both empty only the code warning appears and focus
        // lands on the code field.
        if (tKodeModal.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show("MODAL masih kosong.", AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            tKodeModal.Focus();
            return;
        }
        if (tNamaModal.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show("NAMA masih kosong.", AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            tNamaModal.Focus();
            return;
        }
        if (modeEdit == DataHelper.EditMode.ls_Tambah)
        {
            ahuBaru.as_perintahSQL(DataAccess.CommandKind.as_INSERT, "listmodal");
            ahuBaru.as_tambahParameter("kmodal", tKodeModal.EditValue);
            ahuBaru.as_tambahParameter("nmodal", tNamaModal.EditValue);
            ahuBaru.as_tambahParameter("nominal", tNominalModal.EditValue);
            try
            {
                // Starting from -1 means a thrown DataAccessException leaves i nonzero, so the
                // failure dialog shows with the collected exception text in pesan.
                i = -1;
                i = ahuBaru.as_jalankanPerintahSQL();
            }
            catch (DataAccessException s) { pesan = pesan + s.Message + Environment.NewLine; }
            if (i == 0)
            {
                AuditLog.as_insertLogPengguna(AuditLog.TelemetryEvent.PosModal, tKodeModal.EditValue.ToString(), "Master Modal", AuditLog.AuditSource.Tambah, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetComputerName(), AppSettings.ServerName, DateTime.Now, AppInfo.ProductName, Application.ProductVersion);
                RefreshMasterModal();
                MessageBox.Show(string.Format("MODAL : {0} telah berhasil DITAMBAH.", tKodeModal.Text), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // After a successful insert the form is cleared and the key reset, while the mode
                // stays insert, so the next save adds another new row.
                KosongkanForm();
                kodeModalAktif = string.Empty;
            }
            else { DialogLauncher.ShowMessageDialog(string.Format("Gagal Menambah MODAL: {0} ke database.", tKodeModal.Text), pesan); }
        }
        else if (modeEdit == DataHelper.EditMode.ls_Update)
        {
            ahuBaru.as_perintahSQL(DataAccess.CommandKind.as_UPDATE, "listmodal");
            ahuBaru.as_tambahField("kmodal", tKodeModal.EditValue);
            ahuBaru.as_tambahField("nmodal", tNamaModal.EditValue);
            ahuBaru.as_tambahField("nominal", tNominalModal.EditValue);
            // The WHERE uses kodeModalAktif, the key loaded at start, not the edited text, so
            // renaming a code updates the original row.
            ahuBaru.as_tambahParameterWhere("kmodal", "KodeModal", kodeModalAktif, string.Empty);
            try
            {
                i = -1;
                i = ahuBaru.as_jalankanPerintahSQL();
            }
            catch (DataAccessException s) { pesan = pesan + s.Message + Environment.NewLine; }
            if (i == 0)
            {
                AuditLog.as_insertLogPengguna(AuditLog.TelemetryEvent.PosModal, tKodeModal.EditValue.ToString(), "Master Modal", AuditLog.AuditSource.Edit, AccessChecker.AccessLevel2, AppSettings.UserName, DataHelper.GetComputerName(), AppSettings.ServerName, DateTime.Now, AppInfo.ProductName, Application.ProductVersion);
                RefreshMasterModal();
                MessageBox.Show(string.Format("MODAL : {0} telah berhasil DITAMBAH.", tKodeModal.Text), AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Moves the key to the new code text so a second save in the same session still
                // finds the renamed row.
                kodeModalAktif = tKodeModal.Text;
            }
            else { DialogLauncher.ShowMessageDialog(string.Format("Gagal Menambah MODAL: {0} ke database.", tKodeModal.Text), pesan); }
        }
        tKodeModal.Focus();
    }

    /// <summary>
    /// Walks all open forms and calls LoadData on each one whose Name matches, casting it to
    /// ItemListForm2.
    /// </summary>
    private void RefreshMasterModal()
    {
        for (int i = 0; i < Application.OpenForms.Count; i++)
        {
            Form OpenForm = Application.OpenForms[i];
            if (OpenForm.Name.Equals("ro"))
            {
                ((ItemListForm2)OpenForm).LoadData();
            }
        }
    }
    #endregion

    #region button event
    private void bSimpan_Click(object sender, EventArgs e) { SimpanData(); }
    private void bTutup_Click(object sender, EventArgs e) { Close(); }
    #endregion

    #region forms event
    private void frmMasterModal_Load(object sender, EventArgs e) { KosongkanForm(); if (modeEdit == DataHelper.EditMode.ls_Update) { TampilkanData(); } }
    private void frmMasterModal_FormClosing(object sender, FormClosingEventArgs e) { DataHelper.SetStatusText(string.Empty); }
    /// <summary>
    /// KeyPreview is set in the designer, so these keys reach the form before the focused editor:
    /// Enter becomes Tab, Ctrl+End closes the form and F11 saves.
    /// </summary>
    private void frmMasterModal_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return) { SendKeys.Send("{TAB}"); };
        // End without Ctrl returns here and does nothing.
        if (e.KeyCode == Keys.End) { if (e.Control) { bTutup_Click(null, null); } return; }
        if (e.KeyCode == Keys.F11) { bSimpan_Click(null, null); }
    }
    /// <summary>
    /// Sets the status text when the form is shown; FormClosing clears it again.
    /// </summary>
    private void frmMasterModal_Shown(object sender, EventArgs e)
    {
        DataHelper.SetStatusText(Messages.FormStatus);
    }
    #endregion

    #region designer
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The code field takes at most 5 characters and the name at most 50.
    /// CancelButton is set to bTutup, so Esc closes the dialog with DialogResult.Cancel.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(CodeEditForm));
        tKodeModal = new TextEdit();
        tNamaModal = new TextEdit();
        lKodeModal = new LabelControl();
        lNamaModal = new LabelControl();
        tNominalModal = new TextEdit();
        lNominalModal = new LabelControl();
        bTutup = new SimpleButton();
        bSimpan = new SimpleButton();
        ((ISupportInitialize)tKodeModal.Properties).BeginInit();
        ((ISupportInitialize)tNamaModal.Properties).BeginInit();
        ((ISupportInitialize)tNominalModal.Properties).BeginInit();
        SuspendLayout();
        // tKodeModal
        tKodeModal.Location = new Point(116, 25);
        tKodeModal.Name = "tKodeModal";
        tKodeModal.Properties.MaxLength = 5;
        tKodeModal.Size = new Size(100, 20);
        tKodeModal.TabIndex = 0;
        // tNamaModal
        tNamaModal.Location = new Point(116, 51);
        tNamaModal.Name = "tNamaModal";
        tNamaModal.Properties.MaxLength = 50;
        tNamaModal.Size = new Size(179, 20);
        tNamaModal.TabIndex = 1;
        // lKodeModal
        lKodeModal.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        lKodeModal.AutoSizeMode = LabelAutoSizeMode.None;
        lKodeModal.Location = new Point(10, 28);
        lKodeModal.Name = "lKodeModal";
        lKodeModal.Size = new Size(100, 13);
        lKodeModal.TabIndex = 11;
        lKodeModal.Text = "Kode Modal";
        // lNamaModal
        lNamaModal.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        lNamaModal.AutoSizeMode = LabelAutoSizeMode.None;
        lNamaModal.Location = new Point(10, 53);
        lNamaModal.Name = "lNamaModal";
        lNamaModal.Size = new Size(100, 13);
        lNamaModal.TabIndex = 12;
        lNamaModal.Text = "Nama Modal";
        // tNominalModal
        tNominalModal.Location = new Point(116, 77);
        tNominalModal.Name = "tNominalModal";
        tNominalModal.Properties.MaxLength = 50;
        tNominalModal.Size = new Size(100, 20);
        tNominalModal.TabIndex = 5;
        // lNominalModal
        lNominalModal.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        lNominalModal.AutoSizeMode = LabelAutoSizeMode.None;
        lNominalModal.Location = new Point(10, 79);
        lNominalModal.Name = "lNominalModal";
        lNominalModal.Size = new Size(100, 13);
        lNominalModal.TabIndex = 20;
        lNominalModal.Text = "Nominal";
        // bTutup
        bTutup.DialogResult = DialogResult.Cancel;
        bTutup.Image = (Image)resources.GetObject("bTutup.Image");
        bTutup.Location = new Point(242, 119);
        bTutup.Name = "bTutup";
        bTutup.Size = new Size(84, 24);
        bTutup.TabIndex = 7;
        bTutup.Text = "Tutup";
        bTutup.Click += new EventHandler(bTutup_Click);
        // bSimpan
        bSimpan.Image = iResLib.Properties.Resources.save;
        bSimpan.Location = new Point(152, 119);
        bSimpan.Name = "bSimpan";
        bSimpan.Size = new Size(84, 24);
        bSimpan.TabIndex = 6;
        bSimpan.Text = "Simpan";
        bSimpan.Click += new EventHandler(bSimpan_Click);
        // CodeEditForm
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = bTutup;
        ClientSize = new Size(338, 153);
        Controls.Add(bTutup);
        Controls.Add(bSimpan);
        Controls.Add(tNominalModal);
        Controls.Add(lNominalModal);
        Controls.Add(tKodeModal);
        Controls.Add(tNamaModal);
        Controls.Add(lKodeModal);
        Controls.Add(lNamaModal);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = (Icon)resources.GetObject("$this.Icon");
        KeyPreview = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "CodeEditForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Master Modal";
        FormClosing += new FormClosingEventHandler(frmMasterModal_FormClosing);
        Load += new EventHandler(frmMasterModal_Load);
        Shown += new EventHandler(frmMasterModal_Shown);
        KeyDown += new KeyEventHandler(frmMasterModal_KeyDown);
        ((ISupportInitialize)tKodeModal.Properties).EndInit();
        ((ISupportInitialize)tNamaModal.Properties).EndInit();
        ((ISupportInitialize)tNominalModal.Properties).EndInit();
        ResumeLayout(false);
    }
    #endregion
}
