using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

/// <summary>
/// A titled message with its details: the title is the window's caption, the message stands in a
/// read-only box that can be scrolled and copied, and OK closes the window.
/// </summary>
public sealed class MessageForm : XtraForm
{
    private MemoEdit messageBox;
    private SimpleButton okButton;

    public MessageForm(string title, string message)
    {
        // Must run first, since messageBox stays null until it is created here.
        this.InitializeComponent();
        this.Text = title;
        this.messageBox.Text = message;
    }

    /// <summary>
    /// Enter and Esc both press OK.
    /// </summary>
    private void InitializeComponent()
    {
        this.messageBox = new MemoEdit();
        this.okButton = new SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.messageBox.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // messageBox
        // 
        this.messageBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.messageBox.Location = new Point(12, 12);
        this.messageBox.Name = "messageBox";
        this.messageBox.Properties.ReadOnly = true;
        this.messageBox.Size = new Size(416, 180);
        this.messageBox.TabIndex = 1;
        // 
        // okButton
        // 
        this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.okButton.DialogResult = DialogResult.OK;
        this.okButton.Location = new Point(344, 202);
        this.okButton.Name = "okButton";
        this.okButton.Size = new Size(84, 26);
        this.okButton.TabIndex = 0;
        this.okButton.Text = "OK";
        // 
        // MessageForm
        // 
        this.AcceptButton = this.okButton;
        this.CancelButton = this.okButton;
        this.ClientSize = new Size(440, 240);
        this.Controls.Add(this.messageBox);
        this.Controls.Add(this.okButton);
        this.MinimizeBox = false;
        this.MaximizeBox = false;
        this.Name = "MessageForm";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        ((System.ComponentModel.ISupportInitialize)(this.messageBox.Properties)).EndInit();
        this.ResumeLayout(false);
    }
}
