/*
 * A three-tab dialog that leads the user from an intro page to a start page and then to a progress
 * page. On the progress page, outside code drives the public progress bar, status label and result
 * list. The first tab's button moves to the second tab. The second tab's button moves to the third
 * tab and opens an ActionDialog. Two flags set by callers decide whether the window may be closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Linq;

public sealed class ProgressForm : DevExpress.XtraEditors.XtraForm
{
    private DataAccess adi;
    private ComboBinder ctr;
    /// <summary>
    /// SetCloseAllowed sets bTxt and SetCloseLocked sets bFinish; Interface_FormClosing reads both.
    /// </summary>
    private bool bTxt,bFinish;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
    private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
    private DevExpress.XtraEditors.SimpleButton simpleButton1;
    private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
    private DevExpress.XtraEditors.LabelControl label1;
    private DevExpress.XtraEditors.LabelControl label4;
    private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
    private DevExpress.XtraEditors.SimpleButton simpleButton2;
    public DevExpress.XtraEditors.ProgressBarControl ProgressBar;
    public DevExpress.XtraEditors.LabelControl StatusLabel;
    public DevExpress.XtraEditors.ListBoxControl ResultList;
    public DevExpress.XtraEditors.SimpleButton CloseButton;

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    public ProgressForm()
    {
        InitializeComponent();
        adi = new DataAccess(AppContext.svo);
        ctr = new ComboBinder(AppContext.svo);
        // Starts the bar empty before callers set its maximum and value.
        ProgressBar.EditValue = 0;
    }

    public void SetProgressValue(int value)
    {
        ProgressBar.EditValue = value;
    }

    public void SetProgressMaximum(int value)
    {
        ProgressBar.Properties.Maximum = value;
    }
    public void SetCloseAllowed(Boolean value)
    {
        bTxt = value;
    }
    public void SetCloseLocked(Boolean value)
    {
        bFinish = value;
    }
    public Boolean IsCloseLocked()
    {
        return bFinish;
    }

    private void Interface_Load(object sender, EventArgs e)
    {
        CekUpdateBasedJenis();
    }

    private void CekUpdateBasedJenis()
    {
        // Only for these two ajta values are the intro texts and the first button's image
        // replaced; for any other value the designer texts stay.
        if (AppSettings.ajta == AppSettings.aia.inKantor || AppSettings.ajta == AppSettings.aia.unused)
        {
            this.label1.Text = "Aplikasi menemukan database baru dari server\ndan melakukan proses save pada database existing";
            this.label4.Text = "Prosedur Harian mengharuskan proses pembersihan database dan melakukan proses save\npada database yang tersisa. Langkah ini dibutuhkan untuk memastikan\ndatabase yang disimpan adalah database final";
            this.simpleButton1.Image = iResLib.Properties.Resources.transfer_trs_pusat;
        }
    }


    public void AddResultItem(string message)
    {
        this.ResultList.Items.Add(message);
        // Selecting and scrolling to the last index keeps the newest message in view. Count - 1 is
        // a valid index because an item was just added.
        this.ResultList.SetSelected(ResultList.Items.Count - 1, true);
        this.ResultList.MakeItemVisible(ResultList.Items.Count - 1);
    }
    
    #region control

    private void TampilkanCustomMessage()
    {
        ActionDialog detail = new ActionDialog("Tampilkan Log", "", this);
        detail.amxs();

    }

    private void simpleButton1_Click(object sender, EventArgs e)
    {
        this.xtraTabControl1.SelectedTabPage = xtraTabPage2;
    }

    private void button_tutup_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void simpleButton2_Click(object sender, EventArgs e)
    {
        this.xtraTabControl1.SelectedTabPage = xtraTabPage3;
        TampilkanCustomMessage();
    }

    private void Interface_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Closing is blocked only while the form is locked and not allowed. Any other combination,
        // including both flags set, lets the form close, and this also applies to the Close call
        // made by CloseButton.
        if (bFinish == true && bTxt == false)
        { e.Cancel = true; }

    }
    #endregion

    public string QueryRecordValue(string pDistrik)
    {
        DataTable dt = null;
        // The where clause and the district code go to AddParameter separately from the base query
        // text.
        adi.SetQuery("select distinct HARI_KERJA from m_distrik");
        adi.AddParameter("where KODE_DISTRIK = @KODE_DISTRIK", pDistrik);
        adi.Fill(StringResolver.sen(-1292815181), ref dt, true);
        string dtbase = string.Empty;
        if (dt != null)
        {
            // Each row overwrites dtbase, so when there are several distinct values only the last
            // row's value is returned. With no rows or a null table the result is an empty string.
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                dtbase = DataHelper.ToText(dt.Rows[r]["HARI_KERJA"]);

            }
        }
        dt = null;
        return dtbase;
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
        this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
        this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
        this.label4 = new DevExpress.XtraEditors.LabelControl();
        this.label1 = new DevExpress.XtraEditors.LabelControl();
        this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
        this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
        this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
        this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
        this.ResultList = new DevExpress.XtraEditors.ListBoxControl();
        this.ProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
        this.StatusLabel = new DevExpress.XtraEditors.LabelControl();
        this.CloseButton = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
        this.xtraTabControl1.SuspendLayout();
        this.xtraTabPage1.SuspendLayout();
        this.xtraTabPage2.SuspendLayout();
        this.xtraTabPage3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ResultList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ProgressBar.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // xtraTabControl1
        // 
        this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.xtraTabControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
        this.xtraTabControl1.Location = new System.Drawing.Point(12, 12);
        this.xtraTabControl1.Name = StringResolver.sen(-1292201201);
        this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
        this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
        this.xtraTabControl1.Size = new System.Drawing.Size(649, 364);
        this.xtraTabControl1.TabIndex = 0;
        this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
        this.xtraTabPage1,
        this.xtraTabPage2,
        this.xtraTabPage3});
        // 
        // xtraTabPage1
        // 
        this.xtraTabPage1.Controls.Add(this.label4);
        this.xtraTabPage1.Controls.Add(this.label1);
        this.xtraTabPage1.Controls.Add(this.simpleButton1);
        this.xtraTabPage1.Name = StringResolver.sen(-1292201198);
        this.xtraTabPage1.Size = new System.Drawing.Size(647, 339);
        this.xtraTabPage1.Text = StringResolver.sen(-1292201178);
        // 
        // label4
        // 
        this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.label4.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        this.label4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.label4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.label4.Location = new System.Drawing.Point(104, 208);
        this.label4.Name = StringResolver.sen(-1292201176);
        this.label4.Size = new System.Drawing.Size(434, 86);
        this.label4.TabIndex = 2;
        this.label4.Text = StringResolver.sen(-1292201156);
        // 
        // label1
        // 
        this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.label1.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.label1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.label1.Location = new System.Drawing.Point(104, 42);
        this.label1.Name = StringResolver.sen(-1292776566);
        this.label1.Size = new System.Drawing.Size(434, 37);
        this.label1.TabIndex = 1;
        this.label1.Text = StringResolver.sen(-1292201780);
        // 
        // simpleButton1
        // 
        this.simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.simpleButton1.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292198237))));
        this.simpleButton1.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.simpleButton1.Location = new System.Drawing.Point(193, 85);
        this.simpleButton1.Name = StringResolver.sen(-1292201776);
        this.simpleButton1.Size = new System.Drawing.Size(243, 106);
        this.simpleButton1.TabIndex = 0;
        this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
        // 
        // xtraTabPage2
        // 
        this.xtraTabPage2.Controls.Add(this.simpleButton2);
        this.xtraTabPage2.Name = StringResolver.sen(-1292201756);
        this.xtraTabPage2.Size = new System.Drawing.Size(647, 339);
        this.xtraTabPage2.Text = StringResolver.sen(-1292201752);
        // 
        // simpleButton2
        // 
        this.simpleButton2.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.simpleButton2.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.simpleButton2.Appearance.Options.UseFont = true;
        this.simpleButton2.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292635851))));
        this.simpleButton2.Location = new System.Drawing.Point(241, 119);
        this.simpleButton2.Name = StringResolver.sen(-1292632369);
        this.simpleButton2.Size = new System.Drawing.Size(183, 76);
        this.simpleButton2.TabIndex = 8;
        this.simpleButton2.Text = StringResolver.sen(-1292206025);
        this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
        // 
        // xtraTabPage3
        // 
        this.xtraTabPage3.Controls.Add(this.ResultList);
        this.xtraTabPage3.Controls.Add(this.ProgressBar);
        this.xtraTabPage3.Controls.Add(this.StatusLabel);
        this.xtraTabPage3.Name = StringResolver.sen(-1292197947);
        this.xtraTabPage3.Size = new System.Drawing.Size(647, 339);
        this.xtraTabPage3.Text = StringResolver.sen(-1292197943);
        // 
        // ResultList
        // 
        this.ResultList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.ResultList.Appearance.Options.UseTextOptions = true;
        this.ResultList.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        this.ResultList.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.ResultList.Location = new System.Drawing.Point(21, 78);
        this.ResultList.Name = StringResolver.sen(-1292201816);
        this.ResultList.Size = new System.Drawing.Size(600, 223);
        this.ResultList.TabIndex = 14;
        // 
        // ProgressBar
        // 
        this.ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.ProgressBar.Location = new System.Drawing.Point(21, 54);
        this.ProgressBar.Name = StringResolver.sen(-1292201916);
        this.ProgressBar.Size = new System.Drawing.Size(600, 18);
        this.ProgressBar.TabIndex = 12;
        // 
        // StatusLabel
        // 
        this.StatusLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.StatusLabel.Appearance.Font = new System.Drawing.Font(StringResolver.sen(-1292815042), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.StatusLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.StatusLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        this.StatusLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.StatusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.StatusLabel.Location = new System.Drawing.Point(21, 18);
        this.StatusLabel.Name = StringResolver.sen(-1292825574);
        this.StatusLabel.Size = new System.Drawing.Size(600, 30);
        this.StatusLabel.TabIndex = 3;
        this.StatusLabel.Text = StringResolver.sen(-1292201897);
        // 
        // CloseButton
        // 
        this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.sen(-1292806658))));
        this.CloseButton.Location = new System.Drawing.Point(578, 365);
        this.CloseButton.Name = StringResolver.sen(-1292806773);
        this.CloseButton.Size = new System.Drawing.Size(84, 30);
        this.CloseButton.TabIndex = 2;
        this.CloseButton.Text = StringResolver.sen(-1292806758);
        this.CloseButton.Click += new System.EventHandler(this.button_tutup_Click);
        // 
        // ProgressForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(675, 401);
        this.Controls.Add(this.CloseButton);
        this.Controls.Add(this.xtraTabControl1);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.sen(-1292825111))));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(691, 440);
        this.Name = StringResolver.sen(-1292202798);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResolver.sen(-1292202776);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Interface_FormClosing);
        this.Load += new System.EventHandler(this.Interface_Load);
        ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
        this.xtraTabControl1.ResumeLayout(false);
        this.xtraTabPage1.ResumeLayout(false);
        this.xtraTabPage2.ResumeLayout(false);
        this.xtraTabPage3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ResultList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ProgressBar.Properties)).EndInit();
        this.ResumeLayout(false);
    }
}
