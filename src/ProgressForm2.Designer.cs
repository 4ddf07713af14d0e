using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

partial class ProgressForm2
{
    /// <summary>
    /// Two tab pages: the opening page with its two labels and the button under them, and the
    /// list page with the status, the progress bar and the item list; Action and Close sit under
    /// the tabs.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.tabControl = new XtraTabControl();
        this.progressTabPage = new XtraTabPage();
        this.firstLabel = new LabelControl();
        this.secondLabel = new LabelControl();
        this.tabButton = new SimpleButton();
        this.listTabPage = new XtraTabPage();
        this.StatusLabel = new LabelControl();
        this.ProgressBar = new ProgressBarControl();
        this.ItemList = new ListBoxControl();
        this.ActionButton = new SimpleButton();
        this.CloseButton = new SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
        this.tabControl.SuspendLayout();
        this.progressTabPage.SuspendLayout();
        this.listTabPage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ItemList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ProgressBar.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // tabControl
        // 
        this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.tabControl.Location = new Point(12, 12);
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedTabPage = this.progressTabPage;
        this.tabControl.Size = new Size(560, 300);
        this.tabControl.TabIndex = 0;
        this.tabControl.TabPages.AddRange(new XtraTabPage[] { this.progressTabPage, this.listTabPage });
        // 
        // progressTabPage
        // 
        this.progressTabPage.Controls.Add(this.firstLabel);
        this.progressTabPage.Controls.Add(this.secondLabel);
        this.progressTabPage.Controls.Add(this.tabButton);
        this.progressTabPage.Name = "progressTabPage";
        this.progressTabPage.Size = new Size(558, 275);
        this.firstLabel.Location = new Point(20, 20);
        this.firstLabel.Name = "firstLabel";
        this.secondLabel.Location = new Point(20, 50);
        this.secondLabel.Name = "secondLabel";
        this.tabButton.Location = new Point(20, 90);
        this.tabButton.Name = "tabButton";
        this.tabButton.Size = new Size(160, 40);
        this.tabButton.TabIndex = 0;
        // 
        // listTabPage
        // 
        this.listTabPage.Controls.Add(this.StatusLabel);
        this.listTabPage.Controls.Add(this.ProgressBar);
        this.listTabPage.Controls.Add(this.ItemList);
        this.listTabPage.Name = "listTabPage";
        this.listTabPage.Size = new Size(558, 275);
        this.StatusLabel.Location = new Point(20, 12);
        this.StatusLabel.Name = "StatusLabel";
        this.ProgressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.ProgressBar.Location = new Point(20, 36);
        this.ProgressBar.Name = "ProgressBar";
        this.ProgressBar.Size = new Size(518, 18);
        this.ItemList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.ItemList.Location = new Point(20, 62);
        this.ItemList.Name = "ItemList";
        this.ItemList.Size = new Size(518, 200);
        // 
        // ActionButton, CloseButton
        // 
        this.ActionButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.ActionButton.Location = new Point(396, 322);
        this.ActionButton.Name = "ActionButton";
        this.ActionButton.Size = new Size(84, 30);
        this.ActionButton.TabIndex = 1;
        this.CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.CloseButton.Location = new Point(488, 322);
        this.CloseButton.Name = "CloseButton";
        this.CloseButton.Size = new Size(84, 30);
        this.CloseButton.TabIndex = 2;
        // 
        // ProgressForm2
        // 
        this.ClientSize = new Size(584, 362);
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.ActionButton);
        this.Controls.Add(this.CloseButton);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProgressForm2";
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "ProgressForm2";
        ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
        this.tabControl.ResumeLayout(false);
        this.progressTabPage.ResumeLayout(false);
        this.listTabPage.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ItemList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ProgressBar.Properties)).EndInit();
        this.ResumeLayout(false);
    }
}
