using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

partial class DetailsForm
{
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Three panels, one a step: the heading (panel1), the details with their three text boxes
    /// (panel2) and the closing note with its text (panel3); the step buttons sit under them.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.panel1 = new Panel();
        this.panel2 = new Panel();
        this.panel3 = new Panel();
        this.labelControl1 = new LabelControl();
        this.labelControl2 = new LabelControl();
        this.labelControl3 = new LabelControl();
        this.labelControl4 = new LabelControl();
        this.labelControl5 = new LabelControl();
        this.labelControl6 = new LabelControl();
        this.labelControl7 = new LabelControl();
        this.labelControl8 = new LabelControl();
        this.labelControl9 = new LabelControl();
        this.labelControl10 = new LabelControl();
        this.labelControl11 = new LabelControl();
        this.labelControl12 = new LabelControl();
        this.labelControl13 = new LabelControl();
        this.labelControl14 = new LabelControl();
        this.labelControl15 = new LabelControl();
        this.labelControl16 = new LabelControl();
        this.labelControl17 = new LabelControl();
        this.labelControl18 = new LabelControl();
        this.textEdit1 = new TextEdit();
        this.textEdit2 = new TextEdit();
        this.textEdit3 = new TextEdit();
        this.pictureBox1 = new PictureBox();
        this.pictureBox2 = new PictureBox();
        this.richTextBox1 = new RichTextBox();
        this.simpleButton1 = new SimpleButton();
        this.simpleButton2 = new SimpleButton();
        this.simpleButton3 = new SimpleButton();
        this.simpleButton4 = new SimpleButton();
        this.SuspendLayout();
        // 
        // panel1: heading
        // 
        this.panel1.Location = new Point(0, 0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new Size(480, 64);
        this.pictureBox1.Location = new Point(12, 8);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new Size(48, 48);
        this.panel1.Controls.Add(this.pictureBox1);
        this.labelControl1.Location = new Point(72, 12);
        this.labelControl1.Name = "labelControl1";
        this.panel1.Controls.Add(this.labelControl1);
        this.labelControl2.Location = new Point(72, 36);
        this.labelControl2.Name = "labelControl2";
        this.panel1.Controls.Add(this.labelControl2);
        // 
        // panel2: details
        // 
        this.panel2.Location = new Point(0, 64);
        this.panel2.Name = "panel2";
        this.panel2.Size = new Size(480, 220);
        this.labelControl3.Location = new Point(12, 12);
        this.labelControl3.Name = "labelControl3";
        this.panel2.Controls.Add(this.labelControl3);
        this.labelControl4.Location = new Point(240, 12);
        this.labelControl4.Name = "labelControl4";
        this.panel2.Controls.Add(this.labelControl4);
        this.labelControl5.Location = new Point(12, 36);
        this.labelControl5.Name = "labelControl5";
        this.panel2.Controls.Add(this.labelControl5);
        this.labelControl6.Location = new Point(240, 36);
        this.labelControl6.Name = "labelControl6";
        this.panel2.Controls.Add(this.labelControl6);
        this.labelControl7.Location = new Point(12, 60);
        this.labelControl7.Name = "labelControl7";
        this.panel2.Controls.Add(this.labelControl7);
        this.labelControl8.Location = new Point(240, 60);
        this.labelControl8.Name = "labelControl8";
        this.panel2.Controls.Add(this.labelControl8);
        this.labelControl9.Location = new Point(12, 84);
        this.labelControl9.Name = "labelControl9";
        this.panel2.Controls.Add(this.labelControl9);
        this.labelControl10.Location = new Point(240, 84);
        this.labelControl10.Name = "labelControl10";
        this.panel2.Controls.Add(this.labelControl10);
        this.labelControl11.Location = new Point(12, 108);
        this.labelControl11.Name = "labelControl11";
        this.panel2.Controls.Add(this.labelControl11);
        this.labelControl12.Location = new Point(240, 108);
        this.labelControl12.Name = "labelControl12";
        this.panel2.Controls.Add(this.labelControl12);
        this.labelControl13.Location = new Point(12, 132);
        this.labelControl13.Name = "labelControl13";
        this.panel2.Controls.Add(this.labelControl13);
        this.labelControl14.Location = new Point(240, 132);
        this.labelControl14.Name = "labelControl14";
        this.panel2.Controls.Add(this.labelControl14);
        this.textEdit1.Location = new Point(12, 160);
        this.textEdit1.Name = "textEdit1";
        this.textEdit1.Size = new Size(150, 20);
        this.textEdit1.TabIndex = 0;
        this.panel2.Controls.Add(this.textEdit1);
        this.textEdit2.Location = new Point(168, 160);
        this.textEdit2.Name = "textEdit2";
        this.textEdit2.Size = new Size(150, 20);
        this.textEdit2.TabIndex = 1;
        this.panel2.Controls.Add(this.textEdit2);
        this.textEdit3.Location = new Point(324, 160);
        this.textEdit3.Name = "textEdit3";
        this.textEdit3.Size = new Size(150, 20);
        this.textEdit3.TabIndex = 2;
        this.panel2.Controls.Add(this.textEdit3);
        this.simpleButton3.Location = new Point(12, 188);
        this.simpleButton3.Name = "simpleButton3";
        this.simpleButton3.Size = new Size(150, 24);
        this.simpleButton3.TabIndex = 3;
        this.panel2.Controls.Add(this.simpleButton3);
        // 
        // panel3: closing note
        // 
        this.panel3.Location = new Point(0, 64);
        this.panel3.Name = "panel3";
        this.panel3.Size = new Size(480, 220);
        this.panel3.Visible = false;
        this.pictureBox2.Location = new Point(12, 12);
        this.pictureBox2.Name = "pictureBox2";
        this.pictureBox2.Size = new Size(48, 48);
        this.panel3.Controls.Add(this.pictureBox2);
        this.labelControl15.Location = new Point(72, 12);
        this.labelControl15.Name = "labelControl15";
        this.panel3.Controls.Add(this.labelControl15);
        this.labelControl16.Location = new Point(72, 36);
        this.labelControl16.Name = "labelControl16";
        this.panel3.Controls.Add(this.labelControl16);
        this.labelControl17.Location = new Point(72, 60);
        this.labelControl17.Name = "labelControl17";
        this.panel3.Controls.Add(this.labelControl17);
        this.labelControl18.Location = new Point(72, 84);
        this.labelControl18.Name = "labelControl18";
        this.panel3.Controls.Add(this.labelControl18);
        this.richTextBox1.Location = new Point(12, 108);
        this.richTextBox1.Name = "richTextBox1";
        this.richTextBox1.ReadOnly = true;
        this.richTextBox1.Size = new Size(456, 76);
        this.panel3.Controls.Add(this.richTextBox1);
        this.simpleButton4.Location = new Point(12, 190);
        this.simpleButton4.Name = "simpleButton4";
        this.simpleButton4.Size = new Size(150, 24);
        this.panel3.Controls.Add(this.simpleButton4);
        // 
        // step buttons
        // 
        this.simpleButton1.Location = new Point(300, 292);
        this.simpleButton1.Name = "simpleButton1";
        this.simpleButton1.Size = new Size(80, 26);
        this.simpleButton1.TabIndex = 10;
        this.simpleButton2.Location = new Point(388, 292);
        this.simpleButton2.Name = "simpleButton2";
        this.simpleButton2.Size = new Size(80, 26);
        this.simpleButton2.TabIndex = 11;
        // 
        // DetailsForm
        // 
        this.ClientSize = new Size(480, 328);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.panel3);
        this.Controls.Add(this.simpleButton1);
        this.Controls.Add(this.simpleButton2);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "DetailsForm";
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "DetailsForm";
        this.ResumeLayout(false);
    }
}
