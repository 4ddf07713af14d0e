using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

partial class ActivationForm
{
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.labelControl1 = new LabelControl();
        this.intHour = new SpinEdit();
        this.labelControl6 = new LabelControl();
        this.txtbayar = new TextEdit();
        this.txtkembali = new TextEdit();
        this.simpleButton1 = new SimpleButton();
        this.simpleButton2 = new SimpleButton();
        this.marqueeProgressBarControl1 = new MarqueeProgressBarControl();
        ((System.ComponentModel.ISupportInitialize)(this.intHour.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtbayar.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtkembali.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // labelControl1
        // 
        this.labelControl1.Location = new Point(12, 15);
        this.labelControl1.Name = "labelControl1";
        this.labelControl1.Text = "Hours";
        // 
        // intHour
        // 
        this.intHour.Location = new Point(110, 12);
        this.intHour.Name = "intHour";
        this.intHour.Size = new Size(80, 20);
        this.intHour.TabIndex = 0;
        // 
        // labelControl6
        // 
        this.labelControl6.Location = new Point(12, 41);
        this.labelControl6.Name = "labelControl6";
        this.labelControl6.Text = "Paid / change";
        // 
        // txtbayar
        // 
        this.txtbayar.Location = new Point(110, 38);
        this.txtbayar.Name = "txtbayar";
        this.txtbayar.Size = new Size(120, 20);
        this.txtbayar.TabIndex = 1;
        // 
        // txtkembali
        // 
        this.txtkembali.Location = new Point(236, 38);
        this.txtkembali.Name = "txtkembali";
        this.txtkembali.Properties.ReadOnly = true;
        this.txtkembali.Size = new Size(120, 20);
        this.txtkembali.TabIndex = 2;
        // 
        // marqueeProgressBarControl1
        // 
        this.marqueeProgressBarControl1.Location = new Point(12, 70);
        this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
        this.marqueeProgressBarControl1.Size = new Size(344, 18);
        this.marqueeProgressBarControl1.Visible = false;
        // 
        // simpleButton1
        // 
        this.simpleButton1.Location = new Point(190, 100);
        this.simpleButton1.Name = "simpleButton1";
        this.simpleButton1.Size = new Size(80, 26);
        this.simpleButton1.TabIndex = 3;
        this.simpleButton1.Text = "OK";
        // 
        // simpleButton2
        // 
        this.simpleButton2.Location = new Point(276, 100);
        this.simpleButton2.Name = "simpleButton2";
        this.simpleButton2.Size = new Size(80, 26);
        this.simpleButton2.TabIndex = 4;
        this.simpleButton2.Text = "Cancel";
        // 
        // ActivationForm
        // 
        this.ClientSize = new Size(368, 138);
        this.Controls.Add(this.labelControl1);
        this.Controls.Add(this.intHour);
        this.Controls.Add(this.labelControl6);
        this.Controls.Add(this.txtbayar);
        this.Controls.Add(this.txtkembali);
        this.Controls.Add(this.marqueeProgressBarControl1);
        this.Controls.Add(this.simpleButton1);
        this.Controls.Add(this.simpleButton2);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ActivationForm";
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "ActivationForm";
        ((System.ComponentModel.ISupportInitialize)(this.intHour.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtbayar.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtkembali.Properties)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Runs on the UI thread when the save thread ends: the progress bar stops, the buttons come
    /// back, and a saved activation closes the dialog.
    /// </summary>
    private void OnWorkCompleted()
    {
        this.marqueeProgressBarControl1.Visible = false;
        this.simpleButton1.Enabled = true;
        this.simpleButton2.Enabled = true;
        if (this._isSaved)
        {
            this._hasClosed = true;
            this.Close();
        }
    }
}
