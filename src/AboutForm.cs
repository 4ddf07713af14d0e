/*
 * Shows a fixed-size modal dialog whose text box lists version lines built at load time, followed
 * by any ExtraInfo the caller set, and reports which button closed it. The caller sets ExtraInfo,
 * then calls ShowAndGetResult, which blocks in ShowDialog and returns Result: the load handler
 * resets it to 0, OK sets 1, Cancel sets 0, and the copy button puts all the text on the
 * clipboard.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

#endregion

public sealed class AboutForm : XtraForm
{
    private SimpleButton okButton;
    public string ExtraInfo;
    public int Result;
    private SimpleButton cancelButton;
    private SimpleButton copyButton;
    private RichTextBox infoTextBox;
    private LabelControl noteLabel;
    private Container components = null;

    public AboutForm()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof (AboutForm));
        okButton = new SimpleButton();
        cancelButton = new SimpleButton();
        copyButton = new SimpleButton();
        infoTextBox = new RichTextBox();
        noteLabel = new LabelControl();
        SuspendLayout();
        okButton.Location = new Point(364, 256);
        okButton.Name = StringResolver.sen(-1292815677);
        okButton.Size = new Size(88, 24);
        okButton.TabIndex = 3;
        okButton.Text = StringResolver.sen(-1292815662);
        okButton.Click += OkButtonClick;
        cancelButton.Location = new Point(272, 256);
        cancelButton.Name = StringResolver.sen(-1292815633);
        cancelButton.Size = new Size(88, 24);
        cancelButton.TabIndex = 2;
        cancelButton.Text = StringResolver.sen(-1292702002);
        cancelButton.Click += CancelButtonClick;
        copyButton.Location = new Point(4, 256);
        copyButton.Name = StringResolver.sen(-1292701986);
        copyButton.Size = new Size(88, 24);
        copyButton.TabIndex = 1;
        copyButton.Text = StringResolver.sen(-1292701984);
        copyButton.Click += CopyButtonClick;
        infoTextBox.BackColor = Color.White;
        infoTextBox.BorderStyle = BorderStyle.FixedSingle;
        infoTextBox.Font = new Font(StringResolver.sen(-1292815042), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        infoTextBox.Location = new Point(4, 8);
        infoTextBox.Name = StringResolver.sen(-1292701961);
        infoTextBox.Size = new Size(448, 210);
        infoTextBox.TabIndex = 4;
        infoTextBox.Text = string.Empty;
        noteLabel.Appearance.Font = new Font(StringResolver.sen(-1292815042), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        noteLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        noteLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        noteLabel.AutoSizeMode = LabelAutoSizeMode.None;
        noteLabel.Location = new Point(6, 220);
        noteLabel.Name = StringResolver.sen(-1292816560);
        noteLabel.Size = new Size(440, 32);
        noteLabel.TabIndex = 11;
        noteLabel.Text = StringResolver.sen(-1292701960);
        AutoScaleBaseSize = new Size(5, 14);
        ClientSize = new Size(456, 286);
        Controls.Add(noteLabel);
        Controls.Add(infoTextBox);
        Controls.Add(copyButton);
        Controls.Add(cancelButton);
        Controls.Add(okButton);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = (Icon) resources.GetObject(StringResolver.sen(-1292825111));
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringResolver.sen(-1292702088);
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = StringResolver.sen(-1292702186);
        Load += AboutFormLoad;
        ResumeLayout(false);
    }

    private void AboutFormLoad(object sender, System.EventArgs e)
    {
        // Resetting here makes closing by the title bar also yield 0.
        Result = 0;
        string text = string.Empty;
        text = text + (StringResolver.sen(-1292702162) + ar.buk() + StringResolver.sen(-1292827653) + ar.aotv() + StringResolver.sen(-1292776296) +
                       ar.buj() + StringResolver.sen(-1292702147));
        text = text + (StringResolver.sen(-1292701759) + ar.bul() + StringResolver.sen(-1292826408));
        text = text + (StringResolver.sen(-1292701729) + Application.ProductName + StringResolver.sen(-1292827653) +
                       Application.ProductVersion + StringResolver.sen(-1292701716));
        // ExtraInfo goes last; a null ExtraInfo adds nothing, since string concatenation treats
        // null as empty.
        infoTextBox.Text = text + ExtraInfo;
    }

    public int ShowAndGetResult()
    {
        ShowDialog();
        return Result;
    }

    private void OkButtonClick(object sender, System.EventArgs e)
    {
        Result = 1;
        Close();
    }

    private void CancelButtonClick(object sender, System.EventArgs e)
    {
        Result = 0;
        Close();
    }

    private void CopyButtonClick(object sender, System.EventArgs e)
    {
        infoTextBox.SelectAll();
        infoTextBox.Copy();
    }
}
