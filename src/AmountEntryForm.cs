/*
 * A small modal dialog that edits one decimal amount tied to this machine, the signed-in user and
 * a transaction date. On load it queries the latest stored amount for the same machine and user,
 * and shows it in a masked numeric editor. Saving sends one batched update that is matched on
 * machine, user, the constructor's amount and date, and a boolean condition. A successful update
 * writes an audit entry and shows a confirmation; a failed one shows the writer's error text.
 * Callers read GetDialogResult after the form closes: 1 means the save path ran, and 0 means the
 * form was closed without it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;


public sealed class AmountEntryForm : XtraForm
{
    #region deklarasi
    /// <summary>
    /// Starts at 0 and is set to 1 only by the two save handlers. GetDialogResult exposes it to the
    /// caller.
    /// </summary>
    private int dialogResult;
    /// <summary>
    /// The caller's amount. It is not shown in the editor; it is used only as a match condition in
    /// SaveAmount.
    /// </summary>
    private decimal amount;
    private DateTime transactionDate;
    private DataLoader dataLoader = new DataLoader();
    private DataSet dataSet = new DataSet(StringResolver.sen(-1292817225));
    private ComboBinder comboBinder;
    private AccessChecker accessChecker;
    private DataAccess dataAccess;
    private PriceCalculator priceCalculator;
    #endregion

    #region konstruktor
    /// <summary>
    /// konstruktor dengan 2 parameter
    /// </summary>
    public AmountEntryForm(decimal amount, DateTime transactionDate)
    {
        // Must run first so that txtNilai exists before the Focus calls below.
        InitializeComponent();

        this.accessChecker   = new AccessChecker();
        this.comboBinder     = new ComboBinder(AppContext.svo);
        this.dataAccess      = new DataAccess(AppContext.svo);
        this.priceCalculator = new PriceCalculator(AppContext.svo);
        this.dataLoader.apgb();

        this.amount = amount;
        this.transactionDate = transactionDate;
        this.Focus();
        txtNilai.Focus();
    }

    #endregion

    #region EventProcedure
    private void AmountEntryForm_Load(object sender, EventArgs e)
    {
        LoadValue();
    }

    /// <summary>
    /// Seeds zero and applies the shared amount formatting before the query. If no row is found,
    /// GetLastAmount returns 0, so the editor still holds a decimal.
    /// </summary>
    private void LoadValue()
    {
        txtNilai.EditValue = new decimal(0);
        DataHelper.FormatAmountEdit(txtNilai, true);

        txtNilai.EditValue = GetLastAmount();
    }

    /// <summary>
    /// simpan data
    /// </summary>
    private void SaveAmount(decimal value)
    {
        string message = string.Empty;

        BatchWriter writer = new BatchWriter();
        // Builds a single update statement. AddValue sets the new value from the editor into the
        // same column that the fourth AddWhere matches against the constructor amount, so the
        // update is meant to reach the row that still holds the old amount.
        writer.Begin(BatchWriter.BatchOperation.Update, StringResolver.sen(-1292325306));
        writer.AddValue(StringResolver.sen(-1292328672), value);
        writer.AddWhere(StringResolver.sen(-1292325236), StringResolver.sen(-1292828373), DataHelper.GetMachineName(), StringResolver.sen(-1292878063));
        writer.AddWhere(StringResolver.sen(-1292328703), StringResolver.sen(-1292828373), AccessChecker.aol, StringResolver.sen(-1292878063));
        writer.AddWhere(StringResolver.sen(-1292698490), StringResolver.sen(-1292828373), AppSettings.UserName, StringResolver.sen(-1292878063));
        writer.AddWhere(StringResolver.sen(-1292328672), StringResolver.sen(-1292828373), this.amount, StringResolver.sen(-1292878063));
        writer.AddWhere(StringResolver.sen(-1292328637), StringResolver.sen(-1292828373), this.transactionDate, StringResolver.sen(-1292878063));
        // The final condition passes an empty trailing argument, while every earlier condition
        // passes the same trailing string.
        writer.AddWhere(StringResolver.sen(-1292325207), StringResolver.sen(-1292828373), true, string.Empty);
        writer.EndStatement();

        // Commit returning 0 is treated as success, and the method returns before the failure
        // dialog. Any other result shows the message that Commit filled.
        if (writer.Commit(out message) == 0)
        {
            AuditLog.Write(AuditLog.AuditAction.Edit, string.Empty, StringResolver.sen(-1292049711), string.Empty, string.Empty, AuditLog.AuditSource.Client, AccessChecker.aol, AppSettings.UserName, DataHelper.GetMachineName(), AppSettings.BranchCode, System.DateTime.Now, AppInfo.ProductName, Application.ProductVersion);
            MessageBox.Show(StringResolver.sen(-1292049680), AppInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        DialogLauncher.ShowMessageDialog(String.Format(StringResolver.sen(-1292049776)), message);
    }

    /// <summary>
    /// ambil nilai terakhir
    /// </summary>
    /// <returns></returns>
    private decimal GetLastAmount()
    {
        // Binds the machine name, AccessChecker.aol and the user name, then fills a table. The
        // loop overwrites nilai on each row, so the last row wins: rows holding 10 and 25 give 25.
        // A null or empty table gives 0.
        System.Data.DataTable dt = null;

        dataAccess.SetQuery(StringResolver.sen(-1292049741));
        dataAccess.AddParameter(StringResolver.sen(-1292325384), DataHelper.GetMachineName());
        dataAccess.AddParameter(StringResolver.sen(-1292325482), AccessChecker.aol);
        dataAccess.AddParameter(StringResolver.sen(-1292325479), AppSettings.UserName);

        dataAccess.Fill(StringResolver.sen(-1292815181), ref dt, true);
        decimal nilai = 0;

        if (dt != null)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                nilai = DataHelper.ToDecimal(dt.Rows[i][StringResolver.sen(-1292328672)]);
            }
        }

        dt = null;

        return nilai;
    }

    /// <summary>
    /// Sets the result to 1 before saving, so the caller sees 1 whether or not the commit succeeds.
    /// The form closes in both cases.
    /// </summary>
    private void Simpan(object sender, EventArgs e)
    {
        this.dialogResult = 1;
        SaveAmount(Convert.ToDecimal(txtNilai.EditValue));
        this.Close();
    }

    private void imgBatal_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    public int GetDialogResult()
    {
        return this.dialogResult;
    }

    private void txtNilai_KeyDown(object sender, KeyEventArgs e)
    {
        // The first Enter only moves focus to the save button. A second Enter there is handled by
        // btnSimpan_KeyDown, which saves.
        if (e.KeyCode == Keys.Enter)
        {
            btnSimpan.Focus();
        }
    }

    private void btnSimpan_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            // Follows the same steps as Simpan, so keyboard and mouse saving give the same dialog
            // result.
            this.dialogResult = 1;
            SaveAmount(Convert.ToDecimal(txtNilai.EditValue));
            this.Close();
        }
    }

    /// <summary>
    /// ambil keterangan yg berlaku pada suatu tanggal tertentu
    /// </summary>
    /// <returns></returns>
    private string GetNoteForDate()
    {
        System.Data.DataTable dt;

        // Runs the same lookup as GetLastAmount with one extra parameter: the transaction date
        // turned to text by a resolved format string. It returns the text column of the last row,
        // or an empty string when there are no rows.
        DateTime date = this.transactionDate;
        string tgl = date.ToString(StringResolver.sen(-1292049470));
        dt = null;

        dataAccess.SetQuery(StringResolver.sen(-1292049437));
        dataAccess.AddParameter(StringResolver.sen(-1292325384), DataHelper.GetMachineName());
        dataAccess.AddParameter(StringResolver.sen(-1292325482), AccessChecker.aol);
        dataAccess.AddParameter(StringResolver.sen(-1292325479), AppSettings.UserName);
        dataAccess.AddParameter(StringResolver.sen(-1292049642), tgl);

        dataAccess.Fill(StringResolver.sen(-1292815181), ref dt, true);
        string ket = string.Empty;

        if (dt != null)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ket = DataHelper.ToText(dt.Rows[i][StringResolver.sen(-1292817311)]);
            }
        }

        dt = null;

        return ket;
    }

    #endregion

    #region Dispose
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region Designer

    private IContainer components;
    private SimpleButton btnSimpan;
    private LabelControl lblNilai;
    private TextEdit txtNilai;
    private SimpleButton btnTutup;

    /// <summary>
    /// The mask and the display format use the same resolved format string, so editing and display
    /// agree. Tab order runs from the editor (1) to save (2) to close (3).
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(AmountEntryForm));
        this.lblNilai = new LabelControl();
        this.txtNilai = new TextEdit();
        this.btnTutup = new SimpleButton();
        this.btnSimpan = new SimpleButton();
        ((ISupportInitialize)(this.txtNilai.Properties)).BeginInit();
        this.SuspendLayout();
        //
        // lblNilai
        //
        this.lblNilai.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.lblNilai.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblNilai.Location = new Point(5, 15);
        this.lblNilai.Name = StringResolver.sen(-1292816560);
        this.lblNilai.Size = new Size(50, 16);
        this.lblNilai.TabIndex = 10;
        this.lblNilai.Text = StringResolver.sen(-1292801138);
        //
        // txtNilai
        //
        this.txtNilai.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.txtNilai.Location = new Point(61, 12);
        this.txtNilai.Name = StringResolver.sen(-1292049639);
        this.txtNilai.Properties.Appearance.Options.UseTextOptions = true;
        this.txtNilai.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        this.txtNilai.Properties.DisplayFormat.FormatString = StringResolver.sen(-1292826732);
        this.txtNilai.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        this.txtNilai.Properties.Mask.EditMask = StringResolver.sen(-1292826732);
        this.txtNilai.Properties.Mask.MaskType = MaskType.Numeric;
        this.txtNilai.Size = new Size(174, 20);
        this.txtNilai.TabIndex = 1;
        this.txtNilai.KeyDown += new KeyEventHandler(this.txtNilai_KeyDown);
        //
        // btnTutup
        //
        this.btnTutup.Image = (Image)resources.GetObject(StringResolver.sen(-1292820174));
        this.btnTutup.Location = new Point(151, 38);
        this.btnTutup.Name = StringResolver.sen(-1292825069);
        this.btnTutup.Size = new Size(84, 24);
        this.btnTutup.TabIndex = 3;
        this.btnTutup.Text = StringResolver.sen(-1292816689);
        this.btnTutup.Click += new EventHandler(this.imgBatal_Click);
        //
        // btnSimpan
        //
        this.btnSimpan.Image = (Image)resources.GetObject(StringResolver.sen(-1292049127));
        this.btnSimpan.Location = new Point(61, 38);
        this.btnSimpan.Name = StringResolver.sen(-1292705367);
        this.btnSimpan.Size = new Size(84, 24);
        this.btnSimpan.TabIndex = 2;
        this.btnSimpan.Text = StringResolver.sen(-1292890416);
        this.btnSimpan.Click += new EventHandler(this.Simpan);
        this.btnSimpan.KeyDown += new KeyEventHandler(this.btnSimpan_KeyDown);
        //
        // AmountEntryForm
        //
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(261, 79);
        this.Controls.Add(this.btnTutup);
        this.Controls.Add(this.txtNilai);
        this.Controls.Add(this.lblNilai);
        this.Controls.Add(this.btnSimpan);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = (Icon)resources.GetObject(StringResolver.sen(-1292825111));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResolver.sen(-1292049609);
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResolver.sen(-1292050240);
        this.Load += new EventHandler(this.AmountEntryForm_Load);
        ((ISupportInitialize)(this.txtNilai.Properties)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
