/*
 * A WinForms dialog that leads the user through three tab pages: a transfer page, a proceed page,
 * and a progress page with a status label, progress bar and log list. On load, the transfer page's
 * title, description and button image are set from AppSettings.ajta. Clicking the transfer button
 * moves to the proceed page, and proceeding moves to the progress page and opens an ActionDialog
 * that is handed this form. The public setters and AddLogEntry let outside code report progress,
 * and closing is cancelled while isProcessing is set and canClose is not.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;

public sealed class TransferItemForm : DevExpress.XtraEditors.XtraForm
{
    private XtraTabControl mainTab;
    private XtraTabPage transferPage;
    private LabelControl titleLabel;
    private LabelControl descriptionLabel;
    private SimpleButton transferItemButton;
    private XtraTabPage proceedPage;
    private SimpleButton proceedButton;

    private IContainer components;
    private XtraTabPage progressPage;
    public SimpleButton exitButton;
    public ProgressBarControl progressBar;
    public LabelControl statusLabel;
    public ListBoxControl logList;
    private ComboBinder comboBinder;
    private ArrayList itemList = new ArrayList();
    private DataAccess dataAccess;
    /// <summary>
    /// Both flags start false, so the form can close freely until a caller sets isProcessing to
    /// true.
    /// </summary>
    private bool canClose = false;
    private bool isProcessing = false;


    public TransferItemForm()
    {
        InitializeComponent();

        dataAccess = new DataAccess(AppContext.CurrentUser);
        comboBinder = new ComboBinder(AppContext.CurrentUser);

        // Starts empty; SetProgressMaximum sets the bound that later SetProgressValue calls are
        // measured against.
        progressBar.EditValue = 0;
    }

    public void SetProgressValue(int value)
    {
        progressBar.EditValue = value;
    }

    public void SetProgressMaximum(int value)
    {
        progressBar.Properties.Maximum = value;
    }

    public void SetCanClose(bool value)
    {
        canClose = value;
    }

    public void SetIsProcessing(bool value)
    {
        isProcessing = value;
    }

    public bool IsProcessing()
    {
        return isProcessing;
    }

    // UI SPECIFIC ROUTINE
    public void AddLogEntry(string value)
    {
        logList.Items.Add(value);
        // Selecting and scrolling to the last index keeps the newest entry in view; after the
        // first entry that index is 0.
        logList.SetSelected(logList.Items.Count - 1, true);
        logList.MakeItemVisible(logList.Items.Count - 1);
    }

    private void TransferItemForm_Load(object sender, EventArgs e)
    {
        ApplyTransferMode();
    }

    private void ApplyTransferMode()
    {
        // BALIK and OUTLET get the same texts and image, and so do KECABANG and CABANG; any other
        // mode leaves the designer placeholder texts.
        if (AppSettings.ajta == AppSettings.LanguageMode.BALIK)
        {
            titleLabel.Text = "Isi Dari Outlet...";
            descriptionLabel.Text = "Silahkan pilih outlet untuk isi inventory...";
            transferItemButton.Image = iResLib.Properties.Resources.transfer_item_balik;
        }
        else if (AppSettings.ajta == AppSettings.LanguageMode.KECABANG)
        {
            titleLabel.Text = "Isi Ke Cabang...";
            descriptionLabel.Text = "Silahkan pilih cabang tujuan isi inventory...";
            transferItemButton.Image = iResLib.Properties.Resources.transfer_item_kecabang;
        }
        else if (AppSettings.ajta == AppSettings.LanguageMode.OUTLET)
        {
            titleLabel.Text = "Isi Dari Outlet...";
            descriptionLabel.Text = "Silahkan pilih outlet untuk isi inventory...";
            transferItemButton.Image = iResLib.Properties.Resources.transfer_item_balik;
        }
        else if (AppSettings.ajta == AppSettings.LanguageMode.CABANG)
        {
            titleLabel.Text = "Isi Ke Cabang...";
            descriptionLabel.Text = "Silahkan pilih cabang tujuan isi inventory...";
            transferItemButton.Image = iResLib.Properties.Resources.transfer_item_kecabang;
        }
    }

    private void ShowLog()
    {
        // The dialog receives this form as its third argument.
        ActionDialog actionDialog = new ActionDialog("Log Transaksi", string.Empty, this);
        actionDialog.amxs();
    }

    private void exitButton_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void transferItemButton_Click(object sender, EventArgs e)
    {
        mainTab.SelectedTabPage = proceedPage;
    }

    private void TransferItemForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // For example, with isProcessing true and canClose false the form stays open; once
        // SetCanClose(true) is called, it may close.
        if (isProcessing && !canClose)
            e.Cancel = true;
    }

    private void proceedButton_Click(object sender, EventArgs e)
    {
        mainTab.SelectedTabPage = progressPage;
        ShowLog();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();
        base.Dispose(disposing);
    }
    /// <summary>
    /// Tab headers sit on the right, and the exit button lies outside the tab control, so it shows
    /// on every page.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferItemForm));
        this.mainTab = new DevExpress.XtraTab.XtraTabControl();
        this.transferPage = new DevExpress.XtraTab.XtraTabPage();
        this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
        this.titleLabel = new DevExpress.XtraEditors.LabelControl();
        this.transferItemButton = new DevExpress.XtraEditors.SimpleButton();
        this.proceedPage = new DevExpress.XtraTab.XtraTabPage();
        this.proceedButton = new DevExpress.XtraEditors.SimpleButton();
        this.progressPage = new DevExpress.XtraTab.XtraTabPage();
        this.logList = new DevExpress.XtraEditors.ListBoxControl();
        this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
        this.statusLabel = new DevExpress.XtraEditors.LabelControl();
        this.exitButton = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.mainTab)).BeginInit();
        this.mainTab.SuspendLayout();
        this.transferPage.SuspendLayout();
        this.proceedPage.SuspendLayout();
        this.progressPage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.logList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // mainTab
        // 
        this.mainTab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
        this.mainTab.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.mainTab.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
        this.mainTab.Location = new System.Drawing.Point(12, 12);
        this.mainTab.Name = "bravadorMainTab";
        this.mainTab.SelectedTabPage = this.transferPage;
        this.mainTab.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
        this.mainTab.Size = new System.Drawing.Size(651, 360);
        this.mainTab.TabIndex = 0;
        this.mainTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
        this.transferPage,
        this.proceedPage,
        this.progressPage});
        // 
        // transferPage
        // 
        this.transferPage.Controls.Add(this.descriptionLabel);
        this.transferPage.Controls.Add(this.titleLabel);
        this.transferPage.Controls.Add(this.transferItemButton);
        this.transferPage.Name = "tabControlBravadorMainTab";
        this.transferPage.Size = new System.Drawing.Size(649, 335);
        this.transferPage.Text = "tabControlBravadorMainTab";
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.descriptionLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.descriptionLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.descriptionLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        this.descriptionLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.descriptionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.descriptionLabel.Location = new System.Drawing.Point(52, 181);
        this.descriptionLabel.Name = "lblIsiKeCabang";
        this.descriptionLabel.Size = new System.Drawing.Size(544, 86);
        this.descriptionLabel.TabIndex = 2;
        this.descriptionLabel.Text = "lblIsiKeCabang";
        // 
        // titleLabel
        // 
        this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.titleLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.titleLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.titleLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.titleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.titleLabel.Location = new System.Drawing.Point(52, 15);
        this.titleLabel.Name = "lblIsiDariOutlet";
        this.titleLabel.Size = new System.Drawing.Size(544, 37);
        this.titleLabel.TabIndex = 1;
        this.titleLabel.Text = "lblIsiDariOutlet";
        // 
        // transferItemButton
        // 
        this.transferItemButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.transferItemButton.Image = ((System.Drawing.Image)(resources.GetObject("alcb.Image")));
        this.transferItemButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
        this.transferItemButton.Location = new System.Drawing.Point(196, 58);
        this.transferItemButton.Name = "cmdTransferItem";
        this.transferItemButton.Size = new System.Drawing.Size(243, 106);
        this.transferItemButton.TabIndex = 0;
        this.transferItemButton.Click += new System.EventHandler(this.transferItemButton_Click);
        // 
        // proceedPage
        // 
        this.proceedPage.Controls.Add(this.proceedButton);
        this.proceedPage.Name = "tabControlWebBrowserTab";
        this.proceedPage.Size = new System.Drawing.Size(649, 335);
        this.proceedPage.Text = "tabControlWebBrowserTab";
        // 
        // proceedButton
        // 
        this.proceedButton.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.proceedButton.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.proceedButton.Appearance.Options.UseFont = true;
        this.proceedButton.Image = ((System.Drawing.Image)(resources.GetObject("alcg.Image")));
        this.proceedButton.Location = new System.Drawing.Point(235, 124);
        this.proceedButton.Name = "cmdProceed";
        this.proceedButton.Size = new System.Drawing.Size(183, 76);
        this.proceedButton.TabIndex = 8;
        this.proceedButton.Text = "P R O S E S";
        this.proceedButton.Click += new System.EventHandler(this.proceedButton_Click);
        // 
        // progressPage
        // 
        this.progressPage.Controls.Add(this.logList);
        this.progressPage.Controls.Add(this.progressBar);
        this.progressPage.Controls.Add(this.statusLabel);
        this.progressPage.Name = "tabControlDetailTab";
        this.progressPage.Size = new System.Drawing.Size(649, 335);
        this.progressPage.Text = "tabControlDetailTab";
        // 
        // logList
        // 
        this.logList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.logList.Appearance.Options.UseTextOptions = true;
        this.logList.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        this.logList.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.logList.Location = new System.Drawing.Point(21, 78);
        this.logList.Name = "lstProgress";
        this.logList.Size = new System.Drawing.Size(613, 239);
        this.logList.TabIndex = 14;
        // 
        // progressBar
        // 
        this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.progressBar.Location = new System.Drawing.Point(21, 54);
        this.progressBar.Name = "progressBarControl1";
        this.progressBar.Size = new System.Drawing.Size(613, 18);
        this.progressBar.TabIndex = 12;
        // 
        // statusLabel
        // 
        this.statusLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.statusLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.statusLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.statusLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        this.statusLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.statusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.statusLabel.Location = new System.Drawing.Point(21, 16);
        this.statusLabel.Name = "lblStatus";
        this.statusLabel.Size = new System.Drawing.Size(613, 32);
        this.statusLabel.TabIndex = 3;
        this.statusLabel.Text = "lblStatus";
        // 
        // exitButton
        // 
        this.exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.exitButton.Image = ((System.Drawing.Image)(resources.GetObject("alck.Image")));
        this.exitButton.Location = new System.Drawing.Point(579, 359);
        this.exitButton.Name = "cmdExit";
        this.exitButton.Size = new System.Drawing.Size(84, 30);
        this.exitButton.TabIndex = 2;
        this.exitButton.Text = "cmdExit";
        this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
        // 
        // TransferItemForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(675, 401);
        this.Controls.Add(this.exitButton);
        this.Controls.Add(this.mainTab);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(691, 440);
        this.Name = "frmPosTransferBarang";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Transfer Item";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TransferItemForm_FormClosing);
        this.Load += new System.EventHandler(this.TransferItemForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.mainTab)).EndInit();
        this.mainTab.ResumeLayout(false);
        this.transferPage.ResumeLayout(false);
        this.proceedPage.ResumeLayout(false);
        this.progressPage.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.logList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
        this.ResumeLayout(false);

    }
}
