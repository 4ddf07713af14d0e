/*
 * A three-page wizard form: a welcome page, an installation page with a start button, and an
 * execution page holding a progress bar, status label and message list. The Next button moves to
 * the installation page. The start button then switches to the execution page and runs an
 * ActionDialog that is handed this form. The public members let outside code set the progress
 * range and value, append messages, and decide whether the user may close the window. In Restore
 * or Import mode the welcome texts and the Next button image are swapped at load. QueryName runs
 * three statements through dataAccess and returns one column of the last row read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

/// <summary>
/// The form cannot be closed while the confirm flag is set and the allow flag is clear, so whatever
/// drives the execution page controls when closing becomes possible.
/// </summary>
public sealed class MainForm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Built in the constructor on AppContext.Connection and used by QueryName to run its three
    /// statements.
    /// </summary>
    private DataAccess dataAccess = null;
    private ComboBinder comboBinder = null;
    private ArrayList itemList = new ArrayList();


    private DevExpress.XtraTab.XtraTabControl utgdTabControl;
    private DevExpress.XtraTab.XtraTabPage utgdWelcomePage;
    private DevExpress.XtraEditors.SimpleButton utgdNextBtn1;
    private DevExpress.XtraTab.XtraTabPage utgdInstallationPage;
    private DevExpress.XtraEditors.LabelControl utgdLabel3;
    private DevExpress.XtraEditors.LabelControl utgdLabel2;
    private DevExpress.XtraTab.XtraTabPage utgdExecutionPage;
    private DevExpress.XtraEditors.SimpleButton utgdStartBtn;

    public DevExpress.XtraEditors.ProgressBarControl ProgressBar;
    public DevExpress.XtraEditors.LabelControl StatusLabel;
    public DevExpress.XtraEditors.ListBoxControl utgdInfoListBox;
    public DevExpress.XtraEditors.SimpleButton CloseButton;

    /// <summary>
    /// Only consulted when confirmClose is true; turning it on lets a pending close go through.
    /// </summary>
    private bool allowClose = false;
    /// <summary>
    /// When false, the form always closes regardless of allowClose.
    /// </summary>
    private bool confirmClose = false;


    /// <summary>
    /// CsIniitializeComponent must run first, because ProgressBar and every other control are only
    /// created there; touching ProgressBar before it would throw a NullReferenceException.
    /// </summary>
    public MainForm()
    {
        //
        // Required for Windows Form Designer support
        //
        CsIniitializeComponent();

        // Both helpers share the same application-wide connection from AppContext.
        dataAccess = new DataAccess(AppContext.Connection);
        comboBinder = new ComboBinder(AppContext.Connection);

        // Starts the bar empty, so progress reported later counts up from zero.
        this.ProgressBar.EditValue = 0;
    }

    /// <summary>
    /// Sets the progress bar value.
    /// </summary>
    /// <param name="value"></param>
    public void SetProgress(int value)
    {
        // The value is read against the range set by SetMaximum, so call SetMaximum first when the
        // total is known; for example, a maximum of 40 and a value of 10 shows a quarter-filled
        // bar.
        this.ProgressBar.EditValue = value;
    }
    
    /// <summary>
    /// Sets the maximum value of the progress bar.
    /// </summary>
    /// <param name="maxValue"></param>
    public void SetMaximum(int maxValue)
    {
        // Changes only the upper bound; the current value is left as it is.
        this.ProgressBar.Properties.Maximum = maxValue;
    }

    /// <summary>
    /// Sets whether the form may be closed.
    /// </summary>
    /// <param name="value"></param>
    public void SetAllowClose(bool value)
    {
        // Together with SetConfirmClose this decides what the FormClosing handler does; a caller
        // can block closing during work and then call this with true to release it.
        allowClose = value;
    }

    /// <summary>
    /// Sets whether closing the form has to be allowed first.
    /// </summary>
    /// <param name="value"></param>
    public void SetConfirmClose(bool value)
    {
        // Setting this to true without also setting allowClose makes every close request,
        // including the Close button, get cancelled.
        confirmClose = value;
    }

    /// <summary>
    /// Gets whether closing the form has to be allowed first.
    /// </summary>
    /// <returns></returns>
    public bool IsConfirmClose()
    {
        // Reports the flag as set, without regard to allowClose.
        return confirmClose;
    }

    /// <summary>
    /// Appends a line to the execution page list and keeps the newest line selected and scrolled
    /// into view, so the log follows the latest message.
    /// </summary>
    public void AddItem(string newTxt)
    {
        utgdInfoListBox.Items.Add(newTxt);
        // Add appends at the end, so Count - 1 is the index of the line just added; with three
        // earlier lines the new one is at index 3.
        utgdInfoListBox.SetSelected(utgdInfoListBox.Items.Count - 1, true);
        utgdInfoListBox.MakeItemVisible(utgdInfoListBox.Items.Count - 1);
    }

    /// <summary>
    /// Wired to the form's Load event at the end of CsIniitializeComponent, so the mode-dependent
    /// texts are applied before the form is first shown.
    /// </summary>
    private void CsDbInitForm_Load(object sender, EventArgs e)
    {
        CsInitForm();
    }

    private void CsInitForm()
    {
        // Only Restore and Import get these replacements; in any other mode the welcome page keeps
        // the texts and image set in CsIniitializeComponent.
        if (AppSettings.Mode == AppSettings.RunMode.Restore || AppSettings.Mode == AppSettings.RunMode.Import)
        {
            utgdLabel2.Text = StringResolver.Get(-1292202321);
            utgdLabel3.Text = StringResolver.Get(-1292202414);

            // Swaps the Next button image loaded from the form's resources for one taken from
            // iResLib.
            utgdNextBtn1.Image = iResLib.Properties.Resources.transfer_item_balik;
        }
    }

    private void CsStartBase()
    {
        // The dialog gets a resolved text, an empty string and this form, and the form's public
        // members let it drive the execution page.
        ActionDialog dialog = new ActionDialog(StringResolver.Get(-1292234442), string.Empty, this);
        dialog.Run();
    }


    private void CsCloseButton_Click(object sender, EventArgs e)
    {
        // Goes through the normal close path, so CsBatchBinding_Closing can still cancel it.
        this.Close();
    }

    private void CsUtgdNextBtn1Click(object sender, EventArgs e)
    {
        // Only moves between tabs; nothing else on the form changes.
        this.utgdTabControl.SelectedTabPage = utgdInstallationPage;
    }

    private void CsBatchBinding_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        // Cancels only in one of four flag combinations: confirmClose true with allowClose false
        // cancels, while confirmClose true with allowClose true, or confirmClose false with either
        // value, lets the form close.
        if (confirmClose == true && allowClose == false)
        {
            e.Cancel = true;
        }

    }

    private void CsUpdGoBtn_Click(object sender, EventArgs e)
    {
        // The execution page, holding the progress bar, list and status label, is selected before
        // the dialog is started.
        this.utgdTabControl.SelectedTabPage = utgdExecutionPage;
        CsStartBase();
    }

    /// <summary>
    /// Runs a first statement with no arguments, a second with VersiDB as its argument, and a third
    /// that fills dt, then reads one named column from the result.
    /// </summary>
    public string QueryName(string VersiDB)
    {
        DataTable dt = null;
        dataAccess.Execute(StringResolver.Get(-1292202443));
        dataAccess.Execute(StringResolver.Get(-1292816155), VersiDB);
        dataAccess.Execute(StringResolver.Get(-1292815181), ref dt, true);

        string hasil = string.Empty;

        // When the third statement produces no table, the method returns an empty string.
        if (dt != null)
        {

            // Each pass overwrites hasil, so the value of the last row wins; with three rows the
            // result comes from row index 2, and with no rows it stays empty.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                hasil = DataHelper.ToText(dt.Rows[i][StringResolver.Get(-1292812401)]);
            }
        }
        dt = null;
        return hasil;
    }

    /// <summary>
    /// Managed components are released only on the disposing path; the base form is disposed either
    /// way.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds every control, sets its layout and text, and wires the click, closing and load
    /// handlers; control names, texts, font family and resource keys all come from StringResolver.
    /// </summary>
    private void CsIniitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager( typeof(MainForm));
        this.utgdTabControl = new DevExpress.XtraTab.XtraTabControl();
        this.utgdWelcomePage = new DevExpress.XtraTab.XtraTabPage();
        this.utgdLabel3 = new DevExpress.XtraEditors.LabelControl();
        this.utgdLabel2 = new DevExpress.XtraEditors.LabelControl();
        this.utgdNextBtn1 = new DevExpress.XtraEditors.SimpleButton();
        this.utgdInstallationPage = new DevExpress.XtraTab.XtraTabPage();
        this.utgdStartBtn = new DevExpress.XtraEditors.SimpleButton();
        this.utgdExecutionPage = new DevExpress.XtraTab.XtraTabPage();
        this.utgdInfoListBox = new DevExpress.XtraEditors.ListBoxControl();
        this.ProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
        this.StatusLabel = new DevExpress.XtraEditors.LabelControl();
        this.CloseButton = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.utgdTabControl)).BeginInit();
        // Layout is suspended on the tab control, its pages and the form so the many property
        // changes below are laid out once, when ResumeLayout runs at the end.
        this.utgdTabControl.SuspendLayout();
        this.utgdWelcomePage.SuspendLayout();
        this.utgdInstallationPage.SuspendLayout();
        this.utgdExecutionPage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.utgdInfoListBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ProgressBar.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // utgdTabControl
        // 
        this.utgdTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.utgdTabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.utgdTabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
        this.utgdTabControl.Location = new System.Drawing.Point(12, 12);
        this.utgdTabControl.Name = StringResolver.Get(-1292201201);
        // The wizard opens on the welcome page.
        this.utgdTabControl.SelectedTabPage = this.utgdWelcomePage;
        this.utgdTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
        this.utgdTabControl.Size = new System.Drawing.Size(649, 341);
        this.utgdTabControl.TabIndex = 0;
        // The pages are added in the order the wizard moves through them: welcome, installation,
        // execution.
        this.utgdTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
        this.utgdWelcomePage,
        this.utgdInstallationPage,
        this.utgdExecutionPage});
        // 
        // utgdWelcomePage
        // 
        this.utgdWelcomePage.Controls.Add(this.utgdLabel3);
        this.utgdWelcomePage.Controls.Add(this.utgdLabel2);
        this.utgdWelcomePage.Controls.Add(this.utgdNextBtn1);
        this.utgdWelcomePage.Name = StringResolver.Get(-1292201198);
        this.utgdWelcomePage.Size = new System.Drawing.Size(647, 316);
        this.utgdWelcomePage.Text = StringResolver.Get(-1292201178);
        // 
        // utgdLabel3
        // 
        this.utgdLabel3.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.utgdLabel3.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.utgdLabel3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.utgdLabel3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        this.utgdLabel3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.utgdLabel3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        this.utgdLabel3.Location = new System.Drawing.Point(52, 181);
        this.utgdLabel3.Name = StringResolver.Get(-1292201176);
        this.utgdLabel3.Size = new System.Drawing.Size(540, 86);
        this.utgdLabel3.TabIndex = 2;
        this.utgdLabel3.Text = StringResolver.Get(-1292201156);
        // 
        // utgdLabel2
        // 
        this.utgdLabel2.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.utgdLabel2.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.utgdLabel2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.utgdLabel2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.utgdLabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        this.utgdLabel2.Location = new System.Drawing.Point(52, 15);
        this.utgdLabel2.Name = StringResolver.Get(-1292776566);
        this.utgdLabel2.Size = new System.Drawing.Size(540, 37);
        this.utgdLabel2.TabIndex = 1;
        this.utgdLabel2.Text = StringResolver.Get(-1292201780);
        // 
        // utgdNextBtn1
        // 
        this.utgdNextBtn1.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.utgdNextBtn1.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292198237))));
        this.utgdNextBtn1.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
        this.utgdNextBtn1.Location = new System.Drawing.Point(194, 58);
        this.utgdNextBtn1.Name = StringResolver.Get(-1292201776);
        this.utgdNextBtn1.Size = new System.Drawing.Size(243, 106);
        this.utgdNextBtn1.TabIndex = 0;
        // The Next button only changes the selected tab.
        this.utgdNextBtn1.Click += new System.EventHandler(this.CsUtgdNextBtn1Click);
        // 
        // utgdInstallationPage
        // 
        this.utgdInstallationPage.Controls.Add(this.utgdStartBtn);
        this.utgdInstallationPage.Name = StringResolver.Get(-1292201756);
        this.utgdInstallationPage.Size = new System.Drawing.Size(647, 316);
        this.utgdInstallationPage.Text = StringResolver.Get(-1292201752);
        // 
        // utgdStartBtn
        // 
        this.utgdStartBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.utgdStartBtn.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.utgdStartBtn.Appearance.Options.UseFont = true;
        this.utgdStartBtn.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292635851))));
        this.utgdStartBtn.Location = new System.Drawing.Point(239, 118);
        this.utgdStartBtn.Name = StringResolver.Get(-1292632369);
        this.utgdStartBtn.Size = new System.Drawing.Size(183, 76);
        this.utgdStartBtn.TabIndex = 8;
        this.utgdStartBtn.Text = StringResolver.Get(-1292206025);
        // The start button is what actually begins the work, through CsUpdGoBtn_Click.
        this.utgdStartBtn.Click += new System.EventHandler(this.CsUpdGoBtn_Click);
        // 
        // utgdExecutionPage
        // 
        this.utgdExecutionPage.Controls.Add(this.utgdInfoListBox);
        this.utgdExecutionPage.Controls.Add(this.ProgressBar);
        this.utgdExecutionPage.Controls.Add(this.StatusLabel);
        this.utgdExecutionPage.Name = StringResolver.Get(-1292197947);
        this.utgdExecutionPage.Size = new System.Drawing.Size(541, 285);
        this.utgdExecutionPage.Text = StringResolver.Get(-1292197943);
        // 
        // utgdInfoListBox
        // 
        this.utgdInfoListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.utgdInfoListBox.Appearance.Options.UseTextOptions = true;
        this.utgdInfoListBox.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        this.utgdInfoListBox.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.utgdInfoListBox.Location = new System.Drawing.Point(21, 78);
        this.utgdInfoListBox.Name = StringResolver.Get(-1292201816);
        this.utgdInfoListBox.Size = new System.Drawing.Size(494, 187);
        this.utgdInfoListBox.TabIndex = 14;
        // 
        // ProgressBar
        // 
        this.ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.ProgressBar.Location = new System.Drawing.Point(21, 54);
        this.ProgressBar.Name = StringResolver.Get(-1292201916);
        this.ProgressBar.Size = new System.Drawing.Size(494, 18);
        this.ProgressBar.TabIndex = 12;
        // 
        // StatusLabel
        // 
        this.StatusLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.StatusLabel.Appearance.Font = new System.Drawing.Font(StringResolver.Get(-1292815042), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.StatusLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.StatusLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        this.StatusLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
        this.StatusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        this.StatusLabel.Location = new System.Drawing.Point(53, 32);
        this.StatusLabel.Name = StringResolver.Get(-1292825574);
        this.StatusLabel.Size = new System.Drawing.Size(434, 40);
        this.StatusLabel.TabIndex = 3;
        this.StatusLabel.Text = StringResolver.Get(-1292201897);
        // 
        // CloseButton
        // 
        this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject(StringResolver.Get(-1292806658))));
        this.CloseButton.Location = new System.Drawing.Point(578, 365);
        this.CloseButton.Name = StringResolver.Get(-1292806773);
        this.CloseButton.Size = new System.Drawing.Size(84, 30);
        this.CloseButton.TabIndex = 2;
        this.CloseButton.Text = StringResolver.Get(-1292806758);
        // The Close button lies outside the tab control, so it is visible on every page and is
        // subject to the close flags on each of them.
        this.CloseButton.Click += new System.EventHandler(this.CsCloseButton_Click);
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(675, 401);
        this.Controls.Add(this.CloseButton);
        this.Controls.Add(this.utgdTabControl);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResolver.Get(-1292825111))));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        // Keeps the window from being shrunk below the size the tab control and Close button need.
        this.MinimumSize = new System.Drawing.Size(691, 440);
        this.Name = StringResolver.Get(-1292201992);
        this.ShowInTaskbar = false;
        // Centres the form over its parent window when it has one.
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResolver.Get(-1292202082);
        // Installs the handler that applies the confirmClose and allowClose rule.
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CsBatchBinding_Closing);
        this.Load += new System.EventHandler(this.CsDbInitForm_Load);

        ((System.ComponentModel.ISupportInitialize)(this.utgdTabControl)).EndInit();
        this.utgdTabControl.ResumeLayout(false);
        this.utgdWelcomePage.ResumeLayout(false);
        this.utgdInstallationPage.ResumeLayout(false);
        this.utgdExecutionPage.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.utgdInfoListBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ProgressBar.Properties)).EndInit();
        this.ResumeLayout(false);

    }

}
