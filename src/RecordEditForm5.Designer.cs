using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class RecordEditForm5
{
    #region Fields (8) 

    private DevExpress.XtraEditors.LabelControl lblTen;
    private DevExpress.XtraEditors.LabelControl lblMa;
    private DevExpress.XtraEditors.SimpleButton btnClose;
    private DevExpress.XtraEditors.SimpleButton btnSave;
    private DevExpress.XtraEditors.TextEdit txt_ten;
    private DevExpress.XtraEditors.TextEdit txt_ma;
    private DevExpress.XtraEditors.LabelControl lblCV;
    private DevExpress.XtraEditors.LabelControl lblPB;

    // Tải giao diện 
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordEditForm5));
        this.lblTen = new DevExpress.XtraEditors.LabelControl();
        this.lblMa = new DevExpress.XtraEditors.LabelControl();
        this.txt_ten = new DevExpress.XtraEditors.TextEdit();
        this.txt_ma = new DevExpress.XtraEditors.TextEdit();
        this.lblCV = new DevExpress.XtraEditors.LabelControl();
        this.lkp_chucvu = new DevExpress.XtraEditors.LookUpEdit();
        this.lblPB = new DevExpress.XtraEditors.LabelControl();
        this.lkp_phongban = new DevExpress.XtraEditors.LookUpEdit();
        this.btnClose = new DevExpress.XtraEditors.SimpleButton();
        this.btnSave = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.txt_ten.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txt_ma.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lkp_chucvu.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lkp_phongban.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // lblTen
        // 
        this.lblTen.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblTen.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblTen.Location = new System.Drawing.Point(10, 49);
        this.lblTen.Name = "lblTen";
        this.lblTen.Size = new System.Drawing.Size(100, 13);
        this.lblTen.TabIndex = 2;
        this.lblTen.Text = "Tên nhân viên:";
        // 
        // lblMa
        // 
        this.lblMa.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblMa.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblMa.Location = new System.Drawing.Point(10, 25);
        this.lblMa.Name = "lblMa";
        this.lblMa.Size = new System.Drawing.Size(100, 13);
        this.lblMa.TabIndex = 0;
        this.lblMa.Text = "Mã nhân viên:";
        // 
        // txt_ten
        // 
        this.txt_ten.Location = new System.Drawing.Point(116, 48);
        this.txt_ten.Name = "txt_ten";
        this.txt_ten.Properties.MaxLength = 99;
        this.txt_ten.Size = new System.Drawing.Size(179, 20);
        this.txt_ten.TabIndex = 3;
        // 
        // txt_ma
        // 
        this.txt_ma.Location = new System.Drawing.Point(116, 22);
        this.txt_ma.Name = "txt_ma";
        this.txt_ma.Properties.MaxLength = 29;
        this.txt_ma.Size = new System.Drawing.Size(104, 20);
        this.txt_ma.TabIndex = 1;
        // 
        // lblCV
        // 
        this.lblCV.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblCV.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblCV.Location = new System.Drawing.Point(10, 103);
        this.lblCV.Name = "lblCV";
        this.lblCV.Size = new System.Drawing.Size(100, 13);
        this.lblCV.TabIndex = 6;
        this.lblCV.Text = "Chức vụ:";
        // 
        // lkp_chucvu
        // 
        this.lkp_chucvu.Location = new System.Drawing.Point(116, 100);
        this.lkp_chucvu.Name = "lkp_chucvu";
        this.lkp_chucvu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.lkp_chucvu.Properties.NullText = "";
        this.lkp_chucvu.Size = new System.Drawing.Size(179, 20);
        this.lkp_chucvu.TabIndex = 7;
        // 
        // lblPB
        // 
        this.lblPB.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.lblPB.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.lblPB.Location = new System.Drawing.Point(10, 77);
        this.lblPB.Name = "lblPB";
        this.lblPB.Size = new System.Drawing.Size(100, 13);
        this.lblPB.TabIndex = 4;
        this.lblPB.Text = "Phòng ban:";
        // 
        // lkp_phongban
        // 
        this.lkp_phongban.Location = new System.Drawing.Point(116, 74);
        this.lkp_phongban.Name = "lkp_phongban";
        this.lkp_phongban.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.lkp_phongban.Properties.NullText = "";
        this.lkp_phongban.Size = new System.Drawing.Size(179, 20);
        this.lkp_phongban.TabIndex = 5;
        this.lkp_phongban.Enter += new System.EventHandler(this.lkp_phongban_Enter);
        // 
        // btnClose
        // 
        this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("dicvBgcZ.Image")));
        this.btnClose.Location = new System.Drawing.Point(236, 143);
        this.btnClose.Name = "dicvBgcZ";
        this.btnClose.Size = new System.Drawing.Size(84, 24);
        this.btnClose.TabIndex = 9;
        this.btnClose.Text = "Thoát";
        this.btnClose.Click += new System.EventHandler(this.btn_Bonus_Click);
        // 
        // btnSave
        // 
        this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("dicvAC3.Image")));
        this.btnSave.Location = new System.Drawing.Point(146, 143);
        this.btnSave.Name = "dicvAC3";
        this.btnSave.Size = new System.Drawing.Size(84, 24);
        this.btnSave.TabIndex = 8;
        this.btnSave.Text = "Lưu lại";
        this.btnSave.Click += new System.EventHandler(this.btn_Function_Click);
        // 
        // frmNhanVien
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnClose;
        this.ClientSize = new System.Drawing.Size(332, 177);
        this.Controls.Add(this.lblCV);
        this.Controls.Add(this.lkp_chucvu);
        this.Controls.Add(this.lblPB);
        this.Controls.Add(this.lkp_phongban);
        this.Controls.Add(this.txt_ma);
        this.Controls.Add(this.txt_ten);
        this.Controls.Add(this.btnClose);
        this.Controls.Add(this.btnSave);
        this.Controls.Add(this.lblMa);
        this.Controls.Add(this.lblTen);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmNhanVien";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Nhân viên";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RecordEditForm5_FormClosing);
        this.Load += new System.EventHandler(this.RecordEditForm5_Load);
        this.Shown += new System.EventHandler(this.RecordEditForm5_Shown);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RecordEditForm5_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.txt_ten.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txt_ma.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lkp_chucvu.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lkp_phongban.Properties)).EndInit();
        this.ResumeLayout(false);

    }


    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
    #endregion
    private DevExpress.XtraEditors.LookUpEdit lkp_chucvu;
    private DevExpress.XtraEditors.LookUpEdit lkp_phongban;
    private System.ComponentModel.IContainer components = null;
}
