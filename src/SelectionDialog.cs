/*
 * Modal form with a source panel and a target panel, each holding a store lookup and a read-only
 * passkey box that is refilled from options.aqeg whenever the lookup value changes. The
 * constructor keeps the messages and initial values and disables the target controls in access
 * mode addy or adeg. The Load handler fills both lookups through options.aeyl, using presetUser
 * for the source when one is set, then shows the stored messages and values. ShowAndGetResult
 * returns 1 for OK, 2 for Cancel and 0 for any other way of closing.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class SelectionDialog : XtraForm
{
    private DefaultOptions options;

    private int result;

    private IContainer components;

    private SimpleButton okButton;

    private SimpleButton cancelButton;

    private LookUpEdit sourceLookUp;

    private LabelControl sourceStoreLabel;

    private LabelControl sourcePasskeyLabel;

    private TextEdit sourcePasskeyText;

    private LabelControl sourceMessageLabel;

    private PanelControl sourcePanel;

    private PanelControl targetPanel;

    private LabelControl targetMessageLabel;

    private LookUpEdit targetLookUp;

    private LabelControl targetPasskeyLabel;

    private TextEdit targetPasskeyText;

    private LabelControl targetStoreLabel;

    private string sourceMessage = string.Empty;

    private string sourceValue = string.Empty;

    private string targetMessage = string.Empty;

    private string targetValue = string.Empty;

    /// <summary>
    /// Empty means no preset. It is read only in the Load handler, so SetPresetUser must be called
    /// before the dialog is shown.
    /// </summary>
    private string presetUser = string.Empty;

    public SelectionDialog(string sourceMessage, string sourceValue, string targetMessage, string targetValue)
    {
        this.InitializeComponent();
        this.result = 0;
        this.sourceMessage = sourceMessage;
        this.sourceValue = sourceValue;
        this.targetMessage = targetMessage;
        this.targetValue = targetValue;
        this.options = new DefaultOptions();
        if (AppSettings.CurrentAccessMode == AppSettings.AccessMode.addy || AppSettings.CurrentAccessMode == AppSettings.AccessMode.adeg)
        {
            this.EnableTarget(false);
            return;
        }
        this.EnableTarget(true);
    }

    public int ShowAndGetResult()
    {
        base.ShowDialog();
        return this.result;
    }

    /// <summary>
    /// Can override the access-mode choice made in the constructor; the target panel and its
    /// message label stay enabled either way.
    /// </summary>
    public void SetTargetEnabled(bool enabled)
    {
        this.EnableTarget(enabled);
    }

    public void SetPresetUser(string user)
    {
        this.presetUser = user;
    }

    private void EnableTarget(bool enabled)
    {
        this.targetStoreLabel.Enabled = enabled;
        this.targetPasskeyLabel.Enabled = enabled;
        this.targetLookUp.Enabled = enabled;
        this.targetPasskeyText.Enabled = enabled;
    }

    public string ReadUserValue()
    {
        // A null EditValue makes ToString throw here; the value read also replaces sourceValue.
        this.sourceValue = this.sourceLookUp.EditValue.ToString();
        return this.sourceValue;
    }

    public string ReadTargetValue()
    {
        this.targetValue = this.targetLookUp.EditValue.ToString();
        return this.targetValue;
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
        // result is set before Close so that ShowAndGetResult, which returns once the dialog
        // closes, sees 1.
        this.result = 1;
        base.Close();
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
        // This also runs on Escape, because the form's CancelButton is this button.
        this.result = 2;
        base.Close();
    }

    private void SelectionDialog_Load(object sender, EventArgs e)
    {
        this.sourcePasskeyText.Properties.ReadOnly = true;
        this.targetPasskeyText.Properties.ReadOnly = true;
        // With a preset, aeyl gets the user and two false flags; without one, it gets an empty
        // string and true.
        if (!this.presetUser.Equals(string.Empty))
        {
            this.options.aeyl(this.sourceLookUp, this.presetUser, false, false);
        }
        else
        {
            this.options.aeyl(this.sourceLookUp, string.Empty, true);
        }
        this.options.aeyl(this.targetLookUp, string.Empty, true);
        this.sourceMessageLabel.Text = this.sourceMessage;
        // These assignments run after both aeyl calls, so the lookups are filled before a value is
        // selected.
        this.sourceLookUp.EditValue = this.sourceValue;
        this.sourcePasskeyText.EditValue = this.options.aqeg(this.sourceValue);
        this.targetMessageLabel.Text = this.targetMessage;
        this.targetLookUp.EditValue = this.targetValue;
        this.targetPasskeyText.EditValue = this.options.aqeg(this.targetValue);
    }

    private void SourceLookUp_EditValueChanged(object sender, EventArgs e)
    {
        // A null EditValue, such as a cleared lookup, makes ToString throw here.
        this.sourcePasskeyText.EditValue = this.options.aqeg(this.sourceLookUp.EditValue.ToString());
    }

    private void TargetLookUp_EditValueChanged(object sender, EventArgs e)
    {
        this.targetPasskeyText.EditValue = this.options.aqeg(this.targetLookUp.EditValue.ToString());
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Places the source panel at the top and the target panel below it (y 12 and y 147), with OK
    /// and Cancel at the bottom. It also wires the Load handler and both EditValueChanged handlers.
    /// The controls' Name strings differ from the field names.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SelectionDialog));
        this.sourceLookUp = new LookUpEdit();
        this.sourceStoreLabel = new LabelControl();
        this.sourcePasskeyLabel = new LabelControl();
        this.sourcePasskeyText = new TextEdit();
        this.sourceMessageLabel = new LabelControl();
        this.sourcePanel = new PanelControl();
        this.targetPanel = new PanelControl();
        this.targetMessageLabel = new LabelControl();
        this.targetLookUp = new LookUpEdit();
        this.targetPasskeyLabel = new LabelControl();
        this.targetPasskeyText = new TextEdit();
        this.targetStoreLabel = new LabelControl();
        this.cancelButton = new SimpleButton();
        this.okButton = new SimpleButton();
        ((ISupportInitialize)this.sourceLookUp.Properties).BeginInit();
        ((ISupportInitialize)this.sourcePasskeyText.Properties).BeginInit();
        ((ISupportInitialize)this.sourcePanel).BeginInit();
        this.sourcePanel.SuspendLayout();
        ((ISupportInitialize)this.targetPanel).BeginInit();
        this.targetPanel.SuspendLayout();
        ((ISupportInitialize)this.targetLookUp.Properties).BeginInit();
        ((ISupportInitialize)this.targetPasskeyText.Properties).BeginInit();
        base.SuspendLayout();
        this.sourceLookUp.Location = new Point(93, 57);
        this.sourceLookUp.Name = "lkeType";
        this.sourceLookUp.Properties.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton(ButtonPredefines.Combo)
        });
        this.sourceLookUp.Properties.NullText = string.Empty;
        this.sourceLookUp.Size = new Size(152, 20);
        this.sourceLookUp.TabIndex = 2;
        this.sourceLookUp.EditValueChanged += new EventHandler(this.SourceLookUp_EditValueChanged);
        this.sourceStoreLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.sourceStoreLabel.Location = new Point(26, 60);
        this.sourceStoreLabel.Name = "hypDatabase1";
        this.sourceStoreLabel.Size = new Size(61, 13);
        this.sourceStoreLabel.TabIndex = 1;
        this.sourceStoreLabel.Text = "Local Store:";
        this.sourcePasskeyLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.sourcePasskeyLabel.Location = new Point(26, 93);
        this.sourcePasskeyLabel.Name = "hypPassword1";
        this.sourcePasskeyLabel.Size = new Size(61, 13);
        this.sourcePasskeyLabel.TabIndex = 3;
        this.sourcePasskeyLabel.Text = "Passkey: ";
        this.sourcePasskeyText.Location = new Point(93, 90);
        this.sourcePasskeyText.Name = "txtPassword1";
        this.sourcePasskeyText.Properties.ValidateOnEnterKey = true;
        this.sourcePasskeyText.Size = new Size(152, 20);
        this.sourcePasskeyText.TabIndex = 4;
        this.sourceMessageLabel.Appearance.TextOptions.VAlignment = VertAlignment.Top;
        this.sourceMessageLabel.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        this.sourceMessageLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.sourceMessageLabel.Location = new Point(26, 16);
        this.sourceMessageLabel.Name = "resultMessageFrom1";
        this.sourceMessageLabel.Size = new Size(219, 35);
        this.sourceMessageLabel.TabIndex = 0;
        this.sourceMessageLabel.Text = "lblResultMessage";
        this.sourcePanel.Controls.Add(this.sourceMessageLabel);
        this.sourcePanel.Controls.Add(this.sourceLookUp);
        this.sourcePanel.Controls.Add(this.sourcePasskeyLabel);
        this.sourcePanel.Controls.Add(this.sourcePasskeyText);
        this.sourcePanel.Controls.Add(this.sourceStoreLabel);
        this.sourcePanel.Location = new Point(11, 12);
        this.sourcePanel.Name = "groupBox1";
        this.sourcePanel.Size = new Size(270, 129);
        this.sourcePanel.TabIndex = 0;
        this.targetPanel.Controls.Add(this.targetMessageLabel);
        this.targetPanel.Controls.Add(this.targetLookUp);
        this.targetPanel.Controls.Add(this.targetPasskeyLabel);
        this.targetPanel.Controls.Add(this.targetPasskeyText);
        this.targetPanel.Controls.Add(this.targetStoreLabel);
        this.targetPanel.Location = new Point(11, 147);
        this.targetPanel.Name = "groupBox2";
        this.targetPanel.Size = new Size(270, 129);
        this.targetPanel.TabIndex = 3;
        this.targetMessageLabel.Appearance.TextOptions.VAlignment = VertAlignment.Top;
        this.targetMessageLabel.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        this.targetMessageLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.targetMessageLabel.Location = new Point(26, 16);
        this.targetMessageLabel.Name = "resultMessageTo1";
        this.targetMessageLabel.Size = new Size(219, 35);
        this.targetMessageLabel.TabIndex = 0;
        this.targetMessageLabel.Text = "lblResultMessage";
        this.targetLookUp.Location = new Point(93, 57);
        this.targetLookUp.Name = "lkeType2";
        this.targetLookUp.Properties.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton(ButtonPredefines.Combo)
        });
        this.targetLookUp.Properties.NullText = string.Empty;
        this.targetLookUp.Size = new Size(152, 20);
        this.targetLookUp.TabIndex = 2;
        this.targetLookUp.EditValueChanged += new EventHandler(this.TargetLookUp_EditValueChanged);
        this.targetPasskeyLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.targetPasskeyLabel.Location = new Point(26, 93);
        this.targetPasskeyLabel.Name = "hypPassword2";
        this.targetPasskeyLabel.Size = new Size(61, 13);
        this.targetPasskeyLabel.TabIndex = 3;
        this.targetPasskeyLabel.Text = "Passkey: ";
        this.targetPasskeyText.Location = new Point(93, 90);
        this.targetPasskeyText.Name = "txtPassword2";
        this.targetPasskeyText.Properties.ValidateOnEnterKey = true;
        this.targetPasskeyText.Size = new Size(152, 20);
        this.targetPasskeyText.TabIndex = 4;
        this.targetStoreLabel.AutoSizeMode = LabelAutoSizeMode.None;
        this.targetStoreLabel.Location = new Point(26, 60);
        this.targetStoreLabel.Name = "hypDatabase2";
        this.targetStoreLabel.Size = new Size(61, 13);
        this.targetStoreLabel.TabIndex = 1;
        this.targetStoreLabel.Text = "Local Store:";
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Image = (Image)componentResourceManager.GetObject("simpleButton2.Image");
        this.cancelButton.Location = new Point(207, 282);
        this.cancelButton.Name = "simpleButton2";
        this.cancelButton.RightToLeft = RightToLeft.No;
        this.cancelButton.Size = new Size(74, 30);
        this.cancelButton.TabIndex = 2;
        this.cancelButton.Text = "&Cancel";
        this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
        this.okButton.Image = (Image)componentResourceManager.GetObject("simpleButton1.Image");
        this.okButton.Location = new Point(127, 282);
        this.okButton.Name = "simpleButton1";
        this.okButton.Size = new Size(74, 30);
        this.okButton.TabIndex = 1;
        this.okButton.Text = "OK";
        this.okButton.Click += new EventHandler(this.OkButton_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.CancelButton = this.cancelButton;
        base.ClientSize = new Size(294, 318);
        base.Controls.Add(this.targetPanel);
        base.Controls.Add(this.sourcePanel);
        base.Controls.Add(this.cancelButton);
        base.Controls.Add(this.okButton);
        base.FormBorderStyle = FormBorderStyle.FixedSingle;
        base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "frmBackupDatabaseEncrypt";
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Backup To Encrypt Database";
        base.Load += new EventHandler(this.SelectionDialog_Load);
        ((ISupportInitialize)this.sourceLookUp.Properties).EndInit();
        ((ISupportInitialize)this.sourcePasskeyText.Properties).EndInit();
        ((ISupportInitialize)this.sourcePanel).EndInit();
        this.sourcePanel.ResumeLayout(false);
        ((ISupportInitialize)this.targetPanel).EndInit();
        this.targetPanel.ResumeLayout(false);
        ((ISupportInitialize)this.targetLookUp.Properties).EndInit();
        ((ISupportInitialize)this.targetPasskeyText.Properties).EndInit();
        base.ResumeLayout(false);
    }
}
