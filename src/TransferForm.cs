/*
 * A three-page wizard dialog with start, confirm and progress pages. The transfer button moves to
 * the confirm page. The process button moves to the progress page and starts an ActionDialog,
 * passing it this form. Public methods let outside code set the progress bar's value and maximum,
 * append log lines, and set the running and close-permission flags. FormClosing reads those flags
 * to decide whether the form may close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed class TransferForm : XtraForm
{
    private DataAccess dataAccess;

    private ComboBinder comboBinder;

    /// <summary>
    /// Read only together with running: it matters only while running is true.
    /// </summary>
    private bool allowClose;

    private bool running;

    private System.ComponentModel.IContainer components;

    private DevExpress.XtraTab.XtraTabControl tabControl;

    private DevExpress.XtraTab.XtraTabPage startPage;

    private SimpleButton transferButton;

    private DevExpress.XtraTab.XtraTabPage confirmPage;

    private LabelControl titleLabel;

    private LabelControl descriptionLabel;

    private DevExpress.XtraTab.XtraTabPage progressPage;

    private SimpleButton processButton;

    public ProgressBarControl progressBar;

    public LabelControl statusLabel;

    public ListBoxControl logListBox;

    public SimpleButton closeButton;

    private System.Collections.ArrayList transferItems = new System.Collections.ArrayList();

    public TransferForm()
    {
        this.InitializeComponent();
        this.dataAccess = new DataAccess(AppContext.CurrentUser);
        this.comboBinder = new ComboBinder(AppContext.CurrentUser);
        // The bar starts at zero, and its maximum is set apart through SetProgressMaximum.
        this.progressBar.EditValue = 0;
    }

    public void SetProgress(int value)
    {
        this.progressBar.EditValue = value;
    }

    public void SetProgressMaximum(int value)
    {
        this.progressBar.Properties.Maximum = value;
    }

    public void SetAllowClose(bool value)
    {
        this.allowClose = value;
    }

    public void SetRunning(bool value)
    {
        this.running = value;
    }

    public bool IsRunning()
    {
        return this.running;
    }

    public void AddItem(string text)
    {
        this.logListBox.Items.Add(text);
        // Count - 1 is the index of the line just added, so it is never negative here. Selecting
        // and scrolling to it keeps the newest entry in view.
        this.logListBox.SetSelected(this.logListBox.Items.Count - 1, true);
        this.logListBox.MakeItemVisible(this.logListBox.Items.Count - 1);
    }

    private void TransferForm_Load(object sender, EventArgs e)
    {
        this.InitializeTexts();
    }

    private void InitializeTexts()
    {
        // Runs on Load and overwrites the title and description texts set in InitializeComponent.
        this.titleLabel.Text = StringResolver.Get(-1292205840);
        this.descriptionLabel.Text = StringResolver.Get(-1292205943);
        this.transferButton.Image = iResLib.Properties.Resources.transfer_item_balik;
    }

    private void RunTransfer()
    {
        // Start is called right after construction, with this form as the third argument.
        ActionDialog actionDialog = new ActionDialog(StringResolver.Get(-1292234384), string.Empty, this);
        actionDialog.Start();
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        base.Close();
    }

    private void transferButton_Click(object sender, EventArgs e)
    {
        this.tabControl.SelectedTabPage = this.confirmPage;
    }

    private void TransferForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Closing is blocked only when running is true and allowClose is false.
        if (this.running && !this.allowClose)
        {
            e.Cancel = true;
        }
    }

    private void processButton_Click(object sender, EventArgs e)
    {
        // Switching pages before RunTransfer puts the progress page on screen when the work
        // starts.
        this.tabControl.SelectedTabPage = this.progressPage;
        this.RunTransfer();
    }

    protected override void Dispose(bool disposing)
    {
        // Checked for null because InitializeComponent never assigns components.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended while the controls are built, then resumed. Click, Load and FormClosing
    /// handlers are attached here.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(TransferForm));
        this.tabControl = new DevExpress.XtraTab.XtraTabControl();
        this.startPage = new DevExpress.XtraTab.XtraTabPage();
        this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
        this.titleLabel = new DevExpress.XtraEditors.LabelControl();
        this.transferButton = new DevExpress.XtraEditors.SimpleButton();
        this.confirmPage = new DevExpress.XtraTab.XtraTabPage();
        this.processButton = new DevExpress.XtraEditors.SimpleButton();
        this.progressPage = new DevExpress.XtraTab.XtraTabPage();
        this.logListBox = new DevExpress.XtraEditors.ListBoxControl();
        this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
        this.statusLabel = new DevExpress.XtraEditors.LabelControl();
        this.closeButton = new DevExpress.XtraEditors.SimpleButton();
        this.tabControl.BeginInit();
        this.tabControl.SuspendLayout();
        this.startPage.SuspendLayout();
        this.confirmPage.SuspendLayout();
        this.progressPage.SuspendLayout();
        this.logListBox.BeginInit();
        this.progressBar.Properties.BeginInit();
        base.SuspendLayout();
        this.tabControl.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.tabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.tabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
        this.tabControl.Location = new System.Drawing.Point(12, 12);
        this.tabControl.Name = StringResolver.Get(-1292201201);
        this.tabControl.SelectedTabPage = this.startPage;
        this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
        this.tabControl.Size = new System.Drawing.Size(651, 360);
        this.tabControl.TabIndex = 0;
        this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]
        {
            this.startPage,
            this.confirmPage,
            this.progressPage
        });
        this.startPage.Controls.Add(this.descriptionLabel);
        this.startPage.Controls.Add(this.titleLabel);
        this.startPage.Controls.Add(this.transferButton);
        this.startPage.Name = StringResolver.Get(-1292201198);
        this.startPage.Size = new System.Drawing.Size(649, 335);
        this.startPage.Text = StringResolver.Get(-1292201178);
        this.descriptionLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.descriptionLabel.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.descriptionLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.descriptionLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        this.descriptionLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.descriptionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        this.descriptionLabel.Location = new System.Drawing.Point(52, 181);
        this.descriptionLabel.Name = StringResolver.Get(-1292201176);
        this.descriptionLabel.Size = new System.Drawing.Size(544, 86);
        this.descriptionLabel.TabIndex = 2;
        this.descriptionLabel.Text = StringResolver.Get(-1292201156);
        this.titleLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.titleLabel.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.titleLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.titleLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.titleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        this.titleLabel.Location = new System.Drawing.Point(52, 15);
        this.titleLabel.Name = StringResolver.Get(-1292776566);
        this.titleLabel.Size = new System.Drawing.Size(544, 37);
        this.titleLabel.TabIndex = 1;
        this.titleLabel.Text = StringResolver.Get(-1292201780);
        this.transferButton.Anchor = (System.Windows.Forms.AnchorStyles.Top);
        this.transferButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(StringResolver.Get(-1292198237));
        this.transferButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
        this.transferButton.Location = new System.Drawing.Point(196, 58);
        this.transferButton.Name = StringResolver.Get(-1292201776);
        this.transferButton.Size = new System.Drawing.Size(243, 106);
        this.transferButton.TabIndex = 0;
        this.transferButton.Click += new EventHandler(this.transferButton_Click);
        this.confirmPage.Controls.Add(this.processButton);
        this.confirmPage.Name = StringResolver.Get(-1292201756);
        this.confirmPage.Size = new System.Drawing.Size(649, 335);
        this.confirmPage.Text = StringResolver.Get(-1292201752);
        this.processButton.Anchor = (System.Windows.Forms.AnchorStyles.None);
        this.processButton.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.processButton.Appearance.Options.UseFont = true;
        this.processButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(StringResolver.Get(-1292635851));
        this.processButton.Location = new System.Drawing.Point(248, 124);
        this.processButton.Name = StringResolver.Get(-1292632369);
        this.processButton.Size = new System.Drawing.Size(183, 76);
        this.processButton.TabIndex = 8;
        this.processButton.Text = StringResolver.Get(-1292206025);
        this.processButton.Click += new EventHandler(this.processButton_Click);
        this.progressPage.Controls.Add(this.logListBox);
        this.progressPage.Controls.Add(this.progressBar);
        this.progressPage.Controls.Add(this.statusLabel);
        this.progressPage.Name = StringResolver.Get(-1292197947);
        this.progressPage.Size = new System.Drawing.Size(649, 335);
        this.progressPage.Text = StringResolver.Get(-1292197943);
        this.logListBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.logListBox.Appearance.Options.UseTextOptions = true;
        this.logListBox.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        this.logListBox.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.logListBox.Location = new System.Drawing.Point(21, 78);
        this.logListBox.Name = StringResolver.Get(-1292201816);
        this.logListBox.Size = new System.Drawing.Size(610, 223);
        this.logListBox.TabIndex = 14;
        this.progressBar.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.progressBar.Location = new System.Drawing.Point(21, 54);
        this.progressBar.Name = StringResolver.Get(-1292201916);
        this.progressBar.Size = new System.Drawing.Size(610, 18);
        this.progressBar.TabIndex = 12;
        this.statusLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top);
        this.statusLabel.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.statusLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.statusLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        this.statusLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.statusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        this.statusLabel.Location = new System.Drawing.Point(108, 32);
        this.statusLabel.Name = StringResolver.Get(-1292825574);
        this.statusLabel.Size = new System.Drawing.Size(434, 40);
        this.statusLabel.TabIndex = 3;
        this.statusLabel.Text = StringResolver.Get(-1292201897);
        this.closeButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.closeButton.Image = (System.Drawing.Image)componentResourceManager.GetObject(StringResolver.Get(-1292806658));
        this.closeButton.Location = new System.Drawing.Point(579, 359);
        this.closeButton.Name = StringResolver.Get(-1292806773);
        this.closeButton.Size = new System.Drawing.Size(84, 30);
        this.closeButton.TabIndex = 2;
        this.closeButton.Text = StringResolver.Get(-1292806758);
        this.closeButton.Click += new EventHandler(this.closeButton_Click);
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(675, 401);
        base.Controls.Add(this.closeButton);
        base.Controls.Add(this.tabControl);
        base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject(StringResolver.Get(-1292825111));
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(691, 440);
        base.Name = StringResolver.Get(-1292205619);
        base.ShowInTaskbar = false;
        base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResolver.Get(-1292231204);
        this.FormClosing += new FormClosingEventHandler(this.TransferForm_FormClosing);
        this.Load += new EventHandler(this.TransferForm_Load);
        this.tabControl.EndInit();
        this.tabControl.ResumeLayout(false);
        this.startPage.ResumeLayout(false);
        this.confirmPage.ResumeLayout(false);
        this.progressPage.ResumeLayout(false);
        this.logListBox.EndInit();
        this.progressBar.Properties.EndInit();
        base.ResumeLayout(false);
    }
}
